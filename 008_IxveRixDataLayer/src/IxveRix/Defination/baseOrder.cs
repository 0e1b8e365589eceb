/*
 * Declares order header values as plain auto-properties. Columns carry an __IM_ suffix, and names,
 * status and the previous order's id have none. No property computes or checks another, so totals,
 * tax amounts and account ids stay exactly as last assigned. As a partial class, it can gain
 * further members from other declarations of baseOrder.
 */
using System;

namespace IxveRix.Defination
{
    /// <summary>
    /// The rest of the order header (Order.cs holds the first part): the order_master columns and
    /// the values beside them that OrderDL and the order forms read and write besides those. As
    /// there, a property named Something__IM_Column is the order_master column IM_Column, which
    /// AmiDataDL.Save writes; values are stored as given.
    /// </summary>
    public partial class baseOrder
    {
        public double AgentCommPer__IM_AgentCommPer { get; set; }
        public string AgentName { get; set; }
        public string AmtInWords__IM_AmtInWords { get; set; }
        /// <summary>
        /// An unset AODate, like every DateTime here, is DateTime.MinValue, never null.
        /// </summary>
        public DateTime AODate__IM_AODate { get; set; }
        public string AONo__IM_AONo { get; set; }
        public double CommAmt__IM_CommAmt { get; set; }
        public string CommFlag__IM_CommFlag { get; set; }
        /// <summary>
        /// Customer2Name is a separate property without a suffix, and nothing here fills it from
        /// Customer2Id.
        /// </summary>
        public long Customer2Id__IM_Cust2Id { get; set; }
        public string Customer2Name { get; set; }
        public DateTime CustRefDate__IM_CustRefDate { get; set; }
        public DateTime DeliverDate__IM_DeliverDate { get; set; }
        public string DeliverdBy__IM_DeliverdBy { get; set; }
        public string DeliveryPaidFlag__IM_DeliveryPaidFlag { get; set; }
        public DateTime FormDate__IM_FormDate { get; set; }
        public string GSTNo__IM_GSTNo { get; set; }
        public bool IsExportIGST__IM_IsExportIGST { get; set; }
        public double GTaxable__IM_GTaxable { get; set; }
        public int InvoiceTypeId__IM_InvoiceTypeId { get; set; }
        public string ManualCLeared__IM_ManualCLeared { get; set; }
        public DateTime ModifiedDate__IM_ModifiedDate { get; set; }
        public double Mtrs__IM_Mtrs { get; set; }
        /// <summary>
        /// NetAmt, AddAmt, LessAmt and the G-prefixed totals are stored independently, so changing
        /// a discount or tax amount leaves GNetAmt as it was until it is set too.
        /// </summary>
        public double NetAmt__IM_NetAmt { get; set; }
        public double AddAmt__IM_AddAmt { get; set; }
        public double LessAmt__IM_LessAmt { get; set; }
        public double GTotalAmt01__IM_GTotalAmt01 { get; set; }
        public double GDiscAmt__IM_GDiscAmt { get; set; }
        public double GCGST__IM_GCGST { get; set; }
        public double GSGST__IM_GSGST { get; set; }
        public double GIGST__IM_GIGST { get; set; }
        public double GST__IM_GST { get; set; }
        public double GNetAmt__IM_GNetAmt { get; set; }
        /// <summary>
        /// The Tax07 to Tax10 and RndOff account ids are long, while Tax1AccId and Tax2AccId below
        /// are int, so copying a value from one of these into those needs an explicit cast.
        /// </summary>
        public long Tax07AccId__IM_Tax07AccId { get; set; }
        public long Tax08AccId__IM_Tax08AccId { get; set; }
        public long Tax09AccId__IM_Tax09AccId { get; set; }
        public long Tax10AccId__IM_Tax10AccId { get; set; }
        public long RndOffAccId__IM_RndOffAccId { get; set; }
        /// <summary>
        /// Next and Previous are string columns, and PreviousOrderId further down is a long with no
        /// column suffix.
        /// </summary>
        public string Next__IM_Next { get; set; }
        public long OrderId__IM_OrderId { get; set; }
        public string OrderStatus { get; set; }
        /// <summary>
        /// The front part lacks the g that the suffix IM_PackingCharges has, and the suffix is what
        /// names the column.
        /// </summary>
        public double PackinCharges__IM_PackingCharges { get; set; }
        public double Pcs__IM_Pcs { get; set; }
        public string Previous__IM_Previous { get; set; }
        public long PreviousOrderId { get; set; }
        public long RateListId__IM_RateListId { get; set; }
        public string RcvdChallan__IM_RcvdChallan { get; set; }
        public string RClear__IM_RClear { get; set; }
        public double RefAmt__IM_RefAmt { get; set; }
        public string ReverseCharge__IM_ReverseCharge { get; set; }
        public string RMClear__IM_RMClear { get; set; }
        public string RndFlag__IM_RndFlag { get; set; }
        public string StrInvNo__IM_StrInvNo { get; set; }
        public string SuppAdd__IM_SuppAdd { get; set; }
        public int Tax1AccId__IM_Tax1AccId { get; set; }
        public int Tax2AccId__IM_Tax2AccId { get; set; }
        public int TaxTypeId__IM_TaxTypeId { get; set; }
        public DateTime Time__IM_Time { get; set; }
        public long TransportId__IM_TransportId { get; set; }
        public string vehicleType__IM_vehicleType { get; set; }
        /// <summary>
        /// Year is held as text, not as a number.
        /// </summary>
        public string Year__IM_Year { get; set; }
        // The ZENVATEC sales order's salesman, his commission and the id of its advance receipt
        // (OrderDL.Update_ReceiptNo writes IM_CommId), which its Fill_ControlsWithData reads back.
        public long SalesManId__IM_SalesManId { get; set; }
        public double SComm__IM_SComm { get; set; }
        public string SCommType__IM_SCommType { get; set; }
        /// <summary>
        /// CommId is typed double, so a long receipt id assigned to it converts implicitly, while
        /// reading it back as a long needs an explicit cast.
        /// </summary>
        public double CommId__IM_CommId { get; set; }
    }
}
