/*
 * Reads jobwork records for a filter, and deletes a jobwork record together with its child rows,
 * stock entries and references. ReadAll_JobworkNewBELSAREX builds one MySQL query in two layers:
 * an inner filtered join of jobwork_master with the worker, item, city and sales-account names,
 * and outer left joins that attach per-record totals for transactions, job-in receipts, payments
 * and worker names. Each result row becomes a Jobwork entity. DeleteJobworkOutBELSAREX first
 * collects the ids of child records, then deletes master, transaction and stock rows, recomputes
 * stock for each affected item, and finally removes references. Both methods use the shared cn
 * field, opening it from objCmp.ConnectForReader() before each command, and both report errors
 * through a message box and the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Voucher.DataLayer;

using DataLayer = ABM6_Invoice.DataLayer;
using Account = ABM6_Account.DataLayer;
using Item = ABM6_Item.DataLayer;
using Voucher = ABM6_Voucher.DataLayer;
using IVoucher = ABM6_Invoice.DataLayer;
using Weldano;
using System.Linq;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        #region Jobwork

        /// <summary>
        /// Returns one Jobwork per matching master row, ordered by date and then by the two invoice
        /// numbers, or null if any step throws. An empty list means only that no rows matched.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkNewBELSAREX(InvoiceFilter ObjInvoiceFilter)
        {
            MySqlDataReader rdr = null;
            try
            {
                // A fresh reader connection is stored in the shared cn field, which later commands
                // in this class also use.
                cn = objCmp.ConnectForReader();
                List<Jobwork> lstEntity = new List<Jobwork>();
                string qry = string.Empty;
                int idx = qry.Length;
                idx--;
                string fdy = ObjInvoiceFilter.FromDate.Day.ToString();
                string fdm = ObjInvoiceFilter.FromDate.Month.ToString();
                string fdYr = ObjInvoiceFilter.FromDate.Year.ToString();
                string tdy = ObjInvoiceFilter.ToDate.Day.ToString();
                string tdm = ObjInvoiceFilter.ToDate.Month.ToString();
                string tdYr = ObjInvoiceFilter.ToDate.Year.ToString();
                string fd = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string td = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The filtered master rows are wrapped as derived table A so the aggregate
                // subqueries below can be left-joined to them by A.IM_Id.
                qry = "select * from ";
                qry += "  (select M.*, A.Am_AccName WorkerName ,I.IM_ItemName SuppName, C.AD_City City,D.AM_AccName SalesAcc ";
                // These are comma (inner) joins, so a master row with no matching customer
                // account, haste item, account_detail row or sales account is left out of the
                // result.
                qry += "  from jobwork_master M, account_master A, Items I,account_detail C,account_master D ";
                qry += " where  M.IM_CustId=A.AM_AccId  and M.IM_HasteId= I.IM_ItemId ";
                qry += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

                if (ObjInvoiceFilter.CustId != 0)
                {
                    qry += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                // The invoice range is bound from strStartNum and strEndNum, not from InvoiceNo
                // itself. InvoiceNo only decides whether the range condition is added.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    qry += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";


                }
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    // The literal text "null" selects rows whose LR number is a single space. Any
                    // other text is a prefix match, because "%" is appended when @LRNo is bound.
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        qry += " and M.IM_LrNo  = ' ' ";
                    }
                    else
                    {
                        qry += " and M.IM_LrNo like @LRNo";
                    }
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    qry += " and M.IM_Prefix = @InvType";
                }
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    qry += " and M.IM_Suffix = @Suffix";
                }
                // A value of -1 turns a bound off. For example, AmountFrom 500 with AmountTo -1
                // adds only IM_BillAmt >= 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    qry += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    qry += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // Sales account and user filters apply only to positive ids. Zero or a negative
                // value leaves them out.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    qry += " and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    qry += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The opening parenthesis is closed in the month clause below. Without it,
                        // the OR would stand beside every earlier AND and bring back rows the
                        // other filters had excluded.
                        qry += " And (date(M.IM_Date) BETWEEN('" + fd + "') and ('" + td + "')";

                        // With AmiMonthId 0, a month between 1 and 12 holds for every row that has
                        // a date, so this group then accepts all dated rows regardless of FromDate
                        // and ToDate.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            qry += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";

                        }
                        else
                        {
                            // The months compared here can belong to any year. For example,
                            // FromDate in month 4 and ToDate in month 6 add rows from months 4 to
                            // 6 of every year. If FromDate's month is larger than ToDate's, as
                            // with 11 and 2, the BETWEEN matches nothing and only the exact date
                            // range applies.
                            qry += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";

                        }
                    }
                    else
                    {
                        // date() drops the time part, so a row stamped at any time on ToDate still
                        // falls inside the inclusive range.
                        qry += "  and  date(M.IM_Date) BETWEEN  ('" + fd + "') and ('" + td + "')";
                    }
                }
                else
                {
                    qry += "  and  date(M.IM_Date) BETWEEN  ('" + fd + "') and ('" + td + "')";
                }
                // This inner ORDER BY sits inside the derived table. The final row order is set by
                // the outer ORDER BY at the end of the query.
                qry += "  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo ) A ";
                // TB totals the IT_Mtrs, IT_Ptr and IT_Cut values of each master's own transaction
                // lines, matched through IT_Id.
                qry += " left join (select sum(IT_Mtrs) totalMtrs,sum(IT_Ptr) TotalDiff,sum(IT_Cut) TotalReQ, IT_Id from jobwork_transaction group by IT_ID) TB  on A.IM_Id = TB.IT_Id ";
                // B covers job-in (JI) masters that point back through IM_RefId. It sums their
                // IM_Chrg1Amt as RcvdPcs and comma-joins their numbers as JobInNo. JobInDate is an
                // IM_Date taken from the group without aggregation.
                qry += " left join (select SUM(IM_Chrg1Amt) RcvdPcs,IM_RefId RefId,Group_Concat(IM_InvNo) JobInNo,IM_Date JobInDate from jobwork_master  where Im_Prefix = 'JI'  group by IM_RefId) B on  A.IM_Id = B.RefId ";
                // C sums the metres on lines of JI masters, keyed by the order each line names in
                // IT_OrderId, and matches them to A through that order id.
                qry += " left join (select sum(IT_Mtrs) RcvdDiff,IT_OrderId from jobwork_transaction  JT,jobwork_master IM  where IT_OrderId > 0 and IM.IM_Prefix = 'JI' and IM.IM_Id = JT.IT_Id Group by IT_OrderId) C  on  A.IM_Id = C.IT_OrderId   ";
                // R sums PYMT references against purchase_master rows with prefix J, one total per
                // purchase. It joins where the purchase's IM_ChallanIds equals A.IM_Id, and it
                // also carries that purchase's bill amount.
                qry += " left join (select sum(R.R_Amt) RcvdAmt ,R.R_RefId,IM_ChallanIds PJId ,IM_Id PId, P.IM_BillAmt BillAmt from reference R ,purchase_master P ";
                qry += " where  R.R_RefType = 'P' and P.IM_Prefix = 'J' and R.R_Type = 'PYMT' and R.R_RefId = P.IM_Id  Group by R.R_RefId   ) R   on A.IM_Id = R.PJId ";
                // D comma-joins the account names of JO records, excluding those with suffix P1,
                // for each IM_OrderId. These become the entity's Supp2Name.
                qry += " left join (select  IM_OrderId,group_concat(AM_AccName) WorkersName ";
                qry += " from jobwork_master,account_master AM ";
                qry += " where IM_Prefix = 'JO' and IM_Suffix != 'P1' and AM_AccId =IM_CustId  group by IM_OrderId ) D";
                qry += " on  A.IM_Id = D.IM_OrderId";
                qry += " Order By A.IM_Date, A.IM_InvNo, A.IM_InvoiceNo";

                MySqlCommand cmd = new MySqlCommand(qry, cn);
                // All five parameters are bound on every call, whether or not their placeholders
                // were appended to the query text above.
                cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                cmd.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix);
                rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    Jobwork Entity = new Jobwork();


                    // Conversions without a guard fail on a NULL column, because DBNull.ToString()
                    // gives "" and Convert then throws. One such row sends the whole call to the
                    // catch block, which returns null.
                    Entity.Id__IM_Id = Convert.ToInt64(rdr["IM_Id"].ToString());
                    Entity.MacId__IM_MacId = Convert.ToInt32(rdr["IM_MacId"].ToString());

                    Entity.RecordId__IM_RecId = Convert.ToInt32(rdr["IM_RecId"].ToString());
                    Entity.UserId__IM_UserId = Convert.ToInt32(rdr["IM_UserId"].ToString());
                    Entity.Type__IM_Type = rdr["IM_Type"].ToString();
                    Entity.Year__IM_Year = rdr["IM_Year"].ToString();
                    Entity.Prefix__IM_Prefix = rdr["IM_Prefix"].ToString();
                    Entity.Suffix__IM_Suffix = rdr["IM_Suffix"].ToString();
                    Entity.InvNo__IM_InvNo =Convert.ToInt32(rdr["IM_InvNo"].ToString());
                    Entity.Year__IM_Year = rdr["IM_Year"].ToString();

                    // The guarded reads leave the entity's default value when the column is NULL.
                    // The null test alone would not catch DBNull; the empty-string test does.
                    if (rdr["IM_Date"] != null && rdr["IM_Date"].ToString() != "")
                    {
                        Entity.Date__IM_Date = Convert.ToDateTime(rdr["IM_Date"].ToString());
                    }
                    Entity.InvoiceNumber__IM_InvoiceNo = rdr["IM_InvoiceNo"].ToString();
                    if (rdr["IM_EntryDate"] != null && rdr["IM_EntryDate"].ToString() != "")
                    {
                        Entity.EntryDate__IM_EntryDate = Convert.ToDateTime(rdr["IM_EntryDate"].ToString());
                    }
                    Entity.OrderNo__IM_OrderNo = rdr["IM_OrderNo"].ToString();
                    Entity.ChallanNo__IM_ChallanNo = rdr["IM_ChallanNo"].ToString();
                    if (rdr["IM_ChallanDate"] != null && rdr["IM_ChallanDate"].ToString() != "")
                    {
                        Entity.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rdr["IM_ChallanDate"].ToString());
                    }
                    Entity.LRNo__IM_LRNo = rdr["IM_LRNo"].ToString();
                    if (rdr["IM_LRDate"] != null && rdr["IM_LRDate"].ToString() != "")
                    {
                        Entity.LRDate__IM_LRDate = Convert.ToDateTime(rdr["IM_LRDate"].ToString());
                    }
                    Entity.CustRefNo__IM_CustRefNo = rdr["IM_CustRefNo"].ToString();
                    Entity.OtherRef__IM_OtherRef = rdr["IM_OtherRef"].ToString();
                    Entity.BaleNo__IM_BaleNo = rdr["IM_BaleNo"].ToString();
                    Entity.NoOFBale__IM_NoOfBale = int.Parse(rdr["IM_NoOfBale"].ToString());
                    Entity.CashCredit__IM_CashCredit = rdr["IM_CashCredit"].ToString();

                    Entity.PartyId__IM_CPartyId = Convert.ToInt32(rdr["IM_CPartyId"].ToString());

                    Entity.CustomerAdd__IM_CustAdd = rdr["IM_CustAdd"].ToString();
                    Entity.CustomerId__IM_CustId = int.Parse(rdr["IM_CustId"].ToString());
                    // CustName comes from the WorkerName alias, which is the customer account's
                    // name.
                    Entity.CustName = rdr["WorkerName"].ToString();
                    Entity.SuppPartyId__IM_SPartyId = Convert.ToInt32(rdr["IM_SPartyId"].ToString());
                    Entity.SalesAccName = rdr["SalesAcc"].ToString();
                    Entity.SalesAccId__IM_SalesAccId = Convert.ToInt32(rdr["IM_SalesAccId"].ToString());

                    Entity.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rdr["IM_SalesDrAccId"].ToString());
                    Entity.SuppId__IM_SuppId = Convert.ToInt32(rdr["IM_SuppId"].ToString());
                    Entity.SuppName = rdr["SuppName"].ToString();
                    Entity.OrderId__IM_OrderId = Convert.ToInt64(rdr["IM_OrderId"].ToString());
                    Entity.SubAgentId__IM_SubAgentId = Convert.ToInt32(rdr["IM_SubAgentId"].ToString());
                    Entity.HasteId__IM_HasteId = Convert.ToInt32(rdr["IM_HasteId"].ToString());
                    Entity.TransportName__IM_Transport = rdr["IM_Transport"].ToString();
                    Entity.From__IM_From = rdr["IM_From"].ToString();
                    Entity.To__IM_To = rdr["IM_To"].ToString();
                    Entity.DeliveryAt__IM_DeliveryAt = rdr["IM_DeliveryAt"].ToString();
                    Entity.Freight__IM_Freight = rdr["IM_Freight"].ToString();
                    Entity.Weight__IM_Weight = rdr["IM_Weight"].ToString();
                    Entity.Courier__IM_Courier = rdr["IM_Courier"].ToString();
                    Entity.Insurance__IM_Insurance = rdr["IM_Insurance"].ToString();
                    Entity.Rno__IM_RNo = rdr["IM_Rno"].ToString();
                    Entity.Remarks1__IM_Remarks1 = rdr["IM_Remarks1"].ToString();
                    Entity.Remarks2__IM_Remarks2 = rdr["IM_Remarks2"].ToString();
                    Entity.Remarks3__IM_Remarks3 = rdr["IM_Remarks3"].ToString();
                    Entity.Note1__IM_Note1 = rdr["IM_Note1"].ToString();
                    Entity.Note2__IM_Note2 = rdr["IM_Note2"].ToString();
                    Entity.Note3__IM_Note3 = rdr["IM_Note3"].ToString();
                    Entity.Paid__IM_Paid = rdr["IM_Paid"].ToString();
                    // Round-off and bill amount are read without a guard, so the same NULL rule
                    // applies to them as to the ids above.
                    Entity.RoundOff__IM_RndOff = Convert.ToDouble(rdr["IM_RndOff"].ToString());
                    Entity.BillAmt__IM_BillAmt = Convert.ToDouble(rdr["IM_BillAmt"].ToString());

                    if (rdr["IM_Chrg1Amt"] != null && rdr["IM_Chrg1Amt"].ToString() != "")
                    {
                        Entity.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(rdr["IM_Chrg1Amt"].ToString());
                    }
                    if (rdr["IM_Chrg2Amt"] != null && rdr["IM_Chrg2Amt"].ToString() != "")
                    {
                        Entity.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(rdr["IM_Chrg2Amt"].ToString());
                    }
                    if (rdr["IM_Chrg3Amt"] != null && rdr["IM_Chrg3Amt"].ToString() != "")
                    {
                        Entity.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(rdr["IM_Chrg3Amt"].ToString());
                    }
                    if (rdr["IM_Chrg4Amt"] != null && rdr["IM_Chrg4Amt"].ToString() != "")
                    {
                        Entity.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(rdr["IM_Chrg4Amt"].ToString());
                    }

                    Entity.AddInStock__IM_AddInStock = rdr["IM_AddInStock"].ToString();
                    Entity.VoucherId__IM_VoucherId = Convert.ToInt64(rdr["IM_VoucherId"].ToString());
                    Entity.PymtDays__IM_PymtDays = Convert.ToInt32(rdr["IM_PymtDays"].ToString());
                    Entity.PaymentRemarks__IM_PaymentRemarks = rdr["IM_PaymentRemarks"].ToString();
                    Entity.ChallanId__IM_ChallanIds = rdr["IM_ChallanIds"].ToString();
                    // RcvdAmt and BillAmt come from the payment join R. They stay unset for
                    // records that no J purchase references through IM_ChallanIds.
                    if (rdr["RcvdAmt"] != null && rdr["RcvdAmt"].ToString() != "")
                    {
                        Entity.ReceivedCharges2 = Convert.ToDouble(rdr["RcvdAmt"].ToString());
                    }
                    if (rdr["BillAmt"] != null && rdr["BillAmt"].ToString() != "")
                    {
                        Entity.ReceivedCharges3 = Convert.ToDouble(rdr["BillAmt"].ToString());
                    }
                    Entity.Cleared__IM_Cleared = rdr["IM_Cleared"].ToString();
                    Entity.RefId__IM_RefId = Convert.ToInt64(rdr["IM_RefId"].ToString());
                    // IM_OtherRef, read earlier in this loop, is always replaced here: by the
                    // comma-joined job-in numbers, or by "" when there are none.
                    if (rdr["JobInNo"] != null && rdr["JobInNo"].ToString() != "")
                    {
                        Entity.OtherRef__IM_OtherRef = rdr["JobInNo"].ToString();
                    }
                    else
                    {
                        Entity.OtherRef__IM_OtherRef = "";
                    }
                    if (rdr["JobInDate"] != null && rdr["JobInDate"].ToString() != "")
                    {
                        Entity.JobInDate = Convert.ToDateTime(rdr["JobInDate"].ToString());
                    }

                    // The left-joined totals from TB, C and B are NULL for records with no
                    // matching rows, so each is set only when present.
                    if (rdr["totalMtrs"] != null && rdr["totalMtrs"].ToString() != "")
                    {
                        Entity.Mtrs = Convert.ToDouble(rdr["totalMtrs"].ToString());
                    }
                    // SortedQty takes the sum of IT_Ptr, and RMMtrs below takes the sum of IT_Cut,
                    // both from the record's own lines.
                    if (rdr["TotalDiff"] != null && rdr["TotalDiff"].ToString() != "")
                    {
                        Entity.SortedQty = Convert.ToDouble(rdr["TotalDiff"].ToString());
                    }

                    // ReceivedCharges1 holds the metres received back on JI lines that point at
                    // this record as their order.
                    if (rdr["RcvdDiff"] != null && rdr["RcvdDiff"].ToString() != "")
                    {
                        Entity.ReceivedCharges1 = Convert.ToDouble(rdr["RcvdDiff"].ToString());
                    }
                    if (rdr["TotalReQ"] != null && rdr["TotalReQ"].ToString() != "")
                    {
                        Entity.RMMtrs = Convert.ToDouble(rdr["TotalReQ"].ToString());
                    }
                    // RcvdQty is the sum of IM_Chrg1Amt over the JI masters that refer to this
                    // record.
                    if (rdr["RcvdPcs"] != null && rdr["RcvdPcs"].ToString() != "")
                    {
                        Entity.RcvdQty = Convert.ToDouble(rdr["RcvdPcs"].ToString());
                    }
                    // Supp2Name is "" rather than unset when no JO worker names exist for this
                    // order.
                    if (rdr["WorkersName"] != null && rdr["WorkersName"].ToString() != "")
                    {
                        Entity.Supp2Name = rdr["WorkersName"].ToString();
                    }
                    else
                    {
                        Entity.Supp2Name = "";
                    }
                    lstEntity.Add(Entity);
                }
                // The reader is closed before returning. The connection stays in the cn field.
                rdr.Close();

                return lstEntity;

            }
            catch (Exception ex)
            {
                // The reader may already be closed if the failure came after the loop, so it is
                // closed only when still open.
                if (rdr != null && !rdr.IsClosed) rdr.Close();
                // The message joins the runtime class name, the method name, the exception text
                // and its source, and is both shown and logged.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null on failure, which is different from the empty list returned
                // when no rows match.
                return null;
            }

        }

        /// <summary>
        /// Deletes the record with this id and every record and line whose order id is this id. It
        /// then removes the record's stock rows and recomputes stock for the items involved. It
        /// returns 0 whether it succeeds or fails; failure shows only in the message box and the
        /// log.
        /// </summary>
        public int DeleteJobworkOutBELSAREX(long Id, string Prefix, string Flag)
        {
            try
            {
                string Ids = "";
                // The child ids must be read before the deletes below, because afterwards the rows
                // with IM_OrderId equal to Id no longer exist. With any other Flag, only Id itself
                // is passed on.
                if (Flag == "Delete")
                {
                    cn = objCmp.ConnectForReader();
                    // GROUP_CONCAT returns one comma-separated row, such as "12,15", listing the
                    // ids of records whose IM_OrderId is this id.
                    MySqlCommand cmd1 = new MySqlCommand("select Group_Concat(IM_Id) Ids from   jobwork_master where IM_OrderId= " + Id + " ", cn);
                    MySqlDataReader rdr1 = cmd1.ExecuteReader();

                    while (rdr1.Read())
                    {
                        // GROUP_CONCAT over no rows gives NULL. That reads as DBNull, not null, so
                        // this test passes and Ids becomes "".
                        if (rdr1["Ids"] != null)
                        {
                            Ids = rdr1["Ids"].ToString();
                        }
                    }
                    rdr1.Close();
                }
                else
                {
                    Ids = Id.ToString();
                }
                // A new connection is assigned to cn before the deletes, replacing the one used
                // for the id lookup.
                cn = objCmp.ConnectForReader();
                // The master rows of this record and of its children go in one statement. The
                // transaction lines are then deleted the same way, through IT_Id and IT_OrderId.
                MySqlCommand cmd = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id + " or IM_OrderId = " + Id + "", cn);
                cmd.ExecuteNonQuery();
                MySqlCommand cmd2 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id + " or IT_OrderId = " + Id + "", cn);
                cmd2.ExecuteNonQuery();
                // Both branches above make this condition true: the Delete path passes through the
                // Flag test, and the other path sets Ids to Id's text, which is never empty. So
                // the stock step runs on every call that reaches here.
                if (Ids != "" || Flag == "Delete")
                {
                    // The affected item ids are loaded before the stock rows are deleted. GROUP BY
                    // S_ItemId gives one row per item, so each item is recomputed only once. Only
                    // stock rows of this Id with the given voucher type are involved, not the
                    // children's.
                    string q = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix  group by S_ItemId  ";
                    // The adapter runs on the cn connection opened for the deletes. A new
                    // connection is opened after the fill for the stock delete.
                    MySqlDataAdapter da = new MySqlDataAdapter(q, this.cn);
                    da.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    cn = objCmp.ConnectForReader();
                    MySqlCommand cmd1 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                    cmd1.Parameters.AddWithValue("@Prefix", Prefix);
                    cmd1.ExecuteNonQuery();

                    // Each item's opening and closing stock is recomputed only after its stock
                    // rows are gone, so the totals leave out the deleted voucher.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        long S_ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(S_ItemId, this.objCmp, this.oGlobal, this.ObjAmiDL);
                    }

                }
                // References are removed for the collected id list: the child ids on the Delete
                // path, otherwise Id alone.
                Delete_From_reference_Stock(Ids, Prefix);
                return 0;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The catch returns 0, the same value as success, so the return value cannot show
                // whether the delete worked.
                return 0;
            }
        }


        #endregion

    }
}
