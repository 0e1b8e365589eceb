/*
 * Keeps an invoice grid's item rows and its fixed summary block in step with the order data.
 * FillSetChargesAndTotalNew copies the order's charges, taxes, subtotals, round-off and bill
 * amount into the last 33 grid rows. Calculate works out one item row from a tax-inclusive rate.
 * The cell-changed and row-deleted handlers rerun the grid-wide calculation in AmiGridView, and
 * after a deletion the item rows are renumbered. The shared flag blnGridChanged is cleared while
 * Calculate writes cells so that those writes do not start the grid-wide recalculation. The
 * remaining handlers set up the form on activation and fill the transport and delivery text boxes
 * from keyword pick-lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Challan;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every target row is counted back from the end of the grid, so the grid must already hold
        /// at least 33 rows below the item rows. From Rows.Count - 33 down to Rows.Count - 1 the
        /// block is: subtotal 1, charges 1-5, subtotal 2, taxes 1-5, subtotal 3, charges 6-10,
        /// subtotal 4, taxes 6-10, subtotal 5, charges 11-15, subtotal 6, round-off, bill amount.
        /// With 40 rows, subtotal 1 lands on row 7 and the bill amount on row 39.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Subtotal rows receive only an amount in column 35; they get no description and no
            // percentage.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // Each charge or tax row follows the same three steps: description in column 3,
            // percentage through ReversSetChargesPerc for that row index, and amount in column 35.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            
            // This subtotal sits between charges 1-5 and taxes 1-5. The same subtotal pattern
            // repeats after each group of five lines.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            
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
            
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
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
            
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            
            // Taxes 6-10 read description properties whose names start with a lowercase "tax",
            // unlike taxes 1-5.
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
            
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            
            // The last three rows hold the final subtotal, the round-off and the bill amount, each
            // in column 35.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        /// <summary>
        /// Runs only on rows whose column 10 holds "I". It treats the rate in column 13 as
        /// including the three percentages in columns 46, 48 and 50. It backs out the pre-tax rate
        /// into column 34, then writes the three tax amounts (47, 49, 51), their sum (52) and the
        /// net amount (55). Example: rate 118 with 9, 0 and 9 percent gives divisor 1.18 and base
        /// rate 100. Quantity 2 then gives amount 200, taxes 18, 0 and 18, total tax 36 and net
        /// 236.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    // While the flag is false, dataGridView1_CellValueChanged skips its
                    // recalculation, so the cell writes below do not start it. The flag is set
                    // back to true only after the last write.
                    blnGridChanged = false;
                    double Qty = 0;
                    double Amount;
                    double CesAmt;
                    double NetAmount;

                    // Get existing values
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        Qty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        // Only the cell is changed to "1"; the local Qty stays 0, so this pass
                        // computes Amount as 0. An empty quantity cell is left empty and also
                        // counts as 0.
                        if (Qty == 0)
                        {
                            dataGridView1[28, rowindex].Value = "1";
                        }
                    }

                    // Get Rate, Tax percentages and calculate total tax rate
                    double RateValue = 0;
                    double SGSTPerc__3 = 0, SGSTPerc__2 = 0, SGSTPerc__1 = 0;
                    double IGSTPerc__3 = 0, IGSTPerc__2 = 0, IGSTPerc__1 = 0;
                    double CGSTPerc__3 = 0, CGSTPerc__2 = 0, CGSTPerc__1 = 0;
                    double DIVIDECHARGE__3 = 0;

                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        RateValue = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }

                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        SGSTPerc__3 = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }

                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        IGSTPerc__3 = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }

                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        CGSTPerc__3 = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }

                    SGSTPerc__2 = SGSTPerc__3 / 100;
                    IGSTPerc__2 = IGSTPerc__3 / 100;
                    CGSTPerc__2 = CGSTPerc__3 / 100;
                    // This divisor is one plus the sum of the three rates as fractions. For
                    // example, 9% + 0% + 9% gives 1.18.
                    DIVIDECHARGE__3 = SGSTPerc__2 + IGSTPerc__2 + CGSTPerc__2 + 1;
                    // From here on RateValue is the pre-tax unit rate, and Amount is built from
                    // it.
                    RateValue = RateValue / DIVIDECHARGE__3;
                    // Only the displayed rate is rounded to two places, with halves going away
                    // from zero (0.125 becomes 0.13). The unrounded value is used for Amount.
                    dataGridView1[34, rowindex].Value = Math.Round(RateValue, 2, MidpointRounding.AwayFromZero).ToString();

                    // Calculate the Amount
                    Amount = Math.Round(Qty * RateValue, 2, MidpointRounding.AwayFromZero);

                    // Tax 01 values
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        // The percentage is read a second time from the same cell. The __2
                        // variable, which held the fraction used for the divisor, is reused below
                        // for the rounded tax amount.
                        SGSTPerc__1 = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    // Each tax is computed on the pre-tax Amount and rounded on its own before the
                    // three are added.
                    SGSTPerc__2 = Amount * SGSTPerc__1 / 100;
                    SGSTPerc__2 = Math.Round(SGSTPerc__2, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[47, rowindex].Value = SGSTPerc__2.ToString();

                    // Tax 02 values
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        IGSTPerc__1 = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    IGSTPerc__2 = Amount * IGSTPerc__1 / 100;
                    IGSTPerc__2 = Math.Round(IGSTPerc__2, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[49, rowindex].Value = IGSTPerc__2.ToString();

                    // Tax 03 values
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        CGSTPerc__1 = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    CGSTPerc__2 = Amount * CGSTPerc__1 / 100;
                    CGSTPerc__2 = Math.Round(CGSTPerc__2, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[51, rowindex].Value = CGSTPerc__2.ToString();

                    // Calculate total tax and Net Amount
                    CesAmt = SGSTPerc__2 + IGSTPerc__2 + CGSTPerc__2;
                    // The three amounts are already rounded, so this rounding only removes
                    // floating-point residue from the addition.
                    CesAmt = Math.Round(CesAmt, 2, MidpointRounding.AwayFromZero);
                    NetAmount = Amount + CesAmt;
                    NetAmount = Math.Round(NetAmount, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[52, rowindex].Value = CesAmt.ToString();
                    dataGridView1[55, rowindex].Value = NetAmount.ToString();

                    blnGridChanged = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Acts only while blnGridChanged is true. That keeps it quiet during Calculate's own
        /// writes and during any other period when the flag is cleared.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // A bale count that is not a whole number makes int.Parse throw. The catch
                    // then shows and logs the error, and the grid-wide recalculation does not run.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        Weldano.AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }

                    // The grid is passed by reference to the shared helper, which recalculates the
                    // rows in place.
                    Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                    int count = dataGridView1.Rows.Count;
                    // The last grid row is read as the totals row. Its column 28 goes to txtP and
                    // its column 55 goes to txtTotal, matching the quantity and net-amount columns
                    // that Calculate uses.
                    txtP.Text = dataGridView1[28, count - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, count - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows deletion of item rows only, and only after the user confirms. Any other row, or
        /// any row while Flag is "E", is kept.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Setting Visible back to true keeps the row displayed after the deletion is
                    // cancelled.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                int rowindex = e.Row.Index;
                string str = "";

                // The row being deleted, e.Row, is checked. Column 10 must not be null here,
                // or the catch reports the error.
                if (dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    str = "T";
                }

                if (str == "T")
                {
                    // The logged name comes from the grid's current cell, not from e.Row.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The event arguments are passed on so that a "No" answer in the confirmation
                    // can cancel this same deletion.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// A "Yes" answer leaves e.Cancel unchanged, so the pending deletion goes ahead. A "No"
        /// answer cancels it and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each item row gets its own grid index in column 0. Numbers therefore start at 0 and skip
        /// the positions of non-item rows. For example, with items at rows 0, 1 and 3, those rows
        /// get 0, 1 and 3. A row with a null column 10 throws, and rows after it keep their old
        /// numbers.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long count = dataGridView1.Rows.Count;

                for (int i = 0; i < count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after a confirmed deletion. It recalculates the grid first and then renumbers the
        /// item rows that remain.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// False until the form's first activation. frmGInvoiceNew_Activated sets it to true and
        /// never resets it.
        /// </summary>
        private bool blnActivated = false;

        /// <summary>
        /// Runs on every activation, not only the first. The columns are added and the controls
        /// cleared only on the first activation, so an invoice being entered or edited is kept
        /// when the form regains focus.
        /// </summary>
        private void frmGInvoiceNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // The theme, user rights and cancel button are applied again on every activation.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;

                bool blnFirstActivation = !blnActivated;
                blnActivated = true;
                if (blnFirstActivation)
                {
                    AddColumns();
                    Clear_Controls();
                }

                // The missing-sales-account warning appears only once, on first activation, and
                // only when cmbSales holds no entries.
                if (cmbSales.Items.Count == 0 && blnFirstActivation)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                }

                Fill_PrintPreview_CheckBox();

                // Read on every activation. If the key is absent, "F" is used, which leaves the
                // customer list enabled.
                string str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                // A new invoice puts focus on the customer list. Otherwise focus goes to txtLrNo,
                // and the INI flag "T" also disables the customer list.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (str == "T")
                    {
                        alstcustomerNew.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                        txtLrNo.Focus();
                    }
                }

                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                // New Font objects are created on each activation, not only the first.
                txtP.Font = new Font("Calibri", 10F, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10F, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // The print-preview box is set from the INI value after
                // Fill_PrintPreview_CheckBox, so the INI setting wins on every activation. If the
                // key is absent, the box is checked.
                string pp = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (pp == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by reference so that KeyPressValidation can act on this
                // control along with the key event.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads keyword group 12, wraps each entry's value and group number in a list item, and
        /// opens a modal pick-list just to the right of txtTransport. The text of the selected item
        /// is then copied into the box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;

                ABM_6.MDI.frmList list = new ABM_6.MDI.frmList();
                list.strKeyCode = "Transport";
                list.Text = "Transport";
                list.intKeyNo = 12;

                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(12);
                
                List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    myitems.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }

                list.Myitems = myitems;
                // The pick-list is placed 20 pixels to the right of the text box's left edge, at
                // the same height, with a fixed size of 320 by 350.
                list.X_Axis = txtTransport.Location.X + 20;
                list.Y_Axis = txtTransport.Location.Y;
                list.W_Width = 320;
                list.H_Height = 350;

                list.ShowDialog();
                // SelItem is read after the modal dialog closes. Any exception while taking its
                // text is shown and logged by the catch.
                item = list.SelItem;
                txtTransport.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like btnTransport_Click but uses keyword group 11 and fills txtDeliveryAt. Unlike
        /// the transport picker, it does not set the dialog's title text.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;

                ABM_6.MDI.frmList list = new ABM_6.MDI.frmList();
                list.strKeyCode = "DeliveryAt";
                list.intKeyNo = 11;

                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(11);

                List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    myitems.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }

                list.Myitems = myitems;
                list.X_Axis = txtDeliveryAt.Location.X + 20;
                list.Y_Axis = txtDeliveryAt.Location.Y;
                list.W_Width = 320;
                list.H_Height = 350;

                list.ShowDialog();
                item = list.SelItem;
                txtDeliveryAt.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
