/*
 * Sends SMS messages for the invoices checked in dataGridView1 and handles a few other grid and
 * input events on the same form. Each sender gathers the IM_Id of every checked row into a
 * comma-separated list and loads the matching invoices and their accounts, paired by index. It
 * then fills a template by replacing "@" tokens with invoice fields. btnSendSMS_Click writes the
 * results to CSV files. The other senders pass each message to Send_Message, which picks a channel
 * from smsFlag and records each send replied to with "OK" in SMS\Outbox. btnSMSSeviceNew_Click
 * runs the senders chosen in the frmsms dialog and stops at the first one that returns true.
 */
namespace ABM_6.Forms.Invoice
{
    using ABM6_Account;
    using ABM6_Invoice;
    using ABM6_Invoice.Defination;
    using Weldano;
    using ClassLibrary1;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Reflection;

    public partial class frmInvoiceMCFList : Form
    {
        /// <summary>
        /// Builds one due reminder per checked invoice from the SMS1 template and writes it as a
        /// "mobile,message" line to a CSV file under the SMS folder. It never calls Send_Message,
        /// so nothing is sent from here.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            int num;
            string text;
            int num1;
            int i;
            long num2;
            List<Account> accounts;
            List<Invoice> list;
            string innerDescription;
            string str1;
            string str2;
            bool flag;
            int num4;
            object[] year;
            string[] inversor;

