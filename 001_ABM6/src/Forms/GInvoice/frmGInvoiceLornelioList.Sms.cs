/*
 * Sends template text messages for the invoices ticked in the first column of dataGridView1, and
 * handles the list form's selection, filter, C-form and e-invoice actions. Each sendSMS_ method
 * joins the ticked IM_Id values into a comma list and loads the invoices and their accounts
 * through Program.ObjInvoiceDL. It then fills the template's @ tags for each invoice and hands the
 * text to Send_Message. Send_Message picks a transport from Program.oGlobal.smsFlag and saves each
 * accepted message under SMS\Outbox. Several handlers loop only to Rows.Count - 1 and so leave out
 * the grid's last row, and form fields such as intRow, GvId, FilterFlag and LogMessage carry state
 * between handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioList : Form
    {
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool RetValue = false;
                // Every row, the last one included, is tested here, unlike handlers further down
                // that stop at Rows.Count - 1.
                int RowCount1 = dataGridView1.Rows.Count;
                string InvIds = "";
                int Hit = 0;
                long intInvId = 0;
                for (int cnt = 0; cnt < RowCount1; cnt++)
                {
                    // Convert.ToBoolean turns a null cell value into false, so rows whose check
                    // cell was never touched are skipped.
                    if ((Convert.ToBoolean(dataGridView1[0, cnt].Value).Equals(true)))
                    {
                        intInvId = 0;
                        // long.Parse throws on a null or non-numeric IM_Id, which jumps to the
                        // catch block and abandons the whole batch before anything is sent.
                        intInvId = long.Parse(dataGridView1["IM_Id", cnt].Value.ToString());
                        // Example: ticked ids 12 and 40 build "12,40," here, and the trailing
                        // comma is cut below to give "12,40".
                        InvIds = InvIds + intInvId.ToString() + ",";
                        Hit = Hit + 1;
                    }
                }
                // Hit counts ticked rows; only its being above zero matters, since the id list
                // itself is what gets passed on.
                if (Hit > 0)
                {
                    InvIds = InvIds.Substring(0, InvIds.Length - 1);
                }
                else
                {
                    InvIds = "";
                    // Returning true when nothing is ticked tells the caller to stop its loop over
                    // templates.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lst = new List<ABM6_Invoice.Defination.Invoice>();

                // InvIds is never empty at this point because the empty case has already returned.
                if (InvIds != "")
                {
                    // The reader fills lstAcc through the ref parameter alongside the invoices it
                    // returns. The loop reads lstAcc[cntr] for lst[cntr], so the two lists must
                    // line up by index and lstAcc must be at least as long as lst.
                    lst = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcc, InvIds);
                    for (int cntr = 0; cntr < lst.Count; cntr++)
                    {
                        // Each invoice starts from a fresh copy of the template. SMS is consumed
                        // from the front as tags are handled, while Desc1 collects the finished
                        // text.
                        string SMS = SMSDesc;
                        string Desc1 = "";
                        string MobNm = "";
                        // A null number and an empty number are both treated as missing.
                        if (lstAcc[cntr].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[cntr].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            MobNm = lstAcc[cntr].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (MobNm == "")
                        {
                            // Returning here ends the whole batch, not just this invoice, with
                            // true so the caller stops as well.
                            MessageBox.Show("Enter Customer Number First");
                            RetValue = true;
                            return RetValue;
                        }

                        // On each pass, the text before the next @ is copied to Desc1, and then a
                        // known tag is replaced or an unknown one is copied literally. SMS
                        // therefore always gets shorter, and the loop ends once no @ is left.
                        bool Find = SMS.Contains("@");
                        while (Find)
                        {
                            string Desc2 = "";
                            int intPos = SMS.IndexOf("@");
                            Desc2 = SMS.Substring(0, intPos);
                            Desc1 = Desc1 + Desc2;
                            SMS = SMS.Substring(intPos);
                            // The tag runs up to the next space. Because SMS now starts with "@",
                            // intPosCode is never 0: it is either the tag's length or -1 when no
                            // space remains.
                            int intPosCode = SMS.IndexOf(" ");
                            // When no space is left, the token ends the template. Only "@Cmpname."
                            // is replaced in that position.
                            if (intPosCode > 0)
                            {
                                // Desc2 is reused to hold the tag text. Matches are exact and
                                // case-sensitive, and the space after the tag stays at the front
                                // of SMS.
                                Desc2 = SMS.Substring(0, intPosCode);
                                if (Desc2 == "@trana")
                                {
                                    // Example: template "By @trana @Cmpname." gives Desc1 "By "
                                    // first, then "By " plus the transport name and a space, and
                                    // leaves SMS as " @Cmpname.".
                                    Desc1 = Desc1 + lst[cntr].TransportName__IM_Transport.ToString() + " ";
                                    SMS = SMS.Substring(intPosCode);
                                }
                                else if (Desc2 == "@L.R.No.")
                                {
                                    // The tag's own final dot is part of the tag, so ". " is
                                    // appended to put the dot back before the space that stays in
                                    // SMS.
                                    Desc1 = Desc1 + lst[cntr].LRNo__IM_LRNo.ToString() + ". ";
                                    SMS = SMS.Substring(intPosCode);
                                }
                                else if (Desc2 == "@LRDate.")
                                {
                                    // The date is written as two-digit day, month and year
                                    // separated by dashes.
                                    Desc1 = Desc1 + lst[cntr].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SMS = SMS.Substring(intPosCode);
                                }
                                // After a replaced tag, SMS begins with the space that followed
                                // it. A template ending in "@Cmpname." is therefore caught here as
                                // " @Cmpname." and replaced by " ~ " and the company name.
                                // Emptying SMS then ends the loop.
                                if (SMS == " @Cmpname.")
                                {
                                    SMS = "";
                                    Desc1 = Desc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left, the tag is the end of the template. Only an
                                // exact "@Cmpname." is replaced; any other tail falls through to
                                // the literal copy below.
                                if (SMS == "@Cmpname.")
                                {
                                    SMS = "";
                                    Desc1 = Desc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // When no branch consumed the tag, SMS still starts with @, so the tag
                            // text is copied unchanged to keep the loop moving. For example, "@foo
                            // bar" appends "@foo" and leaves " bar". With no space, the whole
                            // remainder is copied.
                            if (SMS.StartsWith("@"))
                            {
                                int TagEnd = intPosCode > 0 ? intPosCode : SMS.Length;
                                Desc1 = Desc1 + SMS.Substring(0, TagEnd);
                                SMS = SMS.Substring(TagEnd);
                            }
                            Find = SMS.Contains("@");
                        }
                        // Text after the last tag, or the whole template when it has no @, is
                        // appended here.
                        Desc1 = Desc1 + SMS;
                        // The invoice number goes along only to name the saved outbox file.
                        Send_Message(Desc1, MobNm, lst[cntr].InvNo__IM_InvNo.ToString());
                    }
                }
                // False means every fetched invoice was handed to Send_Message without a stop.
                return RetValue;
            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>"; it is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception also returns true, so the caller stops sending further templates.
                return true;
            }
        }
        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool RetValue = false;
                int RowCount1 = dataGridView1.Rows.Count;
                string InvIds = "";
                int Hit = 0;
                long IntInvId = 0;
                for (int cnt = 0; cnt < RowCount1; cnt++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, cnt].Value).Equals(true)))
                    {
                        IntInvId = 0;
                        IntInvId = long.Parse(dataGridView1["IM_Id", cnt].Value.ToString());
                        InvIds = InvIds + IntInvId.ToString() + ",";
                        Hit = Hit + 1;
                    }
                }
                if (Hit > 0)
                {
                    InvIds = InvIds.Substring(0, InvIds.Length - 1);
                }
                else
                {
                    InvIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }


                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lst = new List<ABM6_Invoice.Defination.Invoice>();

                if (InvIds != "")
                {
                    // lstAcc is filled alongside lst and read by the same index, so both lists
                    // must match in order and length.
                    lst = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcc, InvIds);
                    for (int cntr = 0; cntr < lst.Count; cntr++)
                    {
                        string str = SMSDesc;
                        string Desc1 = "";
                        string MobNm = "";
                        if (lstAcc[cntr].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[cntr].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            MobNm = lstAcc[cntr].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (MobNm == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            RetValue = true;
                            return RetValue;
                        }

                        // The tag loop works as in sendSMS_LRNo: the text before each @ is copied,
                        // a known tag is replaced, and an unknown tag is copied literally.
                        bool Find = str.Contains("@");
                        while (Find)
                        {
                            string Desc2 = "";
                            int intPos = str.IndexOf("@");
                            Desc2 = str.Substring(0, intPos);
                            Desc1 = Desc1 + Desc2;
                            str = str.Substring(intPos);
                            int intPosCode = str.IndexOf(" ");
                            if (intPosCode > 0)
                            {
                                Desc2 = str.Substring(0, intPosCode);
                                if (Desc2 == "@Invno")
                                {
                                    // The invoice prefix and number are joined with a dash; for
                                    // example, prefix "A" and number 105 give "A-105 ".
                                    Desc1 = Desc1 + lst[cntr].Prefix__IM_Prefix + "-" + lst[cntr].InvNo__IM_InvNo.ToString() + " ";
                                    str = str.Substring(intPosCode);
                                }
                                else if (Desc2 == "@Invdate")
                                {
                                    // No space is appended after the date, but the space that
                                    // followed the tag stays at the front of str, so the words
                                    // stay separated.
                                    Desc1 = Desc1 + lst[cntr].Date__IM_Date.ToString("dd-MM-yy");
                                    str = str.Substring(intPosCode);
                                }
                                else if (Desc2 == "@invamt")
                                {
                                    // The bill amount is appended with its default ToString text
                                    // and a space.
                                    Desc1 = Desc1 + lst[cntr].BillAmt__IM_BillAmt.ToString() + " ";
                                    str = str.Substring(intPosCode);
                                }
                                // After a matched tag, str begins with a space, so this exact test
                                // does not see the trailing company tag. That tag is handled on
                                // the next pass instead: the leading space is copied, and the else
                                // branch below then finds "@Cmpname." alone.
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    Desc1 = Desc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    Desc1 = Desc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Unknown tags are copied as written so the loop can advance, as in
                            // sendSMS_LRNo.
                            if (str.StartsWith("@"))
                            {
                                int TagEnd = intPosCode > 0 ? intPosCode : str.Length;
                                Desc1 = Desc1 + str.Substring(0, TagEnd);
                                str = str.Substring(TagEnd);
                            }
                            Find = str.Contains("@");
                        }
                        // The remaining plain text after the last tag is appended before sending.
                        Desc1 = Desc1 + str;
                        Send_Message(Desc1, MobNm, lst[cntr].InvNo__IM_InvNo.ToString());
                    }
                }
                return RetValue;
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
                bool RetValue = false;
                int RowCount1 = dataGridView1.Rows.Count;
                string InvIds = "";
                int Hit = 0;
                long intInvIds = 0;
                for (int cnt = 0; cnt < RowCount1; cnt++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, cnt].Value).Equals(true)))
                    {
                        intInvIds = 0;
                        intInvIds = long.Parse(dataGridView1["IM_Id", cnt].Value.ToString());
                        InvIds = InvIds + intInvIds.ToString() + ",";
                        Hit = Hit + 1;
                    }
                }
                if (Hit > 0)
                {
                    InvIds = InvIds.Substring(0, InvIds.Length - 1);
                }
                else
                {
                    InvIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lst = new List<ABM6_Invoice.Defination.Invoice>();

                if (InvIds != "")
                {
                    // As with the customer reader, lstAcc must line up with lst index by index.
                    lst = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAcc, InvIds);
                    for (int cntr = 0; cntr < lst.Count; cntr++)
                    {
                        string SMS = SMSDesc;
                        string Desc1 = "";
                        string MobNm = "";
                        if (lstAcc[cntr].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[cntr].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            MobNm = lstAcc[cntr].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (MobNm == "")
                        {
                            // A missing agent number stops the whole batch with true; earlier
                            // invoices in the batch have already been sent.
                            MessageBox.Show("Enter Agent Number First");
                            RetValue = true;
                            return RetValue;
                        }

                        bool Find = SMS.Contains("@");
                        while (Find)
                        {
                            string Desc2 = "";
                            int intPos = SMS.IndexOf("@");
                            Desc2 = SMS.Substring(0, intPos);
                            Desc1 = Desc1 + Desc2;
                            SMS = SMS.Substring(intPos);
                            int intPosCode = SMS.IndexOf(" ");
                            if (intPosCode > 0)
                            {
                                Desc2 = SMS.Substring(0, intPosCode);
                                // @CustName is tested in its own if, before the @trana chain.
                                // After a match the chain compares Desc2, which still holds
                                // "@CustName", so no second branch fires and the tag is replaced
                                // only once.
                                if (Desc2 == "@CustName")
                                {
                                    Desc1 = Desc1 + lst[cntr].CustName.ToString() + " ";
                                    SMS = SMS.Substring(intPosCode);
                                }
                                if (Desc2 == "@trana")
                                {
                                    Desc1 = Desc1 + lst[cntr].TransportName__IM_Transport.ToString() + " ";
                                    SMS = SMS.Substring(intPosCode);
                                }
                                else if (Desc2 == "@L.R.No.")
                                {
                                    Desc1 = Desc1 + lst[cntr].LRNo__IM_LRNo.ToString() + ". ";
                                    SMS = SMS.Substring(intPosCode);
                                }
                                else if (Desc2 == "@LRDate.")
                                {
                                    Desc1 = Desc1 + lst[cntr].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SMS = SMS.Substring(intPosCode);
                                }
                                // A template ending in a tag followed by " @Cmpname." gets the
                                // company suffix here, as in sendSMS_LRNo.
                                if (SMS == " @Cmpname.")
                                {
                                    SMS = "";
                                    Desc1 = Desc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMS == "@Cmpname.")
                                {
                                    SMS = "";
                                    Desc1 = Desc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // An unmatched tag is copied literally; for example "@Agent x" appends
                            // "@Agent" and keeps " x" for the next pass.
                            if (SMS.StartsWith("@"))
                            {
                                int TagEnd = intPosCode > 0 ? intPosCode : SMS.Length;
                                Desc1 = Desc1 + SMS.Substring(0, TagEnd);
                                SMS = SMS.Substring(TagEnd);
                            }
                            Find = SMS.Contains("@");
                        }
                        Desc1 = Desc1 + SMS;
                        Send_Message(Desc1, MobNm, lst[cntr].InvNo__IM_InvNo.ToString());
                    }
                }
                return RetValue;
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
                bool RetValue = false;
                int RowCount1 = dataGridView1.Rows.Count;
                string InvIds = "";
                int Hit = 0;
                long intInvId = 0;
                for (int cnt = 0; cnt < RowCount1; cnt++)
                {
                    if ((Convert.ToBoolean(dataGridView1[0, cnt].Value).Equals(true)))
                    {
                        intInvId = 0;
                        intInvId = long.Parse(dataGridView1["IM_Id", cnt].Value.ToString());
                        InvIds = InvIds + intInvId.ToString() + ",";
                        Hit = Hit + 1;
                    }
                }
                if (Hit > 0)
                {
                    InvIds = InvIds.Substring(0, InvIds.Length - 1);
                }
                else
                {
                    InvIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }


                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lst = new List<ABM6_Invoice.Defination.Invoice>();

                if (InvIds != "")
                {
                    // lst and lstAcc are read in parallel by index, so the reader must return them
                    // in matching order.
                    lst = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstAcc, InvIds);
                    for (int cntr = 0; cntr < lst.Count; cntr++)
                    {
                        string str = SMSDesc;
                        string Desc1 = "";
                        string MobNm = "";
                        if (lstAcc[cntr].AccDetails.CtMob1__AD_CtMob1 != null && lstAcc[cntr].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            MobNm = lstAcc[cntr].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (MobNm == "")
                        {
                            // A missing agent number ends the batch and returns true.
                            MessageBox.Show("Enter Agent  Number First");
                            RetValue = true;
                            return RetValue;
                        }

                        bool Find = str.Contains("@");
                        while (Find)
                        {
                            string Desc2 = "";
                            int intPos = str.IndexOf("@");
                            Desc2 = str.Substring(0, intPos);
                            Desc1 = Desc1 + Desc2;
                            str = str.Substring(intPos);
                            int intPosCode = str.IndexOf(" ");
                            if (intPosCode > 0)
                            {
                                Desc2 = str.Substring(0, intPosCode);
                                if (Desc2 == "@Invno")
                                {
                                    Desc1 = Desc1 + lst[cntr].Prefix__IM_Prefix + "-" + lst[cntr].InvNo__IM_InvNo.ToString() + " ";
                                    str = str.Substring(intPosCode);
                                }
                                else if (Desc2 == "@Invdate")
                                {
                                    // Unlike sendSMS_Due, a space follows the date here, so the
                                    // output has two spaces before the next word.
                                    Desc1 = Desc1 + lst[cntr].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    str = str.Substring(intPosCode);
                                }
                                else if (Desc2 == "@CustName")
                                {
                                    // The customer name comes from the invoice record, not from
                                    // the agent account whose number is being used.
                                    Desc1 = Desc1 + lst[cntr].CustName.ToString() + " ";
                                    str = str.Substring(intPosCode);
                                }
                                else if (Desc2 == "@invamt")
                                {
                                    Desc1 = Desc1 + lst[cntr].BillAmt__IM_BillAmt.ToString() + " ";
                                    str = str.Substring(intPosCode);
                                }
                                // As in sendSMS_Due, this test only matches when str is exactly
                                // "@Cmpname."; a trailing company tag after a replaced tag is
                                // handled on the following pass.
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    Desc1 = Desc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    Desc1 = Desc1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            if (str.StartsWith("@"))
                            {
                                int TagEnd = intPosCode > 0 ? intPosCode : str.Length;
                                Desc1 = Desc1 + str.Substring(0, TagEnd);
                                str = str.Substring(TagEnd);
                            }
                            Find = str.Contains("@");
                        }
                        Desc1 = Desc1 + str;
                        Send_Message(Desc1, MobNm, lst[cntr].InvNo__IM_InvNo.ToString());
                    }
                }
                return RetValue;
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
        /// Sends one text through the transport chosen by Program.oGlobal.smsFlag: "D" uses the
        /// port settings, "G" the gateway with user id and password, and "W" the WayToSMS call. Any
        /// other flag leaves ResultStrMsg empty, so nothing is sent or saved. The method has no
        /// catch block, so exceptions reach the caller; the sendSMS_ methods catch and log them.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string ResultStrMsg = "";
            string strName = "";
            if (Program.oGlobal.smsFlag == "D")
            {
                // The serial port, baud rate and time setting all come from global configuration.
                ResultStrMsg = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                ResultStrMsg = sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // Only the first two characters of the gateway reply are compared. A reply shorter
                // than two characters leaves strName empty, so the raw reply is shown.
                if (ResultStrMsg.Length > 1)
                {
                    strName = ResultStrMsg.Substring(0, 2);
                }
                if (strName == "OK")
                {
                    // The gateway path is the only transport that reports its result to the user
                    // after each message.
                    MessageBox.Show(strName);
                }
                else
                {
                    MessageBox.Show(ResultStrMsg);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                ResultStrMsg = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);
            }
            // The message is saved only when the whole reply is exactly "OK"; a gateway reply that
            // merely starts with "OK" is shown as success but not saved.
            if (ResultStrMsg == "OK")
            {
                // save Sms on Harddisk.
                string strpath = AppDomain.CurrentDomain.BaseDirectory;
                // The SMS folder and its Outbox subfolder are created under the application's base
                // directory when missing.
                if (!System.IO.Directory.Exists(strpath + "\\" + "SMS"))
                {

                    System.IO.Directory.CreateDirectory(strpath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(strpath + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(strpath + "\\SMS\\Outbox");
                }

                // The timestamp reads DateTime.Now for each part and pads month, day, hour, minute
                // and second to two digits; for example, 9:05:07 gives "_090507" after the date
                // part.
                string dt = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") +
                     DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The file name is company code, timestamp and invoice number. FileMode.Create
                // overwrites an existing file, so a second send for the same invoice in the same
                // second replaces the first file.
                string FileName1 = strpath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + dt + "_" + InvNo + ".csv";
                System.IO.FileStream FileStream1 = new System.IO.FileStream(FileName1, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter StreamWriter1 = new System.IO.StreamWriter(FileStream1);
                // The saved line is the mobile number, a comma, then the message text exactly as
                // built.
                Desc = Number + "," + Desc;
                StreamWriter1.WriteLine(Desc);
                // Closing the StreamWriter flushes the text and also closes the FileStream beneath
                // it.
                StreamWriter1.Close();
            }



        }
        /// <summary>
        /// Opens the SMS dialog for the ticked invoices and then sends its templates either as text
        /// messages or through the WhatsApp path, depending on the type the dialog returns.
        /// Exceptions are logged and shown, not rethrown.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oDataGridViewRow = new DataGridViewRow();
                oDataGridViewRow = dataGridView1.CurrentRow;
                // The form-level intRow is updated to the current row's index as a side effect.
                intRow = oDataGridViewRow.Index;
                // A current row with no IM_Id, such as the empty last row, ends the handler
                // without opening the dialog.
                if (dataGridView1["IM_Id", intRow].Value == null) return;

                ABM_6.Forms.Invoice.frmsmsNew FrmOBJ = new ABM_6.Forms.Invoice.frmsmsNew();
                bool Return;


                long intInvId = 0;
                int cntrow;
                // The loop stops before the last row and takes IM_CustId from the first ticked row
                // only. intInvId therefore holds a customer id, and it stays 0 when nothing is
                // ticked.
                for (cntrow = 0; cntrow < dataGridView1.Rows.Count - 1; cntrow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, cntrow].Value).Equals(true))
                    {
                        if (intInvId == 0)
                        {
                            intInvId = long.Parse(dataGridView1["IM_CustId", cntrow].Value.ToString());
                            break;
                        }

                    }
                }
                FrmOBJ.CustId = intInvId;
                // ShowDialog blocks until the dialog closes, so the arrays read below reflect the
                // user's final choices.
                FrmOBJ.ShowDialog();
                // The dialog's account object is kept in the form field objAcc.
                objAcc = FrmOBJ.ObjAcc;
                // A return type of 1 selects text messages; any other value goes to the WhatsApp
                // branch.
                if (1 == FrmOBJ.ReturnSMSType)
                {
                    string[] gItem = FrmOBJ.Item;
                    string[] gItemS = FrmOBJ.ItemS;
                    string[] gItemA = FrmOBJ.ItemA;
                    string[] gSMSDesc = FrmOBJ.SMSDescription;
                    string[] gSMSDescSelf = FrmOBJ.SMSDescriptionSelf;
                    string[] gSMSDescAgent = FrmOBJ.SMSAgentDescriptionAgent;
                    // Each customer item sends one template through sendSMS with party code "C".
                    // The description array must be at least as long as the item array, because it
                    // is read by the same index.
                    if (gItem != null && gItem.Length > 0)
                    {
                    
                        int cntr;
                        for (cntr = 0; cntr < gItem.Length; cntr++)
                        {
                            // A true result from sendSMS ends the handler at once: later templates
                            // and party groups are skipped, and the final "OK" is not shown.
                            Return = sendSMS(gSMSDesc[cntr], "C");

                            if (Return == true)
                            {
                                return;
                            }
                        }
                    }
                    // Agent templates go out after all customer templates, with party code "A".
                    if (gItemA != null && gItemA.Length > 0)
                    {
                     
                        int cntr;
                        for (cntr = 0; cntr < gItemA.Length; cntr++)
                        {
                            Return = sendSMS(gSMSDescAgent[cntr], "A");

                            if (Return == true)
                            {
                                return;
                            }
                        }
                    }
                    // Self templates are sent last, with party code "S".
                    if (gItemS != null && gItemS.Length > 0)
                    {
                      
                        int cntr;
                        for (cntr = 0; cntr < gItemS.Length; cntr++)
                        {
                            Return = sendSMS(gSMSDescSelf[cntr], "S");

                            if (Return == true)
                            {
                                return;
                            }
                        }
                    }
                    // This confirmation appears only when no send call asked to stop, including
                    // when all three arrays were empty.
                    MessageBox.Show("OK");
                }
                else
                {
                    string[] gItem = FrmOBJ.Item;
                    string[] gSMSDesc = FrmOBJ.SMSDescription;
                    if (gSMSDesc != null && gSMSDesc.Length > 0)
                    {
                        // The WhatsApp path receives the whole description and item arrays in one
                        // call, and no "OK" box is shown afterwards.
                        Return = sendSMS_WhatsApp(gSMSDesc, gItem, "C");

                        if (Return == true)
                        {
                            return;
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // Same log format as the send methods: form name, method name, message and source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the four global selection ids so other forms do not pick up this list's last
        /// choices. It then stores a fresh instance in Program.frmZGInvoiceList, so the shared
        /// reference points to a new, unopened form rather than this closed one.
        /// </summary>
        private void frmGInvoiceLornelioList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceLornelioList();
        }
        /// <summary>
        /// Reports through ref parameters how many rows are ticked, capped at 2, along with the
        /// IM_Id and index of the last ticked row examined. Example: with rows 3, 5 and 8 ticked,
        /// the loop stops at row 5 and sets intSelRecs to 2, intID to row 5's id and intRow to 5.
        /// With nothing ticked, intSelRecs is 0 and intID keeps the caller's value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRcds;
                int rcntr;
                intRcds = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // The last grid row is excluded from the count.
                for (rcntr = 0; rcntr < intRcds - 1; rcntr++)
                {
                    if (((Convert.ToBoolean(dataGridView1[0, rcntr].Value) == true)))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", rcntr].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        // intRow is the form field, so callers can read the row of the selected
                        // invoice after the call.
                        intRow = rcntr;
                        // The loop stops at the second hit, since callers only need to tell none,
                        // one and more than one apart.
                        if (intSelRecs > 1)
                        {
                            break;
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
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // Clicking the payment-days check box refills the grid with no FilterFlag check.
            Fill_InviceGridView();
        }


        /// <summary>
        /// Opens the C-form dialog for the current invoice and refreshes the grid after the dialog
        /// closes. It does nothing when there is no current row or when the current row is the last
        /// one.
        /// </summary>
        private void btnRcvdForm_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            else
            {
                // The form-level intRow is set to the current cell's row before the last-row test.
                intRow = dataGridView1.CurrentCell.RowIndex;
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    return;
                else
                    GvId = long.Parse(dataGridView1["IM_Id", dataGridView1.CurrentCell.RowIndex].Value.ToString());
                ABM_6.Forms.Invoice.FrmCFormZENVATEC FrmOBJ = new ABM_6.Forms.Invoice.FrmCFormZENVATEC();
                // The dialog takes the id as text.
                FrmOBJ.GvId = GvId.ToString();
                FrmOBJ.ShowDialog();
                // Update_FillGV runs after the modal dialog returns, so changes made in it show in
                // the list.
                Update_FillGV();
            }
        }

        private void cmbRcvdForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is refilled only when FilterFlag is "T"; otherwise changing this combo box
            // leaves the grid as it is.
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }



        /// <summary>
        /// Makes the grid editable only while the current cell is in the check column (index 0) and
        /// not on the last row, so users can tick invoices but not edit other cells. The local
        /// intRow hides the form field, so the field is not changed here.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell;
            cell = dataGridView1.CurrentCell;
            int RowCount = dataGridView1.Rows.Count;
            int intCol;
            int intRow;
            intCol = cell.ColumnIndex;
            intRow = cell.RowIndex;
            if (intCol == 0 && intRow != RowCount - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
                dataGridView1.ReadOnly = true;
        }
        /// <summary>
        /// Writes 1 or 0 to the check cell of every row except the last, matching the Select All
        /// box. The sendSMS_ and e-invoice loops read these values back through Convert.ToBoolean.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            if (chkSelectAll.Checked == true)
            {
                int intRcds;
                int rcntr;
                intRcds = dataGridView1.Rows.Count;
                for (rcntr = 0; rcntr < intRcds - 1; rcntr++)
                {
                    dataGridView1[0, rcntr].Value = 1;
                }
            }
            else if (chkSelectAll.Checked == false)
            {
                int intRcds;
                int rcntr;
                intRcds = dataGridView1.Rows.Count;
                for (rcntr = 0; rcntr < intRcds - 1; rcntr++)
                {
                    dataGridView1[0, rcntr].Value = 0;
                }
            }
        }
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Like the other filter combo boxes, this refill depends on FilterFlag being "T".
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The registered filter also refills only when FilterFlag is "T".
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            // Only the print button's caption changes here; with e-mail unchecked, the "&" makes P
            // its keyboard access key.
            if (chkEmail.Checked == true)
                btnPrintNew.Text = "E-Mail";
            else
                btnPrintNew.Text = "&Print";
        }

        /// <summary>
        /// Generates, cancels or prints e-invoices for the ticked rows, depending on the exact text
        /// of cmbPrintList. One scan collects eligible ids and unticks ineligible rows; a second
        /// step then calls the matching data-layer method. Any other combo text leaves the scan
        /// with no effect and no call. The method has no catch block, so exceptions reach the
        /// caller.
        /// </summary>
        public void Generate_EInvoice()
        {
            int retcode = 0;
            // Without a configured GST id, nothing is scanned or sent.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            int SelectedEInvCount = 0;
            string SelInvNoIds = "";
            string EInvoiceIRN = "";
            int i = 0;
            // All rows are scanned, the last one included, and ticked rows that are hidden by a
            // filter are skipped.
            while (i < dataGridView1.Rows.Count)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    long InvId = 0;
                    if (dataGridView1.Rows[i].Visible)
                    {
                        string InvNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        // A non-empty IRN marks an invoice whose e-invoice already exists;
                        // eligibility in each mode depends on this value.
                        EInvoiceIRN = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();

                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            // In generate mode, rows that already have an IRN get a warning and
                            // are unticked. The remaining rows are still collected, so the rest of
                            // the batch goes ahead.
                            if (EInvoiceIRN != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + InvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                SelInvNoIds = SelInvNoIds + InvId.ToString() + ",";
                                SelectedEInvCount++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // In cancel mode, the first ticked row without an IRN is unticked and
                            // ends the whole action, before any confirmation or server call.
                            if (EInvoiceIRN == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + InvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            else
                            {
                                InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                SelInvNoIds = SelInvNoIds + InvId.ToString() + ",";
                                SelectedEInvCount++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // In print mode, rows without an IRN are silently unticked and left
                            // out.
                            if (EInvoiceIRN == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                SelInvNoIds = SelInvNoIds + InvId.ToString() + ",";
                                SelectedEInvCount++;
                            }
                        }

                    }

                }
                i++;
            }
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                // The trailing comma is cut; for example, "7,9," becomes "7,9". An empty list
                // shows a warning and stops.
                if (SelInvNoIds.Length > 0)
                {
                    SelInvNoIds = SelInvNoIds.Substring(0, SelInvNoIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The grid is refilled with the current filter whatever retcode is; the completion
                // message appears only when retcode is above zero.
                retcode = Program.ObjInvoiceDL.Generate_EInvoice_Http(SelInvNoIds);
                FillGV(ObjInvoiceFilter);
                if (retcode > 0)
                {
                    MessageBox.Show("E-Invoice Generation Process Completed");
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                // The user confirms first, and only then is the one-record rule checked; answering
                // No returns without changes.
                if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Cancellation accepts a single invoice; with more than one ticked, only a
                    // warning is shown and nothing is sent.
                    if (SelectedEInvCount > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        if (SelInvNoIds.Length > 0)
                        {
                            SelInvNoIds = SelInvNoIds.Substring(0, SelInvNoIds.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The "I" argument is passed with the single id, and the grid is refilled
                        // afterwards as in generate mode.
                        retcode = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(SelInvNoIds, "I");
                        FillGV(ObjInvoiceFilter);
                        if (retcode > 0)
                        {
                            MessageBox.Show("E-Invoice Generation Process Completed");
                        }
                    }
                }
                else
                {
                    return;
                }

            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                // In print mode an empty list returns silently, with no warning.
                if (SelInvNoIds.Length > 0)
                {
                    SelInvNoIds = SelInvNoIds.Substring(0, SelInvNoIds.Length - 1);
                }
                else
                {
                    return;
                }
                // The comma list of generated invoices is printed, with "0" passed as the second
                // argument.
                Print_EwayBill_Einvoice(SelInvNoIds, "0");
            }
        }

    }


}
