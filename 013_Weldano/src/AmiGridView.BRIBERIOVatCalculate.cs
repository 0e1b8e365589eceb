/*
 * Recalculates invoice and receipt entry grids in place: each method reads numbers from fixed
 * columns of a DataGridView, sums them row by row, and writes rounded results back into other
 * columns of the same grid. The two invoice methods share one layout, with item rows from row 1
 * and a 33-row footer at the end. In the footer a base total is adjusted by five blocks of five
 * signed rows, and each block ends in a subtotal row that seeds the next block, followed by a
 * round-off row and a final sum row. The invoice methods round according to a "RoundOff" key read
 * from the company INI file on each call, and at the end copy their subtotals into column 5 of
 * label rows coded T-01 to T-05. Column 5 is the base the charge step reads, so charges on those
 * rows reflect changed totals only on the following call. The receipt method uses its own layout:
 * available amounts in row 1, remaining amounts in row 2, detail rows after that and a totals row
 * last.
 */
using System;
using System.Windows.Forms;
using ClassLibrary1;

namespace Weldano
{
    public partial class AmiGridView
    {
        // ------------------------------------------------------------------------
        // Function of Invoice Entry. Calculate for BRIBERIO
        // ------------------------------------------------------------------------
        static void InvoiceGridCalculateForBRIBERIOOnce(ref DataGridView dg)
        {
            // Any exception in the recalculation is caught here and its message shown, so cells
            // already written keep their new values and later steps are skipped.
            try
            {
                int i;
                double vorg = 0;
                double vtaxable = 0;
                double vTaxableTotal = 0, vspcal = 0;
                double VatTotal = 0;
                double vOnAmtTotal = 0;
                double VOthAmtTotal = 0;
                double vInvPayAmt = 0;
                double vCNUTransAmt = 0;
                double vSBDPayAmt = 0;
                double vPrvRcvdAmt = 0;
                double vSVTWOffAmt = 0, vInvoiceSum = 0;
                int rc;
                double vchg = 0, vitemamt = 0;
                // "T" rounds every amount to a whole number, and any other value, including the
                // "F" fallback passed here, rounds to two decimals. Math.Round without a mode uses
                // banker's rounding, so in "T" mode 2.5 becomes 2 and 3.5 becomes 4.
                string roundofftype = INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
                string vitemtype = "";
                // The footer starts at row Rows.Count - rc and every footer row below is addressed
                // as an offset from it, so changing the footer's size means changing rc and every
                // offset together.
                rc = 33;//itemdatatable

                // ---------------------------------------------------
                // Price Value Calculation
                // ---------------------------------------------------
                for (i = 1; i <= dg.Rows.Count - (rc + 2); i++)
                {
                    // The item loop stops at Rows.Count - 35, two rows above the footer start, and
                    // only rows whose column 10 is exactly "I" count as items.
                    if (dg[10, i].Value != null)
                    {
                        if (dg[10, i].Value.ToString() == "I")
                        {
                            vorg = 0;
                            vchg = 0;
                            // A null cell parses "0.00", giving zero, and unparsable text also
                            // gives zero because TryParse sets its out value to 0 when it fails.
                            if (dg[28, i].Value != null) double.TryParse(dg[28, i].Value.ToString(), out vtaxable);
                            else double.TryParse("0.00", out vtaxable);

                            if (dg[29, i].Value != null) double.TryParse(dg[29, i].Value.ToString(), out VatTotal);
                            else double.TryParse("0.00", out VatTotal);

                            if (dg[31, i].Value != null) vitemtype = dg[31, i].Value.ToString();

                            if (dg[34, i].Value != null) double.TryParse(dg[34, i].Value.ToString(), out vchg);
                            else double.TryParse("0.00", out vchg);

                            // Type "M" takes column 29 as the base, while "P" and any other type
                            // take column 28; column 34 is the multiplier. Example: column 28 =
                            // 100, column 34 = 1.5, type P gives 150 in column 35.
                            if (vitemtype == "P") vorg = vtaxable;
                            else if (vitemtype == "M") vorg = VatTotal;
                            else vorg = vtaxable;

                            vitemamt = vorg * vchg;

                            if (roundofftype == "T")
                            {
                                vitemamt = Math.Round(vitemamt);
                            }
                            else
                            {
                                vitemamt = Math.Round(vitemamt, 2);
                            }
                            // The amount is rounded before it is stored and summed, so the column
                            // 35 total equals the sum of the item amounts as displayed.
                            dg[35, i].Value = vitemamt;

                            vOnAmtTotal = vOnAmtTotal + vitemamt;
                            // The base total adds the chosen base, so "M" items contribute their
                            // column 29 value rather than column 28.
                            vTaxableTotal = vTaxableTotal + vorg;
                        }
                    }
                }

                // The first footer row receives the item amount total and the base total; the
                // adjustment chain below starts from the variable, not from this cell.
                dg[35, dg.Rows.Count - rc].Value = vOnAmtTotal;
                dg[28, dg.Rows.Count - rc].Value = vTaxableTotal;

                // ---------------------------------------------------
                // Label Charges Calculation
                // ---------------------------------------------------
                for (i = dg.Rows.Count - rc; i <= dg.Rows.Count - 1; i++)
                {
                    // The charge loop covers every footer row from the footer start to the last
                    // row, and only rows whose column 10 begins with "C" or "TX" get their column
                    // 35 amount recalculated.
                    if (dg[10, i].Value != null)
                    {
                        if (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX")
                        {
                            vitemamt = 0;
                            vspcal = 0;
                            vchg = 0;

                            // Column 2's text serves as the operator whenever the column 34 text
                            // carries no operator suffix.
                            string vscalcol = dg[2, i].Value.ToString();
                            string vspcol = vscalcol;

                            // Column 5 is the base the operator applies to, and it stays 0 when
                            // empty. For T-01 to T-05 rows this base was written at the end of the
                            // previous call.
                            if (dg[5, i].Value != null)
                            {
                                if (dg[5, i].Value.ToString().Length > 0) double.TryParse(dg[5, i].Value.ToString(), out vchg);
                                else vchg = 0;
                            }

                            if (dg[34, i].Value != null)
                            {
                                // Column 34 holds a number with an optional one-character operator
                                // suffix: "5%" gives 5 with "%", "3x" gives 3 with "x", "250="
                                // gives 250 with "=". Longer text without such a suffix is parsed
                                // whole and uses column 2's operator.
                                string vbdata = dg[34, i].Value.ToString();
                                string vspflagdata = "#";

                                if (vbdata.Length > 1)
                                {
                                    vspflagdata = vbdata.Substring(vbdata.Length - 1, 1);

                                    if (vspflagdata == "*" || vspflagdata == "x" || vspflagdata == "X" || vspflagdata == "=" || vspflagdata == "%")
                                    {
                                        double.TryParse(vbdata.Substring(0, vbdata.Length - 1), out vspcal);
                                        vspcol = vspflagdata;
                                    }
                                    else
                                    {
                                        double.TryParse(vbdata, out vspcal);
                                        vspflagdata = "#";
                                        vspcol = vscalcol;
                                    }
                                }
                                else
                                {
                                    // A single character is parsed as the value and empty text
                                    // gives 0, and both use column 2's operator.
                                    if (vbdata.Length == 1)
                                    {
                                        double.TryParse(vbdata, out vspcal);
                                        vspcol = vscalcol;
                                    }
                                    else
                                    {
                                        vspcal = 0;
                                        vspcol = vscalcol;
                                    }
                                }
                            }

                            // "*", "x" and "X" multiply the base by the value, "%" takes that
                            // percentage of the base, and "=" uses the value as is. Example: a
                            // base of 2000 with "5%" gives 100, and with "3x" gives 6000. A zero
                            // value or any other operator leaves the amount at 0.
                            if (vspcal == 0) vitemamt = 0;
                            else
                            {
                                if (vspcol == "*" || vspcol == "x" || vspcol == "X") vitemamt = vchg * vspcal;
                                else if (vspcol == "%") vitemamt = (vchg * vspcal) / 100;
                                else if (vspcol == "=") vitemamt = vspcal;
                            }

                            if (roundofftype == "T")
                            {
                                vitemamt = Math.Round(vitemamt);
                            }
                            else
                            {
                                vitemamt = Math.Round(vitemamt, 2);
                            }

                            // The amount is stored as a string, and the adjustment loops below
                            // read column 35 back through TryParse, so both text and numeric cells
                            // work there.
                            dg[35, i].Value = vitemamt.ToString();
                        }
                    }
                }

                // The chain starts from the computed item total, so a hand edit to the first
                // footer row's column 35 does not change the result.
                VOthAmtTotal = vOnAmtTotal;

                // Footer rows +1 to +5 are adjustments: column 31 "+" adds the row's column 35
                // amount, "-" subtracts it, and any other sign leaves it out. Example: a total of
                // 1000 with a +100 row and a -30 row gives 1070 in row +6. Columns 31 and 35 must
                // be non-null in these rows, otherwise the exception ends the recalculation in the
                // catch.
                for (i = dg.Rows.Count - rc + 1; i <= dg.Rows.Count - rc + 5; i++)
                {
                    double amt = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out amt);

                    if (dg[31, i].Value.ToString() == "+") VOthAmtTotal = VOthAmtTotal + amt;
                    else if (dg[31, i].Value.ToString() == "-") VOthAmtTotal = VOthAmtTotal - amt;
                }

                if (roundofftype == "T")
                {
                    VOthAmtTotal = Math.Round(VOthAmtTotal);
                }
                else
                {
                    VOthAmtTotal = Math.Round(VOthAmtTotal, 2);
                }

                // Row +6 holds the first subtotal, which seeds the next block.
                dg[35, dg.Rows.Count - rc + 6].Value = VOthAmtTotal;

                // The same pattern applies again: rows +7 to +11 adjust the first subtotal into
                // row +12.
                vInvPayAmt = VOthAmtTotal;

                for (i = dg.Rows.Count - rc + 7; i <= dg.Rows.Count - rc + 11; i++)
                {
                    double amt = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out amt);

                    if (dg[31, i].Value.ToString() == "+") vInvPayAmt = vInvPayAmt + amt;
                    else if (dg[31, i].Value.ToString() == "-") vInvPayAmt = vInvPayAmt - amt;
                }

                if (roundofftype == "T")
                {
                    vInvPayAmt = Math.Round(vInvPayAmt);
                }
                else
                {
                    vInvPayAmt = Math.Round(vInvPayAmt, 2);
                }

                dg[35, dg.Rows.Count - rc + 12].Value = vInvPayAmt;

                // Rows +13 to +17 adjust the second subtotal into row +18.
                vCNUTransAmt = vInvPayAmt;

                for (i = dg.Rows.Count - rc + 13; i <= dg.Rows.Count - rc + 17; i++)
                {
                    double amt = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out amt);

                    if (dg[31, i].Value.ToString() == "+") vCNUTransAmt = vCNUTransAmt + amt;
                    else if (dg[31, i].Value.ToString() == "-") vCNUTransAmt = vCNUTransAmt - amt;
                }

