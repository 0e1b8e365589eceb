// Members of the VAT invoice list that its pieces call and no piece holds: the two-argument
// Get_Selected_Invoices (as its twin frmListInvoice has it), btnPrintNew_Click (btnPrint_Click of
// this list already prints what the print list names) and the agent SMS senders with Send_Message
// (as its built twin frmListInvoiceVALVIVEL has them).
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceVAT : Form
    {
        /// <summary>
        /// Counts the rows ticked in column 0 and gives the id (column 2) and row of the ticked
        /// row, stopping at the second one (as the invoice lists do before an edit).
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            // Failures land in the catch below and are shown and logged, for example a ticked row
            // whose column 2 is empty or not a whole number. The ref values then keep whatever
            // they held at that point.
            try
            {
                int intTotRecs = dataGridView1.Rows.Count;
                // Only the count is reset. intID keeps the caller's value when no row is ticked.
                intSelRecs = 0;
                // The loop stops one short of Rows.Count, so the grid's last row is never read;
                // when adding rows is allowed, that row is the blank new row. The SMS senders
                // below read every row.
                for (int i = 0; i < intTotRecs - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // intID and intRow follow the latest ticked row. With rows 1 and 4 ticked,
                        // the scan breaks at row 4 with intSelRecs 2, intID from row 4 and intRow
                        // 4. A single tick leaves them on that one row.
                        intID = long.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // Counting stops at 2, so intSelRecs ends as 0, 1 or 2 and is not the full
                        // number of ticked rows.
                        if (intSelRecs > 1)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The print button and the grid's Print menu: btnPrint_Click already prints what the
        /// print list names.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            btnPrint_Click(sender, e);
        }

        /// <summary>
        /// Builds one SMS per ticked invoice from the template SMSDesc and hands it, with the
        /// agent's mobile, to Send_Message. Returns true when nothing is ticked, when an agent
        /// lacks a number or when anything throws. Returns false once every invoice read back has
        /// been passed on; Send_Message reports its own outcome and returns nothing here.
        /// </summary>
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                bool CtrlFlag = false;
                int Max = dataGridView1.Rows.Count;

                string strIds = "";
                int j = 0;
                long id = 0;
                // This loop reads every row, including the last. Ids are joined with commas:
                // ticked ids 12 and 15 give "12,15," here and "12,15" after the trim below.
                for (int i = 0; i < Max; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        id = 0;
                        id = long.Parse(dataGridView1[2, i].Value.ToString());
                        strIds = strIds + id.ToString() + ",";
                        j++;
                    }
                }
                if (j > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Nothing ticked returns true, the same value as the error paths, before any
                    // read or send.
                    return true;
                }

                List<ABM6_Account.Account> alstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> alstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strIds != "")
                {
                    // The data layer fills alstAccount through the ref argument. The loop pairs
                    // alstAccount[i] with alstInvoice[i] by index, so a shorter account list
                    // throws into the catch.
                    alstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref alstAccount, strIds);
                    for (int i = 0; i < alstInvoice.Count; i++)
                    {
                        string str = SMSDesc;
                        string strMsg = "";
                        string strNum = "";
                        if (alstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null)
                        {
                            if (alstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            { strNum = alstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString(); }
                        }
                        // A missing agent number stops the whole run: invoices earlier in the list
                        // have already been sent and later ones are skipped.
                        if (strNum == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            CtrlFlag = true;
                            return true;
                        }
                        // The template is scanned left to right. Text up to the next '@' is
                        // copied, then the token from '@' to the next space is replaced. A token
                        // counts only when a space follows it, so '@CustName,' or a token at the
                        // very end stays as text; the exception is @Cmpname., which is matched at
                        // the end.
                        bool bl = str.Contains("@");
                        while (bl)
                        {
                            string strF = "";
                            int idx = str.IndexOf("@");
                            strF = str.Substring(0, idx);
                            strMsg = strMsg + strF;
                            str = str.Substring(idx);

                            // str starts at '@', so idx1 is never 0, and -1 means no space is
                            // left.
                            int idx1 = str.IndexOf(" ");
                            if (idx1 > 0)
                            {
                                strF = str.Substring(0, idx1);
                                // This first test is a separate if, so after @CustName the chain
                                // below still runs. With strF unchanged, none of its cases match.
                                if (strF == "@CustName")
                                {
                                    strMsg = strMsg + alstInvoice[i].CustName.ToString() + " ";
                                    // Cutting at idx1 keeps the token's trailing space at the
                                    // start of str, and the next pass copies it. Together with the
                                    // space added above, the message gets two spaces there.
                                    str = str.Substring(idx1);
                                }
                                if (strF == "@trana")
                                {
                                    strMsg = strMsg + alstInvoice[i].TransportName__IM_Transport.ToString() + " ";
                                    str = str.Substring(idx1);
                                }
                                else if (strF == "@L.R.No.")
                                {
                                    // The tokens @L.R.No. and @LRDate. include their full stop, so
                                    // the value is followed by '. ' to put one back.
                                    strMsg = strMsg + alstInvoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    str = str.Substring(idx1);
                                }
                                else if (strF == "@LRDate.")
                                {
                                    // dd-MM-yy gives day, month and the last two digits of the
                                    // year, each two digits wide.
                                    strMsg = strMsg + alstInvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    str = str.Substring(idx1);
                                }

                                // After a replaced token, str starts with a space, so this catches
                                // @Cmpname. right after that token. 'LR @L.R.No. @Cmpname.' ends
                                // as 'LR ', the number, '. ', ' ~ ' and the company name, with
                                // nothing left to scan.
                                if (str == " @Cmpname.")
                                {
                                    str = "";
                                    strMsg = strMsg + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else 
                            { 
                                // With no space left, only an exact '@Cmpname.' as the template's
                                // last word is replaced. Any other trailing '@' text falls to the
                                // check below.
                                if(str == "@Cmpname.")
                                {
                                    str = "";
                                    strMsg = strMsg + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // A token that was not replaced keeps its '@' as text and the scan moves on.
                            if (str.StartsWith("@"))
                            { strMsg = strMsg + "@"; str = str.Substring(1); }

                            bl = str.Contains("@");
                        }
                        // Whatever follows the last token is appended unchanged.
                        strMsg = strMsg + str;
                        // Only the invoice number, without prefix, goes on; Send_Message uses it
                        // just in the outbox file name.
                        Send_Message(strMsg, strNum, alstInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }

                return CtrlFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                // The invoices after the failing one stay unsent, also when the exception comes
                // from Send_Message.
                return true;
            }
        }
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
                bool CtrlFlag = false;
                int Max = dataGridView1.Rows.Count;

                string strIds = "";
                int j = 0;
                long id = 0;
                for (int i = 0; i < Max; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        id = 0;
                        id = long.Parse(dataGridView1[2, i].Value.ToString());
                        strIds = strIds + id.ToString() + ",";
                        j++;
                    }
                }
                if (j > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                
                List<ABM6_Account.Account> alstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> alstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strIds != "")
                {
                    alstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref alstAccount, strIds);
                    for (int i = 0; i < alstInvoice.Count; i++)
                    {
                        string str = SMSDesc;
                        string strMsg = ""; 
                        string strNum = "";
                        if (alstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null)
                        {
                            if (alstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            { strNum = alstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString(); }
                        }
                        if (strNum == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            CtrlFlag = true;
                            return true;
                        }
                        bool bl = str.Contains("@");
                        while (bl)
                        {
                            string strF = "";
                            int idx = str.IndexOf("@");
                            strF = str.Substring(0, idx);
                            strMsg = strMsg + strF;
                            str = str.Substring(idx);

                            int idx1 = str.IndexOf(" ");
                            if (idx1 > 0)
                            {
                                strF = str.Substring(0, idx1);
                                if (strF == "@Invno")
                                {
                                    // Prefix "A" and number 17 read "A-17 ".
                                    strMsg = strMsg + alstInvoice[i].Prefix__IM_Prefix + "-" + alstInvoice[i].InvNo__IM_InvNo.ToString() + " ";
                                    str = str.Substring(idx1);
                                }
                                else if (strF == "@Invdate")
                                {
                                    strMsg = strMsg + alstInvoice[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    str = str.Substring(idx1);
                                }
                                else if (strF == "@CustName")
                                {
                                    strMsg = strMsg + alstInvoice[i].CustName.ToString() + " ";
                                    str = str.Substring(idx1);
                                }
                                else if (strF == "@invamt")
                                {
                                    strMsg = strMsg + alstInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    str = str.Substring(idx1);
                                }

                               if (str == "@Cmpname.")
                                {
                                    str = "";
                                    strMsg = strMsg + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // @Cmpname. is matched here as the template's last word. After
                                // 'Amt @invamt @Cmpname.', the next pass copies the single space
                                // and leaves '@Cmpname.', which lands here.
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    strMsg = strMsg + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // A token that was not replaced keeps its '@' as text and the scan moves on.
                            if (str.StartsWith("@"))
                            { strMsg = strMsg + "@"; str = str.Substring(1); }

                            bl = str.Contains("@");
                        }
                        strMsg = strMsg + str;
                        Send_Message(strMsg, strNum, alstInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }

                return CtrlFlag;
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
        /// Program.oGlobal.smsFlag picks the provider: 'D', 'G' or 'W'. Any other value sends
        /// nothing and leaves strInitFlag empty, so no file is written. Exceptions are not caught
        /// here and reach the caller's catch.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string strSubStr = "";
            string strInitFlag = "";

            if (Program.oGlobal.smsFlag == "D")
            { strInitFlag = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number); }
            else if (Program.oGlobal.smsFlag == "G")
            {
                strInitFlag = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // Replies shorter than two characters leave strSubStr empty and are shown in full.
                // A reply such as "OK 1234" shows just "OK". Because it is not exactly "OK", it
                // writes no outbox file.
                if (strInitFlag.Length > 1)
                { strSubStr = strInitFlag.Substring(0, 2); }
                if (strSubStr == "OK")
                { MessageBox.Show(strSubStr); }
                else
                { MessageBox.Show(strInitFlag); }
            }
            else if (Program.oGlobal.smsFlag == "W")
            { strInitFlag = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number); }
            // Only the 'G' branch shows the reply; the other two reach this check silently. Only a
            // reply of exactly "OK" is archived.
            if (strInitFlag == "OK")
            {
                string path = AppDomain.CurrentDomain.BaseDirectory;
                // SMS and Outbox are created whenever Outbox is missing.
                if (!Directory.Exists(path + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(path + "\\SMS");
                }
                // The first check's folder is created only if missing; this second check then
                // makes Outbox inside it.
                if (!Directory.Exists(path + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(path + "\\SMS\\Outbox");
                }
                string strsFileName; string strFile;
                // The name parts are year, two-digit month and day, "_", then two-digit hour,
                // minute and second, each read from its own DateTime.Now call. Company code 3 and
                // invoice 17 give 3_yyyyMMdd_HHmmss_17.csv.
                strsFileName = string.Concat(new object[7] { DateTime.Now.Date.Year, DateTime.Now.Date.Month.ToString("00"), DateTime.Now.Date.Day.ToString("00"), "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00") });
                // No separator is added before SMS here, unlike the checks above, so the path
                // relies on BaseDirectory ending in a backslash. FileMode.Create below overwrites
                // a file of the same name, as when one invoice is sent twice in one second.
                strFile = path + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strsFileName + "_" + InvNo + ".csv";
                FileStream F1 = new FileStream(strFile, FileMode.Create, FileAccess.Write);
                StreamWriter F2 = new StreamWriter(F1);
                // The file holds one line: the number, a comma and the message as sent.
                Desc = Number + "," + Desc;
                F2.WriteLine(Desc);
                // Closing the writer flushes the line and also closes F1.
                F2.Close();
            }
        }
    }
}