            try
            {
                // Rows.Count covers every grid row, checked or not. Only rows whose column 0
                // converts to true are collected.
                num = dataGridView1.Rows.Count;
                text = "";
                num1 = 0;
                i = 0;
                while (i < num)
                {
                    // Convert.ToBoolean returns false for a null cell value, so an untouched
                    // checkbox cell is skipped rather than throwing.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        num2 = 0L;
                        // IM_Id must hold a whole number. A null or non-numeric cell throws here,
                        // and the catch below reports it before any file is written.
                        num2 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        text = string.Concat(text, num2.ToString(), ",");
                        num1 = num1 + 1;
                    }
                    i = i + 1;
                }
                // Trims the trailing comma: checked ids 5 and 9 give "5,9," and then "5,9". With
                // nothing checked the method ends quietly, without a message.
                if (num1 <= 0)
                {
                    text = "";
                }
                else
                {
                    text = text.Substring(0, text.Length - 1);
                }
                accounts = new List<Account>();
                list = new List<Invoice>();
                if (text != "")
                {
                    // The loop reads accounts[i] together with list[i], so the account list filled
                    // through ref must line up with the invoice list by index and hold at least as
                    // many entries.
                    list = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref accounts, text);
                    i = 0;
                    while (i < list.Count)
                    {
                        innerDescription = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The built-in template is passed as the last argument to INIRead. The
                        // template actually used is whatever that call returns for key SMS1 in
                        // section SMS of the company ini.
                        str1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", innerDescription);
                        // The line starts with the account's Mobile1 number and a comma, so it
                        // becomes a two-column CSV line once the message is appended.
                        str2 = ((baseAccount)accounts[i]).AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        flag = str1.Contains("@");
                        // A template with no "@" is appended whole, and the token loop below is
                        // skipped.
                        if (!flag) str2 = str2 + str1;
                        num4 = 0;
                        // Template walk: copy the text up to the next "@", then replace the token
                        // that runs up to the next space. The loop ends when no "@" is left. Any
                        // token other than the ones handled below is copied as it is.
                        while (flag)
                        {
                            string textValue = "";
                            // Text before the "@" is copied unchanged, and str1 is cut so that it
                            // starts at the token.
                            int num5 = str1.IndexOf("@");
                            textValue = str1.Substring(0, num5);
                            str2 = str2 + textValue;
                            str1 = str1.Substring(num5);
                            // num6 can't be 0 here because str1 now starts with "@". A value below
                            // 0 means no space follows the token.
                            int num6 = str1.IndexOf(" ");
                            // No space after the token means it is the last word of the template.
                            // A "@Cmpname" there is replaced, and any other last word is copied as
                            // it is.
                            if (num6 <= 0)
                            {
                                if (str1 == "@Cmpname")
                                {
                                    str1 = "";
                                    str2 = str2 + Program.CmpName.ToString();
                                }
                                else if (str1.StartsWith("@Cmpname"))
                                {
                                    // Handles a last token with characters attached: "@Cmpname."
                                    // becomes the company name followed by ".".
                                    str2 = str2 + Program.CmpName.ToString() + str1.Substring("@Cmpname".Length);
                                    str1 = "";
                                }
                                else
                                {
                                    str2 = str2 + str1;
                                    str1 = "";
                                }
                            }
                            else
                            {
                                // Each replaced value gets one added space, and str1 keeps the
                                // space that ended the token. That space is copied on the next
                                // pass along with the text that follows it.
                                textValue = str1.Substring(0, num6);
                                if (textValue == "@Invno")
                                {
                                    str2 = string.Concat(str2, ((BaseInvoice)list[i]).InvoiceNumber__IM_InvoiceNo.ToString(), " ");
                                    str1 = str1.Substring(num6);
                                }
                                else if (textValue == "@Invdate")
                                {
                                    string str3 = str2;
                                    DateTime date = ((BaseInvoice)list[i]).Date__IM_Date;
                                    // ToShortDateString uses the current culture's short date
                                    // pattern, so the date text follows the machine's regional
                                    // settings.
                                    str2 = string.Concat(str3, date.ToShortDateString(), " ");
                                    str1 = str1.Substring(num6);
                                }
                                else if (textValue == "@invamt")
                                {
                                    str2 = string.Concat(str2, ((BaseInvoice)list[i]).BillAmt__IM_BillAmt.ToString(), " ");
                                    str1 = str1.Substring(num6);
                                }
                                else
                                {
                                    // An unknown token such as "@abc" is copied with its "@".
                                    // Because str1 is cut past it, the loop still moves on.
                                    str2 = str2 + textValue;
                                    str1 = str1.Substring(num6);
                                }
                                if (str1 == "@Cmpname")
                                {
                                    str1 = "";
                                    str2 = str2 + Program.CmpName.ToString();
                                }
                            }
                            flag = str1.Contains("@");
                        }
                        // innerDescription is reused here to hold the application's base
                        // directory.
                        innerDescription = AppDomain.CurrentDomain.BaseDirectory;
                        if (!Directory.Exists(string.Concat(innerDescription, "\\SMS")))
                        {
                            Directory.CreateDirectory(string.Concat(innerDescription, "\\SMS"));
                            if (!Directory.Exists(string.Concat(innerDescription, "\\SMS\\Outbox")))
                            {
                                Directory.CreateDirectory(string.Concat(innerDescription, "\\SMS\\Outbox"));
                            }
                        }
                        // The timestamp has the form yyyyMMdd_HHmmss. Two files for the same
                        // invoice number in the same second share a path, and FileMode.Append
                        // keeps both lines in that file.
                        year = new object[] { DateTime.Now.Date.Year, DateTime.Now.Date.Month.ToString("00"), DateTime.Now.Date.Day.ToString("00"), "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00") };

