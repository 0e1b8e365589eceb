/*
 * Defines the account master record for the account_master table and two specialised accounts.
 * baseAccount holds the columns as protected or private fields behind plain get and set
 * properties. It also holds an AccountDetail and lists of opening references, person details and
 * bill details, which the constructor creates empty. Account adds default flags, and Supplier also
 * fixes the group, the account type "L" and level 3, and carries a second Account. Constructors
 * run base first, so each subclass's assignments override those of its parent. ClearMaster blanks
 * a few fields on an Account passed to it.
 */
using LorraTor;
using ABM6_reference;
using System;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ABM6_Account
{
    public class baseAccount : AmiData
    {
        /// <summary>
        /// These fields are protected so that Account and Supplier can set defaults directly; the
        /// public properties read and write the same storage.
        /// </summary>
        protected long AM_AccId;
        protected long AM_MacId;
        protected long AM_RecId;
        protected long AM_UserId;
        protected string AM_AccCode;
        protected string AM_AccName;
        protected string AM_AccAlias;
        protected string AM_AccType;

        private string _CustType__AM_CustType;
        private bool _IsService__AM_IsService;

        protected string AM_Flag;
        /// <summary>
        /// Account and Supplier set this to 'F'. A baseAccount created directly keeps the char
        /// default '\0'.
        /// </summary>
        protected char AM_OpeningFlag;
        protected long AM_GrpNo;

        private string _MastrGroup;
        protected string GrpName;
        private long _SubGroupNo__AM_SubGrpNo;
        private string _SubGroupName;
        protected long AM_Level;
        private string _Year__AM_Year;

        /// <summary>
        /// There are two separate opening pairs: AM_Opening and AM_OpeningSign back
        /// Opening__AM_Opening, while _Opening and _OpeningSign back Opening. Setting one pair
        /// never changes the other.
        /// </summary>
        protected double AM_Opening;
        protected string AM_OpeningSign;
        private double _Opening;
        private string _OpeningSign;

        protected double AM_Closing;
        protected string AM_ClosingSign;
        protected string AM_Remarks;

        private string _Suffix__AM_Suffix;
        private string _Prefix__AM_Prefix;
        private string _Type__AM_Type;
        private string _SubType__AM_SubType;
        private string _WhatsappNo__AM_WhatsappNo;
        private string _UpOpening__AM_UpOpening;
        private string _DeleteFlag__AM_DeleteFlag;
        private DateTime _EntryDate__AM_EntryDate;
        private DateTime _ModifiedDate__AM_ModifiedDate;

        private bool _Update_AgentFlags;


        /// <summary>
        /// Created in the constructor, so AccDetails is non-null unless a caller assigns null.
        /// </summary>
        protected AccountDetail ADetail;

        /// <summary>
        /// The three lists start empty rather than null, so callers can call Add on them straight
        /// away.
        /// </summary>
        protected List<referenceM> oOpeningRef;
        protected List<ABM6_Account.Defination.PersonDetail> PD;
        protected List<CustomerBillDetail> CD;


        /// <summary>
        /// Id 0 marks a record with no account id yet; ClearMaster resets to the same value.
        /// </summary>
        public baseAccount()
        {
            this.TableName = "account_master";
            AM_AccId = 0;
            ADetail = new AccountDetail();
            oOpeningRef = new List<referenceM>();
            PD = new List<Defination.PersonDetail>();
            CD = new List<CustomerBillDetail>();
        }

        public long Id__AM_AccId
        {
            get { return AM_AccId; }
            set { AM_AccId = value; }
        }

        public long MacId__AM_MacId
        {
            get { return AM_MacId; }
            set { AM_MacId = value; }
        }

        public long recordId__AM_RecId
        {
            get { return AM_RecId; }
            set { AM_RecId = value; }
        }

        public long UserId__AM_UserId
        {
            get { return AM_UserId; }
            set { AM_UserId = value; }
        }

        public string Code__AM_AccCode
        {
            get { return AM_AccCode; }
            set { AM_AccCode = value; }
        }

        public string Name__AM_AccName
        {
            get { return AM_AccName; }
            set { AM_AccName = value; }
        }

        public string DisplayName__AM_AccAlias
        {
            get { return AM_AccAlias; }
            set { AM_AccAlias = value; }
        }

        public string AccType__AM_AccType
        {
            get { return AM_AccType; }
            set { AM_AccType = value; }
        }

        public string CustType__AM_CustType
        {
            get { return _CustType__AM_CustType; }
            set { _CustType__AM_CustType = value; }
        }

        public bool IsService__AM_IsService
        {
            get { return _IsService__AM_IsService; }
            set { _IsService__AM_IsService = value; }
        }


        public string Flag__AM_Flag
        {
            get { return AM_Flag; }
            set { AM_Flag = value; }
        }

        public long GroupNo__AM_GrpNo
        {
            get { return AM_GrpNo; }
            set { AM_GrpNo = value; }
        }

        public long SubGroupNo__AM_SubGrpNo
        {
            get { return _SubGroupNo__AM_SubGrpNo; }
            set { _SubGroupNo__AM_SubGrpNo = value; }
        }

        public string GroupName
        {
            get { return GrpName; }
            set { GrpName = value; }
        }

        public string SubGroupName
        {
            get { return _SubGroupName; }
            set { _SubGroupName = value; }
        }

        public long Level__AM_Level
        {
            get { return AM_Level; }
            set { AM_Level = value; }
        }

        public string Year__AM_Year
        {
            get { return _Year__AM_Year; }
            set { _Year__AM_Year = value; }
        }

        public double Opening__AM_Opening
        {
            get { return AM_Opening; }
            set { AM_Opening = value; }
        }

        public string OpeningSign__AM_OpeningSign
        {
            get { return AM_OpeningSign; }
            set { AM_OpeningSign = value; }
        }

        public double Opening
        {
            get { return _Opening; }
            set { _Opening = value; }
        }

        public string OpeningSign
        {
            get { return _OpeningSign; }
            set { _OpeningSign = value; }
        }

        public double Closing__AM_Closing
        {
            get { return AM_Closing; }
            set { AM_Closing = value; }
        }

        public string ClosingSign__AM_ClosingSign
        {
            get { return AM_ClosingSign; }
            set { AM_ClosingSign = value; }
        }

        public string Remarks__AM_Remarks
        {
            get { return AM_Remarks; }
            set { AM_Remarks = value; }
        }

        public char OpeningFlag__AM_OpeningFlag
        {
            get { return AM_OpeningFlag; }
            set { AM_OpeningFlag = value; }
        }

        public string Suffix__AM_Suffix
        {
            get { return _Suffix__AM_Suffix; }
            set { _Suffix__AM_Suffix = value; }
        }

        public string Prefix__AM_Prefix
        {
            get { return _Prefix__AM_Prefix; }
            set { _Prefix__AM_Prefix = value; }
        }

        public string Type__AM_Type
        {
            get { return _Type__AM_Type; }
            set { _Type__AM_Type = value; }
        }

        public string SubType__AM_SubType
        {
            get { return _SubType__AM_SubType; }
            set { _SubType__AM_SubType = value; }
        }

        public string WhatsappNo__AM_WhatsappNo
        {
            get { return _WhatsappNo__AM_WhatsappNo; }
            set { _WhatsappNo__AM_WhatsappNo = value; }
        }

        public string UpOpening__AM_UpOpening
        {
            get { return _UpOpening__AM_UpOpening; }
            set { _UpOpening__AM_UpOpening = value; }
        }

        public string DeleteFlag__AM_DeleteFlag
        {
            get { return _DeleteFlag__AM_DeleteFlag; }
            set { _DeleteFlag__AM_DeleteFlag = value; }
        }

        public DateTime EntryDate__AM_EntryDate
        {
            get { return _EntryDate__AM_EntryDate; }
            set { _EntryDate__AM_EntryDate = value; }
        }

        public DateTime ModifiedDate__AM_ModifiedDate
        {
            get { return _ModifiedDate__AM_ModifiedDate; }
            set { _ModifiedDate__AM_ModifiedDate = value; }
        }

        public string MastrGroup
        {
            get { return _MastrGroup; }
            set { _MastrGroup = value; }
        }

        public bool Update_AgentFlag
        {
            get { return _Update_AgentFlags; }
            set { _Update_AgentFlags = value; }
        }

        /// <summary>
        /// ClearMaster writes through this property, so the Account passed to it needs a non-null
        /// AccDetails.
        /// </summary>
        public AccountDetail AccDetails
        {
            get { return ADetail; }
            set { ADetail = value; }
        }

        public List<referenceM> Openingreferences
        {
            get { return oOpeningRef; }
            set { oOpeningRef = value; }
        }

        public List<ABM6_Account.Defination.PersonDetail> CtPersonDetail
        {
            get { return PD; }
            set { PD = value; }
        }

        public List<CustomerBillDetail> CtBillDetail
        {
            get { return CD; }
            set { CD = value; }
        }



        /// <summary>
        /// Acts on the Account passed in, not on this instance. It resets the id, name, Mobile1,
        /// printing address and the detail's account id. Code, group, openings, flags and the three
        /// lists keep their values. The ref parameter is only read through and never reassigned,
        /// and it must not be null.
        /// </summary>
        public void ClearMaster(ref Account ObjAccount)
        {

            ObjAccount.Id__AM_AccId = 0;
            ObjAccount.Name__AM_AccName = "";

            ObjAccount.AccDetails.Mobile1__AD_Mobile1 = "";
            ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress = "";
            ObjAccount.AccDetails.AccID__AD_AccId = 0;
        }
        private string _DBName;
        public string DBName
        {
            get { return _DBName; }
            set { _DBName = value; }
        }

        private string _OpeningType;
        public string OpeningType
        {
            get { return _OpeningType; }
            set { _OpeningType = value; }
        }
        private string _StrAccIds;
        public string StrAccIds
        {
            get { return _StrAccIds; }
            set { _StrAccIds = value; }
        }

        private string _StrAccNames;
        public string StrAccNames
        {
            get { return _StrAccNames; }
            set { _StrAccNames = value; }
        }


    }


    public class Account : baseAccount
    {
        /// <summary>
        /// Default 
        /// </summary>
        public Account()
        {
            // Gives every Account the defaults Flag "A" and OpeningFlag 'F'.
            AM_Flag = "A";
            AM_OpeningFlag = 'F';
        }
    }


    /// <summary>
    /// Building a Supplier runs the baseAccount and Account constructors first. It therefore starts
    /// with the table name, empty lists and Flag "A" before the values below are set.
    /// </summary>
    public class Supplier : Account
    {
        protected Account ObjAcc;

        public Supplier(long GrpNo)
        {
            // The group number comes only from the constructor argument; there is no parameterless
            // Supplier constructor.
            AM_GrpNo = GrpNo;
            // Supplier sets the account type to "L" and the level to 3; both can still be changed
            // later through AccType__AM_AccType and Level__AM_Level.
            AM_AccType = "L";
            // This repeats the 'F' already set by Account's constructor.
            AM_OpeningFlag = 'F';
            AM_Level = 3;
            // A separate Account with its own defaults, detail and empty lists. Changing it does
            // not affect the supplier's own fields.
            ObjAcc = new Account();
        }

        public Account OAccount
        {
            get { return ObjAcc; }
            set { ObjAcc = value; }
        }
    }

}
