/*
 * Sends SMS messages about invoices and agents for the rows ticked in the invoice grid, and
 * handles the form's other grid actions. One button opens a dialog that returns paired arrays of
 * message kinds and templates. Each kind runs one of four senders: it joins the ticked ids from
 * column 2, loads the matching invoices with their accounts, fills the template's @ tags for each
 * invoice and passes the text to Send_Message. Send_Message picks a channel from a global flag
 * and, on an "OK" reply, writes a one-line CSV into an SMS\Outbox folder under the application
 * directory. A sender that returns true stops every send still pending in that click. The other
 * handlers mark a record as received, set or generate agent commission for ticked rows, filter key
 * presses and reload the grid, sharing the intRow, GvId and LogMessage fields.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMATList : Form
    {
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool btag = false;
                // Rows.Count covers every grid row. Column 0 holds the row's check box and column
                // 2 the id that is passed to the data layer.
                int Rowcnt = dataGridView1.Rows.Count; string strNumber = ""; int IsRecordSelected = 0; int i = 0;
                long number;
                for (i = 0; i < Rowcnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        number = 0;
                        // long.Parse throws on an empty or non-numeric id cell. That sends control
                        // to the catch below before any message is sent.
                        number = long.Parse(dataGridView1[2, i].Value.ToString());
                        // Ids are joined with commas. Ticked ids 12 and 15 give "12,15," here and
                        // "12,15" once the trailing comma is cut below.
                        strNumber += number.ToString() + ",";
                        IsRecordSelected += 1;
                    }
                }

                if (IsRecordSelected > 0)
                {
                    strNumber = strNumber.Substring(0, strNumber.Length - 1);
                }
                else
                {
                    strNumber = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // True is the stop signal for btnSMSSeviceNew_Click, so message kinds later in
                    // the same click are skipped as well.
                    return true;
                }
                var objABG = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> lstlastinvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strNumber != "")
                {
                    // The call fills objABG through the ref argument. The loop reads objABG[i]
                    // next to lstlastinvoice[i], so it relies on both lists holding matching
                    // entries at each index.
                    lstlastinvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objABG, strNumber);
                    for (i = 0; i < lstlastinvoice.Count; i++)
                    {
                        string stdesc = SMSDesc;
                        string stdesc1 = "";
                        string ph1 = "";
                        // Only the account's first mobile field is used, and a null value and an
                        // empty one both count as missing.
                        if (((baseAccount)objABG[i]).AccDetails.CtMob1__AD_CtMob1 != null && objABG[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            ph1 = ((baseAccount)objABG[i]).AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (ph1 == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            btag = true;
                            // Returning here stops at the first invoice with no number. Messages
                            // for the invoices before it have already been passed to Send_Message.
                            return true;
                        }
                        // The loop runs only while the template holds an '@' tag. Text before
                        // each tag is copied as it is. The tag runs up to the next space and is
                        // swapped for an invoice field.
                        bool IsAddr = stdesc.Contains("@"); int nAddressLines = 0;
                        while (IsAddr)
                        {
                            string strDelim = "";
                            int delimIndex = stdesc.IndexOf("@");
                            strDelim = stdesc.Substring(0, delimIndex);
                            stdesc1 += strDelim;
                            stdesc = stdesc.Substring(delimIndex);
                            int SpaceIndex = stdesc.IndexOf(" ");

                            // stdesc starts with '@' at this point, so IndexOf can't return 0. A
                            // result of -1 means the tag runs to the end of the text, and the else
                            // branch then accepts only @Cmpname. Any other tag needs a following
                            // space to be filled, so a closing "@trana" is copied as written.
                            if (SpaceIndex > 0)
                            {
                                strDelim = stdesc.Substring(0, SpaceIndex);
                                // Example: with the template "Sent by @trana LR @L.R.No. @LRDate.
                                // @Cmpname." the first pass copies "Sent by " and swaps "@trana"
                                // for the transport name plus a space. It leaves " LR @L.R.No.
                                // ...", and the next pass copies that leading space as plain text,
                                // so two spaces follow the name.
                                if (strDelim == "@trana")
                                {
                                    stdesc1 = stdesc1 + lstlastinvoice[i].TransportName__IM_Transport.ToString() + " ";
                                    stdesc = stdesc.Substring(SpaceIndex);
                                }
                                else if (strDelim == "@L.R.No.")
                                {
                                    // The tag's dot comes back as ". " after the LR number, and
                                    // the template's own following space stays at the head of the
                                    // remainder.
                                    stdesc1 = stdesc1 + lstlastinvoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    stdesc = stdesc.Substring(SpaceIndex);
                                }
                                else if (strDelim == "@LRDate.")
                                {
                                    // dd-MM-yy puts the day first and uses a two-digit year.
                                    stdesc1 = stdesc1 + lstlastinvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    stdesc = stdesc.Substring(SpaceIndex);
                                }
                                // Right after a filled tag the remainder starts with that tag's
                                // space, so this form catches @Cmpname. as the last word of the
                                // template. Emptying stdesc ends the loop with nothing appended
                                // after the company name. A @Cmpname. that has more text after it
                                // is matched nowhere and is copied literally.
                                if (stdesc == " @Cmpname.")
                                {
                                    stdesc = "";
                                    stdesc1 = stdesc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // This branch is reached when the remainder is exactly the tag,
                                // for example after the plain text before it was copied at the top
                                // of this pass.
                                if (stdesc == "@Cmpname.")
                                {
                                    stdesc = "";
                                    stdesc1 = stdesc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // A tag that no branch above consumed is copied as it stands, up to
                            // the next space or the end, so the next pass moves on.
                            if (stdesc.StartsWith("@"))
                            {
                                int TagEnd = SpaceIndex > 0 ? SpaceIndex : stdesc.Length;
                                stdesc1 += stdesc.Substring(0, TagEnd);
                                stdesc = stdesc.Substring(TagEnd);
                            }
                            // The loop ends once no '@' is left in the unread text. Text after the
                            // last tag is appended once the loop ends.
                            IsAddr = stdesc.Contains("@");

                        }
                        // This adds whatever followed the last tag, or the whole template when it
                        // holds no '@'.
                        stdesc1 += stdesc;
                        // The invoice number is used only in the name of the Outbox file that
                        // Send_Message writes.
                        Send_Message(stdesc1, ph1, lstlastinvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                // btag is set to true only just before a return, so reaching this line always
                // yields false.
                return btag;
            }
            catch (Exception ex)
            {
                // The log line reads "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is shown to the user first and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception counts as a stop signal, so the caller skips any remaining message
                // kinds.
                return true;
            }
        }
        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool btag = false;
                int Rowcnt = dataGridView1.Rows.Count; string strNumber = ""; int IsRecordSelected = 0; int i = 0;
                long number;
                for (i = 0; i < Rowcnt; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        number = 0;
                        number = long.Parse(dataGridView1[2, i].Value.ToString());
                        strNumber += number.ToString() + ",";
                        IsRecordSelected += 1;
                    }
                }

                if (IsRecordSelected > 0)
                {
                    strNumber = strNumber.Substring(0, strNumber.Length - 1);
                }
                else
                {
                    strNumber = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                var objABG = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> lstlastinvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strNumber != "")
                {
                    // This uses the same customer lookup as sendSMS_LRNo, so the ticked ids and
                    // the index pairing of invoices with accounts follow the same rules.
                    lstlastinvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objABG, strNumber);
                    for (i = 0; i < lstlastinvoice.Count; i++)
                    {
                        string stdesc = SMSDesc;
                        string stdesc2 = SMSDesc;
                        string stdesc1 = "";
                        string ph1 = "";
                        if (((baseAccount)objABG[i]).AccDetails.CtMob1__AD_CtMob1 != null && objABG[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            ph1 = ((baseAccount)objABG[i]).AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (ph1 == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            btag = true;
                            return true;
                        }
                        bool IsAddr = stdesc.Contains("@"); int nAddressLines = 0;
                        while (IsAddr)
                        {
                            string strDelim = "";
                            int delimIndex = stdesc.IndexOf("@");
                            strDelim = stdesc.Substring(0, delimIndex);
                            stdesc1 += strDelim;
                            stdesc = stdesc.Substring(delimIndex);
                            int SpaceIndex = stdesc.IndexOf(" ");

                            if (SpaceIndex > 0)
                            {
                                strDelim = stdesc.Substring(0, SpaceIndex);
                                if (strDelim == "@Invno")
                                {
                                    // Example: prefix "A" with invoice number 57 gives "A-57 ".
                                    stdesc1 = stdesc1 + lstlastinvoice[i].Prefix__IM_Prefix + "-" + lstlastinvoice[i].InvNo__IM_InvNo.ToString() + " ";
                                    stdesc = stdesc.Substring(SpaceIndex);
                                }
                                else if (strDelim == "@Invdate")
                                {
                                    // Unlike the other values, no space is added after the date.
                                    // The space that followed the tag stays at the head of the
                                    // remainder and is copied on the next pass or after the loop,
                                    // so the words still stay apart.
                                    stdesc1 = stdesc1 + lstlastinvoice[i].Date__IM_Date.ToString("dd-MM-yy");
                                    stdesc = stdesc.Substring(SpaceIndex);
                                }
                                else if (strDelim == "@invamt")
                                {
                                    stdesc1 = stdesc1 + lstlastinvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    stdesc = stdesc.Substring(SpaceIndex);
                                }
                                if (stdesc == "@Cmpname.")
                                {
                                    stdesc = "";
                                    stdesc1 = stdesc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // Here a closing @Cmpname. is handled only in this branch. The
                                // pass after a filled tag first copies the leading space as plain
                                // text and leaves just "@Cmpname.", which has no space.
                                if (stdesc == "@Cmpname.")
                                {
                                    stdesc = "";
                                    stdesc1 = stdesc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // A tag that no branch above consumed is copied as it stands, up to
                            // the next space or the end, so the next pass moves on.
                            if (stdesc.StartsWith("@"))
                            {
                                int TagEnd = SpaceIndex > 0 ? SpaceIndex : stdesc.Length;
                                stdesc1 += stdesc.Substring(0, TagEnd);
                                stdesc = stdesc.Substring(TagEnd);
                            }
                            IsAddr = stdesc.Contains("@");

                        }
                        stdesc1 += stdesc;
                        Send_Message(stdesc1, ph1, lstlastinvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return btag;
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
                bool btag = false;
                int Rowcnt = dataGridView1.Rows.Count; string strNumber = ""; int IsRecordSelected = 0; int i = 0;
                long number;
                for (i = 0; i < Rowcnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        number = 0;
                        number = long.Parse(dataGridView1[2, i].Value.ToString());
                        strNumber += number.ToString() + ",";
                        IsRecordSelected += 1;
                    }
                }

                if (IsRecordSelected > 0)
                {
                    strNumber = strNumber.Substring(0, strNumber.Length - 1);
                }
                else
                {
                    strNumber = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                var objABG = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> lstlastinvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strNumber != "")
                {
                    // Here objABG is filled by the agent lookup, and index i again pairs each
                    // invoice with the account whose mobile number receives its message.
                    lstlastinvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objABG, strNumber);
                    for (i = 0; i < lstlastinvoice.Count; i++)
                    {
                        string stdesc = SMSDesc;
                        string stdesc1 = "";
                        string ph1 = "";
                        if (((baseAccount)objABG[i]).AccDetails.CtMob1__AD_CtMob1 != null && objABG[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            ph1 = ((baseAccount)objABG[i]).AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // A missing agent number stops the whole run at this invoice, just as a
                        // missing customer number does in the customer senders.
                        if (ph1 == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            btag = true;
                            return true;
                        }
                        bool IsAddr = stdesc.Contains("@"); int nAddressLines = 0;
                        while (IsAddr)
                        {
                            string strDelim = "";
                            int delimIndex = stdesc.IndexOf("@");
                            strDelim = stdesc.Substring(0, delimIndex);
                            stdesc1 += strDelim;
                            stdesc = stdesc.Substring(delimIndex);
                            int SpaceIndex = stdesc.IndexOf(" ");

                            if (SpaceIndex > 0)
                            {
                                strDelim = stdesc.Substring(0, SpaceIndex);
                                // This test stands apart from the chain below. After a @CustName
                                // match, strDelim is unchanged, so none of the later tests match
                                // and each pass adds only one value.
                                if (strDelim == "@CustName")
                                {
                                    stdesc1 = stdesc1 + lstlastinvoice[i].CustName.ToString() + " ";
                                    stdesc = stdesc.Substring(SpaceIndex);
                                }
                                if (strDelim == "@trana")
                                {
                                    stdesc1 = stdesc1 + lstlastinvoice[i].TransportName__IM_Transport.ToString() + " ";
                                    stdesc = stdesc.Substring(SpaceIndex);
                                }
                                else if (strDelim == "@L.R.No.")
                                {
                                    stdesc1 = stdesc1 + lstlastinvoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    stdesc = stdesc.Substring(SpaceIndex);
                                }
                                else if (strDelim == "@LRDate.")
                                {
                                    stdesc1 = stdesc1 + lstlastinvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    stdesc = stdesc.Substring(SpaceIndex);
                                }
                                // As in sendSMS_LRNo, a @CountName. that closes the template right
                                // after a filled tag is caught here with its leading space.
                                if (stdesc == " @Cmpname.")
                                {
                                    stdesc = "";
                                    stdesc1 = stdesc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (stdesc == "@Cmpname.")
                                {
                                    stdesc = "";
                                    stdesc1 = stdesc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // A tag that no branch above consumed is copied as it stands, up to
                            // the next space or the end, so the next pass moves on.
                            if (stdesc.StartsWith("@"))
                            {
                                int TagEnd = SpaceIndex > 0 ? SpaceIndex : stdesc.Length;
                                stdesc1 += stdesc.Substring(0, TagEnd);
                                stdesc = stdesc.Substring(TagEnd);
                            }
                            IsAddr = stdesc.Contains("@");

                        }
                        stdesc1 += stdesc;

                        Send_Message(stdesc1, ph1, lstlastinvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return btag;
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
                bool btag = false;
                int Rowcnt = dataGridView1.Rows.Count; string strNumber = ""; int IsRecordSelected = 0; int i = 0;
                long number;
                for (i = 0; i < Rowcnt; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        number = 0;
                        number = long.Parse(dataGridView1[2, i].Value.ToString());
                        strNumber += number.ToString() + ",";
                        IsRecordSelected += 1;
                    }
                }

                if (IsRecordSelected > 0)
                {
                    strNumber = strNumber.Substring(0, strNumber.Length - 1);
                }
                else
                {
                    strNumber = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                var objABG = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> lstlastinvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strNumber != "")
                {
                    // As in sendSMS_LRNo_Agent, the agent lookup supplies both the invoices and
                    // the accounts whose mobile numbers receive the messages.
                    lstlastinvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objABG, strNumber);
                    for (i = 0; i < lstlastinvoice.Count; i++)
                    {
                        string stdesc = SMSDesc;
                        string stdesc2 = SMSDesc;
                        string stdesc1 = "";
                        string ph1 = "";
                        if (((baseAccount)objABG[i]).AccDetails.CtMob1__AD_CtMob1 != null && objABG[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            ph1 = ((baseAccount)objABG[i]).AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (ph1 == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            btag = true;
                            return true;
                        }
                        bool IsAddr = stdesc.Contains("@"); int nAddressLines = 0;
                        while (IsAddr)
                        {
                            string strDelim = "";
                            int delimIndex = stdesc.IndexOf("@");
                            strDelim = stdesc.Substring(0, delimIndex);
                            stdesc1 += strDelim;
                            stdesc = stdesc.Substring(delimIndex);
                            int SpaceIndex = stdesc.IndexOf(" ");

                            if (SpaceIndex > 0)
                            {
                                strDelim = stdesc.Substring(0, SpaceIndex);
                                if (strDelim == "@Invno")
                                {
                                    stdesc1 = stdesc1 + lstlastinvoice[i].Prefix__IM_Prefix + "-" + lstlastinvoice[i].InvNo__IM_InvNo.ToString() + " ";
                                    stdesc = stdesc.Substring(SpaceIndex);
                                }
                                else if (strDelim == "@Invdate")
                                {
                                    stdesc1 = stdesc1 + lstlastinvoice[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    stdesc = stdesc.Substring(SpaceIndex);
                                }
                                else if (strDelim == "@CustName")
                                {
                                    stdesc1 = stdesc1 + lstlastinvoice[i].CustName.ToString() + " ";
                                    stdesc = stdesc.Substring(SpaceIndex);
                                }
                                else if (strDelim == "@invamt")
                                {
                                    stdesc1 = stdesc1 + lstlastinvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    stdesc = stdesc.Substring(SpaceIndex);
                                }
                                if (stdesc == "@Cmpname.")
                                {
                                    stdesc = "";
                                    stdesc1 = stdesc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // As in sendSMS_Due, a closing @Cmpname. reaches this branch only
                                // after its leading space has been copied as plain text.
                                if (stdesc == "@Cmpname.")
                                {
                                    stdesc = "";
                                    stdesc1 = stdesc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // A tag that no branch above consumed is copied as it stands, up to
                            // the next space or the end, so the next pass moves on.
                            if (stdesc.StartsWith("@"))
                            {
                                int TagEnd = SpaceIndex > 0 ? SpaceIndex : stdesc.Length;
                                stdesc1 += stdesc.Substring(0, TagEnd);
                                stdesc = stdesc.Substring(TagEnd);
                            }
                            IsAddr = stdesc.Contains("@");

                        }
                        stdesc1 += stdesc;

                        Send_Message(stdesc1, ph1, lstlastinvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return btag;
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
        /// Sends one text to one number over the channel named by Program.oGlobal.smsFlag. Any flag
        /// other than "D", "G" or "W" sends nothing and leaves strXml empty, so no Outbox file is
        /// written. The invoice number is used only to name that file.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string getRestream = "";
            string strXml = "";
            if (Program.oGlobal.smsFlag == "D")
            {
                // Channel "D" takes the port, baud and time settings. Its reply is not shown to
                // the user and is only compared with "OK" below.
                strXml = sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                strXml = sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // Only the gateway reply is shown: a reply that starts with "OK" shows just "OK",
                // and any other reply shows in full. The length check keeps a reply shorter than
                // two characters from failing Substring.
                if (strXml.Length > 1)
                {
                    getRestream = strXml.Substring(0, 2);
                }
                if (getRestream == "OK")
                {
                    MessageBox.Show(getRestream);
                }
                else
                {
                    MessageBox.Show(strXml);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                // Channel "W" passes the stored user name and password. As with "D", the reply is
                // only checked by the "OK" test below.
                strXml = sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }

            // The Outbox file is written only when the reply equals "OK". A longer gateway reply
            // that merely starts with "OK" is shown as OK above but is not written out.
            if (strXml == "OK")
            {
                string currentDir = AppDomain.CurrentDomain.BaseDirectory;
                // Both folder levels are created when missing, so the first successful send on a
                // machine sets them up.
                if (!(Directory.Exists(currentDir + "\\SMS")))
                {
                    Directory.CreateDirectory(currentDir + "\\SMS");
                }
                if (!(Directory.Exists(currentDir + "\\SMS\\Outbox")))
                {
                    Directory.CreateDirectory(currentDir + "\\SMS\\Outbox");
                }
                // The timestamp is built as yyyyMMdd_HHmmss from zero-padded parts, so the file
                // below is named like CODE_yyyyMMdd_HHmmss_INV.csv.
                string fileName = Convert.ToString((object)DateTime.Now.Date.Year)+ Convert.ToString(DateTime.Now.Date.Month.ToString("00") )+ Convert.ToString(DateTime.Now.Date.Day.ToString("00")) + "_" + Convert.ToString(DateTime.Now.Hour.ToString("00") )+ Convert.ToString(DateTime.Now.Minute.ToString("00")) + Convert.ToString(DateTime.Now.Second.ToString("00"));
                string lsPath = currentDir + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + fileName + "_" + InvNo + ".csv";
                // FileMode.Create replaces an existing file. Two sends for the same invoice within
                // one second therefore keep only the later message.
                FileStream FsObj = new FileStream(lsPath, FileMode.Create, FileAccess.Write);
                StreamWriter oStreamWriter = new StreamWriter(FsObj);
                // The CSV line holds the number, a comma, then the message text.
                Desc = Number + "," + Desc;
                oStreamWriter.WriteLine(Desc);
                oStreamWriter.Close();
            }
        }
        /// <summary>
        /// Opens the SMS dialog, then runs each chosen message kind over all ticked rows: customer
        /// kinds first, then agent kinds.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dataGRow1 = new DataGridViewRow();
                dataGRow1 = dataGridView1.CurrentRow;
                // A null CurrentRow throws here and ends in the catch below. The current row only
                // gates the click, while the senders work on the ticked rows.
                intRow = dataGRow1.Index;
                if (dataGridView1[2, intRow].Value == null)
                {
                    return;
                }
                var fm = new frmsms();
                string[] str;
                string[] strItemA;
                string[] stDescription;
                string[] stADescA;
                bool bTag = false;
                // The dialog is modal, so its arrays are read only after it closes.
                fm.ShowDialog();
                // Item pairs with SMSDescription, and ItemA with SMSAgentDescriptionAgent, by
                // index. A null or empty array skips that group.
                str = fm.Item;
                stDescription = fm.SMSDescription;
                strItemA = fm.ItemA;
                stADescA = fm.SMSAgentDescriptionAgent;

                if (str != null && str.Length > 0)
                {
                    for (int Count = 0; Count < str.Length; Count++)
                    {
                        // Entries other than "L.R." and "Due" are ignored without a message.
                        if (str[Count] == "L.R.")
                        {
                            bTag = sendSMS_LRNo(stDescription[Count]);
                            //send SMS to Selected People From list
                            if (bTag)
                                return;
                        }
                        else if (str[Count] == "Due")
                        {
                            bTag = sendSMS_Due(stDescription[Count]);
                            //send SMS to Selected People From list
                            if (bTag)
                                return;
                        }
                    }
                }
                // A stop from any customer kind returns before this point. Agent messages
                // therefore go out only when every customer kind finished without a stop.
                if (strItemA != null && strItemA.Length > 0)
                {
                    for (int CountA = 0; CountA < strItemA.Length; CountA++)
                    {
                        if (strItemA[CountA] == "L.R.")
                        {
                            bTag = sendSMS_LRNo_Agent(stADescA[CountA]);
                            //send SMS to Selected  Agent From list

                            if (bTag)
                                return;
                        }
                        else if (strItemA[CountA] == "Due")
                        {
                            bTag = sendSMS_Due_Agent(stADescA[CountA]);
                            //send SMS to Selected  Agent From list

                            if (bTag)
                                return;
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
        /// <summary>
        /// Reloads the grid on a new selection only while FilterFlag is "T".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the value in column 35 of the chosen row as that record's received flag through
        /// the data layer. It then confirms and refreshes that row with Update_Fill_GridView.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int intcount = 0;
                // With CurrentRowFlag "T", the record must be picked by check box.
                // Get_Selected_Invoices returns the count in intcount and sets GvId.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intcount, ref GvId);
                    // No ticked row and several ticked rows both fail. Every check box is then
                    // cleared and focus returns to the current row's check cell.
                    if (intcount > 1 || intcount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int iCnt = 0; iCnt < dataGridView1.Rows.Count; iCnt++)
                        {
                            dataGridView1[0, iCnt].Value = 0;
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
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                        return;
                }

                // A null cell in column 35 throws here, before the data layer is called, so the
                // record stays unchanged.
                string strRcvd = dataGridView1[35, intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, strRcvd);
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
        /// <summary>
        /// Lets through digits and backspace, and a '-' only while the text has none yet. With
        /// "12-" typed, a second '-' is dropped.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '\b'))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '\b') && (e.KeyChar != '-'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the button's tooltip text each time the pointer hovers over it.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sends the percentage in txtAgnetCommPer to the data layer for all selected invoices in
        /// one call, after a Yes/No confirmation. It then copies the value into column 12 of the
        /// ticked rows on screen.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dataGRow1 = new DataGridViewRow();
                dataGRow1 = dataGridView1.CurrentRow;
                intRow = dataGRow1.Index;
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                int nretValue = 0;
                string strinvNos = "";
                // Get_Selected_Invoices returns the selected invoice numbers as one string, with
                // their count in nretValue.
                strinvNos = Get_Selected_Invoices(ref nretValue);
                if (nretValue > 0)
                {
                    DialogResult dialogResult = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dialogResult)
                    {
                        case DialogResult.Yes:
                            double Comm = 0;
                            Comm = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                            Program.ObjInvoiceDL.Update_AgentComm(strinvNos, Comm);
                            MessageBox.Show("Update Record Saved Successfully .");
                            // Only ticked rows that are visible show the new value on screen, and
                            // the loop stops before the grid's last row.
                            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                            {
                                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                                {
                                    if (dataGridView1.Rows[i].Visible == true)
                                    {
                                        dataGridView1[12, i].Value = txtAgnetCommPer.Text.ToString();
                                    }
                                }
                            }
                            // The box is reset to "0" only after a saved update. A No answer
                            // leaves the typed value in place.
                            txtAgnetCommPer.Text = "0";
                            break;
                        case DialogResult.No:
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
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
        /// Accepts digits, backspace and '.', with no limit on the number of dots. The value is
        /// checked only when it is parsed during an update.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '\b' && e.KeyChar != '.'))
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
        private void label11_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the agent commission form for the selected paid records of the agent chosen in
        /// alstagent, after a confirmation.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dataGRow1 = new DataGridViewRow();
                dataGRow1 = dataGridView1.CurrentRow;
                intRow = dataGRow1.Index;
                // A SelId of 0 means no agent is picked in the filter, so nothing else runs.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                int nretValue = 0;
                string strchallanId = "";
                bool btag = false;
                // Returns the selected challan ids as one string, with their count in nretValue.
                // When btag comes back true, the paid-only message below is shown and no form
                // opens.
                strchallanId = Get_Selected_PaidInvoices(ref nretValue,ref btag);
                if (nretValue > 0)
                {
                    if (btag == true)
                    {
                        MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    DialogResult dialogResult = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dialogResult)
                    {
                        case DialogResult.Yes:
                            UpdateAFlag = "F";
                            // The form opens non-modal in the same MDI parent. DirectFlag, the
                            // challan ids and the agent id are set before Show, and this handler
                            // returns while the form stays open.
                            var fm = new frmAgentcommNew();
                            fm.DirectFlag = "T";
                            fm.strChallanId = strchallanId;
                            fm.AgentId = alstagent.SelId;
                            fm.MdiParent = this.MdiParent;
                            fm.Show();
                            break;
                        case DialogResult.No:
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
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
        /// Reloads the grid through FillGV_ByRadioButton, the same call rdgeneomm_Click makes.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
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
    }
}
