/*
 * Holds one invoice report record as a flat set of values with no behaviour of its own. Protected
 * fields prefixed IM_ hold header-level values and fields prefixed IT_ hold one set of line-level
 * values. Public properties expose them in two ways: some pass reads and writes straight through
 * to a protected field, and others are auto-properties with no named field behind them. The
 * constructor sets the inherited TableName and starts ItemDetail as an empty list. No member
 * computes or checks anything, so totals, taxes, bill amount and dates hold exactly what callers
 * last assigned.
 */
using System;
using System.Collections.Generic;
using LorraTor;
using Weldano;
using MySql.Data;
using MySql.Data.MySqlClient;
namespace ABM6_Quote.Defination
{
    /// <summary>
    /// TableName is not declared in this class, so it comes from AmiData. Every member added here
    /// is a plain holder, so any rule between values, such as totals matching their parts, has to
    /// be kept by the code that fills the object.
    /// </summary>
    public class rpt_invoice : AmiData
    {
        #region Fields
        /// <summary>
        /// The header key is a long, while IM_MacId, IM_RecId and IM_UserId beside it are int. A
        /// value above int.MaxValue (2,147,483,647) fits only in IM_Id. A subclass that writes
        /// these protected fields directly changes what the matching properties return, because
        /// those properties read the same storage.
        /// </summary>
        protected long IM_Id;
        protected int IM_MacId;
        protected int IM_RecId;
        protected int IM_UserId;
        protected string IM_Type;
        protected string IM_Prefix;
        protected string IM_Suffix;
        /// <summary>
        /// The invoice number is kept twice: as an int here and as text in IM_InvoiceNo. Nothing
        /// keeps the two in step. Setting InvNo__IM_InvNo to 42 leaves InvoiceNumber__IM_InvoiceNo
        /// null until it is set too.
        /// </summary>
        protected int IM_InvNo;
        protected string IM_InvoiceNo;
        /// <summary>
        /// DateTime is a value type, so every date field here starts at DateTime.MinValue rather
        /// than null. Callers that need to tell "no date" from a real date have to test for
        /// MinValue.
        /// </summary>
        protected DateTime IM_Date;
        protected DateTime IM_EntryDate;
        protected string IM_OrderNo;
        protected DateTime IM_OrderDate;
        protected string IM_ChallanNo;
        protected DateTime IM_ChallanDate;
        protected string IM_LRNo;
        protected DateTime IM_LRDate;
        protected string IM_CustRefNo;
        protected string IM_OtherRef;
        protected string IM_BaleNo;
        protected string IM_CashCredit;
        protected int IM_CustId;
        protected string _CustName;
        protected string IM_CustAdd;
        protected int IM_CPartyId;
        protected int IM_SPartyId;
        protected int IM_SuppId;
        protected int IM_SalesAccId;
        protected int IM_SalesDrAccId;
        protected int IM_AgentId;
        protected string _AgentName;
        protected int IM_SubAgentId;
        protected int IM_HasteId;
        protected string IM_Transport;
        protected string IM_From;
        protected string IM_To;
        protected string IM_DeliveryAt;
        protected string IM_Freight;
        protected string IM_Weight;
        protected string IM_Courier;
        protected string IM_Insurance;
        protected string IM_RNo;
        protected string IM_Remarks1;
        protected string IM_Remarks2;
        protected string IM_Remarks3;
        protected string IM_Note1;
        protected string IM_Note2;
        protected string IM_Note3;
        /// <summary>
        /// The amount fields from here to IM_BillAmt come in a fixed order. A total is followed by
        /// five charges, then a total, five taxes, a total, five charges, a total, five taxes, a
        /// total, five charges and a final total. That gives six totals, fifteen charge slots and
        /// ten tax slots, followed by the round-off and bill amount.
        /// </summary>
        protected double IM_TotalAmt01;
        /// <summary>
        /// Each charge and tax slot is a triple: a string description, a string Perc and a double
        /// Amt. Nothing derives one from another. For example, setting Charges01Perc to "5" and
        /// TotalAmt01 to 1000 leaves Charges01Amt at 0, not 50.
        /// </summary>
        protected string IM_Charges01Desc;
        protected string IM_Charges01Perc;
        protected double IM_Charges01Amt;
        protected string IM_Charges02Desc;
        protected string IM_Charges02Perc;
        protected double IM_Charges02Amt;
        protected string IM_Charges03Desc;
        protected string IM_Charges03Perc;
        protected double IM_Charges03Amt;
        protected string IM_Charges04Desc;
        protected string IM_Charges04Perc;
        protected double IM_Charges04Amt;
        protected string IM_Charges05Desc;
        protected string IM_Charges05Perc;
        protected double IM_Charges05Amt;
        protected double IM_TotalAmt02;
        protected string IM_Tax01Desc;
        protected string IM_Tax01Perc;
        protected double IM_Tax01Amt;
        protected string IM_Tax02Desc;
        protected string IM_Tax02Perc;
        protected double IM_Tax02Amt;
        protected string IM_Tax03Desc;
        protected string IM_Tax03Perc;
        protected double IM_Tax03Amt;
        protected string IM_Tax04Desc;
        protected string IM_Tax04Perc;
        protected double IM_Tax04Amt;
        protected string IM_Tax05Desc;
        protected string IM_Tax05Perc;
        protected double IM_Tax05Amt;
        protected double IM_TotalAmt03;
        protected string IM_Charges06Desc;
        protected string IM_Charges06Perc;
        protected double IM_Charges06Amt;
        protected string IM_Charges07Desc;
        protected string IM_Charges07Perc;
        protected double IM_Charges07Amt;
        protected string IM_Charges08Desc;
        protected string IM_Charges08Perc;
        protected double IM_Charges08Amt;
        protected string IM_Charges09Desc;
        protected string IM_Charges09Perc;
        protected double IM_Charges09Amt;
        protected string IM_Charges10Desc;
        protected string IM_Charges10Perc;
        protected double IM_Charges10Amt;
        protected double IM_TotalAmt04;
        protected string IM_Tax06Desc;
        protected string IM_Tax06Perc;
        protected double IM_Tax06Amt;
        protected string IM_Tax07Desc;
        protected string IM_Tax07Perc;
        protected double IM_Tax07Amt;
        protected string IM_Tax08Desc;
        protected string IM_Tax08Perc;
        protected double IM_Tax08Amt;
        protected string IM_Tax09Desc;
        protected string IM_Tax09Perc;
        protected double IM_Tax09Amt;
        protected string IM_Tax10Desc;
        protected string IM_Tax10Perc;
        protected double IM_Tax10Amt;
        protected double IM_TotalAmt05;
        protected string IM_Charges11Desc;
        protected string IM_Charges11Perc;
        protected double IM_Charges11Amt;
        protected string IM_Charges12Desc;
        protected string IM_Charges12Perc;
        protected double IM_Charges12Amt;
        protected string IM_Charges13Desc;
        protected string IM_Charges13Perc;
        protected double IM_Charges13Amt;
        protected string IM_Charges14Desc;
        protected string IM_Charges14Perc;
        protected double IM_Charges14Amt;
        protected string IM_Charges15Desc;
        protected string IM_Charges15Perc;
        protected double IM_Charges15Amt;
        protected double IM_TotalAmt06;
        /// <summary>
        /// These are stored values, not results. A TotalAmt06 of 999.6 with a round-off of 0.4
        /// still leaves IM_BillAmt at its default 0 until a caller assigns it.
        /// </summary>
        protected double IM_RndOff;
        protected double IM_BillAmt;
        protected string IM_AddInStock;
        protected long IM_VoucherId;
        protected int IM_PymtDays;
        protected string IM_PaymentRemarks;
        /// <summary>
        /// All challan ids are held in one string. This class neither splits nor parses it, so its
        /// format is whatever the writer used.
        /// </summary>
        protected string IM_ChallanIds;
        protected string IM_Previous;
        protected string IM_Next;
        protected string IM_Paid;
        protected string IM_Cleared;
        protected string IM_ManualCLeared;
        /// <summary>
        /// IM_Extra1 is exposed only through the ColumnName property, and IM_FormField only through
        /// FormFields. Searching for an Extra1 or FormField property name will not find them.
        /// </summary>
        protected string IM_Extra1;
        protected string IM_FormField;
        /// <summary>
        /// IT_ fields hold a single line's values on the same object as the header. One instance
        /// therefore carries the header and exactly one set of line values at a time.
        /// </summary>
        protected long IT_Id;
        protected string IT_GrpName;
        protected int IT_SrNo;
        protected int IT_ItemId;
        protected string _ItemName;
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
        /// <summary>
        /// This field is spelled IT_Decs2, and it is the storage behind the property
        /// Desc2__IT_Desc2.
        /// </summary>
        protected string IT_Decs2;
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
        /// The line-level ref id is a double, while the header-level RefId__IM_RefId is a long. The
        /// two are separate storage even though their property names both start with RefId.
        /// </summary>
        protected double IT_refId;
        protected string IT_RefType;
        protected string IT_Cleared;
        protected string IT_ManualCLeared;
        /// <summary>
        /// This is the storage behind ItemDetail. The constructor gives it an empty list, so it is
        /// non-null until a caller assigns otherwise.
        /// </summary>
        protected List<QuoteTransaction> ChallanTansaction;
        #endregion
        #region AmiData
        /// <summary>
        /// Sets the table name first and then the list. After construction, every other field holds
        /// its type default: 0 for numbers, null for strings, DateTime.MinValue for dates and '\0'
        /// for chars.
        /// </summary>
        public rpt_invoice()
        {
            // Only the header table name is set. No member here names a separate table for the IT_
            // values.
            TableName = "rpt_invoice";
            // Going through the ItemDetail setter fills ChallanTansaction, so a fresh instance
            // reports ItemDetail.Count as 0 instead of throwing on a null reference.
            ItemDetail = new List<QuoteTransaction>();
        }
        /// <summary>
        /// The getter returns the stored list itself and the setter swaps the reference without
        /// copying. Adding to the returned list changes this instance, and a null can be assigned,
        /// after which ItemDetail reads as null.
        /// </summary>
        public List<QuoteTransaction> ItemDetail { get { return ChallanTansaction; } set { ChallanTansaction = value; } }
        #endregion
        #region Pos Billing Variable
        /// <summary>
        /// These are auto-properties with no IM_ field behind them, and nothing links them to the
        /// bill amount. A BillAmt of 1000 with ReceivedAmount 400 still leaves PendingAmount at 0
        /// until a caller sets it.
        /// </summary>
        public double ReceivedAmount { get; set; }
        public double PendingAmount { get; set; }
        /// <summary>
        /// There are seven received-charge values against fifteen numbered charge slots in the
        /// header. No member pairs ReceivedChargesN with any ChargesNN field.
        /// </summary>
        public double ReceivedCharges1 { get; set; }
        public double ReceivedCharges2 { get; set; }
        public double ReceivedCharges3 { get; set; }
        public double ReceivedCharges4 { get; set; }
        public double ReceivedCharges5 { get; set; }
        public double ReceivedCharges6 { get; set; }
        public double ReceivedCharges7 { get; set; }
		 #endregion
        #region TableName = "rpt_invoice";
        /// <summary>
        /// Property names put a readable part before the double underscore and, in most cases, the
        /// backing field name after it. Field-backed and auto-properties look alike from outside,
        /// so check the body before relying on a protected field being in step.
        /// </summary>
        public long Id__IM_Id { get { return IM_Id; } set { IM_Id = value; } }
        public int MacId__IM_MacId { get { return IM_MacId; } set { IM_MacId = value; } }
        public int RecordId__IM_RecId { get { return IM_RecId; } set { IM_RecId = value; } }
        public int UserId__IM_UserId { get { return IM_UserId; } set { IM_UserId = value; } }
       
