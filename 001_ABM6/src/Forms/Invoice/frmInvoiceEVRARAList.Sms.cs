/*
 * Handles SMS, print-option, key-filter, received-flag and agent-commission actions for an invoice
 * list grid (dataGridView1), in which checkbox column 0 marks the selected invoices and column
 * IM_Id holds their ids. Both SMS paths turn the checked rows into a comma-separated id list. They
 * then load the matching invoices together with a parallel list of accounts that is read by the
 * same index, and write CSV lines of the form number,text under the application's SMS folder.
 * btnSendSMS_Click fills a template from the company INI and only writes files, while
 * btnSMSSeviceNew_Click takes descriptions from frmsms and runs sendSMS for customer, then agent,
 * then self recipients, with Send_Message sending through the gateway and recording only accepted
 * sends. Most handlers catch exceptions, show the form name, method name and message, and write
 * the same text to the exception log.
 */
using System;
using System.Collections.Generic;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
 using IxveRix.Defination;
using ClassLibrary1;
using System.Linq;
using System.Windows.Forms;
using ABM6_Utilites;
using System.IO;
using System.Reflection;
using Weldano;
using System.Data.SqlClient;
 using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace ABM_6.Forms.Invoice
{
public partial class frmInvoiceEVRARAList : Form
    {

        /// <summary>
        /// Builds due-payment texts for the checked rows from the "SMS1" template and writes each
        /// one as a CSV line; nothing is sent from here, and with no row checked the method ends
        /// without any message box.
        /// </summary>
        void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;
                string InvoiceIds = "";
                int CntValue = 0;

                for (int i = 0; i < cnt; i++)
                {
                    // Convert.ToBoolean returns false for a null cell, so rows that were never
                    // ticked are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long _id = 0;
                        // long.Parse throws on an empty or non-numeric IM_Id, which sends the
                        // whole click to the catch block before any file is written.
                        _id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        InvoiceIds += _id + ",";
                        CntValue++;
                    }
                }
                if (CntValue > 0)
                {
                    // Drops the trailing comma, so ids 5, 9 and 12 give "5,9,12".
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                }
                else
                {
                    InvoiceIds = "";
                   
                }




                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                if (InvoiceIds != "")
                {
                    // AccountList is filled through ref alongside the invoices, and the loop below
                    // reads AccountList[i] for InvoiceList[i], so both lists are relied on to have
                    // the same order and length.
                    InvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccountList, InvoiceIds);


                    for (int i = 0; i < InvoiceList.Count; i++)
                    {
                            string DefaultMessage = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                            // A value under section "SMS", key "SMS1" of the company INI replaces
                            // the default text; the template is read again for each invoice.
                            string Message = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", DefaultMessage);

                            // The line starts with the account's first mobile number and a comma,
                            // giving the CSV shape number,text.
                            string FinalMessage = AccountList[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                            // Each pass copies the text before the next "@" and then handles one
                            // token. Tracing the default: "Your bill no " is copied, "@Invno" has
                            // a space after it so the invoice number and a space are added, and
                            // Message becomes " dated @Invdate ..."; the last token "@Cmpname" has
                            // no space after it, so the else branch below replaces it with
                            // Program.CmpName and empties Message.
                            bool more = Message.Contains("@");
                            while (more)
                            {
                                string strparam = "";
                                int paramIndex = Message.IndexOf("@");

                                strparam = Message.Substring(0, paramIndex);
                                FinalMessage += strparam;

                                Message = Message.Substring(paramIndex);
                                // A token ends at the next space; -1 means the token is the last
                                // text of the template.
                                int SpaceindexValue = Message.IndexOf(" ");
                            
                                

                                if (SpaceindexValue > 0)
                                {
                                    strparam = Message.Substring(0, SpaceindexValue);

                                    // Matching is exact and case-sensitive, so the template must
                                    // spell "@Invno", "@Invdate" and "@invamt" this way, and each
                                    // is replaced only when a space follows it; after a match
                                    // Message keeps that space as its first character.
                                    if (strparam == "@Invno")
                                    {
                                        
                                        FinalMessage = FinalMessage + InvoiceList[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                        Message = Message.Substring(SpaceindexValue);
                                    }
                                    else if (strparam == "@Invdate")
                                    {
                                        // ToShortDateString follows the short date pattern of the
                                        // current culture.
                                        FinalMessage = FinalMessage + InvoiceList[i].Date__IM_Date.ToShortDateString() + " ";
                                        Message = Message.Substring(SpaceindexValue);
                                    }
                                    else if (strparam == "@invamt")
                                    {
                                        FinalMessage = FinalMessage + InvoiceList[i].BillAmt__IM_BillAmt.ToString() + " ";
                                        Message = Message.Substring(SpaceindexValue);
                                    }

                                    if(Message == "@Cmpname")
                                    {
                                        Message = "";

                                        FinalMessage = FinalMessage + Program.CmpName.ToString();
                                    }
                                }
                                else
                                {
                                    // Only a "@Cmpname" that is the whole remaining text is
                                    // replaced; one followed by more text is copied literally by
                                    // the block below.
                                    if (Message == "@Cmpname")
                                    {
                                        Message = "";
                                        
                                        FinalMessage = FinalMessage + Program.CmpName.ToString();
                                    }
                                }
                                // A token still at the front was not replaced, so it is copied as
                                // it stands and cut off; without this step Message would keep
                                // starting with the same "@" token and the loop would not advance.
                                if (Message.StartsWith("@"))
                                {
                                    int TagEnd = SpaceindexValue > 0 ? SpaceindexValue : Message.Length;
                                    FinalMessage = FinalMessage + Message.Substring(0, TagEnd);
                                    Message = Message.Substring(TagEnd);
                                }
                                // Loops until the remaining template has no "@"; an unknown token
                                // is copied as it stands, and any text after the last token is
                                // appended after the loop.
                                more = Message.Contains("@");

                            }
                            // Appends whatever text follows the last token.
                            FinalMessage = FinalMessage + Message;

                                        string extension = AppDomain.CurrentDomain.BaseDirectory;
                                        // The Outbox folder is created only together with a new
                                        // SMS folder; this method writes into SMS itself.
                                        if (!Directory.Exists(extension + "\\SMS"))
                                        {
                                            Directory.CreateDirectory(extension + "\\SMS");
                                            if (!Directory.Exists(extension + "\\SMS\\Outbox"))
                                            {
                                                Directory.CreateDirectory(extension + "\\SMS\\Outbox");
                                            }
                                        }
                                        // Builds a yyyyMMdd_HHmmss stamp from the clock, so file
                                        // names differ only from one second to the next.
                                        string FileName = DateTime.Now.Date.Year
                        + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_"
                        + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00"); 
                                      
                                       
                        // Files go to SMS\ named CmpCode_stamp_InvNo.csv; FileMode.Create
                        // truncates an existing file of that name, so the same invoice written
                        // twice within one second keeps only the later line.
                        string path = AppDomain.CurrentDomain.BaseDirectory + "SMS\\" + Program.CmpCode.ToString() + "_" + FileName + "_" + InvoiceList[i].InvNo__IM_InvNo.ToString() + ".csv";
                        FileStream oF = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        StreamWriter oSW = new StreamWriter(oF);

                        oSW.WriteLine(FinalMessage);
                        // Closing the writer flushes the line and closes the underlying
                        // FileStream.
                        oSW.Close();
                    }
                    // Shown once after all selected invoices, not once per file.
                    MessageBox.Show("Success......");
                }

            }
            catch (Exception ex)
            {
                // The text has the form "Err ~ form ~ method() : message Source : source" and is
                // both shown and logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each change first hides and checks chkWithOutrate, so only Challan and Packing Slip make
        /// it visible and every other choice leaves it checked but hidden. Those two, Transport and
        /// both acknowledgement spellings clear ChkWithAddress, and any other text checks it.
        /// </summary>
        void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
            chkWithOutrate.Visible = false;
            chkWithOutrate.Checked = true;
            if (cmbPrintList.Text == "Challan")
            {
                ChkWithAddress.Checked = false;

                chkWithOutrate.Visible = true;
            }
            else if (cmbPrintList.Text == "Transport")
            {
                ChkWithAddress.Checked = false;

            }
            else if (cmbPrintList.Text == "Ackn.Receipt" || cmbPrintList.Text == "Aknowledgement")
            {
                ChkWithAddress.Checked = false;

            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                ChkWithAddress.Checked = false;
                chkWithOutrate.Visible = true;
            }
            else
            {
                ChkWithAddress.Checked = true;
            }

        }

       
        /// <summary>
        /// Lets through only digits and backspace (char 8); KeyPress does not fire for pasted text,
        /// so a paste is not filtered here.
        /// </summary>
        void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
        }

        void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid only while FilterFlag is "T"; with any other value a change in this
        /// combo leaves the grid as it is.
        /// </summary>
        void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Sends SMSDesc for each checked invoice and returns true when the caller should stop: no
        /// row checked, an invoice with no usable number, or an exception, each after a message
        /// box. strFlag "A" loads agent accounts, "S" sends to Program.oGlobal.SelfMobileNo, and
        /// any other value, such as "C", loads customer accounts and sends to their contact
        /// numbers.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool blnFlag = false;
                int cnt = dataGridView1.Rows.Count;
                string InvoiceIds = "";
                int CntValue = 0;

                for (int i = 0; i < cnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long _id = 0;
                        _id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        InvoiceIds += _id + ",";
                        CntValue++;
                    }
                }
                if (CntValue > 0)
                {
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                }
                else
                {
                    InvoiceIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returns true although nothing was sent, so btnSMSSeviceNew_Click skips the
                    // remaining descriptions and its final OK box.
                    return true;
                }
                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                if (InvoiceIds != "")
                {
                    // Only "A" switches the query; "S" and every other flag read through
                    // ReadAll_SelectedCustomerNum.
                    if (strFlag == "A")
                    {
                        InvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref AccountList, InvoiceIds);
                    }
                    else
                    {
                        InvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccountList, InvoiceIds);
                    }
                    for (int i = 0; i < InvoiceList.Count; i++)
                    {
                        // Starts from the self number. For flags other than "S", a non-empty
                        // CtMob1 replaces it and CtMob2 to CtMob5 are appended, and this combined
                        // string serves only the empty check below, never as a destination.
                        string strMobileNo = Program.oGlobal.SelfMobileNo;
                        // Fetch Mobile No
                        if (strFlag != "S")
                        {
                            if (AccountList[i].AccDetails.CtMob1__AD_CtMob1 != null && AccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                                strMobileNo = AccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            if (AccountList[i].AccDetails.CtMob2__AD_CtMob2 != null && AccountList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                                strMobileNo += AccountList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            if (AccountList[i].AccDetails.CtMob3__AD_CtMob3 != null && AccountList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                                strMobileNo += AccountList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            if (AccountList[i].AccDetails.CtMob4__AD_CtMob4 != null && AccountList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                                strMobileNo += AccountList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            if (AccountList[i].AccDetails.CtMob5__AD_CtMob5 != null && AccountList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                                strMobileNo += AccountList[i].AccDetails.CtMob5__AD_CtMob5.ToString();

                        }
                        // An empty result stops the whole run at this invoice, while messages for
                        // earlier invoices have already gone out.
                        if (strMobileNo == "")
                        {
                            MessageBox.Show("Enter Number First");
                            blnFlag = true;
                            return true;
                        }
                        // Copies the invoice fields into SmsVariable so that
                        // Create_Message_Invoice can fill the description from them.
                        SmsVariable clsvariable = new SmsVariable();
                        clsvariable.Prefix = InvoiceList[i].Prefix__IM_Prefix;
                        clsvariable.InvNo = InvoiceList[i].InvNo__IM_InvNo;
                        clsvariable.InvoiceNo = InvoiceList[i].InvoiceNumber__IM_InvoiceNo;
                        clsvariable.InvDate = InvoiceList[i].Date__IM_Date;
                        clsvariable.LrNo = InvoiceList[i].LRNo__IM_LRNo;
                        clsvariable.LrDate = InvoiceList[i].LRDate__IM_LRDate;
                        clsvariable.Amount = InvoiceList[i].BillAmt__IM_BillAmt;
                        clsvariable.TransportName = InvoiceList[i].TransportName__IM_Transport   ;
                        clsvariable.CustName = InvoiceList[i].CustName ;
                        clsvariable.AgentName = InvoiceList[i].AgentName;






                        // For flags other than "S", one message goes to each non-empty contact
                        // number, up to five per invoice, and an account with none of them gets no
                        // message even when the self number passed the empty check; "S" sends one
                        // message to the self number.
                        if (strFlag != "S")
                        { 

                        if (AccountList[i].AccDetails.CtMob1__AD_CtMob1 != null && AccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMobileNo = AccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, strMobileNo, InvoiceList[i].InvNo__IM_InvNo.ToString(), clsvariable);
                        }
                        if (AccountList[i].AccDetails.CtMob2__AD_CtMob2 != null && AccountList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strMobileNo = AccountList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, strMobileNo, InvoiceList[i].InvNo__IM_InvNo.ToString(), clsvariable);
                        }
                        if (AccountList[i].AccDetails.CtMob3__AD_CtMob3 != null && AccountList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strMobileNo = AccountList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, strMobileNo, InvoiceList[i].InvNo__IM_InvNo.ToString(), clsvariable);
                        }
                        if (AccountList[i].AccDetails.CtMob4__AD_CtMob4 != null && AccountList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strMobileNo = AccountList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, strMobileNo, InvoiceList[i].InvNo__IM_InvNo.ToString(), clsvariable);
                        }
                        if (AccountList[i].AccDetails.CtMob5__AD_CtMob5 != null && AccountList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strMobileNo = AccountList[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, strMobileNo, InvoiceList[i].InvNo__IM_InvNo.ToString(), clsvariable);
                        }
                        
                        }
                     else
                            Send_Message(SMSDesc, strMobileNo, InvoiceList[i].InvNo__IM_InvNo.ToString(), clsvariable);
                   
                    }
                }
                // Normal completion reaches here with false.
                return blnFlag;
            }
            catch (Exception ex)
            {
                // Returns true so the caller stops after the error is reported.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Builds the text with Weldano.sms.Create_Message_Invoice from Desc, Program.CmpName and
        /// clsVariable and sends it to Number through SendSMS_GateWay_New with the stored gateway
        /// user id and password. The send is recorded in SMS\Outbox only when the gateway result is
        /// exactly "OK"; any other result is dropped without a message, and InvNo is used only in
        /// the file name.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string FinalMessage = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string displayErrorMessage = "";
            
            displayErrorMessage = Weldano.sms.SendSMS_GateWay_New(Number, FinalMessage, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (displayErrorMessage == "OK")
            {
                string extension = AppDomain.CurrentDomain.BaseDirectory;
                // Unlike btnSendSMS_Click, SMS and Outbox are checked separately, so Outbox is
                // created even when SMS already exists.
                if (!Directory.Exists(extension + "\\SMS"))
                {
                    Directory.CreateDirectory(extension + "\\SMS");
                }
                if (!Directory.Exists(extension + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(extension + "\\SMS\\Outbox");
                }
                string FileName = DateTime.Now.Date.Year
                                                      + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_"
                                                    + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // One file per accepted send, named CmpCode_stamp_InvNo.csv; sendSMS can send one
                // invoice to several numbers within the same second, and FileMode.Create replaces
                // an existing file, so only the last of those numbers may stay recorded.
                string path = AppDomain.CurrentDomain.BaseDirectory + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + FileName + "_" + InvNo + ".csv";
                FileStream oF = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                StreamWriter oSW = new StreamWriter(oF); 
                // The number is prefixed only for the file; the gateway received the text without
                // it.
                FinalMessage = Number + "," + FinalMessage;
                oSW.WriteLine(FinalMessage);
                oSW.Close();
            }
        }

        /// <summary>
        /// Needs a current row with an IM_Id, then opens frmsms modally and, after it closes, calls
        /// sendSMS once per returned description for customers ("C"), then agents ("A"), then self
        /// ("S"); sendSMS works on the checked rows, not on the current row.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewRow dgr = new System.Windows.Forms.DataGridViewRow();
                 // With no current row dgr is null and reading Index throws, which the catch block
                 // reports.
                 dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;
                if (dataGridView1["IM_Id", intRow].Value == null)
                    return;
                 


        string[] arrNo, arrSMSa, arrSMSInfoc, arrSMSInfoa, arrSMSs, arrSMSCombinedE;
                bool blnFlag;
                frmsms SMSchallanForm = new frmsms();
                SMSchallanForm.ShowDialog();

                // Each count array is paired by index with a description array: Item with
                // SMSDescription, ItemA with SMSAgentDescriptionAgent, ItemS with
                // SMSDescriptionSelf; a shorter description array makes the indexer throw.
                arrNo = SMSchallanForm.Item;
                arrSMSs = SMSchallanForm.ItemS;
                arrSMSa = SMSchallanForm.ItemA;
                arrSMSInfoc = SMSchallanForm.SMSDescription;
                arrSMSInfoa = SMSchallanForm.SMSAgentDescriptionAgent;
                arrSMSCombinedE = SMSchallanForm.SMSDescriptionSelf;

                if (arrNo != null)
                {
                    if (arrNo.Length > 0)
                    {
                        for (int l = 0; l < arrNo.Length; l++)
                        {
                            // A true result ends the click at once, skipping later descriptions,
                            // later groups and the final OK box.
                            blnFlag = sendSMS(arrSMSInfoc[l], "C");
                            if (blnFlag)
                                return;

                        }
                    }
                }
                if (arrSMSa != null)
                {
                    if (arrSMSa.Length > 0)
                    {
                        for (int l = 0; l < arrSMSa.Length; l++)
                        {
                            blnFlag = sendSMS(arrSMSInfoa[l], "A");
                            if (blnFlag)
                                return;

                        }
                    }
                }

                if (arrSMSs != null)
                {
                    if (arrSMSs.Length > 0)
                    {
                        for (int l = 0; l < arrSMSs.Length; l++)
                        {
                            blnFlag = sendSMS(arrSMSCombinedE[l], "S");
                            if (blnFlag)
                                return;

                        }
                    }
                }

                // Reached only when no sendSMS call returned true.
                MessageBox.Show("OK");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves the IM_RcvdChallan value of one invoice through Update_challan_RcvdFlag and
        /// reloads the grid. With CurrentRowFlag "T" the invoice comes from the checkboxes and
        /// exactly one row must be checked; otherwise the current row is used.
        /// </summary>
        void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int cntRec = 0; int i;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref cntRec, ref GvId);
                    // Zero or several checked rows clear every checkbox and return focus to column
                    // 0 of the current row before leaving.
                    if (cntRec > 1 || cntRec == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;
                    // A current row at index Rows.Count - 1, the grid's last row, is refused and
                    // nothing happens.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                    }
                    else
                        return;
                }
                // The flag is read from row intRow, which only the else branch of this method
                // assigns.
                string strReceivedFlag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, strReceivedFlag);

                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                // Resets the shared GvId so this id is not carried into the next action.
                GvId = 0;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Digits and backspace are always accepted, and '-' only while the text has none, so
        /// typing yields at most one hyphen: after "12-" a further '-' is blocked.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip is set again on every hover.
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the percentage in txtAgnetCommPer to all selected invoices through
        /// Update_AgentComm after a Yes/No confirmation, then mirrors it into the grid without
        /// reloading.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgr = new DataGridViewRow();

                dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;

                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string strIds =""; int retv=0;
                strIds = Get_Selected_Invoices(ref retv);
                // A count of zero or less is treated as no selection.
                if(retv <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }
                DialogResult f = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (f)
                {
                    case DialogResult.Yes:
                        double Comm =0;
                        Comm =Convert.ToDouble( txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(strIds, Comm);

                        MessageBox.Show("Update Record Saved Successfully .");
                        // Updates the cells of checked rows that are visible, and the loop stops
                        // before the grid's last row.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                           
                                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                                {
                                    if (dataGridView1.Rows[i].Visible)
                                    {
                                        dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                    }
                                }
                            
                        }

                        // Resets the box to "0", which is not empty, so a later click passes the
                        // empty check and applies 0.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allows digits, backspace and '.', with no limit on how many dots are typed.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens frmAgentcommNew for the checked invoices once an agent filter is set, the
        /// selection passes the paid check and the user confirms.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;
                // SelId 0 is treated as no agent chosen.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string strIds = ""; int retv = 0;  

                bool flag1 = false;    
                strIds = Get_Selected_PaidInvoices(ref retv, ref flag1);
                int j = strIds.Length;
                if (retv <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A true flag1 from Get_Selected_PaidInvoices blocks the action with the paid-only
                // warning.
                if (flag1)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult f = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (f)
                {
                    case DialogResult.Yes:
                        UpdateAFlag = "F";
                        frmAgentcommNew frmagTem = new frmAgentcommNew();
                        // The form is shown without waiting, as an MDI child of this form's
                        // parent, so DirectFlag, strChallanId and AgentId must be set before Show.
                        frmagTem.DirectFlag = "T";
                        frmagTem.strChallanId = strIds;
                        frmagTem.AgentId = alstagent.SelId;
                        frmagTem.MdiParent = this.MdiParent;
                        frmagTem.Show();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
