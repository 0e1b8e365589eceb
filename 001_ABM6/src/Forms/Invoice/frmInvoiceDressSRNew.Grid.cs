/*
 * Handles input on an invoice form. Clicking the checkbox column of DataGridView2 ticks or clears
 * a row and fills that row's quantity in column 11. The invoice number box accepts only digits,
 * and the main date drives the challan and LR dates. Closing the form clears shared selections.
 * The grid handler reads its limits from fixed cells: rows 1 and 2 of column 11, the last row of
 * column 11 as a total, and column 20 of the clicked row. Errors in the click handler are shown
 * and written to the exception log.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressSRNew : Form
    {
        /// <summary>
        /// Toggles the tick in column 1 of a data row and sets that row's column 11 quantity to
        /// match.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string porRow = "F";
                // Only rows after index 2 and before the last row are handled, since rows 1, 2 and
                // the last row hold the figures read below.
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1 )
                    {
                        blnGridChanged = true;

                        double       qty=0;
                        double     bqty=0;
                        double     maxqty = 0;
                        double totalqty = 0;
                        // Empty or null cells count as zero; non-numeric text makes double.Parse
                        // throw, which ends in the catch block.
                        if(DataGridView2[11,1].Value!=null && DataGridView2[11, 1].Value.ToString()!="")
                        {
                            qty= double.Parse(DataGridView2[11, 1].Value.ToString());
                        }

                        
                        if (DataGridView2[11,2].Value!=null && DataGridView2[11, 2].Value.ToString()!="")
                        {
                            bqty= double.Parse(DataGridView2[11, 2].Value.ToString());
                        }

                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            maxqty = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }

                        // The last row's column 11 is read as the total already allocated.
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            totalqty = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // When that total exceeds the row 1 quantity, the row is unticked and
                        // zeroed instead of toggled. The flag is cleared while the two cells are
                        // reset, and DataGridView2_CellValueChanged is then called directly before
                        // leaving.
                        if (totalqty > qty)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender,e);
                            return;
                        }
                        // Column 1 may hold "0"/"1" text or a boolean, so both forms are tested. A
                        // null cell throws here and goes to the catch block.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // With zero in row 2 of column 11, an unticked row cannot be ticked,
                            // so the click does nothing.
                            if (bqty == 0) { return; }
                            DataGridView2[1, e.RowIndex].Value = true;
                            porRow = "T";
                        }
                        else if (!Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                        {
                            if(bqty==0){return;}
                            DataGridView2[1, e.RowIndex].Value = true;
                            porRow = "T";
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                porRow = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                porRow = "F";
                            }
                        }
                        if (porRow == "T")
                        {
                            // A ticked row gets the smaller of the two figures. For example, bqty
                            // 5 with maxqty 3 gives 3, and bqty 2 with maxqty 3 gives 2. An
                            // unticked row gets 0.
                            if (bqty >= maxqty)
                            {
                                DataGridView2[11, e.RowIndex].Value = maxqty.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = bqty.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message names the form and method, then is both shown and passed to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts only digit keys (character codes 48 to 57) and Backspace (8); every other
            // key is swallowed.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && !(e.KeyChar == 8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // The challan and LR dates follow the main date each time it changes, overwriting any
            // earlier choice.
            dtpChallanDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
        }

        private void frmInvoiceDressSRNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the shared selection ids so the next form does not pick up this one's
            // choices.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A fresh instance replaces the closed one, so the next open starts from a new form.
            Program.frmZSalesReturnNew = new frmInvoiceDressSRNew();
        }

    }
}
