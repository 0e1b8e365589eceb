/*
 * Filters key input and recalculates the invoice form's line totals. Key-press handlers let only
 * digits and backspace into some boxes, and the grid attaches a key filter to its editing control
 * depending on the cell's column. Changes to rate, pieces or the PCS/metres choice all call
 * GST_Fuction, which rebuilds the gross, discount, taxable value, the three GST amounts and the
 * net total from the text boxes and writes each back. Selected IDs are kept in Program.oGlobal:
 * choosing an agent sets one, and closing the form clears four of them and installs a fresh form
 * instance.
 */
#region

using System;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Account;
using ABM6_Invoice;
using LorraTor;
using IxveRix;
using System.Linq;

#endregion

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALVIVELNew : Form
    {
        #region Validation

        #region TextBox

        /// <summary>
        /// The try block is empty, so leaving the remarks box has no effect.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                // The message holds the form name, the failing method's name found by reflection,
                // and the exception's message and source; the same text is shown to the user and
                // then written to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Validation for Only numeric and Special Char

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Keys outside '0' to '9' (48 to 57), other than backspace (8), are marked handled
                // so they never reach the box; '7' passes, while '.' and '-' are dropped.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #endregion

        #region DataGridView

        #region Validation for Only Decimal and Special Char

        /// <summary>
        /// Same test as txtpymtdays_KeyPress: only digits and backspace reach the invoice-number
        /// box.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The current cell's column and row decide which key filter the editing control
                // gets.
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int columnIndex = currentCell.ColumnIndex;
                int rowIndex = currentCell.RowIndex;
                // DataGridView reuses one editing control, so the KeyPress handlers added before
                // are removed first.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // Column 34 and the last row always qualify, and short-circuiting means column 10
                // is read only on other rows; a row whose column 10 holds "I" gets no filter
                // except in column 34.
                if (columnIndex == 34 || rowIndex == rowCount - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    // Only columns 3 and 34 get a handler; any other column edits with no key
                    // filter at all.
                    if (columnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (columnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
           try
            {
                // The box is passed by reference along with the event args, and KeyPressValidation
                // decides whether the key is accepted.
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // The ID is stored globally before the check below, so a zero or negative ID is
                // recorded too, and then nothing else happens.
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;
                Int64 vAgentId = alstAgent.SelId;
                if (vAgentId > 0)
                {
                    ABM6_Account.Account oAccount = new ABM6_Account.Account();
                    // The freshly built Account is replaced by the one read for this ID; only its
                    // commission field is used.
                    oAccount = Program.ObjAccountDL.ReadAccountNew(vAgentId);
                    // With a null commission the box keeps what it held before, which may be the
                    // previous agent's rate.
                    if (oAccount.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = oAccount.AccDetails.Comm__AD_Comm.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion
        #endregion

        /// <summary>
        /// Empty, so the challan date set by dtpDate_ValueChanged triggers nothing further here.
        /// </summary>
        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {
                  
                }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
           try
            {

                // Changing the invoice date copies it into the challan, LR and order date pickers,
                // overwriting any date chosen there earlier.
                dtpChallanDate.Value = dtpDate.Value;
               dtpLrDate.Value = dtpDate.Value;
               dtpOrderDate.Value = dtpDate.Value;
              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceVALVIVELNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // All four global selections are cleared so the next form starts without a leftover
            // customer, item, supplier or agent.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A new instance replaces the closed one, so the next opening gets fresh controls and
            // state.
            Program.frmZGInvoiceNew = new frmGInvoiceVALVIVELNew();
        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            // The totals are recomputed first, then the HSN selection handler runs.
            GST_Fuction();
            alstHSNCode_SelIndexChanged();
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Reads quantities, rate, discount and GST rates from the text boxes and writes each
        /// derived amount back in order, so later steps build on values already rounded to two
        /// places.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double Pcs = 0;
                double Mtrs = 0;
                double u1 = 0;
                double Total1 = 0;
                double Discper = 0;
                double Discamt = 0;
                double TaxableAmt = 0;
                double cgstper = 0;
                double cgstamt = 0;
                double sgstper = 0;
                double sgstamt = 0;
                double igstper = 0;
                double igstamt = 0;
                double Total_GST = 0;




                // Blank boxes count as 0; text Double.Parse cannot read throws, jumps to the
                // catch, and leaves every box not yet written with its old value.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    Pcs = Double.Parse(txtPcs.Text.ToString());
                }

                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    Mtrs = Double.Parse(txtMtrs.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    u1 = Double.Parse(txtRate.Text.ToString());
                }


                // Only the exact text "PCS" multiplies by pieces; any other choice, including a
                // blank one, multiplies by metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Total1 = u1 * Pcs;
                }
                else
                {
                    Total1 = u1 * Mtrs;
                }

                // Half away from zero, so 0.125 becomes 0.13 rather than 0.12.
                Total1 = Math.Round(Total1, 2, MidpointRounding.AwayFromZero);

                txtTotal1.Text = Total1.ToString();


                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // A "%" anywhere marks a percentage: "10%" on 250.00 gives a discount of 25.
                    // As in the plain-number branch, the result is rounded to two places.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string vDisc = txtDiscper.Text.ToString();
                        vDisc = vDisc.Replace("%", string.Empty);
                        if (vDisc.Trim().Length > 0)
                        {
                            Discper = Double.Parse(vDisc.ToString());
                            Discamt = Total1 * Discper / 100;
                            Discamt = Math.Round(Discamt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        string vDisc = txtDiscper.Text.ToString();
                        vDisc = vDisc.Replace("=", string.Empty);
                        if (vDisc.Trim().Length > 0)
                        {
                            Discamt = Double.Parse(vDisc.ToString());
                        }
                    }


                    else
                    {
                        // A plain number is read as a percentage: "5" on 250.00 gives 12.5.
                        Discper = Double.Parse(txtDiscper.Text.ToString());
                        Discamt = Total1 * Discper / 100;

                        Discamt = Math.Round(Discamt, 2, MidpointRounding.AwayFromZero);

                    }
                }

                txtDiscAmt.Text = Discamt.ToString();

                // Both operands are already rounded, and the difference is not rounded again; 250
                // minus 12.5 gives 237.5.
                TaxableAmt = Total1 - Discamt;
                txtTaxableAmt.Text = TaxableAmt.ToString();

                //cgst


                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    cgstper = Double.Parse(txtcgstper.Text.ToString());
                }

                // Each tax is taken from the same taxable value: 237.5 at 2.5 % CGST is 5.9375,
                // which rounds to 5.94.
                cgstamt = TaxableAmt * cgstper / 100;
                cgstamt = Math.Round(cgstamt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = cgstamt.ToString();


                // sgst



                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    sgstper = Double.Parse(txtsgstper.Text.ToString());
                }

                sgstamt = TaxableAmt * sgstper / 100;
                sgstamt = Math.Round(sgstamt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = sgstamt.ToString();



                // igst

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    igstper = Double.Parse(txtIgstPer.Text.ToString());
                }

                // IGST is worked out on its own and added with CGST and SGST below, so all three
                // count whenever their rates are filled.
                igstamt = TaxableAmt * igstper / 100;
                igstamt = Math.Round(igstamt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = igstamt.ToString();


                Total_GST = cgstamt + sgstamt + igstamt;
                txtTotalGST.Text = Total_GST.ToString();




                // Total_GST now holds the net: 237.5 plus 5.94 CGST and 5.94 SGST (11.88) gives
                // 249.38 when IGST is blank.
                Total_GST = TaxableAmt + Total_GST;
                txtNetAmt.Text = Total_GST.ToString();



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                   " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


                  
    }
}
