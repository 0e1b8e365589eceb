namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALRALINNew
    {
        /// <summary>
        /// Grid column indexes of the "SalesGInvoiceNew" layout that the line-to-controls code
        /// names: the same columns SetAddItem / SetAddItemEdit write by number from the same
        /// controls (Sr 0, group 2/3, item 4/5, category 6, godown 7, roll no 8, type "I" 10,
        /// box 11, unit text 14, meter qty 29, rate 34, amount 35, HSN text/id 36/37, discount as
        /// typed 40, CGST / SGST / IGST per 46 / 48 / 50).
        /// </summary>
        private enum EGSingleGstFormNew
        {
            grdsrno = 0,
            grdIndex = 0,
            grdHIddenGrpId = 2,
            grdgrpname = 3,
            grdHIddenId = 4,
            grdHiddenItemName = 5,
            grdCategory = 6,
            grdGodown = 7,
            grdRollNo = 8,
            grdHIddenItemOrText = 10,
            grdBox = 11,
            grdUnit = 14,
            grdMeterQty = 29,
            grdRate = 34,
            grdValue = 35,
            grdHsn = 36,
            grdHsnId = 37,
            grdDiscount = 40,
            grdCgst = 46,
            grdSgst = 48,
            grdIGST = 50
        }
    }
}
