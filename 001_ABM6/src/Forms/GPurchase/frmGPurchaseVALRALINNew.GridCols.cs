namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALRALINNew
    {
        /// <summary>
        /// Grid column indexes of the "PurchaseGInvoiceNew" layout that the line-to-controls code
        /// names: the same columns SetAddItem / SetAddItemEdit write by number from the same
        /// controls (Sr 0, group 2/3, item 4/5, category 6, godown 7, roll no 8, type "I" 10,
        /// box 11, unit text 14, rate 34, HSN text/id 36/37, discount as typed 40, disc amt 42,
        /// taxable 45, GST per/amt 46-51, total GST 52, net 55).
        /// </summary>
        private enum GridCol
        {
            GridSrNo = 0,
            GroupNo = 2,
            Group1 = 3,
            ItemId = 4,
            ItemName = 5,
            Category3 = 6,
            Godwon = 7,
            RollNo = 8,
            Flag = 10,
            Box = 11,
            AltUnit = 14,
            Rate = 34,
            TaskGrp = 36,
            TaskNo = 37,
            DiscPer = 40,
            DiscAmt = 42,
            TaxbleValue = 45,
            CGSTPer = 46,
            CGSTAmt = 47,
            SGSTPer = 48,
            SGSTAmt = 49,
            IGSTPer = 50,
            IGSTAmt = 51,
            TaxAmt = 52,
            Amount = 55
        }
    }
}
