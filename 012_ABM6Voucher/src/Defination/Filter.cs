/*
 * Holds, as plain auto-properties with no logic, every value one read may need. The first group
 * carries screen choices such as a date range, a number range, account ids and flags. The second
 * group carries one bill's invoice, party, transport and tax figures. A caller creates one
 * instance, sets only the fields its read uses, and leaves the rest at their type defaults.
 */
using System;

namespace ABM6_Voucher.Defination
{
    /// <summary>
    /// The choices of a list or report screen (dates, accounts, numbers, flags) handed to a data
    /// layer read. A value left at 0, null or "" is not filtered on.
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// FromDate and ToDate are DateTime, a value type, so when left unset they hold
        /// DateTime.MinValue rather than null. Nothing here checks that FromDate is not after
        /// ToDate.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string DateType { get; set; }
        public string Type { get; set; }
        public string Flag { get; set; }
        public string Prefix { get; set; }
        /// <summary>
        /// The start and end numbers are kept as strings, so any text can be set, including an
        /// empty string. Nothing here parses them or compares the two.
        /// </summary>
        public string strStartNum { get; set; }
        public string strEndNum { get; set; }
        public long UserId { get; set; }
        public long EditId { get; set; }
        public long OrderId { get; set; }
        public long TransportId { get; set; }
        public long BankCashId { get; set; }
        public string ChequeNo { get; set; }
        /// <summary>
        /// CustId holds a single id as a long and CustIds holds ids as text. Cust2Id and Cust2Ids
        /// repeat the same pair, and nothing here keeps the two forms of either pair in step.
        /// </summary>
        public long CustId { get; set; }
        public string CustIds { get; set; }
        public long Cust2Id { get; set; }
        public string Cust2Ids { get; set; }
        public long HasteId { get; set; }
        public string DeliveryAt { get; set; }
        /// <summary>
        /// As a bool, blnOnAcc has no unset state, so its default false cannot be told apart from a
        /// false that was set on purpose.
        /// </summary>
        public bool blnOnAcc { get; set; }
        public string OrderByFlag { get; set; }
        public string InvType { get; set; }
        public long ItemId { get; set; }
        public long ItemGroup { get; set; }
        public string Godown { get; set; }
        public string Size { get; set; }
        public string ColorIdS { get; set; }
        /// <summary>
        /// Cleared is a char, so its default is the null character '\0' rather than an empty
        /// string.
        /// </summary>
        public char Cleared { get; set; }
        public string ReturnFlag { get; set; }

        // The invoice, parties, transport and taxes of one bill (or bill line), as the
        // e-invoice and e-way bill reads fill them and build their JSON from them.
        public string InvoiceNo { get; set; }
        /// <summary>
        /// InvNo is an int beside the string InvoiceNo. The two are independent fields, and either
        /// may be set without the other.
        /// </summary>
        public int InvNo { get; set; }
        public string AgainstInvoiceNo { get; set; }
        public string TransactionType { get; set; }
        public string ReverseCharge { get; set; }
        public string PaidType { get; set; }
        public bool IsService { get; set; }
        public string EWayBillNo { get; set; }
        /// <summary>
        /// EWayBillDate defaults to DateTime.MinValue when no e-way bill date is set.
        /// </summary>
        public DateTime EWayBillDate { get; set; }
        public string CustomerName { get; set; }
        public string CustGstNo { get; set; }
        public string CustAdd1 { get; set; }
        public string CustAdd2 { get; set; }
        public string CustCity { get; set; }
        public string CustPincode { get; set; }
        public string CustStateCode { get; set; }
        public string CustEmail { get; set; }
        public string CustMobileNo { get; set; }
        public int Distance { get; set; }
        public string HasteName { get; set; }
        public string HasteGstNo { get; set; }
        public string HasteAdd1 { get; set; }
        public string HasteAdd2 { get; set; }
        public string HasteCity { get; set; }
        public string HastePincode { get; set; }
        public string HasteStateCode { get; set; }
        public int HasteDistance { get; set; }
        public string TransportName { get; set; }
        public string TransportGSTNo { get; set; }
        /// <summary>
        /// The amounts and tax values are doubles, so sums of them can carry binary rounding error.
        /// No rounding is applied here.
        /// </summary>
        public double BillAmt { get; set; }
        public double GNetAmt { get; set; }
        public double RndAmt { get; set; }
        public double TaxableValue { get; set; }
        public double CGSTValue { get; set; }
        public double SGSTValue { get; set; }
        public double IGSTValue { get; set; }
        public double CessValue { get; set; }
        public double TCSValue { get; set; }
        public double Freightcharges { get; set; }
        public int No1 { get; set; }
        public int srno { get; set; }
        public string ItemName { get; set; }
        public string ItemsDesc { get; set; }
        public string HsnName { get; set; }
        public string UnitName { get; set; }
        public double Qty { get; set; }
        public double Rate { get; set; }
        public double ItemDiscount { get; set; }
        public double ItemValue { get; set; }
        public double GSTRate { get; set; }
        /// <summary>
        /// CGSTRate, SGSTRate and IGSTRate are set independently of GSTRate, and nothing here
        /// derives one rate from another.
        /// </summary>
        public double CGSTRate { get; set; }
        public double SGSTRate { get; set; }
        public double IGSTRate { get; set; }
        public double CessRate { get; set; }
        public double TaxableTraValue { get; set; }
        public double CGSTTraValue { get; set; }
        public double SGSTTraValue { get; set; }
        public double IGSTTraValue { get; set; }
        public double CessTraValue { get; set; }
        public double TotalTraValue { get; set; }
    }
}
