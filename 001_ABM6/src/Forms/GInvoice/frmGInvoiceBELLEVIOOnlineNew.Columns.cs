namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOOnlineNew
    {
        // The line columns its Fill_Controls_From_GridView reads back by name: each at the column
        // where SetAddItemNew writes the same box (the cess type box at 17), the totals where
        // Fill_DirectData_FromOrder reads them (pieces 28, net amount 55).
        enum EInvoice
        {
            BarCode = 3, Itemid = 4, ItemName = 5, Godown = 7, Packing = 8, MRP = 9, Grid_Flag = 10,
            HSNCode = 11, HSNCodeId = 12, NetRate = 13, CartonNo = 14, Carton_Qty = 15, IsCarton = 16,
            Grid_CessAmt = 17, Color = 23, Offer = 24, Pcs = 28, FreeQty = 32, Grid_Rate = 34,
            Discper = 40, CGSTPer = 46, SGSTPer = 48, IGSTPer = 50, Grid_NetAmt = 55
        }
    }
}
