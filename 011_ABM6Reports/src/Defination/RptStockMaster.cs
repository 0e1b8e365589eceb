/*
 * Holds one row of stock report data in private fields behind public properties that read and
 * write them unchanged. The class derives from AmiData, and its constructor assigns
 * "rpt_stockmaster" to the inherited TableName member; the class contains no other logic. The
 * fields cover voucher and bill identity, account and item ids with their names, opening, closing
 * and moved quantities with a separate sign character, and location and colour text. They also
 * include free Extra and Add string slots and one double per size label from XS up to 10XL, plus
 * freeSize. No value is derived from another. Qty is not the sum of the size fields, and Closing
 * is not computed from Opening, so callers set each one directly.
 */
namespace ABM6_Reports.Defination
{
    using System;
    using LorraTor;

    /// <summary>
    /// Most property names have the form Name__S_Name. For sizes with a number, the part before the
    /// double underscore spells the number out (TwoXL) while the part after uses digits (2XL),
    /// because a C# identifier cannot begin with a digit.
    /// </summary>
    public class RptStockMaster : AmiData
    {
        /// <summary>
        /// id is long while macId and recId are int, so only id can hold values above
        /// Int32.MaxValue.
        /// </summary>
        private long id;
        private int macId;
        private int recId;
        /// <summary>
        /// year is a string, not a number, so no range or format is enforced on it.
        /// </summary>
        private string year;
        /// <summary>
        /// Three independent DateTime fields that each default to DateTime.MinValue. No ordering is
        /// enforced between entryDate and modifiedDate.
        /// </summary>
        private DateTime entryDate;
        private DateTime modifiedDate;
        private DateTime date;
        /// <summary>
        /// entryNo is text, while srNo is an int and serialNo is a long. The two numeric fields
        /// have different ranges, and nothing keeps them in step.
        /// </summary>
        private string entryNo;
        private int srNo;
        private long serialNo;
        /// <summary>
        /// voucherType, billNo and strBillNo are all strings with nothing linking billNo to
        /// strBillNo; each must be set on its own.
        /// </summary>
        private string voucherType;
        private string billNo;
        private string strBillNo;
        /// <summary>
        /// The account id and name are stored separately, so nothing prevents accName from
        /// describing a different account than accId.
        /// </summary>
        private long accId;
        private string accName;
        /// <summary>
        /// itemId and itemName are likewise independent, and itemId2 is a second long id that this
        /// class never compares with the first.
        /// </summary>
        private long itemId;
        private string itemName;
        /// <summary>
        /// unitId is an int and unitName is a string; they are not looked up or checked against
        /// each other.
        /// </summary>
        private int unitId;
        private string unitName;
        private long itemId2;
        private long salesAccId;
        /// <summary>
        /// opening, closing and qty are doubles defaulting to 0. Closing is not computed from
        /// opening and qty here, so a row can hold figures that do not add up.
        /// </summary>
        private double opening;
        private double closing;
        private double qty;
        /// <summary>
        /// qtySign is a char holding '\0' until set, and qty itself can be negative. The sign and
        /// the quantity are therefore stored independently, and a reader must decide how to combine
        /// them.
        /// </summary>
        private char qtySign;
        private string remarks;
        /// <summary>
        /// rate is a double that defaults to 0.
        /// </summary>
        private double rate;
        /// <summary>
        /// Descriptive and location text, each null until set. colorIds is a single string rather
        /// than a collection, so any structure inside it is handled outside this class.
        /// </summary>
        private string rollNo;
        private string category;
        private string size;
        private string godown;
        private string rackNo;
        private string color;
        private string colorIds;
        /// <summary>
        /// These are all strings, including cleared and vchFlag. Any flag values they carry are
        /// conventions held by other code and are not checked here.
        /// </summary>
        private string extra1;
        private string extra2;
        private string extra3;
        private string vchFlag;
        private string cleared;
        /// <summary>
        /// Nine free string slots (add1 to add9) with no meaning assigned in this class.
        /// </summary>
        private string add1;
        private string add2;
        private string add3;
        private string add4;
        private string add5;
        private string add6;
        private string add7;
        private string add8;
        private string add9;
        private string lrNo;
        /// <summary>
        /// rcvdStock is a double that is not compared with qty or with the size fields.
        /// </summary>
        private double rcvdStock;
        /// <summary>
        /// Fifteen size quantities, from sizeXs through size10Xl plus freeSize, each a double
        /// defaulting to 0. They are separate from the size string above, and no total of them is
        /// kept.
        /// </summary>
        private double sizeXs;
        private double sizeS;
        private double sizeM;
        private double sizeL;
        private double sizeXl;
        private double size2Xl;
        private double size3Xl;
        private double size4Xl;
        private double size5Xl;
        private double size6Xl;
        private double size7Xl;
        private double size8Xl;
        private double size9Xl;
        private double size10Xl;
        private double freeSize;
        /// <summary>
        /// level is an int defaulting to 0, with no range check.
        /// </summary>
        private int level;

