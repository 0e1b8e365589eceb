namespace ABM_6.Forms.InvoiceP
{
    /// <summary>
    /// Column positions in the purchase bill grid of frmPurchase (the layout of AMI.ini's
    /// [PurchaseInvoiceNew]) that the screen reads by name; its other code reads the same
    /// columns by number: pieces in 28, amount in 35, the row flag ("I" for an item row) in 10
    /// and the item remarks in 21.
    /// </summary>
    public enum Purchase_Grid
    {
        itemType = 10,
        Remarks = 21,
        Qnt = 28,
        Amt = 35
    }
}
