/*
 * Holds every attribute of one stock item as a plain in-memory record: identity and audit numbers,
 * codes and names, grouping, stock figures, purchase and sale rates, tax percentages, dates,
 * free-text remarks and four attached detail lists. Construction sets the inherited TableName to
 * "items" and the item id to zero. Nothing else is initialised, so strings and lists start null,
 * numbers start at zero and dates start at DateTime.MinValue. Each public property reads or writes
 * exactly one field, with no validation, conversion or side effect, so a value comes back out
 * exactly as it went in.
 */
using System;
using System.Collections.Generic;
using LorraTor;

namespace ABM6_Item
{
    /// <summary>
    /// Derives from AmiData, which supplies TableName. The IM_ fields are protected, so subclasses
    /// can read and set them directly. The underscore fields are private and can only be reached
    /// through their properties, even from a subclass.
    /// </summary>
    public class baseItem : AmiData
    {
        /// <summary>
        /// 64-bit item id. The constructor sets it to 0, which is also the default a long field
        /// would get.
        /// </summary>
        protected Int64 IM_ItemId;
        private DateTime _FromDate;        
        protected int IM_MacId;
        protected int IM_RecId;
        protected int IM_UserId;
        private string _Year;
        protected string IM_ItemCode;
        protected string IM_ItemName;
        protected string IM_ItemAlias;
        private bool _IsService;
        protected string IM_ItemDesc;
        private string _ImagesName;
        /// <summary>
        /// Flag__IM_Flag only reads this field, so only this class or a derived class can change
        /// it.
        /// </summary>
        protected string IM_Flag;
        protected int IM_GrpNo;
        private int _SubGroupNo;
        protected string IM_GrpName;
        private string _SubGrpName;
        protected double IM_Opening;
        protected double IM_Closing;
        protected double IM_ReOrderLevel;
        protected Int64 IM_UnitId;
        protected string IM_UnitName;
        protected string IM_Image;
        /// <summary>
        /// The setter stores the array reference itself and the getter returns it. Changing the
        /// array's bytes after assigning it therefore changes this item's image as well.
        /// </summary>
        private byte[] _Image;
        protected double IM_PRate1;
        protected double IM_PRate2;
        protected double IM_PRate3;
        protected double IM_PRate4;
        protected double IM_SRate1;
        private string _StrItemIds;
        private string _StrItemNames;
        protected double IM_SRate2;
        protected double IM_SRate3;
        protected double IM_SRate4;
        protected string IM_HSNCode;
        /// <summary>
        /// Explicitly set to 0, the same value a double field gets by default, so GSTPerc reads 0
        /// until assigned.
        /// </summary>
        private double _GSTPerc=0;
        private Int64 _HSNId;
        /// <summary>
        /// This field is separate from the protected IM_HSNCode. HSNCode reads this field and
        /// HSNCode__IM_HSNCode reads the other, so setting one leaves the other unchanged.
        /// </summary>
        private string _HSNCode;
        protected double IM_Tax1Perc;
        protected double IM_Tax2Perc;
        protected double IM_Tax3Perc;
        protected int IM_Grp1;
        protected int IM_Grp2;
        protected int IM_Grp3;
        protected int IM_Grp4;
        protected int IM_Grp5;
        protected string IM_Packing;
        protected string IM_CutAvg;
        protected string IM_Remark1;
        protected string IM_Remark2;
        /// <summary>
        /// This field backs MRP, while _MRP1 backs MRP__IM_MRP. The two hold independent values, so
        /// a price written through one property must be read back through the same one.
        /// </summary>
        private double _MRP;
        protected string IM_Remark3;
        protected string IM_Extra1;
        protected string IM_Extra2;
        protected string IM_Extra3;
        protected string IM_Extra4;
        protected string IM_Extra5;
        /// <summary>
        /// Like every DateTime field here, this starts at DateTime.MinValue until assigned. A
        /// caller that wants to detect an unset date has to compare against that value.
        /// </summary>
        private DateTime _MFGdate;
        private DateTime _ExpDate;
        private Int64 _BrandId;
        private string _Prefix;
        private int _ItemNo;
        private string _ItemNumber;
        private double _Vat;
        private double _AddTax;
        private DateTime _DeliveryDate;
        private string _TFDisplay;
        private string _Status;
        private string _Composition;
        private DateTime _EntryDate;
        private DateTime _ModifiedDate;
        private string _BrandName;
        /// <summary>
        /// InQty and OutQty are stored as given. Nothing in this class adds them to Opening or
        /// writes the result into Closing.
        /// </summary>
        private double _InQty;
        private double _OutQty;
        private string _RollNo;
        private string _Category;
        private string _Godown;
        private string _LRNo;
        private string _InvoiceNo;
        private string _InvoiceId;

