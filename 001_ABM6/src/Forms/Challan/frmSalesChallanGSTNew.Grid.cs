/*
 * Runs the item grid of the sales challan form. It writes an order's charge, tax and total figures
 * into fixed footer rows, works out the base rate, GST amounts and line total for one item row,
 * and reruns the grid-wide GST calculation after edits and deletions. It also renumbers item rows,
 * does the first-activation setup and fills two keyword pick lists. Rows whose Status cell holds
 * "I" are the item rows: only those are recalculated, deletable or numbered. The shared flag
 * blnGridChanged gates the CellValueChanged handler, so Calculate clears it while it writes cells
 * and sets it again afterwards, even when it fails.
 */
#region using
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;
using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;


using System.Net.Mail;
using System.Data.OleDb;
using ABM6_Account.Defination;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using ABM6_Reports.Defination;
using ABM6_Voucher.Defination;
using ABM6_Reference.Defination;
using ABM6_Item.Defination;
using ObbeNix;
using System.Reflection;
using ABM6_Challan.Defination;
using ABM6_Challan;
using System.Diagnostics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using ABM_6.Forms.Challan;
#endregion
namespace ABM_6.Forms.Challan
{
    public partial class frmSalesChallanGSTNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Starts false for each form instance and is never reset in this class, so reopening the
        /// form builds a new instance rather than rerunning the first-activation setup.
        /// </summary>
        private bool blnFirstActivationDone = false;
        /// <summary>
        /// Copies ObjOrder's figures into the last 33 grid rows, addressed by offset from
        /// Rows.Count, so the grid must already have at least 33 rows or the first index goes
        /// negative. Column 3 takes a description, column 35 an amount, and each percentage goes
        /// through ReversSetChargesPerc with the row index. The layout is: Count-33 total 1;
        /// -32..-28 charges 1-5; -27 total 2; -26..-22 taxes 1-5; -21 total 3; -20..-16 charges
        /// 6-10; -15 total 4; -14..-10 taxes 6-10; -9 total 5; -8..-4 charges 11-15; -3 total 6; -2
        /// round-off; -1 bill amount. With 40 rows, Charges01 lands on row 8 and the bill amount on
        /// row 39.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Total rows get only an amount in column 35; their description and percentage cells
            // are left as they are.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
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

            // Subtotal after the first five charges, one row above the first tax row.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // Taxes 1-5 fill rows Count-26 to Count-22, each with description, percentage and
            // amount like the charge rows.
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

            // Third subtotal, placed between taxes 1-5 and charges 6-10.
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

            // Fourth subtotal, placed between charges 6-10 and taxes 6-10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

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

            // Fifth subtotal, placed between taxes 6-10 and charges 11-15.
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

