/*
 * Works out an invoice's added and deducted totals from its charge, tax and round-off amounts, and
 * writes the fields of a comma-separated charge string back into one row of the form's grid.
 * SetAddLess reads and updates only ObjInvoice. Each nonzero charge or tax amount is routed by the
 * first character of its matching percentage string, the round-off is routed by its own sign, and
 * both totals end rounded to two decimals. ReversSetChargesPerc changes only dataGridView1: it
 * splits its input on commas and fills columns 31, 5, 34 and 2 of the given row. Errors in
 * ReversSetChargesPerc are caught, shown and logged, while SetAddLess lets them propagate.
 */
namespace ABM_6.Forms.InvoiceP
{
    using System;
    using System.Windows.Forms;
    using MySql.Data.MySqlClient;
    using Microsoft.Office.Interop.Excel;
    using System.Reflection;
    using System.Windows;
    using Excel = Microsoft.Office.Interop.Excel;
    
    public partial class frmPurchaseInvoiceZENVATECNew : Form
    {
        /// <summary>
        /// Adds onto the current AddAmt and LessAmt instead of starting from zero, so the caller
        /// must clear both first; calling it twice on the same invoice counts every item twice.
        /// Twenty-five items are checked the same way, fifteen charges and ten taxes, and the
        /// round-off comes last. For example, Charges01Amt 50 with Perc "+5" and Tax01Amt 9 with
        /// Perc "-18" add 50 to AddAmt and 9 to LessAmt.
        /// </summary>
        private void SetAddLess()
        {
            // This value is read only after a block has reassigned it, so the "+" start value
            // never decides a branch.
            string sign = "+";
            // Zero amounts are skipped before the percentage string is read, so a zero item may
            // carry an empty or null Perc string. A nonzero item with an empty Perc makes
            // Substring throw ArgumentOutOfRangeException, and nothing in this method catches it.
            if ((ObjInvoice.Charges01Amt__IM_Charges01Amt != 0))
            {
                sign = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
                // The repeated amount test is always true inside the outer block, so the branch
                // rests on the sign alone: exactly "+" goes to AddAmt, while "-", a digit, a space
                // or any other first character goes to LessAmt.
                if (((sign == "+") 
                            && (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)))
                {
                    // The amount is added as stored, with no sign change, so a negative amount
                    // under a "+" sign lowers AddAmt.
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt);
                }
                else
                {
                    // Nothing is subtracted here. The deduction is kept as a positive running sum
                    // in LessAmt, and a stored negative amount would reduce LessAmt instead.
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt);
                }
            }
            if ((ObjInvoice.Charges02Amt__IM_Charges02Amt != 0))
            {
                sign = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt);
                }
            }
            if ((ObjInvoice.Charges03Amt__IM_Charges03Amt != 0))
            {
                sign = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt);
                }
            }
            if ((ObjInvoice.Charges04Amt__IM_Charges04Amt != 0))
            {
                sign = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt);
                }
            }
            if ((ObjInvoice.Charges05Amt__IM_Charges05Amt != 0))
            {
                sign = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt);
                }
            }
            // Taxes 01 to 05 use the same rule as the charges, each keyed on its own Tax Perc
            // string.
            if ((ObjInvoice.Tax01Amt__IM_Tax01Amt != 0))
            {
                sign = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt);
                }
            }
            if ((ObjInvoice.Tax02Amt__IM_Tax02Amt != 0))
            {
                sign = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt);
                }
            }
            if ((ObjInvoice.Tax03Amt__IM_Tax03Amt != 0))
            {
                sign = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt);
                }
            }
            if ((ObjInvoice.Tax04Amt__IM_Tax04Amt != 0))
            {
                sign = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt);
                }
            }
            if ((ObjInvoice.Tax05Amt__IM_Tax05Amt != 0))
            {
                sign = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt);
                }
            }
            if ((ObjInvoice.Charges06Amt__IM_Charges06Amt != 0))
            {
                sign = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt);
                }
            }
            if ((ObjInvoice.Charges07Amt__IM_Charges07Amt != 0))
            {
                sign = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt);
                }
            }
            if ((ObjInvoice.Charges08Amt__IM_Charges08Amt != 0))
            {
                sign = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt);
                }
            }
            if ((ObjInvoice.Charges09Amt__IM_Charges09Amt != 0))
            {
                sign = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt);
                }
            }
            if ((ObjInvoice.Charges10Amt__IM_Charges10Amt != 0))
            {
                sign = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt);
                }
            }
            // Taxes 06 to 10 follow the second group of charges. Each block reads only its own
            // Perc string, so a wrong first character moves only that one item to the other total.
            if ((ObjInvoice.Tax06Amt__IM_Tax06Amt != 0))
            {
                sign = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt);
                }
            }
            if ((ObjInvoice.Tax07Amt__IM_Tax07Amt != 0))
            {
                sign = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt);
                }
            }
            if ((ObjInvoice.Tax08Amt__IM_Tax08Amt != 0))
            {
                sign = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt);
                }
            }
            if ((ObjInvoice.Tax09Amt__IM_Tax09Amt != 0))
            {
                sign = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt);
                }
            }
            if ((ObjInvoice.Tax10Amt__IM_Tax10Amt != 0))
            {
                sign = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt);
                }
            }
            if ((ObjInvoice.Charges11Amt__IM_Charges11Amt != 0))
            {
                sign = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt);
                }
                else
                {
                    // This branch adds the amount to LessAmt, like every other item. For example,
                    // a charge of 12.00 with a "-" sign raises LessAmt by 12.00.
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt);
                }
            }
            if ((ObjInvoice.Charges12Amt__IM_Charges12Amt != 0))
            {
                sign = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt);
                }
            }
            if ((ObjInvoice.Charges13Amt__IM_Charges13Amt != 0))
            {
                sign = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt);
                }
            }
            if ((ObjInvoice.Charges14Amt__IM_Charges14Amt != 0))
            {
                sign = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt);
                }
            }
            // Charges15 is the last item routed by a Perc string; the round-off below follows a
            // different rule.
            if ((ObjInvoice.Charges15Amt__IM_Charges15Amt != 0))
            {
                sign = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (((sign == "+") 
                            && (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)))
                {
                    ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt);
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt);
                }
            }
            // The round-off is routed by its own sign, not by a Perc string, and it is applied
            // even when zero, which adds nothing. A negative value is subtracted from LessAmt,
            // which raises LessAmt by its size: RoundOff -0.30 adds 0.30 to LessAmt, while +0.30
            // adds 0.30 to AddAmt.
            if ((ObjInvoice.RoundOff__IM_RndOff < 0))
            {
                ObjInvoice.LessAmt__IM_LessAmt = (ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff);
            }
            else
            {
                ObjInvoice.AddAmt__IM_AddAmt = (ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff);
            }
            // Rounding happens once, after every item is summed, so the running sums keep full
            // precision. Math.Round with two digits uses round-half-to-even by default, so a sum
            // of exactly 2.345 held as a decimal becomes 2.34, not 2.35.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }
        
        /// <summary>
        /// Expects strPerc to hold at least five comma-separated fields: four leading fields and a
        /// remainder that may itself contain commas. For "A,5.00,B,C,#" it sets column 31 to "A",
        /// column 5 to "5", column 2 to "C" and column 34 to "B". With "X" in place of "#", column
        /// 34 becomes "BX". intRow must be a valid row index of dataGridView1.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string[] arr = null;
                string src = "";
                string per = "";
                string StrSrc = "";
                src = strPerc;
                arr = new string[4];
                // When no comma is left, IndexOf returns -1 and Substring(0, -1) throws
                // ArgumentOutOfRangeException, so input with fewer than four commas ends in the
                // catch block; a null strPerc ends there too.
                arr[0] = src.Substring(0, src.IndexOf(','));
                // Each step takes the text before the next comma as a field and keeps the text
                // after it in src. The length argument equals src.Length minus the comma position
                // minus one, which is exactly the rest of the string.
                src = src.Substring(src.IndexOf(',') + 1, src.Length - arr[0].Length - 1);
                arr[1] = src.Substring(0, src.IndexOf(','));
                src = src.Substring(src.IndexOf(',') + 1, src.Length - arr[1].Length - 1);
                // The second field must parse as a number under the current culture, or
                // FormatException is raised. Re-formatting drops trailing zeros, so "5.00" is
                // written as "5" and "12.50" as "12.5".
                per = Convert.ToDouble(arr[1]).ToString();
                arr[2] = src.Substring(0, src.IndexOf(','));
                src = src.Substring(src.IndexOf(',') + 1, src.Length - arr[2].Length - 1);
                arr[3] = src.Substring(0, src.IndexOf(','));
                // Everything after the fourth comma is kept, commas included, so "A,1,B,C,D,E"
                // leaves "D,E" as the remainder.
                src = src.Substring(src.IndexOf(',') + 1, src.Length - arr[3].Length - 1);
                StrSrc = src;

                // All parsing finishes before the first cell is written, so a parse failure leaves
                // the row unchanged. A failure during the writes, such as a bad row or column
                // index, can leave the earlier cells already set.
                dataGridView1[31, intRow].Value = arr[0];
                dataGridView1[5, intRow].Value = per;
                // This first write to column 34 is always replaced by the branch below, which sets
                // its final value.
                dataGridView1[34, intRow].Value = arr[2];
                dataGridView1[2, intRow].Value = arr[3];
                // A remainder of exactly "#" means nothing is appended. Any other remainder is
                // joined straight onto the third field with no separator, and an empty one from a
                // trailing comma adds nothing.
                if (StrSrc == "#")
                    dataGridView1[34, intRow].Value = arr[2];
                else
                    dataGridView1[34, intRow].Value = arr[2] + StrSrc;
            }
            catch (Exception ex)
            {
                // The message joins the form's Name, the running method's name, the exception text
                // and its Source. It is stored in LogMessage, shown in a message box and then
                // written to the exception log. The exception is not rethrown, so the caller
                // carries on as if the call had returned normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
