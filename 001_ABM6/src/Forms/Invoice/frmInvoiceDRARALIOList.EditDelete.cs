/*
 * Lists invoices in a grid and handles editing, deleting and printing from that list. FillGV loads
 * the filtered invoices into the shared DataTable dt and binds it. Set_Color_CalculateTotal then
 * colours each data row, writes its due days and its C, P or F flag, and puts column sums into the
 * grid's last row. Edit and delete pick one record into the fields GvId and intRow, then refuse it
 * when the year colour, commission, amounts or data-layer checks say so. The colours and flags
 * written by Set_Color_CalculateTotal are read back by those checks, so it must run after every
 * binding. Printing collects the rows ticked in column 0, writes each invoice through the data
 * layer and opens or prints one .rpt report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using ClassLibrary1;
using ABM6_Invoice.Defination;
using Weldano;
using IxveRix.Defination;
using ABM6_Account.Defination;

using ABM6_Reference.Defination;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDRARALIOList : Form
    {
        /// <summary>
        /// Sets the fixed look of the grid. Column 0, the tick box read by the selection and print
        /// methods, is narrowed to 40, and rows alternate white and pink. The per-row colours set
        /// later in Set_Color_CalculateTotal override the alternating colour, because a row's
        /// DefaultCellStyle takes precedence over the grid-wide row styles. The indexes up to 4
        /// need at least five columns; with fewer, the catch reports the error.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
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
            catch (Exception Ex)
            {
                // Every catch in this form builds the same text from the form name, the running
                // method's name, the exception message and its source. It shows that text and
                // writes it to the exception log, so a failure ends only the current action and
                // the form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the chosen invoice in frmInvoiceDRARALIONew for editing after a chain of refusals.
        /// Each check returns early with its own message, so the order of the checks decides which
        /// message the user sees first.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                // With CurrentRowFlag "T" the record comes from the ticked rows; otherwise it
                // comes from the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // The count and GvId are passed by reference. Anything other than exactly one
                    // counted record shows the warning, clears every tick and puts focus back on
                    // column 0 of the current row.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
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
                    // The last grid row holds the column totals, so a cursor resting on it selects
                    // nothing and the handler ends.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // A LightYellow cell 1 is the mark Set_Color_CalculateTotal paints on invoices
                // whose IM_Year differs from Program.CurrentYear. The test compares colour names,
                // so it only works once that method has run on the current binding.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // A positive IM_CommId, the same value that turns AgentName YellowGreen, blocks
                // editing.
                if (Convert.ToInt64(dataGridView1["IM_CommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                bool Result;
                // When the data layer returns true, which the prompt describes as an amount
                // received, the user may still go on. Only No returns here; Yes falls through to
                // the GST check.
                Result = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Result == true)
                {
                    DialogResult res1;
                    res1 = MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (res1)
                    {
                        case DialogResult.No:
                            return;
                    }
                }
                // A true result here refuses the record outright and points the user to the GST
                // invoice list, even if the user agreed to go on above.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (Result == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvNo;
                InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);
                // The edit form gets SaveFlag "Edit", Flag "N" and the id, and it shares this
                // form's MDI parent. It is filled only after Show, so its Load handler runs before
                // Fill_ControlsWithData loads the record.
                frmInvoiceDRARALIONew CD = new frmInvoiceDRARALIONew();
                CD.SaveFlag = "Edit";
                CD.Flag = "N";
                CD.GvId = Convert.ToInt64(GvId.ToString());
                CD.MdiParent = this.MdiParent;
                CD.Show();
                CD.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region BUTTON EVENTS
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region FUNCTIONS

        /// <summary>
        /// Replaces dt with a fresh table read for the given filter, binds it and recolours it; the
        /// third argument, 0, is passed through to the data layer unchanged. Binding a new table
        /// recreates the grid rows and drops all earlier per-row styles and ticks, which is why
        /// Set_Color_CalculateTotal must follow.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Walks every grid row except the last, which receives the totals, and derives due days, a
        /// status flag and colours from each row's own cells. The Flag column is read by
        /// btnDelete_Click and Get_Selected_PaidInvoices, and the LightYellow and YellowGreen
        /// colours are read back as markers, so the paint order here is part of the logic. An empty
        /// or non-numeric amount, date or day cell throws and stops the whole pass at that row.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (!(dataGridView1.Rows.Count - 1 == i))
                    {
                        // Due days are written only for rows with money still pending; settled
                        // rows keep whatever DueDays value the query returned.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {

                            TimeSpan DaysDiff;
                            // TimeSpan.Days keeps only whole days, so an invoice 40 days and 20
                            // hours old counts as 40.
                            DaysDiff = System.DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int Pd = 0;

                            // With payment days on, overdue time starts after the credit period.
                            // An invoice 40 days old with IM_PymtDays 30 gets 10, and one 25 days
                            // old gets 0. With the box off, the same two invoices get 40 and 25.
                            if (chkWithPymtDays.Checked)
                            {
                                if (DaysDiff.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    Pd = DaysDiff.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                Pd = DaysDiff.Days;
                            }
                            dataGridView1["DueDays", i].Value = Pd.ToString();
                        }
                        // Status precedence: nothing pending or a cash sale gives green and flag
                        // C. Otherwise a positive net amount, or failing that a positive IM_GrAmt,
                        // gives blue and P; anything else is pink and F. For example, a credit
                        // invoice with 500 pending and a net amount of 500 becomes P.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) == 0 || dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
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

                        // IM_RMClear "T" overrides the status above with flag C and a sea-green
                        // row. A cleared invoice therefore counts as closed for the delete check
                        // even while money is pending.
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        // Rows with a positive IM_GrAmt get dark blue identifying cells with white
                        // text; these cell styles sit on top of the row colour chosen above.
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

                        // The YellowGreen AgentName cell is the marker Get_Selected_PaidInvoices
                        // tests for commission.
                        if (Convert.ToInt64(dataGridView1["IM_CommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }

                        // This runs after the dark blue step, so a previous-year row shows
                        // LightYellow on cells 0, 1, IM_Id and IM_InvoiceNo even when it also has
                        // a GR amount. Cell 1 is the one edit and delete check. The comparison is
                        // between strings, so IM_Year must be formatted the same way as
                        // Program.CurrentYear.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = Color.LightYellow;
                            dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.BackColor = Color.LightYellow;
                        }
                    }
                }

                //'-- Calculate Invoice Value
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && (dt.Compute("Sum(IM_BillAmt)", "").ToString() != ""))
                {
                    // The sums come from dt, so they cover every loaded invoice, including rows
                    // hidden in the grid. When a column has no values, Compute returns DBNull,
                    // whose text is empty, and the total cell is left untouched.
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg1Amt)", "") != null && (dt.Compute("Sum(IM_Chrg1Amt)", "").ToString() != ""))
                {
                    dataGridView1["IM_Chrg1Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg1Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg2Amt)", "") != null && (dt.Compute("Sum(IM_Chrg2Amt)", "").ToString() != ""))
                {
                    dataGridView1["IM_Chrg2Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg2Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg3Amt)", "") != null && (dt.Compute("Sum(IM_Chrg3Amt)", "").ToString() != ""))
                {
                    dataGridView1["IM_Chrg3Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg3Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg4Amt)", "") != null && (dt.Compute("Sum(IM_Chrg4Amt)", "").ToString() != ""))
                {
                    dataGridView1["IM_Chrg4Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg4Amt)", "");
                }
                if (dt.Compute("Sum(IM_NetAmt)", "") != null && (dt.Compute("Sum(IM_NetAmt)", "").ToString() != ""))
                {
                    dataGridView1["IM_NetAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_NetAmt)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && (dt.Compute("Sum(PendingAmt)", "").ToString() != ""))
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }

                if (dt.Compute("Sum(IM_GrAmt)", "") != null && (dt.Compute("Sum(IM_GrAmt)", "").ToString() != ""))
                {
                    dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GrAmt)", "");
                }
                dataGridView1.Focus();
                // The totals row gets the program-wide last-row colours once all its sums are in
                // place.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Restores the cursor to the record last worked on; when GvId is set, the row is
                // looked up by IM_Id because a re-sort can move it. A GvId absent from dt makes dr
                // empty and the lookup throws, which the catch below reports and logs.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] dr;
                        dr = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(dr[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // Without a GvId, the cursor returns to the saved row position and intRow
                        // is reset to -1, so the next recolouring leaves the cursor alone. After a
                        // delete, this lands on the invoice that moved into the removed one's
                        // place.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Deletes GvId through the data layer, then updates the screen from dt instead of reading
        /// the list again: the row is removed, the table is re-sorted by date and then invoice
        /// number, and it is rebound. GvId is cleared before the recolouring so the cursor is
        /// restored by intRow position; a lookup by id would not find the deleted row. The second
        /// argument, false, is passed through to the data layer unchanged.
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
                DataRow[] dsrow;
                // The id is looked up in dt, which still holds the row because only the stored
                // record has been deleted so far.
                dsrow = dt.Select("IM_Id='" + GvId + "'");
                int Row;
                Row = dt.Rows.IndexOf(dsrow[0]);
                dt.Rows.RemoveAt(Row);
                DataView dview = new DataView(dt);
                dview.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                // ToTable copies the rows in view order into a new table, so dt is replaced and
                // the grid must be bound to it again.
                dt = dview.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Deletes one invoice. It uses the same selection and year checks as editing, then applies
        /// stricter money checks and asks for confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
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
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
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
                // A billed credit invoice flagged C or P (settled, partly paid or cleared by
                // IM_RMClear) cannot be deleted; cash invoices and rows flagged F pass. For
                // example, a credit invoice with a bill of 1,000 and nothing pending is flagged C
                // and is refused.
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
                bool Result;
                // This check takes the id as text, while the GST check that follows takes it as a
                // number.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (Result == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }               
                string InvNo;
                InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // Only Yes deletes. Either answer then falls through to clear GvId, so the next
                // action must select a record again.
                DialogResult res = MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (res)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints through Read_InvoiceData_ToPrintNew with the "Invoice" flag, then clears Select
        /// All and every tick so the next print starts with nothing chosen.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int ViewRows = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < ViewRows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices in four steps: collect their ids, call Delete_rpt_invoice(0),
        /// write each invoice through Print or Print_InvoiceList, and open or send one report.
        /// PrintFlag picks both the copy label and the report file. "Invoice" asks for a type,
        /// while "Challan", "Packing Slip", "Transport" and "InvoiceList" use fixed reports and the
        /// label "Original".
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int ViewRows = dataGridView1.Rows.Count;
                string InvType = "";
                string ReportName2 = "";
                List<long> InvId = new List<long>();
                DataGridViewRow SelRow = new DataGridViewRow();
                // CurrentRow is read before the loop and its index is stored in intRow. With no
                // current row, SelRow is null and the Index access throws, which the catch
                // reports.
                SelRow = dataGridView1.CurrentRow;
                intRow = SelRow.Index;
                for (int i = 0; i < ViewRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Column 5 must hold a value other than "reference". A single ticked row
                        // that fails this test stops the whole print before anything is written.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            InvId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                if (InvId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int NoOfRecs;
                NoOfRecs = InvId.Count;
                // Delete_rpt_invoice(0) is called once, before any invoice is read or written.
                long x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInv = new ABM6_Invoice.Defination.Invoice();
                char Print = 'T';
                // The INI key InvTypeOption in section DBSalesInvoiceList decides how the invoice
                // type is chosen: "T" opens frmInvoiceType, and any other value uses the selection
                // in cmbInvoiceType.
                InvType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (InvType.ToString() == "T")
                    {
                        #region Invoice Type
                        frmInvoiceType ObjfrmInvoiceType = new frmInvoiceType();
                        ObjfrmInvoiceType.ShowDialog();
                        // The dialog hands back its choice through Program.oGlobal.InvoiceType and
                        // ReportName. Printing ends only when both are empty; if just one is
                        // empty, it goes on.
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName2 = Program.oGlobal.ReportName;
                        if (Originaldup == "" && ReportName2 == "")
                        {
                            return;
                        }
                        #endregion
                    }
                    else
                    {
                        // The selected AmisysItem gives the copy label in Text and the report file
                        // name, without its extension, in Text2. With nothing selected, the cast
                        // yields null and the catch reports the resulting error.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName2 = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                // Each id is read again from the data layer, so the print uses stored values
                // rather than what the grid shows.
                for (int i = 0; i < NoOfRecs; i++)
                {
                    long Id_invno;
                    int Ret;
                    Id_invno = Convert.ToInt64(InvId[i].ToString());
                    oInv = Program.ObjInvoiceDL.Read_InvoiceNew(Id_invno);
                    // For challans and packing slips printed without the rate box ticked, Remarks3
                    // of the invoice just read is set to "False" before that object is passed on
                    // to be written.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            oInv.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // Print is 'Y' with addresses and 'N' without; the 'T' it starts with is
                    // always replaced before use.
                    if (ChkWithAddress.Checked)
                    {
                        Print = 'Y';
                    }
                    else
                    {
                        Print = 'N';
                    }
                    // InvoiceList uses its own data-layer writer; every other flag goes through
                    // Print with the same label and address flag.
                    if (PrintFlag == "InvoiceList")
                    {
                        Ret = Program.ObjInvoiceDL.Print_InvoiceList(oInv, Originaldup, Print, PrintFlag);
                    }
                    else
                    {
                        Ret = Program.ObjInvoiceDL.Print(oInv, Originaldup, Print, PrintFlag);
                    }
                }
                if (NoOfRecs == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (NoOfRecs != 0)
                {
                    #region Report assign selection formula and calling the report for view/ print
                    ABM_6.Reports.Master.rptViewerCustomer Rep = new ABM_6.Reports.Master.rptViewerCustomer();

                    // Challan and Packing Slip share ChallanNew.rpt. For "Invoice", the name
                    // chosen above is kept, and any other flag also falls to that branch with
                    // whatever ReportName2 holds.
                    if (PrintFlag == "Challan")
                    {
                        Rep.ReportName = "ChallanNew.rpt";
                        ReportName2 = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        Rep.ReportName = "Transport.rpt";
                        ReportName2 = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        Rep.ReportName = "InvoiceList.rpt";
                        ReportName2 = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        Rep.ReportName = "ChallanNew.rpt";
                        ReportName2 = "ChallanNew.rpt";
                    }
                    else
                    {
                        Rep.ReportName = ReportName2.ToString();
                    }
                    Rep.ReportPath = Program.oGlobal.RptPath;
                    // The machine id goes into the first parameter slot for both direct printing
                    // and preview.
                    Rep.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // With preview unticked, the report goes straight to the printer through the
                    // static helper; with it ticked, the viewer form is shown.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName2, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        Rep.item[0] = Program.oGlobal.MacId.ToString();
                        Rep.Show();

                    }
                    #endregion
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns, as a comma list, the IM_Id values of rows that are both ticked and visible, and
        /// counts them in intSelRecs; ticks on hidden rows are ignored. For ticked ids 12 and 15 it
        /// returns "12,15" with a count of 2. With none ticked it returns an empty string and 0,
        /// and on error it returns null with the count reached so far.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int ViewRows = dataGridView1.Rows.Count;
                string InvIds = "";
                intSelRecs = 0;
                for (int i = 0; i < ViewRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long InvId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            InvIds = InvIds + InvId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma the loop appends after every id.
                    InvIds = InvIds.Substring(0, InvIds.Length - 1);
                }
                else
                {
                    InvIds = "";
                }
                return InvIds;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds the same list and count as Get_Selected_Invoices. It also sets Result to true
        /// when any ticked, visible row is not flagged C or carries the YellowGreen commission
        /// marker on AgentName. Result is never set to false here, so the caller's starting value
        /// stands when every row passes.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int ViewRows = dataGridView1.Rows.Count;
                string InvIds = "";
                intSelRecs = 0;
                for (int i = 0; i < ViewRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long InvId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Both tests read what Set_Color_CalculateTotal wrote, so they only
                            // hold for a grid coloured after its last binding.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            InvIds = InvIds + InvId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    InvIds = InvIds.Substring(0, InvIds.Length - 1);
                }
                else
                {
                    InvIds = "";
                }
                return InvIds;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices on Transport.rpt with the label "Original", then clears
        /// Select All and every tick.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int ViewRows = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < ViewRows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

          
        }
        /// <summary>
        /// Reloading goes through Fill_InviceGridView; any exception that reaches this handler is
        /// shown and logged.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
