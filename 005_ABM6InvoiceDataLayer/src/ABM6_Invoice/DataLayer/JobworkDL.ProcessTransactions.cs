/*
 * Reads jobwork transaction rows and stock reference rows from MySQL for a single document id.
 * Three of the methods run a joined query through a data reader and copy each row into a
 * JobworkTransaction; the fourth fills a DataTable through a data adapter. Every method puts the
 * connection from objCmp.ConnectForReader() into the shared cn field before querying, so each call
 * replaces whatever connection that field held. On any exception, each method shows the same
 * formatted message in a message box, writes it to the exception log and returns null, so callers
 * must tell a null result apart from an empty one.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Reflection;
using System.Data.OleDb;

using ABM6_Invoice.Defination;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {




        /// <summary>
        /// Returns the lines of one jobwork transaction, in IT_SrNo order, each with its item name
        /// and its group name. It is the same as Read_Transaction_OutProcess2_GSM except that it
        /// leaves OrderId__IT_OrderId unset.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_OutProcess1_GSM(Int64 Id)
        {
            try
            {
                // cn is a class field rather than a local, so two calls running at once on the
                // same JobworkDL instance would share and overwrite it.
                cn = objCmp.ConnectForReader();

                string Qry = "";

                List<JobworkTransaction> oItemTransList = new List<JobworkTransaction>();

                // GrpId is selected here, but the mapping below does not copy it into the result.
                Qry = Qry + " select IT.*,I.IM_ItemName ItemName,G.IM_ItemName GrpName,G.IM_ItemId GrpId  " + Environment.NewLine;
                Qry = Qry + " from jobwork_transaction  IT ,items I,items G  " + Environment.NewLine;
                Qry = Qry + " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId  " + Environment.NewLine;
                // Id is an Int64, so it goes into the SQL text as plain digits; for example, Id
                // 1042 gives "And IT.IT_Id=1042".
                Qry = Qry + " And IT.IT_Id=" + Id + " " + Environment.NewLine;
                Qry = Qry + " order by IT.IT_SrNo " + Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(Qry, cn);

                // The reader must be fully read and closed before another reader is opened on the
                // same connection.
                MySqlDataReader dr = cmd.ExecuteReader();

                // Each row yields one new JobworkTransaction, so the list's order follows the
                // ORDER BY on IT_SrNo.
                while (dr.Read())
                {
                    JobworkTransaction ot = new JobworkTransaction();

                    // Each numeric column goes through ToString() before Convert, so parsing uses
                    // the current culture. A SQL NULL comes back as DBNull, whose ToString() is
                    // empty. An empty string throws a FormatException, and the whole call then
                    // returns null instead of a partial list.
                    ot.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    ot.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    ot.GrpName = dr["GrpName"].ToString();
                    ot.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    ot.ItemName = dr["ItemName"].ToString();
                    ot.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    ot.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    ot.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    ot.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    ot.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    ot.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    ot.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    ot.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    ot.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    ot.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    ot.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    ot.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    ot.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    ot.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    ot.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    ot.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    ot.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    ot.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    ot.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    ot.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    ot.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    ot.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    ot.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());

                    oItemTransList.Add(ot);

                }//End of while

                // The reader is closed only on this success path. When an exception is thrown,
                // control goes to the catch block without reaching this line.
                dr.Close();

                // When no rows match, the list is empty but not null. Null comes only from the
                // catch block below.
                return oItemTransList;
            }
            catch (Exception ea)
            {
                // The message carries the runtime class name and the name of the current method.
                // For example, a conversion failure here reads "Err ~ JobworkDL ~
                // Read_Transaction_OutProcess1_GSM()  :   " followed by the exception text and its
                // source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ea.Message + " Source : " + ea.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null return tells the caller that the error has already been shown to the user
                // and logged.
                return null;
            }
        }

        /// <summary>
        /// Runs the same query as Read_Transaction_OutProcess1_GSM and maps the same columns, and
        /// it also fills OrderId__IT_OrderId from IT_OrderId.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_OutProcess2_GSM(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();

                string Qry = "";

                List<JobworkTransaction> oItemTransList = new List<JobworkTransaction>();

                Qry = Qry + " select IT.*,I.IM_ItemName ItemName,G.IM_ItemName GrpName,G.IM_ItemId GrpId  " + Environment.NewLine;
                Qry = Qry + " from jobwork_transaction  IT ,items I,items G  " + Environment.NewLine;
                Qry = Qry + " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId  " + Environment.NewLine;
                Qry = Qry + " And IT.IT_Id=" + Id + " " + Environment.NewLine;
                Qry = Qry + " order by IT.IT_SrNo " + Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(Qry, cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    JobworkTransaction ot = new JobworkTransaction();

                    ot.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    ot.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    ot.GrpName = dr["GrpName"].ToString();
                    ot.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    ot.ItemName = dr["ItemName"].ToString();
                    ot.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    ot.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    ot.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    ot.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    ot.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    ot.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    ot.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    // This is the only mapping that differs from the previous method. A NULL
                    // IT_OrderId makes this method return null, while the previous method never
                    // reads that column.
                    ot.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    ot.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    ot.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    ot.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    ot.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    ot.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    ot.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    ot.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    ot.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    ot.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    ot.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    ot.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    ot.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    ot.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    ot.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    ot.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    ot.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());

                    oItemTransList.Add(ot);

                }//End of while

                dr.Close();

                return oItemTransList;
            }
            catch (Exception ea)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ea.Message + " Source : " + ea.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the matching stock_reference rows as an untyped DataTable rather than as
        /// objects. Its columns are every SR column plus ItemName and Unit, so callers read the
        /// values by column name.
        /// </summary>
        public DataTable Read_Transaction_InProcess1Stock_MST(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();

                string Qry = "";

                DataTable dt = new DataTable();

                Qry = Qry + " select SR.*,I.IM_ItemName ItemName,UM.UM_Unit Unit " + Environment.NewLine;
                Qry = Qry + "  from items I,stock_reference SR,unit_master UM   " + Environment.NewLine;
                // The unit_master join is an inner join, so a stock row whose SR_UnitId has no
                // unit record is left out. Only rows of type 'JI' are kept.
                Qry = Qry + " where SR.SR_ItemId = I.IM_ItemId  and UM.UM_Id = SR.SR_UnitId and SR_Type = 'JI' " + Environment.NewLine;
                // Besides the id, only rows with an empty SR_JobType and with SR_Level equal to 0
                // are returned.
                Qry = Qry + " And SR.SR_Id =" + Id + " and SR.SR_JobType ='' and SR.SR_Level =0 " + Environment.NewLine;
                // Rows are sorted by SR_RefNo first and SR_SrNo second, so lines that share a
                // reference stay together in serial order.
                Qry = Qry + " order by SR_RefNo,SR_SrNo " + Environment.NewLine;

                MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);

                // Fill opens the connection if it is closed and then restores its earlier state.
                // With no matching rows, it leaves dt with its columns but no rows.
                da.Fill(dt);

                return dt;
            }
            catch (Exception ea)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ea.Message + " Source : " + ea.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the fullest mapping of a jobwork transaction's lines. Beyond the fields the
        /// other readers copy, it adds raw-material details, HSN code, tax and discount amounts,
        /// price fields, dates, flags and piece counts.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();

                string Qry;

                List<JobworkTransaction> oItemTransList = new List<JobworkTransaction>();

                Qry = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ,G.IM_ItemName GrpName,G.IM_ItemId GrpId,H.HM_HSNCode HSNCode";
                Qry += " from jobwork_transaction  IT ,items I,items I1, items G, g_hsn_master H ";
                // Every join is an inner join, so a line whose HSN id, raw-material item or group
                // has no match is left out of the list.
                Qry += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_HSNId = H.HM_Id and I.IM_grpno = G.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
                // Rows are sorted by raw-material name first and serial number second, so lines
                // are grouped by raw material rather than kept in plain serial order.
                Qry += "   And IT.IT_Id=" + Id + " order by I1.IM_ItemName,IT.IT_SrNo";

                MySqlCommand cmd = new MySqlCommand(Qry, cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    JobworkTransaction jt = new JobworkTransaction();

                    jt.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    jt.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    jt.SerialNo__IT_SerialNo = Convert.ToInt32(dr["IT_SerialNo"].ToString());
                    jt.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    jt.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    jt.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                    jt.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    jt.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                    jt.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    jt.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                    jt.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                    jt.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                    jt.RMName = dr["RMItemName"].ToString();
                    jt.GrpName = dr["GrpName"].ToString();
                    jt.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    jt.ItemName = dr["ItemName"].ToString();
                    jt.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    jt.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    jt.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    jt.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    jt.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    jt.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    jt.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    jt.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    jt.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    jt.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    jt.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    jt.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    jt.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    jt.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    // The indexer returns DBNull rather than null for a SQL NULL, and DBNull's
                    // ToString() is empty, so the empty-string test is the one that catches NULLs.
                    // Both branches leave a non-null string in Size__IT_Size.
                    if (!((dr["IT_Size"] == null) || (dr["IT_Size"].ToString() == "")))
                    {
                        jt.Size__IT_Size = dr["IT_Size"].ToString();
                    }
                    else
                    {
                        jt.Size__IT_Size = "";
                    }
                    // This conversion has no guard. A NULL IT_HSNId cannot reach it because of the
                    // inner join on the HSN table.
                    jt.HSNId__IT_HSNId = Convert.ToInt64(dr["IT_HSNId"].ToString());
                    if (!((dr["HSNCode"] == null) || (dr["HSNCode"].ToString() == "")))
                    {
                        jt.HSNCode = dr["HSNCode"].ToString();
                    }
                    else
                    {
                        jt.HSNCode = "";
                    }
                    jt.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    jt.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    jt.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    jt.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    jt.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    jt.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    jt.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    jt.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    jt.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    jt.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    jt.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    jt.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    jt.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    jt.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    jt.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    jt.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    jt.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    jt.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    jt.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    jt.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    jt.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    jt.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // When IT_MfgDate is empty, MfgDate__IT_MfgDate is not assigned and keeps
                    // whatever the JobworkTransaction constructor or initializer gave it.
                    if (!((dr["IT_MfgDate"] == null) || (dr["IT_MfgDate"].ToString() == "")))
                    {
                        jt.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    // IT_Flag is parsed only when it is not empty. For example, "1" becomes 1 and
                    // a NULL leaves Flag__IT_Flag untouched. A non-numeric value makes int.Parse
                    // throw, and the method then returns null.
                    if (!((dr["IT_Flag"].ToString() == "") || (dr["IT_Flag"] == null)))
                    {
                        jt.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }
                    // These three piece counts have no guard, so a NULL in any of them sends the
                    // whole call to the catch block.
                    jt.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                    jt.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                    jt.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                    // RefSrNo is read last, but its column exists on every row because the query
                    // selects IT.*.
                    jt.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());

                    oItemTransList.Add(jt);
                }//End of while
                // Closing the reader here makes the shared connection free for the next reader
                // opened on it.
                dr.Close();

                return oItemTransList;
            }
            catch (Exception ea)
            {
                // The message matches the other readers, with this method's name, so the log shows
                // which of them failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ea.Message + " Source : " + ea.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
