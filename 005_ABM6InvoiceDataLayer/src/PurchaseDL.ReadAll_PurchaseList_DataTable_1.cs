/*
 * Builds and runs one MySQL query that fills the caller's DataTable with purchase records matching
 * an invoice filter, together with their received, return and pending amounts. An inner subquery
 * collapses each purchase and its transaction lines into one row, and its WHERE clause grows by
 * one condition for each filter field that is set. Aggregates from stock_reference,
 * purchase_transaction and reference are then left-joined, the rows are optionally narrowed by
 * clearing status, and they are sorted by date and number. Text filters are sent as named
 * parameters on the same command, while numeric and date filters are written into the SQL text.
 * Exceptions are shown in a message box and logged rather than rethrown, so the caller gets no
 * signal and the table may stay unfilled.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {



        /// <summary>
        /// Fill adds rows to the table passed in, so dt must not be null; rows already in it are
        /// kept unless a primary key lets Fill merge them.
        /// </summary>
        public void ReadAll_PurchaseList_DataTable_1(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The connection is kept in the class field cn, which the command uses at Fill
                // time and which is closed once the table is filled.
                cn = objCmp.ConnectForReader(0L);
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand();
                string strSQL;
                strSQL = Environment.NewLine;
                // Dates are turned into year-month-day text so they can be placed directly inside
                // the quoted BETWEEN bounds further down.
                string strStart = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strEnd = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // PendingAmt is the bill amount minus the received and return totals, with missing
                // left-join rows counted as 0; for example, a bill of 1000 with 600 received and
                // no return row gives 1000 - 600 - 0 = 400.
                strSQL = " select A.*,B.*,IT.*,R.*,(A.IM_BillAmt - ifnull(B.RcvdAmount,0)- ifnull(PR.PrAmt,0))  PendingAmt, ifnull(PR.PrAmt,0) PrAmt,ifnull(PR.PrNo,'') PrNo,PR.PrDate  from " + Environment.NewLine;
                // Subquery A yields one row per purchase, summing metres and pieces over its
                // transaction lines, and uses account_master three times for the customer, agent
                // and purchase account names.
                strSQL += " (select M.*, M.IM_CommId AgentCommId,concat(IM_Prefix,'-',IM_InvoiceNo) InvoiceNo,sum(IT_Mtrs) Mtrs,sum(IT_Pcs) Pcs, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName PurchaseAcc " + Environment.NewLine;
                strSQL += "  from purchase_master M,purchase_transaction IT, account_master A, account_master B,account_detail C,account_master D " + Environment.NewLine;
                // These are inner joins, so a purchase that lacks a matching customer, agent,
                // account detail, sales account or transaction row does not appear at all.
                strSQL += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = IT.IT_Id   and M.IM_SalesAccId = D.AM_AccID  " + Environment.NewLine;
                strSQL += " and M.IM_Suffix not in ('PR','JR')" + Environment.NewLine;
                strSQL += " and M.IM_Prefix not  in ('PR','JR','JP','J','E','AC')" + Environment.NewLine;

                // Any nonzero EditId limits the query to that single purchase, while the ID
                // filters below use > 0, so zero or negative values leave them off.
                if (ObjInvoiceFilter.EditId != 0)
                {
                    strSQL += " and M.IM_Id = " + ObjInvoiceFilter.EditId + " " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strSQL += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    strSQL += " and IT.IT_ItemId=" + ObjInvoiceFilter.ItemId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.DesignNo != null && ObjInvoiceFilter.DesignNo.Length > 0)
                {
                    strSQL += " and IT.IT_Desc2 = @DesignNo" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@DesignNo", ObjInvoiceFilter.DesignNo);
                }
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strSQL += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                }
                // InvoiceNo only decides whether the range is applied; the bounds come from
                // strStartNum and strEndNum, and a null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSQL += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    strSQL += " and M.IM_CustRefNo like @LRNo" + Environment.NewLine;
                    // This is a prefix match: an LRNo of "AB" becomes "AB%" and keeps every
                    // reference that starts with AB, and any % or _ typed into LRNo keeps its LIKE
                    // meaning.
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                }
                if (ObjInvoiceFilter.TaxTypeId > 0)
                {
                    strSQL += " and M.IM_TaxTypeId ='" + ObjInvoiceFilter.TaxTypeId + "'" + Environment.NewLine;
                }

                // "T" keeps only purchases with a commission id, "F" keeps only those with zero,
                // and null or any other value adds no condition.
                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "T")
                {
                    strSQL += " and M.IM_CommId > 0 " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "F")
                {
                    strSQL += " and M.IM_CommId = 0 " + Environment.NewLine;
                }

                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    strSQL += " and M.IM_Transport = @Transport" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                }

                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    strSQL += " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }

                if (ObjInvoiceFilter.GSTApproved != null && ObjInvoiceFilter.GSTApproved != "")
                {
                    strSQL += " and M.IM_GSTApproved = @GSTApproved" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GSTApproved", ObjInvoiceFilter.GSTApproved);
                }

                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    // "L" keeps rows whose IM_GIGST is zero and "O" keeps rows where it is
                    // positive; any other value adds nothing.
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strSQL += " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strSQL += " and M.IM_GIGST > 0" + Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    // The literal text "null" selects rows whose delivery field holds a single
                    // space, not rows where the column is SQL NULL.
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        strSQL += " and M.IM_DeliveryAt   = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSQL += " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                    }
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strSQL += " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }

                // -1 means no bound, and both bounds are inclusive, so AmountFrom 500 with
                // AmountTo 2000 keeps bills from 500 through 2000; any other negative value is
                // still applied as a bound.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSQL += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSQL += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strSQL += " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    // The same "null" convention as DeliveryAt is used here, matching a
                    // single-space city.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSQL += " and C.AD_City   = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSQL += " and C.AD_City = @City" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSQL += " and M.IM_UserId =" + ObjInvoiceFilter.UserId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // The due date is the invoice date plus its payment days; a bill with
                    // IM_PymtDays 30 is kept once that date plus 30 days is no later than DueDate.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strSQL += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                    {
                        strSQL += " and M.IM_RMClear = 'T' " + Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    // "T" with a nonzero AmiMonthId matches by month number across every year up
                    // to ToDate; FromDate month 4 and ToDate month 6 keep April to June of each of
                    // those years. With AmiMonthId 0, only the upper date bound is applied.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        if (ObjInvoiceFilter.AmiMonthId != 0)
                        {
                            strSQL += "  And ( month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_Date <= ('" + strEnd + "')  ) " + Environment.NewLine;
                        }
                        else
                        {
                            strSQL += " And (M.IM_Date <= ('" + strEnd + "')) " + Environment.NewLine;
                        }
                    }
                    else
                    {
                        // date() drops the time part, so purchases made at any hour of the ToDate
                        // day are still included.
                        strSQL += "  and  date(M.IM_Date) BETWEEN  ('" + strStart + "') and ('" + strEnd + "')" + Environment.NewLine;
                    }
                }
                else
                {
                    strSQL += "  and  date(M.IM_Date) BETWEEN  ('" + strStart + "') and ('" + strEnd + "')" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSQL += "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + " " + Environment.NewLine;
                }

                if (ObjInvoiceFilter.Unit != null && ObjInvoiceFilter.Unit != "")
                {
                    strSQL += " and IT.IT_RateType = @Unit";
                    cmd.Parameters.AddWithValue("@Unit", ObjInvoiceFilter.Unit);
                }

                // Inside A, IT is still purchase_transaction, and with the join on IM_Id = IT_Id
                // this grouping gives one row per purchase. Outside A, the aliases IT and C are
                // reused for different subqueries.
                strSQL += "   group by IT.IT_Id  ) A  " + Environment.NewLine;
                // R sums received metres for each reference id and type, and matches on both the
                // purchase id and its prefix.
                strSQL += "  LEFT JOIN  (select sum(SR_Mtrs) RcvdMtrs,Sr_RefId,Sr_RefType from stock_reference group by Sr_RefId,Sr_RefType)R ON R.SR_RefId = A.IM_Id AND R.SR_RefType = A.IM_Prefix " + Environment.NewLine;
                // This IT holds only the ids of purchases that are referenced by some transaction
                // of type 'SC', so IT.* adds one column that is null when there is no such
                // reference.
                strSQL += " left join (select IT_RefId from purchase_transaction where IT_RefType = 'SC'  " + Environment.NewLine;
                strSQL += " group by IT_RefId) IT on  A.IM_Id = IT.IT_RefId " + Environment.NewLine;

                // B totals the non-return payments for each purchase and lists their voucher
                // numbers; R_Clear and R_Date are not aggregated, so MySQL takes them from one row
                // of each group.
                strSQL += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date RcvdDate,R_RefId,group_concat(R_No) VchNo from reference where  R_RefType = 'P' and R_Type != 'PR' group by R_RefId) B on A.IM_Id = B.R_REfId    " + Environment.NewLine;
                // PR gathers the return amounts, numbers and date for each purchase, and this is
                // what feeds PrAmt and PendingAmt.
                strSQL += " left join (Select sum(R_Amt) PrAmt,group_concat(R_No) PrNo,R_RefId,R_Date PrDate from reference where  R_RefType = 'P' and R_Type = 'PR' group by R_RefId) PR on A.IM_Id =PR.R_REfId    " + Environment.NewLine;
                // 'F' skips the clearance join and its filter completely. Any value other than
                // 'T', 'P' or 'M' adds the join but no WHERE.
                if (ObjInvoiceFilter.Cleared != 'F')
                {
                    // Unlike B and PR, which match on R_RefId, this join matches the purchase id
                    // against R_Id.
                    strSQL += " left join (Select R_Id RId,R_Clear RClear from reference where  R_Type = 'P' )  C on A.IM_Id = C.RId    " + Environment.NewLine;
                    if (ObjInvoiceFilter.Cleared == 'T')
                    {
                        // This WHERE applies to the outer joined result: 'T' keeps cleared entries
                        // and all cash bills, 'P' keeps uncleared credit bills, and 'M' also
                        // requires a positive received amount.
                        strSQL += " where  C.RClear  = 'T' or IM_CashCredit = 'Cash'" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.Cleared == 'P')
                    {
                        strSQL += " where (C.RClear is null or C.RClear  != 'T')  and IM_CashCredit != 'Cash' " + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Cleared == 'M')
                    {
                        strSQL += " where (C.RClear is null or C.RClear  != 'T')  and IM_CashCredit != 'Cash' and RcvdAmount > 0" + Environment.NewLine;
                    }
                }
                // Rows are ordered by date, and IM_InvNo breaks ties within the same date.
                strSQL += " Order by A.IM_Date,A.IM_InvNo " + Environment.NewLine;
                cmd.CommandText = strSQL;
                cmd.Connection = cn;
                MySql.Data.MySqlClient.MySqlDataAdapter obj = new MySql.Data.MySqlClient.MySqlDataAdapter(cmd);
                obj.Fill(dt);
                cn.Close();
            }
            catch (Exception e)
            {
                // The logged text names the class and this method alongside the exception message
                // and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }

}
