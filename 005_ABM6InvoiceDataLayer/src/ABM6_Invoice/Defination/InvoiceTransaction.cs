/*
 * Holds one invoice line as a plain data object that inherits from AmiData. It stores item
 * identity, quantities, rates, discounts, tax figures, per-size quantities and clearing flags, and
 * exposes each one through a get/set property. The constructor's only work is to set the inherited
 * TableName to "invoice_transaction". No property validates, converts or derives a value from
 * another, so callers must fill in every figure they need. A value that is never set keeps its
 * type's default: 0 for numbers, null for strings, false for bool and DateTime.MinValue for dates.
 */
using System;
using LorraTor;

namespace ABM6_Invoice.Defination
{
    /// <summary>
    /// Builds on AmiData; TableName comes from that base class and is assigned in the constructor
    /// below.
    /// </summary>
    public class InvoiceTransaction : AmiData
    {
        /// <summary>
        /// These protected fields can also be read and written directly by any subclass, which
        /// skips the public properties, so a change to a property accessor will not cover such
        /// writes.
        /// </summary>
        protected long IT_Id;
        protected string IT_GrpName;
        protected int IT_SrNo;
        /// <summary>
        /// The item id is stored as int, but the second item id below is long, so assigning one to
        /// the other needs an explicit cast in one direction.
        /// </summary>
        protected int IT_ItemId;
        /// <summary>
        /// Although it has an underscore prefix, this field is protected like the IT_ fields, and
        /// the ItemName property exposes it without a double-underscore suffix.
        /// </summary>
        protected string _ItemName;
        protected long IT_ItemId1;
        protected string _ItemName1;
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
        protected long IT_refId;
        protected string IT_RefType;
        protected string IT_Cleared;
        protected string IT_ManualCLeared;
        /// <summary>
        /// From here on the fields are private, so subclasses and outside code can reach them only
        /// through the matching properties.
        /// </summary>
        private long _GroupNo;
        private long _SerialNo;
        private string _RateFlag;
        private string _ItemBarcode;
        private string _CompanyName;
        /// <summary>
        /// Pending is plain storage and is not computed here from InvQty or StockQty, so it stays
        /// at 0 until a caller sets it.
        /// </summary>
        private double _Pending;
        private double _NetRate1;
        private string _Remark4;
        private string _SrNo;
        private double _Total1;
        private double _TaxablAmt;
        private double _CGSTPer;
        private double _CGSTAmt;
        private double _SGSTPer;
        private double _SGSTAmt;
        private double _IGSTPer;
        private double _IGSTAmt;
        private double _GSTPer;
        private double _CessPer;
        private double _CessAmt;
        private double _TotalGST;
        private long _HSNId;
        private string _HSNCode;
        private long _ChallanId;
        private long _OrderId;
        private double _DiscPer;
        private double _VatPer;
        private double _AddTaxPer;
        private double _DisAmt;
        private double _DisPer1;
        private double _DisAmt1;
        private double _RGPer;
        private double _RGAmt;
        private double _RDPer;
        private double _RDAmt;
        private double _VatAmt;
        private double _AddtaxAmt;
        private double _ToatalRare1;
        private double _ToatalRare2;
        private double _ToatalRare3;
        private double _MRP;
        private double _PTS;
        private double _PTR;
        private double _FreeQty;
        private string _CustRefNo;
        /// <summary>
        /// These DateTime fields are value types and cannot hold null, so an unset date reads as
        /// DateTime.MinValue rather than as an empty value.
        /// </summary>
        private DateTime _CustRefDate;
        private DateTime _ExpDate;
        private DateTime _MfgDate;
        /// <summary>
        /// Flag is an int that defaults to 0, and no code in this class reads or interprets it.
        /// </summary>
        private int _Flag;
        private double _XS;
        private double _S;
        private double _M;
        private double _L;
        private double _XL;
        private double _TwoXL;
        private double _ThreeXL;
        private double _FourXL;
        private double _FiveXL;
        private double _SixXL;
        private double _SevenXL;
        private double _EightXL;
        private double _NineXL;
        private double _TenXL;
        private double _FreeSize;
        private string _Size;
        private string _Color;
        private string _ColorIds;
        private string _Cleard;
        private string _ManualCleared;
        private int _EditSrFlag;
        private int _EditSrNo;
        private int _EditItemId;
        private string _ChnManualClear;
        private string _InvManualClear;
        private int _UnitId;
        /// <summary>
        /// This defaults to false, and nothing in this class changes the IGST fields based on it.
        /// </summary>
        private bool _IsExportIGST;
        private string _Godown;
        private string _StockFlag;
        private string _Unit;
        private string _CessCalculateOn;
        //Properties
        public long Id__IT_Id
        {
            get
            {
                return IT_Id;
            }
            set
            {
                IT_Id = value;
            }
        }


