/*
 * Builds and runs one MySQL query that lists purchase invoices for the jobwork report and maps
 * each row into a Purchase object. The query text is assembled in fixed order: the inner select
 * and its joins, then optional filters from InvoiceFilter, then a date-range tail that closes the
 * derived table, then a left join to summed reference amounts and the final ordering. User-entered
 * text values travel as MySqlParameter objects, and numeric and date values are written into the
 * text. Each row then feeds a per-invoice call to Read_RcvdMTrs before the result is appended to
 * the caller's list.
 */
namespace ABM6_Invoice.DataLayer
{
    #region NameSpaces

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using ABM6_Invoice.Defination;
    using LorraTor;
    using Weldano;
    using MySql.Data.MySqlClient;

    #endregion
    public partial class PurchaseDL
    {
        #region TO Fetch Purchase versus Process Report - (Jobwork Company Module)

        /// <summary>
        /// Appends matching invoices to ObjLstInvoice and never clears it, so rows already in the
        /// list stay in front. Id, when above zero, limits results to that sales account and is
        /// ANDed with any SalesAccIds list. On any exception the list keeps whatever rows were
        /// added before the failure and the method returns normally.
        /// </summary>
        public void ReadAll_JobworkInvoiceList_Process_MILEVIA(ref List<Purchase> ObjLstInvoice, InvoiceFilter ObjInvoiceFilter, long Id)
        {
            try
            {
                // cn is the class-level connection the command below runs on; it comes from objCmp
                // and is not opened or closed in this method.
                cn = objCmp.ConnectForReader(0);
                string strsql = string.Empty;

                // Both bounds are formatted as yyyy-MM-dd strings because they are pasted into the
                // SQL as quoted literals in the date-range tail, not passed as parameters.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // Collects parameters for the text filters; every name added here must appear in
                // strsql, and the list is attached to the command only after the whole text is
                // built.
                List<MySqlParameter> lstParams = new List<MySqlParameter>();

                // The filtered purchase query becomes derived table A, so the reference join and
                // the final Order By run on rows that already passed every filter. The opening
                // parenthesis here is closed by whichever date-range branch runs below.
                strsql = "select * from  ("; //1st Select
                
                // The same account_master table is joined under four aliases, each for a different
                // purchase_master column, so each name column (customer, agent, sales account, TDS
                // account) comes from its own join.
                strsql += " select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc "; 
                strsql += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , account_master E ";

                // These are inner joins, so an invoice whose customer, agent, sales account, order
                // id or customer detail row has no match in the account tables is left out of the
                // report.
                strsql += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId     and M.IM_SalesAccId = D.AM_AccID  and M.IM_OrderId = E.AM_AccID" ;

                // FilterAccType picks which purchase column CustId is compared to, and a CustId of
                // 0 adds no clause. A type that matches none of the four strings adds nothing.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    // Supplier compares CustId against IM_SuppId, while Worker and Supplier
                    // Packing both compare it against IM_CustId.
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strsql += " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                        }

                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strsql += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strsql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier Packing")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            
                            strsql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }

                // TDSAccId is matched against IM_OrderId, the same column that the join above
                // links to the account shown as TDSAcc.
                if (ObjInvoiceFilter.TDSAccId > 0)
                {
                    strsql += " and M.IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'";
                }

                // InvoiceNo only switches the range filter on; the bounds come from strStartNum
                // and strEndNum. A null bound is sent as an empty string, and InvoiceNo must not
                // be null here or the call throws into the catch below.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strsql += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", (object)ObjInvoiceFilter.strStartNum ?? ""));
                    lstParams.Add(new MySqlParameter("@EndNum", (object)ObjInvoiceFilter.strEndNum ?? ""));
                }
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    // Prefix match: an LRNo of AB12 is sent as AB12% and matches IM_CustRefNo
                    // values that start with AB12.
                    strsql += " and M.IM_CustRefNo like @LRNo";
                    lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    strsql += " and M.IM_Transport = @Transport";
                    lstParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    strsql += " and M.IM_DeliveryAt = @DeliveryAt";
                    lstParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strsql += " and M.IM_Prefix = @Prefix";
                    lstParams.Add(new MySqlParameter("@Prefix", ObjInvoiceFilter.InvType.ToString()));
                }
                // Unlike the filters above, Suffix is tested only for null, so an empty Suffix
                // still adds the clause and keeps only rows whose IM_Suffix equals the empty
                // string.
                if (ObjInvoiceFilter.Suffix != null)
                {
                    strsql += " and M.IM_Suffix = @Suffix";
                    lstParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }
                // -1 means no bound on either side. For example, AmountFrom 1000 and AmountTo -1
                // keeps bills of 1000 or more with no upper limit, and both at -1 add nothing.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strsql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strsql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strsql += " and M.IM_CashCredit = @CashCredit";
                    lstParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                if (Id > 0)
                {
                    strsql += " and M.IM_SalesAccId =" + Id;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strsql += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }
                // Turns a comma-separated id list into one parameter per id. For input 12,
                // '15',,20 the pieces trim to 12, 15, an empty piece and 20. The empty piece is
                // skipped but the loop index still advances, so the names are @SalesAccId0,
                // @SalesAccId1 and @SalesAccId3.
                if (ObjInvoiceFilter.SalesAccIds != null && ObjInvoiceFilter.SalesAccIds != "")
                {
                    string[] salesAccIds = ObjInvoiceFilter.SalesAccIds.Split(',');
                    List<string> salesAccParamNames = new List<string>();
                    for (int i = 0; i < salesAccIds.Length; i++)
                    {
                        // Trimming both spaces and single quotes accepts a list written either as
                        // plain numbers or as quoted SQL literals.
                        string salesAccId = salesAccIds[i].Trim(' ', '\'');
                        if (salesAccId == "")
                        {
                            continue;
                        }
                        string paramName = "@SalesAccId" + i;
                        salesAccParamNames.Add(paramName);
                        lstParams.Add(new MySqlParameter(paramName, salesAccId));
                    }
                    // If every piece was empty no IN clause is added, which avoids writing an
                    // empty in () list.
                    if (salesAccParamNames.Count > 0)
                    {
                        strsql += " and M.IM_SalesAccId  in (" + string.Join(",", salesAccParamNames) + ")";
                    }
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    // The literal text null is a marker from the caller meaning customers whose
                    // city is a blank value; any other text is matched exactly through @City.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strsql += " and C.AD_City   = ' ' ";
                    }
                    else
                    {
                        strsql += " and C.AD_City = @City";
                        lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // Keeps invoices whose due day, the invoice date plus IM_PymtDays days, falls
                    // on or before DueDate. An invoice with 30 payment days is kept only if the
                    // day 30 days after IM_Date is not later than DueDate. Other BillType values
                    // add no clause.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strsql += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strsql += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                // Each branch here has to end the derived table opened at the top by writing its
                // closing parenthesis. Only the non-T paths add the inner Order By and the
                // financial-year restriction.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    // With T, a row passes if its date is inside the range or its month falls in a
                    // month window, and IM_Year is not restricted, so other years can appear.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        strsql += " And (date(M.IM_Date) BETWEEN('" + FromDate + "') and ('" + ToDate + "')";
                        // AmiMonthId 0 makes the window months 1 to 12, which any non-null IM_Date
                        // satisfies, so the date range has no effect in that case.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            strsql += "  or month(M.IM_Date)  between ('1') and ('12')  ) ) ";
                        }
                        else
                        {
                            // The window uses only the month numbers of the range. From month 4
                            // and To month 6 admits April to June of any year. If the From month
                            // is larger, as with 11 and 2, BETWEEN matches no month and only the
                            // exact date range applies.
                            strsql += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ) ";

                        }
                    }
                    else
                    {
                        // The year column is added only when the requested range lies wholly
                        // inside the company's period, so a range that crosses period edges is
                        // filtered by date alone.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strsql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        // Appends the date range, an inner ordering and the parenthesis that
                        // closes derived table A.
                        strsql += "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo )";
                    }
                }
                else
                {
                    // Same tail as the non-T path above, used when the caller gives no
                    // LastYearFlag at all.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strsql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strsql += "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo )";
                }

                // Adds received totals per invoice: reference rows of type P are summed by R_RefId
                // and matched to IM_Id. Because the join is a left join, an invoice with no such
                // rows is still listed, with RcvdAmount, R_Date and VchNo empty. R_Date and VchNo
                // are grouped but not aggregated, so each is taken from a row of that group.
                strsql += " A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'P' group by R_RefId) b on A.IM_Id = b.R_REfId    ";

                // This outer clause decides the order of the returned list: by invoice date, then
                // by invoice number text.
                strsql += "  Order By A.IM_Date , A.IM_InvoiceNo";
                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                cmd.Parameters.AddRange(lstParams.ToArray());

                // The using block disposes the reader even when a conversion below throws, before
                // control reaches the catch.
                using (MySqlDataReader sqldr = cmd.ExecuteReader())
                {
                while (sqldr.Read())
                {
                    Purchase dt = new Purchase();
                    // Numeric columns go through ToString and Convert. A NULL value becomes an
                    // empty string, and Convert throws on it, which ends the whole read in the
                    // catch block with the rows mapped so far kept.
                    dt.Id__IM_Id = Convert.ToInt64(sqldr["IM_Id"].ToString());
                    dt.MacId__IM_MacId = Convert.ToInt32(sqldr["IM_MacId"].ToString());
                    dt.RecordId__IM_RecId = Convert.ToInt32(sqldr["IM_RecId"].ToString());
                    dt.UserId__IM_UserId = Convert.ToInt32(sqldr["IM_UserId"].ToString());
                    dt.Type__IM_Type = sqldr["IM_Type"].ToString();
                    dt.Prefix__IM_Prefix = sqldr["IM_Prefix"].ToString();
                    dt.Suffix__IM_Suffix = sqldr["IM_Suffix"].ToString();
                    dt.InvNo__IM_InvNo = Convert.ToInt32(sqldr["IM_InvNo"].ToString());
                    dt.Year__IM_Year = sqldr["IM_Year"].ToString();

                    dt.OrderId__IM_OrderId = Convert.ToInt64(sqldr["IM_OrderId"].ToString());
                    string KK = sqldr["IM_Date"].ToString();
                    // Date columns are converted only when non-empty, so a NULL date leaves the
                    // property at its default instead of failing the row.
                    if (sqldr["IM_Date"] != null && sqldr["IM_Date"].ToString() != "")
                    {
                        dt.Date__IM_Date = Convert.ToDateTime(sqldr["IM_Date"].ToString());
                    }
                    dt.InvoiceNumber__IM_InvoiceNo = sqldr["IM_InvoiceNo"].ToString();
                    if (sqldr["IM_EntryDate"] != null && sqldr["IM_EntryDate"].ToString() != "")
                    {
                        dt.EntryDate__IM_EntryDate = Convert.ToDateTime(sqldr["IM_EntryDate"].ToString());
                    }
                    dt.OrderNo__IM_OrderNo = sqldr["IM_OrderNo"].ToString();
                    dt.ChallanNo__IM_ChallanNo = sqldr["IM_ChallanNo"].ToString();
                    if (sqldr["IM_ChallanDate"] != null && sqldr["IM_ChallanDate"].ToString() != "")
                    {
                        dt.ChallanDate__IM_ChallanDate = Convert.ToDateTime(sqldr["IM_ChallanDate"].ToString());
                    }
                    dt.LRNo__IM_LRNo = sqldr["IM_LRNo"].ToString();
                    if (sqldr["IM_LRDate"] != null && sqldr["IM_LRDate"].ToString() != "")
                    {
                        dt.LRDate__IM_LRDate = Convert.ToDateTime(sqldr["IM_LRDate"].ToString());
                    }
                    dt.CustRefNo__IM_CustRefNo = sqldr["IM_CustRefNo"].ToString();
                    dt.OtherRef__IM_OtherRef = sqldr["IM_OtherRef"].ToString();
                    dt.BaleNo__IM_BaleNo = sqldr["IM_BaleNo"].ToString();
                    dt.NoOFBale__IM_NoOfBale = int.Parse(sqldr["IM_NoOfBale"].ToString());
                    dt.CashCredit__IM_CashCredit = sqldr["IM_CashCredit"].ToString();
                    dt.PartyId__IM_CPartyId = Convert.ToInt32(sqldr["IM_CPartyId"].ToString());
                    dt.CustomerAdd__IM_CustAdd = sqldr["IM_CustAdd"].ToString();
                    dt.CustomerId__IM_CustId = int.Parse(sqldr["IM_CustId"].ToString());
                    // CustName, City, SalesAcc, AgentName and TDSAcc are the aliased columns from
                    // the joined account tables, not purchase_master fields.
                    dt.CustName = sqldr["CustName"].ToString();
                    dt.City = sqldr["City"].ToString();
                    dt.SuppPartyId__IM_SPartyId = Convert.ToInt32(sqldr["IM_SPartyId"].ToString());
                    dt.SalesAccName = sqldr["SalesAcc"].ToString();
                    dt.SalesAccId__IM_SalesAccId = Convert.ToInt32(sqldr["IM_SalesAccId"].ToString());

                    dt.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(sqldr["IM_SalesDrAccId"].ToString());


                    dt.AgentId__IM_AgentId = Convert.ToInt32(sqldr["IM_AgentId"].ToString());
                    dt.AgentName = sqldr["AgentName"].ToString();

                    dt.TDSName = sqldr["TDSAcc"].ToString();

                    dt.SubAgentId__IM_SubAgentId = Convert.ToInt32(sqldr["IM_SubAgentId"].ToString());
                    dt.HasteId__IM_HasteId = Convert.ToInt32(sqldr["IM_HasteId"].ToString());
                    dt.TransportName__IM_Transport = sqldr["IM_Transport"].ToString();
                    dt.From__IM_From = sqldr["IM_From"].ToString();
                    dt.To__IM_To = sqldr["IM_To"].ToString();
                    dt.DeliveryAt__IM_DeliveryAt = sqldr["IM_DeliveryAt"].ToString();
                    dt.Freight__IM_Freight = sqldr["IM_Freight"].ToString();
                    dt.Weight__IM_Weight = sqldr["IM_Weight"].ToString();
                    dt.Courier__IM_Courier = sqldr["IM_Courier"].ToString();
                    dt.Insurance__IM_Insurance = sqldr["IM_Insurance"].ToString();
                    dt.Rno__IM_RNo = sqldr["IM_Rno"].ToString();
                    dt.Remarks1__IM_Remarks1 = sqldr["IM_Remarks1"].ToString();
                    dt.Remarks2__IM_Remarks2 = sqldr["IM_Remarks2"].ToString();
                    dt.Remarks3__IM_Remarks3 = sqldr["IM_Remarks3"].ToString();
                    dt.Note1__IM_Note1 = sqldr["IM_Note1"].ToString();
                    dt.Note2__IM_Note2 = sqldr["IM_Note2"].ToString();
                    dt.Note3__IM_Note3 = sqldr["IM_Note3"].ToString();
                    dt.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(sqldr["IM_TotalAmt01"].ToString());
                    dt.Charges01Desc__IM_Charges01Desc = sqldr["IM_Charges01Desc"].ToString();
                    dt.Charges01Perc__IM_Charges01Perc = sqldr["IM_Charges01Perc"].ToString();
                    dt.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(sqldr["IM_Charges01Amt"].ToString());
                    dt.Charges02Desc__IM_Charges02Desc = sqldr["IM_Charges02Desc"].ToString();
                    dt.Charges02Perc__IM_Charges02Perc = sqldr["IM_Charges02Perc"].ToString();
                    dt.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(sqldr["IM_Charges02Amt"].ToString());
                    dt.Charges03Desc__IM_Charges03Desc = sqldr["IM_Charges03Desc"].ToString();
                    dt.Charges03Perc__IM_Charges03Perc = sqldr["IM_Charges03Perc"].ToString();
                    dt.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(sqldr["IM_Charges03Amt"].ToString());
                    dt.Charges04Desc__IM_Charges04Desc = sqldr["IM_Charges04Desc"].ToString();
                    dt.Charges04Perc__IM_Charges04Perc = sqldr["IM_Charges04Perc"].ToString();
                    dt.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(sqldr["IM_Charges04Amt"].ToString());
                    dt.Charges05Desc__IM_Charges05Desc = sqldr["IM_Charges05Desc"].ToString();
                    dt.Charges05Perc__IM_Charges05Perc = sqldr["IM_Charges05Perc"].ToString();
                    dt.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(sqldr["IM_Charges05Amt"].ToString());
                    dt.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(sqldr["IM_TotalAmt02"].ToString());
                    dt.Tax01Desc__IM_Tax01Desc = sqldr["IM_Tax01Desc"].ToString();
                    dt.Tax01Perc__IM_Tax01Perc = sqldr["IM_Tax01Perc"].ToString();
                    dt.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(sqldr["IM_Tax01Amt"].ToString());
                    dt.Tax02Desc__IM_Tax02Desc = sqldr["IM_Tax02Desc"].ToString();
                    dt.Tax02Perc__IM_Tax02Perc = sqldr["IM_Tax02Perc"].ToString();
                    dt.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(sqldr["IM_Tax02Amt"].ToString());
                    dt.Tax03Des__IM_Tax03Desc = sqldr["IM_Tax03Desc"].ToString();
                    dt.Tax03Perc__IM_Tax03Perc = sqldr["IM_Tax03Perc"].ToString();
                    dt.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(sqldr["IM_Tax03Amt"].ToString());
                    dt.Tax04Desc__IM_Tax04Desc = sqldr["IM_Tax04Desc"].ToString();
                    dt.Tax04Perc__IM_Tax04Perc = sqldr["IM_Tax04Perc"].ToString();
                    dt.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(sqldr["IM_Tax04Amt"].ToString());
                    dt.Tax05Desc__IM_Tax05Desc = sqldr["IM_Tax05Desc"].ToString();
                    dt.Tax05Perc__IM_Tax05Perc = sqldr["IM_Tax05Perc"].ToString();
                    dt.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(sqldr["IM_Tax05Amt"].ToString());
                    dt.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(sqldr["IM_TotalAmt03"].ToString());
                    dt.Charges06Desc__IM_Charges06Desc = sqldr["IM_Charges06Desc"].ToString();
                    dt.Charges06Perc__IM_Charges06Perc = sqldr["IM_Charges06Perc"].ToString();
                    dt.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(sqldr["IM_Charges06Amt"].ToString());
                    dt.Charges07Desc__IM_Charges07Desc = sqldr["IM_Charges07Desc"].ToString();
                    dt.Charges07Perc__IM_Charges07Perc = sqldr["IM_Charges07Perc"].ToString();
                    dt.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(sqldr["IM_Charges07Amt"].ToString());
                    dt.Charges08Desc__IM_Charges08Desc = sqldr["IM_Charges08Desc"].ToString();
                    dt.Charges08Perc__IM_Charges08Perc = sqldr["IM_Charges08Perc"].ToString();
                    dt.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(sqldr["IM_Charges08Amt"].ToString());
                    dt.Charges09Desc__IM_Charges09Desc = sqldr["IM_Charges09Desc"].ToString();
                    dt.Charges09Perc__IM_Charges09Perc = sqldr["IM_Charges09Perc"].ToString();
                    dt.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(sqldr["IM_Charges09Amt"].ToString());
                    dt.Charges10Desc__IM_Charges10Desc = sqldr["IM_Charges10Desc"].ToString();
                    dt.Charges10Perc__IM_Charges10Perc = sqldr["IM_Charges10Perc"].ToString();
                    dt.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(sqldr["IM_Charges10Amt"].ToString());
                    dt.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(sqldr["IM_TotalAmt04"].ToString());
                    dt.tax06Desc__IM_Tax06Desc = sqldr["IM_Tax06Desc"].ToString();
                    dt.Tax06Perc__IM_Tax06Perc = sqldr["IM_Tax06Perc"].ToString();
                    dt.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(sqldr["IM_Tax06Amt"].ToString());
                    dt.tax07Desc__IM_Tax07Desc = sqldr["IM_Tax07Desc"].ToString();
                    dt.Tax07Perc__IM_Tax07Perc = sqldr["IM_Tax07Perc"].ToString();
                    dt.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(sqldr["IM_Tax07Amt"].ToString());
                    dt.tax08Desc__IM_Tax08Desc = sqldr["IM_Tax08Desc"].ToString();
                    dt.Tax08Perc__IM_Tax08Perc = sqldr["IM_Tax08Perc"].ToString();
                    dt.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(sqldr["IM_Tax08Amt"].ToString());
                    dt.tax09Desc__IM_Tax09Desc = sqldr["IM_Tax09Desc"].ToString();
                    dt.Tax09Perc__IM_Tax09Perc = sqldr["IM_Tax09Perc"].ToString();
                    dt.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(sqldr["IM_Tax09Amt"].ToString());
                    dt.tax10Desc__IM_Tax10Desc = sqldr["IM_Tax10Desc"].ToString();
                    dt.Tax10Perc__IM_Tax10Perc = sqldr["IM_Tax10Perc"].ToString();
                    dt.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(sqldr["IM_Tax10Amt"].ToString());
                    dt.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(sqldr["IM_TotalAmt05"].ToString());
                    dt.Charges11Desc__IM_Charges11Desc = sqldr["IM_Charges11Desc"].ToString();
                    dt.Charges11Perc__IM_Charges11Perc = sqldr["IM_Charges11Perc"].ToString();
                    dt.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(sqldr["IM_Charges11Amt"].ToString());
                    dt.Charges12Desc__IM_Charges12Desc = sqldr["IM_Charges12Desc"].ToString();
                    dt.Charges12Perc__IM_Charges12Perc = sqldr["IM_Charges12Perc"].ToString();
                    dt.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(sqldr["IM_Charges12Amt"].ToString());
                    dt.Charges13Desc__IM_Charges13Desc = sqldr["IM_Charges13Desc"].ToString();
                    dt.Charges13Perc__IM_Charges13Perc = sqldr["IM_Charges13Perc"].ToString();
                    dt.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(sqldr["IM_Charges13Amt"].ToString());
                    dt.Charges14Desc__IM_Charges14Desc = sqldr["IM_Charges14Desc"].ToString();
                    dt.Charges14Perc__IM_Charges14Perc = sqldr["IM_Charges14Perc"].ToString();
                    dt.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(sqldr["IM_Charges14Amt"].ToString());
                    dt.Charges15Desc__IM_Charges15Desc = sqldr["IM_Charges15Desc"].ToString();
                    dt.Charges15Perc__IM_Charges15Perc = sqldr["IM_Charges15Perc"].ToString();
                    dt.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(sqldr["IM_Charges15Amt"].ToString());
                    dt.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(sqldr["IM_TotalAmt06"].ToString());
                    dt.RoundOff__IM_RndOff = Convert.ToDouble(sqldr["IM_RndOff"].ToString());
                    dt.BillAmt__IM_BillAmt = Convert.ToDouble(sqldr["IM_BillAmt"].ToString());
                    // A NULL here means the left join found no reference rows for the invoice, and
                    // the amount is set to 0.
                    if (sqldr["RcvdAmount"] != null && sqldr["RcvdAmount"].ToString() != "")
                    {
                        dt.ReceivedAmount = Convert.ToDouble(sqldr["RcvdAmount"].ToString());
                    }
                    else
                    {
                        dt.ReceivedAmount = 0;
                    }
                    if (sqldr["R_Date"] != null && sqldr["R_Date"].ToString() != "")
                    {
                        dt.ReceivedDate = Convert.ToDateTime(sqldr["R_Date"].ToString());
                    }

                    // The Chrg amounts and NetAmt are read only for invoices with a positive
                    // received total; otherwise those properties keep their defaults.
                    if (dt.ReceivedAmount > 0)
                    {
                        dt.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(sqldr["IM_Chrg1Amt"].ToString());
                        dt.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(sqldr["IM_Chrg2Amt"].ToString());
                        dt.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(sqldr["IM_Chrg3Amt"].ToString());
                        dt.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(sqldr["IM_Chrg4Amt"].ToString());
                        dt.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(sqldr["IM_Chrg5Amt"].ToString());
                        dt.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(sqldr["IM_Chrg6Amt"].ToString());
                        dt.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(sqldr["IM_Chrg7Amt"].ToString());
                        dt.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(sqldr["IM_Chrg8Amt"].ToString());
                        dt.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(sqldr["IM_Chrg9Amt"].ToString());
                        dt.NetAmt__IM_NetAmt = Convert.ToDouble(sqldr["IM_NetAmt"].ToString());
                    }

                    // With bill 5000 and received 2000, PendingAmount is 3000. When nothing is
                    // received PendingAmount is not assigned and keeps its default instead of the
                    // bill amount.
                    if (dt.ReceivedAmount != 0)
                    {
                        dt.PendingAmount = dt.BillAmt__IM_BillAmt - dt.ReceivedAmount;
                    }
                    // This is exact double equality: bill 5000 and received 5000 gives T. A zero
                    // bill with nothing received also gives T, and a bill that only differs by a
                    // tiny fraction does not.
                    if (dt.BillAmt__IM_BillAmt == dt.ReceivedAmount)
                    {
                        dt.ReceivedClear = "T";
                    }

                    // VchNo comes from the grouped reference row; invoices without one get an
                    // empty string rather than null.
                    if (sqldr["VchNO"] != null && sqldr["VchNO"].ToString() != "")
                    {
                        dt.VoucherNo = sqldr["VchNO"].ToString();
                    }
                    else
                    {
                        dt.VoucherNo = "";
                    }
                    // Read_RcvdMTrs is called once for each invoice row with its id and prefix,
                    // while this reader is still open on cn.
                    dt.RcvdQty = Read_RcvdMTrs(dt.Id__IM_Id, dt.Prefix__IM_Prefix);
                    dt.AddInStock__IM_AddInStock = sqldr["IM_AddInStock"].ToString();
                    dt.VoucherId__IM_VoucherId = Convert.ToInt64(sqldr["IM_VoucherId"].ToString());

                    dt.PymtDays__IM_PymtDays = Convert.ToInt32(sqldr["IM_PymtDays"].ToString());
                    dt.PaymentRemarks__IM_PaymentRemarks = sqldr["IM_PaymentRemarks"].ToString();
                    dt.ChallanId__IM_ChallanIds = sqldr["IM_ChallanIds"].ToString();
                    dt.Paid__IM_Paid = sqldr["IM_Paid"].ToString();
                    dt.Cleared__IM_Cleared = sqldr["IM_Cleared"].ToString();

                    ObjLstInvoice.Add(dt);
                }
                sqldr.Close();
                }
            }
            catch (Exception ex)
            {
                // Builds the message from the class name, this method's name, the exception text
                // and its source. The message goes to a blocking message box first and then to the
                // exception log. The exception is not rethrown, so callers see only a shorter or
                // empty list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

       
    }
}
