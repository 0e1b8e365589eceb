/*
 * Totals the invoice's extra charges, taxes and round-off from ObjInvoice into its two summary
 * fields, AddAmt and LessAmt. SetAddLess reads fifteen charge amounts and ten tax amounts. Each
 * nonzero one goes to AddAmt or LessAmt according to the first character of its paired Perc
 * string. It then folds in the round-off by its sign and rounds both totals to two decimals. The
 * totals live on the shared ObjInvoice object, so whatever those fields held before the call is
 * kept and added to, and code that reads them should run after this method.
 */
using System;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Utilites;
using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using ExpandableGridView;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVNTNew : Form
    {
        #region [-----Methods-----]
        /// <summary>
        /// Each nonzero amount is routed by one character: a Perc string starting with '+' sends it
        /// to AddAmt, and any other first character sends it to LessAmt. The amount is added
        /// unchanged in both cases, so LessAmt collects the amounts to take off rather than their
        /// negatives. Nothing here clears AddAmt or LessAmt, so calling the method twice on the
        /// same invoice without resetting them counts every amount twice.
        /// </summary>
        private void SetAddLess()
        {
            // The starting value is never read, because every block that compares tAddLess first
            // overwrites it from its own Perc string.
            string tAddLess = "+";
            // Worked case: a Charges01Amt of 50 with a Perc string beginning '-' fails the '+'
            // test, so LessAmt grows by 50 and AddAmt is untouched. A zero amount skips the block,
            // so its Perc string is not read. A nonzero amount needs a Perc string of at least one
            // character, or Substring(0, 1) throws.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0) { tAddLess = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt; } }
            // Charges two to five repeat the same test, and each reads only its own Perc string,
            // so the routing of one charge never depends on another.
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0) { tAddLess = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt; } }
            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0) { tAddLess = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt; } }
            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0) { tAddLess = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt; } }
            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0) { tAddLess = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt; } }

            // Taxes follow the same rule as charges. For example, a Tax01Amt of 18 with a Perc
            // string beginning '+' raises AddAmt by 18.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0) { tAddLess = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt; } }
            // Any first character other than '+', including a space or a digit, counts as less, so
            // a Perc string written without a sign sends its tax to LessAmt.
            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0) { tAddLess = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt; } }
            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0) { tAddLess = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt; } }
            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0) { tAddLess = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt; } }
            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0) { tAddLess = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt; } }

            // Charges six to ten use the same pattern. Interleaving the charge and tax groups has
            // no effect on the totals, because each step only adds into AddAmt or LessAmt.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0) { tAddLess = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt; } }
            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0) { tAddLess = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt; } }
            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0) { tAddLess = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt; } }
            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0) { tAddLess = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt; } }
            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0) { tAddLess = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt; } }

            // Taxes six to ten are routed exactly like the first five.
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0) { tAddLess = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt; } }
            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0) { tAddLess = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt; } }
            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0) { tAddLess = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt; } }
            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0) { tAddLess = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt; } }
            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0) { tAddLess = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt; } }

            // These are the last five charges; after them all fifteen charge amounts and ten tax
            // amounts have been considered.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0) { tAddLess = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt; } }
            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0) { tAddLess = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt; } }
            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0) { tAddLess = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt; } }
            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0) { tAddLess = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt; } }
            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0) { tAddLess = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0) { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt; } else { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt; } }

            // Round-off is routed by its own sign, not by a Perc string. A negative value is
            // subtracted from LessAmt, which raises it by that value's size: a RoundOff of -0.40
            // increases LessAmt by 0.40. A zero or positive value goes to AddAmt, so 0.30 raises
            // AddAmt by 0.30, and zero leaves both totals unchanged.
            if (ObjInvoice.RoundOff__IM_RndOff < 0) { ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff; }
            else { ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff; }
            // Rounding comes last so the sums keep full precision until every amount is in.
            // Math.Round with two digits and no mode rounds a midpoint to the even neighbour, so a
            // decimal 12.345 becomes 12.34 while 12.355 becomes 12.36.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2); ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }
        #endregion
    }
  }
