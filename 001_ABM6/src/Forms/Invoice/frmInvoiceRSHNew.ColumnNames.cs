namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceRSHNew
    {
        /// <summary>
        /// The columns of the item grid (AMI.ini layout "SalesInvoiceNew") that the charge and
        /// total rows under the items use: the charge's name and its amount, at the indexes the
        /// twin entries (frmInvoiceGARRERELNew, DRARALIONew) write them by number.
        /// </summary>
        private enum clmnName
        {
            Name = 3,
            Amount = 35
        }
    }
}
