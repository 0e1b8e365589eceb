/*
 * Recomputes an invoice grid in place. Item rows (type "I" in column 10) are priced and summed
 * into the first of the last 33 rows, a footer block whose charge rows are then evaluated and
 * chained into successive subtotals that end in a bill amount. A footer charge row takes its base
 * from column 5 and its rate from column 54, and writes its amount to column 55. Each group of
 * five charge rows is added or subtracted, by the sign in column 31, onto the running figure, and
 * the result goes to that group's subtotal row. Flags read from the company INI file at CmpIniPath
 * choose how TDS charges are rounded, whether TDS excludes other charges, and how the bill is
 * rounded. The two public overloads only forward to InvoiceGridCalculate_GST_Final.
 */
using ExpandableGridView;
using System;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using Microsoft.VisualBasic;

namespace Weldano
{
    public partial class AmiGridView
    {
        /// <summary>
        /// Works entirely through fixed column and row indexes, so the grid layout must match these
        /// offsets. Any exception, such as a null footer cell or non-numeric text in a summed
        /// column, is caught and dropped: cells already written keep their new values and the rest
        /// stay as they were. The charge loop reads the column 5 bases left by the previous call,
        /// because the last loop rewrites those bases only after the charges are computed.
        /// </summary>
        static void InvoiceGridCalculateBELLEVIO_GSTOnce(ref DataGridView dg)
        {
            try
            {
                int i;
                double NTSum = 0;
                double KayaSum=0;
                double Sum=0;
                double DiscSum = 0;
                double BasicSum=0;
                double BasicSum1=0;
                double BasicTotal = 0;
                double BasicTotal1 = 0;
                double TotalBasicSum = 0;
                double TempSum = 0;
                double GFTAmt = 0;
                int LastRowCount;

                // Flags are compared as exact strings: "T" for GSTTDSRoundOff is case-sensitive,
                // while "H" and "L" are matched after upper-casing. BillAmtRoundOffFlag defaults
                // to "F", which rounds the bill to a whole amount.
                string RundOff = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
                string GSTTDSRoundOffFlag = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "GSTTDSRoundOff", "T");
                string TDSCalculationFlag = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "TDSCalculationFlag", "F");
                string BillAmtRoundOffFlag = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "BillAmtRoungOff", "F");
                string NtPerValue = "";
                // Footer offsets from Rows.Count - 33: 0 holds item totals; 1–5, 7–11, 13–17,
                // 19–23 and 25–29 are folded into the subtotals at 6, 12, 18, 24 and 30; 31 holds
                // the round-off difference and 32 the bill amount.
                LastRowCount = 33;