        private string _AccName;
        private Int64 _AccId;
        private string _Shade;
        /// <summary>
        /// Piece count, OZ and Width are kept as text. Any arithmetic on them needs a parse step,
        /// and that step must cope with null or non-numeric values.
        /// </summary>
        private string _TotalPcs;
        private string _OZ;
        private string _Width;
        private string _ItemDesc1;
        private string _ItemDesc2;
        private string _ItemDesc3;
        private double _MRP1;
        private double _ItemDiscPer;
        private int _PcsPerCarton;
        private double _RetailRate;
        private double _WholeSaleRate;
        #region "Declaration"

        /// <summary>
        /// None of the four detail lists is created by the constructor. Each one is null until its
        /// property is assigned, so readers must check for null before enumerating.
        /// </summary>
        private List<ItemColor> IC;
        private List<RateList> IR;
        private List<ItemSize> IZ;
        private List<ItemCatalogue> ICT;

        /// <summary>
        /// Only TableName and the item id are touched here. All other state keeps its language
        /// default until a caller sets it.
        /// </summary>
        public baseItem()
        {
            // The base constructor runs before this line. A derived class keeps this table name
            // unless its own constructor assigns TableName again afterwards.
            TableName = "items";
            IM_ItemId = 0;
        }
        #endregion
        /// <summary>
        /// Returns the stored list reference, not a copy. Adding or removing entries through the
        /// returned list therefore changes this item's colour details directly, and the same holds
        /// for the other three list properties.
        /// </summary>
        public List<ItemColor> ColorDetail

        {
            get { return IC; }
            set { IC = value; }
        }
        public List<ItemSize> SizeDetail
        {
            get { return IZ; }
            set { IZ = value; }
        }
        public List<RateList> RateListDetail
        {
            get { return IR; }
            set { IR = value; }
        }
        public List<ItemCatalogue> CatalogueItems
        {
            get { return ICT; }
            set { ICT = value; }
        }

        /// <summary>
        /// A freshly constructed item reads 0 here until an id is assigned.
        /// </summary>
        public Int64 Id__IM_ItemId
        {
            get { return IM_ItemId; }
            set { IM_ItemId = value; }
        }
        public DateTime Fromdate { get => _FromDate; set => _FromDate = value; }       
        public int MacId__IM_MacId
        {
            get { return IM_MacId; }
            set { IM_MacId = value; }
        }

        public int RecordId__IM_RecId
        {
            get { return IM_RecId; }
            set { IM_RecId = value; }
        }

        public int UserId__IM_UserId
        {
            get { return IM_UserId; }
            set { IM_UserId = value; }
        }

        /// <summary>
        /// The text after the double underscore does not always match a field name. This property
        /// reads the private _Year, not an IM_ field.
        /// </summary>
        public string Year__IM_Year
        {
            get { return _Year; }
            set { _Year = value; }
        }

        public string Code__IM_ItemCode
        {
            get { return IM_ItemCode; }
            set { IM_ItemCode = value; }
        }

        public string Name__IM_ItemName
        {
            get { return IM_ItemName; }
            set { IM_ItemName = value; }
        }

