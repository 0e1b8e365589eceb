/*
 * Sends SMS text for the invoices ticked in dataGridView1, and handles a few of the invoice list's
 * other events and print actions. Each of the four send methods follows the same steps. It
 * collects column 2 of the ticked rows into a comma-separated list and loads the invoices and
 * their accounts through Program.ObjInvoiceDL. It then fills the "@" placeholders of the template
 * once per invoice and hands the text, the account's CtMob1 number and the invoice number to
 * Send_Message. Send_Message picks a channel from Program.oGlobal.smsFlag and, on an "OK" reply,
 * writes a one-line CSV under SMS\Outbox in the application folder. The remaining handlers refill
 * the grid while FilterFlag is "T", restrict key and cell input, open the agent-commission window,
 * and print two reports. Each handler catches its own exceptions, shows them and writes them to
 * the log.
 */
namespace ABM_6.Forms.Invoice
{
    using Excel = Microsoft.Office.Interop.Excel;

    using ObbeNix;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using ABM6_Invoice.Defination;
    using Weldano;

    public partial class frmListInvoiceAMI : Form
    {
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
               
                // blnVal is set to true only just before a return true, so reaching the final
                // return always gives false.
                bool blnVal = false;
                
                // Every grid row is scanned, including the last row and any row a search has
                // hidden. Only the tick in column 0 decides whether a row is used, and a null tick
                // cell counts as unticked because Convert.ToBoolean returns false for null.
                int rowscount = dataGridView1.Rows.Count;
                string CustCode = "";
                int RecordSelected = 0;
                int k = 0;
                long InvNo;
                for (k = 0; k < rowscount; k++)
                {
                    
                    if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                    {
                        InvNo = 0;
                        // Column 2 must hold a whole number. long.Parse throws on an empty or
                        // non-numeric cell, which ends the whole send in the catch with true.
                        // Parsing also normalises the text, so a cell of "00125" is listed as 125.
                        InvNo = long.Parse(dataGridView1[2, k].Value.ToString());
                        CustCode = CustCode + InvNo.ToString() + ",";
                        RecordSelected++;
                    }
                }
                // Example: ticked rows holding 101 and 205 build "101,205,". The trailing comma is
                // then cut to give "101,205", the list handed to the data layer.
                if (RecordSelected > 0)
                {
                    CustCode = CustCode.Substring(0, CustCode.Length - 1);
                }
                else
                {
                    CustCode = "";
                    // With no row ticked the user gets a prompt and true comes back without any
                    // data-layer call.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> oUsers = new List<ABM6_Account.Account>();
                List<Invoice> oInv = new List<Invoice>();
                if (CustCode != "")
                {
                    // oUsers is filled through the ref argument alongside the invoices. The loop
                    // reads oUsers[k] for invoice k, so it relies on the call returning one
                    // account per invoice, in the same order.
                    oInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oUsers, CustCode);
                    for (k = 0; k < oInv.Count; k++)
                    {
                        string Message;
                        string Description;
                        // Message holds the part of the template not yet consumed and Description
                        // the text built so far; both restart from SMSDesc for every invoice.
                        Message = SMSDesc;
                        Description = "";
                        string Number;
                        Number = "";
                        // Only CtMob1 is consulted; a null or empty value leaves Number empty.
                        if (oUsers[k].AccDetails.CtMob1__AD_CtMob1 != null && oUsers[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = oUsers[k].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // A missing number stops the batch at this invoice. Invoices before it
                        // have already been sent, those after it are skipped, and the method
                        // returns true.
                        if (Number == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            blnVal = true;
                            return true;
                        }
                        // The do-while runs at least once, which is why a template with no
                        // placeholder still reaches Description.
                        bool blntype = true;
                        do
                        {
                            string Result = "";

                            // Each pass copies the literal text before the next "@" into the
                            // output and then works on the rest, which starts at that "@". The
                            // loop only runs again while an "@" is left; a template with no "@" is
                            // copied whole on the one pass the loop makes.
                            int length = Message.IndexOf("@");
                            if (length < 0) length = Message.Length;
                            Result = Message.Substring(0, length);
                            Description = Description + Result;
                            Message = Message.Substring(length);
                            // A token ends at the next space, so every placeholder except the
                            // trailing company name must be followed by a space. A token that is
                            // not recognised is copied as written.
                            int length1 = Message.IndexOf(" ");
                            if (length1 > 0)
                            {
                                Result = Message.Substring(0, length1);
                                // Example: with SMSDesc "Sent by @trana LR @L.R.No. on @LRDate.
                                // @Cmpname." the first pass copies "Sent by ", matches @trana
                                // (length1 = 6) and leaves " LR @L.R.No. on @LRDate. @Cmpname.".
                                // The next passes copy " LR " and " on " and fill in the number
                                // and the date. After @LRDate. the remainder is exactly "
                                // @Cmpname.", which becomes " ~ " plus the company name and ends
                                // the loop.
                                if (Result == "@trana")
                                {
                                    // The space added here and the space that followed the token
                                    // in the template both reach the output, so the example above
                                    // reads "Sent by <transport>  LR" with two spaces.
                                    Description = Description + oInv[k].TransportName__IM_Transport.ToString() + " ";
                                    Message = Message.Substring(length1);
                                }
                                else if (Result == "@L.R.No.")
                                {
                                    // The dot in "@L.R.No." is consumed as part of the token, so
                                    // the number is followed by an added ". " to keep a full stop
                                    // in the text.
                                    Description = Description + oInv[k].LRNo__IM_LRNo.ToString() + ". ";
                                    Message = Message.Substring(length1);
                                }
                                else if (Result == "@LRDate.")
                                {
                                    // The date is written as two-digit day, month and year
                                    // separated by hyphens.
                                    Description = Description + oInv[k].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    Message = Message.Substring(length1);
                                }
                                // The company name is matched only as the exact remainder "
                                // @Cmpname." with its leading space, and only after another token
                                // has been consumed. Any text after it, or a different spelling, is
                                // copied as written below.
                                if (Message == " @Cmpname.")
                                {
                                    Message = "";
                                    Description = Description + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // This branch is reached when no space follows the current "@", so
                                // the token is the last one. A bare "@Cmpname." as the whole
                                // remainder is replaced here, for example in "Hi @Cmpname.", where
                                // the first pass copies "Hi " and this branch fills the name.
                                if (Message == "@Cmpname.")
                                {
                                    Message = "";
                                    Description = Description + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // The loop repeats only while the unconsumed part still holds an "@".
                            // Text after the last placeholder is added once the loop ends.
                            if (Message.StartsWith("@"))
                            {
                                // length1 is never 0 here because the remainder starts with "@".
                                // An unmatched token is therefore copied up to its ending space,
                                // or copied whole when no space is left, as with a trailing
                                // "@xyz".
                                Description = Description + (length1 > 0 ? Message.Substring(0, length1) : Message);
                                Message = length1 > 0 ? Message.Substring(length1) : "";
                            }
                            // Each pass consumes either a token or the whole remainder, so the
                            // unconsumed text shrinks every time and the loop ends.
                            blntype = Message.Contains("@");
                        } while (blntype);
                        // Plain text after the last placeholder is still in Message when the loop
                        // stops and is added here.
                        Description = Description + Message;

                        // The invoice number is passed along only to name the outbox file that
                        // Send_Message writes on success.
                        Send_Message(Description, Number,oInv[k].InvNo__IM_InvNo.ToString());
                    }
                }
                return blnVal;
            }

            catch (Exception e)
            {
                // The logged line reads "Err ~ <form Name> ~ <method>() : <message> Source :
                // <source>". It is shown, written through objLog, and followed by true, like the
                // other early stops.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                
                return true;
            }
        }
        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool blnVal = false;
                
                int rowscount = dataGridView1.Rows.Count;
                string CustCode = "";
                int RecordSelected = 0;
                int k = 0;
                long InvNo;
                for (k = 0; k < rowscount; k++)
                {
                    // A row counts as selected only when its column 0 cell converts to true; every
                    // row is checked, hidden or not.
                    if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                    {
                        InvNo = 0;
                        // A non-numeric column 2 value throws here and ends the send through the
                        // catch with true.
                        InvNo = long.Parse(dataGridView1[2, k].Value.ToString());
                        CustCode = CustCode + InvNo.ToString() + ",";
                        RecordSelected++;
                    }
                }
                if (RecordSelected > 0)
                {
                    // Trims the trailing comma, e.g. "101,205," becomes "101,205".
                    CustCode = CustCode.Substring(0, CustCode.Length - 1);
                }
                else
                {
                    CustCode = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> oUsers = new List<ABM6_Account.Account>();
                List<Invoice> oInv = new List<Invoice>();
                if (CustCode != "")
                {
                    // oUsers is read with the invoice index k, so the call must return accounts
                    // matching the invoices one-for-one.
                    oInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oUsers, CustCode);
                    for (k = 0; k < oInv.Count; k++)
                    {
                        string Message;
                        Message = SMSDesc;
                        string Description;
                        // Description starts as the full template and is consumed pass by pass,
                        // while Desc collects the output.
                        Description = SMSDesc;
                        string Number;
                        Number = "";
                        string Desc;
                        if (oUsers[k].AccDetails.CtMob1__AD_CtMob1 != null && oUsers[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = oUsers[k].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Number == "")
                        {
                            // A missing number stops the loop here; earlier invoices in the batch
                            // have already been sent.
                            MessageBox.Show("Enter Customer Number First");
                            blnVal = true;
                            return true;
                        }
                        Desc = "";
                        bool blntype = true;
                        do
                        {
                          
                            string Result;

                            Result = "";
                            // This is the same scan as in sendSMS_LRNo: copy the text up to the
                            // next "@", then examine the token that ends at the next space.
                            int length = Description.IndexOf("@");
                            if (length < 0) length = Description.Length;
                            Result = Description.Substring(0, length);
                            Desc = Desc + Result;
                            Description = Description.Substring(length);
                            int length1 = Description.IndexOf(" ");

                            if (length1 > 0)
                            {
                                Result = Description.Substring(0, length1);
                                if (Result == "@Invno")
                                {
                                    // Example: prefix "INV" and number 45 give "INV-45 " with a
                                    // trailing space.
                                    Desc = Desc + oInv[k].Prefix__IM_Prefix + "-" + oInv[k].InvNo__IM_InvNo.ToString() + " ";
                                    Description = Description.Substring(length1);
                                }

                                else if (Result == "@Invdate")
                                {
                                    // Unlike @Invno and @invamt, no space is added after the date.
                                    // The space that ended the token stays at the front of
                                    // Description and is copied on the next pass, so "on @Invdate
                                    // please" reads "on <date> please".
                                    Desc = Desc + oInv[k].Date__IM_Date.ToString("dd-MM-yy");
                                    Description = Description.Substring(length1);
                                }
                                else if (Result == "@invamt")
                                {
                                    // The bill amount uses its default ToString formatting; no
                                    // decimals or currency format are set here.
                                    Desc = Desc + oInv[k].BillAmt__IM_BillAmt.ToString() + " ";
                                    Description = Description.Substring(length1);
                                }

                                // This check has no leading space, unlike " @Cmpname." in
                                // sendSMS_LRNo, so it does not match right after a consumed token.
                                // The space is copied on the next pass, and the else branch then
                                // replaces the bare "@Cmpname.", so the token's added space, the
                                // copied space and the leading space of " ~ " all come before the
                                // tilde.
                                if (Description == "@Cmpname.")
                                {
                                    Description = "";
                                    Desc = Desc + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (Description == "@Cmpname.")
                                {
                                    Description = "";
                                    Desc = Desc + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // An unrecognised token, or one not followed by a space, is copied as
                            // written so the loop can move past it.
                            if (Description.StartsWith("@"))
                            {
                                Desc = Desc + (length1 > 0 ? Description.Substring(0, length1) : Description);
                                Description = length1 > 0 ? Description.Substring(length1) : "";
                            }
                            // The loop repeats while any "@" remains in the unconsumed template.
                            blntype = Description.Contains("@");
                        } while (blntype);
                        // Any plain text after the last placeholder is appended once the loop
                        // ends.
                        Desc = Desc + Description;
                        Send_Message(Desc, Number,oInv[k].InvNo__IM_InvNo.ToString());
                    }
                }
                return blnVal;
            }

            catch (Exception e)
            {
                // Same error path as the other send methods: show, log, return true.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
                return true;
            }
        }
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                
                bool blnVal = false;
                
                int rowscount = dataGridView1.Rows.Count;
                string CustCode = "";
                int RecordSelected = 0;
                int k = 0;
                long InvNo;
                for (k = 0; k < rowscount; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                    {
                        InvNo = 0;
                        // Column 2 of each ticked row is parsed and listed exactly as in the
                        // customer methods.
                        InvNo = long.Parse(dataGridView1[2, k].Value.ToString());
                        CustCode = CustCode + InvNo.ToString() + ",";
                        RecordSelected++;
                    }
                }
                if (RecordSelected > 0)
                {
                    CustCode = CustCode.Substring(0, CustCode.Length - 1);
                }
                else
                {
                    CustCode = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> oUsers = new List<ABM6_Account.Account>();
                List<Invoice> oInv = new List<Invoice>();
                if (CustCode != "")
                {
                    // oUsers is read with the same index as the invoices, so the call must return
                    // one account per invoice, in order.
                    oInv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref oUsers, CustCode);
                    for (k = 0; k < oInv.Count; k++)
                    {
                        string Message;
                        string Description;
                        Message = SMSDesc;
                        Description = "";
                        string Number;
                        Number = "";
                        if (oUsers[k].AccDetails.CtMob1__AD_CtMob1 != null && oUsers[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = oUsers[k].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Number == "")
                        {
                            // The batch stops at the first agent account without a number, and
                            // true is returned.
                            MessageBox.Show("Enter Agent Number First");
                            blnVal = true;
                            return true;
                        }
                        bool blntype = true;
                        do
                        {
                            string Result = "";

                            int length = Message.IndexOf("@");
                            if (length < 0) length = Message.Length;
                            Result = Message.Substring(0, length);
                            Description = Description + Result;
                            Message = Message.Substring(length);
                            int length1 = Message.IndexOf(" ");
                            
                            if (length1 > 0)
                            {
                                Result = Message.Substring(0, length1);
                                // @CustName is tested in a separate if ahead of the else-if chain.
                                // After it matches, Result still holds "@CustName", so none of the
                                // later tests match on the same pass, and the next token waits for
                                // the next pass.
                                if (Result == "@CustName")
                                {
                                    // The customer name is followed by an added space, which
                                    // together with the template's own space gives two.
                                    Description = Description + oInv[k].CustName.ToString() + " ";
                                    Message = Message.Substring(length1);
                                }
                                if (Result == "@trana")
                                {
                                    Description = Description + oInv[k].TransportName__IM_Transport.ToString() + " ";
                                    Message = Message.Substring(length1);
                                }
                                else if (Result == "@L.R.No.")
                                {
                                    Description = Description + oInv[k].LRNo__IM_LRNo.ToString() + ". ";
                                    Message = Message.Substring(length1);
                                }
                                else if (Result == "@LRDate.")
                                {
                                    Description = Description + oInv[k].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    Message = Message.Substring(length1);
                                }
                                // As in sendSMS_LRNo, the company name matches here only as the
                                // exact remainder " @Cmpname." after another token.
                                if (Message == " @Cmpname.")
                                {
                                    Message = "";
                                    Description = Description + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (Message == "@Cmpname.")
                                {
                                    Message = "";
                                    Description = Description + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // An unknown or trailing token is copied as written and consumed, so
                            // every pass makes progress.
                            if (Message.StartsWith("@"))
                            {
                                Description = Description + (length1 > 0 ? Message.Substring(0, length1) : Message);
                                Message = length1 > 0 ? Message.Substring(length1) : "";
                            }
                            blntype = Message.Contains("@");
                        } while (blntype);
                        Description = Description + Message;

                        // Each invoice gets its own message, even when several invoices share an
                        // agent number.
                        Send_Message(Description, Number,oInv[k].InvNo__IM_InvNo.ToString());
                    }
                }
                return blnVal;
            }

            catch (Exception e)
            {
                // Errors are shown, logged and answered with true.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {

                bool blnVal = false;

                int rowscount = dataGridView1.Rows.Count;
                string CustCode = "";
                int RecordSelected = 0;
                int k = 0;
                long InvNo;
                for (k = 0; k < rowscount; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                    {
                        InvNo = 0;
                        // A non-numeric column 2 value throws here and is handled by the catch,
                        // which returns true.
                        InvNo = long.Parse(dataGridView1[2, k].Value.ToString());
                        CustCode = CustCode + InvNo.ToString() + ",";
                        RecordSelected++;
                    }
                }
                if (RecordSelected > 0)
                {
                    CustCode = CustCode.Substring(0, CustCode.Length - 1);
                }
                else
                {
                    CustCode = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> oUsers = new List<ABM6_Account.Account>();
                List<Invoice> oInv = new List<Invoice>();
                if (CustCode != "")
                {
                    // The accounts in oUsers are matched to the invoices by position.
                    oInv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref oUsers, CustCode);
                    for (k = 0; k < oInv.Count; k++)
                    {
                        string Message;
                        Message = SMSDesc;
                        string Description;
                        Description = SMSDesc;
                        string Number;
                        Number = "";
                        string Desc;
                        if (oUsers[k].AccDetails.CtMob1__AD_CtMob1 != null && oUsers[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = oUsers[k].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Number == "")
                        {
                            // The first invoice whose agent account has no number ends the batch.
                            MessageBox.Show("Enter Agent  Number First");
                            blnVal = true;
                            return true;
                        }
                        Desc = "";
                        bool blntype = true;
                        do
                        {
                           
                            string Result;

                            Result = "";
                            int length = Description.IndexOf("@");
                            if (length < 0) length = Description.Length;
                            Result = Description.Substring(0, length);
                            Desc = Desc + Result;
                            Description = Description.Substring(length);
                            int length1 = Description.IndexOf(" ");
                            if (length1 > 0)
                            {
                                Result = Description.Substring(0, length1);
                                if (Result == "@Invno")
                                {

                                    // The prefix and number are joined with a hyphen, e.g. "INV"
                                    // and 45 give "INV-45 ".
                                    Desc = Desc + oInv[k].Prefix__IM_Prefix + "-" + oInv[k].InvNo__IM_InvNo.ToString() + " ";
                                    Description = Description.Substring(length1);
                                }

                                else if (Result == "@Invdate")
                                {

                                    Desc = Desc + oInv[k].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    Description = Description.Substring(length1);
                                }
                                else if (Result == "@CustName")
                                {
                                    Desc = Desc + oInv[k].CustName.ToString() + " ";
                                    Description = Description.Substring(length1);
                                }
                                else if (Result == "@invamt")
                                {

                                    Desc = Desc + oInv[k].BillAmt__IM_BillAmt.ToString() + " ";
                                    Description = Description.Substring(length1);
                                }
                                // A bare "@Cmpname." matches here only when no token was consumed
                                // first; otherwise the else branch catches it on the next pass.
                                if (Description == "@Cmpname.")
                                {
                                    Description = "";
                                    Desc = Desc + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            else
                            {
                                if (Description == "@Cmpname.")
                                {
                                    Description = "";
                                    Desc = Desc + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            if (Description.StartsWith("@"))
                            {
                                Desc = Desc + (length1 > 0 ? Description.Substring(0, length1) : Description);
                                Description = length1 > 0 ? Description.Substring(length1) : "";
                            }
                            blntype = Description.Contains("@");
                        } while (blntype);
                        Desc = Desc + Description;

                        // The finished text, the agent's number and the invoice number go to
                        // Send_Message for each invoice in turn.
                        Send_Message(Desc, Number,oInv[k].InvNo__IM_InvNo.ToString());
                    }
                }
                return blnVal;
            }

            catch (Exception e)
            {
                // Same error path as the other send methods: show, log, return true.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;
            }
        }
        /// <summary>
        /// Sends Desc to Number through the channel chosen by Program.oGlobal.smsFlag. "D" passes
        /// the Port, Baud and Time settings, "G" the gateway user id and password, and "W" the user
        /// name and password. Any other flag leaves RetVal empty, so no send call is made and no
        /// file is written. Only a return of exactly "OK" leads to the outbox file below.
        /// </summary>
        public  void Send_Message(string Desc, string Number,string InvNo)
        {
            string RetVal="";
            string status="";
            if (Program.oGlobal.smsFlag == "D")
            {
                RetVal = sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {

                RetVal = sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // Only the gateway path reports to the user. A reply whose first two characters
                // are "OK" shows just "OK", and any other reply is shown in full. A reply shorter
                // than two characters leaves status empty and is also shown as is.
                if (RetVal.Length > 1)
                {
                    status = RetVal.Substring(0, 2);
                }
                if (status == "OK")
                {
                    MessageBox.Show(status);
                }
                else
                {
                    MessageBox.Show(RetVal);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                RetVal = sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }
            // A gateway reply that starts with "OK" but carries more text passes the check above
            // yet fails this exact comparison. It shows OK, but no outbox file is written.
            if (RetVal == "OK")
            {
                string ApplicationPath;

                // BaseDirectory is the folder the application runs from, and the outbox lives
                // under it.
                ApplicationPath = AppDomain.CurrentDomain.BaseDirectory;

                // SMS and its Outbox are each created when missing, as the file below opens in
                // Outbox.
                if (Directory.Exists(ApplicationPath + "\\SMS") == false)
                {
                    Directory.CreateDirectory(ApplicationPath + "\\SMS");

                }
                if (Directory.Exists(ApplicationPath + "\\SMS\\Outbox") == false)
                {
                    Directory.CreateDirectory(ApplicationPath + "\\SMS\\Outbox");
                }

                string str;
                string Filenmae;
                // The stamp is yyyyMMdd_HHmmss from the local clock. The year is written unpadded,
                // and month, day, hour, minute and second are two digits each.
                str = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" +
                    DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // Example: company code 7 and invoice 45 give
                // SMS\Outbox\7_<yyyyMMdd>_<HHmmss>_45.csv under the application folder.
                // FileMode.Create overwrites an existing file, so two successful sends for the
                // same invoice within one second leave only the later file.
                Filenmae = ApplicationPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + str + "_" + InvNo + ".csv";

                FileStream f;
                f = new FileStream(Filenmae, (FileMode.Create), FileAccess.Write);

                StreamWriter s = new StreamWriter(f);

                // The file holds a single line: the number, a comma, then the message text.
                Desc = Number + "," + Desc;
                    s.WriteLine(Desc);
                    // Closing the writer flushes the line and also closes the FileStream beneath
                    // it.
                    s.Close();
             }
        }

    

        
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }
        private void cmbsendSMS_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refills the grid when this selection changes, but only while FilterFlag is "T"; any
        /// other value ignores the change.
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters keys by character code: 48 to 57 are the digits '0' to '9' and 8 is Backspace. A
        /// hyphen is accepted only while the box has none, so "12" accepts '-' but "12-3" refuses a
        /// second one.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    // Once a hyphen is present, only digits and Backspace get through.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    // Without a hyphen yet, digits, Backspace and one '-' are allowed.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && (e.KeyChar != '-'))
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the agent-commission window for the selected invoices after four checks, each of
        /// which stops with a warning. The filter combo must read "Agent", an agent must be chosen
        /// (SelId not 0), and at least one record must be selected. Finally, the ref flag
        /// CheckreadOnlyvalue returned by Get_Selected_PaidInvoices must be false; otherwise the
        /// user is asked to select only paid records.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbFilter.Text != "Agent")
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbFilter.Focus();
                    return;
                }
                if (alstFilter.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstFilter.Focus();
                    return;
                }
                string SelectedRecordForgenerate = "";
                int CountForgenerate = 0;
                bool CheckreadOnlyvalue = false;
                // The returned string becomes the new window's strChallanId, and CountForgenerate
                // receives how many records were picked.
                SelectedRecordForgenerate = Get_Selected_PaidInvoices(ref CountForgenerate, ref CheckreadOnlyvalue);
                if ( CountForgenerate <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (CheckreadOnlyvalue == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult Result;
                // Nothing happens unless the user answers Yes; No just leaves the form as it is.
                Result = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (Result)
                {
                    case DialogResult.Yes:
                        // UpdateAFlag is set to "F" before the window opens. The new form receives
                        // DirectFlag "T", the selection string and the agent id, and is shown as a
                        // child of this form's MDI parent.
                        UpdateAFlag = "F";
                        frmAgentcommNew frm = new frmAgentcommNew();
                        frm.DirectFlag = "T";
                        frm.strChallanId = SelectedRecordForgenerate;
                        frm.AgentId = alstFilter.SelId;
                        frm.MdiParent = this.MdiParent;
                        frm.Show();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints or previews InvoiceListDetail.rpt for the invoices returned by
        /// Get_Selected_Invoices. Afterwards every row and the select-all box are unticked, so the
        /// next action starts with nothing selected.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                string CustName = "";
                DataGridViewRow r = new DataGridViewRow();
                // The current row's index is kept in intRow. With no current row, r is null and
                // reading Index throws, which the catch reports.
                r = dataGridView1.CurrentRow;
                this.intRow = r.Index;
                string InvoiceNumber = "";
                int Countforgeneratedreport = 0;
                InvoiceNumber = Get_Selected_Invoices(ref Countforgeneratedreport);
                if (Countforgeneratedreport <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Delete_rpt_invoice runs before Insert_Data_In_RptInvoice_Details, the same order
                // Print_AgentWiseOutstanding uses, and both finish before the report is printed or
                // shown.
                int Ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Ret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(InvoiceNumber);
                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = "InvoiceListDetail.rpt";
                CustName = "InvoiceListDetail.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                // Direct printing takes a ten-slot parameter array with only the first slot set to
                // MacId, plus a count of 3. Preview passes the same MacId through rpt.item[0].
                string[] abc = new string[10];
                abc[0] = Program.oGlobal.MacId.ToString();
                // The preview box decides the path: unchecked prints straight to the printer with
                // no viewer, checked opens the viewer.
                if (this.chkPrintPreview.Checked  == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(CustName, Program.oGlobal.RptPath, 3, abc);
                    }
                    else if (this.chkPrintPreview.Checked == true)
                    {
                        rpt.item[0] = Program.oGlobal.MacId.ToString();
                        rpt.Show();
                    }

                int i = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int a = 0; a < i; a++)
                {
                    // Setting the tick cell to 0 clears it, since Convert.ToBoolean(0) is false in
                    // the send methods.
                    dataGridView1[0, a].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtSerch_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// The text "type what you looking" acts as an empty-box prompt: it is never searched for,
        /// and it is restored when the box is left empty. Leaving an empty box still runs the
        /// search with empty text first and only then puts the prompt back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref this.dataGridView1, ref this.txtSerch);
                    // The bill total is recalculated right after the search, over the grid as the
                    // search left it.
                    Calculate_BillTotal();
                }

                if (txtSerch.Text.Length.Equals(0))
                {
                    this.txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets only the tick column be edited. The whole grid becomes read-only when the current
        /// cell is outside column 0 or in the last row. Example with 5 rows: cell (column 0, row 2)
        /// is editable, while (column 0, row 4) and (column 3, row 2) are read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCurrentCell = dataGridView1.CurrentCell;
                int NumberofRows = dataGridView1.Rows.Count;
                int column_index = oCurrentCell.ColumnIndex;
                int rowIndex = oCurrentCell.RowIndex;
                if ((column_index != 0) || (rowIndex == (NumberofRows - 1)))
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same rule as the yes/no combo: the grid is refilled only while FilterFlag is "T".
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens AgentWiseOutstanding.rpt in the viewer for the ticked, visible rows. Unlike the
        /// send methods, it leaves out rows hidden by a search and the grid's last row, and passes
        /// column 2 as text without parsing it.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                
                string str = "";
                string str1 = "";
                string str2 = "";
                // Rows.Count - 1 skips the last row, the same row that CellEnter keeps read-only.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            str = dataGridView1[2, i].Value.ToString();
                            string str3 = str + ",";
                            str1 = str1 + str3;
                        }
                    }
                }
                if (str1.Length > 0)
                {
                    // Remove drops the trailing comma, so "101,205," becomes "101,205"; with no
                    // qualifying row the user is prompted and nothing is printed.
                    str2 = str1.Remove(str1.Length - 1, 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }
                // The delete runs before Insert_AgentOutsatnding_In_RptInvoiceNew, and both
                // complete before the viewer opens.
                int num2 = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(str2,"");
                ABM_6.Reports.Master.rptViewerCustomer customer = new ABM_6.Reports.Master.rptViewerCustomer();
                customer.ReportName = "AgentWiseOutstanding.rpt";
                customer.ReportPath = Program.oGlobal.RptPath;
                customer.ParameterFieldCount = 3;
                // The viewer always opens here, because chkPrintPreview is not consulted; MacId
                // goes in as the first item, as in the invoice list print.
                customer.item[0] = Program.oGlobal.MacId.ToString();
                customer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
