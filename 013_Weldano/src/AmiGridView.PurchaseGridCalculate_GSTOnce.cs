/*
 * Recalculates a purchase grid in one pass. For each item row (column 10 equal to "I") it derives
 * column 35 from columns 28/29 and 34, takes a deduction from the column 40 formula, works out
 * four rate-based amounts, and writes row totals into columns 52 and 55. It then fills a subtotal
 * row and works out column 55 of the charge rows (column 10 starting with "C" or "TX") in a fixed
 * 33-row tail from column 5 and a rate formula in column 34. Those rows are folded into a running
 * total over five blocks of five rows, and the last two tail rows receive a round-off and a net
 * amount. Settings come from the company INI file, and every row and column is addressed by
 * position, so the grid layout must match exactly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Weldano
{
    public partial class AmiGridView
    {
        /// <summary>
        /// The four rate-based amounts are worked out only when strGSTType is exactly "Registered"
        /// or ReverseFlag is true; otherwise those cells are set to 0. TDSRoundOffFlag selects the
        /// rounding for TDS charge rows: "T", "H" or "L", and any other value means rounding to the
        /// configured decimals. The grid needs at least 56 columns and enough rows for the 33-row
        /// tail plus the item rows above it.
        /// </summary>
        static void PurchaseGridCalculate_GSTOnce(ref DataGridView dg, string strGSTType, bool ReverseFlag, string TDSRoundOffFlag)
        {
            // Any exception ends the recalculation and is shown in a message box. Cells written
            // before the failure keep their new values, and later cells keep their old ones.
            try
            {
                // DataGridView Row Number Declaration start from here.
                int i;
                // DataGridView Row Number Declaration ends here.

                // Local Declaration Start from here.
                double dblDBAMT = 0;
                double dblBillAmount = 0;
                double dblcess = 0;
                double dblCGSTamt = 0;
                double dblsgstamt = 0;
                double dblGSTAmt2 = 0;
                double dblIGSTamt = 0;

                double dblInputGSTDrAmt = 0;
                double dblInputGSTCrAmt = 0;
                double dblInputGSTPer = 0;
                double dblInputGSTPer1 = 0;
                double dblInputGSTPer2 = 0;
                double dblInputGSTPer3 = 0;
                double dblInputGSTPer4 = 0;
                double dblROAmt = 0;
                double dblBillAmt = 0;
                double dblTotalGSTAmt = 0;
                double dblTotalAmt = 0;
                double dblTDSDRAmount = 0;

                // The _t variables accumulate across all item rows. They are written to the
                // subtotal row, and some are reused later for column 5 of the T-00 and T-01 rows.
                double dblDBAMT_t = 0;
                double dblcess_t = 0;
                double dblsgstamt_t = 0;
                double dblGSTAmt2_t = 0;
                double dblIGSTamt_t = 0;
                double dblInputGSTDrAmt_t = 0;
                double dblInputGSTCrAmt_t = 0;
                double dblROAmt_t = 0;
                double dblBillAmt_t = 0;
                double dblTotalGSTAmt_t = 0;
                double dblTotalAmt_t = 0;

                // Each header amount holds the running total after one of the first four five-row
                // blocks in the tail. They become column 5 of the T-02 to T-05 rows at the end.
                double dblHeaderAmt1 = 0;
                double dblHeaderAmt2 = 0;
                double dblHeaderAmt3 = 0;
                double dblHeaderAmt4 = 0;

                // The BaleNo value read here is replaced by 33 further down, so the tail size used
                // by every index below is always 33 rows.
                int iBaleRow = AmiGridView.BaleNo;
                double dblRoundOffAmt = 0;
                double dblNetBillAmt = 0;
                // Column 45 total for rows whose column 2 group equals the GSTChargesGroup
                // setting. It is subtracted from two totals just before the T-00 and T-01 rows are
                // set.
                double dblBillAmount_tc = 0;

                string sRoundOff = "";
                string sTDSFlag = "";
                string sBillAmtROFlag = "";
                int iDecPlace = 2;
                long lngSurplusEntity = 0;
                string sSignFlag = "";
                double dblNetAdjAmt = 0;

                // Local Declaration  ends here.

                sRoundOff = ClassLibrary1.INIAccess.INIRead(AmiGridView.CmpIniPath, "Common", "RoundOff", "F");

                // The INI setting is used only when the argument is empty. Any other value, even
                // an unrecognised one, is used exactly as passed.
                if (TDSRoundOffFlag == "")
                {
                    TDSRoundOffFlag = ClassLibrary1.INIAccess.INIRead(AmiGridView.CmpIniPath, "Common", "GSTTDSRoundOff", "T");
                }

                sTDSFlag = ClassLibrary1.INIAccess.INIRead(AmiGridView.CmpIniPath, "Common", "TDSCalculationFlag", "F");
                sBillAmtROFlag = ClassLibrary1.INIAccess.INIRead(AmiGridView.CmpIniPath, "Common", "BillAmtRoungOff", "F");
                iDecPlace = 2;
                // int.Parse throws on a non-numeric setting. Since no cell has been written yet,
                // the catch then shows the message and the grid is left unchanged.
                iDecPlace = int.Parse(ClassLibrary1.INIAccess.INIRead(AmiGridView.CmpIniPath, "Common", "purrnddigit", "2"));
                // Defaults to 0. Item rows with an empty or unparsable column 2 also get group 0,
                // so they match this default.
                lngSurplusEntity = long.Parse(ClassLibrary1.INIAccess.INIRead(AmiGridView.CmpIniPath, "Global", "GSTChargesGroup", "0"));
                sSignFlag = "";
                // Tail layout relative to Count: Count-33 is the subtotal row. Five blocks of five
                // rows start at Count-32, Count-26, Count-20, Count-14 and Count-8, and each is
                // followed by its total row at Count-27, -21, -15, -9 and -3. Count-2 is the
                // round-off row and Count-1 the net row.
                iBaleRow = 33;

                // Item rows run from 1 to Count-35, so row 0 and row Count-34 are in neither the
                // item loop nor the tail. For example, with 50 rows, items are rows 1 to 15, row
                // 16 is skipped, and the tail is rows 17 to 49.
                for (i = 1; (i <= (dg.Rows.Count - (iBaleRow + 2))); i++)
                {

                    if ((dg[10, i].Value != null))
                    {
                        // The comparison is exact and case-sensitive, so rows marked "i" or " I"
                        // are ignored here and in the column totals further down.
                        if ((dg[10, i].Value.ToString() == "I"))
                        {
                            // These are reset for each row so that an empty rate cell, or a party
                            // that is neither registered nor reverse charge, yields 0 instead of
                            // the previous row's value.
                            dblcess = 0;
                            dblCGSTamt = 0;
                            dblBillAmt = 0;
                            dblsgstamt = 0;
                            dblGSTAmt2 = 0;
                            dblIGSTamt = 0;
                            dblROAmt = 0;
                            dblTotalGSTAmt = 0;
                            dblBillAmount = 0;
                            dblTDSDRAmount = 0;
                            dblInputGSTPer1 = 0;
                            dblInputGSTPer2 = 0;
                            dblInputGSTPer3 = 0;
                            dblInputGSTPer4 = 0;

                            // TryParse leaves 0 on failure, so a non-numeric column 2 is treated
                            // as group 0.
                            long lngSPEntryGrp = 0;
                            if (!((dg[2, i].Value == null))
                                && dg[2, i].Value.ToString() != "")
                            {
                                long.TryParse(dg[2, i].Value.ToString(), out lngSPEntryGrp);
                            }
                            else
                            {
                                long.TryParse("0", out lngSPEntryGrp);
                            }

                            // double.TryParse sets the value to 0 when the text is not a number,
                            // so bad text in columns 28, 29, 34 and 35 counts as zero rather than
                            // failing.
                            if ((dg[28, i].Value != null))
                            {
                                double.TryParse(dg[28, i].Value.ToString(), out dblInputGSTDrAmt);
                            }
                            else
                            {
                                double.TryParse("0.00", out dblInputGSTDrAmt);
                            }
                            if ((dg[29, i].Value != null))
                            {
                                double.TryParse(dg[29, i].Value.ToString(), out dblInputGSTCrAmt);
                            }
                            else
                            {
                                double.TryParse("0.00", out dblInputGSTCrAmt);
                            }
                            // Column 31 is only read when present. A null cell leaves the sign
                            // flag empty, because the variable is reset for each row.
                            sSignFlag = "";
                            if ((dg[31, i].Value != null))
                            {
                                sSignFlag = dg[31, i].Value.ToString();
                            }
                            if ((dg[34, i].Value != null))
                            {
                                double.TryParse(dg[34, i].Value.ToString(), out dblInputGSTPer);
                            }
                            else
                            {
                                double.TryParse("0.00", out dblInputGSTPer);
                            }

                            // The value read from column 35 is overwritten a few lines below by
                            // the computed amount, so the old cell content never affects the
                            // result.
                            if ((dg[35, i].Value != null))
                            {
                                double.TryParse(dg[35, i].Value.ToString(), out dblcess);
                            }
                            else
                            {
                                double.TryParse("0.00", out dblcess);
                            }

                            // Flags "M" and "K" take the column 29 amount. "P" and any other
                            // value, including empty, take column 28.
                            if (sSignFlag == "P")
                                dblDBAMT = dblInputGSTDrAmt;
                            else if (sSignFlag == "M")
                                dblDBAMT = dblInputGSTCrAmt;
                            else if (sSignFlag == "K")
                                dblDBAMT = dblInputGSTCrAmt;
                            else
                                dblDBAMT = dblInputGSTDrAmt;

                            // Example: a column 28 amount of 400 with "P" and a column 34 value of
                            // 2.5 gives 1000, rounded to iDecPlace and written back to column 35.
                            dblcess = dblDBAMT * dblInputGSTPer;
                            dblcess = System.Math.Round(dblcess, iDecPlace, MidpointRounding.AwayFromZero);
                            dg[35, i].Value = dblcess;

                            string sFormulaChar = "";

                            if ((dg[40, i].Value != null) && dg[40, i].Value.ToString() != "")
                            {
                                sFormulaChar = dg[40, i].Value.ToString();
                            }

                            // Column 40 has three forms. Text with "%", such as "=10%" or "10%",
                            // is a percent of the column 35 amount. Text with "=" but no "%", such
                            // as "=75", is a fixed amount. Any other non-empty text must be a
                            // plain number and is also taken as a percent. Empty text gives 0.
                            if (sFormulaChar.Contains("%"))
                            {
                                string sCalValue = sFormulaChar.ToString();
                                sCalValue = sCalValue.Replace("=", string.Empty).Replace("%", string.Empty);
                                if (sCalValue.Trim().Length > 0)
                                {
                                    // Only "=" and "%" are stripped, so the text must still parse
                                    // as a number here. If it does not, double.Parse throws and
                                    // the method stops.
                                    dblTDSDRAmount = double.Parse(sCalValue.ToString());
                                    // Example: "=10%" with a column 35 amount of 1000 gives 10 and
                                    // then 1000 * 10 / 100 = 100.
                                    dblCGSTamt = dblcess * dblTDSDRAmount / 100;
                                }
                            }
                            else if (sFormulaChar.Contains("="))
                            {
                                string sCalValue = sFormulaChar.ToString();
                                sCalValue = sCalValue.Replace("=", string.Empty);

                                if (sCalValue.Trim().Length > 0)
                                {
                                    // Here the remaining text is the deduction itself, for example
                                    // "=75" gives 75 whatever the column 35 amount is.
                                    dblCGSTamt = double.Parse(sCalValue.ToString());

                                }

                            }
                            else if (sFormulaChar != "")
                            {
                                // double.Parse throws if the text is not a number, and this ends
                                // the whole recalculation.
                                dblTDSDRAmount = double.Parse(sFormulaChar.ToString());
                                dblCGSTamt = dblcess * dblTDSDRAmount / 100;

                            }

                            // The column 28 and 29 totals add the raw amounts of every item row,
                            // whichever one the sign flag picked.
                            dblInputGSTDrAmt_t = dblInputGSTDrAmt_t + dblInputGSTDrAmt;
                            dblInputGSTCrAmt_t = dblInputGSTCrAmt_t + dblInputGSTCrAmt;
                            dblcess_t = dblcess_t + dblcess;
                            dblCGSTamt = System.Math.Round(dblCGSTamt, iDecPlace, MidpointRounding.AwayFromZero);
                            dg[42, i].Value = dblCGSTamt;
                            // Column 45 is the column 35 amount less the column 42 deduction, for
                            // example 1000 - 100 = 900. It is the base for all four rate-based
                            // amounts.
                            dblBillAmt = dblcess - dblCGSTamt;
                            dg[45, i].Value = dblBillAmt;

                            if ((dg[46, i].Value != null) && dg[46, i].Value.ToString() != "")
                            {
                                // double.Parse throws on non-numeric rate text. An empty or null
                                // cell leaves the rate at 0.
                                dblInputGSTPer1 = double.Parse(dg[46, i].Value.ToString());
                            }

                            // Tax amounts are worked out only for registered parties or reverse
                            // charge. Otherwise each of the four tax amounts stays 0 for the row,
                            // and the grid cells are set to 0 as well.
                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                if (dg[47, i].Value != null && dg[47, i].Value.ToString() != "")
                                {
                                    if (System.Convert.ToDouble(dg[47, i].Value) == 0)
                                    {
                                        // Example: a column 45 amount of 900 at a column 46 rate
                                        // of 9 gives 81.
                                        dblsgstamt = dblBillAmt * dblInputGSTPer1 / 100;
                                        dblsgstamt = System.Math.Round(dblsgstamt, iDecPlace, MidpointRounding.AwayFromZero);
                                        dg[47, i].Value = dblsgstamt;
                                    }
                                }
                                else
                                {
                                    dblsgstamt = dblBillAmt * dblInputGSTPer1 / 100;
                                    dblsgstamt = System.Math.Round(dblsgstamt, iDecPlace, MidpointRounding.AwayFromZero);
                                    dg[47, i].Value = dblsgstamt;
                                }

                                // The amount is re-read from the cell so that a kept manual value,
                                // rounded to iDecPlace, is the one that feeds the row total and
                                // the grid totals.
                                dblsgstamt = System.Convert.ToDouble(dg[47, i].Value);
                                dblsgstamt = System.Math.Round(dblsgstamt, iDecPlace, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                // dblsgstamt was reset to 0 for this row, so the cell always
                                // becomes 0 here.
                                dg[47, i].Value = dblsgstamt;
                            }

                            if ((dg[48, i].Value != null) && dg[48, i].Value.ToString() != "")
                            {
                                dblInputGSTPer2 = double.Parse(dg[48, i].Value.ToString());
                            }

                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                if (dg[49, i].Value != null && dg[49, i].Value.ToString() != "")
                                {
                                    if (System.Convert.ToDouble(dg[49, i].Value) == 0)
                                    {
                                        dblGSTAmt2 = dblBillAmt * dblInputGSTPer2 / 100;
                                        dblGSTAmt2 = System.Math.Round(dblGSTAmt2, iDecPlace, MidpointRounding.AwayFromZero);
                                        dg[49, i].Value = dblGSTAmt2.ToString();
                                    }
                                }
                                else
                                {
                                    dblGSTAmt2 = dblBillAmt * dblInputGSTPer2 / 100;
                                    dblGSTAmt2 = System.Math.Round(dblGSTAmt2, iDecPlace, MidpointRounding.AwayFromZero);
                                    dg[49, i].Value = dblGSTAmt2.ToString();
                                }

                                dblGSTAmt2 = System.Convert.ToDouble(dg[49, i].Value);
                                dblGSTAmt2 = System.Math.Round(dblGSTAmt2, iDecPlace, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                dg[49, i].Value = dblGSTAmt2.ToString();
                            }

                            if ((dg[50, i].Value != null) && dg[50, i].Value.ToString() != "")
                            {
                                dblInputGSTPer3 = double.Parse(dg[50, i].Value.ToString());
                            }
                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                if (dg[51, i].Value != null && dg[51, i].Value.ToString() != "")
                                {
                                    if (System.Convert.ToDouble(dg[51, i].Value) == 0)
                                    {
                                        dblIGSTamt = dblBillAmt * dblInputGSTPer3 / 100;
                                        dblIGSTamt = System.Math.Round(dblIGSTamt, iDecPlace, MidpointRounding.AwayFromZero);
                                        dg[51, i].Value = dblIGSTamt;
                                    }
                                }
                                else
                                {
                                    dblIGSTamt = dblBillAmt * dblInputGSTPer3 / 100;
                                    dblIGSTamt = System.Math.Round(dblIGSTamt, iDecPlace, MidpointRounding.AwayFromZero);
                                    dg[51, i].Value = dblIGSTamt;
                                }

                                dblIGSTamt = System.Convert.ToDouble(dg[51, i].Value);
                                dblIGSTamt = System.Math.Round(dblIGSTamt, iDecPlace, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                dg[51, i].Value = dblIGSTamt;
                            }

                            if ((dg[53, i].Value != null) && dg[53, i].Value.ToString() != "")
                            {
                                dblInputGSTPer4 = double.Parse(dg[53, i].Value.ToString());
                            }
                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                if (dg[54, i].Value != null && dg[54, i].Value.ToString() != "")
                                {
                                    if (System.Convert.ToDouble(dg[54, i].Value) == 0)
                                    {
                                        dblROAmt = dblBillAmt * dblInputGSTPer4 / 100;
                                        dblROAmt = System.Math.Round(dblROAmt, iDecPlace, MidpointRounding.AwayFromZero);
                                        dg[54, i].Value = dblROAmt;
                                    }
                                }
                                else
                                {
                                    dblROAmt = dblBillAmt * dblInputGSTPer4 / 100;
                                    dblROAmt = System.Math.Round(dblROAmt, iDecPlace, MidpointRounding.AwayFromZero);
                                    dg[54, i].Value = dblROAmt;
                                }

                                dblROAmt = System.Convert.ToDouble(dg[54, i].Value);
                                dblROAmt = System.Math.Round(dblROAmt, iDecPlace, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                dg[54, i].Value = dblROAmt;
                            }
                            // Column 52 is the sum of the four amounts, and column 55 is column 45
                            // plus that sum. For example, 900 + 81 + 81 + 0 + 0 gives a column 55
                            // value of 1062.
                            dblTotalGSTAmt = dblsgstamt + dblGSTAmt2 + dblIGSTamt + dblROAmt;
                            dblTotalGSTAmt_t = dblTotalGSTAmt_t + dblTotalGSTAmt;

                            dg[52, i].Value = dblTotalGSTAmt;
                            dblBillAmount = dblBillAmt + dblTotalGSTAmt;
                            dg[55, i].Value = dblBillAmount;

                            // dblDBAMT_t accumulates the column 42 deductions, not the amounts
                            // picked by the sign flag.
                            dblDBAMT_t = dblDBAMT_t + dblCGSTamt;
                            dblBillAmt_t = dblBillAmt_t + dblBillAmt;
                            // Only column 45 is collected for matching groups. Later it is taken
                            // off both the column 45 total and the column 55 total.
                            if (lngSPEntryGrp == lngSurplusEntity)
                                dblBillAmount_tc = dblBillAmount_tc + dblBillAmt;
                            dblsgstamt_t = dblsgstamt_t + dblsgstamt;
                            dblGSTAmt2_t = dblGSTAmt2_t + dblGSTAmt2;
                            dblIGSTamt_t = dblIGSTamt_t + dblIGSTamt;
                            dblROAmt_t = dblROAmt_t + dblROAmt;
                            // dblTotalAmt_t, the sum of column 55 over item rows, is the starting
                            // value of the running header total below.
                            dblTotalAmt_t = dblTotalAmt_t + dblBillAmount;
                        }

                    }

                }
                // Display Sub Total For Every RowHeader.

                dg[28, dg.Rows.Count - iBaleRow].Value = dblInputGSTDrAmt_t;
                // The subtotal row at Count-33 receives the item-row sums for each computed
                // column. It is overwritten on every call, so it never adds to a previous result.
                dg[29, dg.Rows.Count - iBaleRow].Value = dblInputGSTCrAmt_t;
                dg[35, dg.Rows.Count - iBaleRow].Value = dblcess_t;
                dg[42, dg.Rows.Count - iBaleRow].Value = dblDBAMT_t;
                dg[45, dg.Rows.Count - iBaleRow].Value = dblBillAmt_t;
                dg[47, dg.Rows.Count - iBaleRow].Value = dblsgstamt_t;
                dg[49, dg.Rows.Count - iBaleRow].Value = dblGSTAmt2_t;
                dg[51, dg.Rows.Count - iBaleRow].Value = dblIGSTamt_t;
                dg[52, dg.Rows.Count - iBaleRow].Value = dblTotalGSTAmt_t;
                dg[54, dg.Rows.Count - iBaleRow].Value = dblROAmt_t;
                dg[55, dg.Rows.Count - iBaleRow].Value = dblTotalAmt_t;

                // Only the subtotal row is highlighted. Other rows keep their existing style.
                dg.Rows[dg.Rows.Count - iBaleRow].DefaultCellStyle.BackColor = Color.LightPink;
                // This pass covers the whole 33-row tail and computes column 55 only for rows
                // whose column 10 starts with "C" or "TX". Other tail rows keep their column 55.
                for (i = (dg.Rows.Count - iBaleRow); (i
                            <= (dg.Rows.Count - 1)); i++)
                {
                    if (!((dg[10, i].Value == null)))
                    {
                        if (((dg[10, i].Value.ToString().Substring(0, 1) == "C")
                                    || (dg[10, i].Value.ToString().Substring(0, 2) == "TX")))
                        {
                            double dblAmt = 0;
                            double dblRate = 0;
                            double dblResult = 0;
                            // sAccCode starts as the column 2 text and is replaced only when
                            // column 34 ends in an operator character. It then decides which
                            // formula is applied.
                            string sIacode = dg[2, i].Value.ToString();
                            string sAccCode = sIacode;
                            // A null or empty column 5 leaves the base amount at 0, and
                            // non-numeric text also gives 0 through TryParse.
                            if (!((dg[5, i].Value == null)))
                            {
                                if (dg[5, i].Value.ToString().Length > 0)
                                    double.TryParse(dg[5, i].Value.ToString(), out dblAmt);
                                else
                                    dblAmt = 0;
                            }

                            if (!((dg[34, i].Value == null)))
                            {
                                string sMultiChar = dg[34, i].Value.ToString();
                                string sFormulaChar = "#";
                                // The last character of column 34 may be an operator. "18%" gives
                                // 18 percent of column 5. "2*", "2x" or "2X" multiply column 5 by
                                // 2. "500=" sets the result to 500. A single character is always
                                // parsed as a plain number.
                                if (sMultiChar.Length > 1)
                                {
                                    sFormulaChar = sMultiChar.Substring((sMultiChar.Length - 1), 1);
                                    if ((sFormulaChar == "*" || sFormulaChar == "x" || sFormulaChar == "X" || sFormulaChar == "=" || sFormulaChar == "%"))
                                    {
                                        double.TryParse(sMultiChar.Substring(0, (sMultiChar.Length - 1)), out dblRate);
                                        sAccCode = sFormulaChar;
                                    }
                                    else
                                    {
                                        // Without a trailing operator, sAccCode holds the column 2
                                        // code, none of the formula branches below match, and the
                                        // result stays 0.
                                        double.TryParse(sMultiChar, out dblRate);
                                        sFormulaChar = "#";
                                        sAccCode = sIacode;
                                    }
                                }
                                else if (sMultiChar.Length == 1)
                                {
                                    double.TryParse(sMultiChar, out dblRate);
                                    sAccCode = sIacode;
                                }
                                else
                                {
                                    dblRate = 0;
                                    sAccCode = sIacode;
                                }
                            }

                            // A zero or unparsable rate gives a result of 0 whatever the operator
                            // is.
                            if (dblRate == 0)
                            {
                                dblResult = 0;
                            }
                            else
                            {
                                if (sAccCode == "*" || sAccCode == "x" || sAccCode == "X")
                                {
                                    dblResult = dblAmt * dblRate;
                                }
                                else if (sAccCode == "%")
                                {
                                    dblResult = dblAmt * dblRate / 100;
                                }
                                else if (sAccCode == "=")
                                {
                                    dblResult = dblRate;
                                }
                            }

                            if (!((dg[3, i].Value == null)))
                            {
                                // Only rows whose column 3 reads "TDS" in any letter case use
                                // TDSRoundOffFlag. All other rows are rounded to iDecPlace.
                                if ((Strings.UCase(dg[3, i].Value.ToString()) == "TDS"))
                                {
                                    string dblBillAmtH = "";
                                    // "T" is compared case-sensitively, so "t" falls through to
                                    // decimal rounding, while "H" and "L" are matched in any case.
                                    if (TDSRoundOffFlag == "T")
                                    {
                                        // Whole number
                                        dblResult = System.Math.Round(dblResult, MidpointRounding.AwayFromZero);
                                    }
                                    else if (Strings.UCase(TDSRoundOffFlag) == "H")
                                    {
                                        // High
                                        dblBillAmtH = dblResult.ToString();
                                        // The value is cut at the first "." of its text and raised
                                        // by one only if a "." was present. For example, 123.4
                                        // becomes 124, while 123 stays 123.
                                        if (dblBillAmtH.Contains("."))
                                        {
                                            dblBillAmtH = dblBillAmtH.Substring(0, dblBillAmtH.IndexOf("."));
                                            dblResult = System.Convert.ToDouble(dblBillAmtH.ToString());
                                            dblResult = (dblResult + 1);
                                        }
                                    }
                                    else if (Strings.UCase(TDSRoundOffFlag) == "L")
                                    {
                                        // Low
                                        dblBillAmtH = dblResult.ToString();
                                        // Cutting at the "." drops the fraction. For example,
                                        // 123.9 becomes 123.
                                        if (dblBillAmtH.Contains("."))
                                        {
                                            dblBillAmtH = dblBillAmtH.Substring(0, dblBillAmtH.IndexOf("."));
                                            dblResult = System.Convert.ToDouble(dblBillAmtH.ToString());
                                        }
                                    }
                                    else
                                    {
                                        //round Off
                                        dblResult = System.Math.Round(dblResult, iDecPlace, MidpointRounding.AwayFromZero);
                                    }
                                }
                                else
                                {

                                    dblResult = System.Math.Round(dblResult, iDecPlace, MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {

                                dblResult = System.Math.Round(dblResult, iDecPlace, MidpointRounding.AwayFromZero);
                            }
                            // Column 55 of charge rows is stored as text, and the header loops
                            // below read it back with TryParse.
                            dg[55, i].Value = dblResult.ToString();
                        }
                    }
                }
                // Header Wise Total Summery 

                dblTotalAmt = dblTotalAmt_t;
                // dblNetAdjAmt collects the non-TDS amounts of the first block only. It is used
                // for a TDS row's column 5 at the end when TDSCalculationFlag is "T".
                dblNetAdjAmt = 0;
                // First block, rows Count-32 to Count-28. Columns 3, 31 and 55 of these rows are
                // read with ToString directly, so they must not be null.
                for (i = (dg.Rows.Count - iBaleRow + 1); (i
                            <= (dg.Rows.Count - iBaleRow + 5)); i++)
                {
                    double dblResAmt = 0;
                    // TryParse gives 0 for non-numeric text. The double.Parse used for
                    // dblNetAdjAmt below throws on the same text instead.
                    double.TryParse(dg[55, i].Value.ToString(), out dblResAmt);
                    if (sTDSFlag == "T")
                    {
                        if (Strings.UCase(dg[3, i].Value.ToString()) != "TDS")
                        {
                            dblNetAdjAmt = dblNetAdjAmt + double.Parse(dg[55, i].Value.ToString());
                        }
                    }
                    // Column 31 decides the sign: "+" adds, "-" subtracts, and any other value
                    // leaves the running total unchanged. Such a row still counts towards
                    // dblNetAdjAmt.
                    if (dg[31, i].Value.ToString() == "+")
                        dblTotalAmt = dblTotalAmt + dblResAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        dblTotalAmt = dblTotalAmt - dblResAmt;
                }


                dblTotalAmt = System.Math.Round(dblTotalAmt, iDecPlace, MidpointRounding.AwayFromZero);
                // Example: an item total of 10000 with +180 and -100 in block one gives 10080 at
                // Count-27. The next block starts from that value, because the total is not reset.
                dg[55, dg.Rows.Count - iBaleRow + 6].Value = dblTotalAmt;
                dblHeaderAmt1 = dblTotalAmt;

                // The second to fifth blocks repeat the same rule. Each starts from the previous
                // block's total and writes its own total to the row after its five rows.
                for (i = (dg.Rows.Count - iBaleRow + 7); (i
                            <= (dg.Rows.Count - iBaleRow + 11)); i++)
                {
                    double dblResAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out dblResAmt);
                    if (dg[31, i].Value.ToString() == "+")
                        dblTotalAmt = dblTotalAmt + dblResAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        dblTotalAmt = dblTotalAmt - dblResAmt;
                }
                dblTotalAmt = System.Math.Round(dblTotalAmt, iDecPlace, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - iBaleRow + 12].Value = dblTotalAmt;
                dblHeaderAmt2 = dblTotalAmt;

                for (i = (dg.Rows.Count - iBaleRow + 13); (i
                            <= (dg.Rows.Count - iBaleRow + 17)); i++)
                {
                    double dblResAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out dblResAmt);

                    if (dg[31, i].Value.ToString() == "+")
                        dblTotalAmt = dblTotalAmt + dblResAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        dblTotalAmt = dblTotalAmt - dblResAmt;
                }
                dblTotalAmt = System.Math.Round(dblTotalAmt, iDecPlace, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - iBaleRow + 18].Value = dblTotalAmt;
                dblHeaderAmt3 = dblTotalAmt;

                for (i = (dg.Rows.Count - iBaleRow + 19); (i
                            <= (dg.Rows.Count - iBaleRow + 23)); i++)
                {
                    double dblResAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out dblResAmt);

                    if (dg[31, i].Value.ToString() == "+")
                        dblTotalAmt = dblTotalAmt + dblResAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        dblTotalAmt = dblTotalAmt - dblResAmt;
                }
                dblTotalAmt = System.Math.Round(dblTotalAmt, iDecPlace, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - iBaleRow + 24].Value = dblTotalAmt;
                dblHeaderAmt4 = dblTotalAmt;

                for (i = (dg.Rows.Count - iBaleRow + 25); (i
                            <= (dg.Rows.Count - iBaleRow + 29)); i++)
                {
                    double dblResAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out dblResAmt);

                    if (dg[31, i].Value.ToString() == "+")
                        dblTotalAmt = dblTotalAmt + dblResAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        dblTotalAmt = dblTotalAmt - dblResAmt;
                }
                dblTotalAmt = System.Math.Round(dblTotalAmt, iDecPlace, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - iBaleRow + 30].Value = dblTotalAmt;

                // With BillAmtRoungOff "T", the net amount stays at iDecPlace decimals and the
                // round-off is 0. Otherwise the net is rounded to a whole number. For example,
                // 10080.45 gives a net of 10080 and a round-off of -0.45, and 10080.5 gives 10081
                // and 0.5.
                if (sBillAmtROFlag == "T")
                {
                    dblNetBillAmt = System.Math.Round(dblTotalAmt, iDecPlace, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // round Off
                    dblNetBillAmt = System.Math.Round(dblTotalAmt, 0, MidpointRounding.AwayFromZero);
                    dblRoundOffAmt = System.Math.Round((dblNetBillAmt - dblTotalAmt), iDecPlace, MidpointRounding.AwayFromZero);
                }

                int z = 0;
                for (z = 0; z < dg.Columns.Count - 1; z++)
                {

                    if (dg.Columns[z].DefaultCellStyle.ForeColor == Color.DarkBlue)
                    {
                        double dblColumnTotal = 0;
                        for (i = 1; (i <= (dg.Rows.Count - (iBaleRow + 2))); i++)
                        {
                            if ((dg[10, i].Value != null))
                            {
                                if ((dg[10, i].Value.ToString() == "I"))
                                {
                                    if (!((dg[z, i].Value == null) || dg[z, i].Value.ToString() == ""))
                                    {
                                        dblColumnTotal = dblColumnTotal + System.Convert.ToDouble(dg[z, i].Value.ToString());
                                    }
                                }
                            }
                        }
                        // The net row doubles as the column totals row. Column 55 of this row is
                        // overwritten with the net amount afterwards, so the net amount wins even
                        // if column 55 is DarkBlue.
                        dg[z, dg.Rows.Count - iBaleRow + 32].Value = dblColumnTotal;
                    }

                }
                // Columns 28 and 29 of the net row always get the item totals, whatever their
                // style, replacing any column total just written.
                dg[28, dg.Rows.Count - iBaleRow + 32].Value = dblInputGSTDrAmt_t;
                dg[29, dg.Rows.Count - iBaleRow + 32].Value = dblInputGSTCrAmt_t;

                // Column 0 of the round-off row acts as a switch. When it holds a value that
                // converts to false, round-off is dropped and the net stays unrounded. An empty or
                // null cell keeps the rounding, and Convert.ToBoolean throws on text other than a
                // boolean.
                if (!(dg[0, dg.Rows.Count - iBaleRow + 31].Value == null || dg[0, dg.Rows.Count - iBaleRow + 31].Value.ToString() == ""))
                {
                    if (!System.Convert.ToBoolean(dg[0, dg.Rows.Count - iBaleRow + 31].Value))
                    {
                        dblRoundOffAmt = 0;
                        dblNetBillAmt = dblTotalAmt;
                    }

                }

                dg[55, dg.Rows.Count - iBaleRow + 31].Value = dblRoundOffAmt;
                dg[55, dg.Rows.Count - iBaleRow + 32].Value = dblNetBillAmt;

                // The matched-group column 45 total is removed from both totals only at this
                // point, after the header blocks have already used the full dblTotalAmt_t.
                dblTotalAmt_t = dblTotalAmt_t - dblBillAmount_tc;
                dblBillAmt_t = dblBillAmt_t - dblBillAmount_tc;

                // Column 55 of these rows was already computed from the old column 5 values
                // earlier in this call. The column 5 values set here take effect only on the next
                // recalculation.
                for (i = (dg.Rows.Count - iBaleRow); i <= dg.Rows.Count - 1; i++)
                {
                    // As in the earlier pass, a tail row with a null column 10 is skipped.
                    if ((dg[10, i].Value != null) && ((dg[10, i].Value.ToString().Substring(0, 1) == "C")
                                       || (dg[10, i].Value.ToString().Substring(0, 2) == "TX")))
                    {

                        // The column 1 code chooses the amount. T-00 gets the column 45 total and
                        // T-01 the column 55 total, both less the matched group. T-02 to T-05 get
                        // the block one to four totals. Other codes leave column 5 unchanged.
                        switch (dg[1, i].Value.ToString())
                        {
                            case "T-00":
                                dg[5, i].Value = dblBillAmt_t;
                                break;
                            case "T-01":

                                if (sTDSFlag == "T")
                                {
                                    if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                                    {
                                        // Example: a column 55 total of 9000, with non-TDS
                                        // block-one amounts of 180 and 100, gives a TDS base of
                                        // 8720.
                                        dg[5, i].Value = (dblTotalAmt_t - dblNetAdjAmt);
                                    }
                                    else
                                    {

                                        dg[5, i].Value = dblTotalAmt_t;
                                    }
                                }
                                else
                                {

                                    dg[5, i].Value = dblTotalAmt_t;
                                }

                                break;
                            case "T-02":
                                dg[5, i].Value = dblHeaderAmt1;
                                break;
                            case "T-03":
                                dg[5, i].Value = dblHeaderAmt2;
                                break;
                            case "T-04":
                                dg[5, i].Value = dblHeaderAmt3;
                                break;
                            case "T-05":

                                dg[5, i].Value = dblHeaderAmt4;
                                break;
                            default:


                                break;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // Only the exception message is shown. The method returns normally, so callers
                // cannot tell that the recalculation stopped partway.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
