/*
 * Both methods fill a caller's DataTable with purchase_master bills, each joined to customer,
 * agent and purchase-account names, the customer city, and summed metres and pieces, and then
 * filtered by an InvoiceFilter. Each method builds one SQL string in a fixed order: first a
 * derived table A that holds every filter on the master row, then left joins for stock metres,
 * 'SC' transaction references, payment totals and 'PR' reference totals, then an optional outer
 * WHERE picked by Cleared, and last the ordering. Only the first method limits IM_Suffix to 'PR'
 * or 'JR'. Both use the class fields cn, objCmp, LogMessage and oGlobal, and on any exception they
 * show and log a message instead of rethrowing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Data;

using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Voucher;
using ABM6_Account;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Reference;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        #region Variable Declaration

        #endregion

        #region Db Select Methods

        #region ReadAll_PurchasesReturn
        /// <summary>
        /// Fill adds rows to dt as it stands, so rows already in the table stay in it. The only
        /// signal of failure is the message box and the log entry from the catch block.
        /// </summary>
        public void ReadAll_PurchasesReturnList_Datatable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                string sqlText;
                // cn is a field of the class, so this connection is the one closed after Fill.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                // Every fragment ends with a newline, which MySQL reads as whitespace, so keywords
                // of adjacent fragments never run together.
                string strspace = System.Environment.NewLine;
                // Both bounds are cut to calendar dates in the yyyy-MM-dd form that MySQL reads as
                // a DATE literal, and any time of day is dropped.
                string SdateSql = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string EdateSql = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // PendingAmt is the bill amount minus summed payments minus summed 'PR'
                // references, and ifnull counts a missing total as zero. For example, a bill of
                // 10000 with payments of 6000 and no 'PR' row gives 10000 - 6000 - 0 = 4000. PrNo
                // is an empty string when no 'PR' row exists, and PrDate stays NULL.
                sqlText = " select A.*,B.*,IT.*,R.*,(A.IM_BillAmt - ifnull(B.RcvdAmount,0)- ifnull(PR.PrAmt,0))  PendingAmt, ifnull(PR.PrAmt,0) PrAmt,ifnull(PR.PrNo,'') PrNo,PR.PrDate  from " + strspace;
                // Inside A, the alias A is the customer account, B the agent account and D the
                // account named by IM_SalesAccId. All three are the same account_master table.
                sqlText = sqlText + " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName PurchaseAcc " + strspace;
                // The comma joins act as inner joins, so a bill with no matching customer, agent,
                // account_detail, sales account or transaction totals row is left out. Each
                // account_detail row for the customer gives its own copy of the bill.
                sqlText = sqlText + "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D ," + strspace;
                // Tb sums metres and pieces per IT_Id, so each bill joins one totals row and its
                // transaction lines do not multiply it.
                sqlText = sqlText + " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) Pcs ,It_Id from purchase_transaction group by IT_Id ) Tb " + strspace;
                sqlText = sqlText + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID  " + strspace;
                sqlText = sqlText + " and M.IM_Suffix  in ('PR','JR')" + strspace;

                // Any nonzero EditId picks one bill, but the other filters still apply, including
                // the date range added further down. A bill dated outside FromDate to ToDate is
                // therefore not returned.
                if (ObjInvoiceFilter.EditId != 0) sqlText = sqlText + " and M.IM_Id = " + ObjInvoiceFilter.EditId + " " + strspace;
                // Zero or negative ids add no condition, and the same holds for AgentId.
                if (ObjInvoiceFilter.CustId > 0) sqlText = sqlText + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + strspace;
                if (ObjInvoiceFilter.AgentId > 0) sqlText = sqlText + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + strspace;

                // The condition tests InvoiceNo, but the bounds come from strStartNum and
                // strEndNum. A null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sqlText = sqlText + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + strspace;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }
                // This is a prefix match: an LRNo of AB becomes AB% and matches any IM_CustRefNo
                // that starts with AB. A % or _ inside LRNo also acts as a wildcard.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    sqlText = sqlText + " and M.IM_CustRefNo like @LRNo" + strspace;
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                }
                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                {
                    sqlText = sqlText + " and M.IM_CommFlag=@CommFlag" + strspace;
                    cmd.Parameters.AddWithValue("@CommFlag", ObjInvoiceFilter.CommFlag);
                }
                // The id goes in as a quoted literal and MySQL converts it to compare with the
                // column. Zero means no filter.
                if (ObjInvoiceFilter.TaxTypeId > 0) sqlText = sqlText + " and M.IM_TaxTypeId ='" + ObjInvoiceFilter.TaxTypeId + "'" + strspace;
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    sqlText = sqlText + " and M.IM_Transport = @Transport" + strspace;
                    cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                }
                // GstInvoiceType is matched against IM_Remarks3.
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    sqlText = sqlText + " and M.IM_Remarks3 = @GstInvoiceType" + strspace;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }

                // L keeps bills whose IM_GIGST is zero and O keeps bills whose IM_GIGST is above
                // zero. Any other non-empty value adds no condition.
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        sqlText = sqlText + " and M.IM_GIGST = 0" + strspace;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        sqlText = sqlText + " and M.IM_GIGST > 0" + strspace;
                    }

                }

                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    // The literal text null does not test for SQL NULL. It selects bills whose
                    // IM_DeliveryAt is a single space.
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        sqlText = sqlText + " and M.IM_DeliveryAt   = ' ' " + strspace;
                    }
                    else
                    {
                        sqlText = sqlText + " and M.IM_DeliveryAt = @DeliveryAt" + strspace;
                        cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                    }
                }

                // IM_Prefix filtered here is also the key the stock_reference join below uses as
                // its reference type.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    sqlText = sqlText + " and M.IM_Prefix = @InvType" + strspace;
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }
                // -1 is the "no bound" sentinel for both amounts. The value is concatenated with
                // the invariant culture, so fractional amounts always use a decimal point.
                if (ObjInvoiceFilter.AmountFrom != -1) sqlText = sqlText + " and M.IM_BillAmt >= " + Convert.ToString(ObjInvoiceFilter.AmountFrom, System.Globalization.CultureInfo.InvariantCulture) + strspace;
                if (ObjInvoiceFilter.AmountTo != -1) sqlText = sqlText + " and M.IM_BillAmt <= " + Convert.ToString(ObjInvoiceFilter.AmountTo, System.Globalization.CultureInfo.InvariantCulture) + strspace;
                // CashCredit is compared exactly. The Cleared branches below also test
                // IM_CashCredit against 'Cash'.
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    sqlText = sqlText + " and M.IM_CashCredit = @CashCredit" + strspace;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }
                // Here C is the account_detail row inside A. As with DeliveryAt, the text null
                // selects a city made of a single space.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        sqlText = sqlText + " and C.AD_City   = ' ' " + strspace;
                    }
                    else
                    {
                        sqlText = sqlText + " and C.AD_City = @City" + strspace;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }
                // A positive UserId limits the list to bills with that IM_UserId.
                if (ObjInvoiceFilter.UserId > 0) sqlText = sqlText + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + strspace;

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // A bill is due once IM_Date plus IM_PymtDays days is on or before DueDate.
                    // For example, a bill with 30 payment days is included when DueDate is at
                    // least 30 days after its date. MySQL accepts the slash form of the literal.
                    // Any other BillType adds no condition.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        sqlText = sqlText + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + strspace;
                    }
                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                    {
                        sqlText = sqlText + " and M.IM_RMClear = 'T' " + strspace;
                    }
                }

                // A null flag and any value other than T both fall back to the inclusive FromDate
                // to ToDate range.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // When AmiMonthId is 0 there is no lower date bound, so every bill up to
                        // ToDate is kept. Otherwise the month number must lie between the months
                        // of FromDate and ToDate in any year up to ToDate. For example, months 4
                        // to 6 keep bills from April, May and June only.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            sqlText = sqlText + " And (M.IM_Date <= ('" + EdateSql + "')) " + strspace;
                        }
                        else
                        {
                            sqlText = sqlText + "  And ( month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_Date <= ('" + EdateSql + "')  ) " + strspace;
                        }

                    }
                    else
                    {
                        // date() drops the time of IM_Date, so a bill timed late on ToDate still
                        // falls inside the inclusive range.
                        sqlText = sqlText + "  and  date(M.IM_Date) BETWEEN  ('" + SdateSql + "') and ('" + EdateSql + "')" + strspace;
                    }
                }
                else
                {
                    sqlText = sqlText + "  and  date(M.IM_Date) BETWEEN  ('" + SdateSql + "') and ('" + EdateSql + "')" + strspace;
                }



                // SalesId is the last condition inside A. Everything before the closing
                // parenthesis filters master rows before any total is joined.
                if (ObjInvoiceFilter.SalesId > 0) sqlText = sqlText + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + " " + strspace;
                sqlText = sqlText + " ) A  " + strspace;
                // Stock metres count only when both the reference id and the reference type match
                // the bill's id and prefix, so a stock row with the same id under another type is
                // not counted. RcvdMtrs is NULL when no stock row matches.
                sqlText = sqlText + "  LEFT JOIN  (select sum(SR_Mtrs) RcvdMtrs,Sr_RefId,Sr_RefType from stock_reference group by Sr_RefId,Sr_RefType)R ON R.SR_RefId = A.IM_Id AND R.SR_RefType = A.IM_Prefix " + strspace;
                // Grouping gives one row per referenced bill, so a bill referenced by several 'SC'
                // lines still appears once. IT_RefId is NULL when there is none.
                sqlText = sqlText + " left join (select IT_RefId from purchase_transaction where IT_RefType = 'SC'  " + strspace;
                sqlText = sqlText + " group by IT_RefId) IT on  A.IM_Id = IT.IT_RefId " + strspace;
                // Payments of type PYMT are summed per bill, and VchNo joins their numbers with
                // commas. R_Clear and RcvdDate are not aggregated, so each comes from a single row
                // of the group.
                sqlText = sqlText + " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date RcvdDate,R_RefId,group_concat(R_No) VchNo from reference where  R_RefType = 'P' and R_Type = 'PYMT' group by R_RefId) B on A.IM_Id = B.R_REfId    " + strspace;
                // The 'PR' total here is the second amount taken off the bill in PendingAmt.
                sqlText = sqlText + " left join (Select sum(R_Amt) PrAmt,group_concat(R_No) PrNo,R_RefId,R_Date PrDate from reference where  R_RefType = 'P' and R_Type = 'PR' group by R_RefId) PR on A.IM_Id =PR.R_REfId    " + strspace;
                // F adds neither this join nor a WHERE, so all bills from A are returned. Any
                // value other than F adds the join. Then T, P and M each add a WHERE, and any
                // other character adds none. The join is not grouped, so a bill with several
                // matching reference rows appears once per row.
                if (ObjInvoiceFilter.Cleared != 'F')
                {
                    // This C lives in the outer query and does not clash with the account_detail
                    // alias C, which is scoped inside A.
                    sqlText = sqlText + " left join (Select R_Id RId,R_Clear RClear from reference where  R_Type = 'P' )  C on A.IM_Id = C.RId    " + strspace;
                    if (ObjInvoiceFilter.Cleared == 'T')
                    {
                        // Since this is the whole WHERE, the OR needs no parentheses: a bill is
                        // kept if its reference is cleared or it is a cash bill.
                        sqlText = sqlText + " where  C.RClear  = 'T' or IM_CashCredit = 'Cash'" + strspace;
                    }
                    else if (ObjInvoiceFilter.Cleared == 'P')
                    {
                        // With a left join, a bill that has no matching reference row has a NULL
                        // RClear. Such bills are treated as not cleared and kept in the pending list.
                        sqlText = sqlText + " where (C.RClear is null or C.RClear  != 'T')  and IM_CashCredit != 'Cash' " + strspace;
                    }

                    if (ObjInvoiceFilter.Cleared == 'M')
                    {
                        // A NULL RClear fails the != comparison, and RcvdAmount > 0 needs a
                        // payment row, so only bills that have both a reference row and some
                        // payment are kept.
                        sqlText = sqlText + " where C.RClear  != 'T'  and IM_CashCredit != 'Cash' and RcvdAmount > 0" + strspace;
                    }
                }



                // IM_Date and IM_InvNo come through M.* inside A, so they are reachable as A
                // columns here.
                sqlText = sqlText + " Order by A.IM_Date,A.IM_InvNo " + strspace;
                // The parameters were added while the text was built, so each placeholder in the
                // text has a matching parameter.
                cmd.CommandText = sqlText;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd); da.Fill(dt);

                cn.Close();
            }
            catch (Exception ex)
            {
                // The message holds the runtime class name, the method name, the exception message
                // and its source. MessageBox.Show blocks until the user closes it, and only then
                // is the message written to the log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ReadAll_JobworkReturn
        /// <summary>
        /// This builds the same query as ReadAll_PurchasesReturnList_Datatable without the
        /// IM_Suffix limit, so bills of every suffix that pass the filters are returned. The two
        /// query texts mirror each other, so a change to one usually needs the same change in the
        /// other.
        /// </summary>
        public void ReadAll_GSTJobworkList_DataTable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                string sqlText;
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                string strspace = System.Environment.NewLine;
                string SdateSql = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string EdateSql = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                sqlText = " select A.*,B.*,IT.*,R.*,(A.IM_BillAmt - ifnull(B.RcvdAmount,0)- ifnull(PR.PrAmt,0))  PendingAmt, ifnull(PR.PrAmt,0) PrAmt,ifnull(PR.PrNo,'') PrNo,PR.PrDate  from " + strspace;
                sqlText = sqlText + " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName PurchaseAcc " + strspace;
                sqlText = sqlText + "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D ," + strspace;
                sqlText = sqlText + " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) Pcs ,It_Id from purchase_transaction group by IT_Id ) Tb " + strspace;
                // No IM_Suffix condition follows these joins here, which is the only place where
                // this inner table differs from the return list.
                sqlText = sqlText + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID  " + strspace;
                if (ObjInvoiceFilter.EditId != 0) sqlText = sqlText + " and M.IM_Id = " + ObjInvoiceFilter.EditId + " " + strspace;
                if (ObjInvoiceFilter.CustId > 0) sqlText = sqlText + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + strspace;
                if (ObjInvoiceFilter.AgentId > 0) sqlText = sqlText + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + strspace;

                // As in the return list, the bounds come from strStartNum and strEndNum, not from
                // InvoiceNo, and a null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sqlText = sqlText + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + strspace;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    sqlText = sqlText + " and M.IM_CustRefNo like @LRNo" + strspace;
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                }
                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                {
                    sqlText = sqlText + " and M.IM_CommFlag=@CommFlag" + strspace;
                    cmd.Parameters.AddWithValue("@CommFlag", ObjInvoiceFilter.CommFlag);
                }
                if (ObjInvoiceFilter.TaxTypeId > 0) sqlText = sqlText + " and M.IM_TaxTypeId ='" + ObjInvoiceFilter.TaxTypeId + "'" + strspace;
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    sqlText = sqlText + " and M.IM_Transport = @Transport" + strspace;
                    cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                }
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    sqlText = sqlText + " and M.IM_Remarks3 = @GstInvoiceType" + strspace;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }

                // L keeps bills with zero IM_GIGST and O keeps bills above zero. Other values are
                // ignored.
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        sqlText = sqlText + " and M.IM_GIGST = 0" + strspace;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        sqlText = sqlText + " and M.IM_GIGST > 0" + strspace;
                    }

                }

                // The text null again selects a single-space IM_DeliveryAt, not SQL NULL.
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        sqlText = sqlText + " and M.IM_DeliveryAt   = ' ' " + strspace;
                    }
                    else
                    {
                        sqlText = sqlText + " and M.IM_DeliveryAt = @DeliveryAt" + strspace;
                        cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                    }
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    sqlText = sqlText + " and M.IM_Prefix = @InvType" + strspace;
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }
                if (ObjInvoiceFilter.AmountFrom != -1) sqlText = sqlText + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + strspace;
                if (ObjInvoiceFilter.AmountTo != -1) sqlText = sqlText + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + strspace;
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    sqlText = sqlText + " and M.IM_CashCredit = @CashCredit" + strspace;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    // A City of null selects a single-space AD_City on the account_detail row
                    // inside A.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        sqlText = sqlText + " and C.AD_City   = ' ' " + strspace;
                    }
                    else
                    {
                        sqlText = sqlText + " and C.AD_City = @City" + strspace;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }
                if (ObjInvoiceFilter.UserId > 0) sqlText = sqlText + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + strspace;

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // The due date is IM_Date plus IM_PymtDays days, and it must be on or
                        // before DueDate.
                        sqlText = sqlText + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + strspace;
                    }
                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                    {
                        sqlText = sqlText + " and M.IM_RMClear = 'T' " + strspace;
                    }
                }

                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // When AmiMonthId is 0, bills up to ToDate are kept with no lower bound.
                        // Otherwise bills are kept by month number within the FromDate to ToDate
                        // months, up to ToDate.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            sqlText = sqlText + " And (M.IM_Date <= ('" + EdateSql + "')) " + strspace;
                        }
                        else
                        {
                            sqlText = sqlText + "  And ( month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_Date <= ('" + EdateSql + "')  ) " + strspace;
                        }

                    }
                    else
                    {
                        sqlText = sqlText + "  and  date(M.IM_Date) BETWEEN  ('" + SdateSql + "') and ('" + EdateSql + "')" + strspace;
                    }
                }
                else
                {
                    // A null LastYearFlag uses the same inclusive date-only range as any value
                    // other than T.
                    sqlText = sqlText + "  and  date(M.IM_Date) BETWEEN  ('" + SdateSql + "') and ('" + EdateSql + "')" + strspace;
                }



                if (ObjInvoiceFilter.SalesId > 0) sqlText = sqlText + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + " " + strspace;
                sqlText = sqlText + " ) A  " + strspace;
                // Stock metres are matched on both bill id and prefix, so another reference type
                // with the same id is not counted.
                sqlText = sqlText + "  LEFT JOIN  (select sum(SR_Mtrs) RcvdMtrs,Sr_RefId,Sr_RefType from stock_reference group by Sr_RefId,Sr_RefType)R ON R.SR_RefId = A.IM_Id AND R.SR_RefType = A.IM_Prefix " + strspace;
                sqlText = sqlText + " left join (select IT_RefId from purchase_transaction where IT_RefType = 'SC'  " + strspace;
                sqlText = sqlText + " group by IT_RefId) IT on  A.IM_Id = IT.IT_RefId " + strspace;
                // This join and the next provide the payment and 'PR' totals that the outer select
                // subtracts from IM_BillAmt in PendingAmt.
                sqlText = sqlText + " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date RcvdDate,R_RefId,group_concat(R_No) VchNo from reference where  R_RefType = 'P' and R_Type = 'PYMT' group by R_RefId) B on A.IM_Id = B.R_REfId    " + strspace;
                sqlText = sqlText + " left join (Select sum(R_Amt) PrAmt,group_concat(R_No) PrNo,R_RefId,R_Date PrDate from reference where  R_RefType = 'P' and R_Type = 'PR' group by R_RefId) PR on A.IM_Id =PR.R_REfId    " + strspace;
                // F returns every bill from A with no clearance join. Other characters add the
                // join, which repeats a bill once per matching reference row.
                if (ObjInvoiceFilter.Cleared != 'F')
                {
                    sqlText = sqlText + " left join (Select R_Id RId,R_Clear RClear from reference where  R_Type = 'P' )  C on A.IM_Id = C.RId    " + strspace;
                    if (ObjInvoiceFilter.Cleared == 'T')
                    {
                        sqlText = sqlText + " where  C.RClear  = 'T' or IM_CashCredit = 'Cash'" + strspace;
                    }
                    else if (ObjInvoiceFilter.Cleared == 'P')
                    {
                        sqlText = sqlText + " where C.RClear  != 'T'  and IM_CashCredit != 'Cash' " + strspace;
                    }

                    if (ObjInvoiceFilter.Cleared == 'M')
                    {
                        // A NULL RClear fails the != test, and RcvdAmount > 0 needs a payment row.
                        sqlText = sqlText + " where C.RClear  != 'T'  and IM_CashCredit != 'Cash' and RcvdAmount > 0" + strspace;
                    }
                }



                // The rows are sorted by bill date and then by invoice number.
                sqlText = sqlText + " Order by A.IM_Date,A.IM_InvNo " + strspace;
                cmd.CommandText = sqlText;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd); da.Fill(dt);

                cn.Close();
            }
            catch (Exception ex)
            {
                // The exception is reported the same way as in the return list: a blocking message
                // box first and then the log entry, with no rethrow.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion

    }
}
