namespace ABM_6.Forms.Invoice
{
    partial class frmSalesReturnNewVALRALIN
    {
        private void frmSalesReturnNewVALRALIN_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesReturnNew = new frmSalesReturnNewVALRALIN();
        }
    }
}
