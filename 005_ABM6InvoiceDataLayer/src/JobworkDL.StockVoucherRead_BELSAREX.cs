/*
 * Loads one stock voucher by its Id in two parts: the header row from jobwork_master, and its
 * stock lines from stock_reference. Each line is matched to the purchase row it draws from and to
 * its jobwork_transaction entry. Both methods open a reader through objCmp.ConnectForReader into
 * the shared field cn, build the SQL by concatenating the numeric Id, copy each row into a new
 * object column by column, close the reader and return the list. Any exception closes the reader,
 * shows and logs a message and returns null. Callers must therefore tell null (failure) apart from
 * an empty list (no matching rows).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Voucher.Defination;
using ABM6_Invoice.Defination;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the jobwork_master rows whose IM_Id equals Id. Each row carries the worker's
        /// account name and the haste item's name, looked up through the row's customer and haste
        /// ids.
        /// </summary>
        public List<Jobwork> Read_StockVoucher_BELSAREX(long Id)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader();
                List<Jobwork> _list = new List<Jobwork>();
             
                string SQL = "";
                // The inner select narrows jobwork_master to the requested Id before the joins.
                // The left joins keep that row even when no account or item matches; WorkerName or
                // Haste then arrive as DBNull and become "" below.
                SQL = "select * from ("; //Main BracktestOpen
                SQL += "  select * from jobwork_master  IM  ";
                SQL += "  where  IM_Id = " + Id + " ) A ";
                SQL += "  left join  (select Am_AccId ,AM_AccName WorkerName from account_master  ) B on A.IM_CustId =  B.AM_AccId ";
                SQL += "  left join  (select IM_ItemId ,IM_ItemName Haste from Items  ) C on A.IM_HasteId =  C.IM_ItemId ";
                // IM_OrderId comes first in the sort so rows sharing an Id keep a stable order.
                SQL += "  Order By A.IM_OrderId,A.IM_Id ";
                
                MySqlCommand command = new MySqlCommand(SQL, cn);
                dr = command.ExecuteReader();

                while (dr.Read())
                {
                    Jobwork obj = new Jobwork();
                    // Every value goes through ToString before conversion. A NULL column becomes
                    // "", and Convert.ToInt64("") throws FormatException, which sends control to
                    // the catch and makes the whole read return null. So every unguarded numeric
                    // column here must be non-null in the table.
                    obj.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    obj.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());                    
                    // Text columns need no guard: a NULL simply becomes an empty string.
                    obj.Type__IM_Type = dr["IM_Type"].ToString();
                    obj.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    obj.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    obj.Year__IM_Year = dr["IM_Year"].ToString();
                    // The reader's indexer returns DBNull.Value rather than null for a NULL
                    // column, so the empty-string test is what actually skips it. A skipped date
                    // keeps whatever value the Jobwork constructor gave it.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        obj.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    obj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }

                    obj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    obj.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    obj.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    obj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse fails on "" just as Convert does, so IM_NoOfBale must also be
                    // non-null.
                    obj.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());

                    obj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    obj.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    obj.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // WorkerName is the alias from the account_master join on IM_CustId; it is ""
                    // when no account matches.
                    obj.CustName = dr["WorkerName"].ToString();

                    obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    obj.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());

                    obj.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    // Haste is the alias from the Items join on IM_HasteId; it is "" when no item
                    // matches.
                    obj.HasteName = dr["Haste"].ToString();
                    

                    obj.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    obj.From__IM_From = dr["IM_From"].ToString();
                    obj.To__IM_To = dr["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    obj.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();

                    obj.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    

                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    obj.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    // Tax percentages are stored as text, while only the tax amounts are parsed to
                    // double.
                    obj.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt =Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    obj.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    obj.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    obj.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    obj.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    obj.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    obj.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    obj.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    obj.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    obj.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());                    

                   
                    // Of the charge amounts, only these six columns are read, each guarded so a
                    // NULL or empty value leaves the property untouched instead of throwing.
                    if (dr["IM_Chrg1Amt"] != null && dr["IM_Chrg1Amt"].ToString() != "")
                    {
                        obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    }

                    if (dr["IM_Chrg2Amt"] != null && dr["IM_Chrg2Amt"].ToString() != "")
                    {
                        obj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    }

                    if (dr["IM_Chrg3Amt"] != null && dr["IM_Chrg3Amt"].ToString() != "")
                    {
                        obj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    }

                    if (dr["IM_Chrg4Amt"] != null && dr["IM_Chrg4Amt"].ToString() != "")
                    {
                        obj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    }
                    
                    if (dr["IM_Chrg5Amt"] != null && dr["IM_Chrg5Amt"].ToString() != "")
                    {
                        obj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    }
                    
                    if (dr["IM_Chrg9Amt"] != null && dr["IM_Chrg9Amt"].ToString() != "")
                    {
                        obj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                    }


                    // IM_VoucherId and IM_PymtDays, read on the next lines, have no guard, so a
                    // NULL in either fails the whole read.
                    obj.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();                    
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks =dr["IM_PaymentRemarks"].ToString();
                    obj.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();

                    // This test only rules out a real null. A NULL column yields DBNull, passes
                    // the test and is stored as "" by ToString.
                    if (dr["IM_Next"] != null)
                    {
                        obj.Next__IM_Next = dr["IM_Next"].ToString();
                    }
                    if (dr["IM_Previous"] != null)
                    {
                        obj.Previous__IM_Previous = dr["IM_Previous"].ToString();
                    }

                    obj.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // IM_RefId is parsed as a 64-bit value like IM_Id and IM_VoucherId.
                    obj.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());

                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        obj.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    // One Jobwork is added per row returned, so duplicate IM_Id rows would produce
                    // duplicate entries.
                    _list.Add(obj);
                }
                // The reader is closed before returning so the connection is free for the next
                // reader, as MySQL allows only one open reader per connection.
                dr.Close();
                return _list;
            }
            catch (Exception ex)
            {
                // The reader may still be null if the connection or ExecuteReader failed, hence
                // the null check before closing.
                if (dr != null && !dr.IsClosed) dr.Close();
                // The message takes the form "Err ~ <runtime class name> ~  <method name>()  :
                // <exception message> Source : <source>".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user dismisses it, and only then is the message
                // written to the exception log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns the stock lines of type 'S' stored under SR_Id = Id. Each line carries its
        /// matched purchase row's number, date, supplier and meters, the jobwork_transaction rate
        /// and subtotal, and the meters already booked against the same purchase line by other
        /// vouchers.
        /// </summary>
        public List<Stockreference> Read_Transaction_For_StockVoucher_BELSAREX(long Id)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader();
                string SQL = "";
                List<Stockreference> _list = new List<Stockreference>();

                // The derived table A uses inner joins, so a stock line with no matching item,
                // purchase row, account or jobwork_transaction entry is dropped from the result.
                SQL += " select * from (  " ;
                // IT.* supplies every SR_ column read below under its own name. The purchase row
                // SR is only reached through aliases (Invno, InvDate, SuppId, Mtrs, ItRemarks)
                // because both aliases point at the same table and share column names.
                SQL += " select IT.*,IT1.IT_Rate ,IT1.IT_SubTotal ,IT1.IT_RMExtra1,IT1.IT_SrNo,SR.SR_InvNo Invno,SR.SR_Date InvDate,SR.SR_AccId SuppId,SR.SR_Mtrs Mtrs,I.IM_ItemName ItemName ,AM.AM_AccName AccName, SR.SR_Remarks ItRemarks   ";
                SQL += " from stock_reference  IT ,items I,account_master AM ,stock_reference SR ,jobwork_transaction IT1";
                // The purchase row is found from the line's SR_RefId and must also share its item
                // and serial number.
                SQL += " where IT.SR_ItemId = I.IM_ItemId  and SR.SR_Id = IT.SR_REfId and SR.SR_SrNo= IT.Sr_SrNo and SR.SR_ItemId= IT.SR_ItemId ";
                // The jobwork_transaction entry must agree with the stock line on id, item,
                // reference serial number, reference id and reference type.
                SQL += " and IT1.IT_Id = IT.Sr_Id and IT1.IT_ItemId = IT.SR_ItemId and IT1.IT_RefSrNo =  IT.SR_SrNo  and IT1.IT_RefId = IT.Sr_RefId and IT1.IT_RefType = IT.Sr_RefType ";
                SQL += " and SR.SR_AccId = AM.AM_AccId   And IT.SR_Id="+Id+" and IT.SR_Type = 'S' and SR.SR_Type = 'P'  ";
                SQL += " order by IT1.IT_SrNo  ";
                SQL += " ) A left join ";
                // B totals SR_Mtrs of 'JO', 'S' and 'PR' rows per referenced purchase line,
                // leaving out rows of this voucher (SR_Id != Id). Excluding them keeps the
                // voucher's own quantity from counting as already received. When nothing else is
                // booked, the left join gives NULL RcvdMtrs.
                SQL += " (select SR_RefId REfId,Sr_ItemId ItemId,Sr_SrNo SrNo,sum(SR_Mtrs) RcvdMtrs  from stock_reference where  SR_Type in ('JO','S','PR') and SR_Id != "+Id+" group by SR_RefId ,Sr_ItemId,Sr_SrNo) B ";
                SQL += " on A.SR_RefId = B.REfId and A.Sr_ItemId = B.ItemId and A.Sr_SrNo = B.SrNo ";
                // The sort is repeated outside the derived table, because MySQL need not keep the
                // order of a derived table in the outer result.
                SQL += " order by A.IT_SrNo ";

                MySqlCommand command = new MySqlCommand(SQL, cn);
                dr = command.ExecuteReader();

                while (dr.Read())
                {
                    Stockreference obj = new Stockreference();
                    obj.Id__SR_Id = Convert.ToInt64(dr["SR_Id"].ToString());
                    obj.MacId__SR_MacId = int.Parse(dr["SR_MacId"].ToString());
                    obj.RecId__SR_RecId = int.Parse(dr["SR_RecId"].ToString());
                    obj.UserId__SR_UserId = int.Parse(dr["SR_UserId"].ToString());
                    obj.Year__SR_Year = dr["SR_Year"].ToString();
                    obj.Type__SR_Type = dr["SR_Type"].ToString();
                    // AccId is taken from the purchase row's account (SuppId), not from the stock
                    // line's own SR_AccId.
                    obj.AccId__SR_AccId = Convert.ToInt32(dr["SuppId"].ToString());
                    obj.AccName  = dr["AccName"].ToString();
                    obj.ItemId__SR_ItemId = Convert.ToInt32(dr["SR_ItemId"].ToString());
                    obj.ItemName = dr["ItemName"].ToString();
                    obj.SrNo__SR_SRNo  = int.Parse(dr["SR_SRNo"].ToString());
                    obj.BaleNo__SR_BaleNo = dr["SR_BaleNo"].ToString();
                    obj.RefNo__SR_RefNo = dr["SR_RefNo"].ToString();
                    obj.Qty__SR_Qty = Convert.ToDouble(dr["SR_Qty"].ToString());
                    obj.Mtrs__SR_Mtrs = Convert.ToDouble(dr["SR_Mtrs"].ToString());
                    obj.Rate__SR_Rate = Convert.ToDouble(dr["SR_Rate"].ToString());
                    // The invoice number and, further down, the date both come from the purchase
                    // row. InvDate is not guarded, so a NULL purchase date fails the whole read.
                    obj.InvNo__SR_InvNo  = dr["Invno"].ToString();
                    obj.RefId__SR_RefId = Convert.ToInt64(dr["SR_RefId"].ToString());
                    obj.RefType__SR_RefType = dr["SR_RefType"].ToString();
                    obj.Remarks__SR_Remarks = dr["SR_Remarks"].ToString();
                    obj.Clear__SR_Clear  = dr["SR_Clear"].ToString();
                    obj.ManualClear__SR_ManualClear  = dr["SR_ManualClear"].ToString();
                    obj.Date__SR_Date = Convert.ToDateTime(dr["InvDate"].ToString());

                    // Without other bookings RcvdMtrs stays as the Stockreference constructor left
                    // it.
                    if (dr["RcvdMtrs"] != null && dr["RcvdMtrs"].ToString() != "")
                        obj.RcvdMtrs = Convert.ToDouble(dr["RcvdMtrs"].ToString());

                    // ItRemarks holds the purchase row's remarks, separate from the line's own
                    // SR_Remarks read above.
                    if (dr["ItRemarks"] != null && dr["ItRemarks"].ToString() != "")
                        obj.ItRemarks = dr["ItRemarks"].ToString();   

                    // Pcs holds the purchase row's meters (alias Mtrs), while Mtrs__SR_Mtrs above
                    // holds this line's own meters.
                    obj.Pcs = Convert.ToDouble(dr["Mtrs"].ToString());                    
                    // TRate and TotalAmt come from jobwork_transaction and are kept alongside the
                    // stock line's own SR_Rate.
                    obj.TRate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    obj.TotalAmt = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    obj.TFlag = dr["IT_RMExtra1"].ToString();
                    // Take a purchase line of 100 meters that other vouchers have booked 30 and 25
                    // against. RcvdMtrs is 55, so PendingMtrs is 100 - 55 = 45. The subtraction
                    // has no floor, so bookings above the purchase quantity give a negative value.
                    obj.PendingMtrs = obj.Pcs - obj.RcvdMtrs;

                    _list.Add(obj);
                }
                // As in the header read, closing the reader here frees cn for the caller's next
                // query.
                dr.Close();
                return _list;
            }
            catch (Exception ex)
            {
                // The same cleanup and reporting path as the header read, reached for conversion
                // failures as well as SQL errors.
                if (dr != null && !dr.IsClosed) dr.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // null rather than a partial list, so no lines read before the failure reach the
                // caller.
                return null;
            }

        }

    }
}
