/*
 * Sends SMS messages for the invoices checked in the grid, and handles the grid's double-click,
 * print, view and refresh events. For a send, the selected IM_Id values are read with the matching
 * agent accounts, '@' placeholders in a template are filled per invoice, and each text goes to
 * Send_Message. Send_Message picks a sending channel from a global flag and records each "OK" send
 * as a one-line CSV in an Outbox folder. The grid's last row is the totals row, which
 * Set_Color_CalculateTotal fills, and the row handlers skip it. The fields intRow and GvId hold
 * the row and invoice last used, so Set_Color_CalculateTotal can select that row again after a
 * refill. Cell colours set in Set_Color_CalculateTotal are read back by dataGridView1_DoubleClick
 * and btnView_Click to pick a form or block an edit.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ABM6_Account;
using Weldano;
using ABM6_Invoice.Defination;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceTORVAVOList : System.Windows.Forms.Form
    {
        #region Send SMS...

        /// <summary>
        /// Builds one SMS per checked invoice from the LR template and sends it to the agent's
        /// first mobile number. Returns true when it stops early: no row is checked, a number is
        /// missing, or an exception occurs. Returns false when the loop runs through every invoice.
        /// </summary>
        public Boolean sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                // Flag is set to true only just before a "return true", so the value returned at
                // the end is always false.
                Boolean Flag = false;
                int gvCount = dataGridView1.Rows.Count;
                string strIDList = "";
                int Selectedcount = 0;
                for (int Cnt = 0; Cnt < gvCount; Cnt++)
                {
                    // Column 0 is the check box, and a null cell converts to false, so rows never
                    // ticked are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, Cnt].Value) == true)
                    {
                        Int64 Id = 0;
                        Id = Int64.Parse(dataGridView1["IM_Id", Cnt].Value.ToString());
                        // Checked rows with ids 12 and 15 build "12,15," here, and the trailing
                        // comma is cut below to give "12,15".
                        strIDList = strIDList + Id.ToString() + ",";
                        Selectedcount++;
                    }
                }
                if (Selectedcount > 0)
                {
                    strIDList = strIDList.Substring(0, strIDList.Length - 1);
                }
                else
                {
                    strIDList = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Nothing is sent when no row is checked, and true is returned as for any
                    // stop.
                    return true;
                }
                List<ABM6_Account.Account> LSTCadAccList;
                LSTCadAccList = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> LSTCadInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIDList != "")
                {
                    // The account list is filled through ref, and the loop reads LSTCadAccList[i]
                    // beside LSTCadInvoice[i], so account i is used as the agent of invoice i.
                    LSTCadInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref LSTCadAccList, strIDList);

                    for (int i = 0; i < LSTCadInvoice.Count; i++)
                    {
                        string StrSMS = SMSDesc;
                        string StrSMS1 = "";
                        string CustMobNumb = "";

                        if (LSTCadAccList[i].AccDetails.CtMob1__AD_CtMob1 != null && LSTCadAccList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            CustMobNumb = LSTCadAccList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // The first invoice without a number stops the whole batch, but messages
                        // for earlier invoices have already been sent.
                        if (CustMobNumb == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            Flag = true;
                            return true;
                        }
                        // Each pass copies the text before the next '@' to StrSMS1, then replaces
                        // or copies one token, until no '@' is left in StrSMS.
                        bool Flag1 = StrSMS.Contains("@");

                        while (Flag1)
                        {
                            string StrSMSRep = "";
                            // For "Hi @CustName LR", N is 3, so "Hi " is copied and StrSMS becomes
                            // "@CustName LR".
                            int N = StrSMS.IndexOf("@");
                            StrSMSRep = StrSMS.Substring(0, N);
                            StrSMS1 += StrSMSRep;
                            StrSMS = StrSMS.Substring(N);
                            // A token ends at the first space. Q is never 0 because StrSMS now
                            // starts with '@', and -1 means the token runs to the end of the text.
                            int Q = StrSMS.IndexOf(" ");

                            if (Q > 0)
                            {
                                // In the example, Q is 9 and the token is "@CustName", so the
                                // customer name and a space are appended, and StrSMS becomes "
                                // LR".
                                StrSMSRep = StrSMS.Substring(0, Q);
                                if (StrSMSRep == "@CustName")
                                {
                                    StrSMS1 = StrSMS1 + LSTCadInvoice[i].CustName.ToString() + " ";
                                    StrSMS = StrSMS.Substring(Q);
                                }
                                if (StrSMSRep == "@trana")
                                {
                                    StrSMS1 = StrSMS1 + LSTCadInvoice[i].TransportName__IM_Transport.ToString() + " ";
                                    StrSMS = StrSMS.Substring(Q);
                                }

                                else if (StrSMSRep == "@L.R.No.")
                                {
                                    // The template token includes its own trailing period, and the
                                    // replacement adds ". " after the LR number.
                                    StrSMS1 = StrSMS1 + LSTCadInvoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    StrSMS = StrSMS.Substring(Q);
                                }
                                else if (StrSMSRep == "@LRDate.")
                                {
                                    // The LR date is written as two-digit day, month and year
                                    // joined by hyphens.
                                    StrSMS1 = StrSMS1 + LSTCadInvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    StrSMS = StrSMS.Substring(Q);
                                }
                                // After a replacement, StrSMS begins with the space that ended the
                                // token. So a company tag closing the template shows up here as "
                                // @Cmpname.". It becomes " ~ " plus the company name, and the
                                // emptied text ends the loop.
                                if (StrSMS == " @Cmpname.")
                                {
                                    StrSMS = "";
                                    StrSMS1 = StrSMS1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left, the token is the rest of the text, and only
                                // an exact "@Cmpname." is replaced with the company name.
                                if (StrSMS == "@Cmpname.")
                                {
                                    StrSMS = "";
                                    StrSMS1 = StrSMS1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // A token still at the front was not replaced. Copying it up to its
                            // space, or to the end, moves StrSMS past this '@'. Without this step
                            // the next pass would find the same '@' and loop forever.
                            if (StrSMS.StartsWith("@"))
                            {
                                int TagEnd = Q > 0 ? Q : StrSMS.Length;
                                StrSMS1 = StrSMS1 + StrSMS.Substring(0, TagEnd);
                                StrSMS = StrSMS.Substring(TagEnd);
                            }
                            // An unknown token is copied as it stands. Text after the last
                            // placeholder is added once the loop ends.
                            Flag1 = StrSMS.Contains("@");
                        }
                        StrSMS1 = StrSMS1 + StrSMS;
                        // The invoice number goes to Send_Message only to name the outbox file.
                        Send_Message(StrSMS1, CustMobNumb, LSTCadInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }

                return Flag;

            }

            catch (Exception ex)
            {

                // The error is shown and logged, and true is returned. Messages sent before the
                // failure stay sent.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Runs the same selection, lookup and one-token-per-pass expansion as sendSMS_LRNo_Agent.
        /// This template takes invoice number, invoice date, customer name and bill amount. The
        /// return rules are the same: true on an early stop, false after the full loop.
        /// </summary>
        public Boolean sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {

                Boolean Flag = false;
                int gvCount = dataGridView1.Rows.Count;
                string strIDList = "";
                int Selectedcount = 0;

                for (int Cnt = 0; Cnt < gvCount; Cnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, Cnt].Value) == true)
                    {
                        Int64 Id = 0;
                        Id = Int64.Parse(dataGridView1["IM_Id", Cnt].Value.ToString());
                        strIDList = strIDList + Id.ToString() + ",";
                        Selectedcount++;
                    }
                }
                if (Selectedcount > 0)
                {
                    strIDList = strIDList.Substring(0, strIDList.Length - 1);
                }
                else
                {
                    strIDList = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> LSTCadAccList;
                LSTCadAccList = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> LSTCadInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIDList != "")
                {
                    LSTCadInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref LSTCadAccList, strIDList);

                    for (int i = 0; i < LSTCadInvoice.Count; i++)
                    {
                        string MsgSmS = SMSDesc;
                        string StrSMS1 = "";

                        string AgentMobNumb = "";

                        // The number again comes from the account at the same index as the
                        // invoice.
                        if (LSTCadAccList[i].AccDetails.CtMob1__AD_CtMob1 != null && LSTCadAccList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            AgentMobNumb = LSTCadAccList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // As in the LR sender, a missing number ends the batch after any earlier
                        // sends.
                        if (AgentMobNumb == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            Flag = true;
                            return true;
                        }
                        bool Flag1 = MsgSmS.Contains("@");

                        while (Flag1)
                        {
                            string StrSMSRep = "";
                            int N = MsgSmS.IndexOf("@");
                            StrSMSRep = MsgSmS.Substring(0, N);
                            StrSMS1 += StrSMSRep;
                            MsgSmS = MsgSmS.Substring(N);
                            int Q = MsgSmS.IndexOf(" ");

                            if (Q > 0)
                            {
                                StrSMSRep = MsgSmS.Substring(0, Q);
                                // "@Invno" becomes the prefix, a hyphen and the number, so prefix
                                // "A" with number 57 gives "A-57 ".
                                if (StrSMSRep == "@Invno")
                                {
                                    StrSMS1 = StrSMS1 + LSTCadInvoice[i].Prefix__IM_Prefix + "-"
                                        + LSTCadInvoice[i].InvNo__IM_InvNo.ToString() + " ";
                                    MsgSmS = MsgSmS.Substring(Q);
                                }
                                else if (StrSMSRep == "@Invdate")
                                {
                                    // The invoice date uses the same two-digit day-month-year
                                    // format as the LR date.
                                    StrSMS1 = StrSMS1 + LSTCadInvoice[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    MsgSmS = MsgSmS.Substring(Q);
                                }
                                else if (StrSMSRep == "@CustName")
                                {
                                    StrSMS1 = StrSMS1 + LSTCadInvoice[i].CustName.ToString() + " ";
                                    MsgSmS = MsgSmS.Substring(Q);
                                }
                                else if (StrSMSRep == "@invamt")
                                {
                                    // The bill amount is written with plain ToString and no
                                    // format, so its text is whatever the value's default
                                    // conversion gives.
                                    StrSMS1 = StrSMS1 + LSTCadInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    MsgSmS = MsgSmS.Substring(Q);
                                }
                                if (MsgSmS == "@Cmpname.")
                                {
                                    MsgSmS = "";
                                    StrSMS1 = StrSMS1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // A company tag at the end arrives here on the pass after its
                                // leading space was copied as plain text. It becomes " ~ " plus
                                // the company name, and the emptied text ends the loop.
                                if (MsgSmS == "@Cmpname.")
                                {
                                    MsgSmS = "";
                                    StrSMS1 = StrSMS1 + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // An unreplaced token is copied up to its space or the end, so every
                            // pass moves past one '@' and the loop ends.
                            if (MsgSmS.StartsWith("@"))
                            {
                                int TagEnd = Q > 0 ? Q : MsgSmS.Length;
                                StrSMS1 = StrSMS1 + MsgSmS.Substring(0, TagEnd);
                                MsgSmS = MsgSmS.Substring(TagEnd);
                            }
                            Flag1 = MsgSmS.Contains("@");
                        }
                        StrSMS1 = StrSMS1 + MsgSmS;
                        // Each invoice is sent on its own call, so a slow channel delays the rest
                        // of the batch.
                        Send_Message(StrSMS1, AgentMobNumb, LSTCadInvoice[i].InvNo__IM_InvNo.ToString());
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
        /// Sends one message on the channel chosen by Program.oGlobal.smsFlag. "D" passes the port,
        /// baud and time settings; "G" uses the gateway with a user id and password; "W" uses the
        /// third sender with a user name and password. Any other flag sends nothing, and status
        /// stays "", so no file is written.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string FilePath = "";
            string status = "";
            if (Program.oGlobal.smsFlag == "D")
            {
                status = sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number);
            }
            else if (Program.oGlobal.smsFlag == "G")
            {
                status = sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // For the gateway, only the first two characters are compared. A reply such as
                // "OK:123" shows just "OK", and any other reply is shown in full. FilePath here
                // only holds that two-character prefix.
                if (status.Length > 1)
                {
                    FilePath = status.Substring(0, 2);
                }
                if (FilePath == "OK")
                {
                    MessageBox.Show(FilePath);
                }
                else
                {
                    MessageBox.Show(status);
                }
            }
            else if (Program.oGlobal.smsFlag == "W")
            {
                status = sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number);

            }
            // Only a status that is exactly "OK" is recorded. A gateway reply with more text after
            // "OK" is shown as OK but gets no outbox file.
            if (status == "OK")
            {
                String ExePath1 = System.AppDomain.CurrentDomain.BaseDirectory;

                // The SMS folder and then its Outbox subfolder are created when missing, so the
                // file can be opened on a fresh install.
                if (!Directory.Exists(ExePath1 + "\\" + "SMS"))
                {
                    Directory.CreateDirectory(ExePath1 + "\\" + "SMS");
                }
                if (!Directory.Exists(ExePath1 + "\\" + "SMS" + "\\Outbox"))
                {

                    Directory.CreateDirectory(ExePath1 + "\\SMS\\Outbox");
                }
                // The stamp is the year, the zero-padded month and day, an underscore, then the
                // zero-padded hour, minute and second.
                String dt = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" +
                DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The name joins the company code, the stamp and the invoice number. Two sends for
                // the same invoice within one second get the same path, and FileMode.Create
                // replaces the first file.
                String tempPath = ExePath1 + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + dt + "_" + InvNo + ".csv";
                FileStream fs = new FileStream(tempPath, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                // The file holds one line: the number, a comma, then the message text.
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                // Closing the writer flushes the line and closes the underlying FileStream.
                sw.Close();
            }

        }

        #endregion..
        /// <summary>
        /// Opens the transaction list for the current row in a modal form. A click on the totals
        /// row does nothing. The form chosen depends on the colour Set_Color_CalculateTotal gave
        /// the clicked cell.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new System.Windows.Forms.DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int i = dr.Index;
                // The last grid row holds the totals, not an invoice.
                if (dataGridView1.Rows.Count - 1 == i)
                {
                    return;
                }

                // && binds tighter than ||, so each pair reads "this cell is current and its back
                // colour is DarkBlue". Set_Color_CalculateTotal paints these cells DarkBlue when
                // the row's IM_GrAmt is above zero.
                if (dataGridView1.CurrentCell == dataGridView1[1, i]
                    && dataGridView1[1, i].Style.BackColor == Color.DarkBlue
                    || dataGridView1.CurrentCell == dataGridView1["IM_InvoiceNo", i]
                    && dataGridView1["IM_InvoiceNo", i].Style.BackColor == Color.DarkBlue
                    || dataGridView1.CurrentCell == dataGridView1[4, i]
                    && dataGridView1[4, i].Style.BackColor == Color.DarkBlue
                    || dataGridView1.CurrentCell == dataGridView1[5, i]
                    && dataGridView1[5, i].Style.BackColor == Color.DarkBlue
                    || dataGridView1.CurrentCell == dataGridView1[6, i]
                    && dataGridView1[6, i].Style.BackColor == Color.DarkBlue)
                {

                    // A DarkBlue cell opens the sales-return transactions of the invoice; ListName
                    // "SR" goes with that choice.
                    frmTranactionSalesAgainReturns frm = new frmTranactionSalesAgainReturns();
                    Int64 id = System.Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                    frm.Id = id;
                    frm.InvoiceNum = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                    frm.InvDate = System.Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                    frm.AccName = dataGridView1["CustName", i].Value.ToString();
                    frm.Amt = dataGridView1["IM_BillAmt", i].Value.ToString();
                    frm.TableName = "invoice_transaction";
                    frm.ListName = "SR";
                    frm.SectionName = "SalesReturnTransactionList";
                    frm.StartPosition = FormStartPosition.CenterParent;
                    // ShowDialog blocks this form until the transaction form closes.
                    frm.ShowDialog();

                }
                else
                {
                    // Any other cell opens the plain sales invoice transaction list with the same
                    // row values.
                    frmTranaction frm = new frmTranaction();
                    Int64 id = System.Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                    frm.Id = id;
                    frm.InvoiceNum = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                    frm.InvDate = System.Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                    frm.AccName = dataGridView1["CustName", i].Value.ToString();
                    frm.Amt = dataGridView1["IM_BillAmt", i].Value.ToString();
                    frm.TableName = "invoice_transaction";
                    frm.SectionName = "SalesInvoiceTransactionList";
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #region Events Changes Invoice List..

        /// <summary>
        /// Any change to the reference check box reloads the grid.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the print routine named by the combo box text. Several labels share a routine, and
        /// text that matches no label prints nothing.
        /// </summary>
        private void btnPrintNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                string val = cmbPrintList.Text.ToString();

                if (val == "Invoice")
                {
                    Print_Invoice();
                }
                else if (val == "InvoiceList" || val == "Agent Commission")
                {
                    Print_InvoiceListNew();
                }
                else if (val == "Transport Slip")
                {
                    Print_InvoiceListNew();
                }
                else if (val == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (val == "Cust Due List")
                {
                    Print_CustDueList();
                }
                else if (val == "CustWise Outstanding")
                {
                    Print_CustDueList();
                }
                else if (val == "Challan" || val == "Mtrs Challan" || val == "Packing Slip")
                {
                    Print_DelivaryChallan();
                }
                else if (val == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstandingNew();
                }
                else if (val == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumaryNew();
                }
                else if (val == "Agent Summary")
                {
                    Print_AgentWiseCustSumaryNew();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        /// <summary>
        /// Clears the customer, item, supplier and agent ids kept in the global object.
        /// Program.frmZInvoiceList then points to a new instance, so later uses of it get a new
        /// form instead of this closed one.
        /// </summary>
        private void frmInvoiceTORVAVOList_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new frmInvoiceTORVAVOList();
        }


        #region Agent Related Events..

        /// <summary>
        /// Choosing another agent in the list reloads the grid.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent list at a fixed offset from gbWork, sets its size and passes it the
        /// agent group number.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region view Record...

        /// <summary>
        /// Counts checked invoice rows and leaves out the totals row. It stops once the count
        /// passes 1, so intSelRecs ends as 0, 1 or 2. intID and the field intRow hold the last
        /// checked row counted. With rows 2 and 5 checked it returns 2, with intRow at 5.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int gvCount = dataGridView1.Rows.Count;
                // Only the count is reset here. With no checked row, intID keeps the value the
                // caller passed in.
                intSelRecs = 0;
                for (int Cnt = 0; Cnt < gvCount - 1; Cnt++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, Cnt].Value) == true)
                    {

                        intID = Int64.Parse(dataGridView1["IM_Id", Cnt].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = Cnt;
                        if (intSelRecs > 1)
                            return;
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        #endregion

        #region Events...
        private void chkWithPymtDays_Click(object sender, System.EventArgs e)
        {
            Fill_InviceGridView();
        }
        #endregion
        #region Events....
        /// <summary>
        /// Opens the selected invoice in the entry form as an MDI child.
        /// Program.oGlobal.CurrentRowFlag "T" takes the selection from the check boxes; any other
        /// value uses the current row. GvId and intRow are left set so the next grid refresh can
        /// select this invoice again.
        /// </summary>
        private void btnView_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Exactly one checked row is required. On any other count every box is
                    // cleared, and focus goes back to the check-box cell of the current row.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int Cnt = 0; Cnt < dataGridView1.Rows.Count; Cnt++)
                        {
                            dataGridView1[0, Cnt].Value = 0;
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
                    // The totals row cannot be opened.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // Set_Color_CalculateTotal paints column 1 LightYellow for rows whose IM_Year
                // differs from the current year, and those rows cannot be edited. The colours are
                // compared by their text form.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // A true result makes the user confirm the edit, because the message says money
                // was received against the bill. "No" stops here.
                Boolean false_Update = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (false_Update == true)
                {
                    if (MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                frmInvoiceTORVAVONew frmNew_Voucher = new frmInvoiceTORVAVONew();
                frmNew_Voucher.SaveFlag = "View";
                frmNew_Voucher.Flag = "N";
                // ItemId and GvId both get the invoice id.
                frmNew_Voucher.ItemId = Convert.ToInt64(GvId.ToString());
                frmNew_Voucher.GvId = Convert.ToInt64(GvId.ToString());
                string InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);
                frmNew_Voucher.MdiParent = this.MdiParent;
                frmNew_Voucher.Show();
                // The new form is shown first and then filled with the invoice data.
                frmNew_Voucher.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Haste GridView Events..

        /// <summary>
        /// Places the haste list at a fixed offset from gbWork, sets its size and passes it the
        /// haste group number.
        /// </summary>
        private void alstHaste_ShowList()
        {

            alstHaste.X_Axis = gbWork.Location.X + 580;
            alstHaste.Y_Axis = gbWork.Location.Y + 170;
            alstHaste.W_Width = 420;
            alstHaste.H_Height = 350;
            alstHaste.objCmp = Program.MyCmp2;
            alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
            alstHaste.strSectionName = "UserAccountList12";
        }
        /// <summary>
        /// Choosing another haste entry reloads the grid.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            Fill_InviceGridView();
        }


        #endregion

        #region Set GridView COlor and Total Calcullation...
        /// <summary>
        /// Works out due days and colours for each invoice row, writes column totals from dt into
        /// the last grid row, and selects a row again. Grid row n is taken to be dt row n, both for
        /// the totals and for selecting the row again.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        // Due days are set only on rows with money still pending.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            // Diff_dates.Days counts whole days from the invoice date to now.
                            TimeSpan Diff_dates = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int Diff_days = 0;
                            // With payment days counted, only days past the allowance are shown.
                            // An invoice 40 days old with 30 payment days shows 10, and one 20
                            // days old shows 0. Without it the full age is shown.
                            if (chkWithPymtDays.Checked == true)
                            {
                                if (Diff_dates.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    Diff_days = Diff_dates.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                Diff_days = Diff_dates.Days;
                            }
                            dataGridView1["DueDays", i].Value = Diff_days.ToString();
                        }
                        // The first match sets the row colour and Flag. No pending amount, or a
                        // cash sale, gives LightGreen "C". A positive net or return amount gives
                        // LightBlue "P". Anything else gives LightPink "F".
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (Convert.ToDouble(dataGridView1["IM_NetAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", i].Value = "P";
                        }
                        else if (Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", i].Value = "P";
                        }
                        else
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", i].Value = "F";
                        }
                        // IM_RMClear "T" overrides the colour chosen above with LightSeaGreen and
                        // sets Flag to "C".
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        // A positive return amount paints the leading cells DarkBlue with white
                        // text. dataGridView1_DoubleClick reads this colour to open the
                        // sales-return list.
                        if (Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_Date"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_LrNo"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_LrDate"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["CustName"].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_Date"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_LrNo"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_LrDate"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["CustName"].Style.ForeColor = Color.White;
                        }
                        // A positive IM_CommId marks only the agent name cell.
                        if (Convert.ToInt64(dataGridView1["IM_CommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        // Rows from another year get LightYellow on the first four cells, which
                        // btnView_Click treats as not editable. Because this runs last, it
                        // replaces DarkBlue on those four cells.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.BackColor = Color.LightYellow;
                        }
                    }
                }
                // Compute over no values gives DBNull, whose text is empty, so that total is
                // skipped and the totals row keeps its value.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg1Amt)", "") != null && dt.Compute("Sum(IM_Chrg1Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg1Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg1Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg2Amt)", "") != null && dt.Compute("Sum(IM_Chrg2Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg2Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg2Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg3Amt)", "") != null && dt.Compute("Sum(IM_Chrg3Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg3Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg3Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg4Amt)", "") != null && dt.Compute("Sum(IM_Chrg4Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg4Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg4Amt)", "");
                }
                if (dt.Compute("Sum(IM_NetAmt)", "") != null && dt.Compute("Sum(IM_NetAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_NetAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_NetAmt)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(IM_GrAmt)", "") != null && dt.Compute("Sum(IM_GrAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GrAmt)", "");
                }

                dataGridView1.Focus();
                // The totals row takes the shared last-row colours from Program.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        // With a saved invoice id, the row is found in dt and its index is used as
                        // the grid row to select.
                        DataRow[] dr = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(dr[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // With no saved id, the saved row index is selected once and then reset to
                        // -1, so the next refresh does not jump to it again.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            { }
        }
        #endregion
    }
}