        /// <summary>
        /// AmiData's constructor runs first, and then TableName is assigned. Every RptStockMaster
        /// instance therefore carries the same literal.
        /// </summary>
        public RptStockMaster()
        {
            base.TableName = "rpt_stockmaster";
        }

        /// <summary>
        /// Like every property here, the getter returns the field and the setter stores the value
        /// unchanged, with no validation.
        /// </summary>
        public long Id__S_Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public int MacId__S_MacId
        {
            get
            {
                return this.macId;
            }
            set
            {
                this.macId = value;
            }
        }

        public int RecId__S_RecId
        {
            get
            {
                return this.recId;
            }
            set
            {
                this.recId = value;
            }
        }

        public string Year__S_Year
        {
            get
            {
                return this.year;
            }
            set
            {
                this.year = value;
            }
        }

        public DateTime EntryDate__S_EntryDate
        {
            get
            {
                return this.entryDate;
            }
            set
            {
                this.entryDate = value;
            }
        }

        public DateTime ModifiedDate__S_ModifiedDate
        {
            get
            {
                return this.modifiedDate;
            }
            set
            {
                this.modifiedDate = value;
            }
        }

        public DateTime Date__S_Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }

        public string EntryNo__S_EntryNo
        {
            get
            {
                return this.entryNo;
            }
            set
            {
                this.entryNo = value;
            }
        }

        public int SrNo__S_SrNo
        {
            get
            {
                return this.srNo;
            }
            set
            {
                this.srNo = value;
            }
        }

        public long SerialNo__S_SerialNo
        {
            get
            {
                return this.serialNo;
            }
            set
            {
                this.serialNo = value;
            }
        }

        public string VoucherType__S_VoucherType
        {
            get
            {
                return this.voucherType;
            }
            set
            {
                this.voucherType = value;
            }
        }

        public string BillNo__S_BillNo
        {
            get
            {
                return this.billNo;
            }
            set
            {
                this.billNo = value;
            }
        }

        public string StrBillNo__S_StrBillNo
        {
            get
            {
                return this.strBillNo;
            }
            set
            {
                this.strBillNo = value;
            }
        }

        public long AccId__S_AccId
        {
            get
            {
                return this.accId;
            }
            set
            {
                this.accId = value;
            }
        }

        public string AccName__S_AccName
        {
            get
            {
                return this.accName;
            }
            set
            {
                this.accName = value;
            }
        }

        public long ItemId__S_ItemId
        {
            get
            {
                return this.itemId;
            }
            set
            {
                this.itemId = value;
            }
        }

        public string ItemName__S_ItemName
        {
            get
            {
                return this.itemName;
            }
            set
            {
                this.itemName = value;
            }
        }

        public int UnitId__S_UnitId
        {
            get
            {
                return this.unitId;
            }
            set
            {
                this.unitId = value;
            }
        }

