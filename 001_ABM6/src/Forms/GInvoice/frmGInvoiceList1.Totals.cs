/*
 * Lists GST invoices in a grid bound to a DataTable, colours each row by payment state, and writes
 * column sums into the grid's last row, which serves as a totals row. Loading goes through FillGV
 * or Update_FillGV and then Set_Color_CalculateTotal. The edit, delete and print handlers read the
 * selected row and rely on the colours and the Flag column that this pass leaves behind. The
 * fields dt, GvId and intRow are shared. Handlers set GvId and intRow, DELETE_Function and
 * Update_FillGV replace dt and rebind it, and the colour pass uses GvId and intRow to put the
 * cursor back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceList1 : Form
    {
        /// <summary>
        /// Opens the selected invoice in frmGInvoiceNew for editing after a chain of checks, each
        /// of which returns early with a message: exactly one record chosen, not an other-year row,
        /// no agent commission, a confirmation if the invoice layer reports a receipt, and not
        /// flagged by the GST check.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int RecordSelected = 0;

                // When CurrentRowFlag is "T" the record comes from the ticked checkboxes in column
                // 0; otherwise it comes from the row under the cursor.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // RecordSelected and GvId are passed by ref so the call can hand back both the
                    // number of ticked rows and the id to work on.
                    Get_Selected_Invoices(ref RecordSelected, ref GvId);

                    // Zero ticks and several ticks are refused alike; every tick is then cleared
                    // so the user starts the selection again.
                    if (RecordSelected > 1 || RecordSelected == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Puts the cursor back on column 0 of the row that was current, so
                        // keyboard focus stays where the user was.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    // No current row means there is nothing to edit, so the handler quietly
                    // returns.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last grid row holds column totals rather than an invoice, so putting the
                    // cursor there does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // GvId comes from the IM_Id column of the current row; a blank or
                        // non-numeric value throws here and ends in the catch block below.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

               // Set_Color_CalculateTotal paints cells 0 to 3 LightYellow for rows whose IM_Year
               // differs from Program.CurrentYear, so this test blocks editing of other-year
               // invoices; the colours are compared through their ToString text.
               if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

               // A positive AgentCommId blocks editing; Set_Color_CalculateTotal marks the
               // AgentName cell of such rows YellowGreen so the user can see which ones these are.
               if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {

                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A true result only warns: the user may still go on by answering Yes.
                bool Flag = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Flag == true)
                {
                    System.Windows.Forms.DialogResult chkstatus = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record"
                                                                , "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (chkstatus == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

                // A true result from the GST check always stops here, with the message pointing
                // the user to the other invoice list.
                Flag = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Flag == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvoiceNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvoiceNo);

                // The editor gets SaveFlag "Edit", Flag "N" and the id before Show, and its
                // controls are filled from the id only after it is shown as an MDI child of this
                // form's parent.
                frmGInvoiceNew frmDO = new frmGInvoiceNew();
                frmDO.SaveFlag = "Edit";
                frmDO.Flag = "N";
                frmDO.GvId = Convert.ToInt64(GvId.ToString());
                frmDO.MdiParent = this.MdiParent;
                frmDO.Show();
                frmDO.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // The error text carries form name, method name, exception message and source; it
                // is shown to the user and written to the exception log, and the handler then
                // returns without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form; any exception from closing is shown and logged in the same format as
        /// the other handlers.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the whole list for the given filter into a fresh DataTable, binds it to the
        /// grid, then recolours and recomputes totals.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new System.Data.DataTable();
                // The last argument is 0 here, while Update_FillGV passes the current GvId and
                // treats the first returned row as the refreshed copy of one invoice.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                // Must follow the binding, because the colour pass reads and writes grid cells and
                // the totals come from the new dt.
                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Walks the invoice rows of the grid, fills DueDays, sets a back colour and a Flag code of
        /// "C", "P" or "F", then writes column sums from dt into the last grid row and restores the
        /// cursor. Each row has its own try, so one bad row is logged and the rest still run.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // Stops one short of Rows.Count because the final grid row is the totals row and
                // has no invoice data.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        try
                        {
                        // With money still pending, DueDays counts days since the invoice date.
                        // Example: an invoice 40 days old with IM_PymtDays 30 gives 10 when
                        // chkWithPymtDays is ticked and 40 when it is not; a 20-day-old invoice
                        // with 30 payment days gives 0 when ticked.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            TimeSpan ts = System.DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());

                            int Daysdiff = 0;

                            // Only days beyond the payment terms count; Daysdiff stays 0 while the
                            // invoice is still within its terms.
                            if (chkWithPymtDays.Checked)
                            {
                                if (ts.Days > (int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString())))
                                {
                                    Daysdiff = ts.Days - (int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()));
                                }
                            }
                            else
                            {
                                // ts.Days is whole days, so an invoice dated today gives 0.
                                Daysdiff = ts.Days;
                            }
                            dataGridView1["DueDays", i].Value = Daysdiff.ToString();
                        }
                        else
                        {
                            // A settled invoice gets the days from invoice date to receipt date
                            // instead, but only if something was received and R_Date is present;
                            // otherwise DueDays is left as loaded. Example: invoiced on the 1st
                            // and received on the 16th of the same month gives 15.
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0 && dataGridView1["R_Date", i].Value != null && dataGridView1["R_Date", i].Value.ToString() != "")
                            {
                                TimeSpan ts = System.Convert.ToDateTime(dataGridView1["R_Date", i].Value.ToString()) - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                                dataGridView1["DueDays", i].Value = ts.Days;
                            }
                        }

                        // Branch order decides the flag: nothing pending, or a Cash invoice, gives
                        // "C" in LightGreen; a positive SRAmt or a receipt gives "P" in LightBlue;
                        // anything else gives "F" in LightPink. btnDelete_Click reads this Flag
                        // when deciding whether deletion is allowed.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", i].Value = "P";
                        }
                        else if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0 )
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", i].Value = "P";
                        }
                        else if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", i].Value = "P";
                        }
                        else
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", i].Value = "F";
                        }

                        // IM_RMClear "T" overrides whatever the chain above chose, giving
                        // LightSeaGreen and flag "C".
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }

                        // Rows with a positive SRAmt also get their first eight cells in dark blue
                        // with white text; a cell's own style takes precedence over the row
                        // default colour set above.
                        if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;

                        }
                        else
                        {
                        }
                        // Marks only the AgentName cell, matching the agent-commission block in
                        // the edit and delete handlers.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen ;

                        }
                        }
                        catch (Exception Ex)
                        {
                            // The row index is included in the log; a bad value in one row leaves
                            // that row's colour or DueDays partly set while later rows still run.
                            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + Ex.Message + " Source : " + Ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                        // Sits outside the per-row try, so the year check runs even when that
                        // row's colouring failed. Its LightYellow on cells 0 to 3 is the marker
                        // the edit and delete handlers test on cell 1, and black text replaces the
                        // white set for SRAmt rows on those four cells.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;

                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.Black;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.Black;
                        }
                    }

                }

                #region "Compute Column Total"
                // Compute sums over every row of dt with an empty filter; when the column has no
                // non-null values it returns DBNull, whose text is empty, so the totals cell is
                // left alone. Each sum is computed up to three times.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    // Totals go into the last grid row, not into dt, so they never count towards
                    // the sums themselves.
                    dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }

                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }

                if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                {
                    dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                }
                
                
                if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                }

                if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                }

                if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                }

                if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "")
                {
                    dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                }
                if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                {
                    // TcsAmt, Pcs, IM_PCS and IM_MTRS may be absent from the grid, so writing
                    // their totals is guarded by Columns.Contains.
                    if (dataGridView1.Columns.Contains("TcsAmt"))
                    {
                        dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                    }
                }
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }

                if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
                }

                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }

                if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "")
                {
                    dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
                }

                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("Pcs"))
                    {
                        dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                    }
                }

                if (dt.Compute("Sum(IM_PCS)", "") != null && dt.Compute("Sum(IM_PCS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_PCS"))
                    {
                        dataGridView1["IM_PCS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PCS)", "");
                    }
                }
                if (dt.Compute("Sum(IM_MTRS)", "") != null && dt.Compute("Sum(IM_MTRS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_MTRS"))
                    {
                        dataGridView1["IM_MTRS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_MTRS)", "");
                    }
                }
                #endregion

                // Focus comes first, so setting CurrentCell below moves the visible cursor.
                dataGridView1.Focus();

                // The totals row gets its own colours from Program settings; this is done after
                // the loop, which never touches that row.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // Restores the cursor. With a GvId the row is found again by IM_Id in dt, whose
                // row order is the grid order because the grid is bound to dt; with GvId 0 the
                // cursor goes to intRow and intRow is reset to -1. Example: after DELETE_Function
                // sets GvId to 0 with intRow 4, the cursor lands on whatever row now sits at index
                // 4.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        // If no row in dt has this IM_Id, row[0] throws and the catch below only
                        // logs it.
                        DataRow[] row = dt.Select("IM_Id = " + GvId.ToString());

                        intRow = dt.Rows.IndexOf(row[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes one invoice after it was saved: reads just the row for GvId, swaps it into dt,
        /// re-sorts and rebinds, then recolours and recomputes totals. There is no try here, so
        /// exceptions go to the caller.
        /// </summary>
        public void Update_FillGV()
        {
            System.Data.DataTable dtNew = new System.Data.DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtNew, ObjInvoiceFilter, GvId);
            DataRow[] row; int index;

            if (dtNew.Rows.Count > 0)
            {
                // The old copy is looked up by IM_Id as a quoted value; if dtNew came back empty,
                // dt is left unchanged and only the sort and rebind happen.
                row = dt.Select("IM_Id='" + GvId + "'");
                index = dt.Rows.IndexOf(row[0]);
                dt.Rows.RemoveAt(index);
                // ImportRow appends at the end, which is why the sort below is needed to put the
                // updated invoice back in date order.
                dt.ImportRow(dtNew.Rows[0]);
            }

            DataView dv = new DataView(dt);
            // Sorts by invoice date, then invoice number; ToTable returns a new table in that
            // order, so dt now refers to a new object and grid row indexes match dt row indexes.
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;

            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Deletes the invoice in GvId through the invoice layer, then removes the same row from dt
        /// locally instead of reloading the list, re-sorts, rebinds and recolours.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The success message is shown only if this call returns without an exception; a
                // failure skips all local changes and goes to the catch.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // Removing the row locally keeps the grid in step with the database without a new
                // query.
                DataRow[] row = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(row[0]);
                dt.Rows.RemoveAt(index);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                // GvId is cleared before recolouring so Set_Color_CalculateTotal places the cursor
                // by intRow rather than searching for the deleted id.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes one invoice after the same selection and other-year checks as editing, plus
        /// further rules. A paid or partly paid credit invoice, an agent commission or either
        /// invoice-layer validation refuses the delete, and the user must then confirm.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int RecordSelected = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref RecordSelected, ref GvId);

                    if (RecordSelected > 1 || RecordSelected == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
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
                

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // Uses the Flag set by Set_Color_CalculateTotal. Example: a credit invoice with a
                // receipt has Flag "P" and is refused; a Cash invoice with Flag "C" passes; an
                // invoice with IM_BillAmt 0 skips this test.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P") && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }

                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // Unlike the edit path, a true result here refuses outright with no option to
                // continue.
                bool Flag = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());

                if (Flag == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                Flag = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Flag == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvoiceNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                // Only Yes reaches DELETE_Function; No is only logged.
                DialogResult DResult = MessageBox.Show("Are You sure want to delete This Invoice No : "
                        + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (DResult)
                {

                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared whichever answer was given, so the next action must pick its
                // record again.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices by passing each one to the invoice layer's print call, then
        /// opens or directly prints a report chosen from PrintFlag. The PrintFlag values tested
        /// here are "Invoice", "Challan", "Packing Slip", "Transport" and "InvoiceList".
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int TotCount = dataGridView1.Rows.Count;
                string InvTypeFlag = "";
                string ReportName = "";
                List<long> in_id = new List<long>();
                DataGridViewRow roww = new DataGridViewRow();

                // Records the current row in intRow; with no current row this throws and the catch
                // reports it.
                roww = dataGridView1.CurrentRow;
                intRow = roww.Index;

                for (int i = 0; i < TotCount; i++)
                {
                    // Column 0 is the tick box; a ticked row whose column 5 is null or holds
                    // "reference" aborts the whole print, not only that row.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            in_id.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                if (in_id.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int N = in_id.Count;
                // Runs once, before any of the per-invoice print calls below.
                int i1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice o1 = new ABM6_Invoice.Defination.Invoice();
                char WithAdd = 'T';

                // Only the value "T" for InvTypeOption in the company INI file brings up the
                // invoice-type dialog for an "Invoice" print.
                InvTypeFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (InvTypeFlag.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceType frmInvoiceType = new Forms.Invoice.frmInvoiceType();
                        frmInvoiceType.ShowDialog();

                        // The dialog reports its choice through Program.oGlobal; both InvoiceType
                        // and ReportName empty is taken as a cancel, and nothing is printed.
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;
                        if (Originaldup == "" && ReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {

                    }
                }
                else
                {
                    // Every print other than "Invoice" uses "Original" as the copy type; for
                    // "Invoice" without the dialog, Originaldup keeps its earlier value and
                    // ReportName stays "".
                    Originaldup = "Original";
                }

                // Each ticked id is read again from the invoice layer and passed to the print
                // call, in the order the rows appear in the grid.
                for (int i = 0; i < N; i++)
                {
                    long InId = System.Convert.ToInt64(in_id[i].ToString());

                    o1 = Program.ObjInvoiceDL.Read_InvoiceNew(InId);

                    // Without chkwithRate, challans and packing slips get Remarks3__IM_Remarks3
                    // set to "False" on the invoice object before it is printed.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                            o1.Remarks3__IM_Remarks3 = "False";
                    }
                    // WithAdd is 'Y' or 'N' from the address checkbox and is set again for each
                    // invoice, so its starting 'T' is never passed on.
                    if (ChkWithAddress.Checked == true)
                        WithAdd = 'Y';
                    else
                        WithAdd = 'N';

                    // "InvoiceList" goes through Print_InvoiceList; every other PrintFlag uses
                    // Print with the same arguments.
                    if (PrintFlag == "InvoiceList")
                    {
                        int i2 = Program.ObjInvoiceDL.Print_InvoiceList(o1, Originaldup, WithAdd, PrintFlag);
                    }
                    else
                    {
                        int i2 = Program.ObjInvoiceDL.Print(o1, Originaldup, WithAdd, PrintFlag);
                    }
                }

                if (N == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (N != 0)
                {
                    rptViewerCustomer frm = new rptViewerCustomer();
                    // Challan and Packing Slip share ChallanNew.rpt; for Invoice the file name is
                    // whatever the type dialog returned.
                    if (PrintFlag == "Challan")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frm.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        frm.ReportName = ReportName.ToString();
                    }
                    // The report takes three parameter fields; item has room for ten, but only
                    // item[0], Program.oGlobal.MacId, is set.
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    // Without preview, the report goes straight to the printer through a static
                    // call and frm is never shown.
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frm.item[0] = Program.oGlobal.MacId.ToString();
                        frm.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id of every ticked and visible row as a comma list and counts them in
        /// intSelRecs. Example: ticks on ids 12 and 15 build "12,15,", and the trailing comma is
        /// cut to give "12,15" with intSelRecs 2; no ticks give "" and 0. On an exception it shows
        /// and logs the error and returns null, with intSelRecs holding the rows counted before the
        /// failure.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int TotCount = dataGridView1.Rows.Count;
                string IM_ID = "";
                intSelRecs = 0;
                for (int i = 0; i < TotCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long ImId = 0;
                        // Ticked rows that are hidden are left out of both the list and the count.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            ImId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IM_ID = IM_ID + ImId.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs > 0)
                {

                    IM_ID = IM_ID.Substring(0, IM_ID.Length - 1);
                }
                else
                {
                    IM_ID = "";
                }
                return IM_ID;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
