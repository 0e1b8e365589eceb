/*
 * Loads purchase records that match an InvoiceFilter into a caller-supplied DataTable. Each public
 * reader builds one MySQL statement in two layers. The inner select joins purchase_master to four
 * account_master aliases and to account_detail, and is narrowed by whichever filter fields are
 * set. The outer select left-joins per-record totals from reference and computes PendingAmt. Most
 * string filters are bound as command parameters, and AddInParameters turns a comma-separated id
 * list into one placeholder per item. Both readers open a connection through objCmp, fill dt and
 * close it on success. They report any exception by message box and log instead of rethrowing.
 */
using LorraTor;
using Weldano;
using System;
using MySql.Data.MySqlClient;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
   public partial class PurchaseDL
    {

        private static string AddInParameters(MySqlCommand cmd, string prefix, string csv)
        {
            // Split keeps empty pieces: "3,,4" gives three entries, and the middle one becomes an
            // empty-string parameter. An empty csv would still yield one entry.
            string[] parts = csv.Split(',');
            string[] names = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                names[i] = "@" + prefix + i;
                // Whitespace is trimmed before quotes so that quotes at the edges are exposed. "'
                // 7 '" first stays "' 7 '", then loses its quotes to become " 7 ", keeping the
                // inner spaces. Values are bound as strings.
                cmd.Parameters.AddWithValue(names[i], parts[i].Trim().Trim('\''));
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// GST reader. It differs from ReadAll_JobworkList_DataTable only in the AgentCommId
        /// column, the Remarks3-dependent PendingAmt and the CommFlag and MSME filters. Every other
        /// clause is the same and in the same order, so a change to one reader usually belongs in
        /// both. Fill adds rows to the table passed in, so a caller reusing dt should clear it
        /// first.
        /// </summary>
        public void ReadAll_JobworkList_DataTable_GST(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            MySqlCommand cmd;
            string sqlstring;
            try
            {
                // The connection is kept in the class field cn, and the Close below acts on
                // whatever this call assigned there.
                cn = objCmp.ConnectForReader(0);
                cmd = new MySqlCommand();
                cmd.Connection = cn;

                sqlstring = System.Environment.NewLine;
              
                // Only the date part is kept, formatted yyyy-MM-dd. These strings are pasted as
                // literals into the date comparisons near the end of the WHERE clause.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");


                // PendingAmt uses IM_RefAmt when IM_Remarks3 is 'UnRegistered' and IM_BillAmt
                // otherwise, minus the received total. ifnull turns a missing reference total into
                // 0. Example: bill 1000 with no references gives 1000. An 'UnRegistered' row with
                // ref amount 800 and 300 received gives 500.
                sqlstring = "select A.*,R.*,if(A.IM_Remarks3='UnRegistered',IM_RefAmt - ifnull(RcvdAmount,0), IM_BillAmt- ifnull(RcvdAmount,0)) PendingAmt  from  (" + System.Environment.NewLine;
                sqlstring = sqlstring + " select M.*,M.IM_CommId AgentCommId, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc ," + System.Environment.NewLine;
                // Drops the last four characters of IM_Charges05Perc, then keeps the text after
                // the last remaining comma, found by locating the first comma in the reversed
                // string. Example: "x,y,2.5abcd" is cut to "x,y,2.5", reversed to "5.2,y,x", comma
                // at 4, so the last 3 characters "2.5" are kept.
                sqlstring = sqlstring + " right (MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4), instr(REVERSE(MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4)),',') -1) TdsPer, " + System.Environment.NewLine;
                // Same extraction, applied to IM_Tax06Perc.
                sqlstring = sqlstring + " right (MID(M.IM_Tax06Perc, 1,Length (M.IM_Tax06Perc)-4), instr(REVERSE(MID(M.IM_Tax06Perc, 1,Length (M.IM_Tax06Perc)-4)),',') -1) TdsPer1 " + System.Environment.NewLine;
                // The comma-separated tables act as inner joins. A purchase row is dropped unless
                // customer, agent, customer detail, sales account and order id all find matching
                // rows. Several account_detail rows for one account would repeat the purchase.
                sqlstring = sqlstring + "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , account_master E " + System.Environment.NewLine;
                sqlstring = sqlstring + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId     and M.IM_SalesAccId = D.AM_AccID  and M.IM_OrderId = E.AM_AccID " + System.Environment.NewLine;

                // A zero id means no filter. Numeric ids are appended as text rather than bound.
                if (ObjInvoiceFilter.AgentId != 0)
                    sqlstring = sqlstring + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + System.Environment.NewLine;

                if (ObjInvoiceFilter.CustId != 0)
                    sqlstring = sqlstring + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + System.Environment.NewLine;

                // SuppId is compared with IM_CustId as well. If CustId and SuppId are both set to
                // different values, no row can match.
                if (ObjInvoiceFilter.SuppId != 0)
                    sqlstring = sqlstring + " and M.IM_CustId=" + ObjInvoiceFilter.SuppId + System.Environment.NewLine;

                // "T" keeps only rows with a positive commission id, and "F" keeps only rows where
                // it is zero. Null or any other value adds no condition.
                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "T")
                    sqlstring = sqlstring + " and M.IM_CommId > 0 " + System.Environment.NewLine;
                else if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "F")
                    sqlstring = sqlstring + " and M.IM_CommId = 0 " + System.Environment.NewLine;

                // Only positive ids filter. The id is compared, quoted, against IM_OrderId, the
                // same column the inner join maps to the TDSAcc name.
                if (ObjInvoiceFilter.TDSAccId > 0)
                    sqlstring = sqlstring + " and M.IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'" + System.Environment.NewLine;

                // The range bounds come from strStartNum and strEndNum, not from InvoiceNo itself.
                // A null bound is bound as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sqlstring = sqlstring + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }

                // Null, empty or the literal "MSME" skips this filter. "Yes" requires AD_IGSTNo =
                // 'Yes'. Any other value requires it to differ from 'Yes', and under SQL rules
                // that also drops rows where AD_IGSTNo is NULL.
                if (!string.IsNullOrEmpty(ObjInvoiceFilter.MSME) && ObjInvoiceFilter.MSME != "MSME" )
                {
                    if (ObjInvoiceFilter.MSME == "Yes")
                        sqlstring = sqlstring + " and C.AD_IGSTNo ='" + ObjInvoiceFilter.MSME + "'" + System.Environment.NewLine;
                    else
                        sqlstring = sqlstring + " and C.AD_IGSTNo !='Yes'" + System.Environment.NewLine;
                }



                // Prefix match on IM_CustRefNo. Any '%' or '_' inside the value also acts as a
                // LIKE wildcard.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    sqlstring = sqlstring + " and M.IM_CustRefNo like concat(@LRNo,'%')" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    sqlstring = sqlstring + " and M.IM_Transport = @Transport" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                }
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    sqlstring = sqlstring + " and M.IM_DeliveryAt = @DeliveryAt" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString());
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    sqlstring = sqlstring + " and M.IM_Prefix = @Prefix" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Prefix", ObjInvoiceFilter.InvType);
                }
                // A non-null Suffix, even an empty one, must match exactly. Only a null Suffix
                // applies the default exclusion of p1, p2, p3 and S.
                if (ObjInvoiceFilter.Suffix != null)
                {
                    sqlstring = sqlstring + " and M.IM_Suffix = @Suffix" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix);
                }
                else
                    sqlstring = sqlstring + " and M.IM_Suffix not in ('p1','p2','p3','S') " + System.Environment.NewLine;
                // -1 marks an open bound. Any other value, including 0, limits IM_BillAmt, and the
                // bounds can be set independently.
                if (ObjInvoiceFilter.AmountFrom != -1)
                    sqlstring = sqlstring + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + System.Environment.NewLine;
                if (ObjInvoiceFilter.AmountTo != -1)
                    sqlstring = sqlstring + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + System.Environment.NewLine;
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    sqlstring = sqlstring + " and M.IM_CashCredit = @CashCredit" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }
                // Each id in the list gets its own placeholder from AddInParameters. This list and
                // SalesId are ANDed when both are given.
                if (ObjInvoiceFilter.SalesAccIds != null && ObjInvoiceFilter.SalesAccIds != "")
                    sqlstring = sqlstring + " and M.IM_SalesAccId  in (" + AddInParameters(cmd, "SalesAccId", ObjInvoiceFilter.SalesAccIds) + ")" + System.Environment.NewLine;
                // Only positive user ids filter.
                if (ObjInvoiceFilter.UserId > 0)
                    sqlstring = sqlstring + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + System.Environment.NewLine;
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    sqlstring = sqlstring + " and M.IM_Remarks3 = @GstInvoiceType" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }
                // "L" keeps rows with no IGST amount and "O" keeps rows with a positive one. Any
                // other value adds nothing.
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                        sqlstring = sqlstring + " and M.IM_GIGST = 0" + System.Environment.NewLine;
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                        sqlstring = sqlstring + " and M.IM_GIGST > 0" + System.Environment.NewLine;
                }
                // The literal text "null" selects customers whose AD_City equals a single-space
                // string. Any other non-empty value is matched exactly through @City.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                        sqlstring = sqlstring + " and C.AD_City   = ' ' " + System.Environment.NewLine;
                    else
                    {
                        sqlstring = sqlstring + " and C.AD_City = @City" + System.Environment.NewLine;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // "Due Bills" keeps rows whose date plus IM_PymtDays days falls on or before
                    // DueDate, so a bill on day D with 30 payment days is due once DueDate is D+30
                    // or later. "ManualClear Bill" keeps rows flagged IM_RMClear 'T'. Other bill
                    // types add nothing.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                        sqlstring = sqlstring + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + System.Environment.NewLine;
                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                        sqlstring = sqlstring + " and M.IM_RMClear = 'T' " + System.Environment.NewLine;
                }

                // Single sales-account filter, used only for positive ids.
                if (ObjInvoiceFilter.SalesId > 0)
                    sqlstring = sqlstring + " and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + System.Environment.NewLine;

                // Date window. A null flag always limits rows to FromDate..ToDate. When that range
                // lies inside Company.FromDate..Company.ToDate, IM_Year must also equal
                // objCmp.CurrentYear. Non-null values other than "T" follow the same two cases.
                // Only "T" drops the lower date bound.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if(ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // With AmiMonthId 0, "T" takes every record up to ToDate. Otherwise it
                        // keeps months FromDate.Month through ToDate.Month, still up to ToDate.
                        // When the from-month is later than the to-month, the window wraps the
                        // year end: months 11 and 2 give month >= 11 or month <= 2.
                        if(ObjInvoiceFilter.AmiMonthId==0)
                            sqlstring = sqlstring + " And (M.IM_Date <= ('" + ToDate + "')) " + System.Environment.NewLine;
                        else
                            sqlstring = sqlstring + "  And ( " + (ObjInvoiceFilter.FromDate.Month <= ObjInvoiceFilter.ToDate.Month ? "month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')" : "(month(M.IM_Date) >= ('" + ObjInvoiceFilter.FromDate.Month + "') or month(M.IM_Date) <= ('" + ObjInvoiceFilter.ToDate.Month + "'))") + " and  M.IM_Date <= ('" + ToDate + "')  ) " + System.Environment.NewLine;
                    }
                    else if ((Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate) == true)
                    {
                        // No newline follows the year condition. The next fragment starts with
                        // spaces, which keeps the two conditions apart.
                        sqlstring = sqlstring + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        sqlstring = sqlstring + "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')" + System.Environment.NewLine;
                    }
                    else
                    sqlstring = sqlstring + "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')" + System.Environment.NewLine;
                }
                else
                {
                    // Both bounds must fall inside the company period for the IM_Year condition to
                    // be added. A range that crosses either company boundary is limited by dates
                    // alone.
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate) == true)
                    {
                        sqlstring = sqlstring + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    sqlstring = sqlstring + "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')" + System.Environment.NewLine;
                }

                // Closes inner select A and attaches reference rows of type 'P', grouped by
                // R_RefId. Their amounts are summed into RcvdAmount and their R_No values
                // concatenated into VchNo. The left join keeps purchases with no references, with
                // NULL totals that PendingAmt treats as 0.
                sqlstring = sqlstring + " )A left join (Select sum(R_Amt) RcvdAmount,R_Clear ,R_Date RcvdDate,R_REfId,group_concat(R_No) VchNo from reference where  R_RefType = 'P' group by R_RefId) R on A.IM_Id = R.R_RefId    " + System.Environment.NewLine;

                // 'F' adds neither this join nor a WHERE, so every row from A is returned. Any
                // value other than 'F', 'T' or 'P' adds the join but no condition. Alias C here is
                // the outer join's and is separate from the account_detail C inside A.
                if (ObjInvoiceFilter.Cleared != 'F')
                {
                    sqlstring = sqlstring + " left join (Select R_Id RId,R_Clear RClear from reference where  R_Type = 'P' )  C on A.IM_Id = C.RId    " + System.Environment.NewLine;

                    if (ObjInvoiceFilter.Cleared == 'T')
                    {
                        // 'T' keeps rows whose matching reference is cleared, plus every cash row.
                        sqlstring = sqlstring + " where  C.RClear  = 'T' or IM_CashCredit = 'Cash'" + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.Cleared == 'P')
                    {
                        // 'P' keeps non-cash rows whose reference is not cleared. A row with no
                        // matching reference has NULL RClear, fails != 'T', and is dropped.
                        sqlstring = sqlstring + " where C.RClear  != 'T'  and IM_CashCredit != 'Cash' " + System.Environment.NewLine;
                    }
                }

                // Sort keys come from A, so they apply whichever joins were added.
                sqlstring = sqlstring + "  Order By A.IM_Date,A.IM_CustRefNo ,A.IM_InvoiceNo " + System.Environment.NewLine;

                cmd.CommandText = sqlstring;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                // The adapter runs the command on its connection and adds one DataRow per result
                // row to dt.
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception Ex)
            {
                // The message joins the runtime type name, this method's name, the exception
                // message and its source. The exception is not rethrown, so the caller gets dt
                // with whatever rows were added before the failure.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Non-GST reader. Unlike the GST reader, it has no AgentCommId column, always computes
        /// PendingAmt from IM_BillAmt and has no CommFlag or MSME filter. All other filters, joins
        /// and ordering match the GST reader clause for clause.
        /// </summary>
        public void ReadAll_JobworkList_DataTable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            MySqlCommand cmd;
            string sqlstring;
            try
            {
                cn = objCmp.ConnectForReader(0);
                cmd = new MySqlCommand();
                cmd.Connection = cn;

                sqlstring = System.Environment.NewLine;

                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");



                // Pending amount is the bill amount minus the received total, with a missing total
                // counted as 0. Example: bill 1000 and 250 received gives 750, whatever
                // IM_Remarks3 holds.
                sqlstring = "select A.*,R.*,IM_BillAmt - ifnull(RcvdAmount,0) PendingAmt from  (" + System.Environment.NewLine;
                sqlstring = sqlstring + " select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc ," + System.Environment.NewLine;
                // Same tail-after-last-comma extraction as in the GST reader, giving TdsPer and
                // TdsPer1.
                sqlstring = sqlstring + " right (MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4), instr(REVERSE(MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4)),',') -1) TdsPer, " + System.Environment.NewLine;
                sqlstring = sqlstring + " right (MID(M.IM_Tax06Perc, 1,Length (M.IM_Tax06Perc)-4), instr(REVERSE(MID(M.IM_Tax06Perc, 1,Length (M.IM_Tax06Perc)-4)),',') -1) TdsPer1 " + System.Environment.NewLine;
                sqlstring = sqlstring + "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , account_master E " + System.Environment.NewLine;
                sqlstring = sqlstring + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId     and M.IM_SalesAccId = D.AM_AccID  and M.IM_OrderId = E.AM_AccID " + System.Environment.NewLine;

                if (ObjInvoiceFilter.AgentId != 0)
                    sqlstring = sqlstring + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + System.Environment.NewLine;

                if (ObjInvoiceFilter.CustId != 0)
                    sqlstring = sqlstring + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + System.Environment.NewLine;

                if (ObjInvoiceFilter.SuppId != 0)
                    sqlstring = sqlstring + " and M.IM_CustId=" + ObjInvoiceFilter.SuppId + System.Environment.NewLine;

                if (ObjInvoiceFilter.TDSAccId > 0)
                    sqlstring = sqlstring + " and M.IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'" + System.Environment.NewLine;

                // Bound range on IM_InvoiceNo. A null start or end becomes an empty-string
                // parameter.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sqlstring = sqlstring + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }



                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    sqlstring = sqlstring + " and M.IM_CustRefNo like concat(@LRNo,'%')" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    sqlstring = sqlstring + " and M.IM_Transport = @Transport" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                }
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    sqlstring = sqlstring + " and M.IM_DeliveryAt = @DeliveryAt" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString());
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    sqlstring = sqlstring + " and M.IM_Prefix = @Prefix" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Prefix", ObjInvoiceFilter.InvType);
                }
                // Null Suffix excludes p1, p2, p3 and S, while any non-null value, empty included,
                // must match exactly.
                if (ObjInvoiceFilter.Suffix != null)
                {
                    sqlstring = sqlstring + " and M.IM_Suffix = @Suffix" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix);
                }
                else
                    sqlstring = sqlstring + " and M.IM_Suffix not in ('p1','p2','p3','S') " + System.Environment.NewLine;
                if (ObjInvoiceFilter.AmountFrom != -1)
                    sqlstring = sqlstring + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + System.Environment.NewLine;
                if (ObjInvoiceFilter.AmountTo != -1)
                    sqlstring = sqlstring + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + System.Environment.NewLine;
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    sqlstring = sqlstring + " and M.IM_CashCredit = @CashCredit" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }
                // The list placeholders use the prefix SalesAccId. No other call in this method
                // uses that prefix, so names cannot clash.
                if (ObjInvoiceFilter.SalesAccIds != null && ObjInvoiceFilter.SalesAccIds != "")
                    sqlstring = sqlstring + " and M.IM_SalesAccId  in (" + AddInParameters(cmd, "SalesAccId", ObjInvoiceFilter.SalesAccIds) + ")" + System.Environment.NewLine;
                if (ObjInvoiceFilter.UserId > 0)
                    sqlstring = sqlstring + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + System.Environment.NewLine;
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    sqlstring = sqlstring + " and M.IM_Remarks3 = @GstInvoiceType" + System.Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                        sqlstring = sqlstring + " and M.IM_GIGST = 0" + System.Environment.NewLine;
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                        sqlstring = sqlstring + " and M.IM_GIGST > 0" + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                        sqlstring = sqlstring + " and C.AD_City   = ' ' " + System.Environment.NewLine;
                    else
                    {
                        sqlstring = sqlstring + " and C.AD_City = @City" + System.Environment.NewLine;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                        sqlstring = sqlstring + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + System.Environment.NewLine;
                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                        sqlstring = sqlstring + " and M.IM_RMClear = 'T' " + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.SalesId > 0)
                    sqlstring = sqlstring + " and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + System.Environment.NewLine;

                // Same three-way date window as in the GST reader: "T" drops the lower bound, and
                // other non-null or null flags bound both ends. The company-year condition is
                // added only when the range fits the company period.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                            sqlstring = sqlstring + " And (M.IM_Date <= ('" + ToDate + "')) " + System.Environment.NewLine;
                        else
                            sqlstring = sqlstring + "  And ( " + (ObjInvoiceFilter.FromDate.Month <= ObjInvoiceFilter.ToDate.Month ? "month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')" : "(month(M.IM_Date) >= ('" + ObjInvoiceFilter.FromDate.Month + "') or month(M.IM_Date) <= ('" + ObjInvoiceFilter.ToDate.Month + "'))") + " and  M.IM_Date <= ('" + ToDate + "')  ) " + System.Environment.NewLine;
                    }
                    else if ((Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate) == true)
                    {
                        sqlstring = sqlstring + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        sqlstring = sqlstring + "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')" + System.Environment.NewLine;
                    }
                    else
                        sqlstring = sqlstring + "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')" + System.Environment.NewLine;
                }
                else
                {
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate) == true)
                    {
                        sqlstring = sqlstring + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    sqlstring = sqlstring + "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')" + System.Environment.NewLine;
                }

                // Received totals per purchase come from type 'P' references. The left join keeps
                // purchases without any.
                sqlstring = sqlstring + " )A left join (Select sum(R_Amt) RcvdAmount,R_Clear ,R_Date RcvdDate,R_REfId,group_concat(R_No) VchNo from reference where  R_RefType = 'P' group by R_RefId) R on A.IM_Id = R.R_RefId    " + System.Environment.NewLine;

                // Cleared 'F' skips both this join and any condition. 'T' and 'P' pick the WHERE
                // below, and other values leave the joined rows unfiltered.
                if (ObjInvoiceFilter.Cleared != 'F')
                {
                    sqlstring = sqlstring + " left join (Select R_Id RId,R_Clear RClear from reference where  R_Type = 'P' )  C on A.IM_Id = C.RId    " + System.Environment.NewLine;

                    if (ObjInvoiceFilter.Cleared == 'T')
                    {
                        sqlstring = sqlstring + " where  C.RClear  = 'T' or IM_CashCredit = 'Cash'" + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.Cleared == 'P')
                    {
                        // Non-cash rows without a matching reference are dropped here, because a
                        // NULL RClear never satisfies != 'T'.
                        sqlstring = sqlstring + " where C.RClear  != 'T'  and IM_CashCredit != 'Cash' " + System.Environment.NewLine;
                    }
                }

                sqlstring = sqlstring + "  Order By A.IM_Date,A.IM_CustRefNo ,A.IM_InvoiceNo " + System.Environment.NewLine;

                cmd.CommandText = sqlstring;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
                cn.Close();

            }
            catch (Exception Ex)
            {
                // Exceptions are shown and logged in the same format as the GST reader, then
                // swallowed, leaving dt partly filled or unchanged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
