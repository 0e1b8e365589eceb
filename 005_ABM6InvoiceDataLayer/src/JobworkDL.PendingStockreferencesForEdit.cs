/*
 * Loads stock_reference rows joined with their item names, so that a jobwork document can pick up
 * or re-edit the meters still pending against earlier references. The two ForEdit methods return
 * the uncleared rows of an account plus any rows that the document with id Id already references.
 * For each row they run three nested queries: meters taken by other documents, meters taken by
 * this document, and this document's own reference number and remarks. The two ForLastYearBill
 * methods read only the row with the given id and fill the meter fields from that row alone. All
 * four share the class fields cn, objCmp, LogMessage and oGlobal, and on any exception they show
 * and log a message and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;


using LorraTor;
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
using ABM6_Voucher;
using ABM6_Account.Defination;
using ABM6_Item.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        #region Functions For Reference

        /// <summary>
        /// Returns the pending references for the document being edited, identified by Id with type
        /// Prefix, for account AccId. An empty list means no row matched, while null means an
        /// exception was shown and logged, so callers must tell the two apart.
        /// </summary>
        public List<ABM6_Voucher.Defination.Stockreference> Read_Pending_Stockreferences_ForEdit_ZALDANO(Int64 Id, String strFlag, Int64 AccId, String Prefix)
        {
            try
            {
                // The main reader runs on the connection from ConnectForReader(0). cn is
                // reassigned inside the loop, so after the first row the field no longer holds
                // this connection.
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Voucher.Defination.Stockreference> objList = new List<ABM6_Voucher.Defination.Stockreference>();

                String strPrcNo = "select SR.*,I.IM_ItemName  ItemName from stock_reference SR,items I where ";
                // First branch: open rows of the account whose type equals strFlag and that are
                // cleared neither automatically nor manually. @Flag is one parameter, so the IN
                // list holds exactly one value, the whole strFlag string.
                strPrcNo += "( (SR.SR_AccId=" + AccId + " and SR.SR_Type IN (@Flag) and SR.SR_Clear='F' and SR.SR_ManualClear='F')";
                // Second branch: rows that the edited document itself points to, so references it
                // already consumed still appear even when they are now cleared. The row's id and
                // its type are each tested by a separate subquery.
                strPrcNo += " or ( SR.SR_Id in (Select SR_RefId from stock_reference where ";
                strPrcNo += " SR_Id=" + Id + " and SR_Type=@Prefix)";
                strPrcNo += " and SR.SR_Type in (Select SR_RefType from stock_reference where SR_Id=" + Id + " and SR_Type=@Prefix) ))";
                // The join to items drops any reference whose item id has no items row, in either
                // branch.
                strPrcNo += " and SR.SR_ItemId = I.IM_ItemId ";
                // This ordering, by date and then invoice number, is the order of the returned
                // list.
                strPrcNo += " order by SR.SR_Date,SR.SR_InvNo";

                MySqlCommand cmd = new MySqlCommand(strPrcNo, cn);
                cmd.Parameters.AddWithValue("@Flag", strFlag);
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Voucher.Defination.Stockreference objNew = new ABM6_Voucher.Defination.Stockreference();

                    // Every column is read through ToString and then parsed. A NULL column yields
                    // an empty string, so the int and double parses throw and the whole call ends
                    // in the catch.
                    objNew.Id__SR_Id = Convert.ToInt64(dr["SR_Id"].ToString());
                    objNew.MacId__SR_MacId = int.Parse(dr["SR_MacId"].ToString());
                    objNew.RecId__SR_RecId = int.Parse(dr["SR_RecId"].ToString());
                    objNew.UserId__SR_UserId = int.Parse(dr["SR_UserId"].ToString());
                    objNew.Year__SR_Year = dr["SR_Year"].ToString();
                    objNew.Type__SR_Type = dr["SR_Type"].ToString();
                    // AccId and ItemId pass through Convert.ToInt32 before widening to long, so a
                    // stored value outside the Int32 range throws OverflowException.
                    objNew.AccId__SR_AccId = (long)Convert.ToInt32(dr["SR_AccId"].ToString());
                    objNew.InvNo__SR_InvNo = dr["SR_InvNo"].ToString();
                    // A NULL date comes back as DBNull, whose string is empty, so Date__SR_Date
                    // keeps whatever value a new Stockreference holds.
                    if (dr["SR_Date"] != null && dr["SR_Date"].ToString() != "")
                    {
                        objNew.Date__SR_Date = Convert.ToDateTime(dr["SR_Date"].ToString());
                    }
                    objNew.ItemId__SR_ItemId = (long)Convert.ToInt32(dr["SR_ItemId"].ToString());
                    objNew.ItemName = dr["ItemName"].ToString();
                    objNew.SrNo__SR_SRNo = int.Parse(dr["SR_SRNo"].ToString());
                    objNew.BaleNo__SR_BaleNo = dr["SR_BaleNo"].ToString();
                    objNew.RefNo__SR_RefNo = dr["SR_RefNo"].ToString();
                    objNew.Qty__SR_Qty = Convert.ToDouble(dr["SR_Qty"].ToString());
                    objNew.Mtrs__SR_Mtrs = Convert.ToDouble(dr["SR_Mtrs"].ToString());
                    objNew.Rate__SR_Rate = Convert.ToDouble(dr["SR_Rate"].ToString());
                    objNew.RefId__SR_RefId = Convert.ToInt64(dr["SR_RefId"].ToString());
                    objNew.RefType__SR_RefType = dr["SR_RefType"].ToString();
                    objNew.Remarks__SR_Remarks = dr["SR_Remarks"].ToString();
                    objNew.Clear__SR_Clear = dr["SR_Clear"].ToString();
                    objNew.ManualClear__SR_ManualClear = dr["SR_ManualClear"].ToString();

                    // The nested queries are sent while dr is still open, and Connector/NET allows
                    // one open reader per connection. They therefore go through
                    // ConnectForReader(1) and (2) rather than index 0.
                    cn = objCmp.ConnectForReader(1);
                    // Meters already received against this row by other documents. These are rows
                    // that point back to it by id and type, for the same item and serial number,
                    // excluding the document with id Id.
                    String strSql = "select Sum(SR_Mtrs) from stock_reference  where SR_RefId=" + objNew.Id__SR_Id + " and SR_RefType in (@RefType) and SR_ItemId = " + objNew.ItemId__SR_ItemId + " and SR_SrNO = " + objNew.SrNo__SR_SRNo + " and SR_Id  != " + Id;
                    MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                    // @RefType is the source row's own type, matched against the SR_RefType of the
                    // rows that refer to it.
                    cmd1.Parameters.AddWithValue("@RefType", objNew.Type__SR_Type);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    dr1.Read();
                    // SUM over no rows returns NULL, which is read here as DBNull, so a row that
                    // nothing has referenced yet gets 0.
                    if (dr1.GetValue(0) is System.DBNull)
                    {
                        objNew.RcvdMtrs = 0;
                    }
                    else
                    {
                        objNew.RcvdMtrs = Double.Parse(dr1.GetValue(0).ToString());
                    }
                    dr1.Close();

                    // The same sum restricted to the edited document, giving the meters it
                    // currently takes from this row.
                    cn = objCmp.ConnectForReader(2);
                    strSql = "select Sum(SR_Mtrs) from stock_reference  where SR_RefId=" + objNew.Id__SR_Id + " and SR_RefType in (@RefType) and SR_ItemId = " + objNew.ItemId__SR_ItemId + " and SR_SrNO = " + objNew.SrNo__SR_SRNo + " and SR_Id  = " + Id;
                    MySqlCommand cmd2 = new MySqlCommand(strSql, cn);
                    cmd2.Parameters.AddWithValue("@RefType", objNew.Type__SR_Type);
                    MySqlDataReader dr2 = cmd2.ExecuteReader();
                    dr2.Read();
                    if (dr2.GetValue(0) is System.DBNull)
                    {
                        objNew.CurrentMtrs = 0;
                    }
                    else
                    {
                        objNew.CurrentMtrs = Double.Parse(dr2.GetValue(0).ToString());
                    }
                    dr2.Close();
                    // PendingMtrs subtracts only other documents' meters, so the edited document's
                    // own share still counts as available. Example: Mtrs 100, other documents 30
                    // and this document 20 give RcvdMtrs 30, CurrentMtrs 20 and PendingMtrs 70.
                    objNew.PendingMtrs = objNew.Mtrs__SR_Mtrs - objNew.RcvdMtrs;

                    cn = objCmp.ConnectForReader(1);
                    // Reads the edited document's rows that point at this reference, so the
                    // returned item carries that document's reference number and remarks instead
                    // of the source row's.
                    strSql = "select * from stock_reference  where SR_RefId=" + objNew.Id__SR_Id + " and SR_RefType in (@RefType) and SR_ItemId = " + objNew.ItemId__SR_ItemId + " and SR_SrNO = " + objNew.SrNo__SR_SRNo + " and SR_Id  = " + Id;
                    MySqlCommand cmd3 = new MySqlCommand(strSql, cn);
                    cmd3.Parameters.AddWithValue("@RefType", objNew.Type__SR_Type);
                    MySqlDataReader dr3 = cmd3.ExecuteReader();
                    // If several rows match, the last one read wins. If none match, RefNo and
                    // Remarks keep the source row's values.
                    while (dr3.Read())
                    {
                        objNew.RefNo__SR_RefNo = dr3["SR_RefNo"].ToString();
                        objNew.Remarks__SR_Remarks = dr3["SR_Remarks"].ToString();
                    }
                    dr3.Close();

                    objList.Add(objNew);
                }
                dr.Close();

                return objList;
            }
            catch (Exception ex)
            {
                // The message names the runtime class and this method. It is shown in a message
                // box, which blocks until dismissed, and is then written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null, not an empty list, signals failure to the caller.
                return null;
            }
        }

        /// <summary>
        /// Gives the same result as the ZALDANO edit method, with two differences: the type filter
        /// can list several types, and only items whose IM_GrpNo equals oGlobal.ItemGroupP are
        /// kept.
        /// </summary>
        public List<ABM6_Voucher.Defination.Stockreference> Read_Pending_Stockreferences_ForEdit_VELLAVAN(Int64 Id, String strFlag, Int64 AccId, String Prefix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Voucher.Defination.Stockreference> objList = new List<ABM6_Voucher.Defination.Stockreference>();

                // The command is created and given its connection before the SQL is built, because
                // AddInParameters receives cmd while the text is assembled. CommandText is
                // assigned only afterwards.
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cn;
                String strPrcNo = "select SR.*,I.IM_ItemName  ItemName from stock_reference SR,items I where ";
                // Unlike the ZALDANO variant, strFlag may hold several comma-separated types here, and
                // each gets its own parameter.
                strPrcNo += "( (SR.SR_AccId=" + AccId + " and SR.SR_Type IN (" + AddInParameters(cmd, "Flag", strFlag) + ") and SR.SR_Clear='F' and SR.SR_ManualClear='F')";
                strPrcNo += " or ( SR.SR_Id in (Select SR_RefId from stock_reference where ";
                strPrcNo += " SR_Id=" + Id + " and SR_Type=@Prefix)";
                strPrcNo += " and SR.SR_Type in (Select SR_RefType from stock_reference where SR_Id=" + Id + " and SR_Type=@Prefix) ))";
                // The group test is joined by AND to both branches, so a reference to an item in
                // another group is dropped even when the edited document already uses it.
                strPrcNo += " and SR.SR_ItemId = I.IM_ItemId and I.IM_GrpNo = " + oGlobal.ItemGroupP + "";
                strPrcNo += " order by SR.SR_Date,SR.SR_InvNo";
                

                cmd.CommandText = strPrcNo;
                // Only @Prefix is added here; the type parameters come from the AddInParameters
                // call above.
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Voucher.Defination.Stockreference objNew = new ABM6_Voucher.Defination.Stockreference();

                    objNew.Id__SR_Id = Convert.ToInt64(dr["SR_Id"].ToString());
                    objNew.MacId__SR_MacId = int.Parse(dr["SR_MacId"].ToString());
                    objNew.RecId__SR_RecId = int.Parse(dr["SR_RecId"].ToString());
                    objNew.UserId__SR_UserId = int.Parse(dr["SR_UserId"].ToString());
                    objNew.Year__SR_Year = dr["SR_Year"].ToString();
                    objNew.Type__SR_Type = dr["SR_Type"].ToString();
                    objNew.AccId__SR_AccId = (long)Convert.ToInt32(dr["SR_AccId"].ToString());
                    objNew.InvNo__SR_InvNo = dr["SR_InvNo"].ToString();
                    if (dr["SR_Date"] != null && dr["SR_Date"].ToString() != "")
                    {
                        objNew.Date__SR_Date = Convert.ToDateTime(dr["SR_Date"].ToString());
                    }
                    objNew.ItemId__SR_ItemId = (long)Convert.ToInt32(dr["SR_ItemId"].ToString());
                    objNew.ItemName = dr["ItemName"].ToString();
                    objNew.SrNo__SR_SRNo = int.Parse(dr["SR_SRNo"].ToString());
                    objNew.BaleNo__SR_BaleNo = dr["SR_BaleNo"].ToString();
                    objNew.RefNo__SR_RefNo = dr["SR_RefNo"].ToString();
                    objNew.Qty__SR_Qty = Convert.ToDouble(dr["SR_Qty"].ToString());
                    objNew.Mtrs__SR_Mtrs = Convert.ToDouble(dr["SR_Mtrs"].ToString());
                    objNew.Rate__SR_Rate = Convert.ToDouble(dr["SR_Rate"].ToString());
                    objNew.RefId__SR_RefId = Convert.ToInt64(dr["SR_RefId"].ToString());
                    objNew.RefType__SR_RefType = dr["SR_RefType"].ToString();
                    objNew.Remarks__SR_Remarks = dr["SR_Remarks"].ToString();
                    objNew.Clear__SR_Clear = dr["SR_Clear"].ToString();
                    objNew.ManualClear__SR_ManualClear = dr["SR_ManualClear"].ToString();

                    // The per-row totals follow the ZALDANO method step for step: RcvdMtrs from
                    // other documents, CurrentMtrs from document Id, and PendingMtrs as Mtrs less
                    // RcvdMtrs.
                    cn = objCmp.ConnectForReader(1);
                    String strSql = "select Sum(SR_Mtrs) from stock_reference  where SR_RefId=" + objNew.Id__SR_Id + " and SR_RefType in (@RefType) and SR_ItemId = " + objNew.ItemId__SR_ItemId + " and SR_SrNO = " + objNew.SrNo__SR_SRNo + " and SR_Id  != " + Id;
                    MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                    cmd1.Parameters.AddWithValue("@RefType", objNew.Type__SR_Type);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    dr1.Read();
                    // No referencing rows from other documents means a NULL sum and RcvdMtrs 0, so
                    // PendingMtrs equals the row's full meters.
                    if (dr1.GetValue(0) is System.DBNull)
                    {
                        objNew.RcvdMtrs = 0;
                    }
                    else
                    {
                        objNew.RcvdMtrs = Double.Parse(dr1.GetValue(0).ToString());
                    }
                    dr1.Close();

                    cn = objCmp.ConnectForReader(2);
                    strSql = "select Sum(SR_Mtrs) from stock_reference  where SR_RefId=" + objNew.Id__SR_Id + " and SR_RefType in (@RefType) and SR_ItemId = " + objNew.ItemId__SR_ItemId + " and SR_SrNO = " + objNew.SrNo__SR_SRNo + " and SR_Id  = " + Id;
                    MySqlCommand cmd2 = new MySqlCommand(strSql, cn);
                    cmd2.Parameters.AddWithValue("@RefType", objNew.Type__SR_Type);
                    MySqlDataReader dr2 = cmd2.ExecuteReader();
                    dr2.Read();
                    if (dr2.GetValue(0) is System.DBNull)
                    {
                        objNew.CurrentMtrs = 0;
                    }
                    else
                    {
                        objNew.CurrentMtrs = Double.Parse(dr2.GetValue(0).ToString());
                    }
                    dr2.Close();
                    objNew.PendingMtrs = objNew.Mtrs__SR_Mtrs - objNew.RcvdMtrs;

                    cn = objCmp.ConnectForReader(1);
                    // As above, the last matching row of document Id supplies RefNo and Remarks,
                    // and with no match the source row's values stay.
                    strSql = "select * from stock_reference  where SR_RefId=" + objNew.Id__SR_Id + " and SR_RefType in (@RefType) and SR_ItemId = " + objNew.ItemId__SR_ItemId + " and SR_SrNO = " + objNew.SrNo__SR_SRNo + " and SR_Id  = " + Id;
                    MySqlCommand cmd3 = new MySqlCommand(strSql, cn);
                    cmd3.Parameters.AddWithValue("@RefType", objNew.Type__SR_Type);
                    MySqlDataReader dr3 = cmd3.ExecuteReader();
                    while (dr3.Read())
                    {
                        objNew.RefNo__SR_RefNo = dr3["SR_RefNo"].ToString();
                        objNew.Remarks__SR_Remarks = dr3["SR_Remarks"].ToString();
                    }
                    dr3.Close();

                    objList.Add(objNew);
                }
                dr.Close();

                return objList;
            }
            catch (Exception ex)
            {
                // Same failure handling as the ZALDANO method: message box, exception log entry,
                // and null in place of a list.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Reads only the reference whose SR_Id equals Id, and only when it also belongs to account
        /// AccId and has type strFlag. No nested queries run, so no referencing rows are summed.
        /// </summary>
        public List<ABM6_Voucher.Defination.Stockreference> Read_Pending_Stockreferences_ForLastYearBill(Int64 Id, String strFlag, Int64 AccId, String Prefix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Voucher.Defination.Stockreference> objList = new List<ABM6_Voucher.Defination.Stockreference>();

                String strPrcNo = "select SR.*,I.IM_ItemName  ItemName from stock_reference SR,items I where ";
                // Unlike the edit methods there is no SR_Clear or SR_ManualClear test, so the row
                // is returned even when it is cleared.
                strPrcNo += "  SR.SR_AccId = " + AccId + " and SR.SR_Type = @Flag and SR.SR_Id = " + Id + " ";
                strPrcNo += " and SR.SR_ItemId = I.IM_ItemId ";
                strPrcNo += " order by SR.SR_Date,SR.SR_InvNo";

                MySqlCommand cmd = new MySqlCommand(strPrcNo, cn);
                cmd.Parameters.AddWithValue("@Flag", strFlag);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Voucher.Defination.Stockreference objNew = new ABM6_Voucher.Defination.Stockreference();

                    objNew.Id__SR_Id = Convert.ToInt64(dr["SR_Id"].ToString());
                    objNew.MacId__SR_MacId = int.Parse(dr["SR_MacId"].ToString());
                    objNew.RecId__SR_RecId = int.Parse(dr["SR_RecId"].ToString());
                    objNew.UserId__SR_UserId = int.Parse(dr["SR_UserId"].ToString());
                    objNew.Year__SR_Year = dr["SR_Year"].ToString();
                    objNew.Type__SR_Type = dr["SR_Type"].ToString();
                    objNew.AccId__SR_AccId = (long)Convert.ToInt32(dr["SR_AccId"].ToString());
                    objNew.InvNo__SR_InvNo = dr["SR_InvNo"].ToString();
                    if (dr["SR_Date"] != null && dr["SR_Date"].ToString() != "")
                    {
                        objNew.Date__SR_Date = Convert.ToDateTime(dr["SR_Date"].ToString());
                    }
                    objNew.ItemId__SR_ItemId = (long)Convert.ToInt32(dr["SR_ItemId"].ToString());
                    objNew.ItemName = dr["ItemName"].ToString();
                    objNew.SrNo__SR_SRNo = int.Parse(dr["SR_SRNo"].ToString());
                    objNew.BaleNo__SR_BaleNo = dr["SR_BaleNo"].ToString();
                    objNew.RefNo__SR_RefNo = dr["SR_RefNo"].ToString();
                    objNew.Qty__SR_Qty = Convert.ToDouble(dr["SR_Qty"].ToString());
                    objNew.Mtrs__SR_Mtrs = Convert.ToDouble(dr["SR_Mtrs"].ToString());
                    objNew.Rate__SR_Rate = Convert.ToDouble(dr["SR_Rate"].ToString());
                    objNew.RefId__SR_RefId = Convert.ToInt64(dr["SR_RefId"].ToString());
                    objNew.RefType__SR_RefType = dr["SR_RefType"].ToString();
                    objNew.Remarks__SR_Remarks = dr["SR_Remarks"].ToString();
                    objNew.Clear__SR_Clear = dr["SR_Clear"].ToString();
                    objNew.ManualClear__SR_ManualClear = dr["SR_ManualClear"].ToString();

                    // CurrentMtrs is set to the row's full SR_Mtrs rather than to a sum over
                    // referencing rows.
                    objNew.CurrentMtrs = Convert.ToDouble(dr["SR_Mtrs"].ToString());
                    // RcvdMtrs is not assigned in this method, so PendingMtrs is Mtrs less
                    // whatever value a new Stockreference holds for it.
                    objNew.PendingMtrs = objNew.Mtrs__SR_Mtrs - objNew.RcvdMtrs;

                    objList.Add(objNew);
                }
                dr.Close();

                return objList;
            }
            catch (Exception ex)
            {
                // On failure the message is shown, logged, and null is returned, as in the edit
                // methods.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Last-year read that accepts the types in strFlag through AddInParameters and, within one
        /// date and invoice number, orders rows by serial number.
        /// </summary>
        public List<ABM6_Voucher.Defination.Stockreference> Read_Pending_Stockreferences_ForLastYearBill_ZALDANO(Int64 Id, String strFlag, Int64 AccId, String Prefix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Voucher.Defination.Stockreference> objList = new List<ABM6_Voucher.Defination.Stockreference>();

                // As in the VELLAVAN method, the command exists with its connection before the
                // text is built, so AddInParameters can attach its parameters to it.
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cn;
                String strPrcNo = "select SR.*,I.IM_ItemName  ItemName from stock_reference SR,items I where ";
                strPrcNo += "  SR.SR_AccId = " + AccId + " and SR.SR_Type in (" + AddInParameters(cmd, "Flag", strFlag) + ") and SR.SR_Id = " + Id + " ";
                strPrcNo += " and SR.SR_ItemId = I.IM_ItemId ";
                // The extra SR_SrNo key keeps the lines of one invoice in serial order within the
                // list.
                strPrcNo += " order by SR.SR_Date,SR.SR_InvNo,SR_SrNo";

                cmd.CommandText = strPrcNo;
                // The only parameters on this command are those that AddInParameters added for the
                // type list.
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ABM6_Voucher.Defination.Stockreference objNew = new ABM6_Voucher.Defination.Stockreference();

                    objNew.Id__SR_Id = Convert.ToInt64(dr["SR_Id"].ToString());
                    objNew.MacId__SR_MacId = int.Parse(dr["SR_MacId"].ToString());
                    objNew.RecId__SR_RecId = int.Parse(dr["SR_RecId"].ToString());
                    objNew.UserId__SR_UserId = int.Parse(dr["SR_UserId"].ToString());
                    objNew.Year__SR_Year = dr["SR_Year"].ToString();
                    objNew.Type__SR_Type = dr["SR_Type"].ToString();
                    objNew.AccId__SR_AccId = (long)Convert.ToInt32(dr["SR_AccId"].ToString());
                    objNew.InvNo__SR_InvNo = dr["SR_InvNo"].ToString();
                    if (dr["SR_Date"] != null && dr["SR_Date"].ToString() != "")
                    {
                        objNew.Date__SR_Date = Convert.ToDateTime(dr["SR_Date"].ToString());
                    }
                    objNew.ItemId__SR_ItemId = (long)Convert.ToInt32(dr["SR_ItemId"].ToString());
                    objNew.ItemName = dr["ItemName"].ToString();
                    objNew.SrNo__SR_SRNo = int.Parse(dr["SR_SRNo"].ToString());
                    objNew.BaleNo__SR_BaleNo = dr["SR_BaleNo"].ToString();
                    objNew.RefNo__SR_RefNo = dr["SR_RefNo"].ToString();
                    objNew.Qty__SR_Qty = Convert.ToDouble(dr["SR_Qty"].ToString());
                    objNew.Mtrs__SR_Mtrs = Convert.ToDouble(dr["SR_Mtrs"].ToString());
                    objNew.Rate__SR_Rate = Convert.ToDouble(dr["SR_Rate"].ToString());
                    objNew.RefId__SR_RefId = Convert.ToInt64(dr["SR_RefId"].ToString());
                    objNew.RefType__SR_RefType = dr["SR_RefType"].ToString();
                    objNew.Remarks__SR_Remarks = dr["SR_Remarks"].ToString();
                    objNew.Clear__SR_Clear = dr["SR_Clear"].ToString();
                    objNew.ManualClear__SR_ManualClear = dr["SR_ManualClear"].ToString();

                    // As in the single-type version, CurrentMtrs is the row's full meters and
                    // RcvdMtrs is left unassigned, so PendingMtrs depends on its initial value.
                    objNew.CurrentMtrs = Convert.ToDouble(dr["SR_Mtrs"].ToString());
                    objNew.PendingMtrs = objNew.Mtrs__SR_Mtrs - objNew.RcvdMtrs;

                    objList.Add(objNew);
                }
                dr.Close();

                return objList;
            }
            catch (Exception ex)
            {
                // Any failure, including a parse error on a NULL column, is shown, logged, and
                // turned into a null return.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

    }

}
