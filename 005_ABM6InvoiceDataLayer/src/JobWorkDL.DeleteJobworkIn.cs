/*
 * Deletes inward job-work entries together with their stock postings, and reads stock quantities
 * for a single item. Each delete method reads the entry's outward reference (IM_RefId) from
 * jobwork_master first, removes the master and its lines, collects the affected item ids from
 * stock_master, deletes those postings and recalculates each item's stock. It then passes the
 * reference to an update_JobOut_Clear* helper. All methods share the connection field cn, which
 * they reassign several times through objCmp.ConnectForReader. No step runs inside a transaction.
 * Errors go to a message box and the exception log.
 */
using System;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
    using Weldano;
using System.Reflection;
using ABM6_Reference;
using ABM6_Item;
using Excel = Microsoft.Office.Interop.Excel;
using ClassLibrary1;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region Private Variables
        #endregion
        #region Functions
        /// <summary>
        /// Deletes one inward job-work entry by id. It reads the outward reference first, then
        /// removes the master, its lines, the stock postings and the stock links, recalculates
        /// stock for each affected item, and finally releases the outward entry and its raw
        /// material. It returns 0 on success and -1 if an error occurred.
        /// </summary>
        public int DeleteJobworkIn_SOLMEREX(Int64 Id, string Prifix)
        {
            try
            {
                // RefId starts at 0 and Note1 at "T", so if no master row matches Id the later
                // steps still run, using reference 0 and the "T" note.
                cn = objCmp.ConnectForReader(0);
                Int64 RefId = 0;
                string Note1 = "T";
                string Q = "SELECT * from jobwork_master where IM_Id=" + Id ;
                MySqlCommand cmdd = new MySqlCommand(Q, cn);
                MySqlDataReader Reader1 = cmdd.ExecuteReader();
                // If several rows matched, the last row read would supply RefId and Note1.
                while (Reader1.Read())
                {
                    // A NULL IM_RefId converts to an empty string, and Convert.ToInt64 throws on
                    // it; the catch then returns -1 before anything has been deleted.
                    RefId = Convert.ToInt64(Reader1["IM_RefId"].ToString ());
                    Note1 = Reader1["IM_Note1"].ToString();
                }
                Reader1.Close();
                cn = objCmp.ConnectForReader(1);
                // The master row and its lines share the same key: IM_Id in the master and IT_Id
                // in jobwork_transaction.
                MySqlCommand cmd = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id , cn);
                cmd.ExecuteNonQuery();

                MySqlCommand cmd1 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id , cn);
                cmd1.ExecuteNonQuery();
                                 
                cn = objCmp.ConnectForReader(0);
                // This select must run before the stock_master delete below, because it is the
                // only record of which items this entry posted to. Grouping by S_ItemId gives one
                // row per item, so each item is recalculated once.
                string query = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prifix  group by S_ItemId  ";

                MySqlDataAdapter ad = new MySqlDataAdapter(query, cn);
                ad.SelectCommand.Parameters.AddWithValue("@Prifix", Prifix);
                DataTable dt = new DataTable();
                ad.Fill(dt);

                cn = objCmp.ConnectForReader(0);
                // S_VoucherType limits the delete to this entry's postings, because stock_master
                // rows from other voucher types can carry the same numeric S_Id.
                MySqlCommand cmdd1 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prifix", cn);
                cmdd1.Parameters.AddWithValue("@Prifix", Prifix);
                cmdd1.ExecuteNonQuery();
                // The recalculation runs after the delete, so each item's opening and closing
                // stock no longer includes the removed postings.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Int64 iId = Int64.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(iId, objCmp, oGlobal, ObjAmiDL);
                }
                // IN with a single parameter compares SR_Type against the whole Prifix string. A
                // comma-separated Prifix is not split into several values.
                MySqlCommand cmdd43 = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type in (@Prifix)", cn);
                cmdd43.Parameters.AddWithValue("@Prifix", Prifix);
                cmdd43.ExecuteNonQuery();

                // The outward entry and its raw material are released only after all inward data
                // is gone. With RefId still 0, the helpers receive 0.
                update_JobOut_ClearP1_SOLMEREX(RefId);
                Set_RawMaterial_Clear(RefId);

                return 0;
            }
            catch (Exception Ex)
            {
                // Errors are shown to the user and logged, then reported by returning -1. Nothing deleted before
                // the failure is restored, because the steps do not share a transaction.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }
        /// <summary>
        /// Follows the same delete sequence but does not touch stock_reference. At the end it uses
        /// the note stored on the master to choose which outward clearing helper to call. Returns 0
        /// on success and -1 on error.
        /// </summary>
        public int DeleteJobworkIn(Int64 Id, string Prifix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Int64 RefId = 0;
                string Note1 = "T";
                string Q = "SELECT * from jobwork_master where IM_Id=" + Id ;
                MySqlCommand cmdd = new MySqlCommand(Q, cn);
                MySqlDataReader Reader1 = cmdd.ExecuteReader();
                while (Reader1.Read())
                {
                    RefId = Convert.ToInt64(Reader1["IM_RefId"].ToString ());
                    Note1 = Reader1["IM_Note1"].ToString();
                }
                Reader1.Close();
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id , cn);
                cmd.ExecuteNonQuery();

                MySqlCommand cmd1 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id , cn);
                cmd1.ExecuteNonQuery();
                                 
                string query = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prifix  group by S_ItemId  ";

                MySqlDataAdapter ad = new MySqlDataAdapter(query, cn);
                ad.SelectCommand.Parameters.AddWithValue("@Prifix", Prifix);
                DataTable dt = new DataTable();
                ad.Fill(dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdd1 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prifix", cn);
                cmdd1.Parameters.AddWithValue("@Prifix", Prifix);
                cmdd1.ExecuteNonQuery();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Int64 iId = Int64.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(iId, objCmp, oGlobal, ObjAmiDL);
                }
                #region For Bothe The Formate 
                // A note of "T", an empty note, or a missing master row (which keeps the "T"
                // default) selects update_JobOut_ClearP1. Any other note value selects
                // update_JobOut_ClearP1_Mtrs.
                if(Note1 == "T" || Note1 == "")
                {
                    update_JobOut_ClearP1(RefId );
                }
                else
                {
                    update_JobOut_ClearP1_Mtrs(RefId );
                }
                #endregion

                return 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }
        /// <summary>
        /// Process variant: after the usual delete sequence it releases the outward entry through
        /// update_JobOut_ClearProcess. It reads only IM_RefId and ignores the note.
        /// </summary>
        public int DeleteJobworkInProcess(Int64 Id, string Prifix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Int64 RefId = 0;
                string Q = "SELECT * from jobwork_master where IM_Id=" + Id ;
                MySqlCommand cmdd = new MySqlCommand(Q, cn);
                MySqlDataReader Reader1 = cmdd.ExecuteReader();
                while (Reader1.Read())
                {
                    RefId = Convert.ToInt64(Reader1["IM_RefId"].ToString ());
                }
                Reader1.Close();
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id , cn);
                cmd.ExecuteNonQuery();

                MySqlCommand cmd1 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id , cn);
                cmd1.ExecuteNonQuery();

                // The stock_reference delete uses the fixed type 'JI', not Prifix, and runs on the
                // connection opened for the master deletes, before stock_master is read.
                MySqlCommand cmd2 = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type='JI'", cn);
                cmd2.ExecuteNonQuery();

                string query = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prifix  group by S_ItemId  ";

                MySqlDataAdapter ad = new MySqlDataAdapter(query, cn);
                ad.SelectCommand.Parameters.AddWithValue("@Prifix", Prifix);
                DataTable dt = new DataTable();
                ad.Fill(dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdd1 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prifix", cn);
                cmdd1.Parameters.AddWithValue("@Prifix", Prifix);
                cmdd1.ExecuteNonQuery();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Int64 iId = Int64.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(iId, objCmp, oGlobal, ObjAmiDL);
                }

                update_JobOut_ClearProcess(RefId);

                return 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }
        /// <summary>
        /// Another process variant. It removes stock_reference rows by Prifix after the stock
        /// recalculation, then clears the outward entry through update_JobOut_ClearProcess. Its
        /// catch block returns 0.
        /// </summary>
        public int DeleteJobworkInProcess_VELLAVAN(Int64 Id, string Prifix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Int64 RefId = 0;
                string Q = "SELECT * from jobwork_master where IM_Id=" + Id ;
                MySqlCommand cmdd = new MySqlCommand(Q, cn);
                MySqlDataReader Reader1 = cmdd.ExecuteReader();
                while (Reader1.Read())
                {
                    RefId = Convert.ToInt64(Reader1["IM_RefId"].ToString ());
                }
                Reader1.Close();
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id , cn);
                cmd.ExecuteNonQuery();

                MySqlCommand cmd1 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id , cn);
                cmd1.ExecuteNonQuery();

                string query = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prifix  group by S_ItemId  ";

                MySqlDataAdapter ad = new MySqlDataAdapter(query, cn);
                ad.SelectCommand.Parameters.AddWithValue("@Prifix", Prifix);
                DataTable dt = new DataTable();
                ad.Fill(dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdd1 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prifix", cn);
                cmdd1.Parameters.AddWithValue("@Prifix", Prifix);
                cmdd1.ExecuteNonQuery();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Int64 iId = Int64.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(iId, objCmp, oGlobal, ObjAmiDL);
                }
                // Runs on the connection that was reassigned for the stock_master delete.
                MySqlCommand cmdd43 = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type in (@Prifix)", cn);
                cmdd43.Parameters.AddWithValue("@Prifix", Prifix);
                cmdd43.ExecuteNonQuery();

                update_JobOut_ClearProcess(RefId);
                return 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Same delete sequence as the other variants. It leaves stock_reference untouched and
        /// clears the outward entry with update_JobOut_ClearP2. Returns 0 on success and -1 on
        /// error.
        /// </summary>
        public int DeleteJobworkInForDupta(Int64 Id, string Prifix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Int64 RefId = 0;
                string Q = "SELECT * from jobwork_master where IM_Id=" + Id;
                MySqlCommand cmdd = new MySqlCommand(Q, cn);
                MySqlDataReader Reader1 = cmdd.ExecuteReader();
                while (Reader1.Read())
                {
                    RefId = Convert.ToInt64(Reader1["IM_RefId"].ToString());
                }
                Reader1.Close();
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id, cn);
                cmd.ExecuteNonQuery();

                MySqlCommand cmd1 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                cmd1.ExecuteNonQuery();

                string query = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prifix  group by S_ItemId  ";

                MySqlDataAdapter ad = new MySqlDataAdapter(query, cn);
                ad.SelectCommand.Parameters.AddWithValue("@Prifix", Prifix);
                DataTable dt = new DataTable();
                ad.Fill(dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdd1 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prifix", cn);
                cmdd1.Parameters.AddWithValue("@Prifix", Prifix);
                cmdd1.ExecuteNonQuery();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Int64 iId = Int64.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(iId, objCmp, oGlobal, ObjAmiDL);
                }

                update_JobOut_ClearP2(RefId);

                return 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }
        /// <summary>
        /// Same delete sequence. The outward entry is cleared with update_JobOut_ClearP3. Returns 0
        /// on success and -1 on error.
        /// </summary>
        public int DeleteJobworkInForPacking(Int64 Id, string Prifix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Int64 RefId = 0;
                string Q = "SELECT * from jobwork_master where IM_Id=" + Id;
                MySqlCommand cmdd = new MySqlCommand(Q, cn);
                MySqlDataReader Reader1 = cmdd.ExecuteReader();
                while (Reader1.Read())
                {
                    RefId = Convert.ToInt64(Reader1["IM_RefId"].ToString());
                }
                Reader1.Close();
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id, cn);
                cmd.ExecuteNonQuery();

                MySqlCommand cmd1 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                cmd1.ExecuteNonQuery();

                string query = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prifix  group by S_ItemId  ";

                MySqlDataAdapter ad = new MySqlDataAdapter(query, cn);
                ad.SelectCommand.Parameters.AddWithValue("@Prifix", Prifix);
                DataTable dt = new DataTable();
                ad.Fill(dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdd1 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prifix", cn);
                cmdd1.Parameters.AddWithValue("@Prifix", Prifix);
                cmdd1.ExecuteNonQuery();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Int64 iId = Int64.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(iId, objCmp, oGlobal, ObjAmiDL);
                }

                update_JobOut_ClearP3(RefId);

                return 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }


        /// <summary>
        /// Same delete sequence. The outward entry is cleared with update_JobOut_ClearP2_AMI.
        /// Returns 0 on success and -1 on error.
        /// </summary>
        public int DeleteJobworkInForAMI2(Int64 Id, string Prifix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Int64 RefId = 0;
                string Q = "SELECT * from jobwork_master where IM_Id=" + Id;
                MySqlCommand cmdd = new MySqlCommand(Q, cn);
                MySqlDataReader Reader1 = cmdd.ExecuteReader();
                while (Reader1.Read())
                {
                    RefId = Convert.ToInt64(Reader1["IM_RefId"].ToString());
                }
                Reader1.Close();
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id, cn);
                cmd.ExecuteNonQuery();

                MySqlCommand cmd1 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                cmd1.ExecuteNonQuery();

                string query = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prifix  group by S_ItemId  ";

                MySqlDataAdapter ad = new MySqlDataAdapter(query, cn);
                ad.SelectCommand.Parameters.AddWithValue("@Prifix", Prifix);
                DataTable dt = new DataTable();
                ad.Fill(dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdd1 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prifix", cn);
                cmdd1.Parameters.AddWithValue("@Prifix", Prifix);
                cmdd1.ExecuteNonQuery();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Int64 iId = Int64.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(iId, objCmp, oGlobal, ObjAmiDL);
                }

                update_JobOut_ClearP2_AMI(RefId);

                return 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// Returns the total purchased metres for an item and writes the metres received back
        /// through RcvdMtrs. For example, purchase lines of 300 and 200 and unreferenced job-work
        /// lines of 120 return 500 and set RcvdMtrs to 120.
        /// </summary>
        public double Read_StockItem(Int64 ItemId, ref double RcvdMtrs)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                double PurchaseMtrs = 0;
                // Each subquery is an aggregate without GROUP BY, so each yields exactly one row,
                // and the comma join of the two always gives one row. T2 counts only job-work
                // lines whose It_RefId is 0.
                string Q = " select  T1.*,T2.* from (SELECT sum(it_mtrs) purchaseMtrs from purchase_transaction where It_ItemId = " + ItemId + ") T1 , " +
                           " (SELECT sum(it_RMMtrs) RcvdMtrs from jobwork_transaction where It_RMItemId = " + ItemId + " and It_RefId = 0)  T2 ";
                MySqlCommand cmdd = new MySqlCommand(Q, cn);
                MySqlDataReader Reader = cmdd.ExecuteReader();
                while (Reader.Read())
                {
                    // SUM over no rows gives NULL. A NULL reads as an empty string here, so
                    // PurchaseMtrs stays 0.
                    if (Reader["purchaseMtrs"] != null && Reader["purchaseMtrs"].ToString() != "")
                        PurchaseMtrs = Convert.ToDouble(Reader["purchaseMtrs"].ToString());

                    // RcvdMtrs is assigned only when the sum is not NULL. Otherwise, and also on
                    // an exception, the caller's value passes through unchanged.
                    if (Reader["RcvdMtrs"] != null && Reader["RcvdMtrs"].ToString() != "")
                        RcvdMtrs = Convert.ToDouble(Reader["RcvdMtrs"].ToString());
                }
                Reader.Close();
                return PurchaseMtrs;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Computes an item's quantity as the opening quantity plus the signed totals from
        /// stock_master. Returns 0 on error.
        /// </summary>
        public double GetOpeningStockSummary(Int64 AccId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                double OpngQty = 0;
                double PurchaseQty = 0;
                double SaleQty = 0;
                string Query = "";
                Query = "select * from (";
                // The left join keeps the item row even when it has no items_balance row for
                // objCmp.CurrentYear. IM_Opening comes from the items table itself.
                Query = Query + " select * from items where IM_ItemId = " + AccId + "";
                Query = Query + " ) A left join (select * from items_balance  ) B on ";
                Query = Query + " A.IM_ItemId = B.IB_AccId ";
                Query = Query + "and B.IB_Year = @Year ";

                MySqlCommand cmd = new MySqlCommand(Query, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader Reader = cmd.ExecuteReader();
                // Only the first row is read. If the item does not exist, OpngQty stays 0.
                if (Reader.HasRows == true)
                {
                    Reader.Read();
                    if (Reader["IM_Opening"].ToString() != "" && Reader["IM_Opening"] != null)
                    {
                        OpngQty = Convert.ToDouble(Reader["IM_Opening"]);
                    }
                    else
                    {
                        OpngQty = 0;
                    }
                }

                Reader.Close();

                cn.Clone();
                // Grouping by S_QtySign gives one summed row per distinct sign value.
                Query = "select sum(S_Qty)OpngQty,S_QtySign  from stock_master where S_ItemID = " + AccId + "";
                Query = Query + "  group by S_QtySign ";
                MySqlCommand cmd1 = new MySqlCommand(Query, cn);
                MySqlDataReader Reader1 = cmd1.ExecuteReader();
                if (Reader1.HasRows == true)
                {
                    while (Reader1.Read())
                    {
                        string str;
                        str = "";
                        str = Reader1["S_QtySign"].ToString();
                        // Rows with sign "-" go to PurchaseQty, which is subtracted. Every other
                        // sign value goes to SaleQty, which is added.
                        if (str == "-")
                        {
                            PurchaseQty = Convert.ToDouble(Reader1["OpngQty"].ToString());
                        }
                        else
                        {
                            SaleQty = Convert.ToDouble(Reader1["OpngQty"].ToString());
                        }
                    }
                }
                Reader1.Close();

                // For example, IM_Opening 100, a "+" total of 40 and a "-" total of 15 give 100 +
                // 40 - 15 = 125.
                OpngQty = OpngQty + SaleQty - PurchaseQty;
                return OpngQty;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion
    }
 }
