using ABM6_Invoice.DataLayer;

namespace ABM_6
{
    public static partial class Program
    {
        public static InvoiceDL ObjInvoiceDL;

        /// <summary>
        /// The invoice data layer of the open company, made with the others in Set_Company.
        /// </summary>
        static partial void Set_InvoiceDL()
        {
            ObjInvoiceDL = new InvoiceDL(MyCmp2, oGlobal);
        }
    }
}
