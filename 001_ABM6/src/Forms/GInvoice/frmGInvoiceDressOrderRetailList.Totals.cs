/*
 * This form lists invoices in a grid bound to the DataTable field dt and lets the user edit,
 * delete or print them. FillGV and Update_FillGV load or refresh dt, and DELETE_Function removes a
 * row from it; each then rebinds the grid and calls Set_Color_CalculateTotal. That method colours
 * the rows, sets the Flag cell, writes column sums into the last grid row and puts the cursor
 * back. The button handlers share the fields GvId and intRow with it. They choose a row, refuse
 * rows by those colours and Flag values, and then open the edit form or delete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderRetailList : Form
    {
        #region New_Button_Events
        /// <summary>
        /// Opens the chosen invoice in frmGInvoiceSSCOrderNew for editing. It does this only after
        /// a chain of checks, each of which shows a message and returns without opening anything.
        /// The checks run in this order: grid marking, agent commission, then two data-layer
        /// checks. Any exception is shown and logged, not rethrown.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int l = 0;
                #region Get_gridView jkbj
                // When CurrentRowFlag is "T", the invoice id comes back through
                // Get_Selected_Invoices into GvId. Otherwise it is read from the IM_Id cell of the
                // current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref l, ref GvId);
                    // l must come back as exactly 1. For example, 0 or 3 both give the warning.
                    if (l > 1 || l == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // Resets column 0 of every row to 0, including the totals row, before
                        // returning focus to the grid.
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
                    // With no current row there is nothing to edit. The last grid row holds the
                    // totals written by Set_Color_CalculateTotal, so picking it also returns
                    // silently.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    else
                    {
                        // intRow is stored in the field so that Set_Color_CalculateTotal can put
                        // the cursor back on this row after a refresh.
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                }

                #endregion
                #region Input_Validation
                // Set_Color_CalculateTotal paints cell 1 LightYellow when IM_Year is not
                // Program.CurrentYear. Colours are compared by their text form, so only a named
                // LightYellow matches.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A positive AgentCommId is the same condition that Set_Color_CalculateTotal marks
                // by painting AgentName YellowGreen. Such rows can't be edited here.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // When Validate_InvoiceEdit returns true, the user is only asked to confirm.
                // Answering Yes carries on to the next check.
                if (Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId))
                {
                    DialogResult dialog_Result = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DialogResult.No == dialog_Result)
                    {
                        return;
                    }
                }
                // Check Invoice Is Validated or not  Here ....

                if (Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId))
                {
                    // When Validate_InvoiceDelete_IsGST returns true, editing is refused and the
                    // message points the user to the other invoice list. It is both shown and
                    // written to the normal log.
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";

                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                #endregion
                string InNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InNo);
                // The edit form gets SaveFlag "Edit", Flag "N" and EditId before it is shown. It
                // is opened as a child of this form's MDI parent.
                frmGInvoiceSSCOrderNew objNewInv = new frmGInvoiceSSCOrderNew();
                objNewInv.SaveFlag = "Edit";
                objNewInv.Flag = "N";
                objNewInv.EditId = Convert.ToInt64(GvId.ToString());
                objNewInv.MdiParent = MdiParent;
                objNewInv.Show();
                // Called after Show, so the controls are filled once Show has loaded the form, not
                // before.
                objNewInv.Fill_ControlsWithData(GvId);



                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Other_Functions

        /// <summary>
        /// Replaces dt with a fresh read and binds it. Passing 0 as the third argument asks for the
        /// full list, where Update_FillGV passes GvId. Errors are shown and logged.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                // dt is filled through the ref argument. A new DataTable is created first so that
                // no rows from the previous read remain.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Binding before Set_Color_CalculateTotal matters, because that method styles grid
                // rows by the same index it uses in dt.
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Paints each invoice row by payment state and sets Flag to C (clear), P (part paid) or F
        /// (unpaid). btnDelete_Click uses that Flag to allow or block a delete. After the rows are
        /// done, it writes the column sums into the last grid row and refocuses the grid. A row
        /// whose colouring fails is logged and still gets its year marking; any other error is
        /// logged.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // Stops one short of the last grid row, which receives the totals. This is why the
                // inner test for the last row never matches. dt.Rows[i] and grid row i are read
                // side by side, so grid order must match dt order.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 == i)
                    {
                    }
                    else
                    {
                        // The cancel check runs outside the per-row try. A value that
                        // Convert.ToBoolean rejects goes to the outer catch and ends the whole
                        // pass, including the totals. On a cancelled row the IM_EInvoiceIRN cell
                        // is painted only if that column exists.
                        if (dt.Rows[i]["IM_IsCancel"] != null && dt.Rows[i]["IM_IsCancel"].ToString() != "")
                        {
                            if (Convert.ToBoolean(dt.Rows[i]["IM_IsCancel"].ToString()))
                            {
                                if (dataGridView1.Columns.Contains("IM_EInvoiceIRN"))
                                {
                                    dataGridView1.Rows[i].Cells["IM_EInvoiceIRN"].Style.BackColor = System.Drawing.Color.MediumVioletRed;
                                    dataGridView1.Rows[i].Cells["IM_EInvoiceIRN"].Style.ForeColor = System.Drawing.Color.White;
                                }
                                
                            }
                        }
                        try
                        {
                        //==========================================================
                        //to show due days
                        //==========================================================
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            // Age in whole days from IM_Date to now. DueDays is written only while
                            // PendingAmt is non-zero, so settled rows keep their bound DueDays
                            // value.
                            TimeSpan objSpan = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());

                            int DueDays = 0;

                            // With chkWithPymtDays checked, only days beyond the allowed payment
                            // days count. For example, an invoice 40 days old with IM_PymtDays 30
                            // gives 10, and one 20 days old gives 0. Unchecked, the 40-day invoice
                            // gives 40.
                            if (chkWithPymtDays.Checked)
                            {
                                if (objSpan.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    DueDays = objSpan.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                DueDays = objSpan.Days;
                            }
                            dataGridView1["DueDays", i].Value = DueDays.ToString();
                        }
                        //==========================================================

                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0)
                        {
                            // The Flag branches are tried in order. PendingAmt 0 or less, or a
                            // Cash invoice, gives C (green). A positive RcvdAmount with PendingAmt
                            // non-zero gives P (blue); for example, pending 500 with 200 received.
                            // Otherwise the row gets F (pink), as with pending 500 and RcvdAmount
                            // 0 or empty.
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

                        // Runs after the payment branches, so IM_RMClear "T" overrides any of them
                        // with C and LightSeaGreen. For example, a row just flagged F becomes C.
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }

                        // Cell styles take precedence over the row's DefaultCellStyle, so cells 0
                        // to 7 show DarkBlue whatever payment colour the row got.
                        if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)    //Return / Short Received Invoice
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

                        // A positive AgentCommId is marked here, and btnEdit_Click and
                        // btnDelete_Click refuse such rows.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }

                        // The year marking is applied after the SRAmt colouring. This way cell 1
                        // ends LightYellow even on a prior-year row with SRAmt, which the edit and
                        // delete checks depend on. Such a row keeps the white text on cells 0 to
                        // 3.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        }
                    }
                }

                // Compute returns DBNull when the column has no non-null values, and DBNull prints
                // as "". The != "" test therefore leaves the total cell unchanged in that case.
                // The sum goes into the last grid row.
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
                // For some columns the grid is checked with Columns.Contains first. Sums with no
                // such check need the column in dt. If it is missing, Compute throws into the
                // outer catch, which skips the remaining totals, the last-row styling and the
                // cursor restore.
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
                
                // For Pcs, IM_PCS, IM_MTRS and TcsAmt the sum is computed before the grid-column
                // test. The column must therefore exist in dt even when the grid has no such
                // column.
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
                // Rcvd is the only total checked in both the grid and dt, so it is skipped when
                // either lacks the column.
                if (dataGridView1.Columns.Contains("Rcvd") && dt.Columns.Contains("Rcvd"))
                {
                    if (dt.Compute("Sum(Rcvd)", "") != null && dt.Compute("Sum(Rcvd)", "").ToString() != "")
                    {
                        dataGridView1["Rcvd", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Rcvd)", "");
                    }
                }

                if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("TcsAmt"))
                    {
                        dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                    }
                }


                // The last row is styled with the program-wide totals colours after all sums are
                // written.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // After a refresh the previously worked-on invoice is found again by id, because
                // sorting may have moved it to a new index. The id must still be in dt, or
                // drFindRecord[0] throws and the catch logs it.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] drFindRecord = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(drFindRecord[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // With no id to find, the cursor goes back to the old index. After
                        // DELETE_Function removes invoice 5 of 10, this lands on what was the
                        // sixth invoice. intRow is then set to -1, so later refreshes leave the
                        // cursor alone until a button sets it again.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes only the invoice in GvId instead of reloading the whole list. It has no catch
        /// of its own, so failures reach the caller. If GvId is not in dt, drFindRecord[0] throws.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtt = new DataTable();
            // GvId as the third argument narrows the read. Only the first row returned is used.
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtt, ObjInvoiceFilter, GvId);

            if (dtt.Rows.Count > 0)
            {
                // The old row is removed and the fresh copy appended with ImportRow, which puts it
                // at the end of dt until the sort below.
                DataRow[] drFindRecord = dt.Select("IM_Id='" + GvId + "'");
                int Finred_RecordId = dt.Rows.IndexOf(drFindRecord[0]);
                dt.Rows.RemoveAt(Finred_RecordId);
                dt.ImportRow(dtt.Rows[0]);
            }

            // DataView.ToTable builds a new table in date and invoice-number order. Reassigning dt
            // keeps the grid's row i and dt.Rows[i] the same row, which Set_Color_CalculateTotal
            // relies on.
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;

            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Deletes the invoice in GvId through the data layer. It then removes that row from dt
        /// locally instead of reloading, re-sorts, rebinds and recolours. An exception after the
        /// delete call, such as no matching row in dt, is shown and logged. The grid is left
        /// unrefreshed in that case.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The false argument is passed unchanged to DeleteInvoice.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // The IM_Id filter quotes the number, as in Update_FillGV. A missing row makes
                // drFindRecord[0] throw into the catch.
                DataRow[] drFindRecord = dt.Select("IM_Id='" + GvId + "'");
                int Finred_RecordId = dt.Rows.IndexOf(drFindRecord[0]);
                dt.Rows.RemoveAt(Finred_RecordId);

                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                // GvId is cleared before recolouring, so Set_Color_CalculateTotal does not look up
                // the deleted id. Instead it restores the cursor by the old intRow index.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes one invoice after the same row choice as btnEdit_Click and a stricter set of
        /// checks. The checks are grid marking, payment Flag, agent commission, and three
        /// data-layer checks. Any failing check shows a warning, logs it and returns.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int l = 0;
                #region Get GV
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref l, ref GvId);
                    if (l > 1 || l == 0)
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
                    else if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                }

                #endregion

                #region Input_Validation

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // Only invoices with a positive IM_BillAmt are tested. A credit invoice flagged C
                // or P can't be deleted. Cash invoices are exempt even though
                // Set_Color_CalculateTotal flags them C.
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

                // A positive AgentCommId also blocks the delete, with its own message.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // Validate_InvoiceDelete takes the id as a string, unlike the other checks, which
                // take the long.
                if (Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString()))
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                if (Program.ObjInvoiceDL.Validate_InvoiceDelete_IsgeneratedInvioce(GvId))
                {
                    LogMessage = "User can not delete this record as EInvoice generated " + Environment.NewLine;

                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // Check Invoice Is Validated or not  Here ....

                if (Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId))
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                #endregion


                string InNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                // Only Yes calls DELETE_Function. Closing the dialog any other way returns no Yes,
                // so nothing is deleted.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared on both answers. After a No, a later refresh restores the cursor
                // by index rather than by id.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes "Invoice" to Read_InvoiceData_ToPrintNew, then clears the selection so the next
        /// action starts with nothing chosen.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int cnt = dataGridView1.Rows.Count;
                // Unticking chkSelectAll and setting column 0 to 0 on every row undoes any
                // selection made for printing.
                chkSelectAll.Checked = false;

                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
