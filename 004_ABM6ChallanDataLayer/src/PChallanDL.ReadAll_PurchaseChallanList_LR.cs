/*
 * Loads a filtered list of purchase challans from MySQL into the caller's DataTable. The query
 * joins each challan master row with its account, account detail, branch and transaction rows, and
 * adds derived columns such as pending amounts. It then appends one WHERE clause for each filter
 * field in the InvoiceFilter that is set. Text filters are bound through a list of MySqlParameter
 * objects; numeric and date filters are written straight into the SQL. The code relies on members
 * shared across the partial class: cn, objCmp, Company, oGlobal and LogMessage. Errors are shown
 * and logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Item;
using Weldano;
using System.Data.SqlClient;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {



        /// <summary>
        /// Called with EditId 0 for a date-range listing. A nonzero EditId narrows the result to
        /// that single challan id, but every other set filter still applies.
        /// </summary>
        public void ReadAll_PurchaseChallanList_LR(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, long EditId)
        {
            try
            {
                // The caller's table is replaced before any database work. If a later step throws,
                // the caller gets back an empty table rather than its old contents.
                dt = new DataTable();
                // Opens the connection into the shared cn field; the adapter below reads through
                // it.
                cn = objCmp.ConnectForReader(0);
                string strquery = System.Environment.NewLine;
                List<MySqlParameter> lstParams = new List<MySqlParameter>();


                // The dates are formatted as yyyy-MM-dd so MySQL can compare them as date literals
                // in the BETWEEN clause.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string RFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd");
                string RToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");


                // The whole grouped and ordered query is wrapped as the derived table A, and the
                // outer select returns all of its columns.
                strquery += " select * from ( " + System.Environment.NewLine;

                strquery += " select M.*,M.IM_RMClear R_ManualClear,M.IM_RClear R_Clear, M.IM_CommId AgentCommId,M.IM_Pcs Pcs,M.IM_Mtrs Mtrs,  " + System.Environment.NewLine;
                strquery += " IFNULL(M.IM_GrAmt,0) SRAmt,IFNULL(M.IM_NetAMT,0)   RcvdAmount,M.IM_VchNo VchNo,M.IM_RcvdDate R_Date,  " + System.Environment.NewLine;
                // PendingAmt is the bill amount minus the goods-return and net amounts, with nulls
                // counted as 0. For example, 1000 - (100 + 0) = 900. FPending also subtracts
                // IM_CommAMt, so a commission of 50 gives 850.
                strquery += " M.IM_BillAmt BillAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0)) - IM_CommAMt) FPending,IM_Charges11Amt TcsAmt," + System.Environment.NewLine;
                // GRAmt and DiscAmt both read IM_Chrg2Amt, so the two columns always hold the same
                // value.
                strquery += " ifnull(M.IM_Chrg2Amt,0) GRAmt,ifnull(M.IM_Chrg2Amt,0) DiscAmt,ifnull(M.IM_Chrg3Amt,0) RDAmt,ifnull(M.IM_Chrg1Amt,0) BankCashAmt, " + System.Environment.NewLine;
                strquery += " A.Am_AccName CustName , C.AD_City City,C.AD_CGSTNo CustGSTNo, " + System.Environment.NewLine;
                strquery += " D.BM_AccName SalesAcc " + System.Environment.NewLine;

                // These comma joins are inner joins. A challan with no matching account, account
                // detail or branch row drops out of the list.
                strquery += " from purchasechallan_master M , account_master A,  purchasechallan_transaction IT, " + System.Environment.NewLine;
                strquery += " account_detail C,branch_master D" + System.Environment.NewLine;
                strquery += " where M.IM_id = IT.IT_Id and M.IM_CustId=A.AM_AccId  " + System.Environment.NewLine;

                strquery += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.BM_AccID " + System.Environment.NewLine;
                // Id

                if (EditId != 0)
                {
                    // The id is appended as a number. This branch skips both the year filter and
                    // the date-range filter.
                    strquery += " and M.IM_Id = " + EditId + " " + System.Environment.NewLine;
                }
                else
                {
                    //Year

                    if (Company.FromDate <= ObjInvoiceFilter.FromDate & ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        // The year restriction is added only when the requested range lies inside
                        // the company's FromDate and ToDate. A range that crosses those bounds
                        // searches all years.
                        strquery += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    // Date

                    strquery += " And  date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + System.Environment.NewLine;
                }
                // CustId
                if (ObjInvoiceFilter.CustId != 0)
                {
                    // A value of 0 means no customer filter. The same rule holds for the HasteId
                    // and Cust2Id checks below.
                    strquery += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + System.Environment.NewLine;
                }

                // HasteId
                if (ObjInvoiceFilter.HasteId != 0)
                {
                    strquery += " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + System.Environment.NewLine;
                }

                // Cust2 Id
                if (ObjInvoiceFilter.Cust2Id != 0)
                {
                    strquery += " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + System.Environment.NewLine;
                }
              
                // AB Discount
                string[] validSigns = { "=", "<", ">", "<=", ">=", "<>", "!=" };
                // The sign must be one of the listed comparison operators after trimming. For
                // example, ">=" with a Discper of 5 appends "and C.AD_Discount >= 5". A negative
                // Discper skips this filter.
                if (ObjInvoiceFilter.Discper >= 0 & ObjInvoiceFilter.DiscSign != null && validSigns.Contains(ObjInvoiceFilter.DiscSign.Trim()))
                {
                    strquery += " and C.AD_Discount  " + ObjInvoiceFilter.DiscSign + " " + ObjInvoiceFilter.Discper + "" + System.Environment.NewLine;
                }

                // Only positive agent ids filter, so 0 and negative values mean all agents.
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strquery += " and M.IM_AgentId="+ ObjInvoiceFilter.AgentId + System.Environment.NewLine;
                }

                // Invoice Type
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    // Each text filter below is added only when it is non-null and non-empty. Its
                    // value goes in as a named parameter, and each name is used once.
                    strquery += " and M.IM_Prefix = @InvType" + System.Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }
                // From
                if (ObjInvoiceFilter.From != null && ObjInvoiceFilter.From != "")
                {
                    strquery += " and M.IM_From = @From" + System.Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@From", ObjInvoiceFilter.From));
                }

                // To
                if (ObjInvoiceFilter.To != null && ObjInvoiceFilter.To != "")
                {
                    strquery += " and M.IM_To = @To" + System.Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@To", ObjInvoiceFilter.To));
                }

                // Truck Type
                if (ObjInvoiceFilter.TruckType != null && ObjInvoiceFilter.TruckType != "")
                {
                    strquery += " and M.IM_vehicleType = @TruckType" + System.Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@TruckType", ObjInvoiceFilter.TruckType));
                }

                // Note1
                if (ObjInvoiceFilter.Note1 != null && ObjInvoiceFilter.Note1 != "")
                {
                    strquery += " and M.IM_Note1 = @Note1" + System.Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@Note1", ObjInvoiceFilter.Note1));
                }

                

                // remove POS Invoice From Outstanding
                strquery += " and M.IM_Suffix != 'SR'  and M.IM_Prefix != 'SR'" + System.Environment.NewLine;


                // Voucher Numbers
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // Although the condition checks InvoiceNo, the bounds come from strStartNum
                    // and strEndNum. A null bound is sent as an empty string.
                    strquery += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + System.Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                //LR No
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    // The literal text "null" selects rows whose column holds a single space. The
                    // TransportName, DeliveryAt, DeliveryBy and City filters use the same
                    // convention.
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        strquery += " and IT.IT_Godown  = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        // The wildcard sits only in front, so this is a suffix match. For example,
                        // "45" matches "A1045" but not "4501".
                        strquery += " and IT.IT_Godown like CONCAT('%', @LRNo)" + System.Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                    }
                }

                //Transport
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        strquery += " and M.IM_Transport  = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        strquery += " and M.IM_Transport = @TransportName" + System.Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }

                if (ObjInvoiceFilter.BaleNo != null && ObjInvoiceFilter.BaleNo != "")
                {
                    // BaleNo is wrapped in wildcards on both sides, so any bale number that
                    // contains the text matches.
                    strquery += " and M.IM_BaleNo like CONCAT('%', @BaleNo, '%')" + System.Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@BaleNo", ObjInvoiceFilter.BaleNo));
                }

                // Only "Yes" and "No" add a condition, and any other value leaves the list
                // unfiltered. "Yes" keeps rows where IM_Charges11Amt is above 0, the column shown
                // as TcsAmt.
                if (ObjInvoiceFilter.TCSFlag != null)
                {
                    if (ObjInvoiceFilter.TCSFlag == "Yes")
                    {
                        strquery += " and M.IM_Charges11Amt > 0" + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.TCSFlag == "No")
                    {
                        strquery += " and M.IM_Charges11Amt = 0" + System.Environment.NewLine;
                    }
                }

                //GST Invoice Type

                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    strquery += " and M.IM_Remarks3 = @GstInvoiceType" + System.Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType));
                }

                //Local Outstation

                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    // "L" keeps rows whose IM_GIGST is 0, and "O" keeps rows where it is above 0.
                    // Any other value adds no condition.
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        strquery += " and M.IM_GIGST = 0" + System.Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.LocalOutStation == "O")
                    {
                        strquery += " and M.IM_GIGST > 0" + System.Environment.NewLine;
                    }
                }

                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        // DeliveryAt is matched exactly. DeliveryBy below uses a prefix LIKE
                        // instead.
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            strquery += " and M.IM_DeliveryAt  = ' ' " + System.Environment.NewLine;
                        }
                        else
                        {
                            strquery += " and M.IM_DeliveryAt = @DeliveryAt" + System.Environment.NewLine;
                            lstParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                        }
                    }
                }
                if (ObjInvoiceFilter.DeliveryBy != null)
                {
                    if (ObjInvoiceFilter.DeliveryBy.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryBy == "null")
                        {
                            strquery += " and M.IM_DeliverdBy  = ' ' " + System.Environment.NewLine;
                        }
                        else
                        {
                            strquery += " and M.IM_DeliverdBy like CONCAT(@DeliveryBy, '%')" + System.Environment.NewLine;
                            lstParams.Add(new MySqlParameter("@DeliveryBy", ObjInvoiceFilter.DeliveryBy.ToString()));
                        }
                    }
                }

                //TruckNo
                if (ObjInvoiceFilter.TruckNo != null && ObjInvoiceFilter.TruckNo != "")
                {
                    // A prefix match, so "GJ05" matches every vehicle number that starts with it.
                    strquery += " and M.IM_vehicleNo like CONCAT(@TruckNo, '%')" + System.Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@TruckNo", ObjInvoiceFilter.TruckNo));
                }

                //Amount  From
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    // The value -1 means no bound on that side. Both bounds are inclusive, so 500
                    // to 1000 keeps bills of exactly 500 and exactly 1000.
                    strquery += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "" + System.Environment.NewLine;
                }

                //Amt To
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strquery += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "" + System.Environment.NewLine;
                }
                //Cash/Credit
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strquery += " and M.IM_CashCredit = @CashCredit" + System.Environment.NewLine;
                    lstParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                //City
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strquery += " and C.AD_City  = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        strquery += " and C.AD_City = @City" + System.Environment.NewLine;
                        lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                // Sales Account
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    // The sales account and user ids are written as quoted literals. Only positive
                    // ids add a condition.
                    strquery += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + System.Environment.NewLine;
                }

                // For User
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strquery += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + System.Environment.NewLine;
                }


                // A challan with several transaction lines joins to several rows. Grouping by
                // IM_Id collapses them back to one row per challan.
                strquery += " group by M.IM_Id " + System.Environment.NewLine;
                // Rows are sorted by calendar day first, then by IM_InvNo within each day.
                strquery += " Order by date(M.IM_date), M.IM_InvNo  " + System.Environment.NewLine;
                strquery += "  )  A " + System.Environment.NewLine;

                MySqlDataAdapter da = new MySqlDataAdapter(strquery, cn);
                // Parameters are attached in the order their clauses were appended, and only for
                // filters that were actually set.
                foreach (MySqlParameter prm in lstParams)
                {
                    da.SelectCommand.Parameters.Add(prm);
                }

                // Fill runs the query and loads the result rows into dt, which the caller sees
                // through the ref argument.
                da.Fill(dt);



            }
            catch (Exception ex)
            {
                // The message records the class and method names plus the exception text and
                // source. It is shown to the user and written to the exception log, and then the
                // method returns normally with whatever dt holds.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
    }
}
