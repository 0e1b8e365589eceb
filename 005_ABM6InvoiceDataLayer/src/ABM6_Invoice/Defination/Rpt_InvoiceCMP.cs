/*
 * Holds one row of the rpt_invoicecmp report table, and the constructor fixes that table name so
 * each instance targets it without further setup. Every property pairs a readable name before the
 * double underscore with an IM_ column name after it. Dates are plain DateTime and never nullable,
 * so a date left unset stays at DateTime.MinValue. Counts, weights and bale numbers are strings
 * and keep whatever text is given.
 */
using System;
using LorraTor;

namespace ABM6_Invoice.Defination
{
    /// <summary>
    /// One row of rpt_invoicecmp, the bill report that gathers uncleared bills of this and other
    /// companies: the rpt_invoice header columns the bill lists fill, with the company name, the
    /// customer's city and the date last received. Values are stored as given.
    /// </summary>
    public class Rpt_InvoiceCMP : AmiData
    {
        public Rpt_InvoiceCMP()
        {
            TableName = "rpt_invoicecmp";
        }

        public string AddInStock__IM_AddInStock { get; set; }
        public int AgentId__IM_AgentId { get; set; }
        public string AgentName__IM_AgentName { get; set; }
        public string BaleNo__IM_BaleNo { get; set; }
        public string BillAmountInWords__IM_BillAountInWords { get; set; }
        public double BillAmt__IM_BillAmt { get; set; }
        public string CashCredit__IM_CashCredit { get; set; }
        public DateTime ChallanDate__IM_ChallanDate { get; set; }
        public string ChallanId__IM_ChallanIds { get; set; }
        public string ChallanNo__IM_ChallanNo { get; set; }
        public string Cleared__IM_Cleared { get; set; }
        /// <summary>
        /// CmpName, CustCity and RcvdDate are the columns added beyond the rpt_invoice header.
        /// CmpName is what tells apart rows of different companies gathered into the same report.
        /// </summary>
        public string CmpName__IM_CmpName { get; set; }
        public string Courier__IM_Courier { get; set; }
        public string CustCity__IM_CustCity { get; set; }
        public string CustRefNo__IM_CustRefNo { get; set; }
        public string CustomerAddress1__IM_CustAdd1 { get; set; }
        public int CustomerId__IM_CustId { get; set; }
        public string CustomerName__IM_CustName { get; set; }
        public DateTime Date__IM_Date { get; set; }
        public DateTime DeliverDate__IM_DeliverDate { get; set; }
        public string DeliveryAt__IM_DeliveryAt { get; set; }
        public DateTime EntryDate__IM_EntryDate { get; set; }
        public string Freight__IM_Freight { get; set; }
        public string From__IM_From { get; set; }
        public int HasteId__IM_HasteId { get; set; }
        public string HasteName__IM_HasteName { get; set; }
        /// <summary>
        /// Id and VoucherId are long while every other id here is int, so values above the int
        /// range fit only in these two.
        /// </summary>
        public long Id__IM_Id { get; set; }
        public string Insurance__IM_Insurance { get; set; }
        public int InvNo__IM_InvNo { get; set; }
        public string InvoiceNumber__IM_InvoiceNo { get; set; }
        public int InvoiceTypeId__IM_InvoiceTypeId { get; set; }
        public DateTime LRDate__IM_LRDate { get; set; }
        public string LRNo__IM_LRNo { get; set; }
        public int MacId__IM_MacId { get; set; }
        public double NetAmt__IM_NetAmt { get; set; }
        public int NetPymtDays__IM_NetPymtDays { get; set; }
        public string NoOfBale__IM_NoOfBale { get; set; }
        public string Note1__IM_Note1 { get; set; }
        public string Note2__IM_Note2 { get; set; }
        public string Note3__IM_Note3 { get; set; }
        public DateTime OrderDate__IM_OrderDate { get; set; }
        public string OrderNo__IM_OrderNo { get; set; }
        public string OtherRef__IM_OtherRef { get; set; }
        public string Paid__IM_Paid { get; set; }
        /// <summary>
        /// PartyId reads from IM_CPartyId and SuppPartyId from IM_SPartyId, so the property and
        /// column names do not match letter for letter. Match on the part after the double
        /// underscore when mapping columns.
        /// </summary>
        public int PartyId__IM_CPartyId { get; set; }
        public string PaymentRemarks__IM_PaymentRemarks { get; set; }
        public int PymtDays__IM_PymtDays { get; set; }
        public DateTime RcvdDate__IM_RcvdDate { get; set; }
        public int RecordId__IM_RecId { get; set; }
        public string Remarks1__IM_Remarks1 { get; set; }
        public string Remarks2__IM_Remarks2 { get; set; }
        public string Remarks3__IM_Remarks3 { get; set; }
        public string Rno__IM_RNo { get; set; }
        public double RoundOff__IM_RndOff { get; set; }
        public int SalesDrAccId__IM_SalesDrAccId { get; set; }
        public int SubAgentId__IM_SubAgentId { get; set; }
        public int SuppId__IM_SuppId { get; set; }
        public int SuppPartyId__IM_SPartyId { get; set; }
        public int TaxTypeId__IM_TaxTypeId { get; set; }
        public string To__IM_To { get; set; }
        public string TransportName__IM_Transport { get; set; }
        /// <summary>
        /// Nothing here sets Type. A sales Invoice sets IM_Type to "I" in its constructor, but a
        /// new report row keeps a null Type until it is filled.
        /// </summary>
        public string Type__IM_Type { get; set; }
        public int UserId__IM_UserId { get; set; }
        public long VoucherId__IM_VoucherId { get; set; }
        public string Weight__IM_Weight { get; set; }
    }
}
