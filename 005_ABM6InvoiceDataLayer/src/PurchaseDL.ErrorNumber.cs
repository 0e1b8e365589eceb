namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Tells the errors a rejected e-way bill reply carries, one per line (see
        /// InvoiceDL.error_number).
        /// </summary>
        public string error_number(string response)
        {
            return InvoiceDL.ErrorNumberText(response);
        }
    }
}
