/*
 * Fills and recalculates the purchase entry grid of frmGPurchaseDressNew and handles its editing,
 * deletion and lookup events. Item rows are those whose column 10 holds "I". For those rows,
 * Calculate derives a pre-tax rate from the tax-inclusive value in column 13 and writes CGST,
 * SGST, IGST and totals back into the row. The last 33 rows of the grid form a footer of charges,
 * taxes and running totals that FillSetChargesAndTotalNew loads from ObjOrder. The shared flag
 * blnGridChanged gates recalculation: Calculate clears it while writing cells, so
 * dataGridView1_CellValueChanged skips AmiGridView.PurchaseGridCalculate_GST for those writes. A
 * user deletion passes through dataGridView1_UserDeletingRow, then Delete_RowFrom_ItemGridView for
 * confirmation, and finally dataGridView1_UserDeletedRow, which recalculates, renumbers and calls
 * Set_Category once the row is gone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;
using System.Reflection;
using ABM6_Challan;
using ABM_6.MDI;
using LorraTor;
using ABM6_Reference;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressNew : Form
    {
        #region METHODS

        /// <summary>
        /// Copies the saved charges, taxes and totals from ObjOrder into the grid footer,
        /// addressing each row by its distance from the end of the grid. The 33 rows from
        /// Rows.Count - 33 to Rows.Count - 1 run as: total 1, charges 1–5, total 2, taxes 1–5,
        /// total 3, charges 6–10, total 4, taxes 6–10, total 5, charges 11–15, total 6, round-off
        /// and bill amount. With 40 rows, total 1 lands on row 7 and the bill amount on row 39. The
        /// grid must have at least 33 rows. There is no try block, so an out-of-range index or a
        /// null ObjOrder value reaching ToString propagates to the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Rows.Count - 33 is the first footer row. Like every total row below, only its amount
            // column 35 is filled and its description column 3 is left as it is.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // The percentage is not written here directly. ReversSetChargesPerc receives the
            // target row index and the stored percent, so how the percent cell is filled is
            // decided there.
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

            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // Taxes 1–5 follow total 2 in rows Rows.Count - 26 to Rows.Count - 22. They use the
            // same description, percent and amount pattern as the charge rows.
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

            // The last three rows hold total 6, the round-off and the final bill amount, in that
            // order. dataGridView1_CellValueChanged later fills txtP and txtTotal from the very
            // last grid row.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        }

        /// <summary>
        /// Recomputes GST for one item row from its tax-inclusive rate; rows whose column 10 is
        /// null or not "I" are left untouched. The rate in column 13 is divided by one plus the sum
        /// of the CGST, SGST and IGST percents (columns 46, 48, 50) to get the pre-tax rate. That
        /// rate times the quantity in column 28 gives the base amount. Example: rate 118 with CGST
        /// 9, SGST 9 and IGST 0 gives 118 / 1.18 = 100. With quantity 3, the base is 300, CGST and
        /// SGST are 27 each, GST is 54 and the total is 354.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null)
                {
                    if (dataGridView1[10, rowindex].Value.ToString() == "I")
                    {
                        // Cleared before any cell is written, because each Value assignment below
                        // raises CellValueChanged. With the flag false,
                        // dataGridView1_CellValueChanged does not start the grid-wide
                        // recalculation for these writes.
                        blnGridChanged = false;


                        double Qty = 0;
                        double Amt = 0;
                        double share = 0;
                        double Cgst = 0;
                        double Sgst = 0;
                        double Igst = 0;
                        double Qtytotal = 0;
                        double GSTTotal = 0;
                        double GrossAmt = 0;

                        if (dataGridView1[28, rowindex].Value != null)
                        {
                            if (dataGridView1[28, rowindex].Value.ToString() != "")
                            {
                                // A null or empty quantity leaves Qty at 0. A parsed zero is
                                // replaced by "1" in the cell, but the local Qty is not updated
                                // for the rest of this pass.
                                Qty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                                if (Qty == 0)
                                {
                                    dataGridView1[28, rowindex].Value = "1";
                                }
                            }
                        }
                        double Qty1 = 0;
                        double ActualAmt = 0;
                        double CgstPer = 0; double SgstPer = 0; double IgstPer = 0;
                        double TotalPerDivide = 0;
                        double CgstPerDivide = 0, SgstPerDivide = 0, IgstPerDivide = 0;

                        // Column 13 holds the rate including tax. A missing value leaves Qty1 at
                        // 0, and so every amount derived from it is 0.
                        if (dataGridView1[13, rowindex].Value != null)
                            if (dataGridView1[13, rowindex].Value.ToString() != "")
                            {
                                Qty1 = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                            }

                        if (dataGridView1[46, rowindex].Value != null)
                            if (dataGridView1[46, rowindex].Value.ToString() != "")
                            {
                                CgstPer = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                            }

                        if (dataGridView1[48, rowindex].Value != null)
                            if (dataGridView1[48, rowindex].Value.ToString() != "")
                            {
                                SgstPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                            }

                        if (dataGridView1[50, rowindex].Value != null)
                            if (dataGridView1[50, rowindex].Value.ToString() != "")
                            {
                                IgstPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                            }

                        // The percents become fractions, and adding 1 gives the multiplier that
                        // turns a pre-tax rate into the inclusive one; for example, 9, 9 and 0
                        // give 1.18.
                        CgstPerDivide = CgstPer / 100;
                        SgstPerDivide = SgstPer / 100;
                        IgstPerDivide = IgstPer / 100;
                        TotalPerDivide = CgstPerDivide + SgstPerDivide + IgstPerDivide + 1;

                        // Dividing by that multiplier backs the tax out of the inclusive rate.
                        // With all three percents at 0 the divisor is 1 and ActualAmt equals Qty1.
                        ActualAmt = Qty1 / TotalPerDivide;

                        // Column 34 shows the pre-tax rate rounded to two places, with midpoints
                        // rounded away from zero (0.125 becomes 0.13). The base amount on the next
                        // line uses the unrounded ActualAmt, so it can differ by 0.01 from
                        // quantity times the displayed rate.
                        dataGridView1[34, rowindex].Value = Math.Round(ActualAmt, 2, MidpointRounding.AwayFromZero).ToString();
                        // value basic amount
                        Amt = Math.Round(Qty * ActualAmt, 2, MidpointRounding.AwayFromZero);

                        // Value align parsantage
                        if (dataGridView1[46, rowindex].Value != null)
                        {
                            if (dataGridView1[46, rowindex].Value.ToString() != "")
                            {
                                // share re-reads the CGST percent from column 46, the same value
                                // already held in CgstPer.
                                share = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                            }
                        }
                        // calculation of gst
                        Cgst = Amt * share / 100;
                        // Each tax is rounded on its own before they are summed, so the GST
                        // written to column 52 is the sum of the three rounded amounts.
                        Cgst = Math.Round(Cgst, 2, MidpointRounding.AwayFromZero);

                        // Columns 47, 49 and 51 take the CGST, SGST and IGST amounts, each beside
                        // its percent column 46, 48 or 50.
                        dataGridView1[47, rowindex].Value = Cgst.ToString();
                        // value align parsantage
                        if (dataGridView1[48, rowindex].Value != null)
                        {
                            if (dataGridView1[48, rowindex].Value.ToString() != "")
                            {
                                // Qtytotal receives the SGST percent from column 48, the same
                                // value held in SgstPer.
                                Qtytotal = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                            }
                        }
                        Sgst = Amt * Qtytotal / 100;
                        Sgst = Math.Round(Sgst, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[49, rowindex].Value = Sgst.ToString();
                        // value align parsantage
                        if (dataGridView1[50, rowindex].Value != null)
                        {
                            if (dataGridView1[50, rowindex].Value.ToString() != "")
                            {
                                // GrossAmt receives the IGST percent from column 50, the same
                                // value held in IgstPer.
                                GrossAmt = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                            }
                        }
                        Igst = Amt * GrossAmt / 100;
                        Igst = Math.Round(Igst, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[51, rowindex].Value = Igst.ToString();
                        //calculation of gst value
                        double GSTAmt1 = Math.Round(Cgst + Sgst + Igst, 2, MidpointRounding.AwayFromZero);
                        // Column 55 receives the base amount plus GST.
                        // dataGridView1_CellValueChanged copies column 55 of the last grid row
                        // into txtTotal.
                        GSTTotal = Math.Round(Amt + GSTAmt1, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[52, rowindex].Value = GSTAmt1.ToString();
                        dataGridView1[55, rowindex].Value = GSTTotal.ToString();
                        // Reached only when every step above succeeded, after the last cell write
                        // of this row.
                        blnGridChanged = true;
                    }
                }
            }
            catch (Exception) { }

        }
        #endregion

        #region Events

        /// <summary>
        /// Runs the grid-wide recalculation after a cell value changes, but skips it entirely while
        /// blnGridChanged is false. The bale count from txtNoOfBales is first handed to
        /// AmiGridView.BaleNo. Then AmiGridView.PurchaseGridCalculate_GST receives the grid
        /// together with the registration type text, the reverse-charge checkbox state and
        /// TDSRoundOffFlag. Finally txtP and txtTotal are refreshed from columns 28 and 55 of the
        /// last row.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    if (txtNoOfBales.Text != null)
                        if (txtNoOfBales.Text.ToString() != "")
                        {
                            // int.Parse throws on text such as "2a" or "1.5". The catch below then
                            // shows and logs the error, and the recalculation is skipped for this
                            // change.
                            AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                        }
                    // The grid is passed by ref, so the called routine can replace the
                    // dataGridView1 reference as well as change its cells.
                    AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);

                    int rowIndex = dataGridView1.Rows.Count;
                    // A null value in either last-row cell makes ToString throw, and the error
                    // goes to the same catch.
                    txtP.Text = dataGridView1[28, rowIndex - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, rowIndex - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // Errors are both shown in a message box and written to the exception log,
                // prefixed with the form name and the current method name.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Decides whether a user-initiated row deletion may proceed; the row is still in the grid
        /// while this event runs. Deletion is refused while Flag is "E", and for any row whose
        /// column 10 is not "I", so only item rows can be removed. Every refusal sets e.Cancel and
        /// sets e.Row.Visible back to true. Item rows go on to Delete_RowFrom_ItemGridView for
        /// confirmation, and the grid is then recalculated.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    // Rows cannot be deleted while Flag is "E"; the user is told to add the record
                    // first.
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int i;
                // The row type is read from the row being deleted, e.Row.
                i = e.Row.Index;
                string blntype = "";

                if (dataGridView1[10, i].Value.ToString() == "I")
                {
                    blntype = "T";
                }

                if (blntype == "T")
                {
                    // The logged item name comes from dataGridView1.CurrentCell, which is the
                    // focused cell.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // This recalculation runs whether the user answered Yes or No, and while the row
                // is still present. dataGridView1_UserDeletedRow recalculates again after the row
                // is actually removed.
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Asks the user to confirm removal of an item row. Yes lets the deletion go ahead and,
        /// when blnGridChanged is true, recalculates the grid. No cancels the deletion through
        /// e.Cancel and keeps the row visible. It depends on the event args of a live
        /// UserDeletingRow event, since only that event can still be cancelled.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        if (blnGridChanged)
                        {
                            AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Writes each item row's own zero-based grid index into column 0 and leaves other rows
        /// untouched. The numbers therefore follow row positions and can have gaps; for example,
        /// items on rows 0, 1 and 3 get 0, 1 and 3. A null in column 10 of any row makes ToString
        /// throw and stops the loop at that row. Later rows stay unnumbered, and the error is shown
        /// and logged.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long len = dataGridView1.Rows.Count;

                for (int i = 0; i < len; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                        dataGridView1[0, i].Value = i;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fires after the row has left the grid, so the recalculation, Fill_SequenceNo and
        /// Set_Category all work on the reduced row set. Fill_SequenceNo must run after the removal
        /// for the written indices to match the remaining rows.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, TDSRoundOffFlag);
                Fill_SequenceNo();
                Set_Category();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Prepares the form each time it is activated. It applies the theme and user rights, makes
        /// btnCancel the button triggered by Escape, rebuilds columns through AddColumns and resets
        /// inputs through Clear_Controls. Activated fires whenever the form regains focus, so these
        /// resets run again on each return to the form, not only on first display.
        /// </summary>
        private void frmGPurchaseDressNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                
                AddColumns();
                Clear_Controls();
                // An empty cmbSales list only produces a warning; setup continues and the form
                // stays open.
                if (this.cmbSales.Items.Count == 0)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                }
                this.alstcustomerNew.Focus();
                // txtTotal and txtP are made editable and shown in bold maroon Calibri 10, with
                // the total right-aligned. dataGridView1_CellValueChanged overwrites both after
                // each recalculation.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = Color.Maroon;

                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;
                this.txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;

                // cmbComm is cleared and refilled with Rate and Qty on every activation, so its
                // items never accumulate, and Rate is selected.
                this.cmbComm.Items.Clear();
                this.cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();

                // The godown label and combo are shown only when the global ShowGodown setting is
                // exactly "T"; any other value hides them.
                if (Program.oGlobal.ShowGodown == "T")
                {
                    lblGodown.Visible = true;
                    cmbGoDown.Visible = true;
                }
                else
                {
                    lblGodown.Visible = false;
                    cmbGoDown.Visible = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Key filtering for txtPcs is delegated to KeyPressValidation, which receives the text box
        /// by reference along with the key event.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Same delegation as txtPcs_KeyPress, applied to txtRate.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Lets the user pick a transport entry from keyword group 12; the number 12 is passed both
        /// to FillList and to frmList as intKeyNo. Each Keyword's value and group number become an
        /// AmisysItem. frmList is shown modally at txtTransport's location shifted 20 pixels right,
        /// with a 320 by 350 size. The chosen item's text then replaces txtTransport.Text.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;

                var FrmList = new frmList { strKeyCode = "Transport", Text = "Transport", intKeyNo = 12L };

                var lstkeyword = new List<Keyword>();

                lstkeyword = Program.ObjKeywordDL.FillList(12);
                var myitem = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    myitem.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                FrmList.Myitems = myitem;
                FrmList.X_Axis = txtTransport.Location.X + 20;
                FrmList.Y_Axis = txtTransport.Location.Y;
                FrmList.W_Width = 320;
                FrmList.H_Height = 350;
                FrmList.ShowDialog();
                // SelItem is read only after the modal dialog closes. If it is null, reading .Text
                // throws, and the catch shows and logs the error while txtTransport keeps its
                // text.
                SelItem = FrmList.SelItem;
                this.txtTransport.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same picker flow as btnTransport_Click, but over keyword group 11 and filling
        /// txtDeliveryAt. No Text caption is set on this frmList.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;

                var FrmList = new frmList { strKeyCode = "DeliveryAt", intKeyNo = 11L };
                var lstkeyword = new List<Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(11);
                var myitem = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    myitem.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                FrmList.Myitems = myitem;
                FrmList.X_Axis = txtDeliveryAt.Location.X + 20;
                FrmList.Y_Axis = txtDeliveryAt.Location.Y;
                FrmList.W_Width = 320;
                FrmList.H_Height = 350;
                FrmList.ShowDialog();
                SelItem = FrmList.SelItem;
                this.txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
