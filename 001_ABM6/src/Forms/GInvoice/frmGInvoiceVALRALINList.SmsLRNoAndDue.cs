/*
 * Sends SMS messages about the invoices checked in this form's grid, and handles several of the
 * form's text box, combo box and button events. Each of the four sendSMS_ methods follows the same
 * path. It gathers the IM_Id of every checked row into a comma list and reads the matching
 * invoices together with a parallel list of accounts. It then replaces the @ tokens of a template
 * for each invoice and passes the finished text to Send_Message. Send_Message sends the text over
 * the channel named by Program.oGlobal.smsFlag and writes each send that returns "OK" to a csv
 * file under SMS\Outbox. The SMS button opens frmsmsNew and feeds its template arrays to sendSMS
 * or sendSMS_WhatsApp, and each handler turns an exception into LogMessage, shows it and writes it
 * to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Reference;
using ABM6_Voucher;
using System.IO;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALRALINList : Form
    {
        #region TextBox

        /// <summary>
        /// Lets only the digits 0 to 9 and backspace (char 8) into the box; setting e.Handled to
        /// true drops any other key before the text box sees it.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < '0' || e.KeyChar > '9')) && e.KeyChar != (char)8)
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
                // Every catch block in this form builds its message the same way: the form name,
                // the current method name read through reflection, the exception text and its
                // source. The message is shown to the user first and then written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion TextBox



        #region CheckBox

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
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
        #endregion CheckBox

        #region combobox

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is rebuilt only while FilterFlag is "T", so changing the selection
                // while that flag holds any other value leaves the grid as it is.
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

        public Boolean sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                Boolean SmsFlag = false;
                int TotRow = dataGridView1.Rows.Count;

                string SelInvNo = "";
                int j = 0;
                // Column 0 holds the check box. Convert.ToBoolean turns a null cell into false, so
                // rows that were never ticked are skipped. j counts the rows that were checked.
                for (int i = 0; i < TotRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long iInvId = 0;
                        iInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        SelInvNo = SelInvNo + iInvId.ToString() + ",";
                        j = j + 1;
                    }
                }
                if (j > 0)
                {
                    // Drops the trailing comma left by the loop: if rows with IM_Id 12 and 15 are
                    // checked, "12,15," becomes "12,15".
                    SelInvNo = SelInvNo.Substring(0, SelInvNo.Length - 1);
                }
                else
                {
                    SelInvNo = "";
                    // With nothing checked, the method shows a message and returns true so the
                    // caller ends its run without sending.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> oAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelInvNo != "")
                {
                    // The reader fills oAccount through the ref parameter. The loop below indexes
                    // oAccount and oInvoice with the same i, so it relies on the two lists having
                    // the same order and at least as many accounts as invoices.
                    oInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oAccount, SelInvNo);
                    for (int i = 0; i < oInvoice.Count; i++)
                    {
                        // Each invoice starts from a fresh copy of the template, because the
                        // parsing loop consumes SMSDescription as it goes.
                        string SMSDescription = SMSDesc;
                        string SMSText = "";
                        string Number = "";

                        // The number comes from the account's CtMob1 value; a null or empty value
                        // leaves Number empty.
                        if (oAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && oAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = oAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        if (Number == "")
                        {
                            // The first invoice without a number ends the whole run with true, and
                            // messages already sent for earlier invoices in the list are not
                            // undone.
                            MessageBox.Show("Enter Customer Number First");
                            SmsFlag = true;
                            return true;
                        }

                        // A template with no "@" is sent unchanged, and the loop below is skipped.
                        bool FoundFlag = SMSDescription.Contains("@");
                        if (!FoundFlag)
                        {
                            SMSText = SMSDescription;
                        }
                        int Count = 0;
                        // Each pass copies the literal text before the next "@", then replaces or
                        // copies one token. For "Sent by @trana LR @L.R.No. dated @LRDate.
                        // @Cmpname." the passes append "Sent by ", the transport name plus a
                        // blank, " LR ", the LR number plus ". ", " dated ", the date plus ". "
                        // and finally " ~ " and the company name.
                        while (FoundFlag)
                        {
                            string Field = "";
                            // Pos is never -1 here because the loop runs only while the remainder
                            // contains "@". After the Substring calls, the remainder always starts
                            // with "@".
                            int Pos = SMSDescription.IndexOf("@");

                            Field = SMSDescription.Substring(0, Pos);
                            SMSText = SMSText + Field;
                            SMSDescription = SMSDescription.Substring(Pos);

                            // Because the remainder starts with "@", PosBlank is never 0. A value
                            // of -1 means the token is the last word of the template, with no
                            // blank after it.
                            int PosBlank = SMSDescription.IndexOf(" ");
                            if (PosBlank > 0)
                            {
                                Field = SMSDescription.Substring(0, PosBlank);

                                // A recognised token is replaced by its invoice value, and the
                                // remainder is cut at the blank. The remainder therefore still
                                // begins with that blank, which the next pass copies as literal
                                // text.
                                if (Field == "@trana")
                                {
                                    SMSText = SMSText + oInvoice[i].TransportName__IM_Transport.ToString() + " ";
                                    SMSDescription = SMSDescription.Substring(PosBlank);
                                }
                                else if (Field == "@L.R.No.")
                                {
                                    SMSText = SMSText + oInvoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    SMSDescription = SMSDescription.Substring(PosBlank);
                                }
                                else if (Field == "@LRDate.")
                                {
                                    // The LR date is written as day, month and two-digit year
                                    // separated by hyphens, so a date in March of some year
                                    // becomes something like 07-03-24.
                                    SMSText = SMSText + oInvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SMSDescription = SMSDescription.Substring(PosBlank);
                                }

                                // The leading blank matters here: just after a replacement, a
                                // final "@Cmpname." remains as " @Cmpname.", so this test catches
                                // it in the same pass and ends the loop by emptying the remainder.
                                if (SMSDescription == " @Cmpname.")
                                {
                                    SMSDescription = "";
                                    SMSText = SMSText + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // This branch is reached when the token is the last word. Only an
                                // exact "@Cmpname." is replaced here; any other last token is
                                // copied by the test below.
                                if (SMSDescription == "@Cmpname.")
                                {
                                    SMSDescription = "";
                                    SMSText = SMSText + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // After a replacement the remainder begins with a blank, so this test
                            // is true only when the token at the front matched none of the cases
                            // above.
                            if (SMSDescription.StartsWith("@"))
                            {
                                SMSText = SMSText + (PosBlank > 0 ? SMSDescription.Substring(0, PosBlank) : SMSDescription);
                                SMSDescription = PosBlank > 0 ? SMSDescription.Substring(PosBlank) : "";
                            }

                            // The loop ends when no "@" is left in the unread part of the
                            // template. A token that matches none of the cases above is
                            // copied as it stands.
                            FoundFlag = SMSDescription.Contains("@");

                        }

                        // The invoice number is passed along only to name the csv file that
                        // records the send.
                        Send_Message(SMSText, Number, oInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                // SmsFlag is still false here, because every path that sets it to true returns at
                // once.
                return SmsFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning true on an exception makes the caller stop sending the remaining
                // templates.
                return true;
            }
        }

        public Boolean sendSMS_Due(string SMSDesc)
        {
            try
            {
                Boolean SmsFlag = false;
                int TotRow = dataGridView1.Rows.Count;

                string SelInvNo = "";
                int j = 0;
                // The selection of checked rows, the empty-selection exit and the comma list work
                // exactly as in sendSMS_LRNo.
                for (int i = 0; i < TotRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long iInvId = 0;
                        iInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        SelInvNo = SelInvNo + iInvId.ToString() + ",";
                        j = j + 1;
                    }
                }
                if (j > 0)
                {
                    SelInvNo = SelInvNo.Substring(0, SelInvNo.Length - 1);
                }
                else
                {
                    SelInvNo = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> oAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelInvNo != "")
                {
                    // The same reader as in sendSMS_LRNo is used, so invoices and accounts are
                    // again matched by position.
                    oInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oAccount, SelInvNo);
                    for (int i = 0; i < oInvoice.Count; i++)
                    {
                        string SMSDescription = SMSDesc;
                        string SMSText = SMSDesc;
                        string SMSDesc1 = "";
                        string Number = "";

                        if (oAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && oAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = oAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        if (Number == "")
                        {
                            // A missing customer number stops the run with true, leaving the
                            // earlier invoices already sent.
                            MessageBox.Show("Enter Customer Number First");
                            SmsFlag = true;
                            return true;
                        }

                        bool FoundFlag = SMSText.Contains("@");
                        if (!FoundFlag)
                        {
                            // With no "@" in the template, the output is the template itself.
                            SMSDesc1 = SMSText;
                        }
                        int Count = 0;
                        while (FoundFlag)
                        {
                            string Field = "";
                            int Pos = SMSText.IndexOf("@");

                            Field = SMSText.Substring(0, Pos);
                            SMSDesc1 = SMSDesc1 + Field;
                            SMSText = SMSText.Substring(Pos);

                            // As in sendSMS_LRNo, PosBlank is -1 only for a final token and is
                            // never 0.
                            int PosBlank = SMSText.IndexOf(" ");
                            if (PosBlank > 0)
                            {
                                Field = SMSText.Substring(0, PosBlank);
                                // The tokens are compared case-sensitively. For "Bill @Invno of
                                // @invamt @Cmpname." with prefix A and number 105, the output
                                // begins "Bill A-105 ", then " of ", then the amount and a blank.
                                if (Field == "@Invno")
                                {
                                    SMSDesc1 = SMSDesc1 + oInvoice[i].Prefix__IM_Prefix + "-" + oInvoice[i].InvNo__IM_InvNo.ToString() + " ";
                                    SMSText = SMSText.Substring(PosBlank);
                                }
                                else if (Field == "@Invdate")
                                {
                                    // Unlike the other tokens, the date gets no trailing blank.
                                    // The remainder keeps its own leading blank, so a single blank
                                    // follows the date.
                                    SMSDesc1 = SMSDesc1 + oInvoice[i].Date__IM_Date.ToString("dd-MM-yy");
                                    SMSText = SMSText.Substring(PosBlank);
                                }
                                else if (Field == "@invamt")
                                {
                                    SMSDesc1 = SMSDesc1 + oInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSText = SMSText.Substring(PosBlank);
                                }

                                // This compares without a leading blank, so it never matches right
                                // after a replacement. A following "@Cmpname." is handled on the
                                // next pass: its blank is copied as literal text and the else
                                // branch then matches the bare token.
                                if (SMSText == "@Cmpname.")
                                {
                                    SMSText = "";
                                    SMSDesc1 = SMSDesc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMSText == "@Cmpname.")
                                {
                                    SMSText = "";
                                    SMSDesc1 = SMSDesc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // A token not handled above is copied as it stands.
                            if (SMSText.StartsWith("@"))
                            {
                                SMSDesc1 = SMSDesc1 + (PosBlank > 0 ? SMSText.Substring(0, PosBlank) : SMSText);
                                SMSText = PosBlank > 0 ? SMSText.Substring(PosBlank) : "";
                            }

                            FoundFlag = SMSText.Contains("@");

                        }


                        // The assembled text in SMSDesc1 is what gets sent, not SMSText, which is
                        // empty or left over by then.
                        Send_Message(SMSDesc1, Number, oInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return SmsFlag;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        public Boolean sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                Boolean SmsFlag = false;
                int TotRow = dataGridView1.Rows.Count;

                string SelInvNo = "";
                int j = 0;
                for (int i = 0; i < TotRow; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long iInvId = 0;
                        iInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        SelInvNo = SelInvNo + iInvId.ToString() + ",";
                        j = j + 1;
                    }
                }
                if (j > 0)
                {
                    SelInvNo = SelInvNo.Substring(0, SelInvNo.Length - 1);
                }
                else
                {
                    SelInvNo = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> oAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelInvNo != "")
                {
                    // The agent reader fills oAccount through ref, and the loop again pairs the
                    // two lists by index.
                    oInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref oAccount, SelInvNo);
                    for (int i = 0; i < oInvoice.Count; i++)
                    {
                        string SMSDescription = SMSDesc;
                        string SMSText = "";
                        string Number = "";

                        if (oAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && oAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = oAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        if (Number == "")
                        {
                            // Stops on the first invoice whose paired account has no number;
                            // earlier messages have already gone out.
                            MessageBox.Show("Enter Agent Number First");
                            SmsFlag = true;
                            return true;
                        }

                        bool FoundFlag = SMSDescription.Contains("@");
                        if (!FoundFlag)
                        {
                            SMSText = SMSDescription;
                        }
                        int Count = 0;
                        while (FoundFlag)
                        {
                            string Field = "";
                            int Pos = SMSDescription.IndexOf("@");

                            Field = SMSDescription.Substring(0, Pos);
                            SMSText = SMSText + Field;
                            SMSDescription = SMSDescription.Substring(Pos);



                            int PosBlank = SMSDescription.IndexOf(" ");
                            if (PosBlank > 0)
                            {
                                Field = SMSDescription.Substring(0, PosBlank);
                                // @CustName is tested in its own if statement. When it matches,
                                // Field still holds "@CustName", so the chain of tests that
                                // follows finds no match and the remainder is cut only once.
                                if (Field == "@CustName")
                                {
                                    SMSText = SMSText + oInvoice[i].CustName.ToString() + " ";
                                    SMSDescription = SMSDescription.Substring(PosBlank);
                                }
                                if (Field == "@trana")
                                {
                                    SMSText = SMSText + oInvoice[i].TransportName__IM_Transport.ToString() + " ";
                                    SMSDescription = SMSDescription.Substring(PosBlank);
                                }
                                else if (Field == "@L.R.No.")
                                {
                                    SMSText = SMSText + oInvoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    SMSDescription = SMSDescription.Substring(PosBlank);
                                }
                                else if (Field == "@LRDate.")
                                {
                                    SMSText = SMSText + oInvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SMSDescription = SMSDescription.Substring(PosBlank);
                                }

                                // A final company token right after a replacement still carries
                                // its leading blank, hence the " @Cmpname." form.
                                if (SMSDescription == " @Cmpname.")
                                {
                                    SMSDescription = "";
                                    SMSText = SMSText + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMSDescription == "@Cmpname.")
                                {
                                    SMSDescription = "";
                                    SMSText = SMSText + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // A token not handled above is copied as it stands.
                            if (SMSDescription.StartsWith("@"))
                            {
                                SMSText = SMSText + (PosBlank > 0 ? SMSDescription.Substring(0, PosBlank) : SMSDescription);
                                SMSDescription = PosBlank > 0 ? SMSDescription.Substring(PosBlank) : "";
                            }

                            FoundFlag = SMSDescription.Contains("@");

                        }

                        // The customer name, transport and LR values all come from the invoice at
                        // the same index as the account whose number is used.
                        Send_Message(SMSText, Number, oInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return SmsFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }


        public Boolean sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
                Boolean SmsFlag = false;
                int TotRow = dataGridView1.Rows.Count;

                string SelInvNo = "";
                int j = 0;
                for (int i = 0; i < TotRow; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long iInvId = 0;
                        iInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        SelInvNo = SelInvNo + iInvId.ToString() + ",";
                        j = j + 1;
                    }
                }
                if (j > 0)
                {
                    SelInvNo = SelInvNo.Substring(0, SelInvNo.Length - 1);
                }
                else
                {
                    SelInvNo = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> oAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelInvNo != "")
                {
                    // Invoices and accounts come from the agent reader and are paired by index, as
                    // in sendSMS_LRNo_Agent.
                    oInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref oAccount, SelInvNo);
                    for (int i = 0; i < oInvoice.Count; i++)
                    {
                        string SMSDescription = SMSDesc;
                        string SMSDesc1 = SMSDesc;
                        string SMSText = "";
                        string Number = "";

                        if (oAccount[i].AccDetails.CtMob1__AD_CtMob1 != null && oAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = oAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }

                        if (Number == "")
                        {
                            // Any invoice whose paired account lacks a number ends the run here
                            // with true.
                            MessageBox.Show("Enter Agent  Number First");
                            SmsFlag = true;
                            return true;
                        }

                        bool FoundFlag = SMSDesc1.Contains("@");
                        if (!FoundFlag)
                        {
                            // Without any "@", the template is sent as it stands.
                            SMSText = SMSDesc1;
                        }
                        int Count = 0;
                        while (FoundFlag)
                        {
                            string Field = "";
                            int Pos = SMSDesc1.IndexOf("@");

                            Field = SMSDesc1.Substring(0, Pos);
                            SMSText = SMSText + Field;
                            SMSDesc1 = SMSDesc1.Substring(Pos);

                            // PosBlank is -1 only when the token is the last word of the remaining
                            // template.
                            int PosBlank = SMSDesc1.IndexOf(" ");
                            if (PosBlank > 0)
                            {
                                Field = SMSDesc1.Substring(0, PosBlank);
                                if (Field == "@Invno")
                                {
                                    SMSText = SMSText + oInvoice[i].Prefix__IM_Prefix + "-" + oInvoice[i].InvNo__IM_InvNo.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(PosBlank);
                                }
                                else if (Field == "@Invdate")
                                {
                                    SMSText = SMSText + oInvoice[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    SMSDesc1 = SMSDesc1.Substring(PosBlank);
                                }
                                else if (Field == "@CustName")
                                {
                                    SMSText = SMSText + oInvoice[i].CustName.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(PosBlank);
                                }
                                else if (Field == "@invamt")
                                {
                                    SMSText = SMSText + oInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(PosBlank);
                                }

                                // Without a leading blank this test fails right after a
                                // replacement. The company token is picked up on the next pass
                                // through the else branch instead.
                                if (SMSDesc1 == "@Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    SMSText = SMSText + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMSDesc1 == "@Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    SMSText = SMSText + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // A token not handled above is copied as it stands.
                            if (SMSDesc1.StartsWith("@"))
                            {
                                SMSText = SMSText + (PosBlank > 0 ? SMSDesc1.Substring(0, PosBlank) : SMSDesc1);
                                SMSDesc1 = PosBlank > 0 ? SMSDesc1.Substring(PosBlank) : "";
                            }

                            FoundFlag = SMSDesc1.Contains("@");

                        }

                        // SMSText now holds the filled template for this invoice.
                        Send_Message(SMSText, Number, oInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return SmsFlag;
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
        /// Sends one message and, on an exact "OK" result, records it as a csv line.
        /// Program.oGlobal.smsFlag picks the channel: "D" uses the port, baud and time settings,
        /// "G" a gateway with user id and password, and "W" a user name and password. Any other
        /// flag value leaves FinalRes empty, so nothing is sent or saved.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string Status = "";
            string FinalRes = "";

            //Send SMS
            if (Program.oGlobal.smsFlag == "D")
            {
                // The port, baud and time values are passed straight through from the global
                // settings to the sender.
                FinalRes = Weldano.sms.SendSMS(
                     Program.oGlobal.Port,
                     Program.oGlobal.Baud,
                     Program.oGlobal.Time,
                     Desc,
                     Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                //Common Function For GateWay
                FinalRes = Weldano.sms.SendSMS_GateWay(
                 Number,
                 Desc,
                 Program.oGlobal.smsUserId,
                 Program.oGlobal.smsPassword);

                // The length check keeps Substring(0, 2) from throwing on a reply shorter than two
                // characters; such a reply leaves Status empty.
                if (FinalRes.Length > 1)
                {
                    Status = FinalRes.Substring(0, 2);
                }

                if (Status == "OK")
                {
                    // Only the gateway channel shows its result. A reply starting with "OK" shows
                    // just "OK", and any other reply is shown in full.
                    MessageBox.Show(Status);
                }
                else
                {
                    MessageBox.Show(FinalRes);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                // The "D" and "W" channels show nothing, so their outcome is visible only through
                // the saved csv file.
                FinalRes = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord,
               Desc, Number);
            }

            //Save in SMS\Outbox folder
            if (FinalRes == "OK")
            {
                //Check SMS Folder
                string SMSPath = AppDomain.CurrentDomain.BaseDirectory;
                // The SMS folder and then its Outbox subfolder are each created only when missing,
                // so folders that already exist are left alone.
                if (!Directory.Exists(SMSPath + @"\SMS"))
                {
                    Directory.CreateDirectory(SMSPath + @"\SMS");
                }
                if (!Directory.Exists(SMSPath + @"\SMS\Outbox"))
                {
                    Directory.CreateDirectory(SMSPath + @"\SMS\Outbox");
                }

                //Save as csv file
                string textdate = "";
                // The timestamp has the form yyyyMMdd_HHmmss. DateTime.Now is read once, so all
                // parts come from the same instant.
                DateTime dtNow = DateTime.Now;
                // Each part except the year is padded to two digits: a month of 3 becomes "03" and
                // a second of 7 becomes "07", so every stamp has the same length.
                textdate = dtNow.Year +
                dtNow.Date.Month.ToString("00") +
                dtNow.Date.Day.ToString("00") + "_" +
                dtNow.Hour.ToString("00") +
                dtNow.Minute.ToString("00") +
                dtNow.Second.ToString("00");
                // The file name is <CmpCode>_<timestamp>_<InvNo>.csv. Two sends for the same
                // invoice within the same second share a name, and FileMode.Append adds to the
                // earlier file.
                string filename = SMSPath + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + textdate + "_" + InvNo + ".csv";
                // FileMode.Append creates the file when it does not exist and otherwise writes
                // after its current end.
                FileStream o = new FileStream(filename, FileMode.Append, FileAccess.Write);
                StreamWriter w = new StreamWriter(o);
                // Each send adds one line of the form "number,message text". The message text is
                // not quoted, so any commas in it become extra fields.
                Desc = Number + "," + Desc;
                w.WriteLine(Desc);
                // Closing the writer flushes its buffer and closes the underlying FileStream as
                // well.
                w.Close();
            }
        }
        /// <summary>
        /// Opens the frmsmsNew dialog for the customer of the first checked row, then sends the
        /// templates the dialog returns. It sends the customer group first, then the agent group,
        /// then the self group, and stops at the first send that returns true.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oDGVR = new DataGridViewRow();
                oDGVR = dataGridView1.CurrentRow;
                intRow = oDGVR.Index;

                // The handler exits at once when the current row has no IM_Id value.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }

                ABM_6.Forms.Invoice.frmsmsNew frmNew = new ABM_6.Forms.Invoice.frmsmsNew();

                Boolean SmsFlag = false;
                long CustId = 0;
                // The loop stops one row before the end and takes IM_CustId from the first checked
                // row only. Because of the break, the CustId == 0 test is always true when it is
                // reached.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (CustId == 0)
                        {
                            CustId = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }

                    }
                }


                // CustId stays 0 when no row above the last is checked, and the dialog receives
                // that 0.
                frmNew.CustId = CustId;
                frmNew.ShowDialog();
                // objAcc is a form field, so the account chosen in the dialog stays available to
                // other members of the form after this call.
                objAcc = frmNew.ObjAcc;
                // Send 1 : SMS , 2 : WhatsApp
                if (1 == (frmNew.ReturnSMSType))   
                {
                    // The three item arrays decide how many templates from each description array
                    // are sent: customer, self and agent.
                    string[] oItems = frmNew.Item;
                    string[] oSItems = frmNew.ItemS;
                    string[] oAItems = frmNew.ItemA;


                    string[] oSMSDesc = frmNew.SMSDescription;
                    string[] oSMSDescSelf = frmNew.SMSDescriptionSelf;
                    string[] oSMSAgent = frmNew.SMSAgentDescriptionAgent;

                    if (oItems != null && oItems.Length > 0)
                    {
                        // oSMSDesc is indexed with the length of oItems, so the description array
                        // must be at least as long as the item array.
                        for (int i = 0; i < oItems.Length; i++)
                        {
                            // Each call sends one template to all checked invoices. The second
                            // argument "C", "A" or "S" names the group, and a true result ends the
                            // handler without the final "OK" box.
                            SmsFlag = sendSMS(oSMSDesc[i], "C");

                            if (SmsFlag)
                            {
                                return;
                            }
                        }

                    }

                    if (oAItems != null && oAItems.Length > 0)
                    {
                        for (int i = 0; i < oAItems.Length; i++)
                        {
                            // Agent templates are sent only after every customer template returned
                            // false.
                            SmsFlag = sendSMS(oSMSAgent[i], "A");

                            if (SmsFlag)
                            {
                                return;
                            }

                        }

                    }

                    if (oSItems != null && oSItems.Length > 0)
                    {
                        for (int i = 0; i < oSItems.Length; i++)
                        {
                            // Self templates come last, after both earlier groups finished without
                            // a stop.
                            SmsFlag = sendSMS(oSMSDescSelf[i], "S");

                            if (SmsFlag)
                            {
                                return;
                            }

                        }
                    }

                    // Reached only when no group returned true, including the case where every
                    // array was null or empty.
                    MessageBox.Show("OK");

                }
                else
                {
                    // Any ReturnSMSType other than 1 takes this branch. It passes the whole
                    // description and item arrays to sendSMS_WhatsApp in a single call.
                    string[] oItems = frmNew.Item;
                    string[] oSMSDesc = frmNew.SMSDescription;

                    if (oSMSDesc != null && oSMSDesc.Length > 0)
                    {
                        SmsFlag = sendSMS_WhatsApp(oSMSDesc, oItems, "C");

                        if (SmsFlag)
                        {
                            return;
                        }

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

        #endregion combobox


        private void cmbsendSMS_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // As with the cash/credit combo, the grid is rebuilt only while FilterFlag is "T".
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
        /// Saves the value of grid column 35 for one invoice through Update_challan_RcvdFlag and
        /// then refreshes the grid. When CurrentRowFlag is "T", the invoice comes from the checked
        /// rows; otherwise it comes from the current row.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {   int i=0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    int SelRow = 0;

                    // GvId is filled by this call. The branch goes on only when SelRow comes back
                    // as exactly 1, and it does not set intRow, so column 35 is read from the row
                    // index the intRow field already holds.
                    Get_Selected_Invoices(ref SelRow, ref GvId);
                    if (SelRow > 1 || SelRow==0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                     
                            // On a wrong selection count, every check box is cleared by setting
                            // column 0 to 0, so the user must tick exactly one row again.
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
                    {
                        return;
                    }
                    // The last grid row is rejected as well as a missing current row, so only rows
                    // before the last can be updated this way.
                    if ((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }

                    intRow = dataGridView1.CurrentRow.Index;
                    // A null IM_Id in the current row makes ToString throw, and the catch below
                    // reports it.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                }

                // Column 35 is read by position, so moving or adding grid columns changes which
                // value is saved.
                string RcvdFlag = dataGridView1[35, intRow].Value.ToString();

                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdFlag);
                MessageBox.Show("Record Update Successfully");
                // The grid is refreshed only after the update call returned without throwing.
                Update_FillGV();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits and backspace, plus a single hyphen. Once the box text contains "-",
        /// further hyphens are refused.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
               if(txtInvoiceNo.Text.Contains("-"))
               {
                   if (((e.KeyChar < '0' || e.KeyChar > '9')) && e.KeyChar != (char)8)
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
                   // The hyphen is allowed only while the current text has none, so "12-" can be
                   // typed but "12-3-" cannot.
                   if (((e.KeyChar < '0' || e.KeyChar > '9')) && e.KeyChar != (char)8 && e.KeyChar != '-')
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
                // The tooltip is set again on each hover; SetToolTip replaces the earlier text for
                // the same control.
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
        /// Sets the agent commission percentage on every checked invoice, after confirmation, and
        /// copies the new value into grid column 11 for the visible checked rows.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oDGVR = new DataGridViewRow();
                oDGVR = dataGridView1.CurrentRow;
                intRow = oDGVR.Index;
                // An empty box or exactly "0" is refused. Text such as "0.0" passes this test.
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text=="0")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string selectedInvoice = "";
                int iSelInvCount = 0;
                // This overload returns the selected invoices as a string and their count through
                // the ref argument; a count of zero or less stops the update.
                selectedInvoice = Get_Selected_Invoices(ref iSelInvCount);

                if (iSelInvCount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        double AgentComm = 0;
                        AgentComm =Convert.ToDouble( txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(selectedInvoice,AgentComm);
                        MessageBox.Show("Update Record Saved Successfully .");

                        // As in btnSMSSeviceNew_Click, the last grid row is not visited.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    // Column 11 is set by position. Hidden checked rows are
                                    // updated in the data but keep their old value on screen.
                                    dataGridView1[11, i].Value = txtAgnetCommPer.Text.ToString();
                                }

                            }
                        }
                        // Resetting the box to "0" means the next click is refused until a new
                        // percentage is typed.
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
                if (((e.KeyChar < '0' || e.KeyChar > '9')) && e.KeyChar != (char)8 && e.KeyChar != '.')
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

     
    }
}
