/*
 * Holds the values of one quote line as a plain data object built on AmiData, with the constructor
 * setting the inherited TableName to "quote_transaction". The class covers item identity,
 * quantities, rates, discounts, taxes, per-size quantities, dates, references and free-text
 * fields. Every property here is a plain pass-through: the getter returns its backing field and
 * the setter stores the value unchanged, with no validation, rounding or recalculation. Totals,
 * tax amounts and pending quantities therefore hold only what a caller last assigned, and nothing
 * in this class keeps related fields consistent. Until set, numbers read 0, strings null, dates
 * DateTime.MinValue and the flag false.
 */
namespace ABM6_Quote.Defination
{
    #region Using Directives
    using LorraTor;
    using System;
    #endregion

    /// <summary>
    /// One instance describes one line of a quote. Callers fill it through the properties, and each
    /// property reads and writes a single backing field. Any persistence or loading behaviour comes
    /// from AmiData, not from this class.
    /// </summary>
    public class QuoteTransaction : AmiData
    {
        /// <summary>
        /// Runs after the AmiData parameterless constructor, so the TableName assigned here is what
        /// the instance holds once construction finishes. No other field is initialised, so each
        /// one keeps its language default.
        /// </summary>
        public QuoteTransaction()
        {
            // The literal must match the table name that callers expect for quote lines. Renaming
            // it changes what every new instance reports through TableName.
            this.TableName = "quote_transaction";
        }

        #region Variables
        /// <summary>
        /// These fields are protected, so a subclass can read or write them directly instead of
        /// going through the properties. Because the properties add no logic, both routes give the
        /// same result today. Any logic later added to a setter would be skipped by direct field
        /// writes.
        /// </summary>
        protected long IT_Id;
        protected string IT_GrpName;
        protected int IT_SrNo;
        protected int IT_ItemId;
        protected string _ItemName;
        protected double IT_Cut;
        protected double IT_Packing;
        protected double IT_Pcs;
        protected double IT_Mtrs;
        protected string IT_RateType;
        protected double IT_StockQty;
        protected double IT_InvQty;
        protected double IT_Rate;
        protected double IT_SubTotal;
        protected string IT_Desc1;
        protected string IT_Desc2;
        protected string IT_Desc3;
        protected string IT_Desc4;
        protected string IT_Extra1;
        protected string IT_Extra2;
        protected string IT_Extra3;
        protected string IT_Extra4;
        protected string IT_Remark1;
        protected string IT_Remark2;
        protected string IT_Remark3;
        protected string IT_Remark4;
        protected string IT_StockRemarks;
        /// <summary>
        /// Stored as a double even though ChallanId and OrderId use long. A double represents
        /// integers exactly only up to 2^53. For example, 9007199254740993 assigned here reads back
        /// as 9007199254740992.
        /// </summary>
        protected double IT_refId;
        protected string IT_RefType;
        /// <summary>
        /// Both clearing markers are strings rather than booleans, so their meaning depends on the
        /// text that callers agree on. An unset instance holds null in both.
        /// </summary>
        protected string IT_Cleared;
        protected string IT_ManualCLeared;
        /// <summary>
        /// Unlike the IT_ fields above, these are private, so subclasses can reach them only
        /// through the matching properties.
        /// </summary>
        private long _SerialNo;
        private string _HasteName;
        private int _HasteId;
        private string _AgentName;
        private int _AgentId;
        private double _RcvdQty;
        private double _PendingQty;
        private long _ChallanId;
        private long _OrderId;

        #endregion

        #region Properties
        /// <summary>
        /// Returns and stores the row id as is. A new instance reads 0 until a caller assigns an
        /// id.
        /// </summary>
        public long Id__IT_Id
        {
            get
            {
                return this.IT_Id;
            }
            set
            {
                this.IT_Id = value;
            }
        }

