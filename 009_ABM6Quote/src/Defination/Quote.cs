using System.Collections.Generic;

namespace ABM6_Quote.Defination
{
    /// <summary>
    /// One quotation: the quote_master header with its item lines and the names and totals that
    /// QuoteDL reads beside it. The item list starts empty, so Save can walk it at once.
    /// </summary>
    public class Quote : baseQuote
    {
        List<QuoteTransaction> _invoiceItemDetail;

        public Quote()
        {
            TableName = "quote_master";
            _invoiceItemDetail = new List<QuoteTransaction>();
        }

        public List<QuoteTransaction> InvoiceItemDetail
        {
            get { return _invoiceItemDetail; }
            set { _invoiceItemDetail = value; }
        }

        public string CustName { get; set; }
        public string City { get; set; }
        public string HasteName { get; set; }
        public string SalesAccName { get; set; }
        public string PartyNameCustomer { get; set; }
        public string SupplierName { get; set; }
        public string PartyNameSupplier { get; set; }
        public double TotalQuntityBill { get; set; }
        public double InvQty { get; set; }
        public int ManualCleared { get; set; }
    }
}
