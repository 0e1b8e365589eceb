/*
 * Builds and runs three MySQL queries that fill a caller-supplied DataTable with purchase data:
 * purchase invoices with their paid, returned, pending and job-work figures; opening purchase
 * references with their received amounts; and purchase returns with the amounts set against them.
 * Each method gets a connection from objCmp into the shared field cn and builds the SQL text
 * clause by clause from an InvoiceFilter. Text filter values are collected as MySqlParameter
 * objects, bound to a MySqlDataAdapter, and used to fill dt. Numeric ids, amounts and dates are
 * written straight into the SQL text. On any exception the message is shown in a message box and
 * logged, and the method returns normally.
 */
using System;
using System.Reflection;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using LorraTor;
using MySql.Data.MySqlClient;



namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns purchase invoices other than those with prefix J, leaving out any with PR or JR
        /// as prefix or suffix, each with its totals and settlement figures. Subquery A holds the
        /// filtered invoices joined to their accounts. The left joins after it add stock receipts,
        /// SC references, payments, returns and job work, each grouped so it yields at most one row
        /// per invoice and cannot multiply invoice rows. Fill adds rows to dt rather than replacing
        /// them, so pass an empty table to get only this result.
        /// </summary>
        public void ReadAll_PurchaseList_DataTable_KJT(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {

            String Query;


            String cFromDate;
            String cToDate;

            // Parameters are gathered while the text grows and are bound only once the full query
            // exists; each name is added at most once because each condition is checked once.
            List<MySqlParameter> Params = new List<MySqlParameter>();

            try
            {

                // cn is a class field, so the connection stored here is the one closed after Fill.
                cn = objCmp.ConnectForReader();

                Query = "";

                // Both dates are formatted as yyyy-MM-dd, the form MySQL reads as a date literal
                // in the conditions below.
                cFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                cToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // PendingAmt is the bill amount less payments and less return amounts, with a
                // missing join counted as 0: a bill of 10000 with 6000 paid and a 1500 return
                // gives 2500, and a bill with neither gives 10000. PendJobOutMtrs works the same
                // way for metres, so 500 purchased and 320 received back from job work leaves 180.
                Query = " select A.*,B.*,IT.*,R.*,(A.IM_BillAmt - ifnull(B.RcvdAmount,0)- ifnull(PR.PrAmt,0))  PendingAmt, ifnull(PR.PrAmt,0) PrAmt,ifnull(PR.PrNo,'') PrNo,PR.PrDate ,P.ProcessNo,ifnull(P.RcvdJoboutMtrs,0) RcvdJoboutMtrs,(ifnull(A.Mtrs,0)-ifnull(P.RcvdJoboutMtrs,0)) PendJobOutMtrs ,ifnull(P.IT_Id,0) JobOutId,P.IM_BaleNo RcvdstrPcs from " + Environment.NewLine;
                Query = Query + " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName PurchaseAcc " + Environment.NewLine;
                Query = Query + "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D ," + Environment.NewLine;
                // Tb totals metres and pieces per invoice. Because it and the account tables are
                // inner joins, an invoice with no purchase_transaction rows, or missing its
                // customer, agent, city detail or purchase account, does not appear.
                Query = Query + " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) Pcs ,It_Id from purchase_transaction group by IT_Id ) Tb " + Environment.NewLine;
                Query = Query + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID  and M.IM_Prefix != 'J' " + Environment.NewLine;
                Query = Query + " and M.IM_Suffix not in ('PR','JR')" + Environment.NewLine;
                Query = Query + " and M.IM_Prefix not  in ('PR','JR')" + Environment.NewLine;


                // CustId, AgentId, UserId and SalesId use 0 or less to mean no filter; a positive
                // value is written into the SQL text as is.
                if (ObjInvoiceFilter.CustId > 0)
                    Query = Query + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;

                if (ObjInvoiceFilter.AgentId > 0)
                    Query = Query + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;


                // InvoiceNo only decides whether a range applies; the range itself comes from
                // strStartNum and strEndNum, and a null end is bound as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    Query = Query + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    Params.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    Params.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    // The LR number matches as a prefix of IM_CustRefNo, so LRNo 12 keeps 12, 123
                    // and 12A.
                    Query = Query + " and M.IM_CustRefNo like concat(@LRNo,'%')" + Environment.NewLine;
                    Params.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                }

                if (ObjInvoiceFilter.ChallanNo != null && ObjInvoiceFilter.ChallanNo.ToString() != "")
                {
                    Query = Query + " and M.IM_ChallanNo like concat(@ChallanNo,'%')" + Environment.NewLine;
                    Params.Add(new MySqlParameter("@ChallanNo", ObjInvoiceFilter.ChallanNo));
                }

                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                {
                    Query = Query + " and M.IM_CommFlag=@CommFlag" + Environment.NewLine;
                    Params.Add(new MySqlParameter("@CommFlag", ObjInvoiceFilter.CommFlag));
                }

                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    Query = Query + " and M.IM_Transport = @Transport" + Environment.NewLine;
                    Params.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }

                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    // The text "null" selects invoices whose IM_DeliveryAt is a single space,
                    // instead of binding the word as a value.
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                        Query = Query + " and M.IM_DeliveryAt   = ' ' " + Environment.NewLine;
                    else
                    {
                        Query = Query + " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                        Params.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                    }
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    Query = Query + " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    Params.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }

                // -1 means no bound on that side, so a range of 100 to -1 keeps every bill of 100
                // or more.
                if (ObjInvoiceFilter.AmountFrom != -1)
                    Query = Query + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;

                if (ObjInvoiceFilter.AmountTo != -1)
                    Query = Query + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    Query = Query + " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    Params.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                        Query = Query + " and C.AD_City   = ' ' " + Environment.NewLine;
                    else
                    {
                        Query = Query + " and C.AD_City = @City" + Environment.NewLine;
                        Params.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                if (ObjInvoiceFilter.UserId > 0) Query = Query + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + Environment.NewLine;

                // For Due Bills, the due day is IM_Date plus IM_PymtDays days, and the bill is
                // kept when that day falls on or before DueDate; a bill with 30 payment days is
                // listed once 30 days have passed by DueDate. A BillType other than the two named
                // adds no condition.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                        Query = Query + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + Environment.NewLine;
                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                        Query = Query + " and M.IM_RMClear = 'T' " + Environment.NewLine;
                }


                // A null LastYearFlag is handled like any value other than T. With T there is no
                // year filter: AmiMonthId 0 keeps everything up to ToDate, and any other
                // AmiMonthId also limits rows to the months from FromDate's month to ToDate's
                // month.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                            Query = Query + " And (M.IM_Date <= ('" + cToDate + "')) " + Environment.NewLine;
                        else
                            Query = Query + "  And ( month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_Date <= ('" + cToDate + "')  ) " + Environment.NewLine;
                    }
                    else
                    {
                        // IM_Year is pinned to the current year only when the requested range lies
                        // wholly inside the company's year; a range reaching outside it relies on
                        // the date range alone.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            Query = Query + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        Query = Query + "  and  date(M.IM_Date) BETWEEN  ('" + cFromDate + "') and ('" + cToDate + "')" + Environment.NewLine;

                    }
                }
                else
                {
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        Query = Query + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    Query = Query + "  and  date(M.IM_Date) BETWEEN  ('" + cFromDate + "') and ('" + cToDate + "')" + Environment.NewLine;
                }


                if (ObjInvoiceFilter.SalesId > 0)
                    Query = Query + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + " " + Environment.NewLine;


                // R sums stock received per reference id and type and is matched to the invoice by
                // id and prefix, so receipts filed under a different type are not counted.
                Query = Query + " ) A LEFT JOIN  (select sum(SR_Mtrs) RcvdMtrs,Sr_RefId,Sr_RefType from stock_reference group by Sr_RefId,Sr_RefType)R ON R.SR_RefId = A.IM_Id AND R.SR_RefType = A.IM_Prefix " + Environment.NewLine;
                // IT carries only the referencing ids, so its IT_RefId column is non-null just for
                // invoices that some SC transaction points to.
                Query = Query + " left join (select IT_RefId from purchase_transaction where IT_RefType = 'SC'  " + Environment.NewLine;
                Query = Query + " group by IT_RefId) IT on  A.IM_Id = IT.IT_RefId " + Environment.NewLine;
                // B and PR read the same reference table, split by R_Type: PYMT rows sum into
                // RcvdAmount and PR rows into PrAmt, and each lists its numbers joined by commas.
                Query = Query + " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date RcvdDate,R_RefId,group_concat(R_No) VchNo from reference where  R_RefType = 'P' and R_Type = 'PYMT' group by R_RefId) B on A.IM_Id = B.R_REfId    " + Environment.NewLine;
                Query = Query + " left join (Select sum(R_Amt) PrAmt,group_concat(R_No) PrNo,R_RefId,R_Date PrDate from reference where  R_RefType = 'P' and R_Type = 'PR' group by R_RefId) PR on A.IM_Id =PR.R_REfId    " + Environment.NewLine;
                // P sums the metres of job-work transactions that refer back to this invoice and
                // lists their job-work invoice numbers.
                Query = Query + " left join (Select JT.IT_Id, Group_Concat(JM.IM_InvoiceNo) ProcessNo,JM.IM_BaleNo ,JT.IT_RefId,Sum(IT_Mtrs) RcvdJoboutMtrs from  jobwork_master JM, jobwork_transaction JT  where JM.IM_Id = JT.IT_Id group by  IT_RefId) P on A.IM_Id =P.IT_RefId    " + Environment.NewLine;

                // HAVING is used because PendingAmt is a select-list alias, which MySQL accepts in
                // HAVING but not in WHERE. T keeps fully settled invoices and P keeps those with
                // something still due; any other value keeps all rows, including negative
                // balances.
                if (ObjInvoiceFilter.Cleared == 'T')
                    Query = Query + "  having PendingAmt = 0 " + Environment.NewLine;
                else if (ObjInvoiceFilter.Cleared == 'P')
                    Query = Query + "  having PendingAmt > 0 " + Environment.NewLine;




                Query = Query + " Order by A.IM_Date,A.IM_InvNo " + Environment.NewLine;




                MySqlDataAdapter cmd = new MySqlDataAdapter(Query, cn);
                foreach (MySqlParameter p in Params)
                    cmd.SelectCommand.Parameters.Add(p);
                cmd.Fill(dt);

                cn.Close();
            }


            catch (Exception err)
            {
                // Errors are shown and logged here rather than rethrown, so the call returns
                // normally either way.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Lists opening purchase references (R_Type PO) for accounts in the supplier group, joined
        /// to customer, agent and city. The amount received against each is summed from reference
        /// rows whose R_RefType is PO. This method has a month filter but no date-range or year
        /// filter. Its fragments carry no line breaks, so each one starts with a space to keep
        /// words apart.
        /// </summary>
        public void ReadAll_Openingreference_Purchase_DataTable(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {

            string Query;

            List<MySqlParameter> Params = new List<MySqlParameter>();

            try
            {
                cn = objCmp.ConnectForReader();

                Query = "";

                Query = "";

                Query += " select * from   (select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City ";
                Query += "  from reference M , account_master A, account_master B,account_detail C  ";
                Query += " where  M.R_AccId=A.AM_AccId  and M.R_AgentId= B.Am_AccId  and M.R_AccId = C.AD_AccId   ";

                // With AmiMonthId 0, every month from 1 to 12 passes, so any dated row is kept.
                // Otherwise the months from FromDate's month to ToDate's month are kept in every
                // year, and days are ignored.
                if (ObjInvoiceFilter.AmiMonthId == 0)
                {
                    Query += "  and month(M.R_Date)  between ('1') and ('12')   ";
                }

                else
                {
                    Query = Query + "  and month(M.R_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')   ";
                }

                // The same CustId selects the supplier or the agent depending on FilterAccType;
                // any other type, or a CustId of 0, adds no account filter.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        Query = Query + " and M.R_AccId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        Query = Query + " and M.R_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }
                // The range rule is the same as in the invoice list, applied here to the reference
                // number R_No.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    Query = Query + " and M.R_No between  (@StartNum) and (@EndNum)";
                    Params.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    Params.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                if (ObjInvoiceFilter.AmountFrom != -1)
                    Query = Query + " and M.R_Amt >= " + ObjInvoiceFilter.AmountFrom;

                if (ObjInvoiceFilter.AmountTo != -1)
                    Query = Query + " and M.R_Amt <= " + ObjInvoiceFilter.AmountTo;



                // This closes subquery A and keeps only accounts whose group number equals
                // oGlobal.GrpSupplier, which is written into the text.
                Query = Query + "  and M.R_Type = 'PO' and A.AM_GrpNo  = " + oGlobal.GrpSupplier + " " + ") A   ";


                // b has one row per referenced id, so each opening reference appears once, and
                // RcvdAmount is null when nothing was received.
                Query = Query + "  left join (Select sum(R_Amt) RcvdAmount,R_Clear RcvdClear,R_Date RcvdDate,R_REfId  from reference where  R_RefType = 'PO' group by R_RefId) b on A.R_Id = b.R_REfId  ";


                Query = Query + "   Order by A.R_date, A.R_No   ";

                MySqlDataAdapter cmd = new MySqlDataAdapter(Query, cn);
                foreach (MySqlParameter p in Params)
                    cmd.SelectCommand.Parameters.Add(p);
                cmd.Fill(dt);

                cn.Close();
            }


            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }






        /// <summary>
        /// Lists purchase returns with the amounts already set against invoices. Subquery A selects
        /// returns from purchase_master with their accounts and totals. R then adds the sum of PR
        /// reference rows for each return and the numbers of the documents they point to. A return
        /// appears only if it has a customer, agent, city detail, sales account, IM_HasteId account
        /// and at least one transaction row.
        /// </summary>
        public void ReadAll_PurchaseReturnList_DataTable_VAT(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {

            String Query;


            String cFromDate;
            String cToDate;

            List<MySqlParameter> Params = new List<MySqlParameter>();

            try
            {

                cn = objCmp.ConnectForReader();

                Query = Environment.NewLine;

                cFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                cToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // OnAccAmt is what remains of the return after adjustments: a 5000 return with
                // 3000 set against invoices leaves 2000, and one with none leaves 5000. The inner
                // PendingAmt is a separate figure: bill amount less IM_NetAmt and IM_GrAmt.
                Query = "select A.*,ifnull(R.RcvdAmt,0) RcvdAmt ,ifnull(R.InvNo,'') InvNo,(A.IM_BillAmt - ifnull(R.RcvdAmt,0)) OnAccAmt  from  " + Environment.NewLine;
                Query = Query + " ( select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName HasteName  " + Environment.NewLine;
                Query = Query + " ,(M.IM_BillAmt - M.IM_NetAmt - M.IM_GrAmt) PendingAmt from purchase_master M , account_master A, account_master B,account_detail C,account_master D,account_master E , " + Environment.NewLine;
                Query = Query + " (select sum(IT_Pcs) Pcs ,sum(IT_Mtrs) Mtrs,It_Id from purchase_transaction group by IT_Id ) Tb " + Environment.NewLine;
                Query = Query + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_HasteId and Tb.IT_Id = M.IM_Id and  M.IM_Prefix != 'J' " + Environment.NewLine;


                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    // In the invoice list, T with AmiMonthId 0 stops at ToDate. Here the same case
                    // only adds a 1-to-12 month test that every dated row passes, so no date limit
                    // applies.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // With LastYearFlag "T", dates are matched on month and day only, ignoring
                        // the year. The from day applies only in the first month and the to day
                        // only in the last month, so FromDate 15 Jan to ToDate 10 Mar keeps
                        // 15 Jan to 10 Mar of each year.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                            Query = Query + "  and month(M.IM_Date)  between ('1') and ('12')   " + Environment.NewLine;
                        else
                        {
                            Query = Query + "  and month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')   " + Environment.NewLine;
                            Query = Query + "  and (month(M.IM_Date) > ('" + ObjInvoiceFilter.FromDate.Month + "') or day(M.IM_Date) >= ('" + ObjInvoiceFilter.FromDate.Day + "')) and (month(M.IM_Date) < ('" + ObjInvoiceFilter.ToDate.Month + "') or day(M.IM_Date) <= ('" + ObjInvoiceFilter.ToDate.Day + "'))   " + Environment.NewLine;
                        }
                    }
                    else
                    {


                        // As in the invoice list, IM_Year is pinned only when the range sits
                        // wholly inside the company's year.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            Query = Query + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        Query = Query + "  and  date(M.IM_Date) BETWEEN  ('" + cFromDate + "') and ('" + cToDate + "')" + Environment.NewLine;

                    }

                }
                else
                {


                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        Query = Query + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    Query = Query + "  and  date(M.IM_Date) BETWEEN  ('" + cFromDate + "') and ('" + cToDate + "')" + Environment.NewLine;


                }

                // CustId and HasteId filter on any non-zero value, and AgentId only on a positive
                // one.
                if (ObjInvoiceFilter.CustId != 0)
                    Query = Query + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;

                if (ObjInvoiceFilter.HasteId != 0)
                    Query = Query + " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + Environment.NewLine;

                if (ObjInvoiceFilter.AgentId > 0)
                    Query = Query + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;

                // A non-empty PurSuffixFlag selects returns marked by suffix PR; otherwise returns
                // are the rows with prefix PR or JR. Only one of the two conditions is ever added.
                if (ObjInvoiceFilter.PurSuffixFlag != null && ObjInvoiceFilter.PurSuffixFlag.ToString() != "")
                {
                    if (ObjInvoiceFilter.PurSuffixFlag.Length > 0)
                    {
                        Query = Query + " and M.IM_Suffix = 'PR'" + Environment.NewLine;
                    }
                }
                else
                    Query = Query + " and M.IM_Prefix   in ('PR','JR')" + Environment.NewLine;


                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    Query = Query + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    Params.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    Params.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }


                // The text "null" selects a reference number stored as a single space. Any other
                // value matches as a prefix, and a null CustRefNo binds an empty prefix that
                // matches every non-null IM_CustRefNo.
                if (ObjInvoiceFilter.CustRefNo != "")
                {
                    if (ObjInvoiceFilter.CustRefNo == "null")
                        Query = Query + " and M.IM_CustRefNo  = ' ' " + Environment.NewLine;
                    else
                    {
                        Query = Query + " and M.IM_CustRefNo like concat(@CustRefNo,'%')" + Environment.NewLine;
                        Params.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo ?? ""));
                    }
                }

                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                        Query = Query + " and M.IM_Transport  = ' ' " + Environment.NewLine;
                    else
                    {
                        Query = Query + " and M.IM_Transport = @Transport" + Environment.NewLine;
                        Params.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }

                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                        Query = Query + " and M.IM_DeliveryAt   = ' ' " + Environment.NewLine;
                    else
                    {
                        Query = Query + " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                        Params.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                    }
                }

                if (ObjInvoiceFilter.AmountFrom != -1)
                    Query = Query + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;

                if (ObjInvoiceFilter.AmountTo != -1)
                    Query = Query + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    Query = Query + " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    Params.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }



                // As with CustRefNo, the text "null" selects a city stored as a single space.
                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                        Query = Query + " and C.AD_City  = ' ' " + Environment.NewLine;
                    else
                    {
                        Query = Query + " and C.AD_City = @City" + Environment.NewLine;
                        Params.Add(new MySqlParameter("@City", ObjInvoiceFilter.City ?? ""));
                    }
                }


                if (ObjInvoiceFilter.SalesId > 0)
                    Query = Query + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;

                if (ObjInvoiceFilter.UserId > 0)
                    Query = Query + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine;

                // This closes subquery A: everything before it filters returns, and the join after
                // it only adds columns.
                Query = Query + "  ) A  " + Environment.NewLine;


                // R pairs each PR reference row with the reference it points to, matched on that
                // row's R_RefType and R_RefId. It sums the PR amounts per R_Id and lists the
                // pointed-to numbers as InvNo. The join on A.IM_Id = R.R_Id counts the PR rows
                // whose own R_Id is the return's IM_Id.
                Query = Query + "   left join ( select  sum(SR.R_Amt) RcvdAmt,SR.R_Id,group_Concat(I.R_No) InvNo from reference SR ,reference I " + Environment.NewLine;
                Query = Query + " where SR.R_Type = 'PR' and SR.R_RefType =  I.R_Type and SR.R_RefId = I.R_Id group by SR.R_Id ) R " + Environment.NewLine;
                Query = Query + " on A.IM_Id = R.R_Id " + Environment.NewLine;




                // Rows are sorted by date and then invoice number, so returns on the same day stay
                // in number order.
                Query = Query + "   Order by A.IM_date,A.IM_InvoiceNo  " + Environment.NewLine;



                MySqlDataAdapter cmd = new MySqlDataAdapter(Query, cn);
                foreach (MySqlParameter p in Params)
                    cmd.SelectCommand.Parameters.Add(p);
                cmd.Fill(dt);

                cn.Close();
            }


            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
