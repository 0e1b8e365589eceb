/*
 * Folds an invoice's fifteen charge slots and ten tax slots, plus its round-off, into two running
 * totals on the shared ObjInvoice object: AddAmt for amounts to add and LessAmt for amounts to
 * deduct. For each slot with a nonzero amount, SetAddLess reads the first character of that slot's
 * matching Perc string. It sends the amount to AddAmt when that character is "+" and to LessAmt
 * otherwise. The round-off then goes to LessAmt when it is negative, where it is stored as a
 * positive amount, or to AddAmt otherwise, and both totals are rounded to two decimals. The method
 * only adds onto the totals it finds, so they must already hold their starting values when it is
 * called.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVNTNew : System.Windows.Forms.Form
    {
        #region Method SetAddLess

        /// <summary>
        /// Walks the slots in a fixed order: Charges01 to 05, Tax01 to 05, Charges06 to 10, Tax06
        /// to 10, then Charges11 to 15. Each slot writes only to AddAmt or LessAmt and reads
        /// nothing another slot wrote. Calling the method twice without clearing AddAmt and LessAmt
        /// counts every slot twice.
        /// </summary>
        private void SetAddLess()
        {
            // Each slot that is processed overwrites Sign before comparing it, so this starting
            // "+" never decides a slot.
            string Sign = "+";

            #region Charges01

            // A zero amount skips the slot entirely, so its Perc string is never read, and an
            // unused slot can carry an empty or null Perc value without an exception.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                // Only the first character of the Perc text is the direction flag: a Perc of "+5"
                // makes Sign "+", and "-5" makes it "-". If the amount is nonzero and Perc is
                // empty, Substring throws ArgumentOutOfRangeException. A null Perc throws
                // NullReferenceException. Either one ends the method with the earlier slots
                // already added into the totals.
                Sign = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);

                // Any first character other than "+" counts as a deduction, not only "-"; a Perc
                // of "5" or " 5" sends the amount to LessAmt.
                if (Sign == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
                {
                    // The amount is added exactly as stored and its own sign is not inspected, so
                    // a negative amount on a "+" slot lowers AddAmt instead of raising it.
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
                else
                {
                    // LessAmt holds deductions as positive amounts. With Charges01Amt 40 and a
                    // Perc starting with "-", LessAmt goes from 0 to 40, and AddAmt is not touched
                    // here.
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
            }

            #endregion Charges01

            #region Charges02

            // Charges02 through Charges05 repeat the Charges01 test-and-route steps, each against
            // its own Perc field.
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                Sign = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
            }

            #endregion Charges02

            #region Charges03

            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
            {
                Sign = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
            }

            #endregion Charges03

            #region Charges04

            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
            {
                Sign = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
            }

            #endregion Charges04

            #region Charges05

            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
            {
                Sign = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
            }

            #endregion Charges05

            #region Tax01

            // Tax slots follow the same rule as charge slots: the direction comes from the Tax
            // Perc text, not from the amount, so a tax flagged "-" is counted as a deduction.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
                Sign = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
                else
                {
                    // For example, Tax01Amt 18 with Tax01Perc "-2" adds 18 to LessAmt, while the
                    // same amount with "+2" would add 18 to AddAmt.
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
            }

            #endregion Tax01

            #region Tax02

            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
            {
                Sign = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
            }

            #endregion Tax02

            #region Tax03

            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
            {
                Sign = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
            }

            #endregion Tax03

            #region Tax04

            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
            {
                Sign = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
            }

            #endregion Tax04

            #region Tax05

            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
            {
                Sign = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
            }

            #endregion Tax05

            #region Charges06

            // The second run of charges, Charges06 to Charges10, comes after the first five taxes,
            // but each block reads only its own amount and Perc field.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                Sign = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
            }

            #endregion Charges06

            #region Charges07

            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
            {
                Sign = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
            }

            #endregion Charges07

            #region Charges08

            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
            {
                Sign = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
            }

            #endregion Charges08

            #region Charges09

            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
            {
                Sign = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
            }

            #endregion Charges09

            #region Charges10

            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
            {
                Sign = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
            }

            #endregion Charges10

            #region Tax06

            // Each block uses the same slot number for its amount and its Perc field. A new or
            // edited slot must name that slot in all three places: the zero test, the Substring
            // call and the accumulation.
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                Sign = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
            }

            #endregion Tax06

            #region Tax07

            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
            {
                Sign = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
            }

            #endregion Tax07

            #region Tax08

            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
            {
                Sign = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
            }

            #endregion Tax08

            #region Tax09

            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
            {
                Sign = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
            }

            #endregion Tax09

            #region Tax10

            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
            {
                Sign = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
            }

            #endregion Tax10

            #region Charges11

            // Charges11 to Charges15 are the last slots. The round-off below is applied only after
            // all twenty-five slots have been summed.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                Sign = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
            }

            #endregion Charges11

            #region Charges12

            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
            {
                Sign = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
            }

            #endregion Charges12

            #region Charges13

            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
            {
                Sign = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
            }

            #endregion Charges13

            #region Charges14

            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
            {
                Sign = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
            }

            #endregion Charges14

            #region Charges15

            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
            {
                Sign = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);

                if (Sign == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
            }

            #endregion Charges15

            // The round-off is never checked against a Perc sign; its own sign picks the total. A
            // zero round-off takes the else branch and leaves AddAmt unchanged.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                // Subtracting a negative round-off raises LessAmt by its magnitude. With LessAmt
                // 40 and RoundOff -0.3, LessAmt becomes 40.3, so LessAmt stays a positive
                // deduction.
                ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                // A positive round-off such as 0.45 raises AddAmt, for example from 50 to 50.45.
                ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff;
            }

            // Rounding happens once, after all slots and the round-off are summed, so fractions
            // beyond two decimals in single slots are kept until this point. Math.Round with no
            // MidpointRounding argument rounds a value that is exactly halfway to the even last
            // digit.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            // LessAmt is rounded separately from AddAmt. AddAmt minus LessAmt can therefore differ
            // in the last cent from the rounded difference of the unrounded totals.
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }

        #endregion Method SetAddLess
    }
}