        /// <summary>
        /// One of the few properties without a double-underscore suffix in its name, yet it still
        /// wraps a protected IT_ field.
        /// </summary>
        public string GrpName
        {
            get
            {
                return this.IT_GrpName;
            }
            set
            {
                this.IT_GrpName = value;
            }
        }

        /// <summary>
        /// The int SrNo and the long SerialNo__IT_SerialNo below use separate fields. Setting one
        /// never changes the other.
        /// </summary>
        public int SrNo__IT_SrNo
        {
            get
            {
                return this.IT_SrNo;
            }
            set
            {
                this.IT_SrNo = value;
            }
        }

        /// <summary>
        /// The suffix after the double underscore names IT_SerialNo, but the backing field is the
        /// private _SerialNo. The suffix does not always match a field of this class.
        /// </summary>
        public long SerialNo__IT_SerialNo
        {
            get
            {
                return this._SerialNo;
            }
            set
            {
                this._SerialNo = value;
            }
        }

        public int ItemId__IT_ItemId
        {
            get
            {
                return this.IT_ItemId;
            }
            set
            {
                this.IT_ItemId = value;
            }
        }

        /// <summary>
        /// Set independently of ItemId__IT_ItemId. Changing the id leaves a previously stored name
        /// in place, so callers must update both together.
        /// </summary>
        public string ItemName
        {
            get
            {
                return this._ItemName;
            }
            set
            {
                this._ItemName = value;
            }
        }

        /// <summary>
        /// The name and id pairs for Haste and Agent are separate fields. Assigning an id never
        /// looks up or clears the name.
        /// </summary>
        public string HasteName
        {
            get
            {
                return this._HasteName;
            }
            set
            {
                this._HasteName = value;
            }
        }

        public int HasteId
        {
            get
            {
                return this._HasteId;
            }
            set
            {
                this._HasteId = value;
            }
        }

        public string AgentName
        {
            get
            {
                return this._AgentName;
            }
            set
            {
                this._AgentName = value;
            }
        }

        public int AgentId
        {
            get
            {
                return this._AgentId;
            }
            set
            {
                this._AgentId = value;
            }
        }

        /// <summary>
        /// Cut, Packing, Pcs and Mtrs are stored side by side with no relation enforced between
        /// them. For example, setting Pcs to 10 and Cut to 5 leaves Mtrs at whatever was last
        /// assigned.
        /// </summary>
        public double Cut__IT_Cut
        {
            get
            {
                return this.IT_Cut;
            }
            set
            {
                this.IT_Cut = value;
            }
        }

        public double Packing__IT_Packing
        {
            get
            {
                return this.IT_Packing;
            }
            set
            {
                this.IT_Packing = value;
            }
        }

        public double Pcs__IT_Pcs
        {
            get
            {
                return this.IT_Pcs;
            }
            set
            {
                this.IT_Pcs = value;
            }
        }

        public double Mtrs__IT_Mtrs
        {
            get
            {
                return this.IT_Mtrs;
            }
            set
            {
                this.IT_Mtrs = value;
            }
        }

        /// <summary>
        /// RcvdQty and PendingQty are not derived from each other or from InvQty__IT_InvQty.
        /// Setting RcvdQty to 4 on a line with InvQty 10 leaves PendingQty at its previous value, 0
        /// on a new instance, rather than 6.
        /// </summary>
        public double RcvdQty
        {
            get
            {
                return this._RcvdQty;
            }
            set
            {
                this._RcvdQty = value;
            }
        }

        public double PendingQty
        {
            get
            {
                return this._PendingQty;
            }
            set
            {
                this._PendingQty = value;
            }
        }

        /// <summary>
        /// Kept as free text, so the accepted values are decided wherever this property is read.
        /// </summary>
        public string RateType__IT_RateType
        {
            get
            {
                return this.IT_RateType;
            }
            set
            {
                this.IT_RateType = value;
            }
        }

        /// <summary>
        /// Stock and invoice quantities are independent doubles. Neither setter checks sign or
        /// compares one against the other.
        /// </summary>
        public double StockQty__IT_StockQty
        {
            get
            {
                return this.IT_StockQty;
            }
            set
            {
                this.IT_StockQty = value;
            }
        }

