/*
 * Adds the remaining header columns, the names filled from joins and the two lists of item lines
 * to the challan. Nothing here computes or checks a value, so each property keeps whatever was
 * last assigned. Save_LR in ChallanDL overwrites the amount in words and ties every line in both
 * lists to the header id before it saves them.
 */
using System;
using System.Collections.Generic;

namespace ABM6_Challan
{
    /// <summary>
    /// The rest of the challan header (Defination/Challan.baseChallan.cs holds the first part): the columns
    /// and joined names that ChallanDL, PChallanDL and the challan forms read and write besides
    /// those. As there, a property named Something__IM_Column is the master-table column IM_Column,
    /// which AmiDataDL.Save writes; the others are filled from joins or sums, or hold the lines.
    /// Values are stored as given.
    /// </summary>
    public partial class baseChallan
    {
        /// <summary>
        /// Save_LR inserts every entry as a new row carrying Id__IM_Id. On Edit it first deletes
        /// the challan's old rows from challan_transaction and challan_transaction1, so this list
        /// must hold every line to keep, not only the changed ones. It must not be null when saved,
        /// because Save_LR reads Count and a null list sends it to the error path, which returns 0.
        /// </summary>
        public List<ChallanTransaction> ItemDetail { get; set; }
        /// <summary>
        /// Save_LR handles these lines the same way as ItemDetail and saves them after all
        /// ItemDetail lines. An empty list saves no rows, and on Edit it also leaves none for this
        /// challan.
        /// </summary>
        public List<ChallanTransaction1> ItemDetail1 { get; set; }

