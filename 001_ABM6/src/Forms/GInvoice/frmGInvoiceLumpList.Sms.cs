/*
 * Builds SMS text from templates for the invoices ticked in dataGridView1. The text is either
 * written to CSV files or handed to Send_Message, which picks a sending route from
 * Program.oGlobal.smsFlag and records each successful send under SMS\Outbox. Each sender joins the
 * ticked rows' IM_Id values into a comma-separated list and asks Program.ObjInvoiceDL for the
 * matching invoices. The same call fills a parallel account list through a ref parameter, and the
 * sender then walks an @-token template once per invoice. The four senders that take SMSDesc
 * return true when they stop early and false after handling every invoice. btnSMSSeviceNew_Click
 * opens frmsmsNew for the first ticked customer and passes the texts it returns to sendSMS or
 * sendSMS_WhatsApp.
 */
using System;
using Weldano;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using LorraTor;
using ABM6_Reports;
using System.IO;
using ClassLibrary1;
using System.Data.OleDb;
using System.IO.Ports;

using ABM6_Invoice;
using ABM6_Reference;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpList : Form
    {
        /// <summary>
        /// Builds one message per selected invoice from the SMS1 template in the company INI file
        /// and writes it to a CSV file under the SMS folder. Each file holds the customer's
        /// Mobile1, a comma and the message; nothing is sent from here. With no ticked rows the
        /// handler does nothing and shows no message.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                string invID = "";
                int selCount = 0;
                for (int i = 0; i < rowcount; i++)
                {
                    // Column 0 holds the tick box; Convert.ToBoolean turns a null cell into false,
                    // so rows never ticked are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long invNo = 0;
                        // long.Parse throws on a blank or non-numeric IM_Id cell, which sends the
                        // whole handler to the catch block before any file is written.
                        invNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        invID = invID + invNo.ToString() + ",";
                        selCount++;
                    }

                }
                if (selCount > 0)
                {
                    // Drops the trailing comma: ticked IDs 12 and 15 build "12,15," and this
                    // leaves "12,15".
                    invID = invID.Substring(0, invID.Length - 1);
                }
                else
                {
                    invID = "";
                }
                // lstAcc starts empty and is filled by the read call below; the empty lstInv is
                // replaced by that call's result.
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInv = new List<ABM6_Invoice.Defination.Invoice>();
                if (invID != "")
                {
                    // Returns the invoices for the listed IDs and fills lstAcc through the ref
                    // parameter. The loop pairs lstInv[i] with lstAcc[i] by index, so both lists
                    // must come back in the same order and length.
                    lstInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcc, invID);

                    for (int i = 0; i < lstInv.Count; i++)
                    {
                        string str = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The walk below runs only when the template holds an "@", and the text
                        // after its last token is added once it ends.
                        var str1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", str);

                        // The output line starts with the customer's Mobile1 and a comma, so each
                        // CSV line reads number,message.
                        string strfinal = lstAcc[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool exit = str1.Contains("@");
                        while (exit)
                        {
                            string stmp = "";
                            int idx1 = str1.IndexOf("@");
                            // Copies the literal text before the next "@" unchanged, then cuts
                            // str1 so that it starts at that "@".
                            stmp = str1.Substring(0, idx1);
                            strfinal += stmp;

                            str1 = str1.Substring(idx1);
                            // idx2 is never 0 here because position 0 holds the "@", so the only
                            // outcomes are -1 (no space left) and a positive index.
                            int idx2 = str1.IndexOf(" ");
                            // A token is recognised only when a space follows it, so only @Invno,
                            // @Invdate and @invamt are matched in this branch. Any other word
                            // after "@" is copied as it stands, up to the next space or the end.
                            if (idx2 > 0)
                            {
                                stmp = str1.Substring(0, idx2);

                                if (stmp == "@Invno")
                                {
                                    strfinal = strfinal + lstInv[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    // Cutting at idx2 keeps the space that ended the token at the
                                    // head of str1, so the next pass copies that space along with
                                    // the literal text that follows.
                                    str1 = str1.Substring(idx2);
                                }
                                else if (stmp == "@Invdate")
                                {
                                    // ToShortDateString follows the current culture, so the layout
                                    // of this date depends on the machine's regional settings.
                                    strfinal += lstInv[i].Date__IM_Date.ToShortDateString() + " ";
                                    str1 = str1.Substring(idx2);
                                }
                                else if (stmp == "@invamt")
                                {
                                    strfinal = strfinal + lstInv[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    str1 = str1.Substring(idx2);
                                }

                                if (str1 == "@Cmpname")
                                {
                                    str1 = "";
                                    strfinal += Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                // The trailing token has no space after it, so it must be exactly
                                // "@Cmpname" and come last to be replaced.
                                if (str1 == "@Cmpname")
                                {
                                    str1 = "";
                                    strfinal += Program.CmpName.ToString();
                                }
                            }
                            // Any "@" word not replaced above is copied through unchanged. Without
                            // this step str1 would still start with the same "@" and the loop
                            // would find it again forever. For "@Foo bar", idx2 is 4, so "@Foo" is
                            // copied and " bar" remains.
                            if (str1.StartsWith("@"))
                            {
                                int TagEnd = idx2 > 0 ? idx2 : str1.Length;
                                strfinal += str1.Substring(0, TagEnd);
                                str1 = str1.Substring(TagEnd);
                            }

                            exit = str1.Contains("@");

                        }
                        strfinal += str1;

                        // write file
                        string dir = AppDomain.CurrentDomain.BaseDirectory;
                        // Outbox is created only together with a new SMS folder, and the file
                        // below goes straight into SMS, not Outbox.
                        if (!Directory.Exists(dir + @"\SMS"))
                        {
                            Directory.CreateDirectory(dir + @"\SMS");

                            if (!Directory.Exists(dir + @"\SMS\Outbox"))
                            {
                                Directory.CreateDirectory(dir + @"\SMS\Outbox");
                            }
                        }
                        // Timestamp made of the four-digit year, two-digit month and day, an
                        // underscore, then the two-digit hour on the 24-hour clock, minute and
                        // second.
                        string dt = DateTime.Now.Date.Year.ToString() + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // The file name is CmpCode_timestamp_InvNo.csv. FileMode.Create overwrites
                        // an existing file, so two invoices with the same InvNo written in the
                        // same second leave only one file.
                        string str55 = dir + @"SMS\" + Program.CmpCode.ToString() + "_" + dt + "_" + lstInv[i].InvNo__IM_InvNo.ToString() + ".csv";

                        FileStream fs55 = new FileStream(str55, FileMode.Create, FileAccess.Write);
                        StreamWriter sw55 = new StreamWriter(fs55);

                        sw55.WriteLine(strfinal);

                        // Closing the writer flushes the line and also closes fs55.
                        sw55.Close();
                    }
                    // Shown once after every selected invoice has been written. An exception part
                    // way through leaves the earlier files in place and shows the error instead.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                // The log text holds the form name, the method name, the exception message and its
                // source. The same text is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty handler; changing this combo does nothing here.
        /// </summary>
        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyChar 8 is backspace. Any other non-digit, including minus, decimal point and
                // space, is swallowed by setting Handled.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T"; with any other value a change
                // of selection leaves the grid as it is.
                if (this.FilterFlag == "T")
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

        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                // Every early stop returns true directly, so Flag is still false when the method
                // finishes normally.
                bool Flag = false;
                int rowcount = dataGridView1.Rows.Count;
                string invID = "";
                int selCount = 0;
                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long invNo = 0;
                        invNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        invID = invID + invNo.ToString() + ",";
                        selCount++;
                    }

                }
                if (selCount > 0)
                {
                    invID = invID.Substring(0, invID.Length - 1);
                }
                else
                {
                    invID = "";
                    // With nothing ticked the method warns and returns true, which the caller sees
                    // just like a failure; nothing is sent.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInv = new List<ABM6_Invoice.Defination.Invoice>();

                if (invID != "")
                {
                    // Same customer lookup as btnSendSMS_Click, with lstAcc filled in step with
                    // lstInv.
                    lstInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcc, invID);

                    for (int i = 0; i < lstInv.Count; i++)
                    {
                        // Each invoice starts again from the untouched template, because the loop
                        // below consumes SMSDescNew as it goes.
                        string SMSDescNew = SMSDesc;
                        string StrFinal = "";
                        string Mob1 = "";
                        // Reads CtMob1, not the Mobile1 field used by btnSendSMS_Click.
                        if (lstAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Mob1 = lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // A missing number stops the whole run: messages for earlier invoices have
                        // already gone, and later invoices are not tried.
                        if (Mob1 == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            Flag = true;
                            return true;
                        }
                        bool exit = SMSDescNew.Contains("@");
                        // Same token loop as btnSendSMS_Click, and recognised tokens must be
                        // followed by a space to be replaced.
                        while (exit)
                        {
                            string stmp = "";
                            int idx1 = SMSDescNew.IndexOf("@");
                            stmp = SMSDescNew.Substring(0, idx1);
                            StrFinal += stmp;

                            SMSDescNew = SMSDescNew.Substring(idx1);
                            int idx2 = SMSDescNew.IndexOf(" ");
                            if (idx2 > 0)
                            {
                                stmp = SMSDescNew.Substring(0, idx2);

                                // These tokens include their trailing dots, so "@L.R.No." must be
                                // written exactly like that, followed by a space. "@L.R.No"
                                // without the dot is copied through as it stands.
                                if (stmp == "@trana")
                                {
                                    StrFinal = StrFinal + lstInv[i].TransportName__IM_Transport.ToString() + " ";
                                    SMSDescNew = SMSDescNew.Substring(idx2);
                                }
                                else if (stmp == "@L.R.No.")
                                {
                                    // The dot that was taken as part of the token is put back
                                    // after the value: "@L.R.No. dated" with LRNo 77 gives "77. "
                                    // followed by the kept " dated".
                                    StrFinal = StrFinal + lstInv[i].LRNo__IM_LRNo.ToString() + ". ";
                                    SMSDescNew = SMSDescNew.Substring(idx2);
                                }
                                else if (stmp == "@LRDate.")
                                {
                                    // The dd-MM-yy format gives two digits each for day, month and
                                    // year, joined by literal dashes.
                                    StrFinal = StrFinal + lstInv[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SMSDescNew = SMSDescNew.Substring(idx2);
                                }

                                // After a replacement the remainder keeps its leading space, so
                                // the closing company token is matched here together with that
                                // space. For "LR date @LRDate. @Cmpname." the date is followed by
                                // ". ", then " ~ " and the company name.
                                if (SMSDescNew == " @Cmpname.")
                                {
                                    SMSDescNew = "";
                                    StrFinal += " ~ " + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                // With no space left, "@Cmpname." must be the whole remainder, dot
                                // included, to be replaced.
                                if (SMSDescNew == "@Cmpname.")
                                {
                                    SMSDescNew = "";
                                    StrFinal += " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (SMSDescNew.StartsWith("@"))
                            {
                                // As in btnSendSMS_Click, an unmatched token is copied through so
                                // that the loop can move past it.
                                int TagEnd = idx2 > 0 ? idx2 : SMSDescNew.Length;
                                StrFinal += SMSDescNew.Substring(0, TagEnd);
                                SMSDescNew = SMSDescNew.Substring(TagEnd);
                            }

                            exit = SMSDescNew.Contains("@");

                        }
                        StrFinal += SMSDescNew;

                        // Mob1 is the destination; InvNo is used only in the Outbox file name,
                        // which is written when the send reports "OK".
                        Send_Message(StrFinal, Mob1, lstInv[i].InvNo__IM_InvNo.ToString());
                    }
                }

                return Flag;
            }
            catch (Exception ex)
            {
                // An exception anywhere, including one from Send_Message, is reported here and
                // turned into true, so the caller sees it the same way as an early stop.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool Flag = false;
                int rowcount = dataGridView1.Rows.Count;
                string invID = "";
                int selCount = 0;

                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long invNo = 0;
                        invNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        invID = invID + invNo.ToString() + ",";
                        selCount++;
                    }

                }
                if (selCount > 0)
                {
                    invID = invID.Substring(0, invID.Length - 1);
                }
                else
                {
                    invID = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInv = new List<ABM6_Invoice.Defination.Invoice>();
                if (invID != "")
                {
                    // Same customer lookup and index pairing of lstInv with lstAcc as in
                    // sendSMS_LRNo.
                    lstInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcc, invID);

                    for (int i = 0; i < lstInv.Count; i++)
                    {
                        string strSMSDesc = SMSDesc;


                        string StrFinal = "";
                        string Mob1 = "";
                        if (lstAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Mob1 = lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Mob1 == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            Flag = true;
                            return true;
                        }
                        bool exit = strSMSDesc.Contains("@");
                        while (exit)
                        {
                            string stmp = "";
                            int idx1 = strSMSDesc.IndexOf("@");
                            stmp = strSMSDesc.Substring(0, idx1);
                            StrFinal += stmp;

                            strSMSDesc = strSMSDesc.Substring(idx1);
                            int idx2 = strSMSDesc.IndexOf(" ");
                            if (idx2 > 0)
                            {
                                stmp = strSMSDesc.Substring(0, idx2);

                                if (stmp == "@Invno")
                                {
                                    // Writes the prefix and number joined by a dash: Prefix "INV"
                                    // with InvNo 45 gives "INV-45 ".
                                    StrFinal += lstInv[i].Prefix__IM_Prefix + @"-" + lstInv[i].InvNo__IM_InvNo.ToString() + " ";
                                    strSMSDesc = strSMSDesc.Substring(idx2);
                                }
                                else if (stmp == "@Invdate")
                                {
                                    // No space is added after the date here. The space kept at the
                                    // head of the remainder still separates it from the next word.
                                    StrFinal += lstInv[i].Date__IM_Date.ToString("dd-MM-yy");
                                    strSMSDesc = strSMSDesc.Substring(idx2);
                                }
                                else if (stmp == "@invamt")
                                {
                                    StrFinal = StrFinal + lstInv[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    strSMSDesc = strSMSDesc.Substring(idx2);
                                }

                                if (strSMSDesc == "@Cmpname.")
                                {
                                    strSMSDesc = "";
                                    StrFinal += " ~ " + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                // A trailing " @Cmpname." after a replacement is reached on the
                                // next pass: the space is copied as literal text, then "@Cmpname."
                                // alone arrives here and becomes " ~ " and CmpName.
                                if (strSMSDesc == "@Cmpname.")
                                {
                                    strSMSDesc = "";
                                    StrFinal += " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (strSMSDesc.StartsWith("@"))
                            {
                                int TagEnd = idx2 > 0 ? idx2 : strSMSDesc.Length;
                                StrFinal += strSMSDesc.Substring(0, TagEnd);
                                strSMSDesc = strSMSDesc.Substring(TagEnd);
                            }

                            exit = strSMSDesc.Contains("@");

                        }
                        StrFinal += strSMSDesc;


                        // As in sendSMS_LRNo, a missing number or an exception leaves the messages
                        // already sent in place.
                        Send_Message(StrFinal, Mob1, lstInv[i].InvNo__IM_InvNo.ToString());
                    }
                }

                return Flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                bool Flag = false;
                int rowcount = dataGridView1.Rows.Count;
                string invID = "";
                int selCount = 0;
                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long invNo = 0;
                        invNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        invID = invID + invNo.ToString() + ",";
                        selCount++;
                    }

                }
                if (selCount > 0)
                {
                    invID = invID.Substring(0, invID.Length - 1);
                }
                else
                {
                    invID = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInv = new List<ABM6_Invoice.Defination.Invoice>();

                if (invID != "")
                {
                    // lstAcc is filled in step with lstInv; the CtMob1 of each paired account is
                    // the number that the message below asks for.
                    lstInv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAcc, invID);

                    for (int i = 0; i < lstInv.Count; i++)
                    {
                        string SMSDescNew = SMSDesc;
                        string StrFinal = "";
                        string Mob1 = "";
                        if (lstAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Mob1 = lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Mob1 == "")
                        {
                            // An empty number ends the run here, and invoices after this one get
                            // no message.
                            MessageBox.Show("Enter Agent Number First");
                            Flag = true;
                            return true;
                        }
                        bool exit = SMSDescNew.Contains("@");
                        while (exit)
                        {
                            string stmp = "";
                            int idx1 = SMSDescNew.IndexOf("@");
                            stmp = SMSDescNew.Substring(0, idx1);
                            StrFinal += stmp;

                            SMSDescNew = SMSDescNew.Substring(idx1);
                            int idx2 = SMSDescNew.IndexOf(" ");
                            if (idx2 > 0)
                            {
                                stmp = SMSDescNew.Substring(0, idx2);

                                if (stmp == "@CustName")
                                {
                                    StrFinal = StrFinal + lstInv[i].CustName.ToString() + " ";
                                    SMSDescNew = SMSDescNew.Substring(idx2);
                                }

                                // @CustName is tested in its own if. After it is replaced, stmp
                                // still holds "@CustName", so none of the branches below match and
                                // the token is not handled twice.
                                if (stmp == "@trana")
                                {
                                    StrFinal = StrFinal + lstInv[i].TransportName__IM_Transport.ToString() + " ";
                                    SMSDescNew = SMSDescNew.Substring(idx2);
                                }
                                else if (stmp == "@L.R.No.")
                                {
                                    StrFinal = StrFinal + lstInv[i].LRNo__IM_LRNo.ToString() + ". ";
                                    SMSDescNew = SMSDescNew.Substring(idx2);
                                }
                                else if (stmp == "@LRDate.")
                                {
                                    StrFinal = StrFinal + lstInv[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SMSDescNew = SMSDescNew.Substring(idx2);
                                }

                                // Same closing-token handling as sendSMS_LRNo, so the leading
                                // space must be present after a replacement.
                                if (SMSDescNew == " @Cmpname.")
                                {
                                    SMSDescNew = "";
                                    StrFinal += " ~ " + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                if (SMSDescNew == "@Cmpname.")
                                {
                                    SMSDescNew = "";
                                    StrFinal += " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (SMSDescNew.StartsWith("@"))
                            {
                                int TagEnd = idx2 > 0 ? idx2 : SMSDescNew.Length;
                                StrFinal += SMSDescNew.Substring(0, TagEnd);
                                SMSDescNew = SMSDescNew.Substring(TagEnd);
                            }

                            exit = SMSDescNew.Contains("@");

                        }
                        StrFinal += SMSDescNew;


                        Send_Message(StrFinal, Mob1, lstInv[i].InvNo__IM_InvNo.ToString());
                    }
                }

                return Flag;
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
            try
            {
                bool Flag = false;
                int rowcount = dataGridView1.Rows.Count;
                string invID = "";
                int selCount = 0;
                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long invNo = 0;
                        invNo = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        invID = invID + invNo.ToString() + ",";
                        selCount++;
                    }

                }
                if (selCount > 0)
                {
                    invID = invID.Substring(0, invID.Length - 1);
                }
                else
                {
                    invID = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInv = new List<ABM6_Invoice.Defination.Invoice>();
                if (invID != "")
                {
                    // Same agent lookup and index pairing as sendSMS_LRNo_Agent.
                    lstInv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAcc, invID);

                    for (int i = 0; i < lstInv.Count; i++)
                    {
                        string strSMSDesc = SMSDesc;


                        string StrFinal = "";
                        string Mob1 = "";
                        if (lstAcc[i].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Mob1 = lstAcc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Mob1 == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            Flag = true;
                            return true;
                        }
                        bool exit = strSMSDesc.Contains("@");
                        while (exit)
                        {
                            string stmp = "";
                            int idx1 = strSMSDesc.IndexOf("@");
                            stmp = strSMSDesc.Substring(0, idx1);
                            StrFinal += stmp;

                            strSMSDesc = strSMSDesc.Substring(idx1);
                            int idx2 = strSMSDesc.IndexOf(" ");
                            if (idx2 > 0)
                            {
                                stmp = strSMSDesc.Substring(0, idx2);

                                if (stmp == "@Invno")
                                {
                                    StrFinal += lstInv[i].Prefix__IM_Prefix + @"-" + lstInv[i].InvNo__IM_InvNo.ToString() + " ";
                                    strSMSDesc = strSMSDesc.Substring(idx2);
                                }
                                else if (stmp == "@Invdate")
                                {
                                    // Unlike sendSMS_Due, a space is added after the date here.
                                    StrFinal = StrFinal + lstInv[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    strSMSDesc = strSMSDesc.Substring(idx2);
                                }
                                else if (stmp == "@CustName")
                                {
                                    StrFinal = StrFinal + lstInv[i].CustName.ToString() + " ";
                                    strSMSDesc = strSMSDesc.Substring(idx2);
                                }
                                else if (stmp == "@invamt")
                                {
                                    StrFinal = StrFinal + lstInv[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    strSMSDesc = strSMSDesc.Substring(idx2);
                                }

                                if (strSMSDesc == "@Cmpname.")
                                {
                                    strSMSDesc = "";
                                    StrFinal += " ~ " + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                // As in sendSMS_Due, a trailing " @Cmpname." is reached on the
                                // next pass once its space has been copied.
                                if (strSMSDesc == "@Cmpname.")
                                {
                                    strSMSDesc = "";
                                    StrFinal += " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (strSMSDesc.StartsWith("@"))
                            {
                                int TagEnd = idx2 > 0 ? idx2 : strSMSDesc.Length;
                                StrFinal += strSMSDesc.Substring(0, TagEnd);
                                strSMSDesc = strSMSDesc.Substring(TagEnd);
                            }

                            exit = strSMSDesc.Contains("@");

                        }
                        StrFinal += strSMSDesc;

                        Send_Message(StrFinal, Mob1, lstInv[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return Flag;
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
        /// Sends Desc to Number through the route chosen by Program.oGlobal.smsFlag. Only when that
        /// route returns exactly "OK" does it write a record under SMS\Outbox. Any other flag
        /// leaves stResult empty, so nothing is sent or recorded. Exceptions are not caught here
        /// and reach the caller's handler.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string response = "";
            string stResult = "";
            if (Program.oGlobal.smsFlag == "D")
            {
                // Route "D" passes the port, baud and time settings from Program.oGlobal to
                // sms.SendSMS. Its result is not shown to the user.
                stResult = sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                stResult = sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

                // A reply shorter than two characters is shown whole.
                if (stResult.Length > 1)
                {
                    // Only the first two characters are compared, so a reply such as "OK 1234"
                    // shows just "OK", while any other reply is shown in full.
                    response = stResult.Substring(0, 2);
                }

                if (response == "OK")
                {
                    MessageBox.Show(response);
                }
                else
                {
                    MessageBox.Show(stResult);
                }

            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                // Route "W" passes the stored user name and password; as with "D", its result is
                // not shown.
                stResult = sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }

            // This is a whole-string match: a gateway reply of "OK 1234" shows "OK" above but
            // writes no file here.
            if (stResult == "OK")
            {
                string dir1 = AppDomain.CurrentDomain.BaseDirectory;
                // Each folder is checked on its own here, so a missing Outbox is created even when
                // SMS already exists.
                if (!Directory.Exists(dir1 + @"\SMS"))
                {
                    Directory.CreateDirectory(dir1 + @"\SMS");
                }

                if (!Directory.Exists(dir1 + @"\SMS\Outbox"))
                {
                    Directory.CreateDirectory(dir1 + @"\SMS\Outbox");
                }
                string dt = DateTime.Now.Date.Year.ToString() + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // Same name pattern as btnSendSMS_Click but inside Outbox. The file is created new
                // or overwritten.
                string str55 = dir1 + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + dt + "_" + InvNo + ".csv";
                FileStream fs55 = new FileStream(str55, FileMode.Create, FileAccess.Write);
                StreamWriter sw55 = new StreamWriter(fs55);

                // The record layout is number, comma, message text, with one line per file.
                Desc = Number + "," + Desc;
                sw55.WriteLine(Desc); // writes SMS in file

                sw55.Close();
            }
        }

        /// <summary>
        /// Opens frmsmsNew for the customer of the first ticked row and, after it closes, sends the
        /// descriptions it returns. When ReturnSMSType is 1 they go through sendSMS in customer,
        /// agent and self groups; otherwise they go through sendSMS_WhatsApp.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow rw = new DataGridViewRow();
                rw = dataGridView1.CurrentRow;
                // CurrentRow is null when the grid has no current cell; reading Index then throws,
                // and the catch block reports it.
                intRow = rw.Index;

                // Stops silently when the current row's IM_Id cell is empty.
                if (dataGridView1["IM_Id", intRow].Value == null)
                    return;

                string[] sNumber;
                string[] sMobList;
                string[] sMobListS;
                string[] sMobListA;
                string[] strDescriptionList;
                string[] strDescriptionListSelf;
                string[] strDescriptionListAgent;
                ABM_6.Forms.Invoice.frmsmsNew objFrm = new Invoice.frmsmsNew();
                bool Flag = false;
                long custId = 0;
                // Count - 1 leaves the last grid row out of the search. The first ticked row
                // supplies IM_CustId and the loop breaks there, so custId stays 0 when no earlier
                // row is ticked.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (custId == 0)
                        {
                            custId = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }
                objFrm.CustId = custId;
                // ShowDialog blocks until the dialog closes, so the dialog's properties below are
                // read only after that.
                objFrm.ShowDialog();
                objAcc = objFrm.ObjAcc;
                if (1 == objFrm.ReturnSMSType)
                {
                    #region SMS FROM OLD METHOD

                    // ItemS is stored in sMobListA and ItemA in sMobListS. Below, ItemA is
                    // therefore paired with the agent texts under "A", and ItemS with the self
                    // texts under "S".
                    sMobList = objFrm.Item;
                    sMobListA = objFrm.ItemS;
                    sMobListS = objFrm.ItemA;
                    strDescriptionList = objFrm.SMSDescription;
                    strDescriptionListSelf = objFrm.SMSDescriptionSelf;
                    strDescriptionListAgent = objFrm.SMSAgentDescriptionAgent;

                    if (sMobList != null && sMobList.Length > 0)
                    {
                        // Only the count of numbers drives this loop, and entry i of the
                        // description array is what gets sent. Each description array must be at
                        // least as long as its number array, or an index error ends the handler in
                        // the catch block.
                        for (int i = 0; i < sMobList.Length; i++)
                        {
                            Flag = sendSMS(strDescriptionList[i], "C");
                            // A true result from sendSMS ends the handler at once, skipping the
                            // remaining groups and the "OK" message.
                            if (Flag)
                            {
                                return;
                            }
                        }
                    }

                    if (sMobListS != null && sMobListS.Length > 0)
                    {
                        for (int i = 0; i < sMobListS.Length; i++)
                        {
                            Flag = sendSMS(strDescriptionListAgent[i], "A");
                            if (Flag)
                            {
                                return;
                            }
                        }
                    }
                    if (sMobListA != null && sMobListA.Length > 0)
                    {
                        for (int i = 0; i < sMobListA.Length; i++)
                        {
                            Flag = sendSMS(strDescriptionListSelf[i], "S");

                            if (Flag)
                            {
                                return;
                            }
                        }
                    }
                    // Reached only when no call returned true, including when all three lists are
                    // null or empty.
                    MessageBox.Show("OK");
                    #endregion
                }
                else
                {
                    sMobList = objFrm.Item;
                    strDescriptionList = objFrm.SMSDescription;
                    if (strDescriptionList != null && strDescriptionList.Length > 0)
                    {
                        #region WHATSAPP
                        // The full description and number arrays go in one call. A true result
                        // returns, and nothing further is shown here either way.
                        Flag = sendSMS_WhatsApp(strDescriptionList, sMobList, "C");

                        if (Flag)
                        {
                            return;
                        }
                        #endregion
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

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rule as cmbCashCredit: the grid is refilled only while FilterFlag is "T".
                if (this.FilterFlag == "T")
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
    }
}
