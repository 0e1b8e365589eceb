/*
 * Folds the invoice's fifteen charge slots, ten tax slots and its round-off into two running
 * totals on ObjInvoice, AddAmt and LessAmt. Each slot with a nonzero amount is routed by the first
 * character of its matching percentage string: a literal "+" sends the amount to AddAmt, and any
 * other character sends it to LessAmt. The round-off then goes to LessAmt as its magnitude when
 * negative, or to AddAmt otherwise, and both totals are rounded to two decimals at the very end.
 * The only state read or written is on ObjInvoice, and nothing is returned. AddAmt and LessAmt are
 * never cleared here, so whatever they hold on entry is carried into the result.
 */
using System;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Reference.Defination;
using ABM6_Reference;
using ABM6_Utilites;
using ABM6_Account.Defination;
using ABM6_Item;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Linq.Expressions;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWELNEFENNew : Form
    {

        #region Functions

        /// <summary>
        /// Adds each tax and charge amount to ObjInvoice.AddAmt or ObjInvoice.LessAmt, then applies
        /// the round-off and rounds both totals. The totals are only ever added to, never reset, so
        /// a caller that needs fresh totals must zero them before calling. Calling this twice on
        /// the same invoice without a reset counts every slot and the round-off twice. Slots are
        /// visited in a fixed order: Charges01-05, Tax01-05, Charges06-10, Tax06-10, Charges11-15.
        /// Each slot lands in one total or the other on its own, so this order never changes which
        /// total a slot joins.
        /// </summary>
        private void SetAddLess()
        {
            // Every block assigns this variable before comparing it, so this starting "+" never
            // decides a branch. It only gives the variable a definite value.
            string sPercSign = "+";

            #region  Tax and Charges

            // A zero amount skips the slot entirely, so its percentage string is not read at all
            // and may be null or empty without harm. When the amount is nonzero, the string must
            // be non-null and at least one character long. Otherwise Substring(0, 1) throws
            // NullReferenceException or ArgumentOutOfRangeException, and the totals are left
            // partly updated.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                // Only the first character is kept. For example, a percentage string of "+5"
                // yields "+", while "-2", "5" or " +5" yield "-", "5" and " ".
                sPercSign = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);

                // The comparison is an exact string match, so only a leading "+" adds. Any other
                // first character, including a digit or a space, falls to the else branch. The
                // second test repeats the outer guard, so inside this block the sign alone picks
                // the branch.
                if ((sPercSign == "+") && (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0))
                {
                    // The amount is added as stored, with no check on its sign. A negative amount
                    // under a "+" sign therefore lowers AddAmt instead of raising it.
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
                else
                {
                    // The amount is added to LessAmt as stored, not negated. For example,
                    // Charges01Amt = 50 with a percentage string of "-2" raises LessAmt by 50, and
                    // the later subtraction of LessAmt, wherever it happens, is what reduces the
                    // invoice.
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
            }
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                sPercSign = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0))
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
                sPercSign = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0))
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
                sPercSign = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0))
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
                sPercSign = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
            }
            // Tax slots follow exactly the same sign rule as charge slots, so a tax whose
            // percentage string starts with anything other than "+" is counted as a deduction.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
                sPercSign = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0))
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
                sPercSign = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0))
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
                sPercSign = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0))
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
                sPercSign = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0))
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
                sPercSign = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
            }
            // Charges06-10 are handled here, after the first five tax slots, and use the same
            // first-character routing. Adding a new slot means copying one whole block and
            // pointing all four references at the new Amt and Perc pair.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                sPercSign = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0))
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
                sPercSign = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0))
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
                sPercSign = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0))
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
                sPercSign = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0))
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
                sPercSign = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
            }
            // The second group of tax slots, Tax06-10, continues the same pattern.
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                sPercSign = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0))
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
                sPercSign = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0))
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
                sPercSign = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0))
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
                sPercSign = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0))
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
                sPercSign = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
            }
            // The last group, Charges11-15, finishes the tax and charge pass. After this block
            // every nonzero slot has been added, still unrounded, to one of the two totals.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                sPercSign = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0))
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
                sPercSign = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0))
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
                sPercSign = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0))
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
                sPercSign = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
            }
            // Charges15 is the final slot. Its result feeds into the same unrounded totals that
            // the round-off step below adjusts.
            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
            {
                sPercSign = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);

                if ((sPercSign == "+") && (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
            }

            #endregion  Tax and Charges

            #region Round Off

            // The round-off is split by sign so that both totals only ever grow by a non-negative
            // adjustment from this step. A round-off of exactly zero takes the else branch and
            // changes nothing.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                // Subtracting a negative value adds its magnitude. For example, RoundOff = -0.37
                // and LessAmt = 12.00 give 12.00 - (-0.37) = 12.37.
                ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                // A positive round-off is added directly. For example, RoundOff = 0.25 and AddAmt
                // = 100.00 give 100.25.
                ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff;
            }

            // Rounding happens once, after all slots and the round-off are summed, so the
            // intermediate sums above keep full precision. Math.Round with a digit count and no
            // MidpointRounding argument rounds halves to even, so 10.125 becomes 10.12 rather than
            // 10.13.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            // LessAmt gets the same two-decimal, half-to-even rounding as AddAmt. Both totals
            // therefore hold at most two decimal places when the method returns.
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);

            #endregion  Round Off
        }
       
        #endregion
    }
}
