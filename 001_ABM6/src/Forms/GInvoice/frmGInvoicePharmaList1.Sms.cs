/*
 * Sends invoice notices for the rows ticked in the invoice grid, either through an SMS gateway or
 * as a WhatsApp Web link, e-mails or prints one ticked invoice, refreshes the grid when filters
 * change, and offers a keyword picker for the delivery-by box. The SMS button shows a template
 * dialog and keeps its chosen account in objAcc. It then either calls sendSMS once per template
 * for the customer, agent and self groups, or hands all templates to sendSMS_WhatsApp in one call.
 * sendSMS reads the ticked invoices and their accounts from the database and calls Send_Message
 * for each number. Send_Message records gateway failures in the shared strSMSError, which sendSMS
 * clears at its start and reports at its end. Column 0 of dataGridView1 is the tick box read by
 * every handler here that acts on selected rows.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using System.Diagnostics;

using ABM6_Reports;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Account;
using Weldano;
using ExpandableGridView;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using ABM6_Voucher.Defination;
using ABM6_Reference.Defination;
using ABM6_Utilites;
using ABM6_Item.Defination;
using ABM6_Attendence.Defination;
using MicrosoftExcel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.VisualBasic;
using ClassLibrary1;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaList1 : Form

    {

        /// <summary>
        /// Lets the user pick templates for the ticked invoices, then sends them by gateway SMS or
        /// opens them in WhatsApp Web, depending on the type the dialog returns.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow r = new DataGridViewRow();

                r = dataGridView1.CurrentRow;

                // intRow is set from the current row. If no row is current, r is null and reading
                // Index throws into the catch below.
                intRow = r.Index;

                // Nothing is sent when the current row has no IM_Id value, whatever rows are
                // ticked.
                if (dataGridView1["IM_Id", intRow].Value == null)
                    return;

                string[] obj, eitem, iitem, SMSDescription, SMSDescriptionSelf, SMSAgentDescriptionAgent;


                ABM_6.Forms.Invoice.frmsmsNew frma = new ABM_6.Forms.Invoice.frmsmsNew();
                bool blnSendSMSRet = false;
                long CustId = 0;

                // Rows.Count - 1 leaves out the last grid row. Only the first ticked row's
                // IM_CustId is taken, and CustId stays 0 when nothing is ticked.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (CustId == 0)
                        {
                            CustId = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }

                    }
                }
                frma.CustId = CustId;

                // The dialog is modal, so its results are read only after it closes. objAcc is
                // stored in the form field because sendSMS_WhatsApp reads it later.
                frma.ShowDialog();
                objAcc = frma.ObjAcc;

                // A ReturnSMSType of 1 picks the gateway SMS path; any other value goes to
                // WhatsApp.
                if (1 == frma.ReturnSMSType)
                {

                    obj = frma.Item;
                    iitem = frma.ItemS;
                    eitem = frma.ItemA;
                    SMSDescription = frma.SMSDescription;
                    SMSDescriptionSelf = frma.SMSDescriptionSelf;
                    SMSAgentDescriptionAgent = frma.SMSAgentDescriptionAgent;
                    // The loop count comes from Item but the text comes from SMSDescription at the
                    // same index, so SMSDescription must be at least as long as Item.
                    if (obj != null && obj.Length > 0)
                    {
                        for (int i = 0; i < obj.Length; i++)
                        {


                            // Each call sends one template to every ticked invoice. A true return
                            // means sendSMS has already shown a message, so the handler stops
                            // without trying the remaining templates or groups.
                            blnSendSMSRet = sendSMS(SMSDescription[i], "C");
                            if (blnSendSMSRet == true)
                            {
                                return;
                            }
                        }
                    }
                    // The agent group counts on ItemA, but the text comes from
                    // SMSAgentDescriptionAgent at the same index.
                    if (eitem != null && eitem.Length > 0)
                    {
                        for (int i = 0; i < eitem.Length; i++)
                        {

                            // "A" reads agent numbers in sendSMS; "S" goes to the firm's own
                            // number.
                            blnSendSMSRet = sendSMS(SMSAgentDescriptionAgent[i], "A");
                            if (blnSendSMSRet == true)
                            {
                                return;
                            }
                        }

                    }
                    // Self messages run last, one sendSMS call per ItemS entry, with the text from
                    // SMSDescriptionSelf.
                    if (iitem != null && iitem.Length > 0)
                    {
                        for (int i = 0; i < iitem.Length; i++)
                        {
                            blnSendSMSRet = sendSMS(SMSDescriptionSelf[i], "S");
                            if (blnSendSMSRet == true)
                            {
                                return;
                            }
                        }
                    }

                    // Reached only when no call returned true, which includes the case where all
                    // three lists are null or empty.
                    MessageBox.Show("OK");
                }
                else
                {

                    obj = frma.Item;

                    SMSDescription = frma.SMSDescription;



                    // Unlike the SMS path, the whole SMSDescription array goes in one call, with
                    // Item as the source of the heading. Nothing after this call depends on its
                    // result.
                    if (SMSDescription != null && SMSDescription.Length > 0)
                    {

                        blnSendSMSRet = sendSMS_WhatsApp(SMSDescription, obj, "C");
                        if (blnSendSMSRet == true)
                        {
                            return;
                        }


                    }

                }




            }
            catch (Exception ex)
            {
                // The log line holds the form's Name, the method name, the exception message and
                // its source, separated by tildes and a colon.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns true to tell the caller to stop: nothing is ticked, an account has no mobile
        /// number, the gateway refused a message, or an exception was caught. Returns false when
        /// every number was sent.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {

                bool blnSendSMS = false;
                // Cleared here so that failures from an earlier call are not reported again.
                strSMSError = "";

                int myrow = dataGridView1.Rows.Count;

                string iitem = "";
                int cntr = 0;


                // Unlike the click handler, this loop covers every row, including the last.
                for (int i = 0; i < myrow; i++)
                {


                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {


                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());


                        // Builds a comma list of IM_Id values. For example, ticked ids 12 and 15
                        // give "12,15," and then "12,15" after the trim below.
                        iitem = iitem + Id.ToString() + ",";
                        cntr++;
                    }

                }
                if (cntr > 0)
                    iitem = iitem.Substring(0, iitem.Length - 1);

                else
                {
                    iitem = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> Listaccount = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> ListInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (iitem != "")
                {
                    // Flags "C" and "S" both read by customer; only "A" reads by agent. The
                    // account list is filled through ref, alongside the invoices.
                    if (strFlag != "A")
                        ListInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref Listaccount, iitem);
                    else
                        ListInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref Listaccount, iitem);
                    // Listaccount[i] is read as the account for ListInvoice[i]. The read must
                    // therefore fill both lists in the same order, with at least as many accounts
                    // as invoices.
                    for (int i = 0; i < ListInvoice.Count; i++)
                    {
                        // The five numbers are joined only to test whether any of them exists. The
                        // joined text is never passed to Send_Message.
                        string strMobileNo = "";
                        if (Listaccount[i].AccDetails.CtMob1__AD_CtMob1 != null && Listaccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMobileNo = Listaccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();

                        }
                        if (Listaccount[i].AccDetails.CtMob2__AD_CtMob2 != null && Listaccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {

                            strMobileNo += Listaccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();

                        }
                        if (Listaccount[i].AccDetails.CtMob3__AD_CtMob3 != null && Listaccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {

                            strMobileNo += Listaccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();

                        }
                        if (Listaccount[i].AccDetails.CtMob4__AD_CtMob4 != null && Listaccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {

                            strMobileNo += Listaccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();

                        }
                        if (Listaccount[i].AccDetails.CtMob5__AD_CtMob5 != null && Listaccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {

                            strMobileNo += Listaccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // For self messages the account numbers are set aside and the firm's own
                        // number is used, so the empty check below then rests only on
                        // SelfMobileNo.
                        if (strFlag == "S")
                            strMobileNo = Program.oGlobal.SelfMobileNo;
                        // Stops at the first invoice with no number. Invoices earlier in the list
                        // have already been sent, and any gateway error held in strSMSError is not
                        // shown.
                        if (strMobileNo == "")
                        {

                            MessageBox.Show("Enter  Number First");
                            blnSendSMS = true;
                            return blnSendSMS;

                        }
                        // The template variables come from the invoice read from the database, not
                        // from the grid cells.
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = ListInvoice[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = ListInvoice[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = ListInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = ListInvoice[i].Date__IM_Date;
                        clsVariable.LrNo = ListInvoice[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = ListInvoice[i].LRDate__IM_LRDate;
                        clsVariable.Amount = ListInvoice[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = ListInvoice[i].TransportName__IM_Transport;
                        clsVariable.CustName = ListInvoice[i].CustName;
                        clsVariable.AgentName = ListInvoice[i].AgentName;
                        // A self message goes once per invoice to the single firm number, skipping
                        // the per-slot sends below.
                        if (strFlag == "S")
                        {
                            Send_Message(SMSDesc, strMobileNo, ListInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);
                            continue;
                        }
                        // Each filled number gets its own send of the same message. An account
                        // with numbers in slots 1 and 3 gets two sends, each of which may write
                        // its own outbox line.
                        if (Listaccount[i].AccDetails.CtMob1__AD_CtMob1 != null && Listaccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMobileNo = Listaccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, strMobileNo, ListInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);

                        }
                        if (Listaccount[i].AccDetails.CtMob2__AD_CtMob2 != null && Listaccount[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strMobileNo = Listaccount[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, strMobileNo, ListInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);

                        }
                        if (Listaccount[i].AccDetails.CtMob3__AD_CtMob3 != null && Listaccount[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strMobileNo = Listaccount[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, strMobileNo, ListInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);

                        }
                        if (Listaccount[i].AccDetails.CtMob4__AD_CtMob4 != null && Listaccount[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strMobileNo = Listaccount[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, strMobileNo, ListInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);

                        }
                        if (Listaccount[i].AccDetails.CtMob5__AD_CtMob5 != null && Listaccount[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strMobileNo = Listaccount[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, strMobileNo, ListInvoice[i].InvNo__IM_InvNo.ToString(), clsVariable);

                        }

                    }
                }

                // Only the last failing reply is shown, since each failure overwrites strSMSError.
                if (strSMSError != "")
                {
                    MessageBox.Show(strSMSError);
                    return true;
                }
                // blnSendSMS is still false here, so a full run lets the caller go on to the next
                // template.
                return blnSendSMS;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception, including one thrown from Send_Message, also makes the caller
                // stop.
                return true;
            }
        }

        /// <summary>
        /// Holds the last reply other than "OK" during one sendSMS call. Send_Message writes it,
        /// and sendSMS clears and reads it.
        /// </summary>
        private string strSMSError = "";

        /// <summary>
        /// Builds the message from the template and sends it through the gateway. Only a reply of
        /// exactly "OK" writes the outbox file; any other reply is kept for sendSMS, which shows
        /// it once.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string Msg;
            // Fills the template with the company name and the invoice variables.
            Msg = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);

            string strSMSRetureErrorDesc = "";

            // The reply is compared with "OK" exactly, so any other text, even with a change of
            // case or spacing, counts as a failure.
            strSMSRetureErrorDesc = sms.SendSMS_GateWay_New(Number, Msg, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (strSMSRetureErrorDesc == "OK")
            {



                // The SMS and Outbox folders under the application base folder are created on
                // first use.
                string slashText = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(slashText + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(slashText + "\\SMS");
                }
                if (!System.IO.Directory.Exists(slashText + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(slashText + "\\SMS\\Outbox");
                }
                string datetimevalue, FileName;

                // Timestamp as yyyyMMdd_HHmmss, e.g. 5 Mar at 09:07:03 in year Y gives
                // "Y0305_090703". Two sends for the same invoice within one second share a name,
                // and FileMode.Append adds to the same file.
                datetimevalue = DateTime.Now.Date.Year + "" + (DateTime.Now.Date.Month).ToString("00") + "" + (DateTime.Now.Date.Day).ToString("00") + "_" + (DateTime.Now.Hour).ToString("00") + "" + (DateTime.Now.Minute).ToString("00") + "" + (DateTime.Now.Second).ToString("00") + "";
                // The name is the company code, the timestamp and the invoice number. For example,
                // company code 3 and invoice 57 give "3_<timestamp>_57.csv".
                FileName = slashText + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + datetimevalue + "_" + InvNo + ".csv";

                System.IO.FileStream objStream = new System.IO.FileStream(FileName, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                System.IO.StreamWriter objExportFile = new System.IO.StreamWriter(objStream);
                // Each line is the number, a comma, then the template text passed in as Desc, not
                // the built Msg.
                Desc = Number + "," + Desc;
                objExportFile.WriteLine(Desc);
                objExportFile.Close();

            }
            else
            {
                // A failure is not thrown; it only overwrites strSMSError.
                strSMSError = strSMSRetureErrorDesc;
            }


        }

        private void btnEmail_Click(object sender, EventArgs e)
        {

            // Checkcount counts the ticked rows, leaving out the last grid row. Checkcount1 keeps
            // the index of the last ticked row seen.
            int Checkcount = 0;
            int Checkcount1 = -1;
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    Checkcount1 = i;
                    Checkcount++;
                    // Counting stops once it passes two, since only zero, one or more than one
                    // matters below.
                    if (Checkcount > 2)
                    {
                        break;
                    }
                }
            }
            if (Checkcount == 0)
            {
                MessageBox.Show("Select Any Record");
                return;
            }
            if (Checkcount > 1)
            {
                MessageBox.Show("Select any One Record ");
                return;
            }

            // With exactly one tick, Checkcount1 is that row, so its customer id drives the
            // account lookup.
            long CustomerId = Convert.ToInt64(dataGridView1["IM_CustId", Checkcount1].Value.ToString());

            System.Data.DataTable dt = new System.Data.DataTable();
            Program.ObjAccountDL.ReadAccountNew_DataTable(CustomerId, ref dt);

            // Reads only the first row, so the account lookup must return at least one row. When
            // the e-mail is blank MailId stays empty.
            MailId = "";
            if (dt.Rows[0]["AD_Email"] != null && dt.Rows[0]["AD_Email"].ToString() != "")
                MailId = dt.Rows[0]["AD_Email"].ToString();

            // blnMailFlag is set whether or not a mail id was found. Answering Yes goes on to
            // Print with an empty MailId.
            blnMailFlag = true;
            if (MailId.ToString().Trim().Length == 0)
            {
                DialogResult result;
                result = MessageBox.Show(" Mail Id is not available for this computer " + Environment.NewLine + "Are you want to print in PDF ?", "Message", MessageBoxButtons.YesNo);


                if (result == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }


            blnMailFlag = true;
            // Print runs with blnMailFlag true in both the mail case and the PDF case.
            Print();

        }
        /// <summary>
        /// Builds one WhatsApp Web text from the ticked rows' grid values and opens it for each
        /// checked number on objAcc. Returns true when nothing is ticked or an exception was
        /// caught. Returns false otherwise, including when the ticked rows belong to different
        /// customers.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {


                string Msg = "";
                string DispMessage = "";
                bool blnSendSMS = false;

                int myrow = dataGridView1.Rows.Count;

                int cntr = 0;
                string CustomerId = "";

                for (int i = 0; i < myrow; i++)
                {


                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // The first ticked row fixes the customer. Any later ticked row with
                        // another IM_CustId aborts before any link is opened.
                        if (CustomerId == "")
                        {
                            CustomerId = dataGridView1["IM_CustId", i].Value.ToString();
                        }
                        if (CustomerId != dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return blnSendSMS;
                        }

                        SmsVariable clsVariable = new SmsVariable();
                        // Optional columns are read only when present, but IM_Date, IM_LRNo,
                        // IM_LRDate, IM_BillAmt and IM_Transport must exist. A null cell, or date
                        // or amount text that does not parse, throws into the catch.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo") == true)
                            clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();

                        if (dataGridView1.Columns.Contains("IM_CustRefNo") == true)
                            clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", i].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        clsVariable.TransportName = dataGridView1["IM_Transport", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName") == true)
                            clsVariable.CustName = dataGridView1["CustName", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("SuppName") == true)
                            clsVariable.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("AgentName") == true)
                            clsVariable.AgentName = dataGridView1["AgentName", i].Value.ToString();
                        // Every ticked row gets the first template, and the second as well when
                        // there are two; further templates are ignored. Each block ends with a
                        // blank line.
                        Msg = SMSDescription[0];
                        DispMessage = DispMessage + sms.Create_Message_Invoice_Whatsapp(Msg, Program.CmpName, clsVariable);
                        DispMessage = DispMessage + Environment.NewLine + Environment.NewLine;
                        if (SMSDescription.Length > 1)
                        {
                            Msg = SMSDescription[1];

                            DispMessage = DispMessage + sms.Create_Message_Invoice_Whatsapp(Msg, Program.CmpName, clsVariable);
                            DispMessage = DispMessage + Environment.NewLine + Environment.NewLine;
                        }
                        cntr++;
                    }

                }

                if (cntr > 0)
                {
                    string WhatsappText;

                    // Only the first entry of itemType is used, wrapped in asterisks, which
                    // WhatsApp shows as bold.
                    string Mesg = "*" + itemType[0] + "*";
                    WhatsappText = Mesg + Environment.NewLine + Environment.NewLine + DispMessage;
                    string AmiCompanyFooter;
                    // The INI key defaults to "T". "F" leaves out the footer, "T" uses the company
                    // name, and any other value is used as written; for example, "Thanks" becomes
                    // "*Thanks*".
                    AmiCompanyFooter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    if (AmiCompanyFooter != "F")
                    {
                        AmiCompanyFooter = "*" + (AmiCompanyFooter == "T" ? Program.CmpName : AmiCompanyFooter) + "*";
                        WhatsappText = WhatsappText + AmiCompanyFooter;
                    }


                    // Line breaks become %0A and other special characters are encoded so the
                    // text survives in the URL.
                    WhatsappText = Uri.EscapeDataString(WhatsappText.Replace("\r\n", "\n"));
                    string query = "";
                    int NoofMobileNumber = 0;

                    // Only contact slots 1 to 3 are tried here, each when its check flag is 'T'
                    // and its number is non-empty. Each opens a separate chat, with 91 put before
                    // the number. A null objAcc throws into the catch.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        query = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + WhatsappText;
                        // Process.Start with a URL hands it to the shell, which opens it in the
                        // default handler.
                        System.Diagnostics.Process.Start(query);
                        NoofMobileNumber++;

                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        query = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + WhatsappText;
                        System.Diagnostics.Process.Start(query);
                        NoofMobileNumber++;

                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        query = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + WhatsappText;
                        System.Diagnostics.Process.Start(query);
                        NoofMobileNumber++;

                    }
                    // With no checked number the link carries no phone, so the user picks the chat
                    // in WhatsApp Web.
                    if (NoofMobileNumber == 0)
                    {
                        query = "https://web.whatsapp.com/send/?app_absent=1&text=" + WhatsappText;
                        System.Diagnostics.Process.Start(query);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }


                return blnSendSMS;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }


        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is refilled only when FilterFlag is "T".
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }

        private void txtDeliveryBy_TextChanged(object sender, EventArgs e)
        {

            // The grid is refilled on every text change without testing FilterFlag, including when
            // the picker below sets the text.
            Fill_InviceGridView();
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This has the same FilterFlag test as the local/outstation combo.
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }

        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                // Any key pressed in the box opens the picker, captioned Doctor and filled from
                // keyword list 101.
                AmisysItem SelI = new AmisysItem();
                ABM_6.MDI.frmList frmI = new ABM_6.MDI.frmList();
                frmI.strKeyCode = "DeliveryBy";
                frmI.Text = "Doctor";
                frmI.intKeyNo = 101;
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                    frmI.InputText = e.KeyCode.ToString();
                // Key codes 65 to 90 are the letters A to Z, so pressing D starts the search with
                // "D" and any other key starts it empty. This test decides InputText and overrides
                // the one above.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmI.InputText = Convert.ToString(e.KeyCode);
                }
                else
                    frmI.InputText = "";

                List<ABM6_Item.Keyword> ListKeyword = new List<ABM6_Item.Keyword>();


                ListKeyword = Program.ObjKeywordDL.FillList(frmI.intKeyNo);

                List<AmisysItem> WeldanoItems = new List<AmisysItem>();
                for (int istart = 0; istart < ListKeyword.Count; istart++)
                {
                    // Each keyword becomes an item with its KeyValue as the text and its GrpNo as
                    // the number.
                    WeldanoItems.Add(new AmisysItem(ListKeyword[istart].KeyValue__Z_KeyValue, Convert.ToInt64(ListKeyword[istart].GrpNo__Z_GrpNo)));
                }
                frmI.Myitems = WeldanoItems;
                // The picker is placed relative to gbWork and txtTransport, at a fixed size of 320
                // by 350.
                frmI.X_Axis = gbWork.Location.X + 500;
                frmI.Y_Axis = txtTransport.Location.Y - 45;
                frmI.W_Width = 320;
                frmI.H_Height = 350;
                // EnterKeyPressed records whether the key that opened the picker was Enter.
                if (e.KeyCode == Keys.Return)
                    frmI.EnterKeyPressed = true;
                else
                    frmI.EnterKeyPressed = false;

                frmI.ShowDialog();
                SelI = frmI.SelItem;
                // Setting Text fires txtDeliveryBy_TextChanged, which refills the grid. If SelItem
                // is null, reading its Text throws into the catch.
                txtDeliveryBy.Text = SelI.Text;
                // Sending Tab moves focus on to the next control after a choice.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
