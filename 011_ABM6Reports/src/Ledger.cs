/*
 * Holds one customer's ledger figures as a mutable record, where each public property reads and
 * writes its private field with no checks or calculation.
 */
namespace ABM6_Reports
{
    public class Ledger
    {
        long id;
        string custName;
        long custid;
        /// <summary>
        /// Amounts are doubles, and nothing here keeps the closing amount consistent with the
        /// opening, sales, receipt and JV amounts.
        /// </summary>
        double opAmount;
        double closingAmount;
        double salesAmount;
        double receiptAmount;
        double jvAmount;
        /// <summary>
        /// The commission amount is stored on its own and is not derived from the percentage.
        /// </summary>
        double agentCommPer;
        double agentCommAmt;
        /// <summary>
        /// Sign strings are kept apart from the amounts, so nothing here stops a sign from
        /// disagreeing with its amount.
        /// </summary>
        string opSing;
        string closingSign;
        public long Id { get => id; set => id = value; }
        public string CustName { get => custName; set => custName = value; }
        public long Custid { get => custid; set => custid = value; }
        public double OpAmount { get => opAmount; set => opAmount = value; }
        public double ClosingAmount { get => closingAmount; set => closingAmount = value; }
        public double SalesAmount { get => salesAmount; set => salesAmount = value; }
        public double ReceiptAmount { get => receiptAmount; set => receiptAmount = value; }
        public double JVAmount { get => jvAmount; set => jvAmount = value; }
        public double AgentCommPer { get => agentCommPer; set => agentCommPer = value; }
        public double AgentCommAmt { get => agentCommAmt; set => agentCommAmt = value; }
        public string OPSing { get => opSing; set => opSing = value; }
        public string ClosingSign { get => closingSign; set => closingSign = value; }
    }
}
