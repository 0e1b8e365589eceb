/*
 * Lists GST invoices in a grid, colours each row by payment state, writes column totals into the
 * last grid row, and handles deleting and printing the selected invoices. FillGV, Update_FillGV
 * and DELETE_Function each change the shared DataTable dt, bind it to dataGridView1 and then call
 * Set_Color_CalculateTotal. That method reads grid cells, so it must run after binding. The shared
 * fields GvId (the invoice id being acted on) and intRow (a grid row index) carry the selection
 * between the button handlers and the cursor restore that ends Set_Color_CalculateTotal. The Flag
 * values and cell colours set during colouring are read back later by the delete checks and by
 * Get_Selected_PaidInvoices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using System.Linq;
using ClassLibrary1;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data.OleDb;
using ABM6_Item.Defination;
using Weldano;
using ABM6_Attendence.Defination;
using IxveRix;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceTMTList : Form
    {
        #region Method

        /// <summary>
        /// Closes the form; any exception is shown to the user and written to the exception log,
        /// the same pattern used by every handler below.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces dt with a freshly filled table, passing 0 as the id argument where
        /// Update_FillGV passes GvId, then binds it and recolours, so nothing computed for an
        /// earlier filter survives.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new System.Data.DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Must follow the DataSource assignment because colouring and totals read the
                // bound grid cells and dt.
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        /// <summary>
        /// Works in three stages: a per-row pass that sets DueDays, Flag and colours, then column
        /// totals taken from dt and written into the last grid row, then restoring the current cell
        /// from intRow and GvId. The Flag letters C, P and F and the LightYellow and YellowGreen
        /// colours act as markers that btnDelete_Click and Get_Selected_PaidInvoices test later.
        /// Errors in the totals or cursor stages are only logged, not shown, and they skip every
        /// step after the failing one.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // Stops one short of Rows.Count so the last grid row, which receives the totals,
                // is never treated as an invoice.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if ((dataGridView1.Rows.Count - 1) != i)
                    {
                        try
                        {
                        // Unpaid invoices get their age as DueDays. Example: an invoice 40 days
                        // old with IM_PymtDays 30 gives 10 with the checkbox ticked and 40 without
                        // it; at 25 days old with 30 payment days it gives 0.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            // ts.Days is the whole-day part of the span, so a partial day since
                            // the invoice date does not count.
                            TimeSpan ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int DueDays;
                            if (chkWithPymtDays.Checked == true)
                            {
                                if (ts.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                    DueDays = ts.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                else DueDays = 0;
                            }
                            else
                            {
                                DueDays = ts.Days;
                            }
                            dataGridView1["DueDays", i].Value = DueDays.ToString();
                        }
                        else
                        {
                            // Invoices with nothing pending but money received get the days from
                            // invoice to receipt, e.g. invoiced on the 1st and received on the
                            // 16th gives 15. Rows with neither pending nor received amounts, or
                            // with an empty R_Date, leave DueDays untouched.
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0)
                            {
                                if (dataGridView1["R_Date", i].Value != null)
                                {
                                    if (dataGridView1["R_Date", i].Value.ToString() != "")
                                    {
                                        TimeSpan ts = Convert.ToDateTime(dataGridView1["R_Date", i].Value.ToString())
                                            - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                                        dataGridView1["DueDays", i].Value = ts.Days;
                                    }
                                }
                            }
                        }

                        // The first matching branch wins: nothing pending, or a cash sale, gives
                        // green and C; a positive SRAmt or RcvdAmount gives blue and P; anything
                        // else gives pink and F. Example: a credit invoice with 500 pending and
                        // 200 received becomes blue P.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0)// paid invoice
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
                        else if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0)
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

                        // Runs after the chain, so IM_RMClear "T" overrides the chosen colour and
                        // forces Flag C, which makes btnDelete_Click treat the row as settled.
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }

                        // Cell styles take precedence over the row's DefaultCellStyle, so rows
                        // with a positive SRAmt show dark blue in the first eight cells over
                        // whatever row colour the chain chose.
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

                        // The YellowGreen on AgentName is the marker Get_Selected_PaidInvoices
                        // tests to detect commission rows, so both places must use the same
                        // colour.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }

                        // Sits outside the per-row try, so it runs even for rows that failed
                        // above, and an unreadable IM_Year here aborts the whole method. Rows from
                        // a year other than Program.CurrentYear get LightYellow in cells 0 to 3,
                        // replacing any dark blue there; btnDelete_Click tests cell 1 for this
                        // colour to refuse deletion.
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

                //Calculate Total
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null)
                    if (dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                        dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");

                // Every total is taken from dt, not from the grid, so it covers all rows in the
                // table whether or not they are visible. Sum returns DBNull when no value is
                // present, and DBNull prints as an empty string, so the empty-string test leaves
                // the total cell unwritten in that case.
                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null)
                    if (dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                        dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");

                if (dt.Compute("Sum(IM_GTaxable)", "") != null)
                    if (dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                        dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");

                if (dt.Compute("Sum(IM_GCGST)", "") != null)
                    if (dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                        dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");

                if (dt.Compute("Sum(IM_GSGST)", "") != null)
                    if (dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                        dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");

                if (dt.Compute("Sum(IM_GIGST)", "") != null)
                    if (dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                        dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");

                if (dt.Compute("Sum(IM_GST)", "") != null)
                    if (dt.Compute("Sum(IM_GST)", "").ToString() != "")
                        dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");

                if (dt.Compute("Sum(IM_BillAmt)", "") != null)
                    if (dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                        dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");

                // This guard tests the grid's columns before Compute runs; Compute itself still
                // throws if dt has no such column, and the outer catch then skips the remaining
                // totals and the cursor restore.
                if (dataGridView1.Columns.Contains("BankCashAmt"))
                    if (dt.Compute("Sum(BankCashAmt)", "") != null)
                        if (dt.Compute("Sum(BankCashAmt)", "").ToString() != "")
                            dataGridView1["BankCashAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(BankCashAmt)", "");

                if (dataGridView1.Columns.Contains("GRAmt"))
                    if (dt.Compute("Sum(GRAmt)", "") != null)
                        if (dt.Compute("Sum(GRAmt)", "").ToString() != "")
                            dataGridView1["GRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(GRAmt)", "");

                if (dataGridView1.Columns.Contains("RDAmt"))
                    if (dt.Compute("Sum(RDAmt)", "") != null)
                        if (dt.Compute("Sum(RDAmt)", "").ToString() != "")
                            dataGridView1["RDAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RDAmt)", "");

                if (dataGridView1.Columns.Contains("DiscAmt"))
                    if (dt.Compute("Sum(DiscAmt)", "") != null)
                        if (dt.Compute("Sum(DiscAmt)", "").ToString() != "")
                            dataGridView1["DiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(DiscAmt)", "");

                if (dataGridView1.Columns.Contains("RcvdAmount"))
                    if (dt.Compute("Sum(RcvdAmount)", "") != null)
                        if (dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                            dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");

                // PendingAmt and SRAmt are summed without a column guard, so both must exist in dt
                // for the later totals and the cursor restore to run.
                if (dt.Compute("Sum(PendingAmt)", "") != null)
                    if (dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                        dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");

                if (dt.Compute("Sum(SRAmt)", "") != null)
                    if (dt.Compute("Sum(SRAmt)", "").ToString() != "")
                        dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");

                // Here the sum is computed first and the column is checked afterwards. A missing
                // source column in dt throws, and the catch below then logs it and skips all later
                // steps.
                if (dt.Compute("Sum(Pcs)", "") != null)
                {
                    if (dt.Compute("Sum(Pcs)", "").ToString() != "")
                    {
                        if (dataGridView1.Columns.Contains("Pcs"))
                            dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                    }
                }

                if (dt.Compute("Sum(IM_PCS)", "") != null)
                {
                    if (dt.Compute("Sum(IM_PCS)", "").ToString() != "")
                    {
                        if (dataGridView1.Columns.Contains("IM_PCS"))
                            dataGridView1["IM_PCS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PCS)", "");
                    }
                }

                if (dt.Compute("Sum(IM_MTRS)", "") != null)
                {
                    if (dt.Compute("Sum(IM_MTRS)", "").ToString() != "")
                    {
                        if (dataGridView1.Columns.Contains("IM_MTRS"))
                            dataGridView1["IM_MTRS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_MTRS)", "");

                    }
                }

                // Checked in grid-first order like the earlier optional columns, so a grid without
                // TcsAmt skips it before Compute is called.
                if (dataGridView1.Columns.Contains("TcsAmt"))
                {
                    if (dt.Compute("Sum(TcsAmt)", "") != null)
                    {
                        if (dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                        {
                            dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                        }
                    }
                }

                // The totals row colours come from Program settings and are applied after the row
                // loop, so they win over any colour set there.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // intRow is recorded by btnDelete_Click and Read_InvoiceData_ToPrint. With a GvId,
                // the invoice is found by id because re-sorting may have moved it, and its
                // position in dt is used as the grid row index; without one, the saved index is
                // reused once and then reset to -1.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] dr1;
                        // Assumes the id is still in dt. If it is not, dr1[0] throws and the catch
                        // logs it, leaving the cursor where it is.
                        dr1 = dt.Select("IM_Id = " + GvId);
                        intRow = dt.Rows.IndexOf(dr1[0]);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes one invoice in place: re-reads GvId from the data layer, swaps the old dt row
        /// for the fresh one, re-sorts by date and invoice number, rebinds and recolours. It
        /// requires GvId to be present in dt when the data layer returns a row, otherwise dr[0]
        /// throws, and this method has no try block, so the exception reaches the caller. If the
        /// data layer returns nothing, the old row stays as it is.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt1 = new System.Data.DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt1, ObjInvoiceFilter, GvId);
            if (dt1.Rows.Count > 0)
            {
                DataRow[] dr;
                dr = dt.Select("IM_Id='" + GvId + "'");
                int drIndex = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(drIndex);
                // ImportRow appends the copied row at the end of dt, so the sort below is what
                // puts it back among rows of the same date.
                dt.ImportRow(dt1.Rows[0]);
            }
            System.Data.DataView dv1 = new System.Data.DataView(dt);
            dv1.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable builds a new table in the view's sort order and dt is pointed at it;
            // anything still holding the old table no longer sees the grid's data.
            dt = dv1.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Deletes invoice GvId and its matching record in the other company, then drops it from dt
        /// without a reload. The invoice is read before DeleteInvoice so its data is still at hand
        /// for Read_Datafrom_AnotherCompany, which looks up the counterpart under CmpCode; a
        /// counterpart id above 0 is deleted under CmpCode1.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                objInvoice = Program.ObjInvoiceDL.Read_Invoice(GvId, "I");

                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);

                objInvoice = Program.ObjInvoiceDL.Read_Datafrom_AnotherCompany(Program.oGlobal.CmpCode, objInvoice);
                if (objInvoice.Id__IM_Id > 0)
                {
                    Program.ObjInvoiceDL.DeleteInvoice_Another(objInvoice.Id__IM_Id, false, Program.oGlobal.CmpCode1);
                }

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);                
                Program.oGlobal.objLog.WriteLog(LogMessage);

                DataRow[] dr1;
                // Needs the deleted id to still be a row of dt; the dr1[0] lookup throws
                // otherwise, and the catch then reports it after the database delete has already
                // happened.
                dr1 = dt.Select("IM_Id='" + GvId + "'");
                int drIndex1 = dt.Rows.IndexOf(dr1[0]);
                dt.Rows.RemoveAt(drIndex1);
                System.Data.DataView dv2 = new System.Data.DataView(dt);
                dv2.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv2.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                // Cleared before recolouring so the cursor restore does not look up the removed
                // id; with intRow still set, the cursor lands on the same index, which now holds
                // the row that followed the deleted one.
                GvId = 0;

                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks the invoice in one of two ways: with CurrentRowFlag "T" from the ticked
        /// checkboxes, requiring exactly one; otherwise from the current row, ignoring the totals
        /// row. Then it refuses prior-year rows, settled or part-paid credit invoices, rows with
        /// agent commission, and ids that either data-layer check reports as blocked, and deletes
        /// only after the user confirms.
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
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // A wrong selection count unticks every row, totals row included, so the
                        // user starts over.
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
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
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        // Stores the row index for the checks below and for the cursor restore
                        // after deletion.
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Relies on the LightYellow marker set by Set_Color_CalculateTotal for rows
                // outside the current year; comparing the colours' ToString output matches named
                // colours.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // Blocks only billed credit invoices flagged C or P. Example: a credit invoice
                // with a receipt (P) is refused, a cash invoice flagged C passes, and an unpaid F
                // invoice passes.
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

                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // A true result from either validation call means the delete is refused.
                bool rtn = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (rtn == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                rtn = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);

                if (rtn == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string str1 = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                DialogResult dr1 = MessageBox.Show("Are You sure want to delete This Invoice No : " + str1 + " Record", "Confirmation Delete",
                 MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr1)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }

                // Cleared whether or not the user confirmed, so no later refresh acts on this id.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints every ticked invoice. If any ticked row has a null or "reference" value in column
        /// 5, nothing is printed. The report table is cleared with Delete_rpt_invoice(0), each
        /// invoice is written to it through Print or Print_InvoiceList, and then the report named
        /// for PrintFlag is sent to the printer or shown in the viewer depending on
        /// chkPrintPreview. For "Invoice", the report name comes from the frmInvoiceType dialog
        /// when the company INI option is "T"; otherwise Originaldup keeps its previous value and
        /// strReportName stays empty.
        /// </summary>
        public void Read_InvoiceData_ToPrint(String PrintFlag)
        {
            try
            {
                int rcount = dataGridView1.Rows.Count;                
                
                String  strReportName = "", strOriginalDup = "";
                List<long> IdSave = new List<long>();

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // Saves the current row index in intRow so a later Set_Color_CalculateTotal can
                // put the cursor back here.
                intRow = dr.Index;

                // Runs over every grid row, including the last one.
                for (int ii = 0; ii < rcount; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        if (dataGridView1[5,ii].Value != null && dataGridView1[5, ii].Value.ToString()!= "reference")
                        {
                            IdSave.Add(long.Parse(dataGridView1["IM_Id", ii].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
                if (IdSave.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int intSelRecs = IdSave.Count;
                int rtn1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char Addresstrue = 'T';
                // The third INIRead argument, an empty string, is what strOriginalDup holds when
                // the key is absent, and that skips the dialog.
                strOriginalDup = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strOriginalDup.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceType frmIT = new Forms.Invoice.frmInvoiceType();
                        frmIT.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        strReportName = Program.oGlobal.ReportName;
                        // Both values empty is read as the dialog being cancelled, and the print
                        // stops before any invoice is written.
                        if (Originaldup == "" && strReportName == "")
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints as "Original".
                    Originaldup = "Original";
                }

                for (int i = 0; i < intSelRecs; i++)
                {
                    long Id = System.Convert.ToInt64(IdSave[i].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);

                    // Challan and Packing Slip without the rate option mark the invoice object's
                    // Remarks3 as "False" before it is passed to Print; only the in-memory object
                    // read here is changed.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                            objInvoice.Remarks3__IM_Remarks3 = "False";
                    }

                    // The address option is read on every pass, but it yields the same 'Y' or 'N'
                    // for all invoices in one run, overwriting the initial 'T'.
                    if (ChkWithAddress.Checked == true)
                    {
                        Addresstrue = 'Y';
                    }
                    else
                    {
                        Addresstrue = 'N';
                    }
                    if (PrintFlag == "InvoiceList")
                    {
                        int rtn = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, Addresstrue, PrintFlag);
                    }
                    else
                    {
                        int rtn = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, Addresstrue, PrintFlag);
                    }
                }

                if (intSelRecs == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (intSelRecs != 0)
                {
                    rptViewerCustomer rptCustomer = new rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        rptCustomer.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptCustomer.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        rptCustomer.ReportName = "InvoiceList.rpt";
                        strReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptCustomer.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // "Invoice" and any other flag not listed use the report name taken from
                        // the dialog.
                        rptCustomer.ReportName = strReportName.ToString();
                    }
                    
                    rptCustomer.ReportPath = Program.oGlobal.RptPath;
                    rptCustomer.ParameterFieldCount = 3;
                    // Only the first of the ten slots is filled, with the machine id, while three
                    // parameters are declared for the report.
                    String[] str = new String[10];
                    str[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, str);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rptCustomer.item[0] = Program.oGlobal.MacId.ToString();
                        rptCustomer.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }            
        }

        /// <summary>
        /// Returns the ids of ticked, visible rows joined by commas and sets intSelRecs to their
        /// count. Example: ticked ids 12 and 15 give "12,15" and 2; none ticked gives "" and 0; an
        /// exception gives null after a message. Ticked rows that are hidden are skipped.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int rcount = dataGridView1.Rows.Count;
                string str = "";
                intSelRecs = 0;
                for (int i = 0; i < rcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            str = str + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma left by the loop.
                    str = str.Substring(0, str.Length - 1);
                }
                else
                {
                    str = "";
                }
                return str;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null; 
            }
        }

        /// <summary>
        /// Builds the same id list as Get_Selected_Invoices and also sets Result to true if any
        /// selected row is not flagged C or carries the YellowGreen commission marker on AgentName.
        /// Result is never set to false here, so the caller must pass it in as false. Example: two
        /// selected rows, one C and one P, give true.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int rcount = dataGridView1.Rows.Count;
                string str = "";
                intSelRecs = 0;
                for (int i = 0; i < rcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                                Result = true;

                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            str = str + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                else
                {
                    str = "";
                }
                return str;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null; 
            }
        }

        /// <summary>
        /// Prints the transport report for the ticked rows, then unticks every row and the
        /// select-all box, also when the print stopped early.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");

                int rcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any exception raised while refilling the grid is shown and logged here.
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
