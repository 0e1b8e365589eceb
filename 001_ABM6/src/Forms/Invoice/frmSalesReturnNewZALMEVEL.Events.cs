using System;
using System.Windows.Forms;

// The opening of the screen, the choice of a sales account and the recalculation of its
// bill-adjustment grid, which no piece of frmSalesReturnNewZALMEVEL holds (its pieces call
// DataGridView2_CellValueChanged and keep AddColumns, Set_DataGridView, Clear_Controls and
// Fill_CmbTax1 for them), written as in frmSalesReturnNewVALRALIN and frmSalesReturnVatNew, the
// sales returns of the same family and grid layouts.
namespace ABM_6.Forms.Invoice
{
    partial class frmSalesReturnNewZALMEVEL
    {
        private void frmSalesReturnNewZALMEVEL_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                CancelButton = btnCancel;
                // The screen is cleared and laid out at its first activation (the list shows an
                // entry for edit before Fill_ControlsWithData fills it); later activations keep
                // what was entered.
                if (dataGridView1.Columns.Count == 0)
                {
                    // The grids first: choosing the tax accounts while the combos fill writes their
                    // rows of the item grid.
                    AddColumns();
                    Set_DataGridView();
                    Clear_Controls();
                    // Clear_Controls lowers the flag while it clears; the entry now recalculates.
                    blnGridChanged = true;
                    Fill_PrintPreview_CheckBox();
                    txtSuffix.Text = "SR";
                    if (SaveFlag == "New")
                        alstCustomer.Focus();
                    else
                        txtLrNo.Focus();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The sales account's item carries its tax type (Value2) and tax rate (Value3),
                // which choose the first tax accounts offered.
                int TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                double TaxPer = ((Weldano.AmisysItem)cmbSales.SelectedItem).Value3;
                string VatType;
                if (cmbtaxtype.Text == "VAT")
                {
                    VatType = "O";
                }
                else
                {
                    VatType = "-";
                }
                Fill_CmbTax1(TaxTypeId, TaxPer, VatType);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is true; bulk writes lower it.
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    // The last row carries the total set against bills, mirrored into txtRecAmt.
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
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
