/*
 * Recalculates an invoice held in a DataGridView, writing every result back into its cells. Item
 * rows get a line amount, and their sum seeds a fixed footer made of the last 33 rows. The footer
 * is read as five blocks of five charge rows, each followed by a subtotal row, then a round-off
 * row and a grand-total row. Each charge amount comes from a base in column 5 and a rule in column
 * 34, and the sign in column 31 adds it to or takes it from the running total. Rounding follows
 * four flags read from the INI file at CmpIniPath, and the last pass rewrites the bases of coded
 * charge rows for the next run.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.VisualBasic;

namespace Weldano
{
    public partial class AmiGridView
    {
        #region DataGridView Operation...

        /// <summary>
        /// Nothing is returned. The grid needs at least 36 columns and at least 33 rows for the
        /// footer offsets. Any exception is only shown in a message box, and cells written before
        /// the failure keep their new values.
        /// </summary>
        static void InvoiceGridCalculate_EveryChargeOnce(ref DataGridView dg, string InvoiceDirectFlag)
        {
            try
            {
                int i;
                // Frt holds an item's column 34 multiplier. NetAmt first holds one item's amount
                // and later the first-block subtotal. tmpfrt and tdsCol add up per-item values
                // over all item rows.
                double Frt = 0.00, NetAmt = 0.00, tmpfrt = 0.00; double tdsCol = 0.00;
                double rcol = 0.00;
                // irow places the footer: rows Rows.Count - 33 to Rows.Count - 1 form it, and
                // every footer address below is an offset from Rows.Count - irow. Item rows are
                // scanned from row 1 to Rows.Count - 35, so row 0 and row Rows.Count - 34 are
                // never treated as items.
                int irow = 33;
                // Each flag defaults to "F" when missing. Only "T" (or "H" and "L" for
                // TdsRoundOff) switches a behaviour, so any other text acts like "F".
                string RoundOff = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
                string TdsRoundOff = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "TDSRoundOff", "F");
                string TDSCalculationFlag = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "TDSCalculationFlag", "F");
                string BillAmtRoungOff = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "BillAmtRoungOff", "F");
                string TDSCalcOn = "";
                double RemainValue = 0;

                // dblRemainValue is reused. In the charge pass it is the running balance, and from
                // the block passes onward it holds the bill round-off difference.
                RemainValue = 0;
                double dblRemainValue = 0;
                // FrtCol, CharCol, TotAmtCol and RemAmtTotal are the subtotals of footer blocks
                // two to five, each starting from the previous block's subtotal.
                double FrtCol = 0.00;
                double FrtkgCol = 0.00;
                double CharCol = 0.00;
                double NetAmtCol = 0.00;
                double TotAmtCol = 0.00;
                double ChargeTdsCol = 0.00;
                double RemAmtTotal = 0;
                double Tratcol = 0.00;
                double Tpgcol = 0.00;

                for (i = 1; i <= dg.Rows.Count - (irow + 2); i++)
                {
                    if (dg[10, i].Value != null)
                    {
                        // Only rows whose column 10 is exactly "I" are items. Other rows in the
                        // range add nothing to any total.
                        if (dg[10, i].Value.ToString() == "I")
                        {
                            Frt = 0.00;
                            rcol = 0.00;

                            // A null cell and text that fails to parse both leave the value at 0,
                            // since TryParse writes 0 on failure.
                            if (dg[28, i].Value != null)
                                double.TryParse(dg[28, i].Value.ToString(), out Tratcol);
                            else
                                double.TryParse("0.00", out Tratcol);

                            if (dg[29, i].Value != null)
                                double.TryParse(dg[29, i].Value.ToString(), out Tpgcol);
                            else
                                double.TryParse("0.00", out Tpgcol);

                            // When column 28 is named "KNY" and its cell is not null, its value
                            // also replaces the column 29 value in Tpgcol. Both candidates then
                            // come from the same cell, so modes P, M and K give the same result.
                            if (dg.Columns[28].Name == "KNY")
                                if (dg[28, i].Value != null)
                                    double.TryParse(dg[28, i].Value.ToString(), out Tpgcol);

                            // On item rows column 31 holds the calculation mode, not a +/- sign as
                            // it does on footer rows. A null cell gives no mode.
                            if (dg[31, i].Value != null)
                                TDSCalcOn = dg[31, i].Value.ToString();
                            else
                                TDSCalcOn = "";

                            if (dg[34, i].Value != null)
                                double.TryParse(dg[34, i].Value.ToString(), out Frt);
                            else
                                double.TryParse("0.00", out Frt);

                            #region Commented Is

                            // Mode P takes the column 28 value, K takes column 29, and M takes
                            // column 29 unless it is 0. Any other mode falls back to column 28.
                            // For example, M with column 28 = 12 and column 29 = 0 uses 12.
                            if (TDSCalcOn == "P")
                                rcol = Tratcol;
                            else if (TDSCalcOn == "M")
                            {
                                rcol = Tpgcol;

                                if (Tpgcol == 0)
                                    rcol = Tratcol;
                            }
                            else if (TDSCalcOn == "K") rcol = Tpgcol;
                            else rcol = Tratcol;

                            #endregion

                            // For example, a multiplier of 2.5 and a chosen value of 12 give 30.
                            NetAmt = Frt * rcol;

                            // With RoundOff "T" the item amount becomes a whole number with halves
                            // away from zero, so 30.5 becomes 31. Otherwise it keeps two decimals,
                            // and Math.Round without a mode sends halves to even.
                            if (RoundOff == "T")
                                NetAmt = Math.Round(NetAmt, MidpointRounding.AwayFromZero);
                            else
                                NetAmt = Math.Round(NetAmt, 2);

                            dg[35, i].Value = NetAmt;
                            NetAmtCol += NetAmt;
                            // tmpfrt adds the chosen value of each item, tdsCol adds the column 29
                            // value whatever the mode, and FrtkgCol adds column 34. All three go
                            // to the grand-total row at the end.
                            tmpfrt += rcol;
                            tdsCol += Tpgcol;
                            FrtkgCol += Frt;
                        }
                    }
                }

                // The first footer row gets the item total in column 35 and the summed chosen
                // values in column 28. The row below it gets the item total as its base in column
                // 5.
                dg[35, dg.Rows.Count - irow].Value = NetAmtCol;

                dg[28, dg.Rows.Count - irow].Value = tmpfrt;
                dg[5, dg.Rows.Count - irow+1].Value = NetAmtCol;
                // The running balance starts at the item total and moves by each charge in the
                // pass below.
                dblRemainValue = NetAmtCol;
                for (i = dg.Rows.Count - irow; i <= dg.Rows.Count - 1; i++)
                {
                    // The pass covers the whole footer but acts only on rows whose column 10
                    // starts with "C" or "TX".
                    if (dg[10, i].Value != null && (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX"))
                    {
                        RemainValue = 0.00;
                        double tot = 0.00;
                        double cal = 0.00;
                        // The column 2 operator is used whenever column 34 carries no trailing
                        // operator of its own.
                        string sign = dg[2, i].Value.ToString();
                        string hf = sign;
                        // tot is this charge's base. An empty or unparsable column 5 gives 0.
                        if (dg[5, i].Value != null)
                        {
                            if (dg[5, i].Value.ToString().Length > 0)
                                double.TryParse(dg[5, i].Value.ToString(), out tot);
                            else
                                tot = 0;
                        }

                        if (dg[34, i].Value != null)
                        {
                            string hftemp = dg[34, i].Value.ToString();
                            string hfsplit = "#";
                            // Column 34 may hold a number with an operator suffix, so "18%" splits
                            // into cal = 18 and operator "%". A longer value ending in anything
                            // else is parsed whole and takes column 2's operator, as does a single
                            // character. An empty cell gives cal = 0.
                            if (hftemp.Length > 1)
                            {
                                hfsplit = hftemp.Substring(hftemp.Length - 1, 1);
                                if (hfsplit == "*" || hfsplit == "x" || hfsplit == "X" || hfsplit == "=" || hfsplit == "%")
                                {
                                    double.TryParse(hftemp.Substring(0, hftemp.Length - 1), out cal);
                                    hf = hfsplit;
                                }
                                else
                                {
                                    double.TryParse(hftemp, out cal);
                                    hfsplit = "#";
                                    hf = sign;
                                }
                            }
                            else
                            {
                                if (hftemp.Length == 1)
                                {
                                    double.TryParse(hftemp, out cal);
                                    hf = sign;
                                }
                                else
                                {
                                    cal = 0;
                                    hf = sign;
                                }

                            }
                        }

                        // A zero amount, or an operator other than *, x, X, % or =, leaves the
                        // charge at 0. With tot = 1000, "18%" gives 180, "2*" gives 2000 and "50="
                        // gives 50 whatever the base.
                        if (cal == 0)
                        {
                            RemainValue = 0.00;
                        }
                        else
                        {
                            if (hf == "*" || hf == "x" || hf == "X")
                            {
                                RemainValue = tot * cal;
                            }
                            else if (hf == "%")
                            {
                                RemainValue = (tot * cal / 100);
                            }
                            else if (hf == "=")
                            {
                                RemainValue = cal;
                            }
                        }

                        if (dg[3, i].Value != null)
                        {
                            // TDS rows (column 3, in any case) round by TdsRoundOff. All other
                            // rows, including those with a null column 3, round by RoundOff to a
                            // whole number (halves to even) or to two decimals.
                            if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                            {
                                string RTmp = "";
                                // Mode "T" rounds to a whole number with an exact half always
                                // going up. The string form is checked for a single fractional
                                // digit 5. For 12.5 the integer part is even, so Math.Round gives
                                // 12 and 1 is added to reach 13, while 13.5 rounds straight to 14.
                                // Any other fraction goes to the nearest whole number.
                                if (TdsRoundOff == "T")
                                {
                                    RTmp = RemainValue.ToString();
                                    string F = "";
                                    if (RTmp.Contains("."))
                                    {
                                        int Index = RTmp.IndexOf(".");
                                        int Cnt = RTmp.Length;
                                        if ((Cnt - Index) >= 3)
                                        {
                                            F = RTmp.Substring(RTmp.IndexOf(".") + 1, 2);
                                        }
                                        else
                                        {
                                            F = RTmp.Substring(RTmp.IndexOf(".") + 1, 1);
                                        }

                                    }
                                    if (F == "5")
                                    {
                                        string IntValue = RemainValue.ToString();
                                        double dRoundValue = Convert.ToDouble(IntValue.Substring(0, IntValue.IndexOf(".")));
                                        if (dRoundValue % 2 == 0)
                                        {
                                            RemainValue = Math.Round(RemainValue);
                                            RemainValue = RemainValue + 1;
                                        }
                                        else
                                        {
                                            RemainValue = Math.Round(RemainValue);
                                        }
                                    }
                                    RemainValue = Math.Round(RemainValue);
                                }
                                else if (Strings.UCase(TdsRoundOff) == "H")
                                {
                                    // Mode "H" drops the fraction and adds 1 whenever the string
                                    // form shows a decimal point. So 12.01 becomes 13, and a whole
                                    // 12 stays 12.
                                    RTmp = RemainValue.ToString();
                                    if (RTmp.Contains("."))
                                    {
                                        RTmp = RTmp.Substring(0, RTmp.IndexOf("."));
                                        RemainValue = Convert.ToDouble(RTmp.ToString());
                                        RemainValue = RemainValue + 1;
                                    }
                                }
                                else if (Strings.UCase(TdsRoundOff) == "L")
                                {
                                    // Mode "L" drops the fraction by cutting the string at the
                                    // decimal point, so 12.99 becomes 12.
                                    RTmp = RemainValue.ToString();
                                    if (RTmp.Contains("."))
                                    {
                                        RTmp = RTmp.Substring(0, RTmp.IndexOf("."));
                                        RemainValue = Convert.ToDouble(RTmp.ToString());
                                    }
                                }
                                else
                                {
                                    RemainValue = Math.Round(RemainValue, 2);
                                }
                            }
                            else
                            {
                                if (RoundOff == "T")
                                    RemainValue = Math.Round(RemainValue);
                                else
                                    RemainValue = Math.Round(RemainValue, 2);
                            }
                        }
                        else
                        {
                            if (RoundOff == "T")
                                RemainValue = Math.Round(RemainValue);
                            else
                                RemainValue = Math.Round(RemainValue, 2);
                        }
                        // On a direct invoice, a row whose column 0 is "5" stores the charge times
                        // BaleNo. The running balance below still moves by the unmultiplied
                        // charge.
                        if (InvoiceDirectFlag == "T")
                        {
                            if (Strings.UCase(dg[0, i].Value.ToString()) == "5")
                            {
                                dg[35, i].Value = (RemainValue * BaleNo).ToString();
                            }
                            else
                            {
                                dg[35, i].Value = RemainValue.ToString();
                            }
                        }
                        else
                        {
                            dg[35, i].Value = RemainValue.ToString();
                        }
                        // Only "+" adds. Any other column 31 value, including "-", subtracts from
                        // the balance.
                        if (dg[31, i].Value.ToString() == "+")
                        {
                            dblRemainValue = dblRemainValue + RemainValue;
                        }
                        else
                        {
                            dblRemainValue = dblRemainValue - RemainValue;
                        }

                        // The balance becomes the column 5 base of the next row coded "CH" in
                        // column 1. After the last charge of blocks one to four (Rows.Count - i of
                        // 28, 22, 16 or 10), row i + 2 is used to skip the subtotal row. Near the
                        // end, the column 5 cells of the round-off and grand-total rows are
                        // cleared instead. Each charge reads its base after the previous row wrote
                        // it, so charges compound: with an item total of 1000, a 10% "+" charge
                        // gives 100, and a following CH row's 5% is taken on 1100.
                        if (dg.Rows.Count - i - 2 == 0 || dg.Rows.Count - i - 3 == 0 || dg.Rows.Count - i - 4 == 0)
                        {
                            if (i + 2 <= dg.Rows.Count - 1) { dg[5, i + 2].Value = ""; }
                        }
                        else if (dg.Rows.Count - i - 10 == 0 || dg.Rows.Count - i - 16 == 0 || dg.Rows.Count - i - 22 == 0 || dg.Rows.Count - i - 28 == 0 || dg.Rows.Count - i - 34 == 0)
                        {
                            if (dg[1, i + 2].Value != null)
                            {
                                if (dg[1, i + 2].Value.ToString() == "CH")
                                {
                                    dg[5, i + 2].Value = dblRemainValue;
                                }
                            }
                        }
                        else
                        {
                            if (dg[1, i + 1].Value != null)
                            {
                                if (dg[1, i + 1].Value.ToString() == "CH")
                                {
                                    dg[5, i + 1].Value = dblRemainValue;
                                }
                            }
                        }
                    }
                }

                NetAmt = NetAmtCol;
                dblRemainValue = 0.00;
                ChargeTdsCol = 0.00;
                // Block one adds the stored column 35 values of rows Rows.Count - 32 to Rows.Count
                // - 28 onto the item total. Each block pass reads its five rows whatever their
                // type, adds on "+", subtracts on "-" and ignores any other sign. It then rounds
                // and stores the subtotal on the row after the block, and that subtotal seeds the
                // next block.
                for (i = dg.Rows.Count - irow + 1; i <= dg.Rows.Count - irow + 5; i++)
                {

                    RemainValue = 0.00;

                    double.TryParse(dg[35, i].Value.ToString(), out RemainValue);


                    #region Comm Is
                    // With TDSCalculationFlag "T", block one's non-TDS charges are also summed
                    // into ChargeTdsCol, which is later taken off the T-01 base of TDS rows. Here
                    // double.Parse throws on non-numeric text rather than reading 0.
                    if (TDSCalculationFlag == "T")
                    {
                        if (Strings.UCase(dg[3, i].Value.ToString()) != "TDS")
                            ChargeTdsCol += double.Parse(dg[35, i].Value.ToString());
                    }

                    if (dg[31, i].Value.ToString() == "+")
                    {
                        NetAmt = NetAmt + RemainValue;
                    }
                    else if (dg[31, i].Value.ToString() == "-")
                    {
                        NetAmt = NetAmt - RemainValue;
                    }
                    #endregion
                }
                // The first subtotal under RoundOff "T" becomes a whole number with halves to
                // even; otherwise it keeps two decimals with halves away from zero. The later
                // blocks send halves to even in both cases.
                if (RoundOff == "T")
                {
                    NetAmt = Math.Round(NetAmt);
                }
                else
                {
                    NetAmt = Math.Round(NetAmt, 2, MidpointRounding.AwayFromZero);
                }

                // The first subtotal lands on row Rows.Count - 27 and becomes the starting point
                // of block two.
                dg[35, dg.Rows.Count - irow + 6].Value = NetAmt;
                FrtCol = NetAmt;
                for (i = dg.Rows.Count - irow + 7; i <= dg.Rows.Count - irow + 11; i++)
                {
                    RemainValue = 0.00;

                    double.TryParse(dg[35, i].Value.ToString(), out RemainValue);


                    if (dg[31, i].Value.ToString() == "+")
                    {
                        FrtCol = FrtCol + RemainValue;
                    }
                    else if (dg[31, i].Value.ToString() == "-")
                    {
                        FrtCol = FrtCol - RemainValue;
                    }
                }

                if (RoundOff == "T")
                {
                    FrtCol = Math.Round(FrtCol);
                }
                else
                {
                    FrtCol = Math.Round(FrtCol, 2);
                }
                dg[35, dg.Rows.Count - irow + 12].Value = FrtCol;

                CharCol = FrtCol;
                for (i = dg.Rows.Count - irow + 13; i <= dg.Rows.Count - irow + 17; i++)
                {
                    RemainValue = 0.00;

                    double.TryParse(dg[35, i].Value.ToString(), out RemainValue);


                    if (dg[31, i].Value.ToString() == "+")
                    {
                        CharCol = CharCol + RemainValue;
                    }
                    else if (dg[31, i].Value.ToString() == "-")
                    {
                        CharCol = CharCol - RemainValue;
                    }

                }
                if (RoundOff == "T")
                {
                    CharCol = Math.Round(CharCol);
                }
                else
                {
                    CharCol = Math.Round(CharCol, 2);
                }
                dg[35, dg.Rows.Count - irow + 18].Value = CharCol;
                TotAmtCol = CharCol;
                for (i = dg.Rows.Count - irow + 19; i <= dg.Rows.Count - irow + 23; i++)
                {
                    RemainValue = 0.00;

                    double.TryParse(dg[35, i].Value.ToString(), out RemainValue);


                    if (dg[31, i].Value.ToString() == "+")
                    {
                        TotAmtCol = TotAmtCol + RemainValue;
                    }
                    else if (dg[31, i].Value.ToString() == "-")
                    {
                        TotAmtCol = TotAmtCol - RemainValue;
                    }
                }
                if (RoundOff == "T")
                {
                    TotAmtCol = Math.Round(TotAmtCol);
                }
                else
                {
                    TotAmtCol = Math.Round(TotAmtCol, 2);
                }
                dg[35, dg.Rows.Count - irow + 24].Value = TotAmtCol;
                RemAmtTotal = TotAmtCol;
                for (i = dg.Rows.Count - irow + 25; i <= dg.Rows.Count - irow + 29; i++)
                {
                    RemainValue = 0.00;

                    double.TryParse(dg[35, i].Value.ToString(), out RemainValue);


                    if (dg[31, i].Value.ToString() == "+")
                    {
                        RemAmtTotal = RemAmtTotal + RemainValue;
                    }
                    else if (dg[31, i].Value.ToString() == "-")
                    {
                        RemAmtTotal = RemAmtTotal - RemainValue;
                    }
                }
                if (RoundOff == "T")
                {
                    RemAmtTotal = Math.Round(RemAmtTotal);
                }
                else
                {
                    RemAmtTotal = Math.Round(RemAmtTotal, 2);
                }
                dg[35, dg.Rows.Count - irow + 30].Value = RemAmtTotal;
                double fracbillamt = 0;
                RemainValue = 0.00;
                // With BillAmtRoungOff "T" the bill keeps two decimals and the round-off
                // difference stays 0. Otherwise the bill becomes a whole number with halves away
                // from zero, and the difference is kept: 1234.56 gives 1235 and 0.44.
                if (BillAmtRoungOff == "T")
                {
                    fracbillamt = Math.Round(RemAmtTotal, 2);
                }
                else
                {
                    fracbillamt = Math.Round(RemAmtTotal, 0, MidpointRounding.AwayFromZero);
                    dblRemainValue = Math.Round(fracbillamt - RemAmtTotal, 2);
                }

                for (int kcount = 0; kcount < dg.Columns.Count - 1; kcount++)
                {
                    if (dg.Columns[kcount].DefaultCellStyle.ForeColor == Color.DarkBlue)
                    {
                        double kres = 0.00;
                        for (i = 1; i <= dg.Rows.Count - (irow + 2); i++)
                        {
                            if (dg[10, i].Value != null)
                            {
                                if (dg[10, i].Value.ToString() == "I")
                                {
                                    if (dg[kcount, i].Value != null)
                                    {
                                        if (dg[kcount, i].Value.ToString() != "")
                                        {
                                            kres = kres + Convert.ToDouble(dg[kcount, i].Value.ToString());
                                        }
                                    }
                                }
                            }
                        }
                        dg[kcount, dg.Rows.Count - irow + 32].Value = kres;
                    }
                }
                // These writes come after the column sums. So columns 28, 29, 34 and 35 of the
                // grand-total row show these totals and the bill amount even when those columns
                // are DarkBlue.
                dg[28, dg.Rows.Count - irow + 32].Value = tmpfrt;
                dg[29, dg.Rows.Count - irow + 32].Value = tdsCol;
                // The round-off difference goes on the row just above the grand total.
                dg[35, dg.Rows.Count - irow + 31].Value = dblRemainValue;
                dg[34, dg.Rows.Count - irow + 32].Value = FrtkgCol;
                dg[35, dg.Rows.Count - irow + 32].Value = fracbillamt;

                // This pass sets the base of charge rows coded T-01 to T-05 in column 1 to a fixed
                // total: the item total, or the subtotal of block one, two, three or four. The
                // charges above were already worked out from the old bases, so these bases take
                // effect on the next call.
                for (i = dg.Rows.Count - irow; i <= dg.Rows.Count - 1; i++)
                {
                    if (dg[10, i].Value != null && (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX"))
                    {
                        switch (dg[1, i].Value.ToString())
                        {
                            case "T-01":

                                if (TDSCalculationFlag == "T")
                                {
                                    if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                                    {
                                        // A TDS row under TDSCalculationFlag "T" takes the item
                                        // total less block one's non-TDS charges, for example 1000
                                        // − 100 = 900.
                                        dg[5, i].Value = (NetAmtCol - ChargeTdsCol);
                                    }
                                    else
                                    {
                                        dg[5, i].Value = NetAmtCol;
                                    }
                                }
                                else
                                {
                                    dg[5, i].Value = NetAmtCol;
                                }
                                break;

                            case "T-02":
                                dg[5, i].Value = NetAmt;
                                break;

                            case "T-03":
                                dg[5, i].Value = FrtCol;
                                break;

                            case "T-04":
                                dg[5, i].Value = CharCol;
                                break;

                            case "T-05":
                                dg[5, i].Value = TotAmtCol;
                                break;

                            default:
                                break;
                        }
                    }
                }

            }
            catch (Exception e1)
            {
                // Processing stops at the failing step, so totals that come after it are not
                // written.
                MessageBox.Show(e1.Message);
            }
        }
        #endregion
    }
}
