/*
 * Shows a list of invoices in dataGridView1, bound to the DataTable dt, whose last grid row is
 * used as a totals row. Set_Color_CalculateTotal walks the data rows to fill DueDays, set a Flag
 * of C, P or F and color each row by payment state, then writes column sums from dt into the last
 * row and moves focus back. Update_FillGV and DELETE_Function change dt for the single invoice id
 * in GvId, sort it again by date and invoice number, rebind it and call Set_Color_CalculateTotal.
 * btnDelete_Click reads the Flag values and colors set there before it allows a delete.
 * Read_InvoiceData_ToPrint writes the checked invoices through the data layer and then prints or
 * previews a report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using ABM6_Invoice.Defination;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELList : Form
    {
        /// <summary>
        /// Grid row i is read together with dt.Rows[i], so this only works while the grid shows dt
        /// in its own row order, as set up by the rebinds below. The loop stops at Rows.Count - 1,
        /// so the last grid row is never colored here and is kept for the totals.
        /// </summary>
        public void Set_Color_CalculateTotal()   
        {
            try
            {
                for (int intCnt = 0; intCnt < dataGridView1.Rows.Count - 1; intCnt++)
                {
                    if (dataGridView1.Rows.Count - 1 != intCnt)
                    {
                        #region For Easy Invoice Deleted Cancel Date 31-10-2023
                        // A cancelled invoice first gets its IRN cell marked magenta with white
                        // text. The same test is run again after the status coloring, so the whole
                        // row ends up magenta whatever its payment state.
                        if (dt.Rows[intCnt]["IM_IsCancel"] != null && dt.Rows[intCnt]["IM_IsCancel"].ToString() != "")
                        {
                            if (Convert.ToBoolean(dt.Rows[intCnt]["IM_IsCancel"].ToString()))
                            {
                                if (dataGridView1.Columns.Contains("IM_EInvoiceIRN"))
                                {
                                    dataGridView1.Rows[intCnt].Cells["IM_EInvoiceIRN"].Style.BackColor = Color.MediumVioletRed;
                                    dataGridView1.Rows[intCnt].Cells["IM_EInvoiceIRN"].Style.ForeColor = Color.White;
                                }
                            }
                        }
                        #endregion

                        // Each row has its own try, so a bad value in one row is logged with its
                        // row index and the loop goes on with the next row.
                        try
                        {
                        // For an unpaid balance, DueDays counts days from the invoice date to now.
                        // With payment days, only the days past that allowance are counted.
                        // Example: an invoice 40 days old with 30 payment days gives 10, and one
                        // 25 days old gives 0. Without payment days, the first case gives 40.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", intCnt].Value.ToString()) != 0)
                        {
                            // TimeSpan.Days keeps whole days only, and DateTime.Now includes the
                            // time of day, so an invoice dated today gives 0.
                            TimeSpan  t = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", intCnt].Value.ToString());
                            int Dd =0;
                            if (chkWithPymtDays.Checked)
                            {
                                #region To Add Payment Days in Due days.  Date 26-09-2018
                                if (t.Days > int.Parse(dataGridView1["IM_PymtDays", intCnt].Value.ToString()))
                                {
                                    Dd = (t.Days - int.Parse(dataGridView1["IM_PymtDays", intCnt].Value.ToString()));
                                }
                                #endregion
                            }
                            else
                            {
                                Dd = t.Days;
                            }
                            dataGridView1["DueDays", intCnt].Value = Dd.ToString();
                        }
                        else
                        {
                            // With nothing pending, DueDays becomes the days between the receipt
                            // date and the invoice date. This happens only when an amount was
                            // received and R_Date is filled in; otherwise the cell keeps whatever
                            // value it had.
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", intCnt].Value.ToString()) > 0 && dataGridView1["R_Date", intCnt].Value != null && dataGridView1["R_Date", intCnt].Value.ToString()!= "")
                            {
                                TimeSpan  t = Convert.ToDateTime(dataGridView1["R_Date", intCnt].Value.ToString()) - Convert.ToDateTime(dataGridView1["IM_Date", intCnt].Value.ToString());
                                // This branch stores an int, while the pending branch above stores
                                // a string.
                                dataGridView1["DueDays", intCnt].Value = (int)t.Days;
                            }
                        }

                        #region Coloring Selected Invoices (To identify which Invoices are not yet Paid, Short Paid)
                        // The first matching test wins. Nothing pending or a Cash invoice gives
                        // Flag C in green. A short-paid amount or any received amount gives P in
                        // blue. Anything else is fresh, F in pink. btnDelete_Click and
                        // Get_Selected_PaidInvoices read this Flag later.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", intCnt].Value.ToString()) <= 0)
                        {
                            dataGridView1.Rows[intCnt].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", intCnt].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", intCnt].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[intCnt].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", intCnt].Value = "C";
                        }
                        else if (Convert.ToDouble(dataGridView1["SRAmt", intCnt].Value.ToString()) > 0) //To Short Paid
                        {
                            dataGridView1.Rows[intCnt].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", intCnt].Value = "P";
                        }
                        else if (Convert.ToDouble(dataGridView1["RcvdAmount", intCnt].Value.ToString()) > 0) //To Short Paid
                        {
                            dataGridView1.Rows[intCnt].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", intCnt].Value = "P";
                        }
                        else if (Convert.ToDouble(dataGridView1["SRAmt", intCnt].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[intCnt].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", intCnt].Value = "P";
                        }
                        else //Nothing .. Fresh    
                        {
                            dataGridView1.Rows[intCnt].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", intCnt].Value = "F";
                        }

                        // IM_RMClear equal to "T" overrides the status above: the row is set to C
                        // and colored sea green, whatever its amounts.
                        if (dataGridView1["IM_RMClear", intCnt].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[intCnt].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", intCnt].Value = "C";
                        }


                        #region For Easy Invoice Deleted Cancel Date 31-10-2023
                        // This runs after the status coloring, so a cancelled invoice's magenta
                        // row color replaces the green, blue or pink set above.
                        if (dt.Rows[intCnt]["IM_IsCancel"] != null && dt.Rows[intCnt]["IM_IsCancel"].ToString() != "")
                        {
                            if (Convert.ToBoolean(dt.Rows[intCnt]["IM_IsCancel"].ToString()))
                            {
                                if (dataGridView1.Columns.Contains("IM_EInvoiceIRN"))
                                {
                                    dataGridView1.Rows[intCnt].DefaultCellStyle.BackColor = Color.MediumVioletRed;
                                    dataGridView1.Rows[intCnt].DefaultCellStyle.ForeColor = Color.White;
                                }
                            }
                        }
                        #endregion

                        // When both the acknowledgement number and the IRN are present, the cell
                        // at position 3 turns cyan. The cell is chosen by position, so changing
                        // the column order moves this mark.
                        if (dt.Rows[intCnt]["IM_EInvoiceAckNo"].ToString().Length > 0 &&
                            dt.Rows[intCnt]["IM_EInvoiceIRN"].ToString().Length > 0)
                        {
                            dataGridView1.Rows[intCnt].Cells[3].Style.BackColor = Color.Cyan;
                        }
                        #endregion Coloring Selected Invoices

                        //To Highlight the Short paid Invoices
                        if (Convert.ToDouble(dataGridView1["SRAmt", intCnt].Value.ToString()) > 0)
                        {
                            // A short-paid row gets its first eight cells in dark blue with white
                            // text. This also replaces the cyan on cell 3.
                            dataGridView1.Rows[intCnt].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intCnt].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intCnt].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intCnt].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intCnt].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intCnt].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intCnt].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intCnt].Cells[7].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intCnt].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[intCnt].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[intCnt].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[intCnt].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[intCnt].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[intCnt].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[intCnt].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[intCnt].Cells[7].Style.ForeColor = Color.White;
                        }
                        //To Highlight the Commissioned Agent Name Invoices
                        if (Convert.ToInt64(dataGridView1["AgentCommId", intCnt].Value.ToString()) > 0)
                        {
                            // Get_Selected_PaidInvoices checks for this exact YellowGreen color to
                            // detect a generated agent commission, so the two must stay the same.
                            dataGridView1["AgentName", intCnt].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception Ex)
                        {
                            // The row index is logged so the failing row can be found, and the
                            // loop then goes on.
                            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :  Row " + intCnt + " : " + Ex.Message + " Source : " + Ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                        #region For Simple  Past Year Bill Highlight
                        // This runs outside the per-row try, so an exception here goes to the
                        // outer handler, which ends the loop and skips all totals. Rows from a
                        // year other than Program.CurrentYear get their first four cells in light
                        // yellow with black text, replacing the white text of a short-paid row.
                        // btnDelete_Click checks the color of cell 1 to refuse deleting such rows.
                        if (dataGridView1["IM_Year", intCnt].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, intCnt].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, intCnt].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, intCnt].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, intCnt].Style.BackColor = Color.LightYellow;

                            //To Change the Pink Highlight into black font color only when invoice is only Past.
                            dataGridView1.Rows[intCnt].Cells[0].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[intCnt].Cells[1].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[intCnt].Cells[2].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[intCnt].Cells[3].Style.ForeColor = Color.Black;
                        }
                        #endregion
                    }
                }

                // Compute with an empty filter sums the column over every row of dt. It returns
                // DBNull when there are no rows or only nulls; that prints as "", so the total
                // cell is left untouched. Each sum is computed twice, once to test it and once to
                // store it.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value =
                        dt.Compute("Sum(IM_GTotalAmt01)", "");
                }
                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value =
                        dt.Compute("Sum(IM_GDiscAmt)", "");
                }
                if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                {
                    dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value =
                        dt.Compute("Sum(IM_GTaxable)", "");
                }

                if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value =
                        dt.Compute("Sum(IM_GCGST)", "");
                }

                if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value =
                        dt.Compute("Sum(IM_GSGST)", "");
                }
                if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value =
                        dt.Compute("Sum(IM_GIGST)", "");
                }
                if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "")
                {
                    dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value =
                        dt.Compute("Sum(IM_GST)", "");
                }
                //To Add TCS Value..
                if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                {
                    // Only TcsAmt, Pcs, IM_PCS and IM_MTRS check that the grid column exists. For
                    // the other totals, the grid is expected to have a column with the same name
                    // as the dt column.
                    if (dataGridView1.Columns.Contains("TcsAmt"))
                    {
                        dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value =
                            dt.Compute("Sum(TcsAmt)", "");
                    }
                }
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value =
                        dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value =
                        dt.Compute("Sum(RcvdAmount)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value =
                        dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "")
                {
                    dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value =
                        dt.Compute("Sum(SRAmt)", "");
                }

                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("Pcs"))
                    {
                        dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value =
                            dt.Compute("Sum(Pcs)", "");
                    }
                }
                if (dt.Compute("Sum(IM_PCS)", "") != null && dt.Compute("Sum(IM_PCS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_PCS"))
                    {
                        dataGridView1["IM_PCS", dataGridView1.Rows.Count - 1].Value =
                            dt.Compute("Sum(IM_PCS)", "");
                    }
                }
                if (dt.Compute("Sum(IM_MTRS)", "") != null && dt.Compute("Sum(IM_MTRS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_MTRS"))
                    {
                        dataGridView1["IM_MTRS", dataGridView1.Rows.Count - 1].Value =
                            dt.Compute("Sum(IM_MTRS)", "");
                    }
                }
                dataGridView1.Focus();
                // The totals row takes its colors from program-wide settings rather than from any
                // payment state.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor; 
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                //To move the Focus to the row which is Updated or Inserted
                if (intRow >= 0)
                {
                    // After an update, the edited invoice may sit at a new index once dt is sorted
                    // again, so its row is found by IM_Id. dr[0] requires that the id is still in
                    // dt. Without a GvId, as after a delete, the saved intRow index is used
                    // directly and then reset to -1. The GvId path does not reset intRow.
                    if (GvId > 0)
                    {
                        DataRow[] dr = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(dr[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the invoice in GvId again with the current filter. If it is returned, the old row
        /// in dt is replaced; ImportRow adds the new one at the end, and the sort below puts it
        /// back in order. If nothing is returned, the old row stays as it was. The Select needs
        /// GvId to be in dt already, or dr[0] throws.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtSelect = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtSelect, ObjInvoiceFilter, GvId);
            if (dtSelect.Rows.Count > 0)
            {
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int intRowIndex = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(intRowIndex);
                dt.ImportRow(dtSelect.Rows[0]);
            }

            // DataView.ToTable produces a new sorted DataTable, which replaces dt. It must be
            // bound again so that grid row i matches dt.Rows[i] for Set_Color_CalculateTotal.
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// The invoice is deleted in the database first and the success message is shown before the
        /// local row is removed. If a later step fails, the database delete has already taken place
        /// and only the error is shown.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                #region For Easy Invoice Update Digiinvoice is NEW or CANCEL Date 03-11-2023 (S)
                // Deletes the invoice in GvId through the data layer, with the second argument
                // passed as false.
                Program.ObjInvoiceDL.DeleteInvoice(GvId,false);
                #endregion For Easy Invoice Update Digiinvoice is NEW or CANCEL Date 03-11-2023 (E)

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                

                // The Select throws at dr[0] if GvId is not in dt. The remaining rows are then
                // sorted and bound again, as in Update_FillGV.
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int intRowIndex = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(intRowIndex);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before the recolor, so Set_Color_CalculateTotal puts focus back
                // at the saved intRow index. That index now holds the row that followed the
                // deleted one.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Gets a single invoice id in GvId, then runs a series of checks where any failure returns
        /// without deleting, and only then asks for confirmation. When CurrentRowFlag is "T", the
        /// selection comes from the checkboxes; otherwise it comes from the current row.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    int intSelRows = 0;
                    Get_Selected_Invoices(ref intSelRows, ref GvId);
                    // No checked rows, or more than one, is rejected. All checkboxes in column 0
                    // are cleared so the user can start the selection again.
                    if (intSelRows > 1 || intSelRows ==0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = false;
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
                    else
                    {
                        // The last grid row is the totals row and has no invoice, so choosing it
                        // does nothing.
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // Light yellow on cell 1 is the past-year mark set by Set_Color_CalculateTotal.
                // Invoices from another year are therefore refused by their color, not by a test
                // on the data.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A credit invoice with a bill amount that is paid (C) or partly paid (P) cannot
                // be deleted. Example: a credit bill with 500 received has Flag P and is refused,
                // while a fresh F bill or a Cash bill goes on to the next checks.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" ||
                         dataGridView1["Flag", intRow].Value.ToString() == "P") &&
                        dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }

                #region For Easy Invoice - Add Password Const is Updated Easy Invoice  Date 03-11-2023 (S)
                // This check runs only when the company INI switch is "T"; its default is "F". An
                // invoice with an IRN then needs the cancel password from the same INI file. A
                // wrong entry returns with no further message.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "EInvoiceDeleteValidation", "F") == "T")
                {
                    if (dataGridView1.Columns.Contains("IM_EInvoiceIRN"))
                    {
                        if (dataGridView1["IM_EInvoiceIRN", intRow].Value != null && dataGridView1["IM_EInvoiceIRN", intRow].Value.ToString() != "")
                        {
                            LogMessage = "User can not delete this record as EInvoice generated. Please entry password to continue";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                            Account.frmPassword frm = new Account.frmPassword();
                            frm.ShowDialog();
                            string strEnteredPassword = frm.StrPassword;
                            // The dialog is disposed as soon as the entered text has been read.
                            frm.Dispose();
                            if (strEnteredPassword != INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CancelEInvoicePassword", ""))
                            {
                                return;
                            }
                        }
                    }
                }
                #endregion For Easy Invoice - Add Password Const is Updated Easy Invoice  Date 03-11-2023 (E)
                

                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // A true result from the data layer means the invoice is in use and must not be
                // deleted.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                #region GST Validation //If Invoice is Done in GST then Delete is not allowed
                // True here means the invoice belongs to GST. It cannot be deleted from this list,
                // and the user is sent to the invoice list instead.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Result)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                #endregion GST Validation
                // The invoice number is shown in the confirmation message so the user can check
                // which record will be deleted.
                string f_w = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                switch (
                    MessageBox.Show(
                        "Are You sure want to delete This Invoice No : " + f_w + " Record", "Confirmation Delete",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Only Yes calls DELETE_Function. No is just logged.
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                                                        "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared whatever the answer, so a later recolor does not look for this
                // id.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                             " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// PrintFlag picks the report. The values handled here are "Invoice", "Challan", "Packing
        /// Slip", "Transport" and "InvoiceList". The checked rows are collected, the report table
        /// is cleared once, each invoice is written through the data layer, and the chosen report
        /// is then printed or previewed.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int intRowIndex = dataGridView1.Rows.Count;

                string strSnglDbl = "";
                string rptname = "";
                List<long> lstSelectedIMId = new List<long>();


                DataGridViewRow dgvRow = new DataGridViewRow();

                // If there is no current row, Index throws and the outer handler shows the error;
                // nothing is printed.
                dgvRow = dataGridView1.CurrentRow;
                intRow = dgvRow.Index;  



                // Any checked row whose column 5 is "reference" or null stops the whole print,
                // even if other rows are valid.
                for (int i = 0; i < intRowIndex; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        //To Read the Reference Invoice Select then should not allow print
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                            {
                                lstSelectedIMId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                            }
                            else
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                                return;
                            }
                    }
                }

                // Nothing checked means nothing is written or cleared, and the user is asked to
                // select a record.
                if (lstSelectedIMId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    return;
                }

                
                int NoOfReportCopy = lstSelectedIMId.Count;
                
                int del_rslt = 0;

                #region Delete Invoice Report Table Data for Print

                // The report table is cleared once before the loop, and each selected invoice is
                // then added by Print or Print_InvoiceList.
                del_rslt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                #endregion Delete Invoice Report Table Data for Print

                // When the INI option is "T", Invoice printing opens a dialog that sets the copy
                // type and report name through Program.oGlobal. If both come back empty, the print
                // is cancelled. All other flags print as "Original".
                strSnglDbl = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strSnglDbl.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceType frm = new Invoice.frmInvoiceType();
                        frm.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        rptname = Program.oGlobal.ReportName;
                        if (Originaldup == "" && rptname == "")
                        {
                            return;
                        }
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char ChkWithAddressCheck = 'T';


                for (int i = 0; i < NoOfReportCopy; i++)
                {
                    #region To Take Report for Each IM Id selected

                    long lngImId = Convert.ToInt64(lstSelectedIMId[i].ToString());

                    #region Get Invoice via IMId           
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(lngImId);
                    #endregion  Get Invoice via IMId

                    // A Challan or Packing Slip printed without rates stores the text "False" in
                    // Remarks3 for that invoice object.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            objInvoice.Remarks3__IM_Remarks3 = false.ToString();
                        }
                    }

                    // The address checkbox is passed to the data layer as 'Y' or 'N'.
                    if (ChkWithAddress.Checked) { ChkWithAddressCheck = 'Y'; } else { ChkWithAddressCheck = 'N'; }
                    // InvoiceList writes rows through Print_InvoiceList, and every other flag goes
                    // through Print.
                    if (PrintFlag == "InvoiceList")
                    {
                        del_rslt = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, ChkWithAddressCheck, PrintFlag);
                    }
                    else
                    {
                        del_rslt = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, ChkWithAddressCheck, PrintFlag);

                    }
                    #endregion To Take Report for Each IM Id selected
                }


                if (NoOfReportCopy == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    return;
                }

                if (NoOfReportCopy != 0)
                {
                    // The report file follows PrintFlag, and Packing Slip uses the same report as
                    // Challan. For Invoice, the name comes from the type dialog; if that dialog
                    // was not shown, rptname is still empty.
                    rptViewerCustomer frmRptCustomer = new rptViewerCustomer();

                    if (PrintFlag == "Challan")
                    {
                        frmRptCustomer.ReportName = "ChallanNew.rpt";
                        rptname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmRptCustomer.ReportName = "Transport.rpt";
                        rptname = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frmRptCustomer.ReportName = "InvoiceList.rpt";
                        rptname = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmRptCustomer.ReportName = "ChallanNew.rpt";
                        rptname = "ChallanNew.rpt";
                    }
                    else
                    {
                        frmRptCustomer.ReportName = rptname.ToString();
                    }
                    frmRptCustomer.ReportPath = Program.oGlobal.RptPath;
                    // The report is given three parameters. Only value[0] is set here, to MacId,
                    // for both direct printing and preview.
                    frmRptCustomer.ParameterFieldCount = 3;
                    string[] value = new string[10];
                    value[0] = Program.oGlobal.MacId.ToString();
                    // Without preview, the report goes straight to the printer through the static
                    // helper. With preview, the viewer form is shown with MacId as its first item.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 3, value);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frmRptCustomer.item[0] = Program.oGlobal.MacId.ToString();
                        frmRptCustomer.Show();
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                             " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of IM_Id values from rows that are both checked and
        /// visible, and returns the count through intSelRecs. Example: checked rows with ids 12, 15
        /// and 20 give "12,15,20" and a count of 3. No selection gives "", and an error gives null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intRowIndex = dataGridView1.Rows.Count;
                string strPrintID = "";
                intSelRecs = 0;
                for (int i = 0; i < intRowIndex; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long StrIMId = 0;

                        if (dataGridView1.Rows[i].Visible)
                        {
                            StrIMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strPrintID = strPrintID + StrIMId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }

                    }
                }
                if (intSelRecs > 0)
                {
                    // Each id is added with a trailing comma, so only the final one is cut off
                    // here.
                    strPrintID = strPrintID.Substring(0, strPrintID.Length - 1);
                }
                else
                {
                    strPrintID = "";
                }
                return strPrintID;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                             " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Same list and count as Get_Selected_Invoices. Result becomes true if any selected row is
        /// not fully paid (Flag not C) or has the YellowGreen agent-commission mark. Result is
        /// never set to false here, so the caller must start it at false. Example: Flags C, C, P
        /// give true.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int intRowIndex = dataGridView1.Rows.Count;
                string strPrintID = "";
                intSelRecs = 0;
                for (int i = 0; i < intRowIndex; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long StrIMId = 0;

                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1["Flag", i].Value.ToString() != "C" ||
                                dataGridView1["AgentName", i].Style.BackColor ==
                                Color.YellowGreen)
                            {
                                Result = true;
                            }
                            StrIMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strPrintID = strPrintID + StrIMId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }

                    }
                }
                if (intSelRecs > 0)
                {
                    strPrintID = strPrintID.Substring(0, strPrintID.Length - 1);
                }
                else
                {
                    strPrintID = "";
                }
                return strPrintID;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                             " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// The handler body is empty, so a click does nothing and the catch never runs.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                             " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the Transport report, then clears Select All and every row checkbox. The clearing
        /// runs even when the print returned early after a message.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");

                int intRowIndex = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRowIndex; i++)
                {
                    dataGridView1[0, i].Value = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                             " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Loads the grid again using the current filter.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                             " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The first entry, "User" with id 0, stands for no particular user and is shown as the
        /// starting text. After it come all entries of Program.lstUser, each with its name and id.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();

                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                             " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