                if (roundofftype == "T")
                {
                    vCNUTransAmt = Math.Round(vCNUTransAmt);
                }
                else
                {
                    vCNUTransAmt = Math.Round(vCNUTransAmt, 2);
                }

                dg[35, dg.Rows.Count - rc + 18].Value = vCNUTransAmt;

                // Rows +19 to +23 adjust the third subtotal into row +24.
                vSBDPayAmt = vCNUTransAmt;

                for (i = dg.Rows.Count - rc + 19; i <= dg.Rows.Count - rc + 23; i++)
                {
                    double amt = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out amt);

                    if (dg[31, i].Value.ToString() == "+") vSBDPayAmt = vSBDPayAmt + amt;
                    else if (dg[31, i].Value.ToString() == "-") vSBDPayAmt = vSBDPayAmt - amt;
                }

                if (roundofftype == "T")
                {
                    vSBDPayAmt = Math.Round(vSBDPayAmt);
                }
                else
                {
                    vSBDPayAmt = Math.Round(vSBDPayAmt, 2);
                }

                dg[35, dg.Rows.Count - rc + 24].Value = vSBDPayAmt;

                // Rows +25 to +29 adjust into row +30, and that last subtotal is the amount the
                // round-off step works on.
                vPrvRcvdAmt = vSBDPayAmt;

