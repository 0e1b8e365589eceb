/*
 * Lists invoices in a grid bound to the shared table dt, with one extra last grid row that holds
 * column totals. FillGV loads the full list, and Update_FillGV swaps in one fresh record.
 * DELETE_Function removes a row from the database and from dt. Each of these rebinds the grid and
 * then calls Set_Color_CalculateTotal, which sets each row's status flag and colours, writes the
 * totals and moves the cursor back to a row using intRow and GvId. btnDelete_Click relies on the
 * flags and colours set there, so the colour pass must run before a delete is attempted.
 */
namespace ABM_6.Forms.GInvoice
{
    using Weldano;
    using ObbeNix;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmGInvoiceZENVATECList : Form
    {
        /// <summary>
        /// Reloads only the record GvId, passing it through the filter's EditId. It then replaces
        /// that record's row in dt, re-sorts the table and rebinds the grid. GvId must already be
        /// in dt, or RowIndx[0] throws; this method has no catch, so the exception reaches the
        /// caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtTemp = new DataTable();
            this.ObjInvoiceFilter.EditId = this.GvId;
            Program.ObjInvoiceDL.ReadAll_InvoiceList_ZENVATEC(ref dtTemp, this.ObjInvoiceFilter);
            // If the reload returns no row, dt keeps its old copy of the record, but it is still
            // re-sorted and rebound below.
            if (dtTemp.Rows.Count > 0)
            {
                DataRow[] RowIndx = this.dt.Select("IM_Id='" + this.GvId + "'");
                int indx = this.dt.Rows.IndexOf(RowIndx[0]);
                this.dt.Rows.RemoveAt(indx);
                // ImportRow appends the new row at the end of dt, so the sort below is what puts
                // it back in date order.
                this.dt.ImportRow(dtTemp.Rows[0]);
            }
            // ToTable builds a new DataTable in the sorted order, so dt is replaced and the grid
            // must be rebound to the new table. Grid row indexes then match dt row indexes, which
            // the reselect step in Set_Color_CalculateTotal depends on.
            DataView view = new DataView(this.dt);
            view.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            this.dt = view.ToTable();
            this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            this.dataGridView1.DataSource = this.dt;
            this.Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Replaces dt with a fresh table for the given filter, binds it and runs the colour and
        /// totals pass. Any failure is shown to the user and written to the exception log.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                this.dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_ZENVATEC(ref this.dt, ObjInvoiceFilter);
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = this.dt;
                this.Set_Color_CalculateTotal();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Walks every grid row except the last, which serves as the totals row. For each row it
        /// fills DueDays, sets Flag and colours, then writes column sums into the last row and
        /// restores the current cell. Any exception ends the pass at that point, so later rows and
        /// the totals can be left unset.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The bound Rows.Count - 1 keeps the totals row out of the per-row flags and
                // colours.
                for (int i = 0; i < (this.dataGridView1.Rows.Count - 1); i++)
                {
                    if (this.dataGridView1.Rows.Count - 1 != i)
                    {
                        // PendAmt and IM_Date must convert for every row. An empty or non-numeric
                        // value throws and aborts the whole pass.
                        if (Convert.ToDouble(this.dataGridView1["PendAmt", i].Value.ToString()) != 0.0)
                        {
                            // DueDays counts whole days since the invoice date, and only while an
                            // amount is pending. Example: an invoice dated 10.5 days ago gives
                            // span.Days = 10, stored as "10".
                            TimeSpan span = (TimeSpan)(DateTime.Now - Convert.ToDateTime(this.dataGridView1["IM_Date", i].Value.ToString()));
                            int outDays = 0;
                            outDays = span.Days;
                            this.dataGridView1["DueDays", i].Value = outDays.ToString();
                        }
                        // Sets the status flag in priority order. Nothing pending, or a Cash sale,
                        // gives C on LightGreen. A RcvdAmt above zero with an amount still pending
                        // gives P on LightBlue. When RcvdAmt is empty, SRAmt is checked the same
                        // way. Anything else gives F on LightPink.
                        if (Convert.ToDouble(this.dataGridView1["PendAmt", i].Value.ToString()) == 0.0)
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            this.dataGridView1["Flag", i].Value = "C";
                        }
                        else if (this.dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            this.dataGridView1["Flag", i].Value = "C";
                        }
                        else if ((this.dataGridView1["RcvdAmt", i].Value != null) && (this.dataGridView1["RcvdAmt", i].Value.ToString() != ""))
                        {
                            if ((Convert.ToDouble(this.dataGridView1["RcvdAmt", i].Value.ToString()) > 0.0) && (Convert.ToDouble(this.dataGridView1["PendAmt", i].Value.ToString()) != 0.0))
                            {
                                this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                this.dataGridView1["Flag", i].Value = "P";
                            }
                            else
                            {
                                this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                                this.dataGridView1["Flag", i].Value = "F";
                            }
                        }
                        else if ((this.dataGridView1["SRAmt", i].Value != null) && (this.dataGridView1["SRAmt", i].Value.ToString() != ""))
                        {
                            if ((Convert.ToDouble(this.dataGridView1["SRAmt", i].Value.ToString()) > 0.0) && (Convert.ToDouble(this.dataGridView1["SRAmt", i].Value.ToString()) != 0.0))
                            {
                                this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                this.dataGridView1["Flag", i].Value = "P";
                            }
                            else
                            {
                                this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                                this.dataGridView1["Flag", i].Value = "F";
                            }
                        }
                        else
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            this.dataGridView1["Flag", i].Value = "F";
                        }
                        // Rows with a tax form get the three form cells in LightYellow. They turn
                        // DarkGreen once IM_RcvdForm is "T".
                        if (this.dataGridView1["AD_TaxForm", i].Value.ToString().Length > 0)
                        {
                            this.dataGridView1["AD_TaxForm", i].Style.BackColor = Color.LightYellow;
                            this.dataGridView1["IM_FormNo", i].Style.BackColor = Color.LightYellow;
                            this.dataGridView1["IM_FormDate", i].Style.BackColor = Color.LightYellow;
                            if (this.dataGridView1["IM_RcvdForm", i].Value.ToString() == "T")
                            {
                                this.dataGridView1["AD_TaxForm", i].Style.BackColor = Color.DarkGreen;
                                this.dataGridView1["IM_FormNo", i].Style.BackColor = Color.DarkGreen;
                                this.dataGridView1["IM_FormDate", i].Style.BackColor = Color.DarkGreen;
                            }
                        }
                        // Runs after the status branches, so IM_RMClear = "T" overrides any
                        // earlier flag with C and LightSeaGreen.
                        if (this.dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            this.dataGridView1["Flag", i].Value = "C";
                        }
                        // Marks records from a year other than Program.CurrentYear by painting the
                        // first four cells LightYellow. btnDelete_Click reads cell 1's colour to
                        // refuse deleting such records.
                        if (this.dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            this.dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            this.dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            this.dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            this.dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        }
                    }
                    // A positive SRAmt paints the identifying cells DarkBlue with white text. Cell
                    // 1 is skipped when it is already LightYellow, so the other-year marker that
                    // btnDelete_Click checks survives.
                    if ((this.dataGridView1["SRAmt", i].Value != null) && (this.dataGridView1["SRAmt", i].Value.ToString() != ""))
                    {
                        if ((Convert.ToDouble(this.dataGridView1["SRAmt", i].Value.ToString()) > 0.0) && (Convert.ToDouble(this.dataGridView1["SRAmt", i].Value.ToString()) != 0.0))
                        {
                            this.dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            if (this.dataGridView1.Rows[i].Cells[1].Style.BackColor != Color.LightYellow)
                                this.dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells["IM_StrInvNo"].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells["IM_Date"].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells["CustName"].Style.BackColor = Color.DarkBlue;
                            this.dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            if (this.dataGridView1.Rows[i].Cells[1].Style.BackColor != Color.LightYellow)
                                this.dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[i].Cells["IM_Id"].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[i].Cells["IM_StrInvNo"].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[i].Cells["IM_Date"].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[i].Cells["CustName"].Style.ForeColor = Color.White;
                        }
                    }
                    // A CommId above zero highlights the bill and received amount cells in
                    // DarkGreen. CommId must be a whole number here, because Convert.ToInt64
                    // rejects text such as "3.5".
                    if ((this.dataGridView1["CommId", i].Value != null) && (this.dataGridView1["CommId", i].Value.ToString() != ""))
                    {
                        if (Convert.ToInt64(this.dataGridView1["CommId", i].Value.ToString()) > 0L)
                        {
                            this.dataGridView1.Rows[i].Cells["IM_BillAmt"].Style.BackColor = Color.DarkGreen;
                            this.dataGridView1.Rows[i].Cells["RcvdAmt"].Style.BackColor = Color.DarkGreen;
                            this.dataGridView1.Rows[i].Cells["IM_BillAmt"].Style.ForeColor = Color.White;
                            this.dataGridView1.Rows[i].Cells["RcvdAmt"].Style.ForeColor = Color.White;
                        }
                    }
                }
                // Sums are taken over every row of dt, not over the grid. Compute returns DBNull
                // when there is nothing to sum, and DBNull's text is empty, so the check leaves
                // that total cell untouched. Example: if all IM_GTotalAmt01 values are null, that
                // total is not written.
                if ((this.dt.Compute("Sum(IM_GTotalAmt01)", "") != null) && (this.dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_GTotalAmt01", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GTotalAmt01)", "");
                }
                if ((this.dt.Compute("Sum(IM_GDiscAmt)", "") != null) && (this.dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_GDiscAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GDiscAmt)", "");
                }
                if ((this.dt.Compute("Sum(IM_GTaxable)", "") != null) && (this.dt.Compute("Sum(IM_GTaxable)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_GTaxable", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GTaxable)", "");
                }
                if ((this.dt.Compute("Sum(IM_GCGST)", "") != null) && (this.dt.Compute("Sum(IM_GCGST)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_GCGST", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GCGST)", "");
                }
                if ((this.dt.Compute("Sum(IM_GSGST)", "") != null) && (this.dt.Compute("Sum(IM_GSGST)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_GSGST", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GSGST)", "");
                }
                if ((this.dt.Compute("Sum(IM_GIGST)", "") != null) && (this.dt.Compute("Sum(IM_GIGST)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_GIGST", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GIGST)", "");
                }
                if ((this.dt.Compute("Sum(IM_GST)", "") != null) && (this.dt.Compute("Sum(IM_GST)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_GST", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_GST)", "");
                }
                if ((this.dt.Compute("Sum(IM_BillAmt)", "") != null) && (this.dt.Compute("Sum(IM_BillAmt)", "").ToString() != ""))
                {
                    this.dataGridView1["IM_BillAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(IM_BillAmt)", "");
                }
                if ((this.dt.Compute("Sum(RcvdAmt)", "") != null) && (this.dt.Compute("Sum(RcvdAmt)", "").ToString() != ""))
                {
                    this.dataGridView1["RcvdAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(RcvdAmt)", "");
                }
                if ((this.dt.Compute("Sum(PendAmt)", "") != null) && (this.dt.Compute("Sum(PendAmt)", "").ToString() != ""))
                {
                    this.dataGridView1["PendAmt", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(PendAmt)", "");
                }
                if ((this.dt.Compute("Sum(Mtrs)", "") != null) && (this.dt.Compute("Sum(Mtrs)", "").ToString() != ""))
                {
                    this.dataGridView1["Mtrs", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(Mtrs)", "");
                }
                if ((this.dt.Compute("Sum(Pcs)", "") != null) && (this.dt.Compute("Sum(Pcs)", "").ToString() != ""))
                {
                    this.dataGridView1["Pcs", this.dataGridView1.Rows.Count - 1].Value = this.dt.Compute("Sum(Pcs)", "");
                }
                this.dataGridView1.Focus();
                // The totals row gets the application-wide last-row colours and overrides any
                // colour it had.
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Restores the cursor only when intRow was set by an earlier action. A GvId above
                // zero means a record was reloaded, so its new position after sorting is looked up
                // by IM_Id. Otherwise the old index is reused once and intRow is reset to -1.
                if (this.intRow >= 0)
                {
                    if (this.GvId > 0L)
                    {
                        // The new index comes from dt and is used as a grid index. This is valid
                        // because dt was bound without its own sort.
                        DataRow[] foundRows = this.dt.Select("IM_Id = " + this.GvId);
                        this.intRow = this.dt.Rows.IndexOf(foundRows[0]);
                        this.dataGridView1.CurrentCell = this.dataGridView1["IM_Date", this.intRow];
                    }
                    else
                    {
                        // After a delete, GvId is 0, so this branch selects the same index.
                        // Example: deleting the row at index 5 selects the row that was at 6 and
                        // has moved up to 5.
                        this.dataGridView1.CurrentCell = this.dataGridView1["IM_Date", this.intRow];
                        this.intRow = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes record GvId in the database, then removes it from dt, re-sorts, rebinds and
        /// recolours. The success message is shown before the local removal, so a row missing from
        /// dt makes the error message appear after the database delete has already run.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + this.GvId);
                Program.ObjInvoiceDL.Delete_ZENVATEC(this.GvId);
                this.LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(this.LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(this.LogMessage);
                DataRow[] DelRow = this.dt.Select("IM_Id='" + this.GvId + "'");
                int indx = this.dt.Rows.IndexOf(DelRow[0]);
                this.dt.Rows.RemoveAt(indx);
                DataView view = new DataView(this.dt);
                view.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                this.dt = view.ToTable();
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = this.dt;
                // GvId is cleared before the colour pass, so the reselect step uses intRow rather
                // than searching for the deleted Id.
                this.GvId = 0L;
                this.Set_Color_CalculateTotal();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Works out which record to delete, then checks several rules before asking for
        /// confirmation. Two selection modes exist. When CurrentRowFlag is "T", the record is found
        /// from the checkboxes in column 0. Otherwise it is the current row, and the totals row is
        /// ignored.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int recSelected = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // In this branch intRow is not assigned here, so the checks below use whatever
                    // value intRow already holds.
                    this.Get_Selected_Invoices(ref recSelected, ref this.GvId);
                    // Exactly one checked row is required. With none or several, every checkbox in
                    // column 0 is cleared and focus returns to the grid.
                    if ((recSelected > 1) || (recSelected == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            this.dataGridView1[0, i].Value = 0;
                        }
                        this.dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last row is the totals row and has no record, so choosing it ends the
                    // click without action.
                    if (this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                    {
                        this.intRow = this.dataGridView1.CurrentRow.Index;
                        this.GvId = long.Parse(this.dataGridView1["IM_Id", this.intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Colour is compared through ToString. LightYellow on cell 1 is the other-year
                // marker set by Set_Color_CalculateTotal, and those records are refused.
                if (this.dataGridView1[1, this.intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                }
                else
                {
                    // Credit invoices with a positive bill amount and a C or P flag, meaning fully
                    // or partly settled, are refused. Cash invoices skip this check whatever their
                    // flag.
                    if (Convert.ToDouble(this.dataGridView1["IM_BillAmt", this.intRow].Value.ToString()) > 0.0)
                    {
                        if (((this.dataGridView1["Flag", this.intRow].Value.ToString() == "C") || 
                             (this.dataGridView1["Flag", this.intRow].Value.ToString() == "P")) && 
                             (this.dataGridView1["IM_CashCredit", this.intRow].Value.ToString() != "Cash"))
                        {
                            this.LogMessage = "User can not delete this record";
                            MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            Program.oGlobal.objLog.WriteLog(this.LogMessage);
                            return;
                        }
                    }
                    // A true result from Validate_InvoiceDelete means the record may not be
                    // deleted.
                    bool TransBalDelete = Program.ObjInvoiceDL.Validate_InvoiceDelete(this.GvId.ToString());
                    if (TransBalDelete)
                    {
                        this.LogMessage = "Sorry... This Record Can Not Be Deleted.";
                        MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(this.LogMessage);
                    }
                    else
                    {
                        string strDelno = this.dataGridView1["IM_StrInvNo", this.intRow].Value.ToString();
                        switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strDelno + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                this.DELETE_Function();
                                break;

                            case DialogResult.No:
                                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                                break;
                        }
                        // GvId is reset whether the user answered Yes or No, so later actions do
                        // not keep pointing at this record.
                        this.GvId = 0L;
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of IM_Id values from rows whose column 0 checkbox is set
        /// and which are visible. The count is returned through intSelRecs. Example: checked rows
        /// with Ids 12, 15 and 20 give "12,15,20" and a count of 3. It returns an empty string when
        /// nothing is checked and null on an exception.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int max = this.dataGridView1.Rows.Count;
                string strInvoiceId = "";
                intSelRecs = 0;
                for (int i = 0; i < max; i++)
                {
                    // Convert.ToBoolean accepts the 1 and 0 that chkSelectAll_Click writes, as
                    // well as true and false. An empty cell counts as unchecked.
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) && this.dataGridView1.Rows[i].Visible)
                    {
                        long GID = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        strInvoiceId = strInvoiceId + GID.ToString() + ",";
                        intSelRecs++;
                    }
                }
                if (intSelRecs > 0)
                {
                    // Removes the trailing comma left by the loop. The guard avoids calling
                    // Substring on an empty string.
                    strInvoiceId = strInvoiceId.Substring(0, strInvoiceId.Length - 1);
                }
                else
                {
                    strInvoiceId = "";
                }
                return strInvoiceId;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Reloads the grid with the current filter settings.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InviceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills the user combo. The first item is a "User" entry with Id 0, followed by one entry
        /// per entry in Program.lstUser, and the first item is selected.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                this.CmbUser.Items.Clear();
                this.CmbUser.Items.Add(new Weldano.AmisysItem("User", (long)0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        this.CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Selects the entry by setting its text rather than its index. This works even
                // when lstUser is empty, because the "User" entry is always present.
                this.CmbUser.Text = this.CmbUser.Items[0].ToString();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Changing the filter type clears the pick-list selection, so an Id chosen under the
        /// previous filter is not carried over.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.alstFilter.SelId = 0;
                this.alstFilter.SelText = "";
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Sets up the pick list before it opens. Its position is offset from the gbWork group box,
        /// and it gets a fixed size, a settings section name and a comma-joined pair of account
        /// groups taken from the global settings.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                this.alstFilter.X_Axis = this.gbWork.Location.X + 430;
                this.alstFilter.Y_Axis = this.gbWork.Location.Y + 0x60;
                this.alstFilter.objCmp = Program.MyCmp2;
                this.alstFilter.W_Width = 420;
                this.alstFilter.H_Height = 350;
                this.alstFilter.strSectionName = "UserAccountList12";
                this.alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpHaste;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Choosing an entry in the pick list reloads the grid straight away.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                this.Fill_InviceGridView();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Ticks or clears column 0 for every row except the last, so the totals row is never
        /// selected. It writes 1 or 0, which Get_Selected_Invoices reads as true or false.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.chkSelectAll.Checked)
                {
                    int max = this.dataGridView1.Rows.Count;
                    for (int i = 0; i < (max - 1); i++)
                    {
                        this.dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!this.chkSelectAll.Checked)
                {
                    int max = this.dataGridView1.Rows.Count;
                    for (int i = 0; i < (max - 1); i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Pressing Enter in the pick list sends Tab, moving focus to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Space toggles the current row's checkbox, but only while the static dgFocusFlag is set.
        /// Enter reloads the grid.
        /// </summary>
        private void frmGInvoiceZENVATECList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar == ' ') && frmGInvoiceZENVATECList.dgFocusFlag)
                {
                    int RowIndx = this.dataGridView1.CurrentRow.Index;
                    if (this.dataGridView1[0, RowIndx].Value != null)
                    {
                        // First turns the 1 or 0 written by chkSelectAll_Click into a real bool so
                        // Convert.ToBoolean can read it. Then it flips the value. Example: 1
                        // becomes true and is flipped to false; "0" becomes false and is flipped
                        // to true.
                        if (this.dataGridView1[0, RowIndx].Value.ToString() == "0")
                        {
                            this.dataGridView1[0, RowIndx].Value = false;
                        }
                        if (this.dataGridView1[0, RowIndx].Value.ToString() == "1")
                        {
                            this.dataGridView1[0, RowIndx].Value = true;
                        }
                        if (Convert.ToBoolean(this.dataGridView1[0, RowIndx].Value.ToString()))
                        {
                            this.dataGridView1[0, RowIndx].Value = false;
                        }
                        else
                        {
                            this.dataGridView1[0, RowIndx].Value = true;
                        }
                    }
                    else
                    {
                        // A cell that has never been set counts as unchecked, so Space ticks it.
                        this.dataGridView1[0, RowIndx].Value = true;
                    }
                }
                if (e.KeyChar == '\r')
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
