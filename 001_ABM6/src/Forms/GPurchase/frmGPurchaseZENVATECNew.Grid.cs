/*
 * Loads the purchase grid's fixed block of charge, tax and total rows from the loaded order, and
 * works out the GST split of one item row from a tax-inclusive price. It also answers grid edits
 * and deletions by rerunning the whole-grid GST calculation, and sets up the form on its first
 * activation. The Transport and Delivery At pick lists come from keyword lists. Item rows are told
 * apart by "I" in column 10, while the last 33 rows hold the summary layout. The blnGridChanged
 * flag is shared by Calculate, the CellValueChanged handler and the delete confirmation, and stops
 * cell writes made during a calculation from starting another one.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxveRix.Defination;
using ABM6_Challan.Defination;
using LorraTor;
using ABM6_Item.Defination;
using ABM6_Voucher.Defination;
using System.Reflection;
using ABM6_Utilites;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseZENVATECNew : Form
    {
        #region Set Charges & Put in Database....

        /// <summary>
        /// Writes the order's charges, taxes and totals into the bottom 33 grid rows, counted back
        /// from Rows.Count, so the grid must already have at least 33 rows in this layout. The
        /// pattern is: a total, five charges, a total, five taxes, a total, five charges, a total,
        /// five taxes, a total, five charges, a total, round-off, then the bill amount. Column 3
        /// takes each description and column 35 each amount, and the percentage goes through
        /// ReversSetChargesPerc with the row index. With 40 rows, TotalAmt01 lands on row 7 and
        /// BillAmt on row 39.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // First subtotal row, directly above the first group of five charges.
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
            // Second subtotal, between the first charge group and the first tax group. Subtotal
            // rows get only an amount in column 35, with no description or percentage.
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
            // Third subtotal, followed by charges 06 to 10 on rows Count-20 to Count-16.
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
            // Fourth subtotal, followed by taxes 06 to 10. Their descriptions are read from the
            // lower-case tax06Desc to tax10Desc members.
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
            // Fifth subtotal, followed by the last charge group, 11 to 15.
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
            // The last three rows hold the sixth total, the round-off and the bill amount, all in
            // column 35 only.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        /// <summary>
        /// Recomputes one item row from its tax-inclusive unit price. The rate without tax is the
        /// price divided by 1 plus the sum of the three GST fractions. Each tax is that rate times
        /// the quantity times its percent, rounded to 2 places away from zero. Example: price 118
        /// in column 13, CGST 9, SGST 9, IGST 0 and quantity 2 give divisor 1.18, rate 100, amount
        /// 200, CGST 18, SGST 18, total GST 36 and net 236. Rows without "I" in column 10 are left
        /// unchanged.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    // blnGridChanged is cleared while cells are written so the CellValueChanged
                    // handler does not rerun the whole-grid calculation for every cell set here.
                    // It is set back to true at the end, or by the catch when a cell does not
                    // parse.
                    blnGridChanged = false;
                    double Qty = 0;

                    // An empty or null quantity cell leaves Qty at 0, so the amount, taxes and net
                    // all come out 0. Only a typed zero is turned into 1.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        Qty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        // A quantity of zero is replaced with 1, both in the cell and in the local
                        // Qty used below.
                        if (Qty == 0)
                        {
                            dataGridView1[28, rowindex].Value = "1";
                            Qty = 1;
                        }
                    }

                    double TaxableAmount = 0.0, BeforeTaxAmount = 0.0, CGST = 0.0, SGST = 0.0, IGST = 0.0;
                    double NetAmount = 0, amount = 0, SGSTPerc = 0, CGSTPerc = 0, IGSTPerc = 0;
                    double CGSTPercent = 0, SGSTPercent = 0, IGSTPercent = 0;

                    // Column 13 holds the price including all GST. An empty cell counts as 0, and
                    // the row then gets 0 in every computed cell.
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        TaxableAmount = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }

                    // Columns 46, 48 and 50 hold the CGST, SGST and IGST percentages. An empty
                    // cell counts as 0%, which also drops that tax from the divisor below.
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        CGSTPercent = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }

                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        SGSTPercent = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }

                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        IGSTPercent = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }

                    double cgstDiv = CGSTPercent / 100;
                    double sgstDiv = SGSTPercent / 100;
                    double igstDiv = IGSTPercent / 100;

                    // The divisor is 1 plus the combined tax rate. With 9% + 9% + 0% it is 1.18,
                    // so an inclusive 118 splits into 100 before tax.
                    double distributionPerentage = cgstDiv + sgstDiv + igstDiv + 1;

                    BeforeTaxAmount = TaxableAmount / distributionPerentage;

                    // Column 34 shows the rate rounded to 2 places, but the amount below uses the
                    // unrounded rate. With 118 at 18% and quantity 3, the rate is 84.745…, shown
                    // as 84.75, and the amount is 254.24 rather than 3 × 84.75 = 254.25.
                    dataGridView1[34, rowindex].Value = Math.Round(BeforeTaxAmount, 2, MidpointRounding.AwayFromZero).ToString();
                    amount = (Math.Round(Qty * BeforeTaxAmount, 2, MidpointRounding.AwayFromZero));

                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        CGSTPerc = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }

                    // Each tax amount is rounded on its own before it is summed, so the total GST
                    // in column 52 is the sum of the rounded parts.
                    CGST = ((amount * CGSTPerc) / 100);
                    CGST = (Math.Round(CGST, 2, MidpointRounding.AwayFromZero));
                    dataGridView1[47, rowindex].Value = CGST.ToString();

                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        SGSTPerc = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }

                    SGST = ((amount * SGSTPerc) / 100);
                    SGST = (Math.Round(SGST, 2, MidpointRounding.AwayFromZero));
                    dataGridView1[49, rowindex].Value = SGST.ToString();



                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        IGSTPerc = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }

                    IGST = ((amount * IGSTPerc) / 100);
                    IGST = (Math.Round(IGST, 2, MidpointRounding.AwayFromZero));
                    dataGridView1[51, rowindex].Value = IGST.ToString();

                    double totalGST = (CGST + SGST + IGST);
                    totalGST = (Math.Round(totalGST, 2, MidpointRounding.AwayFromZero));

                    // Net amount (column 55) is the rounded pre-tax amount plus the rounded total
                    // GST, rounded again to 2 places.
                    NetAmount = amount + totalGST;
                    NetAmount = (Math.Round(NetAmount, 2, MidpointRounding.AwayFromZero));


                    dataGridView1[52, rowindex].Value = totalGST.ToString();





                    dataGridView1[55, rowindex].Value = NetAmount.ToString();

                    blnGridChanged = true;
                }
            }
            catch (Exception en)
            {
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + en.Message + " Source : " + en.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region DataGridEvents...

        /// <summary>
        /// Fires for every cell change. When blnGridChanged is false, which it is during Calculate
        /// and during the whole-grid calculation, the event does nothing.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The bale count from txtNoOfBales is passed to AmiGridView before the
                    // calculation. Text that int.Parse rejects throws before the recalculation, so
                    // that edit is not recalculated and the error is shown.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    // The whole grid is recalculated, using the registration type and the
                    // reverse-charge flag. The flag is off meanwhile, as the cell writes of the
                    // calculation raise this event again (Mono raises it for unchanged values too).
                    blnGridChanged = false;
                    // The empty last argument is passed as is. The registration combo text and the
                    // reverse-charge check box decide how GST is applied by the shared
                    // calculation.
                    AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text,chkReverseCharge.Checked,"");
                    blnGridChanged = true;

                    // The last row's column 28 and column 55 are copied into the two total boxes.
                    // A null value in either cell throws, and the catch shows the error.
                    int rowCont = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, rowCont - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, rowCont - 1].Value.ToString();
                }

            }
            catch (Exception en)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + en.Message + " Source : " + en.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the grid removes the row, so the row is still present throughout this
        /// handler. Setting e.Cancel keeps the row, and e.Row.Visible is set back to true each time
        /// it is cancelled.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                #region Existing Line

                // While an existing record is being edited (Flag "E"), no row may be deleted at
                // all.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                #endregion

                #region Current Line

                // The row checked is the row being deleted, e.Row. Only item rows ("I" in
                // column 10) may be deleted. Every other row, including the summary rows, is kept.
                int si = e.Row.Index;
                string strFlag = "";
                // A null column 10 on that row throws here, and the delete goes ahead with
                // only an error message.
                if (dataGridView1[10, si].Value.ToString() == "I")
                {
                    strFlag = "T";
                }
                #endregion

                if (strFlag == "T")
                {
                    // Logs the formatted value of the grid's current cell, then asks the user to
                    // confirm. A "No" answer cancels the deletion through e.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());

                    Delete_RowFrom_ItemGridView(sender, e);

                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // Recalculates with the row still in the grid, whichever answer was given. The
                // recalculation after the row is actually gone happens in
                // dataGridView1_UserDeletedRow.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,"");

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception en)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + en.Message + " Source : " + en.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm a row deletion and reports the answer through the cancel event
        /// arguments. On Yes the row is left to be removed, and the grid is recalculated only while
        /// blnGridChanged is true. On No the deletion is cancelled and the row kept visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {


                // A YesNo box returns only Yes or No, so the two cases below cover every answer.
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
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
            catch (Exception en)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + en.Message + " Source : " + en.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Numbers item rows in column 0 by their row index, not by a running count. Rows other
        /// than item rows keep their column 0 as it was. Item rows at indexes 0, 1 and 3 get 0, 1
        /// and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long rcount = dataGridView1.Rows.Count;
                for (int i = 0; i < rcount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception en)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + en.Message + " Source : " + en.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the row has left the grid. It recalculates totals without the deleted row and
        /// then renumbers the remaining item rows, so the numbers match their new positions.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked,"");

                Fill_SequenceNo();
            }
            catch (Exception en)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + en.Message + " Source : " + en.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion DataGridEvents

        #region Form Events....

        /// <summary>
        /// This runs every time the form is activated, not only on first show. The set-up below
        /// (columns, cleared controls, focus and choices) runs on the first activation only, so
        /// switching back to this form keeps the entry in progress.
        /// </summary>
        private void frmGPurchaseZENVATECNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // The start line is logged on every activation, but the end line only on the
                // first, because later activations return before reaching it.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (!blnFirstActivation)
                {
                    return;
                }
                blnFirstActivation = false;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Pressing Esc on the form clicks btnCancel.
                CancelButton = btnCancel;

                // Grid columns are added before Clear_Controls runs, so clearing works on a grid
                // that already has its columns.
                AddColumns();

                Clear_Controls();

                // Only an empty sales account list has an effect, a prompt to create the account.
                // With one or more entries nothing happens here.
                if (cmbSales.Items.Count == 1)
                {
                }
                else if (cmbSales.Items.Count > 1)
                {

                }
                else if (cmbSales.Items.Count == 0)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                }

                // The customer box gets focus once set-up is done, so entry starts from it.
                alstcustomerNew.Focus();



                // The piece and total boxes are kept enabled and editable, and shown in bold
                // maroon Calibri 10, with the total right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;


                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // The list is cleared before the two choices are added, and "Rate" is selected as
                // the default.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception en)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + en.Message + " Source : " + en.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Every key typed into txtPcs is passed with the box to KeyPressValidation, which can act
        /// on the key through e.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception en)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + en.Message + " Source : " + en.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same check as for pieces, applied to the rate box.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception en)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + en.Message + " Source : " + en.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal pick list of keyword group 12 next to txtTransport and puts the chosen
        /// item's text into that box. Each keyword becomes an item with its key value as text and
        /// its group number, cast to long, as the value.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem sitem;
                MDI.frmList objnew = new MDI.frmList();
                objnew.strKeyCode = "Transport";
                objnew.Text = "Transport";
                objnew.intKeyNo = 12;

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> values = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    values.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue,(long) lstKeyword[i].GrpNo__Z_GrpNo));
                }
                objnew.Myitems = values;

                // The list opens 20 pixels right of the text box at its vertical position, sized
                // 320 × 350. These coordinates are the box's Location, which is relative to its
                // parent container.
                objnew.X_Axis = this.txtTransport.Location.X + 20;
                objnew.Y_Axis = this.txtTransport.Location.Y;
                objnew.W_Width = 320;
                objnew.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has made a choice or closed the list.
                objnew.ShowDialog();
                sitem = objnew.SelItem;
                this.txtTransport.Text = sitem.Text;
            }
            catch (Exception en)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + en.Message + " Source : " + en.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same pick list as for transport, but built from keyword group 11 for txtDeliveryAt.
        /// Unlike the transport list, it sets no window title.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem sitem;
                MDI.frmList objnew = new MDI.frmList();
                objnew.strKeyCode = "DeliveryAt";
                objnew.intKeyNo = 11;

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> values = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    values.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, (long)lstKeyword[i].GrpNo__Z_GrpNo));
                }
                objnew.Myitems = values;

                objnew.X_Axis = this.txtDeliveryAt.Location.X + 20;
                objnew.Y_Axis = this.txtDeliveryAt.Location.Y;
                objnew.W_Width = 320;
                objnew.H_Height = 350;
                objnew.ShowDialog();
                sitem = objnew.SelItem;
                this.txtDeliveryAt.Text = sitem.Text;
            }
            catch (Exception en)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + en.Message + " Source : " + en.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects all text when the pieces box gets focus, so typing replaces the old value
        /// instead of adding to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtPcs.SelectAll();
            }
            catch (Exception en)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + en.Message + " Source : " + en.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
