/*
 * Loads the line items of one jobwork transaction, identified by IT_Id, so they can be shown again
 * for editing. Two methods run the same join of jobwork_transaction with the items table, joined
 * twice for the finished item and the raw-material item. Each maps every row field by field into
 * an entity. For each row they then run a second query, on a second connection, that sums
 * IT_TotalPcs of the other transactions sharing that row's reference id. A third method returns a
 * DataTable of the distinct items with master and customer details, and every method handles
 * failure by showing a message box, writing the exception log and returning null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using System.Data.Common;
using LorraTor;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// To Reading Item transaction For Transaction Edit
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_ItemOrderForEdit(long Id)
        {
            // Declared outside the try so the catch block can close it when mapping a row throws.
            MySqlDataReader reader = null;
            try
            {
                // The connection at index 0 carries the outer reader for the whole loop; the
                // per-row lookup below needs another connection because a MySQL connection allows
                // only one open data reader at a time.
                cn = objCmp.ConnectForReader(0);
                String sSql;
                List<JobworkTransaction> oListT = new List<JobworkTransaction>();
               
                sSql = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ";
                sSql += " from jobwork_transaction  IT ,items I,items I1 ";
                sSql += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
                // Id is a long, so concatenating it can only add digits to the text; ordering by
                // IT_SrNo keeps lines in their entered sequence.
                sSql += "   And IT.IT_Id=" + Id + " order by IT.IT_SrNo";
               
                MySqlCommand command = new MySqlCommand(sSql, cn);
                reader = command.ExecuteReader();
              
                // One JobworkTransaction is built per line; an Id with no lines gives an empty
                // list, which differs from the null returned on error.
                while (reader.Read())
                {
                    JobworkTransaction oJW = new JobworkTransaction();
                   
                    // Numeric columns are read through ToString and Convert. A NULL column reads
                    // as DBNull, whose text is empty, and converting an empty string throws
                    // FormatException, which ends the whole read in the catch block.
                    oJW.Id__IT_Id  = Convert.ToInt64(reader["IT_Id"].ToString());
                    oJW.SrNo__IT_SrNo = Convert.ToInt32(reader["IT_SrNo"].ToString());
                    oJW.RMItemId__IT_RMItemId = Convert.ToInt32(reader["IT_RMItemId"].ToString());
                    oJW.RMCut__IT_RMCut = Convert.ToDouble(reader["IT_RMCut"].ToString());
                    oJW.RMPcs__IT_RMPcs = Convert.ToDouble(reader["IT_RMPcs"].ToString());
                    oJW.RMPacking__IT_RMPacking = Convert.ToDouble(reader["IT_RMPacking"].ToString());
                    oJW.RMMtrs__IT_RMMtrs = Convert.ToDouble(reader["IT_RMMtrs"].ToString());
                    oJW.RMExtra1__IT_RMExtra1 = reader["IT_RMExtra1"].ToString();
                    oJW.RMExtra2__IT_RMExtra2 = reader["IT_RMExtra2"].ToString();
                    oJW.RMExtra3__IT_RMExtra3 = reader["IT_RMExtra3"].ToString();
                    oJW.RMName = reader["RMItemName"].ToString();
                    
                    oJW.ItemId__IT_ItemId = Convert.ToInt32(reader["IT_ItemId"].ToString());
                    oJW.ItemName = reader["ItemName"].ToString();
					oJW.Pcs__IT_Pcs = Convert.ToDouble(reader["IT_Pcs"].ToString());
                    oJW.Packing__IT_Packing = Convert.ToDouble(reader["IT_Packing"].ToString());
                    // Cut__IT_Cut and Cut both start from the stored IT_Cut; only Cut__IT_Cut may
                    // be replaced by the summed pieces below, so Cut keeps the saved value.
                    oJW.Cut__IT_Cut = Convert.ToDouble(reader["IT_Cut"].ToString());
                    oJW.Cut = Convert.ToDouble(reader["IT_Cut"].ToString());
                    oJW.Mtrs__IT_Mtrs = Convert.ToDouble(reader["IT_Mtrs"].ToString());
                    oJW.RateType__IT_RateType = reader["IT_RateType"].ToString();
                    oJW.InvQty__IT_InvQty = Convert.ToDouble(reader["IT_InvQty"].ToString());
                    oJW.StockQty__IT_StockQty = Convert.ToDouble(reader["IT_StockQty"].ToString());
                    oJW.Rate__IT_Rate = Convert.ToDouble(reader["IT_Rate"].ToString());
                    oJW.SubTotal__IT_SubTotal = Convert.ToDouble(reader["IT_SubTotal"].ToString());
                    oJW.Desc1__IT_Desc1 = reader["IT_Desc1"].ToString();
                    oJW.Desc2__IT_Desc2 = reader["IT_Desc2"].ToString();
                    oJW.Desc3__IT_Desc3 = reader["IT_Desc3"].ToString();
                    oJW.Desc4__IT_Desc4 = reader["IT_Desc4"].ToString();
                    oJW.Remark1__IT_Remark1 = reader["IT_Remark1"].ToString();
                    oJW.Extra1__IT_Extra1 = reader["IT_Extra1"].ToString();
                    oJW.Extra2__IT_Extra2 = reader["IT_Extra2"].ToString();
                    oJW.Extra4__IT_Extra4 = reader["IT_Extra4"].ToString();
                    oJW.Extra3__IT_Extra3 = reader["IT_Extra3"].ToString();
                    oJW.StockRemarks__IT_StockRemarks = reader["IT_StockRemarks"].ToString();
                    oJW.RefId__IT_refId = Convert.ToInt64(reader["IT_RefId"].ToString());
                    oJW.RefType__IT_RefType = reader["IT_RefType"].ToString();
                    oJW.Cleared__IT_Cleared = reader["IT_CLeared"].ToString();
                    oJW.ManualClear__IT_ManualCLeared = reader["IT_ManualCLeared"].ToString();
                    oJW.DiscPer__IT_DisPer = Convert.ToDouble(reader["IT_DisPer"].ToString());
                    oJW.VatPer__IT_VatPer = Convert.ToDouble(reader["IT_VatPer"].ToString());
                    oJW.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(reader["IT_AddTaxPer"].ToString());
                    oJW.DisAmt__IT_DisAmt = Convert.ToDouble(reader["IT_DisAmt"].ToString());
                    oJW.VatAmt__IT_VatAmt = Convert.ToDouble(reader["IT_VatAmt"].ToString());
                    oJW.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(reader["IT_AddtaxAmt"].ToString());
                    oJW.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(reader["IT_ToatalRare1"].ToString());
                    oJW.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(reader["IT_ToatalRare2"].ToString());
                    oJW.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(reader["IT_ToatalRare3"].ToString());
                    oJW.MRP__IT_MRP = Convert.ToDouble(reader["IT_MRP"].ToString());
                    oJW.PTS__IT_PTS = Convert.ToDouble(reader["IT_PTS"].ToString());
                    oJW.PTR__IT_PTR = Convert.ToDouble(reader["IT_PTR"].ToString());
                    oJW.FreeQty__IT_FreeQty = Convert.ToDouble(reader["IT_FreeQty"].ToString());
                  
                    oJW.OrderId__IT_OrderId = Convert.ToInt64(reader["IT_OrderId"].ToString());
                   
                    
                    // The indexer yields DBNull rather than null for a NULL column, so it is the
                    // empty-string test that skips the conversion and leaves MfgDate at the
                    // entity's default.
                    if (reader["IT_MfgDate"] != null)
                    {  if(reader["IT_MfgDate"].ToString() != "")
                        oJW.MfgDate__IT_MfgDate = Convert.ToDateTime(reader["IT_MfgDate"].ToString()); }
                    // Flag is parsed only when the column text is non-empty; otherwise it keeps
                    // its default.
                    if (reader["IT_Flag"].ToString() != "" && reader["IT_Flag"] != null)
                    { oJW.Flag__IT_Flag = int.Parse(reader["IT_Flag"].ToString()); }
                    
                    oJW.RefSrNo__IT_RefSrNo = Convert.ToInt32(reader["IT_RefSrNo"].ToString());
                    
                    // Sums IT_TotalPcs over every line of other transactions pointing at the same
                    // reference; It_id != Id excludes this transaction's own lines. Example: RefId
                    // 15 with other transactions holding 40 and 60 pieces gives 100.
                    String sSql1 = " select sum(It_TotalPcs) total from jobwork_transaction where It_RefId = " + oJW.RefId__IT_refId + " ";
                  
                  sSql1 = sSql1 +  " and It_id != " + Id + " ";
                    
                    // Opens the second connection while the outer reader is still open. This
                    // assignment also replaces the shared cn field, so from the first row on, cn
                    // refers to the index 1 connection rather than the one carrying the outer
                    // reader.
                    cn = objCmp.ConnectForReader(1);
					MySqlCommand command1 = new MySqlCommand(sSql1, cn);

                    MySqlDataReader reader1 = command1.ExecuteReader();
                    // SUM without GROUP BY returns exactly one row. When no other transaction
                    // matches, the value is NULL, its text is empty, and Cut__IT_Cut keeps the
                    // stored IT_Cut.
                    while (reader1.Read())
                    {
                        if (reader1["total"] != null)
                        {
                            if (reader1["total"].ToString() != "")
                            {
                                oJW.Cut__IT_Cut = Convert.ToDouble(reader1["total"].ToString());
                            
                            }

                        }
                    }
                   
                    // Closing here is required before the next row opens another reader on the
                    // index 1 connection.
                    reader1.Close();
                    // These pieces columns come from the outer reader, which stays on the current
                    // row while the lookup runs.
                    oJW.TotalPCS__IT_TotalPCS = Convert.ToDouble(reader["IT_TotalPCS"].ToString());
                    oJW.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(reader["IT_DamagedPCS"].ToString());
                    oJW.SortedPcs__IT_SortedPcs = Convert.ToDouble(reader["IT_SortedPcs"].ToString());
                    oJW.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(reader["IT_RcvdPcs"].ToString());
                    
                    oListT.Add(oJW);
                   
                   }
                // The outer reader is closed here; each per-line reader on the second
                // connection was closed after its lookup.
                reader.Close();
                
                return oListT;

            }

            catch (Exception Err)
            {
                // Only the outer reader is closed here. The message takes the class and method
                // names from reflection so the log shows where the failure happened.
                if (reader != null && !reader.IsClosed) reader.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null tells the caller the read failed, as opposed to an empty list for a
                // transaction without lines.
                return null;
            }
             }


        /// <summary>
        /// To Read Transaction item name
        /// </summary>
        public DataTable Read_Transaction_ItemName(long Id)
        {
            try
            {
                // The adapter runs the query itself and holds no reader afterwards, so a single
                // connection is enough here.
                cn = objCmp.ConnectForReader(0);
                String sSql;

                DataTable oDT = new DataTable();
                // Joins each transaction line to its master row (IT_Id = IM_id), its item and the
                // customer account, so invoice and challan numbers and dates come back alongside
                // each item.
                sSql = "select I.IM_ItemName,I.IM_ItemId,IM.IM_CustId,AM.AM_AccName Custname,IM.IM_InvoiceNo,IM.IM_Date,IM.IM_ChallanNo,IM.IM_ChallanDate ";
                sSql += " from jobwork_transaction  IT  ,jobwork_master IM ,items I,account_master AM ";
                sSql += " where IT.IT_Id = IM.IM_id  and IT.IT_ItemId = I.IM_ItemId and AM.AM_AccId = IM.IM_CustId ";
                // Grouping by IT_ItemId returns one row per distinct item. All lines share the
                // same IT_Id and therefore the same master and customer row, so those columns are
                // the same whichever line a group takes them from.
                sSql += "   And IT.IT_Id=" + Id + " group by IT.IT_ItemId";
                MySqlDataAdapter adp = new MySqlDataAdapter(sSql, cn);
                // Fill creates one column per selected field, named by its alias or column name,
                // for example Custname for the account name; an Id without lines gives an empty
                // table.
                adp.Fill(oDT);
                return oDT;
              }

            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must tell this null, meaning failure, apart from an empty table.
                return null;
            }
        }
        /// <summary>
        /// To Reading Item for Row Item transaction In Edit
        /// </summary>
        public List<Jobwork> Read_Transaction_JobworkInProcess1InEdit(long Id)
        {
            // Declared outside the try so the catch block can close it.
            MySqlDataReader reader = null;
            try
            {
                // As in the first method, index 0 holds the outer reader and index 1 serves the
                // per-row lookups.
                cn = objCmp.ConnectForReader(0);
                String sSql;
                List<Jobwork> oListT = new List<Jobwork>();

                // Same join as the first method, except that ItemName is filled from the item code
                // I.IM_ItemCode, so rows here carry codes in their ItemName field.
                sSql = "select IT.*,I.IM_ItemCode ItemName,I1.IM_ItemName RMItemName ";
                sSql += " from jobwork_transaction  IT ,items I,items I1 ";
                sSql += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
                sSql += "   And IT.IT_Id=" + Id + " order by IT.IT_SrNo";

                MySqlCommand command = new MySqlCommand(sSql, cn);
                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    // Each line is wrapped in a Jobwork, and all its values are set on the nested
                    // Item member.
                    Jobwork oJW = new Jobwork();
                    
                    oJW.Item.Id__IT_Id = Convert.ToInt64(reader["IT_Id"].ToString());
                    oJW.Item.SrNo__IT_SrNo = Convert.ToInt32(reader["IT_SrNo"].ToString());
                  
                    oJW.Item.RMItemId__IT_RMItemId = Convert.ToInt32(reader["IT_RMItemId"].ToString());
                    oJW.Item.RMCut__IT_RMCut = Convert.ToDouble(reader["IT_RMCut"].ToString());
                    oJW.Item.RMPcs__IT_RMPcs = Convert.ToDouble(reader["IT_RMPcs"].ToString());
                    oJW.Item.RMPacking__IT_RMPacking = Convert.ToDouble(reader["IT_RMPacking"].ToString());
                    oJW.Item.RMMtrs__IT_RMMtrs = Convert.ToDouble(reader["IT_RMMtrs"].ToString());
                    oJW.Item.RMExtra1__IT_RMExtra1 = reader["IT_RMExtra1"].ToString();
                    oJW.Item.RMExtra2__IT_RMExtra2 = reader["IT_RMExtra2"].ToString();
                    oJW.Item.RMExtra3__IT_RMExtra3 = reader["IT_RMExtra3"].ToString();
                    oJW.Item.RMName = reader["RMItemName"].ToString();
                    
                    oJW.Item.ItemId__IT_ItemId = Convert.ToInt32(reader["IT_ItemId"].ToString());
                    oJW.Item.ItemName = reader["ItemName"].ToString();
                    oJW.Item.Pcs__IT_Pcs = Convert.ToDouble(reader["IT_Pcs"].ToString());
                    oJW.Item.Packing__IT_Packing = Convert.ToDouble(reader["IT_Packing"].ToString());
                    // As in the first method, Cut keeps the stored IT_Cut while Cut__IT_Cut may be
                    // replaced by the summed pieces below.
                    oJW.Item.Cut__IT_Cut = Convert.ToDouble(reader["IT_Cut"].ToString());
                    oJW.Item.Cut = Convert.ToDouble(reader["IT_Cut"].ToString());
                    oJW.Item.Mtrs__IT_Mtrs = Convert.ToDouble(reader["IT_Mtrs"].ToString());
                    oJW.Item.RateType__IT_RateType = reader["IT_RateType"].ToString();
                    oJW.Item.InvQty__IT_InvQty = Convert.ToDouble(reader["IT_InvQty"].ToString());
                    oJW.Item.StockQty__IT_StockQty = Convert.ToDouble(reader["IT_StockQty"].ToString());
                    oJW.Item.Rate__IT_Rate = Convert.ToDouble(reader["IT_Rate"].ToString());
                    oJW.Item.SubTotal__IT_SubTotal = Convert.ToDouble(reader["IT_SubTotal"].ToString());
                    oJW.Item.Desc1__IT_Desc1 = reader["IT_Desc1"].ToString();
                    oJW.Item.Desc2__IT_Desc2 = reader["IT_Desc2"].ToString();
                    oJW.Item.Desc3__IT_Desc3 = reader["IT_Desc3"].ToString();
                    oJW.Item.Desc4__IT_Desc4 = reader["IT_Desc4"].ToString();
                    oJW.Item.Remark1__IT_Remark1 = reader["IT_Remark1"].ToString();
                    oJW.Item.Extra1__IT_Extra1 = reader["IT_Extra1"].ToString();
                    oJW.Item.Extra2__IT_Extra2 = reader["IT_Extra2"].ToString();
                    oJW.Item.Extra4__IT_Extra4 = reader["IT_Extra4"].ToString();
                    oJW.Item.Extra3__IT_Extra3 = reader["IT_Extra3"].ToString();
                    oJW.Item.StockRemarks__IT_StockRemarks = reader["IT_StockRemarks"].ToString();
                    oJW.Item.RefId__IT_refId = Convert.ToInt64(reader["IT_RefId"].ToString());
                    oJW.Item.RefType__IT_RefType = reader["IT_RefType"].ToString();
                    oJW.Item.Cleared__IT_Cleared = reader["IT_CLeared"].ToString();
                    oJW.Item.ManualClear__IT_ManualCLeared = reader["IT_ManualCLeared"].ToString();
                    oJW.Item.DiscPer__IT_DisPer = Convert.ToDouble(reader["IT_DisPer"].ToString());
                    oJW.Item.VatPer__IT_VatPer = Convert.ToDouble(reader["IT_VatPer"].ToString());
                    oJW.Item.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(reader["IT_AddTaxPer"].ToString());
                    oJW.Item.DisAmt__IT_DisAmt = Convert.ToDouble(reader["IT_DisAmt"].ToString());
                    oJW.Item.VatAmt__IT_VatAmt = Convert.ToDouble(reader["IT_VatAmt"].ToString());
                    oJW.Item.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(reader["IT_AddtaxAmt"].ToString());
                    oJW.Item.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(reader["IT_ToatalRare1"].ToString());
                    oJW.Item.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(reader["IT_ToatalRare2"].ToString());
                    oJW.Item.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(reader["IT_ToatalRare3"].ToString());
                    oJW.Item.MRP__IT_MRP = Convert.ToDouble(reader["IT_MRP"].ToString());
                    oJW.Item.PTS__IT_PTS = Convert.ToDouble(reader["IT_PTS"].ToString());
                    oJW.Item.PTR__IT_PTR = Convert.ToDouble(reader["IT_PTR"].ToString());
                    // Unlike the first method, IT_OrderId is not read here, while IT_Godown is.
                    oJW.Item.FreeQty__IT_FreeQty = Convert.ToDouble(reader["IT_FreeQty"].ToString());
                  
                    // The empty-string test is what skips DBNull; MfgDate otherwise keeps the
                    // entity's default.
                    if (reader["IT_MfgDate"] != null)
                    {
                        if (reader["IT_MfgDate"].ToString() != "")
                            oJW.Item.MfgDate__IT_MfgDate = Convert.ToDateTime(reader["IT_MfgDate"].ToString());
                    }
                    if (reader["IT_Flag"].ToString() != "" && reader["IT_Flag"] != null)
                    { oJW.Item.Flag__IT_Flag = int.Parse(reader["IT_Flag"].ToString()); }
                    // Godown is set to an empty string when the column is NULL or empty, so this
                    // method never leaves it unset.
                    if ((reader["IT_Godown"].ToString() != "") && reader["IT_Godown"] != null)
                    { oJW.Item.Godown__IT_Godown = reader["IT_Godown"].ToString();}
                    else {oJW.Item.Godown__IT_Godown = "";}
                    oJW.Item.RefSrNo__IT_RefSrNo = Convert.ToInt32(reader["IT_RefSrNo"].ToString());
                    

                    // Same sum of other transactions' pieces for the same reference; it replaces
                    // Item.Cut__IT_Cut only when at least one other line shares that reference.
                    String sSql1 = " select sum(It_TotalPcs) total from jobwork_transaction where It_RefId = " + oJW.Item.RefId__IT_refId + " ";
                    
                    sSql1 = sSql1 + " and It_id != " + Id + " ";
                    // A second connection is needed because the outer reader still occupies the
                    // first; this also overwrites the shared cn field.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand command1 = new MySqlCommand(sSql1, cn);

                    MySqlDataReader reader1 = command1.ExecuteReader();
                    // The single SUM row has an empty total when nothing matches, which leaves the
                    // stored cut in place.
                    while (reader1.Read())
                    {
                        if (reader1["total"] != null)
                        {
                            if (reader1["total"].ToString() != "")
                            {
                                oJW.Item.Cut__IT_Cut = Convert.ToDouble(reader1["total"].ToString());
                            }

                        }
                    }

                    // Must be closed before the next row's lookup opens a reader on the same
                    // connection.
                    reader1.Close();
                    oJW.Item.TotalPCS__IT_TotalPCS = Convert.ToDouble(reader["IT_TotalPCS"].ToString());
                    oJW.Item.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(reader["IT_DamagedPCS"].ToString());
                    oJW.Item.SortedPcs__IT_SortedPcs = Convert.ToDouble(reader["IT_SortedPcs"].ToString());
                    oJW.Item.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(reader["IT_RcvdPcs"].ToString());

                    oListT.Add(oJW);

                }
                // Each per-row reader is already closed, so this closes the last reader the method
                // opened.
                reader.Close();
                
                return oListT;
              }
            catch (Exception Err)
            {
                // The per-row reader is not touched here; only the outer reader is closed before
                // logging.
                if (reader != null && !reader.IsClosed) reader.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null means failure; a transaction without lines gives an empty list instead.
                return null;
            }
        }
       
        }
    }
