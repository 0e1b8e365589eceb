/*
 * Deletes, clears and lists jobwork records held in the MySQL tables jobwork_master,
 * jobwork_transaction, stock_master and stock_reference. DeleteJobIn, DeleteJobInP2 and
 * DeleteJobInP3 share one sequence: delete the master and transaction rows for the id, read the
 * distinct item ids of the matching stock_master rows, delete those stock rows, then pass each
 * item id to UpdateOPStock.UpdateopeningClosing_Stock. Every method uses the class field cn,
 * reassigned from objCmp.ConnectForReader before each command. Every method catches any exception,
 * shows it in a message box and writes it to the exception log. The Int32 methods then return 0,
 * and return 1 otherwise.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Voucher;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        //~Methods 
        public Int32 DeleteJobIn(long Id)
        {
            // Returns 1 only when every statement and every per-item call completed. On an
            // exception it returns 0, and the statements that already ran stay applied.
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Both deletes run as one batch on a single command. The id is matched against
                // IM_Id in the master table and IT_Id in the transaction table.
                string strSql = "   delete from jobwork_master where IM_Id = " + Id + "  ; " + Environment.NewLine +
                                "  delete from jobwork_transaction  where IT_Id = " + Id + " ; ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);

                // The item ids must be read before the stock rows are deleted, because afterwards
                // nothing is left to find them by. Grouping by S_ItemId yields one row per item,
                // so an item on several stock lines is passed on only once.
                strSql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'P1'  group by S_ItemId  ";
                MySqlDataAdapter daitem = new MySqlDataAdapter(strSql, cn);
                DataTable dtitem = new DataTable();
                daitem.Fill(dtitem);


                cn = objCmp.ConnectForReader(0);
                cmd = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='P1'", cn);
                cmd.ExecuteNonQuery();
                // Runs after the stock delete, so each call sees stock_master without the removed
                // P1 rows. If no stock rows matched, the loop does nothing and the method still
                // returns 1.
                for (int i = 0; i < dtitem.Rows.Count; i++)
                {
                    // S_ItemId is parsed from its string form. A null or non-numeric value throws
                    // here and the method returns 0 after the deletes have already run.
                    long ItemId = long.Parse(dtitem.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
                return 1;
            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ class ~ method() : message Source : source".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                 oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Removes the outgoing stock lines of one P1 record for one GPNo value, recomputes the
        /// record's free quantity and PTR from the lines still left, and marks the record
        /// uncleared. The jobwork rows themselves are kept.
        /// </summary>
        public Int32 Delete_JobOut_ReturnList_RTT_P1(long Id, string GPNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Matching lines must have S_Extra1 equal to GPNo, a '-' quantity sign and
                // S_Extra3 'P1-R'. GPNo is bound as a parameter, and prefixing "" turns a null
                // GPNo into an empty string.
                string strSql = " select * from stock_master where S_Id=" + Id +
                                " AND S_Extra1 = @GPNo" +
                                @" AND S_VoucherType ='P1' AND S_QtySign = '-' and S_Extra3 = 'P1-R'  group by S_ItemId  ";

                MySqlDataAdapter daitem = new MySqlDataAdapter(strSql, cn);
                daitem.SelectCommand.Parameters.AddWithValue("@GPNo", "" + GPNo);
                DataTable dtitem = new DataTable();
                daitem.Fill(dtitem);

                // Uses the same four conditions as the select above, so exactly the lines whose
                // items were captured are removed.
                cn = objCmp.ConnectForReader(0);
                strSql = "   delete from stock_master where S_Id = " + Id +
                         " AND S_Extra1 = @GPNo" +
                        @" AND S_VoucherType ='P1' AND S_QtySign = '-' and S_Extra3 = 'P1-R' ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@GPNo", "" + GPNo);
                cmd.ExecuteNonQuery();

                DataTable dt = new DataTable();
                cn = objCmp.ConnectForReader(1);
                // Totals are taken after the delete and without the GPNo condition, so they cover
                // the '-' 'P1-R' lines of every other GPNo still on this id. IFNULL turns an empty
                // set into 0. Example: lines of 40 and 25 metres under two GPNo values; deleting
                // the 40 leaves Mtrs = 25.
                strSql = @" select IFNULL(sum(S_Qty),0) Mtrs ,IFNULL(sum(S_RollNo),0) Pcs   from stock_master where S_Vouchertype = 'P1' " +
                        @"  and S_QtySign = '-' AND S_Id = " + Id + @" and S_Extra3 = 'P1-R' ";

                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.Fill(dt);
                cn = objCmp.ConnectForReader(2);

                // An aggregate without GROUP BY always returns one row, so Rows[0] exists.
                // InvariantCulture keeps a dot as the decimal separator in the SQL text. Mtrs goes
                // into IT_FreeQty, and Pcs (the S_RollNo sum) into IT_PTR, on every transaction
                // row of the id.
                strSql = " update jobwork_transaction set IT_Cleared = 'F' ,IT_FreeQty = " + Convert.ToString(dt.Rows[0]["Mtrs"], System.Globalization.CultureInfo.InvariantCulture) +
                         @",IT_PTR =" + Convert.ToString(dt.Rows[0]["Pcs"], System.Globalization.CultureInfo.InvariantCulture) + "  where IT_Id = " + Id + " ;";
                // The master row's cleared flag is reset only if its prefix is P1.
                strSql += " update jobwork_master set IM_Cleared  = 'F'   where IM_Prefix ='P1' AND IM_Id = " + Id + " ;";
                cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();

                // Passes each removed line's item on once, after the stock and jobwork updates are
                // done.
                for (int i = 0; i < dtitem.Rows.Count; i++)
                {
                    long ItemId = long.Parse(dtitem.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        public Int32 DeleteJobInP2(long Id)
        {
            try
            {

                // Follows the same sequence as DeleteJobIn, but for P2 stock rows. Before any row
                // is deleted, it calls Clear_Process1 with the id and "Delete".
                cn = objCmp.ConnectForReader(0);
                //hard code for clear process
                Clear_Process1(Id, "Delete");
                string strSql = "   delete from jobwork_master where IM_Id = " + Id + "  ; " + Environment.NewLine +
                                "  delete from jobwork_transaction  where IT_Id = " + Id + " ; ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);

                // Only P2 stock rows are collected and deleted, so stock rows of other voucher
                // types under the same S_Id are left untouched.
                strSql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'P2'  group by S_ItemId  ";
                MySqlDataAdapter daitem = new MySqlDataAdapter(strSql, cn);
                DataTable dtitem = new DataTable();
                daitem.Fill(dtitem);


                cn = objCmp.ConnectForReader(0);
                cmd = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='P2'", cn);
                cmd.ExecuteNonQuery();
                for (int i = 0; i < dtitem.Rows.Count; i++)
                {
                    long ItemId = long.Parse(dtitem.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Follows the same sequence as DeleteJobInP2, but for P3 stock rows. RefId is used only in
        /// the Clear_Process2 call, together with "F" and the id, made before the deletes.
        /// </summary>
        public Int32 DeleteJobInP3(long Id,long RefId)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                //hard code for clear process
                Clear_Process2(RefId, "F", Id);
                string strSql = "   delete from jobwork_master where IM_Id = " + Id + "  ; " + Environment.NewLine +
                                "  delete from jobwork_transaction  where IT_Id = " + Id + " ; ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);

                // Each P3 item is captured once by the grouping, ahead of the delete below.
                strSql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'P3'  group by S_ItemId  ";
                MySqlDataAdapter daitem = new MySqlDataAdapter(strSql, cn);
                DataTable dtitem = new DataTable();
                daitem.Fill(dtitem);


                cn = objCmp.ConnectForReader(0);
                cmd = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='P3'", cn);
                cmd.ExecuteNonQuery();
                for (int i = 0; i < dtitem.Rows.Count; i++)
                {
                    long ItemId = long.Parse(dtitem.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Sets IM_Cleared to 'T' only when the id belongs to a P2 record. Any other id updates no
        /// rows and still returns 1.
        /// </summary>
        public Int32 Clear_Job(long Id)
        {
            string strSql;

            try
            {
                cn = objCmp.ConnectForReader(0);
                strSql = "update jobwork_master set IM_Cleared  = 'T'  where IM_Id = " + Id + " and IM_Prefix = 'P2'";
                // The connection is fetched twice. The command uses the second one.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Mirror of Clear_Job that sets IM_Cleared back to 'F', again only for a P2 record. It
        /// returns 1 even when no row matched.
        /// </summary>
        public  Int32 UnClear_Job(long Id)
        {
            string strSql;

            try
            {
                cn = objCmp.ConnectForReader(0);
                strSql = "update jobwork_master set IM_Cleared  = 'F'  where IM_Id = " + Id + " and IM_Prefix = 'P2'";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Fills dt with one customer's P1 lots, optionally narrowed to one item. Each lot comes
        /// with its net metres and pieces, the metres already issued to it by P2 records, and the
        /// pending balance. The result is sorted by item, invoice number and date.
        /// </summary>
        public void ReadAll_PendingLot(ref DataTable dt, long CustId, long ItemId, long EditId)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                string strsql  = "";

                // The net IT_Mtrs and IT_Pcs columns come before A.* in the select list, so they
                // take the plain column names. Pending subtracts both the free quantity and the P2
                // issues. Example: 100 metres with 10 free and 30 issued gives IT_Mtrs 90, Issued
                // 30 and Pending 60.
                strsql  = " select (A.IT_Mtrs - A.IT_FreeQty)IT_Mtrs,(A.IT_Pcs - A.IT_PTR) IT_Pcs,A.* ,ifnull(B.Issued1,0) Issued,(A.IT_Mtrs - (A.IT_FreeQty +ifnull(B.Issued1,0)) ) Pending,C.Current from (";
                strsql += " select M.*,IT.*, A.Am_AccName CustName ,B.AM_AccName SuppName,I.IM_ItemName ItemName";
                strsql += "  from jobwork_master M, account_master A, account_master B,Items I,jobwork_transaction IT";
                strsql += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId    and M.IM_Id = IT.It_Id   and IT.IT_ItemId = I.IM_ItemId ";
                strsql += " and M.IM_Prefix   in ('P1')";
                strsql += " and M.IM_CustId=" + CustId + "";
                // ItemId 0 or below lists every item of the customer.
                if (ItemId > 0)
                    strsql += " and I.IM_ItemId=" + ItemId + "";
                // Only uncleared lots are listed. When EditId is set, lots referenced by that
                // record's transactions are kept even if cleared, so lots it already uses stay
                // selectable.
                strsql += "  and ( M.IM_Cleared != 'T' ";
                if (EditId > 0)
                    strsql += " or IM_Id in (select IT_refId from jobwork_transaction where IT_Id = " + EditId + ")  ";
                strsql += " )";
                strsql += " Order by M.IM_Date,M.IM_InvNo ";
                strsql += "  ) A left join ";
                // Subquery B sums P2 metres per referenced lot for this customer. It leaves out
                // the record being edited, so that record's own quantity is not counted as already
                // issued.
                strsql += " (select IT_RefId RefId ,sum(IT_Mtrs) Issued1   from jobwork_master M,jobwork_transaction IT ";
                strsql += "where  M.IM_Id = IT.It_Id    and M.IM_Prefix   in ('P2') and M.IM_CustId=" + CustId + " ";
                if(EditId > 0)
                    strsql += " and M.IM_Id != "+ EditId +" ";
                strsql += "  group by IT_RefId  ) B";
                strsql += " on A.IM_Id = B.RefId ";

                // Subquery C reports only the edited record's metres per lot, as Current. EditId
                // is always appended here, and lots with no match get a null Current.
                strsql += " left join (select IT_RefId RefIdC ,sum(IT_Mtrs) Current   from jobwork_master M,jobwork_transaction IT ";
                strsql += "where  M.IM_Id = IT.It_Id    and M.IM_Prefix   in ('P2') and M.IM_CustId=" + CustId + " and M.IM_Id =" + EditId + "  group by IT_RefId  ) C";
                strsql += " on A.IM_Id = C.RefIdC ";

                // This outer ordering sets the final row order. The inner Order by does not.
                strsql += " order by  A.IT_ItemId,A.IM_InvNo,A.IM_Date ";

                MySqlDataAdapter da = new MySqlDataAdapter(strsql, cn);
                da.Fill(dt);
                cn.Close();
             }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the P2 record JobId with its customer name and the item linked through IM_HasteId.
        /// It adds PrintMtrs, the sum of IM_PackingCharges over the P3 records whose IM_RefId
        /// points at it.
        /// </summary>
        public void ReadAll_PendingLotProcess3(ref DataTable dt, long CustId, long EditId, long JobId)
        {
          
            try
            {

                cn = objCmp.ConnectForReader(0);

                string strsql = "";
                strsql = " select * from ( ";
                strsql += " select IM_PackingCharges,IM_Id,IM_ChallanNo,IM_InvoiceNo,IM_Suffix,IM_CustId,AM_AccName CustName,I.IM_ItemName Itemname,I.IM_ItemId from jobwork_master IM, account_master AM,items I ";
                strsql += "  where IM.IM_CustId = AM.AM_AccId and I.IM_ItemId = IM.IM_HasteId and  IM.IM_Prefix  = 'P2' ";
                strsql += " and  IM_Id = " + JobId + "";
                strsql += " ) A left join ";
                // When EditId is set, that P3 record is left out of the sum. The left join keeps
                // the P2 row with a null PrintMtrs when no P3 record refers to it.
                strsql += " (select sum(IM_PackingCharges) PrintMtrs,IM_RefId RefId from jobwork_master where IM_Prefix  = 'P3' ";
                if (EditId > 0)
                    strsql += " and IM_Id != " + EditId + "";
                strsql += "  group by IM_RefId) B ";
                strsql += " on A.IM_Id = B.RefId ";
                MySqlDataAdapter da = new MySqlDataAdapter(strsql, cn);
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the transaction lines of P3 record Id in serial-number order. Each line carries
        /// its item name, and its group name from a second Items join on IM_GrpNo.
        /// </summary>
        public void Read_Trnsaction_Process3(long Id, ref DataTable dt)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                string strsql = "";
                strsql = " select IT.*,I.IM_ItemName ItemName ,I.IM_GrpNo GrpNo,G.IM_ItemName GrpName from  ";
                strsql += " jobwork_transaction IT ,jobwork_master IM ,Items I,Items G  ";
                // These are inner joins, so a line whose item or group row is not found in Items
                // is left out.
                strsql += "where IT.IT_Id = IM.IM_Id and IT.IT_ItemId = I.IM_ItemId and I.IM_GrpNo = G.IM_ItemId ";
                strsql += " and IM.IM_Prefix = 'P3' and IT.IT_Id = " + Id + " ";
                strsql += " order by IT.IT_SrNo";



                MySqlDataAdapter da = new MySqlDataAdapter(strsql, cn);
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a filtered list of jobwork records from InvoiceFilter. It adds per-record totals
        /// from jobwork_transaction and return, faint and damage sums from stock_reference.
        /// </summary>
        public void ReadAll_JobworkInProcess1(Weldano.InvoiceFilter ObjInvoiceFilter, ref DataTable dt)
        {
            string strSql;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                MySqlCommand cmd = new MySqlCommand();

                strSql  = "";

                strSql = " select A.*,TB.*,ifnull(SR.ReturnQty,0) ReturnQty,ifnull(SR.TotalFaint,0) TotalFaint,ifnull(SR.DiffDamage,0) DiffDamage ,ifnull(B.RcvdPcsPacking,0) RcvdPcsPacking  , ";
                strSql += " (ifnull(SR.ReturnQty,0) +ifnull(SR.TotalFaint,0) +ifnull(SR.DiffDamage,0) ) TotalDiffQty ";
                strSql += "  from ( select M.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                strSql += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D  ";
                strSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId     ";

                strSql += "  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

                // "Worker" filters CustId on the customer column and "Supplier" on the supplier
                // column. Any other type, or a CustId of 0, adds no account condition.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql +=  " and M.IM_CustId=" + ObjInvoiceFilter.CustId ;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql +=  " and M.IM_SuppId=" + ObjInvoiceFilter.CustId ;
                        }
                    }
                }
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // The range bounds come from strStartNum and strEndNum, not from InvoiceNo,
                    // which only decides whether a range applies.
                    strSql += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmd.Parameters.AddWithValue("@StartNum", "" + ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", "" + ObjInvoiceFilter.strEndNum);
                }

                if (ObjInvoiceFilter.ChallanNo.ToString() != "")
                {
                    strSql +=  " and M.IM_ChallanNo = @ChallanNo";
                    cmd.Parameters.AddWithValue("@ChallanNo", ObjInvoiceFilter.ChallanNo.ToString());
                }

                // Only the placeholder is added here. Its value is bound later for every call,
                // because the stock_reference join also uses @InvType.
                if ((ObjInvoiceFilter.InvType != null) && (ObjInvoiceFilter.InvType.ToString() != ""))
                {
                    strSql +=  " and M.IM_Prefix = @InvType";
                }

                if ((ObjInvoiceFilter.Suffix != null) && (ObjInvoiceFilter.Suffix.ToString() != ""))
                {
                    strSql += " and M.IM_Suffix = @Suffix";
                    cmd.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix.ToString());
                }

                // A value of -1 means that side of the amount range is open.
                if (ObjInvoiceFilter.AmountFrom != -1)
                    strSql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                if (ObjInvoiceFilter.AmountTo != -1)
                    strSql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                if (ObjInvoiceFilter.SalesAccIds != null)
                {
                    if (ObjInvoiceFilter.SalesAccIds.Length > 0)
                    {
                        // The comma list is split with empty entries dropped, and each id becomes
                        // its own parameter. Example: "4,,7" gives @SalesAccId0 = "4" and
                        // @SalesAccId1 = "7", i.e. "in (@SalesAccId0,@SalesAccId1)".
                        string[] salesAccIds = ObjInvoiceFilter.SalesAccIds.ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        string salesAccParams = "";
                        for (int i = 0; i < salesAccIds.Length; i++)
                        {
                            string paramName = "@SalesAccId" + i;
                            salesAccParams += (salesAccParams == "" ? "" : ",") + paramName;
                            cmd.Parameters.AddWithValue(paramName, salesAccIds[i].Trim());
                        }
                        // If the list held only commas, no parameters were made and no
                        // sales-account condition is added.
                        if (salesAccParams != "")
                            strSql += " and M.IM_SalesAccId in (" + salesAccParams + ")";
                    }
                }
                if (ObjInvoiceFilter.UserId > 0)
                    strSql += " and M.IM_UserId =" + ObjInvoiceFilter.UserId + "";

                // The current-year condition applies only when the whole filter range lies inside
                // the company's date range. Otherwise records of any year within the dates are
                // returned.
                if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                {
                    strSql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                // Dates are compared on date(IM_Date), so records at any time on ToDate are
                // included.
                strSql += "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')  ";
                // B sums the pieces of transactions whose IT_ChallanId points at the record. TB
                // totals the record's own transaction lines.
                strSql += " ) A Left join (select Sum(IT_Pcs) RcvdPcsPacking,IT_ChallanId from jobwork_transaction group by IT_ChallanId)   B on B.IT_ChallanId = A.IM_Id ";
                strSql += "  Left join (select sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs, Sum(IT_InvQty) InvQty, IT_Id  from jobwork_transaction group by IT_ID) TB ";
                strSql += " ON TB.IT_Id = A.IM_Id     ";

                strSql += " left join ";
                // The three sums treat null as 0 and feed TotalDiffQty. Example: 2 returned, 1
                // faint and 3 damage give TotalDiffQty 6.
                strSql += " (select SUM(SR_Qty) ReturnQty ,sum(SR_Mtrs) TotalFaint,sum(SR_Rate) DiffDamage,SR_Id from stock_reference where SR_Type = @InvType GROUP BY SR_Id) SR ON A.IM_ID = SR.SR_Id ";
                // A null InvType becomes an empty string here, so SR then matches only rows whose
                // SR_Type is empty.
                cmd.Parameters.AddWithValue("@InvType", "" + ObjInvoiceFilter.InvType);

                strSql += "  Order By A.IM_Date, A.IM_InvNo,A.IM_InvoiceNo";

                // The caller's table is replaced by a new one, so the rows reach the caller
                // through the ref argument, not through the table originally passed in.
                dt = new DataTable();
                cmd.CommandText = strSql;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        
    }
}
