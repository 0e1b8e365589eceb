/*
 * Carries one client's order batch as plain get/set properties: a client code and user name plus a
 * list of nested OrderDetails lines, each holding orderid, itemid, refid, reftype and refqty as
 * strings. No property checks or converts its value, so ids and quantities stay in whatever text
 * form the caller supplied.
 */
using System.Collections.Generic;

namespace SyncModels
{
    public  class OrderInsert 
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
        /// Null until assigned, because the backing field has no initializer; code reading it must
        /// handle a missing list before iterating.
        /// </summary>
        public List<OrderDetails> orders_data
        {
            get { return _orders_data; }
            set { _orders_data= value; }
        }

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
