/*
 * Defines two plain record classes derived from AmiData: one tied to the Comp_Master table and one
 * to versionupdate_master. Each names its table by setting the inherited TableName in its
 * constructor. Every value sits in a private field behind a property with no checks or conversion,
 * so anything assigned, including null strings, is stored and returned unchanged. Most property
 * names join a readable name and a CM_ or V_ tagged token with a double underscore, while a few,
 * such as Custname or ClientName, carry no such token.
 */
using System;
using LorraTor;

namespace ABM6_Complaint.Defination
{
    /// <summary>
    /// Holds the values tied to the Comp_Master table name set in its constructor; nothing here
    /// validates or links them, so an id such as CustId__CM_CustId and a name such as Custname can
    /// disagree without any error.
    /// </summary>
    public class Cust_Comp : AmiData
    {
        private long id;
        private int macId;
        private int recId;
        private int userId;
        private string year;
        private string prefix;
        private int no;
        private string compNo;
        private string complainNo;
        /// <summary>
        /// Like the other DateTime fields, this reads DateTime.MinValue until assigned, because C#
        /// zero-initialises struct fields.
        /// </summary>
        private DateTime date;
        private long custId;
        private long mainEngId;
        private long categoryId;
        private long compTypeId;
        private string compReport;
        private string reportBy;
        private string reportBy2;
        private string reportBy3;
        private string mobNo;
        private string mobNo2;
        private string mobNo3;
        private string phoneNo;
        private string remarks;
        private long enggId;
        private long refId;
        private string priority;
        private string status;
        /// <summary>
        /// A char that has not been assigned reads '\0', so code testing Type__CM_Type against a
        /// letter sees no match on a fresh instance.
        /// </summary>
        private char type;
        private string version;
        private string dbPath;
        /// <summary>
        /// This field is separate from custName further down, so Custname and
        /// CustName__CM_CustomerName read and write different storage and setting one leaves the
        /// other unchanged.
        /// </summary>
        private string custname;
        private string custCode;
        private string mainEng;
        private string enggName;
        private string categoryName;
        private string compType;
        private string area;
        private string report;
        private string refName;
        private string refBy;
        private string manual;
        private string product;
        private string engId1;
        /// <summary>
        /// Amounts are binary double values, so decimal sums can pick up rounding error; for
        /// example 0.1 plus 0.2 gives 0.30000000000000004.
        /// </summary>
        private double amount;
        private string extra1;
        private string custName;
        private double custAmount;
        /// <summary>
        /// Both payment check fields are plain chars with no restriction on which character they
        /// hold, and each reads '\0' until set.
        /// </summary>
        private char chkSuppPymt;
        private char chkCustPymt;
        /// <summary>
        /// spDate and cpDate start at DateTime.MinValue, which code reading them cannot tell apart
        /// from a date that was deliberately set to that minimum.
        /// </summary>
        private DateTime spDate;
        private DateTime cpDate;

        public Cust_Comp()
        {
            // Setting the inherited TableName is the only construction step, so every new instance
            // already names Comp_Master before any property is assigned.
            TableName = "Comp_Master";
        }

