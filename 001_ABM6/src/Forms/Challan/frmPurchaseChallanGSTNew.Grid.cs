/*
 * Fills and recalculates the GST purchase challan grid, where column 10 marks item rows with "I"
 * and the last 33 rows form a fixed footer of charges, taxes, subtotals, round-off and bill
 * amount. The blnGridChanged flag is shared by several handlers: Calculate clears it while writing
 * a row's derived cells, so dataGridView1_CellValueChanged does not start a full
 * AmiGridView.PurchaseGridCalculate_GST pass for each of those writes. Deleting a row goes through
 * three steps. dataGridView1_UserDeletingRow admits only item rows and only outside edit mode.
 * Delete_RowFrom_ItemGridView asks the user to confirm. dataGridView1_UserDeletedRow recomputes
 * the totals and renumbers the rows. The rest of the file sets up the form on activation, handles
 * text box focus and key presses, and opens pick-lists for the transport and delivery fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan.Defination;
using ABM6_Item;
using ABM_6.MDI;

namespace ABM_6.Forms.Challan
{
    public partial class frmPurchaseChallanGSTNew : Form
    {
        /// <summary>
        /// Copies the saved order's footer values into the last 33 grid rows, counted back from
        /// Rows.Count. Column 3 holds each description and column 35 each amount. The layout runs
        /// TotalAmt01, Charges01–05, TotalAmt02, Tax01–05, TotalAmt03, Charges06–10, TotalAmt04,
        /// Tax06–10, TotalAmt05, Charges11–15, TotalAmt06, RoundOff and BillAmt. The grid must
        /// already contain at least 33 rows, or the first negative index throws.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            
                // Row Count-33 is the first footer row and gets only an amount, with no
                // description or percentage. The same holds for every TotalAmtNN row below.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge or tax row is written in the same order: description, then
                // percentage through ReversSetChargesPerc, then amount. The row index is passed so
                // that helper targets the same footer row.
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
                // Subtotal rows sit between each group of five: Count-27 here, then -21, -15, -9
                // and -3.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
                // This description comes from the property named Tax03Des__IM_Tax03Desc, whose
                // spelling differs from its siblings.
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
                // The tax 06–10 descriptions are read from properties that start with a lower-case
                // "tax", unlike the percentage and amount properties next to them.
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
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
                // The last two rows hold the round-off and the final bill amount.
                // dataGridView1_CellValueChanged reads the last row (Count-1) to fill txtP and
                // txtTotal.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        /// <summary>
        /// Recomputes the derived cells of a single item row from its inclusive rate and GST
        /// percentages. The exclusive rate goes to column 34, the CGST, SGST and IGST amounts to
        /// columns 47, 49 and 51, the total GST to column 52, and the amount including GST to
        /// column 55. Rows that are not items are left untouched.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                // Only rows marked "I" in column 10 are items. Footer and other rows fail this
                // test, and the method does nothing for them.
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    blnGridChanged = false;
                    double txtPcs_Cal = 0;
                    double Cal_Amt = 0;
                    double Cal_CGST_AMT = 0;
                    double Cal_SGST_AMT = 0;
                    double Cal_IGST_AMT = 0;
                    double Cal_C_S_I_SUM_AMT = 0;
                    double txtExcl = 0;
                    
                    // Column 28 is the piece count. If it is empty, txtPcs_Cal stays 0 and every
                    // amount on this row works out to 0.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        txtPcs_Cal = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        if (txtPcs_Cal == 0)
                        {
                            dataGridView1[28, rowindex].Value = "1";
                        }
                    }
                    double cgst_per = 0, sgst_per = 0, igst_per = 0, cgstper_myformula = 0, sgstper_myformula = 0, igstper_myformula = 0, totalpersum = 0;

                    double txtinclusiverate_cal = 0, CGST_CAL_PER = 0, SGST_CAL_PER = 0, IGST_CAL_PER = 0;
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        txtinclusiverate_cal = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        CGST_CAL_PER = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        SGST_CAL_PER = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        IGST_CAL_PER = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    cgstper_myformula = CGST_CAL_PER / 100;
                    sgstper_myformula = SGST_CAL_PER / 100;
                    igstper_myformula = IGST_CAL_PER / 100;
                    // The divisor is 1 plus the three rates as fractions. For example, CGST 9 and
                    // SGST 9 with IGST 0 give 0.09 + 0.09 + 0 + 1 = 1.18.
                    totalpersum = cgstper_myformula + sgstper_myformula + igstper_myformula + 1;
                    // This backs the tax out of the inclusive rate. With the divisor above, an
                    // inclusive rate of 118 gives 118 / 1.18 = 100.
                    txtExcl = txtinclusiverate_cal / totalpersum;
                    // The exclusive rate shown in column 34 is rounded to two places. The amount
                    // on the next line uses the unrounded txtExcl.
                    dataGridView1[34, rowindex].Value = Math.Round(txtExcl, 2, MidpointRounding.AwayFromZero).ToString();
                    // MidpointRounding.AwayFromZero rounds exact halves upward in magnitude, for
                    // example 0.125 to 0.13 rather than the banker's 0.12. Continuing the example,
                    // 3 pieces at 100 gives 300.00.
                    Cal_Amt = Math.Round(txtPcs_Cal * txtExcl, 2, MidpointRounding.AwayFromZero);
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        cgst_per = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    // Tax amounts are taken from the rounded line amount, not from the inclusive
                    // rate. In the example, 300 × 9 / 100 = 27.00 goes to column 47.
                    Cal_CGST_AMT = Cal_Amt * cgst_per / 100;
                    Cal_CGST_AMT = Math.Round(Cal_CGST_AMT, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[47, rowindex].Value = Cal_CGST_AMT.ToString();
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        sgst_per = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    Cal_SGST_AMT = Cal_Amt * sgst_per / 100;
                    Cal_SGST_AMT = Math.Round(Cal_SGST_AMT, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[49, rowindex].Value = Cal_SGST_AMT.ToString();
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        igst_per = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    Cal_IGST_AMT = Cal_Amt * igst_per / 100;
                    Cal_IGST_AMT = Math.Round(Cal_IGST_AMT, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[51, rowindex].Value = Cal_IGST_AMT.ToString();
                    // Each component is rounded before they are added, so the total can differ by
                    // a paisa from rounding the unrounded sum. In the example, 27 + 27 + 0 =
                    // 54.00.
                    double Cal_TOTAL_GST1 = Cal_CGST_AMT + Cal_SGST_AMT + Cal_IGST_AMT;
                    Cal_TOTAL_GST1 = Math.Round(Cal_TOTAL_GST1, 2, MidpointRounding.AwayFromZero);
                    // Line amount plus GST. In the example, 300 + 54 = 354.00 goes to column 55
                    // and 54.00 goes to column 52.
                    Cal_C_S_I_SUM_AMT = Cal_Amt + Cal_TOTAL_GST1;
                    Cal_C_S_I_SUM_AMT = Math.Round(Cal_C_S_I_SUM_AMT, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[52, rowindex].Value = Cal_TOTAL_GST1.ToString();
                    dataGridView1[55, rowindex].Value = Cal_C_S_I_SUM_AMT.ToString();
                    blnGridChanged = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on every cell edit. While blnGridChanged is true, it recalculates the whole grid
        /// and mirrors the last row's columns 28 and 55 into the txtP and txtTotal boxes.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // Passes the registration type text, the reverse-charge check state and an
                    // empty string. The grid is passed by ref, so the helper works on this form's
                    // grid.
                    AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                    int Row = dataGridView1.Rows.Count;
                    // The last row is the bill amount footer row. If its column 28 or 55 has a
                    // null Value, ToString throws, and the catch shows and logs the error.
                    txtP.Text = dataGridView1[28, Row - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, Row - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides whether a row the user is deleting may go. Deletion is refused while Flag is
        /// "E", and only item rows are allowed. Setting e.Cancel keeps the row, and e.Row.Visible
        /// is set back to true so it stays on screen.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // While an edit is in progress (Flag "E"), every row deletion is blocked.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The kind is read from e.Row, the row being deleted.
                int rowindex = e.Row.Index;
                string Flg = "";
                // A null column 10 value throws here. The catch then cancels the delete and
                // reports the error.
                if (dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    Flg = "T";
                }
                if (Flg == "T")
                {
                    // The name written to the log comes from the grid's current cell, whichever
                    // column it is in.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The confirmation step may set e.Cancel itself. Either way the method
                    // continues to the recalculation below.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // This raising event fires before the row is removed, so this pass still includes
                // the row. dataGridView1_UserDeletedRow recalculates again after removal.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Asks the user to confirm a deletion. On Yes, the deletion goes ahead and totals are
        /// recalculated if blnGridChanged is true. On No, the event is cancelled and the row is
        /// shown again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                        }
                        break;
                    // Cancelling here is how the No answer stops the DataGridView from removing
                    // the row.
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's own grid index into column 0. The numbers are the row positions,
        /// so an item at index 0 gets 0 and any non-item rows between items leave gaps.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long Row = dataGridView1.Rows.Count;
                for (int i = 0; i < Row; i++)
                {
                    // A null column 10 value throws here, which stops the loop. The catch shows
                    // and logs the error, and rows after that point keep their old numbers.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region METHODS
        /// <summary>
        /// Runs after a row has actually been removed. Totals are recomputed first, then the
        /// sequence numbers are refreshed to match the new row positions.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        /// <summary>
        /// Activated fires whenever the form becomes the active window, not just the first time, so
        /// everything in this block runs again on each activation. That includes the theme, the
        /// user-rights check, adding columns and clearing the controls.
        /// </summary>
        private void frmPurchaseChallanGSTNew_Activated(object sender, EventArgs e)
        {
            try
            {
                 Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                 Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Makes the Escape key click btnCancel.
                this.CancelButton=btnCancel;
                AddColumns();
                Clear_Controls();
                alstcustomerNew.Focus();
                // txtTotal and txtP receive values from dataGridView1_CellValueChanged. Here they
                // are left editable and styled in bold maroon Calibri.
                txtTotal.Enabled = true; txtTotal.ReadOnly = false; txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true; txtP.ReadOnly = false; txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                 Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
             }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes each key press in the pieces box to KeyPressValidation, which receives the box by
        /// ref together with the event args.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal frmList picker, filled from keyword list 12, placed beside the transport
        /// text box. The chosen item's text is copied into the box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objAmi;
                frmList objFrm = new frmList();
                objFrm.strKeyCode = "Transport";
                objFrm.Text = "Transport";
                objFrm.intKeyNo = 12;

                List<Keyword> lst = new List<Keyword>();
                lst = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> LstAmisysItem = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its value and group number.
                    LstAmisysItem.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                objFrm.Myitems = LstAmisysItem;
                // The position comes from the text box's Location, which is relative to its parent
                // container, shifted 20 pixels to the right.
                objFrm.X_Axis = txtTransport.Location.X + 20;
                objFrm.Y_Axis = txtTransport.Location.Y;
                objFrm.W_Width = 320;
                objFrm.H_Height = 350;
                objFrm.ShowDialog();
                objAmi = objFrm.SelItem;
                // If SelItem is null after the dialog closes, reading Text throws, and the catch
                // shows and logs the error.
                txtTransport.Text = objAmi.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works the same way as btnTransport_Click, but uses keyword list 11 and fills
        /// txtDeliveryAt. Unlike that method, it does not set the picker's title.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objAmi;
                frmList objFrm = new frmList();
                objFrm.strKeyCode = "DeliveryAt";
                objFrm.intKeyNo = 11;
                List<Keyword> lst = new List<Keyword>();
                lst = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> LstAmisysItem = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    LstAmisysItem.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                objFrm.Myitems = LstAmisysItem;
                objFrm.X_Axis = txtDeliveryAt.Location.X + 20;
                objFrm.Y_Axis = txtDeliveryAt.Location.Y;
                objFrm.W_Width = 320;
                objFrm.H_Height = 350;
                objFrm.ShowDialog();
                objAmi = objFrm.SelItem;
                txtDeliveryAt.Text = objAmi.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all text on focus makes a typed number replace the old pieces value instead of
        /// being added to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-on-focus behaviour for the rate box, so typing replaces the previous rate.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
