/*
 * Holds one order's header data as a flat set of read-write properties, each passing straight
 * through to a private field with no checks or derived values. Identifiers, names, the order date
 * and the approval and cleared flags are strings. Item count, quantities and amount are doubles,
 * so on a new object they read as 0 while every string reads as null.
 */
namespace SyncModels
{
    public class OrdersModels
    {
        string _om_id;
        public string om_id
        {
            get { return _om_id; }
            set { _om_id = value; }
        }
        string _om_no;
        public string om_no
        {
            get { return _om_no; }
            set { _om_no = value; }
        }
        /// <summary>
        /// The order date is a string that nothing here parses, so its format is whatever the
        /// producer of the object wrote.
        /// </summary>
        string _om_date;
        public string om_date
        {
            get { return _om_date; }
            set { _om_date = value; }
        }
        string _om_custid;
        public string om_custid
        {
            get { return _om_custid; }
            set { _om_custid = value; }
        }
        /// <summary>
        /// Customer and agent each come as an id plus a name kept in separate fields, so setting
        /// one never updates the other.
        /// </summary>
        string _om_custname;
        public string om_custname
        {
            get { return _om_custname; }
            set { _om_custname = value; }
        }
        string _om_agentid;
        public string om_agentid
        {
            get { return _om_agentid; }
            set { _om_agentid = value; }
        }
        string _om_agentname;
        public string om_agentname
        {
            get { return _om_agentname; }
            set { _om_agentname = value; }
        }
        string _om_transportid;
        public string om_transportid
        {
            get { return _om_transportid; }
            set { _om_transportid = value; }
        }
        string _om_transport;
        public string om_transport
        {
            get { return _om_transport; }
            set { _om_transport = value; }
        }
        /// <summary>
        /// The item count is a double like the quantities, so no whole-number rule is enforced on
        /// it.
        /// </summary>
        double _om_noofitems;
        public double om_noofitems
        {
            get { return _om_noofitems; }
            set { _om_noofitems = value; }
        }
        double _om_totalqty;
        public double om_totalqty
        {
            get { return _om_totalqty; }
            set { _om_totalqty = value; }
        }
        double _om_refqty;
        public double om_refqty
        {
            get { return _om_refqty; }
            set { _om_refqty = value; }
        }
        /// <summary>
        /// Pending quantity is stored as given rather than computed from the other quantities, so
        /// setting the total or ref quantity leaves it unchanged.
        /// </summary>
        double _om_pendingqty;
        public double om_pendingqty
        {
            get { return _om_pendingqty; }
            set { _om_pendingqty = value; }
        }
        double _om_orderamt;
        public double om_orderamt
        {
            get { return _om_orderamt; }
            set { _om_orderamt = value; }
        }
        string _om_deliverytype;
        public string om_deliverytype
        {
            get { return _om_deliverytype; }
            set { _om_deliverytype = value; }
        }
        /// <summary>
        /// Approval is a free string, and nothing here limits it to particular values.
        /// </summary>
        string _om_approved;
        public string om_approved
        {
            get { return _om_approved; }
            set { _om_approved = value; }
        }
        // "T" once nothing of the order is pending: the order list refuses to invoice it again.
        string _om_cleared;
        public string om_cleared
        {
            get { return _om_cleared; }
            set { _om_cleared = value; }
        }
    }
}
