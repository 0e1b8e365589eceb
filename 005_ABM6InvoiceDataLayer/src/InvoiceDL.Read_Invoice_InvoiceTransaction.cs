/*
 * Loads one invoice header into a single Invoice object, along with its customer, agent, haste and
 * transport account names, its received payments, its clearance flags and then its item lines. One
 * MySQL query joins invoice_master to account_master and account_detail and left-joins subqueries
 * over the reference and account_master tables. The loop copies each returned row into the object
 * column by column and falls back to defaults where a column is NULL or empty. After the reader is
 * closed, the item lines are filled from Read_TransactionNew_BELLEVIO. The method uses class-level
 * state: the connection field cn, objCmp, oGlobal and the LogMessage field. Any exception is shown
 * in a message box, logged, and returned as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Invoice.Defination;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns the invoice whose IM_Id equals Id. ReceivedAmount, the received dates and
        /// PendingAmount come from reference rows whose R_RefType equals RefType and whose R_RefId
        /// equals Id. If the inner joins find no header row, the loop never runs and the caller
        /// still gets a fresh Invoice with only InvoiceItemDetail filled in. Any failure returns
        /// null, including a single column that cannot be converted. Callers must therefore handle
        /// both a default-filled object and null.
        /// </summary>
        public Invoice Read_Invoice_InvoiceTransaction(long Id, string RefType)
        {
            // Declared outside the try block so the catch handler can still close a reader left
            // open when a conversion throws part way through a row.
            MySqlDataReader dr = null;
            try
            {
                // The connection goes into the class field cn rather than a local, so it is shared
                // with the other members of InvoiceDL; this method closes only its own reader, not
                // cn.
                cn = objCmp.ConnectForReader(0);
                // Created before the query runs so that a missing header row still yields an
                // object, whose fields keep whatever values new Invoice() gives them.
                Invoice oInvoice = new Invoice();
                string cmdtext = "";

                // The header part is a derived table aliased A. It joins invoice_master through
                // plain WHERE conditions, which act as inner joins, to account_master three times
                // (CustName, AgentName, HasteName) and to account_detail for the customer's City
                // and Email. If any of those account rows is absent, the invoice produces no row
                // at all. The outer alias A has its own scope and does not clash with the inner
                // agent alias A.
                cmdtext = " select * from ( ";
                cmdtext += "select  IM.*, C.AM_AccName CustName   ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City,AD.AD_Email Email ";
                cmdtext += "  from invoice_master IM , account_master C , account_master A, account_master H ,  account_detail AD ";
                cmdtext += " where  IM.IM_CustId = C.AM_AccId  and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId  and";
                // Id is a long, so the concatenation inserts only its digits; it limits the header
                // to invoice_master rows whose IM_Id equals Id.
                cmdtext += "  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=" + Id;
                cmdtext += " ) A ";
                // Left join for the clear flags, matching reference rows with R_Type 'I' whose
                // R_Id equals the invoice id. If several such rows exist, the outer query returns
                // one row per match. The loop overwrites every field on each row, so the last row
                // read wins.
                cmdtext += "  left join (select R_ManualClear,R_Clear,R_Id from reference where   R_Type = 'I'  ) R on R.R_Id = A.IM_Id ";
                // The sum is grouped by R_RefId. When no payments match, the subquery has no row, so
                // the left join matches nothing and RcvdAmt reads as empty below. R_date is the latest
                // payment's date.
                cmdtext += "  left join (select sum(R_Amt) RcvdAmt,max(R_date) R_date,R_RefId from reference where   R_RefType = @RefType and R_RefId=" + Id + " group by R_RefId ) B on B.R_RefId = A.IM_Id ";
                // Left join for the transport account's name, matched on IM_TransportId; a NULL or
                // unmatched transport id leaves TransportName NULL without dropping the invoice
                // row.
                cmdtext += "  left join (select AM_AccName TransportName,AM_AccId TransportId from account_master ) T on T.TransportId = A.IM_TransportId; ";


                MySqlCommand cm = new MySqlCommand(cmdtext, cn);
                // Only RefType travels as a bound parameter; a null RefType is replaced so the
                // parameter always carries a string value.
                cm.Parameters.AddWithValue("@RefType", RefType ?? "");
                dr = cm.ExecuteReader();

                // Runs once per joined row, possibly zero times. Reading a column by name returns
                // DBNull.Value for SQL NULL, and DBNull's ToString is empty. The guards of the
                // form != null && ToString() != "" used below therefore skip both NULL and
                // empty-string values.
                while (dr.Read())
                {
                    // Unguarded conversion: a NULL IM_Id becomes "" and Convert.ToInt64 throws
                    // FormatException, sending the whole call to the catch block. The same holds
                    // for every other unguarded numeric, date or boolean conversion in this loop.
                    oInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    oInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    oInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    oInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    oInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    // Guarded pattern: when the column is NULL or empty, the property is not
                    // assigned and keeps its value from new Invoice() or from an earlier row of
                    // the same query.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "") { oInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString()); }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "") { oInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString()); }
                    // Convert.ToBoolean on a string accepts only the text True or False, ignoring
                    // case; other text such as "1" throws FormatException.
                    if (dr["IM_IsCancel"] != null && dr["IM_IsCancel"].ToString() != "") { oInvoice.IsCancel__IM_IsCancel = Convert.ToBoolean(dr["IM_IsCancel"].ToString()); }
                    oInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    oInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    oInvoice.StrInvNo__IM_StrInvNo = dr["IM_StrInvNo"].ToString();
                    // InvNo is an unguarded Int32. NULL throws FormatException, and a value beyond
                    // the int range, such as 3000000000, throws OverflowException; both end in the
                    // catch block.
                    oInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The value passes through its string form, and Convert.ToDateTime parses that
                    // text with the current culture.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "") { oInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString()); }
                    if (dr["IM_Time"] != null && dr["IM_Time"].ToString() != "") { oInvoice.Time__IM_Time = Convert.ToDateTime(dr["IM_Time"].ToString()); ; }
                    // char.Parse needs exactly one character, so a longer IM_CommFlag value throws
                    // FormatException.
                    if (dr["IM_CommFlag"] != null && dr["IM_CommFlag"].ToString() != "") { oInvoice.CommFlag__IM_CommFlag = char.Parse(dr["IM_CommFlag"].ToString()); }
                    if (dr["IM_SubSalesManId"] != null && dr["IM_SubSalesManId"].ToString() != "") { oInvoice.SubSalesManId__IM_SubSalesManId = Convert.ToInt32(dr["IM_SubSalesManId"].ToString()); }
                    oInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "") { oInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString()); }
                    oInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "") { oInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString()); ; }
                    oInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "") { oInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString()); ; }
                    oInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "") { oInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString()); ; }
                    // Reset to an empty string first, so the property ends as "" rather than its
                    // earlier value when IM_InvoiceType is NULL or empty.
                    oInvoice.InvoiceType__IM_InvoiceType = "";
                    if (dr["IM_InvoiceType"] != null && dr["IM_InvoiceType"].ToString() != "") { oInvoice.InvoiceType__IM_InvoiceType = dr["IM_InvoiceType"].ToString(); }
                    if (dr["IM_PerformaNo"] != null && dr["IM_PerformaNo"].ToString() != "") { oInvoice.PerformaNo__IM_PerformaNo = Convert.ToInt32(dr["IM_PerformaNo"].ToString()); }
                    oInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    oInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    oInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // Parsed as a whole Int64 with no guard, so text such as "2.5", or NULL, in
                    // IM_NoOfBale throws.
                    oInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt64(dr["IM_NoOfBale"].ToString());
                    oInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    oInvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // Unlike IM_IsCancel above, this boolean has no guard, so a NULL
                    // IM_IsExportIGST ends the read in the catch block.
                    oInvoice.IsExportIGST__IM_IsExportIGST = Convert.ToBoolean(dr["IM_IsExportIGST"].ToString());
                    // CustName, City and Email come from the joined account_master and
                    // account_detail rows, not from invoice_master columns.
                    oInvoice.CustName = dr["CustName"].ToString();
                    oInvoice.City = dr["City"].ToString();
                    oInvoice.Email = dr["Email"].ToString();
                    oInvoice.RateTypeFlag__IM_RateTypeFlag = dr["IM_RateTypeFlag"].ToString();
                    oInvoice.CustomerAdd__IM_CustAdd = Convert.ToString(dr["IM_CustAdd"].ToString());
                    oInvoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    // A NULL or empty IM_TransportId is stored as 0 instead of keeping the value
                    // from new Invoice().
                    if (dr["IM_TransportId"] != null && dr["IM_TransportId"].ToString() != "")
                    {
                        oInvoice.TransportId__IM_TransportId = Convert.ToInt32(dr["IM_TransportId"].ToString());
                    }
                    else
                    {
                        oInvoice.TransportId__IM_TransportId = 0;
                    }
                    // SalesAccId, SalesDrAccId, AgentId, SubAgentId and HasteId are unguarded
                    // integers, while Tax1AccId, Tax2AccId and RateListId are guarded and may stay
                    // unset.
                    oInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "") { oInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString()); }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "") { oInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString()); }
                    oInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    oInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    if (dr["IM_RateListId"] != null && dr["IM_RateListId"].ToString() != "") { oInvoice.RateListId__IM_RateListId = Convert.ToInt64(dr["IM_RateListId"].ToString()); }
                    oInvoice.AgentName = dr["AgentName"].ToString();
                    oInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    oInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    oInvoice.HasteName = dr["HasteName"].ToString();
                    if (dr["IM_TransportId"] != null && dr["IM_TransportId"].ToString() != "") { oInvoice.TransportId__IM_TransportId = Convert.ToInt32(dr["IM_TransportId"].ToString()); }
                    // Two transport names are kept side by side: TransportName__IM_Transport is
                    // the text stored on the invoice, and TransportName is the account name from
                    // the T join.
                    oInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    oInvoice.TransportName = "";
                    // When the T join finds no account, the column holds DBNull.Value, not null.
                    // The branch still runs, and DBNull's ToString leaves TransportName empty.
                    if (dr["TransportName"] != null) { oInvoice.TransportName = dr["TransportName"].ToString(); }
                    // An absent delivery-paid flag becomes "" rather than staying unset.
                    if (dr["IM_DeliveryPaidFlag"] != null && dr["IM_DeliveryPaidFlag"].ToString() != "")
                    {
                        oInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = dr["IM_DeliveryPaidFlag"].ToString();
                    }
                    else
                    {
                        oInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = "";
                    }
                    oInvoice.From__IM_From = dr["IM_From"].ToString();
                    oInvoice.To__IM_To = dr["IM_To"].ToString();
                    oInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    // Freight, weight and the other transport details are copied as text, so
                    // non-numeric content is accepted here.
                    oInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    oInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    oInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    oInvoice.Insurance__IM_Insurance = Convert.ToString(dr["IM_Insurance"].ToString());
                    oInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    oInvoice.Remarks1__IM_Remarks1 = Convert.ToString(dr["IM_Remarks1"].ToString());
                    oInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    oInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    oInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    oInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    oInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Amounts from here on are parsed as double with the current culture and have
                    // no guard, so each IM_TotalAmtNN and IM_ChargesNNAmt column must hold a
                    // number for the read to succeed.
                    oInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    oInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // Percentages are kept as the stored text and never parsed, so a non-numeric
                    // value here raises no error.
                    oInvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    oInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    oInvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    oInvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    oInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    oInvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    oInvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    oInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    oInvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    oInvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    oInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    oInvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    oInvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    oInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    oInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    // Tax slots 01 to 05 use the same description, percentage-text and amount
                    // layout as the charge slots, and sit between TotalAmt02 and TotalAmt03.
                    oInvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    oInvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    oInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    oInvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    oInvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    oInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    oInvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    oInvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    oInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    oInvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    oInvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    oInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    oInvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    oInvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    oInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    oInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    oInvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    oInvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    oInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    oInvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    oInvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    oInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    oInvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    oInvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    oInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    oInvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    oInvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    oInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    oInvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    oInvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    oInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    oInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    // Tax slots 06 to 10 follow the same layout and sit between TotalAmt04 and
                    // TotalAmt05, followed by charge slots 11 to 15 and TotalAmt06.
                    oInvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    oInvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    oInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    oInvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    oInvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    oInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    oInvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    oInvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    oInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    oInvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    oInvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    oInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    oInvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    oInvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    oInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    oInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    oInvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    oInvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    oInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    oInvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    oInvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    oInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    oInvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    oInvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    oInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    oInvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    oInvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    oInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    oInvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    oInvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    oInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    oInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    oInvoice.RefAmt__IM_RefAmt = Convert.ToDouble(dr["IM_RefAmt"].ToString());
                    // Each charge and tax slot has its own account id, parsed as Int64 without a
                    // guard. All 15 charge ids, all 10 tax ids and the round-off id must hold
                    // whole numbers.
                    oInvoice.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dr["IM_Charges01AccId"].ToString());
                    oInvoice.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dr["IM_Charges02AccId"].ToString());
                    oInvoice.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dr["IM_Charges03AccId"].ToString());
                    oInvoice.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dr["IM_Charges04AccId"].ToString());
                    oInvoice.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dr["IM_Charges05AccId"].ToString());
                    oInvoice.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dr["IM_Charges06AccId"].ToString());
                    oInvoice.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dr["IM_Charges07AccId"].ToString());
                    oInvoice.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dr["IM_Charges08AccId"].ToString());
                    oInvoice.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dr["IM_Charges09AccId"].ToString());
                    oInvoice.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dr["IM_Charges10AccId"].ToString());
                    oInvoice.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dr["IM_Charges11AccId"].ToString());
                    oInvoice.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dr["IM_Charges12AccId"].ToString());
                    oInvoice.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dr["IM_Charges13AccId"].ToString());
                    oInvoice.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dr["IM_Charges14AccId"].ToString());
                    oInvoice.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dr["IM_Charges15AccId"].ToString());
                    oInvoice.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dr["IM_Tax01AccId"].ToString());
                    oInvoice.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dr["IM_Tax02AccId"].ToString());
                    oInvoice.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dr["IM_Tax03AccId"].ToString());
                    oInvoice.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dr["IM_Tax04AccId"].ToString());
                    oInvoice.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dr["IM_Tax05AccId"].ToString());
                    oInvoice.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dr["IM_Tax06AccId"].ToString());
                    oInvoice.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dr["IM_Tax07AccId"].ToString());
                    oInvoice.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dr["IM_Tax08AccId"].ToString());
                    oInvoice.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dr["IM_Tax09AccId"].ToString());
                    oInvoice.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dr["IM_Tax10AccId"].ToString());
                    oInvoice.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dr["IM_RndOffAccId"].ToString());
                    // Pcs, Mtrs, the G-prefixed totals and CessAmt are guarded, so a NULL leaves
                    // each at its prior value.
                    if (dr["IM_Pcs"] != null && dr["IM_Pcs"].ToString() != "") { oInvoice.Pcs__IM_Pcs = Convert.ToDouble(dr["IM_Pcs"].ToString()); }
                    if (dr["IM_Mtrs"] != null && dr["IM_Mtrs"].ToString() != "") { oInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dr["IM_Mtrs"].ToString()); }
                    if (dr["IM_GTotalAmt01"] != null && dr["IM_GTotalAmt01"].ToString() != "") { oInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dr["IM_GTotalAmt01"].ToString()); }
                    if (dr["IM_GDiscAmt"] != null && dr["IM_GDiscAmt"].ToString() != "") { oInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dr["IM_GDiscAmt"].ToString()); }
                    if (dr["IM_GTaxable"] != null && dr["IM_GTaxable"].ToString() != "") { oInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dr["IM_GTaxable"].ToString()); }
                    if (dr["IM_GIGST"] != null && dr["IM_GIGST"].ToString() != "") { oInvoice.GIGST__IM_GIGST = Convert.ToDouble(dr["IM_GIGST"].ToString()); }
                    if (dr["IM_GSGST"] != null && dr["IM_GSGST"].ToString() != "") { oInvoice.GSGST__IM_GSGST = Convert.ToDouble(dr["IM_GSGST"].ToString()); }
                    if (dr["IM_GCGST"] != null && dr["IM_GCGST"].ToString() != "") { oInvoice.GCGST__IM_GCGST = Convert.ToDouble(dr["IM_GCGST"].ToString()); }
                    if (dr["IM_GST"] != null && dr["IM_GST"].ToString() != "") { oInvoice.GST__IM_GST = Convert.ToDouble(dr["IM_GST"].ToString()); }
                    if (dr["IM_CessAmt"] != null && dr["IM_CessAmt"].ToString() != "") { oInvoice.CessAmt__IM_CessAmt = Convert.ToDouble(dr["IM_CessAmt"].ToString()); }
                    if (dr["IM_GNetAmt"] != null && dr["IM_GNetAmt"].ToString() != "") { oInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dr["IM_GNetAmt"].ToString()); }
                    if (dr["IM_RndOff"] != null && dr["IM_RndOff"].ToString() != "") { oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString()); }
                    if (dr["IM_ReverseCharge"] != null && dr["IM_ReverseCharge"].ToString() != "") { oInvoice.ReverseCharge__IM_ReverseCharge = dr["IM_ReverseCharge"].ToString(); }
                    oInvoice.CommId__IM_CommId = Convert.ToInt64(dr["IM_CommId"].ToString());
                    oInvoice.VchNo__IM_VchNo = dr["IM_VchNo"].ToString();
                    oInvoice.GRAmt__IM_GRAmt = Convert.ToDouble(dr["IM_GRAmt"].ToString());
                    // GRDate is assigned only when present; otherwise it keeps its prior value.
                    if (dr["IM_GRDate"] != null && dr["IM_GRDate"].ToString() != "")
                    {
                        oInvoice.GRDate__IM_GRDate = Convert.ToDateTime(dr["IM_GRDate"].ToString());
                    }
                    oInvoice.GrNo__IM_GrNo = dr["IM_GrNo"].ToString();
                    // When RcvdAmt is absent, none of ReceivedAmount, ReceivedDate or
                    // RcvdDate__IM_RcvdDate is assigned. When it is present, both date properties
                    // get the same R_date value. RcvdDate__IM_RcvdDate is therefore filled from
                    // the reference table, not from invoice_master.
                    if (dr["RcvdAmt"] != null && dr["RcvdAmt"].ToString() != "")
                    {
                        oInvoice.ReceivedAmount = Convert.ToDouble(dr["RcvdAmt"].ToString());
                        if (dr["R_date"] != null && dr["R_date"].ToString() != "")
                        {
                            oInvoice.ReceivedDate = Convert.ToDateTime(dr["R_date"].ToString());
                            oInvoice.RcvdDate__IM_RcvdDate = Convert.ToDateTime(dr["R_date"].ToString());
                        }
                    }
                    oInvoice.PackedBy__IM_PackedBy = dr["IM_PackedBy"].ToString();
                    // Compares the two doubles exactly. Example: BillAmt 1000 with receipts of 600
                    // and 400 gives RcvdAmt 1000, so ReceivedClear is "T" and PendingAmount is 0.
                    // Receipts totalling 600 give "F" and 400. With no receipts, the comparison
                    // uses whatever ReceivedAmount held before.
                    if (oInvoice.BillAmt__IM_BillAmt == oInvoice.ReceivedAmount)
                    {
                        oInvoice.ReceivedClear = "T";
                    }
                    else
                    {
                        oInvoice.ReceivedClear = "F";
                    }
                    // Not clamped, so receipts totalling 1200 against a BillAmt of 1000 give a
                    // PendingAmount of -200.
                    oInvoice.PendingAmount = oInvoice.BillAmt__IM_BillAmt - oInvoice.ReceivedAmount;
                    oInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId and PymtDays are unguarded integer reads, so a NULL in either ends
                    // the read in the catch block.
                    oInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    oInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    oInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();

                    // IM_ChallanIds is kept as one string without splitting; when NULL or empty,
                    // the property is not assigned.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "") { oInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString(); }
                    // The TDS and TCS round flags are reset to "" first, so a NULL column leaves
                    // an empty string rather than an earlier value.
                    oInvoice.TDSRndFlag__IM_TDSRndFlag = "";
                    if (dr["IM_TDSRndFlag"] != null && dr["IM_TDSRndFlag"].ToString() != "")
                    {
                        oInvoice.TDSRndFlag__IM_TDSRndFlag = dr["IM_TDSRndFlag"].ToString();
                    }
                    oInvoice.TCSRndFlag__IM_TCSRndFlag = "";
                    if (dr["IM_TCSRndFlag"] != null && dr["IM_TCSRndFlag"].ToString() != "")
                    {
                        oInvoice.TCSRndFlag__IM_TCSRndFlag = dr["IM_TCSRndFlag"].ToString();
                    }
                    oInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    oInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    if (dr["IM_AgentCommPer"] != null && dr["IM_AgentCommPer"].ToString() != "") { oInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dr["IM_AgentCommPer"].ToString()); }
                    oInvoice.DeliverdBy__IM_DeliverdBy = dr["IM_DeliverdBy"].ToString();
                    if (dr["IM_DiscPer"] != null && dr["IM_DiscPer"].ToString() != "") { oInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString()); }
                    // Chrg1Amt to Chrg9Amt are separate from the ChargesNN slots above, and each
                    // is an unguarded double.
                    oInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    oInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    oInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    oInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    oInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    oInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                    oInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                    oInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                    oInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                    oInvoice.RcvdChallan__IM_RcvdChallan = dr["IM_RcvdChallan"].ToString();
                    oInvoice.PackingPaidFlag__IM_PackingPaidFlag = dr["IM_PackingPaidFlag"].ToString();
                    oInvoice.Distance__IM_Distance = Convert.ToDouble(dr["IM_Distance"].ToString());
                    oInvoice.vehicleNo__IM_vehicleNo = dr["IM_vehicleNo"].ToString();
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "") { oInvoice.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString()); }
                    // An absent e-way bill number becomes "" instead of being left unset.
                    if (dr["IM_EwayBillNo"] != null && dr["IM_EwayBillNo"].ToString() != "") { oInvoice.EwayBillNo__IM_EwayBillNo = dr["IM_EwayBillNo"].ToString(); }
                    else { oInvoice.EwayBillNo__IM_EwayBillNo = ""; }
                    oInvoice.ManualCLeared__IM_ManualCLeared = dr["IM_ManualCLeared"].ToString();
                    oInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // Clear and ManualClear reflect the reference row from the R join, apart from
                    // IM_Cleared and IM_ManualCLeared of invoice_master read just above. When that
                    // join found nothing, both fall back to "F".
                    if (dr["R_Clear"] != null && dr["R_Clear"].ToString() != "")
                    {
                        oInvoice.Clear = dr["R_Clear"].ToString();
                    }
                    else
                    {
                        oInvoice.Clear = "F";
                    }

                    if (dr["R_ManualClear"] != null && dr["R_ManualClear"].ToString() != "")
                    {
                        oInvoice.ManualClear = dr["R_ManualClear"].ToString();
                    }
                    else
                    {
                        oInvoice.ManualClear = "F";
                    }

                    // RMClear and RndFlag likewise fall back to "F" when the column is NULL or
                    // empty.
                    if (dr["IM_RMClear"] != null && dr["IM_RMClear"].ToString() != "")
                    {
                        oInvoice.RMClear__IM_RMClear = dr["IM_RMClear"].ToString();
                    }
                    else
                    {
                        oInvoice.RMClear__IM_RMClear = "F";
                    }

                    if (dr["IM_RndFlag"] != null && dr["IM_RndFlag"].ToString() != "")
                    {
                        oInvoice.RndFlag__IM_RndFlag = dr["IM_RndFlag"].ToString();
                    }
                    else
                    {
                        oInvoice.RndFlag__IM_RndFlag = "F";
                    }
                    oInvoice.SubCategory__IM_SubCategory = dr["IM_SubCategory"].ToString();
                    oInvoice.Category__IM_Category = dr["IM_Category"].ToString();

                    // The e-invoice text fields fall back to "" when NULL or empty, so after a row
                    // is read none of them keeps an earlier value.
                    if (dr["IM_EInvoiceAckNo"] != null && dr["IM_EInvoiceAckNo"].ToString() != "")
                    {
                        oInvoice.EInvoiceAckNo__IM_EInvoiceAckNo = dr["IM_EInvoiceAckNo"].ToString();
                    }
                    else
                    {
                        oInvoice.EInvoiceAckNo__IM_EInvoiceAckNo = "";
                    }
                    // A NULL or empty acknowledgement date is replaced by DateTime.Now, the local
                    // time at the moment of reading.
                    if (dr["IM_EInvoiceAckDate"] != null && dr["IM_EInvoiceAckDate"].ToString() != "")
                    {
                        oInvoice.EInvoiceAckDate__IM_EInvoiceAckDate = Convert.ToDateTime(dr["IM_EInvoiceAckDate"].ToString());
                    }
                    else
                    {
                        oInvoice.EInvoiceAckDate__IM_EInvoiceAckDate = DateTime.Now;
                    }
                    if (dr["IM_EInvoiceIRN"] != null && dr["IM_EInvoiceIRN"].ToString() != "")
                    {
                        oInvoice.EInvoiceIRN__IM_EInvoiceIRN = dr["IM_EInvoiceIRN"].ToString();
                    }
                    else
                    {
                        oInvoice.EInvoiceIRN__IM_EInvoiceIRN = "";
                    }
                    if (dr["IM_EInvoiceSigned"] != null && dr["IM_EInvoiceSigned"].ToString() != "")
                    {
                        oInvoice.EInvoiceSigned__IM_EInvoiceSigned = dr["IM_EInvoiceSigned"].ToString();
                    }
                    else
                    {
                        oInvoice.EInvoiceSigned__IM_EInvoiceSigned = "";
                    }
                    if (dr["IM_EInvoiceRemarks"] != null && dr["IM_EInvoiceRemarks"].ToString() != "")
                    {
                        oInvoice.EInvoiceRemarks__IM_EInvoiceRemarks = dr["IM_EInvoiceRemarks"].ToString();
                    }
                    else
                    {
                        oInvoice.EInvoiceRemarks__IM_EInvoiceRemarks = "";
                    }
                }
                // Closed before the item lines are loaded, because a MySqlConnection allows only
                // one open reader at a time. Any later command on cn would fail while this reader
                // stayed open.
                dr.Close();

                // InvoiceTransaction
                oInvoice.InvoiceItemDetail = new List<InvoiceTransaction>();
                // An exception thrown by this call also reaches the catch block below and turns
                // the whole result into null.
                oInvoice.InvoiceItemDetail = Read_TransactionNew_BELLEVIO(Id, 0);

                return oInvoice;
            }
            catch (Exception err)
            {
                // The reader is still open here only when something failed inside the loop;
                // closing it frees cn for later readers.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // LogMessage is a class field, so it keeps the text of the last failure after this
                // method returns. GetType().Name supplies the runtime class name and
                // GetCurrentMethod().Name supplies this method's name, giving text such as: Err ~
                // InvoiceDL ~ Read_Invoice_InvoiceTransaction() : message Source : source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // MessageBox.Show blocks the calling thread until the user dismisses it, so the
                // log write and the null return happen only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null signals failure; no partly filled Invoice is returned, even when most
                // columns were already copied.
                return null;
            }
        }
    }
}
