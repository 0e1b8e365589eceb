namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewForLornelio
    {
        /// <summary>
        /// Grid columns the challan fill names, at the places of its layout SalesInvoiceNewLornelio where
        /// its purchase twin frmPurchaseInvoiceNewForLornelio writes the same values by number.
        /// </summary>
        enum Columns
        {
            Sn = 0,
            SalesTaxGrpNo = 1,
            SrNo = 2,
            GroupName = 3,
            ItemId = 4,
            ItemName = 5,
            FpausSlNo = 6,
            InvtransId = 8,
            TransFlag = 10,
            OrdQty = 16,
            OrdMtrs = 17,
            Qty = 18,
            Rate = 19,
            Amount = 20,
            ExtraStatus2 = 28,
            ExtraStatus1 = 29,
            Flag = 30,
            CalculatedField = 31,
            Extra1 = 34,
            Evalue = 35,
            ckbCmpl = 36
        }
    }
}
