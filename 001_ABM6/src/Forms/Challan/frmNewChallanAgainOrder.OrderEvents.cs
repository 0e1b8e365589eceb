/*
 * Event handlers for a challan-against-order form. Enter in the customer list moves focus onward,
 * and the order button opens a pending-order dialog filtered by the chosen customer and copies the
 * picked order back. The grid and the invoice-number box filter keystrokes. The main date is
 * pushed into two other date pickers, and closing the form clears the shared selection ids in
 * Program.oGlobal and stores a fresh instance of the form.
 */
using System;
using System.Windows.Forms;
using Weldano;
using MySql.Data.MySqlClient;
using System.Media;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanAgainOrder : Form
    {
        private void alstCustomer_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key code 13 is Enter; sending a Tab turns it into focus moving to the next
                // control.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                // The same error text is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txtSuffix_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnOrderNo_Click(object sender, EventArgs e)
        {
            try
            {
                frmpendingOrder frm = new frmpendingOrder();
                // Passing the customer's SelId lets the dialog list only that customer's pending
                // orders.
                frm.CustId = alstCustomer.SelId;
                frm.ShowDialog();
                txtOrderNo.Text = "";
                // These are read after the modal dialog returns and before Dispose, while the
                // dialog object is still usable.
                this.SelectedOrderId = frm.SelectedOrderId;
                this.SelectedOrderNo = frm.SelectedOrderNo;
                this.txtOrderNo.Text = this.SelectedOrderNo.ToString();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label22_Click(object sender, EventArgs e)
        {

        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell dgvCell = this.dataGridView1.CurrentCell;

                int NoOfrows = dataGridView1.Rows.Count;

                int ColIndex = dgvCell.ColumnIndex;

                int RowIndex = dgvCell.RowIndex;

                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // Digit filtering applies in column 34, in the last row, or where column 10 is not
                // "I". For example, in row 2 of 5 with "I" in column 10 and ColIndex 3, the test
                // is false, so neither handler is attached and typing is not filtered by these
                // handlers.
                if (ColIndex == 34 || RowIndex == (NoOfrows - 1) || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    if (ColIndex == 3)
                    {
                        // Editing controls are reused between cells, so earlier handlers are
                        // removed above before one is added to the same control.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (ColIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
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

        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtPendingQty_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtRCVDQty_TextChanged(object sender, EventArgs e)
        {

        }

        private void label26_Click(object sender, EventArgs e)
        {

        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Codes 48 to 57 are the digits '0' to '9' and 8 is Backspace; setting Handled to true
            // drops any other key.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
            // Any change to the main date overwrites the LR date and the order date.
            dtpLrDate.Value = dtpDate.Value;
            dtpOrderdate.Value = dtpDate.Value;
        }

        private void frmNewChallanAgainOrder_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Zeroing these shared ids keeps a later form from picking up this form's selections.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // Later code that uses Program.frmZChallansalesNew gets a new form, not the closed
            // one.
            Program.frmZChallansalesNew = new frmNewChallanAgainOrder();
        }

        private void alstAgent_SelIndexChanged()
        {
            // The agent choice is mirrored into the shared global state each time the selection
            // changes.
            Program.oGlobal.SelectedAgentId = alstAgent.SelId;
        }
    }
}
