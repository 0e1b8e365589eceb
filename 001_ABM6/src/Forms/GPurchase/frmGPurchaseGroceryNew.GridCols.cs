namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseGroceryNew
    {
        /// <summary>
        /// Grid column indexes of the "PurchaseGInvoiceNew" layout that Calculate, the totals and
        /// the line numbering name: the same columns the Add code writes by number from the same
        /// controls (Sr 0, type "I" 10, tax-inclusive rate txtRateNetAmt 26, pcs 28, base rate
        /// txtRate 34, taxable 45, GST per/amt 46-51, net 55).
        /// </summary>
        private static class Col_F
        {
            public const int SrNo = 0;
            public const int ProcessType = 10;
            public const int Rate = 26;
            public const int Qty = 28;
            public const int BasicRate = 34;
            public const int TaxableAmt = 45;
            public const int CGSTPer = 46;
            public const int CTaxAmt = 47;
            public const int SGSTPer = 48;
            public const int STaxAmt = 49;
            public const int IGSTPer = 50;
            public const int Total = 55;
        }
    }
}
