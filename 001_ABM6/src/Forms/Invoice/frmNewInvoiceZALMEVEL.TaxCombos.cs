/*
 * Handlers that link the invoice form's tax combo boxes to its grid and reset shared state when
 * the form closes. Changing the invoice type reloads the sales combo from the tax-type and
 * invoice-type values. Choosing the first tax reloads the second tax combo and writes the first
 * tax into a grid row counted back from the end; the second tax is written one row lower. Each
 * handler catches its own errors, then shows and logs them.
 */
using System;
using ABM6_Invoice;
using System.Windows.Forms;
using ABM6_Account;
using System.Reflection;
using Weldano;
namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceZALMEVEL: Form
    {




        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            
                try
                {

                    int ActionId = 0;
                    int intInvoiceTypeId = 0;

                    // Both selections are parsed as int. An empty selection or a non-numeric value
                    // therefore throws, and the catch reports it.
                    ActionId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                    intInvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());

                    fill_comboSales(ActionId, intInvoiceTypeId);

                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            
        }

        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int ActionId = 0;
                string BalanceSheetFlag = "O";

                ActionId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());

                Fill_CmbTax2(ActionId, BalanceSheetFlag);

                if (cmbTax1.Text != null)
                {
                    // The tax rows sit at fixed offsets from the end of the grid. With 20 rows,
                    // tax 1 goes to row 6 and tax 2 (Count − 13) to row 7. Column 3 gets the
                    // item's Text and column 34 its Value2. With fewer than 14 rows the index is
                    // negative, and the catch reports the error.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if (cmbTax2.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name.ToString() + "()  :   "
                + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmNewInvoiceZALMEVEL_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the global selection ids and stores a new form in Program.frmZInvoiceNew.
            // Later use of that reference then gets a fresh form instead of this closed one.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmNewInvoiceZALMEVEL();
        }
    }
}