                        // The name is CmpCode, the timestamp and the invoice's InvNo. For example,
                        // company code 3 and InvNo 45 give "3_<yyyyMMdd_HHmmss>_45.csv" in the SMS
                        // folder. The message text uses the separate InvoiceNumber field.
                        inversor = new string[] { innerDescription, "SMS\\", Program.CmpCode.ToString(), "_", string.Concat(year), "_", ((BaseInvoice)list[i]).InvNo__IM_InvNo.ToString(), ".csv" };
                        string path = string.Concat(inversor);
                        // Each invoice gets its own stream, and closing the writer after its
                        // single line also closes the file.
                        FileStream fileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                        StreamWriter streamWriter = new StreamWriter(fileStream);
                        streamWriter.WriteLine(str2);
                        streamWriter.Close();
                        i = i + 1;
                    }
                    // Shown once after all checked invoices are written, even when the lookup
                    // returns no invoices.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception exception)
            {
                // Every handler here reports errors the same way. The text "Err ~ form ~ method()
                // : message Source : source" is stored in LogMessage, shown in a box and written
                // to the exception log.
                inversor = new string[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source };
                LogMessage = string.Concat(inversor);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Char 8 is Backspace, so deleting still works while letters, spaces and symbols
                // are swallowed by Handled = true. Pasted text does not raise KeyPress, so it is
                // not filtered here.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new string[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new string[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid reloads only when FilterFlag is "T". While the flag has any other
                // value, changing this combo leaves the grid as it is.
                if (this.FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new string[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public bool sendSMS_LRNo(string SMSDesc)
        {
            bool flag;
            int num;
            string text;
            int num1;
            int i;
            long num2;
            List<Account> accounts;
            List<Invoice> list;
            string str;
            string str1;
            string str2;
            bool flag1;
            int num4;
            try
            {
                flag = false;
                num = dataGridView1.Rows.Count;
                text = "";
                num1 = 0;
                i = 0;
                while (i < num)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        num2 = 0L;
                        num2 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        text = string.Concat(text, num2.ToString(), ",");
                        num1 = num1 + 1;
                    }
                    i = i + 1;
                }
                // Unlike btnSendSMS_Click, an empty selection shows a prompt and returns true,
                // which stops btnSMSSeviceNew_Click from running any further senders.
                if (num1 <= 0)
                {
                    text = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                text = text.Substring(0, text.Length - 1);
                accounts = new List<Account>();
                list = new List<Invoice>();
                if (text != "")
                {
                    // Invoices and accounts come back paired by index, and the number of sends
                    // follows list.Count.
                    list = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref accounts, text);
                    i = 0;
                    while (i < list.Count)
                    {
                        str = SMSDesc;
                        str1 = "";
                        str2 = "";
                        // The number must be non-null and non-empty. The first invoice whose
                        // customer lacks one stops the loop with true, after the earlier invoices
                        // have already been sent.
                        if (((baseAccount)accounts[i]).AccDetails.CtMob1__AD_CtMob1 != null && ((baseAccount)accounts[i]).AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            str2 = ((baseAccount)accounts[i]).AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (str2 == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            flag = true;
                            return true;
                        }
                        // The loop starts without checking for "@", so SMSDesc must contain at
                        // least one. Otherwise IndexOf gives -1, Substring(0, -1) throws and the
                        // catch returns true.
                        flag1 = true;
                        num4 = 0;
                        while (flag1)
                        {
                            string str3 = "";
                            int num5 = str.IndexOf("@");
                            str3 = str.Substring(0, num5);
                            str1 = string.Concat(str1, str3);
                            str = str.Substring(num5);
                            int num6 = str.IndexOf(" ");
                            if (num6 <= 0)
                            {
                                // Only an exact last word "@Cmpname." is replaced, by " ~ " and
                                // the company name. Any other last word, token or not, is copied
                                // as typed.
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    str1 = string.Concat(new string[] { str1, " ~ ", Program.CmpName.ToString() });
                                }
                                else
                                {
                                    str1 = string.Concat(str1, str);
                                    str = "";
                                }
                            }
                            else
                            {
                                str3 = str.Substring(0, num6);
                                // Tokens are matched up to the next space, so "@L.R.No." and
                                // "@LRDate." include their dots. A token written without a space
                                // after it does not match.
                                if (str3 == "@trana")
                                {
                                    str1 = string.Concat(str1, ((BaseInvoice)list[i]).TransportName__IM_Transport.ToString(), " ");
                                    str = str.Substring(num6);
                                }
                                else if (str3 == "@L.R.No.")
                                {
                                    // The LR number is followed by ". ", which puts back the dot
                                    // that was part of the token.
                                    str1 = string.Concat(str1, ((BaseInvoice)list[i]).LRNo__IM_LRNo.ToString(), ". ");
                                    str = str.Substring(num6);
                                }
                                else if (str3 == "@LRDate.")
                                {
                                    // The format gives day, month and two-digit year joined by
                                    // dashes. It does not depend on the machine's date settings,
                                    // because "-" is a literal in custom formats.
                                    str1 = string.Concat(str1, ((BaseInvoice)list[i]).LRDate__IM_LRDate.ToString("dd-MM-yy"), ". ");
                                    str = str.Substring(num6);
                                }
                                else
                                {
                                    str1 = string.Concat(str1, str3);
                                    str = str.Substring(num6);
                                }
                                // After a token is consumed, str begins with the space that ended
                                // it. So a closing company name is matched as " @Cmpname." with
                                // that leading space.
                                if (str == " @Cmpname.")
                                {
                                    str = "";
                                    str1 = string.Concat(new string[] { str1, " ~ ", Program.CmpName.ToString() });
                                }
                            }
                            flag1 = str.Contains("@");
                        }
                        // The invoice's InvNo only names the Outbox file that Send_Message writes
                        // when the send succeeds.
                        this.Send_Message(str1, str2, ((BaseInvoice)list[i]).InvNo__IM_InvNo.ToString());
                        i = i + 1;
                    }
                }
                flag = false;
                return flag;
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new string[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Same flow and return rule as sendSMS_LRNo, but fills invoice number, date and amount
        /// tokens for a due reminder to each customer's CtMob1 number.
        /// </summary>
        public bool sendSMS_Due(string SMSDesc)
        {
            bool flag;
            int num;
            string text;
            int num1;
            int i;
            long num2;
            List<Account> accounts;
            List<Invoice> list;
            string str;
            string str1;
            string str2;
            string str3;
            bool flag1;
            int num4;
            string str4;
            int num5;
            int num6;
            try
            {
                flag = false;
                num = dataGridView1.Rows.Count;
                text = "";
                num1 = 0;
                i = 0;
                while (i < num)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        num2 = 0L;
                        num2 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        text = string.Concat(text, num2.ToString(), ",");
                        num1 = num1 + 1;
                    }
                    i = i + 1;
                }
                if (num1 <= 0)
                {
                    text = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                text = text.Substring(0, text.Length - 1);
                accounts = new List<Account>();
                list = new List<Invoice>();
                if (text != "")
                {
                    list = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref accounts, text);
                    i = 0;
                    while (i < list.Count)
                    {
                        str = SMSDesc;
                        // str1 is the working copy of the template that the loop cuts down, while
                        // str2 collects the finished message.
                        str1 = SMSDesc;
                        str2 = "";
                        str3 = "";
                        if (((baseAccount)accounts[i]).AccDetails.CtMob1__AD_CtMob1 != null && ((baseAccount)accounts[i]).AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            str3 = ((baseAccount)accounts[i]).AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (str3 == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            flag = true;
                            return true;
                        }
                        flag1 = true;
                        num4 = 0;
                        while (flag1)
                        {
                            str4 = "";
                            num5 = str1.IndexOf("@");
                            str4 = str1.Substring(0, num5);
                            str2 = string.Concat(str2, str4);
                            str1 = str1.Substring(num5);
                            num6 = str1.IndexOf(" ");
                            if (num6 <= 0)
                            {
                                if (str1 == "@Cmpname.")
                                {
                                    str1 = "";
                                    str2 = string.Concat(new string[] { str2, " ~ ", Program.CmpName.ToString() });
                                }
                                else
                                {
                                    str2 = string.Concat(str2, str1);
                                    str1 = "";
                                }
                            }
                            else
                            {
                                str4 = str1.Substring(0, num6);
                                if (str4 == "@Invno")
                                {
                                    // The invoice number is written as prefix, dash and InvNo. For
                                    // example, prefix "A" and InvNo 12 give "A-12 ".
                                    object[] prefix = new object[] { str2, ((BaseInvoice)list[i]).Prefix__IM_Prefix, "-", ((BaseInvoice)list[i]).InvNo__IM_InvNo.ToString(), " " };
                                    str2 = string.Concat(prefix);
                                    str1 = str1.Substring(num6);
                                }
                                else if (str4 == "@Invdate")
                                {
                                    string str5 = str2;
                                    DateTime date = ((BaseInvoice)list[i]).Date__IM_Date;
                                    // No space is added after the date. The space that ended the
                                    // token stays at the start of str1 and is copied on the next
                                    // pass.
                                    str2 = string.Concat(str5, date.ToString("dd-MM-yy"));
                                    str1 = str1.Substring(num6);
                                }
                                else if (str4 == "@invamt")
                                {
                                    // The amount uses the default ToString of its type, so its
                                    // text follows that type and the current culture.
                                    str2 = string.Concat(str2, ((BaseInvoice)list[i]).BillAmt__IM_BillAmt.ToString(), " ");
                                    str1 = str1.Substring(num6);
                                }
                                else
                                {
                                    str2 = string.Concat(str2, str4);
                                    str1 = str1.Substring(num6);
                                }
                                // After a token, str1 begins with a space, so this exact match on
                                // "@Cmpname." without a space only holds when no space separated
                                // it from the token.
                                if (str1 == "@Cmpname.")
                                {
                                    str1 = "";
                                    str2 = string.Concat(new string[] { str2, " ~ ", Program.CmpName.ToString() });
                                }
                            }
                            flag1 = str1.Contains("@");
                        }
                        this.Send_Message(str2, str3, ((BaseInvoice)list[i]).InvNo__IM_InvNo.ToString());
                        i = i + 1;
                    }
                }
                flag = false;
                return flag;
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new string[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return true;
            }
        }

        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            bool flag;
            int num;
            string text;
            int num1;
            int num2;
            long num3;
            List<Account> accounts;
            List<Invoice> list;
            string str;
            string str1;
            string str2;
            bool flag1;
            int num5;
            try
            {
                flag = false;
                num = dataGridView1.Rows.Count;
                text = "";
                num1 = 0;
                num2 = 0;
                // num2 serves first as the grid row index and then, reset to 0, as the invoice
                // index.
                while (num2 < num)
                {
                    if (Convert.ToBoolean(dataGridView1[0, num2].Value))
                    {
                        num3 = 0L;
                        num3 = long.Parse(dataGridView1["IM_Id", num2].Value.ToString());
                        text = string.Concat(text, num3.ToString(), ",");
                        num1 = num1 + 1;
                    }
                    num2 = num2 + 1;
                }
                if (num1 <= 0)
                {
                    text = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                text = text.Substring(0, text.Length - 1);
                accounts = new List<Account>();
                list = new List<Invoice>();
                if (text != "")
                {
                    list = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref accounts, text);
                    num2 = 0;
                    while (num2 < list.Count)
                    {
                        str = SMSDesc;
                        str1 = "";
                        str2 = "";
                        if (((baseAccount)accounts[num2]).AccDetails.CtMob1__AD_CtMob1 != null && ((baseAccount)accounts[num2]).AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            str2 = ((baseAccount)accounts[num2]).AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (str2 == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            flag = true;
                            return true;
                        }
                        flag1 = true;
                        num5 = 0;
                        while (flag1)
                        {
                            string str3 = "";
                            int num6 = str.IndexOf("@");
                            str3 = str.Substring(0, num6);
                            str1 = string.Concat(str1, str3);
                            str = str.Substring(num6);
                            int num7 = str.IndexOf(" ");
                            if (num7 <= 0)
                            {
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    str1 = string.Concat(new string[] { str1, " ~ ", Program.CmpName.ToString() });
                                }
                                else
                                {
                                    str1 = string.Concat(str1, str);
                                    str = "";
                                }
                            }
                            else
                            {
                                str3 = str.Substring(0, num7);
                                // @CustName is tested in its own if, outside the else-if chain
                                // below, so the chain still runs for this token afterwards.
                                if (str3 == "@CustName")
                                {
                                    str1 = string.Concat(str1, ((BaseInvoice)list[num2]).CustName.ToString(), " ");
                                    str = str.Substring(num7);
                                }
                                if (str3 == "@trana")
                                {
                                    str1 = string.Concat(str1, ((BaseInvoice)list[num2]).TransportName__IM_Transport.ToString(), " ");
                                    str = str.Substring(num7);
                                }
                                else if (str3 == "@L.R.No.")
                                {
                                    str1 = string.Concat(str1, ((BaseInvoice)list[num2]).LRNo__IM_LRNo.ToString(), ". ");
                                    str = str.Substring(num7);
                                }
                                else if (str3 == "@LRDate.")
                                {
                                    str1 = string.Concat(str1, ((BaseInvoice)list[num2]).LRDate__IM_LRDate.ToString("dd-MM-yy"), ". ");
                                    str = str.Substring(num7);
                                }
                                else if (str3 != "@CustName")
                                {
                                    str1 = string.Concat(str1, str3);
                                    str = str.Substring(num7);
                                }
                                if (str == " @Cmpname.")
                                {
                                    str = "";
                                    str1 = string.Concat(new string[] { str1, " ~ ", Program.CmpName.ToString() });
                                }
                            }
                            flag1 = str.Contains("@");
                        }
                        this.Send_Message(str1, str2, ((BaseInvoice)list[num2]).InvNo__IM_InvNo.ToString());
                        num2 = num2 + 1;
                    }
                }
                flag = false;
                return flag;
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new string[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return true;
            }
        }

        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            bool flag;
            int num;
            string text;
            int num1;
            int i;
            long num2;
            List<Account> accounts;
            List<Invoice> list;
            string str;
            string str1;
            string str2;
            string str3;
            bool flag1;
            int num4;
            string str4;
            int num5;
            int num6;
            try
            {
                flag = false;
                num = dataGridView1.Rows.Count;
                text = "";
                num1 = 0;
                i = 0;
                while (i < num)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        num2 = 0L;
                        num2 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        text = string.Concat(text, num2.ToString(), ",");
                        num1 = num1 + 1;
                    }
                    i = i + 1;
                }
                if (num1 <= 0)
                {
                    text = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                text = text.Substring(0, text.Length - 1);
                accounts = new List<Account>();
                list = new List<Invoice>();
                if (text != "")
                {
                    list = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref accounts, text);
                    i = 0;
                    while (i < list.Count)
                    {
                        str = SMSDesc;
                        str1 = SMSDesc;
                        str2 = "";
                        str3 = "";
                        if (((baseAccount)accounts[i]).AccDetails.CtMob1__AD_CtMob1 != null && ((baseAccount)accounts[i]).AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            str3 = ((baseAccount)accounts[i]).AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // The first agent without a number stops the whole run with true, and the
                        // earlier agents' messages have already been sent.
                        if (str3 == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            flag = true;
                            return true;
                        }
                        flag1 = true;
                        num4 = 0;
                        while (flag1)
                        {
                            str4 = "";
                            num5 = str1.IndexOf("@");
                            str4 = str1.Substring(0, num5);
                            str2 = string.Concat(str2, str4);
                            str1 = str1.Substring(num5);
                            num6 = str1.IndexOf(" ");
                            if (num6 <= 0)
                            {
                                if (str1 == "@Cmpname.")
                                {
                                    str1 = "";
                                    str2 = string.Concat(new string[] { str2, " ~ ", Program.CmpName.ToString() });
                                }
                                else
                                {
                                    str2 = string.Concat(str2, str1);
                                    str1 = "";
                                }
                            }
                            else
                            {
                                str4 = str1.Substring(0, num6);
                                if (str4 == "@Invno")
                                {
                                    object[] prefix = new object[] { str2, ((BaseInvoice)list[i]).Prefix__IM_Prefix, "-", ((BaseInvoice)list[i]).InvNo__IM_InvNo.ToString(), " " };
                                    str2 = string.Concat(prefix);
                                    str1 = str1.Substring(num6);
                                }
                                else if (str4 == "@Invdate")
                                {
                                    string str5 = str2;
                                    DateTime date = ((BaseInvoice)list[i]).Date__IM_Date;
                                    str2 = string.Concat(new string[] { str5, date.ToString("dd-MM-yy"), " " });
                                    str1 = str1.Substring(num6);
                                }
                                else if (str4 == "@CustName")
                                {
                                    str2 = string.Concat(str2, ((BaseInvoice)list[i]).CustName.ToString(), " ");
                                    str1 = str1.Substring(num6);
                                }
                                else if (str4 == "@invamt")
                                {
                                    str2 = string.Concat(str2, ((BaseInvoice)list[i]).BillAmt__IM_BillAmt.ToString(), " ");
                                    str1 = str1.Substring(num6);
                                }
                                else
                                {
                                    str2 = string.Concat(str2, str4);
                                    str1 = str1.Substring(num6);
                                }
                                if (str1 == "@Cmpname.")
                                {
                                    str1 = "";
                                    str2 = string.Concat(new string[] { str2, " ~ ", Program.CmpName.ToString() });
                                }
                            }
                            flag1 = str1.Contains("@");
                        }
                        // Sends the filled message to the agent number in str3, with InvNo naming
                        // the Outbox file.
                        this.Send_Message(str2, str3, ((BaseInvoice)list[i]).InvNo__IM_InvNo.ToString());
                        i = i + 1;
                    }
                }
                flag = false;
                return flag;
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new string[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Sends one message by the channel that Program.oGlobal.smsFlag names. When the reply is
        /// exactly "OK", it writes "Number,Desc" to a new CSV file in SMS\Outbox. An unknown flag
        /// sends nothing and leaves the reply empty, so nothing is written.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string f1 = "";
            string y = "";
            if (Program.oGlobal.smsFlag == "D")
            {
                // Flag "D" passes the Port, Baud and Time settings with the message, and its reply
                // is not shown to the user.
                y = sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                // Flag "G" shows a box: "OK" when the reply starts with those two letters,
                // otherwise the whole reply. A reply such as "OK 123" shows "OK" but is not logged
                // below, because that check needs the whole reply to equal "OK".
                y = sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                if (y.Length > 1)
                {
                    // Guarded by the length check, so Substring(0, 2) always has two
                    // characters to take.
                    f1 = y.Substring(0, 2);
                }
                if (f1 == "OK")
                {
                    MessageBox.Show(f1);
                }
                else
                {
                    MessageBox.Show(y);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                // Flag "W" passes the stored user name and password, and its reply is not shown.
                y = sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }
            // Only an exact "OK" reply records the message. Failed or unknown replies leave no
            // file.
            if (y == "OK")
            {
                object[] year;
                string t = AppDomain.CurrentDomain.BaseDirectory;
                // Creates SMS and then Outbox when Outbox is missing. CreateDirectory on an
                // existing SMS folder does nothing, so this also works when only Outbox is absent.
                if (!Directory.Exists(t + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(t + "\\SMS");
                    if (!Directory.Exists(t + "\\SMS\\Outbox"))
                    {
                        Directory.CreateDirectory(t + "\\SMS\\Outbox");
                    }
                }
                year = new object[] { DateTime.Now.Date.Year, DateTime.Now.Date.Month.ToString("00"), DateTime.Now.Date.Day.ToString("00"), "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00") };
                string z1 = string.Concat(year);
                string z2 = t + "SMS\\Outbox\\";
                string z3 = Program.CmpCode.ToString();
                // Same naming as btnSendSMS_Click, but inside SMS\Outbox: CmpCode, then "_", the
                // yyyyMMdd_HHmmss timestamp, "_", InvNo and ".csv".
                string z4 = z2 + z3 + "_" + z1 + "_" + InvNo + ".csv";
                string x = z4;
                // FileMode.Create replaces an existing file of the same name. Two sends for the
                // same invoice within one second therefore leave only the later line.
                FileStream fileStream = new FileStream(x, FileMode.Create, FileAccess.Write);
                StreamWriter streamWriter = new StreamWriter(fileStream);
                // The recorded line puts the number first and the message after one comma.
                Desc = Number + "," + Desc;
                streamWriter.WriteLine(Desc);
                streamWriter.Close();
            }
        }

        /// <summary>
        /// Opens the frmsms dialog, then runs each customer message type it returns and after that
        /// each agent message type. It stops at the first sender that returns true.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                // The current row is only used to check that its IM_Id is set, and the recipients
                // are the checked rows, which each sender reads again. With no current row,
                // reading Index throws and the catch reports it.
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                if (this.dataGridView1["IM_Id", this.intRow].Value != null)
                {
                    string[] item;
                    string[] smsDescription;
                    string[] itemA;
                    string[] sMSAgentDescriptionAgent;
                    frmsms _frmsm = new frmsms();
                    bool flag = false;
                    _frmsm.ShowDialog();
                    // Item pairs by index with SMSDescription, and ItemA with
                    // SMSAgentDescriptionAgent. The first of each pair names the type, "L.R." or
                    // "Due", and the second holds its template. Entries of any other type are
                    // skipped.
                    item = _frmsm.Item;
                    smsDescription = _frmsm.SMSDescription;
                    itemA = _frmsm.ItemA;
                    sMSAgentDescriptionAgent = _frmsm.SMSAgentDescriptionAgent;
                    // A null or empty array skips that whole group.
                    if (item != null && (int)item.Length > 0)
                    {
                        for (int i = 0; i < (int)item.Length; i++)
                        {
                            if (item[i] == "L.R.")
                            {
                                // Each sender walks all checked rows, so two "L.R." entries send
                                // two messages to every checked customer.
                                flag = this.sendSMS_LRNo(smsDescription[i]);
                                if (flag)
                                {
                                    return;
                                }
                            }
                            else if (item[i] == "Due")
                            {
                                flag = this.sendSMS_Due(smsDescription[i]);
                                if (flag)
                                {
                                    return;
                                }
                            }
                        }
                    }
                    // The agent group runs only after every customer sender has returned false.
                    if (itemA != null && (int)itemA.Length > 0)
                    {
                        for (int j = 0; j < (int)itemA.Length; j++)
                        {
                            if (itemA[j] == "L.R.")
                            {
                                flag = this.sendSMS_LRNo_Agent(sMSAgentDescriptionAgent[j]);
                                if (flag)
                                {
                                    return;
                                }
                            }
                            else if (itemA[j] == "Due")
                            {
                                flag = this.sendSMS_Due_Agent(sMSAgentDescriptionAgent[j]);
                                if (flag)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new string[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new string[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Stores the IM_RcvdChallan cell value for one invoice through Update_challan_RcvdFlag,
        /// then refreshes the grid.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            int num1;
            try
            {
                // CurrentRowFlag decides how the invoice is picked: "T" means by checkbox, and any
                // other value means by the current row.
                if (!(Program.oGlobal.CurrentRowFlag == "T"))
                {
                    // No current row, or the current row being the grid's last row, ends the
                    // handler without a message.
                    if (this.dataGridView1.CurrentRow == null || (this.dataGridView1.Rows.Count - 1).Equals(this.dataGridView1.CurrentRow.Index))
                    {
                        return;
                    }
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                }
                else
                {
                    num1 = 0;
                    // Get_Selected_Invoices fills the checked count and GvId, and exactly one
                    // checked row is required to go on.
                    this.Get_Selected_Invoices(ref num1, ref this.GvId);
                    if (num1 > 1 || num1 == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // On a wrong count, every checkbox is cleared so that the user starts the
                        // selection again.
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            this.dataGridView1[0, i].Value = 0;
                        }
                        this.dataGridView1.Focus();
                        // Puts the cursor back on column 0 of the current row.
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                // In checkbox mode intRow is not set in this handler, so the cell is read from the
                // row index that intRow already holds.
                string str = this.dataGridView1["IM_RcvdChallan", this.intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(this.GvId, str);
                MessageBox.Show("Record Update Successfully");
                this.Update_FillGV();
                // GvId is reset to 0 so that the id does not carry over to the next action on the
                // form.
                this.GvId = (long)0;
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new string[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
