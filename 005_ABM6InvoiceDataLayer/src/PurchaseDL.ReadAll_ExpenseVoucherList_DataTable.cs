/*
 * Lists the expense vouchers, meaning purchase_master rows with prefix 'E', into the caller's
 * DataTable. Each row carries the customer, agent, purchase-account and TDS-account names, the
 * customer's city, the summed metres and pieces, and a pending amount left after the summed
 * reference amounts. Each set field of the InvoiceFilter adds an AND clause inside the inner
 * subquery, and the Cleared flag can add an outer join and a WHERE clause on the combined result.
 * Any error is shown in a message box and written to the exception log, and the exception is not
 * rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Reflection;
using LorraTor;
using Weldano;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// MySqlDataAdapter.Fill adds rows to whatever dt already holds, so the caller should pass
        /// an empty table to get a fresh list.
        /// </summary>
        public void ReadAll_ExpenseVoucherList_DataTable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();

                string strSql = System.Environment.NewLine;

                // These yyyy-MM-dd strings are the date bounds used by the IM_Date conditions
                // further down.
                String strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                String strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // PendingAmt takes IM_RefAmt when IM_ReverseCharge is 'T' and IM_BillAmt
                // otherwise, then subtracts RcvdAmount, or 0 when no reference row matched. For
                // example, a bill of 1000 with 400 received gives 600, and with no receipts it
                // gives 1000.
                strSql = " select A.*,B.*,if(A.IM_ReverseCharge='T',IM_RefAmt - ifnull(RcvdAmount,0), IM_BillAmt- ifnull(RcvdAmount,0)) PendingAmt  from " + Environment.NewLine;

                // A is the customer, B the agent, C the customer's account detail, D the account
                // in IM_SalesAccId and E the account in IM_OrderId. Because these are inner joins,
                // a voucher that lacks any one of these matches is dropped.
                strSql += " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName PurchaseAcc ,E.AM_AccName TDSAcc " + Environment.NewLine;
                strSql += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , account_master E ," + Environment.NewLine;
                // Tb has one row per voucher id with its summed metres and pieces, so a voucher
                // with no purchase_transaction rows does not appear.
                strSql += " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) Pcs ,It_Id from purchase_transaction group by IT_Id ) Tb " + Environment.NewLine;
                strSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID and M.IM_OrderId = E.AM_AccID  " + Environment.NewLine;

                // Every query is limited to prefix 'E', so an InvType filter with any other value
                // returns no rows.
                strSql += " and M.IM_Prefix  in ('E')" + Environment.NewLine;


                // A non-zero EditId narrows the list to one voucher, and all the other filters
                // still apply to it.
                if (ObjInvoiceFilter.EditId != 0)
                    strSql += " and M.IM_Id = " + ObjInvoiceFilter.EditId + " " + Environment.NewLine;

                if (ObjInvoiceFilter.CustId > 0)
                    strSql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;

                if (ObjInvoiceFilter.AgentId > 0)
                    strSql += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;

                if (ObjInvoiceFilter.TDSAccId > 0)
                    strSql += " and M.IM_OrderId=" + ObjInvoiceFilter.TDSAccId + Environment.NewLine;

                // The test is on InvoiceNo, but the inclusive range bounds come from strStartNum
                // and strEndNum.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }

                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    strSql += " and M.IM_CustRefNo like @LRNo" + Environment.NewLine;
                    // The trailing % makes this a prefix match, so "12" matches "123" and "12A".
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                }

                if (ObjInvoiceFilter.Note3 != null && ObjInvoiceFilter.Note3.ToString() != "")
                {
                    strSql += " and M.IM_Note3 like @Note3" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Note3", ObjInvoiceFilter.Note3 + "%");
                }

                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                {
                    strSql += " and M.IM_CommFlag=@CommFlag" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CommFlag", ObjInvoiceFilter.CommFlag);
                }

                if (ObjInvoiceFilter.TaxTypeId > 0)
                    strSql += " and M.IM_TaxTypeId ='" + ObjInvoiceFilter.TaxTypeId + "'" + Environment.NewLine;

                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    strSql += " and M.IM_Transport = @TransportName" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                }

                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    strSql += " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }

                // An empty value or "MSME" adds no condition. "Yes" keeps customers whose
                // AD_IGSTNo is 'Yes', and any other value keeps those where it is not 'Yes'. By
                // SQL rules, a NULL AD_IGSTNo satisfies neither condition.
                if (!string.IsNullOrEmpty(ObjInvoiceFilter.MSME) && ObjInvoiceFilter.MSME != "MSME")
                {
                    if (ObjInvoiceFilter.MSME == "Yes")
                        strSql += " and C.AD_IGSTNo ='" + ObjInvoiceFilter.MSME + "'" + Environment.NewLine;

                    else
                        strSql += " and C.AD_IGSTNo !='Yes'" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    // "L" keeps vouchers with zero IM_GIGST and "O" keeps those with a positive
                    // IM_GIGST. Any other value adds nothing.
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strSql += " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else
                    {
                        if (ObjInvoiceFilter.LocalOutStation == "O")
                        {
                            strSql += " and M.IM_GIGST > 0" + Environment.NewLine;
                        }
                    }
                }

                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    // The literal text "null" selects vouchers whose DeliveryAt is a single space,
                    // not SQL NULL.
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        strSql += " and M.IM_DeliveryAt   = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSql += " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                    }
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strSql += " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }

                // -1 means there is no bound on that side, and both bounds are inclusive.
                if (ObjInvoiceFilter.AmountFrom != -1)
                    strSql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + System.Environment.NewLine;

                if (ObjInvoiceFilter.AmountTo != -1)
                    strSql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + System.Environment.NewLine;

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strSql += " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSql += " and C.AD_City   = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSql += " and C.AD_City = @City" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }

                if (ObjInvoiceFilter.UserId > 0)
                    strSql += " and M.IM_UserId =" + ObjInvoiceFilter.UserId + Environment.NewLine;

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // The due date is IM_Date plus IM_PymtDays. A voucher dated day D with 30
                        // payment days is listed once D+30 is on or before DueDate.
                        strSql += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + Environment.NewLine;
                    }
                    else
                    {
                        if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                        {
                            strSql += " and M.IM_RMClear = 'T' " + Environment.NewLine;
                        }
                    }
                }
                // When LastYearFlag is null or anything other than "T", the plain FromDate–ToDate
                // range applies. "T" keeps earlier years by using only the upper date bound.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {

                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            strSql += " And (M.IM_Date <= ('" + strToDate + "')) " + Environment.NewLine;
                        }
                        else
                        {
                            // The comparison is on month numbers across all years. A From month of
                            // 4 and a To month of 6 keep months 4 to 6 of any year up to ToDate,
                            // while a From month of 11 and a To month of 2 match no month.
                            strSql += "  And ( month(M.IM_Date)  between ('"
                                        + ObjInvoiceFilter.FromDate.Month + "') and ('"
                                        + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_Date <= ('" + strToDate + "')  ) " + Environment.NewLine;

                        }
                    }
                    else
                    {
                        // The IM_Year condition is added only when the whole filter range lies
                        // inside the company's period.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strSql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strSql += "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')" + Environment.NewLine;
                    }
                }
                else
                {

                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSql += "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.SalesId > 0)
                    strSql += "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + " " + Environment.NewLine;

                // The subquery closes here, so all the filters above act on vouchers before the
                // received amounts are joined.
                strSql += " ) A  " + Environment.NewLine;
                // B sums R_Amt per R_RefId over reference rows of type 'P' and comma-joins their
                // R_No values. R_Clear and R_Date are not aggregated, so each comes from one row
                // of the group.
                strSql += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date RcvdDate,R_RefId,group_concat(R_No) VchNo from reference where  R_RefType = 'P'  group by R_RefId) B on A.IM_Id = B.R_REfId    " + Environment.NewLine;

                // 'F' skips the clearance filter. Any other value joins clearance rows by R_Id,
                // but only 'T', 'P' and 'M' add a WHERE clause.
                if (ObjInvoiceFilter.Cleared != 'F')
                {
                    strSql += " left join (Select R_Id RId,R_Clear RClear from reference where  R_Type = 'P' )  C on A.IM_Id = C.RId    " + Environment.NewLine;

                    if (ObjInvoiceFilter.Cleared == 'T')
                    {
                        // A voucher with no clearance row has a NULL RClear, so it passes here
                        // only when it is a cash voucher.
                        strSql += " where  C.RClear  = 'T' or IM_CashCredit = 'Cash'" + Environment.NewLine;
                    }
                    else
                    {
                        if (ObjInvoiceFilter.Cleared == 'P')
                        {
                            // NULL != 'T' is not true in SQL, so vouchers with no clearance row
                            // are excluded here.
                            strSql += " where C.RClear  != 'T'  and IM_CashCredit != 'Cash' " + Environment.NewLine;
                        }
                    }
                    // 'M' works like 'P' but also needs some amount received. Because the three
                    // values are distinct, at most one WHERE clause is added.
                    if (ObjInvoiceFilter.Cleared == 'M')
                    {
                        strSql += " where C.RClear  != 'T'  and IM_CashCredit != 'Cash' and RcvdAmount > 0" + Environment.NewLine;
                    }

                }

                // Rows are sorted by date and then by IM_InvNo.
                strSql += " Order by A.IM_Date,A.IM_InvNo " + Environment.NewLine;

                cmd.CommandText = strSql;
                cmd.Connection = cn;
                MySqlDataAdapter MyDA = new MySqlDataAdapter(cmd);
                MyDA.Fill(dt);
                cn.Close();

            }
            catch (Exception ex)
            {
                // The log text names the class and the method, so the message box and the
                // exception log show where the failure happened. The caller gets no exception, and
                // dt holds only what Fill added before the error.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
