namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALVIVELNew
    {
        /// <summary>
        /// Grid column indexes of the "PurchaseGInvoiceNew" layout that the cell-enter and
        /// editing-control handlers name. Id is the row-kind column ("I" for item lines, 10, as
        /// the handlers compare it); InvNo is the one cell of the charge / tax rows that is typed
        /// into, the percentage that SetChargesPerc reads and ReversSetChargesPerc writes (34, as
        /// in the twin frmGPurchaseZENVATECNew, which takes digits there too); MtrsPcs is the
        /// P/M column the Add code writes (31), which takes letters. The others are the item
        /// columns of the same names (rate 34, amount 35, disc amt 42, total GST 52, net 55).
        /// </summary>
        private enum ChallanHeaderGrid
        {
            Id = 10,
            MtrsPcs = 31,
            InvNo = 34,
            TRate = 34,
            PValue = 35,
            DiscAmt = 42,
            TotalGst = 52,
            NetAmt = 55
        }
    }
}
