/*
 * Builds MySQL SELECT text from an InvoiceFilter and fills a DataTable with the result. One query
 * lists invoices, and two build a GST report from vouchers of entry type CN or SR, joined to
 * per-rate invoice totals and to the invoice numbers they reference. Each method replaces dt,
 * stores a reader connection from objCmp in the shared cn field, appends SQL fragments in order,
 * and fills dt through a MySqlDataAdapter. Quoted text filters go through
 * MySqlHelper.EscapeString, and dates are written as yyyy-MM-dd. Errors are caught in each method,
 * shown in a message box and logged, so callers never receive the exception.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Lists invoices (rows with suffix SR are left out) with customer, city and sales-account
        /// names and derived amount columns. Either EditId selects one invoice or the filter's date
        /// range applies, and then each filter field set away from its empty value adds one more
        /// AND condition.
        /// </summary>
        public void ReadAll_InvoiceList_UPl(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, long EditId)
        {
            try
            {
                // dt is replaced before anything else. A caller therefore gets an empty or partly
                // filled table, not its old one and not null, when a later step fails and the
                // catch block swallows the error.
                dt = new DataTable();
                cn = objCmp.ConnectForReader();
                // The query text begins with a newline. Every appended fragment starts with a
                // space or ends with Environment.NewLine, so the concatenated keywords stay
                // separated.
                string Query = Environment.NewLine ?? "";

                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string strRFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string strRToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                // Several invoice_master columns are selected again under shorter aliases. Code
                // that reads dt can then use names such as R_Clear, Pcs or VchNo as well as the
                // raw IM_ columns that M.* returns.
                Query += " select M.*,M.IM_RMClear R_ManualClear,M.IM_RClear R_Clear, M.IM_CommId AgentCommId,M.IM_Pcs Pcs,M.IM_Mtrs Mtrs,  "+ Environment.NewLine;
                // RcvdAmount adds IM_Chrg11Amt and IM_Chrg12Amt without IFNULL, so in SQL a NULL
                // in either of them makes RcvdAmount NULL even when IM_NetAMT has a value.
                Query += "  IFNULL(M.IM_GrAmt,0) SRAmt,(IFNULL(M.IM_NetAMT,0) + (M.IM_Chrg11Amt) + (M.IM_Chrg12Amt)) RcvdAmount,M.IM_VchNo VchNo,M.IM_RcvdDate R_Date,  " + Environment.NewLine;


                // Example: IM_BillAmt 1000, IM_GrAmt NULL, IM_NetAMT 600 gives PendingAmt 1000 -
                // (0 + 600) = 400. With IM_CommAMt 20, FPending is 380. IM_CommAMt is not
                // IFNULL-wrapped, so a NULL commission makes FPending NULL.
                Query += " (M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0)) - IM_CommAMt) FPending," + Environment.NewLine;
                Query += " ifnull(M.IM_Chrg2Amt,0) GRAmt,ifnull(M.IM_Chrg2Amt,0) DiscAmt,ifnull(M.IM_Chrg3Amt,0) RDAmt,ifnull(M.IM_Chrg1Amt,0) BankCashAmt, " + Environment.NewLine;
                Query += " A.Am_AccName CustName , C.AD_City City, " + Environment.NewLine;
                Query += " D.AM_AccName SalesAcc  " + Environment.NewLine;
                Query += " from invoice_master M , account_master A, " + Environment.NewLine;
                Query += " account_detail C,account_master D" + Environment.NewLine;
                Query += " where  M.IM_CustId=A.AM_AccId  and M.IM_CustId = C.AD_AccId  " + Environment.NewLine;
                Query += "   and M.IM_SalesAccId = D.AM_AccID   and D.AM_Type  = 'G' " + Environment.NewLine;

                // A nonzero EditId limits the query to that invoice, and the date and year
                // conditions are skipped. The filter conditions below are still appended, so they
                // can exclude that invoice.
                if (EditId != 0)
                {
                    Query += " and M.IM_Id = " + EditId + " " + Environment.NewLine;
                }
                else
                {
                    // The year condition is added only when the filter's range lies wholly inside
                    // the company's FromDate to ToDate. A range that starts before the company's
                    // FromDate searches every IM_Year and relies on the date range alone.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        Query += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";                
                    }

                    // date() strips the time part of IM_Date. BETWEEN includes both ends, so an
                    // invoice on ToDate at any hour is included.
                    Query += " And  date(M.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')" + Environment.NewLine;


                }

                // Numeric ids use zero or less as "no filter". TaxTypeId and AgentId act only when
                // positive, while CustId and HasteId act on any nonzero value.
                if (ObjInvoiceFilter.TaxTypeId > 0)
                {
                    Query += "and M.IM_TaxTypeId = " + ObjInvoiceFilter.TaxTypeId;
                }

                if (ObjInvoiceFilter.CustId != 0)
                {
                    Query += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                }

                if (ObjInvoiceFilter.HasteId != 0)
                {
                    Query += " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AgentId > 0)
                {
                    Query += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    Query += " and M.IM_Prefix = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.InvType) + "'" + Environment.NewLine;
                }

                // Invoices with suffix SR are always excluded here. The GST report queries further
                // down select exactly those rows.
                Query += " and M.IM_Suffix != 'SR'" + Environment.NewLine;


                // The range is added whenever InvoiceNo's string form is not empty. A null
                // strStartNum or strEndNum becomes '' and takes part in the comparison as an empty
                // string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    Query += " and M.IM_InvoiceNo between  ('" + MySqlHelper.EscapeString(ObjInvoiceFilter.strStartNum ?? "") + "') and ('" + MySqlHelper.EscapeString(ObjInvoiceFilter.strEndNum ?? "") + "')" + Environment.NewLine;
                }

                // For LRNo, TransportName, DeliveryAt, DeliveryBy and City, the literal text
                // "null" matches a column holding a single space, not SQL NULL. Any other
                // non-empty value matches exactly, except LRNo, which matches as a prefix through
                // LIKE.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        Query += " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        Query += " and M.IM_LRNo like '" + MySqlHelper.EscapeString(ObjInvoiceFilter.LRNo) + "%'" + Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        Query += " and M.IM_Transport  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        Query += " and M.IM_Transport = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.TransportName.ToString()) + "'" + Environment.NewLine;
                    }
                }

                // BaleNo matches anywhere in IM_BaleNo. Example: "12" matches "A12B" and "120".
                if (ObjInvoiceFilter.BaleNo != null && ObjInvoiceFilter.BaleNo != "")
                {
                    Query += " and M.IM_BaleNo like '%" + MySqlHelper.EscapeString(ObjInvoiceFilter.BaleNo) + "%'" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    Query += " and M.IM_Remarks3 = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.GstInvoiceType) + "'" + Environment.NewLine;
                }

                // "L" keeps invoices without IGST (IM_GIGST = 0), and "O" keeps those with IGST.
                // Any other non-empty value adds no condition.
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        Query += " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        Query += " and M.IM_GIGST > 0" + Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            Query += " and M.IM_DeliveryAt  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            Query += " and M.IM_DeliveryAt = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.DeliveryAt.ToString()) + "'" + Environment.NewLine;
                        }
                    }
                }

                if (ObjInvoiceFilter.DeliveryBy != null)
                {
                    if (ObjInvoiceFilter.DeliveryBy.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryBy == "null")
                        {
                            Query += " and M.IM_DeliverdBy  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            Query += " and M.IM_DeliverdBy = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.DeliveryBy.ToString()) + "'" + Environment.NewLine;
                        }
                    }
                }

                // -1 means no bound, so an AmountFrom of 0 still adds IM_BillAmt >= 0. Both bounds
                // include their end values.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    Query += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    Query += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                }

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    Query += " and M.IM_CashCredit = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.CashCredit) + "'" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        Query += " and C.AD_City  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        Query += " and C.AD_City = '" + MySqlHelper.EscapeString(ObjInvoiceFilter.City) + "'" + Environment.NewLine;
                    }
                }

                // SalesId and UserId are numbers but are quoted here. MySQL converts the quoted
                // text back to a number for the comparison.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    Query += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    Query += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine;
                }

                // "Y" keeps invoices whose challan is marked received. Any other non-empty value
                // keeps every invoice whose IM_RcvdChallan is not 'Y'.
                if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                {
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                    {
                        Query += " and M.IM_RcvdChallan = 'Y'" + Environment.NewLine;
                    }
                    else
                    {
                        Query += " and M.IM_RcvdChallan != 'Y'" + Environment.NewLine;
                    }
                }


                // FormRcvd is set to "" on the filter object itself, which the caller can see, so
                // that the ToString comparisons below cannot fail on null. "" and unknown codes
                // add no condition.
                if (ObjInvoiceFilter.FormRcvd == null)
                {
                    ObjInvoiceFilter.FormRcvd = "";
                }

                if (ObjInvoiceFilter.FormRcvd.ToString() == "A")
                {
                    // This branch reads the tax form from the customer's account detail row.
                    Query += " and C.AD_TaxForm != ''";
                }
                else if (ObjInvoiceFilter.FormRcvd.ToString() == "R")
                {
                    // "R" and "P" split invoices on IM_RcvdForm = 'T'. "A" instead tests the
                    // customer's account detail row.
                    Query += " and M.IM_RcvdForm = 'T' ";
                }
                else if (ObjInvoiceFilter.FormRcvd.ToString() == "P")
                {
                    Query += " and M.IM_RcvdForm != 'T' ";
                }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // The due date is IM_Date plus IM_PymtDays days. Example: an invoice with 30
                    // payment days is kept once its date plus 30 days is on or before DueDate.
                    // "Due Bills" also receives the unpaid condition added further down.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        Query += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy-MM-dd") + "' " + Environment.NewLine;
                    }

                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                    {
                        Query += " and M.IM_RMClear = 'T' " + Environment.NewLine;

                    }
                }


                // strDiscounted is compared directly, so null or any value other than "T" adds
                // nothing.
                if (ObjInvoiceFilter.strDiscounted == "T")
                {
                    Query += " and M.IM_GDiscAmt > 0 " + Environment.NewLine;
                }


                // "T" keeps invoices that have a commission entry (IM_CommId > 0), and "F" keeps
                // those without one. null or any other value adds nothing.
                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "T")
                {
                    Query += " and M.IM_CommId > 0 " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "F")
                {
                    Query += " and M.IM_CommId = 0 " + Environment.NewLine;
                }

                // Adds a second date window, on the received date IM_RcvdDate, that comes from
                // RFromDate and RToDate. It applies together with the invoice date range.
                if (ObjInvoiceFilter.LastYearFlagRcvdDate != null && ObjInvoiceFilter.LastYearFlagRcvdDate == "T")
                {
                    Query += "  AND  date(M.IM_RcvdDate) BETWEEN  ('" + strRFromDate + "') and ('" + strRToDate + "') " + Environment.NewLine;
                }

                // A bill counts as paid when receipts plus returns cover IM_BillAmt, when it is a
                // cash sale, or when it is marked cleared. Example: NetAmt 700 + GrAmt 300 >=
                // BillAmt 1000 is paid.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType == "Paid Bills")
                {
                    Query += "  and   ((M.IM_NetAmt + M.IM_GrAmt) >= IM_BillAmt or M.IM_CashCredit = 'Cash' or IM_RClear = 'T') " + Environment.NewLine;
                }

                else if (ObjInvoiceFilter.BillType != null && (ObjInvoiceFilter.BillType == "UnPaid Bills" || ObjInvoiceFilter.BillType == "Due Bills" || ObjInvoiceFilter.BillType == "Till Due"))
                {
                    // "UnPaid Bills", "Due Bills" and "Till Due" negate each part of the paid
                    // test. IM_NetAmt and IM_GrAmt are not IFNULL-wrapped here, so a row with a
                    // NULL in either matches neither the paid nor the unpaid condition.
                    Query += "  and  ((M.IM_NetAmt + M.IM_GrAmt) < IM_BillAmt and M.IM_CashCredit <> 'Cash' and IM_RClear <> 'T') " + Environment.NewLine;
                }

                // "N" orders by invoice number first. Any other value, including null, orders by
                // invoice date and then by number.
                if (ObjInvoiceFilter.OrderByFlag != null && ObjInvoiceFilter.OrderByFlag == "N")
                {
                    Query += " Order by M.IM_InvNo,date(M.IM_date)  " + Environment.NewLine;
                }
                else
                {
                    Query += " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;
                }

                // The adapter runs the finished text on cn and loads every returned column into
                // dt.
                MySqlDataAdapter adap = new MySqlDataAdapter(Query, cn);
                adap.Fill(dt);
            }

            catch (Exception ex)
            {
                // The message holds the class name, the method name, the exception message and its
                // source. It is both shown and written to the exception log, and then the method
                // returns normally.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the GST report rows for CN and SR vouchers in the date range. Each voucher is
        /// left-joined to the tax totals of its matching SR invoice and to the invoice numbers it
        /// references, so vouchers without a match still appear with NULL columns.
        /// </summary>
        public void ReadAll_InvoiceList_GSTReport_cdnr_110918(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader();
                string Query = Environment.NewLine ?? "";

                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string strRFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string strRToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");


                // The outer derived table M holds one row per voucher, taken from its V_SrNo = 1
                // line, with the customer alias and account detail columns.
                Query += " select * from ( " + Environment.NewLine;
                Query += " select AM.AM_AccAlias CustName,V.* ,C.* " + Environment.NewLine;
                Query += " from vouchers V ,account_master AM ,account_detail C  " + Environment.NewLine;
                Query += " where V.V_AccId = AM.AM_AccId and V.V_AccId = C.AD_AccId   " + Environment.NewLine;
                Query += " and V_EntryType in ('CN','SR') and V_SrNo =1  " + Environment.NewLine;
                Query += " and date(V_Date) BETWEEN  ('" + strFromDate + "')  and ('" + strToDate + "') " + Environment.NewLine;
                Query += " ) M left join " + Environment.NewLine;
                // Derived table D totals invoice_transaction lines per invoice and GST rate. It is
                // limited to tax type 10 and SR-suffix invoices, excluding those whose IM_Remarks3
                // is 'UnRegistered', and it joins the HSN code and item name.
                Query += " ( select M.* ,HM.HM_GSTPerc HM_GSTPerc,HM.HM_HSNCode HSNCode,I.IM_ItemName ItemName,  " + Environment.NewLine;

                Query += "  sum(IT_SGSTAmt) SGSTAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IT_UnitId,  "+ Environment.NewLine;
                Query += "  sum(IT_TaxablAmt) TaxablAmt,sum(IT_Total1) Total1,sum(IT_SubTotal) SubTotal,sum(IT_Pcs) Qty, " + Environment.NewLine;
                Query += "  sum(IT_Mtrs) Mtrs,IT_RateType ,IT_GSTPer GSTPer  " + Environment.NewLine;
                Query += "  from invoice_master M,invoice_transaction IT ,g_hsn_master HM,items I " + Environment.NewLine;
                Query += " where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id  and IT.IT_HsnId = HM.HM_Id   " + Environment.NewLine;
                Query += " and I.IM_ItemId = IT.IT_ItemId " + Environment.NewLine;
                Query += " and date(M.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')" + Environment.NewLine;
                Query += " and IM_Remarks3 != 'UnRegistered'  " + Environment.NewLine;
                Query += " and M.IM_Suffix = 'SR'    " + Environment.NewLine;
                // Grouping by invoice and IT_GSTPer gives one D row per rate. Example: a return
                // with lines at 5% and 12% joins as two rows, so its voucher appears twice in dt
                // with separate tax totals.
                Query += " Group by M.IM_Id,IT.IT_GSTPer  " + Environment.NewLine;
                Query += "   " + Environment.NewLine;
                // D is matched on both the id and the prefix, so an invoice joins only to a
                // voucher whose V_EntryType equals the invoice's IM_Prefix.
                Query += " ) D on M.V_Id = D.IM_Id and M.V_EntryType = D.IM_Prefix " + Environment.NewLine;
                Query += " left join    " + Environment.NewLine;

                // Derived table B lists, for each CN or SR reference, the referenced numbers
                // joined by group_concat and prefixed with the invoice's IM_Prefix, or with the
                // reference type when no invoice matches. Example: prefix X and numbers 12 and 15
                // give "X-12,15".
                Query += "  ( select M.R_Id,M.R_Type, M.AgainInvNo,concat(ifnull(IM_Prefix,RType),'-',M.AgainInvNo) PrefixAgainInvNo,M.AgainInvDate " + Environment.NewLine;
                Query += "  from (  select SR.R_Id,I.R_Id InvoiceId,I.R_Type RType,SR.R_Type R_Type,group_concat(I.R_No) AgainInvNo,I.R_Date AgainInvDate    " + Environment.NewLine;
                Query += "    from reference SR,reference I where SR.R_Type in ('SR','CN') and SR.R_RefId = I.R_Id     " + Environment.NewLine;
                Query += "    and SR.R_RefType = I.R_Type group by SR.R_Id ) M  " + Environment.NewLine;
                // invoice_master is joined on id and IM_Type, and it is a left join, so references
                // to documents that are not invoices keep the reference type as their prefix.
                Query += "    left join  (select IM_Prefix,IM_Id,IM_Type from invoice_master ) D " + Environment.NewLine;
                Query += "    on M.InvoiceId = D.IM_Id  and M.RType = D.IM_Type  " + Environment.NewLine;
                Query += "   )  B on M.V_Id = B.R_Id and M.V_EntryType = B.R_Type " + Environment.NewLine;

                // Rows are ordered by voucher date and then by voucher number. Rows split by GST
                // rate stay together because they share both values.
                Query += "     Order by date(M.V_date), M.V_VchNo " + Environment.NewLine;

                MySqlDataAdapter adap = new MySqlDataAdapter(Query, cn);
                adap.Fill(dt);
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds the same CN and SR report as the method above with extra limits. It adds year
        /// conditions on vouchers, invoices and references, excludes cancelled vouchers and
        /// invoices, and restricts references to the date range. It omits the HSN and item joins,
        /// so HSN code and item name are not in the result.
        /// </summary>
        public void ReadAll_InvoiceList_GSTReport_cdnr_210313(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader();
                string Query = Environment.NewLine ?? "";

                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string strRFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string strRToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");


                Query += " select * from ( " + Environment.NewLine;
                Query += " select AM.AM_AccAlias CustName,V.* ,C.* " + Environment.NewLine;
                Query += " from vouchers V ,account_master AM ,account_detail C  " + Environment.NewLine;
                Query += " where V.V_AccId = AM.AM_AccId and V.V_AccId = C.AD_AccId   " + Environment.NewLine;
                Query += " and V_EntryType in ('CN','SR') and V_SrNo =1  " + Environment.NewLine;

                // The same company-range test is repeated for vouchers, invoices and references,
                // so all three either use the current year or none of them do.
                if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    Query += " And V.V_Year = '" + objCmp.CurrentYear + "' ";
                }

                // The isnull branch keeps vouchers whose cancel flag was never set, because NULL
                // != true is not true in SQL.
                Query += "  and (  V.V_IsCancel != true or isnull(V.V_IsCancel)  ) ";

                Query += " and date(V_Date) BETWEEN  ('" + strFromDate + "')  and ('" + strToDate + "') " + Environment.NewLine;
                Query += " ) M left join " + Environment.NewLine;
                Query += " ( select M.* ,  " + Environment.NewLine;

                Query += "  sum(IT_SGSTAmt) SGSTAmt,sum(IT_CGSTAmt) CGSTAmt,sum(IT_IGSTAmt) IGSTAmt,sum(IT_CessAmt) CessAmt,IT_UnitId,  " + Environment.NewLine;
                Query += "  sum(IT_TaxablAmt) TaxablAmt,sum(IT_Total1) Total1,sum(IT_SubTotal) SubTotal,sum(IT_Pcs) Qty, " + Environment.NewLine;
                Query += "  sum(IT_Mtrs) Mtrs,IT_RateType ,IT_GSTPer GSTPer  " + Environment.NewLine;
                Query += "  from invoice_master M,invoice_transaction IT   " + Environment.NewLine;
                Query += " where M.IM_TaxTypeId = 10 and  M.IM_Id = IT.IT_Id    " + Environment.NewLine;

                if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    Query += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

                // Invoices are kept only when neither IM_IsCancel nor IM_Cancelled marks them
                // cancelled, and a NULL in either flag counts as not cancelled.
                Query += "  and (  M.IM_IsCancel != true or isnull( IM_IsCancel)  ) ";


                Query += " and date(M.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')" + Environment.NewLine;
                Query += " and IM_Remarks3 != 'UnRegistered'   and ( isnull(M.IM_Cancelled)  or M.IM_Cancelled != 'Y')  " + Environment.NewLine;
                Query += " and M.IM_Suffix = 'SR'    " + Environment.NewLine;
                Query += " Group by M.IM_Id,IT.IT_GSTPer  " + Environment.NewLine;
                Query += " ) D on M.V_Id = D.IM_Id and M.V_EntryType = D.IM_Prefix " + Environment.NewLine;
                Query += " left join    " + Environment.NewLine;

                Query += "  ( select M.R_Id,M.R_Type, M.AgainInvNo,concat(ifnull(IM_Prefix,RType),'-',M.AgainInvNo) PrefixAgainInvNo,M.AgainInvDate " + Environment.NewLine;
                Query += "  from (  select SR.R_Id,I.R_Id InvoiceId,I.R_Type RType,SR.R_Type R_Type,group_concat(I.R_No) AgainInvNo,I.R_Date AgainInvDate    " + Environment.NewLine;
                Query += "    from reference SR,reference I where SR.R_Type in ('SR','CN') and SR.R_RefId = I.R_Id     " + Environment.NewLine;

                if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    Query += " And SR.R_Year = '" + objCmp.CurrentYear + "' ";
                }

                // References are also limited by SR.R_Date. A return dated inside the range whose
                // reference row is dated outside it gets NULL reference columns from B.
                Query += " and date(SR.R_Date) BETWEEN  ('" + strFromDate + "')  and ('" + strToDate + "') " + Environment.NewLine;

                Query += "    and SR.R_RefType = I.R_Type group by SR.R_Id ) M  " + Environment.NewLine;
                Query += "    left join  (select IM_Prefix,IM_Id,IM_Type from invoice_master ) D " + Environment.NewLine;
                Query += "    on M.InvoiceId = D.IM_Id  and M.RType = D.IM_Type  " + Environment.NewLine;
                Query += "   )  B on M.V_Id = B.R_Id and M.V_EntryType = B.R_Type " + Environment.NewLine;

                Query += "     Order by date(M.V_date), M.V_VchNo " + Environment.NewLine;

                MySqlDataAdapter adap = new MySqlDataAdapter(Query, cn);
                adap.Fill(dt);
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
