using System;

namespace ABM6_Voucher.Defination
{
    /// <summary>
    /// The choices of a list or report screen (dates, accounts, numbers, flags) handed to a data
    /// layer read. A value left at 0, null or "" is not filtered on.
    /// </summary>
    public class Filter
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string DateType { get; set; }
        public string Type { get; set; }
        public string Flag { get; set; }
        public string Prefix { get; set; }
        public string strStartNum { get; set; }
        public string strEndNum { get; set; }
        public long UserId { get; set; }
        public long EditId { get; set; }
        public long OrderId { get; set; }
        public long TransportId { get; set; }
        public long BankCashId { get; set; }
        public string ChequeNo { get; set; }
        public long CustId { get; set; }
        public string CustIds { get; set; }
        public long Cust2Id { get; set; }
        public string Cust2Ids { get; set; }
        public long HasteId { get; set; }
        public string DeliveryAt { get; set; }
        public bool blnOnAcc { get; set; }
        public string OrderByFlag { get; set; }
        public string InvType { get; set; }
        public long ItemId { get; set; }
        public long ItemGroup { get; set; }
        public string Godown { get; set; }
        public string Size { get; set; }
        public string ColorIdS { get; set; }
        public char Cleared { get; set; }
        public string ReturnFlag { get; set; }
    }
}
