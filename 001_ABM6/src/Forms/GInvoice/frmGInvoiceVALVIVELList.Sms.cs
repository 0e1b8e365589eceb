/*
 * Sends invoice-based SMS messages and prints invoice lists for the rows ticked in dataGridView1,
 * and also handles a few form events. Each of the four sendSMS_ methods collects the IM_Id values
 * of the ticked rows into a comma-separated list. It then loads the matching invoices together
 * with a parallel list of accounts, fills the @ placeholders of the template for each invoice, and
 * hands the text to Send_Message. Send_Message picks a delivery route from Program.oGlobal.smsFlag
 * and, when the route answers exactly "OK", writes the number and text to a CSV file under
 * SMS\Outbox beside the executable. Print_InvoiceListNew splits the ticked rows into reference and
 * sales sets and opens up to two report viewers, while the remaining handlers open a transaction
 * dialog, reset shared selection state on close and configure the agent pick lists.
 */
namespace ABM_6.Forms.GInvoice
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Linq;

    public partial class frmGInvoiceVALVIVELList : System.Windows.Forms.Form
    {
        /// <summary>
        /// To Send SMS
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                // Returns true when it stops early: no ticked row, an invoice whose account has no
                // mobile number, or any exception. It returns false only after every loaded
                // invoice has been passed to Send_Message. Send_Message has no catch of its own,
                // so a failure while sending or writing the outbox file also ends here with true.
                bool blnQuit = false;
                // Every grid row is scanned. Column 0 holds the tick, and Convert.ToBoolean treats
                // a null cell as false, so rows without a value in that column are skipped.
                int intRecords = dataGridView1.Rows.Count;
                string strIm_Id = "";
                int intSelRecs = 0;
                int intRows = 0;
                long intID;
                for (intRows = 0; intRows < intRecords; intRows++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRows].Value))
                    {
                        intID = 0;
                        // The IM_Id cell is parsed as a long, so an empty or non-numeric cell in a
                        // ticked row throws and goes to the catch block. Printing the parsed value
                        // again drops surrounding spaces and leading zeros from the list.
                        intID = long.Parse(dataGridView1["IM_Id", intRows].Value.ToString());
                        // For ticked rows with IM_Id 12 and 40 the string becomes "12,40," here
                        // and "12,40" once the trailing comma is cut below.
                        strIm_Id = strIm_Id + intID.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                if (intSelRecs > 0)
                {
                    strIm_Id = strIm_Id.Substring(0, strIm_Id.Length - 1);
                }
                else
                {
                    strIm_Id = "";
                    // With nothing ticked the user is told so, and the method returns true without
                    // loading any invoice.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> objAccounts = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objinvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIm_Id != "")
                {
                    // The data layer returns the invoices for the ID list and fills objAccounts
                    // through the ref parameter. The loop below reads objAccounts[intRows] beside
                    // objinvoice[intRows], so it depends on the two lists lining up entry for
                    // entry, with objAccounts at least as long as objinvoice.
                    objinvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccounts, strIm_Id);

                    for (intRows = 0; intRows < objinvoice.Count; intRows++)
                    {
                        // The template is copied afresh for each invoice, because the loop below
                        // consumes strsourceDesc while it builds strdest.
                        string strsourceDesc = SMSDesc;
                        string strdest = "";
                        string strMob = "";
                        // Only the first contact mobile field is used; a null or empty value
                        // leaves strMob empty.
                        if (objAccounts[intRows].AccDetails.CtMob1__AD_CtMob1 != null && objAccounts[intRows].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMob = objAccounts[intRows].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // One invoice without a number aborts the whole run with true, and
                        // messages for earlier invoices in the list have already been sent by
                        // then.
                        if (strMob == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            blnQuit = true;
                            return true;
                        }
                        // Each pass copies the text before the next @ into strdest, then examines
                        // the tag that starts there and runs to the next space. A known tag is
                        // replaced by an invoice field and removed from strsourceDesc, which then
                        // begins with the space that followed it. Passes repeat while any @
                        // remains.
                        bool blnTrue = strsourceDesc.Contains("@");
                        while (blnTrue)
                        {
                            string str2 = "";
                            // iPos is never -1 here, because the loop runs only while
                            // strsourceDesc contains an @.
                            int iPos = strsourceDesc.IndexOf("@");
                            str2 = strsourceDesc.Substring(0, iPos);
                            strdest = strdest + str2;
                            strsourceDesc = strsourceDesc.Substring(iPos);
                            // After the cut, strsourceDesc starts with @, so iPos1 is either -1
                            // (no space left) or greater than 0, never 0.
                            int iPos1 = strsourceDesc.IndexOf(" ");
                            if (iPos1 > 0)
                            {
                                str2 = strsourceDesc.Substring(0, iPos1);

                                // Tags are compared exactly and case-sensitively, so "@Trana" or
                                // "@trana," does not match and falls through to the copy step
                                // below.
                                if (str2 == "@trana")
                                {
                                    // Each replacement appends the field plus its own separator (a
                                    // space, or ". " for the LR tags) and removes only the tag, so
                                    // the template's space after the tag is still kept at the
                                    // front of strsourceDesc.
                                    strdest = strdest + objinvoice[intRows].TransportName__IM_Transport.ToString() + " ";
                                    strsourceDesc = strsourceDesc.Substring(iPos1);
                                }
                                else if (str2 == "@L.R.No.")
                                {
                                    strdest = strdest + objinvoice[intRows].LRNo__IM_LRNo.ToString() + ". ";
                                    strsourceDesc = strsourceDesc.Substring(iPos1);
                                }
                                else if (str2 == "@LRDate.")
                                {
                                    // The LR date is always written as dd-MM-yy, with a two-digit
                                    // year.
                                    strdest = strdest + objinvoice[intRows].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    strsourceDesc = strsourceDesc.Substring(iPos1);
                                }
                                // This catches a company tag that directly follows a replaced tag.
                                // For "@LRDate. @Cmpname." the @LRDate. replacement leaves exactly
                                // " @Cmpname.", which is dropped and replaced by " ~ " and the
                                // company name, and the loop ends because no @ remains.
                                if (strsourceDesc == " @Cmpname.")
                                {
                                    strsourceDesc = "";
                                    strdest = strdest + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left, the remainder is the final token. Only
                                // "@Cmpname." is replaced there.
                                if (strsourceDesc == "@Cmpname.")
                                {
                                    strsourceDesc = "";
                                    strdest = strdest + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // A tag still at the front was not recognised, so it is copied through
                            // unchanged up to the space or to the end. This also makes sure each
                            // pass consumes text, so the while loop cannot stall on the same @.
                            // For "@foo bar" the output gets "@foo" and " bar" is left for the
                            // next pass; a final "@trana" with no space after it is copied
                            // verbatim in the same way.
                            if (strsourceDesc.StartsWith("@"))
                            {
                                int TagEnd = iPos1 > 0 ? iPos1 : strsourceDesc.Length;
                                strdest = strdest + strsourceDesc.Substring(0, TagEnd);
                                strsourceDesc = strsourceDesc.Substring(TagEnd);
                            }
                            blnTrue = strsourceDesc.Contains("@");
                        }
                        // Any plain text after the last tag is appended as it stands.
                        strdest = strdest + strsourceDesc;
                        // The bare invoice number, without its prefix, is passed so that
                        // Send_Message can put it in the outbox file name.
                        Send_Message(strdest, strMob, objinvoice[intRows].InvNo__IM_InvNo.ToString());
                    }
                }
                return blnQuit;
            }
            catch (Exception E)
            {
                // Any exception shows the form name, method name, message and source to the user,
                // writes the same text to the exception log, and returns true like the other early
                // exits.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                // Follows the same selection, lookup and placeholder loop as sendSMS_LRNo but
                // fills the due-related tags @Invno, @Invdate and @invamt. It returns true on the
                // same early exits.
                bool blnQuit = false;
                int intRecords = dataGridView1.Rows.Count;
                string strIm_Id = "";
                int intSelRecs = 0;
                int intRows = 0;
                long intID;
                for (intRows = 0; intRows < intRecords; intRows++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRows].Value))
                    {
                        intID = 0;
                        intID = long.Parse(dataGridView1["IM_Id", intRows].Value.ToString());
                        strIm_Id = strIm_Id + intID.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                if (intSelRecs > 0)
                {
                    strIm_Id = strIm_Id.Substring(0, strIm_Id.Length - 1);
                }
                else
                {
                    strIm_Id = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> objAccounts = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objinvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIm_Id != "")
                {
                    // Invoices and their paired accounts come from the same customer lookup as in
                    // sendSMS_LRNo, so the parallel-index rule for objAccounts applies here too.
                    objinvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccounts, strIm_Id);

                    for (intRows = 0; intRows < objinvoice.Count; intRows++)
                    {
                        // Here strdest1 is the working copy of the template that the loop
                        // consumes, and strdest collects the finished text.
                        string strdest1 = SMSDesc;
                        string strdest = "";
                        string strMob = "";
                        if (objAccounts[intRows].AccDetails.CtMob1__AD_CtMob1 != null && objAccounts[intRows].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMob = objAccounts[intRows].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // A missing mobile number stops the run at that invoice with true, after
                        // the earlier invoices have been sent.
                        if (strMob == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            blnQuit = true;
                            return true;
                        }
                        bool blnTrue = strdest1.Contains("@");
                        string str2;
                        while (blnTrue)
                        {
                            str2 = "";
                            int iPos = strdest1.IndexOf("@");
                            str2 = strdest1.Substring(0, iPos);
                            strdest = strdest + str2;
                            strdest1 = strdest1.Substring(iPos);
                            int iPos1 = strdest1.IndexOf(" ");
                            if (iPos1 > 0)
                            {
                                str2 = strdest1.Substring(0, iPos1);

                                if (str2 == "@Invno")
                                {
                                    // @Invno becomes the prefix, a hyphen and the number, so
                                    // prefix "S" with number 105 gives "S-105 ".
                                    strdest = strdest + objinvoice[intRows].Prefix__IM_Prefix + "-" + objinvoice[intRows].InvNo__IM_InvNo.ToString() + " ";
                                    strdest1 = strdest1.Substring(iPos1);
                                }
                                else if (str2 == "@Invdate")
                                {
                                    // The invoice date is written as dd-MM-yy with no separator of
                                    // its own; the template's space that follows the tag still
                                    // remains at the front of strdest1.
                                    strdest = strdest + objinvoice[intRows].Date__IM_Date.ToString("dd-MM-yy");
                                    strdest1 = strdest1.Substring(iPos1);
                                }

                                else if (str2 == "@invamt")
                                {
                                    strdest = strdest + objinvoice[intRows].BillAmt__IM_BillAmt.ToString() + " ";
                                    strdest1 = strdest1.Substring(iPos1);
                                }
                                if (strdest1 == "@Cmpname.")
                                {
                                    strdest1 = "";
                                    strdest = strdest + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // A trailing company tag is handled here once earlier passes have
                                // moved the space before it into strdest. For a template ending
                                // "@invamt @Cmpname.", one pass replaces @invamt, the next copies
                                // the single space, and this branch then appends " ~ " and the
                                // company name.
                                if (strdest1 == "@Cmpname.")
                                {
                                    strdest1 = "";
                                    strdest = strdest + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Unrecognised tags are copied through here exactly as in
                            // sendSMS_LRNo, which keeps the loop advancing.
                            if (strdest1.StartsWith("@"))
                            {
                                int TagEnd = iPos1 > 0 ? iPos1 : strdest1.Length;
                                strdest = strdest + strdest1.Substring(0, TagEnd);
                                strdest1 = strdest1.Substring(TagEnd);
                            }
                            blnTrue = strdest1.Contains("@");
                        }
                        strdest = strdest + strdest1;
                        Send_Message(strdest, strMob, objinvoice[intRows].InvNo__IM_InvNo.ToString());
                    }
                }
                return blnQuit;
            }
            catch (Exception E)
            {
                // Errors are reported and logged with this method's name and yield true.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// To Send SMS
        /// </summary>
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                // Follows the same flow as sendSMS_LRNo, but the invoices and their paired account
                // list come from ReadAll_SelectedAgentName, and the template may also contain
                // @CustName.
                bool blnQuit = false;
                int intRecords = dataGridView1.Rows.Count;
                string strIm_Id = "";
                int intSelRecs = 0;
                int intRows = 0;
                long intID;
                for (intRows = 0; intRows < intRecords; intRows++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRows].Value))
                    {
                        intID = 0;
                        intID = long.Parse(dataGridView1["IM_Id", intRows].Value.ToString());
                        strIm_Id = strIm_Id + intID.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                if (intSelRecs > 0)
                {
                    strIm_Id = strIm_Id.Substring(0, strIm_Id.Length - 1);
                }
                else
                {
                    strIm_Id = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> objAccounts = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objinvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIm_Id != "")
                {
                    // The ID list from the ticked rows is passed unchanged; the loop again pairs
                    // objAccounts and objinvoice by index.
                    objinvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objAccounts, strIm_Id);

                    for (intRows = 0; intRows < objinvoice.Count; intRows++)
                    {
                        string strsourceDesc = SMSDesc;
                        string strdest = "";
                        string strMob = "";
                        if (objAccounts[intRows].AccDetails.CtMob1__AD_CtMob1 != null && objAccounts[intRows].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMob = objAccounts[intRows].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (strMob == "")
                        {
                            // The prompt names the agent, but the test is the same
                            // first-mobile-field check used for customers, and it also ends the
                            // run with true.
                            MessageBox.Show("Enter Agent Number First");
                            blnQuit = true;
                            return true;
                        }
                        bool blnTrue = strsourceDesc.Contains("@");
                        while (blnTrue)
                        {
                            string str2 = "";
                            int iPos = strsourceDesc.IndexOf("@");
                            str2 = strsourceDesc.Substring(0, iPos);
                            strdest = strdest + str2;
                            strsourceDesc = strsourceDesc.Substring(iPos);
                            int iPos1 = strsourceDesc.IndexOf(" ");
                            if (iPos1 > 0)
                            {
                                str2 = strsourceDesc.Substring(0, iPos1);
                                // @CustName is tested in its own if, ahead of the @trana chain.
                                // After it matches, str2 still holds "@CustName", so the chain
                                // below matches nothing and the tag is replaced only once per
                                // pass.
                                if (str2 == "@CustName")
                                {
                                    strdest = strdest + objinvoice[intRows].CustName.ToString() + " ";
                                    strsourceDesc = strsourceDesc.Substring(iPos1);
                                }
                                if (str2 == "@trana")
                                {
                                    strdest = strdest + objinvoice[intRows].TransportName__IM_Transport.ToString() + " ";
                                    strsourceDesc = strsourceDesc.Substring(iPos1);
                                }
                                else if (str2 == "@L.R.No.")
                                {
                                    strdest = strdest + objinvoice[intRows].LRNo__IM_LRNo.ToString() + ". ";
                                    strsourceDesc = strsourceDesc.Substring(iPos1);
                                }
                                else if (str2 == "@LRDate.")
                                {
                                    strdest = strdest + objinvoice[intRows].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    strsourceDesc = strsourceDesc.Substring(iPos1);
                                }
                                // A company tag right after a replaced tag is consumed here,
                                // exactly as in sendSMS_LRNo.
                                if (strsourceDesc == " @Cmpname.")
                                {
                                    strsourceDesc = "";
                                    strdest = strdest + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (strsourceDesc == "@Cmpname.")
                                {
                                    strsourceDesc = "";
                                    strdest = strdest + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Unknown tags, and any tag at the very end other than "@Cmpname.",
                            // are copied through verbatim here.
                            if (strsourceDesc.StartsWith("@"))
                            {
                                int TagEnd = iPos1 > 0 ? iPos1 : strsourceDesc.Length;
                                strdest = strdest + strsourceDesc.Substring(0, TagEnd);
                                strsourceDesc = strsourceDesc.Substring(TagEnd);
                            }
                            blnTrue = strsourceDesc.Contains("@");
                        }
                        strdest = strdest + strsourceDesc;
                        // Each invoice is sent separately to the number found for its paired
                        // account.
                        Send_Message(strdest, strMob, objinvoice[intRows].InvNo__IM_InvNo.ToString());
                    }
                }
                return blnQuit;
            }
            catch (Exception E)
            {
                // Errors are reported and logged with this method's name and yield true.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
                // Agent-side counterpart of sendSMS_Due. It uses the same agent lookup and pairing
                // as sendSMS_LRNo_Agent and accepts @CustName besides @Invno, @Invdate and
                // @invamt.
                bool blnQuit = false;
                int intRecords = dataGridView1.Rows.Count;
                string strIm_Id = "";
                int intSelRecs = 0;
                int intRows = 0;
                long intID;
                for (intRows = 0; intRows < intRecords; intRows++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRows].Value))
                    {
                        intID = 0;
                        intID = long.Parse(dataGridView1["IM_Id", intRows].Value.ToString());
                        strIm_Id = strIm_Id + intID.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                if (intSelRecs > 0)
                {
                    strIm_Id = strIm_Id.Substring(0, strIm_Id.Length - 1);
                }
                else
                {
                    strIm_Id = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> objAccounts = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objinvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIm_Id != "")
                {
                    // Invoices and accounts come from the agent lookup and are read in parallel by
                    // index below.
                    objinvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objAccounts, strIm_Id);

                    for (intRows = 0; intRows < objinvoice.Count; intRows++)
                    {
                        string strdest1 = SMSDesc;
                        string strdest = "";
                        string strMob = "";
                        if (objAccounts[intRows].AccDetails.CtMob1__AD_CtMob1 != null && objAccounts[intRows].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strMob = objAccounts[intRows].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (strMob == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            blnQuit = true;
                            return true;
                        }
                        bool blnTrue = strdest1.Contains("@");
                        while (blnTrue)
                        {
                            string str2 = "";
                            int iPos = strdest1.IndexOf("@");
                            str2 = strdest1.Substring(0, iPos);
                            strdest = strdest + str2;
                            strdest1 = strdest1.Substring(iPos);
                            int iPos1 = strdest1.IndexOf(" ");
                            if (iPos1 > 0)
                            {
                                str2 = strdest1.Substring(0, iPos1);

                                if (str2 == "@Invno")
                                {
                                    strdest = strdest + objinvoice[intRows].Prefix__IM_Prefix + "-" + objinvoice[intRows].InvNo__IM_InvNo.ToString() + " ";
                                    strdest1 = strdest1.Substring(iPos1);
                                }
                                else if (str2 == "@Invdate")
                                {
                                    // Here the date is followed by a space, like the other
                                    // replacements in this chain.
                                    strdest = strdest + objinvoice[intRows].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    strdest1 = strdest1.Substring(iPos1);
                                }
                                else if (str2 == "@CustName")
                                {
                                    // The customer name of the invoice is inserted, followed by a
                                    // space.
                                    strdest = strdest + objinvoice[intRows].CustName.ToString() + " ";
                                    strdest1 = strdest1.Substring(iPos1);
                                }
                                else if (str2 == "@invamt")
                                {
                                    strdest = strdest + objinvoice[intRows].BillAmt__IM_BillAmt.ToString() + " ";
                                    strdest1 = strdest1.Substring(iPos1);
                                }
                                if (strdest1 == "@Cmpname.")
                                {
                                    strdest1 = "";
                                    strdest = strdest + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // A company tag that ends the template is replaced with " ~ " and
                                // the company name once it is the whole remainder.
                                if (strdest1 == "@Cmpname.")
                                {
                                    strdest1 = "";
                                    strdest = strdest + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Unrecognised tags are copied through unchanged so that each pass
                            // makes progress.
                            if (strdest1.StartsWith("@"))
                            {
                                int TagEnd = iPos1 > 0 ? iPos1 : strdest1.Length;
                                strdest = strdest + strdest1.Substring(0, TagEnd);
                                strdest1 = strdest1.Substring(TagEnd);
                            }
                            blnTrue = strdest1.Contains("@");
                        }
                        strdest = strdest + strdest1;
                        // The finished text is sent with the bare invoice number for the outbox
                        // file name.
                        Send_Message(strdest, strMob, objinvoice[intRows].InvNo__IM_InvNo.ToString());
                    }
                }
                return blnQuit;
            }
            catch (Exception E)
            {
                // Errors are reported and logged with this method's name and yield true.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Builds the message text with Create_Message_Invoice from the template, the company name
        /// and the given variable set. It then sends and records it through the three-argument
        /// overload.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {
            Send_Message(Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable), Number, InvNo);
        }

        /// <summary>
        /// Sends Desc to Number over the route chosen by Program.oGlobal.smsFlag and records the
        /// text on success. A flag other than "D", "G" or "W" leaves SendSMS empty, so nothing is
        /// sent and no file is written. Exceptions are not caught here and reach the caller.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string str1 = "";
            string SendSMS = "";
            if (Program.oGlobal.smsFlag == "D")
            {
                // Route "D" passes the configured port, baud rate and time setting along with the
                // text and number.
                SendSMS = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                // Route "G" sends with the configured user id and password and, of the three
                // routes, is the only one that shows its reply to the user.
                SendSMS = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // The length check keeps Substring from failing on a reply shorter than two
                // characters; such a reply leaves str1 empty and is shown in full.
                if (SendSMS.Length > 1)
                {
                    str1 = SendSMS.Substring(0, 2);
                }
                // A reply that merely starts with "OK" shows "OK" here, yet only a reply that is
                // exactly "OK" is recorded below.
                if (str1 == "OK")
                {
                    MessageBox.Show(str1);
                }
                else
                {
                    MessageBox.Show(SendSMS);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                // Route "W" sends with the separate userName and passWord settings.
                SendSMS = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }

            // Only an exact "OK" result writes an outbox record. Every other reply, including a
            // longer one that starts with "OK", writes nothing.
            if (SendSMS == "OK")
            {
                string filePath;
                filePath = System.AppDomain.CurrentDomain.BaseDirectory;
                // SMS and then SMS\Outbox are created under the application base directory when
                // missing, so the FileStream below does not fail on a missing folder.
                if (!(System.IO.Directory.Exists(filePath + "\\SMS")))
                {
                    System.IO.Directory.CreateDirectory(filePath + "\\SMS");
                }
                if (!(System.IO.Directory.Exists(filePath + "\\SMS\\Outbox")))
                {
                    System.IO.Directory.CreateDirectory(filePath + "\\SMS\\Outbox");
                }
                string strimg;
                string strfile;
                System.IO.FileStream fs;
                System.IO.StreamWriter Writer;
                // The stamp is the year, two-digit month and day, an underscore, then two-digit
                // hour, minute and second. The file name is the company code, the stamp and the
                // invoice number joined by underscores, with a .csv extension.
                strimg = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                strfile = filePath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strimg + "_" + InvNo + ".csv";
                // FileMode.Create overwrites an existing file, so two sends for the same invoice
                // number within the same second leave only the later record.
                fs = new System.IO.FileStream(strfile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                Writer = new System.IO.StreamWriter(fs);
                // The file holds a single line: the number, a comma, then the message text; commas
                // inside the text are written as they are.
                Desc = Number + "," + Desc;
                Writer.WriteLine(Desc);
                // Closing the writer also closes the FileStream it wraps.
                Writer.Close();
            }
        }
        /// <summary>
        /// Opens the transaction dialog modally for the grid's current row. It passes the row's
        /// IM_Id, IM_StrInvNo, customer name and bill amount, the date taken from column 4, and the
        /// fixed table name "invoice_transaction".
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction frm = new Forms.Invoice.frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                // CurrentRow is null when no cell is current. The exception that follows, like a
                // failed conversion of any of the cells, is caught and logged.
                dr = dataGridView1.CurrentRow;
                int i = dr.Index;
                long intID = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                frm.Id = intID;
                frm.InvoiceNum = dataGridView1["IM_StrInvNo", i].Value.ToString();
                // Column 4 is read by index rather than by name, so reordering the grid columns
                // changes which value is parsed as the date.
                frm.InvDate = Convert.ToDateTime(dataGridView1[4, i].Value.ToString());
                frm.AccName = dataGridView1["CustName", i].Value.ToString();
                frm.Amt = dataGridView1["IM_BillAmt", i].Value.ToString();
                frm.TableName = "invoice_transaction";
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog();
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the shared customer, item, supplier and agent selections to 0 and stores a new
        /// instance of this form in Program.frmZGInvoiceList, so later use of that field gets a new
        /// form rather than this closed one.
        /// </summary>
        private void frmGInvoiceVALVIVELList_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceVALVIVELList();
        }

        /// <summary>
        /// Refills the invoice grid each time the agent selection changes; errors are shown and
        /// logged rather than thrown.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent pick list at an offset of 430 by 96 from the gbWork group box, sizes it
        /// 420 by 350, and gives it the "UserAccountList12" section and the agent group number as
        /// GrpNo.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = this.gbWork.Location.X + 430;
                alstagent.Y_Axis = this.gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked, visible grid rows. Rows whose column 5 reads "reference" go into one
        /// ID list and all others into a second, and each non-empty list opens its own report
        /// viewer.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strSelected = "";
                string strSelrefer = "";
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtTodate = amPeriod.ToDate;

                int intRecords = dataGridView1.Rows.Count - 1;
                int Reccount = 0;
                int Reccount1 = 0;
                long[] lngreference = new long[intRecords];
                long[] lngsales = new long[intRecords];

                int Cnt = 0;
                long intID;

                for (Cnt = 0; Cnt < dataGridView1.Rows.Count; Cnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, Cnt].Value))
                    {
                        intID = 0;
                        // Hidden rows are skipped even when ticked, so a filtered grid prints only
                        // the rows the user can see.
                        if (dataGridView1.Rows[Cnt].Visible == true)
                        {
                            // Column 5 is read by index. A null cell or any text other than
                            // exactly "reference" puts the row in the sales list.
                            if ((dataGridView1[5, Cnt].Value != null) && (dataGridView1[5, Cnt].Value.ToString() == "reference"))
                            {
                                intID = long.Parse(dataGridView1["IM_Id", Cnt].Value.ToString());
                                strSelrefer = strSelrefer + intID.ToString() + ",";
                                lngreference[Reccount1] = intID;
                                Reccount1 = Reccount1 + 1;
                            }
                            else
                            {
                                intID = long.Parse(dataGridView1["IM_Id", Cnt].Value.ToString());
                                strSelected = strSelected + intID.ToString() + ",";
                                lngsales[Reccount] = intID;
                                Reccount = Reccount + 1;
                            }
                        }
                    }
                }

                // The method goes on only if at least one row landed in either list; otherwise it
                // warns the user and returns.
                if (Reccount > 0 || Reccount1 > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (strSelected.Length > 0)
                {
                    strSelected = strSelected.Substring(0, strSelected.Length - 1);
                }

                if (strSelrefer.Length > 0)
                {
                    strSelrefer = strSelrefer.Substring(0, strSelrefer.Length - 1);
                }

                // HeaderVisible follows chkWithAddress and PymtDaysFlag follows chkWithPymtDays,
                // each as "Y" or "N".
                string strHeaderVisible = "Y";
                if (chkWithAddress.Checked == true)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                string strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    strPymtDaysFlag = "Y";
                }
                else
                {
                    strPymtDaysFlag = "N";
                }

                string strReportName = "";
                string strReferReportName = "";

                // These defaults apply when cmbPrintList matches none of the exact texts below.
                // "Till Date Cust Due List" and "BillWise Interest" change only the sales report,
                // so their reference rows still print with OPReferenceList1.rpt.
                strReportName = "rptInvoiceList.rpt";
                strReferReportName = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    strReportName = "rptCustomerWiseSummary.rpt";
                    strReferReportName = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    strReportName = "rptAgentWiseSummary.rpt";
                    strReferReportName = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    strReportName = "rptCustDueList.rpt";
                    strReferReportName = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    strReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    strReportName = "rptCustDueListL.rpt";
                    strReferReportName = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    strReportName = "rptAgentWiseDueList.rpt";
                    strReferReportName = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    strReportName = "AgentCustSummary1.rpt";
                    strReferReportName = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    strReportName = "AgentSummary1.rpt";
                    strReferReportName = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "BillWise Interest")
                {
                    strReportName = "rptSalesBillWiseInterest.rpt";
                }
                // The header shows both period dates in the current culture's short date format,
                // while Todate below is passed as yyyy-MM-dd.
                string strHeader = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtTodate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer viewer = new ABM_6.Reports.Master.rptViewer();

                List<Weldano.AmisysItem> stritems = new List<Weldano.AmisysItem>();
                // The sales viewer receives the ID list as strIds1 together with both flags, a
                // fixed OrderBy of "D", the current year, the header texts, the to-date and two
                // account ID lists.
                if (strSelected.Length > 0)
                {
                    viewer.ReportName = strReportName;
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    stritems.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    stritems.Add(new Weldano.AmisysItem("strIds1", 0, strSelected, 0));
                    stritems.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                    stritems.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                    stritems.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    stritems.Add(new Weldano.AmisysItem("Header", 0, strHeader, 0));
                    string strToDateValue = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    stritems.Add(new Weldano.AmisysItem("Todate", 0, strToDateValue.ToString(), 0));
                    string strHdr = "CUSTOMER DUE LIST";
                    stritems.Add(new Weldano.AmisysItem("HeaderName", 0, strHdr, 0));
                    string strAccIds = "";
                    // BankAccIds is looked up from the bank and cash group numbers joined with a
                    // comma.
                    strAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    stritems.Add(new Weldano.AmisysItem("BankAccIds", 0, strAccIds, 0));
                    stritems.Add(new Weldano.AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    viewer.ParameterList = stritems;
                    viewer.Show();
                }

                if (strSelrefer.Length > 0)
                {
                    // The reference report gets its own viewer and a new parameter list with only
                    // HeaderVisible, strIds1 and CurrentYear, so both viewers can be open at the
                    // same time.
                    viewer = new ABM_6.Reports.Master.rptViewer();
                    viewer.ReportName = strReferReportName;
                    viewer.ReportPath = Program.oGlobal.RptPath;
                    stritems = new List<Weldano.AmisysItem>();
                    stritems.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    stritems.Add(new Weldano.AmisysItem("strIds1", 0, strSelrefer, 0));
                    stritems.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    viewer.ParameterList = stritems;
                    viewer.Show();
                }
                // After the viewers open, every tick is cleared, including ticks on hidden rows,
                // so the next print needs a new selection.
                chkSelectAll.Checked = false;
                for (Cnt = 0; Cnt < dataGridView1.Rows.Count; Cnt++)
                {
                    dataGridView1[0, Cnt].Value = 0;
                }
            }
            catch (Exception E)
            {
                // Errors are shown and logged, and any viewer already opened stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reports how many rows are ticked, stopping at two, so intSelRecs ends as 0, 1 or 2.
        /// intID and the intRow field hold the last ticked row seen. With rows 2 and 5 ticked it
        /// returns at row 5 with intSelRecs 2 and row 5's IM_Id; with none ticked, intID keeps the
        /// caller's value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRecords = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // The loop stops one row short of Rows.Count, so the last grid row is never
                // examined.
                for (int intRows = 0; intRows < intRecords - 1; intRows++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRows].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", intRows].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        // intRow is a field shared with the rest of the form, and it is left
                        // unchanged when nothing is ticked.
                        intRow = intRows;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Gives alstAgentBill the same position offset, size, section name and agent group number
        /// as alstagent.
        /// </summary>
        private void alstAgentBill_ShowList()
        {
            try
            {
                alstAgentBill.X_Axis = this.gbWork.Location.X + 430;
                alstAgentBill.Y_Axis = this.gbWork.Location.Y + 96;
                alstAgentBill.objCmp = Program.MyCmp2;
                alstAgentBill.W_Width = 420;
                alstAgentBill.H_Height = 350;
                alstAgentBill.strSectionName = "UserAccountList12";
                alstAgentBill.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
