/*
 * Runs MySQL read queries over the jobwork_master and jobwork_transaction tables, returning either
 * a filled DataTable for a listing or a single received-quantity total. Each method turns an
 * InvoiceFilter into a SQL string, appending one condition for each filter field that is set, and
 * gathers the MySqlParameter objects for those conditions in a list that is attached to the
 * command just before it runs. BuildInListParameters and ComparisonOperator are shared helpers:
 * the first expands a comma-separated id list into numbered parameters, the second limits quantity
 * operators to a fixed set. Every method first gets its connection from
 * objCmp.ConnectForReader(0), and on any exception it shows the message in a message box and
 * writes it to the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        #region ReadAll_Process1_MST

        /// <summary>
        /// Lists JI/P1 masters with customer name, joined to three per-master aggregates: TotalPcs
        /// and Faint from non-'T' transaction rows, ReturnMtrs from 'T' rows, and UseMtrs from
        /// stock_reference rows of type 'JI'; missing aggregates come back as 0 through ifnull.
        /// </summary>
        public void ReadAll_JobworkInProcess1_MST(InvoiceFilter ObjInvoiceFilter, ref DataTable dt)
        {
            string sqlSelect;
            string sDateFrom, sDateTo;
            // Holds every parameter that a filter clause below adds; all of them are attached to
            // the one command at the end, so each name used in the SQL must have an entry here.
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            try
            {
                // The adapter below uses the connection obtained here, so this call has to come
                // before the query runs.
                cn = objCmp.ConnectForReader(0);

                sqlSelect = "";
                // The yyyy-MM-dd form lets the dates compare correctly against date(IM_Date) in
                // the BETWEEN clause, e.g. 5 April 2024 becomes '2024-04-05'.
                sDateFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                sDateTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                sqlSelect = " ";

                // The inner select (aliased A) is closed further down by ") A left join", so every
                // master filter must be appended before that point to land inside it.
                sqlSelect += "  select A.*,ifnull(B.TotalPcs,0) TotalPcs,ifnull(B.Faint,0) Faint,ifnull(C.ReturnMtrs,0) ReturnMtrs ,ifnull(D.UseMtrs,0) UseMtrs   from (  ";
                sqlSelect += "  select IM.*,AM.AM_AccName CustName from jobwork_master IM ,account_master AM ";
                sqlSelect += " where IM.IM_Prefix  = 'JI' and IM.IM_Suffix = 'P1'  ";
                sqlSelect += "  and AM.AM_AccId = IM.IM_CustId";

                // A CustId of 0 means no customer filter.
                if (ObjInvoiceFilter.CustId != 0) { sqlSelect = sqlSelect + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId; }
                // Both range ends come from strStartNum and strEndNum, not from InvoiceNo itself;
                // InvoiceNo only decides whether the range applies.
                if ((ObjInvoiceFilter.InvoiceNo.ToString() != "")) { sqlSelect = sqlSelect + " and IM.IM_InvoiceNo between  (@StartNum) and (@EndNum)"; parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum)); parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum)); }
                if ((ObjInvoiceFilter.ChallanNo.ToString() != "")) { sqlSelect = sqlSelect + " and IM.IM_ChallanNo = @ChallanNo"; parameters.Add(new MySqlParameter("@ChallanNo", ObjInvoiceFilter.ChallanNo)); }
                // -1 means the bound is not set, so 0 is still a real lower or upper bill amount;
                // both bounds are inclusive.
                if (ObjInvoiceFilter.AmountFrom != -1) { sqlSelect = sqlSelect + " and IM.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom; }
                if (ObjInvoiceFilter.AmountTo != -1) { sqlSelect = sqlSelect + " and IM.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo; }
                // The id string is split into @SalesAccId0, @SalesAccId1 and so on; an empty or
                // blank string adds no clause at all.
                if (ObjInvoiceFilter.SalesAccIds != null) { if (ObjInvoiceFilter.SalesAccIds.Length > 0) { sqlSelect = sqlSelect + " and IM.IM_SalesAccId in (" + BuildInListParameters(ObjInvoiceFilter.SalesAccIds, "SalesAccId", parameters) + ")"; } }
                if (ObjInvoiceFilter.UserId > 0 ) { sqlSelect = sqlSelect + " and IM.IM_UserId =" + ObjInvoiceFilter.UserId; }
                // The year filter applies only when the requested range lies wholly inside the
                // company period, e.g. a company period of 1 Apr 2024 to 31 Mar 2025 with a filter
                // of 1 Jun to 30 Jun 2024 adds IM_Year = CurrentYear, while a filter starting 1
                // Mar 2024 does not.
                if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                {
                    sqlSelect = sqlSelect + " And IM.IM_Year = @Year ";
                    parameters.Add(new MySqlParameter("@Year", objCmp.CurrentYear));
                 }
                // Both dates are inclusive, and date() drops any time part of IM_Date, so entries
                // late on the end date still match.
                sqlSelect = sqlSelect + " and  date(IM.IM_Date) BETWEEN ('" + sDateFrom + "') and ('" + sDateTo + "')  ";
                sqlSelect = sqlSelect + " ) A left join " + Environment.NewLine;
                // Grouping by IT_Id gives one row per master id, so the left join cannot multiply
                // the rows of A.
                sqlSelect = sqlSelect + " (select sum(IT_Pcs) TotalPcs,sum(IT_4XL) Faint,IT_Id BId " + Environment.NewLine;
                sqlSelect = sqlSelect + " from jobwork_transaction where IT_Color != 'T' group by IT_Id) B on A.IM_Id = B.BId " + Environment.NewLine;
                sqlSelect = sqlSelect + " left join " + Environment.NewLine;
                // Rows flagged IT_Color = 'T' are summed apart from the rest, so a master's pieces
                // are split between TotalPcs and ReturnMtrs and never counted in both.
                sqlSelect = sqlSelect + " (select sum(IT_Pcs) ReturnMtrs,IT_Id CId " + Environment.NewLine;
                sqlSelect = sqlSelect + " from jobwork_transaction where IT_Color = 'T' group by IT_Id) C on A.IM_Id = C.CId " + Environment.NewLine;
                sqlSelect = sqlSelect + " left join " + Environment.NewLine;
                // Grouping by SR_RefId with the type fixed to 'JI' gives at most one UseMtrs row
                // per master.
                sqlSelect = sqlSelect + " (select sum(SR_Mtrs) UseMtrs ,SR_RefId DId  " + Environment.NewLine;
                sqlSelect = sqlSelect + " from stock_reference where SR_RefType = 'JI'  group by SR_RefId,SR_RefType) D on A.IM_Id = D.DId " + Environment.NewLine;
                sqlSelect += "  Order By A.IM_Date, A.IM_InvNo";

                // A new table replaces whatever the caller passed in, which is why dt is a ref
                // parameter; if an exception happens before this line, the caller keeps its old
                // table.
                dt = new DataTable();
                MySqlDataAdapter a = new MySqlDataAdapter(sqlSelect, cn);
                // Parameters are attached only after the SQL is complete, because the filter
                // clauses added names to the list while the string was being built.
                a.SelectCommand.Parameters.AddRange(parameters.ToArray());
                a.Fill(dt);
            }
            catch (Exception ex)
            {
                // The message records the class and method name with the exception text and
                // source; the same string is shown to the user and then logged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region ReadAll_Process1_GSM

        /// <summary>
        /// Lists JI/P1 masters with summed piece counts per master, item details, the item's open
        /// order quantity and its latest stock balance, and optionally filters on available or
        /// stock quantity.
        /// </summary>
        public void ReadAll_JobworkInProcess1_GSM(InvoiceFilter ObjInvoiceFilter, ref DataTable dt)
        {
            string sqlSelect;
            string sDateFrom, sDateTo;
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            try
            {
                cn = objCmp.ConnectForReader(0);

                sqlSelect = "";
                sDateFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                sDateTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // Available is StockQty minus open orders, e.g. a closing stock of 120 with 30
                // pieces on open orders gives OrderQty 30 and Available 90; an item with no
                // items_balance row gets NULL for both StockQty and Available.
                sqlSelect = " select A.*,ifnull(B.PendingOrder,0) OrderQty,(I.StockQty - ifnull(B.PendingOrder,0)) Available,I.StockQty from (";
                // The item is found through IM_HasteId matching items.IM_ItemId, so item name,
                // code, alias and image name describe the item held in that master column.
                sqlSelect += "  select IM.*,AM.AM_AccName CustName ,I.IM_ItemName ItemName,I.IM_ItemCode ItemCode,I.IM_ItemAlias DisplayName,I.IM_ImagesName ImageName,sum(IT_Pcs) Pcs,sum(IT_DamagedPCS) Damaged,sum(IT_TotalPCS) TotalPcs ";
                sqlSelect += "  from jobwork_master IM ,jobwork_transaction IT,account_master AM,items I ";
                sqlSelect += " where IM.IM_Prefix  = 'JI' and IM.IM_Suffix = 'P1'  ";
                sqlSelect += "and IT.IT_Id = IM.IM_Id   and AM.AM_AccId = IM.IM_CustId and I.IM_ItemId = IM.IM_HasteId";

                if (ObjInvoiceFilter.CustId != 0) { sqlSelect = sqlSelect + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId; }
                if(ObjInvoiceFilter.HasteId != 0) { sqlSelect = sqlSelect + " and IM.IM_HasteId=" + ObjInvoiceFilter.HasteId; }
                // ItemGroup filters on the item's IM_GrpNo column, not on any master column.
                if (ObjInvoiceFilter.ItemGroup != 0) { sqlSelect = sqlSelect + " and I.IM_GrpNo=" + ObjInvoiceFilter.ItemGroup; }
                if ((ObjInvoiceFilter.InvoiceNo != null) && (ObjInvoiceFilter.InvoiceNo.ToString() != "")) { sqlSelect = sqlSelect + " and IM.IM_InvoiceNo between  (@StartNum) and (@EndNum)"; parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum)); parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum)); }
                if ((ObjInvoiceFilter.ChallanNo != null) && (ObjInvoiceFilter.ChallanNo.ToString() != "")) { sqlSelect = sqlSelect + " and IM.IM_ChallanNo = @ChallanNo"; parameters.Add(new MySqlParameter("@ChallanNo", ObjInvoiceFilter.ChallanNo)); }
                // This is added alongside the fixed IM_Prefix = 'JI', so only a value of JI can
                // still return rows; Suffix below behaves the same way against 'P1'.
                if ((ObjInvoiceFilter.InvType != null) && (ObjInvoiceFilter.InvType.ToString() != "")) { sqlSelect = sqlSelect + " and IM.IM_Prefix = @InvType"; parameters.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType)); }
                if ((ObjInvoiceFilter.Suffix != null) && (ObjInvoiceFilter.Suffix.ToString() != "")) { sqlSelect = sqlSelect + " and IM.IM_Suffix = @Suffix"; parameters.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix)); }
                if (ObjInvoiceFilter.UserId > 0 ) { sqlSelect = sqlSelect + " and IM.IM_UserId =" + ObjInvoiceFilter.UserId; }
                // A positive EditId selects that one master and skips both the year and the date
                // filters, so a record can be reloaded whatever the date range is.
                if (ObjInvoiceFilter.EditId > 0) 
                { 
                    sqlSelect = sqlSelect + " and IM.IM_Id =" + ObjInvoiceFilter.EditId; 
                }
                else
                {
                    if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                    {
                        sqlSelect = sqlSelect + " And IM.IM_Year = @Year ";
                        parameters.Add(new MySqlParameter("@Year", objCmp.CurrentYear));
                    }
                    sqlSelect = sqlSelect + " and  date(IM.IM_Date) BETWEEN ('" + sDateFrom + "') and ('" + sDateTo + "')  ";
                }
                // IT_Id equals IM_Id through the join, so this yields one row per master, with
                // Pcs, Damaged and TotalPcs summed over its transactions.
                sqlSelect += " group by IT.IT_Id ";
                sqlSelect = sqlSelect + " ) A left join " + Environment.NewLine;
                // An order line counts as pending only if it is neither manually cleared nor
                // cleared, and the sum is per item so it can be matched through IM_HasteId.
                sqlSelect = sqlSelect + " (select Sum(IT_Pcs) PendingOrder, IT_ItemId  from order_transaction where IT_ManualCleared != 'T' and IT_Cleared != 'T'  group by IT_ItemId " + Environment.NewLine;
                sqlSelect = sqlSelect + "  ) B on A.IM_HasteId = B.IT_ItemId " + Environment.NewLine;
                sqlSelect = sqlSelect + " left join  " + Environment.NewLine;
                // For each IB_AccId, only the row whose IB_Year is the highest for that account is
                // kept, so StockQty is the closing balance of the latest year on record.
                sqlSelect = sqlSelect + "  (select  B1.IB_AccId,B1.IB_Closing StockQty,B1.IB_Year  from items_balance B1 where B1.IB_Year = (select max(B2.IB_Year) from items_balance B2 where B2.IB_AccId = B1.IB_AccId)    " + Environment.NewLine;
                sqlSelect = sqlSelect + "   ) I on A.IM_HasteId = IB_AccId  " + Environment.NewLine;
                
                // This HAVING clause keeps any row with a positive IM_Id and gives the optional
                // quantity filters a clause to join with "and"; HAVING, unlike WHERE, can use the
                // computed Available and StockQty aliases.
                sqlSelect +=" having IM_ID > 0 ";

                 // The operator text is checked by ComparisonOperator before it enters the SQL; an
                 // unknown operator throws, which is caught below, so no table is filled and the
                 // error is shown.
                 if ((ObjInvoiceFilter.QtyOperator != null) && (ObjInvoiceFilter.QtyOperator != "")) { sqlSelect = sqlSelect + "  and  Available " + ComparisonOperator(ObjInvoiceFilter.QtyOperator) + " @Qty"; parameters.Add(new MySqlParameter("@Qty", ObjInvoiceFilter.Qty)); }
                 if ((ObjInvoiceFilter.QtyOperator1 != null) && (ObjInvoiceFilter.QtyOperator1 != "")) { sqlSelect = sqlSelect + "  and  StockQty " + ComparisonOperator(ObjInvoiceFilter.QtyOperator1) + " @Qty1"; parameters.Add(new MySqlParameter("@Qty1", ObjInvoiceFilter.Qty1)); }

                 sqlSelect += "  Order By A.IM_Date, A.IM_InvNo";

                dt = new DataTable();
                MySqlDataAdapter a = new MySqlDataAdapter(sqlSelect, cn);
                a.SelectCommand.Parameters.AddRange(parameters.ToArray());
                a.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        #region ReadAll_Process2_GSM


        /// <summary>
        /// Lists P2 masters whose IM_TO is 'JI', one row per master, with customer and item names
        /// and summed Pcs, Damaged, TotalPcs, SortedPcs and RcvdPcs; it has no joins beyond the
        /// master's own lookups.
        /// </summary>
        public void ReadAll_JobworkInProcess2_GSM(InvoiceFilter ObjInvoiceFilter, ref DataTable dt)
        {
            string sqlSelect;
            string sDateFrom, sDateTo;
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            try
            {
                cn = objCmp.ConnectForReader(0);

                sqlSelect = "";
                sDateFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                sDateTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                sqlSelect = " ";

                sqlSelect += "  select IM.*,AM.AM_AccName CustName ,I.IM_ItemName ItemName,sum(IT_Pcs) Pcs,sum(IT_DamagedPCS) Damaged,sum(IT_TotalPCS) TotalPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_RcvdPcs) RcvdPcs ";
                sqlSelect += "  from jobwork_master IM ,jobwork_transaction IT,account_master AM,items I ";
                // Unlike the Process1 queries, this one does not restrict IM_Prefix and selects on
                // IM_TO instead.
                sqlSelect += " where   IM.IM_Suffix = 'P2' and IM.IM_TO = 'JI'  ";
                sqlSelect += "and IT.IT_Id = IM.IM_Id   and AM.AM_AccId = IM.IM_CustId and I.IM_ItemId = IM.IM_HasteId";

                if (ObjInvoiceFilter.CustId != 0) { sqlSelect = sqlSelect + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId; }
                if(ObjInvoiceFilter.HasteId != 0) { sqlSelect = sqlSelect + " and IM.IM_HasteId=" + ObjInvoiceFilter.HasteId; }
                if ((ObjInvoiceFilter.InvoiceNo != null) && (ObjInvoiceFilter.InvoiceNo.ToString() != "")) { sqlSelect = sqlSelect + " and IM.IM_InvoiceNo between  (@StartNum) and (@EndNum)"; parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum)); parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum)); }
                if ((ObjInvoiceFilter.ChallanNo != null) && (ObjInvoiceFilter.ChallanNo.ToString() != "")) { sqlSelect = sqlSelect + " and IM.IM_ChallanNo = @ChallanNo"; parameters.Add(new MySqlParameter("@ChallanNo", ObjInvoiceFilter.ChallanNo)); }
                if (ObjInvoiceFilter.UserId > 0 ) { sqlSelect = sqlSelect + " and IM.IM_UserId =" + ObjInvoiceFilter.UserId; }
                 // As in the Process1 list, a positive EditId replaces the year and date filters
                 // with a single-record match.
                 if (ObjInvoiceFilter.EditId > 0) 
                { 
                    sqlSelect = sqlSelect + " and IM.IM_Id =" + ObjInvoiceFilter.EditId; 
                }
                else
                {
                    if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                    {
                        sqlSelect = sqlSelect + " And IM.IM_Year = @Year ";
                        parameters.Add(new MySqlParameter("@Year", objCmp.CurrentYear));
                    }
                    sqlSelect = sqlSelect + " and  date(IM.IM_Date) BETWEEN ('" + sDateFrom + "') and ('" + sDateTo + "')  ";
                }
                // Grouping and ordering sit in one string because there is no outer select here;
                // ordering uses the IM alias directly.
                sqlSelect += " group by IT.IT_Id Order By IM.IM_Date, IM.IM_InvNo";
                
                dt = new DataTable();
                MySqlDataAdapter a = new MySqlDataAdapter(sqlSelect, cn);
                a.SelectCommand.Parameters.AddRange(parameters.ToArray());
                a.Fill(dt);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Read_Process1
        /// <summary>
        /// Previously we should Forward all pcs to Job In against that challan
        ///Selected in invoice brought as it is or damaged if damaged have to bring as
        ///pcs and damaged separately
        ///This forwarded pcs(challan Qty = pcs) should subtract with recieved pcs(pcs + Damage)
        ///then the Result pcs will be shown.
        /// </summary>
        public double Read_RcvdPcs_Process1(string Id)
        {
            try
            {
                string sqlSelect;
                double RcvdQty = 0;
                MySqlCommand cmd;
                MySqlDataReader dr;
                List<JobworkTransaction> List = new List<JobworkTransaction>();

                cn = objCmp.ConnectForReader(0);

                // The aggregate inner query always returns exactly one row even when nothing
                // matches; ifnull then turns its NULL sums into 0, so the result is 0 rather than
                // an empty reader.
                sqlSelect = "select (ifnull(A.RcvdPcs,0)+ifnull(A.Damage,0)) RcvdQty  from ( ";
                sqlSelect += " select sum(IT_RcvdPcs) RcvdPcs,SUM(IT_DamagedPcs) Damage from jobwork_master,jobwork_transaction ";
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                // Id is split into @RefId0, @RefId1 and so on; an Id with no usable values becomes
                // IN(NULL), which matches no rows and so also yields 0.
                sqlSelect = sqlSelect + " where IM_Id = IT_Id AND IM_RefId IN(" + BuildInListParameters(Id, "RefId", parameters) + ") and IM_Prefix = 'JI' )A ";

                cmd = new MySqlCommand(sqlSelect, cn);
                cmd.Parameters.AddRange(parameters.ToArray());
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // The loop runs once because the query returns a single row; RcvdQty keeps its
                    // starting 0 only if the reader is empty.
                    RcvdQty = double.Parse(dr["RcvdQty"].ToString());
                }
                dr.Close();

                return RcvdQty;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failure also returns 0, so once the message has been shown the caller cannot
                // tell it apart from no received pieces.
                return 0;
            }
        }
        /// <summary>
        /// Previously we should Forward all pcs to Job In against that challan
        ///Selected in invoice brought as it is or damaged if damaged have to bring as
        ///pcs and damaged separately
        ///This forwarded pcs(challan Qty = pcs) should subtract with recieved pcs(pcs + Damage)
        ///then the Result pcs will be shown.
        /// </summary>
        public double Read_RcvdPcs_Process2(string Id)
        {
            try
            {
                string sqlSelect;
                double RcvdQty = 0;
                MySqlCommand cmd;
                MySqlDataReader dr;
                List<JobworkTransaction> List = new List<JobworkTransaction>();

                cn = objCmp.ConnectForReader(0);

                sqlSelect = "select (ifnull(A.RcvdPcs,0)+ifnull(A.Damage,0)) RcvdQty  from ( ";
                sqlSelect += " select sum(IT_RcvdPcs) RcvdPcs,SUM(IT_DamagedPcs) Damage from jobwork_master,jobwork_transaction ";
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                // The prefix and suffix pair here matches the JI-D/P2 inward entries that
                // ReadAll_JobList_Process2_SOLMEREX sums as Inward and JobInPcs.
                sqlSelect = sqlSelect + " where IM_Id = IT_Id AND IM_RefId IN(" + BuildInListParameters(Id, "RefId", parameters) + ") and IM_Prefix = 'JI-D' AND IM_Suffix = 'P2' )A ";

                cmd = new MySqlCommand(sqlSelect, cn);
                cmd.Parameters.AddRange(parameters.ToArray());
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    RcvdQty = double.Parse(dr["RcvdQty"].ToString());
                }
                // The reader is closed before returning so the next read can run on the same
                // connection.
                dr.Close();

                return RcvdQty;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion

        #region ReadAll_JobListProcess2_SOLMEREX
        /// <summary>
        /// Lists JO-D/P2 masters with names and compares each one against the JI-D/P2 entries and
        /// stock_reference rows that point back to it through IM_RefId or SR_RefId, producing
        /// Inward, Pending, JobInPcs, RcvdDiff and PendingDiff per row.
        /// </summary>
        public void ReadAll_JobList_Process2_SOLMEREX(ref DataTable dt, InvoiceFilter ObjInvoiceFilter )
        {
            string sqlSelect;
            string sDateFrom, sDateTo;
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            try
            {
                cn = objCmp.ConnectForReader(0);

                sqlSelect = "";
                sDateFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                sDateTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // Pending is the master's IM_GrAmt minus the summed IM_GrAmt of JI-D/P2 entries
                // that refer to it, e.g. 500 less 320 inward gives 180.
                sqlSelect = "  select A.*,ifnull(C.ctr,0) ctr,ifnull(B.Inward,0) Inward,(A.Im_GrAmt - ifnull(B.Inward,0))  ";
                sqlSelect += "  Pending,F.DiffMtrs,ifnull(T.JobInPcs,0)JobInPcs,ifnull(T.Damage,0)Damage,IFNULL(SR.ReturnQty,0)ReturnQty, ";
                sqlSelect += " IFNULL(SR.FaintQty,0)FaintQty,IFNULL(SR.Damage,0) DamageQty,   ";
                // RcvdDiff adds returned, faint and damaged quantity from stock_reference, and
                // PendingDiff subtracts it from DiffMtrs, e.g. DiffMtrs 50 with 20 + 5 + 3
                // received gives RcvdDiff 28 and PendingDiff 22; DiffMtrs is not wrapped in
                // ifnull, so a master with no transactions gets NULL for both DiffMtrs and
                // PendingDiff.
                sqlSelect += " (IFNULL(SR.ReturnQty,0)  + IFNULL(SR.FaintQty,0)+IFNULL(SR.Damage,0) ) RcvdDiff, ";
                sqlSelect += " (F.DiffMtrs -(IFNULL(SR.ReturnQty,0)  + IFNULL(SR.FaintQty,0)+IFNULL(SR.Damage,0))) PendingDiff ";
                sqlSelect += " from ( select M.*, A.Am_AccName CustName ,B.AM_AccName Haste,I.IM_ItemName ItemName  ";
                sqlSelect += "  from jobwork_master M, account_master A, account_master B,Items I ";
                // Account_master is joined twice, once as customer through IM_CustId and once as
                // Haste through IM_HasteId, and the item name comes from matching items to
                // IM_AgentId.
                sqlSelect += " where  M.IM_CustId=A.AM_AccId  and M.IM_HasteId= B.Am_AccId  and I.IM_ItemId = M.IM_AgentId   ";
                sqlSelect += " and M.IM_Prefix   in ('JO-D') and M.IM_Suffix = 'P2' ";
                // Here the id filters use "> 0", so a negative id also means no filter, unlike the
                // "!= 0" checks in the Process1 queries.
                if (ObjInvoiceFilter.CustId > 0) { sqlSelect = sqlSelect + " and M.IM_CustId=" + ObjInvoiceFilter.CustId; }
                if (ObjInvoiceFilter.SuppPartyId > 0) { sqlSelect = sqlSelect + " and M.IM_SPartyId=" + ObjInvoiceFilter.SuppPartyId; }
                if ((ObjInvoiceFilter.CustRefNo != null) && (ObjInvoiceFilter.CustRefNo.ToString() != "")) { sqlSelect = sqlSelect + " and M.IM_CustRefNo = @CustRefNo"; parameters.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString())); }
                if(ObjInvoiceFilter.HasteId >0) { sqlSelect = sqlSelect + " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId; }
                if (ObjInvoiceFilter.AgentId > 0) { sqlSelect = sqlSelect + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId; }
                if ((ObjInvoiceFilter.InvoiceNo != null) && (ObjInvoiceFilter.InvoiceNo.ToString() != "")) { sqlSelect = sqlSelect + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)"; parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum)); parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum)); }
                // Cleared 'T' keeps only cleared masters, 'P' keeps every master not marked 'T',
                // and any other value adds no cleared filter.
                if (ObjInvoiceFilter.Cleared == 'T') { sqlSelect = sqlSelect + " and M.IM_Cleared = '" + ObjInvoiceFilter.Cleared + "'"; }
                if (ObjInvoiceFilter.Cleared == 'P') { sqlSelect = sqlSelect + " and M.IM_Cleared != 'T'"; }
                if ((ObjInvoiceFilter.TransportName != null) && (ObjInvoiceFilter.TransportName.ToString() != "")) { sqlSelect = sqlSelect + " and M.IM_Transport = @TransportName"; parameters.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString())); }
                // The Haste text filter matches IM_Remarks3, not the IM_HasteId column used by the
                // numeric filter above.
                if ((ObjInvoiceFilter.Haste != null) && (ObjInvoiceFilter.Haste.ToString() != "")) { sqlSelect = sqlSelect + " and M.IM_Remarks3 = @Haste"; parameters.Add(new MySqlParameter("@Haste", ObjInvoiceFilter.Haste.ToString())); }
                if (ObjInvoiceFilter.EditId > 0) { sqlSelect = sqlSelect + " and M.IM_Id = " + ObjInvoiceFilter.EditId; }
                else { if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)) { sqlSelect = sqlSelect + " And M.IM_Year = @Year "; parameters.Add(new MySqlParameter("@Year", objCmp.CurrentYear)); } sqlSelect = sqlSelect + "  and  date(M.IM_Date) BETWEEN  ('" + sDateFrom + "') and ('" + sDateTo + "')"; }

                sqlSelect += " ) A left join ";
                // Sums inward gross amount per referenced master; grouping by IM_RefId gives at
                // most one row per master, so the join does not duplicate rows.
                sqlSelect += " (select sum(IM_GrAmt) Inward, IM_RefId RefId from jobwork_master where IM_Prefix = 'JI-D' and IM_Suffix = 'P2' Group by IM_RefId ) B";
                sqlSelect += " on A.IM_Id = B.RefId ";
                // ctr counts every cleared jobwork_master row of any prefix that refers to this
                // master.
                sqlSelect += " left join (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  C on A.IM_Id = C.IM_RefId ";
                sqlSelect += " left join  (select sum(IT_FreeQty) DiffMtrs,  IT_Id from jobwork_transaction ";
                sqlSelect += " Group by IT_Id ) F on A.IM_Id = F.IT_Id ";
                // JobInPcs and Damage sum IT_StockQty and IT_DamagedPCS over the JI-D/P2
                // transactions that refer to this master.
                sqlSelect += " left join (select SUM(IT_StockQty) JobInPcs,SUM(IT_DamagedPCS)Damage,IM_RefId from jobwork_master,jobwork_transaction where IM_Id = IT_Id and IM_Prefix = 'JI-D'  ";
                sqlSelect += " and IM_Suffix = 'P2' Group by IM_RefId ) T ON A.IM_Id = T.IM_RefId ";
                // Three columns of stock_reference are summed as separate quantities: SR_Qty as
                // ReturnQty, SR_Mtrs as FaintQty and SR_Rate as Damage.
                sqlSelect += " left join (select SUM(SR_Qty) ReturnQty,SUM(SR_Mtrs) FaintQty,SUM(SR_Rate) Damage,SR_RefId from stock_reference where SR_Type = 'JI-D' ";
                sqlSelect += " Group By SR_RefId ";
                sqlSelect += " )SR ON A.IM_Id = SR.SR_RefId ";

                sqlSelect += " Order by A.IM_Date,A.IM_InvNo   ";

                // dt is not recreated here, so rows are added to the table the caller passes in,
                // which must not be null.
                MySqlDataAdapter a = new MySqlDataAdapter(sqlSelect, cn);
                a.SelectCommand.Parameters.AddRange(parameters.ToArray());
                a.Fill(dt);

                // Connection Close
                ((IDbConnection)cn).Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private static string BuildInListParameters(string values, string prefix, List<MySqlParameter> parameters)
        {
            List<string> names = new List<string>();
            foreach (string part in values.Split(','))
            {
                // Spaces and single quotes are stripped on both sides, so quoted and unquoted ids
                // give the same string value.
                string value = part.Trim().Trim('\'').Trim();
                if (value == "") { continue; }
                // Numbering follows the count of kept values, so skipped blanks leave no gaps and
                // names stay unique within one call.
                string name = "@" + prefix + names.Count;
                names.Add(name);
                parameters.Add(new MySqlParameter(name, value));
            }
            return names.Count > 0 ? string.Join(",", names) : "NULL";
        }

        /// <summary>
        /// Returns the trimmed operator when it is one of seven allowed comparison forms, e.g. "
        /// &gt;= " gives "&gt;=", and throws ArgumentException for anything else, so only these
        /// exact strings reach the SQL text.
        /// </summary>
        private static string ComparisonOperator(string op)
        {
            string value = op.Trim();
            switch (value)
            {
                case "=":
                case "<":
                case ">":
                case "<=":
                case ">=":
                case "<>":
                case "!=":
                    return value;
                default:
                    throw new ArgumentException("Invalid comparison operator: " + op);
            }
        }
    }
}
