/*
 * Recomputes a voucher-style grid in one pass. Each item row flagged "I" gets an amount, a
 * deduction, tax amounts and a line total, and the sums land in the first row of a 33-row trailer.
 * Charge rows in the trailer then get amounts from a base in column 5 and a rate with an operator
 * suffix. Five cascading stages fold those charges into successive subtotals, each stage starting
 * from the previous one, and a bill round-off step and per-column totals follow. The stage results
 * are finally written back as bases into rows coded T-00 to T-05, and only the charge step of the
 * next call reads them, so results depend on the order of repeated calls.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using ExpandableGridView;
using ClassLibrary1;
using GsmComm.GsmCommunication;
using GsmComm.PduConverter;
using Microsoft.VisualBasic;

namespace Weldano
{
    public partial class AmiGridView
    {

        /// <summary>
        /// Recalculates the whole voucher grid in place. Item rows run from row 1 to Count-35, and
        /// a fixed block of 33 trailer rows starts at Count-33. Any exception ends the run and is
        /// shown in a message box, and cells written before the failure keep their new values.
        /// </summary>
        static void ExpenseIncomeGridCalculate_GSTOnce(ref DataGridView dg,string strGSTType,bool ReverseFlag,string TDSRoundOffFlag)
        { 
            try
            {
                double dRoundOff = 0, dNetAmount = 0, dpur_invNetAmount = 0, dpur_invTDSAmount = 0, dAmount = 0, dCGSTAmt = 0, dSGSTAmt = 0, dIGSTAmt = 0, dcessamt = 0, dcesspercent = 0, dTotAmt = 0, dTdsAmt = 0, dTDSPercent = 0, dPurRoundOfAmount = 0, dTDSamount = 0, dCgstAmt = 0, dSgstAmt = 0, dIgstAmt = 0, dTotalGSTAmtCalculated = 0, dDEAmount = 0, dGridTotalAmount = 0, dNetDAmount = 0;
                double dTotalNetDAmount = 0, dTotalNetAmount = 0, dTotalAmount = 0, dTotalCGSTAmt = 0, dTotalSGSTAmt = 0, dTotalIGSTAmt = 0, dTotalCessAmt = 0, dTotalGSTAmt = 0, dSubTotalAmount = 0, dChargesAmount = 0, dColumnTotal = 0;
                double dBQuantity = 0, dRate = 0, dToAmt = 0, dToAmtorAmt = 0;
                int intRowCount = BaleNo;
                double dBillRoundOffAmt = 0, dBillNetAmount = 0;
                int i;
                string strRoundOff = INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
                // An empty TDSRoundOffFlag argument leaves the choice to the "GSTTDSRoundOff"
                // setting, and any non-empty argument overrides it. Its value picks how TDS charge
                // rows are rounded further down: "T", "H", "L" or anything else.
                if (TDSRoundOffFlag == "")
                {
                    TDSRoundOffFlag = INIAccess.INIRead(CmpIniPath, "Common", "GSTTDSRoundOff", "T");
                }
                // "T" makes stage one total its non-TDS charges separately, and makes the T-01
                // base of TDS rows exclude them.
                string TDSCalculationFlag = INIAccess.INIRead(CmpIniPath, "Common", "TDSCalculationFlag", "F");
                // "T" keeps the final bill amount at IntAmtRoundOff digits with no round-off. Any
                // other value rounds it to a whole number and records the difference.
                string BillAmtRoundOffFlag = INIAccess.INIRead(CmpIniPath, "Common", "BillAmtRoungOff", "F");
                int IntAmtRoundOff = 2;
                // Int32.Parse throws on a non-numeric setting, which ends the run through the
                // catch before any cell is written; the same holds for long.Parse on the next
                // line.
                IntAmtRoundOff = Int32.Parse(INIAccess.INIRead(CmpIniPath, "Common", "purrnddigit", "2"));
                long GSTTDSChargesGroup = long.Parse(INIAccess.INIRead(CmpIniPath, "Global", "GSTChargesGroup", "0"));
                string TdsBothFlag = "";
                // Every trailer offset below is relative to Count-33. With 50 rows, for example,
                // the totals row is 17, the stage rows are 18 to 47, the bill rows are 48 and 49,
                // and item rows run 1 to 15, leaving rows 0 and 16 untouched.
                intRowCount = 33;
                // Only rows whose column 10 is exactly "I" are item rows; other rows in this range
                // are skipped without change.
                for (i = 1; i <= dg.Rows.Count - (intRowCount + 2); i++)
                {
                    if (dg[10, i].Value != null)
                    {
                        if (dg[10, i].Value.ToString() == "I")
                        {
                            // The per-row tax and deduction fields are reset so that a row with
                            // empty rate or percentage cells does not inherit the previous row's
                            // figures.
                            dTdsAmt = 0;
                            dTDSamount = 0;
                            dCGSTAmt = 0;
                            dSGSTAmt = 0;
                            dIGSTAmt = 0;
                            dcessamt = 0;
                            dTotalGSTAmtCalculated = 0;
                            dGridTotalAmount = 0;
                            dTDSPercent = 0;
                            dCgstAmt = 0;
                            dSgstAmt = 0;
                            dIgstAmt = 0;
                            dcesspercent = 0;
                            long AcGroup = 0;
                            // AcGroup is parsed from column 2 only when column 3 holds text.
                            // Otherwise it is 0, and a failed parse also yields 0.
                            if (dg[3, i].Value != null && dg[3, i].Value.ToString() != "")
                            {
                                long.TryParse(dg[2, i].Value.ToString(), out AcGroup);
                            }
                            else
                            {
                                long.TryParse("0", out AcGroup);
                            }
                            // Each missing cell falls back to parsing a zero literal, which sets
                            // the value to 0 instead of keeping the previous row's number. A
                            // non-numeric cell also yields 0 through TryParse.
                            if (dg[28, i].Value != null)
                            {
                                double.TryParse(dg[28, i].Value.ToString(), out dNetDAmount);
                            }
                            else
                            {
                                double.TryParse("0.00", out dNetDAmount);
                            }
                            if (dg[29, i].Value != null)
                            {
                                double.TryParse(dg[29, i].Value.ToString(), out dNetAmount);
                            }
                            else
                            {
                                double.TryParse("0.00", out dNetAmount);
                            }
                            if (dg[31, i].Value != null)
                            {
                                TdsBothFlag = dg[31, i].Value.ToString();
                            }
                            else
                            {
                                TdsBothFlag = "";
                            }
                            if (dg[34, i].Value != null)
                            {
                                double.TryParse(dg[34, i].Value.ToString(), out dRate);
                            }
                            else
                            {
                                double.TryParse("0.00", out dRate);
                            }
                            if (dg[35, i].Value != null)
                            {
                                double.TryParse(dg[35, i].Value.ToString(), out dAmount);
                            }
                            else
                            {
                                double.TryParse("0.00", out dAmount);
                            }
                            // Column 31 chooses the quantity multiplied by the rate. "M" and "K"
                            // take column 29, while "P", empty and every other value take column
                            // 28. For example, column 28 = 10 and rate 12.5 give 125.
                            if (TdsBothFlag == "P")
                            {
                                dToAmtorAmt = dNetDAmount;
                            }
                            else if (TdsBothFlag == "M")
                            {
                                dToAmtorAmt = dNetAmount;
                            }
                            else if (TdsBothFlag == "K")
                            {
                                dToAmtorAmt = dNetAmount;
                            }
                            else
                            {
                                dToAmtorAmt = dNetDAmount;
                            }

                            dAmount = dToAmtorAmt * dRate;


                            // Rounding is to IntAmtRoundOff decimals with midpoints moved away
                            // from zero, so with 0 digits 12.5 becomes 13 and -12.5 becomes -13.
                            dAmount=Math.Round(dAmount, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                            dg[35, i].Value = dAmount;





                            // Column 40 holds the deduction in one of three forms. "2%" or a plain
                            // "2" is a percentage of the amount, and "=50" is a fixed amount; for
                            // an amount of 1000 these give 20, 20 and 50. double.Parse throws on
                            // any other text, ending the run through the catch.
                            string percentageval = "";
                            if (dg[40, i].Value != null && dg[40, i].Value.ToString() != "")
                            {
                                percentageval = dg[40, i].Value.ToString();
                            }

                            if (percentageval.Contains("%"))
                            {
                                string percentvalue = percentageval.ToString();
                                percentvalue = percentvalue.Replace("%", string.Empty);
                                if (percentvalue.Trim().Length > 0)
                                {
                                    dTDSPercent = double.Parse(percentvalue.ToString());
                                    dTdsAmt = dAmount * dTDSPercent / 100;
                                }

                            }
                            else if (percentageval.Contains("="))
                            {
                                string percentvalue = percentageval.ToString();
                                percentvalue = percentvalue.Replace("=", string.Empty);
                                if (percentvalue.Trim().Length > 0)
                                {
                                    dTdsAmt = double.Parse(percentvalue.ToString());
                                }
                            }
                            else
                            {
                                if (percentageval != "")
                                {
                                    dTDSPercent = double.Parse(percentageval.ToString());
                                    dTdsAmt = dAmount * dTDSPercent / 100;

                                }
                            }
                            // The running totals take dAmount after it was rounded above, and are
                            // written to the first trailer row after the loop.
                            dTotalNetDAmount = dTotalNetDAmount + dNetDAmount;
                            dTotalNetAmount = dTotalNetAmount + dNetAmount;
                            dTotalAmount = dTotalAmount + dAmount;
                            // Column 42 gets the rounded deduction and column 45 the amount left
                            // after it, which is the base for every tax below. For example, 1000
                            // with 2% leaves 980.
                            dTdsAmt = Math.Round(dTdsAmt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                            dg[42, i].Value = dTdsAmt;
                            dTDSamount = dAmount - dTdsAmt;
                            dg[45, i].Value = dTDSamount;

                            // Column 46 holds the CGST rate in percent. An empty cell leaves the
                            // rate at 0, so the computed tax is 0.
                            if (dg[46, i].Value != null && dg[46, i].Value.ToString() != "")
                            {
                                dCgstAmt = double.Parse(dg[46, i].Value.ToString());
                            }
                            // Tax is computed only for registered parties or reverse-charge
                            // vouchers. Otherwise the tax amounts stay at the zero set at the
                            // start of the row, and the tax cells are set to that zero as well.
                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                if (dg[47, i].Value != null && dg[47, i].Value.ToString() != "")
                                {
                                    if (Convert.ToDouble(dg[47, i].Value) == 0)
                                    {
                                        dCGSTAmt = (dTDSamount * dCgstAmt) / 100;
                                        dCGSTAmt = Math.Round(dCGSTAmt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                                        dg[47, i].Value = dCGSTAmt;
                                    }
                                }
                                else
                                {
                                    dCGSTAmt = (dTDSamount * dCgstAmt) / 100;
                                    dCGSTAmt = Math.Round(dCGSTAmt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                                    dg[47, i].Value = dCGSTAmt;
                                }
                                dCGSTAmt = Convert.ToDouble(dg[47, i].Value);
                                dCGSTAmt = Math.Round(dCGSTAmt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                dg[47, i].Value = dCGSTAmt;
                            }
                            // SGST follows the same keep-or-compute rule with its rate in column
                            // 48 and amount in column 49. Here the cell is written as text, which
                            // the read-back converts to a number again.
                            if (dg[48, i].Value != null && dg[48, i].Value.ToString() != "")
                            {
                                dSgstAmt = double.Parse(dg[48, i].Value.ToString());
                            }
                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                if (dg[49, i].Value != null && dg[49, i].Value.ToString() != "")
                                {
                                    if (Convert.ToDouble(dg[49, i].Value) == 0)
                                    {
                                        dSGSTAmt = (dTDSamount * dSgstAmt) / 100;
                                        dSGSTAmt = Math.Round(dSGSTAmt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                                        dg[49, i].Value = dSGSTAmt.ToString();
                                    }
                                }
                                else
                                {
                                    dSGSTAmt = (dTDSamount * dSgstAmt) / 100;
                                    dSGSTAmt = Math.Round(dSGSTAmt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                                    dg[49, i].Value = dSGSTAmt.ToString();
                                }
                                dSGSTAmt = Convert.ToDouble(dg[49, i].Value);
                                dSGSTAmt = Math.Round(dSGSTAmt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                dg[49, i].Value = dSGSTAmt.ToString();
                            }
                            // IGST follows the same rule with its rate in column 50 and amount in
                            // column 51.
                            if (dg[50, i].Value != null && dg[50, i].Value.ToString() != "")
                            {
                                dIgstAmt = double.Parse(dg[50, i].Value.ToString());
                            }
                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                if (dg[51, i].Value != null && dg[51, i].Value.ToString() != "")
                                {
                                    if (Convert.ToDouble(dg[51, i].Value) == 0)
                                    {
                                        dIGSTAmt = (dTDSamount * dIgstAmt) / 100;
                                        dIGSTAmt = Math.Round(dIGSTAmt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                                        dg[51, i].Value = dIGSTAmt;
                                    }
                                }
                                else
                                {
                                    dIGSTAmt = (dTDSamount * dIgstAmt) / 100;
                                    dIGSTAmt = Math.Round(dIGSTAmt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                                    dg[51, i].Value = dIGSTAmt;
                                }
                                dIGSTAmt = Convert.ToDouble(dg[51, i].Value);
                                dIGSTAmt = Math.Round(dIGSTAmt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                dg[51, i].Value = dIGSTAmt;
                            }
                            // Cess follows the same rule with its rate in column 53 and amount in
                            // column 54.
                            if (dg[53, i].Value != null && dg[53, i].Value.ToString() != "")
                            {
                                dcesspercent = double.Parse(dg[53, i].Value.ToString());
                            }
                            if (strGSTType == "Registered" || ReverseFlag == true)
                            {
                                if (dg[54, i].Value != null && dg[54, i].Value.ToString() != "")
                                {
                                    if (Convert.ToDouble(dg[54, i].Value) == 0)
                                    {
                                        dcessamt = (dTDSamount * dcesspercent) / 100;
                                        dcessamt = Math.Round(dcessamt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                                        dg[54, i].Value = dcessamt;
                                    }
                                }
                                else
                                {
                                    dcessamt = (dTDSamount * dcesspercent) / 100;
                                    dcessamt = Math.Round(dcessamt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                                    dg[54, i].Value = dcessamt;
                                }
                                dcessamt = Convert.ToDouble(dg[54, i].Value);
                                dcessamt = Math.Round(dcessamt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                dg[54, i].Value = dcessamt;
                            }
                            // Column 52 gets the sum of the four tax amounts, and column 55 the
                            // line total of base plus tax. For example, 980 + 88.2 + 88.2 =
                            // 1156.4.
                            dTotalGSTAmtCalculated = dCGSTAmt + dSGSTAmt + dIGSTAmt + dcessamt;
                            dg[52, i].Value = dTotalGSTAmtCalculated;
                            dGridTotalAmount = dTDSamount + dTotalGSTAmtCalculated;
                            dg[55, i].Value = dGridTotalAmount;
                            // dpur_invNetAmount sums the per-row deductions of column 42 and
                            // dpur_invTDSAmount the after-deduction bases of column 45. Both fill
                            // the same columns of the totals row.
                            dpur_invNetAmount = dpur_invNetAmount + dTdsAmt;
                            dpur_invTDSAmount = dpur_invTDSAmount + dTDSamount;
                            dTotalCGSTAmt = dTotalCGSTAmt + dCGSTAmt;
                            dTotalSGSTAmt = dTotalSGSTAmt + dSGSTAmt;
                            dTotalIGSTAmt = dTotalIGSTAmt + dIGSTAmt;
                            dTotalCessAmt = dTotalCessAmt + dcessamt;
                            if (GSTTDSChargesGroup == AcGroup)
                            {
                                dPurRoundOfAmount = dPurRoundOfAmount + dTDSamount;
                            }
                            dTotalGSTAmt = dTotalGSTAmt + dTotalGSTAmtCalculated;
                            // dDEAmount, the sum of line totals, is the starting point of stage
                            // one and the T-01 base.
                            dDEAmount = dDEAmount + dGridTotalAmount;
                        }
                    }
                }
                // The first trailer row, Count-33, receives the item totals and is tinted light
                // pink.
                dg[28, dg.Rows.Count - intRowCount].Value = dTotalNetDAmount;
                dg[29, dg.Rows.Count - intRowCount].Value = dTotalNetAmount;
                dg[35, dg.Rows.Count - intRowCount].Value = dTotalAmount;
                dg[42, dg.Rows.Count - intRowCount].Value = dpur_invNetAmount;
                dg[45, dg.Rows.Count - intRowCount].Value = dpur_invTDSAmount;
                dg[47, dg.Rows.Count - intRowCount].Value = dTotalCGSTAmt;
                dg[49, dg.Rows.Count - intRowCount].Value = dTotalSGSTAmt;
                dg[51, dg.Rows.Count - intRowCount].Value = dTotalIGSTAmt;
                dg[52, dg.Rows.Count - intRowCount].Value = dTotalGSTAmt;
                dg[54, dg.Rows.Count - intRowCount].Value = dTotalCessAmt;
                dg[55, dg.Rows.Count - intRowCount].Value = dDEAmount;
                dg.Rows[dg.Rows.Count - intRowCount].DefaultCellStyle.BackColor = Color.LightPink;

                // Charge rows are trailer rows whose column 10 starts with "C" or "TX". Their
                // column 55 amount is recomputed here from column 5, the base, and column 34, the
                // rate. Column 5 still holds what the previous call wrote at the end, because the
                // bases are refreshed only after all stages.
                for (i = dg.Rows.Count - intRowCount; i <= dg.Rows.Count - 1; i++)
                {
                    if (dg[10, i].Value != null)
                    {
                        if (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX")
                        {
                            dToAmt = 0;
                            dRate = 0;
                            dBQuantity = 0;
                            string str = dg[2, i].Value.ToString();
                            string Af = str;
                            if (dg[5, i].Value != null)
                            {
                                if (dg[5, i].Value.ToString().Length > 0)
                                    double.TryParse(dg[5, i].Value.ToString(), out dBQuantity);
                                else
                                    dBQuantity = 0;
                            }
                            // When column 34 is longer than one character, its last character
                            // picks the operator: "*", "x" or "X" multiply, "%" takes a
                            // percentage, and "=" uses the number as the amount. For a base of
                            // 1000, "18%" gives 180, "5x" gives 5000 and "250=" gives 250. Without
                            // a recognised suffix the operator falls back to column 2's text, so
                            // the amount is 0 unless that text is itself one of these operators.
                            if (dg[34, i].Value != null)
                            {
                                string strRP = dg[34, i].Value.ToString();
                                string strRF = "#";
                                if (strRP.Length > 1)
                                {
                                    strRF = strRP.Substring(strRP.Length - 1, 1);
                                    if (strRF == "*" || strRF == "x" || strRF == "X" || strRF == "=" || strRF == "%")
                                    {
                                        double.TryParse(strRP.Substring(0, strRP.Length - 1), out dRate);
                                        Af = strRF;
                                    }
                                    else
                                    {
                                        double.TryParse(strRP, out dRate);
                                        strRF = "#";
                                        Af = str;
                                    }
                                }
                                else
                                {
                                    if (strRP.Length == 1)
                                    {
                                        double.TryParse(strRP, out dRate);
                                        Af = str;
                                    }
                                    else
                                    {
                                        dRate = 0;
                                        Af = str;
                                    }
                                }
                            }

                            // A zero or unparsable rate gives an amount of 0 whatever the
                            // operator.
                            if (dRate == 0)
                            {
                                dToAmt = 0;
                            }
                            else
                            {
                                if (Af == "*" || Af == "x" || Af == "X")
                                {
                                    dToAmt = dBQuantity * dRate;
                                }
                                else if (Af == "%")
                                {
                                    dToAmt = dBQuantity * dRate / 100;
                                }
                                else if (Af == "=")
                                {
                                    dToAmt = dRate;
                                }
                            }

                            // Rows whose column 3 reads "TDS" in any case are rounded by
                            // TDSRoundOffFlag. Exactly "T" rounds to the nearest whole number. "H"
                            // in either case goes up to the next whole number when the text has a
                            // decimal point (12.3 to 13, while 12 stays 12). "L" drops the
                            // fraction (12.7 to 12). Any other flag rounds to IntAmtRoundOff
                            // digits, like all other charge rows.
                            if (dg[3, i].Value != null)
                            {
                                if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                                {
                                    string TDSvalue = "";
                                    if (TDSRoundOffFlag == "T")
                                    {
                                        dToAmt = Math.Round(dToAmt, MidpointRounding.AwayFromZero);
                                    }
                                    else if (Strings.UCase(TDSRoundOffFlag) == "H")
                                    {
                                        TDSvalue = dToAmt.ToString();
                                        if (TDSvalue.Contains("."))
                                        {
                                            TDSvalue = TDSvalue.Substring(0, TDSvalue.IndexOf("."));
                                            dToAmt = Convert.ToDouble(TDSvalue.ToString());
                                            dToAmt = dToAmt + 1;
                                        }
                                    }
                                    else if (Strings.UCase(TDSRoundOffFlag) == "L")
                                    {
                                        TDSvalue = dToAmt.ToString();
                                        if (TDSvalue.Contains("."))
                                        {
                                            TDSvalue = TDSvalue.Substring(0, TDSvalue.IndexOf("."));
                                            dToAmt = Convert.ToDouble(TDSvalue.ToString());
                                        }
                                    }
                                    else
                                    {
                                        dToAmt = Math.Round(dToAmt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                                    }
                                }
                                else
                                {
                                    dToAmt = Math.Round(dToAmt, IntAmtRoundOff, MidpointRounding.AwayFromZero);


                                }
                            }
                            else
                            {
                                dToAmt = Math.Round(dToAmt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                            }
                            // The amount is stored as text, and the stages below parse it back
                            // with TryParse, where unparsable text counts as 0.
                            dg[55, i].Value = dToAmt.ToString();
                        }
                    }
                }
                // In stage one, rows +1 to +5 are applied to the sum of line totals: added when
                // column 31 is "+", subtracted when it is "-", and ignored for any other mark. For
                // example, 1000 with a "+" row of 50 and a "-" row of 20 gives 1030, written at
                // +6. Columns 55 and 31 of every row in these ranges must hold values, since
                // ToString is called on them directly.
                dRoundOff = dDEAmount;
                dChargesAmount = 0;
                for (i = dg.Rows.Count - intRowCount + 1; i <= dg.Rows.Count - intRowCount + 5; i++)
                {
                    dToAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out dToAmt);
                    // With the flag "T", dChargesAmount collects every stage-one amount whose
                    // column 3 is not "TDS", whatever its sign mark.
                    if (TDSCalculationFlag == "T")
                    {
                        if (Strings.UCase(dg[3, i].Value.ToString()) != "TDS")
                        {
                            dChargesAmount = dChargesAmount + double.Parse(dg[55, i].Value.ToString());
                        }
                    }
                    if (dg[31, i].Value.ToString() == "+")
                        dRoundOff = dRoundOff + dToAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        dRoundOff = dRoundOff - dToAmt;
                }
                dRoundOff = Math.Round(dRoundOff, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - intRowCount + 6].Value = dRoundOff;
                // Stage two starts from the stage-one result, applies rows +7 to +11 by the same
                // sign rule, and writes the result at +12.
                dNetAmount = dRoundOff;
                for (i = dg.Rows.Count - intRowCount + 7; i <= dg.Rows.Count - intRowCount + 11; i++)
                {
                    dToAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out dToAmt);
                    if (dg[31, i].Value.ToString() == "+")
                        dNetAmount = dNetAmount + dToAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        dNetAmount = dNetAmount - dToAmt;
                }
                dNetAmount = Math.Round(dNetAmount, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - intRowCount + 12].Value = dNetAmount;
                // Stage three applies rows +13 to +17 to the stage-two result and writes it at
                // +18.
                dTotAmt = dNetAmount;

                for (i = dg.Rows.Count - intRowCount + 13; i <= dg.Rows.Count - intRowCount + 17; i++)
                {
                    dToAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out dToAmt);
                    if (dg[31, i].Value.ToString() == "+")
                        dTotAmt = dTotAmt + dToAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        dTotAmt = dTotAmt - dToAmt;
                }
                dTotAmt = Math.Round(dTotAmt, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - intRowCount + 18].Value = dTotAmt;
                // Stage four applies rows +19 to +23 to the stage-three result and writes it at
                // +24.
                dSubTotalAmount = dTotAmt;
                for (i = dg.Rows.Count - intRowCount + 19; i <= dg.Rows.Count - intRowCount + 23; i++)
                {
                    dToAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out dToAmt);
                    if (dg[31, i].Value.ToString() == "+")
                        dSubTotalAmount = dSubTotalAmount + dToAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        dSubTotalAmount = dSubTotalAmount - dToAmt;
                }
                dSubTotalAmount = Math.Round(dSubTotalAmount, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - intRowCount + 24].Value = dSubTotalAmount;
                // Stage five applies rows +25 to +29 to the stage-four result and writes it at
                // +30; the bill amount is based on this figure.
                dNetDAmount = dSubTotalAmount;
                for (i = dg.Rows.Count - intRowCount + 25; i <= dg.Rows.Count - intRowCount + 29; i++)
                {
                    dToAmt = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out dToAmt);
                    if (dg[31, i].Value.ToString() == "+")
                        dNetDAmount = dNetDAmount + dToAmt;
                    else if (dg[31, i].Value.ToString() == "-")
                        dNetDAmount = dNetDAmount - dToAmt;
                }
                dNetDAmount = Math.Round(dNetDAmount, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - intRowCount + 30].Value = dNetDAmount;
                dToAmt = 0;
                // With the flag "T", the bill amount only rounds to IntAmtRoundOff digits and the
                // round-off stays 0. Otherwise it rounds to a whole number and the difference is
                // kept; for example, 1234.56 becomes 1235 with a round-off of 0.44.
                if (BillAmtRoundOffFlag == "T")
                {
                    dBillNetAmount = Math.Round(dNetDAmount, IntAmtRoundOff, MidpointRounding.AwayFromZero);
                }
                else
                {
                    dBillNetAmount = Math.Round(dNetDAmount, 0, MidpointRounding.AwayFromZero);
                    dBillRoundOffAmt = Math.Round((dBillNetAmount - dNetDAmount), IntAmtRoundOff, MidpointRounding.AwayFromZero);
                }

                for (i = 0; i < dg.Columns.Count - 1; i++)
                {
                    if (dg.Columns[i].DefaultCellStyle.ForeColor == Color.DarkBlue)
                    {
                        dColumnTotal = 0;
                        for (int RR = 1; RR <= dg.Rows.Count - (intRowCount + 2); RR++)
                        {
                            if (dg[10, RR].Value != null)
                            {
                                if (dg[10, RR].Value.ToString() == "I")
                                {
                                    if (dg[i, RR].Value != null && dg[i, RR].Value.ToString() != "")
                                    {
                                        dColumnTotal += Convert.ToDouble(dg[i, RR].Value.ToString());
                                    }
                                }
                            }
                        }
                        dg[i, dg.Rows.Count - intRowCount + 32].Value = dColumnTotal;

                    }

                }
                // Columns 28 and 29 are then set from the running quantity totals, replacing any
                // sum just written there.
                dg[28, dg.Rows.Count - intRowCount + 32].Value = dTotalNetDAmount;
                dg[29, dg.Rows.Count - intRowCount + 32].Value = dTotalNetAmount;

                // A value in column 0 of row +31 that converts to false cancels the rounding: the
                // round-off becomes 0 and the bill amount is the unrounded stage-five result. True
                // or an empty cell keeps the earlier choice.
                if (dg[0, dg.Rows.Count - intRowCount + 31].Value != null && dg[0, dg.Rows.Count - intRowCount + 31].Value.ToString() != "")
                {
                    if (Convert.ToBoolean(dg[0, dg.Rows.Count - intRowCount + 31].Value) == true)
                    {

                    }

                    else
                    {
                        dBillRoundOffAmt = 0;
                        dBillNetAmount = dNetDAmount;
                    }

                }
                // These writes come after the column totals, so column 55 of row +32 ends with the
                // bill amount even when column 55 is a dark blue column.
                dg[55, dg.Rows.Count - intRowCount + 31].Value = dBillRoundOffAmt;
                dg[55, dg.Rows.Count - intRowCount + 32].Value = dBillNetAmount;

                // Rows coded T-00 to T-05 in column 1 get their base in column 5. T-00 gets the
                // sum of after-deduction amounts, T-01 the sum of line totals, and T-02 to T-05
                // the results of stages one to four; other codes are left unchanged. Charge
                // amounts in this call were computed before these bases were written, so they
                // reflect the new bases only on the next call.
                for (i = dg.Rows.Count - intRowCount; i <= dg.Rows.Count - 1; i++)
                {
                    if (dg[10, i].Value != null && (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX"))
                    {
                        switch (dg[1, i].Value.ToString())
                        {
                            case "T-00":
                                dg[5, i].Value = dpur_invTDSAmount;
                                break;
                            case "T-01":
                                // With TDSCalculationFlag "T", a TDS row's T-01 base is the
                                // line-total sum minus the non-TDS charges of stage one. For
                                // example, 1000 with 50 of such charges gives 950.
                                if (TDSCalculationFlag == "T")
                                {
                                    if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                                    {
                                        dg[5, i].Value = dDEAmount - dChargesAmount;
                                    }
                                    else
                                    {
                                        dg[5, i].Value = dDEAmount;
                                    }
                                }
                                else
                                {
                                    dg[5, i].Value = dDEAmount;
                                }
                                break;
                            case "T-02":
                                dg[5, i].Value = dRoundOff;
                                break;
                            case "T-03":
                                dg[5, i].Value = dNetAmount;
                                break;
                            case "T-04":
                                dg[5, i].Value = dTotAmt;
                                break;
                            case "T-05":
                                dg[5, i].Value = dSubTotalAmount;
                                break;
                        }
                    }
                }





            }
            catch (Exception ex)
            {
                // No exception leaves the method, so callers get no signal of failure beyond the
                // message box.
                MessageBox.Show(ex.Message);
            }





        }


    }
}
