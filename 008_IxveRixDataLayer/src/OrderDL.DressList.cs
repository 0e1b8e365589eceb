/*
 * Builds and runs MySQL SELECT statements that read order data into a caller-supplied DataTable,
 * filtered by the fields of a Weldano.InvoiceFilter. Each method takes a reader connection from
 * objCmp into the shared cn field and builds the query string step by step from the filter. The
 * first two methods bind some text values as parameters, then all three fill the table with a
 * MySqlDataAdapter. The first method yields one row per order with total, invoiced and pending
 * piece counts; the other two yield one row per order line with its stock balance and invoiced
 * quantity. Errors are shown in a message box and logged, not thrown.
 */
#region NameSpaces

using System; 
using System.Data; 
using System.Reflection; 
using System.Data.OleDb;
using System.Windows.Forms; 
using MySql.Data.MySqlClient;
using System.Collections.Generic;

using LorraTor; 
using ABM6_Item;
#endregion


namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Fills dt with one row per order whose prefix matches ObjInvoiceFilter.Type. Rows are
        /// appended to whatever dt already holds, so callers wanting a fresh result pass an empty
        /// table.
        /// </summary>
        public void ReadAll_OrderDressList_Datatable(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                String sSql;
                List<MySqlParameter> prms = new List<MySqlParameter>();
                // cn is a class field, so each call replaces the connection used by any earlier
                // call on this instance.
                cn = objCmp.ConnectForReader(0);
                sSql = "";

                // The dates are formatted as four-digit year, two-digit month and two-digit day,
                // the form MySQL compares against date(IM_Date) in the range filters below.
                String fromdt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String todt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer query wraps the filtered orders as A and derives PendingQty from the
                // left joins added at the end. For example, TotalQty 10 with 4 invoiced pieces
                // gives RcvdQty 4 and PendingQty 6. With no invoice rows, ifnull turns the missing
                // sum into 0, so PendingQty equals TotalQty.
                sSql = sSql + "select A.*, ifnull(C.ctrmanualcleared,0) manualctr, ifnull(B.RcvdInvPcs,0) RcvdQty,(TotalQty - ifnull(B.RcvdInvPcs,0)) PendingQty from  ( ";

                sSql = sSql + "  select M.*,tb.*,concat(IM_Prefix,'-',IM_InvoiceNo) InvoiceNo, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,E.AM_AccName HasteName  ";
                sSql = sSql + "  from order_master M, account_master A, account_master B,account_detail C,account_master E ,";
                // tb totals the pieces of every order_transaction line per IT_Id, which is joined
                // to IM_Id, so TotalQty is the order's full piece count. Orders with no
                // transaction lines drop out because this is an inner join.
                sSql = sSql + "  (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from order_transaction T group by T.IT_Id) tb ";
               
                sSql = sSql + " where  M.IM_CustId=A.AM_AccId  and M.IM_Id=tb.ItemId  and  M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   and E.AM_AccId = M.IM_HasteId";
                 
                
                // A positive Id selects that single order and skips every other filter in the else
                // block. The prefix condition after the block still applies.
                if (ObjInvoiceFilter.Id > 0)
                    sSql = sSql + " and M.IM_Id=" + ObjInvoiceFilter.Id + "";
                else
                {

                    // Any non-zero CustId filters, negative values included; 0 means all
                    // customers.
                    if (ObjInvoiceFilter.CustId != 0)
                        sSql = sSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";

                    if (ObjInvoiceFilter.UserId > 0)
                        sSql = sSql + " and M.IM_UserId=" + ObjInvoiceFilter.UserId + "";

                    // The test is on InvoiceNo, but the range uses strStartNum and strEndNum. A
                    // null bound is sent as an empty string.
                    if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    {
                        sSql = sSql + " and M.IM_InvoiceNo between " + " (@StartNum) and (@EndNum)";
                        prms.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                        prms.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                    }

                    // The literal text "null", in any case, means "orders with an empty order
                    // number". The filter's LRNo is overwritten with "" here, so the caller's
                    // object is changed by this call.
                    if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToLower() == "null")
                    {
                        ObjInvoiceFilter.LRNo = "";

                        sSql = sSql + " and M.IM_OrderNo = @OrderNo";
                        prms.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.LRNo));
                    }
                    else if (ObjInvoiceFilter.LRNo != null)
                    {
                        // An empty LRNo adds no order-number condition.
                        if (ObjInvoiceFilter.LRNo != "")
                        {
                            sSql = sSql + " and M.IM_OrderNo = @OrderNo";
                            prms.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.LRNo));
                        }
                    }

                    // As with LRNo, "null" selects blank cities. City must not be null, since
                    // ToLower is called on it directly.
                    if (ObjInvoiceFilter.City.ToLower() == "null")
                        sSql += " and C.AD_City = ''";
                    else if (ObjInvoiceFilter.City.ToString() != "")
                    {
                        sSql = sSql + " and C.AD_City = @City";
                        prms.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }

                    if (ObjInvoiceFilter.DeliveryAt.ToLower() == "null")
                        sSql += " and M.IM_DeliveryAt = '' ";
                    else if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        sSql = sSql + " and M.IM_DeliveryAt = @DeliveryAt";
                        prms.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                    }

                    // "null" restricts to blank transport names regardless of SalesId.
                    if (ObjInvoiceFilter.TransportName.ToLower() == "null")
                        sSql += " and M.IM_Transport = '' ";

                    // A positive SalesId takes precedence: when it is set, a named transport is
                    // ignored.
                    if (ObjInvoiceFilter.SalesId > 0)
                        sSql = sSql + " and M.IM_SalesAccId = " + ObjInvoiceFilter.SalesId + " ";
                    else if (ObjInvoiceFilter.TransportName.ToString() != "" && ObjInvoiceFilter.TransportName.ToLower() != "null")
                    {
                        sSql = sSql + " and M.IM_Transport = @Transport";
                        prms.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                    }

                    // -1 is the "no bound" value for both amount limits; any other value, 0
                    // included, becomes an inclusive bound on IM_BillAmt.
                    if (ObjInvoiceFilter.AmountFrom != -1)
                        sSql = sSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";

                    if (ObjInvoiceFilter.AmountTo != -1)
                        sSql = sSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";

                    //----- Pending +Cleared
                    if (ObjInvoiceFilter.Flag != "")  
                    {
                        // Any non-empty Flag other than "T" keeps only orders not marked cleared.
                        // "T" keeps only cleared ones, and an empty Flag keeps both.
                        if (ObjInvoiceFilter.Flag != "T")
                            sSql += " and M.IM_Cleared != 'T'";
                        else
                        {
                            sSql = sSql + " and M.IM_Cleared = @Cleared";
                            prms.Add(new MySqlParameter("@Cleared", ObjInvoiceFilter.Flag));
                        }
                    }

                    if (ObjInvoiceFilter.LastYearFlag != null)
                    {
                        if (ObjInvoiceFilter.LastYearFlag == "T")
                        {
                            // With LastYearFlag "T", a row qualifies if its date is in the range
                            // or its month falls in the month span. When AmiMonthId is 0, that
                            // span is 1 to 12, so every row with a date passes this condition.
                            sSql = sSql + " And ( date(M.IM_Date) BETWEEN ('" + fromdt + "') and ('" + todt + "')";
                            
                            if (ObjInvoiceFilter.AmiMonthId == 0)
                                sSql += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                            else
                                sSql = sSql + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                        else
                        {
                            // The year restriction applies only when the requested range lies
                            // inside the company's period, so wider ranges can reach orders booked
                            // under other years.
                            if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                            {
                                sSql = sSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                            }
                            sSql = sSql + " And date(M.IM_Date) BETWEEN ('" + fromdt + "') and ('" + todt + "')";
                           
                        }
                    }
                    else
                    {
                        if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                        {
                            sSql = sSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        sSql = sSql + " And date(M.IM_Date) BETWEEN ('" + fromdt + "') and ('" + todt + "')";

                    }
                }

                // The prefix filter is applied on every path, including a lookup by Id. "" + Type
                // turns a null Type into an empty string.
                sSql = sSql + " and M.IM_Prefix = @Prefix ";
                prms.Add(new MySqlParameter("@Prefix", "" + ObjInvoiceFilter.Type));

                sSql += "   ) A ";
                // Only invoice lines with IT_CHALLANID 0 count as received, summed per order.
                sSql += "left join (select sum(It_Pcs) RcvdInvPcs,It_OrderId ,IT_CHALLANID from invoice_transaction where IT_CHALLANID = 0 group by It_OrderId) B on A.IM_ID = B.it_Orderid  ";
                // ctrmanualcleared counts the order's lines marked manually cleared; orders with
                // none get manualctr 0 through ifnull.
                sSql += "left join (select IT_Id ItemId1,count(IT_manualcleared) ctrmanualcleared from order_transaction where it_manualcleared = 'T' group by IT_Id) C on A.IM_Id=C.ItemId1 ";
                sSql += " Order by A.IM_Date, A.IM_InvoiceNo";

               
              
                MySqlDataAdapter da = new MySqlDataAdapter(sSql, cn);
                da.SelectCommand.Parameters.AddRange(prms.ToArray());
                // Parameters are attached before Fill, and every @name placed in sSql above has a
                // matching entry in prms.
                da.Fill(dt);

               
            }
            catch (Exception ex)
            {
                // The log text joins the class name, method name, exception message and source.
                // The method then returns normally, so dt may be empty or partly filled.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        /// <summary>
        /// Fills dt with one row per order line, joined to the item and its items_balance row for
        /// the current year. The line's pieces are compared with the pieces invoiced against that
        /// order, item and serial number.
        /// </summary>
        public void ReadAll_Order_Sautus(Weldano.InvoiceFilter ObjInvoiceFilter, ref DataTable dt)
        {
            try
            {
                String sSql;
                List<MySqlParameter> prms = new List<MySqlParameter>();

                cn = objCmp.ConnectForReader(0);
                sSql = "";

                String fromdt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String todt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                sSql = sSql + "  select A.*,ifnull(B.InvQty,0) InvQty,(A.IT_Pcs - ifnull(B.InvQty,0)) Pending from (   " + Environment.NewLine;
                sSql = sSql + " select IM.IM_Date,IM.IM_InvoiceNo,IM.IM_CustId,IT.IT_Id,IT.IT_ItemId,IT.IT_SrNo,IT.IT_Pcs,IT.IT_Rate,IT.IT_SubTotal, " + Environment.NewLine;
                sSql = sSql + " AM.AM_AccName CustName,I.IM_ItemName ItemName ,IB.IB_Closing StockQty " + Environment.NewLine;
                sSql = sSql + " from order_master IM,order_transaction IT ,account_master AM,Items I ,items_balance IB  " + Environment.NewLine;
                sSql = sSql + " where IT.IT_Id = IM.IM_Id  and IM.IM_CustId = AM.AM_AccId and IT.IT_ItemId = I.IM_ItemId " + Environment.NewLine;
                // Lines whose item has no balance row for the current year are excluded by this
                // inner join.
                sSql = sSql + "  and I.IM_ItemId = IB.IB_AccId and IB.IB_Year = '" + objCmp.CurrentYear + "' " + Environment.NewLine;
                if (ObjInvoiceFilter.CustId != 0)
                    sSql = sSql + " and  IM.IM_CustId=" + ObjInvoiceFilter.CustId + "";

                if (ObjInvoiceFilter.ItemId != 0)
                    sSql = sSql + " and  I.IM_ItemId=" + ObjInvoiceFilter.ItemId + "";

                // ItemGroup filters on the item's group number; 0 means all groups.
                if (ObjInvoiceFilter.ItemGroup != 0)
                    sSql = sSql + " and  I.IM_GrpNo=" + ObjInvoiceFilter.ItemGroup + "";

                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sSql = sSql + " and  IM.IM_InvoiceNo between " + " (@StartNum) and (@EndNum)";
                    prms.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    prms.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                //----- Pending +Cleared
                if (ObjInvoiceFilter.Flag != "")
                {
                    // Clearing is judged per line through IT_Cleared here, not per order as in the
                    // first method.
                    if (ObjInvoiceFilter.Flag != "T")
                        sSql += " and  IT.IT_Cleared != 'T'";
                    else
                    {
                        sSql = sSql + " and  IT.IT_Cleared  = @Cleared";
                        prms.Add(new MySqlParameter("@Cleared", ObjInvoiceFilter.Flag));
                    }
                }

                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The date logic mirrors the first method: LastYearFlag "T" with
                        // AmiMonthId 0 admits every month, otherwise the year filter is added only
                        // for ranges within the company period.
                        sSql = sSql + " And ( date(IM.IM_Date) BETWEEN ('" + fromdt + "') and ('" + todt + "')";

                        if (ObjInvoiceFilter.AmiMonthId == 0)
                            sSql += "  or month( IM.IM_Date)  between ('1') and ('12')  ) ";
                        else
                            sSql = sSql + "  or month( IM.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                    }
                    else
                    {
                        if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                        {
                            sSql = sSql + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        sSql = sSql + " and  date(IM.IM_Date) BETWEEN ('" + fromdt + "') and ('" + todt + "')";
                    }
                }
                else
                {
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                    {
                        sSql = sSql + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    sSql = sSql + " and  date(IM.IM_Date) BETWEEN ('" + fromdt + "') and ('" + todt + "')";
                }
                sSql = sSql + " )  A left join " + Environment.NewLine;                
                // Invoice lines with IT_OrderId 0 or less are not linked to an order and are
                // excluded.
                sSql = sSql + " (select sum(IT_Pcs) InvQty,IT.IT_OrderId,IT_ItemId,IT_SrNo from invoice_transaction IT where  " + Environment.NewLine;
                sSql = sSql + "  IT_OrderId > 0 group by IT.IT_OrderId,IT.IT_ItemId,IT.IT_SrNo ) B  " + Environment.NewLine;
                // Matching on order, serial number and item ties each invoiced sum to one order
                // line. For example, 12 pieces ordered and 5 invoiced gives InvQty 5 and Pending
                // 7.
                sSql = sSql + " ON A.IT_Id = B.IT_OrderId and A.IT_SrNo = B.IT_SrNo and A.IT_ItemId = B.IT_ItemId " + Environment.NewLine;
                sSql = sSql + " order by A.IM_Date,A.IM_InvoiceNo,A.ItemName " + Environment.NewLine;
                
                MySqlDataAdapter da = new MySqlDataAdapter(sSql, cn);
                da.SelectCommand.Parameters.AddRange(prms.ToArray());
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        
        /// <summary>
        /// Builds the same line-level query with the agent name and manual-clear mark added, and
        /// returns the SQL text. When QueryFlag is true, the text is only returned and not run. On
        /// error it returns an empty string.
        /// </summary>
        public string ReadAll_Order_Sautus_Dress1(Weldano.InvoiceFilter ObjInvoiceFilter, ref DataTable dt, bool QueryFlag, string Sign, double Stock)
        {
            try
            {
                String sSql;

                cn = objCmp.ConnectForReader(0);
                sSql = "";

                String fromdt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String todt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                sSql = sSql + "  select A.*,ifnull(B.InvQty,0) InvQty,(A.IT_Pcs - ifnull(B.InvQty,0)) Pending from (   " + Environment.NewLine;
                sSql = sSql + " select IM.IM_Id, date(IM.IM_Date) IM_Date,IM.IM_InvoiceNo,IM.IM_CustId,IT.IT_Id,IT.IT_ItemId,IT.IT_SrNo,IT.IT_Pcs,IT.IT_Rate,IT.IT_SubTotal,IT_ManualCleared, " + Environment.NewLine;
                sSql = sSql + " AM.AM_AccName CustName,A.AM_AccName AgentName,I.IM_ItemName ItemName ,IB.IB_Closing StockQty " + Environment.NewLine;
                sSql = sSql + " from order_master IM,order_transaction IT ,account_master AM,Items I ,items_balance IB,account_master A  " + Environment.NewLine;
                sSql = sSql + " where IT.IT_Id = IM.IM_Id  and IM.IM_CustId = AM.AM_AccId and IT.IT_ItemId = I.IM_ItemId and IM.IM_AgentId = A.AM_AccId " + Environment.NewLine;
                sSql = sSql + "  and I.IM_ItemId = IB.IB_AccId and IB.IB_Year = '" + objCmp.CurrentYear + "' " + Environment.NewLine;

                if (ObjInvoiceFilter.CustId != 0)
                    sSql = sSql + " and  IM.IM_CustId=" + ObjInvoiceFilter.CustId + "";

                if (ObjInvoiceFilter.ItemId != 0)
                    sSql = sSql + " and  I.IM_ItemId=" + ObjInvoiceFilter.ItemId + "";

                if (ObjInvoiceFilter.ItemGroup != 0)
                    sSql = sSql + " and  I.IM_GrpNo=" + ObjInvoiceFilter.ItemGroup + "";

                // No parameters are used here: the invoice range is escaped with
                // MySqlHelper.EscapeString and quoted inline, so the returned text can be run on
                // its own.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    sSql = sSql + " and  IM.IM_InvoiceNo between " + " ('" + MySqlHelper.EscapeString(ObjInvoiceFilter.strStartNum ?? "") + "') and ('" + MySqlHelper.EscapeString(ObjInvoiceFilter.strEndNum ?? "") + "')";
                if (Sign.Length > 0)
                {
                    // The stock comparison is added only for PaidType "Stock" and only when the
                    // trimmed Sign is one of the listed comparison operators. Otherwise it is
                    // silently skipped. Sign must not be null, since Length is read first.
                    if (ObjInvoiceFilter.PaidType == "Stock" && Array.IndexOf(new string[] { "=", "<", ">", "<=", ">=", "<>", "!=" }, Sign.Trim()) >= 0)
                    {
                        // Stock is written with its default string form, for example 25 becomes
                        // "25", compared against IB_Closing.
                        sSql = sSql + " and  IB_Closing " + Sign + " " + Stock + "";
                    }
                }
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        sSql = sSql + " And ( date(IM.IM_Date) BETWEEN ('" + fromdt + "') and ('" + todt + "')";

                        if (ObjInvoiceFilter.AmiMonthId == 0)
                            sSql += "  or month( IM.IM_Date)  between ('1') and ('12')  ) ";
                        else
                            sSql = sSql + "  or month( IM.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                    }
                    else
                    {
                        if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                        {
                            sSql = sSql + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        sSql = sSql + " and  date(IM.IM_Date) BETWEEN ('" + fromdt + "') and ('" + todt + "')";
                    }
                }
                else
                {
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                    {
                        sSql = sSql + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    sSql = sSql + " and  date(IM.IM_Date) BETWEEN ('" + fromdt + "') and ('" + todt + "')";
                }
                // The derived table A is closed here, and the invoice join and Flag filter below
                // apply to its rows.
                sSql = sSql + " order by IM_InvNo)  A left join " + Environment.NewLine;
                sSql = sSql + " (select sum(IT_Pcs) InvQty,IT.IT_OrderId,IT_ItemId from invoice_transaction IT where  " + Environment.NewLine;
                // Grouping is by order and item only, so when one item appears on several lines of
                // an order, each of those lines receives the item's combined invoiced quantity.
                sSql = sSql + "  IT_OrderId > 0 group by IT.IT_OrderId,IT.IT_ItemId ) B  " + Environment.NewLine;
                sSql = sSql + " ON A.IT_Id = B.IT_OrderId  and A.IT_ItemId = B.IT_ItemId " + Environment.NewLine;

                if (ObjInvoiceFilter.Flag != "")
                {
                    // "F" keeps lines still pending and not manually cleared. "T" keeps lines
                    // fully invoiced or manually cleared, and "M" keeps only manually cleared
                    // lines. Any other non-empty value adds no condition.
                    if (ObjInvoiceFilter.Flag == "F")
                    {
                        sSql += "  where (A.IT_Pcs - ifnull(B.InvQty, 0)) >0 and IT_ManualCleared != 'T'  ";
                    }
                    else if (ObjInvoiceFilter.Flag == "T")
                    {
                        sSql += "   where (A.IT_Pcs - ifnull(B.InvQty, 0)) <= 0 or IT_ManualCleared = 'T'  ";
                    }
                    else if (ObjInvoiceFilter.Flag == "M")
                    {
                        sSql += "   where IT_ManualCleared = 'T'  ";
                    }
                }
                sSql = sSql + " order by A.IM_Date,A.IM_InvoiceNo,A.ItemName " + Environment.NewLine;
                // dt is filled only when the query is to be run; the SQL is returned in both
                // cases.
                if (QueryFlag == false)
                {
                    MySqlDataAdapter da = new MySqlDataAdapter(sSql, cn);
                    da.Fill(dt);
                }
                return sSql;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An empty string signals failure to callers that use the returned SQL.
                return "";
            }
        }  
    }
}