        public double InvQty__IT_InvQty
        {
            get
            {
                return this.IT_InvQty;
            }
            set
            {
                this.IT_InvQty = value;
            }
        }

        /// <summary>
        /// The setter accepts any double, including negative values or NaN, and does not update
        /// SubTotal__IT_SubTotal.
        /// </summary>
        public double Rate__IT_Rate
        {
            get
            {
                return this.IT_Rate;
            }
            set
            {
                this.IT_Rate = value;
            }
        }

        /// <summary>
        /// Not computed from Rate and Pcs or Mtrs. With Rate__IT_Rate = 50 and Pcs__IT_Pcs = 10,
        /// this still reads 0 on a new instance until a caller assigns 500.
        /// </summary>
        public double SubTotal__IT_SubTotal
        {
            get
            {
                return this.IT_SubTotal;
            }
            set
            {
                this.IT_SubTotal = value;
            }
        }

        /// <summary>
        /// Desc1 through Desc4 are four separate nullable strings, with no length limit applied
        /// here.
        /// </summary>
        public string Desc1__IT_Desc1
        {
            get
            {
                return this.IT_Desc1;
            }
            set
            {
                this.IT_Desc1 = value;
            }
        }

        public string Desc2__IT_Desc2
        {
            get
            {
                return this.IT_Desc2;
            }
            set
            {
                this.IT_Desc2 = value;
            }
        }

        public string Desc3__IT_Desc3
        {
            get
            {
                return this.IT_Desc3;
            }
            set
            {
                this.IT_Desc3 = value;
            }
        }

        public string Desc4__IT_Desc4
        {
            get
            {
                return this.IT_Desc4;
            }
            set
            {
                this.IT_Desc4 = value;
            }
        }

        /// <summary>
        /// Remark1 through Remark4 follow the same pattern as the descriptions. Each one is stored
        /// without trimming or checking.
        /// </summary>
        public string Remark1__IT_Remark1
        {
            get
            {
                return this.IT_Remark1;
            }
            set
            {
                this.IT_Remark1 = value;
            }
        }

        public string Remark2__IT_Remark2
        {
            get
            {
                return this.IT_Remark2;
            }
            set
            {
                this.IT_Remark2 = value;
            }
        }

        public string Remark3__IT_Remark3
        {
            get
            {
                return this.IT_Remark3;
            }
            set
            {
                this.IT_Remark3 = value;
            }
        }

        public string Remark4__IT_Remark4
        {
            get
            {
                return this.IT_Remark4;
            }
            set
            {
                this.IT_Remark4 = value;
            }
        }

        /// <summary>
        /// Extra1 through Extra4 are plain string slots backed by protected fields. Their content
        /// is whatever callers place in them.
        /// </summary>
        public string Extra1__IT_Extra1
        {
            get
            {
                return this.IT_Extra1;
            }
            set
            {
                this.IT_Extra1 = value;
            }
        }

        public string Extra2__IT_Extra2
        {
            get
            {
                return this.IT_Extra2;
            }
            set
            {
                this.IT_Extra2 = value;
            }
        }

        public string Extra3__IT_Extra3
        {
            get
            {
                return this.IT_Extra3;
            }
            set
            {
                this.IT_Extra3 = value;
            }
        }

        public string Extra4__IT_Extra4
        {
            get
            {
                return this.IT_Extra4;
            }
            set
            {
                this.IT_Extra4 = value;
            }
        }

        /// <summary>
        /// Separate from the four Remark slots and from InvRemarks further down.
        /// </summary>
        public string StockRemarks__IT_StockRemarks
        {
            get
            {
                return this.IT_StockRemarks;
            }
            set
            {
                this.IT_StockRemarks = value;
            }
        }

