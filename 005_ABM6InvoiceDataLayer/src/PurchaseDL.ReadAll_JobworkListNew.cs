/*
 * Builds one MySQL query that lists purchase bills for a date range, narrows it by whichever
 * filter fields are set, and adds the total received against each bill from the reference table.
 * The WHERE text is built up step by step. Free-text values are sent as MySqlParameters, while
 * ids, amounts and dates are written into the SQL text. Each row the reader returns becomes a
 * Defination.Purchase with received, pending and cleared figures worked out in memory, plus a
 * received quantity from Read_RcvdMTrs. Any error is shown in a message box and written to the
 * log, not passed back to the caller.
 */
using System;
using System.Collections.Generic;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region "Reading All List"

        /// <summary>
        /// Adds one Purchase per matching bill to the caller's list and never clears it first, so
        /// existing entries stay and the list must not be null. Id, when above zero, limits the
        /// rows to that sales account. ObjInvoiceFilter supplies every other condition, and its
        /// FromDate and ToDate are always used.
        /// </summary>
        public void ReadAll_JobworkListNew(ref List<Defination.Purchase> ObjLstInvoice, Weldano.InvoiceFilter ObjInvoiceFilter, Int64 Id)
        {
            // Declared outside the try so the catch block can close a reader that an exception
            // left open.
            MySql.Data.MySqlClient.MySqlDataReader DR = null;
            try
            {
                // The connection is stored in the shared cn field, and the command built below
                // runs on it.
                cn = objCmp.ConnectForReader(0);
                string SQLData1;
                string strStartDate;
                string strEndDate;
                // Gathers the parameters whose placeholders are added to the SQL text below, so
                // every placeholder written has a matching value by the time the command runs.
                List<MySql.Data.MySqlClient.MySqlParameter> SqlParams = new List<MySql.Data.MySqlClient.MySqlParameter>();
                SQLData1 = "";
                // Dates are formatted as yyyy-MM-dd because they are placed inside quoted SQL
                // literals, which MySQL reads as dates in that form.
                strStartDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                strEndDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // Opens a derived table. The closing parenthesis is added later by the date-range
                // branch, and the outer query then refers to this derived table as A.
                SQLData1 = "select * from  (";
                // Besides every purchase_master column, the select takes display names from
                // account_master joined four times: the customer, the agent, the sales account and
                // the account labelled TDSAcc. The city comes from account_detail.
                SQLData1 += " select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc ";
                SQLData1 += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , account_master E ";
                // These are inner joins, so a bill whose customer, agent, sales account or order
                // id has no matching account row is left out of the list.
                SQLData1 += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId " + "    and M.IM_SalesAccId = D.AM_AccID  and M.IM_OrderId = E.AM_AccID";

                // FilterAccType picks which purchase column CustId is compared with. A CustId of
                // 0, a null type or an unknown type adds no account condition.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    // A "Supplier" filter matches the supplier column, IM_SuppId, not the customer
                    // column.
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            SQLData1 = SQLData1 + " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        // A "Supp Agent" filter compares CustId with the agent id on the bill.
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            SQLData1 = SQLData1 + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        // "Worker" and "Supplier Packing" both compare CustId with IM_CustId, the
                        // same column joined to account_master A for CustName.
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            SQLData1 = SQLData1 + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier Packing")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            SQLData1 = SQLData1 + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }

                // Filters on IM_OrderId, the same column joined to account_master E for the TDSAcc
                // name.
                if (ObjInvoiceFilter.TDSAccId > 0)
                {
                    SQLData1 = SQLData1 + " and M.IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'";
                }

                // Any non-empty InvoiceNo turns on a range filter. The bounds come from
                // strStartNum and strEndNum, not from InvoiceNo itself.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // IM_InvoiceNo is compared as BETWEEN the two parameters, so both bounds are
                    // included.
                    SQLData1 = SQLData1 + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }

                // Despite the LRNo name, this filter matches the customer reference column
                // IM_CustRefNo.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    SQLData1 = SQLData1 + " and M.IM_CustRefNo like @LRNo";
                    // The appended % makes this a prefix match: a value of 12 matches 12, 123 and
                    // 12A but not 512.
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }

                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    // Transport, delivery place and invoice type are exact matches through
                    // parameters.
                    SQLData1 = SQLData1 + " and M.IM_Transport = @Transport";
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }

                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    SQLData1 = SQLData1 + " and M.IM_DeliveryAt = @DeliveryAt";
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    // InvType is matched against the bill prefix column.
                    SQLData1 = SQLData1 + " and M.IM_Prefix = @InvType";
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }

                // Unlike the string filters above, an empty Suffix still counts as set, and it
                // then matches only bills whose suffix is empty.
                if (ObjInvoiceFilter.Suffix != null)
                {
                    SQLData1 = SQLData1 + " and M.IM_Suffix = @Suffix";
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }
                else
                {
                    // When no suffix is given, bills with the suffixes p1, p2 and p3 are left out,
                    // so these never appear in an unfiltered list.
                    SQLData1 += " and M.IM_Suffix not in ('p1','p2','p3') ";
                }

                // -1 means no lower bound. Any other value, including 0, adds an inclusive lower
                // bound on the bill amount.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    SQLData1 = SQLData1 + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                // -1 likewise means no upper bound. With AmountFrom 100 and AmountTo 500, only
                // bills from 100 to 500 inclusive are kept.
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    SQLData1 = SQLData1 + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                // Exact match on the cash or credit flag, skipped when the flag is null or empty.
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    SQLData1 = SQLData1 + " and M.IM_CashCredit = @CashCredit";
                    SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                // A positive Id argument limits rows to one sales account. It can be combined with
                // SalesAccIds below, and a row must then satisfy both.
                if (Id > 0)
                {
                    SQLData1 = SQLData1 + " and M.IM_SalesAccId =" + Id;
                }

                // Limits rows to bills entered by one user when UserId is positive.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    SQLData1 = SQLData1 + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                // SalesAccIds is a comma-separated list of sales account ids that becomes an IN
                // list, one parameter per id.
                if (ObjInvoiceFilter.SalesAccIds != null && ObjInvoiceFilter.SalesAccIds != "")
                {
                    string[] salesAccIds = ObjInvoiceFilter.SalesAccIds.Split(',');
                    List<string> salesAccParamNames = new List<string>();
                    for (int i = 0; i < salesAccIds.Length; i++)
                    {
                        // Entries are trimmed, and blank ones are skipped, so "5, ,7" yields two
                        // ids.
                        string salesAccId = salesAccIds[i].Trim();
                        if (salesAccId == "")
                        {
                            continue;
                        }
                        // The suffix is the entry's position in the split array, so skipped blanks
                        // leave gaps: "5, ,7" gives @SalesAccId0 and @SalesAccId2. Names stay
                        // unique either way.
                        string paramName = "@SalesAccId" + i;
                        salesAccParamNames.Add(paramName);
                        // Int64.Parse throws on a non-numeric entry such as "5a". The catch block
                        // then reports the error and no rows are added.
                        SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter(paramName, Int64.Parse(salesAccId)));
                    }
                    SQLData1 = SQLData1 + " and M.IM_SalesAccId  in (" + string.Join(",", salesAccParamNames) + ")";
                }

                // City filters on the customer's city from account_detail.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    // The literal text "null" asks for customers whose city is stored as a single
                    // space, not SQL NULL.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        SQLData1 += " and C.AD_City   = ' ' ";
                    }
                    else
                    {
                        SQLData1 = SQLData1 + " and C.AD_City = @City";
                        SqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    // "Due Bills" keeps bills whose due date, the bill date plus IM_PymtDays days,
                    // is on or before DueDate. A bill with 30 payment days is due 30 days after
                    // its date, so it is kept only if that day is not after DueDate.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        SQLData1 = SQLData1 + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                // The same due-date condition is added a second time whenever the first one is,
                // which leaves the result unchanged because both conditions are identical.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        SQLData1 = SQLData1 + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                // This branch adds the date-range condition and closes the derived table, so it
                // must stay the last condition added inside the subquery.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    // With flag "T", a bill matches if its date lies in the range or its month
                    // lies in a month window, whatever its year.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // Opens a parenthesised OR group. The first ")" added below closes this
                        // group and the second closes the derived table opened at the start.
                        SQLData1 = SQLData1 + " And (date(M.IM_Date) BETWEEN('" + strStartDate + "') and ('" + strEndDate + "')";
                        // An AmiMonthId of 0 makes the month window 1 to 12, which every date
                        // meets, so the date range no longer limits the rows.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            SQLData1 += "  or month(M.IM_Date)  between ('1') and ('12')  ) ) ";
                        }
                        else
                        {
                            // Otherwise the window is the filter's start month to end month. For
                            // FromDate in April and ToDate in June, a bill from June of any year
                            // matches, even outside the date range.
                            SQLData1 = SQLData1 + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ) ";
                        }
                    }
                    else
                    {
                        // When the requested range lies entirely inside the company's FromDate to
                        // ToDate period, rows are also limited to the current year code. A range
                        // reaching past either end skips this check.
                        if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate & ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                        {
                            SQLData1 = SQLData1 + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        // Unlike the "T" branch, this one sorts the derived table by date, then
                        // IM_InvNo, then IM_InvoiceNo before closing it.
                        SQLData1 = SQLData1 + "  and  date(M.IM_Date) BETWEEN  ('" + strStartDate + "') and ('" + strEndDate + "')  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo )";
                    }
                }
                else
                {
                    // With no flag, the same rule applies as the non-"T" branch: the current year
                    // code is added only when the range stays inside the company period.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate & ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        SQLData1 = SQLData1 + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    SQLData1 = SQLData1 + "  and  date(M.IM_Date) BETWEEN  ('" + strStartDate + "') and ('" + strEndDate + "')  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo )";
                }
                // Left-joins each bill to its receipt totals. Reference rows of type P are summed
                // per R_RefId into RcvdAmount. A bill with no such rows still appears, with NULL
                // in every joined column.
                SQLData1 = SQLData1 +"" +
