/*
 * Recalculates an invoice grid in place. Item rows whose column 10 is "I" are priced, discounted
 * and taxed one row at a time, and their totals go into the first of the 33 footer rows at the
 * bottom of the grid. The footer's charge rows are then turned into amounts and chained into five
 * subtotals, a round-off and a grand-total row. Each charge amount comes from the base already in
 * its column 5, and the final pass writes new bases into column 5 from the item total and the
 * subtotals, so charges computed here use the bases left by the previous call. Company INI flags
 * choose the TDS rounding, whether non-TDS charges are taken off the TDS base, and whether the
 * bill rounds to whole units or to two decimals.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using datagrid = System.Windows.Forms.DataGridView;
using System.Data.Odbc;

namespace Weldano
{
    public partial class AmiGridView
    {
        #region --------Weldano - Vyapar Grid Changes-------------

        /// <summary>
        /// The footer sits at fixed offsets from Count-33. Offset 0 holds the item totals. Charge
        /// groups at offsets 1–5, 7–11, 13–17, 19–23 and 25–29 put their subtotals at 6, 12, 18, 24
        /// and 30. Offset 31 holds the round-off and offset 32 the grand totals. With fewer than 33
        /// rows these indexes fall out of range.
        /// </summary>
        static void InvoiceGridCalculateRND_GSTOnce(ref DataGridView dg)
        {

            // Any exception ends the method with no message, and cells already written keep their
            // new values, so a bad cell can leave the footer partly updated.
            try
            {

                int i;
                double TtlRate = 0, TtlActualRate = 0, TtlCalAmt = 0, TtlDiscAmt = 0, TtlCash = 0, TtlTDS = 0, TtlTCS = 0, TtlTax1 = 0, TtlTax2 = 0, TtlBedAmt = 0, TtlTaxAmt = 0, TtlBillAmt = 0, CalRate = 0, CalAmt = 0, Rate = 0, ActualRate = 0, Qty = 0, DiscPer = 0, DiscAmt = 0, Cash = 0, TDSAmt = 0, TCSAmt = 0, Tax1Amt = 0, Tax2Amt = 0, BedAmt = 0, SecBedAmt = 0, AddSgst = 0, ExcTaxableAmt = 0, ExcTaxAmt = 0, RtnAmt = 0;

                int Bales = BaleNo;
                double RoundOff = 0, RoundOffAmt = 0;
                int RowCnt;

                string RndMethodOth = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
                // GSTTDSRoundOff selects the TDS rounding branch ("T", "H" or "L").
                // TDSCalculationFlag "T" keeps non-TDS charges of the first group out of the TDS
                // base. BillAmtRoungOff "T" rounds the final amount to two decimals instead of to
                // a whole number.
                string GSTTDSRndMethod = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "GSTTDSRoundOff", "T");
                string TDSCalFlag = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "TDSCalculationFlag", "F");
                string BillAmtRndOffNeedTotal = ClassLibrary1.INIAccess.INIRead(CmpIniPath, "Common", "BillAmtRoungOff", "F");

                string Operation = "";

                
                // Size of the footer block. Every footer index below is written as an offset from
                // Count-33.
                RowCnt = 33;

                // Rows 1 to Count-35 are scanned as items. Row 0 and row Count-34 are not scanned.
                for (i = 1; i <= dg.Rows.Count - (RowCnt + 2); i++)
                {
                    if (dg[10, i].Value != null)
                    {
                        if (dg[10, i].Value.ToString() == "I")  
                        {
                            // Reset per row so a blank percentage cell counts as 0 and never
                            // carries over the previous row's value.
                            DiscPer = 0;
                            DiscAmt = 0;
                            Cash = 0;
                            TDSAmt = 0;
                            TCSAmt = 0;
                            Tax1Amt = 0;
                            Tax2Amt = 0;
                            BedAmt = 0;
                            ExcTaxableAmt = 0;

                            if (dg[28, i].Value != null)
                            {
                                // TryParse leaves Rate at 0 when the text is not a number, so a
                                // bad rate gives a zero amount instead of an exception.
                                double.TryParse(dg[28, i].Value.ToString(), out Rate);
                            }
                            else
                            {
                                double.TryParse("0.00", out Rate);
                            }


                            if (dg[29, i].Value != null)
                            {
                                double.TryParse(dg[29, i].Value.ToString(), out ActualRate);
                            }
                            else
                            {
                                double.TryParse("0.00", out ActualRate);
                            }

                            if (dg[31, i].Value != null)
                            {
                                Operation = dg[31, i].Value.ToString();
                            }
                            else
                            {
                                Operation = "";
                            }

                            if (dg[34, i].Value != null)
                            {
                                double.TryParse(dg[34, i].Value.ToString(), out Qty);
                            }
                            else
                            {
                                double.TryParse("0.00", out Qty);
                            }

                            // Operations "M" and "K" price on the actual rate in column 29. "P"
                            // and any other code, including blank, price on column 28.
                            if (Operation == "P") { CalRate = Rate; }
                            else { if (Operation == "M") { CalRate = ActualRate; } else if (Operation == "K") { CalRate = ActualRate; } else { CalRate = Rate; } }
                            // Example: Rate 100 with Qty 3 gives CalAmt 300.
                            CalAmt = CalRate * Qty;

                            if (dg[41, i].Value != null)
                            {
                                if (dg[41, i].Value.ToString() != "") { DiscPer = Convert.ToDouble(dg[41, i].Value.ToString()); }
                            }


                            // Example: DiscPer 10 on 300 gives DiscAmt 30 and Cash 270.
                            DiscAmt = CalAmt * DiscPer / 100;
                            Cash = CalAmt - DiscAmt;

                            if (dg[46, i].Value != null)
                            {
                                if (dg[46, i].Value.ToString() != "") { TDSAmt = Convert.ToDouble(dg[46, i].Value.ToString()); }

                            }
                            // Columns 46, 48, 50 and 53 hold percentages. The same variable first
                            // holds the percent and is then replaced by the amount. Each percent
                            // applies to Cash, the post-discount value, not to a previously taxed
                            // amount.
                            TDSAmt = Cash * TDSAmt / 100;

                            if (dg[48, i].Value != null)
                            {
                                if (dg[48, i].Value.ToString() != "") { TCSAmt = Convert.ToDouble(dg[48, i].Value.ToString()); }

                            }
                            TCSAmt = Cash * TCSAmt / 100;

                            if (dg[50, i].Value != null)
                            {
                                if (dg[50, i].Value.ToString() != "") { Tax1Amt = Convert.ToDouble(dg[50, i].Value.ToString()); }

                            }
                            Tax1Amt = Cash * Tax1Amt / 100;

                            if (dg[53, i].Value != null)
                            {
                                if (dg[53, i].Value.ToString() != "") { Tax2Amt = Convert.ToDouble(dg[53, i].Value.ToString()); }
                            }
                            Tax2Amt = Cash * Tax2Amt / 100;


                            // Example: 9 in both columns 50 and 53 on Cash 270 gives 24.3 each, so
                            // BedAmt is 48.6 and ExcTaxableAmt is 318.6.
                            BedAmt = TDSAmt + TCSAmt + Tax1Amt + Tax2Amt;
                            ExcTaxableAmt = Cash + BedAmt;

                            TtlRate = TtlRate + Rate;
                            TtlActualRate = TtlActualRate + ActualRate;
                            TtlCalAmt = TtlCalAmt + CalAmt;
                            TtlDiscAmt = TtlDiscAmt + DiscAmt;
                            TtlCash = TtlCash + Cash;
                            TtlTDS = TtlTDS + TDSAmt;
                            TtlTCS = TtlTCS + TCSAmt;
                            TtlTax1 = TtlTax1 + Tax1Amt;
                            TtlBedAmt = TtlBedAmt + BedAmt;
                            TtlTax2 = TtlTax2 + Tax2Amt;
                            // TtlTaxAmt, the sum of per-row ExcTaxableAmt, is the item total that
                            // seeds the subtotal chain below.
                            TtlTaxAmt = TtlTaxAmt + ExcTaxableAmt;

                        }
                    }
                }


                // Item totals go into the first footer row, in the columns matching their source
                // or computed columns.
                dg[28, dg.Rows.Count - RowCnt].Value = TtlRate;
                dg[29, dg.Rows.Count - RowCnt].Value = TtlActualRate;
                dg[35, dg.Rows.Count - RowCnt].Value = TtlCalAmt;
                dg[42, dg.Rows.Count - RowCnt].Value = TtlDiscAmt;
                dg[45, dg.Rows.Count - RowCnt].Value = TtlCash;
                dg[47, dg.Rows.Count - RowCnt].Value = TtlTDS;
                dg[49, dg.Rows.Count - RowCnt].Value = TtlTCS;
                dg[51, dg.Rows.Count - RowCnt].Value = TtlTax1;
                dg[52, dg.Rows.Count - RowCnt].Value = TtlBedAmt;
                dg[54, dg.Rows.Count - RowCnt].Value = TtlTax2;
                dg[55, dg.Rows.Count - RowCnt].Value = TtlTaxAmt;

                dg.Rows[dg.Rows.Count - RowCnt].DefaultCellStyle.BackColor = Color.LightPink;  


                // Evaluates every footer row whose column 10 starts with "C" or "TX", turning its
                // base (column 5) and rate text (column 54) into an amount in column 55.
                for (i = dg.Rows.Count - RowCnt; i <= dg.Rows.Count - 1; i++)
                {
                    if (dg[10, i].Value != null)
                    {
                        // A non-null column 10 value must have at least two characters unless it
                        // begins with "C". Otherwise Substring throws and the catch ends the
                        // calculation.
                        if (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX")
                        {
                            double dblVal = 0;
                            double CalRoundDouble = 0;
                            string OperReduce = "";
                            string OperAddOrRed = "";
                            string CalCyl = "";
                            string CalRound = "";

                            RtnAmt = 0;
                            // Column 2 supplies the operator whenever column 54 carries no
                            // operator suffix. A null here throws.
                            OperReduce = dg[2, i].Value.ToString();
                            OperAddOrRed = OperReduce;

                            if (dg[5, i].Value != null)
                            {
                                if (dg[5, i].Value.ToString().Length > 0) { double.TryParse(dg[5, i].Value.ToString(), out RtnAmt); } else { RtnAmt = 0; }
                            }
                            // Column 54 may end in an operator. For example, "18%" gives 18 with
                            // "%", while "250" parses whole and takes column 2's operator. If
                            // column 54 is null, CalRoundDouble stays 0 and the amount is 0.
                            if (dg[54, i].Value != null)
                            {
                                CalRound = dg[54, i].Value.ToString();
                                CalCyl = "#";
                                if (CalRound.Length > 1)
                                {
                                    CalCyl = CalRound.Substring(CalRound.Length - 1, 1);
                                    if (CalCyl == "*" || CalCyl == "x" || CalCyl == "X" || CalCyl == "=" || CalCyl == "%")
                                    {
                                        double.TryParse(CalRound.Substring(0, CalRound.Length - 1), out CalRoundDouble);
                                        OperAddOrRed = CalCyl;
                                    }
                                    else
                                    {
                                        double.TryParse(CalRound, out CalRoundDouble);
                                        CalCyl = "#";
                                        OperAddOrRed = OperReduce;                                       
                                    }
                                }
                                else if (CalRound.Length == 1)
                                {
                                    double.TryParse(CalRound, out CalRoundDouble);
                                    OperAddOrRed = OperReduce;
                                }
                                else
                                {
                                    CalRoundDouble = 0;
                                    OperAddOrRed = OperReduce;
                                }
                            }
                            // "*", "x" or "X" multiplies the base, "%" takes that percent of it,
                            // and "=" uses the figure as the amount itself. Any other operator
                            // leaves 0. Example: base 318.6 with "18%" gives 57.348.
                            if (CalRoundDouble == 0)
                            { dblVal = 0; }
                            else
                            {
                                if (OperAddOrRed == "*" || OperAddOrRed == "x" || OperAddOrRed == "X")
                                {
                                    dblVal = RtnAmt * CalRoundDouble;
                                }
                                else if (OperAddOrRed == "%")
                                {
                                    dblVal = (RtnAmt * CalRoundDouble) / 100;
                                }
                                else if (OperAddOrRed == "=")
                                {
                                    dblVal = CalRoundDouble;
                                }
                            }
                           
                            if (dg[3, i].Value != null)
                            {
                                if (Microsoft.VisualBasic.Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                                {
                                    string dblValStr = "";
                                    // In "T" mode a value whose decimal part is exactly ".5" goes
                                    // up to the next whole number. The check reads the number's
                                    // text and relies on the current culture writing a "." decimal
                                    // separator. Comparing against "T" is case-sensitive, unlike
                                    // "H" and "L".
                                    if (GSTTDSRndMethod == "T")
                                    {
                                        dblValStr = dblVal.ToString();
                                        string dblExploded = "";
                                        if (dblValStr.Contains("."))
                                        {
                                            int posOf = dblValStr.IndexOf(".");
                                            int pos = dblValStr.Length;
                                            // A gap of 3 between the point and the end means
                                            // exactly two decimals, and both are kept. Otherwise
                                            // only the first decimal digit is kept.
                                            if ((pos - posOf) == 3)
                                            {
                                                dblExploded = dblValStr.Substring((dblValStr.IndexOf(".") + 1), 2);
                                            }
                                            else
                                            {
                                                dblExploded = dblValStr.Substring((dblValStr.IndexOf(".") + 1), 1);
                                            }
                                        }

                                        // Examples: 12.5 and 12.537 become 13, because their kept
                                        // digits are "5". 12.53 ("53") and 12.4 stay unchanged.
                                        if (dblExploded == "5")
                                        {
                                            string dblVaalueInt = dblVal.ToString();
                                            double dblVal1 = Convert.ToDouble(dblVaalueInt.Substring(0, dblVaalueInt.IndexOf(".")));

                                            dblVal = dblVal1 + 1;
                                        }
                                    }
                                    else if (Microsoft.VisualBasic.Strings.UCase(GSTTDSRndMethod) == "H")
                                    {
                                        // "H" drops the decimals and adds 1 whenever any fraction
                                        // is shown. Example: 12.01 becomes 13, while 12 stays 12.
                                        dblValStr = dblVal.ToString();
                                        if (dblValStr.Contains("."))
                                        {
                                            dblValStr = dblValStr.Substring(0, dblValStr.IndexOf("."));
                                            dblVal = Convert.ToDouble(dblValStr.ToString());
                                            dblVal = dblVal + 1; 
                                        }
                                    }
                                    else if (Microsoft.VisualBasic.Strings.UCase(GSTTDSRndMethod) == "L")
                                    {
                                        // "L" drops the decimals. Example: 12.99 becomes 12.
                                        dblValStr = dblVal.ToString();
                                        if (dblValStr.Contains("."))
                                        {
                                            dblValStr = dblValStr.Substring(0, dblValStr.IndexOf("."));
                                            dblVal = Convert.ToDouble(dblValStr.ToString());
                                        }
                                    }
                                }
                            }
                            // Stored as text. The subtotal loops parse it back from column 55.
                            dg[55, i].Value = dblVal.ToString();
                        }
                    }
                }


                // First subtotal chain: the item total plus or minus the five charge amounts at
                // offsets 1–5.
                TtlBillAmt = TtlTaxAmt;  

                // TtlDiscAmt is reused here to sum the non-TDS charges of the first group. This
                // sum is later deducted from the T-01 TDS base.
                TtlDiscAmt = 0;

                for (i = dg.Rows.Count - RowCnt + 1; i <= dg.Rows.Count - RowCnt + 5; i++)
                {
                    RtnAmt = 0;
                    // A null column 55 or column 31 in these rows throws, and the catch ends the
                    // calculation.
                    double.TryParse(dg[55, i].Value.ToString(), out RtnAmt);

                    if (TDSCalFlag == "T")
                    {
                        if (Microsoft.VisualBasic.Strings.UCase(dg[3, i].Value.ToString()) != "TDS")
                        {
                            // double.Parse throws on text that TryParse above would quietly read
                            // as 0.
                            TtlDiscAmt = TtlDiscAmt + double.Parse(dg[55, i].Value.ToString());
                        }
                    }
                    // Column 31 gives the sign. Charges marked with anything other than "+" or "-"
                    // do not change the subtotal.
                    if (dg[31, i].Value.ToString() == "+")
                        TtlBillAmt = TtlBillAmt + RtnAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        TtlBillAmt = TtlBillAmt - RtnAmt;
                }

                // Subtotal for offsets 1–5 goes into offset 6.
                dg[55, dg.Rows.Count - RowCnt + 6].Value = TtlBillAmt;

                     

                // Each later group starts from the previous subtotal and adds or subtracts its
                // five charges in the same way, writing to offsets 12, 18, 24 and 30 in turn.
                SecBedAmt = TtlBillAmt;   

                for (i = dg.Rows.Count - RowCnt + 7; i <= dg.Rows.Count - RowCnt + 11; i++)
                {
                    RtnAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out RtnAmt);

                    if (dg[31, i].Value.ToString() == "+")
                        SecBedAmt = SecBedAmt + RtnAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        SecBedAmt = SecBedAmt - RtnAmt;
                }

                dg[55, dg.Rows.Count - RowCnt + 12].Value = SecBedAmt;



                AddSgst = SecBedAmt;  

                for (i = dg.Rows.Count - RowCnt + 13; i <= dg.Rows.Count - RowCnt + 17; i++)
                {
                    RtnAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out RtnAmt);

                    if (dg[31, i].Value.ToString() == "+")
                        AddSgst = AddSgst + RtnAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        AddSgst = AddSgst - RtnAmt;
                }

                dg[55, dg.Rows.Count - RowCnt + 18].Value = AddSgst;

               
                ExcTaxableAmt = AddSgst;  

                for (i = dg.Rows.Count - RowCnt + 19; i <= dg.Rows.Count - RowCnt + 23; i++)
                {
                    RtnAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out RtnAmt);

                    if (dg[31, i].Value.ToString() == "+")
                        ExcTaxableAmt = ExcTaxableAmt + RtnAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        ExcTaxableAmt = ExcTaxableAmt - RtnAmt;
                }

                dg[55, dg.Rows.Count - RowCnt + 24].Value = ExcTaxableAmt;


              
                ExcTaxAmt = ExcTaxableAmt;   

                for (i = dg.Rows.Count - RowCnt + 25; i <= dg.Rows.Count - RowCnt + 29; i++)
                {
                    RtnAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out RtnAmt);

                    if (dg[31, i].Value.ToString() == "+")
                        ExcTaxAmt = ExcTaxAmt + RtnAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        ExcTaxAmt = ExcTaxAmt - RtnAmt;
                }

                dg[55, dg.Rows.Count - RowCnt + 30].Value = ExcTaxAmt;

                // Example: 376.45 rounds to 376 with RoundOff -0.45, and 376.5 rounds to 377 with
                // RoundOff 0.5. In two-decimal mode RoundOff stays 0.
                if (BillAmtRndOffNeedTotal == "T")
                {
                    RoundOffAmt = System.Math.Round(ExcTaxAmt, 2, MidpointRounding.AwayFromZero);                 
                }
                else
                {
                    RoundOffAmt = System.Math.Round(ExcTaxAmt, 0, MidpointRounding.AwayFromZero);
                    RoundOff = System.Math.Round(RoundOffAmt - ExcTaxAmt, 2, MidpointRounding.AwayFromZero);
                }

                // Columns styled DarkBlue are summed over the "I" item rows into the grand-total
                // row. The last column is excluded by the loop bound. A non-numeric cell in such a
                // column throws.
                for (i = 0; i <= dg.Columns.Count - 2; i++)
                {
                    if (dg.Columns[i].DefaultCellStyle.ForeColor == Color.DarkBlue)
                    {
                        RtnAmt = 0;
                        for (int k = 1; k <= dg.Rows.Count - (RowCnt + 2); k++)
                        {
                            if (dg[10, k].Value != null)
                            {
                                if (dg[10, k].Value.ToString() == "I")
                                {
                                    if (dg[i, k].Value != null && dg[i, k].Value.ToString() != "")
                                    {
                                        RtnAmt = RtnAmt + Convert.ToDouble(dg[i, k].Value.ToString());
                                    }
                                }
                            }
                        }
                        dg[i, dg.Rows.Count - RowCnt + 32].Value = RtnAmt;
                    }
                }
                
                // Written after the column sums, so these values replace any DarkBlue sum in the
                // same cells.
                dg[28, dg.Rows.Count - RowCnt + 32].Value = TtlRate;
                dg[29, dg.Rows.Count - RowCnt + 32].Value = TtlActualRate;
                dg[55, dg.Rows.Count - RowCnt + 31].Value = RoundOff;
                dg[55, dg.Rows.Count - RowCnt + 32].Value = RoundOffAmt;

                // This pass writes into column 5 of the T-0x rows the base that the next
                // recalculation reads as RtnAmt. Like the earlier pass, it skips rows whose
                // column 10 is null.
                for (i = dg.Rows.Count - RowCnt; i <= dg.Rows.Count - 1; i++)
                {
                    if (dg[10, i].Value != null && (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX"))
                    {
                        // Column 1 carries the group code, and a null there throws. Each code's
                        // row gets the base its charges read on the next call.
                        switch (dg[1, i].Value.ToString())
                        {
                            case "T-01":
                                if (TDSCalFlag == "T")
                                {
                                    if (Microsoft.VisualBasic.Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                                    {
                                        // Example: item total 1000 with 50 of non-TDS first-group
                                        // charges gives a TDS base of 950 when the flag is "T".
                                        dg[5, i].Value = TtlTaxAmt - TtlDiscAmt;  
                                    }
                                    else
                                    {
                                        dg[5, i].Value = TtlTaxAmt;
                                    }
                                }
                                else
                                {
                                    dg[5, i].Value = TtlTaxAmt;  
                                }
                                break;
                            case "T-02":
                                // Groups 2 to 5 take the preceding subtotal as their base. The
                                // final subtotal (ExcTaxAmt) is not fed back as a base.
                                dg[5, i].Value = TtlBillAmt;   
                                break;
                            case "T-03":
                                dg[5, i].Value = SecBedAmt;  
                                break;
                            case "T-04":
                                dg[5, i].Value = AddSgst;  	
                                break;
                            case "T-05":
                                dg[5, i].Value = ExcTaxableAmt;   
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
 
        #endregion        
    }
}
