/*
 * Builds MySQL queries that read invoice data into DataTables for a partial data-layer class. The
 * listing method starts from a joined select over invoice_master and the account tables and adds
 * one AND clause for each filter field that is set. It collects values for named parameters in a
 * list, wraps the query as a derived table, can join summed receipts, and then fills the caller's
 * table. A fixed list limits the one operator text taken from the filter. The second method
 * returns pending amounts per invoice line, grouped by a chosen column, and both methods store
 * their connection in the shared cn field.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data;
using LorraTor;
using System.Windows.Forms;



using System.Drawing;
using System.Drawing.Imaging;

using Weldano;

namespace ABM6_Invoice
{
namespace DataLayer
{
    public partial class InvoiceDL
    {

        /// <summary>
        /// Operators allowed in the discount clause. The filter's DiscSign is trimmed and must
        /// match one of these exactly before it is spliced into the SQL text.
        /// </summary>
        private static readonly string[] ComparisonSigns = { "=", ">", "<", ">=", "<=", "!=", "<>" };

        private static bool IsComparisonSign(string sign)
        {
            // Returns false for null instead of throwing. After trimming, " >= " matches, while
            // "=>" or "like" does not, so the discount clause is left out.
            return sign != null && Array.IndexOf(ComparisonSigns, sign.Trim()) >= 0;
        }

        /// <summary>
        /// Replaces dt with a new table, so any table passed in is discarded. A nonzero EditId
        /// limits the query to that one invoice id and skips the date range. Exceptions are not
        /// rethrown: the message is shown in a message box and logged, and dt keeps whatever rows,
        /// possibly none, were filled before the failure.
        /// </summary>
        public void ReadAll_InvoiceList_GST_Retail(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, long EditId)
        {
            String strSql;

            String strFromDate;
            String strToDate;
            String strRFromDate;
            String strRToDate;

            MySqlDataAdapter ad;
            List<MySqlParameter> parms = new List<MySqlParameter>();


            try
            {
                dt = new DataTable();
                // The reader connection is obtained before the SQL is built and kept in the shared
                // cn field, which the adapter below uses.
                cn = objCmp.ConnectForReader(0);

                strSql = System.Environment.NewLine;


                // The dates are formatted as yyyy-MM-dd text so they compare correctly with
                // date(M.IM_Date) in the BETWEEN clause. The R dates are used only by the optional
                // receipts join.
                strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strRFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                strRToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");


                // The outer select * from ( ... ) A wraps the filtered and ordered query, so that
                // the optional receipts join can follow the closing parenthesis.
                strSql = strSql + "  select * from ( " + System.Environment.NewLine;

                // For the derived columns, PendingAmt is BillAmt minus (GrAmt + NetAmt), with
                // nulls counted as 0, and FPending also subtracts IM_CommAMt. For example, BillAmt
                // 1000, GrAmt 100 and NetAmt 600 give PendingAmt 300, and a CommAmt of 20 gives
                // FPending 280.
                strSql = strSql + " select M.*,M.IM_RMClear R_ManualClear,M.IM_RClear R_Clear, M.IM_CommId AgentCommId,M.IM_Pcs Pcs,M.IM_Mtrs Mtrs,  " + System.Environment.NewLine;
                strSql = strSql + " IFNULL(M.IM_GrAmt,0) SRAmt,(IFNULL(M.IM_NetAMT,0) + (M.IM_Chrg11Amt) + (M.IM_Chrg12Amt)) RcvdAmount,M.IM_VchNo VchNo,M.IM_RcvdDate R_Date,  " + System.Environment.NewLine;
                strSql = strSql + " M.IM_BillAmt BillAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0)) - IM_CommAMt) FPending," + System.Environment.NewLine;
                strSql = strSql + " ifnull(M.IM_Chrg2Amt,0) GRAmt,ifnull(M.IM_Chrg2Amt,0) DiscAmt,ifnull(M.IM_Chrg3Amt,0) RDAmt,ifnull(M.IM_Chrg1Amt,0) BankCashAmt, " + System.Environment.NewLine;

                strSql = strSql + " A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,C.AD_CGSTNo CustGSTNo, " + System.Environment.NewLine;
                strSql = strSql + " D.AM_AccName SalesAcc ,E.AM_AccName HasteName " + System.Environment.NewLine;
                // Comma joins act as inner joins: A is the customer account, B the agent, C the
                // customer detail, D the sales account limited to AM_Type 'G', and E the haste
                // account. An invoice with no matching row in any one of these tables is left out.
                strSql = strSql + " from invoice_master M , account_master A, account_master B, " + System.Environment.NewLine;
                strSql = strSql + " account_detail C,account_master D,account_master E" + System.Environment.NewLine;
                strSql = strSql + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  " + System.Environment.NewLine;
                strSql = strSql + " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and M.IM_HasteId= E.Am_AccId   and D.AM_Type  = 'G' " + System.Environment.NewLine;

                if (EditId != 0)
                {
                    // The single-invoice path for editing. The other filters below still apply,
                    // including the fixed SR exclusion.
                    strSql = strSql + " and M.IM_Id = " + EditId + " " + System.Environment.NewLine;
                }
                else
                {
                    // The year condition is added only when the whole filter range lies inside
                    // Company.FromDate to Company.ToDate. A range that reaches outside it drops
                    // the year test and relies on the dates alone.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSql = strSql + " And M.IM_Year = @CurrentYear ";
                        parms.Add(new MySqlParameter("@CurrentYear", objCmp.CurrentYear));
                    }
                    // BETWEEN includes both ends. Because date() removes the time part, an invoice
                    // late in the day on ToDate still matches.
                    strSql = strSql
                          + " And  date(M.IM_Date) BETWEEN ('" + strFromDate
                          + "') and ('" + strToDate + "')" + System.Environment.NewLine;
                }

                // Zero means no customer filter. The same zero test applies to HasteId below,
                // while AgentId uses greater than zero, so a negative agent id also adds no
                // clause.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSql = strSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.HasteId != 0)
                {
                    strSql = strSql + " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + System.Environment.NewLine;
                }

                // Zero still filters, so the caller disables this clause with a negative Discper
                // or a sign that is not in the list. For example, DiscSign " > " and Discper 5 add
                // "C.AD_Discount > @Discper" with the value 5.
                if (ObjInvoiceFilter.Discper >= 0 && ObjInvoiceFilter.DiscSign != null && IsComparisonSign(ObjInvoiceFilter.DiscSign))
                {
                    strSql = strSql + " and C.AD_Discount  " + ObjInvoiceFilter.DiscSign.Trim() + " @Discper" + System.Environment.NewLine;
                    parms.Add(new MySqlParameter("@Discper", ObjInvoiceFilter.Discper));
                }

                if (ObjInvoiceFilter.AgentId > 0) 
                {
                    strSql = strSql + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + System.Environment.NewLine;
                }


                // A null or empty InvType means any prefix is accepted.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    strSql = strSql + " and M.IM_Prefix = @InvType" + System.Environment.NewLine;
                    parms.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }
                // Added on every path, including EditId: rows whose prefix or suffix is 'SR' are
                // always excluded.
                strSql = strSql + " and M.IM_Suffix != 'SR'  and M.IM_Prefix != 'SR'" + System.Environment.NewLine;
                // InvoiceNo only decides whether the range clause appears. The bounds come from
                // strStartNum and strEndNum.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql = strSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + System.Environment.NewLine;
                    parms.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    parms.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }

                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    // The literal text "null" selects rows whose column holds a single space.
                    // Transport, DeliveryAt, DeliveryBy, City, AccSubType and PaymentType follow
                    // the same rule.
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        strSql = strSql + " and M.IM_LRNo  = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        // This is a prefix match, so an LRNo of "12" matches "12", "123" and
                        // "12A".
                        strSql = strSql + " and M.IM_LRNo like CONCAT(@LRNo, '%')" + System.Environment.NewLine;
                        parms.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                    }
                }

                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        strSql = strSql + " and M.IM_Transport  = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and M.IM_Transport = @TransportName" + System.Environment.NewLine;
                        parms.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }

                if (ObjInvoiceFilter.BaleNo != null && ObjInvoiceFilter.BaleNo != "")
                {
                    // Unlike LRNo, the bale number matches anywhere in IM_BaleNo.
                    strSql = strSql + " and M.IM_BaleNo like CONCAT('%', @BaleNo, '%')" + System.Environment.NewLine;
                    parms.Add(new MySqlParameter("@BaleNo", ObjInvoiceFilter.BaleNo));
                }

                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    strSql = strSql + " and M.IM_Remarks3 = @GstInvoiceType" + System.Environment.NewLine;
                    parms.Add(new MySqlParameter("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType));
                }

                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    // "L" keeps rows with no IGST amount and "O" keeps rows with a positive one.
                    // Any other value adds no clause.
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strSql = strSql + " and M.IM_GIGST = 0" + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strSql = strSql + " and M.IM_GIGST > 0" + System.Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            strSql = strSql + " and M.IM_DeliveryAt  = ' ' " + System.Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + " and M.IM_DeliveryAt = @DeliveryAt" + System.Environment.NewLine;
                            parms.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                        }
                    }
                }

                if (ObjInvoiceFilter.DeliveryBy != null)
                {
                    if (ObjInvoiceFilter.DeliveryBy.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryBy == "null")
                        {
                            strSql = strSql + " and M.IM_DeliverdBy  = ' ' " + System.Environment.NewLine;
                        }
                        else
                        {
                            strSql = strSql + " and M.IM_DeliverdBy = @DeliveryBy" + System.Environment.NewLine;
                            parms.Add(new MySqlParameter("@DeliveryBy", ObjInvoiceFilter.DeliveryBy.ToString()));
                        }
                    }
                }

                // -1 means no bound. Any other value, 0 included, is added as number text, and
                // both bounds are inclusive.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strSql = strSql + " and M.IM_CashCredit = @CashCredit" + System.Environment.NewLine;
                    parms.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSql = strSql + " and C.AD_City  = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and C.AD_City = @City" + System.Environment.NewLine;
                        parms.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                if (ObjInvoiceFilter.AccSubType != null && ObjInvoiceFilter.AccSubType.ToString() != "")
                {
                    if (ObjInvoiceFilter.AccSubType == "null")
                    {
                        strSql = strSql + " and A.AM_SubType   = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and A.AM_SubType = @AccSubType" + System.Environment.NewLine;
                        parms.Add(new MySqlParameter("@AccSubType", ObjInvoiceFilter.AccSubType));
                    }
                }

                if (ObjInvoiceFilter.SalesId > 0)
                {
                    // The ids are quoted as strings, and MySQL converts them when comparing with
                    // the column.
                    strSql = strSql + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql = strSql + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                {
                    // Any non-empty value other than "Y" selects the rows that are not marked 'Y'.
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                    {
                        strSql = strSql + " and M.IM_RcvdChallan = 'Y'" + System.Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and M.IM_RcvdChallan != 'Y'" + System.Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.FormRcvd == null)
                {
                    // Sets the filter's FormRcvd to "" so the ToString comparisons below cannot
                    // throw on null. An empty value adds no clause.
                    ObjInvoiceFilter.FormRcvd = "";
                }

                if (ObjInvoiceFilter.FormRcvd.ToString() == "A")        // All
                {
                    strSql += " and C.AD_TaxForm != ''";
                }
                else if (ObjInvoiceFilter.FormRcvd.ToString() == "R")        // Received
                {
                    strSql += " and M.IM_RcvdForm = 'T' ";
                }
                else if (ObjInvoiceFilter.FormRcvd.ToString() == "P")        // Not Received
                {
                    strSql += " and M.IM_RcvdForm != 'T' ";
                }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // BillType is checked twice. Here it adds the due-date or manual-clear test,
                    // and below it adds the paid or unpaid test, so "Due Bills" receives both.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // The due date is the invoice date plus IM_PymtDays. An invoice dated ten
                        // days before DueDate with 10 payment days is included, but one with 11 is
                        // not.
                        strSql = strSql + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy-MM-dd")
                     + "' " + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                    {
                        strSql = strSql + " and M.IM_RMClear = 'T' " + System.Environment.NewLine;
                    }
                }

                // Compared directly, so a null strDiscounted simply adds nothing.
                if (ObjInvoiceFilter.strDiscounted == "T")
                {
                    strSql = strSql + " and M.IM_GDiscAmt > 0 " + System.Environment.NewLine;
                }

                // "T" keeps invoices that have a commission id, "F" keeps those with IM_CommId 0,
                // and any other value adds nothing.
                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "T")
                {
                    strSql = strSql + " and M.IM_CommId > 0 " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "F")
                {
                    strSql = strSql + " and M.IM_CommId = 0 " + System.Environment.NewLine;
                }


                if (ObjInvoiceFilter.PaymentType != null && ObjInvoiceFilter.PaymentType != "")
                {
                    if (ObjInvoiceFilter.PaymentType == "null")
                    {
                        strSql = strSql + " and IM_PaymentRemarks = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        strSql = strSql + " and IM_PaymentRemarks = @PaymentType" + System.Environment.NewLine;
                        parms.Add(new MySqlParameter("@PaymentType", ObjInvoiceFilter.PaymentType));
                    }
                }


                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType == "Paid Bills")
                {
                    // A bill counts as paid when net plus GR covers the bill amount, when it is a
                    // cash sale, or when it is marked cleared. The unpaid clause is the negation
                    // of this test.
                    strSql = strSql + "  and   ((M.IM_NetAmt + M.IM_GrAmt) >= IM_BillAmt or M.IM_CashCredit = 'Cash' or IM_RClear = 'T') " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.BillType != null && (ObjInvoiceFilter.BillType == "UnPaid Bills" || ObjInvoiceFilter.BillType == "Due Bills" || ObjInvoiceFilter.BillType == "Till Due"))
                {
                    // For example, BillAmt 1000, NetAmt 600 and GrAmt 100 on a credit bill that is
                    // not cleared give 700 < 1000, so the row is unpaid.
                    strSql = strSql + "  and  ((M.IM_NetAmt + M.IM_GrAmt) < IM_BillAmt and M.IM_CashCredit <> 'Cash' and IM_RClear <> 'T') " + System.Environment.NewLine;
                }

                // "N" sorts by invoice number and then by date. Any other value, null included,
                // sorts by date first.
                if (ObjInvoiceFilter.OrderByFlag != null && ObjInvoiceFilter.OrderByFlag == "N")
                {
                    strSql = strSql + " Order by M.IM_InvNo,date(M.IM_date)  " + System.Environment.NewLine;
                }
                else
                {
                    strSql = strSql + " Order by date(M.IM_date), M.IM_InvNo  " + System.Environment.NewLine;
                }

                strSql = strSql + "  )  A " + System.Environment.NewLine;


                // When the flag is "T", receipts are summed per invoice from reference rows of
                // type 'I'/'RCPT' dated within RFromDate to RToDate, and joined as the Rcvd
                // column. For example, receipts of 200 and 300 give Rcvd 500. Because this is an
                // inner join, invoices with no receipt in that window are dropped.
                if (ObjInvoiceFilter.LastYearFlagRcvdDate != null && ObjInvoiceFilter.LastYearFlagRcvdDate == "T")
                {
                    strSql = strSql + "     join " + System.Environment.NewLine;
                    strSql = strSql + "   (select sum(R_Amt) Rcvd,R_REfId from reference where R_RefType = 'I' and R_Type = 'RCPT' " + System.Environment.NewLine;
                    strSql = strSql + "  AND  date(R_Date) BETWEEN  ('" + strRFromDate
                          + "') and ('" + strRToDate + "') " + System.Environment.NewLine;
                    strSql = strSql + "  group by R_RefId) B  " + System.Environment.NewLine;
                    strSql = strSql + "   on A.IM_Id = B.R_RefId " + System.Environment.NewLine;
                }

                // Parameters are attached only after the full text is built. Each placeholder was
                // added to the text together with its value, so the list and the SQL always match.
                ad = new MySqlDataAdapter(strSql, cn);
                ad.SelectCommand.Parameters.AddRange(parms.ToArray());
                ad.Fill(dt);
            }

            catch (Exception ex)
            {
                // The message has the form "Err ~ <runtime type name> ~ <method name>()  :
                // <message> Source : <source>". The same text is shown to the user and written to
                // the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
             System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns one row per group of invoice lines with a positive pending amount. Unlike the
        /// listing method, it has no try/catch, so database errors reach the caller.
        /// </summary>
        public DataTable Read_Sales_ItemWise(long CustId, long ItemId, string GroupFlag)
        {
            DataTable SetData = new DataTable();
            string comSql = "";

            comSql = comSql + " select (IM_BillAmt - (IFNULL(IM_GrAmt,0)+IFNULL(IM_NetAMT,0))) PendingAmt ,IT.IT_ItemId,IT.IT_ColorIds,IT.IT_Size,IT.IT_Desc4 " + Environment.NewLine;
            // Transaction rows are tied to their invoice through IT_Id = IM_Id.
            comSql = comSql + " from invoice_master IM,invoice_transaction IT where IT.IT_Id = IM.IM_Id  " + Environment.NewLine;
            // The pending expression is repeated here because MySQL does not allow a select alias
            // in WHERE. Only invoices with something still owed are kept.
            comSql = comSql + " and  (IM_BillAmt - (IFNULL(IM_GrAmt,0)+IFNULL(IM_NetAMT,0)))  > 0 " + Environment.NewLine;
            MySqlDataAdapter MyCommand_TransAll_WhereCond;

            // Zero or a negative value means all customers, and the same applies to ItemId for all
            // items.
            if (CustId > 0)
            { comSql = comSql + " and IM.IM_CustId = " + CustId + " " + Environment.NewLine; }
            
            if (ItemId > 0)
            { comSql = comSql + " and IT.IT_ItemId = " + ItemId + " " + Environment.NewLine; }


            // "Color", "Size" and "Godown" group by colour ids, size and IT_Desc4. Any other
            // value, null included, groups by item id.
            if (GroupFlag == "Color")
            { comSql = comSql + " group by IT.IT_ColorIds " + Environment.NewLine; }
            else if (GroupFlag == "Size")
            { comSql = comSql + " group by IT.IT_Size " + Environment.NewLine; }
            else if (GroupFlag == "Godown")
            { comSql = comSql + " group by IT.IT_Desc4 " + Environment.NewLine; }
            else
            { comSql = comSql + " group by IT.IT_ItemId " + Environment.NewLine; }

            // The connection is obtained only after the text is built. Fill opens cn itself if it
            // is closed and returns it to its earlier state afterwards.
            cn = objCmp.ConnectForReader(0);
            MyCommand_TransAll_WhereCond = new MySqlDataAdapter(comSql, cn);
            MyCommand_TransAll_WhereCond.Fill(SetData);

            // The table is empty, not null, when no invoice has a pending amount.
            return SetData;
        }
    }

}
}
