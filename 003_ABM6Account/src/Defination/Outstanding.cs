/*
 * Outstanding is a data holder derived from AmiData for the table named Outstanding, with one
 * property per value: client, bill and agent details as strings and Int64 ids, sync and range
 * dates, four Double amounts and two int day counts. Each property only reads and writes its own
 * private field. The two-argument constructor also keeps a Company and an ABM6_Global and builds
 * an AmiDataDL from them, while the parameterless one sets only the table name.
 */
using System;
using LorraTor;
using MySql.Data;
using MySql.Data.MySqlClient;

namespace ABM6_Account.Defination
{
    public class Outstanding:AmiData
    {
        /// <summary>
        /// These three fields are set only by the two-argument constructor; after new Outstanding()
        /// they stay null.
        /// </summary>
        Company objCmp;
        ABM6_Global oGlobal;
        AmiDataDL ObjAmiDL;
        
        #region Outstanding

        public Outstanding(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            TableName = "Outstanding";
            // ObjAmiDL is built from the same Company and ABM6_Global that were passed in, so it
            // shares them with this object.
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        public Outstanding()
        {
            TableName = "Outstanding";
        }

        /// <summary>
        /// Values left unset keep their defaults: 0 for Int64, int and Double, null for strings and
        /// DateTime.MinValue for the dates.
        /// </summary>
        Int64 _id__d_id;
        public Int64 id__d_id
        {
            get { return _id__d_id; }
            set { _id__d_id = value; }
        }

        String _clientcode__d_clientcode;
        public String clientcode__d_clientcode
        {
            get { return _clientcode__d_clientcode; }
            set { _clientcode__d_clientcode = value; }
        }

        String _clientname__d_clientname;
        public String clientname__d_clientname
        {
            get { return _clientname__d_clientname; }
            set { _clientname__d_clientname = value; }
        }
        /// <summary>
        /// clientid is a String even though accid and agentid are Int64, so client ids are held as
        /// text.
        /// </summary>
        String _clientid__d_clientid;
        public String clientid__d_clientid
        {
            get { return _clientid__d_clientid; }
            set { _clientid__d_clientid = value; }
        }
        DateTime _syncdate__d_syncdate;
        public DateTime syncdate__d_syncdate
        {
            get { return _syncdate__d_syncdate; }
            set { _syncdate__d_syncdate = value; }
        }
        /// <summary>
        /// fromdate and todate are two independent values; nothing here checks that fromdate is not
        /// later than todate.
        /// </summary>
        DateTime _fromdate__d_fromdate;
        public DateTime fromdate__d_fromdate
        {
            get { return _fromdate__d_fromdate; }
            set { _fromdate__d_fromdate = value; }
        }
        DateTime _todate__d_todate;
        public DateTime todate__d_todate
        {
            get { return _todate__d_todate; }
            set { _todate__d_todate = value; }
        }
        String _strtype__d_strtype;
        public String strtype__d_strtype
        {
            get { return _strtype__d_strtype; }
            set { _strtype__d_strtype = value; }
        }
        String _billno__d_billno;
        public String billno__d_billno
        {
            get { return _billno__d_billno; }
            set { _billno__d_billno = value; }
        }
        String _refno__d_refno;
        public String refno__d_refno
        {
            get { return _refno__d_refno; }
            set { _refno__d_refno = value; }
        }
        DateTime _billdate__d_billdate;
        public DateTime billdate__d_billdate
        {
            get { return _billdate__d_billdate; }
            set { _billdate__d_billdate = value; }
        }
        Int64 _accid__d_accid;
        public Int64 accid__d_accid
        {
            get { return _accid__d_accid; }
            set { _accid__d_accid = value; }
        }
        String _accname__d_accname;
        public String accname__d_accname
        {
            get { return _accname__d_accname; }
            set { _accname__d_accname = value; }
        }
        Int64 _agentid__d_agentid;
        public Int64 agentid__d_agentid
        {
            get { return _agentid__d_agentid; }
            set { _agentid__d_agentid = value; }
        }
        String _agentname__d_agentname;
        public String agentname__d_agentname
        {
            get { return _agentname__d_agentname; }
            set { _agentname__d_agentname = value; }
        }
        String _header__d_header;
        public String header__d_header
        {
            get { return _header__d_header; }
            set { _header__d_header = value; }
        }
        String _flag__d_flag;
        public String flag__d_flag
        {
            get { return _flag__d_flag; }
            set { _flag__d_flag = value; }
        }
        /// <summary>
        /// The four amounts billamt, rcptamt, sramt and pendingamt are each set on their own;
        /// pendingamt is not computed from the others in this class.
        /// </summary>
        Double _billamt__d_billamt;
        public Double billamt__d_billamt
        {
            get { return _billamt__d_billamt; }
            set { _billamt__d_billamt = value; }
        }
        /// <summary>
        /// This label carries a 2 (rcptamt2) and the next one a 3 (sramt3), while the part after
        /// the double underscore has no digit.
        /// </summary>
        Double _rcptamt2__d_rcptamt;
        public Double rcptamt2__d_rcptamt
        {
            get { return _rcptamt2__d_rcptamt; }
            set { _rcptamt2__d_rcptamt = value; }
        }
        Double _sramt3__d_sramt;
        public Double sramt3__d_sramt
        {
            get { return _sramt3__d_sramt; }
            set { _sramt3__d_sramt = value; }
        }
        Double _pendingamt__d_pendingamt;
        public Double pendingamt__d_pendingamt
        {
            get { return _pendingamt__d_pendingamt; }
            set { _pendingamt__d_pendingamt = value; }
        }
        /// <summary>
        /// pymtdays and duedays are plain ints with no range check, so zero or negative values are
        /// kept as given.
        /// </summary>
        int _pymtdays__d_pymtdays;
        public int pymtdays__d_pymtdays
        {
            get { return _pymtdays__d_pymtdays; }
            set { _pymtdays__d_pymtdays = value; }
        }
        int _duedays__d_duedays;
        public int duedays__d_duedays
        {
            get { return _duedays__d_duedays; }
            set { _duedays__d_duedays = value; }
        }
        #endregion
    }
}