                for (i = dg.Rows.Count - rc + 25; i <= dg.Rows.Count - rc + 29; i++)
                {
                    double amt = 0;
                    double.TryParse(dg[35, i].Value.ToString(), out amt);

                    if (dg[31, i].Value.ToString() == "+") vPrvRcvdAmt = vPrvRcvdAmt + amt;
                    else if (dg[31, i].Value.ToString() == "-") vPrvRcvdAmt = vPrvRcvdAmt - amt;
                }

                if (roundofftype == "T")
                {
                    vPrvRcvdAmt = Math.Round(vPrvRcvdAmt);
                }
                else
                {
                    vPrvRcvdAmt = Math.Round(vPrvRcvdAmt, 2);
                }

                dg[35, dg.Rows.Count - rc + 30].Value = vPrvRcvdAmt;

                vSVTWOffAmt = 0;

                // In "T" mode the final sum is the subtotal rounded to a whole number and the
                // round-off is the difference: 1234.56 gives 1235 with 0.44, and 1234.40 gives
                // 1234 with -0.40. Banker's rounding makes 1234.5 give 1234.
                if (roundofftype == "T")
                {
                    vInvoiceSum = Math.Round(vPrvRcvdAmt, 0);
                    vSVTWOffAmt = Math.Round(vInvoiceSum - vPrvRcvdAmt, 2);
                }
                else
                {
                    if (dg[35, dg.Rows.Count - rc + 31].Value != null && dg[35, dg.Rows.Count - rc + 31].Value.ToString() != "")
                    {
                        vSVTWOffAmt = Convert.ToDouble(dg[35, dg.Rows.Count - rc + 31].Value);
                    }

                    // Values above 0.5 are added and all others subtracted. On a subtotal of 100,
                    // 0.7 gives 100.7, 0.3 gives 99.7, and -0.2 gives 100.2.
                    if (vSVTWOffAmt > 0.5)
                    {
                        vInvoiceSum = vPrvRcvdAmt + vSVTWOffAmt;
                    }
                    else
                    {
                        vInvoiceSum = vPrvRcvdAmt - vSVTWOffAmt;
                    }
                }

                // Row +32 receives the base total and the final sum, and row +31 gets the
                // round-off back, so "T" mode displays the computed difference.
                dg[28, dg.Rows.Count - rc + 32].Value = vTaxableTotal;
                dg[35, dg.Rows.Count - rc + 31].Value = vSVTWOffAmt;
                dg[35, dg.Rows.Count - rc + 32].Value = vInvoiceSum;

