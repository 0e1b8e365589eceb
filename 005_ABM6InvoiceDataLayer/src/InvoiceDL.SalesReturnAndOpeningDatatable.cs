/*
 * Builds and runs two MySQL report queries for this data-layer class, each filling a
 * caller-supplied DataTable from the fields of an InvoiceFilter. The sales-return query first
 * builds an inner table of invoice_master rows joined to account names, city and per-invoice piece
 * and metre totals. It adds one WHERE condition for each filter field that is set, then left-joins
 * the amounts received through the reference table. The opening-bill query reads reference rows of
 * type 'IO' under invoice-style column names and left-joins the sums recorded against each bill.
 * Both open a reader connection through objCmp into the shared field cn, and on an exception they
 * show and log a message instead of rethrowing.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using Weldano;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /*For getting list of Sales return */
        public void ReadAll_SalesReturnList_Datatable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            string sqlString;
            string fDate, tDate;
            try
            {
                // The connection is kept in the shared field cn and closed only after Fill
                // succeeds.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                sqlString = Environment.NewLine;
                // Dates are formatted as yyyy-MM-dd to match the string MySQL compares with
                // date(M.IM_Date) in the plain date-range branches.
                fDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                tDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // OnAccAmt is the bill amount minus what has been received, with ifnull turning a
                // missing receipt into 0. For example, a bill of 1000 with 400 received gives 600,
                // and a bill with no reference rows gives 1000.
                sqlString = "select A.*,ifnull(R.RcvdAmt,0) RcvdAmt ,ifnull(R.InvNo,'') InvNo,(A.IM_BillAmt - ifnull(R.RcvdAmt,0)) OnAccAmt  from  " + Environment.NewLine;
                sqlString += " ( select M.*,CONCAT(M.IM_Prefix,' - ',M.IM_InvoiceNo) InvoiceNo,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName HasteName  " + Environment.NewLine;
                // PendingAmt is IM_BillAmt - IM_NetAmt - IM_GrAmt. For example, 1000 - 800 - 50
                // gives 150.
                sqlString += " ,(M.IM_BillAmt - M.IM_NetAmt - M.IM_GrAmt) PendingAmt from invoice_master M , account_master A, account_master B,account_detail C,account_master D,account_master E , " + Environment.NewLine;
                // Tb totals pieces and metres per invoice id. Because it is inner-joined on
                // Tb.IT_Id = M.IM_Id, an invoice with no transaction rows does not appear.
                sqlString += " (select sum(IT_Pcs) Pcs ,sum(IT_Mtrs) Mtrs,It_Id from invoice_transaction group by IT_Id ) Tb " + Environment.NewLine;
                // All joins are inner, so an invoice is listed only when its customer, agent,
                // customer detail, sales account and haste account rows all exist.
                sqlString += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_HasteId and Tb.IT_Id = M.IM_Id  " + Environment.NewLine;
                // A positive EditId selects one invoice and skips every date and year condition.
                // The filters after this block are still appended.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    sqlString += " and IM_Id = " + ObjInvoiceFilter.EditId;
                }
                else
                {

                    // When LastYearFlag is null, the result is the same as any value other than
                    // "T", because the null branch repeats the non-"T" branch exactly.
                    if (ObjInvoiceFilter.LastYearFlag != null)
                    {

                        if (ObjInvoiceFilter.LastYearFlag == "T")
                        {
                            // With "T" no year condition is added. AmiMonthId 0 lets every month
                            // through, which in effect sets no date limit.
                            if (ObjInvoiceFilter.AmiMonthId == 0)
                            {
                                sqlString += "  and month(M.IM_Date)  between ('1') and ('12')   " + Environment.NewLine;
                            }

                            else
                            {
                                // The month and day parts of the range are tested independently
                                // and the year is ignored. For example, FromDate month 4 and
                                // ToDate month 6 keep dates whose month is 4, 5 or 6 and whose day
                                // also falls between the two day numbers.
                                sqlString += "  and month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')   " + Environment.NewLine;
                                sqlString += "  and day(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Day + "') and ('" + ObjInvoiceFilter.ToDate.Day + "')   " + Environment.NewLine;

                            }

                        }

                        else
                        {
                            // IM_Year is pinned to objCmp.CurrentYear only when the whole range
                            // lies inside Company.FromDate..Company.ToDate. A range reaching
                            // outside it is filtered by date alone.
                            if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                            {
                                sqlString += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";

                            }
                            sqlString += " and date(M.IM_Date) BETWEEN ('" + fDate + "') and ('" + tDate + "')" + Environment.NewLine;
                        }

                    }
                    else
                    {
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            sqlString += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";

                        }
                        sqlString += " and date(M.IM_Date) BETWEEN ('" + fDate + "') and ('" + tDate + "')" + Environment.NewLine;

                    }

                }

                // CustId is tested with != 0, while the other id filters below apply only when
                // greater than 0.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    sqlString += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.TaxTypeId > 0)
                {
                    sqlString += " and M.IM_TaxTypeId=" + ObjInvoiceFilter.TaxTypeId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.HasteId > 0)
                {
                    sqlString += " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    sqlString += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                }
                // Text filters are sent as parameters, and a null or empty value adds no
                // condition.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    sqlString += " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix != "")
                {
                    sqlString += " and M.IM_Suffix = @Suffix" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix);
                }
                if (ObjInvoiceFilter.SRType != null && ObjInvoiceFilter.SRType != "")
                {
                    sqlString += " and M.IM_SubCategory = @SRType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@SRType", ObjInvoiceFilter.SRType);
                }
                if (ObjInvoiceFilter.ParcelStatus != null && ObjInvoiceFilter.ParcelStatus != "")
                {
                    sqlString += " and M.IM_Courier = @ParcelStatus" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@ParcelStatus", ObjInvoiceFilter.ParcelStatus);
                }
                // The InvoiceNo text only decides whether the range applies. The bounds come from
                // strStartNum and strEndNum, and a null bound becomes an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sqlString += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }
                // The value "null" matches an LR number stored as a single space. Any other value
                // is a prefix match, so "AB" matches "AB12".
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {

                        sqlString += " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                    }

                    else
                    {

                        sqlString += " and M.IM_LRNo like concat(@LRNo, '%')" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo ?? "");
                    }
                }
                // The same "null" convention applies to transport, but a real value must match
                // exactly.
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {

                        sqlString += " and M.IM_Transport  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        sqlString += " and M.IM_Transport = @TransportName" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                    }
                }
                // A value of -1 means no bound. Both bounds are inclusive, so AmountFrom 500 with
                // AmountTo 1000 keeps bills from 500 to 1000.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sqlString += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sqlString += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    sqlString += " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    sqlString += " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }
                // "L" keeps invoices with zero IGST and "O" keeps those with positive IGST. Any
                // other non-empty value adds no condition.
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        sqlString += " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else
                    {
                        if (ObjInvoiceFilter.LocalOutStation == "O")
                        {
                            sqlString += " and M.IM_GIGST > 0" + Environment.NewLine;
                        }
                    }
                }
                // The city condition applies to the account_detail row joined as C, not to the
                // invoice.
                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        sqlString += " and C.AD_City  = ' ' " + Environment.NewLine;
                    }
                    else
                    {

                        sqlString += " and C.AD_City = @City" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City ?? "");
                    }
                }
                // The sales account and user ids are written as quoted literals and compared
                // against the numeric columns.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    sqlString += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;

                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    sqlString += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine;

                }
                // "T" keeps only cancelled invoices. Any other non-empty value keeps invoices
                // whose cancel flag is false or NULL.
                if (ObjInvoiceFilter.EInvoiceCancelled != null && ObjInvoiceFilter.EInvoiceCancelled != "")
                {
                    if (ObjInvoiceFilter.EInvoiceCancelled == "T")
                    {
                        sqlString += " and M.IM_IsCancel  = true ";
                    }
                    else
                    {
                        sqlString += " and (  M.IM_IsCancel != true or isnull( IM_IsCancel)  )  " + Environment.NewLine;
                    }
                }
                // This closes derived table A, so every filter above narrows the invoices before
                // receipts are joined.
                sqlString += "  ) A  " + Environment.NewLine;
                // R totals R_Amt over 'SR' reference rows grouped by their R_Id. Each row is
                // paired with the reference row it points to through R_RefType and R_RefId, and
                // group_concat lists those rows' numbers as InvNo.
                sqlString += "   left join ( select  sum(SR.R_Amt) RcvdAmt,SR.R_Id,group_Concat(I.R_No) InvNo from reference SR ,reference I " + Environment.NewLine;
                sqlString += " where SR.R_Type = 'SR' and SR.R_RefType =  I.R_Type and SR.R_RefId = I.R_Id group by SR.R_Id ) R " + Environment.NewLine;
                // The left join keeps invoices with no matching R group, which is why the outer
                // select wraps R's columns in ifnull.
                sqlString += " on A.IM_Id = R.R_Id " + Environment.NewLine;
                // Rows are ordered by invoice date, then by invoice number.
                sqlString += "   Order by A.IM_date, A.IM_InvoiceNo  " + Environment.NewLine;

                cmd.CommandText = sqlString;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                // Fill adds the query's rows to the DataTable the caller passed in.
                da.Fill(dt);
                cn.Close();

            }
            catch (Exception ex)
            {
                // The message combines the class name, the method name, the exception text and its
                // source. It is shown in a message box and written to the exception log, and the
                // exception does not reach the caller.
                LogMessage = "Err ~ " + GetType().Name + " ~  "
                            + System.Reflection.MethodBase.GetCurrentMethod().Name + "()"
                            + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /*For getting list of Opening Bills */
        public void ReadAll_Openingreference_Datatable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            string sqlString;

            try
            {
                // Uses the same reader connection pattern as the sales-return method, closing cn
                // after Fill.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                sqlString = "";
                // Reference columns are renamed to invoice-master names. R_Type is exposed as
                // IM_LRNo and the agent id as IM_AgetnId.
                sqlString += " select * from   (select  A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City  ," ;
                sqlString += "  M.R_Id IM_Id,M.R_Type IM_LRNo ,M.R_Date IM_date,M.R_No IM_InvoiceNo,M.R_Year IM_Year, " ;
                sqlString += "  M.R_AccId IM_CustId,M.R_AgentId IM_AgetnId,M.R_Amt IM_BillAmt " ;
                sqlString += "  from reference M , account_master A, account_master B,account_detail C  " ;
                // Inner joins drop any opening bill whose account, agent or account detail row is
                // missing.
                sqlString += " where  M.R_AccId=A.AM_AccId  and M.R_AgentId= B.Am_AccId  and M.R_AccId = C.AD_AccId   "   ;
                // Only the month is filtered here, with no year or day condition. AmiMonthId 0
                // allows every month.
                if (ObjInvoiceFilter.AmiMonthId == 0)
                {
                    sqlString += "  and month(M.R_Date)  between ('1') and ('12')   ";
                }

                else
                {
                    sqlString += "  and month(M.R_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')   ";

                }
                // FilterAccType decides whether CustId is matched against the bill's account or
                // its agent. For any other type, CustId is ignored.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        sqlString += " and M.R_AccId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            sqlString += " and M.R_AgentId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }
                // Bill numbers are range-filtered the same way as invoice numbers in the
                // sales-return query.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sqlString += " and M.R_No between  (@StartNum) and (@EndNum)";
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }
                // A value of -1 again means no amount bound, and both bounds are inclusive.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sqlString += " and M.R_Amt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sqlString += " and M.R_Amt <= " + ObjInvoiceFilter.AmountTo;
                }
                // 'T' keeps cleared bills and 'P' keeps bills whose R_Clear is anything but 'T'.
                // Any other character adds no condition.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    sqlString += " and M.R_Clear  = 'T' " ;
                }

                else
                {
                    if (ObjInvoiceFilter.Cleared == 'P')
                    {
                        sqlString += " and M.R_Clear  != 'T' " ;
                    }
                }
                // Only opening-bill rows of type 'IO' are kept, and this closes derived table A.
                sqlString += "  and M.R_Type = 'IO') A   " ;
                // b totals the amounts of all reference rows pointing back to an 'IO' row, grouped
                // by the referenced id. IM_Cleared and R_Date are taken from rows within each
                // group.
                sqlString += "  left join (Select sum(R_Amt) RcvdAmount,R_Clear IM_Cleared,R_Date ,R_REfId  from reference where  R_RefType = 'IO' group by R_RefId) b on A.IM_Id = b.R_REfId  " ;
                // Unlike the sales-return query, RcvdAmount is not wrapped in ifnull, so bills
                // without receipts keep NULL there.
                sqlString += "   Order by A.IM_date, A.IM_InvoiceNo  " ;

                cmd.CommandText = sqlString;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
                cn.Close();

            }
           
            catch (Exception ex)
            {
                // Errors are reported the same way as in the sales-return method: shown, logged
                // and not rethrown.
                LogMessage = "Err ~ " + GetType().Name + " ~  "
                            + System.Reflection.MethodBase.GetCurrentMethod().Name + "()"
                            + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
