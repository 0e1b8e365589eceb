/*
 * Handles the events and print routines of an invoice grid that is filtered by agent. Filter
 * changes such as user, last-year, reference and agent call Fill_InviceGridView again, and a
 * double-click opens the transaction dialog for one invoice. Each print routine collects the IM_Id
 * values of ticked, visible rows into a comma-separated string. Rows whose column 1 back colour is
 * LightYellow are kept apart from the rest. Older report variants first clear and fill a report
 * table through Program.ObjInvoiceDL and then open rptViewerCustomer, while the newer variants
 * pass the ids to rptViewer as the strIds1 parameter. Print_Invoice asks frmInvoiceMultiTypeNew
 * for types and report names, then opens one or two viewers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Weldano;
using ABM_6.Forms.Invoice;
using ABM_6.Reports.Master;
using MySql.Data.MySqlClient;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressList : Form
    {
        #region Events

        /// <summary>
        /// The search only runs when the box holds something other than the placeholder prompt, so
        /// the prompt text itself is never applied as a filter. Serch_New receives the grid, the
        /// text box and the dt table by reference and filters the grid against them.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes only column 0, the tick column that every print routine reads with
        /// Convert.ToBoolean, editable. The last grid row stays read-only, which matches the print
        /// and double-click code that skip that row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start ");
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int columnIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;
                // For example, with 10 rows, entering any cell of row 9, or any column other than
                // 0 in any row, sets the grid read-only and returns. Entering column 0 of rows 0
                // to 8 makes the grid editable.
                if (columnIndex != 0 || rowIndex == rowCount - 1)
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }
                dataGridView1.ReadOnly = false;
            }
            catch (Exception ex)
            {
                // Every handler here uses this same pattern: the error is built into the shared
                // LogMessage field, shown to the user and then written to the exception log, so
                // exceptions do not escape the event.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The grid reloads only while FilterFlag is exactly "T". Selection changes made while the
        /// flag holds any other value leave the grid as it is.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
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

        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The period selector is reset to month-wise with the all-months entry before the
                // refill, so the reload uses that setting instead of whatever month was chosen
                // before.
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Toggling reference display refills the grid. The print routines test
                // chkShowreference.Checked again when deciding whether to handle LightYellow rows.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction frmTran = new frmTranaction();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                int rowIndex = row.Index;
                // The last row carries no invoice to open, so a double-click there does nothing.
                if (dataGridView1.Rows.Count - 1 == rowIndex)
                {
                    return;
                }
                // Every value is read by column name from the current row. A null cell in any of
                // these columns throws on ToString, and the catch block below reports it.
                long invoiceId = Convert.ToInt64(dataGridView1["IM_Id", rowIndex].Value.ToString());
                frmTran.Id = invoiceId;
                frmTran.InvoiceNum = dataGridView1["IM_StrInvNo", rowIndex].Value.ToString();
                // The date goes through ToString and Convert.ToDateTime, so parsing follows the
                // current culture's date format.
                frmTran.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", rowIndex].Value.ToString());
                frmTran.AccName = dataGridView1["CustName", rowIndex].Value.ToString();
                frmTran.Amt = dataGridView1["IM_BillAmt", rowIndex].Value.ToString();
                // The dialog is pointed at the invoice_transaction table and shown modally, so
                // this handler waits until it closes.
                frmTran.TableName = "invoice_transaction";
                frmTran.StartPosition = FormStartPosition.CenterParent;
                frmTran.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {
        }

        private void alstagent_SelIndexChanged()
        {
            try
            {
                // AgentEmail is cleared first, so the previous agent's address does not remain
                // when no agent is selected (id 0 or less) or when the new agent has no email.
                AgentEmail = "";
                long agentId = alstagent.SelId;
                if (agentId > 0)
                {
                    DataTable dtAgent = new DataTable();
                    // The agent's account row is read into dtAgent. If it comes back with no rows,
                    // Rows[0] throws, the catch block reports it, and Fill_InviceGridView is not
                    // reached.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(agentId, ref dtAgent);
                    // A DBNull value passes the null test but gives an empty string from ToString,
                    // so it also leaves AgentEmail empty.
                    if (dtAgent.Rows[0]["AD_Email"] != null && dtAgent.Rows[0]["AD_Email"].ToString() != "")
                    {
                        AgentEmail = dtAgent.Rows[0]["AD_Email"].ToString();
                    }
                }
                // The grid refills for every selection change, including when the agent id is 0.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstagent_ShowList()
        {
            try
            {
                // The popup list is placed at a fixed offset of 430 and 96 from the gbWork group
                // box. It is then set up with the company object, section name and agent group
                // number before it shows.
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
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

        #region Methods

        /// <summary>
        /// Builds the agent-wise outstanding report from staged data. It clears the staging through
        /// Delete_rpt_invoice(0), optionally stages ticked reference (LightYellow) rows, then
        /// stages the other ticked rows, and finally opens AgentWiseOutstanding.rpt.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds = "";
                int count = 0;
                int rowCount = dataGridView1.Rows.Count;
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds = "";
                if (chkShowreference.Checked)
                {
                    for (int nR = 0; nR < rowCount; nR++)
                    {
                        // A row is taken only when its tick cell converts to true, its column 1
                        // back colour is LightYellow, and it is visible, so rows hidden by the
                        // search filter are never staged.
                        if (Convert.ToBoolean(dataGridView1[0, nR].Value))
                        {
                            long invId = 0;
                            // Colours are compared through ToString. A colour set from
                            // Color.LightYellow gives the same text, but an equal colour built
                            // from ARGB values gives different text and does not match.
                            if (dataGridView1[1, nR].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[nR].Visible)
                                {
                                    invId = long.Parse(dataGridView1["IM_Id", nR].Value.ToString());
                                    strIds = strIds + invId.ToString() + ",";
                                    count++;
                                }
                            }
                        }
                    }
                    if (count > 0)
                    {
                        // The trailing comma is dropped. For example, ids 12 and 15 build "12,15,"
                        // and become "12,15".
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        result = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                strIds = "";
                // This pass takes ticked, visible rows that are not LightYellow. count is not
                // reset before it, so it totals the rows from both passes.
                for (int nR = 0; nR < rowCount; nR++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, nR].Value))
                    {
                        long invId = 0;
                        if (dataGridView1[1, nR].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[nR].Visible)
                            {
                                invId = long.Parse(dataGridView1["IM_Id", nR].Value.ToString());
                                strIds = strIds + invId.ToString() + ",";
                                count++;
                            }
                        }
                    }
                }
                // The "select any record" message appears only when neither pass found a row. When
                // only reference rows are ticked, the report still opens with just the reference
                // data staged.
                if (count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Insert_AgentOutsatnding_In_RptInvoiceNew runs only when at least one
                // non-reference row was collected.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds, "");
                }
                else
                {
                    strIds = "";
                }
                rptViewerCustomer rviewer = new rptViewerCustomer();
                rviewer.ReportName = "AgentWiseOutstanding.rpt";
                rviewer.ReportPath = Program.oGlobal.RptPath;
                rviewer.ParameterFieldCount = 3;
                // The first report item is the machine id from Program.oGlobal.MacId.
                rviewer.item[0] = Program.oGlobal.MacId.ToString();
                rviewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens rptAgentWiseDueList.rpt directly from the ticked, visible, non-LightYellow rows,
        /// passing their ids as one comma-separated parameter instead of staging them in a table.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int u = dataGridView1.Rows.Count - 1;
                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;
                int v = 0;
                long[] idprint = new long[u];
                string strIds = "";
                // This loop runs over every row, including the last one, unlike the loops bounded
                // by Rows.Count - 1.
                for (int nR = 0; nR < dataGridView1.Rows.Count; nR++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, nR].Value))
                    {
                        long invId = 0;
                        if (dataGridView1[1, nR].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[nR].Visible)
                            {
                                invId = long.Parse(dataGridView1["IM_Id", nR].Value.ToString());
                                idprint[v] = invId;
                                strIds = strIds + invId.ToString() + ",";
                                v++;
                            }
                        }
                    }
                }
                // If v is 0, strIds is still empty, so the early return also keeps the Substring
                // below from running on an empty string.
                if (v <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                string withadd = "Y";
                // HeaderVisible becomes "Y" when ChkWithAddress is ticked and "N" otherwise.
                if (ChkWithAddress.Checked)
                {
                    withadd = "Y";
                }
                else
                {
                    withadd = "N";
                }
                rptViewer rviewer1 = new rptViewer();
                rviewer1.ReportName = "rptAgentWiseDueList.rpt";
                string period = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();
                rviewer1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> PrltemList = new List<AmisysItem>();
                PrltemList.Add(new AmisysItem("HeaderVisible", 0, withadd, 0));
                // The report receives the ids through the strIds1 parameter, for example "12,15".
                PrltemList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                rviewer1.ParameterList = PrltemList;
                rviewer1.Show();
                // After the viewer opens, the select-all box is cleared and every tick cell is set
                // to 0, so the next print starts with nothing selected.
                chkSelectAll.Checked = false;
                for (int nR = 0; nR < dataGridView1.Rows.Count; nR++)
                {
                    dataGridView1[0, nR].Value = 0;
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
        /// Works like Print_AgentWiseOutstanding and uses cmbPrintList to pick both the staging
        /// flag and the report. The loops stop before the last row.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string printOption = cmbPrintList.Text.ToString();
                string strIds = "";
                int count = 0;
                // The staging is cleared before any checks run, so the early return for a blocked
                // reference row below leaves it empty.
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds = "";
                int u = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked)
                {
                    for (int nR = 0; nR < u; nR++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, nR].Value))
                        {
                            long invId = 0;
                            if (dataGridView1[1, nR].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[nR].Visible)
                                {
                                    // With "Agent Summary" chosen, a ticked LightYellow row whose
                                    // column 5 text is "reference" stops the whole print with a
                                    // message.
                                    if (printOption == "Agent Summary" && dataGridView1[5, nR].Value != null && dataGridView1[5, nR].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return;
                                    }
                                    invId = long.Parse(dataGridView1["IM_Id", nR].Value.ToString());
                                    strIds = strIds + invId.ToString() + ",";
                                    count++;
                                }
                            }
                        }
                    }
                    if (count > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        result = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                strIds = "";
                for (int nR = 0; nR < u; nR++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, nR].Value))
                    {
                        long invId = 0;
                        if (dataGridView1[1, nR].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[nR].Visible)
                            {
                                invId = long.Parse(dataGridView1["IM_Id", nR].Value.ToString());
                                strIds = strIds + invId.ToString() + ",";
                                // count carries over from the reference pass, so the check below
                                // passes when either pass found a row.
                                count++;
                            }
                        }
                    }
                }
                if (count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // "AgentWise CustList" stages with flag "C" and any other option uses an empty
                    // flag. The same text test below picks AgentCustSummary.rpt or
                    // AgentSummary.rpt.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "");
                    }
                }
                else
                {
                    strIds = "";
                }
                rptViewerCustomer rviewer = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rviewer.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    rviewer.ReportName = "AgentSummary.rpt";
                }
                rviewer.ReportPath = Program.oGlobal.RptPath;
                rviewer.ParameterFieldCount = 3;
                rviewer.item[0] = Program.oGlobal.MacId.ToString();
                rviewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens AgentSummary1.rpt or AgentCustSummary1.rpt from the ticked rows' ids, with no
        /// staging, after first checking for blocked reference rows.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string printOption = cmbPrintList.Text.ToString();
                int u = dataGridView1.Rows.Count - 1;
                // This first pass only validates. With "Agent summaryNew" chosen, any ticked,
                // visible row whose column 5 text is "reference" aborts the print, whatever its
                // back colour.
                if (chkShowreference.Checked)
                {
                    for (int nR = 0; nR < u; nR++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, nR].Value))
                        {
                            if (dataGridView1.Rows[nR].Visible)
                            {
                                if (printOption == "Agent summaryNew" && dataGridView1[5, nR].Value != null && dataGridView1[5, nR].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }
                DateTime fromDate = amPeriod.FromDate;
                DateTime toDate = amPeriod.ToDate;
                int v = 0;
                long[] idprint = new long[u];
                string strIds = "";
                // Ids are collected from ticked, visible rows that are not LightYellow, across all
                // rows including the last.
                for (int nR = 0; nR < dataGridView1.Rows.Count; nR++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, nR].Value))
                    {
                        long invId = 0;
                        if (dataGridView1[1, nR].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[nR].Visible)
                            {
                                invId = long.Parse(dataGridView1["IM_Id", nR].Value.ToString());
                                idprint[v] = invId;
                                strIds = strIds + invId.ToString() + ",";
                                v++;
                            }
                        }
                    }
                }
                if (v <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                string withadd = "Y";
                if (ChkWithAddress.Checked)
                {
                    withadd = "Y";
                }
                else
                {
                    withadd = "N";
                }
                rptViewer rviewer1 = new rptViewer();
                // AgentSummary1.rpt is used only when the option text is exactly "Agent Summary"
                // or "Agent summaryNew". Any other option falls through to AgentCustSummary1.rpt.
                if (printOption == "Agent Summary" || printOption == "Agent summaryNew")
                {
                    rviewer1.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    rviewer1.ReportName = "AgentCustSummary1.rpt";
                }
                string period = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();
                rviewer1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> PrltemList = new List<AmisysItem>();
                PrltemList.Add(new AmisysItem("HeaderVisible", 0, withadd, 0));
                PrltemList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                rviewer1.ParameterList = PrltemList;
                rviewer1.Show();
                // Clears the selection after the viewer opens, as in
                // Print_AgentWiseOutstandingNew.
                chkSelectAll.Checked = false;
                for (int nR = 0; nR < dataGridView1.Rows.Count; nR++)
                {
                    dataGridView1[0, nR].Value = 0;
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
        /// Prints the ticked invoices with the report or reports chosen in frmInvoiceMultiTypeNew.
        /// There is no try/catch here, so exceptions reach the caller.
        /// </summary>
        public void Print_Invoice()
        {
            int u = dataGridView1.Rows.Count - 1;
            int v = 0;
            long[] idprint = new long[u];
            List<long> OwnerIds = new List<long>();

            // Only the tick cell is checked here, so hidden and LightYellow rows are included. Ids
            // fill idprint from index 0, entries past the v-th stay 0, and the whole array goes to
            // each viewer.
            for (int nR = 0; nR < u; nR++)
            {
                long invseresid = 0;
                if (System.Convert.ToBoolean(dataGridView1[0, nR].Value))
                {
                    invseresid = long.Parse(dataGridView1["IM_Id", nR].Value.ToString());
                    idprint[v] = invseresid;
                    v++;
                }
            }
            if (v == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string strIds = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            // The dialog is modal. Afterwards its item, itemid and ReportNameInvoice values are
            // read, and an empty item list ends the method without printing.
            frmInvoiceMultiTypeNew fmiv = new frmInvoiceMultiTypeNew();
            fmiv.ShowDialog();
            itemType = fmiv.item;
            ReportNameInvoice = fmiv.ReportNameInvoice;
            if(itemType.Length==0)
                return;

            int len = itemType.Length;
            long[] idPrint1 = new long[len];
            // idPrint1 then refers to the dialog's id array, whose first len entries are used
            // below.
            idPrint1 = fmiv.itemid;

            string withadd = "N";
            if (ChkWithAddress.Checked)
            {
                withadd = "Y";
            }
            else
            {
                withadd = "N";
            }

            ABM_6.Reports.Master.rptViewer rviewer1 = new ABM_6.Reports.Master.rptViewer();
            // The first chosen report name, with ".rpt" added, is the report for the first viewer.
            rviewer1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            string Temp = ReportNameInvoice[0].ToString() + ".rpt";

            // Temp differs from the first report name only when a second, different name exists.
            // That decides between one viewer and two.
            if (ReportNameInvoice.Length > 1)
                Temp = ReportNameInvoice[1].ToString() + ".rpt";

            if (Temp == rviewer1.ReportName)
            {
               rviewer1.ReportPath = Program.oGlobal.RptPath;

                // Without preview, DirectPrint is set to "T".
                if (!chkPrintPreview.Checked)
                {
                    rviewer1.DirectPrint = "T";
                }

                // MaxCounter1 is read from the DBSalesGInvoiceList section of the company INI,
                // defaults to "20", and is passed as the DMFactor parameter.
                string Maxcounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> PrltemList = new List<AmisysItem>();
                PrltemList.Add(new AmisysItem("HeaderVisible", 0, withadd, 0));
                PrltemList.Add(new AmisysItem("DMFactor", 0,Maxcounter, 0));
                PrltemList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                rviewer1.ParameterList = PrltemList;

                // In the single-report case, one viewer receives all the chosen type ids.
                rviewer1.intid = idprint;
                rviewer1.Rptid = idPrint1;
                rviewer1.Show();
            }
            else
            {

                rviewer1.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    rviewer1.DirectPrint = "T";
                }

                string Maxcounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> PrltemList = new List<AmisysItem>();
                PrltemList.Add(new AmisysItem("HeaderVisible", 0, withadd, 0));
                PrltemList.Add(new AmisysItem("DMFactor", 0,Maxcounter, 0));
                PrltemList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                rviewer1.ParameterList = PrltemList;
                rviewer1.intid = idprint;
                // In the two-report case, the first report receives only the first type id. For
                // example, itemid {4,7,9} with names {"A","B"} gives A.rpt {4}.
                long[] idPrint1_1 = new long[1];
                idPrint1_1[0] = idPrint1[0];
                rviewer1.Rptid = idPrint1_1;
                rviewer1.Show();

                // A new viewer instance is created, so the first viewer keeps its own report,
                // parameters and ids.
                rviewer1 = new ABM_6.Reports.Master.rptViewer();
                rviewer1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                rviewer1.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    rviewer1.DirectPrint = "T";
                }

                Maxcounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                PrltemList = new List<AmisysItem>();
                PrltemList.Add(new AmisysItem("HeaderVisible", 0, withadd, 0));
                PrltemList.Add(new AmisysItem("DMFactor", 0,Maxcounter, 0));
                PrltemList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                rviewer1.ParameterList = PrltemList;

                rviewer1.intid = idprint;

                // The second report gets the remaining len - 1 ids, shifted down by one: with len
                // 3 and {4,7,9}, B.rpt receives {7,9}.
                long[] idPrint1_2 = new long[len - 1];
                for (int i = 0; i < len - 1; i++)
                {
                    idPrint1_2[i] = idPrint1[i + 1];
                }
                rviewer1.Rptid = idPrint1_2;
                rviewer1.Show();
            }
            
        }

        #endregion
    }
}
