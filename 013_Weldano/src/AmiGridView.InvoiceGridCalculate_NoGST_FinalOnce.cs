/*
 * Recalculates an invoice held in a DataGridView. Each item row gets its amount, two discounts,
 * cess and net total. A fixed block of 33 footer rows gets the totals, charges, chained subtotals,
 * round-off and final bill amount. Rounding digits, TDS calculation, discount base and bill
 * rounding come from the company INI file through ClassLibrary1.INIAccess. The steps run in a
 * fixed order: item rows, then the totals row, then each charge row from its base in column 5,
 * then five subtotal blocks, and last the round-off and the sums of DarkBlue columns. The charge
 * bases are then refreshed from the new totals, and the method calls itself again whenever one of
 * them changed.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Drawing.Printing;
using Microsoft.VisualBasic;
using ClassLibrary1;

namespace Weldano
{
    public partial class AmiGridView
    {
        #region InvoiceGridCalculation
        /// <summary>
        /// Recomputes every item row of the grid and then the charge, subtotal and round-off rows
        /// in the last End rows. Row 0 and the last End+2 rows are not treated as items. Any
        /// exception is caught and its message is shown, so cells written before a failure keep their new
        /// values.
        /// </summary>
        static void InvoiceGridCalculate_NoGST_FinalOnce(ref DataGridView dg, string TDSRoundOffFlag, string TCSRoundOffFlag)
        {
            try
            {
                // dr is the row index for every loop in the method, so each loop sets it afresh.
                // The Tax6 to Tax14, sum, sum2 and take_amt2 accumulators collect item-row figures
                // for the totals row and the later footer steps.
                int dr;
                double tax1, tax2, tax3, Tax6 = 0, Tax7 = 0, Tax8 = 0, Tax9 = 0, Tax10 = 0, Tax11 = 0, Tax12 = 0, Tax13 = 0, Tax14 = 0, Discount1, Discount2, Dis, dis1, sum = 0, take_amt2 = 0;
                double sum2 = 0;
                double amt = 0;
                int r = BaleNo;
                double Effectamt = 0, NetAmt = 0;
                double rate = 0, MeasURement = 0, RateMea = 0, RateMeaQty = 0;
                string MRPCalType = "";
                // End is the size of the footer block: the totals row sits at Count-End and the
                // last row at Count-End+32, so every footer offset below assumes exactly this
                // layout.
                int End = 33, invrnddigit = 2;
                // Int32.Parse throws on a non-numeric setting before any cell is written, and the
                // catch below then shows the message. The flags read next are compared
                // case-sensitively with "T" further down.
                invrnddigit = Int32.Parse(ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "invrnddigit", "2"));
                string RoundOff = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
                string TDScalflag = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "TDSCalculationFlag", "F");
                string BillRndFlag = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "BillAmtRoungOff", "F");
                double RateQty = 0;
                string StrAddLess = "";
                // The upper bound is Count-(End+2), so the item loop stops two rows above the
                // totals row at Count-End.
                for (dr = 1; dr <= dg.Rows.Count - (End + 2); dr++)
                {
                        // A row with no value in column 10 is skipped entirely, and only rows
                        // typed "I" are calculated and added to the totals.
                        if (dg[10, dr].Value != null)
                    
                {
                    if (dg[10, dr].Value.ToString() == "I")
                    {
                        //column 28 - Nos
                        //columns 29 - Qty
                        //column 42 - tx1amt
                        //column 44 - td1amt
                        //column 45 - Effectvalue
                        //column 47 - sgsttax amt
                        //column 49 - cgsttax amt
                        //column -- 51 - igsttax amt
                        //column 52 - TotalGST amt
                        //column 54 - Cess amt
                        //column 53 - Cess % Rate
                        //column 55 - Total Cost


                        tax1 = 0; tax2 = 0; tax3 = 0; Discount1 = 0; Discount2 = 0; Dis = 0;dis1 = 0; double Cessrate=0;Double Cessamt = 0;

                        // A null count leaves RateQty at 0, and TryParse also yields 0 for text
                        // that is not a number, so a blank or bad cell gives a zero amount rather
                        // than an exception.
                        if (dg[28, dr].Value != null)
                        {
                            double.TryParse(dg[28, dr].Value.ToString(), out RateQty);
                        }
                        else
                        {
                            double.TryParse("0", out RateQty);
                        }
                        // The measurement from column 29 is kept even when the rate is charged per
                        // count, because it is still added to the measurement total.
                        if (dg[29, dr].Value != null)
                        {
                            double.TryParse(dg[29, dr].Value.ToString(), out MeasURement);
                        }
                        else
                        {
                            double.TryParse("0", out MeasURement);
                        }

                        // StrAddLess is reset for each row, so an empty column 31 falls back to
                        // the count in column 28.
                        StrAddLess = "";
                        if (dg[31, dr].Value != null)
                        {
                            StrAddLess = dg[31, dr].Value.ToString();
                        }

                        // Column 34 holds the item rate; a null cell gives a rate of 0.
                        if (dg[34, dr].Value != null)
                        {
                            double.TryParse(dg[34, dr].Value.ToString(), out rate);
                        }
                        else
                        {
                            double.TryParse("0.00", out rate);
                        }

                        // The unit type in column 31 picks the quantity the rate multiplies. "P",
                        // "Rate * Packgaes" and any unlisted value use the count; "M", "K" and
                        // "Rate * Weight" use the measurement; "Fixed" charges the rate once.
                        // Example: rate 12.5 with count 3 under "P" gives 37.50.
                        if (StrAddLess == "P")
                            RateMea = RateQty;
                        else if(StrAddLess == "M")
                            RateMea = MeasURement;
                       else  if (StrAddLess == "K")
                            RateMea = MeasURement;
                       else  if (StrAddLess =="Fixed")
                            RateMea = 1;
                       else  if (StrAddLess == "Rate * Weight")
                            RateMea = MeasURement;
                        else  if (StrAddLess == "Rate * Packgaes")
                            RateMea = RateQty;
                        else
                            RateMea = RateQty;


                        amt = rate * RateMea;

                        // The amount is rounded before discounts, so percentage discounts below
                        // are taken from the rounded figure in column 35.
                        amt = Math.Round(amt, invrnddigit, MidpointRounding.AwayFromZero);
                        dg[35, dr].Value = amt;
                        //Tax1
                        string Tax1Str = "", DiscStr = "";
                        // Column 40 is the first discount and column 39 the second; an empty or
                        // null cell leaves its text empty, which gives a zero discount.
                        if ((dg[40, dr].Value != null) && (dg[40, dr].Value.ToString() != ""))
                        {
                            Tax1Str = dg[40, dr].Value.ToString();
                        }
                        if ((dg[39, dr].Value != null) && (dg[39, dr].Value.ToString() != ""))
                        {
                            DiscStr = dg[39, dr].Value.ToString();
                        }
                        //Discount1
                        if (Tax1Str.Contains("%"))
                        {
                            // "=" and "%" are stripped here before the text reaches double.Parse.
                            string Tax1str = Tax1Str.ToString();
                            Tax1str = Tax1str.Replace("=", string.Empty).Replace("%", string.Empty);
                            // The length check lets a cell holding only "%" or "=" give zero.
                            // Other non-numeric text makes double.Parse throw, which ends the
                            // whole calculation through the catch.
                            if (Tax1str.Trim().Length > 0)
                            {
                                Discount1 = double.Parse(Tax1str.ToString());
                                Dis = amt * Discount1 / 100;
                            }
                        }
                        else if (Tax1Str.Contains("="))
                        {
                            string Tax1str = Tax1Str.ToString();
                            Tax1str = Tax1str.Replace("=", string.Empty);
                            if (Tax1str.Trim().Length > 0)
                            {
                                Dis = double.Parse(Tax1str.ToString());
                            }
                        }
                        else if (Tax1Str.Contains("*"))
                        {
                            string Tax1str = Tax1Str.ToString();
                            Tax1str = Tax1str.Replace("*", string.Empty);
                            if (Tax1str.Trim().Length > 0)
                            {
                                Discount1 = double.Parse(Tax1str.ToString());
                                Dis = RateMea * Discount1;
                            }
                        }
                        else if (Tax1Str != "")
                        {
                            Discount1 = double.Parse(Tax1Str.ToString());
                            Dis = amt * Discount1 / 100;
                        }
                       
                        
                        // The first discount is rounded before it is stored in column 42 and
                        // before it can reduce the base of the second discount.
                        Dis = Math.Round(Dis, invrnddigit, MidpointRounding.AwayFromZero);
                        dg[42, dr].Value = Dis;

                        Double Damt1 = 0;
                        // DiscountOn decides what a percentage second discount is taken from.
                        // "Total1" uses the gross amount; any other value, including the default
                        // "Total2", uses the amount after the first discount. Example: amount
                        // 1000, first discount 100, second "5" gives 45 by default and 50 under
                        // "Total1". The INI is read again for each item row.
                        if (ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "DiscountOn", "Total2") == "Total1")
                        {
                            Damt1 = amt;
                        }
                        else
                        {
                            Damt1 = amt - Dis;
                        }
                        // The second discount accepts the same four text forms as the first, with
                        // "*" again multiplying the quantity chosen from column 31.
                        if (DiscStr.Contains("%"))
                        {
                            string DiscStr1 = DiscStr.ToString();
                            DiscStr1 = DiscStr1.Replace("=", string.Empty).Replace("%", string.Empty);
                            if (DiscStr1.Trim().Length > 0)
                            {
                                Discount2 = double.Parse(DiscStr1.ToString());
                                dis1 = Damt1 * Discount2 / 100;
                            }
                        }
                        else if (DiscStr.Contains("="))
                        {
                            string DiscStr1 = DiscStr.ToString();
                            DiscStr1 = DiscStr1.Replace("=", string.Empty);
                            if (DiscStr1.Trim().Length > 0)
                            {
                                dis1 = double.Parse(DiscStr1.ToString());
                            }
                        }
                        else if (DiscStr.Contains("*"))
                        {
                            string DiscStr1 = DiscStr.ToString();
                            DiscStr1 = DiscStr1.Replace("*", string.Empty);
                            if (DiscStr1.Trim().Length > 0)
                            {
                                Discount2 = double.Parse(DiscStr1.ToString());
                                dis1 = RateMea * Discount2;
                            }
                        }
                        else if (DiscStr != "")
                        {
                            Discount2 = double.Parse(DiscStr.ToString());
                            dis1 = Damt1 * Discount2 / 100;
                        }
                        dis1 = Math.Round(dis1, invrnddigit, MidpointRounding.AwayFromZero);
                        dg[44, dr].Value = dis1;
                        // The effective value in column 45 is the amount less both rounded
                        // discounts, so it needs no rounding of its own.
                        Effectamt = amt - Dis - dis1;
                        dg[45, dr].Value = Effectamt;
                        double cgsttax = 0; double sgsttax = 0; double igsttax = 0;
                if (dg[46, dr].Value != null && dg[46, dr].Value.ToString() != "")
                        {
                            
                        }
                        // tax1, tax2 and tax3 are set to zero for each row and not changed in this
                        // method, so columns 47, 49 and 51 receive zero and the total in column 52
                        // equals the cess.
                        sgsttax = Effectamt * tax1 / 100;
                        sgsttax = Math.Round(sgsttax, invrnddigit, MidpointRounding.AwayFromZero);
                        dg[47, dr].Value = sgsttax; 
                        if (dg[48, dr].Value != null && dg[48, dr].Value.ToString() != "")
                        {
                            
                        }
                        cgsttax = Effectamt * tax2 / 100;
                        cgsttax = Math.Round(cgsttax, invrnddigit, MidpointRounding.AwayFromZero);
                        dg[49, dr].Value = cgsttax.ToString();
                        if (dg[50, dr].Value != null && dg[50, dr].Value.ToString() != "")
                        {
                            
                        }
                        igsttax = Effectamt * tax3 / 100;
                        igsttax = Math.Round(igsttax, invrnddigit, MidpointRounding.AwayFromZero);
                        dg[51, dr].Value = igsttax;
                        // The cess rate in column 53 goes through double.Parse, so non-numeric
                        // text there throws and stops the calculation.
                        if (dg[53, dr].Value != null && dg[53, dr].Value.ToString() != "")
                        {
                            Cessrate = double.Parse(dg[53, dr].Value.ToString());
                            
                        }

                        // When column 17 is set, only "MRP" computes cess: MRP in column 9 times
                        // the chosen quantity times the cess rate. Example: MRP 50, quantity 10
                        // and 5 percent give 25. Any other text in column 17 leaves the cess at
                        // zero, and an empty column 17 takes cess on the effective value.
                        if (dg[17, dr].Value != null && dg[17, dr].Value.ToString() != "")
                        {
                            MRPCalType = dg[17, dr].Value.ToString();

                            if (MRPCalType == "MRP")
                            {
                                if (dg[9, dr].Value != null)
                                {
                                    double.TryParse(dg[9, dr].Value.ToString(), out RateMeaQty);
                                }
                                else
                                {
                                    double.TryParse("0", out RateMeaQty);
                                }
                                Cessamt = RateMeaQty * RateMea * Cessrate / 100;
                            }

                            
                        }
                else 
                {
                        Cessamt = Effectamt * Cessrate / 100;
                }
                        Cessamt = Math.Round(Cessamt, invrnddigit, MidpointRounding.AwayFromZero);
                        dg[54, dr].Value= Cessamt;

                        // The row net total in column 55 is the effective value plus the tax and
                        // cess amounts.
                        Double GSTAMT = (sgsttax + cgsttax+igsttax+Cessamt);

                        dg[52, dr].Value = GSTAMT;

                        NetAmt = Effectamt + GSTAMT;
                        dg[55, dr].Value = NetAmt;
                        // Each accumulator feeds the totals row in the same column it was read
                        // from: count to 28, measurement to 29, amount to 35, first discount to
                        // 42, second to 44, effective value to 45, the tax amounts to 47, 49, 51
                        // and 52, cess to 54 and net total to 55.
                        sum2 = sum2 + RateQty; //dg[28, dr].Value;
                        Tax7 = Tax7 + MeasURement;
                        sum = sum + amt;
                        Tax8 = Tax8 + Dis;
                        Tax11 = Tax11 + dis1;
                        Tax6 = Tax6 + Effectamt;
                        Tax9 = Tax9 + sgsttax;
                        Tax10 = Tax10 + cgsttax;
                        Tax12 = Tax12 + igsttax;
                        Tax14 = Tax14 + Cessamt;
                        Tax13 = Tax13 + GSTAMT;
                        take_amt2 = take_amt2 + NetAmt;
                    }

                }
                }
                // The totals row at Count-End gets the item sums and is colored pink so it stands
                // out from the charge rows.
                dg[28, dg.Rows.Count - End].Value = sum2;
                dg[29, dg.Rows.Count - End].Value = Tax7;
                dg[35, dg.Rows.Count - End].Value = sum;
                dg[42, dg.Rows.Count - End].Value = Tax8;
                dg[44, dg.Rows.Count - End].Value = Tax11;
                dg[45, dg.Rows.Count - End].Value = Tax6;
                dg[47, dg.Rows.Count - End].Value = Tax9;
                dg[49, dg.Rows.Count - End].Value = Tax10;
                dg[51, dg.Rows.Count - End].Value = Tax12;
                dg[52, dg.Rows.Count - End].Value = Tax13;
                dg[54, dg.Rows.Count - End].Value = Tax14;
                dg[55, dg.Rows.Count - End].Value = take_amt2;
                dg.Rows[dg.Rows.Count - End].DefaultCellStyle.BackColor = Color.LightPink;
                // The charge pass walks the whole footer block, including the totals and subtotal
                // rows, and calculates only rows whose type in column 10 starts with "C" or "TX".
                for (dr = dg.Rows.Count - (End); dr <= dg.Rows.Count - 1; dr++)
                {
                    if (dg[10, dr].Value != null)
                    {
                        if ((dg[10, dr].Value.ToString().Substring(0, 1))=="C" || (dg[10, dr].Value.ToString().Substring(0, 2) == "TX"))
                        {
                            if (Strings.UCase(dg[3, dr].Value.ToString()) == "TCS" || Strings.UCase(dg[3, dr].Value.ToString()) == "Charges_11")
                            { 
                            }

                            double rate1 =0, Data=0, Data1 = 0;
                            String strCal="";
                            // Column 2 supplies the operator when the text in column 34 does not
                            // end with one.
                            String str = dg[2, dr].Value.ToString();
                            // Column 5 is the base the charge is worked from; a null cell leaves
                            // the base at 0.
                            if (dg[5, dr].Value != null)
                            {
                                if (dg[5, dr].Value.ToString().Length > 0)
                                    double.TryParse(dg[5, dr].Value.ToString(), out Data1);
                                else
                                    Data1 = 0;
                            }


                            if (dg[34, dr].Value != null)
                            {
                                string str1 = dg[34, dr].Value.ToString();
                                char CalOper = '#';
                                if (str1.Length > 1)
                                {
                                    // The operator is read from the last character of column 34,
                                    // so "2%" is understood and "%2" is not. Example: "2%" gives 2
                                    // with operator "%"; "150=" gives 150 with operator "=".
                                    CalOper = str1.Substring(str1.Length - 1, 1).ToCharArray()[0];
                                    if (CalOper == '*' || CalOper == 'x' || CalOper == 'X' || CalOper == '=' || CalOper == '%')
                                    {
                                        double.TryParse(str1.Substring(0, str1.Length - 1), out Data);
                                        strCal = CalOper.ToString();
                                    }
                                    else
                                    {
                                        double.TryParse(str1, out Data);
                                        CalOper = '#';
                                        strCal = str;
                                    }
                                }
                                else if (str1.Length == 1)
                                {
                                    double.TryParse(str1, out Data);
                                    strCal = str;
                                }
                                else
                                {
                                    Data = 0;
                                    strCal = str;
                                }
                            }
                            // A zero or unparsable number gives no charge. Base 1000 gives 2000
                            // for "2*", 20 for "2%", and exactly 150 for "150=". An operator other
                            // than these also leaves the charge at zero.
                            if (Data == 0)
                            {
                                rate1 = 0;
                            }
                            else if (strCal == "*" || strCal == "x" || strCal == "X")
                            {
                                rate1 = (Data1 * Data);
                            }
                            else if (strCal == "%")
                            {
                                rate1 = (Data1 * Data) / 100;
                            }
                            else if (strCal == "=")
                            {
                                rate1 = Data;
                            }

                            // TDS and TCS rows are rounded by the flags passed in. "T" rounds to a
                            // whole number, half away from zero. "H" cuts the fraction and adds 1:
                            // 123.40 gives 124, while 123.0 has no decimal point in its text and
                            // stays 123. "L" cuts the fraction, so 123.90 gives 123. Any other
                            // flag rounds to invrnddigit places.
                            if (dg[3, dr].Value != null)
                            {
                                if (Strings.UCase(dg[3, dr].Value.ToString()) == "TDS")
                                {
                                    String rndDigStr = "";
                                    // "T" is matched exactly while "H" and "L" are upper-cased
                                    // first, so a lower-case "t" falls to the default rounding to
                                    // invrnddigit places.
                                    if (TDSRoundOffFlag == "T")
                                    {
                                        rate1 = Math.Round(rate1, MidpointRounding.AwayFromZero);
                                    }
                                    else if (Strings.UCase(TDSRoundOffFlag) == "H")
                                    {
                                        rndDigStr = rate1.ToString();
                                        if (rndDigStr.Contains("."))
                                        {
                                            rndDigStr = rndDigStr.Substring(0, rndDigStr.IndexOf("."));
                                            rate1 = Convert.ToDouble(rndDigStr.ToString());
                                            rate1 = rate1 + 1;
                                        }
                                    }
                                    else if (Strings.UCase(TDSRoundOffFlag) == "L")
                                    {
                                        rndDigStr = rate1.ToString();
                                        if (rndDigStr.Contains("."))
                                        {
                                            rndDigStr = rndDigStr.Substring(0, rndDigStr.IndexOf("."));
                                            rate1 = Convert.ToDouble(rndDigStr.ToString());
                                        }
                                    }
                                    else
                                    {
                                        rate1 = Math.Round(rate1, invrnddigit, MidpointRounding.AwayFromZero);
                                    }

                                }
                                else if (Strings.UCase(dg[3, dr].Value.ToString()) == "TCS")
                                {
                                    String rndDigStr = "";
                                    if (TCSRoundOffFlag == "T")
                                    {
                                        rate1 = Math.Round(rate1, MidpointRounding.AwayFromZero);
                                    }
                                    else if (Strings.UCase(TCSRoundOffFlag) == "H")
                                    {
                                        rndDigStr = rate1.ToString();
                                        if (rndDigStr.Contains("."))
                                        {
                                            rndDigStr = rndDigStr.Substring(0, rndDigStr.IndexOf("."));
                                            rate1 = Convert.ToDouble(rndDigStr.ToString());
                                            rate1++;
                                        }
                                    }
                                    else if (Strings.UCase(TCSRoundOffFlag) == "L")
                                    {
                                        rndDigStr = rate1.ToString();
                                        if (rndDigStr.Contains("."))
                                        {
                                            rndDigStr = rndDigStr.Substring(0, rndDigStr.IndexOf("."));
                                            rate1 = Convert.ToDouble(rndDigStr.ToString());
                                        }
                                    }
                                    else
                                    {
                                        rate1 = Math.Round(rate1, invrnddigit, MidpointRounding.AwayFromZero);
                                    }

                                }
                                else
                                {
                                    // Charge rows that are neither TDS nor TCS, and rows with no
                                    // name in column 3, always round to invrnddigit places.
                                    rate1 = Math.Round(rate1, invrnddigit, MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                rate1 = Math.Round(rate1, invrnddigit, MidpointRounding.AwayFromZero);
                            }
                            // The charge is stored as text, and the subtotal loops below read it
                            // back with TryParse.
                            dg[55, dr].Value = rate1.ToString();                        
                        }
                    }
                }
                // Five chained blocks follow, each of five charge rows and a subtotal row. The
                // first block starts from the item net total, and each later block starts from the
                // previous subtotal. Example: net 1000 with rows "+" 50 and "-" 20 gives a first
                // subtotal of 1030 at Count-End+6.
                Double RoudOffAmt = 0;
                RoudOffAmt = take_amt2;
                Double summm = 0; 
                for (dr=(dg.Rows.Count - End)+1;dr<=dg.Rows.Count-End+5;dr++)
                {
                    amt = 0;
                    double.TryParse(dg[55,dr].Value.ToString(),out amt);
                    // With the TDS calculation flag on, summm adds the first block's charges that
                    // are not TDS; the T-01 base of a TDS row later takes this from the item net
                    // total.
                    if (TDScalflag == "T")
                    {
                        if (Strings.UCase(dg[3, dr].Value.ToString())!="TDS")
                        {                            
                            summm = summm + Double.Parse(dg[55, dr].Value.ToString());

                        }
                    }
                    // Column 31 gives each charge its sign. A row with neither "+" nor "-" adds
                    // nothing to the subtotal even when it holds an amount.
                    if (dg[31, dr].Value.ToString() == "+")
                        RoudOffAmt = RoudOffAmt + amt;
                    else if (dg[31, dr].Value.ToString() == "-")
                        RoudOffAmt = RoudOffAmt - amt;

                }

                RoudOffAmt = Math.Round(RoudOffAmt, invrnddigit, MidpointRounding.AwayFromZero);  
                // Each subtotal is rounded to invrnddigit places and written to column 55 of the
                // row after its block, at offsets 6, 12, 18, 24 and 30.
                dg[55, dg.Rows.Count - End+6].Value = RoudOffAmt;
                Double RoudOffAmt1 = RoudOffAmt;
                // The second block, rows Count-End+7 to +11, builds on the first subtotal.
                for (dr = (dg.Rows.Count - End) + 7; dr <= dg.Rows.Count - End + 11; dr++)
                {
                    amt = 0;
                    double.TryParse(dg[55, dr].Value.ToString(), out amt);
                    if (dg[31, dr].Value.ToString() == "+")
                        RoudOffAmt1 = RoudOffAmt1 + amt;
                    else if (dg[31, dr].Value.ToString() == "-")
                        RoudOffAmt1 = RoudOffAmt1 - amt;

                }

                RoudOffAmt1 = Math.Round(RoudOffAmt1, invrnddigit, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - End + 12].Value = RoudOffAmt1;
                Double RoudOffAmt2 = RoudOffAmt1;
                // The third block, rows Count-End+13 to +17, builds on the second subtotal.
                for (dr = (dg.Rows.Count - End) + 13; dr <= dg.Rows.Count - End + 17; dr++)
                {
                    amt = 0;
                    double.TryParse(dg[55, dr].Value.ToString(), out amt);
                    if (dg[31, dr].Value.ToString() == "+")
                        RoudOffAmt2 = RoudOffAmt2 + amt;
                    else if (dg[31, dr].Value.ToString() == "-")
                        RoudOffAmt2 = RoudOffAmt2 - amt;

                }

                RoudOffAmt2 = Math.Round(RoudOffAmt2, invrnddigit, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - End + 18].Value = RoudOffAmt2;
                Double RoudOffAmt3 = RoudOffAmt2;
                // The fourth block, rows Count-End+19 to +23, builds on the third subtotal.
                for (dr = (dg.Rows.Count - End) + 19; dr <= dg.Rows.Count - End + 23; dr++)
                {
                    amt = 0;
                    double.TryParse(dg[55, dr].Value.ToString(), out amt);
                    if (dg[31, dr].Value.ToString() == "+")
                        RoudOffAmt3 = RoudOffAmt3 + amt;
                    else if (dg[31, dr].Value.ToString() == "-")
                        RoudOffAmt3 = RoudOffAmt3 - amt;

                }

                RoudOffAmt3 = Math.Round(RoudOffAmt3, invrnddigit, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - End + 24].Value = RoudOffAmt3;
                Double RoudOffAmt4 = RoudOffAmt3;
                // The fifth block, rows Count-End+25 to +29, builds on the fourth subtotal and
                // gives the figure the bill rounding works from.
                for (dr = (dg.Rows.Count - End) + 25; dr <= dg.Rows.Count - End + 29; dr++)
                {
                    amt = 0;
                    double.TryParse(dg[55, dr].Value.ToString(), out amt);
                    if (dg[31, dr].Value.ToString() == "+")
                        RoudOffAmt4 = RoudOffAmt4 + amt;
                    else if (dg[31, dr].Value.ToString() == "-")
                        RoudOffAmt4 = RoudOffAmt4 - amt;

                }

                RoudOffAmt4 = Math.Round(RoudOffAmt4, invrnddigit, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - End + 30].Value = RoudOffAmt4;
                amt = 0;
                double tempnetamt = 0, nettaxpayfinal = 0;
                // With BillRndFlag "T" the bill keeps invrnddigit places and the round-off stays
                // 0. Otherwise the bill goes to the nearest whole number and the round-off is the
                // difference: 1030.40 gives 1030 and -0.40, and 1030.50 gives 1031 and 0.50.
                if (BillRndFlag == "T")
                {
                    nettaxpayfinal = Math.Round(RoudOffAmt4, invrnddigit, MidpointRounding.AwayFromZero);
                }
                else
                {
                nettaxpayfinal = Math.Round(RoudOffAmt4, 0, MidpointRounding.AwayFromZero);
                tempnetamt = Math.Round((nettaxpayfinal - RoudOffAmt4), invrnddigit, MidpointRounding.AwayFromZero);
                }
                for (dr = 0; dr < dg.Columns.Count - 1; dr++)
                {
                    if (dg.Columns[dr].DefaultCellStyle.ForeColor == Color.DarkBlue)
                    {
                        double sum1 = 0;
                        for (int tempdr = 1; tempdr <= dg.Rows.Count - (End + 2); tempdr++)
                        {
                            if (dg[10, tempdr].Value != null)
                            {
                                if (dg[10, tempdr].Value.ToString() == "I")
                                {
                                    if (dg[dr, tempdr].Value != null && dg[dr, tempdr].Value.ToString() != "")
                                    {
                                        sum1 = sum1 + Convert.ToDouble(dg[dr, tempdr].Value.ToString());
                                    }
                                }
                            }
                        }

                        dg[dr, dg.Rows.Count - End + 32].Value = sum1;
                    }
                }
                // Columns 28 and 29 are then set to the count and measurement totals in the final
                // row, over any DarkBlue sum just written there.
                dg[28, dg.Rows.Count - End + 32].Value = sum2;
                dg[29, dg.Rows.Count - End + 32].Value = Tax7;


                // A false check value in column 0 of the round-off row turns rounding off: the
                // round-off becomes 0 and the bill keeps the fifth subtotal. An empty or null cell
                // keeps the rounding.
                if (dg[0, dg.Rows.Count - End + 31].Value != null && dg[0, dg.Rows.Count - End + 31].Value.ToString() != "")
                {
                    if (!Convert.ToBoolean(dg[0, dg.Rows.Count - End + 31].Value))
                    {
                        tempnetamt = 0;
                        nettaxpayfinal = RoudOffAmt4;
                    }
                }

                dg[55, dg.Rows.Count - End + 31].Value = tempnetamt;
                dg[55, dg.Rows.Count - End + 32].Value = nettaxpayfinal;

                // The bases in column 5 are written once the amounts are worked out; while a base
                // changes, the calculation runs again. Code in column 1 picks the base: T-00 is
                // the effective value and T-01 is the item net total. For TDS under the TDS flag,
                // T-01 leaves out the non-TDS charges. T-02 to T-05 are the block subtotals.
                bool basesChanged = false;
                for (dr = dg.Rows.Count - (End); dr <= dg.Rows.Count - 1; dr++)
                {

                    // As in the earlier pass, a footer row with no type in column 10 is skipped.
                    if ((dg[10, dr].Value != null) && ((dg[10, dr].Value.ToString().Substring(0, 1) == "C") || (dg[10, dr].Value.ToString().Substring(0, 2) == "TX")))
                    {
                    // The old base is kept as text so the new value can be compared after the
                    // switch.
                    string oldBase = dg[5, dr].Value == null ? "" : dg[5, dr].Value.ToString();
                    // A code in column 1 other than T-00 to T-05 leaves the base untouched.
                    switch (dg[1, dr].Value.ToString())
                    {
                        case "T-00":
                            dg[5, dr].Value = Tax6;
                            break;
                        case "T-01":
                            if (TDScalflag == "T")
                            {
                                if (Strings.UCase(dg[3, dr].Value.ToString()) == "TDS")
                                {
                                    dg[5, dr].Value = (take_amt2-summm);
                                }
                                else
                                {
                                    dg[5, dr].Value = take_amt2;
                                }
                            }
                            else
                            {
                                dg[5, dr].Value = take_amt2;
                            }
                           
                            break;
                        case "T-02":
                            dg[5, dr].Value = RoudOffAmt;
                            break;
                        case "T-03":
                            dg[5, dr].Value = RoudOffAmt1;
                            break;
                        case "T-04":
                            dg[5, dr].Value = RoudOffAmt2;
                            break;
                        case "T-05":
                            dg[5, dr].Value = RoudOffAmt3;
                            break;
                    }
                    // The new number's text is compared with the old text. So a base stored
                    // earlier as "1000.00" and now 1000 counts as changed once, and the next pass
                    // finds "1000" equal to "1000".
                    if (dg[5, dr].Value != null && dg[5, dr].Value.ToString() != oldBase) basesChanged = true;
                    }
                }
                // The rerun repeats every step with the new bases. It recurses until a pass leaves
                // every base unchanged.
                if (basesChanged) InvoiceGridCalculate_NoGST_FinalOnce(ref dg, TDSRoundOffFlag, TCSRoundOffFlag);

            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the caller cannot tell a failed run from a
                // complete one.
                MessageBox.Show(ex.Message);
            }

        }
        #endregion
    }
}
