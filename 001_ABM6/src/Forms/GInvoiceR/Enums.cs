// Names that frmGSRPharmaList1 compares grid and print-kind strings with and that nobody declared:
// the origin of a listed row and the kinds of print the list makes.
namespace ABM_6.Forms.GInvoiceR
{
    public static class Enums
    {
        public enum Origin { reference }

        public enum InvoicePrint { Challan, Transport, InvoiceList }
    }
}
