namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMATNew
    {
        // The rest of the entry's state, as its twin entries (frmInvoiceGARRERELNew, DRARALIONew)
        // declare it: the message of the last error, the grid row being edited (-1 none) with its
        // item group, and the bill the list opens for an edit.
        private string LogMessage;
        public int IntRow = 0;
        public long GvId = 0;
        public int GrpId = 0;
    }
}
