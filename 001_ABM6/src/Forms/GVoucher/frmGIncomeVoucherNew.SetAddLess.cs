/*
 * Splits the voucher's fifteen charges, ten taxes and round-off between two running totals on
 * ObjInvoice: AddAmt for amounts that raise the bill and LessAmt for amounts that lower it. It
 * reads only ObjInvoice fields. These are the amounts and Perc texts that SetChargesAndTotal
 * copies from the summary rows of dataGridView1, and the RoundOff that method reads from the
 * round-off row. Called after SetChargesAndTotal, it works on the grid's current values; called
 * before, it works on whatever ObjInvoice already held. The blocks visit charges 1 to 5, taxes 1
 * to 5, charges 6 to 10, taxes 6 to 10 and charges 11 to 15, the same order as the grid rows.
 */
using System;
using System.Net.Mail;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using ABM_6.Forms.Invoice;
using ABM_6.Forms.Voucher;
using ABM_6.Forms.Order;
using ABM_6.Forms.Challan;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Reference;
using ABM6_Reference.Defination;
using ExpandableGridView;
using ABM6_Utilites;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using ABM6_Voucher;
using IxveRix;
using ABM6_Account;
using LorraTor;
using ABM6_Quote;
using ABM6_Item.Defination;
using ABM6_Challan;
using ABM6_Complaint;
using ABM6_Reports; 
using ClassLibrary1;
using ABM6_Item;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;
using Newtonsoft.Json;

namespace ABM_6.Forms.GVoucher
{
    public partial class frmGIncomeVoucherNew : Form
    {
        /// <summary>
        /// Sorts every nonzero charge and tax into AddAmt or LessAmt by the leading sign of its
        /// Perc text. It then applies RoundOff and rounds both totals to two decimals. Amounts are
        /// added onto whatever AddAmt and LessAmt already hold, so both must be cleared before each
        /// call or the same amounts are counted again.
        /// </summary>
        private void SetAddLess()
        {
            // Every block assigns ChargeType before testing it, so the sign read for one charge or
            // tax never carries over to the next.
            String ChargeType = "+";
            // A zero amount is skipped before its Perc text is read, so a blank or null sign field
            // causes no error when the charge is empty.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                // Only the first character of the Perc text decides the side. Substring(0, 1)
                // throws on an empty string, and a null Perc fails before that, so every nonzero
                // amount must come with a non-empty sign field.
                ChargeType = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
                // Only an exact "+" counts as an addition. A "-", a digit, a space or any other
                // character sends the amount to LessAmt. Here the amount is added with its own
                // sign, so only the Perc text picks the side.
                if ((ChargeType == "+") && (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
            }

            // Worked example for one block: Charges02Amt 50 with Perc text "+5" gives ChargeType
            // "+" and raises AddAmt by 50. The same 50 with Perc text "-5" or "5" raises LessAmt
            // by 50 instead.
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                // This Perc text is the string SetChargesAndTotal stores from SetChargesPerc for
                // the Charges02 row, so that method's result decides which total this amount
                // joins.
                ChargeType = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
            }

            // A very small nonzero double such as 0.001 still passes this test. Its Perc text must
            // therefore be non-empty, and it is added to a total before the final rounding.
            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
            {
                // This method has no try block of its own. If a Substring call throws, the totals
                // keep what the earlier blocks added and the exception passes straight to the
                // caller.
                ChargeType = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
            }

            // A negative amount whose Perc text starts with "+" lowers AddAmt and leaves LessAmt
            // alone. For example, AddAmt 100 with Charges04Amt -30 gives 70.
            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
            {
                ChargeType = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
            }

            // Charges05 ends the first charge group. The TotalAmt02 subtotal that
            // SetChargesAndTotal reads for this group plays no part here, because both totals are
            // built from the single amounts.
            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
            {
                ChargeType = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
            }

            // Taxes follow the same leading-sign rule as charges. Each amount joins exactly one of
            // the two totals.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
                // Whether an entry is a tax or a charge makes no difference to the side it lands
                // on. For example, Tax01Amt 18 with Perc text "9" raises LessAmt by 18.
                ChargeType = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
            }

            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
            {
                ChargeType = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
            }

            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
            {
                ChargeType = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
            }

            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
            {
                ChargeType = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
            }

            // Tax05 ends the first tax group. The grid's TotalAmt03 subtotal row that follows it
            // is not used here.
            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
            {
                ChargeType = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
            }

            // Charges06 to Charges10 come from the third group of grid rows. SetChargesAndTotal
            // reads their amounts with no fallback to 0, so a null cell stops that copy instead of
            // producing a zero here.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                ChargeType = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
            }

            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
            {
                ChargeType = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
            }

            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
            {
                ChargeType = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
            }

            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
            {
                ChargeType = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
            }

            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
            {
                ChargeType = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
            }

            // Tax06 to Tax10 are sorted by their Perc sign like every other tax. The purchase cess
            // and GST accounts that SetChargesAndTotal assigns to Tax07 to Tax10 do not affect
            // which total an amount joins.
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                ChargeType = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
            }

            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
            {
                ChargeType = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
            }

            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
            {
                ChargeType = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
            }

            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
            {
                ChargeType = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
            }

            // Tax10 is the last tax. After it only Charges11 to Charges15 and the round-off
            // remain, and all of them feed the same two totals.
            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
            {
                ChargeType = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
            }

            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                ChargeType = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + (-1 * ObjInvoice.Charges11Amt__IM_Charges11Amt); ;
            }

            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
            {
                ChargeType = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
            }

            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
            {
                ChargeType = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
            }

            // Each amount is added to a running double, so small binary errors from the many
            // additions are removed only by the two-place rounding at the end.
            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
            {
                ChargeType = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
            }

            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
            {
                ChargeType = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if ((ChargeType == "+") && (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0))
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
            }

            // A negative round-off goes to the deducted side as a positive amount, and any other
            // value goes to the added side. For example, RoundOff -0.40 raises LessAmt by 0.40,
            // RoundOff 0.35 raises AddAmt by 0.35, and 0 leaves both totals unchanged.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                // Subtracting the negative value adds its size. For example, LessAmt 120.00 minus
                // RoundOff -0.40 gives 120.40, and the round-off is kept as a positive deduction.
                ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                // Unlike the charges and taxes, RoundOff needs no Perc text: only its numeric sign
                // picks the side. A zero value still takes this branch and changes nothing.
                ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff;
            }

            // Rounding happens only once, after every charge, tax and the round-off have been
            // summed, so each amount keeps full precision until here. Math.Round without a
            // MidpointRounding argument sends an exact midpoint to the even digit, so 2.345
            // becomes 2.34 and 2.355 becomes 2.36.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            // LessAmt is rounded separately from AddAmt, so their difference afterwards can be
            // 0.01 away from the rounded difference of the unrounded sums. For example, 10.004 and
            // 5.006 become 10.00 and 5.01, giving a net of 4.99, while 10.004 - 5.006 = 4.998
            // would round to 5.00.
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }
    }
}
