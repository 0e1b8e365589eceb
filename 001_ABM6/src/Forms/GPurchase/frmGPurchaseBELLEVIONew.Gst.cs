/*
 * Computes purchase-line tax figures (CGST, SGST, IGST and cess) for a purchase entry form, both
 * in the entry text boxes and in a single row of dataGridView1. The four calculation modes read
 * the same inputs and differ only in how the entered amount is read: a pre-tax unit rate, a
 * tax-inclusive unit rate, a pre-tax line total, or a tax-inclusive line total. txtMrp_TextChanged
 * picks the text-box mode from the rdRate, rdGSTRate and rdTotal radio buttons, falling back to
 * the fourth mode when none is checked. Each mode writes txtRate, the per-tax amounts, txtTotal1,
 * txtTotalGST and txtNetAmt, and writing txtRate feeds txtRate_TextChanged, which derives
 * txtGstRate. Other handlers filter keystrokes, re-sum totals after tax amounts are edited by
 * hand, suppress some grid data errors, put a TCS value into the grid and dispose designer
 * components.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MySql.Data.MySqlClient;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseBELLEVIONew : Form
    {
        /// <summary>
        /// Treats txtRateNetAmt as the pre-tax unit rate. The line total is pieces × rate, and each
        /// tax is a percentage of that total added on top. Example: rate 100, 2 pieces, CGST 9 and
        /// SGST 9 give total 200, CGST 18, SGST 18, total GST 36 and net 236.
        /// </summary>
        public void GST_Function1()
        {
            try
            {
                // Every input defaults to 0, so an empty box adds nothing. An empty pieces box
                // gives a zero total and zero taxes.
                double dblCGSTPer = 0;
                double dblSGSTPer = 0;
                double dblIGSTPer = 0;
                double dblCessPer = 0;
                double dblCGSTAmt = 0;
                double dblSGSTAmt = 0;
                double dblIGSTAmt = 0;
                double dblCessAmt = 0;
                double dblTotalGST = 0;

                double dblRateNetAmt = 0;
                double dblqty = 0;
                double dblTotalAmt = 0;
                double dblNetAmt = 0;
                double dblRate = 0;
                double dblMRP = 0;
                double dblbasicrate = 0;

                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        dblRateNetAmt = 0;
                    }
                    else
                    {
                        dblRateNetAmt = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }
                }

                // Pieces also accept a lone "-" as zero, so a negative quantity typed one key at a
                // time does not throw partway. A full value such as "-2" parses and yields
                // negative totals and taxes.
                if (txtPcs.Text != "")
                {
                    if (txtPcs.Text == ".")
                        dblqty = 0;
                    else if (txtPcs.Text == "-")
                        dblqty = 0;
                    else
                        dblqty = Convert.ToDouble(txtPcs.Text.ToString());
                }
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                        dblCGSTPer = 0;
                    else
                        dblCGSTPer = Convert.ToDouble(txtcgstper.Text.ToString());
                }
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                        dblSGSTPer = 0;
                    else
                        dblSGSTPer = Convert.ToDouble(txtsgstper.Text.ToString());
                }
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                        dblIGSTPer = 0;
                    else
                        dblIGSTPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                }
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                        dblCessPer = 0;
                    else
                        dblCessPer = Convert.ToDouble(txtCessPer.Text.ToString());
                }
                
                // MRP is read only as the alternative cess base below. CGST, SGST and IGST never
                // use it.
                if (txtMrp.Text != "")
                {
                    if (txtMrp.Text == ".")
                        dblMRP = 0;
                    else
                        dblMRP = Convert.ToDouble(txtMrp.Text.ToString());
                }

                // In this mode the entered value is already the pre-tax rate, so txtRate receives
                // it unchanged.
                dblbasicrate = dblRateNetAmt;
                dblRate = dblbasicrate;
                dblTotalAmt = dblqty * dblRate;
                // Cess defaults to the same base as the other taxes, pieces × rate. When
                // txtCessType reads exactly "MRP", the base becomes pieces × MRP. Example: 2
                // pieces, MRP 120 and cess 1% give cess 2.4 whatever the rate.
                double dblcessval = dblqty * dblRate;
                if (txtCessType.Text == "MRP")
                {
                    dblcessval = dblqty * dblMRP;
                }
                // All three percentages are applied independently to the same pre-tax total. The
                // result depends only on which percentage boxes hold non-zero values.
                dblCGSTAmt = (dblTotalAmt * dblCGSTPer) / 100;
                dblSGSTAmt = (dblTotalAmt * dblSGSTPer) / 100;
                dblIGSTAmt = (dblTotalAmt * dblIGSTPer) / 100;
                dblCessAmt = (dblcessval * dblCessPer) / 100;

                // Writing txtRate raises its TextChanged event when the text actually changes.
                // That recomputes txtGstRate from the same percentage boxes, which still hold the
                // values read above.
                txtRate.Text = dblRate.ToString();
                txtcgstAmt.Text = dblCGSTAmt.ToString();
                txtsgstAmt.Text = dblSGSTAmt.ToString();
                txtigstAmt.Text = dblIGSTAmt.ToString();
                txtCessAmt.Text = dblCessAmt.ToString();
                txtTotal1.Text = dblTotalAmt.ToString();
                // Total GST includes cess, and net is the pre-tax total plus that sum. Values are
                // written with the default ToString, so no rounding is applied and long fractions
                // can appear.
                dblTotalGST = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt + dblCessAmt;
                txtTotalGST.Text = dblTotalGST.ToString();
                dblNetAmt = dblTotalAmt + dblTotalGST;
                txtNetAmt.Text = dblNetAmt.ToString();
            }
            catch (Exception ex)
            {
                // LogMessage is a form-level field shared by every handler here. The message joins
                // the form name, the method name, the exception message and the exception source
                // before it goes to WriteExceptionLog.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Treats txtRateNetAmt as a tax-inclusive unit rate. All taxes, cess included, are
        /// stripped to recover the pre-tax rate, and the totals are then rebuilt as in
        /// GST_Function1. Unlike GST_Function1, cess here always uses the pre-tax total, and txtMrp
        /// and txtCessType are not read.
        /// </summary>
        public void GST_Function2()
        {
            try
            {
                double dblCGSTPer = 0;
                double dblSGSTPer = 0;
                double dblIGSTPer = 0;
                double dblCessPer = 0;
                double dblCGSTAmt = 0;
                double dblSGSTAmt = 0;
                double dblIGSTAmt = 0;
                double dblCessAmt = 0;
                double dblTotalGST = 0;
                // Sum of all four percentages. It forms the divisor that backs the taxes out of
                // the inclusive rate.
                double dblTotalGSTPer = 0;

                double dblRateNetAmt = 0;
                double dblqty = 0;
                double dblTotalAmt = 0;
                double dblNetAmt = 0;
                double dblRate = 0;
                double dblbasicrate = 0;

                // Inputs are parsed with the same rules as GST_Function1: empty or "." means 0,
                // and pieces also treat "-" as 0.
                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        dblRateNetAmt = 0;
                    }
                    else
                    {
                        dblRateNetAmt = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }
                }
                
              

                if (txtPcs.Text != "")
                {
                    if (txtPcs.Text == ".")
                        dblqty = 0;
                    else if (txtPcs.Text == "-")
                        dblqty = 0;
                    else
                        dblqty = Convert.ToDouble(txtPcs.Text.ToString());
                }
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                        dblCGSTPer = 0;
                    else
                        dblCGSTPer = Convert.ToDouble(txtcgstper.Text.ToString());
                }
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                        dblSGSTPer = 0;
                    else
                        dblSGSTPer = Convert.ToDouble(txtsgstper.Text.ToString());
                }
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                        dblIGSTPer = 0;
                    else
                        dblIGSTPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                }
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                        dblCessPer = 0;
                    else
                        dblCessPer = Convert.ToDouble(txtCessPer.Text.ToString());
                }
                // Cess is part of the sum, so it is stripped out of the inclusive rate along with
                // CGST, SGST and IGST.
                dblTotalGSTPer = dblCGSTPer + dblSGSTPer + dblIGSTPer + dblCessPer;
                dblbasicrate = dblRateNetAmt;

                // Example: an inclusive rate of 118 with CGST 9 and SGST 9 gives 118 × 100 / 118 =
                // 100. With 2 pieces the total is 200, each tax is 18 and net is 236, which
                // reproduces 2 × 118.
                dblRate = (dblbasicrate * 100) / (100 + dblTotalGSTPer);
                dblTotalAmt = dblqty * dblRate;
                dblCGSTAmt = (dblTotalAmt * dblCGSTPer) / 100;
                dblSGSTAmt = (dblTotalAmt * dblSGSTPer) / 100;
                dblIGSTAmt = (dblTotalAmt * dblIGSTPer) / 100;
                dblCessAmt = (dblTotalAmt * dblCessPer) / 100;

                txtRate.Text = dblRate.ToString();
                txtcgstAmt.Text = dblCGSTAmt.ToString();
                txtsgstAmt.Text = dblSGSTAmt.ToString();
                txtigstAmt.Text = dblIGSTAmt.ToString();
                txtCessAmt.Text = dblCessAmt.ToString();
                txtTotal1.Text = dblTotalAmt.ToString();
                dblTotalGST = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt + dblCessAmt;
                txtTotalGST.Text = dblTotalGST.ToString();
                dblNetAmt = dblTotalAmt + dblTotalGST;
                txtNetAmt.Text = dblNetAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Treats txtRateNetAmt as the pre-tax line total rather than a unit rate. The unit rate is
        /// derived by dividing by pieces, and the taxes are added on top of the entered total.
        /// </summary>
        public void GST_Function3()
        {
            try
            {
                double dblCGSTPer = 0;
                double dblSGSTPer = 0;
                double dblIGSTPer = 0;
                double dblCessPer = 0;
                double dblCGSTAmt = 0;
                double dblSGSTAmt = 0;
                double dblIGSTAmt = 0;
                double dblCessAmt = 0;
                double dblTotalGST = 0;

                double dblRateNetAmt = 0;
                double dblqty = 0;
                double dblTotalAmt = 0;
                double dblNetAmt = 0;
                double dblRate = 0;

                // Input parsing matches the other text-box modes. Here the entered value is a line
                // total rather than a rate.
                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        dblRateNetAmt = 0;
                    }
                    else
                    {
                        dblRateNetAmt = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }
                }

              

                if (txtPcs.Text != "")
                {
                    if (txtPcs.Text == ".")
                        dblqty = 0;
                    else if (txtPcs.Text == "-")
                        dblqty = 0;
                    else
                        dblqty = Convert.ToDouble(txtPcs.Text.ToString());
                }
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                        dblCGSTPer = 0;
                    else
                        dblCGSTPer = Convert.ToDouble(txtcgstper.Text.ToString());
                }
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                        dblSGSTPer = 0;
                    else
                        dblSGSTPer = Convert.ToDouble(txtsgstper.Text.ToString());
                }
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                        dblIGSTPer = 0;
                    else
                        dblIGSTPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                }
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                        dblCessPer = 0;
                    else
                        dblCessPer = Convert.ToDouble(txtCessPer.Text.ToString());
                }
                double dblTotalGSTPer = dblCGSTPer + dblSGSTPer + dblIGSTPer + dblCessPer;

                // The entered amount is used directly as the pre-tax total, so pieces affect only
                // the derived rate and none of the tax amounts.
                dblTotalAmt = dblRateNetAmt;
                // Double division by zero does not throw. With empty or zero pieces the rate
                // becomes Infinity, or NaN when the total is also zero, and that text is written
                // to txtRate. Example: total 200 over 2 pieces gives rate 100, and CGST 9 and SGST
                // 9 then add 18 each for a net of 236.
                dblRate = dblTotalAmt / dblqty;              
                dblCGSTAmt = (dblTotalAmt * dblCGSTPer) / 100;
                dblSGSTAmt = (dblTotalAmt * dblSGSTPer) / 100;
                dblIGSTAmt = (dblTotalAmt * dblIGSTPer) / 100;
                dblCessAmt = (dblTotalAmt * dblCessPer) / 100;

                txtRate.Text = dblRate.ToString();
                txtcgstAmt.Text = dblCGSTAmt.ToString();
                txtsgstAmt.Text = dblSGSTAmt.ToString();
                txtigstAmt.Text = dblIGSTAmt.ToString();
                txtCessAmt.Text = dblCessAmt.ToString();
                txtTotal1.Text = dblTotalAmt.ToString();
                dblTotalGST = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt + dblCessAmt;
                txtTotalGST.Text = dblTotalGST.ToString();
                dblNetAmt = dblTotalAmt + dblTotalGST;
                txtNetAmt.Text = dblNetAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Treats txtRateNetAmt as the tax-inclusive line total. The amount is split into a pre-tax
        /// part and one share per tax in proportion to their percentages, and the unit rate is then
        /// derived from pieces.
        /// </summary>
        public void GST_Function4()
        {
            try
            {
                double dblCGSTPer = 0;
                double dblSGSTPer = 0;
                double dblIGSTPer = 0;
                double dblCessPer = 0;
                double dblCGSTAmt = 0;
                double dblSGSTAmt = 0;
                double dblIGSTAmt = 0;
                double dblCessAmt = 0;
                double dblTotalGST = 0;
                double dblTotalGSTPer = 0;

                double dblRateNetAmt = 0;
                double dblqty = 0;
                double dblTotalAmt = 0;
                double dblNetAmt = 0;
                double dblRate = 0;

                // Parsing matches the other modes. The entered value here is the final amount
                // including all taxes.
                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        dblRateNetAmt = 0;
                    }
                    else
                    {
                        dblRateNetAmt = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }
                }
              

                if (txtPcs.Text != "")
                {
                    if (txtPcs.Text == ".")
                        dblqty = 0;
                    else if (txtPcs.Text == "-")
                        dblqty = 0;
                    else
                        dblqty = Convert.ToDouble(txtPcs.Text.ToString());
                }
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                        dblCGSTPer = 0;
                    else
                        dblCGSTPer = Convert.ToDouble(txtcgstper.Text.ToString());
                }
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                        dblSGSTPer = 0;
                    else
                        dblSGSTPer = Convert.ToDouble(txtsgstper.Text.ToString());
                }
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                        dblIGSTPer = 0;
                    else
                        dblIGSTPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                }
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                        dblCessPer = 0;
                    else
                        dblCessPer = Convert.ToDouble(txtCessPer.Text.ToString());
                }
                // The summed percentage, cess included, sets the common denominator for every
                // share below.
                dblTotalGSTPer = dblCGSTPer + dblSGSTPer + dblIGSTPer + dblCessPer;

                dblNetAmt = dblRateNetAmt;
                // Every share uses the same denominator, 100 plus the summed percentage, so the
                // pre-tax part and all tax shares add back to the entered amount. Example: 236
                // with CGST 9 and SGST 9 gives a total of 23600 / 118 = 200, and CGST = SGST = 236
                // × 9 / 118 = 18.
                dblTotalAmt = (dblNetAmt * 100) / (100 + dblTotalGSTPer);
                dblCGSTAmt = (dblNetAmt * dblCGSTPer) / (100 + dblTotalGSTPer);
                dblSGSTAmt = (dblNetAmt * dblSGSTPer) / (100 + dblTotalGSTPer);
                dblIGSTAmt = (dblNetAmt * dblIGSTPer) / (100 + dblTotalGSTPer);
                dblCessAmt = (dblNetAmt * dblCessPer) / (100 + dblTotalGSTPer);
                // The rate is derived after the split: 200 over 2 pieces gives 100. Zero or empty
                // pieces give Infinity or NaN, as in GST_Function3.
                dblRate = dblTotalAmt / dblqty;

                txtRate.Text = dblRate.ToString();
                txtcgstAmt.Text = dblCGSTAmt.ToString();
                txtsgstAmt.Text = dblSGSTAmt.ToString();
                txtigstAmt.Text = dblIGSTAmt.ToString();
                txtCessAmt.Text = dblCessAmt.ToString();
                txtTotal1.Text = dblTotalAmt.ToString();
                dblTotalGST = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt + dblCessAmt;
                txtTotalGST.Text = dblTotalGST.ToString();
                // dblNetAmt is overwritten with the recomputed sum, not the entered value. In the
                // example txtNetAmt shows 200 + 36 = 236, which can differ from the input only by
                // floating-point rounding.
                dblNetAmt = dblTotalAmt + dblTotalGST;
                txtNetAmt.Text = dblNetAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Derives the tax-inclusive unit rate from the pre-tax rate in txtRate plus all four
        /// percentages, whether the rate was typed or written by a GST_Function method. Example:
        /// rate 100 with 18 percent in total gives txtGstRate 118.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblRate = 0;
                double dblCGSTPer = 0;
                double dblSGSTPer = 0;
                double dblIGSTPer = 0;
                double dblCessPer = 0;
                double dblGstper = 0;

                // Empty text leaves the rate at 0. Any other text goes straight to double.Parse,
                // so text such as "." throws, is logged, and txtGstRate keeps its previous value.
                if (txtRate.Text != "") dblRate = double.Parse(txtRate.Text.ToString());

                // Percentages are read with the same empty-or-"." rule as the calculation methods.
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                        dblCGSTPer = 0;
                    else
                        dblCGSTPer = Convert.ToDouble(txtcgstper.Text.ToString());
                }
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                        dblSGSTPer = 0;
                    else
                        dblSGSTPer = Convert.ToDouble(txtsgstper.Text.ToString());
                }
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                        dblIGSTPer = 0;
                    else
                        dblIGSTPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                }
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                        dblCessPer = 0;
                    else
                        dblCessPer = Convert.ToDouble(txtCessPer.Text.ToString());
                }
                // Cess is included in the sum, as in the divisor of GST_Function2, so this step is
                // the inverse of that one: 100 here maps to 118, and 118 there maps back to 100.
                dblGstper = dblCGSTPer + dblSGSTPer + dblIGSTPer + dblCessPer;
                txtGstRate.Text = ((dblRate) * (100 + dblGstper) / 100).ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits, backspace (character 8) and at most one decimal point. Once the text
        /// contains ".", a further "." is rejected by setting Handled, which stops the character
        /// from reaching the box. Minus signs and every other character are rejected.
        /// </summary>
        private void txtMrp_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtMrp.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    e.Handled = true;
                else
                    e.Handled = false;
            }
        }

        /// <summary>
        /// Delegates to the form's shared KeyPressValidation, passing this box's field by reference
        /// together with the event arguments.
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
        /// Re-sums txtTotalGST and txtNetAmt from whatever the four tax-amount boxes and txtTotal1
        /// currently hold, without reading any percentage. A hand-edited tax amount therefore flows
        /// into the totals. Example: CGST 18, SGST 18, empty IGST and cess, and total 200 give
        /// total GST 36 and net 236.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblCGSTAmt = 0;
                double dblSGSTAmt = 0;
                double dblIGSTAmt = 0;
                double dblCessAmt = 0;
                double dblTotalGST = 0;

                double dblTotalAmt = 0;
                double dblNetAmt = 0;

                // Text that is blank after trimming counts as zero. double.Parse itself accepts
                // leading and trailing spaces, so " 18 " still parses.
                if (txtcgstAmt.Text.ToString().Trim() != "") dblCGSTAmt = double.Parse(txtcgstAmt.Text.ToString());
                if (txtsgstAmt.Text.ToString().Trim() != "") dblSGSTAmt = double.Parse(txtsgstAmt.Text.ToString());
                if (txtigstAmt.Text.ToString().Trim() != "") dblIGSTAmt = double.Parse(txtigstAmt.Text.ToString());
                if (txtCessAmt.Text.ToString().Trim() != "") dblCessAmt = double.Parse(txtCessAmt.Text.ToString());

                dblTotalGST = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt + dblCessAmt;
                txtTotalGST.Text = dblTotalGST.ToString();
                // txtTotal1 is parsed after txtTotalGST has already been written. A parse failure
                // here leaves txtTotalGST updated and txtNetAmt holding its old value.
                if (txtTotal1.Text.ToString().Trim() != "") dblTotalAmt = double.Parse(txtTotal1.Text.ToString());
                dblNetAmt = dblTotalAmt + dblTotalGST;
                txtNetAmt.Text = dblNetAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                // Unlike the calculation methods, this handler also shows the error text in a
                // message box before logging it.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtCessAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtCessAmt, e);
        }

        private void txtCessPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtCessPer, e);
        }
        /// <summary>
        /// Applies the GST_Function1 calculation to one row of dataGridView1, reading and writing
        /// cells by fixed column index instead of text boxes. It runs only when column 10 of the
        /// row holds exactly "I". Any other value, or null, leaves the row untouched.
        /// </summary>
        public void GST_Function1_Gridview(int rowindex)
        {
            try
            {               

                // An out-of-range rowindex makes the indexer throw here, and the exception ends up
                // in the catch below.
                if ((dataGridView1[10, rowindex].Value != null) && (dataGridView1[10, rowindex].Value.ToString() == "I"))
                {
                    double dblCGSTPer = 0;
                    double dblSGSTPer = 0;
                    double dblIGSTPer = 0;
                    double dblCessPer = 0;
                    double dblCGSTAmt = 0;
                    double dblSGSTAmt = 0;
                    double dblIGSTAmt = 0;
                    double dblCessAmt = 0;
                    double dblTotalGST = 0;

                    double dblRateNetAmt = 0;
                    double dblqty = 0;
                    double dblTotalAmt = 0;
                    double dblNetAmt = 0;
                    double dblbasicrate = 0;

                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        dblRateNetAmt = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }

                    // Pieces get no "-" handling here. A cell holding only "-" throws, and the row
                    // is not updated.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                            dblqty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        
                    }

                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        dblCGSTPer = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }

                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        dblSGSTPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }

                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {                       
                        dblIGSTPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }

                    if (dataGridView1[53, rowindex].Value != null && dataGridView1[53, rowindex].Value.ToString() != "")
                    {
                        dblCessPer = Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                    }

                    // From here the arithmetic is the same as GST_Function1. The cess base is
                    // chosen from columns 15 and 9 instead of the text boxes.
                    dblbasicrate = dblRateNetAmt;
                    double dblRate = dblbasicrate;
                    dblTotalAmt = dblqty * dblRate;
                    double dblcessval = dblqty * dblRate;
                    // Column 15 takes the place of txtCessType and column 9 the place of txtMrp.
                    // When column 15 reads "MRP", the cess base becomes pieces × MRP. MRP is read
                    // with TryParse, so unparsable text gives 0 and a zero cess instead of an
                    // exception.
                    if (dataGridView1[15, rowindex].Value != null && dataGridView1[15, rowindex].Value.ToString() != "")
                    {
                        if (dataGridView1[15, rowindex].Value.ToString() == "MRP")
                        {
                            double dblMRP = 0;
                            if (dataGridView1[9, rowindex].Value != null && dataGridView1[9, rowindex].Value.ToString() != "")
                            {
                                double.TryParse(dataGridView1[9, rowindex].Value.ToString(), out dblMRP);
                            }
                            dblcessval = dblqty * dblMRP;
                        }
                    }
                    dblCGSTAmt = (dblTotalAmt * dblCGSTPer) / 100;
                    dblSGSTAmt = (dblTotalAmt * dblSGSTPer) / 100;
                    dblIGSTAmt = (dblTotalAmt * dblIGSTPer) / 100;
                    dblCessAmt = (dblcessval * dblCessPer) / 100;

                    // Results are written back as strings. The rate goes to column 34, the CGST,
                    // SGST and IGST amounts to 47, 49 and 51, cess to 54, the pre-tax total to 35,
                    // total GST to 52 and net to 55. Each amount sits one column after its
                    // percentage.
                    dataGridView1[34, rowindex].Value = dblRate.ToString();
                    dataGridView1[47, rowindex].Value = dblCGSTAmt.ToString();
                    dataGridView1[49, rowindex].Value = dblSGSTAmt.ToString();
                    dataGridView1[51, rowindex].Value = dblIGSTAmt.ToString();
                    dataGridView1[54, rowindex].Value = dblCessAmt.ToString();
                    dataGridView1[35, rowindex].Value = dblTotalAmt.ToString();
                    // Total GST includes cess, and net is the pre-tax total plus that sum,
                    // matching the text-box version.
                    dblTotalGST = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt + dblCessAmt;
                    dataGridView1[52, rowindex].Value = dblTotalGST.ToString();
                    dblNetAmt = dblTotalAmt + dblTotalGST;
                    dataGridView1[55, rowindex].Value = dblNetAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the GST_Function2 calculation to one grid row. Column 13 is read as the
        /// tax-inclusive unit rate and divided down by 100 plus the summed percentage. It uses the
        /// same "I" gate on column 10 and the same column layout, and columns 15 and 9 are not read
        /// for cess.
        /// </summary>
        public void GST_Function2_Gridview(int rowindex)
        {
            try
            {
                if ((dataGridView1[10, rowindex].Value != null) && (dataGridView1[10, rowindex].Value.ToString() == "I"))
                {
                    double dblCGSTPer = 0;
                    double dblSGSTPer = 0;
                    double dblIGSTPer = 0;
                    double dblCessPer = 0;
                    double dblCGSTAmt = 0;
                    double dblSGSTAmt = 0;
                    double dblIGSTAmt = 0;
                    double dblCessAmt = 0;
                    double dblTotalGST = 0;
                    double dblTotalGSTPer = 0;

                    double dblRateNetAmt = 0;
                    double dblqty = 0;
                    double dblTotalAmt = 0;
                    double dblNetAmt = 0;
                    double dblbasicrate = 0;

                    // Cells are parsed as in GST_Function1_Gridview: null or empty means 0, and
                    // other non-numeric text throws before anything is written.
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        dblRateNetAmt = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }

                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        dblqty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());

                    }

                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        dblCGSTPer = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }

                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        dblSGSTPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }

                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        dblIGSTPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }

                    if (dataGridView1[53, rowindex].Value != null && dataGridView1[53, rowindex].Value.ToString() != "")
                    {
                        dblCessPer = Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                    }

                    // Cess is included in the divisor, as in GST_Function2.
                    dblTotalGSTPer = dblCGSTPer + dblSGSTPer + dblIGSTPer + dblCessPer;
                    dblbasicrate = dblRateNetAmt;

                    // Example: 118 in column 13 at 18 percent in total puts 100 in column 34, and
                    // with 2 pieces 200 in column 35.
                    double dblRate = (dblbasicrate * 100) / (100 + dblTotalGSTPer);
                    dblTotalAmt = dblqty * dblRate;
                    dblCGSTAmt = (dblTotalAmt * dblCGSTPer) / 100;
                    dblSGSTAmt = (dblTotalAmt * dblSGSTPer) / 100;
                    dblIGSTAmt = (dblTotalAmt * dblIGSTPer) / 100;
                    dblCessAmt = (dblTotalAmt * dblCessPer) / 100;

                    dataGridView1[34, rowindex].Value = dblRate.ToString();
                    dataGridView1[47, rowindex].Value = dblCGSTAmt.ToString();
                    dataGridView1[49, rowindex].Value = dblSGSTAmt.ToString();
                    dataGridView1[51, rowindex].Value = dblIGSTAmt.ToString();
                    dataGridView1[54, rowindex].Value = dblCessAmt.ToString();
                    dataGridView1[35, rowindex].Value = dblTotalAmt.ToString();
                    dblTotalGST = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt + dblCessAmt;
                    dataGridView1[52, rowindex].Value = dblTotalGST.ToString();
                    dblNetAmt = dblTotalAmt + dblTotalGST;
                    dataGridView1[55, rowindex].Value = dblNetAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the GST_Function3 calculation to one grid row. Column 13 is read as the pre-tax
        /// line total, and the rate written to column 34 is that total divided by the pieces in
        /// column 28.
        /// </summary>
        public void GST_Function3_Gridview(int rowindex)
        {
            try
            {
                if ((dataGridView1[10, rowindex].Value != null) && (dataGridView1[10, rowindex].Value.ToString() == "I"))
                {
                    double dblCGSTPer = 0;
                    double dblSGSTPer = 0;
                    double dblIGSTPer = 0;
                    double dblCessPer = 0;
                    double dblCGSTAmt = 0;
                    double dblSGSTAmt = 0;
                    double dblIGSTAmt = 0;
                    double dblCessAmt = 0;
                    double dblTotalGST = 0;

                    double dblRateNetAmt = 0;
                    double dblqty = 0;
                    double dblTotalAmt = 0;
                    double dblNetAmt = 0;

                    // Parsing and the "I" gate are the same as the other grid methods.
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        dblRateNetAmt = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }

                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        dblqty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());

                    }

                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        dblCGSTPer = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }

                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        dblSGSTPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }

                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        dblIGSTPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }

                    if (dataGridView1[53, rowindex].Value != null && dataGridView1[53, rowindex].Value.ToString() != "")
                    {
                        dblCessPer = Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                    }

                    double dblTotalGSTPer = dblCGSTPer + dblSGSTPer + dblIGSTPer + dblCessPer;

                    dblTotalAmt = dblRateNetAmt;
                    // An empty or zero pieces cell puts Infinity or NaN into column 34 rather than
                    // throwing. The tax amounts still depend only on column 13.
                    double dblRate = dblTotalAmt / dblqty;                    
                    dblCGSTAmt = (dblTotalAmt * dblCGSTPer) / 100;
                    dblSGSTAmt = (dblTotalAmt * dblSGSTPer) / 100;
                    dblIGSTAmt = (dblTotalAmt * dblIGSTPer) / 100;
                    dblCessAmt = (dblTotalAmt * dblCessPer) / 100;

                    dataGridView1[34, rowindex].Value = dblRate.ToString();
                    dataGridView1[47, rowindex].Value = dblCGSTAmt.ToString();
                    dataGridView1[49, rowindex].Value = dblSGSTAmt.ToString();
                    dataGridView1[51, rowindex].Value = dblIGSTAmt.ToString();
                    dataGridView1[54, rowindex].Value = dblCessAmt.ToString();
                    dataGridView1[35, rowindex].Value = dblTotalAmt.ToString();
                    dblTotalGST = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt + dblCessAmt;
                    dataGridView1[52, rowindex].Value = dblTotalGST.ToString();
                    dblNetAmt = dblTotalAmt + dblTotalGST;
                    dataGridView1[55, rowindex].Value = dblNetAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the GST_Function4 calculation to one grid row. Column 13 is read as the
        /// tax-inclusive line total and is split into column 35 and the tax-amount columns in
        /// proportion to 100 and each percentage.
        /// </summary>
        public void GST_Function4_Gridview(int rowindex)
        {
            try
            {
                if ((dataGridView1[10, rowindex].Value != null) && (dataGridView1[10, rowindex].Value.ToString() == "I"))
                {
                    double dblCGSTPer = 0;
                    double dblSGSTPer = 0;
                    double dblIGSTPer = 0;
                    double dblCessPer = 0;
                    double dblCGSTAmt = 0;
                    double dblSGSTAmt = 0;
                    double dblIGSTAmt = 0;
                    double dblCessAmt = 0;
                    double dblTotalGST = 0;
                    double dblTotalGSTPer = 0;

                    double dblRateNetAmt = 0;
                    double dblqty = 0;
                    double dblTotalAmt = 0;
                    double dblNetAmt = 0;

                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        dblRateNetAmt = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }

                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        dblqty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());

                    }

                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        dblCGSTPer = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }

                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        dblSGSTPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }

                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        dblIGSTPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }

                    if (dataGridView1[53, rowindex].Value != null && dataGridView1[53, rowindex].Value.ToString() != "")
                    {
                        dblCessPer = Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                    }

                    // The summed percentage, cess included, forms the common denominator, 100 plus
                    // that sum, for every share.
                    dblTotalGSTPer = dblCGSTPer + dblSGSTPer + dblIGSTPer + dblCessPer;

                    dblNetAmt = dblRateNetAmt;
                    // Example: 236 in column 13 with 9 percent in columns 46 and 48 puts 200 in
                    // column 35 and 18 each in columns 47 and 49, and puts 236 back in column 55.
                    dblTotalAmt = (dblNetAmt * 100) / (100 + dblTotalGSTPer);
                    dblCGSTAmt = (dblNetAmt * dblCGSTPer) / (100 + dblTotalGSTPer);
                    dblSGSTAmt = (dblNetAmt * dblSGSTPer) / (100 + dblTotalGSTPer);
                    dblIGSTAmt = (dblNetAmt * dblIGSTPer) / (100 + dblTotalGSTPer);
                    dblCessAmt = (dblNetAmt * dblCessPer) / (100 + dblTotalGSTPer);
                    // Zero or empty pieces give Infinity or NaN in column 34, as in the text-box
                    // version.
                    double dblRate = dblTotalAmt / dblqty;

                    dataGridView1[34, rowindex].Value = dblRate.ToString();
                    dataGridView1[47, rowindex].Value = dblCGSTAmt.ToString();
                    dataGridView1[49, rowindex].Value = dblSGSTAmt.ToString();
                    dataGridView1[51, rowindex].Value = dblIGSTAmt.ToString();
                    dataGridView1[54, rowindex].Value = dblCessAmt.ToString();
                    dataGridView1[35, rowindex].Value = dblTotalAmt.ToString();
                    dblTotalGST = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt + dblCessAmt;
                    dataGridView1[52, rowindex].Value = dblTotalGST.ToString();
                    dblNetAmt = dblTotalAmt + dblTotalGST;
                    dataGridView1[55, rowindex].Value = dblNetAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtWRate_TextChanged(object sender, EventArgs e)
        {
        }

        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Suppresses three kinds of grid data error, matched by exact exception message, and only
        /// when the failing cell's value is null. Any other message, or a non-null value, leaves
        /// the event arguments as the grid set them.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            object value;
            // Matching compares the whole message text. The second message begins with a space, so
            // it matches only when nothing precedes " is not a valid value for Boolean.".
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                // The cell value is read only to decide whether it is null. e.RowIndex and
                // e.ColumnIndex must name a real cell for this indexer to succeed.
                value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                    e.ThrowException = false;
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    // The early return skips the checkbox check below, which could not match this
                    // message anyway.
                    return;
                }
            }

            // This is a separate if rather than part of the chain, so it is also reached after the
            // first branch. A checkbox cell whose value is null then stops the error from being
            // thrown.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        /// <summary>
        /// Any change of the TCS selection reapplies the TCS value to the grid through set_tcsper.
        /// </summary>
        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }
        /// <summary>
        /// Writes TcsPer into column 34 of the row eight from the end of dataGridView1 when cmbtcs
        /// reads exactly "Yes", and the string "0" for any other text. A hidden row is left alone.
        /// Column 34 is the same column the grid GST methods use for the rate.
        /// </summary>
        public void set_tcsper()
        {
            // An empty grid is skipped entirely.
            if (dataGridView1.Rows.Count > 0)
            {
                if (cmbtcs.Text == "Yes")
                {
                    // Once the grid holds any rows, it must hold at least eight. With fewer, Count
                    // - 8 is negative and the Rows indexer throws, and this method has no catch.
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = TcsPer;
                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Allows digits, backspace and ".". Unlike txtMrp_KeyPress, it does not limit the box to a
        /// single decimal point.
        /// </summary>
        private void txtCartoon_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                e.Handled = true;
            else
                e.Handled = false;
        }

        /// <summary>
        /// Reruns the text-box calculation whenever MRP changes, because GST_Function1 can use MRP
        /// as the cess base. The mode is chosen by radio button in the order rdRate, rdGSTRate,
        /// rdTotal. The other three modes do not read MRP, so rerunning them rewrites the same
        /// results.
        /// </summary>
        private void txtMrp_TextChanged(object sender, EventArgs e)
        {
            if (rdRate.Checked)
            {
                GST_Function1();
            }
            else if (rdGSTRate.Checked)
            {
                GST_Function2();
            }
            else if (rdTotal.Checked)
            {
                GST_Function3();
            }
            else
            {
                // Reached when none of the three radio buttons is checked, so the tax-inclusive
                // line total is the default mode.
                GST_Function4();
            }
        }

        /// <summary>
        /// Follows the designer disposal pattern. The components container is disposed only when
        /// disposing is true, which happens on an explicit Dispose call and not during
        /// finalization. The base Form then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
