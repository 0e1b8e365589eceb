/*
 * Builds one MySQL query that lists sales invoices with the customer, agent, sales-account and
 * haste account names, applies whichever filters are set on the InvoiceFilter, and loads the rows
 * into the caller's DataTable. The SQL text is appended in the order SQL requires: the select
 * list, the comma-joined tables, the join conditions, the optional WHERE filters, an optional
 * GROUP BY, and the ORDER BY. That text is then wrapped in a derived table, which can also be
 * joined to summed receipts. Some filter values are bound as parameters on the MySqlCommand
 * created at the start, and others are written straight into the text. Exceptions are shown in a
 * message box and logged, not rethrown.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using MySql.Data.Types;
using LorraTor;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// dt is replaced with a new table, so the caller needs ref to see the result. A non-zero
        /// EditId limits the list to that one invoice and skips the year and date-range conditions,
        /// but every other filter below still applies to it.
        /// </summary>
        public void ReadAll_InvoiceList_GST_Item(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, long EditId)
        {
            try
            {
                // A new table is built each time, so rows from an earlier call never carry over
                // into the caller's reference.
                dt = new DataTable();
                // The connection is kept in the class field cn and attached to the command only
                // after the SQL text is complete.
                cn = objCmp.ConnectForReader(0);
                // The command is created before any SQL is built so that filters can add their
                // parameters to it as they append their conditions.
                MySqlCommand cmd = new MySqlCommand();

                string strSql = "";

                strSql = Environment.NewLine;

                // The dates are formatted as yyyy-MM-dd so they can be compared as text against
                // date(M.IM_Date) in the BETWEEN clause.
                string dtpFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string dtpToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The receipt date range is used only by the receipts join at the end, when
                // LastYearFlagRcvdDate is "T".
                string dtpRFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string dtpRToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                // The outer select wraps the whole invoice query as derived table A so the receipt
                // subquery can be joined to it. The inner alias A for account_master is scoped
                // inside the derived table and does not clash with the outer alias A.
                strSql = strSql + " select * from ( " + Environment.NewLine;
                strSql = strSql + " select M.*,M.IM_RMClear R_ManualClear,M.IM_RClear R_Clear, M.IM_CommId AgentCommId,M.IM_Pcs Pcs,M.IM_Mtrs Mtrs,  " + Environment.NewLine;
                strSql = strSql + " IFNULL(M.IM_GrAmt,0) SRAmt,IFNULL(M.IM_NetAMT,0)   RcvdAmount,M.IM_VchNo VchNo,M.IM_RcvdDate R_Date,  " + Environment.NewLine;
                // PendingAmt is the bill amount minus GR and received amounts, with nulls counted
                // as 0. FPending also subtracts IM_CommAMt, which is not wrapped in IFNULL, so a
                // null commission gives a null FPending. Example: BillAmt 1000, GrAmt null, NetAmt
                // 600, CommAmt 50 gives PendingAmt 400 and FPending 350.
                strSql = strSql + " M.IM_BillAmt BillAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0)) - IM_CommAMt) FPending,IM_Charges11Amt TcsAmt," + Environment.NewLine;
                // GRAmt and DiscAmt both come from IM_Chrg2Amt.
                strSql = strSql + " ifnull(M.IM_Chrg2Amt,0) GRAmt,ifnull(M.IM_Chrg2Amt,0) DiscAmt,ifnull(M.IM_Chrg3Amt,0) RDAmt,ifnull(M.IM_Chrg1Amt,0) BankCashAmt, " + Environment.NewLine;
                strSql = strSql + " A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,C.AD_CGSTNo CustGSTNo, " + Environment.NewLine;
                strSql = strSql + " D.AM_AccName SalesAcc ,E.AM_AccName HasteName " + Environment.NewLine;
                // These comma joins act as inner joins through the WHERE conditions. An invoice is
                // listed only if its customer, agent, sales account, haste account and customer
                // detail rows all exist.
                strSql = strSql + " from invoice_master M , account_master A, account_master B, " + Environment.NewLine;
                strSql = strSql + " account_detail C,account_master D,account_master E" + Environment.NewLine;
                // The same ItemId > 0 test guards the table alias here, the join condition at 47,
                // and the item filter and grouping at 318. All three must stay in step, or the SQL
                // refers to an IT alias that does not exist.
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    strSql = strSql + " , invoice_transaction  IT " + Environment.NewLine;
                }
                strSql = strSql + " where M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  " + Environment.NewLine;
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    // This join yields one row per matching transaction line. The GROUP BY at 321
                    // collapses those rows back to one per invoice.
                    strSql = strSql + " and M.IM_Id = IT.IT_Id " + Environment.NewLine;
                }
                // Only invoices whose sales account has AM_Type 'G' are listed.
                strSql = strSql + " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and M.IM_HasteId= E.Am_AccId   and D.AM_Type  = 'G' " + Environment.NewLine;
                if (EditId != 0)
                {
                    strSql = strSql + " and M.IM_Id = " + EditId + " " + Environment.NewLine;
                }
                else
                {
                    // The year condition is added only when the whole requested range lies inside
                    // the company's period. A range that reaches outside it relies on the date
                    // filter alone. This text has no trailing newline, but the next fragment
                    // starts with a space, so the keywords stay separate.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    // BETWEEN on date() includes both end dates.
                    strSql = strSql + " And  date(M.IM_Date) BETWEEN ('" + dtpFromDate + "') and ('" + dtpToDate + "')" + Environment.NewLine;
                
                }
                // When Discper is above 0, both this invoice-percentage condition and the
                // customer-discount comparison at 78 can apply together.
                if (ObjInvoiceFilter.Discper > 0)
                {
                    strSql = strSql + " and M.IM_DiscPer =" + ObjInvoiceFilter.Discper + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSql = strSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.HasteId != 0)
                {
                    strSql = strSql + " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + "" + Environment.NewLine;
                }

                // DiscSign is accepted only if its trimmed form is one of the listed operators.
                // The untrimmed value is then appended, which only adds spaces. Example: DiscSign
                // ">=" with Discper 5 appends "and C.AD_Discount >= 5", and also "and M.IM_DiscPer
                // =5" from 67.
                if (ObjInvoiceFilter.Discper >= 0 && ObjInvoiceFilter.DiscSign != null
                    && Array.IndexOf(new[] { "=", "<", ">", "<=", ">=", "<>", "!=" }, ObjInvoiceFilter.DiscSign.Trim()) >= 0)
                {
                    strSql = strSql + " and C.AD_Discount  " + ObjInvoiceFilter.DiscSign + " " + ObjInvoiceFilter.Discper + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strSql = strSql + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + "" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    strSql = strSql + " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }

                // Rows with an SR prefix or suffix are always excluded, whatever the filter holds.
                strSql = strSql + " and M.IM_Suffix != 'SR'  and M.IM_Prefix != 'SR'" + Environment.NewLine;
                // This test reads InvoiceNo, but the range bounds come from strStartNum and
                // strEndNum, and a null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql = strSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    // The literal text "null" selects rows whose column holds a single space. The
                    // transport, packed-by, delivery, city and account sub-type filters below use
                    // the same convention.
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        strSql = strSql + " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        // This is a prefix match: an LR number of "12" also matches "123".
                        strSql = strSql + " and M.IM_LRNo like CONCAT(@LRNo, '%')" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                    }
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != ""  )
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        strSql = strSql + " and M.IM_Transport  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and M.IM_Transport = @TransportName" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                    }
                }
                if (ObjInvoiceFilter.PackedBy != null && ObjInvoiceFilter.PackedBy.ToString() != "")
                {
                    if (ObjInvoiceFilter.PackedBy == "null")
                    {
                        strSql = strSql + " and M.IM_PackedBy  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and M.IM_PackedBy = @PackedBy" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@PackedBy", ObjInvoiceFilter.PackedBy.ToString());
                    }

                }
                if (ObjInvoiceFilter.BaleNo != null && ObjInvoiceFilter.BaleNo != "")
                {
                    // This is a substring match: the bale number may appear anywhere in IM_BaleNo.
                    strSql = strSql + " and M.IM_BaleNo like CONCAT('%', @BaleNo, '%')" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@BaleNo", ObjInvoiceFilter.BaleNo);
                }
                // Only "Yes" and "No" add a TCS condition. Any other non-null value adds nothing.
                if (ObjInvoiceFilter.TCSFlag != null)
                {
                    if (ObjInvoiceFilter.TCSFlag == "Yes")
                        strSql += " and M.IM_Charges11Amt > 0" + Environment.NewLine;
                    else if (ObjInvoiceFilter.TCSFlag == "No")
                        strSql += " and M.IM_Charges11Amt = 0" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    strSql = strSql + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    // "L" selects invoices with no IGST and "O" selects invoices with IGST. Any
                    // other value adds no condition.
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strSql = strSql + " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strSql = strSql + " and M.IM_GIGST > 0" + Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            strSql = strSql + " and M.IM_DeliveryAt  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString());
                        }
                    }
                }
                if (ObjInvoiceFilter.EInvoiceCancelled != null && ObjInvoiceFilter.EInvoiceCancelled != "")
                {
                    // "T" lists only cancelled invoices. Any other non-empty value lists the rest,
                    // and the isnull term keeps rows with a null flag, since != true on a null is
                    // not true.
                    if (ObjInvoiceFilter.EInvoiceCancelled == "T" )
                    {
                        strSql += " and M.IM_IsCancel  = true ";
                    }
                    else
                    {
                        strSql = strSql + " and (  M.IM_IsCancel != true or isnull( IM_IsCancel)  )  " + Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.DeliveryBy != null)
                {
                    if (ObjInvoiceFilter.DeliveryBy.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryBy == "null")
                        {
                            strSql = strSql + " and M.IM_DeliverdBy  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + " and M.IM_DeliverdBy = @DeliveryBy" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@DeliveryBy", ObjInvoiceFilter.DeliveryBy.ToString());
                        }
                    }
                }
                // -1 means the bound is unset, so a value of 0 is a real lower or upper limit.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strSql = strSql + " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSql = strSql + " and C.AD_City  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and C.AD_City = @City" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }
                if (ObjInvoiceFilter.AccSubType != null && ObjInvoiceFilter.AccSubType.ToString() !="")
                {
                    if (ObjInvoiceFilter.AccSubType == "null")
                    {
                        strSql = strSql + " and A.AM_SubType   = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and A.AM_SubType = @AccSubType" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@AccSubType", ObjInvoiceFilter.AccSubType);
                    }
                }
                if (ObjInvoiceFilter.SalesId > 0 )
                {
                    // SalesId and UserId are quoted as text, and MySQL converts them when
                    // comparing.
                    strSql = strSql + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql = strSql + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                {
                    // "Y" lists invoices whose challan is received. Any other non-empty value uses
                    // != 'Y', which also drops rows where IM_RcvdChallan is null.
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                    {
                        strSql = strSql + " and M.IM_RcvdChallan = 'Y'" + Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and M.IM_RcvdChallan != 'Y'" + Environment.NewLine;
                    }
                }
                // Setting FormRcvd to an empty string lets the ToString tests below run without a
                // null check. This changes the caller's filter object.
                if (ObjInvoiceFilter.FormRcvd == null)
                    ObjInvoiceFilter.FormRcvd = "";
                // "A" tests the customer's tax form, "R" tests the invoice's received-form flag
                // set to 'T', and "P" lists invoices without that flag.
                if (ObjInvoiceFilter.FormRcvd.ToString() == "A")
                {
                    strSql = strSql + " and C.AD_TaxForm != ''";
                }
                else if (ObjInvoiceFilter.FormRcvd.ToString() == "R")
                {
                    strSql = strSql + " and M.IM_RcvdForm = 'T' ";
                }
                else if (ObjInvoiceFilter.FormRcvd.ToString() == "P")
                {
                    strSql = strSql + " and M.IM_RcvdForm != 'T' ";
                }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // A bill is due when its invoice date plus IM_PymtDays falls on or before
                        // DueDate. Example: invoice day 1 with 30 payment days becomes due on day
                        // 31. "Due Bills" also gets the unpaid condition at 314.
                        strSql = strSql + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy-MM-dd") + "' " + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                    {
                        strSql = strSql + " and M.IM_RMClear = 'T' " + Environment.NewLine;
                    }
                }
                if (ObjInvoiceFilter.strDiscounted != null && ObjInvoiceFilter.strDiscounted != "")
                {
                    if (ObjInvoiceFilter.strDiscounted == "T")
                    {
                        strSql = strSql + " and M.IM_GDiscAmt > 0 " + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.strDiscounted == "F")
                    {
                        strSql = strSql + " and M.IM_GDiscAmt = 0 " + Environment.NewLine;
                    }
                }
                // "T" keeps invoices that have a commission id and "F" keeps those without one.
                // Any other value adds nothing.
                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "T")
                {
                    strSql = strSql + " and M.IM_CommId > 0 " + Environment.NewLine;

                }
                else if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter .CommFlag == "F")
                {
                    strSql = strSql + " and M.IM_CommId = 0 " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType == "Paid Bills")
                {
                    // A bill counts as paid when received plus GR covers the bill amount, when it
                    // is a cash bill, or when IM_RClear is 'T'. Example: bill 1000 with NetAmt 700
                    // and GrAmt 300 is paid. These sums have no IFNULL, so a null in either column
                    // leaves only the cash and clear tests able to match here.
                    strSql = strSql + "  and   ((M.IM_NetAmt + M.IM_GrAmt) >= IM_BillAmt or M.IM_CashCredit = 'Cash' or IM_RClear = 'T') " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.BillType != null && (ObjInvoiceFilter .BillType == "UnPaid Bills" || ObjInvoiceFilter.BillType == "Due Bills" ||ObjInvoiceFilter.BillType == "Till Due"))
                {
                    // This is the opposite of the paid test. A null in IM_NetAmt or IM_GrAmt makes
                    // the whole AND not true, so such invoices are excluded from the unpaid lists.
                    strSql = strSql + "  and  ((M.IM_NetAmt + M.IM_GrAmt) < IM_BillAmt and M.IM_CashCredit <> 'Cash' and IM_RClear <> 'T') " + Environment.NewLine;
                }


                if (ObjInvoiceFilter.ItemId > 0)
                {
                    strSql = strSql + " and IT.IT_ItemId  = " + ObjInvoiceFilter.ItemId + Environment.NewLine;
                    // GROUP BY must come after every WHERE condition and before ORDER BY, which is
                    // why it is added here after all the filters.
                    strSql = strSql + " group by IT.IT_Id " + Environment.NewLine;

                }
                // "N" sorts by invoice number first. Any other value, including null, sorts by
                // date first.
                if (ObjInvoiceFilter.OrderByFlag != null && ObjInvoiceFilter.OrderByFlag == "N")
                {
                    strSql = strSql + " Order by M.IM_InvNo,date(M.IM_date)  " + Environment.NewLine;
                }
                else
                {
                    strSql = strSql + " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;
                }

                strSql = strSql + "  )  A " + Environment.NewLine;
                // This inner join keeps only invoices that have at least one 'RCPT' reference
                // dated inside the receipt range. It adds their summed amount as Rcvd.
                if (ObjInvoiceFilter.LastYearFlagRcvdDate != null && ObjInvoiceFilter.LastYearFlagRcvdDate == "T")
                {

                    strSql = strSql + "     join " + Environment.NewLine;

                    strSql = strSql + "   (select sum(R_Amt) Rcvd,R_REfId from reference where R_RefType = 'I' and R_Type = 'RCPT' " + Environment.NewLine;
                    strSql = strSql + "  AND  date(R_Date) BETWEEN  ('" + dtpRFromDate + "') and ('" + dtpRToDate + "') " + Environment.NewLine;
                    strSql = strSql + "  group by R_RefId) B  " + Environment.NewLine;
                    strSql = strSql + "   on A.IM_Id = B.R_RefId " + Environment.NewLine;
                }

                // The parameters added while building the text stay on the command, so the text
                // and the connection are attached to this same instance.
                cmd.Connection = cn;
                cmd.CommandText = strSql;
                MySqlDataAdapter dscmd = new MySqlDataAdapter(cmd);
                dscmd.Fill(dt);
            }
            catch (Exception Ex)
            {
                // The log text names the runtime class and this method, followed by the exception
                // message and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The message box blocks until it is dismissed, and only then is the exception
                // written to the log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
