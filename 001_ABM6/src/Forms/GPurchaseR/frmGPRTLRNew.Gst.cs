/*
 * Computes GST figures for one purchase line, either from the form's entry boxes or from one row
 * of dataGridView1, and writes the rate, taxable amount, per-tax amounts, total tax and net amount
 * back to the same place. The four calculation variants share their parsing and output steps and
 * differ only in how they read the entered figure: as a pre-tax rate per piece, a tax-inclusive
 * rate per piece, a pre-tax line total, or a tax-inclusive line total. The grid variants act only
 * on rows marked "I" in column 10. Other handlers derive a tax-inclusive rate, re-add the tax
 * amounts after manual edits, filter keystrokes and copy the bill total into DataGridView2.
 * Failures in the calculation and text-change handlers are caught and logged through
 * Program.oGlobal.objLog and never rethrown, and two of those handlers also show the message in a
 * dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRTLRNew : Form
    {
        #region GST CALCULATIONS

        /// <summary>
        /// Forward calculation: the figure in txtRateNetAmt is taken as a pre-tax rate per piece.
        /// The taxable amount is pieces × rate, and each tax is taxable × percent / 100. Example:
        /// 10 pieces at 50 with CGST 9 and SGST 9 gives taxable 500, CGST 45, SGST 45, total tax 90
        /// and net 590. The results go to txtRate, txtTotal1, txtcgstAmt, txtsgstAmt, txtigstAmt,
        /// txtCessAmt, txtTotalGST and txtNetAmt.
        /// </summary>
        public void GST_Function1()
        {
            try
            {
                // Every input starts at zero, so an empty box adds nothing to the products and
                // sums below.
                double sgstper = 0;
                double cgstper = 0;
                double taxableAmt = 0;
                double totaltaxableAmt = 0;
                double cgstAmt = 0;
                double sgstAmt = 0;
                double netAmt = 0;
                double igstAmt = 0;
                double igstper = 0;
                double TotalGST = 0;
                double Rate = 0;
                double Pcs = 0;
                double RateNetAmt = 0;
                double CessAmt = 0;
                double CessPer = 0;

                // Rate Net Amt
                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        RateNetAmt = 0;
                    }
                    else
                    {
                        RateNetAmt = System.Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }

                }

                // Pcs
                if (txtPcs.Text != "")
                {
                    // The pieces box also reads a lone "-" as zero, which covers a negative entry
                    // in progress. A complete value such as "-2" does parse, and it makes the
                    // taxable amount and every tax amount negative.
                    if (txtPcs.Text == ".")
                    {
                        Pcs = 0;
                    }
                    else if (txtPcs.Text == "-")
                    {
                        Pcs = 0;
                    }
                    else
                    {
                        Pcs = System.Convert.ToDouble(txtPcs.Text.ToString());
                    }

                }

                // cgst
                if (txtcgstper.Text != "")
                {
                    // The percentage boxes read only "." as zero. Any other text that does not
                    // parse, including a lone "-", throws and ends the calculation in the catch
                    // below.
                    if (txtcgstper.Text == ".")
                    {
                        cgstper = 0;
                    }
                    else
                    {
                        cgstper = System.Convert.ToDouble(txtcgstper.Text.ToString());
                    }

                }

                // sgst
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                    {
                        sgstper = 0;
                    }
                    else
                    {
                        sgstper = System.Convert.ToDouble(txtsgstper.Text.ToString());
                    }

                }

                // igst
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                    {
                        igstper = 0;
                    }
                    else
                    {
                        igstper = System.Convert.ToDouble(txtIgstPer.Text.ToString());
                    }

                }

                // cess
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                    {
                        CessPer = 0;
                    }
                    else
                    {
                        CessPer = System.Convert.ToDouble(txtCessPer.Text.ToString());
                    }

                }

                // In this variant the entered figure is used as the rate unchanged, and txtRate is
                // then rewritten with that same value.
                Rate = RateNetAmt;                                // Rate

                //Standard

                taxableAmt = Pcs * Rate; // Taxable Amount

                // Each tax is a plain percentage of the taxable amount, so the four lines do not
                // depend on one another. At taxable 500, a rate of 9 percent gives 45 and a cess
                // of 1 percent gives 5.
                cgstAmt = (taxableAmt * cgstper) / 100;          // CGST Amount

                sgstAmt = (taxableAmt * sgstper) / 100;          // SGST Amount

                igstAmt = (taxableAmt * igstper) / 100;          // IGST Amount

                CessAmt = (taxableAmt * CessPer) / 100;          // Cess Amount

                //    End

                txtRate.Text = Rate.ToString();                    // Rate

                txtcgstAmt.Text = cgstAmt.ToString();            // CGST Amount

                txtsgstAmt.Text = sgstAmt.ToString();            // SGST Amount

                txtigstAmt.Text = igstAmt.ToString();          // GST Amount

                txtCessAmt.Text = CessAmt.ToString();           // Cess Amount

                txtTotal1.Text = taxableAmt.ToString();           // Taxable Amount

                // All four amounts are added, so a line that carries CGST, SGST and IGST
                // percentages at once is taxed on all three.
                TotalGST = cgstAmt + sgstAmt + igstAmt + CessAmt;         // Total GST

                txtTotalGST.Text = TotalGST.ToString();

                // The net amount is taxable plus total tax: with taxable 500 and tax 90 it is 590.
                totaltaxableAmt = taxableAmt + TotalGST;                // Total Taxable Amount

                txtNetAmt.Text = totaltaxableAmt.ToString();
            }
            catch (Exception ex)
            {
                // LogMessage is a form field that every handler here reuses. The text reads "Err ~
                // ", then the form name, the failing method name with "()", the exception message
                // and its source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reverse calculation per piece: the entered figure is taken as a rate that already
        /// includes every percentage, and the pre-tax rate is recovered by dividing out 100 plus
        /// the total percent. Example: 118 with CGST 9 and SGST 9 gives a rate of 118 × 100 / 118 =
        /// 100. At 10 pieces the taxable amount is 1000, each tax is 90, total tax is 180 and the
        /// net is 1180, which equals pieces × entered figure.
        /// </summary>
        public void GST_Function2()
        {
            try
            {
                double sgstper = 0;
                double cgstper = 0;
                double totalgstper = 0;
                double taxableAmt = 0;
                double totaltaxableAmt = 0;
                double cgstAmt = 0;
                double sgstAmt = 0;
                double netAmt = 0;
                double igstAmt = 0;
                double igstper = 0;
                double TotalGST = 0;
                double Rate = 0;
                double Pcs = 0;
                double RateNetAmt = 0;
                double CessAmt = 0;
                double CessPer = 0;

                // Rate Net Amt
                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        RateNetAmt = 0;
                    }
                    else
                    {
                        RateNetAmt = System.Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }

                }

                // Pcs
                if (txtPcs.Text != "")
                {
                    if (txtPcs.Text == ".")
                    {
                        Pcs = 0;
                    }
                    else if (txtPcs.Text == "-")
                    {
                        Pcs = 0;
                    }
                    else
                    {
                        Pcs = System.Convert.ToDouble(txtPcs.Text.ToString());
                    }

                }

                // cgst
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                    {
                        cgstper = 0;
                    }
                    else
                    {
                        cgstper = System.Convert.ToDouble(txtcgstper.Text.ToString());
                    }

                }

                // sgst
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                    {
                        sgstper = 0;
                    }
                    else
                    {
                        sgstper = System.Convert.ToDouble(txtsgstper.Text.ToString());
                    }

                }

                // igst
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                    {
                        igstper = 0;
                    }
                    else
                    {
                        igstper = System.Convert.ToDouble(txtIgstPer.Text.ToString());
                    }

                }

                // cess
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                    {
                        CessPer = 0;
                    }
                    else
                    {
                        CessPer = System.Convert.ToDouble(txtCessPer.Text.ToString());
                    }

                }

                // Cess is part of the total percent, so the recovered rate strips out cess as well
                // as GST.
                totalgstper = cgstper + sgstper + igstper + CessPer;

                // The divisor 100 + total percent is zero only when the percentages sum to -100.
                // Double division then gives Infinity or NaN rather than an exception, and those
                // values are written out as text.
                netAmt = RateNetAmt;

                //Reverse

                Rate = (netAmt * 100) / (100 + totalgstper);   // Rate
                // Taxes are then charged on the recovered taxable amount, so taxable plus total
                // tax comes back to pieces × entered figure, apart from floating-point rounding.
                taxableAmt = (Pcs * Rate);                // Taxable Amount
                cgstAmt = (taxableAmt * cgstper) / 100;          // CGST Amount
                sgstAmt = (taxableAmt * sgstper) / 100;          // SGST Amount
                igstAmt = (taxableAmt * igstper) / 100;          // IGST Amount
                CessAmt = (taxableAmt * CessPer) / 100;          // Cess Amount

                //    End

                txtRate.Text = Rate.ToString();                    // Rate

                txtcgstAmt.Text = cgstAmt.ToString();            // CGST Amount

                txtsgstAmt.Text = sgstAmt.ToString();            // SGST Amount

                txtigstAmt.Text = igstAmt.ToString();          // GST Amount

                txtCessAmt.Text = CessAmt.ToString();           // Cess Amount

                txtTotal1.Text = taxableAmt.ToString();           // Taxable Amount

                TotalGST = cgstAmt + sgstAmt + igstAmt + CessAmt;         // Total GST

                txtTotalGST.Text = TotalGST.ToString();

                totaltaxableAmt = taxableAmt + TotalGST;                // Total Taxable Amount

                txtNetAmt.Text = totaltaxableAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Line-total calculation: the entered figure is taken as the pre-tax amount of the whole
        /// line, and the per-piece rate is derived from it. Example: 1000 over 4 pieces gives a
        /// rate of 250. With IGST 18 the tax is 180 and the net is 1180.
        /// </summary>
        public void GST_Function3()
        {
            try
            {
                double sgstper = 0;
                double cgstper = 0;
                double totalgstper = 0;
                double taxableAmt = 0;
                double totaltaxableAmt = 0;
                double cgstAmt = 0;
                double sgstAmt = 0;
                double netAmt = 0;
                double igstAmt = 0;
                double igstper = 0;
                double TotalGST = 0;
                double Rate = 0;
                double Pcs = 0;
                double RateNetAmt = 0;
                double CessAmt = 0;
                double CessPer = 0;

                // Rate Net Amt
                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        RateNetAmt = 0;
                    }
                    else
                    {
                        RateNetAmt = System.Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }

                }

                // Pcs
                if (txtPcs.Text != "")
                {
                    if (txtPcs.Text == ".")
                    {
                        Pcs = 0;
                    }
                    else if (txtPcs.Text == "-")
                    {
                        Pcs = 0;
                    }
                    else
                    {
                        Pcs = System.Convert.ToDouble(txtPcs.Text.ToString());
                    }

                }

                // cgst
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                    {
                        cgstper = 0;
                    }
                    else
                    {
                        cgstper = System.Convert.ToDouble(txtcgstper.Text.ToString());
                    }

                }

                // sgst
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                    {
                        sgstper = 0;
                    }
                    else
                    {
                        sgstper = System.Convert.ToDouble(txtsgstper.Text.ToString());
                    }

                }

                // igst
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                    {
                        igstper = 0;
                    }
                    else
                    {
                        igstper = System.Convert.ToDouble(txtIgstPer.Text.ToString());
                    }

                }

                // cess
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                    {
                        CessPer = 0;
                    }
                    else
                    {
                        CessPer = System.Convert.ToDouble(txtCessPer.Text.ToString());
                    }

                }
                totalgstper = cgstper + sgstper + igstper + CessPer;

                // The entered figure becomes the taxable amount directly, so changing the pieces
                // changes only the displayed rate, not any tax.
                taxableAmt = RateNetAmt;                     // Taxable Amount      
                // Pcs is zero when its field is empty, "." or "-". The rate is then left at zero,
                // since double division by zero would give NaN or Infinity.
                Rate = Pcs != 0 ? taxableAmt / Pcs : 0;
                // Each tax is a percentage of the whole-line amount and does not depend on pieces:
                // 1000 at 9 percent gives 90.
                cgstAmt = (taxableAmt * cgstper) / 100;          // CGST Amount
                sgstAmt = (taxableAmt * sgstper) / 100;          // SGST Amount
                igstAmt = (taxableAmt * igstper) / 100;          // IGST Amount
                CessAmt = (taxableAmt * CessPer) / 100;          // Cess Amount
                txtRate.Text = Rate.ToString();
                txtcgstAmt.Text = cgstAmt.ToString();            // CGST Amount
                txtsgstAmt.Text = sgstAmt.ToString();            // SGST Amount
                txtigstAmt.Text = igstAmt.ToString();          // GST Amount

                txtCessAmt.Text = CessAmt.ToString();           // Cess Amount
                txtTotal1.Text = taxableAmt.ToString();           // Taxable Amount

                TotalGST = cgstAmt + sgstAmt + igstAmt + CessAmt;         // Total GST

                txtTotalGST.Text = TotalGST.ToString();

                totaltaxableAmt = taxableAmt + TotalGST;                // Total Taxable Amount

                txtNetAmt.Text = totaltaxableAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reverse line-total calculation: the entered figure is taken as the whole line's amount
        /// including every percentage. It is split into a taxable part and tax parts in proportion
        /// to 100 and to each percent. Example: 1180 with CGST 9 and SGST 9 has a divisor of 118,
        /// giving taxable 1000, CGST 90 and SGST 90. At 4 pieces the rate is 250, and the net
        /// written back is 1180 again.
        /// </summary>
        public void GST_Function4()
        {
            try
            {
                double sgstper = 0;
                double cgstper = 0;
                double totalgstper = 0;
                double taxableAmt = 0;
                double totaltaxableAmt = 0;
                double cgstAmt = 0;
                double sgstAmt = 0;
                double netAmt = 0;
                double igstAmt = 0;
                double igstper = 0;
                double TotalGST = 0;
                double Rate = 0;
                double Pcs = 0;
                double RateNetAmt = 0;
                double CessAmt = 0;
                double CessPer = 0;

                // Rate Net Amt
                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        RateNetAmt = 0;
                    }
                    else
                    {
                        RateNetAmt = System.Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }

                }

                // Pcs
                if (txtPcs.Text != "")
                {
                    if (txtPcs.Text == ".")
                    {
                        Pcs = 0;
                    }
                    else if (txtPcs.Text == "-")
                    {
                        Pcs = 0;
                    }
                    else
                    {
                        Pcs = System.Convert.ToDouble(txtPcs.Text.ToString());
                    }

                }

                // cgst
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                    {
                        cgstper = 0;
                    }
                    else
                    {
                        cgstper = System.Convert.ToDouble(txtcgstper.Text.ToString());
                    }

                }

                // sgst
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                    {
                        sgstper = 0;
                    }
                    else
                    {
                        sgstper = System.Convert.ToDouble(txtsgstper.Text.ToString());
                    }

                }

                // igst
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                    {
                        igstper = 0;
                    }
                    else
                    {
                        igstper = System.Convert.ToDouble(txtIgstPer.Text.ToString());
                    }

                }

                // cess
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                    {
                        CessPer = 0;
                    }
                    else
                    {
                        CessPer = System.Convert.ToDouble(txtCessPer.Text.ToString());
                    }

                }

                // The sum includes cess, so the split below gives cess its own share of the
                // entered figure.
                totalgstper = cgstper + sgstper + igstper + CessPer;

                // The shares over 100 + total percent add up to the whole figure, so the net
                // written back equals the entered figure apart from rounding. As in the per-piece
                // reverse variant, a total percent of -100 gives Infinity or NaN.
                netAmt = RateNetAmt;
               
                // Reverse Recorgani
                taxableAmt = (netAmt * 100) / (100 + totalgstper);//Taxable Amount
                // Each tax is its own percent's share of the entered figure rather than a percent
                // of the taxable amount. The two forms are equal, because taxable × p / 100 = net
                // × p / (100 + total).
                cgstAmt = (netAmt * cgstper) / (100 + totalgstper);          // CGST Amount
                sgstAmt = (netAmt * sgstper) / (100 + totalgstper);          // SGST Amount
                igstAmt = (netAmt * igstper) / (100 + totalgstper);          // IGST Amount
                CessAmt = (netAmt * CessPer) / (100 + totalgstper);          // Cess Amount
                // Pcs is zero when its field is empty, "." or "-". The rate is then left at zero,
                // since double division by zero would give NaN or Infinity.
                Rate = Pcs != 0 ? taxableAmt / Pcs : 0;
                //    End

                txtRate.Text = Rate.ToString();                    // Rate

                txtcgstAmt.Text = cgstAmt.ToString();            // CGST Amount

                txtsgstAmt.Text = sgstAmt.ToString();            // SGST Amount

                txtigstAmt.Text = igstAmt.ToString();          // GST Amount

                txtCessAmt.Text = CessAmt.ToString();           // Cess Amount

                txtTotal1.Text = taxableAmt.ToString();           // Taxable Amount

                TotalGST = cgstAmt + sgstAmt + igstAmt + CessAmt;         // Total GST

                txtTotalGST.Text = TotalGST.ToString();

                totaltaxableAmt = taxableAmt + TotalGST;                // Total Taxable Amount

                txtNetAmt.Text = totaltaxableAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion GST CALCULATIONS
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shows the per-piece rate with all percentages added: txtGstRate gets rate × (100 + total
        /// percent) / 100. Example: a rate of 250 with CGST 9 and SGST 9 gives 250 × 118 / 100 =
        /// 295.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double rate = 0;
                double inputgst = 0;
                double cgstper = 0;
                double sgstper = 0;
                double igstper = 0;
                double cessper = 0;
                if (txtRate.Text != "")
                {
                    // Unlike the percentage boxes below, the rate text has no "." guard.
                    // double.Parse throws on it, and the catch leaves txtGstRate as it was.
                    rate = double.Parse(txtRate.Text.ToString());
                }
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                    {
                        cgstper = 0;
                    }
                    else
                    {
                        cgstper = System.Convert.ToDouble(txtcgstper.Text.ToString());
                    }
                }
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                    {
                        sgstper = 0;
                    }
                    else
                    {
                        sgstper = System.Convert.ToDouble(txtsgstper.Text.ToString());
                    }
                }

                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                    {
                        igstper = 0;
                    }
                    else
                    {
                        igstper = System.Convert.ToDouble(txtIgstPer.Text.ToString());
                    }
                }
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                    {
                        cessper = 0;
                    }
                    else
                    {
                        cessper = System.Convert.ToDouble(txtCessPer.Text.ToString());
                    }
                }
                inputgst = cgstper + sgstper + igstper + cessper;
                // Appending "" turns the result into text with default double formatting, without
                // rounding to a fixed number of decimals.
                txtGstRate.Text = (rate * (100 + inputgst)) / 100 + "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets through only digits, backspace (8) and a single decimal point. Any other key is
        /// marked handled and never reaches the box, and once the text holds a ".", a second "." is
        /// rejected.
        /// </summary>
        private void txtMrp_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtMrp.Text.Contains('.'))
            {
                // The check looks at the whole text, not the selection, so typing "." over a
                // selected "." is also rejected.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
        }
        /// <summary>
        /// The amount boxes and the cess box share the KeyPressValidation filter, which receives
        /// the box by reference together with the key event.
        /// </summary>
        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstAmt, e);
        }

        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstAmt, e);
        }
        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtigstAmt, e);
        }
        /// <summary>
        /// Recomputes total tax and net after an amount is edited. The four amount boxes are summed
        /// into txtTotalGST, and txtNetAmt becomes txtTaxableAmt plus that sum. Example: CGST 45,
        /// SGST 45, empty IGST and cess, and taxable 500 give total tax 90 and net 590.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double cgstAmt = 0;
                double sgstAmt = 0;
                double igstAmt = 0;
                double cessAmt = 0;
                double taxableAmt = 0;
                // Trimming first means a box holding only spaces counts as zero. Any other text
                // goes to double.Parse, which throws on entries such as a lone ".".
                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cgstAmt = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgstAmt = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    igstAmt = double.Parse(txtigstAmt.Text.ToString());
                }
                if (txtCessAmt.Text.ToString().Trim() != "")
                {
                    cessAmt = double.Parse(txtCessAmt.Text.ToString());
                }
                double totalgst = cgstAmt + sgstAmt + igstAmt + cessAmt;
                txtTotalGST.Text = totalgst.ToString();
                // The taxable figure is read from txtTaxableAmt. When that box is empty, the net
                // equals the total tax alone.
                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    taxableAmt = double.Parse(txtTaxableAmt.Text.ToString());
                }
                double totaltaxableAmt = taxableAmt + totalgst;
                txtNetAmt.Text = totaltaxableAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The dialog is modal, so the log entry is written only after the user closes it.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtCessAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtCessAmt, e);
        }

        /// <summary>
        /// The cess percentage box goes through the same key filter as the amount boxes.
        /// </summary>
        private void txtCessPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtCessPer, e);
        }
        #region "GRIDVIEW GST CALCULATIONS"
        /// <summary>
        /// Grid form of the forward calculation for one row. Inputs are column 13 for the entered
        /// figure, 28 for pieces, and 46, 48, 50 and 53 for the percentages. Outputs are 34 for
        /// rate, 35 for taxable, 47, 49, 51 and 54 for the tax amounts, 52 for total tax and 55 for
        /// net. Example: 10 pieces, a figure of 50 and column 50 at 18 give taxable 500, IGST 90
        /// and net 590.
        /// </summary>
        public void GST_Function1_Gridview(int rowindex)
        {
            try
            {
                // Rows whose column 10 is not exactly "I" are left untouched. The null check comes
                // first because calling ToString on an empty cell value would throw. A rowindex
                // outside the grid throws ArgumentOutOfRangeException, which the catch logs.
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    double sgstper = 0;
                    double cgstper = 0;
                    double taxableAmt = 0;
                    double totaltaxableAmt = 0;
                    double cgstAmt = 0;
                    double sgstAmt = 0;
                    double netAmt = 0;
                    double igstAmt = 0;
                    double igstper = 0;
                    double TotalGST = 0;
                    double Rate = 0;
                    double Pcs = 0;
                    double RateNetAmt = 0;
                    double CessAmt = 0;
                    double CessPer = 0;

                    // Rate Net Amt
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        // Unlike the text boxes, the cells have no "." or "-" guard. Any value
                        // whose text does not parse throws, and because reading comes before
                        // writing, the row keeps its old results.
                        RateNetAmt = System.Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }

                    // Pcs
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        Pcs = System.Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                    }

                    // cgst
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        cgstper = System.Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());

                    }

                    // sgst
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        sgstper = System.Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }

                    // igst
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        igstper = System.Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());

                    }

                    // cess
                    if (dataGridView1[53, rowindex].Value != null && dataGridView1[53, rowindex].Value.ToString() != "")
                    {
                        CessPer = System.Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                    }

                    // As in GST_Function1, the entered figure is copied unchanged into the rate
                    // written to column 34.
                    Rate = RateNetAmt;                                // Rate

                    //Standard

                    taxableAmt = Pcs * Rate; // Taxable Amount

                    cgstAmt = (taxableAmt * cgstper) / 100;          // CGST Amount

                    sgstAmt = (taxableAmt * sgstper) / 100;          // SGST Amount

                    igstAmt = (taxableAmt * igstper) / 100;          // IGST Amount

                    CessAmt = (taxableAmt * CessPer) / 100;          // Cess Amount

                    //    End

                    dataGridView1[34, rowindex].Value = Rate.ToString();                  // Rate

                    // Results are stored as strings rather than numbers, so anything that later
                    // reads these cells has to parse them again.
                    dataGridView1[47, rowindex].Value = cgstAmt.ToString();        // CGST Amount

                    dataGridView1[49, rowindex].Value = sgstAmt.ToString();                // SGST Amount

                    dataGridView1[51, rowindex].Value = igstAmt.ToString();        // GST Amount

                    dataGridView1[54, rowindex].Value = CessAmt.ToString();        // Cess Amount 

                    dataGridView1[35, rowindex].Value = taxableAmt.ToString();      // Taxable Amount

                    TotalGST = cgstAmt + sgstAmt + igstAmt + CessAmt;         // Total GST

                    dataGridView1[52, rowindex].Value = TotalGST.ToString();

                    totaltaxableAmt = taxableAmt + TotalGST;                // Total Taxable Amount

                    dataGridView1[55, rowindex].Value = totaltaxableAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Grid form of the per-piece reverse calculation, using the same columns as
        /// GST_Function1_Gridview. Example: a figure of 118, 10 pieces, and columns 46 and 48 at 9
        /// each give rate 100, taxable 1000, CGST 90, SGST 90, total tax 180 and net 1180.
        /// </summary>
        public void GST_Function2_Gridview(int rowindex)
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    double sgstper = 0;
                    double cgstper = 0;
                    double totalgstper = 0;
                    double taxableAmt = 0;
                    double totaltaxableAmt = 0;
                    double cgstAmt = 0;
                    double sgstAmt = 0;
                    double netAmt = 0;
                    double igstAmt = 0;
                    double igstper = 0;
                    double TotalGST = 0;
                    double Rate = 0;
                    double Pcs = 0;
                    double RateNetAmt = 0;
                    double CessAmt = 0;
                    double CessPer = 0;

                    // Rate Net Amt
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        RateNetAmt = System.Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }

                    // Pcs
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        Pcs = System.Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                    }

                    // cgst
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        cgstper = System.Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());

                    }

                    // sgst
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        sgstper = System.Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }

                    // igst
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        igstper = System.Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());

                    }

                    // cess
                    if (dataGridView1[53, rowindex].Value != null && dataGridView1[53, rowindex].Value.ToString() != "")
                    {
                        CessPer = System.Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                    }

                    // Cess in column 53 is part of the percent that is divided out of the entered
                    // figure.
                    totalgstper = cgstper + sgstper + igstper + CessPer;

                    netAmt = RateNetAmt;

                    //Reverse

                    Rate = (netAmt * 100) / (100 + totalgstper);   // Rate

                    // As in GST_Function2, taxable plus tax comes back to pieces × entered figure,
                    // apart from rounding.
                    taxableAmt = (Pcs * Rate);                // Taxable Amount
                    cgstAmt = (taxableAmt * cgstper) / 100;          // CGST Amount
                    sgstAmt = (taxableAmt * sgstper) / 100;          // SGST Amount
                    igstAmt = (taxableAmt * igstper) / 100;          // IGST Amount
                    CessAmt = (taxableAmt * CessPer) / 100;          // Cess Amount

                    //    End

                    dataGridView1[34, rowindex].Value = Rate.ToString();                    // Rate

                    dataGridView1[47, rowindex].Value = cgstAmt.ToString();            // CGST Amount

                    dataGridView1[49, rowindex].Value = sgstAmt.ToString();            // SGST Amount

                    dataGridView1[51, rowindex].Value = igstAmt.ToString();          // GST Amount

                    dataGridView1[54, rowindex].Value = CessAmt.ToString();           // Cess Amount

                    dataGridView1[35, rowindex].Value = taxableAmt.ToString();           // Taxable Amount

                    TotalGST = cgstAmt + sgstAmt + igstAmt + CessAmt;         // Total GST

                    dataGridView1[52, rowindex].Value = TotalGST.ToString();

                    totaltaxableAmt = taxableAmt + TotalGST;                // Total Taxable Amount

                    dataGridView1[55, rowindex].Value = totaltaxableAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Grid form of the line-total calculation. Column 13 is taken as the pre-tax amount of the
        /// whole row, and the rate in column 34 is that amount divided by pieces. Example: 1000
        /// over 4 pieces gives a rate of 250, and with column 50 at 18 the IGST is 180 and the net
        /// is 1180.
        /// </summary>
        public void GST_Function3_Gridview(int rowindex)
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    double sgstper = 0;
                    double cgstper = 0;
                    double totalgstper = 0;
                    double taxableAmt = 0;
                    double totaltaxableAmt = 0;
                    double cgstAmt = 0;
                    double sgstAmt = 0;
                    double netAmt = 0;
                    double igstAmt = 0;
                    double igstper = 0;
                    double TotalGST = 0;
                    double Rate = 0;
                    double Pcs = 0;
                    double RateNetAmt = 0;
                    double CessAmt = 0;
                    double CessPer = 0;

                    // Rate Net Amt
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        RateNetAmt = System.Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }

                    // Pcs
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        Pcs = System.Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                    }

                    // cgst
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        cgstper = System.Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());

                    }

                    // sgst
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        sgstper = System.Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }

                    // igst
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        igstper = System.Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());

                    }

                    // cess
                    if (dataGridView1[53, rowindex].Value != null && dataGridView1[53, rowindex].Value.ToString() != "")
                    {
                        CessPer = System.Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                    }

                    totalgstper = cgstper + sgstper + igstper + CessPer;

                    // The taxes below depend only on this figure and the percentages, not on
                    // pieces.
                    taxableAmt = RateNetAmt;                   // Taxable Amount      
                    // An empty or null pieces cell leaves Pcs at zero. The rate is then left at
                    // zero, since double division by zero would give NaN or Infinity.
                    Rate = Pcs != 0 ? taxableAmt / Pcs : 0;

                    cgstAmt = (taxableAmt * cgstper) / 100;          // CGST Amount

                    sgstAmt = (taxableAmt * sgstper) / 100;          // SGST Amount

                    igstAmt = (taxableAmt * igstper) / 100;          // IGST Amount

                    CessAmt = (taxableAmt * CessPer) / 100;          // Cess Amount

                    dataGridView1[34, rowindex].Value = Rate.ToString();                    // Rate

                    dataGridView1[47, rowindex].Value = cgstAmt.ToString();            // CGST Amount

                    dataGridView1[49, rowindex].Value = sgstAmt.ToString();            // SGST Amount

                    dataGridView1[51, rowindex].Value = igstAmt.ToString();          // GST Amount

                    dataGridView1[54, rowindex].Value = CessAmt.ToString();           // Cess Amount

                    dataGridView1[35, rowindex].Value = taxableAmt.ToString();           // Taxable Amount

                    TotalGST = cgstAmt + sgstAmt + igstAmt + CessAmt;         // Total GST

                    dataGridView1[52, rowindex].Value = TotalGST.ToString();

                    totaltaxableAmt = taxableAmt + TotalGST;                // Total Taxable Amount

                    dataGridView1[55, rowindex].Value = totaltaxableAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Grid form of the reverse line-total calculation. Column 13 is the row's amount with
        /// every percentage included, and it is split in proportion to 100 and to each percent.
        /// Example: 1180 with columns 46 and 48 at 9 each gives taxable 1000, CGST 90 and SGST 90.
        /// With 4 pieces the rate is 250, and column 55 gets 1180.
        /// </summary>
        public void GST_Function4_Gridview(int rowindex)
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    double sgstper = 0;
                    double cgstper = 0;
                    double totalgstper = 0;
                    double taxableAmt = 0;
                    double totaltaxableAmt = 0;
                    double cgstAmt = 0;
                    double sgstAmt = 0;
                    double netAmt = 0;
                    double igstAmt = 0;
                    double igstper = 0;
                    double TotalGST = 0;
                    double Rate = 0;
                    double Pcs = 0;
                    double RateNetAmt = 0;
                    double CessAmt = 0;
                    double CessPer = 0;

                    // Rate Net Amt
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        RateNetAmt = System.Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }

                    // Pcs
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        Pcs = System.Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                    }

                    // cgst
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        cgstper = System.Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());

                    }

                    // sgst
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        sgstper = System.Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }

                    // igst
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        igstper = System.Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());

                    }

                    // cess
                    if (dataGridView1[53, rowindex].Value != null && dataGridView1[53, rowindex].Value.ToString() != "")
                    {
                        CessPer = System.Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                    }


                    // The sum includes cess, so cess takes its own share of the figure in the
                    // split below.
                    totalgstper = cgstper + sgstper + igstper + CessPer;

                    netAmt = RateNetAmt;

                    // Reverse Recorgani
                    taxableAmt = (netAmt * 100) / (100 + totalgstper);//Taxable Amount
                    // Each share is net × percent / (100 + total), which equals taxable × percent
                    // / 100. The shares and the taxable part add back to the entered figure.
                    cgstAmt = (netAmt * cgstper) / (100 + totalgstper);          // CGST Amount
                    sgstAmt = (netAmt * sgstper) / (100 + totalgstper);          // SGST Amount
                    igstAmt = (netAmt * igstper) / (100 + totalgstper);          // IGST Amount
                    CessAmt = (netAmt * CessPer) / (100 + totalgstper);          // Cess Amount
                    // An empty or null pieces cell leaves Pcs at zero. The rate is then left at
                    // zero, since double division by zero would give NaN or Infinity.
                    Rate = Pcs != 0 ? taxableAmt / Pcs : 0;
                    //    End

                    dataGridView1[34, rowindex].Value = Rate.ToString();                // Rate

                    dataGridView1[47, rowindex].Value = cgstAmt.ToString();        // CGST Amount

                    dataGridView1[49, rowindex].Value = sgstAmt.ToString();        // SGST Amount

                    dataGridView1[51, rowindex].Value = igstAmt.ToString();      // GST Amount

                    dataGridView1[54, rowindex].Value = CessAmt.ToString();       // Cess Amount

                    dataGridView1[35, rowindex].Value = taxableAmt.ToString();        // Taxable Amount

                    TotalGST = cgstAmt + sgstAmt + igstAmt + CessAmt;         // Total GST

                    dataGridView1[52, rowindex].Value = TotalGST.ToString();

                    totaltaxableAmt = taxableAmt + TotalGST;                // Total Taxable Amount

                    dataGridView1[55, rowindex].Value = totaltaxableAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void txtWRate_TextChanged(object sender, EventArgs e)
        {
        }
        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the bill total from txtTotal into column 11 of DataGridView2 rows 1 and 2. When
        /// the amount in txtRecAmt is above the total, it first sets column 11 to "0" and clears
        /// the tick in column 1 on each row marked "P" in column 0 that held a value in column 11.
        /// Example: a total of 1000 with 1200 received clears those rows and then writes "1000"
        /// twice, while 800 received only writes "1000" twice.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double TotalBillamt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    TotalBillamt = System.Convert.ToDouble(txtTotal.Text.ToString());
                }
                double recamt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    recamt = System.Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                if (recamt > TotalBillamt)
                {
                    // This check stops a zero or negative received amount, which can only pass the
                    // outer test when the bill total is negative.
                    if (recamt > 0)
                    {
                        // The grid work runs only when DataGridView2 has more than one row.
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // blnGridChanged is false while the loop edits cells and is set back
                            // to true before the two total cells are written.
                            blnGridChanged = false;
                            // The loop starts at row 1 and stops before the last row, so row 0 and
                            // the final row are never cleared.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {

                                if (DataGridView2[0, i].Value.ToString() == "P")
                                {
                                    // Only rows that already hold a non-empty value in column 11
                                    // are reset, and their tick in column 1 is cleared at the same
                                    // time.
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            // Rows 1 and 2 both receive the full bill total after the loop, which
                            // overwrites any "0" the loop put there.
                            DataGridView2[11, 1].Value = TotalBillamt.ToString();
                            DataGridView2[11, 2].Value = TotalBillamt.ToString();
                        }
                    }
                }
                else
                {
                    // When the received amount does not exceed the total, the "P" rows keep their
                    // values and only rows 1 and 2 are rewritten.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = TotalBillamt.ToString();
                        DataGridView2[11, 2].Value = TotalBillamt.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
