/*
 * Represents a sales invoice. The constructor fixes the type to "I", points the base record at
 * invoice_master, and starts with two empty item lists and one blank current line, so callers can
 * add lines without checking for null. Properties with a double underscore pair a readable name
 * with an IM_ column; the ones below without it carry no column name.
 */
using System;
using System.Collections.Generic;

namespace ABM6_Invoice.Defination
{
    /// <summary>
    /// A sales invoice (type "I"), a row of invoice_master with its item lines, one current line
    /// and the invoice columns that the purchase and jobwork headers do not share.
    /// </summary>
    public class Invoice : BaseInvoice
    {
        public Invoice()
        {
            IM_Type = "I";
            // SaveFromAccessToSql_InvoiceMaster_GST loops over InvoiceItemDetail.Count, so this
            // list must stay non-null. An invoice whose list is empty saves only its master row,
            // with no item lines.
            InvoiceItemDetail = new List<InvoiceTransaction>();
            InvoiceItemDetail1 = new List<InvoiceTransaction>();
            ItemTransaction = new InvoiceTransaction();
            base.TableName = "invoice_master";
        }

        public List<InvoiceTransaction> InvoiceItemDetail { get; set; }
        public List<InvoiceTransaction> InvoiceItemDetail1 { get; set; }
        public InvoiceTransaction ItemTransaction { get; set; }

        public double ASCommPer__IM_ASCommPer { get; set; }
        public double Chrg11Amt__IM_Chrg11Amt { get; set; }
        public double Chrg12Amt__IM_Chrg12Amt { get; set; }
        public string CtPerson1__IM_CtPerson1 { get; set; }
        public double DiscPer1__IM_DiscPer1 { get; set; }
        public double GDiscAmt1__IM_GDiscAmt1 { get; set; }
        /// <summary>
        /// EInvoiceAckDate is a non-nullable DateTime, so an invoice never acknowledged keeps
        /// DateTime.MinValue, not null.
        /// </summary>
        public DateTime EInvoiceAckDate__IM_EInvoiceAckDate { get; set; }
        public string EInvoiceAckNo__IM_EInvoiceAckNo { get; set; }
        public string EInvoiceIRN__IM_EInvoiceIRN { get; set; }
        public string EInvoiceRemarks__IM_EInvoiceRemarks { get; set; }
        public string EInvoiceSigned__IM_EInvoiceSigned { get; set; }
        public string RateTypeFlag__IM_RateTypeFlag { get; set; }
        public string RClear__IM_RClear { get; set; }
        public double SSComm__IM_SSComm { get; set; }


        /// <summary>
        /// These extra values have no IM_ column suffix, unlike the paired properties above.
        /// </summary>
        public double AgentMasterCommPer { get; set; }
        public double CommMasterPer { get; set; }
        public double CommPayable { get; set; }
        public string Email { get; set; }
        public string GenerateComm { get; set; }
        public double GSTEditAmt { get; set; }
        public string HasteCity { get; set; }
        public string HasteTinNo { get; set; }
        public double InvGST { get; set; }
        public double PendingQty { get; set; }
        public string PrintType { get; set; }
        public string SalesMan { get; set; }
        public string SrFlag { get; set; }
        public double SRGST { get; set; }
        public string SubAgentName { get; set; }
        public string SubSalesMan { get; set; }
        public string SuppCity { get; set; }
    }
}
