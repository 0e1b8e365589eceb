/*
 * Builds and runs MySQL queries that load purchase challan lists into a DataTable supplied by the
 * caller, narrowed by the fields of an InvoiceFilter. Each method opens a reader connection into
 * the shared field cn and assembles the SQL as a string. Text filter values are added as named
 * parameters on the same command, and the result is filled into dt through a MySqlDataAdapter. Two
 * methods work out pending quantities per challan by subtracting received stock and manual
 * quantities from transaction totals, one in pieces and one in meters. One method returns single
 * item lines, and one returns whole master rows with totals. Every method catches its own errors,
 * shows them in a message box and writes them to the exception log instead of throwing.
 */
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Loads one row per challan with piece totals and the pieces still pending, where
        /// PendingPcs = Qty - RcvdPcs - ManualQty; for example Qty 100 with 60 received and 10
        /// manual gives 30. The innermost query applies the filters, and B (received stock) and C
        /// (linked purchase bill) are joined to it. An outer wrapper then lets Status test the
        /// computed PendingPcs column, which the inner WHERE cannot refer to by its alias.
        /// </summary>
        public void ReadAll_ChallanList_IXTANIX_dt(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The connection is stored in the shared field cn and later attached to cmd, so
                // the command runs on whatever connection the latest call opened.
                cn = objCmp.ConnectForReader(0);
                // One command object collects every @ parameter added below; its text is set only
                // at the end, after all filter branches have run.
                MySqlCommand cmd = new MySqlCommand();
                string sql1 = "";
                string fromdate, todate;
                // The yyyy-MM-dd form matches MySQL's date literal format, so these values can be
                // quoted straight into the BETWEEN clause further down.
                fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                 // B and C come in through left joins, so a challan with no receipts or no bill
                 // still appears; ifnull turns RcvdPcs, PInvNo and BillNo into 0 instead of NULL.
                 sql1 = " select * from (  select A.*,ifnull(B.RcvdPcs,0) RcvdPcs,(A.Qty -ifnull(B.RcvdPcs,0)- ManualQty) PendingPcs ,B.JobNo,ifnull(C.PInvNo,0) PInvNo  ,ifnull(C.BillNo,0) BillNo from ( ";
                 sql1 += " select M.IM_Id,M.IM_Prefix,M.IM_InvoiceNo,M.IM_Date,M.IM_CustRefNo,M.IM_LRNo,M.IM_LRDate,M.IM_CustId,M.IM_BillAmt, ";
                 sql1 += " M.IM_Transport,M.IM_BaleNo,M.IM_NoOfBale,M.IM_DeliveryAt,M.IM_Remarks1,M.IM_Remarks2,M.IM_Year,M.IM_TaxTypeId,M.IM_Cleared,M.IM_RMClear, ";
                 // Tb.* adds Qty, Pcs, ManualQty, ManualRemarks and It_Id from the per-challan
                 // totals; account_master is joined twice, as A for the customer name and as B for
                 // the agent name.
                 sql1 += " Tb.*, A.AM_AccName CustName ,B.AM_AccName AgentName, C.AD_City City  ";
                sql1 += "  from purchasechallan_master M, account_master A, account_master B,account_detail C, ";
                // Totals one row per challan (IT_Id). Lines with IT_Extra4 = 'N' are left out of
                // every sum, and so are lines whose IT_Extra4 is NULL, because a != comparison
                // with NULL is not true. group_concat joins the IT_Remark3 texts of the counted
                // lines with commas.
                sql1 += "  (select sum(IT_Pcs) Qty,sum(IT_PTS) Pcs,sum(IT_Freesize) ManualQty ,group_concat(IT_Remark3) ManualRemarks  ,It_Id from purchasechallan_transaction where IT_Extra4 != 'N' group by IT_Id ) Tb ";

                // These are inner joins, so a challan is dropped from the list if its customer,
                // agent or customer detail row is missing, or if it has no counted transaction
                // line.
                sql1 += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   ";
                // A positive EditId picks one challan by id and skips every filter in the else
                // branch, the date range included; the Status test at the end still applies.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    sql1 = sql1 + " and M.IM_Id=" + ObjInvoiceFilter.EditId + "";
                }
                else
                {
                    // The year restriction is added only when the requested range lies wholly
                    // inside the company period; a range that reaches outside it searches all
                    // years, limited only by the dates below.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        sql1 = sql1 + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    // date() drops any time part of IM_Date, and BETWEEN includes both ends, so
                    // challans dated on the from day and on the to day are listed.
                    sql1 = sql1 + " and date(M.IM_Date) BETWEEN ('" + fromdate + "') and ('" + todate + "')";

                    // CustId is read as a supplier id or as an agent id depending on
                    // FilterAccType; any other type, or a CustId of 0, adds no account filter.
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                            sql1 = sql1 + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                            sql1 = sql1 + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }

                    // A non-empty InvoiceNo only switches the range filter on; the bounds come
                    // from strStartNum and strEndNum, and BETWEEN includes both of them.
                    if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    {
                        sql1 = sql1 + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                        cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                        cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                    }
                    if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        sql1 = sql1 + " and M.IM_CustRefNo = @CustRefNo";
                        cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString());
                    }

                    // The text "null" means "records with a blank city" and is matched as a single
                    // space; an empty or null City adds no filter.
                    if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                    {
                        if(ObjInvoiceFilter.City == "null")
                        {
                            sql1 += " and C.AD_City = ' ' ";
                        }
                        else
                        {
                            sql1 = sql1 + " and C.AD_City= @City";
                            cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                        }
                    }
                    // Any other LRNo is treated as a prefix: the trailing % makes "12" match "12",
                    // "123" and "12A".
                    if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                    {
                        if(ObjInvoiceFilter.LRNo == "null")
                        {
                            sql1 += " and M.IM_LRNo  = ' ' ";
                        }
                        else
                        {
                            sql1 = sql1 + " and M.IM_LRNo like @LRNo";
                            cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                        }
                    }
                    // As with City and LRNo, "null" selects challans whose transport is stored as
                    // a single space; any other value must match exactly.
                    if (ObjInvoiceFilter.TransportName.ToString() != "")
                    {
                        if(ObjInvoiceFilter.TransportName == "null")
                        {
                            sql1 += " and M.IM_Transport  = ' ' ";
                        }
                        else
                        {
                            sql1 = sql1 + " and M.IM_Transport = @Transport";
                            cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                        }
                    }
                    // A null or empty Category adds no filter; otherwise the match is exact and
                    // goes through a parameter.
                    if (ObjInvoiceFilter.Category != null && ObjInvoiceFilter.Category.ToString() != "")
                    {
                        sql1 = sql1 + " and M.IM_Category= @Category";
                        cmd.Parameters.AddWithValue("@Category", ObjInvoiceFilter.Category.ToString());
                    }
                    // -1 means no bound, and both bounds are inclusive, so AmountFrom 500 with
                    // AmountTo 500 keeps only bills of exactly 500.
                    if (ObjInvoiceFilter.AmountFrom != -1)
                    {
                        sql1 = sql1 + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                    }
                    if (ObjInvoiceFilter.AmountTo != -1)
                    {
                        sql1 = sql1 + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                    }
                    // An empty or null CashCredit adds no filter; otherwise only challans with
                    // that exact cash or credit value are kept.
                    if (ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)
                    {
                        sql1 = sql1 + " and M.IM_CashCredit = @CashCredit";
                        cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                    }
                    // UserId is compared as a quoted value; 0 or below means challans of all
                    // users.
                    if (ObjInvoiceFilter.UserId > 0)
                        sql1 = sql1 + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";

                    // 'F' keeps challans not marked 'T', which also drops rows whose IM_Cleared is
                    // NULL. 'T' keeps only cleared challans, and any other character leaves the
                    // cleared state unfiltered.
                    if (ObjInvoiceFilter.Cleared == 'F')
                    {
                        sql1 += " and M.IM_Cleared != 'T'";
                    }
                    else if (ObjInvoiceFilter.Cleared == 'T')
                    {
                        sql1 += " and M.IM_Cleared = 'T'";
                    }
                }
                // Closes the filtered query as A, so receipt and bill totals are joined only to
                // challans that passed the filters.
                sql1 += " ) A Left join ";
                // Received pieces per source document. stock_reference rows of type 'M' are left
                // out, and grouping by both Sr_RefId and Sr_RefType keeps receipts of different
                // document kinds apart.
                sql1 += " ( select sum(SR_Qty) RcvdPcs,Sr_RefId ,Sr_RefType,SR_InvNo JobNo from stock_reference where SR_Type != 'M' group  by Sr_RefId ,Sr_RefType ) B ";
                // Matching on the prefix as well as the id stops a receipt made against another
                // document type with the same id from being counted for this challan.
                sql1 += " on A.IM_Id = B.Sr_RefId and A.IM_Prefix = B.Sr_RefType";
                // Links each challan to a purchase bill through IT_ChallanId, skipping bills whose
                // prefix is in the listed set. Grouping by IT_ChallanId gives one row per challan,
                // so this join cannot multiply challan rows.
                sql1 += " Left join  ( select IM_InvoiceNo BillNo,IM_CustRefNo PInvNo  ,IT_ChallanId ChallanId from purchase_master IM,purchase_transaction IT  where IM_Id = IT_Id and IM.IM_PRefix not in ('AC','JP','E','J','PR') group by IT_ChallanId ) C  ";
                sql1 += " on A.IM_Id = C.ChallanId ";
                sql1 += " Order by A.IM_Date, A.IM_InvoiceNo";
                // The wrapper turns the whole query into the derived table A, so its computed
                // pending column can be tested in a WHERE clause.
                sql1 += "  ) A ";
                // Status "T" lists fully settled challans (nothing pending), "F" lists those with
                // pieces still pending, and any other value lists all of them. A challan with more
                // received than its quantity goes negative, for example 100 - 110 - 0 = -10, and
                // matches neither "T" nor "F".
                if(ObjInvoiceFilter.Status == "T")
                {
                    sql1 += "  where A.PendingPcs =0 ";

                }
                else if (ObjInvoiceFilter.Status == "F")
                {
                    sql1 += "  where A.PendingPcs  > 0 ";

                }

                // Parameters were added to cmd while the text was being built, so the text and its
                // parameters meet only here.
                cmd.CommandText = sql1;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                // Fill adds the result rows to the table the caller passed; dt is not cleared
                // here, so a reused table keeps its earlier rows.
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                // Any failure, from connecting through running the SQL, is reported with the class
                // and method names, shown to the user and logged, then swallowed. The caller gets
                // no exception and must judge success from the contents of dt.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same structure and filters as the piece-based list, but totals and receipts are in
        /// meters: PendingMtrs = Mtrs - RcvdMtrs - ManualQty, so 250 meters with 200 received and 0
        /// manual leaves 50 pending.
        /// </summary>
        public void ReadAll_ChallanList_dt(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                string sql1 = "";
                string fromdate, todate;
                fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // RcvdMtrs and PendingMtrs replace the piece columns, so callers reading this
                // table must use the meter column names.
                sql1 = " select * from (  select A.*,ifnull(B.RcvdMtrs,0) RcvdMtrs,(A.Mtrs -ifnull(B.RcvdMtrs,0)- ManualQty) PendingMtrs ,B.JobNo,ifnull(C.PInvNo,0) PInvNo  ,ifnull(C.BillNo,0) BillNo from ( ";
                sql1 += " select M.IM_Id,M.IM_Prefix,M.IM_InvoiceNo,M.IM_Date,M.IM_CustRefNo,M.IM_LRNo,M.IM_LRDate,M.IM_CustId,M.IM_BillAmt, ";
                sql1 += " M.IM_Transport,M.IM_BaleNo,M.IM_NoOfBale,M.IM_DeliveryAt,M.IM_Remarks1,M.IM_Remarks2,M.IM_Year,M.IM_TaxTypeId,M.IM_Cleared,M.IM_RMClear, ";
                sql1 += " Tb.*, A.AM_AccName CustName ,B.AM_AccName AgentName, C.AD_City City  ";
                sql1 += "  from purchasechallan_master M, account_master A, account_master B,account_detail C, ";
                // Mtrs sums IT_Mtrs and Pcs sums IT_Pcs here, while ManualQty still sums
                // IT_Freesize; the same manual quantity is therefore subtracted from meters in
                // this method and from pieces in the piece-based one.
                sql1 += "  (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) Pcs,sum(IT_Freesize) ManualQty ,group_concat(IT_Remark3) ManualRemarks  ,It_Id from purchasechallan_transaction where IT_Extra4 != 'N' group by IT_Id ) Tb ";

                sql1 += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   ";
                // As in the piece list, EditId bypasses the date and field filters but not the
                // final PendingMtrs Status test.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    sql1 = sql1 + " and M.IM_Id=" + ObjInvoiceFilter.EditId + "";
                }
                else
                {
                    // The current year is fixed only when the whole requested range falls inside
                    // the company period.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        sql1 = sql1 + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    // Both days are included, because time parts are removed before the inclusive
                    // BETWEEN.
                    sql1 = sql1 + " and date(M.IM_Date) BETWEEN ('" + fromdate + "') and ('" + todate + "')";

                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                            sql1 = sql1 + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                            sql1 = sql1 + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }

                    // The range bounds again come from strStartNum and strEndNum, not from
                    // InvoiceNo itself.
                    if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    {
                        sql1 = sql1 + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                        cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                        cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                    }
                    if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        sql1 = sql1 + " and M.IM_CustRefNo = @CustRefNo";
                        cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString());
                    }

                    // "null" selects blank cities stored as a single space; an empty or null City
                    // adds nothing.
                    if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                    {
                        if (ObjInvoiceFilter.City == "null")
                        {
                            sql1 += " and C.AD_City = ' ' ";
                        }
                        else
                        {
                            sql1 = sql1 + " and C.AD_City= @City";
                            cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                        }
                    }
                    if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                    {
                        if (ObjInvoiceFilter.LRNo == "null")
                        {
                            sql1 += " and M.IM_LRNo  = ' ' ";
                        }
                        else
                        {
                            sql1 = sql1 + " and M.IM_LRNo like @LRNo";
                            cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                        }
                    }
                    if (ObjInvoiceFilter.TransportName.ToString() != "")
                    {
                        if (ObjInvoiceFilter.TransportName == "null")
                        {
                            sql1 += " and M.IM_Transport  = ' ' ";
                        }
                        else
                        {
                            sql1 = sql1 + " and M.IM_Transport = @Transport";
                            cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                        }
                    }
                    if (ObjInvoiceFilter.Category != null && ObjInvoiceFilter.Category.ToString() != "")
                    {
                        sql1 = sql1 + " and M.IM_Category= @Category";
                        cmd.Parameters.AddWithValue("@Category", ObjInvoiceFilter.Category.ToString());
                    }
                    // -1 leaves this side of the amount range open.
                    if (ObjInvoiceFilter.AmountFrom != -1)
                    {
                        sql1 = sql1 + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                    }
                    if (ObjInvoiceFilter.AmountTo != -1)
                    {
                        sql1 = sql1 + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                    }
                    if (ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)
                    {
                        sql1 = sql1 + " and M.IM_CashCredit = @CashCredit";
                        cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                    }
                    if (ObjInvoiceFilter.UserId > 0)
                        sql1 = sql1 + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";

                    if (ObjInvoiceFilter.Cleared == 'F')
                    {
                        sql1 += " and M.IM_Cleared != 'T'";
                    }
                    else if (ObjInvoiceFilter.Cleared == 'T')
                    {
                        sql1 += " and M.IM_Cleared = 'T'";
                    }
                }
                sql1 += " ) A Left join ";
                // Received meters come from SR_Mtrs rather than SR_Qty; the same 'M' exclusion and
                // prefix matching apply.
                sql1 += " ( select sum(SR_Mtrs) RcvdMtrs,Sr_RefId ,Sr_RefType,SR_InvNo JobNo from stock_reference where SR_Type != 'M' group  by Sr_RefId ,Sr_RefType ) B ";
                sql1 += " on A.IM_Id = B.Sr_RefId and A.IM_Prefix = B.Sr_RefType";
                sql1 += " Left join  ( select IM_InvoiceNo BillNo,IM_CustRefNo PInvNo  ,IT_ChallanId ChallanId from purchase_master IM,purchase_transaction IT  where IM_Id = IT_Id and IM.IM_PRefix not in ('AC','JP','E','J','PR') group by IT_ChallanId ) C  ";
                sql1 += " on A.IM_Id = C.ChallanId ";
                sql1 += " Order by A.IM_Date, A.IM_InvoiceNo";
                sql1 += "  ) A ";
                // A challan whose received meters exceed its total ends with a negative
                // PendingMtrs and is listed only when Status is neither "T" nor "F".
                if (ObjInvoiceFilter.Status == "T")
                {
                    sql1 += "  where A.PendingMtrs =0 ";

                }
                else if (ObjInvoiceFilter.Status == "F")
                {
                    sql1 += "  where A.PendingMtrs  > 0 ";

                }

                cmd.CommandText = sql1;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                // Errors are shown, logged and swallowed in the same way as in the piece-based
                // list.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns one row per challan transaction line, joined to the item master for name, code
        /// and alias, with that line's meters and pieces. There is no EditId branch, no amount
        /// filter and no receipt or pending calculation, so the remaining filters apply on every
        /// call.
        /// </summary>
        public void ReadAll_ChallanList_Items_dt(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                string sql1 = "";
                string fromdate, todate;
                fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                sql1 = "";
                // Rows come straight from the joined tables rather than from per-challan totals,
                // so a challan with three lines yields three rows.
                sql1 += " select M.IM_Id,M.IM_Year,M.IM_Prefix,M.IM_InvoiceNo,M.IM_Date,M.IM_CustRefNo,M.IM_LRNo,M.IM_LRDate,M.IM_CustId,M.IM_BillAmt, ";
                sql1 += " M.IM_Transport,M.IM_BaleNo,M.IM_NoOfBale,M.IM_DeliveryAt,M.IM_Remarks1,M.IM_Remarks2,M.IM_Year,M.IM_TaxTypeId,M.IM_Cleared,M.IM_RMClear, ";
                sql1 += " IT.IT_ItemId, IT.IT_SrNo, IT.IT_Mtrs Mtrs ,IT.IT_PCS Pcs, A.AM_AccName CustName,I.IM_ItemName ,I.IM_ItemCode,I.IM_ItemAlias  ";
                sql1 += " from purchasechallan_master M, account_master A ,purchasechallan_transaction IT,Items I ";
                // Inner joins drop lines whose item id has no Items row and challans whose
                // customer has no account_master row; account_master is joined only once here, so
                // no agent name is returned.
                sql1 += " where  M.IM_CustId=A.AM_AccId and M.IM_Id = IT.IT_Id  and IT.IT_ItemId = I.IM_ItemId  ";

                // The year is fixed only when the requested range lies inside the company period.
                if(LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    sql1 = sql1 + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

                sql1 = sql1 + " and date(M.IM_Date) BETWEEN ('" + fromdate + "') and ('" + todate + "')";

                // IM_AgentId is a column of M, so the agent filter still works even though the
                // agent's name is not joined here.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                        sql1 = sql1 + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                        sql1 = sql1 + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                }

                // A non-empty InvoiceNo turns on the inclusive range from strStartNum to
                // strEndNum.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    sql1 = sql1 + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }
                if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    sql1 = sql1 + " and M.IM_CustRefNo = @CustRefNo";
                    cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString());
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        sql1 += " and C.AD_City = ' ' ";
                    }
                    else
                    {
                        sql1 = sql1 + " and C.AD_City= @City";
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }
                // LRNo "null" selects blank values stored as a single space; any other value is
                // matched as a prefix.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        sql1 += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        sql1 = sql1 + " and M.IM_LRNo like @LRNo";
                        cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                    }
                }
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        sql1 += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        sql1 = sql1 + " and M.IM_Transport = @Transport";
                        cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                    }
                }
                if (ObjInvoiceFilter.Category != null && ObjInvoiceFilter.Category.ToString() != "")
                {
                    sql1 = sql1 + " and M.IM_Category= @Category";
                    cmd.Parameters.AddWithValue("@Category", ObjInvoiceFilter.Category.ToString());
                }
                if (ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)
                {
                    sql1 = sql1 + " and M.IM_CashCredit = @CashCredit";
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }
                if (ObjInvoiceFilter.UserId > 0)
                    sql1 = sql1 + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";

                // 'F' drops cleared challans and those with a NULL IM_Cleared; 'T' keeps only
                // cleared ones.
                if (ObjInvoiceFilter.Cleared == 'F')
                {
                    sql1 += " and M.IM_Cleared != 'T'";
                }
                else if (ObjInvoiceFilter.Cleared == 'T')
                {
                    sql1 += " and M.IM_Cleared = 'T'";
                }
                // Sorted by IM_InvNo, then challan id, then line serial number, so the lines of
                // one challan stay together in SrNo order.
                sql1 += "  order by M.IM_InvNo,M.IM_Id,IT.IT_SrNo";

                cmd.CommandText = sql1;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                // Rows are added to the caller's table, which is not cleared first.
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                // Failures are shown, logged and swallowed, and no exception reaches the caller.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists whole challan master rows (M.*) with meter and piece totals. Unlike the other
        /// lists, Tb counts every transaction line with no IT_Extra4 exclusion, and there are no
        /// receipt or bill joins and no Status step. The filter set adds OrderNo but leaves out
        /// LRNo, Category, amount and cleared filters.
        /// </summary>
        public void ReadAll_GSTPurchaseChallanList_dt(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand();
                string sql1 = "";
                string fromdate, todate;
                fromdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                sql1 = "";
                // M.* returns every master column, so the result's columns follow the table
                // definition; Tb.* adds Mtrs, Pcs and It_Id.
                sql1 += " select M.*,Tb.*, A.AM_AccName CustName ,B.AM_AccName AgentName, C.AD_City City ";
                sql1 += "  from purchasechallan_master M, account_master A, account_master B,account_detail C, ";
                sql1 += "  (select sum(IT_Mtrs) Mtrs,sum(IT_PCS) Pcs,It_Id ";
                // With no WHERE clause, every line of each challan is totalled.
                sql1 += "   from purchasechallan_transaction group by IT_Id ) Tb ";

                // Inner joins drop challans that lack a customer, agent, customer detail or
                // transaction row.
                sql1 += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   ";
                // A positive EditId returns that one challan and skips every filter below.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    sql1 = sql1 + " and M.IM_Id=" + ObjInvoiceFilter.EditId + "";
                }
                else
                {
                    // The year is restricted only when the range fits inside the company period.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        sql1 = sql1 + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    sql1 = sql1 + " and date(M.IM_Date) BETWEEN ('" + fromdate + "') and ('" + todate + "')";

                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                            sql1 = sql1 + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                            sql1 = sql1 + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }

                    if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    {
                        sql1 = sql1 + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                        cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                        cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                    }
                    if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        sql1 = sql1 + " and M.IM_CustRefNo = @CustRefNo";
                        cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString());
                    }
                    // OrderNo is matched exactly against IM_OrderNo; an empty value adds no
                    // filter.
                    if (ObjInvoiceFilter.OrderNo.ToString() != "")
                    {
                        sql1 = sql1 + " and M.IM_OrderNo = @OrderNo";
                        cmd.Parameters.AddWithValue("@OrderNo", ObjInvoiceFilter.OrderNo.ToString());
                    }

                    if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                    {
                        if (ObjInvoiceFilter.City == "null")
                        {
                            sql1 += " and C.AD_City = ' ' ";
                        }
                        else
                        {
                            sql1 = sql1 + " and C.AD_City= @City";
                            cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                        }
                    }
                    if (ObjInvoiceFilter.TransportName.ToString() != "")
                    {
                        if (ObjInvoiceFilter.TransportName == "null")
                        {
                            sql1 += " and M.IM_Transport  = ' ' ";
                        }
                        else
                        {
                            sql1 = sql1 + " and M.IM_Transport = @Transport";
                            cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                        }
                    }
                   
                    if (ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)
                    {
                        sql1 = sql1 + " and M.IM_CashCredit = @CashCredit";
                        cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                    }
                    if (ObjInvoiceFilter.UserId > 0)
                        sql1 = sql1 + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";

                }

                // The SQL ends after the master filters, and with no ORDER BY the row order is
                // whatever MySQL returns.
                cmd.CommandText = sql1;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (Exception Ex)
            {
                // Errors are reported, logged and swallowed here as in the other lists.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
