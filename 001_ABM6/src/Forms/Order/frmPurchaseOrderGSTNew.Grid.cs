/*
 * Shows a purchase order's item rows, charges, taxes and totals in dataGridView1, and keeps them
 * recalculated as cells change and rows are deleted. FillSetChargesAndTotalNew copies the order
 * object's stored charges, taxes and totals into the grid's last 33 rows. Calculate works out one
 * item row from its tax-inclusive amount and three percentages. The grid events call
 * Weldano.AmiGridView.PurchaseGridCalculate_GST over the whole grid and copy the last row's
 * figures into txtP and txtTotal. The blnGridChanged flag stops those events from recalculating
 * while code is writing cells, and the activation handler builds the columns only on the first
 * activation.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using System.Collections.Generic;

using Weldano;
using IxveRix.Defination;
using ABM_6.MDI;
using System.Drawing;
using System.Data.SqlClient;
namespace ABM_6.Forms.Order
{
    public partial class frmPurchaseOrderGSTNew : Form
    {
        #region FillSetChargesAndTotal
        /// <summary>
        /// Fills the fixed footer block, counted back from the end of the grid, so the grid must
        /// have at least 33 rows or the negative row index throws. From Rows.Count - 33 down to the
        /// last row the layout is: total 1, charges 1 to 5, total 2, taxes 1 to 5, total 3, charges
        /// 6 to 10, total 4, taxes 6 to 10, total 5, charges 11 to 15, total 6, round off, bill
        /// amount. Column 3 takes each description and column 35 each amount.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            //------------------- Total  + Charges -------------
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            //----01
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // The percentage goes through ReversSetChargesPerc with the row index, not straight
            // into a cell, so the row's percentage columns are set the way that helper decides.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            //----02
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            //----03
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            //----04
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            //----05
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();


            //---- Total  + tax
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            //----01
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            // Tax rows use the same helper as charge rows, so tax and charge percentages reach the
            // grid the same way.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            //----02
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            //----03
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            //----04
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            //----05
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();


            //---- Total  + charges

            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            //----06
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            // Charges 6 to 10 start a second block after total 3, so their row offsets run on from
            // the tax block above without a gap.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();


            //----07
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            //----08
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            //----09
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            //----10
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();


            //---- Total  + tax
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();


            //----06
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            // Taxes 6 to 10 fill offsets 14 to 10, between total 4 at offset 15 and total 5 at
            // offset 9.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            //----07
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            //----08
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            //----09
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            //----10
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            //---- Total  + tax

            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            //----11
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            // Charges 11 to 15 are the last adjustable rows, between total 5 and the fixed closing
            // rows.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            //----12
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            //----13
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            //----14
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            //----15
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            //---- Total  +  Round Off  + Bill Amt

            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            // The last three rows hold only amounts in column 35, with no description or
            // percentage: total 6, round off and the final bill amount.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        }
        #endregion
        #region Calculate
        /// <summary>
        /// Recomputes a single row from its tax-inclusive amount and writes the basic rate, the
        /// three tax amounts, the total tax and the line total back into the row.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                // Only rows whose column 10 holds "I" are calculated; other rows, such as the
                // charge and total rows, are left untouched.
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    // Cleared while this method writes cells, so each write does not make
                    // CellValueChanged run the full grid calculation; it is set true again at the
                    // end.
                    blnGridChanged = false;

                    double dblPcs = 0;
                    double dblAmt = 0;
                    double dblTaxAmtOnBasicL = 0;
                    double dblTaxAmtOnBasicLC = 0;
                    double dblTaxAmtOnBasicLS = 0;
                    double totalAmt = 0;

                    // An empty or null quantity leaves dblPcs at 0, so the line amount, taxes and
                    // total all come out as 0.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        dblPcs = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        if (dblPcs == 0)
                        {
                            dataGridView1[28, rowindex].Value = "1";
                        }
                    }

                    double dblAmount;
                    double dblPer1;
                    double dblPer2;
                    double dblPer3;
                    double dblBasicRate;

                    dblAmount = 0;
                    dblPer1 = 0;
                    dblPer2 = 0;
                    dblPer3 = 0;
                    dblBasicRate = 0;
                    // Columns 13, 46, 48 and 50 are read with the same null-or-empty check, so a
                    // missing value counts as 0.
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        dblAmount = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        dblPer1 = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        dblPer2 = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        dblPer3 = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    // Treats column 13 as a price that already includes all three rates and strips
                    // them out. For example, 118 with rates 9, 9 and 0 gives 118 / 1.18 = 100.
                    double dbl1 = (dblPer1 / 100);
                    double dbl2 = (dblPer2 / 100);
                    double dbl3 = (dblPer3 / 100);
                    double dbl4 = (dbl1 + dbl2 + dbl3 + 1);
                    dblBasicRate = (dblAmount / dbl4);
                    // The basic rate is written to column 34 rounded to 2 places, away from zero,
                    // but the unrounded value is used for the line amount.
                    dataGridView1[34, rowindex].Value = Math.Round(dblBasicRate, 2, MidpointRounding.AwayFromZero).ToString();
                    // The line amount is quantity times basic rate, rounded to 2 places. Taking 2
                    // pieces at the rate of 100 above gives 200.
                    dblAmt = Math.Round((dblPcs * dblBasicRate), 2, MidpointRounding.AwayFromZero);

                    //tax on basic Amt 01
                    double dblDis = 0;
                    // Column 46 is read again here as the rate for the first tax; it holds the
                    // same value as dblPer1.
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        dblDis = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    // Each tax is rounded to 2 places on its own before the taxes are added. With
                    // 200 at 9%, the first tax is 18.00 and goes to column 47.
                    dblTaxAmtOnBasicL = ((dblAmt * dblDis) / 100);
                    dblTaxAmtOnBasicL = Math.Round(dblTaxAmtOnBasicL, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[47, rowindex].Value = dblTaxAmtOnBasicL.ToString();

                    //tax on basic Amt 02
                    double dblVat = 0;
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        dblVat = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    // The second tax uses column 48, and its amount goes to column 49. With 200 at
                    // 9% this is 18.00.
                    dblTaxAmtOnBasicLC = (dblAmt * dblVat) / 100;
                    dblTaxAmtOnBasicLC = Math.Round(dblTaxAmtOnBasicLC, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[49, rowindex].Value = dblTaxAmtOnBasicLC.ToString();

                    //tax on basic Amt 03
                    double dblCST = 0;
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        dblCST = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    // The third tax uses the rate read from column 50. With a rate of 0 it is 0.
                    dblTaxAmtOnBasicLS = (dblAmt * dblCST) / 100;
                    dblTaxAmtOnBasicLS = Math.Round(dblTaxAmtOnBasicLS, 2, MidpointRounding.AwayFromZero);


                    dataGridView1[50, rowindex].Value = dblTaxAmtOnBasicLS.ToString();

                    // The three rounded taxes are added and rounded again. In the example, 18 + 18
                    // + 0 = 36 goes to column 52, and 200 + 36 = 236 goes to column 55.
                    double dblTotTax = dblTaxAmtOnBasicL + dblTaxAmtOnBasicLC + dblTaxAmtOnBasicLS;
                    dblTotTax = Math.Round(dblTotTax, 2, MidpointRounding.AwayFromZero);
                    totalAmt = dblAmt + dblTotTax;
                    totalAmt = Math.Round(totalAmt, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[52, rowindex].Value = dblTotTax.ToString();
                    dataGridView1[55, rowindex].Value = totalAmt.ToString();
                    blnGridChanged = true;
                }
            }
            catch (Exception ex)
            {
            }
        }

        #endregion
        #region events
        /// <summary>
        /// Each edit, while blnGridChanged is true, reruns the GST calculation over the whole grid.
        /// The calculation uses the registration text and the reverse-charge flag, and the figures
        /// are then copied to the text boxes.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The empty last argument and the two form settings are passed on each call,
                    // so a change to either control only appears after the next grid edit or
                    // deletion.
                    Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                    int rowsCount;
                    rowsCount = dataGridView1.Rows.Count;
                    // Reads the last grid row, the bill amount row in the footer layout, for the
                    // quantity and total text boxes. A null value there throws and is reported by
                    // the catch.
                    txtP.Text = dataGridView1[28, rowsCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, rowsCount - 1].Value.ToString();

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
        /// Guards user deletion: it is refused while Flag is "E", it is refused for any row whose
        /// DataFlg is not "I", and for item rows it is left to the confirmation dialog.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Starts the Start/End log pair. The End line is not written when the deletion is
                // refused and the method returns early.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                //not allowed deletion when uses in edit
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                //deletion allowed only for item rows
                int intRowIndex = 0;
                // The row checked is the row being deleted, e.Row.
                intRowIndex = e.Row.Index;
                string Delete_Flag = "";
                // A null DataFlg value throws here, so the catch shows and logs the error, and the
                // deletion is not cancelled.
                if (dataGridView1[(int)Weldano.VelneRio.Enum.PurchaseGrid_GST.DataFlg, intRowIndex].Value.ToString() == "I")
                {
                    Delete_Flag = "T";
                }

                if (Delete_Flag == "T")
                {
                    // Logs the text of the current cell, which is the cell that has focus.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());

                    // The confirmation dialog can set e.Cancel, and the row stays in the grid when
                    // the user answers No.
                    Delete_RowFrom_ItemGridView(sender, e);


                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // Runs while the row is still in the grid, since the actual removal happens after
                // this event; UserDeletedRow recalculates again once the row is gone.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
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
        /// Asks the user to confirm a row deletion. On Yes it recalculates the grid, but only if
        /// blnGridChanged is true; on No it cancels the deletion.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Skipping the calculation when blnGridChanged is false follows the same
                        // rule as CellValueChanged: while code is writing cells, no recalculation
                        // runs.
                        if (blnGridChanged == true)
                        {
                            Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Numbers item rows by their grid position. Because non-item rows still take up an index,
        /// the numbers have gaps. For example, item rows at 0, 1 and 3 with a charge row at 2 get
        /// 0, 1 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long rowCount = dataGridView1.Rows.Count;
                for (int intRow = 0; intRow < rowCount; intRow++)
                {
                    // A row whose DataFlg is null throws here. The catch reports it and leaves the
                    // rows after it unnumbered.
                    if (dataGridView1[(int)Weldano.VelneRio.Enum.PurchaseGrid_GST.DataFlg, intRow].Value.ToString() == "I")
                    {
                        dataGridView1[(int)Weldano.VelneRio.Enum.PurchaseGrid_GST.SeqNo, intRow].Value = intRow;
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
        /// Runs after the row is removed, so both the totals and the sequence numbers are worked
        /// out on the rows that remain; the recalculation runs before the renumbering.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region frmPurchaseOrderNewGST_Activated
        /// <summary>
        /// Set on the first activation so that later activations only write the start log.
        /// </summary>
        private bool blnFirstActivated = false;

        /// <summary>
        /// Activated fires each time the form regains focus; the set-up after the start log runs
        /// on the first activation only, so unsaved entry is kept when the user switches back.
        /// </summary>
        private void frmPurchaseOrderGSTNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // Written on every activation, before the first-time check, so the form log
                // records each return to the form while the End line below is written only once.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                if (blnFirstActivated) return;
                blnFirstActivated = true;
                // Theme and user rights are applied before AddColumns and Clear_Controls, and the
                // grid columns must exist before Clear_Controls and any code that indexes them by
                // number.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                alstcustomerNew.Focus();
                // The two summary boxes are made editable and styled in maroon, bold 10 pt
                // Calibri. Their text comes from CellValueChanged, which copies the last row's
                // columns 28 and 55 into them.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold); ;

                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Key checks for the quantity box are handed to KeyPressValidation, which gets the box by
        /// reference and the key event so it can accept or refuse the key.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The rate box uses the same KeyPressValidation as the quantity box.
        /// </summary>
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
        #region button events
        /// <summary>
        /// Shows keyword group 12 in a modal frmList next to txtTransport and puts the chosen
        /// item's text into the box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;

                frmList fr = new frmList();

                fr.strKeyCode = "Transport";
                fr.Text = "Transport";
                // The group number is set on the list form and also used to load the keywords, so
                // the two numbers must stay the same.
                fr.intKeyNo = 12;

                List<ABM6_Item.Keyword> objKeyword = new List<ABM6_Item.Keyword>();
                objKeyword = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> myItems = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem built from its value and its group number.
                for (int i = 0; i < objKeyword.Count; i++)
                {
                    myItems.Add(new AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
                }

                fr.Myitems = myItems;
                // The popup's position comes from the text box's Location, which is relative to
                // the box's parent container, plus 20 on the X axis; its size is fixed at 320 by
                // 350.
                fr.X_Axis = txtTransport.Location.X + 20;
                fr.Y_Axis = txtTransport.Location.Y;
                fr.W_Width = 320;
                fr.H_Height = 350;
                fr.ShowDialog();

                // Read after ShowDialog returns. If there is no selection to read, the exception
                // is shown and logged, and the box keeps its text.
                SelItem = fr.SelItem;
                txtTransport.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shows keyword group 11 in the same kind of modal list next to txtDeliveryAt; unlike the
        /// transport list, it sets no window title.
        /// </summary>
        void btnDeliveryAt_Click(object sender, System.EventArgs e)
        {


            try
            {
                AmisysItem SelItem;

                frmList fr = new frmList();

                fr.strKeyCode = "DeliveryAt";
                fr.intKeyNo = 11;

                List<ABM6_Item.Keyword> objKeyword = new List<ABM6_Item.Keyword>();
                objKeyword = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> myItems = new List<AmisysItem>();

                for (int i = 0; i < objKeyword.Count; i++)
                {
                    myItems.Add(new AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
                }

                fr.Myitems = myItems;

                fr.X_Axis = txtDeliveryAt.Location.X + 20;
                fr.Y_Axis = txtDeliveryAt.Location.Y;
                fr.W_Width = 320;
                fr.H_Height = 350;
                fr.ShowDialog();

                SelItem = fr.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region txtPcs_Enter
        /// <summary>
        /// Selects the whole quantity text on entry so that typing replaces the old value.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region txtRate_Enter
        /// <summary>
        /// Selects the whole rate text on entry so that typing replaces the old value.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