        /// <summary>
        /// ChallanId and OrderId are longs backed by private fields. Their default of 0 is
        /// indistinguishable from an explicitly stored 0.
        /// </summary>
        public long ChallanId__IT_ChallanId
        {
            get
            {
                return this._ChallanId;
            }
            set
            {
                this._ChallanId = value;
            }
        }
        public long OrderId__IT_OrderId
        {
            get
            {
                return this._OrderId;
            }
            set
            {
                this._OrderId = value;
            }
        }

        /// <summary>
        /// Exposes the double-typed IT_refId. Integer ids assigned here are exact only within the
        /// 2^53 range noted on the field.
        /// </summary>
        public double RefId__IT_refId
        {
            get
            {
                return this.IT_refId;
            }
            set
            {
                this.IT_refId = value;
            }
        }

        /// <summary>
        /// Paired with RefId only by convention. Neither setter checks or clears the other.
        /// </summary>
        public string RefType__IT_RefType
        {
            get
            {
                return this.IT_RefType;
            }
            set
            {
                this.IT_RefType = value;
            }
        }

        /// <summary>
        /// Returns the raw string in IT_Cleared. A null value and an empty string are different
        /// values to callers that compare them.
        /// </summary>
        public string Cleared__IT_Cleared
        {
            get
            {
                return this.IT_Cleared;
            }
            set
            {
                this.IT_Cleared = value;
            }
        }

        /// <summary>
        /// The property suffix is spelled ManualCLeared to match the protected field exactly, while
        /// the property's own prefix is ManualClear.
        /// </summary>
        public string ManualClear__IT_ManualCLeared
        {
            get
            {
                return this.IT_ManualCLeared;
            }
            set
            {
                this.IT_ManualCLeared = value;
            }
        }

        /// <summary>
        /// A percentage stored with no range check. The class does not decide whether 10 or 0.10
        /// means ten percent, and it does not recompute DisAmt__IT_DisAmt.
        /// </summary>
        public double DisPer__IT_DisPer 
        {
            get
            {
                return this._DisPer;
            }
            set
            {
                this._DisPer = value;
            }
        }

        /// <summary>
        /// Declared without an access modifier, so it is private by language default, as are the
        /// other fields declared after their properties below.
        /// </summary>
        double _DisPer;

        public double VatPer__IT_VatPer
        {
            get
            {
                return this._VatPer;
            }
            set
            {
                this._VatPer = value;
            }
        }

        double _VatPer;

        public double AddTaxPer__IT_AddTaxPer
        {
            get
            {
                return this._AddTaxPer;
            }
            set
            {
                this._AddTaxPer = value;
            }
        }

        double _AddTaxPer;

        /// <summary>
        /// Holds the discount amount as assigned. With SubTotal 500 and DisPer 10, this stays 0
        /// until a caller sets 50.
        /// </summary>
        public double DisAmt__IT_DisAmt
        {
            get
            {
                return this._DisAmt;
            }
            set
            {
                this._DisAmt = value;
            }
        }

        double _DisAmt;

        /// <summary>
        /// A second discount percentage kept apart from DisPer__IT_DisPer. Nothing in this class
        /// applies the two in any order.
        /// </summary>
        public double DisPer1__IT_DisPer1
        {
            get
            {
                return this._DisPer1;
            }
            set
            {
                this._DisPer1 = value;
            }
        }

        double _DisPer1;

        /// <summary>
        /// Pairs with DisPer1__IT_DisPer1 by name only, and is never derived from it.
        /// </summary>
        public double DisAmt1__IT_DisAmt1
        {
            get
            {
                return this._DisAmt1;
            }
            set
            {
                this._DisAmt1 = value;
            }
        }

        double _DisAmt1;

        /// <summary>
        /// RGPer and RGAmt form another percentage and amount pair with no computed link between
        /// them.
        /// </summary>
        public double RGPer__IT_RGPer
        {
            get
            {
                return this._RGPer;
            }
            set
            {
                this._RGPer = value;
            }
        }

        double _RGPer;

