/*
 * Recalculates an invoice grid in place. Item rows each get a line amount, and the last 33 rows
 * hold the item totals, five groups of charge rows with their running subtotals, a round-off row
 * and a grand-total row. Line amounts are summed into the first summary row. Each charge row works
 * out its amount from a base in column 5 and an operator, and each group of five charges is added
 * to or taken from the previous subtotal. Rounding follows flags read from the company INI file.
 * At the end each charge row's base is reset from the subtotal its code points to, and the method
 * calls itself again whenever a base changed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Weldano
{
    public partial class AmiGridView
    {

        /// <summary>
        /// Row 0 is never read as an item. InvoiceDirectFlag "T" makes charge rows whose column 0
        /// is "5" multiply their amount by BaleNo. Any exception lands in the catch below, and
        /// cells written before it keep their new values.
        /// </summary>
        static void InvoiceGridCalculateOnce(ref DataGridView dg, string InvoiceDirectFlag)
        {
            try
            {
                int i;
                double strAmt = 0;
                double strPerAmt = 0;
                double strGbAmt = 0;
                double strMaAmt = 0;
                double strKaAmt = 0;
                int Fvdg_UsrHLTotCntRow;
                double Fv_Vario1 = 0;
                double Fv_LotWait = 0;
                double Fv_Amt4, Fv_Amt14;
                // Each flag defaults to "F", and "T" switches its behaviour on. RoundOff rounds
                // amounts and subtotals to whole numbers. TDSRoundOff selects the rounding for TDS
                // rows and also accepts "H" and "L". TDSCalculationFlag changes the base of TDS
                // rows coded T-01. BillAmtRoungOff decides whether the final bill keeps two
                // decimals.
                string Fv_HLAmt = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
                string Fv_STHLAmt = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "TDSRoundOff", "F");
                string Fv_TCap = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "TDSCalculationFlag", "F");
                string Fv_IHCap = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "BillAmtRoungOff", "F");
                string Fv_Str8 = "";

                // The summary block starts at R0 = Rows.Count - 33. R0 holds item totals,
                // R0+1..R0+5 are group 1 charges with a subtotal at R0+6, and so on up to R0+30.
                // R0+31 is the round-off row and R0+32 the grand total. Item rows stop at
                // Count-35, so with 50 rows the items are 1..15, R0 is 17 and row 16 is skipped.
                Fvdg_UsrHLTotCntRow = 33;
                Fv_Amt4 = 0;
                Fv_Amt14 = 0;
                double Fv_Amts = 0;
                double Fv_GotAmt = 0;
                strAmt = 0;
                strMaAmt = 0;
                strPerAmt = 0;
                Fv_LotWait = 0;
                // Only rows whose column 10 is exactly "I" are priced and counted; any other row
                // in this range is left untouched.
                for (i = 1; i <= dg.Rows.Count - (Fvdg_UsrHLTotCntRow + 2); i++)
                {
                    if (dg[10, i].Value != null && dg[10, i].Value.ToString() == "I")
                    {
                        double Fv_Amt6;
                        Fv_Amt4 = 0;
                        Fv_Amt14 = 0;

                        // A null cell and an unparsable one both end up as 0, since TryParse sets
                        // its out value to 0 on failure.
                        if (dg[28, i].Value != null)
                        {
                            double.TryParse(dg[28, i].Value.ToString(), out Fv_Amt4);
                        }
                        else
                        {
                            double.TryParse("0.00", out Fv_Amt4);
                        }
                        if (dg[29, i].Value != null)
                        {
                            double.TryParse(dg[29, i].Value.ToString(), out Fv_Amt14);
                        }
                        else
                        {
                            double.TryParse("0.00", out Fv_Amt14);
                        }
                        double Fv_IGbAmt;
                        if (dg[33, i].Value != null)
                        {
                            double.TryParse(dg[33, i].Value.ToString(), out Fv_IGbAmt);
                        }
                        else
                        {
                            double.TryParse("0.00", out Fv_IGbAmt);
                        }
                        // When column 28 is named "KNY", the weight-type value is also taken from
                        // column 28. Both multipliers then equal column 28, and the column 29
                        // total written later sums column 28 values.
                        if (dg.Columns[28].Name == "KNY")
                        {
                            if (dg[28, i].Value != null)
                            {
                                double.TryParse(dg[28, i].Value.ToString(), out Fv_Amt14);
                            }
                        }
                        // A row with an empty column 31 falls to the default mode.
                        Fv_Str8 = "";
                        if (dg[31, i].Value != null)
                        {
                            Fv_Str8 = dg[31, i].Value.ToString();
                        }
                        if (dg[34, i].Value != null)
                        {
                            double.TryParse(dg[34, i].Value.ToString(), out Fv_Amts);
                        }
                        else
                        {
                            double.TryParse("0.00", out Fv_Amts);
                        }
                        // "P", "Rate * Packgaes" and any unknown mode use column 28. "M", "K" and
                        // "Rate * Weight" use column 29, or column 28 under KNY. "Fixed" uses 1,
                        // so the amount is just column 34. Example: column 29 = 250.5, column 34 =
                        // 4 and mode "Rate * Weight" give 1002.
                        if (Fv_Str8 == "P")
                            Fv_Amt6 = Fv_Amt4;
                        else if (Fv_Str8 == "M")
                            Fv_Amt6 = Fv_Amt14;
                        else if (Fv_Str8 == "K")
                            Fv_Amt6 = Fv_Amt14;
                        else if (Fv_Str8 == "Fixed")
                            Fv_Amt6 = 1;
                        else if (Fv_Str8 == "Rate * Weight")
                            Fv_Amt6 = Fv_Amt14;
                        else if (Fv_Str8 == "Rate * Packgaes")
                            Fv_Amt6 = Fv_Amt4;
                        else
                            Fv_Amt6 = Fv_Amt4;

                        // With RoundOff "T", Math.Round rounds to whole numbers with halves going
                        // to the even number, so 1002.5 becomes 1002; otherwise amounts keep two
                        // decimals.
                        Fv_GotAmt = Fv_Amt6 * Fv_Amts;
                        if (Fv_HLAmt == "T")
                        {
                            Fv_GotAmt = Math.Round(Fv_GotAmt);
                        }
                        else
                        {
                            Fv_GotAmt = Math.Round(Fv_GotAmt, 2);
                        }

                        // Totals add the rounded line amounts, so the column 35 total matches the
                        // sum of the shown amounts. strKaAmt sums column 34 and strGbAmt sums
                        // column 33; both only reach the grand-total row.
                        dg[35, i].Value = Fv_GotAmt;
                        strAmt = strAmt + Fv_GotAmt;
                        strPerAmt = strPerAmt + Fv_Amt4;
                        strMaAmt = strMaAmt + Fv_Amt14;
                        strKaAmt = strKaAmt + Fv_Amts;
                        strGbAmt = strGbAmt + Fv_IGbAmt;
                    }
                }
                // The item-total row R0 later serves as the base for T-01 charges and as the start
                // of the first subtotal.
                dg[35, dg.Rows.Count - Fvdg_UsrHLTotCntRow].Value = strAmt;
                dg[28, dg.Rows.Count - Fvdg_UsrHLTotCntRow].Value = strPerAmt;
                dg[29, dg.Rows.Count - Fvdg_UsrHLTotCntRow].Value = strMaAmt;

                // This pass covers all 33 summary rows, but only rows whose column 10 starts with
                // "C" or "TX" are charges. Subtotal and total rows are skipped here.
                for (i = dg.Rows.Count - Fvdg_UsrHLTotCntRow; i <= dg.Rows.Count - 1; i++)
                {
                    if (dg[10, i].Value != null && (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX"))
                    {
                        double Fv_Amt1;
                        string Fv_Str2;
                        string strtxt;
                        string E_com;
                        Fv_GotAmt = 0;
                        Fv_Amts = 0;
                        Fv_Amt1 = 0;
                        // Column 2 supplies the operator whenever column 34 carries no trailing
                        // operator sign.
                        strtxt = dg[2, i].Value.ToString();
                        Fv_Str2 = strtxt;
                        // Column 5 is the base amount for this row. It is read here before the
                        // final loop rewrites it from the T-0x subtotals; when that changes any
                        // base, the calculation runs again.
                        if (dg[5, i].Value != null)
                        {
                            if (dg[5, i].Value.ToString().Length > 0)
                                double.TryParse(dg[5, i].Value.ToString(), out Fv_Amt1);
                            else
                                Fv_Amt1 = 0;
                        }
                        // A trailing *, x, X, = or % in column 34 is split off as the operator and
                        // the rest is parsed as the amount. For example, "18%" gives 18 with %,
                        // while "250" gives 250 and leaves the operator to column 2. A
                        // one-character value is parsed whole, and an empty one gives 0.
                        if (dg[34, i].Value != null)
                        {
                            string val = dg[34, i].Value.ToString();
                            E_com = "#";
                            if (val.Length > 1)
                            {
                                E_com = val.Substring(val.Length - 1, 1);
                                if (E_com == "*" || E_com == "x" || E_com == "X" || E_com == "=" || E_com == "%")
                                {
                                    double.TryParse(val.Substring(0, val.Length - 1), out Fv_Amts);
                                    Fv_Str2 = E_com;
                                }
                                else
                                {
                                    double.TryParse(val, out Fv_Amts);
                                    E_com = "#";
                                    Fv_Str2 = strtxt;
                                }
                            }
                            else
                            {
                                if (val.Length == 1)
                                {
                                    double.TryParse(val, out Fv_Amts);
                                    Fv_Str2 = strtxt;
                                }
                                else
                                {
                                    Fv_Amts = 0;
                                    Fv_Str2 = strtxt;
                                }
                            }
                        }

                        // A zero amount, or an operator outside the listed ones, leaves the charge
                        // at 0. With a base of 1000: "18%" gives 180, "2x" gives 2000 and "500="
                        // gives 500, ignoring the base.
                        if (Fv_Amts == 0)
                        {
                            Fv_GotAmt = 0;
                        }
                        else
                        {
                            if (Fv_Str2 == "*" || Fv_Str2 == "x" || Fv_Str2 == "X")
                            {
                                Fv_GotAmt = Fv_Amt1 * Fv_Amts;
                            }
                            else if (Fv_Str2 == "%")
                            {
                                Fv_GotAmt = (Fv_Amt1 * Fv_Amts) / 100;
                            }
                            else if (Fv_Str2 == "=")
                            {
                                Fv_GotAmt = Fv_Amts;
                            }
                        }
                        // TDS rows, matched case-insensitively on column 3, follow TDSRoundOff.
                        // Other rows, and rows with an empty column 3, follow RoundOff.
                        if (dg[3, i].Value != null)
                        {
                            if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                            {
                                string Fv_Amt2;
                                string Fv_Amt3;
                                double Fv_Amt7;
                                int Fv_Amt9, Fv_Amt10;
                                Fv_Amt2 = "";
                                // The digits after the dot are checked in the amount's string
                                // form, and only a single "5" counts as a half. A half is always
                                // pushed up. For 12.5, Math.Round gives the even 12 and then 1 is
                                // added to make 13; for 13.5, Math.Round already gives 14. Other
                                // fractions go to the nearest whole number in the last Math.Round.
                                if (Fv_STHLAmt == "T")
                                {
                                    Fv_Amt2 = Fv_GotAmt.ToString();
                                    Fv_Str2 = "";
                                    if (Fv_Amt2.Contains("."))
                                    {
                                        Fv_Amt9 = Fv_Amt2.IndexOf(".");
                                        Fv_Amt10 = Fv_Amt2.Length;
                                        if ((Fv_Amt10 - Fv_Amt9) == 3)
                                        {
                                            Fv_Str2 = Fv_Amt2.Substring(Fv_Amt2.IndexOf(".") + 1, 2);
                                        }
                                        else
                                        {
                                            Fv_Str2 = Fv_Amt2.Substring(Fv_Amt2.IndexOf(".") + 1);
                                        }
                                    }
                                    if (Fv_Str2 == "5")
                                    {
                                        Fv_Amt3 = (Fv_GotAmt.ToString());
                                        Fv_Amt7 = Convert.ToDouble(Fv_Amt3.Substring(0, Fv_Amt3.IndexOf(".")));
                                        if (Fv_Amt7 % 2 == 0)
                                        {
                                            Fv_GotAmt = Math.Round(Fv_GotAmt);
                                            Fv_GotAmt = Fv_GotAmt + 1;
                                        }
                                        else
                                        {
                                            Fv_GotAmt = Math.Round(Fv_GotAmt);
                                        }
                                    }
                                    Fv_GotAmt = Math.Round(Fv_GotAmt);
                                }
                                else if (Strings.UCase(Fv_STHLAmt) == "H")
                                {
                                    Fv_Amt2 = Fv_GotAmt.ToString();
                                    if (Fv_Amt2.Contains("."))
                                    {
                                        Fv_Amt2 = Fv_Amt2.Substring(0, Fv_Amt2.IndexOf("."));
                                        Fv_GotAmt = Convert.ToDouble(Fv_Amt2.ToString());
                                        Fv_GotAmt++;
                                    }
                                }
                                else if (Strings.UCase(Fv_STHLAmt) == "L")
                                {
                                    Fv_Amt2 = Fv_GotAmt.ToString();
                                    if (Fv_Amt2.Contains("."))
                                    {
                                        Fv_Amt2 = Fv_Amt2.Substring(0, Fv_Amt2.IndexOf("."));
                                        Fv_GotAmt = Convert.ToDouble(Fv_Amt2.ToString());
                                    }
                                }
                                else
                                {
                                    Fv_GotAmt = Math.Round(Fv_GotAmt, 2);
                                }
                            }
                            else
                            {
                                if (Fv_HLAmt == "T")
                                {
                                    Fv_GotAmt = Math.Round(Fv_GotAmt);
                                }
                                else
                                {
                                    Fv_GotAmt = Math.Round(Fv_GotAmt, 2);
                                }
                            }
                        }
                        else
                        {
                            if (Fv_HLAmt == "T")
                            {
                                Fv_GotAmt = Math.Round(Fv_GotAmt);
                            }
                            else
                            {
                                Fv_GotAmt = Math.Round(Fv_GotAmt, 2);
                            }
                        }
                        // Charge amounts are written as strings, unlike item amounts; the subtotal
                        // loops parse them back with TryParse.
                        if (InvoiceDirectFlag == "T")
                        {
                            if (Strings.UCase(dg[0, i].Value.ToString()) == "5")
                            {
                                dg[35, i].Value = (Fv_GotAmt * BaleNo).ToString();
                            }
                            else
                            {
                                dg[35, i].Value = Fv_GotAmt.ToString();
                            }
                        }
                        else
                        {
                            dg[35, i].Value = Fv_GotAmt.ToString();
                        }
                    }
                }
                // Each subtotal starts from the previous one. Fv_Amt starts from the item total,
                // and the later ones chain through Fv_AmtsT, Fv_AmtBT, Fv_AmtTT and Fv_AmtAT.
                double Fv_Amt, Fv_AmtsT, Fv_Amt18, Fv_CapALAmt;
                Fv_Amt = strAmt; Fv_CapALAmt = 0;
                // Group 1 covers rows R0+1..R0+5. Column 31 "+" adds the row and "-" subtracts it;
                // any other sign leaves the row out. Example: items 1000, then +180 and -50, give
                // a subtotal of 1130 at R0+6. Under TDSCalculationFlag, the non-TDS charges of
                // this group are also summed into Fv_CapALAmt, whatever their sign.
                for (i = dg.Rows.Count - Fvdg_UsrHLTotCntRow + 1; i <= dg.Rows.Count - Fvdg_UsrHLTotCntRow + 5; i++)
                {
                    Fv_Amt18 = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out Fv_Amt18);
                    if (Fv_TCap == "T")
                    {
                        if (Strings.UCase(dg[3, i].Value.ToString()) != "TDS")
                            Fv_CapALAmt = Fv_CapALAmt + double.Parse(dg[35, i].Value.ToString());
                    }
                    if (dg[31, i].Value.ToString() == "+") Fv_Amt = Fv_Amt + Fv_Amt18;
                    else if (dg[31, i].Value.ToString() == "-") Fv_Amt = Fv_Amt - Fv_Amt18;
                }
                if (Fv_HLAmt == "T")
                {
                    Fv_Amt = Math.Round(Fv_Amt);
                }
                else
                {
                    Fv_Amt = Math.Round(Fv_Amt, 2);
                }
                dg[35, dg.Rows.Count - Fvdg_UsrHLTotCntRow + 6].Value = Fv_Amt;
                Fv_AmtsT = Fv_Amt;
                // Group 2 (R0+7..R0+11) builds on the R0+6 subtotal and writes its result to
                // R0+12.
                for (i = dg.Rows.Count - Fvdg_UsrHLTotCntRow + 7; i <= dg.Rows.Count - Fvdg_UsrHLTotCntRow + 11; i++)
                {
                    Fv_Amt18 = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out Fv_Amt18);
                    if (dg[31, i].Value.ToString() == "+") Fv_AmtsT = Fv_AmtsT + Fv_Amt18;
                    else if (dg[31, i].Value.ToString() == "-") Fv_AmtsT = Fv_AmtsT - Fv_Amt18;
                }
                if (Fv_HLAmt == "T")
                {
                    Fv_AmtsT = Math.Round(Fv_AmtsT);
                }
                else
                {
                    Fv_AmtsT = Math.Round(Fv_AmtsT, 2);
                }
                dg[35, dg.Rows.Count - Fvdg_UsrHLTotCntRow + 12].Value = Fv_AmtsT;
                double Fv_AmtBT;
                Fv_AmtBT = Fv_AmtsT;
                // Group 3 (R0+13..R0+17) builds on R0+12 and writes to R0+18.
                for (i = dg.Rows.Count - Fvdg_UsrHLTotCntRow + 13; i <= dg.Rows.Count - Fvdg_UsrHLTotCntRow + 17; i++)
                {
                    Fv_Amt18 = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out Fv_Amt18);
                    if (dg[31, i].Value.ToString() == "+") Fv_AmtBT = Fv_AmtBT + Fv_Amt18;
                    else if (dg[31, i].Value.ToString() == "-") Fv_AmtBT = Fv_AmtBT - Fv_Amt18;
                }
                if (Fv_HLAmt == "T")
                {
                    Fv_AmtBT = Math.Round(Fv_AmtBT);
                }
                else
                {
                    Fv_AmtBT = Math.Round(Fv_AmtBT, 2);
                }
                dg[35, dg.Rows.Count - Fvdg_UsrHLTotCntRow + 18].Value = Fv_AmtBT;
                double Fv_AmtTT;
                Fv_AmtTT = Fv_AmtBT;
                // Group 4 (R0+19..R0+23) builds on R0+18 and writes to R0+24.
                for (i = dg.Rows.Count - Fvdg_UsrHLTotCntRow + 19; i <= dg.Rows.Count - Fvdg_UsrHLTotCntRow + 23; i++)
                {
                    Fv_Amt18 = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out Fv_Amt18);
                    if (dg[31, i].Value.ToString() == "+") Fv_AmtTT = Fv_AmtTT + Fv_Amt18;
                    else if (dg[31, i].Value.ToString() == "-") Fv_AmtTT = Fv_AmtTT - Fv_Amt18;
                }
                if (Fv_HLAmt == "T")
                {
                    Fv_AmtTT = Math.Round(Fv_AmtTT);
                }
                else
                {
                    Fv_AmtTT = Math.Round(Fv_AmtTT, 2);
                }
                dg[35, dg.Rows.Count - Fvdg_UsrHLTotCntRow + 24].Value = Fv_AmtTT;
                double Fv_AmtAT;
                Fv_AmtAT = Fv_AmtTT;
                // Group 5 (R0+25..R0+29) builds on R0+24 and writes the last subtotal to R0+30.
                for (i = dg.Rows.Count - Fvdg_UsrHLTotCntRow + 25; i <= dg.Rows.Count - Fvdg_UsrHLTotCntRow + 29; i++)
                {
                    Fv_Amt18 = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out Fv_Amt18);
                    if (dg[31, i].Value.ToString() == "+") Fv_AmtAT = Fv_AmtAT + Fv_Amt18;
                    else if (dg[31, i].Value.ToString() == "-") Fv_AmtAT = Fv_AmtAT - Fv_Amt18;
                }
                if (Fv_HLAmt == "T")
                {
                    Fv_AmtAT = Math.Round(Fv_AmtAT);
                }
                else
                {
                    Fv_AmtAT = Math.Round(Fv_AmtAT, 2);
                }
                dg[35, dg.Rows.Count - Fvdg_UsrHLTotCntRow + 30].Value = Fv_AmtAT;
                Fv_Amt18 = 0;

                // With "T" the bill keeps two decimals and the round-off stays 0. Otherwise it is
                // rounded to a whole number and the difference is kept: 1234.56 becomes 1235 with
                // a round-off of 0.44, and 1234.40 becomes 1234 with -0.4.
                if (Fv_IHCap == "T")
                {
                    Fv_LotWait = Math.Round(Fv_AmtAT, 2);
                }
                else
                {
                    Fv_LotWait = Math.Round(Fv_AmtAT, 0);
                    Fv_Vario1 = Math.Round(Fv_LotWait - Fv_AmtAT, 2);
                }
                // Every column whose default fore colour is DarkBlue gets the sum of its numeric
                // item-row cells in the grand-total row. The loop bound leaves out the last
                // column. Columns 28, 29, 33, 34 and 35 are overwritten right after.
                for (int j = 0; j < dg.Columns.Count - 1; j++)
                {
                    if (dg.Columns[j].DefaultCellStyle.ForeColor == Color.DarkBlue)
                    {
                        double Fv_AmtA = 0;
                        Fv_AmtA = 0;
                        for (i = 1; i <= dg.Rows.Count - (Fvdg_UsrHLTotCntRow + 2); i++)
                        {
                            if (dg[10, i].Value != null)
                            {
                                if (dg[10, i].Value.ToString() == "I")
                                {
                                    if (dg[j, i].Value != null)
                                    {
                                        if (dg[j, i].Value.ToString() != "")
                                        {
                                            // A cell holding text, such as a unit name, adds nothing.
                                            double Fv_Cell;
                                            if (double.TryParse(dg[j, i].Value.ToString(), out Fv_Cell))
                                                Fv_AmtA = Fv_AmtA + Fv_Cell;
                                        }
                                    }
                                }
                            }
                        }
                        dg[j, dg.Rows.Count - Fvdg_UsrHLTotCntRow + 32].Value = Fv_AmtA;
                    }
                }

                // In the grand-total row, column 35 holds the final rounded bill, not the sum of
                // line amounts, which sits in row R0.
                dg[28, dg.Rows.Count - Fvdg_UsrHLTotCntRow + 32].Value = strPerAmt;
                dg[29, dg.Rows.Count - Fvdg_UsrHLTotCntRow + 32].Value = strMaAmt;
                dg[35, dg.Rows.Count - Fvdg_UsrHLTotCntRow + 31].Value = Fv_Vario1;
                dg[34, dg.Rows.Count - Fvdg_UsrHLTotCntRow + 32].Value = strKaAmt;
                dg[33, dg.Rows.Count - Fvdg_UsrHLTotCntRow + 32].Value = strGbAmt;
                dg[35, dg.Rows.Count - Fvdg_UsrHLTotCntRow + 32].Value = Fv_LotWait;

                // Charge bases are reset from this pass's results. Because amounts depend on bases
                // and bases on subtotals, a changed base means the amounts above are stale.
                bool basesChanged = false;
                for (i = dg.Rows.Count - Fvdg_UsrHLTotCntRow; i <= dg.Rows.Count - 1; i++)
                {
                    if (dg[10, i].Value != null && (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX"))
                    {
                        string oldBase = dg[5, i].Value == null ? "" : dg[5, i].Value.ToString();
                        string Fv_Na6;
                        Fv_Na6 = dg[1, i].Value.ToString();
                        // The code in column 1 picks the base. T-01 takes the item total, T-02 the
                        // group 1 subtotal, and so on up to T-05, which takes the group 4
                        // subtotal. Rows with any other code keep the base they had.
                        switch (Fv_Na6)
                        {
                            case "T-01":
                                // Under TDSCalculationFlag, a TDS row takes the item total minus
                                // group 1's non-TDS charges as its base, for example 1000 - 180 =
                                // 820.
                                if (Fv_TCap == "T")
                                {
                                    if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                                        dg[5, i].Value = (strAmt - Fv_CapALAmt);
                                    else
                                        dg[5, i].Value = strAmt;
                                }
                                else
                                    dg[5, i].Value = strAmt;
                                break;
                            case "T-02":
                                dg[5, i].Value = Fv_Amt;
                                break;
                            case "T-03":
                                dg[5, i].Value = Fv_AmtsT;
                                break;
                            case "T-04":
                                dg[5, i].Value = Fv_AmtBT;
                                break;
                            case "T-05":
                                dg[5, i].Value = Fv_AmtTT;
                                break;

                        }
                        // Bases are compared as strings. A base typed as "1000.00" differs from
                        // the double's "1000", so it forces one more pass even though the value is
                        // the same.
                        if (dg[5, i].Value != null && dg[5, i].Value.ToString() != oldBase) basesChanged = true;
                    }
                }
                // The rerun recomputes every amount and subtotal with the new bases. Calls stop
                // only when a pass leaves every base as it was.
                if (basesChanged) InvoiceGridCalculateOnce(ref dg, InvoiceDirectFlag);
            }
            catch (Exception ex)
            {
                // The error text is shown and not rethrown, so the caller continues with a grid
                // that may be only partly recalculated.
                MessageBox.Show(ex.Message);
            }
        }

    }
}
