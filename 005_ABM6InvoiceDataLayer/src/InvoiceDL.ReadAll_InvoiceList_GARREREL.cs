/*
 * Builds and runs one MySQL query that lists invoices with their customer, agent, sales and haste
 * account names, city, commission link, received amount and sales-return amount, and fills the
 * caller's DataTable with the rows. Filter fields on the invoice filter object each add a
 * condition only when they hold a non-empty, non-zero or non-sentinel value. Conditions on invoice
 * columns go inside the derived table IM. Conditions on commission, receipts and paid or unpaid
 * status go after the left joins. Errors are shown in a message box and logged, not passed to the
 * caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using Weldano;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {




        /// <summary>
        /// The caller's table is replaced, not appended to. If an exception is raised before the
        /// new table is assigned, dt keeps whatever the caller passed in.
        /// </summary>
        public void ReadAll_InvoiceList_GARREREL(ref DataTable dt, InvoiceFilter ObjInvoiceFilter,  long EditId)
        {
            try
            {

                dt = new DataTable();
                // The connection from objCmp is stored in the shared cn field and attached to the
                // command just before the fill.
                cn = objCmp.ConnectForReader();
                // The command is created before the SQL text so that each filter block below can
                // add its parameter as soon as it appends the matching placeholder.
                MySqlCommand cmd = new MySqlCommand();

                // The inner query joins invoice_master to account_master four times (customer,
                // agent, sales, haste) and to account_detail for the city, all as inner joins, so
                // an invoice lacking any of these rows is dropped. The outer select derives
                // PendingAmt; for example, a bill of 1000 with 100 returned and 600 received gives
                // 1000 - (100 + 600) = 300.
                string sql = "  select IM.*,IM.IM_RMClear R_ManualClear,IM.IM_RClear R_Clear " +
                            " ,IFNULL(AC.IT_Id,0) AgentCommId ,IFNULL(C.SRAmt,0) SRAmt,IFNULL(B.Rcvd,0) RcvdAmount,B.VchNo,B.R_Date, " + Environment.NewLine +
                                " (IM.IM_BillAmt - (IFNULL(C.SRAmt,0)+IFNULL(B.Rcvd,0))) PendingAmt " + Environment.NewLine +
                                " from ( " + Environment.NewLine +
                                    " select M.IM_ID,M.IM_OrderID,concat(IM_Prefix,'-',IM_InvoiceNo) InvoiceNo, IM_InvoiceNo,IM_Prefix,IM_Year,IM_Date,IM_LRNO,IM_LRDate,IM_ChallanNo,IM_ChallanDate,IM_OrderNo,IM_OrderDate, " + Environment.NewLine +
                                    " IM_BaleNo,IM_NoOfBale,IM_AgentCommPer,IM_Transport,IM_DeliveryAt,IM_CashCredit,IM_RcvdChallan,IM_Remarks1,IM_PymtDays, " + Environment.NewLine +
                                    " A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City, " + Environment.NewLine +
                                    " M.IM_TotalAmt01,M.IM_Charges01Amt, M.IM_Charges02Amt,M.IM_Charges06Amt,M.IM_Charges07Amt,M.IM_Charges08Amt,M.IM_Charges09Amt,M.IM_Charges10Amt ," + Environment.NewLine +
                                    " D.AM_AccName SalesAcc,E.AM_AccName HasteName ,IM_BillAmt,IM_RMClear,IM_RClear " + Environment.NewLine +
                                    "  from invoice_master M , account_master A, account_master B, " + Environment.NewLine +
                                    " account_detail C,account_master D,account_master E " + Environment.NewLine +
                                    " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  " + Environment.NewLine +
                                    " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_HasteId  " + Environment.NewLine;

                // The year restriction is added only when the requested range lies wholly inside
                // the company's period. A range reaching outside it searches across years.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    sql+= " And M.IM_Year = '" + objCmp.CurrentYear +"' ";
                }

                // date() drops the time part, and BETWEEN includes both end days.
                sql+= " and date(M.IM_Date) BETWEEN ('" + ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd") + "')" + Environment.NewLine;
                
                // Zero means no single invoice is requested.
                if (EditId != 0)
                {
                    sql += " and M.IM_Id = " + Convert.ToInt64(EditId)  + " " + Environment.NewLine ;
                }

                // FilterAccType decides which column CustId is matched against. A CustId of 0, or
                // any other type value, adds no account condition.
                if ((ObjInvoiceFilter.FilterAccType.ToString() == "Customer"))
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        sql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                    }
                }
                else if ((ObjInvoiceFilter.FilterAccType.ToString() == "Agent"))
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        sql += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                    }
                }
                else if ((ObjInvoiceFilter.FilterAccType.ToString() == "Haste"))
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        sql += " and M.IM_HasteId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                    }
                }




                // This is independent of the account-type block above, so with type "Agent" both
                // may add an IM_AgentId condition, and only rows meeting both are returned.
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    sql += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                }

                // Invoice Type
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    sql += " and M.IM_Prefix = @InvType"  + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }

                //Inv No
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sql += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }

                // LrNo
                if (ObjInvoiceFilter.LRNo != "")
                {
                    // The text "null" selects invoices whose LR number is stored as a single
                    // space. Any other value is a prefix match.
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        sql += " and M.IM_LRNo  = ' ' "  + Environment.NewLine ;
                    }
                    else
                    {
                        sql += " and M.IM_LRNo like CONCAT(@LRNo,'%')" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo ?? "");
                    }
                }

                // Transport Name
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    // Same "null" rule as the LR number, but other values must match exactly.
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        sql += " and M.IM_Transport  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        sql += " and M.IM_Transport = @TransportName" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                    }

                }
                //Bale No
                if (ObjInvoiceFilter.BaleNo != "")
                {
                    // The bale number matches anywhere inside IM_BaleNo, not only at the start.
                    sql += " and M.IM_BaleNo like CONCAT('%',@BaleNo,'%')" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@BaleNo", ObjInvoiceFilter.BaleNo ?? "");
                }

                // DisPatch At
                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            sql += " and M.IM_DeliveryAt  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            sql += " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString());
                        }
                    }

                }

                //Amount
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    sql += " and M.IM_BillAmt >= " + (ObjInvoiceFilter.AmountFrom) + Environment.NewLine;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    sql += " and M.IM_BillAmt <= " + (ObjInvoiceFilter.AmountTo) + Environment.NewLine;
                }

                // CashCredit
                if (ObjInvoiceFilter.CashCredit != null)
                {
                    if (ObjInvoiceFilter.CashCredit != "")
                    {
                        sql += " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                    }

                }

                // City
                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        sql += " and C.AD_City  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        sql += " and C.AD_City = @City" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City ?? "");
                    }
                }
                // Sales
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    sql += " and M.IM_SalesAccId = '" + (ObjInvoiceFilter.SalesId) + "'" + Environment.NewLine;
                }

                // User
                if (ObjInvoiceFilter.UserId > 0)
                {
                    sql += " and M.IM_UserId = '" + (ObjInvoiceFilter.UserId) + "'" + Environment.NewLine;
                }

                // Challan Rcvd
                if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                {
                    // Any non-empty value other than "Y" selects the opposite set. Rows whose
                    // IM_RcvdChallan is NULL match neither branch, because SQL comparisons with
                    // NULL are not true.
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                    {
                        sql += " and M.IM_RcvdChallan = 'Y'" + Environment.NewLine;
                    }
                    else
                    {
                        sql += " and M.IM_RcvdChallan != 'Y'" + Environment.NewLine;
                    }
                }

                // Bill Type
                if (ObjInvoiceFilter.BillType != null)
                {
                    if (ObjInvoiceFilter.BillType != "")
                    {
                        // The due date is the invoice date plus IM_PymtDays. An invoice dated 1
                        // March with 30 days is due 31 March and is included when DueDate is 31
                        // March or later. "Paid Bills" and "UnPaid Bills" add nothing here and are
                        // handled in the HAVING clause below.
                        if (ObjInvoiceFilter.BillType == "Due Bills")
                        {
                            sql += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' " + Environment.NewLine;
                        }
                        else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                        {
                            sql += " and M.IM_RMClear = 'T' " + Environment.NewLine;
                        }
                    }
                }
                // Closes the derived table; every filter on invoice columns must be appended
                // before this line.
                sql+= ") IM  " + Environment.NewLine;
                // Grouping by IT_RefId gives at most one row per invoice, so the join does not
                // repeat invoices that have several 'AC' transactions.
                sql+= "  left join (select IT_ID,IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) AC on  IM.IM_Id = AC.IT_RefId   " + Environment.NewLine;
                // R_Flag NOT IN ('SR') is false for NULL flags, so the explicit IS NULL keeps
                // unflagged receipts in the sum. The C subquery sums only the 'SR' entries, and
                // both are grouped per invoice to keep one row each.
                sql+= "  left join (Select sum(R_Amt) Rcvd,R_Clear,R_Date,R_REfId,R_No VchNo,R_Year RYear from reference where  R_RefType = 'I'   " + Environment.NewLine;
                sql+= " and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) B on IM.IM_Id = B.R_REfId   " + Environment.NewLine +" left join (Select sum(R_Amt) SRAmt,R_RefId,R_Year SRYear from reference where  R_RefType = 'I' and R_Flag= 'SR' group by R_RefId) C on IM.IM_Id = C.R_REfId" + Environment.NewLine;

                // Every branch below writes a commission condition right after WHERE, so the later
                // AND clause always has something to follow.
                sql+= " WHERE " + Environment.NewLine;
                if (ObjInvoiceFilter.CommFlag == "T")
                {
                    sql+= " IFNULL(AC.IT_Id,0) > 0 " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.CommFlag == "F")
                {
                    sql+= "  IFNULL(AC.IT_Id,0)= 0 " + Environment.NewLine;
                }
                else
                {
                    sql+= "  IFNULL(AC.IT_Id,0) >= 0 " + Environment.NewLine;
                }

                if (ObjInvoiceFilter.LastYearFlagRcvdDate== "T")
                {
                    // Invoices with no receipt row have a NULL R_Date and are excluded whenever
                    // this filter is on.
                    sql+= "  AND  B.R_Date BETWEEN  ('" + ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                }

                // HAVING is used because PendingAmt and R_ManualClear are select-list aliases,
                // which MySQL allows in HAVING but not in WHERE. Cash invoices and manually
                // cleared ones count as paid whatever their pending amount.
                if (ObjInvoiceFilter.BillType == "Paid Bills")
                {
                    sql+= "  Having  (PendingAmt = 0 or IM.IM_CashCredit = 'Cash' or R_ManualClear = 'T') " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.BillType == "UnPaid Bills" || ObjInvoiceFilter.BillType == "Due Bills")
                {
                    sql+= "  Having  (PendingAmt > 0 and IM.IM_CashCredit <> 'Cash' and R_ManualClear <> 'T') " + Environment.NewLine;
                }

                sql+= "   Order by IM.IM_date, IM.IM_InvoiceNo  " + Environment.NewLine;

                cmd.CommandText = sql;
                cmd.Connection = cn;
                // The adapter runs the command built above, so every parameter must already be in
                // cmd.Parameters before Fill.
                MySqlDataAdapter adapter = new MySqlDataAdapter(cmd);
                adapter.Fill(dt);
            }
            catch (Exception ex)
            {

                // The message names the class and method. After it is shown and logged the
                // exception is not rethrown, so the caller receives whatever rows were filled,
                // possibly none.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
