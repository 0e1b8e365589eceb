/*
 * Shows the GST invoice list in a grid and runs the edit, delete and print actions on its rows.
 * FillGV and Update_FillGV load the form's DataTable dt from Program.ObjInvoiceDL and bind it to
 * dataGridView1. Set_Color_CalculateTotal then colors each row, sets its Flag and DueDays cells
 * and writes column sums into the last grid row. The edit and delete handlers later read those
 * colors and Flag values to decide what is allowed, so Set_Color_CalculateTotal has to run after
 * every rebind. GvId, intRow and LogMessage are form-level state shared by all these methods, and
 * GvId also decides which row is reselected after a refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Weldano;
using ABM_6.Reports.Master;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderList : Form
    {
        #region "Btn ClickEvents"

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   " + @"Start.");
                int intSelRecs = 0;
                // CurrentRowFlag "T" means rows are picked with the checkbox column 0 rather than
                // by the current row; GvId is passed by reference so the selection call can supply
                // the chosen id.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {//Multiple Record
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Exactly one checked row is required. Otherwise every checkbox is cleared and
                    // focus returns to column 0 of the current row, so the user starts the
                    // selection again.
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
                { //Single Record
                    if (dataGridView1.CurrentRow == null) return;
                    // The last grid row holds the totals written by Set_Color_CalculateTotal, so
                    // it is never treated as an invoice.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) return;

                    intRow = dataGridView1.CurrentRow.Index;
                    // intRow is kept as a form field because Set_Color_CalculateTotal uses it
                    // later to restore the current cell.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                // Set_Color_CalculateTotal paints cells 0 to 3 LightYellow when IM_Year differs
                // from Program.CurrentYear, so this color test is how earlier-year invoices are
                // blocked. Named Colors format as "Color [Name]", so comparing the strings works.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show(@"You can not edit this Record.");
                    return;
                }

                // A positive AgentCommId means an agent commission is linked to this invoice, and
                // such rows cannot be edited here.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(@" You can not  Edit This Record", @"Message",  MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // A true result leads to the "amount received" question, so the user can still go
                // ahead with the edit after a warning.
                var flag = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (flag)
                {
                    var choice1 = MessageBox.Show(@"Amount Received against this bill." + Environment.NewLine +
                                               @"  You Want Edit This Record", @"Question", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (choice1 == DialogResult.No)
                    {
                        return;
                    }
                }

                // Unlike the check above, a true result here blocks the edit completely and sends
                // the user to the other invoice list.
                flag = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (flag)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, @"Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                var invNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invNo);

                // The edit form runs in "Edit" mode for EditId and shares this form's MDI parent.
                // It is shown first and then filled through Fill_ControlsWithData with the same
                // id.
                frmGInvoiceSSCOrderNew InvoiceEntryNew = new frmGInvoiceSSCOrderNew
                {
                    SaveFlag = "Edit",
                    Flag = "N",
                    EditId = Convert.ToInt64(GvId.ToString()),
                    MdiParent = MdiParent
                };

                InvoiceEntryNew.Show();
                InvoiceEntryNew.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any failure in the handler is shown to the user and written to the exception
                // log, and the edit form is not opened.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The try/catch only reports a failure of Close through the usual message and
                // exception log.
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Procedure"
        /// <summary>
        /// Rebuilds the whole list. dt is replaced by a new table, filled for the given filter with
        /// id 0, bound to the grid and then colored and totalled.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                // Passing 0 as the id asks for the full filtered list. Update_FillGV passes GvId
                // to fetch a single invoice instead.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Colors every invoice row, fills its DueDays and Flag cells, writes the column totals
        /// into the last grid row and then restores the current cell. Each row is handled in its
        /// own try block, so a bad value logs the row number and the loop moves on to the next row.
        /// That row keeps whatever styling it had received before the failure.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops before the last row because that row receives the totals further
                // down.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {

                        try
                        {
                        // DueDays is only recalculated for rows that still have a pending amount.
                        // Settled rows keep the value that came from the data source.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            System.TimeSpan ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int DueDays = 0;
                            // With chkWithPymtDays checked, the allowed payment days are
                            // subtracted first. For example, an invoice 40 days old with
                            // IM_PymtDays 30 gives 10, while one 20 days old gives 0. Without the
                            // box checked, the result is the plain age in days.
                            if (chkWithPymtDays.Checked == true)
                            {
                                if (ts.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    DueDays = ts.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                DueDays = ts.Days;
                            }
                            dataGridView1["DueDays", i].Value = DueDays.ToString();
                        }

                        // The Flag value is chosen in this order. Nothing pending, or a Cash sale,
                        // gives "C" in light green. A positive received amount with money still
                        // pending gives "P" in light blue. Every other case gives "F" in light
                        // pink. The delete checks and Get_Selected_PaidInvoices later read this
                        // Flag.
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
                        else if (dataGridView1["RcvdAmount", i].Value != null && dataGridView1["RcvdAmount", i].Value.ToString() != "")
                        {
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
                        // IM_RMClear "T" overrides the result above. It forces "C" and
                        // LightSeaGreen even when an amount is still pending.
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }

                        // A positive SRAmt turns the first eight cells dark blue with white text.
                        // Cell styles take priority over the row's default style, so these cells
                        // keep this color whatever the payment color is.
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
                        //Agent Commiision
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0) { dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen; }
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }

                        // This check sits outside the per-row try block. If it throws, control
                        // goes to the outer catch, which ends the loop and skips the totals and
                        // the reselection below.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            // Only cell 1 of this LightYellow marking is tested by the edit and
                            // delete handlers.
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        }
                    }
                }

                // DataTable.Compute returns DBNull when a column has no non-null values. DBNull
                // formats as an empty string, so that test leaves the total cell untouched. The
                // sums are taken over every row of dt, not just the rows visible in the grid.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "") { dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", ""); }
                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "") { dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", ""); }
                if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "") { dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", ""); }
                if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "") { dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", ""); }
                if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "") { dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", ""); }
                if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "") { dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", ""); }
                if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "") { dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", ""); }
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "") { dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", ""); }
                if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "") { dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", ""); }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "") { dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", ""); }
                if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "") { dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", ""); }

                // IM_NoofBale is summed only when the grid actually has that column.
                if (dataGridView1.Columns.Contains("IM_NoofBale"))
                {
                    if (dt.Compute("Sum(IM_NoofBale)", "") != null && dt.Compute("Sum(IM_NoofBale)", "").ToString() != "") { dataGridView1["IM_NoofBale", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_NoofBale)", ""); }
                }

                dataGridView1.Focus();

                // The totals row gets the application-wide colors so it stands apart from the
                // payment colors above.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // Reselection works like this. A positive GvId is looked up in dt, and its table
                // index is used as the grid row, which assumes the grid shows dt in table order.
                // Otherwise the previous intRow is reused once and then reset to -1. A GvId
                // missing from dt makes dr[0] throw, and the outer catch only logs it.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] dr = dt.Select("IM_Id = " + GvId);
                        intRow = dt.Rows.IndexOf(dr[0]);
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes one invoice, GvId, without reloading the whole list. The fresh row replaces
        /// the old one in dt, and the table is then sorted again and rebound. Exceptions are not
        /// caught here and go to the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable objDT = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref objDT, ObjInvoiceFilter, GvId);

            // If the fetch returns no row, the old row is left in dt unchanged.
            if (objDT.Rows.Count > 0)
            {
                DataRow[] drArr = dt.Select("IM_Id='" + GvId + "'");
                int intRowIndex = dt.Rows.IndexOf(drArr[0]);

                dt.Rows.RemoveAt(intRowIndex);
                // ImportRow appends the new row at the end of the table, so the sort below is
                // needed to put it back at its date position.
                dt.ImportRow(objDT.Rows[0]);
            }
            DataView ODV = new DataView(dt);
            // DataView.ToTable builds a new sorted table, and dt is pointed at it before the
            // rebind, so dt and the grid stay in the same order.
            ODV.Sort = " IM_date Asc, IM_InvoiceNo Asc";

            dt = ODV.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();

        }

        /// <summary>
        /// Deletes invoice GvId through the data layer, then removes its row from dt locally
        /// instead of reloading the list. The table is sorted again, rebound and recolored.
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

                // The IM_Id lookup relies on GvId still being in dt. If it is not, drArr[0] throws
                // after the database delete has already happened, and the catch reports it.
                DataRow[] drArr = dt.Select("IM_Id='" + GvId + "'");
                int intRowIndex = dt.Rows.IndexOf(drArr[0]);

                dt.Rows.RemoveAt(intRowIndex);
                DataView ODV = new DataView(dt);
                ODV.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = ODV.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                // GvId is cleared before Set_Color_CalculateTotal, so the reselection takes the
                // intRow branch. The cursor then lands on the row that moved into the deleted
                // row's position. For example, deleting row 4 of 10 puts it on the invoice that
                // was row 5.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the selected invoice after a chain of checks. First the row must be chosen. Then
        /// it must not be from another year, paid on credit, linked to a commission or rejected by
        /// the two data-layer checks, and finally the user must confirm. GvId is cleared at the end
        /// whatever the answer.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   " + @"Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Uses the same single-selection rule as btnEdit_Click. Anything other than
                    // exactly one checked row clears the checkboxes and stops.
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
                    //Single Record
                    if (dataGridView1.CurrentRow == null) return;
                    // The totals row in the last position cannot be deleted.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) return;
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show(@"You can not delete this Record.");
                    return;
                }

                // A billed credit invoice whose Flag is "C" or "P" has money received against it,
                // so it is protected. Cash invoices skip this test even when their Flag is "C".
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
                // Validate_InvoiceDelete takes the id as a string, while the GST check below takes
                // it as a long. Either check returning true blocks the delete.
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
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                var invNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // Only a Yes answer calls DELETE_Function. A No answer is just logged, and the
                // dialog offers no other result.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + invNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name +
                                                        "() ~   User selected No to delete the record.");
                        break;
                }

                // GvId is reset to 0 even after a No, so no later refresh reselects this invoice.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   " + @"End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// After printing, the select-all box and every row checkbox are cleared, so the next print
        /// starts with nothing selected.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int RowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints every checked invoice. It collects their ids, sends each invoice through the data
        /// layer's Print or Print_InvoiceList with the chosen copy type and address option, and
        /// then prints directly or opens a preview. PrintFlag picks both the report file and the
        /// data-layer call.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string InvType = "";
                string ReportName = "";
                List<long> CheckedList = new List<long>();
                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr = dataGridView1.CurrentRow;
                // The current row is read before anything else. With no current row, dgvr is null,
                // the next line throws, and the catch shows the error.
                intRow = dgvr.Index;
                #region Check Record Checked
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // A checked row whose column 5 is null or holds "reference" cancels the
                        // whole print, including any rows already collected.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        { CheckedList.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString())); }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
                if (CheckedList.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion

                int intLN = CheckedList.Count;
                // Delete_rpt_invoice(0) is called once, before any invoice is written through
                // Print in the loop below.
                int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ObjBase = new ABM6_Invoice.Defination.Invoice();
                char IsAddress = 'T';
                // The company INI key DBSalesGInvoiceList/InvTypeOption decides where the copy
                // type comes from. With "T", a dialog asks for it. With any other value, the
                // cmbInvoiceType combo is used.
                InvType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (InvType.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceType frmInvType = new ABM_6.Forms.Invoice.frmInvoiceType();
                        frmInvType.ShowDialog();

                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;
                        // The dialog leaves its choice in Program.oGlobal. If both the copy type
                        // and the report name are empty, the print stops.
                        if (Originaldup == "" && ReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The combo item's Text becomes the copy type, and Text2 plus ".rpt"
                        // becomes the report file name.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Challan, transport, packing-slip and list prints are always done as
                    // "Original".
                    Originaldup = "Original";
                }
                for (int cnt = 0; cnt < intLN; cnt++)
                {
                    long InvoiceId = Convert.ToInt64(CheckedList[cnt].ToString());

                    ObjBase = Program.ObjInvoiceDL.Read_InvoiceNew(InvoiceId);
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // For challans and packing slips printed without rates, Remarks3 is set to
                        // the string "False" before the invoice is handed to Print.
                        if (!chkwithRate.Checked) { ObjBase.Remarks3__IM_Remarks3 = "False"; }
                    }

                    // The address option is set again for each invoice from ChkWithAddress as 'Y'
                    // or 'N', so the starting 'T' never reaches Print.
                    if (ChkWithAddress.Checked)
                    {
                        IsAddress = 'Y';
                    }
                    else
                    {
                        IsAddress = 'N';
                    }

                    // The "InvoiceList" flag goes through Print_InvoiceList, and every other flag
                    // goes through Print.
                    int Flag = PrintFlag == "InvoiceList" ? Program.ObjInvoiceDL.Print_InvoiceList(ObjBase, Originaldup, IsAddress, PrintFlag) : Program.ObjInvoiceDL.Print(ObjBase, Originaldup, IsAddress, PrintFlag);
                }

                if (intLN == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (intLN != 0)
                {
                    rptViewerCustomer rptViewer = new rptViewerCustomer();
                    // Challan and Packing Slip share ChallanNew.rpt, Transport and InvoiceList
                    // have their own files, and an Invoice print keeps the report name chosen
                    // above. ReportName is also set here because the direct-print call takes the
                    // name as an argument rather than reading it from the viewer.
                    if (PrintFlag == "Challan")
                    {
                        rptViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptViewer.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        rptViewer.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        rptViewer.ReportName = ReportName;
                    }

                    rptViewer.ReportPath = Program.oGlobal.RptPath;
                    rptViewer.ParameterFieldCount = 3;
                    // Only item[0] is filled, with the machine id Program.oGlobal.MacId, although
                    // three parameter fields are declared.
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        // With preview off, the report goes straight to the printer through the
                        // static call, and the viewer object built above is not shown.
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else
                        if (chkPrintPreview.Checked == true)
                    {
                        rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        rptViewer.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id values of the rows that are both checked and visible, as a
        /// comma-separated string. The count comes back through intSelRecs. For example, checked
        /// visible rows with ids 12 and 15 give "12,15" with a count of 2, and no selection gives
        /// "" with 0.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string Result = "";
                intSelRecs = 0;
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Invoice_Id = 0;
                        // Checked rows hidden by a filter are skipped, so they are neither counted
                        // nor returned.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Invoice_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Result = Result + Invoice_Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                // The trailing comma added after each id is removed. That is safe only when at
                // least one id was added.
                if (intSelRecs > 0)
                { Result = Result.Substring(0, Result.Length - 1); }
                else { Result = ""; }
                return Result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failure returns null rather than "", and intSelRecs keeps the partial count
                // reached before the error.
                return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices, and also sets Result to true when any selected row is
        /// not fully settled or carries an agent commission. Result is only ever set to true here,
        /// never false, so the caller has to start it as false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string InvoiceIds = "";
                intSelRecs = 0;
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Invoice_Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The agent-commission test reads the YellowGreen cell color set in
                            // Set_Color_CalculateTotal, so the grid must have been colored before
                            // this runs. For example, one selected "C" row plus one "P" row sets
                            // Result to true.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            Invoice_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            InvoiceIds = InvoiceIds + Invoice_Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                { InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1); }
                else { InvoiceIds = ""; }
                return InvoiceIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        #region "Grid Events"

        /// <summary>
        /// The handler contains no statements, so a cell click does nothing in this file.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