        /// <summary>
        /// From here the pattern is a readable name, a double underscore, then a CM_ tagged token;
        /// renaming either half gives a different public property name.
        /// </summary>
        public long Id__CM_Id { get { return id; } set { id = value; } }
        public int MacId__CM_MacId { get { return macId; } set { macId = value; } }
        public int RecId__CM_RecId { get { return recId; } set { recId = value; } }
        public int UserId__CM_UserId { get { return userId; } set { userId = value; } }
        public string Year__CM_Year { get { return year; } set { year = value; } }
        public string Prefix__CM_Prefix { get { return prefix; } set { prefix = value; } }
        public int No__CM_No { get { return no; } set { no = value; } }
        public string CompNo__CM_CompNo { get { return compNo; } set { compNo = value; } }
        public string ComplainNo__CM_ComplainNo { get { return complainNo; } set { complainNo = value; } }
        public DateTime Date__CM_Date { get { return date; } set { date = value; } }
        public long CustId__CM_CustId { get { return custId; } set { custId = value; } }
        public long MainEngId__CM_MainEngId { get { return mainEngId; } set { mainEngId = value; } }
        public long CategoryId__CM_CategoryId { get { return categoryId; } set { categoryId = value; } }
        public long CompTypeId__CM_CompTypeId { get { return compTypeId; } set { compTypeId = value; } }
        public string CompReport__CM_CompReport { get { return compReport; } set { compReport = value; } }
        public string ReportBy__CM_ReportBy { get { return reportBy; } set { reportBy = value; } }
        public string ReportBy2__CM_ReportBy2 { get { return reportBy2; } set { reportBy2 = value; } }
        public string ReportBy3__CM_ReportBy3 { get { return reportBy3; } set { reportBy3 = value; } }
        public string MobNo__CM_MobNo { get { return mobNo; } set { mobNo = value; } }
        public string MobNo2__CM_MobNo2 { get { return mobNo2; } set { mobNo2 = value; } }
        public string MobNo3__CM_MobNo3 { get { return mobNo3; } set { mobNo3 = value; } }
        public string PhoneNo__CM_PhoneNo { get { return phoneNo; } set { phoneNo = value; } }
        public string Remarks__CM_Remarks { get { return remarks; } set { remarks = value; } }
        public long EnggId__CM_EnggId { get { return enggId; } set { enggId = value; } }
        public long RefId__CM_RefId { get { return refId; } set { refId = value; } }
        public string Priority__CM_Priority { get { return priority; } set { priority = value; } }
        public string Status__CM_Status { get { return status; } set { status = value; } }
        public char Type__CM_Type { get { return type; } set { type = value; } }
        public string Version__CM_Version { get { return version; } set { version = value; } }
        public string DBPath__CM_DBPath { get { return dbPath; } set { dbPath = value; } }
        /// <summary>
        /// Custname through RefName carry no double-underscore token, unlike the properties before
        /// and after them.
        /// </summary>
        public string Custname { get { return custname; } set { custname = value; } }
        public string CustCode { get { return custCode; } set { custCode = value; } }
        public string MainEng { get { return mainEng; } set { mainEng = value; } }
        public string EnggName { get { return enggName; } set { enggName = value; } }
        public string CategoryName { get { return categoryName; } set { categoryName = value; } }
        public string CompType { get { return compType; } set { compType = value; } }
        public string Area { get { return area; } set { area = value; } }
        public string Report { get { return report; } set { report = value; } }
        public string RefName { get { return refName; } set { refName = value; } }
        public string RefBy__CM_RefBy { get { return refBy; } set { refBy = value; } }
        public string Manual__CM_Manual { get { return manual; } set { manual = value; } }
        public string Product__CM_Product { get { return product; } set { product = value; } }
        public string EngId1__CM_EngId1 { get { return engId1; } set { engId1 = value; } }
        public double Amount__CM_Amount { get { return amount; } set { amount = value; } }
        /// <summary>
        /// The token after the double underscore here starts with cm_ in lower case, while the
        /// neighbouring properties use CM_.
        /// </summary>
        public string Extra1__cm_Extra1 { get { return extra1; } set { extra1 = value; } }
        /// <summary>
        /// This is the second customer-name property; its token is CM_CustomerName, and it is
        /// backed by custName, not by the custname field behind Custname.
        /// </summary>
        public string CustName__CM_CustomerName { get { return custName; } set { custName = value; } }
        public double CustAmount__CM_CustAmount { get { return custAmount; } set { custAmount = value; } }
        public char ChkSuppPymt__CM_ChkSuppPymt { get { return chkSuppPymt; } set { chkSuppPymt = value; } }
        public char ChkCustPymt__CM_ChkCustPymt { get { return chkCustPymt; } set { chkCustPymt = value; } }
        public DateTime SPDate__CM_SPDate { get { return spDate; } set { spDate = value; } }
        public DateTime CPDate__CM_CPDate { get { return cpDate; } set { cpDate = value; } }
    }

    /// <summary>
    /// Holds the values tied to versionupdate_master, in the same field-and-property layout as
    /// Cust_Comp but with V_ tagged tokens.
    /// </summary>
    public class VersionUpdateMaster : AmiData
    {
        private long id;
        private int macId;
        private int recId;
        private int userId;
        private string year;
        private string prefix;
        /// <summary>
        /// versionNo is an int, while versionNumber is a separate string, so assigning one never
        /// updates the other.
        /// </summary>
        private int versionNo;
        private string versionNumber;
        private string pName;
        private DateTime date;
        private DateTime backUpDate;
        /// <summary>
        /// The field name is spelled clienId, and its property is ClienId__V_ClienId, so code must
        /// use that exact spelling.
        /// </summary>
        private long clienId;
        private long versionId;
        private string bugReport;
        private string update;
        private string engName;
        private string remarks;
        private string clientName;
        private string versionName;

        public VersionUpdateMaster()
        {
            // As in Cust_Comp, setting TableName is the only work the constructor does, and it
            // happens before any property value is stored.
            TableName = "versionupdate_master";
        }

        public long Id__V_Id { get { return id; } set { id = value; } }
        public int MacId__V_MacId { get { return macId; } set { macId = value; } }
        public int RecId__V_RecId { get { return recId; } set { recId = value; } }
        public int UserId__V_UserId { get { return userId; } set { userId = value; } }
        public string Year__V_Year { get { return year; } set { year = value; } }
        public string Prefix__V_Prefix { get { return prefix; } set { prefix = value; } }
        public int VersionNo__V_VersionNo { get { return versionNo; } set { versionNo = value; } }
        public string VersionNumber__V_VersionNumber { get { return versionNumber; } set { versionNumber = value; } }
        public string PName__V_PName { get { return pName; } set { pName = value; } }
        public DateTime Date__V_Date { get { return date; } set { date = value; } }
        public DateTime BackUpDate__V_BackUpDate { get { return backUpDate; } set { backUpDate = value; } }
        public long ClienId__V_ClienId { get { return clienId; } set { clienId = value; } }
        public long VersionId__V_VersionId { get { return versionId; } set { versionId = value; } }
        public string BugReport__V_BugReport { get { return bugReport; } set { bugReport = value; } }
        public string Update__V_Update { get { return update; } set { update = value; } }
        public string EngName__V_EngName { get { return engName; } set { engName = value; } }
        /// <summary>
        /// The token after the double underscore here starts with v_ in lower case, unlike the V_
        /// tokens used by the other properties.
        /// </summary>
        public string Remarks__v_Remarks { get { return remarks; } set { remarks = value; } }
        /// <summary>
        /// ClientName and VersionName have no double-underscore token, and nothing in this class
        /// fills them from ClienId__V_ClienId or VersionId__V_VersionId.
        /// </summary>
        public string ClientName { get { return clientName; } set { clientName = value; } }
        public string VersionName { get { return versionName; } set { versionName = value; } }
    }
}