        public double RGAmt__IT_RGAmt
        {
            get
            {
                return this._RGAmt;
            }
            set
            {
                this._RGAmt = value;
            }
        }

        double _RGAmt;

        /// <summary>
        /// RDPer and RDAmt follow the same pattern: both values are stored independently.
        /// </summary>
        public double RDPer__IT_RDPer
        {
            get
            {
                return this._RDPer;
            }
            set
            {
                this._RDPer = value;
            }
        }

        double _RDPer;

        public double RDAmt__IT_RDAmt
        {
            get
            {
                return this._RDAmt;
            }
            set
            {
                this._RDAmt = value;
            }
        }

        double _RDAmt;

        /// <summary>
        /// VatAmt, like VatPer__IT_VatPer above, is a stored value and is not calculated from any
        /// base amount.
        /// </summary>
        public double VatAmt__IT_VatAmt
        {
            get
            {
                return this._VatAmt;
            }
            set
            {
                this._VatAmt = value;
            }
        }

        double _VatAmt;

        /// <summary>
        /// The additional-tax amount pairs with AddTaxPer__IT_AddTaxPer only by name.
        /// </summary>
        public double AddtaxAmt__IT_AddtaxAmt
        {
            get
            {
                return this._AddtaxAmt;
            }
            set
            {
                this._AddtaxAmt = value;
            }
        }

        double _AddtaxAmt;

        /// <summary>
        /// ToatalRare1 through ToatalRare3 are three independent doubles. Their names are spelled
        /// exactly as they are used throughout the class.
        /// </summary>
        public double ToatalRare1__IT_ToatalRare1
        {
            get
            {
                return this._ToatalRare1;
            }
            set
            {
                this._ToatalRare1 = value;
            }
        }

        double _ToatalRare1;

        public double ToatalRare2__IT_ToatalRare2
        {
            get
            {
                return this._ToatalRare2;
            }
            set
            {
                this._ToatalRare2 = value;
            }
        }

        double _ToatalRare2;

        public double ToatalRare3__IT_ToatalRare3
        {
            get
            {
                return this._ToatalRare3;
            }
            set
            {
                this._ToatalRare3 = value;
            }
        }

        double _ToatalRare3;

        /// <summary>
        /// MRP, PTS and PTR are three separate price values with no ordering or relation enforced
        /// between them.
        /// </summary>
        public double MRP__IT_MRP
        {
            get
            {
                return this._MRP;
            }
            set
            {
                this._MRP = value;
            }
        }

        double _MRP;

        public double PTS__IT_PTS
        {
            get
            {
                return this._PTS;
            }
            set
            {
                this._PTS = value;
            }
        }

        double _PTS;

        public double PTR__IT_PTR
        {
            get
            {
                return this._PTR;
            }
            set
            {
                this._PTR = value;
            }
        }

        double _PTR;

        /// <summary>
        /// Kept apart from Pcs and InvQty, so adding free quantity does not change any other
        /// quantity field.
        /// </summary>
        public double FreeQty__IT_FreeQty
        {
            get
            {
                return this._FreeQty;
            }
            set
            {
                this._FreeQty = value;
            }
        }

        double _FreeQty;

        /// <summary>
        /// Stored as text, so leading zeros or mixed characters in the reference are kept as given.
        /// </summary>
        public string CustRefNo__IT_CustRefNo
        {
            get
            {
                return this._CustRefNo;
            }
            set
            {
                this._CustRefNo = value;
            }
        }

        string _CustRefNo;

        /// <summary>
        /// A DateTime struct, so it cannot be null. An unset value reads DateTime.MinValue, and
        /// callers must treat that value as "no date".
        /// </summary>
        public DateTime CustRefDate__IT_CustRefDate
        {
            get
            {
                return this._CustRefDate;
            }
            set
            {
                this._CustRefDate = value;
            }
        }

        DateTime _CustRefDate;

