namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressTMTNew
    {
        /// <summary>
        /// Grid column indexes of the "PurchaseGInvoiceNew" layout that the line-to-controls code
        /// names: the same columns AddItem writes by number from the same controls (type "I" 10,
        /// group 2/3, item 4/5, design 7, unit 8, HSN 11/12, remarks 21, bale 23, godown 24, pcs 28,
        /// mtrs 29, P/K/M 31, rate 34, discount as typed 40, disc amt 42, taxable 45, GST 46-51,
        /// total GST 52, net 55).
        /// </summary>
        private enum clmGridVal
        {
            GroupId = 2,
            GroupText = 3,
            ItemId = 4,
            ItemName = 5,
            ItemDesign = 7,
            Unit = 8,
            IdentiyType = 10,
            HSNCode = 11,
            HSNCodeId = 12,
            Remarks = 21,
            BaleNo = 23,
            GoDown = 24,
            Pcs = 28,
            Mtrs = 29,
            MtrsorPcsFlag = 31,
            Rate = 34,
            DiscPer = 40,
            DiscAmt = 42,
            TaxableAmt = 45,
            GSTCGSTRate = 46,
            GSTCGSTAmount = 47,
            GSTSGSTRate = 48,
            GSTSGSTAmount = 49,
            GSTIGSTRate = 50,
            GSTIGSTAmount = 51,
            TotalGST = 52,
            NetAmt = 55
        }
    }
}
