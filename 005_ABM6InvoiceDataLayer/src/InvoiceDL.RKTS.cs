/*
 * Builds one parameterized MySQL query listing sales invoices with customer and agent names,
 * receipt totals and an outstanding balance, and fills the caller's table with it. A non-zero
 * EditId selects a single invoice and ignores the filter. Otherwise the filter's date range, party
 * and invoice-number range narrow the list.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Fills dt with the sales invoice list of the CALRIVIO list screens: every invoice_master
        /// column with the customer and agent names, the receipts (RcvdAmt), the balance (Pending)
        /// and Flag "C" for a bill with nothing pending. A non-zero EditId narrows it to that
        /// invoice (used to refresh one row after an edit). Errors are shown and logged.
        /// </summary>
        public void ReadAll_InvoiceList_RKTS(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, long EditId)
        {
            try
            {
                // The caller gets this fresh table even when a later step throws, so on error it
                // sees an empty table rather than its old rows.
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();

                string sql = " select A.*, if(A.Pending <= 0, 'C', '') Flag from ( " + Environment.NewLine;
                sql += " select M.*, CU.AM_AccName CustName, AG.AM_AccName AgentName, " + Environment.NewLine;
                // Sales-return and receipt sums are subtracted from the bill, and IFNULL makes a
                // missing sum count as zero. For example, bill 1000, returns 100 and receipts 400
                // give Pending 500. An overpaid bill (Pending below zero) also gets Flag "C".
                sql += " IFNULL(R.Rcvd,0) RcvdAmt, (M.IM_BillAmt - (IFNULL(S.SRAmt,0) + IFNULL(R.Rcvd,0))) Pending " + Environment.NewLine;
                sql += " from invoice_master M " + Environment.NewLine;
                sql += " left join account_master CU on CU.AM_AccId = M.IM_CustId " + Environment.NewLine;
                sql += " left join account_master AG on AG.AM_AccId = M.IM_AgentId " + Environment.NewLine;
                // The "is null" branch is needed because NOT IN against a NULL flag is not true,
                // so unflagged receipts would otherwise drop out of the sum.
                sql += " left join (select sum(R_Amt) Rcvd, R_RefId from reference where R_RefType = 'I' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) R on M.IM_Id = R.R_RefId " + Environment.NewLine;
                sql += " left join (select sum(R_Amt) SRAmt, R_RefId from reference where R_RefType = 'I' and R_Flag = 'SR' group by R_RefId) S on M.IM_Id = S.R_RefId " + Environment.NewLine;
                // In this branch ObjInvoiceFilter is never read, so its contents do not matter.
                if (EditId != 0)
                {
                    sql += " where M.IM_Id = @EditId " + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@EditId", EditId);
                }
                else
                {
                    // date() drops the time of day, so invoices entered late on the end date still
                    // match.
                    sql += " where date(M.IM_Date) between @FromDate and @ToDate " + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@FromDate", ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd"));
                    cmd.Parameters.AddWithValue("@ToDate", ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd"));
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        // With "Agent" the CustId value is matched against the agent column. Any
                        // other FilterAccType matches the customer.
                        if (ObjInvoiceFilter.FilterAccType == "Agent")
                            sql += " and M.IM_AgentId = @CustId " + Environment.NewLine;
                        else
                            sql += " and M.IM_CustId = @CustId " + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@CustId", ObjInvoiceFilter.CustId);
                    }
                    // Only InvoiceNo decides whether the range applies. The bounds come from
                    // strStartNum and strEndNum, and a null bound is sent as empty text.
                    if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    {
                        sql += " and M.IM_InvoiceNo between @StartNum and @EndNum " + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                        cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                    }
                }
                sql += " ) A order by A.IM_Date, A.IM_InvoiceNo " + Environment.NewLine;

                cmd.CommandText = sql;
                cmd.Connection = cn;
                MySqlDataAdapter adapter = new MySqlDataAdapter(cmd);
                adapter.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