        /// <summary>
        /// ExpDate and MfgDate are not checked against each other. An expiry earlier than
        /// manufacture is stored as given.
        /// </summary>
        public DateTime ExpDate__IT_ExpDate
        {
            get
            {
                return this._ExpDate;
            }
            set
            {
                this._ExpDate = value;
            }
        }

        DateTime _ExpDate;

        public DateTime MfgDate__IT_MfgDate
        {
            get
            {
                return this._MfgDate;
            }
            set
            {
                this._MfgDate = value;
            }
        }

        DateTime _MfgDate;

        /// <summary>
        /// A plain int defaulting to 0. The meaning of each value is decided outside this class.
        /// </summary>
        public int Flag__IT_Flag
        {
            get
            {
                return this._Flag;
            }
            set
            {
                this._Flag = value;
            }
        }

        int _Flag;

        /// <summary>
        /// From XS__IT_XS through TenXL__IT_10XL and FREESIZE__IT_FREESIZE, each property stores
        /// one separate double. None of them is added into Pcs, InvQty or any total here.
        /// </summary>
        public double XS__IT_XS
        {
            get
            {
                return this._XS;
            }
            set
            {
                this._XS = value;
            }
        }

        double _XS;

        public double S__IT_S
        {
            get
            {
                return this._S;
            }
            set
            {
                this._S = value;
            }
        }

        double _S;

        public double M__IT_M
        {
            get
            {
                return this._M;
            }
            set
            {
                this._M = value;
            }
        }

        double _M;

        public double L__IT_L
        {
            get
            {
                return this._L;
            }
            set
            {
                this._L = value;
            }
        }

        double _L;

        public double XL__IT_XL
        {
            get
            {
                return this._XL;
            }
            set
            {
                this._XL = value;
            }
        }

        double _XL;

        /// <summary>
        /// The suffix uses a digit (IT_2XL) while the property and field spell the number out. The
        /// same holds for ThreeXL through TenXL.
        /// </summary>
        public double TwoXL__IT_2XL
        {
            get
            {
                return this._TwoXL;
            }
            set
            {
                this._TwoXL = value;
            }
        }

        double _TwoXL;

        public double ThreeXL__IT_3XL
        {
            get
            {
                return this._ThreeXL;
            }
            set
            {
                this._ThreeXL = value;
            }
        }

        double _ThreeXL;

        public double FourXL__IT_4XL
        {
            get
            {
                return this._FourXL;
            }
            set
            {
                this._FourXL = value;
            }
        }

        double _FourXL;

        public double FiveXL__IT_5XL
        {
            get
            {
                return this._FiveXL;
            }
            set
            {
                this._FiveXL = value;
            }
        }

        double _FiveXL;

        public double SixXL__IT_6XL
        {
            get
            {
                return this._SixXL;
            }
            set
            {
                this._SixXL = value;
            }
        }

        double _SixXL;

        public double SevenXL__IT_7XL
        {
            get
            {
                return this._SevenXL;
            }
            set
            {
                this._SevenXL = value;
            }
        }

        double _SevenXL;

        public double EightXL__IT_8XL
        {
            get
            {
                return this._EightXL;
            }
            set
            {
                this._EightXL = value;
            }
        }

        double _EightXL;

        public double NineXL__IT_9XL
        {
            get
            {
                return this._NineXL;
            }
            set
            {
                this._NineXL = value;
            }
        }

        double _NineXL;

        public double TenXL__IT_10XL
        {
            get
            {
                return this._TenXL;
            }
            set
            {
                this._TenXL = value;
            }
        }

        double _TenXL;

        /// <summary>
        /// The property name is upper case, but the backing field is _FreeSize.
        /// </summary>
        public double FREESIZE__IT_FREESIZE
        {
            get
            {
                return this._FreeSize;
            }
            set
            {
                this._FreeSize = value;
            }
        }

        double _FreeSize;

        /// <summary>
        /// A text value stored alongside the numeric per-size fields above. Nothing links them.
        /// </summary>
        public string Size__IT_Size
        {
            get
            {
                return this._Size;
            }
            set
            {
                this._Size = value;
            }
        }

