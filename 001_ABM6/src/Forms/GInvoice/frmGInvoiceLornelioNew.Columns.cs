namespace ABM_6.Forms.GInvoice
{
    // Grid columns and summary rows of the Lornelio GST bill, which no piece declares. The line
    // columns are those its own direct fill (Fill_DirectData_FromChallan) and Set_DataObject write
    // and read by number for the same fields; the summary columns and rows those its
    // FillSetChargesAndTotal / ReversSetChargesPerc write by number, and the totals those the GST
    // entry frmGInvoiceNew reads for the same fields, on the layout SalesGInvoiceNew.
    public partial class frmGInvoiceLornelioNew
    {
        private enum eColumnsSalesGInvoiceNewLornelio
        {
            Sno = 0, BillItemCheck = 0, CustomerId = 1, GroupNo = 2, GroupName = 3, ItemId = 4, ItemName = 5,
            SrNo = 6, Flag = 10, HSNCode = 11, HSNID = 12, ReasonForClose = 15, Remark1 = 16, Pcs = 17, Mtrs = 18,
            MRP = 19, InvQty = 20, PendingQty = 28, OrderNo = 29, OrderFlag = 30, GPFlag = 31, Rate = 34,
            Amount = 35, Unit = 40, DiscPer = 41, DisAmt = 42, TaxValue = 45, CGSTP = 46, CGST = 47, SGSTP = 48,
            SGST = 49, IGSTP = 50, IGST = 51, Total = 52, Net = 55, IsManualClose = 56
        }

        private enum Cols
        {
            RndFlag = 0, Description = 3, Qty = 28, Weight = 29, TaxGlId = 31, Spec1 = 34, Amount = 35,
            DiscountAmount = 42, TaxableAmount = 45, CGST = 47, SGST = 49, IGST = 51, GST = 52, NetAmount = 55
        }

        // Counted back from the grid's row count.
        private enum Rows
        {
            Totals = 33, Chrg01 = 32, Chrg02 = 31, Chrg03 = 30, Chrg04 = 29, Chrg05 = 28, Totals_01 = 27,
            Tax01 = 26, Tax02 = 25, Tax03 = 24, Tax04 = 23, Tax05 = 22, Totals_02 = 21,
            Chrg06 = 20, Chrg07 = 19, Chrg08 = 18, Chrg09 = 17, Chrg10 = 16, Totals_03 = 15,
            Tax06 = 14, Tax07 = 13, Tax08 = 12, Tax09 = 11, Tax10 = 10, Totals_04 = 9,
            Chrg11 = 8, Chrg12 = 7, Chrg13 = 6, Chrg14 = 5, Chrg15 = 4, Totals_05 = 3, RndOff = 2, BillAmt = 1
        }
    }
}