        public string GrpName
        {
            get
            {
                return IT_GrpName;
            }
            set
            {
                IT_GrpName = value;
            }
        }

        /// <summary>
        /// The expression-bodied properties behave exactly like the block-bodied ones above, each
        /// one reading or writing a single field with no checks.
        /// </summary>
        public long GroupNo { get => _GroupNo; set => _GroupNo = value; }

        /// <summary>
        /// This int serial number is stored separately from the string SrNo property further down.
        /// Setting one leaves the other unchanged, so code that fills only one will see the other
        /// as 0 or null.
        /// </summary>
        public int SrNo__IT_SrNo
        {
            get
            {
                return IT_SrNo;
            }
            set
            {
                IT_SrNo = value;
            }
        }

        /// <summary>
        /// SerialNo is a long stored in its own field and is independent of both SrNo properties.
        /// </summary>
        public long SerialNo__IT_SerialNo { get => _SerialNo; set => _SerialNo = value; }

        public int ItemId__IT_ItemId
        {
            get
            {
                return IT_ItemId;
            }
            set
            {
                IT_ItemId = value;
            }
        }

        public string RateFlag { get => _RateFlag; set => _RateFlag = value; }
        public string ItemBarcode { get => _ItemBarcode; set => _ItemBarcode = value; }
        public string CompanyName { get => _CompanyName; set => _CompanyName = value; }
        /// <summary>
        /// Has no double-underscore suffix, unlike most properties here, and returns the protected
        /// _ItemName field.
        /// </summary>
        public string ItemName
        {
            get
            {
                return _ItemName;
            }
            set
            {
                _ItemName = value;
            }
        }

        public long ItemId1__IT_ItemId1
        {
            get
            {
                return IT_ItemId1;
            }
            set
            {
                IT_ItemId1 = value;
            }
        }

        public string ItemName1
        {
            get
            {
                return _ItemName1;
            }
            set
            {
                _ItemName1 = value;
            }
        }

        /// <summary>
        /// Cut, Packing, Pcs and Mtrs are independent doubles, and no conversion between them
        /// happens in this class.
        /// </summary>
        public double Cut__IT_Cut
        {
            get
            {
                return IT_Cut;
            }
            set
            {
                IT_Cut = value;
            }
        }

        public double Packing__IT_Packing
        {
            get
            {
                return IT_Packing;
            }
            set
            {
                IT_Packing = value;
            }
        }

        public double Pcs__IT_Pcs
        {
            get
            {
                return IT_Pcs;
            }
            set
            {
                IT_Pcs = value;
            }
        }

        public double Mtrs__IT_Mtrs
        {
            get
            {
                return IT_Mtrs;
            }
            set
            {
                IT_Mtrs = value;
            }
        }

        public string RateType__IT_RateType
        {
            get
            {
                return IT_RateType;
            }
            set
            {
                IT_RateType = value;
            }
        }

        public double StockQty__IT_StockQty
        {
            get
            {
                return IT_StockQty;
            }
            set
            {
                IT_StockQty = value;
            }
        }

        /// <summary>
        /// InvQty and StockQty are kept separately. Setting one never adjusts the other or Pending.
        /// </summary>
        public double InvQty__IT_InvQty
        {
            get
            {
                return IT_InvQty;
            }
            set
            {
                IT_InvQty = value;
            }
        }
        public double Pending { get => _Pending; set => _Pending = value; }
        public double NetRate1 { get => _NetRate1; set => _NetRate1 = value; }