                // Item rows run from index 1 to Rows.Count - 35, so row 0 and the row just above
                // the footer are never read; with 40 rows, indexes 1 to 5 are scanned and the
                // footer starts at 7.
                for (i = 1; i <= dg.Rows.Count - (LastRowCount + 2); i++)
                {
                    if (dg[10, i].Value != null)
                    {
                        if (dg[10, i].Value.ToString() == "I")
                        {
                            double BasicAmt = 0;
                            double BasicAmt1 = 0;
                            double DiscAmt = 0;
                            double TempAmt = 0;
                            double BtaxAmt1 = 0;
                            double GftAmt = 0;
                            double AcessAmt = 0;

                            double CashDisc1 = 0;
                            double CashDiscAmt = 0;
                            // Missing cells count as zero, and TryParse also yields zero for
                            // unparsable text, so a bad entry silently contributes nothing to the
                            // totals.
                            if (dg[28, i].Value != null)
                            {
                                double.TryParse(dg[28, i].Value.ToString(), out CashDisc1);
                            }
                            else
                            {
                                double.TryParse("0.00", out CashDisc1);
                            }
                            if (dg[29, i].Value != null)
                            {
                                double.TryParse(dg[29, i].Value.ToString(), out CashDiscAmt);
                            }
                            else
                            {
                                double.TryParse("0.00", out CashDiscAmt);
                            }
                            // When column 28 is named "KNY", its value replaces the column 29
                            // amount, which then drives the "M" and "K" modes and the KayaSum
                            // total.
                            if (dg.Columns[28].Name == "KNY")
                            {
                                if (dg[28, i].Value != null)
                                {
                                    double.TryParse(dg[28, i].Value.ToString(), out CashDiscAmt);
                                }
                            }
                            // NtPerValue is declared outside the loop. A row with a null column 31
                            // falls to the default mode.
                            if (dg[31, i].Value != null)
                            {
                                NtPerValue = dg[31, i].Value.ToString();
                            }
                            else
                            {
                                NtPerValue = "";
                            }
                            double Basic = 0;
                            if (dg[34, i].Value != null)
                            {
                                double.TryParse(dg[34, i].Value.ToString(), out Basic);
                            }
                            else
                            {
                                double.TryParse("0.00", out Basic);
                            }


                            double CashAmt1 = 0;
                            // Mode "P" and any unrecognised mode price by column 28, while "M" and
                            // "K" price by the amount chosen above. Example: mode "M", column 29 =
                            // 12.5 and Basic = 4 give Amount 50.00 in column 35.
                            if (NtPerValue == "P")
                            {
                                CashAmt1 = CashDisc1;
                            }
                            else if (NtPerValue == "M")
                            {
                                CashAmt1 = CashDiscAmt;
                            }
                            else if (NtPerValue == "K")
                            {
                                CashAmt1 = CashDiscAmt;
                            }
                            else
                            {
                                CashAmt1 = CashDisc1;
                            }
                            // The row amount is written to column 35 before it is totalled, so the
                            // footer's column 35 reflects freshly computed values rather than
                            // stale ones.
                            double Amount = CashAmt1 * Basic;
                            Amount = Math.Round(Amount, 2, MidpointRounding.AwayFromZero);
                            dg[35, i].Value = Amount;
                            if (dg[42, i].Value != null)
                            {
                                double.TryParse(dg[42, i].Value.ToString(), out GftAmt);
                            }
                            else
                            {
                                double.TryParse("0.00", out GftAmt);
                            }
                            if (dg[45, i].Value != null)
                            {
                                double.TryParse(dg[45, i].Value.ToString(), out AcessAmt);
                            }
                            else
                            {
                                double.TryParse("0.00", out AcessAmt);
                            }

                            if (dg[47, i].Value != null)
                            {
                                double.TryParse(dg[47, i].Value.ToString(), out BasicAmt);
                            }
                            else
                            {
                                double.TryParse("0.00", out BasicAmt);
                            }
                            if (dg[49, i].Value != null)
                            {
                                double.TryParse(dg[49, i].Value.ToString(), out BasicAmt1);
                            }
                            else
                            {
                                double.TryParse("0.00", out BasicAmt1);
                            }
                            if (dg[51, i].Value != null)
                            {
                                double.TryParse(dg[51, i].Value.ToString(), out DiscAmt);
                            }
                            else
                            {
                                double.TryParse("0.00", out DiscAmt);
                            }
                            if (dg[52, i].Value != null)
                            {
                                double.TryParse(dg[52, i].Value.ToString(), out TempAmt);
                            }
                            else
                            {
                                double.TryParse("0.00", out TempAmt);
                            }
                            if (dg[55, i].Value != null)
                            {
                                double.TryParse(dg[55, i].Value.ToString(), out BtaxAmt1);
                            }
                            else
                            {
                                double.TryParse("0.00", out BtaxAmt1);
                            }

                            // Most running totals mirror one item column and go back to the same
                            // column of the first footer row; Sum totals the chosen rate, which is
                            // not always column 28 itself.
                            Sum = Sum + CashAmt1;
                            KayaSum = KayaSum + CashDiscAmt;
                            NTSum = NTSum + Amount;
                            TotalBasicSum = TotalBasicSum + GftAmt;
                            DiscSum = DiscSum + AcessAmt;
                            BasicSum = BasicSum + BasicAmt;
                            BasicSum1 = BasicSum1 + BasicAmt1;
                            BasicTotal = BasicTotal + DiscAmt;
                            TempSum = TempSum + TempAmt;
                            BasicTotal1 = BasicTotal1 + BtaxAmt1;
                        }
                    }
                }
                dg[28, dg.Rows.Count - LastRowCount].Value = Sum;
                dg[29, dg.Rows.Count - LastRowCount].Value=KayaSum;
                dg[35, dg.Rows.Count - LastRowCount].Value = NTSum;
                dg[42, dg.Rows.Count - LastRowCount].Value=(TotalBasicSum);
                dg[45, dg.Rows.Count - LastRowCount].Value = DiscSum;
                dg[47, dg.Rows.Count - LastRowCount].Value = BasicSum;
                dg[49, dg.Rows.Count - LastRowCount].Value=BasicSum1;
                dg[51, dg.Rows.Count - LastRowCount].Value = BasicTotal;
                dg[52, dg.Rows.Count - LastRowCount].Value = TempSum;
                dg[55, dg.Rows.Count - LastRowCount].Value = BasicTotal1;

