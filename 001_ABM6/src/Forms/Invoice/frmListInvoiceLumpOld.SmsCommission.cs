/*
 * Sends SMS text for the invoices ticked in dataGridView1 and handles several other buttons and
 * inputs of the invoice list form. btnSMSSeviceNew_Click collects message types and templates from
 * the frmsms dialog and calls up to four senders. Each sender rescans the ticked rows, joins their
 * ids into a comma list, loads invoices with a parallel account list, fills the template's "@"
 * tokens from each invoice and passes the text to Send_Message. Send_Message picks a channel from
 * Program.oGlobal.smsFlag and, when the reply is exactly "OK", writes the number and text to a CSV
 * file under SMS\Outbox. A sender returns true to make the caller stop; the other handlers set the
 * received flag, update or generate agent commission, filter key input and refill the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ObbeNix;
using ABM6_Invoice;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceLumpOld : Form
    {
        #region => SMS Process <=
        public Boolean sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                Boolean BR = false;

                int Tot = dataGridView1.Rows.Count;
                string strChallan = "";
                int totChalan = 0;
                long selId;
                // Column 0 holds the tick box and column 2 the invoice id. For ticked ids 12 and
                // 15 the loop builds "12,15," and counts 2; the trailing comma is cut off below,
                // leaving "12,15".
                for (int i = 0; i < Tot; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        selId = 0;
                        // long.Parse throws if the id cell is empty or not numeric; the catch
                        // below then logs the error and returns true.
                        selId = long.Parse(dataGridView1[2, i].Value.ToString());
                        strChallan = strChallan + selId.ToString() + ",";
                        totChalan = totChalan + 1;
                    }
                }
                if (totChalan > 0)
                    strChallan = strChallan.Substring(0, strChallan.Length - 1);
                else
                {
                    strChallan = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Returning true here makes btnSMSSeviceNew_Click skip every remaining message
                    // type, not only this one.
                    return true;
                }
                List<ABM6_Account.Account> ltrAccount;
                ltrAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oSms = new List<ABM6_Invoice.Defination.Invoice>();
                if (strChallan != "")
                {
                    // The ref list is filled alongside the returned invoices, and ltrAccount[j] is
                    // read for each oSms[j]. The call must therefore return both lists in the same
                    // order and with at least as many accounts as invoices.
                    oSms = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ltrAccount, strChallan);

                    for (int j = 0; j < oSms.Count; j++)
                    {
                        // Each invoice starts again from the untouched template, because the loop
                        // below uses up SmsDesc as it scans.
                        string SmsDesc = SMSDesc;
                        string Message = "";
                        string CusNum_Field = "";
                        // The number comes from the account's first mobile field; both null and an
                        // empty string leave it blank.
                        if (ltrAccount[j].AccDetails.CtMob1__AD_CtMob1 != null && ltrAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            CusNum_Field = ltrAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString();

                        // A missing number ends the whole batch. Messages for earlier invoices in
                        // the list have already been sent by then.
                        if (CusNum_Field == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            BR = true;
                            return true;
                        }
                        Boolean bl = SmsDesc.Contains("@");

                        // Fills in the template. Text up to the next "@" is copied as it is. The
                        // token from "@" up to the next space is then replaced by invoice data,
                        // and the loop runs while any "@" remains. A token that is not one of the
                        // recognised ones followed by a space is copied as it stands; "@Cmpname." is
                        // replaced only last. Example: "Goods via @trana on @LRDate. @Cmpname." gives
                        // "Goods via T  on 05-03-24.  ~ C", where T is the transport and C is the
                        // company name.
                        for (int k = 0; bl;k ++ )
                        {
                            string strattr = "";
                            int sttr;
                            // The loop runs only while SmsDesc holds an "@", so sttr is never -1
                            // here.
                            sttr = SmsDesc.IndexOf("@");
                            strattr = SmsDesc.Substring(0, sttr);
                            Message = Message + strattr;
                            SmsDesc = SmsDesc.Substring(sttr);
                            int stsp;
                            // The search starts at the "@", which sits at index 0, so stsp is
                            // either -1 (the token runs to the end of the text) or greater than 0
                            // (a space follows the token).
                            stsp = SmsDesc.IndexOf(" ");
                            if (stsp > 0)
                            {
                                strattr = SmsDesc.Substring(0, stsp);

                                // A replaced token leaves SmsDesc starting with the space that
                                // followed it, and that space is then copied as plain text on the
                                // next pass.
                                if (strattr == "@trana")
                                {

                                    Message = Message + oSms[j].TransportName__IM_Transport.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(stsp);
                                }
                                else if (strattr == "@L.R.No.")
                                {
                                    Message = Message + oSms[j].LRNo__IM_LRNo.ToString() + ". ";
                                    SmsDesc = SmsDesc.Substring(stsp);
                                }

                                else if (strattr == "@LRDate.")
                                {
                                    Message = Message + oSms[j].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SmsDesc = SmsDesc.Substring(stsp);
                                }
                              
                                // The leading space matches what is left after a replaced token.
                                // For example, "... @LRDate. @Cmpname." becomes " @Cmpname.",
                                // which is then turned into " ~ " plus the company name.
                                if (SmsDesc == " @Cmpname.")
                                {
                                    SmsDesc = "";
                                    Message = Message + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // No space remains, so the rest is one token. It becomes the
                                // company suffix only if it is exactly "@Cmpname.".
                                if (SmsDesc == "@Cmpname.")
                                {
                                    SmsDesc = "";
                                    Message = Message + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Only an unrecognised token still starts with "@". In that case
                            // SmsDesc has not changed since stsp was taken, so stsp still marks
                            // the token's end. The token is copied unchanged, and the whole rest
                            // is copied when no space follows.
                            if (SmsDesc.StartsWith("@"))
                            {
                                Message = Message + (stsp > 0 ? SmsDesc.Substring(0, stsp) : SmsDesc);
                                SmsDesc = stsp > 0 ? SmsDesc.Substring(stsp) : "";
                            }
                            bl = SmsDesc.Contains("@");
                        }
                        // Appends the text after the last token, such as a closing sentence with
                        // no "@".
                        Message = Message + SmsDesc;


                        // The invoice number goes only into the outbox file name, not into the
                        // text.
                        Send_Message(Message, CusNum_Field, oSms[j].InvNo__IM_InvNo.ToString());
                    }
                }
                return BR;
            }
            catch (Exception ex)
            {
                // Any exception, including a bad id or index, is shown, written to the exception
                // log and treated as a stop.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

        }

        public Boolean sendSMS_Due(string SMSDesc)
        {
            try
            {
                Boolean BR = false;

                int Tot = dataGridView1.Rows.Count;
                string strChallan = "";
                int totChalan = 0;
                long selId;
                for (int i = 0; i < Tot; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        selId = 0;
                        selId = long.Parse(dataGridView1[2, i].Value.ToString());
                        strChallan = strChallan + selId.ToString() + ",";
                        totChalan = totChalan + 1;
                    }
                }


                if (totChalan > 0)
                    strChallan = strChallan.Substring(0, strChallan.Length - 1);
                else
                {
                    strChallan = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                List<ABM6_Account.Account> ltrAccount;
                ltrAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oSms = new List<ABM6_Invoice.Defination.Invoice>();
                if (strChallan != "")
                {
                    oSms = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ltrAccount, strChallan);

                    for (int j = 0; j < oSms.Count; j++)
                    {
                        string OrgSmsDesc = SMSDesc;
                        string SmsDesc = OrgSmsDesc;
                        string Message = "";
                        string CusNum_Field = "";
                        if (ltrAccount[j].AccDetails.CtMob1__AD_CtMob1 != null && ltrAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            CusNum_Field = ltrAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString();

                        if (CusNum_Field == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            BR = true;
                            return true;
                        }
                        Boolean bl = SmsDesc.Contains("@");

                        // Example with prefix A, invoice number 7, date D and bill amount 1500.
                        // "Bill @Invno dated @Invdate amt @invamt due" gives "Bill A-7  dated D
                        // amt 1500  due". The space kept after each replaced token is why some
                        // gaps are doubled.
                        for (int k = 0; bl; k++)
                        {
                            string strattr = "";
                            int sttr;
                            sttr = SmsDesc.IndexOf("@");
                            strattr = SmsDesc.Substring(0, sttr);
                            Message = Message + strattr;
                            SmsDesc = SmsDesc.Substring(sttr);
                            int stsp;
                            stsp = SmsDesc.IndexOf(" ");
                            if (stsp > 0)
                            {
                                strattr = SmsDesc.Substring(0, stsp);

                                if (strattr == "@Invno")
                                {
                                    // The invoice number is shown with its prefix, joined by a
                                    // hyphen.
                                    Message = Message + oSms[j].Prefix__IM_Prefix + "-" + oSms[j].InvNo__IM_InvNo.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(stsp);
                                }

                                else if (strattr == "@Invdate")
                                {
                                    // No space is added after the date. The space that followed
                                    // the token in the template is the only separator.
                                    Message = Message + oSms[j].Date__IM_Date.ToString("dd-MM-yy");
                                    SmsDesc = SmsDesc.Substring(stsp);
                                }

                                else if (strattr == "@invamt")
                                {
                                    Message = Message + oSms[j].BillAmt__IM_BillAmt.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(stsp);
                                }

                                if (SmsDesc == "@Cmpname.")
                                {
                                    SmsDesc = "";
                                    Message = Message + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // Reached when "@Cmpname." ends the template with nothing after
                                // it. The token is dropped and " ~ " plus Program.CmpName is
                                // added.
                                if (SmsDesc == "@Cmpname.")
                                {
                                    SmsDesc = "";
                                    Message = Message + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (SmsDesc.StartsWith("@"))
                            {
                                Message = Message + (stsp > 0 ? SmsDesc.Substring(0, stsp) : SmsDesc);
                                SmsDesc = stsp > 0 ? SmsDesc.Substring(stsp) : "";
                            }
                            bl = SmsDesc.Contains("@");
                        }
                        Message = Message + SmsDesc;

                       
                        Send_Message(Message, CusNum_Field, oSms[j].InvNo__IM_InvNo.ToString());
                    }
                }
                return BR;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public Boolean sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                Boolean BR = false;

                int Tot = dataGridView1.Rows.Count;
                string strChallan = "";
                int totChalan = 0;
                long selId;
                for (int i = 0; i < Tot; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        selId = 0;
                        selId = long.Parse(dataGridView1[2, i].Value.ToString());
                        strChallan = strChallan + selId.ToString() + ",";
                        totChalan = totChalan + 1;
                    }
                }
                if (totChalan > 0)
                    strChallan = strChallan.Substring(0, strChallan.Length - 1);
                else
                {
                    strChallan = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                List<ABM6_Account.Account> ltrAccount;
                ltrAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oSms = new List<ABM6_Invoice.Defination.Invoice>();
                if (strChallan != "")
                {
                    // As with the customer lookup, ltrAccount[j] must line up with oSms[j].
                    oSms = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref ltrAccount, strChallan);

                    for (int j = 0; j < oSms.Count; j++)
                    {
                        string SmsDesc = SMSDesc;
                        string Message = "";
                        string AgentNum_Field = "";
                        if (ltrAccount[j].AccDetails.CtMob1__AD_CtMob1 != null && ltrAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            AgentNum_Field = ltrAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString();

                        // An agent without a number stops the batch, in the same way as a missing
                        // customer number.
                        if (AgentNum_Field == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            BR = true;
                            return true;
                        }
                        Boolean bl = SmsDesc.Contains("@");

                        for (int k = 0; bl; k++)
                        {
                            string strattr = "";
                            int sttr;
                            sttr = SmsDesc.IndexOf("@");
                            strattr = SmsDesc.Substring(0, sttr);
                            Message = Message + strattr;
                            SmsDesc = SmsDesc.Substring(sttr);
                            int stsp;
                            stsp = SmsDesc.IndexOf(" ");
                            if (stsp > 0)
                            {
                                strattr = SmsDesc.Substring(0, stsp);
                                // This is a separate if, not the head of the chain below. After
                                // "@CustName" is replaced, strattr still holds "@CustName", so
                                // none of the later comparisons match in the same pass.
                                if (strattr == "@CustName")
                                {
                                    Message = Message + oSms[j].CustName.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(stsp);
                                }
                                if (strattr == "@trana")
                                {

                                    Message = Message + oSms[j].TransportName__IM_Transport.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(stsp);
                                }
                                else if (strattr == "@L.R.No.")
                                {
                                    Message = Message + oSms[j].LRNo__IM_LRNo.ToString() + ". ";
                                    SmsDesc = SmsDesc.Substring(stsp);
                                }

                                else if (strattr == "@LRDate.")
                                {
                                    Message = Message + oSms[j].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SmsDesc = SmsDesc.Substring(stsp);
                                }
                                if (SmsDesc == " @Cmpname.")
                                {
                                    SmsDesc = "";
                                    Message = Message + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SmsDesc == "@Cmpname.")
                                {
                                    SmsDesc = "";
                                    Message = Message + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (SmsDesc.StartsWith("@"))
                            {
                                Message = Message + (stsp > 0 ? SmsDesc.Substring(0, stsp) : SmsDesc);
                                SmsDesc = stsp > 0 ? SmsDesc.Substring(stsp) : "";
                            }
                            bl = SmsDesc.Contains("@");
                        }
                        Message = Message + SmsDesc;


                        Send_Message(Message, AgentNum_Field, oSms[j].InvNo__IM_InvNo.ToString());
                    }
                }
                return BR;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

        }

        public Boolean sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
                Boolean BR = false;

                int Tot = dataGridView1.Rows.Count;
                string strChallan = "";
                int totChalan = 0;
                long selId;
                for (int i = 0; i < Tot; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        selId = 0;
                        selId = long.Parse(dataGridView1[2, i].Value.ToString());
                        strChallan = strChallan + selId.ToString() + ",";
                        totChalan = totChalan + 1;
                    }
                }


                if (totChalan > 0)
                    strChallan = strChallan.Substring(0, strChallan.Length - 1);
                else
                {
                    strChallan = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                List<ABM6_Account.Account> ltrAccount;
                ltrAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oSms = new List<ABM6_Invoice.Defination.Invoice>();
                if (strChallan != "")
                {
                    oSms = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref ltrAccount, strChallan);

                    for (int j = 0; j < oSms.Count; j++)
                    {
                        string OrgSmsDesc = SMSDesc;
                        string SmsDesc = OrgSmsDesc;
                        string Message = "";
                        string AgentNum_Field = "";
                        if (ltrAccount[j].AccDetails.CtMob1__AD_CtMob1 != null && ltrAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            AgentNum_Field = ltrAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString();

                        if (AgentNum_Field == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            BR = true;
                            return true;
                        }
                        Boolean bl = SmsDesc.Contains("@");

                        for (int k = 0; bl; k++)
                        {
                            string strattr = "";
                            int sttr;
                            sttr = SmsDesc.IndexOf("@");
                            strattr = SmsDesc.Substring(0, sttr);
                            Message = Message + strattr;
                            SmsDesc = SmsDesc.Substring(sttr);
                            int stsp;
                            stsp = SmsDesc.IndexOf(" ");
                            if (stsp > 0)
                            {
                                strattr = SmsDesc.Substring(0, stsp);

                                if (strattr == "@Invno")
                                {
                                    Message = Message + oSms[j].Prefix__IM_Prefix + "-" + oSms[j].InvNo__IM_InvNo.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(stsp);
                                }
                                else if (strattr == "@Invdate")
                                {
                                    // Unlike sendSMS_Due, a space follows the date here, so a
                                    // template space after "@Invdate" gives a double gap.
                                    Message = Message + oSms[j].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    SmsDesc = SmsDesc.Substring(stsp);
                                }
                                else if (strattr == "@CustName")
                                {
                                    Message = Message + oSms[j].CustName.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(stsp);
                                }
                                else if (strattr == "@invamt")
                                {
                                    Message = Message + oSms[j].BillAmt__IM_BillAmt.ToString() + " ";
                                    SmsDesc = SmsDesc.Substring(stsp);
                                }

                                if (SmsDesc == "@Cmpname.")
                                {
                                    SmsDesc = "";
                                    Message = Message + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // A "@Cmpname." that ends the template is replaced with " ~ " and
                                // the company name.
                                if (SmsDesc == "@Cmpname.")
                                {
                                    SmsDesc = "";
                                    Message = Message + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (SmsDesc.StartsWith("@"))
                            {
                                Message = Message + (stsp > 0 ? SmsDesc.Substring(0, stsp) : SmsDesc);
                                SmsDesc = stsp > 0 ? SmsDesc.Substring(stsp) : "";
                            }
                            bl = SmsDesc.Contains("@");
                        }
                        Message = Message + SmsDesc;


                        Send_Message(Message, AgentNum_Field, oSms[j].InvNo__IM_InvNo.ToString());
                    }
                }
                return BR;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        #endregion

        #region => Send Message senden  <=
        /// <summary>
        /// Sends one text to one number through the channel chosen by Program.oGlobal.smsFlag. On
        /// success it keeps a copy in the outbox folder. InvNo is used only to name that file.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string ResMessage = "";
            string mmsg = "";

            // "D" passes the port, baud and time settings to sms.SendSMS. With a flag other than
            // D, G or W, ResMessage stays empty and nothing is sent or saved.
            if (Program.oGlobal.smsFlag == "D")
                ResMessage = sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            else if (Program.oGlobal.smsFlag == "G")
            {
                ResMessage = sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // Only the gateway branch shows its reply. A reply that begins with "OK" shows
                // just "OK", and any other reply is shown in full.
                if (ResMessage.Length > 1)
                    mmsg = ResMessage.Substring(0, 2);
                if (mmsg == "OK")
                    MessageBox.Show(mmsg);
                else
                    MessageBox.Show(ResMessage);
            }
            else if (Program.oGlobal.smsFlag == "W")
                ResMessage = sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);

            // The reply must be exactly "OK". A gateway reply such as "OK:123" shows "OK" above,
            // but no outbox file is written for it.
            if (ResMessage == "OK")
            {
                string DirectoryPath = "";
                string strFName;
                string sPath;
                DirectoryPath = AppDomain.CurrentDomain.BaseDirectory;
                // SMS and SMS\Outbox are created under the application's base folder the first
                // time they are needed.
                if (System.IO.Directory.Exists(DirectoryPath + "\\SMS") == false)
                    System.IO.Directory.CreateDirectory(DirectoryPath + "\\SMS");

                if (System.IO.Directory.Exists(DirectoryPath + "\\SMS\\Outbox") == false)
                    System.IO.Directory.CreateDirectory(DirectoryPath + "\\SMS\\Outbox");

                // Builds yyyyMMdd_HHmmss from the current time; month, day, hour, minute and
                // second are padded to two digits.
                strFName = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" +
                    DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The file name is company code, time stamp and invoice number, for example
                // 3_yyyyMMdd_HHmmss_42.csv for company 3 and invoice 42.
                sPath = DirectoryPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strFName + "_" + InvNo + ".csv";
                // FileMode.Create replaces any file with the same name. Two sends for the same
                // invoice within one second therefore leave only the last one.
                System.IO.FileStream fs = new System.IO.FileStream(sPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter swout = new System.IO.StreamWriter(fs);
                // The file holds one line: number, a comma, then the text.
                Desc = Number + "," + Desc;
                swout.WriteLine(Desc);
                swout.Close();
            }
        }

        #endregion

        /// <summary>
        /// Runs the SMS batch. The current row must have an id in column 2, and a null current row
        /// throws and is logged. Customer message types from frmsms are sent first, then agent
        /// types. The first sender that returns true ends the handler.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                if (dataGridView1[2, intRow].Value == null) return;

                string[] Item;
                string[] ItemA;
                string[] SMSDescription;
                string[] SMSAgentDescriptionAgent;
                var SMSF = new ABM_6.Forms.Invoice.frmsms();
                bool BR = false;
                // The dialog is modal, so its results are read only after it closes.
                SMSF.ShowDialog();

                // Item pairs by index with SMSDescription, and ItemA with
                // SMSAgentDescriptionAgent. Each item picks a sender ("L.R." or "Due"), and the
                // matching entry is that sender's template.
                Item = SMSF.Item;
                SMSDescription = SMSF.SMSDescription;
                ItemA = SMSF.ItemA;
                SMSAgentDescriptionAgent = SMSF.SMSAgentDescriptionAgent;

                if (Item != null && Item.Length > 0)
                {
                    for (int i = 0; i < Item.Length; i++)
                    {
                        if (Item[i] == "L.R.")
                        {
                            // Each sender rescans the ticks itself. If nothing is ticked, the
                            // first call shows its message and stops the rest.
                            BR = sendSMS_LRNo(SMSDescription[i]);
                            if (BR) return;
                        }
                        else if (Item[i] == "Due")
                        {
                            BR = sendSMS_Due(SMSDescription[i]);
                            if (BR) return;
                        }

                    }
                  
                }

                // Agent messages are sent only if every customer send before them returned false.
                if (ItemA != null && ItemA.Length > 0)
                {
                    for (int i = 0; i < ItemA.Length; i++)
                    {
                        if (ItemA[i] == "L.R.")
                        {
                            BR = sendSMS_LRNo_Agent(SMSAgentDescriptionAgent[i]);
                            if (BR) return;
                        }
                        else if (ItemA[i] == "Due")
                        {
                            BR = sendSMS_Due_Agent(SMSAgentDescriptionAgent[i]);
                            if (BR) return;
                        }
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

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void cmbsendSMS_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                // The grid is refilled only while FilterFlag is "T".
                if (FilterFlag == "T") Fill_InviceGridView();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves the received flag of one invoice and refreshes its row. How that row is chosen
        /// depends on Program.oGlobal.CurrentRowFlag.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                // With "T", the ticked rows are counted and GvId is taken from the selection.
                // Exactly one row must be ticked.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref  i, ref GvId);
                    if (i > 1 || i == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // A wrong count clears every tick and puts the focus back on the current
                        // row's tick box.
                        for (i = 0; i < dataGridView1.Rows.Count; i++) dataGridView1[0, i].Value = 0;
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;

                    // Without "T", the current row's column 2 gives the id. The grid's last row is
                    // never used.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else return;

                }

                // The value saved is the one already in column 35 of the row, so that cell is
                // expected to be edited before the button is pressed.
                string RcvdFlag = dataGridView1[35, intRow].Value.ToString();

                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdFlag);

                MessageBox.Show("Record Update Successfully");

                // Refreshes just this row from the saved record instead of reloading the grid.
                Update_Fill_GridView(GvId,intRow);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits and backspace (character 8). A hyphen is allowed only while the box has
        /// none, so at most one can be typed; "12-" refuses a second "-".
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                        e.Handled = true;
                    else e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
                        e.Handled = true;
                    else e.Handled = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
              try
            {

                // The tooltip is set again on every hover.
                DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
             }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the percentage in txtAgnetCommPer to all ticked invoices after a yes/no
        /// confirmation. It then copies the value into column 12 of the ticked visible rows and
        /// resets the box to "0".
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                    // An empty box or exactly "0" is refused, while "0.0" passes this check.
                    if (txtAgnetCommPer.Text.Length == 0 ||txtAgnetCommPer.Text=="0")
                    {
                        System.Windows.Forms.MessageBox.Show("Add to Per First.");
                        txtAgnetCommPer.Focus();
                        return;
                    }
                   string RowSelInvoices = "";
                    int  RowTotSelInvoices = 0;
                    // Returns the selected invoice ids as one string and sets the count through
                    // ref; the string is passed to the update unchanged.
                    RowSelInvoices =  Get_Selected_Invoices(ref  RowTotSelInvoices);

                if (RowTotSelInvoices <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                switch (System.Windows.Forms.MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:

                        double AgentCommPer = 0;
                        // The key filter allows any number of dots. Text such as "1.2.3" throws
                        // here, and the catch shows and logs the error before anything is saved.
                        AgentCommPer = System.Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(RowSelInvoices, AgentCommPer);

                        System.Windows.Forms.MessageBox.Show("Update Record Saved Successfully .");
                        // The loop stops before the last grid row, and hidden rows are skipped
                        // even when they are ticked.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                    dataGridView1[12, i].Value = txtAgnetCommPer.Text.ToString();
                            }
                        }
                        // Resetting to "0" means the next click is refused until a new percentage
                        // is entered.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
              try
            {
                // Allows digits, backspace and "." only. Minus signs and letters are blocked;
                // pasted text is not filtered here.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    e.Handled = true;
                else e.Handled = false;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Opens frmAgentcommNew for the ticked paid invoices of the agent chosen in alstagent. An
        /// agent filter, at least one ticked row and no unpaid row among them are all required.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

             

                // SelId 0 means no agent is chosen in the filter.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string RowSelInvoices = "";
                int RowTotSelInvoices = 0;
                Boolean BR = false;
                // Get_Selected_PaidInvoices returns the id list and count, and sets BR when the
                // selection includes a row that is not paid.
                RowSelInvoices = Get_Selected_PaidInvoices(ref  RowTotSelInvoices, ref  BR);

                int s = RowSelInvoices.Length;

                // The count is checked before BR, so an empty selection shows the "select any
                // records" message rather than the paid-only one.
                if (RowTotSelInvoices <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (BR)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                switch (System.Windows.Forms.MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        // UpdateAFlag is set to "F" before the commission form opens.
                        UpdateAFlag = "F";
                        var frmS = new frmAgentcommNew();
                        frmS.DirectFlag = "T";
                        frmS.strChallanId = RowSelInvoices;
                        frmS.AgentId = alstagent.SelId;
                        // The form opens as a non-modal child of the same MDI parent, so this list
                        // stays usable while it is open. DirectFlag "T", the id string and the
                        // agent id tell it what to load.
                        frmS.MdiParent = MdiParent;
                        frmS.Show();
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                // Both radio buttons call FillGV_ByRadioButton, which reads the current choice to
                // refill the grid.
                FillGV_ByRadioButton();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {
              try
            {
                FillGV_ByRadioButton();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
