/*
 * Holds one order submission as plain strings: a client code, a user name and a list of detail
 * lines, each detail carrying order, item and reference values. It only stores values, with no
 * parsing or validation, so any numeric meaning of fields such as refqty is up to the caller.
 */
using System.Collections.Generic;


namespace IxveRix.Defination
{
    public class OrderInsert
    {
        private string _clientcode;
        private string _username;
        /// <summary>
        /// Starts out null, so a caller must assign a list before adding detail lines to
        /// orders_data.
        /// </summary>
        private List<OrderDetails> _orders_data;
        public string clientcode
        {
            get { return _clientcode; }
            set { _clientcode = value; }
        }
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }
        public List<OrderDetails> orders_data
        {
            get { return _orders_data; }
            set { _orders_data = value; }
        }


        /// <summary>
        /// Nested so that each detail line is tied to the OrderInsert that carries it. Every value,
        /// including the quantity, is kept as text.
        /// </summary>
        public class OrderDetails
        {
            private string _orderid;
            private string _itemid;
            private string _refid;
            private string _reftype;
            private string _refqty;

            public string orderid
            {
                get { return _orderid; }
                set { _orderid = value; }
            }
            public string itemid
            {
                get { return _itemid; }
                set { _itemid = value; }
            }
            public string refid
            {
                get { return _refid; }
                set { _refid = value; }
            }
            public string reftype
            {
                get { return _reftype; }
                set { _reftype = value; }
            }
            public string refqty
            {
                get { return _refqty; }
                set { _refqty = value; }
            }


        }
    }
}
