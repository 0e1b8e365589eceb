/*
 * Holds one stock_reference row's values as plain fields behind get/set properties, and hands the
 * table name to the inherited TableName in the constructor. No property validates, converts or
 * computes anything: each getter returns its backing field and each setter stores the value as
 * given. Properties whose names end in a double underscore and an SR_ name match the column in
 * their summary. HsnId, ItemName, HsnName, AccName, the Mtrs and Pcs figures, ItRemarks,
 * StockFlag, TFlag, TRate and TotalAmt carry no such suffix. Nothing in this class itself touches
 * the database.
 */
using System;
using MySql.Data.MySqlClient;



namespace ABM6_Voucher.Defination
{
    /// <summary>
    /// stock_reference Class
    /// </summary>
    public class Stockreference : LorraTor.AmiData
    {

        #region Private Variables
        /// <summary>
        /// Fields start at their language defaults until set: numbers at zero, strings at null and
        /// the date at DateTime.MinValue. A caller that skips a setter sees those values.
        /// </summary>
        private long id;
        /// <summary>
        /// macId, recId and userId are int while id is long, so values beyond the int range cannot
        /// be held in these three.
        /// </summary>
        private int macId;
        private int recId;
        private int userId;
        /// <summary>
        /// year is a string, so whatever text is assigned is kept as is, with no numeric check.
        /// </summary>
        private string year;
        private string type;
        private long accId;
        private long salesAccId;
        /// <summary>
        /// DateTime carries a time part too, and nothing here truncates it to a date.
        /// </summary>
        private DateTime date;
        private string invNo;
        private string baleNo;
        private string refNo;
        /// <summary>
        /// refNo and strRefNo are separate strings, and setting one leaves the other unchanged.
        /// </summary>
        private string strRefNo;
        private int srNo;
        /// <summary>
        /// srNo is an int and serialNo a long, and neither is derived from the other.
        /// </summary>
        private long serialNo;
        private long itemId;
        private long hsnId;
        private int unitId;
        /// <summary>
        /// srCut backs Cut__SR_Cut, while the separate cut field further down backs Cut. The two
        /// hold independent values, so writing one leaves the other as it was.
        /// </summary>
        private double srCut;
        private double qty;
        private double mtrs;
        private double rate;
        private long refId;
        private string refType;
        private string remarks;
        private string processType;
        /// <summary>
        /// The fourteen sized quantities from XS to 10XL, plus freeSize, are doubles that accept
        /// fractions and negatives. No code here adds them up or compares them with qty or pcs.
        /// </summary>
        private double sizeXS;
        private double sizeS;
        private double sizeM;
        private double sizeL;
        private double sizeXL;
        private double size2XL;
        private double size3XL;
        private double size4XL;
        private double size5XL;
        private double size6XL;
        private double size7XL;
        private double size8XL;
        private double size9XL;
        private double size10XL;
        private double freeSize;
        /// <summary>
        /// size is a string kept apart from the numeric size fields, and no code links its text to
        /// them.
        /// </summary>
        private string size;
        private string godown;
        private string rackNo;
        private string color;
        /// <summary>
        /// color and colorIds are separate strings with no syncing between them.
        /// </summary>
        private string colorIds;
        /// <summary>
        /// The flag fields clear, manualClear, returnFlag, stockFlag and tFlag are strings, and no
        /// set of allowed values is enforced here.
        /// </summary>
        private string clear;
        private string manualClear;
        private string returnFlag;
        private string jobType;
        private int level;
        /// <summary>
        /// From itemName down, the fields back properties without an SR_ column suffix.
        /// </summary>
        private string itemName;
        private string hsnName;
        private string accName;
        /// <summary>
        /// pendingMtrs, rcvdMtrs and currentMtrs are never derived from one another, so each holds
        /// only what was last assigned.
        /// </summary>
        private double pendingMtrs;
        private double rcvdMtrs;
        private double rcvdPcs;
        private double currentMtrs;
        private double cut;
        private double pcs;
        private string itRemarks;
        private string stockFlag;
        private string tFlag;
        private double tRate;
        /// <summary>
        /// totalAmt is not computed from qty and rate. Setting Qty to 10 and Rate to 5 leaves
        /// TotalAmt at 0 until it is assigned directly.
        /// </summary>
        private double totalAmt;
        #endregion
        /// <summary>
        /// Constructor for stock_reference
        /// </summary>
        public Stockreference()
        {
            // TableName comes from LorraTor.AmiData, so every new instance starts out naming
            // stock_reference.
            TableName = "stock_reference";
        }
        #region Public Properties

