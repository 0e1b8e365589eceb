/*
 * Runs the item grid of a purchase entry form. It writes the order's charge, tax and total figures
 * into a fixed block of summary rows at the bottom of dataGridView1. It backs GST out of a
 * tax-inclusive rate for a single item row. It also reacts to cell edits and row deletions by
 * rerunning AmiGridView.PurchaseGridCalculate_GST and copying the last row's figures into txtP and
 * txtTotal. The field blnGridChanged is the shared switch: Calculate clears it while writing cells
 * so its own writes skip the recalculation in dataGridView1_CellValueChanged, and the after-delete
 * handler sets it again. Column 10 = "I" marks item rows, the only rows that Calculate touches,
 * Fill_SequenceNo numbers and the delete handler lets go.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Weldano;
using ABM_6;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ABM6_Item;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmELTANODressNew : Form
    {
        /// <summary>
        /// Copies ObjOrder into the last 33 rows of dataGridView1, counted back from the end. The
        /// grid must already hold that trailing block, or a row index goes negative and throws.
        /// From the top the block is: TotalAmt01, five charges, TotalAmt02, five taxes, TotalAmt03,
        /// five charges, TotalAmt04, five taxes, TotalAmt05, five charges, TotalAmt06, round off,
        /// then bill amount. For example, with 40 rows TotalAmt01 lands in row 7 and BillAmt in row
        /// 39.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Every value is written as a string through ToString. The method has no try block, so
            // any exception here goes straight to the caller.
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 33)].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // Each charge or tax line gets the same three steps on one row: the description into
            // column 3, the percentage passed to ReversSetChargesPerc with that row index, then
            // the amount into column 35.
            dataGridView1[3, (int)(dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            // Subtotal rows receive only an amount in column 35; this method does not write their
            // description cell.
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 27)].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            dataGridView1[35, (int)(dataGridView1.Rows.Count - 21)].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            dataGridView1[35, (int)(dataGridView1.Rows.Count - 15)].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 14)].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 14)].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 13)].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 13)].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 12)].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 12)].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 11)].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 11)].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 10)].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 10)].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            dataGridView1[35, (int)(dataGridView1.Rows.Count - 9)].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, (int)(dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            this.ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            dataGridView1[35, (int)(dataGridView1.Rows.Count - 3)].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            // The two final rows take the round-off and then the bill amount.
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 2)].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, (int)(dataGridView1.Rows.Count - 1)].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        #region  CALCULATION_GRID_GST ===========================
        /// <summary>
        /// Recomputes one item row from a tax-inclusive rate. Column 13 is divided by 1 plus the
        /// summed GST fractions to give the pre-tax rate. That rate times the column 28 figure
        /// gives the taxable amount, and the tax and net totals follow from it. Rows whose column
        /// 10 is not "I" are left untouched. Any exception, such as non-numeric text in a cell, is
        /// swallowed by the empty catch.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                //'Initialise Variables
                if (this.dataGridView1[10, rowindex].Value != null && this.dataGridView1[10, rowindex].Value.ToString() == "I") //'10 is ColumnIndex of 'PartType'  
                {
                    // Each cell write below raises CellValueChanged, and clearing the flag keeps
                    // those writes from starting the grid-wide recalculation.
                    this.blnGridChanged = false;
                    double Value = 0;

                    double NetValue = 0;

                    //'TAKE   VALUE from  GRID
                    if (this.dataGridView1[28, rowindex].Value != null && this.dataGridView1[28, rowindex].Value.ToString() != "") //'28 is ColumnIndex of 'BAmount'  ~ Description in Grid 
                    {
                        Value = Convert.ToDouble(this.dataGridView1[28, rowindex].Value.ToString());//'Column 28 = Value ColumnINdex
                        if (Value == 0)
                        {
                            this.dataGridView1[28, rowindex].Value = "1";
                        }
                    }

                    // Each percentage defaults to 0 when its cell is null or empty. With all three
                    // blank the divisor is 1, and the pre-tax rate equals column 13.
                    double INetVal = 0;
                    double CGstPerc = 0;
                    double SGstPerc = 0;
                    double IGstPerc = 0;
                    double CGstAmt = 0;
                    double SGstAmt = 0;
                    double IGstAmt = 0;
                    double TaxableAmt = 0;


                    //'TAKE   VALUE from  GRID
                    if (this.dataGridView1[13, rowindex].Value != null
                        && this.dataGridView1[13, rowindex].Value.ToString() != "") //'13
                    {
                        INetVal = Convert.ToDouble(this.dataGridView1[13, rowindex].Value.ToString());
                    }

                    if (this.dataGridView1[46, rowindex].Value != null
                        && this.dataGridView1[46, rowindex].Value.ToString() != "") //'46
                    {
                        CGstPerc = Convert.ToDouble(this.dataGridView1[46, rowindex].Value.ToString());
                    }

                    if (this.dataGridView1[48, rowindex].Value != null
                        && this.dataGridView1[48, rowindex].Value.ToString() != "") //'48
                    {
                        SGstPerc = Convert.ToDouble(this.dataGridView1[48, rowindex].Value.ToString());
                    }


                    if (this.dataGridView1[50, rowindex].Value != null
                        && this.dataGridView1[50, rowindex].Value.ToString() != "") //'50
                    {
                        IGstPerc = Convert.ToDouble(this.dataGridView1[50, rowindex].Value.ToString());
                    }

                    double CGstPerc01 = CGstPerc / 100;
                    double SGstPerc01 = SGstPerc / 100;
                    double IGstPerc01 = IGstPerc / 100;

                    // Worked example: CGST 2.5, SGST 2.5 and IGST 0 give 0.025 + 0.025 + 0 + 1 =
                    // 1.05. A column 13 value of 105 then gives a NetValue of 100.
                    double SumForRev = CGstPerc01 + SGstPerc01 + IGstPerc01 + 1;

                    NetValue = INetVal / SumForRev;
                    // Only the displayed column 34 value is rounded, half away from zero to two
                    // places. The unrounded NetValue is what feeds the taxable amount on the next
                    // step.
                    this.dataGridView1[34, rowindex].Value = Math.Round(NetValue, 2, MidpointRounding.AwayFromZero).ToString();

                    // {'4.Calculate  Taxable Amount  = AMOUNT * PER

                    TaxableAmt = Math.Round(Value * NetValue, 2, MidpointRounding.AwayFromZero);

                    // {'5.Calculate  CGST Amount = TAXABLE AMT * PER / 100

                    double per = 0;
                    // Column 46 is read a second time here, so per always equals CGstPerc.
                    if (this.dataGridView1[46, rowindex].Value != null
                        && this.dataGridView1[46, rowindex].Value.ToString() != "") //'46
                    {
                        per = Convert.ToDouble(this.dataGridView1[46, rowindex].Value.ToString());
                    }

                    // Continuing the example with 3 in column 28: the taxable amount is 3 * 100 =
                    // 300, and CGST is 300 * 2.5 / 100 = 7.5, written to column 47.
                    CGstAmt = TaxableAmt * per / 100;
                    CGstAmt = Math.Round(CGstAmt, 2, MidpointRounding.AwayFromZero);
                    this.dataGridView1[47, rowindex].Value = CGstAmt.ToString();

                    // {'5.Calculate  SGST Amount = TAXABLE AMT * PER / 100;

                    double Aper = 0;
                    if (this.dataGridView1[48, rowindex].Value != null
                        && this.dataGridView1[48, rowindex].Value.ToString() != "") //'48
                    {
                        Aper = Convert.ToDouble(this.dataGridView1[48, rowindex].Value.ToString());
                    }

                    // SGST follows the same formula with column 48: 300 * 2.5 / 100 = 7.5, written
                    // to column 49.
                    SGstAmt = TaxableAmt * Aper / 100;
                    SGstAmt = Math.Round(SGstAmt, 2, MidpointRounding.AwayFromZero);
                    this.dataGridView1[49, rowindex].Value = SGstAmt.ToString();

                    // {'5.Calculate  IGST Amount
                    double per3 = 0;
                    if (this.dataGridView1[50, rowindex].Value != null
                        && this.dataGridView1[50, rowindex].Value.ToString() != "") //'50
                    {
                        per3 = Convert.ToDouble(this.dataGridView1[50, rowindex].Value.ToString());
                    }

                    // IGST uses the percentage from column 50; in the example that is 0, giving an
                    // amount of 0.
                    IGstAmt = TaxableAmt * per3 / 100;
                    IGstAmt = Math.Round(IGstAmt, 2, MidpointRounding.AwayFromZero);
                    this.dataGridView1[50, rowindex].Value = IGstAmt.ToString();

                    // {'6.TAX AMOUNT
                    double TaxAmt = CGstAmt + SGstAmt + IGstAmt;
                    // The three amounts are already rounded, but their double sum is rounded again
                    // to two places: 7.5 + 7.5 + 0 = 15.
                    TaxAmt = Math.Round(TaxAmt, 2, MidpointRounding.AwayFromZero);


                    // {'7.Calculate  NET VALUE -- AMount + Tax Amount
                    double NetAmt = TaxableAmt + TaxAmt;
                    // The net amount is the taxable amount plus tax: 300 + 15 = 315.
                    NetAmt = Math.Round(NetAmt, 2, MidpointRounding.AwayFromZero);

                    //{'Set Taxable Amt in GRID
                    this.dataGridView1[52, rowindex].Value = TaxAmt.ToString();
                    // Column 52 gets the tax total and column 55 the net amount. The taxable
                    // amount computed above is not stored in any cell.
                    this.dataGridView1[55, rowindex].Value = NetAmt.ToString();
                    // Set back only after the last write, so none of the writes above reached the
                    // grid-wide recalculation.
                    this.blnGridChanged = true;
                }
            }
            catch (Exception)
            {
            }
        }





        #endregion
        #region DATA_GRID_EVENTS ==============================

        /// <summary>
        /// Recalculates the whole grid after any cell edit, but only while blnGridChanged is true.
        /// Calculate turns the flag off while it writes cells.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
           //'PURE VERSION
            try
            {
                if (this.blnGridChanged)
                {
                    // The bale count from txtNoOfBales is pushed into AmiGridView.BaleNo before
                    // recalculating. int.Parse throws on non-numeric text, which lands in the
                    // catch and shows the error.
                    if (this.txtNoOfBales.Text != null && this.txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(this.txtNoOfBales.Text.ToString());
                    }

                    // Passes the grid by reference, the text of cmbRegisterd, the reverse-charge
                    // checkbox state and an empty string.
                    AmiGridView.PurchaseGridCalculate_GST(ref this.dataGridView1, this.cmbRegisterd.Text, this.chkReverseCharge.Checked, "");
                    // After recalculation the final grid row is read: column 28 goes to txtP and
                    // column 55 to txtTotal. A null in either cell throws and is reported by the
                    // catch.
                    int i = this.dataGridView1.Rows.Count;
                    this.txtP.Text = this.dataGridView1[28, i - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[55, i - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // The error text names the form, the current method found by reflection, the
                // exception message and its source. It is both shown to the user and written to
                // the exception log.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs before a user-initiated row delete and can veto it by setting e.Cancel. It logs its
        /// start and end around the work.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            //'THIS EVENT WILL BE FIRED BEFORE DELETING ANY ROW FROM GRIDVIEW
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E", deletes are refused: the row is cancelled, kept visible, and
                // the grid is not recalculated.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }


                // The row checked is the row being deleted, e.Row.
                int i = e.Row.Index;
                string type = "";

                // Only rows with column 10 = "I" go on to the confirmation; any other row is
                // cancelled and kept visible. A null in column 10 throws and is reported in the
                // catch.
                if (this.dataGridView1[10, i].Value.ToString() == "I")
                {
                    type = "T";
                }

                if (type == "T")
                {
                    // Logs the current cell's formatted value as the item name before asking for
                    // confirmation.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
                    this.Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // Runs after the confirmation whichever answer was given, so the grid is
                // recalculated even when the delete was cancelled. The row is still present at
                // this point.
                AmiGridView.PurchaseGridCalculate_GST(ref this.dataGridView1, this.cmbRegisterd.Text, this.chkReverseCharge.Checked, "");

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
         
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm an item row delete. Yes lets the delete proceed; No cancels it
        /// through the same event args and shows the row again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            
            //'THIS EVENT WILL BE FIRED BEFORE DELETING ANY ROW FROM GRIDVIEW
            try
            {
                DialogResult Dlgres = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (Dlgres)
                {
                    case DialogResult.Yes:
                        // On Yes the grid is recalculated only when blnGridChanged is set. The row
                        // has not been removed yet when this runs; dataGridView1_UserDeletedRow
                        // recalculates again afterwards.
                        if (this.blnGridChanged)
                        {
                            AmiGridView.PurchaseGridCalculate_GST(ref this.dataGridView1, this.cmbRegisterd.Text, this.chkReverseCharge.Checked, "");
                          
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Writes a serial into column 0 of each item row. The serial is the row's grid index, not
        /// a running count: with item rows at 0 and 2 and a non-item row at 1, the serials are 0
        /// and 2. A null in column 10 throws, stops numbering at that row, and is reported by the
        /// catch.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long i = this.dataGridView1.Rows.Count;
                //'Put Serial Numbers to only ITEM ROWS
                for (int j = 0; j < i; j++)
                {
                    if (this.dataGridView1[10, j].Value.ToString() == "I")
                    {
                        this.dataGridView1[0, j].Value = j;
                    }
                }
            }

            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs once the row is gone. It recalculates totals on the smaller grid and re-arms
        /// blnGridChanged so later edits recalculate again. Then it renumbers item rows, which has
        /// to follow the removal for the indexes to match.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            //'THIS EVENT WILL BE FIRED AFTER DELETING ANY ROW FROM GRIDVIEW
            try
            {
                AmiGridView.PurchaseGridCalculate_GST(ref this.dataGridView1, this.cmbRegisterd.Text, this.chkReverseCharge.Checked, "");

                this.blnGridChanged = true;

                this.Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion
        #region Standard Events and Functions ===================
        /// <summary>
        /// Set on the first Activated call and never cleared, so the one-time setup in
        /// frmELTANODressNew_Activated runs once per form instance.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// This runs on every activation, not just once. The columns, the clearing, the sales
        /// account warning and the commission list are set on the first activation only, so the
        /// lines entered stay when the form regains focus; the txtP and txtTotal styling is reset
        /// each time.
        /// </summary>
        private void frmELTANODressNew_Activated(object sender, EventArgs e)
        {
            try
            {
                 Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme, the user rights and CancelButton are reapplied on every activation,
                // so the Esc key keeps mapping to btnCancel.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
               
                if (!this.blnFirstActivationDone)
                {
                    this.blnFirstActivationDone = true;
                    AddColumns();
                    Clear_Controls();
                    // An empty cmbSales at first activation only raises a warning; the form stays
                    // open and usable.
                    if (this.cmbSales.Items.Count == 0)
                    {
                        MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                    }
                    // The list is cleared before adding, so it holds exactly "Rate" and "Qty",
                    // with "Rate" selected.
                    this.cmbComm.Items.Clear();
                    this.cmbComm.Items.Add("Rate");
                    this.cmbComm.Items.Add("Qty");
                    this.cmbComm.Text = this.cmbComm.Items[0].ToString();
                }

                // Focus returns to alstcustomerNew each time the form is activated, not only the
                // first time.
                this.alstcustomerNew.Focus();
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = Color.Maroon;

                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;
                this.txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.TextAlign =  HorizontalAlignment.Right;

                this.cmbStock.Visible = true;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Hands each key press to KeyPressValidation along with txtPcs by reference; whether the
        /// key is accepted is decided there.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtPcs, e);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same delegation as for pieces, applied to txtRate.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Loads keyword group 12 and turns each keyword's value and group number into an
        /// AmisysItem. It shows them in a modal frmList beside txtTransport, then copies the chosen
        /// item's text into the box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem ObjAmisysItem;
                ABM_6.MDI.frmList objfrm = new ABM_6.MDI.frmList();
                objfrm.strKeyCode = "Transport";
                objfrm.Text = "Transport";
                objfrm.intKeyNo = 12;
                List<ABM6_Item.Keyword> ObjKeywords = new List<ABM6_Item.Keyword>();

                ObjKeywords = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < ObjKeywords.Count; i++)
                {
                    myitems.Add(new AmisysItem(ObjKeywords[i].KeyValue__Z_KeyValue, ObjKeywords[i].GrpNo__Z_GrpNo));
                }
                objfrm.Myitems = myitems;


                // The position comes from txtTransport.Location, which is relative to its parent
                // container, shifted 20 pixels right. The size is fixed at 320 by 350.
                objfrm.X_Axis = this.txtTransport.Location.X + 20;
                objfrm.Y_Axis = this.txtTransport.Location.Y;
                objfrm.W_Width = 320;
                objfrm.H_Height = 350;
                objfrm.ShowDialog();
                // If SelItem comes back null, reading its Text throws. The catch then shows the
                // error and txtTransport keeps its old text.
                ObjAmisysItem = objfrm.SelItem;

                this.txtTransport.Text = ObjAmisysItem.Text;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same flow as the transport picker, but with keyword group 11 and txtDeliveryAt; the
        /// dialog's title text is not set here.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem ObjAmisysItem;
                ABM_6.MDI.frmList objfrm = new ABM_6.MDI.frmList();
                objfrm.strKeyCode = "DeliveryAt";
                objfrm.intKeyNo = 11;
                List<ABM6_Item.Keyword> ObjKeywords = new List<ABM6_Item.Keyword>();

                ObjKeywords = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < ObjKeywords.Count; i++)
                {
                    myitems.Add(new AmisysItem(ObjKeywords[i].KeyValue__Z_KeyValue, ObjKeywords[i].GrpNo__Z_GrpNo));                    
                }
                objfrm.Myitems = myitems;

                objfrm.X_Axis = this.txtDeliveryAt.Location.X + 20; ;
                objfrm.Y_Axis = this.txtDeliveryAt.Location.Y;
                objfrm.W_Width = 320;
                objfrm.H_Height = 350;
                objfrm.ShowDialog();
                ObjAmisysItem = objfrm.SelItem;

                this.txtDeliveryAt.Text = ObjAmisysItem.Text;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Selecting all text on entry makes the first keystroke replace the existing piece count.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