        string _Size;

        /// <summary>
        /// Color holds text and ColorIds holds a string of ids. Neither is parsed or kept in step
        /// with the other.
        /// </summary>
        public string Color__IT_Color
        {
            get
            {
                return this._Color;
            }
            set
            {
                this._Color = value;
            }
        }

        string _Color;

        public string ColorIds__IT_ColorIds
        {
            get
            {
                return this._ColorIds;
            }
            set
            {
                this._ColorIds = value;
            }
        }

        string _ColorIds;

        /// <summary>
        /// Another independent total. No getter here sums any fields.
        /// </summary>
        public double Total1__IT_Total1
        {
            get
            {
                return this._Total1;
            }
            set
            {
                this._Total1 = value;
            }
        }

        double _Total1;

        /// <summary>
        /// Stored as assigned, and not derived from SubTotal minus discounts.
        /// </summary>
        public double TaxablAmt__IT_TaxablAmt
        {
            get
            {
                return this._TaxablAmt;
            }
            set
            {
                this._TaxablAmt = value;
            }
        }

        double _TaxablAmt;

        /// <summary>
        /// CGSTPer/CGSTAmt and SGSTPer/SGSTAmt are two percentage and amount pairs, each value
        /// stored independently.
        /// </summary>
        public double CGSTPer__IT_CGSTPer
        {
            get
            {
                return this._CGSTPer;
            }
            set
            {
                this._CGSTPer = value;
            }
        }

        double _CGSTPer;

        public double CGSTAmt__IT_CGSTAmt
        {
            get
            {
                return this._CGSTAmt;
            }
            set
            {
                this._CGSTAmt = value;
            }
        }

        double _CGSTAmt;

        public double SGSTPer__IT_SGSTPer
        {
            get
            {
                return this._SGSTPer;
            }
            set
            {
                this._SGSTPer = value;
            }
        }

        double _SGSTPer;

        public double SGSTAmt__IT_SGSTAmt
        {
            get
            {
                return this._SGSTAmt;
            }
            set
            {
                this._SGSTAmt = value;
            }
        }

        double _SGSTAmt;

        /// <summary>
        /// IGSTPer and IGSTAmt are not cleared when the CGST or SGST values are set, so several tax
        /// splits can coexist on one line.
        /// </summary>
        public double IGSTPer__IT_IGSTPer
        {
            get
            {
                return this._IGSTPer;
            }
            set
            {
                this._IGSTPer = value;
            }
        }

        double _IGSTPer;

        public double IGSTAmt__IT_IGSTAmt
        {
            get
            {
                return this._IGSTAmt;
            }
            set
            {
                this._IGSTAmt = value;
            }
        }

        double _IGSTAmt;

        /// <summary>
        /// Not computed from the CGST, SGST or IGST percentages, so it can disagree with them.
        /// </summary>
        public double GSTPer__IT_GSTPer
        {
            get
            {
                return this._GSTPer;
            }
            set
            {
                this._GSTPer = value;
            }
        }

        double _GSTPer;

        /// <summary>
        /// CessPer and CessAmt form one more independent percentage and amount pair.
        /// </summary>
        public double CessPer__IT_CessPer
        {
            get
            {
                return this._CessPer;
            }
            set
            {
                this._CessPer = value;
            }
        }

        double _CessPer;

        public double CessAmt__IT_CessAmt
        {
            get
            {
                return this._CessAmt;
            }
            set
            {
                this._CessAmt = value;
            }
        }

        double _CessAmt;

        /// <summary>
        /// Not summed from the tax amounts. With CGSTAmt 45 and SGSTAmt 45, this reads 0 on a new
        /// instance until a caller assigns 90.
        /// </summary>
        public double TotalGST__IT_TotalGST
        {
            get
            {
                return this._TotalGST;
            }
            set
            {
                this._TotalGST = value;
            }
        }

        double _TotalGST;

