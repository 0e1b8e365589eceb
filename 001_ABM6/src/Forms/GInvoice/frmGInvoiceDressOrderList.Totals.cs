/*
 * Lists GST invoices in a grid, colours each row by payment, cancellation, e-invoice,
 * sales-return, agent-commission and financial-year state, and writes column sums into the grid's
 * last row. FillGV loads the table dt for a filter and binds it. Update_FillGV and DELETE_Function
 * instead patch dt in place, re-sort it by date and invoice number and rebind it. All three then
 * call Set_Color_CalculateTotal. The Edit and Delete handlers pick one invoice into GvId and
 * intRow, either through Get_Selected_Invoices when Program.oGlobal.CurrentRowFlag is "T" or from
 * the current row, and refuse rows that the colouring pass marked or that fail the data-layer
 * checks. The fields dt, GvId and intRow are shared: the colouring pass relies on grid row i
 * matching dt row i, and uses GvId and intRow to put the cursor back.
 */
#region USING DIRECTIVES

using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;

#endregion USING DIRECTIVES

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderList : Form
    {
        /// <summary>
        /// Resolves one invoice into GvId and intRow and runs a chain of checks, each of which
        /// returns early with a message. Only when all of them pass does it open
        /// frmGInvoiceSSCOrderNew in edit mode for that invoice. Any exception is shown and logged
        /// rather than propagated.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int iProcess = 0;

                // When CurrentRowFlag is "T", the choice comes from Get_Selected_Invoices, which
                // fills iProcess and GvId by reference; only iProcess equal to 1 is accepted.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref iProcess, ref GvId);

                    if (iProcess > 1 || iProcess == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // On a rejected choice, column 0 of every row, including the totals row,
                        // is reset to 0 so the user starts marking again.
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
                    // Otherwise the current row is used; with no current row there is nothing to
                    // edit.
                    if (dataGridView1.CurrentRow == null)
                        return;

                    //To Skip Last Empty Row
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        // The last grid row carries the column totals written by
                        // Set_Color_CalculateTotal, so it is never taken as an invoice; IM_Id must
                        // parse as a long.
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                // Set_Color_CalculateTotal paints cells 0 to 3 LightYellow when IM_Year differs
                // from Program.CurrentYear, so this colour test on cell 1 is how invoices of
                // another year are refused. The comparison uses the colours' string forms, so a
                // change to that colour in the colouring pass has to be matched here and in
                // btnDelete_Click.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A positive AgentCommId blocks editing; the same column also tints AgentName
                // YellowGreen in the colouring pass.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A true result does not block the edit; it only asks the user to confirm, and any
                // answer but No continues past the empty branch.
                bool bResult = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);

                if (bResult)
                {
                    DialogResult Check = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (Check != DialogResult.No)
                    {

                    }
                    else
                        return;
                }


                // Unlike the confirmation above, a true result here blocks the edit outright, and
                // the message is both shown and logged.
                bResult = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);

                if (bResult)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string SCriteria;

                // IM_StrInvNo is read only for the log line.
                SCriteria = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + SCriteria);

                // The edit form gets SaveFlag "Edit", Flag "N" and EditId before it is shown.
                // Fill_ControlsWithData is called with the same GvId only after Show, so the form
                // is already open in the MDI parent when its controls are loaded.
                frmGInvoiceSSCOrderNew ObjNew = new frmGInvoiceSSCOrderNew();
                ObjNew.SaveFlag = "Edit";
                ObjNew.Flag = "N";
                ObjNew.EditId = Convert.ToInt64(GvId.ToString());
                ObjNew.MdiParent = MdiParent;
                ObjNew.Show();

                ObjNew.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and written to the exception log with the form and
                // method name; the method then returns without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Closes the form; an exception from Close is shown and logged like in the other handlers.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
                return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Replaces dt with a fresh table read through ReadAll_InvoiceList_GST for the given
        /// filter, passing 0 where Update_FillGV passes GvId. It binds the table to the grid and
        /// then colours the rows and writes the totals. Because dt is a new table bound as is, grid
        /// rows start in the same order as dt rows.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();
                return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Walks every grid row except the last and sets a colour and a Flag value (C, P or F) from
        /// the invoice's state. It then writes sums over all rows of dt into the last grid row,
        /// colours that row and restores the current cell. Later rules in the row loop override
        /// earlier ones, and a cell's own Style takes precedence over the row's DefaultCellStyle,
        /// so the order of the blocks decides what the user sees.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                #region Set backcolor and Sum (New Rows)

                int i = 0;

                // The bound stops one short of Rows.Count so the totals row is skipped. Rows are
                // read from both the grid and dt by the same index i, which is correct only while
                // grid order matches dt order.
                while (i < dataGridView1.Rows.Count - 1)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        //canceled invoice

                        if (dt.Rows[i]["IM_Cancelled"] != null && dt.Rows[i]["IM_Cancelled"].ToString() != "")
                        {
                            // A cancelled invoice ("Y" in IM_Cancelled) is painted SaddleBrown
                            // with white text and Flag "F", and every later rule, including the
                            // other-year tint, is skipped for it. The i++ before continue is
                            // needed because the loop's own increment sits at the end of the body.
                            if (dt.Rows[i]["IM_Cancelled"].ToString() == "Y")
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.SaddleBrown;
                                dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.White;
                                dataGridView1["Flag", i].Value = "F";
                                i++;
                                continue;
                            }
                        }


                        // Per-row errors, such as a value that does not convert, are logged with
                        // the row number, and the loop moves on to the year check. One bad row
                        // therefore does not stop the colouring or the totals.
                        try
                        {
                        // DueDays is set only for rows with a nonzero PendingAmt. Example: IM_Date
                        // 40 days ago and IM_PymtDays 30 gives 10 with chkWithPymtDays checked and
                        // 40 without it; with IM_Date 20 days ago and the box checked, the value
                        // stays 0.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0.0)
                        {
                            TimeSpan Difference = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());

                            int iDueDays = 0;

                            if (chkWithPymtDays.Checked)
                            {
                                if (Difference.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    iDueDays = Difference.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                iDueDays = Difference.Days;
                            }

                            dataGridView1["DueDays", i].Value = iDueDays.ToString();
                        }

                        // Flag chain: PendingAmt at or below zero, or a Cash invoice, gives
                        // LightGreen and "C". RcvdAmount above zero with PendingAmt nonzero gives
                        // LightBlue and "P". All other rows, including those with an empty
                        // RcvdAmount, get LightPink and "F". btnDelete_Click reads this Flag.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0.0)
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
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0.0 && Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0.0)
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


                        // IM_RMClear "T" overrides the colour and flag chosen above with
                        // LightSeaGreen and "C".
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }



                        // IM_IsCancel true recolours the row MediumVioletRed with white text, but
                        // only when the grid has an IM_EInvoiceIRN column; Flag is left as set
                        // above.
                        if (dt.Rows[i]["IM_IsCancel"] != null && dt.Rows[i]["IM_IsCancel"].ToString() != "")
                        {
                            if (Convert.ToBoolean(dt.Rows[i]["IM_IsCancel"].ToString()))
                            {
                                if (dataGridView1.Columns.Contains("IM_EInvoiceIRN"))
                                {
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.MediumVioletRed;
                                    dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.White;
                                }
                            }
                        }



                        // Cell 3 turns Cyan when both IM_EInvoiceAckNo and IM_EInvoiceIRN are
                        // non-empty in dt; the SRAmt block below overwrites this cell's colour
                        // when it applies.
                        if (dt.Rows[i]["IM_EInvoiceAckNo"].ToString().Length > 0 && dt.Rows[i]["IM_EInvoiceIRN"].ToString().Length > 0)
                        {
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.Cyan;
                        }


                        // A positive SRAmt paints cells 0 to 7 DarkBlue with white text. Because
                        // these are cell styles, they override the row colour and the Cyan cell
                        // set before.
                        if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0.0)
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
                            dataGridView1.Rows[i].Cells[1].Style.ForeColor =Color.White;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;

                        }


                        // A positive AgentCommId tints only the AgentName cell; the same value
                        // blocks edit and delete in the button handlers.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message.ToString() + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }

                        // Runs for every non-cancelled row, even after a per-row error above.
                        // Cells 0 to 3 of rows whose IM_Year differs from Program.CurrentYear turn
                        // LightYellow, overriding DarkBlue on those cells. Cell 1's colour is the
                        // marker that btnEdit_Click and btnDelete_Click test.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        }
                    }

                    i++;
                }

                #endregion Set backcolor and Sum (New Rows)

                #region Calculate Sum For Last Row (New)

                // Each total is taken with DataTable.Compute over all rows of dt, cancelled ones
                // included, and written into the grid's last row. Compute returns DBNull when
                // there are no non-null values; its string form is empty, so the second test skips
                // the write. The unguarded columns must exist in dt and in the grid. A missing one
                // throws into the outer catch, and the later totals, the last-row colours and the
                // cursor restore are then skipped.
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

                // Columns that only some grid layouts have are checked in the grid first; the
                // Compute call still needs the column in dt.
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

                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "")
                {
                    dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
                }
                if (dataGridView1.Columns.Contains("IM_NoofBale"))
                {
                    if (dt.Compute("Sum(IM_NoofBale)", "") != null && dt.Compute("Sum(IM_NoofBale)", "").ToString() != "")
                    {
                        dataGridView1["IM_NoofBale", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_NoofBale)", "");
                    }
                }

                //Sum pcs
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    // Here the sum is computed before the grid check, so Pcs must exist in dt even
                    // when the grid lacks it; IM_PCS, IM_MTRS and TcsAmt follow the same order.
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


                //Sum Mtrs
                if (dt.Compute("Sum(IM_MTRS)", "") != null && dt.Compute("Sum(IM_MTRS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_MTRS"))
                    {
                        dataGridView1["IM_MTRS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_MTRS)", "");
                    }
                }

                //Cash Received

                if (dataGridView1.Columns.Contains("Rcvd") && dt.Columns.Contains("Rcvd"))
                {
                    // Rcvd is the one total guarded in both the grid and dt, so it is skipped when
                    // either lacks the column.
                    if (dt.Compute("Sum(Rcvd)", "") != null && dt.Compute("Sum(Rcvd)", "").ToString() != "")
                    {
                        dataGridView1["Rcvd", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Rcvd)", "");
                    }
                }

                //Sum TCS
                if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("TcsAmt"))
                    {
                        dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                    }
                }
                #endregion Calculate Sum For Last Row (New)

                dataGridView1.Focus();

                //last Row Color
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                // Together with the line above, this gives the totals row the application-wide
                // last-row colours from Program, after the sums are written.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // The user's place is kept after a refresh. The row is found again by IM_Id
                // because sorting or deleting moves it.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        // With a GvId, the row is looked up in dt by IM_Id and its dt index is
                        // used as the grid index. This relies on dt and grid order matching, and
                        // the lookup expects GvId to be present in dt.
                        DataRow[] dRow = dt.Select("IM_Id = " + GvId);
                        intRow = dt.Rows.IndexOf(dRow[0]);

                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // Without a GvId, as after DELETE_Function clears it, the remembered index
                        // is reused and then reset to -1. After a delete the later rows move up,
                        // so the cursor lands on the row that followed the deleted one.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                // Errors in this method are only logged, not shown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Refreshes one invoice: it reads the invoice again with GvId, swaps the matching dt row
        /// for the fresh one, re-sorts, rebinds and recolours. Unlike the other methods it has no
        /// try/catch, so exceptions reach the caller. It uses the ObjInvoiceFilter member, not a
        /// parameter.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtData = new DataTable();

            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtData, ObjInvoiceFilter, GvId);

            // If the read returns nothing, dt is left as it was and is only re-sorted and rebound.
            // The old row is looked up by IM_Id and must exist in dt.
            if (dtData.Rows.Count > 0)
            {
                DataRow[] DrAry = dt.Select("IM_Id='" + GvId + "'");
                int iRow = dt.Rows.IndexOf(DrAry[0]);
                dt.Rows.RemoveAt(iRow);
                // ImportRow appends the fresh row at the end of dt, which is why the table is
                // sorted again below.
                dt.ImportRow(dtData.Rows[0]);
            }

            // Sorting by IM_date, then IM_InvoiceNo, and taking ToTable makes dt a new table in
            // that order, so grid row i and dt row i match again for Set_Color_CalculateTotal.
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Deletes invoice GvId through DeleteInvoice, with false as the second argument, then
        /// removes it from dt locally instead of reloading, and re-sorts, rebinds and recolours. It
        /// has no confirmation or checks of its own and expects btnDelete_Click to have set GvId
        /// and passed them all.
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

                // The deleted invoice's row is found by IM_Id; the steps after this mirror
                // Update_FillGV without the import.
                DataRow[] DrAry = dt.Select("IM_Id='" + GvId + "'");
                int iRow = dt.Rows.IndexOf(DrAry[0]);
                dt.Rows.RemoveAt(iRow);

                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recolouring so that Set_Color_CalculateTotal restores the
                // cursor by intRow instead of looking up the deleted id.
                GvId = 0;

                Set_Color_CalculateTotal();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Picks one invoice the same way as btnEdit_Click. It then refuses the invoice if any
        /// check fails, in this order: another financial year; a Flag of C or P on a non-Cash
        /// invoice with a positive bill amount; agent commission; Validate_InvoiceDelete;
        /// Validate_InvoiceDelete_IsgeneratedInvioce; Validate_InvoiceDelete_IsGST. DELETE_Function
        /// runs only after a Yes to the confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int iProcess = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref iProcess, ref GvId);

                    if (iProcess > 1 || iProcess == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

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
                        return;

                    //To Skip Last Empty Row
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // The Flag read here is the one written by Set_Color_CalculateTotal. Example: a
                // non-Cash invoice with IM_BillAmt 500, RcvdAmount 200 and PendingAmt 300 is "P"
                // and cannot be deleted. A Cash invoice passes this check whatever its Flag.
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

                // Validate_InvoiceDelete takes the id as a string, unlike the other validators,
                // which take the long.
                bool bResult = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());

                if (bResult)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                bResult = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsgeneratedInvioce(GvId);
                if (bResult)
                {
                    LogMessage = "User can not delete this record as EInvoice generated " + Environment.NewLine ;
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                bResult = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);

                if (bResult)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string SCriteria = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                // Yes deletes through DELETE_Function; No only logs the choice.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + SCriteria + " Record", "Confirmation Delete",
                                         MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            DELETE_Function();
                            break;
                        }
                    case DialogResult.No:
                        {
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                                                            "() ~   User selected No to delete the record.");
                            break;
                        }
                }

                // GvId is cleared whichever answer is given; after Yes, DELETE_Function has
                // already done so.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Passes "Invoice" to Read_InvoiceData_ToPrintNew, then unchecks chkSelectAll and resets
        /// column 0 of every row to 0, so the next action starts with no rows marked in that
        /// column.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int iRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < iRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

    }
}
