/*
 * Keeps a purchase form's amount and GST boxes in step with what the user types. The discount key
 * filter accepts only digits, backspace, one "." and a single "%" or "=" marker. Edits to the
 * piece count or a change of selection in cmbPCSMtrs rerun GST_Fuction, which reads quantity,
 * rate, discount and tax-rate boxes and writes the total, discount, taxable, CGST, SGST, IGST,
 * total-tax and net boxes in that order. GST_Fuction_Grid repeats only the tax step for each grid
 * row, using fixed column indexes. Both skip tax when the registration text is "UnRegistered" and
 * reverse charge is unchecked, and both report exceptions by message box and exception log.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRPharmaNew : Form
    {
        /// <summary>
        /// Filters each key against the text already typed, so the box can hold forms such as
        /// "12.5", "10%" or "=30". The caret position is not checked, so a marker can land anywhere
        /// in the text; GST_Fuction removes it with Replace.
        /// </summary>
        private void txtDiscper_KeyPress(Object sender, KeyPressEventArgs e)
        {
            if (txtDiscper.Text.Contains("."))
            {
                // Once a "." is present, a second one is refused, but "=" or "%" may still be
                // typed to mark the mode if no marker is present yet.
                bool hasMarker = txtDiscper.Text.Contains("=") || txtDiscper.Text.Contains("%");
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 0x8 && (hasMarker || (e.KeyChar != '=' && e.KeyChar != '%')))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else if (txtDiscper.Text.Contains("="))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 0x8 && e.KeyChar != '.')
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else if (txtDiscper.Text.Contains("%"))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 0x8 && e.KeyChar != '.')
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else
            {
                // With no "." and no marker yet, any digit, backspace, ".", "=" or "%" is
                // accepted.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 0x8 && e.KeyChar != '.' && e.KeyChar != '=') && e.KeyChar != '%')
                    e.Handled = true;
                else
                    e.Handled = false;
            }
        }

        private void txtDiscAmt_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Key filtering for the discount amount box is handed to KeyPressValidation, which
            // receives the field by reference.
            KeyPressValidation(ref txtDiscAmt, e);
        }

        private void txtPcs_TextChanged(Object sender, EventArgs e)
        {
            // Every change to the piece count recomputes all derived boxes, one keystroke at a
            // time.
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(Object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Worked example: Pcs 10 and Rate 25 give Total1 250, a discount of "10%" gives 25 and a
        /// taxable amount of 225, CGST 9% and SGST 9% give 20.25 each, and a blank IGST gives 0, so
        /// total GST is 40.5 and net is 265.5.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                Double Pcs = 0;
                Double Rate = 0;
                Double Total1 = 0;
                Double DiscPer = 0;
                Double DiscAmt = 0;
                Double TaxbleAmt = 0;
                Double cgstPer = 0;
                Double cgstAmt = 0;
                Double sgstPer = 0;
                Double sgstAmt = 0;
                Double igstPer = 0;
                Double igstAmt = 0;
                Double TotalGST = 0;

                // A blank box counts as zero. Non-numeric text makes Double.Parse throw into the
                // catch below, so boxes after that point keep their previous values.
                if (txtPcs.Text.ToString().Trim() != "") { Pcs = Double.Parse(txtPcs.Text.ToString()); }
                if (txtRate.Text.ToString().Trim() != "") { Rate = Double.Parse(txtRate.Text.ToString()); }
                Total1 = Rate * Pcs;
                Total1 = Math.Round(Total1, 2, MidpointRounding.AwayFromZero);
                // Total1 is written before the discount is parsed, so it shows even when the
                // discount text cannot be parsed.
                txtTotal1.Text = Total1.ToString();
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // With a "%" marker the discount is a percentage of Total1, for example "10%"
                    // on 250 gives 25. The result is rounded to two places, as in the
                    // plain-number branch.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string sDisc = txtDiscper.Text.ToString();
                        sDisc = sDisc.Replace("%", string.Empty);
                        // A lone "%" leaves the discount at zero instead of reaching Double.Parse
                        // with empty text.
                        if (sDisc.Trim().Length > 0)
                        {
                            DiscPer = Double.Parse(sDisc.ToString());
                            DiscAmt = (Total1 * DiscPer) / 100;
                            DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        string sDisc = txtDiscper.Text.ToString();
                        sDisc = sDisc.Replace("=", string.Empty);
                        if (sDisc.Trim().Length > 0)
                        {
                            DiscAmt = Convert.ToDouble(sDisc);
                        }
                    }
                    else { DiscPer = Double.Parse(txtDiscper.Text.ToString()); DiscAmt = (Total1 * DiscPer) / 100; DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero); }

                }
                txtDiscAmt.Text = DiscAmt.ToString();
                // Nothing limits the discount, so a fixed discount larger than Total1 gives a
                // negative taxable amount.
                TaxbleAmt = Total1 - DiscAmt;
                txtTaxableAmt.Text = TaxbleAmt.ToString();

                // IF CUSTOMER IS UNREGISTERD AND IT IS NOT REVERSE CHARGE THEN DO NOT MAKE ANY CALCULATION
                if (cmbRegisterd.Text == "UnRegistered" && (!chkReverseCharge.Checked))
                {
                    // Zeros are written into the tax boxes so that amounts from an earlier
                    // registered calculation do not remain. The net amount then equals the taxable
                    // amount.
                    txtcgstAmt.Text = cgstAmt.ToString();
                    txtsgstAmt.Text = sgstAmt.ToString();
                    txtigstAmt.Text = igstAmt.ToString();

                    TotalGST = cgstAmt + sgstAmt + igstAmt;
                    txtTotalGST.Text = TotalGST.ToString();
                    TotalGST = TaxbleAmt + TotalGST;
                    txtNetAmt.Text = TotalGST.ToString();
                }
                else
                {

                    // Each of the three rates is applied to the same taxable amount and rounded on
                    // its own. The total tax is therefore the sum of rounded parts, not a rounded
                    // sum.
                    if (txtcgstper.Text.ToString().Trim() != "") { cgstPer = Double.Parse(txtcgstper.Text.ToString()); }
                    cgstAmt = (TaxbleAmt * cgstPer) / 100;

                    // ROUND OFF TO 2 DECIMAL
                    cgstAmt = Math.Round(cgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = cgstAmt.ToString();

                    if (txtsgstper.Text.ToString().Trim() != "") { sgstPer = Double.Parse(txtsgstper.Text.ToString()); }
                    sgstAmt = (TaxbleAmt * sgstPer) / 100;

                    // ROUND OFF TO 2 DECIMAL
                    sgstAmt = Math.Round(sgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = sgstAmt.ToString();

                    if (txtIgstPer.Text.ToString().Trim() != "") { igstPer = Double.Parse(txtIgstPer.Text.ToString()); }
                    igstAmt = (TaxbleAmt * igstPer) / 100;

                    // ROUND OFF TO 2 DECIMAL
                    igstAmt = Math.Round(igstAmt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = igstAmt.ToString();

                    TotalGST = cgstAmt + sgstAmt + igstAmt;
                    txtTotalGST.Text = TotalGST.ToString();
                    TotalGST = TaxbleAmt + TotalGST;
                    txtNetAmt.Text = TotalGST.ToString();
                }
            }
            catch (Exception ex)
            {
                // The message joins the form name, the method name, the exception message and its
                // source. It is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void GST_Fuction_Grid()
        {
            try
            {
                // Every row is visited, but only rows whose column 10 holds exactly "I" are
                // recalculated; rows with any other value keep their tax cells.
                for (int xx = 0; (xx <= (dataGridView1.Rows.Count - 1)); xx++)
                {
                    if (dataGridView1[10, xx].Value.ToString() == "I")      // IF DELETE THEN DO NOT CALCULATE
                    {
                        Double Total1 = 0;
                        Double cgstPer = 0;
                        Double cgstAmt = 0;
                        Double sgstPer = 0;
                        Double sgstAmt = 0;
                        Double igstPer = 0;
                        Double igstAmt = 0;
                        Double AmtWithTax = 0;
                        // Column 45 is used as the row's base amount, and no discount is applied
                        // here. A null cell or non-numeric text throws into the catch, which ends
                        // the loop, so later rows stay uncalculated.
                        Total1 = System.Convert.ToDouble(dataGridView1[45, xx].Value.ToString());
                        // IF CUSTOMER IS UNREGISTERD AND IT IS NOT REVERSE CHARGE THEN DO NOT MAKE ANY CALCULATION
                        if (cmbRegisterd.Text == "UnRegistered" && (!chkReverseCharge.Checked))
                        {
                            // Columns 47, 49 and 51 receive the three tax amounts, 52 their sum,
                            // and 55 the base plus tax. Zeros are written here so that earlier
                            // taxed values are cleared.
                            dataGridView1[47, xx].Value = cgstAmt.ToString();
                            dataGridView1[49, xx].Value = sgstAmt.ToString();
                            dataGridView1[51, xx].Value = igstAmt.ToString();

                            AmtWithTax = cgstAmt + sgstAmt + igstAmt;
                            dataGridView1[52, xx].Value = AmtWithTax.ToString();
                            AmtWithTax = Total1 + AmtWithTax;
                            dataGridView1[55, xx].Value = AmtWithTax.ToString();
                        }
                        else
                        {
                            // Columns 46, 48 and 50 hold the rate for each tax, and a blank rate
                            // counts as zero. For example, a base of 1000 with 6% CGST and 6% SGST
                            // gives 60 each, 120 in column 52 and 1120 in column 55.
                            if (dataGridView1[46, xx].Value.ToString().Trim() != "") { cgstPer = Double.Parse(dataGridView1[46, xx].Value.ToString()); }
                            cgstAmt = (Total1 * cgstPer) / 100;
                            cgstAmt = Math.Round(cgstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, xx].Value = cgstAmt.ToString();

                            if (dataGridView1[48, xx].Value.ToString().Trim() != "") { sgstPer = Double.Parse(dataGridView1[48, xx].Value.ToString()); }
                            sgstAmt = (Total1 * sgstPer) / 100;
                            sgstAmt = Math.Round(sgstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, xx].Value = sgstAmt.ToString();

                            if (dataGridView1[50, xx].Value.ToString().Trim() != "") { igstPer = Double.Parse(dataGridView1[50, xx].Value.ToString()); }
                            igstAmt = (Total1 * igstPer) / 100;
                            igstAmt = Math.Round(igstAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, xx].Value = igstAmt.ToString();

                            AmtWithTax = cgstAmt + sgstAmt + igstAmt;
                            dataGridView1[52, xx].Value = AmtWithTax.ToString();
                            AmtWithTax = Total1 + AmtWithTax;
                            dataGridView1[55, xx].Value = AmtWithTax.ToString();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Only the first failing row is reported, because the exception leaves the loop.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