        public string UnitName__S_UnitName
        {
            get
            {
                return this.unitName;
            }
            set
            {
                this.unitName = value;
            }
        }

        public long ItemId2__S_ItemId2
        {
            get
            {
                return this.itemId2;
            }
            set
            {
                this.itemId2 = value;
            }
        }

        public long SalesAccId__S_SalesAccId
        {
            get
            {
                return this.salesAccId;
            }
            set
            {
                this.salesAccId = value;
            }
        }

        public double Opening__S_Opening
        {
            get
            {
                return this.opening;
            }
            set
            {
                this.opening = value;
            }
        }

        public double Closing__S_Closing
        {
            get
            {
                return this.closing;
            }
            set
            {
                this.closing = value;
            }
        }

        public double Qty__S_Qty
        {
            get
            {
                return this.qty;
            }
            set
            {
                this.qty = value;
            }
        }

        /// <summary>
        /// Returns the stored character as is, which is '\0' if the property was never set.
        /// </summary>
        public char QtySign__S_QtySign
        {
            get
            {
                return this.qtySign;
            }
            set
            {
                this.qtySign = value;
            }
        }

        public string Remarks__S_Remarks
        {
            get
            {
                return this.remarks;
            }
            set
            {
                this.remarks = value;
            }
        }

        public double Rate__S_Rate
        {
            get
            {
                return this.rate;
            }
            set
            {
                this.rate = value;
            }
        }

        public string RollNo__S_RollNo
        {
            get
            {
                return this.rollNo;
            }
            set
            {
                this.rollNo = value;
            }
        }

        public string Category__S_Category
        {
            get
            {
                return this.category;
            }
            set
            {
                this.category = value;
            }
        }

