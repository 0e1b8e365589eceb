/*
 * Runs an invoice list screen that loads invoices into the DataTable dt, binds them to
 * dataGridView1 and treats the last grid row as a totals row rather than an invoice. FillGV loads
 * dt through Program.ObjInvoiceDL. Set_Color_CalculateTotal then colours each row by payment
 * state, writes a status letter into the Flag column and fills the totals row. Update_FillGV and
 * DELETE_Function patch dt for a single invoice and rerun that same pass. The edit and delete
 * handlers later read the cell colours and Flag letters it leaves, so it must run after every
 * rebinding. The fields GvId and intRow carry the chosen invoice id and grid row index between
 * these methods.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECList1 : Form
    {

        /// <summary>
        /// Works out which invoice to edit, rejects it if it belongs to another year or has a tax
        /// type other than "10", asks for confirmation if money has already been received, and then
        /// opens the edit form for it.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start."));
                

                int intSelRecs = 0;
                // When CurrentRowFlag is "T" the target comes from the checkbox column (column 0).
                // Otherwise it comes from the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Both intSelRecs and GvId are passed by reference, so this call can change
                    // the invoice id that the later checks and the edit form use.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Exactly one checked row is required. With zero or several checked, every
                    // checkbox is cleared so the user starts the selection again.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }

                        dataGridView1.Focus();
                        // Moves the current cell back to the checkbox column of the same row, so
                        // the user can tick a single invoice straight away.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Nothing happens when the grid has no current row.
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The last grid row holds the totals written by Set_Color_CalculateTotal, so
                    // choosing it returns without editing anything.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {

                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = (long.Parse(dataGridView1["IM_Id", intRow].Value.ToString()));
                    }
                    else { return; }
                }

                // Set_Color_CalculateTotal paints column 1 LightYellow when the row's IM_Year
                // differs from Program.CurrentYear, so this blocks edits to invoices from other
                // years. The colours are compared through their string forms.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // Only rows whose IM_TaxTypeId text is exactly "10" can be edited. Any other
                // value, including an empty one, is refused as an old bill.
                if (dataGridView1["IM_TaxTypeId", intRow].Value.ToString() != "10")
                {
                    MessageBox.Show("You can not edit this Record. This Bill Is Old Bill");
                    return;
                }

                // A true result means an amount has been received against the bill. The user must
                // answer Yes to go on, and No ends the edit here.
                bool IsRcvd = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (IsRcvd)
                {
                    DialogResult res = MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.No)
                    { return; }
                }

                string StrInvoiceNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : "+ GvId + " and  InvNo : "+ StrInvoiceNo);

                // The edit form is told it is in "Edit" mode and given the invoice id. It shares
                // this form's MDI parent, so it opens inside the same main window.
                frmGInvoiceZENVATECNew1 frminvoice = new frmGInvoiceZENVATECNew1();
                frminvoice.SaveFlag = "Edit";
                frminvoice.Flag = "N";
                frminvoice.GvId = Convert.ToInt64(GvId.ToString());
                frminvoice.MdiParent = this.MdiParent;
                frminvoice.Show();

                // Called after Show, so the invoice's data is loaded into controls that the form
                // has already created and displayed.
                frminvoice.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End."));

            }
            catch (Exception ex)
            {
                // Every handler in this class reports errors the same way: the form name, method
                // name, message and source go to a message box and to the exception log, and the
                // exception is not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing goes through the normal form close path, so any closing handlers run
                // before the form goes away.
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
}
        /// <summary>
        /// Reloads one invoice, the one in GvId, after it has been edited. It replaces that
        /// invoice's row in dt, re-sorts dt and rebinds the grid, then recolours and retotals.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtReturn = new DataTable();

            // Setting EditId narrows the shared filter so the data layer returns only the edited
            // invoice, and its first row is the replacement.
            ObjInvoiceFilter.EditId = this.GvId;

            Program.ObjInvoiceDL.ReadAll_InvoiceList_ZENVATEC(ref dtReturn, ObjInvoiceFilter);
            DataRow[] dr;
            // If the reload finds nothing, dt keeps the old row unchanged but is still re-sorted
            // and rebound below.
            if (dtReturn.Rows.Count > 0)
            {
               // If GvId is not in dt, dr is empty and dr[0] throws. This method has no catch, so
               // the exception goes to whoever called Update_FillGV.
               dr = this.dt.Select("IM_Id='" + this.GvId.ToString() + "'");
                int rowindex = dt.Rows.IndexOf(dr[0]);
                this.dt.Rows.RemoveAt(rowindex);
                // ImportRow adds the fresh copy at the end of dt, which is why the table is
                // re-sorted afterwards.
                this.dt.ImportRow(dtReturn.Rows[0]);
            }

            DataView dataview = new DataView(this.dt);
            // Sorting by date and then invoice number puts the replaced row back where it belongs.
            // For example, an edited invoice dated the 3rd moves ahead of rows dated the 4th.
            dataview.Sort = " IM_date Asc, IM_InvoiceNo Asc";

            // ToTable builds a new table in the sorted order and replaces dt. After rebinding,
            // grid row i and dt.Rows[i] are the same invoice, and the reselection step in
            // Set_Color_CalculateTotal depends on that.
            this.dt = dataview.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = this.dt;


            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Replaces dt with a fresh load for the given filter and rebinds the grid. The parameter
        /// has the same name as the member that Update_FillGV uses, so inside this method the
        /// parameter hides that member and the filter passed here is not stored.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_ZENVATEC(ref dt, ObjInvoiceFilter);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                
                // Colouring and totals have to be recomputed on every rebind, because the edit and
                // delete checks read the row colours and Flag values this call writes.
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
        /// Goes through every invoice row to set DueDays, the row colour and the Flag letter and to
        /// highlight certain cells. It then sums dt's numeric columns into the last grid row and
        /// moves the current cell back to the working row. Any exception is caught and ignored,
        /// which leaves the rest of the colouring, totals and selection undone.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // Stops one row short of the end because the last grid row takes the totals, not
                // an invoice.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (!(dataGridView1.Rows.Count - 1 == i))
                    {
                        // DueDays is set only when something is still pending. It counts whole
                        // days since IM_Date, so an invoice dated 10 days and 5 hours ago shows
                        // 10.
                        if (Convert.ToDouble(dataGridView1["PendAmt", i].Value.ToString()) != 0)
                        {
                            TimeSpan ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int Days = 0;
                            Days = ts.Days;
                            dataGridView1["DueDays", i].Value = Days.ToString();
                       }
                        // The first branch that matches sets the status. Nothing pending, or a
                        // Cash sale, gives LightGreen with "C". A positive received amount gives
                        // LightBlue with "P". A positive sales-return amount also gives "P".
                        // Anything else gives LightPink with "F".
                        if (Convert.ToDouble(dataGridView1["PendAmt", i].Value.ToString()) == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["RcvdAmt", i].Value != null && dataGridView1["RcvdAmt", i].Value.ToString() != "")
                        {
                            // For example, a credit invoice with PendAmt 500 and RcvdAmt 200
                            // becomes LightBlue "P". The same invoice with RcvdAmt 0 falls to the
                            // else branch and becomes LightPink "F".
                            if (Convert.ToDouble(dataGridView1["RcvdAmt", i].Value.ToString()) > 0 && Convert.ToDouble(dataGridView1["PendAmt", i].Value.ToString()) != 0)
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                dataGridView1["Flag", i].Value = "P";
                            }
                            else
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                                dataGridView1["Flag", i].Value = "F";
                            }
                        }
                        else if (dataGridView1["SRAmt", i].Value != null && dataGridView1["SRAmt", i].Value.ToString() != "")
                        {
                            // This branch is reached only when RcvdAmt is null or empty. A
                            // positive SRAmt then still counts as partly settled.
                            if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0 && Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) != 0)
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                dataGridView1["Flag", i].Value = "P";
                            }
                            else
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                                dataGridView1["Flag", i].Value = "F";
                            }

                       }
                        else
                        {
                            // A credit invoice with an amount pending and neither a received nor a
                            // sales-return value is marked LightPink "F".
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", i].Value = "F";
                        }

                        // A non-empty AD_TaxForm paints the three form cells LightYellow.
                        // IM_RcvdForm equal to "T" then overrides them to DarkGreen.
                        if (dataGridView1["AD_TaxForm", i].Value.ToString().Length > 0)
                        {

                            dataGridView1["AD_TaxForm", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_FormNo", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_FormDate", i].Style.BackColor = Color.LightYellow;
                            if (dataGridView1["IM_RcvdForm", i].Value.ToString() == "T")
                            {
                                dataGridView1["AD_TaxForm", i].Style.BackColor = Color.DarkGreen;
                                dataGridView1["IM_FormNo", i].Style.BackColor = Color.DarkGreen;
                                dataGridView1["IM_FormDate", i].Style.BackColor = Color.DarkGreen;
                            }
                        }


                        // Rows whose IM_Year is not the current year get their first four cells
                        // painted LightYellow. Column 1 of those rows is what btnEdit_Click and
                        // btnDelete_Click test to refuse changes.
                        if (dataGridView1["IM_Year", i].Value.ToString()+"" != Program.CurrentYear.ToString() + "")
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        }

                    }

                    // This sits outside the status chain, so any row with a positive SRAmt gets
                    // its key cells marked in DarkBlue with white text, whatever its status
                    // colour.
                    if (dataGridView1["SRAmt", i].Value != null && dataGridView1["SRAmt", i].Value.ToString() != "")
                    {
                        if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0 && Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) != 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            // Column 1 keeps its LightYellow so the other-year marker survives.
                            // Without this check, the edit and delete guards would let old-year
                            // rows with returns through.
                            if (dataGridView1.Rows[i].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_StrInvNo"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["IM_Date"].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells["CustName"].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            if (dataGridView1.Rows[i].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_Id"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_StrInvNo"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["IM_Date"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["CustName"].Style.ForeColor = Color.White;
                       }
                    }

                    // A positive CommId highlights the bill and received amounts in DarkGreen with
                    // white text. An empty or null value is skipped.
                    if (dataGridView1["CommId", i].Value != null && dataGridView1["CommId", i].Value.ToString() != "")
                    {
                        if (Convert.ToInt64(dataGridView1["CommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].Cells["IM_BillAmt"].Style.BackColor = Color.DarkGreen;
                            dataGridView1.Rows[i].Cells["RcvdAmt"].Style.BackColor = Color.DarkGreen;

                            dataGridView1.Rows[i].Cells["IM_BillAmt"].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells["RcvdAmt"].Style.ForeColor = Color.White;
                        }
                    }
                }

                // Sum over no rows, or over a column that holds only nulls, gives DBNull, whose
                // text is empty. In that case the totals cell is left as it was.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    // The sums come from dt, which is bound to the grid row for row, so they cover
                    // the same invoices the loop above coloured.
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
                if (dt.Compute("Sum(RcvdAmt)", "") != null && dt.Compute("Sum(RcvdAmt)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmt)", "");
                }
                if (dt.Compute("Sum(PendAmt)", "") != null && dt.Compute("Sum(PendAmt)", "").ToString() != "")
                {
                    dataGridView1["PendAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendAmt)", "");
                }
                if (dt.Compute("Sum(Mtrs)", "") != null && dt.Compute("Sum(Mtrs)", "").ToString() != "")
                {
                    dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Mtrs)", "");
                }
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                }

                dataGridView1.Focus();


                // The totals row is styled last so its colours override any row colour set for
                // that index.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // After an edit (GvId > 0) the cursor goes to the edited invoice wherever it
                // landed after sorting. Otherwise the cursor goes to the remembered row index, and
                // intRow is reset to -1 so that later refreshes do not move it again.
                if (intRow >= 0)
                {
                    if (GvId > 0)

                    {
                        // The row found in dt can be used as a grid index because dt is bound
                        // directly with no separate grid sort. If the id is missing, dr[0] throws
                        // and the selection simply does not move.
                        DataRow[] dr = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(dr[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // After a delete, GvId is 0, so the cursor lands on the same index as
                        // before. For example, deleting row 4 leaves the cursor on the invoice
                        // that moved up into row 4.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Deletes the invoice in GvId through the data layer first and only then removes its row
        /// from dt. The caller must already have checked and confirmed the delete.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
         
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                

                Program.ObjInvoiceDL.Delete_ZENVATEC(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // If the id is not in dt, dr[0] throws after the database delete has already run.
                // The catch then reports the error, and the grid is not updated.
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int rowindex = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(rowindex);
                DataView dataview = new DataView(dt);
                dataview.Sort = " IM_date Asc, IM_InvoiceNo Asc";

                // Re-sorting into a new table keeps grid row i and dt.Rows[i] on the same invoice,
                // as the reselection in Set_Color_CalculateTotal requires.
                dt = dataview.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Clearing GvId before recolouring sends Set_Color_CalculateTotal down its
                // index-based branch, so the cursor stays at the deleted row's position.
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
        /// Chooses one invoice in the same way as btnEdit_Click and refuses the delete for
        /// other-year rows, for settled credit bills and for anything the data layer flags. Only
        /// after the user confirms does it call DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start."));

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
                    // As in the edit path, a missing current row or the totals row ends the
                    // handler.
                    if (dataGridView1.CurrentRow == null) {return; }
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {

                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = (long.Parse(dataGridView1["IM_Id", intRow].Value.ToString()));
                    }
                    else { return; }

                }

                // This relies on the LightYellow other-year marker that Set_Color_CalculateTotal
                // leaves on column 1.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }


                // Only bills with a positive amount are checked against their payment status.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0)
                {

                    // Credit bills marked "C" or "P" by Set_Color_CalculateTotal cannot be
                    // deleted, while Cash bills can. For example, a credit bill of 1000 with 400
                    // received is "P" and is refused, but a Cash bill of 1000 passes this check.
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P") && (dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash"))
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
               }



                // This is a second, server-side check. A true result blocks the delete whatever
                // the grid shows.
                bool IsRcvd = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (IsRcvd)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                string StrInvoiceno = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                // Showing the invoice number lets the user confirm the exact bill before anything
                // is removed.
                DialogResult result = MessageBox.Show("Are You sure want to delete This Invoice No : " + StrInvoiceno + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                            DELETE_Function();
                            break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record."));
                        break;
                }
  
                // GvId is cleared after either answer so that a later refresh does not jump to a
                // stale invoice.
                GvId = 0;

                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End."));

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds a comma-separated list of IM_Id values from rows that are both checked and
        /// visible, and counts them into intSelRecs. For example, checked rows with ids 12 and 15
        /// give "12,15" and a count of 2. No checked rows give "" and 0, and an error gives null.
        /// </summary>
        public String Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                String strValues = "";
                intSelRecs = 0;


                for (int i = 0; i < intCount; i++)
                {
                    // Convert.ToBoolean accepts both the 1 and 0 written by chkSelectAll_Click and
                    // the true and false written by the space-bar toggle, so either kind of value
                    // counts here.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 intTemp = 0;
                        // Checked rows that are hidden are left out of both the list and the
                        // count.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intTemp = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            strValues = strValues + intTemp.ToString() + ",";
                            intSelRecs = intSelRecs + 1;

                        }
                    }
                }
                // Drops the trailing comma, which is there only when at least one id was added.
                if (intSelRecs > 0)
                    strValues = strValues.Substring(0, strValues.Length - 1);
                else
                    strValues = "";

                return strValues;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the grid from the current filter settings.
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
        /// Refills CmbUser with a placeholder "User" item carrying id 0, followed by one item per
        /// entry in Program.lstUser.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {

                this.CmbUser.Items.Clear();
                this.CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                int intRows = 0;
                if (Program.lstUser.Count > 0)
                {
                    for (intRows = 0; intRows < Program.lstUser.Count; intRows++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[intRows].User__UM_User.ToString(), Program.lstUser[intRows].ID__UM_Id));
                    }
                }
                // Shows the placeholder, so no real user is chosen by default.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // Changing the filter type clears any earlier pick in alstFilter, so a stale id is
                // not applied to the new filter.
                alstFilter.SelId = 0;
                alstFilter.SelText = "";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void pnlFilter_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }
        private void alstFilter_ShowList()
        {
            try
            {
                // Places the popup list at a fixed offset from gbWork and gives it a fixed size.
                alstFilter.X_Axis = this.gbWork.Location.X + 430;
                alstFilter.Y_Axis = this.gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                // The groups for the list are passed as one comma-separated string built from two
                // group values in Program.oGlobal.
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpHaste;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // Picking an entry in the popup list refreshes the grid straight away, with no
                // separate filter click needed.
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
        /// Sets or clears column 0 on every invoice row to match chkSelectAll, using 1 and 0 rather
        /// than true and false.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {

                int TotalRows;
                if (chkSelectAll.Checked == true)
                {
                    TotalRows = dataGridView1.Rows.Count;
                    // The loop bound of TotalRows - 1 leaves the totals row unticked.
                    for (int intRows = 0; intRows < TotalRows - 1; intRows++)
                    {
                        this.dataGridView1[0, intRows].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    TotalRows = dataGridView1.Rows.Count;
                    for (int intRows = 0; intRows < TotalRows - 1; intRows++)
                    {
                        this.dataGridView1[0, intRows].Value = 0;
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
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (character 13) is turned into a Tab so focus moves on to the next control.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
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
        /// Space toggles the checkbox of the grid's current row, but only while the static
        /// dgFocusFlag is set. Enter anywhere on the form refreshes the grid.
        /// </summary>
        private void frmGInvoiceZENVATECList1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 32)
                {
                    if (frmGInvoiceZENVATECList1.dgFocusFlag == true)
                    {
                        int row;
                        row = dataGridView1.CurrentRow.Index;
                        if (dataGridView1[0, row].Value != null)
                        {
                            // These two checks first turn the numeric 0 and 1 written by
                            // select-all into booleans, so the toggle below can read the value.
                            // For example, 1 becomes true, and the toggle then sets it to false.
                            if (dataGridView1[0, row].Value.ToString() == "0")
                            {
                                dataGridView1[0, row].Value = false;
                            }
                            if (dataGridView1[0, row].Value.ToString() == "1")
                            {
                                dataGridView1[0, row].Value = true;
                            }
                            if (Convert.ToBoolean(dataGridView1[0, row].Value.ToString()))
                            {
                                dataGridView1[0, row].Value = false;
                            }
                            else
                            {
                                dataGridView1[0, row].Value = true;
                            }
                        }
                        else
                        {
                            // An empty cell counts as unticked, so the first press ticks it.
                            dataGridView1[0, row].Value = true;
                        }
                    }
                }
                if (e.KeyChar == 13)
                {
                    // Enter refreshes the grid from the current filters through the same method as
                    // the Filter button.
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
    }
}
