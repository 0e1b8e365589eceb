/*
 * Event handlers for a sales return form: disposal, a grid click that ticks or clears a line and
 * fills in its return quantity, a digits-only filter on the invoice number, date syncing, and
 * cleanup on close. The grid handler reads invoice and return totals from fixed rows 1 and 2 and
 * the last row of DataGridView2, then writes each clicked row's column 1 checkbox and column 11
 * quantity. On close, the global selections are reset and a new form instance is stored for the
 * next open.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    partial class frmSalesReturnNew
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string BitStatus="F";

                // Only rows after the first three and before the last react; rows 1, 2 and the
                // last row supply the totals read below.
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double InvQty = 0;
                        double SRQty = 0;
                        double ItemInvQty = 0;
                        double NewSrQty = 0; 

                        // Null or blank cells leave a total at 0; text that is not a number makes
                        // double.Parse throw, and the catch below handles it.
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            InvQty = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            SRQty = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            ItemInvQty = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            NewSrQty = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // When the last row's quantity exceeds the invoice quantity, the row is
                        // reset with blnGridChanged off during the writes, then turned back on
                        // before CellValueChanged is called directly to recalculate.
                        if (NewSrQty > InvQty)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        // The checkbox cell may hold "0"/"1" or boolean text; an unticked row
                        // becomes ticked, but only while SRQty is nonzero, otherwise the click
                        // changes nothing.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (SRQty == 0) 
                                return;
                            DataGridView2[1, e.RowIndex].Value = true;
                            BitStatus = "T";
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && !System.Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                        {
                            if (SRQty == 0) 
                                return;
                            DataGridView2[1, e.RowIndex].Value = true;
                            BitStatus = "T";
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                        {
                            DataGridView2[1, e.RowIndex].Value = false;
                            BitStatus = "F";
                        }
                        else if (System.Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                        {
                            DataGridView2[1, e.RowIndex].Value = false;
                            BitStatus = "F";
                        }
                        // A ticked row gets the smaller of SRQty and its own invoice quantity,
                        // e.g. SRQty 5 and ItemInvQty 3 gives "3", SRQty 2 gives "2"; a cleared
                        // row gets the number 0, not a string.
                        if (BitStatus == "T")
                        {
                            if (SRQty >= ItemInvQty) 
                                DataGridView2[11, e.RowIndex].Value = ItemInvQty.ToString();
                            else 
                                DataGridView2[11, e.RowIndex].Value = SRQty.ToString();
                        }
                        else 
                            DataGridView2[11, e.RowIndex].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message holds the form and method names and is both shown to the user and
                // written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets only the digits 0-9 and backspace (character code 8) through.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                e.Handled = true;
            else
                e.Handled = false;
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // The challan and LR dates always follow the main date.
            dtpChallanDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
        }

        private void frmSalesReturnNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The closed form is swapped for a new instance so that the next use of
            // Program.frmZSalesReturnNew starts empty.
            Program.frmZSalesReturnNew = new frmSalesReturnNew();

        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
            // The INI key defaults to "F"; only "T" moves focus to txtPcs when the item list is
            // left.
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnNew", "ItemLeave", "F") == "T")
            {
                txtPcs.Focus();
            }
        }


    }
}
