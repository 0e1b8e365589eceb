// The columns of the sales return grid (the "SalesReturnNew" layout of AMI.ini, the same 37 columns
// as the other sales return screens that read them by number, e.g. frmSalesReturnBELSAREXNew) that
// this screen reads by name.
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressSRNew
    {
        private enum OutGridInvoice
        {
            ITEM = 1,
            ITEMGROUPID = 2,
            ITEMGROUP = 3,
            ITEMID = 4,
            ITEMNAME = 5,
            ITEMDESC = 7,
            ATTRIBUTE = 10,
            IRemarks = 21,
            TBNO = 23,
            CHALLANNO = 24,
            LOT = 26,
            PCS = 28,
            QTY = 29,
            CALTYPE = 31,
            RATESIGN = 34,
            LINETOTAL = 35
        }
    }
}
