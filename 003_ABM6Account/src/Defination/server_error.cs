/*
 * Carries the record of one failed call as plain properties: the from and to numbers and names,
 * the bill number, bill date and entry date, the call type, and two error texts. Each property
 * only stores and returns its field.
 */
using System;
using LorraTor;


namespace ABM6_Account.Defination
{
    /// <summary>
    /// One failed e-way bill service call, stored in the "ewayaapi_errorlog" table by
    /// ServerDL.save_error_new.
    /// </summary>
    public class server_error : AmiData
    {
        string _fromgstno;
        string _fromname;
        string _togstno;
        string _toname;
        /// <summary>
        /// Both DateTime fields start as DateTime.MinValue, so an entry or bill date that is never
        /// assigned reads back as that value.
        /// </summary>
        DateTime _entrydate;
        string _type;
        string _billno;
        DateTime _billdate;
        /// <summary>
        /// apierror and error are two separate texts; setting one leaves the other unchanged, null
        /// by default.
        /// </summary>
        string _apierror;
        string _error;

        public server_error()
        {
            TableName = "ewayaapi_errorlog";
        }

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
        public string togstno__e_togstno
        {
            set { _togstno = value; }
            get { return _togstno; }
        }
        public string toname__e_toname
        {
            set { _toname = value; }
            get { return _toname; }
        }
        public DateTime entrydate__e_entrydate
        {
            set { _entrydate = value; }
            get { return _entrydate; }
        }
        public string type__e_type
        {
            set { _type = value; }
            get { return _type; }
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
        public string apierror__e_apierror
        {
            set { _apierror = value; }
            get { return _apierror; }
        }
        public string error__e_error
        {
            set { _error = value; }
            get { return _error; }
        }
    }
}
