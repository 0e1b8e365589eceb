/*
 * Handles the events of a purchase return entry form. The main path recomputes one item line: the
 * rate, quantity, discount, VAT and additional tax text boxes each trigger
 * CalculateTransactionAmt, which writes the derived amounts back into display boxes. A second
 * grid, DataGridView2, is a settlement grid: its fixed rows and columns are kept read-only,
 * txtTotal feeds amounts into it, and edits are recalculated only while the blnGridChanged flag is
 * set. The rest filters keys, keeps the dates in step and clears shared global selections when the
 * form closes.
 */
using System;
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Reflection;
using ClassLibrary1;
using Weldano;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Net.Mail;
using System.Drawing.Imaging;
using System.Drawing.Printing;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnPharmaNew : Form
    {
        /// <summary>
        /// Works from the text boxes only and keeps no state between calls. The discount is taken
        /// per unit from the rate, and VAT and additional tax are then taken from the discounted
        /// line total. Example: rate 100, qty 3, discount 10% gives a discount of 10 and a rate of
        /// 90, so the line total is 270. VAT at 5% is then 13.5 and additional tax at 1% is 2.7,
        /// both on 270, so TotalTaxAmt ends at 286.2.
        /// </summary>
        public void CalculateTransactionAmt()
        {
            try
            {

                // The company INI setting is read on every call, so a change takes effect on the
                // next keystroke. "T" rounds each amount to a whole number after the two-decimal
                // rounding. Math.Round rounds halves to even by default, so 2.5 becomes 2.
                string strRoundOff = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "RoundOff", "F");

                double DisPer, Qty, VatPer, AddTaxPer;
                double DiscAmt, ItemRate, AddTaxAmt, VatAmt, TotalTaxAmt;
                ItemRate = DiscAmt = Qty = DisPer = VatPer = AddTaxPer = AddTaxAmt = VatAmt = TotalTaxAmt = 0;

                double ItemDiscTotal, ActualItemTotal;

                // If either the rate or the quantity is empty, nothing is recalculated and every
                // output box keeps its previous value.
                if (txtRate.Text.Length > 0 && txtQty.Text.Length > 0)
                {
                    if (TxtDiscPer.Text != "")
                        DisPer = Convert.ToDouble(TxtDiscPer.Text.ToString());

                    if (txtVatPer.Text != "")
                        VatPer = Convert.ToDouble(txtVatPer.Text.ToString());

                    if (txtAddTaxper.Text != "")
                        AddTaxPer = Convert.ToDouble(txtAddTaxper.Text.ToString());

                    if (txtRate.Text != "")
                        ItemRate = Convert.ToDouble(txtRate.Text.ToString());

                    if (txtQty.Text != "")
                        Qty = Convert.ToDouble(txtQty.Text.ToString());

                    // These first writes show the undiscounted figures, and the discount branch
                    // overwrites them when a discount applies.
                    ActualItemTotal = Qty * ItemRate;
                    txtTotalRate1.Text = ItemRate.ToString();
                    txtTotalRate2.Text = ActualItemTotal.ToString();
                    txtTotalRate3.Text = ActualItemTotal.ToString();
                    txtNetAt.Text = ActualItemTotal.ToString();


                    ItemDiscTotal = ActualItemTotal;
                    TotalTaxAmt = ActualItemTotal;

                    if (DisPer > 0)
                    {
                        // The percentage applies to the unit rate, not the line total. The rounded
                        // per-unit amount is what gets subtracted.
                        DiscAmt = (ItemRate * DisPer) / 100;
                        DiscAmt = Math.Round(DiscAmt, 2);
                        if (strRoundOff == "T")
                            DiscAmt = Math.Round(DiscAmt);
                        txtDiscAmt.Text = DiscAmt.ToString();
                        ItemRate = ItemRate - DiscAmt;

                        // txtTotalRate1 gets the discounted rate before it is rounded, but the
                        // line total is built from the rounded rate.
                        txtTotalRate1.Text = ItemRate.ToString();
                        ItemRate = Math.Round(ItemRate, 2);
                        if (strRoundOff == "T")
                            ItemRate = Math.Round(ItemRate);

                        ActualItemTotal = Qty * ItemRate;
                        txtTotalRate2.Text = ActualItemTotal.ToString();
                        ItemDiscTotal = ActualItemTotal;
                        txtTotalRate3.Text = ItemDiscTotal.ToString();
                        txtNetAt.Text = ItemDiscTotal.ToString();
                        TotalTaxAmt = ItemDiscTotal;
                    }
                    else txtDiscAmt.Text = "";

                    if (VatPer > 0)
                    {
                        // VAT is based on ActualItemTotal, which is the discounted total when a
                        // discount applied. ItemDiscTotal then carries the total including VAT
                        // into the additional tax step.
                        VatAmt = (ActualItemTotal * VatPer) / 100;
                        VatAmt = Math.Round(VatAmt, 2);
                        if (strRoundOff == "T")
                            VatAmt = Math.Round(VatAmt);
                        txtVatAmt.Text = VatAmt.ToString();
                        TotalTaxAmt = ActualItemTotal + VatAmt;
                        ItemDiscTotal = TotalTaxAmt;
                        TotalTaxAmt = Math.Round(TotalTaxAmt, 2);
                        if (strRoundOff == "T")
                            TotalTaxAmt = Math.Round(TotalTaxAmt);
                        txtNetAt.Text = txtTotalRate2.Text;
                    }
                    else txtVatAmt.Text = "";

                    if (AddTaxPer > 0)
                    {
                        // Additional tax also uses the pre-VAT total as its base, and is added on
                        // top of the total that already includes VAT.
                        AddTaxAmt = (ActualItemTotal * AddTaxPer) / 100;
                        AddTaxAmt = Math.Round(AddTaxAmt, 2);
                        if (strRoundOff == "T")
                            AddTaxAmt = Math.Round(AddTaxAmt);
                        txtAddTaxAmt.Text = AddTaxAmt.ToString();
                        TotalTaxAmt = ItemDiscTotal + AddTaxAmt;
                        TotalTaxAmt = Math.Round(TotalTaxAmt, 2);
                        if (strRoundOff == "T")
                            TotalTaxAmt = Math.Round(TotalTaxAmt);
                        txtNetAt.Text = txtTotalRate2.Text;
                    }
                    else txtAddTaxAmt.Text = "";
                }
            }
            catch (Exception Ex)
            {
                // The message names the form and the method from MethodBase. It is shown to the
                // user and written to the shared exception log.
                LogMessage = "Err ~ " + this.Name + " ~  "
                + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTransactionAmt();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// When the tax type is VAT, the additional tax rate is chosen from the exact VAT text. For
        /// example, "12.5" and "15" give 2.5 and "4" gives 1, while "12.50" or any other text
        /// clears it. A change to txtAddTaxper fires its own handler, which recalculates before the
        /// call at the end of this method runs.
        /// </summary>
        private void txtVatPer_TextChanged(object sender, EventArgs e)
        {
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
            CalculateTransactionAmt();
        }
        private void txtAddTaxper_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTransactionAmt();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// DataGridView2.ReadOnly covers the whole grid, so it is reset each time a cell is
        /// entered. Example: in a grid of 6 rows, entering row 3, column 11 (not the last column)
        /// makes the grid editable.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = DataGridView2.CurrentCell;
                int NoOfrows = DataGridView2.Rows.Count;
                int columnIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;
                // The first three rows and the last row of the settlement grid are fixed rows.
                // Entering them sets DataGridView2 to read-only.
                if (rowIndex == 0 || rowIndex == 1 || rowIndex == 2 || rowIndex == NoOfrows - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                // Columns 0 through 10 and the last column are read-only in every row.
                if (columnIndex <= 10 || columnIndex == DataGridView2.Columns.Count - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                else
                    DataGridView2.ReadOnly = false; return;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Recalculation runs only while blnGridChanged is true, so values written while the flag
        /// is false do not trigger it. The ref call lets RcptPymtGridCalculate rework the grid.
        /// Afterwards, column 11 of the last row holds the amount copied into txtRecAmt.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);

                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// An empty total is written as 0. Writing into rows 1 and 2 of column 11 fires
        /// DataGridView2_CellValueChanged, which may then recalculate the grid.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double RecAmt = 0;

                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                    RecAmt = Convert.ToDouble(txtTotal.Text.ToString());
                if (DataGridView2.Rows.Count > 1)
                {

                    DataGridView2[11, 1].Value = RecAmt.ToString();
                    DataGridView2[11, 2].Value = RecAmt.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        private void label33_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The checkbox only shows or hides the settlement grid.
        /// </summary>
        private void chkPrintPreview_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkPrintPreview.Checked)
                {
                    
                    DataGridView2.Visible = true;
                }
                else {
                    DataGridView2.Visible = false;
                   
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int NoOfrows = dataGridView1.Rows.Count;
                int columnIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;
                // For a cell in the last row, in column 34, or in a row whose column 10 is not
                // "I", a key filter is attached for column 3 or 34. A null in column 10 throws
                // here. The editing control can be reused, so filters from an earlier edit are
                // removed first.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // Because || short-circuits, column 10 is read only for cells that are neither in
                // column 34 nor in the last row. Column 34 always gets the digit filter. Column 3
                // gets AllowAll only when the condition holds, and every other column is left with
                // no filter.
                if (columnIndex == 34 || rowIndex == NoOfrows - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    if (columnIndex == 3)
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    else if (columnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only the digit keys (codes 48 to 57) and backspace (code 8) pass through, and every
        /// other key press is suppressed.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }

        }
        /// <summary>
        /// Each change to the main date overwrites the challan date and the LR date, including any
        /// values chosen there by hand.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            dtpChallanDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;

        }
        /// <summary>
        /// Clears the globally shared selection IDs so that other forms do not pick up this form's
        /// choices. A fresh instance replaces the shared form reference so the next open starts
        /// from a new form.
        /// </summary>
        private void frmPurchaseReturnPharmaNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseReturnNew = new frmPurchaseReturnPharmaNew();
        }
        /// <summary>
        /// Disposes the components container only on an explicit dispose, then hands off to the
        /// base Form.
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
