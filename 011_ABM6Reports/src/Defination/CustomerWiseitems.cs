/*
 * Carries one customer-wise item row as plain data: the customer and its main customer, item,
 * batch, bill and LR numbers, date, quantity and metres, rate and PTR, total, case number, sales,
 * haste and agent links, remarks and unit. Each property reads or writes its own backing field
 * directly, with no checks, conversions or derived values, so whatever fills an instance decides
 * every value.
 */
using System;

namespace ABM6_Reports.Defination
{

    
        public class CustomerWiseitems
        {
          
        /// <summary>
        /// Unset fields keep their defaults: zero for numbers, null for strings and
        /// DateTime.MinValue for the date, so a zero id cannot be told apart from a missing one
        /// here.
        /// </summary>
        long _No;
        long _Id;
        long _CustomerId;
        long _CustomerMainId;
        string _CustName;
        string _CustNameMain;
        long _ItemId;
        string _ItemName;
        long _BatchId;
        string _BatchName;
        string _BillNo;
        string _LRNo;
        DateTime _Date;
        double _QTY;
        double _Mtrs;
        string _QtySign;
        string _RateType;
        double _Rate;
        double _PTR;
        /// <summary>
        /// Total is stored as given; nothing here ties it to QTY, Mtrs, Rate or PTR, so changing
        /// those leaves Total as it was.
        /// </summary>
        double _Total;
        string _CaseNo;
        long _SalesId;
        long _HasteId;
        long _AgentId;
        string __Agent;
        string _Haste;
        string _Remarks;
        long _UnitId;

        public long No { get => _No; set => _No = value; }
        public long Id { get => _Id; set => _Id = value; }
        public long CustomerId { get => _CustomerId; set => _CustomerId = value; }
        public long CustomerMainId { get => _CustomerMainId; set => _CustomerMainId = value; }
        public string CustName { get => _CustName; set => _CustName = value; }
        public string CustNameMain { get => _CustNameMain; set => _CustNameMain = value; }
        public long ItemId { get => _ItemId; set => _ItemId = value; }
        public string ItemName { get => _ItemName; set => _ItemName = value; }
        public long BatchId { get => _BatchId; set => _BatchId = value; }
        public string BatchName { get => _BatchName; set => _BatchName = value; }
        public string BillNo { get => _BillNo; set => _BillNo = value; }
        public string LRNo { get => _LRNo; set => _LRNo = value; }
        public DateTime Date { get => _Date; set => _Date = value; }
        public double QTY { get => _QTY; set => _QTY = value; }
        public double Mtrs { get => _Mtrs; set => _Mtrs = value; }
        public string QtySign { get => _QtySign; set => _QtySign = value; }
        public string RateType { get => _RateType; set => _RateType = value; }
        public double Rate { get => _Rate; set => _Rate = value; }
        public double PTR { get => _PTR; set => _PTR = value; }
        public double Total { get => _Total; set => _Total = value; }
        public string CaseNo { get => _CaseNo; set => _CaseNo = value; }
        public long SalesId { get => _SalesId; set => _SalesId = value; }
        public long HasteId { get => _HasteId; set => _HasteId = value; }
        public long AgentId { get => _AgentId; set => _AgentId = value; }
        /// <summary>
        /// Agent is backed by the double-underscore field __Agent, not by a field named _Agent.
        /// </summary>
        public string Agent { get => __Agent; set => __Agent = value; }
        public string Haste { get => _Haste; set => _Haste = value; }
        public string Remarks { get => _Remarks; set => _Remarks = value; }
        public long UnitId { get => _UnitId; set => _UnitId = value; }
    }
}