        /// <summary>
        /// This string property is unrelated to the numeric size properties further down; setting
        /// one never updates the others.
        /// </summary>
        public string Size__S_Size
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            }
        }

        public string Godown__S_Godown
        {
            get
            {
                return this.godown;
            }
            set
            {
                this.godown = value;
            }
        }

        public string RackNo__S_RackNo
        {
            get
            {
                return this.rackNo;
            }
            set
            {
                this.rackNo = value;
            }
        }

        public string Color__S_Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }

        public string ColorIds__S_ColorIds
        {
            get
            {
                return this.colorIds;
            }
            set
            {
                this.colorIds = value;
            }
        }

        public string Extra1__S_Extra1
        {
            get
            {
                return this.extra1;
            }
            set
            {
                this.extra1 = value;
            }
        }

        public string Extra2__S_Extra2
        {
            get
            {
                return this.extra2;
            }
            set
            {
                this.extra2 = value;
            }
        }

        public string Extra3__S_Extra3
        {
            get
            {
                return this.extra3;
            }
            set
            {
                this.extra3 = value;
            }
        }

        public string VchFlag__S_VchFlag
        {
            get
            {
                return this.vchFlag;
            }
            set
            {
                this.vchFlag = value;
            }
        }

        public string Cleared__S_Cleared
        {
            get
            {
                return this.cleared;
            }
            set
            {
                this.cleared = value;
            }
        }

        public string Add1__S_Add1
        {
            get
            {
                return this.add1;
            }
            set
            {
                this.add1 = value;
            }
        }

        public string Add2__S_Add2
        {
            get
            {
                return this.add2;
            }
            set
            {
                this.add2 = value;
            }
        }

        public string Add3__S_Add3
        {
            get
            {
                return this.add3;
            }
            set
            {
                this.add3 = value;
            }
        }

        public string Add4__S_Add4
        {
            get
            {
                return this.add4;
            }
            set
            {
                this.add4 = value;
            }
        }

        public string Add5__S_Add5
        {
            get
            {
                return this.add5;
            }
            set
            {
                this.add5 = value;
            }
        }

        public string Add6__S_Add6
        {
            get
            {
                return this.add6;
            }
            set
            {
                this.add6 = value;
            }
        }

        public string Add7__S_Add7
        {
            get
            {
                return this.add7;
            }
            set
            {
                this.add7 = value;
            }
        }

        public string Add8__S_Add8
        {
            get
            {
                return this.add8;
            }
            set
            {
                this.add8 = value;
            }
        }

        public string Add9__S_Add9
        {
            get
            {
                return this.add9;
            }
            set
            {
                this.add9 = value;
            }
        }

        public string LrNo__S_LrNo
        {
            get
            {
                return this.lrNo;
            }
            set
            {
                this.lrNo = value;
            }
        }

        public double RcvdStock__S_RcvdStock
        {
            get
            {
                return this.rcvdStock;
            }
            set
            {
                this.rcvdStock = value;
            }
        }

        /// <summary>
        /// XS__S_XS reads and writes sizeXs. Each size property through FREESIZE__S_FREESIZE maps
        /// to exactly one field, and none of them adjusts qty.
        /// </summary>
        public double XS__S_XS
        {
            get
            {
                return this.sizeXs;
            }
            set
            {
                this.sizeXs = value;
            }
        }

        /// <summary>
        /// S__S_S reads and writes sizeS, a double that defaults to 0.
        /// </summary>
        public double S__S_S
        {
            get
            {
                return this.sizeS;
            }
            set
            {
                this.sizeS = value;
            }
        }

        public double M__S_M
        {
            get
            {
                return this.sizeM;
            }
            set
            {
                this.sizeM = value;
            }
        }

        public double L__S_L
        {
            get
            {
                return this.sizeL;
            }
            set
            {
                this.sizeL = value;
            }
        }

        public double XL__S_XL
        {
            get
            {
                return this.sizeXl;
            }
            set
            {
                this.sizeXl = value;
            }
        }

        /// <summary>
        /// TwoXL__S_2XL backs size2Xl. The same number-word and digit pairing continues up to
        /// TenXL__S_10XL, which backs size10Xl.
        /// </summary>
        public double TwoXL__S_2XL
        {
            get
            {
                return this.size2Xl;
            }
            set
            {
                this.size2Xl = value;
            }
        }

        public double ThreeXL__S_3XL
        {
            get
            {
                return this.size3Xl;
            }
            set
            {
                this.size3Xl = value;
            }
        }

        public double FourXL__S_4XL
        {
            get
            {
                return this.size4Xl;
            }
            set
            {
                this.size4Xl = value;
            }
        }

        public double FiveXL__S_5XL
        {
            get
            {
                return this.size5Xl;
            }
            set
            {
                this.size5Xl = value;
            }
        }

        public double SixXL__S_6XL
        {
            get
            {
                return this.size6Xl;
            }
            set
            {
                this.size6Xl = value;
            }
        }

        public double SevenXL__S_7XL
        {
            get
            {
                return this.size7Xl;
            }
            set
            {
                this.size7Xl = value;
            }
        }

        public double EightXL__S_8XL
        {
            get
            {
                return this.size8Xl;
            }
            set
            {
                this.size8Xl = value;
            }
        }

        public double NineXL__S_9XL
        {
            get
            {
                return this.size9Xl;
            }
            set
            {
                this.size9Xl = value;
            }
        }

        public double TenXL__S_10XL
        {
            get
            {
                return this.size10Xl;
            }
            set
            {
                this.size10Xl = value;
            }
        }

        /// <summary>
        /// FREESIZE__S_FREESIZE backs freeSize and accepts any double, including a negative one.
        /// </summary>
        public double FREESIZE__S_FREESIZE
        {
            get
            {
                return this.freeSize;
            }
            set
            {
                this.freeSize = value;
            }
        }

        /// <summary>
        /// Level_S_Level reads and writes level, an int that is 0 until set.
        /// </summary>
        public int Level_S_Level
        {
            get
            {
                return this.level;
            }
            set
            {
                this.level = value;
            }
        }
    }
}
