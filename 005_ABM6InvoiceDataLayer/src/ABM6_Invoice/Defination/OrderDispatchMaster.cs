/*
 * Holds one order dispatch header in memory: numbering, dates, tax and account ids, quantity and
 * amount totals, remarks, and a list of OrderDispatchTransaction line items. The constructor sets
 * the inherited TableName to "orderdispatch_master" and starts an empty item list. Every other
 * member is a plain get/set pair with no checks, so nothing here validates or derives a value.
 */
using LorraTor;
using System;
using System.Collections.Generic;

namespace ABM6_Invoice.Defination
{
    public class OrderDispatchMaster : AmiData
    {
        /// <summary>
        /// Backing list for InvoiceItemDetail, holding the line items that belong to this header;
        /// it is the only field that is not a single scalar value.
        /// </summary>
        List<OrderDispatchTransaction> IP;
        long id;
        int macid;
        int recid;
        int userid;
        string year;
        string type;
        string prefix;
        string suffix;
        /// <summary>
        /// Numeric invoice number kept next to the two string forms below. Nothing here keeps the
        /// three in step, so whoever sets one must set the others.
        /// </summary>
        int invno;
        string invoiceno;
        string strinvno;
        string custrefno;
        DateTime entrydate;
        DateTime moddate;
        /// <summary>
        /// Date and time are held in separate DateTime fields, and each can carry a full date and
        /// time of day; nothing here combines or trims them.
        /// </summary>
        DateTime date;
        DateTime time;
        string cashcredit;
        int taxtypeid;
        int invoicetypeid;
        int salesaccid;
        /// <summary>
        /// Quantities and the bill amount are doubles, so totals summed from line items can carry
        /// binary rounding; for example, 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        double orderqty;
        double invqty;
        double billamt;
        string amtinwords;       
        string remarks1;
        string remarks2;
        string remarks3;

        /// <summary>
        /// The setter stores the caller's list reference as it is, not a copy. Later changes the
        /// caller makes to that list show up here, and assigning null makes the getter return null.
        /// </summary>
        public List<OrderDispatchTransaction> InvoiceItemDetail
        {
            get { return IP; }
            set { IP = value; }
        }

        /// <summary>
        /// Starting with an empty list lets callers Add items straight after construction without a
        /// null check. TableName is inherited from AmiData and set to the same value for every new
        /// instance.
        /// </summary>
        public OrderDispatchMaster()
        {
            TableName = "orderdispatch_master";
            InvoiceItemDetail = new List<OrderDispatchTransaction>();
        }

        public long Id__IM_Id
        {
            get { return id; }
            set { id = value; }
        }

        public int MacId__IM_MacId
        {
            get { return macid; }
            set { macid = value; }
        }

        public int RecId__IM_RecId
        {
            get { return recid; }
            set { recid = value; }
        }

        public int UserId__IM_UserId
        {
            get { return userid; }
            set { userid = value; }
        }

        public string Year__IM_Year
        {
            get { return year; }
            set { year = value; }
        }

        public string Type__IM_Type
        {
            get { return type; }
            set { type = value; }
        }
        public string Prefix__IM_Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }
        public string Suffix__IM_Suffix
        {
            get { return suffix; }
            set { suffix = value; }
        }
        public int InvNo__IM_InvNo
        {
            get { return invno; }
            set { invno = value; }
        }    
        public string InvoiceNo__IM_InvoiceNo
        {
            get { return invoiceno; }
            set { invoiceno = value; }
        }

        public string StrInvNo__IM_StrInvNo
        {
            get { return strinvno; }
            set { strinvno = value; }
        }

        public string CustRefNo__IM_CustRefNo
        {
            get { return custrefno; }
            set { custrefno = value; }
        }

        public DateTime EntryDate__IM_EntryDate
        {
            get { return entrydate; }
            set { entrydate = value; }
        }

        public DateTime ModifiedDate__IM_ModifiedDate
        {
            get { return moddate; }
            set { moddate = value; }
        }


        public DateTime Date__IM_Date
        {
            get { return date; }
            set { date = value; }
        }

        public DateTime Time__IM_Time
        {
            get { return time; }
            set { time = value; }
        }

        public string CashCredit__IM_CashCredit
        {
            get { return cashcredit; }
            set { cashcredit = value; }
        }

        public int TaxTypeId__IM_TaxTypeId
        {
            get { return taxtypeid; }
            set { taxtypeid = value; }
        }
        public int InvoiceTypeId__IM_InvoiceTypeId
        {
            get { return invoicetypeid; }
            set { invoicetypeid = value; }
        }
        public int SalesAccId__IM_SalesAccId
        {
            get { return salesaccid; }
            set { salesaccid = value; }
        }
        public double OrderQty__IM_OrderQty
        {
            get { return orderqty; }
            set { orderqty = value; }
        }
        public double InvQty__IM_InvQty
        {
            get { return invqty; }
            set { invqty = value; }
        }
        public double BillAmt__IM_BillAmt
        {
            get { return billamt; }
            set { billamt = value; }
        }
        public string AmtInWords__IM_AmtInWords
        {
            get { return amtinwords; }
            set { amtinwords = value; }
        }

        public string Remarks1__IM_Remarks1
        {
            get { return remarks1; }
            set { remarks1 = value; }
        }
        public string Remarks2__IM_Remarks2
        {
            get { return remarks2; }
            set { remarks2 = value; }
        }
        public string Remarks3__IM_Remarks3
        {
            get { return remarks3; }
            set { remarks3 = value; }
        }
    }
}
