/*
 * Sends templated SMS texts to the agents of checked invoice rows, prints invoice and due reports
 * for checked rows, and moves selected bills to another agent, all driven from dataGridView1,
 * where column 0 is the check box and column 2 holds the invoice id. Both SMS methods join the
 * checked ids into one comma-separated string and fetch the invoices together with their agent
 * accounts. They then fill the @-tokens of the template and pass each text to Send_Message, which
 * picks a sending route from Program.oGlobal.smsFlag and records each send answered with "OK" as a
 * CSV file under SMS\Outbox. The print methods pass the id lists and check-box flags as named
 * parameters to rptViewer. Most handlers catch exceptions, show one formatted message and write it
 * to the exception log.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceVALVIVEL : Form
    {

        #region UserDefined Function

        /// <summary>
        /// Returns true when no row is checked, when an agent has no mobile number, or when an
        /// exception is caught. It returns false only after every fetched invoice has been handed
        /// to Send_Message. Texts sent before an early stop stay sent.
        /// </summary>
        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                bool CtrlFlag = false;
                int Max = dataGridView1.Rows.Count;

                string strIds = "";
                int j = 0;
                long id = 0;
                for (int i = 0; i < Max; i++)
                {
                    // Convert.ToBoolean turns a null check cell into false, so rows that were
                    // never ticked are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        id = 0;
                        // A null or non-numeric id cell makes long.Parse throw, and the catch
                        // below then returns true.
                        id = long.Parse(dataGridView1[2, i].Value.ToString());
                        strIds = strIds + id.ToString() + ",";
                        j++;
                    }
                }
                if (j > 0)
                {
                    // Drops the trailing comma; for example, checked ids 12 and 15 build "12,15,"
                    // and become "12,15".
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> alstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> alstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strIds != "")
                {
                    // The data layer fills alstAccount through the ref argument, and
                    // alstAccount[i] is read for alstInvoice[i]. The two lists must therefore line
                    // up, one account per invoice in the same order. A shorter account list throws
                    // and ends in the catch.
                    alstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref alstAccount, strIds);
                    for (int i = 0; i < alstInvoice.Count; i++)
                    {
                        string str = SMSDesc;
                        string strMsg = "";
                        string strNum = "";
                        // The number comes only from CtMob1. A null or empty value leaves strNum
                        // empty.
                        if (alstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null)
                        {
                            if (alstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            { strNum = alstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString(); }
                        }
                        // The first agent without a number stops the whole batch. Invoices earlier
                        // in the list have already been sent.
                        if (strNum == "")
                        {
                            MessageBox.Show("Enter Agent Number First");
                            CtrlFlag = true;
                            return true;
                        }
                        // Each pass copies the text before the next '@' and then tests the token
                        // up to the next space. For example, "Dear @CustName LR @L.R.No. dt
                        // @LRDate. @Cmpname." yields "Dear " plus the customer name. It then adds
                        // the LR number plus ". " and the dd-MM-yy date plus ". ". Finally, " ~ "
                        // and the company name close the message.
                        bool bl = str.Contains("@");
                        while (bl)
                        {
                            string strF = "";
                            int idx = str.IndexOf("@");
                            strF = str.Substring(0, idx);
                            strMsg = strMsg + strF;
                            str = str.Substring(idx);

                            // idx1 is -1 when no space follows, meaning the token is the last
                            // word. It can never be 0, because str starts with '@' here.
                            int idx1 = str.IndexOf(" ");
                            if (idx1 > 0)
                            {
                                strF = str.Substring(0, idx1);
                                // The @CustName test stands outside the else-if chain below.
                                // Because strF equals at most one token, only one replacement
                                // happens per pass.
                                if (strF == "@CustName")
                                {
                                    strMsg = strMsg + alstInvoice[i].CustName.ToString() + " ";
                                    // str keeps the space found at idx1, so the text that follows
                                    // starts with that space, after the one already appended to
                                    // the value.
                                    str = str.Substring(idx1);
                                }
                                if (strF == "@trana")
                                {
                                    strMsg = strMsg + alstInvoice[i].TransportName__IM_Transport.ToString() + " ";
                                    str = str.Substring(idx1);
                                }
                                else if (strF == "@L.R.No.")
                                {
                                    // The token includes its own dot, so the LR number is followed
                                    // by ". " in its place.
                                    strMsg = strMsg + alstInvoice[i].LRNo__IM_LRNo.ToString() + ". ";
                                    str = str.Substring(idx1);
                                }
                                else if (strF == "@LRDate.")
                                {
                                    strMsg = strMsg + alstInvoice[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    str = str.Substring(idx1);
                                }

                                // This matches only when a replacement leaves exactly " @Cmpname."
                                // as the remainder. The remainder is then dropped, and " ~ " plus
                                // Program.CmpName ends the text.
                                if (str == " @Cmpname.")
                                {
                                    str = "";
                                    strMsg = strMsg + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else 
                            { 
                                // This handles a final token that has no space after it. The match
                                // must be exact, so "@Cmpname." followed by anything else stays
                                // literal text.
                                if(str == "@Cmpname.")
                                {
                                    str = "";
                                    strMsg = strMsg + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // A token that was not replaced keeps its '@' as text and the scan moves on.
                            if (str.StartsWith("@"))
                            { strMsg = strMsg + "@"; str = str.Substring(1); }

                            bl = str.Contains("@");
                        }
                        strMsg = strMsg + str;
                        // The invoice number is used only to name the outbox file.
                        Send_Message(strMsg, strNum, alstInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }

                return CtrlFlag;
            }
            catch (Exception ex)
            {
                // The log line names the form, the method, and the exception message and source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Returning true lets the caller treat the batch as stopped, the same as the early
                // exits above.
                return true;
            }
        }
        public bool sendSMS_Due_Agent(string SMSDesc)
        {
            try
            {
                bool CtrlFlag = false;
                int Max = dataGridView1.Rows.Count;

                string strIds = "";
                int j = 0;
                long id = 0;
                for (int i = 0; i < Max; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        id = 0;
                        id = long.Parse(dataGridView1[2, i].Value.ToString());
                        strIds = strIds + id.ToString() + ",";
                        j++;
                    }
                }
                if (j > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                
                List<ABM6_Account.Account> alstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> alstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strIds != "")
                {
                    // As above, alstAccount[i] must be the agent account of alstInvoice[i].
                    alstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref alstAccount, strIds);
                    for (int i = 0; i < alstInvoice.Count; i++)
                    {
                        string str = SMSDesc;
                        string strMsg = ""; 
                        string strNum = "";
                        if (alstAccount[i].AccDetails.CtMob1__AD_CtMob1 != null)
                        {
                            if (alstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            { strNum = alstAccount[i].AccDetails.CtMob1__AD_CtMob1.ToString(); }
                        }
                        // The first missing agent number ends the batch, and earlier invoices have
                        // already been sent.
                        if (strNum == "")
                        {
                            MessageBox.Show("Enter Agent  Number First");
                            CtrlFlag = true;
                            return true;
                        }
                        bool bl = str.Contains("@");
                        while (bl)
                        {
                            string strF = "";
                            int idx = str.IndexOf("@");
                            strF = str.Substring(0, idx);
                            strMsg = strMsg + strF;
                            str = str.Substring(idx);

                            int idx1 = str.IndexOf(" ");
                            if (idx1 > 0)
                            {
                                strF = str.Substring(0, idx1);
                                if (strF == "@Invno")
                                {
                                    // @Invno becomes the prefix, a hyphen and the number. For
                                    // example, prefix "A" with number 42 gives "A-42 ".
                                    strMsg = strMsg + alstInvoice[i].Prefix__IM_Prefix + "-" + alstInvoice[i].InvNo__IM_InvNo.ToString() + " ";
                                    str = str.Substring(idx1);
                                }
                                else if (strF == "@Invdate")
                                {
                                    // The invoice date is written as dd-MM-yy.
                                    strMsg = strMsg + alstInvoice[i].Date__IM_Date.ToString("dd-MM-yy") + " ";
                                    str = str.Substring(idx1);
                                }
                                else if (strF == "@CustName")
                                {
                                    strMsg = strMsg + alstInvoice[i].CustName.ToString() + " ";
                                    str = str.Substring(idx1);
                                }
                                else if (strF == "@invamt")
                                {
                                    // The bill amount is written with the default ToString
                                    // formatting of its type.
                                    strMsg = strMsg + alstInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    str = str.Substring(idx1);
                                }

                               if (str == "@Cmpname.")
                                {
                                    str = "";
                                    strMsg = strMsg + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // A trailing " @Cmpname." after a replacement reaches this branch
                                // on the next pass, once its leading space has been copied into
                                // strMsg.
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    strMsg = strMsg + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // A token that was not replaced keeps its '@' as text and the scan moves on.
                            if (str.StartsWith("@"))
                            { strMsg = strMsg + "@"; str = str.Substring(1); }

                            bl = str.Contains("@");
                        }
                        strMsg = strMsg + str;
                        // The invoice number is passed only for the outbox file name.
                        Send_Message(strMsg, strNum, alstInvoice[i].InvNo__IM_InvNo.ToString());
                    }
                }

                return CtrlFlag;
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
        /// The route comes from smsFlag: "D" sends through the port, baud and time settings, "G"
        /// through the gateway with the user id and password, and "W" through SendSMS_WayToSMS with
        /// the user name and password. Any other flag sends nothing and leaves strInitFlag empty,
        /// so no file is written.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo)
        {
            string strSubStr = "";
            string strInitFlag = "";

            if (Program.oGlobal.smsFlag == "D")
            { strInitFlag = Weldano.sms.SendSMS(Program.oGlobal.Port, Program.oGlobal.Baud, Program.oGlobal.Time, Desc, Number); }
            else if (Program.oGlobal.smsFlag == "G")
            {
                strInitFlag = Weldano.sms.SendSMS_GateWay(Number, Desc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                // Only the gateway route shows its reply. A reply of two or more characters is
                // judged by its first two; a one-character reply leaves strSubStr empty, so the
                // full reply is shown.
                if (strInitFlag.Length > 1)
                { strSubStr = strInitFlag.Substring(0, 2); }
                if (strSubStr == "OK")
                { MessageBox.Show(strSubStr); }
                else
                { MessageBox.Show(strInitFlag); }
            }
            else if (Program.oGlobal.smsFlag == "W")
            { strInitFlag = Weldano.sms.SendSMS_WayToSMS(Program.oGlobal.userName, Program.oGlobal.passWord, Desc, Number); }
            // The outbox file is written only when the reply is exactly "OK". A gateway reply such
            // as "OK 1234" shows "OK" above but writes no file.
            if (strInitFlag == "OK")
            {
                string path = AppDomain.CurrentDomain.BaseDirectory;
                // SMS and Outbox are created whenever Outbox is missing.
                if (!Directory.Exists(path + "\\SMS\\Outbox"))
                {
                    // Directory.CreateDirectory returns without error when the folder already
                    // exists.
                    Directory.CreateDirectory(path + "\\SMS");
                }
                if (!Directory.Exists(path + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(path + "\\SMS\\Outbox");
                }
                string strsFileName; string strFile;
                // Builds yyyyMMdd_HHmmss from separate reads of DateTime.Now. Month, day, hour,
                // minute and second are zero-padded to two digits.
                strsFileName = string.Concat(new object[7] { DateTime.Now.Date.Year, DateTime.Now.Date.Month.ToString("00"), DateTime.Now.Date.Day.ToString("00"), "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00") });
                // For example, company code 5 and invoice 42 give "5_<yyyyMMdd>_<HHmmss>_42.csv".
                // Two sends for the same invoice within one second map to the same name, and
                // FileMode.Create overwrites the earlier file.
                strFile = path + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strsFileName + "_" + InvNo + ".csv";
                FileStream F1 = new FileStream(strFile, FileMode.Create, FileAccess.Write);
                StreamWriter F2 = new StreamWriter(F1);
                // The single line is the number, a comma and the message text exactly as sent,
                // with no quoting.
                Desc = Number + "," + Desc;
                F2.WriteLine(Desc);
                // Closing the StreamWriter flushes the text and closes F1 as well.
                F2.Close();
            }
        }
        #endregion UserDefined Function 

        #region Control Events

        /// <summary>
        /// Opens the transaction form modally for the current row, using column 2 as the id, 3 as
        /// the invoice number, 4 as the date, 8 as the account name and 17 as the amount. A null
        /// cell or a missing current row throws, and the exception is logged.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction objF = new frmTranaction();
                DataGridViewRow dw = new DataGridViewRow();
                dw = dataGridView1.CurrentRow;
                int iRow = dw.Index;
                Int64 Id = Convert.ToInt64(dataGridView1[2, iRow].Value.ToString());
                objF.Id = Id;
                objF.InvoiceNum = dataGridView1[3, iRow].Value.ToString();
                objF.InvDate = Convert.ToDateTime(dataGridView1[4, iRow].Value.ToString());
                objF.AccName = dataGridView1[8, iRow].Value.ToString();
                objF.Amt = dataGridView1[17, iRow].Value.ToString();
                // The transaction form is told to work on the invoice_transaction table.
                objF.TableName = "invoice_transaction";
                objF.StartPosition = FormStartPosition.CenterParent;
                objF.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the globally selected customer, item, supplier and agent. It then stores a fresh
        /// instance in Program.frmZInvoiceList, so later use of that field gets a new form instead
        /// of this closed one.
        /// </summary>
        private void frmListInvoiceVALVIVEL_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new frmListInvoiceVALVIVEL();
        }

        /// <summary>
        /// Reloads the grid whenever the agent selection changes.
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
        /// Places the popup list 430 pixels right of and 96 pixels below the gbWork origin, sizes
        /// it 420 by 350, and limits it to the agent group.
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

        /// <summary>
        /// Checked, visible rows are split by column 5. Rows marked "reference" go to strIds1 and
        /// the second report; all others go to strIds and the first report. Each non-empty list
        /// opens its own viewer, so both may appear.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds  = "";
                string strIds1 = "";
                DateTime dFrom = amPeriod.FromDate, dTo = amPeriod.ToDate;
                int Max = dataGridView1.Rows.Count - 1;
                int j = 0, v = 0;
                long[] arrIds  = new long[Max]; 
                long[] arrIds1 = new long[Max];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        // Hidden rows are skipped even when checked, so a row filtered out of view
                        // is never printed.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A null column 5 is treated as an ordinary invoice row.
                            if ((dataGridView1[5, i].Value != null) && dataGridView1[5, i].Value.ToString() == "reference") 
                            {
                                id = long.Parse(dataGridView1[2, i].Value.ToString());
                                strIds1 = strIds1 + id.ToString() + ",";
                                arrIds1[v] = id;
                                v++;
                            }
                            else 
                            {
                                id = long.Parse(dataGridView1[2, i].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                arrIds[j] = id;
                                j++;
                            }
                        }
                    }
                }
                // Nothing is printed, and the checks stay as they are, when no visible row is
                // checked.
                if (j == 0 && v == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Either list may be empty here, so each trailing comma is trimmed only when that
                // list has content.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }

                // Each check box becomes a "Y" or "N" flag for the report parameters.
                string strHeaderFlag = "Y";
                if (chkWithAddress.Checked)
                { strHeaderFlag = "Y"; }
                else
                { strHeaderFlag = "N"; }
                string strHeaderFlag1 = "N";
                if (chkWithPymtDays.Checked)
                { strHeaderFlag1 = "Y"; }
                else
                { strHeaderFlag1 = "N"; }

                // These defaults apply for any combo text not listed below. "Till Date Cust Due
                // List" changes only the first report, so reference rows still use
                // OPReferenceList1.rpt. "Agent Comm OutStanding" uses one report for both lists.
                string strRptName = "";
                string strRptName1 = "";
                strRptName = "rptInvoiceList.rpt";
                strRptName1 = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {   
                    strRptName = "rptCustomerWiseSummary.rpt";
                    strRptName1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    strRptName = "rptAgentWiseSummary.rpt";
                    strRptName1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    strRptName  = "rptCustDueList.rpt";
                    strRptName1 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    strRptName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    strRptName = "rptCustDueListL.rpt";
                    strRptName1 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    strRptName = "rptAgentWiseDueList.rpt";
                    strRptName1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    strRptName = "AgentCustSummary1.rpt";
                    strRptName1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    strRptName = "AgentSummary1.rpt";
                    strRptName1 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    strRptName = "AgentCommOutStanding.rpt";
                    strRptName1 = "AgentCommOutStanding.rpt";
                }

                // ToShortDateString formats the period using the current culture.
                string strHeader = "From :  " + dFrom.ToShortDateString() + "   To :  " + dTo.ToShortDateString();
                                
                ABM_6.Reports.Master.rptViewer oViewer = new ABM_6.Reports.Master.rptViewer();
                List<Weldano.AmisysItem> alstItem = new List<Weldano.AmisysItem>();
                
                if (strIds.Length > 0)
                {
                    oViewer.ReportName = strRptName;
                    oViewer.ReportPath = Program.oGlobal.RptPath;
                    alstItem.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderFlag, 0)); 
                    alstItem.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                    alstItem.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strHeaderFlag1, 0)); 
                    alstItem.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                    alstItem.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    alstItem.Add(new Weldano.AmisysItem("Header", 0, strHeader, 0));
                    string strToDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    alstItem.Add(new Weldano.AmisysItem("Todate", 0, strToDate.ToString(), 0));

                    // The header name is always "CUSTOMER DUE LIST", whichever report is chosen.
                    string strHeaderName = "CUSTOMER DUE LIST";
                    alstItem.Add(new Weldano.AmisysItem("HeaderName", 0, strHeaderName, 0));

                    string strBankIds = "";
                    // The bank and cash group numbers are joined with a comma for GetIds, and the
                    // result is passed as BankAccIds.
                    strBankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    alstItem.Add(new Weldano.AmisysItem("BankAccIds", 0, strBankIds, 0));
                    alstItem.Add(new Weldano.AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));

                    oViewer.ParameterList = alstItem;
                    oViewer.Show();
                }
                if (strIds1.Length > 0)
                {
                    // The second viewer gets a fresh parameter list with only three entries.
                    oViewer = new ABM_6.Reports.Master.rptViewer();
                    oViewer.ReportName = strRptName1;
                    oViewer.ReportPath = Program.oGlobal.RptPath;
                    alstItem = new List<Weldano.AmisysItem>();
                    alstItem.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderFlag, 0));
                    alstItem.Add(new Weldano.AmisysItem("strIds1", 0, strIds1, 0));
                    alstItem.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    oViewer.ParameterList = alstItem;
                    oViewer.Show();
                }

                //Clear the Check
                chkSelectAll.Checked = false;
                // Every row is unchecked after the viewers open. This step is skipped when an
                // exception jumps to the catch.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Scans every row except the last and stops at the second checked row. intSelRecs ends as
        /// 0, 1 or 2, where 2 means more than one. intID and intRow hold the last checked row seen,
        /// which is the second one when two are checked. With none checked, intID keeps the
        /// caller's value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intMaxRow = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < intMaxRow - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        { return; }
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

        private void alstAgentBill_ShowList()
        {
            try
            {
                alstAgentBill.X_Axis = gbWork.Location.X + 430;
                alstAgentBill.Y_Axis = gbWork.Location.Y + 96;
                alstAgentBill.objCmp = Program.MyCmp2;
                alstAgentBill.W_Width = 420;
                alstAgentBill.H_Height = 350;
                alstAgentBill.strSectionName = "UserAccountList12";
                alstAgentBill.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnUpdateBill_Click(object sender, EventArgs e)
        {
            // A SelId of 0 means no agent is chosen, and focus returns to the list.
            if (alstAgentBill.SelId == 0)
            {
                MessageBox.Show("Please Select Agent", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                alstAgentBill.Focus();
                return;
            }
            int intSelRecs = 0;
            string strIds = "";
            // This calls the overload that returns a string. Its result is treated as the id list,
            // and an empty string means no invoice is chosen.
            strIds = Get_Selected_Invoices(ref intSelRecs);

            if (strIds.Length == 0)
            {
                MessageBox.Show("Please Select Any Invoice Bill", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dataGridView1.Focus();
                return;
            }

            switch (MessageBox.Show("Are You sure want to Update Agent In Selected Bill", "Conformation Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    // The success message appears only when at least one row changed. Either way,
                    // the agent choice and the row checks are cleared below; the grid is not
                    // reloaded here.
                    int rowsAffected = Program.ObjInvoiceDL.Update_AgentInBill(strIds, alstAgentBill.SelId);
                    if (rowsAffected > 0)
                    {
                        MessageBox.Show("AgentName Updated Successfully in All Selected Bill", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    alstAgentBill.SelId = 0;
                    alstAgentBill.SelText = "";
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                    break;
                case DialogResult.No:
                    break;
            }
        }
        /// <summary>
        /// Scans every row except the last. There is no catch here, so a bad id cell throws to the
        /// caller.
        /// </summary>
        public void Print_CurrentYearDueList()
        {
            int Max = dataGridView1.Rows.Count - 1;
            int intRec = 0;
             
            string strIds = "";
            for (int i = 0; i < Max; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    id = long.Parse(dataGridView1[2, i].Value.ToString());
                    strIds = strIds + id.ToString() + ",";
                    intRec++;
                }
            }

            if (intRec == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // intRec being above zero ensures there is a trailing comma to drop.
            strIds = strIds.Substring(0, strIds.Length - 1);
            string PrintDirectly = "T";

            string strHeaderFlag = "N";
            if (chkWithAddress.Checked)
            { strHeaderFlag = "Y"; }
            else
            { strHeaderFlag = "N"; }
            string strHeaderFlag1 = "N";
            if (chkWithPymtDays.Checked)
            { strHeaderFlag1 = "Y"; }
            else
            { strHeaderFlag1 = "N"; }

            ABM_6.Reports.Master.rptViewer oViewer = new ABM_6.Reports.Master.rptViewer();
            oViewer.ReportName = "rptCurrentCustomerDueList.rpt";
            oViewer.ReportPath = Program.oGlobal.RptPath;
            // With preview unchecked, DirectPrint is set to "T". Otherwise it keeps the viewer's
            // own value.
            if (!chkPrintPreview.Checked)
            { oViewer.DirectPrint = PrintDirectly; }
            List<Weldano.AmisysItem> alstItem = new List<Weldano.AmisysItem>();
            alstItem.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderFlag, 0));
            alstItem.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
            alstItem.Add(new Weldano.AmisysItem("Year", 0, Program.CurrentYear, 0));
            alstItem.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strHeaderFlag1, 0));            
            oViewer.ParameterList = alstItem;
            oViewer.Show();
        }
        #endregion

        /// <summary>
        /// Disposes the designer components only when called with disposing true, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
} 
