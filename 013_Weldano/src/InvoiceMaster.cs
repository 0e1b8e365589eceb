/*
 * Plain data holder with auto-properties and no logic, so each value is whatever the code filling
 * the row sets; numbers left untouched read 0 and text left untouched reads null.
 */
using System;

namespace Weldano
{
    //<summary>
    //one row of the GST sales invoice list (ReadAll_InvoiceList_GST): the lists name its
    //columns through these members
    //</summary>
    public class InvoiceMaster
    {
        public long IM_Id { get; set; }
        public string IM_StrInvNo { get; set; }
        /// <summary>
        /// Not nullable: a row given no date holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime InvoiceDate { get; set; }
        public string IM_CashCredit { get; set; }
        public long AgentCommId { get; set; }
        public string IM_EInvoiceIRN { get; set; }
        public string IM_EInvoiceAckNo { get; set; }
        /// <summary>
        /// Pcs and IM_PCS are two separate members; setting one leaves the other unchanged, and a
        /// column bound to either name reads only that one.
        /// </summary>
        public decimal Pcs { get; set; }
        public decimal IM_PCS { get; set; }
        public decimal IM_MTRS { get; set; }
        public decimal IM_GTotalAmt01 { get; set; }
        public decimal IM_GDiscAmt { get; set; }
        public decimal IM_GTaxable { get; set; }
        public decimal IM_GCGST { get; set; }
        public decimal IM_GSGST { get; set; }
        public decimal IM_GIGST { get; set; }
        public decimal IM_GST { get; set; }
        public decimal TcsAmt { get; set; }
        public decimal IM_BillAmt { get; set; }
        public decimal RcvdAmount { get; set; }
        public decimal BankCashAmt { get; set; }
        public decimal DiscAmt { get; set; }
        public decimal RDAmt { get; set; }
        public decimal GRAmt { get; set; }
        public decimal SRAmt { get; set; }
        public decimal PendingAmt { get; set; }
    }
}
