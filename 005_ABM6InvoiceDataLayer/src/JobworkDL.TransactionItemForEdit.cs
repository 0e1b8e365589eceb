/*
 * Loads the item lines of one jobwork transaction for an edit screen and returns them as a list of
 * JobworkTransaction objects ordered by IT_SrNo. Both methods open a reader connection through
 * objCmp, read each row of jobwork_transaction joined to items, and copy its columns into
 * properties one by one. The first method also joins the raw-material item name and runs a nested
 * sum query for every row, which replaces Cut with the pieces other transactions have recorded
 * against the same reference line. The AMI method skips that join and that query. On any
 * exception, both close the outer reader, show and log a message through the shared LogMessage and
 * oGlobal.objLog, and return null instead of throwing.
 */
using System;
using System.Media;
using LorraTor;
using ABM6_Reference;
using ABM6_Item;
using ABM6_Account;
using ABM6_Invoice.Defination;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Reflection;

using System.Windows.Forms;
using System.Collections.Generic;
using ABM6_Voucher.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {


        #region "Read Transaction Item"

        /// <summary>
        /// Id is the transaction id matched against IT_Id, so all item lines of that transaction
        /// are returned. The comma join is an inner join on both item ids: a line whose IT_ItemId
        /// or IT_RMItemId has no matching items row is left out of the result.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_ItemForEdit(Int64 Id)
        {
            MySqlDataReader Reader = null;
            try
            {
                cn = objCmp.ConnectForReader();

                string Sql;
                List<JobworkTransaction> lst = new List<JobworkTransaction>();
                
                MySqlCommand Cmd;

                Sql = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ";
                Sql += " from jobwork_transaction  IT ,items I,items I1 ";
                Sql += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
               
                // The ORDER BY on IT_SrNo puts the list in serial-number order, which the loop
                // below keeps because it appends rows as they are read.
                Sql = Sql + "   And IT.IT_Id=" + Id + " order by IT.IT_SrNo";

                Cmd = new MySqlCommand(Sql, cn);
                Reader = Cmd.ExecuteReader();

                while (Reader.Read())
                {
                    JobworkTransaction oT = new JobworkTransaction();

                    oT.Id__IT_Id = Convert.ToInt64(Reader["IT_Id"].ToString());
                    oT.SrNo__IT_SrNo = Convert.ToInt32(Reader["IT_SrNo"].ToString());
                   
                    oT.RMItemId__IT_RMItemId = Convert.ToInt32(Reader["IT_RMItemId"].ToString());
                    oT.RMCut__IT_RMCut = Convert.ToDouble(Reader["IT_RMCut"].ToString());
                    oT.RMPcs__IT_RMPcs = Convert.ToDouble(Reader["IT_RMPcs"].ToString());
                    oT.RMPacking__IT_RMPacking = Convert.ToDouble(Reader["IT_RMPacking"].ToString());
                    oT.RMMtrs__IT_RMMtrs = Convert.ToDouble(Reader["IT_RMMtrs"].ToString());
                    oT.RMExtra1__IT_RMExtra1 = Reader["IT_RMExtra1"].ToString();
                    oT.RMExtra2__IT_RMExtra2 = Reader["IT_RMExtra2"].ToString();
                    oT.RMExtra3__IT_RMExtra3 = Reader["IT_RMExtra3"].ToString();
                    oT.RMName = Reader["RMItemName"].ToString();

                    oT.ItemId__IT_ItemId = Convert.ToInt32(Reader["IT_ItemId"].ToString());
                    oT.ItemName = Reader["ItemName"].ToString();
                    oT.Pcs__IT_Pcs = Convert.ToDouble(Reader["IT_Pcs"].ToString());
                    oT.Packing__IT_Packing = Convert.ToDouble(Reader["IT_Packing"].ToString());
                    oT.Cut__IT_Cut = Convert.ToDouble(Reader["IT_Cut"].ToString());
                    oT.Mtrs__IT_Mtrs = Convert.ToDouble(Reader["IT_Mtrs"].ToString());
                    oT.RateType__IT_RateType = Reader["IT_RateType"].ToString();
                    oT.InvQty__IT_InvQty = Convert.ToDouble(Reader["IT_InvQty"].ToString());
                    oT.StockQty__IT_StockQty = Convert.ToDouble(Reader["IT_StockQty"].ToString());
                    oT.Size__IT_Size = Reader["IT_Size"].ToString();
                    oT.Rate__IT_Rate = Convert.ToDouble(Reader["IT_Rate"].ToString());
                    oT.SubTotal__IT_SubTotal = Convert.ToDouble(Reader["IT_SubTotal"].ToString());
                   
                    oT.Desc1__IT_Desc1 = Reader["IT_Desc1"].ToString();
                    oT.Desc2__IT_Desc2 = Reader["IT_Desc2"].ToString();
                    oT.Desc3__IT_Desc3 = Reader["IT_Desc3"].ToString();
                    oT.Desc4__IT_Desc4 = Reader["IT_Desc4"].ToString();
                    oT.Remark1__IT_Remark1 = Reader["IT_Remark1"].ToString();
                    oT.Extra1__IT_Extra1 = Reader["IT_Extra1"].ToString();
                    oT.Extra2__IT_Extra2 = Reader["IT_Extra2"].ToString();
                    oT.Extra4__IT_Extra4 = Reader["IT_Extra4"].ToString();
                    oT.Extra3__IT_Extra3 = Reader["IT_Extra3"].ToString();
                    oT.StockRemarks__IT_StockRemarks = Reader["IT_StockRemarks"].ToString();
                    oT.RefId__IT_refId = Convert.ToInt64(Reader["IT_RefId"].ToString());
                    oT.RefType__IT_RefType = Reader["IT_RefType"].ToString();
                    oT.Cleared__IT_Cleared = Reader["IT_CLeared"].ToString();
                    oT.ManualClear__IT_ManualCLeared = Reader["IT_ManualCLeared"].ToString();
                    oT.DiscPer__IT_DisPer = Convert.ToDouble(Reader["IT_DisPer"].ToString());
                    oT.VatPer__IT_VatPer = Convert.ToDouble(Reader["IT_VatPer"].ToString());
                    oT.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(Reader["IT_AddTaxPer"].ToString());
                    oT.DisAmt__IT_DisAmt = Convert.ToDouble(Reader["IT_DisAmt"].ToString());
                    oT.VatAmt__IT_VatAmt = Convert.ToDouble(Reader["IT_VatAmt"].ToString());
                    oT.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(Reader["IT_AddtaxAmt"].ToString());
                    oT.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(Reader["IT_ToatalRare1"].ToString());
                    oT.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(Reader["IT_ToatalRare2"].ToString());
                    oT.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(Reader["IT_ToatalRare3"].ToString());
                    oT.MRP__IT_MRP = Convert.ToDouble(Reader["IT_MRP"].ToString());
                    oT.PTS__IT_PTS = Convert.ToDouble(Reader["IT_PTS"].ToString());
                    oT.PTR__IT_PTR = Convert.ToDouble(Reader["IT_PTR"].ToString());
                    oT.FreeQty__IT_FreeQty = Convert.ToDouble(Reader["IT_FreeQty"].ToString());
                    // The indexer returns DBNull, not null, for a NULL column, so it is the
                    // empty-string test that skips missing dates. MfgDate then keeps whatever
                    // value a new JobworkTransaction starts with.
                    if (Reader["IT_MfgDate"] != null && Reader["IT_MfgDate"].ToString() != "")
                    {
                        oT.MfgDate__IT_MfgDate = Convert.ToDateTime(Reader["IT_MfgDate"].ToString());

                    }

                    // A NULL IT_Flag leaves Flag unset. A non-empty value that is not a whole
                    // number makes int.Parse throw, which ends in the catch block.
                    if (Reader["IT_Flag"].ToString() != "" && Reader["IT_Flag"] != null)
                    {
                        oT.Flag__IT_Flag = int.Parse(Reader["IT_Flag"].ToString());

                    }

                    // RefSrNo must be read here, before the sum query, because that query filters
                    // on it together with RefId and ItemId.
                    oT.RefSrNo__IT_RefSrNo = Convert.ToInt32(Reader["IT_RefSrNo"].ToString());



                    // Sums It_TotalPcs over lines of other transactions (It_id != Id) that point
                    // to the same RefId, RefSrNo and ItemId, so this transaction's own rows are
                    // not counted. For example, if two other transactions hold 40 and 25 pieces
                    // for that reference line, Cut becomes 65.
                    string Sqlsum = " select sum(It_TotalPcs) total from jobwork_transaction where It_RefId = " + oT.RefId__IT_refId + " ";
                    Sqlsum += "  and IT_RefSrNo = " + oT.RefSrNo__IT_RefSrNo + " and It_ItemId = " + oT.ItemId__IT_ItemId + " ";
                    Sqlsum += " and It_id != " + Id + " ";
                    // This query runs while the outer Reader is still open on its row. A
                    // MySqlConnection allows only one open reader at a time, so it goes through
                    // ConnectForReader(1) and not the outer reader's connection. cn is left
                    // pointing at this connection.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand Cmd0 = new MySqlCommand(Sqlsum, cn);
                    MySqlDataReader Reader0 = Cmd0.ExecuteReader();
                    while (Reader0.Read())
                    {
                        // An aggregate without GROUP BY returns exactly one row, so this loop runs
                        // once. SUM over no matching lines gives NULL, which reads as "", so Cut
                        // keeps the stored IT_Cut value read earlier.
                        if (Reader0["total"] != null && Reader0["total"].ToString() != "")
                        {
                            oT.Cut__IT_Cut = Convert.ToDouble(Reader0["total"].ToString());

                        }
                    }
                    
                    // Closing the nested reader each time lets the next outer row run its own sum
                    // query.
                    Reader0.Close();
                    // These piece counts come from the outer row as stored. They are not affected
                    // by the sum that replaced Cut.
                    oT.TotalPCS__IT_TotalPCS = Convert.ToDouble(Reader["IT_TotalPCS"].ToString());
                    oT.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(Reader["IT_DamagedPCS"].ToString());
                    oT.SortedPcs__IT_SortedPcs = Convert.ToDouble(Reader["IT_SortedPcs"].ToString());
                    oT.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(Reader["IT_RcvdPcs"].ToString());
                    lst.Add(oT);
                }
                // If no line matches Id, the loop never runs and an empty list is returned, not
                // null.
                Reader.Close();
                return (lst);
            }

               

            catch (Exception ex)
            {
                // The outer reader is closed only if it was opened and is still open, because the
                // failure may come before ExecuteReader or after Close. MessageBox.Show blocks
                // until the user dismisses it, and only then is the message written to the
                // exception log. Callers must treat null as failure, separate from an empty list.
                if (Reader != null && !Reader.IsClosed) Reader.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        #region "Read Transaction Item for AMI"

        /// <summary>
        /// Same load as Read_Transaction_ItemForEdit but with only one items join. Lines are kept
        /// even when their raw-material id has no items row, and RMName is never filled. MfgDate,
        /// Flag and RefSrNo are not read, and no sum query runs, so Cut is the stored IT_Cut.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_ItemForEdit_AMI(Int64 Id)
        {
            MySqlDataReader Reader = null;
            try
            {
                cn = objCmp.ConnectForReader();

                string Sql;
                List<JobworkTransaction> lst = new List<JobworkTransaction>();
                
                MySqlCommand Cmd;

                // Only the line's own item name is joined; the inner join on IT_ItemId still drops
                // lines whose item is missing from items.
                Sql = "select IT.*,I.IM_ItemName ItemName  ";
                Sql += " from jobwork_transaction  IT ,items I  ";
                Sql += " where IT.IT_ItemId = I.IM_ItemId   ";
               
                // Id is concatenated into the text as a number, with the same filter and
                // serial-number order as the first method.
                Sql = Sql + "   And IT.IT_Id=" + Id + " order by IT.IT_SrNo";

                Cmd = new MySqlCommand(Sql, cn);
                Reader = Cmd.ExecuteReader();

                while (Reader.Read())
                {
                    JobworkTransaction oT = new JobworkTransaction();

                    // Conversions follow the same rules as the first method: a NULL numeric column
                    // throws and makes the call return null, and NULL text columns become "".
                    oT.Id__IT_Id = Convert.ToInt64(Reader["IT_Id"].ToString());
                    oT.SrNo__IT_SrNo = Convert.ToInt32(Reader["IT_SrNo"].ToString());
                   
                    oT.RMItemId__IT_RMItemId = Convert.ToInt32(Reader["IT_RMItemId"].ToString());
                    oT.RMCut__IT_RMCut = Convert.ToDouble(Reader["IT_RMCut"].ToString());
                    oT.RMPcs__IT_RMPcs = Convert.ToDouble(Reader["IT_RMPcs"].ToString());
                    oT.RMPacking__IT_RMPacking = Convert.ToDouble(Reader["IT_RMPacking"].ToString());
                    oT.RMMtrs__IT_RMMtrs = Convert.ToDouble(Reader["IT_RMMtrs"].ToString());
                    oT.RMExtra1__IT_RMExtra1 = Reader["IT_RMExtra1"].ToString();
                    oT.RMExtra2__IT_RMExtra2 = Reader["IT_RMExtra2"].ToString();
                    oT.RMExtra3__IT_RMExtra3 = Reader["IT_RMExtra3"].ToString();

                    oT.ItemId__IT_ItemId = Convert.ToInt32(Reader["IT_ItemId"].ToString());
                    oT.ItemName = Reader["ItemName"].ToString();
                    oT.Pcs__IT_Pcs = Convert.ToDouble(Reader["IT_Pcs"].ToString());
                    oT.Packing__IT_Packing = Convert.ToDouble(Reader["IT_Packing"].ToString());
                    // Cut is taken directly from the row here; nothing later in this method
                    // replaces it.
                    oT.Cut__IT_Cut = Convert.ToDouble(Reader["IT_Cut"].ToString());
                    oT.Mtrs__IT_Mtrs = Convert.ToDouble(Reader["IT_Mtrs"].ToString());
                    oT.RateType__IT_RateType = Reader["IT_RateType"].ToString();
                    oT.InvQty__IT_InvQty = Convert.ToDouble(Reader["IT_InvQty"].ToString());
                    oT.StockQty__IT_StockQty = Convert.ToDouble(Reader["IT_StockQty"].ToString());
                    oT.Size__IT_Size = Reader["IT_Size"].ToString();
                    oT.Rate__IT_Rate = Convert.ToDouble(Reader["IT_Rate"].ToString());
                    oT.SubTotal__IT_SubTotal = Convert.ToDouble(Reader["IT_SubTotal"].ToString());
                   
                    oT.Desc1__IT_Desc1 = Reader["IT_Desc1"].ToString();
                    oT.Desc2__IT_Desc2 = Reader["IT_Desc2"].ToString();
                    oT.Desc3__IT_Desc3 = Reader["IT_Desc3"].ToString();
                    oT.Desc4__IT_Desc4 = Reader["IT_Desc4"].ToString();
                    oT.Remark1__IT_Remark1 = Reader["IT_Remark1"].ToString();
                    oT.Extra1__IT_Extra1 = Reader["IT_Extra1"].ToString();
                    oT.Extra2__IT_Extra2 = Reader["IT_Extra2"].ToString();
                    oT.Extra4__IT_Extra4 = Reader["IT_Extra4"].ToString();
                    oT.Extra3__IT_Extra3 = Reader["IT_Extra3"].ToString();
                    oT.StockRemarks__IT_StockRemarks = Reader["IT_StockRemarks"].ToString();
                    oT.RefId__IT_refId = Convert.ToInt64(Reader["IT_RefId"].ToString());
                    oT.RefType__IT_RefType = Reader["IT_RefType"].ToString();
                    oT.Cleared__IT_Cleared = Reader["IT_CLeared"].ToString();
                    oT.ManualClear__IT_ManualCLeared = Reader["IT_ManualCLeared"].ToString();
                    oT.DiscPer__IT_DisPer = Convert.ToDouble(Reader["IT_DisPer"].ToString());
                    oT.VatPer__IT_VatPer = Convert.ToDouble(Reader["IT_VatPer"].ToString());
                    oT.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(Reader["IT_AddTaxPer"].ToString());
                    oT.DisAmt__IT_DisAmt = Convert.ToDouble(Reader["IT_DisAmt"].ToString());
                    oT.VatAmt__IT_VatAmt = Convert.ToDouble(Reader["IT_VatAmt"].ToString());
                    oT.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(Reader["IT_AddtaxAmt"].ToString());
                    oT.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(Reader["IT_ToatalRare1"].ToString());
                    oT.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(Reader["IT_ToatalRare2"].ToString());
                    oT.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(Reader["IT_ToatalRare3"].ToString());
                    oT.MRP__IT_MRP = Convert.ToDouble(Reader["IT_MRP"].ToString());
                    oT.PTS__IT_PTS = Convert.ToDouble(Reader["IT_PTS"].ToString());
                    oT.PTR__IT_PTR = Convert.ToDouble(Reader["IT_PTR"].ToString());
                    oT.FreeQty__IT_FreeQty = Convert.ToDouble(Reader["IT_FreeQty"].ToString());

                    // The four piece-count columns are read as in the first method and must also
                    // be non-NULL to avoid a FormatException.
                    oT.TotalPCS__IT_TotalPCS = Convert.ToDouble(Reader["IT_TotalPCS"].ToString());
                    oT.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(Reader["IT_DamagedPCS"].ToString());
                    oT.SortedPcs__IT_SortedPcs = Convert.ToDouble(Reader["IT_SortedPcs"].ToString());
                    oT.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(Reader["IT_RcvdPcs"].ToString());

                    // Each row becomes a new object, so list entries share no state with one
                    // another.
                    lst.Add(oT);
                }
                Reader.Close();
                return (lst);
            }



            catch (Exception ex)
            {
                // Error handling matches the first method: close the reader if still open, show
                // the message, log it and return null.
                if (Reader != null && !Reader.IsClosed) Reader.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

    }
}
