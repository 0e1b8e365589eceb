using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;
using ABM6_Item.DataLayer;
using ABM6_Invoice.Defination;
 
 
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region For Direct To JobIn
        /// <summary>
        /// Builds the line list for one jobwork voucher, identified by IT_Id. It joins items twice,
        /// once for the produced item's name and once for the raw material's name, and sorts by
        /// raw-material name and then serial number. For each line a second query totals the pieces
        /// already entered against it on 'JI-P' vouchers. The result is a list with one entry per
        /// uncleared line, an empty list when none match, or null after any exception.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_ForDirectToJonIn_Dying(long Id)
        {
            MySqlDataReader dr = null;
            try
            {
                // The outer reader dr stays open on this connection for the whole loop, so the
                // per-row total query below has to run on the other connection from
                // ConnectForReader(1), because a MySql connection allows only one open reader at a
                // time.
                cn = objCmp.ConnectForReader(0);

                string qry;
                List<JobworkTransaction> ObjJobIssue = new List<JobworkTransaction>();
                qry = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ";
                qry += " from jobwork_transaction  IT ,items I,items I1 ";
                qry += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
                // NOT IN ('T') drops cleared lines, and by SQL rules it also drops lines whose
                // IT_Cleared is NULL, so only lines with a non-null value other than 'T' are
                // returned.
                MySqlCommand cmd = new MySqlCommand(qry + "   And IT.IT_Id=" + Id + " and IT.IT_Cleared not in ('T')  " + "  order by I1.IM_ItemName,IT.IT_SrNo", cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction pObjItem = new JobworkTransaction();
                    // A NULL in any numeric column turns into an empty string through ToString,
                    // and Convert then throws FormatException, which sends the whole read to the
                    // catch block and returns null.
                    pObjItem.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    pObjItem.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    //For RawMaterial
                    pObjItem.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    pObjItem.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                    pObjItem.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    pObjItem.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                    pObjItem.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    pObjItem.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                    pObjItem.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                    pObjItem.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                    // Only this reader fills RMName, taken from the second items join (alias I1)
                    // on IT_RMItemId.
                    pObjItem.RMName = dr["RMItemName"].ToString();
                    //For Item To Produce
                    pObjItem.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    pObjItem.ItemName = dr["ItemName"].ToString();
                    pObjItem.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    pObjItem.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    pObjItem.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    pObjItem.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    pObjItem.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    pObjItem.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    pObjItem.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    pObjItem.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    pObjItem.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    pObjItem.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    pObjItem.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    pObjItem.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    pObjItem.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    pObjItem.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    pObjItem.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    pObjItem.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    pObjItem.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    pObjItem.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    pObjItem.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    pObjItem.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    pObjItem.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    pObjItem.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    pObjItem.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    pObjItem.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    pObjItem.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    pObjItem.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    pObjItem.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    pObjItem.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    pObjItem.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    pObjItem.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    pObjItem.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    pObjItem.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    pObjItem.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    pObjItem.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    pObjItem.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    pObjItem.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // A NULL or empty manufacture date is skipped, so MfgDate keeps the default
                    // value of a new JobworkTransaction.
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        pObjItem.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    // Flag is parsed only when the column holds text; otherwise it keeps its
                    // default value.
                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    {
                        pObjItem.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }
                    pObjItem.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                    string s = " ";
                    // Totals IT_TotalPCS over all 'JI-P' lines that point back at this line
                    // through RefId, the same item and the same SrNo. For example, two such lines
                    // for voucher 12, item 5, SrNo 3 with 40 and 25 pieces give RcvdPcs = 65.
                    s = " select sum(IT.IT_TotalPCS) RCVDPcs from jobwork_transaction IT,jobwork_master IM ";
                    s += " where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'JI-P' ";
                    s = s + " and IT.IT_RefId = " + pObjItem.Id__IT_Id + " and IT.IT_ItemId = " + pObjItem.ItemId__IT_ItemId + "" +
                               " and IT.IT_SrNo = " + pObjItem.SrNo__IT_SrNo + "";
                    // This reassigns the shared cn field, so after the loop cn refers to the
                    // connection used for the totals, not the one holding dr.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand Cmd = new MySqlCommand(s, cn);
                    MySqlDataReader Dr = Cmd.ExecuteReader();
                    // SUM always yields one row, even when no line matches, so HasRows is true,
                    // and the empty-string check below leaves RcvdPcs unset when the sum is NULL.
                    if (Dr.HasRows)
                    {
                        Dr.Read();
                        if (Dr["RCVDPcs"] != null && Dr["RCVDPcs"].ToString() != "")
                        {
                            pObjItem.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(Dr["RCVDPcs"].ToString());
                        }
                    }
                    // RefSrNo comes from the outer reader dr, not from the totals reader Dr, even
                    // though it is read after the second query.
                    pObjItem.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    ObjJobIssue.Add(pObjItem);
                }
                // This close runs only when every row converts without error; the catch block
                // handles the reader on the failure path.
                dr.Close();
                return ObjJobIssue;
            }
            catch (Exception ex)
            {
                // If a row fails partway, the outer reader is closed here so the connection is not
                // left with an open reader.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The message records the class and method name along with the exception text. It
                // is shown to the user and then written to the exception log. Callers get null, so
                // they must tell it apart from an empty list.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
        #region For Direct To Jonout
        /// <summary>
        /// Reads the lines of voucher Id, but only if its master row has the prefix 'JI-P'; any
        /// other Id gives an empty list. It also brings in the master's invoice number and sorts by
        /// SrNo. For each line it totals the pieces booked against it on 'JO-C' vouchers into
        /// RcvdQty. RMName is not filled here, because items is joined only for the produced item.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_ForDirectToJonOut_Cutting(long Id)
        {
            MySqlDataReader dr = null;
            try
            {
                // As in the reader above, dr holds this connection open while the per-row totals
                // run on ConnectForReader(1).
                cn = objCmp.ConnectForReader(0);

                string qry;
                List<JobworkTransaction> ObjJobIssue = new List<JobworkTransaction>();
                qry = " select IT.*,IM.IM_InvoiceNo ,I.IM_ItemName ItemName from jobwork_master IM,jobwork_transaction IT,items I ";
                qry += " where IM.IM_Prefix = 'JI-P' and IT.IT_Id  = IM.IM_Id  ";
                qry += " and I.IM_ItemId = IT.IT_ItemId ";
                // The same rule applies as above: lines whose IT_Cleared is 'T' or NULL are left
                // out, and Id is written straight into the SQL text.
                MySqlCommand cmd = new MySqlCommand(qry + "   And IT.IT_Id=" + Id + " and IT.IT_Cleared not in ('T')  " + "  order by IT.IT_SrNo", cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction pObjItem = new JobworkTransaction();
                    // The same column conversions apply as in the reader above, so a NULL numeric
                    // column ends the whole read with a null result.
                    pObjItem.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    pObjItem.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    //For RawMaterial
                    pObjItem.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    pObjItem.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                    pObjItem.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    pObjItem.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                    pObjItem.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    pObjItem.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                    pObjItem.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                    pObjItem.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                    //For Item To Produce
                    pObjItem.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    pObjItem.ItemName = dr["ItemName"].ToString();
                    pObjItem.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    pObjItem.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    pObjItem.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    pObjItem.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    pObjItem.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    pObjItem.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    pObjItem.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    pObjItem.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    pObjItem.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    pObjItem.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    pObjItem.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    pObjItem.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    pObjItem.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    pObjItem.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    pObjItem.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    pObjItem.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    pObjItem.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    pObjItem.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    pObjItem.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    pObjItem.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    pObjItem.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    pObjItem.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    pObjItem.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    pObjItem.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    pObjItem.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    pObjItem.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    pObjItem.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    pObjItem.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    pObjItem.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    pObjItem.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    pObjItem.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    pObjItem.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    pObjItem.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    pObjItem.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    pObjItem.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    pObjItem.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // A missing manufacture date leaves MfgDate at its default.
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        pObjItem.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    {
                        pObjItem.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }
                    pObjItem.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_PCS"].ToString());
                    // In this reader TotalPCS holds the row's IT_RcvdPCS column, not IT_TotalPCS,
                    // so the same property means different things depending on which reader filled
                    // it.
                    pObjItem.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_RcvdPCS"].ToString());
                    // RMExtra3 is overwritten with the master's invoice number, replacing the
                    // IT_RMExtra3 value read earlier, so callers see the source voucher number in
                    // that property.
                    pObjItem.RMExtra3__IT_RMExtra3 = dr["IM_InvoiceNo"].ToString();
                    qry = "";
                    // Totals the pieces of 'JO-C' lines that point back at this line by RefId,
                    // item and SrNo. Only the RCVDPcs sum is read below.
                    qry = " select sum(IT.IT_TotalPCS) RCVDPcs,sum(IT.IT_PCS) RCVDRoll from jobwork_transaction IT,jobwork_master IM ";
                    qry += " where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'JO-C' ";
                    qry = qry + " and IT.IT_RefId = " + pObjItem.Id__IT_Id + " and IT.IT_ItemId = " + pObjItem.ItemId__IT_ItemId + "" +
                               " and IT.IT_SrNo = " + pObjItem.SrNo__IT_SrNo + "";
                    // This reassigns the shared cn field to the second connection, just as the
                    // first reader does.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand Cmd = new MySqlCommand(qry, cn);
                    MySqlDataReader Dr = Cmd.ExecuteReader();
                    // SUM returns a single row even when nothing matches. A NULL sum fails the
                    // empty-string check, and RcvdQty keeps its default.
                    if (Dr.HasRows)
                    {
                        Dr.Read();
                        if (Dr["RCVDPcs"] != null && Dr["RCVDPcs"].ToString() != "")
                        {
                            pObjItem.RcvdQty = Convert.ToDouble(Dr["RCVDPcs"].ToString());
                        }
                    }
                    // RefSrNo is taken from the outer line's reader, after the totals query has
                    // run.
                    pObjItem.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    ObjJobIssue.Add(pObjItem);
                }
                // An Id that is not a 'JI-P' voucher, or whose lines are all cleared, ends here
                // with an empty list rather than null.
                dr.Close();
                return ObjJobIssue;
            }
            catch (Exception ex)
            {
                // A conversion failure partway through closes the outer reader before the error is
                // reported.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The message is shown and logged, and callers receive null, which they must check
                // before using the list.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
        #region DeleteInvoice
        /// <summary>
        /// Deletes one voucher in a fixed order. Clear_Cutting runs with "Delete" before any row is
        /// removed. Then the master and transaction rows are deleted, the affected item ids are
        /// collected from stock_master, those stock rows are removed, and opening and closing stock
        /// is recalculated for each collected item. It returns 0 whether or not an exception
        /// occurs.
        /// </summary>
        public int DeleteJobworkOut_Cutting(long Id, string Prefix)
        {
            try
            {
                // Clear_Cutting is called while the voucher's rows still exist, before any delete
                // below.
                Clear_Cutting(Id, "Delete");
                cn = objCmp.ConnectForReader(0);
                // Master rows are matched on IM_Id and transaction rows on IT_Id, both with the
                // same Id value.
                MySqlCommand myCmd = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id, cn);
                myCmd.ExecuteNonQuery();
                MySqlCommand myCmdtrans = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                myCmdtrans.ExecuteNonQuery();
                // The item ids must be read before the stock rows are deleted; once those rows are
                // gone, nothing would show which items need their stock recalculated. GROUP BY
                // S_ItemId gives one row per item, so each item is recalculated only once.
                string qry = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix" +
                             "  group by S_ItemId  ";
                MySqlDataAdapter adap = new MySqlDataAdapter(qry, cn);
                // A null Prefix is sent as an empty string, so the select and the delete below
                // match only stock rows whose voucher type is empty.
                adap.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                System.Data.DataTable dt = new System.Data.DataTable();
                // Fill copies the matching rows into dt, so the list of item ids is still
                // available after the delete that follows.
                adap.Fill(dt);
                //Delete From forItem--Stock Table---
                cn = objCmp.ConnectForReader(0);
                // Only stock rows for this voucher Id with the given voucher type are removed;
                // rows for the same Id under another type stay.
                MySqlCommand myCmdSTOCK = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                myCmdSTOCK.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                myCmdSTOCK.ExecuteNonQuery();
                // Update openning Stock in Item master..............
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // S_ItemId is parsed from each grouped row, and an empty value here would
                    // throw and end the loop in the catch block.
                    Int64 L_ItemID = Int64.Parse(dt.Rows[i]["S_ItemId"].ToString());
                    // This is called once for each distinct item, after its stock rows are
                    // deleted, so the recalculation sees stock without this voucher.
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(L_ItemID, objCmp, oGlobal, ObjAmiDL);
                }
                return 0;
            }
            catch (Exception ex)
            {
                // The error is shown and logged, but the method still returns 0, the same value as
                // on success, so the result cannot tell a caller whether the delete finished.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion
    }
}
