/*
 * Turns what is typed on the invoice form into amounts. GST_Fuction works out a single line from
 * the entry boxes and writes each stage back to its own text box. SetChargesAndTotal copies the
 * goods totals, the charge and tax rows, the subtotals, the round-off and the bill amount from the
 * summary grid dataGridView1 onto ObjInvoice, calling SetChargesPerc once per charge or tax row to
 * pack that row's order, rate, percentage, description and operation into one string. All three
 * methods report a failure through the shared LogMessage field, a message box and the global
 * exception log, then return rather than rethrow.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using System.Linq;
using System.Data.Common;

using ABM6_Account.Defination;
using ABM6_Quote.Defination;
using ABM6_Item;
using ABM6_Item.Defination;
using ABM6_Invoice.Defination;
using IxveRix.Defination;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceNew : System.Windows.Forms.Form
    {

        /// <summary>
        /// Works out one invoice line from the entry boxes and writes every intermediate result
        /// back to the form. Blank boxes count as zero; text that will not parse throws and is
        /// reported in the catch, leaving earlier boxes updated and later ones stale.
        /// </summary>
        public void   GST_Fuction()
        {
            try
            {
                // The accumulators start at zero, so a blank box, or the unregistered branch,
                // leaves its value at zero in the later arithmetic.
                double intPcs=0;
                double intMtrs = 0;
                double intRate= 0;
                double intAmt=0;
                double intDiscPer=0;
                double intDiscAmt=0;
                double TaxableAmt=0;
                double intCGSTPer = 0;
                double intSGSTPer=0;
                double intIgstPer=0;
                double intCGSTAmt=0;
                double intSGSTAmt=0;
                double intigstAmt=0;
                double intGST=0;
                double intFinalAmt=0;
                

                // Each box is trimmed only for the blank test. double.Parse then reads the
                // untrimmed text under the current culture, and its default styles accept leading
                // and trailing spaces.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    intPcs = double.Parse(txtPcs.Text.ToString());
                }
                // Metres are parsed even when pricing by pieces, so text in the metres box that
                // will not parse aborts the calculation in either mode.
                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    intMtrs = double.Parse(txtMtrs.Text.ToString());
                }

                // A blank rate gives a zero gross, so discount and tax are zero too unless a fixed
                // "=" discount is entered.
                if (txtRate.Text.ToString().Trim() != "")
                {
                    intRate = double.Parse(txtRate.Text.ToString());
                }

                //----------------------------Amt ------------------------------------//

                if (cmbPCSMtrs.Text == "PCS")
                {
                    // Only the exact text "PCS" prices by pieces, so 3 pieces at 10 give 30 only
                    // when PCS is chosen.
                    intAmt = intRate * intPcs;
                }
                else 
                {
                    // Any other combo text, including blank, prices by metres and ignores the
                    // pieces box, so 2.5 metres at 10 gives 25.
                    intAmt = intRate * intMtrs;
                }

                // The gross is rounded to two places half away from zero before the discount, so
                // 2.5 metres at 10.05 gives 25.125 and then 25.13.
                intAmt = Math.Round(intAmt, 2, MidpointRounding.AwayFromZero);
                
                // The rounded gross is shown before the discount box is read, so it stays updated
                // even if the discount then fails to parse.
                txtTotal1.Text = intAmt.ToString();

                //------------------------------------Discout ------------------------------//

                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // The discount box is read in one of three ways, tested in this order: text
                    // containing "%" is a percentage, text containing "=" is a fixed amount, and a
                    // bare number is also a percentage. So "10%" and "10" both take 10% of the
                    // gross, while "10=" takes off exactly 10.
                    string TempDisc ;
                    if (txtDiscper.Text.Contains("%"))
                    {
                        // Every "%" is removed wherever it sits, so "%10" and "10%" read alike.
                        // Text holding both "%" and "=" takes this branch, and the leftover "="
                        // makes the parse throw.
                        TempDisc = txtDiscper.Text.ToString();
                        TempDisc = TempDisc.Replace("%", string.Empty);
                        // A box holding only "%" leaves the discount at zero instead of throwing.
                        if (TempDisc.Trim().Length > 0)
                        {
                            intDiscPer = double.Parse(TempDisc.ToString());
                            // As in the bare-number branch, the "%" discount is rounded to two
                            // places, for example 25.13 - 2.51 = 22.62.
                            intDiscAmt = intAmt * intDiscPer / 100;
                            intDiscAmt = Math.Round(intDiscAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        // The fixed amount is used as typed and is not rounded, and the discount
                        // percentage stays zero.
                        TempDisc = txtDiscper.Text.ToString();
                        TempDisc = TempDisc.Replace("=", string.Empty);
                        if (TempDisc.Trim().Length > 0)
                        {
                            // Every "=" is dropped, so "=10" and "10=" both give a discount of 10.
                            intDiscAmt = double.Parse(TempDisc.ToString());
                        }
                    }
                    else
                    {
                        // A bare number is read as a percentage: 10 on a gross of 25.13 gives
                        // 2.513, rounded to 2.51.
                        intDiscPer = double.Parse(txtDiscper.Text.ToString());
                        intDiscAmt = intAmt * intDiscPer / 100;
                        intDiscAmt = Math.Round(intDiscAmt, 2, MidpointRounding.AwayFromZero);
                    }

                }

                // The discount box shows the amount even when a percentage was entered; the
                // percentage box keeps the text as typed.
                txtDiscAmt.Text = intDiscAmt.ToString();

                // The discount is not limited to the gross, so a fixed discount of 30 on 25.13
                // gives a taxable amount of about -4.87, and the tax amounts below take the same
                // sign.
                TaxableAmt = intAmt - intDiscAmt;

                // The taxable amount is the difference of two two-place values and is shown
                // unrounded, so floating-point residue can appear in its text.
                txtTaxableAmt.Text = TaxableAmt.ToString();
             

                 // Unregistered buyers pay no GST: all three tax amounts stay zero and the net
                 // equals the taxable amount, whatever the rate boxes hold.
                 if (cmbRegisterd.Text == "UnRegistered")
                {
                    // The zero amounts are still written, so boxes left over from an earlier
                    // registered calculation are cleared.
                    txtcgstAmt.Text = intCGSTAmt.ToString();
                    txtsgstAmt.Text = intSGSTAmt.ToString();
                    txtigstAmt.Text = intigstAmt.ToString();
                    intGST = intCGSTAmt + intSGSTAmt + intigstAmt;
                    txtTotalGST.Text = intGST.ToString();
                    intFinalAmt = TaxableAmt + intGST;
                    txtNetAmt.Text = intFinalAmt.ToString();
                }
                else
                {
                    //-----------------------------CGST --------------------------

                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        // A blank rate box leaves that rate at zero, so that tax comes out as 0.
                        intCGSTPer = double.Parse(txtcgstper.Text.ToString());
                    }
                    // CGST, SGST and IGST each apply to the same taxable amount and are rounded on
                    // their own, so with 9% + 9% on 100.05 each comes to 9.0045 → 9.00 and the
                    // total GST is 18.00, not 18.009 rounded once. All three are added, so the
                    // screen relies on the entered rates to keep intra-state and inter-state tax
                    // from both applying.
                    intCGSTAmt = TaxableAmt * intCGSTPer / 100;
                    intCGSTAmt = Math.Round(intCGSTAmt, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = intCGSTAmt.ToString();

                    //--------------------------- SGST ----------------------------------//

                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        // SGST is read and worked out the same way as CGST but independently of
                        // it, so a blank SGST box with CGST at 9 charges only the 9%.
                        intSGSTPer = double.Parse(txtsgstper.Text.ToString());
                    }
                    intSGSTAmt = TaxableAmt * intSGSTPer / 100;
                    intSGSTAmt = Math.Round(intSGSTAmt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = intSGSTAmt.ToString();

                    //------------------------------ IGST --------------------------------//

                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        // IGST follows the same pattern; a taxable amount of 200 at 18% gives
                        // 36.00.
                        intIgstPer = double.Parse(txtIgstPer.Text.ToString());
                    }
                    intigstAmt = TaxableAmt * intIgstPer / 100;
                    intigstAmt = Math.Round(intigstAmt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = intigstAmt.ToString();

                    //---------------Calc---------------------------------//

                    intGST = intCGSTAmt + intSGSTAmt + intigstAmt;
                    // The total is the sum of three amounts that are already rounded, for example
                    // 9.00 + 9.00 + 0 = 18.00.
                    txtTotalGST.Text = intGST.ToString();
                    // The net is not rounded again, so any extra decimals in the taxable amount
                    // carry into it.
                    intFinalAmt = TaxableAmt + intGST;
                    // For a taxable amount of 22.62 with CGST 9% and SGST 9%, each tax is 2.0358,
                    // rounded to 2.04, so GST is 4.08 and the net comes to about 26.70.
                    txtNetAmt.Text = intFinalAmt.ToString();
                }

            }
            catch (Exception Ex)
            {
                // Errors are both shown and logged, and the method returns normally, so callers
                // cannot tell that a calculation failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The message joins the form name, this method's name taken by reflection, and the
                // exception's message and source. It is stored in the shared LogMessage field,
                // which the other two methods overwrite the same way.
                MessageBox.Show(LogMessage);
                // The log is written after the modal message box, so the entry appears only once
                // the user has dismissed the box.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } 
        }

        /// <summary>
        /// Copies the summary grid onto ObjInvoice in a fixed order: the rounding flag, the goods
        /// totals, charges 1 to 5, taxes 1 to 5, charges 6 to 10, taxes 6 to 10, charges 11 to 15,
        /// the round-off and bill amount, and last the posting accounts. An exception at any step
        /// skips every later assignment, including the account ids, while earlier assignments keep
        /// their new values.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Rounding defaults to on; it stays "T" when the checkbox cell is null or blank
                // and becomes "F" only when the cell parses as false.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                // The summary grid is read by offsets from its last row: Count-1 is the bill
                // amount, Count-2 the round-off row (its column 0 holds the rounding checkbox),
                // Count-3 the final total, and Count-33 the goods-total row. Adding or removing a
                // summary row shifts every mapping below, so the grid layout and these offsets
                // must change together.
                if ((dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null) && (dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != ""))
                {
                    // Convert.ToBoolean accepts only "True"/"False" text in any case; any other
                    // text throws and lands in the catch, leaving every later field unset.
                    bool boolFlag = (Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString()));
                    // Only a parsed true gives "T" here. "T" was already set above, so the else
                    // branch is the only one that changes the flag.
                    if (boolFlag == true)
                    { ObjInvoice.RndFlag__IM_RndFlag = "T"; }
                    else
                    { ObjInvoice.RndFlag__IM_RndFlag = "F"; }
                }

                // Columns 28, 29, 35, 42, 45, 47, 49, 51, 52 and 55 of the goods-total row hold
                // pieces, metres, gross amount, discount, taxable, CGST, SGST, IGST, total GST and
                // net amount; blank cells leave the invoice's previous value in place rather than
                // zeroing it.
                if ((dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if ((dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if ((dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    // The goods-total gross goes to GTotalAmt01, which is kept apart from
                    // TotalAmt01; TotalAmt01 is set further down from the net column.
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if ((dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if ((dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // The three GST parts and their total go to separate fields, and each one keeps
                // its earlier value when its cell is blank.
                if ((dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[52, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // TotalAmt01 differs from the fields above: a blank net cell sets it to 0 instead
                // of keeping the earlier value. Otherwise it takes the same net amount as GNetAmt.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                

                // Each charge or tax row supplies its description from column 3, a packed
                // percentage string from SetChargesPerc and its amount from column 55. Rows
                // without a null check throw on an empty cell, and the catch then leaves the
                // invoice half filled.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The row index is passed rather than the cell, and SetChargesPerc reads columns
                // 31, 5, 34 and 2 of that row. A null it returns after an error is stored here as
                // it is.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());

                // Charges 2 to 5 repeat the pattern one row further down each time, Count-31 to
                // Count-28, with the same null test written as an if.
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());
                }                

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());
                }                

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());
                }                

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                
                

                // Subtotal rows sit between the groups: Count-27 after charges 1 to 5, Count-21
                // after taxes 1 to 5, Count-15 after charges 6 to 10, Count-9 after taxes 6 to 10,
                // Count-3 after charges 11 to 15.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());

                // Taxes 1 to 5 take Count-26 to Count-22, the five rows right after the Count-27
                // subtotal.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 4 on, the amount cell is converted without a null check, so each later
                // amount cell must hold a number for the method to reach the end.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());                

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges 6 to 10 take Count-20 to Count-16.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());
                
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());

                // Taxes 6 to 10 take Count-14 to Count-10; taxes 7 to 10 are also given fixed
                // posting accounts at the end of the method.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());
    
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());  
                  

                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());

                // Charges 11 to 15 take Count-8 to Count-4; charge 11 is the one given the TCS
                // account below.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());

                // TotalAmt06, the round-off and the bill amount come from the last three rows,
                // each converted with no null check.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());

                // The round-off amount comes from the same Count-2 row whose column 0 gave the
                // rounding flag.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count -2].Value.ToString());

                // The bill amount is taken from the grid as shown, not worked out here from the
                // totals and the round-off.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());

                // Posting accounts come from global settings rather than the grid, so charge 11
                // and taxes 7 to 10 always post to the TCS, CESS, CGST, SGST and IGST accounts
                // whatever those rows are labelled.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                // The round-off account is the sales round-off setting, assigned whatever the
                // rounding flag is.
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
            }
            catch (Exception Ex)
            {
                // Errors here take the same report path as in GST_Fuction, and the caller gets no
                // sign that the copy stopped partway.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packs one summary row into "order,rate,perc,description,operation", for example
        /// "4,0,5,Freight,%" for a column-34 entry of "5%". Returns null after showing and logging
        /// an error when a cell cannot be read or parsed.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Order, description and the packed fields are joined with commas and nothing is
                // escaped, so a comma inside a description adds an extra field to the result.
                string intOrder = dataGridView1[31,intRow].Value.ToString();
                double intRate;
                
                if(dataGridView1[5,intRow].Value==null)
                {
                     intRate=0;
                }
                else
                {
                    intRate = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double intPerc;
                string strPerc;
                // A null percentage cell becomes an empty string, which the length test below
                // treats as no percentage.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strPerc = "";
                    intPerc = 0;
                }
                else
                {
                    strPerc = dataGridView1[34, intRow].Value.ToString();
                }
                
                // The description is read from column 2, while SetChargesAndTotal stores column 3
                // as the row's separate Desc field.
                string strDescription = dataGridView1[2, intRow].Value.ToString();
                string strOperation;
                strOperation = " ";
                // intPerc is reset here, so the value given in the null branch above has no
                // effect; each path below assigns both intPerc and strOperation.
                intPerc = 0;


                // A trailing "*", "x", "X", "%" or "=" becomes the operation and the rest is
                // parsed as the number, so "12%" gives 12 with "%". Anything else, including a
                // bare number, gets operation "#".
                if (strPerc.Length > 1)
                {
                    // Only the last character is tested, so "5%x" is taken as operation "x" and
                    // then "5%" fails to parse.
                    string lastChar = strPerc.Substring(strPerc.Length - 1, 1);
                    // The single | evaluates every comparison, which gives the same result as ||
                    // for these string tests.
                    if (lastChar == "*" | lastChar == "x" | lastChar == "X" | lastChar == "%" | lastChar == "=")
                    {
                        strOperation = lastChar;
                        // For "12*" this gives 12 with operation "*", and for "100=" it gives 100
                        // with "=".
                        intPerc = double.Parse(strPerc.Substring(0, strPerc.Length - 1));
                    }
                    else
                    {
                        strOperation = "#";
                        // A longer entry with no marker, such as "12", is parsed whole and tagged
                        // "#".
                        intPerc = double.Parse(strPerc.ToString());
                    }
                }
                else if (strPerc.Length == 1)
                {
                    // A one-character entry is always parsed whole, so "5" gives 5 with "#", while
                    // a lone "%" or "=" fails to parse and the method returns null.
                    intPerc = double.Parse(strPerc);
                    strOperation = "#";
                }
                else
                {
                    // An empty entry gives 0 with "#", so the packed string still has all five
                    // fields.
                    intPerc = 0;
                    strOperation = "#";
                }
                // Doubles concatenated here use the current culture, so a comma decimal separator
                // would break the comma-separated layout.
                return intOrder + "," + intRate + "," + intPerc + "," + strDescription + "," + strOperation;
            }
            catch (Exception Ex)
            {
                // Unlike the other two methods, this one signals failure through its return value:
                // null, which SetChargesAndTotal stores in the matching Perc field unchanged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
