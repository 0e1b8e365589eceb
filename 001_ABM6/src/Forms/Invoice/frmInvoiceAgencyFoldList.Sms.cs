/*
 * Sends SMS messages for the invoices checked in the form's grid, and handles several of the
 * form's grid, filter and close events. The four public senders share one flow. Each gathers the
 * IM_Id values of checked rows into a comma list and loads the invoices with their paired customer
 * or agent accounts through Program.ObjInvoiceDL. It then builds a recipient list from up to three
 * flagged contact numbers, expands an '@'-token template for each invoice, and passes the result
 * to Send_Message. Send_Message picks a transport from Program.oGlobal.smsFlag and, when the reply
 * is exactly "OK", writes a one-line CSV copy into an SMS\Outbox folder under the application base
 * directory. The other handlers refill the grid through Fill_InviceGridView, keep every cell
 * except the checkbox column read-only, count the checked rows, and reset shared Program globals
 * when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyFoldList : Form
    {
        /// <summary>
        /// Checked rows are gathered, one record's numbers and template text are resolved per
        /// invoice, and one message is sent per invoice. Returns true when it stops early (nothing
        /// selected, a record with no number, or an exception) and false only after every invoice
        /// has been processed.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            // Everything below runs inside this try, including the data read, each per-invoice
            // send and the file write in Send_Message. Any exception therefore ends the whole
            // batch at that point and reaches the catch.
            try
            {
                // hh is set to true only just before a return that already yields true, so the
                // return after the loop always gives false.
                Boolean hh = false;
                // The row count is read once before the scan. Each pass reads column 0, which is
                // the checkbox, and the IM_Id column of that row.
                int iRow = dataGridView1.Rows.Count;
                String Ids = "";
                int RecCount = 0;
                // Every grid row is scanned. An unchecked or empty checkbox cell converts to
                // false, so the new-row placeholder is not collected.
                for (int i = 0; i < iRow; i++)
                {
                    // Column 0 is the only column that dataGridView1_CellEnter leaves editable, so
                    // it is the one the user ticks.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 id=0 ;
                        // Int64.Parse throws when the IM_Id cell of a checked row is empty or not
                        // numeric. The catch then reports the error before any message is built or
                        // sent.
                        id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Ids becomes a comma list such as "12,40," and the trailing comma is
                        // removed below to give "12,40".
                        Ids = Ids + id.ToString() + ",";
                        // RecCount only decides whether anything was checked. Its value is not
                        // read again after the trim below.
                        RecCount = RecCount + 1;
                    }
                }
                if (RecCount > 0)
                {
                    // Cutting the last character removes the comma written after the final id.
                    // This relies on RecCount > 0, which guarantees at least one "id," pair, so
                    // Ids is never empty here.
                    Ids = Ids.Substring(0, Ids.Length - 1);

                }
                else
                {
                    Ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returns true so the caller treats "nothing selected" as a stop and not as a
                    // completed send.
                    return true;
                }

                // ObjCustomer starts empty and is filled or replaced by the read call through ref.
                // invoice takes the call's return value.
                List<ABM6_Account.Account> ObjCustomer = new List<ABM6_Account.Account>();  
                List<ABM6_Invoice.Defination.Invoice> invoice = new List<ABM6_Invoice.Defination.Invoice>();
                // The empty-selection case has already returned above, so Ids is non-empty
                // whenever this test runs and the branch is always taken.
                if (Ids != "")
                {
                    // The loop below walks the returned invoice list and not the checked rows, so
                    // the number of messages equals invoice.Count.
                    invoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ObjCustomer, Ids);

                    for (int i = 0; i < (invoice.Count); i++)
                    {
                        // Message collects the expanded text, FinalMessage starts as the whole
                        // template and shrinks as pieces are consumed, and Mob collects
                        // recipients. All three are reset for every invoice.
                        string Message = "";
                        string FinalMessage = SMSDesc;
                        string Mob = "";

                        // ObjCustomer is filled through ref by the same read call and is indexed
                        // in step with invoice, so both lists must come back in the same order and
                        // with the same count.
                        if(((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtChk1__AD_CtChk1=='T')
                        {
                            // A number is used only when its flag is 'T' and the value is
                            // non-empty. Up to three numbers are comma-joined, for example
                            // "98xxxxxxx1,98xxxxxxx2".
                            if(((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob1__AD_CtMob1!=null && ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob1__AD_CtMob1.ToString()!="")
                            {
                                // The first number starts the list with no comma. The second and
                                // third numbers add a comma only when Mob already holds a number.
                                Mob=((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        // Each flag is compared with the char 'T'. Any other value skips that
                        // number even when the number itself is filled in.
                        if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2 != null && ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                // Checking Mob first keeps a leading comma out of the list when
                                // the first number was skipped. For example, only the second
                                // number set gives "98xxxxxxx2" and not ",98xxxxxxx2".
                                if (Mob != "")
                                {
                                    Mob = Mob + "," + ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                                else
                                {
                                    Mob = ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }
                        }
                        // The third number follows the same rule, so the list keeps the order one,
                        // two, three among the numbers that pass.
                        if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3 != null && ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (Mob != "")
                                {
                                    Mob = Mob + "," + ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    Mob = ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }
                        // This returns immediately, so invoices earlier in the list have already
                        // been sent and later ones are not attempted.
                        if (Mob == "")
                        {
                            // Unlike the empty-selection box, this box has no caption or icon.
                            MessageBox.Show("Enter Customer Number First");
                            // hh is set here, but the next line returns true directly.
                            hh = true;
                            return true;
                        }
                        // Template expansion. Literal text before each '@' is trimmed and
                        // appended, and the token up to the next space is replaced. For example,
                        // "Dear @CustName sent by @trana via @L.R.No @Cmpname." becomes "Dear" +
                        // CustName, then "sentby" + TransportName + " ", and so on. Trimming
                        // removes the spaces around literal text, so the only spacing comes from
                        // substitutions that append a trailing space.
                        bool bl = true;
                        // The body runs at least once. Each pass consumes the literal text up to
                        // the next '@' and then one token.
                        while (bl)
                        {
                            string Ext = "";
                            // The first pass assumes the template contains '@'. If it has none,
                            // IndexOf returns -1, Substring throws, and the catch reports the
                            // error.
                            int p = FinalMessage.IndexOf("@");
                            // Ext first holds the literal text before the '@'. It is reused for
                            // the token once the template has been cut at that point.
                            Ext = FinalMessage.Substring(0, p);
                            Message = Message + Ext.Trim();
                            // FinalMessage now begins with '@', so IndexOf(" ") below is never 0.
                            // It is either -1, when no space follows the token, or the token's
                            // length.
                            FinalMessage = FinalMessage.Substring(p);
                            int st = FinalMessage.IndexOf(" ");
                            // st > 0 means a space ends the token. st == -1 means the token runs
                            // to the end of the remaining template.
                            if (st > 0)
                            {
                                // The token is everything from '@' up to but not including the
                                // space, for example "@CustName" taken from "@CustName sent by".
                                Ext = FinalMessage.Substring(0, st);
                                // Tokens are matched by exact, case-sensitive comparison. "@Trana"
                                // or "@trana," does not match and falls through to the default
                                // branch.
                                if (Ext == "@trana")
                                {
                                    // Here only @trana appends a trailing space. The other data
                                    // tokens in this method add none, so literal text after them
                                    // is joined directly.
                                    Message = Message + invoice[i].TransportName__IM_Transport.ToString() + " ";
                                    // Substring(st) keeps the space after the token, so the next
                                    // pass sees text such as " sent by @L.R.No". Its literal part
                                    // is then trimmed.
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@L.R.No")
                                {
                                    // The receipt number is appended bare. Any separation from the
                                    // following literal text would have to come from the template.
                                    Message = Message + invoice[i].LRNo__IM_LRNo.ToString();
                                    FinalMessage = FinalMessage.Substring(st);                                    
                                }
                                else if (Ext == "@LRDate")
                                {
                                    // The "dd-MM-yy" format gives a two-digit day, month and year
                                    // joined by hyphens.
                                    Message = Message + invoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@Agent")
                                {
                                    // This is the invoice's AgentName field, read the same way in
                                    // the customer and agent variants.
                                    Message = Message + invoice[i].AgentName.ToString();
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@CustName")
                                {
                                    Message = Message + invoice[i].CustName.ToString();
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@SuppName")
                                {
                                    Message = Message + invoice[i].SuppName.ToString();
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@#")
                                {
                                    // "@#" inserts Environment.NewLine. Like every token, it is
                                    // recognised here only when a space follows it.
                                    Message = Message + System.Environment.NewLine;
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else
                                {
                                    // An unknown token is copied as written, '@' included, so a
                                    // misspelt token appears literally in the sent text.
                                    Message = Message + Ext;
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                // After a token is cut at its space, the remainder keeps its
                                // leading space, so the company-name tail is matched here as "
                                // @Cmpname.". It must be the last text in the template, including
                                // the full stop.
                                if (FinalMessage == " @Cmpname.")
                                {
                                    // Clearing FinalMessage ends the loop, because Contains("@")
                                    // on an empty string is false.
                                    FinalMessage = "";
                                    // The company name is appended after " ~ ", so the full stop
                                    // written in "@Cmpname." never reaches the message.
                                    Message = Message + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // Reached when no space follows the '@', for example when literal
                                // text directly precedes "@Cmpname." at the end.
                                if (FinalMessage == "@Cmpname.")
                                {
                                    FinalMessage = "";
                                    // Same company-name tail as above, reached when the token has
                                    // no following space.
                                    Message = Message + " ~ " + Program.CmpName.ToString();
                                }
                                else
                                {
                                    // The rest of the template, '@' included, is appended
                                    // unchanged, and clearing FinalMessage ends the loop.
                                    Message = Message + FinalMessage;
                                    FinalMessage = "";
                                }
                            }
                            // The loop ends once no '@' remains. Any text after the last token is
                            // not appended.
                            bl = FinalMessage.Contains("@");
                        }
                        // Each invoice is sent separately, even when two invoices belong to the
                        // same account.
                        Send_Message(Message, Mob, invoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                // Reached only after Send_Message has been called for every returned invoice with
                // no early return, so the value is false.
                return hh;
            }           
            catch(Exception ex)
            {
                // Errors are shown, written to the exception log, and reported as true (stopped).
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // LogMessage is a form field shared by the handlers. Its text reads "Err ~ " +
                // form name + " ~  " + method name + "()" followed by the exception message and
                // source.
                MessageBox.Show(LogMessage);
                // MessageBox.Show blocks until the box is closed, so the log entry is written only
                // after the user dismisses it.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning true here matches the early returns, so the return value alone does
                // not tell an error from an empty selection.
                return true;
            }
        }
        /// <summary>
        /// Same flow as sendSMS_LRNo, but the template uses invoice-number, date and amount tokens.
        /// Here Mob holds the message text and number holds the recipients.
        /// </summary>
        public bool sendSMS_Due(string SMSDesc)
        {
            // As in sendSMS_LRNo, a throw anywhere in the batch, including inside Send_Message,
            // skips the remaining invoices.
            try
            {
                Boolean hh = false;
                // The selection scan and the comma-list trim below are the same as in
                // sendSMS_LRNo.
                int iRow = dataGridView1.Rows.Count;
                String Ids = "";
                int RecCount = 0;
                for (int i = 0; i < iRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 id = 0;
                        // A checked row whose IM_Id cell cannot be parsed sends the method to the
                        // catch before anything is read or sent.
                        id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        Ids = Ids + id.ToString() + ",";
                        RecCount = RecCount + 1;
                    }
                }
                if (RecCount > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);

                }
                else
                {
                    Ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // true signals that nothing was selected.
                    return true;
                }

                List<ABM6_Account.Account> ObjCustomer = new List<ABM6_Account.Account>();  
                List<ABM6_Invoice.Defination.Invoice> invoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (Ids != "")
                {
                    // This uses the same customer read as sendSMS_LRNo, so ObjCustomer[i] must
                    // belong to invoice[i], and both lists must be the same length.
                    invoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ObjCustomer, Ids);

                    for (int i = 0; i < (invoice.Count); i++)
                    {
                        string FinalMessage = SMSDesc;
                        string Mob = "";
                        // number gathers the recipients under the same flag and non-empty rules as
                        // before. Mob starts empty and receives the message text.
                        string number = "";

                        if(((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtChk1__AD_CtChk1=='T')
                        {
                            if(((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob1__AD_CtMob1!=null && ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob1__AD_CtMob1.ToString()!="")
                            {
                                // The first flagged, non-empty number starts the recipient list.
                                number=((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2 != null && ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                if (number != "")
                                {
                                    // Numbers are comma-joined with no spaces.
                                    number = number + "," + ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                                else
                                {
                                    number = ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }
                        }
                        if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3 != null && ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (number != "")
                                {
                                    number = number + "," + ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    number = ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }
                        // Returning here leaves invoices before index i already passed to
                        // Send_Message and skips the rest.
                        if (number == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            hh = true;
                            return true;
                        }
                        // The loop builds the message into Mob. Recipients are in number.
                        bool bl = true;
                        // Worked example: "Bill @Invno dated @Invdate @Cmpname." Pass 1 appends
                        // "Bill" and then the reference plus a space. Pass 2 appends "dated" and
                        // the date, leaving " @Cmpname.". Pass 3 trims " " to nothing and matches
                        // "@Cmpname.". The result is "Bill" + ref + " dated" + date + " ~ " +
                        // company.
                        while (bl)
                        {
                            string Ext = "";
                            // A template with no '@' makes p equal -1, and Substring then throws
                            // into the catch, as in the transport variant.
                            int p = FinalMessage.IndexOf("@");
                            Ext = FinalMessage.Substring(0, p);
                            // Trimming drops spaces at both ends of each literal piece, so "Bill "
                            // and the reference that follows are joined with no space.
                            Mob = Mob + Ext.Trim();
                            FinalMessage = FinalMessage.Substring(p);
                            int st = FinalMessage.IndexOf(" ");
                            if (st > 0)
                            {
                                Ext = FinalMessage.Substring(0, st);
                                // The @Invno token is filled from CustRefNo__IM_CustRefNo.
                                // InvNo__IM_InvNo is used only to name the outbox file in
                                // Send_Message.
                                if (Ext == "@Invno")
                                {
                                    Mob = Mob + invoice[i].CustRefNo__IM_CustRefNo.ToString() + " ";
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@Invdate")
                                {
                                    // No trailing space is added after the date, unlike @Invno,
                                    // @invamt, @Agent and @SuppName in this method.
                                    Mob = Mob + invoice[i].Date__IM_Date.ToString("dd-MM-yy");
                                    FinalMessage = FinalMessage.Substring(st);                                    
                                }
                                else if (Ext == "@invamt")
                                {
                                    // The amount uses the field's default ToString with no format
                                    // string.
                                    Mob = Mob + invoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@Agent")
                                {
                                    Mob = Mob + invoice[i].AgentName.ToString() + " ";
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@CustName")
                                {
                                    // Like @Invdate, @CustName adds no trailing space here.
                                    Mob = Mob + invoice[i].CustName.ToString();
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@SuppName")
                                {
                                    Mob = Mob + invoice[i].SuppName.ToString()+ " ";
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@#")
                                {
                                    // "@#" must also be followed by a space to be matched as a
                                    // token.
                                    Mob = Mob + System.Environment.NewLine;
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else
                                {
                                    // Unknown tokens are copied with their '@', and processing
                                    // moves on to the text after the space.
                                    Mob = Mob + Ext;
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                // Unlike the transport-receipt variant, this compares without a
                                // leading space. A " @Cmpname." tail left after a token therefore
                                // stays in the text, and the next pass handles it through the
                                // literal-text step.
                                if (FinalMessage == "@Cmpname.")
                                {
                                    FinalMessage = "";
                                    Mob = Mob + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // This branch is reached when the remaining template has no space
                                // after its '@', which is always the case for a final "@Cmpname.".
                                if (FinalMessage == "@Cmpname.")
                                {
                                    FinalMessage = "";
                                    Mob = Mob + " ~ " + Program.CmpName.ToString();
                                }
                                else
                                {
                                    // Any other space-less remainder is appended as it stands, and
                                    // the loop ends.
                                    Mob = Mob + FinalMessage;
                                    FinalMessage = "";
                                }
                            } 
                            bl = FinalMessage.Contains("@");
                        }
                        // Mob, holding the message text, goes in as Desc and number goes in as
                        // Number, matching Send_Message's parameter order.
                        Send_Message(Mob, number, invoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                // false here means Send_Message was called for every invoice returned by the read.
                return hh;
            }           
            catch(Exception ex)
            {
                // The error text carries this method's name through reflection, so the log shows
                // which sender failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Agent version of sendSMS_LRNo. Records come from ReadAll_SelectedAgentName, so the
        /// contact numbers belong to the agent account.
        /// </summary>
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            // The flow and return values are the same as sendSMS_LRNo. Only the read call and the
            // missing-number prompt differ.
            try
            {
                Boolean hh = false;
                int iRow = dataGridView1.Rows.Count;
                String Ids = "";
                int RecCount = 0;
                // The selection scan is unchanged. Checked rows become a comma list of IM_Id
                // values.
                for (int i = 0; i < iRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 id = 0;
                        id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        Ids = Ids + id.ToString() + ",";
                        RecCount = RecCount + 1;
                    }
                }
                if (RecCount > 0)
                {
                    // Trimming the trailing comma again relies on at least one id having been
                    // appended.
                    Ids = Ids.Substring(0, Ids.Length - 1);

                }
                else
                {
                    Ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> ObjCustomer = new List<ABM6_Account.Account>();  
                List<ABM6_Invoice.Defination.Invoice> invoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (Ids != "")
                {
                    // ReadAll_SelectedAgentName fills ObjCustomer through ref with the accounts
                    // whose flags and numbers are read below. Each ObjCustomer[i] must line up
                    // with invoice[i].
                    invoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref ObjCustomer, Ids);

                    for (int i = 0; i < (invoice.Count); i++)
                    {
                        string Message = "";
                        string FinalMessage = SMSDesc;
                        string Mob = "";

                        // Contact flags and numbers are read from the account's AccDetails,
                        // exactly as in the customer variant.
                        if(((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtChk1__AD_CtChk1=='T')
                        {
                            if(((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob1__AD_CtMob1!=null && ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob1__AD_CtMob1.ToString()!="")
                            {
                                Mob=((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2 != null && ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                if (Mob != "")
                                {
                                    Mob = Mob + "," + ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                                else
                                {
                                    Mob = ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }
                        }
                        if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3 != null && ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (Mob != "")
                                {
                                    Mob = Mob + "," + ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    Mob = ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }
                        // No flagged, non-empty agent number stops the batch at this invoice.
                        if (Mob == "")
                        {
                            // The prompt names the agent, since the numbers here come from the
                            // agent account.
                            MessageBox.Show("Enter Agent Number First");
                            hh = true;
                            return true;
                        }
                        bool bl = true;
                        // Template expansion matches sendSMS_LRNo: the same tokens, the same
                        // spacing and the same " @Cmpname." tail check after a token.
                        while (bl)
                        {
                            string Ext = "";
                            int p = FinalMessage.IndexOf("@");
                            Ext = FinalMessage.Substring(0, p);
                            Message = Message + Ext.Trim();
                            FinalMessage = FinalMessage.Substring(p);
                            int st = FinalMessage.IndexOf(" ");
                            if (st > 0)
                            {
                                Ext = FinalMessage.Substring(0, st);
                                if (Ext == "@trana")
                                {
                                    // @trana is again the only data token here that appends a
                                    // trailing space.
                                    Message = Message + invoice[i].TransportName__IM_Transport.ToString() + " ";
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@L.R.No")
                                {
                                    Message = Message + invoice[i].LRNo__IM_LRNo.ToString();
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@LRDate")
                                {
                                    Message = Message + invoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@Agent")
                                {
                                    Message = Message + invoice[i].AgentName.ToString();
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@CustName")
                                {
                                    Message = Message + invoice[i].CustName.ToString();
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@SuppName")
                                {
                                    Message = Message + invoice[i].SuppName.ToString();
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@#")
                                {
                                    Message = Message + System.Environment.NewLine;
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else
                                {
                                    Message = Message + Ext;
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                // The leading space in this comparison matches the remainder left
                                // after a token, because Substring(st) keeps the space.
                                if (FinalMessage == " @Cmpname.")
                                {
                                    FinalMessage = "";
                                    Message = Message + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (FinalMessage == "@Cmpname.")
                                {
                                    FinalMessage = "";
                                    Message = Message + " ~ " + Program.CmpName.ToString();
                                }
                                else
                                {
                                    Message = Message + FinalMessage;
                                    FinalMessage = "";
                                }
                            }
                            bl = FinalMessage.Contains("@");
                        }
                        // Recipients in Mob go to the agent's numbers, and the invoice number
                        // names the outbox file.
                        Send_Message(Message, Mob, invoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                // false after every invoice has been handed to Send_Message.
                return hh;
            }           
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Agent version of sendSMS_Due. The number comes from the agent account, and the message
        /// text is built in Mob.
        /// </summary>
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            // The flow is the same as sendSMS_Due. Only the read call and the prompt differ.
            try
            {
                Boolean hh = false;
                int iRow = dataGridView1.Rows.Count;
                String Ids = "";
                int RecCount = 0;
                for (int i = 0; i < iRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 id = 0;
                        id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        Ids = Ids + id.ToString() + ",";
                        RecCount = RecCount + 1;
                    }
                }
                if (RecCount > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);

                }
                else
                {
                    Ids = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> ObjCustomer = new List<ABM6_Account.Account>();  
                List<ABM6_Invoice.Defination.Invoice> invoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (Ids != "")
                {
                    // The agent read fills ObjCustomer by ref, paired by index with the returned
                    // invoices.
                    invoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref ObjCustomer, Ids);

                    for (int i = 0; i < (invoice.Count); i++)
                    {
                        string FinalMessage = SMSDesc;
                        string Mob = "";
                        string number = "";

                        // The recipient list is built in number, while Mob is kept for the message
                        // text.
                        if(((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtChk1__AD_CtChk1=='T')
                        {
                            if(((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob1__AD_CtMob1!=null && ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob1__AD_CtMob1.ToString()!="")
                            {
                                number=((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2 != null && ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                if (number != "")
                                {
                                    number = number + "," + ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                                else
                                {
                                    number = ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }
                        }
                        if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3 != null && ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (number != "")
                                {
                                    number = number + "," + ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    number = ((ABM6_Account.baseAccount)ObjCustomer[i]).AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }
                        // An invoice whose agent has no usable number ends the batch, and earlier
                        // invoices have already been sent.
                        if (number == "")
                        {
                            // This prompt differs from sendSMS_LRNo_Agent only in its spacing.
                            MessageBox.Show("Enter Agent  Number First");
                            hh = true;
                            return true;
                        }
                        bool bl = true;
                        // Tokens and spacing are the same as in sendSMS_Due: @Invno uses the
                        // customer reference and @Invdate uses the invoice date.
                        while (bl)
                        {
                            string Ext = "";
                            int p = FinalMessage.IndexOf("@");
                            Ext = FinalMessage.Substring(0, p);
                            Mob = Mob + Ext.Trim();
                            FinalMessage = FinalMessage.Substring(p);
                            int st = FinalMessage.IndexOf(" ");
                            if (st > 0)
                            {
                                Ext = FinalMessage.Substring(0, st);
                                if (Ext == "@Invno")
                                {
                                    // The reference is followed by a space, so the trimmed literal
                                    // text that follows stays separated from it.
                                    Mob = Mob + invoice[i].CustRefNo__IM_CustRefNo.ToString() + " ";
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@Invdate")
                                {
                                    Mob = Mob + invoice[i].Date__IM_Date.ToString("dd-MM-yy");
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@invamt")
                                {
                                    Mob = Mob + invoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@Agent")
                                {
                                    Mob = Mob + invoice[i].AgentName.ToString() + " ";
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@CustName")
                                {
                                    Mob = Mob + invoice[i].CustName.ToString();
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@SuppName")
                                {
                                    Mob = Mob + invoice[i].SuppName.ToString() + " ";
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else if (Ext == "@#")
                                {
                                    Mob = Mob + System.Environment.NewLine;
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                else
                                {
                                    Mob = Mob + Ext;
                                    FinalMessage = FinalMessage.Substring(st);
                                }
                                // Without a leading space here, a " @Cmpname." tail is handled on
                                // the next pass, after its space is trimmed away.
                                if (FinalMessage == "@Cmpname.")
                                {
                                    FinalMessage = "";
                                    Mob = Mob + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (FinalMessage == "@Cmpname.")
                                {
                                    FinalMessage = "";
                                    Mob = Mob + " ~ " + Program.CmpName.ToString();
                                }
                                else
                                {
                                    Mob = Mob + FinalMessage;
                                    FinalMessage = "";
                                }
                            }
                            bl = FinalMessage.Contains("@");
                        }
                        // Each returned invoice gets its own Send_Message call, and so its own
                        // outbox file when the reply is "OK".
                        Send_Message(Mob, number, invoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                // false once every invoice has been processed.
                return hh;
            }           
            catch(Exception ex)
            {
                // The error is shown, logged and reported as true, as in the other senders.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// smsFlag selects the transport: "D" for the device on the configured port, "G" for the
        /// gateway, and "W" for the WayToSMS call. Any other value sends nothing and writes no
        /// outbox file.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            // smflag is used only on the gateway path, to test the trimmed reply.
            string smflag = "";
            string Result = "";
            // smsFlag is compared exactly and case-sensitively, so "d" or "D " matches no branch
            // and Result stays "".
            if (Program.oGlobal.smsFlag == "D")
                Result = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            else if (Program.oGlobal.smsFlag == "G")
            {
                // The gateway call takes Number before Desc, the reverse of the device call above,
                // and it uses the smsUserId and smsPassword globals.
                Result = Weldano.sms.SendSMS_GateWay_New(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                smflag = Result.Trim();
                // Only the gateway path checks the reply text and shows a result box. The other
                // paths give no on-screen confirmation here.
                if (smflag.Contains("error-description"))
                {
                    // The reply is judged only by whether it contains "error-description". Any
                    // other reply, an empty one included, shows the success box.
                    System.Windows.Forms.MessageBox.Show("Message Not Send.Please Try Again Later", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Message Sent SuccessFully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if(Program.oGlobal.smsFlag=="W")
            {
                // The WayToSMS path uses the separate userName and passWord globals.
                Result = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }
            // The outbox file is written only when the transport returned exactly "OK".
            if (Result == "OK")
            {
                // BaseDirectory is the folder the application runs from. The SMS folders are
                // created under it on first use.
                string CurrDir = AppDomain.CurrentDomain.BaseDirectory;
                if (System.IO.Directory.Exists(CurrDir + "\\SMS") == false)
                {
                    // SMS is created first and Outbox inside it on the next step.
                    System.IO.Directory.CreateDirectory(CurrDir + "\\SMS");
                } 
                // Existence is checked each time, so later calls do not try to recreate either
                // folder.
                if (System.IO.Directory.Exists(CurrDir + "\\SMS\\Outbox") == false)
                    System.IO.Directory.CreateDirectory(CurrDir + "\\SMS\\Outbox");

                // Str receives the timestamp used in the file name.
                String Str;
                // The timestamp has the form yyyyMMdd_HHmmss with zero-padded parts. It has
                // one-second resolution, so a second send for the same invoice within the same
                // second overwrites the earlier file, because FileMode.Create replaces it.
                Str = DateTime.Now.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                // BaseDirectory ends with a separator, so "SMS\\Outbox" is appended without a
                // leading backslash. The result is CmpCode_yyyyMMdd_HHmmss_InvNo.csv.
                String FName = CurrDir + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + Str + "_" + InvNo + ".csv";
                // FileMode.Create makes a new file or truncates an existing one of the same name.
                System.IO.FileStream fscust = new System.IO.FileStream(FName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                // If any file step throws, Send_Message has no handler of its own, so the calling
                // sender's catch stops the batch after this message was already sent.
                System.IO.StreamWriter stw = new System.IO.StreamWriter(fscust);
                // The file holds one line: the recipient list followed by the message. Because the
                // recipients are themselves comma-joined, the number of CSV fields varies with how
                // many numbers were used.
                Desc = Number + "," + Desc;
                // For example, "98xxxxxxx1,98xxxxxxx2,Dear..." when two numbers were used.
                stw.WriteLine(Desc);
                // Closing the writer flushes the line and also closes fscust.
                stw.Close();
            }
        }
        /// <summary>
        /// Clears the selection globals and replaces both shared form instances, so the next open
        /// starts from a fresh form and not from a disposed one.
        /// </summary>
        private void frmInvoiceAgencyFoldList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // All four selection ids are reset to 0, so no other form opened later sees this
            // form's last choice.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Both shared fields get separate new instances, whichever of them held the form that
            // is closing.
            Program.frmZInvoiceList  = new frmInvoiceAgencyFoldList();
            Program.frmZGInvoiceList = new frmInvoiceAgencyFoldList();
        }
        /// <summary>
        /// Any key that reaches this handler opens the city pick list.
        /// </summary>
        private void txtSuppCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selitem;
                // A new list form is created for each keypress and disposed once the choice has
                // been read.
                ABM_6.MDI.frmList ObjfrmList = new ABM_6.MDI.frmList();
                ObjfrmList.strKeyCode = "City";
                ObjfrmList.Text = "City";   //Title
                // intKeyNo 2 matches the keyword group loaded below by FillList(2).
                ObjfrmList.intKeyNo = 2;
                // KeyValues 65 to 90 are the letter keys A to Z. Pressing a letter seeds the
                // list's search box with that letter, while other keys open the list unfiltered.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    // e.KeyCode.ToString() gives the key's name, which for letter keys is the
                    // single letter, such as "A".
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> keyword = new List<ABM6_Item.Keyword>();
                // Group 2 is the same key number set on the list form above. The list is filled
                // from that keyword group, and each item pairs its value with its group number.
                keyword = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> zList = new List<AmisysItem>();
                for (int i = 0; i < keyword.Count; i++)
                {
                    // Each item takes the keyword value as its text, and its group number goes
                    // with it.
                    zList.Add(new AmisysItem(keyword[i].KeyValue__Z_KeyValue, keyword[i].GrpNo__Z_GrpNo));
                }

                ObjfrmList.Myitems = zList;
                // The popup is placed relative to gbWork: 680 pixels right of its left edge and 10
                // pixels above its top, at 300 by 350.
                ObjfrmList.X_Axis = this.gbWork.Location.X + 680;
                ObjfrmList.Y_Axis = this.gbWork.Location.Y - 10;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has finished.
                ObjfrmList.ShowDialog();
                selitem = ObjfrmList.SelItem;
                // SelItem is copied before Dispose so the choice is kept.
                ObjfrmList.Dispose();
                // Setting the text raises TextChanged, which refills the grid for the chosen city.
                txtSuppCity.Text = selitem.Text;
                // Moves focus to the next control after a pick.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch(Exception ex)
            {
                // Errors are shown and logged but not returned, since this is an event handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Every change to the city text reloads the grid, whether typed or set from the pick list.
        /// </summary>
        private void txtSuppCity_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// intSelRecs ends at 0, 1 or 2. Counting stops at the second checked row, so 2 means "more
        /// than one". intID and intRow hold the last checked row reached.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs,ref Int64 intID)
        {
            try
            {
                // The count includes the placeholder row, which the loop bound below leaves out.
                Int32 count = dataGridView1.Rows.Count;
                // intSelRecs is reset, but intID is not, so with nothing checked the caller keeps
                // its own value.
                intSelRecs = 0;
                // count - 1 leaves out the grid's trailing new-row placeholder.
                for (int i = 0; i < count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Parsing throws on a checked row with an empty IM_Id. The catch then logs
                        // the error and leaves intSelRecs at the count reached so far.
                        intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        // intRow is a form field that records the grid index of the latest checked
                        // row.
                        intRow = i;
                        // Stopping at 2 keeps the scan short, because callers only need to tell
                        // zero, one or several apart.
                        if (intSelRecs > 1)
                            return;
                    }
                }
            }
            catch(Exception ex)
            {
                // The error is logged, and the ref results hold whatever was set before the
                // failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is refilled only while FilterFlag is "T".
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        /// <summary>
        /// Each click on the payment-days box reloads the grid, with no FilterFlag check.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
        
        /// <summary>
        /// ReadOnly is set for the whole grid each time a cell is entered, so the cell being
        /// entered decides whether editing is allowed.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // e.RowIndex is compared with the last row index, which is the new-row placeholder.
            int irow = e.RowIndex;
            // Only the checkbox column of a real row is editable. Every other cell, and the
            // new-row placeholder, stays read-only.
            if ((e.ColumnIndex == 0 && irow != dataGridView1.Rows.Count - 1))
            {
                // Editing is allowed only while the checkbox cell of a real row is current.
                dataGridView1.ReadOnly = false;
            }
            else
            {
                // Every other cell, and the placeholder, leaves the grid read-only again.
                dataGridView1.ReadOnly = true;
            }
        }
        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, then lets Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components can be null when the form holds no designer components, hence the check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs last, after the form's own components are released.
            base.Dispose(disposing);
        }
    }
}
