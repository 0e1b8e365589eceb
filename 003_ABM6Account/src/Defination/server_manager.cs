/*
 * Holds one record of plain values: sender and customer identifiers and names, pin codes, bill
 * number, date and amount, distance, and type, status, action and response text. Every value is
 * set and read through a pass-through property that neither validates nor converts, so whatever a
 * caller assigns is exactly what later code reads. The class holds no logic of its own; the
 * constructor only sets the inherited TableName.
 */
using System;
using LorraTor;


namespace ABM6_Account.Defination
{
    public class server_manager : AmiData
    {
        string _fromgstno;
        string _fromname;
        /// <summary>
        /// _entrydate and _billdate are DateTime values, so until they are assigned they hold
        /// DateTime.MinValue rather than null, and reading code cannot tell an unset date from that
        /// minimum.
        /// </summary>
        DateTime _entrydate;
        string _apiresponse;
        string _type;
        string _status;
        string _action;
        string _clientid;
        string _clientname;
        string _clientcode;
        string _billno;
        DateTime _billdate;
        string _custgstno;
        string _custname;
        string _frompincode;
        string _topincode;
        /// <summary>
        /// Distance is a whole-number long and the bill amount a double; neither setter rounds,
        /// checks range or rejects negatives, and both read back as 0 until assigned.
        /// </summary>
        long _distance;
        double _billamt;
        

        /// <summary>
        /// The base constructor runs before this body, so this assignment replaces any TableName
        /// the base set, and each new instance starts with this value.
        /// </summary>
        public server_manager()
        {
            TableName = "ewayaapi_manager";
        }

        /// <summary>
        /// Each property here is a bare pass-through to its field, and the part after the double
        /// underscore differs from the backing field's name, so follow the existing pattern exactly
        /// when adding or renaming one.
        /// </summary>
        public string fromgstno__e_fromgstno
        {
            set { _fromgstno = value; }
            get { return _fromgstno; }
        }
        public string fromname__e_fromname
        {
            set { _fromname = value; }
            get { return _fromname; }
        }
        public DateTime entrydate__e_entrydate
        {
            set { _entrydate = value; }
            get { return _entrydate; }
        }
        public string apiresponse__e_apiresponse
        {
            set { _apiresponse = value; }
            get { return _apiresponse; }
        }
        public string type__e_type
        {
            set { _type = value; }
            get { return _type; }
        }
        public string status__e_status
        {
            set { _status = value; }
            get { return _status; }
        }
        public string action__e_action
        {
            set { _action = value; }
            get { return _action; }
        }
        public string clientid__e_clientid
        {
            set { _clientid = value; }
            get { return _clientid; }
        }
        public string clientname__e_clientname
        {
            set { _clientname = value; }
            get { return _clientname; }
        }
        public string clientcode__e_clientcode
        {
            set { _clientcode = value; }
            get { return _clientcode; }
        }
        public string billno__e_billno
        {
            set { _billno = value; }
            get { return _billno; }
        }
        public DateTime billdate__e_billdate
        {
            set { _billdate = value; }
            get { return _billdate; }
        }
        public string custgstno__e_custgstno
        {
            set { _custgstno = value; }
            get { return _custgstno; }
        }
        public string custname__e_custname
        {
            set { _custname = value; }
            get { return _custname; }
        }
        public string frompincode__e_frompincode
        {
            set { _frompincode = value; }
            get { return _frompincode; }
        }

        public string topincode__e_topincode
        {
            set { _topincode = value; }
            get { return _topincode; }
        }
        public long distance__e_distance
        {
            set { _distance = value; }
            get { return _distance; }
        }
        public double billamt__e_billamt
        {
            set { _billamt = value; }
            get { return _billamt; }
        }




}
}
