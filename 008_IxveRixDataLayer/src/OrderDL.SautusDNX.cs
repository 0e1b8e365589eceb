/*
 * Builds MySQL report queries that compare the pieces ordered on sales orders with the pieces
 * invoiced against them, optionally runs them, and returns the SQL text. Each public method stores
 * a reader connection from objCmp in the shared field cn, builds the query from InvoiceFilter
 * fields, fills the caller's DataTable only when QueryFlag is false, and returns the query string
 * either way. On any exception the methods show a message box, write the exception log and return
 * an empty string. The first method also adds stock balance, open job work and a worker per item;
 * the other two add colour and size, one per order line and one totalled per item variant. Only
 * the first method passes Sign and Stock to ComparisonOperator, which rejects any operator outside
 * a fixed list.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using ABM6_Voucher;
using ABM6_Reference;
using MySql.Data.MySqlClient;
using Weldano;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns the SQL for order lines with ordered, invoiced and pending pieces, stock and
        /// job-work figures, either per line or summed per item. Pending is IT_Pcs minus the
        /// invoiced sum, so a line of 10 pieces with 4 invoiced shows Pending 6.
        /// </summary>
        public string ReadAll_Order_Sautus_Dress(InvoiceFilter ObjInvoiceFilter, ref DataTable dt, Boolean QueryFlag, string Sign, double Stock)
        {
            string querystring = "";
            Int32 l = 0;
            try
            {
                // cn is the class-level connection that the data adapter at the end uses, so it
                // must be set before the query runs.
                cn = objCmp.ConnectForReader(0);
                querystring = "";
                l = 0; l = querystring.Length; l--;
                string FromDate, ToDate;
                // Both ends are formatted as yyyy-MM-dd text so they compare with date(IM_Date) in
                // a BETWEEN that includes both ends.
                FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = (ObjInvoiceFilter.ToDate).ToString("yyyy-MM-dd");
                string Filter_Account_Type = "";
                // Only these two FilterAccType values switch to summary mode; null or any other
                // value gives one row per order line.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType == "ItemWise-Summary" || ObjInvoiceFilter.FilterAccType == "ItemWise-Summary WorkerWise")
                    {
                        Filter_Account_Type = "Summary";
                
                    }
                }
                if (Filter_Account_Type == "Summary")
                {
                    querystring = "select * from " + System.Environment.NewLine;
                    querystring = querystring + " (  select ItemName,ItemCode,DisplayName,sum(IT_Pcs) IT_Pcs  ,sum(InvQty) InvQty  ,sum(Pending) Pending ,StockQty,PendingJobQty, TotalQty ,(sum(Pending) - TotalQty) ProductionQty,WorkerName,JobRemarks," + System.Environment.NewLine;
                    querystring = querystring + "  IT_Id,IT_ItemId,IM_CustId,CustName,IT_SubTotal,IM_InvoiceNo,IM_Date,AgentName,HasteName,WorkerId,IT_Rate,IT_ManualCleared " + System.Environment.NewLine;
                    querystring = querystring + " from (" + System.Environment.NewLine;
                }

                // The detail select joins four sets: A order lines, B invoiced pieces, C pending
                // job-work pieces and D worker details. TotalQty adds stock to pending job pieces.
                querystring = querystring + "  select A.*,ifnull(B.InvQty,0) InvQty,(A.IT_Pcs - ifnull(B.InvQty,0)) Pending,ifnull(C.PendingJobQty,0) PendingJobQty,(A.StockQty + ifnull(C.PendingJobQty,0)) TotalQty,D.WorkerName,D.WorkerId,D.JobRemarks from (   " + System.Environment.NewLine;

                querystring = querystring + " select IM.IM_Date,IM.IM_InvoiceNo,IM.IM_CustId,IT.IT_Id,IT.IT_ItemId,IT.IT_SrNo,IT.IT_Pcs,IT.IT_Rate,IT.IT_SubTotal,IT_ManualCleared, " + System.Environment.NewLine;

                querystring = querystring + " AM.AM_AccName CustName,A.AM_AccName AgentName,H.AM_AccName HasteName,I.IM_ItemName ItemName ,I.IM_ItemCode ItemCode,I.IM_ItemAlias DisplayName,IB.IB_Closing StockQty " + System.Environment.NewLine;
                querystring = querystring + " from order_master IM,order_transaction IT ,account_master AM,Items I ,items_balance IB,account_master A,account_master H   " + System.Environment.NewLine;
                // These are inner joins, so an order whose customer, agent, HasteId account, item
                // or balance row has no match is left out of the report.
                querystring = querystring + " where IT.IT_Id = IM.IM_Id  and IM.IM_CustId = AM.AM_AccId and IT.IT_ItemId = I.IM_ItemId and IM.IM_AgentId = A.AM_AccId and IM.IM_HasteId = H.AM_AccId " + System.Environment.NewLine;
                // Only the items_balance row for objCmp.CurrentYear supplies StockQty.
                querystring = querystring + "  and I.IM_ItemId = IB.IB_AccId and IB.IB_Year = '" + objCmp.CurrentYear + "' " + System.Environment.NewLine;
                // A zero CustId, ItemId or ItemGroup means that filter is not applied.
                if (ObjInvoiceFilter.CustId != 0)
                    querystring = querystring + " and  IM.IM_CustId=" + ObjInvoiceFilter.CustId;

                if (ObjInvoiceFilter.ItemId != 0)
                    querystring = querystring + " and  I.IM_ItemId=" + ObjInvoiceFilter.ItemId;

                if (ObjInvoiceFilter.ItemGroup != 0)
                    querystring = querystring + " and  I.IM_GrpNo=" + ObjInvoiceFilter.ItemGroup;

                // The invoice-number range uses the escaped strStartNum and strEndNum; a null end
                // becomes an empty string.
                if ((ObjInvoiceFilter.InvoiceNo).ToString() != "")
                    querystring = querystring + " and  IM.IM_InvoiceNo between  ('" + MySqlHelper.EscapeString(ObjInvoiceFilter.strStartNum ?? "") + "') and ('" + MySqlHelper.EscapeString(ObjInvoiceFilter.strEndNum ?? "") + "')";

                // The stock filter applies only when PaidType is Stock and a real sign was chosen,
                // and it tests each row's IB_Closing before any summing: Sign ">" with Stock 0
                // adds "and IB_Closing > 0". A null Sign throws here and ends in the catch block.
                if (Sign.Length > 0 && Sign != "Select Sign" && ObjInvoiceFilter.PaidType == "Stock")
                {
                    querystring = querystring + " and  IB_Closing " + ComparisonOperator(Sign) + " " + Stock;
                }

                 // With LastYearFlag "T" the date range is ORed with a month range inside one
                 // bracket. AmiMonthId 0 gives months 1 to 12, which every dated order matches, so
                 // the date range then filters nothing.
                 if (ObjInvoiceFilter.LastYearFlag != null)
                 {
                     if (ObjInvoiceFilter.LastYearFlag == "T")
                     {
                         querystring = querystring + " And ( date(IM.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                         if (ObjInvoiceFilter.AmiMonthId == 0)
                         {
                             querystring += "  or month( IM.IM_Date)  between ('1') and ('12')  ) ";
                         }
                         else
                         {
                             // FromDate in month 4 and ToDate in month 6 let in orders from months
                             // 4 to 6 of any year, as well as those in the date range.
                             querystring = querystring + "  or month( IM.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                         }
                     }
                     else
                     {
                         // When the requested range lies inside the company's period, orders are
                         // also limited to the current year; otherwise only the date range
                         // applies.
                         if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                         {
                             querystring = querystring + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                         }
                         querystring = querystring + " and  date(IM.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                     }
                 }
                 else
                 {
                     // A null LastYearFlag is handled the same way as any value other than "T".
                     if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                     {
                         querystring = querystring + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                     }
                     querystring = querystring + " and  date(IM.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                }
                // The left join keeps orders with no invoices, and ifnull turns their missing
                // InvQty into 0.
                querystring = querystring + " )  A left join " + System.Environment.NewLine;
                // Invoice lines with IT_OrderId of zero or less are not counted. B is keyed by
                // order and item, so order lines are matched to it on those two values only.
                querystring = querystring + " (select sum(IT_Pcs) InvQty,IT.IT_OrderId,IT_ItemId from invoice_transaction IT where  " + System.Environment.NewLine;
                querystring = querystring + "  IT_OrderId > 0 group by IT.IT_OrderId,IT.IT_ItemId ) B  " + System.Environment.NewLine;
                querystring = querystring + " ON A.IT_Id = B.IT_OrderId  and A.IT_ItemId = B.IT_ItemId " + System.Environment.NewLine;
                querystring = querystring + " left join " + System.Environment.NewLine;
                querystring = querystring + "   " + System.Environment.NewLine;
                // C totals pending job pieces per item, using IM_HasteId as the item key. For each
                // open job-out it subtracts the P1 pieces referring back to it; with 100 out and
                // 60 back the job gives 40. A job with 50 out and 50 back gives 0 and is dropped
                // by the HAVING, and the remaining jobs are summed per item.
                querystring = querystring + "  ( select sum(PendingJobQty) PendingJobQty ,A.ItemId from   " + System.Environment.NewLine;
                querystring = querystring + " (select IM_HasteId ItemId,(A.JobOutPcs- ifnull(B.JonINQty,0)) PendingJobQty,IM_Year from ( " + System.Environment.NewLine;
                querystring = querystring + " select IM_HasteId ,sum(IM_CommAmt) JobOutPcs,IM_Year,IM_Id  " + System.Environment.NewLine;
                querystring = querystring + " from jobwork_master IM " + System.Environment.NewLine;
                querystring = querystring + " where  IM_Prefix = 'JO ' and   IM_Cleared != 'T' " + System.Environment.NewLine;
                querystring = querystring + " group by IM_HasteId ,IM_Id)  A " + System.Environment.NewLine;
                querystring = querystring + " left join " + System.Environment.NewLine;
                querystring = querystring + " (select sum(IT_TotalPcs) JonINQty,IT_ItemId,IT_RefId  from jobwork_transaction IT , jobwork_master IM " + System.Environment.NewLine;
                querystring = querystring + " where IM.IM_id = IT.IT_Id and  IT_RefId > 0 and IT_TotalPcs > 0  and IM.IM_Suffix = 'P1'" + System.Environment.NewLine;
                querystring = querystring + " Group by IT_ItemId ,IT_RefId) B " + System.Environment.NewLine;
                querystring = querystring + " on A.IM_HasteId = B.IT_ItemId  and A.IM_Id = B.IT_RefId" + System.Environment.NewLine;
                querystring = querystring + " having  PendingJobQty > 0   ) A  group by A.Itemid ) C " + System.Environment.NewLine;
                querystring = querystring + " on A.IT_ItemId = C.ItemId " + System.Environment.NewLine;
                // With a worker chosen the join is inner, so only items with that worker's job
                // work remain; otherwise items without job work stay with empty worker fields.
                if (ObjInvoiceFilter.WorkerId > 0)
                {
                    querystring = querystring + " join " + System.Environment.NewLine;
                }
                else
                {
                querystring = querystring + " left join " + System.Environment.NewLine;
                } 
                // D groups job-work rows joined to the worker's account by item, giving one
                // WorkerName, WorkerId and JobRemarks per item.
                querystring = querystring + " ( select * from ( " + System.Environment.NewLine;
                querystring = querystring + " select IM_Date,AM_AccName WorkerName,IM_CustId WorkerId,IM_HasteId ItemId,IM_Note2 JobRemarks from jobwork_master IM,account_master AM " + System.Environment.NewLine;
                querystring = querystring + " where  IM.IM_CustId = AM.AM_AccId  " + System.Environment.NewLine;
                if (ObjInvoiceFilter.WorkerId > 0)
                {
                    querystring = querystring + " and IM_CustId = " + ObjInvoiceFilter.WorkerId + System.Environment.NewLine;
                }
                querystring = querystring + " and IM.IM_Prefix = 'JO' " + System.Environment.NewLine;
                querystring = querystring + " order by IM_Date Desc,AM_AccName) A " + System.Environment.NewLine;
                querystring = querystring + " group by A.ItemId ) D " + System.Environment.NewLine;
                querystring = querystring + " on A.IT_ItemId = D.ItemId " + System.Environment.NewLine;
                // Flag "F" keeps lines still pending and not manually cleared, "T" keeps lines
                // fully or over-invoiced or manually cleared, and "M" keeps only manually cleared
                // lines; any other value adds no filter. A line of 10 with 12 invoiced has Pending
                // -2 and falls under "T".
                if (ObjInvoiceFilter.Flag != "")
                {
                    if (ObjInvoiceFilter.Flag == "F")
                    {
                        querystring += "  where (A.IT_Pcs - ifnull(B.InvQty, 0)) >0 and IT_ManualCleared != 'T'  ";
                    }
                    else if (ObjInvoiceFilter.Flag == "T")
                    {
                        querystring += "   where (A.IT_Pcs - ifnull(B.InvQty, 0)) <= 0 or IT_ManualCleared = 'T'  ";
                    }
                    else if (ObjInvoiceFilter.Flag == "M")
                    {
                        querystring += "   where IT_ManualCleared = 'T'  ";
                    }
                }
                // In summary mode this ordering is inside the derived table, and the outer query
                // sorts by Pending instead.
                querystring = querystring + " order by A.IM_Date,A.IM_InvoiceNo,A.ItemName " + System.Environment.NewLine;
                if (Filter_Account_Type == "Summary")
                {
                    querystring += " ) A   group by ItemName order by Pending Desc) B";

                    // These filters test the summed totals of the outer alias B, so Sign ">=" and
                    // Stock 5 with PendingOrder keeps items whose total Pending is at least 5.
                    // They apply only in summary mode, and an empty or unknown sign makes
                    // ComparisonOperator throw, which ends the call in the catch block.
                    if (ObjInvoiceFilter.PaidType != null)
                    {
                        if (Sign != "Select Sign" && ObjInvoiceFilter.PaidType != "Stock")
                        {
                            if (ObjInvoiceFilter.PaidType == "PendingOrder")
                            {
                                querystring = querystring + " where  Pending  " + ComparisonOperator(Sign) + "  " + Stock;
                            }
                            else if (ObjInvoiceFilter.PaidType == "ProductionQty")
                            {
                                querystring = querystring + " where  ProductionQty  " + ComparisonOperator(Sign) + "  " + Stock;
                            }
                        }
                    }
                }
                // When QueryFlag is true only the SQL text is built and dt is left unchanged.
                if (QueryFlag != true)
                {
                    // Fill adds the result rows to the caller's table.
                    MySqlDataAdapter da = new MySqlDataAdapter(querystring, cn);
                    da.Fill(dt);
                }
                return querystring;
            }
            catch (Exception exec)
            {
                // The caller gets an empty string instead of SQL, so an empty return marks a
                // failed call.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exec.Message + " Source : " + exec.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }

        }

        /// <summary>
        /// Returns the SQL for each order line with colour, size and IT_Desc4, the pieces invoiced
        /// against that line and Pending. Sign and Stock are accepted but not used, and only the
        /// date range limits orders by date.
        /// </summary>
        public string ReadAll_Order_Sautus_DNX(InvoiceFilter ObjInvoiceFilter, ref DataTable dt, Boolean QueryFlag, string Sign, double Stock)
        {
            string querystring = "";
            Int32 l = 0;
            try
            {
                // cn must be set before the adapter at the end uses it.
                cn = objCmp.ConnectForReader(0);
                querystring = "";
                l = 0; l = querystring.Length; l--;
                string FromDate, ToDate;
                FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = (ObjInvoiceFilter.ToDate).ToString("yyyy-MM-dd");
                querystring = querystring + " select A.*,ifnull(B.InvQty,0) InvQty,(A.IT_Pcs - ifnull(B.InvQty,0)) Pending  " + System.Environment.NewLine;
                querystring = querystring + "  from (     " + System.Environment.NewLine;
                querystring = querystring + " select IM.IM_Date,IM.IM_InvoiceNo,IM.IM_CustId,IT.IT_Id,IT.IT_ItemId,IT.IT_SrNo,IT.IT_Pcs,IT.IT_Rate,IT.IT_SubTotal,IT_ManualCleared, CM_ColorName ColorName," + System.Environment.NewLine;
                querystring = querystring + "  IT_ColorIds,IT_Size,IT_Desc4,   " + System.Environment.NewLine;
                querystring = querystring + " AM.AM_AccName CustName,A.AM_AccName AgentName,I.IM_ItemName ItemName  " + System.Environment.NewLine;
                querystring = querystring + " from order_master IM,order_transaction IT ,account_master AM,Items I ,account_master A,color_master CM  " + System.Environment.NewLine;
                // The colour is an inner join on IT_ColorIds, so a line whose colour id has no
                // color_master row is left out.
                querystring = querystring + " where IT.IT_Id = IM.IM_Id  and IM.IM_CustId = AM.AM_AccId and IT.IT_ItemId = I.IM_ItemId and IM.IM_AgentId = A.AM_AccId and IT.IT_ColorIds = CM.CM_Id " + System.Environment.NewLine;
                // A zero CustId, ItemId or ItemGroup skips that filter.
                if (ObjInvoiceFilter.CustId != 0)
                    querystring = querystring + " and  IM.IM_CustId=" + ObjInvoiceFilter.CustId;

                if (ObjInvoiceFilter.ItemId != 0)
                    querystring = querystring + " and  I.IM_ItemId=" + ObjInvoiceFilter.ItemId;

                if (ObjInvoiceFilter.ItemGroup != 0)
                    querystring = querystring + " and  I.IM_GrpNo=" + ObjInvoiceFilter.ItemGroup;

                // Null range ends become empty strings before escaping.
                if ((ObjInvoiceFilter.InvoiceNo).ToString() != "")
                    querystring = querystring + " and  IM.IM_InvoiceNo between  ('" + MySqlHelper.EscapeString(ObjInvoiceFilter.strStartNum ?? "") + "') and ('" + MySqlHelper.EscapeString(ObjInvoiceFilter.strEndNum ?? "") + "')";

                querystring = querystring + " and  date(IM.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                querystring = querystring + " )  A left join " + System.Environment.NewLine;
                // B groups invoiced pieces by order, item and IT_Flag.
                querystring = querystring + " (select sum(IT_Pcs) InvQty,IT.IT_OrderId,IT_ItemId ,IT_Flag from invoice_transaction IT where  " + System.Environment.NewLine;
                querystring = querystring + "  IT_OrderId > 0 group by IT.IT_OrderId,IT.IT_ItemId ,IT.IT_Flag) B  " + System.Environment.NewLine;
                // An invoice line counts toward an order line only when its IT_Flag equals that
                // line's IT_SrNo, so two lines of one item in one order get separate invoiced
                // totals.
                querystring = querystring + " ON A.IT_Id = B.IT_OrderId  and A.IT_ItemId = B.IT_ItemId and A.IT_SrNo = B.IT_Flag  " + System.Environment.NewLine;
                
                // "F" keeps open lines, "T" keeps fully invoiced or manually cleared lines, "M"
                // keeps only manually cleared lines, and other values add no filter.
                if (ObjInvoiceFilter.Flag != "")
                {
                    if (ObjInvoiceFilter.Flag == "F")
                    {
                        querystring += "  where (A.IT_Pcs - ifnull(B.InvQty, 0)) >0 and IT_ManualCleared != 'T'  ";
                    }
                    else if (ObjInvoiceFilter.Flag == "T")
                    {
                        querystring += "   where (A.IT_Pcs - ifnull(B.InvQty, 0)) <= 0 or IT_ManualCleared = 'T'  ";
                    }
                    else if (ObjInvoiceFilter.Flag == "M")
                    {
                        querystring += "   where IT_ManualCleared = 'T'  ";
                    }
                }

                // Suffix "S" sorts by item, colour and size; any other value sorts by date,
                // invoice number and item.
                if (ObjInvoiceFilter.Suffix == "S")
                {
                    querystring = querystring + " order by A.ItemName,A.ColorName,A.IT_Size " + System.Environment.NewLine;
                }
                else
                {
                    querystring = querystring + " order by A.IM_Date,A.IM_InvoiceNo,A.ItemName " + System.Environment.NewLine;
                }
                // QueryFlag true returns the SQL without filling dt.
                if (QueryFlag != true)
                {
                    MySqlDataAdapter da = new MySqlDataAdapter(querystring, cn);
                    da.Fill(dt);
                }
                return querystring;
            }
            catch (Exception exec)
            {
                // Shows and logs the error, then returns an empty string.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exec.Message + " Source : " + exec.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }

        }

        /// <summary>
        /// Returns the SQL that totals ordered pieces per item, colour id, size and IT_Desc4 across
        /// all matching orders and compares them with invoiced pieces for the same variant. Sign
        /// and Stock are not used.
        /// </summary>
        public string ReadAll_Order_Itemsummary_DNX(InvoiceFilter ObjInvoiceFilter, ref DataTable dt, Boolean QueryFlag, string Sign, double Stock)
        {
            string querystring = "";
            Int32 l = 0;
            try
            {
                cn = objCmp.ConnectForReader(0);
                querystring = "";
                l = 0; l = querystring.Length; l--;
                string FromDate, ToDate;
                FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = (ObjInvoiceFilter.ToDate).ToString("yyyy-MM-dd");
                querystring = querystring + " select A.*,ifnull(B.InvQty,0) InvQty,(A.IT_Pcs - ifnull(B.InvQty,0)) Pending  " + System.Environment.NewLine;
                querystring = querystring + "  from (     " + System.Environment.NewLine;
                // IT_Pcs is summed per variant and IT_SubTotal is recomputed as that sum times
                // IT_Rate; other columns not in the group come from one of the grouped rows.
                querystring = querystring + " select IM.IM_Date,IM.IM_InvoiceNo,IM.IM_CustId,IT.IT_Id,IT.IT_ItemId,IT.IT_SrNo,sum(IT.IT_Pcs) IT_Pcs,IT.IT_Rate,(sum(IT.IT_Pcs) * IT.IT_Rate) IT_SubTotal,IT_ManualCleared, CM_ColorName ColorName," + System.Environment.NewLine;
                querystring = querystring + "  IT_ColorIds,IT_Size,IT_Desc4,   " + System.Environment.NewLine;
                querystring = querystring + " AM.AM_AccName CustName,A.AM_AccName AgentName,I.IM_ItemName ItemName  " + System.Environment.NewLine;
                querystring = querystring + " from order_master IM,order_transaction IT ,account_master AM,Items I ,account_master A,color_master CM  " + System.Environment.NewLine;
                querystring = querystring + " where IT.IT_Id = IM.IM_Id  and IM.IM_CustId = AM.AM_AccId and IT.IT_ItemId = I.IM_ItemId and IM.IM_AgentId = A.AM_AccId and IT.IT_ColorIds = CM.CM_Id " + System.Environment.NewLine;
                if (ObjInvoiceFilter.CustId != 0)
                    querystring = querystring + " and  IM.IM_CustId=" + ObjInvoiceFilter.CustId;

                if (ObjInvoiceFilter.ItemId != 0)
                    querystring = querystring + " and  I.IM_ItemId=" + ObjInvoiceFilter.ItemId;

                if (ObjInvoiceFilter.ItemGroup != 0)
                    querystring = querystring + " and  I.IM_GrpNo=" + ObjInvoiceFilter.ItemGroup;

                if ((ObjInvoiceFilter.InvoiceNo).ToString() != "")
                    querystring = querystring + " and  IM.IM_InvoiceNo between  ('" + MySqlHelper.EscapeString(ObjInvoiceFilter.strStartNum ?? "") + "') and ('" + MySqlHelper.EscapeString(ObjInvoiceFilter.strEndNum ?? "") + "')";

                // Orders are filtered by date range, but the invoiced side has no date, customer
                // or item filter.
                querystring = querystring + " and  date(IM.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                // Grouping by item, colour, size and IT_Desc4 gives one row per variant: orders of
                // 30 pieces of one variant with 12 invoiced give Pending 18.
                querystring = querystring + "  group by IT.IT_ItemId,IT.IT_ColorIds,IT.IT_Size,IT.IT_Desc4)  A left join " + System.Environment.NewLine;
                // Invoiced pieces are summed over every invoice line tied to an order, whichever
                // order it is, using the same variant keys.
                querystring = querystring + " (select sum(IT_Pcs) InvQty,IT.IT_ItemId,IT.IT_ColorIds,IT.IT_Size,IT.IT_Desc4 from invoice_transaction IT where  " + System.Environment.NewLine;
                querystring = querystring + "  IT_OrderId > 0 group by  IT.IT_ItemId,IT.IT_ColorIds,IT.IT_Size,IT.IT_Desc4) B  " + System.Environment.NewLine;
                querystring = querystring + " ON A.IT_ItemId = B.IT_ItemId and A.IT_ColorIds = B.IT_ColorIds  " + System.Environment.NewLine;
                // These are equality matches, so a NULL size or IT_Desc4 on either side leaves
                // that variant with InvQty 0.
                querystring = querystring + " and A.IT_Size = B.IT_Size and A.IT_Desc4 = B.IT_Desc4  " + System.Environment.NewLine;
                
                // The Flag values filter the same way as in the other two methods, here applied to
                // variant totals.
                if (ObjInvoiceFilter.Flag != "")
                {
                    if (ObjInvoiceFilter.Flag == "F")
                    {
                        querystring += "  where (A.IT_Pcs - ifnull(B.InvQty, 0)) >0 and IT_ManualCleared != 'T'  ";
                    }
                    else if (ObjInvoiceFilter.Flag == "T")
                    {
                        querystring += "   where (A.IT_Pcs - ifnull(B.InvQty, 0)) <= 0 or IT_ManualCleared = 'T'  ";
                    }
                    else if (ObjInvoiceFilter.Flag == "M")
                    {
                        querystring += "   where IT_ManualCleared = 'T'  ";
                    }
                }
                // Suffix "S" orders by item, colour and size; otherwise by date, invoice number
                // and item.
                if (ObjInvoiceFilter.Suffix == "S")
                {
                    querystring = querystring + " order by A.ItemName,A.ColorName,A.IT_Size " + System.Environment.NewLine;
                }
                else
                {
                    querystring = querystring + " order by A.IM_Date,A.IM_InvoiceNo,A.ItemName " + System.Environment.NewLine;
                }
                // dt is filled only when QueryFlag is false; the SQL is returned in both cases.
                if (QueryFlag != true)
                {
                    MySqlDataAdapter da = new MySqlDataAdapter(querystring, cn);
                    da.Fill(dt);
                }
                return querystring;
            }
            catch (Exception exec)
            {
                // Errors are shown and logged, and an empty string is returned in place of SQL.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exec.Message + " Source : " + exec.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }

        }

        /// <summary>
        /// Checks a comparison sign before it is placed into SQL. Null becomes empty and
        /// surrounding spaces are trimmed, so " &gt;= " returns "&gt;="; anything not exactly one
        /// of the eight listed operators, including an empty string, throws ArgumentException,
        /// which the calling methods' catch blocks report before returning an empty string.
        /// </summary>
        private static string ComparisonOperator(string sign)
        {
            string op = (sign ?? "").Trim();
            string[] operators = { "=", "<>", "!=", "<", "<=", ">", ">=", "<=>" };
            if (!operators.Contains(op))
                throw new ArgumentException("Invalid comparison operator: " + sign);
            return op;
        }
    }
}
