namespace ABM6_Challan.Days
{
    /// <summary>
    /// Column positions of the GST purchase grid (the layout AmiGridView.SetGridViewInvoice_GST
    /// builds and AmiGridView.PurchaseGridCalculate_GST reads): the grid screens index their cells
    /// by these names. Qty is the pieces column, Amount the quantity-times-rate column, NetRate the
    /// rate column, TotalAmt the net amount.
    /// </summary>
    public enum TRGST
    {
        SequenceNo = 0,
        NodeStatus = 10,
        Qty = 28,
        NetRate = 34,
        Amount = 35,
        CgstPerc = 46,
        CgstAmt = 47,
        SgstPerc = 48,
        SgstAmt = 49,
        IgstPerc = 50,
        IgstAmt = 51,
        GSTAmt = 52,
        TotalAmt = 55
    }
}
