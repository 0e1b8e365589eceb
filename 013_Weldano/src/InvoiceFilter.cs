using System;
using System.Collections.Generic;

namespace Weldano
{
    //<summary>
    //exceuteinvoice filters in report
    //from frminvoiceFilters 
    //</summary>
    public class InvoiceFilter
    {
        //<CTypeId>
        //used in Vouchers Scrutiny
        //</CTypeId>
        public long CTypeId { get; set; }
        public long EnggId { get; set; }
        /// <summary>
        /// This id is an int while the other ids are long. It cannot hold a value above 2147483647
        /// (int.MaxValue), which a long id could.
        /// </summary>
        public int ProductId { get; set; }
        public long CategoryId { get; set; }
        public string CallingNo { get; set; }
        public string Version { get; set; }
        public string Product { get; set; }
        public string AssignStatus { get; set; }
        public string CompType { get; set; }

        //<DateType1>
        //billingDate-1 or 2 
        //</DateType1>
        public string DateType1 { get; set; }
        public string DateType { get; set; }

        //<SrNo>
        //to handle multiselect items searching
        //SrNo=1 for first control ctlcustomer and so on
        //</SrNo>
        public int SrNo { get; set; }

        //<subAgentCommFlag>
        //subagentsupport invoices-1
        //</subAgentCommFlag>
        public string subAgentCommFlag { get; set; }
        /// <summary>
        /// Every long id on this object is 0 until set. So 0 means "not picked", and a record whose
        /// id is really 0 cannot be singled out.
        /// </summary>
        public long PartyId { get; set; }
        public long CustId { get; set; }
        /// <summary>
        /// CustId2 and Cust2Id (further down) are two separate properties. Setting one leaves the
        /// other at 0, so a caller and the report reading it must use the same name.
        /// </summary>
        public long CustId2 { get; set; }
        public string CustCode { get; set; }
        public string PartyName { get; set; }
        public string CustName { get; set; }
        public long SuppPartyId { get; set; }
        public string SuppPartyName { get; set; }
        public long SuppId { get; set; }
        public long HasteId { get; set; }
        public long SalesManId { get; set; }
        public long SubSalesManId { get; set; }
        public string SuppName { get; set; }
        public long AgentId { get; set; }
        /// <summary>
        /// AgentIds is a text list kept beside the single AgentId. The two are independent, and
        /// nothing checks that AgentId appears in AgentIds.
        /// </summary>
        public string AgentIds { get; set; }
        public long SubAgentId { get; set; }
        public long TaxTypeId { get; set; }
        public long InvTypeId { get; set; }
        public string AgentName { get; set; }
        /// <summary>
        /// From and To are text kept apart from FromDate and ToDate. Nothing here keeps the string
        /// and DateTime forms in step, so each reader sees only the pair it reads.
        /// </summary>
        public string From { get; set; }
        public string To { get; set; }
        /// <summary>
        /// DateTime here is not nullable, so an unset FromDate or ToDate holds DateTime.MinValue.
        /// Nothing on this object marks a date as not chosen, so that value has to stand for "no
        /// bound".
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }

        //<RFromDate>
        //DateType "B" will be filtered between BillingDate range else 
        //admin entered releval date
        //</RFromDate>
        public DateTime RFromDate { get; set; }
        /// <summary>
        /// RToDate pairs with RFromDate. It is also DateTime.MinValue until set.
        /// </summary>
        public DateTime RToDate { get; set; }
        /// <summary>
        /// Bool flags on this object start false, so an unset flag and one the user cleared look
        /// the same.
        /// </summary>
        public bool Receiveddtflag { get; set; }
        public string TDSStatus { get; set; }

        //<DueDate>
        //Bill Date-NoOfDays 
        //</DueDate>
        public DateTime DueDate { get; set; }

        //<AmountFieldType>
        //grossamt, baseamt or vatamt, servicetax
        //</AmountFieldType>
        public string AmountFieldType { get; set; }

