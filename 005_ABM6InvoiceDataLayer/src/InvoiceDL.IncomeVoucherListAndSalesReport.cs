/*
 * Reads invoice data for reports and screens through the shared connection field cn, which each
 * method opens with objCmp.ConnectForReader(0) and then uses for its commands. One method builds a
 * filtered invoice query with received totals and a pending amount, and fills the caller's
 * DataTable. A second counts a customer's earlier unsettled credit invoices and reports whether
 * any exist. A third rebuilds the rpt_invoice rows for the current oGlobal.MacId from a
 * per-customer sales, sales-return and receipt summary, saving each row through ObjAmiDL. Every
 * method catches its own exceptions, shows the message in a message box and writes it to
 * oGlobal.objLog instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Data.Common;
using System.Data.SqlClient;
using LorraTor;
using Weldano;
using MySql.Data.MySqlClient;
using System.Runtime.Remoting;
using ABM6_Voucher.Defination;
using ABM6_Challan.Defination;
using ABM6_Item.Defination;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region


        /// <summary>
        /// Builds one SQL string in layers: an inner derived table A holding filtered
        /// invoice_master rows with account names, city and quantity totals, then a left join to
        /// reference totals, then an optional clearance filter and a fixed sort. Rows are appended
        /// to the DataTable passed by ref, and the method does not clear it first. Each filter
        /// below is added only when its field holds a value, and all the filters are combined with
        /// AND.
        /// </summary>
        public void ReadAll_IncomeVoucherList_DataTable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The connection is closed only after Fill succeeds, on the normal path.
                cn = objCmp.ConnectForReader(0);
                List<MySqlParameter> lstParams = new List<MySqlParameter>();
                string Excute = Environment.NewLine;
                // Both bounds use yyyy-MM-dd because they are pasted straight into the SQL text as
                // date literals.
                string StartDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string EndDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // PendingAmt is the outstanding part of each invoice. When IM_Remarks3 is
                // 'UnRegistered' it is IM_RefAmt minus the received amount, and otherwise it is
                // IM_BillAmt minus the received amount. ifnull makes an invoice with no reference
                // rows count as nothing received. For example, a bill of 1000 with 400 received
                // gives 600, and the same bill with no receipts gives 1000.
                Excute = " select A.*,B.*,if(A.IM_Remarks3='UnRegistered',IM_RefAmt - ifnull(RcvdAmount,0), IM_BillAmt- ifnull(RcvdAmount,0)) PendingAmt  from " + Environment.NewLine;
                Excute = Excute + " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName PurchaseAcc ,E.AM_AccName TDSAcc " + Environment.NewLine;
                Excute = Excute + "  from invoice_master M, account_master A, account_master B,account_detail C,account_master D , account_master E ," + Environment.NewLine;
                // Tb sums metres and pieces per invoice id. Every join here is an inner join
                // written in the WHERE clause, so an invoice is left out when it has no
                // transaction rows or no match for any of the customer, agent, account_detail,
                // sales-account or IM_OrderId accounts.
                Excute = Excute + " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) Pcs ,It_Id from invoice_transaction group by IT_Id ) Tb " + Environment.NewLine;
                Excute = Excute + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID and M.IM_OrderId = E.AM_AccID  " + Environment.NewLine;
                Excute = Excute + " and M.IM_Prefix  in ('IN')" + Environment.NewLine;

                // A non-zero EditId narrows the list to that single invoice, and any other filters
                // still apply on top of it.
                if (ObjInvoiceFilter.EditId != 0)
                {
                    Excute = Excute + " and M.IM_Id = " + ObjInvoiceFilter.EditId + " " + Environment.NewLine;
                }
                // The numeric id filters are pasted in as numbers, and zero or a negative value
                // means no filter.
                if (ObjInvoiceFilter.CustId > 0)
                {
                    Excute = Excute + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    Excute = Excute + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                }
                // TDSAccId is matched against IM_OrderId, the same column joined to alias E whose
                // name comes back as TDSAcc.
                if (ObjInvoiceFilter.TDSAccId > 0)
                {
                    Excute = Excute + " and M.IM_OrderId=" + ObjInvoiceFilter.TDSAccId + Environment.NewLine;
                }

                // When InvoiceNo is non-empty, the range is taken from strStartNum and strEndNum,
                // not from InvoiceNo itself. A null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    Excute = Excute + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }
                // Appending % makes this a prefix match, so a value of AB matches AB123 but not
                // XAB.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    Excute = Excute + " and M.IM_CustRefNo like @LRNo" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }
                if (ObjInvoiceFilter.Note3 != null && ObjInvoiceFilter.Note3.ToString() != "")
                {
                    Excute = Excute + " and M.IM_Note3 like @Note3" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@Note3", ObjInvoiceFilter.Note3 + "%"));
                }
                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
                {
                    Excute = Excute + " and M.IM_CommFlag=@CommFlag" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@CommFlag", ObjInvoiceFilter.CommFlag));
                }
                if (ObjInvoiceFilter.TaxTypeId > 0)
                {
                    // TaxTypeId is compared as a quoted string literal, not as a number.
                    Excute = Excute + " and M.IM_TaxTypeId ='" + ObjInvoiceFilter.TaxTypeId + "'" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    Excute = Excute + " and M.IM_Transport = @Transport" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }

                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    Excute = Excute + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType));
                }
                // L keeps rows whose IM_GIGST is zero and O keeps rows where it is positive. Any
                // other non-empty value adds no condition.
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        Excute = Excute + " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        Excute = Excute + " and M.IM_GIGST > 0" + Environment.NewLine;
                    }
                }
                // The literal text "null" selects rows whose IM_DeliveryAt is a single space. Any
                // other value is an exact, parameterised match.
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        Excute = Excute + " and M.IM_DeliveryAt   = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        Excute = Excute + " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                    }
                }
                // This condition is ANDed with the fixed IM_Prefix 'IN' condition above, so an
                // InvType other than IN returns no rows.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    Excute = Excute + " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }
                // -1 is the sentinel for "no bound", and both bounds are inclusive on IM_BillAmt.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    Excute = Excute + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    Excute = Excute + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    Excute = Excute + " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                // The literal text "null" selects rows whose AD_City is a single space, as with
                // DeliveryAt.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        Excute = Excute + " and C.AD_City   = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        Excute = Excute + " and C.AD_City = @City" + Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    Excute = Excute + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + Environment.NewLine;
                }
                // Due Bills keeps invoices whose date plus IM_PymtDays days falls on or before
                // DueDate. For example, an invoice with 30 payment days is due once DueDate is at
                // least 30 days after IM_Date. ManualClear Bill keeps rows with IM_RMClear 'T',
                // and other values add nothing.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        Excute = Excute + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                    {
                        Excute = Excute + " and M.IM_RMClear = 'T' " + Environment.NewLine;
                    }
                }
                // A null LastYearFlag takes the plain date-range branch at the end. A non-null
                // flag other than T takes the same range logic.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // With LastYearFlag T, only an upper date bound is applied, so matching
                        // rows can come from any earlier year. A non-zero AmiMonthId drops the
                        // month test entirely.
                        if (ObjInvoiceFilter.AmiMonthId != 0)
                        {
                            Excute = Excute + " And (M.IM_Date <= ('" + EndDate + "')) " + Environment.NewLine;
                        }
                        else
                        {
                            // When the month range wraps past December it is split into an OR. For
                            // example, FromDate in month 11 and ToDate in month 2 keep months 11
                            // and 12 or 1 and 2. Without the wrap, a plain BETWEEN on month
                            // numbers is used.
                            if (ObjInvoiceFilter.FromDate.Month <= ObjInvoiceFilter.ToDate.Month)
                                Excute = Excute + "  And ( month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_Date <= ('" + EndDate + "')  ) " + Environment.NewLine;
                            else
                                Excute = Excute + "  And ( (month(M.IM_Date) >= ('" + ObjInvoiceFilter.FromDate.Month + "') or month(M.IM_Date) <= ('" + ObjInvoiceFilter.ToDate.Month + "')) and  M.IM_Date <= ('" + EndDate + "')  ) " + Environment.NewLine;
                        }
                    }
                    else
                    {
                        // When the requested range lies inside the company's FromDate to ToDate,
                        // rows are also limited to IM_Year equal to the current year. A range
                        // reaching outside it relies on the date test alone.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                            Excute = Excute + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        Excute = Excute + "  and  date(M.IM_Date) BETWEEN  ('" + StartDate + "') and ('" + EndDate + "')" + Environment.NewLine;
                    }
                }
                else
                {
                    // Same year and range rule as the branch above, used when LastYearFlag is
                    // null.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        Excute = Excute + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    Excute = Excute + "  and  date(M.IM_Date) BETWEEN  ('" + StartDate + "') and ('" + EndDate + "')" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    Excute = Excute + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + " " + Environment.NewLine;
                }

                // This closes derived table A. The left join after it adds, per invoice, the
                // summed R_Amt of reference rows with R_RefType 'I' as RcvdAmount, plus the
                // concatenated R_No values, so invoices without receipts stay in the list with a
                // null RcvdAmount.
                Excute = Excute + " ) A  " + Environment.NewLine;

                //========================================================For RecievedAmt START =============================================================

                Excute = Excute + " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date RcvdDate,R_RefId,group_concat(R_No) VchNo from reference where  R_RefType = 'I'  group by R_RefId) B on A.IM_Id = B.R_REfId    " + Environment.NewLine;

                // Cleared F skips the clearance join and filter. T keeps cleared or cash invoices.
                // P keeps invoices that are neither cleared nor cash. M is P restricted to
                // invoices with some amount received. Any other value adds the join but no WHERE
                // clause.
                if (ObjInvoiceFilter.Cleared != 'F')
                {
                    Excute = Excute + " left join (Select R_Id RId,R_Clear RClear from reference where  R_Type = 'I' )  C on A.IM_Id = C.RId    " + Environment.NewLine;
                    if (ObjInvoiceFilter.Cleared == 'T')
                    {
                        Excute = Excute + " where  C.RClear  = 'T' or IM_CashCredit = 'Cash'" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.Cleared == 'P')
                    {
                        Excute = Excute + " where C.RClear  != 'T'  and IM_CashCredit != 'Cash' " + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Cleared == 'M')
                    {
                        Excute = Excute + " where C.RClear  != 'T'  and IM_CashCredit != 'Cash' and RcvdAmount > 0" + Environment.NewLine;
                    }
                }
                // Sorting is always by invoice date and then IM_InvNo, whatever filters were
                // applied.
                Excute = Excute + " Order by A.IM_Date,A.IM_InvNo " + Environment.NewLine;

                //========================================================For RecievedAmt END =============================================================
                MySqlDataAdapter cmdSelect = new MySqlDataAdapter(Excute, cn);
                // Only the filters that added a @ placeholder contributed entries to lstParams, so
                // the parameter list always matches the placeholders in the text.
                cmdSelect.SelectCommand.Parameters.AddRange(lstParams.ToArray());
                cmdSelect.Fill(dt);
                cn.Close();

            }
            catch (Exception ex)
            {
                // The message records the class name, method name, exception text and source. It
                // is shown to the user and logged, and the caller gets no signal beyond that.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns true when the customer has at least one invoice dated strictly before dtTodate
        /// that is still unsettled. An invoice counts when NetAmt plus GrAmt is below BillAmt, it
        /// is not cash, not marked clear, and not cancelled. SR and AC prefixes are excluded.
        /// </summary>
        public bool check_Duebills(long CustId, DateTime dtTodate)
        {
            try
            {
                cn = this.objCmp.ConnectForReader(0L);
                string Excute = "";
                Excute = "select count(*) from invoice_master M where IM_Prefix not in ('SR','AC') and date(IM_Date) < '" + dtTodate.ToString("yyyy-MM-dd") + "' and IM_CustId = " + CustId + " ";
                // Under SQL comparison rules, rows whose IM_RClear or IM_IsCancel is NULL fail the
                // <> and != tests and are not counted.
                Excute = Excute + " and (M.IM_NetAmt + M.IM_GrAmt) < IM_BillAmt and M.IM_CashCredit <> 'Cash' and IM_RClear <> 'T' and IM_IsCancel != 1    and isnull(IM_Cancelled)";
                MySqlCommand cmd = new MySqlCommand(Excute, cn);
                // COUNT(*) always yields one row, so ExecuteScalar returns a number here even when
                // nothing matches.
                int cnt = int.Parse(cmd.ExecuteScalar().ToString());
                if (cnt == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception exception1)
            {
                this.LogMessage = string.Concat(new string[] { "Err ~ ", base.GetType().Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception1.Message, " Source : ", exception1.Source });
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // An exception makes the method report false, the same result as having no due
                // bills.
                return false;
            }
        }

        /// <summary>
        /// Replaces this machine's rpt_invoice rows with one summary row per customer account in
        /// the customer group for the date range. Each row holds the voucher sales total, the
        /// sales-return total, the receipts, the net sales, the outstanding amount and the
        /// current-year closing balance. It returns 0 on completion and -1 after any exception.
        /// </summary>
        public int Insert_Data_In_RptInvoice_NewSalesReport(InvoiceFilter ObjInvoiceFilter)
        {
            // blSaveFlag starts true and changes only when blFlag is set, so without blFlag every
            // customer row is saved.
            bool blSaveFlag;
            MySqlDataReader readerinvno = null;
            try
            {

                blSaveFlag = true;
                string Excute = "";
                cn = objCmp.ConnectForReader(0);
                // Deleting by MacId first means a rerun replaces, and does not add to, the rows
                // previously written for the same machine.
                Excute = "Delete from rpt_invoice where im_macid = " + oGlobal.MacId;
                MySqlCommand cmd = new MySqlCommand(Excute, cn);
                cmd.ExecuteNonQuery();

                // NetSaleAmt is the sales total minus returns, and Outstanding also subtracts
                // receipts, with missing totals treated as 0. For example, sales of 5000, returns
                // of 500 and receipts of 3000 give a NetSaleAmt of 4500 and an Outstanding of
                // 1500.
                Excute = " select A.*,ifnull(B.SRAmt,0) SRAmt,ifnull(C.RcvdAmt,0) RcvdAmt,(A.BillAmount -ifnull(B.SRAmt,0)) NetSaleAmt ,(A.BillAmount -ifnull(B.SRAmt,0) - ifnull(C.RcvdAmt,0)) Outstanding " + Environment.NewLine;
                Excute = Excute + "  from ( select AM.AM_AccName CustName, sum(V_Amt) BillAmount,V_Date,V_AccId ,AB_AccId,AB_Closing,AB_ClosingSign  " + Environment.NewLine;
                Excute = Excute + " from vouchers V,account_master AM ,account_balance AB " + Environment.NewLine;
                Excute = Excute + "  where V_EntryType = 'I'  and V.V_AccId = AM.AM_AccId and AB.AB_AccId = AM.AM_AccId " + Environment.NewLine;
                // A counts only vouchers with V_Srno 1 and entry type I. It keeps only accounts in
                // oGlobal.GrpCustomer that have an account_balance row for the current year, and a
                // customer without such a row is dropped.
                Excute = Excute + "  and V.V_Srno =1 and AM.AM_grpNo = " + oGlobal.GrpCustomer + Environment.NewLine;
                Excute = Excute + "  and AB.AB_Year = '" + objCmp.CurrentYear + "'" + Environment.NewLine;
                Excute = Excute + " and date(V.V_Date) between ('" + ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd") + "')  " + Environment.NewLine;
                if (ObjInvoiceFilter.CustId > 0)
                {
                    Excute = Excute + "  and V.V_AccId = " + ObjInvoiceFilter.CustId + " " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    Excute = Excute + "  and V.V_AgentId = " + ObjInvoiceFilter.AgentId + " " + Environment.NewLine;
                }
                Excute = Excute + " group by V_AccId " + Environment.NewLine;
                Excute = Excute + " order by V_Date,AM.AM_AccName)  " + Environment.NewLine;
                Excute = Excute + " A left join  " + Environment.NewLine;
                // B and C apply the same date, customer and agent filters as A, so the three
                // totals cover the same period. They are left-joined, so a customer with no
                // returns or receipts keeps a row.
                Excute = Excute + " (select sum(V_Amt) SRAmt,V_AccId From vouchers v where V_EntryType = 'SR' " + Environment.NewLine;
                Excute = Excute + " and date(V.V_Date) between ('" + ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd") + "')  " + Environment.NewLine;
                if (ObjInvoiceFilter.CustId > 0)
                {
                    Excute = Excute + "  and V.V_AccId = " + ObjInvoiceFilter.CustId + " " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    Excute = Excute + "  and V.V_AgentId = " + ObjInvoiceFilter.AgentId + " " + Environment.NewLine;
                }
                Excute = Excute + " group by V_AccId) " + Environment.NewLine;
                Excute = Excute + " B on A.V_AccId = B.V_AccId " + Environment.NewLine;
                Excute = Excute + " left join  " + Environment.NewLine;
                Excute = Excute + " (select sum(V_Amt) RcvdAmt,V_AccId From vouchers v where V_EntryType = 'RCPT' " + Environment.NewLine;
                Excute = Excute + " and date(V.V_Date) between ('" + ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd") + "')  " + Environment.NewLine;
                if (ObjInvoiceFilter.CustId > 0)
                {
                    Excute = Excute + "  and V.V_AccId = " + ObjInvoiceFilter.CustId + " " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    Excute = Excute + "  and V.V_AgentId = " + ObjInvoiceFilter.AgentId + " " + Environment.NewLine;
                }
                Excute = Excute + " group by V_AccId) " + Environment.NewLine;
                Excute = Excute + " C on A.V_AccId = C.V_AccId " + Environment.NewLine;
                //**************************Order By****************************
                if (ObjInvoiceFilter.OrderByFlag == "Name")
                {
                    Excute = Excute + " order by  CustName" + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.OrderByFlag == "Sales Amount")
                {
                    Excute = Excute + " order by BillAmount " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.OrderByFlag == "Net Sales Amount")
                {
                    Excute = Excute + " order by  NetSaleAmt " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.OrderByFlag == "Received Amount")
                {
                    Excute = Excute + " order by RcvdAmt " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.OrderByFlag == "SR Amount")
                {
                    Excute = Excute + " order by  SRAmt" + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.OrderByFlag == "Closing")
                {
                    Excute = Excute + " order by  AB_Closing" + Environment.NewLine;
                }
                //--------------------------------------------------------------
                DataTable VoucherMasterDT = new DataTable();
                MySqlDataAdapter VMMasterDA = new MySqlDataAdapter(Excute, cn);
                VMMasterDA.Fill(VoucherMasterDT);

                // Each summary row is mapped onto generic rpt_invoice fields: returns go to Chrg1,
                // receipts to Chrg2, outstanding to Chrg3, closing balance to Chrg9, and the
                // closing sign to Freight.
                for (int i = 0; i < VoucherMasterDT.Rows.Count; i++)
                {
                    rpt_invoice objinvCrmt = new rpt_invoice();
                    objinvCrmt.CustomerId__IM_CustId = Convert.ToInt32(VoucherMasterDT.Rows[i]["V_AccId"].ToString());
                    objinvCrmt.MacId__IM_MacId = oGlobal.MacId;
                    objinvCrmt.CustomerName__IM_CustName = VoucherMasterDT.Rows[i]["CustName"].ToString();
                    objinvCrmt.BillAmt__IM_BillAmt = Convert.ToDouble(VoucherMasterDT.Rows[i]["BillAmount"].ToString());
                    objinvCrmt.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(VoucherMasterDT.Rows[i]["SRAmt"].ToString());
                    objinvCrmt.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(VoucherMasterDT.Rows[i]["RcvdAmt"].ToString());
                    objinvCrmt.NetAmt__IM_NetAmt = Convert.ToDouble(VoucherMasterDT.Rows[i]["NetSaleAmt"].ToString());
                    objinvCrmt.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(VoucherMasterDT.Rows[i]["Outstanding"].ToString());
                    objinvCrmt.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(VoucherMasterDT.Rows[i]["AB_Closing"].ToString());
                    objinvCrmt.Freight__IM_Freight = VoucherMasterDT.Rows[i]["AB_ClosingSign"].ToString();

                    // This starts as the summary row's date and is replaced by the customer's
                    // earliest voucher date when one is found.
                    DateTime dtPartyBillReceivableBefore = Convert.ToDateTime(VoucherMasterDT.Rows[i]["v_date"].ToString());
                    // This looks up the customer's earliest voucher date across every entry type
                    // and every date, not only the filtered range. The limit of 1 means the loop
                    // body runs at most once.
                    string strInvNoselect = " select V_accid,v_date from vouchers where V_AccId = " + objinvCrmt.CustomerId__IM_CustId + " order by V_date  limit 1 ";
                    MySqlCommand cmdinvselect = new MySqlCommand(strInvNoselect, cn);
                    readerinvno = cmdinvselect.ExecuteReader();
                    while (readerinvno.Read())
                    {
                        dtPartyBillReceivableBefore = Convert.ToDateTime(readerinvno["v_date"].ToString());
                        objinvCrmt.Date__IM_Date = dtPartyBillReceivableBefore;
                        // A star in the Fax field marks a customer whose first ever voucher falls
                        // inside the report range.
                        if (dtPartyBillReceivableBefore >= ObjInvoiceFilter.FromDate && dtPartyBillReceivableBefore <= ObjInvoiceFilter.ToDate)
                        {
                            objinvCrmt.FaxNo__IM_Fax = "*";
                        }
                    }
                    readerinvno.Close();


                    // With blFlag set, only customers whose earliest voucher lies inside the range
                    // are saved, giving a list of customers whose first voucher falls in the
                    // period.
                    if (ObjInvoiceFilter.blFlag)
                    {
                        if (dtPartyBillReceivableBefore >= ObjInvoiceFilter.FromDate && dtPartyBillReceivableBefore <= ObjInvoiceFilter.ToDate)
                        {
                            blSaveFlag = true;
                        }
                        else
                        {
                            blSaveFlag = false;
                        }
                    }

                    // Every saved row carries these same fixed Original, Y and New values.
                    objinvCrmt.OriinalDuplicate__IM_OriginalDup = "Original";
                    objinvCrmt.Visible__IM_Visible = 'Y';
                    objinvCrmt.SaveFlag = "New";
                    if (blSaveFlag == true)
                    {
                        long lngRetId = 0;
                        AmiData objAmiData = new AmiData();
                        objAmiData = objinvCrmt;
                        // Each row is saved individually through ObjAmiDL as it is built, so an
                        // exception part way through leaves the rows already saved in rpt_invoice.
                        lngRetId = Convert.ToInt64(ObjAmiDL.Save(objAmiData));
                    }
                }
                // A return of 0 means the loop finished, even when no customer matched and nothing
                // was saved.
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
            finally
            {
                // The finally block closes a reader left open when an exception interrupts the
                // per-customer lookup.
                if (readerinvno != null)
                    readerinvno.Close();
            }
        }




        #endregion

    }
}
