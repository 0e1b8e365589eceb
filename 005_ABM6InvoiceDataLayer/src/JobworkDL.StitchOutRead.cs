/*
 * Reads jobwork master records from MySQL into Jobwork objects, either the single 'JO-S' record
 * with a given id or a filtered list, and pairs each with piece totals drawn from 'JI-S' jobwork
 * records. Both methods open a reader on the shared cn field through objCmp.ConnectForReader(0),
 * build the SQL as text, and copy columns into Jobwork properties by column name or alias.
 * Renaming a column or an alias in a query breaks the matching assignment only at run time. Any
 * exception, including a failed conversion of a NULL column, is shown in a message box, written to
 * oGlobal.objLog and turned into a null return, so callers must check for null.
 */
using ABM6_Invoice.Defination;
using LorraTor;
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns a Jobwork filled from the 'JO-S' master whose IM_id equals Id. If no row
        /// matches, it returns an empty Jobwork holding only default values. That also happens when
        /// the customer, sales account or haste id finds no row in its lookup table, because those
        /// lookups are inner joins. RMMtrs is filled only when the left-joined receipt sum exists.
        /// </summary>
        public Jobwork Read_JobworkOut_Stitch(long Id)
        {
            // Declared outside the try so the catch can close it when the failure comes after
            // ExecuteReader.
            MySqlDataReader dt = null;
            try
            {
                // The reader is opened on this connection and closed on both the success and the
                // error path.
                cn = objCmp.ConnectForReader(0);
                string sql = "";

                // Created before the query so that a query returning no rows still yields this
                // default object rather than null.
                Jobwork _Jobwork = new Jobwork();

                // Subquery A is the master row plus names looked up by id: WorkerName from
                // IM_CustId, SalesAcc from IM_SalesAccId and Haste from IM_HasteId. account_master
                // appears twice, under the aliases A and D, because two different account ids are
                // resolved.
                sql = " select * from  ";
                sql += " ( select M.*, A.Am_AccName WorkerName,I.IM_ItemName Haste,D.AM_AccName SalesAcc  ";
                sql += " from jobwork_master M, account_master A, items I,account_master D  ";
                sql += " where  M.IM_CustId=A.AM_AccId  and M.IM_SalesAccId = D.AM_AccID and M.IM_HasteId = I.IM_ItemId";
                sql = sql + " and M.IM_Prefix = 'JO-S' and M.IM_id = " + Id + "  ";
                sql += " ) A Left join ";
                // Subquery B sums IT_Pcs per reference id, item id and serial number over the
                // transactions of 'JI-S' masters, leaving out the master with this same Id. The
                // left join keeps A's row when nothing matches, with RcvdMtrs NULL.
                sql += " (select sum(IT.IT_Pcs) RcvdMtrs ,IT.IT_RefId  RefId,IT.IT_ItemId ItemId,IT.IT_SrNo SrNo ";
                sql += " from jobwork_transaction IT ,jobwork_master IM ";
                sql = sql + " where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'JI-S' and IM_Id != " + Id + " ";
                // All three keys must match: IM_RefId against IT_RefId, IM_HasteId against
                // IT_ItemId, and IM_NoOfBale against IT_SrNo. For example, a record with RefId 40,
                // HasteId 7 and NoOfBale 2 picks up only the summed pieces of 'JI-S' lines
                // carrying ref 40, item 7 and serial 2.
                sql += " group by IT.IT_RefId,IT.IT_ItemId,IT.IT_SrNo) B on A.IM_RefId= B.refId and A.IM_hasteId = B.ItemId and A.IM_NoOfBale = B.SrNo ";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                dt = cmd.ExecuteReader();
                // Every row writes into the same object, so if several rows come back, the last
                // row's values are the ones returned.
                while (dt.Read())
                {
                    // Values are converted through ToString, and a NULL column reads as DBNull,
                    // whose string is empty. A NULL in any unguarded numeric column therefore
                    // throws a FormatException, and the method returns null from the catch.
                    _Jobwork.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    _Jobwork.MacId__IM_MacId = Convert.ToInt32((dt["IM_MacId"].ToString()));
                    _Jobwork.RecordId__IM_RecId = Convert.ToInt32((dt["IM_RecId"].ToString()));
                    _Jobwork.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    _Jobwork.Type__IM_Type = dt["IM_Type"].ToString();
                    _Jobwork.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    _Jobwork.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    _Jobwork.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());

                    // The != null test does not exclude a NULL column, since the reader gives
                    // DBNull rather than null. The empty-string test is what skips it, leaving
                    // Date at its default.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        _Jobwork.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    _Jobwork.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        _Jobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    _Jobwork.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    _Jobwork.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        _Jobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    _Jobwork.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        _Jobwork.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    _Jobwork.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    _Jobwork.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    _Jobwork.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    _Jobwork.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    _Jobwork.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    _Jobwork.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    _Jobwork.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    _Jobwork.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    // CustName comes from the WorkerName alias, which is the account name looked
                    // up through IM_CustId.
                    _Jobwork.CustName = dt["WorkerName"].ToString();

                    if (dt["IM_DeliverDate"] != null && dt["IM_DeliverDate"].ToString() != "")
                    {
                        _Jobwork.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dt["IM_DeliverDate"].ToString());
                    }
                    if (dt["IM_OrderId"] != null && dt["IM_OrderId"].ToString() != "")
                    {
                        _Jobwork.OrderId__IM_OrderId = Convert.ToInt64(dt["IM_OrderId"].ToString());
                    }
                    _Jobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());

                    _Jobwork.SalesAccName = dt["SalesAcc"].ToString();

                    _Jobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    _Jobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    _Jobwork.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());

                    _Jobwork.HasteName = dt["Haste"].ToString();
                    _Jobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    _Jobwork.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    _Jobwork.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    _Jobwork.From__IM_From = dt["IM_From"].ToString();
                    _Jobwork.To__IM_To = dt["IM_To"].ToString();
                    _Jobwork.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    _Jobwork.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    _Jobwork.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    _Jobwork.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    _Jobwork.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    _Jobwork.Rno__IM_RNo = dt["IM_Rno"].ToString();

                    _Jobwork.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    _Jobwork.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    _Jobwork.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();

                    _Jobwork.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    _Jobwork.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    _Jobwork.Note3__IM_Note3 = dt["IM_Note3"].ToString();


                    _Jobwork.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());
                    _Jobwork.NoOFBale__IM_NoOfBale = Convert.ToInt32(dt["IM_NoOfBale"].ToString());

                    _Jobwork.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    _Jobwork.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt["IM_Chrg1Amt"].ToString());

                    _Jobwork.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt["IM_Chrg2Amt"].ToString());

                    // TotalQty takes the master's IM_NetAmt, not a sum of transaction pieces as in
                    // the list method.
                    _Jobwork.TotalQty = Convert.ToDouble(dt["IM_NetAmt"].ToString());
                    // RcvdMtrs is NULL when subquery B had no matching group, and RMMtrs then
                    // keeps its default.
                    if (dt["RcvdMtrs"] != null && dt["RcvdMtrs"].ToString() != "")
                    {
                        _Jobwork.RMMtrs = Convert.ToDouble(dt["RcvdMtrs"].ToString());

                    }

                }

                dt.Close();
                return _Jobwork;
            }
            catch (Exception ex)
            {
                if (dt != null) dt.Close();
                // The message holds the instance's runtime type name, this method's name, the
                // exception text and its source, separated by '~' and ':'.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log entry is written
                // only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null here, unlike the empty object returned when no row matches, tells the
                // caller that the read failed.
                return null;
            }
              
        }
        /// <summary>
        /// Returns one Jobwork per master record that has at least one transaction row, narrowed by
        /// the filters set in ObjInvoiceFilter and ordered by date, then InvNo, then InvoiceNo.
        /// Each entry carries TotalQty summed from its own transactions. It also gets RcvdQty and
        /// invoice numbers from 'JI-S' records whose IM_RefId points at it. The result is an empty
        /// list when nothing matches and null on any error.
        /// </summary>
        public List<Jobwork> ReadAll_Jobwork_Stitch_Out(InvoiceFilter ObjInvoiceFilter)
        {
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                
                List<Jobwork> ListObjJobwork = new List<Jobwork>();
                string sql = "";

                // A FromDate left at DateTime's default formats as '0001-01-01', which is the
                // value tested below to turn the date filter off.
                string strStartDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strEndDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                sql = "select * from ";
                // Subquery A joins each master to its transactions and groups by TB.IT_Id, which
                // equals IM_Id, so each master gives one row with TotalPcs as the sum of its
                // IT_Pcs. IT_ItemId and the Haste name are not aggregated, so a master with lines
                // for several items still shows a single item. Masters with no transaction rows
                // drop out because the joins are inner.
                sql += "  (select M.*,sum(TB.IT_Pcs) TotalPcs,TB.IT_Id,IT_ItemId, A.Am_AccName WorkerName,I.IM_ItemName Haste ";
                sql += "  from jobwork_master M, account_master A, items I, jobwork_transaction TB";
                sql += " where  M.IM_CustId=A.AM_AccId   and TB.IT_Id = M.IM_Id and TB.IT_ItemId = I.IM_ItemId";
                
                // A zero Id or CustId means no filter on that field.
                if (ObjInvoiceFilter.Id != 0)
                {
                    sql = sql + " and M.IM_Id=" + ObjInvoiceFilter.Id + "";
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    sql = sql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }
                // A non-empty InvoiceNo only switches the range on. The bounds come from
                // strStartNum and strEndNum, and BETWEEN includes both ends.
                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sql = sql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                }
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    // The literal text "null" asks for records whose CustRefNo is a single space.
                    // Any other value is a prefix match, so "AB" finds "AB" and "AB12" but not
                    // "XAB".
                    if (ObjInvoiceFilter.CustRefNo == "null")
                    {
                        sql += " and M.IM_CustRefNo  = ' ' ";
                    }
                    else
                    {
                        sql = sql + " and M.IM_CustRefNo like CONCAT(@CustRefNo, '%')";
                    }

                }
                if (ObjInvoiceFilter.OtherRefNo != null && ObjInvoiceFilter.OtherRefNo.ToString() != "")
                {
                    // Follows the same rule as CustRefNo, applied to IM_OtherRef.
                    if (ObjInvoiceFilter.OtherRefNo == "null")
                    {
                        sql += " and M.IM_OtherRef  = ' ' ";
                    }
                    else
                    {
                        sql = sql + " and M.IM_OtherRef like CONCAT(@OtherRefNo, '%')";
                    }

                }
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    sql = sql + " and M.IM_Suffix = @Suffix";
                }
                // InvType is compared with IM_Prefix; without it, the list is not limited to any
                // prefix.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    sql = sql + " and M.IM_Prefix = @InvType";
                }
                // A value of -1 leaves an amount bound off. Both bounds are inclusive, so
                // AmountFrom 100 and AmountTo 500 keep bills from 100 through 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sql = sql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sql = sql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }
                // Only a positive UserId filters.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    sql = sql + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + "";
                }

                // The whole date clause is skipped when FromDate holds the default value.
                if (strStartDate != "0001-01-01")
                {
                    // When the requested range lies inside Company.FromDate to Company.ToDate,
                    // rows are also limited to IM_Year equal to objCmp.CurrentYear. A range
                    // reaching outside it searches all years by date alone.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        sql = sql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    // date() drops the time part, so records on the end date are included whatever
                    // their hour.
                    sql = sql + "  and  date(M.IM_Date) BETWEEN  ('" + strStartDate + "') and ('" + strEndDate + "') ";
                }

                sql += " Group By TB.IT_Id ) A ";


                sql += " left join";
                // Subquery B groups 'JI-S' records by IM_RefId, joining their distinct invoice
                // numbers with Group_Concat and summing their pieces. The left join on A.IM_Id
                // keeps masters that no 'JI-S' record references, with NULL in both columns.
                sql += " ( select Group_Concat(distinct(IM_InvoiceNo)) JobInNO,IM_RefId RefId ,sum(IT_Pcs)   RcvdPcs ";
                sql += " from jobwork_master IM  ,jobwork_transaction IT ";
                sql += " where  IM.IM_Prefix = 'JI-S' and IM.IM_Id = IT.IT_Id group by IM.IM_RefId) B on ";
                sql += " A.IM_Id= B.RefId  ";

                sql += "  Order By A.IM_Date, A.IM_InvNo,A.IM_InvoiceNo ";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // All six parameters are added whether or not their clause was appended; only
                // those named in the SQL text are used.
                cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo);
                cmd.Parameters.AddWithValue("@OtherRefNo", ObjInvoiceFilter.OtherRefNo);
                cmd.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix);
                cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    // A new object is created per row, unlike the single-record read, which reuses
                    // one object.
                    Jobwork _Jobwork = new Jobwork();

                    _Jobwork.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    _Jobwork.MacId__IM_MacId = Convert.ToInt32((dt["IM_MacId"].ToString()));
                    _Jobwork.RecordId__IM_RecId = Convert.ToInt32((dt["IM_RecId"].ToString()));
                    _Jobwork.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    _Jobwork.Type__IM_Type = dt["IM_Type"].ToString();
                    _Jobwork.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    _Jobwork.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    _Jobwork.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    _Jobwork.Year__IM_Year = dt["IM_Year"].ToString();
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        _Jobwork.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    _Jobwork.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        _Jobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    _Jobwork.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    _Jobwork.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        _Jobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    _Jobwork.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        _Jobwork.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    _Jobwork.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    _Jobwork.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    _Jobwork.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    _Jobwork.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    _Jobwork.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    _Jobwork.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    _Jobwork.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    _Jobwork.CustName = dt["WorkerName"].ToString();
                    _Jobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());

                    _Jobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    _Jobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    _Jobwork.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    _Jobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    
                    // HasteId and HasteName come from the transaction item id carried by the
                    // grouped row, not from IM_HasteId.
                    _Jobwork.HasteId__IM_HasteId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    _Jobwork.HasteName = dt["Haste"].ToString();
                    _Jobwork.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    _Jobwork.From__IM_From = dt["IM_From"].ToString();
                    _Jobwork.To__IM_To = dt["IM_To"].ToString();
                    _Jobwork.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    _Jobwork.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    _Jobwork.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    _Jobwork.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    _Jobwork.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    _Jobwork.Rno__IM_RNo = dt["IM_Rno"].ToString();

                    _Jobwork.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    _Jobwork.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    _Jobwork.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();

                    _Jobwork.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    _Jobwork.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    _Jobwork.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    _Jobwork.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    _Jobwork.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    _Jobwork.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    _Jobwork.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    _Jobwork.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    _Jobwork.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    _Jobwork.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();

                    // The indexer yields DBNull rather than null for a NULL column, so a NULL
                    // still passes this test and ends up as an empty string.
                    if (dt["IM_Next"] != null)
                    {
                        _Jobwork.Next__IM_Next = dt["IM_Next"].ToString();
                    }
                    if (dt["IM_Previous"] != null)
                    {
                        _Jobwork.Previous__IM_Previous = dt["IM_Previous"].ToString();
                    }

                    _Jobwork.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());

                    // From, read from IM_From above, is replaced here. It holds the
                    // comma-separated invoice numbers of referencing 'JI-S' records, or an empty
                    // string when there are none, so this method never returns the IM_From value
                    // itself.
                    if (dt["JobInNO"] != null && dt["JobInNO"].ToString() != "")
                    {
                        _Jobwork.From__IM_From= dt["JobInNO"].ToString();
                    }
                    else
                    {
                        _Jobwork.From__IM_From = "";
                    }
                    // TotalPcs sums at least one transaction row per master; the guard matters
                    // only when every IT_Pcs in the group is NULL.
                    if (dt["TotalPcs"] != null && dt["TotalPcs"].ToString() != "")
                    {
                        _Jobwork.TotalQty = Convert.ToDouble(dt["TotalPcs"].ToString());
                    }
                    // RcvdPcs is NULL for a master with no referencing 'JI-S' record, leaving
                    // RcvdQty at its default.
                    if (dt["RcvdPcs"] != null && dt["RcvdPcs"].ToString() != "")
                    {
                        _Jobwork.RcvdQty = Convert.ToDouble(dt["RcvdPcs"].ToString());

                    }

              ListObjJobwork.Add(_Jobwork);
                }

                dt.Close();
                return ListObjJobwork;
            }
            catch (Exception ex)
            {
                // A failure after some rows were read discards them; the caller gets null rather
                // than a partial list.
                if (dt != null) dt.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
