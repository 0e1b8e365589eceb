/*
 * Builds and runs MySQL queries that list challan_master rows with their customer, second
 * customer, city, GST number, branch and haste account names, and fills a caller-supplied
 * DataTable through a ref parameter. Each method adds one AND clause for each populated
 * InvoiceFilter field. Free-text values go into MySqlParameter objects, while numeric IDs, amounts
 * and the checked discount operator are spliced straight into the SQL text. The finished text and
 * parameter list then go to a MySqlDataAdapter on the shared cn connection taken from objCmp. Both
 * methods catch every exception, show and log it, and return without rethrowing.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ABM6_Account;
using LorraTor;
using ABM6_Voucher;
using MySql.Data.MySqlClient;
using System.Windows;
using System.Windows.Forms;
using ABM6_Reference;

using ABM6_Item;


namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Fills dt with one row per matching challan, plus derived amount and alias columns. A
        /// nonzero EditId narrows the result to that single IM_Id instead of the date and year
        /// limits. PendingMF and PendingInvoice accept "T" or "F" to filter the two clear flags,
        /// and any other value leaves those flags unfiltered.
        /// </summary>
        public  void ReadAll_ChallanList_LR(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, long EditId, string PendingMF, string PendingInvoice)
        {
            try
            {
                // The caller's table is always replaced before anything can throw, so rows from an
                // earlier call are never kept. After a failure the caller gets this new table,
                // empty or holding whatever Fill had loaded.
                dt = new DataTable();
                // The connection goes into the class-level cn field shared by the partial
                // ChallanDL class, and the adapter below runs the query on it.
                cn = objCmp.ConnectForReader(0);
                string qry = Environment.NewLine ?? "";
                List<MySqlParameter> prms = new List<MySqlParameter>();

                // Both dates are formatted as yyyy-MM-dd text so they can be compared as MySQL
                // date literals in the BETWEEN clause, even though the variable names say Num.
                string strStartNum = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd"); string strEndNum = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string strRFromDate = ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd"); string strRToDate = ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd");
                // The whole filtered and ordered query is wrapped as a derived table aliased A,
                // which is closed at the end of the method. Every column from the inner select
                // therefore reaches dt under its alias.
                qry = qry + " select * from ( " + Environment.NewLine;
                qry = qry + " select M.*,M.IM_RMClear R_ManualClear,M.IM_RClear R_Clear, M.IM_CommId AgentCommId,M.IM_Pcs Pcs,M.IM_Mtrs Mtrs,  " + Environment.NewLine;
                qry = qry + " IFNULL(M.IM_GrAmt,0) SRAmt,IFNULL(M.IM_NetAMT,0)   RcvdAmount,M.IM_VchNo VchNo,M.IM_RcvdDate R_Date,  " + Environment.NewLine;
                // PendingAmt is the bill amount minus the GR amount and net amount, with NULL
                // treated as 0. For example, BillAmt 1000, IM_GrAmt NULL and IM_NetAMT 600 give
                // 1000 - (0 + 600) = 400. FPending subtracts IM_CommAMt from that as well, so a
                // commission of 50 gives 350.
                qry = qry + " M.IM_BillAmt BillAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0)) - IM_CommAMt) FPending,IM_Charges11Amt TcsAmt," + Environment.NewLine;
                qry = qry + " ifnull(M.IM_Chrg2Amt,0) GRAmt,ifnull(M.IM_Chrg2Amt,0) DiscAmt,ifnull(M.IM_Chrg3Amt,0) RDAmt,ifnull(M.IM_Chrg1Amt,0) BankCashAmt, " + Environment.NewLine;
                qry = qry + " A.Am_AccName CustName ,B.AM_AccName Cust2Name, C.AD_City City,C.AD_CGSTNo CustGSTNo, " + Environment.NewLine;
                qry = qry + " D.BM_AccName SalesAcc ,E.AM_AccName HasteName " + Environment.NewLine;
                // Comma joins act as inner joins. A challan is listed only when its customer,
                // second customer, customer account_detail, sales branch and haste account all
                // have matching rows. Several account_detail rows for one customer would repeat
                // the challan.
                qry = qry + " from challan_master M , account_master A, account_master B, " + Environment.NewLine;
                qry = qry + " account_detail C,branch_master D,account_master E" + Environment.NewLine;
                qry = qry + " where  M.IM_CustId=A.AM_AccId  and M.IM_Cust2Id= B.Am_AccId  " + Environment.NewLine;
                qry = qry + " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.BM_AccID  and M.IM_HasteId= E.Am_AccId " + Environment.NewLine;
                // When editing a single challan, only its IM_Id is matched and the date and year
                // limits are skipped. Every other filter below, including the SR exclusion, is
                // still appended and can drop that challan.
                if (EditId != 0)
                    qry = qry + " and M.IM_Id = " + EditId + " " + Environment.NewLine;
                else
                {
                    // The year filter is added only when the requested range lies entirely inside
                    // the company period. A range that crosses either company boundary is limited
                    // by date alone, so rows from other years can appear.
                    if(LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        qry = qry + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    
                    // date() strips the time part of IM_Date, so the BETWEEN bounds take in every
                    // challan on both the first and last day.
                    qry = qry + " And  date(M.IM_Date) BETWEEN ('" + strStartNum + "') and ('" + strEndNum + "')" + Environment.NewLine;

                }

                // The customer, haste and second-customer IDs use 0 to mean no filter. Their
                // values are written into the SQL as numbers.
                if (ObjInvoiceFilter.CustId != 0)
                    qry = qry + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                if (ObjInvoiceFilter.HasteId != 0)
                    qry = qry + " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + Environment.NewLine;
                if (ObjInvoiceFilter.Cust2Id != 0)
                    qry = qry + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + Environment.NewLine;
                // The discount filter is added only for a non-negative Discper and a DiscSign that
                // matches one of the seven listed comparison operators after trimming. A negative
                // percentage or any other sign adds no discount condition. For example, DiscSign
                // ">=" with Discper 5 yields "C.AD_Discount >= 5".
                if (ObjInvoiceFilter.Discper >= 0 && ObjInvoiceFilter.DiscSign != null && new[] { "=", "<", ">", "<=", ">=", "<>", "!=" }.Contains(ObjInvoiceFilter.DiscSign.Trim()))
                    qry = qry + " and C.AD_Discount  " + ObjInvoiceFilter.DiscSign + " " + ObjInvoiceFilter.Discper + Environment.NewLine;
                // Only a positive AgentId filters; 0 and negative values list every agent.
                if (ObjInvoiceFilter.AgentId > 0)
                    qry = qry + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                // For each of these five text filters, a null or empty value is skipped, and a
                // given value must match the challan column exactly through a named parameter.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    qry = qry + " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }
                if (ObjInvoiceFilter.From != null && ObjInvoiceFilter.From != "")
                {
                    qry = qry + " and M.IM_From = @From" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@From", ObjInvoiceFilter.From));
                }
                if (ObjInvoiceFilter.To != null && ObjInvoiceFilter.To != "")
                {
                    qry = qry + " and M.IM_To = @To" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@To", ObjInvoiceFilter.To));
                }
                if (ObjInvoiceFilter.TruckType != null && ObjInvoiceFilter.TruckType != "")
                {
                    qry = qry + " and M.IM_vehicleType = @TruckType" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@TruckType", ObjInvoiceFilter.TruckType));
                }
                if (ObjInvoiceFilter.Note1 != null && ObjInvoiceFilter.Note1 != "")
                {
                    qry = qry + " and M.IM_Note1 = @Note1" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@Note1", ObjInvoiceFilter.Note1));
                }
                // This exclusion is appended on every call, so challans with SR in either the
                // prefix or the suffix never appear, even when requested by EditId.
                qry = qry + " and M.IM_Suffix != 'SR'  and M.IM_Prefix != 'SR'" + Environment.NewLine;
                
                // The range bounds come from strStartNum and strEndNum rather than from InvoiceNo
                // itself. A null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    qry = qry + " and M.IM_InvoiceNo between  (@InvNoFrom) and (@InvNoTo)" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@InvNoFrom", ObjInvoiceFilter.strStartNum ?? ""));
                    prms.Add(new MySqlParameter("@InvNoTo", ObjInvoiceFilter.strEndNum ?? ""));
                }

                // The literal text "null" is a sentinel meaning "blank": it matches rows whose LR
                // number is a single space. Any other value is a prefix match, so "12" matches
                // "123" and "12A". The value passes as a parameter, but any % or _ inside it still
                // acts as a LIKE wildcard.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        qry = qry + " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        qry = qry + " and M.IM_LRNo like CONCAT(@LRNo, '%')" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                    }
                }
                // OrderNo uses the same "null" sentinel, but its LIKE pattern anchors the end. For
                // example, "45" matches "A045" and "1245" but not "4512".
                if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo != "")
                {
                    if(ObjInvoiceFilter.OrderNo == "null")
                    {
                        qry = qry + " and M.IM_OrderNo  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        qry = qry + " and M.IM_OrderNo like CONCAT('%', @OrderNo)" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.OrderNo));
                    }
                }
                  
                // Transport uses the "null" sentinel for a single-space value and is otherwise an
                // exact match, not a LIKE pattern.
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        qry = qry + " and M.IM_Transport  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        qry = qry + " and M.IM_Transport = @TransportName" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }
                    
                // BaleNo has no sentinel and matches anywhere in the column, so "7" finds "17",
                // "70" and "A7B".
                if (ObjInvoiceFilter.BaleNo != null && ObjInvoiceFilter.BaleNo != "")
                {
                    qry = qry + " and M.IM_BaleNo like CONCAT('%', @BaleNo, '%')" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@BaleNo", ObjInvoiceFilter.BaleNo));
                }
                // The null check must come first, because the ToString() call inside would throw
                // on a null DeliveryAt. The "null" sentinel and exact match then work as for
                // Transport.
                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            qry = qry + " and M.IM_DeliveryAt  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            qry = qry + " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                            prms.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                        }
                    }
                }
                // The parameter is named DeliveryBy, but the column used is IM_DeliverdBy. Both
                // spellings must stay as they are for the query and parameter binding to agree.
                if (ObjInvoiceFilter.DeliveryBy != null)
                {
                    if (ObjInvoiceFilter.DeliveryBy.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryBy == "null")
                        {
                            qry = qry + " and M.IM_DeliverdBy  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            qry = qry + " and M.IM_DeliverdBy = @DeliveryBy" + Environment.NewLine;
                            prms.Add(new MySqlParameter("@DeliveryBy", ObjInvoiceFilter.DeliveryBy.ToString()));
                        }
                    }
                }
                // -1 disables each amount bound, and both bounds are inclusive. AmountFrom 0 with
                // AmountTo 5000 keeps bills from 0 to 5000, while AmountFrom -1 with AmountTo 5000
                // keeps every bill up to 5000.
                if (ObjInvoiceFilter.AmountFrom != -1)
                    qry = qry + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
                if (ObjInvoiceFilter.AmountTo != -1)
                    qry = qry + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    qry = qry + " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                // The city filter tests the joined account_detail row of the main customer, not a
                // challan column, and uses the same "null" sentinel for a single-space city.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        qry = qry + " and C.AD_City  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        qry = qry + " and C.AD_City = @City" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }
                // SalesId is written as a quoted literal, so MySQL converts it when comparing it
                // with IM_SalesAccId. 0 or a negative value leaves it unfiltered.
                if (ObjInvoiceFilter.SalesId > 0)
                    qry = qry + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;
                // Only an empty string skips this filter. A null DeliveryStatus passes the check
                // and is then bound as "", so it keeps only rows whose flag is empty.
                if (ObjInvoiceFilter.DeliveryStatus != "")
                {
                    qry = qry + " and M.IM_DeliveryPaidFlag = @DeliveryStatus" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@DeliveryStatus", ObjInvoiceFilter.DeliveryStatus ?? ""));
                }
                // PODStatus follows the same rule as DeliveryStatus. An empty string skips the
                // filter, while null becomes "" and matches only an empty IM_AONo.
                if (ObjInvoiceFilter.PODStatus != "")
                {
                    qry = qry + " and M.IM_AONo = @PODStatus" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@PODStatus", ObjInvoiceFilter.PODStatus ?? ""));
                }
                if (ObjInvoiceFilter.UserId > 0)
                    qry = qry + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'" + Environment.NewLine;
                // A null PendingMF passes the outer check but matches neither branch, so like any
                // value other than "T" or "F" it adds nothing.
                if (PendingMF != "")
                {
                    if (PendingMF == "T")
                        qry = qry + " and M.IM_RClear = 'T' " + Environment.NewLine;
                    else if (PendingMF == "F")
                        qry = qry + " and M.IM_RClear = 'F' " + Environment.NewLine;
                }
                // PendingInvoice works the same way, filtering IM_Cleared instead of IM_RClear.
                if (PendingInvoice != "")
                {
                    if (PendingInvoice == "T")
                        qry = qry + " and M.IM_Cleared = 'T' " + Environment.NewLine;
                    else if (PendingInvoice == "F")
                        qry = qry + " and M.IM_Cleared = 'F' " + Environment.NewLine;
                }

                // Rows are ordered by calendar day, and IM_InvNo breaks ties within the same day.
                qry = qry + " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;
                qry = qry + "  )  A " + Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(qry, cn);
                // Parameters are attached only after the SQL text is complete. Each placeholder is
                // added at most once, and its parameter is added in the same branch, so the names
                // always line up.
                da.SelectCommand.Parameters.AddRange(prms.ToArray());
                // Fill loads every row of the result set into dt, with column names taken from the
                // aliases in the select list.
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                // The message has the form "Err ~ <runtime class name> ~ <method name>() :
                // <exception message> Source : <source>". GetType() reports the runtime class,
                // which may differ from ChallanDL if a subclass calls this method.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The message box blocks the calling thread until it is dismissed, and the
                // exception is not rethrown. Callers therefore cannot tell a failure from an empty
                // result except through the log.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This function is used to read PendingChallanList for Order Bill and 
        /// return the datatable.
        /// </summary>
        public void ReadAll_PendingOrderChallan_LR_ForMF(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, long EditId, string PendingMF)
        {
            // Unlike ReadAll_ChallanList_LR, this query has no date or year limit, no computed
            // amount columns, and no delivery, POD, user or invoice-clear filters. EditId never
            // narrows the list on its own and only matters inside the PendingMF clause.
            try
            {
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string qry = Environment.NewLine ?? "";
                List<MySqlParameter> prms = new List<MySqlParameter>();

                string strStartNum = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd"); string strEndNum = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                qry = qry + " select * from ( " + Environment.NewLine;
                // Only the raw challan_master columns and the five joined names are returned.
                // Callers that need PendingAmt or the other aliases must use
                // ReadAll_ChallanList_LR.
                qry = qry + " select M.*, " + Environment.NewLine;
                qry = qry + " A.Am_AccName CustName ,B.AM_AccName Cust2Name, C.AD_City City,C.AD_CGSTNo CustGSTNo, " + Environment.NewLine;
                qry = qry + " D.BM_AccName SalesAcc ,E.AM_AccName HasteName " + Environment.NewLine;
                qry = qry + " from challan_master M , account_master A, account_master B, " + Environment.NewLine;
                qry = qry + " account_detail C,branch_master D,account_master E" + Environment.NewLine;
                qry = qry + " where  M.IM_CustId=A.AM_AccId  and M.IM_Cust2Id= B.Am_AccId  " + Environment.NewLine;
                qry = qry + " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.BM_AccID  and M.IM_HasteId= E.Am_AccId " + Environment.NewLine;

                // The shared filters from here through SalesId match ReadAll_ChallanList_LR clause
                // for clause. A change to one method's filter rules has to be repeated in the
                // other to keep the two lists consistent.
                if (ObjInvoiceFilter.CustId != 0)
                    qry = qry + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                if (ObjInvoiceFilter.HasteId != 0)
                    qry = qry + " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + Environment.NewLine;
                if (ObjInvoiceFilter.Cust2Id != 0)
                    qry = qry + " and M.IM_Cust2Id=" + ObjInvoiceFilter.Cust2Id + Environment.NewLine;
                if (ObjInvoiceFilter.Discper >= 0 && ObjInvoiceFilter.DiscSign != null && new[] { "=", "<", ">", "<=", ">=", "<>", "!=" }.Contains(ObjInvoiceFilter.DiscSign.Trim()))
                    qry = qry + " and C.AD_Discount  " + ObjInvoiceFilter.DiscSign + " " + ObjInvoiceFilter.Discper + Environment.NewLine;
                if (ObjInvoiceFilter.AgentId > 0)
                    qry = qry + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    qry = qry + " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }
                if (ObjInvoiceFilter.From != null && ObjInvoiceFilter.From != "")
                {
                    qry = qry + " and M.IM_From = @From" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@From", ObjInvoiceFilter.From));
                }
                if (ObjInvoiceFilter.To != null && ObjInvoiceFilter.To != "")
                {
                    qry = qry + " and M.IM_To = @To" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@To", ObjInvoiceFilter.To));
                }
                if (ObjInvoiceFilter.TruckType != null && ObjInvoiceFilter.TruckType != "")
                {
                    qry = qry + " and M.IM_vehicleType = @TruckType" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@TruckType", ObjInvoiceFilter.TruckType));
                }
                if (ObjInvoiceFilter.Note1 != null && ObjInvoiceFilter.Note1 != "")
                {
                    qry = qry + " and M.IM_Note1 = @Note1" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@Note1", ObjInvoiceFilter.Note1));
                }
                // As in the list query, challans marked SR in prefix or suffix are always
                // excluded, even when they are linked through EditId below.
                qry = qry + " and M.IM_Suffix != 'SR'  and M.IM_Prefix != 'SR'" + Environment.NewLine;

                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    qry = qry + " and M.IM_InvoiceNo between  (@InvNoFrom) and (@InvNoTo)" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@InvNoFrom", ObjInvoiceFilter.strStartNum ?? ""));
                    prms.Add(new MySqlParameter("@InvNoTo", ObjInvoiceFilter.strEndNum ?? ""));
                }

                // The "null" sentinel and the prefix, suffix, substring and exact matching rules
                // below work exactly as in ReadAll_ChallanList_LR.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        qry = qry + " and M.IM_LRNo  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        qry = qry + " and M.IM_LRNo like CONCAT(@LRNo, '%')" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                    }
                }
                if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo != "")
                {
                    if (ObjInvoiceFilter.OrderNo == "null")
                    {
                        qry = qry + " and M.IM_OrderNo  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        qry = qry + " and M.IM_OrderNo like CONCAT('%', @OrderNo)" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.OrderNo));
                    }
                }

                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        qry = qry + " and M.IM_Transport  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        qry = qry + " and M.IM_Transport = @TransportName" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }

                if (ObjInvoiceFilter.BaleNo != null && ObjInvoiceFilter.BaleNo != "")
                {
                    qry = qry + " and M.IM_BaleNo like CONCAT('%', @BaleNo, '%')" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@BaleNo", ObjInvoiceFilter.BaleNo));
                }
                if (ObjInvoiceFilter.DeliveryAt != null)
                {
                    if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryAt == "null")
                        {
                            qry = qry + " and M.IM_DeliveryAt  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            qry = qry + " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                            prms.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                        }
                    }
                }
                if (ObjInvoiceFilter.DeliveryBy != null)
                {
                    if (ObjInvoiceFilter.DeliveryBy.ToString() != "")
                    {
                        if (ObjInvoiceFilter.DeliveryBy == "null")
                        {
                            qry = qry + " and M.IM_DeliverdBy  = ' ' " + Environment.NewLine;
                        }
                        else
                        {
                            qry = qry + " and M.IM_DeliverdBy = @DeliveryBy" + Environment.NewLine;
                            prms.Add(new MySqlParameter("@DeliveryBy", ObjInvoiceFilter.DeliveryBy.ToString()));
                        }
                    }
                }
                if (ObjInvoiceFilter.AmountFrom != -1)
                    qry = qry + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
                if (ObjInvoiceFilter.AmountTo != -1)
                    qry = qry + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    qry = qry + " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    prms.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        qry = qry + " and C.AD_City  = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        qry = qry + " and C.AD_City = @City" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }
                if (ObjInvoiceFilter.SalesId > 0)
                    qry = qry + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + Environment.NewLine;
                // PendingMF empty or other than "T" or "F" adds no flag condition at all, and
                // EditId is then ignored completely.
                if (PendingMF != "")
                {
                    if (PendingMF == "T")
                    {
                        // The parentheses keep the OR inside this clause, so every filter ANDed
                        // earlier still applies to both alternatives. With EditId 0, only challans
                        // whose IM_RClear is 'T' are kept.
                        qry += " and ( M.IM_RClear = 'T' ";
                        // A positive EditId also keeps any challan referenced as IT_ChallanId by
                        // purchasechallan_transaction rows whose IT_Id equals EditId, whatever its
                        // IM_RClear value. EditId is spliced into the subquery as a number.
                        if (EditId > 0)
                            qry = qry + "  or M.IM_Id in (select IT_ChallanId from purchasechallan_transaction where IT_Id = " + EditId + ") ";
                        qry = qry + " ) " + Environment.NewLine;
                    }   
                    else if (PendingMF == "F")
                    {
                        // A NULL IM_RClear makes "!= 'T'" unknown in SQL, so such rows are left
                        // out unless the EditId subquery brings them back.
                        qry += " and ( M.IM_RClear != 'T' ";
                        if (EditId > 0)
                            qry = qry + "  or M.IM_Id in (select IT_ChallanId from purchasechallan_transaction where IT_Id = " + EditId + ") ";
                        qry = qry + " ) " + Environment.NewLine;
                    }
                        
                }

                // The ordering, derived-table wrapping, parameter binding and error handling that
                // follow mirror ReadAll_ChallanList_LR, so the two methods fill dt and report
                // failures the same way.
                qry = qry + " Order by date(M.IM_date), M.IM_InvNo  " + Environment.NewLine;
                qry = qry + "  )  A " + Environment.NewLine;
                MySqlDataAdapter da = new MySqlDataAdapter(qry, cn);
                da.SelectCommand.Parameters.AddRange(prms.ToArray());
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
