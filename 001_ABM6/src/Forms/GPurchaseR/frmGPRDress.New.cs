/*
 * Holds the keystroke filter for the discount field and the calculations that turn quantity, rate,
 * discount and tax percentages into a net amount. GST_Fuction reads the entry text boxes,
 * multiplies rate by pieces or metres depending on the unit combo, applies a percentage or flat
 * discount, then writes the total, discount, taxable amount, three tax amounts, total tax and net
 * amount back into their boxes. GST_Fuction_Grid repeats the tax part for each grid row whose
 * column 10 holds "I", taking the taxable amount and percentages from fixed column indexes. Both
 * methods read the same registration combo and reverse-charge checkbox, and both report failures
 * through the shared LogMessage field.
 */
using ABM_6.Forms;
using Weldano;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRDressNew : Form
    {
        /// <summary>
        /// The discount text may hold digits, at most one '.' and at most one marker, '%' or '='.
        /// Backspace (char 8) is always let through.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The '.' branch is tested first, so once a point is typed a second point is refused,
            // even when a marker is also present.
            if (txtDiscper.Text.Contains('.'))
            {
                // A character is refused unless it is a digit, backspace, or a '=' or '%' typed
                // while neither marker is present yet. For example, "10." accepts "%" but "10.%"
                // refuses "=".
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8) && ((e.KeyChar != '=' && e.KeyChar != '%') || txtDiscper.Text.Contains('=') || txtDiscper.Text.Contains('%')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('='))
            {
                // With '=' present and no point, only digits, backspace and '.' pass, so a second
                // marker of either kind is refused.
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                // With no point and no marker, a digit, backspace, '.', '=' or '%' is accepted.
                // The marker's position is not checked, so "%10" and "10%" are both accepted.
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && ((e.KeyChar != 8) && (e.KeyChar != '.' && e.KeyChar != '=')) && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
        }

        /// <summary>
        /// Each change to the pieces box recomputes every derived amount.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Switching the unit changes which quantity the rate is multiplied by, so the amounts are
        /// recomputed.
        /// </summary>
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        public void GST_Fuction()
        {
            try
            {
                double Pcs = 0;
                double Mtrs = 0;
                double Rate = 0;
                double Total1 = 0;
                double DiscPer = 0;
                double DiscAmt = 0;
                double TaxableAmt = 0;
                double CgstPer = 0;
                double SgstPer = 0;
                double IgstPer = 0;
                double dcgst = 0;
                double dsgst = 0;
                double digst = 0;
                double dtotgst = 0;

                // Blank boxes count as zero. Non-numeric text makes double.Parse throw, which the
                // catch below reports.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    Pcs = double.Parse(txtPcs.Text.ToString());
                }

                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    Mtrs = double.Parse(txtMtrs.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    Rate = double.Parse(txtRate.Text.ToString());
                }

                // Any unit text other than exactly "PCS" multiplies by metres. For example, rate
                // 25 with 10 metres gives 250.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Total1 = Rate * Pcs;
                }
                else
                {
                    Total1 = Rate * Mtrs;
                }

                // AwayFromZero rounds exact halves upward in magnitude, so 12.345 becomes 12.35
                // rather than the banker's 12.34.
                Total1 = Math.Round(Total1, 2, MidpointRounding.AwayFromZero);

                txtTotal1.Text = Total1.ToString();

                // The discount box has three forms: "10%" and plain "10" both mean ten percent of
                // the total, while "=50" means a flat 50.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    if (txtDiscper.Text.Contains('%'))
                    {
                        string sDiscPer;
                        sDiscPer = txtDiscper.Text.ToString();
                        sDiscPer = sDiscPer.Replace("%", string.Empty);

                        // If the text is only the marker, for example "%", the discount stays zero
                        // instead of failing to parse.
                        if (sDiscPer.Trim().Length > 0)
                        {
                            DiscPer = double.Parse(sDiscPer.ToString());
                            DiscAmt = Total1 * DiscPer / 100;
                            DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains('='))
                    {
                        string sDiscPer;
                        sDiscPer = txtDiscper.Text.ToString();
                        sDiscPer = sDiscPer.Replace("=", string.Empty);

                        if (sDiscPer.Trim().Length > 0)
                        {
                            // A flat discount is used as typed and is not rounded, unlike the
                            // percentage result.
                            DiscAmt = double.Parse(sDiscPer.ToString());
                        }
                    }
                    else
                    {
                        // With total 250 and text "10", DiscPer is 10 and DiscAmt is 250 * 10 /
                        // 100 = 25.
                        DiscPer = double.Parse(txtDiscper.Text.ToString());
                        DiscAmt = Total1 * DiscPer / 100;
                        DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }

                // The discount amount box is overwritten on every recalculation, so any value
                // typed there is replaced by the one derived from the percentage box.
                txtDiscAmt.Text = DiscAmt.ToString();

                TaxableAmt = Total1 - DiscAmt;
                txtTaxableAmt.Text = TaxableAmt.ToString();

                // When the party is unregistered and reverse charge is unticked, all three taxes
                // stay zero and the net amount equals the taxable amount.
                if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                {
                    txtcgstAmt.Text = dcgst.ToString();
                    txtsgstAmt.Text = dsgst.ToString();
                    txtigstAmt.Text = digst.ToString();

                    dtotgst = dcgst + dsgst + digst;
                    txtTotalGST.Text = dtotgst.ToString();

                    dtotgst = TaxableAmt + dtotgst;

                    txtNetAmt.Text = dtotgst.ToString();
                }
                else
                {
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        CgstPer = double.Parse(txtcgstper.Text.ToString());
                    }

                    // Each tax is rounded on its own before summing. With taxable 225 at 2.5
                    // percent, 5.625 becomes 5.63, so CGST and SGST at 2.5 each give a total tax
                    // of 11.26.
                    dcgst = (TaxableAmt * CgstPer) / 100;
                    dcgst = Math.Round(dcgst, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = dcgst.ToString();

                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        SgstPer = double.Parse(txtsgstper.Text.ToString());
                    }

                    dsgst = (TaxableAmt * SgstPer) / 100;
                    dsgst = Math.Round(dsgst, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = dsgst.ToString();

                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        IgstPer = double.Parse(txtIgstPer.Text.ToString());
                    }

                    digst = (TaxableAmt * IgstPer) / 100;
                    digst = Math.Round(digst, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = digst.ToString();

                    // The net amount is the taxable amount plus the sum of the three rounded
                    // taxes, so it is not rounded again.
                    dtotgst = dcgst + dsgst + digst;
                    txtTotalGST.Text = dtotgst.ToString();

                    dtotgst = TaxableAmt + dtotgst;

                    txtNetAmt.Text = dtotgst.ToString();
                }
            }
            catch (Exception ex)
            {
                // Boxes written before the exception keep their new values, while boxes later in
                // the sequence keep their old ones.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void GST_Fuction_Grid()
        {
            try
            {
                // The registration combo and reverse-charge checkbox are read from the form rather
                // than the row, so one setting applies to every row.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A cell with a null Value throws here. Because the try wraps the whole loop,
                    // any exception stops processing, and rows after the failing one are left
                    // unchanged.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {

                        double TaxableAmt = 0;
                        double CgstPer = 0;
                        double SgstPer = 0;
                        double CgstAmt = 0;
                        double SgstAmt = 0;
                        double IgstPer = 0;
                        double IgstAmt = 0;
                        double TotGst = 0;
                        TaxableAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());

                        // As in GST_Fuction, this branch writes zero taxes and sets the net amount
                        // to the taxable amount.
                        if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                        {
                            dataGridView1[47, i].Value = CgstAmt.ToString();
                            dataGridView1[49, i].Value = SgstAmt.ToString();
                            dataGridView1[51, i].Value = IgstAmt.ToString();

                            TotGst = CgstAmt + SgstAmt + IgstAmt;
                            dataGridView1[52, i].Value = TotGst.ToString();

                            TotGst = TaxableAmt + TotGst;

                            dataGridView1[55, i].Value = TotGst.ToString();
                        }
                        else
                        {
                            // A blank percent cell counts as zero, so that tax comes out as 0
                            // rather than failing.
                            if (dataGridView1[46, i].Value.ToString().Trim() != "")
                            {
                                CgstPer = double.Parse(dataGridView1[46, i].Value.ToString());
                            }

                            // Amounts are rounded to two places with AwayFromZero, matching the
                            // single-entry calculation, so a row and the entry boxes give the same
                            // figures for the same inputs.
                            CgstAmt = (TaxableAmt * CgstPer) / 100;
                            CgstAmt = Math.Round(CgstAmt, 2, MidpointRounding.AwayFromZero);

                            dataGridView1[47, i].Value = CgstAmt.ToString();

                            if (dataGridView1[48, i].Value.ToString().Trim() != "")
                            {
                                SgstPer = double.Parse(dataGridView1[48, i].Value.ToString());
                            }

                            SgstAmt = (TaxableAmt * SgstPer) / 100;
                            SgstAmt = Math.Round(SgstAmt, 2, MidpointRounding.AwayFromZero);

                            dataGridView1[49, i].Value = SgstAmt.ToString();

                            if (dataGridView1[50, i].Value.ToString().Trim() != "")
                            {
                                IgstPer = double.Parse(dataGridView1[50, i].Value.ToString());
                            }

                            IgstAmt = (TaxableAmt * IgstPer) / 100;
                            IgstAmt = Math.Round(IgstAmt, 2, MidpointRounding.AwayFromZero);

                            dataGridView1[51, i].Value = IgstAmt.ToString();

                            TotGst = CgstAmt + SgstAmt + IgstAmt;
                            // The amounts are stored as strings, which keeps the cells in the same
                            // text form that the percent cells are read from.
                            dataGridView1[52, i].Value = TotGst.ToString();

                            TotGst = TaxableAmt + TotGst;

                            dataGridView1[55, i].Value = TotGst.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message names the form and method, is shown to the user and is then written
                // to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }

}
