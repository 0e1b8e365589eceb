/*
 * Recalculates a purchase bill laid out in one DataGridView, with item rows at the top and a fixed
 * block of 33 summary rows at the bottom. Each item row marked "I" gets its line value, discount
 * and per-line CGST, SGST, IGST and other tax, and these are summed into the first summary row.
 * Charge rows in the summary block then get amounts from a base in column 5 and a rate or flat
 * figure in column 34, and five groups of five charge rows are folded into running subtotals. The
 * grand total is rounded to a whole amount unless settings say otherwise, and the computed totals
 * are written back into column 5 of the charge rows as their bases. Company INI settings choose
 * the TDS, bill round-off and TDS rounding behaviour.
 */
using ClassLibrary1;
using Microsoft.VisualBasic;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Weldano
{
    public partial class AmiGridView
    {
        /// <summary>
        /// Works in place on dg and returns nothing. Tax amounts are figured only when strGSTType
        /// is "Registered" or ReverseFlag is true, and an empty TDSRoundOffFlag means the flag is
        /// read from the INI instead.
        /// </summary>
        static void PurchaseGridCalculate_BefoteDisc_GSTOnce(ref DataGridView dg, string strGSTType, bool ReverseFlag, string TDSRoundOffFlag)
        {
            // Any exception inside, such as double.Parse on a non-numeric discount or rate cell,
            // or ToString on a null summary cell, is caught at the end and shown in a message box.
            // Cells written before the failure keep their new values, and the rest stay as they
            // were.
            try
            {
                int lastrow;
                double totvalue = 0;
                double totdiscription = 0;
                double totdiscription1 = 0;
                double totamt = 0;
                double totCGST = 0;
                double totSGST = 0;
                double totIGST = 0;
                double totTAX = 0;
                double totGrossAmt = 0;
                double totNetAmt = 0;
                double BillAmt = 0;
                double TotalBillAmt = 0;
                // Per-line working values, reset at the top of each item row so figures from one
                // row never carry into the next.
                double GrossAmt = 0, Qty1 = 0, Rate = 0, Discount = 0, CGST = 0, SGST = 0, IGST = 0, Tax = 0, NetAmt = 0, Qty2 = 0, Qty3 = 0, TotDiscount1 = 0, Div1 = 0, TDSCalAmt = 0, RountOffTDSCalAmt = 0, TDSTotCalAmt = 0;
                double CGSTRate = 0, SGSTRate = 0, IGSTRate = 0, TaxRate = 0;
                int rw = AmiGridView.BaleNo;
                string Round = INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
                string DiscountPer = null;
                double gn;
                double tds;
                string TDSCalculationFlag, BillAmtRoungOff, btCalculation;
                int grdrcnt = 1;
                // With TDSCalculationFlag "T", the T-01 base of a TDS row leaves out the other
                // charges of the first subtotal group. With BillAmtRoungOff "T", the grand total
                // stays at two decimals instead of a whole number. Both default to "F" when the
                // key is missing.
                TDSCalculationFlag = INIAccess.INIRead(CmpIniPath, "Common", "TDSCalculationFlag", "F");
                BillAmtRoungOff = INIAccess.INIRead(CmpIniPath, "Common", "BillAmtRoungOff", "F");
                btCalculation = "";
                // The caller's flag wins. Only an empty string falls back to the GSTTDSRoundOff
                // key, whose default "T" rounds TDS to a whole amount.
                if (TDSRoundOffFlag == "")
                {
                    TDSRoundOffFlag = INIAccess.INIRead(CmpIniPath, "Common", "GSTTDSRoundOff", "T");
                }
                // rw is 33 for all the layout arithmetic below. Item rows run from index 1 to
                // Count - 35, the totals row is Count - 33, and the last two rows, Count - 2 and
                // Count - 1, hold the round-off and the final amount.
                rw = 33;
                // Row 0 is never processed, and only rows whose column 10 is exactly "I" count as
                // items. Other rows in this range are skipped and add nothing to the totals.
                for (lastrow = 1; lastrow <= dg.Rows.Count - (rw + 2); lastrow++)
                {
                    if (dg.Rows[lastrow].Cells[10].Value != null)
                    {
                        if (dg.Rows[lastrow].Cells[10].Value.ToString() == "I")
                        {
                            GrossAmt = 0; Qty1 = 0; Rate = 0; Discount = 0; CGST = 0; SGST = 0; IGST = 0; Tax = 0; NetAmt = 0;
                            Qty2 = 0; Qty3 = 0; TotDiscount1 = 0; BillAmt = 0;
                            CGSTRate = 0; SGSTRate = 0; IGSTRate = 0; TaxRate = 0;
                            // A missing cell counts as 0, and TryParse also leaves 0 for text that
                            // is not a number, so these reads never throw.
                            if (dg[28, lastrow].Value != null)
                                double.TryParse(dg[28, lastrow].Value.ToString(), out Qty1);
                            else
                                double.TryParse("0.00", out Qty1);
                            if (dg[29, lastrow].Value != null)
                                double.TryParse(dg[29, lastrow].Value.ToString(), out Rate);
                            else
                                double.TryParse("0.00", out Rate);
                            // Column 31 holds a code, not a number; it is only compared below.
                            if (dg[31, lastrow].Value != null)
                                DiscountPer = dg[31, lastrow].Value.ToString();
                            else
                                DiscountPer = "";
                            if (dg[34, lastrow].Value != null)
                                double.TryParse(dg[34, lastrow].Value.ToString(), out Div1);
                            else
                                double.TryParse("0.00", out Div1);
                            // The old column 35 value is read but replaced below by the recomputed
                            // line value.
                            if (dg[35, lastrow].Value != null)
                                double.TryParse(dg[35, lastrow].Value.ToString(), out Qty2);
                            else
                                double.TryParse("0.00", out Qty2);
                            // Picks the quantity the value is based on. "M" and "K" use the rate
                            // column. "P" and any other code use column 28, as do an empty code
                            // and a missing cell.
                            if (DiscountPer == "P")
                                Qty3 = Qty1;
                            else if (DiscountPer == "M")
                                Qty3 = Rate;
                            else if (DiscountPer == "K")
                                Qty3 = Rate;
                            else
                                Qty3 = Qty1;
                            // Line value is the chosen quantity times column 34, rounded to 2
                            // places and written back to column 35. Example: code "P", column 28 =
                            // 10 and column 34 = 12.5 give 125.00.
                            Qty2 = Qty3 * Div1;
                            Qty2 = Math.Round(Qty2, 2, MidpointRounding.AwayFromZero);
                            dg[35, lastrow].Value = Qty2;
                            string Discountpercentagevalue;
                            Discountpercentagevalue = string.Empty;
                            // Column 40 sets the line discount in three forms: "10%" or a plain
                            // "10" means 10 percent of the line value, and "=50" means a flat 50.
                            // An empty cell leaves the discount at 0. Text that is still not a
                            // number once the sign is removed makes double.Parse throw, which ends
                            // the whole calculation in the catch.
                            if (dg.Rows[lastrow].Cells[40].Value != null && dg.Rows[lastrow].Cells[40].Value.ToString() != "")
                            {
                                Discountpercentagevalue = dg.Rows[lastrow].Cells[40].Value.ToString();
                            }
                            if (Discountpercentagevalue.Contains("%"))
                            {
                                string discountpercentamount = Discountpercentagevalue.ToString();
                                discountpercentamount = discountpercentamount.Replace("%", string.Empty);
                                if (discountpercentamount.Trim().Length > 0)
                                {
                                    Discount = double.Parse(discountpercentamount.ToString());
                                    // Example: a line value of 125 with "10%" gives a discount of
                                    // 12.5.
                                    TotDiscount1 = Qty2 * Discount / 100;
                                }
                            }
                            else if (Discountpercentagevalue.Contains("="))
                            {
                                string discountpercentamount = Discountpercentagevalue.ToString();
                                discountpercentamount = discountpercentamount.Replace("=", string.Empty);
                                if (discountpercentamount.Trim().Length > 0)
                                {
                                    TotDiscount1 = double.Parse(discountpercentamount.ToString());
                                }
                            }
                            else if (Discountpercentagevalue != "")
                            {
                                Discount = double.Parse(Discountpercentagevalue.ToString());
                                TotDiscount1 = Qty2 * Discount / 100;
                            }
                            // These three sums feed the totals row, and columns 28 and 29 also
                            // feed the last row.
                            totdiscription += Qty1;
                            totamt += Rate;
                            totvalue += Qty2;
                            // The discount is stored in column 42 and summed, but it never reduces
                            // GrossAmt. The taxes and the bill amount below are all figured on the
                            // full line value.
                            TotDiscount1 = Math.Round(TotDiscount1, 2, MidpointRounding.AwayFromZero);
                            dg[42, lastrow].Value = TotDiscount1;
                            GrossAmt = Qty2;
                            dg[45, lastrow].Value = GrossAmt;
                            // An empty rate cell leaves the rate at 0, and a non-numeric one
                            // throws.
                            if (dg[46, lastrow].Value != null && dg.Rows[lastrow].Cells[46].Value.ToString() != "")
                            {
                                CGSTRate = double.Parse(dg[46, lastrow].Value.ToString());
                            }
                            // Tax amounts are set only for "Registered" or reverse-charge bills.
                            // In any other case CGST, SGST, IGST and the other tax stay 0 for the
                            // line, and their cells are set to 0.
                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                // A non-zero amount already in column 47 is kept as it stands.
                                // Only an empty or zero cell is recalculated from the rate. The
                                // cell is then read back, so a kept amount is what goes into the
                                // totals.
                                if (dg[47, lastrow].Value != null && dg.Rows[lastrow].Cells[47].Value.ToString() != "")
                                {
                                    if (Convert.ToDouble(dg[47, lastrow].Value) == 0)
                                    {
                                        // Example: a gross of 1000 at a CGST rate of 9 gives
                                        // 90.00.
                                        CGST = GrossAmt * CGSTRate / 100;
                                        CGST = Math.Round(CGST, 2, MidpointRounding.AwayFromZero);
                                        dg[47, lastrow].Value = CGST;
                                    }
                                }
                                else
                                {
                                    CGST = GrossAmt * CGSTRate / 100;
                                    CGST = Math.Round(CGST, 2, MidpointRounding.AwayFromZero);
                                    dg[47, lastrow].Value = CGST;
                                }
                                CGST = Convert.ToDouble(dg[47, lastrow].Value);

                            }
                            else
                            {
                                // CGST is still 0 from the row reset, so this clears any amount
                                // left in the cell.
                                dg[47, lastrow].Value = CGST;
                            }
                            if (dg[48, lastrow].Value != null && dg.Rows[lastrow].Cells[48].Value.ToString() != "")
                            {
                                SGSTRate = double.Parse(dg[48, lastrow].Value.ToString());
                            }
                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                if (dg[49, lastrow].Value != null && dg.Rows[lastrow].Cells[49].Value.ToString() != "")
                                {
                                    if (Convert.ToDouble(dg[49, lastrow].Value) == 0)
                                    {
                                        SGST = GrossAmt * SGSTRate / 100;
                                        SGST = Math.Round(SGST, 2, MidpointRounding.AwayFromZero);
                                        dg[49, lastrow].Value = SGST.ToString();
                                    }
                                }
                                else
                                {
                                    SGST = GrossAmt * SGSTRate / 100;
                                    SGST = Math.Round(SGST, 2, MidpointRounding.AwayFromZero);
                                    dg[49, lastrow].Value = SGST.ToString();
                                }
                                SGST = Convert.ToDouble(dg[49, lastrow].Value);
                            }
                            else
                            {
                                dg[49, lastrow].Value = SGST.ToString();
                            }
                            // IGST uses rate column 50 and amount column 51 under the same rule.
                            if (dg[50, lastrow].Value != null && dg.Rows[lastrow].Cells[50].Value.ToString() != "")
                            {
                                IGSTRate = double.Parse(dg[50, lastrow].Value.ToString());
                            }
                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                if (dg[51, lastrow].Value != null && dg.Rows[lastrow].Cells[51].Value.ToString() != "")
                                {
                                    if (Convert.ToDouble(dg[51, lastrow].Value) == 0)
                                    {
                                        IGST = GrossAmt * IGSTRate / 100;
                                        IGST = Math.Round(IGST, 2, MidpointRounding.AwayFromZero);
                                        dg[51, lastrow].Value = IGST;
                                    }
                                }
                                else
                                {
                                    IGST = GrossAmt * IGSTRate / 100;
                                    IGST = Math.Round(IGST, 2, MidpointRounding.AwayFromZero);
                                    dg[51, lastrow].Value = IGST;
                                }
                                IGST = Convert.ToDouble(dg[51, lastrow].Value);
                            }
                            else
                            {
                                dg[51, lastrow].Value = IGST;
                            }
                            // The other tax uses rate column 53 and amount column 54 under the
                            // same rule.
                            if (dg[53, lastrow].Value != null && dg.Rows[lastrow].Cells[53].Value.ToString() != "")
                            {
                                TaxRate = double.Parse(dg[53, lastrow].Value.ToString());
                            }
                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                if (dg[54, lastrow].Value != null && dg.Rows[lastrow].Cells[54].Value.ToString() != "")
                                {
                                    if (Convert.ToDouble(dg[54, lastrow].Value) == 0)
                                    {
                                        Tax = GrossAmt * TaxRate / 100;
                                        Tax = Math.Round(Tax, 2, MidpointRounding.AwayFromZero);
                                        dg[54, lastrow].Value = Tax;
                                    }
                                }
                                else
                                {
                                    Tax = GrossAmt * TaxRate / 100;
                                    Tax = Math.Round(Tax, 2, MidpointRounding.AwayFromZero);
                                    dg[54, lastrow].Value = Tax;
                                }
                                Tax = Convert.ToDouble(dg[54, lastrow].Value);
                            }
                            else
                            {
                                dg[54, lastrow].Value = Tax;
                            }
                            // Example: a gross of 1000 with CGST 90, SGST 90 and no IGST or other
                            // tax gives a line tax of 180 in column 52 and a bill amount of 1180
                            // in column 55.
                            NetAmt = CGST + SGST + IGST + Tax;
                            dg[52, lastrow].Value = NetAmt;
                            BillAmt = GrossAmt + NetAmt;
                            dg[55, lastrow].Value = BillAmt;
                            totCGST += CGST;
                            totSGST += SGST;
                            totIGST += IGST;
                            totTAX += Tax;
                            totdiscription1 += TotDiscount1;
                            totGrossAmt += GrossAmt;
                            totNetAmt += NetAmt;
                            TotalBillAmt += BillAmt;
                        }
                    }
                }
                // The first row of the summary block gets the item totals and is shaded light
                // pink.
                dg[28, dg.Rows.Count - rw].Value = totdiscription;
                dg[29, dg.Rows.Count - rw].Value = totamt;
                dg[35, dg.Rows.Count - rw].Value = totvalue;
                dg[42, dg.Rows.Count - rw].Value = totdiscription1;
                dg[45, dg.Rows.Count - rw].Value = totGrossAmt;
                dg[47, dg.Rows.Count - rw].Value = totCGST;
                dg[49, dg.Rows.Count - rw].Value = totSGST;
                dg[51, dg.Rows.Count - rw].Value = totIGST;
                dg[52, dg.Rows.Count - rw].Value = totNetAmt;
                dg[54, dg.Rows.Count - rw].Value = totTAX;
                dg[55, dg.Rows.Count - rw].Value = TotalBillAmt;
                dg.Rows[dg.Rows.Count - rw].DefaultCellStyle.BackColor = Color.LightPink;
                // Each summary-block row whose column 10 starts with "C" or "TX" is a charge row,
                // and its amount in column 55 is rebuilt from the base in column 5 and the figure
                // in column 34. A column 10 value that is empty, or is one character other than
                // "C", makes Substring throw and ends the calculation.
                for (grdrcnt = dg.Rows.Count - rw; grdrcnt <= dg.Rows.Count - 1; grdrcnt++)
                {
                    if (dg.Rows[grdrcnt].Cells[10].Value != null)
                    {
                        if (dg.Rows[grdrcnt].Cells[10].Value.ToString().Substring(0, 1) == "C" || dg.Rows[grdrcnt].Cells[10].Value.ToString().Substring(0, 2) == "TX")
                        {
                            double Totval, BillDsc, BillDscrno;
                            Totval = 0;
                            BillDsc = 0;
                            string DiscountperD;
                            // Column 2 gives the row's default calculation mode and must not be
                            // null. It is used when column 34 has no trailing sign.
                            btCalculation = dg[2, grdrcnt].Value.ToString();
                            DiscountperD = btCalculation;
                            // Column 5 is read before the last loop of this method writes the new
                            // bases into it. A charge here is therefore figured on the base
                            // already in the cell before this call.
                            if (dg[5, grdrcnt].Value != null)
                            {
                                if (dg[5, grdrcnt].Value.ToString().Length > 0)
                                    double.TryParse(dg[5, grdrcnt].Value.ToString(), out Totval);
                                else
                                    Totval = 0;
                            }
                            // A trailing "*", "x", "X", "=" or "%" in column 34 sets the mode, and
                            // the number before it is the figure. So "2%" is 2 percent, "150=" is
                            // a flat 150, and "1.5x" multiplies the base. Without such a sign, the
                            // whole text is the figure and column 2 gives the mode. A null column
                            // 34 leaves the figure at 0.
                            if (dg[34, grdrcnt].Value != null)
                            {
                                string UOMValue = dg[34, grdrcnt].Value.ToString();
                                string UOMSymbol = null;
                                if (UOMValue.Length > 1)
                                {
                                    UOMSymbol = UOMValue.Substring(UOMValue.Length - 1, 1);
                                    if (UOMSymbol == "*" || UOMSymbol == "x" || UOMSymbol == "X" || UOMSymbol == "=" || UOMSymbol == "%")
                                    {
                                        double.TryParse(UOMValue.Substring(0, UOMValue.Length - 1), out BillDsc);
                                        DiscountperD = UOMSymbol;
                                    }
                                    else
                                    {
                                        double.TryParse(UOMValue, out BillDsc);
                                        UOMSymbol = "#";
                                        DiscountperD = btCalculation;
                                    }
                                }
                                else if (UOMValue.Length == 1)
                                {
                                    double.TryParse(UOMValue, out BillDsc);
                                    DiscountperD = btCalculation;
                                }
                                else
                                {
                                    BillDsc = 0;
                                    DiscountperD = btCalculation;
                                }
                            }
                            // Example: a base of 1180 with "2%" gives 23.6, and with "150=" gives
                            // 150. A figure of 0, or any mode not listed, gives 0.
                            if (BillDsc == 0)
                                BillDscrno = 0;
                            else if (DiscountperD == "*" || DiscountperD == "x" || DiscountperD == "X")
                                BillDscrno = Totval * BillDsc;
                            else if (DiscountperD == "%")
                                BillDscrno = Totval * BillDsc / 100;
                            else if (DiscountperD == "=")
                                BillDscrno = BillDsc;
                            else
                                BillDscrno = 0;

                            if (dg[3, grdrcnt].Value != null)
                            {
                                // Only a row whose column 3 reads "TDS", in any case, gets the
                                // TDSRoundOffFlag rounding. Every other charge is rounded to 2
                                // places.
                                if (Strings.UCase(dg[3, grdrcnt].Value.ToString()) == "TDS")
                                {
                                    string valuetxt = "";

                                    // "T" must match exactly, while "H" and "L" match in any case,
                                    // and any other flag rounds to 2 places. Example with 23.6:
                                    // "T" gives 24, "H" gives 24 and "L" gives 23.
                                    if (TDSRoundOffFlag == "T")
                                        BillDscrno = Math.Round(BillDscrno, MidpointRounding.AwayFromZero);
                                    else if (Strings.UCase(TDSRoundOffFlag) == "H")
                                    {
                                        // Rounding up works on the number's text: everything from
                                        // the decimal point on is cut off and 1 is added. A whole
                                        // value such as 23 has no point in its text and stays 23,
                                        // so only fractional amounts move up.
                                        valuetxt = BillDscrno.ToString();
                                        if (valuetxt.Contains("."))
                                        {
                                            valuetxt = valuetxt.Substring(0, valuetxt.IndexOf("."));
                                            BillDscrno = Convert.ToDouble(valuetxt.ToString());
                                            BillDscrno = BillDscrno + 1;
                                        }
                                    }
                                    else if (Strings.UCase(TDSRoundOffFlag) == "L")
                                    {
                                        // Cuts the fraction off the text, so 23.6 becomes 23.
                                        valuetxt = BillDscrno.ToString();
                                        if (valuetxt.Contains("."))
                                        {
                                            valuetxt = valuetxt.Substring(0, valuetxt.IndexOf("."));
                                            BillDscrno = Convert.ToDouble(valuetxt.ToString());
                                        }
                                    }
                                    else
                                        BillDscrno = Math.Round(BillDscrno, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                    BillDscrno = Math.Round(BillDscrno, 2, MidpointRounding.AwayFromZero);
                            }
                            else
                                BillDscrno = Math.Round(BillDscrno, 2, MidpointRounding.AwayFromZero);
                            // Stored as text; the subtotal loops below parse it back.
                            dg[55, grdrcnt].Value = BillDscrno.ToString();
                        }
                    }
                }
                // The five charge groups chain together. Each starts from the previous group's
                // subtotal, adds rows marked "+" in column 31, subtracts rows marked "-" and
                // ignores any other mark. It then writes its rounded subtotal to the row right
                // after the group. Every row in these groups needs non-null columns 55 and 31,
                // plus column 3 in the first group, or ToString throws.
                double totalsubcladd;
                totalsubcladd = TotalBillAmt;
                tds = 0;
                // First group: rows Count - 32 to Count - 28, with the subtotal in row Count - 27.
                // Example: a bill total of 1180 with charges of +50 and -23.6 gives 1206.40.
                for (grdrcnt = dg.Rows.Count - rw + 1; grdrcnt <= dg.Rows.Count - rw + 5; grdrcnt++)
                {
                    gn = 0; double.TryParse(dg[55, grdrcnt].Value.ToString(), out gn);
                    // With TDSCalculationFlag "T", tds sums the column 55 amounts of this group's
                    // non-TDS rows whatever their sign, using double.Parse, so a non-numeric
                    // amount here throws. At the end, that sum is taken off the T-01 base of TDS
                    // rows.
                    if (TDSCalculationFlag == "T")
                    {
                        if (Strings.UCase(dg[3, grdrcnt].Value.ToString()) != "TDS")
                        {
                            tds += double.Parse(dg[55, grdrcnt].Value.ToString());
                        }
                    }
                    if (dg[31, grdrcnt].Value.ToString() == "+")
                        totalsubcladd += gn;
                    else if (dg[31, grdrcnt].Value.ToString() == "-")
                        totalsubcladd -= gn;
                }
                totalsubcladd = Math.Round(totalsubcladd, 2, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - rw + 6].Value = totalsubcladd;

                double totalsubclnadd5 = totalsubcladd;
                // Second group: rows Count - 26 to Count - 22, with the subtotal in row Count -
                // 21.
                for (grdrcnt = dg.Rows.Count - rw + 7; grdrcnt <= dg.Rows.Count - rw + 11; grdrcnt++)
                {
                    gn = 0; double.TryParse(dg[55, grdrcnt].Value.ToString(), out gn);
                    if (dg[31, grdrcnt].Value.ToString() == "+")
                        totalsubclnadd5 += gn;
                    else if (dg[31, grdrcnt].Value.ToString() == "-")
                        totalsubclnadd5 -= gn;
                }
                totalsubclnadd5 = Math.Round(totalsubclnadd5, 2, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - rw + 12].Value = totalsubclnadd5;

                double totalsubclnadd10 = totalsubclnadd5;
                // Third group: rows Count - 20 to Count - 16, with the subtotal in row Count - 15.
                for (grdrcnt = dg.Rows.Count - rw + 13; grdrcnt <= dg.Rows.Count - rw + 17; grdrcnt++)
                {
                    gn = 0; double.TryParse(dg[55, grdrcnt].Value.ToString(), out gn);
                    if (dg[31, grdrcnt].Value.ToString() == "+")
                        totalsubclnadd10 += gn;
                    else if (dg[31, grdrcnt].Value.ToString() == "-")
                        totalsubclnadd10 -= gn;
                }
                totalsubclnadd10 = Math.Round(totalsubclnadd10, 2, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - rw + 18].Value = totalsubclnadd10;

                double totalsubclnadd15 = totalsubclnadd10;
                // Fourth group: rows Count - 14 to Count - 10, with the subtotal in row Count - 9.
                for (grdrcnt = dg.Rows.Count - rw + 19; grdrcnt <= dg.Rows.Count - rw + 23; grdrcnt++)
                {
                    gn = 0; double.TryParse(dg[55, grdrcnt].Value.ToString(), out gn);
                    if (dg[31, grdrcnt].Value.ToString() == "+")
                        totalsubclnadd15 += gn;
                    else if (dg[31, grdrcnt].Value.ToString() == "-")
                        totalsubclnadd15 -= gn;
                }
                totalsubclnadd15 = Math.Round(totalsubclnadd15, 2, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - rw + 24].Value = totalsubclnadd15;

                double totalsubclnadd20 = totalsubclnadd15;
                // Fifth group: rows Count - 8 to Count - 4, with the subtotal in row Count - 3.
                // The final rounding works on this amount.
                for (grdrcnt = dg.Rows.Count - rw + 25; grdrcnt <= dg.Rows.Count - rw + 29; grdrcnt++)
                {
                    gn = 0; double.TryParse(dg[55, grdrcnt].Value.ToString(), out gn);
                    if (dg[31, grdrcnt].Value.ToString() == "+")
                        totalsubclnadd20 += gn;
                    else if (dg[31, grdrcnt].Value.ToString() == "-")
                        totalsubclnadd20 -= gn;
                }
                totalsubclnadd20 = Math.Round(totalsubclnadd20, 2, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - rw + 30].Value = totalsubclnadd20;
                gn = 0;
                // With BillAmtRoungOff "T", the final amount stays at 2 places and the round-off
                // difference stays 0. Otherwise the total is rounded to a whole number and the
                // difference is kept: 1206.40 gives 1206 with a difference of -0.40, and 1206.50
                // gives 1207 with 0.50.
                if (BillAmtRoungOff == "T")
                {
                    RountOffTDSCalAmt = Math.Round(totalsubclnadd20, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    RountOffTDSCalAmt = Math.Round(totalsubclnadd20, 0, MidpointRounding.AwayFromZero);
                    TDSCalAmt = Math.Round((RountOffTDSCalAmt - totalsubclnadd20), 2, MidpointRounding.AwayFromZero);
                }
                // Each column whose default fore colour is DarkBlue, apart from the last column,
                // gets the sum of its item-row values written in the last row. A non-numeric value
                // in such a column throws.
                for (int findex = 0; findex < dg.Columns.Count - 1; findex++)
                {
                    if (dg.Columns[findex].DefaultCellStyle.ForeColor == Color.DarkBlue)
                    {
                        TDSTotCalAmt = 0;
                        for (lastrow = 1; lastrow <= dg.Rows.Count - (rw + 2); lastrow++)
                        {
                            if (dg.Rows[lastrow].Cells[10].Value != null)
                            {

                                if (dg.Rows[lastrow].Cells[10].Value.ToString() == "I")
                                {
                                    if (dg[findex, lastrow].Value != null && dg.Rows[lastrow].Cells[findex].Value.ToString() != "")
                                    {
                                        TDSTotCalAmt = TDSTotCalAmt + Convert.ToDouble(dg[findex, lastrow].Value.ToString());
                                    }
                                }
                            }
                        }
                        dg[findex, dg.Rows.Count - rw + 32].Value = TDSTotCalAmt;
                    }
                }
                // These are written after the DarkBlue sums, so these two cells hold the item
                // totals even if their columns are DarkBlue.
                dg[28, dg.Rows.Count - rw + 32].Value = totdiscription;
                dg[29, dg.Rows.Count - rw + 32].Value = totamt;
                // Column 0 of row Count - 2 acts as a switch. False cancels the round-off, leaving
                // a difference of 0 and the unrounded total; true, empty or null keeps the
                // rounding. Text that is not a boolean makes Convert.ToBoolean throw.
                if (dg[0, dg.Rows.Count - rw + 31].Value != null && dg.Rows[dg.Rows.Count - rw + 31].Cells[0].Value.ToString() != "")
                {
                    if (Convert.ToBoolean(dg[0, dg.Rows.Count - rw + 31].Value) == true)
                    {
                    }
                    else
                    {
                        TDSCalAmt = 0;
                        RountOffTDSCalAmt = totalsubclnadd20;
                    }
                }
                // The round-off difference goes in row Count - 2 and the final amount in the last
                // row.
                dg[55, dg.Rows.Count - rw + 31].Value = TDSCalAmt;
                dg[55, dg.Rows.Count - rw + 32].Value = RountOffTDSCalAmt;
                // Writes the new bases into column 5 of the charge rows according to their column
                // 1 code. Charges computed earlier in this run used the old bases. Column 1 must
                // be non-null on every charge row.
                for (grdrcnt = dg.Rows.Count - rw; grdrcnt <= dg.Rows.Count - 1; grdrcnt++)
                {
                    if (dg.Rows[grdrcnt].Cells[10].Value != null && (dg.Rows[grdrcnt].Cells[10].Value.ToString().Substring(0, 1) == "C" || dg.Rows[grdrcnt].Cells[10].Value.ToString().Substring(0, 2) == "TX"))
                    {
                        switch (dg.Rows[grdrcnt].Cells[1].Value.ToString())
                        {
                            // T-00 takes the total gross value before tax as its base.
                            case "T-00":
                                dg[5, grdrcnt].Value = totGrossAmt;
                                break;
                            // T-01 takes the item bill total as its base. For a TDS row with
                            // TDSCalculationFlag "T", the first group's non-TDS charges are taken
                            // off, so 1180 less a 50 charge gives a base of 1130.
                            case "T-01":
                                if (TDSCalculationFlag == "T")
                                {
                                    if (Strings.UCase(dg[3, grdrcnt].Value.ToString()) == "TDS")
                                    {
                                        dg[5, grdrcnt].Value = TotalBillAmt - tds;
                                    }
                                    else
                                    {
                                        dg[5, grdrcnt].Value = TotalBillAmt;
                                    }
                                }
                                else
                                {
                                    dg[5, grdrcnt].Value = TotalBillAmt;
                                }
                                break;
                            // T-02 to T-05 take the subtotals of groups one to four. No code maps
                            // to the fifth group's subtotal, and rows with other codes keep their
                            // column 5.
                            case "T-02":
                                dg[5, grdrcnt].Value = totalsubcladd;
                                break;
                            case "T-03":
                                dg[5, grdrcnt].Value = totalsubclnadd5;
                                break;
                            case "T-04":
                                dg[5, grdrcnt].Value = totalsubclnadd10;
                                break;
                            case "T-05":
                                dg[5, grdrcnt].Value = totalsubclnadd15;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception's message is shown. It is not rethrown, so the caller cannot
                // tell that the calculation stopped early.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
