/*
 * Holds one version_master row as plain properties, with no database code or logic. The
 * constructor only sets the inherited TableName. Most properties follow a name__V_name pattern,
 * while ClientName and UpdateClientName have no suffix. Every accessor reads or writes its field
 * directly, so values are neither checked nor derived from one another.
 */
using System;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;


namespace ABM6_Complaint.Defination
{
    public class VersionMaster : AmiData
    {
        /// <summary>
        /// Before assignment, the numeric fields read 0, the strings read null, the dates read
        /// DateTime.MinValue and _Common reads false.
        /// </summary>
        private Int64 _VId;
        /// <summary>
        /// MacId and RecId are separate from VId. In Com_Type, save sets Id to 1010000 plus RecId,
        /// but this class has no step that links the three.
        /// </summary>
        private Int32 _MacId;
        private Int32 _RecId;
        private Int32 _UserId;
        private string _Year;
        private string _Prefix;
        /// <summary>
        /// _VersionNo is an integer and _VersionNo2 is a string. They back VersionNo__V_VersionNo
        /// and VersionNumber__V_VersionNumber and are not kept in step.
        /// </summary>
        private Int32 _VersionNo;
        private Int32 _SrNo;
        private string _VersionNo2;
        private string _PName;
        /// <summary>
        /// _Date and _VDate are two separate DateTime values, while the time and its extension are
        /// kept as strings in _Time and _TimeEx.
        /// </summary>
        private DateTime _Date;
        private string _Version;
        private DateTime _VDate;
        private string _Time;
        private string _TimeEx;
        /// <summary>
        /// The client id is a string, unlike the integer MacId, RecId and UserId.
        /// </summary>
        private string _ClientId;
        private string _BugReport;
        private string _Update;
        private string _StructureChange;
        private string _TechnicleDetail;
        /// <summary>
        /// The only bool field, so it reads false until set.
        /// </summary>
        private bool _Common;
        /// <summary>
        /// _Clear and _ManualClear are independent strings; setting one leaves the other as it was.
        /// </summary>
        private string _Clear;
        private string _ManualClear;
        private string _Remarks;
        /// <summary>
        /// These two names back the properties without the __V_ suffix.
        /// </summary>
        private string _ClientName;
        private string _UpClientName;
        /// <summary>
        /// Sets only the inherited TableName; every other value keeps its default until assigned.
        /// </summary>
        public VersionMaster()
        {
            TableName = "version_master";
        }
        public Int64 Id__V_Id
        {
            get
            {
                return _VId;
            }
            set
            {
                this._VId = value;
            }
        }
        public Int32 MacId__V_MacId
        {
            get
            {
                return _MacId;
            }
            set
            {
                this._MacId = value;
            }
        }
        public Int32 RecId__V_RecId
        {
            get
            {
                return _RecId;
            }
            set
            {
                this._RecId = value;
            }
        }
        public Int32 UserId__V_UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                this._UserId = value;
            }
        }
        public string Year__V_Year
        {
            get
            {
                return _Year;
            }
            set
            {
                this._Year = value;
            }
        }
        public string Prefix__V_Prefix
        {
            get
            {
                return _Prefix;
            }
            set
            {
                this._Prefix = value;
            }
        }
        public Int32 VersionNo__V_VersionNo
        {
            get
            {
                return _VersionNo;
            }
            set
            {
                this._VersionNo = value;
            }
        }
        public Int32 SrNo__V_SrNo
        {
            get
            {
                return _SrNo;
            }
            set
            {
                this._SrNo = value;
            }
        }
        /// <summary>
        /// Named VersionNumber but backed by _VersionNo2, not by _VersionNo, which belongs to
        /// VersionNo__V_VersionNo.
        /// </summary>
        public string VersionNumber__V_VersionNumber
        {
            get
            {
                return _VersionNo2;
            }
            set
            {
                this._VersionNo2 = value;
            }
        }
        public string PName__V_PName
        {
            get
            {
                return _PName;
            }
            set
            {
                this._PName = value;
            }
        }
        public DateTime Date__V_Date
        {
            get
            {
                return _Date;
            }
            set
            {
                this._Date = value;
            }
        }
        public string Version__V_Version
        {
            get
            {
                return _Version;
            }
            set
            {
                this._Version = value;
            }
        }
        public DateTime VDate__V_VDate
        {
            get
            {
                return _VDate;
            }
            set
            {
                this._VDate = value;
            }
        }
        /// <summary>
        /// Returns the raw text in _Time; it is never parsed into a time value, so any string is
        /// accepted.
        /// </summary>
        public string VTime__V_Time
        {
            get
            {
                return _Time;
            }
            set
            {
                this._Time = value;
            }
        }
        /// <summary>
        /// The extension is a separate string from VTime__V_Time and is not appended to it here.
        /// </summary>
        public string TimeExtension__V_TimeExtension
        {
            get
            {
                return _TimeEx;
            }
            set
            {
                this._TimeEx = value;
            }
        }
        public string ClientId__V_ClientId
        {
            get
            {
                return _ClientId;
            }
            set
            {
                this._ClientId = value;
            }
        }
        public string BugReport__V_BugReport
        {
            get
            {
                return _BugReport;
            }
            set
            {
                this._BugReport = value;
            }
        }
        public string Update__V_Update
        {
            get
            {
                return _Update;
            }
            set
            {
                this._Update = value;
            }
        }
        public string StructureChange__V_StructureChange
        {
            get
            {
                return _StructureChange;
            }
            set
            {
                this._StructureChange = value;
            }
        }
        public string TechnicleDetail__V_TechnicleDetail
        {
            get
            {
                return _TechnicleDetail;
            }
            set
            {
                this._TechnicleDetail = value;
            }
        }
        /// <summary>
        /// A plain flag with no effect inside this class; its meaning is left to the code that
        /// reads it.
        /// </summary>
        public bool Common__V_Common
        {
            get
            {
                return _Common;
            }
            set
            {
                this._Common = value;
            }
        }
        public string Clear__V_Clear
        {
            get
            {
                return _Clear;
            }
            set
            {
                this._Clear = value;
            }
        }
        public string ManualClear__V_ManualClear
        {
            get
            {
                return _ManualClear;
            }
            set
            {
                this._ManualClear = value;
            }
        }
        public string Remarks__V_Remarks
        {
            get
            {
                return _Remarks;
            }
            set
            {
                this._Remarks = value;
            }
        }
        public string ClientName
        {
            get
            {
                return _ClientName;
            }
            set
            {
                this._ClientName = value;
            }
        }
        public string UpdateClientName
        {
            get
            {
                return _UpClientName;
            }
            set
            {
                this._UpClientName = value;
            }
        }
    }
}