            // The last three rows carry only amounts: the sixth total, the round-off and, in the
            // final row, the bill amount.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }
        #region Calculate
        /// <summary>
        /// Treats the Rate cell as a tax-inclusive price. It backs out the base rate by dividing by
        /// one plus the sum of the IGST, CGST and SGST percentages, shows that base rounded in
        /// IncRat, then works out amount, each tax amount, total tax and the Amt cell (amount plus
        /// tax). For example, Rate 118 with CGST 9 and SGST 9 gives a divisor of 1.18 and a base of
        /// 100. With Qty 2 that makes an amount of 200, CGST 18, SGST 18, total tax 36 and Amt 236.
        /// Each figure is rounded to two places, with halves going away from zero.
        /// </summary>
        public void Calculate(int rowindex)
        {
            
            try
            {
                // Only item rows are worked, and only when column 10, given by number rather than
                // through GridCols, has a value. A null Status cell throws here and ends in the
                // catch.
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[(int)GridCols.Status, rowindex].Value.ToString() == "I")
                {   
                    // Cleared so that the cell writes below do not start the grid-wide
                    // recalculation in dataGridView1_CellValueChanged for every cell set here.
                    blnGridChanged = false;
                    double Qty = 0;
                    double Rate = 0;
                    double Amount = 0;
                    double TaxPerc = 0;
                    double TaxAmt = 0;
                    double CGSTPerc = 0;
                    double CGSTAmt = 0;
                    double SGSTPerc = 0;
                    double SGSTAmt = 0;
                    double TotalTaxAmt = 0;
                    double BillAmt = 0;
                    double tInclRate;
                    double tBasePerc;

                    // An empty or null Qty cell leaves Qty at 0. A Qty of 0 puts "1" back into the
                    // cell, and the local Qty becomes 1 for the amount worked out below.
                    if (dataGridView1[(int)GridCols.Qty, rowindex].Value != null && dataGridView1[(int)GridCols.Qty, rowindex].Value.ToString() != "")
                    {
                        Qty = Convert.ToDouble(dataGridView1[(int)GridCols.Qty, rowindex].Value.ToString());
                        if (Qty == 0)
                        {
                            dataGridView1[(int)GridCols.Qty, rowindex].Value = "1";
                            Qty = 1;
                        }
                    }

                    // These percentages are used only for the divisor; the same cells are read
                    // again further down into TaxPerc, CGSTPerc and SGSTPerc for the tax amounts.
                    double tIGST;
                    double tCGST;
                    double tSGST;
                    tIGST = 0; tCGST = 0; tSGST = 0;
                    // An empty or null Rate cell gives a rate of 0, so every amount and tax on the
                    // row comes out 0.
                    if (dataGridView1[(int)GridCols.Rate, rowindex].Value != null && dataGridView1[(int)GridCols.Rate, rowindex].Value.ToString() != "")
                    {
                        tInclRate = Convert.ToDouble(dataGridView1[(int)GridCols.Rate, rowindex].Value.ToString());
                    }
                    else
                    {
                        tInclRate = 0;
                    }

                    if (dataGridView1[(int)GridCols.IGSTPERC, rowindex].Value != null && dataGridView1[(int)GridCols.IGSTPERC, rowindex].Value.ToString() != "")
                    {
                        tIGST = Convert.ToDouble(dataGridView1[(int)GridCols.IGSTPERC, rowindex].Value.ToString());
                    }

                    if (dataGridView1[(int)GridCols.CGSTPERC, rowindex].Value != null && dataGridView1[(int)GridCols.CGSTPERC, rowindex].Value.ToString() != "")
                    {
                        tCGST = Convert.ToDouble(dataGridView1[(int)GridCols.CGSTPERC, rowindex].Value.ToString());
                    }

                    if (dataGridView1[(int)GridCols.SGSTPERC, rowindex].Value != null && dataGridView1[(int)GridCols.SGSTPERC, rowindex].Value.ToString() != "")
                    {
                        tSGST = Convert.ToDouble(dataGridView1[(int)GridCols.SGSTPERC, rowindex].Value.ToString());
                    }

                    // With every percentage cell empty the divisor is 1 and the entered rate
                    // passes through unchanged.
                    tBasePerc = tIGST / 100 + tCGST / 100 + tSGST / 100 + 1;
                    // Rate stays unrounded for the amount below; only the value shown in IncRat is
                    // rounded.
                    Rate = tInclRate / tBasePerc;

                    dataGridView1[(int)GridCols.IncRat, rowindex].Value = Math.Round(Rate, 2, MidpointRounding.AwayFromZero).ToString();

                    // Uses the unrounded base rate. Rate 100 at 18% gives 84.7457…, so Qty 3 makes
                    // 254.24 rather than 3 × 84.75 = 254.25.
                    Amount = Math.Round(Qty * Rate, 2, MidpointRounding.AwayFromZero);

                    if (dataGridView1[(int)GridCols.IGSTPERC, rowindex].Value != null && dataGridView1[(int)GridCols.IGSTPERC, rowindex].Value.ToString() != "")
                    {
                        TaxPerc = Convert.ToDouble(dataGridView1[(int)GridCols.IGSTPERC, rowindex].Value.ToString());
                    }
                    // Each tax amount is the base amount times its own percentage, rounded on its
                    // own, not a share of the inclusive rate.
                    TaxAmt = (Amount * TaxPerc) / 100;
                    TaxAmt = Math.Round(TaxAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[(int)GridCols.IGSTAMT, rowindex].Value = TaxAmt.ToString();

                    if (dataGridView1[(int)GridCols.CGSTPERC, rowindex].Value != null && dataGridView1[(int)GridCols.CGSTPERC, rowindex].Value.ToString() != "")
                    {
                        CGSTPerc = Convert.ToDouble(dataGridView1[(int)GridCols.CGSTPERC, rowindex].Value.ToString());
                    }

                    CGSTAmt = (Amount * CGSTPerc) / 100;
                    CGSTAmt = Math.Round(CGSTAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[(int)GridCols.CGSTAMT, rowindex].Value = CGSTAmt.ToString();

                    if (dataGridView1[(int)GridCols.SGSTPERC, rowindex].Value != null && dataGridView1[(int)GridCols.SGSTPERC, rowindex].Value.ToString() != "")
                    {
                        SGSTPerc = Convert.ToDouble(dataGridView1[(int)GridCols.SGSTPERC, rowindex].Value.ToString());
                    }

                    SGSTAmt = (Amount * SGSTPerc) / 100;
                    SGSTAmt = Math.Round(SGSTAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[(int)GridCols.SGSTAMT, rowindex].Value = SGSTAmt.ToString();

                    // Adds the three amounts after they have each been rounded, then rounds again
                    // to drop floating-point residue, so the total tax always equals the sum of
                    // the shown tax cells.
                    TotalTaxAmt = TaxAmt + CGSTAmt + SGSTAmt;
                    TotalTaxAmt = Math.Round(TotalTaxAmt, 2, MidpointRounding.AwayFromZero);
                    BillAmt = Amount + TotalTaxAmt;
                    BillAmt = Math.Round(BillAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[(int)GridCols.TotalTax, rowindex].Value = TotalTaxAmt.ToString();
                    // The Amt cell receives the tax-inclusive line total, not the pre-tax amount.
                    dataGridView1[(int)GridCols.Amt, rowindex].Value = BillAmt.ToString();
                    blnGridChanged = true;
                }
            }
            catch (Exception)
            {
                blnGridChanged = true;
            }
        }
        #endregion

        #region dataGridView1_CellValueChanged
        /// <summary>
        /// While blnGridChanged is true, any cell change reruns
        /// AmiGridView.PurchaseGridCalculate_GST over the whole grid, passing the registration
        /// combo text and the reverse-charge check. It then copies the final row's Qty and Amt
        /// cells into txtP and txtTotal. An empty cell in that last row throws on ToString and is
        /// reported through the message box and the exception log.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,"");
                    int index = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[(int)GridCols.Qty, index - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[(int)GridCols.Amt, index - 1].Value.ToString();
                    
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region dataGridView1_UserDeletingRow
        /// <summary>
        /// Decides whether a row the user removes may go. All deletions are refused while Flag is
        /// "E", and rows that are not item rows are refused silently. Item rows go to
        /// Delete_RowFrom_ItemGridView for confirmation. Cancelling also sets the row visible again
        /// so it stays on screen.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // Check the current grid Row deleted by user
                int rowindex=e.Row.Index;
                string strItemType="";

                // A null Status cell throws here, and the catch below cancels the deletion.
                if(dataGridView1[(int)GridCols.Status, rowindex].Value.ToString() == "I")
                {
                    strItemType = "T";
                }

                if (strItemType == "T")
                {
                    // Logs the formatted text of whichever cell currently has focus, which need
                    // not be on the row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // Runs whether the user answered Yes or No, and before the grid removes the row.
                // dataGridView1_UserDeletedRow recalculates again once the row is gone.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,"");
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                // Any error during the checks cancels the deletion, so a row is never removed
                // after a failure here.
                e.Cancel = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Delete_RowFrom_ItemGridView
        /// <summary>
        /// Asks for confirmation. Yes leaves e.Cancel false so the grid goes on to remove the row,
        /// and recalculates first if blnGridChanged is set. No cancels the removal and keeps the
        /// row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult dlrYesNo = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlrYesNo)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,"");
                        }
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Writes each item row's grid index into its SrNo cell, so numbers follow grid position
        /// and start at 0 when the first row is an item. Non-item rows keep whatever SrNo they had,
        /// and their positions leave gaps in the item numbering.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // The count is read once; the loop writes cells but never adds or removes rows, so
                // it stays valid.
                long rows = dataGridView1.Rows.Count;

                for (int icnt = 0; icnt < rows; icnt++)
                {
                    // A null Status cell throws and stops the renumbering partway; the catch
                    // reports it.
                    if (dataGridView1[(int)GridCols.Status, icnt].Value.ToString() == "I")
                    {
                        dataGridView1[(int)GridCols.SrNo, icnt].Value = icnt;
                    }
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region dataGridView1_UserDeletedRow
        /// <summary>
        /// Once the row has actually left the grid, the totals are recalculated and then the item
        /// rows are renumbered, so the numbers close the gap the deletion left.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,"");
                Fill_SequenceNo();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region OrderSales_Activated
        /// <summary>
        /// Runs on every activation, but the columns are added and the controls cleared only on
        /// the first one.
        /// </summary>
        private void frmSalesChallanGSTNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme and the user-rights check run on every activation, not only the first.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus((System.Windows.Forms.Form)this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                if (!blnFirstActivationDone)
                {
                    blnFirstActivationDone = true;
                    // Columns are added before Clear_Controls runs, so clearing can work on a grid
                    // that already has its columns.
                    AddColumns();
                    Clear_Controls();
                    alstcustomerNew.Focus();
                }
                // These settings come after the theme and the rights check, so they are applied
                // last each time the form is activated.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                // New Font objects are created on every activation.
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtPcs_KeyPress
        /// <summary>
        /// Passes each keystroke in txtPcs, with the box itself by reference, to
        /// KeyPressValidation, which decides what to do with the key.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                KeyPressValidation(ref txtPcs, e);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtRate_KeyPress
        /// <summary>
        /// Same keystroke handling as txtPcs, applied to txtRate.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                KeyPressValidation(ref txtRate, e);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Transport
        /// <summary>
        /// Builds the pick list from keyword group 12 and shows frmList modally beside
        /// txtTransport, then writes the chosen item's text into the box. ShowDialog blocks, so
        /// SelItem is read only after the list closes.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList my1 = new ABM_6.MDI.frmList();
                my1.strKeyCode = "Transport";
                my1.Text = "Transport";
                my1.intKeyNo = 12;
                List<ABM6_Item.Keyword> lstNew = new List<ABM6_Item.Keyword>();
                // The empty list made on the line above is replaced by what FillList returns.
                lstNew = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstNew1 = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem made from its KeyValue and GrpNo, in the
                // order FillList returned them.
                for (int i = 0; i < lstNew.Count; i++)
                {
                    lstNew1.Add(new AmisysItem(lstNew[i].KeyValue__Z_KeyValue, lstNew[i].GrpNo__Z_GrpNo));
                }
                my1.Myitems = lstNew1;
                // Location is relative to the box's parent container, so the pop-up sits 20 pixels
                // to the right of that point in the parent's coordinates.
                my1.X_Axis = this.txtTransport.Location.X + 20;
                my1.Y_Axis = this.txtTransport.Location.Y;
                my1.W_Width = 320;
                my1.H_Height = 350;
                my1.ShowDialog();
                SelItem = my1.SelItem;
                txtTransport.Text = SelItem.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DeliveryAt
        /// <summary>
        /// Same flow as the Transport button but for keyword group 11 and txtDeliveryAt; this one
        /// sets no caption on the list window.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList my1 = new ABM_6.MDI.frmList();
                my1.strKeyCode = "DeliveryAt";
                my1.intKeyNo = 11;
                List<ABM6_Item.Keyword> lstNew = new List<ABM6_Item.Keyword>();
                lstNew = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> lstNew1 = new List<AmisysItem>();
                for (int i = 0; i < lstNew.Count; i++)
                {
                    lstNew1.Add(new AmisysItem(lstNew[i].KeyValue__Z_KeyValue, lstNew[i].GrpNo__Z_GrpNo));
                }
                my1.Myitems = lstNew1;
                my1.X_Axis = this.txtDeliveryAt.Location.X + 20;
                my1.Y_Axis = this.txtDeliveryAt.Location.Y;
                my1.W_Width = 320;
                my1.H_Height = 350;
                my1.ShowDialog();
                SelItem = my1.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Cell Pcs Enter
        /// <summary>
        /// Selecting all the text on entry lets a new value typed in replace the old one in one go.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Cell Rate Enter
        /// <summary>
        /// Same select-on-entry behaviour as txtPcs, applied to txtRate.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
