/*
 * Loads the item rows of one jobwork document for editing, each with the totals already booked
 * against it by other documents. Both methods build the same joined item query and copy every row
 * into a JobworkTransaction. For each row they then run a second, summing query over
 * jobwork_transaction rows whose master has a given prefix ('JO-S' in the first method, 'JI-S' in
 * the second), and store those sums in RcvdPcs and RcvdQty through RcvdQty3. EditId picks between
 * loading an existing document under edit and loading a source document by Id. On any exception
 * the method shows and logs a message and returns null instead of a list.
 */
using System;
using System.Collections.Generic;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the rows of one document, with sums over 'JO-S' documents that refer to the same
        /// source. If EditId is above zero, the rows come from document EditId and Id is not used.
        /// Otherwise they come from document Id. The result is null on any error and empty when no
        /// row matches, so callers must tell these two cases apart.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_StitchOut_Edit(long Id, long EditId)
        {
            try
            {
                // The outer reader stays open on this connection for the whole loop, so the
                // summing query further down has to run elsewhere.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd;
                MySqlDataReader rdr;

                List<JobworkTransaction> txnList = new List<JobworkTransaction>();
                string strSQL = ""; string strSQL1 = "";
                strSQL = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ,G.IM_ItemName GrpName,G.IM_ItemId GrpId";
                strSQL += " from jobwork_transaction  IT ,items I,items I1, items G ";
                strSQL += " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
                // Edit mode filters only on the document id and leaves rows in the database's
                // order. Otherwise rows with IT_Extra3 = 'T' are left out and the rest are sorted
                // by serial number.
                if (EditId > 0)
                    strSQL += "   And IT.IT_Id=" + EditId + " ";
                else
                    strSQL += "   And IT.IT_Id=" + Id + " and IT_Extra3 != 'T' order by IT.IT_SrNo";

                cmd = new MySqlCommand(strSQL, cn);
                rdr = cmd.ExecuteReader();

                // One JobworkTransaction is built per row, and two queries are run per row: this
                // one and the summing query below.
                while (rdr.Read())
                {
                    JobworkTransaction txn = new JobworkTransaction();
                    // Each numeric column goes through ToString and then Convert. A NULL column
                    // becomes an empty string, and converting that throws. The catch block then
                    // makes the whole call return null, not just skip the row.
                    txn.Id__IT_Id = Convert.ToInt64(rdr["IT_Id"].ToString());
                    txn.SrNo__IT_SrNo = Convert.ToInt32(rdr["IT_SrNo"].ToString());
                    txn.RMItemId__IT_RMItemId = Convert.ToInt32(rdr["IT_RMItemId"].ToString());
                    txn.RMCut__IT_RMCut = Convert.ToDouble(rdr["IT_RMCut"].ToString());
                    txn.RMPcs__IT_RMPcs = Convert.ToDouble(rdr["IT_RMPcs"].ToString());
                    txn.RMPacking__IT_RMPacking = Convert.ToDouble(rdr["IT_RMPacking"].ToString());
                    txn.RMMtrs__IT_RMMtrs = Convert.ToDouble(rdr["IT_RMMtrs"].ToString());
                    txn.RMExtra1__IT_RMExtra1 = rdr["IT_RMExtra1"].ToString();
                    txn.RMExtra2__IT_RMExtra2 = rdr["IT_RMExtra2"].ToString();
                    txn.RMExtra3__IT_RMExtra3 = rdr["IT_RMExtra3"].ToString();
                    txn.RMName = rdr["RMItemName"].ToString();
                    txn.GrpName = rdr["GrpName"].ToString();
                    txn.ItemId__IT_ItemId = Convert.ToInt32(rdr["IT_ItemId"].ToString());
                    txn.ItemName = rdr["ItemName"].ToString();
                    txn.Pcs__IT_Pcs = Convert.ToDouble(rdr["IT_Pcs"].ToString());
                    txn.Packing__IT_Packing = Convert.ToDouble(rdr["IT_Packing"].ToString());
                    txn.Cut__IT_Cut = Convert.ToDouble(rdr["IT_Cut"].ToString());
                    txn.Mtrs__IT_Mtrs = Convert.ToDouble(rdr["IT_Mtrs"].ToString());
                    txn.RateType__IT_RateType = rdr["IT_RateType"].ToString();
                    txn.InvQty__IT_InvQty = Convert.ToDouble(rdr["IT_InvQty"].ToString());
                    txn.StockQty__IT_StockQty = Convert.ToDouble(rdr["IT_StockQty"].ToString());
                    txn.Rate__IT_Rate = Convert.ToDouble(rdr["IT_Rate"].ToString());
                    txn.SubTotal__IT_SubTotal = Convert.ToDouble(rdr["IT_SubTotal"].ToString());
                    txn.Desc1__IT_Desc1 = rdr["IT_Desc1"].ToString();
                    txn.Desc2__IT_Desc2 = rdr["IT_Desc2"].ToString();
                    txn.Desc3__IT_Desc3 = rdr["IT_Desc3"].ToString();
                    txn.Desc4__IT_Desc4 = rdr["IT_Desc4"].ToString();
                    txn.Remark1__IT_Remark1 = rdr["IT_Remark1"].ToString();
                    txn.Extra1__IT_Extra1 = rdr["IT_Extra1"].ToString();
                    txn.Extra2__IT_Extra2 = rdr["IT_Extra2"].ToString();
                    txn.Extra4__IT_Extra4 = rdr["IT_Extra4"].ToString();
                    txn.Extra3__IT_Extra3 = rdr["IT_Extra3"].ToString();
                    txn.StockRemarks__IT_StockRemarks = rdr["IT_StockRemarks"].ToString();
                    // RefId and Id, read here, later choose which referring rows are summed.
                    // Extra4 and ItemId, read above, also take part in that match.
                    txn.RefId__IT_refId = Convert.ToInt64(rdr["IT_RefId"].ToString());
                    txn.RefType__IT_RefType = rdr["IT_RefType"].ToString();
                    txn.Cleared__IT_Cleared = rdr["IT_CLeared"].ToString();
                    txn.ManualClear__IT_ManualCLeared = rdr["IT_ManualCLeared"].ToString();
                    txn.DiscPer__IT_DisPer = Convert.ToDouble(rdr["IT_DisPer"].ToString());
                    txn.VatPer__IT_VatPer = Convert.ToDouble(rdr["IT_VatPer"].ToString());
                    txn.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(rdr["IT_AddTaxPer"].ToString());
                    
                    txn.DisAmt__IT_DisAmt = Convert.ToDouble(rdr["IT_DisAmt"].ToString());
                    txn.VatAmt__IT_VatAmt = Convert.ToDouble(rdr["IT_VatAmt"].ToString());
                    txn.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(rdr["IT_AddtaxAmt"].ToString());
                    txn.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(rdr["IT_ToatalRare1"].ToString());
                    txn.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(rdr["IT_ToatalRare2"].ToString());
                    txn.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(rdr["IT_ToatalRare3"].ToString());
                    txn.MRP__IT_MRP = Convert.ToDouble(rdr["IT_MRP"].ToString());
                    txn.PTS__IT_PTS = Convert.ToDouble(rdr["IT_PTS"].ToString());
                    txn.PTR__IT_PTR = Convert.ToDouble(rdr["IT_PTR"].ToString());
                    txn.FreeQty__IT_FreeQty = Convert.ToDouble(rdr["IT_FreeQty"].ToString());
                    
                    // Only MfgDate is guarded against an empty value. When the column is empty the
                    // property keeps whatever a new JobworkTransaction holds.
                    if (rdr["IT_MfgDate"] != null)
                    { if (rdr["IT_MfgDate"].ToString() != "") { txn.MfgDate__IT_MfgDate = Convert.ToDateTime(rdr["IT_MfgDate"].ToString()); } }
                    // As with MfgDate, Flag is set only when the column's text is not empty.
                    // Int32.Parse throws if the text is not a whole number.
                    if (rdr["IT_Flag"].ToString() != "")
                        if (rdr["IT_Flag"] != null)
                        { txn.Flag__IT_Flag = Int32.Parse(rdr["IT_Flag"].ToString()); }
                    txn.TotalPCS__IT_TotalPCS = Convert.ToDouble(rdr["IT_TotalPCS"].ToString());
                    txn.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(rdr["IT_DamagedPCS"].ToString());
                    txn.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(rdr["IT_RcvdPcs"].ToString());
                    txn.RefSrNo__IT_RefSrNo = Convert.ToInt32(rdr["IT_RefSrNo"].ToString());

                    // The aliases RCVDPcs through RCVDPcs3 hold sums of the discount, VAT,
                    // additional-tax and first total columns. Pcs holds the summed pieces. The
                    // code maps Pcs to RcvdPcs and the other four to RcvdQty through RcvdQty3.
                    strSQL1 = ""; 
                    strSQL1 = " select sum(IT.IT_DisAmt) RCVDPcs,sum(IT.IT_VatAmt) RCVDPcs1,sum(IT.IT_AddTaxAmt) RCVDPcs2,sum(IT.IT_Toatalrare1) RCVDPcs3,sum(IT.IT_Pcs) Pcs from jobwork_transaction IT,jobwork_master IM ";
                    // Joining on the master and testing IM_Prefix limits the sum to rows of 'JO-S'
                    // documents.
                    strSQL1 += " where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'JO-S' ";
                    // Rows must also match on item and on Extra4. Extra4 is passed as a parameter,
                    // while the ids are written into the text as numbers.
                    strSQL1 += "  and IT.IT_ItemId = " + txn.ItemId__IT_ItemId + " and IT.IT_extra4 = @Extra4";
                    // Example for edit mode: with EditId 22 and a row with RefId 15 and item 7,
                    // the query sums 'JO-S' rows for item 7 and the same Extra4 that refer to 15,
                    // but not those of document 22. The edited document therefore does not count
                    // its own quantities. For a new document with Id 15, the query sums rows whose
                    // RefId is 15.
                    if (EditId > 0)
                        strSQL1 += " and IT.IT_RefId = " + txn.RefId__IT_refId + "  and IT.IT_Id != " + EditId;
                    else
                        strSQL1 += "   and IT.IT_RefId = " + txn.Id__IT_Id;

                    // A MySqlConnection allows only one open reader at a time. rdr is still open,
                    // so this query must not run on the connection rdr reads from. Note that this
                    // assignment also replaces the cn field.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd1 = new MySqlCommand(strSQL1, cn);
                    cmd1.Parameters.AddWithValue("@Extra4", txn.Extra4__IT_Extra4);
                    MySqlDataReader drRcv = cmd1.ExecuteReader();
                    // An aggregate query without GROUP BY returns exactly one row even when
                    // nothing matches, so HasRows alone does not show that any row was found.
                    if (drRcv.HasRows)
                    {
                        drRcv.Read();
                        // When no row matched, SUM yields NULL, which reads as DBNull with an
                        // empty ToString. The empty-string test is what leaves the received totals
                        // unset in that case.
                        if (drRcv["Pcs"] != null)
                            if (drRcv["Pcs"].ToString() != "")
                            {
                                txn.RcvdPcs = Convert.ToDouble(drRcv["Pcs"].ToString());
                                txn.RcvdQty= Convert.ToDouble(drRcv["RCVDPcs"].ToString());
                                txn.RcvdQty1 = Convert.ToDouble(drRcv["RCVDPcs1"].ToString());
                                txn.RcvdQty2 = Convert.ToDouble(drRcv["RCVDPcs2"].ToString());
                                txn.RcvdQty3 = Convert.ToDouble(drRcv["RCVDPcs3"].ToString());
                                
                            }
                    }

                    // A row is added only after both its mapping and its sums have succeeded. Any
                    // failure on a later row still discards the whole list.
                    txnList.Add(txn);
                }
                // Only the outer reader is closed here. The summing readers opened in the loop are
                // not closed in this method.
                rdr.Close();
                return txnList;
            }
            catch (Exception exc)
            {
                // The message names the class and this method, followed by the exception text and
                // source. It is shown in a message box, which blocks until dismissed, and then
                // written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message
                    + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null here means failure, unlike an empty list, which means no matching rows.
                return null;
            }
        }


        /// <summary>
        /// Same as the method above, except that the sums cover rows of 'JI-S' documents instead of
        /// 'JO-S'. The main query, the EditId rule, the field mapping and the error handling are
        /// the same, so changes to one method usually have to be made in both.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_StitchIN_Edit(long Id, long EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd;
                MySqlDataReader rdr;

                List<JobworkTransaction> txnList = new List<JobworkTransaction>();
                string strSQL = ""; string strSQL1 = "";
                strSQL="select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ,G.IM_ItemName GrpName,G.IM_ItemId GrpId";
                strSQL+=" from jobwork_transaction  IT ,items I,items I1, items G ";
                strSQL+=" where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
                // When EditId is above zero it replaces Id as the document to load, and neither
                // the Extra3 filter nor the ordering is applied.
                if (EditId > 0)
                    strSQL += "   And IT.IT_Id=" + EditId + " ";
                else
                    strSQL += "   And IT.IT_Id=" + Id + " and IT_Extra3 != 'T' order by IT.IT_SrNo";

                cmd = new MySqlCommand(strSQL, cn);
                rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    JobworkTransaction txn = new JobworkTransaction();
                    // A NULL in any of these numeric columns throws during conversion, and the
                    // method then returns null.
                    txn.Id__IT_Id = Convert.ToInt64(rdr["IT_Id"].ToString());
                    txn.SrNo__IT_SrNo = Convert.ToInt32(rdr["IT_SrNo"].ToString());
                    txn.RMItemId__IT_RMItemId = Convert.ToInt32(rdr["IT_RMItemId"].ToString());
                    txn.RMCut__IT_RMCut = Convert.ToDouble(rdr["IT_RMCut"].ToString());
                    txn.RMPcs__IT_RMPcs = Convert.ToDouble(rdr["IT_RMPcs"].ToString());
                    txn.RMPacking__IT_RMPacking = Convert.ToDouble(rdr["IT_RMPacking"].ToString());
                    txn.RMMtrs__IT_RMMtrs = Convert.ToDouble(rdr["IT_RMMtrs"].ToString());
                    txn.RMExtra1__IT_RMExtra1 = rdr["IT_RMExtra1"].ToString();
                    txn.RMExtra2__IT_RMExtra2 = rdr["IT_RMExtra2"].ToString();
                    txn.RMExtra3__IT_RMExtra3 = rdr["IT_RMExtra3"].ToString();
                    txn.RMName = rdr["RMItemName"].ToString();
                    txn.GrpName = rdr["GrpName"].ToString();
                    txn.ItemId__IT_ItemId = Convert.ToInt32(rdr["IT_ItemId"].ToString());
                    txn.ItemName = rdr["ItemName"].ToString();
                    txn.Pcs__IT_Pcs = Convert.ToDouble(rdr["IT_Pcs"].ToString());
                    txn.Packing__IT_Packing = Convert.ToDouble(rdr["IT_Packing"].ToString());
                    txn.Cut__IT_Cut = Convert.ToDouble(rdr["IT_Cut"].ToString());
                    txn.Mtrs__IT_Mtrs = Convert.ToDouble(rdr["IT_Mtrs"].ToString());
                    txn.RateType__IT_RateType = rdr["IT_RateType"].ToString();
                    txn.InvQty__IT_InvQty = Convert.ToDouble(rdr["IT_InvQty"].ToString());
                    txn.StockQty__IT_StockQty = Convert.ToDouble(rdr["IT_StockQty"].ToString());
                    txn.Rate__IT_Rate = Convert.ToDouble(rdr["IT_Rate"].ToString());
                    txn.SubTotal__IT_SubTotal = Convert.ToDouble(rdr["IT_SubTotal"].ToString());
                    txn.Desc1__IT_Desc1 = rdr["IT_Desc1"].ToString();
                    txn.Desc2__IT_Desc2 = rdr["IT_Desc2"].ToString();
                    txn.Desc3__IT_Desc3 = rdr["IT_Desc3"].ToString();
                    txn.Desc4__IT_Desc4 = rdr["IT_Desc4"].ToString();
                    txn.Remark1__IT_Remark1 = rdr["IT_Remark1"].ToString();
                    txn.Extra1__IT_Extra1 = rdr["IT_Extra1"].ToString();
                    txn.Extra2__IT_Extra2 = rdr["IT_Extra2"].ToString();
                    txn.Extra4__IT_Extra4 = rdr["IT_Extra4"].ToString();
                    txn.Extra3__IT_Extra3 = rdr["IT_Extra3"].ToString();
                    txn.StockRemarks__IT_StockRemarks = rdr["IT_StockRemarks"].ToString();
                    txn.RefId__IT_refId = Convert.ToInt64(rdr["IT_RefId"].ToString());
                    txn.RefType__IT_RefType = rdr["IT_RefType"].ToString();
                    txn.Cleared__IT_Cleared = rdr["IT_CLeared"].ToString();
                    txn.ManualClear__IT_ManualCLeared = rdr["IT_ManualCLeared"].ToString();
                    txn.DiscPer__IT_DisPer = Convert.ToDouble(rdr["IT_DisPer"].ToString());
                    txn.VatPer__IT_VatPer = Convert.ToDouble(rdr["IT_VatPer"].ToString());
                    txn.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(rdr["IT_AddTaxPer"].ToString());

                    txn.DisAmt__IT_DisAmt = Convert.ToDouble(rdr["IT_DisAmt"].ToString());
                    txn.VatAmt__IT_VatAmt = Convert.ToDouble(rdr["IT_VatAmt"].ToString());
                    txn.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(rdr["IT_AddtaxAmt"].ToString());
                    txn.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(rdr["IT_ToatalRare1"].ToString());
                    txn.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(rdr["IT_ToatalRare2"].ToString());
                    txn.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(rdr["IT_ToatalRare3"].ToString());
                    txn.MRP__IT_MRP = Convert.ToDouble(rdr["IT_MRP"].ToString());
                    txn.PTS__IT_PTS = Convert.ToDouble(rdr["IT_PTS"].ToString());
                    txn.PTR__IT_PTR = Convert.ToDouble(rdr["IT_PTR"].ToString());
                    txn.FreeQty__IT_FreeQty = Convert.ToDouble(rdr["IT_FreeQty"].ToString());

                    // Only MfgDate and Flag tolerate empty values. Every other numeric column must
                    // hold a number.
                    if (rdr["IT_MfgDate"] != null)
                    { if (rdr["IT_MfgDate"].ToString() != "") { txn.MfgDate__IT_MfgDate = Convert.ToDateTime(rdr["IT_MfgDate"].ToString()); } }
                    if (rdr["IT_Flag"].ToString() != "")
                        if (rdr["IT_Flag"] != null)
                        { txn.Flag__IT_Flag = Int32.Parse(rdr["IT_Flag"].ToString()); }
                    txn.TotalPCS__IT_TotalPCS = Convert.ToDouble(rdr["IT_TotalPCS"].ToString());
                    txn.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(rdr["IT_DamagedPCS"].ToString());
                    txn.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(rdr["IT_RcvdPcs"].ToString());
                    txn.RefSrNo__IT_RefSrNo = Convert.ToInt32(rdr["IT_RefSrNo"].ToString());

                    strSQL1 = "";
                    // The sums map to RcvdPcs and RcvdQty through RcvdQty3 in the same way as in
                    // the first method.
                    strSQL1 = " select sum(IT.IT_DisAmt) RCVDPcs,sum(IT.IT_VatAmt) RCVDPcs1,sum(IT.IT_AddTaxAmt) RCVDPcs2,sum(IT.IT_Toatalrare1) RCVDPcs3,sum(IT.IT_Pcs) Pcs from jobwork_transaction IT,jobwork_master IM ";
                    // This prefix test is the only difference in logic from the first method.
                    strSQL1 += " where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'JI-S' ";
                    strSQL1 += "  and IT.IT_ItemId = " + txn.ItemId__IT_ItemId + " and IT.IT_extra4 = @Extra4";
                    // In edit mode the sum covers other documents that refer to the same source
                    // row, excluding EditId. Otherwise it covers rows that refer to this
                    // document's id.
                    if (EditId > 0)
                        strSQL1 += " and IT.IT_RefId = " + txn.RefId__IT_refId + "  and IT.IT_Id != " + EditId;
                    else
                        strSQL1 += "   and IT.IT_RefId = " + txn.Id__IT_Id;

                    // This query needs a connection other than the one the outer reader still has
                    // open.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd1 = new MySqlCommand(strSQL1, cn);
                    cmd1.Parameters.AddWithValue("@Extra4", txn.Extra4__IT_Extra4);
                    MySqlDataReader drRcv = cmd1.ExecuteReader();
                    if (drRcv.HasRows)
                    {
                        drRcv.Read();
                        // A SUM over no matching rows comes back as DBNull, whose text is empty,
                        // so the totals are set only when at least one referring row exists.
                        if (drRcv["Pcs"] != null)
                            if (drRcv["Pcs"].ToString() != "")
                            {
                                txn.RcvdPcs = Convert.ToDouble(drRcv["Pcs"].ToString());
                                txn.RcvdQty = Convert.ToDouble(drRcv["RCVDPcs"].ToString());
                                txn.RcvdQty1 = Convert.ToDouble(drRcv["RCVDPcs1"].ToString());
                                txn.RcvdQty2 = Convert.ToDouble(drRcv["RCVDPcs2"].ToString());
                                txn.RcvdQty3 = Convert.ToDouble(drRcv["RCVDPcs3"].ToString());

                            }
                    }

                    txnList.Add(txn);
                }
                rdr.Close();
                // The list keeps the order the main query returned, which is by serial number only
                // when not in edit mode.
                return txnList;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message
                    + " Source : " + exc.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // As in the first method, callers get null after the message has been shown and
                // logged.
                return null;
            }
        }
    }
}
