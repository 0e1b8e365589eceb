// Members of the SELRELIA invoice list that its pieces call and no piece holds: the print
// button's handler, the agent due-bill SMS and Send_Message (as its twin frmInvoiceVATMtrsList has them).
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSELRELIAList : Form
    {
        /// <summary>
        /// The print button and the grid's Print menu: the challan and agent prints go to their
        /// newer layouts, the rest to what btnPrint_Click does for the print list's text.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            // The combo's text picks the print by exact string match, so case and spacing must
            // match the list items.
            try
            {
                string PrintType = cmbPrintList.Text.ToString();
                if (PrintType == "Challan" || PrintType == "Packing Slip")
                {
                    Print_DelivaryChallan1();
                }
                else if (PrintType == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstandingNew();
                }
                else if (PrintType == "AgentWise CustList" || PrintType == "Agent Summary")
                {
                    Print_AgentWiseCustSumaryNew();
                }
                else
                {
                    // Any other print type, including an empty text, goes to btnPrint_Click with
                    // the same sender and event args.
                    btnPrint_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                // The error text names the form and the method. It is shown, then written to the
                // exception log, and the handler does not rethrow.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Texts the due-bill details (invoice number, date, customer, amount) of each ticked
        /// invoice to its agent. Returns true when it stops early: nothing ticked, an agent without
        /// a mobile number, or an error.
        /// </summary>
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
                int RecCount = dataGridView1.Rows.Count;
                string strInvId = "";
                int SelCount = 0;
                // Column 0 holds the tick and column 2 the invoice id. An empty tick cell converts
                // to false, so its row is skipped.
                for (int j = 0; j < RecCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        // Ids are parsed to long and back to text, so "0042" is sent as "42".
                        // Ticked ids 12 and 7 build "12,7,", and the trim below makes it "12,7".
                        // An id that isn't a number throws and ends in the catch.
                        strInvId = strInvId + long.Parse(dataGridView1[2, j].Value.ToString()).ToString() + ",";
                        SelCount++;
                    }
                }
                if (SelCount == 0)
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                // SelCount is above zero here, so the string ends with a comma that can be
                // dropped.
                strInvId = strInvId.Substring(0, strInvId.Length - 1);

                // The list is passed by ref so the read can fill it with the agent accounts.
                List<ABM6_Account.Account> Acc1 = new List<ABM6_Account.Account>();
                // Acc1 is filled alongside the invoices: index j pairs each invoice with its agent.
                List<ABM6_Invoice.Defination.Invoice> SelectedList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref Acc1, strInvId);
                for (int j = 0; j < SelectedList.Count; j++)
                {
                    // Each invoice starts from a fresh copy of the template, with an empty message
                    // and number.
                    string SMSDesc1 = SMSDesc;
                    string SMSMsgInv = "";
                    string ctmob1 = "";
                    if (Acc1[j].AccDetails.CtMob1__AD_CtMob1 != null && Acc1[j].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                    {
                        ctmob1 = Acc1[j].AccDetails.CtMob1__AD_CtMob1.ToString();
                    }
                    // One agent without a mobile number stops the whole run. Messages already sent
                    // for earlier invoices stay sent.
                    if (ctmob1 == "")
                    {
                        MessageBox.Show("Enter Agent Number First");
                        return true;
                    }

                    // Text before each '@' is copied; the token up to the next space is replaced.
                    bool MsgCompleted = true;
                    while (MsgCompleted)
                    {
                        int i1 = SMSDesc1.IndexOf("@");
                        SMSMsgInv = SMSMsgInv + SMSDesc1.Substring(0, i1);
                        SMSDesc1 = SMSDesc1.Substring(i1);

                        // Example: the template "Bill @Invno dated @Invdate @Cmpname." with prefix
                        // A and number 15 runs in three passes. First "Bill " is copied and "A-15
                        // " is added, leaving " dated @Invdate @Cmpname.". Next " dated " is
                        // copied and the dd-MM-yy date and a space are added, leaving "
                        // @Cmpname.". Last " " is copied, the rest has no space, so i2 is -1 and
                        // the else branch adds " ~ " and the company name.
                        int i2 = SMSDesc1.IndexOf(" ");
                        // The remainder starts with '@', so a found space is never at index 0. A
                        // value of -1 means the last token has no space after it.
                        if (i2 > 0)
                        {
                            string OWords = SMSDesc1.Substring(0, i2);
                            if (OWords == "@Invno")
                            {
                                SMSMsgInv = SMSMsgInv + SelectedList[j].Prefix__IM_Prefix + "-" + SelectedList[j].InvNo__IM_InvNo.ToString() + " ";
                                SMSDesc1 = SMSDesc1.Substring(i2);
                            }
                            else if (OWords == "@Invdate")
                            {
                                SMSMsgInv = SMSMsgInv + SelectedList[j].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                SMSDesc1 = SMSDesc1.Substring(i2);
                            }
                            else if (OWords == "@CustName")
                            {
                                SMSMsgInv = SMSMsgInv + SelectedList[j].CustName.ToString() + " ";
                                SMSDesc1 = SMSDesc1.Substring(i2);
                            }
                            else if (OWords == "@invamt")
                            {
                                SMSMsgInv = SMSMsgInv + SelectedList[j].BillAmt__IM_BillAmt.ToString() + " ";
                                SMSDesc1 = SMSDesc1.Substring(i2);
                            }
                            // The closing token counts only as exactly "@Cmpname.", dot included,
                            // and it empties the remainder.
                            if (SMSDesc1 == "@Cmpname.")
                            {
                                SMSDesc1 = "";
                                SMSMsgInv = SMSMsgInv + " ~ " + Program.CmpName.ToString();
                            }
                        }
                        else if (SMSDesc1 == "@Cmpname.")
                        {
                            SMSDesc1 = "";
                            SMSMsgInv = SMSMsgInv + " ~ " + Program.CmpName.ToString();
                        }
                        // The loop ends once no '@' is left. Text after the last token is then not
                        // copied into the message.
                        MsgCompleted = SMSDesc1.Contains("@");
                    }
                    // The bare invoice number, without prefix, goes to Send_Message, where it only
                    // names the Outbox file.
                    Send_Message(SMSMsgInv, ctmob1, SelectedList[j].InvNo__IM_InvNo.ToString());
                }
                // False means each selected invoice was passed to Send_Message. Its send result is
                // not checked here.
                return false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An error returns true, the same as the early stops, so callers can't tell them
                // apart.
                return true;
            }
        }

        /// <summary>
        /// Sends one message through the transport smsFlag names ("D" device, "G" gateway, "W"
        /// WayToSMS); a sent message is written to SMS\Outbox as a CSV line.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string strSubStr = "";
            string strInitFlag = "";

            // smsFlag picks the transport. Any other value sends nothing and leaves strInitFlag
            // empty, so no file is written.
            if (Program.oGlobal.smsFlag == "D")
            { strInitFlag = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number); }
            else if (Program.oGlobal.smsFlag == "G")
            {
                strInitFlag = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // Gateway replies are shown to the user: just "OK" when the reply starts with
                // those letters, otherwise the whole reply.
                if (strInitFlag.Length > 1)
                { strSubStr = strInitFlag.Substring(0, 2); }
                if (strSubStr == "OK")
                { MessageBox.Show(strSubStr); }
                else
                { MessageBox.Show(strInitFlag); }
            }
            else if (Program.oGlobal.smsFlag == "W")
            { strInitFlag = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number); }
            // Only a reply exactly equal to "OK" is written to Outbox. For D and W the result is
            // not shown to the user.
            if (strInitFlag == "OK")
            {
                string path = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(path + "\\SMS"))
                {
                    Directory.CreateDirectory(path + "\\SMS");
                }
                if (!Directory.Exists(path + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(path + "\\SMS\\Outbox");
                }
                // The stamp is year, month, day, "_", hour, minute, second, with all but the year
                // padded to two digits. A second send for the same invoice within the same second
                // makes the same name, and FileMode.Create overwrites it.
                string strsFileName = string.Concat(new object[7] { DateTime.Now.Date.Year, DateTime.Now.Date.Month.ToString("00"), DateTime.Now.Date.Day.ToString("00"), "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00") });
                string strFile = path + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strsFileName + "_" + InvNo + ".csv";
                FileStream F1 = new FileStream(strFile, FileMode.Create, FileAccess.Write);
                StreamWriter F2 = new StreamWriter(F1);
                F2.WriteLine(Number + "," + Desc);
                // Closing the StreamWriter also closes the FileStream under it.
                F2.Close();
            }
        }
    }
}
