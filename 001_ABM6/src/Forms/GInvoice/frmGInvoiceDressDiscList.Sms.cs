/*
 * Sends dispatch messages for the invoices checked in dataGridView1, in two ways. sendSMS_WhatsApp
 * joins every checked row of a single customer into one message and opens a WhatsApp Web link in
 * the default browser for each marked contact number of objAcc. sendWhatsup collects the checked
 * invoice ids, loads the matching invoices and accounts through the invoice data layer, and sends
 * one fixed-text message per invoice through the account data layer. The two filter combos reload
 * the grid only while FilterFlag is "T", and the checkbox handler switches the print button's
 * caption. Errors in both send methods are written to LogMessage, shown to the user and logged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Reports;
using Weldano;
using ABM6_Invoice;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Account;
using System.Reflection;
using ABM6_Reference;

using ABM6_Voucher;
using IxveRix;
using LorraTor;
using ABM6_Quote;
using Newtonsoft.Json;
using ABM_6.Forms.GInvoice;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscList : Form
    {
        /// <summary>
        /// SMSDescription[0] is always used, and SMSDescription[1] is used when present.
        /// itemType[0] becomes the bold heading. Returns false after the links open or when
        /// customers are mixed, and true when nothing is checked or an exception is caught.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType,string strFlag)
        {
            try
            {

                // _flag is never set to true here, so every normal return gives false.
                string SMSAll = ""; string AllWhatsappMsg = ""; bool _flag = false;
                int _nor = dataGridView1.Rows.Count;
                int cntValue = 0;
                string custID = ""; 
                for (int _Ri = 0; _Ri < _nor; _Ri++)
                {
                    // Column 0 is the row's checkbox, and Convert.ToBoolean turns a null cell into
                    // false, so empty and unchecked rows are skipped.
                    if (System.Convert.ToBoolean(dataGridView1[0, _Ri].Value))
                    {
                        // The first checked row fixes the customer that all later checked rows
                        // must match.
                        if (custID == "")
                        {
                            custID = dataGridView1["IM_CustId", _Ri].Value.ToString();
                        }
                        // A row from another customer stops the method before any link is opened,
                        // so one message never mixes customers.
                        if (custID != dataGridView1["IM_CustId", _Ri].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return _flag;
                        }
                        SmsVariable smsVariable = new SmsVariable();
                        // Invoice number, reference, customer, supplier and agent columns are
                        // optional and read only if the grid has them. The date, LR, amount and
                        // transport columns are read without a check, and a missing or unparsable
                        // value goes to the catch block.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            smsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", _Ri].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            smsVariable.CustRefNo = dataGridView1["IM_CustRefNo", _Ri].Value.ToString();
                        }
                       
                        smsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", _Ri].Value.ToString());
                        smsVariable.LrNo = dataGridView1["IM_LRNo", _Ri].Value.ToString();
                        smsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", _Ri].Value.ToString());
                        smsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", _Ri].Value.ToString());
                        smsVariable.TransportName = dataGridView1["IM_Transport", _Ri].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            smsVariable.CustName = dataGridView1["CustName", _Ri].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            smsVariable.SuppName = dataGridView1["SuppName", _Ri].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            smsVariable.AgentName = dataGridView1["AgentName", _Ri].Value.ToString();
                        }

                     
                     

                        // Each row adds one block per template, each followed by a blank line. For
                        // example, three rows and two templates give six blocks in SMSAll.
                        AllWhatsappMsg = SMSDescription[0];
                     
                        SMSAll +=  Weldano.sms.Create_Message_Invoice_Whatsapp(AllWhatsappMsg, Program.CmpName, smsVariable) ;
                        SMSAll = SMSAll+Environment.NewLine +Environment.NewLine;
                        if (SMSDescription.Length >1)
                        {
                            AllWhatsappMsg = SMSDescription[1];

                            SMSAll += Weldano.sms.Create_Message_Invoice_Whatsapp(AllWhatsappMsg, Program.CmpName, smsVariable);
                            SMSAll = SMSAll + Environment.NewLine + Environment.NewLine;
                        }
                        cntValue++;

                    }
                }
                // cntValue counts the checked rows that were turned into message text.
                if (cntValue > 0)
                {
                    string allmsg = "";
                    // Asterisks around text make it bold in WhatsApp formatting.
                    string msgitem = "*" + itemType[0] + "*";
                    allmsg = msgitem + Environment.NewLine + Environment.NewLine + SMSAll;
                    // The footer setting defaults to "T". "T" appends the company name in bold,
                    // "F" adds no footer, and any other value is appended as bold text.
                    string AMIfooter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");                   
                    if (AMIfooter != "F")
                    {
                        allmsg += "*" + (AMIfooter == "T" ? Program.CmpName : AMIfooter) + "*";
                    }
                    // CRLF becomes LF before percent-encoding, so each line break is encoded once
                    // as %0A and the text can go straight into the link's query.
                    allmsg = Uri.EscapeDataString(allmsg.Replace("\r\n", "\n"));
                    string url = "";
                    int cntMobNo = 0;             
                    // Each of the three contact slots opens its own browser link with the same
                    // text. A slot is used only when its check flag is 'T' and its mobile field is
                    // not empty.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&" + "phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&" + "text=" + allmsg;
                        System.Diagnostics.Process.Start(url);
                        cntMobNo++;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&" + "phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&" + "text=" + allmsg;
                        System.Diagnostics.Process.Start(url);
                        cntMobNo++;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&" + "phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&" + "text=" + allmsg;
                        System.Diagnostics.Process.Start(url);
                        cntMobNo++;
                    }
                    // With no usable contact number, the link is opened without a phone parameter.
                    if (cntMobNo == 0)
                    {
                        url = "https://web.whatsapp.com/send/?app_absent=1&" + "text=" + allmsg;
                        System.Diagnostics.Process.Start(url);
                    }
                 
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                return _flag;

            }
            catch (Exception e1)
            {
                // The message holds the form name, the method name from reflection, and the
                // exception text and source.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        
       
     
        /// <summary>
        /// Changing the invoice filter reloads the grid only while FilterFlag is "T".
        /// </summary>
        private void cmbFilterByInvoices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
      
        private void button3_Click(object sender, EventArgs e)
        {
            sendWhatsup();
        }
        /// <summary>
        /// Returns true when nothing is checked or an exception is caught, and false otherwise.
        /// </summary>
        public bool sendWhatsup()
        {
            try
            {

                string SMSAll = "";
                bool _flag = false;
                int _nor = dataGridView1.Rows.Count;
                string ids = "";
                int cnt = 0;
                for (int _Ri = 0; _Ri < _nor; _Ri++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, _Ri].Value))
                    {
                        long ImId = 0;
                        // Int64.Parse throws on an empty or non-numeric IM_Id, which ends in the
                        // catch block.
                        ImId = Int64.Parse(dataGridView1["IM_Id", _Ri].Value.ToString());
                        ids += ImId.ToString() + ",";
                        cnt++;
                    }
                }

                if (cnt > 0)
                {
                    // Drops the trailing comma, so checked ids 12 and 15 give "12,15" instead of
                    // "12,15,".
                    ids = ids.Substring(0, ids.Length - 1);
                }
                else
                {
                    ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> objAccountList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objIList = new List<ABM6_Invoice.Defination.Invoice>();

                if (ids != "")
                {
                    // Fills objAccountList through the ref parameter and returns the invoices.
                    // Each invoice is paired with the account at the same index.
                    objIList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccountList, ids);
                    for (int _Ri = 0; _Ri < objIList.Count; _Ri++)
                    {
                        SmsVariable smsVariable = new SmsVariable();
                        smsVariable.Prefix = objIList[_Ri].Prefix__IM_Prefix;
                        smsVariable.InvNo = objIList[_Ri].InvNo__IM_InvNo;
                        smsVariable.InvoiceNo = objIList[_Ri].InvoiceNumber__IM_InvoiceNo;
                        smsVariable.InvDate = objIList[_Ri].Date__IM_Date;
                        smsVariable.LrNo = objIList[_Ri].LRNo__IM_LRNo;
                        smsVariable.LrDate = objIList[_Ri].LRDate__IM_LRDate;
                        smsVariable.Amount = objIList[_Ri].BillAmt__IM_BillAmt;
                        smsVariable.TransportName = objIList[_Ri].TransportName;
                        smsVariable.CustName = objIList[_Ri].CustName;
                        smsVariable.AgentName = objIList[_Ri].AgentName;

                        
                        // Invoices whose account has no WhatsApp number are skipped without any
                        // notice.
                        if (objAccountList[_Ri].WhatsappNo__AM_WhatsappNo != null&&objAccountList[_Ri].WhatsappNo__AM_WhatsappNo.ToString() != "")
                        {
                            // A fixed template is used here instead of SMSDescription. It is
                            // passed with smsVariable to Create_Message_Invoice to build the
                            // message.
                            string smsDescription = "Dear @CustName ,Your material is dispatched by @trana transport on @LRDate. The L.R.No is @L.R.No. Your bill no @Invno.";
                            string deniedMobile = objAccountList[_Ri].WhatsappNo__AM_WhatsappNo.ToString();
                            string sms = Weldano.sms.Create_Message_Invoice(smsDescription, Program.CmpName, smsVariable);
                            // One call is made per invoice, so a customer with several checked
                            // invoices gets several separate messages.
                            Program.ObjAccountDL.callWhatsAPP_api(deniedMobile, sms, "", "");
                        }
                    }
                }
                return _flag;

            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

        }

        /// <summary>
        /// Changing the MSME filter reloads the grid only while FilterFlag is "T".
        /// </summary>
        private void cmbMSME_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void chkwhatsappnew_CheckedChanged(object sender, EventArgs e)
        {
            // The caption is reset first so that unchecking the box restores Print.
            btnPrintNew.Text = "&Print";

            if (chkwhatsappnew.Checked)
            {              
                btnPrintNew.Text = "WhatsApp";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the form has no designer-created components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
