/*
 * Holds one purchase invoice on top of BaseInvoice. The constructor tags it with type "P" and the
 * purchase_master table, and starts empty lists for item lines and stock references.
 */
using System;
using System.Collections.Generic;
using ABM6_Voucher.Defination;

namespace ABM6_Invoice.Defination
{
    public class Purchase : BaseInvoice
    {
        private List<PurchaseTransaction> IP;
        private List<Stockreference> SR;
        /// <summary>
        /// The lists start empty so callers can add lines at once, but the setters can still
        /// replace them with null.
        /// </summary>
        public Purchase()
        {
            IM_Type = "P";
            StockSummory = new List<Stockreference>();
            InvoiceItemDetail = new List<PurchaseTransaction>();
            base.TableName = "purchase_master";
        }

        public List<PurchaseTransaction> InvoiceItemDetail { get => IP; set => IP = value; }

        public List<Stockreference> StockSummory { get => SR; set => SR = value; }
        public string EInvoiceAckNo__IM_EInvoiceAckNo { get; set; }
        /// <summary>
        /// Until set, this date is DateTime.MinValue.
        /// </summary>
        public DateTime EInvoiceAckDate__IM_EInvoiceAckDate { get; set; }
        public string EInvoiceRemarks__IM_EInvoiceRemarks { get; set; }
        public string EInvoiceIRN__IM_EInvoiceIRN { get; set; }
        public string EInvoiceSigned__IM_EInvoiceSigned { get; set; }
    }
}
