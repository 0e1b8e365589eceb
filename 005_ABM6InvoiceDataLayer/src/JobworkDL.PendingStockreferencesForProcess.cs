/*
 * Reads pending stock-reference lines for a process screen and saves a jobwork's stock lines,
 * linking each saved line to the source entry it draws from.
 * Read_Pending_Stockreferences_ForProcess loads uncleared stock_reference rows and, for each one,
 * sums the metres already booked against it to derive the metres still pending.
 * Save_stock_referenceP2_Process and Save_stock_referenceP1_Process first delete the jobwork's
 * earlier rows, release the source entry linked in the last edit, and then save every StockSummory
 * line and mark its source entry as cleared or not. Read_Jobwork_Workerwise lists purchase_master
 * documents for one account that still have open 'JI' entries. All four methods share the class
 * connection field cn, and on error each shows a message box, writes the exception log and
 * swallows the exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    /// <summary>
    /// The Class include methods to Read and Save 
    /// <see cref="ABM6_Invoice.Defination.Jobwork"></see> instance.
    /// Class Name : JobworkDL 
    /// </summary>
    public partial class JobworkDL
    {
        #region variable and constant declaration


        #endregion

        /// <summary>
        /// Returns the open stock-reference lines whose SR_Id and SR_Type fall in the given lists,
        /// with ItemName, HSN id and code, RcvdMtrs and PendingMtrs filled. A match with no rows
        /// gives an empty list, while any exception gives null, so callers must handle both cases.
        /// </summary>
        public List<ABM6_Voucher.Defination.Stockreference> Read_Pending_Stockreferences_ForProcess(string Id,string strFlag,long EditId)
        {
            // Declared outside the try so the catch block can close the reader if it is still
            // open.
            MySqlDataReader reader = null;
            try
            {
                cn = objCmp.ConnectForReader(Global.ConnectMAIN);
                List<ABM6_Voucher.Defination.Stockreference> lst = new List<ABM6_Voucher.Defination.Stockreference>();
                string strGetVouchers;
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cn;
                // AddInParameters returns the text that goes inside the IN (...) clause below, and
                // it adds values to cmd. Id and strFlag therefore reach the query through cmd
                // rather than by string concatenation.
                string strIdList = AddInParameters(cmd, "SRId", Id);
                string strFlagList = AddInParameters(cmd, "SRType", strFlag);

                strGetVouchers = "select SR.*,I.Im_ItemName ItemName,I.IM_HSNId HSNId,HM_HSNCode HSNCode ";
                strGetVouchers += " from stock_reference SR,items I,g_hsn_master G ";
                // The joins drop any row whose item has no items record or whose HSN id has no
                // g_hsn_master record. Only rows with both SR_Clear and SR_ManualClear equal to
                // 'F' are returned, so fully cleared entries never appear.
                strGetVouchers += " where SR.SR_ItemId = I.IM_ItemId  and I.IM_HSNId = G.HM_Id  and SR.SR_Id in (" + strIdList + ") and SR.SR_Type IN (" + strFlagList + ") and SR.SR_Clear='F' "
                            + " and SR.SR_ManualClear='F' ";
                // A SliveGrp of zero or less turns the item-group filter off. A positive value
                // keeps only items of that group.
                if (oGlobal.SliveGrp >0)
                {
                    strGetVouchers = strGetVouchers + "  and I.IM_GrpNo = " + oGlobal.SliveGrp;
                }
                // Items in the GST charges group are always excluded, whatever SliveGrp is set to.
                strGetVouchers = strGetVouchers + " and I.IM_Grpno != @GSTChargesGroup";

                strGetVouchers += " order by SR.SR_Date,SR.SR_InvNo";

                cmd.CommandText = strGetVouchers;
                // The group number is bound as its string form. It is added after CommandText is
                // set, which is fine because parameters are matched by name when the command runs.
                cmd.Parameters.AddWithValue("@GSTChargesGroup", oGlobal.GSTChargesGroup.ToString());
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    ABM6_Voucher.Defination.Stockreference objStockreference = new ABM6_Voucher.Defination.Stockreference();

                    #region stock reference

                    // Non-nullable columns are parsed straight from their text. A NULL gives an
                    // empty string here, which makes the parse throw, and the whole call then
                    // returns null.
                    objStockreference.Id__SR_Id = Convert.ToInt64(reader["SR_Id"].ToString());
                    objStockreference.MacId__SR_MacId = int.Parse(reader["SR_MacId"].ToString());
                    objStockreference.RecId__SR_RecId = int.Parse(reader["SR_RecId"].ToString());
                    objStockreference.UserId__SR_UserId = int.Parse(reader["SR_UserId"].ToString());
                    objStockreference.Year__SR_Year = reader["SR_Year"].ToString();
                    objStockreference.Type__SR_Type = reader["SR_Type"].ToString();
                    objStockreference.AccId__SR_AccId = Convert.ToInt32(reader["SR_AccId"].ToString());
                    objStockreference.InvNo__SR_InvNo = reader["SR_InvNo"].ToString();
                    // A DBNull value is not C# null, so the empty-string test is what actually
                    // skips a NULL date. In that case Date__SR_Date keeps its default value.
                    if (reader["SR_Date"] != null && reader["SR_Date"].ToString() != "")
                    {
                        objStockreference.Date__SR_Date = Convert.ToDateTime(reader["SR_Date"].ToString());
                    }
                    objStockreference.ItemId__SR_ItemId = Convert.ToInt32(reader["SR_ItemId"].ToString());
                    objStockreference.ItemName = reader["ItemName"].ToString();

                    objStockreference.HsnId = Convert.ToInt32(reader["HSNId"].ToString());
                    objStockreference.HsnName = reader["HSNCode"].ToString();
                    objStockreference.SrNo__SR_SRNo = int.Parse(reader["SR_SRNo"].ToString());
                    objStockreference.BaleNo__SR_BaleNo = reader["SR_BaleNo"].ToString();
                    objStockreference.RefNo__SR_RefNo = reader["SR_RefNo"].ToString();
                    objStockreference.Qty__SR_Qty = Convert.ToDouble(reader["SR_Qty"].ToString());
                    objStockreference.Mtrs__SR_Mtrs = Convert.ToDouble(reader["SR_Mtrs"].ToString());
                    objStockreference.Rate__SR_Rate = Convert.ToDouble(reader["SR_Rate"].ToString());
                    objStockreference.RefId__SR_RefId = Convert.ToInt64(reader["SR_RefId"].ToString());
                    objStockreference.RefType__SR_RefType = reader["SR_RefType"].ToString();
                    objStockreference.Remarks__SR_Remarks = reader["SR_Remarks"].ToString();
                    objStockreference.Clear__SR_Clear = reader["SR_Clear"].ToString();
                    objStockreference.ManualClear__SR_ManualClear = reader["SR_ManualClear"].ToString();
                    // The outer reader is still open on the connection it was given. The sum query
                    // therefore runs on the connection that ConnectForReader(1) returns, because a
                    // MySqlConnection allows only one open reader at a time.
                    cn = objCmp.ConnectForReader(1);

                    // Sums the metres of every row that refers back to this entry, meaning its
                    // SR_RefId equals this SR_Id, its SR_RefType equals this row's SR_Type, and it
                    // has the same item. For example, two receipts of 30 and 25 against an entry
                    // of 100 metres give RcvdMtrs 55.
                    string strMax = "select Sum(SR_Mtrs) from stock_reference " +
                                " where SR_RefId=" + objStockreference.Id__SR_Id + " and SR_RefType in (@RefType) and SR_ItemId = " + objStockreference.ItemId__SR_ItemId + " ";
                    MySqlCommand cmdMax = new MySqlCommand(strMax, cn);
                    cmdMax.Parameters.AddWithValue("@RefType", objStockreference.Type__SR_Type);
                    MySqlDataReader readerMax = cmdMax.ExecuteReader();
                    readerMax.Read();
                    // SUM over no matching rows returns SQL NULL rather than zero, so that case is
                    // mapped to 0 received metres.
                    if (readerMax.GetValue(0) is System.DBNull)
                    {
                        objStockreference.RcvdMtrs = 0;
                    }
                    else
                    {
                        objStockreference.RcvdMtrs = Double.Parse(readerMax.GetValue(0).ToString());
                    }
                    readerMax.Close();

                    // Continuing the example, 100 - 55 gives PendingMtrs of 45, and with no
                    // receipts the pending value is the full 100. Nothing stops the result going
                    // negative if more has been received than was issued.
                    objStockreference.PendingMtrs = objStockreference.Mtrs__SR_Mtrs - objStockreference.RcvdMtrs;

                    lst.Add(objStockreference);

                    #endregion
                }
                reader.Close();


                return lst;
            }
            catch (System.Exception Ex)
            {
                // Closes only the outer reader. A readerMax left open when the exception was
                // thrown is not closed here.
                if (reader != null && !reader.IsClosed) reader.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Null rather than an empty list, so callers can tell a failure from "nothing
                // pending".
                return null;
            }

        }

        /// <summary>
        /// Replaces the stock_reference rows of jobwork Id with its StockSummory lines and relinks
        /// their source entries. The 'JI' entry released on edit and the per-line updates follow
        /// the order below. ObjInvoice must be a Jobwork, because the cast otherwise throws and the
        /// save stops in the catch.
        /// </summary>
        public void Save_stock_referenceP2_Process(ref BaseInvoice ObjInvoice,long Id,long EditRefId)
        {
            LorraTor.AmiData o;

            try
            {
                o = new LorraTor.AmiData();
                string sql = "";
                cn = objCmp.ConnectForReader(Global.ConnectMAIN);
                // The ref parameter is used only for this cast; each line's id, MacId and RecId
                // are then written onto the Jobwork's StockSummory items.
                ABM6_Invoice.Defination.Jobwork ObjJobwork = (ABM6_Invoice.Defination.Jobwork)ObjInvoice;

                //Reset Existing one
                sql = "Delete from stock_reference where SR_Id=" + Id.ToString() + " and SR_Type=@Prefix";
                // Removes every row saved for this jobwork under its prefix type, so that
                // re-saving an edited jobwork does not duplicate lines. It must run before the
                // loop re-inserts them.
                MySqlCommand cmdDel = new MySqlCommand(sql, cn);
                cmdDel.Parameters.AddWithValue("@Prefix", ObjInvoice.Prefix__IM_Prefix);
                cmdDel.ExecuteNonQuery();

                // Reset Clear flag but only for edit case
                if (EditRefId > 0)
                {
                    // On edit, the 'JI' entry that the previous save linked to this jobwork is put
                    // back to uncleared with no referrer. If a line no longer points to it, it
                    // stays pending; the loop below relinks it only if a line still points to it.
                    sql = "update stock_reference  set SR_Clear = 'F', SR_REfId = 0 where SR_Type = 'JI' and SR_Id = " + EditRefId + " and SR_RefId = " + Id + "";
                    MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                    cmd1.ExecuteNonQuery();
                }

                // An empty StockSummory leaves the jobwork with no stock rows after the delete
                // above.
                for (int i = 0; i <= ObjJobwork.StockSummory.Count - 1; i++)
                {

                    // Un-clears the 'P' entry matching this line's RefId, serial number and item
                    // before the line is saved. SR_SrNo is compared as a quoted string.
                    sql = "update stock_reference Set SR_Clear='F' where SR_Id=" + ObjJobwork.StockSummory[i].RefId__SR_RefId + " and SR_Type='P' and SR_SrNo='" + ObjJobwork.StockSummory[i].SrNo__SR_SRNo + "' and SR_ItemId=" + ObjJobwork.StockSummory[i].ItemId__SR_ItemId;
                    cn = objCmp.ConnectForReader(Global.ConnectMAIN);
                    MySqlCommand cmdClear = new MySqlCommand(sql, cn);
                    cmdClear.ExecuteNonQuery();

                    // Each line takes the jobwork's Id, MacId and RecId so that the delete above
                    // finds it on the next save. SaveFlag "New" is set because the old rows have
                    // already been deleted.
                    ObjJobwork.StockSummory[i].Id__SR_Id = Id;
                    ObjJobwork.StockSummory[i].MacId__SR_MacId = ObjJobwork.MacId__IM_MacId;
                    ObjJobwork.StockSummory[i].RecId__SR_RecId = ObjJobwork.RecordId__IM_RecId;
                    ObjJobwork.StockSummory[i].SaveFlag = "New";
                    // A StockSummory line is assigned to a LorraTor.AmiData variable and saved
                    // through ObjAmiDL, so the insert itself is done there.
                    o = ObjJobwork.StockSummory[i];
                    ObjAmiDL.Save(o);

                    // Set Clear or No Clear
                    sql = "update stock_reference Set SR_Clear=@Clear,SR_RefId = "+Id+" " +
                        "where SR_Id=" + ObjJobwork.StockSummory[i].RefId__SR_RefId + " and SR_Type='JI' and SR_SrNo='" + ObjJobwork.StockSummory[i].SrNo__SR_SRNo + "' and SR_ItemId=" + ObjJobwork.StockSummory[i].ItemId__SR_ItemId;
                    cn = objCmp.ConnectForReader(Global.ConnectMAIN);
                    MySqlCommand cmds = new MySqlCommand(sql, cn);
                    // The line's own Clear value decides whether the matching 'JI' source entry
                    // becomes cleared. SR_RefId records this jobwork as the referrer, which is
                    // what the edit-time release looks for.
                    cmds.Parameters.AddWithValue("@Clear", ObjJobwork.StockSummory[i].Clear__SR_Clear);
                    cmds.ExecuteNonQuery();
                }
            }
            catch (System.Exception Ex)
            {
                // Errors end the loop early and are shown and logged but not rethrown. Statements
                // already run before the error stay in the database.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same delete, release, save and relink sequence as
        /// Save_stock_referenceP2_Process, except that the released entry and the entry relinked
        /// per line are of type 'P'. For each line, the 'P' entry is first reset to 'F' and then
        /// set to the line's Clear value with SR_RefId equal to Id.
        /// </summary>
        public void Save_stock_referenceP1_Process(ref BaseInvoice ObjInvoice, long Id,long EditRefId)
        {
            LorraTor.AmiData o;

            try
            {
                o = new LorraTor.AmiData();
                string sql = "";
                cn = objCmp.ConnectForReader(Global.ConnectMAIN);
                // If ObjInvoice is not a Jobwork, this cast throws before any delete has run.
                ABM6_Invoice.Defination.Jobwork ObjJobwork = (ABM6_Invoice.Defination.Jobwork)ObjInvoice;

                //Reset Existing one
                sql = "Delete from stock_reference where SR_Id=" + Id.ToString() + " and SR_Type=@Prefix";
                // Runs before the loop so that the lines saved below replace the earlier rows
                // instead of adding to them.
                MySqlCommand cmdDel = new MySqlCommand(sql, cn);
                cmdDel.Parameters.AddWithValue("@Prefix", ObjInvoice.Prefix__IM_Prefix);
                cmdDel.ExecuteNonQuery();

                // Reset Clear flag but only for edit case
                if (EditRefId > 0)
                {
                    // Releases the 'P' entry linked in the last save; it runs once, before the
                    // lines are saved.
                    sql = "update stock_reference  set SR_Clear = 'F', SR_REfId = 0 where SR_Type = 'P' and SR_Id = " + EditRefId + " and SR_RefId = " + Id + "";
                    MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                    cmd1.ExecuteNonQuery();
                }

                // Each line runs three statements in a fixed order: un-clear the source, save the
                // line, then set the source's clear flag and referrer. Reordering the last two
                // would let the reset overwrite the new flag.
                for (int i = 0; i <= ObjJobwork.StockSummory.Count - 1; i++)
                {

                    // Because the final update below targets the same 'P' row, this reset only
                    // matters if the line's Clear value leaves it unchanged.
                    sql = "update stock_reference Set SR_Clear='F' where SR_Id=" + ObjJobwork.StockSummory[i].RefId__SR_RefId + " and SR_Type='P' and SR_SrNo='" + ObjJobwork.StockSummory[i].SrNo__SR_SRNo + "' and SR_ItemId=" + ObjJobwork.StockSummory[i].ItemId__SR_ItemId;
                    cn = objCmp.ConnectForReader(Global.ConnectMAIN);
                    MySqlCommand cmdClear = new MySqlCommand(sql, cn);
                    cmdClear.ExecuteNonQuery();

                    ObjJobwork.StockSummory[i].Id__SR_Id = Id;
                    ObjJobwork.StockSummory[i].MacId__SR_MacId = ObjJobwork.MacId__IM_MacId;
                    ObjJobwork.StockSummory[i].RecId__SR_RecId = ObjJobwork.RecordId__IM_RecId;
                    ObjJobwork.StockSummory[i].SaveFlag = "New";
                    o = ObjJobwork.StockSummory[i];
                    // The line becomes a new stock_reference row under SR_Id = Id, which this
                    // method deletes again on the next save.
                    ObjAmiDL.Save(o);

                    // Set Clear or No Clear
                    sql = "update stock_reference Set SR_Clear=@Clear,SR_RefId = " + Id + " " +
                        "where SR_Id=" + ObjJobwork.StockSummory[i].RefId__SR_RefId + " and SR_Type='P' and SR_SrNo='" + ObjJobwork.StockSummory[i].SrNo__SR_SRNo + "' and SR_ItemId=" + ObjJobwork.StockSummory[i].ItemId__SR_ItemId;
                    cn = objCmp.ConnectForReader(Global.ConnectMAIN);
                    MySqlCommand cmds = new MySqlCommand(sql, cn);
                    // With Clear__SR_Clear equal to 'F', the source 'P' entry stays pending but
                    // still records this jobwork in SR_RefId, which lets the edit-time release
                    // find it.
                    cmds.Parameters.AddWithValue("@Clear", ObjJobwork.StockSummory[i].Clear__SR_Clear);
                    cmds.ExecuteNonQuery();
                }
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Lists purchase_master documents whose customer is account Id and that have open 'JI'
        /// stock entries for that account, plus document RefId. Each document appears once. Any
        /// exception gives null, including a NULL in an unguarded numeric column.
        /// </summary>
        public List<ABM6_Invoice.Defination.Jobwork> Read_Jobwork_Workerwise(long Id,long RefId)
        {
            try
            {
                cn = objCmp.ConnectForReader(Global.ConnectMAIN);
                string strGetItem = "";
                List<ABM6_Invoice.Defination.Jobwork> lst = new List<ABM6_Invoice.Defination.Jobwork>();

                strGetItem += "  select M.*,SR.*, A.Am_AccName CustName, D.AD_City City ";
                strGetItem += "  from purchase_master M, account_master A ,account_detail D, ";
                // AND binds tighter than OR, so a SR_Id qualifies if it has an uncleared 'JI' row
                // for account Id, or if it equals RefId whatever its type or clear state. The
                // RefId branch lets the entry being edited still be listed after it was cleared,
                // and GROUP BY keeps one row per SR_Id.
                strGetItem += "  (select count(*),SR_Id from stock_reference  where  SR_Type = 'JI' and sr_AccId = " + Id + " and SR_Clear = 'F'  or sr_Id = " + RefId + "    group by SR_Id) SR ";

                // The RefId document is still dropped unless its customer is account Id. A
                // customer without an account_detail row is dropped as well.
                strGetItem += " where  M.IM_CustId=A.AM_AccId  and A.Am_AccID = D.AD_AccId  and SR.SR_Id = M.IM_Id ";
                strGetItem += " and M.IM_CustId = " + Id + "  ";
                MySqlCommand cmd = new MySqlCommand(strGetItem, cn);
                MySqlDataReader reader;
                reader = cmd.ExecuteReader();
                // Only master columns are mapped. The SR.* columns from the subquery are read by
                // the query but not copied onto the Jobwork.
                while (reader.Read())
                {
                    ABM6_Invoice.Defination.Jobwork objJobwork = new ABM6_Invoice.Defination.Jobwork();

                    objJobwork.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    objJobwork.MacId__IM_MacId = Convert.ToInt32(reader["IM_MacId"].ToString());
                    objJobwork.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    objJobwork.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    objJobwork.Type__IM_Type = reader["IM_Type"].ToString();
                    // Only these nullable columns are guarded, and a NULL leaves the property at
                    // its default. The checks rely on DBNull.ToString() being empty, not on the !=
                    // null test.
                    if (reader["IM_TaxTypeId"] != null && reader["IM_TaxTypeId"].ToString() != "")
                    {
                        objJobwork.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(reader["IM_TaxTypeId"].ToString());
                    }
                    if (reader["IM_InvoiceTypeId"] != null && reader["IM_InvoiceTypeId"].ToString() != "")
                    {
                        objJobwork.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(reader["IM_InvoiceTypeId"].ToString());
                    }
                    objJobwork.Prefix__IM_Prefix = reader["IM_Prefix"].ToString();
                    objJobwork.Suffix__IM_Suffix = reader["IM_Suffix"].ToString();
                    // IM_InvNo is parsed as an Int32, so a non-numeric or out-of-range value
                    // throws and the list is lost.
                    objJobwork.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
                    if (reader["IM_Date"] != null && reader["IM_Date"].ToString() != "")
                    {
                        objJobwork.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                    }
                    objJobwork.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();
                    if (reader["IM_EntryDate"] != null && reader["IM_EntryDate"].ToString() != "")
                    {
                        objJobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                    }
                    objJobwork.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
                    if (reader["IM_OrderDate"] != null && reader["IM_OrderDate"].ToString() != "")
                    {
                        objJobwork.OrderDate__IM_OrderDate = Convert.ToDateTime(reader["IM_OrderDate"].ToString());
                    }
                    objJobwork.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                    if (reader["IM_ChallanDate"] != null && reader["IM_ChallanDate"].ToString() != "")
                    {
                        objJobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                    }
                    objJobwork.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                    if (reader["IM_LRDate"] != null && reader["IM_LRDate"].ToString() != "")
                    {
                        objJobwork.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    }
                    objJobwork.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    objJobwork.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                    objJobwork.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                    // The unguarded Convert calls from here on throw FormatException on a NULL
                    // column, because its text is empty.
                    objJobwork.NoOFBale__IM_NoOfBale = Convert.ToInt32(reader["IM_NoOfBale"].ToString());
                    objJobwork.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                    objJobwork.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    objJobwork.CustomerId__IM_CustId = Convert.ToInt32(reader["IM_CustId"].ToString());
                    objJobwork.CustName = reader["CustName"].ToString();
                    objJobwork.CustomerAdd__IM_CustAdd = reader["IM_CustAdd"].ToString();
                    objJobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader["IM_SPartyId"].ToString());
                    objJobwork.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
                    objJobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());
                    if (reader["IM_Tax1AccId"] != null && reader["IM_Tax1AccId"].ToString() != "")
                    {
                        objJobwork.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(reader["IM_Tax1AccId"].ToString());
                    }
                    if (reader["IM_Tax2AccId"] != null && reader["IM_Tax2AccId"].ToString() != "")
                    {
                        objJobwork.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(reader["IM_Tax2AccId"].ToString());
                    }
                    objJobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    objJobwork.AgentId__IM_AgentId = Convert.ToInt32(reader["IM_AgentId"].ToString());
                    objJobwork.City = reader["City"].ToString();
                    objJobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());

                    objJobwork.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    objJobwork.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                    objJobwork.From__IM_From = reader["IM_From"].ToString();
                    objJobwork.To__IM_To = reader["IM_To"].ToString();
                    objJobwork.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                    objJobwork.Freight__IM_Freight = reader["IM_Freight"].ToString();
                    objJobwork.Weight__IM_Weight = reader["IM_Weight"].ToString();
                    objJobwork.Courier__IM_Courier = reader["IM_Courier"].ToString();
                    objJobwork.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                    objJobwork.Rno__IM_RNo = reader["IM_Rno"].ToString();
                    objJobwork.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                    objJobwork.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                    objJobwork.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
                    objJobwork.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());

                    lst.Add(objJobwork);
                }
                reader.Close();

                // No matching documents give an empty list, which callers can tell apart from the
                // null returned on error.
                return lst;
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // The reader opened in the try is not closed on this path.
                return null;
            }

        }

    }
}
