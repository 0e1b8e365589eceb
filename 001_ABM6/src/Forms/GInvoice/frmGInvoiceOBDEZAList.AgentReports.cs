/*
 * Prints reports and opens commission entry for the invoice rows ticked in dataGridView1, and
 * handles the list's search, filter and row events. Each print method scans the grid for rows
 * whose column 0 converts to true and that are visible, reads their IM_Id, and joins the ids into
 * a comma list. The older methods clear and refill a report table through Program.ObjInvoiceDL and
 * open rptViewerCustomer filtered by MacId. The methods ending in New, and Print_GSTSummary, hand
 * the list straight to rptViewer as the strIds1 parameter. Reference rows are recognised by
 * LightYellow shading in column 1 or by "reference" in column 5, and CellEnter keeps the last grid
 * row out of every selection. Each handler with a try block shows and logs its error and returns
 * without rethrowing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using Weldano;
using ObbeNix;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using ABM_6.Reports.Master;






namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceOBDEZAList : Form
    {
        #region  event
        /// <summary>
        /// Runs three checks in order: an agent must be chosen, at least one row must be ticked,
        /// and no ticked row may be unpaid. The commission form is created only after the user
        /// answers Yes to the confirmation, so answering No changes nothing except intRow.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                // CurrentRow is null when the grid has no current cell. The resulting exception
                // lands in the catch below.
                DataGridViewRow oRow = new DataGridViewRow();
                // CurrentRow replaces the empty row created on the line above, and that empty row
                // is never added to the grid.
                oRow = dataGridView1.CurrentRow;
                // intRow is written before any check runs, so this form field holds the current
                // row index even when the method returns early at one of the messages below.
                intRow = oRow.Index;
                // Commission is generated for a single agent, so the list must first be filtered
                // to one. A SelId of 0 means no agent is chosen.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstagent.Focus();
                    return;
                }

                string strChallanId = "";
                int intSelectedCnt = 0;
                bool NotPaidFlag = false;

                // Returns the selected ids in strChallanId, sets the count, and raises NotPaidFlag
                // if any ticked invoice is unpaid.
                strChallanId = Get_Selected_PaidInvoices(ref intSelectedCnt, ref NotPaidFlag);
                int nn = strChallanId.Length;
                // The count decides between the confirmation and the no-selection message. The id
                // string itself is never tested for emptiness.
                if (intSelectedCnt > 0)
                {
                    // One unpaid invoice blocks the whole batch. Commission is only opened for an
                    // all-paid selection.
                    if (NotPaidFlag == true)
                    {
                        MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Only Yes has any effect. The No case breaks out and the handler ends with
                    // nothing opened.
                    switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            UpdateAFlag = "F";
                            // The commission form receives the id list and the agent and opens as
                            // a sibling MDI child, so this list stays open behind it.
                            ABM_6.Forms.Invoice.frmAgentcommNew objTest = new ABM_6.Forms.Invoice.frmAgentcommNew();
                            // All four properties are assigned before Show, so they are already
                            // set when the commission form loads.
                            objTest.DirectFlag = "T";
                            objTest.strChallanId = strChallanId;
                            objTest.AgentId = alstagent.SelId;
                            objTest.MdiParent = this.MdiParent;
                            objTest.Show();
                            break;
                        case DialogResult.No:

                            break;
                    }
                }
                else
                {
                    // Reached whenever the count returned by Get_Selected_PaidInvoices is zero or
                    // less.
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            catch (Exception ex)
            {
                // The log text joins the form name, the current method name, and the exception's
                // message and source with tildes and a colon. It is shown to the user first and
                // then written to the exception log, and the handler then returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion event



        #region Print Inv
        /// <summary>
        /// Checks the ticked, visible rows for a reference entry first, and only then collects the
        /// ids, fills the report table and prints. Unlike Print_InvoiceListdetailNew, the check
        /// loop here covers every grid row, including the last one.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                // This count includes the last grid row.
                int iRecordCount = dataGridView1.Rows.Count;
                string strIds = "";
                List<long> InvIdList = new List<long>();

                DataGridViewRow oRow = new DataGridViewRow();
                // A null CurrentRow makes the next line throw, so nothing is checked or printed
                // when the grid has no current cell.
                oRow = dataGridView1.CurrentRow;
                intRow = oRow.Index;
                string Invids = "";
                int Cnt = 0;
                for (int x = 0; x < iRecordCount; x++)
                {
                    // Convert.ToBoolean turns both a null cell and a 0 into false. Rows that were
                    // never ticked and rows cleared by the reset loop below therefore both count
                    // as unticked.
                    if (Convert.ToBoolean(dataGridView1[0, x].Value))
                    {
                        // Rows hidden by the current filter are skipped even when ticked, so a
                        // tick on a filtered-out row never blocks printing.
                        if (dataGridView1.Rows[x].Visible)
                        {
                            // The null test runs before ToString, so an empty column 5 passes. The
                            // first match returns before Delete_rpt_invoice runs, so the report
                            // table keeps its previous contents.
                            if (dataGridView1[5, x].Value != null && dataGridView1[5, x].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }

                        }
                    }
                }

                // The id list comes back as the return value and its count comes back through Cnt.
                // Only the count decides whether printing goes ahead.
                Invids = Get_Selected_Invoices(ref Cnt);

                if (Cnt > 0)
                {
                    // Deletes the previous report rows, then inserts the selected invoice ids,
                    // before opening the MacId-filtered report. Doing these steps out of order
                    // would print stale or duplicate data.
                    int ReturnRe = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    ReturnRe = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(Invids);

                    ABM_6.Reports.Master.rptViewerCustomer objRptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                    // The same report file name is kept in strIds for the direct-print call. That
                    // call takes the name, path, field count and argument array rather than the
                    // viewer instance.
                    objRptViewerCustomer.ReportName = "InvoiceListDetail.rpt";
                    strIds = "InvoiceListDetail.rpt";

                    objRptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                    // ParameterFieldCount is set on the viewer, and the same count of 3 is passed
                    // separately to the direct-print call.
                    objRptViewerCustomer.ParameterFieldCount = 3;
                    // Only slot 0 is filled. The remaining slots of the 10-element array stay null
                    // for the direct-print call.
                    string[] objstr = new string[10];
                    // objstr[0] carries the MacId, the same value that the preview path puts into
                    // the viewer's item[0].
                    objstr[0] = Program.oGlobal.MacId.ToString();
                    // With preview off, the report goes straight to the printer. With preview on,
                    // it opens the viewer instead.
                    if (chkPrintPreview.Checked != true)
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds, Program.oGlobal.RptPath, 3, objstr);
                    else if (chkPrintPreview.Checked == true)
                    {
                        // The preview path fills item[0] on the viewer itself and does not use
                        // objstr.
                        objRptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                        objRptViewerCustomer.Show();
                    }

                    int Recordcnt1 = dataGridView1.Rows.Count;
                    // chkSelectAll_CheckedChanged has an empty body, so unchecking the box here
                    // runs no selection code. The loop below clears each tick itself.
                    chkSelectAll.Checked = false;
                    for (int x1 = 0; x1 < Recordcnt1; x1++)
                    {
                        // Writing 0 clears the tick, and Convert.ToBoolean reads it back as false
                        // on the next scan.
                        dataGridView1[0, x1].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
        /// Checks the ticked rows for a reference entry, then collects the ids and passes them to
        /// the detail report as a parameter, with no report table involved. The parameters are fed
        /// by the date range, the address and payment-days boxes, the print-list choice and the
        /// registration filter.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string Invids = "";

                // Rows.Count - 1 skips the last grid row, which this screen treats as a non-data
                // row (CellEnter and DoubleClick exclude it the same way). The reference check
                // therefore never looks at that row.
                int iRecordCount = dataGridView1.Rows.Count - 1;
                // The check loop stops before the last row. The first ticked, visible reference
                // row ends the method with nothing opened.
                for (int x = 0; x < iRecordCount; x++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, x].Value))
                    {
                        if (dataGridView1.Rows[x].Visible)
                        {
                            if (dataGridView1[5, x].Value != null && dataGridView1[5, x].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }

                // Here the period dates are used only to build the Header text.
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intSelectedCnt = 0;
                // The array is sized from the non-data-row count, so with every visible row ticked
                // it holds exactly one slot per row. Ticking the last row as well would overflow
                // it, which is why CellEnter keeps that row read-only.
                long[] InvIdList = new long[iRecordCount];

                // This loop runs over all rows, including the last one, unlike the check loop
                // above. It relies on column 0 of the last row never being ticked.
                for (int x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, x].Value))
                    {
                        long Invid = 0;
                        
                        if (dataGridView1.Rows[x].Visible)
                        {
                            // IM_Id must parse as a long. An empty or non-numeric id throws, the
                            // catch reports it, and no report opens.
                            Invid = long.Parse(dataGridView1["IM_Id", x].Value.ToString());
                            Invids += Invid.ToString() + ",";
                            // intSelectedCnt both indexes the array and counts the selection, so
                            // each kept row takes the next free slot.
                            InvIdList[intSelectedCnt] = Invid;
                            intSelectedCnt++;
                        }
                    }
                }
                // A zero count means no ticked row was visible. This includes rows that were
                // ticked and then hidden by a filter.
                if (intSelectedCnt > 0)
                {
                    // Drops the trailing comma, e.g. "12,15,20," becomes "12,15,20" for the
                    // strIds1 report parameter.
                    if (Invids.Length > 0)
                        Invids = Invids.Substring(0, Invids.Length - 1);
                    // HeaderVisible is "Y" when ChkWithAddress is ticked and "N" otherwise. The
                    // initial "Y" is always overwritten.
                    string HeaderVisible = "Y";
                    if (ChkWithAddress.Checked)
                    {
                        HeaderVisible = "Y";
                    }
                    else
                    {
                        HeaderVisible = "N";
                    }
                    // PymtDaysFlag follows chkWithPymtDays in the same way: "Y" when ticked and
                    // "N" when not.
                    string PymtDaysFlag = "N";
                    if (chkWithPymtDays.Checked)
                    {
                        PymtDaysFlag = "Y";
                    }
                    else
                    {
                        PymtDaysFlag = "N";
                    }
                    ABM_6.Reports.Master.rptViewer objRptViewer = new rptViewer();
                    // The detail report is used for every print-list text except "GST Summary".
                    objRptViewer.ReportName = "rptInvoiceDetailsList.rpt";
                    // "GST Summary" swaps in a different report but keeps the same parameter list.
                    // That report must therefore accept HeaderVisible, strIds1, PymtDaysFlag,
                    // OrderBy, CurrentYear, Header and SubHeader.
                    if (cmbPrintList.Text == "GST Summary")
                    {
                        objRptViewer.ReportName = "rptSalesGSTSummary.rpt";
                    }
                    
                    // The header is "From :" and the start date, three spaces, then "To :" and the
                    // end date. Each date is in the current culture's short format.
                    string Headers = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                    objRptViewer.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> objParameterList = new List<AmisysItem>();
                    objParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible));
                    objParameterList.Add(new AmisysItem("strIds1", 0, Invids));
                    objParameterList.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag));
                    // This method always sends "D" for OrderBy.
                    objParameterList.Add(new AmisysItem("OrderBy", 0, "D"));
                    // CurrentYear comes from Program, not from the selected period, so it can
                    // differ from the dates shown in Header.
                    objParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));

                    objParameterList.Add(new AmisysItem("Header", 0, Headers));
                    // "--ALL--" means no registration filter, so the report gets an empty
                    // sub-header instead of the literal text.
                    if(cmbRegisterd.Text !="--ALL--")
                        objParameterList.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString()));
                    else
                        objParameterList.Add(new AmisysItem("SubHeader", 0, ""));
                    // The parameter list is attached before Show, so the viewer has every value
                    // when it opens.
                    objRptViewer.ParameterList = objParameterList;

                    objRptViewer.Show();

                    // The ticks are cleared after the report opens, so printing again needs a
                    // fresh selection.
                    chkSelectAll.Checked = false;
                    // This reset covers every row, the last one included.
                    for (int x = 0; x < dataGridView1.Rows.Count; x++)
                    {
                        dataGridView1[0, x].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
        /// Collects the ticked, visible rows without any reference check and opens one of seven
        /// summary reports, chosen by the print-list text. Besides the id list, it passes the
        /// period dates as separate parameters, which Print_InvoiceListdetailNew does not.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string Invids = "";

                int iRecordCount = dataGridView1.Rows.Count - 1;
               

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intSelectedCnt = 0;                
                // Every row is scanned, and the ids are only joined into text, so no fixed-size
                // array limits the selection.
                for (int x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, x].Value))
                    {
                        long Invid = 0;

                        if (dataGridView1.Rows[x].Visible)
                        {
                            // A non-numeric IM_Id ends the whole print through the catch.
                            Invid = long.Parse(dataGridView1["IM_Id", x].Value.ToString());
                            Invids += Invid.ToString() + ",";
                            intSelectedCnt++;
                        }
                    }
                }
                if (intSelectedCnt > 0)
                {
                    // For ids 7 and 9 the text is "7,9," before trimming and "7,9" after.
                    if (Invids.Length > 0)
                        Invids = Invids.Substring(0, Invids.Length - 1);
                    string HeaderVisible = "Y";
                    if (ChkWithAddress.Checked)
                    {
                        HeaderVisible = "Y";
                    }
                    else
                    {
                        HeaderVisible = "N";
                    }
                    ABM_6.Reports.Master.rptViewer objRptViewer = new rptViewer();

                    // Only these combo texts set ReportName. Any other text leaves the viewer with
                    // no report name.
                    if (cmbPrintList.Text == "GST Summary")
                    {
                        objRptViewer.ReportName = "rptSalesGSTSummary.rpt";
                    }
                    else if (cmbPrintList.Text == "TCS Summary")
                    {
                        objRptViewer.ReportName = "rptSalesTCSSummary.rpt";
                    }
                    else if (cmbPrintList.Text == "GST Summary-Details")
                    {                        
                        objRptViewer.ReportName = "rptSalesGSTSummaryDetails.rpt";
                    }
                    else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                    {
                        objRptViewer.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                    }
                    else if (cmbPrintList.Text == "CustWise GST Summary")
                    {
                        objRptViewer.ReportName = "rptSalesGSTSummary_Cust.rpt";
                    }
                    else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                    {
                        objRptViewer.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                    }
                    else if (cmbPrintList.Text == "GST Summary1")
                    {
                        objRptViewer.ReportName = "rptSalesGSTSummary1.rpt";
                    }

                    string Headers = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                    objRptViewer.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> objParameterList = new List<AmisysItem>();
                    // Unlike the detail report, these summaries receive no PymtDaysFlag, OrderBy
                    // or SubHeader.
                    objParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible));
                    objParameterList.Add(new AmisysItem("strIds1", 0, Invids));
                    objParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));

                    objParameterList.Add(new AmisysItem("Header", 0, Headers));
                    // FromDate and ToDate are passed as short-date strings in the current culture,
                    // so the report must parse them with the same format.
                    objParameterList.Add(new AmisysItem("FromDate", 0, FromDate.ToShortDateString()));
                    objParameterList.Add(new AmisysItem("ToDate", 0, ToDate.ToShortDateString()));
                   
                    objRptViewer.ParameterList = objParameterList;                    
                    objRptViewer.Show();

                    // The ticks are cleared here too, after the viewer has been shown.
                    chkSelectAll.Checked = false;
                    for (int x = 0; x < dataGridView1.Rows.Count; x++)
                    {
                        dataGridView1[0, x].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        /// <summary>
        /// The body is empty, so ticking or clearing the select-all box changes no rows, and the
        /// print methods can uncheck it with no further effect.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region leave
        /// <summary>
        /// Acts only when the box is left empty. Any search text stays in place along with its
        /// filter.
        /// </summary>
        private void txtSerch_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // An empty box gets the placeholder text back and the full, unfiltered view of dt
                // is restored.
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Putting the placeholder back raises TextChanged, which ignores that exact
                    // text, so no search runs for it.
                    txtSerch.Text = "type what you looking";

                    // A new view over dt is bound, so any row filter the search had applied is
                    // dropped.
                    DataView dw = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dw;
                    // Rebinding creates fresh grid rows without cell styles, so any LightYellow
                    // shading the print methods test for is gone until it is set again.
                    // Set_Color_CalculateTotal runs straight after the rebind.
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
        #endregion

        /// <summary>
        /// Runs the search on every text change, except when the text is the placeholder.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Setting the placeholder raises TextChanged too. This check stops the placeholder
            // from being used as a search term.
            if (txtSerch.Text != "type what you looking")
            {
                // The grid, the box and dt are all passed by reference to the shared search
                // helper.
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Sets the read-only state of the whole grid each time a cell is entered, so only column 0
        /// of a row other than the last can be edited.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A null current cell makes the index reads below throw into the catch.
                DataGridViewCell oDGVC = dataGridView1.CurrentCell;

                // For a grid of 5 rows the count is 5, and the locked row index is 4.
                int iRecordCount = dataGridView1.Rows.Count;

                int r1 = oDGVC.ColumnIndex;
                int r2 = oDGVC.RowIndex;


                // Only the tick column is editable, and never on the last row. This is what keeps
                // the last row out of every selection.
                if (r1 == 0 && r2 != iRecordCount - 1)
                    this.dataGridView1.ReadOnly = false;
                else
                    this.dataGridView1.ReadOnly = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // Grid reloads are skipped until FilterFlag is "T", which avoids reloading while
                // the form is still setting up its filters.
                if (FilterFlag == "T")
                    Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Agent Wise Outstanding

        /// <summary>
        /// Builds the agent-wise outstanding report through the shared report table. It clears the
        /// table, inserts reference rows when they are shown, inserts the normal ticked rows, and
        /// then opens the report filtered by MacId. Both scans cover every grid row.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIds = "";
                int Cnt = 0;

                // RecCnt includes the last row. The ids go into strings, not a fixed-size array,
                // so no slot count limits this scan.
                int RecCnt = dataGridView1.Rows.Count;

                // The report table is cleared before the reference pass and the normal pass both
                // insert into it. Reversing this order would wipe the reference rows.
                int r = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds = "";
                // The reference pass runs only when reference rows are shown. Its Cnt carries into
                // the normal pass, so a selection made up only of reference rows still passes the
                // "select any record" check below.
                if (chkShowreference.Checked)
                {
                    // Only ticked rows count, and of those only shaded, visible rows are taken as
                    // references.
                    for (int K = 0; K < RecCnt; K++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, K].Value))
                        {
                            long Invid = 0;
                            // Rows whose column 1 is shaded LightYellow are reference rows. The
                            // colour is the only marker used here to split reference rows from
                            // normal invoices, so the grid colouring must stay in step with it.
                            if (dataGridView1[1, K].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[K].Visible)
                                {
                                    // The id is read by column name, so IM_Id must be one of the
                                    // grid's columns.
                                    Invid = long.Parse(dataGridView1["IM_Id", K].Value.ToString());
                                    strIds = strIds + Invid.ToString() + ",";
                                    Cnt++;
                                }
                            }
                        }
                    }
                    if (Cnt > 0)
                    {
                        // Trims the trailing comma. With Cnt above zero the string is never empty
                        // at this point.
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        // Reference ids use their own insert call, separate from the one for
                        // normal invoices below.
                        r = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                        strIds = "";
                }

                // strIds is reset so the normal pass does not resend the reference ids. Cnt is
                // deliberately not reset.
                strIds = "";
                for (int K = 0; K < RecCnt; K++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, K].Value))
                    {
                        long Invid = 0;
                        // The colour test is inverted here, so each ticked, visible row falls into
                        // exactly one of the two passes.
                        if (dataGridView1[1, K].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[K].Visible)
                            {
                                Invid = long.Parse(dataGridView1["IM_Id", K].Value.ToString());
                                strIds = strIds + Invid.ToString() + ",";
                                Cnt++;
                            }
                        }
                    }
                }
                if (Cnt <= 0)
                {
                    // When this message appears, no ticked, visible row was found in either pass,
                    // and the report table has already been cleared.
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // This can be empty when only reference rows were ticked. In that case only the
                // reference insert feeds the report.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // The normal ids are inserted with an empty second argument.
                    r = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIds, "");
                }
                else
                    strIds = "";
                    

                ABM_6.Reports.Master.rptViewerCustomer objRptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                // The report name is fixed. The period and the check boxes other than
                // chkShowreference play no part in this path.
                objRptViewerCustomer.ReportName = "AgentWiseOutstanding.rpt";
                objRptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                objRptViewerCustomer.ParameterFieldCount = 3;
                // The report is filtered by MacId, which keeps each machine's rows in the shared
                // report table apart from other machines' rows.
                objRptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                objRptViewerCustomer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the ticked, visible non-reference rows straight to the due-list report as
        /// strIds1. Only HeaderVisible and the id list are sent.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                string strIds = "";
                int viscnt = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intSelectedCnt = 0;
                // Sized to Rows.Count - 1, so the same rule about the last row holds: ticking it
                // could overflow the array.
                long[] InvIdList = new long[viscnt];

                strIds = "";
                // Unlike the array size, this loop covers every row, including the last.
                for (int K = 0; K < dataGridView1.Rows.Count; K++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, K].Value))
                    {
                        long Invid = 0;
                        // Only non-reference rows (those not shaded LightYellow) go to the due
                        // list. Reference rows are skipped silently rather than rejected.
                        if (dataGridView1[1, K].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[K].Visible)
                            {
                                Invid = long.Parse(dataGridView1["IM_Id", K].Value.ToString());
                                InvIdList[intSelectedCnt] = Invid;
                                strIds = strIds + Invid.ToString() + ",";
                                intSelectedCnt++;
                            }
                        }
                    }
                }
                if (intSelectedCnt > 0)
                {
                    // The comma is trimmed here only, inside the count check, so strIds is never
                    // cut when it is empty.
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    string HeaderVisible = "Y";
                    if (ChkWithAddress.Checked)
                    {
                        HeaderVisible = "Y";
                    }
                    else
                    {
                        HeaderVisible = "N";
                    }
                    ABM_6.Reports.Master.rptViewer objRptViewer = new rptViewer();
                    // The due-list report name is fixed, and cmbPrintList is not read in this
                    // method.
                    objRptViewer.ReportName = "rptAgentWiseDueList.rpt";
                    
                    string Headers = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                    objRptViewer.ReportPath = Program.oGlobal.RptPath;
                    
                    List<AmisysItem> objParameterList = new List<AmisysItem>();
                    objParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible));
                    objParameterList.Add(new AmisysItem("strIds1", 0, strIds));

                    objRptViewer.ParameterList = objParameterList;                    

                    objRptViewer.Show();

                    chkSelectAll.Checked = false;
                    for (int x = 0; x < dataGridView1.Rows.Count; x++)
                    {
                        dataGridView1[0, x].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        #region Agent Customer Summary

        /// <summary>
        /// Builds the agent summary or the agent customer list through the shared report table. It
        /// uses the same two passes as Print_AgentWiseOutstanding but covers every row except the
        /// last. The print-list text decides both the insert flag and the report file.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                // The title is read once, so the check inside the loop compares against a fixed
                // value.
                string prtPageTitle = cmbPrintList.Text.ToString();
                string strIds = "";
                int Cnt = 0;

                // As in the outstanding report, the table is cleared before either pass inserts.
                int r = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIds = "";
                // Both loops here stop before the last grid row, unlike
                // Print_AgentWiseOutstanding, which scans every row.
                int viscnt = dataGridView1.Rows.Count - 1;

                // The reference pass, and with it the "Agent Summary" rejection below, runs only
                // when chkShowreference is ticked.
                if (chkShowreference.Checked)
                {
                    for (int K = 0; K < viscnt; K++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, K].Value))
                        {
                            long Invid = 0;

                            if (dataGridView1[1, K].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[K].Visible)
                                {
                                    // In "Agent Summary" mode a reference row in the selection
                                    // aborts the whole print, even though the reference pass would
                                    // otherwise send it.
                                    if (prtPageTitle == "Agent Summary" && dataGridView1[5, K].Value != null && dataGridView1[5, K].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return;
                                    }

                                    Invid = long.Parse(dataGridView1["IM_Id", K].Value.ToString());
                                    strIds = strIds + Invid.ToString() + ",";
                                    Cnt++;
                                }
                            }
                        }
                    }
                    // At this point Cnt counts reference rows only, and it carries into the normal
                    // pass.
                    if (Cnt > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        r = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                        strIds = "";
                }


                // The reference ids are cleared from strIds, but Cnt keeps its value.
                strIds = "";
                for (int K = 0; K < viscnt; K++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, K].Value))
                    {
                        long Invid = 0;
                        if (dataGridView1[1, K].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[K].Visible)
                            {
                                Invid = long.Parse(dataGridView1["IM_Id", K].Value.ToString());
                                strIds = strIds + Invid.ToString() + ",";
                                Cnt++;
                            }
                        }
                    }
                }
                // If neither pass found a row, the message appears after the table has already
                // been cleared.
                if (Cnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    // "AgentWise CustList" passes "C" to the insert and picks AgentCustSummary.rpt
                    // below. Every other title passes "" and uses AgentSummary.rpt. The two
                    // choices must stay paired.
                    if (cmbPrintList.Text == "AgentWise CustList")
                        r = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "C");
                    else
                        r = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIds, "");
                    
                }
                else
                    strIds = "";


                ABM_6.Reports.Master.rptViewerCustomer objRptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                // The same title test as the insert above picks the report file.
                if (cmbPrintList.Text == "AgentWise CustList")
                    objRptViewerCustomer.ReportName = "AgentCustSummary.rpt";
                else
                    objRptViewerCustomer.ReportName = "AgentSummary.rpt";
                objRptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                objRptViewerCustomer.ParameterFieldCount = 3;
                // As with the outstanding report, the MacId in item[0] selects this machine's rows
                // from the report table.
                objRptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                objRptViewerCustomer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the agent summary or agent customer summary report, passing the ticked, visible
        /// non-reference rows as strIds1. The reference check loop runs only when reference rows
        /// are shown.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string prtPageTitle = cmbPrintList.Text.ToString();
                // The check loop stops before the last row.
                int iRecordCount = dataGridView1.Rows.Count - 1;

                if (chkShowreference.Checked)
                {
                    for (int x = 0; x < iRecordCount; x++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, x].Value))
                        {
                            if (dataGridView1.Rows[x].Visible)
                            {
                                // This check compares against "Agent summaryNew", a different
                                // string from the one used for the report choice below.
                                if (prtPageTitle == "Agent summaryNew" && dataGridView1[5, x].Value != null && dataGridView1[5, x].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intSelectedCnt = 0;
                // Sized like the other arrays in this form: one slot for each row except the last.
                long[] InvIdList = new long[iRecordCount];
                string strIds = "";

                // The collecting loop covers every row, including the last one that the array size
                // leaves out.
                for (int x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, x].Value))
                    {
                        long Invid = 0;
                        // Reference rows are left out silently, so a selection made only of them
                        // ends at the "select any record" message.
                        if (dataGridView1[1, x].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[x].Visible)
                            {
                                Invid = long.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                InvIdList[intSelectedCnt] = Invid;
                                strIds = strIds + Invid.ToString() + ",";
                                intSelectedCnt++;
                            }
                        }
                    }
                }
                if (intSelectedCnt > 0)
                {
                    // With the count above zero, at least one id and its comma are in strIds, so
                    // the trim leaves a non-empty list.
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    string HeaderVisible = "Y";
                    if (ChkWithAddress.Checked)
                    {
                        HeaderVisible = "Y";
                    }
                    else
                    {
                        HeaderVisible = "N";
                    }
                    ABM_6.Reports.Master.rptViewer objRptViewer = new rptViewer();
                    // Any title other than "Agent Summary" falls through to the customer summary
                    // report.
                    if (prtPageTitle == "Agent Summary")
                    {
                        objRptViewer.ReportName = "AgentSummary1.rpt";
                    
                    }
                    else
                        objRptViewer.ReportName = "AgentCustSummary1.rpt";
                    string Headers = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                    objRptViewer.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> objParameterList = new List<AmisysItem>();
                    objParameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible));
                    objParameterList.Add(new AmisysItem("strIds1", 0, strIds));
                   
                    objRptViewer.ParameterList = objParameterList;                    

                    objRptViewer.Show();

                    chkSelectAll.Checked = false;
                    for (int x = 0; x < dataGridView1.Rows.Count; x++)
                    {
                        dataGridView1[0, x].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion
        #region event
        /// <summary>
        /// Sets the period control to month-wise with all months before reloading, whichever way
        /// the box was toggled.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Toggling last-year data resets the period to all months before reloading.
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
        #endregion
        #region event
        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Reloads the grid whenever reference rows are turned on or off. The print methods read
        /// the same box to decide whether to run their reference pass.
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

        #region Inv
        /// <summary>
        /// Opens the transaction form for the invoice in the current row, passing its id, number,
        /// date, customer and amount.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The form is created before the last-row test, so it is built even when that test
                // returns.
                ABM_6.Forms.Invoice.frmTranaction objOrderTrn = new ABM_6.Forms.Invoice.frmTranaction();


                DataGridViewRow oRow = new DataGridViewRow();
                oRow = dataGridView1.CurrentRow;
                // A null CurrentRow throws here and ends in the catch.
                int rr = oRow.Index;
                // The last row is not an invoice, so double-clicking it does nothing.
                if (dataGridView1.Rows.Count - 1 == rr)
                    return;


                // IM_Id, IM_StrInvNo, IM_Date, CustName and IM_BillAmt must all be columns of the
                // bound data. A null value throws here and is caught below.
                long Cuid = Convert.ToInt64(dataGridView1["IM_Id", rr].Value.ToString());
                objOrderTrn.Id = Cuid;

                objOrderTrn.InvoiceNum = dataGridView1["IM_StrInvNo", rr].Value.ToString();
                // The date goes through its string form, so Convert.ToDateTime parses it back
                // using the current culture.
                objOrderTrn.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", rr].Value.ToString());
                objOrderTrn.AccName = dataGridView1["CustName", rr].Value.ToString();
                objOrderTrn.Amt = dataGridView1["IM_BillAmt", rr].Value.ToString(); ;
                // TableName tells the transaction form which table to use.
                objOrderTrn.TableName = "invoice_transaction";

                objOrderTrn.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks this list until the transaction form is closed.
                objOrderTrn.ShowDialog();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        #region alstagent
        /// <summary>
        /// Reloads the grid when the agent choice changes. btnGenerateComm_Click requires this same
        /// SelId to be non-zero.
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
        /// Sets where the agent list appears, its size, the company object, the section name and
        /// the account group before the list is shown.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                // The agent list pops up at a fixed offset from gbWork, so moving that group box
                // also moves the popup.
                alstagent.X_Axis = gbWork.Location.X + 430;
                // For a gbWork at 10,20 the list opens at 440,116, with a size of 420 by 350.
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                // GrpNo receives the agent group as text.
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion alstagent

    }
}
