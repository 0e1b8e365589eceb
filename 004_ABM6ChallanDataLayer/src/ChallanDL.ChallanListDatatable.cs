/*
 * Builds filtered MySQL queries over challan_master joined to account tables and fills a
 * caller-supplied DataTable with the matching challans. It also saves a challan header together
 * with its two lists of detail rows. Both list readers work the same way: they get a reader
 * connection from objCmp into the shared cn member, build the SQL text while collecting
 * MySqlParameter objects, and then run it through a MySqlDataAdapter into dt. Save_LR writes the
 * header through ObjAmiDL.Save first, then writes its ItemDetail and ItemDetail1 rows keyed by the
 * header Id, replacing the stored rows on edit. Every method catches all exceptions, shows and
 * logs a message, and returns null or 0.
 */
using LorraTor;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ABM6_Challan.Defination;
using Weldano;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Fills dt with challan rows plus customer, agent, haste and city names. When EditId holds
        /// comma-separated ids it reads those challans, and when EditId is "0" it reads by the
        /// filter's criteria; in both modes the filter's date range and the optional year clause
        /// still apply. The rows come back through dt, and the returned list is non-null on success
        /// and null after an error, so null is how a caller detects failure.
        /// </summary>
        public List<Challan> ReadAll_ChallanList_Datatable_271120(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter, string EditId)
        

        {
            try
            {
                // cn is a member rather than a local, so this assignment replaces whatever
                // connection an earlier call left there.
                cn = objCmp.ConnectForReader(0);

                List<Challan> ChallanList = new List<Challan>();
                List<MySqlParameter> prms = new List<MySqlParameter>();
                string sql = "";
                // Dates are formatted as yyyy-MM-dd so they compare as MySQL date literals against
                // date(M.IM_Date) at the end of the query. The time part of FromDate and ToDate is
                // dropped, so the range covers both whole days.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                sql += " select IM_Id,IM_Prefix,IM_Category,IM_InvoiceNo,IM_Date,IM_ChallanNo,IM_ChallanDate,IM_LrNo,IM_LrDate,IM_Transport,IM_GTotalAmt01,IM_GDiscAmt,IM_GTaxable,IM_GCGST,IM_GSGST,IM_GIGST,IM_GST,IM_BillAmt,IM_ScommType,IM_AgentCommPer,IM_CashCredit,IM_BaleNo,IM_NoofBale,IM_OrderNo,IM_OrderDate,IM_DeliveryAt,IM_Remarks2,IM_Remarks1,IM_RcvdChallan,IM_Cleared,IM_RMClear,IM_HasteId,IM_CustId,IM_Year, A.AM_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,E.AM_AccName HasteName ";
                // The comma joins act as inner joins, so a challan is listed only if its customer,
                // agent and haste accounts and the customer's account_detail row all exist. The
                // WHERE text is left open so that each later clause can start with and.
                sql += "  from challan_master M, account_master A, account_master B,account_detail C,account_master E ";
                sql += " where ";
                sql += "  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   and  M.IM_HasteId = E.AM_AccId " + Environment.NewLine;
                // Any EditId other than "0" skips every filter in the else branch. The string is
                // split on commas and each id gets its own parameter. For example, "12, 15" gives
                // IN (@EditId0,@EditId1), bound to "12" and "15" after Trim.
                if (EditId != "0")
                {
                    string[] ids = EditId.Split(',');
                    List<string> idNames = new List<string>();
                    for (int i = 0; i < ids.Length; i++)
                    {
                        idNames.Add("@EditId" + i);
                        prms.Add(new MySqlParameter("@EditId" + i, ids[i].Trim()));
                    }
                    sql = sql + "  and  M.IM_Id in (" + string.Join(",", idNames) + ") " + Environment.NewLine;
                }
                else
                {

                    // FilterAccType picks which account column CustId is matched against. A CustId
                    // of 0, or an account type other than Customer, Agent or Haste, adds no
                    // account clause.
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                            sql = sql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                            sql = sql + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                            sql = sql + " and M.IM_HasteId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                    }
                    // InvoiceNo only decides whether the range is applied; the bounds themselves
                    // come from strStartNum and strEndNum, and BETWEEN includes both ends.
                    if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    {
                        
                        sql = sql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                        prms.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                    }

                    if (ObjInvoiceFilter.OrderNo != null)
                    {
                        if (ObjInvoiceFilter.OrderNo.ToString() != "")
                        {
                            // The value is wrapped in % on both sides, so any order number
                            // containing the text matches.
                            sql = sql + " and M.IM_OrderNo like @OrderNo";
                            prms.Add(new MySqlParameter("@OrderNo", "%" + ObjInvoiceFilter.OrderNo.ToString() + "%"));
                        }
                    }
                    if (ObjInvoiceFilter.City != null)
                    {
                        if (ObjInvoiceFilter.City.ToString() != "")
                        {
                            // The literal text "null" means "match rows whose city is blank"
                            // (compared against ' '). The same marker works for LRNo,
                            // TransportName, Note1 and CustomerType below.
                            if (ObjInvoiceFilter.City == "null")
                            {
                                sql = sql + " and C.AD_City = ' ' ";
                            }
                            else
                            {
                                sql = sql + " and C.AD_City= @City";
                                prms.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                            }
                        }
                    }
                    if (ObjInvoiceFilter.LRNo != null)
                    {
                        if (ObjInvoiceFilter.LRNo != "")
                        {
                            if (ObjInvoiceFilter.LRNo == "null")
                            {
                                sql = sql + " and M.IM_LRNo  = ' ' ";
                            }
                            else
                            {
                                // Only a trailing % is added, so this is a prefix match: "45"
                                // finds "452" but not "145".
                                sql = sql + " and M.IM_LRNo like @LRNo";
                                prms.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                            }
                        }
                    }
                    if (ObjInvoiceFilter.TransportName != null)
                    {
                        if (ObjInvoiceFilter.TransportName != "")
                        {
                            if (ObjInvoiceFilter.TransportName == "null")
                            {
                                sql = sql + " and M.IM_Transport  = ' ' ";
                            }
                            else
                            {
                                sql = sql + " and M.IM_Transport = @TransportName";
                                prms.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName));
                            }
                        }
                    }

                    if (ObjInvoiceFilter.Note1 != null)
                    {
                        if (ObjInvoiceFilter.Note1.ToString() != "")
                        {
                            if (ObjInvoiceFilter.Note1 == "null")
                            {
                                sql = sql + " and M.IM_Note1  = ' ' " + Environment.NewLine;
                            }
                            else
                            {
                                sql = sql + " and M.IM_Note1 = @Note1" + Environment.NewLine;
                                prms.Add(new MySqlParameter("@Note1", ObjInvoiceFilter.Note1.ToString()));
                            }
                        }
                    }
                    // -1 means "no bound" for both amount limits. Any other number, including 0,
                    // is written into the query as is, and both bounds are inclusive.
                    if (ObjInvoiceFilter.AmountFrom != -1)
                    {
                        sql = sql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                    }
                    if (ObjInvoiceFilter.AmountTo != -1)
                    {
                        sql = sql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                    }
                    if (ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)
                    {
                        sql = sql + " and M.IM_CashCredit = @CashCredit";
                        prms.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                    }

                    // Y selects received challans, and any other non-empty value selects challans
                    // whose flag is not Y. Rows with a NULL flag match neither branch, because an
                    // SQL comparison with NULL is never true.
                    if (ObjInvoiceFilter.ChallanRcvd != null)
                    {
                        if (ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                        {
                            if (ObjInvoiceFilter.ChallanRcvd == "Y")
                            {
                                sql += " and M.IM_RcvdChallan = 'Y'";
                            }
                            else
                            {
                                sql += " and M.IM_RcvdChallan != 'Y'";
                            }
                        }
                    }
                    if (ObjInvoiceFilter.Category != null)
                    {
                        if (ObjInvoiceFilter.Category.ToString() != "")
                        {
                            sql = sql + " and M.IM_Category= @Category";
                            prms.Add(new MySqlParameter("@Category", ObjInvoiceFilter.Category));
                        }
                    }
                    // Cleared is a char: T keeps cleared rows, F keeps rows not marked T (NULLs
                    // excluded, as above), and any other character adds no clause.
                    if (ObjInvoiceFilter.Cleared == 'T')
                    {
                        sql += " and M.IM_Cleared = 'T'";
                    }
                    else if (ObjInvoiceFilter.Cleared == 'F')
                    {
                        sql += " and M.IM_Cleared != 'T'";
                    }
                    // SubSalesManId filters on any non-zero value, while SalesId and UserId below
                    // filter only when they are positive.
                    if (ObjInvoiceFilter.SubSalesManId != 0)
                    {
                        sql = sql + " and M.IM_SubSalesManId=" + ObjInvoiceFilter.SubSalesManId;
                    }
                    if (ObjInvoiceFilter.SalesId > 0)
                    {
                        sql += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                    }
                    if (ObjInvoiceFilter.UserId > 0)
                    {
                        sql += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                    }

                    if (ObjInvoiceFilter.CustomerType != null)
                    {
                        if (ObjInvoiceFilter.CustomerType.ToString() != "")
                        {
                            // CustomerType is matched against the IM_Note3 column.
                            if (ObjInvoiceFilter.CustomerType == "null")
                            {
                                sql = sql + " and M.IM_Note3    = ' ' " + Environment.NewLine;
                            }
                            else
                            {
                                sql = sql + " and M.IM_Note3  = @CustomerType" + Environment.NewLine;
                                prms.Add(new MySqlParameter("@CustomerType", ObjInvoiceFilter.CustomerType));
                            }
                        }
                    }
                }




                    // This year clause sits outside the EditId branch, so it applies in id mode
                    // too. It is added only when the whole filter range falls inside Company's
                    // FromDate..ToDate; a range reaching outside that span searches all years.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    sql = sql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

                // This clause is also outside the branch, so ids passed in EditId are still
                // dropped if their IM_Date lies outside the filter dates.
                sql = sql + " and date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')";

                sql += " Order by M.IM_Prefix, M.IM_InvoiceNo";

                // Fill adds rows to whatever dt already holds, so pass an empty table to get only
                // this query's rows. On first use it also creates dt's columns from the select
                // list.
                MySqlDataAdapter rdr = new MySqlDataAdapter(sql, cn);
                rdr.SelectCommand.Parameters.AddRange(prms.ToArray());

                rdr.Fill(dt);
                return ChallanList;
               
            }
            catch (Exception ex)
            {
                // The message carries the class and method name. It is shown in a MessageBox and
                // written to the exception log before null is returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }
        /// <summary>
        /// Follows the same filtering pattern as the method above, but with a wider select and
        /// different rules. EditId is treated as one id, the date range applies only in filter
        /// mode, there is no year clause, and there are no SubSalesManId, Category, Note1 or
        /// CustomerType filters. It also joins the sales account, so challans without a matching
        /// IM_SalesAccId account are left out.
        /// </summary>
        public List<Challan> ReadAll_ChallanList_Datatable_040221(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter, string EditId)


        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<Challan> ChallanList = new List<Challan>();
                List<MySqlParameter> prms = new List<MySqlParameter>();

                #region Second(Working)
                string sql = "";
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                sql = sql + " select M.*,M.IM_RMClear R_ManualClear,M.IM_RClear R_Clear, M.IM_CommId AgentCommId,M.IM_Pcs Pcs,M.IM_Mtrs Mtrs,  " + Environment.NewLine;
                sql = sql + " IFNULL(M.IM_GrAmt,0) SRAmt,IFNULL(M.IM_NetAMT,0)   RcvdAmount,M.IM_VchNo VchNo,M.IM_RcvdDate R_Date,  " + Environment.NewLine;
                // Missing return and receipt amounts count as 0. For example, with BillAmt 1000,
                // IM_GrAmt NULL and IM_NetAMT 300, PendingAmt is 1000 - (0 + 300) = 700. FPending
                // then subtracts IM_CommAMt, which is not wrapped in IFNULL, so a NULL commission
                // makes FPending NULL.
                sql = sql + " M.IM_BillAmt BillAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0)) - IM_CommAMt) FPending,IM_Charges11Amt TcsAmt," + Environment.NewLine;
                sql = sql + " ifnull(M.IM_Chrg2Amt,0) GRAmt,ifnull(M.IM_Chrg2Amt,0) DiscAmt,ifnull(M.IM_Chrg3Amt,0) RDAmt,ifnull(M.IM_Chrg1Amt,0) BankCashAmt, " + Environment.NewLine;

                sql = sql + " A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,C.AD_CGSTNo CustGSTNo, " + Environment.NewLine;
                sql = sql + " D.AM_AccName SalesAcc ,E.AM_AccName HasteName " + Environment.NewLine;

                sql = sql + " from challan_master M , account_master A, account_master B, " + Environment.NewLine;
                sql = sql + " account_detail C,account_master D,account_master E" + Environment.NewLine;
                sql = sql + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  " + Environment.NewLine;
                sql = sql + " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and M.IM_HasteId= E.Am_AccId     " + Environment.NewLine;
                // In id mode the whole EditId string is bound as a single value, so a
                // comma-separated list is not expanded here, and no date range is applied.
                if (EditId != "0")
                {
                    sql = sql + " and M.IM_Id = @EditId " + Environment.NewLine;
                    prms.Add(new MySqlParameter("@EditId", EditId));
                }
                else
                {
                    // Here the date range sits inside the filter branch, unlike in the first
                    // method.
                    sql = sql + " And  date(M.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')" + Environment.NewLine;

                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                            sql = sql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                            sql = sql + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                            sql = sql + " and M.IM_HasteId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                    }
                    if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    {

                        sql = sql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                        prms.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                        prms.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                    }

                    if (ObjInvoiceFilter.OrderNo != null)
                    {
                        if (ObjInvoiceFilter.OrderNo.ToString() != "")
                        {
                            // As in the first method, this is a contains match on the order
                            // number.
                            sql = sql + " and M.IM_OrderNo like @OrderNo";
                            prms.Add(new MySqlParameter("@OrderNo", "%" + ObjInvoiceFilter.OrderNo.ToString() + "%"));
                        }
                    }
                    if (ObjInvoiceFilter.City != null)
                    {
                        if (ObjInvoiceFilter.City.ToString() != "")
                        {
                            if (ObjInvoiceFilter.City == "null")
                            {
                                sql = sql + " and C.AD_City = ' ' ";
                            }
                            else
                            {
                                sql = sql + " and C.AD_City= @City";
                                prms.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                            }
                        }
                    }
                    if (ObjInvoiceFilter.LRNo != null)
                    {
                        if (ObjInvoiceFilter.LRNo != "")
                        {
                            if (ObjInvoiceFilter.LRNo == "null")
                            {
                                sql = sql + " and M.IM_LRNo  = ' ' ";
                            }
                            else
                            {
                                // This is a prefix match, as in the first method.
                                sql = sql + " and M.IM_LRNo like @LRNo";
                                prms.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                            }
                        }
                    }
                    if (ObjInvoiceFilter.TransportName != null)
                    {
                        if (ObjInvoiceFilter.TransportName != "")
                        {
                            if (ObjInvoiceFilter.TransportName == "null")
                            {
                                sql = sql + " and M.IM_Transport  = ' ' ";
                            }
                            else
                            {
                                sql = sql + " and M.IM_Transport = @TransportName";
                                prms.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName));
                            }
                        }
                    }

                    // -1 again means no bound, and the bounds are inclusive.
                    if (ObjInvoiceFilter.AmountFrom != -1)
                    {
                        sql = sql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                    }
                    if (ObjInvoiceFilter.AmountTo != -1)
                    {
                        sql = sql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                    }
                    if (ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)
                    {
                        sql = sql + " and M.IM_CashCredit = @CashCredit";
                        prms.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                    }

                    if (ObjInvoiceFilter.ChallanRcvd != null)
                    {
                        if (ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                        {
                            if (ObjInvoiceFilter.ChallanRcvd == "Y")
                            {
                                sql += " and M.IM_RcvdChallan = 'Y'";
                            }
                            else
                            {
                                sql += " and M.IM_RcvdChallan != 'Y'";
                            }
                        }
                    }
                    if (ObjInvoiceFilter.Cleared == 'T')
                    {
                        sql += " and M.IM_Cleared = 'T'";
                    }
                    else if (ObjInvoiceFilter.Cleared == 'F')
                    {
                        sql += " and M.IM_Cleared != 'T'";
                    }
                    if (ObjInvoiceFilter.SalesId > 0)
                    {
                        sql += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                    }
                    if (ObjInvoiceFilter.UserId > 0)
                    {
                        sql += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                    }
                }

                #endregion


                    // Rows are sorted by the calendar day of IM_date, then by IM_InvNo.
                    sql += " Order by date(M.IM_date), M.IM_InvNo  ";

                MySqlDataAdapter rdr = new MySqlDataAdapter(sql, cn);
                rdr.SelectCommand.Parameters.AddRange(prms.ToArray());

                // As above, the rows land in dt and the caller reads them from there.
                rdr.Fill(dt);
                return ChallanList;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }
        /// <summary>
        /// Saves a challan header and its two detail lists according to SaveFlag, and returns the
        /// header's Id__IM_Id, or 0 after an error. New assigns ids first. Edit saves the header,
        /// deletes the stored detail rows and writes the current ones again, so the lists in memory
        /// replace what was stored. Any other SaveFlag writes nothing and still returns the current
        /// Id.
        /// </summary>
        public long Save_LR(baseChallan ObjChallan)
        {
            try

            {
                LorraTor.AmiData ObjAmidata = new AmiData();

                long recordno = 0;
                Challan challan;

                if (ObjChallan.SaveFlag == "New")
                {

                    // RecId must be set before Id, because GetId takes the freshly obtained RecId;
                    // both depend on the challan's Type.
                    ObjChallan.MacId__IM_MacId = oGlobal.MacId;
                    ObjChallan.RecordId__IM_RecId = GetRecId(ObjChallan.Type__IM_Type);
                    ObjChallan.Id__IM_Id = GetId(ObjChallan.Type__IM_Type, ObjChallan.RecordId__IM_RecId);

                    // The amount in words is derived from BillAmt before the header is saved, so
                    // it is stored with the header.
                    ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    ObjAmidata = ObjChallan;
                    recordno = ObjAmiDL.Save(ObjAmidata);

                    // ObjChallan must really be a Challan; otherwise the cast throws and the catch
                    // returns 0 after the header has already been saved.
                    challan = (Challan)ObjChallan;

                    // Each detail row is tied to the header by copying Id__IM_Id into Id__IT_Id,
                    // and is flagged New before it is saved.
                    for (int i = 0; i < challan.ItemDetail.Count; i++)
                    {
                        challan.ItemDetail[i].Id__IT_Id = ObjChallan.Id__IM_Id;
                        challan.ItemDetail[i].SaveFlag = "New";
                        ObjAmidata = challan.ItemDetail[i];
                        recordno = ObjAmiDL.Save(ObjAmidata);
                    }

                    // ItemDetail1 rows go through the same steps and are keyed to the same header
                    // Id.
                    for (int i = 0; i < challan.ItemDetail1.Count; i++)
                    {
                        challan.ItemDetail1[i].Id__IT_Id = ObjChallan.Id__IM_Id;
                        challan.ItemDetail1[i].SaveFlag = "New";
                        ObjAmidata = challan.ItemDetail1[i];
                        recordno = ObjAmiDL.Save(ObjAmidata);
                    }
                }
                else if (ObjChallan.SaveFlag == "Edit")
                {

                    // In edit mode the Id is already known, so no new RecId or Id is requested.
                    ObjAmidata = ObjChallan;
                    ObjChallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    recordno = ObjAmiDL.Save(ObjAmidata);
                    // delete transactions data.
                    cn = objCmp.ConnectForReader(0);
                    // Both detail tables are cleared for this header in one batched command, so
                    // every current detail row can be saved again as New. Removed lines disappear
                    // and changed lines are rewritten.
                    string sql = "Delete from challan_transaction where IT_Id=" + ObjChallan.Id__IM_Id + ";";
                    sql = sql + "Delete from challan_transaction1 where IT_Id=" + ObjChallan.Id__IM_Id + ";";
                    MySqlCommand XCmd = new MySqlCommand(sql, cn);
                    XCmd.ExecuteNonQuery();

                    challan = (Challan)ObjChallan;

                    // Rows are flagged New even in edit mode, because the old ones were just
                    // deleted.
                    for (int i = 0; i < challan.ItemDetail.Count; i++)
                    {

                        challan.ItemDetail[i].Id__IT_Id = ObjChallan.Id__IM_Id;
                        challan.ItemDetail[i].SaveFlag = "New";
                        ObjAmidata = challan.ItemDetail[i];
                        recordno = ObjAmiDL.Save(ObjAmidata);
                    }

                    for (int i = 0; i < challan.ItemDetail1.Count; i++)
                    {
                        challan.ItemDetail1[i].Id__IT_Id = ObjChallan.Id__IM_Id;
                        challan.ItemDetail1[i].SaveFlag = "New";
                        ObjAmidata = challan.ItemDetail1[i];
                        recordno = ObjAmiDL.Save(ObjAmidata);
                    }
                }

                // The results of the detail saves are discarded; on success the caller gets the
                // header Id, which for New is the one from GetId.
                recordno = ObjChallan.Id__IM_Id;
                return recordno;
            }

            catch (Exception ex)
            {
                // The error is logged and shown like in the list methods, and the return of 0
                // marks the failure to the caller.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }
    }
}
