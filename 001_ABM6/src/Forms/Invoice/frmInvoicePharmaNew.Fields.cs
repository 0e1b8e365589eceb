namespace ABM_6.Forms.Invoice
{
    // Members of the pharma sales invoice that no piece declares.
    public partial class frmInvoicePharmaNew
    {
        // Grid columns its footer fill names: the charge description and the amount, at the
        // places its twins frmSalesReturnPharmaNew / frmPurchasePharmaNew write them (3 and 40).
        private enum Cols
        {
            Narrat = 3,
            NetAmt = 40
        }
    }
}
