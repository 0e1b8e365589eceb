/*
 * Loads one invoice by id into a Defination.Invoice for VAT use. A single query joins the
 * invoice_master row to its customer, agent, haste, sales and tax account names, the customer's
 * city, and the tax and invoice type names. The same query adds a per-invoice piece total and the
 * summed payments of the given reference type. The reader's row is copied field by field into the
 * object, the received and pending amounts are derived, and the reader is closed before
 * Read_Transaction_Data_Invoice_Vat fills the same object by ref. On any exception the error is
 * shown in a message box, written to the log, and null is returned.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public  partial class InvoiceDL
    {
        #region   Read_Invoice
        /// <summary>
        /// Returns the invoice with id Id, with ReceivedAmount, ReceivedDate, ReceivedClear and
        /// PendingAmount drawn from reference rows whose R_RefType equals RefType. A caller can
        /// tell a failure (null) from an invoice the joins did not find: in that case it gets a
        /// non-null object that the read loop never filled.
        /// </summary>
        public Defination.Invoice Read_Invoice_ForVat(long Id, string RefType)
        {
            // Declared outside the try so the catch block can close a reader left open by a
            // failure partway through the read.
            MySqlDataReader RdInv = null;
            try
            {


                // The connection is kept in the instance field cn, where other members of the
                // class can reach it; this method does not close it.
                this.cn = this.objCmp.ConnectForReader(0);
                // Created before the query so that an unmatched id still yields an object rather
                // than null.
                Defination.Invoice obj = new Defination.Invoice();
                string sSql = "";
                // The outer select wraps the invoice query as derived table A so the payment
                // totals can be left joined onto it further down.
                sSql = " select * from ( ";
                sSql += "select  IM.*,Tb.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City, ";
                sSql += " TT.z_taxtype TaxType,IT.Z_InvType InvType , AM1.AM_AccName SalesAccName, AM3.AM_AccName Tax1AccName, AM4.AM_AccName Tax2AccName ";
                // These are comma joins with their conditions in the where clause, so they act as
                // inner joins. The invoice row appears only if every referenced account exists,
                // along with the customer's account_detail row, the tax type, the invoice type and
                // at least one invoice_transaction row.
                sSql += "  from invoice_master IM , account_master C, account_master A, account_master H ,  account_detail AD ,";
                sSql += " z_taxtype TT,z_invoicetype IT, account_master AM1 , account_master AM3, account_master AM4, ";
                // Sums IT_Pcs per invoice over the whole invoice_transaction table; the IM_Id =
                // Tb.IT_Id condition then keeps only this invoice's total, which is exposed as
                // Pcs.
                sSql += " (select sum(IT_Pcs) Pcs ,It_Id from invoice_transaction group by IT_Id ) Tb ";
                // The customer id is matched twice, to account_master for CustName and to
                // account_detail for City; each of the agent, haste, tax and sales account ids
                // must also match an account_master row.
                sSql += " where  IM.IM_CustId = C.AM_AccId and "
                     + "  IM.IM_CustId = AD.AD_AccId and "
                     + "  IM.IM_AgentId = A.AM_AccId and"
                     + "  IM.IM_HasteId = H.AM_AccId and "
                     + "  IM.IM_Tax1AccId = AM3.AM_AccId and "
                     + "  IM.IM_Tax2AccId = AM4.AM_AccId   "
                     + " and "
                     + "  IM.IM_SalesAccId = AM1.AM_AccId and "
                     + "  IM.IM_TaxTypeId=TT.Z_Id and "
                     + "  IM.IM_InvoiceTypeId=IT.Z_Id and IM.IM_Id = Tb.IT_Id  ";
                // The id is formatted into the SQL text as a number, while RefType is bound as the
                // @RefType parameter.
                sSql += "  and "
                + "  IM.IM_Id=" + Id;

                // The received amounts are summed in a derived table filtered to this invoice and
                // reference type, then left joined, so an invoice with no payments still returns
                // its row with a null RcvdAmt. The sum is grouped by R_RefId, so with no matching
                // payments that derived table has no row and no received amount is attached.
                // R_date is the latest payment date.
                sSql += " ) A left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId=" + Id + " group by R_RefId ) B on B.R_RefId = A.IM_Id; ";
                var cmd = new MySqlCommand(sSql, this.cn);
                cmd.Parameters.AddWithValue("@RefType", RefType);

                RdInv = cmd.ExecuteReader();

                // This is a loop rather than a single Read. If the joins ever return more than one
                // row, for instance when the customer has several account_detail rows, each row
                // overwrites the fields and the last one wins.
                while (RdInv.Read())
                {
                    // Each unguarded field is read as text and then converted. A NULL column reads
                    // as DBNull, whose text is empty, so Convert.ToInt32 or ToInt64 throws
                    // FormatException and the whole read ends in the catch block with null.
                    obj.Id__IM_Id = Convert.ToInt64(RdInv["IM_Id"].ToString());
                    obj.MacId__IM_MacId = Convert.ToInt32(RdInv["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(RdInv["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(RdInv["IM_UserId"].ToString());
                    obj.Type__IM_Type = RdInv["IM_Type"].ToString();
                    // A guarded pair sets the id and its joined name together, and only when the
                    // id column is non-empty; otherwise both keep the values a new Invoice holds.
                    // The null test does not catch NULL columns, because they arrive as DBNull, so
                    // the empty-string test does the work.
                    if (!(RdInv["IM_TaxTypeId"] == null || RdInv["IM_TaxTypeId"].ToString() == ""))
                    {
                        obj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(RdInv["IM_TaxTypeId"].ToString());
                        obj.TaxTypeName = RdInv["TaxType"].ToString();
                    }

                    if (!(RdInv["IM_InvoiceTypeId"] == null || RdInv["IM_InvoiceTypeId"].ToString() == ""))
                    {
                        obj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(RdInv["IM_InvoiceTypeId"].ToString());
                        obj.InvoiceTypeName = RdInv["InvType"].ToString();
                    }
                    obj.Prefix__IM_Prefix = RdInv["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = RdInv["IM_Suffix"].ToString();
                    obj.InvNo__IM_InvNo = Convert.ToInt32(RdInv["IM_InvNo"].ToString());
                    // Dates are round-tripped through text: the column value is formatted and then
                    // parsed back with the current culture. A NULL date gives empty text and
                    // leaves the field unset.
                    if (!(RdInv["IM_Date"] == null || RdInv["IM_Date"].ToString() == ""))
                    { obj.Date__IM_Date = Convert.ToDateTime(RdInv["IM_Date"].ToString()); }
                   
                    obj.InvoiceNumber__IM_InvoiceNo = RdInv["IM_InvoiceNo"].ToString();
                    if (!(RdInv["IM_EntryDate"] == null || RdInv["IM_EntryDate"].ToString() == ""))
                    { obj.EntryDate__IM_EntryDate = Convert.ToDateTime(RdInv["IM_EntryDate"].ToString()); }
                    obj.OrderNo__IM_OrderNo = RdInv["IM_OrderNo"].ToString();
                    if (!(RdInv["IM_OrderDate"] == null || RdInv["IM_OrderDate"].ToString() == ""))
                    {
                        obj.OrderDate__IM_OrderDate = Convert.ToDateTime(RdInv["IM_OrderDate"].ToString());
                    }
                    obj.ChallanNo__IM_ChallanNo = RdInv["IM_ChallanNo"].ToString();
                    if (!(RdInv["IM_ChallanDate"] == null || RdInv["IM_ChallanDate"].ToString() == ""))
                    { obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(RdInv["IM_ChallanDate"].ToString()); }
                    obj.LRNo__IM_LRNo = RdInv["IM_LRNo"].ToString();
                    if (!(RdInv["IM_LRDate"] == null || RdInv["IM_LRDate"].ToString() == ""))
                    { obj.LRDate__IM_LRDate = Convert.ToDateTime(RdInv["IM_LRDate"].ToString()); }
                    obj.CustRefNo__IM_CustRefNo = RdInv["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = RdInv["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = RdInv["IM_BaleNo"].ToString();
                    obj.NoOFBale__IM_NoOfBale = Convert.ToInt32(RdInv["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = RdInv["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(RdInv["IM_CPartyId"].ToString());
                    obj.CustomerId__IM_CustId = Convert.ToInt32(RdInv["IM_CustId"].ToString());
                    obj.CustName = RdInv["CustName"].ToString();
                    obj.City = RdInv["City"].ToString();
                    obj.CustomerAdd__IM_CustAdd = RdInv["IM_CustAdd"].ToString();
                    obj.SuppId__IM_SuppId = Convert.ToInt32(RdInv["IM_SuppId"].ToString());
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(RdInv["IM_SalesAccId"].ToString());
                    if (!(RdInv["IM_Tax1AccId"] == null || RdInv["IM_Tax1AccId"].ToString() == ""))
                    {
                        obj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(RdInv["IM_Tax1AccId"].ToString());
                        obj.Tax1AccName = RdInv["Tax1AccName"].ToString();
                    }
                    if (!(RdInv["IM_Tax2AccId"] == null || RdInv["IM_Tax2AccId"].ToString() == ""))
                    {
                        obj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(RdInv["IM_Tax2AccId"].ToString());
                        obj.Tax2AccName = RdInv["Tax2AccName"].ToString();
                    }
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(RdInv["IM_SalesDrAccId"].ToString());
                    obj.AgentId__IM_AgentId = Convert.ToInt32(RdInv["IM_AgentId"].ToString());
                    obj.AgentName = RdInv["AgentName"].ToString();
                    obj.SalesAccName = RdInv["SalesAccName"].ToString();
                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(RdInv["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(RdInv["IM_HasteId"].ToString());
                    obj.HasteName = RdInv["HasteName"].ToString();
                    obj.TransportName__IM_Transport = RdInv["IM_Transport"].ToString();
                    obj.From__IM_From = RdInv["IM_From"].ToString();
                    obj.To__IM_To = RdInv["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = RdInv["IM_DeliveryAt"].ToString();
                    // Freight, weight and the other transport details are copied as plain strings,
                    // so a NULL becomes an empty string rather than an error.
                    obj.Freight__IM_Freight = RdInv["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = RdInv["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = RdInv["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = RdInv["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = RdInv["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = RdInv["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = RdInv["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = RdInv["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = RdInv["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = RdInv["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = RdInv["IM_Note3"].ToString();
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(RdInv["IM_TotalAmt01"].ToString());
                    obj.Charges01Desc__IM_Charges01Desc = RdInv["IM_Charges01Desc"].ToString();
                    obj.Charges01Perc__IM_Charges01Perc = RdInv["IM_Charges01Perc"].ToString();
                    obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(RdInv["IM_Charges01Amt"].ToString());
                    obj.Charges02Desc__IM_Charges02Desc = RdInv["IM_Charges02Desc"].ToString();
                    obj.Charges02Perc__IM_Charges02Perc = RdInv["IM_Charges02Perc"].ToString();
                    obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(RdInv["IM_Charges02Amt"].ToString());
                    obj.Charges03Desc__IM_Charges03Desc = RdInv["IM_Charges03Desc"].ToString();
                    obj.Charges03Perc__IM_Charges03Perc = RdInv["IM_Charges03Perc"].ToString();
                    obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(RdInv["IM_Charges03Amt"].ToString());
                    obj.Charges04Desc__IM_Charges04Desc = RdInv["IM_Charges04Desc"].ToString();
                    obj.Charges04Perc__IM_Charges04Perc = RdInv["IM_Charges04Perc"].ToString();
                    obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(RdInv["IM_Charges04Amt"].ToString());
                    obj.Charges05Desc__IM_Charges05Desc = RdInv["IM_Charges05Desc"].ToString();
                    obj.Charges05Perc__IM_Charges05Perc = RdInv["IM_Charges05Perc"].ToString();
                    obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(RdInv["IM_Charges05Amt"].ToString());
                    obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(RdInv["IM_TotalAmt02"].ToString());
                    obj.Tax01Desc__IM_Tax01Desc = RdInv["IM_Tax01Desc"].ToString();
                    obj.Tax01Perc__IM_Tax01Perc = RdInv["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(RdInv["IM_Tax01Amt"].ToString());
                    obj.Tax02Desc__IM_Tax02Desc = RdInv["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = RdInv["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(RdInv["IM_Tax02Amt"].ToString());
                    obj.Tax03Des__IM_Tax03Desc = RdInv["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = RdInv["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(RdInv["IM_Tax03Amt"].ToString());
                    obj.Tax04Desc__IM_Tax04Desc = RdInv["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = RdInv["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(RdInv["IM_Tax04Amt"].ToString());
                    obj.Tax05Desc__IM_Tax05Desc = RdInv["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = RdInv["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(RdInv["IM_Tax05Amt"].ToString());
                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(RdInv["IM_TotalAmt03"].ToString());
                    obj.Charges06Desc__IM_Charges06Desc = RdInv["IM_Charges06Desc"].ToString();
                    obj.Charges06Perc__IM_Charges06Perc = RdInv["IM_Charges06Perc"].ToString();
                    obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(RdInv["IM_Charges06Amt"].ToString());
                    obj.Charges07Desc__IM_Charges07Desc = RdInv["IM_Charges07Desc"].ToString();
                    obj.Charges07Perc__IM_Charges07Perc = RdInv["IM_Charges07Perc"].ToString();
                    obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(RdInv["IM_Charges07Amt"].ToString());
                    obj.Charges08Desc__IM_Charges08Desc = RdInv["IM_Charges08Desc"].ToString();
                    obj.Charges08Perc__IM_Charges08Perc = RdInv["IM_Charges08Perc"].ToString();
                    obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(RdInv["IM_Charges08Amt"].ToString());
                    obj.Charges09Desc__IM_Charges09Desc = RdInv["IM_Charges09Desc"].ToString();
                    obj.Charges09Perc__IM_Charges09Perc = RdInv["IM_Charges09Perc"].ToString();
                    obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(RdInv["IM_Charges09Amt"].ToString());
                    obj.Charges10Desc__IM_Charges10Desc = RdInv["IM_Charges10Desc"].ToString();
                    obj.Charges10Perc__IM_Charges10Perc = RdInv["IM_Charges10Perc"].ToString();
                    obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(RdInv["IM_Charges10Amt"].ToString());
                    obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(RdInv["IM_TotalAmt04"].ToString());
                    obj.tax06Desc__IM_Tax06Desc = RdInv["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = RdInv["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(RdInv["IM_Tax06Amt"].ToString());
                    obj.tax07Desc__IM_Tax07Desc = RdInv["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = RdInv["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(RdInv["IM_Tax07Amt"].ToString());
                    obj.tax08Desc__IM_Tax08Desc = RdInv["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = RdInv["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(RdInv["IM_Tax08Amt"].ToString());
                    obj.tax09Desc__IM_Tax09Desc = RdInv["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = RdInv["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(RdInv["IM_Tax09Amt"].ToString());
                    obj.tax10Desc__IM_Tax10Desc = RdInv["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = RdInv["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(RdInv["IM_Tax10Amt"].ToString());
                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(RdInv["IM_TotalAmt05"].ToString());
                    obj.Charges11Desc__IM_Charges11Desc = RdInv["IM_Charges11Desc"].ToString();
                    obj.Charges11Perc__IM_Charges11Perc = RdInv["IM_Charges11Perc"].ToString();
                    obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(RdInv["IM_Charges11Amt"].ToString());
                    obj.Charges12Desc__IM_Charges12Desc = RdInv["IM_Charges12Desc"].ToString();
                    obj.Charges12Perc__IM_Charges12Perc = RdInv["IM_Charges12Perc"].ToString();
                    obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(RdInv["IM_Charges12Amt"].ToString());
                    obj.Charges13Desc__IM_Charges13Desc = RdInv["IM_Charges13Desc"].ToString();
                    obj.Charges13Perc__IM_Charges13Perc = RdInv["IM_Charges13Perc"].ToString();
                    obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(RdInv["IM_Charges13Amt"].ToString());
                    obj.Charges14Desc__IM_Charges14Desc = RdInv["IM_Charges14Desc"].ToString();
                    obj.Charges14Perc__IM_Charges14Perc = RdInv["IM_Charges14Perc"].ToString();
                    obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(RdInv["IM_Charges14Amt"].ToString());
                    obj.Charges15Desc__IM_Charges15Desc = RdInv["IM_Charges15Desc"].ToString();
                    obj.Charges15Perc__IM_Charges15Perc = RdInv["IM_Charges15Perc"].ToString();
                    obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(RdInv["IM_Charges15Amt"].ToString());
                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(RdInv["IM_TotalAmt06"].ToString());
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(RdInv["IM_RndOff"].ToString());
                    // BillAmt must be set before the received checks below, which compare against
                    // it and subtract from it.
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(RdInv["IM_BillAmt"].ToString());

                    // RcvdAmt is empty when the left join found no payments. ReceivedAmount then
                    // keeps the value a new Invoice holds, and ReceivedDate is not set.
                    if (!(RdInv["RcvdAmt"] == null || RdInv["RcvdAmt"].ToString() == ""))
                    {
                        obj.ReceivedAmount = Convert.ToDouble(RdInv["RcvdAmt"].ToString());
                        if (!(RdInv["R_date"] == null || RdInv["R_date"].ToString() == ""))
                        {
                            obj.ReceivedDate = Convert.ToDateTime(RdInv["R_date"].ToString());
                        }
                    }

                    // This is an exact double comparison. For example, BillAmt 1180 with payments
                    // of 700 and 480 gives RcvdAmt 1180 and "T", while 1000 received gives "F".
                    if (obj.BillAmt__IM_BillAmt == obj.ReceivedAmount)
                    { obj.ReceivedClear = "T"; }
                    else { obj.ReceivedClear = "F"; }

                    // Pending is bill minus received, so BillAmt 1180 with RcvdAmt 1000 gives 180,
                    // and an overpayment gives a negative value.
                    obj.PendingAmount = obj.BillAmt__IM_BillAmt - obj.ReceivedAmount;
                    obj.AddInStock__IM_AddInStock = RdInv["IM_AddInStock"].ToString();
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(RdInv["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(RdInv["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = RdInv["IM_PaymentRemarks"].ToString();
                    // Challan ids stay unset when the column is empty, so the property keeps its
                    // default rather than becoming an empty string.
                    if (!(RdInv["IM_ChallanIds"] == null || RdInv["IM_ChallanIds"].ToString() == ""))
                    {
                        obj.ChallanId__IM_ChallanIds = RdInv["IM_ChallanIds"].ToString();
                    }
                    obj.Paid__IM_Paid = RdInv["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = RdInv["IM_Cleared"].ToString();
                    // Commission and discount percentages are parsed as doubles and guarded,
                    // unlike the charge and tax percentages above, which stay strings.
                    if (!(RdInv["IM_AgentCommPer"] == null || RdInv["IM_AgentCommPer"].ToString() == ""))
                    {
                        obj.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(RdInv["IM_AgentCommPer"].ToString());
                    }
                    obj.DeliverdBy__IM_DeliverdBy = RdInv["IM_DeliverdBy"].ToString();
                    if (!(RdInv["IM_DiscPer"] == null || RdInv["IM_DiscPer"].ToString() == ""))
                    {
                        obj.DiscPer__IM_DiscPer = Convert.ToDouble(RdInv["IM_DiscPer"].ToString());
                    }
                    // The nine Chrg amounts are unguarded, so any NULL among them ends the read in
                    // the catch block.
                    obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(RdInv["IM_Chrg1Amt"].ToString());
                    obj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(RdInv["IM_Chrg2Amt"].ToString());
                    obj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(RdInv["IM_Chrg3Amt"].ToString());
                    obj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(RdInv["IM_Chrg4Amt"].ToString());
                    obj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(RdInv["IM_Chrg5Amt"].ToString());
                    obj.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(RdInv["IM_Chrg6Amt"].ToString());
                    obj.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(RdInv["IM_Chrg7Amt"].ToString());
                    obj.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(RdInv["IM_Chrg8Amt"].ToString());
                    obj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(RdInv["IM_Chrg9Amt"].ToString());
                    
                    if (!(RdInv["IM_OrderId"] == null || RdInv["IM_OrderId"].ToString() == ""))
                    {
                        obj.OrderId__IM_OrderId = Convert.ToInt64(RdInv["IM_OrderId"].ToString());
                    }
                   
                    // Pcs comes from SUM, which is NULL when every IT_Pcs of the invoice is NULL,
                    // so the guard is still needed even though the inner join ensures the row
                    // exists.
                    if (!(RdInv["Pcs"] == null || RdInv["Pcs"].ToString() == ""))
                    {
                        obj.TotalQty = Convert.ToDouble(RdInv["Pcs"].ToString());
                    }
                }
                // The reader is closed before the transaction read because a MySqlConnection
                // allows only one open data reader at a time.
                RdInv.Close();
               // This runs even when no invoice row matched. It receives obj by ref, so the callee
               // fills, and may replace, the object that is returned. An exception inside it is
               // caught below and turns the whole result into null.
               Read_Transaction_Data_Invoice_Vat(ref obj, Id);
                return obj;

            }
            catch (Exception ex)
            {
                // Closes the reader only if it was opened and is still open, since a failure can
                // happen before ExecuteReader or after the Close above.
                if (RdInv != null && !RdInv.IsClosed) { RdInv.Close(); }
                // The message names the class, this method and the exception's source alongside
                // its text.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +" Source : "+ex.Source;
                // The message box blocks the calling thread until the user dismisses it, and the
                // log write below waits for that.
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null tells the caller the read failed; any fields filled before the error are
                // discarded with the object.
                return null;
            }
        }
        #endregion
    }
}
