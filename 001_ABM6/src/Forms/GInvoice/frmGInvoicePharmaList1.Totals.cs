/*
 * Keeps the invoice grid and its backing DataTable dt in step, and acts on the invoices the user
 * picks. Set_Color_CalculateTotal works out DueDays, Flag and colours for each row, writes column
 * sums into the grid's last row (the totals row), and puts the current cell back. Update_FillGV
 * and DELETE_Function change dt for the invoice held in GvId, re-sort it by date and invoice
 * number, rebind it and recolour it. btnDelete_Click picks GvId from the checked or current row
 * and refuses to delete based on the flags and colours set earlier and on data-layer checks.
 * Read_InvoiceData_ToPrint sends each checked invoice to the data layer for printing, then prints
 * or previews a report; dt, GvId, intRow, Originaldup and LogMessage are form state shared by
 * these methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Reflection;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaList1 : System.Windows.Forms.Form
    {
        #region Method

        #region Set_Color_CalculateTotal
        /// <summary>
        /// Colours each invoice row by payment status, fills DueDays and Flag, writes column sums
        /// into the totals row and restores the current row. The Flag values (C cleared, P part
        /// paid, F unpaid) and the LightYellow and YellowGreen cell colours set here are read back
        /// by btnDelete_Click and Get_Selected_PaidInvoices, so changing them changes what can be
        /// deleted. An error in one row's colouring is logged and the next row goes on; any other
        /// error is logged too.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            // The outer try covers the totals and the current-cell restore; each row also has its
            // own try, so one bad row does not stop the rows after it.
            try
            {
                // The loop stops one short of Rows.Count because the last grid row is the totals
                // row and gets sums rather than a status.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (!(dataGridView1.Rows.Count - 1 == i))
                    {
                        try
                        {
                        #region Due Days
                        // DueDays is written only when PendingAmt is non-zero, so a row with
                        // nothing pending keeps whatever DueDays value it already had.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            // time.Days is the number of whole days since IM_Date. For example, an
                            // invoice dated 40 days and some hours ago gives 40.
                            TimeSpan time = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int dueDays = 0;
                            // With chkWithPymtDays checked, only days beyond the invoice's payment
                            // terms count. With IM_PymtDays 30: 40 days old gives 10, and 20 days
                            // old gives 0. With it unchecked, 40 days old gives 40.
                            if (chkWithPymtDays.Checked)
                            {
                                if (time.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    dueDays = time.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                dueDays = time.Days;
                            }
                            dataGridView1["DueDays", i].Value = dueDays.ToString();
                        }
                        #endregion

                        // The order of these checks matters. Anything with zero or negative
                        // pending is cleared (C) before cash or received amounts are looked at.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            // A Cash invoice still showing a pending amount is treated as cleared
                            // all the same.
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["RcvdAmount", i].Value != null && dataGridView1["RcvdAmount", i].Value.ToString() != "")
                        {
                            // Part paid (P) needs money received and something still pending. For
                            // example, bill 1000, received 400, pending 600 gives P. A received
                            // amount of 0 or less falls to unpaid (F).
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0 && Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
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
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", i].Value = "F";
                        }
                        
                        // IM_RMClear "T" overrides the colour and flag chosen above, so such rows
                        // count as cleared (C) in the delete and paid-selection checks.
                        if(dataGridView1["IM_RMClear",i].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                                dataGridView1["Flag", i].Value = "C";
                            }

                        #region Set Col Bg and Fore to Blue
                        // Rows with a positive SRAmt get dark blue with white text on the first
                        // eight cells. Cell styles take precedence over the row's default colour,
                        // so the payment colour still shows on the remaining cells.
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
                        #endregion
                        // A positive AgentCommId marks only the AgentName cell.
                        // Get_Selected_PaidInvoices compares that exact colour to detect agent
                        // commission.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            // A failing conversion in this row (for example a null cell or a
                            // non-numeric amount) is logged with the row index, and the loop moves
                            // on.
                            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                        // The year check sits outside the row's try. An exception here goes to the
                        // outer catch, which skips the remaining rows, the totals and the
                        // current-cell restore. Rows from another year get LightYellow on their
                        // first four cells, and btnDelete_Click reads cell 1 of the row for this
                        // colour.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        }
                    }
                }
                // DataTable.Compute sums every row of dt, whatever the grid shows. When a column
                // has no non-null values it returns DBNull, whose text is empty, so the guard
                // leaves that total cell unchanged. The same pattern repeats for each summed
                // column below.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    // Rows.Count - 1 is the totals row, the same row the colouring loop skipped.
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
                // The totals row takes its colours from the program-wide settings, not from any
                // payment status.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // intRow of 0 or more means a row position should be restored after the grid was
                // refilled or re-sorted.
                if (intRow >= 0)
                {
                    // With an invoice id in GvId, the row is found again by IM_Id because
                    // re-sorting dt may have moved it. Its index in dt is then used as the grid
                    // row index. If no row has that id, dr1[0] throws and the outer catch logs it.
                    if (GvId > 0)
                    {
                        DataRow[] dr1;
                        dr1 = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(dr1[0]);

                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // Without an id, the same row index is reused, and intRow is reset to -1
                        // so the next recolour does not move the current cell again.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Set_Color_CalculateTotal

        #region Update_FillGV
        /// <summary>
        /// Reloads the single invoice GvId from the data layer under the current ObjInvoiceFilter,
        /// swaps it into dt, and rebinds and recolours the grid. This method has no try, so a
        /// failure here reaches the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable tblInvoice = new DataTable();

            // tblInvoice is filled through the ref argument. When it comes back empty, dt is left
            // as it was but is still re-sorted and rebound below.
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref tblInvoice, ObjInvoiceFilter, GvId);

            if (tblInvoice.Rows.Count > 0)
            {
                DataRow[] dr1;
                // The old row must already be in dt. If no row matches GvId, dr1[0] throws.
                dr1 = dt.Select("IM_Id='" + GvId + "'");
                int rowIndex = dt.Rows.IndexOf(dr1[0]);
                dt.Rows.RemoveAt(rowIndex);
                // ImportRow appends the fresh copy at the end of dt, which is why dt is sorted
                // again next.
                dt.ImportRow(tblInvoice.Rows[0]);
            }
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable builds a new table in view order, so dt now refers to a different DataTable
            // object than before.
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            // Rebinding creates new grid rows with no flags, colours or totals until
            // Set_Color_CalculateTotal runs on the next line.
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }
        #endregion Update_FillGV
        

        #region DELETE_Function
        /// <summary>
        /// Deletes invoice GvId through the data layer, confirms it to the user, then removes the
        /// same row from dt and rebuilds the grid. If DeleteInvoice throws, dt is left untouched
        /// and the error is shown and logged.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The second argument is passed as false here. The rows in dt are only changed
                // after this call returns.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                DataRow[] dr1;
                // The deleted invoice's row is located by IM_Id in dt, the same way Update_FillGV
                // does it.
                dr1 = dt.Select("IM_Id='" + GvId + "'");
                int rowIndex = dt.Rows.IndexOf(dr1[0]);
                dt.Rows.RemoveAt(rowIndex);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                // Sorting into a new table keeps the grid order by date and invoice number after
                // the row is removed.
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recolouring so Set_Color_CalculateTotal restores the
                // cursor by the index in intRow. A lookup by id would find nothing now that the
                // row is gone. With 5 invoices plus totals, deleting row 4 leaves row 4 as the
                // totals row.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion DELETE_Function

        #region btnDelete_Click
        /// <summary>
        /// Picks one invoice, checks in turn that it is not from another year, not cleared or part
        /// paid on credit, not holding agent commission, and not refused by the two data-layer
        /// validations, then asks for confirmation before DELETE_Function runs.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelectedCount = 0;
                // When CurrentRowFlag is "T", the invoice comes from the checkbox column instead
                // of the current row, and exactly one checked row is required.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelectedCount, ref GvId);
                    if (intSelectedCount > 1 || intSelectedCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // On a wrong selection count, every checkbox cell is reset to 0, the
                        // totals row included, so the user starts the selection again.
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
                    // With no current row there is nothing to delete. The totals row is refused
                    // too, since it is not an invoice.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        // intRow is kept so the checks below read this row, and so
                        // Set_Color_CalculateTotal can restore the cursor after the delete.
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Colours are compared by their text form. LightYellow on cell 1 is set only by
                // Set_Color_CalculateTotal for rows whose IM_Year differs from
                // Program.CurrentYear.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // Only invoices with a positive bill amount are checked for payments. For example,
                // a credit invoice with 400 received is flagged P and refused, while a Cash
                // invoice passes whatever its flag.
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
                // Any AgentCommId above zero blocks deletion, matching the YellowGreen marking
                // made during colouring.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                bool bResult;

                // A true result from this data-layer check means the invoice may not be deleted.
                bResult = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (bResult)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // A true result here sends the user to another screen to change the invoice, as
                // the message says.
                bResult = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (bResult)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + System.Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string strInvoiceNo;
                strInvoiceNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                DialogResult result;
                result = MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Only Yes calls DELETE_Function. No is just logged.
                switch (result)
                {
                    case DialogResult.Yes:
                        DELETE_Function();

                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared on every path that reaches this line. The earlier returns leave
                // GvId holding the id that was just looked at.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion btnDelete_Click

        #region Read_InvoiceData_ToPrint
        /// <summary>
        /// PrintFlag selects both the data-layer print routine and the report file. Checked rows
        /// are gathered, each invoice is read and passed to Print or Print_InvoiceList, and then
        /// the report is sent straight to the printer or shown in a viewer.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                // CCount includes the totals row, so its checkbox cell is read as well.
                int CCount = dataGridView1.Rows.Count;
                string IsPending = "";
                string IsPrinterDialog = "";
                List<long> objList = new List<long>();

                DataGridViewRow dgrow = new DataGridViewRow();
                dgrow = dataGridView1.CurrentRow;
                // intRow records the current row. A null CurrentRow throws here, and the catch
                // shows and logs the error.
                intRow = dgrow.Index;
                int i;
                for (i = 0; i < CCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // A checked row whose column 5 is null or holds "reference" aborts the
                        // whole print before anything is sent.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            objList.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                // Nothing checked means nothing to print, and no data-layer calls are made.
                if (objList.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                long lngRecCount = objList.Count;
                // Delete_rpt_invoice is called once, before any invoice is passed to a print
                // routine below.
                long lngDeleted = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                long arrValue;
                ABM6_Invoice.Defination.Invoice objInv = new ABM6_Invoice.Defination.Invoice();
                char Addrprint = 'T';

                // The INI value is read whatever PrintFlag is, but the invoice-type dialog is
                // shown only for "Invoice" when the value is "T".
                IsPrinterDialog = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (IsPrinterDialog.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceType OrOrQt = new ABM_6.Forms.Invoice.frmInvoiceType();
                        // The dialog leaves its choices in Program.oGlobal.InvoiceType and
                        // ReportName. Both empty means the user backed out, so nothing is printed.
                        OrOrQt.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        IsPending = Program.oGlobal.ReportName;
                        if (Originaldup == "" && IsPending == "")
                        { return; };

                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints as "Original". For "Invoice" without
                    // the dialog, Originaldup keeps the value it already had.
                    Originaldup = "Original";
                }

                int intPrint;
                for (i = 0; i < lngRecCount; i++)
                {
                    // Each checked invoice is read again from the data layer by id and printed one
                    // at a time, in grid order.
                    arrValue = Convert.ToInt64(objList[i].ToString());
                    objInv = Program.ObjInvoiceDL.Read_InvoiceNew(arrValue);
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // For challan and packing slip printed without rates, Remarks3 of the
                        // object just read is overwritten with "False" before it goes to Print.
                        // This method changes only that object.
                        if (!chkwithRate.Checked)
                        {
                            objInv.Remarks3__IM_Remarks3 = "False";
                        }
                    }

                    // Addrprint starts as 'T' but is always set to 'Y' or 'N' here from
                    // ChkWithAddress before the print call.
                    if (ChkWithAddress.Checked == true) { Addrprint = 'Y'; }
                    else { Addrprint = 'N'; };


                    if (PrintFlag == "InvoiceList")
                    {
                        // "InvoiceList" has its own data-layer routine. Every other flag goes
                        // through Print.
                        intPrint = Program.ObjInvoiceDL.Print_InvoiceList(objInv, Originaldup, Addrprint, PrintFlag);
                    }
                    else
                    {
                        intPrint = Program.ObjInvoiceDL.Print(objInv, Originaldup, Addrprint, PrintFlag);
                    }
                }
                if (lngRecCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (lngRecCount != 0)
                {
                    // Fixed report files are chosen for Challan, Transport, InvoiceList and
                    // Packing Slip, and Packing Slip reuses the challan report. Any other flag
                    // uses the name held in IsPending, which the invoice-type dialog filled.
                    ABM_6.Reports.Master.rptViewerCustomer frmViewReport = new ABM_6.Reports.Master.rptViewerCustomer();

                    //ChallanNew
                    if (PrintFlag == "Challan")
                    {
                        frmViewReport.ReportName = "ChallanNew.rpt";
                        IsPending = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmViewReport.ReportName = "Transport.rpt";
                        IsPending = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frmViewReport.ReportName = "InvoiceList.rpt";
                        IsPending = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmViewReport.ReportName = "ChallanNew.rpt";
                        IsPending = "ChallanNew.rpt";
                    }
                    else
                    {
                        frmViewReport.ReportName = IsPending.ToString();
                    }


                    frmViewReport.ReportPath = Program.oGlobal.RptPath;
                    // The report is given three parameter fields, but only the first entry of
                    // strItem is filled, with the machine id.
                    frmViewReport.ParameterFieldCount = 3;
                    string[] strItem = new string[10];
                    strItem[0] = Program.oGlobal.MacId.ToString();

                    // With preview off, the report goes straight to the printer. With preview on,
                    // the viewer form is opened instead.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(IsPending, Program.oGlobal.RptPath, 3, strItem);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frmViewReport.item[0] = Program.oGlobal.MacId.ToString();
                        frmViewReport.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Read_InvoiceData_ToPrint

        #region Get_Selected_Invoices 
        /// <summary>
        /// Returns the ids of checked, visible rows as a comma list and reports their count through
        /// intSelRecs. For example, checked rows with ids 17 and 42 give "17,42" and a count of 2.
        /// Nothing checked gives "" and 0.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int CCount = dataGridView1.Rows.Count;
                string SelInvoices = "";
                intSelRecs = 0;
                for (int i = 0; i < CCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long InvoiceId = 0;
                        // Rows hidden in the grid are skipped even when checked, so a filter
                        // applied to the grid limits what gets selected.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            SelInvoices = SelInvoices + InvoiceId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // The loop adds a comma after every id, so the last character is cut off.
                    SelInvoices = SelInvoices.Substring(0, SelInvoices.Length - 1);
                }
                else { SelInvoices = ""; }
                return SelInvoices;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an error the method returns null rather than "", after showing and logging
                // the message.
                return null;
            }
        }
        #endregion Get_Selected_Invoices

        #region Get_Selected_PaidInvoices
        /// <summary>
        /// Works like Get_Selected_Invoices, and also sets Result to true when any selected row is
        /// not cleared (Flag other than C) or carries agent commission (YellowGreen AgentName).
        /// Result is only ever set to true here, so the caller's starting value is kept when every
        /// row passes.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int CCount = dataGridView1.Rows.Count;
                string SelInvoices = "";
                intSelRecs = 0;
                for (int i = 0; i < CCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long InvoiceId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Both tests read values written by Set_Color_CalculateTotal, so that
                            // method must have run on the current rows first.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            SelInvoices = SelInvoices + InvoiceId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;

                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    SelInvoices = SelInvoices.Substring(0, SelInvoices.Length - 1);
                }
                else { SelInvoices = ""; }
                return SelInvoices;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion Get_Selected_PaidInvoices

        #endregion Method

        #region Control Events

        #region dataGridView1_CellClick
        /// <summary>
        /// The handler body is empty, so clicking a cell does nothing here.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion dataGridView1_CellClick

        #region btnTransport_Click
        /// <summary>
        /// Prints the Transport report for the checked rows, then unchecks select-all and every
        /// row.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // Read_InvoiceData_ToPrint returns rather than throws on its refusals, so the
                // checkboxes below are cleared even when nothing was printed.
                Read_InvoiceData_ToPrint("Transport");
                int CCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < CCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion btnTransport_Click

        #region btnFilter_Click
        /// <summary>
        /// Reloads the grid with the current filter settings through Fill_InviceGridView.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region Fill_ComboUser

        /// <summary>
        /// Fills CmbUser with a leading "User" entry holding 0, followed by one entry per user in
        /// Program.lstUser with that user's id.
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
                // The combo text is set to the leading entry, so the list starts on the
                // placeholder rather than on any user.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Fill_ComboUser

        /// <summary>
        /// Changing the filter type clears alstFilter's selected id and text, so a choice made in
        /// one group does not carry over to another.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
            
        }

        /// <summary>
        /// Places alstFilter at fixed offsets from gbWork and sizes it. It then picks the account
        /// group from cmbFilter's text: Customer, Agent or Haste. Any other text leaves GrpNo as it
        /// was.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each new selection in alstFilter reloads the grid through Fill_InviceGridView.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }  

        /// <summary>
        /// While chkshowLastyer is checked, any period change is forced back to "MONTHWISE".
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }       

        #region alstFilter_Load
            private void alstFilter_Load(object sender, EventArgs e)
            {
           }
        #endregion alstFilter_Load

        #region btnPackingSlip_Click
        /// <summary>
        /// Prints the packing slip through Read_InvoiceData_ToPrintNew, then clears select-all and
        /// every row's checkbox, as the Transport button does.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int CCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < CCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion btnPackingSlip_Click

        #region btnChalln_Click
        /// <summary>
        /// Prints the challan through Read_InvoiceData_ToPrintNew, then clears select-all and every
        /// row's checkbox afterwards.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int CCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < CCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion btnChalln_Click

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The Leave handler's try block is empty, so leaving the invoice number box triggers
        /// nothing.
        /// </summary>
        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }        
       
        #endregion Control Events

    }
}
