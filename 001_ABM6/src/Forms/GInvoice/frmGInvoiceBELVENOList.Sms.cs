/*
 * Sends templated text messages for the invoices ticked in the grid, prints invoice and agent
 * reports from the ticked rows, and handles the grid, search and filter events of the invoice list
 * form. Each of the three send methods joins the ticked rows' IM_Id values into a comma-separated
 * string and asks Program.ObjInvoiceDL for invoices plus a parallel list of accounts. It then
 * fills the @ tags of the template for each invoice and hands the text to Send_Message.
 * Send_Message picks a Weldano.sms sender from Program.oGlobal.smsFlag and, when the result is
 * exactly "OK", writes a one-line CSV record under the application's SMS\Outbox folder. The print
 * methods read the selection, call data-layer methods keyed by the chosen ids, and then open or
 * print a report through rptViewerCustomer with the machine id as its first parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using Weldano;
using LorraTor;
using System.IO;
using ABM6_Reports;
 


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELVENOList : Form
    {
        /// <summary>
        /// Fills the template SMSDesc for each ticked invoice and sends it to the mobile number of
        /// the matching account from ReadAll_SelectedCustomerNum. Returns true when the caller
        /// should stop: no row ticked, an account without a number, or an exception. Returns false
        /// after every returned invoice has gone to Send_Message. A missing number stops the loop
        /// midway, so invoices earlier in the list have already been sent.
        /// </summary>
        public bool sendSMS_Due(string SMSDesc)
        {            
            bool flag;
            int TotalRows = dataGridView1.Rows.Count;
            string Ids;
            int iCheck = 0, i = 0;
            long id;

            try
            {
                flag = false;
                Ids = "";
                iCheck = 0;
                // Column 0 is the check-box column, and Convert.ToBoolean turns a null cell into
                // false, so unticked rows are skipped. Each ticked row's IM_Id is appended with a
                // trailing comma; for example, ids 12 and 15 give "12,15,".
                for (i = 0; i < TotalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        id = 0;
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        Ids = Ids + id.ToString() + ",";
                        iCheck = iCheck + 1;
                    }
                }
                if (iCheck > 0)
                {
                    // Drops the final comma so the data layer receives "12,15".
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    Ids = "";
                    // Returning true here stops the caller before any data is read or any message
                    // is sent.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInv = new List<ABM6_Invoice.Defination.Invoice>();
                if (Ids != "")
                {
                    // lstAcc is filled through ref alongside the invoice list. The loop below
                    // reads lstAcc[i] for lstInv[i], so both lists must have the same length and
                    // order.
                    lstInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcc, Ids);

                    for (i = 0; i < lstInv.Count; i++)
                    {
                        string styinvoice;
                        styinvoice = SMSDesc;
                        string strstyinvoice = SMSDesc;
                        string strTemp = "";
                        string numbercell = "";

                        // Only the first mobile field is used; a null or empty value leaves
                        // numbercell empty and triggers the stop below.
                        if (lstAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            numbercell = lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        if (numbercell == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            flag = true;
                            return true;
                        }

                        // On each pass the text before the next @ is copied into strTemp, and then
                        // the tag that starts there is examined. A tag is replaced only when a
                        // space follows it, and that space stays in the remainder, so a value that
                        // adds its own trailing space produces two spaces in the message.
                        bool chk = strstyinvoice.Contains("@");
                        int l = 0;
                        // For example, with "Dear @Invno dated @Invdate due. @Cmpname.", pass one
                        // copies "Dear ", replaces @Invno with prefix-number plus a space and
                        // leaves " dated @Invdate due. @Cmpname.". Pass two copies " dated " and
                        // adds the dd-MM-yy date. Pass three copies " due. ", finds the remainder
                        // is exactly "@Cmpname." and appends " ~ " and the company name, which
                        // empties the remainder and ends the loop.
                        while (chk)
                        {
                            l++;
                            string strAtTheRate = "";
                            int findAtTheRate = strstyinvoice.IndexOf("@");
                            strAtTheRate = strstyinvoice.Substring(0, findAtTheRate);
                            strTemp = strTemp + strAtTheRate;
                            strstyinvoice = strstyinvoice.Substring(findAtTheRate); ;
                            int Indexspace;
                            Indexspace = strstyinvoice.IndexOf(" ");
                            if (Indexspace > 0)
                            {
                                strAtTheRate = strstyinvoice.Substring(0, Indexspace);
                                // Tags are compared with ==, which is ordinal and case-sensitive,
                                // so @Invno, @Invdate and the lower-case @invamt must be written
                                // exactly as here.
                                if (strAtTheRate == "@Invno")
                                {
                                    strTemp = strTemp + lstInv[i].Prefix__IM_Prefix + "-" + lstInv[i].InvNo__IM_InvNo.ToString() + " ";
                                    strstyinvoice = strstyinvoice.Substring(Indexspace); ;
                                }
                                else if (strAtTheRate == "@Invdate")
                                {
                                    // Unlike the number and amount, the date gets no trailing
                                    // space; the space left after the tag in the remainder still
                                    // separates it from the next word.
                                    strTemp = strTemp + lstInv[i].Date__IM_Date.ToString("dd-MM-yy");
                                    strstyinvoice = strstyinvoice.Substring(Indexspace); ;
                                }
                                else if (strAtTheRate == "@invamt")
                                {
                                    strTemp = strTemp + lstInv[i].BillAmt__IM_BillAmt + " ";
                                    strstyinvoice = strstyinvoice.Substring(Indexspace); ;
                                }
                                if (strstyinvoice == "@Cmpname.")
                                {
                                    strstyinvoice = "";
                                    strTemp = strTemp + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // The company tag is recognised only when it is the whole rest of
                                // the template, including its period. Any text after it, even a
                                // space, makes it an unrecognised tag.
                                if (strstyinvoice == "@Cmpname.")
                                {
                                    strstyinvoice = "";
                                    strTemp = strTemp + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // A tag still at the front was not recognised, for example "@Foo bar",
                            // or a known tag at the very end with no space after it. It is copied
                            // literally up to the space or the end. Without this step IndexOf
                            // would keep finding the same @ and the loop would not advance.
                            if (strstyinvoice.StartsWith("@"))
                            {
                                int TagEnd = Indexspace > 0 ? Indexspace : strstyinvoice.Length;
                                strTemp = strTemp + strstyinvoice.Substring(0, TagEnd);
                                strstyinvoice = strstyinvoice.Substring(TagEnd);
                            }
                            chk = strstyinvoice.Contains("@");
                        }
                        // Appends the text after the last tag, or nothing when the loop has
                        // consumed it all.
                        strTemp = strTemp + strstyinvoice;

                        // The invoice number is passed only to name the outbox record file.
                        Send_Message(strTemp, numbercell,lstInv[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return flag;
            }

            catch (Exception ex)
            {
                // The error is logged and shown with the form and method names. Returning true
                // makes a caller treat the failure like any other stop.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Uses the same selection, number check and stop rules as sendSMS_Due, but the invoices
        /// and accounts come from ReadAll_SelectedAgentName. The tags fill the CustName,
        /// TransportName__IM_Transport, LRNo__IM_LRNo and LRDate__IM_LRDate fields of each invoice.
        /// Here the template is consumed from styinvoice and the message grows in strstyinvoice.
        /// </summary>
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                bool flag = false;
                int TotalRows = dataGridView1.Rows.Count;
                string Ids = "";
                int iCheck = 0, i;

                for (i = 0; i < TotalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        Ids = Ids + id.ToString() + ",";
                        iCheck = iCheck + 1;
                    }
                }

                if (iCheck > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    Ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInv = new List<ABM6_Invoice.Defination.Invoice>();

                if (Ids != "")
                {
                    // The same agent lookup as sendSMS_Due_Agent; lstAcc[i] supplies the mobile
                    // number that receives the text for lstInv[i].
                    lstInv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAcc, Ids);
                    for (i = 0; i < lstInv.Count; i++)
                    {
                        string styinvoice;
                        styinvoice = SMSDesc;
                        string strstyinvoice = "";
                        string strTemp = "";
                        string numbercell = "";

                        if (lstAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            numbercell = lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        // As in sendSMS_Due, a missing number stops the remaining invoices, while
                        // those before it have already been sent.
                        if (numbercell == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            flag = true;
                            return true;
                        }

                        bool chk = styinvoice.Contains("@");
                        int l = 0;
                       
                        while (chk)
                        {
                            l++;
                            string strAtTheRate = "";
                            int findAtTheRate = styinvoice.IndexOf("@");
                            strAtTheRate = styinvoice.Substring(0, findAtTheRate);
                            strstyinvoice = strstyinvoice + strAtTheRate;
                            styinvoice = styinvoice.Substring(findAtTheRate); ;
                            int Indexspace;
                            Indexspace = styinvoice.IndexOf(" ");
                            if (Indexspace > 0)
                            {
                                strAtTheRate = styinvoice.Substring(0, Indexspace);
                                
                                // The LR tags include their periods, so the template must contain
                                // "@L.R.No." and "@LRDate." followed by a space. The LR number and
                                // the date are written back with ". " to restore that period.
                                if (strAtTheRate == "@CustName")
                                {
                                    strstyinvoice = strstyinvoice + lstInv[i].CustName.ToString() + " ";
                                    styinvoice = styinvoice.Substring(Indexspace); ;
                                }
                                if (strAtTheRate == "@trana")
                                {
                                    strstyinvoice = strstyinvoice + lstInv[i].TransportName__IM_Transport.ToString() + " ";
                                    styinvoice = styinvoice.Substring(Indexspace); ;
                                }
                                else if (strAtTheRate == "@L.R.No.")
                                {
                                    strstyinvoice = strstyinvoice + lstInv[i].LRNo__IM_LRNo.ToString() + ". ";
                                    styinvoice = styinvoice.Substring(Indexspace);
                                }
                                else if (strAtTheRate == "@LRDate.")
                                {
                                    strstyinvoice = strstyinvoice + lstInv[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    styinvoice = styinvoice.Substring(Indexspace);
                                }
                                // After a replaced tag the remainder still begins with its space,
                                // so a company tag right after it arrives as " @Cmpname.". For
                                // example, "LR @L.R.No. @Cmpname." ends as "LR ", the number, ".
                                // ~ " and the company name.
                                if (styinvoice == " @Cmpname.")
                                {
                                    styinvoice = "";
                                    strstyinvoice = strstyinvoice + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // A company tag reached with no space before it, such as a
                                // template that begins with it, must be the whole remaining text.
                                if (styinvoice == "@Cmpname.")
                                {
                                    styinvoice = "";
                                    strstyinvoice = strstyinvoice + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Unrecognised tags are copied as they stand, which also moves the
                            // scan past this @ so the loop can finish.
                            if (styinvoice.StartsWith("@"))
                            {
                                int TagEnd = Indexspace > 0 ? Indexspace : styinvoice.Length;
                                strstyinvoice = strstyinvoice + styinvoice.Substring(0, TagEnd);
                                styinvoice = styinvoice.Substring(TagEnd);
                            }
                            chk = styinvoice.Contains("@");
                        }
                        strstyinvoice = strstyinvoice + styinvoice;

                        // Sends to the agent account's first mobile number; the invoice number
                        // again only names the outbox file.
                        Send_Message(strstyinvoice, numbercell, lstInv[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            bool flag;
            int TotalRows = dataGridView1.Rows.Count;
            string Ids;
            int iCheck = 0, i = 0;
            long id;

        try
            {
                flag = false;
                Ids = "";
                iCheck = 0;
                for (i = 0; i < TotalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        id = 0;
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        Ids = Ids + id.ToString() + ",";
                        iCheck = iCheck + 1;
                    }
                }
                if (iCheck > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    Ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInv = new List<ABM6_Invoice.Defination.Invoice>();
                if (Ids != "")
                {
                    lstInv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAcc, Ids);

                    for (i = 0; i < lstInv.Count; i++)
                    {
                        string styinvoice;
                        styinvoice = SMSDesc;
                        string strstyinvoice = SMSDesc;
                        string strTemp = "";
                        string numbercell = "";

                        if (lstAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            numbercell = lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        if (numbercell == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            flag = true;
                            return true;
                        }

                        bool chk = strstyinvoice.Contains("@");
                        int l = 0;
                        while (chk)
                        {
                            l++;
                            string strAtTheRate = "";
                            int findAtTheRate = strstyinvoice.IndexOf("@");
                            strAtTheRate = strstyinvoice.Substring(0, findAtTheRate);
                            strTemp = strTemp + strAtTheRate;
                            strstyinvoice = strstyinvoice.Substring(findAtTheRate); ;
                            int Indexspace;
                            Indexspace = strstyinvoice.IndexOf(" ");
                            if (Indexspace > 0)
                            {
                                strAtTheRate = strstyinvoice.Substring(0, Indexspace);
                                if (strAtTheRate == "@Invno")
                                {
                                    strTemp = strTemp + lstInv[i].Prefix__IM_Prefix + "-" + lstInv[i].InvNo__IM_InvNo.ToString() + " ";
                                    strstyinvoice = strstyinvoice.Substring(Indexspace); ;
                                }
                                else if (strAtTheRate == "@Invdate")
                                {
                                    // Here the date is followed by an extra space, so "@Invdate
                                    // due" yields the date, two spaces, then "due".
                                    strTemp = strTemp + lstInv[i].Date__IM_Date.ToString("dd-MM-yy")+" ";
                                    strstyinvoice = strstyinvoice.Substring(Indexspace); ;
                                }
                                else if (strAtTheRate == "@CustName")
                                {
                                    strTemp = strTemp + lstInv[i].CustName.ToString() + " ";
                                    strstyinvoice = strstyinvoice.Substring(Indexspace); ;
                                }
                                else if (strAtTheRate == "@invamt")
                                {
                                    strTemp = strTemp + lstInv[i].BillAmt__IM_BillAmt + " ";
                                    strstyinvoice = strstyinvoice.Substring(Indexspace); ;
                                }
                                if (strstyinvoice == "@Cmpname.")
                                {
                                    strstyinvoice = "";
                                    strTemp = strTemp + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (strstyinvoice == "@Cmpname.")
                                {
                                    strstyinvoice = "";
                                    strTemp = strTemp + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Copies any unrecognised tag literally so the next IndexOf finds a
                            // later @.
                            if (strstyinvoice.StartsWith("@"))
                            {
                                int TagEnd = Indexspace > 0 ? Indexspace : strstyinvoice.Length;
                                strTemp = strTemp + strstyinvoice.Substring(0, TagEnd);
                                strstyinvoice = strstyinvoice.Substring(TagEnd);
                            }
                            chk = strstyinvoice.Contains("@");
                        }
                        strTemp = strTemp + strstyinvoice;

                        // The invoice number goes to Send_Message only for the outbox file name.
                        Send_Message(strTemp, numbercell, lstInv[i].InvNo__IM_InvNo.ToString() );
                    }
                }
                return flag;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        

        /// <summary>
        /// Sends Desc to Number with a sender chosen by Program.oGlobal.smsFlag. "D" uses the port,
        /// baud and time settings; "G" uses the gateway user id and password; "W" uses the stored
        /// user name and password. Any other flag sends nothing and leaves result empty. Only the
        /// "G" path shows a message box, and an outbox file is written only when result is exactly
        /// "OK".
        /// </summary>
        public void Send_Message(string Desc, string Number,string InvNo)
        {
            string ss = "";
            string result = "";

            // The flag is compared exactly, so a lower-case letter or any other value matches no
            // branch.
            if (Program.oGlobal.smsFlag == "D")
            {
                result = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                result = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // The first two characters are taken only when the reply has at least two, so a
                // reply beginning with "OK" shows just "OK" and anything else is shown in full. A
                // longer reply beginning with "OK" still fails the exact check below, so no outbox
                // file is written for it.
                if (result.Length > 1)
                {
                    ss = result.Substring(0, 2);
                }
                if (ss == "OK")
                {
                    MessageBox.Show(ss);
                }
                else
                {
                    MessageBox.Show(result);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                result = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }
            if (result == "OK")
            {
                // Both folder levels are created when missing, SMS before SMS\Outbox, so the
                // FileStream below has a directory to write into.
                string path = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(path + @"\SMS"))
                {
                    Directory.CreateDirectory(path + @"\SMS");
                }
                if (!Directory.Exists(path + @"\SMS\Outbox"))
                {
                    Directory.CreateDirectory(path + @"\SMS\Outbox");
                }
                string DateDesc = "";
                string strCSVFile;
                FileStream fileStream;
                StreamWriter streamwriter;

                // The time stamp is the year, then two-digit month and day, an underscore, and
                // two-digit hour, minute and second. With the company code and invoice number it
                // gives names shaped like CmpCode_yyyyMMdd_HHmmss_InvNo.csv.
                DateDesc = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") +"_"+ DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                strCSVFile = path + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + DateDesc + "_"+ InvNo +".csv";
                // FileMode.Create replaces an existing file, so two sends for the same invoice
                // within the same second leave only the last record.
                fileStream = new FileStream(strCSVFile, FileMode.Create, FileAccess.Write);
                streamwriter = new StreamWriter(fileStream);
                // The record is a single line: the number, a comma, then the message text as sent.
                Desc = Number + "," + Desc;
                streamwriter.WriteLine(Desc);
                // Closing the StreamWriter also closes the FileStream beneath it.
                streamwriter.Close();

            }
        }



        /// <summary>
        /// Opens the frmsmsNew dialog for the customer of the first ticked row, then sends the
        /// texts it returns. When ReturnSMSType is 1, each description goes in turn through sendSMS
        /// with the codes "C", "A" and "S". Any other value passes the whole description and item
        /// arrays to sendSMS_WhatsApp with "C".
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // With no current row the Index read throws into the catch. With a null IM_Id in
                // the current row the dialog is never opened.
                intRow = dr.Index;

                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }
                ABM_6.Forms.Invoice.frmsmsNew objFrmsmsNew = new ABM_6.Forms.Invoice.frmsmsNew();

                bool flag = false;

                long fkey = 0;
                int i = 0;
                // The scan stops one short of Rows.Count, so the last grid row never supplies the
                // customer. The break keeps the first ticked row's IM_CustId, and fkey stays 0
                // when nothing is ticked.
                for ( i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (fkey == 0)
                        {
                            fkey = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }
                objFrmsmsNew.CustId = fkey;

                // ShowDialog blocks until the dialog closes, so ObjAcc, ReturnSMSType and the
                // arrays are read only after the user has finished with it.
                objFrmsmsNew.ShowDialog();
                
                objAcc = objFrmsmsNew.ObjAcc;  

                #region WhatsAppSimple Format

                if (1 == objFrmsmsNew.ReturnSMSType)
                {
                    string[] Item = objFrmsmsNew.Item;
                    string[] ItemS = objFrmsmsNew.ItemS;
                    string[] ItemA = objFrmsmsNew.ItemA;
                    string[] desc = objFrmsmsNew.SMSDescription;
                    string[] desStaff = objFrmsmsNew.SMSDescriptionSelf;
                    string[] desAgent = objFrmsmsNew.SMSAgentDescriptionAgent;

                    
                    // Each item array sets how many messages go to its group, and desc, desAgent
                    // and desStaff are read at the same index. Each description array must
                    // therefore be at least as long as its item array. The groups run in the order
                    // C, A, S, and the first true result from sendSMS ends the whole handler
                    // before "OK" is shown.
                    if (Item != null && Item.Length > 0)
                    {
                        for ( i = 0; i < Item.Length; i++)
                        {
                            flag = sendSMS(desc[i], "C");
                            if (flag)
                            {
                                return;
                            }
                        }
                    }
                    if (ItemA != null && ItemA.Length > 0)
                    {
                        for ( i = 0; i < ItemA.Length; i++)
                        {
                            flag = sendSMS(desAgent[i], "A");
                            if (flag)
                            {
                                return;
                            }
                        }
                    }
                    if (ItemS != null && ItemS.Length > 0)
                    {
                        for ( i = 0; i < ItemS.Length; i++)
                        {
                            flag = sendSMS(desStaff[i], "S");
                            if (flag)
                            {
                                return;
                            }
                        }
                    }

                    // Reached only when every send in the three groups returned false.
                    MessageBox.Show("OK");
                }
                #endregion

                #region WhatsApp with Image & Format

                else
                {
                    string[] Item = objFrmsmsNew.Item;
                    string[] desc = objFrmsmsNew.SMSDescription;
                    if (desc != null && desc.Length > 0)
                    {
                        // Only the description array is tested here; Item is passed on exactly as
                        // the dialog returned it.
                        flag = sendSMS_WhatsApp(desc, Item, "C");
                        if (flag)
                        {
                            return;
                        }
                    }
                }
                #endregion 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbsendSMS_SelectedIndexChanged(object sender, EventArgs e)
        {
                        
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T", so selection changes made
                // while it holds another value leave the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


      


        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits (codes 48 to 57), backspace (8) and a hyphen are accepted, and once the
                // text holds a hyphen no further hyphen is accepted. For example, after "12" a '-'
                // is allowed, but after "12-" a second '-' is blocked by Handled = true.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                        return;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints or previews InvoiceListDetail.rpt for the selected invoices. The ticked rows are
        /// first scanned for a column-5 value of "reference", and one such visible row cancels the
        /// whole print. Get_Selected_Invoices then supplies the id list, and through TCount how
        /// many were picked. After printing, all ticks and chkSelectAll are cleared.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int TotalRows = dataGridView1.Rows.Count;
                string Ids = "";
                List<long> lstSelectedInvId = new List<long>();

                DataGridViewRow dr = new DataGridViewRow();
                // The current row is read first; with no current row the Index access throws and
                // the catch logs it.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                string FkeyIds = "";
                int TCount = 0;
                int i;

                for (i = 0; i < TotalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Hidden ticked rows are not tested, so only a visible "reference" row
                            // blocks the print.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                FkeyIds = Get_Selected_Invoices(ref TCount);

                if (TCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }
                int j;
                // The delete call runs before the insert of the selected ids, and both run before
                // the report is opened or printed. Their results are kept in j but not tested.
                j = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                j = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(FkeyIds);

                ABM_6.Reports.Master.rptViewerCustomer crptForm = new ABM_6.Reports.Master.rptViewerCustomer();
                crptForm.ReportName = "InvoiceListDetail.rpt";
                Ids = "InvoiceListDetail.rpt";

                crptForm.ReportPath = Program.oGlobal.RptPath;
                // item1 has ten slots but only the first is set, to the machine id. Direct
                // printing passes it with a parameter count of 3, while the preview path sets the
                // same value on crptForm.item[0].
                crptForm.ParameterFieldCount = 3;
                string[] item1;
                item1 = new string[10];
                item1[0] = Program.oGlobal.MacId.ToString();

                // With preview unticked the static helper prints straight to the printer; with it
                // ticked the viewer is shown without blocking, and the ticks below are cleared at
                // once.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Ids, Program.oGlobal.RptPath, 3, item1);
                }
                else if (chkPrintPreview.Checked)
                {
                    crptForm.item[0] = Program.oGlobal.MacId.ToString();
                    crptForm.Show();
                }
                int TotalRows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (i = 0; i < TotalRows1; i++)
                {
                    // Writing 0 into each check cell unticks every row, so the next action starts
                    // with no selection.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
          
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder text doubles as the no-search value, so the search runs only for
            // real input.
            if (txtSerch.Text != "type what you looking")
            {

                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);


            }
        }

        private void txtSerch_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The placeholder is set first so that the TextChanged it raises skips the search.
                // The grid is then rebound to a fresh DataView, and Set_Color_CalculateTotal runs
                // again for the rebound rows.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int totalrow;
                DataGridViewCell dgCell;

                totalrow = dataGridView1.Rows.Count;

                dgCell = dataGridView1.CurrentCell;

                int intCol;
                intCol = dgCell.ColumnIndex;
                // This local intRow hides the form-level intRow used by the print and SMS methods,
                // so this handler leaves that field unchanged.
                int intRow;
                intRow = dgCell.RowIndex;
                // Only the check-box column is editable, and not in the last row. Entering any
                // other cell sets the whole grid read-only, so the grid's ReadOnly flag changes
                // with each cell the user enters.
                if (intCol == 0)
                {
                    dataGridView1.ReadOnly = false;
                    if (intRow == totalrow - 1)
                        dataGridView1.ReadOnly = true;

                }
                else
                    dataGridView1.ReadOnly = true;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Like the other filter handlers, this one reloads only while FilterFlag is "T".
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Shows AgentWiseOutstanding.rpt for the ticked rows. A row is taken only when its
        /// column-1 cell is not painted LightYellow and the row is visible. Those IM_Id values go
        /// to Insert_AgentOutsatnding_In_RptInvoiceNew as a comma list before the viewer opens. The
        /// report is always previewed, never sent straight to the printer.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string Fkey = "";
                int TCount = 0;
                int TotalRows = dataGridView1.Rows.Count;
                int a;
                // This delete runs before the selection is checked, so it has already happened
                // when the method returns on an empty selection.
                a = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                Fkey = "";

                Fkey = "";

                for (int i = 0; i < TotalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                       long KeyId = 0;
                       // Colours are compared by their ToString text, so only a back colour whose
                       // text matches Color.LightYellow's excludes a row. A cell style left at
                       // Color.Empty gives different text, so that row is kept.
                       if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                       {

                           if (dataGridView1.Rows[i].Visible)
                           {

                               KeyId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                               Fkey = Fkey + KeyId.ToString() + ",";
                               TCount = TCount + 1;
                           }
                       }
                    }
                }
                if (TCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Fkey.Length > 0)
                {
                    Fkey = Fkey.Substring(0, Fkey.Length - 1);
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(Fkey, "");
                }
                else
                {
                    Fkey = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer crptForm = new ABM_6.Reports.Master.rptViewerCustomer();

                crptForm.ReportName = "AgentWiseOutstanding.rpt";


                crptForm.ReportPath = Program.oGlobal.RptPath;
                crptForm.ParameterFieldCount = 3;
                crptForm.item[0] = Program.oGlobal.MacId.ToString();
                crptForm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows AgentCustSummary.rpt or AgentSummary.rpt for the same kind of selection as
        /// Print_AgentWiseOutstanding. When cmbPrintList.Text is "AgentWise CustList", "C" goes to
        /// Insert_AgentCustList_In_RptInvoiceNew and AgentCustSummary.rpt opens. Any other text
        /// sends "" and opens AgentSummary.rpt. Both choices read the same text, so the inserted
        /// data and the report stay paired.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string str = (string)cmbPrintList.Text;
                string Fkey = "";
                int TCount = 0;


                int a;
                // As in the outstanding report, this delete has already run when an empty
                // selection ends the method.
                a = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                Fkey = "";
                // Unlike Print_AgentWiseOutstanding, this count is one less than Rows.Count, so
                // the last grid row is never included.
                int TotalRows = dataGridView1.Rows.Count - 1;
                Fkey = "";
                for (int i = 0; i < TotalRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long KeyId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {

                            if (dataGridView1.Rows[i].Visible)
                            {

                                KeyId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                Fkey = Fkey + KeyId.ToString() + ",";
                                TCount = TCount + 1;
                            }
                        }
                    }
                }
                if (TCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Fkey.Length > 0)
                {
                    Fkey = Fkey.Substring(0, Fkey.Length - 1);
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(Fkey, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(Fkey, "");
                    }
                }
                else
                {
                    Fkey = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer crptForm = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    crptForm.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    crptForm.ReportName = "AgentSummary.rpt";
                }

                crptForm.ReportPath = Program.oGlobal.RptPath;
                crptForm.ParameterFieldCount = 3;
                // The machine id is the only parameter value set before the viewer is shown
                // without blocking.
                crptForm.item[0] = Program.oGlobal.MacId.ToString();
                crptForm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction modally for the current row, passing its id, invoice number text,
        /// date, customer name and bill amount, with TableName set to "invoice_transaction". A null
        /// cell in any of these columns makes ToString throw, and the catch logs it instead of
        /// opening the form.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction objFrmTranaction = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow dgRow = new DataGridViewRow();
                dgRow = dataGridView1.CurrentRow;
                int rwid = dgRow.Index;
                long id = Convert.ToInt64(dataGridView1["IM_Id", rwid].Value.ToString());
                objFrmTranaction.Id = id;
                objFrmTranaction.InvoiceNum = dataGridView1["IM_StrInvNo", rwid].Value.ToString();
                // Convert.ToDateTime parses the cell's text with the current culture, so the
                // grid's date text must be in a form that culture can read.
                objFrmTranaction.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", rwid].Value.ToString());
                objFrmTranaction.AccName = dataGridView1["CustName", rwid].Value.ToString();
                objFrmTranaction.Amt = dataGridView1["IM_BillAmt",rwid].Value.ToString();
                objFrmTranaction.TableName = "invoice_transaction";
                objFrmTranaction.StartPosition = FormStartPosition.CenterParent;
                objFrmTranaction.ShowDialog();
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
