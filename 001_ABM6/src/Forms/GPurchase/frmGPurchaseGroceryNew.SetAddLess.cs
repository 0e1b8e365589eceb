/*
 * Sorts an invoice's fifteen charge amounts and ten tax amounts, plus its round-off, into two
 * running totals on ObjInvoice: an add total and a less total. Each nonzero amount is routed by
 * the first character of its matching Perc string. A leading "+" sends it to AddAmt, and any other
 * character sends it to LessAmt, with the amount added unchanged either way. The round-off goes to
 * AddAmt when zero or positive and is subtracted from LessAmt when negative, and then both totals
 * are rounded to two decimals. The method reads and writes only the shared ObjInvoice object and
 * adds to whatever totals it already holds.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.GPurchase
{
	public partial class frmGPurchaseGroceryNew : Form
	{
    



        /// <summary>
        /// The method adds onto the current AddAmt and LessAmt rather than assigning them, so for
        /// the totals to cover only this invoice both must be zero on entry. Running it twice on
        /// the same invoice without that reset counts every charge, tax and round-off twice. Each
        /// block only adds, so the fixed block order does not change the totals beyond
        /// floating-point summation effects.
        /// </summary>
        private void SetAddLess()
        {
            string text = "+";
            // A zero amount skips the whole block, so its Perc string is never read and may be
            // empty or null without throwing here.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0.0)
            {
                // Only the first character of the Perc string matters. For a nonzero amount the
                // string must hold at least one character: Substring(0, 1) throws
                // ArgumentOutOfRangeException on an empty string, and a null string throws
                // NullReferenceException.
                text = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
                // The comparison is exact and case-sensitive on a one-character string, so a
                // leading space, as in " +5", routes the amount to LessAmt. Example: Perc "+2%"
                // with amount 50.00 raises AddAmt by 50.00.
                if (text == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
                else
                {
                    // Every first character other than "+" lands here, including "-", a digit or a
                    // letter. The Perc string picks the bucket but never flips the amount's sign,
                    // so a negative amount here lowers LessAmt.
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
            }
            // Each later block repeats this pattern with its own amount and Perc pair, in the
            // order Charges01 to 05, Tax01 to 05, Charges06 to 10, Tax06 to 10, then Charges11 to
            // 15.
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0.0)
            {
                text = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
            }
            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0.0)
            {
                text = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
            }
            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0.0)
            {
                text = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
            }
            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0.0)
            {
                text = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
            }
            // Tax amounts go through the same routing as charges, so a tax whose Perc string does
            // not begin with "+" is counted in LessAmt rather than AddAmt. Example: Tax01Amt 9.00
            // with Tax01Perc "+9" raises AddAmt by 9.00.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0.0)
            {
                text = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
            }
            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0.0)
            {
                text = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
            }
            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0.0)
            {
                text = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
            }
            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0.0)
            {
                text = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
            }
            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0.0)
            {
                text = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
            }
            // When adding or editing a slot, the Amt and Perc properties in one block must belong
            // to the same slot. Mixing slots would route one amount by another slot's sign
            // character, or skip a nonzero amount because a different slot is zero.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0.0)
            {
                text = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
            }
            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0.0)
            {
                text = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
            }
            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0.0)
            {
                text = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
            }
            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0.0)
            {
                text = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
            }
            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0.0)
            {
                text = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
            }
            // Tax06 to Tax10 come after the second group of charges and follow the identical
            // routing rule.
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0.0)
            {
                text = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
            }
            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0.0)
            {
                text = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
            }
            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0.0)
            {
                text = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
            }
            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0.0)
            {
                text = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
            }
            // Tax10 is the last tax slot. Every tax block, like every charge block, writes only
            // into AddAmt or LessAmt and leaves the slot's own Amt and Perc values unchanged.
            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0.0)
            {
                text = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
            }
            // Charges11 to Charges15 are the last group routed before the round-off is applied.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0.0)
            {
                text = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
                else
                {
                    // This branch adds the amount as stored to LessAmt, so a stored 4.00 raises
                    // LessAmt by 4.00.
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
            }
            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0.0)
            {
                text = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
            }
            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0.0)
            {
                text = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
            }
            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0.0)
            {
                text = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
            }
            // Worked trace from zero totals: Charges01 50.00 with "+", Tax01 9.00 with "+" and
            // Charges02 20.00 with "-" give AddAmt 59.00 and LessAmt 20.00 before the round-off.
            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0.0)
            {
                text = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (text == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0.0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
            }
            // The round-off ignores any Perc string and is routed by its own sign, so LessAmt only
            // grows by the absolute value of a negative round-off.
            if (ObjInvoice.RoundOff__IM_RndOff < 0.0)
            {
                // Subtracting a negative value raises LessAmt: RndOff -0.30 turns LessAmt 20.00
                // into 20.30.
                ObjInvoice.LessAmt__IM_LessAmt -= ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                // Zero and positive round-off both land here, and zero changes nothing. Continuing
                // the trace, RndOff 0.45 would turn AddAmt 59.00 into 59.45.
                ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.RoundOff__IM_RndOff;
            }
            // Rounding happens once, after all additions, so intermediate sums keep full double
            // precision. Math.Round with two digits uses MidpointRounding.ToEven by default, and a
            // value such as 12.3456 becomes 12.35.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            // LessAmt is rounded separately from AddAmt, so a net figure taken as AddAmt minus
            // LessAmt is a difference of already rounded values. In the trace, LessAmt 20.30 stays
            // 20.30.
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }
    }
}
