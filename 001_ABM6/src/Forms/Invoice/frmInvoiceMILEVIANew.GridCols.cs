namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMILEVIANew
    {
        /// <summary>
        /// The columns of the item grid (AMI.ini layout "SalesInvoiceNew") that the grid handlers
        /// read by name: the same cells the rest of the screen reads by number. The layout has no
        /// per-piece discount column, so DiscPerPc matches none.
        /// </summary>
        private enum Invoice_Enum
        {
            DiscPerPc = -1,
            ContentType = 10,
            Remarks = 21,
            P = 28,
            Rate = 34,
            Amount = 35
        }
    }
}