                // Marks the item-total row, offset 0 of the footer.
                dg.Rows[dg.Rows.Count - LastRowCount].DefaultCellStyle.BackColor = Color.LightPink;

                
                // Scans every footer row, but only those whose column 10 starts with "C" or "TX"
                // are charge rows here. Column 10 must be non-null to be considered, and must hold
                // at least two characters unless it starts with "C", otherwise Substring throws
                // and the catch ends the calculation.
                for (i = dg.Rows.Count - LastRowCount; i <= dg.Rows.Count - 1; i++)
                {
                    if (dg[10, i].Value != null && (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX"))
                    {
                        double CashAmt = 0;
                        double CashDisc = 0;
                        double CashAmtRoundOff = 0;
                        // Column 2 gives the default operator, used when the rate text in column
                        // 54 has no operator suffix; it must be non-null.
                        string CashFlag = dg[2, i].Value.ToString();
                        string CashSubFlag = CashFlag;
                        // Column 5 is the charge base; a null or empty cell leaves it at zero.
                        if (dg[5, i].Value != null)
                        {
                            if (dg[5, i].Value.ToString().Length > 0)

                                double.TryParse(dg[5, i].Value.ToString(), out CashAmtRoundOff);
                            else
                                CashAmtRoundOff = 0;
                        }
                        if (dg[54, i].Value != null)
                        {
                            string CashAmt1 = dg[54, i].Value.ToString();
                            string CashAmtSubFlag="#";
                            // A trailing "*", "x", "X", "=" or "%" overrides the column 2 operator
                            // and is stripped before parsing, so "18%" gives rate 18 with operator
                            // "%". Single-character text is parsed as a bare number and keeps the
                            // column 2 operator.
                            if (CashAmt1.Length > 1)
                            {
                                CashAmtSubFlag = CashAmt1.Substring(CashAmt1.Length - 1, 1);
                                if (CashAmtSubFlag == "*" || CashAmtSubFlag == "x" || CashAmtSubFlag=="X" || CashAmtSubFlag == "=" || CashAmtSubFlag == "%")
                                {
                                    double.TryParse(CashAmt1.Substring(0, CashAmt1.Length - 1), out CashDisc);
                                    CashSubFlag = CashAmtSubFlag;
                                }
                                else
                                {
                                    double.TryParse(CashAmt1, out CashDisc);
                                    CashAmtSubFlag = "#";
                                    CashSubFlag = CashFlag;
                                }
                            }
                            else if (CashAmt1.Length == 1)
                            {
                                double.TryParse(CashAmt1, out CashDisc);
                                CashSubFlag = CashFlag;
                            }
                            else
                            {
                                CashDisc = 0;
                                CashSubFlag = CashFlag;
                            }
                        }
                        // Multiply operators give base × rate, "%" gives base × rate / 100, and
                        // "=" takes the rate as a fixed amount; a zero rate or any other operator
                        // leaves the amount at zero. With base 10000: "18%" gives 1800, "2*" gives
                        // 20000, "500=" gives 500.
                        if (CashDisc == 0)
                        {
                            CashAmt = 0;
                        }
                        else
                        {
                            if (CashSubFlag == "*" || CashSubFlag == "x" || CashSubFlag=="X")
                            {
                                CashAmt = CashAmtRoundOff * CashDisc;
                            }
                            else if (CashSubFlag == "%")
                            {
                                CashAmt = CashAmtRoundOff * CashDisc / 100;
                            }
                            else if (CashSubFlag == "=")
                            {
                                CashAmt = CashDisc;
                            }
                        }
                        // Only rows whose column 3 reads "TDS" in any case get the whole-amount
                        // rounding chosen by GSTTDSRoundOff. Other charge rows, and TDS rows under
                        // an unrecognised flag, are rounded to two decimals away from zero.
                        if (dg[3, i].Value != null)
                        {
                            if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                            {
                                string TDSAmt = "";
                                // The "T" mode looks at the amount's decimal text: exactly two
                                // fraction digits are taken whole, otherwise only the first digit,
                                // and only a test value of "5" triggers the half case. For 12.45
                                // the test text is "45", so the amount simply rounds to 12.
                                if (GSTTDSRoundOffFlag == "T")
                                {
                                    TDSAmt = CashAmt.ToString();
                                    string BTest = "";
                                    if (TDSAmt.Contains("."))
                                    {
                                        var pos = TDSAmt.IndexOf(".");
                                        var Length = TDSAmt.Length;
                                        if (Length - pos == 3)
                                        {
                                            BTest = TDSAmt.Substring(TDSAmt.IndexOf(".") + 1, 2);
                                        }
                                        else
                                        {
                                            BTest = TDSAmt.Substring(TDSAmt.IndexOf(".") + 1, 1);
                                        }
                                    }
                                    // Math.Round without a mode rounds halves to even, so an even
                                    // integer part is lifted by one: 12.5 rounds to 12 and becomes
                                    // 13, while 13.5 rounds to 14 directly, giving half-up in both
                                    // cases.
                                    if (BTest == "5")
                                    {
                                        string TestAmt1 = CashAmt.ToString();
                                        var DecimalValuea = Convert.ToDouble(TestAmt1.Substring(0, TestAmt1.IndexOf(".")));
                                        if (DecimalValuea % 2 == 0)
                                        {
                                            CashAmt = Math.Round(CashAmt);
                                            CashAmt = CashAmt + 1;
                                        }
                                        else
                                        {
                                            CashAmt = Math.Round(CashAmt);
                                        }
                                    }
                                    // Whole-amount rounding for amounts that did not hit the half
                                    // case; it leaves amounts already made whole unchanged.
                                    CashAmt = Math.Round(CashAmt);
                                }
                                else if (Strings.UCase(GSTTDSRoundOffFlag) == "H")
                                {

                                    // "H" cuts the amount at the decimal point and adds one
                                    // whenever fraction text is present, so 123.01 becomes 124
                                    // while 123 stays 123. This depends on ToString producing "."
                                    // as the separator.
                                    TDSAmt = CashAmt.ToString();
                                    if (TDSAmt.Contains("."))
                                    {
                                        TDSAmt = TDSAmt.Substring(0, TDSAmt.IndexOf("."));
                                        CashAmt = Convert.ToDouble(TDSAmt.ToString());
                                        CashAmt = CashAmt + 1;
                                    }

                                }
                                else if (Strings.UCase(GSTTDSRoundOffFlag) == "L")
                                {
                                    // "L" drops the fraction text, so 123.99 becomes 123.
                                    TDSAmt = CashAmt.ToString();
                                    if (TDSAmt.Contains("."))
                                    {
                                        TDSAmt = TDSAmt.Substring(0, TDSAmt.IndexOf("."));
                                        CashAmt = Convert.ToDouble(TDSAmt.ToString());
                                    }
                                }
                                else
                                {
                                    // Unrecognised flag for a TDS row: keeps two decimals like an
                                    // ordinary charge.
                                    CashAmt = Math.Round(CashAmt, 2, MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                CashAmt = Math.Round(CashAmt, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            CashAmt = Math.Round(CashAmt, 2, MidpointRounding.AwayFromZero);

                        }
                        // Stored as text; the subtotal loops below parse it back from column 55.
                        dg[55, i].Value = CashAmt.ToString();

                    }
                }

                // The first group starts from the item total of column 55 and applies offsets 1–5
                // by their column 31 sign; any sign other than "+" or "-" leaves that row out.
                // Columns 55 and 31 of each row must be non-null.
                GFTAmt = BasicTotal1;
                double TDSAmount1 = 0;
                for (i = (dg.Rows.Count - LastRowCount) + 1; i <= (dg.Rows.Count - LastRowCount) + 5; i++)
                {
                    double BtaxAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out BtaxAmt);
                    // With TDSCalculationFlag "T", the first group's non-TDS charges are collected
                    // in TDSAmount1 so the TDS row's base can exclude them later. Column 3 must be
                    // non-null, and double.Parse throws on non-numeric text, which ends the
                    // calculation through the catch.
                    if (TDSCalculationFlag == "T")
                    {
                        if (Strings.UCase(dg[3, i].Value.ToString()) != "TDS")
                        {
                            TDSAmount1 = TDSAmount1 + double.Parse(dg[55, i].Value.ToString());
                        }
                    }
                    if (dg[31, i].Value.ToString() == "+")
                        GFTAmt = GFTAmt + BtaxAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        GFTAmt = GFTAmt - BtaxAmt;

                }
                GFTAmt = Math.Round(GFTAmt, 2, MidpointRounding.AwayFromZero);
                // The group-1 subtotal goes to offset 6, and each later group starts from the
                // previous subtotal so the stages chain. Example: item total 1000 with +180 and
                // -50 in group 1 gives 1130 at offset 6.
                dg[55, dg.Rows.Count - LastRowCount + 6].Value = GFTAmt;

                double BTaxAmt1 = GFTAmt;
                // The second group (offsets 7–11) is folded onto the offset-6 figure, and the
                // result is written to offset 12.
                for (i = (dg.Rows.Count - LastRowCount) + 7; i <= (dg.Rows.Count - LastRowCount) + 11; i++)
                {
                    double BtaxAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out BtaxAmt);
                    if (dg[31, i].Value.ToString() == "+")
                        BTaxAmt1 = BTaxAmt1 + BtaxAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        BTaxAmt1 = BTaxAmt1 - BtaxAmt;
                }
                BTaxAmt1 = Math.Round(BTaxAmt1, 2, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - LastRowCount + 12].Value = BTaxAmt1;

                //For CGST
                double CGSTAmt1 = BTaxAmt1;
                // Offsets 13–17 are folded onto the offset-12 figure, and the result is written to
                // offset 18.
                for (i = (dg.Rows.Count - LastRowCount) + 13; i <= (dg.Rows.Count - LastRowCount) + 17; i++)
                {
                    double BtaxAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out BtaxAmt);
                    if (dg[31, i].Value.ToString() == "+")
                        CGSTAmt1 = CGSTAmt1 + BtaxAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        CGSTAmt1 = CGSTAmt1 - BtaxAmt;
                }
                CGSTAmt1 = Math.Round(CGSTAmt1, 2, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - LastRowCount + 18].Value = CGSTAmt1;

                //For SGST
                double SGSTAmt1 = CGSTAmt1;
                // Offsets 19–23 are folded onto the offset-18 figure, and the result is written to
                // offset 24.
                for (i = (dg.Rows.Count - LastRowCount) + 19; i <= (dg.Rows.Count - LastRowCount) + 23; i++)
                {
                    double BtaxAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out BtaxAmt);
                    if (dg[31, i].Value.ToString() == "+")
                        SGSTAmt1 = SGSTAmt1 + BtaxAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        SGSTAmt1 = SGSTAmt1 - BtaxAmt;
                }
                SGSTAmt1 = Math.Round(SGSTAmt1, 2, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - LastRowCount + 24].Value = SGSTAmt1;

                //For IGST
                double IGSTAmt1 = SGSTAmt1;
                // Offsets 25–29 are folded onto the offset-24 figure; the result at offset 30 is
                // the total before bill round-off.
                for (i = (dg.Rows.Count - LastRowCount) + 25; i <= (dg.Rows.Count - LastRowCount) + 29; i++)
                {
                    double BtaxAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out BtaxAmt);
                    if (dg[31, i].Value.ToString() == "+")
                        IGSTAmt1 = IGSTAmt1 + BtaxAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        IGSTAmt1 = IGSTAmt1 - BtaxAmt;
                }
                IGSTAmt1 = Math.Round(IGSTAmt1, 2, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - LastRowCount + 30].Value = IGSTAmt1;

                double TCSAmt = 0;
                double BillAmt = 0;
                // With "T" the bill keeps two decimals and the round-off difference stays zero.
                // Otherwise the bill is rounded to a whole amount and the difference goes to
                // offset 31: 1234.56 gives 1235 and 0.44, and 1234.40 gives 1234 and -0.40.
                if (BillAmtRoundOffFlag == "T")
                {
                    BillAmt = Math.Round(IGSTAmt1, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    BillAmt = Math.Round(IGSTAmt1, 0, MidpointRounding.AwayFromZero);
                    TCSAmt = Math.Round(BillAmt - IGSTAmt1, 2, MidpointRounding.AwayFromZero);

                }

                for (var j = 0; j < dg.Columns.Count - 1;j++)
                {
                    if (dg.Columns[j].DefaultCellStyle.ForeColor == Color.DarkBlue)
                    {
                        double GridTotalSum = 0;
                        for (i = 1; i <= dg.Rows.Count - (LastRowCount + 2); i++)
                        {
                            if (dg[10, i].Value != null)
                            {
                                if (dg[10, i].Value.ToString() == "I")
                                {
                                    if (dg[j, i].Value != null && dg[j, i].Value.ToString() != "")
                                    {
                                        GridTotalSum = GridTotalSum + Convert.ToDouble(dg[j, i].Value.ToString());
                                    }
                                }
                            }
                        }
                        dg[j, dg.Rows.Count - LastRowCount + 32].Value = GridTotalSum;
                    }
                }
                // Written after the DarkBlue sums, so columns 28, 29 and 55 of the bill row end up
                // holding these values even if those columns are DarkBlue.
                dg[28, dg.Rows.Count - LastRowCount + 32].Value = Sum;
                dg[29, dg.Rows.Count - LastRowCount + 32].Value = KayaSum;
                dg[55, dg.Rows.Count - LastRowCount + 31].Value = TCSAmt;
                dg[55, dg.Rows.Count - LastRowCount + 32].Value = BillAmt;



                // Sets each charge row's base in column 5 from its code in column 1; rows with
                // other codes keep their base. Columns 10 and 1 must be non-null here.
                for (i = dg.Rows.Count - LastRowCount; i <= dg.Rows.Count -1; i++)
                {
                    if (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX")
                    {
                        switch (dg[1, i].Value.ToString())
                        {
                            case "T-01":
                                // With TDSCalculationFlag "T", the TDS row's base is the item
                                // total less the group-1 non-TDS charges; for example, 1000 minus
                                // 180 gives 820.
                                if (TDSCalculationFlag == "T")
                                {
                                    if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                                    {
                                        dg[5, i].Value = BasicTotal1 - TDSAmount1;
                                    }
                                    else
                                    {
                                        dg[5, i].Value = BasicTotal1;
                                    }
                                }
                                else
                                {
                                    dg[5, i].Value = BasicTotal1;
                                }
                                break;
                            // T-02 to T-05 each take the previous stage's subtotal as base, so a
                            // row coded T-03 is charged on the offset-12 figure.
                            case "T-02":
                                dg[5, i].Value = GFTAmt;
                                break;
                            case "T-03":
                                dg[5, i].Value = BTaxAmt1;
                                break;
                            case "T-04":
                                dg[5, i].Value = CGSTAmt1;
                                break;
                            case "T-05":
                                dg[5, i].Value = SGSTAmt1;
                                break;
                        }
                    }
                }
            }
            catch (Exception et)
            {
            }
        }

        //For For TDS and TCS RoundOff Entry
        public static void InvoiceGridCalculate_GST(ref DataGridView dg, string TDSRoundOffFlag, string TCSRoundOffFlag)
        {
            // Passes both round-off flags through unchanged.
            InvoiceGridCalculate_GST_Final(ref dg, TDSRoundOffFlag, TCSRoundOffFlag);
        }

        //For For TDS and TCS RoundOff Entry
        public static void InvoiceGridCalculate_GST(ref DataGridView dg)
        {
            // Passes empty strings for both round-off flags.
            InvoiceGridCalculate_GST_Final(ref dg, "", "");
        }
    }


}
