/*
 * Loads jobwork transaction lines from MySQL into JobworkTransaction lists, with each row's
 * quantities supplemented by a second aggregate query over other transaction lines linked to it.
 * Each method opens a main reader from objCmp.ConnectForReader(0). While that reader is still
 * open, it runs one extra query per row through objCmp.ConnectForReader(1), storing each
 * connection in the shared cn field. Numeric columns are parsed from their string form, so a NULL
 * in any unguarded numeric column throws. Every exception is shown in a message box, logged, and
 * turns the whole result into null instead of a partial list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.Common;
using System.Reflection;
using ABM6_Invoice.Defination;
using LorraTor;
 
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region Read Transaction Item Packing Out
        /// <summary>
        /// Returns packing-out lines with item, raw-material and group names attached, plus summed
        /// figures from linked JO-P lines. An EditId above zero selects one document; zero or a
        /// negative value returns every line in the table. Callers must tell null (an error) apart
        /// from an empty list (no matching rows).
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_PackingOut(long EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str;
                List<JobworkTransaction> ListItem = new List<JobworkTransaction>();

                // The comma joins are inner joins. A line is dropped if its item, its raw-material
                // item or its item's group (IM_grpno) has no matching row in items. G is the group
                // row, and its id is selected as GrpId but never mapped onto the object.
                str = ("select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ,G.IM_ItemName GrpName,G.IM_ItemId GrpId");
                str += " from jobwork_transaction  IT ,items I,items I1, items G ";
                str += " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";                

                // EditId is concatenated into the SQL as a number, so only the sign test decides
                // whether a filter is added. There is no ordering here, unlike the edit reader
                // below.
                if (EditId > 0)
                {
                    str += ("   And IT.IT_Id=" + EditId + " ");
                }
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                {
                    while (dr.Read())
                    {
                        JobworkTransaction Objp = new JobworkTransaction();
                        Objp.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                        Objp.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                        Objp.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                        Objp.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                        Objp.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                        Objp.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                        Objp.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                        Objp.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                        Objp.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                        Objp.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                        Objp.RMName = dr["RMItemName"].ToString();
                        Objp.GrpName = dr["GrpName"].ToString();
                        Objp.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                        Objp.ItemName = dr["ItemName"].ToString();
                        Objp.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                        Objp.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                        Objp.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                        Objp.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                        Objp.RateType__IT_RateType = (dr["IT_RateType"].ToString());
                        Objp.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                        Objp.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                        Objp.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                        Objp.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                        Objp.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                        Objp.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                        Objp.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                        Objp.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                        Objp.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                        Objp.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                        Objp.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                        Objp.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                        Objp.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();                        
                        Objp.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                        Objp.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                        Objp.RefType__IT_RefType = dr["IT_RefType"].ToString();
                        Objp.Cleared__IT_Cleared = (dr["IT_CLeared"].ToString());
                        Objp.ManualClear__IT_ManualCLeared = (dr["IT_ManualCLeared"].ToString());
                        Objp.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                        Objp.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                        Objp.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                        Objp.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                        Objp.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                        Objp.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                        Objp.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                        Objp.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                        Objp.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                        Objp.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                        Objp.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                        Objp.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                        Objp.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                        // MfgDate is the only date column, and it is guarded because it may be
                        // empty. When it is empty, the property keeps whatever default
                        // JobworkTransaction gives it.
                        if ((dr["IT_MfgDate"]) != null && ((dr["IT_MfgDate"]).ToString() != ""))
                        {
                            Objp.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                        }
                        // An empty IT_Flag leaves Flag__IT_Flag at its default rather than failing
                        // the parse.
                        if (((dr["IT_Flag"]).ToString() != "") && ((dr["IT_Flag"]) != null))
                        {
                            Objp.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                        }
                        Objp.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                        Objp.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                        Objp.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                        Objp.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                        // Sums the discount, VAT, additional tax, ToatalRare1 and piece columns of
                        // other lines whose master has prefix JO-P. The matched lines must share
                        // this line's item and Extra4 value. The aliases all read RCVDPcs*, but
                        // only the one named Pcs actually holds pieces.
                        string str2 = "";
                        str2 = " select sum(IT.IT_DisAmt) RCVDPcs,sum(IT.IT_VatAmt) RCVDPcs1,sum(IT.IT_AddTaxAmt) RCVDPcs2,sum(IT.IT_Toatalrare1) RCVDPcs3,sum(IT.IT_Pcs) Pcs from jobwork_transaction IT,jobwork_master IM ";
                        str2 += " where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'JO-P' ";
                        str2 = str2 + "  and IT.IT_ItemId = " + Objp.ItemId__IT_ItemId + " and IT.IT_extra4 = @Extra4";
                        if (EditId > 0)
                        {
                            str2 = str2 + " and IT.IT_RefId = " + Objp.RefId__IT_refId + "  and IT.IT_Id != " + EditId;
                        }
                        else
                        {
                            str2 = str2 + "   and IT.IT_RefId = " + Objp.Id__IT_Id;
                        }
                        // This runs while dr is still open, so the inner query is issued on the
                        // reader-1 connection. Reassigning cn also replaces the connection object
                        // the class field refers to.
                        cn = objCmp.ConnectForReader(1);
                        MySqlCommand cmd3 = new MySqlCommand(str2, cn);
                        // Extra4 is bound as a parameter, while the numeric ids are concatenated
                        // into the text.
                        cmd3.Parameters.AddWithValue("@Extra4", Objp.Extra4__IT_Extra4);
                        MySqlDataReader dr3 = cmd3.ExecuteReader();
                        // A SUM without GROUP BY always returns one row, so HasRows is true even
                        // when nothing matched. In that case every sum is NULL.
                        if (dr3.HasRows)
                        {
                            dr3.Read();
                            if ((dr3["Pcs"]) != null && ((dr3["Pcs"]).ToString() != ""))
                            {
                                // RcvdPcs is a separate property from RcvdPcs__IT_RcvdPcs, which
                                // is read from this line's own column above. The two can hold
                                // different values.
                                Objp.RcvdPcs = Convert.ToDouble(dr3["Pcs"].ToString());
                                Objp.RcvdQty = Convert.ToDouble(dr3["RCVDPcs"].ToString());
                                Objp.RcvdQty1 = Convert.ToDouble(dr3["RCVDPcs1"].ToString());
                                Objp.RcvdQty2 = Convert.ToDouble(dr3["RCVDPcs2"].ToString());
                                Objp.RcvdQty3 = Convert.ToDouble(dr3["RCVDPcs3"].ToString());
                            }
                        }
                        ListItem.Add(Objp);
                    }
                    // The outer reader is closed only on this success path. An exception skips the
                    // close and goes straight to the catch.
                    dr.Close();
                    return ListItem;
                }
            }
            catch (Exception Ex)
            {
                // The message combines the runtime class name, this method's name, the exception
                // text and its source. The same text is both displayed and written to the
                // exception log before null is returned.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
        #region Read Transaction for Edit GSM2
        /// <summary>
        /// Returns the lines of one document, ordered by SrNo, for editing. IT_Cut is overwritten
        /// with pieces already booked against the same reference line by other documents. There is
        /// no group join, so GrpName stays unset, and Id is always applied as a filter, even when
        /// it is zero.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_ItemForEdit_GSM2(long Id)
        {
           
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str;
                List<JobworkTransaction> ListItem = new List<JobworkTransaction>();

                // Two inner joins, on the item and on the raw-material item. A line with either id
                // missing from items is left out of the result.
                str = ("select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ");
                str += " from jobwork_transaction  IT ,items I,items I1 ";
                str += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";                
                // Ordering by SrNo keeps lines in document order, which the packing-out reader
                // above does not guarantee.
                str += ("   And IT.IT_Id=" + Id + " order by IT.IT_SrNo");
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                {
                    while (dr.Read())
                    {
                        // The field mapping matches the packing-out reader, except that GrpName is
                        // absent. IT_SortedPcs is read here, after the inner query.
                        JobworkTransaction Objp = new JobworkTransaction();
                        Objp.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                        Objp.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                        Objp.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                        Objp.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                        Objp.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                        Objp.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                        Objp.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                        Objp.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                        Objp.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                        Objp.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                        Objp.RMName = dr["RMItemName"].ToString();                        
                        Objp.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                        Objp.ItemName = dr["ItemName"].ToString();
                        Objp.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                        Objp.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                        Objp.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                        Objp.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                        Objp.RateType__IT_RateType = (dr["IT_RateType"].ToString());
                        Objp.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                        Objp.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                        Objp.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                        Objp.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                        Objp.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                        Objp.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                        Objp.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                        Objp.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                        Objp.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                        Objp.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                        Objp.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                        Objp.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                        Objp.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();                        
                        Objp.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                        Objp.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                        Objp.RefType__IT_RefType = dr["IT_RefType"].ToString();
                        Objp.Cleared__IT_Cleared = (dr["IT_CLeared"].ToString());
                        Objp.ManualClear__IT_ManualCLeared = (dr["IT_ManualCLeared"].ToString());
                        Objp.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                        Objp.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                        Objp.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                        Objp.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                        Objp.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                        Objp.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                        Objp.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                        Objp.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                        Objp.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                        Objp.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                        Objp.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                        Objp.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                        Objp.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                        // Same empty-date guard as the packing-out reader. Other NULL numeric
                        // columns still throw.
                        if ((dr["IT_MfgDate"]) != null && ( (dr["IT_MfgDate"]).ToString() != ""))
                        {
                            Objp.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                        }
                        if(((dr["IT_Flag"]).ToString() != "") && ((dr["IT_Flag"]) != null))
                        {
                            Objp.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());

                        }
                        // RefSrNo is read before the inner query because that query keys on it.
                        Objp.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());                        

                        // Totals IT_TotalPcs across every other line that shares this line's
                        // RefId, RefSrNo and ItemId, excluding the document being edited. Unlike
                        // the packing-out query, it does not join jobwork_master and has no prefix
                        // filter, so lines of any document type are counted.
                        string str2 = (" select sum(It_TotalPcs) total from jobwork_transaction where It_RefId = " + Objp.RefId__IT_refId + " ");
                        str2 = str2 + "  and IT_RefSrNo = " + Objp.RefSrNo__IT_RefSrNo + " and It_ItemId = " + Objp.ItemId__IT_ItemId + " ";
                        str2 = str2 + " and It_id != " + Id + " ";
                        // Issued on the reader-1 connection while dr is still being read,
                        // replacing the shared cn field again.
                        cn = objCmp.ConnectForReader(1);
                        MySqlCommand cmd3 = new MySqlCommand(str2, cn);
                        MySqlDataReader dr3 = cmd3.ExecuteReader();
                        // The aggregate returns a single row, so the loop body runs once. When no
                        // other lines match, the sum is NULL and the guard leaves Cut__IT_Cut as
                        // read from IT_Cut.
                        while (dr3.Read())
                        {
                            if ((dr3["total"]) != null && ((dr3["total"]).ToString() != ""))
                            {                                
                                // IT_Cut is intentionally overwritten with the total from other
                                // documents. Example: other lines with TotalPcs 4 and 6 against
                                // RefId 50, RefSrNo 2 give Cut 10. Moving the earlier IT_Cut
                                // assignment below this point would undo the overwrite.
                                Objp.Cut__IT_Cut =  Convert.ToDouble(dr3["total"].ToString());
                            }
                        }
                        // These columns are read after the inner query, from the outer reader's
                        // current row, which is still positioned on this line.
                        Objp.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                        Objp.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                        Objp.SortedPcs__IT_SortedPcs = Convert.ToDouble(dr["IT_SortedPcs"].ToString());
                        Objp.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                        ListItem.Add(Objp);
                    }
                    // As in the first reader, the close happens only when every row parsed without
                    // an exception.
                    dr.Close();
                    return ListItem;
                }
            }
            catch (Exception Ex)
            {
                // On any failure the caller gets null, not the lines parsed so far.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        #endregion
    }
}
