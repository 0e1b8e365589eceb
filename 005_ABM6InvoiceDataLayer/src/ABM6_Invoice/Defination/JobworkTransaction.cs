/*
 * Holds one row of values for the "jobwork_transaction" table as a plain object derived from
 * AmiData, with no logic beyond the constructor. Each private field has one public get/set
 * property that reads and writes it directly, with no checks, conversion or side effects. Values
 * that look derived, such as SubTotal__IT_SubTotal, TotalGST__IT_TotalGST, PendingQty and
 * TotalPCS__IT_TotalPCS, are never computed here. They hold whatever the caller last assigned, so
 * whoever fills the object must keep them consistent. A new instance starts with numbers at 0,
 * strings and the image at null, and dates at DateTime.MinValue.
 */
using System;
using LorraTor;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Account;
using ABM6_Challan;


namespace ABM6_Invoice.Defination
{
    /// <summary>
    /// Inherits from AmiData, whose TableName the constructor sets, and adds only stored fields and
    /// pass-through properties.
    /// </summary>
    public class JobworkTransaction : AmiData
    {
        #region[Attributes]
        /// <summary>
        /// Fields with the IT_ prefix are exposed through properties whose names end in "__" plus
        /// the field name. Fields without the prefix, such as GroupId or rmName, get short property
        /// names without that suffix.
        /// </summary>
        long IT_Id;
        /// <summary>
        /// GroupId, ClearId and GroupName are separate from the IT_ fields. ClearId in particular
        /// is a different string from IT_Cleared and IT_ManualCLeared, and setting one leaves the
        /// others unchanged.
        /// </summary>
        string GroupId;
        string ClearId;
        string GroupName;
        int IT_SrNo;
        /// <summary>
        /// IT_SerialNo is a long while IT_SrNo above is an int, so the two can't be copied into
        /// each other without a cast.
        /// </summary>
        long IT_SerialNo;
        /// <summary>
        /// The IT_RM group, from IT_RMItemId through IT_RMExtra3, repeats the id, cut, packing,
        /// pieces and metres shape of the IT_ItemId group below. Nothing here links the two groups
        /// or copies between them.
        /// </summary>
        long IT_RMItemId;
        string rmName;
        double IT_RMCut;
        double IT_RMPacking;
        double IT_RMPcs;
        double IT_RMMtrs;
        string IT_RMExtra1;
        string IT_RMExtra2;
        string IT_RMExtra3;
        long IT_ItemId;
        string itemName;
        double IT_Cut;
        double IT_Packing;
        double IT_Pcs;
        double IT_Mtrs;
        /// <summary>
        /// IT_RateType is stored as free text, and nothing in this class reads it to choose how
        /// IT_Rate is applied.
        /// </summary>
        string IT_RateType;
        double IT_StockQty;
        double IT_InvQty;
        double IT_Rate;
        /// <summary>
        /// Not calculated from IT_Rate, IT_Pcs or IT_Mtrs. For example, after Rate 10 and Pcs 5 are
        /// set on a new object, SubTotal stays 0 until the caller assigns 50 or any other figure.
        /// </summary>
        double IT_SubTotal;
        string IT_Desc1;
        string IT_Desc2;
        string IT_Desc3;
        string IT_Desc4;
        string IT_Remark1;
        string IT_Remark2;
        string IT_Remark3;
        string IT_Remark4;
        string IT_Extra1;
        string IT_Extra2;
        string IT_Extra3;
        string IT_Extra4;
        string IT_StockRemarks;
        /// <summary>
        /// These id fields are longs and default to 0 when never assigned, so 0 cannot be told
        /// apart from "not set" without outside context.
        /// </summary>
        long IT_ChallanId;
        long IT_OrderId;
        long IT_refId;
        string entryNo;
        string invoiceNo;
        string IT_RefType;
        string IT_Cleared;
        string IT_ManualCLeared;
        /// <summary>
        /// Each percentage field here has a matching amount field, such as IT_DisPer with IT_DisAmt
        /// and IT_VatPer with IT_VatAmt. None is derived from the other, so changing a percent
        /// leaves its amount stale unless the caller updates both.
        /// </summary>
        double IT_DisPer;
        double IT_VatPer;
        double IT_AddTaxPer;
        double IT_DisAmt;
        double IT_DisPer1;
        double IT_DisAmt1;
        double IT_RGPer;
        double IT_RGAmt;
        double IT_RDPer;
        double IT_RDAmt;
        double IT_VatAmt;
        double IT_AddtaxAmt;
        double IT_ToatalRare1;
        double IT_ToatalRare2;
        double IT_ToatalRare3;
        double IT_MRP;
        double IT_PTS;
        double IT_PTR;
        double IT_FreeQty;
        string IT_CustRefNo;
        /// <summary>
        /// All three DateTime fields are non-nullable and read as DateTime.MinValue until assigned.
        /// </summary>
        DateTime IT_CustRefDate;
        DateTime IT_ExpDate;
        DateTime IT_MfgDate;
        int IT_Flag;
        /// <summary>
        /// Fifteen doubles, from IT_XS through IT_FREESIZE, are held independently. Neither IT_Size
        /// nor any total in this class is computed from them.
        /// </summary>
        double IT_XS;
        double IT_S;
        double IT_M;
        double IT_L;
        double IT_XL;
        double IT_2XL;
        double IT_3XL;
        double IT_4XL;
        double IT_5XL;
        double IT_6XL;
        double IT_7XL;
        double IT_8XL;
        double IT_9XL;
        double IT_10XL;
        double IT_FREESIZE;
        string rackNo;
        string IT_Size;
        string IT_Color;
        string IT_ColorIds;
        double IT_Total1;
        /// <summary>
        /// IT_CGSTAmt, IT_SGSTAmt, IT_IGSTAmt, IT_TotalGST and IT_CessAmt are stored values. The
        /// class does not enforce that TotalGST equals their sum or that IT_GSTPer matches the
        /// component rates.
        /// </summary>
        double IT_TaxablAmt;
        double IT_CGSTPer;
        double IT_CGSTAmt;
        double IT_SGSTPer;
        double IT_SGSTAmt;
        double IT_IGSTPer;
        double IT_IGSTAmt;
        double IT_GSTPer;
        double IT_TotalGST;
        double IT_CessPer;
        double IT_CessAmt;
        long IT_HSNId;
        string hsnCode;
        double IT_RcvdPcs;
        /// <summary>
        /// invQty, rcvdQty, pendingQty, rcvdQty1 to rcvdQty3 and rcvdPcs are distinct from
        /// IT_InvQty and IT_RcvdPcs. Writing InvQty does not change InvQty__IT_InvQty, and the
        /// reverse is also true.
        /// </summary>
        double invQty;
        double rcvdQty;
        double pendingQty;
        double rcvdQty1;
        double rcvdQty2;
        double rcvdQty3;
        double rcvdPcs;
        double IT_DamagedPCS;
        double IT_SortedPcs;
        double IT_TotalPCS;
        int IT_RefSrNo;
        /// <summary>
        /// cut is a second field beside IT_Cut. The Cut and Cut__IT_Cut properties read and write
        /// different storage.
        /// </summary>
        double cut;
        /// <summary>
        /// Holds only a reference to a System.Drawing.Image. Nothing in this class copies or
        /// disposes it, so the image's lifetime stays with whoever assigns it.
        /// </summary>
        System.Drawing.Image image;
        int IT_UnitId;
        bool IT_IsExportIGST;
        string IT_Godown;
        string IT_StockFlag;
        string unit;
        string IT_CessCalculateOn;


