namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// Columns of the sales invoice entry grid (the "SalesInvoiceNew" layout) that the invoice
    /// entries read and write by position: the item sequence number, the description of a
    /// charges/tax row, the row flag ("I" for an item row), the pieces total read back into the
    /// total box, and the amount.
    /// </summary>
    public enum GridViewControlInvoice
    {
        ItemSequenceNo = 0,
        Field1 = 3,
        GridFlag = 10,
        ProfitPerc = 28,
        Amount = 35
    }
}