                // ---------------------------------------------------
                // Label Tax Calculation
                // ---------------------------------------------------
                for (i = dg.Rows.Count - rc; i <= dg.Rows.Count - 1; i++)
                {
                    // The label step runs after every subtotal exists. T-01 receives the item
                    // total, and T-02 to T-05 receive the subtotals from rows +6, +12, +18 and
                    // +24.
                    if (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX")
                    {
                        // Rows with any other code in column 1 keep their column 5 value.
                        switch (dg[1, i].Value.ToString())
                        {
                            case "T-01":
                                {
                                    dg[5, i].Value = vOnAmtTotal;
                                    break;
                                }

                            case "T-02":
                                {
                                    dg[5, i].Value = VOthAmtTotal;
                                    break;
                                }

                            case "T-03":
                                {
                                    dg[5, i].Value = vInvPayAmt;
                                    break;
                                }

                            case "T-04":
                                {
                                    dg[5, i].Value = vCNUTransAmt;
                                    break;
                                }

                            case "T-05":
                                {
                                    dg[5, i].Value = vSBDPayAmt;
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only displayed and not rethrown, so the caller returns normally
                // whether or not the recalculation finished.
                MessageBox.Show(ex.Message);
            }
        }

    #region VAT InvoiceGridCalculateForVat

    /// <summary>
    /// This works like the BRIBERIO version but reads the VAT columns. The item amount comes from column
    /// 28, sums go to column 40, and charge text is in column 39.
    /// </summary>
    static void InvoiceGridCalculateForVatOnce(ref DataGridView dg)
    {
        try
        {
            int i;
            double vorg = 0;
            double VatTotal = 0;
            double vTaxableTotal = 0;
            double vInvoiceSum = 0;
            double vOnAmtTotal = 0;
            double vOnOthTotal = 0;
            double vOnInvTotal = 0;
            double VOthAmtTotal = 0;
            double vSVTWOffAmt = 0;
            double vInvPayAmt = 0;
            double vCNUTransAmt = 0;
            double vSBDPayAmt = 0;
            double vPrvRcvdAmt = 0;
            double VInvTaxAmt = 0;
            double vspcal = 0;
            int rc;
            double vchg = 0, vitemamt = 0;
            string roundofftype = INIAccess.INIRead(CmpIniPath, "Common", "RoundOff", "F");
            string vitemtype = "";
            // This method uses the same 33-row footer offsets and adjustment blocks as the
            // BRIBERIO method.
            rc = 33;//itemdatatable

            // ---------------------------------------------------
            // Price Value Calculation
            // ---------------------------------------------------
            for (i = 1; i <= dg.Rows.Count - (rc + 2); i++)
            {
                if (dg[10, i].Value != null)
                {
                    if (dg[10, i].Value.ToString() == "I")
                    {
                        vorg = 0;
                        vchg = 0;
                        // For each item, column 14 is the base for "P" and other types, column 39
                        // is the base for "M", and columns 27 and 32 are collected for separate
                        // totals. Variables named after subtotals serve as per-row scratch here
                        // and are reassigned later.
                        if (dg[14, i].Value != null) double.TryParse(dg[14, i].Value.ToString(), out vTaxableTotal);
                        else double.TryParse("0.00", out vTaxableTotal);

                        if (dg[39, i].Value != null) double.TryParse(dg[39, i].Value.ToString(), out VOthAmtTotal);
                        else double.TryParse("0.00", out VOthAmtTotal);

                        if (dg[27, i].Value != null) double.TryParse(dg[27, i].Value.ToString(), out vInvoiceSum);
                        else double.TryParse("0.00", out vInvoiceSum);

                        if (dg[32, i].Value != null) double.TryParse(dg[32, i].Value.ToString(), out vCNUTransAmt);
                        else double.TryParse("0.00", out vCNUTransAmt);

                        if (dg[31, i].Value != null) vitemtype = dg[31, i].Value.ToString();

                        if (dg[39, i].Value != null) double.TryParse(dg[39, i].Value.ToString(), out vchg);
                        else double.TryParse("0.00", out vchg);

                        if (vitemtype == "P") vorg = vTaxableTotal;
                        else if (vitemtype == "M") vorg = VOthAmtTotal;
                        else vorg = vTaxableTotal;

                        // The item amount is column 28 taken as is, read only when column 39 is
                        // also set, and otherwise zero. Nothing is multiplied here, unlike the
                        // BRIBERIO method.
                        if (dg[39, i].Value != null && dg[28, i].Value != null) double.TryParse(dg[28, i].Value.ToString(), out vitemamt);
                        else double.TryParse("0.00", out vitemamt);

                        if (roundofftype == "T")
                        {
                            vitemamt = Math.Round(vitemamt);
                        }
                        else
                        {
                            vitemamt = Math.Round(vitemamt, 2);
                        }
                        // Each item's rounded amount goes to column 40 and is also summed.
                        dg[40, i].Value = vitemamt;

                        vOnAmtTotal = vOnAmtTotal + vitemamt;
                        // Across all items, VatTotal sums the chosen base, vOnOthTotal sums column
                        // 32 and vOnInvTotal sums column 27. Example: two items with column 27 =
                        // 10 and 15 give 25.
                        VatTotal = VatTotal + vorg;
                        vOnOthTotal = vOnOthTotal + vCNUTransAmt;
                        vOnInvTotal = vOnInvTotal + vInvoiceSum;
                    }
                }
            }

            // Unlike the BRIBERIO method, the item total is rounded again before it is stored and
            // used to start the chain.
            if (roundofftype == "T")
            {
                vOnAmtTotal = Math.Round(vOnAmtTotal);
            }
            else
            {
                vOnAmtTotal = Math.Round(vOnAmtTotal, 2);
            }

            // The first footer row receives the amount total in column 40 and the base total in
            // column 14.
            dg[40, dg.Rows.Count - rc].Value = vOnAmtTotal;
            dg[14, dg.Rows.Count - rc].Value = VatTotal;

            // ---------------------------------------------------
            // Label Charges Calculation
            // ---------------------------------------------------
            for (i = dg.Rows.Count - rc; i <= dg.Rows.Count - 1; i++)
            {
                if (dg[10, i].Value != null)
                {
                    // Charge rows use the same suffix parsing and operators as the BRIBERIO
                    // method, but the suffixed text comes from column 39.
                    if (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX")
                    {
                        vitemamt = 0;
                        vspcal = 0;
                        vchg = 0;

                        string vscalcol = dg[2, i].Value.ToString();
                        string vspcol = vscalcol;

                        if (dg[5, i].Value != null)
                        {
                            if (dg[5, i].Value.ToString().Length > 0) double.TryParse(dg[5, i].Value.ToString(), out vchg);
                            else vchg = 0;
                        }

                        if (dg[39, i].Value != null)
                        {
                            string vbdata = dg[39, i].Value.ToString();
                            string vspflagdata = "#";

                            if (vbdata.Length > 1)
                            {
                                vspflagdata = vbdata.Substring(vbdata.Length - 1, 1);

                                if (vspflagdata == "*" || vspflagdata == "x" || vspflagdata == "X" || vspflagdata == "=" || vspflagdata == "%")
                                {
                                    double.TryParse(vbdata.Substring(0, vbdata.Length - 1), out vspcal);
                                    vspcol = vspflagdata;
                                }
                                else
                                {
                                    double.TryParse(vbdata, out vspcal);
                                    vspflagdata = "#";
                                    vspcol = vscalcol;
                                }
                            }
                            else
                            {
                                if (vbdata.Length == 1)
                                {
                                    double.TryParse(vbdata, out vspcal);
                                    vspcol = vscalcol;
                                }
                                else
                                {
                                    vspcal = 0;
                                    vspcol = vscalcol;
                                }
                            }
                        }

                        if (vspcal == 0) vitemamt = 0;
                        else
                        {
                            if (vspcol == "*" || vspcol == "x" || vspcol == "X") vitemamt = vchg * vspcal;
                            else if (vspcol == "%") vitemamt = (vchg * vspcal) / 100;
                            else if (vspcol == "=") vitemamt = vspcal;
                        }

                        if (roundofftype == "T")
                        {
                            vitemamt = Math.Round(vitemamt);
                        }
                        else
                        {
                            vitemamt = Math.Round(vitemamt, 2);
                        }

                        // Footer rows +19 and +20 take the column 27 and column 32 totals instead
                        // of a computed charge. Both lie inside the +19 to +23 block, so with "+"
                        // or "-" in column 31 they enter the fourth subtotal.
                        if (i == dg.Rows.Count - rc + 19) dg[40, dg.Rows.Count - rc + 19].Value = vOnInvTotal;
                        else if (i == dg.Rows.Count - rc + 20) dg[40, dg.Rows.Count - rc + 20].Value = vOnOthTotal;
                        else dg[40, i].Value = vitemamt.ToString();
                    }
                }
            }

            // Here vSVTWOffAmt holds the first subtotal, the role VOthAmtTotal has in the BRIBERIO
            // method, and T-02 receives it later.
            vSVTWOffAmt = vOnAmtTotal;

            // The five blocks of signed adjustments read column 40, and their subtotals go to rows
            // +6, +12, +18, +24 and +30.
            for (i = dg.Rows.Count - rc + 1; i <= dg.Rows.Count - rc + 5; i++)
            {
                double amt = 0;
                double.TryParse(dg[40, i].Value.ToString(), out amt);

                if (dg[31, i].Value.ToString() == "+") vSVTWOffAmt = vSVTWOffAmt + amt;
                else if (dg[31, i].Value.ToString() == "-") vSVTWOffAmt = vSVTWOffAmt - amt;
            }

            if (roundofftype == "T")
            {
                vSVTWOffAmt = Math.Round(vSVTWOffAmt);
            }
            else
            {
                vSVTWOffAmt = Math.Round(vSVTWOffAmt, 2);
            }

            dg[40, dg.Rows.Count - rc + 6].Value = vSVTWOffAmt;

            vInvPayAmt = vSVTWOffAmt;

            for (i = dg.Rows.Count - rc + 7; i <= dg.Rows.Count - rc + 11; i++)
            {
                double amt = 0;
                double.TryParse(dg[40, i].Value.ToString(), out amt);

                if (dg[31, i].Value.ToString() == "+") vInvPayAmt = vInvPayAmt + amt;
                else if (dg[31, i].Value.ToString() == "-") vInvPayAmt = vInvPayAmt - amt;
            }

            if (roundofftype == "T")
            {
                vInvPayAmt = Math.Round(vInvPayAmt);
            }
            else
            {
                vInvPayAmt = Math.Round(vInvPayAmt, 2);
            }

            dg[40, dg.Rows.Count - rc + 12].Value = vInvPayAmt;

            vCNUTransAmt = vInvPayAmt;

            for (i = dg.Rows.Count - rc + 13; i <= dg.Rows.Count - rc + 17; i++)
            {
                double amt = 0;
                double.TryParse(dg[40, i].Value.ToString(), out amt);

                if (dg[31, i].Value.ToString() == "+") vCNUTransAmt = vCNUTransAmt + amt;
                else if (dg[31, i].Value.ToString() == "-") vCNUTransAmt = vCNUTransAmt - amt;
            }

            if (roundofftype == "T")
            {
                vCNUTransAmt = Math.Round(vCNUTransAmt);
            }
            else
            {
                vCNUTransAmt = Math.Round(vCNUTransAmt, 2);
            }

            dg[40, dg.Rows.Count - rc + 18].Value = vCNUTransAmt;

            vSBDPayAmt = vCNUTransAmt;

            for (i = dg.Rows.Count - rc + 19; i <= dg.Rows.Count - rc + 23; i++)
            {
                double amt = 0;
                double.TryParse(dg[40, i].Value.ToString(), out amt);

                if (dg[31, i].Value.ToString() == "+") vSBDPayAmt = vSBDPayAmt + amt;
                else if (dg[31, i].Value.ToString() == "-") vSBDPayAmt = vSBDPayAmt - amt;
            }

            if (roundofftype == "T")
            {
                vSBDPayAmt = Math.Round(vSBDPayAmt);
            }
            else
            {
                vSBDPayAmt = Math.Round(vSBDPayAmt, 2);
            }

            dg[40, dg.Rows.Count - rc + 24].Value = vSBDPayAmt;

            vPrvRcvdAmt = vSBDPayAmt;

            for (i = dg.Rows.Count - rc + 25; i <= dg.Rows.Count - rc + 29; i++)
            {
                double amt = 0;
                double.TryParse(dg[40, i].Value.ToString(), out amt);

                if (dg[31, i].Value.ToString() == "+") vPrvRcvdAmt = vPrvRcvdAmt + amt;
                else if (dg[31, i].Value.ToString() == "-") vPrvRcvdAmt = vPrvRcvdAmt - amt;
            }

            if (roundofftype == "T")
            {
                vPrvRcvdAmt = Math.Round(vPrvRcvdAmt);
            }
            else
            {
                vPrvRcvdAmt = Math.Round(vPrvRcvdAmt, 2);
            }

            dg[40, dg.Rows.Count - rc + 30].Value = vPrvRcvdAmt;

            // This round-off ignores the "RoundOff" setting and any typed value. The sum is the
            // last subtotal rounded to a whole number, and row +31 gets the difference: 99.70
            // gives 100 and 0.30.
            vInvoiceSum = System.Math.Round(vPrvRcvdAmt, 0);
            VInvTaxAmt = System.Math.Round(vInvoiceSum - vPrvRcvdAmt, 2);

            // Row +32 collects the base total in column 14, the column 27 and column 32 totals,
            // and the final sum in column 40.
            dg[14, dg.Rows.Count - rc + 32].Value = VatTotal;
            dg[27, dg.Rows.Count - rc + 32].Value = vOnInvTotal;
            dg[32, dg.Rows.Count - rc + 32].Value = vOnOthTotal;
            dg[40, dg.Rows.Count - rc + 31].Value = VInvTaxAmt;
            dg[40, dg.Rows.Count - rc + 32].Value = vInvoiceSum;

            // ---------------------------------------------------
            // Label Tax Calculation
            // ---------------------------------------------------
            for (i = dg.Rows.Count - rc; i <= dg.Rows.Count - 1; i++)
            {
                // This needs the same preconditions as in the BRIBERIO version: column 10 must be
                // non-null in every footer row.
                if (dg[10, i].Value.ToString().Substring(0, 1) == "C" || dg[10, i].Value.ToString().Substring(0, 2) == "TX")
                {
                    // As in the BRIBERIO method, the T-01 to T-05 values land in column 5 and act
                    // as charge bases only on the next call.
                    switch (dg[1, i].Value.ToString())
                    {
                        case "T-01":
                            {
                                dg[5, i].Value = vOnAmtTotal;
                                break;
                            }

                        case "T-02":
                            {
                                dg[5, i].Value = vSVTWOffAmt;
                                break;
                            }

                        case "T-03":
                            {
                                dg[5, i].Value = vInvPayAmt;
                                break;
                            }

                        case "T-04":
                            {
                                dg[5, i].Value = vCNUTransAmt;
                                break;
                            }

                        case "T-05":
                            {
                                dg[5, i].Value = vSBDPayAmt;
                                break;
                            }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }
        #endregion

        // ------------------------------------------------------------------------
        // Function of Reciept Entry. Calculate 
        // ------------------------------------------------------------------------
        public static void RcptPymtGridCalculate_Feb_18(ref DataGridView dg)
        {
            try
            {
                // Row 1 holds the available amounts in columns 11 to 18. They are read once here
                // and compared with the column totals at the end, and row 2 receives what remains.
                double vAvlExp = 0, vAvlTDS = 0, vAvlGAIns = 0, vAvlFAIns = 0;
                double vAvlInvDr = 0, vAvlInvCr = 0, vAvlInvPymt = 0, vAvlRTRAmt = 0;
                double vExp = 0, vTDS = 0, vGAIns = 0, vFAIns = 0;
                double vInvDr = 0, vInvCr = 0, vInvPymt = 0, vRTRAmt = 0;
                double vTotExp = 0, vTotTDS = 0, vTotGAIns = 0, vTotFAIns = 0;
                double vTotInvDr = 0, vTotInvCr = 0, vTotInvPymt = 0, vTotRTRAmt = 0;
                double vBal = 0, vCurBal = 0, vGainLoss = 0, vpflt = 0;
                double vTotBal = 0, vTotCurBal = 0;
                double totpamt, totreamt;
                int rc;
                int vRw = 0;
                int vCol = 0;

                // A null cell leaves the available amount at 0, and unparsable text also yields 0.
                if (dg[11, 1].Value != null) double.TryParse(dg[11, 1].Value.ToString(), out vAvlExp);
                if (dg[12, 1].Value != null) double.TryParse(dg[12, 1].Value.ToString(), out vAvlTDS);
                if (dg[13, 1].Value != null) double.TryParse(dg[13, 1].Value.ToString(), out vAvlGAIns);
                if (dg[14, 1].Value != null) double.TryParse(dg[14, 1].Value.ToString(), out vAvlFAIns);
                if (dg[15, 1].Value != null) double.TryParse(dg[15, 1].Value.ToString(), out vAvlInvDr);
                if (dg[16, 1].Value != null) double.TryParse(dg[16, 1].Value.ToString(), out vAvlInvCr);
                if (dg[17, 1].Value != null) double.TryParse(dg[17, 1].Value.ToString(), out vAvlInvPymt);
                if (dg[18, 1].Value != null) double.TryParse(dg[18, 1].Value.ToString(), out vAvlRTRAmt);

                // These two sums add columns 8 and 10 only for rows with a non-empty column 10 and
                // a positive balance.
                totpamt = 0;
                totreamt = 0;

                // Detail rows run from row 3 up to, but not including, the last row, which holds
                // the totals. Per-row values are reset first, so a null cell reads as 0 rather
                // than the previous row's value.
                for (rc = 3; rc < dg.Rows.Count - 1; rc++)
                {
                    vExp = 0;
                    vTDS = 0;
                    vGAIns = 0;
                    vFAIns = 0;
                    vInvDr = 0;
                    vInvCr = 0;
                    vInvPymt = 0;
                    vRTRAmt = 0;
                    vBal = 0;
                    vCurBal = 0;
                    vGainLoss = 0;
                    vpflt = 0;

                    // The column 1 flag becomes true when column 11 is positive and false
                    // otherwise; a null column 11 leaves the flag unchanged.
                    if (dg[11, rc].Value != null)
                    {
                        double.TryParse(dg[11, rc].Value.ToString(), out vExp);

                        if (vExp > 0)
                        {
                            dg[1, rc].Value = true;
                        }
                        else
                        {
                            dg[1, rc].Value = false;
                        }
                    }

                    if (dg[12, rc].Value != null)
                    {
                        double.TryParse(dg[12, rc].Value.ToString(), out vTDS);
                    }

                    if (dg[13, rc].Value != null)
                    {
                        double.TryParse(dg[13, rc].Value.ToString(), out vGAIns);
                    }

                    if (dg[14, rc].Value != null)
                    {
                        double.TryParse(dg[14, rc].Value.ToString(), out vFAIns);
                    }

                    if (dg[15, rc].Value != null)
                    {
                        double.TryParse(dg[15, rc].Value.ToString(), out vInvDr);
                    }

                    if (dg[16, rc].Value != null)
                    {
                        double.TryParse(dg[16, rc].Value.ToString(), out vInvCr);
                    }

                    if (dg[17, rc].Value != null)
                    {
                        double.TryParse(dg[17, rc].Value.ToString(), out vInvPymt);
                    }

                    if (dg[18, rc].Value != null)
                    {
                        double.TryParse(dg[18, rc].Value.ToString(), out vRTRAmt);
                    }

                    if (dg[8, rc].Value != null)
                    {
                        double.TryParse(dg[8, rc].Value.ToString(), out vCurBal);
                    }

                    if (dg[10, rc].Value != null)
                    {
                        double.TryParse(dg[10, rc].Value.ToString(), out vGainLoss);
                    }

                    // The row balance is the sum of the eight allocation columns 11 to 18.
                    // Example: 100 in column 11 and 50 in column 17 give 150.
                    vBal = vExp + vTDS + vGAIns + vFAIns + vInvDr + vInvCr + vInvPymt + vRTRAmt;

                    // vCol records the current cell's column for clearing below. Without a visible
                    // current row it keeps its earlier value, which starts at 0.
                    if (dg.CurrentRow != null && dg.CurrentRow.Visible)
                    {
                        vRw = dg.CurrentRow.Index;
                        vCol = dg.CurrentCell.ColumnIndex;
                    }

                    // Column 10 acts as the row's limit. When the balance exceeds it, column 19
                    // becomes 0 and this row's cell in the current column is set to 0; otherwise
                    // column 19 gets the balance. Example: limit 120 with balance 150 clears,
                    // limit 200 keeps 150. Amounts read before clearing still count in this call's
                    // totals.
                    if (dg[10, rc].Value != null && dg[10, rc].Value.ToString() != "")
                    {
                        // Value Add 
                        if (vBal > Convert.ToDouble(dg[10, rc].Value.ToString()))
                        {
                            dg[19, rc].Value = 0;
                            dg[vCol, rc].Value = 0;
                        }
                        else
                        {
                            dg[19, rc].Value = vBal;
                        }

                        // A positive balance adds the row's column 8 to totpamt and its column 10
                        // to totreamt.
                        if (vBal > 0)
                        {
                            totpamt = totpamt + vCurBal;
                        }

                        if (vBal > 0)
                        {
                            totreamt = totreamt + vGainLoss;
                        }
                    }

                    // Column 20 is column 10 minus the balance for every detail row, for example
                    // 200 - 150 = 50. An empty column 10 gives minus the balance.
                    vpflt = vGainLoss - vBal;
                    dg[20, rc].Value = vpflt;

                    // Column totals include every detail row, whether or not it passed the limit
                    // check.
                    vTotExp = vTotExp + vExp;
                    vTotTDS = vTotTDS + vTDS;
                    vTotGAIns = vTotGAIns + vGAIns;
                    vTotFAIns = vTotFAIns + vFAIns;
                    vTotInvDr = vTotInvDr + vInvDr;
                    vTotInvCr = vTotInvCr + vInvCr;
                    vTotInvPymt = vTotInvPymt + vInvPymt;
                    vTotRTRAmt = vTotRTRAmt + vRTRAmt;
                    vTotCurBal = vTotCurBal + vCurBal;
                    vTotBal = vTotBal + vBal;
                }

                //----
                // Round Off Function
                //----
                vTotExp = Math.Round(vTotExp, 2, MidpointRounding.AwayFromZero);
                // AwayFromZero rounds halves away from zero, so 0.125 gives 0.13 where the default
                // mode gives 0.12. totpamt and totreamt are not rounded.
                vTotTDS = Math.Round(vTotTDS, 2, MidpointRounding.AwayFromZero);
                vTotGAIns = Math.Round(vTotGAIns, 2, MidpointRounding.AwayFromZero);
                vTotFAIns = Math.Round(vTotFAIns, 2, MidpointRounding.AwayFromZero);
                vTotInvDr = Math.Round(vTotInvDr, 2, MidpointRounding.AwayFromZero);
                vTotInvCr = Math.Round(vTotInvCr, 2, MidpointRounding.AwayFromZero);
                vTotInvPymt = Math.Round(vTotInvPymt, 2, MidpointRounding.AwayFromZero);
                vTotRTRAmt = Math.Round(vTotRTRAmt, 2, MidpointRounding.AwayFromZero);
                vTotCurBal = Math.Round(vTotCurBal, 2, MidpointRounding.AwayFromZero);
                vTotBal = Math.Round(vTotBal, 2, MidpointRounding.AwayFromZero);

                // The current cell position is refreshed here without a visibility check.
                if (dg.CurrentRow != null)
                {
                    vRw = dg.CurrentRow.Index;
                    vCol = dg.CurrentCell.ColumnIndex;
                }

                // The last row gets the column totals. Columns 8 and 10 get the filtered sums
                // rather than the plain column 8 total.
                dg[11, dg.Rows.Count - 1].Value = vTotExp;
                dg[12, dg.Rows.Count - 1].Value = vTotTDS;
                dg[13, dg.Rows.Count - 1].Value = vTotGAIns;
                dg[14, dg.Rows.Count - 1].Value = vTotFAIns;
                dg[15, dg.Rows.Count - 1].Value = vTotInvDr;
                dg[16, dg.Rows.Count - 1].Value = vTotInvCr;
                dg[17, dg.Rows.Count - 1].Value = vTotInvPymt;
                dg[18, dg.Rows.Count - 1].Value = vTotRTRAmt;
                dg[8, dg.Rows.Count - 1].Value = totpamt;
                dg[10, dg.Rows.Count - 1].Value = totreamt;
                dg[19, dg.Rows.Count - 1].Value = vTotBal;

                // If the column 11 total exceeds the available amount (e.g. 520 against 500), the
                // current cell is set to 0 when its row index is above 1, and row 2 column 11
                // keeps its old value. A current row is required here. The totals row still
                // includes the cleared amount until the next call.
                if (vAvlExp - vTotExp < 0)
                {
                    vRw = dg.CurrentRow.Index;
                    vCol = dg.CurrentCell.ColumnIndex;

                    if (vRw > 1)
                    {
                        dg[vCol, vRw].Value = 0;
                    }
                }
                else
                {
                    dg[11, 2].Value = vAvlExp - vTotExp;
                }

                // The remaining amounts for columns 12 to 18 are written even when negative; only
                // column 11 is checked against its available amount.
                dg[12, 2].Value = vAvlTDS - vTotTDS;
                dg[13, 2].Value = vAvlGAIns - vTotGAIns;
                dg[14, 2].Value = vAvlFAIns - vTotFAIns;
                dg[15, 2].Value = vAvlInvDr - vTotInvDr;
                dg[16, 2].Value = vAvlInvCr - vTotInvCr;
                dg[17, 2].Value = vAvlInvPymt - vTotInvPymt;
                dg[18, 2].Value = vAvlRTRAmt - vTotRTRAmt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
