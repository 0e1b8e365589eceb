/*
 * Splits the purchase order's numbered charge and tax slots into two running totals on ObjInvoice,
 * an add total and a less total. Each of the fifteen charge slots and ten tax slots that has a
 * nonzero amount is routed by the first character of its matching Perc string: "+" sends the
 * amount to AddAmt, and any other character sends it to LessAmt. The round-off value is then
 * placed by its own sign, and both totals are rounded to two decimals. All work is done in place
 * on ObjInvoice, which must already hold the slot amounts and Perc strings when the method runs.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Order
{
    public partial class frmPurchaseOrderGSTNew : Form
    {

        /// <summary>
        /// Reads only ObjInvoice and writes only its AddAmt and LessAmt fields, returning nothing.
        /// The totals are added onto whatever AddAmt and LessAmt already hold and are not zeroed
        /// here, so a second call without clearing them counts every slot twice. Slots are visited
        /// in a fixed sequence: charges 1 to 5, taxes 1 to 5, charges 6 to 10, taxes 6 to 10,
        /// charges 11 to 15, and then the round-off.
        /// </summary>
        private void SetAddLess()
        {
            // sign is reassigned from the current slot's Perc string before every comparison
            // below, so this starting value is never what a test reads.
            string sign = "+";
            // A zero amount skips the slot entirely, so its Perc string is never read. An unused
            // slot can therefore keep an empty or null Perc string without throwing.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                // Only the first character of the Perc string is kept. The string must be non-null
                // and at least one character long whenever the amount is nonzero, since
                // Substring(0, 1) throws ArgumentOutOfRangeException on an empty string and a null
                // reference raises NullReferenceException.
                sign = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
                // The test is an exact, case-sensitive match on "+". A Perc of "+5" goes to the
                // add side, while "-5", "5" or " +5" with a leading space all fall to the less
                // side.
                if (sign == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
                {
                    // Example: with AddAmt at 0 and Charges01Amt at 120.50 under a "+" sign,
                    // AddAmt becomes 120.50, and each later "+" slot keeps adding to it.
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
                else
                {

                    // The amount is added as stored, not negated, so LessAmt collects the value
                    // unchanged. A Charges01Amt of 30 under "-" raises LessAmt by 30, while a
                    // stored -30 would lower it by 30.
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
            }
            // Each later slot repeats this pattern with its own Amt and Perc pair. A slot's sign
            // never carries over to the next slot, because sign is read afresh from that slot's
            // Perc before it is compared.
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                sign = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
                else
                {

                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
            }
            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
            {
                sign = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
            }
            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
            {
                sign = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
            }
            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
            {

                sign = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
            }
            // Tax slots follow the same rule as charge slots. The sign comes from the tax's own
            // Perc string and the amount goes to AddAmt or LessAmt as stored, so taxes and charges
            // share one pair of totals and cannot be told apart afterwards.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
                sign = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
            }
            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
            {

                sign = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
            }
            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
            {
                sign = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
            }
            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
            {

                sign = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
            }
            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
            {
                sign = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
            }
            // Second run of charge slots, 6 to 10, routed exactly like charges 1 to 5.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                sign = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
            }
            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
            {
                sign = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges07Amt__IM_Charges07Amt;

                }
            }
            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
            {
                sign = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
            }
            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
            {
                sign = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
            }
            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
            {
                sign = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
            }
            // Tax slots 6 to 10, routed the same way as taxes 1 to 5.
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                sign = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
            }
            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
            {
                sign = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
            }
            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
            {
                sign = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
            }
            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
            {
                sign = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
            }
            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
            {
                sign = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
            }
            // Last run of charge slots, 11 to 15. As with every earlier slot, each Perc string is
            // read only when its amount is nonzero.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                sign = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
                else
                {

                    ObjInvoice.LessAmt__IM_LessAmt += (-1) * ObjInvoice.Charges11Amt__IM_Charges11Amt;

                }
            }
            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
            {
                sign = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
                else
                {

                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges12Amt__IM_Charges12Amt;

                }
            }
            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
            {
                sign = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges13Amt__IM_Charges13Amt;

                }
            }
            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
            {
                sign = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges14Amt__IM_Charges14Amt;

                }
            }
            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
            {
                sign = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (sign == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges15Amt__IM_Charges15Amt;

                }
            }
            // The round-off is placed by the sign of its own value rather than by a Perc string,
            // so it needs no sign character. A zero round-off takes the else branch and adds
            // nothing.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                // Subtracting a negative value adds its magnitude, so LessAmt grows here. A
                // round-off of -0.30 raises LessAmt by 0.30, keeping the round-off's contribution
                // to LessAmt positive.
                ObjInvoice.LessAmt__IM_LessAmt -= ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                // A positive round-off such as 0.40 raises AddAmt by 0.40.
                ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.RoundOff__IM_RndOff; ;
            }
            // Rounding happens once, after every slot and the round-off have been summed, so the
            // intermediate sums keep full precision. Math.Round with two digits uses the default
            // to-even midpoint rule, so an exact midpoint such as 2.345 becomes 2.34 and 2.355
            // becomes 2.36.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            // LessAmt is rounded the same way but separately from AddAmt, so their difference can
            // be off by a cent from rounding the net once. For example, AddAmt 0.015 rounds to
            // 0.02 and LessAmt 0.005 rounds to 0.00, a difference of 0.02, while the net of 0.01
            // would stay 0.01.
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }
    }
}