" A left join (Select sum(R_Amt) RcvdAmount," +
"R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'P' group by R_RefId) b on A.IM_Id = b.R_REfId    ";

                // Final sort by bill date. The inner ORDER BY does not control the order of the
                // outer result.
                SQLData1 += "  Order By A.IM_Date  ";

                MySql.Data.MySqlClient.MySqlCommand cmd = default(MySql.Data.MySqlClient.MySqlCommand);
                cmd = new MySql.Data.MySqlClient.MySqlCommand(SQLData1, cn);
                // Adds every collected parameter in one call. Each placeholder in the SQL text was
                // paired with its value at the point the text was added.
                cmd.Parameters.AddRange(SqlParams.ToArray());
                DR = cmd.ExecuteReader();
                // The reader is forward-only. Rows become Purchase objects in the order set by the
                // outer ORDER BY.
                while (DR.Read())
                {
                    ABM6_Invoice.Defination.Purchase ObjInvDl = new Defination.Purchase();
                    // Numeric columns are converted from their text form. A NULL column becomes an
                    // empty string, which makes the conversion throw and sends control to the
                    // catch block.
                    ObjInvDl.Id__IM_Id = Convert.ToInt64(DR["IM_Id"].ToString());
                    ObjInvDl.MacId__IM_MacId = Convert.ToInt32(DR["IM_MacId"].ToString());
                    ObjInvDl.RecordId__IM_RecId = Convert.ToInt32(DR["IM_RecId"].ToString());
                    ObjInvDl.UserId__IM_UserId = Convert.ToInt32(DR["IM_UserId"].ToString());
                    ObjInvDl.Type__IM_Type = DR["IM_Type"].ToString();
                    ObjInvDl.Prefix__IM_Prefix = DR["IM_Prefix"].ToString();
                    ObjInvDl.Suffix__IM_Suffix = DR["IM_Suffix"].ToString();
                    ObjInvDl.InvNo__IM_InvNo = Convert.ToInt32(DR["IM_InvNo"].ToString());
                    ObjInvDl.Year__IM_Year = DR["IM_Year"].ToString();
                    ObjInvDl.OrderId__IM_OrderId = Convert.ToInt64(DR["IM_OrderId"].ToString());
                    // Date columns are checked first, so a NULL date leaves the property at its
                    // default instead of throwing.
                    if (DR["IM_Date"] != null && DR["IM_Date"].ToString() != "")
                    {
                        ObjInvDl.Date__IM_Date = Convert.ToDateTime(DR["IM_Date"].ToString());
                    }
                    ObjInvDl.InvoiceNumber__IM_InvoiceNo = DR["IM_InvoiceNo"].ToString();
                    if (DR["IM_EntryDate"] != null && DR["IM_EntryDate"].ToString() != "")
                    {
                        ObjInvDl.EntryDate__IM_EntryDate = Convert.ToDateTime(DR["IM_EntryDate"].ToString());
                    }
                    ObjInvDl.OrderNo__IM_OrderNo = DR["IM_OrderNo"].ToString();
                    ObjInvDl.ChallanNo__IM_ChallanNo = DR["IM_ChallanNo"].ToString();
                    if (DR["IM_ChallanDate"] != null && DR["IM_ChallanDate"].ToString() != "")
                    {
                        ObjInvDl.ChallanDate__IM_ChallanDate = Convert.ToDateTime(DR["IM_ChallanDate"].ToString());
                    }
                    ObjInvDl.LRNo__IM_LRNo = DR["IM_LRNo"].ToString();
                    if (DR["IM_LRDate"] != null && DR["IM_LRDate"].ToString() != "")
                    {
                        ObjInvDl.LRDate__IM_LRDate = Convert.ToDateTime(DR["IM_LRDate"].ToString());
                    }
                    ObjInvDl.CustRefNo__IM_CustRefNo = DR["IM_CustRefNo"].ToString();
                    ObjInvDl.OtherRef__IM_OtherRef = DR["IM_OtherRef"].ToString();
                    ObjInvDl.BaleNo__IM_BaleNo = DR["IM_BaleNo"].ToString();
                    // Bale count, customer id and the party ids must be non-null integers, or the
                    // row fails as described above.
                    ObjInvDl.NoOFBale__IM_NoOfBale = int.Parse(DR["IM_NoOfBale"].ToString());
                    ObjInvDl.CashCredit__IM_CashCredit = DR["IM_CashCredit"].ToString();
                    ObjInvDl.PartyId__IM_CPartyId = Convert.ToInt32(DR["IM_CPartyId"].ToString());
                    ObjInvDl.CustomerAdd__IM_CustAdd = DR["IM_CustAdd"].ToString();
                    ObjInvDl.CustomerId__IM_CustId = int.Parse(DR["IM_CustId"].ToString());
                    // CustName, City, SalesAcc, AgentName and TDSAcc are the aliases taken from
                    // the joined account tables, not purchase_master columns.
                    ObjInvDl.CustName = DR["CustName"].ToString();
                    ObjInvDl.City = DR["City"].ToString();
                    ObjInvDl.SuppPartyId__IM_SPartyId = Convert.ToInt32(DR["IM_SPartyId"].ToString());
                    ObjInvDl.SalesAccName = DR["SalesAcc"].ToString();
                    ObjInvDl.SalesAccId__IM_SalesAccId = Convert.ToInt32(DR["IM_SalesAccId"].ToString());
                    ObjInvDl.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(DR["IM_SalesDrAccId"].ToString());
                    ObjInvDl.AgentId__IM_AgentId = Convert.ToInt32(DR["IM_AgentId"].ToString());
                    ObjInvDl.AgentName = DR["AgentName"].ToString();
                    ObjInvDl.TDSName = DR["TDSAcc"].ToString();
                    ObjInvDl.SubAgentId__IM_SubAgentId = Convert.ToInt32(DR["IM_SubAgentId"].ToString());
                    ObjInvDl.HasteId__IM_HasteId = Convert.ToInt32(DR["IM_HasteId"].ToString());
                    ObjInvDl.TransportName__IM_Transport = DR["IM_Transport"].ToString();
                    ObjInvDl.From__IM_From = DR["IM_From"].ToString();
                    ObjInvDl.To__IM_To = DR["IM_To"].ToString();
                    ObjInvDl.DeliveryAt__IM_DeliveryAt = DR["IM_DeliveryAt"].ToString();
                    ObjInvDl.Freight__IM_Freight = DR["IM_Freight"].ToString();
                    ObjInvDl.Weight__IM_Weight = DR["IM_Weight"].ToString();
                    ObjInvDl.Courier__IM_Courier = DR["IM_Courier"].ToString();
                    ObjInvDl.Insurance__IM_Insurance = DR["IM_Insurance"].ToString();
                    ObjInvDl.Rno__IM_RNo = DR["IM_Rno"].ToString();
                    ObjInvDl.Remarks1__IM_Remarks1 = DR["IM_Remarks1"].ToString();
                    ObjInvDl.Remarks2__IM_Remarks2 = DR["IM_Remarks2"].ToString();
                    ObjInvDl.Remarks3__IM_Remarks3 = DR["IM_Remarks3"].ToString();
                    ObjInvDl.Note1__IM_Note1 = DR["IM_Note1"].ToString();
                    ObjInvDl.Note2__IM_Note2 = DR["IM_Note2"].ToString();
                    ObjInvDl.Note3__IM_Note3 = DR["IM_Note3"].ToString();
                    // The amount columns come in groups: a running total, then charge or tax slots
                    // each with a description, a percentage kept as text and an amount. Each
                    // amount must be numeric and non-null.
                    ObjInvDl.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(DR["IM_TotalAmt01"].ToString());
                    ObjInvDl.Charges01Desc__IM_Charges01Desc = DR["IM_Charges01Desc"].ToString();
                    ObjInvDl.Charges01Perc__IM_Charges01Perc = DR["IM_Charges01Perc"].ToString();
                    ObjInvDl.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(DR["IM_Charges01Amt"].ToString());
                    ObjInvDl.Charges02Desc__IM_Charges02Desc = DR["IM_Charges02Desc"].ToString();
                    ObjInvDl.Charges02Perc__IM_Charges02Perc = DR["IM_Charges02Perc"].ToString();
                    ObjInvDl.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(DR["IM_Charges02Amt"].ToString());
                    ObjInvDl.Charges03Desc__IM_Charges03Desc = DR["IM_Charges03Desc"].ToString();
                    ObjInvDl.Charges03Perc__IM_Charges03Perc = DR["IM_Charges03Perc"].ToString();
                    ObjInvDl.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(DR["IM_Charges03Amt"].ToString());
                    ObjInvDl.Charges04Desc__IM_Charges04Desc = DR["IM_Charges04Desc"].ToString();
                    ObjInvDl.Charges04Perc__IM_Charges04Perc = DR["IM_Charges04Perc"].ToString();
                    ObjInvDl.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(DR["IM_Charges04Amt"].ToString());
                    ObjInvDl.Charges05Desc__IM_Charges05Desc = DR["IM_Charges05Desc"].ToString();
                    ObjInvDl.Charges05Perc__IM_Charges05Perc = DR["IM_Charges05Perc"].ToString();
                    ObjInvDl.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(DR["IM_Charges05Amt"].ToString());
                    ObjInvDl.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(DR["IM_TotalAmt02"].ToString());
                    ObjInvDl.Tax01Desc__IM_Tax01Desc = DR["IM_Tax01Desc"].ToString();
                    ObjInvDl.Tax01Perc__IM_Tax01Perc = DR["IM_Tax01Perc"].ToString();
                    ObjInvDl.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(DR["IM_Tax01Amt"].ToString());
                    ObjInvDl.Tax02Desc__IM_Tax02Desc = DR["IM_Tax02Desc"].ToString();
                    ObjInvDl.Tax02Perc__IM_Tax02Perc = DR["IM_Tax02Perc"].ToString();
                    ObjInvDl.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(DR["IM_Tax02Amt"].ToString());
                    ObjInvDl.Tax03Des__IM_Tax03Desc = DR["IM_Tax03Desc"].ToString();
                    ObjInvDl.Tax03Perc__IM_Tax03Perc = DR["IM_Tax03Perc"].ToString();
                    ObjInvDl.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(DR["IM_Tax03Amt"].ToString());
                    ObjInvDl.Tax04Desc__IM_Tax04Desc = DR["IM_Tax04Desc"].ToString();
                    ObjInvDl.Tax04Perc__IM_Tax04Perc = DR["IM_Tax04Perc"].ToString();
                    ObjInvDl.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(DR["IM_Tax04Amt"].ToString());
                    ObjInvDl.Tax05Desc__IM_Tax05Desc = DR["IM_Tax05Desc"].ToString();
                    ObjInvDl.Tax05Perc__IM_Tax05Perc = DR["IM_Tax05Perc"].ToString();
                    ObjInvDl.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(DR["IM_Tax05Amt"].ToString());
                    ObjInvDl.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(DR["IM_TotalAmt03"].ToString());
                    ObjInvDl.Charges06Desc__IM_Charges06Desc = DR["IM_Charges06Desc"].ToString();
                    ObjInvDl.Charges06Perc__IM_Charges06Perc = DR["IM_Charges06Perc"].ToString();
                    ObjInvDl.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(DR["IM_Charges06Amt"].ToString());
                    ObjInvDl.Charges07Desc__IM_Charges07Desc = DR["IM_Charges07Desc"].ToString();
                    ObjInvDl.Charges07Perc__IM_Charges07Perc = DR["IM_Charges07Perc"].ToString();
                    ObjInvDl.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(DR["IM_Charges07Amt"].ToString());
                    ObjInvDl.Charges08Desc__IM_Charges08Desc = DR["IM_Charges08Desc"].ToString();
                    ObjInvDl.Charges08Perc__IM_Charges08Perc = DR["IM_Charges08Perc"].ToString();
                    ObjInvDl.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(DR["IM_Charges08Amt"].ToString());
                    ObjInvDl.Charges09Desc__IM_Charges09Desc = DR["IM_Charges09Desc"].ToString();
                    ObjInvDl.Charges09Perc__IM_Charges09Perc = DR["IM_Charges09Perc"].ToString();
                    ObjInvDl.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(DR["IM_Charges09Amt"].ToString());
                    ObjInvDl.Charges10Desc__IM_Charges10Desc = DR["IM_Charges10Desc"].ToString();
                    ObjInvDl.Charges10Perc__IM_Charges10Perc = DR["IM_Charges10Perc"].ToString();
                    ObjInvDl.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(DR["IM_Charges10Amt"].ToString());
                    ObjInvDl.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(DR["IM_TotalAmt04"].ToString());
                    ObjInvDl.tax06Desc__IM_Tax06Desc = DR["IM_Tax06Desc"].ToString();
                    ObjInvDl.Tax06Perc__IM_Tax06Perc = DR["IM_Tax06Perc"].ToString();
                    ObjInvDl.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(DR["IM_Tax06Amt"].ToString());
                    ObjInvDl.tax07Desc__IM_Tax07Desc = DR["IM_Tax07Desc"].ToString();
                    ObjInvDl.Tax07Perc__IM_Tax07Perc = DR["IM_Tax07Perc"].ToString();
                    ObjInvDl.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(DR["IM_Tax07Amt"].ToString());
                    ObjInvDl.tax08Desc__IM_Tax08Desc = DR["IM_Tax08Desc"].ToString();
                    ObjInvDl.Tax08Perc__IM_Tax08Perc = DR["IM_Tax08Perc"].ToString();
                    ObjInvDl.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(DR["IM_Tax08Amt"].ToString());
                    ObjInvDl.tax09Desc__IM_Tax09Desc = DR["IM_Tax09Desc"].ToString();
                    ObjInvDl.Tax09Perc__IM_Tax09Perc = DR["IM_Tax09Perc"].ToString();
                    ObjInvDl.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(DR["IM_Tax09Amt"].ToString());
                    ObjInvDl.tax10Desc__IM_Tax10Desc = DR["IM_Tax10Desc"].ToString();
                    ObjInvDl.Tax10Perc__IM_Tax10Perc = DR["IM_Tax10Perc"].ToString();
                    ObjInvDl.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(DR["IM_Tax10Amt"].ToString());
                    ObjInvDl.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(DR["IM_TotalAmt05"].ToString());
                    ObjInvDl.Charges11Desc__IM_Charges11Desc = DR["IM_Charges11Desc"].ToString();
                    ObjInvDl.Charges11Perc__IM_Charges11Perc = DR["IM_Charges11Perc"].ToString();
                    ObjInvDl.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(DR["IM_Charges11Amt"].ToString());
                    ObjInvDl.Charges12Desc__IM_Charges12Desc = DR["IM_Charges12Desc"].ToString();
                    ObjInvDl.Charges12Perc__IM_Charges12Perc = DR["IM_Charges12Perc"].ToString();
                    ObjInvDl.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(DR["IM_Charges12Amt"].ToString());
                    ObjInvDl.Charges13Desc__IM_Charges13Desc = DR["IM_Charges13Desc"].ToString();
                    ObjInvDl.Charges13Perc__IM_Charges13Perc = DR["IM_Charges13Perc"].ToString();
                    ObjInvDl.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(DR["IM_Charges13Amt"].ToString());
                    ObjInvDl.Charges14Desc__IM_Charges14Desc = DR["IM_Charges14Desc"].ToString();
                    ObjInvDl.Charges14Perc__IM_Charges14Perc = DR["IM_Charges14Perc"].ToString();
                    ObjInvDl.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(DR["IM_Charges14Amt"].ToString());
                    ObjInvDl.Charges15Desc__IM_Charges15Desc = DR["IM_Charges15Desc"].ToString();
                    ObjInvDl.Charges15Perc__IM_Charges15Perc = DR["IM_Charges15Perc"].ToString();
                    ObjInvDl.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(DR["IM_Charges15Amt"].ToString());
                    ObjInvDl.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(DR["IM_TotalAmt06"].ToString());
                    // Round-off and the final bill amount, which drives the pending and cleared
                    // figures below.
                    ObjInvDl.RoundOff__IM_RndOff = Convert.ToDouble(DR["IM_RndOff"].ToString());
                    ObjInvDl.BillAmt__IM_BillAmt = Convert.ToDouble(DR["IM_BillAmt"].ToString());
                    // A bill with no receipt rows has NULL here and gets a received amount of 0
                    // instead of failing the conversion.
                    if (DR["RcvdAmount"] != null && DR["RcvdAmount"].ToString() != "")
                    {
                        ObjInvDl.ReceivedAmount = Convert.ToDouble(DR["RcvdAmount"].ToString());
                    }
                    else
                    {
                        // This 0 is what the checks below test to tell whether a bill has any
                        // receipts.
                        ObjInvDl.ReceivedAmount = 0;
                    }
                    // R_Date comes from the grouped receipt rows and stays unset for bills with no
                    // receipts.
                    if (DR["R_Date"] != null && DR["R_Date"].ToString() != "")
                    {
                        ObjInvDl.ReceivedDate = Convert.ToDateTime(DR["R_Date"].ToString());
                    }

                    // The nine Chrg amounts and NetAmt are read only for bills with receipts above
                    // zero. Other bills keep the Purchase defaults for these properties.
                    if (ObjInvDl.ReceivedAmount > 0)
                    {
                        ObjInvDl.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(DR["IM_Chrg1Amt"].ToString());
                        ObjInvDl.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(DR["IM_Chrg2Amt"].ToString());
                        ObjInvDl.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(DR["IM_Chrg3Amt"].ToString());
                        ObjInvDl.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(DR["IM_Chrg4Amt"].ToString());
                        ObjInvDl.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(DR["IM_Chrg5Amt"].ToString());
                        ObjInvDl.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(DR["IM_Chrg6Amt"].ToString());
                        ObjInvDl.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(DR["IM_Chrg7Amt"].ToString());
                        ObjInvDl.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(DR["IM_Chrg8Amt"].ToString());
                        ObjInvDl.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(DR["IM_Chrg9Amt"].ToString());
                        ObjInvDl.NetAmt__IM_NetAmt = Convert.ToDouble(DR["IM_NetAmt"].ToString());
                    }
                    // Pending is set only when something was received. Bill 1000 with 400 received
                    // gives 600, while a bill with no receipts keeps the default PendingAmount.
                    if (ObjInvDl.ReceivedAmount != 0)
                    {
                        ObjInvDl.PendingAmount = ObjInvDl.BillAmt__IM_BillAmt - ObjInvDl.ReceivedAmount;
                    }

                    // Exact equality of two doubles. A bill of 1000 with 1000 received is marked
                    // "T", and so is a zero-amount bill with no receipts, since both values are 0.
                    if (ObjInvDl.BillAmt__IM_BillAmt == ObjInvDl.ReceivedAmount)
                    {
                        ObjInvDl.ReceivedClear = "T";
                    }
                    // VchNo is the receipt number from the joined receipts, and is empty for bills
                    // with no receipts.
                    if (DR["VchNO"] != null && DR["VchNO"].ToString() != "")
                    {
                        ObjInvDl.VoucherNo = DR["VchNO"].ToString();
                    }
                    else
                    {
                        ObjInvDl.VoucherNo = "";
                    }
                    // Read_RcvdMTrs is called for each row while this reader is still open, with
                    // the bill id and prefix.
                    ObjInvDl.RcvdQty = Read_RcvdMTrs(ObjInvDl.Id__IM_Id, ObjInvDl.Prefix__IM_Prefix);
                    ObjInvDl.AddInStock__IM_AddInStock = DR["IM_AddInStock"].ToString();
                    // Voucher id and payment days must be numeric and non-null like the other
                    // numeric columns.
                    ObjInvDl.VoucherId__IM_VoucherId = Convert.ToInt64(DR["IM_VoucherId"].ToString());
                    ObjInvDl.PymtDays__IM_PymtDays = Convert.ToInt32(DR["IM_PymtDays"].ToString());
                    ObjInvDl.PaymentRemarks__IM_PaymentRemarks = DR["IM_PaymentRemarks"].ToString();
                    ObjInvDl.ChallanId__IM_ChallanIds = DR["IM_ChallanIds"].ToString();
                    ObjInvDl.Paid__IM_Paid = DR["IM_Paid"].ToString();
                    ObjInvDl.Cleared__IM_Cleared = DR["IM_Cleared"].ToString();
                    // Each row is appended as soon as it is built, so rows read before an error
                    // stay in the caller's list.
                    ObjLstInvoice.Add(ObjInvDl);
                }
                // Closed only on the normal path. The catch block handles a reader left open by an
                // exception.
                DR.Close();
            }
            catch (Exception ex)
            {
                // Checks IsClosed so that a reader already closed is not closed twice.
                if (DR != null && !DR.IsClosed)
                {
                    DR.Close();
                }
                // The message names the class and this method, then the exception's message and
                // source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // Shows the error in a message box and also logs it. The caller gets no exception
                // and can only see whatever rows were added before the failure.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
