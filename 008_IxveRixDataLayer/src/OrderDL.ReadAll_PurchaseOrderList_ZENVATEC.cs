/*
 * Builds one MySQL query from an InvoiceFilter, runs it, and turns each returned row into an
 * Order, returning the list sorted by date and then invoice number. The inner select takes
 * order_master rows joined to their customer, sales, haste and transport accounts and to the
 * customer's city, plus the summed piece count of each order's lines. Filters are appended as text
 * in a fixed order, and the parenthesis that closes the inner select must come after the last of
 * them. The outer select then left-joins three things: pieces received through purchase challans,
 * pieces on purchase lines with no challan, and the count of manually cleared lines. On any
 * exception the message is shown in a dialog and logged, and null is returned instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using IxveRix.Defination;
using LorraTor;
using Weldano;
namespace IxveRix.DataLayer
{
    public partial class OrderDL 
    {
        #region Method - Reading 
        /// <summary>
        /// Returns an empty list when no row matches and null when anything throws, so callers must
        /// tell the two apart. The filter object passed in can be changed: an LRNo of "null" is
        /// reset to an empty string.
        /// </summary>
        public List<Order> ReadAll_PurchaseOrderList_ZENVATEC(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // cn is a field shared with the rest of OrderDL. It is replaced here by the result
                // of ConnectForReader(0) and is then used as the command's connection.
                cn = objCmp.ConnectForReader(0);
                List<Order> objOrderList = new List<Order>();

                string sqltext = "";

                // Both dates are formatted as yyyy-MM-dd and compared against date(M.IM_Date), so
                // time parts are dropped on both sides and every row on the ToDate day is
                // included.
                String FromDateYear = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String ToDateYear = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The inner select uses comma joins, which act as inner joins. An order is left
                // out if it is missing its customer, sales account, city row, haste or transport
                // account, or if it has no order_transaction lines.
                sqltext += "select * from  ( select M.*,tb.*, A.Am_AccName CustName ,B.AM_AccName SalesAccName, C.AD_City City,E.AM_AccName HasteName ,T.AM_AccName TransportName  ";
                sqltext += "  from order_master M, account_master A, account_master B,account_detail C,account_master E ,account_master T ,";
                // tb sums IT_PCs per id over all order_transaction lines and is matched to
                // M.IM_Id; its TotalQty later becomes TotalQuntityBill.
                sqltext += "  (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from order_transaction T group by T.IT_Id) tb ";
                sqltext += " where  M.IM_CustId=A.AM_AccId  and M.IM_Id=tb.ItemId  and  M.IM_SalesAccId= B.Am_AccId  and M.IM_CustId = C.AD_AccId and M.IM_TransportId = T.Am_AccId  and E.AM_AccId = M.IM_HasteId";

                // A CustId of 0 means all customers; any other value, a negative one included,
                // restricts the result to that customer. These numeric ids and the amounts further
                // down are appended as text, not bound as parameters.
                if (ObjInvoiceFilter.CustId != 0)
                    sqltext += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";

                // UserId and TransportId only filter when they are positive; zero or a negative
                // value leaves them unrestricted.
                if (ObjInvoiceFilter.UserId > 0)
                    sqltext += " and M.IM_UserId=" + ObjInvoiceFilter.UserId + "";

                if (ObjInvoiceFilter.TransportId > 0)
                    sqltext += " and M.IM_TransportId=" + ObjInvoiceFilter.TransportId + "";
                // The invoice-number range is bound from strStartNum and strEndNum whenever
                // InvoiceNo's text form is non-empty.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    sqltext += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";

                // The text "null", in any letter case, selects orders whose order number is an
                // empty string, because LRNo is cleared before @OrderNo is bound. Any other
                // non-empty LRNo is a prefix match: "PO1" binds @OrderNoLike as "PO1%". An empty
                // LRNo adds no condition.
                if (ObjInvoiceFilter.LRNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.LRNo = "";
                    sqltext += " and M.IM_OrderNo = @OrderNo";
                }
                else if (ObjInvoiceFilter.LRNo != null)
                {
                    if (ObjInvoiceFilter.LRNo != "")
                    {
                        sqltext += " and M.IM_OrderNo like @OrderNoLike";
                    }
                }

                

                // City uses the same convention. "null" in any case selects customers whose city
                // is an empty string, an empty value adds nothing, and anything else must match
                // exactly.
                if (ObjInvoiceFilter.City.ToLower() == "null")
                {
                    sqltext += " and C.AD_City = ''";
                }
                else if (ObjInvoiceFilter.City.ToString() != "")
                {
                    sqltext += " and C.AD_City = @City";
                }

                // DeliveryAt follows the same "null", empty and exact-match rules as City, applied
                // to the order's own IM_DeliveryAt column.
                if (ObjInvoiceFilter.DeliveryAt.ToLower() == "null")
                {
                    sqltext += " and M.IM_DeliveryAt = '' ";
                }
                else if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    sqltext += " and M.IM_DeliveryAt = @DeliveryAt";
                }
                // A value of -1 turns a bound off, while 0 is still a real bound. With AmountFrom
                // 1000 and AmountTo -1, only orders whose IM_BillAmt is at least 1000 are kept.
                if (ObjInvoiceFilter.AmountFrom != -1)
                    sqltext += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                if (ObjInvoiceFilter.AmountTo != -1)
                    sqltext += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                // An empty Flag means no cleared filter. "T" keeps orders whose IM_Cleared equals
                // T through @Flag; any other non-empty value keeps orders whose IM_Cleared is not
                // T.
                if (ObjInvoiceFilter.Flag != "")
                {
                    if (ObjInvoiceFilter.Flag != "T")
                    {
                        sqltext += " and M.IM_Cleared != 'T'";
                    }
                    else
                    {
                        sqltext += " and M.IM_Cleared = @Flag";
                    }
                }


                // A null LastYearFlag and any value other than "T" both end up on the
                // current-period path, which adds the same conditions in either case.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The opening parenthesis here is closed at the end of the month
                        // condition. The date range and the month range therefore form one OR
                        // group, joined to the other filters by AND.
                        sqltext += " And (date(M.IM_Date) BETWEEN('" + FromDateYear + "') and ('" + ToDateYear + "')";
                        // With AmiMonthId 0 the month range is 1 to 12, which every non-null
                        // IM_Date satisfies, so the date range no longer narrows the result.
                        // Otherwise the months of FromDate and ToDate are used. Months 4 and 6
                        // accept rows from April to June of any year. Months 11 and 2 match
                        // nothing through the month part, so only the date range applies.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                            sqltext += "  or month(M.IM_Date)  between ('" + 1 + "') and ('" + 12 + "')  ) ";
                        else
                            sqltext += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                    }
                    else
                    {

                        // IM_Year is pinned to the current year only when the requested range lies
                        // wholly inside Company's FromDate to ToDate. A range that reaches outside
                        // it relies on the date condition alone.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            sqltext += " And M.IM_Year = @Year ";
                        }
                        sqltext += "  and  date(M.IM_Date) BETWEEN  ('" + FromDateYear + "') and ('" + ToDateYear + "')";
                    }

                }
                else
                {
                    // Same rule as the branch above, for a filter whose LastYearFlag is null.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        sqltext += " And M.IM_Year = @Year ";
                    }
                    sqltext += "  and  date(M.IM_Date) BETWEEN  ('" + FromDateYear + "') and ('" + ToDateYear + "')";
                }


                // This parenthesis closes the inner select opened after "select * from". The
                // Prefix condition is applied in every case, comparing IM_Prefix to the text form
                // of the filter's Type.
                sqltext += " and M.IM_Prefix = @Prefix )";

                // The outer joins are left joins, so an order with no received pieces or no
                // manually cleared lines still appears, with NULL in RcvdPcs, RcvdInvPcs or
                // manualcleared.
                sqltext += " IM1 left join (select sum(It_Pcs) RcvdPcs,It_OrderId OrderId from purchasechallan_transaction   group by It_OrderId) cm1 ";
                sqltext += "on IM1.IM_Id = CM1.OrderId ";
                // Only purchase lines whose IT_CHALLANID is 0 are summed here; lines tied to a
                // challan are left out of RcvdInvPcs.
                sqltext += "left join (select sum(It_Pcs) RcvdInvPcs,It_OrderId ,IT_CHALLANID from purchase_transaction where IT_CHALLANID = 0 group by It_OrderId) Inv on IM1.IM_ID = Inv.it_Orderid  ";
                // Only lines whose it_manualcleared equals T are counted, per order id, and the
                // count becomes ManualCleared.
                sqltext += "left join (select IT_Id ItemId1,count(IT_manualcleared) manualcleared from order_transaction where it_manualcleared = 'T' group by IT_Id) tb1 on IM1.IM_Id=tb1.ItemId1 "; 

                

                // Rows on the same date are ordered by invoice number.
                sqltext += " Order by IM1.IM_Date, IM1.IM_InvoiceNo";
                MySqlCommand cmd = new MySqlCommand(sqltext, cn);
                // Every parameter is bound whether or not its placeholder was appended above, so a
                // new condition that uses one of these names needs no extra binding.
                cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                cmd.Parameters.AddWithValue("@OrderNo", ObjInvoiceFilter.LRNo);
                cmd.Parameters.AddWithValue("@OrderNoLike", ObjInvoiceFilter.LRNo + "%");
                cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                cmd.Parameters.AddWithValue("@Flag", ObjInvoiceFilter.Flag);
                // @Year is the text form of objCmp.CurrentYear and is compared with IM_Year.
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                cmd.Parameters.AddWithValue("@Prefix", Convert.ToString(ObjInvoiceFilter.Type));

                MySqlDataReader rowOrder = cmd.ExecuteReader();

                // Each row yields one Order. A conversion failure on any row throws, sends control
                // to the catch block and discards the rows already read.
                while (rowOrder.Read())
                {
                    double RcvdPcs = 0;
                    double RcvdInvPcs = 0;

                    Order objOrder = new Order();

                    objOrder.Id__IM_Id = Convert.ToInt64(rowOrder["IM_Id"].ToString());
                    objOrder.MacId__IM_MacId = Convert.ToInt32(rowOrder["IM_MacId"].ToString());
                    objOrder.RecordId__IM_RecId = Convert.ToInt32(rowOrder["IM_RecId"].ToString());
                    objOrder.UserId__IM_UserId = Convert.ToInt32(rowOrder["IM_UserId"].ToString());
                    objOrder.Type__IM_Type = rowOrder["IM_Type"].ToString();
                    objOrder.Year__IM_Year = rowOrder["IM_Year"].ToString();
                    // Guarded columns are set only when non-empty. For a NULL the indexer returns
                    // DBNull rather than null, so the empty-string test is the one that skips it,
                    // and the property keeps its default.
                    if (rowOrder["IM_TaxTypeId"] != null && rowOrder["IM_TaxTypeId"].ToString() != "")
                        objOrder.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(rowOrder["IM_TaxTypeId"].ToString());
                    if (rowOrder["IM_InvoiceTypeId"] != null && rowOrder["IM_InvoiceTypeId"].ToString() != "")
                        objOrder.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(rowOrder["IM_InvoiceTypeId"].ToString());

                    objOrder.Prefix__IM_Prefix = rowOrder["IM_Prefix"].ToString();
                    objOrder.Suffix__IM_Suffix = rowOrder["IM_Suffix"].ToString();
                    objOrder.InvNo__IM_InvNo = Convert.ToInt32(rowOrder["IM_InvNo"].ToString());

                    if (rowOrder["IM_Date"] != null && rowOrder["IM_Date"].ToString() != "")
                        objOrder.Date__IM_Date = Convert.ToDateTime(rowOrder["IM_Date"].ToString());
                    objOrder.InvoiceNumber__IM_InvoiceNo = rowOrder["IM_InvoiceNo"].ToString();
                    if (rowOrder["IM_EntryDate"] != null && rowOrder["IM_EntryDate"].ToString() != "")
                        objOrder.EntryDate__IM_EntryDate = Convert.ToDateTime(rowOrder["IM_EntryDate"].ToString());
                    objOrder.OrderNo__IM_OrderNo = rowOrder["IM_OrderNo"].ToString();
                    if (rowOrder["IM_OrderDate"] != null && rowOrder["IM_OrderDate"].ToString() != "")
                        objOrder.OrderDate__IM_OrderDate = Convert.ToDateTime(rowOrder["IM_OrderDate"].ToString());
                    objOrder.ChallanNo__IM_ChallanNo = rowOrder["IM_ChallanNo"].ToString();
                    if (rowOrder["IM_ChallanDate"] != null && rowOrder["IM_ChallanDate"].ToString() != "")
                        objOrder.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rowOrder["IM_ChallanDate"].ToString());
                    objOrder.LRNo__IM_LRNo = rowOrder["IM_LRNo"].ToString();
                    if (rowOrder["IM_LRDate"] != null && rowOrder["IM_LRDate"].ToString() != "")
                        objOrder.LRDate__IM_LRDate = Convert.ToDateTime(rowOrder["IM_LRDate"].ToString());
                    objOrder.CustRefNo__IM_CustRefNo = rowOrder["IM_CustRefNo"].ToString();
                    objOrder.OtherRef__IM_OtherRef = rowOrder["IM_OtherRef"].ToString();
                    objOrder.BaleNo__IM_BaleNo = rowOrder["IM_BaleNo"].ToString();
                    objOrder.NoOFBale__IM_NoOfBale = int.Parse(rowOrder["IM_NoOfBale"].ToString());
                    objOrder.CashCredit__IM_CashCredit = rowOrder["IM_CashCredit"].ToString();
                    objOrder.PartyId__IM_CPartyId = Convert.ToInt32(rowOrder["IM_CPartyId"].ToString());
                    objOrder.CustomerAdd__IM_CustAdd = rowOrder["IM_CustAdd"].ToString();
                    objOrder.CustomerId__IM_CustId = int.Parse(rowOrder["IM_CustId"].ToString());
                    // CustName and City come from the aliased join columns of the customer account
                    // and its detail row, not from order_master.
                    objOrder.CustName = rowOrder["CustName"].ToString();
                    objOrder.City = rowOrder["City"].ToString();
                    objOrder.SuppPartyId__IM_SPartyId = Convert.ToInt32(rowOrder["IM_SPartyId"].ToString());
                    objOrder.SalesAccId__IM_SalesAccId = Convert.ToInt32(rowOrder["IM_SalesAccId"].ToString());
                    if (rowOrder["IM_Tax1AccId"] != null && rowOrder["IM_Tax1AccId"].ToString() != "")
                        objOrder.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(rowOrder["IM_Tax1AccId"].ToString());
                    if (rowOrder["IM_Tax2AccId"] != null && rowOrder["IM_Tax2AccId"].ToString() != "")
                        objOrder.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(rowOrder["IM_Tax2AccId"].ToString());
                    objOrder.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rowOrder["IM_SalesDrAccId"].ToString());
                    objOrder.AgentId__IM_AgentId = Convert.ToInt32(rowOrder["IM_AgentId"].ToString());
                    objOrder.TransportId__IM_TransportId = Convert.ToInt32(rowOrder["IM_TransportId"].ToString());
                    // TransportName, SalesAccName and HasteName likewise come from the joined
                    // account rows matched by the order's ids.
                    objOrder.TransportName = rowOrder["TransportName"].ToString();
                    objOrder.SalesAccName = rowOrder["SalesAccName"].ToString();
                    objOrder.SubAgentId__IM_SubAgentId = Convert.ToInt32(rowOrder["IM_SubAgentId"].ToString());
                    objOrder.HasteId__IM_HasteId = Convert.ToInt32(rowOrder["IM_HasteId"].ToString());
                    objOrder.HasteName = rowOrder["HasteName"].ToString();
                    // IM_Transport is a text column on the order itself and is read separately
                    // from TransportName, which comes from the transport account.
                    objOrder.TransportName__IM_Transport = rowOrder["IM_Transport"].ToString();
                    objOrder.From__IM_From = rowOrder["IM_From"].ToString();
                    objOrder.To__IM_To = rowOrder["IM_To"].ToString();
                    objOrder.DeliveryAt__IM_DeliveryAt = rowOrder["IM_DeliveryAt"].ToString();
                    objOrder.Freight__IM_Freight = rowOrder["IM_Freight"].ToString();
                    objOrder.Weight__IM_Weight = rowOrder["IM_Weight"].ToString();
                    objOrder.Courier__IM_Courier = rowOrder["IM_Courier"].ToString();
                    objOrder.Insurance__IM_Insurance = rowOrder["IM_Insurance"].ToString();
                    objOrder.Rno__IM_RNo = rowOrder["IM_Rno"].ToString();
                    objOrder.Remarks1__IM_Remarks1 = rowOrder["IM_Remarks1"].ToString();
                    objOrder.Remarks2__IM_Remarks2 = rowOrder["IM_Remarks2"].ToString();
                    objOrder.Remarks3__IM_Remarks3 = rowOrder["IM_Remarks3"].ToString();
                    objOrder.Note1__IM_Note1 = rowOrder["IM_Note1"].ToString();
                    objOrder.Note2__IM_Note2 = rowOrder["IM_Note2"].ToString();
                    objOrder.Note3__IM_Note3 = rowOrder["IM_Note3"].ToString();
                    // In the charge and tax blocks, the amounts and totals are parsed as double,
                    // while the Desc and Perc columns are kept as strings.
                    objOrder.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rowOrder["IM_TotalAmt01"].ToString());
                    objOrder.Charges01Desc__IM_Charges01Desc = rowOrder["IM_Charges01Desc"].ToString();
                    objOrder.Charges01Perc__IM_Charges01Perc = rowOrder["IM_Charges01Perc"].ToString();
                    objOrder.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rowOrder["IM_Charges01Amt"].ToString());
                    objOrder.Charges02Desc__IM_Charges02Desc = rowOrder["IM_Charges02Desc"].ToString();
                    objOrder.Charges02Perc__IM_Charges02Perc = rowOrder["IM_Charges02Perc"].ToString();
                    objOrder.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rowOrder["IM_Charges02Amt"].ToString());
                    objOrder.Charges03Desc__IM_Charges03Desc = rowOrder["IM_Charges03Desc"].ToString();
                    objOrder.Charges03Perc__IM_Charges03Perc = rowOrder["IM_Charges03Perc"].ToString();
                    objOrder.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rowOrder["IM_Charges03Amt"].ToString());
                    objOrder.Charges04Desc__IM_Charges04Desc = rowOrder["IM_Charges04Desc"].ToString();
                    objOrder.Charges04Perc__IM_Charges04Perc = rowOrder["IM_Charges04Perc"].ToString();
                    objOrder.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rowOrder["IM_Charges04Amt"].ToString());
                    objOrder.Charges05Desc__IM_Charges05Desc = rowOrder["IM_Charges05Desc"].ToString();
                    objOrder.Charges05Perc__IM_Charges05Perc = rowOrder["IM_Charges05Perc"].ToString();
                    objOrder.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rowOrder["IM_Charges05Amt"].ToString());
                    objOrder.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rowOrder["IM_TotalAmt02"].ToString());
                    objOrder.Tax01Desc__IM_Tax01Desc = rowOrder["IM_Tax01Desc"].ToString();
                    objOrder.Tax01Perc__IM_Tax01Perc = rowOrder["IM_Tax01Perc"].ToString();
                    objOrder.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rowOrder["IM_Tax01Amt"].ToString());
                    objOrder.Tax02Desc__IM_Tax02Desc = rowOrder["IM_Tax02Desc"].ToString();
                    objOrder.Tax02Perc__IM_Tax02Perc = rowOrder["IM_Tax02Perc"].ToString();
                    objOrder.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rowOrder["IM_Tax02Amt"].ToString());
                    objOrder.Tax03Des__IM_Tax03Desc = rowOrder["IM_Tax03Desc"].ToString();
                    objOrder.Tax03Perc__IM_Tax03Perc = rowOrder["IM_Tax03Perc"].ToString();
                    objOrder.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rowOrder["IM_Tax03Amt"].ToString());
                    objOrder.Tax04Desc__IM_Tax04Desc = rowOrder["IM_Tax04Desc"].ToString();
                    objOrder.Tax04Perc__IM_Tax04Perc = rowOrder["IM_Tax04Perc"].ToString();
                    objOrder.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rowOrder["IM_Tax04Amt"].ToString());
                    objOrder.Tax05Desc__IM_Tax05Desc = rowOrder["IM_Tax05Desc"].ToString();
                    objOrder.Tax05Perc__IM_Tax05Perc = rowOrder["IM_Tax05Perc"].ToString();
                    objOrder.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rowOrder["IM_Tax05Amt"].ToString());
                    objOrder.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rowOrder["IM_TotalAmt03"].ToString());
                    objOrder.Charges06Desc__IM_Charges06Desc = rowOrder["IM_Charges06Desc"].ToString();
                    objOrder.Charges06Perc__IM_Charges06Perc = rowOrder["IM_Charges06Perc"].ToString();
                    objOrder.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rowOrder["IM_Charges06Amt"].ToString());
                    objOrder.Charges07Desc__IM_Charges07Desc = rowOrder["IM_Charges07Desc"].ToString();
                    objOrder.Charges07Perc__IM_Charges07Perc = rowOrder["IM_Charges07Perc"].ToString();
                    objOrder.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rowOrder["IM_Charges07Amt"].ToString());
                    objOrder.Charges08Desc__IM_Charges08Desc = rowOrder["IM_Charges08Desc"].ToString();
                    objOrder.Charges08Perc__IM_Charges08Perc = rowOrder["IM_Charges08Perc"].ToString();
                    objOrder.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rowOrder["IM_Charges08Amt"].ToString());
                    objOrder.Charges09Desc__IM_Charges09Desc = rowOrder["IM_Charges09Desc"].ToString();
                    objOrder.Charges09Perc__IM_Charges09Perc = rowOrder["IM_Charges09Perc"].ToString();
                    objOrder.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rowOrder["IM_Charges09Amt"].ToString());
                    objOrder.Charges10Desc__IM_Charges10Desc = rowOrder["IM_Charges10Desc"].ToString();
                    objOrder.Charges10Perc__IM_Charges10Perc = rowOrder["IM_Charges10Perc"].ToString();
                    objOrder.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rowOrder["IM_Charges10Amt"].ToString());
                    objOrder.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rowOrder["IM_TotalAmt04"].ToString());
                    objOrder.tax06Desc__IM_Tax06Desc = rowOrder["IM_Tax06Desc"].ToString();
                    objOrder.Tax06Perc__IM_Tax06Perc = rowOrder["IM_Tax06Perc"].ToString();
                    objOrder.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rowOrder["IM_Tax06Amt"].ToString());
                    objOrder.tax07Desc__IM_Tax07Desc = rowOrder["IM_Tax07Desc"].ToString();
                    objOrder.Tax07Perc__IM_Tax07Perc = rowOrder["IM_Tax07Perc"].ToString();
                    objOrder.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rowOrder["IM_Tax07Amt"].ToString());
                    objOrder.tax08Desc__IM_Tax08Desc = rowOrder["IM_Tax08Desc"].ToString();
                    objOrder.Tax08Perc__IM_Tax08Perc = rowOrder["IM_Tax08Perc"].ToString();
                    objOrder.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rowOrder["IM_Tax08Amt"].ToString());
                    objOrder.tax09Desc__IM_Tax09Desc = rowOrder["IM_Tax09Desc"].ToString();
                    objOrder.Tax09Perc__IM_Tax09Perc = rowOrder["IM_Tax09Perc"].ToString();
                    objOrder.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rowOrder["IM_Tax09Amt"].ToString());
                    objOrder.tax10Desc__IM_Tax10Desc = rowOrder["IM_Tax10Desc"].ToString();
                    objOrder.Tax10Perc__IM_Tax10Perc = rowOrder["IM_Tax10Perc"].ToString();
                    objOrder.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rowOrder["IM_Tax10Amt"].ToString());
                    objOrder.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rowOrder["IM_TotalAmt05"].ToString());
                    objOrder.Charges11Desc__IM_Charges11Desc = rowOrder["IM_Charges11Desc"].ToString();
                    objOrder.Charges11Perc__IM_Charges11Perc = rowOrder["IM_Charges11Perc"].ToString();
                    objOrder.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rowOrder["IM_Charges11Amt"].ToString());
                    objOrder.Charges12Desc__IM_Charges12Desc = rowOrder["IM_Charges12Desc"].ToString();
                    objOrder.Charges12Perc__IM_Charges12Perc = rowOrder["IM_Charges12Perc"].ToString();
                    objOrder.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rowOrder["IM_Charges12Amt"].ToString());
                    objOrder.Charges13Desc__IM_Charges13Desc = rowOrder["IM_Charges13Desc"].ToString();
                    objOrder.Charges13Perc__IM_Charges13Perc = rowOrder["IM_Charges13Perc"].ToString();
                    objOrder.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rowOrder["IM_Charges13Amt"].ToString());
                    objOrder.Charges14Desc__IM_Charges14Desc = rowOrder["IM_Charges14Desc"].ToString();
                    objOrder.Charges14Perc__IM_Charges14Perc = rowOrder["IM_Charges14Perc"].ToString();
                    objOrder.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rowOrder["IM_Charges14Amt"].ToString());
                    objOrder.Charges15Desc__IM_Charges15Desc = rowOrder["IM_Charges15Desc"].ToString();
                    objOrder.Charges15Perc__IM_Charges15Perc = rowOrder["IM_Charges15Perc"].ToString();
                    objOrder.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rowOrder["IM_Charges15Amt"].ToString());
                    objOrder.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rowOrder["IM_TotalAmt06"].ToString());
                    objOrder.RoundOff__IM_RndOff = Convert.ToDouble(rowOrder["IM_RndOff"].ToString());
                    objOrder.BillAmt__IM_BillAmt = Convert.ToDouble(rowOrder["IM_BillAmt"].ToString());
                    // TotalQty is the per-order piece sum from tb. It cannot be NULL here, because
                    // the inner join requires at least one order_transaction line.
                    objOrder.TotalQuntityBill = Convert.ToDouble(rowOrder["TotalQty"].ToString());
                    objOrder.AddInStock__IM_AddInStock = rowOrder["IM_AddInStock"].ToString();
                    objOrder.VoucherId__IM_VoucherId = Convert.ToInt64(rowOrder["IM_VoucherId"].ToString());
                    objOrder.PymtDays__IM_PymtDays = Convert.ToInt32(rowOrder["IM_PymtDays"].ToString());
                    objOrder.PaymentRemarks__IM_PaymentRemarks = rowOrder["IM_PaymentRemarks"].ToString();
                    if (rowOrder["IM_ChallanIds"] != null && rowOrder["IM_ChallanIds"].ToString() != "")
                        objOrder.ChallanId__IM_ChallanIds = rowOrder["IM_ChallanIds"].ToString();
                    objOrder.Paid__IM_Paid = rowOrder["IM_Paid"].ToString();
                    objOrder.Cleared__IM_Cleared = rowOrder["IM_Cleared"].ToString();
                    // RcvdPcs and RcvdInvPcs start at 0 and stay at 0 when the left join found
                    // nothing for this order.
                    if (rowOrder["RcvdPcs"] != null && rowOrder["RcvdPcs"].ToString() != "")
                        RcvdPcs = double.Parse(rowOrder["RcvdPcs"].ToString());
                    if (rowOrder["RcvdInvPcs"] != null && rowOrder["RcvdInvPcs"].ToString() != "")
                        RcvdInvPcs = double.Parse(rowOrder["RcvdInvPcs"].ToString());
                    // ManualCleared keeps its default when no line of the order is manually
                    // cleared.
                    if (rowOrder["manualcleared"] != null && rowOrder["manualcleared"].ToString() != "")
                        objOrder.ManualCleared = int.Parse(rowOrder["manualcleared"].ToString());


                    // InvQty adds the two received sources. 40 pieces from challans and 10 from
                    // purchase lines without a challan give 50; with no challan rows the result is
                    // 0 + 10 = 10.
                    objOrder.InvQty = RcvdPcs + RcvdInvPcs;

                    
                    objOrderList.Add(objOrder);
                }

                rowOrder.Close();
                // A query that matches no rows still returns a list, with no items.
                return objOrderList;


            }
            catch (Exception error)
            {
                // The log line has the form "Err ~ OrderDL ~ ReadAll_PurchaseOrderList_ZENVATEC() :
                // message Source : source".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                // The dialog is modal, so the log write waits until the user dismisses it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null tells the caller the read failed, as distinct from an empty list.
                return null;
            }
        }
        #endregion
    }
}
