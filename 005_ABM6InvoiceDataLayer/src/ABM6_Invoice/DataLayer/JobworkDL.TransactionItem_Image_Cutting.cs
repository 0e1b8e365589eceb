/*
 * Both methods load every line row of one jobwork record, matched on IT_Id, and join each row to
 * the items table three times to pick up the finished item's name, the raw material's name and the
 * group name of the finished item. Each result row is copied column by column into a new object:
 * the first method fills the Item of a Jobwork, the second fills a JobworkTransaction and also
 * sums the pieces already booked against the same reference on other 'JO-C' records. Both read
 * through the class field cn obtained from objCmp.ConnectForReader and build their error text in
 * the shared LogMessage field. On any exception the reader is closed, the error is shown in a
 * message box and logged, and null is returned, so callers must tell null apart from an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
   public partial class JobworkDL
    {
        /// <summary>
        /// Returns one Jobwork per line row of record Id, sorted by raw-material name and then
        /// serial number, so rows that use the same raw material sit together. If no rows match,
        /// the list is empty. The joins are inner joins, so a row whose item, raw material or item
        /// group has no row in items is left out.
        /// </summary>
        public List<Jobwork> Read_Transaction_Item_Image(long Id)
        {
            // Declared outside the try block so the catch block can still close it.
            MySqlDataReader dr = null;
            try
            {
                string strSQL;
                // Assigns the shared field cn, so any later use of cn in this class sees this
                // connection.
                cn = objCmp.ConnectForReader(0);
                List<Jobwork> objLst = new List<Jobwork>();
                strSQL = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ,G.IM_ItemName GrpName,G.IM_ItemId GrpId";
                strSQL = strSQL + " from jobwork_transaction  IT ,items I,items I1, items G ";
                strSQL = strSQL + " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
                // Id is a long, so the text joined into the SQL is only digits and an optional
                // minus sign.
                MySqlCommand cmd = new MySqlCommand(strSQL + "   And IT.IT_Id=" + Id + " order by I1.IM_ItemName,IT.IT_SrNo", cn);
               
                dr = cmd.ExecuteReader();
                // Each row read becomes one new object added to the list, in the order set by the
                // ORDER BY clause.
                while (dr.Read())
                {
                    Jobwork objItem = new Jobwork();

                    objItem.Item.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objItem.Item.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    objItem.Item.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    objItem.Item.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                    objItem.Item.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    objItem.Item.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                    objItem.Item.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    // Text columns need no conversion; a NULL value here becomes an empty string.
                    objItem.Item.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                    objItem.Item.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                    objItem.Item.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                    objItem.Item.RMName = dr["RMItemName"].ToString();
                    objItem.Item.GrpName = dr["GrpName"].ToString();
                    objItem.Item.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objItem.Item.ItemName = dr["ItemName"].ToString();
                    objItem.Item.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objItem.Item.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    objItem.Item.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objItem.Item.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    objItem.Item.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    objItem.Item.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objItem.Item.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    objItem.Item.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objItem.Item.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objItem.Item.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objItem.Item.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objItem.Item.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objItem.Item.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    objItem.Item.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objItem.Item.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objItem.Item.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objItem.Item.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    objItem.Item.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    objItem.Item.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    objItem.Item.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    objItem.Item.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    objItem.Item.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    objItem.Item.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    objItem.Item.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    objItem.Item.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    objItem.Item.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    objItem.Item.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    objItem.Item.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    objItem.Item.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    objItem.Item.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    objItem.Item.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    objItem.Item.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    objItem.Item.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    objItem.Item.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    objItem.Item.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    objItem.Item.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // A NULL date has empty text, so MfgDate is only set when there is a value;
                    // otherwise it keeps whatever value the new object starts with.
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        objItem.Item.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    // Same pattern as the date: an empty Flag leaves the property untouched, while
                    // text that is not a whole number makes int.Parse throw.
                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    {
                        objItem.Item.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }
                    objItem.Item.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                    objItem.Item.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                    objItem.Item.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                    objItem.Item.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    objLst.Add(objItem);
                }
                // Closes the reader on the success path only; the catch block handles the failure
                // path.
                dr.Close();
                return objLst;
            }
            catch (Exception ex)
            {
                // The reader may be null if the connection or ExecuteReader failed, or still open
                // if a conversion threw partway through a row.
                if (dr != null && !dr.IsClosed) dr.Close();
                // Produces text such as "Err ~ JobworkDL ~  Read_Transaction_Item_Image()  :
                // <message> Source : <source>", using the runtime class name and the current
                // method's name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks until the user dismisses it, and only then is the error
                // written to the log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null means failure; an empty list means that no rows matched.
                return null;
            }
        }
        /// <summary>
        /// Runs the same three-way join as the method above but sorts only by serial number and
        /// returns flat JobworkTransaction objects. It also runs one extra query per row to fill
        /// RcvdQty. It has the same failure behaviour: one bad value or a failed query returns
        /// null.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_Cutting(long Id)
        {
            MySqlDataReader dr = null;
            try
            {
                string strSQL;
                cn = objCmp.ConnectForReader(0);
                List<JobworkTransaction> objLst = new List<JobworkTransaction>();
                strSQL = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ,G.IM_ItemName GrpName,G.IM_ItemId GrpId";
                strSQL = strSQL + " from jobwork_transaction  IT ,items I,items I1, items G ";
                strSQL = strSQL + " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
                // Sorting by IT_SrNo alone keeps the rows in line order, unlike the raw-material
                // grouping used for the image read.
                MySqlCommand cmd = new MySqlCommand(strSQL + "   And IT.IT_Id=" + Id + " order by IT.IT_SrNo", cn);
               
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction objItem = new JobworkTransaction();
                    // The column mapping matches the method above, field for field, but writes
                    // straight onto the transaction object instead of onto an Item.
                    objItem.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objItem.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    objItem.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    objItem.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                    objItem.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    objItem.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                    objItem.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    objItem.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                    objItem.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                    objItem.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                    objItem.RMName = dr["RMItemName"].ToString();
                    objItem.GrpName = dr["GrpName"].ToString();
                    objItem.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objItem.ItemName = dr["ItemName"].ToString();
                    objItem.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objItem.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    objItem.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objItem.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    objItem.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    objItem.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objItem.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    objItem.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objItem.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objItem.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objItem.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objItem.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objItem.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    objItem.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objItem.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objItem.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objItem.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    objItem.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    objItem.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    objItem.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    objItem.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    objItem.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    objItem.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    objItem.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    objItem.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    objItem.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    objItem.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    objItem.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    objItem.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    objItem.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    objItem.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    objItem.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    objItem.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    objItem.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    objItem.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    objItem.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // An empty date leaves MfgDate at its starting value, as in the method above.
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        objItem.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    {
                        objItem.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }
                    objItem.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                    objItem.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                    objItem.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                    objItem.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    // Sums TotalPCS over lines of other records (IT_Id differs) whose master has
                    // prefix 'JO-C' and that share this row's RefId, ItemId and SrNo. Example:
                    // this row is in record 10 with RefId 50, ItemId 7 and SrNo 2, and records 11
                    // and 12 are 'JO-C' records with matching lines of 30 and 20 pieces, so
                    // RcvdQty becomes 50. The line in record 10 is never counted.
                    string strsql = "";
                    strsql = " select sum(IT.IT_TotalPCS) RCVDPcs from jobwork_transaction IT,jobwork_master IM ";
                    strsql = strsql + " where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'JO-C' ";
                    strsql = strsql + " and IT.IT_RefId = " + objItem.RefId__IT_refId + " and IT.IT_ItemId = " + objItem.ItemId__IT_ItemId + " and IT.IT_SrNo = " + objItem.SrNo__IT_SrNo;
                    strsql = strsql + " and IT.IT_Id != " + objItem.Id__IT_Id;
                    // The outer reader dr is still open, and a MySQL connection allows only one
                    // open reader at a time, so this inner query is opened with a different
                    // argument. cn now refers to this connection, while dr keeps reading through
                    // the connection it was opened on.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd1 = new MySqlCommand(strsql, cn);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    // SUM with no matching lines still returns one row holding NULL. HasRows is
                    // true, but the empty-text check below leaves RcvdQty at its starting value
                    // instead of throwing.
                    if (dr1.HasRows)
                    {
                        dr1.Read();
                        if (dr1["RCVDPcs"] != null && dr1["RCVDPcs"].ToString() != "")
                        {
                            objItem.RcvdQty = Convert.ToDouble(dr1["RCVDPcs"].ToString());
                        }
                    }
                    // Each row is added only after its RcvdQty lookup has run; if that lookup
                    // throws, the method returns null and no partial list is returned.
                    objLst.Add(objItem);
                }
                // Closes the outer reader after the last row, once every per-row sub-query has
                // run.
                dr.Close();
                return objLst;
            }
            catch (Exception ex)
            {
                // Closes the outer reader if a conversion or a sub-query threw partway through a
                // row.
                if (dr != null && !dr.IsClosed) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returns null on any failure, including one in a sub-query; callers cannot tell
                // which row caused it.
                return null;
            }
        }
    }
}
