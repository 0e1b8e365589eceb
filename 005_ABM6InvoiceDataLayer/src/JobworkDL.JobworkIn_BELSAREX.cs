/*
 * Reads and deletes jobwork-in records kept in jobwork_master, as part of the JobworkDL class. The
 * read method builds one MySQL query from an InvoiceFilter. The query joins each master row to its
 * worker account, item, account city and sales account, and adds piece and metre totals from
 * jobwork_transaction; each result row becomes a Jobwork object. The delete method removes a
 * master row together with its transaction and stock rows, recalculates stock for each affected
 * item and removes stock references, then passes the deleted row's IM_RefId to two update methods.
 * Both methods use the shared fields cn, objCmp, oGlobal and LogMessage, and on an exception they
 * show and log a message instead of throwing.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MySql.Data;
using MySql.Data.MySqlClient;

using LorraTor;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Item;
using System.Data;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Voucher;
using System.Reflection;
#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Returns the matching records ordered by date, InvNo and InvoiceNo, or null if any step
        /// throws. Text filters are passed as parameters, while numeric filters and the dates are
        /// written straight into the SQL text.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkInNew_BELSAREX(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The connection is kept in the shared cn field, and the command built below runs
                // on it.
                cn = objCmp.ConnectForReader(0);
                List<Jobwork> MyList = new List<Jobwork>();
                List<MySqlParameter> SqlParams = new List<MySqlParameter>();

                string wherecond = "";
                // Both dates use the yyyy-MM-dd form and are compared with date(M.IM_Date), so the
                // time part of IM_Date is ignored and both ends of the BETWEEN are inclusive.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The inner query, aliased A, uses inner joins, so a master row with no matching
                // account, item, account_detail or sales account row does not appear in the
                // result.
                wherecond = " select A.* ,B.RcvdPcsPacking ,tb.* from ( ";
                wherecond += "  select M.*, A.Am_AccName WorkerName ,B.IM_ItemName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                wherecond += "  from jobwork_master M, account_master A, Items B,account_detail C,account_master D ";
                wherecond += " where  M.IM_CustId=A.AM_AccId  and M.IM_HasteId= B.IM_ItemId ";
                wherecond += "  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

                // CustId is matched against IM_CustId for "Worker" and against IM_SuppId for
                // "Supplier". Any other type, or a CustId of 0, adds no account filter.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            wherecond += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            wherecond += " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                        }
                    }

                }
                // A non-empty InvoiceNo only turns the range on. The bounds come from strStartNum
                // and strEndNum, and a null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    wherecond += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    SqlParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    SqlParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                // ChallanNo is compared for exact equality, unlike the invoice number, which is
                // matched as a range.
                if (ObjInvoiceFilter.ChallanNo.ToString() != "")
                {
                    wherecond += " and M.IM_ChallanNo = @ChallanNo";
                    SqlParams.Add(new MySqlParameter("@ChallanNo", ObjInvoiceFilter.ChallanNo.ToString()));
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    wherecond += " and M.IM_Prefix = @InvType";
                    SqlParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    wherecond += " and M.IM_Suffix = @Suffix";
                    SqlParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }
                // A value of -1 means no bound. For example, AmountFrom 500 with AmountTo -1 adds
                // only IM_BillAmt >= 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    wherecond += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    wherecond += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // A SalesId or UserId of zero or less leaves that column unfiltered.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    wherecond += " and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    wherecond += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }
                // The year filter is added only when the whole requested range lies within
                // Company.FromDate to Company.ToDate. A range that reaches outside that period is
                // searched across every IM_Year.
                if ((Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate))
                {
                    wherecond += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

                wherecond += "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')  ";
                // B sums IT_Pcs per IT_ChallanId and is joined on the master id. tb sums IT_Mtrs
                // only for rows with IT_OrderId > 0, grouped per IT_Id. The left joins keep master
                // rows that have no transactions, and for those rows RcvdPcsPacking and DiffMtrs
                // are NULL.
                wherecond += " ) A Left join (select Sum(IT_Pcs) RcvdPcsPacking,IT_ChallanId from jobwork_transaction group by IT_ChallanId)   B on B.IT_ChallanId = A.IM_Id ";
                wherecond += "left join   (select SUM(IT_Mtrs) DiffMtrs,IT_Id from jobwork_transaction  where IT_OrderId > 0  Group by IT_Id) tb   On tb.IT_Id = A.IM_id ";

                wherecond += "  Order By A.IM_Date, A.IM_InvNo,A.IM_InvoiceNo";

                // All parameters collected above are attached in one step, so each placeholder
                // added to wherecond has exactly one matching entry in SqlParams.
                MySqlCommand cmd = new MySqlCommand(wherecond, cn);
                cmd.Parameters.AddRange(SqlParams.ToArray());
                MySqlDataReader dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    Jobwork Jobwork = new Jobwork();

                    // Columns parsed without a check must hold a value. A NULL turns into an empty
                    // string here, the parse throws, and the catch returns null for the whole
                    // call.
                    Jobwork.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    Jobwork.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    Jobwork.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    Jobwork.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    Jobwork.Type__IM_Type = dt["IM_Type"].ToString();
                    Jobwork.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    Jobwork.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    Jobwork.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // Date columns are checked before parsing, so a NULL date leaves the property
                    // at its default value.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "") { Jobwork.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString()); }
                    Jobwork.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "") { Jobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString()); }
                    Jobwork.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    Jobwork.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "") { Jobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString()); }
                    Jobwork.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "") { Jobwork.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString()); }
                    Jobwork.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    Jobwork.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    Jobwork.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    Jobwork.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    Jobwork.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    Jobwork.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    Jobwork.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    Jobwork.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    Jobwork.CustName = dt["WorkerName"].ToString();
                    Jobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    Jobwork.SalesAccName = dt["SalesAcc"].ToString();
                    Jobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    Jobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    Jobwork.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    Jobwork.SuppName = dt["SuppName"].ToString();
                    Jobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    Jobwork.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    Jobwork.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    Jobwork.From__IM_From = dt["IM_From"].ToString();
                    Jobwork.To__IM_To = dt["IM_To"].ToString();
                    Jobwork.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    Jobwork.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    Jobwork.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    Jobwork.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    Jobwork.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    Jobwork.Rno__IM_RNo = dt["IM_Rno"].ToString();

                    Jobwork.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    Jobwork.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    Jobwork.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    Jobwork.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    Jobwork.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    Jobwork.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    Jobwork.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    Jobwork.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    Jobwork.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    Jobwork.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    Jobwork.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    Jobwork.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    Jobwork.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    Jobwork.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    Jobwork.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    Jobwork.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());
                    // The joined totals go into existing properties: the received pieces sum goes
                    // into RcvdCommAmount, and the DiffMtrs sum goes into Chrg9Amt below. Both are
                    // left at their defaults when the left join found no rows.
                    if (dt["RcvdPcsPacking"] != null && dt["RcvdPcsPacking"].ToString() != "") { Jobwork.RcvdCommAmount = Convert.ToDouble(dt["RcvdPcsPacking"].ToString()); }

                    if (dt["IM_Chrg1Amt"] != null && dt["IM_Chrg1Amt"].ToString() != "") { Jobwork.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt["IM_Chrg1Amt"].ToString()); }

                    if (dt["DiffMtrs"] != null && dt["DiffMtrs"].ToString() != "") { Jobwork.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dt["DiffMtrs"].ToString()); }

                    MyList.Add(Jobwork);
                }
                // The reader is closed before returning, because cn stays open for later commands.
                dt.Close();
                return MyList;
            }
            catch (Exception Ex)
            {
                // The message names the class and the method. It is shown in a dialog and written
                // to the exception log, and the caller then receives null.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name
                    + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Deletes the jobwork-in whose master id is Id. Prifix is matched against S_VoucherType of
        /// its stock rows. Returns 0 both when the method completes and when an exception is caught
        /// and logged.
        /// </summary>
        public int DeleteJobworkIn_BELSAREX(long Id, string Prifix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // IM_RefId is read before the master row is deleted because the two update calls
                // at the end need it. It stays 0 if no row has this Id.
                long Refid = 0;
                MySqlCommand cmd1 = new MySqlCommand("SELECT * from jobwork_master where IM_Id=" + Id, cn);
                MySqlDataReader dt = cmd1.ExecuteReader();
                while (dt.Read())
                {
                    Refid = Convert.ToInt64(dt["IM_RefId"].ToString());
                }
                dt.Close();
                // The deletes run on the connection from ConnectForReader(1), which replaces the
                // one in cn.
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id, cn);
                cmd.ExecuteNonQuery();
                // Transaction rows are linked to the master through IT_Id, the same key the read
                // method uses for its metre total.
                MySqlCommand cmd4 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                cmd4.ExecuteNonQuery();


                // Item ids are collected before the stock rows are deleted, because the delete
                // would remove them. Grouping by S_ItemId gives one row per item, so each item is
                // recalculated once.
                string query2 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prifix  group by S_ItemId  ";
                MySqlDataAdapter da2 = new MySqlDataAdapter(query2, cn);
                da2.SelectCommand.Parameters.AddWithValue("@Prifix", Prifix ?? "");
                DataTable DT2 = new DataTable();
                da2.Fill(DT2);


                // The stock delete uses the same Id and Prifix as the select above, so the rows
                // removed are those whose items were just collected.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd3 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prifix", cn);
                cmd3.Parameters.AddWithValue("@Prifix", Prifix ?? "");
                cmd3.ExecuteNonQuery();

                // Each collected item's opening and closing stock is recalculated only after its
                // stock rows have been deleted.
                for (int i = 0; i < DT2.Rows.Count; i++)
                {
                    long ItemId = long.Parse(DT2.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
                /**********  for stock reference  ************/
                MySqlCommand cmd5 = new MySqlCommand("delete from stock_reference where SR_REfId=" + Id + " and SR_Type in ('Z1')", cn);
                // Removes stock_reference rows whose SR_REfId equals this Id and whose SR_Type is
                // 'Z1'.
                cmd5.ExecuteNonQuery();

                // Both updates receive the deleted record's IM_RefId and run last, after every
                // delete above. When no master row was found, they receive 0.
                update_JobOut_ClearP1_BELSAREX(Refid);
                update_JobTransaction_ClearP1_BELSAREX(Refid);
                /******** JobOut ClearP update ********  **************************************/

                return 0;
            }
            catch (Exception Ex)
            {
                // The dialog and log entry are the only sign of failure, because the return value
                // is 0 either way.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name
                    + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

    }
}
