/*
 * Folds the invoice's fifteen charge amounts and ten tax amounts into two running totals on
 * ObjInvoice, AddAmt and LessAmt, then folds in the round-off and rounds both totals to two
 * decimals. Each slot pairs an amount with a percentage string, and the first character of that
 * string decides the side: "+" sends the amount to AddAmt, and any other character sends it to
 * LessAmt. The method reads and writes only ObjInvoice, the form's shared invoice object, and
 * returns nothing, so callers read the result from AddAmt and LessAmt. The totals are not cleared
 * here, so they must already hold the intended starting values when the method is called.
 */
#region Imports 

using System;
using System.Windows.Forms;

#endregion
namespace ABM_6.Forms.GVoucher
{
    public partial class frmGExpenseVoucherNew : Form
    {
        #region Methods
        /// <summary>
        /// Works slot by slot in a fixed order: Charges01–05, Tax01–05, Charges06–10, Tax06–10,
        /// Charges11–15, then the round-off. A slot whose amount is exactly zero is skipped, so its
        /// percentage string is never read and may hold anything, even null. For a nonzero amount
        /// the string must have at least one character, because Substring(0, 1) throws
        /// ArgumentOutOfRangeException on an empty string and a null string throws
        /// NullReferenceException. Such a throw leaves the totals holding only the slots handled so
        /// far. Calling twice without resetting AddAmt and LessAmt counts every amount twice.
        /// </summary>
        private void SetAddLess()
        {
            // Holds the one-character sign prefix of the current slot's percentage string. Each
            // slot assigns it before it is compared, so nothing carries over from one slot to the
            // next.
            string SignVal;
            // Worked example, starting from AddAmt = 0 and LessAmt = 0: Charges01Amt = 50 with
            // Charges01Perc "+5" adds 50 to AddAmt, and Charges02Amt = 10 with Charges02Perc "-2"
            // makes LessAmt 10. The amount is added exactly as it stands, so the number after the
            // sign plays no part here. A negative amount under "+" lowers AddAmt rather than
            // moving to LessAmt.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                // Only the leading character is compared. "+5", "+ 5" and "+" all count as
                // additions, while "5" with no sign, " +5" with a leading space, and "-5" all fall
                // to the LessAmt branch.
                SignVal = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
                // The second test of the amount repeats the outer check and is always true inside
                // this block, so only the sign character picks the branch.
                if (SignVal == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
                {
                    // The running total lives on ObjInvoice rather than in a local variable, so
                    // each slot reads the value left by the slot before it and writes its sum
                    // back.
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
                else
                {
                    // The amount is added to LessAmt with its own sign, so positive deductions
                    // build up in LessAmt as positive figures.
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
            }
            // Each later slot repeats this pattern with its own amount and percentage fields. Any
            // change to the sign rule has to be made in every one of the twenty-five blocks.
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                SignVal = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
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
                SignVal = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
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
                SignVal = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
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
                SignVal = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
            }
            // Tax slots follow the same rule as charge slots: the first character of the tax
            // percentage string picks the total. Taxes and charges feed the same two totals, and
            // there is no separate tax sum.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
                SignVal = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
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
                SignVal = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }


            }
            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
            {
                SignVal = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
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
                SignVal = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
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
                SignVal = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }


            }
            // Charges06 to Charges10 come after the first tax group and before the second, and
            // each follows the same "+" or otherwise rule.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                SignVal = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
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
                SignVal = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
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
                SignVal = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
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
                SignVal = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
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
                SignVal = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }


            }
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                SignVal = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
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
                SignVal = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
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
                SignVal = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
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
                SignVal = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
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
                SignVal = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }

            }
            // Charges11 to Charges15 are the last slots processed before the round-off is applied.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                SignVal = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + (-1 * ObjInvoice.Charges11Amt__IM_Charges11Amt);
                }
            }
            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
            {
                SignVal = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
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
                SignVal = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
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
                SignVal = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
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
                SignVal = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (SignVal == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
            }
            // The round-off is split by its own sign, not by a prefix string. A negative value
            // counts as a deduction. Zero or a positive value goes to AddAmt, and zero leaves
            // AddAmt unchanged.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                // Subtracting a negative value adds its magnitude, so LessAmt stays a positive
                // deduction. For RoundOff = -0.40 and LessAmt = 10, LessAmt becomes 10.40.
                ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - (ObjInvoice.RoundOff__IM_RndOff);
            }
            else
            {
                // For RoundOff = 0.35 and AddAmt = 50, AddAmt becomes 50.35.
                ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + (ObjInvoice.RoundOff__IM_RndOff);
            }
            // Rounding happens once, after every slot and the round-off have been summed, so the
            // intermediate sums keep their full precision. Math.Round with two digits and no mode
            // rounds halves to even, so an exact 10.125 becomes 10.12 and 10.375 becomes 10.38.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            // LessAmt gets the same two-decimal, half-to-even rounding, independently of AddAmt.
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }
        #endregion
    }
}
