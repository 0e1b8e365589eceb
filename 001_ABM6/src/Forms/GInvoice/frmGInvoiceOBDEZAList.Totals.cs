/*
 * Shows a filtered list of GST invoices in dataGridView1, colours each row by payment state,
 * writes column totals into the last grid row, and handles deleting and printing the invoices
 * picked in the grid. FillGV, Update_FillGV and DELETE_Function each rebuild or edit the shared
 * DataTable field dt, bind it to the grid, and then call Set_Color_CalculateTotal, which reads and
 * writes grid cells and sums columns of dt. Because the totals come from dt and the flags and
 * colours live in the grid, dt must be the table currently bound before that call. The fields GvId
 * (selected IM_Id) and intRow (selected grid row) carry the selection from btnDelete_Click and
 * Read_InvoiceData_ToPrint into the refresh that follows. The Flag column and cell back colours
 * written during colouring are read again later by the delete guards and by
 * Get_Selected_PaidInvoices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using Weldano;
using ClassLibrary1;
using ABM_6.Reports.Master;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceOBDEZAList : Form
    {
        #region "Methods"

        /// <summary>
        /// Loads the full list for the filter (third argument 0) into a fresh dt, binds it and
        /// colours it; any failure is shown to the user and written to the exception log.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new System.Data.DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Must follow the DataSource assignment, because the colouring reads cell values
                // of the newly bound rows and writes the totals into the last grid row.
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
        /// Walks every grid row except the last one, setting DueDays, the Flag letter ("C", "P" or
        /// "F") and the row colours, then writes sums from dt into the last row, styles that row,
        /// and restores the selected cell from GvId or intRow.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The upper bound Count - 1 leaves out the last grid row, which receives the
                // totals below instead of per-invoice flags.
                for (int rIdx = 0; rIdx < dataGridView1.Rows.Count - 1; rIdx++)
                {
                    if ((dataGridView1.Rows.Count - 1) != rIdx)
                    {
                        try
                        {
                        // DueDays is only written for rows with a pending amount; rows with
                        // PendingAmt exactly 0 keep whatever DueDays value they already hold.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", rIdx].Value.ToString()) != 0)
                        {
                            // TimeSpan.Days counts whole elapsed days, so the current time of day
                            // is included; an invoice dated 45 days and a few hours ago gives 45.
                            TimeSpan difference = Convert.ToDateTime(System.DateTime.Now) - Convert.ToDateTime(dataGridView1["IM_Date", rIdx].Value.ToString());
                            int Nodays = 0;
                            // With payment days taken into account, only the days beyond the
                            // allowed term count: 45 elapsed days with IM_PymtDays 30 gives 15,
                            // while 20 elapsed days with 30 allowed leaves Nodays at 0. Without
                            // the check box, all 45 days count.
                            if (chkWithPymtDays.Checked)
                            {
                                if (difference.Days > int.Parse(dataGridView1["IM_PymtDays", rIdx].Value.ToString()))
                                {
                                    Nodays = difference.Days - int.Parse(dataGridView1["IM_PymtDays", rIdx].Value.ToString());
                                }
                            }
                            else
                            {
                                Nodays = difference.Days;
                            }
                            dataGridView1["DueDays", rIdx].Value = Nodays.ToString();
                        }

                        // The first matching case wins. A pending amount of zero or less, or a
                        // Cash invoice, is cleared (green, "C"). Otherwise a non-empty RcvdAmount
                        // above 0 marks a partial payment (blue, "P"). Anything else, including an
                        // empty RcvdAmount, is fully outstanding (pink, "F").
                        if (Convert.ToDouble(dataGridView1["PendingAmt", rIdx].Value.ToString()) <= 0) /* Clear */
                        {
                            dataGridView1.Rows[rIdx].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", rIdx].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", rIdx].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[rIdx].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", rIdx].Value = "C";
                        }
                        else if (dataGridView1["RcvdAmount", rIdx].Value != null && dataGridView1["RcvdAmount", rIdx].Value.ToString() != "")
                        {
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", rIdx].Value.ToString()) > 0
                                && Convert.ToDouble(dataGridView1["PendingAmt", rIdx].Value.ToString()) != 0) /* PARTIAL */
                            {
                                dataGridView1.Rows[rIdx].DefaultCellStyle.BackColor = Color.LightBlue;
                                dataGridView1["Flag", rIdx].Value = "P";
                            }
                            else /* FULL OUTSTANDING */
                            {
                                dataGridView1.Rows[rIdx].DefaultCellStyle.BackColor = Color.LightPink;
                                dataGridView1["Flag", rIdx].Value = "F";
                            }
                        }
                        else /* FULL OUTSTANDING */
                        {
                            dataGridView1.Rows[rIdx].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", rIdx].Value = "F";
                        }

                        // Runs after the chain above, so an RMClear value of "T" replaces any
                        // earlier flag and colour with "C" on a LightSeaGreen row.
                        if (dataGridView1["IM_RMClear", rIdx].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[rIdx].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", rIdx].Value = "C";
                        }

                        // A positive SRAmt paints the first eight cells dark blue with white text.
                        // These are cell styles, so they show over the row colour set above.
                        if (Convert.ToDouble(dataGridView1["SRAmt", rIdx].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[rIdx].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[rIdx].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[rIdx].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[rIdx].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[rIdx].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[rIdx].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[rIdx].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[rIdx].Cells[7].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[rIdx].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[rIdx].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[rIdx].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[rIdx].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[rIdx].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[rIdx].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[rIdx].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[rIdx].Cells[7].Style.ForeColor = Color.White;
                        }

                        // The YellowGreen AgentName cell is more than decoration:
                        // Get_Selected_PaidInvoices compares against exactly this colour to detect
                        // invoices with agent commission.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", rIdx].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", rIdx].Style.BackColor = System.Drawing.Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            // This message is only logged, not shown, so one bad row does not
                            // raise a message box for every row.
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :  Row " + rIdx + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }

                        // This check sits outside the per-row try, so an exception here goes to
                        // the outer catch, which ends both the loop and the totals step. The
                        // LightYellow on column 1 is what btnDelete_Click later tests to refuse
                        // deleting a previous-year invoice; it is applied after the SRAmt styling,
                        // so on such rows it replaces the dark blue in the first four cells.
                        if (dataGridView1["IM_Year", rIdx].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, rIdx].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[1, rIdx].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[2, rIdx].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[3, rIdx].Style.BackColor = System.Drawing.Color.LightYellow;
                        }
                    }
                }

                // DataTable.Compute returns DBNull, whose text is empty, when there are no rows or
                // no values to sum; the empty-string test then leaves the total cell unchanged.
                // The same pattern repeats for each summed column.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                    {
                        dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                    }
                }

                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                    {
                        dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                    }
                }

                if (dt.Compute("Sum(IM_GTaxable)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                    {
                        dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                    }
                }

                if (dt.Compute("Sum(IM_GCGST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                    {
                        dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                    }
                }

                if (dt.Compute("Sum(IM_GSGST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                    {
                        dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                    }
                }

                if (dt.Compute("Sum(IM_GIGST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                    {
                        dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                    }
                }

                if (dt.Compute("Sum(IM_GST)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GST)", "").ToString() != "")
                    {
                        dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                    }
                }

                if (dt.Compute("Sum(IM_BillAmt)", "") != null)
                {
                    if (dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                    {
                        dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                    }
                }

                if (dt.Compute("Sum(RcvdAmount)", "") != null)
                {
                    if (dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                    {
                        dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
                    }
                }

                if (dt.Compute("Sum(PendingAmt)", "") != null)
                {
                    if (dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                    {
                        dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                    }
                }

                if (dt.Compute("Sum(SRAmt)", "") != null)
                {
                    if (dt.Compute("Sum(SRAmt)", "").ToString() != "")
                    {
                        dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
                    }
                }

                // The last grid row gets the program-wide totals colours, so it stands apart from
                // the invoice rows coloured in the loop.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // A negative intRow means no selection needs restoring. A positive GvId selects
                // the row holding that IM_Id. The position of the row in dt is used as the grid
                // row index, which holds because the grid is bound directly to dt.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        // This expects the id to still be present in dt. If no row matches,
                        // foundRows[0] throws, and the catch below logs it and ends the method.
                        DataRow[] foundRows = dt.Select("IM_Id = " + GvId);
                        intRow = dt.Rows.IndexOf(foundRows[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // When no id is known, the saved grid position itself is selected, and
                        // intRow is reset to -1 so later refreshes do not select it again.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes one invoice, GvId, without reloading the whole list: its current data replaces
        /// the old row in dt, then the table is re-sorted and rebound. There is no try/catch here,
        /// so exceptions reach the caller; an IM_Id that is not in dt makes foundRow[0] throw.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable _dt = new System.Data.DataTable();
            // Same read as FillGV but passed GvId instead of 0; only the first row returned is
            // used below.
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref _dt, ObjInvoiceFilter, GvId);

            // If the read returns nothing, dt is left as it was and only the re-sort and rebind
            // happen.
            if (_dt.Rows.Count > 0)
            {
                DataRow[] foundRow;
                foundRow = dt.Select("IM_Id='" + GvId + "'");
                int intIndex = dt.Rows.IndexOf(foundRow[0]);
                dt.Rows.RemoveAt(intIndex);
                // ImportRow adds the fresh row at the end of dt, so the sort that follows is what
                // puts it back in date and invoice-number order.
                dt.ImportRow(_dt.Rows[0]);
            }

            // DataView.ToTable builds a new DataTable, so dt now refers to a different object, and
            // the grid must be rebound to it before colouring and totals are applied.
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();

        }

        /// <summary>
        /// Deletes invoice GvId in the database first, then removes the same row from the in-memory
        /// dt and rebinds, so the list changes without a full reload.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // If the database delete throws, the catch below reports it and dt and the grid
                // are left unchanged, so the list does not drop a row the database still holds.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                DataRow[] foundRow;
                foundRow = dt.Select("IM_Id='" + GvId + "'");
                int intIndex = dt.Rows.IndexOf(foundRow[0]);
                dt.Rows.RemoveAt(intIndex);

                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                // GvId is cleared before recolouring so that Set_Color_CalculateTotal takes its
                // intRow branch and selects the row that moved into the deleted row's position.
                // Searching for the deleted IM_Id would find nothing and throw.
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
        /// Finds the single invoice to delete, runs local guards (previous year, paid or part-paid
        /// credit bill, agent commission) and then two database checks before asking for
        /// confirmation. Any failed guard shows a message and returns without deleting.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intRecCount = 0;

                // With CurrentRowFlag "T", the invoice comes from the check boxes in column 0;
                // otherwise it comes from the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intRecCount, ref GvId);

                    // Exactly one checked invoice is required. With none or several, every check
                    // box is cleared and focus returns to the current row.
                    if (intRecCount > 1 || intRecCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        for (int cRow = 0; cRow < dataGridView1.Rows.Count; cRow++)
                        {
                            dataGridView1[0, cRow].Value = (int)0;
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

                    // The last grid row is the totals row and holds no invoice, so the current row
                    // is only used when it is some other row.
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

                // don't alow to delted LAST YEAR / ARREAR Invoice
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    // Column 1 is LightYellow only when Set_Color_CalculateTotal found an IM_Year
                    // different from Program.CurrentYear. Comparing the ToString forms matches
                    // because both sides use the same named colour.
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A credit invoice with a positive bill amount that is flagged cleared or partly
                // paid cannot be deleted. Cash invoices are always flagged "C" during colouring,
                // which is why they are exempt from this check.
                if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString())> 0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P") && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }

                // Any invoice with a positive AgentCommId is refused, whatever its payment state.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

              if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0 )
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                // GvId --> IM_Id
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());

                // A true result from Validate_InvoiceDelete means the invoice must not be deleted.
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // check IsGST
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);

                // A true result here means the invoice can only be edited or deleted from the
                // other invoice list named in the message.
                if (Result)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";

                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                // IM_StrInvNo is the invoice number shown to the user in the confirmation prompt.
                string confirmstring = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + confirmstring + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared whichever answer is chosen, so a later refresh does not reselect
                // or act on this invoice.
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
        /// Collects the IM_Ids of all checked rows, passes each invoice to the data layer's print
        /// routine for PrintFlag ("Invoice", "Challan", "Packing Slip", "Transport" or
        /// "InvoiceList"), then picks the matching report file and either sends it straight to the
        /// printer or opens a preview.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int cRow = dataGridView1.Rows.Count;

                string OriginalFlg = "";
                string InvoicePrev = "";
                System.Collections.Generic.List<long> lstIntId = new System.Collections.Generic.List<long>();
                DataGridViewRow rDGVR = new DataGridViewRow();
                // The current row's index is stored in intRow so that a later refresh can return
                // the selection to it.
                rDGVR = dataGridView1.CurrentRow;
                intRow = rDGVR.Index;

                // Every checked row must have a non-empty column 5 that is not "reference". The
                // first checked row that fails stops the whole print before anything is sent.
                for (int intPrint = 0; intPrint < cRow; intPrint++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intPrint].Value))
                    {
                        if (dataGridView1[5, intPrint].Value != null && dataGridView1[5, intPrint].Value.ToString() != "reference") // 0 - Check single 1:ID, 2:Inv, 3:Date, 4: Party, 5: Type
                        {
                            lstIntId.Add(long.Parse(dataGridView1["IM_Id", intPrint].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }

                // Reaching this point with an empty list means no row was checked.
                if (lstIntId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int cntRec = lstIntId.Count;

                // Runs once, before any invoice is handed to Print or Print_InvoiceList in the
                // loop below.
                int Resultrpt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice obj = new ABM6_Invoice.Defination.Invoice();
                char AddFlag = 'T';
                // The INI option decides whether an "Invoice" print first asks the user for an
                // Original/Duplicate choice and a report name.
                OriginalFlg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                #region "Original / Duplicate"

                if (PrintFlag == "Invoice")
                {
                    if (OriginalFlg.ToString() == "T")
                    {
                        Invoice.frmInvoiceType frm = new Invoice.frmInvoiceType();
                        frm.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        InvoicePrev = Program.oGlobal.ReportName;
                        // Both values empty is taken as the dialog being cancelled, and nothing is
                        // printed.
                        if (Originaldup == "" && InvoicePrev == "")
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Every print other than "Invoice" is produced as "Original". For an "Invoice"
                    // print without the INI option, Originaldup keeps the value the field already
                    // holds.
                    Originaldup = "Original";
                }

                #endregion

                // Each invoice is read in full by its id and then passed to the print routine one
                // at a time, in the order the checked rows appear in the grid.
                for (int RecCnt = 0; RecCnt < cntRec; RecCnt++)
                {
                    long WIm_Id = System.Convert.ToInt64(lstIntId[RecCnt].ToString());
                    obj = Program.ObjInvoiceDL.Read_InvoiceNew(WIm_Id);

                    // For challans and packing slips printed without rates, Remarks3 is set to
                    // "False" on the loaded invoice before it is passed to Print.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            obj.Remarks3__IM_Remarks3 = "False";
                        }
                    }

                    // The address option is the same for every invoice in one run: 'Y' with the
                    // check box ticked, 'N' without.
                    if (ChkWithAddress.Checked)
                    {
                        AddFlag = 'Y';
                    }
                    else
                    {
                        AddFlag = 'N';
                    }

                    if (PrintFlag == "InvoiceList")
                    {
                        Resultrpt = Program.ObjInvoiceDL.Print_InvoiceList(obj, Originaldup, AddFlag, PrintFlag);
                    }
                    else
                    {
                        Resultrpt = Program.ObjInvoiceDL.Print(obj, Originaldup, AddFlag, PrintFlag);
                    }
                }

                if (cntRec == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (cntRec != 0)
                {
                    rptViewerCustomer c = new rptViewerCustomer();

                    #region "Challan / Packing Slip"

                    // Challan and Packing Slip both use ChallanNew.rpt. An "Invoice" print falls
                    // to the last branch and uses the report name chosen in the Original/Duplicate
                    // dialog.
                    if (PrintFlag == "Challan")
                    {
                        c.ReportName = "ChallanNew.rpt";
                        OriginalFlg = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        c.ReportName = "Transport.rpt";
                        OriginalFlg = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        c.ReportName = "InvoiceList.rpt";
                        OriginalFlg = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        c.ReportName = "ChallanNew.rpt";
                        OriginalFlg = "ChallanNew.rpt";
                    }
                    else
                    {
                        OriginalFlg = InvoicePrev;
                        c.ReportName = OriginalFlg.ToString();
                    }

                    #endregion

                    c.ReportPath = Program.oGlobal.RptPath;
                    c.ParameterFieldCount = 3;
                    // Only the first of the ten parameter slots is filled, with the machine id;
                    // the same value goes into the preview's item[0].
                    string[] sp = new string[10];
                    sp[0] = Program.oGlobal.MacId.ToString();
                    // Without preview, the report named by OriginalFlg is printed directly from
                    // RptPath; with preview, the viewer window opens instead.
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(OriginalFlg, Program.oGlobal.RptPath, 3, sp);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        c.item[0] = Program.oGlobal.MacId.ToString();

                        c.Show();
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
        /// Returns the IM_Ids of checked, visible rows as a comma-separated string and puts their
        /// count in intSelRecs. For example, checked rows with ids 12 and 40 give "12,40" and 2.
        /// With none checked it returns "" and 0.
        /// </summary>
        public string Get_Selected_Invoices
        (
            ref int intSelRecs
        )
        {
            try
            {
                int cRow = dataGridView1.Rows.Count;
                string str_SelectedInvoiceIDNs = "";
                intSelRecs = 0;


                for (int intPrint = 0; intPrint < cRow; intPrint++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intPrint].Value))
                    {
                        long rIndex = 0;

                        // Checked rows that are hidden are neither counted nor returned.
                        if (dataGridView1.Rows[intPrint].Visible)
                        {
                            rIndex = long.Parse(dataGridView1["IM_Id", intPrint].Value.ToString());
                            str_SelectedInvoiceIDNs = str_SelectedInvoiceIDNs + rIndex.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                // Each id is appended with a trailing comma, so one character is cut off the end
                // whenever at least one id was added.
                if (intSelRecs > 0)
                {
                    str_SelectedInvoiceIDNs = str_SelectedInvoiceIDNs.Substring(0, str_SelectedInvoiceIDNs.Length - 1);
                }
                else
                {
                    str_SelectedInvoiceIDNs = "";
                }

                return str_SelectedInvoiceIDNs;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an exception the caller gets null, and intSelRecs holds however many rows had
                // been counted up to that point.
                return(null);
            }
        }

        /// <summary>
        /// Builds the same comma-separated id list as Get_Selected_Invoices and also sets Result to
        /// true if any selected row is not flagged cleared or carries the agent-commission colour.
        /// Result is never set back to false here, so the caller must start it as false.
        /// </summary>
        public string Get_Selected_PaidInvoices
        (
            ref int intSelRecs,
            ref bool Result
        )
        {
            try
            {
                int cRow = dataGridView1.Rows.Count;
                string str_SelectedInvoiceIDNs = "";
                intSelRecs = 0;


                for (int intPrint = 0; intPrint < cRow; intPrint++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intPrint].Value))
                    {
                        long rIndex = 0;

                        if (dataGridView1.Rows[intPrint].Visible)
                        {
                            // Both tests depend on Set_Color_CalculateTotal having already set the
                            // Flag column and the YellowGreen AgentName style for these rows.
                            if (dataGridView1["Flag", intPrint].Value.ToString() != "C" || dataGridView1["AgentName", intPrint].Style.BackColor == System.Drawing.Color.YellowGreen)
                                Result = true;

                            rIndex = long.Parse(dataGridView1["IM_Id", intPrint].Value.ToString());
                            str_SelectedInvoiceIDNs = str_SelectedInvoiceIDNs + rIndex.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    str_SelectedInvoiceIDNs = str_SelectedInvoiceIDNs.Substring(0, str_SelectedInvoiceIDNs.Length - 1);
                }
                else
                {
                    str_SelectedInvoiceIDNs = "";
                }

                return str_SelectedInvoiceIDNs;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return (null);
            }
        }

        #endregion

        #region "Events"

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints transport slips for the checked invoices, then clears every check box, including
        /// the select-all box, so that the next action starts with nothing selected.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");

                int cRow = dataGridView1.Rows.Count;
                // Read_InvoiceData_ToPrint catches its own errors, so the checks are cleared even
                // when the print stopped early or failed.
                chkSelectAll.Checked = false;

                for (int intPrint = 0; intPrint < cRow; intPrint++)
                {
                    dataGridView1[0, intPrint].Value = (int)0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Both the filter button and a change of the filter list selection reload the grid
                // through the same routine.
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
        /// Refills the user combo with a first "User" item carrying id 0, followed by one item per
        /// entry in Program.lstUser.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int intCount = 0; intCount < Program.lstUser.Count; intCount++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[intCount].User__UM_User.ToString(), Program.lstUser[intCount].ID__UM_Id));
                    }
                }
                // Setting the text to the first item leaves the "User" placeholder shown after
                // every refill.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the filter category clears the id and text picked in the filter list, so a
        /// selection made under the previous category is not applied to the new one.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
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
        
        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Positions and sizes the filter list relative to gbWork and sets its group number from
        /// the filter category text.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";

                // Only "Customer", "Agent" and "Haste" set a group number; any other category text
                // leaves GrpNo at its previous value.
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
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
        /// While the last-year option is ticked, any change of period is forced back to
        /// "MONTHWISE".
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }
      
        /// <summary>
        /// Prints packing slips through Read_InvoiceData_ToPrintNew, then clears all check boxes
        /// just as the transport button does.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");

                int cRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked =false;

                for (int intPrint = 0; intPrint < cRow; intPrint++)
                {
                    dataGridView1[0, intPrint].Value = (int)0;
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
    }
}
