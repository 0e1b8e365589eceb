namespace ABM_6.Forms.Invoice
{
    /// <summary>The fields the pieces of frmInvoiceAgencyMList read and no piece declares.</summary>
    public partial class frmInvoiceAgencyMList
    {
        string LogMessage;
        public long GvId;
        public string strSDate, strEDate;
        string[] ReportNameInvoice = new string[0];
        string[] itemType = new string[0];
    }
}
