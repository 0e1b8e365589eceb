/*
 * Holds one record for the "solution_master" table as long, int, DateTime and string values, and
 * the constructor names that table on the AmiData base. Each settable property is a plain wrapper
 * around its own field. Three getter-only properties show the id and the allocation date again
 * under other names, so they change only when Id__sl_id or AllocatedDate__sl_allocateddate is set.
 * The last four properties have no double-underscore suffix and keep values of their own.
 */
using System;

namespace CMS_ComplaintNew
{
    namespace Defination
    {
        public class solution_master : LorraTor.AmiData
        {

            public solution_master()
                : base()
            {
                // This runs after the base constructor, so this name replaces anything the base
                // set in TableName.
                base.TableName = "solution_master";
            }

            /// <summary>
            /// _id also backs the read-only CompId__SL_CompId, so one assignment through Id__sl_id
            /// updates both.
            /// </summary>
            private long _id;
            public long Id__sl_id
            {
                set { _id = value; }
                get { return _id; }
            }

            private int _srno;
            public int SrNo__sl_srno
            {
                set { _srno = value; }
                get { return _srno; }
            }
            private int _userid;
            public int userid__sl_userid
            {
                set { _userid = value; }
                get { return _userid; }
            }

            private long _enggid;
            public long EnggId__sl_enggid
            {
                set { _enggid = value; }
                get { return _enggid; }
            }

            private long _engg2id;
            public long Engg2Id__sl_engg2id
            {
                set { _engg2id = value; }
                get { return _engg2id; }
            }
            /// <summary>
            /// This field backs AllocateDate__SL_AllocateDate and SolvedDate__SL_SolvedDate as
            /// well. Until it is set, all three return DateTime.MinValue.
            /// </summary>
            private DateTime _allocateddate;
            public DateTime AllocatedDate__sl_allocateddate
            {
                set { _allocateddate = value; }
                get { return _allocateddate; }
            }

            /// <summary>
            /// The record id and the allocation date saved again under the names the Complaint and
            /// Inquiry Solution Lists read them (ABM6Complaint's SL_CompId, SL_AllocateDate), and
            /// the date as the report's date, SL_SolvedDate, which ABM6Complaint's ReadComplain
            /// reads from a complaint's latest solution.
            /// </summary>
            public long CompId__SL_CompId
            {
                // There is no setter, so an assignment here would not compile and a check for a
                // writable property finds none. The value can come only from Id__sl_id.
                get { return _id; }
            }
            public DateTime AllocateDate__SL_AllocateDate
            {
                get { return _allocateddate; }
            }
            public DateTime SolvedDate__SL_SolvedDate
            {
                // This returns the allocation date, not a separately stored solved date. If
                // AllocatedDate__sl_allocateddate is set to some date d, this also reads d.
                get { return _allocateddate; }
            }

            private DateTime _entrydate;
            public DateTime entrydate__sl_entrydate
            {
                set { _entrydate = value; }
                get { return _entrydate; }
            }

            private string _reportno;
            public string ReportNo__sl_reportno
            {
                set { _reportno = value; }
                get { return _reportno; }
            }

            private string _enggreport;
            public string Enggreport__sl_enggreport
            {
                set { _enggreport = value; }
                get { return _enggreport; }
            }

            private string _enggremarks;
            public string EnggRemarks__sl_enggremarks
            {
                set { _enggremarks = value; }
                get { return _enggremarks; }
            }
            private string _taskstatus;
            public string TaskStatus__sl_taskstatus
            {
                set { _taskstatus = value; }
                get { return _taskstatus; }
            }

            private string _masterstatus;
            public string MasterStatus__sl_masterstatus
            {
                set { _masterstatus = value; }
                get { return _masterstatus; }
            }

            private string _priority;
            public string Priority__sl_priority
            {
                set { _priority = value; }
                get { return _priority; }
            }

            private string _type;
            public string Type__sl_type
            {
                set { _type = value; }
                get { return _type; }
            }

            private string _version;
            public string Version__sl_version
            {
                set { _version = value; }
                get { return _version; }
            }

            private string _updateversion;
            public string UpdateVersion__sl_updateversion
            {
                set { _updateversion = value; }
                get { return _updateversion; }
            }
            /// <summary>
            /// Nothing here fills this value, so a record that never sets it carries
            /// DateTime.MinValue.
            /// </summary>
            private DateTime _estcompsolndate;
            public DateTime estcompsolndate__sl_estcompsolndate
            {
                set { _estcompsolndate = value; }
                get { return _estcompsolndate; }
            }

            /// <summary>
            /// This string is kept apart from the DateTime fields. Nothing here derives it from
            /// them, so it stays null until assigned.
            /// </summary>
            private string _date;
            public string Date
            {
                set { _date = value; }
                get { return _date; }
            }

            /// <summary>
            /// EngName, Eng2Name, Date and EngId have no double-underscore suffix, unlike every
            /// other settable property in this class.
            /// </summary>
            private string _EngName;
            public string EngName
            {
                set { _EngName = value; }
                get { return _EngName; }
            }

            private string _Eng2Name;
            public string Eng2Name
            {
                set { _Eng2Name = value; }
                get { return _Eng2Name; }
            }

            /// <summary>
            /// This field is separate from _enggid, which backs EnggId__sl_enggid. Setting one
            /// leaves the other unchanged, so the two can disagree.
            /// </summary>
            private long _EngId;
            public long EngId
            {
                set { _EngId = value; }
                get { return _EngId; }
            }
        }
    }
}
