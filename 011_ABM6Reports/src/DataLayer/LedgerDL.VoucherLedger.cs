/*
 * Reads voucher and opening-balance data from MySQL for ledger and trial-balance reports, as part
 * of the LedgerDL class. Each of the two ledger readers works in two passes. The first query loads
 * an account's non-receipt vouchers for the company's current year. Receipt references for the
 * account then drive a second query, whose receipt vouchers are appended, so the list is
 * date-ordered within each pass but not across them. Every method sets the shared cn field through
 * objCmp before its queries, and on an exception it shows and logs a message and returns null or
 * 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LorraTor;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Reference;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Voucher;

using MySql.Data.MySqlClient;
using System.Data.OleDb;
using Weldano;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        /// <summary>
        /// Returns vouchers posted to AccId. They are narrowed to counter-account AccId2 only when
        /// it is above zero, and to an inclusive date range only when both date strings are
        /// non-empty. Receipt vouchers found through the reference table are added after the main
        /// pass. The result is null if any step throws.
        /// </summary>
        public List<Voucher> ReadAllVoucherLdgrNewAgency(long AccId, long AccId2, string StrDate, string EndDate)
        {
            try
            {
                // The shared cn field is reset before each query in this method, so every command
                // runs on the connection most recently returned by ConnectForReader.
                cn = objCmp.ConnectForReader(0);

                List<Voucher> oVouchers = new List<Voucher>();
                string strSql = "";
                // AccId is concatenated as its digits. RCPT and RCPTD entries are kept out of this
                // pass because receipts are added from the reference table further down.
                strSql = "select * from vouchers where V_AccId=" + AccId + " and V_EntryType not in ('RCPT','RCPTD')";
                // Both bounds must be non-empty. If either is empty, the range condition is left
                // out and every date of the year is returned, even though the date parameters are
                // still added below.
                if (StrDate != "" && EndDate != "")
                {
                    // date() drops the time part, so a voucher timed late on the end date still
                    // falls inside the inclusive BETWEEN.
                    strSql = strSql + " and  date(V_Date) BETWEEN   (@StrDate) AND  (@EndDate) ";
                }

                // Zero or a negative value means no counter-account filter.
                if (AccId2 > 0)
                {
                    strSql = strSql + " and V_Acc2Id=" + AccId2 + "  ";
                }

                // Only this first query carries the year condition, bound to objCmp.CurrentYear
                // below. The reference and receipt queries later are bounded only by the optional
                // date range.
                strSql = strSql + " and V_Year = @Year";

                strSql = strSql + " order by V_Date ";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@StrDate", StrDate);
                cmd.Parameters.AddWithValue("@EndDate", EndDate);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dt = cmd.ExecuteReader();
                // Shared by both loops and reassigned for every voucher before use.
                string InvFrom = "";

                while (dt.Read())
                {

                    Voucher oVoucher = new Voucher();

                    // Each numeric column goes through ToString and then Convert. A NULL there
                    // becomes an empty string, Convert throws FormatException, and the whole read
                    // ends in the catch with a null result.
                    oVoucher.ID__V_Id = Convert.ToInt64(dt["V_Id"].ToString());
                    oVoucher.EntryType__V_EntryType = dt["V_EntryType"].ToString();
                    oVoucher.SerialNumber__V_SrNo = Convert.ToInt32(dt["V_SrNo"].ToString());
                    oVoucher.MacId__V_MacId = Convert.ToInt32(dt["V_MacId"].ToString());
                    oVoucher.RecordId__V_RecId = Convert.ToInt32(dt["V_RecId"].ToString());
                    oVoucher.UserId__V_UserId = Convert.ToInt32(dt["V_UserId"].ToString());

                    // A database NULL reads back as DBNull, whose ToString is empty. The
                    // empty-string test therefore skips it, and the property keeps its default.
                    if (dt["V_Date"] != null && dt["V_Date"].ToString() != "")
                    {
                        oVoucher.VoucherDate__V_Date = Convert.ToDateTime(dt["V_Date"].ToString());
                    }

                    if (dt["V_EntryDate"] != null && dt["V_EntryDate"].ToString() != "")
                    {
                        oVoucher.EntryDate__V_EntryDate = Convert.ToDateTime(dt["V_EntryDate"].ToString());
                    }
                    oVoucher.VoucherType__V_Type = dt["V_Type"].ToString();
                    oVoucher.Amount__V_Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    oVoucher.AmountSign__V_Sign = dt["V_Sign"].ToString();
                    oVoucher.RefNo__V_RefNo = dt["V_RefNo"].ToString();
                    oVoucher.VoucherNo__V_VoucherNo = dt["V_VoucherNo"].ToString();
                    oVoucher.RefType__V_RefType = dt["V_RefType"].ToString();
                    oVoucher.BankName__V_BankName = dt["V_BankName"].ToString();
                    oVoucher.Remarks__V_Remarks = dt["V_Remarks"].ToString();

                    // The cheque fields are only set when the column holds text. Otherwise they
                    // keep whatever default the Voucher class gives them.
                    if (dt["V_ChqNo"] != null && dt["V_ChqNo"].ToString() != "")
                    {
                        oVoucher.ChqNo__V_ChqNo = dt["V_ChqNo"].ToString();
                    }

                    if (dt["V_DrawnOn"] != null && dt["V_DrawnOn"].ToString() != "")
                    {
                        oVoucher.DrawnOn__V_DrawnOn = dt["V_DrawnOn"].ToString();
                    }

                    if (dt["V_Branch"] != null && dt["V_Branch"].ToString() != "")
                    {
                        oVoucher.Branch__V_Branch = dt["V_Branch"].ToString();
                    }

                    if (dt["V_ChqDate"] != null && dt["V_ChqDate"].ToString() != "")
                    {
                        oVoucher.ChqDate__V_ChqDate = Convert.ToDateTime(dt["V_ChqDate"].ToString());
                    }

                    // The query above excludes RCPT, so in this loop the else branch is the one
                    // taken and InvFrom becomes "IS". The "IC" path applies in the receipt loop
                    // below.
                    if (oVoucher.EntryType__V_EntryType == "RCPT")
                    {
                        InvFrom = "IC";
                    }
                    else
                    {
                        InvFrom = "IS";
                    }

                    // Passes the voucher id, voucher number, entry type, the source code chosen
                    // above and an empty string, and stores whatever text GetAgainstInv returns.
                    oVoucher.AgainestInvoiceNO = GetAgainstInv(oVoucher.ID__V_Id, oVoucher.VoucherNo__V_VoucherNo, oVoucher.EntryType__V_EntryType, InvFrom, "");


                    oVouchers.Add(oVoucher);
                }
                // The reader is closed before the next command is built, since the next query
                // needs a reader of its own.
                dt.Close();

                //// Start of Receipt Bills

                cn = objCmp.ConnectForReader(0);

                // Reference rows of type RCPT for this account supply R_Acc2Id and R_Id values.
                // Further down these are matched against V_AccId and V_Id of the vouchers table.
                strSql = "select * from reference where R_AccId=" + AccId + " and R_Type = 'RCPT' ";
                if (AccId2 > 0)
                {
                    strSql = strSql + "  and R_Acc2Id=" + AccId2 + "  ";
                }
                if (StrDate != "" && EndDate != "")
                {
                    strSql = strSql + " and date(R_Date) BETWEEN   (@StrDate) AND  (@EndDate) ";
                }
                strSql = strSql + " order by R_Date ";
                cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@StrDate", StrDate);
                cmd.Parameters.AddWithValue("@EndDate", EndDate);
                dt = cmd.ExecuteReader();
                string AccIds = "";
                string RefIds = "";

                // Builds two comma lists in step. For example, rows (R_Acc2Id 5, R_Id 10) and (7,
                // 12) give "5,7," and "10,12," before trimming.
                while (dt.Read())
                {
                    AccIds = AccIds + dt["R_Acc2Id"].ToString() + ",";
                    RefIds = RefIds + dt["R_Id"].ToString() + ",";
                }
                dt.Close();


                // With no reference rows the second query is skipped entirely, which also avoids
                // sending an empty IN list.
                if (AccIds.Length > 0)
                {
                    // Removes the trailing comma, turning "5,7," into "5,7" and "10,12," into
                    // "10,12".
                    AccIds = AccIds.Substring(0, AccIds.Length - 1);
                    RefIds = RefIds.Substring(0, RefIds.Length - 1);
                    cn = objCmp.ConnectForReader(0);


                    // The two IN lists are tested independently. A voucher matches when its
                    // account is any listed account and its id is any listed id, not necessarily
                    // from the same reference row. With the example lists, a voucher with V_AccId
                    // 7 and V_Id 10 would also match.
                    strSql = "select * from vouchers where V_AccId in (" + AccIds + ") and V_Id in (" + RefIds + ") and V_EntryType = 'RCPT'";
                    if (StrDate != "" && EndDate != "")
                    {
                        strSql = strSql + " and  date(V_Date) BETWEEN   (@StrDate) AND  (@EndDate) ";
                    }

                    strSql = strSql + " order by V_Date ";
                    cmd = new MySqlCommand(strSql, cn);
                    cmd.Parameters.AddWithValue("@StrDate", StrDate);
                    cmd.Parameters.AddWithValue("@EndDate", EndDate);

                    dt = cmd.ExecuteReader();

                    while (dt.Read())
                    {

                        // Unlike the first loop, this loop does not read the cheque, drawn-on,
                        // branch and cheque-date columns, so those properties keep their defaults
                        // on receipt vouchers.
                        Voucher oVoucher = new Voucher();

                        oVoucher.ID__V_Id = Convert.ToInt64(dt["V_Id"].ToString());
                        oVoucher.EntryType__V_EntryType = dt["V_EntryType"].ToString();
                        oVoucher.SerialNumber__V_SrNo = Convert.ToInt32(dt["V_SrNo"].ToString());
                        oVoucher.MacId__V_MacId = Convert.ToInt32(dt["V_MacId"].ToString());
                        oVoucher.RecordId__V_RecId = Convert.ToInt32(dt["V_RecId"].ToString());
                        oVoucher.UserId__V_UserId = Convert.ToInt32(dt["V_UserId"].ToString());

                        if (dt["V_Date"] != null && dt["V_Date"].ToString() != "")
                        {
                            oVoucher.VoucherDate__V_Date = Convert.ToDateTime(dt["V_Date"].ToString());
                        }

                        if (dt["V_EntryDate"] != null && dt["V_EntryDate"].ToString() != "")
                        {
                            oVoucher.EntryDate__V_EntryDate = Convert.ToDateTime(dt["V_EntryDate"].ToString());
                        }
                        oVoucher.VoucherType__V_Type = dt["V_Type"].ToString();
                        oVoucher.Amount__V_Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                        oVoucher.AmountSign__V_Sign = dt["V_Sign"].ToString();
                        oVoucher.RefNo__V_RefNo = dt["V_RefNo"].ToString();
                        oVoucher.VoucherNo__V_VoucherNo = dt["V_VoucherNo"].ToString();
                        oVoucher.RefType__V_RefType = dt["V_RefType"].ToString();
                        oVoucher.BankName__V_BankName = dt["V_BankName"].ToString();
                        oVoucher.Remarks__V_Remarks = dt["V_Remarks"].ToString();

                        // The query restricts this loop to RCPT entries, so InvFrom becomes "IC"
                        // here.
                        if (oVoucher.EntryType__V_EntryType == "RCPT")
                        {
                            InvFrom = "IC";
                        }
                        else
                        {
                            InvFrom = "IS";
                        }

                        oVoucher.AgainestInvoiceNO = GetAgainstInv(oVoucher.ID__V_Id, oVoucher.VoucherNo__V_VoucherNo, oVoucher.EntryType__V_EntryType, InvFrom, "");

                        // Receipt vouchers are appended after all first-pass vouchers, so the
                        // combined list is not in one overall date order.
                        oVouchers.Add(oVoucher);
                    }
                    dt.Close();
                }
                //// End of Receipt Bills



                return oVouchers;
            }
            catch (Exception ex)
            {
                // Composes one message from the class name, method name, exception text and
                // source. It shows the message in a modal message box, which blocks until
                // dismissed, then writes it to the exception log. Callers receive null and must
                // check for it before using the list.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #region --------------- Ledger New for NewAgency ----------------

        /// <summary>
        /// Follows the same two-pass flow as ReadAllVoucherLdgrNewAgency. The difference is that
        /// the entry types left out of the first pass depend on StrType.
        /// </summary>
        public List<Voucher> ReadAllVoucherLdgrNewAgency_New(long AccId, long AccId2, string StrDate, string EndDate, string StrType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Voucher> oVouchers = new List<Voucher>();
                string strSql = "";
                // Unlike the method above, no entry-type condition is added here. It is appended
                // after the year condition, once StrType has been checked.
                strSql = "select * from vouchers where V_AccId=" + AccId + " ";
                if (StrDate != "" && EndDate != "")
                {
                    strSql = strSql + " and  date(V_Date) BETWEEN   (@StrDate) AND  (@EndDate) ";
                }

                if (AccId2 > 0)
                {
                    strSql = strSql + " and V_Acc2Id=" + AccId2 + "  ";
                }

                strSql = strSql + " and V_Year = @Year";

                // Only the exact, case-sensitive value "Customer" excludes PR. Any other value,
                // including an empty string, excludes SR instead. Both branches still exclude RCPT
                // and RCPTD.
                if (StrType == "Customer")
                {
                    strSql = strSql + " and V_EntryType not in ('RCPT','RCPTD','PR') ";
                }
                else 
                {
                    strSql = strSql + " and V_EntryType not in ('RCPT','RCPTD','SR') ";
                }

                strSql = strSql + " order by V_Date ";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@StrDate", StrDate);
                cmd.Parameters.AddWithValue("@EndDate", EndDate);
                // The year parameter applies only to this first query. The reference and receipt
                // queries below have no year condition.
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dt = cmd.ExecuteReader();
                string InvFrom = "";

                while (dt.Read())
                {

                    Voucher oVoucher = new Voucher();

                    oVoucher.ID__V_Id = Convert.ToInt64(dt["V_Id"].ToString());
                    oVoucher.EntryType__V_EntryType = dt["V_EntryType"].ToString();
                    oVoucher.SerialNumber__V_SrNo = Convert.ToInt32(dt["V_SrNo"].ToString());
                    oVoucher.MacId__V_MacId = Convert.ToInt32(dt["V_MacId"].ToString());
                    oVoucher.RecordId__V_RecId = Convert.ToInt32(dt["V_RecId"].ToString());
                    oVoucher.UserId__V_UserId = Convert.ToInt32(dt["V_UserId"].ToString());

                    if (dt["V_Date"] != null && dt["V_Date"].ToString() != "")
                    {
                        oVoucher.VoucherDate__V_Date = Convert.ToDateTime(dt["V_Date"].ToString());
                    }

                    if (dt["V_EntryDate"] != null && dt["V_EntryDate"].ToString() != "")
                    {
                        oVoucher.EntryDate__V_EntryDate = Convert.ToDateTime(dt["V_EntryDate"].ToString());
                    }
                    oVoucher.VoucherType__V_Type = dt["V_Type"].ToString();
                    oVoucher.Amount__V_Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                    oVoucher.AmountSign__V_Sign = dt["V_Sign"].ToString();
                    oVoucher.RefNo__V_RefNo = dt["V_RefNo"].ToString();
                    oVoucher.VoucherNo__V_VoucherNo = dt["V_VoucherNo"].ToString();
                    oVoucher.RefType__V_RefType = dt["V_RefType"].ToString();
                    oVoucher.BankName__V_BankName = dt["V_BankName"].ToString();
                    oVoucher.Remarks__V_Remarks = dt["V_Remarks"].ToString();

                    if (dt["V_ChqNo"] != null && dt["V_ChqNo"].ToString() != "")
                    {
                        oVoucher.ChqNo__V_ChqNo = dt["V_ChqNo"].ToString();
                    }

                    if (dt["V_DrawnOn"] != null && dt["V_DrawnOn"].ToString() != "")
                    {
                        oVoucher.DrawnOn__V_DrawnOn = dt["V_DrawnOn"].ToString();
                    }

                    if (dt["V_Branch"] != null && dt["V_Branch"].ToString() != "")
                    {
                        oVoucher.Branch__V_Branch = dt["V_Branch"].ToString();
                    }

                    if (dt["V_ChqDate"] != null && dt["V_ChqDate"].ToString() != "")
                    {
                        oVoucher.ChqDate__V_ChqDate = Convert.ToDateTime(dt["V_ChqDate"].ToString());
                    }

                    // RCPT rows were excluded by the first query, so this branch yields "IS" in
                    // this loop.
                    if (oVoucher.EntryType__V_EntryType == "RCPT")
                    {
                        InvFrom = "IC";
                    }
                    else
                    {
                        InvFrom = "IS";
                    }

                    oVoucher.AgainestInvoiceNO = GetAgainstInv(oVoucher.ID__V_Id, oVoucher.VoucherNo__V_VoucherNo, oVoucher.EntryType__V_EntryType, InvFrom, "");


                    oVouchers.Add(oVoucher);
                }
                dt.Close();

                //// Start of Receipt Bills

                cn = objCmp.ConnectForReader(0);

                // Receipt references are gathered the same way as in ReadAllVoucherLdgrNewAgency.
                // StrType plays no part in this pass.
                strSql = "select * from reference where R_AccId=" + AccId + " and R_Type = 'RCPT' ";
                if (AccId2 > 0)
                {
                    strSql = strSql + "  and R_Acc2Id=" + AccId2 + "  ";
                }
                if (StrDate != "" && EndDate != "")
                {
                    strSql = strSql + " and date(R_Date) BETWEEN   (@StrDate) AND  (@EndDate) ";
                }
                strSql = strSql + " order by R_Date ";
                cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@StrDate", StrDate);
                cmd.Parameters.AddWithValue("@EndDate", EndDate);
                dt = cmd.ExecuteReader();
                string AccIds = "";
                string RefIds = "";

                while (dt.Read())
                {
                    AccIds = AccIds + dt["R_Acc2Id"].ToString() + ",";
                    RefIds = RefIds + dt["R_Id"].ToString() + ",";
                }
                dt.Close();


                // Skipping on an empty list means receipts are only added when at least one
                // reference row matched.
                if (AccIds.Length > 0)
                {
                    AccIds = AccIds.Substring(0, AccIds.Length - 1);
                    RefIds = RefIds.Substring(0, RefIds.Length - 1);
                    cn = objCmp.ConnectForReader(0);


                    // As in the method above, the account list and id list are matched
                    // independently of each other.
                    strSql = "select * from vouchers where V_AccId in (" + AccIds + ") and V_Id in (" + RefIds + ") and V_EntryType = 'RCPT'";
                    if (StrDate != "" && EndDate != "")
                    {
                        strSql = strSql + " and  date(V_Date) BETWEEN   (@StrDate) AND  (@EndDate) ";
                    }

                    strSql = strSql + " order by V_Date ";
                    cmd = new MySqlCommand(strSql, cn);
                    cmd.Parameters.AddWithValue("@StrDate", StrDate);
                    cmd.Parameters.AddWithValue("@EndDate", EndDate);

                    dt = cmd.ExecuteReader();

                    while (dt.Read())
                    {

                        // Cheque-related columns are not read for these receipt vouchers.
                        Voucher oVoucher = new Voucher();

                        oVoucher.ID__V_Id = Convert.ToInt64(dt["V_Id"].ToString());
                        oVoucher.EntryType__V_EntryType = dt["V_EntryType"].ToString();
                        oVoucher.SerialNumber__V_SrNo = Convert.ToInt32(dt["V_SrNo"].ToString());
                        oVoucher.MacId__V_MacId = Convert.ToInt32(dt["V_MacId"].ToString());
                        oVoucher.RecordId__V_RecId = Convert.ToInt32(dt["V_RecId"].ToString());
                        oVoucher.UserId__V_UserId = Convert.ToInt32(dt["V_UserId"].ToString());

                        if (dt["V_Date"] != null && dt["V_Date"].ToString() != "")
                        {
                            oVoucher.VoucherDate__V_Date = Convert.ToDateTime(dt["V_Date"].ToString());
                        }

                        if (dt["V_EntryDate"] != null && dt["V_EntryDate"].ToString() != "")
                        {
                            oVoucher.EntryDate__V_EntryDate = Convert.ToDateTime(dt["V_EntryDate"].ToString());
                        }
                        oVoucher.VoucherType__V_Type = dt["V_Type"].ToString();
                        oVoucher.Amount__V_Amt = Convert.ToDouble(dt["V_Amt"].ToString());
                        oVoucher.AmountSign__V_Sign = dt["V_Sign"].ToString();
                        oVoucher.RefNo__V_RefNo = dt["V_RefNo"].ToString();
                        oVoucher.VoucherNo__V_VoucherNo = dt["V_VoucherNo"].ToString();
                        oVoucher.RefType__V_RefType = dt["V_RefType"].ToString();
                        oVoucher.BankName__V_BankName = dt["V_BankName"].ToString();
                        oVoucher.Remarks__V_Remarks = dt["V_Remarks"].ToString();

                        // Always "IC" here, because the query restricts entry type to RCPT.
                        if (oVoucher.EntryType__V_EntryType == "RCPT")
                        {
                            InvFrom = "IC";
                        }
                        else
                        {
                            InvFrom = "IS";
                        }

                        oVoucher.AgainestInvoiceNO = GetAgainstInv(oVoucher.ID__V_Id, oVoucher.VoucherNo__V_VoucherNo, oVoucher.EntryType__V_EntryType, InvFrom, "");

                        oVouchers.Add(oVoucher);
                    }
                    dt.Close();
                }
                //// End of Receipt Bills



                return oVouchers;
            }
            catch (Exception ex)
            {
                // On failure the message is shown and logged and null is returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Sums this account's voucher amounts per V_Sign over the optional inclusive date range,
        /// across all years in the table, and writes the sums into the Credit and Debit references.
        /// Returns 0 when an exception is caught.
        /// </summary>
        public double ReadAllVoucherLdgrMounthly(long AccId, string StrDate, string EndDate, ref double Credit, ref double Debit)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                double ClBalance = 0;
                string strSql = "";
                // AccId is concatenated directly. No V_Year condition is added to this query.
                strSql = "select sum(V_Amt) V_Amt, V_Sign  from vouchers where V_AccId=" + AccId;
                if (StrDate != "" && EndDate != "")
                {
                    strSql = strSql + " and  date(V_Date) BETWEEN   (@StrDate) AND  (@EndDate) ";
                }
                // Grouping yields one row per distinct sign. For example, rows C 100, C 50 and D
                // 30 give C = 150 and D = 30.
                strSql = strSql + " group by V_Sign  ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@StrDate", StrDate);
                cmd.Parameters.AddWithValue("@EndDate", EndDate);
                MySqlDataReader dt = cmd.ExecuteReader();

                // Credit and Debit are assigned rather than added to. When no row exists for a
                // sign, the caller's value is left unchanged.
                while (dt.Read())
                {
                    string Sign = dt["V_Sign"].ToString();
                    // "C" goes to Credit, and any other sign value goes to Debit. If more than one
                    // non-C sign exists, Debit ends up holding the sum read last.
                    if (Sign == "C")
                    {
                        Credit = Convert.ToDouble(dt["V_Amt"].ToString());

                    }
                    else
                    {
                        Debit = Convert.ToDouble(dt["V_Amt"].ToString());
                    }

                }
                dt.Close();

                return ClBalance;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Nets every account's opening balance for the current year into one amount and a sign of
        /// "D" or "C". When the two totals are equal it returns 0 and leaves sign as the caller
        /// passed it.
        /// </summary>
        public double GetOpeningBalanceforTrialBal(ref string sign)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                double OpeningBalance = 0;
                string strSql = "";

                // Groups the account_balance rows of the current year by opening sign, giving at
                // most one summed row per sign value.
                strSql = " select   AB_OpeningSign,sum(AB_Opening) Amount from account_balance where AB_Year = @Year  group by AB_OPeningSign";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);

                MySqlDataReader dt = cmd.ExecuteReader();

                double OPCR = 0; double OPDR = 0;
                // Only "C" and "D" rows are counted; any other sign value is ignored. The += still
                // works, even though grouping gives one row per sign.
                while (dt.Read())
                {
                    string OpSign = "";
                    OpSign = dt["AB_OpeningSign"].ToString();
                    if (OpSign == "C")
                    {
                        OPCR += Convert.ToDouble(dt["Amount"].ToString());
                    }
                    if (OpSign == "D")
                    {
                        OPDR += Convert.ToDouble(dt["Amount"].ToString());
                    }
                }
                dt.Close();

                // For example, OPDR 500 and OPCR 300 return 200 with sign "D". With OPDR and OPCR
                // both 400, neither branch runs.
                if (OPDR > OPCR)
                {
                    OpeningBalance = OPDR - OPCR;
                    sign = "D";
                }
                if (OPCR > OPDR)
                {
                    OpeningBalance = OPCR - OPDR;
                    sign = "C";
                }

                return OpeningBalance;
            }
            catch (Exception ex)
            {
                // A failure returns 0, the same value as a balanced opening, and sign keeps
                // whatever value it held.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }


}
