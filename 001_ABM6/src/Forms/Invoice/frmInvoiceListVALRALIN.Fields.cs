namespace ABM_6.Forms.Invoice
{
    /// <summary>The fields the pieces of frmInvoiceListVALRALIN read and no piece declares.</summary>
    public partial class frmInvoiceListVALRALIN
    {
        public long GvId;
        public string strSDate, strEDate;
    }
}
