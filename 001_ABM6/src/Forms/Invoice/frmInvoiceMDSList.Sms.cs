/*
 * Sends text messages for the invoices checked in dataGridView1, and also handles other actions on
 * the invoice list: marking a receipt as received, updating or generating agent commission,
 * filtering key presses and refilling the grid. btnSMSSeviceNew_Click opens frmsms to collect SMS
 * types and templates, then calls the four sendSMS_ methods in turn. Each of these collects the
 * checked invoice numbers, loads the invoices and their customer or agent accounts from
 * Program.ObjInvoiceDL, fills the template's @ tokens for each invoice and passes the text to
 * Send_Message. Send_Message picks a channel from Program.oGlobal.smsFlag and, on an "OK" result,
 * writes a CSV copy under SMS\Outbox. The handlers share the form fields intRow, GvId and
 * LogMessage. Every method with a try block reports an exception by showing and logging
 * LogMessage.
 */
#region Namespace
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using System.Data.SqlClient;
using Microsoft.Office.Interop.Excel;


using ObbeNix;
using LorraTor;
using ABM6_Voucher;
using ABM6_Account;
using ABM6_Reports;
using Weldano;
using ABM6_Reference;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Challan;

#endregion -------End

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMDSList : System.Windows.Forms.Form
    {
        #region User defined fuction

        /// <summary>
        /// Sends the lorry-receipt template to the customer of each checked invoice. It returns
        /// false only when every loaded invoice has been handed to Send_Message. It returns true
        /// when nothing is checked, when a customer has no mobile number, or when any exception
        /// occurs, including one thrown inside Send_Message, and the caller treats true as stop.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {

                Boolean Flag = false;
                // rowCount includes the new-row placeholder when the grid allows adding rows; its
                // checkbox cell is normally empty, and Convert.ToBoolean turns a null value into
                // false, so that row is skipped.
                int rowCount = dataGridView1.Rows.Count;
                string strChkId = "";
                int chkCount = 0;

                // Column 0 holds the selection checkbox and column 2 the invoice number. A checked
                // row whose number cell is empty or not numeric throws here, and the catch reports
                // it.
                for (int i = 0; i <= rowCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 Invno = 0;
                        Invno = Int64.Parse(dataGridView1[2, i].Value.ToString());
                        // Parsing and then printing the number normalises the cell text, so " 012"
                        // becomes "12". For example, checked rows holding 12 and 15 build "12,15,"
                        // before the trim below.
                        strChkId = strChkId + Invno.ToString() + ",";
                        chkCount = chkCount + 1;
                    }
                }
                if (chkCount > 0)
                {
                    // This removes the trailing comma, so "12,15," becomes "12,15" for the id list
                    // passed to the data layer.
                    strChkId = strChkId.Substring(0, strChkId.Length - 1);
                }
                else
                {
                    strChkId = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning true here makes the caller stop processing the remaining SMS types
                    // as well.
                    return true;
                }

                // Acc starts empty and is passed by reference so that the data layer can fill it
                // next to the invoice list it returns.
                List<ABM6_Account.Account> Acc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> invoice = new List<ABM6_Invoice.Defination.Invoice>();
                // strChkId cannot be empty at this point, because the no-selection case has
                // already returned above.
                if (strChkId != "")
                {
                    // Acc is filled in step with the returned invoices, and Acc[i] is read for
                    // invoice[i]. The loop relies on both lists having the same order and length.
                    invoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref Acc, strChkId);
                    for (int i = 0; i < invoice.Count; i++)
                    {

                        // Each invoice starts from a fresh copy of the template, so the
                        // consumption of SMSDesc1 during one invoice leaves the next invoice's
                        // text intact.
                        string SMSDesc1 = SMSDesc;
                        string SMSDesc_tosend = "";
                        string Number = "";
                        // Only the account's first mobile field is used, and an empty string
                        // counts as missing, the same as null.
                        if (Acc[i].AccDetails.CtMob1__AD_CtMob1 != null && Acc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = Acc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Number == "")
                        {

                            // One missing mobile number stops the whole batch. Invoices earlier in
                            // the list have already been sent and are not rolled back.
                            MessageBox.Show("Enter Customer Number First");
                            Flag = true;
                            return true;
                        }
                        // Worked trace for "Sent by @trana with @L.R.No. dated @LRDate.
                        // @Cmpname.": "Sent by " is copied, then the transport name and a space,
                        // then " with ", then the LR number and ". ", then " dated ", then the
                        // date and ". ". The remainder is then exactly " @Cmpname.", which becomes
                        // " ~ " plus the company name and ends the loop.
                        bool usedFlag = SMSDesc1.Contains("@");
                        while (usedFlag == true)
                        {
                            string v = "";
                            // The template is consumed left to right: text before the next '@' is
                            // copied verbatim, then the token up to the next space is replaced. A
                            // template with no '@' never enters this loop body.
                            int strAtIndex = SMSDesc1.IndexOf("@");
                            // At this point v holds the literal text before the '@'. The same
                            // variable is reused below to hold the token.
                            v = SMSDesc1.Substring(0, strAtIndex);
                            SMSDesc_tosend = SMSDesc_tosend + v;
                            // After this line SMSDesc1 always starts with '@', so a space index of
                            // 0 cannot occur and the branch below only tests for a positive index.
                            SMSDesc1 = SMSDesc1.Substring(strAtIndex);

                            // A value of -1 means no space follows, so the token runs to the end
                            // of the template and is handled by the else branch.
                            int strAnyIndex = SMSDesc1.IndexOf(" ");

                            if (strAnyIndex > 0)
                            {
                                v = SMSDesc1.Substring(0, strAnyIndex);
                                // Tokens must match exactly, including the trailing dot, because
                                // the token ends at the next space. For example "@L.R.No. is"
                                // yields the token "@L.R.No." while "@LRNo is" matches nothing.
                                if (v == "@trana")
                                {
                                    // The transport name gets its own trailing space and the
                                    // remainder keeps its leading space, so "@trana with" yields
                                    // two spaces before "with".
                                    SMSDesc_tosend = SMSDesc_tosend + invoice[i].TransportName__IM_Transport.ToString() + " ";
                                    // Cutting at the space leaves the remainder starting with that
                                    // space, so the StartsWith("@") check below does not fire
                                    // after a token has been replaced.
                                    SMSDesc1 = SMSDesc1.Substring(strAnyIndex);
                                }
                                else if (v == "@L.R.No.")
                                {
                                    // The trailing dot of the token is written back as ". ", and
                                    // the remaining text keeps its leading space, so "@L.R.No.
                                    // dated" becomes "1234.  dated" with two spaces.
                                    SMSDesc_tosend = SMSDesc_tosend + invoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    SMSDesc1 = SMSDesc1.Substring(strAnyIndex);
                                }
                                else if (v == "@LRDate.")
                                {
                                    // The custom format "dd-MM-yy" prints a two-digit day, month
                                    // and year separated by literal hyphens.
                                    SMSDesc_tosend = SMSDesc_tosend + invoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SMSDesc1 = SMSDesc1.Substring(strAnyIndex);
                                }
                                // The company placeholder is recognised only as the whole
                                // remaining text, with one leading space left over from the
                                // previous replacement. Any other text after "@Cmpname." stops it
                                // from being replaced.
                                if (SMSDesc1 == " @Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    // Setting SMSDesc1 to empty ends the loop and leaves nothing
                                    // for the final append after it.
                                    SMSDesc_tosend = SMSDesc_tosend + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // This branch is reached when no space follows the '@'. Only a
                                // remainder of exactly "@Cmpname." is replaced here; any other
                                // token is copied as it stands below.
                                if (SMSDesc1 == "@Cmpname.")
                                {
                                    // For a template ending "Thanks @Cmpname." the text "Thanks "
                                    // has already been copied, so the result reads "Thanks  ~ "
                                    // followed by the company name.
                                    SMSDesc1 = "";
                                    SMSDesc_tosend = SMSDesc_tosend + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // Only a token that matched nothing still starts with '@' here.
                            // Without this step the next pass would find the same '@' at index 0
                            // and repeat forever. For example, "@xyz rest" copies "@xyz" and
                            // leaves " rest".
                            if (SMSDesc1.StartsWith("@"))
                            {
                                // strAnyIndex was measured before any replacement. It is only used
                                // when no token matched, so the remainder is unchanged and the
                                // index still fits it.
                                int TagEnd = strAnyIndex > 0 ? strAnyIndex : SMSDesc1.Length;
                                SMSDesc_tosend = SMSDesc_tosend + SMSDesc1.Substring(0, TagEnd);
                                SMSDesc1 = SMSDesc1.Substring(TagEnd);
                            }
                            // An unknown token is copied as it stands. Text after the last
                            // placeholder is added once the loop ends.
                            usedFlag = SMSDesc1.Contains("@");
                        }
                        // This appends whatever follows the last placeholder, or the whole
                        // template when it contains no '@'.
                        SMSDesc_tosend = SMSDesc_tosend + SMSDesc1;



                        // The invoice number is used by Send_Message only to name the outbox file.
                        // Send_Message returns nothing, so a failed send that does not throw still
                        // lets the loop go on to the next invoice.
                        Send_Message(SMSDesc_tosend, Number, invoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return Flag;
            }
            catch (Exception ex)
            {
                // The logged text has the form "Err ~ <form Name> ~  sendSMS_LRNo()  :   <message>
                // Source : <source>"; GetCurrentMethod inside the catch names the enclosing
                // method.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Because the caller stops on true, an exception for one invoice ends the whole
                // run, including any agent messages still to come.
                return true;
            }
        }

        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                Boolean Flag = false;
                int rowCount = dataGridView1.Rows.Count;
                string strChkId = "";
                int chkCount = 0;

                for (int i = 0; i <= rowCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 Invno = 0;
                        Invno = Int64.Parse(dataGridView1[2, i].Value.ToString());
                        strChkId = strChkId + Invno.ToString() + ",";
                        chkCount = chkCount + 1;
                    }
                }
                if (chkCount > 0)
                {
                    strChkId = strChkId.Substring(0, strChkId.Length - 1);
                }
                else
                {
                    strChkId = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> Acc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> invoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strChkId != "")
                {
                    // This uses the same customer lookup as sendSMS_LRNo, so Acc[i] must again
                    // belong to invoice[i].
                    invoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref Acc, strChkId);

                    for (int i = 0; i < invoice.Count; i++)
                    {
                        string SMSDesc2 = SMSDesc;
                        string SMSDesc_tosend = "";
                        string Number = "";
                        if (Acc[i].AccDetails.CtMob1__AD_CtMob1 != null && Acc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = Acc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Number == "")
                        {

                            MessageBox.Show("Enter Customer Number First");
                            Flag = true;
                            return true;
                        }
                        // For "Bill @Invno of @invamt is due", with prefix AB, number 12 and an
                        // amount printing as 500, the loop builds "Bill AB-12  of 500  is due",
                        // with two spaces after each value.
                        bool usedFlag = SMSDesc2.Contains("@");
                        while (usedFlag == true)
                        {
                            string v = "";
                            // This uses the same left-to-right substitution as sendSMS_LRNo.
                            int strAtIndex = SMSDesc2.IndexOf("@");
                            v = SMSDesc2.Substring(0, strAtIndex);
                            SMSDesc_tosend = SMSDesc_tosend + v;
                            SMSDesc2 = SMSDesc2.Substring(strAtIndex);

                            int strAnyIndex = SMSDesc2.IndexOf(" ");

                            if (strAnyIndex > 0)
                            {
                                v = SMSDesc2.Substring(0, strAnyIndex);
                                if (v == "@Invno")
                                {
                                    // The prefix and number are joined with a hyphen.
                                    // Concatenating a null prefix adds nothing, which would give
                                    // "-12".
                                    SMSDesc_tosend = SMSDesc_tosend + invoice[i].Prefix__IM_Prefix + "-" + invoice[i].InvNo__IM_InvNo.ToString() + " ";
                                    SMSDesc2 = SMSDesc2.Substring(strAnyIndex);
                                }
                                else if (v == "@Invdate")
                                {
                                    // No space is appended after the date here, unlike the other
                                    // tokens, so the text that follows keeps only the space that
                                    // was left in the template.
                                    SMSDesc_tosend = SMSDesc_tosend + invoice[i].Date__IM_Date.ToString("dd-MM-yy");
                                    SMSDesc2 = SMSDesc2.Substring(strAnyIndex);
                                }
                                else if (v == "@invamt")
                                {
                                    SMSDesc_tosend = SMSDesc_tosend + invoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSDesc2 = SMSDesc2.Substring(strAnyIndex);
                                }
                                // Unlike the receipt methods, this check has no leading space, so
                                // "@Cmpname." only matches when the preceding replacement consumed
                                // the space. In the usual case that is the else branch below.
                                if (SMSDesc2 == "@Cmpname.")
                                {
                                    SMSDesc2 = "";
                                    SMSDesc_tosend = SMSDesc_tosend + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMSDesc2 == "@Cmpname.")
                                {
                                    SMSDesc2 = "";
                                    SMSDesc_tosend = SMSDesc_tosend + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            if (SMSDesc2.StartsWith("@"))
                            {
                                int TagEnd = strAnyIndex > 0 ? strAnyIndex : SMSDesc2.Length;
                                SMSDesc_tosend = SMSDesc_tosend + SMSDesc2.Substring(0, TagEnd);
                                SMSDesc2 = SMSDesc2.Substring(TagEnd);
                            }
                            usedFlag = SMSDesc2.Contains("@");
                        }
                        SMSDesc_tosend = SMSDesc_tosend + SMSDesc2;
                        // As in sendSMS_LRNo, a send that returns a non-OK result does not stop
                        // the loop.
                        Send_Message(SMSDesc_tosend, Number, invoice[i].InvNo__IM_InvNo.ToString());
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

                Boolean Flag = false;
                int rowCount = dataGridView1.Rows.Count;
                string strChkId = "";
                int chkCount = 0;

                for (int i = 0; i <= rowCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 Invno = 0;
                        Invno = Int64.Parse(dataGridView1[2, i].Value.ToString());
                        strChkId = strChkId + Invno.ToString() + ",";
                        chkCount = chkCount + 1;
                    }
                }
                if (chkCount > 0)
                {
                    strChkId = strChkId.Substring(0, strChkId.Length - 1);
                }
                else
                {
                    strChkId = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> Acc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> invoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strChkId != "")
                {
                    // The same alignment rule holds: Acc[i] must be the agent account for
                    // invoice[i].
                    invoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref Acc, strChkId);
                    for (int i = 0; i < invoice.Count; i++)
                    {

                        string SMSDesc1 = SMSDesc;
                        string SMSDesc_tosend = "";
                        string Number = "";
                        if (Acc[i].AccDetails.CtMob1__AD_CtMob1 != null && Acc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = Acc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Number == "")
                        {
                            // A missing agent number stops the batch in the same way as a missing
                            // customer number, leaving earlier invoices already sent.
                            MessageBox.Show("Enter Agent Number First");
                            Flag = true;
                            return true;
                        }
                        bool usedFlag = SMSDesc1.Contains("@");
                        while (usedFlag == true)
                        {
                            string v = "";
                            int strAtIndex = SMSDesc1.IndexOf("@");
                            v = SMSDesc1.Substring(0, strAtIndex);
                            SMSDesc_tosend = SMSDesc_tosend + v;
                            SMSDesc1 = SMSDesc1.Substring(strAtIndex);

                            int strAnyIndex = SMSDesc1.IndexOf(" ");

                            if (strAnyIndex > 0)
                            {
                                v = SMSDesc1.Substring(0, strAnyIndex);
                                if (v == "@CustName")
                                {
                                    // @CustName is recognised only when a space follows it. For
                                    // example, "Goods of @CustName sent" yields the name, a space,
                                    // and then " sent".
                                    SMSDesc_tosend = SMSDesc_tosend + invoice[i].CustName.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(strAnyIndex);
                                }
                                // This chain starts a new if rather than an else if, so after
                                // @CustName is replaced the remaining text is compared again
                                // against the old token value. That comparison cannot match,
                                // because v still holds "@CustName".
                                if (v == "@trana")
                                {
                                    SMSDesc_tosend = SMSDesc_tosend + invoice[i].TransportName__IM_Transport.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(strAnyIndex);
                                }
                                else if (v == "@L.R.No.")
                                {
                                    SMSDesc_tosend = SMSDesc_tosend + invoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    SMSDesc1 = SMSDesc1.Substring(strAnyIndex);
                                }
                                else if (v == "@LRDate.")
                                {
                                    SMSDesc_tosend = SMSDesc_tosend + invoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SMSDesc1 = SMSDesc1.Substring(strAnyIndex);
                                }

                                // As in the customer method, the company token is replaced only
                                // when it is the whole remainder after a leading space.
                                if (SMSDesc1 == " @Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    SMSDesc_tosend = SMSDesc_tosend + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMSDesc1 == "@Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    SMSDesc_tosend = SMSDesc_tosend + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            if (SMSDesc1.StartsWith("@"))
                            {
                                int TagEnd = strAnyIndex > 0 ? strAnyIndex : SMSDesc1.Length;
                                SMSDesc_tosend = SMSDesc_tosend + SMSDesc1.Substring(0, TagEnd);
                                SMSDesc1 = SMSDesc1.Substring(TagEnd);
                            }
                            usedFlag = SMSDesc1.Contains("@");
                        }
                        SMSDesc_tosend = SMSDesc_tosend + SMSDesc1;



                        Send_Message(SMSDesc_tosend, Number, invoice[i].InvNo__IM_InvNo.ToString());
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
                Boolean Flag = false;
                int rowCount = dataGridView1.Rows.Count;
                string strChkId = "";
                int chkCount = 0;

                for (int i = 0; i <= rowCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 Invno = 0;
                        Invno = Int64.Parse(dataGridView1[2, i].Value.ToString());
                        strChkId = strChkId + Invno.ToString() + ",";
                        chkCount = chkCount + 1;
                    }
                }
                if (chkCount > 0)
                {
                    strChkId = strChkId.Substring(0, strChkId.Length - 1);
                }
                else
                {
                    strChkId = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> Acc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> invoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strChkId != "")
                {
                    // This uses the agent lookup again, so the numbers come from agent accounts
                    // aligned by index with the invoices.
                    invoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref Acc, strChkId);

                    for (int i = 0; i < invoice.Count; i++)
                    {
                        string SMSDesc2 = SMSDesc;
                        string SMSDesc_tosend = "";
                        string Number = "";
                        if (Acc[i].AccDetails.CtMob1__AD_CtMob1 != null && Acc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = Acc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Number == "")
                        {

                            MessageBox.Show("Enter Agent  Number First");
                            Flag = true;
                            return true;
                        }
                        bool usedFlag = SMSDesc2.Contains("@");
                        while (usedFlag == true)
                        {
                            string v = "";
                            int strAtIndex = SMSDesc2.IndexOf("@");
                            v = SMSDesc2.Substring(0, strAtIndex);
                            SMSDesc_tosend = SMSDesc_tosend + v;
                            SMSDesc2 = SMSDesc2.Substring(strAtIndex);

                            int strAnyIndex = SMSDesc2.IndexOf(" ");

                            if (strAnyIndex > 0)
                            {
                                v = SMSDesc2.Substring(0, strAnyIndex);
                                if (v == "@Invno")
                                {
                                    SMSDesc_tosend = SMSDesc_tosend + invoice[i].Prefix__IM_Prefix + "-" + invoice[i].InvNo__IM_InvNo.ToString() + " ";
                                    SMSDesc2 = SMSDesc2.Substring(strAnyIndex);
                                }
                                else if (v == "@Invdate")
                                {
                                    SMSDesc_tosend = SMSDesc_tosend + invoice[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    SMSDesc2 = SMSDesc2.Substring(strAnyIndex);
                                }
                                else if (v == "@CustName")
                                {
                                    SMSDesc_tosend = SMSDesc_tosend + invoice[i].CustName.ToString() + " ";
                                    SMSDesc2 = SMSDesc2.Substring(strAnyIndex);
                                }
                                else if (v == "@invamt")
                                {
                                    SMSDesc_tosend = SMSDesc_tosend + invoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSDesc2 = SMSDesc2.Substring(strAnyIndex);
                                }
                                // The remainder here still begins with the space left by a
                                // replacement, so this exact comparison needs the whole remainder
                                // to be "@Cmpname." with nothing before it.
                                if (SMSDesc2 == "@Cmpname.")
                                {
                                    SMSDesc2 = "";
                                    SMSDesc_tosend = SMSDesc_tosend + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMSDesc2 == "@Cmpname.")
                                {
                                    SMSDesc2 = "";
                                    SMSDesc_tosend = SMSDesc_tosend + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            if (SMSDesc2.StartsWith("@"))
                            {
                                int TagEnd = strAnyIndex > 0 ? strAnyIndex : SMSDesc2.Length;
                                SMSDesc_tosend = SMSDesc_tosend + SMSDesc2.Substring(0, TagEnd);
                                SMSDesc2 = SMSDesc2.Substring(TagEnd);
                            }
                            usedFlag = SMSDesc2.Contains("@");
                        }
                        SMSDesc_tosend = SMSDesc_tosend + SMSDesc2;
                        Send_Message(SMSDesc_tosend, Number, invoice[i].InvNo__IM_InvNo.ToString());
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
        /// Sends Desc to Number through the channel selected by smsFlag, where "D" means the modem
        /// port, "G" the gateway and "W" the web service. Only when the result is exactly "OK" is a
        /// copy written as Outbox\&lt;CmpCode&gt;_&lt;yyyyMMdd_HHmmss&gt;_&lt;InvNo&gt;.csv,
        /// containing "number,message". For any other flag value nothing is sent, output stays
        /// empty, and no file is written.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {

            // StatusStr is filled only on the gateway path, where it decides which message box is
            // shown.
            string StatusStr = "";
            string output = "";
            // smsFlag is compared case-sensitively, so a lower-case "d" selects no channel and
            // nothing is sent.
            if (Program.oGlobal.smsFlag == "D")
            {
                // The modem path takes its port, baud and time settings from Program.oGlobal, and
                // its result is not shown to the user here.
                output = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                output = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // A reply of one character or less leaves StatusStr empty, so the raw reply is
                // shown instead.
                if (output.Length > 1)
                {
                    // A gateway reply is treated as a success when it starts with "OK".
                    StatusStr = output.Substring(0, 2);
                }

                if (StatusStr == "OK")
                {
                    MessageBox.Show(StatusStr);
                }
                else
                {
                    MessageBox.Show(output);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                // This path signs in with userName and passWord, not with the gateway's smsUserId
                // and smsPassword, and shows no message box.
                output = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }
            // The file is written only on an exact "OK". A gateway reply such as "OK:123" shows a
            // success message but saves no file.
            if (output == "OK")
            {
                // BaseDirectory is the folder the application runs from, so the outbox sits beside
                // the executable.
                string loc = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(loc + "\\SMS"))
                {
                    Directory.CreateDirectory(loc + "\\SMS");
                }
                if (!Directory.Exists(loc + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(loc + "\\SMS\\Outbox");
                }

                // The name has one-second resolution, so two sends for the same invoice within the
                // same second overwrite each other's file because of FileMode.Create. For example,
                // 5 March at 09:07:02 gives "20XX0305_090702".
                string DtNm = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                // BaseDirectory normally ends in a separator, which is why this path has no
                // leading backslash, while the directory checks above add one.
                string fl = loc + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + DtNm + "_" + InvNo + ".csv";
                // FileMode.Create replaces any existing file of the same name.
                FileStream W_FileWrite = new FileStream(fl, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                StreamWriter W_StreamWrite = new StreamWriter(W_FileWrite);

                // The message is written as-is, so a comma inside it splits into extra CSV
                // columns.
                Desc = Number + "," + Desc;
                // Each file holds a single line, the number followed by a comma and then the
                // message, for example "9800000000,Your goods sent by ...".
                W_StreamWrite.WriteLine(Desc);
                
                // Closing the StreamWriter flushes the text and also closes W_FileWrite beneath
                // it.
                W_StreamWrite.Close();
            }
        }
        #endregion --------End
        #region Event Fuction

        /// <summary>
        /// Runs the SMS types chosen in frmsms. Customer messages are sent first, then agent
        /// messages. The first method that returns true stops all later sends.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewRow currentRow = new System.Windows.Forms.DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                // intRow is a form field, so the index stored here stays visible to other handlers
                // after this click.
                intRow = currentRow.Index;

                // If nothing is current this throws before the check, and the catch shows the
                // error.
                if (dataGridView1[2, intRow].Value == null)
                {
                    // Returning here sends nothing at all. This happens, for example, when the
                    // current row's invoice cell is empty, as in the new-row line.
                    return;
                }
               
                string[] strItem = null;
                string[] strItemA = null;
                string[] strItemDescription = null;
                string[] strItemDescriptionA = null; 


                frmsms frmdes = new frmsms();
                Boolean Flag = false;
                // ShowDialog blocks until frmsms closes, and only then are its four arrays read.
                frmdes.ShowDialog();
                strItem = frmdes.Item;
                strItemA = frmdes.ItemA;
                strItemDescription = frmdes.SMSDescription;
                strItemDescriptionA = frmdes.SMSAgentDescriptionAgent;
                // When frmsms leaves Item null or empty, every customer message type is skipped
                // and only the agent group below can run.
                if (strItem != null && strItem.Length > 0)
                {
                    for (int i = 0; i < strItem.Length; i++)
                    {
                        // Only the exact strings "L.R." and "Due" start a send. Any other entry is
                        // passed over without effect.
                        if (strItem[i] == "L.R.")
                        {
                            // strItemDescription is assumed to be index-aligned with strItem, and
                            // likewise strItemDescriptionA with strItemA.
                            Flag = sendSMS_LRNo(strItemDescription[i]);
                            if (Flag == true) { return; }
                        }
                        else if (strItem[i] == "Due")
                        {
                            // Each chosen type reads the checked rows and queries the data layer
                            // again, so choosing both types sends two messages for each invoice.
                            Flag = sendSMS_Due(strItemDescription[i]);
                            if (Flag == true) { return; }
                        }
                    }
                }

                // Agent messages run only after every customer type has returned false.
                if (strItemA != null && strItemA.Length > 0)
                {
                    for (int i = 0; i < strItemA.Length; i++)
                    {
                        if (strItemA[i] == "L.R.")
                        {
                            Flag = sendSMS_LRNo_Agent(strItemDescriptionA[i]);
                            if (Flag == true) { return; }
                        }
                        else if (strItemA[i] == "Due")
                        {
                            Flag = sendSMS_Due_Agent(strItemDescriptionA[i]);
                            if (Flag == true) { return; }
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

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T"; with any other value a change
                // in the combo leaves the grid as it is.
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

        /// <summary>
        /// Update the received flag of a lorry receipt
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int ChallanSelectCount = 0;
                // When CurrentRowFlag is "T" exactly one checked row is required. Otherwise the
                // current row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // GvId is passed by reference together with the count, so the call can set the
                    // id of the checked row.
                    Get_Selected_Invoices(ref ChallanSelectCount, ref GvId);
                    // Zero checked rows and several checked rows are both refused with the same
                    // warning.
                    if (ChallanSelectCount > 1 || ChallanSelectCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //Select None in gv
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // Setting each checkbox cell to 0 clears it, because later reads
                            // through Convert.ToBoolean treat 0 as false.
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // If there is no current row this line throws after the checkboxes have
                        // been cleared.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }

                    // The last grid row is skipped, which is the new-row placeholder when adding
                    // rows is enabled.
                    if (!(this.dataGridView1.Rows.Count - 1 == this.dataGridView1.CurrentRow.Index))
                    {
                        intRow = this.dataGridView1.CurrentRow.Index;
                        // On this path GvId takes the invoice number from column 2 of the current
                        // row, and intRow points at that same row.
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Column 35 holds the current received flag and is passed through unchanged. Any
                // toggling happens in the data layer. In the checked-row path intRow is not
                // updated by this method, so it keeps its earlier value.
                string RcvdFlag = dataGridView1[35, intRow].Value.ToString();

                // The success message appears whenever this call returns without throwing, and the
                // grid row is then refreshed with the same id and row index.
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdFlag);
                MessageBox.Show("Record Update Successfully");
                Update_Fill_GridView(GvId, intRow);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // This allows at most one '-' for a prefix-number search such as "AB-12".
                // Backspace is code 8. Pasted text is not filtered.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    // Letters are rejected in both states, so only digits, backspace and a single
                    // '-' can be typed. Deleting the '-' with backspace allows a new one to be
                    // typed.
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8 || e.KeyChar == '-')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;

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

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip text is set again on every hover, and SetToolTip replaces any
                // earlier text for the same control.
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewRow currentRow = new System.Windows.Forms.DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                intRow = currentRow.Index;

                // Only an empty box or exactly "0" is refused. Text such as "0.0" or "00" passes
                // and is sent as a zero percentage.
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string ChallanIds = "";
                int ChallanSelectCount = 0;
                // This overload returns the checked ids as one string and reports the count
                // through the reference argument.
                ChallanIds = Get_Selected_Invoices(ref ChallanSelectCount);
                if (ChallanSelectCount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Double AgentPer = 0;
                        AgentPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(ChallanIds, AgentPer);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // Count - 1 skips the new-row placeholder. Only visible checked rows get
                        // column 12 updated, but the database update used every selected id.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    // The cell gets the typed text rather than the parsed number,
                                    // so "5." stays "5." in the grid.
                                    dataGridView1[12, i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // Resetting the box to "0" makes the next click refused until a new
                        // percentage is typed.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Any number of dots can be typed, because only the character itself is checked,
                // not the text already in the box.
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8 || e.KeyChar == '.')
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewRow currentRow = new System.Windows.Forms.DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                // With no current row this line throws before the agent check, and the catch
                // reports it.
                intRow = currentRow.Index;
                // A commission can only be generated for one agent, so the agent filter must be
                // set.
                if (this.alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.alstagent.Focus();
                    return;
                }
                string ChallanIds = "";
                int ChallanSelectCount = 0;
                bool UnPaidFlag = false;
                // UnPaidFlag becomes true if any selected row is unpaid. The whole generation is
                // then refused rather than done for just the paid rows.
                ChallanIds = Get_Selected_PaidInvoices(ref ChallanSelectCount, ref UnPaidFlag);
                if (ChallanSelectCount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (UnPaidFlag == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // UpdateAFlag is reset before the commission form opens. The form opens
                        // modeless, so this list does not wait for it.
                        this.UpdateAFlag = "F";
                        frmAgentcommNew frm = new frmAgentcommNew();
                        // DirectFlag, the challan ids and the agent are set before Show, so they
                        // are already in place when the new form loads.
                        frm.DirectFlag = "T";
                        frm.strChallanId = ChallanIds;
                        frm.AgentId = this.alstagent.SelId;
                        // The commission form becomes a child of the same MDI parent as this list.
                        frm.MdiParent = MdiParent;
                        frm.Show();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                // Both radio buttons call this same refill when they are clicked.
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion --------End


    }
}
