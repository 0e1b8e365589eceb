/*
 * Reads job-work quantities, rates and pending balances from the jobwork_master and
 * jobwork_transaction tables, joined to account_master and items for account and item names. Each
 * method puts a reader connection from objCmp into the shared field cn, builds its SQL text and
 * returns either a number or a DataTable, some of them through a ref DataTable argument.
 * Comma-separated id lists go through AddInParameters, which turns each id into its own command
 * parameter. On any exception a method shows the message in a MessageBox, writes it to
 * oGlobal.objLog and returns 0 or null, or returns nothing for the void method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using System.Data;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Runs two aggregate queries. The first puts the received totals for this worker and item
        /// into RcvdQty and RcvdFaint. The second puts the issued piece total into the return value
        /// and its IT_MRP total into TotalFaint.
        /// </summary>
        public double Read_RcvdQty_Quavalia(ref double RcvdQty,ref double TotalFaint,ref double RcvdFaint, long WorkerId, long EditId, long DupttaId)
        {
            try
            {
                // cn is a shared field, so every method in the class replaces it with a fresh
                // connection before it runs its query.
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                double dblQty = 0;
                //--Received  
                strSql = " select Sum(IT_Pcs) Rcvd," +
                    "Sum(IT_MRP) RcvdFaint from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_Suffix = 'P2' and IM_Prefix  = 'JIO-D' ";
                // This query always filters IM_HasteId, even when DupttaId is 0. The issued-total
                // query below filters the item only when DupttaId is above 0.
                strSql = strSql + "  and IM_CustId = " + WorkerId + " and IM_HasteId = " + DupttaId + ") ";
                // IT_Id holds the master id of a transaction line. Leaving out EditId drops every
                // line of the document being edited, so its old quantities are not counted against
                // itself.
                if (EditId > 0)
                {
                    strSql = strSql + "  and IT_Id != " + EditId + " ";
                }
                MySqlCommand _cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = _cmd.ExecuteReader();
                while (dr.Read())
                {
                    // SUM over no rows still returns one row, but its value is DBNull and
                    // ToString() gives "". The ref argument then keeps the value the caller passed
                    // in.
                    if (dr["Rcvd"] != null && dr["Rcvd"].ToString() != "")
                    {
                        RcvdQty = Convert.ToDouble(dr["Rcvd"].ToString());
                    }
                    if (dr["RcvdFaint"] != null && dr["RcvdFaint"].ToString() != "")
                    {
                        RcvdFaint = Convert.ToDouble(dr["RcvdFaint"].ToString());
                    }
                }

                //-- Total QTY
                cn = objCmp.ConnectForReader(1);
                // The received query matched the 'JIO-D' prefix, while this one matches 'JO-D'.
                // Both use suffix 'P2'.
                strSql = " select Sum(IT_Pcs) Total ,Sum(IT_MRP) TotalFaint from jobwork_transaction where IT_Id in (select IM_Id from jobwork_master where IM_Suffix = 'P2' and IM_Prefix  = 'JO-D'";
                strSql = strSql + "  and IM_CustId = " + WorkerId + " )  ";
                if (DupttaId > 0)
                {
                    strSql = strSql + "  and IT_ItemId = " + DupttaId + " ";
                }
                if (EditId > 0)
                {
                    strSql = strSql + "  and IT_Id != " + EditId + " ";
                }
                // This command uses the connection from ConnectForReader(1), and the reader dr
                // from the first query is still open.
                MySqlCommand _cmd1 = new MySqlCommand(strSql, cn);
                MySqlDataReader dr1 = _cmd1.ExecuteReader();
                while (dr1.Read())
                {
                    if (dr1["Total"] != null && dr1["Total"].ToString() != "")
                    {
                        dblQty = Convert.ToDouble(dr1["Total"].ToString());
                    }
                    if (dr1["TotalFaint"] != null && dr1["TotalFaint"].ToString() != "")
                    {
                        TotalFaint = Convert.ToDouble(dr1["TotalFaint"].ToString());
                    }
                }
                // Example: issued lines of 30 and 20 pieces return 50. If received lines total 15,
                // RcvdQty becomes 15, and the caller can take 50 minus 15 as still pending.
                return dblQty;

            }

            catch (Exception err)
            {
                // An exception thrown after the first query has run can leave RcvdQty and
                // RcvdFaint already set, even though the method returns 0.
                LogMessage = "Err ~ " + GetType().Name + " ~  " +  System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "+err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Returns one row for each 'JO' master in strIds. The row holds the issued count
        /// (IM_CommAmt), the count already received (IM_SComm), Pending as their difference, the
        /// supplier from IM_SuppId, the item from IM_SPartyId as Duptta, and the item from
        /// IM_HasteId.
        /// </summary>
        public DataTable Read_JobworkOut_ForDupttaOrder(string strIds, long EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand _cmd = new MySqlCommand("", cn);
                string strsql = "";
                DataTable dt = new DataTable();
                // The rows are grouped by IM_Id, and each id is a single master row, so each sum
                // equals that row's own value.
                strsql = strsql + "  select IM.IM_Id,sum(IM_CommAmt) Pcs,sum(IM_SComm) RcvdPcs ,(sum(IM_CommAmt)-sum(IM_SComm)) Pending,IM_SuppId,IM_SPartyId,I.IM_ItemName Duptta,IM_InvoiceNo ,AM.AM_AccName SuppName,H.IM_ItemName ItemName,IM_hasteId ";
                strsql = strsql + "  from jobwork_master  IM ,items I,account_master AM ,items H";
                strsql = strsql + " where   IM.IM_SuppId = AM.AM_AccId and IM.IM_HasteId = H.IM_ItemId";
                // These are inner joins. A master drops out of the result when its supplier
                // account or either of its item ids has no matching row.
                strsql = strsql + "  and IM.IM_SPartyId = I.IM_ItemId and IM.IM_Prefix  = 'JO'  ";
                strsql = strsql + " and IM.IM_Id in (" + AddInParameters(_cmd, "Id", strIds) + ") group by IM.IM_Id ";
                _cmd.CommandText = strsql;
                MySqlDataAdapter _da = new MySqlDataAdapter(_cmd);
                _da.Fill(dt);
                return dt;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Same shape as Read_JobworkOut_ForDupttaOrder, but it uses the second supplier
        /// (IM_Supp2Id) and the IM_SSComm received count, and it does not join the IM_SPartyId
        /// item.
        /// </summary>
        public DataTable Read_JobworkOut_ForPaking(string strIds, long EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand _cmd = new MySqlCommand("", cn);
                string strsql = "";
                DataTable dt = new DataTable();
                // Example: IM_CommAmt 100 and IM_SSComm 60 give Pcs 100, RcvdPcs 60 and Pending
                // 40.
                strsql = strsql + "  select IM.IM_Id,sum(IM_CommAmt) Pcs,sum(IM_SSComm) RcvdPcs ,(sum(IM_CommAmt)-sum(IM_SSComm)) Pending,IM_Supp2Id,IM_SPartyId ,IM_InvoiceNo ,AM.AM_AccName SuppName,H.IM_ItemName ItemName,IM_hasteId ";
                strsql = strsql + "  from jobwork_master  IM ,account_master AM ,items H";
                strsql = strsql + " where   IM.IM_Supp2Id = AM.AM_AccId and IM.IM_HasteId = H.IM_ItemId";
                strsql = strsql + "   and IM.IM_Prefix  = 'JO'  ";
                strsql = strsql + " and IM.IM_Id in (" + AddInParameters(_cmd, "Id", strIds) + ") group by IM.IM_Id ";
                _cmd.CommandText = strsql;
                MySqlDataAdapter _da = new MySqlDataAdapter(_cmd);
                _da.Fill(dt);
                return dt;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns every column of each listed 'JO' master, with the IM_HasteId item name and four
        /// account names. Received pieces are counted from transactions whose master prefix equals
        /// strType, grouped by the IT_OrderId that each transaction points back to.
        /// </summary>
        public DataTable Read_JobworkOut_ForPaking_Multi(string strIds, long EditId, string strType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand _cmd = new MySqlCommand("", cn);
                string strSql = "";

                DataTable Dt = new DataTable();
                strSql = strSql + " select A.*,A.IM_CommAmt Pcs,ifnull(B.RcvdPcs,0) RcvdPcs,(IM_CommAmt - ifnull(B.RcvdPcs,0)) Pending from  ( " + Environment.NewLine;
                strSql = strSql + "   select IM.*,H.IM_ItemName ItemName, " + Environment.NewLine;
                strSql = strSql + "   AM.AM_AccName ProcessName3,AM1.AM_AccName ProcessName4,AM2.AM_AccName ProcessName5,AM3.AM_AccName ProcessName6   " + Environment.NewLine;
                strSql = strSql + "   from jobwork_master  IM,items H , " + Environment.NewLine;
                strSql = strSql + "   account_master AM ,account_master AM1 ,account_master AM2 ,account_master AM3 " + Environment.NewLine;
                // IM_Supp2Id, IM_SubAgentId, IM_SalesManId and IM_SubSalesManId are all
                // inner-joined to account_master. A master appears only when all four resolve to
                // accounts.
                strSql = strSql + "   where IM.IM_HasteId = H.IM_ItemId      and IM.IM_Supp2Id = AM.AM_AccId     and IM.IM_SubAgentId = AM1.AM_AccId  " + Environment.NewLine;
                strSql = strSql + "     and IM.IM_SalesManId = AM2.AM_AccId     and IM.IM_SubSalesManId = AM3.AM_AccId  " + Environment.NewLine;
                strSql = strSql + "   and IM.IM_Prefix  = 'JO'   and IM.IM_Id in (" + AddInParameters(_cmd, "Id", strIds) + ")   " + Environment.NewLine;
                // The left join keeps masters that have no receipts yet. ifnull then turns their
                // missing RcvdPcs into 0.
                strSql = strSql + " ) A left join " + Environment.NewLine;
                strSql = strSql + " (select sum(IT_Pcs) RcvdPcs, IT_OrderId  " + Environment.NewLine;
                strSql = strSql +" from jobwork_transaction IT,jobwork_master IM where IM.IM_Id = IT.IT_Id  and IM.IM_Prefix = @Type " + Environment.NewLine;
                // Example: IM_CommAmt 100 with received lines of 40 and 25 pointing at it gives
                // RcvdPcs 65 and Pending 35.
                strSql = strSql + " group by IT_OrderId) B on A.IM_Id =B.IT_OrderId " + Environment.NewLine;
              
                _cmd.CommandText = strSql;
                // A null strType becomes "", so only receipts under masters with an empty prefix
                // are counted.
                _cmd.Parameters.AddWithValue("@Type", strType ?? "");
                MySqlDataAdapter _da = new MySqlDataAdapter(_cmd);
                _da.Fill(Dt);
                return Dt;

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the most recent positive rate this worker was given for the item under the
        /// strProcessNumber prefix. It returns 0 when no such rate exists.
        /// </summary>
        public double Read_Rate_ForProcess(long WorkerId,long ItemId,string strProcessNumber)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strsql = "";
                double dblRate = 0;
                strsql = strsql + " select IT_Rate from jobwork_transaction IT,jobwork_master IM where IM.IM_Id = IT.IT_Id ";
                // The rows are sorted by date and then invoice number. The loop below overwrites
                // dblRate on every row, so the last one, the latest by date and invoice, is the
                // one returned.
                strsql = strsql + "  and IM.IM_Prefix = @ProcessNumber  and IM_CustId =" + WorkerId + " and IT_ItemId = " + ItemId + "  and IT_Rate > 0 order by IM_Date,IM_InvNo";
                MySqlCommand _cmd = new MySqlCommand(strsql, cn);
                _cmd.Parameters.AddWithValue("@ProcessNumber", strProcessNumber ?? "");
                MySqlDataReader dr = _cmd.ExecuteReader();
                while (dr.Read())
                {
                    // IT_Rate > 0 in the WHERE clause rules out NULL rates, so this conversion
                    // only ever sees a number.
                    dblRate = Convert.ToDouble(dr["IT_Rate"].ToString());
                }
                return dblRate;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Lists the second-supplier (IM_Supp2Id) worker of each 'JO' master whose IM_HasteId
        /// equals ItemId, giving one row per master.
        /// </summary>
        public DataTable Read_PakingWorker_FromProcess1(long ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strstrsql = "";
                DataTable dt = new DataTable();
                strstrsql = strstrsql + "  select IM_Supp2Id,IM_InvoiceNo ,AM.AM_AccName SuppName,H.IM_ItemName ItemName,IM_hasteId ";
                strstrsql = strstrsql + "  from jobwork_master  IM ,account_master AM ,items H";
                strstrsql = strstrsql + " where   IM.IM_Supp2Id = AM.AM_AccId and IM.IM_HasteId = H.IM_ItemId";
                // IM_Supp2Id > 0 leaves out masters that have no second supplier before the join
                // to account_master.
                strstrsql = strstrsql + "   and IM.IM_Prefix  = 'JO' and IM_Supp2Id > 0 ";
                strstrsql = strstrsql + " and IM.IM_HasteId in (" + ItemId + ") group by IM.IM_Id ";
                MySqlDataAdapter _da = new MySqlDataAdapter(strstrsql, cn);
                _da.Fill(dt);
                return dt;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
         //ForDuptta Order
        public DataTable Read_DupttaWorker_FromProcess1(long ItemId)
        {
            // Same as Read_PakingWorker_FromProcess1, but it lists the first supplier (IM_SuppId)
            // and names the IM_SPartyId item as Duptta. Masters whose IM_SPartyId matches no item
            // drop out.
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strstrsql = "";
                DataTable dt = new DataTable();
                strstrsql = strstrsql + "  select IM.IM_Id,IM_SuppId,IM_SPartyId,I.IM_ItemName Duptta,IM_InvoiceNo ,AM.AM_AccName SuppName,H.IM_ItemName ItemName,IM_hasteId ";
                strstrsql = strstrsql + "  from jobwork_master  IM ,items I,account_master AM ,items H";
                strstrsql = strstrsql + " where   IM.IM_SuppId = AM.AM_AccId and IM.IM_HasteId = H.IM_ItemId";
                strstrsql = strstrsql + "  and IM.IM_SPartyId = I.IM_ItemId and IM.IM_Prefix  = 'JO' and IM_SuppId > 0   ";
                strstrsql = strstrsql + " and IM.IM_HasteId in (" + ItemId + ") group by IM.IM_Id ";
                MySqlDataAdapter _da = new MySqlDataAdapter(strstrsql, cn);
                _da.Fill(dt);
                return dt;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// The real result is the rows filled into dt. The returned list is never populated, so
        /// success gives an empty list and failure gives null.
        /// </summary>
        public List<Jobwork> Read_JobworkNew_ForQuavalia_P1_GST(string Id, string JID, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand _cmd = new MySqlCommand("", cn);
                List<Jobwork> oLst = new List<Jobwork>();
                string strSql = "";
                // Each listed 'JO'/'P1' master comes out as one row. It carries the totals of all
                // transaction lines that refer back to it through IT_RefId.
                strSql = strSql + " select A.*, ifnull(B.NetRCVD,0)  NetRCVD, ifnull(B.RcvdPcs,0)  RcvdPcs, ifnull(B.DamagePcs,0)  DamagePcs ,  " + Environment.NewLine;
                // Pending compares the issued IM_CommAmt with NetRCVD, which is built from
                // IT_TotalPcs. It does not use RcvdPcs, so damaged pieces counted in the total
                // reduce Pending too.
                strSql = strSql + "  (A.IM_CommAmt - ifnull(B.NetRCVD,0) ) Pending  " + Environment.NewLine;
                strSql = strSql + "  from (  " + Environment.NewLine;
                strSql = strSql + "  select IM.*,AM.AM_AccName CustName,I.IM_Itemname ItemName " + Environment.NewLine;
                strSql = strSql + "  from  jobwork_master IM ,account_master AM,items I " + Environment.NewLine;
                strSql = strSql + "  where IM.IM_CustId = AM.AM_AccId  and IM.IM_HasteId = I.IM_ItemId  " + Environment.NewLine;
                strSql = strSql + "  and  IM.IM_Prefix    in ('JO') and IM.IM_Suffix = 'P1'    " + Environment.NewLine;
                strSql = strSql + "  and  IM.IM_Id in (" + AddInParameters(_cmd, "Id", Id) + ")  " + Environment.NewLine;
                strSql = strSql + "  ) A " + Environment.NewLine;
                strSql = strSql + "  left join  (select IT_RefId,sum(IT_TotalPcs) NetRCVD,sum(IT_Pcs) RcvdPcs ,sum(IT_DamagedPcs) DamagePcs  " + Environment.NewLine;
                // In SQL, a line whose IT_RefType is NULL fails != 'P' as well, so such lines are
                // left out of the totals along with the 'P' lines.
                strSql = strSql + "  from jobwork_transaction where IT_RefType != 'P' " + Environment.NewLine;
                strSql = strSql + "  Group by IT_RefId ) B  " + Environment.NewLine;
                strSql = strSql + "  on A.IM_Id = B.IT_RefId   " + Environment.NewLine;
                strSql = strSql + "   " + Environment.NewLine;
                strSql = strSql + "  Order by A.IM_Date,A.IM_InvNo    " + Environment.NewLine;
                _cmd.CommandText = strSql;
                MySqlDataAdapter _da = new MySqlDataAdapter(_cmd);
                // Fill appends to whatever rows dt already holds, so dt must not be null and
                // should be empty if only this result is wanted.
                _da.Fill(dt);
                return oLst;
            }

            catch (Exception err)

            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        /// <summary>
        /// Returns one row per transaction line of each listed master, with the customer and the
        /// line's item name. There is no prefix or suffix filter. Results arrive through dt, and
        /// the returned list stays empty.
        /// </summary>
        public List<Jobwork> Read_JobworkNew_ForQuavalia_P2_GST(string Id, string JID, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand _cmd = new MySqlCommand("", cn);
                List<Jobwork> oLst = new List<Jobwork>();
                string strSql = "";
                strSql = strSql + " select IM.*,IT.*,AM.AM_AccName CustName,I.IM_Itemname ItemName  " + Environment.NewLine;
                strSql = strSql + "  From jobwork_master IM,jobwork_transaction IT,account_master AM,items I  " + Environment.NewLine;
                strSql = strSql + "  where IM.IM_Id = IT.IT_Id and IM.IM_CustId = AM.AM_AccId and IT.IT_ItemId = I.IM_ItemId  " + Environment.NewLine;
                strSql = strSql + "  and  IM.IM_Id in (" + AddInParameters(_cmd, "Id", Id) + ")  " + Environment.NewLine;
                strSql = strSql + "  Order by IM_Date,IM_InvNo    " + Environment.NewLine;
                _cmd.CommandText = strSql;
                MySqlDataAdapter _da = new MySqlDataAdapter(_cmd);
                _da.Fill(dt);
                return oLst;
            }

            catch (Exception err)

            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        /// <summary>
        /// Returns one row per transaction line of the listed masters. Each row adds the totals of
        /// later lines that refer back to the same master and carry the same item.
        /// </summary>
        public List<Jobwork> Read_JobworkNew_ForQuavalia_P3_GST(string Id, string JID, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand _cmd = new MySqlCommand("", cn);
                List<Jobwork> oLst = new List<Jobwork>();
                string strSql = "";
                strSql = strSql + "  select A.*,ifnull(NetRCVD,0) NetRCVD,ifnull(DamagePcs,0) DamagePcs,ifnull( Pcs ,0)  Pcs,  " + Environment.NewLine;
                // Pending subtracts the per-item NetRCVD from the master-level IM_CommAmt, not
                // from the line's own quantity.
                strSql = strSql + "  ifnull(SortedPcs,0) SortedPcs,ifnull(RcvdPcs,0) RcvdPcs , (A.IM_CommAmt - ifnull(B.NetRCVD,0) ) Pending   " + Environment.NewLine;
                strSql = strSql + "  from (  " + Environment.NewLine;
                strSql = strSql + "  select IM.*,IT.*,AM_AccName CustName,I.IM_Itemname ItemName " + Environment.NewLine;
                strSql = strSql + "  from  jobwork_master IM,jobwork_transaction IT ,account_master AM,items I  " + Environment.NewLine;
                strSql = strSql + "  where IM.IM_CustId = AM.AM_AccId   and IT.IT_ItemId = I.IM_ItemId and IT.IT_Id = IM.IM_Id   " + Environment.NewLine;
                strSql = strSql + "  and  IM.IM_Id in (" + AddInParameters(_cmd, "Id", Id) + ")  " + Environment.NewLine;
                strSql = strSql + "  ) A " + Environment.NewLine;
                // IT_RefId > 0 keeps only lines that point at some master. Grouping by reference
                // and item keeps each item's receipts separate.
                strSql = strSql + "  left join  (select IT_RefId,IT_ItemId,sum(IT_TotalPCS) NetRCVD,sum(IT_RcvdPcs) RcvdPcs ,sum(IT_DamagedPCS) DamagePcs,sum(IT_SortedPcs) SortedPcs,sum(IT_Pcs) Pcs  from jobwork_transaction where IT_RefId > 0  " + Environment.NewLine;
                strSql = strSql + "  Group by IT_RefId,IT_ItemId ) B  " + Environment.NewLine;
                // The join needs both the master and the item to match. If a master has two lines
                // with the same item, both lines get the same B totals.
                strSql = strSql + "  on A.IM_Id = B.IT_RefId and  A.IT_ITemId= B.IT_ItemId    " + Environment.NewLine;
                strSql = strSql + "  " + Environment.NewLine;
                strSql = strSql + "  Order by A.IM_Date,A.IM_InvNo    " + Environment.NewLine;
                _cmd.CommandText = strSql;
                MySqlDataAdapter _da = new MySqlDataAdapter(_cmd);
                _da.Fill(dt);
                return oLst;
            }

            catch (Exception err)

            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        /// <summary>
        /// Like Read_JobworkNew_ForQuavalia_P2_GST, but it also returns the item's unit id and
        /// leaves out lines marked 'T' in IT_StockRemarks.
        /// </summary>
        public List<Jobwork> Read_JobworkNew_Manufacturing_P2(string Id, string JID, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand _cmd = new MySqlCommand("", cn);
                List<Jobwork> oLst = new List<Jobwork>();
                string strSql = "";
                strSql = strSql + "  select IM.*,IT.*,AM_AccName CustName,I.IM_Itemname ItemName,I.IM_unitId " + Environment.NewLine;
                strSql = strSql + "  from  jobwork_master IM,jobwork_transaction IT ,account_master AM,items I  " + Environment.NewLine;
                strSql = strSql + "  where IM.IM_CustId = AM.AM_AccId   and IT.IT_ItemId = I.IM_ItemId and IT.IT_Id = IM.IM_Id   " + Environment.NewLine;
                // A line whose IT_StockRemarks is NULL also fails != 'T', so it is left out as
                // well.
                strSql = strSql + "  and  IM.IM_Id in (" + AddInParameters(_cmd, "Id", Id) + ")" +"  and  IT_StockRemarks != 'T'"+ Environment.NewLine;
                strSql = strSql + "  Order by IM.IM_Date,IM.IM_InvNo    " + Environment.NewLine;

                _cmd.CommandText = strSql;
                MySqlDataAdapter _da = new MySqlDataAdapter(_cmd);
                _da.Fill(dt);
                return oLst;
            }

            catch (Exception err)

            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        /// <summary>
        /// Fills dt with one row per document and item, holding summed piece, received, damaged,
        /// sorted and total counts. Lines whose IT_Color is 'T', or NULL, are left out. On failure
        /// dt keeps whatever was filled before the error.
        /// </summary>
        public void Read_JobworkNew_GARREREL_P1(string Id, ref DataTable dt)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand _cmd = new MySqlCommand("", cn);
                string strSql = "";

                strSql = "  select IT.*,IM.*,sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs, ";
                strSql += " sum(IT_TotalPcs) TotalPcs,I.IM_ItemName ItemName,AM_AccName CustName ";
                strSql += "  from  jobwork_transaction IT,items I,jobwork_master IM,account_master AM ";
                strSql += " where  IT.IT_Id = IM.IM_Id and   IM.IM_CustId = AM.AM_AccId  and IT.IT_ItemId = I.IM_ItemId and IT_Color !='T' ";

                // An Id that is null or holds no usable values skips the filter, the same as "".
                string inList = AddInParameters(_cmd, "Id", Id);
                if (inList != "")
                {
                    // This does not match the listed ids themselves. It matches documents whose
                    // master IM_RefId points at one of them, so the rows are the follow-up
                    // documents of the listed ones.
                    strSql = strSql + "and  IT.IT_Id in (select IM_id from jobwork_master where IM_RefId in (" + inList + "))  ";
                }
                // Grouping by document and item merges repeated lines of one item on a single
                // document into one summed row.
                strSql += " group by   IT.IT_Id,IT.IT_ItemId order by IT.IT_Id; ";
               
                _cmd.CommandText = strSql;
                MySqlDataAdapter _da = new MySqlDataAdapter(_cmd);
                _da.Fill(dt);
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +  System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "+err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns a comma-separated id list into numbered parameters on cmd and returns their names
        /// joined by commas, ready for an IN (...) clause. It returns "" when nothing usable is
        /// left.
        /// </summary>
        private string AddInParameters(MySqlCommand cmd, string prefix, string ids)
        {
            List<string> names = new List<string>();
            // A null list is treated as "", which splits into one empty part that is then skipped.
            foreach (string part in (ids ?? "").Split(','))
            {
                // Whitespace is trimmed, then single quotes, then whitespace again, so an entry
                // like " '7' " becomes 7. The values are added as strings.
                string value = part.Trim().Trim('\'').Trim();
                if (value == "")
                {
                    continue;
                }
                // Names are numbered by how many values have been kept so far, so skipped entries
                // leave no gaps. Example: "5, '7',,9" gives @Id0=5, @Id1=7 and @Id2=9.
                string name = "@" + prefix + names.Count;
                cmd.Parameters.AddWithValue(name, value);
                names.Add(name);
            }
            // Each method here calls this once per command, so the numbered names never clash
            // within one command.
            return string.Join(",", names);
        }
    }
}
