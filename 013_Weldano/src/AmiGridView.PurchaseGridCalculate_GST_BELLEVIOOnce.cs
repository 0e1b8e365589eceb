/*
 * Recomputes a purchase bill held in a DataGridView, where each item row gets its charges,
 * discount, taxable amount, four tax amounts and line total, and then the footer block below the
 * items is refilled. The footer is worked from the top down: a totals row, then five groups of
 * five adjustment rows, each group closed by a running subtotal, then a round-off row and a final
 * row holding column sums and the payable amount. Decimal places, TDS rounding and bill round-off
 * are read from the company INI file on each call. Footer charge rows take their base from column
 * 5, and the last step writes column 5 on rows coded T-00 to T-05, so those rows use the bases
 * left by the earlier call.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using ExpandableGridView;
using Microsoft.VisualBasic;

namespace Weldano
{
    public partial class AmiGridView
    {
        /// <summary>
        /// Recalculates every item row and the 33-row footer block in place; the footer must sit at
        /// the bottom in fixed order, because every footer cell is found as an offset from
        /// dg.Rows.Count. Any exception is shown in a message box, and a failure part way through
        /// leaves the grid half updated.
        /// </summary>
        static void PurchaseGridCalculate_GST_BELLEVIOOnce(ref DataGridView dg, string strGSTType, bool ReverseFlag, string TDSRoundOffFlag)
        {
            try
            {
                // Running sums over the item rows; after the item loop each one goes to the totals
                // row at offset 0, in the same column as the values it adds up.
                double TDSamt = 0;
                double TItemFigAmt = 0;
                double TTaxedAmt = 0;
                double TIgstAmt = 0;
                double TCGstAmt = 0;
                double TSGstAmt = 0;
                double TCommAmt = 0;
                double TSundryAmt = 0;
                double TTotalAmt = 0;
                double TTotalTaxAmt = 0;
                double TTotalBillAmt = 0;
                int doubleint;
                double TRoundOff = 0;
                double GSum = 0;
                // Example with 50 rows: items are rows 1 to 15, row 16 is skipped, the totals row
                // is 17 and the final row is 49. Every footer cell is addressed as Count - 33 + k,
                // with k from 0 to 32.
                int TOffSet = 33;
                string RoundOff = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
                // An empty flag argument means the INI setting is used, which defaults to "T"
                // (round TDS to whole units); any other value passed in is used as given.
                if (TDSRoundOffFlag == "")
                {
                    TDSRoundOffFlag = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "GSTTDSRoundOff", "T");
                }
                // A "T" here turns on the TBillAmt1 sum of non-TDS rows in the first adjustment
                // group, which then lowers the T-01 base of a TDS row at the end.
                string TDsFlag = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "TDSCalculationFlag", "F");
                // A "T" keeps the payable amount at doubleint decimals; any other value rounds it
                // to a whole number and puts the difference in the round-off row.
                string BillRoundOff = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "BillAmtRoungOff", "F");
                doubleint = 2;
                // Sets the decimal places for every Math.Round that uses doubleint. int.Parse
                // throws on a non-numeric setting, which ends the call in the catch block before
                // any cell is changed.
                doubleint = int.Parse(ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "purrnddigit", "2"));
                Int64 lbs = Int64.Parse(ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Global", "GSTChargesGroup", "0"));
                string ChgType = "";
                // Row 0 and the row just above the footer (Count - 34) are never treated as items,
                // and only rows whose column 10 reads exactly "I" are computed.
                for (int RowNo = 1; RowNo <= dg.Rows.Count - (TOffSet + 2); RowNo++)
                {
                    if (dg[10, RowNo].Value != null)
                    {
                        if (dg[10, RowNo].Value.ToString() == "I")
                        {
                            double IgstAmt = 0;
                            double CGstAmt = 0;
                            double SGstAmt = 0;
                            double amt = 0;
                            double rate = 0;
                            double comm = 0;
                            double SundryAmt = 0;
                            double Tot = 0;
                            double TotBillAmt = 0;
                            double Taxed = 0;
                            double ChgQty = 0;

                            double calpack = 0;
                            // A null cell counts as 0, and so does text that cannot be parsed,
                            // since TryParse sets its output to 0 on failure.
                            if (dg[28, RowNo].Value != null)
                                double.TryParse(dg[28, RowNo].Value.ToString(), out calpack);
                            else
                                double.TryParse("0.00", out calpack);

                            double qty = 0;
                            // Column 9 is used only for the MRP case of the sundry tax below.
                            if (dg[9, RowNo].Value != null && dg[9, RowNo].Value.ToString() != "")
                                double.TryParse(dg[9, RowNo].Value.ToString(), out qty);
                            else
                                double.TryParse("0.00", out qty);

                            // Column 29 is the quantity behind "M" and "K" charges and is added
                            // into TDSamt.
                            double lds = 0;
                            if (dg[29, RowNo].Value != null)
                                double.TryParse(dg[29, RowNo].Value.ToString(), out lds);
                            else
                                double.TryParse("0.00", out lds);

                            if (dg[31, RowNo].Value != null)
                                ChgType = dg[31, RowNo].Value.ToString();
                            else
                                ChgType = "";

                            // Column 34 is the unit price that multiplies the charge quantity.
                            double eprice = 0;
                            if (dg[34, RowNo].Value != null)
                                double.TryParse(dg[34, RowNo].Value.ToString(), out eprice);
                            else
                                double.TryParse("0.00", out eprice);

                            // The value read here is replaced at once by ChgQty * eprice, so
                            // column 35 is always an output for item rows.
                            double Charges = 0;
                            if (dg[35, RowNo].Value != null)
                                double.TryParse(dg[35, RowNo].Value.ToString(), out Charges);
                            else
                                double.TryParse("0.00", out Charges);

                            // The charge quantity comes from column 29 for per-weight types "M"
                            // and "K". Every other type, including "P" and blank, uses column 28,
                            // as does a row with a null column 31.
                            if (ChgType == "P")
                                ChgQty = calpack;
                            else if (ChgType == "M")
                                ChgQty = lds;
                            else if (ChgType == "K")
                                ChgQty = lds;
                            else
                                ChgQty = calpack;

                            // Example: ChgType "K", lds 12.5 and eprice 40 give Charges of 500,
                            // which is written back to column 35.
                            Charges = ChgQty * eprice;
                            Charges = Math.Round(Charges, doubleint, MidpointRounding.AwayFromZero);
                            dg[35, RowNo].Value = Charges;

                            string tCharge = "";
                            // tCharge stays empty when column 40 is null or blank, which leaves
                            // rate at 0.
                            if (dg[40, RowNo].Value != null && dg[40, RowNo].Value.ToString() != "")
                            {
                                tCharge = dg[40, RowNo].Value.ToString();
                            }

                            // The discount text in column 40 may be "n%" for a percentage of the
                            // charges, "=n" for a fixed amount, or a bare number, which also
                            // counts as a percentage.
                            if (tCharge.Contains("%"))
                            {
                                string t = tCharge.ToString();
                                t = t.Replace("%", string.Empty);
                                if (t.Trim().Length > 0)
                                {
                                    // Example: Charges of 500 and "10%" give comm 10 and rate 50.
                                    // double.Parse throws on text such as "10a%", which stops the
                                    // whole calculation in the catch block.
                                    comm = double.Parse(t.ToString());
                                    rate = (Charges * comm) / 100;
                                }
                            }
                            else if (tCharge.Contains("="))
                            {
                                string t = tCharge.ToString();
                                t = t.Replace("=", string.Empty);
                                if (t.Trim().Length > 0)
                                {
                                    // Example: "=25" gives a flat rate of 25 whatever Charges is,
                                    // and comm stays 0.
                                    rate = double.Parse(t.ToString());
                                }
                            }
                            else if (tCharge != "")
                            {
                                // Example: a bare "5" with Charges of 500 gives rate 25.
                                comm = double.Parse(tCharge.ToString());
                                rate = (Charges * comm) / 100;
                            }

                            // These two add the raw column 28 and 29 quantities of every item row,
                            // not money amounts.
                            TItemFigAmt = TItemFigAmt + calpack;
                            TDSamt = TDSamt + lds;

                            // TCommAmt adds the gross Charges before the discount and ends up in
                            // column 35 of the totals row.
                            TCommAmt = TCommAmt + Charges;
                            // rate is rounded before amt is taken, so column 45 equals column 35
                            // minus column 42 at the stored precision.
                            rate = Math.Round(rate, doubleint, MidpointRounding.AwayFromZero);
                            dg[42, RowNo].Value = rate;

                            // Example: Charges 500 less rate 50 gives a taxable amt of 450.
                            amt = Charges - rate;

                            dg[45, RowNo].Value = amt;

                            double iRate = 0;
                            // Column 46 is the IGST percentage; a blank cell means 0.
                            if (dg[46, RowNo].Value != null && dg[46, RowNo].Value.ToString() != "")
                            {
                                iRate = double.Parse(dg[46, RowNo].Value.ToString());
                            }

                            // Tax is worked out only for registered parties or reverse charge.
                            // Otherwise every tax amount stays 0 even when rates are set, and the
                            // tax cells are set to 0 as well.
                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                // A non-empty, nonzero column 47 is kept as entered, and only a
                                // blank or zero cell is recomputed from amt and iRate. Example:
                                // amt 450 and iRate 18 give 81.
                                if (dg[47, RowNo].Value != null && dg[47, RowNo].Value.ToString() != "")
                                {
                                    if (Convert.ToDouble(dg[47, RowNo].Value) == 0)
                                    {
                                        IgstAmt = (amt * iRate) / 100;
                                        IgstAmt = Math.Round(IgstAmt, doubleint, MidpointRounding.AwayFromZero);
                                        dg[47, RowNo].Value = IgstAmt;
                                    }
                                }
                                else
                                {
                                    IgstAmt = (amt * iRate) / 100;
                                    IgstAmt = Math.Round(IgstAmt, doubleint, MidpointRounding.AwayFromZero);
                                    dg[47, RowNo].Value = IgstAmt;
                                }
                                // Reading the cell back means a kept, hand-entered amount flows
                                // into the totals rounded to doubleint places, while the cell
                                // itself keeps what was typed.
                                IgstAmt = Convert.ToDouble(dg[47, RowNo].Value);
                                IgstAmt = Math.Round(IgstAmt, doubleint, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                // IgstAmt is still 0 here, so any IGST entered on the row is
                                // overwritten with 0.
                                dg[47, RowNo].Value = IgstAmt;
                            }

                            double iRate1 = 0;
                            // Column 48 is the CGST percentage and column 49 the amount; they
                            // follow the same keep-or-recompute rule as IGST.
                            if (dg[48, RowNo].Value != null && dg[48, RowNo].Value.ToString() != "")
                            {
                                iRate1 = double.Parse(dg[48, RowNo].Value.ToString());
                            }

                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                if (dg[49, RowNo].Value != null && dg[49, RowNo].Value.ToString() != "")
                                {
                                    if (Convert.ToDouble(dg[49, RowNo].Value) == 0)
                                    {
                                        CGstAmt = (amt * iRate1) / 100;
                                        CGstAmt = Math.Round(CGstAmt, doubleint, MidpointRounding.AwayFromZero);
                                        dg[49, RowNo].Value = CGstAmt.ToString();
                                    }
                                }
                                else
                                {
                                    CGstAmt = (amt * iRate1) / 100;
                                    CGstAmt = Math.Round(CGstAmt, doubleint, MidpointRounding.AwayFromZero);
                                    dg[49, RowNo].Value = CGstAmt.ToString();
                                }
                                CGstAmt = Convert.ToDouble(dg[49, RowNo].Value);
                                CGstAmt = Math.Round(CGstAmt, doubleint, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                // This writes the text "0", as CGstAmt is still 0 on this path.
                                dg[49, RowNo].Value = CGstAmt.ToString();
                            }

                            double iRate2 = 0;
                            // Column 50 is the SGST percentage and column 51 the amount, under the
                            // same rule.
                            if (dg[50, RowNo].Value != null && dg[50, RowNo].Value.ToString() != "")
                            {
                                iRate2 = double.Parse(dg[50, RowNo].Value.ToString());
                            }

                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                if (dg[51, RowNo].Value != null && dg[51, RowNo].Value.ToString() != "")
                                {
                                    if (Convert.ToDouble(dg[51, RowNo].Value) == 0)
                                    {
                                        SGstAmt = (amt * iRate2) / 100;
                                        SGstAmt = Math.Round(SGstAmt, doubleint, MidpointRounding.AwayFromZero);
                                        dg[51, RowNo].Value = SGstAmt;
                                    }
                                }
                                else
                                {
                                    SGstAmt = (amt * iRate2) / 100;
                                    SGstAmt = Math.Round(SGstAmt, doubleint, MidpointRounding.AwayFromZero);
                                    dg[51, RowNo].Value = SGstAmt;
                                }
                                SGstAmt = Convert.ToDouble(dg[51, RowNo].Value);
                                SGstAmt = Math.Round(SGstAmt, doubleint, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                // Clears any entered SGST to 0 for an unregistered, non-reverse
                                // bill.
                                dg[51, RowNo].Value = SGstAmt;
                            }

                            double iRate3 = 0;
                            // Column 53 is the sundry tax percentage and column 54 its amount.
                            if (dg[53, RowNo].Value != null && dg[53, RowNo].Value.ToString() != "")
                            {
                                iRate3 = double.Parse(dg[53, RowNo].Value.ToString());
                            }

                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                // The keep-or-recompute rule is the same as for IGST, except that
                                // a column 15 value of "MRP" taxes (ChgQty * qty) - rate instead
                                // of amt. Example: ChgQty 10, qty 12, rate 20 and iRate3 5 give
                                // Taxed 100 and SundryAmt 5.
                                if (dg[54, RowNo].Value != null && dg[54, RowNo].Value.ToString() != "")
                                {
                                    if (Convert.ToDouble(dg[54, RowNo].Value) == 0)
                                    {
                                        SundryAmt = (amt * iRate3) / 100;
                                        if (dg[15, RowNo].Value != null && dg[15, RowNo].Value.ToString() != "")
                                        {
                                            if (dg[15, RowNo].Value.ToString() == "MRP")
                                            {
                                                Taxed = (ChgQty * qty) - rate;
                                                SundryAmt = (Taxed * iRate3) / 100;
                                            }
                                        }
                                        SundryAmt = Math.Round(SundryAmt, doubleint, MidpointRounding.AwayFromZero);
                                        dg[54, RowNo].Value = SundryAmt;
                                    }
                                }
                                else
                                {
                                    // The same MRP switch as above, applied when column 54 is
                                    // blank.
                                    SundryAmt = (amt * iRate3) / 100;
                                    if (dg[15, RowNo].Value != null && dg[15, RowNo].Value.ToString() != "")
                                    {
                                        if (dg[15, RowNo].Value.ToString() == "MRP")
                                        {
                                            Taxed = (ChgQty * qty) - rate;
                                            SundryAmt = (Taxed * iRate3) / 100;
                                        }
                                    }
                                    SundryAmt = Math.Round(SundryAmt, doubleint, MidpointRounding.AwayFromZero);
                                    dg[54, RowNo].Value = SundryAmt;
                                }
                                SundryAmt = Convert.ToDouble(dg[54, RowNo].Value);
                                SundryAmt = Math.Round(SundryAmt, doubleint, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                dg[54, RowNo].Value = SundryAmt;
                            }

                            // Example: amt 450 with IGST 81 and no other tax gives a tax total of
                            // 81 in column 52 and a line total of 531 in column 55.
                            Tot = IgstAmt + CGstAmt + SGstAmt + SundryAmt;
                            dg[52, RowNo].Value = Tot;
                            TotBillAmt = amt + Tot;
                            dg[55, RowNo].Value = TotBillAmt;
                            // TTotalAmt adds the discount amounts, not the bill totals.
                            // TTotalBillAmt is the item grand total and seeds the first subtotal
                            // below.
                            TTotalAmt = TTotalAmt + rate;
                            TIgstAmt = TIgstAmt + IgstAmt;
                            TTaxedAmt = TTaxedAmt + amt;
                            TCGstAmt = TCGstAmt + CGstAmt;
                            TSGstAmt = TSGstAmt + SGstAmt;
                            TSundryAmt = TSundryAmt + SundryAmt;
                            TTotalTaxAmt = TTotalTaxAmt + Tot;
                            TTotalBillAmt = TTotalBillAmt + TotBillAmt;
                        }
                    }
                }
                dg[28, dg.Rows.Count - (TOffSet)].Value = TItemFigAmt;
                dg[29, dg.Rows.Count - (TOffSet)].Value = TDSamt;
                dg[35, dg.Rows.Count - (TOffSet)].Value = TCommAmt;
                dg[42, dg.Rows.Count - (TOffSet)].Value = TTotalAmt;
                dg[45, dg.Rows.Count - (TOffSet)].Value = TTaxedAmt;
                dg[47, dg.Rows.Count - (TOffSet)].Value = TIgstAmt;
                dg[49, dg.Rows.Count - (TOffSet)].Value = TCGstAmt;
                dg[51, dg.Rows.Count - (TOffSet)].Value = TSGstAmt;
                dg[52, dg.Rows.Count - (TOffSet)].Value = TTotalTaxAmt;
                dg[54, dg.Rows.Count - (TOffSet)].Value = TSundryAmt;
                dg[55, dg.Rows.Count - (TOffSet)].Value = TTotalBillAmt;
                // The colour marks the totals row and is set again on each call.
                dg.Rows[dg.Rows.Count - (TOffSet)].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                // First pass over the whole footer: each charge row, coded in column 10 as
                // starting with "C" or "TX", gets its amount in column 55 from a base in column 5
                // and a rate text in column 34.
                for (int RowNo = (int)(dg.Rows.Count - (TOffSet)); RowNo <= dg.Rows.Count - 1; RowNo++)
                {
                    if (dg[10, RowNo].Value != null && (dg[10, RowNo].Value.ToString().Substring(0, 1) == "C" || dg[10, RowNo].Value.ToString().Substring(0, 2) == "TX"))
                    {
                        double Chgvalue = 0;
                        double Chgpvalue = 0;
                        double TBillAmt = 0;
                        // Column 2 holds the default operator, used when the column 34 text has no
                        // operator suffix.
                        string _Ch1 = dg[2, RowNo].Value.ToString();
                        string Ch1 = _Ch1;
                        // A null or blank column 5 gives a base of 0.
                        if (dg[5, RowNo].Value != null)
                        {
                            if (dg[5, RowNo].Value.ToString().Length > 0)
                                double.TryParse(dg[5, RowNo].Value.ToString(), out TBillAmt);
                            else
                                TBillAmt = 0;
                        }


                        if (dg[34, RowNo].Value != null)
                        {
                            string t = dg[34, RowNo].Value.ToString();
                            string a = "#";
                            // A trailing *, x, X, = or % is split off as the operator and the rest
                            // is parsed as the number. With any other last character the whole
                            // text is parsed and column 2's operator applies. Example: "5%" gives
                            // 5 and "%", while "18" gives 18 with column 2's operator.
                            if (t.Length > 1)
                            {
                                a = t.Substring(t.Length - 1, 1);
                                if (a == "*" || a == "x" || a == "X" || a == "=" || a == "%")
                                {
                                    double.TryParse(t.Substring(0, t.Length - 1), out Chgpvalue);
                                    Ch1 = a;
                                }
                                else
                                {
                                    double.TryParse(t, out Chgpvalue);
                                    a = "#";
                                    Ch1 = _Ch1;
                                }
                            }
                            else if (t.Length == 1)
                            {
                                double.TryParse(t, out Chgpvalue);
                                Ch1 = _Ch1;
                            }
                            else
                            {
                                Chgpvalue = 0;
                                Ch1 = _Ch1;
                            }
                        }

                        // Example with a base of 1000: "5%" gives 50, "2x" gives 2000 and "=150"
                        // gives 150. A zero rate, or an operator other than these, leaves Chgvalue
                        // at 0.
                        if (Chgpvalue == 0)
                        {
                            Chgvalue = 0;
                        }
                        else if (Ch1 == "*" || Ch1 == "x" || Ch1 == "X")
                        {
                            Chgvalue = TBillAmt * Chgpvalue;
                        }
                        else if (Ch1 == "%")
                        {
                            Chgvalue = (TBillAmt * Chgpvalue) / 100;
                        }
                        else if (Ch1 == "=")
                        {
                            Chgvalue = Chgpvalue;
                        }

                        // A row whose column 3 reads TDS, in any case, is rounded by
                        // TDSRoundOffFlag; every other row rounds to doubleint places.
                        if (dg[3, RowNo].Value != null)
                        {
                            if (Strings.UCase(dg[3, RowNo].Value.ToString()) == "TDS")
                            {
                                string a = "";
                                // Only an exact "T" rounds to whole units, while "H" and "L" are
                                // matched in either case. Example: 12.5 gives 13.
                                if (TDSRoundOffFlag == "T")
                                {
                                    Chgvalue = Math.Round(Chgvalue, MidpointRounding.AwayFromZero);
                                }
                                else if (Strings.UCase(TDSRoundOffFlag) == "H")
                                {
                                    // "H" rounds up by cutting the text at the decimal point and
                                    // adding 1, so 12.3 gives 13, while 12 has no point and stays
                                    // 12.
                                    a = Chgvalue.ToString();
                                    if (a.Contains("."))
                                    {
                                        a = a.Substring(0, a.IndexOf("."));
                                        Chgvalue = Convert.ToDouble(a.ToString());
                                        Chgvalue = Chgvalue + 1;
                                    }
                                }
                                else if (Strings.UCase(TDSRoundOffFlag) == "L")
                                {
                                    // "L" truncates at the decimal point, so 12.7 gives 12.
                                    a = Chgvalue.ToString();

                                    if (a.Contains("."))
                                    {
                                        a = a.Substring(0, a.IndexOf("."));
                                        Chgvalue = Convert.ToDouble(a.ToString());
                                    }
                                }
                                else
                                {
                                    Chgvalue = Math.Round(Chgvalue, doubleint, MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                Chgvalue = Math.Round(Chgvalue, doubleint, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            Chgvalue = Math.Round(Chgvalue, doubleint, MidpointRounding.AwayFromZero);
                        }
                        // The amount is stored as text, and the subtotal loops parse it back.
                        dg[55, RowNo].Value = Chgvalue.ToString();
                    }
                }

                // Running subtotal chain: TTotal starts from the item grand total, and each of the
                // next five rows adds its column 55 when column 31 is "+" and subtracts it when it
                // is "-". Any other sign is skipped. Example: 10000 with +500 and -200 gives
                // 10300, written at offset 6.
                double TTotal = TTotalBillAmt;
                double TBillAmt1 = 0;
                for (int RowNo = (int)(dg.Rows.Count) - (TOffSet) + 1; RowNo <= dg.Rows.Count - (TOffSet) + 5; RowNo++)
                {
                    double TBillTAmt = 0;
                    // ToString is called on columns 55, 31 and 3 of every adjustment row, so a
                    // null cell throws and ends the call. An amount that cannot be parsed counts
                    // as 0 here.
                    double.TryParse(dg[55, RowNo].Value.ToString(), out TBillTAmt);

                    // TBillAmt1 adds column 55 of the non-TDS rows in this first group whatever
                    // their sign, through double.Parse, which throws on non-numeric text.
                    if (TDsFlag == "T")
                    {
                        if (Strings.UCase(dg[3, RowNo].Value.ToString()) != "TDS")
                        {
                            TBillAmt1 += double.Parse(dg[55, RowNo].Value.ToString());
                        }
                    }
                    if (dg[31, RowNo].Value.ToString() == "+")
                        TTotal += TBillTAmt;
                    else if (dg[31, RowNo].Value.ToString() == "-")
                        TTotal -= TBillTAmt;
                }
                TTotal = Math.Round(TTotal, doubleint, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - (TOffSet) + 6].Value = TTotal;

                // Each later group starts from the subtotal before it, so the subtotals sit at
                // offsets 6, 12, 18, 24 and 30, each closing five rows.
                double TTotal1 = TTotal;
                for (int RowNo = (int)(dg.Rows.Count) - (TOffSet) + 7; RowNo <= dg.Rows.Count - (TOffSet) + 11; RowNo++)
                {
                    double TBillTAmt = 0;
                    double.TryParse(dg[55, RowNo].Value.ToString(), out TBillTAmt);

                    if (dg[31, RowNo].Value.ToString() == "+")
                        TTotal1 += TBillTAmt;
                    else if (dg[31, RowNo].Value.ToString() == "-")
                        TTotal1 -= TBillTAmt;
                }
                TTotal1 = Math.Round(TTotal1, doubleint, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - (TOffSet) + 12].Value = TTotal1;

                double TTotal2 = TTotal1;
                for (int RowNo = (int)(dg.Rows.Count) - (TOffSet) + 13; RowNo <= dg.Rows.Count - (TOffSet) + 17; RowNo++)
                {
                    double TBillTAmt = 0;
                    double.TryParse(dg[55, RowNo].Value.ToString(), out TBillTAmt);
                    if (dg[31, RowNo].Value.ToString() == "+")
                        TTotal2 += TBillTAmt;
                    else if (dg[31, RowNo].Value.ToString() == "-")
                        TTotal2 -= TBillTAmt;
                }
                TTotal2 = Math.Round(TTotal2, doubleint, MidpointRounding.AwayFromZero);
                // The third subtotal, at offset 18, seeds the group that follows.
                dg[55, dg.Rows.Count - (TOffSet) + 18].Value = TTotal2;

                double TTotal3 = TTotal2;
                for (int RowNo = (int)(dg.Rows.Count) - TOffSet + 19; RowNo <= dg.Rows.Count - TOffSet + 23; RowNo++)
                {
                    double TBillTAmt = 0;
                    double.TryParse(dg[55, RowNo].Value.ToString(), out TBillTAmt);

                    if (dg[31, RowNo].Value.ToString() == "+")
                        TTotal3 += TBillTAmt;
                    else if (dg[31, RowNo].Value.ToString() == "-")
                        TTotal3 -= TBillTAmt;
                }
                TTotal3 = Math.Round(TTotal3, doubleint, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - (TOffSet) + 24].Value = TTotal3;

                double TTotal4 = TTotal3;
                for (int RowNo = (int)(dg.Rows.Count) - TOffSet + 25; RowNo <= dg.Rows.Count - TOffSet + 29; RowNo++)
                {
                    double TBillTAmt = 0;
                    double.TryParse(dg[55, RowNo].Value.ToString(), out TBillTAmt);
                    if (dg[31, RowNo].Value.ToString() == "+")
                        TTotal4 += TBillTAmt;
                    else if (dg[31, RowNo].Value.ToString() == "-")
                        TTotal4 -= TBillTAmt;
                }
                TTotal4 = Math.Round(TTotal4, doubleint, MidpointRounding.AwayFromZero);
                // TTotal4 at offset 30 is the bill amount before round-off.
                dg[55, dg.Rows.Count - (TOffSet) + 30].Value = TTotal4;

                double Ttt = 0;
                // Example with TTotal4 at 10300.40: a "T" setting keeps 10300.40 with GSum 0, and
                // any other value gives TRoundOff 10300 and GSum -0.40. At 10300.50, AwayFromZero
                // gives 10301 and GSum 0.50.
                if (BillRoundOff == "T")
                {
                    TRoundOff = Math.Round(TTotal4, doubleint, MidpointRounding.AwayFromZero);
                }
                else
                {
                    TRoundOff = Math.Round(TTotal4, 0, MidpointRounding.AwayFromZero);
                    GSum = Math.Round(TRoundOff - TTotal4, doubleint, MidpointRounding.AwayFromZero);
                }

                for (int TColumn = 0; TColumn < (dg.Columns.Count - 1); TColumn++)
                {
                    if (dg.Columns[TColumn].DefaultCellStyle.ForeColor == Color.DarkBlue)
                    {
                        double DSum = 0;
                        for (int RowNo = 1; RowNo <= dg.Rows.Count - (TOffSet + 2); RowNo++)
                        {
                            if (dg[10, RowNo].Value != null)
                            {
                                if (dg[10, RowNo].Value.ToString() == "I")
                                {
                                    if (dg[TColumn, RowNo].Value != null && dg[TColumn, RowNo].Value.ToString() != "")
                                    {
                                        DSum = DSum + Convert.ToDouble(dg[TColumn, RowNo].Value.ToString());
                                    }
                                }
                            }
                        }
                        dg[TColumn, dg.Rows.Count - (TOffSet) + 32].Value = DSum;
                    }
                }
                // Columns 28 and 29 are then set from the item loop's running sums, whatever their
                // style.
                dg[28, dg.Rows.Count - (TOffSet) + 32].Value = TItemFigAmt;
                dg[29, dg.Rows.Count - (TOffSet) + 32].Value = TDSamt;


                // Column 0 of the round-off row acts as a switch: a stored false turns rounding
                // off, so GSum is 0 and the payable amount is TTotal4 unchanged. A null or blank
                // cell, or true, keeps the rounding worked out above, and text that
                // Convert.ToBoolean cannot read throws.
                if (dg[0, dg.Rows.Count - (TOffSet) + 31].Value != null && dg[0, dg.Rows.Count - (TOffSet) + 31].Value.ToString() != "")
                {
                    if (Convert.ToBoolean(dg[0, dg.Rows.Count - (TOffSet) + 31].Value) == true)
                    {
                    }
                    else
                    {
                        GSum = 0;
                        TRoundOff = TTotal4;
                    }
                }
                // Column 55 of the final row gets TRoundOff after the DarkBlue pass, so a DarkBlue
                // column 55 sum there is replaced by the payable amount.
                dg[55, dg.Rows.Count - (TOffSet) + 31].Value = GSum;
                dg[55, dg.Rows.Count - (TOffSet) + 32].Value = TRoundOff;
                TTotalBillAmt = TTotalBillAmt - Ttt;
                TTaxedAmt = TTaxedAmt - Ttt;
                for (int RowNo = (int)(dg.Rows.Count - (TOffSet)); RowNo <= dg.Rows.Count - 1; RowNo++)
                {
                    // Like the loop above, this one skips a footer row whose type cell is empty.
                    // Substring(0, 2) still throws for a one-letter value that is not "C".
                    if (dg[10, RowNo].Value != null && (dg[10, RowNo].Value.ToString().Substring(0, 1) == "C" || dg[10, RowNo].Value.ToString().Substring(0, 2) == "TX"))
                    {
                        // The column 1 code sets each row's base in column 5. T-00 gets the
                        // taxable sum, T-01 the item grand total, and T-02 to T-05 the subtotals
                        // at offsets 6, 12, 18 and 24, so each group's charges rest on the
                        // subtotal before it. Rows with other codes are left alone.
                        switch (dg[1, RowNo].Value.ToString())
                        {
                            case "T-00":
                                dg[5, RowNo].Value = TTaxedAmt;
                                break;
                            case "T-01":
                                if (TDsFlag == "T")
                                {
                                    // With TDsFlag "T", a TDS row's base leaves out the first
                                    // group's non-TDS amounts. Example: 10000 less 500 gives 9500.
                                    if (Strings.UCase(dg[3, RowNo].Value.ToString()) == "TDS")
                                    {
                                        dg[5, RowNo].Value = TTotalBillAmt - TBillAmt1;
                                    }
                                    else
                                    {
                                        dg[5, RowNo].Value = TTotalBillAmt;
                                    }
                                }
                                else
                                {
                                    dg[5, RowNo].Value = TTotalBillAmt;
                                }
                                break;
                            case "T-02":
                                dg[5, RowNo].Value = TTotal;
                                break;
                            case "T-03":
                                dg[5, RowNo].Value = TTotal1;
                                break;
                            case "T-04":
                                dg[5, RowNo].Value = TTotal2;
                                break;
                            case "T-05":
                                dg[5, RowNo].Value = TTotal3;
                                break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // The exception is not rethrown, so this box is the caller's only sign that the
                // calculation stopped.
                MessageBox.Show(Ex.Message);
            }
        }
    }
}