        /// <summary>
        /// SR_Id
        /// </summary>
        public long Id__SR_Id
        {
            // The id is a long and the setter accepts any value, including zero or negative.
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// SR_MacId
        /// </summary>
        public int MacId__SR_MacId
        {
            get { return macId; }
            set { macId = value; }
        }
        /// <summary>
        /// SR_RecId
        /// </summary>
        public int RecId__SR_RecId
        {
            get { return recId; }
            set { recId = value; }
        }
        /// <summary>
        /// SR_UserId
        /// </summary>
        public int UserId__SR_UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        /// <summary>
        /// SR_Year
        /// </summary>
        public string Year__SR_Year
        {
            // Returns the stored string, or null if Year was never assigned.
            get { return year; }
            set { year = value; }
        }
        /// <summary>
        /// SR_Type
        /// </summary>
        public string Type__SR_Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// SR_AccId
        /// </summary>
        public long AccId__SR_AccId
        {
            get { return accId; }
            set { accId = value; }
        }
        /// <summary>
        /// SR_SalesAccId
        /// </summary>
        public long SalesAccId__SR_SalesAccId
        {
            get { return salesAccId; }
            set { salesAccId = value; }
        }
        /// <summary>
        /// SR_Date
        /// </summary>
        public DateTime Date__SR_Date
        {
            // Returns DateTime.MinValue until assigned, since DateTime is a value type and cannot
            // be null.
            get { return date; }
            set { date = value; }
        }
        /// <summary>
        /// SR_InvNo
        /// </summary>
        public string InvNo__SR_InvNo
        {
            get { return invNo; }
            set { invNo = value; }
        }
        /// <summary>
        /// SR_BaleNo
        /// </summary>
        public string BaleNo__SR_BaleNo
        {
            get { return baleNo; }
            set { baleNo = value; }
        }
        /// <summary>
        /// SR_RefNo
        /// </summary>
        public string RefNo__SR_RefNo
        {
            get { return refNo; }
            set { refNo = value; }
        }
        /// <summary>
        /// SR_strRefNo
        /// </summary>
        public string StrRefNo__SR_strRefNo
        {
            // This property reads strRefNo, not refNo, so it is independent of RefNo__SR_RefNo.
            get { return strRefNo; }
            set { strRefNo = value; }
        }
        /// <summary>
        /// SR_SRNo
        /// </summary>
        public int SrNo__SR_SRNo
        {
            get { return srNo; }
            set { srNo = value; }
        }
        /// <summary>
        /// SR_SerialNo
        /// </summary>
        public long SerialNo__SR_SerialNo
        {
            get { return serialNo; }
            set { serialNo = value; }
        }
        /// <summary>
        /// SR_ItemId
        /// </summary>
        public long ItemId__SR_ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }

        public long HsnId
        {
            // Unlike its neighbours, HsnId has no summary and no SR_ suffix, and it stores into
            // hsnId.
            get { return hsnId; }
            set { hsnId = value; }
        }

