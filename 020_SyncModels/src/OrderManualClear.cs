/*
 * Carries a client code, user name and a list of nested OrderDetails lines, each holding orderid,
 * itemid and an mclear string, all as get/set properties that store values unchecked.
 */
using System.Collections.Generic;

namespace SyncModels
{
    public class OrderManualClear
    {
        private string _clientcode;
        private string _username;
        private List<OrderDetails> _orders_data;
        
        public string clientcode
        {
            get { return _clientcode; }
            set { _clientcode = value; }
        }

        public string username
        {
            get{ return _username;}
            set {_username = value;}
        }

        /// <summary>
        /// Null until assigned, since the backing field has no initializer.
        /// </summary>
        public List<OrderDetails> orders_data
        {
            get { return _orders_data; }
            set { _orders_data= value; }
        }

        /// <summary>
        /// A separate type from OrderInsert.OrderDetails despite the shared name, so lines of one
        /// cannot be placed in the other's orders_data list without copying each field.
        /// </summary>
        public class OrderDetails
        {
            private string _orderid;
            private string _itemid;
            private string _mclear;
           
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

            public string mclear
            {
                get { return _mclear; }
                set { _mclear = value; }
            }
          }
      }
}
