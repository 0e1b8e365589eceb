namespace ABM_6.Forms.Invoice
{
    // Fields of the pharma sales return that no piece declares, as its twin
    // frmPurchaseReturnPharmaNew declares them.
    public partial class frmSalesReturnPharmaNew
    {
        private string LogMessage;
        public int IntRow = 0;
        public long GvId = 0L;
        public long ItemId = 0L;
        public int GrpId = 0;
        public int DesginId = 0;
        public string Originaldup = "";
    }
}
