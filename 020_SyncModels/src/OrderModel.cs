/*
 * Carries an order-list request: a client code and user name plus a list of filters. Each filter
 * holds date-range, customer, agent, order-number and customer-reference criteria, all as strings.
 * Both classes are plain property bags over private fields with no validation, so every value set
 * is read back unchanged and unset strings read as null.
 */
using System.Collections.Generic;
namespace SyncModels
{
    public class OrderListWithFilter
    {
        string _clientcode;
        public string clientcode
        {
            get { return _clientcode; }
            set { _clientcode = value; }
        }
        string _username;
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// The class never creates this list, so filters reads as null until a caller assigns one,
        /// and code that iterates it must handle that case.
        /// </summary>
        List<OrderFilter> _filters;
        public List<OrderFilter> filters
        {
            get { return _filters; }
            set { _filters = value; }
        }
    }
    public class OrderFilter
    {
        /// <summary>
        /// Both dates are plain strings that nothing here parses or checks, so their format is
        /// whatever the caller supplies.
        /// </summary>
        string _fromdate;
        public string fromdate
        {
            get { return _fromdate; }
            set { _fromdate = value; }
        }
        string _todate;
        public string todate
        {
            get { return _todate; }
            set { _todate = value; }
        }
        string _custid;
        public string custid
        {
            get { return _custid; }
            set { _custid = value; }
        }
        string _agentid;
        public string agentid
        {
            get { return _agentid; }
            set { _agentid = value; }
        }
        string _orderno;
        public string orderno
        {
            get { return _orderno; }
            set { _orderno = value; }
        }
        string _custrefno;
        public string custrefno
        {
            get { return _custrefno; }
            set { _custrefno = value; }
        }


    }
}
