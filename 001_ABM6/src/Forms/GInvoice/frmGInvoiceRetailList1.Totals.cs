/*
 * Loads an invoice list into dataGridView1, colors each row by payment state and other markers,
 * writes column sums into the grid's last row, and handles editing, deleting and printing of
 * chosen invoices. FillGV and DELETE_Function both rebind the grid and then call
 * Set_Color_CalculateTotal. The Flag values and cell colors it sets are later read back as rules
 * by the edit, delete and paid-selection code. The fields dt, GvId and intRow are shared: dt is
 * the bound table, GvId the invoice id being acted on, and intRow a grid row index that
 * Set_Color_CalculateTotal uses to restore the current cell. Each handler catches its exceptions,
 * shows the assembled message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Invoice;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRetailList1 : Form
    {
        #region Events
        /// <summary>
        /// Opens one invoice for editing after a chain of refusals, each of which returns early
        /// with a message, so the edit form opens only if every check passes in order. When
        /// CurrentRowFlag is "T" the invoice comes from the checkbox column; otherwise it comes
        /// from the current row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                // In checkbox mode exactly one row must be checked, and the overload called here
                // also sets GvId. This branch does not assign intRow, so the row checks below use
                // whatever value intRow already holds.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // On a wrong count every checkbox is cleared, so the user starts the
                        // selection again, and focus returns to column 0 of the current row.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++) { dataGridView1[0, i].Value = 0; }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no current row there is nothing to edit, and the click is ignored
                    // silently.
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The last grid row is the one Set_Color_CalculateTotal fills with column
                    // sums. A current cell there is not an invoice, so the click is ignored.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // IM_Id must parse as a long; a non-numeric or empty cell throws and ends
                        // in the catch.
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else { return; }
                }
                // Set_Color_CalculateTotal paints columns 0 to 3 LightYellow when IM_Year differs
                // from Program.CurrentYear, so this test refuses invoices of another year. The two
                // colors are compared by their string form.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // A positive AgentCommId refuses the edit. An empty or DBNull cell gives empty
                // text, which Convert.ToInt64 cannot parse, so the method ends in the catch.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                bool Result = false;
                // A true result from Validate_InvoiceEdit does not block the edit. It only asks
                // for confirmation, and choosing No abandons the edit.
                Result = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Result)
                {
                    DialogResult dr = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    { return; }
                }
                // A true result from Validate_InvoiceDelete_IsGST refuses the edit outright, and
                // the message also goes to the normal log, not only to the screen.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Result)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // The invoice number is read only for the log line.
                string strInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvNo);
                // SaveFlag "Edit", Flag "N" and GvId are set before the form is shown, and
                // Fill_ControlsWithData loads the invoice only after Show. The edit form becomes a
                // child of this form's MDI parent, and this list stays open.
                frmGInvoiceNew fm = new frmGInvoiceNew();
                fm.SaveFlag = "Edit";
                fm.Flag = "N";
                fm.GvId = Convert.ToInt64(GvId.ToString());
                fm.MdiParent = this.MdiParent;
                fm.Show();
                fm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                // The same handler appears throughout the file: the message carries the form name,
                // method name, exception message and source, is shown to the user, then written to
                // the exception log, and the method ends.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form; any exception raised while closing is shown and logged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Replaces dt with a new table filled by the data layer from the filter and the argument
        /// 0, binds it, then colors rows and writes totals. The call to Set_Color_CalculateTotal
        /// must follow each rebind, because the edit and delete checks read the Flag values and
        /// colors it sets.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST_Retail(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Walks every grid row except the last, giving each a payment color and a Flag of "C", "P"
        /// or "F", then overlays markers, writes column sums into the last row and restores the
        /// current cell. Later steps override earlier ones, so order matters: payment state first,
        /// then IM_RMClear, then the cell-level markers.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop bound already stops before the last row, so the test inside it is
                // always true.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        // A Cash invoice has PendingAmt forced to "0.00" first, so it always takes
                        // the settled branch below whatever balance was loaded.
                        if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash") { dataGridView1["PendingAmt", i].Value = "0.00"; }
                        // A pending amount of zero or less counts as settled: LightGreen with Flag
                        // "C". For example, -5.00 is settled too. An empty PendingAmt cell throws,
                        // which ends the whole method in the catch, leaving later rows uncolored
                        // and no totals written.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else
                        {
                            // This branch is reached only with a positive balance. A credit
                            // invoice that also has a positive RcvdAmount is part paid (LightBlue,
                            // "P"); for example, received 400 with 600 pending gives "P". An empty
                            // or zero RcvdAmount leaves it unpaid (LightPink, "F").
                            if (dataGridView1["RcvdAmount", i].Value != null && dataGridView1["RcvdAmount", i].Value.ToString() != "")
                            {
                                if ((Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0) && (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0))
                                {
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                                    dataGridView1["Flag", i].Value = "P";
                                }
                                else
                                {
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                                    dataGridView1["Flag", i].Value = "F";
                                }
                            }
                            else
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                                dataGridView1["Flag", i].Value = "F";
                            }
                        }
                        // IM_RMClear "T" overrides the payment result with LightSeaGreen and Flag
                        // "C", whatever the balance.
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        // A positive SRAmt paints the first eight cells dark blue with white text.
                        // Cell styles take precedence over the row color set above.
                        if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[5].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[i].Cells[1].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[i].Cells[4].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[i].Cells[5].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[i].Cells[6].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[i].Cells[7].Style.ForeColor = System.Drawing.Color.White;
                        }
                        // Get_Selected_PaidInvoices tests this YellowGreen AgentName cell to
                        // detect agent commission.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = System.Drawing.Color.YellowGreen;
                        }
                        // Rows of another year get columns 0 to 3 painted LightYellow, and the
                        // edit and delete handlers test column 1 for this color. The comparison is
                        // between strings, so Program.CurrentYear must match the cell text
                        // exactly.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[2, i].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = System.Drawing.Color.LightYellow;
                        }
                    }
                }
                // Each total is dt.Compute over the whole table. When a column has no non-null
                // values, Compute yields DBNull, whose text is empty, so that total cell is left
                // as it was. For example, IM_BillAmt values 100 and 250.50 put 350.50 into the
                // last row. Each sum is computed up to three times.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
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
                // The last row gets the program-wide total colors after the loop, which never
                // touches that row.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // When GvId is set, its row is looked up in dt, and that table index is used
                // directly as the grid row, which relies on grid order matching dt order. When
                // GvId is 0, the saved intRow is reused once and then reset to -1, so a later
                // refresh does not move the cell again.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] R1 = dt.Select("IM_Id = " + GvId.ToString() + "");
                        // Select returns an empty array if the id is no longer in the table; the
                        // selection is then not restored. Any other exception in this method ends
                        // it through the catch below, which shows and logs the error.
                        if (R1.Length > 0)
                        {
                            intRow = dt.Rows.IndexOf(R1[0]);
                            dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        }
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes invoice GvId through the data layer, then removes the same row from dt locally
        /// instead of reloading, so the grid updates without a new query. If Select finds no row,
        /// indexing foundRow[0] throws and the catch reports it; by then the data-layer delete has
        /// already run.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                DataRow[] foundRow;
                foundRow = dt.Select("IM_Id='" + GvId + "'");
                int intCurRec = dt.Rows.IndexOf(foundRow[0]);
                dt.Rows.RemoveAt(intCurRec);
                // Sorting through a DataView and ToTable produces a new table ordered by IM_date
                // and then IM_InvoiceNo, and dt is replaced by it before rebinding.
                DataView DV = new DataView(dt);
                DV.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = DV.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recoloring so that Set_Color_CalculateTotal takes its
                // index branch. The current cell then lands on the old intRow, which after the
                // removal holds the next invoice.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes one invoice. It uses the same selection rules as btnEdit_Click, followed by a
        /// longer list of refusals. Only when all of them pass does it ask for confirmation and
        /// call DELETE_Function.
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
                        for (int i = 0; i < dataGridView1.Rows.Count; i++) { dataGridView1[0, i].Value = 0; }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else { return; }
                }
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // The payment-state refusal applies only when the bill amount is positive. A
                // credit invoice flagged "C" or "P" by Set_Color_CalculateTotal cannot be deleted,
                // while cash invoices and unpaid "F" invoices pass. For example, a credit bill of
                // 500 with 200 received is "P" and is refused.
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
                // Two data-layer checks follow, and a true result from either refuses the delete:
                // the IsGST check first, whose message points to the other invoice list, then
                // Validate_InvoiceDelete with the id passed as text.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Result)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string strInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                DialogResult dr;
                dr = MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only Yes deletes, and No is logged. GvId is cleared afterwards in both cases, so
                // a later action cannot reuse this id.
                switch (dr)
                {
                    case DialogResult.Yes: DELETE_Function(); break;
                    case DialogResult.No: Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record."); break;
                }
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints invoices through Read_InvoiceData_ToPrintNew, then clears Select All and every
        /// checkbox so that the next print starts from an empty selection.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");          
                int NumberOfRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iRow = 0; iRow < NumberOfRows; iRow++)
                {
                    dataGridView1[0, iRow].Value = 0;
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
        /// Prints every checked invoice for the given PrintFlag, then either sends the report
        /// straight to the printer or shows a preview. Each invoice is read and passed to the data
        /// layer's print call, and then the report is opened with the machine id as its first
        /// parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int NumberOfRows = dataGridView1.Rows.Count;
                string strInvoiceDetailConfig = "";
                string strRptName = "";
                List<long> list = new List<long>();
                DataGridViewRow dgRow = new DataGridViewRow();
                // The current row index is saved in intRow. If no row is current, reading Index
                // throws and the catch reports it.
                dgRow = dataGridView1.CurrentRow;
                intRow = dgRow.Index;
                for (int i = 0; i < NumberOfRows; i++)
                {
                    // A checked row whose column 5 is null or holds "reference" stops the whole
                    // job with a message, even if other rows were valid; nothing has been printed
                    // at that point.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            list.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                // An empty selection is reported here, before any data-layer call.
                if (list.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int MaxNoOfPrint = list.Count;
                // Delete_rpt_invoice(0) runs once, before any invoice is passed to a print call.
                int DelRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char withAddress = 'T';
                // For invoice printing, the InvTypeOption key in the company INI decides where the
                // copy type and report come from. A value of "T" opens frmInvoiceType and reads
                // its choice back from Program.oGlobal. Any other value takes Text and Text2 of
                // the selected cmbInvoiceType item. All other flags print as "Original".
                strInvoiceDetailConfig = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strInvoiceDetailConfig.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceType oInvoiceType = new Forms.Invoice.frmInvoiceType();
                        oInvoiceType.ShowDialog();                        
                        Originaldup = Program.oGlobal.InvoiceType;
                        strRptName = Program.oGlobal.ReportName;
                        // The dialog signals a cancel by leaving both values empty, and printing
                        // then stops.
                        if (Originaldup == "" && strRptName == "") { return; }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        // Text2 gives the report name without extension, and ".rpt" is appended
                        // here. A combo with no selected item throws and ends in the catch.
                        strRptName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else { Originaldup = "Original"; }                
                for (int RecCnt = 0; RecCnt < MaxNoOfPrint; RecCnt++)
                {
                    long RecID = Convert.ToInt64(list[RecCnt].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(RecID);
                    // For challans and packing slips with the rate checkbox unchecked, Remarks3 of
                    // the invoice object is set to "False" before printing. withAddress is
                    // recomputed on every pass, so its initial 'T' is never passed on: checked
                    // gives 'Y', unchecked gives 'N'.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false) {  ((ABM6_Invoice.BaseInvoice)objInvoice).Remarks3__IM_Remarks3 = "False";  }
                    }
                    if (ChkWithAddress.Checked == true) { withAddress = 'Y'; }
                    else { withAddress = 'N'; }
                    int Result;
                    // "InvoiceList" goes through Print_InvoiceList and every other flag through
                    // Print. Both receive the copy type, the address flag and PrintFlag.
                    if (PrintFlag == "InvoiceList") { Result = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, withAddress, PrintFlag); }
                    else { Result = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, withAddress, PrintFlag); }
                }
                if (MaxNoOfPrint == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MaxNoOfPrint != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer oReportViewer = new Reports.Master.rptViewerCustomer();
                    // Fixed report files replace the chosen one for Challan, Transport,
                    // InvoiceList and Packing Slip, and only "Invoice" keeps the name from the
                    // dialog or combo. strRptName is kept in step because direct printing uses it
                    // rather than the viewer's ReportName.
                    if (PrintFlag == "Challan") { oReportViewer.ReportName = "ChallanNew.rpt"; strRptName = "ChallanNew.rpt"; }
                    else if (PrintFlag == "Transport") { oReportViewer.ReportName = "Transport.rpt"; strRptName = "Transport.rpt"; }
                    else if (PrintFlag == "InvoiceList") { oReportViewer.ReportName = "InvoiceList.rpt"; strRptName = "InvoiceList.rpt"; }
                    else if (PrintFlag == "Packing Slip") {oReportViewer.ReportName = "ChallanNew.rpt";strRptName = "ChallanNew.rpt"; }
                    else { oReportViewer.ReportName = strRptName.ToString(); }
                    oReportViewer.ReportPath = Program.oGlobal.RptPath;
                    oReportViewer.ParameterFieldCount = 3;
                    // The array has ten slots, and only slot 0 is filled, with the machine id.
                    string[] PValue = new string[10];
                    PValue[0] = Program.oGlobal.MacId.ToString();
                    // With Print Preview unchecked the report goes straight to the printer and no
                    // viewer opens. With it checked, the viewer is shown with the machine id in
                    // item[0].
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptName, Program.oGlobal.RptPath, 3, PValue);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        oReportViewer.item[0] = Program.oGlobal.MacId.ToString();
                        oReportViewer.Show();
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

        /// <summary>
        /// Returns the IM_Id values of checked, visible rows as a comma-separated string, with
        /// their count in intSelRecs. Checked rows that are hidden are neither listed nor counted.
        /// For example, checked rows with ids 12 and 40 give "12,40" and 2, and no checked rows
        /// give "" and 0. On an exception it returns null, and intSelRecs holds the count reached
        /// so far.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int NumberOfRows = dataGridView1.Rows.Count;
                string strSelIds = "";
                intSelRecs = 0;
                for (int i = 0; i < NumberOfRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strSelIds = strSelIds + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // A comma is added after every id, and the final one is removed here.
                    strSelIds = strSelIds.Substring(0, strSelIds.Length - 1);
                }
                else
                {
                    strSelIds = "";
                }
                return strSelIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Makes the same selection as Get_Selected_Invoices. It also sets Result to true when any
        /// selected row is not flagged "C", or when its AgentName cell carries the YellowGreen
        /// agent-commission mark. Result is only ever set to true here, so the caller must pass it
        /// in as false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int NumberOfRows = dataGridView1.Rows.Count;
                string strSelIds = "";
                intSelRecs = 0;
                for (int i = 0; i < NumberOfRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The Flag and color tested here are the ones written by
                            // Set_Color_CalculateTotal, so they reflect the grid as it was last
                            // colored.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == System.Drawing.Color.YellowGreen)
                            { Result = true; }
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strSelIds = strSelIds + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strSelIds = strSelIds.Substring(0, strSelIds.Length - 1);
                }
                else
                {
                    strSelIds = "";
                }
                return strSelIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints transport slips for the checked invoices, then clears Select All and every
        /// checkbox. The Transport flag always prints as "Original" with Transport.rpt.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int NumberOfRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iRow = 0; iRow < NumberOfRows; iRow++)
                {
                    dataGridView1[0, iRow].Value = 0;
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
        /// Reloads the grid through Fill_InviceGridView.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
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
        /// Rebuilds the user combo. A "User" entry with id 0 always comes first, followed by each
        /// user in Program.lstUser with its id, and the combo text is set to that first entry. With
        /// no users, only the first entry remains.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Methods
    }
}
