/*
 * Lists jobwork_master rows for several process stages, filtered by the fields of an
 * InvoiceFilter, and loads them into the caller's DataTable. Each ReadAll method gets a connection
 * from objCmp.ConnectForReader() and starts from a fixed inner select. It appends one "and" clause
 * per filter that is set, closes the inner select and left-joins any aggregate subqueries. It then
 * binds the named parameters, fills dt and closes. Only the Process1 Quavalia reader goes on to
 * call GetPendingOrder, which adds OrderQty and Available columns using one extra query per row.
 * Exceptions inside a ReadAll method are shown in a message box and written to the exception log,
 * not rethrown, so the caller gets no error back.
 */
using LorraTor;
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Reads Process1 job orders (prefix JO, suffix P1) with customer, item, dupatta and worker
        /// names, receipt totals and the piece sums of stages P3 to P6, then passes the table to
        /// GetPendingOrder. The comma joins are inner joins, so a job appears only if each of its
        /// customer, item, supplier, second supplier, sub-agent, salesman and sub-salesman ids
        /// matches a row in items or account_master. dt must not already contain OrderQty or
        /// Available columns, because GetPendingOrder adds them.
        /// </summary>
        public void ReadAll_JobList_Process1_Quavalia(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            string strFromDate;
            string strToDate;
            string strSQlcommand;
            MySqlDataAdapter objDA;
            strSQlcommand = "";
            try
            {
                cn = objCmp.ConnectForReader();
                // Both dates are formatted as yyyy-MM-dd text so they can be placed straight into
                // the MySQL date literals of the BETWEEN clause. They are computed even when that
                // clause is not added.
                strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strSQlcommand = "";
                // Pending is the committed amount less the net pieces received, and DPending is
                // IM_CommAmt less IM_SComm. For example, IM_CommAmt 100 with NetRCVD 60 gives
                // Pending 40. A job with no receipts gets NULL from the left join, which ifnull
                // turns into 0, so Pending equals the full 100.
                strSQlcommand = strSQlcommand + " select A.*, ifnull(B.NetRCVD,0)  NetRCVD, ifnull(B.RcvdPcs,0)  RcvdPcs, ifnull(B.DamagePcs,0)  DamagePcs , " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " (A.IM_CommAmt - ifnull(B.NetRCVD,0) ) Pending, (A.IM_CommAMt- A.IM_SComm) DPending " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  ,ifnull(P3.RcvdPcsP3,0) RcvdPcsP3,ifnull(P4.RcvdPcsP4,0) RcvdPcsP4,ifnull(P5.RcvdPcsP5,0) RcvdPcsP5,ifnull(P6.RcvdPcsP6,0) RcvdPcsP6 " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " from ( " + Environment.NewLine;
                // Each alias joins account_master or items again under a different role. The alias
                // names P4, P5 and P6 are reused later for the stage subqueries, but those live in
                // the outer query, so they do not clash with these inner ones.
                strSQlcommand = strSQlcommand + " select IM.*,AM.AM_AccName CustName,I.IM_Itemname ItemName,I.IM_ItemCode ItemCode,I.IM_ItemAlias DisplayName,I.IM_ImagesName ImageName,AM1.AM_AccName DWorker,I1.IM_Itemname Dupatta,AM2.AM_AccName P3WorkerName " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  , P4.AM_AccName P4WorkerName, P5.AM_AccName P5WorkerName, P6.AM_AccName P6WorkerName " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " from  jobwork_master IM ,account_master AM,items I,account_master AM1,items I1,account_master AM2  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " ,account_master P4,account_master P5,account_master P6  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " where IM.IM_CustId = AM.AM_AccId  and IM.IM_HasteId = I.IM_ItemId and IM.IM_SuppId = AM1.AM_AccId   and IM.IM_Supp2Id = AM2.AM_AccId and IM.IM_SPartyId = I1.IM_ItemId  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "   and  IM.IM_SubAgentId = P4.AM_AccId " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "    and IM.IM_SalesManId = P5.AM_AccId  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "    and IM.IM_SubSalesManId = P6.AM_AccId " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " and  IM.IM_Prefix    in ('JO') and IM.IM_Suffix = 'P1'  " + Environment.NewLine;
                // The id filters are added only for positive values, so 0 or a negative id means
                // no filter on that field. Every clause starts with " and". They can come in any
                // order, but all must be appended before the inner select is closed with ") A".
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                if (ObjInvoiceFilter.HasteId > 0)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_HasteId=" + ObjInvoiceFilter.HasteId;
                }

                // ItemGroup is tested with != 0 rather than > 0, so a negative group number is
                // still applied as a filter on the item's IM_GrpNo.
                if (ObjInvoiceFilter.ItemGroup != 0)
                {
                    strSQlcommand = strSQlcommand + " and I.IM_GrpNo=" + ObjInvoiceFilter.ItemGroup;
                }
                if (ObjInvoiceFilter.SuppId > 0)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                }
                // When blFlag is true and SuppId is also positive, both supplier clauses are
                // combined with AND, so no row can satisfy both and the result is empty.
                if (ObjInvoiceFilter.blFlag == true)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_SuppId=0";
                }
                if (ObjInvoiceFilter.SuppPartyId > 0)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
                }
                // InvoiceNo only decides whether the range clause is added. The range bounds come
                // from strStartNum and strEndNum, which are bound further down whether or not the
                // clause is present.
                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                     strSQlcommand = strSQlcommand + " and IM.IM_InvoiceNo between " + " (@StartNum) and (@EndNum)";
                }
                // Cleared 'T' keeps only cleared jobs, and 'P' keeps every job whose IM_Cleared is
                // not 'T'. In SQL, a NULL IM_Cleared fails the != test, so such rows are left out
                // under 'P'. Any other Cleared value adds no filter.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_Cleared = '" + (ObjInvoiceFilter.Cleared) + "'";
                }
                if (ObjInvoiceFilter.Cleared == 'P')
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_Cleared != 'T'";
                }
                // A positive EditId selects that single job and skips both the year and the date
                // filters, so the job is found even when it lies outside the chosen period.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    strSQlcommand += " and IM.IM_Id = " + ObjInvoiceFilter.EditId + "";
                }
                else if (ObjInvoiceFilter.FromDate != null)
                {
                    // An unset FromDate is DateTime.MinValue. The date filter is skipped only when
                    // FromDate falls on that value's day.
                    if (ObjInvoiceFilter.FromDate.Date != DateTime.MinValue)
                    {
                        // The year restriction is added only when the requested range lies inside
                        // Company.FromDate to Company.ToDate. A range reaching past either end
                        // drops the IM_Year test, so rows from other years can match within the
                        // dates.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strSQlcommand = strSQlcommand + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        // date() drops the time part of IM_Date, so rows at any time on the ToDate
                        // day still fall inside BETWEEN.
                        strSQlcommand = strSQlcommand + " and  date(IM.IM_Date) BETWEEN " + "('" + strFromDate + "') and ('" + strToDate + "')";
                    }
                }
                strSQlcommand += " ) A left join ";
                // B totals pieces per IT_RefId over transactions whose IT_RefType is not 'P'.
                // Because it is grouped by IT_RefId, it yields at most one row per job, and the
                // left join therefore never duplicates rows of A.
                strSQlcommand = strSQlcommand + " (select IT_RefId,sum(IT_TotalPcs) NetRCVD,sum(IT_Pcs) RcvdPcs ,sum(IT_DamagedPcs) DamagePcs  from jobwork_transaction where IT_RefType != 'P'" + Environment.NewLine;
                strSQlcommand = strSQlcommand + " Group by IT_RefId ) B " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " on A.IM_Id = B.IT_RefId  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  left join  " + Environment.NewLine;
                // Each stage subquery sums IT_Pcs over transactions whose own master row has the
                // given prefix (P3 here, then P4, P5 and P6). It groups the sums by IT_OrderId,
                // which links back to the Process1 job's IM_Id. Grouping gives one row per order,
                // so the four left joins keep one output row per job, and missing stages become 0
                // through ifnull.
                strSQlcommand = strSQlcommand + "  (select sum(IT_Pcs) RcvdPcsP3, IT_OrderId   " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  from jobwork_transaction IT,jobwork_master IM where IM.IM_Id = IT.IT_Id  and IM.IM_Prefix = 'P3'  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  group by IT_OrderId) P3 on A.IM_Id = P3.IT_OrderId " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "   " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  left join  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  (select sum(IT_Pcs) RcvdPcsP4, IT_OrderId   " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  from jobwork_transaction IT,jobwork_master IM where IM.IM_Id = IT.IT_Id  and IM.IM_Prefix = 'P4'  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  group by IT_OrderId) P4 on A.IM_Id = P4.IT_OrderId " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "   " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  left join  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  (select sum(IT_Pcs) RcvdPcsP5, IT_OrderId   " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  from jobwork_transaction IT,jobwork_master IM where IM.IM_Id = IT.IT_Id  and IM.IM_Prefix = 'P5'  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  group by IT_OrderId) P5 on A.IM_Id = P5.IT_OrderId " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "   " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  left join  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  (select sum(IT_Pcs) RcvdPcsP6, IT_OrderId   " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  from jobwork_transaction IT,jobwork_master IM where IM.IM_Id = IT.IT_Id  and IM.IM_Prefix = 'P6'  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + "  group by IT_OrderId) P6 on A.IM_Id = P6.IT_OrderId " + Environment.NewLine;
                // Flag "D" lists the most recently entered jobs first, by IM_entrydate and then
                // IM_InvNo descending. Any other Flag, including null, sorts ascending by job date
                // and invoice number.
                if (ObjInvoiceFilter.Flag == "D")
                {
                    strSQlcommand = strSQlcommand + " Order by A.IM_entrydate Desc,A.IM_InvNo Desc      ";
                }
                else
                {
                    strSQlcommand = strSQlcommand + " Order by A.IM_Date,A.IM_InvNo   ";
                }
                // The parameters are bound by name. When the invoice range clause was not added,
                // @StartNum and @EndNum are simply not referenced.
                objDA = new MySqlDataAdapter(strSQlcommand, cn);
                objDA.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                objDA.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                objDA.Fill(dt);
                cn.Close();

                // This runs after the connection above is closed, because GetPendingOrder fetches
                // its own connection. Any exception it throws is caught by this method's catch
                // block, so rows already filled stay in dt.
                GetPendingOrder(ref dt);

            }
            catch (Exception Ex)
            {
                // The message has the form "Err ~ <class name> ~  <method name>()  :   <exception
                // message> Source : <source>", and the same text goes to the screen and to the
                // log.
                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds OrderQty and Available to each row of dt. For the row's IM_HasteId, the pending
        /// order quantity is the total order_transaction pieces less the invoice_transaction pieces
        /// that carry an order id. Available is IM_CommAmt less that quantity. For example, 500
        /// ordered and 200 invoiced give PendingOrder 300, and with IM_CommAmt 1000, Available is
        /// 700. Items with nothing pending return no row, so both columns stay DBNull. This method
        /// has no error handling of its own, so exceptions reach the caller.
        /// </summary>
        public void GetPendingOrder(ref DataTable dt)
        {
            cn = objCmp.ConnectForReader();
            // Columns.Add with only a name creates string columns, so the doubles stored below are
            // held as text. Adding a column that already exists raises DuplicateNameException, so
            // each table can pass through here only once.
            dt.Columns.Add("OrderQty");
            dt.Columns.Add("Available");
            string strSQlcommand = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string ItemId = dt.Rows[i]["IM_HasteId"].ToString();
                double CommAmt = Convert.ToDouble(dt.Rows[i]["IM_CommAmt"].ToString());
                // Both subqueries are restricted to one item and grouped by it, so the query
                // returns at most one row. If the item was never invoiced against an order, the
                // left join gives NULL, ifnull turns it into 0, and the pending quantity is the
                // full ordered amount.
                strSQlcommand = "  select (A.OrderQty - ifnull(B.InvQty,0)) PendingOrder,A.IT_ItemId from  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " (select Sum(IT_Pcs) OrderQty, IT_ItemId  from order_transaction where IT_ItemId = " + ItemId + " group by IT_ItemId) " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " A  left join " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " (select Sum(IT_Pcs) InvQty, IT_ItemId from invoice_transaction where IT_OrderId > 0 and IT_ItemId = " + ItemId + " group by IT_ItemId) B " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " on A.IT_ItemId = B.IT_ItemId  " + Environment.NewLine;
                // In MySQL, HAVING without GROUP BY filters the final result rows, so an item
                // whose orders are fully or over-invoiced produces no row at all.
                strSQlcommand = strSQlcommand + " having  PendingOrder > 0 " + Environment.NewLine;



                MySqlCommand cmd = new MySqlCommand(strSQlcommand, cn);
                // The reader must be closed before the next iteration, because a MySQL connection
                // allows only one open data reader at a time.
                MySqlDataReader drd = cmd.ExecuteReader();
                while (drd.Read())
                {
                    double OrderQty = Convert.ToDouble(drd["PendingOrder"].ToString());
                    dt.Rows[i]["OrderQty"] = OrderQty;
                    dt.Rows[i]["Available"] = (CommAmt - OrderQty);
                }
                drd.Close();
            }
        }


        /// <summary>
        /// Reads Process2 jobs (prefix JO-D, suffix P2) with customer, item, worker and dupatta
        /// names, and no receipt aggregates or pending-order step. The inner joins on IM_SuppId and
        /// IM_SPartyId drop any job whose supplier or dupatta item has no matching row. Unlike
        /// Process1, this method has no ItemGroup filter.
        /// </summary>
        public void ReadAll_JobList_Process2_Quavalia(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            string strFromDate;
            string strToDate;
            string strSQlcommand;
            MySqlDataAdapter objDA;
            strSQlcommand = "";
            try
            {
                cn = objCmp.ConnectForReader();
                strSQlcommand = "";
                strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                strSQlcommand = strSQlcommand + " select A.*" + Environment.NewLine;
                strSQlcommand = strSQlcommand + " from ( " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " select IM.*,AM.AM_AccName CustName,I.IM_Itemname ItemName,AM1.AM_AccName DWorker,I1.IM_Itemname Dupatta ";
                strSQlcommand = strSQlcommand + " from  jobwork_master IM ,account_master AM,items I,account_master AM1,items I1  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " where IM.IM_CustId = AM.AM_AccId  and IM.IM_HasteId = I.IM_ItemId and IM.IM_SuppId = AM1.AM_AccId  and IM.IM_SPartyId = I1.IM_ItemId  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " and  IM.IM_Prefix    in ('JO-D') and IM.IM_Suffix = 'P2'  " + Environment.NewLine;

                if (ObjInvoiceFilter.CustId > 0)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                if (ObjInvoiceFilter.HasteId > 0)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_HasteId=" + ObjInvoiceFilter.HasteId;
                }

                if (ObjInvoiceFilter.SuppId > 0)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_SuppId=" + ObjInvoiceFilter.SuppId;
                }
                if (ObjInvoiceFilter.blFlag == true)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_SuppId=0";
                }
                if (ObjInvoiceFilter.SuppPartyId > 0)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId;
                }
                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    
                    strSQlcommand = strSQlcommand + " and IM.IM_InvoiceNo between " + " (@StartNum) and (@EndNum)";
                }
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_Cleared = '" + (ObjInvoiceFilter.Cleared) + "'";
                }
                if (ObjInvoiceFilter.Cleared == 'P')
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_Cleared != 'T'";
                }
                if (ObjInvoiceFilter.EditId > 0)
                {
                    strSQlcommand += " and IM.IM_Id = " + ObjInvoiceFilter.EditId + "";
                }
                else if (ObjInvoiceFilter.FromDate != null)
                {
                    if (ObjInvoiceFilter.FromDate.Date != DateTime.MinValue)
                    {
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strSQlcommand = strSQlcommand + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strSQlcommand = strSQlcommand + " and  date(IM.IM_Date) BETWEEN " + "('" + strFromDate + "') and ('" + strToDate + "')";
                    }
                }
                // The outer query only wraps the inner select as A, so the result columns are
                // exactly those of the inner select.
                strSQlcommand += " ) A  ";
                if (ObjInvoiceFilter.Flag == "D")
                {
                    // Flag "D" orders by IM_Id descending, not by entry date as the Process1
                    // Quavalia reader does.
                    strSQlcommand += " Order by A.IM_Id Desc   ";
                }
                else
                {
                    strSQlcommand += " Order by A.IM_Date,A.IM_InvNo   ";
                }
                objDA = new MySqlDataAdapter(strSQlcommand, cn);
                objDA.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                objDA.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                objDA.Fill(dt);
                cn.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the same JO and P1 jobs as the Quavalia Process1 reader but joins only customer
        /// and item. Jobs are therefore not dropped for missing supplier or worker accounts. It has
        /// no supplier, dupatta-party, blFlag or item-group filters and does not call
        /// GetPendingOrder. It adds ctr, the number of cleared jobwork_master rows whose IM_RefId
        /// points at the job.
        /// </summary>
        public void ReadAll_JobList_Process1_SOLBENO(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            string strFromDate;
            string strToDate;
            string strSQlcommand;
            MySqlDataAdapter objDA;
            strSQlcommand = "";
            try
            {
                cn = objCmp.ConnectForReader();
                strSQlcommand = "";
                strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                strSQlcommand = strSQlcommand + " select A.*,ifnull(JI.ctr,0) ctr, ifnull(B.NetRCVD,0)  NetRCVD, ifnull(B.RcvdPcs,0)  RcvdPcs, ifnull(B.DamagePcs,0)  DamagePcs , " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " (A.IM_CommAmt - ifnull(B.NetRCVD,0) ) Pending " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " from ( " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " select IM.*,AM_AccName CustName,I.IM_Itemname ItemName from  jobwork_master IM ,account_master AM,items I " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " where IM.IM_CustId = AM.AM_AccId  and IM.IM_HasteId = I.IM_ItemId  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " and  IM.IM_Prefix    in ('JO') and IM.IM_Suffix = 'P1'  " + Environment.NewLine;
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                if (ObjInvoiceFilter.HasteId > 0)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_HasteId=" + ObjInvoiceFilter.HasteId;
                }

                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    
                    strSQlcommand = strSQlcommand + " and IM.IM_InvoiceNo between " + " (@StartNum) and (@EndNum)";
                }
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_Cleared = '" + (ObjInvoiceFilter.Cleared) + "'";
                }
                if (ObjInvoiceFilter.Cleared == 'P')
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_Cleared != 'T'";
                }
                if (ObjInvoiceFilter.EditId > 0)
                {
                    strSQlcommand += " and IM.IM_Id = " + ObjInvoiceFilter.EditId + "";
                }
                else if (ObjInvoiceFilter.FromDate != null)
                {
                    // Here the date filter is skipped by comparing the short-date text with a
                    // fixed literal, so whether it is skipped depends on the current culture's
                    // short date format matching that literal exactly.
                    if (ObjInvoiceFilter.FromDate.ToShortDateString() != "01/01/0001")
                    {
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strSQlcommand = strSQlcommand + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strSQlcommand = strSQlcommand + " and  date(IM.IM_Date) BETWEEN " + "('" + strFromDate + "') and ('" + strToDate + "')";
                    }
                }
                strSQlcommand += " ) A left join ";
                strSQlcommand = strSQlcommand + " (select IT_RefId,sum(IT_TotalPcs) NetRCVD,sum(IT_Pcs) RcvdPcs ,sum(IT_DamagedPcs) DamagePcs  from jobwork_transaction where IT_RefType != 'P'" + Environment.NewLine;
                strSQlcommand = strSQlcommand + " Group by IT_RefId ) B " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " on A.IM_Id = B.IT_RefId  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " left join" + Environment.NewLine;
                // JI counts cleared masters per IM_RefId, giving one row per referenced job. For
                // example, two cleared rows with IM_RefId 15 give job 15 a ctr of 2, and a job
                // with none gets 0 through ifnull.
                strSQlcommand = strSQlcommand + " (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  JI on A.IM_Id = JI.IM_RefId " + Environment.NewLine;
                if (ObjInvoiceFilter.Flag == "D")
                {
                    strSQlcommand += " Order by A.IM_Id Desc   ";
                }
                else
                {
                    strSQlcommand += " Order by A.IM_Date,A.IM_InvNo   ";
                }
                objDA = new MySqlDataAdapter(strSQlcommand, cn);
                objDA.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                objDA.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                objDA.Fill(dt);
                cn.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads Process3 jobs (suffix P3 whose IM_TO is 'JO') with customer and item names,
        /// receipt totals and the same ctr count of cleared follow-up rows. Compared with the
        /// Process1 readers, it adds SalesId and LotNo filters. Its receipt totals take every
        /// transaction with a positive IT_RefId and also sum sorted pieces and plain pieces.
        /// </summary>
        public void ReadAll_JobList_Process3_SOLBENO(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            string strFromDate;
            string strToDate;
            string strSQlcommand;
            MySqlDataAdapter objDA;
            strSQlcommand = "";
            try
            {
                cn = objCmp.ConnectForReader();
                strSQlcommand = "";
                strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The unqualified NetRCVD, DamagePcs, Pcs, SortedPcs and RcvdPcs resolve to the
                // aggregate columns of B, and each defaults to 0 for jobs with no transactions.
                strSQlcommand = strSQlcommand + " select A.*,ifnull(JI.ctr,0) ctr ,ifnull(NetRCVD,0) NetRCVD,ifnull(DamagePcs,0) DamagePcs,ifnull( Pcs ,0)  Pcs, " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " ifnull(SortedPcs,0) SortedPcs,ifnull(RcvdPcs,0) RcvdPcs , (A.IM_CommAmt - ifnull(B.NetRCVD,0) ) Pending  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " from ( " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " select IM.*,AM_AccName CustName,I.IM_Itemname ItemName from  jobwork_master IM ,account_master AM,items I " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " where IM.IM_CustId = AM.AM_AccId  and IM.IM_HasteId = I.IM_ItemId  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " and IM.IM_Suffix = 'P3' and IM.IM_TO = 'JO' " + Environment.NewLine;
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId;
                }                
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_SalesAccId=" + ObjInvoiceFilter.SalesId;
                }                
                if (ObjInvoiceFilter.HasteId > 0)
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_HasteId=" + ObjInvoiceFilter.HasteId;
                }
                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_InvoiceNo between " + " (@StartNum) and (@EndNum)";
                }
                // LotNo is matched as a substring anywhere in IM_OtherRef. Because it is bound as
                // the @LotNo parameter inside LIKE, any % or _ characters it contains still act as
                // wildcards.
                if (ObjInvoiceFilter.LotNo != null && ObjInvoiceFilter.LotNo.ToString() != "")
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_OtherRef like concat('%', @LotNo, '%') ";
                }
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_Cleared = '" + (ObjInvoiceFilter.Cleared) + "'";
                }
                if (ObjInvoiceFilter.Cleared == 'P')
                {
                    strSQlcommand = strSQlcommand + " and IM.IM_Cleared != 'T'";
                }
                if (ObjInvoiceFilter.EditId > 0)
                {
                    strSQlcommand += " and IM.IM_Id = " + ObjInvoiceFilter.EditId + "";
                }  
                else if (ObjInvoiceFilter.FromDate != null)
                {
                    if (ObjInvoiceFilter.FromDate.ToShortDateString() != "01/01/0001")
                    {
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strSQlcommand = strSQlcommand + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strSQlcommand = strSQlcommand + " and  date(IM.IM_Date) BETWEEN " + "('" + strFromDate + "') and ('" + strToDate + "')";
                    }
                }
                
                strSQlcommand += " ) A left join ";
                // Here RcvdPcs sums IT_RcvdPcs, not IT_Pcs as in the Process1 readers, and IT_Pcs
                // is returned separately as Pcs. Pending is still IM_CommAmt less the summed
                // IT_TotalPCS.
                strSQlcommand = strSQlcommand + " (select IT_RefId,sum(IT_TotalPCS) NetRCVD,sum(IT_RcvdPcs) RcvdPcs ,sum(IT_DamagedPCS) DamagePcs,sum(IT_SortedPcs) SortedPcs,sum(IT_Pcs) Pcs  from jobwork_transaction where IT_RefId > 0 " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " Group by IT_RefId ) B " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " on A.IM_Id = B.IT_RefId  " + Environment.NewLine;
                strSQlcommand = strSQlcommand + " left join" + Environment.NewLine;
                strSQlcommand = strSQlcommand + " (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  JI on A.IM_Id = JI.IM_RefId " + Environment.NewLine;
                if (ObjInvoiceFilter.Flag == "D")
                {
                    strSQlcommand += " Order by A.IM_Id Desc   ";
                }
                else
                {
                    strSQlcommand += " Order by A.IM_Date,A.IM_InvNo   ";
                }
                objDA = new MySqlDataAdapter(strSQlcommand, cn);
                objDA.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                objDA.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                // @LotNo is bound on every call. It is referenced only when the LotNo clause was
                // added above.
                objDA.SelectCommand.Parameters.AddWithValue("@LotNo", ObjInvoiceFilter.LotNo);
                objDA.Fill(dt);
                cn.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + (this.GetType().Name) + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
