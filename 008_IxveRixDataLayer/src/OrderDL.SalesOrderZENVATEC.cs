/*
 * Reads sales orders from MySQL, either into an Order object's item list or into DataTables
 * holding an order header, its lines with received and pending quantities, or filtered order
 * lists. Each public method opens a reader connection through objCmp.ConnectForReader, builds its
 * SQL text step by step, binds user text as MySqlParameter values and runs the query.
 * AddIdListParameters turns a comma-separated id string into numbered parameters for IN clauses.
 * Every public method catches all exceptions, shows the message in a message box and writes it to
 * the exception log, so callers get no exception and keep whatever their ref argument held when
 * the failure happened.
 */
using System;
using System.Collections.Generic;

using System.Data;

using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using IxveRix.Defination;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        private static string AddIdListParameters(List<MySqlParameter> parameters, string prefix, string ids)
        {
            List<string> names = new List<string>();
            foreach (string part in ids.Split(','))
            {
                string value = part.Trim();
                // Blank pieces from doubled or trailing commas are skipped, so they never reach
                // long.Parse.
                if (value.Length == 0)
                {
                    continue;
                }
                // Numbering from names.Count, not the loop position, keeps the names gapless after
                // skipped pieces and unique within one prefix.
                string name = "@" + prefix + names.Count;
                // A non-numeric piece makes long.Parse throw FormatException, which reaches the
                // caller's catch before any query runs.
                parameters.Add(new MySqlParameter(name, long.Parse(value)));
                names.Add(name);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Appends one OrderTransaction per order_transaction row of order Id to
        /// ObjInvoice.InvoiceItemDetail, keeping entries already there. Each row carries its item
        /// name, the item's group (items joined twice, with I.IM_GrpNo pointing to the group row G)
        /// and the pieces already invoiced for that item on this order. An empty ItemIds reads
        /// every line of the order, and a null one throws inside the try. Lines whose item or group
        /// row is missing are dropped by the inner joins.
        /// </summary>
        public void Read_Transaction_Data_Invoice_Dress(ref Defination.Order ObjInvoice, long Id, string ItemIds)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<MySqlParameter> idParameters = new List<MySqlParameter>();
                string query = "";
                query = " SELECT * FROM ";
                query += " (Select IT.*,I.IM_ItemName MyItemName,G.IM_ItemId GrpId,G.IM_ItemName GroupName from order_transaction IT, items I,items G where ";
                query += " IT.IT_Id=" + Id + " and IT.IT_ItemId=I.IM_ItemId and I.IM_GrpNo = G.IM_ItemId";

                // The item filter goes inside derived table A, so it limits the order lines before
                // the invoiced totals are joined.
                if (ItemIds.Length > 0)
                {
                    query = query + " and IT.IT_ItemId in (" + AddIdListParameters(idParameters, "ItemId", ItemIds) + ")";
                }

                query += "  order by IT.IT_SrNo) A LEFT JOIN ";
                // Derived table C sums invoice_transaction pieces per item for this order only;
                // the LEFT JOIN keeps order lines with nothing invoiced, and their Invoicepcs is
                // NULL.
                query += " (Select sum(It_Pcs)Invoicepcs ,IT_ORDERID COrderId,IT_ItemId CtemId from invoice_transaction where it_orderid = " + Id + "  Group by   IT_ItemId,IT_OrderId)C ON ";
                query += "  A.IT_ID = C.COrderId AND A.IT_ItemId = C.CtemId ";

                MySqlCommand cmd = new MySqlCommand(query, cn);
                // These are the parameters whose names were written into the IN list above;
                // without them the query cannot bind @ItemId0 and the rest.
                foreach (MySqlParameter p in idParameters)
                {
                    cmd.Parameters.Add(p);
                }
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    OrderTransaction dt = new OrderTransaction();

                    dt.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    dt.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());

                    dt.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    dt.ItemName = dr["MyItemName"].ToString();

                    dt.GrpName = dr["GroupName"].ToString();
                    dt.GrpNo = Convert.ToInt64(dr["GrpId"].ToString());

                    dt.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    dt.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    dt.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    dt.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());

                    dt.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    dt.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    dt.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());

                    dt.RateType__IT_RateType = dr["IT_RateType"].ToString();

                    dt.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());

                    // A NULL IT_Packing reads as "", so the field keeps its default instead of
                    // throwing.
                    if (dr["IT_Packing"] != null && dr["IT_Packing"].ToString() != "")
                    {
                        dt.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    }

                    // InvQty

                    if (dr["Invoicepcs"] != null && dr["Invoicepcs"].ToString() != "")
                    {
                        // Invoicepcs is NULL when C has no row for this item, and InvQty then
                        // keeps its default.
                        dt.InvQty__IT_InvQty = Convert.ToDouble(dr["Invoicepcs"].ToString());
                    }


                    dt.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    dt.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());

                    dt.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    dt.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    dt.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    dt.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    dt.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    dt.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    dt.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    dt.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    dt.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    dt.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    dt.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    dt.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    dt.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                    dt.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    dt.Cleared__IT_Cleared = dr["IT_Cleared"].ToString();
                    dt.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    // The empty-string test is the one that skips NULL, because a NULL column is
                    // returned as DBNull.Value rather than null; a value that is not an integer
                    // makes int.Parse throw.
                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    {
                        dt.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }

                    // Items are added in the order the reader returns them.
                    ObjInvoice.InvoiceItemDetail.Add(dt);

                }
                // The reader is closed here on the success path; when an exception jumps past this
                // line, the catch closes it.
                dr.Close();
            }
            catch (Exception err)
            {
                // dr is still null when the failure came before ExecuteReader, and already closed
                // when it came after the loop, so the reader is closed only when one is still
                // open.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The message has the form "Err ~ <runtime class name> ~  <method name>()  :
                // <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // The modal box blocks the calling thread until the user dismisses it, and the log
                // is written only after that.
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces dt with a new table holding the order_master rows for Id and Prefix, each with
        /// five account names taken from account_master under the aliases C, A, H, SM and T. The
        /// joins are inner, so an order whose customer, agent, haste, transport or salesman id has
        /// no account row comes back as an empty table. If the failure happens before the new table
        /// is made, dt keeps the caller's table.
        /// </summary>
        public void Read_SalesOrder_ZENVATEC(long Id, string Prefix, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);
                string query = "";
                query += "  select OM.*, C.AM_AccName CustName, A.AM_AccName AgentName, H.AM_AccName HasteName,SM.AM_AccName SalesMan ,T.AM_AccName TransportName    ";
                query += "  from order_master OM, account_master C, account_master A,account_master H,account_master SM ,account_master T ";
                query += "  where OM.IM_Prefix = @Prefix  AND OM.IM_CustId = C.AM_AccId and OM.IM_AgentId = A.AM_AccId and OM.IM_HasteId = H.AM_AccId and OM.IM_TransportId = T.AM_AccId and OM.IM_SalesManId = SM.AM_AccId";
                query = query + " and OM.IM_Id = " + Id;

                dt = new DataTable();
                MySqlDataAdapter msda = new MySqlDataAdapter(query, cn);
                // Prefix is bound as a parameter, while Id, a long, is written into the text as
                // digits.
                msda.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix);
                msda.Fill(dt);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces dt with the lines of order Id grouped by serial number, each with total pieces,
        /// its colour codes and the quantity received in invoices. Received rows are matched by
        /// order, item, and an invoice IT_Flag equal to the order line's IT_SrNo. PendingQty is
        /// TotalPcs minus RcvdQty: 10 pieces with 4 received give 6, and a line with no invoice
        /// rows gives RcvdQty 0 and PendingQty 10. Lines whose IT_ColorIds match no color_master
        /// row are dropped by the inner join.
        /// </summary>
        public void Read_SalesOrderTra_ZENVATEC(long Id, ref DataTable dt, string OrderBy)
        {
            try
            {
                cn = objCmp.ConnectForReader(3);

                string query = "  select A.*,ifnull(B.RcvdQty,0) RcvdQty,(A.TotalPcs - (ifnull(B.RcvdQty,0))) PendingQty,ifnull(B.RcvdColorCode ,'') RcvdColorCode,ifnull(B.RcvdColorId ,'') RcvdColorId  from (";
                query += "  select T.*,I.IM_ItemName ItemName,G.IM_ItemId GrpNo, G.IM_ItemName GrpName, " + System.Environment.NewLine;
                query += "  sum(T.IT_Pcs) TotalPcs,group_concat(CM.CM_ColorCode) ColorCode,group_concat(T.IT_ColorIds) ColorIds " + System.Environment.NewLine;
                query += "  from   order_transaction T,items I ,items G ,color_master cm " + System.Environment.NewLine;
                query += "  where IT_Id = " + Id + " AND T.IT_ItemId = I.IM_ItemId and CM.Cm_Id = T.IT_ColorIds " + System.Environment.NewLine;
                // Grouping by IT_SrNo merges rows that share a serial number into one, summing
                // their pieces and joining their colour codes and ids with group_concat.
                query += "  And  I.IM_GrpNo =  G.IM_ItemId group by IT_SrNo " + System.Environment.NewLine;
                query += "   ) A left join" + System.Environment.NewLine;
                query += " (select sum(IT_Pcs) RcvdQty,IT_Flag SrNo,IT_ItemId ItemId,IT_OrderId OrderId,group_concat(CM.CM_ColorCode) RcvdColorCode,group_concat(CM.CM_Id) RcvdColorId " + System.Environment.NewLine;
                // Derived table B totals every order's invoice rows; the join on OrderId then
                // keeps only the ones for this order.
                query += " from invoice_transaction ,color_master cm where  CM.Cm_Id = IT_ColorIds    group by IT_Flag,IT_ItemId,IT_OrderId) B On " + System.Environment.NewLine;
                query += " A.IT_Id = B.OrderId and A.IT_ItemId = B.ItemId and A.IT_SrNo = B. SrNo " + System.Environment.NewLine;

                // "I" sorts by item name, then serial number; any other value, null included,
                // sorts by serial number first.
                if (OrderBy == "I")
                {
                    query += "  order by  A.ItemName, A.IT_SrNo  " + System.Environment.NewLine;
                }
                else
                {
                    query += "  order by A.IT_SrNo,A.ItemName  " + System.Environment.NewLine;
                }

                dt = new DataTable();
                MySqlDataAdapter msda = new MySqlDataAdapter(query, cn);
                msda.Fill(dt);

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces dt with orders of prefix 'O' that match the filter, one row per order, giving
        /// ordered pieces, invoiced pieces (RcvdQty), pending pieces and Ctr, the number of the
        /// order's lines with IT_Extra1 = 'T'. An id filter is left out when its id is 0, and the
        /// user filter when UserId is not positive. Example: 12 pieces ordered and 5 invoiced give
        /// PendQty 7; no invoice rows give RcvdQty 0 and PendQty 12.
        /// </summary>
        public void ReadALL_SalesOrder_ZENVATEC(Weldano.InvoiceFilter ObjInvoiceFilter, ref DataTable dt)
        {
            try
            {
                #region Connection

                cn = objCmp.ConnectForReader(3);

                #endregion Connection

                string query = " ";

                #region User Define Range

                // Both dates are written into the SQL as yyyy-MM-dd text and compared with
                // date(M.IM_Date), so any time of day is ignored.
                string strdt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strdt1 = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                

                #endregion User Define Range

                #region Query

                query += " select A.*,Ifnull(C.Invoicepcs,0) RcvdQty,(A.OrderQty- Ifnull(C.Invoicepcs,0) )PendQty ,ifnull(D.Ctr,0) Ctr   FROM ( ";
                query += " select M.*, C.AM_AccName CustName, A.AM_AccName AgentName, H.AM_AccName HasteName, T.AM_AccName TransportName ,AD.AD_City City ,sum(It_Pcs) OrderQty  ";
                query += " from order_master M, account_master C, account_master A,account_master H,account_master T ,account_detail AD ,order_transaction IT ";
                query += " where M.IM_Prefix = 'O'  AND M.IM_CustId = C.AM_AccId and M.IM_AgentId = A.AM_AccId and M.IM_TransportId = T.AM_AccId and M.IM_HasteId = H.AM_AccId and M.IM_Id = IT.IT_Id  AND M.IM_CustId = AD.Ad_AccId";

                if (ObjInvoiceFilter.CustId != 0)
                {
                    query = query + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                if (ObjInvoiceFilter.HasteId != 0)
                {
                    query = query + " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId;
                }

                if (ObjInvoiceFilter.AgentId != 0)
                {
                    query = query + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }

                if (ObjInvoiceFilter.SalesManId != 0)
                {
                    query = query + " and M.IM_SalesManId=" + ObjInvoiceFilter.SalesManId;
                }

                if (ObjInvoiceFilter.TransportId != 0)
                {
                    query = query + " and M.IM_TransportId=" + ObjInvoiceFilter.TransportId;
                }

                // The item filter is applied here and again to the invoiced totals below, so
                // OrderQty and RcvdQty count the same item.
                if (ObjInvoiceFilter.ItemId != 0)
                {
                    query = query + " and IT.IT_ItemId =" + ObjInvoiceFilter.ItemId;
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    query = query + " and M.IM_UserId=" + ObjInvoiceFilter.UserId;
                }

                // The range is added whenever InvoiceNo's text is not empty, but its bounds come
                // from strStartNum and strEndNum.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    query = query + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                }

                // LRNo "null" in any letter case selects orders whose IM_OrderNo is empty: LRNo is
                // set to "" on the caller's filter object and bound as @LRNo. LRNo must not be
                // null here, because ToLower runs before the null test.
                if (ObjInvoiceFilter.LRNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.LRNo = "";
                    query = query + " and M.IM_OrderNo = @LRNo";
                }
                else if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    query = query + " and M.IM_OrderNo = @LRNo";
                }

                // City works the same way but leaves the filter unchanged: "null" matches an empty
                // AD_City, and any other non-empty value is bound as @City. City must not be null.
                if (ObjInvoiceFilter.City.ToLower() == "null")
                {
                    query += " and AD.AD_City = ''";
                }
                else if (ObjInvoiceFilter.City.ToString() != "")
                {
                    query = query + " and AD.AD_City = @City";
                }

                // "T" keeps only cleared orders, any other non-empty value keeps only orders not
                // cleared, and "" adds nothing; a null Flag passes both tests and lands in the
                // not-cleared branch.
                if (ObjInvoiceFilter.Flag != "")
                {
                    if (ObjInvoiceFilter.Flag != "T")
                    {
                        query += " and M.IM_Cleared != 'T'";
                    }
                    else
                    {
                        query = query + " and M.IM_Cleared = '" + ObjInvoiceFilter.Flag + "'";
                    }
                }

                // IM_Note3 is tested the same way; here too a null value takes the != 'T' branch.
                if (ObjInvoiceFilter.OrderStatusFlag != "")
                {
                    if (ObjInvoiceFilter.OrderStatusFlag == "T")
                    {
                        query += " and M.IM_Note3 = 'T'";
                    }
                    else
                    {
                        query += " and M.IM_Note3 != 'T'";
                    }
                }

                if (ObjInvoiceFilter.Advance == "T")
                {
                    query += " and M.IM_Note2 = 'T'";
                }

                // A null LastYearFlag goes to the plain year-and-date filter in the outer else.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // Opens a bracket that ORs the date range with a month range, so a row
                        // passes when either one matches.
                        query = query + " And (date(M.IM_Date) BETWEEN('" + strdt + "') and ('" + strdt1 + "')";

                        // With AmiMonthId 0 the month range is 1 to 12, which matches every dated
                        // row, so the date range then removes nothing.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            query += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Matches those months in any year: 2 March to 20 May gives months 3
                            // to 5. A range that crosses the year end, November to February, gives
                            // 11 to 2, which no month satisfies, so only the date range can match.
                            query = query + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // The IM_Year filter is added only when the whole requested range lies
                        // inside LorraTor.Company's FromDate to ToDate; the date range is always
                        // added.
                        if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                        {
                            query = query + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        query = query + "  and  date(M.IM_Date) BETWEEN  ('" + strdt + "') and ('" + strdt1 + "')";

                    }
                }
                else
                {
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        query = query + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    query = query + "  and  date(M.IM_Date) BETWEEN  ('" + strdt + "') and ('" + strdt1 + "')";
                }

                // Grouping by IT_Id gives one row per order, with OrderQty summing the pieces of
                // its joined lines.
                query += " group by IT_Id )A LEFT JOIN ";

                query += " (Select sum(It_Pcs)Invoicepcs ,IT_OrderID   ";
                query += " from invoice_transaction ";

                // WHERE is added only for the item filter; with none, C totals every order's
                // invoices and the join picks out each order's own total.
                if (ObjInvoiceFilter.ItemId != 0)
                {
                    query = query + " where IT_ItemId =" + ObjInvoiceFilter.ItemId;
                }

                query += "  Group By IT_OrderID)C ON ";
                query += " A.IM_ID = C.IT_OrderID  ";
                // D counts the order lines flagged 'T' in IT_Extra1; orders with none get Ctr 0
                // through ifnull.
                query += "  left join (select count(*) Ctr, IT_Id  ITId from order_transaction where IT_Extra1 = 'T' group by IT_Id) D on  ";
                query += "  A.IM_Id = D.ITId  ";

                query += " Order By A.IM_Date,A.IM_InvoiceNo ";


                dt = new DataTable();

                MySqlDataAdapter msda = new MySqlDataAdapter(query, cn);
                // All four parameters are bound on every call, whichever clauses were added above.
                msda.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                msda.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                msda.SelectCommand.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                msda.SelectCommand.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);

                msda.Fill(dt);

                #endregion Query
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces dt with order_master rows of any prefix, with customer, agent and sub-agent
        /// names, the sub-agent's first mobile number and the vehicle number. RcvdAmt is IM_NetAmt
        /// and PendingRAmt is IM_Charges03Amt minus it: 1000 with 400 received gives 600. PymtAmt
        /// is IM_GrAmt and PendingPAmt is IM_BillAmt minus it. A NULL NetAmt or GrAmt counts as 0.
        /// </summary>
        public void ReadALL_SalesOrder_CALRIVIO(Weldano.InvoiceFilter ObjInvoiceFilter, ref DataTable dt)
        {
            try
            {
                #region Connection

                cn = objCmp.ConnectForReader(3);

                #endregion Connection

                string query = " ";

                #region User Define Range

                string strdt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strdt1 = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");


                #endregion User Define Range

                #region Query
                List<MySqlParameter> idParameters = new List<MySqlParameter>();
                query = query + " select A.*,ifnull(A.IM_NetAmt,0) RcvdAmt ,(A.IM_Charges03Amt - ifnull(A.IM_NetAmt,0)) PendingRAmt " + System.Environment.NewLine;
                query = query + " ,ifnull(A.IM_GrAmt,0) PymtAmt ,(A.IM_BillAmt - ifnull(A.IM_GrAmt,0)) PendingPAmt  " + System.Environment.NewLine;
                query = query + " from ( " + System.Environment.NewLine;
                query = query + " select IM_Id,IM_MacId,IM_RecId,IM_DeliveryPaidFlag,IM_Year,IM_Courier,IM_SubAgentId,IM_Date,IM_InvoiceNo,IM_invNo,IM_CustRefNo,IM_OrderNo,IM_OrderDate,IM_TransportId,IM_Transport,IM_Note1,IM_Note3,IM_Note2,IM_CustId,IM_AgentId,IM_From, " + System.Environment.NewLine;
                query = query + "    IM_DeliveryAt,IM_TotalAmt01,IM_TotalAmt02,IM_TotalAmt03,IM_TotalAmt04,IM_TotalAmt05,IM_TotalAmt06,IM_Charges01Amt,IM_Charges02Amt,IM_Charges03Amt, IM_Charges04Amt, IM_Charges05Amt, IM_Charges06Amt, IM_Charges07Amt, IM_Charges08Amt, IM_Charges09Amt, IM_Charges10Amt, IM_Charges11Amt, IM_Charges12Amt, IM_Charges13Amt, IM_Charges14Amt, IM_Charges15Amt," + System.Environment.NewLine;
                query = query + "    IM_CommAmt,IM_BillAmt,IM_AgentCommPer,IM_Remarks1,IM_Remarks2,IM_Remarks3,IM_LRNo,IM_LRDate,IM_Cleared,IM_RClear,IM_RMClear,IM_CommFlag,    " + System.Environment.NewLine;
                query = query + "  IM_Tax01Amt,IM_Tax02Amt,IM_Tax03Amt,IM_Tax04Amt,IM_Tax05Amt,IM_Tax06Amt,IM_Tax07Amt,IM_Tax08Amt,IM_Tax09Amt,IM_Tax10Amt," + System.Environment.NewLine;
                query = query + "    IM_NetAmt,IM_GrAmt,IM_FormDate,IM_DeliverDate,IM_PymtDays,IM_SuppAdd,IM_CustAdd,IM_Previous,IM_Next,IM_PaymentRemarks,IM_AddInStock," + System.Environment.NewLine;
                query = query + "    AM.AM_AccName CustName,A.AM_AccName AgentName,D.AM_AccName SuppAgentName ,DD.AD_CtMob1 DriverNo  ,V.V_No TrailorNo " + System.Environment.NewLine;
                query = query + " from order_master IM,account_master AM,account_master A,account_master D,account_detail DD ,vehicle V " + System.Environment.NewLine;
                // IM_TransportId is matched to vehicle.V_Id, and the sub-agent must have both an
                // account and an account_detail row; orders missing any of these are dropped by
                // the inner joins.
                query = query + "  where   IM.IM_CustId = AM.AM_ACcId and IM.IM_AgentId = A.AM_AccId  and IM.IM_SubAgentId = D.AM_AccId  and IM.IM_SubAgentId = DD.AD_AccId  and IM.IM_TransportId = V.V_Id" + System.Environment.NewLine;


                if (ObjInvoiceFilter.CustId != 0)
                {
                    query = query + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                if (ObjInvoiceFilter.AgentId != 0)
                {
                    query = query + " and IM.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }

                if (ObjInvoiceFilter.TransportId != 0)
                {
                    query = query + " and IM.IM_TransportId=" + ObjInvoiceFilter.TransportId;
                }

                // Only "F" selects orders not marked delivery paid; any other non-empty value
                // selects orders marked 'T', and null or "" adds no filter.
                if (ObjInvoiceFilter.Flag != null && ObjInvoiceFilter.Flag != "")
                {
                    if (ObjInvoiceFilter.Flag == "F")
                    {
                        query += " and IM.IM_DeliveryPaidFlag != 'T'";
                    }
                    else
                    {
                        query += " and IM.IM_DeliveryPaidFlag  = 'T'";
                    }
                }

                // SelfOut is matched against IM_Note1, and City against the order's IM_From rather
                // than an account's city.
                if (ObjInvoiceFilter.SelfOut != null && ObjInvoiceFilter.SelfOut != "")
                {
                    query = query + " and IM.IM_Note1 = @SelfOut";
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    query = query + " and IM.IM_From = @City";
                }

                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt != "")
                {
                    query = query + " and IM.IM_DeliveryAt = @DeliveryAt";
                }

                // BilllFlag filters IM_Cleared and BilllPFlag filters IM_CommFlag: "T" keeps the
                // rows marked 'T', and any other non-empty value keeps the rest.
                if (ObjInvoiceFilter.BilllFlag != null && ObjInvoiceFilter.BilllFlag != "")
                {
                    if (ObjInvoiceFilter.BilllFlag == "T")
                    {
                        query = query + " and IM.IM_Cleared = '" + ObjInvoiceFilter.BilllFlag + "'";
                    }
                    else
                    {
                        query += " and IM.IM_Cleared != 'T'";
                    }
                }

                if (ObjInvoiceFilter.BilllPFlag != null && ObjInvoiceFilter.BilllPFlag != "")
                {
                    if (ObjInvoiceFilter.BilllPFlag == "T")
                    {
                        query = query + " and IM.IM_CommFlag = '" + ObjInvoiceFilter.BilllPFlag + "'";
                    }
                    else
                    {
                        query += " and IM.IM_CommFlag != 'T'";
                    }
                }

                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    query = query + " and IM.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                }

                // A FromDate of DateTime.MinValue formats as "0001-01-01", and then no year or
                // date filter is added at all; ToDate is not checked.
                if (strdt != "0001-01-01")
                {
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        query = query + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    query = query + " and  date(IM.IM_Date) BETWEEN ('" + strdt + "') and ('" + strdt1 + "')";
                }

                // A positive EditId selects that one order and SelectedOrderIds is ignored;
                // otherwise a non-empty id list becomes an IN list of @OrderId parameters.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    query = query + " and IM.IM_Id=" + ObjInvoiceFilter.EditId;
                }
                else if (ObjInvoiceFilter.SelectedOrderIds != null && ObjInvoiceFilter.SelectedOrderIds.Length > 0)
                {
                    query = query + " and IM.IM_Id in (" + AddIdListParameters(idParameters, "OrderId", ObjInvoiceFilter.SelectedOrderIds) + ")";
                }

                query = query + " ) A  " + System.Environment.NewLine;

                // "L" sorts by LR number first; any other value sorts by date, then invoice
                // number.
                if (ObjInvoiceFilter.OrderByFlag == "L")
                {
                    query += " Order By A.IM_LrNo,A.IM_Date,A.IM_InvoiceNo ";
                }
                else
                {
                    query += " Order By A.IM_Date,A.IM_InvoiceNo ";
                }

                dt = new DataTable();

                MySqlDataAdapter msda = new MySqlDataAdapter(query, cn);
                // These five parameters are bound on every call, including null values for filters
                // that were skipped.
                msda.SelectCommand.Parameters.AddWithValue("@SelfOut", ObjInvoiceFilter.SelfOut);
                msda.SelectCommand.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                msda.SelectCommand.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                msda.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                msda.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                // The id-list parameters are added last; their names match the ones written into
                // the IN list above.
                foreach (MySqlParameter p in idParameters)
                {
                    msda.SelectCommand.Parameters.Add(p);
                }

                msda.Fill(dt);

                #endregion Query
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
