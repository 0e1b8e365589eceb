namespace ABM_6.Forms.Invoice
{
    /// <summary>The fields the pieces of frmInvoiceAgencyList1 read and no piece declares.</summary>
    public partial class frmInvoiceAgencyList1
    {
        string LogMessage;
        public long GvId;
        public int intRow = -1;
        public string strSDate, strEDate;
        string[] ReportNameInvoice = new string[0];
        string[] itemType = new string[0];
    }
}
