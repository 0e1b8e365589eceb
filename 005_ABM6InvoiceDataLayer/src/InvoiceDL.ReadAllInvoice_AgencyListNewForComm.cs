/*
 * Reads invoices for a commission listing by building one MySQL query. The query joins invoice
 * headers with their customer, supplier, party and agent account names, the supplier's city, piece
 * and bale totals from the invoice lines, the summed 'RCPTC' reference amounts and any matching
 * 'COMR' reference id. Optional filters from the InvoiceFilter are appended to the inner query's
 * WHERE clause: text values are bound as parameters, while ids, amounts and dates are written
 * straight into the SQL. Each result row becomes an Invoice, with received, pending and cleared
 * values worked out from the nine Chrg amounts. Any exception is shown in a message box, logged,
 * and ends the call with a null return.
 */
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using ABM6_Reference.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher.Defination;
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        /// <summary>
        /// Returns one Invoice per row of the joined query, ordered by invoice date and then
        /// invoice number. It returns an empty list when no row matches and null when any step
        /// throws, so callers must tell those two results apart. DateType chooses which date column
        /// the FromDate–ToDate range applies to.
        /// </summary>
        public List<Invoice> ReadAllInvoice_AgencyListNewForComm(InvoiceFilter ObjInvoiceFilter, string DateType,string RFlag)
        {

            try
            {
                string fromday, frommonth, fromyear = null;
                string toDay, toMonth, toYear = null;
                fromday = ObjInvoiceFilter.FromDate.Day.ToString();
                frommonth = ObjInvoiceFilter.FromDate.Month.ToString();
                fromyear = ObjInvoiceFilter.FromDate.Year.ToString();
                toDay = ObjInvoiceFilter.ToDate.Day.ToString();
                toMonth = ObjInvoiceFilter.ToDate.Month.ToString();
                toYear = ObjInvoiceFilter.ToDate.Year.ToString();
                // The range ends are written as yyyy-MM-dd text, which MySQL compares as calendar
                // dates, so any time of day in FromDate or ToDate plays no part in the filter.
                string fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");


                // The reader connection is kept in the class field cn, and the command built below
                // runs on it.
                cn = objCmp.ConnectForReader(0L);

                string sql = "";

                // Comm totals R_Amt over every 'RCPTC' reference row for each R_RefId, giving one
                // CommAmount per referenced invoice id. Because Comm is the left side of the RIGHT
                // JOIN that follows, every invoice from the inner query is kept, and invoices with
                // no such rows get a NULL CommAmount.
                sql = @"select leftTable.*,ref.*,comm.* from  (select sum(R_Amt) CommAmount, R_RefId from reference where R_Type = 'RCPTC' group by R_REFID) Comm  ";
                // Five copies of account_master are joined, each on a different invoice column, so
                // that one row carries the names of all five accounts. The reading loop looks up
                // these alias names, so renaming an alias here means renaming the matching reader
                // key.
                sql += @" right join ( select M.*, tb.*, A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName, E.Am_AccName AgentName, AD.AD_City  City  ";
                // The comma joins are inner joins, so an invoice is listed only when all five of
                // its account ids exist in account_master and its supplier has an account_detail
                // row. A supplier with more than one account_detail row produces one invoice row
                // for each of them.
                sql += @" from invoice_master M , account_master A, account_master B,  account_master C,account_master D,  account_detail AD ,account_master E,  ";
                // tb gives one row per invoice id, with the summed IT_PCs as TotalQty and the
                // summed IT_Desc1 as Bales. Because tb is inner-joined, an invoice with no
                // transaction lines does not appear at all.
                sql += @" (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty,sum(T.IT_Desc1) Bales from invoice_transaction T group by T.IT_Id) tb ";
                // Every filter appended below begins with " and", so it must come after this WHERE
                // clause and before the derived table is closed with ") leftTable".
                sql += @" where M.IM_SuppId = AD.AD_AccId and M.IM_Id=tb.ItemId and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId=E.AM_AccId  ";


                // For InvoiceDate, IM_Date is wrapped in date(), so the time of day is ignored and
                // both ends of the range are inclusive. A DateType other than "InvoiceDate" or
                // "EntryDate" adds no date condition, and the query then spans all dates.
                if (DateType.ToString() == "InvoiceDate")
                {
                    sql = sql + " and date(M.IM_Date) BETWEEN ('" + fromdate + "') and ('" + todate + "')";
                }

                if (DateType.ToString() == "EntryDate")
                {
                    // For EntryDate the column is compared directly with the yyyy-MM-dd strings,
                    // which MySQL reads as midnight. If IM_EntryDate holds a time, a value later
                    // than midnight on ToDate falls outside the range.
                    sql = sql + " and M.IM_EntryDate BETWEEN ('" + fromdate + "') and ('" + todate + "')";
                }

                // Each id filter treats 0 as "no filter". The id is a number, so it is
                // concatenated into the SQL rather than bound as a parameter.
                if (ObjInvoiceFilter.PartyId != 0)
                {
                    sql = sql + " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId;
                }

                if (ObjInvoiceFilter.CustId != 0)
                {
                    sql = sql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                if (ObjInvoiceFilter.SuppId != 0)
                {
                    sql = sql + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                }

                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    sql = sql + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
                }

                // The text "--All--" means every station. Any other value must match IM_Remarks2
                // exactly through @StationType. A null StationType throws on ToString, and the
                // method then returns null.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    sql = sql + " and M.IM_Remarks2=@StationType";
                }

                if (ObjInvoiceFilter.AgentId != 0)
                {
                    sql = sql + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }

                // A bill counts as paid when IM_BillAmt equals the sum of the nine IM_ChrgNAmt
                // columns, which is the same sum the loop stores as ReceivedAmount. A PaidType
                // other than "Paid Bills" or "UnPaid Bills" leaves payment status unfiltered.
                if (ObjInvoiceFilter.PaidType == "Paid Bills")
                {
                    sql = sql + @" and M.IM_BillAmt =  M.IM_Chrg1Amt + M.IM_Chrg2Amt +M.IM_Chrg3Amt + M.IM_Chrg4Amt +M.IM_Chrg5Amt+M.IM_Chrg6Amt+M.IM_Chrg7Amt+M.IM_Chrg8Amt+M.IM_Chrg9Amt  ";
                }

                if (ObjInvoiceFilter.PaidType == "UnPaid Bills")
                {
                    sql = sql + @" and M.IM_BillAmt != M.IM_Chrg1Amt + M.IM_Chrg2Amt +M.IM_Chrg3Amt + M.IM_Chrg4Amt +M.IM_Chrg5Amt+M.IM_Chrg6Amt+M.IM_Chrg7Amt+M.IM_Chrg8Amt+M.IM_Chrg9Amt  ";
                }

                // Unlike LRNo and TransportName, InvoiceNo is tested only against the empty
                // string. Any other value, null included, adds an exact-match condition on
                // IM_InvoiceNo.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    sql = sql + " and M.IM_InvoiceNo=@InvoiceNo";
                }

                // This is a prefix match, because the bound value gets "%" appended further down.
                // For example, LRNo "LR12" matches "LR12" and "LR125" but not "XLR12".
                if (ObjInvoiceFilter.LRNo != "" && ObjInvoiceFilter.LRNo != null)
                {
                    sql = sql + " and M.IM_LRNo Like @LRNo";
                }

                // Unlike the LR number, the transport name must match IM_Transport exactly.
                if (ObjInvoiceFilter.TransportName != "" && ObjInvoiceFilter.TransportName != null)
                {
                    sql = sql + " and M.IM_Transport = @TransportName";
                }
                // The value -1 means no bound at all, and both bounds are inclusive. With
                // AmountFrom 500 and AmountTo 1000, bills of 500, 750 and 1000 are kept, and a
                // bill of 1000.01 is dropped.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sql = sql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sql = sql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }

                // A null or empty CustRefNo adds no condition; any other value must match
                // IM_CustRefNo exactly through @CustRefNo.
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    sql = sql + " and M.IM_CustRefNo=@CustRefNo";
                }

                // The ORDER BY sits inside the derived table, so MySQL does not guarantee that the
                // outer rows keep this order; the outer query orders them again below.
                sql += " Order By M.IM_Date, M.IM_InvNo";

                // This closes the inner invoice query and completes the RIGHT JOIN. Each invoice's
                // IM_Id is matched against the R_RefId of the summed 'RCPTC' rows.
                sql += ") leftTable on comm.R_REfId = leftTable.IM_Id";
                // ref lists the R_Id of every 'COMR' reference row. It is joined on the invoice id
                // equalling R_Id itself, not R_RefId. Because this is a LEFT JOIN, invoices
                // without a match stay in the result with a NULL R_Id.
                sql +=" left join (select R_Id from reference where R_Type = 'COMR') ref ";
                
                sql += " on leftTable.IM_Id = ref.R_Id ";
                // This ordering applies to the final joined rows. That is the order in which the
                // list is filled and returned.
                sql += " Order By leftTable.IM_Date, leftTable.IM_InvNo";
                

                MySqlCommand objMySqlCommand = new MySqlCommand(sql, cn);
                // Every parameter is added whether or not its placeholder was appended above.
                objMySqlCommand.Parameters.AddWithValue("@StationType", ObjInvoiceFilter.StationType.ToString());
                objMySqlCommand.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                // The "%" added here turns the LIKE condition into a prefix match. When LRNo is
                // null the bound value is just "%", but that condition is only present when LRNo
                // is non-empty.
                objMySqlCommand.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                objMySqlCommand.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName);
                objMySqlCommand.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo == null ? null : ObjInvoiceFilter.CustRefNo.ToString());

                // Rows are read one at a time while the reader holds the connection, and the
                // reader is closed only after the last row has been mapped.
                MySqlDataReader objMySqlDataReader = objMySqlCommand.ExecuteReader();

                List<Invoice> AgencyList = new List<Invoice>();

                // Numeric columns are parsed from their text form. A NULL column comes back as
                // DBNull, which prints as an empty string, so Convert or int.Parse throws on it,
                // and the whole read then ends in the catch with a null result.
                while (objMySqlDataReader.Read())
                {
                    // amt adds up the nine IM_ChrgNAmt values of this row, and later becomes
                    // ReceivedAmount.
                    double amt = 0;
                    Invoice ObjInvoiceMaster = new Invoice();

                    ObjInvoiceMaster.Id__IM_Id = Convert.ToInt64(objMySqlDataReader["IM_Id"].ToString());
                    ObjInvoiceMaster.MacId__IM_MacId = Convert.ToInt32(objMySqlDataReader["IM_MacId"].ToString());
                    ObjInvoiceMaster.RecordId__IM_RecId = Convert.ToInt32(objMySqlDataReader["IM_RecId"].ToString());
                    ObjInvoiceMaster.UserId__IM_UserId = Convert.ToInt32(objMySqlDataReader["IM_UserId"].ToString());

                    ObjInvoiceMaster.Type__IM_Type = objMySqlDataReader["IM_Type"].ToString();
                    ObjInvoiceMaster.Prefix__IM_Prefix = objMySqlDataReader["IM_Prefix"].ToString();
                    ObjInvoiceMaster.Suffix__IM_Suffix = objMySqlDataReader["IM_Suffix"].ToString();
                    ObjInvoiceMaster.InvNo__IM_InvNo = Convert.ToInt32(objMySqlDataReader["IM_InvNo"].ToString());

                    // SQL NULL arrives as DBNull, whose ToString is empty, so the empty-string
                    // test is what leaves the date unset. The null comparison alone would not
                    // catch a DBNull value.
                    if (objMySqlDataReader["IM_Date"] != null && objMySqlDataReader["IM_Date"].ToString() != "")
                    {
                        ObjInvoiceMaster.Date__IM_Date = Convert.ToDateTime(objMySqlDataReader["IM_Date"].ToString());
                    }

                    ObjInvoiceMaster.InvoiceNumber__IM_InvoiceNo = objMySqlDataReader["IM_InvoiceNo"].ToString();

                    if (objMySqlDataReader["IM_EntryDate"] != null && objMySqlDataReader["IM_EntryDate"].ToString() != "")
                    {
                        ObjInvoiceMaster.EntryDate__IM_EntryDate = Convert.ToDateTime(objMySqlDataReader["IM_EntryDate"].ToString());
                    }

                    ObjInvoiceMaster.OrderNo__IM_OrderNo = objMySqlDataReader["IM_OrderNo"].ToString();


                    ObjInvoiceMaster.ChallanNo__IM_ChallanNo = objMySqlDataReader["IM_ChallanNo"].ToString();

                    if (objMySqlDataReader["IM_ChallanDate"] != null && objMySqlDataReader["IM_ChallanDate"].ToString() != "")
                    {
                        ObjInvoiceMaster.ChallanDate__IM_ChallanDate = Convert.ToDateTime(objMySqlDataReader["IM_ChallanDate"].ToString());
                    }
                    ObjInvoiceMaster.LRNo__IM_LRNo = objMySqlDataReader["IM_LRNo"].ToString();
                    if (objMySqlDataReader["IM_LRDate"] != null && objMySqlDataReader["IM_LRDate"].ToString() != "")
                    {
                        ObjInvoiceMaster.LRDate__IM_LRDate = Convert.ToDateTime(objMySqlDataReader["IM_LRDate"].ToString());
                    }
                    ObjInvoiceMaster.CustRefNo__IM_CustRefNo = objMySqlDataReader["IM_CustRefNo"].ToString();
                    ObjInvoiceMaster.OtherRef__IM_OtherRef = objMySqlDataReader["IM_OtherRef"].ToString();
                    ObjInvoiceMaster.BaleNo__IM_BaleNo = objMySqlDataReader["IM_BaleNo"].ToString();
                    // This value from IM_NoOfBale is replaced further down by the summed Bales
                    // from the invoice lines, so only the line total reaches the caller.
                    ObjInvoiceMaster.NoOFBale__IM_NoOfBale = int.Parse(objMySqlDataReader["IM_NoOfBale"].ToString());
                    ObjInvoiceMaster.CashCredit__IM_CashCredit = objMySqlDataReader["IM_CashCredit"].ToString();
                    ObjInvoiceMaster.PartyId__IM_CPartyId = Convert.ToInt32(objMySqlDataReader["IM_CPartyId"].ToString());
                    ObjInvoiceMaster.CustomerId__IM_CustId = int.Parse(objMySqlDataReader["IM_CustId"].ToString());
                    ObjInvoiceMaster.CustomerAdd__IM_CustAdd = objMySqlDataReader["IM_CustAdd"].ToString();
                    ObjInvoiceMaster.SuppPartyId__IM_SPartyId = Convert.ToInt32(objMySqlDataReader["IM_SPartyId"].ToString());
                    ObjInvoiceMaster.SuppId__IM_SuppId = Convert.ToInt32(objMySqlDataReader["IM_SuppId"].ToString());
                    ObjInvoiceMaster.SalesAccId__IM_SalesAccId = Convert.ToInt32(objMySqlDataReader["IM_SalesAccId"].ToString());
                    ObjInvoiceMaster.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(objMySqlDataReader["IM_SalesDrAccId"].ToString());
                    ObjInvoiceMaster.AgentId__IM_AgentId = Convert.ToInt32(objMySqlDataReader["IM_AgentId"].ToString());

                    // The name columns come from the aliases in the inner select:
                    // PartyNameCustomer is matched on IM_CPartyId, CustomerName on IM_CustId,
                    // PartyNameSupplier on IM_SPartyId, SupplierName on IM_SuppId and AgentName on
                    // IM_AgentId.
                    ObjInvoiceMaster.PartyNameCustomer = objMySqlDataReader["PartyNameCustomer"].ToString();

                    ObjInvoiceMaster.CustName = objMySqlDataReader["CustomerName"].ToString();
                    ObjInvoiceMaster.PartyNameSupplier = objMySqlDataReader["PartyNameSupplier"].ToString();
                    ObjInvoiceMaster.SuppName = objMySqlDataReader["SupplierName"].ToString();
                    ObjInvoiceMaster.AgentName = objMySqlDataReader["AgentName"].ToString();
                    // City is taken from the supplier's account_detail row, because AD is joined
                    // on IM_SuppId, not on the customer.
                    ObjInvoiceMaster.City = objMySqlDataReader["City"].ToString();

                    ObjInvoiceMaster.SubAgentId__IM_SubAgentId = Convert.ToInt32(objMySqlDataReader["IM_SubAgentId"].ToString());
                    ObjInvoiceMaster.HasteId__IM_HasteId = Convert.ToInt32(objMySqlDataReader["IM_HasteId"].ToString());

                    ObjInvoiceMaster.TransportName__IM_Transport = objMySqlDataReader["IM_Transport"].ToString();
                    ObjInvoiceMaster.From__IM_From = objMySqlDataReader["IM_From"].ToString();
                    ObjInvoiceMaster.To__IM_To = objMySqlDataReader["IM_To"].ToString();
                    ObjInvoiceMaster.DeliveryAt__IM_DeliveryAt = objMySqlDataReader["IM_DeliveryAt"].ToString();
                    ObjInvoiceMaster.Freight__IM_Freight = objMySqlDataReader["IM_Freight"].ToString();
                    ObjInvoiceMaster.Weight__IM_Weight = objMySqlDataReader["IM_Weight"].ToString();
                    ObjInvoiceMaster.Courier__IM_Courier = objMySqlDataReader["IM_Courier"].ToString();
                    ObjInvoiceMaster.Insurance__IM_Insurance = objMySqlDataReader["IM_Insurance"].ToString();
                    ObjInvoiceMaster.Rno__IM_RNo = objMySqlDataReader["IM_Rno"].ToString();

                    ObjInvoiceMaster.Remarks1__IM_Remarks1 = objMySqlDataReader["IM_Remarks1"].ToString();
                    ObjInvoiceMaster.Remarks2__IM_Remarks2 = objMySqlDataReader["IM_Remarks2"].ToString();
                    ObjInvoiceMaster.Remarks3__IM_Remarks3 = objMySqlDataReader["IM_Remarks3"].ToString();
                    ObjInvoiceMaster.Note1__IM_Note1 = objMySqlDataReader["IM_Note1"].ToString();
                    ObjInvoiceMaster.Note2__IM_Note2 = objMySqlDataReader["IM_Note2"].ToString();
                    ObjInvoiceMaster.Note3__IM_Note3 = objMySqlDataReader["IM_Note3"].ToString();

                    ObjInvoiceMaster.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(objMySqlDataReader["IM_TotalAmt01"].ToString());
                    ObjInvoiceMaster.Charges01Desc__IM_Charges01Desc = objMySqlDataReader["IM_Charges01Desc"].ToString();
                    ObjInvoiceMaster.Charges01Perc__IM_Charges01Perc = objMySqlDataReader["IM_Charges01Perc"].ToString();
                    ObjInvoiceMaster.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges01Amt"].ToString());

                    ObjInvoiceMaster.Charges02Desc__IM_Charges02Desc = objMySqlDataReader["IM_Charges02Desc"].ToString();
                    ObjInvoiceMaster.Charges02Perc__IM_Charges02Perc = objMySqlDataReader["IM_Charges02Perc"].ToString();
                    ObjInvoiceMaster.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges02Amt"].ToString());
                    ObjInvoiceMaster.Charges03Desc__IM_Charges03Desc = objMySqlDataReader["IM_Charges03Desc"].ToString();
                    ObjInvoiceMaster.Charges03Perc__IM_Charges03Perc = objMySqlDataReader["IM_Charges03Perc"].ToString();
                    ObjInvoiceMaster.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges03Amt"].ToString());
                    ObjInvoiceMaster.Charges04Desc__IM_Charges04Desc = objMySqlDataReader["IM_Charges04Desc"].ToString();
                    ObjInvoiceMaster.Charges04Perc__IM_Charges04Perc = objMySqlDataReader["IM_Charges04Perc"].ToString();
                    ObjInvoiceMaster.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges04Amt"].ToString());
                    ObjInvoiceMaster.Charges05Desc__IM_Charges05Desc = objMySqlDataReader["IM_Charges05Desc"].ToString();
                    ObjInvoiceMaster.Charges05Perc__IM_Charges05Perc = objMySqlDataReader["IM_Charges05Perc"].ToString();
                    ObjInvoiceMaster.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges05Amt"].ToString());

                    ObjInvoiceMaster.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(objMySqlDataReader["IM_TotalAmt02"].ToString());
                    ObjInvoiceMaster.Tax01Desc__IM_Tax01Desc = objMySqlDataReader["IM_Tax01Desc"].ToString();
                    ObjInvoiceMaster.Tax01Perc__IM_Tax01Perc = objMySqlDataReader["IM_Tax01Perc"].ToString();
                    ObjInvoiceMaster.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(objMySqlDataReader["IM_Tax01Amt"].ToString());

                    ObjInvoiceMaster.Tax02Desc__IM_Tax02Desc = objMySqlDataReader["IM_Tax02Desc"].ToString();
                    ObjInvoiceMaster.Tax02Perc__IM_Tax02Perc = objMySqlDataReader["IM_Tax02Perc"].ToString();
                    ObjInvoiceMaster.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(objMySqlDataReader["IM_Tax02Amt"].ToString());
                    ObjInvoiceMaster.Tax03Des__IM_Tax03Desc = objMySqlDataReader["IM_Tax03Desc"].ToString();
                    ObjInvoiceMaster.Tax03Perc__IM_Tax03Perc = objMySqlDataReader["IM_Tax03Perc"].ToString();
                    ObjInvoiceMaster.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(objMySqlDataReader["IM_Tax03Amt"].ToString());
                    ObjInvoiceMaster.Tax04Desc__IM_Tax04Desc = objMySqlDataReader["IM_Tax04Desc"].ToString();
                    ObjInvoiceMaster.Tax04Perc__IM_Tax04Perc = objMySqlDataReader["IM_Tax04Perc"].ToString();
                    ObjInvoiceMaster.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(objMySqlDataReader["IM_Tax04Amt"].ToString());
                    ObjInvoiceMaster.Tax05Desc__IM_Tax05Desc = objMySqlDataReader["IM_Tax05Desc"].ToString();
                    ObjInvoiceMaster.Tax05Perc__IM_Tax05Perc = objMySqlDataReader["IM_Tax05Perc"].ToString();
                    ObjInvoiceMaster.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(objMySqlDataReader["IM_Tax05Amt"].ToString());

                    ObjInvoiceMaster.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(objMySqlDataReader["IM_TotalAmt03"].ToString());
                    ObjInvoiceMaster.Charges06Desc__IM_Charges06Desc = objMySqlDataReader["IM_Charges06Desc"].ToString();
                    ObjInvoiceMaster.Charges06Perc__IM_Charges06Perc = objMySqlDataReader["IM_Charges06Perc"].ToString();
                    ObjInvoiceMaster.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges06Amt"].ToString());
                    ObjInvoiceMaster.Charges07Desc__IM_Charges07Desc = objMySqlDataReader["IM_Charges07Desc"].ToString();
                    ObjInvoiceMaster.Charges07Perc__IM_Charges07Perc = objMySqlDataReader["IM_Charges07Perc"].ToString();
                    ObjInvoiceMaster.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges07Amt"].ToString());
                    ObjInvoiceMaster.Charges08Desc__IM_Charges08Desc = objMySqlDataReader["IM_Charges08Desc"].ToString();
                    ObjInvoiceMaster.Charges08Perc__IM_Charges08Perc = objMySqlDataReader["IM_Charges08Perc"].ToString();
                    ObjInvoiceMaster.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges08Amt"].ToString());
                    ObjInvoiceMaster.Charges09Desc__IM_Charges09Desc = objMySqlDataReader["IM_Charges09Desc"].ToString();
                    ObjInvoiceMaster.Charges09Perc__IM_Charges09Perc = objMySqlDataReader["IM_Charges09Perc"].ToString();
                    ObjInvoiceMaster.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges09Amt"].ToString());
                    ObjInvoiceMaster.Charges10Desc__IM_Charges10Desc = objMySqlDataReader["IM_Charges10Desc"].ToString();
                    ObjInvoiceMaster.Charges10Perc__IM_Charges10Perc = objMySqlDataReader["IM_Charges10Perc"].ToString();
                    ObjInvoiceMaster.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges10Amt"].ToString());

                    ObjInvoiceMaster.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(objMySqlDataReader["IM_TotalAmt04"].ToString());
                    ObjInvoiceMaster.tax06Desc__IM_Tax06Desc = objMySqlDataReader["IM_Tax06Desc"].ToString();
                    ObjInvoiceMaster.Tax06Perc__IM_Tax06Perc = objMySqlDataReader["IM_Tax06Perc"].ToString();
                    ObjInvoiceMaster.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(objMySqlDataReader["IM_Tax06Amt"].ToString());
                    ObjInvoiceMaster.tax07Desc__IM_Tax07Desc = objMySqlDataReader["IM_Tax07Desc"].ToString();
                    ObjInvoiceMaster.Tax07Perc__IM_Tax07Perc = objMySqlDataReader["IM_Tax07Perc"].ToString();
                    ObjInvoiceMaster.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(objMySqlDataReader["IM_Tax07Amt"].ToString());
                    ObjInvoiceMaster.tax08Desc__IM_Tax08Desc = objMySqlDataReader["IM_Tax08Desc"].ToString();
                    ObjInvoiceMaster.Tax08Perc__IM_Tax08Perc = objMySqlDataReader["IM_Tax08Perc"].ToString();
                    ObjInvoiceMaster.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(objMySqlDataReader["IM_Tax08Amt"].ToString());
                    ObjInvoiceMaster.tax09Desc__IM_Tax09Desc = objMySqlDataReader["IM_Tax09Desc"].ToString();
                    ObjInvoiceMaster.Tax09Perc__IM_Tax09Perc = objMySqlDataReader["IM_Tax09Perc"].ToString();
                    ObjInvoiceMaster.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(objMySqlDataReader["IM_Tax09Amt"].ToString());
                    ObjInvoiceMaster.tax10Desc__IM_Tax10Desc = objMySqlDataReader["IM_Tax10Desc"].ToString();
                    ObjInvoiceMaster.Tax10Perc__IM_Tax10Perc = objMySqlDataReader["IM_Tax10Perc"].ToString();
                    ObjInvoiceMaster.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(objMySqlDataReader["IM_Tax10Amt"].ToString());

                    ObjInvoiceMaster.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(objMySqlDataReader["IM_TotalAmt05"].ToString());
                    ObjInvoiceMaster.Charges11Desc__IM_Charges11Desc = objMySqlDataReader["IM_Charges11Desc"].ToString();
                    ObjInvoiceMaster.Charges11Perc__IM_Charges11Perc = objMySqlDataReader["IM_Charges11Perc"].ToString();
                    ObjInvoiceMaster.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges11Amt"].ToString());
                    ObjInvoiceMaster.Charges12Desc__IM_Charges12Desc = objMySqlDataReader["IM_Charges12Desc"].ToString();
                    ObjInvoiceMaster.Charges12Perc__IM_Charges12Perc = objMySqlDataReader["IM_Charges12Perc"].ToString();
                    ObjInvoiceMaster.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges12Amt"].ToString());
                    ObjInvoiceMaster.Charges13Desc__IM_Charges13Desc = objMySqlDataReader["IM_Charges13Desc"].ToString();
                    ObjInvoiceMaster.Charges13Perc__IM_Charges13Perc = objMySqlDataReader["IM_Charges13Perc"].ToString();
                    ObjInvoiceMaster.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges13Amt"].ToString());
                    ObjInvoiceMaster.Charges14Desc__IM_Charges14Desc = objMySqlDataReader["IM_Charges14Desc"].ToString();
                    ObjInvoiceMaster.Charges14Perc__IM_Charges14Perc = objMySqlDataReader["IM_Charges14Perc"].ToString();
                    ObjInvoiceMaster.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges14Amt"].ToString());
                    ObjInvoiceMaster.Charges15Desc__IM_Charges15Desc = objMySqlDataReader["IM_Charges15Desc"].ToString();
                    ObjInvoiceMaster.Charges15Perc__IM_Charges15Perc = objMySqlDataReader["IM_Charges15Perc"].ToString();
                    ObjInvoiceMaster.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(objMySqlDataReader["IM_Charges15Amt"].ToString());

                    ObjInvoiceMaster.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(objMySqlDataReader["IM_TotalAmt06"].ToString());


                    ObjInvoiceMaster.RoundOff__IM_RndOff = Convert.ToDouble(objMySqlDataReader["IM_RndOff"].ToString());

                    // TotalQty is the sum of IT_PCs over this invoice's lines, taken from the tb
                    // derived table.
                    ObjInvoiceMaster.TotalQuntityBill = Convert.ToDouble(objMySqlDataReader["TotalQty"].ToString());

                    ObjInvoiceMaster.BillAmt__IM_BillAmt = Convert.ToDouble(objMySqlDataReader["IM_BillAmt"].ToString());

                    // CommAmount is NULL for invoices with no 'RCPTC' reference rows. In that case
                    // RcvdCommAmount is not assigned here and keeps whatever value the Invoice
                    // object starts with.
                    if (objMySqlDataReader["CommAmount"] != null && objMySqlDataReader["CommAmount"].ToString() != "")
                    {
                        ObjInvoiceMaster.RcvdCommAmount = Convert.ToDouble(objMySqlDataReader["CommAmount"].ToString());
                    }

                    // Each of the nine Chrg amounts is both stored on the Invoice and added to
                    // amt. The same nine columns make up the Paid/UnPaid condition in the SQL, so
                    // this sum and that filter must stay in step.
                    ObjInvoiceMaster.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(objMySqlDataReader["IM_Chrg1Amt"].ToString());
                    amt = amt + Convert.ToDouble(objMySqlDataReader["IM_Chrg1Amt"].ToString());

                    ObjInvoiceMaster.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(objMySqlDataReader["IM_Chrg2Amt"].ToString());
                    amt = amt + Convert.ToDouble(objMySqlDataReader["IM_Chrg2Amt"].ToString());
                    ObjInvoiceMaster.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(objMySqlDataReader["IM_Chrg3Amt"].ToString());
                    amt = amt + Convert.ToDouble(objMySqlDataReader["IM_Chrg3Amt"].ToString());
                    ObjInvoiceMaster.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(objMySqlDataReader["IM_Chrg4Amt"].ToString());
                    amt = amt + Convert.ToDouble(objMySqlDataReader["IM_Chrg4Amt"].ToString());
                    ObjInvoiceMaster.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(objMySqlDataReader["IM_Chrg5Amt"].ToString());
                    amt = amt + Convert.ToDouble(objMySqlDataReader["IM_Chrg5Amt"].ToString());
                    ObjInvoiceMaster.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(objMySqlDataReader["IM_Chrg6Amt"].ToString());
                    amt = amt + Convert.ToDouble(objMySqlDataReader["IM_Chrg6Amt"].ToString());
                    ObjInvoiceMaster.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(objMySqlDataReader["IM_Chrg7Amt"].ToString());
                    amt = amt + Convert.ToDouble(objMySqlDataReader["IM_Chrg7Amt"].ToString());
                    ObjInvoiceMaster.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(objMySqlDataReader["IM_Chrg8Amt"].ToString());
                    amt = amt + Convert.ToDouble(objMySqlDataReader["IM_Chrg8Amt"].ToString());
                    ObjInvoiceMaster.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(objMySqlDataReader["IM_Chrg9Amt"].ToString());
                    amt = amt + Convert.ToDouble(objMySqlDataReader["IM_Chrg9Amt"].ToString());
                    ObjInvoiceMaster.NetAmt__IM_NetAmt = Convert.ToDouble(objMySqlDataReader["IM_NetAmt"].ToString());

                    // ReceivedAmount is the total of IM_Chrg1Amt through IM_Chrg9Amt, so the six
                    // amounts in between do not count toward it.
                    ObjInvoiceMaster.ReceivedAmount = amt;

                    if (objMySqlDataReader["IM_RcvdDate"] != null && objMySqlDataReader["IM_RcvdDate"].ToString() != "")
                    {
                        ObjInvoiceMaster.RcvdDate__IM_RcvdDate = Convert.ToDateTime(objMySqlDataReader["IM_RcvdDate"].ToString());
                    }
                    
                    // PendingAmount is computed only when IM_NetAmt is non-zero; otherwise it
                    // keeps the Invoice's own starting value. For example, a bill of 1000 with
                    // Chrg1 300, Chrg2 200 and the rest 0 gives ReceivedAmount 500 and
                    // PendingAmount 500.
                    if (ObjInvoiceMaster.NetAmt__IM_NetAmt != 0)
                    {
                        ObjInvoiceMaster.PendingAmount = ObjInvoiceMaster.BillAmt__IM_BillAmt - ObjInvoiceMaster.ReceivedAmount;
                    }

                    // ReceivedClear is set to "T" only on exact equality of the two doubles. A
                    // bill of 1000 with Chrg amounts of 600 and 400 gets "T"; any other total
                    // leaves ReceivedClear at the Invoice's starting value.
                    if (ObjInvoiceMaster.BillAmt__IM_BillAmt == ObjInvoiceMaster.ReceivedAmount)
                    {
                        ObjInvoiceMaster.ReceivedClear = "T";
                    }
                    ObjInvoiceMaster.AddInStock__IM_AddInStock = objMySqlDataReader["IM_AddInStock"].ToString();
                    // The voucher id is parsed as a 64-bit value, like IM_Id. Most of the other
                    // ids are parsed as 32-bit values.
                    ObjInvoiceMaster.VoucherId__IM_VoucherId = Convert.ToInt64(objMySqlDataReader["IM_VoucherId"].ToString());
                    ObjInvoiceMaster.PymtDays__IM_PymtDays = Convert.ToInt32(objMySqlDataReader["IM_PymtDays"].ToString());
                    ObjInvoiceMaster.PaymentRemarks__IM_PaymentRemarks = objMySqlDataReader["IM_PaymentRemarks"].ToString();


                    // Only IM_ChallanIds is guarded among the text columns. For the other text
                    // columns, a NULL simply becomes an empty string through ToString.
                    if (objMySqlDataReader["IM_ChallanIds"] != null && objMySqlDataReader["IM_ChallanIds"].ToString() != "")
                    {
                        ObjInvoiceMaster.ChallanId__IM_ChallanIds = objMySqlDataReader["IM_ChallanIds"].ToString();
                    }
                    ObjInvoiceMaster.Paid__IM_Paid = objMySqlDataReader["IM_Paid"].ToString();
                    ObjInvoiceMaster.Cleared__IM_Cleared = objMySqlDataReader["IM_Cleared"].ToString();

                    // This overwrites the IM_NoOfBale value read earlier with the Bales sum from
                    // tb. int.Parse throws if that sum is not whole-number text, which sends the
                    // call to the catch.
                    ObjInvoiceMaster.NoOFBale__IM_NoOfBale = int.Parse(objMySqlDataReader["Bales"].ToString());
                    ObjInvoiceMaster.CommPer__IM_CommPer = Convert.ToDouble(objMySqlDataReader["IM_CommPer"].ToString());
                    ObjInvoiceMaster.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(objMySqlDataReader["IM_AgentCommPer"].ToString());

                  
                    // R_Id is present only when a 'COMR' reference row has an R_Id equal to this
                    // invoice's id. Otherwise RefId is left unassigned.
                    if (objMySqlDataReader["R_Id"] != null && objMySqlDataReader["R_Id"].ToString() != "")
                    {
                        ObjInvoiceMaster.RefId__IM_RefId = Convert.ToInt64(objMySqlDataReader["R_Id"].ToString());
                    }

                    AgencyList.Add(ObjInvoiceMaster);
                }
               
                // The reader is closed once every row has been mapped, and the list is returned in
                // the outer query's date and number order.
                objMySqlDataReader.Close();
                return AgencyList;
            }
            catch (Exception Ex)
            {
                // The message combines the runtime type name, this method's name, and the
                // exception's message and source. The same text is shown to the user and then
                // written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null instead of an empty list lets callers tell a failure apart from a
                // query that found no invoices.
                return null;
            }
        }

    }
}