        //<DateWise>
        //used while fetching by month wise in accledger,banktrans report
        //</DateWise>
        public string DateWise { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// These month ids go with DateWise and DateWiseRcvd. They are 0 when unset.
        /// </summary>
        public long AmiMonthId { get; set; }
        public string Type { get; set; }
        public string DateWiseRcvd { get; set; }
        public long AmiMonthRcvdId { get; set; }
        public string ManualGrpIds { get; set; }
        public string StationType { get; set; }

        //<Cleared>
        //for Pendingto recipt , used in mreminder
        //</Cleared>
        public char Cleared { get; set; }
        public string MFStatus { get; set; }

        //<InvoiceStatus>
        //use while remicing amount
        //swap of debcredit used iin debitcredit note
        //'0' or '1'
        //</InvoiceStatus>
        public string InvoiceStatus { get; set; }

        //<ManualClear>
        //will check if chequeclearingentry for this invoice is manually posted if checked 
        //then pending reference in invoicelist will be zero(0) else oppsite.
        //</ManualClear>
        public string ManualClear { get; set; }
        public string InvoiceNo { get; set; }
        /// <summary>
        /// Start and end numbers are held as text. Compared as strings, "10" orders before "9".
        /// </summary>
        public string strEndNum { get; set; }
        public string strStartNum { get; set; }
        public string LRNo { get; set; }
        public string Category { get; set; }
        public string SubCategory { get; set; }
        public string GSTApproved { get; set; }
        /// <summary>
        /// Both amounts start at 0, so an untouched range reads as 0 to 0. Nothing here checks that
        /// AmountFrom is at most AmountTo.
        /// </summary>
        public double AmountFrom { get; set; }
        public double AmountTo { get; set; }
        public string TransportName { get; set; }
        public string TruckType { get; set; }
        /// <summary>
        /// TruckCapacity is 0 when no capacity is picked.
        /// </summary>
        public double TruckCapacity { get; set; }
        public string TruckNo { get; set; }

        //<DeliveryAt>
        //Delivery At (NEW / PURANI)
        //</DeliveryAt>
        public string DeliveryAt { get; set; }

        //<DeliveryBy>
        //Delivery By (SELF / COURIOR)
        //</DeliveryBy>
        public string DeliveryBy { get; set; }
        public string FilterAccType { get; set; }
        public string CustRefNo { get; set; }
        public string CustRefFlag { get; set; }
        public string OtherRefNo { get; set; }
        public string City { get; set; }
        public string PackedBy { get; set; }
        /// <summary>
        /// B2Clamount is 0 until set. It is held apart from B2ClFlag, which starts false.
        /// </summary>
        public bool B2ClFlag { get; set; }
        public double B2Clamount { get; set; }
        public string PaymentType { get; set; }
        public string Area { get; set; }
        public string State { get; set; }
        public string CashCredit { get; set; }
        public string Note1 { get; set; }
        public string Note3 { get; set; }
        public string Remarks1 { get; set; }
        public string InvType { get; set; }
        /// <summary>
        /// StartDate and EndDate are text and are separate from the DateTime range fields.
        /// </summary>
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string ItemName { get; set; }
        public long ItemGrpNo { get; set; }
        public long ItemId { get; set; }
        public long WorkerId { get; set; }

        //<DesignNo>
        //used in Style or request Inspection
        //</DesignNo>
        public string DesignNo { get; set; }

        //<GrpNo>
        //used in Style or request Inspection
        //</GrpNo>
        public string GrpNo { get; set; }

        //<ItemIds>
        //used in Production
        //</ItemIds>
        public string ItemIds { get; set; }
        /// <summary>
        /// strItemIds and ItemIds are both strings and are not linked here. Filling one leaves the
        /// other null.
        /// </summary>
        public string strItemIds { get; set; }

        //<Id>
        //entry id used in Daily Production sheet
        //</Id>
        public long Id { get; set; }
        public long SalesId { get; set; }

        //<Dupattaitem>
        //used in AccLedger
        //</Dupattaitem>
        public long DupattaItem { get; set; }
        public string color { get; set; }

        //<Suffix>
        //used in Accledger
        //</Suffix>
        public string Suffix { get; set; }

        //<SuffixSL>
        //used in Accledger
        //</SuffixSL>
        public string SuffixSL { get; set; }

        //<TDSAccId>
        //Tds on Rcpt or Payment 
        //In Rcvd invoice List
        //</TDSAccId>
        public long TDSAccId { get; set; }
        public string BillType { get; set; }
        public string strDiscounted { get; set; }
        public string FormRcvd { get; set; }

        //<Haste>
        //New/Repeat
        //</Haste>
        public string Haste { get; set; }
        public string QtyType { get; set; }

        //<GenerateComm>
        //used for getting data for commGeneration
        //</GenerateComm>
        public string GenerateComm { get; set; }

        //<SalesAccIdNotIn>
        //used in GSTR1 report
        //Details of Credit./ Debit. Notes (Original)-not included following them
        //pos-scn,pdn whichare already included in GSTR1
        //</SalesAccIdNotIn>
        public string SalesAccIdNotIn { get; set; }

        //<PaidType>
        //for PDN PO 
        //</PaidType>
        public string PaidType { get; set; }

        //<MSME>
        //Registered under MSME
        //</MSME>
        public string MSME { get; set; }
        public string CtPerson1 { get; set; }
        public string OrderNo { get; set; }
        public long OrderId { get; set; }
        public string MobileNo { get; set; }
        public string ChallanNo { get; set; }
        public string ChallanRcvd { get; set; }
        /// <summary>
        /// No1 and No2 start at 0.
        /// </summary>
        public int No1 { get; set; }
        public int No2 { get; set; }
        public string Flag { get; set; }

        //<BlFlag>
        //used in Orderlist request from challan
        //</BlFlag>
        public bool blFlag { get; set; }
        public string ShowReturnMtrsFlag { get; set; }
        public long Cust2Id { get; set; }
        public long UserId { get; set; }
        public string JobNo { get; set; }
        public string LastYearFlag { get; set; }
        public string LastYearFlagRcvdDate { get; set; }
        public string CityFlag { get; set; }
        public string BaleNoTran { get; set; }
        public string BaleNo { get; set; }
        public string Brand { get; set; }
        public string MainProduct { get; set; }
        public string JobInFlag { get; set; }
        public string SalesAccIds { get; set; }
        public string Complex { get; set; }
        public string OrderByFlag { get; set; }
        public string PurSuffixFlag { get; set; }
        public string SuppCity { get; set; }
        public string SuppCityFlag { get; set; }
        public long ItemGroup { get; set; }
        public long CommAccId { get; set; }
        public long EditId { get; set; }
        /// <summary>
        /// These text lists sit beside the single long ids (SuppId, CustId, SuppPartyId). Setting a
        /// list does not change the matching id, or the other way round.
        /// </summary>
        public string SuppIds { get; set; }
        public string CustIds { get; set; }
        public string SuppPartyIds { get; set; }
        public string CustPartyIds { get; set; }

        //<CommBillStatus>
        //commbillstatus=Billed/Not Billed in OrderList
        //not used for filtering if it is used 
        //filter flag also needed
        //</CommBillstatus>
        public string CommBillStatus { get; set; }

        //<CommFlag>
        //IC only special condition while getting data from comm tables
        //</CommFlag>
        public string CommFlag { get; set; }
        public string RollNo { get; set; }

        //<MonthType>
        //OccuringMonth
        //</MonthType>
        public string MonthType { get; set; }
        /// <summary>
        /// RateOperator has no numeric rate on this object to pair with.
        /// </summary>
        public string RateOperator { get; set; }
        public string QtyOperator { get; set; }
        /// <summary>
        /// Qty goes with QtyOperator, and Qty1 with QtyOperator1. An unset pair is a null operator
        /// with a quantity of 0.
        /// </summary>
        public double Qty { get; set; }
        public string QtyOperator1 { get; set; }
        public double Qty1 { get; set; }
        public string LotNo { get; set; }
        public long TransportId { get; set; }
        public string StrIds { get; set; }
        public string ColorWiseFlag { get; set; }
        public string Orderwise { get; set; }
        public string Courier { get; set; }
        public string GstInvoiceType { get; set; }
        public string ParcelStatus { get; set; }
        public string InvoiceType { get; set; }
        public string CustomerType { get; set; }
        public string LocalOutStation { get; set; }
        /// <summary>
        /// These three switches default to false when the screen does not set them.
        /// </summary>
        public bool blnShowOpenning { get; set; }
        public bool blnDetails { get; set; }
        public bool blnAdjustOP { get; set; }

        //<EInvoiceCancelled>
        //Yes/No in InvList
        //</EInvoiceCancelled>
        public string EInvoiceCancelled { get; set; }

        //<OrderStatus>
        //Billed/Not Bill or Dispatched/Not Dispatch
        //in Order list
        //</OrderStatus>
        public string OrderStatus { get; set; }
        public string ItemsStatus { get; set; }
        public string BilllFlag { get; set; }
        public string BilllPFlag { get; set; }
        public string SupplierName { get; set; }
        public string SelectedOrderIds { get; set; }
        public string SelectedChallanIds { get; set; }
        public string SelfOut { get; set; }

        //<OrderStatusFlag>
        //territory performance
        //</OrderStatusFlag>
        public string OrderStatusFlag { get; set; }
        public string Advance { get; set; }
        public string Location { get; set; }
        public string SubLocation { get; set; }

        //<RecNo>
        //for DNBBorrowReceipt invoice 
        //used in invlist to changing rcvdamt
        //</RecNo>
        public string RecNo { get; set; }

        //<Refno>
        //ChallanNo
        //</Refno>
        public string RefNo { get; set; }

        //<CommCalculateFlag>
        //invoice comm calculated=1 or Not=0
        //</CommCalculateFlag>
        public bool CommCalculateFlag { get; set; }
        public string Status { get; set; }
        public string Priority { get; set; }
        public long BranchId { get; set; }
        public string ServiceType { get; set; }
        public string PODStatus { get; set; }
        public string DeliveryStatus { get; set; }
        /// <summary>
        /// DiscSign is text and Discper is a double at 0. An unset sign is null while the percent
        /// is still 0.
        /// </summary>
        public string DiscSign { get; set; }
        public double Discper { get; set; }
        public string AccSubType { get; set; }
        public string TCSFlag { get; set; }
        public string SRType { get; set; }
    }
}