        /// <summary>
        /// Kept as free text. No value is checked or limited here.
        /// </summary>
        public string Type__IM_Type { get { return IM_Type; } set { IM_Type = value; } }
       
        public int InvNo__IM_InvNo { get { return IM_InvNo; } set { IM_InvNo = value; } }
        
        public string InvoiceNumber__IM_InvoiceNo { get { return IM_InvoiceNo; } set { IM_InvoiceNo = value; } }

        /// <summary>
        /// The tax type, invoice type and rate list members are auto-properties. They have no
        /// protected field, so a subclass can reach them only through these properties.
        /// </summary>
        public int TaxTypeId__IM_TaxTypeId { get; set; }
        public string TaxTypeName__IM_TaxTypeName { get; set; }
        public int InvoiceTypeId__IM_InvoiceTypeId { get; set; }
        public string InvoiceTypeName__IM_InvoiceTypeName { get; set; }
        /// <summary>
        /// RateName has no double-underscore part, unlike the members around it.
        /// </summary>
        public string RateName { get; set; }
        public long RateListId__IM_RateListId { get; set; }
        /// <summary>
        /// Date and EntryDate are independent. Setting one does not default or move the other, and
        /// each stays at DateTime.MinValue until assigned.
        /// </summary>
        public DateTime Date__IM_Date { get { return IM_Date; } set { IM_Date = value; } }
        public DateTime EntryDate__IM_EntryDate { get { return IM_EntryDate; } set { IM_EntryDate = value; } }
        
