/*
 * Reads the line items of one jobwork transaction from MySQL into a list of JobworkTransaction
 * objects. Both public methods build the same joined select over jobwork_transaction, items and
 * unit_master, filtered by IT_Id and ordered by IT_SrNo. Each column is read by name, turned into
 * text, and converted to the property's type. Before querying, each method assigns the shared
 * instance field it passes to the command from objCmp.ConnectForReader(0). Any exception closes
 * the reader, shows and logs a message and returns null, while an Id with no matching rows returns
 * an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Builds one JobworkTransaction for each row whose IT_Id equals Id. Any failure in
        /// connecting, querying or converting gives null instead of a partial list, so callers must
        /// test for null before iterating.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_dalrador(Int64 Id)
        {
            // Declared outside the try so the catch block can close the reader if the failure
            // comes after ExecuteReader has opened it.
            MySqlDataReader rs = null;
            try
            {
                // Assigns the shared instance field that the command below uses, replacing
                // whatever an earlier call left in it.
                cn = objCmp.ConnectForReader(0);

                string sqlstmt; List<JobworkTransaction> list = new List<JobworkTransaction>();
                // The joins in the where clause are inner joins, so a transaction row whose
                // IT_ItemId has no match in items, or whose IT_UnitId has no match in unit_master,
                // is left out. ItemName and UnitName are the aliases read back in the loop.
                sqlstmt = "select IT.*,I.IM_ItemName ItemName,UM.UM_Unit UnitName ";
                sqlstmt += " from jobwork_transaction  IT ,items I ,unit_master UM";
                sqlstmt += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_UnitId = UM.UM_Id  ";
                //For Master
              
                sqlstmt += "   And IT.IT_Id=" + Id + " order by IT.IT_SrNo";
                // The Id is appended as its decimal text, so Id 42 gives a statement ending in
                // "And IT.IT_Id=42 order by IT.IT_SrNo".
                MySqlCommand cmd = new MySqlCommand(sqlstmt, cn);

                rs = cmd.ExecuteReader();
                // Each Read moves to the next row, so the list is filled in IT_SrNo order.
                while (rs.Read())
                {
                    JobworkTransaction _struct = new JobworkTransaction();

                    // A NULL column comes back as DBNull, whose text is empty. String properties
                    // then get "", but the Convert calls on numeric properties throw
                    // FormatException, and the whole call ends in the catch with null.
                    _struct.Id__IT_Id = Convert.ToInt64(rs["IT_Id"].ToString());
                    _struct.SrNo__IT_SrNo = Convert.ToInt32(rs["IT_SrNo"].ToString());
                    _struct.RMItemId__IT_RMItemId = Convert.ToInt32(rs["IT_RMItemId"].ToString());
                    _struct.RMCut__IT_RMCut = Convert.ToDouble(rs["IT_RMCut"].ToString());
                    _struct.RMPcs__IT_RMPcs = Convert.ToDouble(rs["IT_RMPcs"].ToString());
                    _struct.RMPacking__IT_RMPacking = Convert.ToDouble(rs["IT_RMPacking"].ToString());
                    _struct.RMMtrs__IT_RMMtrs = Convert.ToDouble(rs["IT_RMMtrs"].ToString());
                    _struct.RMExtra1__IT_RMExtra1 = rs["IT_RMExtra1"].ToString();
                    _struct.RMExtra2__IT_RMExtra2 = rs["IT_RMExtra2"].ToString();
                    _struct.RMExtra3__IT_RMExtra3 = rs["IT_RMExtra3"].ToString();

                    // Int32 conversions throw OverflowException for stored values outside the int
                    // range, which also ends the call with null. IT_Id and IT_RefId are read as
                    // Int64 instead.
                    _struct.ItemId__IT_ItemId = Convert.ToInt32(rs["IT_ItemId"].ToString());
                    _struct.ItemName = rs["ItemName"].ToString();
                    _struct.Unit = rs["UnitName"].ToString();
                    _struct.UnitId__IT_UnitId = Convert.ToInt32(rs["IT_UnitId"].ToString());
                    _struct.Pcs__IT_Pcs = Convert.ToDouble(rs["IT_Pcs"].ToString());
                    _struct.Packing__IT_Packing = Convert.ToDouble(rs["IT_Packing"].ToString());
                    _struct.Cut__IT_Cut = Convert.ToDouble(rs["IT_Cut"].ToString());
                    _struct.Mtrs__IT_Mtrs = Convert.ToDouble(rs["IT_Mtrs"].ToString());
                    _struct.RateType__IT_RateType = rs["IT_RateType"].ToString();
                    _struct.InvQty__IT_InvQty = Convert.ToDouble(rs["IT_InvQty"].ToString());
                    _struct.StockQty__IT_StockQty = Convert.ToDouble(rs["IT_StockQty"].ToString());
                    _struct.Rate__IT_Rate = Convert.ToDouble(rs["IT_Rate"].ToString());
                    _struct.SubTotal__IT_SubTotal = Convert.ToDouble(rs["IT_SubTotal"].ToString());
                    _struct.Desc1__IT_Desc1 = rs["IT_Desc1"].ToString();
                    _struct.Desc2__IT_Desc2 = rs["IT_Desc2"].ToString();
                    _struct.Desc3__IT_Desc3 = rs["IT_Desc3"].ToString();
                    _struct.Desc4__IT_Desc4 = rs["IT_Desc4"].ToString();
                    _struct.Remark1__IT_Remark1 = rs["IT_Remark1"].ToString();
                    // NULL and empty text both leave Size as "". For a NULL column the reader
                    // gives DBNull rather than null, so the empty-text test is the one that
                    // decides.
                    if (rs["IT_Size"] != null && rs["IT_Size"].ToString() != "")
                    {
                        _struct.Size__IT_Size = rs["IT_Size"].ToString();
                    }
                    else
                    {
                        _struct.Size__IT_Size = "";
                    }
                    _struct.Extra1__IT_Extra1 = rs["IT_Extra1"].ToString();
                    _struct.Extra2__IT_Extra2 = rs["IT_Extra2"].ToString();
                    _struct.Extra4__IT_Extra4 = rs["IT_Extra4"].ToString();
                    _struct.Extra3__IT_Extra3 = rs["IT_Extra3"].ToString();
                    _struct.StockRemarks__IT_StockRemarks = rs["IT_StockRemarks"].ToString();
                    _struct.RefId__IT_refId = Convert.ToInt64(rs["IT_RefId"].ToString());
                    _struct.RefType__IT_RefType = rs["IT_RefType"].ToString();
                    // Cleared and ManualClear keep the raw column text with no conversion, looked
                    // up under the names IT_CLeared and IT_ManualCLeared as written.
                    _struct.Cleared__IT_Cleared = rs["IT_CLeared"].ToString();

                    _struct.ManualClear__IT_ManualCLeared = rs["IT_ManualCLeared"].ToString();

                    //Taxation Information
                    _struct.DiscPer__IT_DisPer = Convert.ToDouble(rs["IT_DisPer"].ToString());
                    _struct.VatPer__IT_VatPer = Convert.ToDouble(rs["IT_VatPer"].ToString());
                    _struct.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(rs["IT_AddTaxPer"].ToString());

                    _struct.DisAmt__IT_DisAmt = Convert.ToDouble(rs["IT_DisAmt"].ToString());
                    _struct.VatAmt__IT_VatAmt = Convert.ToDouble(rs["IT_VatAmt"].ToString());
                    _struct.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(rs["IT_AddtaxAmt"].ToString());

                    // The three ToatalRare values are copied as stored; nothing here recomputes
                    // them from the rate, quantities or tax percentages above.
                    _struct.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(rs["IT_ToatalRare1"].ToString());
                    _struct.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(rs["IT_ToatalRare2"].ToString());
                    _struct.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(rs["IT_ToatalRare3"].ToString());
                    //End Taxation Information

                    _struct.MRP__IT_MRP = Convert.ToDouble(rs["IT_MRP"].ToString());
                    _struct.PTS__IT_PTS = Convert.ToDouble(rs["IT_PTS"].ToString());
                    _struct.PTR__IT_PTR = Convert.ToDouble(rs["IT_PTR"].ToString());
                    _struct.FreeQty__IT_FreeQty = Convert.ToDouble(rs["IT_FreeQty"].ToString());
                    // MfgDate is assigned only when the column has text, so for a NULL date this
                    // method leaves the property as the new object set it. A stored date goes
                    // through its text form and back through Convert.ToDateTime.
                    if (rs["IT_MfgDate"] != null && rs["IT_MfgDate"].ToString() != "")
                    {
                        _struct.MfgDate__IT_MfgDate = Convert.ToDateTime(rs["IT_MfgDate"].ToString());
                    }

                    // Flag is set only for non-empty text. int.Parse accepts whole numbers only,
                    // so text such as "1.5" throws and the call returns null.
                    if (rs["IT_Flag"].ToString() != "" && rs["IT_Flag"] != null)
                    {
                        _struct.Flag__IT_Flag = int.Parse(rs["IT_Flag"].ToString());
                    }
                    _struct.TotalPCS__IT_TotalPCS = Convert.ToDouble(rs["IT_TotalPCS"].ToString());
                    _struct.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(rs["IT_DamagedPCS"].ToString());
                    _struct.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(rs["IT_RcvdPcs"].ToString());
                    _struct.RefSrNo__IT_RefSrNo = Convert.ToInt32(rs["IT_RefSrNo"].ToString());
                    // A row is added only after all of its columns have converted. A failure part
                    // way through any row discards the whole list, because the catch returns null.
                    list.Add(_struct);
                }
                // The reader is closed before the list is returned; on this path the catch never
                // runs.
                rs.Close(); return list;
            }
            catch (Exception ex)
            {
                if (rs != null) rs.Close();
                // GetCurrentMethod().Name puts this method's own name into the message, so the log
                // shows which of the two readers failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The dialog is modal, so the log entry below is written only after the user
                // closes it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null rather than an empty list lets callers tell a failed read from a
                // transaction that has no items.
                return null;
            }
        }

        /// <summary>
        /// This runs the same query and the same column mapping as Read_Transaction_Item_dalrador.
        /// A change to either the query or the mapping has to be made in both methods to keep their
        /// results identical.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_Process2(Int64 Id)
        {
            // As in the first method, declared before the try so the catch can close a reader that
            // was already opened.
            MySqlDataReader rs = null;
            try
            {
                // Assigns the same shared field as the other reader, so calling the two methods in
                // turn leaves the later call's value in place.
                cn = objCmp.ConnectForReader(0);

                string sqlstmt; List<JobworkTransaction> list = new List<JobworkTransaction>();
                sqlstmt = "select IT.*,I.IM_ItemName ItemName,UM.UM_Unit UnitName ";
                sqlstmt += " from jobwork_transaction  IT ,items I ,unit_master UM";
                // The same inner joins apply, so rows with no matching items or unit_master entry
                // are excluded here too.
                sqlstmt += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_UnitId = UM.UM_Id  ";
                //For Master

                sqlstmt += "   And IT.IT_Id=" + Id + " order by IT.IT_SrNo";
                // For Id 7 the finished statement ends with "And IT.IT_Id=7 order by IT.IT_SrNo".
                MySqlCommand cmd = new MySqlCommand(sqlstmt, cn);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    JobworkTransaction _struct = new JobworkTransaction();

                    // A NULL in any numeric column makes its Convert call throw, which ends the
                    // whole read with null rather than skipping that row.
                    _struct.Id__IT_Id = Convert.ToInt64(rs["IT_Id"].ToString());
                    _struct.SrNo__IT_SrNo = Convert.ToInt32(rs["IT_SrNo"].ToString());
                    _struct.RMItemId__IT_RMItemId = Convert.ToInt32(rs["IT_RMItemId"].ToString());
                    _struct.RMCut__IT_RMCut = Convert.ToDouble(rs["IT_RMCut"].ToString());
                    _struct.RMPcs__IT_RMPcs = Convert.ToDouble(rs["IT_RMPcs"].ToString());
                    _struct.RMPacking__IT_RMPacking = Convert.ToDouble(rs["IT_RMPacking"].ToString());
                    _struct.RMMtrs__IT_RMMtrs = Convert.ToDouble(rs["IT_RMMtrs"].ToString());
                    _struct.RMExtra1__IT_RMExtra1 = rs["IT_RMExtra1"].ToString();
                    _struct.RMExtra2__IT_RMExtra2 = rs["IT_RMExtra2"].ToString();
                    _struct.RMExtra3__IT_RMExtra3 = rs["IT_RMExtra3"].ToString();

                    _struct.ItemId__IT_ItemId = Convert.ToInt32(rs["IT_ItemId"].ToString());
                    _struct.ItemName = rs["ItemName"].ToString();
                    _struct.Unit = rs["UnitName"].ToString();
                    _struct.UnitId__IT_UnitId = Convert.ToInt32(rs["IT_UnitId"].ToString());
                    _struct.Pcs__IT_Pcs = Convert.ToDouble(rs["IT_Pcs"].ToString());
                    _struct.Packing__IT_Packing = Convert.ToDouble(rs["IT_Packing"].ToString());
                    _struct.Cut__IT_Cut = Convert.ToDouble(rs["IT_Cut"].ToString());
                    _struct.Mtrs__IT_Mtrs = Convert.ToDouble(rs["IT_Mtrs"].ToString());
                    _struct.RateType__IT_RateType = rs["IT_RateType"].ToString();
                    _struct.InvQty__IT_InvQty = Convert.ToDouble(rs["IT_InvQty"].ToString());
                    _struct.StockQty__IT_StockQty = Convert.ToDouble(rs["IT_StockQty"].ToString());
                    _struct.Rate__IT_Rate = Convert.ToDouble(rs["IT_Rate"].ToString());
                    _struct.SubTotal__IT_SubTotal = Convert.ToDouble(rs["IT_SubTotal"].ToString());
                    _struct.Desc1__IT_Desc1 = rs["IT_Desc1"].ToString();
                    _struct.Desc2__IT_Desc2 = rs["IT_Desc2"].ToString();
                    _struct.Desc3__IT_Desc3 = rs["IT_Desc3"].ToString();
                    _struct.Desc4__IT_Desc4 = rs["IT_Desc4"].ToString();
                    _struct.Remark1__IT_Remark1 = rs["IT_Remark1"].ToString();
                    // Empty and NULL sizes both end up as "".
                    if (rs["IT_Size"] != null && rs["IT_Size"].ToString() != "")
                    {
                        _struct.Size__IT_Size = rs["IT_Size"].ToString();
                    }
                    else
                    {
                        _struct.Size__IT_Size = "";
                    }
                    _struct.Extra1__IT_Extra1 = rs["IT_Extra1"].ToString();
                    _struct.Extra2__IT_Extra2 = rs["IT_Extra2"].ToString();
                    _struct.Extra4__IT_Extra4 = rs["IT_Extra4"].ToString();
                    _struct.Extra3__IT_Extra3 = rs["IT_Extra3"].ToString();
                    _struct.StockRemarks__IT_StockRemarks = rs["IT_StockRemarks"].ToString();
                    _struct.RefId__IT_refId = Convert.ToInt64(rs["IT_RefId"].ToString());
                    _struct.RefType__IT_RefType = rs["IT_RefType"].ToString();
                    _struct.Cleared__IT_Cleared = rs["IT_CLeared"].ToString();

                    _struct.ManualClear__IT_ManualCLeared = rs["IT_ManualCLeared"].ToString();

                    //Taxation Information
                    _struct.DiscPer__IT_DisPer = Convert.ToDouble(rs["IT_DisPer"].ToString());
                    _struct.VatPer__IT_VatPer = Convert.ToDouble(rs["IT_VatPer"].ToString());
                    _struct.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(rs["IT_AddTaxPer"].ToString());

                    _struct.DisAmt__IT_DisAmt = Convert.ToDouble(rs["IT_DisAmt"].ToString());
                    _struct.VatAmt__IT_VatAmt = Convert.ToDouble(rs["IT_VatAmt"].ToString());
                    _struct.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(rs["IT_AddtaxAmt"].ToString());

                    _struct.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(rs["IT_ToatalRare1"].ToString());
                    _struct.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(rs["IT_ToatalRare2"].ToString());
                    _struct.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(rs["IT_ToatalRare3"].ToString());
                    //End Taxation Information

                    _struct.MRP__IT_MRP = Convert.ToDouble(rs["IT_MRP"].ToString());
                    _struct.PTS__IT_PTS = Convert.ToDouble(rs["IT_PTS"].ToString());
                    _struct.PTR__IT_PTR = Convert.ToDouble(rs["IT_PTR"].ToString());
                    _struct.FreeQty__IT_FreeQty = Convert.ToDouble(rs["IT_FreeQty"].ToString());
                    // A missing MfgDate leaves the property unassigned by this method rather than
                    // causing a failure.
                    if (rs["IT_MfgDate"] != null && rs["IT_MfgDate"].ToString() != "")
                    {
                        _struct.MfgDate__IT_MfgDate = Convert.ToDateTime(rs["IT_MfgDate"].ToString());
                    }

                    // Flag text that is not a whole number makes int.Parse throw, and the call
                    // returns null.
                    if (rs["IT_Flag"].ToString() != "" && rs["IT_Flag"] != null)
                    {
                        _struct.Flag__IT_Flag = int.Parse(rs["IT_Flag"].ToString());
                    }
                    _struct.TotalPCS__IT_TotalPCS = Convert.ToDouble(rs["IT_TotalPCS"].ToString());
                    _struct.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(rs["IT_DamagedPCS"].ToString());
                    _struct.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(rs["IT_RcvdPcs"].ToString());
                    _struct.RefSrNo__IT_RefSrNo = Convert.ToInt32(rs["IT_RefSrNo"].ToString());
                    list.Add(_struct);
                }
                // The rows come back in serial-number order, and the reader is released before
                // returning.
                rs.Close(); return list;
            }
            catch (Exception ex)
            {
                if (rs != null) rs.Close();
                // Here the method name in the message is Read_Transaction_Item_Process2, which is
                // what separates these log entries from the first reader's.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null means the read failed; an empty list means no rows matched the Id.
                return null;
            }
        }
    }
}