        /// <summary>
        /// HSNId (a long) and HSNCode (a string) are stored separately. Setting one does not look
        /// up or change the other.
        /// </summary>
        public long HSNId__IT_HSNId
        {
            get
            {
                return this._HSNId;
            }
            set
            {
                this._HSNId = value;
            }
        }

        long _HSNId;

        public string HSNCode
        {
            get
            {
                return this._HSNCode;
            }
            set
            {
                this._HSNCode = value;
            }
        }

        string _HSNCode;

        /// <summary>
        /// Kept as a string, not a number, so any text a caller supplies is stored.
        /// </summary>
        public string Bales
        {
            get
            {
                return this._Bales;
            }
            set
            {
                this._Bales = value;
            }
        }

        string _Bales;

        /// <summary>
        /// A second item id and name pair, ItemId1 and ItemName1, fully independent of
        /// ItemId__IT_ItemId and ItemName.
        /// </summary>
        public int ItemId1__IT_ItemId1
        {
            get
            {
                return this._ItemId1;
            }
            set
            {
                this._ItemId1 = value;
            }
        }

        int _ItemId1;

        public string ItemName1
        {
            get
            {
                return this._ItemName1;
            }
            set
            {
                this._ItemName1 = value;
            }
        }

        string _ItemName1;

        /// <summary>
        /// GroupNo and GrpNo further down are two distinct long fields. Writing one leaves the
        /// other unchanged.
        /// </summary>
        public long GroupNo
        {
            get
            {
                return this._GroupNo;
            }
            set
            {
                this._GroupNo = value;
            }
        }

        long _GroupNo;

        /// <summary>
        /// Separate from ManualClear__IT_ManualCLeared and Cleared__IT_Cleared, so each of the
        /// three clearing values must be set on its own.
        /// </summary>
        public string InvManualClear
        {
            get
            {
                return this._InvManualClear;
            }
            set
            {
                this._InvManualClear = value;
            }
        }

        string _InvManualClear;

        /// <summary>
        /// Another remarks string, distinct from StockRemarks and the Remark1 to Remark4 slots.
        /// </summary>
        public string InvRemarks
        {
            get
            {
                return this._InvRemarks;
            }
            set
            {
                this._InvRemarks = value;
            }
        }
        string _InvRemarks;

        /// <summary>
        /// Distinct from GroupNo above, despite the similar name.
        /// </summary>
        public long GrpNo
        {
            get
            {
                return this._GrpNo;
            }
            set
            {
                this._GrpNo = value;
            }
        }
        long _GrpNo;

        /// <summary>
        /// UnitId and the Unit string at the end of the class are not synchronised.
        /// </summary>
        public int UnitId__IT_UnitId
        {
            get
            {
                return this._UnitId;
            }
            set
            {
                this._UnitId = value;
            }
        }
        int _UnitId;

        /// <summary>
        /// Defaults to false. Setting it does not alter any of the IGST or other tax fields.
        /// </summary>
        public Boolean IsExportIGST__IT_IsExportIGST
        {
            get
            {
                return this._IsExportIGST;
            }
            set
            {
                this._IsExportIGST = value;
            }
        }
        Boolean _IsExportIGST;

        /// <summary>
        /// The godown is stored as text. An unset value is null rather than empty.
        /// </summary>
        public string Godown__IT_Godown
        {
            get
            {
                return this._Godown;
            }
            set
            {
                this._Godown = value;
            }
        }
        string _Godown;

        /// <summary>
        /// A string flag, separate from the int Flag__IT_Flag above.
        /// </summary>
        public string StockFlag__IT_StockFlag
        {
            get
            {
                return this._StockFlag;
            }
            set
            {
                this._StockFlag = value;
            }
        }
        string _StockFlag;

        /// <summary>
        /// The unit text. It is not derived from UnitId__IT_UnitId.
        /// </summary>
        public string Unit
        {
            get
            {
                return this._Unit;
            }
            set
            {
                this._Unit = value;
            }
        }
        string _Unit;

        #endregion
    }
}