        public string DisplayName__IM_ItemAlias
        {
            get { return IM_ItemAlias; }
            set { IM_ItemAlias = value; }
        }

        public bool IsService__IM_IsService
        {
            get { return _IsService; }
            set { _IsService = value; }
        }

        public string ItemDesc__IM_ItemDesc
        {
            get { return IM_ItemDesc; }
            set { IM_ItemDesc = value; }
        }

        public string ImagesName__IM_ImagesName
        {
            get { return _ImagesName; }
            set { _ImagesName = value; }
        }


        /// <summary>
        /// Read-only from outside. Assigning to it from another class does not compile.
        /// </summary>
        public string Flag__IM_Flag
        {
            get { return IM_Flag; }
        }

        /// <summary>
        /// GroupNo and SubGroupNo are stored independently. Nothing checks that the sub group
        /// belongs to the group, or that GroupName and SubGroupName match these numbers.
        /// </summary>
        public int GroupNo__IM_GrpNo
        {
            get { return IM_GrpNo; }
            set { IM_GrpNo = value; }
        }

        public int SubGroupNo__IM_SubGrpNo
        {
            get { return _SubGroupNo; }
            set { _SubGroupNo = value; }
        }

        public string GroupName
        {
            get { return IM_GrpName; }
            set { IM_GrpName = value; }
        }

        public string SubGroupName
        {
            get { return _SubGrpName; }
            set { _SubGrpName = value; }
        }

        public double Opening__IM_Opening
        {
            get { return IM_Opening; }
            set { IM_Opening = value; }
        }

        public double Closing__IM_Closing
        {
            get { return IM_Closing; }
            set { IM_Closing = value; }
        }

        public double ReOrderLevel__IM_ReOrderLevel
        {
            get { return IM_ReOrderLevel; }
            set { IM_ReOrderLevel = value; }
        }

        /// <summary>
        /// Declared as long, which is the same type as the Int64 backing field, so no conversion
        /// happens.
        /// </summary>
        public long UnitId__IM_UnitId
        {
            get { return IM_UnitId; }
            set { IM_UnitId = value; }
        }

        public string UnitName
        {
            get { return IM_UnitName; }
            set { IM_UnitName = value; }
        }

        public byte[] Image__IM_Image
        {
            get { return _Image; }
            set { _Image = value; }
        }

        /// <summary>
        /// The four purchase rates and four sale rates are stored side by side. Nothing in this
        /// class chooses among them or ties them to RetailRate, WholeSaleRate or either MRP value.
        /// </summary>
        public double PurchaseRate1__IM_PRate1
        {
            get { return IM_PRate1; }
            set { IM_PRate1 = value; }
        }

        public double PurchaseRate2__IM_PRate2
        {
            get { return IM_PRate2; }
            set { IM_PRate2 = value; }
        }

        public double PurchaseRate3__IM_PRate3
        {
            get { return IM_PRate3; }
            set { IM_PRate3 = value; }
        }

        public double PurchaseRate4__IM_PRate4
        {
            get { return IM_PRate4; }
            set { IM_PRate4 = value; }
        }

        public double SaleRate1__IM_SRate1
        {
            get { return IM_SRate1; }
            set { IM_SRate1 = value; }
        }

      /// <summary>
      /// StrItemIds and StrItemNames are plain strings. This class neither splits them nor checks
      /// that the ids and names line up with each other.
      /// </summary>
      public string StrItemIds
        {
            get { return _StrItemIds; }
            set { _StrItemIds = value; }
        }

        public string StrItemNames
        {
            get { return _StrItemNames; }
            set { _StrItemNames = value; }
        }

        public double SaleRate2__IM_SRate2
        {
            get { return IM_SRate2; }
            set { IM_SRate2 = value; }
        }

        public double SaleRate3__IM_SRate3
        {
            get { return IM_SRate3; }
            set { IM_SRate3 = value; }
        }

        public double SaleRate4__IM_SRate4
        {
            get { return IM_SRate4; }
            set { IM_SRate4 = value; }
        }

