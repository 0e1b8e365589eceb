/*
 * Fills SMS templates for the invoices ticked in dataGridView1 and passes each finished message to
 * Send_Message. Send_Message sends it by the channel named in Program.oGlobal.smsFlag and, when
 * the send call returns "OK", writes a CSV copy under SMS\Outbox. Each send method gathers the
 * IM_Id values of ticked rows into a comma list, loads the invoices with a parallel list of
 * accounts, joins the allowed mobile numbers and replaces @ tokens in the template. LR and due
 * templates know different tokens, and the customer and agent forms differ only in the loader. A
 * city picker, filter handlers and grid edit rules refresh and guard the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using Weldano;
using System.IO;
using System.Data.Common;
using ABM6_Account;
using ABM6_Item;
using ABM6_Invoice;



namespace ABM_6.Forms.Invoice
{
    using Account = ABM6_Account.Account;
    public partial class frmInvoiceAgencyMList : Form
    {

        #region Constructor

        #endregion

        #region Evnets
        /// <summary>
        /// Opens the city picker on any key press in the supplier city box, not only on letters.
        /// The popup is filled from a keyword group, placed relative to gbWork and shown modally,
        /// and the chosen text is written back into the box.
        /// </summary>
        private void txtSuppCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList pop = new ABM_6.MDI.frmList();

                pop.strKeyCode = "City"; ;
                pop.Text = "City";
                pop.intKeyNo = 2;

                // Key values 65 to 90 are the letter keys A to Z, whose KeyCode text is the letter
                // itself, so the popup starts with that letter already typed; any other key opens
                // it with no input.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    pop.InputText = e.KeyCode.ToString();
                }
                List<Keyword> items = new List<Keyword>();
                // FillList(2) reads keyword group 2, the same number given to intKeyNo above.
                items = Program.ObjKeywordDL.FillList(2);

                // The popup takes AmisysItem entries, so each keyword is mapped to its KeyValue
                // text and its GrpNo.
                List<AmisysItem> items2 = new List<AmisysItem>();
                for (int x = 0; x < items.Count; x++)
                {
                    items2.Add(new AmisysItem(items[x].KeyValue__Z_KeyValue, items[x].GrpNo__Z_GrpNo));
                }
                pop.Myitems = items2;

                // The popup is placed 680 to the right of and 10 above the gbWork group box's
                // location, at a fixed 300 by 350 size.
                pop.X_Axis = gbWork.Location.X + 680;
                pop.Y_Axis = gbWork.Location.Y - 10;
                pop.W_Width = 300;
                pop.H_Height = 350;

                // ShowDialog blocks until the user picks or closes, so SelItem is read only after
                // the popup is done.
                pop.ShowDialog();
                AmisysItem SelItem;
                SelItem = pop.SelItem;
                pop.Dispose();
                // Setting Text raises txtSuppCity_TextChanged, which refills the invoice grid with
                // the new city.
                txtSuppCity.Text = SelItem.Text;

                // Tab moves focus on to the next control once a city is in place.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // Each catch in this file builds the same line from the form name, the running
                // method's name, the exception message and its source, then shows it and writes it
                // to the exception log; the shared LogMessage member holds the last such line.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Every change to the city text, whether typed or set by the picker, rebuilds the grid.
        /// </summary>
        private void txtSuppCity_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        #endregion

        #region Functions
        /// <summary>
        /// Sends one LR message per ticked invoice to the numbers of the account loaded with it. It
        /// returns true when nothing is ticked, when an account has no usable number or when an
        /// exception is caught, and false once every loaded invoice has gone through Send_Message.
        /// A missing number stops the batch at that invoice, so earlier invoices are already sent
        /// and later ones are not.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {

            try
            {
                bool AddFlag = false;
                int k = dataGridView1.Rows.Count;
               
                string strID = "";
                int selrecords = 0;
                // Collects the IM_Id of each row whose first cell is ticked. Convert.ToBoolean
                // gives false for a null cell, so rows never ticked are skipped. For example,
                // ticked rows with ids 12 and 15 build "12,15," here.
                for (int i = 0; i < k; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strID = strID + Id.ToString() + ",";
                        selrecords = selrecords + 1;
                    }
                }
                // With nothing ticked the method stops here and returns true without loading or
                // sending anything.
                if (selrecords > 0)
                {
                    // Drops the trailing comma, so "12,15," becomes "12,15", the list form passed
                    // to the loader.
                    strID = strID.Substring(0, strID.Length - 1);
                }
                else
                {
                    strID = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<Account> lstAccount = new List<Account>();
                List<ABM6_Invoice.Defination.Invoice> itemListt = new List<ABM6_Invoice.Defination.Invoice>();

                if (strID != "")
                {
                    // The loader fills lstAccount through ref alongside the invoices. The loop
                    // below reads lstAccount[j] for itemListt[j], so the two lists must line up
                    // one to one and be of equal length.
                    itemListt = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, strID);
                    for (int j = 0; j < itemListt.Count; j++)
                    {
                        String msgstr = SMSDesc;
                        String str1 = "";
                        String strnos = "";
                        // Each of the three mobile numbers is used only when its matching check
                        // flag is 'T' and the number is neither null nor empty, and used numbers
                        // are joined with commas in the order 1, 2, 3. For example, flag 1 'T'
                        // with "98", flag 2 'F' and flag 3 'T' with "97" give "98,97".
                        if (lstAccount[j].AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            if (lstAccount[j].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                strnos = lstAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (lstAccount[j].AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            {
                                if (lstAccount[j].AccDetails.CtMob2__AD_CtMob2 != null && lstAccount[j].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                                {
                                    if (strnos != "")
                                    {
                                        strnos = strnos + "," + lstAccount[j].AccDetails.CtMob2__AD_CtMob2.ToString();
                                    }
                                    else
                                    {
                                        strnos = lstAccount[j].AccDetails.CtMob2__AD_CtMob2.ToString();
                                    }
                                }
                            }
                        }
                        if (lstAccount[j].AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (lstAccount[j].AccDetails.CtMob3__AD_CtMob3 != null && lstAccount[j].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (strnos != "")
                                {
                                    strnos = strnos + "," + lstAccount[j].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    strnos = lstAccount[j].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }
                        // An invoice whose account allows no number ends the whole method here
                        // with a message, not just this invoice.
                        if (strnos == "")
                        {
                            System.Windows.Forms.MessageBox.Show("Enter Customer Number First");
                            AddFlag = true;
                            return true;
                        }
                        // A template without any '@' skips the loop and is sent as it stands.
                        bool loopcontinue = msgstr.Contains("@");

                        while (loopcontinue)
                        {

                            String st1 = "";
                            // The template walk. Each pass copies the text before the next '@'
                            // with its spacing, then reads the token up to the next space and
                            // replaces it. For example, "Dear @CustName your LR @L.R.No " with
                            // CustName "Ravi" and LRNo 12 gives "Dear Ravi" after the first pass
                            // and "Dear Ravi your LR 12" after the second.
                            int pos = msgstr.IndexOf("@");
                            // The loop runs only while an '@' remains, so pos is not -1 here.
                            st1 = msgstr.Substring(0, pos);
                            str1 = str1 + st1;
                            msgstr = msgstr.Substring(pos);
                            // The token ends at the first space after the '@'. pos1 is never 0,
                            // since the remainder starts with '@', so -1 (no space left) is the
                            // only case for the else branch.
                            int pos1 = msgstr.IndexOf(" ");
                            if (pos1 > 0)
                            {
                                st1 = msgstr.Substring(0, pos1);

                                // Known LR tokens are transport, LR number, LR date as dd-MM-yy,
                                // agent, customer and supplier names, and @# for a line break. The
                                // string comparison is exact and case-sensitive, so "@lrdate" is
                                // not replaced.
                                if (st1 == "@trana")
                                {
                                    str1 = str1 + itemListt[j].TransportName__IM_Transport.ToString();
                                    // Substring(pos1) keeps the space that ended the token. The
                                    // remainder therefore starts with a space, which the next pass
                                    // copies or the " @Cmpname." check below expects.
                                    msgstr = msgstr.Substring(pos1);
                                }
                                else if (st1 == "@L.R.No")
                                {
                                    str1 = str1 + itemListt[j].LRNo__IM_LRNo.ToString();
                                    msgstr = msgstr.Substring(pos1);
                                }
                                else if (st1 == "@LRDate")
                                {
                                    str1 = str1 + itemListt[j].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    msgstr = msgstr.Substring(pos1);
                                }
                                else if (st1 == "@Agent")
                                {
                                    str1 = str1 + itemListt[j].AgentName.ToString();
                                    msgstr = msgstr.Substring(pos1);
                                }
                                else if (st1 == "@CustName")
                                {
                                    str1 = str1 + itemListt[j].CustName.ToString(); ;
                                    msgstr = msgstr.Substring(pos1);
                                }
                                else if (st1 == "@SuppName")
                                {
                                    str1 = str1 + itemListt[j].SuppName.ToString();
                                    msgstr = msgstr.Substring(pos1);
                                }
                                else if (st1 == "@#")
                                {
                                    str1 = str1 + Environment.NewLine;
                                    msgstr = msgstr.Substring(pos1);
                                }


                                // After a replaced token the remainder starts with a space, so a
                                // template ending in " @Cmpname." is caught here and closed with "
                                // ~ " and the company name. For example "LR @L.R.No @Cmpname."
                                // with LR number 12 gives "LR 12 ~ " followed by the name.
                                if (msgstr == " @Cmpname.")
                                {
                                    msgstr = "";
                                    str1 = str1 + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                // With no space left the token runs to the end of the template.
                                // Only an exact "@Cmpname." is replaced here; any other final
                                // token falls to the copy step below and stays as written.
                                if (msgstr == "@Cmpname.")
                                {
                                    msgstr = "";
                                    str1 = str1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // An unknown token leaves the remainder still starting with '@'.
                            // Copying it through as plain text moves the walk past it, for example
                            // "@Foo bar" appends "@Foo" and leaves " bar". Without this step the
                            // same token would be found on every pass and the loop would not end.
                            // pos1 still measures this remainder, because nothing was cut from it.
                            if (msgstr.StartsWith("@"))
                            {
                                int TagEnd = pos1 > 0 ? pos1 : msgstr.Length;
                                str1 = str1 + msgstr.Substring(0, TagEnd);
                                msgstr = msgstr.Substring(TagEnd);
                            }
                            // The loop runs until no '@' is left. Any literal text after the last
                            // placeholder is added once the loop ends.
                            loopcontinue = msgstr.Contains("@");
                        }
                        str1 = str1 + msgstr;
                        // The invoice number is passed on only to name the outbox file.
                        Send_Message(str1, strnos, itemListt[j].InvNo__IM_InvNo.ToString());
                    }
                }
                // Reached only after the loop finishes, where AddFlag is still false.
                return AddFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception part way through also returns true; messages already sent for
                // earlier invoices stay sent.
                return true;
            }
        }

        public bool sendSMS_Due(string SMSDesc)
        {

            try
            {
                bool AddFlag = false;
                int k = dataGridView1.Rows.Count;

                string strID = "";
                int selrecords = 0;
                for (int i = 0; i < k; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strID = strID + Id.ToString() + ",";
                        selrecords = selrecords + 1;
                    }
                }
                if (selrecords > 0)
                {
                    strID = strID.Substring(0, strID.Length - 1);
                }
                else
                {
                    strID = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<Account> lstAccount = new List<Account>();
                List<ABM6_Invoice.Defination.Invoice> itemListt = new List<ABM6_Invoice.Defination.Invoice>();

                if (strID != "")
                {
                    itemListt = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, strID);
                    for (int j = 0; j < itemListt.Count; j++)
                    {
                        String delmsg = SMSDesc;
                        String str1 = "";
                        String strnos = "";
                        if (lstAccount[j].AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            if (lstAccount[j].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                strnos = lstAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (lstAccount[j].AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            {
                                if (lstAccount[j].AccDetails.CtMob2__AD_CtMob2 != null && lstAccount[j].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                                {
                                    if (strnos != "")
                                    {
                                        strnos = strnos + "," + lstAccount[j].AccDetails.CtMob2__AD_CtMob2.ToString();
                                    }
                                    else
                                    {
                                        strnos = lstAccount[j].AccDetails.CtMob2__AD_CtMob2.ToString();
                                    }
                                }
                            }
                        }
                        if (lstAccount[j].AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (lstAccount[j].AccDetails.CtMob3__AD_CtMob3 != null && lstAccount[j].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (strnos != "")
                                {
                                    strnos = strnos + "," + lstAccount[j].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    strnos = lstAccount[j].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }
                        // As in sendSMS_LRNo, one invoice without a usable number ends the batch
                        // with true.
                        if (strnos == "")
                        {
                            System.Windows.Forms.MessageBox.Show("Enter Customer Number First");
                            AddFlag = true;
                            return true;
                        }
                        bool loopcontinue = delmsg.Contains("@");

                        while (loopcontinue)
                        {

                            String st1 = "";
                            // Same walk as in sendSMS_LRNo. Each token ends at a space, and text
                            // between tokens is appended as it stands.
                            int pos = delmsg.IndexOf("@");
                            st1 = delmsg.Substring(0, pos);
                            str1 = str1 + st1;
                            delmsg = delmsg.Substring(pos);
                            int pos1 = delmsg.IndexOf(" ");
                            if (pos1 > 0)
                            {
                                st1 = delmsg.Substring(0, pos1);
                                // @Invno is filled from CustRefNo, not from InvNo; InvNo only
                                // names the outbox file.
                                if (st1 == "@Invno")
                                {
                                    str1 = str1 + itemListt[j].CustRefNo__IM_CustRefNo.ToString();
                                    delmsg = delmsg.Substring(pos1);
                                }
                                else if (st1 == "@Invdate")
                                {
                                    str1 = str1 + itemListt[j].Date__IM_Date.ToString("dd-MM-yy");
                                    delmsg = delmsg.Substring(pos1);
                                }
                                else if (st1 == "@invamt")
                                {
                                    str1 = str1 + itemListt[j].BillAmt__IM_BillAmt.ToString();
                                    delmsg = delmsg.Substring(pos1);
                                }
                                else if (st1 == "@Agent")
                                {
                                    str1 = str1 + itemListt[j].AgentName.ToString();
                                    delmsg = delmsg.Substring(pos1);
                                }
                                else if (st1 == "@CustName")
                                {
                                    str1 = str1 + itemListt[j].CustName.ToString();
                                    delmsg = delmsg.Substring(pos1);
                                }
                                else if (st1 == "@SuppName")
                                {
                                    str1 = str1 + itemListt[j].SuppName.ToString();
                                    delmsg = delmsg.Substring(pos1);
                                }
                                else if (st1 == "@#")
                                {
                                    str1 = str1 + Environment.NewLine;
                                    delmsg = delmsg.Substring(pos1);
                                }

                                if (delmsg == "@Cmpname.")
                                {
                                    delmsg = "";
                                    str1 = str1 + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                // A template ending in " @Cmpname." reaches this branch on the
                                // next pass, after its leading space has been copied. For example
                                // "Amt @invamt @Cmpname." with amount 500 gives "Amt 500  ~ "
                                // followed by the name, with two spaces before the tilde.
                                if (delmsg == "@Cmpname.")
                                {
                                    delmsg = "";
                                    str1 = str1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // As in sendSMS_LRNo, an unknown token is copied through so the walk
                            // moves past it.
                            if (delmsg.StartsWith("@"))
                            {
                                int TagEnd = pos1 > 0 ? pos1 : delmsg.Length;
                                str1 = str1 + delmsg.Substring(0, TagEnd);
                                delmsg = delmsg.Substring(TagEnd);
                            }
                            loopcontinue = delmsg.Contains("@");
                        }
                        str1 = str1 + delmsg;
                        Send_Message(str1, strnos, itemListt[j].InvNo__IM_InvNo.ToString());
                    }
                }
                return AddFlag;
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
        /// Same flow, LR tokens and return rules as sendSMS_LRNo, but the accounts come from
        /// ReadAll_SelectedAgentName and a missing number shows the agent prompt.
        /// </summary>
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {

            try
            {
                bool AddFlag = false;
                int k = dataGridView1.Rows.Count;

                string strID = "";
                int selrecords = 0;
                for (int i = 0; i < k; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strID = strID + Id.ToString() + ",";
                        selrecords = selrecords + 1;
                    }
                }
                if (selrecords > 0)
                {
                    strID = strID.Substring(0, strID.Length - 1);
                }
                else
                {
                    strID = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<Account> lstAccount = new List<Account>();
                List<ABM6_Invoice.Defination.Invoice> itemListt = new List<ABM6_Invoice.Defination.Invoice>();

                if (strID != "")
                {
                    // lstAccount[j] again supplies the numbers for itemListt[j], so the two lists
                    // must match in order and length.
                    itemListt = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAccount, strID);
                    for (int j = 0; j < itemListt.Count; j++)
                    {
                        String msgstr = SMSDesc;
                        String str1 = "";
                        String strnos = "";
                        if (lstAccount[j].AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            if (lstAccount[j].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                strnos = lstAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (lstAccount[j].AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            {
                                if (lstAccount[j].AccDetails.CtMob2__AD_CtMob2 != null && lstAccount[j].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                                {
                                    if (strnos != "")
                                    {
                                        strnos = strnos + "," + lstAccount[j].AccDetails.CtMob2__AD_CtMob2.ToString();
                                    }
                                    else
                                    {
                                        strnos = lstAccount[j].AccDetails.CtMob2__AD_CtMob2.ToString();
                                    }
                                }
                            }
                        }
                        if (lstAccount[j].AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (lstAccount[j].AccDetails.CtMob3__AD_CtMob3 != null && lstAccount[j].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (strnos != "")
                                {
                                    strnos = strnos + "," + lstAccount[j].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    strnos = lstAccount[j].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }
                        // One invoice without a usable number ends the batch here, after earlier
                        // invoices have been sent.
                        if (strnos == "")
                        {
                            System.Windows.Forms.MessageBox.Show("Enter Agent Number First");
                            AddFlag = true;
                            return true;
                        }
                        bool loopcontinue = msgstr.Contains("@");

                        while (loopcontinue)
                        {

                            String st1 = "";
                            // The token walk is the same as in sendSMS_LRNo, including the "
                            // @Cmpname." ending check and the copying of unknown tokens.
                            int pos = msgstr.IndexOf("@");
                            st1 = msgstr.Substring(0, pos);
                            str1 = str1 + st1;
                            msgstr = msgstr.Substring(pos);
                            int pos1 = msgstr.IndexOf(" ");
                            if (pos1 > 0)
                            {
                                st1 = msgstr.Substring(0, pos1);

                                if (st1 == "@trana")
                                {
                                    str1 = str1 + itemListt[j].TransportName__IM_Transport.ToString();
                                    msgstr = msgstr.Substring(pos1);
                                }
                                else if (st1 == "@L.R.No")
                                {
                                    str1 = str1 + itemListt[j].LRNo__IM_LRNo.ToString();
                                    msgstr = msgstr.Substring(pos1);
                                }
                                else if (st1 == "@LRDate")
                                {
                                    str1 = str1 + itemListt[j].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                    msgstr = msgstr.Substring(pos1);
                                }
                                else if (st1 == "@Agent")
                                {
                                    str1 = str1 + itemListt[j].AgentName.ToString();
                                    msgstr = msgstr.Substring(pos1);
                                }
                                else if (st1 == "@CustName")
                                {
                                    str1 = str1 + itemListt[j].CustName.ToString(); ;
                                    msgstr = msgstr.Substring(pos1);
                                }
                                else if (st1 == "@SuppName")
                                {
                                    str1 = str1 + itemListt[j].SuppName.ToString();
                                    msgstr = msgstr.Substring(pos1);
                                }
                                else if (st1 == "@#")
                                {
                                    str1 = str1 + Environment.NewLine;
                                    msgstr = msgstr.Substring(pos1);
                                }


                                if (msgstr == " @Cmpname.")
                                {
                                    msgstr = "";
                                    str1 = str1 + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                if (msgstr == "@Cmpname.")
                                {
                                    msgstr = "";
                                    str1 = str1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (msgstr.StartsWith("@"))
                            {
                                int TagEnd = pos1 > 0 ? pos1 : msgstr.Length;
                                str1 = str1 + msgstr.Substring(0, TagEnd);
                                msgstr = msgstr.Substring(TagEnd);
                            }
                            loopcontinue = msgstr.Contains("@");
                        }
                        str1 = str1 + msgstr;
                        Send_Message(str1, strnos, itemListt[j].InvNo__IM_InvNo.ToString());
                    }
                }
                return AddFlag;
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
        /// Due template handling as in sendSMS_Due, with accounts from ReadAll_SelectedAgentName
        /// and the agent prompt for a missing number.
        /// </summary>
        public bool sendSMS_Due_Agent(string SMSDesc)
        {

            try
            {
                bool AddFlag = false;
                int k = dataGridView1.Rows.Count;

                string strID = "";
                int selrecords = 0;
                for (int i = 0; i < k; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strID = strID + Id.ToString() + ",";
                        selrecords = selrecords + 1;
                    }
                }
                if (selrecords > 0)
                {
                    strID = strID.Substring(0, strID.Length - 1);
                }
                else
                {
                    strID = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<Account> lstAccount = new List<Account>();
                List<ABM6_Invoice.Defination.Invoice> itemListt = new List<ABM6_Invoice.Defination.Invoice>();

                if (strID != "")
                {
                    // As in the other methods, lstAccount[j] is read for itemListt[j].
                    itemListt = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAccount, strID);
                    for (int j = 0; j < itemListt.Count; j++)
                    {
                        String delmsg = SMSDesc;
                        String str1 = "";
                        String strnos = "";
                        if (lstAccount[j].AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            if (lstAccount[j].AccDetails.CtMob1__AD_CtMob1 != null && lstAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                strnos = lstAccount[j].AccDetails.CtMob1__AD_CtMob1.ToString();
                            }
                        }
                        if (lstAccount[j].AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            {
                                if (lstAccount[j].AccDetails.CtMob2__AD_CtMob2 != null && lstAccount[j].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                                {
                                    if (strnos != "")
                                    {
                                        strnos = strnos + "," + lstAccount[j].AccDetails.CtMob2__AD_CtMob2.ToString();
                                    }
                                    else
                                    {
                                        strnos = lstAccount[j].AccDetails.CtMob2__AD_CtMob2.ToString();
                                    }
                                }
                            }
                        }
                        if (lstAccount[j].AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            if (lstAccount[j].AccDetails.CtMob3__AD_CtMob3 != null && lstAccount[j].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                if (strnos != "")
                                {
                                    strnos = strnos + "," + lstAccount[j].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                                else
                                {
                                    strnos = lstAccount[j].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }
                        }
                        if (strnos == "")
                        {
                            System.Windows.Forms.MessageBox.Show("Enter Agent  Number First");
                            AddFlag = true;
                            return true;
                        }
                        bool loopcontinue = delmsg.Contains("@");
                        // Same token walk as in sendSMS_Due, so a final " @Cmpname." is replaced
                        // on the pass after its space is copied.
                        while (loopcontinue)
                        {

                            String st1 = "";
                            int pos = delmsg.IndexOf("@");
                            st1 = delmsg.Substring(0, pos);
                            str1 = str1 + st1;
                            delmsg = delmsg.Substring(pos);
                            int pos1 = delmsg.IndexOf(" ");
                            if (pos1 > 0)
                            {
                                st1 = delmsg.Substring(0, pos1);
                                if (st1 == "@Invno")
                                {
                                    str1 = str1 + itemListt[j].CustRefNo__IM_CustRefNo.ToString();
                                    delmsg = delmsg.Substring(pos1);
                                }
                                else if (st1 == "@Invdate")
                                {
                                    str1 = str1 + itemListt[j].Date__IM_Date.ToString("dd-MM-yy");
                                    delmsg = delmsg.Substring(pos1);
                                }
                                else if (st1 == "@invamt")
                                {
                                    str1 = str1 + itemListt[j].BillAmt__IM_BillAmt.ToString();
                                    delmsg = delmsg.Substring(pos1);
                                }
                                else if (st1 == "@Agent")
                                {
                                    str1 = str1 + itemListt[j].AgentName.ToString();
                                    delmsg = delmsg.Substring(pos1);
                                }
                                else if (st1 == "@CustName")
                                {
                                    str1 = str1 + itemListt[j].CustName.ToString();
                                    delmsg = delmsg.Substring(pos1);
                                }
                                else if (st1 == "@SuppName")
                                {
                                    str1 = str1 + itemListt[j].SuppName.ToString();
                                    delmsg = delmsg.Substring(pos1);
                                }
                                else if (st1 == "@#")
                                {
                                    str1 = str1 + Environment.NewLine;
                                    delmsg = delmsg.Substring(pos1);
                                }

                                if (delmsg == "@Cmpname.")
                                {
                                    delmsg = "";
                                    str1 = str1 + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                if (delmsg == "@Cmpname.")
                                {
                                    delmsg = "";
                                    str1 = str1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (delmsg.StartsWith("@"))
                            {
                                int TagEnd = pos1 > 0 ? pos1 : delmsg.Length;
                                str1 = str1 + delmsg.Substring(0, TagEnd);
                                delmsg = delmsg.Substring(TagEnd);
                            }
                            loopcontinue = delmsg.Contains("@");
                        }
                        str1 = str1 + delmsg;
                        Send_Message(str1, strnos, itemListt[j].InvNo__IM_InvNo.ToString());
                    }
                }
                return AddFlag;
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
        /// Sends one message through the channel chosen by Program.oGlobal.smsFlag: "D" uses the
        /// port, baud and time settings, "G" the gateway with user id and password, and "W" the
        /// user name and password. Any other flag sends nothing and shows nothing. Only the "G"
        /// path reports to the user, and it counts a reply without "error-description" as sent.
        /// </summary>
        public void Send_Message(String Desc, String Number, String InvNo)
        {
            String sendobj = "";
            String objRes = "";
            if (Program.oGlobal.smsFlag == "D")
            {
                sendobj = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            
            else if (Program.oGlobal.smsFlag == "G")
            {
                sendobj = Weldano.sms.SendSMS_GateWay_New(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                objRes = sendobj.Trim();
                if (objRes.Contains("error-description"))
                {
                    MessageBox.Show("Message Not Send.Please Try Again Later", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("Message Sent SuccessFully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                sendobj = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }
            // The outbox copy is written only when the channel's raw return equals "OK". This test
            // is separate from the "G" message box, so a gateway reply shown as sent may still
            // leave no file.
            if (sendobj == "OK")
            {
                // Both folders are created on demand under the application's base directory,
                // parent first.
                string wpath = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(wpath + "\\SMS"))
                {
                    Directory.CreateDirectory(wpath + "\\SMS");
                }
                if (!Directory.Exists(wpath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(wpath + "\\SMS\\Outbox");
                }

                String ft = "";
                String fileName1 = "";

                // The stamp is the year, a two-digit month and day, an underscore, then a
                // two-digit hour, minute and second, giving eight digits before the underscore and
                // six after it for a four-digit year.
                ft = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00")
                    + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                // The name joins company code, stamp and invoice number. FileMode.Create replaces
                // an existing file of the same name, so two sends for one invoice within the same
                // second leave only the later one.
                fileName1 = wpath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + ft + "_" + InvNo + ".csv";

                FileStream fileStream = new FileStream(fileName1, FileMode.Create, FileAccess.Write);
                StreamWriter m_streamWriter = new StreamWriter(fileStream);
                // The line holds the number list, a comma and the message. The number list keeps
                // its own commas, and a message with @# line breaks spans several lines of the
                // file.
                Desc = Number + "," + Desc;
                m_streamWriter.WriteLine(Desc);
                m_streamWriter.Close();
            }
        }
        
        /// <summary>
        /// Counts ticked rows and stops once it finds a second, so intSelRecs ends as 0, 1 or 2.
        /// intID and the intRow member take the id and index of the last ticked row seen, which is
        /// the second one when two are ticked. With none ticked, intID keeps the value the caller
        /// passed in.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                intSelRecs = 0;
                int intCurRow = dataGridView1.Rows.Count;
                // The loop stops before the last grid row, which dataGridView1_CellEnter also
                // keeps read-only, while the send methods check every row.
                for (int i = 0; i < intCurRow - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1) break;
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



        /// <summary>
        /// Refills the grid only while FilterFlag is "T"; any other value leaves the grid as it is
        /// when the combo selection changes.
        /// </summary>
        private void cmbComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        #endregion

        /// <summary>
        /// Each click on the payment-days check box rebuilds the grid.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Clears the four selected ids kept in Program.oGlobal and puts a new instance in
        /// Program.frmZInvoiceList, so later use of that member gets a form that has not been
        /// closed.
        /// </summary>
        private void frmInvoiceAgencyMList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new frmInvoiceAgencyMList();
        }

        /// <summary>
        /// Only the first column, the tick box the send methods read, is editable, and never on the
        /// last row. Entering any other cell, or any cell of the last row, makes the whole grid
        /// read-only again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int rowindex = e.RowIndex;
            if (e.ColumnIndex == 0)
            {
                // Rows.Count - 1 is the index of the last row, so that row's tick box stays
                // locked.
                if (rowindex != this.dataGridView1.Rows.Count - 1)
                {
                    dataGridView1.ReadOnly = false;
                }

                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }



    }
};