        public string OrderNo__IM_OrderNo { get { return IM_OrderNo; } set { IM_OrderNo = value; } }
        
        public DateTime OrderDate__IM_OrderDate { get { return IM_OrderDate; } set { IM_OrderDate = value; } }
       
        public string ChallanNo__IM_ChallanNo { get { return IM_ChallanNo; } set { IM_ChallanNo = value; } }
        public DateTime ChallanDate__IM_ChallanDate { get { return IM_ChallanDate; } set { IM_ChallanDate = value; } }
        public string LRNo__IM_LRNo { get { return IM_LRNo; } set { IM_LRNo = value; } }
        public DateTime LRDate__IM_LRDate { get { return IM_LRDate; } set { IM_LRDate = value; } }
        public string CustRefNo__IM_CustRefNo { get { return IM_CustRefNo; } set { IM_CustRefNo = value; } }
        public string OtherRef__IM_OtherRef { get { return IM_OtherRef; } set { IM_OtherRef = value; } }
        public string BaleNo__IM_BaleNo { get { return IM_BaleNo; } set { IM_BaleNo = value; } }
        /// <summary>
        /// The bale count is an auto-property, while BaleNo above it is backed by IM_BaleNo. Both
        /// are strings, so neither holds a checked number.
        /// </summary>
        public string NoOfBale__IM_NoOfBale { get; set; }
        public string CashCredit__IM_CashCredit { get { return IM_CashCredit; } set { IM_CashCredit = value; } }
        /// <summary>
        /// The customer id is field-backed, but the customer name and the address and contact
        /// members after it are auto-properties. None of them is looked up or filled from the id
        /// here.
        /// </summary>
        public int CustomerId__IM_CustId { get { return IM_CustId; } set { IM_CustId = value; } }
        public string CustomerName__IM_CustName { get; set; }
        /// <summary>
        /// PartyId__IM_CPartyId stores into IM_CPartyId, while SuppPartyId__IM_SPartyId further
        /// down stores into IM_SPartyId. These are separate fields despite the similar names.
        /// </summary>
        public int PartyId__IM_CPartyId { get { return IM_CPartyId; } set { IM_CPartyId = value; } }
        public string PartyName__IM_CPartyName { get; set; }
        public string ContactPerson1__IM_CtPerson1 { get; set; }
        public string ContactPerson2__IM_CtPerson2 { get; set; }
        public string CustomerAddress1__IM_CustAdd1 { get; set; }
        public string CustomerAddress2__IM_CustAdd2 { get; set; }
        public string CustomerAddress3__IM_CustAdd3 { get; set; }
        public string Area__IM_Area { get; set; }
        public string City__IM_City { get; set; }
        public string Pin__IM_Pin { get; set; }
        public string State__IM_State { get; set; }
        public string Country__IM_Country { get; set; }
        public string PhoneNo1__IM_PhoneNo1 { get; set; }
        public string PhoneNo2__IM_PhoneNo2 { get; set; }
        public string PhoneResidence__IM_PhoneR { get; set; }
        public string FaxNo__IM_Fax { get; set; }
        public string MobileNo1__IM_Mobile1 { get; set; }
        public string MobileNo2__IM_Mobile2 { get; set; }
        public string Email__IM_Email { get; set; }
        public string Website__IM_Website { get; set; }
        public string DLNo1__IM_DLNo1 { get; set; }
        public string DLNo2__IM_DLNo2 { get; set; }
        /// <summary>
        /// The printing address is its own string. It is not put together from CustomerAddress1 to
        /// CustomerAddress3, Area, City, Pin, State or Country.
        /// </summary>
        public string PrintingAddress__IM_PrintingAddress { get; set; }
        public string CSTNo__IM_CSTNo { get; set; }
        public string TinNo__IM_TinNo { get; set; }
        public string PanNo__IM_PanNo { get; set; }
        public string EccNo__IM_EccNo { get; set; }
        public string ESICNo__IM_ESICNo { get; set; }
        public string OANo__IM_OANo { get; set; }
        public string RegistrationNo__IM_RegistrationNo { get; set; }
        public string PFNo__IM_PFNo { get; set; }
        public int SuppPartyId__IM_SPartyId { get { return IM_SPartyId; } set { IM_SPartyId = value; } }
        public string SuppPartyName__IM_SPartyName { get; set; }
        public int SuppId__IM_SuppId { get { return IM_SuppId; } set { IM_SuppId = value; } }
        public string SuppName__IM_SuppName { get; set; }
        public int SalesAccId__IM_SalesAccId { get { return IM_SalesAccId; } set { IM_SalesAccId = value; } }
        public string SalesAccName__IM_SalesAccName { get; set; }
        /// <summary>
        /// There are three tax account id/name pairs against ten tax slots. No member maps a tax
        /// slot to one of these accounts.
        /// </summary>
        public int Tax1AccId__IM_Tax1AccId { get; set; }
        public string Tax1AccName__IM_Tax1AccName { get; set; }
        public int Tax2AccId__IM_Tax2AccId { get; set; }
        public string Tax2AccName__IM_Tax2AccName { get; set; }
        public int Tax3AccId__IM_Tax3AccId { get; set; }
        public string Tax3AccName__IM_Tax3AccName { get; set; }
        /// <summary>
        /// SalesDrAccId is field-backed like SalesAccId, but each name beside an id is an
        /// auto-property. Changing an id therefore leaves its name as it was.
        /// </summary>
        public int SalesDrAccId__IM_SalesDrAccId { get { return IM_SalesDrAccId; } set { IM_SalesDrAccId = value; } }
        public string SalesDrAccName__IM_SalesDrAccName { get; set; }
        public int AgentId__IM_AgentId { get { return IM_AgentId; } set { IM_AgentId = value; } }
        public string AgentName__IM_AgentName { get; set; }
        public int SubAgentId__IM_SubAgentId { get { return IM_SubAgentId; } set { IM_SubAgentId = value; } }
        public string SubAgentName__IM_SubAgentName { get; set; }
        public int HasteId__IM_HasteId { get { return IM_HasteId; } set { IM_HasteId = value; } }
        public string HasteName__IM_HasteName { get; set; }
        /// <summary>
        /// The transport name is stored in IM_Transport, so the property and field names differ.
        /// </summary>
        public string TransportName__IM_Transport { get { return IM_Transport; } set { IM_Transport = value; } }
        public string From__IM_From { get { return IM_From; } set { IM_From = value; } }
        public string To__IM_To { get { return IM_To; } set { IM_To = value; } }
        public string DeliveryAt__IM_DeliveryAt { get { return IM_DeliveryAt; } set { IM_DeliveryAt = value; } }
        /// <summary>
        /// Freight and weight are held as strings, not numbers, so any arithmetic on them needs
        /// parsing by the caller.
        /// </summary>
        public string Freight__IM_Freight { get { return IM_Freight; } set { IM_Freight = value; } }
        public string Weight__IM_Weight { get { return IM_Weight; } set { IM_Weight = value; } }
        public string Courier__IM_Courier { get { return IM_Courier; } set { IM_Courier = value; } }
        public string Insurance__IM_Insurance { get { return IM_Insurance; } set { IM_Insurance = value; } }
        public string Rno__IM_RNo { get { return IM_RNo; } set { IM_RNo = value; } }
        public string Remarks1__IM_Remarks1 { get { return IM_Remarks1; } set { IM_Remarks1 = value; } }
        public string Remarks2__IM_Remarks2 { get { return IM_Remarks2; } set { IM_Remarks2 = value; } }
        public string Remarks3__IM_Remarks3 { get { return IM_Remarks3; } set { IM_Remarks3 = value; } }
        public string Note1__IM_Note1 { get { return IM_Note1; } set { IM_Note1 = value; } }
        public string Note2__IM_Note2 { get { return IM_Note2; } set { IM_Note2 = value; } }
        public string Note3__IM_Note3 { get { return IM_Note3; } set { IM_Note3 = value; } }
        /// <summary>
        /// This is the first of the six running totals. Each total is set independently of the
        /// slots before it. For example, Charges01Amt 50 and Charges02Amt 30 do not make TotalAmt02
        /// 80.
        /// </summary>
        public double TotalAmt01__IM_TotalAmt01 { get { return IM_TotalAmt01; } set { IM_TotalAmt01 = value; } }
        public string Charges01Desc__IM_Charges01Desc { get { return IM_Charges01Desc; } set { IM_Charges01Desc = value; } }
        public string Charges01Perc__IM_Charges01Perc { get { return IM_Charges01Perc; } set { IM_Charges01Perc = value; } }
        public double Charges01Amt__IM_Charges01Amt { get { return IM_Charges01Amt; } set { IM_Charges01Amt = value; } }
        public string Charges02Desc__IM_Charges02Desc { get { return IM_Charges02Desc; } set { IM_Charges02Desc = value; } }
        public string Charges02Perc__IM_Charges02Perc { get { return IM_Charges02Perc; } set { IM_Charges02Perc = value; } }
        public double Charges02Amt__IM_Charges02Amt { get { return IM_Charges02Amt; } set { IM_Charges02Amt = value; } }
        public string Charges03Desc__IM_Charges03Desc { get { return IM_Charges03Desc; } set { IM_Charges03Desc = value; } }
        public string Charges03Perc__IM_Charges03Perc { get { return IM_Charges03Perc; } set { IM_Charges03Perc = value; } }
        public double Charges03Amt__IM_Charges03Amt { get { return IM_Charges03Amt; } set { IM_Charges03Amt = value; } }
        public string Charges04Desc__IM_Charges04Desc { get { return IM_Charges04Desc; } set { IM_Charges04Desc = value; } }
        public string Charges04Perc__IM_Charges04Perc { get { return IM_Charges04Perc; } set { IM_Charges04Perc = value; } }
        public double Charges04Amt__IM_Charges04Amt { get { return IM_Charges04Amt; } set { IM_Charges04Amt = value; } }
        public string Charges05Desc__IM_Charges05Desc { get { return IM_Charges05Desc; } set { IM_Charges05Desc = value; } }
        public string Charges05Perc__IM_Charges05Perc { get { return IM_Charges05Perc; } set { IM_Charges05Perc = value; } }
        public double Charges05Amt__IM_Charges05Amt { get { return IM_Charges05Amt; } set { IM_Charges05Amt = value; } }
        public double TotalAmt02__IM_TotalAmt02 { get { return IM_TotalAmt02; } set { IM_TotalAmt02 = value; } }
        public string Tax01Desc__IM_Tax01Desc { get { return IM_Tax01Desc; } set { IM_Tax01Desc = value; } }
        public string Tax01Perc__IM_Tax01Perc { get { return IM_Tax01Perc; } set { IM_Tax01Perc = value; } }
        public double Tax01Amt__IM_Tax01Amt { get { return IM_Tax01Amt; } set { IM_Tax01Amt = value; } }
        public string Tax02Desc__IM_Tax02Desc { get { return IM_Tax02Desc; } set { IM_Tax02Desc = value; } }
        public string Tax02Perc__IM_Tax02Perc { get { return IM_Tax02Perc; } set { IM_Tax02Perc = value; } }
        public double Tax02Amt__IM_Tax02Amt { get { return IM_Tax02Amt; } set { IM_Tax02Amt = value; } }
        /// <summary>
        /// This property's readable part is spelled Tax03Des rather than Tax03Desc, so a lookup by
        /// exact property name must use that spelling.
        /// </summary>
        public string Tax03Des__IM_Tax03Desc { get { return IM_Tax03Desc; } set { IM_Tax03Desc = value; } }
        public string Tax03Perc__IM_Tax03Perc { get { return IM_Tax03Perc; } set { IM_Tax03Perc = value; } }
        public double Tax03Amt__IM_Tax03Amt { get { return IM_Tax03Amt; } set { IM_Tax03Amt = value; } }
        public string Tax04Desc__IM_Tax04Desc { get { return IM_Tax04Desc; } set { IM_Tax04Desc = value; } }
        public string Tax04Perc__IM_Tax04Perc { get { return IM_Tax04Perc; } set { IM_Tax04Perc = value; } }
        public double Tax04Amt__IM_Tax04Amt { get { return IM_Tax04Amt; } set { IM_Tax04Amt = value; } }
        public string Tax05Desc__IM_Tax05Desc { get { return IM_Tax05Desc; } set { IM_Tax05Desc = value; } }
        public string Tax05Perc__IM_Tax05Perc { get { return IM_Tax05Perc; } set { IM_Tax05Perc = value; } }
        public double Tax05Amt__IM_Tax05Amt { get { return IM_Tax05Amt; } set { IM_Tax05Amt = value; } }
        public double TotalAmt03__IM_TotalAmt03 { get { return IM_TotalAmt03; } set { IM_TotalAmt03 = value; } }
        public string Charges06Desc__IM_Charges06Desc { get { return IM_Charges06Desc; } set { IM_Charges06Desc = value; } }
        public string Charges06Perc__IM_Charges06Perc { get { return IM_Charges06Perc; } set { IM_Charges06Perc = value; } }
        public double Charges06Amt__IM_Charges06Amt { get { return IM_Charges06Amt; } set { IM_Charges06Amt = value; } }
        public string Charges07Desc__IM_Charges07Desc { get { return IM_Charges07Desc; } set { IM_Charges07Desc = value; } }
        public string Charges07Perc__IM_Charges07Perc { get { return IM_Charges07Perc; } set { IM_Charges07Perc = value; } }
        public double Charges07Amt__IM_Charges07Amt { get { return IM_Charges07Amt; } set { IM_Charges07Amt = value; } }
        public string Charges08Desc__IM_Charges08Desc { get { return IM_Charges08Desc; } set { IM_Charges08Desc = value; } }
        public string Charges08Perc__IM_Charges08Perc { get { return IM_Charges08Perc; } set { IM_Charges08Perc = value; } }
        public double Charges08Amt__IM_Charges08Amt { get { return IM_Charges08Amt; } set { IM_Charges08Amt = value; } }
        public string Charges09Desc__IM_Charges09Desc { get { return IM_Charges09Desc; } set { IM_Charges09Desc = value; } }
        public string Charges09Perc__IM_Charges09Perc { get { return IM_Charges09Perc; } set { IM_Charges09Perc = value; } }
        public double Charges09Amt__IM_Charges09Amt { get { return IM_Charges09Amt; } set { IM_Charges09Amt = value; } }
        public string Charges10Desc__IM_Charges10Desc { get { return IM_Charges10Desc; } set { IM_Charges10Desc = value; } }
        public string Charges10Perc__IM_Charges10Perc { get { return IM_Charges10Perc; } set { IM_Charges10Perc = value; } }
        public double Charges10Amt__IM_Charges10Amt { get { return IM_Charges10Amt; } set { IM_Charges10Amt = value; } }
        public double TotalAmt04__IM_TotalAmt04 { get { return IM_TotalAmt04; } set { IM_TotalAmt04 = value; } }
        /// <summary>
        /// The properties for tax slots six to ten start with a lowercase "tax" in their Desc
        /// names, unlike the Perc and Amt members beside them. Case-sensitive lookups must match
        /// this exactly.
        /// </summary>
        public string tax06Desc__IM_Tax06Desc { get { return IM_Tax06Desc; } set { IM_Tax06Desc = value; } }
        public string Tax06Perc__IM_Tax06Perc { get { return IM_Tax06Perc; } set { IM_Tax06Perc = value; } }
        public double Tax06Amt__IM_Tax06Amt { get { return IM_Tax06Amt; } set { IM_Tax06Amt = value; } }
        public string tax07Desc__IM_Tax07Desc { get { return IM_Tax07Desc; } set { IM_Tax07Desc = value; } }
        public string Tax07Perc__IM_Tax07Perc { get { return IM_Tax07Perc; } set { IM_Tax07Perc = value; } }
        public double Tax07Amt__IM_Tax07Amt { get { return IM_Tax07Amt; } set { IM_Tax07Amt = value; } }
        public string tax08Desc__IM_Tax08Desc { get { return IM_Tax08Desc; } set { IM_Tax08Desc = value; } }
        public string Tax08Perc__IM_Tax08Perc { get { return IM_Tax08Perc; } set { IM_Tax08Perc = value; } }
        public double Tax08Amt__IM_Tax08Amt { get { return IM_Tax08Amt; } set { IM_Tax08Amt = value; } }
        public string tax09Desc__IM_Tax09Desc { get { return IM_Tax09Desc; } set { IM_Tax09Desc = value; } }
        public string Tax09Perc__IM_Tax09Perc { get { return IM_Tax09Perc; } set { IM_Tax09Perc = value; } }
        public double Tax09Amt__IM_Tax09Amt { get { return IM_Tax09Amt; } set { IM_Tax09Amt = value; } }
        public string tax10Desc__IM_Tax10Desc { get { return IM_Tax10Desc; } set { IM_Tax10Desc = value; } }
        public string Tax10Perc__IM_Tax10Perc { get { return IM_Tax10Perc; } set { IM_Tax10Perc = value; } }
        public double Tax10Amt__IM_Tax10Amt { get { return IM_Tax10Amt; } set { IM_Tax10Amt = value; } }
        public double TotalAmt05__IM_TotalAmt05 { get { return IM_TotalAmt05; } set { IM_TotalAmt05 = value; } }
        public string Charges11Desc__IM_Charges11Desc { get { return IM_Charges11Desc; } set { IM_Charges11Desc = value; } }
        public string Charges11Perc__IM_Charges11Perc { get { return IM_Charges11Perc; } set { IM_Charges11Perc = value; } }
        public double Charges11Amt__IM_Charges11Amt { get { return IM_Charges11Amt; } set { IM_Charges11Amt = value; } }
        public string Charges12Desc__IM_Charges12Desc { get { return IM_Charges12Desc; } set { IM_Charges12Desc = value; } }
        public string Charges12Perc__IM_Charges12Perc { get { return IM_Charges12Perc; } set { IM_Charges12Perc = value; } }
        public double Charges12Amt__IM_Charges12Amt { get { return IM_Charges12Amt; } set { IM_Charges12Amt = value; } }
        public string Charges13Desc__IM_Charges13Desc { get { return IM_Charges13Desc; } set { IM_Charges13Desc = value; } }
        public string Charges13Perc__IM_Charges13Perc { get { return IM_Charges13Perc; } set { IM_Charges13Perc = value; } }
        public double Charges13Amt__IM_Charges13Amt { get { return IM_Charges13Amt; } set { IM_Charges13Amt = value; } }
        public string Charges14Desc__IM_Charges14Desc { get { return IM_Charges14Desc; } set { IM_Charges14Desc = value; } }
        public string Charges14Perc__IM_Charges14Perc { get { return IM_Charges14Perc; } set { IM_Charges14Perc = value; } }
        public double Charges14Amt__IM_Charges14Amt { get { return IM_Charges14Amt; } set { IM_Charges14Amt = value; } }
        public string Charges15Desc__IM_Charges15Desc { get { return IM_Charges15Desc; } set { IM_Charges15Desc = value; } }
        public string Charges15Perc__IM_Charges15Perc { get { return IM_Charges15Perc; } set { IM_Charges15Perc = value; } }
        public double Charges15Amt__IM_Charges15Amt { get { return IM_Charges15Amt; } set { IM_Charges15Amt = value; } }
        public double TotalAmt06__IM_TotalAmt06 { get { return IM_TotalAmt06; } set { IM_TotalAmt06 = value; } }
        /// <summary>
        /// The stored round-off is not applied to anything. BillAmt keeps whatever was last
        /// assigned, independent of TotalAmt06 and this value.
        /// </summary>
        public double RoundOff__IM_RndOff { get { return IM_RndOff; } set { IM_RndOff = value; } }
        public double BillAmt__IM_BillAmt { get { return IM_BillAmt; } set { IM_BillAmt = value; } }
        /// <summary>
        /// The amount in words is an auto-property string. It is not produced from BillAmt here, so
        /// it can disagree with the number if only one is updated.
        /// </summary>
        public string BillAmountInWords__IM_BillAountInWords { get; set; }
        public string AddInStock__IM_AddInStock { get { return IM_AddInStock; } set { IM_AddInStock = value; } }
        public long VoucherId__IM_VoucherId { get { return IM_VoucherId; } set { IM_VoucherId = value; } }
        /// <summary>
        /// Payment days is an int and is not used to derive any date. DueDate__IM_DueDate further
        /// down is set on its own.
        /// </summary>
        public int PymtDays__IM_PymtDays { get { return IM_PymtDays; } set { IM_PymtDays = value; } }
        public string PaymentRemarks__IM_PaymentRemarks { get { return IM_PaymentRemarks; } set { IM_PaymentRemarks = value; } }
        /// <summary>
        /// The singular property name ChallanId reads and writes the field IM_ChallanIds.
        /// </summary>
        public string ChallanId__IM_ChallanIds { get { return IM_ChallanIds; } set { IM_ChallanIds = value; } }
        public string Previous__IM_Previous { get { return IM_Previous; } set { IM_Previous = value; } }
        public string Next__IM_Next { get { return IM_Next; } set { IM_Next = value; } }
        /// <summary>
        /// The paid and cleared markers are strings, not bools. Their allowed values are not
        /// checked here.
        /// </summary>
        public string Paid__IM_Paid { get { return IM_Paid; } set { IM_Paid = value; } }
        public string Cleared__IM_Cleared { get { return IM_Cleared; } set { IM_Cleared = value; } }
        public string ManualCLeared__IM_ManualCLeared { get { return IM_ManualCLeared; } set { IM_ManualCLeared = value; } }
        public string ColumnName { get { return IM_Extra1; } set { IM_Extra1 = value; } }
        public string FormFields { get { return IM_FormField; } set { IM_FormField = value; } }
        /// <summary>
        /// The packing and delivery charges and flags are auto-properties outside the fifteen
        /// numbered charge slots. They do not feed any of the six totals.
        /// </summary>
        public string PackedBy__IM_PackedBy { get; set; }
        public double PackinCharges__IM_PackingCharges { get; set; }
        public string PackingPaidFlag__IM_PackingPaidFlag { get; set; }
        public string DeliverdBy__IM_DeliveredBy { get; set; }
        public double DeliveryCharges__IM_DeliveryCharges { get; set; }
        public string DeliveryPaidFlag__IM_DeliveryPaidFlag { get; set; }
        /// <summary>
        /// DueDate is a separate auto-property. A Date plus a PymtDays of 30 does not fill it, and
        /// it reads DateTime.MinValue until set.
        /// </summary>
        public DateTime DueDate__IM_DueDate { get; set; }
        public string BankAcountNo__IM_BankAcNo { get; set; }
        public string OriinalDuplicate__IM_OriginalDup { get; set; }
        public string CashCreditMemo__IM_CashCreditMemo { get; set; }
        public string InvoiceType__IM_InvoiceType { get; set; }
        /// <summary>
        /// MaxStringNo, DBFactor and Visible are auto-properties. Visible is a char, so its default
        /// is '\0', not a letter.
        /// </summary>
        public int MaxStringNo__IM_MaxSrNo { get; set; }
        public int DBFactor__IM_DFactor { get; set; }
        public Char Visible__IM_Visible { get; set; }
        #endregion
        #region TableName = "rpt_challan_transaction";
        /// <summary>
        /// Several line-level properties share a readable part with a header property and differ
        /// only after the double underscore: Id__IT_Id and Id__IM_Id, Cleared__IT_Cleared and
        /// Cleared__IM_Cleared, and the ref id pair. Pick by the full name.
        /// </summary>
        public long Id__IT_Id { get { return IT_Id; } set { IT_Id = value; } }
        /// <summary>
        /// GrpName has no double-underscore part, unlike the other line-level properties.
        /// </summary>
        public string GrpName { get { return IT_GrpName; } set { IT_GrpName = value; } }
       
