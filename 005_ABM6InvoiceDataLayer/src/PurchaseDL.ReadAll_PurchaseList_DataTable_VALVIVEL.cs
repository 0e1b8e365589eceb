/*
 * Loads purchase invoices into a caller-supplied DataTable for a purchase list, with billed meters
 * and pieces, received meters, amounts paid, purchase-return amounts and the pending balance of
 * each invoice. The method builds one MySQL query as a string: an inner subquery "A" joins
 * purchase_master to account and transaction totals and takes every filter from InvoiceFilter.
 * Left joins then add stock, payment and return totals, and an optional cleared-status condition
 * applies to the joined result. Some filter values are bound as command parameters, and others,
 * mostly numbers and dates, are written into the SQL text.
 */
using System.Linq;
using System.Net.Security;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Data.Common;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data.SqlClient;
using LorraTor;
using ABM6_Account;
using ABM6_Item;
using Weldano;
using System.Data;
using System;
namespace ABM6_Invoice.DataLayer
{ 
public partial class PurchaseDL
{



  
 
    /// <summary>
    /// Fills dt through the shared connection cn, and errors are reported rather than thrown. Fill
    /// adds rows to the table the caller passes, so any rows it already holds stay there. On
    /// failure the caller gets dt as it stood when the exception was raised.
    /// </summary>
    public void ReadAll_PurchaseList_DataTable_VALVIVEL(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
    {
        try
        {
            cn = objCmp.ConnectForReader(0L);
            string sqry = "";
            sqry = Environment.NewLine;
            MySqlCommand cmd = new MySqlCommand();

            // Both bounds are formatted as plain dates because the default range filter compares
            // date(M.IM_Date), which drops any time part.
            string sFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
            string sToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

            // PendingAmt is the bill amount less total payments and total purchase returns, with a
            // missing join row counted as 0. For example, a bill of 1000 with 300 paid and no
            // return row gives PendingAmt 700 and PrAmt 0.
            sqry = " select A.*,B.*,IT.*,ifnull(J.TotalQty,0) RcvdMtrs,(A.IM_BillAmt - ifnull(B.RcvdAmount,0)- ifnull(PR.PrAmt,0))  PendingAmt, ifnull(PR.PrAmt,0) PrAmt,ifnull(PR.PrNo,'') PrNo,PR.PrDate  from " + Environment.NewLine;
            sqry += " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName PurchaseAcc " + Environment.NewLine;
            sqry += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D ," + Environment.NewLine;
            // Tb totals meters and pieces per invoice. Because the comma joins are inner joins, an
            // invoice with no purchase_transaction rows is left out. So is an invoice whose
            // customer, agent or sales account has no matching account row.
            sqry += " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) Pcs ,It_Id from purchase_transaction group by IT_Id ) Tb " + Environment.NewLine;

            sqry += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID  " + Environment.NewLine;
            // Return and other excluded types are filtered out by both suffix and prefix, so a row
            // is dropped if either one matches.
            sqry += " and M.IM_Suffix not in ('PR','JR')" + Environment.NewLine;
            sqry += " and M.IM_Prefix not  in ('PR','JR','JP','J','E')" + Environment.NewLine;



            // A non-zero EditId narrows the query to one invoice, and the other filters below
            // still apply on top of it.
            if (ObjInvoiceFilter.EditId != 0L)
            {
                sqry += " and M.IM_Id = " + ObjInvoiceFilter.EditId +" " + Environment.NewLine;
            }
            if (ObjInvoiceFilter.CustId > 0L)
            {
                sqry += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
            }
            if (ObjInvoiceFilter.AgentId > 0L)
            {
                sqry += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
            }
            // The invoice-number range is applied whenever InvoiceNo is non-empty. A null start or
            // end number is bound as an empty string.
            if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
            {
                sqry += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
            } if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
            {
                sqry += " and M.IM_CustRefNo like @LRNo" + Environment.NewLine;
                // The trailing % turns this into a prefix match on the customer reference number.
                cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
            }
            if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag.ToString() != "")
            {
                sqry += " and M.IM_CommFlag=@CommFlag" + Environment.NewLine;
                cmd.Parameters.AddWithValue("@CommFlag", ObjInvoiceFilter.CommFlag);
            }
            if (ObjInvoiceFilter.TaxTypeId > 0L)
            {
                sqry += " and M.IM_TaxTypeId ='" + ObjInvoiceFilter.TaxTypeId + "'" + Environment.NewLine;
            }
            if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
            {
                sqry += " and M.IM_Transport = @TransportName" + Environment.NewLine;
                cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
            }

            if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
            {
                sqry += " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
            }
            // Only "L" and "O" filter anything. "L" keeps invoices with no IGST and "O" keeps
            // those with IGST, while any other value adds no condition.
            if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
            {
                if (ObjInvoiceFilter.LocalOutStation == "L")
                {
                    sqry += " and M.IM_GIGST = 0" + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.LocalOutStation == "O")
                {
                    sqry += " and M.IM_GIGST > 0" + Environment.NewLine;
                }
            }

            if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
            {
                // The literal text "null" selects rows whose DeliveryAt holds a single space, not
                // a database NULL.
                if (ObjInvoiceFilter.DeliveryAt == "null")
                {
                    sqry += " and M.IM_DeliveryAt   = ' ' " + Environment.NewLine;
                }
                else
                {
                    sqry += " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                }
            }
            if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
            {
                sqry += " and M.IM_Prefix = @InvType" + Environment.NewLine;
                cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
            }
            // A value of -1 means no bound, so each end of the amount range can be left open on
            // its own.
            if (ObjInvoiceFilter.AmountFrom != -1)
            {
                sqry += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
            }
            if (ObjInvoiceFilter.AmountTo != -1)
            {
                sqry += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
            }

            if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
            {
                sqry += " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
            }

            if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
            {
                // As with DeliveryAt, the text "null" matches a city stored as a single space.
                if (ObjInvoiceFilter.City == "null")
                {
                    sqry += " and C.AD_City   = ' ' " + Environment.NewLine;
                }
                else
                {
                    sqry += " and C.AD_City = @City" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                }
            }

            if (ObjInvoiceFilter.UserId > 0L)
            {
                sqry += " and M.IM_UserId =" + ObjInvoiceFilter.UserId + Environment.NewLine;
            }

            if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
            {
                // The due date is the invoice date plus its payment days. An invoice with 30
                // payment days counts as due once that date is on or before DueDate. BillType
                // values other than these two add no condition.
                if (ObjInvoiceFilter.BillType == "Due Bills")
                {
                    sqry += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                {
                    sqry += " and M.IM_RMClear = 'T' " + Environment.NewLine;
                }
            }

            if (ObjInvoiceFilter.LastYearFlag != null)
            {
                if (ObjInvoiceFilter.LastYearFlag == "T")
                {
                    // When LastYearFlag is "T" there is no lower date bound. With AmiMonthId 0,
                    // every invoice up to ToDate is included. Otherwise the months are limited
                    // too: FromDate in month 4 and ToDate in month 6 keep months 4 through 6,
                    // still capped at ToDate.
                    if (ObjInvoiceFilter.AmiMonthId == 0L)
                    {
                        sqry += " And (M.IM_Date <= ('" + sToDate + "')) " + Environment.NewLine;
                    }
                    else
                    {
                        sqry += "  And ( month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_Date <= ('" + sToDate + "')  ) " + Environment.NewLine;
                    }
                }
                else
                {
                    // The year column is added only when the filter range lies wholly inside the
                    // company period. A range that crosses that period relies on the date bounds
                    // alone.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        sqry += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    sqry += "  and  date(M.IM_Date) BETWEEN  ('" + sFromDate + "') and ('" + sToDate + "')" + Environment.NewLine;
                }
            }
            else
            {

                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    sqry += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                sqry += "  and  date(M.IM_Date) BETWEEN  ('" + sFromDate + "') and ('" + sToDate + "')" + Environment.NewLine;
            }
            if (ObjInvoiceFilter.SalesId > 0L)
            {
                sqry += "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + " " + Environment.NewLine;
            }
            // This closes subquery A. Everything after it joins totals onto A and can no longer
            // see the inner aliases.
            sqry += " ) A  " + Environment.NewLine;

            // J sums 'JO' stock meters per invoice and supplies RcvdMtrs.
            sqry += " left join (select SR_RefId,sum(SR_Mtrs) TotalQty,SR_Year CYear from stock_reference where SR_Type = 'JO' group by SR_RefId )J on J.SR_REfId = A.IM_Id  ";
            // IT has one row per invoice that is referenced by 'SC' transaction lines, so its
            // column is non-null only for such invoices.
            sqry += " left join (select IT_RefId from purchase_transaction where IT_RefType = 'SC'  " + Environment.NewLine;
            sqry += " group by IT_RefId) IT on  A.IM_Id = IT.IT_RefId " + Environment.NewLine;

            // B totals 'PYMT' references per purchase and concatenates their numbers into VchNo.
            // PR does the same for 'PR' return references.
            sqry += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date RcvdDate,R_RefId,group_concat(R_No) VchNo from reference where  R_RefType = 'P' and R_Type = 'PYMT' group by R_RefId) B on A.IM_Id = B.R_REfId    " + Environment.NewLine;
            sqry += " left join (Select sum(R_Amt) PrAmt,group_concat(R_No) PrNo,R_RefId,R_Date PrDate from reference where  R_RefType = 'P' and R_Type = 'PR' group by R_RefId) PR on A.IM_Id =PR.R_REfId    " + Environment.NewLine;

            // With 'F', neither the clearing join nor a WHERE is added, so cleared and uncleared
            // bills are both returned. Any value other than 'F', 'T', 'P' or 'M' adds the join but
            // no condition.
            if (ObjInvoiceFilter.Cleared != 'F')
            {
                // The outer alias C names this reference subquery, which is separate from the
                // account_detail alias C inside A.
                sqry += " left join (Select R_Id RId,R_Clear RClear from reference where  R_Type = 'P' )  C on A.IM_Id = C.RId    " + Environment.NewLine;

                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    sqry += " where  C.RClear  = 'T' or IM_CashCredit = 'Cash'" + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.Cleared == 'P')
                {
                    sqry += " where C.RClear  != 'T'  and IM_CashCredit != 'Cash' " + Environment.NewLine;
                }
                if (ObjInvoiceFilter.Cleared == 'M')
                {
                    // 'M' is the 'P' condition limited further to bills that have received some
                    // payment.
                    sqry += " where C.RClear  != 'T'  and IM_CashCredit != 'Cash' and RcvdAmount > 0" + Environment.NewLine;
                }
            }
            sqry += " Order by A.IM_Date,A.IM_InvNo " + Environment.NewLine;

            cmd.CommandText = sqry;
            cmd.Connection = cn;
            MySqlDataAdapter da = new MySqlDataAdapter(cmd);
            da.Fill(dt);
            cn.Close();
        }
        catch (Exception Ex)
        {
            LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
            // The message is shown to the user and also written to the exception log.
            MessageBox.Show(LogMessage);
            oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
    }
   
    
}
}
