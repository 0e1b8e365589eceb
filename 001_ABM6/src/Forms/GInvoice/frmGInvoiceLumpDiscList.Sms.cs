/*
 * Handles the invoice list form's filter, key, print and SMS events, and turns checked grid rows
 * into text messages built from templates. Each send path scans column 0 of dataGridView1 for
 * checked rows, joins their IM_Id values into a comma-separated string, and asks
 * Program.ObjInvoiceDL for the matching invoices plus, through a ref list, the accounts of the
 * customers or agents. For each invoice a loop walks the template from one '@' token to the next,
 * copying literal text and replacing known tokens with invoice fields or Program.CmpName. The four
 * public sendSMS_ methods pass each result to Send_Message, which dispatches on
 * Program.oGlobal.smsFlag and writes a CSV copy to SMS\Outbox when the reply is "OK", while
 * btnSendSMS_Click only writes its messages to files in the SMS folder. Errors in each handler are
 * caught, shown and logged through the shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Account;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Data.Odbc;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpDiscList : Form
    {
        #region Events

        /// <summary>
        /// Reruns Fill_InviceGridView on every change to the transport text, so each keystroke
        /// refills the grid; an exception from the refill is shown and logged here instead of
        /// reaching the caller.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                // Each catch in this file builds the same text from the form name, the running
                // method's name found by reflection, the exception message and its source, then
                // shows it in a message box and writes it to the exception log through
                // Program.oGlobal.objLog.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Chooses what to print by the exact, case-sensitive text of cmbPrintList; text that
        /// matches no branch does nothing, and "InvoiceList", "CustomerWiseSummary" and
        /// "AgentWiseSummary" fall into an empty branch and also do nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow curentRow = new DataGridViewRow();
                // CurrentRow is read and its index stored in intRow before any branch runs, so
                // with no current row the Index read throws and every option, even one that does
                // not use the row, ends in the catch block.
                curentRow = dataGridView1.CurrentRow;
                intRow = curentRow.Index;
                string str = cmbPrintList.Text.ToString();

                if (str == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (str == "InvoiceList" || str == "CustomerWiseSummary" || str == "AgentWiseSummary")
                {
                }
                else if (str == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (str == "Cust Due List")
                {
                    // "Cust Due List" and "CustWise Outstanding" run the same handler with the
                    // same arguments; nothing in this method tells the two options apart.
                    btnInvoiceList1_Click(sender, e);
                }
                else if (str == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (str == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (str == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (str == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (str == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (str == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (str == "AgentWise CustList")
                {
                    // "AgentWise CustList" and "Agent Summary" likewise both call
                    // Print_AgentWiseCustSumary with no difference made here.
                    Print_AgentWiseCustSumary();
                }
                else if (str == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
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
        /// Builds a due message for each checked invoice and writes each one to its own CSV file in
        /// the SMS folder; it never calls Send_Message, and with no row checked it ends without
        /// showing anything.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int cntRow = dataGridView1.Rows.Count;
                string strBxFlg = "";
                int icnt = 0;
                // Column 0 is converted to a boolean, so a null cell counts as unchecked; each
                // checked row's IM_Id cell must parse as a long or the scan fails into the catch.
                // With rows holding ids 12 and 15 checked the string grows to "12,15,".
                for (int i = 0; i < cntRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strBxFlg += Id.ToString() + ",";
                        icnt = icnt + 1;
                    }
                }
                if (icnt > 0)
                {
                    // Drops the comma after the last id, turning "12,15," into "12,15"; icnt > 0
                    // guarantees there is a comma to drop.
                    strBxFlg = strBxFlg.Substring(0, strBxFlg.Length - 1);
                }
                else
                {
                    strBxFlg = "";
                }

                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strBxFlg != "")
                {
                    // The data layer returns the invoices for the id list and fills lstAccount
                    // through ref; the loop reads lstAccount[i] together with lstInvoice[i], so it
                    // relies on the two lists lining up by position and lstAccount being at least
                    // as long.
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, strBxFlg);
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        string str =
                                    "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template used is whatever INIRead returns for section "SMS", key
                        // "SMS1" of the company INI file, with the built-in text in str handed to
                        // it as the last argument.
                        string strReplacestr = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", str);

                        // Each message starts with the account's Mobile1 value and a comma, so the
                        // written line holds the number and the text as two CSV fields.
                        string smsMessage = lstAccount[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool find = strReplacestr.Contains("@");
                        int infcount = 0;

                        // Each pass copies the literal text before the next '@', cuts the template
                        // so it starts at that '@', then looks for a space to end the token;
                        // because the cut template starts with '@', secondindex is either -1 or at
                        // least 1, never 0.
                        while (find)
                        {
                            string SMSAddress = "";
                            int firstindex = strReplacestr.IndexOf("@");

                            SMSAddress = strReplacestr.Substring(0, firstindex);
                            smsMessage = smsMessage + SMSAddress;
                            strReplacestr = strReplacestr.Substring(firstindex);
                            int secondindex = strReplacestr.IndexOf(" ");
                            if (secondindex > 0)
                            {
                                SMSAddress = strReplacestr.Substring(0, secondindex);
                                // With the built-in template the first pass copies "Your bill no
                                // ", finds "@Invno" with secondindex 6, appends the invoice number
                                // and a space, and leaves " dated @Invdate ..." with its leading
                                // space, which the next pass copies as part of " dated ".
                                if (SMSAddress == "@Invno")
                                {
                                    smsMessage = smsMessage + lstInvoice[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    strReplacestr = strReplacestr.Substring(secondindex);
                                }
                                else if (SMSAddress == "@Invdate")
                                {
                                    // The date is written with ToShortDateString, so its layout
                                    // follows the current culture, unlike the fixed "dd-MM-yy"
                                    // used by the public send methods.
                                    smsMessage = smsMessage + lstInvoice[i].Date__IM_Date.ToShortDateString() + " ";
                                    strReplacestr = strReplacestr.Substring(secondindex);
                                }
                                else if (SMSAddress == "@invamt")
                                {
                                    smsMessage = smsMessage + lstInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    strReplacestr = strReplacestr.Substring(secondindex);
                                }
                                
                                if (strReplacestr == "@Cmpname")
                                {
                                    strReplacestr = "";
                                    smsMessage = smsMessage + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space after it the token runs to the end of the
                                // template; a remainder of exactly "@Cmpname", as at the end of
                                // the built-in template, is replaced by Program.CmpName and
                                // emptied, which ends the loop.
                                if (strReplacestr == "@Cmpname")
                                {
                                    strReplacestr = "";
                                    smsMessage = smsMessage + Program.CmpName.ToString();
                                }
                            }
                            // A token that matches no branch is copied as it stands, up to the
                            // next space or the end, so the next pass moves on.
                            if (strReplacestr.StartsWith("@"))
                            {
                                // secondindex still measures this pass's remainder, which is
                                // unchanged when no token matched, so it marks where the unknown
                                // token ends; -1 means it runs to the end of the template.
                                int TagEnd = secondindex > 0 ? secondindex : strReplacestr.Length;
                                smsMessage = smsMessage + strReplacestr.Substring(0, TagEnd);
                                strReplacestr = strReplacestr.Substring(TagEnd);
                            }
                            // The loop ends only when no '@' is left in the remaining template. Text
                            // after the last token is added once the loop ends.
                            find = strReplacestr.Contains("@");
                        }
                        smsMessage = smsMessage + strReplacestr;

                        string fname;
                        string path = AppDomain.CurrentDomain.BaseDirectory;
                        // Outbox is created only in the same pass that creates the SMS folder; the
                        // file below is written into the SMS folder itself.
                        if (!System.IO.Directory.Exists(path + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(path + "\\SMS");
                            if (!System.IO.Directory.Exists(path + "\\SMS\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(path + "\\SMS\\Outbox");
                            }
                            
                        }
                         // The timestamp is laid out as yyyyMMdd_HHmmss from separate DateTime.Now
                         // reads; with the company code and invoice number it gives names such as
                         // "C1_<yyyyMMdd>_<HHmmss>_45.csv" for company code C1 and invoice 45.
                         fname = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        string Filename = path + "SMS\\" + Program.CmpCode.ToString() + "_" + fname + "_" + lstInvoice[i].InvNo__IM_InvNo.ToString()+ ".csv";
                        // FileMode.Create replaces an existing file of the same name, so two
                        // messages for the same invoice number within one second leave only the
                        // later file.
                        FileStream FSR = new FileStream(Filename, FileMode.Create, FileAccess.Write);
                        StreamWriter SWR = new StreamWriter(FSR);
                        SWR.WriteLine(smsMessage);
                        SWR.Close();
                    }
                    // Shown once, after every selected invoice has been written, and only when at
                    // least one row was checked.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets through only the digit keys 0 to 9 and backspace (character code 8); every other
        /// key is marked handled, so the text box never receives it.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar == 8)))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refills the grid only while FilterFlag is "T"; with any other value a change of the
        /// cash/credit choice leaves the grid as it is.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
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
        #endregion

        #region METHODS

        /// <summary>
        /// Sends one transport and LR message per checked invoice to the customer's CtMob1 number.
        /// Returns false when every invoice was processed, and true when it stopped early: nothing
        /// checked, an account with no CtMob1, or any exception, including one thrown inside
        /// Send_Message.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool returnvalue = false;
                int cntRow = dataGridView1.Rows.Count;
                string strBxFlg = "";
                int icnt = 0;
                for (int i = 0; i < cntRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strBxFlg += Id.ToString() + ",";
                        icnt = icnt + 1;
                    }
                }
                if (icnt > 0)
                {
                    strBxFlg = strBxFlg.Substring(0, strBxFlg.Length - 1);
                }
                else
                {
                    strBxFlg = "";
                    // With nothing checked the user is told to select a record and the method
                    // returns true without reading any invoice.
                    MessageBox.Show("Select any Record.... ", "Message",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strBxFlg != "")
                {
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, strBxFlg);
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        string str =SMSDesc;
                       
                        string smsMessage = "";
                        string Custmob="";
                        // Custmob stays empty when CtMob1 is null or an empty string; the first
                        // such account stops the whole method, so invoices before it have already
                        // been sent and those after it get no message.
                        if (lstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString()!="")
                        {
                            Custmob = lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Custmob == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            returnvalue = true;
                            return true;
                        }
                        // Same token walk as in btnSendSMS_Click, with tokens "@trana", "@L.R.No."
                        // and "@LRDate."; the trailing dots are part of the token text, and the
                        // two LR values are followed by ". " so the dot survives in the output.
                        bool find = str.Contains("@");
                        int infcount = 0;
                        while (find)
                        {
                            string SMSAddress = "";
                            int firstindex = str.IndexOf("@");

                            SMSAddress = str.Substring(0, firstindex);
                            smsMessage = smsMessage + SMSAddress;
                            str = str.Substring(firstindex);
                            int secondindex = str.IndexOf(" ");
                            if (secondindex > 0)
                            {
                                SMSAddress = str.Substring(0, secondindex);
                                if (SMSAddress == "@trana")
                                {
                                    smsMessage = smsMessage + lstInvoice[i].TransportName__IM_Transport.ToString() + " ";
                                    str = str.Substring(secondindex);
                                }
                                else if (SMSAddress == "@L.R.No.")
                                {
                                    smsMessage = smsMessage + lstInvoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    str = str.Substring(secondindex);
                                }
                                else if (SMSAddress == "@LRDate.")
                                {
                                    // The LR date is written as dd-MM-yy, two digits each for day,
                                    // month and year.
                                    smsMessage = smsMessage + lstInvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    str = str.Substring(secondindex);
                                }

                                // For the template "Sent by @trana L.R. @L.R.No. dated @LRDate.
                                // @Cmpname." the passes copy "Sent by ", the transport name, "
                                // L.R. ", the LR number and ". ", " dated ", the date and ". ",
                                // leaving " @Cmpname.", which matches here and adds " ~ " and the
                                // company name.
                                if (str == " @Cmpname.")
                                {
                                    str = "";
                                    smsMessage = smsMessage + " ~ " + Program.CmpName.ToString();
                                }
                             
                            }
                            else
                            {
                                // Reached when the remainder is a last token with no space after
                                // it; "@Cmpname." without a leading space ends the loop the same
                                // way, still adding " ~ " before the company name.
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    smsMessage = smsMessage + " ~ " + Program.CmpName.ToString();
                                }
                              
                            }
                            if (str.StartsWith("@"))
                            {
                                int TagEnd = secondindex > 0 ? secondindex : str.Length;
                                smsMessage = smsMessage + str.Substring(0, TagEnd);
                                str = str.Substring(TagEnd);
                            }
                            find = str.Contains("@");
                        }
                        smsMessage = smsMessage + str;

                        // Each message is sent as soon as it is built, so a failure on a later
                        // invoice leaves the earlier ones already sent.
                        Send_Message(smsMessage, Custmob, lstInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return returnvalue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception, from the data layer, the token walk or Send_Message, is reported
                // as an early stop by returning true.
                return true;
            }
        }

        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool returnvalue = false;
                int cntRow = dataGridView1.Rows.Count;
                string strBxFlg = "";
                int icnt = 0;
                for (int i = 0; i < cntRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strBxFlg += Id.ToString() + ",";
                        icnt = icnt + 1;
                    }
                }
                if (icnt > 0)
                {
                    strBxFlg = strBxFlg.Substring(0, strBxFlg.Length - 1);
                }
                else
                {
                    strBxFlg = "";
                    MessageBox.Show("Select any Record.... ", "Message",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strBxFlg != "")
                {
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, strBxFlg);
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        string strChange = SMSDesc;
                        string str = SMSDesc;
                        string smsMessage = "";
                        string Custmob = "";
                        if (lstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Custmob = lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Custmob == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            returnvalue = true;
                            return true;
                        }
                        bool find = str.Contains("@");
                        int infcount = 0;
                        while (find)
                        {
                            string SMSAddress = "";
                            int firstindex = str.IndexOf("@");

                            SMSAddress = str.Substring(0, firstindex);
                            smsMessage = smsMessage + SMSAddress;
                            str = str.Substring(firstindex);
                            int secondindex = str.IndexOf(" ");
                            if (secondindex > 0)
                            {
                                SMSAddress = str.Substring(0, secondindex);
                                if (SMSAddress == "@Invno")
                                {
                                    // "@Invno" writes prefix, hyphen and invoice number, so prefix
                                    // "GST" with number 45 gives "GST-45 ".
                                    smsMessage = smsMessage + lstInvoice[i].Prefix__IM_Prefix + "-" + lstInvoice[i].InvNo__IM_InvNo.ToString() + " ";
                                    str = str.Substring(secondindex);
                                }
                                else if (SMSAddress == "@Invdate")
                                {
                                    // No space is appended after the date; the remainder left by
                                    // Substring(secondindex) starts with a space, and the next
                                    // pass copies that space before the following text.
                                    smsMessage = smsMessage + lstInvoice[i].Date__IM_Date.ToString("dd-MM-yy");
                                    str = str.Substring(secondindex);
                                }                               
                                else if (SMSAddress == "@invamt")
                                {
                                    smsMessage = smsMessage + lstInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    str = str.Substring(secondindex);
                                }
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    smsMessage = smsMessage + " ~ " + Program.CmpName.ToString();
                                }                           
                            }
                            else
                            {
                                // A template ending in "... @invamt @Cmpname." leaves " @Cmpname."
                                // after the amount; that does not match the test above, so the
                                // next pass copies the single space, finds no further space and
                                // matches here, adding " ~ " and the company name.
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    smsMessage = smsMessage + " ~ " + Program.CmpName.ToString();
                                }                               
                            }
                            if (str.StartsWith("@"))
                            {
                                int TagEnd = secondindex > 0 ? secondindex : str.Length;
                                smsMessage = smsMessage + str.Substring(0, TagEnd);
                                str = str.Substring(TagEnd);
                            }
                            find = str.Contains("@");
                        }
                        smsMessage = smsMessage + str;

                        Send_Message(smsMessage, Custmob, lstInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return returnvalue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                bool returnvalue = false;
                int cntRow = dataGridView1.Rows.Count;
                string strBxFlg = "";
                int icnt = 0;
                for (int i = 0; i < cntRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strBxFlg += Id.ToString() + ",";
                        icnt = icnt + 1;
                    }
                }
                if (icnt > 0)
                {
                    strBxFlg = strBxFlg.Substring(0, strBxFlg.Length - 1);
                }
                else
                {
                    strBxFlg = "";
                    MessageBox.Show("Select any Record.... ", "Message",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strBxFlg != "")
                {
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAccount, strBxFlg);
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        string str = SMSDesc;

                        string smsMessage = "";
                        string Custmob = "";
                        if (lstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Custmob = lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Custmob == "")
                        {
                            // The first agent account with no CtMob1 stops the method with true;
                            // earlier invoices have already been sent.
                            MessageBox.Show("Enter Agent Number First");
                            returnvalue = true;
                            return true;
                        }
                        bool find = str.Contains("@");
                        int infcount = 0;
                        while (find)
                        {
                            string SMSAddress = "";
                            int firstindex = str.IndexOf("@");

                            SMSAddress = str.Substring(0, firstindex);
                            smsMessage = smsMessage + SMSAddress;
                            str = str.Substring(firstindex);
                            int secondindex = str.IndexOf(" ");
                            if (secondindex > 0)
                            {
                                SMSAddress = str.Substring(0, secondindex);

                                // "@CustName" is tested in its own if before the LR chain; after
                                // it matches, SMSAddress still holds "@CustName", so none of the
                                // LR branches can also fire on the same pass.
                                if (SMSAddress == "@CustName")
                                {
                                    smsMessage = smsMessage + lstInvoice[i].CustName.ToString() + " ";
                                    str = str.Substring(secondindex);
                                }

                                if (SMSAddress == "@trana")
                                {
                                    smsMessage = smsMessage + lstInvoice[i].TransportName__IM_Transport.ToString() + " ";
                                    str = str.Substring(secondindex);
                                }
                                else if (SMSAddress == "@L.R.No.")
                                {
                                    smsMessage = smsMessage + lstInvoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    str = str.Substring(secondindex);
                                }
                                else if (SMSAddress == "@LRDate.")
                                {
                                    smsMessage = smsMessage + lstInvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    str = str.Substring(secondindex);
                                }

                                if (str == " @Cmpname.")
                                {
                                    str = "";
                                    smsMessage = smsMessage + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    smsMessage = smsMessage + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            if (str.StartsWith("@"))
                            {
                                int TagEnd = secondindex > 0 ? secondindex : str.Length;
                                smsMessage = smsMessage + str.Substring(0, TagEnd);
                                str = str.Substring(TagEnd);
                            }
                            find = str.Contains("@");
                        }
                        smsMessage = smsMessage + str;
                        Send_Message(smsMessage, Custmob, lstInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return returnvalue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
                bool returnvalue = false;
                int cntRow = dataGridView1.Rows.Count;
                string strBxFlg = "";
                int icnt = 0;
                for (int i = 0; i < cntRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strBxFlg += Id.ToString() + ",";
                        icnt = icnt + 1;
                    }
                }
                if (icnt > 0)
                {
                    strBxFlg = strBxFlg.Substring(0, strBxFlg.Length - 1);
                }
                else
                {
                    strBxFlg = "";
                    MessageBox.Show("Select any Record.... ", "Message",
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strBxFlg != "")
                {
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAccount, strBxFlg);
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        string strChange = SMSDesc;
                        string str = SMSDesc;
                        string smsMessage = "";
                        string Custmob = "";
                        if (lstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Custmob = lstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Custmob == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            returnvalue = true;
                            return true;
                        }
                        bool find = str.Contains("@");
                        int infcount = 0;
                        while (find)
                        {
                            string SMSAddress = "";
                            int firstindex = str.IndexOf("@");

                            SMSAddress = str.Substring(0, firstindex);
                            smsMessage = smsMessage + SMSAddress;
                            str = str.Substring(firstindex);
                            int secondindex = str.IndexOf(" ");
                            if (secondindex > 0)
                            {
                                SMSAddress = str.Substring(0, secondindex);
                                if (SMSAddress == "@Invno")
                                {
                                    smsMessage = smsMessage + lstInvoice[i].Prefix__IM_Prefix + "-" + lstInvoice[i].InvNo__IM_InvNo.ToString() + " ";
                                    str = str.Substring(secondindex);
                                }
                                else if (SMSAddress == "@Invdate")
                                {
                                    // Unlike sendSMS_Due, this date is followed by a space, so
                                    // with the remainder's own leading space the output has two
                                    // spaces after the date.
                                    smsMessage = smsMessage + lstInvoice[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    str = str.Substring(secondindex);
                                }
                                else if (SMSAddress == "@CustName")
                                {
                                    smsMessage = smsMessage + lstInvoice[i].CustName.ToString() + " ";
                                    str = str.Substring(secondindex);
                                }
                                else if (SMSAddress == "@invamt")
                                {
                                    smsMessage = smsMessage + lstInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    str = str.Substring(secondindex);
                                }
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    smsMessage = smsMessage + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    smsMessage = smsMessage + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (str.StartsWith("@"))
                            {
                                int TagEnd = secondindex > 0 ? secondindex : str.Length;
                                smsMessage = smsMessage + str.Substring(0, TagEnd);
                                str = str.Substring(TagEnd);
                            }
                            find = str.Contains("@");
                        }
                        smsMessage = smsMessage + str;
                        Send_Message(smsMessage, Custmob, lstInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return returnvalue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

        }

    /// <summary>
    /// Sends one message and, on an "OK" reply, keeps a copy in SMS\Outbox. It has no try block, so
    /// exceptions from the SMS calls or from writing the file reach the calling sendSMS_ method's
    /// catch, which logs them and returns true.
    /// </summary>
    public void Send_Message(string Desc,string Number,string InvNo)
    {
            string y = "";
            string strTemp = "";

            // "D" sends through Weldano.sms.SendSMS with the port, baud and time settings, "G"
            // through the gateway with user id and password, and "W" through WayToSMS with user
            // name and password; any other flag sends nothing and leaves y empty, so no file is
            // written.
            if (Program.oGlobal.smsFlag == "D")
            {
                y = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G") //Gateway
            {
                y = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // Only the first two characters of the gateway reply are checked; "OK" is shown on
                // its own, otherwise the full reply is shown, and a reply shorter than two
                // characters leaves strTemp empty and is shown as it came.
                if (y.Length > 1)
                {
                    strTemp = y.Substring(0, 2);
                }
                if (strTemp == "OK")
                {
                    MessageBox.Show(strTemp);
                }
                else
                {
                    MessageBox.Show(y);
                }
            }

            else if (Program.oGlobal.smsFlag == "W") //WayToSMS
            {
                y=Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }

            // The copy is written only when the reply equals "OK" exactly, so a gateway reply with
            // text after "OK" shows "OK" in the box but writes no file.
            if (y == "OK")
            {
                string strFilePath, fname;
                string path = AppDomain.CurrentDomain.BaseDirectory;
                // The two folders are checked separately, so Outbox is created even when the SMS
                // folder already exists.
                if (!System.IO.Directory.Exists(path + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(path + "\\SMS");
                }
                if (!System.IO.Directory.Exists(path + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(path + "\\SMS\\Outbox");
                }
                fname = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The name joins company code, a yyyyMMdd_HHmmss timestamp and the invoice number;
                // FileMode.Create below replaces a file of that name written in the same second.
                strFilePath = path + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + fname + "_" + InvNo + ".csv";
                FileStream FSR = new FileStream(strFilePath, FileMode.Create, FileAccess.Write);
                StreamWriter SWR = new StreamWriter(FSR);
                // The line is laid out as number, comma, message text, the same two-field layout
                // that btnSendSMS_Click writes.
                Desc = Number + "," + Desc;
                SWR.WriteLine(Desc);
                SWR.Close();
            }
    }
        #endregion
    }
}
