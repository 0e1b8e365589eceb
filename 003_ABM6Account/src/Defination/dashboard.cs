/*
 * Holds one record for the "dashboard" table: client code, name and id, a sync date, a from and to
 * date range, an account id and name, header and flag text, three amounts, and a closing amount
 * with its sign. The two-argument constructor keeps the Company and ABM6_Global and builds an
 * AmiDataDL from them. The parameterless one sets only the table name, leaving those three fields
 * null. All properties are plain get and set pairs with no checks or conversions.
 */
using System;
using LorraTor;
using System.Data.SqlClient;
using System.Windows.Forms;
namespace ABM6_Account.Defination
{
    public class dashboard : AmiData
    {
        /// <summary>
        /// These three fields are set only by the two-argument constructor; nothing else shown
        /// reads them.
        /// </summary>
        private Company objCmp;
        private ABM6_Global oGlobal;
        private AmiDataDL ObjAmiDL;
        private long _id__d_id;
        private string _clientcode__d_clientcode;
        private string _clientname__d_clientname;
        private string _clientid__d_clientid;
        /// <summary>
        /// The three dates stay at DateTime.MinValue until assigned, since DateTime is a value
        /// type.
        /// </summary>
        private DateTime _syncdate__d_syncdate;
        private DateTime _fromdate__d_fromdate;
        private DateTime _todate__d_todate;
        private long _accid__d_accid;
        private string _accname__d_accname;
        private string _header__d_header;
        private string _flag__d_flag;
        /// <summary>
        /// The amounts start at 0 and carry no sign rule in this class.
        /// </summary>
        private double _amt1__d_amt1;
        private double _amt2__d_amt2;
        private double _amt3__d_amt3;
        private double _closing__d_closing;
        /// <summary>
        /// The sign is stored apart from closing__d_closing, and nothing here keeps the two
        /// consistent.
        /// </summary>
        private string _closingsign__d_closingsign;


        public dashboard(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            base.TableName = "dashboard";
            // The AmiDataDL gets the same Company and ABM6_Global that are stored above.
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        /// <summary>
        /// Objects built this way have no Company, global or AmiDataDL.
        /// </summary>
        public dashboard()
        {
            base.TableName = "dashboard";

        }
        public long id__d_id
        {
            get { return _id__d_id; }
            set { _id__d_id = value; }
        }

        public string clientcode__d_clientcode
        {
            get { return _clientcode__d_clientcode; }
            set { _clientcode__d_clientcode = value; }
        }

        public string clientname__d_clientname
        {
            get { return _clientname__d_clientname; }
            set { _clientname__d_clientname = value; }
        }

        public string clientid__d_clientid
        {
            get { return _clientid__d_clientid; }
            set { _clientid__d_clientid = value; }
        }

        public DateTime syncdate__d_syncdate
        {
            get { return _syncdate__d_syncdate; }
            set { _syncdate__d_syncdate = value; }
        }

        public DateTime fromdate__d_fromdate
        {
            get { return _fromdate__d_fromdate; }
            set { _fromdate__d_fromdate = value; }
        }

        public DateTime todate__d_todate
        {
            get { return _todate__d_todate; }
            set { _todate__d_todate = value; }
        }

        public long accid__d_accid
        {
            get { return _accid__d_accid; }
            set { _accid__d_accid = value; }
        }

        public string accname__d_accname
        {
            get { return _accname__d_accname; }
            set { _accname__d_accname = value; }
        }

        public string header__d_header
        {
            get { return _header__d_header; }
            set { _header__d_header = value; }
        }

        public string flag__d_flag
        {
            get { return _flag__d_flag; }
            set { _flag__d_flag = value; }
        }

        public double amt1__d_amt1
        {
            get { return _amt1__d_amt1; }
            set { _amt1__d_amt1 = value; }
        }

        public double amt2__d_amt2
        {
            get { return _amt2__d_amt2; }
            set { _amt2__d_amt2 = value; }
        }

        public double amt3__d_amt3
        {
            get { return _amt3__d_amt3; }
            set { _amt3__d_amt3 = value; }
        }

        public double closing__d_closing
        {
            get { return _closing__d_closing; }
            set { _closing__d_closing = value; }
        }

        public string closingsign__d_closingsign
        {
            get { return _closingsign__d_closingsign; }
            set { _closingsign__d_closingsign = value; }
        }

    }
}