        public int SrNo__IT_SrNo { get { return IT_SrNo; } set { IT_SrNo = value; } }
        public int ItemId__IT_ItemId { get { return IT_ItemId; } set { IT_ItemId = value; } }
        /// <summary>
        /// ItemName__IT_ItemName stores into _ItemName, which has no IT_ prefix, unlike its
        /// neighbours.
        /// </summary>
        public string ItemName__IT_ItemName { get { return this._ItemName; } set { this._ItemName = value; } }
        
        /// <summary>
        /// Cut, packing, pieces and metres are doubles, so fractional values are kept as given.
        /// </summary>
        public double Cut__IT_Cut { get { return IT_Cut; } set { IT_Cut = value; } }
        public double Packing__IT_Packing { get { return IT_Packing; } set { IT_Packing = value; } }
        public double Pcs__IT_Pcs { get { return IT_Pcs; } set { IT_Pcs = value; } }
        public double Mtrs__IT_Mtrs { get { return IT_Mtrs; } set { IT_Mtrs = value; } }
        public string RateType__IT_RateType { get { return IT_RateType; } set { IT_RateType = value; } }
        /// <summary>
        /// Stock quantity and invoice quantity are separate values. Setting one does not change the
        /// other.
        /// </summary>
        public double StockQty__IT_StockQty { get { return IT_StockQty; } set { IT_StockQty = value; } }
        public double InvQty__IT_InvQty { get { return IT_InvQty; } set { IT_InvQty = value; } }
        public double Rate__IT_Rate { get { return IT_Rate; } set { IT_Rate = value; } }
        /// <summary>
        /// The subtotal is stored, not worked out. InvQty 10 at Rate 25 leaves SubTotal at 0 until
        /// a caller assigns 250 or any other value.
        /// </summary>
        public double SubTotal__IT_SubTotal { get { return IT_SubTotal; } set { IT_SubTotal = value; } }
        public string Desc1__IT_Desc1 { get { return IT_Desc1; } set { IT_Desc1 = value; } }
        /// <summary>
        /// This property reads and writes the field IT_Decs2.
        /// </summary>
        public string Desc2__IT_Desc2 { get { return IT_Decs2; } set { IT_Decs2 = value; } }
        public string Desc3__IT_Desc3 { get { return IT_Desc3; } set { IT_Desc3 = value; } }
        public string Desc4__IT_Desc4 { get { return IT_Desc4; } set { IT_Desc4 = value; } }
        public string Remark1__IT_Remark1 { get { return IT_Remark1; } set { IT_Remark1 = value; } }
        public string Remark2__IT_Remark2 { get { return IT_Remark2; } set { IT_Remark2 = value; } }
        public string Remark3__IT_Remark3 { get { return IT_Remark3; } set { IT_Remark3 = value; } }
        public string Remark4__IT_Remark4 { get { return IT_Remark4; } set { IT_Remark4 = value; } }
        public string Extra1__IT_Extra1 { get { return IT_Extra1; } set { IT_Extra1 = value; } }
        public string Extra2__IT_Extra2 { get { return IT_Extra2; } set { IT_Extra2 = value; } }
        public string Extra3__IT_Extra3 { get { return IT_Extra3; } set { IT_Extra3 = value; } }
        public string Extra4__IT_Extra4 { get { return IT_Extra4; } set { IT_Extra4 = value; } }
        public string StockRemarks__IT_StockRemarks { get { return IT_StockRemarks; } set { IT_StockRemarks = value; } }
        /// <summary>
        /// This is a double, unlike the header ref id, which is a long. Whole-number ids above 2^53
        /// cannot all be held exactly in a double.
        /// </summary>
        public double RefId__IT_refId { get { return IT_refId; } set { IT_refId = value; } }
        public string RefType__IT_RefType { get { return IT_RefType; } set { IT_RefType = value; } }
        public string Cleared__IT_Cleared { get { return IT_Cleared; } set { IT_Cleared = value; } }
        /// <summary>
        /// The readable part here is ManualClear, while the header counterpart is ManualCLeared.
        /// Both store into fields spelled ManualCLeared.
        /// </summary>
        public string ManualClear__IT_ManualCLeared { get { return IT_ManualCLeared; } set { IT_ManualCLeared = value; } }
        #endregion
        #region ImportFromOtherSoftware
        /// <summary>
        /// Every member in this region is an auto-property. None of them reads or writes any
        /// protected field declared above, so filling these leaves the field-backed members
        /// unchanged.
        /// </summary>
        public long OrderIdM__IM_OrderId { get; set; }
        public int NetPymtDays__IM_NetPymtDays { get; set; }
        /// <summary>
        /// The header discount uses the name DiscPer and the line discount uses DisPer. The two are
        /// stored separately.
        /// </summary>
        public double DiscPer__IM_DiscPer { get; set; }
        public long ChallanIdT__IT_ChallanId { get; set; }
        public long OrderId__IT_OrderId { get; set; }
        public DateTime DeliverDate__IM_DeliverDate { get; set; }
        /// <summary>
        /// Line-level discount, vat and additional-tax percentages and amounts are separate
        /// doubles. None is derived from another or from Rate and InvQty.
        /// </summary>
        public double DisPer__IT_DisPer { get; set; }
        public double VatPer__IT_VatPer { get; set; }
        public double AddTaxPer__IT_AddTaxPer { get; set; }
        public double DisAmt__IT_DisAmt { get; set; }
        public double VatAmt__IT_VatAmt { get; set; }
        public double AddtaxAmt__IT_AddtaxAmt { get; set; }
        /// <summary>
        /// ToatalRare1 to ToatalRare3 are three independent doubles, with nothing computed between
        /// them.
        /// </summary>
        public double ToatalRare1__IT_ToatalRare1 { get; set; }
        public double ToatalRare2__IT_ToatalRare2 { get; set; }
        public double ToatalRare3__IT_ToatalRare3 { get; set; }
        public double MRP__IT_MRP { get; set; }
        public double PTS__IT_PTS { get; set; }
        public double PTR__IT_PTR { get; set; }
        public double FreeQty__IT_FreeQty { get; set; }
        /// <summary>
        /// Defaults to DateTime.MinValue like the other dates.
        /// </summary>
        public DateTime MfgDate__IT_MfgDate { get; set; }
        public int Flag__IT_Flag { get; set; }
        /// <summary>
        /// Chrg1Amt to Chrg9Amt are nine amounts held apart from the fifteen ChargesNNAmt fields.
        /// Setting Chrg1Amt__IM_Chrg1Amt to 100 leaves Charges01Amt__IM_Charges01Amt at its
        /// previous value.
        /// </summary>
        public double Chrg1Amt__IM_Chrg1Amt { get; set; }
        public double Chrg2Amt__IM_Chrg2Amt { get; set; }
        public double Chrg3Amt__IM_Chrg3Amt { get; set; }
        public double Chrg4Amt__IM_Chrg4Amt { get; set; }
        public double Chrg5Amt__IM_Chrg5Amt { get; set; }
        public double Chrg6Amt__IM_Chrg6Amt { get; set; }
        public double Chrg7Amt__IM_Chrg7Amt { get; set; }
        public double Chrg8Amt__IM_Chrg8Amt { get; set; }
        public double Chrg9Amt__IM_Chrg9Amt { get; set; }
        /// <summary>
        /// NetAmt is stored on its own and has no link to BillAmt or to any of the six totals.
        /// </summary>
        public double NetAmt__IM_NetAmt { get; set; }
        /// <summary>
        /// The commission percentages, due amount and received amount are independent. A CommDue is
        /// not worked out from CommPer and any amount here.
        /// </summary>
        public double CommPer__IM_CommPer { get; set; }
        public double AgentCommPer__IM_AgentCommPer { get; set; }
        public double CommDue__IM_CommDue { get; set; }
        public double CommRcvd__IM_CommRcvd { get; set; }
        /// <summary>
        /// CommFlag is a char, so it defaults to '\0' until set.
        /// </summary>
        public char CommFlag__IM_CommFlag { get; set; }
        /// <summary>
        /// VId and RefId at header level are longs, independent of VoucherId__IM_VoucherId, which
        /// is backed by IM_VoucherId.
        /// </summary>
        public long VId__IM_VId { get; set; }
        public long RefId__IM_RefId { get; set; }
        /// <summary>
        /// ItemId1 is separate from ItemId__IT_ItemId. Setting one leaves the other as it was.
        /// </summary>
        public int ItemId1__IT_ItemId1 { get; set; }
        public string RcvdChallan__IM_RcvdChallan { get; set; }
        /// <summary>
        /// ItemName1 and Prefix have no double-underscore part. ItemName1 is storage apart from
        /// ItemName__IT_ItemName.
        /// </summary>
        public string ItemName1 { get; set; }
        public string Prefix { get; set; }
        #endregion
    }
}
