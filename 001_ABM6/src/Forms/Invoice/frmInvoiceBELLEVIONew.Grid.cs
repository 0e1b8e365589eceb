/*
 * Fills and recalculates the invoice grid of this form. It works out tax and totals for each item
 * row, writes stored order figures into a fixed block of summary rows at the bottom, controls row
 * deletion and does the one-time form setup. When a cell changes, CellValueChanged runs Calculate
 * on that row. It then asks AmiGridView.InvoiceGridCalculate to recompute the whole grid and
 * copies two figures from the last row into txtP and txtTotal. The shared flag blnGridChanged
 * gates that chain and is set only at the end of the first Activated run, so the grid is not
 * recalculated while it is being built. Deleting is allowed only for item rows and only after
 * confirmation, and the remaining item rows are then renumbered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Challan.Defination;
using Weldano;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceBELLEVIONew : Form
    {
        #region COMPANY

        /// <summary>
        /// This function set the setcharges on the grid view & also set the charges Perc case if the user 
        /// create the invoice for the modified Charge Perc
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // #Set_Charges
            dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // The layout assumes the grid ends in exactly 33 summary rows: six total rows, fifteen
            // charge rows and ten tax rows in blocks of five, then round-off and bill amount.
            // Column 3 takes descriptions and column 35 amounts. With 40 rows, for example, the
            // first total lands on row 7 and this description on row 8, so item rows occupy 0 to
            // 6. With fewer than 33 rows the first index is negative and the indexer throws; there
            // is no try here, so the exception reaches the caller.
            dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();

            // Each charge or tax row gets its description, then its percentage, then its amount.
            // Rows.Count - 1 is always the bill amount and Rows.Count - 2 the round-off.
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);

            dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            // Every cell written in this method raises CellValueChanged. Once blnGridChanged is
            // true, each write therefore runs Calculate on that row and the grid-wide
            // recalculation before the next line runs.
            dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();

            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);

            dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            // Total rows get only an amount in column 35, while charge and tax rows get a
            // description, a call with the row index and percentage, and an amount.
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);

            dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);

            dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();

            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);

            dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // #Set_Total
            dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // #Set_Taxes.


            dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            // The first five taxes sit at offsets 26 to 22, directly under the second total at
            // offset 27, and use the same call as the charges.
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            // #Set_Total.
            dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            // The second charge block takes offsets 20 to 16, between the third total at offset 21
            // and the fourth at offset 15.
            dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();

            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);

            dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();


            // #Set_Total.
            dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            // The second tax block takes offsets 14 to 10. The fifth total follows at offset 9.
            dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();


            // #Set_Total.
            dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();


            // Go To Final Charges.

            dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            // The final charge block takes offsets 8 to 4. It is followed by the sixth total at 3,
            // round-off at 2 and bill amount at 1.
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            // #Set_Total 06.
            dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            // #Set_Roundoff
            dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();


            // #Set_bill_Amt
            dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        }

        /// <summary>
        /// Has an empty body, so entering the group box does nothing here.
        /// </summary>
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Raised for values set in code as well as by the user. This includes the writes Calculate
        /// makes to the row it is working on.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // blnGridChanged gates all recalculation. The Activated handler sets it only at
                // the end, so building columns and clearing the grid do not trigger calculations.
                if (this.blnGridChanged == true)
                {
                    // Calculate runs before the grid-wide pass so that pass sees this row's
                    // refreshed base amount, taxes and totals. Calculate swallows its own errors,
                    // so a bad cell here does not stop the grid-wide pass.
                    Calculate(e.RowIndex);
                    // In edit mode the grid-wide recalculation gets EditDirectFlag; otherwise it
                    // gets DirectFlag.
                    if (this.SaveFlag == "Edit")
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }
                    // The last grid row supplies column 28 for txtP and column 35 (the bill
                    // amount) for txtTotal.
                    int count = this.dataGridView1.Rows.Count;
                    // A null value in either cell of the last row makes ToString throw. The catch
                    // below then reports it, and both text boxes keep their earlier text.
                    txtP.Text = dataGridView1[28, count - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, count - 1].Value.ToString();
                }
            }
            catch (Exception theException)
            {
                // The message is built from the form name, this method's name, the exception
                // message and its source. It is shown to the user and also written to the
                // exception log. The handlers below repeat the same pattern.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + theException.Message + " Source : " + theException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Returns how many times ch occurs in inputstring. An empty string gives 0.
        /// </summary>
        public int countofrepeatedchar(string inputstring, char ch)
        {
            // Counts by a linear scan over the characters, comparing each char exactly, so case
            // matters: 'a' is not counted when ch is 'A'. For "1,2,3" and ',' the result is 2. A
            // null inputstring makes ToCharArray throw, and nothing here catches it.
            int count = 0;
            char[] s = inputstring.ToCharArray();
            char a = ch;
            int l = s.Length;
            char[] stringArray = s;

            foreach (char c in stringArray)
            {
                if (c == a)
                    count++;
            }

            return count;
        }

        //*****************************data grid view calculation***************************************************************************************
        public void Calculate(int rowindex)
        {
            // The whole body sits in a try with an empty catch. A non-numeric cell, such as
            // letters in column 12, therefore ends the calculation silently, and every column not
            // yet written keeps its old value.
            try
            {
                // Column 12 holds the tax-inclusive rate, 16 and 18 the two tax percentages, 21
                // the advance percentage and 22 the advance amount. Columns 14, 15, 17, 19, 20,
                // 22, 28 and 34 are written back from these.
                double qty = 0, RateAftExc = 0, BasicAmt = 0, Cartage = 0, TotAmtEnd = 0, otc = 0, advamt = 0, rateincludetaxation = 0, rateincldtaxationModify = 0, rateWithTaxation = 0;
                double advper = 0;

                // An empty or missing quantity leaves qty at 0. A quantity of 0 is replaced by "1"
                // in both the quantity column and column 28.
                if (dataGridView1[11, rowindex].Value != null && dataGridView1[11, rowindex].Value.ToString() != "")
                {
                    qty = Convert.ToDouble(dataGridView1[11, rowindex].Value.ToString());
                    if (qty == 0)
                    {
                        qty = 1;
                        // Column 28 is kept equal to the quantity actually used, here 1.
                        dataGridView1[28, rowindex].Value = "1";
                        dataGridView1[11, rowindex].Value = "1";
                    }
                    else
                    {
                        dataGridView1[28, rowindex].Value = qty.ToString();
                    }

                }

                // From here to the end, cgstperc and sgstperc first hold fractions for the base
                // rate. They then hold whole percentages for the tax amounts.
                double rateincludetaxationparamval = 0, cgstperc1 = 0, sgstperc1 = 0, cgstperc, sgstperc, igstperc;

                // An empty rate or tax percentage counts as 0. A row with only a quantity
                // therefore gets a base rate, base amount and taxes of 0.
                if (dataGridView1[12, rowindex].Value != null && dataGridView1[12, rowindex].Value.ToString() != "")
                {

                    rateincludetaxationparamval = Convert.ToDouble(dataGridView1[12, rowindex].Value.ToString());

                }
                if (dataGridView1[16, rowindex].Value != null && dataGridView1[16, rowindex].Value.ToString() != "")
                {
                    cgstperc1 = Convert.ToDouble(dataGridView1[16, rowindex].Value.ToString());
                }
                if (dataGridView1[18, rowindex].Value != null && dataGridView1[18, rowindex].Value.ToString() != "")
                {
                    sgstperc1 = Convert.ToDouble(dataGridView1[18, rowindex].Value.ToString());
                }
                cgstperc = cgstperc1 / 100;
                sgstperc = sgstperc1 / 100;
                // igstperc is the divisor, not a percentage. With both tax columns empty it is 1,
                // so the base rate equals the typed rate.
                igstperc = cgstperc + sgstperc + 1;
                // The rate in column 12 includes both taxes, so the base rate is taken out by
                // dividing by (1 + first % / 100 + second % / 100). For example, a rate of 118
                // with 9 and 9 gives 118 / 1.18 = 100.
                RateAftExc = rateincludetaxationparamval / igstperc;
                // Column 14 shows the rounded base rate, but BasicAmt multiplies the unrounded
                // one. For example, 100 / 1.18 = 84.7457... shows 84.75, while 3 units give 254.24
                // rather than 3 × 84.75 = 254.25.
                dataGridView1[14, rowindex].Value = Math.Round((RateAftExc), 2).ToString();
                // Math.Round with two places uses round-half-to-even by default, so an exact 0.125
                // becomes 0.12, not 0.13.
                BasicAmt = Math.Round((qty) * (RateAftExc), 2);
                dataGridView1[15, rowindex].Value = BasicAmt.ToString();


                // The pairing rules below run after the base rate has already been worked out. The
                // base rate therefore uses the column 18 value read earlier, and only the tax
                // amounts see the adjusted one.
                if (dataGridView1[16, rowindex].Value != null && dataGridView1[16, rowindex].Value.ToString() != "")
                {
                    // cgst 
                    if (dataGridView1[16, rowindex].Value.ToString() == "12.5")
                    {
                        // Writing column 18 here fires CellValueChanged again while blnGridChanged
                        // is true, so Calculate runs once more for this row.
                        if (dataGridView1[18, rowindex].Value.ToString() != "2.5")
                        {
                            // The column 18 checks in these branches call ToString without a null
                            // test. If column 18 holds no value (null), this throws, and the empty
                            // catch ends the calculation before columns 17 to 34 are written.
                            dataGridView1[18, rowindex].Value = "2.5";
                        }
                    }
                    else if (dataGridView1[16, rowindex].Value.ToString() == "4")
                    {
                        // Matching is on the exact text, so "4.0" or "12.50" match no branch and
                        // leave column 18 unchanged.
                        if (dataGridView1[18, rowindex].Value.ToString() != "1")
                        {
                            dataGridView1[18, rowindex].Value = "1";
                        }
                    }
                    else if (dataGridView1[16, rowindex].Value.ToString() == "22.5")
                    {
                        // cgst 
                        if (dataGridView1[18, rowindex].Value.ToString() != "2.5")
                        {
                            dataGridView1[18, rowindex].Value = "2.5";
                        }
                    }
                    else if (dataGridView1[16, rowindex].Value.ToString() == "0")
                    {
                        // cgst 
                        if (dataGridView1[18, rowindex].Value.ToString() != "0")
                        {
                            // With column 16 at 0, both tax amounts come out as 0, so the line
                            // total equals the base amount.
                            dataGridView1[18, rowindex].Value = "0";
                        }
                    }
                    else
                    {

                    }



                }
                if (dataGridView1[16, rowindex].Value != null && dataGridView1[16, rowindex].Value.ToString() != "")
                {
                    // From here cgstperc holds the whole percentage, not the fraction, so the
                    // divide by 100 below is needed.
                    cgstperc = Convert.ToDouble(dataGridView1[16, rowindex].Value.ToString());
                }


                // The first tax amount is the base amount times its percentage. For example, 100
                // at 9 gives 9.00.
                Cartage = (BasicAmt * cgstperc) / 100;

                Cartage = Math.Round((Cartage), 2);
                // Rounded to two places before it is written. The line total below sums the
                // rounded tax amounts, not the raw products.
                dataGridView1[17, rowindex].Value = Cartage.ToString();

                if (dataGridView1[18, rowindex].Value != null && dataGridView1[18, rowindex].Value.ToString() != "")
                {
                    // If column 18 is empty, sgstperc keeps the fraction set above, which is then
                    // 0, so the second tax amount is 0.
                    sgstperc = Convert.ToDouble(dataGridView1[18, rowindex].Value.ToString());
                }

                // cgstperc1 is reused here to hold the second tax amount, not a percentage.
                cgstperc1 = (BasicAmt * sgstperc) / 100;
                cgstperc1 = Math.Round((cgstperc1), 2);
                dataGridView1[19, rowindex].Value = cgstperc1.ToString();
                // The line total is the base amount plus both tax amounts, for example 100 + 9 + 9
                // = 118.
                TotAmtEnd = BasicAmt + Cartage + cgstperc1;
                // Written without further rounding. Its three parts are already rounded to two
                // places.
                dataGridView1[20, rowindex].Value = TotAmtEnd.ToString();
                if (dataGridView1[21, rowindex].Value != null && dataGridView1[21, rowindex].Value.ToString() != "")
                {
                    advper = Convert.ToDouble(dataGridView1[21, rowindex].Value.ToString());
                }

                // A positive advance percentage wins over any amount typed in column 22, and it
                // overwrites that column. For example, 1180 at 10 % gives an advance of 118.00.
                if (advper > 0)
                {
                    advamt = (TotAmtEnd * advper) / 100;
                }
                else
                {
                    if (dataGridView1[22, rowindex].Value != null && dataGridView1[22, rowindex].Value.ToString() != "")
                    {
                        // The typed amount is used only when the percentage is 0, negative or
                        // empty. A negative percentage therefore falls back to whatever sits in
                        // column 22.
                        advamt = Convert.ToDouble(dataGridView1[22, rowindex].Value.ToString());
                    }

                }
                advamt = Math.Round((advamt), 2);
                // The rounded amount is written back, so an advance derived from a percentage
                // replaces any typed amount. A later run reads this value if the percentage is
                // then cleared.
                dataGridView1[22, rowindex].Value = advamt.ToString();

                // The net rate per unit is the total less the advance, spread over the quantity.
                // For example, (1180 - 118) / 10 = 106.2. It is only written when positive, so a
                // zero or negative result leaves column 34 as it was.
                rateWithTaxation = (TotAmtEnd - advamt) / qty;

                if (rateWithTaxation > 0)
                {
                    // The value is not rounded, so column 34 can hold many decimals. For example,
                    // 1000 / 3 gives 333.333...
                    dataGridView1[34, rowindex].Value = rateWithTaxation.ToString();
                }

            }
            catch (Exception) { }
        }
        #endregion


        /// <summary>
        /// Raised before the grid removes the row. Setting e.Cancel to true keeps the row in the
        /// grid.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While an edit is in progress no row may be deleted. The deletion is cancelled
                // and the row kept visible.
                if (Flag == "E")
                {
                    // Flag "E" marks an edit in progress, and nothing is deleted until it ends.
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row to delete is the one being deleted, e.Row.
                int r = e.Row.Index;
                string Taxchk = "";

                // Only item rows, marked "I" in column 10, may be deleted. Charge, tax and total
                // rows are always kept.
                if (dataGridView1[10, r].Value.ToString() == "I")
                {
                    Taxchk = "T";
                }

                // Go To Delete Record.
                if (Taxchk == "T")
                {
                    // Before the confirmation is asked, the row's number, item id and name are
                    // logged from columns 0, 4 and 5.
                    Program.oGlobal.objLog.WriteLog(" Deleting SrNo : " + dataGridView1[0, r].Value.ToString() + ",Item Id : " + dataGridView1[4, r].Value.ToString() + " ,Item Name : " + dataGridView1[5, r].Value.ToString());
                    // The same event arguments are passed on so that the confirmation step can set
                    // e.Cancel itself.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception theException)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + theException.Message + " Source : " + theException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// #This function sub-method for dataGridView1 delete row.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Delete_RowFrom_ItemGridView(Object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   start.");
                // Answering Yes leaves e.Cancel false, so the grid removes the row after this
                // event returns. The recalculation with "F" therefore runs while the row is still
                // in the grid, and UserDeletedRow renumbers afterwards.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User Select Yes Option To delete This Record..");

                        if (this.blnGridChanged == true)
                        {
                            // Unlike CellValueChanged, this pass always gets "F", whatever
                            // SaveFlag holds.
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }


                        break;

                    case DialogResult.No:
                        // Answering No cancels the deletion and keeps the row visible, so the grid
                        // and its totals stay as they were.
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User Select No Option To delete This Record..");
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }

                        break;

                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception theException)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + theException.Message + " Source : " + theException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renumbers item rows in column 0 with their grid index. For example, item rows at
        /// positions 0, 1 and 2 get 0, 1 and 2, while summary rows are not touched.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long NoOfRow;
                NoOfRow = this.dataGridView1.Rows.Count;
                // Each row's column 10 is read with ToString. A row whose column 10 is null
                // throws, and the catch shows and logs it, leaving rows after it with their old
                // numbers.
                for (int i = 0; i < NoOfRow; i++)
                {
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // The number is the row's grid index, so numbering starts at 0. With item
                        // rows at 0 to 6 followed by the 33 summary rows, the numbers run 0 to 6.
                        this.dataGridView1[0, i].Value = (i);   //assign Unique Id
                    }
                }
            }
            catch (Exception theException)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + theException.Message + " Source : " + theException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Runs after the row has actually been removed, so the numbers follow the new row
                // positions.
                Fill_SequenceNo();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception theException)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + theException.Message + " Source : " + theException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This runs on every activation of the form, but columns, combos and controls are built
        /// only on the first one.
        /// </summary>
        private bool blnFormActivated = false;

        /// <summary>
        /// Activated fires each time the form regains focus, so the flag check below lets the setup
        /// run only once.
        /// </summary>
        private void frmInvoiceBELLEVIONew_Activated(object sender, EventArgs e)
        {
            if (this.blnFormActivated)
            {
                return;
            }
            // The flag is set before the try. If setup fails part-way, later activations do not
            // run it again, and blnGridChanged stays false, so cell changes do not recalculate.
            this.blnFormActivated = true;

            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;

                AddColumns();
                Clear_Controls();
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();
                // When the key is missing, custmoreFlag defaults to "F", which leaves the customer
                // list enabled in edit mode.
                String custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                // "New" sends focus to the customer list. Any other SaveFlag value is handled as
                // an edit, and focus goes to txtLrNo.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (custmoreFlag == "T")
                    {
                        // With custmoreFlag set to "T", the customer cannot be changed while
                        // editing an invoice.
                        alstcustomerNew.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                        txtLrNo.Focus();
                    }
                }

                // txtTotal and txtP are left editable and shown in maroon bold Calibri 10. Only
                // txtTotal is right-aligned.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = System.Drawing.Color.Maroon;
                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = System.Drawing.Color.Maroon;
                this.txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;
                // When the key is missing, print preview defaults to on.
                string printpriview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                // Only the exact text "T" checks print preview. Any other value in the file, for
                // example "t" or "Y", leaves it unchecked.
                if (printpriview == "T")
                {

                    this.chkPrintPreview.Checked = true;

                }
                else
                {
                    this.chkPrintPreview.Checked = false;

                }
                // cmbComm ends up with exactly two entries, Rate and Qty.
                this.cmbComm.Items.Clear();
                this.cmbComm.Items.Add("Rate");
                this.cmbComm.Items.Add("Qty");
                // "Rate" is always the initial choice.
                this.cmbComm.Text = this.cmbComm.Items[0].ToString();
                // With full-row selection a click selects the whole row, which is what the Delete
                // key acts on to raise UserDeletingRow.
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // Set last so that the setup above does not trigger Calculate through
                // CellValueChanged.
                this.blnGridChanged = true;
            }
            catch (Exception theException)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + theException.Message + " Source : " + theException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box goes to KeyPressValidation by reference, together with the key
                // event. That method decides which keys are accepted.
                KeyPressValidation(ref txtPcs, e);

            }
            catch (Exception theException)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + theException.Message + " Source : " + theException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRateNetAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The same validation as txtPcs, applied to txtRateNetAmt.
                KeyPressValidation(ref txtRateNetAmt, e);
            }
            catch (Exception theException)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + theException.Message + " Source : " + theException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Has an empty body. The same holds for the two Load and Enter handlers below.
        /// </summary>
        private void alstcustomerNew_Load(object sender, EventArgs e)
        {

        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void gbContainer_Enter(object sender, EventArgs e)
        {

        }
    }
}
