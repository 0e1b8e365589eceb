/*
 * Holds search and report criteria as one mutable object of independent values: IDs, names, date
 * bounds, amount and quantity limits, flags and reference numbers. Each public property reads and
 * writes its own private field directly, so a value comes back exactly as it was last assigned. No
 * member validates its input, converts between formats or updates another member. A caller fills
 * in only the criteria it needs and passes the object on; anything it leaves alone keeps its
 * language default.
 */
using System;

namespace ABM6_Item.Defination
{
    /// <summary>
    /// No constructor is declared, so a new instance starts with every long, int and double at
    /// zero, every string null, Cleared as '\0' and each DateTime at DateTime.MinValue. The class
    /// cannot tell an unset criterion from one assigned zero, null or MinValue, so callers must
    /// agree on what those defaults mean.
    /// </summary>
    public class ItemFilter
    {
        /// <summary>
        /// Each ID field is separate from its matching name field: setting PartyId never fills
        /// PartyName, and CustId never touches CustomerName.
        /// </summary>
        private long _PartyId;
        private long _CustId;
        private string _PartyName;
        private string _CustomerName;
        private long _SuppPartyId;
        private string _SuppPartyName;
        private long _SuppId;
        private long _HasteId;
        private string _SupplierName;
        private long _AgentId;
        private string _AgentName;
        /// <summary>
        /// FromDate, ToDate and DueDate are not compared with each other, so FromDate can be later
        /// than ToDate. A range such as 10 March to 1 March is stored as given.
        /// </summary>
        private DateTime _FromDate;
        private DateTime _ToDate;
        private DateTime _DueDate;
        /// <summary>
        /// DateWise is a free string. Nothing here restricts it to known values.
        /// </summary>
        private string _DateWise;
        private int _AmiMonthId;
        private string _StationType;
        /// <summary>
        /// Cleared (a char) and strCleared (a string) are two separate fields. Assigning one leaves
        /// the other unchanged, so both can hold different values at once.
        /// </summary>
        private char _Cleared;
        private string _strCleared;
        private string _InvoiceNo;
        private string _strEndNum;
        private string _strStartNum;
        private string _LRNo;
        private double _Rate;
        /// <summary>
        /// AmountFrom and AmountTo are not ordered or range-checked. Both default to 0, so an
        /// untouched filter reads as a 0-to-0 amount range.
        /// </summary>
        private double _AmountFrom;
        private double _AmountTo;
        private string _TransportName;
        private string _DeliveryAt;
        private string _FilterAccType;
        private string _CustRefNo;
        private string _OtherRefNo;
        private string _City;
        private string _CashCredit;
        private string _InvType;
        /// <summary>
        /// StartDate and EndDate are strings with no link to the DateTime fields FromDate and
        /// ToDate. They are never parsed, so any text, including an empty string, is kept.
        /// </summary>
        private string _StartDate;
        private string _EndDate;
        private string _ItemName;
        private long _GrpNo;
        private long _ItemId;
        private long _Id;
        private long _SalesId;
        private long _DupattaItem;
        private string _color;
        private string _Suffix;
        private string _SuffixSL;
        private long _TDSAccId;
        private string _BillType;
        private string _QtyType;
        private string _GenerateComm;
        private string _SalesAccIdNotIn;
        private string _PaidType;
        private string _SalesAccId;
        private string _OrderNo;
        private string _ChallanNo;
        private string _ChallanRcvd;
        /// <summary>
        /// No1 and No2 are plain ints that default to 0. No relation between them is enforced.
        /// </summary>
        private int _No1;
        private int _No2;
        private string _Flag;
        private long _Cust2Id;
        private long _UserId;
        private string _LastYearFlag;
        private string _CityFlag;
        private string _BaleNoTran;
        private string _MainProduct;
        private string _JobInFlag;
        /// <summary>
        /// SalesAccIds, SalesAccId and SalesAccIdNotIn are three independent strings. Setting one
        /// does not clear or change the others.
        /// </summary>
        private string _SalesAccIds;
        private string _Complex;
        private string _OrderByFlag;
        private string _PurSuffixFlag;
        private string _SuppCity;
        private string _SuppCityFlag;
        private long _CommAccId;
        private long _EditId;
        /// <summary>
        /// SuppIds and CustIds each hold one string. The class never splits or checks its contents.
        /// </summary>
        private string _SuppIds;
        private string _CustIds;
        private string _CommFlag;
        private string _RollNo;
        private string _Category;
        private string _MonthType;
        /// <summary>
        /// RateOperator and QtyOperator are stored apart from the numbers Rate and Qty. The
        /// operator text is not checked, and setting an operator does not require its number, or
        /// the reverse.
        /// </summary>
        private string _RateOperator;
        private string _QtyOperator;
        /// <summary>
        /// Qty is a double that defaults to 0, like Rate.
        /// </summary>
        private double _Qty;

