namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMDSList
    {
        // The fields the list's pieces share and none declares, as its twin lists
        // frmInvoiceGARRERELList and frmInvoiceMATList declare them.
        public long GvId;
        public int intRow;
        public string Originaldup;
        public string[] itemType = new string[] { "Fabric", "Grey", "Yarn", "Trim" };
        public string[] ReportNameInvoice = new string[] { "ReportName", "pdf_subpath", "Extns" };
        private string LogMessage;
        public string strSDate = "";
        public string strEDate = "";
    }
}
