/*
 * Defines the in-memory form of one order line. The constructor names the table, and every other
 * member is an auto-property with no logic, so nothing is checked, rounded or worked out between
 * fields. A tax amount, for example, never follows from its percent and SubTotal here. Each value
 * is exactly what a reader or caller last assigned.
 */
using System;
using LorraTor;

namespace IxveRix.Defination
{
    /// <summary>
    /// One order line, a row of order_transaction: a property named Something__IT_Column is the
    /// column IT_Column, which AmiDataDL.Save writes; the others (names, group, pending and
    /// received quantities) come from joins and sums in OrderDL's readers. Values are stored as
    /// given.
    /// </summary>
    public class OrderTransaction : AmiData
    {
        /// <summary>
        /// Only TableName is set. Every other property keeps its type's default (0, false, null or
        /// DateTime.MinValue) until something assigns it.
        /// </summary>
        public OrderTransaction()
        {
            TableName = "order_transaction";
        }

        public double AddtaxAmt__IT_AddtaxAmt { get; set; }
        public double AddTaxPer__IT_AddTaxPer { get; set; }
        public int AgentId { get; set; }
        public string AgentName { get; set; }
        public double CessAmt__IT_CessAmt { get; set; }
        public double CessPer__IT_CessPer { get; set; }
        public double CGSTAmt__IT_CGSTAmt { get; set; }
        public double CGSTPer__IT_CGSTPer { get; set; }
        public long ChallanId__IT_ChallanId { get; set; }
        public string Cleared__IT_Cleared { get; set; }
        public string Color__IT_Color { get; set; }
        public string ColorIds__IT_ColorIds { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset CustRefDate, ExpDate or MfgDate holds
        /// DateTime.MinValue rather than null, and code that must tell "no date" apart has to test
        /// for that value.
        /// </summary>
        public DateTime CustRefDate__IT_CustRefDate { get; set; }
        public string CustRefNo__IT_CustRefNo { get; set; }
        public double Cut__IT_Cut { get; set; }
        public string Desc1__IT_Desc1 { get; set; }
        public string Desc2__IT_Desc2 { get; set; }
        public string Desc3__IT_Desc3 { get; set; }
        public string Desc4__IT_Desc4 { get; set; }
        public double DisAmt1__IT_DisAmt1 { get; set; }
        public double DisAmt__IT_DisAmt { get; set; }
        public double DisPer1__IT_DisPer1 { get; set; }
        public double DisPer__IT_DisPer { get; set; }
        /// <summary>
        /// A C# identifier cannot begin with a digit, so digit-led columns such as IT_8XL get a
        /// spelled-out front part, and the text after the double underscore must keep the column's
        /// exact spelling, digit included.
        /// </summary>
        public double EightXL__IT_8XL { get; set; }
        public DateTime ExpDate__IT_ExpDate { get; set; }
        public string Extra1__IT_Extra1 { get; set; }
        public string Extra2__IT_Extra2 { get; set; }
        public string Extra3__IT_Extra3 { get; set; }
        public string Extra4__IT_Extra4 { get; set; }
        public double FiveXL__IT_5XL { get; set; }
        public int Flag__IT_Flag { get; set; }
        public double FourXL__IT_4XL { get; set; }
        public double FreeQty__IT_FreeQty { get; set; }
        public string Godown__IT_Godown { get; set; }
        /// <summary>
        /// GroupNo and GrpNo are two separate longs without a column suffix, and nothing here keeps
        /// them equal.
        /// </summary>
        public long GroupNo { get; set; }
        public string GrpName { get; set; }
        public long GrpNo { get; set; }
        public double GSTPer__IT_GSTPer { get; set; }
        public int HasteId { get; set; }
        public string HasteName { get; set; }
        public string HSNCode { get; set; }
        public long HSNId__IT_HSNId { get; set; }
        public long Id__IT_Id { get; set; }
        public double IGSTAmt__IT_IGSTAmt { get; set; }
        public double IGSTPer__IT_IGSTPer { get; set; }
        public string InvManualClear { get; set; }
        public double InvQty__IT_InvQty { get; set; }
        public string InvRemarks { get; set; }
        /// <summary>
        /// The header has its own IsExportIGST__IM_IsExportIGST, and the two are independent
        /// properties, so setting one leaves the other unchanged.
        /// </summary>
        public bool IsExportIGST__IT_IsExportIGST { get; set; }
        /// <summary>
        /// ItemId1 carries its own column suffix beside ItemId, whereas ItemName and ItemName1
        /// below carry none.
        /// </summary>
        public int ItemId1__IT_ItemId1 { get; set; }
        public int ItemId__IT_ItemId { get; set; }
        public string ItemName { get; set; }
        public string ItemName1 { get; set; }
        public double L__IT_L { get; set; }
        public double M__IT_M { get; set; }
        /// <summary>
        /// The column suffix reads IT_ManualCLeared with a capital L, unlike the property part.
        /// Keep that spelling, since the suffix, not the front part, names the column.
        /// </summary>
        public string ManualClear__IT_ManualCLeared { get; set; }
        public DateTime MfgDate__IT_MfgDate { get; set; }
        public double MRP__IT_MRP { get; set; }
        public double Mtrs__IT_Mtrs { get; set; }
        public double NineXL__IT_9XL { get; set; }
        public long OrderId__IT_OrderId { get; set; }
        public double Packing__IT_Packing { get; set; }
        public double Pcs__IT_Pcs { get; set; }
        /// <summary>
        /// PendingQty and RcvdQty have no column suffix, and nothing in this class derives either
        /// from InvQty or from each other.
        /// </summary>
        public double PendingQty { get; set; }
        public double PTR__IT_PTR { get; set; }
        public double PTS__IT_PTS { get; set; }
        public double Rate__IT_Rate { get; set; }
        public string RateType__IT_RateType { get; set; }
        public double RcvdQty { get; set; }
        public double RefId__IT_refId { get; set; }
        public string RefType__IT_RefType { get; set; }
        public string Remark1__IT_Remark1 { get; set; }
        public string Remark2__IT_Remark2 { get; set; }
        public string Remark3__IT_Remark3 { get; set; }
        public string Remark4__IT_Remark4 { get; set; }
        public double S__IT_S { get; set; }
        public double SevenXL__IT_7XL { get; set; }
        public double SGSTAmt__IT_SGSTAmt { get; set; }
        public double SGSTPer__IT_SGSTPer { get; set; }
        public double SixXL__IT_6XL { get; set; }
        public string Size__IT_Size { get; set; }
        public int SrNo__IT_SrNo { get; set; }
        public double StockQty__IT_StockQty { get; set; }
        public string StockRemarks__IT_StockRemarks { get; set; }
        public double SubTotal__IT_SubTotal { get; set; }
        public double TaxablAmt__IT_TaxablAmt { get; set; }
        public double TenXL__IT_10XL { get; set; }
        public double ThreeXL__IT_3XL { get; set; }
        /// <summary>
        /// The ToatalRare spelling appears in both halves of these three names. Changing the suffix
        /// would point the property at a different column.
        /// </summary>
        public double ToatalRare1__IT_ToatalRare1 { get; set; }
        public double ToatalRare2__IT_ToatalRare2 { get; set; }
        public double ToatalRare3__IT_ToatalRare3 { get; set; }
        public double Total1__IT_Total1 { get; set; }
        public double TotalGST__IT_TotalGST { get; set; }
        public double TwoXL__IT_2XL { get; set; }
        public int UnitId__IT_UnitId { get; set; }
        public double VatAmt__IT_VatAmt { get; set; }
        public double VatPer__IT_VatPer { get; set; }
        public double XL__IT_XL { get; set; }
        public double XS__IT_XS { get; set; }
    }
}
