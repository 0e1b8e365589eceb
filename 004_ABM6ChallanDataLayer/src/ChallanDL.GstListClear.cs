/*
 * Reads and updates challan records in MySQL, with each method opening its connection through
 * objCmp.ConnectForReader(0) and storing it in the shared cn field.
 * Read_PurchaseChallanTransactionNew turns challan_transaction rows for one id into
 * ChallanTransaction objects, adding item, second-item, group and HSN names.
 * ReadAll_GSTChallanList_dt fills a caller-supplied DataTable with challan_master rows and per-id
 * piece and metre totals, narrowed by an InvoiceFilter. ManualClear_Bill writes one flag into two
 * clear columns of a master row. The two readers catch every exception, show it in a message box
 * and log it; ManualClear_Bill has no catch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using LorraTor;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        #region DAL class


        /// <summary>
        /// Returns one ChallanTransaction per row whose IT_Id equals Id, so the list is empty when
        /// nothing matches. It is null after any error, so callers must tell a failure (null) apart
        /// from no rows (empty list).
        /// </summary>
        public List<ChallanTransaction> Read_PurchaseChallanTransactionNew(long Id)
        {
            try
            {
                // The connection is kept in the class field cn rather than a local, so later
                // methods of ChallanDL see whichever connection was opened last.
                cn = objCmp.ConnectForReader(0);
                String sql;
                List<ChallanTransaction> rs = new List<ChallanTransaction>();
                sql = "";

                sql = "select P.*,I.IM_ItemName ItemName,I1.IM_Itemname ItemName1, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName ,HM.HM_HSNCode HSNCode  ";
                sql = sql + " from   ";
                sql = sql + " challan_transaction P inner join items I on P.IT_ItemId = I.IM_ItemId left join items I1 on P.IT_ItemId1 = I1.IM_ItemId ";
                sql = sql + " left join items G on I.IM_GrpNo = G.IM_ItemId left join g_hsn_master HM on HM.HM_Id = P.IT_HSNId  where   ";
                // The item join is an inner join. The second item, item group and HSN rows are
                // left joins, so a line missing any of them is still loaded with those fields
                // empty, as the reader further down expects.
                sql = sql + " P.IT_Id="
                  + Id + "  ";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dt = cmd.ExecuteReader();

                while (dt.Read())
                {
                    ChallanTransaction temp = new ChallanTransaction();
                    temp.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                    temp.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                    temp.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    temp.ItemId1__IT_ItemId1 = Convert.ToInt32(dt["IT_ItemId1"].ToString());
                    temp.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    temp.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                    temp.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                    temp.RateType__IT_RateType = dt["IT_RateType"].ToString();
                    temp.InvQty__IT_InvQty = Convert.ToDouble(dt["IT_InvQty"].ToString());
                    temp.StockQty__IT_StockQty = Convert.ToDouble(dt["IT_StockQty"].ToString());
                    temp.FreeQty__IT_FreeQty = Convert.ToDouble(dt["IT_FreeQty"].ToString());
                    temp.ChallanId__IT_ChallanId = long.Parse(dt["IT_ChallanId"].ToString());
                    temp.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    temp.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());

                    temp.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                    temp.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    temp.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    temp.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();

                    temp.Flag__IT_Flag = int.Parse(dt["IT_Flag"].ToString());
                    temp.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    temp.Remark4__IT_Remark4 = dt["IT_Remark4"].ToString();
                    temp.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();
                    temp.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();
                    temp.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();
                    temp.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();
                    temp.Extra4__IT_Extra4 = dt["IT_Extra4"].ToString();
                    temp.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();

                    temp.RefId__IT_refId = Convert.ToInt64(dt["IT_RefId"].ToString());
                    temp.OrderId__IT_OrderId = Convert.ToInt64(dt["IT_OrderId"].ToString());
                    temp.RefType__IT_RefType = dt["IT_RefType"].ToString();
                    temp.Cleared__IT_Cleared = dt["IT_CLeared"].ToString();
                    temp.ManualClear__IT_ManualCLeared = dt["IT_ManualCLeared"].ToString();

                    // The guard that skips NULL is the empty-string test, since a NULL column
                    // comes back as DBNull. A skipped date, price, name or size keeps whatever
                    // default ChallanTransaction gives it.
                    if (dt["IT_ExpDate"] != null && dt["IT_ExpDate"].ToString() != "")
                    { temp.ExpDate__IT_ExpDate = Convert.ToDateTime(dt["IT_ExpDate"].ToString()); }
                    if (dt["IT_CustRefDate"] != null && dt["IT_CustRefDate"].ToString() != "")
                    { temp.CustRefDate__IT_CustRefDate = Convert.ToDateTime(dt["IT_CustRefDate"].ToString()); }

                    temp.CustRefNo__IT_CustRefNo = dt["IT_CustRefNo"].ToString();

                    if (dt["IT_MfgDate"] != null && dt["IT_MfgDate"].ToString() != "")
                    { temp.MfgDate__IT_MfgDate = Convert.ToDateTime(dt["IT_MfgDate"].ToString()); }

                    if (dt["IT_PTS"] != null && dt["IT_PTS"].ToString() != "")
                    { temp.PTS__IT_PTS = Convert.ToDouble(dt["IT_PTS"].ToString()); }
                    if (dt["IT_PTR"] != null && dt["IT_PTR"].ToString() != "")
                    { temp.PTR__IT_PTR = Convert.ToDouble(dt["IT_PTR"].ToString()); }
                    if (dt["IT_Packing"] != null && dt["IT_Packing"].ToString() != "")
                    { temp.Packing__IT_Packing = Convert.ToDouble(dt["IT_Packing"].ToString()); }

                    if (dt["ItemName"] != null && dt["ItemName"].ToString() != "")
                    { temp.ItemName = dt["ItemName"].ToString(); }

                    if (dt["ItemName1"] != null && dt["ItemName1"].ToString() != "")
                    { temp.ItemName1 = dt["ItemName1"].ToString(); }

                    if (dt["GroupNo"] != null && dt["GroupNo"].ToString() != "")
                    { temp.GroupNo = Convert.ToInt64(dt["GroupNo"].ToString()); }
                    if (dt["GroupName"] != null && dt["GroupName"].ToString() != "")
                    { temp.GrpName = dt["GroupName"].ToString(); }

                    if (dt["IT_Size"] != null && dt["IT_Size"].ToString() != "")
                    { temp.Size__IT_Size = dt["IT_Size"].ToString(); }
                    if (dt["IT_Color"] != null && dt["IT_Color"].ToString() != "")
                    { temp.Color__IT_Color = dt["IT_Color"].ToString(); }
                    if (dt["IT_ColorIds"] != null && dt["IT_ColorIds"].ToString() != "")
                    { temp.ColorIds__IT_ColorIds = dt["IT_ColorIds"].ToString(); }

                    temp.Total1__IT_Total1 = Convert.ToDouble(dt["IT_Total1"].ToString());
                    temp.DiscPer__IT_DisPer = Convert.ToDouble(dt["IT_DisPer"].ToString());
                    temp.DisAmt__IT_DisAmt = Convert.ToDouble(dt["IT_DisAmt"].ToString());
                    temp.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dt["IT_TaxablAmt"].ToString());
                    temp.CGSTPer__IT_CGSTPer = Convert.ToDouble(dt["IT_CGSTPer"].ToString());
                    temp.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dt["IT_CGSTAmt"].ToString());
                    temp.SGSTPer__IT_SGSTPer = Convert.ToDouble(dt["IT_SGSTPer"].ToString());
                    temp.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dt["IT_SGSTAmt"].ToString());
                    temp.IGSTPer__IT_IGSTPer = Convert.ToDouble(dt["IT_IGSTPer"].ToString());
                    temp.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dt["IT_IGSTAmt"].ToString());
                    temp.TotalGST__IT_TotalGST = Convert.ToDouble(dt["IT_TotalGST"].ToString());

                    if (dt["IT_GSTPer"] != null && dt["IT_GSTPer"].ToString() != "")
                    { temp.GSTPer__IT_GSTPer = Convert.ToDouble(dt["IT_GSTPer"].ToString()); }
                    if (dt["IT_CessPer"] != null && dt["IT_CessPer"].ToString() != "")
                    { temp.CessPer__IT_CessPer = Convert.ToDouble(dt["IT_CessPer"].ToString()); }
                    if (dt["IT_CessAmt"] != null && dt["IT_CessAmt"].ToString() != "")
                    { temp.CessAmt__IT_CessAmt = Convert.ToDouble(dt["IT_CessAmt"].ToString()); }
                   
                    // Unlike the guarded fields above, HSNId and HSNCode are set explicitly to 0
                    // and an empty string when absent. A line with no matching g_hsn_master row
                    // therefore still carries defined HSN values.
                    if (dt["IT_HSNId"] != null && dt["IT_HSNId"].ToString() != "")
                    { temp.HSNId__IT_HSNId = long.Parse(dt["IT_HSNId"].ToString()); }
                    else
                    {
                       temp.HSNId__IT_HSNId = 0;
                    }
                    if (dt["HSNCode"] != null && dt["HSNCode"].ToString() != "")
                    { temp.HSNCode = dt["HSNCode"].ToString(); }
                    else
                    {
                        temp.HSNCode = "";
                    }
                    if (dt["IT_UnitId"] != null && dt["IT_UnitId"].ToString() != "")
                    { temp.UnitId__IT_UnitId = Convert.ToInt32(dt["IT_UnitId"].ToString()); }

                    rs.Add(temp);
                }

                dt.Close();
                return rs;
            }
            catch (Exception ex)
            {
                // Builds a log line such as "Err ~ ChallanDL ~
                // Read_PurchaseChallanTransactionNew()  :   <message> Source : <source>" for a
                // ChallanDL instance. It is shown to the user and then written to the exception
                // log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The message box has already been shown by the time null is returned, so a caller
                // only needs the null check to stop its own work.
                return null;
            }
        }



        /// <summary>
        /// MySqlDataAdapter.Fill adds rows to the table passed in and does not clear it first. A
        /// caller reusing a table must clear it, or each call appends the same challans again.
        /// </summary>
        public void ReadAll_GSTChallanList_dt(ref DataTable dt, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                String sql;
                MySqlCommand cmd = new MySqlCommand();

                sql = "";

                // Both bounds are formatted as plain dates and compared with date(M.IM_Date), so
                // any time of day on the filter values is ignored. A ToDate late in the day and
                // one at midnight give the same result.
                string fd = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string td = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The comma-separated tables act as inner joins, so a challan appears only if its
                // customer, agent, customer's account_detail row and a Tb row all exist. Tb sums
                // IT_Mtrs and IT_PCS grouped by IT_Id and is matched on M.IM_Id = Tb.It_Id. A
                // customer with two account_detail rows would list each of its challans twice.
                sql += " select M.*,Tb.*, A.AM_AccName CustName ,B.AM_AccName AgentName, C.AD_City City ";
                sql += "  from challan_master M, account_master A, account_master B,account_detail C, ";
                sql += "  (select sum(IT_Mtrs) Mtrs,sum(IT_PCS) Pcs,It_Id ";
                sql += "   from challan_transaction group by IT_Id ) Tb ";
                sql += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   ";

                // With a positive EditId, every other filter is skipped, dates included, and only
                // that one challan is returned.
                if (ObjInvoiceFilter.EditId > 0)   // to check the edit sale transation
                {
                    sql = sql + " and M.IM_Id=" + ObjInvoiceFilter.EditId;
                }
                else
                {
                    // The IM_Year condition is added only when the requested range lies entirely
                    // inside the company period held by LorraTor.Company. A range that reaches
                    // outside that period searches every IM_Year and is limited by the dates
                    // alone.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        sql = sql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                   }

                    sql = sql + " and date(M.IM_Date) BETWEEN ('" + fd + "') and ('" + td + "')";
                    // FilterAccType decides which master column CustId is matched against.
                    // "Supplier" uses the customer column and "Supp Agent" uses the agent column.
                    // Any other type, or a CustId of 0, adds no account filter at all.
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            sql = sql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            sql = sql + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    // The range filter is switched on by InvoiceNo being non-empty, but its bounds
                    // come from strStartNum and strEndNum. A null bound is sent as an empty
                    // string.
                    if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    {
                        sql = sql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                        cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
                        cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
                    }



                    if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        sql = sql + " and M.IM_CustRefNo = @CustRefNo";
                        cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString());

                    }
                    if (ObjInvoiceFilter.OrderNo.ToString() != "")
                    {
                        sql = sql + " and M.IM_OrderNo = @OrderNo";
                        cmd.Parameters.AddWithValue("@OrderNo", ObjInvoiceFilter.OrderNo.ToString());

                    }
                    // The literal text "null" acts as a marker here, not a SQL NULL. It selects
                    // customers whose AD_City is stored as a single space. Any other non-empty
                    // text must match AD_City exactly through @City.
                    if (!(ObjInvoiceFilter.City == null) && ObjInvoiceFilter.City.ToString() != "")
                    {
                        if (ObjInvoiceFilter.City == "null")
                        {
                            sql += " and C.AD_City = ' ' ";
                        }
                        else
                        {
                            sql = sql + " and C.AD_City= @City";
                            cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                        }

                    }
                    // The same "null" marker applies here: it matches an IM_Transport of a single
                    // space, while other text is matched exactly through @Transport.
                    if (ObjInvoiceFilter.TransportName.ToString() != "")
                    {
                        if (ObjInvoiceFilter.TransportName == "null")
                        {
                            sql += " and M.IM_Transport  = ' ' ";
                        }
                        else
                        {
                            sql = sql + " and M.IM_Transport = @Transport";
                            cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                        }
                    }
                    if (ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)
                    {
                        sql = sql + " and M.IM_CashCredit = @CashCredit";
                        cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                    }
                    // A UserId of zero or below means challans from any user are listed.
                    if (ObjInvoiceFilter.UserId > 0)
                    { sql = sql + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'"; }

                }

                // The text is assigned only after every filter has been appended, so each
                // parameter added above has its placeholder in the final SQL.
                cmd.CommandText = sql;
                cmd.Connection = cn;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);

            }
            catch (Exception ex)
            {
                // When this catch runs, the DataTable keeps whatever it held before, or whatever
                // Fill managed to load before the error. The caller gets no return value
                // signalling the failure.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Sets both IM_RMClear and IM_RClear of the challan_master row with IM_Id equal to Id to
        /// the same Flag, and a null Flag is stored as an empty string. There is no catch, so
        /// connection or SQL errors reach the caller, unlike in the two readers. When no row
        /// matches, nothing changes and no error is raised, because the affected-row count from
        /// ExecuteNonQuery is not checked.
        /// </summary>
        public void ManualClear_Bill(long Id, string Flag)
        {
            cn = objCmp.ConnectForReader(0);
            string sql;


            sql = "";
            sql = "    update challan_master SET IM_RMClear = @Flag,IM_RClear = @Flag   where IM_Id=" + Id + "   ";

            MySqlCommand cmd = new MySqlCommand(sql, cn);
            cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
            cmd.ExecuteNonQuery();

        }
        #endregion
    }
}
