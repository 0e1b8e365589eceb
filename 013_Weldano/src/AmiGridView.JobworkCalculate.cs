/*
 * Recalculates invoice and jobwork DataGridViews in place, reading numbers from fixed column
 * indexes and writing computed amounts and totals back into other columns. Row cells are parsed
 * with double.TryParse, so a null, blank or non-numeric cell counts as 0. An exception ends a
 * method inside its catch, which either shows the message or drops it silently, and cells written
 * before it keep their new values. The invoice method treats the last 33 rows as a footer whose
 * tax, charge and subtotal rows feed one another in a fixed order. The jobwork methods sum the
 * rows above into the last row, and the invoice and jobwork-out methods read their settings
 * through INIAccess from CmpIniPath on every call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using Microsoft.VisualBasic;

using ClassLibrary1;

namespace Weldano
{
    public partial class AmiGridView
    {
        /// <summary>
        /// Rows are split by TaxRow (33): item rows run from 1 to Count-35, and footer rows from
        /// Count-33 to Count-1. The steps must run in this order: item amounts and their total, tax
        /// amounts, five add/subtract groups that each end in a running subtotal row, the
        /// whole-number round-off, and last the taxable amounts in column 5, which the tax step of
        /// the next call reads.
        /// </summary>
        public static void InvoiceGridCalculate_Old(ref DataGridView dg)
        {
            try
            {
                int i;
                // TotAmt holds the current row's amount and TotAmt2 the running item total.
                double TotAmt = 0;
                double TotAmt2 = 0;
                double NetAmt = 0, OtherAmt, NetAmt1, NetAmt2, NetAmt3, NetAmt4, NetAmt5, NetAmt6;
                int TaxRow;
                double Amt, NoOfPcs, Rate, AdjRate, DiscRate;
                // Only the exact value "T" selects whole-number rounding; any other value,
                // including the "F" default, rounds to 2 decimals.
                string RoundOff = INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
                string TDSRoundOff = INIAccess.INIRead(CmpIniPath, "Common", "TDSRoundOff", "F");
                string TDSCalFlag = INIAccess.INIRead(CmpIniPath, "Common", "TDSCalculationFlag", "F");
                string Sign = "";

                // Every footer index below is Count - TaxRow plus an offset from 0 to 32, so the
                // grid needs exactly this 33-row footer layout; row Count-34 lies between the item
                // range and the footer and is skipped by both.
                TaxRow = 33;

                AdjRate = 0;
                DiscRate = 0;

                NoOfPcs = 0; NetAmt = 0; OtherAmt = 0; NetAmt1 = 0; NetAmt2 = 0; NetAmt3 = 0; NetAmt4 = 0; NetAmt5 = 0; NetAmt6 = 0;

                //QUANTITY TOTAL
                for (i = 1; i <= dg.Rows.Count - (TaxRow + 2); i++)
                {
                    // Only rows whose column 10 is exactly "I" are priced; other rows in the item
                    // range are neither read nor written.
                    if (dg[10, i].Value != null)
                    {
                        if (dg[10, i].Value.ToString() == "I")
                        {
                            double Calc = 0;
                            double Qty = 0;

                            // AdjRate and DiscRate are declared outside the loop, but TryParse
                            // always assigns its out value, so nothing carries over from the
                            // previous row, and text that fails to parse gives 0.
                            if (dg[28, i].Value != null) double.TryParse(dg[28, i].Value.ToString(), out AdjRate); else double.TryParse("0.00", out AdjRate);
                            if (dg[29, i].Value != null) double.TryParse(dg[29, i].Value.ToString(), out DiscRate); else double.TryParse("0.00", out DiscRate);
                            if (dg[31, i].Value != null) Sign = dg[31, i].Value.ToString(); else Sign = "";
                            if (dg[34, i].Value != null) double.TryParse(dg[34, i].Value.ToString(), out Qty); else double.TryParse("0.00", out Qty);

                            // Sign "P" takes the adjusted rate and "M" the discount rate; any
                            // other or blank sign falls back to the adjusted rate, as does an
                            // item without column 31.
                            if (Sign == "P") Calc = AdjRate; else if (Sign == "M") Calc = DiscRate; else Calc = AdjRate;
                            // Example: sign "M", discount rate 12.5 and quantity 8 give 100 in
                            // column 35.
                            TotAmt = Calc * Qty;

                            if (RoundOff == "T")
                            {
                                // Math.Round without a mode rounds halves to the even neighbour,
                                // so 12.5 becomes 12 and 13.5 becomes 14.
                                TotAmt = Math.Round(TotAmt);
                            }
                            else
                            {
                                TotAmt = Math.Round(TotAmt, 2);
                            }

                            dg[35, i].Value = TotAmt;

                            TotAmt2 = TotAmt2 + TotAmt;
                            // These sum columns 28 and 29 as read, whatever the sign; both go to
                            // the last row, and NoOfPcs also goes to the item total row.
                            NoOfPcs = NoOfPcs + AdjRate;
                            OtherAmt = OtherAmt + DiscRate;
                        }
                    }
                }
                // Row Count-33 is the item total row, and the first charge group starts from this
                // total.
                dg[35, dg.Rows.Count - TaxRow].Value = TotAmt2;
                dg[28, dg.Rows.Count - TaxRow].Value = NoOfPcs;

                //TAX CALCULATION
                for (i = dg.Rows.Count - TaxRow; i <= dg.Rows.Count - 1; i++)
                {
                    // A code that is empty, or one character long and not "C", makes Substring
                    // throw; the empty catch then ends the whole method silently, and the later
                    // footer rows keep their old values.
                    if (dg[10, i].Value != null && (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX"))
                    {
                        double TaxAmt;
                        double TaxRate, TaxPar;
                        string TaxCode, TaxOper, TPar, TSign;

                        TaxAmt = 0;
                        TaxRate = 0;
                        TaxPar = 0;
                        Amt = 0;

                        TaxCode = dg[2, i].Value.ToString();
                        TaxOper = TaxCode;

                        // Column 5 holds the taxable amount, which only the last loop writes, so
                        // each tax here is based on the value left by an earlier call.
                        if (dg[5, i].Value != null)
                        {
                            // An empty column 5 gives a base of 0, and a null one keeps the 0 set
                            // above.
                            if (dg[5, i].Value.ToString().Length > 0)
                                double.TryParse(dg[5, i].Value.ToString(), out Amt);
                            else
                                Amt = 0;
                        }

                        if (dg[34, i].Value != null)
                        {
                            TPar = dg[34, i].Value.ToString();
                            TaxPar = 0;
                            TSign = "#";
                            // The last character of column 34 picks the operator and the text
                            // before it the parameter: "18%" is a percent of 18, "2x" a multiplier
                            // of 2 and "50=" a fixed 50. Text without a trailing sign is parsed
                            // whole, but TaxOper falls back to the tax code.
                            if (TPar.Length > 1)
                            {
                                TSign = TPar.Substring(TPar.Length - 1, 1);

                                if (TSign == "*" || TSign == "x" || TSign == "X" || TSign == "=" || TSign == "%")
                                {
                                    // A trailing sign after non-numeric text parses to 0, which
                                    // makes the tax 0 below.
                                    double.TryParse(TPar.Substring(0, TPar.Length - 1), out TaxPar);
                                    TaxOper = TSign;
                                }
                                else
                                {
                                    double.TryParse(TPar, out TaxPar);
                                    TSign = "#";
                                    TaxOper = TaxCode;
                                }
                            }
                            else if (TPar.Length == 1)
                            {
                                double.TryParse(TPar, out TaxPar);
                                TaxOper = TaxCode;
                            }
                            else
                            {
                                TaxPar = 0;
                                TaxOper = TaxCode;
                            }
                        }

                        // Example: a taxable amount of 1000 gives 180 with "18%", 2000 with "2x"
                        // and 50 with "50=". A TaxOper not listed here, such as a tax code from
                        // the fallback, leaves TaxAmt at 0.
                        if (TaxPar == 0) TaxAmt = 0;
                        else if (TaxOper == "*" || TaxOper == "x" || TaxOper == "X")
                            TaxAmt = Amt * TaxPar;
                        else if (TaxOper == "%")
                            TaxAmt = (Amt * TaxPar) / 100;
                        else if (TaxOper == "=")
                            TaxAmt = (TaxPar);

                        if (dg[3, i].Value != null)
                        {
                            // Rows whose column 3 reads TDS in any case use TDSRoundOff; its "T"
                            // must match exactly, while "H" and "L" ignore case.
                            if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                            {
                                String sVal = "";
                                if (TDSRoundOff == "T")
                                {
                                    TaxAmt = Math.Round(TaxAmt);
                                }
                                else if (Strings.UCase(TDSRoundOff) == "H")
                                {
                                    // "H" cuts the fraction off the number's text and adds 1 when
                                    // a "." was there, so 123.4 gives 124 and a whole 123 stays
                                    // 123. Finding "." depends on the current culture's decimal
                                    // separator.
                                    sVal = TaxAmt.ToString();

                                    if (sVal.Contains("."))
                                    {
                                        sVal = sVal.Substring(0, sVal.IndexOf("."));
                                        TaxAmt = Convert.ToDouble(sVal.ToString());
                                        TaxAmt = TaxAmt + 1;
                                    }
                                }
                                else if (Strings.UCase(TDSRoundOff) == "L")
                                {
                                    // "L" only cuts the fraction, so 123.9 gives 123.
                                    sVal = TaxAmt.ToString();

                                    if (sVal.Contains("."))
                                    {
                                        sVal = sVal.Substring(0, sVal.IndexOf("."));
                                        TaxAmt = Convert.ToDouble(sVal.ToString());
                                    }
                                }
                                else
                                {
                                    // Any other TDSRoundOff, including the "F" default, rounds to
                                    // 2 decimals.
                                    TaxAmt = Math.Round(TaxAmt, 2);
                                }
                            }
                            else
                            {
                                if (RoundOff == "T")
                                {
                                    TaxAmt = Math.Round(TaxAmt);
                                }
                                else
                                {
                                    TaxAmt = Math.Round(TaxAmt, 2);
                                }
                            }
                        }
                        else
                        {
                            // A footer row with no column 3 follows RoundOff like any non-TDS row.
                            if (RoundOff == "T")
                            {
                                TaxAmt = Math.Round(TaxAmt);
                            }
                            else
                            {
                                TaxAmt = Math.Round(TaxAmt, 2);
                            }
                        }

                        // The tax is stored as text, unlike the numbers written elsewhere; the
                        // group loops below parse it back from column 35.
                        dg[35, i].Value = TaxAmt.ToString();
                    }
                }

                // NetAmt1 to NetAmt5 form a chain: each group starts from the previous group's
                // rounded subtotal, so the groups must run in this order.
                NetAmt1 = TotAmt2;

                //% ( ROUNDOFF + - ) 
                for (i = dg.Rows.Count - TaxRow + 1; i <= dg.Rows.Count - TaxRow + 5; i++)
                {
                    double Amt1;

                    Amt1 = 0;
                    // Each group has five charge rows that add or subtract their column 35 amount
                    // by the "+" or "-" in column 31, and any other sign is ignored. Columns 35
                    // and 31 must be non-null in these rows, or ToString throws into the empty
                    // catch and the later subtotals are not written.
                    double.TryParse(dg[35, i].Value.ToString(), out Amt1);
                    if (dg[31, i].Value.ToString() == "+")
                        NetAmt1 = NetAmt1 + Amt1;
                    else if (dg[31, i].Value.ToString() == "-")
                        NetAmt1 = NetAmt1 - Amt1;
                }

                if (RoundOff == "T")
                {
                    NetAmt1 = Math.Round(NetAmt1);
                }
                else
                {
                    NetAmt1 = Math.Round(NetAmt1, 2);
                }

                // Subtotal rows sit at footer offsets 6, 12, 18, 24 and 30, right after their five
                // charge rows.
                dg[35, dg.Rows.Count - TaxRow + 6].Value = NetAmt1;

                NetAmt2 = NetAmt1;

                //COOLIE (ROUNDOFF + - )
                for (i = dg.Rows.Count - TaxRow + 7; i <= dg.Rows.Count - TaxRow + 11; i++)
                {
                    double Amt2;

                    Amt2 = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out Amt2);
                    if (dg[31, i].Value.ToString() == "+")
                        NetAmt2 = NetAmt2 + Amt2;
                    else if (dg[31, i].Value.ToString() == "-")
                        NetAmt2 = NetAmt2 - Amt2;
                }


                if (RoundOff == "T")
                {
                    NetAmt2 = Math.Round(NetAmt2);
                }
                else
                {
                    NetAmt2 = Math.Round(NetAmt2, 2);
                }

                dg[35, dg.Rows.Count - TaxRow + 12].Value = NetAmt2;

                NetAmt3 = NetAmt2;

                //FORWARDING CHARGES (ROUNDOFF + - )
                for (i = dg.Rows.Count - TaxRow + 13; i <= dg.Rows.Count - TaxRow + 17; i++)
                {
                    double Amt3;

                    Amt3 = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out Amt3);
                    if (dg[31, i].Value.ToString() == "+")
                        NetAmt3 = NetAmt3 + Amt3;
                    else if (dg[31, i].Value.ToString() == "-")
                        NetAmt3 = NetAmt3 - Amt3;
                }


                if (RoundOff == "T")
                {
                    NetAmt3 = Math.Round(NetAmt3);
                }
                else
                {
                    NetAmt3 = Math.Round(NetAmt3, 2);
                }

                dg[35, dg.Rows.Count - TaxRow + 18].Value = NetAmt3;

                NetAmt4 = NetAmt3;

                //PACKING CHARGES ( ROUNDOFF + - ) 
                for (i = dg.Rows.Count - TaxRow + 19; i <= dg.Rows.Count - TaxRow + 23; i++)
                {
                    double Amt4;

                    Amt4 = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out Amt4);
                    if (dg[31, i].Value.ToString() == "+")
                        NetAmt4 = NetAmt4 + Amt4;
                    else if (dg[31, i].Value.ToString() == "-")
                        NetAmt4 = NetAmt4 - Amt4;
                }


                if (RoundOff == "T")
                {
                    NetAmt4 = Math.Round(NetAmt4);
                }
                else
                {
                    NetAmt4 = Math.Round(NetAmt4, 2);
                }

                dg[35, dg.Rows.Count - TaxRow + 24].Value = NetAmt4;

                NetAmt5 = NetAmt4;

                //INSURANCE CHARGES (ROUNDOFF + - )
                for (i = dg.Rows.Count - TaxRow + 25; i <= dg.Rows.Count - TaxRow + 29; i++)
                {
                    double Amt5;

                    Amt5 = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out Amt5);
                    if (dg[31, i].Value.ToString() == "+")
                        NetAmt5 = NetAmt5 + Amt5;
                    else if (dg[31, i].Value.ToString() == "-")
                        NetAmt5 = NetAmt5 - Amt5;
                }


                if (RoundOff == "T")
                {
                    NetAmt5 = Math.Round(NetAmt5);
                }
                else
                {
                    NetAmt5 = Math.Round(NetAmt5, 2);
                }

                dg[35, dg.Rows.Count - TaxRow + 30].Value = NetAmt5;

                Amt = 0;

                // The net total is rounded to whole units and the difference kept as the round-off
                // amount: 1234.56 gives 1235 and 0.44, while 1234.5 rounds to even and gives 1234
                // and -0.5.
                NetAmt6 = Math.Round(NetAmt5, 0);
                Amt = Math.Round(NetAmt6 - NetAmt5,2);

                // The last footer row, at offset 32, is the grand total row and also carries the
                // column 28 and 29 sums from the item loop.
                dg[28, dg.Rows.Count - TaxRow + 32].Value = NoOfPcs;
                dg[29, dg.Rows.Count - TaxRow + 32].Value = OtherAmt;
                dg[35, dg.Rows.Count - TaxRow + 31].Value = Amt;
                dg[35, dg.Rows.Count - TaxRow + 32].Value = NetAmt6;

                //TAXABLE AMOUNT GET
                for (i = dg.Rows.Count - TaxRow; i <= dg.Rows.Count - 1; i++)
                {
                    // Column 10 must be non-null in every footer row here, since it is read with
                    // no null check.
                    if (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX")
                    {
                        string TaxCode;

                        // This loop matches on column 1, while the tax step took its code from
                        // column 2. T-01 gets the item total and T-02 to T-05 the subtotals of
                        // groups one to four; rows with other codes keep their column 5.
                        TaxCode = dg[1, i].Value.ToString();

                        switch (TaxCode)
                        {
                            case "T-01":
                                dg[5, i].Value = TotAmt2;
                                break;
                            case "T-02":
                                dg[5, i].Value = NetAmt1;
                                break;
                            case "T-03":
                                dg[5, i].Value = NetAmt2;
                                break;
                            case "T-04":
                                dg[5, i].Value = NetAmt3;
                                break;
                            case "T-05":
                                dg[5, i].Value = NetAmt4;
                                break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Sums item rows 0 to Count-2 into the last row, prices each row by the sign in column 31,
        /// then relates the column 17 total to the totals row's columns 26 and 28. Those two cells
        /// are both inputs and outputs: which one is recomputed depends on ReverseFlag and, for
        /// "Y", on the column of the current cell.
        /// </summary>
        public static void JobworkGridCalculate(ref DataGridView dg)
        {
            try
            {
                int i;
                double TotRcpQty, TotOsQty, TotFaint, TotAmt, TotBillQty, TotFaintAmt;
                TotRcpQty = 0; TotOsQty = 0; TotFaint = 0; TotAmt = 0; TotBillQty = 0; TotFaintAmt = 0;
                int ColIndex, RowIndex;

                for (i = 0; i < dg.Rows.Count - 1; i++)
                {
                    double BillPcs, BillQty, BillAmt, Fold, ConvQty, Amt, Rate;
                    double RcpQty, OsQty, Faint, Calc;
                    string Sign;

                    RcpQty = 0; OsQty = 0; Faint = 0; Calc = 0; BillQty = 0; BillPcs = 0; Fold = 0; ConvQty = 0; Sign = "P"; Amt = 0; Rate = 0;

                    // Columns 11, 12, 13, 16 and 17 add into TotRcpQty, TotFaint, TotOsQty,
                    // TotBillQty and TotAmt in that order, whatever the names suggest; a
                    // non-numeric cell adds 0.
                    if (dg[11, i].Value != null)
                    {
                        double.TryParse(dg[11, i].Value.ToString(), out BillPcs);
                        TotRcpQty = TotRcpQty + BillPcs;
                    }

                    if (dg[12, i].Value != null)
                    {
                        double.TryParse(dg[12, i].Value.ToString(), out Faint);
                        TotFaint = TotFaint + Faint;
                    }

                    // With column 13 empty, OsQty stays 0, so any positive billed quantity on that
                    // row is cleared below.
                    if (dg[13, i].Value != null)
                    {
                        double.TryParse(dg[13, i].Value.ToString(), out OsQty);
                        TotOsQty = TotOsQty + OsQty;
                    }

                    if (dg[16, i].Value != null)
                    {
                        double.TryParse(dg[16, i].Value.ToString(), out BillAmt);
                        TotBillQty = TotBillQty + BillAmt;
                    }

                    if (dg[17, i].Value != null)
                    {
                        double.TryParse(dg[17, i].Value.ToString(), out BillQty);
                        TotAmt = TotAmt + BillQty;
                    }

                    if (dg[26, i].Value != null)
                    {
                        double.TryParse(dg[26, i].Value.ToString(), out Fold);
                    }

                    if (dg[34, i].Value != null)
                    {
                        double.TryParse(dg[34, i].Value.ToString(), out Amt);
                        TotFaintAmt = TotFaintAmt + Amt;
                    }

                    // Sign defaults to "P" when column 31 is empty; a value other than "P" or "M"
                    // leaves Calc at 0.
                    if (dg[31, i].Value != null)
                    {
                        Sign = dg[31, i].Value.ToString();
                    }

                    // A billed quantity above the outstanding quantity is cleared to 0 in the
                    // cell and taken back out of the column 17 total.
                    if (BillQty > OsQty)
                    {
                        TotAmt = TotAmt - BillQty;
                        BillQty = 0;
                        dg[17, i].Value = BillQty.ToString();
                    }

                    // Example: billed 100, fold 4 and rate 2.5 give ConvQty 25, then Calc 62.5
                    // under "P" or 250 under "M". A zero fold leaves ConvQty, and so any "P"
                    // amount, at 0.
                    if (BillQty != 0 && Fold != 0)
                    {
                        ConvQty = BillQty / Fold;
                    }

                    if (Sign == "P")
                    {
                        if (ConvQty != 0 && Amt != 0)
                        {
                            Calc = ConvQty * Amt;
                        }
                    }

                    if (Sign == "M")
                    {
                        if (BillQty != 0 && Amt != 0)
                        {
                            Calc = BillQty * Amt;
                        }
                    }

                    // Per-row results go to columns 28 and 35 of item rows only; the totals row's
                    // column 28 keeps its own value, which is read below as the bill price.
                    dg[28, i].Value = ConvQty;
                    dg[35, i].Value = Calc;
                }

                if (dg.CurrentRow != null)
                {
                    RowIndex = dg.CurrentRow.Index;
                    ColIndex = dg.CurrentCell.ColumnIndex;
                }

                // The loop does not sum columns 26, 28 and 34, so in the totals row those cells
                // are read as entered.
                dg[11, dg.Rows.Count - 1].Value = TotRcpQty;
                dg[12, dg.Rows.Count - 1].Value = TotFaint;
                dg[13, dg.Rows.Count - 1].Value = TotOsQty;
                dg[16, dg.Rows.Count - 1].Value = TotBillQty;
                dg[17, dg.Rows.Count - 1].Value = TotAmt;

                double TBillQty, BillPrice, TAmt;

                TBillQty = 0;
                BillPrice = 0;
                TAmt = 0;

                // double.Parse throws on text that is not a number, which the outer catch
                // reports, and the totals row is left half updated.
                if (dg[26, dg.Rows.Count - 1].Value != null)
                {
                    TBillQty = double.Parse(dg[26, dg.Rows.Count - 1].Value.ToString());
                }
                else
                {
                    TBillQty = 0;
                }

                if (dg[28, dg.Rows.Count - 1].Value != null)
                {
                    BillPrice = double.Parse(dg[28, dg.Rows.Count - 1].Value.ToString());
                }
                else
                {
                    BillPrice = 0;
                }

                string ReverseFlag;
                // "T" derives the column 26 quantity from the column 28 price, the default derives
                // the price from the quantity, and "Y" chooses by the current cell. Example: a
                // total of 5000 with quantity 250 gives price 20, and with price 20 gives quantity
                // 250.
                ReverseFlag = INIAccess.INIRead(CmpIniPath, "JobworkOutNew", "ReverseFlag", "F");

                if (ReverseFlag == "T")
                {
                    if (BillPrice > 0)
                    {
                        TBillQty = TotAmt / BillPrice;
                        TBillQty = Math.Round(TBillQty, 2);
                        dg[26, dg.Rows.Count - 1].Value = TBillQty;
                    }
                    else
                    {
                        dg[26, dg.Rows.Count - 1].Value = 0;
                    }
                }
                else if (ReverseFlag == "Y")
                {
                    // Under "Y", editing column 26 recomputes the price and any other column
                    // recomputes the quantity. CurrentCell must be non-null here, and a
                    // non-positive divisor writes nothing, whereas the other branches write 0.
                    if (dg.CurrentCell.ColumnIndex == 26)
                    {
                        if (TBillQty > 0)
                        {
                            BillPrice = TotAmt / TBillQty;
                            BillPrice = Math.Round(BillPrice, 2);
                            dg[28, dg.Rows.Count - 1].Value = BillPrice;
                        }
                    }
                    else
                    {
                        if (BillPrice > 0)
                        {
                            TBillQty = TotAmt / BillPrice;
                            TBillQty = Math.Round(TBillQty, 2);
                            dg[26, dg.Rows.Count - 1].Value = TBillQty;
                        }
                    }
                }
                else
                {
                    if (TBillQty > 0)
                    {
                        BillPrice = TotAmt / TBillQty;
                        BillPrice = Math.Round(BillPrice, 2);
                        dg[28, dg.Rows.Count - 1].Value = BillPrice;
                    }
                    else
                    {
                        dg[28, dg.Rows.Count - 1].Value = 0;
                    }
                }

                // TBillQty is now the value after the ReverseFlag step, so under "T", or "Y" away
                // from column 26, it is the recomputed quantity rather than the one read from
                // column 26.
                if (dg[34, dg.Rows.Count - 1].Value != null)
                {
                    TAmt = double.Parse(dg[34, dg.Rows.Count - 1].Value.ToString());
                }

                if (TAmt > 0 && TBillQty > 0)
                {
                    // Example: total rate 3 with total 5000 and bill quantity 250 gives 60. With
                    // bill quantity 0 the cell is not written.
                    TAmt = TAmt * (TotAmt / TBillQty);
                    TAmt = Math.Round(TAmt, 2);
                    dg[35, dg.Rows.Count - 1].Value = TAmt;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs the same row pass as the single-grid overload, but the totals row's price in column
        /// 28 is always derived from the column 26 quantity. The price is split into a whole part
        /// written to the grid and a remainder returned through TotalFaint, while TotalBillPcs
        /// receives the price rounded to 2 decimals. Both ref values keep what was passed when
        /// column 26 is not positive, and are set to 0 when an exception is caught.
        /// </summary>
        public static void JobworkGridCalculate(ref DataGridView dg, ref double TotalBillPcs,ref double TotalFaint)
        {
            try
            {
                int i;
                double TotRcpQty, TotOsQty, TotFaint, TotAmt, TotBillQty, TotFaintAmt;
                TotRcpQty = 0; TotOsQty = 0; TotFaint = 0; TotAmt = 0; TotBillQty = 0; TotFaintAmt = 0;
                int ColIndex, RowIndex;

                for (i = 0; i < dg.Rows.Count - 1; i++)
                {
                    double BillPcs, BillQty, BillAmt, Fold, ConvQty, Amt, Rate;
                    double RcpQty, OsQty, Faint, Calc;
                    string Sign;

                    RcpQty = 0; OsQty = 0; Faint = 0; Calc = 0; BillQty = 0; BillPcs = 0; Fold = 0; ConvQty = 0; Sign = "P"; Amt = 0; Rate = 0;

                    if (dg[11, i].Value != null)
                    {
                        double.TryParse(dg[11, i].Value.ToString(), out BillPcs);
                        TotRcpQty = TotRcpQty + BillPcs;
                    }

                    if (dg[12, i].Value != null)
                    {
                        double.TryParse(dg[12, i].Value.ToString(), out Faint);
                        TotFaint = TotFaint + Faint;
                    }

                    if (dg[13, i].Value != null)
                    {
                        double.TryParse(dg[13, i].Value.ToString(), out OsQty);
                        TotOsQty = TotOsQty + OsQty;
                    }

                    if (dg[16, i].Value != null)
                    {
                        double.TryParse(dg[16, i].Value.ToString(), out BillAmt);
                        TotBillQty = TotBillQty + BillAmt;
                    }

                    if (dg[17, i].Value != null)
                    {
                        double.TryParse(dg[17, i].Value.ToString(), out BillQty);
                        TotAmt = TotAmt + BillQty;
                    }

                    if (dg[26, i].Value != null)
                    {
                        double.TryParse(dg[26, i].Value.ToString(), out Fold);
                    }

                    if (dg[34, i].Value != null)
                    {
                        double.TryParse(dg[34, i].Value.ToString(), out Amt);
                        TotFaintAmt = TotFaintAmt + Amt;
                    }

                    if (dg[31, i].Value != null)
                    {
                        Sign = dg[31, i].Value.ToString();
                    }

                    if (BillQty > OsQty)
                    {
                        BillQty = 0;
                        dg[17, i].Value = BillQty.ToString();
                    }

                    if (BillQty != 0 && Fold != 0)
                    {
                        ConvQty = BillQty / Fold;
                    }

                    if (Sign == "P")
                    {
                        if (ConvQty != 0 && Amt != 0)
                        {
                            Calc = ConvQty * Amt;
                        }
                    }

                    if (Sign == "M")
                    {
                        if (BillQty != 0 && Amt != 0)
                        {
                            Calc = BillQty * Amt;
                        }
                    }

                    dg[28, i].Value = ConvQty;
                    dg[35, i].Value = Calc;
                }

                if (dg.CurrentRow != null)
                {
                    RowIndex = dg.CurrentRow.Index;
                    ColIndex = dg.CurrentCell.ColumnIndex;
                }

                dg[11, dg.Rows.Count - 1].Value = TotRcpQty;
                dg[12, dg.Rows.Count - 1].Value = TotFaint;
                dg[13, dg.Rows.Count - 1].Value = TotOsQty;
                dg[16, dg.Rows.Count - 1].Value = TotBillQty;
                dg[17, dg.Rows.Count - 1].Value = TotAmt;

                double TBillQty, BillPrice, TAmt;
                int tAmt;
                string tamt;

                TBillQty = 0;
                BillPrice = 0;
                TAmt = 0;

                if (dg[26, dg.Rows.Count - 1].Value != null)
                {
                    // A null column 26 leaves TBillQty at 0, and column 28 of the totals row is
                    // never read as an input here.
                    TBillQty = double.Parse(dg[26, dg.Rows.Count - 1].Value.ToString());
                }

                if (TBillQty > 0)
                {
                    BillPrice = TotAmt / TBillQty;
                    TotalBillPcs = Math.Round(BillPrice,2);
                    tamt = TotalBillPcs.ToString();
                    // The whole part is cut from the text at the ".", so 20.83 gives 20. With no
                    // "." in the text, as for exactly 20 or a culture that uses a comma, BillPrice
                    // keeps the unrounded quotient.
                    tAmt = tamt.IndexOf(".");
                    tamt = "";

                    if (tAmt > 0)
                    {
                        tamt = TotalBillPcs.ToString().Substring(0, tAmt);
                        BillPrice = Convert.ToDouble(tamt);
                    }

                    // Example: 5000 over quantity 240 is 20.8333, so TotalBillPcs is 20.83, column
                    // 28 gets 20, and TotalFaint is 0.83 times 240, or 199.2.
                    TotalFaint =Math.Round((TotalBillPcs - BillPrice),2);
                    TotalFaint = TotalFaint * Convert.ToDouble(TBillQty);
                    TotalFaint = Math.Round(TotalFaint, 2);

                    dg[28, dg.Rows.Count - 1].Value = BillPrice;
                }
                else
                {
                    dg[28, dg.Rows.Count - 1].Value = 0;
                }

                if (dg[34, dg.Rows.Count - 1].Value != null)
                {
                    TAmt = double.Parse(dg[34, dg.Rows.Count - 1].Value.ToString());
                }

                if (TAmt > 0)
                {
                    TAmt = TAmt * (TotAmt / TBillQty);
                    dg[35, dg.Rows.Count - 1].Value = TAmt;
                }
            }
            catch (System.Exception ex)
            {
                TotalBillPcs = 0;
                TotalFaint = 0;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Per row, column 29 becomes received (27) minus expected (28), and column 35 that
        /// difference minus column 30; every read column and both results are summed into the last
        /// row. The loop stops before the last two rows, so row Count-2 is neither read, styled nor
        /// written. Example: received 200, expected 190 and column 30 at 4 give 10 and 6.
        /// </summary>
        public static void JobworkGridCalculate_ForProcess(ref DataGridView dg)
        {
            try
            {
                int i;
                double TotRcpQty, TotOsQty, TotFaint, TotAmt, TotFaintAmt, TotBillQty;
                TotRcpQty = 0; TotOsQty = 0; TotFaint = 0; TotAmt = 0; TotFaintAmt = 0; TotBillQty = 0;

                for (i = 0; i < dg.Rows.Count - 2; i++)
                {
                    double Received, Total, Faint, Actual, Expected, ExpFaint;

                    Received = 0; Total = 0; Faint = 0; Actual = 0; Expected = 0; ExpFaint = 0;

                    if (dg[26, i].Value != null)
                    {
                        double.TryParse(dg[26, i].Value.ToString(), out Actual);
                        TotRcpQty = TotRcpQty + Actual;
                    }

                    if (dg[27, i].Value != null)
                    {
                        double.TryParse(dg[27, i].Value.ToString(), out Received);
                        TotOsQty = TotOsQty + Received;
                    }

                    if (dg[28, i].Value != null)
                    {
                        double.TryParse(dg[28, i].Value.ToString(), out Expected);
                        TotFaint = TotFaint + Expected;
                    }

                    ExpFaint = Received - Expected;
                    dg[29, i].Value = ExpFaint;
                    TotAmt = TotAmt + ExpFaint;

                    if (dg[30, i].Value != null)
                    {
                        double.TryParse(dg[30, i].Value.ToString(), out Faint);
                        TotFaintAmt = TotFaintAmt + Faint;
                    }

                    Total = ExpFaint - Faint;
                    dg[35, i].Value = Total;
                    TotBillQty = TotBillQty + Total;

                    // The four cells the loop reads are restyled as bold black on pink on every
                    // call, while the computed columns 29 and 35 keep their style.
                    dg.Rows[i].Cells[26].Style.ForeColor = Color.Black;
                    dg.Rows[i].Cells[27].Style.ForeColor = Color.Black;
                    dg.Rows[i].Cells[28].Style.ForeColor = Color.Black;
                    dg.Rows[i].Cells[30].Style.ForeColor = Color.Black;

                    dg.Rows[i].Cells[26].Style.BackColor = Color.LightPink;
                    dg.Rows[i].Cells[27].Style.BackColor = Color.LightPink;
                    dg.Rows[i].Cells[28].Style.BackColor = Color.LightPink;
                    dg.Rows[i].Cells[30].Style.BackColor = Color.LightPink;

                    dg.Rows[i].Cells[26].Style.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                    dg.Rows[i].Cells[27].Style.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                    dg.Rows[i].Cells[28].Style.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                    dg.Rows[i].Cells[30].Style.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                }

                dg[26, dg.Rows.Count - 1].Value = TotRcpQty;
                dg[27, dg.Rows.Count - 1].Value = TotOsQty;
                dg[28, dg.Rows.Count - 1].Value = TotFaint;
                dg[29, dg.Rows.Count - 1].Value = TotAmt;
                dg[30, dg.Rows.Count - 1].Value = TotFaintAmt;
                dg[35, dg.Rows.Count - 1].Value = TotBillQty;
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Works like the method above, but column 30 receives the excess as a percent of received,
        /// and column 35 receives expected as a percent of the fold. The fold comes from column 8
        /// when that is positive and otherwise from the Fold argument. The column 35 total is the
        /// sum of the row percentages, not an average.
        /// </summary>
        public static void JobworkInGridCalculate_ForProcess(ref DataGridView dg, double Fold)
        {
            try
            {
                int i;
                double TotRcpQty, TotOsQty, TotFaint, TotAmt, TotFaintPer, Fold1;
                TotRcpQty = 0; TotOsQty = 0; TotFaint = 0; TotAmt = 0; TotFaintPer = 0; Fold1 = 0;

                for (i = 0; i < dg.Rows.Count - 2; i++)
                {
                    double Received, Faint, Actual, Percent, Expected, ExpFaint;

                    // Fold1 is reset for each row, so a fold from an earlier row never carries
                    // over.
                    Received = 0; Faint = 0; Actual = 0; Percent = 0; Expected = 0; ExpFaint = 0; Fold1 = 0;

                    if (dg[26, i].Value != null)
                    {
                        double.TryParse(dg[26, i].Value.ToString(), out Actual);
                        TotRcpQty = TotRcpQty + Actual;
                    }

                    if (dg[27, i].Value != null)
                    {
                        double.TryParse(dg[27, i].Value.ToString(), out Received);
                        TotOsQty = TotOsQty + Received;
                    }

                    if (dg[28, i].Value != null)
                    {
                        double.TryParse(dg[28, i].Value.ToString(), out Expected);
                        TotFaint = TotFaint + Expected;
                    }

                    // A row without a fold in column 8 falls back to the argument.
                    if (dg[8, i].Value != null)
                    {
                        double.TryParse(dg[8, i].Value.ToString(), out Fold1);
                    }

                    ExpFaint = Received - Expected;
                    dg[29, i].Value = ExpFaint;
                    TotAmt = TotAmt + ExpFaint;

                    // Example: received 200, expected 190 gives 5. Zero received leaves the
                    // percent at 0.
                    if (Received != 0) Percent = 100 * ExpFaint / Received;
                    Percent = Math.Round(Percent, 2);
                    dg[30, i].Value = Percent;

                    // A non-numeric, zero or negative column 8 also falls back to Fold. Example:
                    // expected 190 with fold 200 gives 95. If the fold used is 0, the double
                    // division does not throw but yields an infinity, or NaN when expected is 0,
                    // and Math.Round keeps either.
                    if (Fold1 > 0)
                        Faint = 100 * Expected / Fold1;
                    else
                        Faint = 100 * Expected / Fold;

                    Faint = Math.Round(Faint, 2);
                    dg[35, i].Value = Faint;
                    TotFaintPer = TotFaintPer + Faint;

                    // Only columns 27, 28 and 30 are restyled here, with no back colour; column 26
                    // is read but keeps its style.
                    dg.Rows[i].Cells[27].Style.ForeColor = Color.Black;
                    dg.Rows[i].Cells[28].Style.ForeColor = Color.Black;
                    dg.Rows[i].Cells[30].Style.ForeColor = Color.Black;

                    dg.Rows[i].Cells[27].Style.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                    dg.Rows[i].Cells[28].Style.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                    dg.Rows[i].Cells[30].Style.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                }

                // Only columns 27, 28, 29 and 35 of the totals row are written.
                dg[27, dg.Rows.Count - 1].Value = TotOsQty;
                dg[28, dg.Rows.Count - 1].Value = TotFaint;
                dg[29, dg.Rows.Count - 1].Value = TotAmt;
                dg[35, dg.Rows.Count - 1].Value = TotFaintPer;
            }
            catch (System.Exception ex)
            {
            }
        }
    }
}