        public string HSNCode__IM_HSNCode
        {
            get { return IM_HSNCode; }
            set { IM_HSNCode = value; }
        }
        /// <summary>
        /// GST percentage, kept apart from Tax1Perc to Tax3Perc, Vat and AddTax. For example,
        /// setting GSTPerc to 18 leaves each of the other tax fields at whatever value it already
        /// had.
        /// </summary>
        public double GSTPerc { get => _GSTPerc; set => _GSTPerc = value; }
        public long HSNId__IM_HSNId { get => _HSNId; set => _HSNId = value; }
        public string HSNCode { get => _HSNCode; set => _HSNCode = value; }
        /// <summary>
        /// Percentages are not range-checked. A value of 150 or -5 is stored and returned
        /// unchanged.
        /// </summary>
        public double Tax1Perc__IM_Tax1Perc
        {
            get { return IM_Tax1Perc; }
            set { IM_Tax1Perc = value; }
        }

        public double Tax2Perc__IM_Tax2Perc
        {
            get { return IM_Tax2Perc; }
            set { IM_Tax2Perc = value; }
        }

        public double Tax3Perc__IM_Tax3Perc
        {
            get { return IM_Tax3Perc; }
            set { IM_Tax3Perc = value; }
        }

        /// <summary>
        /// The five extra group numbers are plain integers, default 0, and are not related to
        /// GroupNo or SubGroupNo here.
        /// </summary>
        public int Group1__IM_Grp1
        {
            get { return IM_Grp1; }
            set { IM_Grp1 = value; }
        }

        public int Group2__IM_Grp2
        {
            get { return IM_Grp2; }
            set { IM_Grp2 = value; }
        }

        public int Group3__IM_Grp3
        {
            get { return IM_Grp3; }
            set { IM_Grp3 = value; }
        }

        public int Group4__IM_Grp4
        {
            get { return IM_Grp4; }
            set { IM_Grp4 = value; }
        }

        public int Group5__IM_Grp5
        {
            get { return IM_Grp5; }
            set { IM_Grp5 = value; }
        }

        public string Packing__IM_Packing
        {
            get { return IM_Packing; }
            set { IM_Packing = value; }
        }

        public string CutAverage__IM_CutAvg
        {
            get { return IM_CutAvg; }
            set { IM_CutAvg = value; }
        }

        public string Remark1__IM_Remark1
        {
            get { return IM_Remark1; }
            set { IM_Remark1 = value; }
        }

        public string Remark2__IM_Remark2
        {
            get { return IM_Remark2; }
            set { IM_Remark2 = value; }
        }

        /// <summary>
        /// Reads _MRP only. A value set through MRP__IM_MRP does not appear here.
        /// </summary>
        public double MRP { get => _MRP; set => _MRP = value; }
        public string Remark3__IM_Remark3
        {
            get { return IM_Remark3; }
            set { IM_Remark3 = value; }
        }

        public string Extra1__IM_Extra1
        {
            get { return IM_Extra1; }
            set { IM_Extra1 = value; }
        }

        public string Extra2__IM_Extra2
        {
            get { return IM_Extra2; }
            set { IM_Extra2 = value; }
        }

        public string Extra3__IM_Extra3
        {
            get { return IM_Extra3; }
            set { IM_Extra3 = value; }
        }

        public string Extra4__IM_Extra4
        {
            get { return IM_Extra4; }
            set { IM_Extra4 = value; }
        }

        public string Extra5__IM_Extra5
        {
            get { return IM_Extra5; }
            set { IM_Extra5 = value; }
        }

