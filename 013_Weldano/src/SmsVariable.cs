using System;

namespace Weldano
{
    /// <summary>
    /// Values of one invoice, order or receipt that sms.Create_Message_Invoice,
    /// Create_Message_Invoice_Whatsapp and Create_Message_Receipt put in place of the @ words of
    /// a message. Text values start empty, so a value nobody set prints as nothing.
    /// </summary>
    public class SmsVariable
    {
        public int InvNo;
        public string InvoiceNo = "";
        public string Prefix = "";
        public DateTime InvDate;
        public double Amount;
        public string CustName = "";
        public string CustRefNo = "";
        public string SuppName = "";
        public string AgentName = "";
        public string TransportName = "";
        public string LrNo = "";
        public DateTime LrDate;
        public string AgainNo = "";
        public string DocNo = "";
        public string ChqNo = "";
        public DateTime ChqDate;
        public string OrderNo = "";
        public DateTime OrderDate;
        public double OrderAmount;
        public double Qty;
    }
}
