/*
 * Builds one MySQL query that lists orders from order_master, optionally narrowed by date, party,
 * amount, text and flag filters, and turns each result row into an Order. The query inner-joins
 * each order to six aliases of account_master for its party, customer, supplier, agent and
 * second-customer names, to account_detail for the customer's city, and to a per-order total of
 * pieces from order_transaction. Filters are appended to the SQL text in a fixed order; string and
 * date values go in as named parameters, while numeric ids and amounts are written into the text.
 * For every row the method also calls ReadInvoiceOrderQty with the order id, so each order in the
 * list costs one extra lookup. On any exception it shows and logs a message and returns null
 * instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using IxveRix.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Item.DataLayer;
using ABM6_Reference.Defination;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using Weldano;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns the matching orders sorted by entry date and then invoice number, or null if
        /// anything fails. DateType picks which date column the FromDate and ToDate range applies
        /// to: "OrderDate", "EntryDate", or any other value for no date filter. Flag, when not
        /// empty, must equal IM_Cleared. A null DateType throws inside the try and so also yields
        /// null.
        /// </summary>
        public List<Order> ReadAllInvoice_AgencyListNew(InvoiceFilter ObjInvoiceFilter, string DateType, string Flag)
        {
            // Declared before the try so the catch block can still close a reader that was opened
            // before the failure.
            MySqlDataReader dr = null;
            try
            {
                // The connection comes from the shared objCmp helper and is kept in the cn field;
                // this method does not close it.
                cn = objCmp.ConnectForReader(0);
                List<Order> _ObjListInvoice = new List<Order>();
                string Fdate = ObjInvoiceFilter.FromDate.Day.ToString();
                string fmonth = ObjInvoiceFilter.FromDate.Month.ToString();
                string fyear = ObjInvoiceFilter.FromDate.Year.ToString();

                string Tdate = ObjInvoiceFilter.ToDate.Day.ToString();
                string tmonth = ObjInvoiceFilter.ToDate.Month.ToString();
                string tyear = ObjInvoiceFilter.ToDate.Year.ToString();

                // The "yyyy-MM-dd" form is the only date text the query uses; a day of 5 in month
                // 3 becomes "...-03-05", with zero padding on both parts.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // Created before the SQL is finished so that each filter can add its parameter as
                // soon as its condition is appended.
                MySqlCommand cmd = new MySqlCommand();

                // The name columns are aliased so that the six account_master joins do not
                // collide; each alias maps to one Order property further down.
                string sql = "select M.*, tb.*, A.Am_AccName PartyNameCustomer, B.Am_AccName CustomerName ,C.Am_AccName PartyNameSupplier ,D.Am_AccName SupplierName,E.Am_AccName AgentName,  AD.AD_City  City  ,F.AM_AccName Cust2Name ";
                // The joins are written in the old comma style, so the WHERE clause below holds
                // every join condition.
                sql += " from order_master M, account_master A, account_master B,  account_master C,account_master D,account_master E,account_master F,  account_detail AD , ";
                // Derived table tb has one row per IT_Id with its summed IT_PCs; because it is
                // inner-joined on IM_Id, an order with no transaction rows does not appear in the
                // result.
                sql += " (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from order_transaction T group by T.IT_Id) tb ";
                // Each join here is an inner match, so an order whose customer, party, supplier,
                // agent or second-customer id has no account_master row is left out. An order also
                // yields one row for each account_detail row of its customer.
                sql += " where  M.IM_CustId = AD.AD_AccId and M.IM_Id=tb.ItemId and M.IM_CPartyId=A.AM_AccId and M.IM_CustId=B.AM_AccId  and M.IM_SPartyId=C.AM_AccId  and M.IM_SuppId=D.AM_AccId and M.IM_AgentId = E.AM_AccId and M.IM_Cust2Id = F.AM_AccId ";


                // The two date checks are independent ifs, but only one value can match, so at
                // most one range is added; any other DateType leaves the query unbounded in time.
                if (DateType.ToString() == "OrderDate")
                {
                    // date() strips the time part of IM_Date, so the ToDate day itself is included
                    // in the BETWEEN range.
                    sql = sql + "  and  date(M.IM_Date) BETWEEN  (@FromDate) and (@ToDate)";
                    cmd.Parameters.AddWithValue("@FromDate", FromDate);
                    cmd.Parameters.AddWithValue("@ToDate", ToDate);
                }
                if (DateType.ToString() == "EntryDate")
                {
                    // This condition compares IM_EntryDate directly with the date strings, without
                    // wrapping it in date().
                    sql = sql + " and M.IM_EntryDate BETWEEN (@EntryFromDate) and (@EntryToDate)";
                    cmd.Parameters.AddWithValue("@EntryFromDate", FromDate);
                    cmd.Parameters.AddWithValue("@EntryToDate", ToDate);
                }
                // Every id filter uses 0 to mean "any"; only a non-zero id adds a condition.
                if (ObjInvoiceFilter.PartyId != 0)
                {
                    sql += " and M.IM_CPartyId=" + ObjInvoiceFilter.PartyId;
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    sql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    sql += " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id;
                }
                if (ObjInvoiceFilter.SuppId != 0)
                {
                    sql += " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                }
                if (ObjInvoiceFilter.SuppPartyId != 0)
                {
                    sql += " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
                }
                // The literal "--All--" is the value that turns the station filter off; any other
                // text must equal IM_Remarks2 exactly.
                if (ObjInvoiceFilter.StationType.ToString() != "--All--")
                {
                    sql = sql + " and M.IM_Remarks2=@StationType";
                    cmd.Parameters.AddWithValue("@StationType", ObjInvoiceFilter.StationType.ToString());
                }
                if (ObjInvoiceFilter.AgentId != 0)
                {
                    sql += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }
                // An empty string turns each of the text filters off. InvoiceNo is compared
                // against IM_InvNo, not IM_InvoiceNo.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    sql = sql + " and M.IM_InvNo=@InvoiceNo";
                    cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                }
                // The appended "%" makes this a prefix match, so an LR filter "12" finds "12",
                // "123" and "12A".
                if (ObjInvoiceFilter.LRNo != "")
                {
                    sql = sql + " and M.IM_LRNo Like @LRNo";
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                }
                if (ObjInvoiceFilter.TransportName != "")
                {
                    sql = sql + " and M.IM_Transport = @TransportName";
                    cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName);
                }
                // -1 turns off each amount bound; both bounds are inclusive, so an AmountFrom of
                // 100 with an AmountTo of 500 keeps bills from 100 to 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // CustRefNo must match exactly; unlike LRNo, no wildcard is added.
                if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    sql = sql + " and M.IM_CustRefNo=@CustRefNo";
                    cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString());
                }
                // City has three cases: empty means no filter, the literal text "null" matches a
                // city stored as a single space, and any other text must be equal.
                if (ObjInvoiceFilter.City != "")
                {
                    // This branch compares against a constant, so no @City parameter is added
                    // here.
                    if (ObjInvoiceFilter.City.ToString() == "null")
                    {
                        sql += " and AD.AD_City  = ' ' ";
                    }
                    else
                    {
                        sql = sql + " and AD.AD_City  = @City";
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }
                // An empty Flag leaves the cleared status unfiltered; any other value must equal
                // IM_Cleared.
                if (Flag != "")
                {
                    sql = sql + "  and M.IM_Cleared = @Cleared";
                    cmd.Parameters.AddWithValue("@Cleared", Flag);
                }
                // A test of greater than zero rather than not zero means that negative user ids
                // also leave the filter off.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    sql += " and M.IM_UserId=" + ObjInvoiceFilter.UserId;
                }
                // The sort is added last because every filter must come before ORDER BY in the
                // SQL.
                sql = sql + " Order By M.IM_EntryDate,M.IM_InvNo";

                cmd.CommandText = sql;
                cmd.Connection = cn;

                // All parameters were added while the text was built, so the finished text and the
                // parameter set match when the command runs.
                dr = cmd.ExecuteReader();

                // Each row becomes one Order; rows stay in the query's entry-date and
                // invoice-number order.
                while (dr.Read())
                {
                    Order ObjOrder = new Order();
                    // Every numeric field is read through ToString and then parsed. A database
                    // NULL turns into an empty string, which makes the parse throw, so a NULL in
                    // any numeric column sends the whole call to the catch block and returns null.
                    ObjOrder.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ObjOrder.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ObjOrder.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ObjOrder.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    ObjOrder.Type__IM_Type = dr["IM_Type"].ToString();
                    ObjOrder.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ObjOrder.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    // IM_InvNo is parsed as a 32-bit integer, while IM_Id above is parsed as
                    // 64-bit.
                    ObjOrder.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    string o = dr["IM_Date"].ToString();
                    // A database NULL turns into an empty string, so the empty-string test is what
                    // skips it; the date property then keeps its default. The same pattern guards
                    // the entry, challan and LR dates.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        ObjOrder.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ObjOrder.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        ObjOrder.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    ObjOrder.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    ObjOrder.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        ObjOrder.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    ObjOrder.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        ObjOrder.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    ObjOrder.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    ObjOrder.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    ObjOrder.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse and Convert.ToInt32 behave the same on these strings: both throw
                    // on empty or non-numeric text.
                    ObjOrder.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    ObjOrder.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    ObjOrder.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    ObjOrder.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    ObjOrder.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    ObjOrder.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    ObjOrder.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    ObjOrder.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    ObjOrder.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    ObjOrder.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    ObjOrder.Customer2Id__IM_Cust2Id = Convert.ToInt32(dr["IM_Cust2Id"].ToString());
                    // These names come from the aliased columns in the SELECT, not from
                    // order_master, so each depends on its join having matched.
                    ObjOrder.PartyNameCustomer = dr["PartyNameCustomer"].ToString();
                    ObjOrder.CustName = dr["CustomerName"].ToString();
                    ObjOrder.PartyNameSupplier = dr["PartyNameSupplier"].ToString();
                    ObjOrder.SupplierName = dr["SupplierName"].ToString();
                    ObjOrder.AgentName = dr["AgentName"].ToString();
                    ObjOrder.Customer2Name = dr["Cust2Name"].ToString();
                    // City comes from account_detail through the customer id, not from any column
                    // of order_master.
                    ObjOrder.City = dr["City"].ToString();
                    ObjOrder.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ObjOrder.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    ObjOrder.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    ObjOrder.From__IM_From = dr["IM_From"].ToString();
                    ObjOrder.To__IM_To = dr["IM_To"].ToString();
                    ObjOrder.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    ObjOrder.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    ObjOrder.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    ObjOrder.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    ObjOrder.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    ObjOrder.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    ObjOrder.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    ObjOrder.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    ObjOrder.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    ObjOrder.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    ObjOrder.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    ObjOrder.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The charge and tax blocks share one layout. Descriptions and percentages are
                    // kept as text, while the amounts and running totals 01 to 06 are parsed as
                    // doubles.
                    ObjOrder.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    ObjOrder.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    ObjOrder.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    ObjOrder.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    ObjOrder.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    ObjOrder.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    ObjOrder.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    ObjOrder.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    ObjOrder.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    ObjOrder.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    ObjOrder.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    ObjOrder.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    ObjOrder.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    ObjOrder.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    ObjOrder.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    ObjOrder.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    ObjOrder.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    ObjOrder.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    ObjOrder.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    ObjOrder.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    ObjOrder.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    ObjOrder.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    ObjOrder.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    ObjOrder.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    ObjOrder.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    ObjOrder.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    ObjOrder.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    ObjOrder.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    ObjOrder.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    ObjOrder.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    ObjOrder.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    ObjOrder.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    ObjOrder.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    ObjOrder.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    ObjOrder.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    ObjOrder.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    ObjOrder.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    ObjOrder.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    ObjOrder.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    ObjOrder.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    ObjOrder.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    ObjOrder.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    ObjOrder.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    ObjOrder.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    ObjOrder.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    ObjOrder.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    ObjOrder.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    ObjOrder.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    ObjOrder.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    ObjOrder.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    ObjOrder.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    ObjOrder.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    ObjOrder.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    ObjOrder.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    ObjOrder.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    ObjOrder.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    ObjOrder.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    ObjOrder.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    ObjOrder.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    ObjOrder.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    ObjOrder.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    ObjOrder.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    ObjOrder.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    ObjOrder.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    ObjOrder.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    ObjOrder.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    ObjOrder.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    ObjOrder.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    ObjOrder.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    ObjOrder.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    ObjOrder.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    ObjOrder.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    ObjOrder.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    ObjOrder.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    ObjOrder.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    ObjOrder.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    ObjOrder.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    ObjOrder.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    ObjOrder.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    ObjOrder.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    ObjOrder.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    ObjOrder.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());

                    // TotalQty is the summed IT_PCs from derived table tb, so this is the total
                    // number of pieces on the order rather than a stored column.
                    ObjOrder.TotalQuntityBill = Convert.ToDouble(dr["TotalQty"].ToString());

                    ObjOrder.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    ObjOrder.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    ObjOrder.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    ObjOrder.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    ObjOrder.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    ObjOrder.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    ObjOrder.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    ObjOrder.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // This extra call runs once per row while this reader is still open, before
                    // the next row is read.
                    ObjOrder.InvQty = ReadInvoiceOrderQty(ObjOrder.Id__IM_Id);
                    _ObjListInvoice.Add(ObjOrder);
                }
                // On the success path the reader is closed before the list is returned; an empty
                // match returns an empty list, not null.
                dr.Close();

                return _ObjListInvoice;

            }
            catch (Exception ex)
            {
                // The reader may never have been opened, or may already be closed, so both states
                // are checked before closing it.
                if (dr != null && !dr.IsClosed) dr.Close();
                // The message names the runtime class and this method, followed by the exception
                // text and source, so the log line shows where the failure arose.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks until the user closes it, so the log write below only
                // happens after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must check for null, since every failure, from the connection, the SQL
                // or any row's parsing, ends here without rethrowing.
                return null;
            }
        }

 

    }
}
