namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceGARRERELNew
    {
        /// <summary>
        /// The columns of the item grid (AMI.ini layout "SalesInvoiceNew") that SetAddItemNew fills,
        /// by their index: the same cells the rest of the screen reads by number.
        /// </summary>
        private enum InvoiceColumns
        {
            SRNO = 0,
            IMID = 1,
            GROUPID = 2,
            GROUP = 3,
            ITEMID = 4,
            ITEMNAME = 5,
            DESIGN = 7,
            ROWSTATUS = 10,
            REMARKS = 21,
            TRANSBALENO = 23,
            RWEIGHT = 26,
            PCSQTY = 28,
            CUTQTY = 29,
            PCSORMTR = 31,
            QTY = 33,
            RATE = 34,
            BILLAMT = 35
        }
    }
}
