/*
 * Builds and runs one MySQL query that lists orders matching an invoice filter, then maps each
 * result row into an Order object. Each filter field decides whether a condition is appended to
 * the WHERE clause. Some values are bound as MySqlParameters gathered in a list, and others are
 * written into the SQL text. The inner query joins order_master to the customer, sales and haste
 * accounts, the customer's city and a per-order piece total, and the outer query left-joins
 * challan pieces, invoice pieces and a count of manually cleared lines. On any exception the
 * reader is closed, the error is shown and logged, and null is returned instead of a list.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
using IxveRix.Defination;
using Weldano;


#endregion

namespace IxveRix.DataLayer

{
    public partial class OrderDL
    {
         #region [ ReadAll_OrderListForSoltemex(Weldano.InvoiceFilter ObjInvoiceFilter) ]

        /// <summary>
        /// Returns one Order per matching row, sorted by order date and then invoice number. It
        /// returns null if anything throws, while an empty list means the query ran and nothing
        /// matched. The filter's LRNo, City, DeliveryAt and TransportName must be non-null, because
        /// ToLower or ToString is called on each of them directly, and a null there ends in the
        /// catch block. The method can also change ObjInvoiceFilter.LRNo on the caller's object.
        /// </summary>
        public List<Order> ReadAll_OrderListForSoltemex(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            List<Order> ListOrder;
            string sql;
            string strFromDate;
            string strToDate;
            MySqlCommand SqlCmd;
            // Starts as null so the catch block can tell whether a reader was ever opened before
            // it tries to close one.
            MySqlDataReader SqlDr = null;
            List<MySqlParameter> SqlParams;

            try
            {
                ListOrder = new List<Order>();
                // The connection from objCmp.ConnectForReader(0) is kept in the class field cn,
                // and the command created after the SQL text is complete runs on it.
                cn = objCmp.ConnectForReader(0);

                sql = "";
                // Parameters are gathered in a list because which placeholders appear depends on
                // the filter. They are attached to the command only once the text is final, so
                // each placeholder that was added has its matching parameter.
                SqlParams = new List<MySqlParameter>();
                // Both dates become yyyy-MM-dd text and are compared with date(M.IM_Date), which
                // drops the time part, so every order on the ToDate day falls inside the range.
                strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The whole filtered order query becomes a derived table named IM1, closed after
                // the prefix condition, so the left joins added afterwards attach only to orders
                // that already passed the filter.
                sql += "select * from " ;
                sql += " ( select M.*,tb.*, A.Am_AccName CustName ,B.AM_AccName SalesAccName, C.AD_City City,E.AM_AccName HasteName  ";
                sql += "  from order_master M, account_master A, account_master B,account_detail C,account_master E ,";
                // tb sums IT_PCs per IT_Id over all order_transaction rows and, joined on M.IM_Id
                // = tb.ItemId, supplies TotalQty. All joins in this list are inner joins, so an
                // order with no order_transaction rows is not returned at all. The same happens
                // when its customer, sales account, city row or haste account has no matching row.
                sql += "  (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from order_transaction T group by T.IT_Id) tb ";
                sql += " where  M.IM_CustId=A.AM_AccId  and M.IM_Id=tb.ItemId  and  M.IM_SalesAccId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   and E.AM_AccId = M.IM_HasteId";

               
                // A CustId of 0 means no customer filter, and UserId filters only when it is
                // positive. Both are written into the text as numbers rather than bound.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    sql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    sql += " and  M.IM_UserId=" + ObjInvoiceFilter.UserId;
                }
                // When InvoiceNo is non-empty, the invoice-number range comes from strStartNum and
                // strEndNum, not from InvoiceNo itself. A null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sql += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    SqlParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    SqlParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }
                // The text "null", in any case, asks for orders whose order number is empty, so
                // LRNo is reset to "" on the caller's object and bound as @OrderNo. Because the
                // object is changed, passing the same filter again adds no order-number condition,
                // since LRNo is then empty. Any other non-empty LRNo is matched exactly.
                if (ObjInvoiceFilter.LRNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.LRNo = "";
                    sql = sql + " and M.IM_OrderNo = @OrderNo";
                    SqlParams.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.LRNo));
                }
                else
                {
                    if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                    {
                        sql = sql + " and M.IM_OrderNo = @OrderNo";
                        SqlParams.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.LRNo));
                    }
                }

                // City, DeliveryAt and TransportName share one pattern. The word "null" in any
                // case matches an empty column through a literal '' in the SQL. An empty value
                // adds no condition, and any other value is matched exactly through a bound
                // parameter.
                if (ObjInvoiceFilter.City.ToLower() == "null")
                {
                    sql = sql + " and C.AD_City = ''";

                }
                else
                {
                    if (ObjInvoiceFilter.City.ToString() != "")
                    {
                        sql = sql + " and C.AD_City = @City";
                        SqlParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));

                    }
                }


                if (ObjInvoiceFilter.DeliveryAt.ToLower() == "null")
                {
                    sql = sql + " and M.IM_DeliveryAt = '' ";
                }
                else
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        sql = sql + " and M.IM_DeliveryAt = @DeliveryAt";
                        SqlParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));

                    }
                }

                if (ObjInvoiceFilter.TransportName.ToLower() == "null")
                {
                    sql = sql + " and M.IM_Transport = '' ";
                }
                else
                {
                    if (ObjInvoiceFilter.TransportName.ToString() != "")
                    {
                        sql = sql + " and M.IM_Transport = @Transport";
                        SqlParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));

                    }
                }

                // -1 means no limit for either amount bound. For example, AmountFrom 1000 with
                // AmountTo -1 adds only "M.IM_BillAmt >= 1000", which keeps bills of 1000 and
                // above.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                // An empty Flag adds nothing, and "T" keeps only orders with IM_Cleared = 'T'. Any
                // other value, null included, keeps orders whose IM_Cleared is not 'T', and SQL
                // drops a NULL IM_Cleared in that test as well.
                if (ObjInvoiceFilter.Flag != "")
                {
                    if (ObjInvoiceFilter.Flag != "T")
                    {
                        sql += " and M.IM_Cleared != 'T'";
                    }
                    else
                    {
                        sql = sql + " and M.IM_Cleared = @Cleared";
                        SqlParams.Add(new MySqlParameter("@Cleared", ObjInvoiceFilter.Flag));
                    }

                }

                // A null LastYearFlag and any value other than "T" give the same conditions: the
                // date range, plus an IM_Year condition when the range lies inside
                // LorraTor.Company's FromDate to ToDate.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // With "T", the date range is OR-ed with a month range. The bracket opened
                        // here is closed at the end of the month condition, so the OR stays inside
                        // this one AND term and does not reach the earlier conditions.
                        sql = sql + " And (date(M.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            // An AmiMonthId of 0 uses months 1 to 12, which every non-null IM_Date
                            // satisfies, so in that case the date range no longer limits the rows.
                            sql = sql + "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Otherwise the months come from FromDate and ToDate, so an April
                            // FromDate and a June ToDate give "between ('4') and ('6')", matching
                            // those months in any year. A pair such as 11 and 2 matches no month,
                            // because BETWEEN needs the lower bound first.
                            sql = sql + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }

                    }
                    else
                    {
                        // The year condition is added only when both filter dates fall within
                        // LorraTor.Company's FromDate and ToDate, and it binds objCmp.CurrentYear
                        // as text. A range reaching outside those dates is limited by date alone,
                        // so orders stored under other IM_Year values can appear.
                        if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                        {
                            sql = sql + " And M.IM_Year = @Year ";
                            SqlParams.Add(new MySqlParameter("@Year", Convert.ToString(objCmp.CurrentYear)));
                        }
                        sql = sql + " And date(M.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";
                    }

                }
                else
                {
                    // Same rule as the non-"T" branch above: the year condition applies only when
                    // the range fits the company dates, and the date range is always added.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        sql = sql + " And M.IM_Year = @Year ";
                        SqlParams.Add(new MySqlParameter("@Year", Convert.ToString(objCmp.CurrentYear)));
                    }
                    sql = sql + " And date(M.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";
                }

                // The prefix condition is always added and also closes the derived table IM1. The
                // filter's Type is bound in its string form.
                sql = sql + " and M.IM_Prefix = @Prefix ) ";
                SqlParams.Add(new MySqlParameter("@Prefix", Convert.ToString(ObjInvoiceFilter.Type)));
                // cm1 sums received pieces per order from challan_transaction. Because it is a
                // left join, orders with no challan lines still appear, with RcvdPcs NULL.
                sql += " IM1 left join (select sum(It_Pcs) RcvdPcs,It_OrderId OrderId from challan_transaction   group by It_OrderId) cm1 ";
                sql += "on IM1.IM_Id = CM1.OrderId ";
                // Inv sums invoice_transaction pieces per order, but only over lines whose
                // IT_CHALLANID is 0. Lines carrying any other challan id do not count toward
                // RcvdInvPcs.
                sql += "left join (select sum(It_Pcs) RcvdInvPcs,It_OrderId ,IT_CHALLANID from invoice_transaction where IT_CHALLANID = 0 group by It_OrderId) Inv on IM1.IM_ID = Inv.it_Orderid  ";
                // tb1 counts each order's order_transaction lines whose it_manualcleared is 'T'.
                // An order with none gets NULL, and its ManualCleared is then left unassigned.
                sql += "left join (select IT_Id ItemId1,count(IT_manualcleared) manualcleared from order_transaction where it_manualcleared = 'T' group by IT_Id) tb1 on IM1.IM_Id=tb1.ItemId1 ";


                sql += " Order by IM1.IM_Date, IM1.IM_InvoiceNo";
                SqlCmd = new MySqlCommand(sql, cn);
                SqlCmd.Parameters.AddRange(SqlParams.ToArray());

                SqlDr = SqlCmd.ExecuteReader();
                while (SqlDr.Read())
                {
                    // Reset for every row, so a missing challan or invoice total counts as 0 and
                    // is not carried over from the previous order.
                    double RcvdPcs = 0;
                    double RcvdInvPcs = 0;

                    Order ObjOrder = new Order();
                    ObjOrder.Id__IM_Id = Convert.ToInt64(SqlDr["IM_Id"].ToString());
                    ObjOrder.MacId__IM_MacId = Convert.ToInt32(SqlDr["IM_MacId"].ToString());
                    ObjOrder.RecordId__IM_RecId = Convert.ToInt32(SqlDr["IM_RecId"].ToString());
                    ObjOrder.UserId__IM_UserId = Convert.ToInt32(SqlDr["IM_UserId"].ToString());
                    ObjOrder.Year__IM_Year = SqlDr["IM_Year"].ToString();
                    ObjOrder.Type__IM_Type = SqlDr["IM_Type"].ToString();
                    // For the columns tested this way, the reader returns DBNull rather than null.
                    // The empty-string test is what skips the assignment and leaves the property
                    // unset.
                    if (SqlDr["IM_TaxTypeId"] != null && SqlDr["IM_TaxTypeId"].ToString() != "")
                    {
                        ObjOrder.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(SqlDr["IM_TaxTypeId"].ToString());
                    }
                    if (SqlDr["IM_InvoiceTypeId"] != null && SqlDr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        ObjOrder.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(SqlDr["IM_InvoiceTypeId"].ToString());
                    }
                    ObjOrder.Prefix__IM_Prefix = SqlDr["IM_Prefix"].ToString();
                    ObjOrder.Suffix__IM_Suffix = SqlDr["IM_Suffix"].ToString();
                    ObjOrder.InvNo__IM_InvNo = Convert.ToInt32(SqlDr["IM_InvNo"].ToString());
                    if (SqlDr["IM_Date"] != null && SqlDr["IM_Date"].ToString() != "")
                    {
                        ObjOrder.Date__IM_Date = Convert.ToDateTime(SqlDr["IM_Date"].ToString());
                    }
                    ObjOrder.InvoiceNumber__IM_InvoiceNo = SqlDr["IM_InvoiceNo"].ToString();
                    if (SqlDr["IM_EntryDate"] != null && SqlDr["IM_EntryDate"].ToString() != "")
                    {
                        ObjOrder.EntryDate__IM_EntryDate = Convert.ToDateTime(SqlDr["IM_EntryDate"].ToString());
                    }
                    ObjOrder.OrderNo__IM_OrderNo = SqlDr["IM_OrderNo"].ToString();
                    if (SqlDr["IM_OrderDate"] != null && SqlDr["IM_OrderDate"].ToString() != "")
                    {
                        ObjOrder.OrderDate__IM_OrderDate = Convert.ToDateTime(SqlDr["IM_OrderDate"].ToString());
                    }
                    ObjOrder.ChallanNo__IM_ChallanNo = SqlDr["IM_ChallanNo"].ToString();
                    if (SqlDr["IM_ChallanDate"] != null && SqlDr["IM_ChallanDate"].ToString() != "")
                    {
                        ObjOrder.ChallanDate__IM_ChallanDate = Convert.ToDateTime(SqlDr["IM_ChallanDate"].ToString());
                    }
                    ObjOrder.LRNo__IM_LRNo = SqlDr["IM_LRNo"].ToString();
                    if (SqlDr["IM_LRDate"] != null && SqlDr["IM_LRDate"].ToString() != "")
                    {
                        ObjOrder.LRDate__IM_LRDate = Convert.ToDateTime(SqlDr["IM_LRDate"].ToString());
                    }
                    ObjOrder.CustRefNo__IM_CustRefNo = SqlDr["IM_CustRefNo"].ToString();
                    ObjOrder.OtherRef__IM_OtherRef = SqlDr["IM_OtherRef"].ToString();
                    ObjOrder.BaleNo__IM_BaleNo = SqlDr["IM_BaleNo"].ToString();
                    ObjOrder.NoOFBale__IM_NoOfBale = int.Parse(SqlDr["IM_NoOfBale"].ToString());
                    ObjOrder.CashCredit__IM_CashCredit = SqlDr["IM_CashCredit"].ToString();
                    ObjOrder.PartyId__IM_CPartyId = Convert.ToInt32(SqlDr["IM_CPartyId"].ToString());
                    ObjOrder.CustomerAdd__IM_CustAdd = SqlDr["IM_CustAdd"].ToString();
                    ObjOrder.CustomerId__IM_CustId = int.Parse(SqlDr["IM_CustId"].ToString());
                    // CustName, City, SalesAccName and HasteName are aliases from the inner
                    // query's joins to account_master and account_detail, not order_master
                    // columns.
                    ObjOrder.CustName = SqlDr["CustName"].ToString();
                    ObjOrder.City = SqlDr["City"].ToString();
                    ObjOrder.SuppPartyId__IM_SPartyId = Convert.ToInt32(SqlDr["IM_SPartyId"].ToString());
                    ObjOrder.SalesAccId__IM_SalesAccId = Convert.ToInt32(SqlDr["IM_SalesAccId"].ToString());
                    if (SqlDr["IM_Tax1AccId"] != null && SqlDr["IM_Tax1AccId"].ToString() != "")
                    {
                        ObjOrder.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(SqlDr["IM_Tax1AccId"].ToString());
                    }
                    if (SqlDr["IM_Tax2AccId"] != null && SqlDr["IM_Tax2AccId"].ToString() != "")
                    {
                        ObjOrder.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(SqlDr["IM_Tax2AccId"].ToString());
                    }
                    ObjOrder.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(SqlDr["IM_SalesDrAccId"].ToString());
                    ObjOrder.AgentId__IM_AgentId = Convert.ToInt32(SqlDr["IM_AgentId"].ToString());
                    ObjOrder.SalesAccName = SqlDr["SalesAccName"].ToString();
                    ObjOrder.SubAgentId__IM_SubAgentId = Convert.ToInt32(SqlDr["IM_SubAgentId"].ToString());
                    ObjOrder.HasteId__IM_HasteId = Convert.ToInt32(SqlDr["IM_HasteId"].ToString());
                    ObjOrder.HasteName = SqlDr["HasteName"].ToString();

                    ObjOrder.TransportName__IM_Transport = SqlDr["IM_Transport"].ToString();
                    ObjOrder.From__IM_From = SqlDr["IM_From"].ToString();
                    ObjOrder.To__IM_To = SqlDr["IM_To"].ToString();
                    ObjOrder.DeliveryAt__IM_DeliveryAt = SqlDr["IM_DeliveryAt"].ToString();
                    ObjOrder.Freight__IM_Freight = SqlDr["IM_Freight"].ToString();
                    ObjOrder.Weight__IM_Weight = SqlDr["IM_Weight"].ToString();
                    ObjOrder.Courier__IM_Courier = SqlDr["IM_Courier"].ToString();
                    ObjOrder.Insurance__IM_Insurance = SqlDr["IM_Insurance"].ToString();
                    ObjOrder.Rno__IM_RNo = SqlDr["IM_Rno"].ToString();
                    ObjOrder.Remarks1__IM_Remarks1 = SqlDr["IM_Remarks1"].ToString();
                    ObjOrder.Remarks2__IM_Remarks2 = SqlDr["IM_Remarks2"].ToString();
                    ObjOrder.Remarks3__IM_Remarks3 = SqlDr["IM_Remarks3"].ToString();
                    ObjOrder.Note1__IM_Note1 = SqlDr["IM_Note1"].ToString();
                    ObjOrder.Note2__IM_Note2 = SqlDr["IM_Note2"].ToString();
                    ObjOrder.Note3__IM_Note3 = SqlDr["IM_Note3"].ToString();
                    ObjOrder.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(SqlDr["IM_TotalAmt01"].ToString());
                    ObjOrder.Charges01Desc__IM_Charges01Desc = SqlDr["IM_Charges01Desc"].ToString();
                    ObjOrder.Charges01Perc__IM_Charges01Perc = SqlDr["IM_Charges01Perc"].ToString();
                    ObjOrder.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(SqlDr["IM_Charges01Amt"].ToString());
                    ObjOrder.Charges02Desc__IM_Charges02Desc = SqlDr["IM_Charges02Desc"].ToString();
                    ObjOrder.Charges02Perc__IM_Charges02Perc = SqlDr["IM_Charges02Perc"].ToString();
                    ObjOrder.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(SqlDr["IM_Charges02Amt"].ToString());
                    ObjOrder.Charges03Desc__IM_Charges03Desc = SqlDr["IM_Charges03Desc"].ToString();
                    ObjOrder.Charges03Perc__IM_Charges03Perc = SqlDr["IM_Charges03Perc"].ToString();
                    ObjOrder.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(SqlDr["IM_Charges03Amt"].ToString());
                    ObjOrder.Charges04Desc__IM_Charges04Desc = SqlDr["IM_Charges04Desc"].ToString();
                    ObjOrder.Charges04Perc__IM_Charges04Perc = SqlDr["IM_Charges04Perc"].ToString();
                    ObjOrder.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(SqlDr["IM_Charges04Amt"].ToString());
                    ObjOrder.Charges05Desc__IM_Charges05Desc = SqlDr["IM_Charges05Desc"].ToString();
                    ObjOrder.Charges05Perc__IM_Charges05Perc = SqlDr["IM_Charges05Perc"].ToString();
                    ObjOrder.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(SqlDr["IM_Charges05Amt"].ToString());
                    ObjOrder.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(SqlDr["IM_TotalAmt02"].ToString());
                    ObjOrder.Tax01Desc__IM_Tax01Desc = SqlDr["IM_Tax01Desc"].ToString();
                    ObjOrder.Tax01Perc__IM_Tax01Perc = SqlDr["IM_Tax01Perc"].ToString();
                    ObjOrder.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(SqlDr["IM_Tax01Amt"].ToString());
                    ObjOrder.Tax02Desc__IM_Tax02Desc = SqlDr["IM_Tax02Desc"].ToString();
                    ObjOrder.Tax02Perc__IM_Tax02Perc = SqlDr["IM_Tax02Perc"].ToString();
                    ObjOrder.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(SqlDr["IM_Tax02Amt"].ToString());
                    ObjOrder.Tax03Des__IM_Tax03Desc = SqlDr["IM_Tax03Desc"].ToString();
                    ObjOrder.Tax03Perc__IM_Tax03Perc = SqlDr["IM_Tax03Perc"].ToString();
                    ObjOrder.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(SqlDr["IM_Tax03Amt"].ToString());
                    ObjOrder.Tax04Desc__IM_Tax04Desc = SqlDr["IM_Tax04Desc"].ToString();
                    ObjOrder.Tax04Perc__IM_Tax04Perc = SqlDr["IM_Tax04Perc"].ToString();
                    ObjOrder.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(SqlDr["IM_Tax04Amt"].ToString());
                    ObjOrder.Tax05Desc__IM_Tax05Desc = SqlDr["IM_Tax05Desc"].ToString();
                    ObjOrder.Tax05Perc__IM_Tax05Perc = SqlDr["IM_Tax05Perc"].ToString();
                    ObjOrder.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(SqlDr["IM_Tax05Amt"].ToString());
                    ObjOrder.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(SqlDr["IM_TotalAmt03"].ToString());
                    ObjOrder.Charges06Desc__IM_Charges06Desc = SqlDr["IM_Charges06Desc"].ToString();
                    ObjOrder.Charges06Perc__IM_Charges06Perc = SqlDr["IM_Charges06Perc"].ToString();
                    ObjOrder.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(SqlDr["IM_Charges06Amt"].ToString());
                    ObjOrder.Charges07Desc__IM_Charges07Desc = SqlDr["IM_Charges07Desc"].ToString();
                    ObjOrder.Charges07Perc__IM_Charges07Perc = SqlDr["IM_Charges07Perc"].ToString();
                    ObjOrder.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(SqlDr["IM_Charges07Amt"].ToString());
                    ObjOrder.Charges08Desc__IM_Charges08Desc = SqlDr["IM_Charges08Desc"].ToString();
                    ObjOrder.Charges08Perc__IM_Charges08Perc = SqlDr["IM_Charges08Perc"].ToString();
                    ObjOrder.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(SqlDr["IM_Charges08Amt"].ToString());
                    ObjOrder.Charges09Desc__IM_Charges09Desc = SqlDr["IM_Charges09Desc"].ToString();
                    ObjOrder.Charges09Perc__IM_Charges09Perc = SqlDr["IM_Charges09Perc"].ToString();
                    ObjOrder.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(SqlDr["IM_Charges09Amt"].ToString());
                    ObjOrder.Charges10Desc__IM_Charges10Desc = SqlDr["IM_Charges10Desc"].ToString();
                    ObjOrder.Charges10Perc__IM_Charges10Perc = SqlDr["IM_Charges10Perc"].ToString();
                    ObjOrder.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(SqlDr["IM_Charges10Amt"].ToString());
                    ObjOrder.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(SqlDr["IM_TotalAmt04"].ToString());
                    ObjOrder.tax06Desc__IM_Tax06Desc = SqlDr["IM_Tax06Desc"].ToString();
                    ObjOrder.Tax06Perc__IM_Tax06Perc = SqlDr["IM_Tax06Perc"].ToString();
                    ObjOrder.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(SqlDr["IM_Tax06Amt"].ToString());
                    ObjOrder.tax07Desc__IM_Tax07Desc = SqlDr["IM_Tax07Desc"].ToString();
                    ObjOrder.Tax07Perc__IM_Tax07Perc = SqlDr["IM_Tax07Perc"].ToString();
                    ObjOrder.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(SqlDr["IM_Tax07Amt"].ToString());
                    ObjOrder.tax08Desc__IM_Tax08Desc = SqlDr["IM_Tax08Desc"].ToString();
                    ObjOrder.Tax08Perc__IM_Tax08Perc = SqlDr["IM_Tax08Perc"].ToString();
                    ObjOrder.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(SqlDr["IM_Tax08Amt"].ToString());
                    ObjOrder.tax09Desc__IM_Tax09Desc = SqlDr["IM_Tax09Desc"].ToString();
                    ObjOrder.Tax09Perc__IM_Tax09Perc = SqlDr["IM_Tax09Perc"].ToString();
                    ObjOrder.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(SqlDr["IM_Tax09Amt"].ToString());
                    ObjOrder.tax10Desc__IM_Tax10Desc = SqlDr["IM_Tax10Desc"].ToString();
                    ObjOrder.Tax10Perc__IM_Tax10Perc = SqlDr["IM_Tax10Perc"].ToString();
                    ObjOrder.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(SqlDr["IM_Tax10Amt"].ToString());
                    ObjOrder.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(SqlDr["IM_TotalAmt05"].ToString());
                    ObjOrder.Charges11Desc__IM_Charges11Desc = SqlDr["IM_Charges11Desc"].ToString();
                    ObjOrder.Charges11Perc__IM_Charges11Perc = SqlDr["IM_Charges11Perc"].ToString();
                    ObjOrder.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(SqlDr["IM_Charges11Amt"].ToString());
                    ObjOrder.Charges12Desc__IM_Charges12Desc = SqlDr["IM_Charges12Desc"].ToString();
                    ObjOrder.Charges12Perc__IM_Charges12Perc = SqlDr["IM_Charges12Perc"].ToString();
                    ObjOrder.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(SqlDr["IM_Charges12Amt"].ToString());
                    ObjOrder.Charges13Desc__IM_Charges13Desc = SqlDr["IM_Charges13Desc"].ToString();
                    ObjOrder.Charges13Perc__IM_Charges13Perc = SqlDr["IM_Charges13Perc"].ToString();
                    ObjOrder.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(SqlDr["IM_Charges13Amt"].ToString());
                    ObjOrder.Charges14Desc__IM_Charges14Desc = SqlDr["IM_Charges14Desc"].ToString();
                    ObjOrder.Charges14Perc__IM_Charges14Perc = SqlDr["IM_Charges14Perc"].ToString();
                    ObjOrder.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(SqlDr["IM_Charges14Amt"].ToString());
                    ObjOrder.Charges15Desc__IM_Charges15Desc = SqlDr["IM_Charges15Desc"].ToString();
                    ObjOrder.Charges15Perc__IM_Charges15Perc = SqlDr["IM_Charges15Perc"].ToString();
                    ObjOrder.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(SqlDr["IM_Charges15Amt"].ToString());
                    ObjOrder.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(SqlDr["IM_TotalAmt06"].ToString());
                    ObjOrder.RoundOff__IM_RndOff = Convert.ToDouble(SqlDr["IM_RndOff"].ToString());
                    ObjOrder.BillAmt__IM_BillAmt = Convert.ToDouble(SqlDr["IM_BillAmt"].ToString());
                    // TotalQty is the sum of IT_PCs over the order's order_transaction lines from
                    // the tb derived table.
                    ObjOrder.TotalQuntityBill = Convert.ToDouble(SqlDr["TotalQty"].ToString());
                    ObjOrder.AddInStock__IM_AddInStock = SqlDr["IM_AddInStock"].ToString();
                    ObjOrder.VoucherId__IM_VoucherId = Convert.ToInt64(SqlDr["IM_VoucherId"].ToString());
                    ObjOrder.PymtDays__IM_PymtDays = Convert.ToInt32(SqlDr["IM_PymtDays"].ToString());
                    ObjOrder.PaymentRemarks__IM_PaymentRemarks = SqlDr["IM_PaymentRemarks"].ToString();
                    if (SqlDr["IM_ChallanIds"] != null && SqlDr["IM_ChallanIds"].ToString() != "")
                    {
                        ObjOrder.ChallanId__IM_ChallanIds = SqlDr["IM_ChallanIds"].ToString();
                    }
                    ObjOrder.Paid__IM_Paid = SqlDr["IM_Paid"].ToString();
                    ObjOrder.Cleared__IM_Cleared = SqlDr["IM_Cleared"].ToString();


                    // RcvdPcs, RcvdInvPcs and manualcleared come from the left joins and are NULL
                    // for orders without matching lines, so each one is read only when its text is
                    // non-empty.
                    if (SqlDr["RcvdPcs"] != null && SqlDr["RcvdPcs"].ToString() != "")
                    {
                        RcvdPcs = double.Parse(SqlDr["RcvdPcs"].ToString());

                    }
                    if (SqlDr["RcvdInvPcs"] != null && SqlDr["RcvdInvPcs"].ToString() != "")
                    {
                        RcvdInvPcs = double.Parse(SqlDr["RcvdInvPcs"].ToString());

                    }

                    if (SqlDr["manualcleared"] != null && SqlDr["manualcleared"].ToString() != "")
                    {
                        ObjOrder.ManualCleared = int.Parse(SqlDr["manualcleared"].ToString());

                    }
                    // Adds challan pieces and pieces from invoice lines with no challan id. For
                    // example, 30 pieces on challans and 20 on such invoice lines give 50, and an
                    // order with neither gives 0.
                    ObjOrder.InvQty = RcvdPcs + RcvdInvPcs;

                    ListOrder.Add(ObjOrder);

                }
                SqlDr.Close();
                return ListOrder;
            }
            catch (Exception ex)
            {
                // A conversion can fail partway through the loop while the reader is still open,
                // so it is closed here before the error is reported.
                if (SqlDr != null && !SqlDr.IsClosed)
                {
                    SqlDr.Close();
                }
                // The message carries the class name from GetType(), the method name found through
                // reflection, and the exception's message and source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log entry below is
                // written only after the box is closed.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure, callers receive null rather than an empty list and must check for it
                // before using the result.
                return null;
            }

        }
        #endregion
    }
}