        /// <summary>
        /// Held as text, and the list query compares IM_Year with the company's current year as a
        /// quoted string.
        /// </summary>
        public string Year__IM_Year { get; set; }
        public long OrderId__IM_OrderId { get; set; }
        public DateTime OrderDate__IM_OrderDate { get; set; }
        /// <summary>
        /// Save_LR recomputes this from BillAmt__IM_BillAmt on both New and Edit, so any value set
        /// before saving is replaced.
        /// </summary>
        public string AmtInWords__IM_AmtInWords { get; set; }
        public int SuppId__IM_SuppId { get; set; }
        public int Customer2Id__IM_Cust2Id { get; set; }
        /// <summary>
        /// The list filter adds a condition on IM_SubSalesManId only when the filter's
        /// SubSalesManId is not 0.
        /// </summary>
        public int SubSalesManId__IM_SubSalesManId { get; set; }
        public int RateListId__IM_RateListId { get; set; }
        public DateTime CustRefDate__IM_CustRefDate { get; set; }
        public string AONo__IM_AONo { get; set; }
        public DateTime AODate__IM_AODate { get; set; }
        /// <summary>
        /// The list filter matches IM_Category exactly, not as a pattern.
        /// </summary>
        public string Category__IM_Category { get; set; }
        public string SubCategory__IM_SubCategory { get; set; }
        public DateTime DeliverDate__IM_DeliverDate { get; set; }
        public string DeliveryPaidFlag__IM_DeliveryPaidFlag { get; set; }
        public double DeliveryCharges__IM_DeliveryCharges { get; set; }
        public string DeliverdBy__IM_DeliverdBy { get; set; }
        public string PackedBy__IM_PackedBy { get; set; }
        public double PackinCharges__IM_PackingCharges { get; set; }
        public string PackingPaidFlag__IM_PackingPaidFlag { get; set; }
        public double DiscPer__IM_DiscPer { get; set; }
        public string EwayBillNo__IM_EwayBillNo { get; set; }
        public string GSTNo__IM_GSTNo { get; set; }
        public string ManualCLeared__IM_ManualCLeared { get; set; }
        public double Pcs__IM_Pcs { get; set; }
        public double Mtrs__IM_Mtrs { get; set; }
        public int NetPymtDays__IM_NetPymtDays { get; set; }
        public string StrInvNo__IM_StrInvNo { get; set; }
        public DateTime Time__IM_Time { get; set; }
        public DateTime ModifiedDate__IM_ModifiedDate { get; set; }
        public string vehicleType__IM_vehicleType { get; set; }
        public string vehicleNo__IM_vehicleNo { get; set; }
        public double Distance__IM_Distance { get; set; }
        public string TransMode__IM_TransMode { get; set; }
        public bool IsExportIGST__IM_IsExportIGST { get; set; }
        /// <summary>
        /// The _040221 list query subtracts IM_CommAmt from PendingAmt to get FPending. A pending
        /// amount of 300 with a commission of 50 gives 250.
        /// </summary>
        public double CommAmt__IM_CommAmt { get; set; }
        public double CommRcvd__IM_CommRcvd { get; set; }
        public double SComm__IM_SComm { get; set; }
        public double RefAmt__IM_RefAmt { get; set; }
        public string ReverseCharge__IM_ReverseCharge { get; set; }
        public string RndFlag__IM_RndFlag { get; set; }
        public long RndOffAccId__IM_RndOffAccId { get; set; }
        /// <summary>
        /// The _040221 list query reads IM_NetAMT as RcvdAmount, counting a missing value as 0, and
        /// subtracts it from the bill amount to get PendingAmt.
        /// </summary>
        public double NetAmt__IM_NetAmt { get; set; }
        public double AddAmt__IM_AddAmt { get; set; }
        public double LessAmt__IM_LessAmt { get; set; }
        public double CessAmt__IM_CessAmt { get; set; }
        public double GTotalAmt01__IM_GTotalAmt01 { get; set; }
        public double GDiscAmt__IM_GDiscAmt { get; set; }
        public double GTaxable__IM_GTaxable { get; set; }
        public double GCGST__IM_GCGST { get; set; }
        public double GSGST__IM_GSGST { get; set; }
        public double GIGST__IM_GIGST { get; set; }
        public double GST__IM_GST { get; set; }
        public double GNetAmt__IM_GNetAmt { get; set; }
        /// <summary>
        /// The _040221 list query returns IM_Chrg1Amt as BankCashAmt, with a missing value read as
        /// 0.
        /// </summary>
        public double Chrg1Amt__IM_Chrg1Amt { get; set; }
        /// <summary>
        /// The same list query returns IM_Chrg2Amt under two names, GRAmt and DiscAmt, so both
        /// table columns hold the same figure.
        /// </summary>
        public double Chrg2Amt__IM_Chrg2Amt { get; set; }
        /// <summary>
        /// Returned by that query as RDAmt, with a missing value read as 0.
        /// </summary>
        public double Chrg3Amt__IM_Chrg3Amt { get; set; }
        public double Chrg4Amt__IM_Chrg4Amt { get; set; }
        public double Chrg5Amt__IM_Chrg5Amt { get; set; }
        public double Chrg6Amt__IM_Chrg6Amt { get; set; }
        public double Chrg7Amt__IM_Chrg7Amt { get; set; }
        public double Chrg8Amt__IM_Chrg8Amt { get; set; }
        public double Chrg9Amt__IM_Chrg9Amt { get; set; }
        public double Chrg10Amt__IM_Chrg10Amt { get; set; }
        public double Chrg11Amt__IM_Chrg11Amt { get; set; }
        public double Chrg12Amt__IM_Chrg12Amt { get; set; }
        public long Charges01AccId__IM_Charges01AccId { get; set; }
        public long Charges02AccId__IM_Charges02AccId { get; set; }
        public long Charges03AccId__IM_Charges03AccId { get; set; }
        public long Charges04AccId__IM_Charges04AccId { get; set; }
        public long Charges05AccId__IM_Charges05AccId { get; set; }
        public long Charges06AccId__IM_Charges06AccId { get; set; }
        public long Charges07AccId__IM_Charges07AccId { get; set; }
        public long Charges08AccId__IM_Charges08AccId { get; set; }
        public long Charges09AccId__IM_Charges09AccId { get; set; }
        public long Charges10AccId__IM_Charges10AccId { get; set; }
        public long Charges11AccId__IM_Charges11AccId { get; set; }
        public long Charges12AccId__IM_Charges12AccId { get; set; }
        public long Charges13AccId__IM_Charges13AccId { get; set; }
        public long Charges14AccId__IM_Charges14AccId { get; set; }
        public long Charges15AccId__IM_Charges15AccId { get; set; }
        public long Tax01AccId__IM_Tax01AccId { get; set; }
        public long Tax02AccId__IM_Tax02AccId { get; set; }
        public long Tax03AccId__IM_Tax03AccId { get; set; }
        public long Tax04AccId__IM_Tax04AccId { get; set; }
        public long Tax05AccId__IM_Tax05AccId { get; set; }
        public long Tax06AccId__IM_Tax06AccId { get; set; }
        public long Tax07AccId__IM_Tax07AccId { get; set; }
        public long Tax08AccId__IM_Tax08AccId { get; set; }
        public long Tax09AccId__IM_Tax09AccId { get; set; }
        public long Tax10AccId__IM_Tax10AccId { get; set; }

        public string PartyNameCustomer { get; set; }
        public string PartyNameSupplier { get; set; }
        public string SupplierName { get; set; }
        public string Customer2Name { get; set; }
        /// <summary>
        /// This int is a separate value from the string ManualCLeared__IM_ManualCLeared, and
        /// setting one does not change the other.
        /// </summary>
        public int Manualcleared { get; set; }
        public double TotalQty { get; set; }
        /// <summary>
        /// This is separate from Mtrs__IM_Mtrs. The two can hold different values unless the code
        /// that fills them copies one into the other.
        /// </summary>
        public double Mtrs { get; set; }
        public double TotalQuntityBill { get; set; }
    }
}
