/*
 * Computes the GST figures for the purchase grid and folds the invoice's extra charges, taxes and
 * round-off into two running totals. GST_Fuction_Grid walks the rows of dataGridView1. For rows
 * marked "I" in column 10, it reads the base amount from column 45 and derives the CGST, SGST and
 * IGST amounts from the rates in columns 46, 48 and 50. It then writes the amounts, the tax total
 * and the gross total back into columns 47, 49, 51, 52 and 55. SetAddLess works only on
 * ObjInvoice: each nonzero charge or tax amount goes into AddAmt or LessAmt by the first character
 * of its matching Perc text, then the round-off is added by its sign and both totals are rounded.
 * Within this file the two methods share no state: the grid method reads the registration combo
 * and the reverse-charge check box, while SetAddLess changes ObjInvoice in place.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using System.Xml.Serialization;


using System.Data.SqlClient;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressTMTNew : Form
    {
        /// <summary>
        /// Recomputes the tax columns of every "I" row in one pass, each row on its own, so it can
        /// be called again after any amount or rate cell changes and simply overwrites the earlier
        /// results; rows with any other value in column 10 are not touched.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            // The try covers the whole loop, so the first row that throws ends the pass; rows
            // before it keep their new values and rows after it keep their old ones.
            try
            {
                for (int rowIndex = 0; rowIndex < dataGridView1.Rows.Count; rowIndex++)
                {
                    // Value.ToString() is called on the cell value directly, so a row whose column
                    // 10 cell holds null raises an exception that the catch below reports, and
                    // processing stops at that row.
                    if (dataGridView1[10, rowIndex].Value.ToString() == "I")
                    {
                        // All locals restart at zero for each row, so a blank rate cell gives a 0
                        // rate and a 0 tax amount rather than carrying over the previous row's
                        // figures.
                        double Amount = 0, CGSTRate = 0, cgstamt = 0, SGSTRate = 0, SGSTAmt = 0, IGSTRate = 0, IGSTAmt = 0, Total = 0;
                        Amount = Convert.ToDouble(dataGridView1[45, rowIndex].Value.ToString());

                        // Only the exact text "UnRegistered" with reverse charge unticked takes
                        // the zero-tax branch; any other combo text, or a ticked reverse-charge
                        // box, falls through to the rate-based calculation.
                        if (cmbRegisterd.Text == "UnRegistered" && !chkReverseCharge.Checked)
                        {
                            // The zero-valued locals are written out so that tax amounts from an
                            // earlier calculation are overwritten; the rate columns 46, 48 and 50
                            // are neither read nor cleared in this branch.
                            dataGridView1[47, rowIndex].Value = cgstamt.ToString();
                            dataGridView1[49, rowIndex].Value = SGSTAmt.ToString();
                            dataGridView1[51, rowIndex].Value = IGSTAmt.ToString();
                            Total = cgstamt + SGSTAmt + IGSTAmt;
                            dataGridView1[52, rowIndex].Value = Total.ToString();
                            // With no tax, column 55 ends up equal to the base amount: for
                            // example, 500 in column 45 gives 0 in column 52 and 500 in column 55.
                            Total = Amount + Total;
                            dataGridView1[55, rowIndex].Value = Total.ToString();

                        }
                        else
                        {
                            // A null or blank rate cell counts as 0%; a non-blank value that
                            // double.Parse cannot read under the current culture throws.
                            if (dataGridView1[46, rowIndex].Value != null && dataGridView1[46, rowIndex].Value.ToString().Trim() != "")
                                CGSTRate = double.Parse(dataGridView1[46, rowIndex].Value.ToString());

                            // Worked example: an amount of 333.33 at a 9% rate gives 2999.97 / 100
                            // = 29.9997, which the next line rounds to 30.
                            cgstamt = (Amount * CGSTRate) / 100;
                            // Each component is rounded to two decimals before the components are
                            // summed, so column 52 is the sum of the shown amounts rather than a
                            // rounding of the unrounded sum; AwayFromZero moves an exact midpoint
                            // up in magnitude.
                            cgstamt = Math.Round(cgstamt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, rowIndex].Value = cgstamt.ToString();

                            if (dataGridView1[48, rowIndex].Value != null && dataGridView1[48, rowIndex].Value.ToString().Trim() != "")
                                SGSTRate = double.Parse(dataGridView1[48, rowIndex].Value.ToString());

                            SGSTAmt = (Amount * SGSTRate) / 100;
                            SGSTAmt = Math.Round(SGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, rowIndex].Value = SGSTAmt.ToString();

                            if (dataGridView1[50, rowIndex].Value != null && dataGridView1[50, rowIndex].Value.ToString().Trim() != "")
                                IGSTRate = double.Parse(dataGridView1[50, rowIndex].Value.ToString());

                            // IGST is computed the same way from column 50, and nothing here makes
                            // it exclusive of CGST and SGST, so a row with all three rates filled
                            // gets all three amounts.
                            IGSTAmt = (Amount * IGSTRate) / 100;
                            IGSTAmt = Math.Round(IGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, rowIndex].Value = IGSTAmt.ToString();

                            // Continuing the example with CGST and SGST both at 9% and IGST blank,
                            // the tax total is 30 + 30 + 0 = 60, and column 55 gets 333.33 + 60 =
                            // 393.33.
                            Total = cgstamt + SGSTAmt + IGSTAmt;
                            dataGridView1[52, rowIndex].Value = Total.ToString();
                            Total = Amount + Total;
                            dataGridView1[55, rowIndex].Value = Total.ToString();

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // The message combines the form name, the running method's name obtained through
                // reflection, and the exception's message and source; it is shown to the user,
                // then written to the exception log, and the method returns without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds each nonzero charge and tax amount of ObjInvoice to AddAmt or LessAmt according to
        /// the sign character of its Perc text, then books the round-off and rounds both totals to
        /// two decimals. AddAmt and LessAmt are not cleared first, so every call adds onto whatever
        /// they already hold, and two calls without a reset count each charge twice. There is no
        /// try/catch, so any exception here goes to the caller.
        /// </summary>
        private void SetAddLess()
        {
            String lessOrAdd = "+";

            // Only nonzero amounts are examined, so a zero charge never has its Perc text read;
            // for a nonzero one the Perc text needs at least one character, since Substring(0, 1)
            // throws on an empty string and a null reference also throws.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
                // Only a leading "+" counts as an addition; any other first character, such as
                // "-", sends the amount to LessAmt. The amount is added as stored, so a negative
                // amount under "+" lowers AddAmt.
                if (lessOrAdd == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
                else
                {
                    // LessAmt is a running total of deductions, so the amount is added to it
                    // rather than subtracted.
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
            }
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
            }
            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
            }
            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
            }
            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
            }
            // The same rule applies to the taxes. The blocks run in the order Charges01–05,
            // Tax01–05, Charges06–10, Tax06–10, Charges11–15, and since each block only adds, the
            // order does not change the totals apart from any rounding in the summation.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
                lessOrAdd = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
            }
            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
            {
                lessOrAdd = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
            }
            // Tax03 takes its sign from Tax03Perc; otherwise it follows the same rule as the other
            // taxes.
            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
            {
                lessOrAdd = ObjInvoice.Tax03Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
            }
            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
            {
                lessOrAdd = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
            }
            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
            {
                lessOrAdd = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
            }
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
            }
            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
            }
            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
            }
            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
            }
            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
            }
            // Tax06 to Tax10 follow the same sign rule, each one read only when its amount is
            // nonzero.
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                lessOrAdd = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
            }
            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
            {
                lessOrAdd = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
            }
            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
            {
                lessOrAdd = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
            }
            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
            {
                lessOrAdd = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
            }
            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
            {
                lessOrAdd = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
            }
            // Charges11 to Charges15 are the last items routed by sign; after them only the
            // round-off remains.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
            }
            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
            }
            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
            }
            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
            }
            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
            {
                lessOrAdd = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (lessOrAdd == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
            }
            // The round-off is booked by its own sign rather than by a Perc text. A negative value
            // is subtracted from LessAmt, which adds its magnitude: a round-off of -0.40 raises
            // LessAmt by 0.40. A positive value such as 0.35 goes straight into AddAmt, and zero
            // takes the else branch and changes nothing.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff;
            }
            // Both totals are rounded to two decimals with Math.Round's default midpoint rule,
            // round half to even, not the AwayFromZero rule used in GST_Fuction_Grid: a total of
            // exactly 2.125 becomes 2.12 here, where the grid would give 2.13.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }
    }
}
