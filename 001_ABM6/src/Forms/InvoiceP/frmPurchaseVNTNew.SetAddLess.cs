/*
 * Folds the invoice's fifteen charge amounts, ten tax amounts and its round-off into two running
 * totals on ObjInvoice: AddAmt for amounts that increase the bill and LessAmt for amounts that
 * reduce it. Each charge or tax amount takes its direction from the first character of its
 * matching Perc string. A "+" sends the amount to AddAmt, and any other character sends it to
 * LessAmt. The method reads and writes only ObjInvoice state that the rest of the form shares, and
 * it adds onto the existing totals instead of replacing them. Both totals are rounded to two
 * decimals once every amount has been added.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;

using LorraTor;

using ABM6_Invoice.Defination;
using ABM6_Invoice;

using ABM6_Reference;
using ABM6_Reference.Defination;

using ABM6_Reports;
using ABM6_Utilites;


using ABM6_Item.Defination;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseVNTNew : Form
    {
        #region Public Methods


        /// <summary>
        /// AddAmt and LessAmt are never cleared here, so the caller must set them to their starting
        /// values before calling. Running it twice on the same invoice counts every nonzero amount
        /// twice. Slots are visited as Charges01–05, Tax01–05, Charges06–10, Tax06–10, Charges11–15
        /// and then round-off. Each step only adds, so the order changes floating-point summation
        /// at most and never which total an amount lands in.
        /// </summary>
        private void SetAddLess()
        {
            // Starts as "+", but every block assigns it from its own Perc string before reading
            // it, so no block inherits the previous slot's sign.
            string TaxPerc = "+";

            // A zero amount skips the block, so its Perc string is never read. The test is an
            // exact double comparison, so even a tiny nonzero leftover such as 0.0000001 enters
            // the block and is classified.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0.00)
            {
                // Substring(0, 1) throws ArgumentOutOfRangeException on an empty string and
                // NullReferenceException on null. Any slot with a nonzero amount therefore needs a
                // Perc string of at least one character.
                TaxPerc = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
                // The amount is already known to be nonzero here, so the first character alone
                // decides the branch. For example, amount 50 with Perc "+5" raises AddAmt by 50,
                // while the same amount with "-5", or any string not starting with "+", raises
                // LessAmt by 50. The amount is added unchanged, so a negative amount routed to
                // LessAmt lowers that total.
                if (TaxPerc == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
            }

            // Charges02 follows exactly the same rule and writes to the same two totals, so an
            // amount's slot number has no effect on where it is counted.
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
            }

            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
            }

            // A Perc string that begins with a space or a digit, such as " 5" or "5", counts as a
            // reduction, because only a leading "+" selects AddAmt.
            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
            }

            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
            }

            // Tax amounts share the charges' sign rule and their totals, so once this method
            // returns, AddAmt and LessAmt do not separate taxes from charges.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
            }

            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
            }

            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0.00)
            {
                // Tax03 reads its sign from Tax03Perc, the one Perc member here without the
                // double-underscore suffix. Its classification is otherwise identical to the other
                // tax slots.
                TaxPerc = ObjInvoice.Tax03Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
            }

            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
            }

            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
            }

            // Charges06 to Charges10 resume the charge slots after the first five taxes and are
            // handled exactly like Charges01–05.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
            }

            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
            }

            // LessAmt is the fallback for every first character other than "+", so a leading "-"
            // is never tested on its own.
            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
            }

            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
            }

            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
            }

            // Tax06 to Tax10 repeat the tax handling of Tax01–05 with their own amount and Perc
            // pairs.
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
            }

            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
            }

            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
            }

            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
            }

            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
            }

            // Charges11 to Charges15 are the last slots before round-off. Any slot added later
            // would need its own block here to be counted in either total.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
            }

            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
            }

            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
            }

            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
            }

            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0.00)
            {
                TaxPerc = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (TaxPerc == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0.00)
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                else
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
            }

            // Unlike the slots, round-off takes its direction from the sign of its value rather
            // than from a Perc string. A negative value is subtracted from LessAmt, which adds its
            // magnitude: RoundOff -0.30 with LessAmt 12.00 gives 12.30. A zero or positive value
            // goes to AddAmt, and zero leaves it unchanged.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
                ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff;
            else
                ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff;

            // Rounding happens once, after all additions, so the individual amounts are summed at
            // full double precision. Math.Round with two digits uses the default midpoint-to-even
            // rule, so an exact midpoint such as 0.125 becomes 0.12 while 0.375 becomes 0.38.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            // LessAmt is rounded by the same rule, after the round-off has been folded in, so both
            // totals leave this method with at most two decimal places.
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);

        }

        #endregion

    }
}
