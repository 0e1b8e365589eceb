/*
 * Builds report requests from the invoice list grid and handles the grid's search, filter and
 * editing events. Each print method walks dataGridView1, takes the rows whose checkbox in column 0
 * is ticked, and turns their IM_Id values into a comma-separated list or an id array for a report
 * viewer. The older agent methods first empty and refill a report staging table through
 * Program.ObjInvoiceDL and pass only the machine id to the report. The newer ones hand the id list
 * straight to the report as a parameter. Rows whose column 1 is painted LightYellow are handled
 * apart from the others, and the filter handlers all end by reloading the grid through
 * Fill_InviceGridView.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM_6.Forms.Invoice;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderList : Form
    {
        /// <summary>
        /// Prints the invoice detail list for the ticked, visible rows, or emails it when chkEmail
        /// is ticked, then unticks every row. It makes two passes. The first rejects the whole
        /// print if any ticked visible row has "reference" in column 5. The second builds the id
        /// list, so no report opens for a selection that is only partly allowed.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                String strIds = "";
                // j is the row count minus one, so the check pass skips the grid's last row; the
                // id pass below runs over every row.
                int j = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < j; i++)
                {
                    // Convert.ToBoolean reads the checkbox cell; a null cell converts to false, so
                    // a row whose box was never touched counts as unticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null)
                            {
                                // The match is exact and case-sensitive; any other text in column
                                // 5 lets the row through.
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
              
                // The period range is used only to build the report's heading text.
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int k1 = 0;
                Int64[] ii = new Int64[j];
                // Rows hidden by a search are left out even when ticked, so the report follows
                // what is on screen; each id goes both into strIds and into the array ii.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // IM_Id must hold a number; an empty or non-numeric cell makes
                            // Int64.Parse throw, which is reported by the catch below.
                            id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            ii[k1] = id;
                            k1++;
                        }
                    }
                }
            
                // k1 counts the ids collected, so zero means no visible row was ticked.
                if (k1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma: ids 12 and 40 build "12,40," and become "12,40".
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                // The report's HeaderVisible flag is "Y" when ChkWithAddress is ticked and "N"
                // otherwise.
                String header = "Y";
                if (ChkWithAddress.Checked)
                {
                    header = "Y";
                }
                else
                {
                    header = "N";
                }
                // PymtDaysFlag follows chkWithPymtDays the same way, "Y" when ticked and "N" when
                // not.
                String ChkIsPymtDay = "N";
                if (chkWithPymtDays.Checked)
                {
                    ChkIsPymtDay = "Y";
                }
                else
                {
                    ChkIsPymtDay = "N";
                }
                Reports.Master.rptViewer oViewer = new Reports.Master.rptViewer();
                oViewer.ReportName = "rptInvoiceDetailsList.rpt";
                String Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                oViewer.ReportPath = Program.oGlobal.RptPath;
                // Each AmisysItem pairs a report parameter name with its value; OrderBy is always
                // "D" here and CurrentYear comes from Program.
                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                item.Add(new AmisysItem("strIds1", 0, strIds, 0));
                item.Add(new AmisysItem("PymtDaysFlag", 0, ChkIsPymtDay, 0));
                item.Add(new AmisysItem("OrderBy", 0, "D", 0));
                item.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                item.Add(new AmisysItem("Header", 0, Header, 0));

                oViewer.ParameterList = item;
                // With chkEmail ticked the report is sent to MailId through Load_Function instead
                // of being shown on screen.
                if (chkEmail.Checked)
                {
                    oViewer.blnmail = true;
                    oViewer.ToEmail = MailId;
                    oViewer.Load_Function();
                }
                else
                {
                    oViewer.Show();
                }
                // Unticks everything after printing so the next print starts from an empty
                // selection; writing 0 to a checkbox cell clears it.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                // Errors are shown to the user and written to the exception log with the form and
                // method name; because the clearing step sits at the end of the try block, a
                // failed print leaves the selection as it was.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the search box is left empty, puts the placeholder back and rebinds the grid to a
        /// new DataView over dt with no row filter, then recolours the rows and recomputes the
        /// totals.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the placeholder raises TextChanged, and that handler ignores this
                    // exact text, so no search runs for it.
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Searches on every text change except when the text equals the placeholder, which must
        /// match the string set in txtSerch_Leave character for character.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in the checkbox column and not on
        /// the last row, so the user can tick rows but cannot type into data cells or into the last
        /// row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // CurrentCell can be null when no cell is current; the exception that follows is
                // caught and logged below.
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int totalrows = dataGridView1.Rows.Count;
                int columnindex = cell.ColumnIndex;
                int rowindex = cell.RowIndex;

                if (columnindex == 0 && rowindex != totalrows - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid for the newly chosen user only when FilterFlag is "T"; with any other
        /// value the change is ignored.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the agent-wise outstanding report through the staging table. The order matters:
        /// Delete_rpt_invoice(0) empties the table first, then the optional reference rows and the
        /// ordinary rows are inserted, and only after that is the report opened with the machine id
        /// as its first parameter.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                String strIds = "";
                int j = 0;

                int rowsCount = dataGridView1.Rows.Count;
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strIds = "";
                // With chkShowreference ticked, ticked visible rows whose column 1 is LightYellow
                // are sent to Insert_DataFromReference_In_RptInvoice as one comma-separated list.
                if (chkShowreference.Checked == true)
                {
                    for (int k = 0; k < rowsCount; k++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, k].Value))
                        {
                            Int64 id = 0;
                            // Colours are compared by their ToString text, so only a style set to
                            // the named colour Color.LightYellow matches; the same shade built
                            // from ARGB values prints as its components and counts as an ordinary
                            // row.
                            if (dataGridView1[1, k].Style.BackColor.ToString() == (Color.LightYellow).ToString())
                            {
                                if (dataGridView1.Rows[k].Visible)
                                {
                                    id = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                    strIds = strIds + id.ToString() + ",";
                                    j++;
                                }
                            }
                        }
                    }
                    if (j > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        // The reference insert runs only when at least one reference id was found,
                        // so an empty list is never sent to it.
                        i = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }

                // strIds is reset so that the reference ids already inserted are not sent again
                // with the ordinary rows.
                strIds = "";
                // The second pass takes the ticked, visible rows that are not LightYellow.
                for (int k = 0; k < rowsCount; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        Int64 id = 0;
                        if (dataGridView1[1, k].Style.BackColor.ToString() != (Color.LightYellow).ToString())
                        {
                            if (dataGridView1.Rows[k].Visible)
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                j++;
                            }
                        }
                    }
                }
                // The empty-selection check uses j, which counts the ids from both passes.
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The ordinary ids go to Insert_AgentOutsatnding_In_RptInvoiceNew with an empty
                // second argument; when no ordinary row was ticked, this insert is skipped.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds, "");
                }
                else
                {
                    strIds = "";
                }
                // rptViewerCustomer takes positional parameters: ParameterFieldCount is set to 3,
                // and only item[0], the machine id from Program.oGlobal.MacId, is filled here.
                Reports.Master.rptViewerCustomer orpt = new Reports.Master.rptViewerCustomer();
                orpt.ReportName = "AgentWiseOutstanding.rpt";
                orpt.ReportPath = Program.oGlobal.RptPath;
                orpt.ParameterFieldCount = 3;
                orpt.item[0] = Program.oGlobal.MacId.ToString();

                orpt.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the agent-wise due list straight from the selected ids, with no staging table.
        /// Ticked, visible rows whose column 1 is not LightYellow are joined into strIds1 for
        /// rptAgentWiseDueList.rpt, with HeaderVisible taken from ChkWithAddress. LightYellow rows
        /// are never included here, whatever chkShowreference says.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {

                int rowsCount = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int k1 = 0;
                Int64[] ii = new Int64[rowsCount];
                string strids = "";
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        Int64 id = 0;
                        if (dataGridView1[1, k].Style.BackColor.ToString() != (Color.LightYellow).ToString())
                        {
                            if (dataGridView1.Rows[k].Visible)
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                ii[k1] = id;
                                strids = strids + id.ToString() + ",";
                                k1++;
                            }
                        }
                    }
                }
                if (k1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The trim needs no length test here because k1 above zero means at least one id
                // and its comma were appended.
                strids = strids.Substring(0, strids.Length - 1);

                String header = "Y";
                if (ChkWithAddress.Checked)
                {
                    header = "Y";
                }
                else
                {
                    header = "N";
                }
                Reports.Master.rptViewer orpt = new Reports.Master.rptViewer();
                orpt.ReportName = "rptAgentWiseDueList.rpt";
                String Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                orpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                item.Add(new AmisysItem("strIds1", 0, strids, 0));
                orpt.ParameterList = item;

                orpt.Show();
                // The selection is cleared only after Show returns, so an exception from the
                // viewer leaves the rows ticked.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      
        /// <summary>
        /// Prints the agent summary or the agent customer list through the staging table, in the
        /// same delete-then-insert order as Print_AgentWiseOutstanding. The text of cmbPrintList
        /// picks both the insert flag and the report: "AgentWise CustList" sends "C" and opens
        /// AgentCustSummary.rpt, while any other text sends an empty flag and opens
        /// AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                String PrintType = cmbPrintList.Text.ToString();
                String strIds = "";
                int j = 0;

                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                strIds = "";
                // Both passes stop before the grid's last row.
                int rowsCount = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int k = 0; k < rowsCount; k++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, k].Value))
                        {
                            Int64 id = 0;
                            if (dataGridView1[1, k].Style.BackColor.ToString() == (Color.LightYellow).ToString())
                            {
                                if (dataGridView1.Rows[k].Visible)
                                {
                                    // For the "Agent Summary" print type, a LightYellow row marked
                                    // "reference" in column 5 stops the whole print; by then
                                    // Delete_rpt_invoice has already emptied the staging table,
                                    // but nothing has been inserted yet.
                                    if (PrintType == "Agent Summary" && dataGridView1[5, k].Value != null)
                                    {
                                        if (dataGridView1[5, k].Value.ToString() == "reference")
                                        {
                                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }
                                    id = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                    strIds = strIds + id.ToString() + ",";
                                    j++;
                                }
                            }
                        }
                    }
                    if (j > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        // As in the outstanding report, reference ids are inserted only when at
                        // least one was found.
                        i = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }

                strIds = "";
                // Only ticked, visible rows outside the LightYellow style are collected here; j
                // keeps counting from the reference pass.
                for (int k = 0; k < rowsCount; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {

                        Int64 id = 0;
                        if (dataGridView1[1, k].Style.BackColor.ToString() != (Color.LightYellow).ToString())
                        {
                            if (dataGridView1.Rows[k].Visible)
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                j++;
                            }
                        }
                    }
                }
                if (j <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // The flag here and the report name below both test the same combo text, so
                    // the inserted data and the chosen report always agree.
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
                Reports.Master.rptViewerCustomer orpt = new Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    orpt.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    orpt.ReportName = "AgentSummary.rpt";
                }
                orpt.ReportPath = Program.oGlobal.RptPath;
                orpt.ParameterFieldCount = 3;
                orpt.item[0] = Program.oGlobal.MacId.ToString();
                orpt.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the agent summary or the agent customer summary from the selected ids, without
        /// the staging table. A first pass rejects the print if any ticked visible row says
        /// "reference" in column 5. That pass runs only when chkShowreference is ticked and the
        /// print type is exactly "Agent summaryNew". The second pass collects the ticked, visible
        /// rows that are not LightYellow into strIds1, and the selection is cleared after the
        /// report opens.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                String PrintType = cmbPrintList.Text.ToString();
                int rowsCount = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked == true)
                {
                    for (int k = 0; k < rowsCount; k++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, k].Value))
                        {
                            if (dataGridView1.Rows[k].Visible)
                            {
                                if (PrintType == "Agent summaryNew"
                                 && dataGridView1[5, k].Value != null)
                                {
                                    if (dataGridView1[5, k].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int k1 = 0;
                Int64[] ii = new Int64[rowsCount];
                string idsstr = "";
                // This pass covers every row, while the reference check above stops before the
                // last row.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    Int64 id = 0;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1[1, i].Style.BackColor.ToString() != (Color.LightYellow).ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ii[k1] = id;
                                idsstr = idsstr + id.ToString() + ",";
                                k1++;
                            }
                        }
                    }
                }
                if (k1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The trim is reached only when k1 is above zero, so idsstr holds at least one id
                // and a trailing comma.
                idsstr = idsstr.Substring(0, idsstr.Length - 1);
                String header = "Y";
                if (ChkWithAddress.Checked)
                {
                    header = "Y";
                }
                else
                {
                    header = "N";
                }
                Reports.Master.rptViewer oViewer = new Reports.Master.rptViewer();
                // The report is chosen by exact text: "Agent Summary" opens AgentSummary1.rpt, and
                // every other print type, including "Agent summaryNew", opens
                // AgentCustSummary1.rpt.
                if (PrintType == "Agent Summary")
                {
                    oViewer.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    oViewer.ReportName = "AgentCustSummary1.rpt";
                }
                String Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                oViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                item.Add(new AmisysItem("strIds1", 0, idsstr, 0));
                oViewer.ParameterList = item;
                oViewer.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

 
        /// <summary>
        /// Whether the box is ticked or unticked, resets the period control to month-wise with the
        /// all-months entry and reloads the grid.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
           
                    Fill_InviceGridView();
               
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Reloads on both tick and untick; errors from the reload are logged here instead of
        /// escaping the checkbox event.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                Fill_InviceGridView();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the transaction window for the double-clicked invoice as a modal dialog centred on
        /// this form. The window is filled with the id, number, date, customer name and bill amount
        /// from the current row and pointed at the invoice_transaction table.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction ofrmTransaction = new frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int row = dr.Index;
                // Double-clicking the last row does nothing.
                if (dataGridView1.Rows.Count - 1 == row)
                {
                    return;
                }
                else
                {
                    Int64 Id = Convert.ToInt64(dataGridView1["IM_Id", row].Value.ToString());
                    ofrmTransaction.Id = Id;
                    ofrmTransaction.InvoiceNum = dataGridView1["IM_StrInvNo", row].Value.ToString();
                    // The date goes through its string form, so Convert.ToDateTime parses it with
                    // the current culture; a cell that does not parse throws, and the error is
                    // logged.
                    ofrmTransaction.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", row].Value.ToString());
                    ofrmTransaction.AccName = dataGridView1["CustName", row].Value.ToString();
                    ofrmTransaction.Amt = dataGridView1["IM_BillAmt", row].Value.ToString();
                    ofrmTransaction.TableName = "invoice_transaction";
                    ofrmTransaction.StartPosition = FormStartPosition.CenterParent;
                    ofrmTransaction.ShowDialog();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid whenever the agent list selection changes, logging any error from the
        /// reload.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Positions the agent pick list relative to the gbWork group box and sets its size,
        /// company, section name and agent group. For example, with gbWork at (10, 20) the list is
        /// placed at (440, 116), 420 wide and 350 high.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = (this.gbWork.Location.X + 430);
                alstagent.Y_Axis = this.gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                // GrpNo is passed as text, converted from the agent group number in
                // Program.oGlobal.
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints full invoices for the ticked rows in one or two report viewers, depending on what
        /// the user picks in frmInvoiceMultiTypeNew. Unlike the other print methods, it has no try
        /// block, so exceptions reach the caller. It also ignores row visibility and leaves the
        /// selection ticked afterwards.
        /// </summary>
        public void Print_Invoice()
        {
            
            // Rows up to Count minus one are scanned; ii is sized to that count and filled from
            // the front, so the chosen ids sit in its first payloadCount slots.
            int rowcount = dataGridView1.Rows.Count - 1;
            int payloadCount = 0;
            Int64[] ii = new Int64[rowcount];
            List<long> idlst = new List<long>();
            for (int i = 0; i < rowcount; i++)
            {
                Int64 id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    ii[payloadCount] = id;
                    payloadCount++;
                }
            }
            // With nothing ticked, the picker never opens.
            if (payloadCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            String invoicetype = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew ofrm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            // ShowDialog blocks until the type picker closes, and its item, ReportNameInvoice and
            // itemid arrays are read afterwards; an empty item array stops the print.
            ofrm.ShowDialog();
            itemType = ofrm.item;
            ReportNameInvoice = ofrm.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            int rptcount = itemType.Length;
            Int64[] rptid = new Int64[rptcount];
            // rptid takes the picker's itemid array, and rptcount is the length of the item array.
            rptid = ofrm.itemid;
            // HeaderVisible is "Y" only when ChkWithAddress is ticked.
            String header = "N";
            if (ChkWithAddress.Checked)
            {
                header = "Y";
            }
            else
            {
                header = "N";
            }

            Reports.Master.rptViewer oViewer = new Reports.Master.rptViewer();
            // tt holds the second report name when there is one and the first otherwise, and equal
            // names mean a single report covers all chosen types. Example: names {"Inv", "Inv"}
            // print one Inv.rpt with every id in rptid, while {"Inv", "Tax"} with rptid {5, 7, 9}
            // print Inv.rpt with {5} and Tax.rpt with {7, 9}.
            oViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            String tt = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                tt = ReportNameInvoice[1].ToString() + ".rpt";
            }
            if (tt == oViewer.ReportName)
            {
                oViewer.ReportPath = Program.oGlobal.RptPath;
                // Each viewer follows the same rule: DirectPrint becomes "T" only when
                // chkPrintPreview is unticked.
                if (!chkPrintPreview.Checked)
                {
                    oViewer.DirectPrint = "T";
                }
                // MaxCounter1 is read from the DBSalesGInvoiceList section of the company INI
                // file, defaults to "20" and is passed as DMFactor.
                String MaxCount1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
             
                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                item.Add(new AmisysItem("DMFactor", 0, MaxCount1, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
              
                oViewer.ParameterList = item;
                // Every viewer in this method receives the same invoice id array ii; only Rptid
                // differs between them.
                oViewer.intid = ii;
                oViewer.Rptid = rptid;
                oViewer.Show();
            }
            else
            {
                oViewer.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    oViewer.DirectPrint = "T";
                }
                String MaxCount1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                            
                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                item.Add(new AmisysItem("DMFactor", 0, MaxCount1, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
             
                oViewer.ParameterList = item;
                oViewer.intid = ii;
                // The first viewer gets only the first chosen type id.
                long[] rpt = new long[1];
                rpt[0] = rptid[0];
                oViewer.Rptid = rpt;
                oViewer.Show();

                // A new viewer object is created so that the one already shown keeps its own
                // report and parameters.
                oViewer = new Reports.Master.rptViewer();
                oViewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                oViewer.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    oViewer.DirectPrint = "T";
                }
                MaxCount1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
             
                item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, header, 0));
                item.Add(new AmisysItem("DMFactor", 0, MaxCount1, 0));
                item.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
               
                oViewer.ParameterList = item;
                oViewer.intid = ii;
                // The second viewer gets the remaining type ids shifted down by one, with rptid[k
                // + 1] going to rpt[k]; only the second report name is used, even if the picker
                // returned more.
                rpt = new long[rptcount - 1];
                for (int k = 0; k < rptcount - 1; k++)
                {
                    rpt[k] = rptid[k + 1];
                }
                oViewer.Rptid = rpt;
                oViewer.Show();
            }
        }
    }
}
