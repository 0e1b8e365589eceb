/*
 * Builds and optionally runs MySQL reports of sales-order lines showing how much of each ordered
 * quantity is still not invoiced, set against the item's current stock balance. Both public
 * methods first overwrite the stock column on every order_transaction row from items_balance, then
 * assemble one SELECT from the InvoiceFilter, appending a condition only for each filter value
 * that is set. The inner query joins order header, line, customer, agent, salesman, item and
 * colour rows, and left-joins invoiced totals to derive pending quantities. An outer wrapper then
 * applies the Suffix stock-versus-pending filter. The summary variant groups lines by order, item
 * and serial number, and ToQuotedStatusList turns comma-separated id strings into quoted IN lists.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns the generated SELECT text, or "" if any step throws; when QueryFlag is false it
        /// also assigns a new DataTable to dt and fills it with one row per order line. When
        /// QueryFlag is true the table is left untouched, but the stock refresh below still runs
        /// against the database.
        /// </summary>
        public string ReadALL_SalesOrder_Status(InvoiceFilter ObjInvoiceFilter, ref DataTable dt, Boolean QueryFlag)
        {
            string Query;

            try
            {
                // Two statements sent in one command: the first zeroes IT_Freeqty on every order
                // line with no WHERE clause, and the second copies IB_Closing for items whose
                // closing balance is nonzero. Items with a zero or missing balance are left at 0
                // rather than keeping a stale value.
                Query = " "; Query = Query + " update order_transaction set IT_Freeqty = 0; " + Environment.NewLine;
                Query = Query + " update order_transaction R  " + Environment.NewLine;
                Query = Query + " join items_balance I on  " + Environment.NewLine;
                Query = Query + "  R.It_ItemId =I.IB_AccId " + Environment.NewLine;
                Query = Query + "  set R.IT_Freeqty = I.IB_Closing " + Environment.NewLine;
                Query = Query + " where I.IB_Closing !=0  " + Environment.NewLine;


                // The refresh has to run before the report query, because the StockQty column read
                // below is this IT_FreeQty value.
                cn = objCmp.ConnectForReader(3);
                MySqlCommand cmdGet = new MySqlCommand(Query, cn);
                cmdGet.ExecuteNonQuery();

                // Dates are sent as yyyy-MM-dd literals so they can be compared with
                // date(IM.IM_Date) in the range filter.
                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer "select * from (...) D" wrapper exists so the Suffix condition can
                // refer to the computed aliases stockQty and Pending, which a WHERE at the inner
                // level could not use.
                Query = " select * from ( ";
                // Pending is ordered pieces minus invoiced pieces, for example IT_Pcs 10 with 4
                // invoiced gives 6. With no matching invoice rows, ifnull turns the missing total
                // into 0, so Pending equals IT_Pcs.
                Query = Query + "  select A.*,ifnull(B.InvQty,0) InvQty, (A.IT_Pcs - ifnull(B.InvQty,0))  Pending,  " + Environment.NewLine;
                // Despite their Inv prefix, the size columns InvM, InvS, InvL through Inv4XL hold
                // the ordered size quantity minus the invoiced one, that is, the size still
                // pending.
                Query = Query + "  (A.IT_M - ifnull(B.InvM,0))  InvM, (A.IT_S - ifnull(B.InvS,0))  InvS,(A.IT_L - ifnull(B.InvL,0))  InvL,  " + Environment.NewLine;
                Query = Query + "  (A.IT_XL - ifnull(B.InvXL,0))  InvXL,(A.IT_2XL- ifnull(B.Inv2XL,0))  Inv2XL,  " + Environment.NewLine;
                Query = Query + "  (A.IT_3XL - ifnull(B.Inv3XL,0))  Inv3XL,(A.IT_4XL- ifnull(B.Inv4XL,0))  Inv4XL  " + Environment.NewLine;
                Query = Query + "  from  (  " + Environment.NewLine;
                // One row per order line. StockQty is the IT_FreeQty value just refreshed, and
                // DelDate is formatted as day-month-two-digit-year.
                Query = Query + "  select IM.IM_Id ,IM.IM_OrderNo,IM_OrderDate,IM.IM_InvoiceNo,IM_Date,IM_CustId,  IT.IT_ColorIds,IT.IT_Pcs,IT.IT_Rate,IT.IT_SubTotal,IT.IT_Cleared,IT_S,IT_M,IT_L,IT_XL,IT_2XL,IT_3XL,IT_4XL,IT_ItemId,IT_SrNo,IT_ItemId1,I.IM_ItemName Itemname,I.IM_Status ItemStatus, date_format(I.IM_DeliveryDate,'%d-%m-%y') DelDate,AM.AM_AccName CustName,A.AM_AccName Agent,SM.AM_AccName SalesMan,IT.IT_FreeQty  StockQty , " + Environment.NewLine;
                Query = Query + "    I.IM_Extra1 Location,I.IM_Extra2 SubLocation,I.IM_ItemNumber RecNo, " + Environment.NewLine;
                Query = Query + "  CM.CM_ColorName ColorName,CM.CM_ColorCode ColorCode " + Environment.NewLine;
                // Comma joins with equality conditions act as inner joins, so a line is dropped if
                // its customer has no account_detail row or its agent, salesman, item or colour
                // has no matching record.
                Query = Query + "  from order_master IM ,order_transaction IT ,account_master AM,account_detail AD,Items I, " + Environment.NewLine;
                Query = Query + "  color_master cm ,account_master A,account_master SM " + Environment.NewLine;
                Query = Query + "  where IT.IT_Id = IM.IM_Id and AM.AM_AccId= IM.IM_CustId and AM.AM_AccId = AD.AD_AccId  " + Environment.NewLine;
                Query = Query + "  and IT.IT_ItemId = I.IM_ItemId and IM.IM_AgentId = A.AM_AccId and IM.IM_SalesManId = SM.AM_AccId and  it_colorIds = CM.CM_Id " + Environment.NewLine;
                // StrIds is a comma-separated list of order ids; for example "5, 7" becomes IM_Id
                // in ('5','7').
                if (ObjInvoiceFilter.StrIds.Length > 0)
                {
                    Query = Query + " and IM.IM_Id in (" + ToQuotedStatusList(ObjInvoiceFilter.StrIds) + ")";
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    Query = Query + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }
                if (ObjInvoiceFilter.HasteId != 0)
                {
                    Query = Query + " and IM.IM_HasteId=" + ObjInvoiceFilter.HasteId + "";
                }
                if (ObjInvoiceFilter.AgentId != 0)
                {
                    Query = Query + " and IM.IM_AgentId=" + ObjInvoiceFilter.AgentId + "";
                }
                if (ObjInvoiceFilter.SalesManId != 0)
                {
                    Query = Query + " and IM.IM_SalesManId=" + ObjInvoiceFilter.SalesManId + "";
                }
                // A non-empty ItemIds list takes precedence, and the single ItemId is only used
                // when the list is null or empty.
                if (ObjInvoiceFilter.ItemIds != null && ObjInvoiceFilter.ItemIds.Length > 0)
                {
                    Query = Query + " and IT.IT_ItemId in (" + ToQuotedStatusList(ObjInvoiceFilter.ItemIds) + ")";
                }
                else if (ObjInvoiceFilter.ItemId != 0)
                {
                    Query = Query + " and IT.IT_ItemId =" + ObjInvoiceFilter.ItemId + "";
                }
                // Status is a substring match, while location, sub-location and record number
                // below must match exactly; a zero-length value skips the condition.
                if (ObjInvoiceFilter.ItemsStatus.Length > 0)
                {
                    Query = Query + " and I.IM_Status   like '%" + MySqlHelper.EscapeString(ObjInvoiceFilter.ItemsStatus) + "%'";
                }
                if (ObjInvoiceFilter.Location.Length > 0)
                {
                    Query = Query + " and I.IM_Extra1   = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.Location) + "'";
                }
                if (ObjInvoiceFilter.SubLocation.Length > 0)
                {
                    Query = Query + " and I.IM_Extra2   = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.SubLocation) + "'";
                }
                if (ObjInvoiceFilter.RecNo.Length > 0)
                {
                    Query = Query + " and I.IM_ItemNumber   = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.RecNo) + "'";
                }
                // OrderNo only decides whether a range is applied; the bounds come from
                // strStartNum and strEndNum, and a null bound becomes an empty quoted string.
                if (ObjInvoiceFilter.OrderNo.ToString() != "")
                {
                    Query = Query + " and IM.IM_OrderNo between  ('" + MySqlHelper.EscapeString(Convert.ToString(ObjInvoiceFilter.strStartNum) ?? "") + "') and ('" + MySqlHelper.EscapeString(Convert.ToString(ObjInvoiceFilter.strEndNum) ?? "") + "')";
                }
                // The word "null" in any letter case selects customers whose city is an empty
                // string. An empty City adds no condition, and any other value must match exactly.
                if (ObjInvoiceFilter.City.ToLower() == "null")
                {
                    Query += " and AD.AD_City = ''";
                }
                else
                {
                    if (ObjInvoiceFilter.City.ToString() != "")
                    {
                        Query = Query + " and AD.AD_City = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.City) + "'";
                    }
                }
                // F keeps lines neither cleared nor manually cleared, T keeps cleared but not
                // manually cleared ones, C excludes only manually cleared ones, and R keeps only
                // manually cleared ones. Any other non-empty value adds no condition.
                if (ObjInvoiceFilter.Flag != "")
                {
                    if (ObjInvoiceFilter.Flag == "F")
                    {
                        Query += " and IT.IT_Cleared != 'T' and IT.IT_ManualCleared != 'T'";
                    }
                    else if (ObjInvoiceFilter.Flag == "T")
                    {
                        Query += " and IT.IT_Cleared = 'T' and IT.IT_ManualCleared != 'T'";
                    }
                    else if (ObjInvoiceFilter.Flag == "C")
                    {
                        Query += "   and IT.IT_ManualCleared != 'T'";
                    }
                    else if (ObjInvoiceFilter.Flag == "R")
                    {
                        Query += " and IT.IT_ManualCleared = 'T'";
                    }
                }

                // The IM_Year condition is added only when the requested range lies wholly inside
                // the company's FromDate to ToDate period; a range reaching outside it searches
                // across years.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    Query = Query + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

                // Both ends are inclusive, and date() drops any time part, so orders on strToDate
                // are included.
                Query = Query + " and  date(IM.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";

                // The left join keeps order lines that have no invoices yet. B sums invoice lines
                // per order, item, flag and ItemId1, ignoring rows whose IT_OrderId is 0 or less.
                Query = Query + " ) A left join " + Environment.NewLine;
                Query = Query + " (select Sum(IT_Pcs) InvQty,Sum(IT_M) InvM,Sum(IT_S) InvS, Sum(IT_L) InvL,Sum(IT_XL) InvXL,Sum(IT_2XL) Inv2XL,Sum(IT_3XL) Inv3XL,Sum(IT_4XL) Inv4XL,IT_ItemId ItemId,IT_Flag Flag, IT_OrderId OrderId ,IT_ItemId1 ItemId1 " + Environment.NewLine;
                Query = Query + "  from invoice_transaction where IT_OrderId > 0 group by IT_OrderId,IT_ItemId,IT_Flag,IT_ItemId1) B on  " + Environment.NewLine;
                // An invoice line is matched to an order line by order id, item, ItemId1, and the
                // invoice's IT_Flag equalling the order line's serial number IT_SrNo.
                Query = Query + "  A.IM_Id = B.OrderId and A.IT_ItemId =B.ItemId and A.IT_SrNo = B.Flag and A.IT_ItemId1 = B.ItemId1 " + Environment.NewLine;
                Query = Query + "  Order By A.IM_Date,A.IM_OrderNo,A.ItemName,A.IT_SrNo,A.IT_ItemId1   " + Environment.NewLine;
                Query += "  )  D ";


                // With StockQty 3: Pending 6 passes P (stock partly covers pending), Pending 2
                // passes T (stock covers pending), and StockQty 0 with Pending 6 passes "0". Any
                // other Suffix returns rows regardless of stock.
                if (ObjInvoiceFilter.Suffix == "P")
                {
                    Query += "  where  stockQty > 0 and stockQty < Pending";
                }
                else if (ObjInvoiceFilter.Suffix == "0")
                {
                    Query += " where  stockQty = 0 and stockQty < Pending";
                }
                else if (ObjInvoiceFilter.Suffix == "T")
                {
                    Query += " where stockQty >= Pending";
                }
                
                // Each fill assigns a new DataTable to the caller's ref variable rather than
                // adding to the table passed in.
                if (QueryFlag == false)
                {
                    cn = objCmp.ConnectForReader(3);
                    dt = new DataTable();
                    MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);
                    da.Fill(dt);
                }
                return Query;
            }
            catch (Exception ex)
            {
                // On any failure the message is shown in a dialog and written to the exception
                // log. The "" return is the only signal the caller gets, and dt may already hold a
                // new, unfilled table.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Same flow and filters as ReadALL_SalesOrder_Status, but each row combines the order
        /// lines sharing order id, item and serial number. No IM_Year condition is ever added here.
        /// </summary>
        public string ReadALL_SalesOrder_Status_Summary(InvoiceFilter ObjInvoiceFilter, ref DataTable dt, Boolean QueryFlag)
        {
            string Query;

            try
            {
                // Same stock refresh as the detailed report, likewise run even when QueryFlag is
                // true.
                Query = " "; Query = Query + " update order_transaction set IT_Freeqty = 0; " + Environment.NewLine;
                Query = Query + " update order_transaction R  " + Environment.NewLine;
                Query = Query + " join items_balance I on  " + Environment.NewLine;
                Query = Query + "  R.It_ItemId =I.IB_AccId " + Environment.NewLine;
                Query = Query + "  set R.IT_Freeqty = I.IB_Closing " + Environment.NewLine;
                Query = Query + " where I.IB_Closing !=0  " + Environment.NewLine;


                cn = objCmp.ConnectForReader(3);
                MySqlCommand cmdGet = new MySqlCommand(Query, cn);
                cmdGet.ExecuteNonQuery();

                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                Query = " select * from (";
                Query = Query + "  select A.*,ifnull(B.InvQty,0) InvQty, (A.IT_Pcs - ifnull(B.InvQty,0))  Pending,  " + Environment.NewLine;
                Query = Query + " (A.IT_M - ifnull(B.InvM,0))  InvM, (A.IT_S - ifnull(B.InvS,0))  InvS,(A.IT_L - ifnull(B.InvL,0))  InvL,  " + Environment.NewLine;
                Query = Query + "  (A.IT_XL - ifnull(B.InvXL,0))  InvXL,(A.IT_2XL- ifnull(B.Inv2XL,0))  Inv2XL,  " + Environment.NewLine;
                Query = Query + "  (A.IT_3XL - ifnull(B.Inv3XL,0))  Inv3XL,(A.IT_4XL- ifnull(B.Inv4XL,0))  Inv4XL  " + Environment.NewLine;
                Query = Query + "  from  (  " + Environment.NewLine;
                // Per-line columns here are taken from one line of each group, while quantities
                // and subtotals are summed in the next lines.
                Query = Query + "  select IM.IM_Id ,IM.IM_OrderNo,IM_OrderDate,IM.IM_InvoiceNo,IM_Date,IM_CustId,I.IM_ItemName Itemname,I.IM_Status ItemStatus, date_format(I.IM_DeliveryDate,'%d-%m-%y') DelDate,AM.AM_AccName CustName,A.AM_AccName Agent,SM.AM_AccName SalesMan,IT.IT_FreeQty  StockQty , " + Environment.NewLine;
                Query = Query + "    I.IM_Extra1 Location,I.IM_Extra2 SubLocation,I.IM_ItemNumber RecNo, " + Environment.NewLine;
                // Colour names and codes of the grouped lines are joined with commas, so a row
                // covering three colours shows all three, and the size quantities are summed
                // across them.
                Query = Query + "  group_concat(CM.CM_ColorName) ColorName,group_concat(CM.CM_ColorCode) ColorCode, IT.IT_Id,SUM(IT.IT_Pcs)IT_Pcs,SUM(IT.IT_M)IT_M,SUM(IT.IT_S)IT_S,SUM(IT.IT_L)IT_L,SUM(IT.IT_XL)IT_XL,SUM(IT.IT_2XL)IT_2XL,SUM(IT.IT_3XL)IT_3XL,SUM(IT.IT_4XL)IT_4XL,IT.IT_SrNo,IT.IT_ItemId,IT.IT_ItemId1 " + Environment.NewLine;
                Query = Query + "  ,IT.IT_Rate,SUM(IT.IT_SubTotal)IT_SubTotal " + Environment.NewLine;
                Query = Query + "  from order_master IM ,order_transaction IT ,account_master AM,account_detail AD,Items I, " + Environment.NewLine;
                Query = Query + "  color_master cm,account_master A,account_master SM " + Environment.NewLine;
                Query = Query + "  where IT.IT_Id = IM.IM_Id and AM.AM_AccId= IM.IM_CustId  and AM.AM_AccId = AD.AD_AccId  " + Environment.NewLine;
                Query = Query + "  and IT.IT_ItemId = I.IM_ItemId and IM.IM_AgentId = A.AM_AccId and IM.IM_SalesManId = SM.AM_AccId and it_colorIds = CM.CM_Id " + Environment.NewLine;
                if (ObjInvoiceFilter.StrIds.Length > 0)
                {
                    Query = Query + " and IM.IM_Id in (" + ToQuotedStatusList(ObjInvoiceFilter.StrIds) + ")";
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    Query = Query + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }
                if (ObjInvoiceFilter.HasteId != 0)
                {
                    Query = Query + " and IM.IM_HasteId=" + ObjInvoiceFilter.HasteId + "";
                }
                if (ObjInvoiceFilter.AgentId != 0)
                {
                    Query = Query + " and IM.IM_AgentId=" + ObjInvoiceFilter.AgentId + "";
                }
                if (ObjInvoiceFilter.SalesManId != 0)
                {
                    Query = Query + " and IM.IM_SalesManId=" + ObjInvoiceFilter.SalesManId + "";
                }
                if (ObjInvoiceFilter.ItemIds != null && ObjInvoiceFilter.ItemIds.Length > 0)
                {
                    Query = Query + " and IT.IT_ItemId in (" + ToQuotedStatusList(ObjInvoiceFilter.ItemIds) + ")";
                }
                else if (ObjInvoiceFilter.ItemId != 0)
                {
                    Query = Query + " and IT.IT_ItemId =" + ObjInvoiceFilter.ItemId + "";
                }
                if (ObjInvoiceFilter.ItemsStatus.Length > 0)
                {
                    Query = Query + " and I.IM_Status   like '%" + MySqlHelper.EscapeString(ObjInvoiceFilter.ItemsStatus) + "%'";
                }
                if (ObjInvoiceFilter.Location.Length > 0)
                {
                    Query = Query + " and I.IM_Extra1   = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.Location) + "'";
                }
                if (ObjInvoiceFilter.SubLocation.Length > 0)
                {
                    Query = Query + " and I.IM_Extra2   = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.SubLocation) + "'";
                }
                if (ObjInvoiceFilter.RecNo.Length > 0)
                {
                    Query = Query + " and I.IM_ItemNumber   = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.RecNo) + "'";
                }
                if (ObjInvoiceFilter.OrderNo.ToString() != "")
                {
                    Query = Query + " and IM.IM_OrderNo between  ('" + MySqlHelper.EscapeString(Convert.ToString(ObjInvoiceFilter.strStartNum) ?? "") + "') and ('" + MySqlHelper.EscapeString(Convert.ToString(ObjInvoiceFilter.strEndNum) ?? "") + "')";
                }
                if (ObjInvoiceFilter.City.ToLower() == "null")
                {
                    Query += " and AD.AD_City = ''";
                }
                else
                {
                    if (ObjInvoiceFilter.City.ToString() != "")
                    {
                        Query = Query + " and AD.AD_City = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.City) + "'";
                    }
                }
                if (ObjInvoiceFilter.Flag != "")
                {
                    if (ObjInvoiceFilter.Flag == "F")
                    {
                        Query += " and IT.IT_Cleared != 'T' and IT.IT_ManualCleared != 'T'";
                    }
                    else if (ObjInvoiceFilter.Flag == "T")
                    {
                        Query += " and IT.IT_Cleared = 'T' and IT.IT_ManualCleared != 'T'";
                    }
                    else if (ObjInvoiceFilter.Flag == "C")
                    {
                        Query += "   and IT.IT_ManualCleared != 'T'";
                    }
                    else if (ObjInvoiceFilter.Flag == "R")
                    {
                        Query += " and IT.IT_ManualCleared = 'T'";
                    }
                }
                // Only the date range follows the flag conditions, since this variant has no
                // company-period year check.
                Query = Query + " and  date(IM.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";
                // Grouping by IT_ID, item and serial number merges lines that differ only in
                // colour or ItemId1 into one row.
                Query = Query + " group by IT_ID,IT.IT_ItemId ,IT.IT_SrNo ) A left join " + Environment.NewLine;
                Query = Query + " (select Sum(IT_Pcs) InvQty,Sum(IT_S) InvS,Sum(IT_M) InvM, Sum(IT_L) InvL,Sum(IT_XL) InvXL,Sum(IT_2XL) Inv2XL,Sum(IT_3XL) Inv3XL,Sum(IT_4XL) Inv4XL,IT_ItemId ItemId,IT_Flag Flag, IT_OrderId OrderId ,IT_ItemId1 ItemId1 " + Environment.NewLine;
                // B here is grouped without ItemId1 and joined without it, so the invoiced total
                // covers every ItemId1 for the same order, item and flag, which matches the merged
                // order rows.
                Query = Query + "  from invoice_transaction where IT_OrderId > 0 group by IT_OrderId,IT_ItemId,IT_Flag) B on  " + Environment.NewLine;
                Query = Query + "  A.IM_Id = B.OrderId and A.IT_ItemId =B.ItemId and A.IT_SrNo = B.Flag  " + Environment.NewLine;
                Query = Query + "  Order By A.IM_Date,A.IM_OrderNo,A.ItemName,A.IT_SrNo,A.IT_ItemId1   " + Environment.NewLine;
                Query += "  )  D ";

                if (ObjInvoiceFilter.Suffix == "P")
                {
                    Query += "  where  stockQty > 0 and stockQty < Pending";
                }
                else if (ObjInvoiceFilter.Suffix == "0")
                {
                    Query += " where  stockQty = 0 and stockQty < Pending";
                }
                else if (ObjInvoiceFilter.Suffix == "T")
                {
                    Query += " where stockQty >= Pending";
                }

                // As in the detailed method, QueryFlag true returns only the SQL text and leaves
                // dt unchanged.
                if (QueryFlag == false)
                {
                    cn = objCmp.ConnectForReader(3);

                    dt = new DataTable();
                    MySqlDataAdapter da = new MySqlDataAdapter(Query, cn);
                    da.Fill(dt);
                }
                return Query;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Splits on commas, trims, escapes and single-quotes each part, for example "5, 7" gives
        /// "'5','7'". Empty parts become '' and a string with no commas yields one quoted value.
        /// </summary>
        private static string ToQuotedStatusList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                // Trimming happens before escaping, so spaces around commas never become part of
                // the compared value.
                parts[i] = "'" + MySqlHelper.EscapeString(parts[i].Trim()) + "'";
            }
            return string.Join(",", parts);
        }
    }
}
