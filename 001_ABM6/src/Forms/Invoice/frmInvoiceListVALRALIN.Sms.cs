/*
 * Sends SMS texts for the invoices ticked in dataGridView1, and handles the form's other grid
 * actions: the received-flag update, agent commission percent and generation, key filtering and
 * grid refills. btnSMSSeviceNew_Click gets template kinds and texts from the frmsms dialog and
 * calls one of four senders per template. Each sender collects the ticked IDs, loads invoices with
 * their paired accounts, fills the "@" placeholders and passes each text to Send_Message.
 * Send_Message picks a channel by smsFlag and writes a CSV record for any send that returns "OK".
 * A true return from a sender ends the whole run. Handlers share the intRow, GvId and LogMessage
 * fields and fixed grid column positions.
 */
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceListVALRALIN : Form
    {

        public bool sendSMS_LRNo(string SMSDesc)                // For  Customer
        {
            // Any exception below is shown and logged, and it becomes a true return, so the caller
            // also skips its remaining templates.
            try
            {
                // CheckFlag is only set right before a return of true, so the value returned at
                // the end of the method is false.
                bool CheckFlag = false;
                int RCount = dataGridView1.Rows.Count;
                String snos = "";
                int Count = 0;
                // Scans every grid row. Column 0 holds the tick and column 2 holds the invoice ID.
                // Convert.ToBoolean returns false for a null cell value, so an unset tick counts
                // as unticked.
                for (int i = 0; i < RCount; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long A;
                        A = 0;
                        // The ID cell of a ticked row must hold a whole number, or this line
                        // throws and the catch takes over. Example: ticked IDs 12 and 15 build
                        // "12,15,", and the trim below turns it into "12,15".
                        A = long.Parse(dataGridView1[2, i].Value.ToString());
                        snos = snos + A.ToString() + ",";
                        Count = Count + 1;
                    }
                }
                // Each counted ID appended one trailing comma, so when Count > 0 the last
                // character removed is always that comma.
                if (Count > 0)
                {
                    snos = snos.Substring(0, snos.Length - 1);
                }
                else
                {
                    // With nothing ticked the method returns true. This also makes
                    // btnSMSSeviceNew_Click skip its later templates.
                    snos = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                // Both lists are replaced by the data-layer call below. lstaccount is filled
                // through the ref parameter.
                List<ABM6_Account.Account> lstaccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                // snos is always non-empty here, because the empty case has already returned.
                if (snos != "")
                {
                    // The loop pairs lstaccount[i] with lstInvoice[i]. The call must therefore
                    // fill the accounts in the same order as the invoices, with at least as many
                    // entries.
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstaccount, snos);
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        // Each invoice starts from the untouched template. messagedis is consumed
                        // from the left while messageToSend is built up.
                        string messagedis = SMSDesc;
                        string messageToSend = "";
                        string AccNumber = "";
                        // The number is read from the account's CtMob1. Null and empty both leave
                        // AccNumber empty.
                        if (lstaccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstaccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            AccNumber = lstaccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // A missing number stops the batch at this invoice. Invoices earlier in
                        // the list have already been sent, and the true return also cancels the
                        // caller's remaining templates.
                        if (AccNumber == "")
                        {
                            System.Windows.Forms.MessageBox.Show("Enter Customer Number First");
                            CheckFlag = true; return true;
                        }

                        // Worked example: the template "LR @L.R.No. @Cmpname." with LR number 123
                        // first copies "LR ", then replaces the token with "123. ". That leaves "
                        // @Cmpname.", which matches the spaced tag check and yields "LR 123.  ~ "
                        // followed by the company name.
                        bool Found = messagedis.Contains("@");
                        while (Found == true)
                        {
                            string word = "";
                            // Each pass takes the literal text up to the next "@" and then one
                            // token up to the next space. The loop runs only while an "@" is left,
                            // so IndexOf finds one.
                            int index = messagedis.IndexOf("@");
                            word = messagedis.Substring(0, index);
                            messageToSend = messageToSend + word;
                            // After this cut messagedis always starts with "@". The space search
                            // below therefore returns either -1 or a value of at least 1, never 0.
                            messagedis = messagedis.Substring(index);


                            // The token ends at the first space after the "@". A placeholder at
                            // the very end with no trailing space is only recognised when it is
                            // exactly "@Cmpname.". Any other token is copied as it stands below.
                            int index1 = messagedis.IndexOf(" ");
                            if (index1 > 0)
                            {
                                word = messagedis.Substring(0, index1);

                                // Tokens match exactly and case-sensitively, including their dots.
                                // "@LRNo", "@Trana" or "@trana," are not replaced.
                                if (word == "@trana")
                                {
                                    // After a replacement the remainder is kept from index1, so it
                                    // starts with the template's own space. The value is then
                                    // followed by the space added here plus that template space.
                                    messageToSend = messageToSend + lstInvoice[i].TransportName__IM_Transport.ToString() + " ";
                                    messagedis = messagedis.Substring(index1);
                                }
                                else if (word == "@L.R.No.")
                                {
                                    // The token's own final dot is consumed with it, and ". " is
                                    // appended after the number instead.
                                    messageToSend = messageToSend + lstInvoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    messagedis = messagedis.Substring(index1);
                                }
                                else if (word == "@LRDate.")
                                {
                                    // The date is written as two-digit day, month and year
                                    // separated by hyphens, using the current culture's calendar.
                                    messageToSend = messageToSend + lstInvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    messagedis = messagedis.Substring(index1);
                                }
                                // Right after a token is replaced, the remainder begins with a
                                // space. That is why the company tag is matched here as "
                                // @Cmpname." with the space. An unknown token is copied as it
                                // stands below.
                                if (messagedis == " @Cmpname.")
                                {
                                    // Clearing messagedis ends the loop, because no "@" remains.
                                    // None of the tag text reaches the output; the company name
                                    // comes after " ~ ".
                                    messagedis = "";
                                    messageToSend = messageToSend + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // This branch is reached when the remainder has no space after the
                                // "@", when the token ends the template. Only an exact
                                // "@Cmpname." is replaced here.
                                if (messagedis == "@Cmpname.")
                                {
                                    messagedis = "";
                                    messageToSend = messageToSend + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // A token that was not replaced still heads the remainder. Without
                            // copying it out and cutting it off here, the next pass would find the
                            // same "@" and the loop would never advance. With no space left,
                            // TagEnd takes the whole remainder, which then ends up empty.
                            if (messagedis.StartsWith("@"))
                            {
                                int TagEnd = index1 > 0 ? index1 : messagedis.Length;
                                messageToSend = messageToSend + messagedis.Substring(0, TagEnd);
                                messagedis = messagedis.Substring(TagEnd);
                            }
                            // The loop stops when no "@" is left. Text after the last placeholder
                            // is added once the loop ends.
                            Found = messagedis.Contains("@");
                        }
                        messageToSend = messageToSend + messagedis;
                        // The invoice number is passed only to name the log file that Send_Message
                        // writes.
                        Send_Message(messageToSend, AccNumber, lstInvoice[i].InvNo__IM_InvNo.ToString());

                    }


                }

                // This is reached only after every loaded invoice was handed to Send_Message. A
                // failed send does not change this result.
                return CheckFlag;
            }
            catch (Exception ex)
            {
                // The log line reads "Err ~ <form name> ~  <method>()  :   <message> Source :
                // <source>". It is shown to the user first and then written to the exception log.
                // Every handler in this file uses the same pattern.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
            finally
            {

            }
        }

        public bool sendSMS_Due(string SMSDesc)                     // For Customer
        {
            try
            {
                bool CheckFlag = false;
                int RCount = dataGridView1.Rows.Count;
                String snos = "";
                int Count = 0;
                for (int i = 0; i < RCount; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long A;
                        A = 0;
                        A = long.Parse(dataGridView1[2, i].Value.ToString());
                        snos = snos + A.ToString() + ",";
                        Count = Count + 1;
                    }
                }
                if (Count > 0)
                {
                    snos = snos.Substring(0, snos.Length - 1);
                }
                else
                {
                    snos = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> lstaccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (snos != "")
                {
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstaccount, snos);
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {

                        // Msg plays the role that messageToSend has in the L.R. senders.
                        string messagedis = SMSDesc;
                        string AccNumber = "";
                        string Msg = "";
                        if (lstaccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstaccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            AccNumber = lstaccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (AccNumber == "")
                        {
                            System.Windows.Forms.MessageBox.Show("Enter Customer Number First");
                            CheckFlag = true; return true;
                        }

                        bool Found = messagedis.Contains("@");
                        while (Found == true)
                        {
                            string word = "";
                            // The loop condition guarantees an "@" is present, so index is never
                            // -1 here.
                            int index = messagedis.IndexOf("@");
                            word = messagedis.Substring(0, index);
                            Msg += word;
                            messagedis = messagedis.Substring(index);
                            int index1 = messagedis.IndexOf(" ");

                            if (index1 > 0)
                            {
                                word = messagedis.Substring(0, index1);

                                if (word == "@Invno")
                                {
                                    Msg = Msg + lstInvoice[i].Prefix__IM_Prefix + "-" + lstInvoice[i].InvNo__IM_InvNo.ToString()+" ";
                                    messagedis = messagedis.Substring(index1);
                                }
                                else if (word == "@Invdate")
                                {
                                    // The date is appended with no trailing space. The space kept
                                    // at the start of the remainder separates it from the text
                                    // that follows.
                                    Msg += lstInvoice[i].Date__IM_Date.ToString("dd-MM-yy");
                                    messagedis = messagedis.Substring(index1);
                                }
                                else if (word == "@invamt")
                                {
                                    Msg = Msg + lstInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    messagedis = messagedis.Substring(index1);
                                }
                                // Here the tag is compared without a leading space, but a
                                // remainder left after a replacement starts with a space, so it
                                // does not match on this pass. Trace "due @invamt @Cmpname." with
                                // amount 100: the first pass leaves " @Cmpname.". The next pass
                                // copies " " and then matches in the else branch, giving "due 100
                                // ~ " plus the company name.
                                if (messagedis == "@Cmpname.")
                                {
                                    messagedis = "";
                                    Msg = Msg + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // Reached when no space follows the "@". Only an exact "@Cmpname."
                                // is replaced; any other trailing token is copied below as it
                                // stands.
                                if (messagedis == "@Cmpname.")
                                {
                                    messagedis = "";
                                    Msg = Msg + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // As in sendSMS_LRNo, copying and cutting off an unmatched token is
                            // what makes each pass shorten messagedis.
                            if (messagedis.StartsWith("@"))
                            {
                                int TagEnd = index1 > 0 ? index1 : messagedis.Length;
                                Msg = Msg + messagedis.Substring(0, TagEnd);
                                messagedis = messagedis.Substring(TagEnd);
                            }
                            Found = messagedis.Contains("@");
                        }
                        // Text after the last "@" is added here, together with anything left when
                        // the loop ended.
                        Msg = Msg + messagedis;
                        Send_Message(Msg, AccNumber, lstInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return CheckFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_LRNo_Agent(string SMSDesc)              // For Agent
        {
            try
            {
                bool CheckFlag = false;
                int RCount = dataGridView1.Rows.Count;
                String snos = "";
                int Count = 0;
                for (int i = 0; i < RCount; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long A;
                        A = 0;
                        A = long.Parse(dataGridView1[2, i].Value.ToString());
                        snos = snos + A.ToString() + ",";
                        Count = Count + 1;
                    }
                }
                if (Count > 0)
                {
                    snos = snos.Substring(0, snos.Length - 1);
                }
                else
                {
                    snos = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> lstaccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (snos != "")
                {
                    // The returned accounts are again paired with the invoices by index. Their
                    // CtMob1 is the number each text is sent to.
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstaccount, snos);
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        string messagedis = SMSDesc;
                        string messageToSend = "";
                        string AccNumber = "";
                        if (lstaccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstaccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            AccNumber = lstaccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // A missing agent number stops the run in the same way as a missing
                        // customer number, after any earlier invoices in this list were sent.
                        if (AccNumber == "")
                        {
                            System.Windows.Forms.MessageBox.Show("Enter Agent Number First");
                            CheckFlag = true; return true;
                        }

                        bool Found = messagedis.Contains("@");
                        while (Found == true)
                        {
                            string word = "";
                            int index = messagedis.IndexOf("@");
                            word = messagedis.Substring(0, index);
                            messageToSend = messageToSend + word;
                            messagedis = messagedis.Substring(index);


                            int index1 = messagedis.IndexOf(" ");
                            if (index1 > 0)
                            {
                                word = messagedis.Substring(0, index1);
                                // @CustName has its own if. After it matches, word still equals
                                // "@CustName", so none of the following else-if tokens can also
                                // match on the same pass.
                                if (word == "@CustName")
                                {
                                    messageToSend = messageToSend + lstInvoice[i].CustName.ToString() + " ";
                                    messagedis = messagedis.Substring(index1);
                                }
                                if (word == "@trana")
                                {
                                    messageToSend = messageToSend + lstInvoice[i].TransportName__IM_Transport.ToString() + " ";
                                    messagedis = messagedis.Substring(index1);
                                }
                                else if (word == "@L.R.No.")
                                {
                                    messageToSend = messageToSend + lstInvoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    messagedis = messagedis.Substring(index1);
                                }
                                else if (word == "@LRDate.")
                                {
                                    messageToSend = messageToSend + lstInvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    messagedis = messagedis.Substring(index1);
                                }
                                // Same spaced company-tag match as in sendSMS_LRNo. It only
                                // catches the tag right after a replaced token.
                                if (messagedis == " @Cmpname.")
                                {
                                    messagedis = "";
                                    messageToSend = messageToSend + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (messagedis == "@Cmpname.")
                                {
                                    messagedis = "";
                                    messageToSend = messageToSend + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Copies an unmatched token, including an unknown "@" word, out of the
                            // remainder so the loop moves on.
                            if (messagedis.StartsWith("@"))
                            {
                                int TagEnd = index1 > 0 ? index1 : messagedis.Length;
                                messageToSend = messageToSend + messagedis.Substring(0, TagEnd);
                                messagedis = messagedis.Substring(TagEnd);
                            }
                            Found = messagedis.Contains("@");
                        }
                        messageToSend = messageToSend + messagedis;
                        Send_Message(messageToSend, AccNumber, lstInvoice[i].InvNo__IM_InvNo.ToString());

                    }


                }

                return CheckFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
            finally
            {

            }
        }

        public bool sendSMS_Due_Agent(string SMSDesc)                     // For Agent
        {
            try
            {
                bool CheckFlag = false;
                int RCount = dataGridView1.Rows.Count;
                String snos = "";
                int Count = 0;
                for (int i = 0; i < RCount; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long A;
                        A = 0;
                        A = long.Parse(dataGridView1[2, i].Value.ToString());
                        snos = snos + A.ToString() + ",";
                        Count = Count + 1;
                    }
                }
                if (Count > 0)
                {
                    snos = snos.Substring(0, snos.Length - 1);
                }
                else
                {
                    snos = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> lstaccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (snos != "")
                {
                    // Uses the agent lookup, so the numbers texted are those of the accounts it
                    // returns, paired with the invoices by index.
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstaccount, snos);
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {

                        string messagedis = SMSDesc;
                        string AccNumber = "";
                        string Msg = "";
                        if (lstaccount[i].AccDetails.CtMob1__AD_CtMob1 != null && lstaccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            AccNumber = lstaccount[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (AccNumber == "")
                        {
                            System.Windows.Forms.MessageBox.Show("Enter Agent  Number First");
                            CheckFlag = true; return true;
                        }

                        bool Found = messagedis.Contains("@");
                        while (Found == true)
                        {
                            string word = "";
                            int index = messagedis.IndexOf("@");
                            word = messagedis.Substring(0, index);
                            Msg += word;
                            messagedis = messagedis.Substring(index);
                            int index1 = messagedis.IndexOf(" ");

                            if (index1 > 0)
                            {
                                word = messagedis.Substring(0, index1);

                                if (word == "@Invno")
                                {
                                    Msg = Msg + lstInvoice[i].Prefix__IM_Prefix + "-" + lstInvoice[i].InvNo__IM_InvNo.ToString()+" ";
                                    messagedis = messagedis.Substring(index1);
                                }
                                else if (word == "@Invdate")
                                {
                                    // The extra space here, plus the template space kept in the
                                    // remainder, puts two spaces after the date.
                                    Msg = Msg + lstInvoice[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    messagedis = messagedis.Substring(index1);
                                }
                                else if (word == "@CustName")
                                {
                                    Msg = Msg + lstInvoice[i].CustName.ToString() + " ";
                                    messagedis = messagedis.Substring(index1);
                                }
                                else if (word == "@invamt")
                                {
                                    Msg = Msg + lstInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    messagedis = messagedis.Substring(index1);
                                }
                                // Compared without a leading space, as in sendSMS_Due. A tag that
                                // directly follows a replaced token is picked up on the next pass
                                // instead.
                                if (messagedis == "@Cmpname.")
                                {
                                    messagedis = "";
                                    Msg = Msg + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (messagedis == "@Cmpname.")
                                {
                                    messagedis = "";
                                    Msg = Msg + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Unmatched tokens are copied out here so each pass shortens
                            // messagedis.
                            if (messagedis.StartsWith("@"))
                            {
                                int TagEnd = index1 > 0 ? index1 : messagedis.Length;
                                Msg = Msg + messagedis.Substring(0, TagEnd);
                                messagedis = messagedis.Substring(TagEnd);
                            }
                            Found = messagedis.Contains("@");
                        }
                        Msg = Msg + messagedis;
                        Send_Message(Msg, AccNumber, lstInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return CheckFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Sends Desc to Number over the channel chosen by Program.oGlobal.smsFlag. When the
        /// channel returns exactly "OK", it writes a one-line CSV record under SMS\Outbox in the
        /// program folder. A flag other than "D", "G" or "W" leaves result empty, so nothing is
        /// sent or logged. InvNo is used only in the file name.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string result="";

            // The "D" branch passes the port, baud and time settings. Its result is not shown to
            // the user.
            if (Program.oGlobal.smsFlag == "D")
            {
                result = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                // The gateway branch passes number, text, user id and password, and it is the only
                // branch that shows its outcome in a popup.
                result = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                string mystring = "";
                // The length check keeps Substring(0, 2) from throwing on a result of zero or one
                // character. In that case mystring stays empty and the full result is shown.
                if (result.Length > 1)
                {
                    // Shows a popup for every gateway send, with either its status or the full
                    // response. A batch of many invoices therefore raises one popup per text.
                    mystring = result.Substring(0, 2);

                }
                if (mystring == "OK")
                {
                    System.Windows.Forms.MessageBox.Show(mystring);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(result);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                result = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }

            // The record is written only when result equals "OK" exactly. A gateway reply that
            // only starts with "OK" passes the popup check above but is not logged here.
            if (result == "OK")
            {
                // BaseDirectory is the folder the program was loaded from. The SMS and Outbox
                // folders are created under it on first use.
                string p = AppDomain.CurrentDomain.BaseDirectory;

                //create folder
                if (!System.IO.Directory.Exists(p + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(p + "\\SMS");
                }
                if (!System.IO.Directory.Exists(p + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(p + "\\SMS\\Outbox");
                }
                //for record log
                string datetimename = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The name is the company code, the stamp and the invoice number. Two sends for
                // the same invoice within one second get the same file name.
                string smsFile = p + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + datetimename + "_" + InvNo + ".csv";

                // FileMode.Create replaces an existing file with the same name, so a same-second
                // repeat overwrites the earlier record.
                FileStream fsLog = new FileStream(smsFile, FileMode.Create, FileAccess.Write);
                StreamWriter stwrLog = new StreamWriter(fsLog);

                // The single line holds the number, a comma, then the text as sent.
                Desc = Number + "," + Desc;
                stwrLog.WriteLine(Desc);

                // Close flushes the writer and closes the underlying FileStream.
                stwrLog.Close();
            }
        }

        /// <summary>
        /// Runs the SMS flow. frmsms supplies the template kinds and texts, customer templates are
        /// sent first and agent templates second, and each kind is paired with the text at the same
        /// index. Every sender rescans the ticked rows, so each template goes to the same
        /// selection.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // Only the current row's ID cell is checked here. The senders use the ticked rows,
                // not the current row.
                if (dataGridView1[2, intRow].Value == null)
                {
                    return;
                }
                string[] lst = null;
                string[] lstdesc = null;
                string[] lstA = null;
                string[] lstAdesc = null;
                frmsms frmsms = new frmsms();
                bool Flag = false;
                // ShowDialog blocks until frmsms closes, so its arrays are read only after the
                // user has chosen.
                frmsms.ShowDialog();
                lst = frmsms.Item;
                lstdesc = frmsms.SMSDescription;
                lstA = frmsms.ItemA;
                lstAdesc = frmsms.SMSAgentDescriptionAgent;

                // A null or empty kind list skips that group. Kinds other than "L.R." and "Due"
                // are ignored, and lstdesc must be at least as long as lst.
                if (lst != null && lst.Length > 0)
                {
                    for (int i = 0; i < lst.Length; i++)
                    {
                        if (lst[i] == "L.R.")
                        {
                            Flag = sendSMS_LRNo(lstdesc[i]);
                            // A true result means nothing was ticked, a number was missing or the
                            // sender hit an exception. Returning here also skips every agent
                            // template.
                            if (Flag == true) { return; }

                        }
                        else if (lst[i] == "Due")
                        {
                            Flag = sendSMS_Due(lstdesc[i]);
                            if (Flag == true) { return; }
                        }

                    }
                }
                // Agent templates run only after all customer templates have finished without a
                // stop.
                if (lstA != null && lstA.Length > 0)
                {
                    for (int i = 0; i < lstA.Length; i++)
                    {
                        if (lstA[i] == "L.R.")
                        {
                            Flag = sendSMS_LRNo_Agent(lstAdesc[i]);
                            if (Flag == true) { return; }

                        }
                        else if (lstA[i] == "Due")
                        {
                            // Any true result from an agent sender ends the run at that template.
                            Flag = sendSMS_Due_Agent(lstAdesc[i]);
                            if (Flag == true) { return; }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {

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
                // The grid is reloaded on this change only when FilterFlag is "T". Other values
                // leave it as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                // With CurrentRowFlag "T" the record must be the single ticked row. Otherwise the
                // current row is used.
                int CountCheck = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices fills CountCheck and GvId through its ref parameters.
                    Get_Selected_Invoices(ref CountCheck, ref GvId);
                    if (CountCheck > 1 || CountCheck == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // On a count other than one, every tick is cleared and focus returns to
                        // column 0 of the current row.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
                    // The last row of the grid is not accepted, and the handler returns without
                    // updating.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Column 35 holds the row's current received flag, which is passed as read to
                // Update_challan_RcvdFlag. Afterwards only that row is reloaded by
                // Update_Fill_GridView.
                string strRecvFlag = dataGridView1[35, intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, strRecvFlag);
                MessageBox.Show("Record Update Successfully");
                Update_Fill_GridView(GvId, intRow);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits and backspace (char 8) are always accepted, and "-" only while the box
                // has none. Example: after "12" a "-" is accepted; after "12-" a second "-" is
                // refused. Handled = true drops the key.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar != 8) && ((e.KeyChar < '0') || (e.KeyChar > '9')))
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
                    if ((e.KeyChar != 8) && ((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '-'))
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // SetToolTip replaces the button's tip text, so repeated hovers keep one tip.
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// After a Yes confirmation, saves the percentage from txtAgnetCommPer for every ticked
        /// invoice, then copies it into grid column 11 without reloading the grid.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // Only an empty box or exactly "0" is refused here. Values such as "0.0" or "00"
                // pass this check.
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                {
                    System.Windows.Forms.MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                String snos = "";
                int Count = 0;
                // Get_Selected_Invoices returns the ticked IDs, which are passed on to
                // Update_AgentComm, and sets Count.
                snos = Get_Selected_Invoices(ref Count);
                if (!(Count > 0))
                {
                    System.Windows.Forms.MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        double dblagentcpa = 0;
                        dblagentcpa = System.Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(snos, dblagentcpa);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // The bound Rows.Count - 2 leaves out the last grid row. Only ticked,
                        // visible rows get the box text, written as typed rather than as the
                        // parsed number.
                        for (int i = 0; i <= (dataGridView1.Rows.Count - 1) - 1; i++)
                        {
                            if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if ((dataGridView1.Rows[i].Visible == true))
                                {
                                    dataGridView1[11, i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // The box is reset to "0", so clicking again without a new value is
                        // refused by the check above.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }
                return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Accepts digits, backspace and ".", with no limit on how many dots are typed.
                if ((e.KeyChar != 8) && ((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After a Yes confirmation, opens frmAgentcommNew for the ticked, paid invoices of the
        /// agent chosen in alstagent.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // SelId 0 means no agent is chosen in the filter, so no commission form is opened.
                if (alstagent.SelId == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Filter by any agent First",
                        "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.alstagent.Focus();
                    return;
                }
                String snos = "";
                int Count = 0;
                Boolean UnPaidFlag = false;
                // Get_Selected_PaidInvoices returns the ticked IDs, sets Count and raises
                // UnPaidFlag. One unpaid record among them rejects the whole selection.
                snos = Get_Selected_PaidInvoices(ref Count, ref UnPaidFlag);
                int snoslength = snos.Length;
                if (!(Count > 0))
                {
                    System.Windows.Forms.MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (UnPaidFlag == true)
                {
                    System.Windows.Forms.MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        UpdateAFlag = "F";
                        frmAgentcommNew frm = new frmAgentcommNew();
                        // The new form receives DirectFlag "T", the comma list of ticked IDs and
                        // the chosen agent's id before it is shown.
                        frm.DirectFlag = "T";
                        frm.strChallanId = snos;
                        frm.AgentId = alstagent.SelId;
                        frm.MdiParent = MdiParent;
                        // Show opens the form as a non-modal child of this form's MDI parent. This
                        // handler returns at once and does not refresh the grid.
                        frm.Show();

                        break;
                    case DialogResult.No:
                        break;
                }
                return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads the grid through FillGV_ByRadioButton, and reports and logs errors like
                // the other handlers.
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                // Makes the same call as rdall_Click. Errors are reported and logged in the same
                // way.
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
