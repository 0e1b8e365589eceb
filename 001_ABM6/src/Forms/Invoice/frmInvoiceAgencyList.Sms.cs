/*
 * Sends SMS messages for the invoices ticked in dataGridView1 and handles several of the invoice
 * list form's events. Each of the four sendSMS methods joins the IM_Id values of the ticked rows
 * into a comma-separated string and loads the matching invoices with a position-paired list of
 * customer or agent accounts. For each invoice it collects the enabled mobile numbers, expands the
 * '@' tokens of the template into a message and hands both to Send_Message. Send_Message picks a
 * sender from Program.oGlobal.smsFlag and, when the sender returns "OK", writes the number and
 * text to a CSV file under SMS\Outbox. The grid's first column is the tick box: CellEnter makes
 * only that column editable, and the sendSMS methods and Get_Selected_Invoices read it. The event
 * handlers clear shared selection state on close, fill the city box from a keyword list and refill
 * the grid when filters change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using ABM6_Account;
using ABM6_Item;
using ABM6_Reports;
using System.IO;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyList : System.Windows.Forms.Form
    {
        #region "Method"


        #region "SendSMS"
        /// <summary>
        /// Sends a lorry-receipt style message to the customer of each ticked invoice. It returns
        /// false when every loaded invoice was handed to Send_Message, and true when nothing is
        /// ticked, when an invoice has no usable number, or when an exception is caught. Callers
        /// can only tell "all went through" from "stopped early", not which of these happened.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool IsReturn = false;
                // Every row is scanned, including the last grid row, which Get_Selected_Invoices
                // skips.
                int cntRow = dataGridView1.Rows.Count;

                string SelIM_Id = "";

                int intSelRecs = 0;

                for (int I = 0; I < cntRow; I++)
                {
                    // Column 0 is the tick box. Convert.ToBoolean turns a null cell value into
                    // false, so rows that were never ticked count as unticked.
                    if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                    {
                        long intID = 0;
                        // A missing or non-numeric IM_Id throws here, and the catch block ends the
                        // whole send before any message goes out.
                        intID = long.Parse(dataGridView1["IM_Id", I].Value.ToString());

                        // Ids are gathered with a trailing comma. For example, ticked ids 12, 15
                        // and 20 give "12,15,20,", and the next step cuts the last character to
                        // make "12,15,20".
                        SelIM_Id = SelIM_Id + intID.ToString() + ",";
                        intSelRecs++;
                    }
                }

                if (intSelRecs > 0)
                {
                    SelIM_Id = SelIM_Id.Substring(0, SelIM_Id.Length - 1);
                }
                else
                {
                    SelIM_Id = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Nothing is ticked, so no data is read and no message is sent.
                    return true;
                }

                List<ABM6_Account.Account> li = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> l = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelIM_Id != "")
                {
                    // The read returns the invoices and fills li through ref. The loop below
                    // indexes li[i] alongside l[i], so the two lists must be the same length and
                    // in matching order, or the wrong account's numbers are used or indexing
                    // throws.
                    l = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref li, SelIM_Id);
                    for (int i = 0; i < l.Count; i++)
                    {
                        string Desc = SMSDesc;
                        string Desc_Full = "";
                        string Desc_Num = "";
                        // Each of the three mobile fields is used only when its check flag is the
                        // character 'T' and the number is non-empty. Enabled numbers are joined
                        // with commas in order. For example, flags T, F, T with mobiles A, B, C
                        // give "A,C".
                        if (li[i].AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            if (li[i].AccDetails.CtMob1__AD_CtMob1 != null && li[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                Desc_Num = li[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (li[i].AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            if (li[i].AccDetails.CtMob2__AD_CtMob2 != null && li[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                if (Desc_Num != "")
                                {
                                    Desc_Num = Desc_Num + "," + li[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                                else
                                {
                                    Desc_Num = li[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }
                        }
                        if (li[i].AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (li[i].AccDetails.CtMob3__AD_CtMob3 != null && li[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (Desc_Num != "")
                                {
                                    Desc_Num = Desc_Num + "," + li[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    Desc_Num = li[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }
                        // Returning here ends the method for all remaining invoices. Messages for
                        // invoices earlier in l have already been sent and are not undone.
                        if (Desc_Num == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            IsReturn = true;
                            return true;
                        }

                        // A token runs from an '@' up to the next space. Each pass copies the text
                        // before the '@', replaces or copies one token, and cuts both from Desc
                        // until no '@' is left.
                        bool Valid = Desc.Contains("@");
                        while (Valid == true)
                        {
                            string Replace = "";
                            // The loop runs only while Desc still holds an '@', so IndexOf never
                            // returns -1 here.
                            int count = Desc.IndexOf("@");
                            Replace = Desc.Substring(0, count);
                            // In this variant the literal text before a token is trimmed on both
                            // ends, so the spaces beside a token are dropped. Only @trana adds a
                            // space of its own. For example, "LR @L.R.No dt @LRDate @Cmpname."
                            // becomes "LR<lrno>dt<date> ~ <company>".
                            Desc_Full = Desc_Full + Replace.Trim();
                            Desc = Desc.Substring(count);
                            // Desc now starts with '@', so count1 is never 0. It is either the
                            // token's length or -1 when no space follows.
                            int count1 = Desc.IndexOf(" ");
                            if (count1 > 0)
                            {
                                Replace = Desc.Substring(0, count1);
                                // Tokens must match exactly, including case and dots, and every
                                // following branch cuts the token from Desc but leaves the space
                                // after it in place.
                                if (Replace == "@trana")
                                {
                                    // @trana is the only token here that adds a trailing space
                                    // after its value.
                                    Desc_Full = Desc_Full + l[i].TransportName__IM_Transport.ToString() + " ";
                                    Desc = Desc.Substring(count1);
                                }
                                else if (Replace == "@L.R.No")
                                {
                                    Desc_Full = Desc_Full + l[i].LRNo__IM_LRNo.ToString();
                                    Desc = Desc.Substring(count1);
                                }
                                else if (Replace == "@LRDate")
                                {
                                    // The date is written as two-digit day, month and year joined
                                    // by dashes.
                                    Desc_Full = Desc_Full + l[i].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    Desc = Desc.Substring(count1);
                                }
                                else if (Replace == "@Agent")
                                {
                                    Desc_Full = Desc_Full + l[i].AgentName.ToString();
                                    Desc = Desc.Substring(count1);
                                }
                                else if (Replace == "@CustName")
                                {
                                    Desc_Full = Desc_Full + l[i].CustName.ToString();
                                    Desc = Desc.Substring(count1);
                                }
                                else if (Replace == "@SuppName")
                                {
                                    Desc_Full = Desc_Full + l[i].SuppName.ToString();
                                    Desc = Desc.Substring(count1);
                                }
                                else if (Replace == "@#")
                                {
                                    // @# inserts a line break into the message.
                                    Desc_Full = Desc_Full + System.Environment.NewLine;
                                    Desc = Desc.Substring(count1);

                                }
                                else
                                {
                                    // An unrecognised token such as "@Foo" is copied into the
                                    // message unchanged, including its '@'.
                                    Desc_Full = Desc_Full + Replace;
                                    Desc = Desc.Substring(count1);
                                }
                                // After a token is cut, Desc keeps its leading space. This check
                                // catches a template that ends in " @Cmpname." and writes " ~ "
                                // plus the company name in its place. "@Cmpname." anywhere but at
                                // the very end is copied as an unknown token.
                                if (Desc == " @Cmpname.")
                                {
                                    Desc = "";
                                    Desc_Full = Desc_Full + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // This branch handles a Desc with no space left, a final token
                                // with no space after it. "@Cmpname." ends the loop; any other
                                // token gets a space, so the next pass replaces or copies it.
                                if (Desc == "@Cmpname.")
                                {
                                    Desc = "";
                                    Desc_Full = Desc_Full + " ~ " + Program.CmpName.ToString();
                                }
                                else
                                {
                                    Desc = Desc + " ";
                                }
                            }
                            Valid = Desc.Contains("@");
                        }
                        // The text after the last token, or a template with no '@', is kept.
                        Desc_Full = Desc_Full + Desc.Trim();
                        // The invoice number is passed only to name the outbox file.
                        Send_Message(Desc_Full, Desc_Num, l[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return IsReturn;
            }

            #region "catch"
            catch (Exception ex)
            {
                // Any exception in reading, parsing or sending is shown, written to the exception
                // log, and reported as true. Messages sent before the failure stay sent.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
            #endregion
        }
        /// <summary>
        /// Sends a due or bill message to the customer of each ticked invoice, with the same
        /// selection, number and return rules as sendSMS_LRNo. Its template parse differs in three
        /// ways. Literal text is copied untrimmed, it uses a different token set, and only trailing
        /// spaces are trimmed from the leftover text.
        /// </summary>
        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool IsReturn = false;
                int cntRow = dataGridView1.Rows.Count;

                string SelIM_Id = "";

                int intSelRecs = 0;

                for (int I = 0; I < cntRow; I++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                    {
                        long intID = 0;
                        intID = long.Parse(dataGridView1["IM_Id", I].Value.ToString());

                        SelIM_Id = SelIM_Id + intID.ToString() + ",";
                        intSelRecs++;
                    }
                }

                if (intSelRecs > 0)
                {
                    SelIM_Id = SelIM_Id.Substring(0, SelIM_Id.Length - 1);
                }
                else
                {
                    SelIM_Id = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> li = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> l = new List<ABM6_Invoice.Defination.Invoice>();

                if (SelIM_Id != "")
                {
                    l = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref li, SelIM_Id);
                    for (int i = 0; i < l.Count; i++)
                    {
                        // Here Desc_Full holds the unparsed rest of the template and Descfull
                        // builds the output, the reverse of the names in sendSMS_LRNo.
                        string Desc_Full = SMSDesc;
                        string Desc_Num = "";
                        string Descfull = "";
                        if (li[i].AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            if (li[i].AccDetails.CtMob1__AD_CtMob1 != null && li[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                Desc_Num = li[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (li[i].AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            if (li[i].AccDetails.CtMob2__AD_CtMob2 != null && li[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                if (Desc_Num != "")
                                {
                                    Desc_Num = Desc_Num + "," + li[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                                else
                                {
                                    Desc_Num = li[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }
                        }
                        if (li[i].AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (li[i].AccDetails.CtMob3__AD_CtMob3 != null && li[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (Desc_Num != "")
                                {
                                    Desc_Num = Desc_Num + "," + li[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    Desc_Num = li[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }
                        if (Desc_Num == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            IsReturn = true;
                            return true;
                        }

                        bool Valid = Desc_Full.Contains("@");
                        while (Valid == true)
                        {
                            string Replace = "";
                            int count = Desc_Full.IndexOf("@");
                            Replace = Desc_Full.Substring(0, count);
                            // The text before the token is appended as is, so spaces are kept.
                            // With the spaces that some tokens add, this can double them. For
                            // example, "Bill @Invno of @invamt due @Cmpname." becomes "Bill <ref>
                            // of <amt>  due  ~ <company>".
                            Descfull = Descfull + Replace;
                            Desc_Full = Desc_Full.Substring(count);
                            int count1 = Desc_Full.IndexOf(" ");
                            if (count1 > 0)
                            {
                                Replace = Desc_Full.Substring(0, count1);
                                // @Invno is filled from CustRefNo__IM_CustRefNo, not from
                                // InvNo__IM_InvNo, which is used only for the file name.
                                if (Replace == "@Invno")
                                {
                                    Descfull = Descfull + l[i].CustRefNo__IM_CustRefNo.ToString() + " ";
                                    Desc_Full = Desc_Full.Substring(count1);
                                }
                                else if (Replace == "@Invdate")
                                {
                                    Descfull = Descfull + l[i].Date__IM_Date.ToString("dd-MM-yy");
                                    Desc_Full = Desc_Full.Substring(count1);
                                }
                                else if (Replace == "@invamt")
                                {
                                    // The amount uses the default ToString of the BillAmt field,
                                    // so its format follows that field's type and the current
                                    // culture.
                                    Descfull = Descfull + l[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    Desc_Full = Desc_Full.Substring(count1);
                                }
                                else if (Replace == "@Agent")
                                {
                                    Descfull = Descfull + l[i].AgentName.ToString() + " ";
                                    Desc_Full = Desc_Full.Substring(count1);
                                }
                                else if (Replace == "@CustName")
                                {
                                    Descfull = Descfull + l[i].CustName.ToString();
                                    Desc_Full = Desc_Full.Substring(count1);
                                }
                                else if (Replace == "@SuppName")
                                {
                                    Descfull = Descfull + l[i].SuppName.ToString() + " ";
                                    Desc_Full = Desc_Full.Substring(count1);
                                }
                                else if (Replace == "@#")
                                {
                                    Descfull = Descfull + System.Environment.NewLine;
                                    Desc_Full = Desc_Full.Substring(count1);

                                }
                                else
                                {
                                    Descfull = Descfull + Replace;
                                    Desc_Full = Desc_Full.Substring(count1);
                                }

                                // This compares without a leading space, so a template ending in "
                                // @Cmpname." is not caught here. The next pass copies the lone
                                // space, leaves "@Cmpname." with no space after it, and the else
                                // branch below replaces it.
                                if (Desc_Full == "@Cmpname.")
                                {
                                    Desc_Full = "";
                                    Descfull = Descfull + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // This handles a final token with no space after it. "@Cmpname."
                                // ends the loop, and any other token gets a space so the next pass
                                // handles it as above.
                                if (Desc_Full == "@Cmpname.")
                                {
                                    Desc_Full = "";
                                    Descfull = Descfull + " ~ " + Program.CmpName.ToString();

                                }
                                else
                                {
                                    Desc_Full = Desc_Full + " ";
                                }
                            }
                            Valid = Desc_Full.Contains("@");

                        }
                        // The text after the last token, or a template with no '@', is kept.
                        Descfull = Descfull + Desc_Full.TrimEnd();
                        // The invoice number only names the outbox file written by Send_Message.
                        Send_Message(Descfull, Desc_Num, l[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return IsReturn;
            }

            #region "catch"
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
            #endregion
        }

        /// <summary>
        /// This works like sendSMS_LRNo, with the same tokens, trimming and returns, but the
        /// accounts come from ReadAll_SelectedAgentName. The numbers are therefore taken from the
        /// agent's mobile fields and check flags, not the customer's.
        /// </summary>
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                bool IsReturn = false;
                int cntRow = dataGridView1.Rows.Count;

                string SelIM_Id = "";

                int intSelRecs = 0;

                for (int I = 0; I < cntRow; I++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                    {
                        long intID = 0;
                        intID = long.Parse(dataGridView1["IM_Id", I].Value.ToString());

                        SelIM_Id = SelIM_Id + intID.ToString() + ",";
                        intSelRecs++;
                    }
                }

                if (intSelRecs > 0)
                {
                    SelIM_Id = SelIM_Id.Substring(0, SelIM_Id.Length - 1);
                }
                else
                {
                    SelIM_Id = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> li = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> l = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelIM_Id != "")
                {
                    // li is filled through ref and paired with l by position, as in sendSMS_LRNo.
                    l = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref li, SelIM_Id);
                    for (int i = 0; i < l.Count; i++)
                    {
                        string Desc = SMSDesc;
                        string Desc_Full = "";
                        string Desc_Num = "";
                        if (li[i].AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            if (li[i].AccDetails.CtMob1__AD_CtMob1 != null && li[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                Desc_Num = li[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (li[i].AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            if (li[i].AccDetails.CtMob2__AD_CtMob2 != null && li[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                if (Desc_Num != "")
                                {
                                    Desc_Num = Desc_Num + "," + li[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                                else
                                {
                                    Desc_Num = li[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }
                        }
                        if (li[i].AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (li[i].AccDetails.CtMob3__AD_CtMob3 != null && li[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (Desc_Num != "")
                                {
                                    Desc_Num = Desc_Num + "," + li[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    Desc_Num = li[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }
                        // One invoice whose agent has no enabled number ends the method, and later
                        // invoices are not sent.
                        if (Desc_Num == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            IsReturn = true;
                            return true;
                        }

                        bool Valid = Desc.Contains("@");
                        while (Valid == true)
                        {
                            string Replace = "";
                            int count = Desc.IndexOf("@");
                            Replace = Desc.Substring(0, count);
                            Desc_Full = Desc_Full + Replace.Trim();
                            Desc = Desc.Substring(count);
                            int count1 = Desc.IndexOf(" ");
                            if (count1 > 0)
                            {
                                Replace = Desc.Substring(0, count1);
                                if (Replace == "@trana")
                                {
                                    Desc_Full = Desc_Full + l[i].TransportName__IM_Transport.ToString() + " ";
                                    Desc = Desc.Substring(count1);
                                }
                                else if (Replace == "@L.R.No")
                                {
                                    Desc_Full = Desc_Full + l[i].LRNo__IM_LRNo.ToString();
                                    Desc = Desc.Substring(count1);
                                }
                                else if (Replace == "@LRDate")
                                {
                                    Desc_Full = Desc_Full + l[i].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    Desc = Desc.Substring(count1);
                                }
                                else if (Replace == "@Agent")
                                {
                                    Desc_Full = Desc_Full + l[i].AgentName.ToString();
                                    Desc = Desc.Substring(count1);
                                }
                                else if (Replace == "@CustName")
                                {
                                    Desc_Full = Desc_Full + l[i].CustName.ToString();
                                    Desc = Desc.Substring(count1);
                                }
                                else if (Replace == "@SuppName")
                                {
                                    Desc_Full = Desc_Full + l[i].SuppName.ToString();
                                    Desc = Desc.Substring(count1);
                                }
                                else if (Replace == "@#")
                                {
                                    Desc_Full = Desc_Full + System.Environment.NewLine;
                                    Desc = Desc.Substring(count1);
                                    
                                }
                                else
                                {
                                    Desc_Full = Desc_Full + Replace;
                                    Desc = Desc.Substring(count1);
                                }
                                // This catches a template ending in " @Cmpname.", with the space
                                // that is left after the previous token is cut.
                                if (Desc == " @Cmpname.")
                                {
                                    Desc = "";
                                    Desc_Full = Desc_Full + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (Desc == "@Cmpname.")
                                {
                                    Desc = "";
                                    Desc_Full = Desc_Full + " ~ " + Program.CmpName.ToString();
                                }
                                else
                                {
                                    Desc = Desc + " ";
                                }
                            }
                            Valid = Desc.Contains("@");
                        }
                        // The text after the last token, or a template with no '@', is kept.
                        Desc_Full = Desc_Full + Desc.Trim();
                        Send_Message(Desc_Full, Desc_Num, l[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return IsReturn;
            }

            #region "catch"
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
            #endregion
        }
        /// <summary>
        /// This works like sendSMS_Due, with the same tokens and untrimmed literals, but it reads
        /// agent accounts through ReadAll_SelectedAgentName, so the messages go to agent numbers.
        /// </summary>
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
                bool IsReturn = false;
                int cntRow = dataGridView1.Rows.Count;

                string SelIM_Id = "";

                int intSelRecs = 0;

                for (int I = 0; I < cntRow; I++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                    {
                        long intID = 0;
                        intID = long.Parse(dataGridView1["IM_Id", I].Value.ToString());

                        SelIM_Id = SelIM_Id + intID.ToString() + ",";
                        intSelRecs++;
                    }
                }

                if (intSelRecs > 0)
                {
                    SelIM_Id = SelIM_Id.Substring(0, SelIM_Id.Length - 1);
                }
                else
                {
                    SelIM_Id = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> li = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> l = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelIM_Id != "")
                {
                    // The accounts in li are paired with the invoices in l by position.
                    l = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref li, SelIM_Id);
                    for (int i = 0; i < l.Count; i++)
                    {
                        string Desc_Full = SMSDesc;
                        string Desc_Num = "";
                        string Descfull = "";
                        if (li[i].AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            if (li[i].AccDetails.CtMob1__AD_CtMob1 != null && li[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                Desc_Num = li[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (li[i].AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            if (li[i].AccDetails.CtMob2__AD_CtMob2 != null && li[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                if (Desc_Num != "")
                                {
                                    Desc_Num = Desc_Num + "," + li[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                                else
                                {
                                    Desc_Num = li[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }
                        }
                        if (li[i].AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (li[i].AccDetails.CtMob3__AD_CtMob3 != null && li[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (Desc_Num != "")
                                {
                                    Desc_Num = Desc_Num + "," + li[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    Desc_Num = li[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }
                        if (Desc_Num == "")
                        {
                            // The method returns here, so later invoices are not sent.
                            MessageBox.Show("Enter Agent  Number First");
                            IsReturn = true;
                            return true;
                        }

                        bool Valid = Desc_Full.Contains("@");
                        while (Valid == true)
                        {
                            string Replace = "";
                            int count = Desc_Full.IndexOf("@");
                            Replace = Desc_Full.Substring(0, count);
                            Descfull = Descfull + Replace;
                            Desc_Full = Desc_Full.Substring(count);
                            int count1 = Desc_Full.IndexOf(" ");
                            if (count1 > 0)
                            {
                                Replace = Desc_Full.Substring(0, count1);
                                if (Replace == "@Invno")
                                {
                                    Descfull = Descfull + l[i].CustRefNo__IM_CustRefNo.ToString() + " ";
                                    Desc_Full = Desc_Full.Substring(count1);
                                }
                                else if (Replace == "@Invdate")
                                {
                                    Descfull = Descfull + l[i].Date__IM_Date.ToString("dd-MM-yy");
                                    Desc_Full = Desc_Full.Substring(count1);
                                }
                                else if (Replace == "@invamt")
                                {
                                    Descfull = Descfull + l[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    Desc_Full = Desc_Full.Substring(count1);
                                }
                                else if (Replace == "@Agent")
                                {
                                    Descfull = Descfull + l[i].AgentName.ToString() + " ";
                                    Desc_Full = Desc_Full.Substring(count1);
                                }
                                else if (Replace == "@CustName")
                                {
                                    Descfull = Descfull + l[i].CustName.ToString();
                                    Desc_Full = Desc_Full.Substring(count1);
                                }
                                else if (Replace == "@SuppName")
                                {
                                    Descfull = Descfull + l[i].SuppName.ToString() + " ";
                                    Desc_Full = Desc_Full.Substring(count1);
                                }
                                else if (Replace == "@#")
                                {
                                    Descfull = Descfull + System.Environment.NewLine;
                                    Desc_Full = Desc_Full.Substring(count1);

                                }
                                else
                                {
                                    Descfull = Descfull + Replace;
                                    Desc_Full = Desc_Full.Substring(count1);
                                }

                                // This matches only a remainder with no leading space. A trailing
                                // " @Cmpname." is handled on the next pass, through the no-space
                                // branch.
                                if (Desc_Full == "@Cmpname.")
                                {
                                    Desc_Full = "";
                                    Descfull = Descfull + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (Desc_Full == "@Cmpname.")
                                {
                                    Desc_Full = "";
                                    Descfull = Descfull + " ~ " + Program.CmpName.ToString();

                                }
                                else
                                {
                                    Desc_Full = Desc_Full + " ";
                                }
                            }
                            Valid = Desc_Full.Contains("@");

                        }
                        // The text after the last token, or a template with no '@', is kept.
                        Descfull = Descfull + Desc_Full.TrimEnd();
                        Send_Message(Descfull, Desc_Num, l[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return IsReturn;
            }

            #region "catch"
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
            #endregion
        }

        /// <summary>
        /// Sends one message to the comma-joined number list through the sender chosen by
        /// Program.oGlobal.smsFlag. When the sender returns "OK", it saves a one-line CSV record.
        /// It returns nothing, so the sendSMS callers go on to the next invoice whatever happens
        /// here.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string val = "";
            string DeviceReturn = "";
            // Only the flags "D", "G" and "W" send anything. Any other value leaves DeviceReturn
            // empty, so nothing is sent and no file is written.
            if (Program.oGlobal.smsFlag == "D")
            {
                // The "D" sender is driven by the port, baud rate and time settings held in
                // Program.oGlobal.
                DeviceReturn = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                DeviceReturn = Weldano.sms.SendSMS_GateWay_New(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // For "G", the trimmed reply decides which message box is shown. A box appears for
                // each invoice sent this way.
                val = DeviceReturn.Trim();
                if (val.Contains("error-description"))
                {
                    MessageBox.Show("Message Not Send.Please Try Again Later", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("Message Sent SuccessFully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                DeviceReturn = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }
            // The outbox file is written only when DeviceReturn is exactly "OK". Any other reply
            // leaves no record.
            if (DeviceReturn == "OK")
            {
                string FilePath = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(FilePath + "\\SMS"))
                {
                    // The SMS folder and then its Outbox subfolder are created when missing, so
                    // the file write below has an existing folder.
                    Directory.CreateDirectory(FilePath + "\\SMS");
                }
                if (!Directory.Exists(FilePath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(FilePath + "\\SMS\\Outbox");
                }
                string FileNames = "";
                string fPath = "";

                // The stamp is the year, then two-digit month, day, an underscore, and two-digit
                // hour, minute and second. Each part reads DateTime.Now separately.
                FileNames = string.Concat(new object[] { (DateTime.Now.Date.Year), DateTime.Now.Date.Month.ToString("00"), 
                                                                DateTime.Now.Date.Day.ToString("00"), "_", 
                                                                DateTime.Now.Hour.ToString("00"), 
                                                                DateTime.Now.Minute.ToString("00"), 
                                                                DateTime.Now.Second.ToString("00") });


                // The file name is the company code, the stamp and the invoice number joined by
                // underscores, with a .csv ending.
                fPath = FilePath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + FileNames + "_" + InvNo + ".csv";
            
                // FileMode.Create replaces an existing file. A second "OK" send for the same
                // invoice within the same second overwrites the first record.
                FileStream fs = new FileStream(fPath, FileMode.Create, FileAccess.Write);
                StreamWriter w = new StreamWriter(fs);
                // The record line is the number list followed by the message, so a record with two
                // numbers reads "N1,N2,message text".
                Desc = Number + "," + Desc;

                w.WriteLine(Desc);
                w.Close();
            }
        }
        #endregion



        #endregion

        #region "Events"
        /// <summary>
        /// Clears the selected customer, item, supplier and agent ids held in Program.oGlobal when
        /// the list closes. Other forms reading those fields then see 0.
        /// </summary>
        private void frmInvoiceAgencyList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Both shared form references are replaced by fresh, unshown instances, so the next
            // use of either starts from a new form.
            Program.frmZInvoiceList = new frmInvoiceAgencyList();
            Program.frmZGInvoiceList = new frmInvoiceAgencyList();
        }

        /// <summary>
        /// Every key press in the city box opens a pick list of the keywords in group 2. The chosen
        /// item's text goes into the box, and a TAB moves focus on.
        /// </summary>
        private void txtSuppCity_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem d;
                ABM_6.MDI.frmList obj;
                obj = new ABM_6.MDI.frmList();
                obj.strKeyCode = "City";
                obj.Text = "City";
                obj.intKeyNo = 2;
                // Key values 65 to 90 are the letters A to Z. Only a letter key pre-fills the
                // list's search text, using the key's name, for example "K".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    obj.InputText = e.KeyCode.ToString();
                List<Keyword> j = new List<Keyword>();
                j = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> itms = new List<AmisysItem>();
                for (int i = 0; i < j.Count; i++)
                {
                    // Each list item pairs the keyword value with its group number as a long.
                    itms.Add(new AmisysItem(j[i].KeyValue__Z_KeyValue, (long)j[i].GrpNo__Z_GrpNo));
                }
                obj.Myitems = itms;
                // The list dialog is placed relative to the gbWork group box and given a fixed 300
                // by 350 size.
                obj.X_Axis = this.gbWork.Location.X + 680;
                obj.Y_Axis = this.gbWork.Location.Y - 10;
                obj.W_Width = 300;
                obj.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // picks or leaves.
                obj.ShowDialog();
                d = obj.SelItem;
                txtSuppCity.Text = d.Text;
                // Setting Text above already raises TextChanged, which refills the grid before
                // focus moves on.
                SendKeys.Send("{TAB}");
            }

            #region "catch"
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        private void txtSuppCity_TextChanged(object sender, System.EventArgs e)
        {
            // Every edit to the city box, typed or set from the pick list, reloads the invoice
            // grid.
            Fill_InviceGridView();
        }
        /// <summary>
        /// Counts ticked rows for a caller that needs to tell none, one or more than one apart. It
        /// stops at the second tick, so intSelRecs ends as 0, 1 or 2. intID and the class field
        /// intRow hold the last ticked row seen, which is the second one when two are found.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {

                int cntRow = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // The loop stops before the last grid row, the same row that CellEnter keeps
                // read-only.
                for (int I = 0; I < cntRow - 1; I++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                    {
                        // intID is written only for a ticked row. When none is ticked, it keeps
                        // the value the caller passed in.
                        intID = long.Parse(dataGridView1["IM_Id", I].Value.ToString());
                        intSelRecs++;

                        intRow = I;
                        // Stopping at two is enough to know the selection is not single, and it
                        // saves scanning the rest of the grid.
                        if (intSelRecs > 1)
                            break;
                    }
                }
            }
            #region "catch"
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        private void cmbComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is refilled only while FilterFlag is "T", so changes to the combo box at
            // other times do not reload it.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // Each click on the payment-days check box reloads the grid.
            Fill_InviceGridView();
        }




        #endregion


        /// <summary>
        /// Controls editing through the grid's ReadOnly flag each time a cell is entered. Only the
        /// tick box column can be changed, which keeps the values read by the send and selection
        /// methods from being edited in place.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int rowNo = e.RowIndex;
            // The last row is kept read-only even in column 0, which matches Get_Selected_Invoices
            // skipping that row.
            if ((e.ColumnIndex == 0) && (rowNo != dataGridView1.Rows.Count - 1))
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
