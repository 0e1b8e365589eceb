/*
 * Holds one record's values in private fields, and its constructor sets the inherited TableName to
 * "comp_type". The properties only read and write those fields, so a value goes in and comes out
 * unchanged.
 */
namespace CMS_ComplaintNew.Defination
{
    public class Com_Type : LorraTor.AmiData
    {
        long _Id__ct_id;
        int _MacId__ct_macid;
        int _RecId__ct_recid;
        string _CompType__ct_comptype;
        long _CategoryId__ct_categoryid;
        /// <summary>
        /// Stays at the default '\0' until set, because the constructor assigns only TableName; the
        /// string fields start as null and the numeric ones as zero.
        /// </summary>
        char _Type__ct_type;
        string _Remarks__ct_remarks;

        public Com_Type()
        {
            base.TableName = "comp_type";
        }

        /// <summary>
        /// Neither getter nor setter checks ranges, nulls or duplicates, so any such rule has to be
        /// kept by the caller.
        /// </summary>
        public long Id__ct_id
        {
            get { return _Id__ct_id; }
            set { _Id__ct_id = value; }
        }
        public int MacId__ct_macid
        {
            get { return _MacId__ct_macid; }
            set { _MacId__ct_macid = value; }
        }
        public int RecId__ct_recid
        {
            get { return _RecId__ct_recid; }
            set { _RecId__ct_recid = value; }
        }
        public string CompType__ct_comptype
        {
            get { return _CompType__ct_comptype; }
            set { _CompType__ct_comptype = value; }
        }
        public long CategoryId__ct_categoryid
        {
            get { return _CategoryId__ct_categoryid; }
            set { _CategoryId__ct_categoryid = value; }
        }
        public char Type__ct_type
        {
            get { return _Type__ct_type; }
            set { _Type__ct_type = value; }
        }
        public string Remarks__ct_remarks
        {
            get { return _Remarks__ct_remarks; }
            set { _Remarks__ct_remarks = value; }
        }

    }
}
