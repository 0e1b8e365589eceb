/*
 * Shows and recalculates the item grid of this form, then keeps a fixed block of 33 footer rows at
 * the bottom of that grid in step with ObjOrder. FillSetChargesAndTotalNew writes subtotals,
 * charge and tax rows, round-off and bill amount into that footer, counting back from the last
 * row. When a cell is edited, Calculate back-calculates the row's pre-tax rate, and then
 * AmiGridView.InvoiceGridCalculate_GST recomputes the whole grid, whose last row feeds txtP and
 * txtTotal. The blnGridChanged flag is shared: while Calculate writes cells it is false, so the
 * edit handler skips. Only item rows, marked "I" in column 10, can be deleted; deletes need a
 * confirmation and end with renumbering. Activation setup, a pick list and small key and focus
 * handlers make up the rest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using Weldano;
using ObbeNix;
using MySql.Data.MySqlClient;
using ABM6_Item;
using ABM6_Item.Defination;
using ABM6_Challan.Defination;
using LorraTor;
using IxveRix.Defination;
using IxveRix;
using MySql.Data.Types;
using ABM6_Quote;
using System.Diagnostics;
using ABM6_Complaint;
using ABM6_Challan;


namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRTLRNew : Form
    {
        /// <summary>
        /// Copies ObjOrder's footer values into the last 33 grid rows, with each row addressed as
        /// Rows.Count minus an offset. The layout from top to bottom is: a total, five charges, a
        /// total, five taxes, a total, five charges, a total, five taxes, a total, five charges, a
        /// total, round-off and bill amount. Example: with 40 rows, row 7 gets TotalAmt01 and row
        /// 39 gets the bill amount. With fewer than 33 rows, an index goes negative and the indexer
        /// throws. There is no try/catch, so any exception reaches the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Total rows hold only an amount in column 35. They have no description or percentage.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            // Charge and tax rows fill three parts: the description in column 3, the percentage
            // through ReversSetChargesPerc, and the amount in column 35. Every value goes through
            // ToString(), so a null reference-typed property would throw here.
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // The percentage is not written to a cell directly. The row index and value are passed
            // to ReversSetChargesPerc, which places them.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32,ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30,ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28,ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // Subtotal after the first five charges, six rows below TotalAmt01.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            // Taxes 01 to 05 take rows Count-26 to Count-22.
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            // Subtotal after taxes 01 to 05.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            // Charges 06 to 10 take rows Count-20 to Count-16.
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20,ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            // Subtotal after charges 06 to 10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            // Taxes 06 to 10 take rows Count-14 to Count-10.
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
            // Subtotal after taxes 06 to 10.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            // Charges 11 to 15 take rows Count-8 to Count-4.
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8,ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7,ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4,ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            // Final subtotal, followed by round-off and bill amount in the last two rows.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            // The bill amount is on the last grid row, which is the same row the cell-change
            // handler reads txtP and txtTotal from.
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        
        }
       
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        #region GridEvents

        /// <summary>
        /// Runs after any cell value changes. While Calculate holds blnGridChanged false, its own
        /// writes to columns 28 and 34 pass through here without recalculating.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.blnGridChanged == true)
                {
                    // A change to a header cell gives RowIndex -1. Calculate then throws on the
                    // indexer and its catch logs the error.
                    Calculate(e.RowIndex);
                    // The GST pass runs over the whole grid by reference, after Calculate has
                    // updated the edited row and set blnGridChanged back to true.
                    Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    // The totals are read from the last row only after the GST pass has recomputed
                    // the grid.
                    int r_count = dataGridView1.Rows.Count;
                    // A null in column 28 or 55 of the last row makes ToString throw, and the
                    // catch below shows and logs the message.
                    txtP.Text = dataGridView1[28, r_count - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, r_count - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Back-calculates the pre-tax rate of an item row from its tax-inclusive amount. The rate
        /// is column 13 divided by 1 plus the sum of the percentages in columns 46, 48, 50 and 53.
        /// Example: amount 1180, column 46 = 9, column 48 = 9, others blank gives 1180 / 1.18 =
        /// 1000 in column 34. Only rows whose column 10 is "I" are touched. Any error is logged, and
        /// blnGridChanged is set back to true so later changes still recalculate.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                // A null marker in column 10 leaves the row untouched and leaves blnGridChanged as
                // it was.
                if (dataGridView1[10, rowindex].Value != null)
                {
                    if (dataGridView1[10, rowindex].Value.ToString() == "I")
                    {
                        // Held false for the writes below so the form's CellValueChanged handler
                        // does not recurse. It is set back to true at the end, or in the catch
                        // when an error occurs.
                        this.blnGridChanged = false;
                        double D_multyby_Qty = 0;
                        double D_devideby_qty = 0;
                        if (dataGridView1[28, rowindex].Value != null)
                        {
                            if (dataGridView1[28, rowindex].Value.ToString() != "")
                            {
                                D_multyby_Qty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                                if (D_multyby_Qty == 0)
                                {
                                    dataGridView1[28, rowindex].Value = "1";
                                }
                            }
                        }

                        double D_Amount = 0;
                        double P1 = 0;
                        double P2 = 0;
                        double P3 = 0;
                        double P4 = 0;
                        double P5 = 0;
                        double P6 = 0;
                        double P7 = 0;
                        double P8 = 0;
                        double P9 = 0;

                        // A blank or null amount gives D_Amount 0, so the rate written to column
                        // 34 is 0.
                        if (dataGridView1[13, rowindex].Value != null)
                        {
                            if (dataGridView1[13, rowindex].Value.ToString() != "")
                            {
                                D_Amount = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                            }
                        }
                        // Each of the four percentage columns counts as 0 when it is null or
                        // blank. The variable names do not follow column order: column 46 goes to
                        // P1, 48 to P3, 50 to P5 and 53 to P2.
                        if (dataGridView1[46, rowindex].Value != null)
                        {
                            if (dataGridView1[46, rowindex].Value.ToString() != "")
                            {
                                P1 = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                            }
                        }


                        if (dataGridView1[48, rowindex].Value != null)
                        {
                            if (dataGridView1[48, rowindex].Value.ToString() != "")
                            {
                                P3 = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                            }
                        }
                        if (dataGridView1[50 , rowindex].Value != null)
                        {
                            if (dataGridView1[50, rowindex].Value.ToString() != "")
                            {
                                P5 = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                            }
                        }
                        if (dataGridView1[53, rowindex].Value != null)
                        {
                            if (dataGridView1[53, rowindex].Value.ToString() != "")
                            {
                                P2 = Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                            }
                        }
                        double x1 = P1 / 100;
                        double x3 = P3 / 100;
                        double x5 = P5 / 100;
                        double x2 = P2 / 100;
                        double total = 0;

                        // Each percentage is turned into a fraction and added to 1. Example: 2.5
                        // and 2.5 give a divisor of 1.05. If the percentages sum to -100, the
                        // divisor is 0 and the double division gives Infinity or NaN rather than
                        // throwing.
                        total = x1 + x3 + x5 + x2 + 1;
                        D_devideby_qty = D_Amount / total;
                        // The rate is stored as an unrounded string. Example: 105 with 5 in column
                        // 53 gives 105 / 1.05 = 100.
                        dataGridView1[34, rowindex].Value = D_devideby_qty.ToString();

                        this.blnGridChanged = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Setting the flag back here keeps later edits recalculating even after a bad
                // value aborted this row. Unlike the other handlers, the error is only logged and
                // no message box is shown.
                this.blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the row is removed. Setting e.Cancel keeps the row. Leaving it false lets
        /// the deletion go ahead after this handler returns.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", every deletion is cancelled and the row is kept visible.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row checked is the row being deleted, e.Row.
                int chkRow = e.Row.Index;
                string chkStyle_idx = "";
                // Only item rows, marked "I" in column 10, go to the confirmation step. A null in
                // column 10 makes ToString throw into the catch.
                if (dataGridView1[10, chkRow].Value.ToString() == "I")
                {
                    chkStyle_idx = "T";
                }
                
                if (chkStyle_idx == "T")
                {
                    // Logs the formatted value of the grid's current cell.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Rows that are not items, such as the charge and total footer rows, cannot be
                    // deleted.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // This recalculation runs while the row is still in the grid. UserDeletedRow
                // recalculates again once it is gone.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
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
        /// Asks for confirmation and sets e.Cancel on the same event object that UserDeletingRow
        /// received. That is how a "No" answer stops the deletion.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult diagresult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (diagresult)
                {
                    case DialogResult.Yes:
                        // On "Yes", e.Cancel stays false so the row is removed. The grid is
                        // recalculated here only when blnGridChanged is true.
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                        }
                        break;
                    case DialogResult.No:
                        // Cancels the deletion and makes the row visible again.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes each item row's grid position into column 0, so the number is the row index and
        /// not a count of item rows. Example: items at rows 0, 1 and 2 get 0, 1 and 2. Rows not
        /// marked "I" keep their column 0 value.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long r_count = dataGridView1.Rows.Count;
                for (int i = 0; i < r_count; i++)
                {
                    // A null in column 10 of any row throws, and the loop stops there. Rows after
                    // it are not renumbered.
                    if (dataGridView1[10, i].Value.ToString() == "I" )
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs after the row has been removed, so the grid is recalculated without it before
        /// renumbering. Example: deleting row 1 of items 0, 1 and 2 moves the old row 2 up to row
        /// 1, which gets 1.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region GridHandle

        /// <summary>
        /// Set on the first activation and never cleared here. It stops AddColumns and
        /// Clear_Controls from running again when the form is reactivated.
        /// </summary>
        private bool blnActivated = false;

        /// <summary>
        /// Activated fires every time the form regains focus, not only on first show. AddColumns
        /// and Clear_Controls run on the first activation only, so a return being entered or
        /// opened for edit is kept; the rest repeats each time.
        /// </summary>
        private void frmGRTLRNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme and user rights are applied again on every activation.
                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);


                //Set Cancel Button
                this.CancelButton = btnCancel;
                // Adding columns and clearing controls only the first time keeps grid rows and
                // entered values when focus returns to the form.
                if (!blnActivated)
                {
                    blnActivated = true;
                    AddColumns();
                    Clear_Controls();
                }
                // Whatever this call does to chkPrintPreview.Checked, the INI read further down
                // sets it again afterwards.
                Fill_PrintPreview_CheckBox(); // Printpreview
                    
                // A missing key reads as "F". Only the value "T" disables the customer list when
                // the form is not in "New" mode.
                string BuyerFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // In "New" mode, focus starts on the customer list, and its Enabled state is not
                // changed here. In any other mode, focus goes to txtLrNo.
                if (this.SaveFlag == "New")
                {
                    this.alstcustomerNew.Focus();
                }
                else
                {
                    if (BuyerFlag=="T")
                    {
                        alstcustomerNew.Enabled = false;
                        this.txtLrNo.Focus();
                        
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                        this.txtLrNo.Focus();
                    }
                }
                // txtTotal and txtP are made editable and restyled on each activation. Each pass
                // creates new Font objects.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // A missing key reads as "T". Because this runs on every activation, the check box
                // goes back to the INI value whenever the form regains focus.
                string chkFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (chkFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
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
        /// Hands the key to KeyPressValidation, passing txtRate by reference.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a pick list from the keyword list that Program.ObjKeywordDL returns for group 11.
        /// It shows the list as a modal dialog and copies the chosen item's text into
        /// txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                MDI.frmList frmlist = new MDI.frmList();
                frmlist.strKeyCode = "DeliveryAt";
                frmlist.intKeyNo = 11;

                List<Keyword> m_colKeyword = new List<Keyword>();
                m_colKeyword = Program.ObjKeywordDL.FillList(11L);
                List<AmisysItem> MyItem = new List<AmisysItem>();

                for (int k = 0; k < m_colKeyword.Count; k++)
                {
                    
                    // Each keyword becomes an AmisysItem made from its KeyValue and GrpNo.
                    MyItem.Add(new AmisysItem(m_colKeyword[k].KeyValue__Z_KeyValue, m_colKeyword[k].GrpNo__Z_GrpNo));

                }

                frmlist.Myitems = MyItem;
                // The dialog is placed 20 pixels to the right of txtDeliveryAt's Location, which
                // is measured relative to that control's parent.
                frmlist.X_Axis = txtDeliveryAt.Location.X + 20;
                frmlist.Y_Axis = txtDeliveryAt.Location.Y;
                frmlist.W_Width = 320;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();

                // The selection is read only after ShowDialog returns. Reading Text from a null
                // SelItem throws into the catch below.
                AmisysItem item = frmlist.SelItem;
                txtDeliveryAt.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

      

        /// <summary>
        /// Selecting all text on entry means typing replaces the old value instead of adding to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-on-entry behavior for the rate box.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same select-on-entry behavior for the challan number box.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-on-entry behavior for the LR number box. Activation can move focus here.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {
           
        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// When Enter (character 13) is pressed, a Tab keystroke is sent so focus moves to the next
        /// control. A form-level KeyPress only sees keys when the form's KeyPreview is on.
        /// e.Handled is not set, so the focused control also gets the Enter key.
        /// </summary>
        private void frmGRTLRNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Only sets properties on alstItem: its position, the item group, the company object and
        /// the search flag. Nothing here opens the list.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                // The offsets are added to gbWork's Location, which is relative to gbWork's
                // parent.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // If nothing is selected in cmbGroup, SelectedItem is null, so reading Value
                // throws and the catch below shows the error.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // A missing Common/ItemFilter key reads as the string "false".
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
