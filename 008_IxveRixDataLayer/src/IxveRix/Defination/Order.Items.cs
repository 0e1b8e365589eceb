using System;
using System.Collections.Generic;

namespace IxveRix.Defination
{
    /// <summary>
    /// One order: the order_master header (baseOrder) with its item lines in InvoiceItemDetail and
    /// the names and sums that OrderDL reads beside it. OrderTrn holds one line's worth of totals
    /// for the list readers (ordered, invoiced and pending quantities of the whole order).
    /// </summary>
    public class Order : baseOrder
    {
        List<OrderTransaction> _invoiceItemDetail;

        public Order()
        {
            TableName = "order_master";
            _invoiceItemDetail = new List<OrderTransaction>();
            OrderTrn = new OrderTransaction();
        }

        public List<OrderTransaction> InvoiceItemDetail
        {
            get { return _invoiceItemDetail; }
            set { _invoiceItemDetail = value; }
        }

        public string ColumnName { get; set; }
        public string HasteName { get; set; }
        public DateTime InvDate { get; set; }
        public string InvNo { get; set; }
        public bool OrderSRNoClear_Flag { get; set; }
        public OrderTransaction OrderTrn { get; set; }
        public double PendingAmount { get; set; }
        public double Qty { get; set; }
        public double RcvdQty { get; set; }
        public double ReceivedAmount { get; set; }
        public string TransportName { get; set; }
    }
}
