/*
 * Recalculates an invoice held in a DataGridView whose last 33 rows form a fixed summary block
 * below the item rows. Agent commission is computed per item into column 35, charge and tax rows
 * are priced from their rate text, and chained subtotals and a rounded bill amount are written
 * back into the grid. Both methods follow the same order: an item pass, totals into the first
 * summary row, a tax pass over rows whose column 10 starts with C or TX, five subtotal passes over
 * six-row bands that each start from the previous band's result, a round-off step, and base
 * amounts written to rows coded T-01 to T-05. Rounding and TDS options are read from the company
 * INI file at CmpIniPath on every call. Every column and row is addressed by a fixed index (10 row
 * kind, 5 base amount, 31 sign or flag, 34 rate text or percent, 35 computed amount), so a layout
 * change must be made in both methods alike.
 */
using Microsoft.VisualBasic;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Weldano
{
    public partial class AmiGridView
    {
        /// <summary>
        /// Commission is rate times column-34 percent over 100, summed only over ticked item rows.
        /// Besides the shared steps, this method carries the running net into CH rows during the
        /// tax pass, totals payment and packing columns, sums columns drawn in DarkBlue, and lets
        /// the BillAmtRoungOff option keep the bill at two decimals. An empty TDSRoundOffFlag falls
        /// back to the INI setting.
        /// </summary>
        static void InvoiceGridCalculate_AgentCommOnce(ref DataGridView dg, string InvoiceDirectFlag, string TDSRoundOffFlag)
        {
            // Any exception in the body ends the calculation at that point with no message, and
            // cells already written keep their new values.
            try
            {
                int intCount;
                int intCount1;
                // Running totals over ticked item rows, written to the summary rows once the item
                // pass ends.
                double dblTotNetAmt = 0;
                double dblTotQty = 0;
                double dblTotRate = 0;
                double dblTotPayment = 0;
                double dblTotPFBasicAmt = 0;
                double dblTotPFRateAmt = 0;
                double dblTotPFChargeAmt = 0;
                double dblTotPFMarginAmt = 0;
                double dblTotPFNetAmt = 0;
                // dblHoldPrice is the running net during the tax pass; dblHoldPrice2 and
                // dblHoldPrice3 (and the later 4 to 6) are the band subtotals, each seeded from
                // the one before.
                double dblHoldPrice = 0;
                double dblHoldPrice2 = 0;
                double dblHoldPrice3 = 0;
                double dblRoundOff2 = 0;
                double dblRoundOff3 = 0;
                double dblQty = 0;
                double dblRate = 0;
                double dblPaymentAmt = 0;
                double dblPFBasicAmt = 0;
                double dblPFRateAmt = 0;
                double dblPFChargesAmt = 0;
                double dblPFMarginAmt = 0;
                double dblPFNetAmt = 0;
                double dblAgentCommPer = 0;
                double dblAgentCommAmt = 0;
                double dblNetAmt = 0;
                double dblRate2 = 0;
                double dblTaxAmt = 0;
                double dblAmount = 0;
                double dblTDSAmt = 0;
                double dblColTotAmt = 0;
                string strRateAS, strTaxName, strsymbol, strCalBys;

                // Each option is compared with "T" exactly (or "H" or "L" for TDS), so any other
                // value, including the default "F", selects the alternative branch.
                string RoundOff = ClassLibrary1.INIAccess.INIRead(Weldano.AmiGridView.CmpIniPath, "Common", "RoundOff", "F");
                // The caller's flag wins; only an empty string makes the method read
                // GSTTDSRoundOff, which defaults to "T".
                if (TDSRoundOffFlag == "") { TDSRoundOffFlag = ClassLibrary1.INIAccess.INIRead(Weldano.AmiGridView.CmpIniPath, "Common", "GSTTDSRoundOff", "T"); }
                string TDSCalculationFlag = ClassLibrary1.INIAccess.INIRead(Weldano.AmiGridView.CmpIniPath, "Common", "TDSCalculationFlag", "F");
                string BillAmtRoungOffFlag = ClassLibrary1.INIAccess.INIRead(Weldano.AmiGridView.CmpIniPath, "Common", "BillAmtRoungOff", "F");

                // The summary block is the last 33 rows, so every summary position below is
                // written as Rows.Count minus an offset from SummRow.
                int SummRow = 33;
                // The loop stops at Rows.Count - 35, so the bottom 34 rows never count as items
                // even if column 10 says "I".
                for (intCount = 0; intCount <= dg.Rows.Count - (SummRow + 2); intCount++)
                {
                    if (dg[10, intCount].Value != null)
                    {
                        if (dg[10, intCount].Value.ToString() == "I")
                        {
                            // A null tick cell is written back as false so the Boolean conversion
                            // on the next line has a value; such rows are skipped.
                            if (dg[0, intCount].Value == null) { dg[0, intCount].Value = false; }
                            if (Convert.ToBoolean(dg[0, intCount].Value.ToString()))
                            {
                                // Payment and packing values are parsed only when the cell is not
                                // null. A null cell counts as 0.
                                if (dg[16, intCount].Value != null) { double.TryParse(dg[16, intCount].Value.ToString(), out dblPaymentAmt); } else { dblPaymentAmt = 0; }
                                if (dg[23, intCount].Value != null) { double.TryParse(dg[23, intCount].Value.ToString(), out dblPFBasicAmt); } else { dblPFBasicAmt = 0; }
                                if (dg[24, intCount].Value != null) { double.TryParse(dg[24, intCount].Value.ToString(), out dblPFRateAmt); } else { dblPFRateAmt = 0; }
                                if (dg[25, intCount].Value != null) { double.TryParse(dg[25, intCount].Value.ToString(), out dblPFChargesAmt); } else { dblPFChargesAmt = 0; }
                                if (dg[26, intCount].Value != null) { double.TryParse(dg[26, intCount].Value.ToString(), out dblPFMarginAmt); } else { dblPFMarginAmt = 0; }
                                if (dg[27, intCount].Value != null) { double.TryParse(dg[27, intCount].Value.ToString(), out dblPFNetAmt); } else { dblPFNetAmt = 0; }
                                // On a null cell the parse of "0.00" sets the value to 0; a failed
                                // TryParse on a non-null cell also leaves 0.
                                if (dg[28, intCount].Value != null) { double.TryParse(dg[28, intCount].Value.ToString(), out dblQty); } else { double.TryParse("0.00", out dblQty); }
                                if (dg[29, intCount].Value != null) { double.TryParse(dg[29, intCount].Value.ToString(), out dblRate); } else { double.TryParse("0.00", out dblRate); }
                                if (dg[34, intCount].Value != null) { double.TryParse(dg[34, intCount].Value.ToString(), out dblAgentCommPer); } else { double.TryParse("0.00", out dblAgentCommPer); }
                                // Example: rate 250 and percent 2 give 250 * 2 / 100 = 5.
                                dblAgentCommAmt = (dblRate * dblAgentCommPer) / 100;

                                // With RoundOff "T" the commission goes to a whole number with
                                // halves away from zero (4.5 becomes 5); otherwise two decimals
                                // with the default ties-to-even.
                                if (RoundOff == "T")
                                {
                                    dblAgentCommAmt = Math.Round(dblAgentCommAmt, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    dblAgentCommAmt = Math.Round(dblAgentCommAmt, 2);
                                }

                                // The item's own commission replaces column 35 and is added to the
                                // commission total that seeds every later subtotal.
                                dg[35, intCount].Value = dblAgentCommAmt;
                                dblTotNetAmt += dblAgentCommAmt;
                                dblTotQty += dblQty;
                                dblTotRate += dblRate;
                                dblTotPayment += dblPaymentAmt;
                                dblTotPFBasicAmt += dblPFBasicAmt;
                                dblTotPFRateAmt += dblPFRateAmt;
                                dblTotPFChargeAmt += dblPFChargesAmt;
                                dblTotPFMarginAmt += dblPFMarginAmt;
                                dblTotPFNetAmt += dblPFNetAmt;
                            }
                        }
                    }
                }

                // The row just under the totals row receives the commission total in column 5,
                // which the tax pass reads as that row's base amount.
                dg[5, dg.Rows.Count - SummRow + 1].Value = dblTotNetAmt;
                dg[16, dg.Rows.Count - SummRow].Value = dblTotPayment;
                dg[23, dg.Rows.Count - SummRow].Value = dblTotPFBasicAmt;
                dg[24, dg.Rows.Count - SummRow].Value = dblTotPFRateAmt;
                dg[25, dg.Rows.Count - SummRow].Value = dblTotPFChargeAmt;
                dg[26, dg.Rows.Count - SummRow].Value = dblTotPFMarginAmt;
                dg[27, dg.Rows.Count - SummRow].Value = dblTotPFNetAmt;
                dg[28, dg.Rows.Count - SummRow].Value = dblTotQty;
                dg[29, dg.Rows.Count - SummRow].Value = dblTotRate;
                // Column 35 of the totals row repeats the commission total, the same value
                // dblHoldPrice and dblHoldPrice2 start from.
                dg[35, dg.Rows.Count - SummRow].Value = dblTotNetAmt;

                dblHoldPrice = dblTotNetAmt;

                // Tax pass over the whole summary block, top to bottom, so each row can use the
                // base that an earlier row carried into its column 5.
                for (intCount = dg.Rows.Count - SummRow; intCount <= dg.Rows.Count - 1; intCount++)
                {
                    if (dg[10, intCount].Value != null)
                    {
                        // C rows and TX rows are priced the same way; the kind only decides which
                        // rows take part.
                        if (dg[10, intCount].Value.ToString().Substring(0, 1) == "C" || dg[10, intCount].Value.ToString().Substring(0, 2) == "TX")
                        {
                            dblTaxAmt = 0;
                            dblRate2 = 0;
                            dblNetAmt = 0;
                            // strCalBys starts as the column-2 text and is used as the operator
                            // whenever column 34 has no trailing symbol, so a column 2 value of
                            // "%", "*", "x", "X" or "=" still picks a formula; any other text
                            // leaves the tax at 0.
                            strTaxName = dg[2, intCount].Value.ToString();
                            strCalBys = strTaxName;
                            // The base amount is column 5 of this row; empty or unparseable text
                            // gives 0, so a percent or multiplier then yields 0.
                            if (dg[5, intCount].Value != null)
                            {
                                if (dg[5, intCount].Value.ToString().Length > 0) { double.TryParse(dg[5, intCount].Value.ToString(), out dblNetAmt); }
                                else { dblNetAmt = 0; }
                            }
                            if (dg[34, intCount].Value != null)
                            {
                                strRateAS = dg[34, intCount].Value.ToString();
                                strsymbol = "#";
                                // A trailing symbol is split off and the rest parsed: "18%" gives
                                // rate 18 with operator "%", "2.5x" gives 2.5 with multiply.
                                // Without a symbol the whole text is parsed ("18" gives 18) and
                                // the column-2 operator applies; "abc%" fails to parse and gives
                                // 0.
                                if (strRateAS.Length > 1)
                                {
                                    strsymbol = strRateAS.Substring(strRateAS.Length - 1, 1);
                                    if (strsymbol == "*" || strsymbol == "x" || strsymbol == "X" || strsymbol == "=" || strsymbol == "%")
                                    {
                                        double.TryParse(strRateAS.Substring(0, strRateAS.Length - 1), out dblRate2);
                                        strCalBys = strsymbol;
                                    }
                                    else
                                    {
                                        double.TryParse(strRateAS, out dblRate2); strsymbol = "#"; strCalBys = strTaxName;
                                    }
                                }
                                else
                                {
                                    // One character can only be a bare number; a lone "%" fails to
                                    // parse and leaves the rate 0.
                                    if (strRateAS.Length == 1)
                                    {
                                        double.TryParse(strRateAS, out dblRate2);
                                        strCalBys = strTaxName;
                                    }
                                    else
                                    {
                                        dblRate2 = 0;
                                        strCalBys = strTaxName;
                                    }
                                }
                            }

                            // A zero rate gives no tax whatever the operator, so "0=" also yields
                            // 0; a null column 34 also leaves the rate 0.
                            if (dblRate2 == 0)
                            {
                                dblTaxAmt = 0;
                            }
                            else
                            {
                                // Worked with base 1000: "2x" gives 2000, "18%" gives 180, and
                                // "50=" gives a fixed 50 whatever the base.
                                if (strCalBys == "*" || strCalBys == "x" || strCalBys == "X")
                                {
                                    dblTaxAmt = dblNetAmt * dblRate2;
                                }
                                else
                                {
                                    if (strCalBys == "%")
                                    {
                                        dblTaxAmt = (dblNetAmt * dblRate2) / 100;
                                    }
                                    else
                                    {
                                        if (strCalBys == "=")
                                        {
                                            dblTaxAmt = dblRate2;
                                        }
                                    }
                                }
                            }

                            if (dg[3, intCount].Value != null)
                            {
                                // Matching is a case-insensitive substring test, so any column-3
                                // text containing TDS takes the TDS rounding rules.
                                if (Strings.UCase(dg[3, intCount].Value.ToString()).Contains("TDS"))
                                {
                                    string Decimals = "";
                                    // Under "T" the amount goes to a whole number with halves
                                    // rounded up: 12.5 gives 13 (plain Math.Round would give 12,
                                    // ties to even) and 13.5 gives 14; non-half amounts round
                                    // normally.
                                    if (TDSRoundOffFlag == "T")
                                    {
                                        Decimals = dblTaxAmt.ToString();
                                        string fved = "";
                                        if (Decimals.Contains("."))
                                        {
                                            int dichachar = Decimals.IndexOf(".");
                                            int strchachar = Decimals.Length;
                                            // A difference of 3 between the text length and the
                                            // point's index means exactly two digits after the
                                            // point; in every other case only the first decimal
                                            // digit is taken.
                                            if ((strchachar - dichachar) == 3)
                                            {
                                                fved = Decimals.Substring(Decimals.IndexOf(".") + 1, 2);
                                            }
                                            else
                                            {
                                                fved = Decimals.Substring(Decimals.IndexOf(".") + 1, 1);
                                            }
                                        }
                                        // fved is "5" for one decimal digit of 5 (12.5) or three
                                        // or more decimals starting with 5 (12.57); two-digit
                                        // endings such as "05" or "55" never match, and ToString
                                        // drops trailing zeros, so 12.50 shows as 12.5.
                                        if (fved == "5")
                                        {
                                            string str1 = dblTaxAmt.ToString();
                                            double dvld = Convert.ToDouble(str1.Substring(0, str1.IndexOf(".")));
                                            // The parity of the whole part picks the rounding: an
                                            // even part like 12 rounds away from zero to 13, an
                                            // odd part like 13 rounds to even, which is 14; both
                                            // move the half upward.
                                            if (dvld % 2 == 0)
                                            {
                                                dblTaxAmt = Math.Round(dblTaxAmt, MidpointRounding.AwayFromZero);
                                            }
                                            else
                                            {
                                                dblTaxAmt = Math.Round(dblTaxAmt);
                                            }
                                        }
                                        // Final whole-number round for every value in this branch:
                                        // 12.25 becomes 12 and 12.7 becomes 13, while integers
                                        // from the half step pass unchanged.
                                        dblTaxAmt = Math.Round(dblTaxAmt);
                                    }
                                    else
                                    {
                                        // "H" drops the fraction and adds one whenever the text
                                        // has a point, so 12.1 becomes 13 while an exact 12 stays
                                        // 12.
                                        if (Strings.UCase(TDSRoundOffFlag) == "H")
                                        {
                                            Decimals = dblTaxAmt.ToString();
                                            if (Decimals.Contains("."))
                                            {
                                                Decimals = Decimals.Substring(0, Decimals.IndexOf("."));
                                                dblTaxAmt = Convert.ToDouble(Decimals.ToString());
                                                dblTaxAmt++;
                                            }
                                        }
                                        else
                                        {
                                            // "L" simply drops the fraction: 12.9 becomes 12.
                                            if (Strings.UCase(TDSRoundOffFlag) == "L")
                                            {
                                                Decimals = dblTaxAmt.ToString();
                                                if (Decimals.Contains("."))
                                                {
                                                    Decimals = Decimals.Substring(0, Decimals.IndexOf("."));
                                                    dblTaxAmt = Convert.ToDouble(Decimals.ToString());
                                                }
                                            }
                                            else
                                            {
                                                // Any other flag value keeps two decimals.
                                                dblTaxAmt = Math.Round(dblTaxAmt, 2);
                                            }
                                        }
                                    }


                                }
                                else
                                {
                                    // Non-TDS amounts follow the general RoundOff option: "T"
                                    // gives a whole number with ties to even (2.5 becomes 2),
                                    // otherwise two decimals.
                                    if (RoundOff == "T")
                                    {
                                        dblTaxAmt = Math.Round(dblTaxAmt);
                                    }
                                    else
                                    {
                                        dblTaxAmt = Math.Round(dblTaxAmt, 2);
                                    }
                                }
                            }
                            else
                            {
                                // A row with an empty column 3 is rounded like a non-TDS row.
                                if (RoundOff == "T")
                                {
                                    dblTaxAmt = Math.Round(dblTaxAmt);
                                }
                                else
                                {
                                    dblTaxAmt = Math.Round(dblTaxAmt, 2);
                                }
                            }

                            if (InvoiceDirectFlag == "T")
                            {
                                // With InvoiceDirectFlag "T" and "5" in column 0 of the charge
                                // row, the shown amount is the tax times BaleNo: tax 10 and BaleNo
                                // 4 write "40". dblHoldPrice below still adds 10, but the band
                                // passes read column 35 and see 40.
                                if (Strings.UCase(dg[0, intCount].Value.ToString()) == "5")
                                {
                                    dg[35, intCount].Value = ((dblTaxAmt * Weldano.AmiGridView.BaleNo)).ToString();
                                }
                                else
                                {
                                    dg[35, intCount].Value = dblTaxAmt.ToString();
                                }
                            }
                            else
                            {
                                dg[35, intCount].Value = dblTaxAmt.ToString();
                            }

                            // "+" in column 31 adds the tax to the running net; any other sign
                            // subtracts it, whereas the band passes ignore signs other than "+"
                            // and "-".
                            if (dg[31, intCount].Value.ToString() == "+")
                                dblHoldPrice = dblHoldPrice + dblTaxAmt;
                            else
                                dblHoldPrice = dblHoldPrice - dblTaxAmt;

                            // The running net is copied into column 5 of the next CH row so that
                            // row's rate applies to the amount so far. When intCount is Rows.Count
                            // - 4 or - 3, the row two below has column 5 blanked instead; at
                            // Rows.Count - 2 nothing is written because that row would lie past
                            // the grid.
                            if (dg.Rows.Count - 1 == intCount + 1 || dg.Rows.Count - 2 == intCount + 1 || dg.Rows.Count - 3 == intCount + 1)
                            {
                                if (intCount + 2 <= dg.Rows.Count - 1) { dg[5, intCount + 2].Value = ""; }
                            }
                            else
                            {
                                // These cases fire when intCount is Rows.Count - 10, - 16, - 22 or
                                // - 28 (Rows.Count - 34 lies above this loop): the next row is a
                                // band subtotal row, so the carry skips it and lands on the first
                                // row of the next band.
                                if (dg.Rows.Count - 9 == intCount + 1 || dg.Rows.Count - 15 == intCount + 1 || dg.Rows.Count - 21 == intCount + 1 || dg.Rows.Count - 27 == intCount + 1 || dg.Rows.Count - 33 == intCount + 1)
                                {
                                    if (dg[1, intCount + 2].Value != null)
                                    {
                                        if (dg[1, intCount + 2].Value.ToString() == "CH")
                                        {
                                            dg[5, intCount + 2].Value = dblHoldPrice;
                                        }

                                    }
                                }
                                else
                                {
                                    // In all other positions the carry goes to the row directly
                                    // below, if it is marked CH.
                                    if (dg[1, intCount + 1].Value != null)
                                    {
                                        if (dg[1, intCount + 1].Value.ToString() == "CH")
                                        {
                                            dg[5, intCount + 1].Value = dblHoldPrice;
                                        }

                                    }
                                }

                            }
                        }
                    }
                }

                // Band 1 starts again from the commission total rather than dblHoldPrice and reads
                // back the column-35 amounts the tax pass just wrote.
                dblHoldPrice2 = dblTotNetAmt;
                dblTDSAmt = 0;

                // Band 1 covers rows Rows.Count - 32 to - 28; with 100 rows that is rows 68 to 72,
                // and its subtotal goes to row 73.
                for (intCount = dg.Rows.Count - SummRow + 1; intCount <= dg.Rows.Count - (SummRow - 5); intCount++)
                {
                    dblAmount = 0;
                    double.TryParse(dg[35, intCount].Value.ToString(), out dblAmount);
                    // dblTDSAmt collects band 1 amounts whose column 3 is not exactly "TDS" (an
                    // exact match, unlike the substring test in the tax pass); it is used only for
                    // the T-01 row at the end.
                    if (TDSCalculationFlag == "T")
                    {
                        if (Strings.UCase(dg[3, intCount].Value.ToString()) != "TDS")
                        {
                            dblTDSAmt = dblTDSAmt + double.Parse(dg[35, intCount].Value.ToString());
                        }
                    }
                    // Only "+" and "-" change the subtotal; a row with any other sign shows its
                    // amount without affecting the chain.
                    if (dg[31, intCount].Value.ToString() == "+")
                        dblHoldPrice2 = dblHoldPrice2 + dblAmount;
                    else if (dg[31, intCount].Value.ToString() == "-")
                        dblHoldPrice2 = dblHoldPrice2 - dblAmount;
                }

                // Band 1 rounds to two decimals with halves away from zero; the later bands use
                // the default ties-to-even at two decimals.
                if (RoundOff == "T")
                {
                    dblHoldPrice2 = Math.Round(dblHoldPrice2);
                }
                else
                {
                    dblHoldPrice2 = Math.Round(dblHoldPrice2, 2, MidpointRounding.AwayFromZero);
                }

                // Band 1 subtotal goes to column 35 of Rows.Count - 27, the sixth row of the first
                // band.
                dg[35, dg.Rows.Count - SummRow + 6].Value = dblHoldPrice2;

                dblHoldPrice3 = dblHoldPrice2;
                // Band 2 covers Rows.Count - 26 to - 22 and starts from band 1's rounded subtotal,
                // so a change in any earlier band flows into every later subtotal; its result goes
                // to Rows.Count - 21.
                for (intCount = dg.Rows.Count - SummRow + 7; intCount <= dg.Rows.Count - (SummRow - 11); intCount++)
                {
                    double AmtCal = 0;
                    double.TryParse(dg[35, intCount].Value.ToString(), out AmtCal);
                    if (dg[31, intCount].Value.ToString() == "+")
                        dblHoldPrice3 = dblHoldPrice3 + AmtCal;
                    else if (dg[31, intCount].Value.ToString() == "-")
                        dblHoldPrice3 = dblHoldPrice3 - AmtCal;
                }

                if (RoundOff == "T")
                {
                    dblHoldPrice3 = Math.Round(dblHoldPrice3);
                }
                else
                {
                    dblHoldPrice3 = Math.Round(dblHoldPrice3, 2);
                }

                dg[35, dg.Rows.Count - SummRow + 12].Value = dblHoldPrice3;


                double dblHoldPrice4 = dblHoldPrice3;
                // Band 3 covers Rows.Count - 20 to - 16; result at Rows.Count - 15.
                for (intCount = dg.Rows.Count - SummRow + 13; intCount <= dg.Rows.Count - ((SummRow - 17)); intCount++)
                {
                    double AmtCal = 0;
                    double.TryParse(dg[35, intCount].Value.ToString(), out AmtCal);
                    if (dg[31, intCount].Value.ToString() == "+")
                        dblHoldPrice4 = dblHoldPrice4 + AmtCal;
                    else if (dg[31, intCount].Value.ToString() == "-")
                        dblHoldPrice4 = dblHoldPrice4 - AmtCal;
                }

                if (RoundOff == "T")
                {
                    dblHoldPrice4 = Math.Round(dblHoldPrice4);
                }
                else
                {
                    dblHoldPrice4 = Math.Round(dblHoldPrice4, 2);
                }

                dg[35, dg.Rows.Count - SummRow + 18].Value = dblHoldPrice4;


                double dblHoldPrice5 = dblHoldPrice4;
                // Band 4 covers Rows.Count - 14 to - 10; result at Rows.Count - 9.
                for (intCount = dg.Rows.Count - SummRow + 19; intCount <= dg.Rows.Count - ((SummRow - 23)); intCount++)
                {
                    double AmtCal = 0;
                    double.TryParse(dg[35, intCount].Value.ToString(), out AmtCal);
                    if (dg[31, intCount].Value.ToString() == "+")
                        dblHoldPrice5 = dblHoldPrice5 + AmtCal;
                    else if (dg[31, intCount].Value.ToString() == "-")
                        dblHoldPrice5 = dblHoldPrice5 - AmtCal;
                }

                if (RoundOff == "T")
                {
                    dblHoldPrice5 = Math.Round(dblHoldPrice5);
                }
                else
                {
                    dblHoldPrice5 = Math.Round(dblHoldPrice5, 2);
                }

                dg[35, dg.Rows.Count - SummRow + 24].Value = dblHoldPrice5;


                double dblHoldPrice6 = dblHoldPrice5;
                // Band 5 covers Rows.Count - 8 to - 4; its result at Rows.Count - 3 is the bill
                // amount before round-off.
                for (intCount = dg.Rows.Count - SummRow + 25; intCount <= dg.Rows.Count - (SummRow - 29); intCount++)
                {
                    double AmtCal = 0;
                    double.TryParse(dg[35, intCount].Value.ToString(), out AmtCal);
                    if (dg[31, intCount].Value.ToString() == "+")
                        dblHoldPrice6 = dblHoldPrice6 + AmtCal;
                    else if (dg[31, intCount].Value.ToString() == "-")
                        dblHoldPrice6 = dblHoldPrice6 - AmtCal;
                }

                if (RoundOff == "T")
                {
                    dblHoldPrice6 = Math.Round(dblHoldPrice6);
                }
                else
                {
                    dblHoldPrice6 = Math.Round(dblHoldPrice6, 2);
                }

                dg[35, dg.Rows.Count - SummRow + 30].Value = dblHoldPrice6;

                // With "T" the bill keeps two decimals and dblRoundOff2 stays 0. Otherwise it goes
                // to a whole number with ties to even and the difference is kept: 1234.56 gives
                // 1235 and 0.44, 1234.5 gives 1234 and -0.5.
                if (BillAmtRoungOffFlag == "T")
                {
                    dblRoundOff3 = Math.Round(dblHoldPrice6, 2);
                }
                else
                {
                    dblRoundOff3 = Math.Round(dblHoldPrice6, 0);
                    dblRoundOff2 = Math.Round(dblRoundOff3 - dblHoldPrice6, 2);
                }

                // Columns whose default forecolor is DarkBlue get a plain sum in the last row; the
                // final column is left out of the scan.
                for (intCount = 0; intCount <= dg.Columns.Count - 1 - 1; intCount++)
                {
                    if (dg.Columns[intCount].DefaultCellStyle.ForeColor == System.Drawing.Color.DarkBlue)
                    {
                        dblColTotAmt = 0;
                        // This sum starts at row 1 and does not check the column-0 tick, so it can
                        // differ from the ticked-only totals of the first loop.
                        for (intCount1 = 1; intCount1 <= dg.Rows.Count - (SummRow + 2); intCount1++)
                        {
                            if (dg[10, intCount1].Value != null)
                            {
                                if (dg[10, intCount1].Value.ToString() == "I")
                                {
                                    if (dg[intCount, intCount1].Value != null && dg[intCount, intCount1].Value.ToString() != "")
                                    {
                                        dblColTotAmt = dblColTotAmt + (Convert.ToDouble(dg[intCount, intCount1].Value.ToString()));
                                    }
                                }
                            }
                        }
                        // Column sums land in the last row, Rows.Count - 1.
                        dg[intCount, dg.Rows.Count - SummRow + 32].Value = dblColTotAmt;
                    }
                }

                // These writes come after the DarkBlue sums, so in columns 28, 29 and 35 of the
                // last row they override any such sum.
                dg[28, dg.Rows.Count - SummRow + 32].Value = dblTotQty;
                dg[29, dg.Rows.Count - SummRow + 32].Value = dblTotRate;
                dg[35, dg.Rows.Count - SummRow + 31].Value = dblRoundOff2;
                dg[35, dg.Rows.Count - SummRow + 32].Value = dblRoundOff3;

                // Final pass over the summary block: rows coded T-01 to T-05 in column 1 receive
                // base amounts in column 5. Nothing later in this call reads them, so they affect
                // column 35 only on a later calculation.
                for (intCount = dg.Rows.Count - SummRow; intCount <= dg.Rows.Count - 1; intCount++)
                {
                    if (dg[10, intCount].Value != null && (dg[10, intCount].Value.ToString().Substring(0, 1) == "C" || dg[10, intCount].Value.ToString().Substring(0, 2) == "TX"))
                    {
                        switch (dg[1, intCount].Value.ToString())
                        {
                            // T-01 gets the commission total; with TDSCalculationFlag "T" and
                            // column 3 exactly "TDS" it gets the total less dblTDSAmt, e.g. 1000
                            // less 180 of band 1 charges gives 820.
                            case "T-01":
                                if (TDSCalculationFlag == "T")
                                {
                                    if (Strings.UCase(dg[3, intCount].Value.ToString()) == "TDS")
                                    {
                                        dg[5, intCount].Value = dblTotNetAmt - dblTDSAmt;
                                    }
                                    else
                                    {
                                        dg[5, intCount].Value = dblTotNetAmt;
                                    }
                                }
                                else
                                {
                                    dg[5, intCount].Value = dblTotNetAmt;
                                }
                                break;
                            // T-02 to T-05 take the subtotals of bands 1 to 4, so a row coded T-0n
                            // takes the subtotal of band n-1.
                            case "T-02":
                                dg[5, intCount].Value = dblHoldPrice2;
                                break;
                            case "T-03":
                                dg[5, intCount].Value = dblHoldPrice3;
                                break;
                            case "T-04":
                                dg[5, intCount].Value = dblHoldPrice4;
                                break;
                            case "T-05":
                                dg[5, intCount].Value = dblHoldPrice5;
                                break;
                            default:
                                break;
                        }

                    }
                }
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// Same layout and passes as the method above, with a different commission: quantity or
        /// rate (chosen by column 31) times the column-34 value with no division by 100, over every
        /// "I" row whether ticked or not. It has no CH carry-forward, payment or packing totals or
        /// DarkBlue sums, and always rounds the bill to a whole number.
        /// </summary>
        public static void InvoiceGridCalculate_19_08_2014(ref DataGridView dg)
        {
            try
            {
                int intCount;
                double dblAmtAS = 0, dblHoldPrice = 0, dblQty = 0, dblRate = 0, dblAmult = 0, dblAgentCommPer = 0, dblTotNetAmt1 = 0, dblTotQty = 0, dblTotRate = 0, dblTaxAmt = 0, dblRate2 = 0, dblNetAmt = 0, dblAmount = 0, dblAmt4 = 0, dblRoundOff2 = 0, dblRoundOff3 = 0;
                string strRateAS, strTaxName, strsymbol, strCalBys;
                string RoundOff = ClassLibrary1.INIAccess.INIRead(Weldano.AmiGridView.CmpIniPath, "Common", "RoundOff", "F");
                // TDS rounding here comes from the TDSRoundOff key, defaulting to "F", with no
                // caller override.
                string TDSRoundOff = ClassLibrary1.INIAccess.INIRead(Weldano.AmiGridView.CmpIniPath, "Common", "TDSRoundOff", "F");
                string TDSCalculationFlag = ClassLibrary1.INIAccess.INIRead(Weldano.AmiGridView.CmpIniPath, "Common", "TDSCalculationFlag", "F");
                string strPFCalFlag = "";
                int SummRow = 33;

                // Items are rows 1 to Rows.Count - 35, so row 0 never counts as an item here.
                for (intCount = 1; intCount <= dg.Rows.Count - (SummRow + 2); intCount++)
                {
                    if (dg[10, intCount].Value != null)
                    {
                        if (dg[10, intCount].Value.ToString() == "I")
                        {
                            dblAmult = 0;
                            dblAmtAS = 0;
                            if (dg[28, intCount].Value != null) { double.TryParse(dg[28, intCount].Value.ToString(), out dblQty); } else { double.TryParse("0.00", out dblQty); }
                            if (dg[29, intCount].Value != null) { double.TryParse(dg[29, intCount].Value.ToString(), out dblRate); } else { double.TryParse("0.00", out dblRate); }
                            // strPFCalFlag is set only when column 31 holds a value, so a row with
                            // an empty column 31 reuses the flag of the previous item row; before
                            // any value it is empty and means quantity.
                            if (dg[31, intCount].Value != null) { strPFCalFlag = dg[31, intCount].Value.ToString(); }
                            if (dg[34, intCount].Value != null) { double.TryParse(dg[34, intCount].Value.ToString(), out dblAgentCommPer); } else { double.TryParse("0.00", out dblAgentCommPer); }

                            // "P" and any unknown flag multiply by quantity; only "M" uses the
                            // rate.
                            if (strPFCalFlag == "P") { dblAmult = dblQty; } else { if (strPFCalFlag == "M") { dblAmult = dblRate; } else { dblAmult = dblQty; } }
                            // No percent division: quantity 10 with 2.5 in column 34 gives 25;
                            // under "M", rate 400 with 2 gives 800.
                            dblAmtAS = dblAmult * dblAgentCommPer;

                            if (RoundOff == "T")
                            {
                                dblAmtAS = Math.Round(dblAmtAS);
                            }
                            else
                            {
                                dblAmtAS = Math.Round(dblAmtAS, 2);
                            }

                            dg[35, intCount].Value = dblAmtAS;
                            dblTotNetAmt1 = dblTotNetAmt1 + dblAmtAS;
                            // The quantity total adds the chosen multiplier, so for "M" rows the
                            // rate is counted in the quantity total.
                            dblTotQty = dblTotQty + dblAmult;
                            dblTotRate = dblTotRate + dblRate;
                        }
                    }
                }

                // Only the commission and quantity totals go to the totals row; the rate total is
                // written to the last row further down.
                dg[35, dg.Rows.Count - SummRow].Value = dblTotNetAmt1;
                dg[28, dg.Rows.Count - SummRow].Value = dblTotQty;

                // Tax pass as in the method above but with no CH carry-forward, so base amounts
                // are whatever column 5 holds, such as values the final switch wrote on an earlier
                // call.
                for (intCount = dg.Rows.Count - SummRow; intCount <= dg.Rows.Count - 1; intCount++)
                {
                    if (dg[10, intCount].Value != null)
                    {
                        if (dg[10, intCount].Value.ToString().Substring(0, 1) == "C" || dg[10, intCount].Value.ToString().Substring(0, 2) == "TX")
                        {
                            dblTaxAmt = 0;
                            dblRate2 = 0;
                            dblNetAmt = 0;
                            strTaxName = dg[2, intCount].Value.ToString();
                            strCalBys = strTaxName;
                            if (dg[5, intCount].Value != null)
                            {
                                if (dg[5, intCount].Value.ToString().Length > 0) { double.TryParse(dg[5, intCount].Value.ToString(), out dblNetAmt); }
                                else { dblNetAmt = 0; }
                            }
                            if (dg[34, intCount].Value != null)
                            {
                                strRateAS = dg[34, intCount].Value.ToString();
                                strsymbol = "#";
                                if (strRateAS.Length > 1)
                                {
                                    strsymbol = strRateAS.Substring(strRateAS.Length - 1, 1);
                                    if (strsymbol == "*" || strsymbol == "x" || strsymbol == "X" || strsymbol == "=" || strsymbol == "%")
                                    {
                                        double.TryParse(strRateAS.Substring(0, strRateAS.Length - 1), out dblRate2);
                                        strCalBys = strsymbol;
                                    }
                                    else
                                    {
                                        double.TryParse(strRateAS, out dblRate2); strsymbol = "#"; strCalBys = strTaxName;
                                    }
                                }
                                else
                                {
                                    if (strRateAS.Length == 1)
                                    {
                                        double.TryParse(strRateAS, out dblRate2);
                                        strCalBys = strTaxName;
                                    }
                                    else
                                    {
                                        dblRate2 = 0;
                                        strCalBys = strTaxName;
                                    }
                                }
                            }

                            if (dblRate2 == 0)
                            {
                                dblTaxAmt = 0;
                            }
                            else
                            {
                                if (strCalBys == "*" || strCalBys == "x" || strCalBys == "X")
                                {
                                    dblTaxAmt = dblNetAmt * dblRate2;
                                }
                                else
                                {
                                    if (strCalBys == "%")
                                    {
                                        dblTaxAmt = (dblNetAmt * dblRate2) / 100;
                                    }
                                    else
                                    {
                                        if (strCalBys == "=")
                                        {
                                            dblTaxAmt = dblRate2;
                                        }
                                    }
                                }
                            }

                            if (dg[3, intCount].Value != null)
                            {
                                // An exact, case-insensitive match on "TDS", unlike the substring
                                // test in the method above.
                                if (Strings.UCase(dg[3, intCount].Value.ToString()) == "TDS")
                                {
                                    string Decimals = "";
                                    // "T" here is a plain whole-number round with ties to even
                                    // (12.5 gives 12), without the half-up handling of the other
                                    // method.
                                    if (TDSRoundOff == "T")
                                    {
                                        dblTaxAmt = Math.Round(dblTaxAmt);
                                    }
                                    else
                                    {
                                        if (Strings.UCase(TDSRoundOff) == "H")
                                        {
                                            Decimals = dblTaxAmt.ToString();
                                            if (Decimals.Contains("."))
                                            {
                                                Decimals = Decimals.Substring(0, Decimals.IndexOf("."));
                                                dblTaxAmt = Convert.ToDouble(Decimals.ToString());
                                                dblTaxAmt++;
                                            }
                                        }
                                        else
                                        {
                                            if (Strings.UCase(TDSRoundOff) == "L")
                                            {
                                                Decimals = dblTaxAmt.ToString();
                                                if (Decimals.Contains("."))
                                                {
                                                    Decimals = Decimals.Substring(0, Decimals.IndexOf("."));
                                                    dblTaxAmt = Convert.ToDouble(Decimals.ToString());
                                                }
                                            }
                                            else
                                            {
                                                dblTaxAmt = Math.Round(dblTaxAmt, 2);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (RoundOff == "T")
                                    {
                                        dblTaxAmt = Math.Round(dblTaxAmt);
                                    }
                                    else
                                    {
                                        dblTaxAmt = Math.Round(dblTaxAmt, 2);
                                    }
                                }
                            }
                            else
                            {
                                if (RoundOff == "T")
                                {
                                    dblTaxAmt = Math.Round(dblTaxAmt);
                                }
                                else
                                {
                                    dblTaxAmt = Math.Round(dblTaxAmt, 2);
                                }
                            }
                            // Tax is stored as text; the band passes parse it back with TryParse.
                            dg[35, intCount].Value = dblTaxAmt.ToString();
                        }
                    }
                }

                // Band 1 again starts from the commission total.
                dblHoldPrice = dblTotNetAmt1;

                for (intCount = dg.Rows.Count - SummRow + 1; intCount <= dg.Rows.Count - (SummRow - 5); intCount++)
                {
                    dblAmount = 0;
                    double.TryParse(dg[35, intCount].Value.ToString(), out dblAmount);
                    // dblAmt4 plays the role of dblTDSAmt: band 1 amounts not tagged exactly
                    // "TDS", used for T-01.
                    if (TDSCalculationFlag == "T")
                    {
                        if (Strings.UCase(dg[3, intCount].Value.ToString()) != "TDS")
                        {
                            dblAmt4 = dblAmt4 + double.Parse(dg[35, intCount].Value.ToString());
                        }
                    }
                    if (dg[31, intCount].Value.ToString() == "+")
                        dblHoldPrice = dblHoldPrice + dblAmount;
                    else if (dg[31, intCount].Value.ToString() == "-")
                        dblHoldPrice = dblHoldPrice - dblAmount;
                }

                // Every band in this method rounds with the default ties-to-even at two decimals.
                if (RoundOff == "T")
                {
                    dblHoldPrice = Math.Round(dblHoldPrice);
                }
                else
                {
                    dblHoldPrice = Math.Round(dblHoldPrice, 2);
                }
                // Bands and result rows match the method above: subtotals at Rows.Count - 27, -
                // 21, - 15, - 9 and - 3.
                dg[35, dg.Rows.Count - SummRow + 6].Value = dblHoldPrice;

                double dblHoldPrice2 = dblHoldPrice;

                for (intCount = dg.Rows.Count - SummRow + 7; intCount <= dg.Rows.Count - (SummRow - 11); intCount++)
                {
                    double AmtCal = 0;
                    double.TryParse(dg[35, intCount].Value.ToString(), out AmtCal);
                    if (dg[31, intCount].Value.ToString() == "+")
                        dblHoldPrice2 = dblHoldPrice2 + AmtCal;
                    else if (dg[31, intCount].Value.ToString() == "-")
                        dblHoldPrice2 = dblHoldPrice2 - AmtCal;
                }

                if (RoundOff == "T")
                {
                    dblHoldPrice2 = Math.Round(dblHoldPrice2);
                }
                else
                {
                    dblHoldPrice2 = Math.Round(dblHoldPrice2, 2);
                }
                dg[35, dg.Rows.Count - SummRow + 12].Value = dblHoldPrice2;

                double dblHoldPrice3 = dblHoldPrice2;

                for (intCount = dg.Rows.Count - SummRow + 13; intCount <= dg.Rows.Count - (SummRow - 17); intCount++)
                {
                    double AmtCal = 0;
                    double.TryParse(dg[35, intCount].Value.ToString(), out AmtCal);
                    if (dg[31, intCount].Value.ToString() == "+")
                        dblHoldPrice3 = dblHoldPrice3 + AmtCal;
                    else if (dg[31, intCount].Value.ToString() == "-")
                        dblHoldPrice3 = dblHoldPrice3 - AmtCal;
                }

                if (RoundOff == "T")
                {
                    dblHoldPrice3 = Math.Round(dblHoldPrice3);
                }
                else
                {
                    dblHoldPrice3 = Math.Round(dblHoldPrice3, 2);
                }
                dg[35, dg.Rows.Count - SummRow + 18].Value = dblHoldPrice3;

                double dblHoldPrice4 = dblHoldPrice3;

                for (intCount = dg.Rows.Count - SummRow + 19; intCount <= dg.Rows.Count - (SummRow - 23); intCount++)
                {
                    double AmtCal = 0;
                    double.TryParse(dg[35, intCount].Value.ToString(), out AmtCal);
                    if (dg[31, intCount].Value.ToString() == "+")
                        dblHoldPrice4 = dblHoldPrice4 + AmtCal;
                    else if (dg[31, intCount].Value.ToString() == "-")
                        dblHoldPrice4 = dblHoldPrice4 - AmtCal;
                }

                if (RoundOff == "T")
                {
                    dblHoldPrice4 = Math.Round(dblHoldPrice4);
                }
                else
                {
                    dblHoldPrice4 = Math.Round(dblHoldPrice4, 2);
                }
                dg[35, dg.Rows.Count - SummRow + 24].Value = dblHoldPrice4;

                double dblHoldPrice5 = dblHoldPrice4;

                for (intCount = dg.Rows.Count - SummRow + 25; intCount <= dg.Rows.Count - (SummRow - 29); intCount++)
                {
                    double AmtCal = 0;
                    double.TryParse(dg[35, intCount].Value.ToString(), out AmtCal);
                    if (dg[31, intCount].Value.ToString() == "+")
                        dblHoldPrice5 = dblHoldPrice5 + AmtCal;
                    else if (dg[31, intCount].Value.ToString() == "-")
                        dblHoldPrice5 = dblHoldPrice5 - AmtCal;
                }

                if (RoundOff == "T")
                {
                    dblHoldPrice5 = Math.Round(dblHoldPrice5);
                }
                else
                {
                    dblHoldPrice5 = Math.Round(dblHoldPrice5, 2);
                }
                dg[35, dg.Rows.Count - SummRow + 30].Value = dblHoldPrice5;

                // The bill is always rounded to a whole number with ties to even, and the signed
                // difference is kept as the round-off.
                dblRoundOff3 = Math.Round(dblHoldPrice5, 0);
                dblRoundOff2 = Math.Round(dblRoundOff3 - dblHoldPrice5, 2);

                // Quantity and rate totals, round-off and final bill are written to the last two
                // rows.
                dg[28, dg.Rows.Count - SummRow + 32].Value = dblTotQty;
                dg[29, dg.Rows.Count - SummRow + 32].Value = dblTotRate;
                dg[35, dg.Rows.Count - SummRow + 31].Value = dblRoundOff2;
                dg[35, dg.Rows.Count - SummRow + 32].Value = dblRoundOff3;

                for (intCount = dg.Rows.Count - SummRow; intCount <= dg.Rows.Count - 1; intCount++)
                {
                    if (dg[10, intCount].Value != null && (dg[10, intCount].Value.ToString().Substring(0, 1) == "C" || dg[10, intCount].Value.ToString().Substring(0, 2) == "TX"))
                    {
                        // Same code mapping as the method above: T-01 takes the commission total
                        // (less dblAmt4 for an exact TDS row when TDSCalculationFlag is "T"), and
                        // T-02 to T-05 take the subtotals of bands 1 to 4.
                        switch (dg[1, intCount].Value.ToString())
                        {
                            case "T-01":
                                if (TDSCalculationFlag == "T")
                                {
                                    if (Strings.UCase(dg[3, intCount].Value.ToString()) == "TDS")
                                    {
                                        dg[5, intCount].Value = dblTotNetAmt1 - dblAmt4;
                                    }
                                    else
                                    {
                                        dg[5, intCount].Value = dblTotNetAmt1;
                                    }
                                }
                                else
                                {
                                    dg[5, intCount].Value = dblTotNetAmt1;
                                }
                                break;
                            case "T-02":
                                dg[5, intCount].Value = dblHoldPrice;
                                break;
                            case "T-03":
                                dg[5, intCount].Value = dblHoldPrice2;
                                break;
                            case "T-04":
                                dg[5, intCount].Value = dblHoldPrice3;
                                break;
                            case "T-05":
                                dg[5, intCount].Value = dblHoldPrice4;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
