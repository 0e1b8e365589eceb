/*
 * Builds and runs MySQL queries over purchase bills and purchase lines for listing and stock
 * checks. The listing method composes a nested query. The inner select joins each purchase bill to
 * its supplier, agent, city and sales account and to stock totals, then applies the invoice
 * filter. The outer select left-joins returned metres, payments and returns, derives the pending
 * amount and fills the caller's DataTable. The other methods list open lines for an item, cut and
 * godown, total 'PR' metres for a case, and count uses of a bale number. Each stores its reader
 * connection in the shared field cn, and on an exception shows a message box, writes the exception
 * log and returns a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows;
using System.Windows.Forms;
using System.Reflection;


using LorraTor;
using Weldano;
using ABM6_Item;
using ABM6_Invoice.Defination;
using ABM6_Voucher;
using ABM6_Account;
using System.Data.Common;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {



        //Read All
        public void ReadAll_PurchaseList_BELVENO_Datatable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The connection goes into the shared field cn, which the adapter uses at the end
                // of the method.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand oCmd = new MySqlCommand();
                string Cmd = " " + Environment.NewLine;
                // The dates are formatted as yyyy-MM-dd so they can be compared as MySQL date
                // literals against date(M.IM_Date) further down.
                string FromDt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // PRMtrs comes from purchase_transaction metres, RcvdAmount from 'PYMT' references
                // and PrAmt from 'SR' references. ifnull turns a bill with no matching left-join
                // row into 0.
                Cmd = " select A.*,ifnull(C.PRMtrs,0) PRMtrs,ifnull(R.RcvdAmt,0) RcvdAmount,ifnull(SR.SrAmt,0) PrAmt,  " + Environment.NewLine;

                // PendingAmt is the bill amount minus payments minus returns. For example, a bill
                // of 10000 with 6000 paid and 1500 returned gives 2500, and a bill with no
                // reference rows gives 10000.
                Cmd = Cmd + " (A.IM_BillAmt-ifnull(R.RcvdAmt,0)-ifnull(SR.SrAmt,0)) PendingAmt  " + Environment.NewLine;
                
                // When a bill has no received stock, Rcvdmtrs falls back to 0.
                Cmd = Cmd + " from  ( select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,ifnull(tb.Rcvdmtrs,0)   Rcvdmtrs,  concat(M.IM_Prefix,'-',M.IM_InvoiceNo)InvoiceNo   " + Environment.NewLine;
                Cmd = Cmd + "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D,   " + Environment.NewLine;
                // Tb totals S_RcvdStock per purchase id, using only stock_master rows whose
                // voucher type is 'P'.
                Cmd = Cmd + " (select SUM(S.S_RcvdStock) Rcvdmtrs,S_Id  from  stock_master S where  S_VoucherType = 'P'   " + Environment.NewLine;
                // QtyType "S" counts only cleared stock rows. "C" and "P" instead compare the
                // totals with the billed metres further down.
                if (ObjInvoiceFilter.QtyType == "S")
                {
                    Cmd = Cmd + "  and S_Cleared = 'T' " + Environment.NewLine;
                }
                Cmd = Cmd + "   group by S_Id ) Tb  " + Environment.NewLine;
                Cmd = Cmd + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID and M.IM_Id = Tb.S_Id   " + Environment.NewLine;

                // A positive Id selects that one bill and skips every filter in the else branch,
                // including the date range. Only the BillType condition after the joins still
                // applies.
                if (ObjInvoiceFilter.Id > 0)
                {
                    Cmd = Cmd + " and IM_Id = " + ObjInvoiceFilter.Id + " " + Environment.NewLine;
                }
                else
                {
                    // FilterAccType decides which column CustId is matched against: "Supplier"
                    // uses IM_CustId and "Supp Agent" uses IM_AgentId. A CustId of 0, or any other
                    // FilterAccType, adds no account condition.
                    if (ObjInvoiceFilter.FilterAccType != null)
                    {
                        if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                        {
                            if (ObjInvoiceFilter.CustId != 0)
                            {
                                Cmd = Cmd + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + " " + Environment.NewLine;
                            }
                        }
                        else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                        {
                            if (ObjInvoiceFilter.CustId != 0)
                            {
                                Cmd = Cmd + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId + " " + Environment.NewLine;
                            }
                        }
                    }

                    // "C" keeps bills whose received metres reach the billed metres, and "P" keeps
                    // bills that fall short. For example, IM_Mtrs 500 with 480 received is kept
                    // only under "P".
                    if (ObjInvoiceFilter.QtyType == "C")
                    {
                        Cmd += " and tb.RcvdMtrs  >= M.IM_Mtrs ";
                    }
                    else if (ObjInvoiceFilter.QtyType == "P")
                    {
                        Cmd += " and tb.RcvdMtrs  < M.IM_Mtrs ";
                    }

                    // A non-empty InvoiceNo turns on the range test, but the bounds come from
                    // strStartNum and strEndNum. InvoiceNo must not be null, because ToString is
                    // called on it, and a null would end in the catch block.
                    if(ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    {
                        Cmd = Cmd + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum) " + Environment.NewLine;
                        oCmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                        oCmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                    }


                    if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                    {
                        Cmd = Cmd + " and M.IM_CustRefNo like @LRNo " + Environment.NewLine;
                        // The trailing % makes this a prefix match, so "AB" matches both "AB12"
                        // and "AB99".
                        oCmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                    }

                    if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                    {
                        // The transport name must match exactly; no wildcard is added.
                        Cmd = Cmd + " and M.IM_Transport = @Transport " + Environment.NewLine;
                        oCmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                    }
                    
                    if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        // The literal text "null" selects bills whose DeliveryAt holds a single
                        // space, not SQL NULL.
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            Cmd = Cmd + " and M.IM_DeliveryAt   = ' '  " + Environment.NewLine;
                        }
                        else
                        {
                            Cmd = Cmd + " and M.IM_DeliveryAt = @DeliveryAt " + Environment.NewLine;
                            oCmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                        }
                    }

                    if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                    {
                        // The GST invoice type is matched against IM_Remarks3.
                        Cmd = Cmd + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine ;
                        oCmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                    }

                    if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                    {
                        // "L" keeps bills with IM_GIGST equal to 0 and "O" keeps bills with
                        // IM_GIGST above 0. Any other value adds nothing.
                        if (ObjInvoiceFilter.LocalOutStation == "L")
                        {
                            Cmd = Cmd + " and M.IM_GIGST = 0" + Environment.NewLine;
                        }
                        else if (ObjInvoiceFilter.LocalOutStation == "O")
                        {
                            Cmd = Cmd + " and M.IM_GIGST > 0" + Environment.NewLine;
                        }
                    }


                    if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                    {
                        Cmd = Cmd + " and M.IM_Prefix = @InvType " + Environment.NewLine;
                        oCmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                    }

                    // -1 means no bound. Both bounds are inclusive, so AmountFrom 1000 with
                    // AmountTo 5000 keeps bill amounts from 1000 to 5000.
                    if (ObjInvoiceFilter.AmountFrom != -1)
                    {
                        Cmd = Cmd + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + " " + Environment.NewLine;
                    }

                    if (ObjInvoiceFilter.AmountTo != -1)
                    {
                        Cmd = Cmd + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + " " + Environment.NewLine;
                    }

                    if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                    {
                        Cmd = Cmd + " and M.IM_CashCredit = @CashCredit " + Environment.NewLine;
                        oCmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                    }

                    // As with DeliveryAt, the text "null" selects accounts whose city is a single
                    // space.
                    if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                    {
                        if (ObjInvoiceFilter.City == "null")
                        {
                            Cmd = Cmd + " and C.AD_City   = ' '  " + Environment.NewLine;
                        }
                        else
                        {
                            Cmd = Cmd + " and C.AD_City = @City " + Environment.NewLine;
                            oCmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                        }
                    }

                    // Only positive sales and user ids filter; 0 or a negative value means any.
                    if (ObjInvoiceFilter.SalesId > 0)
                    {
                        Cmd = Cmd + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + " " + Environment.NewLine;
                    }

                    if (ObjInvoiceFilter.UserId > 0)
                    {
                        Cmd = Cmd + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + " " + Environment.NewLine;
                    }

                    // The year restriction is added only when the requested range lies inside the
                    // company's period. A wider range can reach bills stored under other IM_Year
                    // values.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        Cmd = Cmd + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    // date() drops the time part, so every bill dated on ToDate is included.
                    Cmd = Cmd + "  and  date(M.IM_Date) BETWEEN  ('" + FromDt + "') and ('" + ToDt + "') " + Environment.NewLine;
                }

                // This closes derived table A. The joins that follow apply only to bills that
                // passed the inner filters.
                Cmd = Cmd + " ) A     " + Environment.NewLine;
                // C sums metres over every purchase_transaction row of a bill, with no IT_Remark3
                // condition.
                Cmd = Cmd + "  LEFT JOIN (select sum(IT_Mtrs) PRMtrs,IT_RefId from purchase_transaction  group by IT_RefId )C ON  C.IT_RefId = A.IM_ID     " + Environment.NewLine;
                Cmd = Cmd + "  LEFT JOIN (select R_RefId,sum(R_Amt) RcvdAmt from reference where R_Type = 'PYMT'  group by R_RefId ) R ON  R.R_RefId = A.IM_ID     " + Environment.NewLine;
                Cmd = Cmd + "  LEFT JOIN (select R_RefId,sum(R_Amt) SrAmt from reference where R_Type = 'SR'   group by R_RefId ) SR ON  SR.R_RefId = A.IM_ID     " + Environment.NewLine;


                // "Paid Bills" keeps bills whose payments plus returns cover the bill amount, and
                // every bill marked 'Cash'. For example, a 10000 bill with 7000 paid and 3000
                // returned counts as paid.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType == "Paid Bills")
                {
                    Cmd = Cmd + "  where   ((ifnull(R.RcvdAmt,0)  + ifnull(SR.SrAmt,0)) >= IM_BillAmt or A.IM_CashCredit = 'Cash') " + Environment.NewLine;
                }
                else if (ObjInvoiceFilter.BillType != null && (ObjInvoiceFilter.BillType == "UnPaid Bills" || ObjInvoiceFilter.BillType == "Due Bills"))
                {
                    // "UnPaid Bills" and "Due Bills" share one condition: not fully covered, not
                    // cash, and IM_RClear not 'T'. A null or any other BillType adds no where
                    // clause.
                    Cmd = Cmd + "  where   ((ifnull(R.RcvdAmt,0)  + ifnull(SR.SrAmt,0)) < IM_BillAmt and A.IM_CashCredit <> 'Cash' and IM_RClear <> 'T') " + Environment.NewLine;
                }
                Cmd = Cmd + " Order By A.IM_Date " + Environment.NewLine;

                oCmd.CommandText = Cmd;
                oCmd.Connection = cn;
                MySqlDataAdapter adp = new MySqlDataAdapter(oCmd);
                // Fill adds the result rows to dt, so a table that already holds rows keeps them.
                adp.Fill(dt);
            }
            catch (Exception Err)
            {
                // The log line names the class and method and carries the exception message and
                // source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Returns the lines of an item at a cut and godown whose IT_Remark3 is not 'PR' and that
        /// are not cleared, ordered by IT_Desc3, then IT_SrNo, then IT_Id. Only the id, metres,
        /// rate and IT_Desc3 are read from each row; Remark4 is set to an empty string.
        /// </summary>
        public List<InvoiceTransaction> ReadAll_CaseNo_valralin(long ItemId, string CutNo, string Godown, long GvId)
        {
            try
            {
                List<InvoiceTransaction> objList = new List<InvoiceTransaction>();
                cn = objCmp.ConnectForReader(0);

                // In MySQL, a row whose IT_Remark3 or IT_Cleared is NULL fails the != test, so
                // such rows are not returned either.
                string Cmd = "select * from purchase_transaction  where IT_Desc1 = @CutNo and IT_Desc2 = @Godown and IT_ItemId= " + ItemId + " and IT_Remark3 !='PR' and   IT_Cleared != 'T'";

                Cmd = Cmd + " Order by IT_Desc3,IT_SrNo,IT_Id";

                MySqlCommand cmd = new MySqlCommand(Cmd, cn);
                cmd.Parameters.AddWithValue("@CutNo", CutNo);
                cmd.Parameters.AddWithValue("@Godown", Godown);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    InvoiceTransaction obj = new InvoiceTransaction();

                    // A NULL in IT_Id, IT_Mtrs or IT_Rate becomes an empty string, and parsing it
                    // throws. The whole call then ends in the catch block and returns null.
                    obj.Id__IT_Id = long.Parse(dr["IT_Id"].ToString());
                    obj.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());

                    obj.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    obj.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    obj.Remark4__IT_Remark4 = "";
                    objList.Add(obj);
                }

                return objList;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null on failure and an empty list when nothing matches, so they must
                // check for both.
                return null;
            }
            finally
            {

            }

        }

        /// <summary>
        /// Sums the metres of 'PR' lines for one item, cut, godown and case, leaving out the line
        /// whose IT_Id is GvId. For example, 'PR' lines of 40 and 25 where the 25 line is GvId give
        /// 40.
        /// </summary>
        public double ReadAll_PurchasePendingQty_VALRALIN(long ItemId, string CutNo, string Godown, string CaseNo, long GvId)
        {
            try
            {
                double RcvdMtrs = 0;
                cn = objCmp.ConnectForReader(0);

                string Cmd = "select Sum(IT_Mtrs) RcvdMtrs from purchase_transaction  where IT_Desc1 = @CutNo and IT_Desc2 = @Godown and IT_Desc3 = @CaseNo and IT_ItemId= " + ItemId + " and IT_Remark3 = 'PR' and IT_Id  != " + GvId;

                MySqlCommand cmd = new MySqlCommand(Cmd, cn);
                cmd.Parameters.AddWithValue("@CutNo", CutNo);
                cmd.Parameters.AddWithValue("@Godown", Godown);
                cmd.Parameters.AddWithValue("@CaseNo", CaseNo);
                MySqlDataReader dr = cmd.ExecuteReader();
                // SUM always returns one row. With no matching lines its value is NULL, which
                // reads as an empty string, so RcvdMtrs stays 0.
                while (dr.Read())
                {
                    if (dr["RcvdMtrs"] != null && dr["RcvdMtrs"].ToString() != "")
                    {
                        RcvdMtrs = Convert.ToDouble(dr["RcvdMtrs"].ToString());
                    }
                }
                return RcvdMtrs;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An error also returns 0, which the caller cannot tell apart from a case with no
                // 'PR' metres.
                return 0;
            }
            finally
            {

            }

        }

        /// <summary>
        /// A bale number counts as a duplicate when another line for the same item in the current
        /// year already uses it. Passing the bill's Id (IT_Id, which joins the lines to their
        /// bill) leaves its own lines out of the count.
        /// </summary>
        public bool IsDuplicateBaleNo_VNT(string BaleNo, long ItemId, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Cmd = "";
                Cmd = " select Count(*) from purchase_transaction IT,purchase_master IM ";
                // Only bills of the current year are checked, so the same bale number in another
                // year does not count.
                Cmd = Cmd + " where IM.IM_Id = IT.IT_Id and IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                Cmd = Cmd + "  and IT_Remark1 = @BaleNo " ;
                // ItemId and Id are joined into the SQL text as numbers; only the bale number is
                // passed as a parameter.
                Cmd = Cmd + "  and IT_ItemId = " + ItemId + " and IT_Id != " + Id + " " ;
                MySqlCommand oCmd = new MySqlCommand(Cmd, cn);
                oCmd.Parameters.AddWithValue("@BaleNo", BaleNo);
                // ExecuteScalar returns the single Count(*) value, and any count above 0 means the
                // bale number is already used.
                int p = int.Parse(oCmd.ExecuteScalar().ToString().Trim());
                if (p == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an error the method returns false, the same result as a bale number that is
                // not in use.
                return false;
            }
            finally
            {

            }

        }
    }
}
