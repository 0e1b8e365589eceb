/*
 * Lists invoice headers from MySQL, each joined to its customer, agent, city, sales account and
 * haste account names, narrowed by an InvoiceFilter, and fills the caller's DataTable with the
 * rows plus derived received, return and pending amounts. The query text is built from SQL
 * fragments, with some values passed as command parameters and others written into the text. After
 * the fill, a Rcvdmtrs column is added and filled per row by a second query against stock_master
 * on the same connection field cn. Any exception is caught, shown in a message box and written to
 * the log, so the caller gets no exception.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Reference;
using ABM6_Invoice;
using Weldano;
using System.Reflection;

using y = ABM6_Item;



namespace ABM6_Invoice.DataLayer
{
   public partial class InvoiceDL
    {

        /// <summary>
        /// Rows are added to the table the caller passes in. That table must not already have a
        /// Rcvdmtrs column, because the method adds one after filling.
        /// </summary>
        public void ReadAll_InvoiceList_Inventory_Datatable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {

            try
            {

                cn = objCmp.ConnectForReader();
                MySqlCommand cmd = new MySqlCommand();
                string SqlStr = Environment.NewLine;

                // Both bounds are formatted as four-digit year, month and day with hyphens, so
                // they can be compared as text with date(M.IM_Date) further down.
                string strFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer select reads the subquery aliased IM and turns null paid and return
                // amounts into 0.
                SqlStr = " select IM.*,ifnull(IM.IM_NetAmt,0) RcvdAmount,ifnull(IM.IM_GRAmt,0) SRAmt," ;
                // PendingAmt is the bill amount minus paid and returned amounts. For example, bill
                // 1000, net 600 and a null GR amount give 1000 - (600 + 0) = 400.
                SqlStr = SqlStr + "  (IM.IM_BillAmt - (IFNULL(IM.IM_NetAmt,0)+IFNULL(IM.IM_GrAmt,0))) PendingAmt from " + Environment.NewLine;
                // account_master is joined four times under separate aliases: A for the customer,
                // B for the agent, D for the sales account and E for the haste account. C is
                // account_detail, which supplies the customer's city. These are inner joins
                // written in the where clause, so an invoice missing any of these matches is left
                // out.
                SqlStr = SqlStr + "( select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName HasteName , " + Environment.NewLine;
                // Builds the displayed number from prefix and number. For example, prefix A and
                // number 12 give A-12.
                SqlStr = SqlStr + " concat(M.IM_Prefix,'-',M.IM_InvoiceNo)InvoiceNo   " + Environment.NewLine;
                SqlStr = SqlStr + "  from invoice_master M , account_master A, account_master B,account_detail C,account_master D,account_master E " + Environment.NewLine;
                SqlStr = SqlStr + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_HasteId  " + Environment.NewLine;

                // A positive Id selects that single invoice and skips every other filter,
                // including the date range and the SR exclusion.
                if (ObjInvoiceFilter.Id > 0)
                {
                    SqlStr = SqlStr + " and M.IM_Id = " + ObjInvoiceFilter.Id + Environment.NewLine;
                }
                else
                {
                    // The year restriction is added only when the whole requested range falls
                    // inside Company's FromDate to ToDate span. Otherwise invoices are matched by
                    // date alone.
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate<=Company.ToDate))
                    {
                        SqlStr = SqlStr + " And M.IM_Year = @CurrentYear ";
                        cmd.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                    }

                    // date() drops the time part, so invoices from any time on the last day are
                    // included.
                    SqlStr = SqlStr + " and date(M.IM_Date) BETWEEN ('" + strFrom + "') and ('" + strTo + "')" + Environment.NewLine;
                
                    // CustId is read against IM_CustId for Customer and against IM_HasteId for
                    // Haste. For any other account type it is ignored. Zero means no account
                    // filter.
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            SqlStr = SqlStr + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            SqlStr = SqlStr + " and M.IM_HasteId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                        }
                    }
                    // TaxTypeId must be positive to filter. AgentId filters on any nonzero value.
                    if (ObjInvoiceFilter.TaxTypeId > 0)
                    {
                        SqlStr = SqlStr + " and M.IM_TaxTypeId=" + ObjInvoiceFilter.TaxTypeId + Environment.NewLine;
                    }

                    if (ObjInvoiceFilter.AgentId != 0)
                    {
                        SqlStr = SqlStr + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                    }

                    if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                    {
                        SqlStr = SqlStr + " and M.IM_Prefix = @InvType" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                    }

                    // Rows with suffix SR are excluded from every filtered listing.
                    SqlStr = SqlStr + " and M.IM_Suffix != 'SR'" + Environment.NewLine;
                    if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                    {
                        SqlStr = SqlStr + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                    }

                    if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                    {
                        // L keeps invoices with zero IGST and O keeps those with positive IGST.
                        // Any other non-empty value adds no condition.
                        if (ObjInvoiceFilter.LocalOutStation == "L")
                        {
                            SqlStr = SqlStr + " and M.IM_GIGST = 0" + Environment.NewLine;   
                        }
                        else if (ObjInvoiceFilter.LocalOutStation == "O")
                        {
                            SqlStr = SqlStr + " and M.IM_GIGST > 0" + Environment.NewLine;   
                        }
                        
                    }

                    // A non-empty InvoiceNo only switches on the range. The bounds come from
                    // strStartNum and strEndNum, and both are inclusive.
                    if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    {
                        SqlStr = SqlStr + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                        cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                    }
                    if (ObjInvoiceFilter.LRNo != "")
                    {
                        // The text null selects invoices whose LR number is stored as a single
                        // space. Any other value is a prefix match, so 45 matches 45, 450 and 45A.
                        if (ObjInvoiceFilter.LRNo == "null")
                        {
                            SqlStr = SqlStr + " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            SqlStr = SqlStr + " and M.IM_LRNo like @LRNo" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                        }
                    }
                    // Uses the same null convention as LRNo, but any other value must match the
                    // transport exactly.
                    if (ObjInvoiceFilter.TransportName.ToString() != "")
                    {
                        if (ObjInvoiceFilter.TransportName == "null")
                        {
                            SqlStr = SqlStr + " and M.IM_Transport  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            SqlStr = SqlStr + " and M.IM_Transport = @TransportName" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                        }
                    }

                    // -1 marks an open bound. Both bounds are inclusive.
                    if (ObjInvoiceFilter.AmountFrom != -1)
                    {
                        SqlStr = SqlStr + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.AmountTo != -1)
                    {
                        SqlStr = SqlStr + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                    {
                        SqlStr = SqlStr + " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                    }



                    // The city filter applies to account_detail and follows the same null
                    // convention as LRNo.
                    if (ObjInvoiceFilter.City != "")
                    {
                        if (ObjInvoiceFilter.City == "null")
                        {
                            SqlStr = SqlStr + " and C.AD_City  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            SqlStr = SqlStr + " and C.AD_City = @City" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                        }
                    }
                    // SalesId and UserId are written as quoted text, and MySQL converts that text
                    // for the numeric comparison.
                    if (ObjInvoiceFilter.SalesId > 0)
                    {
                        SqlStr = SqlStr + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.UserId > 0)
                    {
                        SqlStr = SqlStr + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.Complex!= "")
                    {
                        SqlStr = SqlStr + " and M.IM_Remarks2= @Complex" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@Complex", ObjInvoiceFilter.Complex);
                    }

                    // Y keeps invoices with IM_RcvdChallan = 'Y'. Any other non-empty value uses
                    // != 'Y', which in SQL also leaves out rows where the column is NULL.
                    if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                    {
                        if (ObjInvoiceFilter.ChallanRcvd == "Y")
                        {
                            SqlStr = SqlStr + " and M.IM_RcvdChallan = 'Y'" + Environment.NewLine;
                        }
                        else
                        {
                            SqlStr = SqlStr + " and M.IM_RcvdChallan != 'Y'" + Environment.NewLine;
                        }
                    }


                    if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType == "Paid Bills")
                    {
                        // An invoice counts as paid when net plus return covers the bill, or when
                        // it is a cash sale. For example, bill 1000, net 700 and GR 300 give 1000
                        // >= 1000. If either amount is NULL, the sum is NULL and only the cash
                        // test can match.
                        SqlStr = SqlStr + "  and   ((M.IM_NetAmt  + M.IM_GrAmt) >= IM_BillAmt or IM_CashCredit = 'Cash') " + Environment.NewLine;
                    }
                    else if (((ObjInvoiceFilter.BillType != null) && (ObjInvoiceFilter.BillType == "UnPaid Bills")) || ((ObjInvoiceFilter.BillType == "Due Bills")))
                    {
                        // Unpaid and Due bills share this condition: a balance is still owed, the
                        // sale is not cash, and IM_RClear is not T.
                        SqlStr = SqlStr + "  and   ((M.IM_NetAmt  + M.IM_GrAmt) < IM_BillAmt and IM_CashCredit <> 'Cash' and IM_RClear <> 'T') " + Environment.NewLine;
                    }

                    if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                    {

                        // Due bills also need a due date, the invoice date plus IM_PymtDays days,
                        // no later than the filter's DueDate. For example, an invoice with 30
                        // payment days qualifies once its date plus 30 days has been reached.
                        if (ObjInvoiceFilter.BillType == "Due Bills")
                        {
                            SqlStr = SqlStr + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + Environment.NewLine;

                        }
                        else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                        {
                            // Manual clearance is tested on IM_RMClear, not on the IM_RClear
                            // column used above.
                            SqlStr = SqlStr + " and M.IM_RMClear = 'T' " + Environment.NewLine;

                        }

                    }
                }
                
                
                // Closes the subquery as IM so the outer select can compute the amounts. Results
                // are sorted by date, then by invoice number.
                SqlStr = SqlStr + "   ) IM    " + Environment.NewLine;
                SqlStr = SqlStr + "   Order by IM.IM_date, IM.IM_InvoiceNo  " + Environment.NewLine;

                // The parameters were added only alongside the fragments that name them, so text
                // and parameters stay matched.
                cmd.CommandText = SqlStr;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);

                // The new column is DBNull in every row until the loop below sets it.
                dt.Columns.Add("Rcvdmtrs", typeof(double));
                // Runs one extra query per invoice row on the shared connection, so time grows
                // with the number of rows returned.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string strId = dt.Rows[i]["IM_Id"].ToString();
                    SqlStr = " Select sum(S_Qty) Rcvdmtrs,S_Id from stock_master where S_Qtysign = '-' and S_Cleared = 'T' and s_voucherType = 'I'   and S_Id = @Id";

                    MySqlCommand cmd1 = new MySqlCommand(SqlStr, cn);
                    cmd1.Parameters.AddWithValue("@Id", strId);
                    MySqlDataAdapter da1 = new MySqlDataAdapter(cmd1);
                    DataTable dt1 = new DataTable();
                    da1.Fill(dt1);

                    for (int j = 0; j < dt1.Rows.Count; j++)
                    {
                        double catchQty = 0;
                        // A NULL sum becomes an empty string, so the value stays 0. For example,
                        // matching quantities 5 and 7.5 give 12.5, and no matches give 0.
                        if (dt1.Rows[j]["Rcvdmtrs"] != null && dt1.Rows[j]["Rcvdmtrs"].ToString() != "")
                        {
                            catchQty = double.Parse(dt1.Rows[j]["Rcvdmtrs"].ToString());
                        }
                        dt.Rows[i]["Rcvdmtrs"] = catchQty;
                    }
                }


            }
            catch (Exception ex)
            {
                // The log text holds the class name, method name, exception message and source.
                // Any rows filled before the failure stay in dt.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        
    }
    }
