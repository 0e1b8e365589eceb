/*
 * Reads one jobwork document back from MySQL by id, in three shapes. The first shape is its master
 * header row with the worker and haste names joined in. The second is its 'JO' stock-reference
 * lines, matched to the purchase or job-in rows they draw from, with metres already drawn by other
 * documents totalled so pending metres can be computed. The third is its jobwork_transaction rows
 * with IT_RefId 0 and flag 'M'. Each method stores a reader connection from
 * objCmp.ConnectForReader(0) in the class field cn, builds SQL by concatenating the numeric id,
 * and converts every column through its string form. On any exception it shows a message box,
 * writes the exception log and returns null, so callers must tell null (failure) apart from an
 * empty list (no rows).
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Invoice.Defination;
using LorraTor;
using MySql.Data;
using MySql.Data.MySqlClient;
using ABM6_Voucher.Defination;

#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns one Jobwork per jobwork_master row whose IM_Id equals Id, or an empty list when
        /// none exists. Because the two lookups are left joins, a header with an unknown customer
        /// or haste item is still returned, and CustName or HasteName is then the empty string,
        /// since DBNull converts to "".
        /// </summary>
        public List<Jobwork> Read_JObOutUnstiched_BELSAREX(Int64 Id)
        {
            // Declared outside the try so the catch block can close the reader if the failure
            // happens after it was opened.
            MySqlDataReader dr = null;
            try
            {
                // The connection goes into the shared field cn, which the command below is built
                // on. Every method in this file reassigns it.
                cn = objCmp.ConnectForReader(0);
                List<Jobwork> TransactionDetails = new List<Jobwork>();
                string RSql = "";

                // The master table is filtered to the requested id inside a derived table first,
                // so the joins below only touch that header.
                RSql = "select * from (";
                RSql += "  select * from jobwork_master  IM  ";
                RSql += "  where  IM_Id = " + Id + " ) A ";
                // The WorkerName alias is read by name further down. Renaming it here, or the
                // Haste alias on the next line, makes the mapping throw and the method return
                // null.
                RSql += "  left join  (select Am_AccId ,AM_AccName WorkerName from account_master  ) B on A.IM_CustId =  B.AM_AccId ";
                RSql += "  left join  (select IM_ItemId ,IM_ItemName Haste from Items  ) C on A.IM_HasteId =  C.IM_ItemId ";

                // Sorts by IM_OrderId, then IM_Id. With the id filter above, this only matters if
                // more than one master row shares the id.
                RSql += "  Order By A.IM_OrderId,A.IM_Id ";

                MySqlCommand cmd = new MySqlCommand(RSql, cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Jobwork newTransaction = new Jobwork();
                    // Unguarded numeric columns must be non-null. A NULL arrives as DBNull, its
                    // ToString is "", and Convert.ToInt64("") throws FormatException, which sends
                    // the whole call to the catch and a null result.
                    newTransaction.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    newTransaction.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    newTransaction.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    newTransaction.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    newTransaction.Type__IM_Type = (dr["IM_Type"].ToString());
                    newTransaction.Prefix__IM_Prefix = (dr["IM_Prefix"].ToString());
                    newTransaction.Suffix__IM_Suffix = (dr["IM_Suffix"].ToString());
                    newTransaction.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    newTransaction.Year__IM_Year = (dr["IM_Year"].ToString());
                    // The reader indexer returns DBNull rather than null for a NULL column, so it
                    // is the empty-string test that skips the conversion and leaves Date__IM_Date
                    // at its default. The other guarded dates below work the same way.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        newTransaction.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    newTransaction.InvoiceNumber__IM_InvoiceNo = (dr["IM_InvoiceNo"].ToString());
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        newTransaction.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    newTransaction.OrderNo__IM_OrderNo = (dr["IM_OrderNo"].ToString());
                    newTransaction.ChallanNo__IM_ChallanNo = (dr["IM_ChallanNo"].ToString());
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        newTransaction.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    newTransaction.LRNo__IM_LRNo = (dr["IM_LRNo"].ToString());
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        newTransaction.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    newTransaction.CustRefNo__IM_CustRefNo = (dr["IM_CustRefNo"].ToString());
                    newTransaction.OtherRef__IM_OtherRef = (dr["IM_OtherRef"].ToString());
                    newTransaction.BaleNo__IM_BaleNo = (dr["IM_BaleNo"].ToString());
                    // Int32.Parse behaves like the Convert calls around it for a number, and
                    // throws on an empty value in the same way.
                    newTransaction.NoOFBale__IM_NoOfBale = Int32.Parse(dr["IM_NoOfBale"].ToString());
                    newTransaction.CashCredit__IM_CashCredit = (dr["IM_CashCredit"].ToString());
                    newTransaction.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    newTransaction.CustomerAdd__IM_CustAdd = (dr["IM_CustAdd"].ToString());
                    newTransaction.CustomerId__IM_CustId = Int32.Parse(dr["IM_CustId"].ToString());
                    newTransaction.CustName = (dr["WorkerName"].ToString());
                    newTransaction.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    newTransaction.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    newTransaction.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    newTransaction.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    newTransaction.Paid__IM_Paid = (dr["IM_Paid"].ToString());
                    newTransaction.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    newTransaction.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    newTransaction.HasteName = (dr["Haste"].ToString());
                    newTransaction.TransportName__IM_Transport = (dr["IM_Transport"].ToString());
                    newTransaction.From__IM_From = (dr["IM_From"].ToString());
                    newTransaction.To__IM_To = (dr["IM_To"].ToString());
                    newTransaction.DeliveryAt__IM_DeliveryAt = (dr["IM_DeliveryAt"].ToString());
                    newTransaction.Freight__IM_Freight = (dr["IM_Freight"].ToString());
                    newTransaction.Weight__IM_Weight = (dr["IM_Weight"].ToString());
                    newTransaction.Courier__IM_Courier = (dr["IM_Courier"].ToString());
                    newTransaction.Insurance__IM_Insurance = (dr["IM_Insurance"].ToString());
                    newTransaction.Rno__IM_RNo = (dr["IM_Rno"].ToString());
                    newTransaction.Remarks1__IM_Remarks1 = (dr["IM_Remarks1"].ToString());
                    newTransaction.Remarks2__IM_Remarks2 = (dr["IM_Remarks2"].ToString());
                    newTransaction.Remarks3__IM_Remarks3 = (dr["IM_Remarks3"].ToString());
                    newTransaction.Note1__IM_Note1 = (dr["IM_Note1"].ToString());
                    newTransaction.Note2__IM_Note2 = (dr["IM_Note2"].ToString());
                    newTransaction.Note3__IM_Note3 = (dr["IM_Note3"].ToString());
                    newTransaction.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    newTransaction.Tax01Desc__IM_Tax01Desc = (dr["IM_Tax01Desc"].ToString());
                    // Tax percentages are copied as text and never parsed, unlike the tax amounts,
                    // which must hold valid numbers.
                    newTransaction.Tax01Perc__IM_Tax01Perc = (dr["IM_Tax01Perc"].ToString());
                    newTransaction.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    newTransaction.Tax02Desc__IM_Tax02Desc = (dr["IM_Tax02Desc"].ToString());
                    newTransaction.Tax02Perc__IM_Tax02Perc = (dr["IM_Tax02Perc"].ToString());
                    newTransaction.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    newTransaction.Tax03Des__IM_Tax03Desc = (dr["IM_Tax03Desc"].ToString());
                    newTransaction.Tax03Perc__IM_Tax03Perc = (dr["IM_Tax03Perc"].ToString());
                    newTransaction.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    newTransaction.Tax04Desc__IM_Tax04Desc = (dr["IM_Tax04Desc"].ToString());
                    newTransaction.Tax04Perc__IM_Tax04Perc = (dr["IM_Tax04Perc"].ToString());
                    newTransaction.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    newTransaction.Tax05Desc__IM_Tax05Desc = (dr["IM_Tax05Desc"].ToString());
                    newTransaction.Tax05Perc__IM_Tax05Perc = (dr["IM_Tax05Perc"].ToString());
                    newTransaction.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    newTransaction.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    newTransaction.tax06Desc__IM_Tax06Desc = (dr["IM_Tax06Desc"].ToString());
                    newTransaction.Tax06Perc__IM_Tax06Perc = (dr["IM_Tax06Perc"].ToString());
                    newTransaction.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    newTransaction.tax07Desc__IM_Tax07Desc = (dr["IM_Tax07Desc"].ToString());
                    newTransaction.Tax07Perc__IM_Tax07Perc = (dr["IM_Tax07Perc"].ToString());
                    newTransaction.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    newTransaction.tax08Desc__IM_Tax08Desc = (dr["IM_Tax08Desc"].ToString());
                    newTransaction.Tax08Perc__IM_Tax08Perc = (dr["IM_Tax08Perc"].ToString());
                    newTransaction.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    newTransaction.tax09Desc__IM_Tax09Desc = (dr["IM_Tax09Desc"].ToString());
                    newTransaction.Tax09Perc__IM_Tax09Perc = (dr["IM_Tax09Perc"].ToString());
                    newTransaction.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    newTransaction.tax10Desc__IM_Tax10Desc = (dr["IM_Tax10Desc"].ToString());
                    newTransaction.Tax10Perc__IM_Tax10Perc = (dr["IM_Tax10Perc"].ToString());
                    newTransaction.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    newTransaction.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    newTransaction.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    newTransaction.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    newTransaction.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // Only charges 1 to 5 and 9 are read, and each is optional. A NULL charge
                    // leaves the property at whatever Jobwork initialises it to, rather than
                    // failing the read.
                    if (dr["IM_Chrg1Amt"] != null && dr["IM_Chrg1Amt"].ToString() != "")
                    {
                        newTransaction.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    }
                    if (dr["IM_Chrg2Amt"] != null && dr["IM_Chrg2Amt"].ToString() != "")
                    {
                        newTransaction.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    }
                    if (dr["IM_Chrg3Amt"] != null && dr["IM_Chrg3Amt"].ToString() != "")
                    {
                        newTransaction.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    }
                    if (dr["IM_Chrg4Amt"] != null && dr["IM_Chrg4Amt"].ToString() != "")
                    {
                        newTransaction.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    }
                    if (dr["IM_Chrg5Amt"] != null && dr["IM_Chrg5Amt"].ToString() != "")
                    {
                        newTransaction.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    }
                    if (dr["IM_Chrg9Amt"] != null && dr["IM_Chrg9Amt"].ToString() != "")
                    {
                        newTransaction.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                    }
                    newTransaction.AddInStock__IM_AddInStock = (dr["IM_AddInStock"].ToString());
                    newTransaction.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    newTransaction.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    newTransaction.PaymentRemarks__IM_PaymentRemarks = (dr["IM_PaymentRemarks"].ToString());
                    newTransaction.ChallanId__IM_ChallanIds = (dr["IM_ChallanIds"].ToString());
                    // An empty IM_Next leaves the property untouched, while an empty IM_Previous
                    // is explicitly set to "" in the else branch below.
                    if (dr["IM_Next"] != null && dr["IM_Next"].ToString() != "")
                    {
                        newTransaction.Next__IM_Next = (dr["IM_Next"].ToString());
                    }
                    if (dr["IM_Previous"] != null && dr["IM_Previous"].ToString() != "")
                    {
                        newTransaction.Previous__IM_Previous = (dr["IM_Previous"].ToString());
                    }
                    else { newTransaction.Previous__IM_Previous = ""; }
                    newTransaction.Cleared__IM_Cleared = (dr["IM_Cleared"].ToString());
                    // IM_RefId is not guarded, so a NULL reference id fails the whole read.
                    newTransaction.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        newTransaction.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    TransactionDetails.Add(newTransaction);
                }
                // The reader is closed before returning because cn is reused by later reads.
                dr.Close();

                return TransactionDetails;
            }
            catch (Exception e)
            {
                // The reader may never have opened if the connection, the SQL or ExecuteReader
                // failed, hence both checks before closing.
                if (dr != null && !dr.IsClosed) dr.Close();
                // The message combines the runtime class name and this method's name, obtained by
                // reflection, with the exception text and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                // The modal message box appears before the log write, so the log entry is only
                // written once the user dismisses it.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null marks a failure. A successful query with no rows returns an empty list
                // instead.
                return null;
            }
        }

        /// <summary>
        /// Builds one Stockreference per 'JO' stock-reference line of document Id. Each line is
        /// joined to the 'P' or 'JI-R' source row it draws from, to the source's item and account
        /// names, and to this document's matching jobwork_transaction row. It also carries the
        /// metres other documents have already taken from the same source line.
        /// </summary>
        public List<ABM6_Voucher.Defination.Stockreference> Read_Transaction_For_JobOutUnstiched_BELSAREX(Int64 Id)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Rsql = "";

                // The result list, which is also returned empty when no line matches all the
                // joins.
                List<ABM6_Voucher.Defination.Stockreference> OtHead = new List<ABM6_Voucher.Defination.Stockreference>();
                Rsql += " select * from (  ";
                // IT is this document's reference row and SR is the source row it points to. The
                // aliases Invno, InvDate, SuppId, Mtrs and ItRemarks therefore describe the
                // source, not this document.
                Rsql += " select IT.*,IT1.IT_SrNo,IT1.IT_Rate ,IT1.IT_SubTotal ,IT1.IT_RMExtra1,SR.SR_InvNo Invno,SR.SR_Date InvDate,SR.SR_AccId SuppId,SR.SR_Mtrs Mtrs,I.IM_ItemName ItemName ,AM.AM_AccName AccName, SR.SR_Remarks ItRemarks   ";
                // These are comma joins, which behave as inner joins. A 'JO' line drops out
                // silently if its item, source row, source account or jobwork_transaction row
                // cannot be matched.
                Rsql += " from stock_reference  IT ,items I,account_master AM ,stock_reference SR ,jobwork_transaction IT1";
                Rsql += " where IT.SR_ItemId = I.IM_ItemId  and SR.SR_Id = IT.SR_REfId and SR.SR_SrNo= IT.Sr_SrNo and SR.SR_ItemId= IT.SR_ItemId ";
                // The transaction row must agree with the reference row on document id, item,
                // reference serial, reference id and reference type. This gives one IT1 row per
                // line when that key is unique.
                Rsql += " and IT1.IT_Id = IT.Sr_Id and IT1.IT_ItemId = IT.SR_ItemId and IT1.IT_RefSrNo =  IT.SR_SrNo  and IT1.IT_RefId = IT.Sr_RefId and IT1.IT_RefType = IT.Sr_RefType ";
                // Only 'JO' rows of this document are selected, and only if their source row is of
                // type 'P' or 'JI-R'.
                Rsql += " and SR.SR_AccId = AM.AM_AccId   And IT.SR_Id=" + Id + " and IT.SR_Type = 'JO' and SR.SR_Type in ('P','JI-R')  ";
                // This inner ordering does not fix the final row order. The outer ORDER BY on
                // IT_SrNo below does.
                Rsql += " order by IT1.IT_SrNo  ";
                Rsql += " ) A left join ";
                // B totals SR_Mtrs of every 'JO', 'S' and 'PR' row, per source id, item and
                // serial. It excludes rows of the current document, so this document's own metres
                // are not counted as already received.
                Rsql += " (select SR_RefId REfId,Sr_ItemId ItemId,Sr_SrNo SrNo,sum(SR_Mtrs) RcvdMtrs  from stock_reference where  SR_Type in ('JO','S','PR') and SR_Id != " + Id + " group by SR_RefId ,Sr_ItemId,Sr_SrNo) B ";
                // Because this is a left join, a source line nothing else has drawn from yields a
                // NULL RcvdMtrs instead of dropping the row.
                Rsql += " on A.SR_RefId = B.REfId and A.Sr_ItemId = B.ItemId and A.Sr_SrNo = B.SrNo ";
                Rsql += " order by A.IT_SrNo ";
                MySqlCommand cmd = new MySqlCommand(Rsql, cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {

                    ABM6_Voucher.Defination.Stockreference stockReference = new ABM6_Voucher.Defination.Stockreference();
                    // The plain SR_ columns come from IT.*, which is this document's own reference
                    // row. The source row's values arrive only through the aliases.
                    stockReference.Id__SR_Id = Convert.ToInt64(dr["SR_Id"].ToString());
                    stockReference.MacId__SR_MacId = int.Parse(dr["SR_MacId"].ToString());
                    stockReference.RecId__SR_RecId = int.Parse(dr["SR_RecId"].ToString());
                    stockReference.UserId__SR_UserId = int.Parse(dr["SR_UserId"].ToString());
                    stockReference.Year__SR_Year = (dr["SR_Year"].ToString());
                    stockReference.Type__SR_Type = (dr["SR_Type"].ToString());
                    // The account is the source row's account (SuppId). It is parsed as Int32 and
                    // widened, so an id beyond the Int32 range throws OverflowException and the
                    // method returns null.
                    stockReference.AccId__SR_AccId = (Int64)Convert.ToInt32(dr["SuppId"].ToString());
                    stockReference.AccName = (dr["AccName"].ToString());
                    stockReference.ItemId__SR_ItemId = (Int64)Convert.ToInt32(dr["SR_ItemId"].ToString());
                    stockReference.ItemName = (dr["ItemName"].ToString());
                    stockReference.SrNo__SR_SRNo = int.Parse(dr["SR_SRNo"].ToString());
                    stockReference.BaleNo__SR_BaleNo = (dr["SR_BaleNo"].ToString());
                    stockReference.RefNo__SR_RefNo = (dr["SR_RefNo"].ToString());
                    stockReference.Qty__SR_Qty = Convert.ToDouble(dr["SR_Qty"].ToString());
                    stockReference.Mtrs__SR_Mtrs = Convert.ToDouble(dr["SR_Mtrs"].ToString());
                    stockReference.Rate__SR_Rate = Convert.ToDouble(dr["SR_Rate"].ToString());
                    stockReference.InvNo__SR_InvNo = (dr["Invno"].ToString());
                    stockReference.RefId__SR_RefId = Convert.ToInt64(dr["SR_RefId"].ToString());
                    stockReference.RefType__SR_RefType = (dr["SR_RefType"].ToString());
                    stockReference.Remarks__SR_Remarks = (dr["SR_Remarks"].ToString());
                    stockReference.Clear__SR_Clear = (dr["SR_Clear"].ToString());
                    stockReference.ManualClear__SR_ManualClear = (dr["SR_ManualClear"].ToString());
                    // The date is the source invoice date and is not guarded, so a source row
                    // without a date fails the read.
                    stockReference.Date__SR_Date = Convert.ToDateTime(dr["InvDate"].ToString());
                    // RcvdMtrs is NULL when no other document has drawn from the source line. The
                    // property then keeps its initial value, which is what the PendingMtrs
                    // subtraction below uses.
                    if (dr["RcvdMtrs"] != null && dr["RcvdMtrs"].ToString() != "")
                    {
                        stockReference.RcvdMtrs = Convert.ToDouble(dr["RcvdMtrs"].ToString());
                    }
                    if (dr["ItRemarks"] != null && dr["ItRemarks"].ToString() != "")
                    {
                        stockReference.ItRemarks = (dr["ItRemarks"].ToString());
                    }
                    // Pcs holds the source row's metres (the Mtrs alias of SR.SR_Mtrs), not this
                    // line's own SR_Mtrs.
                    stockReference.Pcs = Convert.ToDouble(dr["Mtrs"].ToString());
                    // Rate, subtotal and the flag come from the matched jobwork_transaction row,
                    // not from the stock-reference row.
                    stockReference.TRate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    stockReference.TotalAmt = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    stockReference.TFlag = (dr["IT_RMExtra1"].ToString());

                    // Example: the source line holds 100 metres and other documents have taken 30
                    // and 25. RcvdMtrs is 55, so PendingMtrs is 45. This document's own metres are
                    // left out of both figures.
                    stockReference.PendingMtrs = stockReference.Pcs - stockReference.RcvdMtrs;
                    OtHead.Add(stockReference);
                }
                // Closed before returning so the next read on cn is not blocked by an open reader.
                dr.Close();
                return OtHead;
            }
            catch (Exception e)
            {
                // Closes the reader only if it was opened and is still open. A failure in
                // ConnectForReader or ExecuteReader leaves dr null.
                if (dr != null && !dr.IsClosed) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null signals failure to the caller, distinct from an empty list for a document
                // with no matching lines.
                return null;
            }
        }



        /// <summary>
        /// Returns the jobwork_transaction rows of document Id whose IT_RefId is 0 and whose
        /// IT_RMExtra1 is 'M', each with its item name from items. These rows carry no reference
        /// id, so the reference-based query in the method above cannot return them.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_For_JobOutUnstiched_Pcs_BELSAREX(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Rsql = "";
                List<JobworkTransaction> Details = new List<JobworkTransaction>();
                Rsql += " select IT.*,I.IM_ItemName ItemName  ";
                Rsql += " from jobwork_transaction IT,items I ";
                // The inner join with items drops any row whose item id has no items entry.
                Rsql += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RefId = 0 and IT_RMExtra1 = 'M'";
                // The trailing semicolon ends the single statement and does not start a second
                // one.
                Rsql += " and  IT_Id  =" + Id + "; ";
                MySqlCommand cmd = new MySqlCommand(Rsql, cn);
                // This reader is declared inside the try, so the catch block below has no
                // reference through which to close it.
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction newTransactions = new JobworkTransaction();
                    // Only id, item, serial, metres, first remark and the two clearance flags are
                    // mapped. Other properties of JobworkTransaction keep their defaults.
                    newTransactions.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    newTransactions.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    newTransactions.ItemName = (dr["ItemName"].ToString());
                    newTransactions.SrNo__IT_SrNo = int.Parse(dr["IT_SrNo"].ToString());
                    // IT_Mtrs must be non-null and numeric in the current culture, or the read
                    // fails and null is returned.
                    newTransactions.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    newTransactions.Remark1__IT_Remark1 = (dr["IT_Remark1"].ToString());
                    newTransactions.Cleared__IT_Cleared = (dr["IT_Cleared"].ToString());
                    newTransactions.ManualClear__IT_ManualCLeared = (dr["IT_ManualCLeared"].ToString());
                    Details.Add(newTransactions);

                }
                // Closed before returning because cn is reused by the other reads.
                dr.Close();
                return Details;
            }
            catch (Exception e)
            {
                // Same reporting as the other methods: message box first, then the exception log,
                // then null, which the caller must check before using the list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }




    }
}
