/*
 * Sends template-based SMS messages for the invoices ticked in the form's grid, and handles a few
 * of the form's filter and picker events. Each sendSMS_* method joins the IM_Id values of rows
 * whose first cell is checked into a comma-separated list and loads the matching invoices and
 * accounts from Program.ObjInvoiceDL. It then builds a recipient list from up to three enabled
 * mobile numbers, replaces "@" placeholders in the template with invoice fields, and passes the
 * result to Send_Message. Send_Message picks a channel from Program.oGlobal.smsFlag and, when the
 * channel answers "OK", writes a one-line CSV copy under an SMS\Outbox folder. The other handlers
 * refill the grid through Fill_InviceGridView, limit editing to the check column, and reset shared
 * selection state when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Challan.Defination;
using ABM6_Invoice;
using IxveRix.Defination;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.Win32;

using System.Net.NetworkInformation;
using Weldano;
using ABM_6.MDI;
using ABM6_Item;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyMList1 : Form
    {
      
        /// <summary>
        /// Fills the template SMSDesc once for each selected invoice read through
        /// ReadAll_SelectedCustomerNum, and sends it to that account's enabled mobile numbers.
        /// Returns true when nothing is selected, when an account has no usable number, or when an
        /// exception is caught. Returns false after every invoice has been processed. A missing
        /// number stops the loop at that invoice, and messages already sent for earlier invoices
        /// stay sent.
        /// </summary>
        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool flag = false;
                int rowCount = dataGridView1.Rows.Count;
                string strinvId = "";
                int intSelRow = 0;
                int i;
                long id;
                // Every grid row is scanned, and a row counts as selected when its first cell
                // converts to true. Ids are joined with a trailing comma, so ticking rows with ids
                // 12 and 15 gives "12,15," after this loop.
                for (i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        id = 0;
                        // long.Parse throws on an empty or non-numeric IM_Id cell, which lands in
                        // the catch block below and makes the method return true.
                        id = (long)(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        strinvId = strinvId + id.ToString() + ",";
                        intSelRow++;
                    }
                }

                if (intSelRow > 0)
                {
                    // Drops the final comma, turning "12,15," into "12,15" for the data-layer
                    // query.
                    strinvId = strinvId.Substring(0, strinvId.Length - 1);
                }
                else
                {
                    strinvId = "";
                    MessageBox.Show("Select any Record.... ", "Message",
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> accList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> list = new List<ABM6_Invoice.Defination.Invoice>();

                if (strinvId != "")
                {
                    // accList is filled through ref alongside the returned invoices. The loop
                    // below reads accList[i] for list[i], so the two lists must be paired by index
                    // and accList must be at least as long as list.
                    list = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref accList, strinvId);


                    i = 0;
                    for (i = 0; i < list.Count; i++)
                    {
                        // The template is copied afresh for each invoice because the placeholder
                        // loop consumes SMSDescription as it goes.
                        string SMSDescription = SMSDesc;
                        string strSendSms = "";
                        string strSendSms1 = "";
                        // Each of the three mobile numbers is added only when its check flag is
                        // the character 'T' and the number is non-null and non-empty. With all
                        // three enabled the recipients read "m1,m2,m3". With only the second and
                        // third enabled they read "m2,m3", so no leading comma appears.
                        if (accList[i].AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            if (accList[i].AccDetails.CtMob1__AD_CtMob1 != null
                                && accList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                strSendSms1 = accList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }

                        if (accList[i].AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            if (accList[i].AccDetails.CtMob2__AD_CtMob2 != null
                                && accList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                if (strSendSms1 != "")
                                {
                                    strSendSms1 = strSendSms1 + "," + accList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                                else
                                {
                                    strSendSms1 = accList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }
                        }

                        if (accList[i].AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (accList[i].AccDetails.CtMob3__AD_CtMob3 != null
                                && accList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (strSendSms1 != "")
                                {
                                    strSendSms1 = strSendSms1 + "," + accList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    strSendSms1 = accList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }

                        // Reaching this point means no number passed its checks. The method
                        // returns at once, so later invoices in the list get no message.
                        if (strSendSms1 == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            flag = true;
                            return true;
                        }

                        // The placeholder loop splits the template at each "@". Literal text
                        // before it is appended, then the token up to the next space is either
                        // replaced with an invoice field or copied as it stands. A token is
                        // recognised only when a space follows it, so "@Invno" at the very end of
                        // the template is copied literally.
                        bool valb = SMSDescription.Contains("@");
                        while (valb == true)
                        {

                            string strmodify1 = "";
                            // The loop runs only while an "@" remains, so IndexOf does not
                            // return -1 here.
                            int o1 = SMSDescription.IndexOf("@");
                            // Text before the placeholder is appended with its spacing. With
                            // "Dear @CustName your bill" the first pass appends "Dear ".
                            strmodify1 = SMSDescription.Substring(0, o1);
                            strSendSms = strSendSms + strmodify1;
                            SMSDescription = SMSDescription.Substring(o1);
                            // p1 is never 0 here because the remainder starts with "@". It is -1
                            // when no space follows the token.
                            int p1 = SMSDescription.IndexOf(" ");
                            if (p1 > 0)
                            {
                                // Only exact, case-sensitive names are replaced. Any other "@word"
                                // is copied as it stands after these checks, so the next pass
                                // moves on.
                                strmodify1 = SMSDescription.Substring(0, p1);
                                if (strmodify1 == "@Invno")
                                {
                                    // "@Invno" inserts the customer reference number, not the
                                    // InvNo field that is later passed to Send_Message.
                                    strSendSms = strSendSms + list[i].CustRefNo__IM_CustRefNo.ToString();
                                    // The remainder keeps its leading space (Substring(p1), not p1
                                    // + 1), and the next pass copies it after the value.
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@Invdate")
                                {
                                    // The space kept after the token separates the value from
                                    // the next word. For example "@Invdate is" gives "05-03-24 is".
                                    strSendSms = strSendSms + list[i].Date__IM_Date.ToString("dd-MM-yy");
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@invamt")
                                {
                                    // The amount token is matched only in this lower-case form, so
                                    // "@InvAmt " is copied literally by the branch below.
                                    strSendSms = strSendSms + list[i].BillAmt__IM_BillAmt.ToString();
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@Agent")
                                {
                                    strSendSms = strSendSms + list[i].AgentName.ToString();
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@CustName")
                                {
                                    strSendSms = strSendSms + list[i].CustName.ToString();
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@SuppName")
                                {
                                    strSendSms = strSendSms + list[i].SuppName.ToString();
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@#")
                                {
                                    // "@#" inserts a line break. The space after the token is
                                    // kept, so the next line of the message begins with a space.
                                    strSendSms = strSendSms + Environment.NewLine;
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                if (SMSDescription == "@Cmpname.")
                                {
                                    SMSDescription = "";
                                    strSendSms = strSendSms + " ~ " + Program.CmpName.ToString();

                                }

                            }
                            else
                            {
                                // With no space left, the only ending replaced here is
                                // "@Cmpname.". Any other trailing "@..." token is copied as it
                                // stands after this check.
                                if (SMSDescription == "@Cmpname.")
                                {
                                    SMSDescription = "";
                                    strSendSms = strSendSms + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            // Copies an unrecognised token so the next pass does not find the same
                            // "@" again. After a replacement the remainder starts with a space,
                            // and after "@Cmpname." it is empty, so neither case enters this
                            // branch. For example "@Foo bar" appends "@Foo" and leaves " bar".
                            if (SMSDescription.StartsWith("@"))
                            {
                                // p1 was measured before any change, which is still valid because
                                // this branch runs only when no replacement altered
                                // SMSDescription.
                                int TagEnd = p1 > 0 ? p1 : SMSDescription.Length;
                                strSendSms = strSendSms + SMSDescription.Substring(0, TagEnd);
                                SMSDescription = SMSDescription.Substring(TagEnd);
                            }
                            // The loop stops only when no "@" is left. Literal text after the last
                            // placeholder is appended once the loop ends.
                            valb = SMSDescription.Contains("@");
                        }
                        // With a template ending "@invamt due" the loop stops with " due" left,
                        // and that text is added here after the amount.
                        strSendSms = strSendSms + SMSDescription;

                        // The invoice number is used only to name the outbox file. The text and
                        // recipient list are passed as built.
                        Send_Message(strSendSms, strSendSms1, list[i].InvNo__IM_InvNo.ToString());

                    }

                }

                return flag;
            }
            catch (Exception ex)
            {

                // Any exception during selection, loading or templating is shown, written to the
                // exception log and reported as true, the same value the user-facing stops above
                // return.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                   " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_LRNo_Agent(String SMSDesc)
        {
            try
            {
                bool flag = false;
                int rowCount = dataGridView1.Rows.Count;
                string strinvId = "";
                int intSelRow = 0;
                int i;
                long id;
                for (i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        id = 0;
                        id = (long)(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        strinvId = strinvId + id.ToString() + ",";
                        intSelRow++;
                    }
                }

                if (intSelRow > 0)
                {
                    // Removes the trailing comma so the id list has no empty last entry.
                    strinvId = strinvId.Substring(0, strinvId.Length - 1);
                }
                else
                {
                    strinvId = "";
                    MessageBox.Show("Select any Record.... ", "Message",
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> accList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> list = new List<ABM6_Invoice.Defination.Invoice>();

                if (strinvId != "")
                {
                    // As in sendSMS_Due, accList[i] is read for list[i], so the data layer must
                    // return accounts paired by index with the invoices.
                    list = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref accList, strinvId);


                    i = 0;
                    for (i = 0; i < list.Count; i++)
                    {
                        string SMSDescription = SMSDesc;
                        string strSendSms = "";
                        string strSendSms1 = "";
                        if (accList[i].AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            if (accList[i].AccDetails.CtMob1__AD_CtMob1 != null
                                && accList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                strSendSms1 = accList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }

                        if (accList[i].AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            if (accList[i].AccDetails.CtMob2__AD_CtMob2 != null
                                && accList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                if (strSendSms1 != "")
                                {
                                    strSendSms1 = strSendSms1 + "," + accList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                                else
                                {
                                    strSendSms1 = accList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }
                        }

                        if (accList[i].AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (accList[i].AccDetails.CtMob3__AD_CtMob3 != null
                                && accList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (strSendSms1 != "")
                                {
                                    strSendSms1 = strSendSms1 + "," + accList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    strSendSms1 = accList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }

                        // The first account with no enabled number ends the method, leaving later
                        // invoices unsent.
                        if (strSendSms1 == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            flag = true;
                            return true;
                        }

                        // Runs the same "@" splitting pass as sendSMS_Due, consuming
                        // SMSDescription from the left until no "@" remains.
                        bool valb = SMSDescription.Contains("@");
                        while (valb == true)
                        {

                            string strmodify1 = "";
                            int o1 = SMSDescription.IndexOf("@");
                            strmodify1 = SMSDescription.Substring(0, o1);
                            strSendSms = strSendSms + strmodify1;
                            SMSDescription = SMSDescription.Substring(o1);
                            int p1 = SMSDescription.IndexOf(" ");
                            // Token matching is exact and case-sensitive. "@L.R.No" must include
                            // its dots and be followed by a space to be replaced.
                            if (p1 > 0)
                            {
                                strmodify1 = SMSDescription.Substring(0, p1);
                                if (strmodify1 == "@trana")
                                {
                                    strSendSms = strSendSms + list[i].TransportName__IM_Transport.ToString();
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@L.R.No")
                                {
                                    strSendSms = strSendSms + list[i].LRNo__IM_LRNo.ToString();
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@LRDate")
                                {
                                    // LR dates are written as day-month-two-digit-year, the same
                                    // pattern used for invoice dates.
                                    strSendSms = strSendSms + list[i].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@Agent")
                                {
                                    strSendSms = strSendSms + list[i].AgentName.ToString();
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@CustName")
                                {
                                    strSendSms = strSendSms + list[i].CustName.ToString();
                                    SMSDescription = SMSDescription.Substring(p1);

                                }

                                else if (strmodify1 == "@SuppName")
                                {
                                    strSendSms = strSendSms + list[i].SuppName.ToString();
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@#")
                                {
                                    strSendSms = strSendSms + Environment.NewLine;
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                // This check compares the remainder with its leading space still
                                // on. For a template ending "@LRDate @Cmpname." the date is
                                // appended, the remainder becomes " @Cmpname.", and it is replaced
                                // here in one step with " ~ " and the company name.
                                if (SMSDescription == " @Cmpname.")
                                {
                                    SMSDescription = "";
                                    strSendSms = strSendSms + " ~ " + Program.CmpName.ToString();

                                }

                            }
                            else
                            {
                                // Matches a bare "@Cmpname." left as the whole remainder, for
                                // instance when the literal text before it was just copied in this
                                // pass.
                                if (SMSDescription == "@Cmpname.")
                                {
                                    SMSDescription = "";
                                    strSendSms = strSendSms + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            // Copies an unmatched token unchanged so the next pass moves past this
                            // "@". p1 still indexes this string, since no replacement happened.
                            if (SMSDescription.StartsWith("@"))
                            {
                                int TagEnd = p1 > 0 ? p1 : SMSDescription.Length;
                                strSendSms = strSendSms + SMSDescription.Substring(0, TagEnd);
                                SMSDescription = SMSDescription.Substring(TagEnd);
                            }
                            valb = SMSDescription.Contains("@");
                        }
                        strSendSms = strSendSms + SMSDescription;

                        // Sends with the invoice number, which Send_Message uses only for the
                        // outbox file name.
                        Send_Message(strSendSms, strSendSms1, list[i].InvNo__IM_InvNo.ToString());

                    }

                }

                return flag;

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                   " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Uses the same steps and invoice tokens as sendSMS_Due, but the invoices and accounts
        /// come from ReadAll_SelectedAgentName, so the numbers used are those of the accounts it
        /// returns. Returns true on no selection, a missing number or a caught exception, and false
        /// otherwise.
        /// </summary>
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
                bool flag = false;
                int rowCount = dataGridView1.Rows.Count;
                string strinvId = "";
                int intSelRow = 0;
                int i;
                long id;
                for (i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        id = 0;
                        id = (long)(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        strinvId = strinvId + id.ToString() + ",";
                        intSelRow++;
                    }
                }

                if (intSelRow > 0)
                {
                    strinvId = strinvId.Substring(0, strinvId.Length - 1);
                }
                else
                {
                    strinvId = "";
                    MessageBox.Show("Select any Record.... ", "Message",
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> accList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> list = new List<ABM6_Invoice.Defination.Invoice>();

                if (strinvId != "")
                {
                    // accList[i] is paired by index with list[i] in the loop below, so both lists
                    // must come back in the same order.
                    list = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref accList, strinvId);


                    i = 0;
                    for (i = 0; i < list.Count; i++)
                    {
                        string SMSDescription = SMSDesc;
                        string strSendSms = "";
                        string strSendSms1 = "";
                        if (accList[i].AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            if (accList[i].AccDetails.CtMob1__AD_CtMob1 != null
                                && accList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                strSendSms1 = accList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }

                        if (accList[i].AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            if (accList[i].AccDetails.CtMob2__AD_CtMob2 != null
                                && accList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                if (strSendSms1 != "")
                                {
                                    strSendSms1 = strSendSms1 + "," + accList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                                else
                                {
                                    strSendSms1 = accList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }
                        }

                        if (accList[i].AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (accList[i].AccDetails.CtMob3__AD_CtMob3 != null
                                && accList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (strSendSms1 != "")
                                {
                                    strSendSms1 = strSendSms1 + "," + accList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    strSendSms1 = accList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }

                        // The first account without a usable number ends the method, and no
                        // message goes to the invoices after it.
                        if (strSendSms1 == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            flag = true;
                            return true;
                        }

                        // The tokens recognised in this pass are @Invno, @Invdate, @invamt
                        // (lower-case i only), @Agent, @CustName, @SuppName and @#, each followed
                        // by a space.
                        bool valb = SMSDescription.Contains("@");
                        while (valb == true)
                        {

                            string strmodify1 = "";
                            int o1 = SMSDescription.IndexOf("@");
                            strmodify1 = SMSDescription.Substring(0, o1);
                            strSendSms = strSendSms + strmodify1;
                            SMSDescription = SMSDescription.Substring(o1);
                            int p1 = SMSDescription.IndexOf(" ");
                            if (p1 > 0)
                            {
                                strmodify1 = SMSDescription.Substring(0, p1);
                                // As in sendSMS_Due, this token inserts the customer reference
                                // number rather than the invoice number.
                                if (strmodify1 == "@Invno")
                                {
                                    strSendSms = strSendSms + list[i].CustRefNo__IM_CustRefNo.ToString();
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@Invdate")
                                {
                                    strSendSms = strSendSms + list[i].Date__IM_Date.ToString("dd-MM-yy");
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@invamt")
                                {
                                    strSendSms = strSendSms + list[i].BillAmt__IM_BillAmt.ToString();
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@Agent")
                                {
                                    strSendSms = strSendSms + list[i].AgentName.ToString();
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@CustName")
                                {
                                    strSendSms = strSendSms + list[i].CustName.ToString();
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@SuppName")
                                {
                                    strSendSms = strSendSms + list[i].SuppName.ToString();
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                else if (strmodify1 == "@#")
                                {
                                    strSendSms = strSendSms + Environment.NewLine;
                                    SMSDescription = SMSDescription.Substring(p1);

                                }
                                if (SMSDescription == "@Cmpname.")
                                {
                                    SMSDescription = "";
                                    strSendSms = strSendSms + " ~ " + Program.CmpName.ToString();

                                }

                            }
                            else
                            {
                                if (SMSDescription == "@Cmpname.")
                                {
                                    SMSDescription = "";
                                    strSendSms = strSendSms + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            // Copies an unmatched token so the loop makes progress. After a
                            // replacement the remainder begins with a space and skips this branch.
                            if (SMSDescription.StartsWith("@"))
                            {
                                int TagEnd = p1 > 0 ? p1 : SMSDescription.Length;
                                strSendSms = strSendSms + SMSDescription.Substring(0, TagEnd);
                                SMSDescription = SMSDescription.Substring(TagEnd);
                            }
                            valb = SMSDescription.Contains("@");
                        }
                        strSendSms = strSendSms + SMSDescription;

                        // The invoice number passed here only names the outbox file.
                        Send_Message(strSendSms, strSendSms1, list[i].InvNo__IM_InvNo.ToString());

                    }

                }

                return flag;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                   " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Sends Desc to Number through the channel named by Program.oGlobal.smsFlag. "D" uses the
        /// port, baud and time settings, "G" a gateway with user id and password, and "W" a user
        /// name and password. Any other flag sends nothing and leaves response empty, so no file is
        /// written. Number may hold several comma-separated recipients as built by the callers.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string response1 = "";
            string response = "";
            
            if (Program.oGlobal.smsFlag == "D")
            {
                response = sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }

            if (Program.oGlobal.smsFlag == "G")
            {
                response = sms.SendSMS_GateWay_New(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                response1 = response.Trim();
                // The gateway reply counts as failed only when it contains "error-description".
                // Any other reply, even an empty one, shows the success box.
                if (response1.Contains("error-description"))
                {
                    MessageBox.Show("Message Not Send.Please Try Again Later", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                else
                {
                    MessageBox.Show("Message Sent SuccessFully", "Information",
                       MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            if (Program.oGlobal.smsFlag == "W")
            {
                response = sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }

            // The outbox copy is written only when the channel result is exactly "OK". The
            // gateway's message box above does not depend on this check.
            if (response == "OK")
            {
                string path = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(path + "\\" + "SMS"))
                {
                    System.IO.Directory.CreateDirectory(path + "\\" + "SMS");
                }
                if (!System.IO.Directory.Exists(path + "\\" + "SMS" + "\\" + "Outbox"))
                {
                    System.IO.Directory.CreateDirectory(path + "\\" + "SMS" + "\\" + "Outbox");
                }
                string strDate;
                // Builds a timestamp of the form yyyyMMdd_HHmmss from local time, padding month,
                // day, hour, minute and second to two digits. DateTime.Now is read separately for
                // each part, so the parts can come from slightly different moments.
                strDate = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00")
                    + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                string strFile;
                // The file name joins company code, timestamp and invoice number, as in
                // "CODE_yyyyMMdd_HHmmss_INV.csv". FileMode.Create replaces an existing file, so
                // two sends for the same invoice within one second keep only the later text.
                strFile = path + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strDate + "_" + InvNo + ".csv";

                System.IO.FileStream fs = new System.IO.FileStream(strFile,
                    System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter m_streamWriter = new System.IO.StreamWriter(fs);

                // The line is the recipients followed by the message. Because Number may hold
                // commas, "m1,m2,text" gives one field per number before the text. Commas or "@#"
                // line breaks inside the message are written as they are.
                Desc = Number + "," + Desc;
                m_streamWriter.WriteLine(Desc);
                m_streamWriter.Close();
            }
        }




        /// <summary>
        /// Clears the selected customer, item, supplier and agent ids to 0 and puts a new instance
        /// in Program.frmZInvoiceList, so the shared reference no longer points at the closed form.
        /// </summary>
        private void frmInvoiceAgencyMList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new frmInvoiceAgencyMList1();
        }



        /// <summary>
        /// Every key press in the city box opens the keyword picker for group 2. A letter key
        /// (KeyValue 65 to 90, A to Z) is passed as the picker's starting text, so typing "M" opens
        /// it with "M". Other keys open it with no starting text.
        /// </summary>
        private void txtSuppCity_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {

                AmisysItem amysouterle;


                ABM_6.MDI.frmList n = new ABM_6.MDI.frmList();
                n.strKeyCode = "City";
                n.Text = "City";
                n.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    n.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> List = new List<ABM6_Item.Keyword>();
                List = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> iCol = new List<AmisysItem>();
                // Each keyword becomes a picker item carrying its value text and group number.
                for (int j = 0; j < List.Count; j++)
                {
                    iCol.Add(new Weldano.AmisysItem(List[j].KeyValue__Z_KeyValue, List[j].GrpNo__Z_GrpNo));

                }
                n.Myitems = iCol;
                // Places and sizes the picker relative to gbWork's location.
                n.X_Axis = gbWork.Location.X + 680;
                n.Y_Axis = gbWork.Location.Y - 10;
                n.W_Width = 300;
                n.H_Height = 350;
                n.ShowDialog();
                amysouterle = n.SelItem;
                n.Dispose();
                // Assigning the text raises txtSuppCity_TextChanged, which refills the grid. The
                // simulated Tab then moves focus to the next control.
                txtSuppCity.Text = amysouterle.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                              " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Refills the grid on every text change, whether typed or set from the picker.
        /// </summary>
        private void txtSuppCity_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Counts ticked rows in all but the last grid row and reports the result through ref
        /// parameters. It stops as soon as a second ticked row is found, so intSelRecs ends as 0, 1
        /// or 2. intID and intRow hold the last ticked row seen: the only one when intSelRecs is 1,
        /// the second when it is 2. With no ticked rows, intID keeps the caller's value and intRow
        /// is not changed.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rowcount = dataGridView1.Rows.Count;
                intSelRecs = 0;

                for (int ctr = 0; ctr < rowcount - 1; ctr++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ctr].Value) == true)
                    {
                        intID = (long)(long.Parse(dataGridView1["IM_Id", ctr].Value.ToString()));
                        intSelRecs = intSelRecs + 1;
                        intRow = ctr;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection change refills the grid only when FilterFlag is "T"; otherwise it is
            // ignored here.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // Each click on the check box refills the grid.
            Fill_InviceGridView();
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;

            // Makes the grid editable only while the current cell is in column 0 and not in the
            // last row. The check column is therefore the only one a user can change, and it is
            // the column the sendSMS_* methods and Get_Selected_Invoices read.
            if (e.ColumnIndex == 0 && row != dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }
    }
}
