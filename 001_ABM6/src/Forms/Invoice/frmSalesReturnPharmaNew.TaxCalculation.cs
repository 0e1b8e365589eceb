/*
 * Computes one sales-return line from the rate, quantity and percentage boxes (discounted rate,
 * amount before tax, VAT and additional tax) and keeps a receipt/payment grid in step with the
 * bill total. Text changes in the quantity, VAT percentage and additional tax percentage boxes all
 * lead to CalculateTransactionAmt, which reads the company INI round-off flag each time it runs.
 * Set_DataGridView lays out DataGridView2 and then sets blnGridChanged, which gates recalculation
 * in DataGridView2_CellValueChanged. txtTotal_TextChanged writes the total into that grid, and a
 * value change there can update txtRecAmt. Every try block reports a failure by showing a message
 * box and writing to the global exception log, and closing the form clears the globally selected
 * customer, item, supplier and agent IDs and stores a new form instance.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnPharmaNew : Form
    {
        #region  --[  Event Handlers ]--

        /// <summary>
        /// Each of the four KeyPress handlers passes its own text box field by reference, together
        /// with the key event, to KeyPressValidation, which decides what happens to the key.
        /// </summary>
        private void txtVatPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtVatPer, e);
            }
            catch (Exception ex)
            {
                // The log text joins the form's Name, the current method name taken by reflection,
                // the exception message and its source; it is shown first and then written to the
                // exception log.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// CalculateTransactionAmt overwrites this box whenever rate and quantity are filled and
        /// the VAT percentage is positive, and clears it when the percentage is zero or empty.
        /// </summary>
        private void txtVatAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtVatAmt, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAddTaxper_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAddTaxper, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like the VAT amount box, this box is rewritten or cleared by CalculateTransactionAmt on
        /// each recalculation that gets past its rate and quantity check.
        /// </summary>
        private void txtAddTaxAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAddTaxAmt, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes the line, but does nothing and leaves every output box as it was while either
        /// the rate or the quantity box is empty. The discount percentage applies to the unit rate,
        /// and the discounted rate times the quantity gives the amount before tax. VAT and
        /// additional tax are each a percentage of that amount. Example: rate 100, quantity 3,
        /// discount 10, VAT 12.5 and additional tax 2.5 give a discount of 10, a rate of 90, an
        /// amount of 270, VAT of 33.75 and additional tax of 6.75.
        /// </summary>
        public void CalculateTransactionAmt()
        {
            try
            {
                if (txtRate.Text.Length > 0 && txtQty.Text.Length > 0)
                {
                    // The round-off flag is read again on every call rather than kept in a field,
                    // and only the exact text "T" turns on rounding to whole units.
                    string strRoundOff = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "RoundOff", "F");
                    double NetPer = 0;
                    double RatePer = 0;
                    double dblVatAmt = 0;
                    double AmountBfTax = 0;
                    double TotalDiscPer = 0;
                    double TotalVatPer = 0;
                    double TotalAddTaxPer = 0;
                    double FinQty = 0;
                    double FinRate = 0;
                    #region  --[  Fill the varibales ]--
                    if (TxtDiscPer.Text != "") TotalDiscPer = Convert.ToDouble(TxtDiscPer.Text.ToString());
                    if (txtVatPer.Text != "") TotalVatPer = Convert.ToDouble(txtVatPer.Text.ToString());
                    if (txtAddTaxper.Text != "") TotalAddTaxPer = Convert.ToDouble(txtAddTaxper.Text.ToString());
                    if (txtRate.Text != "") FinRate = Convert.ToDouble(txtRate.Text.ToString());
                    if (txtQty.Text != "") FinQty = Convert.ToDouble(txtQty.Text.ToString());                    
                    #endregion
                    RatePer = FinRate;
                    // Without a discount the amount before tax is simply rate times quantity, for
                    // example 100 × 3 = 300, and the three total boxes and the net box all start
                    // from it.
                    AmountBfTax = RatePer * FinQty;

                    txtTotalRate1.Text = RatePer.ToString();
                    txtTotalRate2.Text = AmountBfTax.ToString();
                    txtTotalRate3.Text = AmountBfTax.ToString();
                    txtNetAt.Text = AmountBfTax.ToString();
                    NetPer = AmountBfTax;  //netper stores the total amt after deducting discount
                    double dblTotalBillWithVAT = AmountBfTax;
                    #region  --[  calculate discount Amount ]--
                    // A discount of zero or a negative percentage takes the else branch, which
                    // blanks txtDiscAmt and keeps the undiscounted totals.
                    if (TotalDiscPer > 0)
                    {
                        // The discount is per unit and is taken from the rate, not from the line
                        // amount: 10% of a rate of 100 is 10, so the unit rate becomes 90, and
                        // with a quantity of 3 the amount before tax is 270.
                        double dblDiscAmt = FinRate * TotalDiscPer / 100;
                        // Amounts are first rounded to two decimals and then, with round-off on,
                        // to a whole number. Math.Round without a MidpointRounding argument rounds
                        // halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
                        dblDiscAmt = Math.Round(dblDiscAmt, 2);
                        if (strRoundOff == "T")
                        {
                            dblDiscAmt = Math.Round(dblDiscAmt, 0);
                        }
                        txtDiscAmt.Text = dblDiscAmt.ToString();
                        RatePer = FinRate - dblDiscAmt;
                        txtTotalRate1.Text = RatePer.ToString();
                        RatePer = Math.Round(RatePer, 2);
                        if (strRoundOff == "T")
                        {
                            RatePer = Math.Round(RatePer, 0);
                        }

                        // From here on AmountBfTax holds the discounted line amount. It is the
                        // base for the additional tax below, while NetPer is the base for VAT.
                        AmountBfTax = Convert.ToDouble(FinQty * RatePer);
                        
                        txtTotalRate2.Text = AmountBfTax.ToString();
                        NetPer = AmountBfTax;
                        txtTotalRate3.Text = NetPer.ToString();
                        txtNetAt.Text = NetPer.ToString();
                        dblTotalBillWithVAT = NetPer;
                    }
                    else
                    {
                        txtDiscAmt.Text = "";
                    }
                    #endregion

                    #region  --[  Calculate VAT / VAT Amount ]--
                    if (TotalVatPer > 0)
                    {
                        // VAT is a percentage of the discounted line amount: 12.5% of 270 is
                        // 33.75, or 34 with round-off on.
                        dblVatAmt = NetPer * TotalVatPer / 100;
                        dblVatAmt = Math.Round(dblVatAmt, 2);
                        if (strRoundOff == "T")
                        {
                            dblVatAmt = Math.Round(dblVatAmt, 0);
                        }
                        txtVatAmt.Text = dblVatAmt.ToString();
                        dblTotalBillWithVAT = NetPer + dblVatAmt;
                        // NetPer is replaced by the amount including VAT, so after this block it
                        // no longer equals AmountBfTax.
                        NetPer = dblTotalBillWithVAT;
                        dblTotalBillWithVAT = Math.Round(dblTotalBillWithVAT, 2);
                        if (strRoundOff == "T")
                        {
                            dblTotalBillWithVAT = Math.Round(dblTotalBillWithVAT, 0);
                        }
                        txtNetAt.Text = txtTotalRate2.Text;
                    }
                    else
                    {
                        txtVatAmt.Text = "";
                    }
                    #endregion
                    #region  --[  Calculate Add tax Amount ]--
                    if (TotalAddTaxPer > 0)
                    {
                        // The additional tax is taken from AmountBfTax, not from NetPer, so the
                        // VAT amount is not part of its base: 2.5% of 270 is 6.75, or 7 with
                        // round-off on.
                        double dblAddTaxAmt = AmountBfTax * TotalAddTaxPer / 100;
                        double dblAddTaxAmt1 = 0;
                        dblAddTaxAmt = Math.Round(dblAddTaxAmt, 2);
                        if (strRoundOff == "T")
                        {
                            dblAddTaxAmt = Math.Round(dblAddTaxAmt, 0);
                        }
                        txtAddTaxAmt.Text = dblAddTaxAmt.ToString();
                        dblAddTaxAmt1 = NetPer + dblAddTaxAmt;
                        dblAddTaxAmt1 = Math.Round(dblAddTaxAmt1, 2);
                        if (strRoundOff == "T")
                        {
                            dblAddTaxAmt1 = Math.Round(dblAddTaxAmt1, 0);
                        }
                        txtNetAt.Text = txtTotalRate2.Text;
                    }
                    else
                    {
                        // With no positive additional tax percentage the amount box is cleared, so
                        // an amount left from an earlier percentage does not stay on screen.
                        txtAddTaxAmt.Text = "";
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every quantity edit recomputes the whole line. Until txtRate is also filled, the call
        /// changes nothing.
        /// </summary>
        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTransactionAmt();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtVatPer_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // For tax type VAT, a VAT percentage of 12.5 or 15 fills an additional tax of 2.5,
                // 4 fills 1, and any other text clears it. The match is on exact text, so "12.50"
                // or "4.0" also clear it. For any other tax type the additional tax box is left as
                // typed.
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
                        txtAddTaxper.Text = "";                       
                    }
                }
                // Assigning txtAddTaxper.Text above raises its TextChanged when the text actually
                // differs, which can start a recalculation there as well. This call covers the
                // case where that text did not change.
                CalculateTransactionAmt();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Editing the additional tax percentage by hand goes through the same full recalculation
        /// as the quantity and VAT boxes.
        /// </summary>
        private void txtAddTaxper_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTransactionAmt();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void label28_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Rebuilds DataGridView2 from the layout that AmiGridView.SetGridViewRcptPymt applies
        /// under the key "selesReturnBillNew", then seeds its fixed rows. Row 0 gets zero and an
        /// empty second cell. Rows 1 to 3 get zero in column 0 and the captions Total On A/c., On
        /// A/c. and Total in column 4. The grid must have at least four rows and five columns, or
        /// the indexing throws and the catch reports it.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // With user-added rows turned off, the grid has no trailing blank new row, so
                // Rows.Count - 1 in the other grid handlers points to the last real row.
                DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                // Row 0 is hidden after its values are set, but it still counts in Rows.Count and
                // keeps index 0.
                DataGridView2.Rows[0].Visible = false;
                // The flag is set only after the seed values are written.
                // DataGridView2_CellValueChanged therefore does not run the grid calculation for
                // them, unless the flag was already true from an earlier call.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the total into column 11 of rows 1 and 2, the Total On A/c. and On A/c. rows; an
        /// empty box writes "0". These value changes can raise DataGridView2_CellValueChanged,
        /// which then refreshes txtRecAmt.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblNetAmt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dblNetAmt = Convert.ToDouble(txtTotal.Text.ToString());
                }
                if (DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = dblNetAmt.ToString();
                    DataGridView2[11, 2].Value = dblNetAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// ReadOnly is set on the whole grid rather than per cell, so it is switched each time a
        /// cell is entered. Rows 0 to 2 and the last row are never editable. Elsewhere only columns
        /// 11 and above are editable, except the last column.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var curCell = DataGridView2.CurrentCell;
                int Rows = DataGridView2.Rows.Count;
                int intColumn = curCell.ColumnIndex;
                int intRow = curCell.RowIndex;
                // Example with 6 rows and 14 columns: row 3, column 11 is editable, while row 3
                // columns 10 and 13, and every cell of row 5, are read-only.
                if (intRow == 0 || intRow == 1 || intRow == 2 || intRow == (Rows - 1))
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                if (intColumn > 10 && intColumn != DataGridView2.Columns.Count - 1)
                {
                    DataGridView2.ReadOnly = false;
                }
                else
                {
                    DataGridView2.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While blnGridChanged is true, every value change runs AmiGridView.RcptPymtGridCalculate
        /// over the grid and then copies column 11 of the last row into txtRecAmt.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    // A null value in that cell leaves txtRecAmt as it was rather than clearing
                    // it.
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void lblVatAmt_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The grid's visibility follows the check box on each click; its contents are not touched.
        /// </summary>
        private void chkPrintPreview_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkPrintPreview.Checked)
                {
                    DataGridView2.Visible = true;
                }
                else
                {
                    DataGridView2.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Chooses a key filter for dataGridView1's editing control. Both filters are removed
        /// first, and removing a handler that is not attached does nothing. A filter is added only
        /// for a cell in column 34, in the last row, or in a row whose column 10 text is not "I".
        /// In that case column 3 gets AllowAll, column 34 gets CheckKeyDigitForInvoice, and every
        /// other column gets neither.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                var curCell = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int intColumn = curCell.ColumnIndex;
                int intRow = curCell.RowIndex;
                e.Control.KeyPress -= AmiGridView.AllowAll;
                e.Control.KeyPress -= AmiGridView.CheckKeyDigitForInvoice;
                // The column 10 value is read only when the first two tests fail, so the last row
                // and column 34 never depend on it.
                if (intColumn == 34 || intRow == (rows - 1) || dataGridView1[10, intRow].Value.ToString() != "I")
                {
                    if (intColumn == 3)
                    {
                        // Handlers from an earlier edit are removed first, so a reused editing
                        // control holds at most one of them.
                        e.Control.KeyPress += AmiGridView.AllowAll;
                    }
                    else if (intColumn == 34)
                    {
                        e.Control.KeyPress += AmiGridView.CheckKeyDigitForInvoice;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits 0 to 9 and backspace (character 8). Every other typed character,
        /// including a decimal point or minus sign, is marked handled and is not entered.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) { e.Handled = true; }
            else { e.Handled = false; }
        }

        /// <summary>
        /// Clears the four globally selected IDs so the next sales-return form does not start with
        /// this one's selections. It then stores a new, not yet shown instance, because a form
        /// closed after Show is disposed and cannot be shown again.
        /// </summary>
        private void frmSalesReturnPharmaNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesReturnNew = new frmSalesReturnPharmaNew();
        }

    }
}