        /// <summary>
        /// SR_UnitId
        /// </summary>
        public int UnitId__SR_UnitId
        {
            get { return unitId; }
            set { unitId = value; }
        }
        /// <summary>
        /// SR_Cut
        /// </summary>
        public double Cut__SR_Cut
        {
            // This reads srCut, not the cut field used by the Cut property further down.
            get { return srCut; }
            set { srCut = value; }
        }
        /// <summary>
        /// SR_Qty
        /// </summary>
        public double Qty__SR_Qty
        {
            get { return qty; }
            set { qty = value; }
        }
        /// <summary>
        /// SR_Mtrs
        /// </summary>
        public double Mtrs__SR_Mtrs
        {
            get { return mtrs; }
            set { mtrs = value; }
        }
        /// <summary>
        /// SR_Rate
        /// </summary>
        public double Rate__SR_Rate
        {
            get { return rate; }
            set { rate = value; }
        }
        /// <summary>
        /// SR_RefId
        /// </summary>
        public long RefId__SR_RefId
        {
            get { return refId; }
            set { refId = value; }
        }
        /// <summary>
        /// SR_RefType
        /// </summary>
        public string RefType__SR_RefType
        {
            get { return refType; }
            set { refType = value; }
        }
        /// <summary>
        /// SR_Remarks
        /// </summary>
        public string Remarks__SR_Remarks
        {
            get { return remarks; }
            set { remarks = value; }
        }
        /// <summary>
        /// SR_ProcessType
        /// </summary>
        public string ProcessType__SR_ProcessType
        {
            get { return processType; }
            set { processType = value; }
        }
        /// <summary>
        /// SR_XS
        /// </summary>
        public double XS__SR_XS
        {
            // The size properties store raw doubles with no rounding or range check.
            get { return sizeXS; }
            set { sizeXS = value; }
        }
        /// <summary>
        /// SR_S
        /// </summary>
        public double S__SR_S
        {
            get { return sizeS; }
            set { sizeS = value; }
        }
        /// <summary>
        /// SR_M
        /// </summary>
        public double M__SR_M
        {
            get { return sizeM; }
            set { sizeM = value; }
        }
        /// <summary>
        /// SR_L
        /// </summary>
        public double L__SR_L
        {
            get { return sizeL; }
            set { sizeL = value; }
        }
        /// <summary>
        /// SR_XL
        /// </summary>
        public double XL__SR_XL
        {
            get { return sizeXL; }
            set { sizeXL = value; }
        }
        /// <summary>
        /// SR_2XL
        /// </summary>
        public double TwoXL__SR_2XL
        {
            get { return size2XL; }
            set { size2XL = value; }
        }
        /// <summary>
        /// SR_3XL
        /// </summary>
        public double ThreeXL__SR_3XL
        {
            get { return size3XL; }
            set { size3XL = value; }
        }
        /// <summary>
        /// SR_4XL
        /// </summary>
        public double FourXL__SR_4XL
        {
            get { return size4XL; }
            set { size4XL = value; }
        }
        /// <summary>
        /// SR_5XL
        /// </summary>
        public double FiveXL__SR_5XL
        {
            get { return size5XL; }
            set { size5XL = value; }
        }
        /// <summary>
        /// SR_6XL
        /// </summary>
        public double SixXL__SR_6XL
        {
            get { return size6XL; }
            set { size6XL = value; }
        }
        /// <summary>
        /// SR_7XL
        /// </summary>
        public double SevenXL__SR_7XL
        {
            get { return size7XL; }
            set { size7XL = value; }
        }
        /// <summary>
        /// SR_8XL
        /// </summary>
        public double EightXL__SR_8XL
        {
            get { return size8XL; }
            set { size8XL = value; }
        }
        /// <summary>
        /// SR_9XL
        /// </summary>
        public double NineXL__SR_9XL
        {
            get { return size9XL; }
            set { size9XL = value; }
        }
        /// <summary>
        /// SR_10XL
        /// </summary>
        public double TenXL__SR_10XL
        {
            get { return size10XL; }
            set { size10XL = value; }
        }
        /// <summary>
        /// SR_FREESIZE
        /// </summary>
        public double FREESIZE__SR_FREESIZE
        {
            // FREESIZE is held apart from the XS to 10XL quantities and is not derived from them.
            get { return freeSize; }
            set { freeSize = value; }
        }
        /// <summary>
        /// SR_Size
        /// </summary>
        public string Size__SR_Size
        {
            // Size__SR_Size holds text, unlike the numeric size properties above it.
            get { return size; }
            set { size = value; }
        }
        /// <summary>
        /// SR_Godown
        /// </summary>
        public string Godown__SR_Godown
        {
            get { return godown; }
            set { godown = value; }
        }
        /// <summary>
        /// SR_RackNo
        /// </summary>
        public string RackNo__SR_RackNo
        {
            get { return rackNo; }
            set { rackNo = value; }
        }
        /// <summary>
        /// SR_Color
        /// </summary>
        public string Color__SR_Color
        {
            get { return color; }
            set { color = value; }
        }
        /// <summary>
        /// SR_ColorIds
        /// </summary>
        public string ColorIds__SR_ColorIds
        {
            get { return colorIds; }
            set { colorIds = value; }
        }
        /// <summary>
        /// SR_Clear
        /// </summary>
        public string Clear__SR_Clear
        {
            get { return clear; }
            set { clear = value; }
        }
        /// <summary>
        /// SR_ManualClear
        /// </summary>
        public string ManualClear__SR_ManualClear
        {
            get { return manualClear; }
            set { manualClear = value; }
        }
        /// <summary>
        /// SR_Return
        /// </summary>
        public string Return__SR_Return
        {
            // Return__SR_Return reads and writes the returnFlag field.
            get { return returnFlag; }
            set { returnFlag = value; }
        }
        /// <summary>
        /// SR_JobType
        /// </summary>
        public string JobType__SR_JobType
        {
            get { return jobType; }
            set { jobType = value; }
        }
        /// <summary>
        /// SR_Level
        /// </summary>
        public int Level__SR_Level
        {
            get { return level; }
            // Level is an int with no bounds check, so any value is stored.
            set { level = value; }
        }
        /// <summary>
        /// Description for ItemName.
        /// </summary>
        public string ItemName
        {
            // ItemName begins the group of properties that have no SR_ column suffix.
            get { return itemName; }
            set { itemName = value; }
        }
        /// <summary>
        /// Description for HsnName.
        /// </summary>
        public string HsnName
        {
            get { return hsnName; }
            set { hsnName = value; }
        }
        /// <summary>
        /// Description for AccName.
        /// </summary>
        public string AccName
        {
            get { return accName; }
            set { accName = value; }
        }
        /// <summary>
        /// Description for Pending.
        /// </summary>
        public double PendingMtrs
        {
            get { return pendingMtrs; }
            set { pendingMtrs = value; }
        }
        /// <summary>
        /// Description for Rcvd.
        /// </summary>
        public double RcvdMtrs
        {
            get { return rcvdMtrs; }
            set { rcvdMtrs = value; }
        }
        /// <summary>
        /// Description for Rcvd.
        /// </summary>
        public double RcvdPcs
        {
            get { return rcvdPcs; }
            set { rcvdPcs = value; }
        }
        /// <summary>
        /// Description for Current.
        /// </summary>
        public double CurrentMtrs
        {
            get { return currentMtrs; }
            set { currentMtrs = value; }
        }
        /// <summary>
        /// Description for Cut.
        /// </summary>
        public double Cut
        {
            // Cut reads the cut field, which is independent of Cut__SR_Cut and its srCut field.
            get { return cut; }
            set { cut = value; }
        }
        /// <summary>
        /// Description for Pcs.
        /// </summary>
        public double Pcs
        {
            get { return pcs; }
            set { pcs = value; }
        }
        /// <summary>
        /// Description for ItRemarks.
        /// </summary>
        public string ItRemarks
        {
            get { return itRemarks; }
            set { itRemarks = value; }
        }
        /// <summary>
        /// Description for Stock.
        /// </summary>
        public string StockFlag
        {
            get { return stockFlag; }
            // StockFlag and TFlag take any string, and nothing here limits them to particular
            // values.
            set { stockFlag = value; }
        }
        /// <summary>
        /// Description for TFlag.
        /// </summary>
        public string TFlag
        {
            get { return tFlag; }
            set { tFlag = value; }
        }
        /// <summary>
        /// Description for TRate.
        /// </summary>
        public double TRate
        {
            get { return tRate; }
            // TRate is stored apart from Rate__SR_Rate, and setting one does not change the other.
            set { tRate = value; }
        }
        /// <summary>
        /// Description for TotalAmt.
        /// </summary>
        public double TotalAmt
        {
            get { return totalAmt; }
            // Returns only the last value assigned, never a figure worked out from the other
            // fields.
            set { totalAmt = value; }
        }

        #endregion

    }
}
