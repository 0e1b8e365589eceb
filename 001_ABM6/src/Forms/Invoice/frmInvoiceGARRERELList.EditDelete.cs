/*
 * Handles editing, deleting and printing of invoices in a list grid bound to the DataTable dt, and
 * recolours and totals that grid after each load. FillGV and DELETE_Function replace dt, rebind
 * the grid and call Set_Color_CalculateTotal. That method writes a Flag value, row colours and a
 * totals row at the bottom of the grid. The edit, delete and paid-selection code then reads those
 * flags and colours back as business rules. The form fields GvId and intRow carry the chosen
 * invoice id and row index between the button handlers, DELETE_Function and the cursor restore at
 * the end of Set_Color_CalculateTotal. Every method catches its own exceptions, shows the message
 * and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Weldano;
using ClassLibrary1;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceGARRERELList : Form
    {
        #region "Events Functions"

        /// <summary>
        /// Picks one invoice either from the tick box column or from the current row, depending on
        /// Program.oGlobal.CurrentRowFlag, then runs a chain of gates before opening
        /// frmInvoiceGARRERELNew in edit mode. Any gate that fails shows a message and returns
        /// without opening the form.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;
                // With CurrentRowFlag "T" the ticked rows decide the selection; the count comes
                // back in intSelRecs, and anything other than exactly one aborts.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //resetAllcheckBox--
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // Every row's tick is cleared so the next attempt starts from an empty
                            // selection.
                            dataGridView1[0, i].Value = false;
                        }
                        this.dataGridView1.Focus();
                        // Moves the current cell back to the tick box column of the same row.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Without a current row there is nothing to edit, so the click is ignored
                    // silently.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The grid's last row holds the column totals written by
                    // Set_Color_CalculateTotal, so selecting it is ignored rather than parsed as
                    // an invoice.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // GvId and intRow are form fields; Set_Color_CalculateTotal later uses
                        // them to put the cursor back on this invoice after the grid is refilled.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else { return; }
                }
                // Set_Color_CalculateTotal paints column 1 LightYellow for rows whose IM_Year
                // differs from Program.CurrentYear, so this colour test is how rows from another
                // year are refused.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // A non-zero IM_CommId also blocks editing; the same value paints the AgentName
                // cell YellowGreen in the list.
                if (Convert.ToInt64(dataGridView1["IM_CommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //Validate Edit:28-03-2012
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                // A true result from Validate_InvoiceEdit is reported as money received against
                // the bill and only asks for confirmation instead of refusing.
                if (Result)
                {
                    DialogResult dldialog = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dldialog == DialogResult.No)
                    { return; }
                }
                // A true result from Validate_InvoiceDelete_NotGST refuses the edit and points the
                // user to the GST invoice list; the message is both shown and written to the
                // normal log.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (Result)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                var invoiceno = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invoiceno);
                // The edit form is opened as a child of the same MDI parent and left open; this
                // list is not refreshed here.
                frmInvoiceGARRERELNew ObjForm = new frmInvoiceGARRERELNew();
                ObjForm.SaveFlag = "Edit";
                ObjForm.Flag = "N";
                ObjForm.GvId = Convert.ToInt64(GvId.ToString());
                ObjForm.MdiParent = this.MdiParent;
                ObjForm.Show();
                // Fill_ControlsWithData runs after Show, so the saved invoice is loaded into a
                // form that is already displayed.
                ObjForm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // Errors are shown and written to the exception log rather than rethrown, the same
                // pattern every method in this file uses.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes the form; the catch only reports a failure raised while closing.
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Reloads the list for the given filter into a fresh DataTable, rebinds the grid to it,
        /// then recolours rows and writes the totals. dt is replaced, not cleared, so
        /// DELETE_Function and the totals work on the table currently bound to the grid.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_211116(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Walks every invoice row except the grid's last one, works out DueDays and assigns a Flag
        /// of C, P or F with a matching row colour. It then marks special cells, fills the last row
        /// with column sums from dt and restores the current cell. btnEdit_Click, btnDelete_Click
        /// and Get_Selected_PaidInvoices later test the flags and colours set here, so this must
        /// run after every rebind.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {

                        // DueDays is only recomputed for rows with money still pending; fully paid
                        // rows keep whatever value came from the data source. Example: an invoice
                        // dated 40 days ago with IM_PymtDays 30 gives 10 when chkWithPymtDays is
                        // ticked and 40 when it is not. At 25 days old with the box ticked it
                        // gives 0.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            TimeSpan t1 = (DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString()));
                            int Days = 0;
                            if (chkWithPymtDays.Checked)
                            {
                                if (t1.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    Days = t1.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            { Days = t1.Days; }
                            dataGridView1["DueDays", i].Value = Days.ToString();

                        }

                        // Flag rules, first match wins. Nothing pending or a cash sale gives C
                        // (green), a positive IM_NetAmt or IM_GrAmt gives P (blue), and anything
                        // else gives F (pink). For example, a credit invoice with PendingAmt 500
                        // and IM_NetAmt 1200 becomes P.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        #region Set Flag on ReadAll_InvoiceList

                        #region OldCode InvlistColorCode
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
                        // IM_RMClear "T" overrides whatever was chosen above, forcing C with a
                        // LightSeaGreen row.
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        #endregion

                        // Rows with a positive IM_GrAmt get their identifying cells in dark blue
                        // with white text, on top of the row colour.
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

                        // Get_Selected_PaidInvoices reads this YellowGreen mark on AgentName back,
                        // so the colour itself carries meaning.
                        if (Convert.ToInt64(dataGridView1["IM_CommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        #endregion

                        // This runs after the DarkBlue block, so for a row from another year the
                        // LightYellow back colour wins on the shared cells while the white text
                        // stays. Column 1 being LightYellow is what the edit and delete handlers
                        // check.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.BackColor = Color.LightYellow;
                        }
                    }
                }
                // Totals go into the grid's last row. DataTable.Compute returns DBNull when there
                // are no rows or only nulls, and DBNull prints as an empty string, so the empty
                // check leaves the cell untouched in that case.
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

                // Pcs and Mtrs may be absent from the grid, so those sums are written only when
                // the column exists.
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("Pcs"))
                    {
                        dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                    }
                }
                if (dt.Compute("Sum(Mtrs)", "") != null && dt.Compute("Sum(Mtrs)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("Mtrs"))
                    {
                        dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Mtrs)", "");
                    }
                }

                this.dataGridView1.Focus();
                // The totals row gets the application-wide last-row colours held in Program.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Restores the cursor: with a known GvId it finds that invoice's row in dt again,
                // otherwise it reuses the saved row index once. After a delete GvId is 0, so
                // deleting the row at index 4 leaves the cursor on whatever row now sits at index
                // 4.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] foundRows;
                        // The index of the matching dt row is then used directly as the grid row
                        // index for the current cell.
                        foundRows = dt.Select("IM_Id = " + GvId.ToString());
                        // Select on IM_Id is expected to find exactly one row; an empty result
                        // throws here and is reported by the catch below.
                        intRow = dt.Rows.IndexOf(foundRows[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        // Setting intRow to -1 makes this fallback one-shot, so a later call
                        // without a GvId leaves the cursor alone.
                        intRow = -1;
                    }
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
        /// Deletes invoice GvId through the data layer, then updates the list locally instead of
        /// re-querying. The matching row is removed from dt, and the rest is re-sorted by date and
        /// invoice number, rebound and recoloured. GvId must be set beforehand; it is reset to 0
        /// before Set_Color_CalculateTotal so the cursor falls back to the saved row index.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // If DeleteInvoice throws, the success message and the local removal are skipped
                // and the catch reports the error.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                DataRow[] foundRows;
                foundRows = dt.Select("IM_Id='" + GvId + "'");
                int rowIndex = dt.Rows.IndexOf(foundRows[0]);
                dt.Rows.RemoveAt(rowIndex);
                // Sorting through a DataView and ToTable yields a new table, so dt is replaced and
                // the grid must be rebound to it.
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        # region "Delete Btn Event"
        /// <summary>
        /// Uses the same selection logic as btnEdit_Click, followed by a different set of gates
        /// before asking for confirmation and calling DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //resetAllcheckBox--
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = false;
                        }
                        this.dataGridView1.Focus();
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
                    else { return; }
                }
                // Rows from another year, marked LightYellow in column 1 by
                // Set_Color_CalculateTotal, cannot be deleted.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // A billed credit invoice whose Flag is C or P is refused; cash invoices and rows
                // flagged F pass this gate. Example: IM_BillAmt 1000, Flag P and IM_CashCredit
                // other than Cash is blocked, while the same row marked Cash goes on to the next
                // checks.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if (dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P")
                    {
                        if (dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                        {
                            LogMessage = "User can not delete this record";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                    }
                }
                // Validate_InvoiceDelete takes the id as a string; a true result refuses the
                // delete.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (Result)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                
                var invoiceno = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                // Only an explicit Yes deletes; No is just logged.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + invoiceno + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared whatever the answer, so the id is not carried into later calls.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Print Button Events"

        /// <summary>
        /// Calls Read_InvoiceData_ToPrintNew with "Invoice", then clears Select All and every tick
        /// box.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int Rec = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rec; i++)
                {
                    dataGridView1[0, i].Value = false;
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
        /// To Read Invoices Data
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                // Collects the ids of ticked rows and works out which report file and copy label
                // to use for PrintFlag. It then passes each invoice to Print or Print_InvoiceList,
                // and finally opens the chosen report in a preview or sends it straight to the
                // printer.
                int Rec = dataGridView1.Rows.Count;
                string ReportName = "";
                string ReportDisplayName = "";
                List<long> IdArr = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                for (int i = 0; i < Rec; i++)
                {
                    // A ticked row whose column 5 is null or holds "reference" stops the whole
                    // print, and none of the invoices is sent.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            IdArr.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                // With nothing ticked the user is told to select a record and nothing is printed.
                if (IdArr.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int rcount = IdArr.Count;
                // Delete_rpt_invoice(0) runs once before the per-invoice print calls below, which
                // overwrite its return value.
                int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                char Flag = 'T';


                // The InvTypeOption key in the company INI file decides where the copy label and
                // report come from. "T" asks in the frmInvoiceType dialog, which leaves its choice
                // in Program.oGlobal. Anything else takes them from cmbInvoiceType, whose Text2
                // plus ".rpt" is the report file.
                ReportName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (ReportName.ToString() == "T")
                    {
                        frmInvoiceType ObjFormType = new frmInvoiceType();
                        ObjFormType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportDisplayName = Program.oGlobal.ReportName;

                        // Both values empty after the dialog is treated as cancelled.
                        if (Originaldup == "" && ReportDisplayName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportDisplayName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every PrintFlag other than "Invoice" prints with the copy label "Original".
                    Originaldup = "Original";
                }

                for (int i = 0; i < rcount; i++)
                {
                    long id = Convert.ToInt64(IdArr[i].ToString());
                    ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(id);
                    // For challans and packing slips printed without rates, Remarks3 is set to
                    // "False" on the invoice object passed to Print.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked != true)
                        {
                            ObjInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // The address option is checked for each invoice but comes from the single
                    // ChkWithAddress box, so it is the same Y or N for all of them.
                    if (ChkWithAddress.Checked == true)
                    {
                        Flag = 'Y';
                    }
                    else
                    {
                        Flag = 'N';
                    }
                    // InvoiceList uses its own print routine; every other PrintFlag goes through
                    // Print.
                    if (PrintFlag == "InvoiceList")
                    {
                        Result = Program.ObjInvoiceDL.Print_InvoiceList(ObjInvoice, Originaldup, Flag, PrintFlag);
                    }
                    else
                    {
                        Result = Program.ObjInvoiceDL.Print(ObjInvoice, Originaldup, Flag, PrintFlag);
                    }
                }
                if (rcount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (rcount != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer ObjForm = new ABM_6.Reports.Master.rptViewerCustomer();
                    // The report file follows PrintFlag: Challan and Packing Slip share
                    // ChallanNew.rpt, and "Invoice" keeps the name chosen above.
                    if (PrintFlag == "Challan")
                    {
                        ObjForm.ReportName = "ChallanNew.rpt";
                        ReportDisplayName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        ObjForm.ReportName = "Transport.rpt";
                        ReportDisplayName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        ObjForm.ReportName = "InvoiceList.rpt";
                        ReportDisplayName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        ObjForm.ReportName = "ChallanNew.rpt";
                        ReportDisplayName = "ChallanNew.rpt";
                    }
                    else
                    {
                        ObjForm.ReportName = ReportDisplayName.ToString();
                    }
                    ObjForm.ReportPath = Program.oGlobal.RptPath;
                    // The report takes three parameters, and only the first,
                    // Program.oGlobal.MacId, is filled here.
                    ObjForm.ParameterFieldCount = 3;
                    string[] itemArr = new string[10];
                    itemArr[0] = Program.oGlobal.MacId.ToString();
                    // With chkPrintPreview unticked the report prints directly without showing the
                    // viewer; ticked, rptViewerCustomer is shown.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportDisplayName, Program.oGlobal.RptPath, 3, itemArr);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        ObjForm.item[0] = Program.oGlobal.MacId.ToString();
                        ObjForm.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Returns the IM_Id values of ticked, visible rows as a comma-separated string and their
        /// count in intSelRecs. Example: ticks on ids 12 and 15 give "12,15" and 2, no ticks give
        /// "" and 0, and an error gives null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int Rec = dataGridView1.Rows.Count;
                string Vno = "";
                intSelRecs = 0;
                for (int i = 0; i < Rec; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        // Hidden rows are skipped even when ticked, so filtering the grid narrows
                        // the selection.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Vno = Vno + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma added after the last id.
                    Vno = Vno.Substring(0, Vno.Length - 1);
                }
                else
                { Vno = ""; }
                return Vno;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices but also sets Result to true when any selected row is
        /// not flagged C or has its AgentName cell marked YellowGreen. Result is never set to false
        /// here, so the caller's initial value stands when every selected row passes.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int Rec = dataGridView1.Rows.Count;
                string Vno = "";
                intSelRecs = 0;
                for (int i = 0; i < Rec; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Example: a row flagged P, or a row flagged C with a non-zero
                            // IM_CommId, sets Result.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            { Result = true; }
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Vno = Vno + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    Vno = Vno.Substring(0, Vno.Length - 1);
                }
                else
                { Vno = ""; }
                return Vno;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices with the Transport report, then clears Select All and every
        /// tick box so the next print starts with no selection.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int Rec = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rec; i++)
                {
                    dataGridView1[0, i].Value = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Refreshes the list through Fill_InviceGridView.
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
        /// Rebuilds the user combo with a "User" entry of id 0 first, followed by each user in
        /// Program.lstUser, and shows that first entry.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


    }
}
