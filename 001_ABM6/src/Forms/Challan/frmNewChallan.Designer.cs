using System;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
namespace ABM_6.Forms.Challan
{
    partial class frmNewChallan
    {
        private void frmNewChallan_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        private void frmNewChallan_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZChallansalesNew = new frmNewChallan();
        }
        private void frmNewChallan_Deactivate(object sender, EventArgs e)
        {

        }
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int ColumIndex = cell.ColumnIndex;
                int RowIndex = cell.RowIndex;

                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                if (ColumIndex == (int)ChallanGrid.enumFlatInvNo || RowIndex == (rows - 1) || dataGridView1[(int)ChallanGrid.enumStatus, RowIndex].Value.ToString() != "I")
                {
                    if (ColumIndex == (int)ChallanGrid.enumQty)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColumIndex == (int)ChallanGrid.enumFlatInvNo)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void alstItem_Load_1(object sender, EventArgs e)
        {

        }
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {

            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
            else
                e.Handled = false;
        }
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {

            dtpLrDate.Value = dtpDate.Value;
            dtpOrderdate.Value = dtpDate.Value;

        }
        private void alstAgent_SelIndexChanged()
        {
            Program.oGlobal.SelectedAgentId = alstAgent.SelId;
        }
    }
}