        /// <summary>
        /// The setter stores whatever value it is given, negative or zero included, with no
        /// rounding.
        /// </summary>
        public double Rate__IT_Rate
        {
            get
            {
                return IT_Rate;
            }
            set
            {
                IT_Rate = value;
            }
        }

        /// <summary>
        /// SubTotal is not worked out from Rate and InvQty here. With Rate set to 10 and InvQty to
        /// 5, SubTotal still reads 0 until a caller assigns 50 or any other value.
        /// </summary>
        public double SubTotal__IT_SubTotal
        {
            get
            {
                return IT_SubTotal;
            }
            set
            {
                IT_SubTotal = value;
            }
        }

        /// <summary>
        /// Each of the four description strings is independent and stays null until it is set.
        /// </summary>
        public string Desc1__IT_Desc1
        {
            get
            {
                return IT_Desc1;
            }
            set
            {
                IT_Desc1 = value;
            }
        }

        public string Desc2__IT_Desc2
        {
            get
            {
                return IT_Desc2;
            }
            set
            {
                IT_Desc2 = value;
            }
        }

        public string Desc3__IT_Desc3
        {
            get
            {
                return IT_Desc3;
            }
            set
            {
                IT_Desc3 = value;
            }
        }

        public string Desc4__IT_Desc4
        {
            get
            {
                return IT_Desc4;
            }
            set
            {
                IT_Desc4 = value;
            }
        }

        public string Remark1__IT_Remark1
        {
            get
            {
                return IT_Remark1;
            }
            set
            {
                IT_Remark1 = value;
            }
        }

        public string Remark2__IT_Remark2
        {
            get
            {
                return IT_Remark2;
            }
            set
            {
                IT_Remark2 = value;
            }
        }

        public string Remark3__IT_Remark3
        {
            get
            {
                return IT_Remark3;
            }
            set
            {
                IT_Remark3 = value;
            }
        }
        public string Remark4__IT_Remark4 { get => _Remark4; set => _Remark4 = value; }

        public string Extra1__IT_Extra1
        {
            get
            {
                return IT_Extra1;
            }
            set
            {
                IT_Extra1 = value;
            }
        }

        public string Extra2__IT_Extra2
        {
            get
            {
                return IT_Extra2;
            }
            set
            {
                IT_Extra2 = value;
            }
        }
        public string Extra3__IT_Extra3
        {
            get
            {
                return IT_Extra3;
            }
            set
            {
                IT_Extra3 = value;
            }
        }

        /// <summary>
        /// This string SrNo is a different value from the int SrNo__IT_SrNo above, so the two can
        /// disagree.
        /// </summary>
        public string SrNo { get => _SrNo; set => _SrNo = value; }
        public string Extra4__IT_Extra4
        {
            get
            {
                return IT_Extra4;
            }
            set
            {
                IT_Extra4 = value;
            }
        }

        /// <summary>
        /// Every tax-related figure is stored on its own and no relation between them is enforced.
        /// Setting CGSTPer to 9 with TaxablAmt at 1000 leaves CGSTAmt at 0, and TotalGST stays
        /// unchanged until the caller computes and sets it.
        /// </summary>
        public double Total1__IT_Total1 { get => _Total1; set => _Total1 = value; }
        public double TaxablAmt__IT_TaxablAmt { get => _TaxablAmt; set => _TaxablAmt = value; }
        public double CGSTPer__IT_CGSTPer { get => _CGSTPer; set => _CGSTPer = value; }
        public double CGSTAmt__IT_CGSTAmt { get => _CGSTAmt; set => _CGSTAmt = value; }
        public double SGSTPer__IT_SGSTPer { get => _SGSTPer; set => _SGSTPer = value; }
        public double SGSTAmt__IT_SGSTAmt { get => _SGSTAmt; set => _SGSTAmt = value; }
        public double IGSTPer__IT_IGSTPer { get => _IGSTPer; set => _IGSTPer = value; }
        public double IGSTAmt__IT_IGSTAmt { get => _IGSTAmt; set => _IGSTAmt = value; }
        public double GSTPer__IT_GSTPer { get => _GSTPer; set => _GSTPer = value; }
        public double CessPer__IT_CessPer { get => _CessPer; set => _CessPer = value; }
        public double CessAmt__IT_CessAmt { get => _CessAmt; set => _CessAmt = value; }
        public double TotalGST__IT_TotalGST { get => _TotalGST; set => _TotalGST = value; }
        public long HSNId__IT_HSNId { get => _HSNId; set => _HSNId = value; }
        /// <summary>
        /// HSNCode is a string kept apart from the long HSNId, and no lookup links the two here.
        /// </summary>
        public string HSNCode { get => _HSNCode; set => _HSNCode = value; }

