/*
 * Computes a purchase line's amounts from the rate, quantity, discount percent, VAT percent and
 * additional-tax percent text boxes, and writes each step into display boxes. The quantity,
 * VAT-percent and additional-tax-percent change handlers all call CalculateTransactionAmt. Under
 * the "VAT" tax type, a VAT-percent change can first rewrite the additional-tax percent, and that
 * box then raises its own TextChanged. Rounding is set by a RoundOff flag in the company INI.
 * Other handlers limit invoice-number keys, copy the main date into two other date pickers, reset
 * shared selection ids and replace the form instance on close, and swap key filters on grid
 * editing controls.
 */
#region USING DIRECTIVES
using System;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ClassLibrary1;
#endregion

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchasePharmaNew : Form
    {
        #region Calculation

        #region Calculate Transaction Amount
        public void CalculateTransactionAmt()
        {

            try
            {
                // The flag defaults to "F" when the key is missing. Only "T" adds whole-number
                // rounding after each two-decimal rounding.
                string RoundOffType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "RoundOff", "F");

                // _cstper holds the percent read from txtAddTaxper and is used as the
                // additional-tax rate.
                double _discper = 0, _saleamt = 0, _vatper = 0, _vatamt = 0, _cstper = 0;

                // data9 is the unit rate and data6 is the line amount: quantity times rate, and
                // later quantity times the discounted rate.
                double data6 = 0, data9 = 0;
                double _rateWithTax = 0, _discAmt = 0 , _addtaxamt = 0, _nettAmt = 0;

                #region Calculation To Calc NetAmt In Discount
                // If rate or quantity is empty, nothing is recalculated and the boxes keep their
                // last values. Non-numeric text throws a FormatException, which the catch below
                // reports.
                if (txtRate.Text.Length > 0 && txtQty.Text.Length > 0)
                {
                    if (TxtDiscPer.Text != "")
                    {
                        _discper = System.Convert.ToDouble(TxtDiscPer.Text.ToString());
                    }

                    if (txtVatPer.Text != "")
                    {
                        _vatper = System.Convert.ToDouble(txtVatPer.Text.ToString());
                    }

                    if (txtAddTaxper.Text != "")
                    {
                        _cstper = System.Convert.ToDouble(txtAddTaxper.Text.ToString());
                    }

                    data9 = Convert.ToDouble(txtRate.Text.ToString());
                    double data2 = Convert.ToDouble(txtQty.Text.ToString());

                    // For example, rate 100 and quantity 5 give data6 = 500.
                    data6 = data2 * data9;

                    // These defaults stand when there is no discount, so every total box shows the
                    // gross amount.
                    _rateWithTax = data9;
                    txtTotalRate1.Text = _rateWithTax.ToString();
                    txtTotalRate2.Text = data6.ToString();
                    txtTotalRate3.Text = data6.ToString();
                    txtNetAt.Text = data6.ToString();
                    _saleamt = data6;
                    _nettAmt = data6;

                    if (_discper > 0)
                    {
                        // The discount is taken off the unit rate, not off the line total. For
                        // example, 100 at 10% gives 10, a rate of 90, and data6 = 5 × 90 = 450.
                        _discAmt = data9 * _discper / 100;
                        _discAmt = Math.Round(_discAmt, 2);
                        if (RoundOffType == "T")
                        {
                            _discAmt = Math.Round(_discAmt);
                        }

                        txtDiscAmt.Text = _discAmt.ToString();
                        _rateWithTax = data9 - _discAmt;
                        // txtTotalRate1 shows the discounted rate before it is rounded. Only the
                        // rounded rate feeds data6.
                        txtTotalRate1.Text = _rateWithTax.ToString();
                        _rateWithTax = Math.Round(_rateWithTax, 2);
                        if (RoundOffType == "T")
                        {
                            _rateWithTax = Math.Round(_rateWithTax);
                        }
                        data6 = data2 * _rateWithTax;
                        txtTotalRate2.Text = data6.ToString();
                        _saleamt = data6;
                        txtTotalRate3.Text = _saleamt.ToString();
                        txtNetAt.Text = _saleamt.ToString();
                        _nettAmt = _saleamt;
                    }
                    else
                    {
                        txtDiscAmt.Text = "";

                    }

                    if (_vatper > 0)
                    {
                        // VAT is charged on data6, the discounted line amount. For example, 450 at
                        // 5% gives 22.5. Under "T", Math.Round's default banker's rounding turns
                        // 22.5 into 22, not 23.
                        _vatamt = data6 * _vatper / 100;
                        _vatamt = Math.Round(_vatamt, 2);
                        if (RoundOffType == "T")
                        {
                            _vatamt = Math.Round(_vatamt);
                        }

                        txtVatAmt.Text = _vatamt.ToString();
                        _nettAmt = data6 + _vatamt;
                        // _saleamt keeps the VAT-inclusive sum before rounding. The additional-tax
                        // step adds to it.
                        _saleamt = _nettAmt;
                        _nettAmt = Math.Round(_nettAmt, 2);
                        if (RoundOffType == "T")
                        {
                            _nettAmt = Math.Round(_nettAmt);
                        }

                        // The net box receives the text of txtTotalRate2, which holds data6
                        // without VAT.
                        txtNetAt.Text = txtTotalRate2.Text;
                    }
                    else
                    {
                        txtVatAmt.Text = "";
                    }

                    if (_cstper > 0)
                    {
                        // The additional tax is also charged on data6, not on the VAT-inclusive
                        // amount. For example, 450 at 1% gives 4.5, and the net becomes _saleamt +
                        // 4.5.
                        _addtaxamt = data6 * _cstper / 100;
                        _addtaxamt = Math.Round(_addtaxamt, 2);
                        if (RoundOffType == "T")
                        {
                            _addtaxamt = Math.Round(_addtaxamt);
                        }

                        txtAddTaxAmt.Text = _addtaxamt.ToString();

                        _nettAmt = _saleamt + _addtaxamt;
                        _nettAmt = Math.Round(_nettAmt, 2);
                        if (RoundOffType == "T")
                        {
                            _nettAmt = Math.Round(_nettAmt);
                        }
                        txtNetAt.Text = txtTotalRate2.Text;
                    }
                    else
                    {
                        txtAddTaxAmt.Text = "";
                    }
                }
                #endregion
            }
            catch (Exception _ex)
            {
                // An exception aborts the calculation partway, so earlier boxes may already hold
                // new values while later ones keep old ones. The message names the form and
                // method, and is shown and logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _ex.Message + " Source : " + _ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally { }
        }
        #endregion

        #region Textbox Textchanged
        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // This runs on every keystroke, so intermediate text such as "1." is parsed as
                // typed.
                CalculateTransactionAmt();
            }
            catch (Exception _ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _ex.Message + " Source : " + _ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally { }
        }
        #endregion

        #region Textbox Textchanged
        private void txtVatPer_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The additional-tax percent is auto-filled only when the tax-type text is exactly
                // "VAT". The percent match is an exact string match, so "12.50" falls to the else
                // branch and clears the box.
                if (cmbtaxtype.Text == "VAT")
                {
                    if (txtVatPer.Text == "12.5")
                    {
                        txtAddTaxper.Text = "2.5";
                    }
                    else if (txtVatPer.Text == "15")
                    {
                        txtAddTaxper.Text = "2.5";
                    }
                    else if (txtVatPer.Text == "4")
                    {
                        txtAddTaxper.Text = "1";
                    }
                    else
                    {
                        // Clearing the box sets _cstper to 0 in the next calculation, so the
                        // additional-tax amount box is emptied.
                        txtAddTaxper.Text = "";
                    }
                }

                // This recalculates after any auto-fill, so it sees the new additional-tax
                // percent.
                CalculateTransactionAmt();
            }
            catch (Exception _ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _ex.Message + " Source : " + _ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally { }
        }

        private void txtAddTaxper_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // This is the same recalculation, triggered by manual edits and by the auto-fill
                // above.
                CalculateTransactionAmt();
            }
            catch (Exception _ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _ex.Message + " Source : " + _ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally { }
        }

        #endregion
        #endregion

        #region EVENTS

        #region Grid Events

        #region InvNo KeyPress
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (character 8) get through. Every other key is marked
            // handled and dropped.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        #endregion

        #region dtpDate ValueChanged
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // The challan and LR dates follow the invoice date on every change. A later manual
            // change to them stays until dtpDate changes again.
            dtpChallanDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
        }
        #endregion

        #region frmPurchasePharmaNew_FormClosed
        private void frmPurchasePharmaNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // These ids live in shared global state, so they are zeroed here and the next form
            // does not inherit this form's selections.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Later code that goes through Program.frmZPurchaseNew gets a fresh, unclosed
            // instance.
            Program.frmZPurchaseNew = new frmPurchasePharmaNew();
        }
        #endregion
        #endregion
        #endregion

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Grid editing controls can be reused between cells, so the filters are detached
                // first to stop handlers from stacking. Removing a handler that is not attached
                // does nothing.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                DataGridViewCell _dataGridViewCell = dataGridView1.CurrentCell;
                int _totalrow = dataGridView1.Rows.Count;
                int _cellIndex = _dataGridViewCell.ColumnIndex;
                int _rowIndex = _dataGridViewCell.RowIndex;

                // A filter is attached only for column 34, for the last row, or for rows whose
                // column 10 value is not "I".
                if (_cellIndex == 34 || _rowIndex == _totalrow - 1 || dataGridView1[10, _rowIndex].Value.ToString() != "I")
                {
                    // Column 3 accepts any key and column 34 uses the invoice digit check. Other
                    // columns that pass the condition get no filter.
                    if (_cellIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (_cellIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception _ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _ex.Message + " Source : " + _ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