        /// <summary>
        /// As with every property in this class, the getter returns the backing field and the
        /// setter overwrites it, with no validation, event or side effect.
        /// </summary>
        public long PartyId
        {
            get { return _PartyId; }
            set { _PartyId = value; }
        }
        public long CustId
        {
            get { return _CustId; }
            set { _CustId = value; }
        }
        public string PartyName
        {
            get { return _PartyName; }
            set { _PartyName = value; }
        }
        public string CustomerName
        {
            get { return _CustomerName; }
            set { _CustomerName = value; }
        }
        public long SuppPartyId
        {
            get { return _SuppPartyId; }
            set { _SuppPartyId = value; }
        }
        public string SuppPartyName
        {
            get { return _SuppPartyName; }
            set { _SuppPartyName = value; }
        }
        public long SuppId
        {
            get { return _SuppId; }
            set { _SuppId = value; }
        }
        public long HasteId
        {
            get { return _HasteId; }
            set { _HasteId = value; }
        }
        public string SupplierName
        {
            get { return _SupplierName; }
            set { _SupplierName = value; }
        }
        public long AgentId
        {
            get { return _AgentId; }
            set { _AgentId = value; }
        }
        public string AgentName
        {
            get { return _AgentName; }
            set { _AgentName = value; }
        }
        /// <summary>
        /// DateTime is a value type, so the getter returns a copy. Changing that copy does not
        /// alter the stored FromDate.
        /// </summary>
        public DateTime FromDate
        {
            get { return _FromDate; }
            set { _FromDate = value; }
        }
        public DateTime ToDate
        {
            get { return _ToDate; }
            set { _ToDate = value; }
        }
        public DateTime DueDate
        {
            get { return _DueDate; }
            set { _DueDate = value; }
        }
        public string DateWise
        {
            get { return _DateWise; }
            set { _DateWise = value; }
        }
        public int AmiMonthId
        {
            get { return _AmiMonthId; }
            set { _AmiMonthId = value; }
        }
        public string StationType
        {
            get { return _StationType; }
            set { _StationType = value; }
        }
        /// <summary>
        /// A char cannot be null. An unassigned Cleared reads as '\0', not as empty text.
        /// </summary>
        public char Cleared
        {
            get { return _Cleared; }
            set { _Cleared = value; }
        }
        public string strCleared
        {
            get { return _strCleared; }
            set { _strCleared = value; }
        }
        public string InvoiceNo
        {
            get { return _InvoiceNo; }
            set { _InvoiceNo = value; }
        }
        public string strEndNum
        {
            get { return _strEndNum; }
            set { _strEndNum = value; }
        }
        public string strStartNum
        {
            get { return _strStartNum; }
            set { _strStartNum = value; }
        }
        public string LRNo
        {
            get { return _LRNo; }
            set { _LRNo = value; }
        }
        /// <summary>
        /// Any double is accepted, including negative values, NaN and infinities.
        /// </summary>
        public double Rate
        {
            get { return _Rate; }
            set { _Rate = value; }
        }
        /// <summary>
        /// Pairs with AmountTo. Neither setter looks at the other value, so AmountFrom 500 with
        /// AmountTo 100 is stored unchanged.
        /// </summary>
        public double AmountFrom
        {
            get { return _AmountFrom; }
            set { _AmountFrom = value; }
        }
        public double AmountTo
        {
            get { return _AmountTo; }
            set { _AmountTo = value; }
        }
        public string TransportName
        {
            get { return _TransportName; }
            set { _TransportName = value; }
        }
        public string DeliveryAt
        {
            get { return _DeliveryAt; }
            set { _DeliveryAt = value; }
        }
        public string FilterAccType
        {
            get { return _FilterAccType; }
            set { _FilterAccType = value; }
        }
        public string CustRefNo
        {
            get { return _CustRefNo; }
            set { _CustRefNo = value; }
        }
        public string OtherRefNo
        {
            get { return _OtherRefNo; }
            set { _OtherRefNo = value; }
        }
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }
        public string CashCredit
        {
            get { return _CashCredit; }
            set { _CashCredit = value; }
        }
        public string InvType
        {
            get { return _InvType; }
            set { _InvType = value; }
        }
        /// <summary>
        /// Text is stored exactly as given. No date format is applied or checked.
        /// </summary>
        public string StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }
        public string EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }
        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; }
        }
        public long GrpNo
        {
            get { return _GrpNo; }
            set { _GrpNo = value; }
        }
        public long ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }
        public long Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public long SalesId
        {
            get { return _SalesId; }
            set { _SalesId = value; }
        }
        public long DupattaItem
        {
            get { return _DupattaItem; }
            set { _DupattaItem = value; }
        }
        /// <summary>
        /// Unlike the other properties, this name is lower-case. Any code that binds by exact
        /// property name must use the spelling color.
        /// </summary>
        public string color
        {
            get { return _color; }
            set { _color = value; }
        }
        public string Suffix
        {
            get { return _Suffix; }
            set { _Suffix = value; }
        }
        public string SuffixSL
        {
            get { return _SuffixSL; }
            set { _SuffixSL = value; }
        }
        public long TDSAccId
        {
            get { return _TDSAccId; }
            set { _TDSAccId = value; }
        }
        public string BillType
        {
            get { return _BillType; }
            set { _BillType = value; }
        }
        public string QtyType
        {
            get { return _QtyType; }
            set { _QtyType = value; }
        }
        public string GenerateComm
        {
            get { return _GenerateComm; }
            set { _GenerateComm = value; }
        }
        public string SalesAccIdNotIn
        {
            get { return _SalesAccIdNotIn; }
            set { _SalesAccIdNotIn = value; }
        }
        public string PaidType
        {
            get { return _PaidType; }
            set { _PaidType = value; }
        }
        public string SalesAccId
        {
            get { return _SalesAccId; }
            set { _SalesAccId = value; }
        }
        public string OrderNo
        {
            get { return _OrderNo; }
            set { _OrderNo = value; }
        }
        public string ChallanNo
        {
            get { return _ChallanNo; }
            set { _ChallanNo = value; }
        }
        public string ChallanRcvd
        {
            get { return _ChallanRcvd; }
            set { _ChallanRcvd = value; }
        }
        /// <summary>
        /// Stores the int exactly as given, including negative values and zero.
        /// </summary>
        public int No1
        {
            get { return _No1; }
            set { _No1 = value; }
        }
        public int No2
        {
            get { return _No2; }
            set { _No2 = value; }
        }
        public string Flag
        {
            get { return _Flag; }
            set { _Flag = value; }
        }
        public long Cust2Id
        {
            get { return _Cust2Id; }
            set { _Cust2Id = value; }
        }
        public long UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        public string LastYearFlag
        {
            get { return _LastYearFlag; }
            set { _LastYearFlag = value; }
        }
        public string CityFlag
        {
            get { return _CityFlag; }
            set { _CityFlag = value; }
        }
        public string BaleNoTran
        {
            get { return _BaleNoTran; }
            set { _BaleNoTran = value; }
        }
        public string MainProduct
        {
            get { return _MainProduct; }
            set { _MainProduct = value; }
        }
        public string JobInFlag
        {
            get { return _JobInFlag; }
            set { _JobInFlag = value; }
        }
        /// <summary>
        /// The whole string is stored as one value, and no item in it is parsed or deduplicated.
        /// </summary>
        public string SalesAccIds
        {
            get { return _SalesAccIds; }
            set { _SalesAccIds = value; }
        }
        public string Complex
        {
            get { return _Complex; }
            set { _Complex = value; }
        }
        public string OrderByFlag
        {
            get { return _OrderByFlag; }
            set { _OrderByFlag = value; }
        }
        public string PurSuffixFlag
        {
            get { return _PurSuffixFlag; }
            set { _PurSuffixFlag = value; }
        }
        public string SuppCity
        {
            get { return _SuppCity; }
            set { _SuppCity = value; }
        }
        public string SuppCityFlag
        {
            get { return _SuppCityFlag; }
            set { _SuppCityFlag = value; }
        }
        public long CommAccId
        {
            get { return _CommAccId; }
            set { _CommAccId = value; }
        }
        public long EditId
        {
            get { return _EditId; }
            set { _EditId = value; }
        }
        /// <summary>
        /// Set independently of SuppId. Filling SuppIds leaves SuppId at whatever it held, zero by
        /// default.
        /// </summary>
        public string SuppIds
        {
            get { return _SuppIds; }
            set { _SuppIds = value; }
        }
        public string CustIds
        {
            get { return _CustIds; }
            set { _CustIds = value; }
        }
        public string CommFlag
        {
            get { return _CommFlag; }
            set { _CommFlag = value; }
        }
        public string RollNo
        {
            get { return _RollNo; }
            set { _RollNo = value; }
        }
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
        public string MonthType
        {
            get { return _MonthType; }
            set { _MonthType = value; }
        }
        /// <summary>
        /// Any string is accepted, including null or empty text, and it is never compared against a
        /// list of allowed operators.
        /// </summary>
        public string RateOperator
        {
            get { return _RateOperator; }
            set { _RateOperator = value; }
        }
        public string QtyOperator
        {
            get { return _QtyOperator; }
            set { _QtyOperator = value; }
        }
        /// <summary>
        /// Like Rate, Qty accepts any double. Its meaning alongside QtyOperator and QtyType rests
        /// on the caller.
        /// </summary>
        public double Qty
        {
            get { return _Qty; }
            set { _Qty = value; }
        }
    }
}
