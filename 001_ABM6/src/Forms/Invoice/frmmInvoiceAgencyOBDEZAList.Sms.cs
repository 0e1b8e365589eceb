/*
 * Sends SMS messages for the invoices ticked in column 0 of dataGridView1, and keeps the grid's
 * filters, city picker and tick editing in step with the form. Each send method gathers the ticked
 * IM_Id values into a comma list. It then asks Program.ObjInvoiceDL for the matching invoices
 * together with a parallel list of accounts, builds the recipients from each account's flagged
 * contact numbers, and expands the '@' placeholders of the given template before passing the text
 * to Send_Message. Send_Message picks a channel from Program.oGlobal.smsFlag and, on an "OK"
 * result, writes one CSV line into an outbox folder under the application directory. The methods
 * share the form fields LogMessage, intRow and FilterFlag and the global state in Program.oGlobal,
 * whose selected ids are zeroed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Item;
using ABM_6.MDI;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmmInvoiceAgencyOBDEZAList : Form
    {
        public bool sendSMS_Due(string SMSDesc)
        {
            // Integer overflow inside this block throws OverflowException instead of wrapping, and
            // the catch at the end reports it like any other error.
            checked
            {
                try
                {
                    // Only the missing-number branch below sets this to true; a run that sends
                    // every message leaves it false.
                    Boolean functionReturnValue = default;
                    functionReturnValue = false;
                    Int32 RecCnt;
                    RecCnt = dataGridView1.Rows.Count;
                    string strInvoices;
                    strInvoices = "";
                    int intSelRec;
                    intSelRec = 0;
                    int intRow;
                    // This loop covers every grid row, the last row included; the grid's last row
                    // is treated as not tickable in CellEnter.
                    for (intRow = 0; intRow <= RecCnt - 1; intRow++)
                    {
                        // A tick cell whose Value is null reads as false through
                        // Convert.ToBoolean, so a row that was never ticked counts as unselected.
                        if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                        {
                            long Invid;
                            Invid = 0L;
                            // A null or non-numeric IM_Id throws here, before anything is fetched
                            // or sent, and the catch then ends the whole call with true.
                            Invid = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                            // An id is appended once per ticked row, so two ticked rows with the
                            // same IM_Id put that id in the list twice; intSelRec counts rows, not
                            // distinct ids.
                            strInvoices = strInvoices + Invid + ",";
                            intSelRec += 1;
                        }
                    }

                    if (intSelRec > 0)
                    {
                        // Removes the trailing comma, giving something like "12,15,20" for the
                        // data layer.
                        strInvoices = strInvoices.Substring(0, strInvoices.Length - 1);
                    }
                    else
                    {
                        strInvoices = "";
                        MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // A return value of true signals a message box or error that the user has
                        // already seen; false means the loop ran to the end.
                        return true;
                    }

                    // Both lists start empty; the data layer refills lstInv through its ref
                    // parameter, and the call's return value replaces objAccount.
                    var lstInv = new List<ABM6_Account.Account>();
                    List<ABM6_Invoice.Defination.Invoice> objAccount = new List<ABM6_Invoice.Defination.Invoice>();
                    // lstInv and objAccount are read as parallel lists indexed by intRow, so the
                    // data layer has to return them the same length and in the same order.
                    if ((strInvoices ?? "") != "")
                    {
                        // The number of messages follows objAccount.Count as returned here, not
                        // intSelRec, so it need not equal the number of ticked rows.
                        objAccount = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstInv, strInvoices);
                        // intRow here is the local declared above, reused as the index into both
                        // returned lists; it hides the form field that Get_Selected_Invoices
                        // writes.
                        for (intRow = 0; intRow < objAccount.Count; intRow++)
                        {
                            // The template is copied afresh for each invoice because the scan
                            // below eats away SMSKeyWords as it goes.
                            string SMSKeyWords = SMSDesc;
                            string SMSDes = "";
                            string SMSNumber = "";
                            // A contact number is used only when its check flag is 'T'. The chosen
                            // numbers are joined with commas in order 1, 2, 3; for example, flags
                            // T,F,T give "m1,m3".
                            if (lstInv[intRow].AccDetails.CtChk1__AD_CtChk1 == 'T')
                            {
                                // The null test comes first, so ToString is never called on a null
                                // number; a number that is present but empty is skipped just like
                                // an unticked one.
                                if (lstInv[intRow].AccDetails.CtMob1__AD_CtMob1 != null && lstInv[intRow].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                                {
                                    SMSNumber = lstInv[intRow].AccDetails.CtMob1__AD_CtMob1.ToString();
                                }
                            }

                            if (lstInv[intRow].AccDetails.CtChk2__AD_CtChk2 == 'T')
                            {
                                if (lstInv[intRow].AccDetails.CtMob2__AD_CtMob2 != null && lstInv[intRow].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                                {
                                    if (SMSNumber != "")
                                        SMSNumber = SMSNumber + "," + lstInv[intRow].AccDetails.CtMob2__AD_CtMob2.ToString();
                                    else
                                        SMSNumber = lstInv[intRow].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }

                            if (lstInv[intRow].AccDetails.CtChk3__AD_CtChk3 == 'T')
                            {
                                if (lstInv[intRow].AccDetails.CtMob3__AD_CtMob3 != null && lstInv[intRow].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                                {
                                    if (SMSNumber != "")
                                        SMSNumber = SMSNumber + "," + lstInv[intRow].AccDetails.CtMob3__AD_CtMob3.ToString();
                                    else
                                        SMSNumber = lstInv[intRow].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }

                            // When an account has no usable number the whole batch stops here, and
                            // the invoices that come after it get no message, although earlier
                            // invoices have already been sent.
                            if (SMSNumber == "")
                            {
                                MessageBox.Show("Enter Customer Number First");
                                functionReturnValue = true;
                                return functionReturnValue;
                            }

                            // A template without any '@' skips the loop and is sent as it stands,
                            // trimmed at both ends, through the final append after the loop.
                            Boolean flag = SMSKeyWords.Contains("@");
                            while (flag)
                            {
                                string str = "";
                                // Only entered while the remaining text holds an '@', so IndexOf
                                // never returns -1 here; the text before the placeholder is
                                // trimmed, so spaces next to it are dropped.
                                Int32 c = SMSKeyWords.IndexOf("@");
                                // c is the offset of the next '@'. For "Dear @CustName thanks", c
                                // is 5, so "Dear" is appended, "@CustName" is then matched, and
                                // the result reads "Dear" + name + "thanks" with no spaces in
                                // between.
                                str = SMSKeyWords.Substring(0, Convert.ToInt32(c));
                                SMSDes = SMSDes + str.Trim();
                                // From here SMSKeyWords begins with '@', which is why k below can
                                // never be 0.
                                SMSKeyWords = SMSKeyWords.Substring(Convert.ToInt32(c));
                                int k;
                                // k is the offset of the first space after the '@', or -1 when the
                                // placeholder runs to the end of the text.
                                k = SMSKeyWords.IndexOf(" ");
                                // A placeholder is recognised only when a space follows it, so a
                                // template must leave a space after every placeholder except a
                                // final "@Cmpname.". Example: "Bill @Invno is due" copies "Bill",
                                // emits the reference number plus a space, then carries on with "
                                // is due".
                                if (k > 0)
                                {
                                    str = SMSKeyWords.Substring(0, k);
                                    // Each name is compared with ==, an exact case-sensitive
                                    // match, so "@invamt" must start with a lower-case i and
                                    // "@InvNo" would not match "@Invno".
                                    if (str == "@Invno")
                                    {
                                        // @Invno inserts the customer reference number; the
                                        // invoice number InvNo__IM_InvNo is used only for the
                                        // outbox file name in Send_Message.
                                        SMSDes = SMSDes + objAccount[intRow].CustRefNo__IM_CustRefNo + " ";
                                        // Substring(k) keeps the space that ended the placeholder,
                                        // so the remaining text starts with a space and the
                                        // StartsWith("@") test below does not fire on it.
                                        SMSKeyWords = SMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@Invdate")
                                    {
                                        // The date is added without a trailing space, so the next
                                        // literal word joins right onto it unless the template
                                        // adds its own separator.
                                        SMSDes = SMSDes + objAccount[intRow].Date__IM_Date.ToString("dd-MM-yy");
                                        SMSKeyWords = SMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@invamt")
                                    {
                                        // BillAmt is turned into text by string concatenation, so
                                        // it appears in its type's default ToString form, with no
                                        // format applied.
                                        SMSDes = SMSDes + objAccount[intRow].BillAmt__IM_BillAmt + " ";
                                        SMSKeyWords = SMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@Agent")
                                    {
                                        SMSDes = SMSDes + objAccount[intRow].AgentName + " ";
                                        SMSKeyWords = SMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@CustName")
                                    {
                                        // The customer name gets no trailing space, so the literal
                                        // text after it, once trimmed, joins directly onto the
                                        // name.
                                        SMSDes = SMSDes + objAccount[intRow].CustName;
                                        SMSKeyWords = SMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@SuppName")
                                    {
                                        SMSDes = SMSDes + objAccount[intRow].SuppName + " ";
                                        SMSKeyWords = SMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@#")
                                    {
                                        // @# inserts Environment.NewLine and nothing else, which
                                        // lets a template split the message over several lines.
                                        SMSDes = SMSDes + Environment.NewLine;
                                        SMSKeyWords = SMSKeyWords.Substring(k);
                                    }

                                    // This check runs after the replacement, so "@Cmpname." is
                                    // matched only when it is the very last text and no space
                                    // comes before it; here the company name is appended after " ~
                                    // ".
                                    if (SMSKeyWords == "@Cmpname.")
                                    {
                                        SMSKeyWords = "";
                                        // Emptying SMSKeyWords ends the loop at the next test and
                                        // leaves the final append with nothing to add.
                                        SMSDes = SMSDes + " ~ " + Program.CmpName;
                                    }
                                }
                                else
                                {
                                    // This is the branch for an '@' with no space after it; only
                                    // the exact tail "@Cmpname." is consumed here, and any other
                                    // text ending here is copied as it stands below.
                                    if (SMSKeyWords == "@Cmpname.")
                                    {
                                        SMSKeyWords = "";
                                        SMSDes = SMSDes + " ~ " + Program.CmpName;
                                    }
                                }

                                // An '@' word that matches none of the names above is copied as
                                // it stands, so every new placeholder has to be added to this chain.
                                if (SMSKeyWords.StartsWith("@"))
                                {
                                    // With k > 0 only the unknown word is copied, and the text
                                    // from its trailing space onward is kept for the next pass;
                                    // with k equal to -1 the whole rest is copied and the scan
                                    // ends. For "@Foo bar" this copies "@Foo" and leaves " bar".
                                    SMSDes = SMSDes + (k > 0 ? SMSKeyWords.Substring(0, k) : SMSKeyWords);
                                    SMSKeyWords = k > 0 ? SMSKeyWords.Substring(k) : "";
                                }
                                // Every pass removes at least the '@' it started on, by replacing,
                                // copying or clearing, so the loop always ends.
                                flag = SMSKeyWords.Contains("@");
                            }
                            // What is left after the last '@' is literal text; for " is due" the
                            // trim gives "is due", joined straight onto the last inserted value or
                            // its trailing space.
                            SMSDes = SMSDes + SMSKeyWords.Trim();

                            // Send_Message is called once per invoice, so in gateway mode every
                            // invoice brings up its own result box.
                            Send_Message(SMSDes, SMSNumber, objAccount[intRow].InvNo__IM_InvNo.ToString());
                        }
                    }

                    return functionReturnValue;
                }
                catch (Exception ex)
                {
                    // Every exception ends the remaining sends, is shown to the user and logged,
                    // and returns true.
                    LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    // LogMessage is a form field shared by every handler here, so it holds the
                    // text of the most recent error.
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                    return true;
                }
            }
        }

        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            checked
            {
                try
                {
                    Boolean functionReturnValue = default;
                    functionReturnValue = false;
                    Int32 RecCnt;
                    RecCnt = dataGridView1.Rows.Count;
                    string strInvoices;
                    strInvoices = "";
                    int intSelRec;
                    intSelRec = 0;
                    int intRow;
                    // Same selection pass as in sendSMS_Due, including the last grid row.
                    for (intRow = 0; intRow <= RecCnt - 1; intRow++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                        {
                            long Invid;
                            Invid = 0L;
                            Invid = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                            strInvoices = strInvoices + Invid + ",";
                            intSelRec += 1;
                        }
                    }

                    if (intSelRec > 0)
                    {
                        strInvoices = strInvoices.Substring(0, strInvoices.Length - 1);
                    }
                    else
                    {
                        strInvoices = "";
                        MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return true;
                    }

                    var lstInv = new List<ABM6_Account.Account>();
                    List<ABM6_Invoice.Defination.Invoice> objAccount = new List<ABM6_Invoice.Defination.Invoice>();
                    if ((strInvoices ?? "") != "")
                    {
                        // As in sendSMS_Due, lstInv[i] must hold the account for objAccount[i],
                        // since both lists are read with the same index below.
                        objAccount = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstInv, strInvoices);
                        for (intRow = 0; intRow < objAccount.Count; intRow++)
                        {
                            string strSMSKeyWords = SMSDesc;
                            string SMSDes = "";
                            string SMSNumber = "";
                            if (lstInv[intRow].AccDetails.CtChk1__AD_CtChk1 == 'T')
                            {
                                if (lstInv[intRow].AccDetails.CtMob1__AD_CtMob1 != null && lstInv[intRow].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                                {
                                    SMSNumber = lstInv[intRow].AccDetails.CtMob1__AD_CtMob1.ToString();
                                }
                            }

                            if (lstInv[intRow].AccDetails.CtChk2__AD_CtChk2 == 'T')
                            {
                                if (lstInv[intRow].AccDetails.CtMob2__AD_CtMob2 != null && lstInv[intRow].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                                {
                                    if (SMSNumber != "")
                                        SMSNumber = SMSNumber + "," + lstInv[intRow].AccDetails.CtMob2__AD_CtMob2.ToString();
                                    else
                                        SMSNumber = lstInv[intRow].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }

                            if (lstInv[intRow].AccDetails.CtChk3__AD_CtChk3 == 'T')
                            {
                                if (lstInv[intRow].AccDetails.CtMob3__AD_CtMob3 != null && lstInv[intRow].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                                {
                                    if (SMSNumber != "")
                                        SMSNumber = SMSNumber + "," + lstInv[intRow].AccDetails.CtMob3__AD_CtMob3.ToString();
                                    else
                                        SMSNumber = lstInv[intRow].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }

                            if (SMSNumber == "")
                            {
                                MessageBox.Show("Enter Agent Number First");
                                functionReturnValue = true;
                                return functionReturnValue;
                            }

                            Boolean flag = strSMSKeyWords.Contains("@");
                            // For "LR @L.R.No dt @LRDate @Cmpname." the passes append "LR" and the
                            // LR number, then "dt" and the LR date. The check below then matches "
                            // @Cmpname.", giving LR, number, dt and date run together, followed by
                            // " ~ " and the company name.
                            while (flag)
                            {
                                string str = "";
                                Int32 c = strSMSKeyWords.IndexOf("@");
                                str = strSMSKeyWords.Substring(0, Convert.ToInt32(c));
                                SMSDes = SMSDes + str.Trim();
                                strSMSKeyWords = strSMSKeyWords.Substring(Convert.ToInt32(c));
                                int k;
                                k = strSMSKeyWords.IndexOf(" ");
                                if (k > 0)
                                {
                                    str = strSMSKeyWords.Substring(0, k);
                                    // Only @trana adds a trailing space in this method; every
                                    // other field value here is joined straight onto the text that
                                    // follows it. "@L.R.No" is matched literally, dots included.
                                    if (str == "@trana")
                                    {
                                        SMSDes = SMSDes + objAccount[intRow].TransportName__IM_Transport + " ";
                                        strSMSKeyWords = strSMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@L.R.No")
                                    {
                                        SMSDes = SMSDes + objAccount[intRow].LRNo__IM_LRNo;
                                        strSMSKeyWords = strSMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@LRDate")
                                    {
                                        // LRDate uses the same dd-MM-yy form as the invoice date
                                        // in the other two methods: two-digit day, month and year,
                                        // separated by hyphens.
                                        SMSDes = SMSDes + objAccount[intRow].LRDate__IM_LRDate.ToString("dd-MM-yy");
                                        strSMSKeyWords = strSMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@Agent")
                                    {
                                        SMSDes = SMSDes + objAccount[intRow].AgentName;
                                        strSMSKeyWords = strSMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@CustName")
                                    {
                                        SMSDes = SMSDes + objAccount[intRow].CustName;
                                        strSMSKeyWords = strSMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@SuppName")
                                    {
                                        SMSDes = SMSDes + objAccount[intRow].SuppName;
                                        strSMSKeyWords = strSMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@#")
                                    {
                                        SMSDes = SMSDes + Environment.NewLine;
                                        strSMSKeyWords = strSMSKeyWords.Substring(k);
                                    }

                                    // This compares with a leading space, unlike the other
                                    // methods, so it matches only when the company placeholder
                                    // follows a replaced token.
                                    if (strSMSKeyWords == " @Cmpname.")
                                    {
                                        strSMSKeyWords = "";
                                        SMSDes = SMSDes + " ~ " + Program.CmpName;
                                    }
                                }
                                else
                                {
                                    // "@Cmpname." reaches this branch with no space before it,
                                    // either straight from the template or after literal text
                                    // before it has been trimmed off, as in "thanks @Cmpname.".
                                    if (strSMSKeyWords == "@Cmpname.")
                                    {
                                        strSMSKeyWords = "";
                                        SMSDes = SMSDes + " ~ " + Program.CmpName;
                                    }
                                }

                                if (strSMSKeyWords.StartsWith("@"))
                                {
                                    SMSDes = SMSDes + (k > 0 ? strSMSKeyWords.Substring(0, k) : strSMSKeyWords);
                                    strSMSKeyWords = k > 0 ? strSMSKeyWords.Substring(k) : "";
                                }
                                flag = strSMSKeyWords.Contains("@");
                            }
                            SMSDes = SMSDes + strSMSKeyWords.Trim();

                            Send_Message(SMSDes, SMSNumber, objAccount[intRow].InvNo__IM_InvNo.ToString());
                        }
                    }

                    return functionReturnValue;
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                    return true;
                }
            }
        }

        /// <summary>
        /// Same placeholders as sendSMS_Due, but the numbers come from the agent accounts through
        /// ReadAll_SelectedAgentName.
        /// </summary>
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            checked
            {
                try
                {
                    Boolean functionReturnValue = default;
                    functionReturnValue = false;
                    Int32 RecCnt;
                    RecCnt = dataGridView1.Rows.Count;
                    string strInvoices;
                    strInvoices = "";
                    int intSelRec;
                    intSelRec = 0;
                    int intRow;
                    for (intRow = 0; intRow <= RecCnt - 1; intRow++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                        {
                            long Invid;
                            Invid = 0L;
                            Invid = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                            strInvoices = strInvoices + Invid + ",";
                            intSelRec += 1;
                        }
                    }

                    if (intSelRec > 0)
                    {
                        strInvoices = strInvoices.Substring(0, strInvoices.Length - 1);
                    }
                    else
                    {
                        strInvoices = "";
                        MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return true;
                    }

                    var lstInv = new List<ABM6_Account.Account>();
                    List<ABM6_Invoice.Defination.Invoice> objAccount = new List<ABM6_Invoice.Defination.Invoice>();
                    if ((strInvoices ?? "") != "")
                    {
                        // lstInv and objAccount must again line up index by index, as in
                        // sendSMS_Due.
                        objAccount = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstInv, strInvoices);
                        for (intRow = 0; intRow < objAccount.Count; intRow++)
                        {
                            // Only the data source and the missing-number text differ from
                            // sendSMS_Due; the placeholder chain below uses that method's names
                            // and spacing.
                            string SMSKeyWords = SMSDesc;
                            string SMSDes = "";
                            string SMSNumber = "";
                            if (lstInv[intRow].AccDetails.CtChk1__AD_CtChk1 == 'T')
                            {
                                if (lstInv[intRow].AccDetails.CtMob1__AD_CtMob1 != null && lstInv[intRow].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                                {
                                    SMSNumber = lstInv[intRow].AccDetails.CtMob1__AD_CtMob1.ToString();
                                }
                            }

                            if (lstInv[intRow].AccDetails.CtChk2__AD_CtChk2 == 'T')
                            {
                                if (lstInv[intRow].AccDetails.CtMob2__AD_CtMob2 != null && lstInv[intRow].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                                {
                                    if (SMSNumber != "")
                                        SMSNumber = SMSNumber + "," + lstInv[intRow].AccDetails.CtMob2__AD_CtMob2.ToString();
                                    else
                                        SMSNumber = lstInv[intRow].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            }

                            if (lstInv[intRow].AccDetails.CtChk3__AD_CtChk3 == 'T')
                            {
                                if (lstInv[intRow].AccDetails.CtMob3__AD_CtMob3 != null && lstInv[intRow].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                                {
                                    if (SMSNumber != "")
                                        SMSNumber = SMSNumber + "," + lstInv[intRow].AccDetails.CtMob3__AD_CtMob3.ToString();
                                    else
                                        SMSNumber = lstInv[intRow].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            }

                            if (SMSNumber == "")
                            {
                                MessageBox.Show("Enter Agent  Number First");
                                functionReturnValue = true;
                                return functionReturnValue;
                            }

                            Boolean flag = SMSKeyWords.Contains("@");
                            while (flag)
                            {
                                string str = "";
                                Int32 c = SMSKeyWords.IndexOf("@");
                                str = SMSKeyWords.Substring(0, Convert.ToInt32(c));
                                SMSDes = SMSDes + str.Trim();
                                SMSKeyWords = SMSKeyWords.Substring(Convert.ToInt32(c));
                                int k;
                                k = SMSKeyWords.IndexOf(" ");
                                // k above 0 means a space follows the placeholder, and the
                                // matching below then behaves exactly as in sendSMS_Due.
                                if (k > 0)
                                {
                                    str = SMSKeyWords.Substring(0, k);
                                    if (str == "@Invno")
                                    {
                                        SMSDes = SMSDes + objAccount[intRow].CustRefNo__IM_CustRefNo + " ";
                                        SMSKeyWords = SMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@Invdate")
                                    {
                                        SMSDes = SMSDes + objAccount[intRow].Date__IM_Date.ToString("dd-MM-yy");
                                        SMSKeyWords = SMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@invamt")
                                    {
                                        SMSDes = SMSDes + objAccount[intRow].BillAmt__IM_BillAmt + " ";
                                        SMSKeyWords = SMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@Agent")
                                    {
                                        // As in sendSMS_Due, @Agent adds a trailing space here,
                                        // whereas sendSMS_LRNo_Agent adds none.
                                        SMSDes = SMSDes + objAccount[intRow].AgentName + " ";
                                        SMSKeyWords = SMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@CustName")
                                    {
                                        SMSDes = SMSDes + objAccount[intRow].CustName;
                                        SMSKeyWords = SMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@SuppName")
                                    {
                                        SMSDes = SMSDes + objAccount[intRow].SuppName + " ";
                                        SMSKeyWords = SMSKeyWords.Substring(k);
                                    }
                                    else if (str == "@#")
                                    {
                                        SMSDes = SMSDes + Environment.NewLine;
                                        SMSKeyWords = SMSKeyWords.Substring(k);
                                    }

                                    if (SMSKeyWords == "@Cmpname.")
                                    {
                                        SMSKeyWords = "";
                                        SMSDes = SMSDes + " ~ " + Program.CmpName;
                                    }
                                }
                                else
                                {
                                    if (SMSKeyWords == "@Cmpname.")
                                    {
                                        SMSKeyWords = "";
                                        SMSDes = SMSDes + " ~ " + Program.CmpName;
                                    }
                                }

                                if (SMSKeyWords.StartsWith("@"))
                                {
                                    SMSDes = SMSDes + (k > 0 ? SMSKeyWords.Substring(0, k) : SMSKeyWords);
                                    SMSKeyWords = k > 0 ? SMSKeyWords.Substring(k) : "";
                                }
                                flag = SMSKeyWords.Contains("@");
                            }
                            SMSDes = SMSDes + SMSKeyWords.Trim();

                            Send_Message(SMSDes, SMSNumber, objAccount[intRow].InvNo__IM_InvNo.ToString());
                        }
                    }

                    return functionReturnValue;
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                    return true;
                }
            }
        }
        
        /// <summary>
        /// Sends through modem ("D"), gateway ("G") or WayToSMS ("W") depending on smsFlag. Only a
        /// result of exactly "OK" writes an outbox file; any other flag sends nothing.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            // Result1 is used only by the gateway branch; Result stays empty when smsFlag is not
            // "D", "G" or "W".
            string Result1 = "";
            string Result = "";
            if (Program.oGlobal.smsFlag == "D")
            {
                // The modem call takes the port, baud rate and time setting from Program.oGlobal.
                // This branch and the "W" branch show no box, so within this method the outbox
                // file is their only trace.
                Result = sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                // Number may hold several comma-joined numbers, and they are passed to the gateway
                // as one string.
                Result = sms.SendSMS_GateWay_New(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // Only Result1 is trimmed; the "OK" test further down compares the untrimmed
                // Result.
                Result1 = Result.Trim();
                // The gateway answer counts as failed only when it holds "error-description"; the
                // success box can show even when the result is not "OK", and then no file is
                // written.
                if (Result1.Contains("error-description"))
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
                Result = sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }

            // This is a strict, case-sensitive equality with "OK", so the raw answer from the
            // chosen channel must be exactly that text for a file to be written.
            if (Result == "OK")
            {
                string saveFilePath;
                // BaseDirectory is the folder the application was loaded from; the SMS and Outbox
                // folders are created under it the first time a send succeeds.
                saveFilePath = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(saveFilePath + @"\SMS"))
                {
                    Directory.CreateDirectory(saveFilePath + @"\SMS");
                }

                if (!Directory.Exists(saveFilePath + @"\SMS\Outbox"))
                    Directory.CreateDirectory(saveFilePath + @"\SMS\Outbox");

                string strDateTime;
                // This stamp resolves to seconds, for example 20240105_093012. Two sends for the
                // same invoice within one second give the same name, and FileMode.Create
                // overwrites the earlier file.
                strDateTime = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                string filename;
                // The directory check above uses "\SMS" while this line uses "SMS\" with no
                // separator, so both depend on BaseDirectory ending in a backslash.
                filename = saveFilePath + @"SMS\Outbox\" + Program.CmpCode + "_" + strDateTime + "_" + InvNo + ".csv";
                // FileMode.Create makes a new file, or truncates an existing one of the same name.
                var fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
                // Closing the StreamWriter also closes the FileStream under it.
                var objWriter = new StreamWriter(fs);
                // Each line is written as the numbers followed by a comma and then the text; the
                // numbers themselves may hold commas, so the column count changes from line to
                // line.
                Desc = Number + "," + Desc;
                // The file holds exactly one line; two numbers A and B with text T give "A,B,T".
                objWriter.WriteLine(Desc);
                // Close is reached only when WriteLine succeeds; an exception in between leaves
                // the file handle open.
                objWriter.Close();
            }
        }
        /// <summary>
        /// Zeroes the four selected ids held in Program.oGlobal, which outlive this form, so they
        /// read 0 after it closes.
        /// </summary>
        private void frmmInvoiceAgencyOBDEZAList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0L;
            Program.oGlobal.SelectedItemId = 0L;
            Program.oGlobal.SelectedSupplierId = 0L;
            Program.oGlobal.SelectedAgentId = 0L;
            // Clears the shared selections and puts a fresh instance in place, so the next opening
            // starts from a clean state.
            Program.frmZInvoiceList = new frmmInvoiceAgencyOBDEZAList();
        }

        /// <summary>
        /// Any key pressed in the box opens the city picker as a modal dialog; letter keys also
        /// seed its search text, while other keys open it with none.
        /// </summary>
        private void txtSuppCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItemData;
                var frmObj = new frmList();
                frmObj.strKeyCode = "City";
                frmObj.Text = "City";
                frmObj.intKeyNo = 2L;
                // The codes 65 to 90 are the keys A to Z; a letter key seeds the picker's search
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    // KeyCode.ToString gives the key name, which for A to Z is the single
                    // upper-case letter, whatever the Shift state.
                    frmObj.InputText = e.KeyCode.ToString();
                }

                var lstKeyName = new List<Keyword>();
                // The keyword list is loaded with the same value 2 that is passed as intKeyNo
                // above, and the returned list replaces the empty one created on the line before.
                lstKeyName = Program.ObjKeywordDL.FillList(2L);
                var Items = new List<AmisysItem>();
                int I;
                for (I = 0; I < lstKeyName.Count; I++)
                    Items.Add(new AmisysItem(lstKeyName[I].KeyValue__Z_KeyValue, lstKeyName[I].GrpNo__Z_GrpNo));
                frmObj.Myitems = Items;
                // The picker is placed at gbWork's Location shifted 680 to the right and 10 up,
                // with a fixed size of 300 by 350.
                frmObj.X_Axis = gbWork.Location.X + 680;
                frmObj.Y_Axis = gbWork.Location.Y - 10;
                frmObj.W_Width = 300;
                frmObj.H_Height = 350;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has finished, and before Dispose releases the form.
                frmObj.ShowDialog();
                SelItemData = frmObj.SelItem;
                frmObj.Dispose();
                // If the picker closes without a choice, SelItem may be null, and the catch below
                // would then report it.
                txtSuppCity.Text = SelItemData.Text;
                // The TAB moves focus off the box after the pick; setting Text above has already
                // raised TextChanged and refreshed the grid.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSuppCity_TextChanged(object sender, EventArgs e)
        {
            // Every change to the text, whether typed or set by the picker, refills the invoice
            // grid.
            Fill_InviceGridView();
        }

        /// <summary>
        /// Counts the ticked invoices and returns through intID the IM_Id of the last ticked row it
        /// examined; intID keeps its incoming value when nothing is ticked. An error is shown and
        /// logged, and the counts are left as far as they got.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            checked
            {
                try
                {
                    int RecCnt;
                    // Using RecCnt - 2 as the bound leaves out the final row, the one that
                    // CellEnter keeps read-only.
                    RecCnt = dataGridView1.Rows.Count;
                    intSelRecs = 0;
                    int j;
                    // This stops before the last row, unlike the send loops, and quits once a
                    // second ticked row appears, so intSelRecs is only ever 0, 1 or 2, and callers
                    // can only test for "exactly one".
                    for (j = 0; j <= RecCnt - 2; j++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value))
                        {
                            // With two ticked rows, intID and intRow end on the second one,
                            // because both are written before the break.
                            intID = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            intSelRecs = intSelRecs + 1;
                            // This writes the form field intRow with the row of the latest ticked
                            // invoice found.
                            intRow = j;
                            if (intSelRecs > 1)
                            {
                                break;
                            }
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
        }

        private void cmbComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid refreshes only when FilterFlag is "T", which keeps the combo's own setup
            // from filling the grid early.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // The grid is refilled on every click of the check box, whether it becomes checked or
            // unchecked.
            Fill_InviceGridView();
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int Row;
            Row = e.RowIndex;
            // Only column 0, the tick box, can be edited, and never on the last row.
            if ((e.ColumnIndex != 0) | (Row == dataGridView1.Rows.Count - 1))
            {
                // ReadOnly is set on the whole grid, not on the cell, each time a cell is entered.
                // With 5 rows, entering any column other than 0, or any cell of row 4, locks the
                // grid until a tick cell on rows 0 to 3 is entered.
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }
    }
}
