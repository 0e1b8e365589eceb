/*
 * Reads every line of one jobwork transaction by its IT_Id from MySQL and returns them as a list
 * of JobworkTransaction objects ordered by IT_SrNo. All four readers follow the same steps: open a
 * reader connection through objCmp into the shared cn field, build the SQL, bind @Id, map each row
 * field by field, close the reader and return the list. The first three join stock_reference and
 * account_master to add the reference entry number, invoice number, date and account name; the
 * in-process reader joins unit_master instead. Any exception is shown in a dialog, written to the
 * exception log through the shared LogMessage field, and turned into a null result, so callers
 * must treat null as failure and an empty list as no matching lines.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Reflection;
using ABM6_Invoice.Defination;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// The joins are written as WHERE conditions, so they act as inner joins: a line is
        /// returned only when its item, the item's group, its raw-material item, a matching
        /// stock_reference row and that row's account all exist. If no line matches, an empty list
        /// is returned.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Process1_SOLMEREX(long Id)
        {
            try
            {
                // cn is a class field that each call overwrites, and the command below runs on
                // whatever connection it holds at that moment.
                cn = objCmp.ConnectForReader(0);

                string SQL = "";
                List<JobworkTransaction> objReturn = new List<JobworkTransaction>();

                // The aliases ItemName, GrpName and SuppName are read by name in the loop below,
                // so renaming an alias here breaks the mapping at run time, not at compile time.
                SQL = SQL + " select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ,G.IM_ItemName GrpName,G.IM_ItemId GrpId , " + Environment.NewLine;
                SQL = SQL + " AM.AM_AccName SuppName,SR.* " + Environment.NewLine;
                SQL = SQL + " from jobwork_transaction  IT ,items I,items I1, items G ,stock_reference SR,account_master AM  " + Environment.NewLine;
                // The group is looked up as another row of the items table: IM_grpno on the line's
                // item points at the IM_ItemId of the group row.
                SQL = SQL + " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId   " + Environment.NewLine;
                SQL = SQL + " And IT.IT_Id=@Id " + Environment.NewLine;
               
                // A stock_reference row must match on id, serial number and item, and on type as
                // well (next condition). A line missing any of these matches is dropped from the
                // result.
                SQL = SQL + " and SR.SR_Id = IT.IT_RefId and IT.IT_RefSrNo = SR.SR_SrNo and IT.IT_ItemId = SR.SR_ITemId " + Environment.NewLine;
           
                SQL = SQL + " and AM.AM_AccId = SR.SR_AccId  and IT.IT_RefType = SR.SR_Type  " + Environment.NewLine;

                SQL = SQL + " order by IT.IT_SrNo " + Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                // The Id is bound as a parameter, not concatenated into the SQL text.
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction tr = new JobworkTransaction();
                    // Every value goes through ToString and then Convert. A NULL column gives
                    // DBNull, whose ToString is an empty string, and Convert.ToInt32("") throws
                    // FormatException. For example, a line with a NULL IT_RefSrNo makes the whole
                    // call return null rather than skipping that line.
                    tr.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    tr.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    tr.EntryNo = dr["SR_RefNo"].ToString();
                    tr.InvoiceNo =dr["SR_InvNo"].ToString();
                    // The date comes from the stock reference row (SR_Date), not from a
                    // jobwork_transaction column. The string round trip uses the current culture
                    // for both ToString and ToDateTime.
                    tr.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["SR_Date"].ToString());
                    tr.RMItemId__IT_RMItemId = Convert.ToInt32(dr["SR_AccId"].ToString());
                    tr.RMName = dr["SuppName"].ToString();
                    tr.GrpName = dr["GrpName"].ToString();
                    tr.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    tr.ItemName = dr["ItemName"].ToString();
                    // SR_Type equals IT_RefType here because the join requires it, so either
                    // column gives the same value.
                    tr.RefType__IT_RefType = dr["SR_Type"].ToString();
                    tr.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    tr.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    tr.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    tr.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    tr.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    tr.Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    tr.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    tr.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    tr.InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    tr.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    tr.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    tr.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    tr.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    tr.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    tr.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    tr.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    tr.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    tr.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    tr.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    tr.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    tr.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    tr.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    tr.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    tr.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    objReturn.Add(tr);
                }
                // The reader is closed before returning. MySQL allows only one open reader per
                // connection, so later commands on cn depend on this step.
                dr.Close();
                return objReturn;
            }
            catch (Exception ex)
            {
                // The message records the runtime class name, the current method name found by
                // reflection, and the exception's message and source. For example: "Err ~
                // JobworkDL ~  Read_Transaction_Process1_SOLMEREX()  :   <message> Source :
                // <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log entry below is
                // written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null tells the caller the read failed; a successful read with no rows
                // returns an empty list instead.
                return null;
            }
        }

        /// <summary>
        /// Same as the SOLMEREX read but with no raw-material item join, so lines with an unknown
        /// IT_RMItemId are kept, and IT_RMExtra3 is read as well.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_OutProcess1_Quavalia(long Id)
        {
            try
            {
                // Connection handling matches the SOLMEREX read: cn is reassigned on every call.
                cn = objCmp.ConnectForReader(0);

                string SQL = "";
                List<JobworkTransaction> objReturn = new List<JobworkTransaction>();

                // No raw-material name column is selected here, because the second items join is
                // absent.
                SQL = SQL + " select IT.*,I.IM_ItemName ItemName ,G.IM_ItemName GrpName,G.IM_ItemId GrpId , " + Environment.NewLine;
                SQL = SQL + " AM.AM_AccName SuppName,SR.* " + Environment.NewLine;
                SQL = SQL + " from jobwork_transaction  IT ,items I, items G ,stock_reference SR,account_master AM  " + Environment.NewLine;
                // Only the line's item and its group are required to exist in items; IT_RMItemId
                // is not checked at all.
                SQL = SQL + " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId   " + Environment.NewLine;
                SQL = SQL + " And IT.IT_Id=@Id " + Environment.NewLine;

                // The stock reference and account joins are unchanged, so a line without a
                // matching reference row is still dropped.
                SQL = SQL + " and SR.SR_Id = IT.IT_RefId and IT.IT_RefSrNo = SR.SR_SrNo and IT.IT_ItemId = SR.SR_ITemId " + Environment.NewLine;

                SQL = SQL + " and AM.AM_AccId = SR.SR_AccId  and IT.IT_RefType = SR.SR_Type  " + Environment.NewLine;

                SQL = SQL + " order by IT.IT_SrNo " + Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                // The Id is bound as a parameter in the same way as in the other readers.
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction tr = new JobworkTransaction();
                    // The mapping below is the same as in the SOLMEREX read, with the same failure
                    // on NULL numeric or date columns.
                    tr.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    tr.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    tr.EntryNo = dr["SR_RefNo"].ToString();
                    tr.InvoiceNo = dr["SR_InvNo"].ToString();
                    tr.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["SR_Date"].ToString());
                    tr.RMItemId__IT_RMItemId = Convert.ToInt32(dr["SR_AccId"].ToString());
                    tr.RMName = dr["SuppName"].ToString();
                    tr.GrpName = dr["GrpName"].ToString();
                    tr.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    tr.ItemName = dr["ItemName"].ToString();
                    tr.RefType__IT_RefType = dr["SR_Type"].ToString();
                    tr.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    tr.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    tr.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    tr.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    tr.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    tr.Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    tr.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    tr.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    tr.InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    tr.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    tr.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    tr.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    tr.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    tr.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    tr.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    tr.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    tr.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    tr.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    tr.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    tr.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    tr.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    tr.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    tr.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    tr.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // Of the four readers, this is the only one that maps IT_RMExtra3. It comes
                    // through IT.*, so it needs that column to exist in jobwork_transaction.
                    tr.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                    objReturn.Add(tr);
                }
                // The reader is closed so that cn can run later commands.
                dr.Close();
                return objReturn;
            }
            catch (Exception ex)
            {
                // Error handling is the same as in the other readers: a dialog, then a log entry,
                // then null.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// The query and field mapping match Read_Transaction_Process1_SOLMEREX; only the method name
        /// differs.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_OutProcess1_MST(long Id)
        {
            try
            {
                // Like the other readers, this one overwrites the shared cn field.
                cn = objCmp.ConnectForReader(0);

                string SQL = "";
                List<JobworkTransaction> objReturn = new List<JobworkTransaction>();

                // This query text is the same as the SOLMEREX query, so a change to one has to be
                // made in both to keep them returning the same lines.
                SQL = SQL + " select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ,G.IM_ItemName GrpName,G.IM_ItemId GrpId , " + Environment.NewLine;
                SQL = SQL + " AM.AM_AccName SuppName,SR.* " + Environment.NewLine;
                SQL = SQL + " from jobwork_transaction  IT ,items I,items I1, items G ,stock_reference SR,account_master AM  " + Environment.NewLine;
                // As in the SOLMEREX read, the raw-material join only filters out lines whose
                // IT_RMItemId has no item.
                SQL = SQL + " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId   " + Environment.NewLine;
                SQL = SQL + " And IT.IT_Id=@Id " + Environment.NewLine;

                SQL = SQL + " and SR.SR_Id = IT.IT_RefId and IT.IT_RefSrNo = SR.SR_SrNo and IT.IT_ItemId = SR.SR_ITemId " + Environment.NewLine;

                SQL = SQL + " and AM.AM_AccId = SR.SR_AccId  and IT.IT_RefType = SR.SR_Type  " + Environment.NewLine;

                SQL = SQL + " order by IT.IT_SrNo " + Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                // @Id is the only parameter. It filters the lines and the joins supply everything
                // else.
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction tr = new JobworkTransaction();
                    // The mapping matches the SOLMEREX read line for line, including where each
                    // value comes from.
                    tr.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    tr.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    tr.EntryNo = dr["SR_RefNo"].ToString();
                    tr.InvoiceNo = dr["SR_InvNo"].ToString();
                    tr.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["SR_Date"].ToString());
                    tr.RMItemId__IT_RMItemId = Convert.ToInt32(dr["SR_AccId"].ToString());
                    tr.RMName = dr["SuppName"].ToString();
                    tr.GrpName = dr["GrpName"].ToString();
                    tr.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    tr.ItemName = dr["ItemName"].ToString();
                    tr.RefType__IT_RefType = dr["SR_Type"].ToString();
                    tr.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    tr.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    tr.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    tr.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    tr.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    tr.Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    tr.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    tr.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    tr.InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    tr.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    tr.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    tr.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    tr.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    tr.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    tr.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    tr.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    tr.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    tr.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    tr.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    tr.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    tr.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    tr.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    tr.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    tr.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    objReturn.Add(tr);
                }
                // Closing the reader here keeps the connection free for the next command.
                dr.Close();
                return objReturn;
            }
            catch (Exception ex)
            {
                // The reflected method name in the message tells this reader apart from the
                // SOLMEREX one, whose query is the same.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// This reader differs from the other three. It has no stock_reference or account_master
        /// join, so it does not set EntryNo, InvoiceNo, MfgDate, RMName or RefType. It adds the
        /// unit name, GrpId, UnitId, Flag, Color and the 4XL quantity.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_InProcess1_MST(long Id)
        {
            try
            {
                // cn is again overwritten by a fresh reader connection.
                cn = objCmp.ConnectForReader(0);

                string SQL = "";
                List<JobworkTransaction> objReturn = new List<JobworkTransaction>();

                // SQL is assigned here rather than appended; because it starts empty, the result
                // is the same.
                SQL = " select IT.*,I.IM_ItemName ItemName,G.IM_ItemName GrpName,G.IM_ItemId GrpId ,UM.UM_Unit Unit" + Environment.NewLine;
                SQL = SQL + " from jobwork_transaction  IT ,items I, items G,unit_master UM  " + Environment.NewLine;
                // The unit_master join is an inner join, so a line whose IT_UnitId has no unit row
                // is not returned.
                SQL = SQL + " where IT.IT_ItemId = I.IM_ItemId and I.IM_grpno = G.IM_ItemId and UM.UM_Id = IT.IT_UnitId  " + Environment.NewLine;

                SQL = SQL + " And IT.IT_Id=@Id " + Environment.NewLine;

                SQL = SQL + " order by IT.IT_SrNo " + Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                // Only @Id filters the lines; there is no reference type or serial condition here.
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction tr = new JobworkTransaction();
                    // IT_RefSrNo and IT_RefId are read straight from the transaction line, with no
                    // lookup of the reference row they point to.
                    tr.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    tr.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    // GrpId is kept as a string, taken from the group row's IM_ItemId through the
                    // GrpId alias.
                    tr.GrpId = dr["GrpId"].ToString();
                    tr.GrpName = dr["GrpName"].ToString();
                    tr.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    tr.UnitId__IT_UnitId = Convert.ToInt32(dr["IT_UnitId"].ToString());
                    tr.ItemName = dr["ItemName"].ToString();
                    // Unit is the UM_Unit text from unit_master, while UnitId on the line above is
                    // the raw IT_UnitId.
                    tr.Unit = dr["Unit"].ToString();
                    tr.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    tr.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    tr.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    tr.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    tr.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    tr.Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    tr.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    tr.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    tr.InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    tr.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    tr.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    tr.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    tr.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    tr.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    tr.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    tr.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    tr.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    tr.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    tr.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    tr.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    tr.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    tr.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    // The column is spelled IT_Cleared here, while the other three readers ask for
                    // IT_CLeared.
                    tr.Cleared__IT_Cleared = dr["IT_Cleared"].ToString();
                    tr.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // IT_Flag is parsed as an int, so a NULL or non-integer value sends the whole
                    // call to the catch block.
                    tr.Flag__IT_Flag = Convert.ToInt32(dr["IT_Flag"].ToString());
                    tr.Color__IT_Color = dr["IT_Color"].ToString();
                    // IT_4XL is parsed as a double. Like the other numeric columns, a NULL value
                    // makes the call return null.
                    tr.FourXL__IT_4XL = Convert.ToDouble(dr["IT_4XL"].ToString());
                    objReturn.Add(tr);
                }
                // The reader is closed only after every row has been mapped into the list.
                dr.Close();
                return objReturn;
            }
            catch (Exception ex)
            {
                // The error text, dialog and log entry follow the same pattern as the other three
                // readers.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
