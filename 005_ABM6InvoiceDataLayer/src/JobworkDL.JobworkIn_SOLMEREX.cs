/*
 * Reads jobwork data from MySQL in two forms. One returns a DataTable with a row for each
 * transaction line of a document that still has free quantity, showing how much was already
 * received through stock-reference entries and how much is pending. The other fills a single
 * Jobwork object from a master record, adding names from linked accounts and quantities summed
 * over its transaction lines. Both get a reader connection from objCmp into the shared cn field
 * and build the SQL text by concatenating the ids into it. On any exception both show the message
 * in a message box, write it to the exception log and return null, so callers must check for null.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ABM6_Invoice.Defination;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region JobworkInMaterial_SOLMEREX_P2...

        /// <summary>
        /// Returns one row per transaction line of document Id, but only when its master has prefix
        /// 'JO-D' and suffix 'P2'. Each row holds the line's columns, its received and pending
        /// quantities, and the stock-reference columns of entry EditId for that line.
        /// </summary>
        public DataTable Read_JobworkInMaterial_Solmerex_P2(long Id, Int64 EditId)
        {
            try
            {
                // The connection goes into the shared cn field, which the adapter below then uses.
                cn = objCmp.ConnectForReader(0);
                string strSQL = "";
                DataTable dt = new DataTable();

                #region Strings sql where-clause

                // TotalRcvd adds the three sums from subquery B, and ifnull turns a missing B row
                // into zeros. For example, Mtrs 60, damaged 5 and faint 3 give a TotalRcvd of 68.
                strSQL = " select  A.*,C.*,(ifnull(B.Mtrs,0) + ifnull(B.damaged,0) + ifnull(B.faint,0)) TotalRcvd ," + Environment.NewLine;
                // Pending is the line's free quantity minus TotalRcvd. With IT_FreeQty 100 and the
                // figures above it is 32, and a line with no other receipts shows the full 100. It
                // becomes negative when receipts exceed the free quantity.
                strSQL = strSQL + " (A.IT_FreeQty - (ifnull(B.Mtrs,0) + ifnull(B.damaged,0) + ifnull(B.faint,0)) ) Pending from (" + Environment.NewLine;
                // Subquery A joins master, transaction and item rows, with the item name aliased
                // as ItemName. The comma joins are inner joins, so a line whose item row is
                // missing is dropped.
                strSQL = strSQL + " select IM.*,IT.*,I.IM_ItemName ItemName from jobwork_transaction IT, jobwork_master IM,Items I  " + Environment.NewLine;
                // Id is compared with the transaction's IT_Id, and the join on the next line ties
                // it to the master's IM_Id, so master and lines come from the same document.
                strSQL = strSQL + " where IT.IT_Id = " + Id + " and IM.IM_Prefix = 'JO-D' and IM.IM_Suffix = 'P2'  " + Environment.NewLine;
                // Only lines with IT_Freeqty above zero are kept. A line at zero never appears,
                // whatever stock-reference rows refer to it.
                strSQL = strSQL + " and IM.IM_Id = IT.IT_Id and IT.IT_ItemId = I.IM_ItemId  and IT_Freeqty > 0  " + Environment.NewLine;
                strSQL = strSQL + " ) A left join  " + Environment.NewLine;
                // Subquery B totals receipts per transaction line. Mtrs sums SR_Mtrs, Faint sums
                // SR_Qty and damaged sums SR_Rate. Grouping by the same four columns used in the
                // join means each line matches at most one B row.
                strSQL = strSQL + " (select sum(SR_Mtrs) Mtrs,sum(SR_Qty) Faint,sum(SR_Rate) damaged, SR_RefType,SR_RefId,SR_ItemId,SR_SrNo  " + Environment.NewLine;
                // Rows whose SR_Id equals EditId are left out of B, so the entry being edited is
                // not counted among the receipts behind TotalRcvd and Pending.
                strSQL = strSQL + " from stock_reference where SR_Type = 'JI-D' and SR_Id != " + EditId + " group by SR_RefType,SR_RefId,SR_ItemId,SR_SrNo) B on " + Environment.NewLine;
                // A stock-reference row belongs to a line only when four things all agree: its
                // reference id, its reference type (compared with the master prefix), its serial
                // number and its item.
                strSQL = strSQL + " A.IT_Id = B.SR_RefId and A.IM_Prefix = B.SR_RefType and A.IT_SrNo = B.SR_SrNo and A.IT_ItemId = B.SR_ItemId " + Environment.NewLine;
                strSQL = strSQL + " left join   ";
                // Subquery C brings in the rows of entry EditId itself, so the edited entry's own
                // figures sit beside the totals of every other entry. A line with no row under
                // EditId gets nulls in all C columns.
                strSQL = strSQL + " ( select * from stock_reference where SR_Type = 'JI-D' and SR_Id = " + EditId + " ) C on    ";
                strSQL = strSQL + " A.IT_Id = C.SR_RefId and A.IM_Prefix = C.SR_RefType and A.IT_SrNo = C.SR_SrNo and A.IT_ItemId = C.SR_ItemId    ";

                #endregion

                System.Data.Common.DbDataAdapter MyAdapter;
                // Fill adds columns to the empty dt from the result set. If no lines match, the
                // caller gets a table with columns and no rows, not null.
                MyAdapter = new MySqlDataAdapter(strSQL, cn);
                MyAdapter.Fill(dt);
                return dt;
            }
            catch (Exception exc)
            {
                // Any failure in connecting, running the SQL or filling ends here. The message box
                // blocks until it is dismissed, and only then is the text logged and null
                // returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers tell a failure from an empty result by null versus an empty table.
                return null;
            }
        }

        #endregion


        #region Read_JobworkInNew_SOLMEREX(Id)...
        /// <summary>
        /// Loads the jobwork master with IM_Id equal to Id into a new Jobwork. It adds the names of
        /// the customer, the supplier, the sales account and the item matched through the agent id,
        /// plus totals over all of the master's transaction lines. If no row matches, the
        /// default-valued Jobwork is returned rather than null.
        /// </summary>
        public Jobwork Read_JobworkInNew_SOLMEREX(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSQL = "";
                Jobwork objJob = new Jobwork();

                // The outer select keeps every column of A and adds the transaction totals. IfNull
                // gives 0 for a master with no transaction lines, because the LEFT JOIN leaves
                // TB's columns null for it.
                strSQL += "select A.*,IfNull(TB.totalQty,0)totalQty,IfNull(TB.RcvdPcs,0)RcvdPcs,IfNull(TB.DamagedPcs,0)DamagedPcs,IfNull(TB.SortedPcs,0)SortedPcs,IfNull(TB.TotalPcs,0)TotalPcs,IfNull(TB.InvQty,0)InvQty,IfNull(TB.TotalRoundOff,0)TotalRoundOff";
                strSQL += "  from (select M.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc,I.IM_ItemName ItemName  ";
                // account_master is joined three times under different aliases: A for the customer
                // (WorkerName), B for the supplier (SuppName) and D for the sales account
                // (SalesAcc).
                strSQL += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D,items I ";
                // These are inner joins, so the query returns no row if the customer, the
                // supplier, the customer's account_detail, the sales account or the item matched
                // through IM_AgentId is missing.
                strSQL += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   ";
                // IM_AgentId is matched against items, and that item's name comes back as
                // ItemName, which the loop stores in AgentName.
                strSQL += " and M.IM_SalesAccId = D.AM_AccID  and M.IM_AgentId = I.IM_ItemId";
                strSQL += " and M.IM_Id  = " + Id + " ) A LEFT JOIN";
                // TB sums each transaction column per IT_Id over the whole table before the join.
                // TotalRoundOff is the sum of IT_PTS, and TotalPcs is the sum of IT_TotalPcs.
                strSQL += " (select sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs, Sum(IT_InvQty) InvQty, sum(IT_PTS) TotalRoundOff,IT_Id  from jobwork_transaction group by IT_ID) TB  ON  TB.IT_Id = A.IM_Id";


                MySqlCommand myCmd;
                myCmd = new MySqlCommand(strSQL, cn);
                MySqlDataReader reader;
                // Each row read overwrites every property set in the loop. So if several rows
                // match, for example when the customer has more than one account_detail row, the
                // last row's values are kept.
                using (reader = myCmd.ExecuteReader())
                while (reader.Read())
                {
                    // Numeric columns are converted from their string form. A NULL column reads as
                    // an empty string, which Convert and int.Parse reject with a FormatException,
                    // so the catch below returns null for the whole record.
                    objJob.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    objJob.MacId__IM_MacId = Convert.ToInt32(reader["IM_MacId"].ToString());
                    objJob.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    objJob.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    objJob.Type__IM_Type = reader["IM_Type"].ToString();
                    objJob.Prefix__IM_Prefix = reader["IM_Prefix"].ToString();
                    objJob.Suffix__IM_Suffix = reader["IM_Suffix"].ToString();
                    objJob.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
                    // Date columns are guarded: an empty value skips the assignment and leaves the
                    // Jobwork's default date in place.
                    if ((reader["IM_Date"] != null) && (reader["IM_Date"].ToString() != "")) objJob.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                    objJob.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();
                    if ((reader["IM_EntryDate"] != null) && (reader["IM_EntryDate"].ToString() != "")) objJob.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                    objJob.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
                    objJob.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                    if ((reader["IM_ChallanDate"] != null) && (reader["IM_ChallanDate"].ToString() != "")) objJob.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                    objJob.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                    if ((reader["IM_LRDate"] != null) && (reader["IM_LRDate"].ToString() != "")) objJob.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    objJob.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    objJob.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                    objJob.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                    objJob.NoOFBale__IM_NoOfBale = int.Parse(reader["IM_NoOfBale"].ToString());
                    objJob.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                    objJob.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    objJob.CustomerAdd__IM_CustAdd = reader["IM_CustAdd"].ToString();
                    objJob.CustomerId__IM_CustId = int.Parse(reader["IM_CustId"].ToString());
                    // CustName takes the customer account's name, which the query aliases as
                    // WorkerName.
                    objJob.CustName = reader["WorkerName"].ToString();
                    objJob.AgentId__IM_AgentId = int.Parse(reader["IM_AgentId"].ToString());
                    objJob.AgentName = reader["ItemName"].ToString();
                    objJob.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader["IM_SPartyId"].ToString());
                    objJob.SalesAccName = reader["SalesAcc"].ToString();
                    objJob.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());
                    objJob.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    objJob.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
                    objJob.SuppName = reader["SuppName"].ToString();
                    objJob.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                    objJob.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    objJob.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                    objJob.From__IM_From = reader["IM_From"].ToString();
                    objJob.To__IM_To = reader["IM_To"].ToString();
                    objJob.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                    objJob.Freight__IM_Freight = reader["IM_Freight"].ToString();
                    objJob.Weight__IM_Weight = reader["IM_Weight"].ToString();
                    objJob.Courier__IM_Courier = reader["IM_Courier"].ToString();
                    objJob.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                    objJob.Rno__IM_RNo = reader["IM_Rno"].ToString();
                    objJob.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                    objJob.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                    objJob.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
                    objJob.Note1__IM_Note1 = reader["IM_Note1"].ToString();
                    objJob.Note2__IM_Note2 = reader["IM_Note2"].ToString();
                    objJob.Note3__IM_Note3 = reader["IM_Note3"].ToString();
                    objJob.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(reader["IM_TotalAmt01"].ToString());
                    objJob.Charges01Desc__IM_Charges01Desc = reader["IM_Charges01Desc"].ToString();
                    // Percentage columns are kept as strings, while the amounts beside them are
                    // parsed as doubles.
                    objJob.Charges01Perc__IM_Charges01Perc = reader["IM_Charges01Perc"].ToString();
                    objJob.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(reader["IM_Charges01Amt"].ToString());
                    objJob.Charges02Desc__IM_Charges02Desc = reader["IM_Charges02Desc"].ToString();
                    objJob.Charges02Perc__IM_Charges02Perc = reader["IM_Charges02Perc"].ToString();
                    objJob.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(reader["IM_Charges02Amt"].ToString());
                    objJob.Charges03Desc__IM_Charges03Desc = reader["IM_Charges03Desc"].ToString();
                    objJob.Charges03Perc__IM_Charges03Perc = reader["IM_Charges03Perc"].ToString();
                    objJob.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(reader["IM_Charges03Amt"].ToString());
                    objJob.Charges04Desc__IM_Charges04Desc = reader["IM_Charges04Desc"].ToString();
                    objJob.Charges04Perc__IM_Charges04Perc = reader["IM_Charges04Perc"].ToString();
                    objJob.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(reader["IM_Charges04Amt"].ToString());
                    objJob.Charges05Desc__IM_Charges05Desc = reader["IM_Charges05Desc"].ToString();
                    objJob.Charges05Perc__IM_Charges05Perc = reader["IM_Charges05Perc"].ToString();
                    objJob.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(reader["IM_Charges05Amt"].ToString());
                    objJob.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(reader["IM_TotalAmt02"].ToString());
                    objJob.Tax01Desc__IM_Tax01Desc = reader["IM_Tax01Desc"].ToString();
                    objJob.Tax01Perc__IM_Tax01Perc = reader["IM_Tax01Perc"].ToString();
                    objJob.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(reader["IM_Tax01Amt"].ToString());
                    objJob.Tax02Desc__IM_Tax02Desc = reader["IM_Tax02Desc"].ToString();
                    objJob.Tax02Perc__IM_Tax02Perc = reader["IM_Tax02Perc"].ToString();
                    objJob.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(reader["IM_Tax02Amt"].ToString());
                    objJob.Tax03Des__IM_Tax03Desc = reader["IM_Tax03Desc"].ToString();
                    objJob.Tax03Perc__IM_Tax03Perc = reader["IM_Tax03Perc"].ToString();
                    objJob.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader["IM_Tax03Amt"].ToString());
                    objJob.Tax04Desc__IM_Tax04Desc = reader["IM_Tax04Desc"].ToString();
                    objJob.Tax04Perc__IM_Tax04Perc = reader["IM_Tax04Perc"].ToString();
                    objJob.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(reader["IM_Tax04Amt"].ToString());
                    objJob.Tax05Desc__IM_Tax05Desc = reader["IM_Tax05Desc"].ToString();
                    objJob.Tax05Perc__IM_Tax05Perc = reader["IM_Tax05Perc"].ToString();
                    objJob.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(reader["IM_Tax05Amt"].ToString());
                    objJob.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(reader["IM_TotalAmt03"].ToString());
                    objJob.Charges06Desc__IM_Charges06Desc = reader["IM_Charges06Desc"].ToString();
                    objJob.Charges06Perc__IM_Charges06Perc = reader["IM_Charges06Perc"].ToString();
                    objJob.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader["IM_Charges06Amt"].ToString());
                    objJob.Charges07Desc__IM_Charges07Desc = reader["IM_Charges07Desc"].ToString();
                    objJob.Charges07Perc__IM_Charges07Perc = reader["IM_Charges07Perc"].ToString();
                    objJob.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader["IM_Charges07Amt"].ToString());
                    objJob.Charges08Desc__IM_Charges08Desc = reader["IM_Charges08Desc"].ToString();
                    objJob.Charges08Perc__IM_Charges08Perc = reader["IM_Charges08Perc"].ToString();
                    objJob.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader["IM_Charges08Amt"].ToString());
                    objJob.Charges09Desc__IM_Charges09Desc = reader["IM_Charges09Desc"].ToString();
                    objJob.Charges09Perc__IM_Charges09Perc = reader["IM_Charges09Perc"].ToString();
                    objJob.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader["IM_Charges09Amt"].ToString());
                    objJob.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
                    objJob.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
                    objJob.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader["IM_Charges10Amt"].ToString());
                    objJob.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader["IM_TotalAmt04"].ToString());
                    objJob.tax06Desc__IM_Tax06Desc = reader["IM_Tax06Desc"].ToString();
                    objJob.Tax06Perc__IM_Tax06Perc = reader["IM_Tax06Perc"].ToString();
                    objJob.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(reader["IM_Tax06Amt"].ToString());
                    objJob.tax07Desc__IM_Tax07Desc = reader["IM_Tax07Desc"].ToString();
                    objJob.Tax07Perc__IM_Tax07Perc = reader["IM_Tax07Perc"].ToString();
                    objJob.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(reader["IM_Tax07Amt"].ToString());
                    objJob.tax08Desc__IM_Tax08Desc = reader["IM_Tax08Desc"].ToString();
                    objJob.Tax08Perc__IM_Tax08Perc = reader["IM_Tax08Perc"].ToString();
                    objJob.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(reader["IM_Tax08Amt"].ToString());
                    objJob.tax09Desc__IM_Tax09Desc = reader["IM_Tax09Desc"].ToString();
                    objJob.Tax09Perc__IM_Tax09Perc = reader["IM_Tax09Perc"].ToString();
                    objJob.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(reader["IM_Tax09Amt"].ToString());
                    objJob.tax10Desc__IM_Tax10Desc = reader["IM_Tax10Desc"].ToString();
                    objJob.Tax10Perc__IM_Tax10Perc = reader["IM_Tax10Perc"].ToString();
                    objJob.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(reader["IM_Tax10Amt"].ToString());
                    objJob.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(reader["IM_TotalAmt05"].ToString());
                    objJob.Charges11Desc__IM_Charges11Desc = reader["IM_Charges11Desc"].ToString();
                    objJob.Charges11Perc__IM_Charges11Perc = reader["IM_Charges11Perc"].ToString();
                    objJob.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(reader["IM_Charges11Amt"].ToString());
                    objJob.Charges12Desc__IM_Charges12Desc = reader["IM_Charges12Desc"].ToString();
                    objJob.Charges12Perc__IM_Charges12Perc = reader["IM_Charges12Perc"].ToString();
                    objJob.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(reader["IM_Charges12Amt"].ToString());
                    objJob.Charges13Desc__IM_Charges13Desc = reader["IM_Charges13Desc"].ToString();
                    objJob.Charges13Perc__IM_Charges13Perc = reader["IM_Charges13Perc"].ToString();
                    objJob.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(reader["IM_Charges13Amt"].ToString());
                    objJob.Charges14Desc__IM_Charges14Desc = reader["IM_Charges14Desc"].ToString();
                    objJob.Charges14Perc__IM_Charges14Perc = reader["IM_Charges14Perc"].ToString();
                    objJob.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(reader["IM_Charges14Amt"].ToString());
                    objJob.Charges15Desc__IM_Charges15Desc = reader["IM_Charges15Desc"].ToString();
                    objJob.Charges15Perc__IM_Charges15Perc = reader["IM_Charges15Perc"].ToString();
                    objJob.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(reader["IM_Charges15Amt"].ToString());
                    objJob.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(reader["IM_TotalAmt06"].ToString());
                    objJob.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                    objJob.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());
                    objJob.RefId__IM_RefId = Convert.ToInt64(reader["IM_RefId"].ToString());
                    objJob.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
                    objJob.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    objJob.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    objJob.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();
                    objJob.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                    objJob.Paid__IM_Paid = reader["IM_Paid"].ToString();
                    objJob.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();
                    // These totals come from TB and are never null, since IfNull already made them
                    // 0 for a master with no lines. They therefore parse even when the record has
                    // no transactions.
                    objJob.InvQty = Convert.ToDouble(reader["InvQty"].ToString());
                    objJob.TotalQty = Convert.ToDouble(reader["totalQty"].ToString());
                    objJob.RcvdQty = Convert.ToDouble(reader["RcvdPcs"].ToString());
                    objJob.DamagedQty = Convert.ToDouble(reader["DamagedPcs"].ToString());
                    objJob.SortedQty = Convert.ToDouble(reader["SortedPcs"].ToString());
                    // NetRcvdQty takes TotalPcs, the summed IT_TotalPcs column, not the received
                    // pieces.
                    objJob.NetRcvdQty = Convert.ToDouble(reader["TotalPcs"].ToString());
                    objJob.TotalRoundOff = Convert.ToDouble(reader["TotalRoundOff"].ToString());

                }
                // The reader must be closed before this connection can run another command. On the
                // error path the using block closes it.
                reader.Close();
                // Returned even when the loop never ran, in which case every property keeps the
                // value the Jobwork constructor gave it.
                return objJob;

            }
            catch (Exception exc)
            {
                // Failures here are reported the same way as in the table reader: a blocking
                // message box, a log entry, then null.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        #endregion


    }
}
