/*
 * Splits a purchase challan's extra charges and taxes into two running totals on ObjInvoice. An
 * amount whose rate text starts with "+" joins AddAmt, and any other joins LessAmt. Fifteen charge
 * slots and ten tax slots are checked in turn, and a slot with a zero amount is skipped. The
 * round-off is then placed on one side by its sign, and both totals are rounded to two places.
 * ObjInvoice is the only state used: every slot is read from it, and only its AddAmt and LessAmt
 * fields are written.
 */
using System;
using System.Windows.Forms;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Item.Defination;
using ABM6_Reference.Defination;
using ObbeNix;
using ABM6_Account.Defination;
using Weldano;
using SyncModels;
namespace ABM_6.Forms.Challan
{
    public partial class frmPurchaseChallanGSTNew : Form
    {

        /// <summary>
        /// Sums every non-zero charge and tax slot into ObjInvoice.AddAmt__IM_AddAmt or ObjInvoice.LessAmt__IM_LessAmt.
        /// Both totals are added onto whatever they already hold, because nothing here clears them,
        /// so they must start at zero for a fresh total.
        /// </summary>
        private void SetAddLess()
        {
            // Holds the first character of the current slot's rate text. Every block below sets it
            // again before reading it.
            string sa = "+";
            // A zero amount skips the whole block, so the rate text of an unused slot is never
            // touched and may be empty or null without harm.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                // A slot is read only when its amount is non-zero, so its rate text must then hold
                // at least one character. An empty string makes Substring(0, 1) throw, and a null
                // one fails as well.
                sa = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
                // Only a leading "+" counts as an addition. Any other first character sends the
                // amount to LessAmt unchanged, since the sign lives in the rate text and not in
                // the amount.
                if (sa == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges01Amt__IM_Charges01Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges01Amt__IM_Charges01Amt;
            }
            // Each slot repeats the same test inline with no shared helper. A change to the sign
            // rule has to be made in every block for the slots to stay consistent.
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                // Only the first character is kept. A rate text of "+5" and one of "+18.5" both
                // yield "+", and the digits after it play no part in the sum.
                sa = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                // Inside this block the amount is already known to be non-zero, so the branch
                // turns on the first character alone. For example, an amount of 120 with rate text
                // "-3" raises LessAmt by 120, while the same amount with "+3" raises AddAmt by
                // 120.
                if (sa == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges02Amt__IM_Charges02Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges02Amt__IM_Charges02Amt;
            }
            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
            {
                // The comparison below is an exact string match. A rate text with a leading space,
                // such as " +5", gives " " and sends the amount to LessAmt.
                sa = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                // The amount's own sign is kept. A slot holding -15 with rate text "+2" lowers
                // AddAmt by 15 instead of raising LessAmt.
                if (sa == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges03Amt__IM_Charges03Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges03Amt__IM_Charges03Amt;
            }
            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
            {
                // Charges 4 reads its own rate field, so a slot's side depends only on its own
                // text and not on any neighbouring slot.
                sa = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges04Amt__IM_Charges04Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges04Amt__IM_Charges04Amt;
            }
            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
            {
                // Charges 5 is the last of the first charge group. The next blocks switch to the
                // tax fields before charges resume at 6.
                sa = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges05Amt__IM_Charges05Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges05Amt__IM_Charges05Amt;
            }
            // The taxes follow the same rule as the charges. The slots run as charges 1–5, taxes
            // 1–5, charges 6–10, taxes 6–10, then charges 11–15; each slot is summed on its own,
            // so the order does not change which total it joins.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
                // Tax slots read their own rate fields, so a tax and a charge with the same number
                // can land on opposite sides.
                sa = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                // With tax 1 at 90 and rate text "+9", and no other slots set, AddAmt grows by 90
                // here and LessAmt is unchanged.
                if (sa == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax01Amt__IM_Tax01Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax01Amt__IM_Tax01Amt;
            }
            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
            {
                // As with the charges, a tax rate text that lacks a leading "+" puts the tax
                // amount into LessAmt.
                sa = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax02Amt__IM_Tax02Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax02Amt__IM_Tax02Amt;
            }
            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
            {
                // Tax 3 follows the same pattern; only its amount and rate fields differ.
                sa = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax03Amt__IM_Tax03Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax03Amt__IM_Tax03Amt;
            }
            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
            {
                sa = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax04Amt__IM_Tax04Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax04Amt__IM_Tax04Amt;
            }
            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
            {
                // Tax 5 closes the first tax group. The slot order resumes with charges 6.
                sa = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax05Amt__IM_Tax05Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax05Amt__IM_Tax05Amt;
            }
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                // Charges 6 to 10 repeat the first charge pattern on the next five rate fields.
                sa = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges06Amt__IM_Charges06Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges06Amt__IM_Charges06Amt;
            }
            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
            {
                // The sign character comes only from the rate text, so editing an amount on screen
                // does not move the slot between the totals unless its rate text changes.
                sa = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges07Amt__IM_Charges07Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges07Amt__IM_Charges07Amt;
            }
            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
            {
                sa = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges08Amt__IM_Charges08Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges08Amt__IM_Charges08Amt;
            }
            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
            {
                // Charges 9 follows the same test; an amount with a "+" rate text lands in AddAmt.
                sa = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges09Amt__IM_Charges09Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges09Amt__IM_Charges09Amt;
            }
            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
            {
                sa = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges10Amt__IM_Charges10Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges10Amt__IM_Charges10Amt;
            }
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                // Taxes 6 to 10 form the second tax group and use the same first-character rule as
                // taxes 1 to 5.
                sa = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax06Amt__IM_Tax06Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax06Amt__IM_Tax06Amt;
            }
            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
            {
                sa = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax07Amt__IM_Tax07Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax07Amt__IM_Tax07Amt;
            }
            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
            {
                sa = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax08Amt__IM_Tax08Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax08Amt__IM_Tax08Amt;
            }
            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
            {
                // Tax 9 follows the same pattern; with amount 12 and rate text "-1", LessAmt grows
                // by 12.
                sa = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax09Amt__IM_Tax09Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax09Amt__IM_Tax09Amt;
            }
            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
            {
                // Tax 10 is the last tax slot read. Only charges 11 to 15 remain before the
                // round-off.
                sa = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Tax10Amt__IM_Tax10Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Tax10Amt__IM_Tax10Amt;
            }
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                sa = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges11Amt__IM_Charges11Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += -1 * ObjInvoice.Charges11Amt__IM_Charges11Amt;
            }
            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
            {
                // Charges 12 is read the same way as charges 1 to 10.
                sa = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges12Amt__IM_Charges12Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges12Amt__IM_Charges12Amt;
            }
            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
            {
                sa = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges13Amt__IM_Charges13Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges13Amt__IM_Charges13Amt;
            }
            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
            {
                // Charges 14 follows the same test and adds its amount to the side named by its
                // rate text.
                sa = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges14Amt__IM_Charges14Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges14Amt__IM_Charges14Amt;
            }
            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
            {
                // Charges 15 is the last slot. After it only the round-off remains to be added
                // before rounding.
                sa = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (sa == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0) ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.Charges15Amt__IM_Charges15Amt;
                else ObjInvoice.LessAmt__IM_LessAmt += ObjInvoice.Charges15Amt__IM_Charges15Amt;
            }
            // A negative round-off goes to LessAmt as its size. For example, a RoundOff of -0.40
            // raises LessAmt by 0.40. A zero or positive round-off goes to AddAmt.
            if (ObjInvoice.RoundOff__IM_RndOff < 0) ObjInvoice.LessAmt__IM_LessAmt -= ObjInvoice.RoundOff__IM_RndOff;
            else ObjInvoice.AddAmt__IM_AddAmt += ObjInvoice.RoundOff__IM_RndOff;
            // Rounding happens once, after all the slots and the round-off are summed, so each
            // slot keeps its full precision until here. Math.Round uses banker's rounding by
            // default, so a midpoint such as 10.125 becomes 10.12, not 10.13.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            // Each total is rounded on its own, so their difference can be a cent away from the
            // rounded difference of the raw totals. With AddAmt 0.125 and LessAmt 0.375, the
            // rounded values 0.12 and 0.38 differ by 0.26, while the raw difference of 0.25 needs
            // no rounding.
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);

        }
    }
}
