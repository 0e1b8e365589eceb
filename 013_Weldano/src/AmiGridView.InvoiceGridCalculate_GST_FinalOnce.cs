/*
 * Recalculates an invoice grid in place: each item row gets its amount, two discounts, taxable
 * value, IGST, CGST, SGST, cess and total, and the sums go into a block of 33 footer rows at the
 * bottom of the grid. Footer rows typed as charges then take an amount from a base in column 5 and
 * a rate with an operator. Five blocks of five charge rows are added or subtracted in turn into
 * running subtotals, ending in a bill total that may be rounded. Rounding digits and several modes
 * are read from the company INI file on every call, while the TDS and TCS rounding modes are
 * passed in. Last, each charge row's base is reset from the new totals, and if any base text
 * changed the whole calculation runs again, so charges see the new bases.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ExpandableGridView;
using ClassLibrary1;
using Microsoft.VisualBasic;

namespace Weldano
{
    public partial class AmiGridView
    {
        /// <summary>
        /// Changes cell values and one row's back color; the grid reference itself is only passed
        /// on to the recursive call. TDSRoundOffFlag and TCSRoundOffFlag pick how TDS and TCS
        /// charge amounts are rounded. The grid needs at least 33 rows, because footer rows are
        /// addressed from Rows.Count - 33 and a negative index throws.
        /// </summary>
        static void InvoiceGridCalculate_GST_FinalOnce(ref DataGridView dg,string TDSRoundOffFlag,string TCSRoundOffFlag )
        {

            // Any exception ends the calculation and its message is shown. Cells already written
            // stay in place, so the grid can be left partly recalculated.
            try
            {
                int i = 0;
                // Running sums over all item rows, never reset inside the loop. Go by the code,
                // not the names: taglDisAmt sums item amounts (column 35) and AccubleGstitemAmt
                // sums first discounts (column 42).
                double AccubleGstitemAmt = 0, AccublePackQty = 0, AccublePackWeight = 0, taglDisAmt = 0, tlDisAmt = 0, tlTaxableAmt = 0, tlIGSTAmt = 0, tlCGSTAmt = 0, tlSGSTAmt = 0, tlFrieghtAmount = 0, tlGSTAmount = 0, tlTotalAmount = 0, tlTCSAmt = 0;
                double tlTatalGSTForEvery = 0, tlTatalGSTAgainstBale = 0, tlTatalGSTAgainstTruck = 0, tlTatalGSTAgainstManualSum = 0, tlTatalGSTAgainstChallanNo = 0, dlgndRndFigure = 0, dlGnClmn5 = 0;
                double dlRate = 0, dlAmountGrandAmt = 0, dlItemAmt = 0, dlDisPercentage = 0, dlDisAmt = 0, dlNetAmt = 0, dlChargeAmt = 0;
                double dlTagDisAmt = 0;
                double TaglDisAmt = 0;
                int BaleNo1 = AmiGridView.BaleNo;
                double taglTaxableAmt = 0, dlIGST = 0, dlIGSTAmt = 0, dlCGST = 0, dlCGSTAmt = 0, dlSGST = 0, dlSGSTAmt = 0, dlCess = 0, dMRPAmount = 0, dlFrieghtAmount = 0, dlGSTAmt = 0, dlTotalAmount = 0;
                string dlFreeText = "";

                double dlPackWeight = 0, dlPackQty = 0;
                int RoundOfDigit = 2;
                // int.Parse throws on a non-numeric INI value, which ends the run through the
                // catch. The default is 2 decimal places.
                RoundOfDigit = int.Parse(INIAccess.INIRead(CmpIniPath, "Common", "invrnddigit", "2"));
                string RoundOffFlag = INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
                // When "T", the TDS charge in the final base refresh uses the item total minus the
                // other charges of the first charge block.
                string TDSCalculationFlag = INIAccess.INIRead(CmpIniPath, "Common", "TDSCalculationFlag", "F");
                // Chooses how the bill total is rounded into the round figure and net amount near
                // the end.
                string BillAmountRoundOffFlag = INIAccess.INIRead(CmpIniPath, "Common", "BillAmtRoungOff", "F");
                string ValMrpOn = "";
                // Footer layout, counted from Rows.Count - 33: +0 item totals, +1..+5 charges, +6
                // subtotal, then four more groups of five charges each followed by a subtotal at
                // +12, +18, +24 and +30, then +31 round figure and +32 net amount.
                int pRows = 33;
                // Starts at 1, so row 0 is never treated as an item. Stops at Rows.Count - 35, so
                // row Rows.Count - 34, just above the footer, is not visited either.
                for (i = 1; i <= dg.Rows.Count - (pRows + 2); i++)
                {
                    if (dg[10, i].Value != null)
                    {
                        // Only rows whose column 10 is exactly "I" count as items. Other rows are
                        // neither recalculated nor summed.
                        if (dg[10, i].Value.ToString() == "I")
                        {
                            // These are reset on every item because they carry over between
                            // iterations. For example, dlFrieghtAmount must start at 0, since it
                            // is not assigned when column 17 holds text other than "MRP".
                            dlTagDisAmt = 0;
                            dlDisAmt = 0;
                            taglTaxableAmt = 0;
                            dlIGSTAmt = 0;
                            dlCGSTAmt = 0;
                            dlSGSTAmt = 0;
                            dlFrieghtAmount = 0;
                            dlGSTAmt = 0;
                            dlTotalAmount = 0;
                            dlIGST = 0;
                            dlCGST = 0;
                            dlSGST = 0;
                            dlCess = 0;
                            dMRPAmount = 0;
                            // Get Values from grid
                            if (dg[28, i].Value != null)
                                double.TryParse(dg[28, i].Value.ToString(), out dlPackQty);//qty
                            else
                                double.TryParse("0", out dlPackQty);//qty

                            // TryParse yields 0 for text that is not a number, so an unreadable
                            // quantity or weight counts as 0. The discount and tax columns below
                            // use Parse and throw instead.
                            if (dg[29, i].Value != null)
                                double.TryParse(dg[29, i].Value.ToString(), out dlPackWeight);//qty
                            else
                                double.TryParse("0", out dlPackWeight);//qty

                            // Column 31 is read only when it is non-null. On a null row, ValMrpOn
                            // is empty, so the rate applies to pack count.
                            double MrpValue = 0;
                            ValMrpOn = "";
                            if (dg[31, i].Value != null)
                                ValMrpOn = dg[31, i].Value.ToString();

                            if (dg[34, i].Value != null)
                                double.TryParse(dg[34, i].Value.ToString(), out dlRate);//Rate
                            else
                                double.TryParse("0.00", out dlRate);//Rate

                            // Picks the quantity the rate multiplies. "P", "Rate * Packgaes" and
                            // any other text use pack count (column 28). "M", "K" and "Rate *
                            // Weight" use pack weight (column 29). "Fixed" uses 1.
                            if (ValMrpOn == "P")
                            {
                                MrpValue = dlPackQty;//qty
                            }
                            else if (ValMrpOn == "M")
                            {
                                MrpValue = dlPackWeight;//qty
                            }
                            else if (ValMrpOn == "K")
                            {
                                MrpValue = dlPackWeight;
                            }
                            else if (ValMrpOn == "Fixed")
                            {
                                MrpValue = 1;
                            }
                            else if (ValMrpOn == "Rate * Weight")
                            {
                                MrpValue = dlPackWeight;
                            }
                            else if (ValMrpOn == "Rate * Packgaes")
                            {
                                MrpValue = dlPackQty;
                            }
                            else
                            {
                                MrpValue = dlPackQty;//qty
                            }

                            dlAmountGrandAmt = MrpValue * dlRate;
                            // For example, 10 packs at rate 25.5 in mode "P" give 255.00.
                            // AwayFromZero sends an exact midpoint outward rather than to the even
                            // digit.
                            dlItemAmt = System.Math.Round(dlAmountGrandAmt, RoundOfDigit, MidpointRounding.AwayFromZero);
                            dg[35, i].Value = dlItemAmt;
                            //Discount
                            string strTemp = "", strTemp1 = "";
                            String strSPerc = "0";
                            double dblAmount = 0;

                            // An empty cell is treated like a null one, so that discount stays 0.
                            if (dg[40, i].Value != null && dg[40, i].Value.ToString() != "")
                            {

                                strTemp = dg[40, i].Value.ToString();
                            }
                            if (dg[39, i].Value != null && dg[39, i].Value.ToString() != "")
                            {

                                strTemp1 = dg[39, i].Value.ToString();
                            }
                            ///Discount Calulation
                            if (strTemp.Contains("%"))
                            {
                                // The first discount in column 40 has four forms: "10%" or a bare
                                // "10" is 10 percent of the item amount, "=25" is a flat 25, and
                                // "*2" is 2 per unit of MrpValue. Double.Parse throws on any other
                                // text.
                                strSPerc = strTemp.ToString();
                                strSPerc = strSPerc.Replace("%", string.Empty);

                                if (strSPerc.Trim().Length > 0)
                                {
                                    dblAmount = Double.Parse(strSPerc.ToString());
                                    dlTagDisAmt = (dlItemAmt) * dblAmount / 100;
                                }
                            }
                            else if (strTemp.Contains("="))
                            {
                                strSPerc = strTemp.ToString();
                                strSPerc = strSPerc.Replace("=", string.Empty);
                                if (strSPerc.Trim().Length > 0)
                                {
                                    dlTagDisAmt = double.Parse(strSPerc.ToString());
                                }
                            }
                            else if (strTemp.Contains("*"))
                            {
                                strSPerc = strTemp.ToString();
                                strSPerc = strSPerc.Replace("*", string.Empty);
                                if (strSPerc.Trim().Length > 0)
                                {
                                    dblAmount = Double.Parse(strSPerc.ToString());
                                    dlTagDisAmt = (MrpValue) * dblAmount;
                                }
                            }
                            else
                            {
                                if (strTemp != "")
                                {

                                    dblAmount = Double.Parse(strTemp.ToString());
                                    dlTagDisAmt = ((dlItemAmt) * dblAmount) / 100;
                                }
                            }
                            dlTagDisAmt = System.Math.Round(dlTagDisAmt, RoundOfDigit, MidpointRounding.AwayFromZero);
                            dg[42, i].Value = dlTagDisAmt;

                            TaglDisAmt = 0;

                            // This INI value is read again for each item. With "Total1" the second
                            // discount applies to the full item amount; otherwise it applies to
                            // the amount left after the first discount. Either way, the taxable
                            // value subtracts both discounts.
                            if (INIAccess.INIRead(CmpIniPath, "Common", "DiscountOn", "Total2") == "Total1")
                            {
                                TaglDisAmt = (dlItemAmt);
                            }
                            else
                            {
                                TaglDisAmt = (dlItemAmt) - dlTagDisAmt;
                            }
                            //Discount Calulation
                            if (strTemp1.Contains("%"))
                            {
                                // Column 39 takes the same four forms as column 40. Only the
                                // percentage forms use TaglDisAmt as their base; "*" still
                                // multiplies MrpValue.
                                strSPerc = strTemp1.ToString();
                                strSPerc = strSPerc.Replace("%", string.Empty);
                                if (strSPerc.Trim().Length > 0)
                                {
                                    dblAmount = Double.Parse(strSPerc.ToString());
                                    dlDisAmt = (TaglDisAmt) * dblAmount / 100;
                                }
                            }
                            else if (strTemp1.Contains("="))
                            {
                                strSPerc = strTemp1.ToString();
                                strSPerc = strSPerc.Replace("=", string.Empty);
                                if (strSPerc.Trim().Length > 0)
                                {
                                    dlDisAmt = double.Parse(strSPerc.ToString());
                                }
                            }
                            else if (strTemp1.Contains("*"))
                            {
                                strSPerc = strTemp1.ToString();
                                strSPerc = strSPerc.Replace("*", string.Empty);
                                if (strSPerc.Trim().Length > 0)
                                {
                                    dblAmount = Double.Parse(strSPerc.ToString());
                                    dlDisAmt = (MrpValue) * dblAmount;
                                }
                            }
                            else
                            {
                                if (strTemp1 != "")
                                {
                                    dblAmount = Double.Parse(strTemp1.ToString());
                                    dlDisAmt = ((TaglDisAmt) * dblAmount) / 100;
                                }
                            }
                            dlDisAmt = System.Math.Round(dlDisAmt, RoundOfDigit, MidpointRounding.AwayFromZero);
                            dg[44, i].Value = dlDisAmt;
                            // Worked case: amount 255.00, first discount "10%" gives 25.50,
                            // default DiscountOn leaves 229.50, second discount "=5" gives 5.00,
                            // so taxable is 255 - 25.50 - 5 = 224.50.
                            taglTaxableAmt = dlItemAmt - dlTagDisAmt - dlDisAmt;
                            dg[45, i].Value = taglTaxableAmt;//Tageable Amount 

                            // Tax rates are percentages. An empty or null cell keeps the rate at
                            // the 0 set above, so that tax is 0. With IGST at 18, 224.50 gives
                            // 40.41.
                            if (dg[46, i].Value != null && dg[46, i].Value.ToString() != "")
                            {
                                dlIGST = double.Parse(dg[46, i].Value.ToString());
                            }

                            dlIGSTAmt = (taglTaxableAmt) * dlIGST / 100;
                            dlIGSTAmt = System.Math.Round(dlIGSTAmt, RoundOfDigit, MidpointRounding.AwayFromZero);
                            dg[47, i].Value = dlIGSTAmt;
                            if (dg[48, i].Value != null && dg[48, i].Value.ToString() != "")
                            {
                                dlCGST = double.Parse(dg[48, i].Value.ToString());
                            }

                            dlCGSTAmt = (taglTaxableAmt) * dlCGST / 100;
                            dlCGSTAmt = System.Math.Round(dlCGSTAmt, RoundOfDigit, MidpointRounding.AwayFromZero);
                            // CGST amount is stored as text here, while IGST and SGST amounts are
                            // stored as numbers.
                            dg[49, i].Value = dlCGSTAmt.ToString();
                           
                            if (dg[50, i].Value != null && dg[50, i].Value.ToString() != "")
                            {
                                dlSGST = double.Parse(dg[50, i].Value.ToString());
                            }

                            dlSGSTAmt = taglTaxableAmt * dlSGST / 100;
                            dlSGSTAmt = System.Math.Round(dlSGSTAmt, RoundOfDigit, MidpointRounding.AwayFromZero);
                            dg[51, i].Value = dlSGSTAmt;

                            ///  dlFrieghtAmount Calulate=========
                            if (dg[53, i].Value != null && dg[53, i].Value.ToString() != "")
                            {
                                dlCess = double.Parse(dg[53, i].Value.ToString());
                            }
                            // Column 53 is a cess rate. When column 17 is "MRP", cess is MRP
                            // (column 9) times MrpValue times the rate over 100; MRP 100, 10 packs
                            // and 1 percent give 10.00. When column 17 is empty, cess is the rate
                            // on the taxable value. Any other text leaves cess at 0.
                            if (dg[17, i].Value != null && dg[17, i].Value.ToString() != "")
                            {
                                string _val = dg[17, i].Value.ToString();
                                if (_val == "MRP")
                                {
                                    if (dg[9, i].Value != null)
                                        double.TryParse(dg[9, i].Value.ToString(), out dMRPAmount);//qty
                                    else
                                        double.TryParse("0", out dMRPAmount);//qty

                                    dlFrieghtAmount = dMRPAmount * MrpValue * dlCess / 100;
                                }
                            }
                            else
                            {
                                dlFrieghtAmount = taglTaxableAmt * dlCess / 100;
                            }
                            dlFrieghtAmount = System.Math.Round(dlFrieghtAmount, RoundOfDigit, MidpointRounding.AwayFromZero);
                            dg[54, i].Value = dlFrieghtAmount;
                            //tlTatalGSTagainstRow
                            dlGSTAmt = (dlIGSTAmt + dlCGSTAmt + dlSGSTAmt + dlFrieghtAmount);
                            dg[52, i].Value = dlGSTAmt;
                            //DataBinding for Total Amount Column in Datagridview
                            dlTotalAmount = taglTaxableAmt + dlGSTAmt;
                            dg[55, i].Value = dlTotalAmount;
                            AccublePackQty = AccublePackQty + dlPackQty;
                            AccublePackWeight = AccublePackWeight + dlPackWeight;
                            taglDisAmt = taglDisAmt + dlItemAmt;
                            AccubleGstitemAmt = AccubleGstitemAmt + dlTagDisAmt;
                            tlDisAmt = tlDisAmt + dlDisAmt;
                            tlTaxableAmt = tlTaxableAmt + taglTaxableAmt;
                            tlIGSTAmt = tlIGSTAmt + dlIGSTAmt;
                            tlCGSTAmt = tlCGSTAmt + dlCGSTAmt;
                            tlSGSTAmt = tlSGSTAmt + dlSGSTAmt;
                            tlFrieghtAmount = tlFrieghtAmount + dlFrieghtAmount;
                            tlGSTAmount = tlGSTAmount + dlGSTAmt;
                            tlTotalAmount = tlTotalAmount + dlTotalAmount;

                        }
                    }
                }


                // The first footer row receives the item sums column by column and is shaded light
                // pink.
                dg[28, dg.Rows.Count - pRows].Value = AccublePackQty;
                dg[29, dg.Rows.Count - pRows].Value = AccublePackWeight;
                dg[35, dg.Rows.Count - pRows].Value = taglDisAmt;
                dg[42, dg.Rows.Count - pRows].Value = AccubleGstitemAmt;
                dg[44, dg.Rows.Count - pRows].Value = tlDisAmt;
                dg[45, dg.Rows.Count - pRows].Value = tlTaxableAmt;
                dg[47, dg.Rows.Count - pRows].Value = tlIGSTAmt;
                dg[49, dg.Rows.Count - pRows].Value = tlCGSTAmt;
                dg[51, dg.Rows.Count - pRows].Value = tlSGSTAmt;
                dg[52, dg.Rows.Count - pRows].Value = tlGSTAmount;
                dg[54, dg.Rows.Count - pRows].Value = tlFrieghtAmount;
                dg[55, dg.Rows.Count - pRows].Value = tlTotalAmount;
                dg.Rows[dg.Rows.Count - pRows].DefaultCellStyle.BackColor = Color.LightPink;
                // Walks every footer row and works out an amount for each row typed as a charge,
                // that is, whose column 10 starts with "C" or "TX".
                for (i = dg.Rows.Count - pRows; i <= dg.Rows.Count - 1; i++)
                {
                    // Substring(0, 2) is reached only when the first character is not "C", so such
                    // a type must have at least two characters or Substring throws.
                    if ((dg[10, i].Value != null) && ((dg[10, i].Value.ToString().Substring(0, 1) == "C") || (dg[10, i].Value.ToString().Substring(0, 2) == "TX")))
                    {
                        if ((Strings.UCase(dg[3, i].Value.ToString()) == "TCS") || (Strings.UCase(dg[3, i].Value.ToString()) == "Charges_11"))
                        {
                        }
                        dlDisAmt = 0;
                        dlDisPercentage = 0;
                        dlChargeAmt = 0;
                        // Column 2 must be non-null here or ToString throws. Its text is the
                        // operator used when column 34 carries none.
                        dlFreeText = dg[2, i].Value.ToString();
                        string strSPerc = dlFreeText;
                        // Column 5 holds the base amount for the charge. It is read here, before
                        // the final loop refreshes it; when that changes any base, the calculation
                        // runs again.
                        if (dg[5, i].Value != null)
                        {

                            if (dg[5, i].Value.ToString().Length > 0)
                                double.TryParse(dg[5, i].Value.ToString(), out dlChargeAmt);
                            else
                                dlChargeAmt = 0;
                        }

                        if (dg[34, i].Value != null)
                        {
                            string lsValue = dg[34, i].Value.ToString();
                            string lsFlag = "#";
                            // Column 34 holds the rate. If it is longer than one character and
                            // ends in "*", "x", "X", "=" or "%", that last character is the
                            // operator and the rest is the number; "2%" becomes 2 with "%".
                            // Otherwise the whole text is the number and column 2 supplies the
                            // operator.
                            if (lsValue.Length > 1)
                            {
                                lsFlag = lsValue.Substring(lsValue.Length - 1, 1);
                                if ((lsFlag == "*") || (lsFlag == "x") || (lsFlag == "X") || (lsFlag == "=") || (lsFlag == "%"))
                                {
                                    double.TryParse(lsValue.Substring(0, lsValue.Length - 1), out dlDisPercentage);
                                    strSPerc = lsFlag;
                                }
                                else
                                {
                                    double.TryParse(lsValue, out dlDisPercentage);
                                    lsFlag = "#";
                                    strSPerc = dlFreeText;
                                }
                            }
                            else if (lsValue.Length == 1)
                            {
                                double.TryParse(lsValue, out dlDisPercentage);
                                strSPerc = dlFreeText;
                            }
                            else
                            {
                                dlDisPercentage = 0;
                                strSPerc = dlFreeText;
                            }
                        }

                        // A rate of 0, null or unparsable gives no charge. A non-zero rate whose
                        // operator is none of the handled ones also leaves the amount at 0. With
                        // base 1000, "2%" gives 20, "2*" gives 2000 and "2=" gives 2.
                        if (dlDisPercentage == 0)
                        {
                            dlDisAmt = 0;
                        }
                        else
                        {
                            if ((strSPerc == "*") || (strSPerc == "x") || (strSPerc == "X"))
                            {
                                dlDisAmt = dlChargeAmt * dlDisPercentage;
                            }
                            else if (strSPerc == "%")
                            {
                                dlDisAmt = dlChargeAmt * dlDisPercentage / 100;
                            }
                            else if (strSPerc == "=")
                            {
                                dlDisAmt = dlDisPercentage;
                            }
                        }

                        if (dg[3, i].Value != null)
                        {
                            if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                            {
                                string strTemp = "";
                                // "T" is matched case-sensitively, while "H" and "L" are matched
                                // in any case. "T" rounds to a whole number away from zero, and
                                // unknown flags round to the configured digits.
                                if (TDSRoundOffFlag == "T")
                                {
                                    dlDisAmt = System.Math.Round(dlDisAmt, MidpointRounding.AwayFromZero);
                                }
                                else if (Strings.UCase(TDSRoundOffFlag) == "H")
                                {
                                    // "H" cuts the text at the decimal point and adds one, so 20.3
                                    // becomes 21. A whole amount prints without ".", so it stays
                                    // as it is. "L" below only cuts, so 20.3 becomes 20.
                                    strTemp = dlDisAmt.ToString();
                                    if (strTemp.Contains("."))
                                    {
                                        strTemp = strTemp.Substring(0, strTemp.IndexOf("."));
                                        dlDisAmt = Convert.ToDouble(strTemp.ToString());
                                        dlDisAmt++;
                                    }
                                }
                                else if (Strings.UCase(TDSRoundOffFlag) == "L")
                                {
                                    strTemp = dlDisAmt.ToString();
                                    if (strTemp.Contains("."))
                                    {
                                        strTemp = strTemp.Substring(0, strTemp.IndexOf("."));
                                        dlDisAmt = Convert.ToDouble(strTemp.ToString());
                                    }
                                }
                                else
                                {
                                    dlDisAmt = System.Math.Round(dlDisAmt, RoundOfDigit, MidpointRounding.AwayFromZero);
                                }
                            }
                            else if (Strings.UCase(dg[3, i].Value.ToString()) == "TCS")
                            {
                                string strTemp = "";
                                // TCS rows follow the same four rounding rules as TDS, driven by
                                // TCSRoundOffFlag.
                                if (TCSRoundOffFlag == "T")
                                {
                                    dlDisAmt = System.Math.Round(dlDisAmt, MidpointRounding.AwayFromZero);
                                }
                                else if (Strings.UCase(TCSRoundOffFlag) == "H")
                                {
                                    strTemp = dlDisAmt.ToString();
                                    if (strTemp.Contains("."))
                                    {
                                        strTemp = strTemp.Substring(0, strTemp.IndexOf("."));
                                        dlDisAmt = Convert.ToDouble(strTemp.ToString());
                                        dlDisAmt++;
                                    }
                                }
                                else if (Strings.UCase(TCSRoundOffFlag) == "L")
                                {
                                    strTemp = dlDisAmt.ToString();
                                    if (strTemp.Contains("."))
                                    {
                                        strTemp = strTemp.Substring(0, strTemp.IndexOf("."));
                                        dlDisAmt = Convert.ToDouble(strTemp.ToString());
                                    }
                                }
                                else
                                {
                                    dlDisAmt = System.Math.Round(dlDisAmt, RoundOfDigit, MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                dlDisAmt = System.Math.Round(dlDisAmt, RoundOfDigit, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            dlDisAmt = System.Math.Round(dlDisAmt, RoundOfDigit, MidpointRounding.AwayFromZero);
                        }
                        // The charge amount is stored as text in the total column, where the
                        // subtotal loops below read it back.
                        dg[55, i].Value = dlDisAmt.ToString();
                    }
                }
                // The running bill total starts from the sum of item totals. Each block of charge
                // rows then moves it by the sign in column 31, and a rounded copy is written to
                // the subtotal row after the block.
                tlTatalGSTForEvery = tlTotalAmount;
                tlTCSAmt = 0.0;
                // Charge rows +1..+5. In this loop and the four like it, columns 55, 31 and 3 must
                // be non-null or ToString throws and the catch ends the run.
                for (i = (dg.Rows.Count - pRows) + 1; i <= dg.Rows.Count - pRows + 5; i++)
                {
                    dlTotalAmount = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out dlTotalAmount);
                    // With the flag on, tlTCSAmt sums the amounts of this first block's non-TDS
                    // rows, whatever their sign. It feeds the TDS base in the final refresh.
                    if (TDSCalculationFlag == "T")
                    {
                        if ((Strings.UCase(dg[3, i].Value.ToString()) != "TDS"))
                        {
                            tlTCSAmt = tlTCSAmt + double.Parse(dg[55, i].Value.ToString());

                        }
                    }

                    // Only "+" adds and only "-" subtracts; any other sign leaves the row out of
                    // the subtotal.
                    if (dg[31, i].Value.ToString() == "+")
                        tlTatalGSTForEvery = tlTatalGSTForEvery + dlTotalAmount;
                    else if (dg[31, i].Value.ToString() == "-")
                        tlTatalGSTForEvery = tlTatalGSTForEvery - dlTotalAmount;

                }
                tlTatalGSTForEvery = System.Math.Round(tlTatalGSTForEvery, RoundOfDigit, MidpointRounding.AwayFromZero);
                // Subtotal after the first block. Rows +7..+11 then build on it for +12, +13..+17
                // for +18, +19..+23 for +24 and +25..+29 for +30, each carrying the previous
                // subtotal forward.
                dg[55, dg.Rows.Count - pRows + 6].Value = tlTatalGSTForEvery;
                tlTatalGSTAgainstBale = tlTatalGSTForEvery;
                for (i = dg.Rows.Count - pRows + 7; i <= dg.Rows.Count - pRows + 11; i++)
                {
                    dlTotalAmount = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out dlTotalAmount);
                    if (dg[31, i].Value.ToString() == "+")
                        tlTatalGSTAgainstBale = tlTatalGSTAgainstBale + dlTotalAmount;
                    else if (dg[31, i].Value.ToString() == "-")
                        tlTatalGSTAgainstBale = tlTatalGSTAgainstBale - dlTotalAmount;
                }
                tlTatalGSTAgainstBale = System.Math.Round(tlTatalGSTAgainstBale, RoundOfDigit, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - pRows + 12].Value = tlTatalGSTAgainstBale;
                tlTatalGSTAgainstTruck = tlTatalGSTAgainstBale;
                for (i = dg.Rows.Count - pRows + 13; i <= dg.Rows.Count - pRows + 17; i++)
                {
                    dlTotalAmount = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out dlTotalAmount);
                    if (dg[31, i].Value.ToString() == "+")
                        tlTatalGSTAgainstTruck = tlTatalGSTAgainstTruck + dlTotalAmount;
                    else if (dg[31, i].Value.ToString() == "-")
                        tlTatalGSTAgainstTruck = tlTatalGSTAgainstTruck - dlTotalAmount;
                }
                tlTatalGSTAgainstTruck = System.Math.Round(tlTatalGSTAgainstTruck, RoundOfDigit, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - pRows + 18].Value = tlTatalGSTAgainstTruck;
                tlTatalGSTAgainstManualSum = tlTatalGSTAgainstTruck;
                for (i = dg.Rows.Count - pRows + 19; i <= dg.Rows.Count - pRows + 23; i++)
                {
                    dlTotalAmount = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out dlTotalAmount);
                    if (dg[31, i].Value.ToString() == "+")
                        tlTatalGSTAgainstManualSum = tlTatalGSTAgainstManualSum + dlTotalAmount;
                    else if (dg[31, i].Value.ToString() == "-")
                        tlTatalGSTAgainstManualSum = tlTatalGSTAgainstManualSum - dlTotalAmount;
                }
                tlTatalGSTAgainstManualSum = System.Math.Round(tlTatalGSTAgainstManualSum, RoundOfDigit, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - pRows + 24].Value = tlTatalGSTAgainstManualSum;
                tlTatalGSTAgainstChallanNo = tlTatalGSTAgainstManualSum;
                for (i = dg.Rows.Count - pRows + 25; i <= dg.Rows.Count - pRows + 29; i++)
                {
                    dlTotalAmount = 0;
                    double.TryParse(dg[55, i].Value.ToString(), out dlTotalAmount);
                    if (dg[31, i].Value.ToString() == "+")
                        tlTatalGSTAgainstChallanNo = tlTatalGSTAgainstChallanNo + dlTotalAmount;
                    else if (dg[31, i].Value.ToString() == "-")
                        tlTatalGSTAgainstChallanNo = tlTatalGSTAgainstChallanNo - dlTotalAmount;
                }
                tlTatalGSTAgainstChallanNo = System.Math.Round(tlTatalGSTAgainstChallanNo, RoundOfDigit, MidpointRounding.AwayFromZero);
                dg[55, dg.Rows.Count - pRows + 30].Value = tlTatalGSTAgainstChallanNo;
                dlTotalAmount = 0;
                // "T" keeps the configured decimals, so with 2 digits the round figure is usually
                // 0. Any value other than "T" or "RoundToNearest5" rounds to a whole number away
                // from zero, so 1237.50 becomes 1238 with a round figure of 0.50.
                if (BillAmountRoundOffFlag == "T")
                {
                    dlGnClmn5 = System.Math.Round(tlTatalGSTAgainstChallanNo, RoundOfDigit, MidpointRounding.AwayFromZero);
                }
                else if (BillAmountRoundOffFlag == "RoundToNearest5")
                {
                    // Math.Round without a mode rounds halves to even. 1237.40 / 5 = 247.48 gives
                    // 1235, while 1237.50 / 5 = 247.5 rounds to 248 and gives 1240.
                    dlGnClmn5 = (int)(Math.Round(tlTatalGSTAgainstChallanNo / 5.0) * 5);
                }
                else
                {
                    dlGnClmn5 = System.Math.Round(tlTatalGSTAgainstChallanNo, 0, MidpointRounding.AwayFromZero);
                }
                // The round figure is rounded net minus the unrounded final subtotal. 1235 against
                // 1237.40 gives -2.40.
                dlgndRndFigure = System.Math.Round((dlGnClmn5 - tlTatalGSTAgainstChallanNo), RoundOfDigit, MidpointRounding.AwayFromZero);

                for (i = 0; i <= dg.Columns.Count - 2; i++)
                {
                    if (dg.Columns[i].DefaultCellStyle.ForeColor == Color.DarkBlue)
                    {
                        dlNetAmt = 0;
                        for (int j = 1; j <= dg.Rows.Count - (pRows + 2); j++)
                        {
                            if (dg[10, j].Value != null)
                            {
                                if (dg[10, j].Value.ToString() == "I")
                                {
                                    if (dg[i, j].Value != null && dg[i, j].Value.ToString() != "")
                                    {
                                        dlNetAmt = dlNetAmt + Convert.ToDouble(dg[i, j].Value.ToString());
                                    }
                                }
                            }
                        }
                        dg[i, dg.Rows.Count - pRows + 32].Value = dlNetAmt;
                    }
                }

                // Pack quantity and weight in the net row always come from the item sums, even if
                // the dark-blue loop wrote there.
                dg[28, dg.Rows.Count - pRows + 32].Value = AccublePackQty;
                dg[29, dg.Rows.Count - pRows + 32].Value = AccublePackWeight;
                // A false value in column 0 of the round-figure row turns rounding off: the round
                // figure becomes 0 and the net equals the final subtotal. A null or empty cell
                // keeps rounding on, and text that is not a boolean makes Convert.ToBoolean throw.
                if(dg[0, dg.Rows.Count - pRows + 31].Value != null && dg[0, dg.Rows.Count - pRows + 31].Value.ToString() != "")
                {
                    bool bln = Convert.ToBoolean(dg[0, dg.Rows.Count - pRows + 31].Value);
                    if (bln == true)
                    {                        
                    }
                    else
                    {                        
                        dlgndRndFigure = 0;
                        dlGnClmn5 = tlTatalGSTAgainstChallanNo;
                    }                    
                }

                dg[55, dg.Rows.Count - pRows + 31].Value = dlgndRndFigure;
                dg[55, dg.Rows.Count - pRows + 32].Value = dlGnClmn5;
                bool basesChanged = false;
                // Every charge row's base in column 5 is reset from the totals just computed,
                // keyed by the code in column 1.
                for (i = dg.Rows.Count - pRows; i <= dg.Rows.Count - 1; i++)
                {
                    // As in the charge loop, a footer row with no type in column 10 is skipped.
                    if ((dg[10, i].Value != null) && ((dg[10, i].Value.ToString().Substring(0, 1) == "C") || (dg[10, i].Value.ToString().Substring(0, 2) == "TX")))
                    {
                        // The old base is kept as text so that a change can be detected after
                        // assignment.
                        string oldBase = dg[5, i].Value == null ? "" : dg[5, i].Value.ToString();
                        // Column 1 must be non-null on every charge row. Codes other than T-00 to
                        // T-05 leave the base untouched.
                        switch (dg[1, i].Value.ToString())
                        {
                            case "T-00":
                                dg[5, i].Value = tlTaxableAmt;
                                break;
                            // T-01 bases on the item total. When TDSCalculationFlag is "T", a TDS
                            // row instead bases on the item total minus tlTCSAmt.
                            case "T-01":
                                if (TDSCalculationFlag == "T")
                                {
                                    if (Strings.UCase(dg[3, i].Value.ToString()) == "TDS")
                                    {
                                        dg[5, i].Value = tlTotalAmount - tlTCSAmt;
                                    }
                                    else
                                    {
                                        dg[5, i].Value = tlTotalAmount;
                                    }
                                }
                                else
                                {
                                    dg[5, i].Value = tlTotalAmount;
                                }
                                break;
                            case "T-02":
                                dg[5, i].Value = tlTatalGSTForEvery;
                                break;
                            case "T-03":
                                dg[5, i].Value = tlTatalGSTAgainstBale;
                                break;
                            case "T-04":
                                dg[5, i].Value = tlTatalGSTAgainstTruck;
                                break;
                            case "T-05":
                                dg[5, i].Value = tlTatalGSTAgainstManualSum;
                                break;
                            default:
                                break;
                        }
                        // The comparison is on text, so a typed base "1000.00" replaced by 1000
                        // counts as a change even though the value is equal.
                        if (dg[5, i].Value != null && dg[5, i].Value.ToString() != oldBase) basesChanged = true;

                    }
                }
                // The new bases feed the charge amounts and subtotals on the next pass. Recursion
                // stops only when a pass leaves the text of every base unchanged.
                if (basesChanged) InvoiceGridCalculate_GST_FinalOnce(ref dg, TDSRoundOffFlag, TCSRoundOffFlag);
            }
            catch (Exception Oex)
            {
                // Parse and index errors from anywhere above end up here.
                MessageBox.Show(Oex.Message);
            }

        }
    }
}
