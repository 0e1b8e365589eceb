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
        /// Splits the invoice's charges, taxes and round-off into AddAmt and LessAmt by the sign
        /// character stored with each entry. The method only adds to both totals and never resets
        /// them, so the caller must zero them first. Otherwise a second call counts every entry
        /// twice.
        /// </summary>
        private void SetAddLess()
        {
            // Each enabled entry overwrites this before reading it, so the initial "+" never
            // decides a branch.
            string tAddLess = "+";
            // An entry with a zero amount is skipped without reading its Perc string. Once the
            // amount is non-zero, Perc must be non-null and at least one character long, or
            // Substring throws. Only a leading "+" counts as add; any other first character, such
            // as "-" or a digit, sends the amount to LessAmt. The amount is added there as stored,
            // with its own sign.
            if (ObjInvoice.Charges01Amt != 0) { tAddLess = ObjInvoice.Charges01Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges01Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges01Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Charges01Amt; } }
            if (ObjInvoice.Charges02Amt != 0) { tAddLess = ObjInvoice.Charges02Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges02Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges02Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Charges02Amt; } }
            if (ObjInvoice.Charges03Amt != 0) { tAddLess = ObjInvoice.Charges03Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges03Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges03Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Charges03Amt; } }
            if (ObjInvoice.Charges04Amt != 0) { tAddLess = ObjInvoice.Charges04Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges04Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges04Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Charges04Amt; } }
            if (ObjInvoice.Charges05Amt != 0) { tAddLess = ObjInvoice.Charges05Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges05Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges05Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Charges05Amt; } }

            // Taxes follow the same sign rule as charges. The order of the blocks does not change
            // the sums, because each entry only adds into one of the two totals.
            if (ObjInvoice.Tax01Amt != 0) { tAddLess = ObjInvoice.Tax01Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax01Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Tax01Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Tax01Amt; } }
            if (ObjInvoice.Tax02Amt != 0) { tAddLess = ObjInvoice.Tax02Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax02Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Tax02Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Tax02Amt; } }
            if (ObjInvoice.Tax03Amt != 0) { tAddLess = ObjInvoice.Tax03Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax03Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Tax03Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Tax03Amt; } }
            if (ObjInvoice.Tax04Amt != 0) { tAddLess = ObjInvoice.Tax04Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax04Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Tax04Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Tax04Amt; } }
            if (ObjInvoice.Tax05Amt != 0) { tAddLess = ObjInvoice.Tax05Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax05Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Tax05Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Tax05Amt; } }

            if (ObjInvoice.Charges06Amt != 0) { tAddLess = ObjInvoice.Charges06Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges06Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges06Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Charges06Amt; } }
            if (ObjInvoice.Charges07Amt != 0) { tAddLess = ObjInvoice.Charges07Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges07Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges07Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Charges07Amt; } }
            if (ObjInvoice.Charges08Amt != 0) { tAddLess = ObjInvoice.Charges08Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges08Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges08Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Charges08Amt; } }
            if (ObjInvoice.Charges09Amt != 0) { tAddLess = ObjInvoice.Charges09Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges09Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges09Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Charges09Amt; } }
            if (ObjInvoice.Charges10Amt != 0) { tAddLess = ObjInvoice.Charges10Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges10Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges10Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Charges10Amt; } }

            if (ObjInvoice.Tax06Amt != 0) { tAddLess = ObjInvoice.Tax06Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax06Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Tax06Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Tax06Amt; } }
            if (ObjInvoice.Tax07Amt != 0) { tAddLess = ObjInvoice.Tax07Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax07Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Tax07Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Tax07Amt; } }
            if (ObjInvoice.Tax08Amt != 0) { tAddLess = ObjInvoice.Tax08Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax08Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Tax08Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Tax08Amt; } }
            if (ObjInvoice.Tax09Amt != 0) { tAddLess = ObjInvoice.Tax09Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax09Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Tax09Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Tax09Amt; } }
            if (ObjInvoice.Tax10Amt != 0) { tAddLess = ObjInvoice.Tax10Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Tax10Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Tax10Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Tax10Amt; } }

            if (ObjInvoice.Charges11Amt != 0) { tAddLess = ObjInvoice.Charges11Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges11Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges11Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + (-1 * ObjInvoice.Charges11Amt); } }
            if (ObjInvoice.Charges12Amt != 0) { tAddLess = ObjInvoice.Charges12Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges12Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges12Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Charges12Amt; } }
            if (ObjInvoice.Charges13Amt != 0) { tAddLess = ObjInvoice.Charges13Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges13Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges13Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Charges13Amt; } }
            if (ObjInvoice.Charges14Amt != 0) { tAddLess = ObjInvoice.Charges14Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges14Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges14Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Charges14Amt; } }
            if (ObjInvoice.Charges15Amt != 0) { tAddLess = ObjInvoice.Charges15Perc.Substring(0, 1); if (tAddLess == "+" && ObjInvoice.Charges15Amt != 0) { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.Charges15Amt; } else { ObjInvoice.LessAmt = ObjInvoice.LessAmt + ObjInvoice.Charges15Amt; } }

            // A negative round-off is subtracted, so LessAmt grows by its size: a RoundOff of
            // -0.30 raises LessAmt by 0.30. A zero or positive round-off goes to AddAmt, and zero
            // leaves it unchanged.
            if (ObjInvoice.RoundOff < 0) { ObjInvoice.LessAmt = ObjInvoice.LessAmt - ObjInvoice.RoundOff; }
            else { ObjInvoice.AddAmt = ObjInvoice.AddAmt + ObjInvoice.RoundOff; }
            // Rounding happens once, after every entry has been added, so the per-entry amounts
            // are summed at full precision. Math.Round with two digits and no midpoint mode rounds
            // halves to even: a decimal 2.345 becomes 2.34, and 2.355 becomes 2.36.
            ObjInvoice.AddAmt = Math.Round(ObjInvoice.AddAmt, 2); ObjInvoice.LessAmt = Math.Round(ObjInvoice.LessAmt, 2);
        }
        #endregion
    }
  }
