// Column positions of the "SalesReturnNew" grid that this screen reads by name (no piece declares
// them): the same columns frmSalesReturnNew, the sales return of the same family and layout, reads
// by number (group 1, group name / charge caption 3, design 7, type 10, remarks 21, transport bale
// 23, cut 26, pcs 28, mtrs 29, rate / charge percentage 34, amount 35).
namespace ABM_6.Forms.Invoice
{
    partial class frmSalesReturnNewZALMEVEL
    {
        private static class Position
        {
            public const int ItemGroup = 1;
            public const int ItemDesc = 3;
            public const int Design = 7;
            public const int QtyType = 10;
            public const int ItemRemarks = 21;
            public const int TransBaleNo = 23;
            public const int Filter = 26;
            public const int Pcs = 28;
            public const int TotMts = 29;
            public const int PercData = 34;
            public const int Amount = 35;
        }
    }
}
