/*
 * Builds and runs one MySQL report query that lists orders joined to their customer, second
 * customer, customer detail, sales branch and haste account, then attaches the challan numbers
 * recorded against each order. ReadAll_OrderChallanList_LR adds one SQL fragment to a single
 * string for each populated field of the InvoiceFilter, and registers a command parameter next to
 * each placeholder it adds. The filtered, sorted order set becomes a derived table that is
 * left-joined to challan_master grouped by order id. MySqlDataAdapter then fills the caller's
 * table. Failures are shown in a message box and written to the exception log instead of being
 * thrown.
 */
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using System.Data;
using ABM6_Account.DataLayer;
using LorraTor;
using System;
using Microsoft.VisualBasic;


namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
     #region Region " Reports "

        /// <summary>
        /// Whatever table the caller passed through dt is replaced by a fresh one. A non-zero
        /// EditId narrows the report to that one order and skips the year and date-range
        /// conditions, but every other filter still applies. On any exception dt may come back
        /// empty, and no error reaches the caller.
        /// </summary>
        public void ReadAll_OrderChallanList_LR(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, long EditId)
        {
            string strSQL;

            try
            {
                dt = new DataTable();
                // The connection is attached to cmd only after the full text is built, so every
                // AddWithValue call below must go to this same cmd object.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();

                strSQL = "" + Environment.NewLine;
                // Dates are formatted as yyyy-MM-dd, the form MySQL reads as a date literal when
                // they are placed inside quotes below.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string RFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string RToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");

                strSQL = strSQL + " select * from ( " + Environment.NewLine;

                // The aliases expose raw order columns under report names such as R_Clear and Pcs,
                // while M.* still returns every order column under its own name.
                strSQL = strSQL + " select M.*,M.IM_RMClear R_ManualClear,M.IM_RClear R_Clear, M.IM_CommId AgentCommId,M.IM_Pcs Pcs,M.IM_Mtrs Mtrs,  " + Environment.NewLine;
                strSQL = strSQL + " IFNULL(M.IM_GrAmt,0) SRAmt,IFNULL(M.IM_NetAMT,0)   RcvdAmount,M.IM_VchNo VchNo,M.IM_RcvdDate R_Date,  " + Environment.NewLine;
                // PendingAmt is the bill amount minus the goods-return and received amounts, with
                // nulls in those two counted as zero. FPending also subtracts IM_CommAMt. For
                // example, bill 1000, GrAmt 200, NetAMT 300 and CommAMt 50 give PendingAmt 500 and
                // FPending 450. IM_CommAMt is not wrapped in IFNULL, so a null there makes
                // FPending null.
                strSQL = strSQL + " M.IM_BillAmt BillAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0)) - IM_CommAMt) FPending,IM_Charges11Amt TcsAmt," + Environment.NewLine;
                // IM_Chrg2Amt is returned twice, as GRAmt and as DiscAmt, with null turned into
                // zero.
                strSQL = strSQL + " ifnull(M.IM_Chrg2Amt,0) GRAmt,ifnull(M.IM_Chrg2Amt,0) DiscAmt,ifnull(M.IM_Chrg3Amt,0) RDAmt,ifnull(M.IM_Chrg1Amt,0) BankCashAmt, " + Environment.NewLine;
                strSQL = strSQL + " A.Am_AccName CustName ,B.AM_AccName Cust2Name, C.AD_City City,C.AD_CGSTNo CustGSTNo, " + Environment.NewLine;
                strSQL = strSQL + " D.BM_AccName SalesAcc ,E.AM_AccName HasteName " + Environment.NewLine;
                // The comma joins work as inner joins through the where clause, so an order is
                // listed only when its customer, second customer, customer detail, sales branch
                // and haste account all have matching rows. account_master appears three times, as
                // A, B and E, because three order columns point into it.
                strSQL = strSQL + " from order_master M , account_master A, account_master B, " + Environment.NewLine;
                strSQL = strSQL + " account_detail C,branch_master D,account_master E" + Environment.NewLine;
                strSQL = strSQL + " where  M.IM_CustId=A.AM_AccId  and M.IM_Cust2Id= B.Am_AccId  " + Environment.NewLine;
                strSQL = strSQL + " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.BM_AccID  and M.IM_HasteId= E.Am_AccId " + Environment.NewLine;

                if (EditId != 0)
                {
                    strSQL = strSQL + " and M.IM_Id = " + EditId + " " + Environment.NewLine;
                }
                else
                {

                    // The year condition is added only when the requested range lies wholly inside
                    // Company.FromDate to Company.ToDate. A range that reaches outside it searches
                    // all years and relies on the dates alone. date() drops the time part, so
                    // BETWEEN takes in the whole ToDate day.
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                    { strSQL = strSQL + " And M.IM_Year = '" + objCmp.CurrentYear + "' "; }
                    strSQL = strSQL + " And  date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + Environment.NewLine;
                }

                // A zero customer, haste or second-customer id means no filter. Agent, sales and
                // user ids below use greater than zero, so negative values also turn those filters
                // off.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSQL = strSQL + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                }

                if (ObjInvoiceFilter.HasteId != 0)
                {
                    strSQL = strSQL + " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + Environment.NewLine;
                }

                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    strSQL = strSQL + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + Environment.NewLine;
                }

                // The comparison sign goes into the SQL text, so it is used only if, after
                // trimming, it is one of the seven listed operators. If it is not, or Discper is
                // negative, no discount condition is added. For example, DiscSign " >= " with
                // Discper 5 becomes "C.AD_Discount >= 5".
                if ((ObjInvoiceFilter.Discper >= 0) && (ObjInvoiceFilter.DiscSign != null)
                    && (Array.IndexOf(new string[] { "=", "<", ">", "<=", ">=", "<>", "!=" }, ObjInvoiceFilter.DiscSign.Trim()) >= 0))
                {
                    strSQL = strSQL + " and C.AD_Discount  " + ObjInvoiceFilter.DiscSign.Trim() + " " + ObjInvoiceFilter.Discper + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strSQL = strSQL + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                }

                // Text filters are skipped when null or empty. Each placeholder is added together
                // with its parameter in the same branch, so the command text and the parameter
                // list stay in step.
                if ((ObjInvoiceFilter.InvType != null) && (ObjInvoiceFilter.InvType != ""))
                {
                    strSQL = strSQL + " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }

                if ((ObjInvoiceFilter.From != null) && (ObjInvoiceFilter.From != ""))
                {
                    strSQL = strSQL + " and M.IM_From = @From" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@From", ObjInvoiceFilter.From);
                }

                if ((ObjInvoiceFilter.To != null) && (ObjInvoiceFilter.To != ""))
                {
                    strSQL = strSQL + " and M.IM_To = @To" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@To", ObjInvoiceFilter.To);
                }

                if ((ObjInvoiceFilter.TruckType != null) && (ObjInvoiceFilter.TruckType != ""))
                {
                    strSQL = strSQL + " and M.IM_vehicleType = @TruckType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@TruckType", ObjInvoiceFilter.TruckType);
                }

                if ((ObjInvoiceFilter.Note1 != null) && (ObjInvoiceFilter.Note1 != ""))
                {
                    strSQL = strSQL + " and M.IM_Note1 = @Note1" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@Note1", ObjInvoiceFilter.Note1);
                }

                // Orders whose prefix or suffix is SR are always left out, whether or not EditId
                // is set.
                strSQL = strSQL + " and M.IM_Suffix != 'SR'  and M.IM_Prefix != 'SR'" + Environment.NewLine;

                // The invoice-number range is applied whenever InvoiceNo's string form is
                // non-empty. The bounds come from strStartNum and strEndNum, and a null bound is
                // sent as an empty string.
                if ((ObjInvoiceFilter.InvoiceNo.ToString() != ""))
                {
                    strSQL = strSQL + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                }

                // The literal text "null" selects rows stored with a single space. Any other value
                // is a prefix match, so "12" also finds "123".
                if ((ObjInvoiceFilter.LRNo != null) && (ObjInvoiceFilter.LRNo != ""))
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        strSQL = strSQL + " and M.IM_LRNo  = ' ' " + Environment.NewLine; // in invoice... its blank not null
                    }
                    else
                    {
                        strSQL = strSQL + " and M.IM_LRNo like CONCAT(@LRNo, '%')" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                    }
                }

                // The same "null" convention applies to the transport name, but other values must
                // match exactly.
                if ((ObjInvoiceFilter.TransportName != null) && (ObjInvoiceFilter.TransportName.ToString() != ""))
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        strSQL = strSQL + " and M.IM_Transport  = ' ' " + Environment.NewLine; // in invoice... its blank not null
                    }
                    else
                    {
                        strSQL = strSQL + " and M.IM_Transport = @TransportName" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                    }
                }

                // The bale number may appear anywhere in IM_BaleNo, because the pattern is wrapped
                // in % on both sides.
                if ((ObjInvoiceFilter.BaleNo != null) && (ObjInvoiceFilter.BaleNo != ""))
                {
                    strSQL = strSQL + " and M.IM_BaleNo like CONCAT('%', @BaleNo, '%')" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@BaleNo", ObjInvoiceFilter.BaleNo);
                }

                // Only "Yes" and "No" add a condition, on whether the TCS amount is positive or
                // zero. Any other non-null value adds nothing.
                if (ObjInvoiceFilter.TCSFlag != null)
                {
                    if (ObjInvoiceFilter.TCSFlag == "Yes")
                    {
                        strSQL = strSQL + " and M.IM_Charges11Amt > 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.TCSFlag == "No")
                    {
                        strSQL = strSQL + " and M.IM_Charges11Amt = 0" + Environment.NewLine;
                    }
                }

                if ((ObjInvoiceFilter.GstInvoiceType != null) && (ObjInvoiceFilter.GstInvoiceType != ""))
                {
                    strSQL = strSQL + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }

                // "L" keeps orders with a zero IM_GIGST and "O" keeps those with a positive one.
                // Other values add nothing.
                if ((ObjInvoiceFilter.LocalOutStation != null) && (ObjInvoiceFilter.LocalOutStation != ""))
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strSQL = strSQL + " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strSQL = strSQL + " and M.IM_GIGST > 0" + Environment.NewLine;
                    }
                }

                // DeliveryAt and DeliveryBy below follow the transport rule: "null" selects a
                // single space and any other non-empty value must match exactly.
                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            strSQL = strSQL + " and M.IM_DeliveryAt  = ' ' " + Environment.NewLine; // in invoice... its blank not null
                        }
                        else
                        {
                            strSQL = strSQL + " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString());
                        }
                    }
                }

                if (ObjInvoiceFilter.DeliveryBy != null)
                {
                    if (ObjInvoiceFilter.DeliveryBy.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryBy == "null")
                        {
                            strSQL = strSQL + " and M.IM_DeliverdBy  = ' ' " + Environment.NewLine; // in invoice... its blank not null
                        }
                        else
                        {
                            strSQL = strSQL + " and M.IM_DeliverdBy = @DeliveryBy" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@DeliveryBy", ObjInvoiceFilter.DeliveryBy.ToString());
                        }
                    }
                }

                // -1 turns off each bound. Both bounds together form an inclusive range, so 500
                // and 2000 keep bills from 500 through 2000.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSQL = strSQL + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSQL = strSQL + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                }

                if ((ObjInvoiceFilter.CashCredit != null) && (ObjInvoiceFilter.CashCredit != ""))
                {
                    strSQL = strSQL + " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }

                // City is tested on the customer detail row C, and AccSubType below on the primary
                // customer account A, each with the same "null" convention.
                if ((ObjInvoiceFilter.City != null) && (ObjInvoiceFilter.City != ""))
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSQL = strSQL + " and C.AD_City  = ' ' " + Environment.NewLine; // in invoice... its blank not null
                    }
                    else
                    {
                        strSQL = strSQL + " and C.AD_City = @City" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }

                if (ObjInvoiceFilter.AccSubType != null)
                {
                    if (ObjInvoiceFilter.AccSubType.ToString() != "")
                    {
                        if (ObjInvoiceFilter.AccSubType == "null")
                        {
                            strSQL = strSQL + " and A.AM_SubType   = ' ' " + Environment.NewLine; // in invoice... its blank not null
                        }
                        else
                        {
                            strSQL = strSQL + " and A.AM_SubType = @AccSubType" + Environment.NewLine;
                            cmd.Parameters.AddWithValue("@AccSubType", ObjInvoiceFilter.AccSubType);
                        }
                    }
                }

                // The sales and user ids are written inside quotes, and MySQL converts the quoted
                // number when it compares it with the column.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSQL = strSQL + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSQL = strSQL + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine;
                }

                // "Y" keeps orders whose challan is marked received. Any other non-empty value
                // keeps rows not equal to 'Y', and under SQL comparison that also drops rows where
                // the column is null.
                if (ObjInvoiceFilter.ChallanRcvd != null)
                {
                    if (ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                    {
                        if (ObjInvoiceFilter.ChallanRcvd == "Y")
                        {
                            strSQL = strSQL + " and M.IM_RcvdChallan = 'Y'" + Environment.NewLine;
                        }
                        else
                        {
                            strSQL = strSQL + " and M.IM_RcvdChallan != 'Y'" + Environment.NewLine;
                        }
                    }
                }

                // A null FormRcvd is replaced in the caller's filter object itself, so the string
                // tests below can run. "A" tests the customer detail's tax form, while "R" and "P"
                // test the order's received-form flag.
                if (ObjInvoiceFilter.FormRcvd == null)
                    ObjInvoiceFilter.FormRcvd = "";

                if (ObjInvoiceFilter.FormRcvd.ToString() == "A")
                {
                    strSQL = strSQL + " and C.AD_TaxForm != ''";
                }
                else if (ObjInvoiceFilter.FormRcvd.ToString() == "R")
                {
                    strSQL = strSQL + " and M.IM_RcvdForm = 'T' ";
                }
                else if (ObjInvoiceFilter.FormRcvd.ToString() == "P")
                {
                    strSQL = strSQL + " and M.IM_RcvdForm != 'T' ";
                }

                // "Due Bills" keeps orders whose date plus IM_PymtDays is on or before DueDate, so
                // an order with 30 payment days is due 30 days after its date. It also gets the
                // unpaid condition further down. "ManualClear Bill" keeps only manually cleared
                // orders.
                if ((ObjInvoiceFilter.BillType != null) && (ObjInvoiceFilter.BillType != ""))
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strSQL = strSQL + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy-MM-dd") + "' " + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.BillType == "ManualClear Bill")
                    {
                        strSQL = strSQL + " and M.IM_RMClear = 'T' " + Environment.NewLine;
                    }
                }

                // "T" keeps orders with a positive IM_GDiscAmt and "F" keeps those where it is
                // zero. Other values add nothing.
                if ((ObjInvoiceFilter.strDiscounted != null) && (ObjInvoiceFilter.strDiscounted != ""))
                {
                    if (ObjInvoiceFilter.strDiscounted == "T")
                        strSQL = strSQL + " and M.IM_GDiscAmt > 0 " + Environment.NewLine;
                    else if (ObjInvoiceFilter.strDiscounted == "F")
                        strSQL = strSQL + " and M.IM_GDiscAmt = 0 " + Environment.NewLine;
                }

                // "T" keeps orders that have a commission id and "F" keeps those whose commission
                // id is zero.
                if ((ObjInvoiceFilter.CommFlag != null) && (ObjInvoiceFilter.CommFlag == "T"))
                {
                    strSQL = strSQL + " and M.IM_CommId > 0 " + Environment.NewLine;
                }
                else if ((ObjInvoiceFilter.CommFlag != null) && (ObjInvoiceFilter.CommFlag == "F"))
                {
                    strSQL = strSQL + " and M.IM_CommId = 0 " + Environment.NewLine;
                }


                // A bill counts as paid when received plus goods-return covers the bill, or it is
                // a cash sale, or it is flagged cleared. For example, bill 1000 with NetAmt 600
                // and GrAmt 400 counts as paid. UnPaid, Due and Till Due use the exact negation.
                // The sum here is not wrapped in IFNULL, so a null in either amount leaves the row
                // out of both sets.
                if ((ObjInvoiceFilter.BillType != null) && (ObjInvoiceFilter.BillType == "Paid Bills"))
                {
                    strSQL = strSQL + "  and   ((M.IM_NetAmt + M.IM_GrAmt) >= IM_BillAmt or M.IM_CashCredit = 'Cash' or IM_RClear = 'T') " + Environment.NewLine;
                }
                else if (((ObjInvoiceFilter.BillType != null) && (ObjInvoiceFilter.BillType == "UnPaid Bills")) ||
                         ((ObjInvoiceFilter.BillType != null) && (ObjInvoiceFilter.BillType == "Due Bills")) ||
                         ((ObjInvoiceFilter.BillType != null) && (ObjInvoiceFilter.BillType == "Till Due")))
                {
                    strSQL = strSQL + "  and  ((M.IM_NetAmt + M.IM_GrAmt) < IM_BillAmt and M.IM_CashCredit <> 'Cash' and IM_RClear <> 'T') " + Environment.NewLine;
                }
                else if ((ObjInvoiceFilter.BillType != null) && (ObjInvoiceFilter.BillType == "PartPaid Bills"))
                {
                    // Part-paid means some payment but less than the bill. It has no cash or
                    // cleared test, so a cash sale can still appear here.
                    strSQL = strSQL + "  and  ((M.IM_NetAmt + M.IM_GrAmt) >0 and (M.IM_NetAmt + M.IM_GrAmt) < IM_BillAmt) " + Environment.NewLine;
                }

                // "N" sorts by invoice number first and then date. Any other value, including
                // null, sorts by date first.
                if ((ObjInvoiceFilter.OrderByFlag != null) && (ObjInvoiceFilter.OrderByFlag == "N"))
                {
                    strSQL = strSQL + " Order by M.IM_InvNo,date(M.IM_date)  " + Environment.NewLine;
                }
                else
                {
                    strSQL = strSQL + " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;
                }

                // The derived order set is named A. This is a separate name from the customer
                // alias A used inside it.
                strSQL = strSQL + "  )  A " + Environment.NewLine;

                strSQL = strSQL + "  left join " + Environment.NewLine;
                // challan_master is reduced to one row per order, with that order's IM_InvoiceNo
                // values joined by commas as LRNo. The left join keeps orders with no challan,
                // giving them null LRNo and LRdate. Challans whose IM_OrderId is zero or less
                // never attach to an order.
                strSQL = strSQL + "  (select group_concat(IM_InvoiceNo) LRNo,IM_Date LRdate ,IM_OrderId from challan_master where IM_OrderId > 0 group by IM_OrderId) " + Environment.NewLine;
                strSQL = strSQL + " B on A.IM_Id = B.IM_OrderId " + Environment.NewLine;

                cmd.CommandText = strSQL;
                cmd.Connection = cn;
                MySqlDataAdapter adapter = new MySqlDataAdapter(cmd);
                adapter.Fill(dt);
            }
            catch (Exception e)
            {
                // The message holds the runtime type name, the method name, the exception text and
                // its source. It is shown to the user first and then written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion
    }
}
