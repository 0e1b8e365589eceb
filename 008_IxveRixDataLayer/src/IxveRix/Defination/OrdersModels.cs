/*
 * Holds one record's values as public properties, each a plain get/set pass-through to its own
 * private field with no validation, conversion or logic between properties.
 */
namespace IxveRix.Defination
{
    /// <summary>
    /// A new instance starts with every string property null and every double property 0 until a
    /// caller assigns them.
    /// </summary>
    public class OrdersModels
    {
        #region "Set And Get"

        public string om_id
        {
            get { return _om_id; }
            set { _om_id = value; }
        }
        private string _om_id;
        public string om_no
        {
            get { return _om_no; }
            set { _om_no = value; }
        }
        private string _om_no;
        /// <summary>
        /// The date is kept as a string, so no parsing or format check happens here and any text,
        /// including null or empty, is accepted.
        /// </summary>
        public string om_date
        {
            get { return _om_date; }
            set { _om_date = value; }
        }
        private string _om_date;

        public string om_custid
        {
            get { return _om_custid; }
            set { _om_custid = value; }
        }
        private string _om_custid;
        public string om_custname
        {
            get { return _om_custname; }
            set { _om_custname = value; }
        }
        private string _om_custname;

        public string om_agentid
        {
            get { return _om_agentid; }
            set { _om_agentid = value; }
        }
        private string _om_agentid;
        public string om_agentname
        {
            get { return _om_agentname; }
            set { _om_agentname = value; }
        }
        private string _om_agentname;

        public string om_transportid
        {
            get { return _om_transportid; }
            set { _om_transportid = value; }
        }
        private string _om_transportid;
        public string om_transport
        {
            get { return _om_transport; }
            set { _om_transport = value; }
        }
        private string _om_transport;

        /// <summary>
        /// The double properties take any value, including negatives, NaN and fractions.
        /// </summary>
        public double om_noofitems
        {
            get { return _om_noofitems; }
            set { _om_noofitems = value; }
        }
        private double _om_noofitems;
        public double om_totalqty
        {
            get { return _om_totalqty; }
            set { _om_totalqty = value; }
        }
        private double _om_totalqty;
        public double om_refqty
        {
            get { return _om_refqty; }
            set { _om_refqty = value; }
        }
        private double _om_refqty;
        /// <summary>
        /// Nothing here computes this from om_totalqty or om_refqty, so the three stay consistent
        /// only if the caller sets them together.
        /// </summary>
        public double om_pendingqty
        {
            get { return _om_pendingqty; }
            set { _om_pendingqty = value; }
        }
        private double _om_pendingqty;
        public double om_orderamt
        {
            get { return _om_orderamt; }
            set { _om_orderamt = value; }
        }
        private double _om_orderamt;

        public string om_deliverytype
        {
            get { return _om_deliverytype; }
            set { _om_deliverytype = value; }
        }
        private string _om_deliverytype;
        /// <summary>
        /// Being a string rather than a bool, any value is stored as given.
        /// </summary>
        public string om_approved
        {
            get { return _om_approved; }
            set { _om_approved = value; }
        }
        private string _om_approved;

        #endregion
    }
}
