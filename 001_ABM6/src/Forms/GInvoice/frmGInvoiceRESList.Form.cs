// The list members no piece of frmGInvoiceRESList holds (its grid fill and refresh, colouring and
// totals, delete, selected bills, users combo, LR number update), as its twin frmGInvoiceDressList has them.
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRESList : Form
    {
        /// <summary>
        /// Loads the whole invoice list for the given filter into dt, binds it to the grid and then
        /// colours the rows and writes the totals. The 0 passed to ReadAll_InvoiceList_GST is where
        /// Update_FillGV passes a single invoice id to fetch only that row. Any failure is shown in
        /// a message box and written to the exception log.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A fresh table is created on every load. The field dt is shared with
                // Set_Color_CalculateTotal, Update_FillGV and DELETE_Function, which all read it
                // by row index or by IM_Id.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Binding must come before Set_Color_CalculateTotal, because that method reads
                // grid cells by column name and writes colours and totals into the bound rows.
                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Walks every data row to set its back colour, its Flag cell ("C", "P" or "F") and its
        /// DueDays cell. It then writes column sums into the last grid row, colours that row and
        /// puts the cursor back on the invoice last worked on. It is called again after each fill,
        /// update and delete because rebinding drops the cell styles.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops one short of the row count. The last grid row is left for the
                // totals, which are written after the loop. Grid row i and dt.Rows[i] are read
                // side by side, so both must be in the same order.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {

                    if (dataGridView1.Rows.Count - 1 != i)
                    {

                        // A cancelled invoice ("Y") gets brown with white text and flag "F". The
                        // continue then skips every later check for that row, including the
                        // other-year colouring.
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

                        // This inner try keeps a bad value in one row from stopping the loop. The
                        // row number is logged, and the next row and the totals still get done.
                        try
                        {
                        TimeSpan Days;
                        // While money is still pending, DueDays counts from the invoice date to
                        // now. For example, an invoice 40 days old with IM_PymtDays 30 gives 10
                        // when chkWithPymtDays is ticked and 40 when it is not.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            Days = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int intDueDays = 0;
                            if (chkWithPymtDays.Checked)
                            {
                                // With payment days applied, a bill still inside its terms keeps
                                // intDueDays at 0. For example, 25 days old with 30 payment days
                                // gives 0.
                                if (Days.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    intDueDays = Days.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                intDueDays = Days.Days;
                            }
                            dataGridView1["DueDays", i].Value = intDueDays.ToString();
                        }
                        else
                        {
                            // A fully settled bill instead shows how long payment took. An invoice
                            // dated day 1 and received on day 21 shows 20. The date difference is
                            // taken only when an amount was received and R_Date is filled.
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0 && dataGridView1["R_Date", i].Value != null && dataGridView1["R_Date", i].Value.ToString() != "")
                            {
                                Days = Convert.ToDateTime(dataGridView1["R_Date", i].Value.ToString()) - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                                dataGridView1["DueDays", i].Value = Days.Days;
                            }
                        }

                        // The first matching branch sets the colour and flag. Nothing pending, or
                        // a cash sale, is green "C". A sales return or part receipt is blue "P".
                        // Anything else is pink "F".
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
                        // This check comes after the chain, so IM_RMClear "T" overrides whatever
                        // colour and flag the chain chose, with sea green and "C".
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        // A cancel mark on the invoice turns the row violet with white text, but
                        // only when the grid carries an IM_EInvoiceIRN column. The Flag cell is
                        // left as set above.
                        if (dt.Rows[i]["IM_IsCancel"] != null && dt.Rows[i]["IM_IsCancel"].ToString() != "")
                        {
                            if(Convert.ToBoolean(dt.Rows[i]["IM_IsCancel"].ToString()))
                            {
                                if (dataGridView1.Columns.Contains("IM_EInvoiceIRN"))
                                {
                                    
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.MediumVioletRed;
                                    dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.White;
                                }
                            }
                        }
                        

                        // Cell 3 turns cyan only when both the e-invoice acknowledgement number
                        // and the IRN are non-empty.
                        if (dt.Rows[i][nameof(Weldano.InvoiceMaster.IM_EInvoiceAckNo)].ToString().Length >0 && dt.Rows[i][nameof(Weldano.InvoiceMaster.IM_EInvoiceIRN)].ToString().Length > 0)
                        {
                                dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.Cyan;
                        }
                        // When there is a sales return amount, the first eight cells get dark blue
                        // with white text. Cell styles take precedence over the row default set
                        // above, so these cells stand out from the row colour.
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

                        // An invoice with an agent commission id above zero gets its AgentName
                        // cell painted YellowGreen. Get_Selected_PaidInvoices reads that colour
                        // back to spot such rows.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                        // This check sits outside the inner try, so it still runs when a check
                        // above threw. A row from a year other than Program.CurrentYear gets its
                        // first four cells light yellow with black text, overriding any dark blue
                        // there. btnDelete_Click refuses rows whose cell 1 has this colour.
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

                // Each sum goes into the last grid row under the column of the same name.
                // DataTable.Compute returns DBNull when there are no rows or every value is null,
                // and DBNull.ToString() is empty, so the empty check leaves the total cell
                // untouched in that case.
                if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GTotalAmt01) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GTotalAmt01) + ")", "").ToString() != "")
                {
                    dataGridView1[nameof(Weldano.InvoiceMaster.IM_GTotalAmt01), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }

                if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GDiscAmt) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GDiscAmt) + ")", "").ToString() != "")
                {
                    dataGridView1[nameof(Weldano.InvoiceMaster.IM_GDiscAmt), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GDiscAmt) + ")", "");
                }

                if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GTaxable) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GTaxable) + ")", "").ToString() != "")
                {
                    dataGridView1[nameof(Weldano.InvoiceMaster.IM_GTaxable), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GTaxable) + ")", "");
                }

                if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GCGST) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GCGST) + ")", "").ToString() != "")
                {
                    dataGridView1[nameof(Weldano.InvoiceMaster.IM_GCGST), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GCGST) + ")", "");
                }

                if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GSGST) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GSGST) + ")", "").ToString() != "")
                {
                    dataGridView1[nameof(Weldano.InvoiceMaster.IM_GSGST), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GSGST) + ")", "");
                }

                if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GIGST) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GIGST) + ")", "").ToString() != "")
                {
                    dataGridView1[nameof(Weldano.InvoiceMaster.IM_GIGST), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GIGST) + ")", "");
                }

                if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GST) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GST) + ")", "").ToString() != "")
                {
                    dataGridView1[nameof(Weldano.InvoiceMaster.IM_GST), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_GST) + ")", "");
                }

                if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_BillAmt) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_BillAmt) + ")", "").ToString() != "")
                {
                    dataGridView1[nameof(Weldano.InvoiceMaster.IM_BillAmt), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_BillAmt) + ")", "");
                }

                // These columns may be absent from the grid, so each one is checked with
                // Columns.Contains before its cell is written. Writing to a missing column name
                // would throw and end the totals.
                if (dataGridView1.Columns.Contains( nameof(Weldano.InvoiceMaster.BankCashAmt)))
                {
                    if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.BankCashAmt) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.BankCashAmt) + ")", "").ToString() != "")
                    {
                        dataGridView1[nameof(Weldano.InvoiceMaster.BankCashAmt), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.BankCashAmt) + ")", "");
                    }
                }

                if (dataGridView1.Columns.Contains(nameof(Weldano.InvoiceMaster.GRAmt)))
                {
                    if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.GRAmt) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.GRAmt) + ")", "").ToString() != "")
                    {
                        dataGridView1[nameof(Weldano.InvoiceMaster.GRAmt), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.GRAmt) + ")", "");
                    }
                }

                if (dataGridView1.Columns.Contains(nameof(Weldano.InvoiceMaster.RDAmt)))
                {
                    if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.RDAmt) + ")", "") != null &&  dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.RDAmt) + ")", "").ToString() != "")
                    {
                        dataGridView1[nameof(Weldano.InvoiceMaster.RDAmt), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.RDAmt) + ")", "");
                    }
                }

                if (dataGridView1.Columns.Contains(nameof(Weldano.InvoiceMaster.DiscAmt)))
                {
                    if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.DiscAmt) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.DiscAmt) + ")", "").ToString() != "")
                    {
                        dataGridView1[nameof(Weldano.InvoiceMaster.DiscAmt), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.DiscAmt) + ")", "");
                    }
                }

                if (dataGridView1.Columns.Contains(nameof(Weldano.InvoiceMaster.RcvdAmount)))
                {
                    if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.RcvdAmount) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.RcvdAmount) + ")", "").ToString() != "")
                    {
                        dataGridView1[nameof(Weldano.InvoiceMaster.RcvdAmount), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.RcvdAmount) + ")", "");
                    }
                }

                if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.PendingAmt) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.PendingAmt) + ")", "").ToString() != "")
                {
                    dataGridView1[nameof(Weldano.InvoiceMaster.PendingAmt), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.PendingAmt) + ")", "");
                }

                if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.SRAmt) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.SRAmt) + ")", "").ToString() != "")
                {
                    dataGridView1[nameof(Weldano.InvoiceMaster.SRAmt), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.SRAmt) + ")", "");
                }

                // Here the sum is checked before the column. Either order only writes the cell
                // when the column exists and the sum is not null.
                if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.TcsAmt) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.TcsAmt) + ")", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains(nameof(Weldano.InvoiceMaster.TcsAmt)))
                    {
                        dataGridView1[nameof(Weldano.InvoiceMaster.TcsAmt), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.TcsAmt) + ")", "");
                    }
                }

                // Both Pcs and IM_PCS are totalled, each only when the grid has that column.
                if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.Pcs) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.Pcs) + ")", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains(nameof(Weldano.InvoiceMaster.Pcs)))
                    {
                        dataGridView1[nameof(Weldano.InvoiceMaster.Pcs), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.Pcs) + ")", "");
                    }
                }

                if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_PCS) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_PCS) + ")", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains(nameof(Weldano.InvoiceMaster.IM_PCS)))
                    {
                        dataGridView1[nameof(Weldano.InvoiceMaster.IM_PCS), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_PCS) + ")", "");
                    }
                }

                if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_MTRS) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_MTRS) + ")", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains(nameof(Weldano.InvoiceMaster.IM_MTRS)))
                    {
                        dataGridView1[nameof(Weldano.InvoiceMaster.IM_MTRS), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.IM_MTRS) + ")", "");
                    }
                }

                // The TcsAmt total is written again with the column checked first. The value
                // written is the same sum.
                if (dataGridView1.Columns.Contains(nameof(Weldano.InvoiceMaster.TcsAmt)))
                {
                    if (dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.TcsAmt) + ")", "") != null && dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.TcsAmt) + ")", "").ToString() != "")
                    {
                        dataGridView1[nameof(Weldano.InvoiceMaster.TcsAmt), dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(" + nameof(Weldano.InvoiceMaster.TcsAmt) + ")", "");
                    }
                }

                // The grid takes focus before its CurrentCell is set below.
                dataGridView1.Focus();

                // The totals row gets the application-wide last-row colours from Program, which
                // sets it apart from the data rows coloured in the loop.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // After a reload the cursor goes back to the invoice last worked on. Its index is
                // looked up again by IM_Id because sorting may have moved it. Select must find the
                // row, or FindRow[0] throws, and that exception is logged by the catch below.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        // Select builds a filter such as "IM_Id = 125" from GvId.
                        DataRow[] FindRow = dt.Select(nameof(Weldano.InvoiceMaster.IM_Id)+" = " + GvId.ToString());
                        // intRow is replaced by the invoice's current index, so later uses of
                        // intRow point at the same invoice after a resort.
                        intRow = dt.Rows.IndexOf(FindRow[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // With no id to look up, the stored index is used as it is. intRow is then
                        // set to -1 so the next reload does not move the cursor again.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods here, this catch only writes to the log and shows no
                // message box.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes one invoice, GvId, without reloading the whole list. The fresh row is fetched
        /// with the current filter, swapped into dt, the table is resorted and rebound, and the
        /// colours and totals are redone. GvId must be set before the call.
        /// </summary>
        public void Update_FillGV()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start ");
                DataTable dtUpdate = new DataTable();
                // Passing GvId instead of 0 asks ReadAll_InvoiceList_GST for that invoice alone,
                // into its own table.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtUpdate, ObjInvoiceFilter, GvId);
                // If nothing comes back for the id, dt keeps its old row. The sort and rebind
                // below still run.
                if (dtUpdate.Rows.Count > 0)
                {
                    DataRow[] FindRow;
                    // The id is matched as quoted text. If dt has no row with that id, FindRow[0]
                    // throws and the catch shows and logs the message.
                    FindRow = dt.Select(nameof(Weldano.InvoiceMaster.IM_Id) + "='" + GvId + "'");
                    int rowIndex = dt.Rows.IndexOf(FindRow[0]);

                    dt.Rows.RemoveAt(rowIndex);
                    // ImportRow appends the fresh copy at the end of dt, which is why the table is
                    // resorted before rebinding.
                    dt.ImportRow(dtUpdate.Rows[0]);
                }
                DataView view = new DataView(dt);
                // OrderByFlag "N" sorts by invoice number and then date. Any other value,
                // including null, sorts by date and then number.
                if ((ObjInvoiceFilter.OrderByFlag != null) && (ObjInvoiceFilter.OrderByFlag == "N"))
                {
                    view.Sort = " IM_InvNo Asc,"+nameof(Weldano.InvoiceMaster.InvoiceDate)+" Asc";
                }
                else
                {
                    view.Sort = " " +nameof(Weldano.InvoiceMaster.InvoiceDate) + " Asc, IM_InvNo Asc";
                }
                // ToTable returns a new sorted table. dt is reassigned to it, so the row indexes
                // that the other methods use follow the sorted order.
                dt = view.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End ");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes invoice GvId in the database, then removes it from dt, resorts by IM_date and
        /// IM_InvoiceNo, and rebinds. btnDelete_Click runs all the checks before calling this.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The database delete runs first. The success message is shown before the local
                // row is removed.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                DataRow[] FindRow;
                FindRow = dt.Select(nameof(Weldano.InvoiceMaster.IM_Id)+"='" + GvId + "'");
                int rowIndex = dt.Rows.IndexOf(FindRow[0]);
                dt.Rows.RemoveAt(rowIndex);
                DataView view = new DataView(dt);
                // This sort key is fixed and does not follow OrderByFlag the way Update_FillGV
                // does.
                view.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = view.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId must be cleared before Set_Color_CalculateTotal. Otherwise its reselect
                // step would search dt for the deleted id, find nothing and throw on FindRow[0].
                // With GvId at 0 it falls back to the stored intRow.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks the one invoice to delete, then refuses it for any of these reasons: a row from
        /// another year, a paid or part-paid credit bill, a generated agent commission, a failing
        /// database check, a GST invoice or a generated e-invoice. Only after that does it ask for
        /// confirmation and call DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;
                // CurrentRowFlag "T" means rows are chosen by the tick box in column 0. Any other
                // value means the current row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // The count and GvId are passed by reference so the selection can fill them.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Deletion works on exactly one invoice. Zero or several ticked rows get a
                    // warning, every tick is cleared by writing 0 into column 0, and the method
                    // returns.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //Reset All Rows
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
                    // The last grid row holds the totals and has no invoice, so choosing it
                    // returns without doing anything.
                    if ((dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[nameof(Weldano.InvoiceMaster.IM_Id), intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Colours are compared as strings. A LightYellow cell 1, set in
                // Set_Color_CalculateTotal for rows whose IM_Year is not the current year, blocks
                // the delete.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // Only bills with a positive amount are checked here. A row flagged "C" or "P" is
                // blocked unless it is a cash sale, so a cleared or part-paid cash bill can still
                // be deleted.
                if (Convert.ToDouble(dataGridView1[nameof(Weldano.InvoiceMaster.IM_BillAmt), intRow].Value.ToString()) > 0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P") && dataGridView1[nameof(Weldano.InvoiceMaster.IM_CashCredit), intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";

                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }

                if (Convert.ToInt64(dataGridView1[nameof(Weldano.InvoiceMaster.AgentCommId), intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // Validate_InvoiceDelete returning true means the invoice must not be deleted. The
                // same true-means-blocked rule holds for the two checks that follow.
                bool result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());

                if (result == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // A true result here means the invoice belongs to the other invoice list. The user
                // is told to edit or delete it there.
                result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                
                if (result)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                 result = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsgeneratedInvioce(GvId);

                if (result)
                {
                    LogMessage = "User can not delete this record as EInvoice generated " + Environment.NewLine;
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // The string invoice number from the grid is shown in the confirmation so the user
                // can see which bill will go.
                var InvNo = dataGridView1[nameof(Weldano.InvoiceMaster.IM_StrInvNo), intRow].Value.ToString();
                DialogResult eConfirm = MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only Yes deletes. No is logged and nothing changes.
                switch (eConfirm)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared whatever the answer, so the next action does not reuse this id.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id of every ticked, visible row as a comma-separated string and sets
        /// intSelRecs to how many there were. For example, ticked ids 12 and 15 give "12,15" and 2.
        /// No ticks give "" and 0, and an exception gives null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int count = dataGridView1.Rows.Count;
                string tmpResult = "";
                intSelRecs = 0;

                for (int i = 0; i < count; i++)
                {
                    // Convert.ToBoolean reads the tick cell. A null value or the 0 that
                    // btnDelete_Click writes when resetting counts as not ticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        // Rows hidden from view are skipped even when ticked, so only visible
                        // selections are returned.
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            Id = long.Parse(dataGridView1[nameof(Weldano.InvoiceMaster.IM_Id), i].Value.ToString());
                            tmpResult += Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // The trailing comma left by the loop is cut off. This runs only when at least
                    // one id was added, so Substring never gets a negative length.
                    tmpResult = tmpResult.Substring(0, (tmpResult.Length - 1));
                }
                else
                {
                    tmpResult = "";
                }
                return tmpResult;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices and also reports through Result whether any chosen row
        /// is not settled or has an agent commission. Result is only ever set to true here, so the
        /// caller must start it at false.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int intCnt;
                intCnt = dataGridView1.Rows.Count;
                string strIds;
                strIds = "";
                intSelRecs = 0;
                for (int i = 0; i < intCnt; i++)
                {

                    if ((Convert.ToBoolean(dataGridView1[0, i].Value)))
                    {
                        long id;
                        id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // A row counts when its Flag cell is anything other than "C", or when
                            // its AgentName cell has the YellowGreen colour that
                            // Set_Color_CalculateTotal gives rows with an agent commission.
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == System.Drawing.Color.YellowGreen)
                            {
                                Result = true;
                            }
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Refills CmbUser. First comes a "User" entry with id 0, then one entry for each user in
        /// Program.lstUser, and the text is set to that first entry.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();

                // This id-0 entry stays first even when there are no users, so Items[0] below
                // always exists.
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
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR number editor for the invoice in the current row and then refreshes only
        /// that invoice through Update_FillGV. intRow is kept so the refresh can put the cursor
        /// back on it.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start ");

                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                this.intRow = dgr.Index;
                // On the totals row GvId is not replaced, so it keeps whatever value it held
                // before.
                if (this.intRow != dataGridView1.Rows.Count - 1)
                {
                    this.GvId = long.Parse(dataGridView1["IM_Id", this.intRow].Value.ToString());
                }
                ABM_6.Forms.Invoice.frmUpdateLRNo frm = new ABM_6.Forms.Invoice.frmUpdateLRNo();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                // The invoice id is passed to frmUpdateLRNo through ItemId. ShowDialog blocks
                // until that form closes, so the refresh below sees the saved change.
                frm.ItemId = Convert.ToInt64(this.GvId.ToString());
                frm.ShowDialog();


                // Update_FillGV refetches the row for GvId and rebuilds the colours. GvId is
                // cleared only after that, because the refresh needs it.
                this.Update_FillGV();
                this.GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End ");
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
