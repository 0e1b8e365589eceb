namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewVALRALIN
    {
        /// <summary>
        /// Column positions of the PurchaseInvoiceNew grid this screen writes by name: the columns
        /// at which its own Set_DataObject / Fillgv read the same values and at which its twin
        /// frmGPRMGMNew (same case-number entry) writes them.
        /// </summary>
        static class GC
        {
            public const int SrNo = 0, AccountId = 1, GrpId = 2, GrpName = 3, ItemId = 4, ItemName = 5,
                Desc14 = 6, Desc15 = 7, Narration = 8, ItemName2 = 9, Status = 10, Desc20 = 11, Desc21 = 12,
                Priority = 20, PendingQty = 21, ClearFlag = 22, Quantity = 28, Mtrs = 29, Desc19 = 31,
                StockQty = 32, InvoiceQty = 33, Rate = 34, Total = 35;
        }
    }
}
