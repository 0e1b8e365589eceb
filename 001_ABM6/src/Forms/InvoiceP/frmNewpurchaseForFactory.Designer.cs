namespace ABM_6.Forms.InvoiceP
{
    using System;
    using System.Data.Odbc;
    using System.Windows.Forms;
    using Weldano;
    partial class frmNewpurchaseForFactory
    {
        /// <summary>
        /// This function was created for manage handling all txtInvNo_KeyPress events
        /// </summary>
        /// <param name="sender">object to trigger event</param>
        /// <param name="e">Keypress events</param>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != (char)8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This function was created for manage dataGridView1 EditingControlShowing
        /// </summary>
        /// <param name="sender">object to trigger event</param>
        /// <param name="e">DataGridViewEditingControlShowingEventArgs</param>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCurrentCell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColumnIndex = oCurrentCell.ColumnIndex;
                int RowIndex = oCurrentCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                if (ColumnIndex == 34 || RowIndex == RowCount - 1 || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    if (ColumnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColumnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This function was created for manage handling dtpDate ValueChanged event
        /// </summary>
        /// <param name="sender">object to trigger event</param>
        /// <param name="e">EventArgs</param>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            dtpOrderDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
        }

        /// <summary>
        /// This function was created for manage handling frmNewpurchaseForFactory FormClosed event
        /// </summary>
        /// <param name="sender">object to trigger event</param>
        /// <param name="e">FormClosedEventArgs</param>
        private void frmNewpurchaseForFactory_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseNew = new frmNewpurchaseForFactory();
        }
    }
}