        /// <summary>
        /// Manufacture and expiry dates are not compared with each other, so an expiry earlier than
        /// the manufacture date is accepted.
        /// </summary>
        public DateTime MFGdate__IM_MfgDate { get => _MFGdate; set => _MFGdate = value; }
        public DateTime ExpDate__IM_ExpDate { get => _ExpDate; set => _ExpDate = value; }
        public long BrandId__IM_BrandId { get => _BrandId; set => _BrandId = value; }
        public string Prefix__IM_Prefix { get => _Prefix; set => _Prefix = value; }
        /// <summary>
        /// Prefix, ItemNo and ItemNumber are held separately. Nothing here builds ItemNumber from
        /// Prefix and ItemNo.
        /// </summary>
        public int ItemNo__IM_ItemNo { get => _ItemNo; set => _ItemNo = value; }
        public string ItemNumber__IM_ItemNumber { get => _ItemNumber; set => _ItemNumber = value; }
        public double Vat__IM_Vat { get => _Vat; set => _Vat = value; }
        public double AddTax__IM_AddTax { get => _AddTax; set => _AddTax = value; }
        public DateTime DeliveryDate__IM_DeliveryDate { get => _DeliveryDate; set => _DeliveryDate = value; }
        public string TFDisplay__IM_TFDisplay { get => _TFDisplay; set => _TFDisplay = value; }
        public string Status__IM_Status { get => _Status; set => _Status = value; }
        public string Composition__IM_Composition { get => _Composition; set => _Composition = value; }
        public DateTime EntryDate__IM_EntryDate { get => _EntryDate; set => _EntryDate = value; }
        public DateTime ModifiedDate__IM_ModifiedDate { get => _ModifiedDate; set => _ModifiedDate = value; }
        public string BrandName { get => _BrandName; set => _BrandName = value; }
        /// <summary>
        /// Both quantities start at 0 and accept any double, including negative values.
        /// </summary>
        public double InQty { get => _InQty; set => _InQty = value; }
        public double OutQty { get => _OutQty; set => _OutQty = value; }
        public string RollNo { get => _RollNo; set => _RollNo = value; }
        public string Category { get => _Category; set => _Category = value; }
        public string Godown { get => _Godown; set => _Godown = value; }
        public string LRNo { get => _LRNo; set => _LRNo = value; }
        public string InvoiceNo { get => _InvoiceNo; set => _InvoiceNo = value; }
        public string InvoiceId { get => _InvoiceId; set => _InvoiceId = value; }

        public string AccName { get => _AccName; set => _AccName = value; }
        public Int64 AccId { get => _AccId; set => _AccId = value; }
        public string Shade { get => _Shade; set => _Shade = value; }
        /// <summary>
        /// Returned as text exactly as stored, for example "12" stays a string and is never
        /// counted.
        /// </summary>
        public string TotalPcs { get => _TotalPcs; set => _TotalPcs = value; }
        public string OZ { get => _OZ; set => _OZ = value; }
        public string Width { get => _Width; set => _Width = value; }
        public string ItemDesc1__IM_ItemDesc1 { get => _ItemDesc1; set => _ItemDesc1 = value; }
        public string ItemDesc2__IM_ItemDesc2 { get => _ItemDesc2; set => _ItemDesc2 = value; }
        public string ItemDesc3__IM_ItemDesc3 { get => _ItemDesc3; set => _ItemDesc3 = value; }
        /// <summary>
        /// Reads and writes _MRP1, so it can differ from MRP, which reads _MRP.
        /// </summary>
        public double MRP__IM_MRP { get => _MRP1; set => _MRP1 = value; }
        public double ItemDiscPer__IM_ItemDiscPer { get => _ItemDiscPer; set => _ItemDiscPer = value; }
        /// <summary>
        /// Defaults to 0. Code that divides a quantity by pieces per carton has to handle that zero
        /// case.
        /// </summary>
        public int PcsPerCarton__IM_PcsPerCarton { get => _PcsPerCarton; set => _PcsPerCarton = value; }
        /// <summary>
        /// Retail and wholesale rates are independent of the numbered sale rates and are never
        /// derived from them.
        /// </summary>
        public double RetailRate { get => _RetailRate; set => _RetailRate = value; }
        public double WholeSaleRate { get => _WholeSaleRate; set => _WholeSaleRate = value; }
    }
}
