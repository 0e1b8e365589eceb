/*
 * Recalculates an invoice held in a DataGridView in place, working from item rows at the top down
 * to a fixed block of 33 footer rows at the bottom. Item rows get their tax and line amounts
 * worked out and summed into the first footer row. Charge rows in the footer get an amount from a
 * base in column 5 and an operator entry in column 34. Five groups of charge rows are then added
 * or subtracted in turn, each group starting from the previous group's subtotal, and the last
 * subtotal is rounded into the bill total. Per-column item totals, the bill total row and the
 * column 5 bases are written last, and ini settings read on every call steer all rounding.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using ClassLibrary1;
using Microsoft.VisualBasic;
using System.Security.Principal;
using System.Net.NetworkInformation;
using System.Drawing;
using System.Security.Cryptography;
namespace Weldano
{
    public partial class AmiGridView
    {
        /// <summary>
        /// Settings come from the "Common" section of the ini file at CmpIniPath and default to
        /// "F". The grid must already have the footer rows and at least 38 columns. Any exception
        /// ends the recalculation and is shown in a message box, leaving cells already written as
        /// they are.
        /// </summary>
        static void InvoiceGridCalculate_CALRIVIOOnce(ref DataGridView dg, string InvoiceDirectFlag, string gstFlag)
        { 
            try
            {
               
                int i;
                // After the item loop these hold, in order, the running subtotals of the five
                // footer charge groups: TotInv, TotTaxAmt, TotVatAmt, TotSerTaxAmt and
                // TotHedTaxAmt. TotFrtAmt becomes the bill total, TotChnAmt the sum of column 18,
                // and StaTaxAmy the sum of column 29.
                double TotAmt, TotInv, TotAssVal, TotTaxAmt, TotVatAmt, TotSerTaxAmt, TotHedTaxAmt, TotSheTaxAmt, TotFrtAmt, TotChnAmt, TotInsAmt, StaTaxAmy;
                 
                 StaTaxAmy = 0; TotInv = 0; TotAssVal = 0; TotVatAmt = 0; TotSerTaxAmt = 0; TotHedTaxAmt = 0; TotSheTaxAmt = 0; TotFrtAmt = 0; TotChnAmt = 0; TotInsAmt = 0;
                // BaleNos multiplies the charge of footer rows whose column 0 is "5", but only
                // when InvoiceDirectFlag is "T".
                int BaleNos = BaleNo;
                double BillAmoutrndoffAmt = 0;
                // RoundOff "T" makes line amounts, non-TDS charges and every subtotal whole
                // numbers; any other value keeps two decimals. The comparison is case sensitive,
                // so "t" counts as off.
                string RoundOff = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
                // TDSRoundOff picks the rounding of rows whose column 3 is "TDS": "T", "H" (any
                // case), "L" (any case), or two decimals for anything else.
                string RoundOff1 = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "TDSRoundOff", "F");
                // With "T", non-TDS charges of the first footer group are summed into Val3, and
                // that sum is taken off the base of TDS rows tagged T-01.
                string TDSCalculationFlag = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "TDSCalculationFlag", "F");
                string BillRoundOffFlag = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "BillAmtRoungOff", "F");
                string Type = "";                 
                int LastRow;
                double Val1; double Val2; double Val3;
                double LastAmt; double AssVal; double RateAmt;
                double BillAoumt; double PassShetTax; double PassstaTax;
                string StrVal; string ExtrStrVal; string StrVa2; string unit;
                 
                double Amt; double Rate;
                 
                // Footer layout, with F = Rows.Count - 33: row F holds the item totals. F+1..F+5,
                // F+7..F+11, F+13..F+17, F+19..F+23 and F+25..F+29 are charge groups, with F+6,
                // F+12, F+18, F+24 and F+30 as their subtotals. F+31 is the round-off and F+32,
                // the last row, the bill totals. For example, a 50-row grid gives F = 17 and last
                // row 49.
                LastRow = 33;
                Val1 = 0; Val2 = 0; Val3 = 0; LastAmt = 0; AssVal = 0; RateAmt = 0;
                BillAoumt = 0; PassShetTax = 0; PassstaTax = 0;
                 
                TotAmt = 0; TotInv = 0; TotAssVal = 0; TotTaxAmt = 0; TotVatAmt = 0; TotSerTaxAmt = 0; TotHedTaxAmt = 0; TotSheTaxAmt = 0; TotFrtAmt = 0; TotChnAmt = 0; TotInsAmt = 0;
                Amt = 0; Rate = 0;

                #region Calculate First Loop
                // Item rows run from 1 to Rows.Count - 35, so row 0 and row Rows.Count - 34 just
                // above the footer are never read. With fewer than 36 rows the loop does nothing
                // and all item totals stay 0.
                for (i = 1; i <= dg.Rows.Count - (LastRow + 2); i++)
                {
                    Amt = 0; Rate = 0;
                    // Only rows tagged exactly "I" in column 10 count as items; any other tag or a
                    // null cell adds nothing to the totals.
                    if (dg[10, i].Value != null)
                    {
                        if (dg[10, i].Value.ToString() == "I")
                        {
                            LastAmt = 0; Val3 = 0; PassShetTax = 0; BillAoumt = 0;
                            // A null cell counts as 0, and so does text that fails to parse,
                            // because TryParse sets its out value to 0 on failure. Parsing follows
                            // the current culture.
                            if (dg[15, i].Value != null)
                                double.TryParse(dg[15, i].Value.ToString(), out Amt);
                            else
                                double.TryParse("0.00", out Amt);

                            if (dg[16, i].Value != null)
                                double.TryParse(dg[16, i].Value.ToString(), out RateAmt);
                            else
                                double.TryParse("0.00", out RateAmt);

                            if (dg[17, i].Value != null)
                                double.TryParse(dg[17, i].Value.ToString(), out Rate);
                            else
                                double.TryParse("0.00", out Rate);

                            // Tax is recomputed only when column 16 differs from column 15. When
                            // they match, the existing values in columns 18 and 28 are used as
                            // they stand.
                            if (RateAmt != Amt)
                            {
                                double VatAmt = 0, SerTaxAmt = 0, HedTaxAmt = 0, SheTaxAmt = 0;

                                // Rate is a plain multiplier, not a percentage: column 17 = 0.18
                                // and column 16 = 1000 give 180.00 in column 18. Halves round away
                                // from zero here.
                                VatAmt = Math.Round(Rate * RateAmt, 2, MidpointRounding.AwayFromZero);
                                dg[18, i].Value = VatAmt;
                                if (dg[19, i].Value != null)
                                    double.TryParse(dg[19, i].Value.ToString(), out SerTaxAmt);
                                else
                                    double.TryParse("0.00", out SerTaxAmt);

                                if (dg[20, i].Value != null)
                                    double.TryParse(dg[20, i].Value.ToString(), out HedTaxAmt);
                                else
                                    double.TryParse("0.00", out HedTaxAmt);
                                if(dg[34,i].Value != null)
                                    double.TryParse(dg[34,i].Value.ToString(), out SheTaxAmt);
                                else
                                    double.TryParse("0.00", out SheTaxAmt);
                                // Column 28 becomes the sum of columns 18, 19, 20 and 34, for
                                // example 180 + 0 + 20 + 5 = 205. The column 35 value written next
                                // to it is replaced a few steps later by the rounded line amount.
                                dg[28, i].Value = VatAmt + SerTaxAmt + HedTaxAmt+SheTaxAmt;
                                dg[35, i].Value = VatAmt + SerTaxAmt + HedTaxAmt+SheTaxAmt;
                            }
                            // Read after the possible recomputation, so Val1 is the fresh column
                            // 28 sum whenever column 16 differed from column 15.
                            if (dg[28, i].Value != null)
                                double.TryParse(dg[28, i].Value.ToString(), out Val1);
                            else
                                double.TryParse("0.00", out Val1);
                            if (dg[29, i].Value != null)
                                double.TryParse(dg[29, i].Value.ToString(), out Val2);
                            else
                                double.TryParse("0.00", out Val2);

                            // Column 18 is read back here and summed into TotChnAmt; later, T-02
                            // rows in the first three rows of the second group take that sum as
                            // their base.
                            if (dg[18, i].Value != null)
                                double.TryParse(dg[18, i].Value.ToString(), out BillAoumt);
                            else
                                double.TryParse("0.00", out BillAoumt);

                            if (dg[31, i].Value != null)
                                Type = dg[31, i].Value.ToString();
                            else
                                Type = "";

                            if (dg[34, i].Value != null)
                                double.TryParse(dg[34, i].Value.ToString(), out Val3);
                            else
                                double.TryParse("0.00", out Val3);
                            if (dg[36, i].Value != null)
                                double.TryParse(dg[36, i].Value.ToString(), out PassShetTax);
                            else
                                double.TryParse("0.00", out PassShetTax);
                            if(dg[37,i].Value != null)
                                double.TryParse(dg[37,i].Value.ToString(), out PassstaTax);
                            else
                                double.TryParse("0.00", out PassstaTax);
                            
                            // Types M and K take column 29 as the line amount. P, any other value,
                            // or no value take column 28.
                            if (Type == "P")
                                LastAmt = Val1;
                            else if (Type == "M")
                                LastAmt = Val2;
                            else if (Type == "K")
                                LastAmt = Val2;
                            else
                                LastAmt = Val1;

                            // AssVal is the line amount written to column 35; LastAmt stays
                            // unrounded for TotAssVal.
                            AssVal = LastAmt;
                            if (RoundOff == "T")
                            {
                                // Math.Round without a mode rounds halves to even: 12.5 gives 12
                                // and 13.5 gives 14. The two-decimal branch uses the same rule.
                                AssVal = Math.Round(AssVal);
                            }
                            else
                            {
                                AssVal = Math.Round(AssVal, 2);
                            }
                            dg[35, i].Value = AssVal;
                            // TotAmt sums the rounded amounts while TotAssVal sums the unrounded
                            // ones, so with RoundOff "T" lines of 10.4 and 20.4 give 30 and 30.8
                            // respectively.
                            TotAmt += AssVal;
                            TotAssVal += LastAmt;
                            // These sums are written into the bill total row at the end, after the
                            // per-column totals, so they take the place of those totals.
                            StaTaxAmy += Val2;
                            TotInsAmt += Val3;
                            TotSheTaxAmt += PassShetTax;
                            TotChnAmt += BillAoumt;
                            TotVatAmt += PassstaTax;
                        }
                    }
                }

                // Row F receives the item totals. Later, the T-01 base comes from TotAmt, not from
                // this cell.
                dg[35,dg.Rows.Count-LastRow].Value = TotAmt;
                dg[28,dg.Rows.Count-LastRow].Value = TotAssVal;
                dg[18, dg.Rows.Count - LastRow].Value = TotChnAmt;
                #endregion

                #region Calculate Second Loop
                // Walks every footer row down to the last, including subtotal rows, but only rows
                // tagged "C…" or "TX…" in column 10 get a charge computed.
                for (i = dg.Rows.Count - LastRow; i <= dg.Rows.Count - 1; i++)
                {
                    if (dg[10, i].Value != null)
                    {
                        // The first test short-circuits for tags starting with "C". Any other tag
                        // must have at least two characters, or Substring throws and the catch
                        // ends the run.
                        if (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX")
                        {
                            Val1 = 0; Val2 = 0;
                            // Column 2 must be non-null in every C/TX row. Its text serves as the
                            // operator whenever column 34 carries no operator suffix.
                            StrVal = dg[2, i].Value.ToString();
                            ExtrStrVal = StrVal;
                            
                            // Column 5 is read as it stands when the method starts. The final loop
                            // rewrites the bases only after all charges are computed, so a changed
                            // base shows in the charges on the next call.
                            if (dg[5, i].Value != null)
                            {
                                if (dg[5, i].Value.ToString().Length > 0)
                                    double.TryParse(dg[5, i].Value.ToString(), out Val1);
                                else
                                    Val1 = 0;
                            }                         
                            // Column 34 holds a number with an optional trailing operator: "18%"
                            // gives 18 with %, and "250=" gives 250 with =. Plain "18" gives 18,
                            // with the operator taken from column 2. A null cell leaves Val2 at 0,
                            // so the charge is 0.
                            if (dg[34, i].Value != null)
                            {
                                StrVa2 = (String)dg[34, i].Value.ToString();
                                unit = "#";
                                if (StrVa2.Length > 1)
                                {
                                    // Only *, x, X, = and % count as suffixes. Any other last
                                    // character makes the whole text parse as a number, which
                                    // fails and gives 0 if it is not numeric.
                                    unit = StrVa2.Substring(StrVa2.Length - 1, 1);
                                    if (unit == "*" || unit == "x" || unit == "X" || unit == "=" || unit == "%")
                                    {
                                        double.TryParse(StrVa2.Substring(0, StrVa2.Length - 1), out Val2);
                                        ExtrStrVal = unit;
                                    }
                                    else
                                    {
                                        double.TryParse(StrVa2, out Val2);
                                        unit = "#";
                                        ExtrStrVal = StrVal;
                                    }
                                }
                                else if (StrVa2.Length == 1)
                                {
                                    // A single character is parsed as a number and uses column 2
                                    // as the operator. A lone "%" parses to 0, so the charge is 0.
                                    double.TryParse(StrVa2, out Val2);
                                    ExtrStrVal = StrVal;
                                }
                                else
                                {
                                    Val2 = 0;
                                    ExtrStrVal = StrVal;
                                }
                            }
                            // With a base of 10000: "2*" gives 20000, "18%" gives 1800 and "250="
                            // gives 250. An operator outside these, or a zero Val2, gives a charge
                            // of 0.
                            if (Val2 == 0)
                            {
                                Val1 = 0;
                            }
                            else
                            {
                                if (ExtrStrVal == "*" || ExtrStrVal == "x" || ExtrStrVal == "X")
                                {
                                    Val1 = Val1 * Val2;
                                }
                                else if (ExtrStrVal == "%")
                                {
                                    Val1 = (Val1 * Val2) / 100;
                                }
                                else if (ExtrStrVal == "=")
                                {
                                    Val1 = Val2;
                                }
                                else
                                {
                                    Val1 = 0;
                                }
                            }


                            // Column 3 equal to "TDS" in any case selects the TDSRoundOff rule;
                            // any other text uses RoundOff.
                            if (dg[3, i].Value != null)
                            {
                                if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                                {
                                    string StrValue;

                                    StrValue = "";
                                    if (RoundOff1 == "T")
                                    {
                                        StrValue = System.Convert.ToString(Val1);
                                        string StrRet;
                                        StrRet = "";
                                        // Looks at the decimals of the default string form of
                                        // Val1, so it acts only when the current culture writes
                                        // "." as the separator. StrRet is the first two decimals,
                                        // or the only one.
                                        if (StrValue.Contains("."))
                                        {
                                            int j;
                                            j = StrValue.IndexOf(".");
                                            int j1;
                                            j1 = StrValue.Length;
                                            if (j1 - j >= 3)
                                            { StrRet = StrValue.Substring(StrValue.IndexOf(".") + 1, 2); }
                                            else
                                            { StrRet = StrValue.Substring(StrValue.IndexOf(".") + 1, 1); }


                                        }
                                        // Only a value with exactly one decimal digit of 5
                                        // matches, such as 122.5. A value like 122.55 gives "55"
                                        // and falls through to plain rounding.
                                        if (StrRet == "5")
                                        {
                                            string StrY;
                                            StrY = System.Convert.ToString(Val1);
                                            double intVal;
                                            intVal = System.Convert.ToDouble(StrY.Substring(0, StrY.IndexOf(".")));
                                            // For even integer parts, Math.Round(122.5) gives 122
                                            // by rounding to even, and the + 1 makes 123. For odd
                                            // ones, Math.Round(123.5) gives 124. Either way, a
                                            // positive one-decimal half moves up.
                                            if (intVal % 2 == 0)
                                            {
                                                Val1 = Math.Round(Val1);
                                                Val1 = Val1 + 1;
                                            }
                                            else
                                            {
                                                Val1 = Math.Round(Val1);
                                            }
                                        }

                                        // Leaves the values above unchanged and rounds all others
                                        // to even: 122.4 gives 122, 122.6 gives 123 and 122.25
                                        // gives 122.
                                        Val1 = Math.Round(Val1);


                                    }
                                    else if (Strings.UCase(RoundOff1) == "H")
                                    {
                                        // Any fractional part moves up to the next whole number:
                                        // 122.01 gives 123. A whole value has no "." in its string
                                        // and stays as it is.
                                        StrValue = System.Convert.ToString(Val1);
                                        if (StrValue.Contains("."))
                                        {
                                            StrValue = StrValue.Substring(0, StrValue.IndexOf("."));
                                            Val1 = System.Convert.ToDouble(StrValue.ToString());
                                            Val1 = Val1 + 1;
                                        }
                                    }
                                    else if (Strings.UCase(RoundOff1) == "L")
                                    {
                                        // Drops the fraction: 122.99 gives 122.
                                        StrValue = System.Convert.ToString(Val1);
                                        if (StrValue.Contains("."))
                                        {
                                            StrValue = StrValue.Substring(0, StrValue.IndexOf("."));
                                            Val1 = System.Convert.ToDouble(StrValue.ToString());
                                        }
                                    }
                                    else
                                    {
                                        Val1 = Math.Round(Val1, 2);
                                    }
                                }
                                else
                                {
                                    if (RoundOff == "T")
                                    {
                                        Val1 = Math.Round(Val1);
                                    }
                                    else
                                    {
                                        Val1 = Math.Round(Val1, 2);
                                    }
                                }
                            }
                            else
                            {
                                // A null column 3 is rounded like a non-TDS row.
                                if (RoundOff == "T")
                                {
                                    Val1 = Math.Round(Val1);
                                }
                                else
                                {
                                    Val1 = Math.Round(Val1, 2);
                                }
                            }
                                                        
                            if (InvoiceDirectFlag == "T")
                            {
                                // Column 0 must be non-null here, since ToString is called on it.
                                // For example, a charge of 12.5 with 4 in BaleNo gives 50.
                                if (Strings.UCase(dg[0, i].Value.ToString()) == "5") //lower to upper
                                {
                                    dg[35, i].Value = (Val1 * BaleNos).ToString();
                                }
                                else
                                {
                                    // Charge cells get strings, while subtotal cells get doubles.
                                    // Both are read back through ToString, so either form works.
                                    dg[35, i].Value = Val1.ToString();
                                }
                            }
                            else
                            {
                                dg[35, i].Value = Val1.ToString();
                            }
                        }
                    }
                }
                #endregion

                // The first group starts from the rounded item total TotAmt, not from the
                // unrounded TotAssVal.
                TotInv = TotAmt;
                // Val3 is reused from here on to collect the non-TDS charges of the first group.
                Val3 = 0;

                #region Loop For Item
                // Every row in each group range must have non-null columns 35 and 31 (and column 3
                // when the TDS flag is on), or ToString throws. Column 31 "+" adds and "-"
                // subtracts; anything else leaves the row out. For example, 10000 + 1800 - 500
                // gives 11300 in F+6.
                for (i = dg.Rows.Count - LastRow + 1; i <= dg.Rows.Count - LastRow + 5; i++)
                {
                    Val1 = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out Val1);
                    if (TDSCalculationFlag == "T")
                    {
                        if (Strings.UCase(dg[3, i].Value.ToString()) != "TDS")
                        {
                            // double.Parse throws on empty or non-numeric text, unlike the
                            // TryParse above, ending the run. Val3 adds the charge whatever its
                            // sign in column 31.
                            Val3 += double.Parse(dg[35, i].Value.ToString());
                        }
                    }
                    if (dg[31, i].Value.ToString() == "+")
                        TotInv += Val1;
                    else if (dg[31, i].Value.ToString() == "-")
                        TotInv -= Val1;
                }

                if (RoundOff == "T")
                {
                    TotInv = Math.Round(TotInv);
                }
                else
                {
                    TotInv = Math.Round(TotInv, 2);
                }
                dg[35, dg.Rows.Count - LastRow + 6].Value = TotInv;
                #endregion

                #region Loop For Shee
                // Each group starts from the previous group's subtotal, so later charges apply on
                // top of earlier ones.
                TotTaxAmt = TotInv;

                for (i = dg.Rows.Count - LastRow + 7; i <= dg.Rows.Count - LastRow + 11; i++)
                {
                    Val1 = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out Val1);
                    // With gstFlag "N", the second group's charges are still computed and shown in
                    // column 35 but are left out, so F+12 repeats F+6.
                    if (gstFlag == "N")
                    {
                    }
                    else
                    {
                        if (dg[31, i].Value.ToString() == "+")
                            TotTaxAmt += Val1;
                        else if (dg[31, i].Value.ToString() == "-")
                            TotTaxAmt -= Val1;
                    }

                }

                if (RoundOff == "T")
                {
                    TotTaxAmt = Math.Round(TotTaxAmt);
                }
                else
                {
                    TotTaxAmt = Math.Round(TotTaxAmt, 2);
                }
                // Each subtotal is rounded by RoundOff before it feeds the next group.
                dg[35, dg.Rows.Count - LastRow + 12].Value = TotTaxAmt;
                #endregion

                #region Loop For Saem
                // Third group: F+13..F+17 build on F+12 and are stored in F+18.
                TotVatAmt = TotTaxAmt;

                for (i = dg.Rows.Count - LastRow + 13; i <= dg.Rows.Count - LastRow + 17; i++)
                {
                    Val1 = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out Val1);
                    if (dg[31, i].Value.ToString() == "+")
                        TotVatAmt += Val1;
                    else if (dg[31, i].Value.ToString() == "-")
                        TotVatAmt -= Val1;

                }

                if (RoundOff == "T")
                {
                    TotVatAmt = Math.Round(TotVatAmt);
                }
                else
                {
                    TotVatAmt = Math.Round(TotVatAmt, 2);
                }
                dg[35, dg.Rows.Count - LastRow + 18].Value = TotVatAmt;

                #endregion

                #region Loop For Help
                // Fourth group: F+19..F+23 build on F+18 and are stored in F+24.
                TotSerTaxAmt = TotVatAmt;

                for (i = dg.Rows.Count - LastRow + 19; i <= dg.Rows.Count - LastRow + 23; i++)
                {
                    Val1 = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out Val1);
                    if (dg[31, i].Value.ToString() == "+")
                        TotSerTaxAmt += Val1;
                    else if (dg[31, i].Value.ToString() == "-")
                        TotSerTaxAmt -= Val1;

                }

                if (RoundOff == "T")
                {
                    TotSerTaxAmt = Math.Round(TotSerTaxAmt);
                }
                else
                {
                    TotSerTaxAmt = Math.Round(TotSerTaxAmt, 2);
                }
                dg[35, dg.Rows.Count - LastRow + 24].Value = TotSerTaxAmt;
                #endregion

                #region Loop For Fee
                // Fifth group: F+25..F+29 build on F+24 and are stored in F+30; that subtotal
                // feeds the bill round-off.
                TotHedTaxAmt = TotSerTaxAmt;

                for (i = dg.Rows.Count - LastRow + 25; i <= dg.Rows.Count - LastRow + 29; i++)
                {
                    Val1 = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out Val1);
                    if (dg[31, i].Value.ToString() == "+")
                        TotHedTaxAmt += Val1;
                    else if (dg[31, i].Value.ToString() == "-")
                        TotHedTaxAmt -= Val1;

                }

                if (RoundOff == "T")
                {
                    TotHedTaxAmt = Math.Round(TotHedTaxAmt);
                }
                else
                {
                    TotHedTaxAmt = Math.Round(TotHedTaxAmt, 2);
                }
                dg[35, dg.Rows.Count - LastRow + 30].Value = TotHedTaxAmt;
                #endregion

                #region Calculate Bill Amt Diff

                Val1 = 0;

                // With BillAmtRoungOff "T", the grand total keeps two decimals and the round-off
                // row stays 0. Otherwise, the total is rounded to whole units and the difference
                // goes to row +31. For example, 2345.12 gives 2345 and -0.12. An exact half is
                // rounded up, so 2344.50 gives 2345 and 2345.50 gives 2346.
                if (BillRoundOffFlag == "T")
                {
                    TotFrtAmt = Math.Round(TotHedTaxAmt, 2);
                }
                else
                {
               //----- User Rules: Less than 49 paisa if the period is avoided and if above, the period is rounded off. -----
             //-----eg: 2345.12 is going as 2345 and 2345.90 is going as 2346 (because 90 paisa is more than 49 paisa that's why the period is rounded off) -----

                    TotFrtAmt = Math.Round(TotHedTaxAmt, MidpointRounding.AwayFromZero);
                    // The difference is rounded to two decimals so the round-off row shows -0.12
                    // rather than a long binary remainder.
                    BillAmoutrndoffAmt = Math.Round(TotFrtAmt - TotHedTaxAmt, 2);        
                    
                }
                #endregion

                #region Final Total Loop
                // The last column is never totalled. A column matches only if its default fore
                // color compares equal to Color.DarkBlue; System.Drawing equality also checks the
                // named-color state, so an ARGB-built dark blue does not match.
                for (i = 0; i < dg.Columns.Count - 1; i++)
                {
                    if (dg.Columns[i].DefaultCellStyle.ForeColor == Color.DarkBlue)
                    {
                        double ColumnTotal = 0;
                        // Uses the same item rows and "I" test as the first loop.
                        for (int R = 1; R <= dg.Rows.Count - (LastRow + 2); R++)
                        {
                            if (dg[10, R].Value != null)
                            {
                                if (dg[10, R].Value.ToString() == "I")
                                {
                                    if (dg[i, R].Value != null && dg[i, R].Value.ToString() != "")
                                    {
                                        ColumnTotal += Convert.ToDouble(dg[i, R].Value.ToString());
                                    }
                                }
                            }
                        }
                        // Column totals go into the last row.
                        dg[i, dg.Rows.Count - LastRow + 32].Value = ColumnTotal;
                    }
                }

                #endregion

                #region Final Bill Total
                // These writes follow the column totals, so they replace any DarkBlue sums in
                // columns 28, 29, 34 and 35 of the last row. Column 28 gets the unrounded
                // TotAssVal.
                dg[28,dg.Rows.Count - LastRow + 32].Value = TotAssVal;
                dg[29,dg.Rows.Count - LastRow + 32].Value = StaTaxAmy;
                dg[35,dg.Rows.Count - LastRow + 31].Value = BillAmoutrndoffAmt;
                dg[34,dg.Rows.Count - LastRow + 32].Value = TotInsAmt;
                dg[35,dg.Rows.Count - LastRow + 32].Value = TotFrtAmt;
                // Rows.Count - 1 is the same row as F+32. Column 37 is the bill total less the
                // column 36 sum, for example 11300 - 200 = 11100.
                dg[36, dg.Rows.Count - 1].Value = TotSheTaxAmt;
                dg[37, dg.Rows.Count - 1].Value = TotFrtAmt-TotSheTaxAmt;
                #endregion

                // Writes the base amounts into column 5 of the footer charge rows, chosen by the
                // tag in column 1; rows with another tag keep their column 5.
                for (i = dg.Rows.Count - LastRow; i <= dg.Rows.Count - 1; i++)
                {
                    if (dg[10, i].Value != null && (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX"))
                    {
                        // Column 1 must be non-null in every C/TX footer row.
                        if (dg[1, i].Value.ToString() == "T-01")
                        {
                            if (TDSCalculationFlag == "T")
                            {
                                if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                                {
                                    // With the flag on, a TDS row tagged T-01 gets the item total
                                    // less the first group's non-TDS charges, for example 10000 -
                                    // 1800 = 8200.
                                    dg[5, i].Value = TotAmt - Val3;
                                }
                                else
                                {
                                    dg[5, i].Value = TotAmt;
                                }
                            }
                            else
                            {
                                dg[5, i].Value = TotAmt;
                            }
                        }
                        else if (dg[1, i].Value.ToString() == "T-02")
                        {
                            // Rows.Count - 26, -25 and -24 are F+7, F+8 and F+9, the first three
                            // rows of the second group. A T-02 row there gets the column 18 total,
                            // and any other T-02 row gets the F+6 subtotal.
                            if (dg.Rows.Count - 26 == i)
                            {
                                dg[5, i].Value = TotChnAmt;
                            }
                            else if (dg.Rows.Count - 25 == i)
                            {
                                dg[5, i].Value = TotChnAmt;
                            }
                            else if (dg.Rows.Count - 24 == i)
                            {
                                dg[5, i].Value = TotChnAmt;
                            }
                            else
                            {
                                dg[5, i].Value = TotInv;
                            }
                        }
                        else if (dg[1, i].Value.ToString() == "T-03")
                        {
                            // T-03, T-04 and T-05 take the subtotals stored in F+12, F+18 and
                            // F+24.
                            dg[5, i].Value = TotTaxAmt;
                        }
                        else if (dg[1, i].Value.ToString() == "T-04")
                        {
                            dg[5, i].Value = TotVatAmt;
                        }
                        else if (dg[1, i].Value.ToString() == "T-05")
                        {
                            dg[5, i].Value = TotSerTaxAmt;
                        }
                    }
                }
              }
            catch (Exception ex){
                // The exception is not rethrown, so the caller gets no signal that the
                // recalculation stopped part way.
                MessageBox.Show(ex.Message);
        }
        }
    }
}
