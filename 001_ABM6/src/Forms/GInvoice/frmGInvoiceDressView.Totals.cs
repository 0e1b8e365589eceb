/*
 * Colours an invoice grid bound to the DataTable dt, works out due days per row, and writes column
 * sums into the grid's last row, which serves as the totals row. Update_FillGV and DELETE_Function
 * change dt for the invoice held in GvId, re-sort it by date and invoice number, rebind the grid
 * and then call Set_Color_CalculateTotal, which rebuilds the Flag values and colours.
 * btnDelete_Click reads those Flag values, the AgentCommId column and the light-yellow year
 * marking to decide whether a delete may go ahead, then confirms and calls DELETE_Function. The
 * selection helpers read the checkbox in column 0 and build comma-separated IM_Id lists, while the
 * filter handlers set up the account list and reload through Fill_InviceGridView. The form-level
 * fields dt, GvId, intRow and LogMessage are shared by all of these methods.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressView : Form
    {
        #region ProceduresFunctions

        /// <summary>
        /// Colours each invoice row by status, works out due days, and fills the totals row. A row
        /// whose colouring fails is logged and still gets its year marking; any other error is
        /// logged.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops before the last grid row because that row is the totals row
                // filled after the loop. Grid row i is read against dt row i, so the grid must
                // show dt's rows in dt's own order, which holds while it is bound straight to the
                // re-sorted table.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        // A row whose IM_Cancelled is "Y" is painted brown with white text and
                        // flagged "F", and continue skips the rest of its processing, including
                        // due days and the year marking further down.
                        if (dt.Rows[i]["IM_Cancelled"] != null && dt.Rows[i]["IM_Cancelled"].ToString() != "")
                        {
                            if (dt.Rows[i]["IM_Cancelled"].ToString() == "Y")
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.SaddleBrown;
                                dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.White;
                                dataGridView1["Flag", i].Value = "F";
                                continue;
                            }
                        }
                        // IM_IsCancel goes through Convert.ToBoolean on its string, so it must
                        // read "True" or "False". Any other non-empty text throws outside the
                        // per-row try, and the outer handler then ends the whole pass, totals
                        // included. A true value only recolours the IRN cell, and only when that
                        // column exists, so the row still goes through the status logic below.
                        if ((dt.Rows[i]["IM_IsCancel"] as object) != null && dt.Rows[i]["IM_IsCancel"].ToString() != "")
                        {
                            if (Convert.ToBoolean(dt.Rows[i]["IM_IsCancel"].ToString()))
                            {
                                if (dataGridView1.Columns.Contains("IM_EInvoiceIRN"))
                                {
                                    dataGridView1.Rows[i].Cells["IM_EInvoiceIRN"].Style.BackColor = Color.MediumVioletRed;
                                    dataGridView1.Rows[i].Cells["IM_EInvoiceIRN"].Style.ForeColor = Color.White;
                                }
                            }
                        }
                        // The per-row try means a bad value in one row, such as a cell that cannot
                        // be converted to a number, is logged with its row index. The pass then
                        // continues with that row's year marking and the next row instead of
                        // stopping.
                        try
                        {
                        TimeSpan ts;
                        // An invoice with any pending amount counts due days from its invoice date
                        // to now. For example, an invoice 40 days old with IM_PymtDays 30 gets 10
                        // when chkWithPymtDays is checked and 40 when it is not.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int intDueDays = 0;

                            if (chkWithPymtDays.Checked)
                            {
                                // When the invoice age does not exceed its payment days, for
                                // example 20 days against 30, intDueDays stays 0, so the value is
                                // never negative.
                                if (ts.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                    intDueDays = ts.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                            }
                            else
                            {
                                intDueDays = ts.Days;
                            }
                            dataGridView1["DueDays", i].Value = intDueDays.ToString();
                        }
                        else
                        {
                            // A fully settled invoice with a receipt amount and a receipt date
                            // gets the days from invoice to receipt instead. A receipt 15 days
                            // after the invoice date gives 15. With no receipt date, DueDays is
                            // left as it was.
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0 && dataGridView1["R_Date", i].Value != null && dataGridView1["R_Date", i].Value.ToString() != "")
                            {
                                ts = Convert.ToDateTime(dataGridView1["R_Date", i].Value.ToString()) - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                                dataGridView1["DueDays", i].Value = ts.Days;
                            }
                        }

                        // The status chain takes the first match. PendingAmt of zero or less, or a
                        // Cash invoice, gives light green and "C". An SRAmt or RcvdAmount above
                        // zero gives light blue and "P". Anything else gives pink and "F". A
                        // credit invoice with PendingAmt 500 and RcvdAmount 200 therefore becomes
                        // "P".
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

                        // IM_RMClear "T" overrides whatever status the chain above chose, setting
                        // sea green and Flag "C".
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }

                        // An SRAmt above zero also paints the first eight cells dark blue with
                        // white text. Cell styles take precedence over the row's default style, so
                        // these cells keep this colour whatever status colour the row received.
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
                        // AgentName turns YellowGreen when an AgentCommId is present.
                        // Get_Selected_PaidInvoices tests this exact colour, and btnDelete_Click
                        // refuses deletion on the same AgentCommId check.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                        // Rows whose IM_Year differs from Program.CurrentYear get light yellow
                        // with black text on the first four cells, overriding any dark-blue
                        // marking there. This runs even when the per-row try failed.
                        // btnDelete_Click compares cell 1's colour with LightYellow to refuse
                        // deleting such rows, so this colour works as a marker and not only as a
                        // display.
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

                // Each total is a DataTable.Compute Sum over all rows of dt, not only the rows
                // visible in the grid. For example, IM_BillAmt values of 100, 250 and 50 give 400
                // in the last row. When the table is empty or the column holds only nulls, Sum
                // returns DBNull, whose string is empty, so the totals cell is left untouched. The
                // columns up to IM_BillAmt are written without checking the grid, so they must
                // exist in both dt and the grid.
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


                // These sums run only when the grid shows the column. Any column the grid does
                // show must also be in dt, or Compute throws and the outer handler skips every
                // later total and the cursor restore.
                if (dataGridView1.Columns.Contains("BankCashAmt"))
                {
                    if (dt.Compute("Sum(BankCashAmt)", "") != null && dt.Compute("Sum(BankCashAmt)", "").ToString() != "")
                    {
                        dataGridView1["BankCashAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(BankCashAmt)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("GRAmt"))
                {
                    if (dt.Compute("Sum(GRAmt)", "") != null && dt.Compute("Sum(GRAmt)", "").ToString() != "")
                    {
                        dataGridView1["GRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(GRAmt)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("RDAmt"))
                {
                    if (dt.Compute("Sum(RDAmt)", "") != null && dt.Compute("Sum(RDAmt)", "").ToString() != "")
                    {
                        dataGridView1["RDAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RDAmt)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("DiscAmt"))
                {
                    if (dt.Compute("Sum(DiscAmt)", "") != null && dt.Compute("Sum(DiscAmt)", "").ToString() != "")
                    {
                        dataGridView1["DiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(DiscAmt)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("RcvdAmount"))
                {
                    if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                    {
                        dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
                    }
                }
                // PendingAmt and SRAmt are written unguarded, like the first group, and are needed
                // by the status logic above as well.
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "")
                {
                    dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
                }
                // For TcsAmt, Pcs, IM_PCS and IM_MTRS, Compute runs before the grid check, so dt
                // must contain each of these columns even when the grid hides it.
                if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("TcsAmt"))
                    {
                        dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                    }
                }
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("Pcs"))
                    {
                        dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                    }
                }
                if (dt.Compute("Sum(IM_PCS)", "") != null && dt.Compute("Sum(IM_PCS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_PCS"))
                    {
                        dataGridView1["IM_PCS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PCS)", "");
                    }
                }
                if (dt.Compute("Sum(IM_MTRS)", "") != null && dt.Compute("Sum(IM_MTRS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_MTRS"))
                    {
                        dataGridView1["IM_MTRS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_MTRS)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("TcsAmt"))
                {
                    if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                    {
                        dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                    }
                }

                // Focus goes to the grid before the cursor is placed, so the restored current cell
                // is the one the user sees selected.
                dataGridView1.Focus();
                //Last Row back color 
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // intRow >= 0 means a row was chosen before the refresh. With GvId set, the cursor
                // follows that invoice's new position after re-sorting. Otherwise it goes back to
                // the old row index and intRow resets to -1.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        // dt has just been re-sorted and rebound, so the invoice's index in dt is
                        // also its grid row index. If no row has this IM_Id, dr[0] throws, the
                        // outer handler logs it, and the cursor stays where the rebinding left it.
                        DataRow[] dr = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(dr[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // This branch is taken after DELETE_Function, which sets GvId to 0 first.
                        // The cursor returns to the same row index, which now holds the invoice
                        // that followed the deleted one.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }

                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes one invoice without reloading the list. The data layer re-reads GvId's invoice
        /// under the current ObjInvoiceFilter. The old row in dt is replaced by the first returned
        /// row, and then the table is re-sorted, rebound and recoloured. If nothing comes back, the
        /// old row stays as it was, but the table is still re-sorted and rebound. If GvId is not in
        /// dt, dr[0] throws, which shows a message box and logs the error.
        /// </summary>
        public void Update_FillGV()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start ");

                DataTable dtTemp = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtTemp, ObjInvoiceFilter, GvId);
                if (dtTemp.Rows.Count > 0)
                {
                    DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");

                    int iu = dt.Rows.IndexOf(dr[0]);
                    dt.Rows.RemoveAt(iu);
                    // ImportRow appends the fresh row at the end of the table, so the sort below
                    // is what moves it back to its date and number position.
                    dt.ImportRow(dtTemp.Rows[0]);
                }
                DataView dtView = new DataView(dt);
                dtView.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                // DataView.ToTable builds a new table, so dt is replaced rather than reordered in
                // place. Anything still holding the old DataTable no longer matches the grid.
                dt = dtView.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Rebinding rebuilds the grid rows, which drops their colours and the Flag and
                // DueDays values written into the grid, so Set_Color_CalculateTotal must run after
                // every rebind.
                Set_Color_CalculateTotal();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End ");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes GvId's invoice in the data layer first and reports success. It then removes the
        /// row from dt locally instead of reloading, re-sorts, rebinds and recolours. If the
        /// data-layer call throws, the message box and log replace the success message and dt is
        /// left unchanged.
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

                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");

                int i = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(i);

                DataView dtView = new DataView(dt);
                dtView.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dtView.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recolouring so that Set_Color_CalculateTotal takes its
                // row-index branch. The deleted id can no longer be found in dt.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Picks one invoice in one of two ways. With CurrentRowFlag "T" it uses the checked rows,
        /// which must come to exactly one. Otherwise it uses the current row, ignoring the totals
        /// row. It then runs refusals in order: the other-year marking, a paid or partly paid
        /// credit invoice with a positive bill amount, an agent commission, and two data-layer
        /// validations. Each refusal shows a message and returns before the confirmation and
        /// DELETE_Function are reached.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    int intSelRecs = 0;
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // With zero or several rows checked, every checkbox, including the totals
                    // row's, is reset to 0, and the cursor returns to column 0 of the current row
                    // before leaving.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        if (dataGridView1.CurrentRow != null) dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;

                    // The current row must not be the totals row. intRow keeps the chosen index so
                    // that Set_Color_CalculateTotal can restore the cursor after the delete.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }
                // This reads the light-yellow colour that Set_Color_CalculateTotal puts on cell 1
                // of rows from another year. Changing that colour there would silently remove this
                // guard.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // Only invoices with a positive bill amount are checked here. A Flag of "C" or "P"
                // blocks deletion unless the invoice is Cash. For example, a credit invoice with
                // RcvdAmount 200 is flagged "P" and refused, while a Cash invoice flagged "C"
                // passes.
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
                // A true result from either validation call means the delete must stop. Only when
                // both return false does the flow reach the confirmation.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Result)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvoiceNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // Only Yes calls DELETE_Function. No just logs, and any other result does nothing.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "User selected No to delete the record.");
                        break;
                }
                // Clearing GvId here also covers the No answer, so a later Update_FillGV or delete
                // cannot act on this invoice by mistake.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the IM_Id of every checked, visible row into a comma-separated string and
        /// counts them in intSelRecs. Rows 12 and 15 checked give "12,15" with a count of 2, and no
        /// checked rows give "" with a count of 0. Convert.ToBoolean treats 1 as checked and 0 or a
        /// null cell as unchecked. On an error it returns null, and intSelRecs may hold a partial
        /// count.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int Rows_Count = dataGridView1.Rows.Count;
                string strSql = "";
                intSelRecs = 0;

                for (int i = 0; i < Rows_Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Inv_Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Inv_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strSql = strSql + Inv_Id + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                    strSql = strSql.Substring(0, strSql.Length - 1);

                else
                    strSql = "";
                return strSql;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Builds the same id list and count as Get_Selected_Invoices. It also sets Result to true
        /// when any selected row is not flagged "C" or has the YellowGreen agent-commission
        /// marking. Result is only ever set to true, never reset, so the caller must pass it in as
        /// false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int Rows_Count = dataGridView1.Rows.Count;
                string strSql = "";
                intSelRecs = 0;

                for (int i = 0; i < Rows_Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Inv_Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                                Result = true;
                            Inv_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strSql = strSql + Inv_Id + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                    strSql = strSql.Substring(0, strSql.Length - 1);

                else
                    strSql = "";
                return strSql;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Reloads the whole grid with the current filter settings.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills CmbUser with a fixed first item of id 0, followed by each user from
        /// Program.lstUser with its id. Setting Text to that first item selects it, so the combo
        /// starts on the id-0 entry.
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

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A change of filter kind clears the account chosen in alstFilter, so an id picked for the
        /// previous kind is not carried into the next reload.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the account list at a fixed offset from gbWork and chooses its group from
        /// cmbFilter's text. Only "Customer", "Agent", "Haste" and "Transport" set GrpNo. Any other
        /// text leaves GrpNo as it was before.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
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
                else if (cmbFilter.Text.ToString() == "Transport")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpTransport.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picking an account in the list reloads the grid straight away with that account as the
        /// filter.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// While chkshowLastyer is checked, any period change is turned back to "MONTHWISE".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the checkbox in column 0 to 1 or 0 on every row except the last, so the totals row
        /// is never selected. Get_Selected_Invoices and Get_Selected_PaidInvoices later read these
        /// values with Convert.ToBoolean.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int i = dataGridView1.Rows.Count;
                    for (int j = 0; j < i - 1; j++)
                    {
                        dataGridView1[0, j].Value = 1;
                    }
                }
                else if (!(chkSelectAll.Checked))
                {
                    int i = dataGridView1.Rows.Count;
                    for (int j = 0; j < i - 1; j++)
                    {
                        dataGridView1[0, j].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
