/*
 * Fills and recalculates the purchase entry grid of this form and handles its row, keyboard and
 * picker events. Item rows, marked "I" in the ProcessType column, are priced one at a time by
 * Calculate, which backs the tax out of a tax-inclusive rate. Every edit, deletion and removal of
 * a row also runs AmiGridView.PurchaseGridCalculate_GST over the whole grid. The blnGridChanged
 * flag is shared state: Calculate clears it while it writes cells, so the CellValueChanged handler
 * does not start a grid-wide recalculation for each of those writes. FillSetChargesAndTotalNew
 * copies the stored order's charges, taxes and totals into a fixed block of rows at the bottom of
 * the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Challan;
using ABM6_Challan.Defination;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseGroceryNew : Form
    {
        #region "Events"

        /// <summary>
        /// Copies the charge, tax, subtotal, round-off and bill amounts of ObjOrder into the last
        /// 33 grid rows. Rows are addressed from the end, so the grid must already hold at least
        /// those 33 rows, or the indexer throws.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {

            // Footer layout counted from the bottom: Count-33 holds the first total, then five
            // charge rows, a total, five tax rows, a total, five charges, a total, five taxes, a
            // total, five charges, a total, and finally round-off and bill amount. With 40 rows,
            // for example, Count-33 is row 7, so rows 7 to 39 form the footer and rows 0 to 6 are
            // left for items.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // Each charge or tax row follows the same three steps: the description goes into
            // column 3, ReversSetChargesPerc receives the row index and the stored percentage, and
            // the amount goes into column 35.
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

            // Subtotal rows carry only an amount in column 35 and have no description or
            // percentage.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // First block of five tax rows, Count-26 down to Count-22, placed after the second
            // subtotal.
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

            // Charges 6 to 10 fill Count-20 to Count-16, between the third and fourth subtotals.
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

            // Taxes 6 to 10 fill Count-14 to Count-10, between the fourth and fifth subtotals.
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


            // Charges 11 to 15 fill Count-8 to Count-4, ahead of the sixth subtotal at Count-3.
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

            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            // The final two rows of the grid hold round-off and then the bill amount, both in
            // column 35.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        }


        /// <summary>
        /// Prices one item row from its Qty, tax-inclusive Rate and CGST, SGST and IGST
        /// percentages, and writes back the basic rate, the tax amounts and the row total. Rows of
        /// any other process type are left untouched, and any exception, such as a FormatException
        /// from non-numeric cell text, is caught without a message.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {

                // Only rows whose ProcessType cell reads "I" are priced. Footer and other rows
                // keep the values that FillSetChargesAndTotalNew or the grid-wide calculation put
                // there.
                if (dataGridView1[Col_F.ProcessType, rowindex].Value != null && dataGridView1[Col_F.ProcessType, rowindex].Value.ToString() == "I")
                {
                    // Cleared so that the cell writes below do not make
                    // dataGridView1_CellValueChanged run the grid-wide recalculation once per
                    // written cell.
                    blnGridChanged = false;
                    double dblQty = 0;
                    double dblBasicAmt = 0;
                    double dblCGSTPerc = 0;
                    double dblCGSTAmt = 0;
                    double dblSGSTToUTGSTPerc = 0;
                    double dblSGSTToUTGSTAmt = 0;
                    double dblIGSTPerc = 0;
                    double dblIGSTAmt = 0;
                    double dblItemTotal = 0;

                    // An empty or null Qty cell leaves dblQty at 0, which makes the basic amount
                    // and every tax amount 0.
                    if (dataGridView1[Col_F.Qty, rowindex].Value != null && dataGridView1[Col_F.Qty, rowindex].Value.ToString() != "")
                    {
                        dblQty = Convert.ToDouble(dataGridView1[Col_F.Qty, rowindex].Value.ToString());
                        // A zero quantity is replaced with "1" in the cell only, and dblQty is not
                        // changed by this step.
                        if (dblQty == 0)
                        {
                            dataGridView1[Col_F.Qty, rowindex].Value = "1";
                        }
                    }

                    double dblUnitRate = 0;
                    double dblGSTGrossValue = 0;
                    double dblCGSTPercent = 0;
                    double dblSGSTPercent = 0;
                    double dblIGSTPercent = 0;


                    // Rate is read as tax-inclusive. An empty cell leaves it at 0, so every
                    // derived amount in the row becomes 0.
                    if (dataGridView1[Col_F.Rate, rowindex].Value != null && dataGridView1[Col_F.Rate, rowindex].Value.ToString() != "")
                    {
                        dblUnitRate = Convert.ToDouble(dataGridView1[Col_F.Rate, rowindex].Value.ToString());

                    }

                    if (dataGridView1[Col_F.CGSTPer, rowindex].Value != null && dataGridView1[Col_F.CGSTPer, rowindex].Value.ToString() != "")
                    {
                        dblCGSTPercent = Convert.ToDouble(dataGridView1[Col_F.CGSTPer, rowindex].Value.ToString());

                    }

                    if (dataGridView1[Col_F.SGSTPer, rowindex].Value != null && dataGridView1[Col_F.SGSTPer, rowindex].Value.ToString() != "")
                    {
                        dblSGSTPercent = Convert.ToDouble(dataGridView1[Col_F.SGSTPer, rowindex].Value.ToString());

                    }


                    if (dataGridView1[Col_F.IGSTPer, rowindex].Value != null && dataGridView1[Col_F.IGSTPer, rowindex].Value.ToString() != "")
                    {
                        dblIGSTPercent = Convert.ToDouble(dataGridView1[Col_F.IGSTPer, rowindex].Value.ToString());

                    }

                    double CGSTRate = 0;
                    double SGSTRate = 0;
                    double IGSTRate = 0;
                    double TaxRate;


                    // Percentages become fractions. For example, 9 becomes 0.09, and an empty cell
                    // gives 0.
                    CGSTRate = dblCGSTPercent / 100;
                    SGSTRate = dblSGSTPercent / 100;
                    IGSTRate = dblIGSTPercent / 100;

                    // Divisor that strips all three taxes from the rate. For CGST 9, SGST 9 and
                    // IGST 0 it is 0.09 + 0.09 + 0 + 1 = 1.18.
                    TaxRate = CGSTRate + SGSTRate + IGSTRate + 1;



                    // Backs the tax out of the inclusive rate. A rate of 118 divided by 1.18 gives
                    // a basic rate of 100.
                    dblGSTGrossValue = dblUnitRate / TaxRate;

                    // The displayed basic rate is rounded to two decimals, with halves rounded
                    // away from zero. The unrounded value is kept for the amount below.
                    dataGridView1[Col_F.BasicRate, rowindex].Value = Math.Round(dblGSTGrossValue, 2, MidpointRounding.AwayFromZero).ToString();

                    // The basic amount uses the unrounded basic rate, so rounding happens once per
                    // row. Quantity 2 at rate 118 with 18 percent total tax gives 2 × 100 = 200.
                    dblBasicAmt = Math.Round(dblQty * dblGSTGrossValue, 2, MidpointRounding.AwayFromZero);

                    if (dataGridView1[Col_F.CGSTPer, rowindex].Value != null && dataGridView1[Col_F.CGSTPer, rowindex].Value.ToString() != "")
                    {
                        dblCGSTPerc = Convert.ToDouble(dataGridView1[Col_F.CGSTPer, rowindex].Value.ToString());

                    }

                    // CGST is charged on the rounded basic amount. In the running example, 200 × 9
                    // / 100 = 18.
                    dblCGSTAmt = ((dblBasicAmt * dblCGSTPerc) / 100);
                    dblCGSTAmt = Math.Round(dblCGSTAmt, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[Col_F.CTaxAmt, rowindex].Value = dblCGSTAmt.ToString();

                    if (dataGridView1[Col_F.SGSTPer, rowindex].Value != null && dataGridView1[Col_F.SGSTPer, rowindex].Value.ToString() != "")
                    {
                        dblSGSTToUTGSTPerc = Convert.ToDouble(dataGridView1[Col_F.SGSTPer, rowindex].Value.ToString());

                    }
                    // SGST is worked the same way as CGST. A 9 percent rate on 200 gives 18.
                    dblSGSTToUTGSTAmt = ((dblBasicAmt * dblSGSTToUTGSTPerc) / 100);
                    dblSGSTToUTGSTAmt = Math.Round(dblSGSTToUTGSTAmt, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[Col_F.STaxAmt, rowindex].Value = dblSGSTToUTGSTAmt.ToString();

                    if (dataGridView1[Col_F.IGSTPer, rowindex].Value != null && dataGridView1[Col_F.IGSTPer, rowindex].Value.ToString() != "")
                    {
                        dblIGSTPerc = Convert.ToDouble(dataGridView1[Col_F.IGSTPer, rowindex].Value.ToString());

                    }

                    // The IGST amount is computed from the basic amount the same way as CGST and
                    // SGST.
                    dblIGSTAmt = ((dblBasicAmt * dblIGSTPerc) / 100);
                    dblIGSTAmt = Math.Round(dblIGSTAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[Col_F.IGSTPer, rowindex].Value = dblIGSTAmt.ToString();

                    double dblTotalTaxAmt = 0;
                    // The three tax amounts are added and rounded again. The row total is the
                    // basic amount plus that tax, so the example gives 200 + 36 = 236.
                    dblTotalTaxAmt = dblCGSTAmt + dblSGSTToUTGSTAmt + dblIGSTAmt;
                    dblTotalTaxAmt = Math.Round(dblTotalTaxAmt, 2, MidpointRounding.AwayFromZero);
                    dblItemTotal = dblBasicAmt + dblTotalTaxAmt;
                    dblItemTotal = Math.Round(dblItemTotal, 2, MidpointRounding.AwayFromZero);
                    // The TaxableAmt column receives the summed tax amount, 36 in the example, and
                    // the Total column receives the row total, 236.
                    dataGridView1[Col_F.TaxableAmt, rowindex].Value = dblTotalTaxAmt.ToString();
                    dataGridView1[Col_F.Total, rowindex].Value = dblItemTotal.ToString();

                    // Re-arms the CellValueChanged handler once all cells of the row are written.
                    // This line is skipped if an earlier step throws.
                    blnGridChanged = true;
                }



            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs after any cell edit. It reruns the grid-wide GST calculation and copies the last
        /// row's Qty and Total into txtP and txtTotal. Errors are shown in a message box and
        /// written to the exception log.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // While Calculate is writing cells this flag is false, so those writes fall
                // through and do nothing here.
                if (blnGridChanged)
                {
                    // The bale count is passed to AmiGridView only when the box has text.
                    // int.Parse throws on non-integer text, which lands in the catch block and its
                    // message box.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    // The whole grid is recalculated with the current registration type text and
                    // the reverse-charge checkbox state. The final argument is an empty string.
                    AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,"");
                    // The last grid row is read for the figures shown in txtP and txtTotal. A null
                    // value in either cell makes ToString throw, which is then reported by the
                    // catch block.
                    int RwCnt = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[Col_F.Qty, RwCnt - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[Col_F.Total, RwCnt - 1].Value.ToString();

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
        /// Decides whether a row the user is deleting may go. The delete is blocked while Flag is
        /// "E" and for any row not marked "I". Item rows go through a Yes/No confirmation, and the
        /// grid is recalculated afterwards.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Flag "E" marks a running edit. Deleting during an edit is refused with a
                // warning.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.",
                                                  "Message",
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Warning);
                    // Cancelling alone keeps the row in the grid. Setting Visible again keeps it
                    // shown as well.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }



                // The row is the one being deleted, e.Row.
                int rindex = e.Row.Index;
                string str = "";
                // Only item rows become deletable. A null ProcessType cell makes ToString throw,
                // and the catch block reports it.
                if (dataGridView1[Col_F.ProcessType, rindex].Value.ToString() == "I") { str = "T"; }

                if (str == "T")
                {
                    // The logged name comes from the grid's current cell, which can differ from
                    // the row named in e.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // Shows the confirmation. Answering No there sets e.Cancel, so the row stays.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                { e.Cancel = true; e.Row.Visible = true; return; }

                // Runs whether or not the user confirmed, so totals are refreshed before the grid
                // removes the row. The removal itself is followed up in
                // dataGridView1_UserDeletedRow.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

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
        /// Asks the user to confirm deleting the row in e. Yes recalculates the grid when
        /// blnGridChanged is set, and No cancels the delete and keeps the row shown.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // The recalculation is skipped while blnGridChanged is false, for example
                        // while Calculate is writing cells.
                        if (blnGridChanged)
                        {
                            AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                        }
                        break;
                    // Cancelling here makes the grid keep the row, and the next line keeps it
                    // shown.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Numbers item rows by their grid index. Item rows at indexes 0, 1 and 2 get SrNo 0, 1 and
        /// 2. If row 1 were not an item row, the item at index 2 would still get 2, because the
        /// index counts every row. A null ProcessType cell throws, and the catch block reports it.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                Int64 ir = dataGridView1.Rows.Count;
                for (int i = 0; i < ir; i++)
                {
                    if (dataGridView1[Col_F.ProcessType, i].Value.ToString() == "I")
                    {
                        dataGridView1[Col_F.SrNo, i].Value = i;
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
        /// Runs after the grid has removed a row. It recalculates totals without that row and then
        /// renumbers the remaining item rows.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {

            try
            {
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                // Renumbering comes after the recalculation and after the removal, so the
                // index-based SrNo values close the gap left by the deleted row.
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the form: theme, user rights, cancel button, grid columns, cleared controls,
        /// styled total boxes and the cmbComm choices. Activated fires every time the form becomes
        /// the active window, not only on first show, so each of these steps runs on every
        /// activation.
        /// </summary>
        private void frmGPurchaseGroceryNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;
                // Grid columns are added before Clear_Controls runs, so clearing has columns to
                // work on.
                AddColumns();
                Clear_Controls();

                // When no sales account was loaded into cmbSales, the user is only told to create
                // one, and setup continues.
                if (cmbSales.Items.Count == 0)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                }
                // Focus goes to the customer picker so entry starts with the party.
                alstcustomerNew.Focus();
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // Clearing first keeps repeated activations from adding "Rate" and "Qty" again.
                // "Rate" is selected as the default.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();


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
        /// Passes each key press on the pieces box to KeyPressValidation, which receives the
        /// textbox by reference together with the event args.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes each key press on the rate box to KeyPressValidation in the same way as for the
        /// pieces box.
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
        /// Opens the shared list picker filled from keyword list 12 and writes the chosen item's
        /// text into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelI;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                List<ABM6_Item.Keyword> key = new List<ABM6_Item.Keyword>();
                // Each keyword becomes an AmisysItem built from its key value and group number, in
                // the order FillList returns them.
                key = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> ITem = new List<AmisysItem>();
                for (int i = 0; i < key.Count; i++)
                {
                    ITem.Add(new AmisysItem(key[i].KeyValue__Z_KeyValue, key[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = ITem;
                // The picker opens 20 pixels to the right of the text box's X position, at its Y
                // position, with a size of 320 by 350.
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // ShowDialog blocks until the picker closes, so SelItem is only read after the
                // user has made or skipped a choice.
                frm.ShowDialog();
                SelI = frm.SelItem;
                txtTransport.Text = SelI.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow as for transport, but it reads keyword list 11, leaves the picker's
        /// title unset and fills txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelI;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                List<ABM6_Item.Keyword> key = new List<ABM6_Item.Keyword>();
                key = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> ITem = new List<AmisysItem>();
                for (int i = 0; i < key.Count; i++)
                {
                    ITem.Add(new AmisysItem(key[i].KeyValue__Z_KeyValue, key[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = ITem;
                frm.X_Axis = txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                SelI = frm.SelItem;
                txtDeliveryAt.Text = SelI.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the existing text when the pieces box gets focus, so the first key typed
        /// replaces it.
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

        #endregion
    }
}