        public string StockRemarks__IT_StockRemarks
        {
            get
            {
                return IT_StockRemarks;
            }
            set
            {
                IT_StockRemarks = value;
            }
        }
        /// <summary>
        /// ChallanId, OrderId and RefId are separate long values with no link between them in this
        /// class.
        /// </summary>
        public long ChallanId__IT_ChallanId { get => _ChallanId; set => _ChallanId = value; }
        public long OrderId__IT_OrderId { get => _OrderId; set => _OrderId = value; }

        public long RefId__IT_refId
        {
            get
            {
                return IT_refId;
            }
            set
            {
                IT_refId = value;
            }
        }

        public string RefType__IT_RefType
        {
            get
            {
                return IT_RefType;
            }
            set
            {
                IT_RefType = value;
            }
        }

        /// <summary>
        /// This property uses the protected IT_Cleared field, while Cleard further down has its own
        /// private field, so writing one does not affect the other.
        /// </summary>
        public string Cleared__IT_Cleared
        {
            get
            {
                return IT_Cleared;
            }
            set
            {
                IT_Cleared = value;
            }
        }

        /// <summary>
        /// This property reads the protected IT_ManualCLeared field. ManualCleared, ChnManualClear
        /// and InvManualClear each keep separate storage.
        /// </summary>
        public string ManualClear__IT_ManualCLeared
        {
            get
            {
                return IT_ManualCLeared;
            }
            set
            {
                IT_ManualCLeared = value;
            }
        }
        /// <summary>
        /// The discount, VAT and additional-tax percentages and amounts are independent doubles. A
        /// percentage set here does not fill in its amount.
        /// </summary>
        public double DiscPer__IT_DisPer { get => _DiscPer; set => _DiscPer = value; }
        public double VatPer__IT_VatPer { get => _VatPer; set => _VatPer = value; }
        public double AddTaxPer__IT_AddTaxPer { get => _AddTaxPer; set => _AddTaxPer = value; }
        public double DisAmt__IT_DisAmt { get => _DisAmt; set => _DisAmt = value; }
        public double DisPer1__IT_DisPer1 { get => _DisPer1; set => _DisPer1 = value; }
        public double DisAmt1__IT_DisAmt1 { get => _DisAmt1; set => _DisAmt1 = value; }
        public double RGPer__IT_RGPer { get => _RGPer; set => _RGPer = value; }
        public double RGAmt__IT_RGAmt { get => _RGAmt; set => _RGAmt = value; }
        public double RDPer__IT_RDPer { get => _RDPer; set => _RDPer = value; }
        public double RDAmt__IT_RDAmt { get => _RDAmt; set => _RDAmt = value; }
        public double VatAmt__IT_VatAmt { get => _VatAmt; set => _VatAmt = value; }
        public double AddtaxAmt__IT_AddtaxAmt { get => _AddtaxAmt; set => _AddtaxAmt = value; }
        /// <summary>
        /// These three totals are only stored, and nothing in this class computes them.
        /// </summary>
        public double ToatalRare1__IT_ToatalRare1 { get => _ToatalRare1; set => _ToatalRare1 = value; }
        public double ToatalRare2__IT_ToatalRare2 { get => _ToatalRare2; set => _ToatalRare2 = value; }
        public double ToatalRare3__IT_ToatalRare3 { get => _ToatalRare3; set => _ToatalRare3 = value; }
        public double MRP__IT_MRP { get => _MRP; set => _MRP = value; }
        public double PTS__IT_PTS { get => _PTS; set => _PTS = value; }
        public double PTR__IT_PTR { get => _PTR; set => _PTR = value; }
        /// <summary>
        /// FreeQty is not added to or subtracted from InvQty or StockQty here.
        /// </summary>
        public double FreeQty__IT_FreeQty { get => _FreeQty; set => _FreeQty = value; }
        public string CustRefNo__IT_CustRefNo { get => _CustRefNo; set => _CustRefNo = value; }
        public DateTime CustRefDate__IT_CustRefDate { get => _CustRefDate; set => _CustRefDate = value; }
        public DateTime ExpDate__IT_ExpDate { get => _ExpDate; set => _ExpDate = value; }
        public DateTime MfgDate__IT_MfgDate { get => _MfgDate; set => _MfgDate = value; }
        public int Flag__IT_Flag { get => _Flag; set => _Flag = value; }
        /// <summary>
        /// The per-size quantities are separate doubles that default to 0. No property sums them,
        /// so a size total must be computed by the caller.
        /// </summary>
        public double XS__IT_XS { get => _XS; set => _XS = value; }
        public double S__IT_S { get => _S; set => _S = value; }
        public double M__IT_M { get => _M; set => _M = value; }
        public double L__IT_L { get => _L; set => _L = value; }
        public double XL__IT_XL { get => _XL; set => _XL = value; }
        public double TwoXL__IT_2XL { get => _TwoXL; set => _TwoXL = value; }
        public double ThreeXL__IT_3XL { get => _ThreeXL; set => _ThreeXL = value; }
        public double FourXL__IT_4XL { get => _FourXL; set => _FourXL = value; }
        public double FiveXL__IT_5XL { get => _FiveXL; set => _FiveXL = value; }
        public double SixXL__IT_6XL { get => _SixXL; set => _SixXL = value; }
        public double SevenXL__IT_7XL { get => _SevenXL; set => _SevenXL = value; }
        public double EightXL__IT_8XL { get => _EightXL; set => _EightXL = value; }
        public double NineXL__IT_9XL { get => _NineXL; set => _NineXL = value; }
        public double TenXL__IT_10XL { get => _TenXL; set => _TenXL = value; }
        public double FREESIZE__IT_FREESIZE { get => _FreeSize; set => _FreeSize = value; }
        /// <summary>
        /// The Size and Color strings are stored independently of the numeric size quantities and
        /// of ColorIds.
        /// </summary>
        public string Size__IT_Size { get => _Size; set => _Size = value; }
        public string Color__IT_Color { get => _Color; set => _Color = value; }
        public string ColorIds__IT_ColorIds { get => _ColorIds; set => _ColorIds = value; }
        public string Cleard { get => _Cleard; set => _Cleard = value; }
        public string ManualCleared { get => _ManualCleared; set => _ManualCleared = value; }
        /// <summary>
        /// The Edit* values are plain ints defaulting to 0, and this class attaches no behavior to
        /// them.
        /// </summary>
        public int EditSrFlag { get => _EditSrFlag; set => _EditSrFlag = value; }
        public int EditSrNo { get => _EditSrNo; set => _EditSrNo = value; }
        public int EditItemiD { get => _EditItemId; set => _EditItemId = value; }
        public string ChnManualClear { get => _ChnManualClear; set => _ChnManualClear = value; }
        public string InvManualClear { get => _InvManualClear; set => _InvManualClear = value; }
        /// <summary>
        /// UnitId is an int and the Unit string further down is separate, so setting one does not
        /// update the other.
        /// </summary>
        public int UnitId__IT_UnitId { get => _UnitId; set => _UnitId = value; }
        public bool IsExportIGST__IT_IsExportIGST { get => _IsExportIGST; set => _IsExportIGST = value; }
        public string Godown__IT_Godown { get => _Godown; set => _Godown = value; }
        /// <summary>
        /// Godown and StockFlag are free strings that stay null until set, with no allowed values
        /// checked here.
        /// </summary>
        public string StockFlag__IT_StockFlag { get => _StockFlag; set => _StockFlag = value; }
        public string Unit { get => _Unit; set => _Unit = value; }
        public string CessCalculateOn__IT_CessCalculateOn { get => _CessCalculateOn; set => _CessCalculateOn = value; }

        /// <summary>
        /// Only TableName is assigned here, so every other field starts at its default until a
        /// caller or a subclass sets it.
        /// </summary>
        public InvoiceTransaction()
        {
            TableName = "invoice_transaction";
        }
    }
}
