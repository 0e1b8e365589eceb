/*
 * Holds one transaction line whose inherited TableName is set to purchasechallan_transaction, as a
 * flat set of mutable values: item identity, quantities, rates, discounts, tax percentages and
 * amounts, quantity columns from XS through TenXL, dates and clearing markers. The constructor
 * sets only that table name, so every other value is filled in by whoever creates or loads the
 * object. No property computes or checks anything. Each getter returns its stored field and each
 * setter overwrites it. Related values such as rate, subtotal and tax amounts therefore agree only
 * if the caller sets them together.
 */
using System;
using Weldano;
using LorraTor;

namespace ABM6_Challan
{  public class PChallanTransaction : AmiData
    {
        /// <summary>
        /// The protected IT_ fields start at zero or null and can be read and written directly by
        /// derived classes, bypassing the properties. The private fields declared further down
        /// beside their own properties are reachable only through those properties.
        /// </summary>
        protected long IT_Id = 0;
        protected string IT_GrpName;
        protected int IT_SrNo = 0;
        protected int IT_ItemId = 0;
        /// <summary>
        /// _ItemName does not use the IT_ prefix of this group but is still protected; ItemName
        /// reads and writes it.
        /// </summary>
        protected string _ItemName;
        protected double IT_Cut = 0;
        protected double IT_Packing = 0;
        protected double IT_Pcs = 0;
        protected double IT_Mtrs = 0;
        /// <summary>
        /// String fields in this group start as null, not empty, so code that concatenates, trims
        /// or compares them must allow for null until a setter has run.
        /// </summary>
        protected string IT_RateType;
        protected double IT_StockQty = 0;
        protected double IT_InvQty = 0;
        protected double IT_Rate = 0;
        protected double IT_SubTotal = 0;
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
        /// IT_refId and IT_RefType are stored separately and nothing here links an id to its type,
        /// so the caller must set the pair together.
        /// </summary>
        protected long IT_refId = 0;
        protected string IT_RefType;
        protected string IT_Cleared;
        protected string IT_ManualCLeared;
        /// <summary>
        /// Only the TableName inherited from AmiData is assigned here. Numeric fields start at
        /// zero, strings at null, DateTime fields at DateTime.MinValue and the bool at false.
        /// </summary>
        public PChallanTransaction()
        {
            TableName = "purchasechallan_transaction";
        }
        /// <summary>
        /// Most public properties use a Name__Suffix pattern where the part after the double
        /// underscore has the IT_ form. A few, such as GrpName, ItemName, GroupNo, HSNCode and
        /// RcvdQty, do not.
        /// </summary>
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
        /// SerialNo__IT_SerialNo has its own private long, separate from SrNo__IT_SrNo, which is an
        /// int held in IT_SrNo. Setting one does not change the other.
        /// </summary>
        long _serialNo;
        public long SerialNo__IT_SerialNo
        {
            get { return _serialNo; }
            set { _serialNo = value; }
        }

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

        /// <summary>
        /// ItemId1__IT_ItemId1 and ItemName1 have their own fields, independent of
        /// ItemId__IT_ItemId and ItemName.
        /// </summary>
        int _itemId1;
        public int ItemId1__IT_ItemId1
        {
            get { return _itemId1; }
            set { _itemId1 = value; }
        }
        string _itemName1;
        public string ItemName1
        {
            get { return _itemName1; }
            set { _itemName1 = value; }
        }

        /// <summary>
        /// GroupNo and the later GrpNo are two separate long fields, so assigning one leaves the
        /// other unchanged.
        /// </summary>
        long _groupNo;
        public long GroupNo
        {
            get { return _groupNo; }
            set { _groupNo = value; }
        }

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
        /// <summary>
        /// Quantities and rates are doubles stored exactly as given. Nothing here multiplies Pcs or
        /// Mtrs by Rate into SubTotal. For example, Pcs 10 and Rate 25 leave SubTotal at 0 until
        /// the caller sets it to 250.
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
        /// <summary>
        /// RateType is free text that no property in this class reads, so it has no effect on any
        /// stored amount.
        /// </summary>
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
        /// The four Desc, Remark and Extra slots are plain numbered strings with no ordering or
        /// length checks, and each can be null on its own.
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
        public string Remark4__IT_Remark4
        {
            get
            {
                return IT_Remark4;
            }
            set
            {
                IT_Remark4 = value;
            }
        }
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
        /// StockRemarks__IT_StockRemarks is a separate string from the four Remark slots.
        /// </summary>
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
        /// ChallanId and OrderId use private backing fields. Unlike the IT_ group, derived classes
        /// can change them only through these properties.
        /// </summary>
        long _challanId;
        public long ChallanId__IT_ChallanId
        {
            get { return _challanId; }
            set { _challanId = value; }
        }

        long _orderId;
        public long OrderId__IT_OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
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
        /// Cleared__IT_Cleared and ManualClear__IT_ManualCLeared wrap the protected IT_ fields,
        /// while Cleard and ManualCleared further down have their own private fields. The two pairs
        /// are independent, so reading Cleard after setting Cleared__IT_Cleared still returns the
        /// earlier Cleard value.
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
        /// Each percentage and its amount are kept in separate fields with no link between them:
        /// DiscPer and DisAmt, DisPer1 and DisAmt1, RGPer and RGAmt, RDPer and RDAmt, VatPer and
        /// VatAmt, AddTaxPer and AddtaxAmt. For example, DiscPer 5 on a 1000 line leaves DisAmt at
        /// 0 until the caller stores 50.
        /// </summary>
        double _discPer;
        public double DiscPer__IT_DisPer
        {
            get { return _discPer; }
            set { _discPer = value; }
        }

        double _vatPer;
        public double VatPer__IT_VatPer
        {
            get { return _vatPer; }
            set { _vatPer = value; }
        }
        double _addTaxPer;
        public double AddTaxPer__IT_AddTaxPer
        {
            get { return _addTaxPer; }
            set { _addTaxPer = value; }
        }
        double _disAmt;
        public double DisAmt__IT_DisAmt
        {
            get { return _disAmt; }
            set { _disAmt = value; }
        }
        double _disPer1;
        public double DisPer1__IT_DisPer1
        {
            get { return _disPer1; }
            set { _disPer1 = value; }
        }
        double _disAmt1;
        public double DisAmt1__IT_DisAmt1
        {
            get { return _disAmt1; }
            set { _disAmt1 = value; }
        }
        double _rgPer;
        public double RGPer__IT_RGPer
        {
            get { return _rgPer; }
            set { _rgPer = value; }
        }
        double _rgAmt;
        public double RGAmt__IT_RGAmt
        {
            get { return _rgAmt; }
            set { _rgAmt = value; }
        }
        double _rdPer;
        public double RDPer__IT_RDPer
        {
            get { return _rdPer; }
            set { _rdPer = value; }
        }
        double _rdAmt;
        public double RDAmt__IT_RDAmt
        {
            get { return _rdAmt; }
            set { _rdAmt = value; }
        }
        double _vatAmt;
        public double VatAmt__IT_VatAmt
        {
            get { return _vatAmt; }
            set { _vatAmt = value; }
        }
        double _addtaxAmt;
        public double AddtaxAmt__IT_AddtaxAmt
        {
            get { return _addtaxAmt; }
            set { _addtaxAmt = value; }
        }
        /// <summary>
        /// ToatalRare1 through ToatalRare3 are plain doubles used under these names as they stand.
        /// None is derived from the other fields.
        /// </summary>
        double _toatalRare1;
        public double ToatalRare1__IT_ToatalRare1
        {
            get { return _toatalRare1; }
            set { _toatalRare1 = value; }
        }
        double _toatalRare2;
        public double ToatalRare2__IT_ToatalRare2
        {
            get { return _toatalRare2; }
            set { _toatalRare2 = value; }
        }
        double _toatalRare3;
        public double ToatalRare3__IT_ToatalRare3
        {
            get { return _toatalRare3; }
            set { _toatalRare3 = value; }
        }
        /// <summary>
        /// MRP, PTS, PTR and FreeQty are independent doubles. FreeQty is not added to or subtracted
        /// from StockQty or InvQty here.
        /// </summary>
        double _mrp;
        public double MRP__IT_MRP
        {
            get { return _mrp; }
            set { _mrp = value; }
        }
        double _pts;
        public double PTS__IT_PTS
        {
            get { return _pts; }
            set { _pts = value; }
        }
        double _ptr;
        public double PTR__IT_PTR
        {
            get { return _ptr; }
            set { _ptr = value; }
        }
        double _freeQty;
        public double FreeQty__IT_FreeQty
        {
            get { return _freeQty; }
            set { _freeQty = value; }
        }
        string _custRefNo;
        public string CustRefNo__IT_CustRefNo
        {
            get { return _custRefNo; }
            set { _custRefNo = value; }
        }
        /// <summary>
        /// The DateTime values default to DateTime.MinValue when never set. An unset CustRefDate,
        /// ExpDate or MfgDate therefore shows that minimum date rather than null.
        /// </summary>
        DateTime _custRefDate;
        public DateTime CustRefDate__IT_CustRefDate
        {
            get { return _custRefDate; }
            set { _custRefDate = value; }
        }
        DateTime _expDate;
        public DateTime ExpDate__IT_ExpDate
        {
            get { return _expDate; }
            set { _expDate = value; }
        }
        DateTime _mfgDate;
        public DateTime MfgDate__IT_MfgDate
        {
            get { return _mfgDate; }
            set { _mfgDate = value; }
        }
        /// <summary>
        /// Flag is an int that defaults to 0, and nothing in this class reads it.
        /// </summary>
        int _flag;
        public int Flag__IT_Flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        /// <summary>
        /// The doubles from XS__IT_XS through TenXL__IT_10XL and FREESIZE__IT_FREESIZE are
        /// independent. None feeds Pcs, StockQty or any other property, so any total across them
        /// has to be computed by the caller.
        /// </summary>
        double _xs;
        public double XS__IT_XS
        {
            get { return _xs; }
            set { _xs = value; }
        }
        double _s;
        public double S__IT_S
        {
            get { return _s; }
            set { _s = value; }
        }
        double _m;
        public double M__IT_M
        {
            get { return _m; }
            set { _m = value; }
        }
        double _l;
        public double L__IT_L
        {
            get { return _l; }
            set { _l = value; }
        }
        double _xl;
        public double XL__IT_XL
        {
            get { return _xl; }
            set { _xl = value; }
        }
        double _twoXL;
        public double TwoXL__IT_2XL
        {
            get { return _twoXL; }
            set { _twoXL = value; }
        }
        double _threeXL;
        public double ThreeXL__IT_3XL
        {
            get { return _threeXL; }
            set { _threeXL = value; }
        }
        double _fourXL;
        public double FourXL__IT_4XL
        {
            get { return _fourXL; }
            set { _fourXL = value; }
        }
        double _fiveXL;
        public double FiveXL__IT_5XL
        {
            get { return _fiveXL; }
            set { _fiveXL = value; }
        }
        double _sixXL;
        public double SixXL__IT_6XL
        {
            get { return _sixXL; }
            set { _sixXL = value; }
        }
        double _sevenXL;
        public double SevenXL__IT_7XL
        {
            get { return _sevenXL; }
            set { _sevenXL = value; }
        }
        double _eightXL;
        public double EightXL__IT_8XL
        {
            get { return _eightXL; }
            set { _eightXL = value; }
        }
        double _nineXL;
        public double NineXL__IT_9XL
        {
            get { return _nineXL; }
            set { _nineXL = value; }
        }
        double _tenXL;
        public double TenXL__IT_10XL
        {
            get { return _tenXL; }
            set { _tenXL = value; }
        }
        double _freeSize;
        public double FREESIZE__IT_FREESIZE
        {
            get { return _freeSize; }
            set { _freeSize = value; }
        }
        /// <summary>
        /// Color, Size and ColorIds are strings stored as given. ColorIds is not parsed or checked
        /// against Color here.
        /// </summary>
        string _color;
        public string Color__IT_Color
        {
            get { return _color; }
            set { _color = value; }
        }
        string _size;
        public string Size__IT_Size
        {
            get { return _size; }
            set { _size = value; }
        }
        string _colorIds;
        public string ColorIds__IT_ColorIds
        {
            get { return _colorIds; }
            set { _colorIds = value; }
        }
        double _total1;
        public double Total1__IT_Total1
        {
            get { return _total1; }
            set { _total1 = value; }
        }
        /// <summary>
        /// TaxablAmt, the CGST, SGST, IGST, GST and Cess percentages and amounts, and TotalGST are
        /// all stored independently. For example, CGSTAmt 9 and SGSTAmt 9 leave TotalGST at 0 until
        /// the caller sets 18.
        /// </summary>
        double _taxablAmt;
        public double TaxablAmt__IT_TaxablAmt
        {
            get { return _taxablAmt; }
            set { _taxablAmt = value; }
        }
        double _cgstPer;
        public double CGSTPer__IT_CGSTPer
        {
            get { return _cgstPer; }
            set { _cgstPer = value; }
        }
        double _cgstAmt;
        public double CGSTAmt__IT_CGSTAmt
        {
            get { return _cgstAmt; }
            set { _cgstAmt = value; }
        }
        double _sgstPer;
        public double SGSTPer__IT_SGSTPer
        {
            get { return _sgstPer; }
            set { _sgstPer = value; }
        }
        double _sgstAmt;
        public double SGSTAmt__IT_SGSTAmt
        {
            get { return _sgstAmt; }
            set { _sgstAmt = value; }
        }
        double _igstPer;
        public double IGSTPer__IT_IGSTPer
        {
            get { return _igstPer; }
            set { _igstPer = value; }
        }
        double _igstAmt;
        public double IGSTAmt__IT_IGSTAmt
        {
            get { return _igstAmt; }
            set { _igstAmt = value; }
        }
        double _gstPer;
        public double GSTPer__IT_GSTPer
        {
            get { return _gstPer; }
            set { _gstPer = value; }
        }
        double _cessPer;
        public double CessPer__IT_CessPer
        {
            get { return _cessPer; }
            set { _cessPer = value; }
        }
        double _cessAmt;
        public double CessAmt__IT_CessAmt
        {
            get { return _cessAmt; }
            set { _cessAmt = value; }
        }
        double _totalGST;
        public double TotalGST__IT_TotalGST
        {
            get { return _totalGST; }
            set { _totalGST = value; }
        }
        /// <summary>
        /// HSNId__IT_HSNId and HSNCode are separate fields, so changing the id does not refresh the
        /// code text.
        /// </summary>
        long _hsnId;
        public long HSNId__IT_HSNId
        {
            get { return _hsnId; }
            set { _hsnId = value; }
        }
        string _hsnCode;
        public string HSNCode
        {
            get { return _hsnCode; }
            set { _hsnCode = value; }
        }
        string _cleard;
        public string Cleard
        {
            get { return _cleard; }
            set { _cleard = value; }
        }
        string _manualCleared;
        public string ManualCleared
        {
            get { return _manualCleared; }
            set { _manualCleared = value; }
        }
        /// <summary>
        /// RcvdQty is a separate double and is not kept in step with StockQty or InvQty.
        /// </summary>
        double _rcvdQty;
        public double RcvdQty
        {
            get { return _rcvdQty; }
            set { _rcvdQty = value; }
        }
        long _grpNo;
        public long GrpNo
        {
            get { return _grpNo; }
            set { _grpNo = value; }
        }
        /// <summary>
        /// UnitId__IT_UnitId and the later Unit string are separate, so setting the id leaves Unit
        /// unchanged.
        /// </summary>
        int _unitId;
        public int UnitId__IT_UnitId
        {
            get { return _unitId; }
            set { _unitId = value; }
        }
        /// <summary>
        /// IsExportIGST is false until set. No property here reads it, so it does not alter IGSTAmt
        /// or the CGST and SGST values.
        /// </summary>
        bool _isExportIGST;
        public bool IsExportIGST__IT_IsExportIGST
        {
            get { return _isExportIGST; }
            set { _isExportIGST = value; }
        }
        string _godown;
        public string Godown__IT_Godown
        {
            get { return _godown; }
            set { _godown = value; }
        }
        string _stockFlag;
        public string StockFlag__IT_StockFlag
        {
            get { return _stockFlag; }
            set { _stockFlag = value; }
        }

        string _unit;
        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        /// <summary>
        /// CessCalculateOn is a string that nothing in this class reads, and CessAmt is not
        /// recomputed from it.
        /// </summary>
        string _cessCalculateOn;
        public string CessCalculateOn__IT_CessCalculateOn
        {
            get { return _cessCalculateOn; }
            set { _cessCalculateOn = value; }
        }
    }
}
