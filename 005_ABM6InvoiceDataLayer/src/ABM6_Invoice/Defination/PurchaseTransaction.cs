/*
 * Holds the values of one row, tagged with the table name "purchase_transaction" that the
 * constructor assigns on the AmiData base. Every member is a backing field paired with a get/set
 * property that stores and returns the value unchanged, with no validation, conversion or
 * calculation. Derived values such as amounts and totals are therefore only as correct as the code
 * that assigns them. A new instance starts with numbers at zero, strings at null, bools false and
 * dates at DateTime.MinValue. Setters can be called in any order, and several values exist twice
 * under separate fields that never update each other.
 */
using System;
using MySql.Data.MySqlClient;
using LorraTor;

namespace ABM6_Invoice.Defination
{
    public class PurchaseTransaction : AmiData
    {
        /// <summary>
        /// The constructor's only step is assigning TableName on the base class, so each instance
        /// carries this table name from creation, before any property is set. A subclass
        /// constructor body runs after this assignment and could replace it.
        /// </summary>
        public PurchaseTransaction()
        {
            base.TableName = "purchase_transaction";

        }
        /// <summary>
        /// Protected fields such as this one can be read and written directly by subclasses,
        /// bypassing the property, while the lower-case private fields further down are reachable
        /// only through their properties. In most property names the part after the double
        /// underscore echoes the backing field's name, ignoring case. A few properties, such as
        /// GrpName and Unit, have no such part.
        /// </summary>
        protected long IT_Id;
        public long Id__IT_Id
        {
            get { return (IT_Id); }
            set { IT_Id = value; }
        }
        /// <summary>
        /// GrpName (text) and GroupNo (a number) are stored independently, and nothing here keeps
        /// the name matching the number.
        /// </summary>
        protected string IT_GrpName;
        public string GrpName
        {
            get { return IT_GrpName; }
            set { IT_GrpName = value; }
        }
        private long it_grpno;
        public long GroupNo
        {
            get { return it_grpno; }
            set { it_grpno = value; }
        }
        /// <summary>
        /// SrNo__IT_SrNo is an int, SerialNo__IT_SerialNo is a long and the SrNo property further
        /// down is a string. Each has its own field, so assigning one leaves the others unchanged.
        /// </summary>
        protected int IT_SrNo;
        public int SrNo__IT_SrNo
        {
            get { return (IT_SrNo); }
            set { IT_SrNo = value; }
        }
        private long it_serialno;
        public long SerialNo__IT_SerialNo
        {
            get { return it_serialno; }
            set { it_serialno = value; }
        }
        /// <summary>
        /// ItemId__IT_ItemId and ItemId1__IT_ItemId1 are separate ints, as ItemName and ItemName1
        /// are separate strings. A caller that expects a pair to agree must set both members
        /// itself.
        /// </summary>
        protected int IT_ItemId;
        public int ItemId__IT_ItemId
        {
            get { return (IT_ItemId); }
            set { IT_ItemId = value; }
        }
        private int it_ItemId1;
        public int ItemId1__IT_ItemId1
        {
            get { return it_ItemId1; }
            set { it_ItemId1 = value; }
        }
        private string it_itemname1;
        public string ItemName1
        {
            get { return it_itemname1; }
            set { it_itemname1 = value; }
        }
        /// <summary>
        /// This string SrNo is distinct from the int SrNo__IT_SrNo. For example, setting
        /// SrNo__IT_SrNo to 3 on a new instance leaves SrNo null.
        /// </summary>
        private string it_srno;
        public string SrNo
        {
            get { return it_srno; }
            set { it_srno = value; }
        }
        protected string _ItemName;
        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; }
        }
        /// <summary>
        /// Cut, received quantity, packing, pieces and metres are all doubles, so fractional
        /// quantities are kept exactly as given. Nothing here rejects negative values or relates
        /// these quantities to each other.
        /// </summary>
        protected double IT_Cut;
        public double Cut__IT_Cut
        {
            get { return (IT_Cut); }
            set { IT_Cut = value; }
        }
        private double it_rcvdqty;
        public double RcvdQty
        {
            get { return it_rcvdqty; }
            set { it_rcvdqty = value; }
        }
        protected double IT_Packing;
        public double Packing__IT_Packing
        {
            get { return (IT_Packing); }
            set { IT_Packing = value; }
        }
        protected double IT_Pcs;
        public double Pcs__IT_Pcs
        {
            get { return (IT_Pcs); }
            set { IT_Pcs = value; }
        }
        protected double IT_Mtrs;
        public double Mtrs__IT_Mtrs
        {
            get { return (IT_Mtrs); }
            set { IT_Mtrs = value; }
        }

        /// <summary>
        /// RateType is plain text, and no fixed set of values is enforced here.
        /// </summary>
        protected string IT_RateType;
        public string RateType__IT_RateType
        {
            get { return (IT_RateType); }
            set { IT_RateType = value; }
        }
        /// <summary>
        /// StockQty__IT_StockQty and InvQty__IT_InvQty are stored separately, and neither is
        /// derived from the other or from RcvdQty.
        /// </summary>
        protected double IT_StockQty;
        public double StockQty__IT_StockQty
        {
            get { return (IT_StockQty); }
            set { IT_StockQty = value; }
        }
        protected double IT_InvQty;
        public double InvQty__IT_InvQty
        {
            get { return (IT_InvQty); }
            set { IT_InvQty = value; }
        }
        protected double IT_Rate;
        public double Rate__IT_Rate
        {
            get { return (IT_Rate); }
            set { IT_Rate = value; }
        }
        /// <summary>
        /// SubTotal__IT_SubTotal is a stored value, not computed from Rate__IT_Rate and a quantity.
        /// With Rate 25 and Pcs 4 it stays 0 until assigned, rather than becoming 100.
        /// </summary>
        protected double IT_SubTotal;
        public double SubTotal__IT_SubTotal
        {
            get { return (IT_SubTotal); }
            set { IT_SubTotal = value; }
        }
        /// <summary>
        /// The four description, four remark and four extra strings are free-text slots that start
        /// as null. Code that concatenates them or reads their length must allow for null.
        /// </summary>
        protected string IT_Desc1;
        public string Desc1__IT_Desc1
        {
            get { return (IT_Desc1); }
            set { IT_Desc1 = value; }
        }
        protected string IT_Desc2;
        public string Desc2__IT_Desc2
        {
            get { return (IT_Desc2); }
            set { IT_Desc2 = value; }
        }
        protected string IT_Desc3;
        public string Desc3__IT_Desc3
        {
            get { return (IT_Desc3); }
            set { IT_Desc3 = value; }
        }
        protected string IT_Desc4;
        public string Desc4__IT_Desc4
        {
            get { return (IT_Desc4); }
            set { IT_Desc4 = value; }
        }
        protected string IT_Remark1;
        public string Remark1__IT_Remark1
        {
            get { return (IT_Remark1); }
            set { IT_Remark1 = value; }
        }
        protected string IT_Remark2;
        public string Remark2__IT_Remark2
        {
            get { return (IT_Remark2); }
            set { IT_Remark2 = value; }
        }
        protected string IT_Remark3;
        public string Remark3__IT_Remark3
        {
            get { return (IT_Remark3); }
            set { IT_Remark3 = value; }
        }
        protected string IT_Remark4;
        public string Remark4__IT_Remark4
        {
            get { return (IT_Remark4); }
            set { IT_Remark4 = value; }
        }
        protected string IT_Extra1;
        public string Extra1__IT_Extra1
        {
            get { return (IT_Extra1); }
            set { IT_Extra1 = value; }
        }
        protected string IT_Extra2;
        public string Extra2__IT_Extra2
        {
            get { return (IT_Extra2); }
            set { IT_Extra2 = value; }
        }
        protected string IT_Extra3;
        public string Extra3__IT_Extra3
        {
            get { return (IT_Extra3); }
            set { IT_Extra3 = value; }
        }
        protected string IT_Extra4;
        public string Extra4__IT_Extra4
        {
            get { return (IT_Extra4); }
            set { IT_Extra4 = value; }
        }
        /// <summary>
        /// StockRemarks is another unchecked string, null until set.
        /// </summary>
        protected string IT_StockRemarks;
        public string StockRemarks__IT_StockRemarks
        {
            get { return (IT_StockRemarks); }
            set { IT_StockRemarks = value; }
        }
        /// <summary>
        /// RefId and RefType are an unconnected long and string, and nothing here checks that a
        /// reference id comes with a type.
        /// </summary>
        protected long IT_refId;
        public long RefId__IT_refId
        {
            get { return (IT_refId); }
            set { IT_refId = value; }
        }
        protected string IT_RefType;
        public string RefType__IT_RefType
        {
            get { return (IT_RefType); }
            set { IT_RefType = value; }
        }
        /// <summary>
        /// Cleared__IT_Cleared and ManualClear__IT_ManualCLeared use the protected fields
        /// IT_Cleared and IT_ManualCLeared. Cleard and ManualCleared further down use the private
        /// it_cleared and it_manualcleared instead. The pairs are independent, so a value set
        /// through one property is not returned by the other.
        /// </summary>
        protected string IT_Cleared;
        public string Cleared__IT_Cleared
        {
            get { return (IT_Cleared); }
            set { IT_Cleared = value; }
        }
        protected string IT_ManualCLeared;
        public string ManualClear__IT_ManualCLeared
        {
            get { return (IT_ManualCLeared); }
            set { IT_ManualCLeared = value; }
        }
        /// <summary>
        /// Each percentage below and its matching amount are separate doubles with no link between
        /// them. Setting DiscPer__IT_DisPer to 10 on a line whose SubTotal is 500 leaves
        /// DisAmt__IT_DisAmt at 0 until a caller stores 50 itself. The same holds for the Vat,
        /// AddTax, second discount, RG and RD pairs.
        /// </summary>
        private double it_disper;
        public double DiscPer__IT_DisPer
        {
            get { return it_disper; }
            set { it_disper = value; }
        }
        private double it_vatper;
        public double VatPer__IT_VatPer
        {
            get { return it_vatper; }
            set { it_vatper = value; }
        }
        private double it_addtaxper;
        public double AddTaxPer__IT_AddTaxPer
        {
            get { return it_addtaxper; }
            set { it_addtaxper = value; }
        }
        private double it_disamt;
        public double DisAmt__IT_DisAmt
        {
            get { return it_disamt; }
            set { it_disamt = value; }
        }
        private double it_disper1;
        public double DisPer1__IT_DisPer1
        {
            get { return it_disper1; }
            set { it_disper1 = value; }
        }
        private double it_disamt1;
        public double DisAmt1__IT_DisAmt1
        {
            get { return it_disamt1; }
            set { it_disamt1 = value; }
        }
        private double it_rgper;
        public double RGPer__IT_RGPer
        {
            get { return it_rgper; }
            set { it_rgper = value; }
        }
        private double it_rgamt;
        public double RGAmt__IT_RGAmt
        {
            get { return it_rgamt; }
            set { it_rgamt = value; }
        }
        private double it_rdper;
        public double RDPer__IT_RDPer
        {
            get { return it_rdper; }
            set { it_rdper = value; }
        }
        private double it_rdamt;
        public double RDAmt__IT_RDAmt
        {
            get { return it_rdamt; }
            set { it_rdamt = value; }
        }
        private double it_vatamt;
        public double VatAmt__IT_VatAmt
        {
            get { return it_vatamt; }
            set { it_vatamt = value; }
        }
        private double it_addtaxamt;
        public double AddtaxAmt__IT_AddtaxAmt
        {
            get { return it_addtaxamt; }
            set { it_addtaxamt = value; }
        }
        /// <summary>
        /// The three ToatalRare values are backed by the it_totalrare fields and are plain stored
        /// doubles with no computation behind them.
        /// </summary>
        private double it_totalrare1;
        public double ToatalRare1__IT_ToatalRare1
        {
            get { return it_totalrare1; }
            set { it_totalrare1 = value; }
        }
        private double it_totalrare2;
        public double ToatalRare2__IT_ToatalRare2
        {
            get { return it_totalrare2; }
            set { it_totalrare2 = value; }
        }
        private double it_totalrare3;
        public double ToatalRare3__IT_ToatalRare3
        {
            get { return it_totalrare3; }
            set { it_totalrare3 = value; }
        }
        /// <summary>
        /// MRP, PTS and PTR are independent prices. Nothing here orders them or ties them to
        /// Rate__IT_Rate.
        /// </summary>
        private double it_mrp;
        public double MRP__IT_MRP
        {
            get { return it_mrp; }
            set { it_mrp = value; }
        }
        private double it_pts;
        public double PTS__IT_PTS
        {
            get { return it_pts; }
            set { it_pts = value; }
        }
        private double it_ptr;
        public double PTR__IT_PTR
        {
            get { return it_ptr; }
            set { it_ptr = value; }
        }
        /// <summary>
        /// FreeQty__IT_FreeQty is kept apart from the other quantities and is not added into any of
        /// them here.
        /// </summary>
        private double it_freeqty;
        public double FreeQty__IT_FreeQty
        {
            get { return it_freeqty; }
            set { it_freeqty = value; }
        }
        /// <summary>
        /// CustRefNo and CustRefDate are stored separately, so a reference number set without a
        /// date leaves the date at DateTime.MinValue.
        /// </summary>
        private string it_custrefno;
        public string CustRefNo__IT_CustRefNo
        {
            get { return it_custrefno; }
            set { it_custrefno = value; }
        }
        private DateTime it_custrefdate;
        public DateTime CustRefDate__IT_CustRefDate
        {
            get { return it_custrefdate; }
            set { it_custrefdate = value; }
        }
        /// <summary>
        /// Expiry and manufacture dates are not compared, so an expiry earlier than manufacture is
        /// stored as given. Unset dates read as DateTime.MinValue rather than null because DateTime
        /// is a value type.
        /// </summary>
        private DateTime it_expdate;
        public DateTime ExpDate__IT_ExpDate
        {
            get { return it_expdate; }
            set { it_expdate = value; }
        }
        private DateTime it_mfgdate;
        public DateTime MfgDate__IT_MfgDate
        {
            get { return it_mfgdate; }
            set { it_mfgdate = value; }
        }
        /// <summary>
        /// Flag__IT_Flag is a plain int that starts at 0, and no meaning for its values is enforced
        /// here.
        /// </summary>
        private int it_flag;
        public int Flag__IT_Flag
        {
            get { return it_flag; }
            set { it_flag = value; }
        }
        /// <summary>
        /// The size quantities from XS through TenXL, plus FREESIZE, are independent doubles. Their
        /// sum is not computed or compared with Pcs__IT_Pcs or any other quantity here.
        /// </summary>
        private double it_xs;
        public double XS__IT_XS
        {
            get { return it_xs; }
            set { it_xs = value; }
        }
        private double it_s;
        public double S__IT_S
        {
            get { return it_s; }
            set { it_s = value; }
        }
        private double it_m;
        public double M__IT_M
        {
            get { return it_m; }
            set { it_m = value; }
        }
        private double it_l;
        public double L__IT_L
        {
            get { return it_l; }
            set { it_l = value; }
        }
        private double it_xl;
        public double XL__IT_XL
        {
            get { return it_xl; }
            set { it_xl = value; }
        }
        private double it_2xl;
        public double TwoXL__IT_2XL
        {
            get { return it_2xl; }
            set { it_2xl = value; }
        }
        private double it_3xl;
        public double ThreeXL__IT_3XL
        {
            get { return it_3xl; }
            set { it_3xl = value; }
        }
        private double it_4xl;
        public double FourXL__IT_4XL
        {
            get { return it_4xl; }
            set { it_4xl = value; }
        }
        private double it_5xl;
        public double FiveXL__IT_5XL
        {
            get { return it_5xl; }
            set { it_5xl = value; }
        }
        private double it_6xl;
        public double SixXL__IT_6XL
        {
            get { return it_6xl; }
            set { it_6xl = value; }
        }
        private double it_7xl;
        public double SevenXL__IT_7XL
        {
            get { return it_7xl; }
            set { it_7xl = value; }
        }
        private double it_8xl;
        public double EightXL__IT_8XL
        {
            get { return it_8xl; }
            set { it_8xl = value; }
        }
        private double it_9xl;
        public double NineXL__IT_9XL
        {
            get { return it_9xl; }
            set { it_9xl = value; }
        }
        private double it_10xl;
        public double TenXL__IT_10XL
        {
            get { return it_10xl; }
            set { it_10xl = value; }
        }
        private double it_freesize;
        public double FREESIZE__IT_FREESIZE
        {
            get { return it_freesize; }
            set { it_freesize = value; }
        }
        /// <summary>
        /// Color, Size and ColorIds are free strings, and ColorIds is not parsed or checked against
        /// Color here.
        /// </summary>
        private string it_color;
        public string Color__IT_Color
        {
            get { return it_color; }
            set { it_color = value; }
        }
        private string it_size;
        public string Size__IT_Size
        {
            get { return it_size; }
            set { it_size = value; }
        }
        private string it_colorids;
        public string ColorIds__IT_ColorIds
        {
            get { return it_colorids; }
            set { it_colorids = value; }
        }
        /// <summary>
        /// Total1 and TaxablAmt are stored values, not calculated from the discount or quantity
        /// fields above.
        /// </summary>
        private double it_total1;
        public double Total1__IT_Total1
        {
            get { return it_total1; }
            set { it_total1 = value; }
        }
        private double it_taxablamt;
        public double TaxablAmt__IT_TaxablAmt
        {
            get { return it_taxablamt; }
            set { it_taxablamt = value; }
        }
        /// <summary>
        /// The CGST, SGST and IGST percent and amount pairs, GSTPer and TotalGST are all
        /// independent. With CGSTAmt 9 and SGSTAmt 9, TotalGST__IT_TotalGST still reads 0 until a
        /// caller assigns 18.
        /// </summary>
        private double it_cgstper;
        public double CGSTPer__IT_CGSTPer
        {
            get { return it_cgstper; }
            set { it_cgstper = value; }
        }
        private double it_cgstamt;
        public double CGSTAmt__IT_CGSTAmt
        {
            get { return it_cgstamt; }
            set { it_cgstamt = value; }
        }
        private double it_sgstper;
        public double SGSTPer__IT_SGSTPer
        {
            get { return it_sgstper; }
            set { it_sgstper = value; }
        }
        private double it_sgstamt;
        public double SGSTAmt__IT_SGSTAmt
        {
            get { return it_sgstamt; }
            set { it_sgstamt = value; }
        }
        private double it_igstper;
        public double IGSTPer__IT_IGSTPer
        {
            get { return it_igstper; }
            set { it_igstper = value; }
        }
        private double it_igstamt;
        public double IGSTAmt__IT_IGSTAmt
        {
            get { return it_igstamt; }
            set { it_igstamt = value; }
        }
        private double it_gstper;
        public double GSTPer__IT_GSTPer
        {
            get { return it_gstper; }
            set { it_gstper = value; }
        }
        private double it_totalgst;
        public double TotalGST__IT_TotalGST
        {
            get { return it_totalgst; }
            set { it_totalgst = value; }
        }
        /// <summary>
        /// CessPer and CessAmt follow the same pattern. CessCalculateOn at the end of the class is
        /// a separate string that does not affect either of them here.
        /// </summary>
        private double it_cessper;
        public double CessPer__IT_CessPer
        {
            get { return it_cessper; }
            set { it_cessper = value; }
        }
        private double it_cessamt;
        public double CessAmt__IT_CessAmt
        {
            get { return it_cessamt; }
            set { it_cessamt = value; }
        }
        /// <summary>
        /// HSNId__IT_HSNId (a long) and HSNCode (a string) are separate fields, and setting one
        /// does not look up or fill the other.
        /// </summary>
        private long it_hsnid;
        public long HSNId__IT_HSNId
        {
            get { return it_hsnid; }
            set { it_hsnid = value; }
        }
        private string it_hsncode;
        public string HSNCode
        {
            get { return it_hsncode; }
            set { it_hsncode = value; }
        }
        /// <summary>
        /// ChallanId and OrderId default to 0, so a reader sees 0 when no challan or order id has
        /// been assigned.
        /// </summary>
        private long it_challanid;
        public long ChallanId__IT_ChallanId
        {
            get { return it_challanid; }
            set { it_challanid = value; }
        }
        private long it_orderid;
        public long OrderId__IT_OrderId
        {
            get { return it_orderid; }
            set { it_orderid = value; }
        }
        private string it_cleared;
        public string Cleard
        {
            get { return it_cleared; }
            set { it_cleared = value; }
        }
        private string it_manualcleared;
        public string ManualCleared
        {
            get { return it_manualcleared; }
            set { it_manualcleared = value; }
        }
        /// <summary>
        /// ChnManualClear has its own field, separate from both ManualClear__IT_ManualCLeared and
        /// ManualCleared.
        /// </summary>
        private string it_chnmanualclear;
        public string ChnManualClear
        {
            get { return it_chnmanualclear; }
            set { it_chnmanualclear = value; }
        }
        /// <summary>
        /// UnitId__IT_UnitId (an int) and Unit (a string) are stored independently, and nothing
        /// here keeps them consistent.
        /// </summary>
        private int it_unitid;
        public int UnitId__IT_UnitId
        {
            get { return it_unitid; }
            set { it_unitid = value; }
        }
        /// <summary>
        /// IsExportIGST__IT_IsExportIGST is a bool that starts false. It does not change any IGST
        /// percent or amount here.
        /// </summary>
        private bool it_isexportigst;
        public bool IsExportIGST__IT_IsExportIGST
        {
            get { return it_isexportigst; }
            set { it_isexportigst = value; }
        }
        /// <summary>
        /// Godown and StockFlag are unchecked strings, null until set.
        /// </summary>
        private string it_godown;
        public string Godown__IT_Godown
        {
            get { return it_godown; }
            set { it_godown = value; }
        }
        private string it_stockflag;
        public string StockFlag__IT_StockFlag
        {
            get { return it_stockflag; }
            set { it_stockflag = value; }
        }

        private string it_unit;
        public string Unit
        {
            get { return it_unit; }
            set { it_unit = value; }
        }
        /// <summary>
        /// The backing field is named it_cessoncalculate, whose word order differs from the
        /// property name, so a search for one spelling will not find the other.
        /// </summary>
        private string it_cessoncalculate;
        public string CessCalculateOn__IT_CessCalculateOn
        {
            get { return it_cessoncalculate; }
            set { it_cessoncalculate = value; }
        }
    }
}
