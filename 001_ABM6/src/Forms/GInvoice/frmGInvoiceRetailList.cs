/*
 * Lists retail GST invoices in a grid and lets the user edit, delete and print them. FillGV loads
 * a DataTable from Program.ObjInvoiceDL and binds it to the grid. Set_Color_CalculateTotal then
 * gives each row a colour and a Flag (C, P or F), writes the column sums into the grid's last row,
 * and restores the cursor. The edit and delete handlers depend on those colours and flags: a
 * LightYellow cell 1, a YellowGreen AgentName cell or a C/P flag blocks the action. The fields
 * GvId and intRow carry the chosen invoice id and row index between handlers and into the next
 * colouring pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRetailList : Form
    {
        #region Method To SetGrid
        /// <summary>
        /// Sets the grid's look: column 0 (the checkbox column used for row selection elsewhere) is
        /// narrow, columns 1 to 4 are shown, column 2 is widened, rows alternate white and pink,
        /// and a click selects the whole row. It assumes at least five columns are already bound,
        /// so it must run after the DataSource is set.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D; // BorderStyle.Fixed3D
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;

                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                
            }
            catch (Exception ex)
            {
                // Every handler in this form builds the same error text, in the form "Err ~ form
                // name ~ method name() : message Source : source". It shows that text to the user
                // and writes it to the exception log, so the exception never leaves the event
                // handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Opens the selected invoice in frmGInvoiceNew for editing. It runs a chain of guards in
        /// order and returns at the first one that fails: exactly one row selected, not the totals
        /// row, not a prior-year row, no agent commission, the user's confirmation if a payment
        /// exists, and not a GST invoice that must be edited from the main invoice list.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                // With CurrentRowFlag "T", the selection comes from the checkboxes in column 0. An
                // overload of Get_Selected_Invoices reports the count and the id through its ref
                // arguments. Any count other than one clears every checkbox and aborts. In this
                // branch intRow is not assigned, so the later cell checks use whatever row index
                // the field already holds.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Clears all checkboxes so the user starts the selection again, then puts
                        // focus back on column 0 of the current row.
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
                    { return; }
                    // The grid's last row holds the column totals written by
                    // Set_Color_CalculateTotal, not an invoice, so it cannot be edited.
                    if (dataGridView1.Rows.Count-1 == dataGridView1.CurrentRow.Index)
                    { return; }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                // Set_Color_CalculateTotal paints cells 0 to 3 LightYellow when IM_Year differs
                // from Program.CurrentYear. This check reads that colour back to block records
                // from another year. The colours are compared through their string forms.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // A positive AgentCommId means agent commission has been generated for the
                // invoice. Set_Color_CalculateTotal marks these rows YellowGreen, and they are
                // locked against editing.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A true result here does not block the edit. The message treats it as money
                // received against the bill, and the user may continue by answering Yes.
                Boolean InvoiceExist = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (InvoiceExist == true)
                {
                    DialogResult validateResult = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (validateResult == DialogResult.No)
                    {
                        return;
                    }
                }
                // GST invoices flagged by this check must be changed from the main invoice list,
                // so this form refuses them. The same check is repeated in btnDelete_Click.
                InvoiceExist = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (InvoiceExist == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine +
                                " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);

                // Opens the edit form as a child of the same MDI parent. It is set to Edit mode
                // for this id and then filled from the database. Fill_ControlsWithData runs after
                // Show, so the child form's Load handling is already done when the stored values
                // are written into its controls.
                frmGInvoiceNew childForm = new frmGInvoiceNew();
                childForm.SaveFlag = "Edit";
                childForm.Flag = "N";
                childForm.GvId =  Convert.ToInt64( GvId.ToString());
                childForm.MdiParent = this.MdiParent;
                childForm.Show();
                childForm.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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
        /// <summary>
        /// Reloads the grid from the data layer using the given filter, then colours the rows and
        /// adds the totals. A new DataTable is created on each call, so the sums in
        /// Set_Color_CalculateTotal cover only the rows just read.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                #region V1_TO_SET_THIS_CODE_PROPERLY_USING_GIRD_WISE_COLOR_CALCULATION
                dt = new DataTable();

                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                #endregion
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
        /// Gives each invoice row a colour and a Flag: C means cleared, P means partly paid and F
        /// means fully pending. It then writes the column sums into the last grid row and restores
        /// the current cell. Later checks in the colouring can override earlier ones, so the order
        /// matters. RMClear overrides the payment colour, while the return-amount and prior-year
        /// marks only repaint single cells on top of the row colour.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops before the last grid row because that row receives the totals
                // below and must not be classified as an invoice.
                for (int RowIndex = 0; RowIndex < dataGridView1.Rows.Count - 1; RowIndex++)
                {
                    if (dataGridView1.Rows.Count - 1 != RowIndex)
                    {
                        // Cash sales are shown as fully paid by forcing their pending amount to
                        // zero. Because of this, every Cash row then meets the PendingAmt <= 0
                        // test that follows.
                        if (dataGridView1["IM_CashCredit", RowIndex].Value.ToString() == "Cash")
                        {
                            dataGridView1["PendingAmt", RowIndex].Value = "0.00";
                        }

                        // Worked cases: PendingAmt 0 gives LightGreen and C. A Credit row with
                        // PendingAmt 500 and RcvdAmount 200 gives LightBlue and P. The same row
                        // with RcvdAmount 0 or empty gives LightPink and F.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", RowIndex].Value.ToString()) <= 0)
                        {
                            dataGridView1.Rows[RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            dataGridView1["Flag", RowIndex].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", RowIndex].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            dataGridView1["Flag", RowIndex].Value = "C";
                        }
                        else if (dataGridView1["RcvdAmount", RowIndex].Value != null && dataGridView1["RcvdAmount", RowIndex].Value.ToString() != "")
                        {
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", RowIndex].Value.ToString()) > 0 &&
                                Convert.ToDouble(dataGridView1["PendingAmt", RowIndex].Value.ToString()) != 0)
                            {
                                dataGridView1.Rows[RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                                dataGridView1["Flag", RowIndex].Value = "P";
                            }
                            else
                            {
                                dataGridView1.Rows[RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                                dataGridView1["Flag", RowIndex].Value = "F";
                            }
                        }
                        else
                        {
                            dataGridView1.Rows[RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                            dataGridView1["Flag", RowIndex].Value = "F";
                        }

                        // IM_RMClear "T" marks the invoice as cleared whatever the amounts say, so
                        // it replaces the payment colour with LightSeaGreen and sets the flag to
                        // C.
                        if (dataGridView1["IM_RMClear", RowIndex].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[RowIndex].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", RowIndex].Value = "C";
                        }

                        // A positive SRAmt marks the row by painting its first eight cells dark
                        // blue with white text. These are cell styles, so they show over the row's
                        // background colour. The grid needs at least eight columns for this.
                        if (Convert.ToDouble(dataGridView1["SRAmt", RowIndex].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[RowIndex].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[RowIndex].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[RowIndex].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[RowIndex].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[RowIndex].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[RowIndex].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[RowIndex].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[RowIndex].Cells[7].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[RowIndex].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[RowIndex].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[RowIndex].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[RowIndex].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[RowIndex].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[RowIndex].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[RowIndex].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[RowIndex].Cells[7].Style.ForeColor = Color.White;
                        }

                        // This YellowGreen mark on the AgentName cell is read back by
                        // Get_Selected_PaidInvoices to exclude invoices with agent commission.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", RowIndex].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", RowIndex].Style.BackColor = System.Drawing.Color.YellowGreen;
                        }
                        //Check All Invoice which uploaded after financial year closing.
                        if (dataGridView1["IM_Year", RowIndex].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, RowIndex].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, RowIndex].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, RowIndex].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, RowIndex].Style.BackColor = Color.LightYellow;
                        }

                    }
                }
                // DataTable.Compute sums the column over every row of dt. When dt has no rows the
                // sum is DBNull, whose string form is empty, so the total cell is left alone. Each
                // sum goes into the same column of the last grid row.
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

                dataGridView1.Focus();
                // The totals row is styled with the colours configured on Program, so it stands
                // apart from the invoice rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Restores the cursor after a reload. If GvId is set, the invoice is found again
                // by IM_Id, and its index in dt is used as the grid row index, which relies on the
                // grid showing dt in table order. With no id, the cursor goes to row intRow, and
                // intRow is reset to -1 so the next reload does not move it again.
                if(intRow >= 0)
                {
                    if(GvId > 0)
                    {
                        DataRow[] foundRows;
                        // If the invoice is no longer in dt, foundRows is empty and the selection
                        // is not restored.
                        foundRows = dt.Select("IM_Id = " + GvId.ToString());
                        if (foundRows.Length > 0)
                        {
                            intRow = dt.Rows.IndexOf(foundRows[0]);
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
        /// Deletes invoice GvId in the database and then removes it from the local table instead of
        /// reloading the whole list. The row must still be in dt when this runs. The table is
        /// re-sorted by date and invoice number, rebound, and recoloured. GvId is cleared first, so
        /// the selection step in Set_Color_CalculateTotal moves the cursor to row intRow, which now
        /// holds the next invoice.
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

                DataRow[] foundRows;
                foundRows = dt.Select("IM_Id='" + GvId + "'");
                int iRow = dt.Rows.IndexOf(foundRows[0]);
                dt.Rows.RemoveAt(iRow);
                // Update table after deleted record
                DataView view = new System.Data.DataView(dt);
                // DataView.ToTable builds a new DataTable in the sorted order. dt is replaced with
                // it, so later lookups by index match the rebound grid.
                view.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = view.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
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
        /// Deletes the selected invoice after the same single-selection rules as btnEdit_Click. The
        /// guards run in this order: prior-year row, billed credit invoice already cleared or
        /// partly paid, agent commission, GST invoice, and a final check by the data layer. The
        /// user then confirms, and GvId is reset afterwards whatever the answer.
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
                    { return; }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    { return; }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }


                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // Only invoices with a positive bill amount reach the payment test. A Credit
                // invoice flagged C or P has money against it and is refused. Cash invoices are
                // always flagged C, so they are let through by the IM_CashCredit test.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P")
                        && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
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
                bool InvoiceExist = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (InvoiceExist == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine +
                                " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                InvoiceExist = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (InvoiceExist == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                // Only a Yes answer calls DELETE_Function. Closing the box any other way deletes
                // nothing, and GvId is cleared either way.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "User selected No to delete the record.");
                        break;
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
        /// Prints the checked invoices as "Invoice" and then clears every checkbox and the Select
        /// All box, so the next print starts with nothing selected.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int r = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < r; i++)
                {
                    dataGridView1[0, i].Value = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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

        #region Read_InvoiceData_ToPrint
        /// <summary>
        /// Prints the invoices checked in column 0 using the report that PrintFlag selects. Each
        /// invoice is read and handed to the data layer's Print or Print_InvoiceList together with
        /// the copy label and the address choice. Then one report is either sent straight to the
        /// printer or opened in a preview window. In both cases the machine id is the report's
        /// first parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int rw = dataGridView1.Rows.Count;
                string invTypeOption = "";
                string reportName = "";
                List<Int64> PrnId = new List<long>();
                System.Windows.Forms.DataGridViewRow dr = new System.Windows.Forms.DataGridViewRow();
                // intRow is set to the current row here, so the selection restore in
                // Set_Color_CalculateTotal can use it later.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                for (int i = 0; i < rw; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Any checked row whose column 5 holds "reference" stops the whole print
                        // before anything is sent to the data layer.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            PrnId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                if (PrnId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int intSelRecs = PrnId.Count;
                // This data-layer call runs once, before any invoice is passed to Print, so it
                // finishes before the per-invoice calls begin.
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                char chkAddress = 'T';

                // The company INI key InvTypeOption decides where the copy label and report name
                // come from. With "T", the frmInvoiceType dialog supplies them through
                // Program.oGlobal. With any other value, they come from the selected
                // cmbInvoiceType item: its Text gives the label, and its Text2 plus ".rpt" gives
                // the report file.
                invTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (invTypeOption.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceType obj_frm = new ABM_6.Forms.Invoice.frmInvoiceType();
                        obj_frm.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        reportName = Program.oGlobal.ReportName;
                        // When the dialog leaves both the invoice type and the report name empty,
                        // nothing is printed.
                        if (Originaldup == "" && reportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        reportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Challan, Transport, InvoiceList and Packing Slip prints always use the copy
                    // label "Original". Their report file is fixed further down.
                    Originaldup = "Original";
                }

                for (int i = 0; i < intSelRecs; i++)
                {
                    long RecIds = Convert.ToInt64(PrnId[i].ToString());

                    ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(RecIds);
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // For Challan and Packing Slip, clearing chkwithRate sets Remarks3 on the
                        // invoice object to "False" before it is printed.
                        if (!chkwithRate.Checked)
                        {
                            ObjInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // The address choice is re-read for every invoice and passed as 'Y' or 'N'.
                    // The initial 'T' is never sent.
                    if (ChkWithAddress.Checked)
                    {
                        chkAddress = 'Y';
                    }
                    else
                    {
                        chkAddress = 'N';
                    }
                    int result2;
                    if (PrintFlag == "InvoiceList")
                    {
                        result2 = Program.ObjInvoiceDL.Print_InvoiceList(ObjInvoice, Originaldup, chkAddress, PrintFlag);
                    }
                    else
                    {
                        result2 = Program.ObjInvoiceDL.Print(ObjInvoice, Originaldup, chkAddress, PrintFlag);
                    }
                }
                if (intSelRecs == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (intSelRecs != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer childForm = new ABM_6.Reports.Master.rptViewerCustomer();
                    // Challan and Packing Slip share ChallanNew.rpt, while Transport and
                    // InvoiceList have their own report files. For Invoice, the name chosen from
                    // the dialog or combo above is kept. reportName is also set here because the
                    // direct-print path uses it, not childForm.ReportName.
                    if (PrintFlag == "Challan")
                    {
                        childForm.ReportName = "ChallanNew.rpt";
                        reportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        childForm.ReportName = "Transport.rpt";
                        reportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        childForm.ReportName = "InvoiceList.rpt";
                        reportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        childForm.ReportName = "ChallanNew.rpt";
                        reportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        childForm.ReportName = reportName.ToString();
                    }
                    childForm.ReportPath = Program.oGlobal.RptPath;

                    // The viewer is told to expect three parameters, but only element 0 of the
                    // ten-slot array is filled, with the machine id.
                    childForm.ParameterFieldCount = 3;
                    string[] reportItem = new string[10];
                    reportItem[0] = Program.oGlobal.MacId.ToString();
                    // With preview off, the report goes straight to the printer through the static
                    // helper. With preview on, the viewer window is shown with the machine id as
                    // its parameter.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportName, Program.oGlobal.RptPath, 3, reportItem);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        childForm.item[0] = Program.oGlobal.MacId.ToString();
                        childForm.Show();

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
        #endregion

        /// <summary>
        /// Returns the IM_Id of each checked and visible row as a comma-separated string and puts
        /// the count in intSelRecs. For example, checked rows with ids 12 and 15 give "12,15" with
        /// a count of 2. No checked rows give an empty string with a count of 0, and an exception
        /// gives null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int r = dataGridView1.Rows.Count;
                string strSelRecs = "";
                intSelRecs = 0;
                for (int i = 0; i < r; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 ChallanId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            ChallanId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strSelRecs = strSelRecs + ChallanId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // This removes the trailing comma added after the last id.
                    strSelRecs = strSelRecs.Substring(0, strSelRecs.Length - 1);
                }
                else
                {
                    strSelRecs = "";
                }
                return strSelRecs;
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
        /// Works like Get_Selected_Invoices, and also sets Result to true if any selected row is
        /// not flagged C or has the YellowGreen agent-commission mark. Result is never set back to
        /// false here, so the caller must start it at false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref Boolean Result)
        {
            try
            {
                int r = dataGridView1.Rows.Count;
                string strSelRecs = "";
                intSelRecs = 0;
                for (int i = 0; i < r; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 ChallanId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == System.Drawing.Color.YellowGreen)
                            {
                                Result = true; // DisAllow For FullBill
                            }
                            ChallanId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strSelRecs = strSelRecs + ChallanId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strSelRecs = strSelRecs.Substring(0, strSelRecs.Length - 1);
                }
                else
                {
                    strSelRecs = "";
                }
                return strSelRecs;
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
        /// Prints the checked invoices with Transport.rpt and then clears every checkbox and the
        /// Select All box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int r = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < r; i++)
                {
                    dataGridView1[0, i].Value = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
