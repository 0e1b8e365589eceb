/*
 * Holds a manual-clear request: a client code, a user name and a list of order entries, each
 * pairing an order id and item id with an mclear string. Every property only reads or writes its
 * backing field, with no checks or conversion.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace IxveRix.Defination
{
    public class OrderManualClear
    {
        private string _clientcode;
        public string clientcode
        {
            get { return _clientcode; }
            set { _clientcode = value; }
        }

        private string _username;
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// The list stays null until assigned, so callers must set it before iterating.
        /// </summary>
        private List<OrderDetails> _orders_data;
        public List<OrderDetails> orders_data
        {
            get { return _orders_data; }
            set { _orders_data = value; }
        }

        /// <summary>
        /// Nested, so outside code names it OrderManualClear.OrderDetails.
        /// </summary>
        public class OrderDetails
        {
            private string _orderid;
            public string orderid
            {
                get { return _orderid; }
                set { _orderid = value; }
            }

            private string _itemid;
            public string itemid
            {
                get { return _itemid; }
                set { _itemid = value; }
            }

            private string _mclear;
            public string mclear
            {
                get { return _mclear; }
                set { _mclear = value; }
            }
        }
    }
}