        #endregion

        #region[Constructors]
        /// <summary>
        /// Takes no arguments and fills in no row data, so every value must be assigned through the
        /// properties after construction.
        /// </summary>
        public JobworkTransaction()
        {
            // Fixes the base class's TableName for every instance. Changing this string changes
            // the table that AmiData code working from TableName will use.
            base.TableName = "jobwork_transaction";
        }
        #endregion

        #region[Properties]
        /// <summary>
        /// Each property whose name contains a double underscore ends with the exact name of the
        /// field it wraps, including its casing, as in RefId__IT_refId.
        /// </summary>
        public long Id__IT_Id
        {
            get { return IT_Id; }
            set { IT_Id = value; }
        }
        /// <summary>
        /// GrpId, Cleard and GrpName wrap GroupId, ClearId and GroupName. They have no "__" suffix,
        /// matching fields without the IT_ prefix.
        /// </summary>
        public string GrpId
        {
            get { return GroupId; }
            set { GroupId = value; }
        }
        /// <summary>
        /// Cleard reads ClearId, not IT_Cleared. Use Cleared__IT_Cleared for that field.
        /// </summary>
        public string Cleard
        {
            get { return ClearId; }
            set { ClearId = value; }
        }
        public string GrpName
        {
            get { return GroupName; }
            set { GroupName = value; }
        }
        /// <summary>
        /// Exposed as int, unlike SerialNo__IT_SerialNo below, which is long.
        /// </summary>
        public int SrNo__IT_SrNo
        {
            get { return IT_SrNo; }
            set { IT_SrNo = value; }
        }
        public long SerialNo__IT_SerialNo
        {
            get { return IT_SerialNo; }
            set { IT_SerialNo = value; }
        }
        public long RMItemId__IT_RMItemId
        {
            get { return IT_RMItemId; }
            set { IT_RMItemId = value; }
        }

