/*
 * Builds and launches report output for the invoice list grid, and handles the grid and filter
 * events around it. Each print method scans dataGridView1 for rows whose column 0 checkbox is
 * ticked, skips hidden rows (and in the agent reports, rows whose column 1 is painted
 * LightYellow), and collects their IM_Id values. The report-table variants first clear and refill
 * a report table through Program.ObjInvoiceDL and open an rptViewerCustomer keyed on the machine
 * id. The "New" variants instead pass a comma-separated id list as named parameters to an
 * rptViewer. Several print methods untick every row afterwards, and the filter events rebuild the
 * grid by calling Fill_InviceGridView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using Weldano;
using ABM_6.Reports.Master;
using System.Reflection;
using System.Collections.Generic;
using AmisysPeriodL;
using ClassLibrary1;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOOnlineList : Form
    {
        /// <summary>
        /// Prints the detail list through a report table. It refuses if any ticked visible row has
        /// "reference" in column 5, then gets a string and a selection count from
        /// Get_Selected_Invoices. It empties the table with Delete_rpt_invoice(0), fills it from
        /// that string, and then prints directly or previews depending on chkPrintPreview.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int sr = dataGridView1.Rows.Count;
                string strInid = "";
                List<long> List_invIds = new List<long>();
                DataGridViewRow Highrow = new DataGridViewRow();
                Highrow = dataGridView1.CurrentRow;
                // Records the current row index in the form-level intRow first; if CurrentRow is
                // null, reading Index throws and the catch below shows and logs the error.
                intRow = Highrow.Index;
                // The reference check runs before any selection count or table change, so one
                // ticked "reference" row aborts the whole print with nothing written.
                for (int l = 0; l < sr; l++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, l].Value) == true)
                    {
                        if (dataGridView1.Rows[l].Visible)
                        {
                            // A null column 5 value is treated as not "reference", so such rows
                            // pass the check.
                            if (dataGridView1[5, l].Value != null && dataGridView1[5, l].Value.ToString() == "reference")
                            {

                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }
                int c = 0;
                // c is passed by reference and checked right after; zero is treated as no
                // selection, and the return happens before the report table is touched.
                string StrSql = Get_Selected_Invoices(ref c);
                if (!(c > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The table is emptied before it is refilled, so the report shows only the rows
                // inserted for this run.
                int intGodid = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intGodid = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(StrSql);

                Reports.Master.rptViewerCustomer oRptViewer = new Reports.Master.rptViewerCustomer();
                oRptViewer.ReportName = "InvoiceListDetail.rpt";
                strInid = "InvoiceListDetail.rpt";
                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                oRptViewer.ParameterFieldCount = 3;
                // Only item[0] is set, to the machine id, and 3 is passed as the parameter count;
                // the preview path puts the same id into the viewer's own item array instead.
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInid, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    oRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    oRptViewer.Show();
                }
                // After printing, the select-all box and every row's checkbox are cleared, so the
                // next print starts with no selection.
                int Rowcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rowcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Parameter-driven version of the detail list. No report table is written; the selected
        /// ids travel to rptInvoiceDetailsList.rpt as the strIds1 string, with the amPeriod date
        /// range shown as the header text.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strInid = "";
                int RowCount = dataGridView1.Rows.Count - 1;
                for (int l = 0; l < RowCount; l++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, l].Value) == true)
                    {
                        if (dataGridView1.Rows[l].Visible)
                        {
                            if (dataGridView1[5, l].Value != null && dataGridView1[5, l].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }


                DateTime theDate1 = amPeriod.FromDate;
                DateTime theDate2 = amPeriod.ToDate;
                int i = 0;
                // i counts the collected ids and doubles as the write index into Rptid; it also
                // decides below whether anything was selected.
                long[] Rptid = new long[RowCount];
                for (int l = 0; l < dataGridView1.Rows.Count; l++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, l].Value) == true)
                    {
                        long invid = 0;
                        if (dataGridView1.Rows[l].Visible)
                        {
                            invid = long.Parse(dataGridView1["IM_Id", l].Value.ToString());
                            // Each id is appended with a trailing comma; for example, ids 12 and
                            // 15 give "12,15,", which is trimmed below to "12,15".
                            strInid = strInid + invid.ToString() + ",";
                            Rptid[i] = invid;
                            i = i + 1;
                        }
                    }
                }
                if (!(i > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strInid.Length > 0)
                {
                    strInid = strInid.Substring(0, strInid.Length - 1);
                }
                // ShId becomes "Y" or "N" from ChkWithAddress and is sent to the report as
                // HeaderVisible.
                string ShId = "Y";
                if (ChkWithAddress.Checked == true)

                {

                    ShId = "Y";
                }
                else
                {
                    ShId = "N";
                }

                // rptViewer takes named AmisysItem parameters through ParameterList, rather than
                // the positional item array used by rptViewerCustomer.
                Reports.Master.rptViewer oRptViewer = new Reports.Master.rptViewer();
                oRptViewer.ReportName = "rptInvoiceDetailsList.rpt";
                string Header = "From :  " + theDate1.ToShortDateString() + "   To :  " + theDate2.ToShortDateString();
                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, ShId, 0));
                item.Add(new AmisysItem("strIds1", 0, strInid, 0));
                // PymtDaysFlag "N" and OrderBy "D" are fixed for this report; CurrentYear comes
                // from Program.
                item.Add(new AmisysItem("PymtDaysFlag", 0, "N", 0));
                item.Add(new AmisysItem("OrderBy", 0, "D", 0));
                item.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                item.Add(new AmisysItem("Header", 0, Header, 0));

                oRptViewer.ParameterList = item;
                // With chkEmail ticked, the viewer is put in mail mode with the form's MailId and
                // Load_Function is called instead of Show.
                if (chkEmail.Checked)
                {
                    oRptViewer.blnmail = true;
                    oRptViewer.ToEmail = MailId;
                    oRptViewer.Load_Function();
                }
                else
                {
                    oRptViewer.Show();
                }
                chkSelectAll.Checked = false;
                for (int l = 0; l < dataGridView1.Rows.Count; l++)
                {
                    dataGridView1[0, l].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// When the search box is left empty, restores the placeholder text and rebinds the grid to
        /// an unfiltered DataView over dt. It then reapplies colours and totals through
        /// Set_Color_CalculateTotal.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the placeholder raises TextChanged, which ignores this exact text,
                    // so no search runs on it.
                    txtSerch.Text = "type what you looking";
                    DataView newDataView = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = newDataView;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs AmiGridView.Serch_New on every edit, passing the grid, the box and dt by reference.
        /// The placeholder text is skipped, so restoring it in the Leave handler does not filter
        /// the grid.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref  dataGridView1, ref txtSerch, ref dt);
            }
        }
        /// <summary>
        /// Makes the grid editable only when the current cell is in column 0 and not on the last
        /// row, so only the checkbox column can be changed. Entering any other cell switches the
        /// whole grid back to read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCurrCell = dataGridView1.CurrentCell;
                int recs = dataGridView1.Rows.Count;
                int Columnid = oCurrCell.ColumnIndex;
                int Rowid = oCurrCell.RowIndex;

                if (Columnid == 0 && Rowid != recs - 1)
                    dataGridView1.ReadOnly = false;
                else
                    dataGridView1.ReadOnly = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        { }
        /// <summary>
        /// Rebuilds the grid on a user change only while FilterFlag is "T"; with any other value
        /// the selection change does nothing.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Report-table version of agent-wise outstanding. It collects ticked, visible rows whose
        /// column 1 is not LightYellow and hands their ids to
        /// Insert_AgentOutsatnding_In_RptInvoiceNew. It then opens AgentWiseOutstanding.rpt keyed
        /// on the machine id.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strInid = "";
                int c = 0;
                int RowCount = dataGridView1.Rows.Count;
                // The report table is cleared before the selection is checked, so pressing print
                // with nothing ticked still empties it.
                int intGodid = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strInid = "";
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long invid = 0;
                        // The string form of the column 1 back colour is compared with that of
                        // LightYellow; a match leaves the row out of the report.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                invid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInid = strInid + invid.ToString() + ",";
                                c = c + 1;
                            }
                        }
                    }
                }
                if (!(c > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                // strInid is non-empty whenever c is above zero, so after the selection check this
                // branch always runs and the else branch does not.
                if (strInid.Length > 0)
                {
                    strInid = strInid.Substring(0, strInid.Length - 1);
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strInid, "");
                }
                else
                {
                    strInid = "";
                
            }
                
                Reports.Master.rptViewerCustomer oRptViewer = new Reports.Master.rptViewerCustomer();
                oRptViewer.ReportName = "AgentWiseOutstanding.rpt";
                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                oRptViewer.ParameterFieldCount = 3;
                // Unlike the detail list methods, this one leaves the row checkboxes ticked after
                // opening the viewer.
                oRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                oRptViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Parameter version of agent-wise outstanding. It uses the same row filter as the
        /// report-table version, but the ids go to rptAgentWiseDueList.rpt as strIds1 together with
        /// HeaderVisible, and the selection is cleared afterwards.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {


                int RowCount = dataGridView1.Rows.Count - 1;
                DateTime theDate1 = amPeriod.FromDate;
                DateTime theDate2 = amPeriod.ToDate;
                int i = 0;
                long[] Rptid = new long[RowCount];
                string strInid = "";
                for (int l = 0; l < dataGridView1.Rows.Count; l++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, l].Value) == true)
                    {
                        long invid = 0;
                        if (dataGridView1[1, l].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[l].Visible)
                            {

                                invid = long.Parse(dataGridView1["IM_Id", l].Value.ToString());
                                Rptid[i] = invid;
                                strInid = strInid + invid.ToString() + ",";

                                i = i + 1;
                            }
                        }
                    }
                }
                if (!(i > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // No length check is needed here, because reaching this line means at least one id
                // and its comma were appended.
                strInid = strInid.Substring(0, strInid.Length - 1);
                string ShId = "Y";
                if (ChkWithAddress.Checked == true)

                {

                    ShId = "Y";
                }
                else
                {
                    ShId = "N";
                }

                Reports.Master.rptViewer oRptViewer = new Reports.Master.rptViewer();
                oRptViewer.ReportName = "rptAgentWiseDueList.rpt";
                string Header = "From :  " + theDate1.ToShortDateString() + "   To :  " + theDate2.ToShortDateString();
                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, ShId, 0));
                item.Add(new AmisysItem("strIds1", 0, strInid, 0));

                oRptViewer.ParameterList = item;
                oRptViewer.Show();
                chkSelectAll.Checked = false;
                for (int l = 0; l < dataGridView1.Rows.Count; l++)
                {
                    dataGridView1[0, l].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        /// <summary>
        /// Report-table summary by agent. When cmbPrintList reads "AgentWise CustList", it fills
        /// the table through Insert_AgentCustList_In_RptInvoiceNew with "C" and opens
        /// AgentCustSummary.rpt. Any other text passes "" and opens AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string rptName1 = cmbPrintList.Text.ToString();
                string strInid = "";
                int c = 0;
                int intGodid = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // This loop stops before the last grid row, so a tick there is not collected.
                int RowCount = dataGridView1.Rows.Count - 1;
                strInid = "";
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long invid = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                invid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strInid = strInid + invid.ToString() + ",";
                                c = c + 1;
                            }
                        }
                    }
                }
                if (!(c > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                if (strInid.Length > 0)
                {
                    strInid = strInid.Substring(0, strInid.Length - 1);
                    // The same combo text picks both the flag passed to the fill call and the
                    // report opened below, so the two stay matched.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strInid, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strInid, "");
                    }

                }
                else
                {
                    strInid = "";
                }

                Reports.Master.rptViewerCustomer oRptViewer = new Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    oRptViewer.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    oRptViewer.ReportName = "AgentSummary.rpt";
                }

                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                oRptViewer.ParameterFieldCount = 3;
                oRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                oRptViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Parameter summary by agent, with the same row filter and the ids passed as strIds1. Here
        /// the test is on the exact text "Agent Summary", which opens AgentSummary1.rpt; any other
        /// combo text, including "AgentWise CustList", opens AgentCustSummary1.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string rptName1 = cmbPrintList.Text.ToString();
                int RowCount = dataGridView1.Rows.Count - 1;
                DateTime theDate1 = amPeriod.FromDate;
                DateTime theDate2 = amPeriod.ToDate;
                int i = 0;
                long[] Rptid = new long[RowCount];
                string strInid = "";
                for (int l = 0; l < dataGridView1.Rows.Count; l++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, l].Value) == true)
                    {
                        long invid = 0;
                        if (dataGridView1[1, l].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[l].Visible)
                            {

                                invid = long.Parse(dataGridView1["IM_Id", l].Value.ToString());
                                Rptid[i] = invid;
                                strInid = strInid + invid.ToString() + ",";
                                i = i + 1;
                            }
                        }
                    }
                }
                if (!(i > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                strInid = strInid.Substring(0, strInid.Length - 1);
                string ShId = "Y";
                if (ChkWithAddress.Checked == true)

                {

                    ShId = "Y";
                }
                else
                {
                    ShId = "N";
                }

                Reports.Master.rptViewer oRptViewer = new Reports.Master.rptViewer();
                if(rptName1== "Agent Summary")
                {
                    oRptViewer.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    oRptViewer.ReportName = "AgentCustSummary1.rpt";
                }
                string Header = "From :  " + theDate1.ToShortDateString() + "   To :  " + theDate2.ToShortDateString();
                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, ShId, 0));
                item.Add(new AmisysItem("strIds1", 0, strInid, 0));

                oRptViewer.ParameterList = item;
                oRptViewer.Show();
                chkSelectAll.Checked = false;
                for (int l = 0; l < dataGridView1.Rows.Count; l++)
                {
                    dataGridView1[0, l].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the period control to month-wise with the all-months entry before refilling, so
        /// the grid reloads over the full period after the box changes.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Toggling the reference option reloads the grid through Fill_InviceGridView, the same
        /// loader the other filter events use.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try

            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens frmTranaction as a modal dialog for the current row, filled from its IM_Id,
        /// IM_StrInvNo, IM_Date, CustName and IM_BillAmt cells, with the table name
        /// invoice_transaction.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {

            try
            {
                Forms.Invoice.frmTranaction frm = new Forms.Invoice.frmTranaction();
                DataGridViewRow Highrow = new DataGridViewRow();
                Highrow = dataGridView1.CurrentRow;
                int didgit = Highrow.Index;
                // Double-clicking the last row returns early, so its cells are never read.
                if (dataGridView1.Rows.Count - 1 == didgit)
                {
                    return;
                }
                long Id = Convert.ToInt64(dataGridView1["IM_Id", didgit].Value.ToString());
                frm.Id = Id;
                frm.InvoiceNum = dataGridView1["IM_StrInvNo", didgit].Value.ToString();
                // IM_Date is parsed from its string form with Convert.ToDateTime, which follows
                // the current culture; an unparsable value ends in the catch below.
                frm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", didgit].Value.ToString());
                frm.AccName = dataGridView1["CustName", didgit].Value.ToString();
                frm.Amt = dataGridView1["IM_BillAmt", didgit].Value.ToString();
                frm.TableName = "invoice_transaction";
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void lblHeader_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Reloads the grid when the agent list selection changes; a load failure is shown and
        /// logged rather than thrown.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the invoices ticked in the grid in the layouts picked in frmInvoiceMultiTypeNew.
        /// The grid's ids go to the viewer's intid and the dialog's item ids to Rptid, and one or
        /// two viewers open depending on the report names returned. It ignores row visibility and
        /// the reference check, and scans every row but the last.
        /// </summary>
        public void Print_Invoice()
        {

            int RowCount = dataGridView1.Rows.Count - 1;
            int i = 0;
            long[] Rptid = new long[RowCount];
            List<long> List_invIds = new List<long>();
            for (int l = 0; l < RowCount; l++)
            {
                long invid = 0;
                if (Convert.ToBoolean(dataGridView1[0, l].Value) == true)
                {
                    invid = long.Parse(dataGridView1["IM_Id", l].Value.ToString());
                    Rptid[i] = invid;
                    i = i + 1;
                }
            }
            if (!(i > 0))
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string strvalue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");


            Forms.Invoice.frmInvoiceMultiTypeNew aa = new Forms.Invoice.frmInvoiceMultiTypeNew();
            aa.ShowDialog();
            // itemType and ReportNameInvoice are form-level fields taken from the dialog after it
            // closes; an empty itemType ends the print before any viewer is built.
            itemType = aa.item;
            ReportNameInvoice = aa.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            // p, the number of picked types, sizes the split of ids below; Rpid then takes the
            // dialog's itemid array.
            int p = itemType.Length;
            long[] Rpid = new long[p];
            Rpid = aa.itemid;
            string ShId = "N";
            if (ChkWithAddress.Checked == true)

            {

                ShId = "Y";
            }
            else
            {
                ShId = "N";
            }

            Reports.Master.rptViewer oRptViewer = new Reports.Master.rptViewer();

            oRptViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            string ReportName2 = ReportNameInvoice[0].ToString() + ".rpt";
            // With one report name, ReportName2 equals the first and a single viewer gets every
            // picked id. With two different names, the first id goes to the first report and the
            // rest to the second.
            if (ReportNameInvoice.Length > 1)
            {
                ReportName2 = ReportNameInvoice[1].ToString() + ".rpt";
            }
            if (ReportName2 == oRptViewer.ReportName)
            {

                oRptViewer.ReportPath = Program.oGlobal.RptPath;

                // With preview off, DirectPrint is set to "T" on the viewer; otherwise it is left
                // as the viewer created it.
                if (chkPrintPreview.Checked == false)

                {

                    oRptViewer.DirectPrint = "T";
                }
                // DMFactor comes from MaxCounter1 under DBSalesGInvoiceList in the company INI,
                // with "20" passed as the fallback value.
                string strLedHead = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, ShId, 0));
                item.Add(new AmisysItem("DMFactor", 0, strLedHead, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                oRptViewer.ParameterList = item;
                // intid carries the grid's ticked invoice ids and Rptid the ids returned by the
                // dialog.
                oRptViewer.intid = Rptid;
                oRptViewer.Rptid = Rpid;
                oRptViewer.Show();
            }
            else
            {
                oRptViewer.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)

                {

                    oRptViewer.DirectPrint = "T";
                }
                string strLedHead = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, ShId, 0));
                item.Add(new AmisysItem("DMFactor", 0, strLedHead, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                oRptViewer.ParameterList = item;
                oRptViewer.intid = Rptid;
                long[] OneRowid = new long[1];
                OneRowid[0] = Rpid[0];
                oRptViewer.Rptid = OneRowid;
                oRptViewer.Show();

                // A fresh viewer is created for the second report name, with the same
                // HeaderVisible, DMFactor and FooterName parameters and the same invoice ids.
                oRptViewer = new Reports.Master.rptViewer();
                oRptViewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    oRptViewer.DirectPrint = "T";
                }
                strLedHead = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, ShId, 0));
                item.Add(new AmisysItem("DMFactor", 0, strLedHead, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                oRptViewer.ParameterList = item;
                oRptViewer.intid = Rptid;
                // For example, with itemid {7, 8, 9}, p is 3: the first viewer gets {7} and this
                // array gets {8, 9}.
                long[] Duplicatecopyid = new long[p - 1];
                for (int v = 0; v < p - 1; v++)
                {
                    Duplicatecopyid[v] = Rpid[v + 1];
                }
                oRptViewer.Rptid = Duplicatecopyid;
                oRptViewer.Show();

            }

        }
    }
}
