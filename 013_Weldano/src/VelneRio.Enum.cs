namespace Weldano.VelneRio
{
    /// <summary>
    /// Column positions of the GST purchase grids (the layout AmiGridView.SetGridViewInvoice_GST
    /// lays out): column 0 holds the row's sequence number and column 10 its data flag ("I" for an
    /// item row), as frmPurchaseOrderGSTNew reads them by number elsewhere.
    /// </summary>
    public static class Enum
    {
        public enum PurchaseGrid_GST
        {
            SeqNo = 0,
            DataFlg = 10
        }
    }
}
