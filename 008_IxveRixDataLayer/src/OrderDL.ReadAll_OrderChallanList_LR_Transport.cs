/*
 * Builds and runs one MySQL query that lists order rows for a challan, LR and transport report,
 * and loads them into the caller's DataTable. The method joins order_master to three
 * account_master rows, the customer's account_detail row and the sales branch. It then appends one
 * AND clause for each InvoiceFilter field that is set. Text filters go through named parameters on
 * one MySqlCommand, while ids, amounts and a checked comparison sign are written straight into the
 * SQL. The connection comes from objCmp into the shared cn field, and any exception is shown in a
 * message box and logged rather than rethrown.
 */
#region NameSpaces

using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using LorraTor;
using System.Windows;
using Weldano;

#endregion NameSpaces

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region objects
        #endregion objects

        #region Public Methods
        
        #region ReadAll_OrderChallanList_LR_Transport

        /// <summary>
        /// dt is replaced with a new table, so a table passed in by the caller is never filled. If
        /// an exception is raised before the fill, the caller gets back this empty table. A
        /// non-zero EditId limits the result to that one order, but every other filter below still
        /// applies.
        /// </summary>
        public void ReadAll_OrderChallanList_LR_Transport(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, long EditId)
        {
            try
            {
                dt = new DataTable();
                // code Added for Read Query for connection
                cn = objCmp.ConnectForReader(0L);
                // Each named parameter is added to this command while its clause is appended. That
                // keeps the @names in the text and their values on one object until CommandText is
                // set at the end.
                MySqlCommand cmd = new MySqlCommand();
                // Only these operators may be written into the discount clause, because the sign
                // goes into the SQL text itself rather than into a parameter.
                string[] allowedSigns = { "=", "<", ">", "<=", ">=", "<>", "!=" };
                string sql = Environment.NewLine ?? "";

                // The dates are formatted as yyyy-MM-dd, the literal form MySQL compares with
                // date(M.IM_Date).
                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string strRFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string strRToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                // M.* is returned together with aliased copies of several columns, so the caller
                // can read them under fixed names such as Pcs, Mtrs and VchNo.
                sql += " select M.*,M.IM_RMClear R_ManualClear,M.IM_RClear R_Clear, M.IM_CommId AgentCommId,M.IM_Pcs Pcs,M.IM_Mtrs Mtrs,  " + Environment.NewLine;
                sql += " IFNULL(M.IM_GrAmt,0) SRAmt,IFNULL(M.IM_NetAMT,0)   RcvdAmount,M.IM_VchNo VchNo,M.IM_RcvdDate R_Date,  " + Environment.NewLine;
                // PendingAmt is the bill amount less returns and received money, with nulls
                // counted as zero. For example, BillAmt 1000, GrAmt 150 and NetAMT 600 give a
                // PendingAmt of 250. FPending also subtracts IM_CommAMt, so a commission of 50
                // leaves 200.
                sql += " M.IM_BillAmt BillAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0)) - IM_CommAMt) FPending,IM_Charges11Amt TcsAmt," + Environment.NewLine;
                sql += " ifnull(M.IM_Chrg2Amt,0) GRAmt,ifnull(M.IM_Chrg2Amt,0) DiscAmt,ifnull(M.IM_Chrg3Amt,0) RDAmt,ifnull(M.IM_Chrg1Amt,0) BankCashAmt, " + Environment.NewLine;
                sql += " A.Am_AccName CustName ,B.AM_AccName Cust2Name, C.AD_City City,C.AD_CGSTNo CustGSTNo, " + Environment.NewLine;
                sql += " D.BM_AccName SalesAcc ,E.AM_AccName HasteName " + Environment.NewLine;
                // The comma joins, with their conditions in the WHERE clause, act as inner joins.
                // An order is left out if its customer, second customer, haste account, customer
                // detail or sales branch row has no match. account_master appears three times: A
                // for the customer, B for Cust2 and E for the haste account.
                sql += " from order_master M , account_master A, account_master B, " + Environment.NewLine;
                sql += " account_detail C,branch_master D,account_master E" + Environment.NewLine;
                sql += " where  M.IM_CustId=A.AM_AccId  and M.IM_Cust2Id= B.Am_AccId  " + Environment.NewLine;
                sql += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.BM_AccID  and M.IM_HasteId= E.Am_AccId " + Environment.NewLine;

                // When an EditId is given, the year and date range checks are skipped entirely.
                if (EditId != 0)
                {
                    sql += " and M.IM_Id = " + EditId + " " + Environment.NewLine;
                }
                else
                {

                    // The year column is used only when the requested range lies wholly inside the
                    // company's period. For a wider range, the date clause alone decides which
                    // rows match.
                    if ( (Company.FromDate <= ObjInvoiceFilter.FromDate ) && ( ObjInvoiceFilter.ToDate <= Company.ToDate))
                    {
                        sql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    // BETWEEN includes both ends, and it compares only the date part, so an order
                    // stamped late on ToDate still matches.
                    sql += " And  date(M.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')" + Environment.NewLine;
                }
                // A zero id means no filter. Ids are numeric and are concatenated into the text.
                if (ObjInvoiceFilter.CustId != 0)
                    sql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;

                if (ObjInvoiceFilter.HasteId != 0)
                    sql += " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + Environment.NewLine;

                if (ObjInvoiceFilter.Cust2Id != 0)
                    sql += " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + Environment.NewLine;

                // The sign is trimmed before both the check and the insert. For example, DiscSign
                // " >= " with Discper 5 appends "and C.AD_Discount >= 5". A negative Discper or an
                // unknown sign adds no clause.
                if (ObjInvoiceFilter.Discper >= 0.00 && ObjInvoiceFilter.DiscSign != null && allowedSigns.Contains(ObjInvoiceFilter.DiscSign.Trim()))
                    sql += " and C.AD_Discount  " + ObjInvoiceFilter.DiscSign.Trim() + " " + ObjInvoiceFilter.Discper + Environment.NewLine;

                // Only a positive AgentId filters, so a negative value is treated the same as
                // zero.
                if (ObjInvoiceFilter.AgentId > 0)
                    sql += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;

                // Each text filter of this kind is skipped when it is null or empty, and otherwise
                // matches exactly through its own parameter.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    sql += " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }

                if (ObjInvoiceFilter.From != null && ObjInvoiceFilter.From != "")
                {
                    sql += " and M.IM_From = @From" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@From", ObjInvoiceFilter.From);
                }

                if (ObjInvoiceFilter.To != null && ObjInvoiceFilter.To != "")
                {
                    sql += " and M.IM_To = @To" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@To", ObjInvoiceFilter.To);
                }

                if (ObjInvoiceFilter.TruckType != null && ObjInvoiceFilter.TruckType != "")
                {
                    sql += " and M.IM_vehicleType = @TruckType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@TruckType", ObjInvoiceFilter.TruckType);
                }

                if (ObjInvoiceFilter.Note1 != null && ObjInvoiceFilter.Note1 != "")
                {
                    sql += " and M.IM_Note1 = @Note1" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Note1", ObjInvoiceFilter.Note1);
                }

                // Rows with SR as prefix or suffix are left out in every call, whatever the other
                // filters say.
                sql += " and M.IM_Suffix != 'SR'  and M.IM_Prefix != 'SR'" + Environment.NewLine;

                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // The range bounds are sent as strings, and a null bound becomes an empty
                    // string.
                    sql += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    // The literal text "null" means blank here: it matches rows whose column holds
                    // a single space. Transport, delivery, city and sub type use the same rule
                    // below.
                    if (ObjInvoiceFilter.LRNo == "null")
                        sql += " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                    else
                    {
                        // Any other LR value is a prefix match. For example, "AB" matches "AB17"
                        // but not "XAB".
                        sql += " and M.IM_LRNo like CONCAT(@LRNo, '%')" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                    }
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                        sql += " and M.IM_Transport  = ' ' " + Environment.NewLine;
                    else
                    {
                        sql += " and M.IM_Transport = @TransportName" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                    }
                }
                if (ObjInvoiceFilter.BaleNo != null && ObjInvoiceFilter.BaleNo != "")
                {
                    // Bale numbers match anywhere in the column, so "12" finds "A12" and "120".
                    sql += " and M.IM_BaleNo like CONCAT('%', @BaleNo, '%')" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@BaleNo", ObjInvoiceFilter.BaleNo);
                }

                // Only "Yes" and "No" add a TCS clause; any other value adds nothing.
                if (ObjInvoiceFilter.TCSFlag != null)
                {
                    if (ObjInvoiceFilter.TCSFlag == "Yes")
                        sql += " and M.IM_Charges11Amt > 0" + Environment.NewLine;
                    else if (ObjInvoiceFilter.TCSFlag == "No")
                        sql += " and M.IM_Charges11Amt = 0" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    sql += " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }

                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    // Local orders are those with IM_GIGST equal to zero, and outstation orders
                    // those above zero. Any value other than "L" or "O" adds no clause.
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                        sql += " and M.IM_GIGST = 0" + Environment.NewLine;
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                        sql += " and M.IM_GIGST > 0" + Environment.NewLine;
                }
                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                            sql += " and M.IM_DeliveryAt  = ' ' " + Environment.NewLine;
                        else
                        {
                            sql += " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString());
                        }
                    }
                }
                if (ObjInvoiceFilter.DeliveryBy != null)
                {
                    if (ObjInvoiceFilter.DeliveryBy.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryBy == "null")
                            sql += " and M.IM_DeliverdBy  = ' ' " + Environment.NewLine;
                        else
                        {
                            sql += " and M.IM_DeliverdBy = @DeliveryBy" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@DeliveryBy", ObjInvoiceFilter.DeliveryBy.ToString());
                        }
                    }
                }
                // -1 means no bound. For example, AmountFrom 500 with AmountTo -1 keeps bills of
                // 500 and above.
                if (ObjInvoiceFilter.AmountFrom != -1)
                    sql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;

                if (ObjInvoiceFilter.AmountTo != -1)
                    sql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    sql += " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                        sql += " and C.AD_City  = ' ' " + Environment.NewLine;
                    else
                    {
                        sql += " and C.AD_City = @City" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }
                if (ObjInvoiceFilter.AccSubType != null)
                {
                    if (ObjInvoiceFilter.AccSubType.ToString() != "")
                    {
                        if (ObjInvoiceFilter.AccSubType == "null")
                            sql += " and A.AM_SubType   = ' ' " + Environment.NewLine;
                        else
                        {
                            sql += " and A.AM_SubType = @AccSubType" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@AccSubType", ObjInvoiceFilter.AccSubType);
                        }
                    }
                }
                // The sales and user ids are positive numbers written inside quotes, and MySQL
                // compares them against the column values.
                if (ObjInvoiceFilter.SalesId > 0)
                    sql += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;

                if (ObjInvoiceFilter.UserId > 0)
                    sql += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine;

                if (ObjInvoiceFilter.ChallanRcvd != null)
                {
                    if (ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                    {
                        // "Y" keeps received challans, and any other non-empty value keeps the
                        // rest.
                        if (ObjInvoiceFilter.ChallanRcvd == "Y")
                            sql += " and M.IM_RcvdChallan = 'Y'" + Environment.NewLine;
                        else
                            sql += " and M.IM_RcvdChallan != 'Y'" + Environment.NewLine;
                    }
                }




                // A null FormRcvd is replaced with an empty string on the caller's filter object
                // itself. The change stays visible to the caller after this method returns, and it
                // lets the checks below call ToString safely.
                if (ObjInvoiceFilter.FormRcvd == null)
                {
                    ObjInvoiceFilter.FormRcvd = "";
                }
                // "A" requires a tax form on the customer's detail row, "R" keeps orders whose
                // form is marked received, and "P" keeps the rest. Any other value adds nothing.
                if (ObjInvoiceFilter.FormRcvd.ToString() == "A")
                {
                    sql += " and C.AD_TaxForm != ''";
                }
                else if (ObjInvoiceFilter.FormRcvd.ToString() == "R")
                {
                    sql += " and M.IM_RcvdForm = 'T' ";
                }
                else if (ObjInvoiceFilter.FormRcvd.ToString() == "P")
                {
                    sql += " and M.IM_RcvdForm != 'T' ";
                }



                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // An order is due once IM_Date plus IM_PymtDays days falls on or before
                        // DueDate. For example, with 30 payment days it becomes due when DueDate
                        // is 30 days after the order date. "Due Bills" also gets the unpaid
                        // condition further down.
                        sql += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy-MM-dd") + "' " + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                    {
                        sql += " and M.IM_RMClear = 'T' " + Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.strDiscounted != null && ObjInvoiceFilter.strDiscounted != "")
                {
                    if (ObjInvoiceFilter.strDiscounted == "T")
                        sql += " and M.IM_GDiscAmt > 0 " + Environment.NewLine;
                    else if (ObjInvoiceFilter.strDiscounted == "F")
                        sql += " and M.IM_GDiscAmt = 0 " + Environment.NewLine;
                }
                // "T" keeps orders that have a commission id, "F" keeps those without one, and any
                // other value adds no clause.
                if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "T")
                {
                    sql += " and M.IM_CommId > 0 " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.CommFlag != null && ObjInvoiceFilter.CommFlag == "F")
                {
                    sql += " and M.IM_CommId = 0 " + Environment.NewLine;
                }


                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType == "Paid Bills") //For paid & UnPaid Bills
                {
                    // A bill counts as paid when received plus returned amounts reach the bill
                    // amount, or when it is a cash sale, or when it is cleared. For example,
                    // BillAmt 1000 with NetAmt 600 and GrAmt 400 counts as paid.
                    sql += "  and   ((M.IM_NetAmt + M.IM_GrAmt) >= IM_BillAmt or M.IM_CashCredit = 'Cash' or IM_RClear = 'T') " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType == "UnPaid Bills" || ObjInvoiceFilter.BillType == "Due Bills" || ObjInvoiceFilter.BillType == "Till Due")  //For paid & UnPaid Bills
                {
                    // Unpaid is the reverse of paid: the amount is still short, the sale is not
                    // cash, and the bill is not cleared.
                    sql += "  and  ((M.IM_NetAmt + M.IM_GrAmt) < IM_BillAmt and M.IM_CashCredit <> 'Cash' and IM_RClear <> 'T') " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType == "PartPaid Bills")
                {
                    // Part-paid bills have some money received or returned, but less than the bill
                    // amount.
                    sql += "  and  ((M.IM_NetAmt + M.IM_GrAmt) >0 and (M.IM_NetAmt + M.IM_GrAmt) < IM_BillAmt) " + Environment.NewLine;
                }

                // "N" sorts by invoice number first; any other value, including null, sorts by
                // date first.
                if (ObjInvoiceFilter.OrderByFlag != null && ObjInvoiceFilter.OrderByFlag == "N")
                {
                    sql += " Order by M.IM_InvNo,date(M.IM_date)  " + Environment.NewLine;
                }
                else
                {
                    sql += " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;
                }


               
                // The text is assigned only after every clause has been appended, so all of the
                // parameters added above are matched by the final SQL.
                cmd.CommandText = sql;
                cmd.Connection = cn;

                // The adapter runs the command on cn and loads every returned row into dt.
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                // The message records the class, method, error text and source. It is shown to the
                // user and written to the exception log, and the method then returns normally with
                // whatever dt holds.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ReadAll_OrderChallanList_LR_Transport

        #endregion Public Methods

    }
}