        public string RMName
        {
            get { return rmName; }
            set { rmName = value; }
        }
        public double RMCut__IT_RMCut
        {
            get { return IT_RMCut; }
            set { IT_RMCut = value; }
        }
        public double RMPacking__IT_RMPacking
        {
            get { return IT_RMPacking; }
            set { IT_RMPacking = value; }
        }
        public double RMPcs__IT_RMPcs
        {
            get { return IT_RMPcs; }
            set { IT_RMPcs = value; }
        }
        public double RMMtrs__IT_RMMtrs
        {
            get { return IT_RMMtrs; }
            set { IT_RMMtrs = value; }
        }
        public string RMExtra1__IT_RMExtra1
        {
            get { return IT_RMExtra1; }
            set { IT_RMExtra1 = value; }
        }
        public string RMExtra2__IT_RMExtra2
        {
            get { return IT_RMExtra2; }
            set { IT_RMExtra2 = value; }
        }
        public string RMExtra3__IT_RMExtra3
        {
            get { return IT_RMExtra3; }
            set { IT_RMExtra3 = value; }
        }
        public long ItemId__IT_ItemId
        {
            get { return IT_ItemId; }
            set { IT_ItemId = value; }
        }
        /// <summary>
        /// ItemName sits beside ItemId__IT_ItemId, but setting the id does not fill the name or
        /// check that the two agree.
        /// </summary>
        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; }
        }
        public double Cut__IT_Cut
        {
            get { return IT_Cut; }
            set { IT_Cut = value; }
        }
        public double Packing__IT_Packing
        {
            get { return IT_Packing; }
            set { IT_Packing = value; }
        }
        public double Pcs__IT_Pcs
        {
            get { return IT_Pcs; }
            set { IT_Pcs = value; }
        }
        public double Mtrs__IT_Mtrs
        {
            get { return IT_Mtrs; }
            set { IT_Mtrs = value; }
        }
        public string RateType__IT_RateType
        {
            get { return IT_RateType; }
            set { IT_RateType = value; }
        }
        public double StockQty__IT_StockQty
        {
            get { return IT_StockQty; }
            set { IT_StockQty = value; }
        }
        /// <summary>
        /// Wraps IT_InvQty. The similarly named InvQty property further down wraps the separate
        /// invQty field.
        /// </summary>
        public double InvQty__IT_InvQty
        {
            get { return IT_InvQty; }
            set { IT_InvQty = value; }
        }
        public double Rate__IT_Rate
        {
            get { return IT_Rate; }
            set { IT_Rate = value; }
        }
        /// <summary>
        /// A plain setter that accepts any value, including one that disagrees with Rate and the
        /// quantity fields.
        /// </summary>
        public double SubTotal__IT_SubTotal
        {
            get { return IT_SubTotal; }
            set { IT_SubTotal = value; }
        }
        public string Desc1__IT_Desc1
        {
            get { return IT_Desc1; }
            set { IT_Desc1 = value; }
        }
        public string Desc2__IT_Desc2
        {
            get { return IT_Desc2; }
            set { IT_Desc2 = value; }
        }
        public string Desc3__IT_Desc3
        {
            get { return IT_Desc3; }
            set { IT_Desc3 = value; }
        }
        public string Desc4__IT_Desc4
        {
            get { return IT_Desc4; }
            set { IT_Desc4 = value; }
        }
        public string Remark1__IT_Remark1
        {
            get { return IT_Remark1; }
            set { IT_Remark1 = value; }
        }
        public string Remark2__IT_Remark2
        {
            get { return IT_Remark2; }
            set { IT_Remark2 = value; }
        }
        public string Remark3__IT_Remark3
        {
            get { return IT_Remark3; }
            set { IT_Remark3 = value; }
        }
        public string Remark4__IT_Remark4
        {
            get { return IT_Remark4; }
            set { IT_Remark4 = value; }
        }
        public string Extra1__IT_Extra1
        {
            get { return IT_Extra1; }
            set { IT_Extra1 = value; }
        }
        public string Extra2__IT_Extra2
        {
            get { return IT_Extra2; }
            set { IT_Extra2 = value; }
        }
        public string Extra3__IT_Extra3
        {
            get { return IT_Extra3; }
            set { IT_Extra3 = value; }
        }
        public string Extra4__IT_Extra4
        {
            get { return IT_Extra4; }
            set { IT_Extra4 = value; }
        }
        public string StockRemarks__IT_StockRemarks
        {
            get { return IT_StockRemarks; }
            set { IT_StockRemarks = value; }
        }
        public long ChallanId__IT_ChallanId
        {
            get { return IT_ChallanId; }
            set { IT_ChallanId = value; }
        }
        public long OrderId__IT_OrderId
        {
            get { return IT_OrderId; }
            set { IT_OrderId = value; }
        }
        public long RefId__IT_refId
        {
            get { return IT_refId; }
            set { IT_refId = value; }
        }
        public string EntryNo
        {
            get { return entryNo; }
            set { entryNo = value; }
        }
        public string InvoiceNo
        {
            get { return invoiceNo; }
            set { invoiceNo = value; }
        }
        public string RefType__IT_RefType
        {
            get { return IT_RefType; }
            set { IT_RefType = value; }
        }
        public string Cleared__IT_Cleared
        {
            get { return IT_Cleared; }
            set { IT_Cleared = value; }
        }
        /// <summary>
        /// The property is spelled ManualClear, but its suffix keeps the field's own casing,
        /// IT_ManualCLeared.
        /// </summary>
        public string ManualClear__IT_ManualCLeared
        {
            get { return IT_ManualCLeared; }
            set { IT_ManualCLeared = value; }
        }
        /// <summary>
        /// The prefix reads DiscPer while the suffix keeps the field name IT_DisPer. Search by the
        /// suffix when tracing the field.
        /// </summary>
        public double DiscPer__IT_DisPer
        {
            get { return IT_DisPer; }
            set { IT_DisPer = value; }
        }
        public double VatPer__IT_VatPer
        {
            get { return IT_VatPer; }
            set { IT_VatPer = value; }
        }
        public double AddTaxPer__IT_AddTaxPer
        {
            get { return IT_AddTaxPer; }
            set { IT_AddTaxPer = value; }
        }
        public double DisAmt__IT_DisAmt
        {
            get { return IT_DisAmt; }
            set { IT_DisAmt = value; }
        }
        public double DisPer1__IT_DisPer1
        {
            get { return IT_DisPer1; }
            set { IT_DisPer1 = value; }
        }
        public double DisAmt1__IT_DisAmt1
        {
            get { return IT_DisAmt1; }
            set { IT_DisAmt1 = value; }
        }
        public double RGPer__IT_RGPer
        {
            get { return IT_RGPer; }
            set { IT_RGPer = value; }
        }
        public double RGAmt__IT_RGAmt
        {
            get { return IT_RGAmt; }
            set { IT_RGAmt = value; }
        }
        public double RDPer__IT_RDPer
        {
            get { return IT_RDPer; }
            set { IT_RDPer = value; }
        }
        public double RDAmt__IT_RDAmt
        {
            get { return IT_RDAmt; }
            set { IT_RDAmt = value; }
        }
        public double VatAmt__IT_VatAmt
        {
            get { return IT_VatAmt; }
            set { IT_VatAmt = value; }
        }
        public double AddtaxAmt__IT_AddtaxAmt
        {
            get { return IT_AddtaxAmt; }
            set { IT_AddtaxAmt = value; }
        }

        /// <summary>
        /// The property name keeps the field's spelling ToatalRare1, and likewise for 2 and 3.
        /// Renaming either breaks the match between suffix and field.
        /// </summary>
        public double ToatalRare1__IT_ToatalRare1
        {
            get { return IT_ToatalRare1; }
            set { IT_ToatalRare1 = value; }
        }
        public double ToatalRare2__IT_ToatalRare2
        {
            get { return IT_ToatalRare2; }
            set { IT_ToatalRare2 = value; }
        }
        public double ToatalRare3__IT_ToatalRare3
        {
            get { return IT_ToatalRare3; }
            set { IT_ToatalRare3 = value; }
        }
        public double MRP__IT_MRP
        {
            get { return IT_MRP; }
            set { IT_MRP = value; }
        }
        public double PTS__IT_PTS
        {
            get { return IT_PTS; }
            set { IT_PTS = value; }
        }
        public double PTR__IT_PTR
        {
            get { return IT_PTR; }
            set { IT_PTR = value; }
        }
        public double FreeQty__IT_FreeQty
        {
            get { return IT_FreeQty; }
            set { IT_FreeQty = value; }
        }
        public string CustRefNo__IT_CustRefNo
        {
            get { return IT_CustRefNo; }
            set { IT_CustRefNo = value; }
        }
        /// <summary>
        /// These DateTime properties return DateTime.MinValue when never set, so callers testing
        /// for an empty date need to compare against that value.
        /// </summary>
        public DateTime CustRefDate__IT_CustRefDate
        {
            get { return IT_CustRefDate; }
            set { IT_CustRefDate = value; }
        }
        public DateTime ExpDate__IT_ExpDate
        {
            get { return IT_ExpDate; }
            set { IT_ExpDate = value; }
        }
        public DateTime MfgDate__IT_MfgDate
        {
            get { return IT_MfgDate; }
            set { IT_MfgDate = value; }
        }
        public int Flag__IT_Flag
        {
            get { return IT_Flag; }
            set { IT_Flag = value; }
        }
        /// <summary>
        /// No size property updates TotalPCS__IT_TotalPCS or any other total.
        /// </summary>
        public double XS__IT_XS
        {
            get { return IT_XS; }
            set { IT_XS = value; }
        }
        public double S__IT_S
        {
            get { return IT_S; }
            set { IT_S = value; }
        }
        public double M__IT_M
        {
            get { return IT_M; }
            set { IT_M = value; }
        }
        public double L__IT_L
        {
            get { return IT_L; }
            set { IT_L = value; }
        }
        public double XL__IT_XL
        {
            get { return IT_XL; }
            set { IT_XL = value; }
        }
        /// <summary>
        /// Identifiers cannot begin with a digit, so the 2XL to 10XL properties are spelled out,
        /// such as TwoXL, while the suffix keeps IT_2XL.
        /// </summary>
        public double TwoXL__IT_2XL
        {
            get { return IT_2XL; }
            set { IT_2XL = value; }
        }
        public double ThreeXL__IT_3XL
        {
            get { return IT_3XL; }
            set { IT_3XL = value; }
        }
        public double FourXL__IT_4XL
        {
            get { return IT_4XL; }
            set { IT_4XL = value; }
        }
        public double FiveXL__IT_5XL
        {
            get { return IT_5XL; }
            set { IT_5XL = value; }
        }
        public double SixXL__IT_6XL
        {
            get { return IT_6XL; }
            set { IT_6XL = value; }
        }
        public double SevenXL__IT_7XL
        {
            get { return IT_7XL; }
            set { IT_7XL = value; }
        }
        public double EightXL__IT_8XL
        {
            get { return IT_8XL; }
            set { IT_8XL = value; }
        }
        public double NineXL__IT_9XL
        {
            get { return IT_9XL; }
            set { IT_9XL = value; }
        }
        public double TenXL__IT_10XL
        {
            get { return IT_10XL; }
            set { IT_10XL = value; }
        }
        public double FREESIZE__IT_FREESIZE
        {
            get { return IT_FREESIZE; }
            set { IT_FREESIZE = value; }
        }
        public string RackNo
        {
            get { return rackNo; }
            set { rackNo = value; }
        }
        public string Size__IT_Size
        {
            get { return IT_Size; }
            set { IT_Size = value; }
        }
        public string Color__IT_Color
        {
            get { return IT_Color; }
            set { IT_Color = value; }
        }
        public string ColorIds__IT_ColorIds
        {
            get { return IT_ColorIds; }
            set { IT_ColorIds = value; }
        }
        /// <summary>
        /// Total1 and TaxablAmt are assigned separately. The class does not derive the taxable
        /// amount from Total1 or from the discount fields.
        /// </summary>
        public double Total1__IT_Total1
        {
            get { return IT_Total1; }
            set { IT_Total1 = value; }
        }
        public double TaxablAmt__IT_TaxablAmt
        {
            get { return IT_TaxablAmt; }
            set { IT_TaxablAmt = value; }
        }
        /// <summary>
        /// The CGST, SGST and IGST properties each pass a single value through. Nothing here
        /// prevents both the CGST/SGST pair and IGST from holding non-zero amounts at once.
        /// </summary>
        public double CGSTPer__IT_CGSTPer
        {
            get { return IT_CGSTPer; }
            set { IT_CGSTPer = value; }
        }
        public double CGSTAmt__IT_CGSTAmt
        {
            get { return IT_CGSTAmt; }
            set { IT_CGSTAmt = value; }
        }
        public double SGSTPer__IT_SGSTPer
        {
            get { return IT_SGSTPer; }
            set { IT_SGSTPer = value; }
        }
        public double SGSTAmt__IT_SGSTAmt
        {
            get { return IT_SGSTAmt; }
            set { IT_SGSTAmt = value; }
        }
        public double IGSTPer__IT_IGSTPer
        {
            get { return IT_IGSTPer; }
            set { IT_IGSTPer = value; }
        }
        public double IGSTAmt__IT_IGSTAmt
        {
            get { return IT_IGSTAmt; }
            set { IT_IGSTAmt = value; }
        }
        public double GSTPer__IT_GSTPer
        {
            get { return IT_GSTPer; }
            set { IT_GSTPer = value; }
        }
        /// <summary>
        /// Not summed from the component amounts. With CGST 9 and SGST 9 set, TotalGST stays 0
        /// unless the caller assigns 18.
        /// </summary>
        public double TotalGST__IT_TotalGST
        {
            get { return IT_TotalGST; }
            set { IT_TotalGST = value; }
        }
        public double CessPer__IT_CessPer
        {
            get { return IT_CessPer; }
            set { IT_CessPer = value; }
        }
        public double CessAmt__IT_CessAmt
        {
            get { return IT_CessAmt; }
            set { IT_CessAmt = value; }
        }
        public long HSNId__IT_HSNId
        {
            get { return IT_HSNId; }
            set { IT_HSNId = value; }
        }
        /// <summary>
        /// HSNCode is stored apart from HSNId__IT_HSNId, and nothing keeps them in step.
        /// </summary>
        public string HSNCode
        {
            get { return hsnCode; }
            set { hsnCode = value; }
        }
        public double RcvdPcs__IT_RcvdPcs
        {
            get { return IT_RcvdPcs; }
            set { IT_RcvdPcs = value; }
        }
        /// <summary>
        /// Wraps invQty, not IT_InvQty. The two quantity properties can hold different numbers at
        /// the same time.
        /// </summary>
        public double InvQty
        {
            get { return invQty; }
            set { invQty = value; }
        }
        public double RcvdQty
        {
            get { return rcvdQty; }
            set { rcvdQty = value; }
        }
        /// <summary>
        /// Not computed from InvQty and RcvdQty. With InvQty 100 and RcvdQty 40, PendingQty reads 0
        /// until the caller sets 60.
        /// </summary>
        public double PendingQty
        {
            get { return pendingQty; }
            set { pendingQty = value; }
        }
        public double RcvdQty1
        {
            get { return rcvdQty1; }
            set { rcvdQty1 = value; }
        }
        public double RcvdQty2
        {
            get { return rcvdQty2; }
            set { rcvdQty2 = value; }
        }
        public double RcvdQty3
        {
            get { return rcvdQty3; }
            set { rcvdQty3 = value; }
        }
        public double RcvdPcs
        {
            get { return rcvdPcs; }
            set { rcvdPcs = value; }
        }
        public double DamagedPCS__IT_DamagedPCS
        {
            get { return IT_DamagedPCS; }
            set { IT_DamagedPCS = value; }
        }
        public double SortedPcs__IT_SortedPcs
        {
            get { return IT_SortedPcs; }
            set { IT_SortedPcs = value; }
        }
        /// <summary>
        /// Not summed from DamagedPCS__IT_DamagedPCS and SortedPcs__IT_SortedPcs. For example,
        /// damaged 3 and sorted 7 leave TotalPCS at 0 until it is assigned.
        /// </summary>
        public double TotalPCS__IT_TotalPCS
        {
            get { return IT_TotalPCS; }
            set { IT_TotalPCS = value; }
        }
        public int RefSrNo__IT_RefSrNo
        {
            get { return IT_RefSrNo; }
            set { IT_RefSrNo = value; }
        }
        /// <summary>
        /// Wraps cut, separate from Cut__IT_Cut, which wraps IT_Cut.
        /// </summary>
        public double Cut
        {
            get { return cut; }
            set { cut = value; }
        }
        /// <summary>
        /// Returns the same reference that was assigned, or null on a new object. No copy is made
        /// here.
        /// </summary>
        public System.Drawing.Image Image
        {
            get { return image; }
            set { image = value; }
        }
        public int UnitId__IT_UnitId
        {
            get { return IT_UnitId; }
            set { IT_UnitId = value; }
        }
        /// <summary>
        /// A plain flag. Setting it does not alter any of the IGST, CGST or SGST fields.
        /// </summary>
        public bool IsExportIGST__IT_IsExportIGST
        {
            get { return IT_IsExportIGST; }
            set { IT_IsExportIGST = value; }
        }
        public string Godown__IT_Godown
        {
            get { return IT_Godown; }
            set { IT_Godown = value; }
        }
        public string StockFlag__IT_StockFlag
        {
            get { return IT_StockFlag; }
            set { IT_StockFlag = value; }
        }
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        /// <summary>
        /// Stored as free text, and nothing in this class uses it to compute CessAmt__IT_CessAmt.
        /// </summary>
        public string CessCalculateOn__IT_CessCalculateOn
        {
            get { return IT_CessCalculateOn; }
            set { IT_CessCalculateOn = value; }
        }
        #endregion
    }
}
