/*
 * Builds one MySQL query that lists purchase bills matching an InvoiceFilter, runs it, and maps
 * each returned row onto a Purchase object. The SQL is assembled in layers. An inner join of
 * purchase_master with account names, the customer's city and a per-bill meters total comes first.
 * Optional filter clauses are appended one by one. Left joins then attach received stock quantity
 * and payment totals. Filter values go either into MySqlParameter entries collected in a list or,
 * for some numbers and dates, into the SQL text itself. @CurrentYear is always bound from
 * objCmp.CurrentYear just before execution. On any exception the reader is closed, the error is
 * shown and logged, and null is returned.
 */
using System;
using System.Collections.Generic;
using System.Windows .Forms ;
using System.Reflection;
using MySql .Data .MySqlClient ;
using Weldano;
using ABM6_Invoice.Defination;
using LorraTor;
 namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns one Purchase per matching bill, or null if anything inside the try throws. City,
        /// SalesAccIds and InvoiceNo on the filter are used without a null check, so a null in any
        /// of them ends in the catch and a null result. FromDate and ToDate bound the date range in
        /// every branch below.
        /// </summary>
        public List<Purchase > ReadAll_PurchaseListNewForProcess (InvoiceFilter ObjInvoiceFilter,long Id)
        {
                
            // Declared outside the try so the catch block can still see it and close the reader
            // when the failure happens after ExecuteReader.
            MySqlDataReader dt = null;
            try
            {
                // cn is a class-level field rather than a local; the command and reader below run
                // on whatever connection this call leaves in it.
                cn = objCmp.ConnectForReader(0);
                List<Purchase> PurchaseList = new List<Purchase>();
                // Collects every named parameter added by the filter blocks; they are attached to
                // the command in one AddRange call once the SQL text is complete.
                List<MySqlParameter> sqlParams = new List<MySqlParameter>();

                string strSQL  , strFromDate ,strToDate;


                // Formatted as yyyy-MM-dd because they are written as quoted literals compared
                // with date(M.IM_Date) in the date range clauses further down.
                strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");


                // Opens two derived tables: the inner one is closed by ") P" and the outer one by
                // ")A" further down. Filters on bill columns must be appended before the ") P"
                // line to apply to the inner rows.
                strSQL = "  select * from (select * from (";
                // The aliases CustName, AgentName, City and SalesAcc are the column names the
                // row-mapping loop reads back, so renaming one here means renaming it there too.
                strSQL += " select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc  ";
                strSQL += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // Tb totals IT_Mtrs per bill id and exposes it as Mtrs. Because Tb is joined
                // through the WHERE clause, a bill with no purchase_transaction rows produces no
                // row at all.
                strSQL += " (select sum(IT_Mtrs) Mtrs ,It_Id from purchase_transaction group by IT_Id ) Tb ";
                // These are all inner joins: a bill is dropped if its customer, agent, customer
                // detail, sales account or meters total is missing. Since this WHERE already
                // exists, every later filter begins with " and".
                strSQL += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID ";
                

                // FilterAccType decides which column CustId is matched against: the customer for
                // "Supplier", the agent for "Supp Agent". Any other value, or a CustId of 0, adds
                // no account filter.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSQL = strSQL + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSQL = strSQL + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                   
                }

                // InvoiceNo only switches this filter on. The bounds come from strStartNum and
                // strEndNum, and BETWEEN includes both ends.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {

                    strSQL = strSQL + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    sqlParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    sqlParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));

                }

                if ((ObjInvoiceFilter.LRNo != null) && (ObjInvoiceFilter.LRNo.ToString() != ""))
                {
                    strSQL = strSQL + " and M.IM_CustRefNo like @LRNo";
                    // Prefix match on IM_CustRefNo. For example, an LRNo of "AB" is bound as "AB%"
                    // and keeps every bill whose reference starts with AB.
                    sqlParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }

                if ((ObjInvoiceFilter.TransportName != null) && (ObjInvoiceFilter.TransportName.ToString() != ""))
                {
                    strSQL = strSQL + " and M.IM_Transport = @TransportName";
                    sqlParams.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString()));
                }

                if ((ObjInvoiceFilter.DeliveryAt != null) && (ObjInvoiceFilter.DeliveryAt.ToString() != ""))
                {
                    // The literal text "null" is a selector meaning bills whose IM_DeliveryAt is a
                    // single space. It does not test for SQL NULL, and no parameter is added in
                    // that case.
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        strSQL = strSQL + " and M.IM_DeliveryAt   = ' ' ";
                    }
                    else
                    {
                        strSQL = strSQL + " and M.IM_DeliveryAt = @DeliveryAt";
                        sqlParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                    }
                }

                // -1 means no bound, and both bounds are inclusive. For example, AmountFrom 1000
                // with AmountTo -1 yields only "IM_BillAmt >= 1000".
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSQL = strSQL + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSQL = strSQL + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                // Only a non-null, non-empty CashCredit adds this condition; it is matched exactly
                // through the @CashCredit parameter.
                if ((ObjInvoiceFilter.CashCredit != null) && (ObjInvoiceFilter.CashCredit != ""))
                {
                    strSQL = strSQL + " and M.IM_CashCredit = @CashCredit";
                    sqlParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));

                }

                // Same "null" convention as DeliveryAt, applied to the customer's AD_City from
                // account_detail. An empty City means no city filter.
                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSQL = strSQL + " and C.AD_City   = ' ' ";
                    }
                    else
                    {
                        strSQL = strSQL + " and C.AD_City = @City";
                        sqlParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                // SalesAccIds is a comma-separated list of numeric ids. For example, "4, 7"
                // produces @SalesAccId0 = 4 and @SalesAccId1 = 7, plus "in
                // (@SalesAccId0,@SalesAccId1)". An empty or non-numeric piece, such as one left by
                // a trailing comma, makes long.Parse throw, so the method returns null.
                if (ObjInvoiceFilter.SalesAccIds != "")
                {
                    List<string> salesAccParams = new List<string>();
                    foreach (string salesAccId in ObjInvoiceFilter.SalesAccIds.Split(','))
                    {
                        // The name is built from the count before the Add, so suffixes start at 0
                        // and stay unique within this call.
                        string paramName = "@SalesAccId" + salesAccParams.Count;
                        salesAccParams.Add(paramName);
                        sqlParams.Add(new MySqlParameter(paramName, long.Parse(salesAccId.Trim())));
                    }
                    strSQL = strSQL + "  and M.IM_SalesAccId  in (" + string.Join(",", salesAccParams) + ")";

                }

                // Only a positive UserId restricts the bills to those entered by that user.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSQL = strSQL + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                //Added to filter Due Bills
                if ((ObjInvoiceFilter.BillType != null) && (ObjInvoiceFilter.BillType != ""))
                {
                    // A bill is due IM_PymtDays days after IM_Date, and only bills due on or
                    // before DueDate are kept. For example, a bill dated day 1 with 30 payment
                    // days becomes due on day 31. BillType values other than "Due Bills" add
                    // nothing.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strSQL = strSQL + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }


                // Three cases set the date condition: LastYearFlag "T" widens it with a month
                // test, any other non-null value and a null flag both use the plain date range,
                // possibly restricted to the current year.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The opening parenthesis here is closed by whichever branch follows, so
                        // the OR stays grouped with the date range. With AmiMonthId 0 the OR
                        // accepts months 1 to 12, so any bill with a valid date passes regardless
                        // of the range.
                        strSQL = strSQL + " And (date(M.IM_Date) BETWEEN('" + strFromDate + "') and ('" + strToDate + "')";
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            strSQL = strSQL + "  or month(M.IM_Date)  between ('1') and ('12')  ) ";


                        }
                        else
                        {

                            // Keeps bills in the range, or in the same month span of any year. For
                            // example, months 4 and 6 keep every April-to-June bill. If FromDate's
                            // month is later than ToDate's, say 11 and 2, BETWEEN 11 and 2 matches
                            // nothing, so only the date range applies.
                            strSQL = strSQL + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";

                        }

                    }
                    else
                    {
                        // When the requested range lies inside the company's period, bills are
                        // also limited to IM_Year = @CurrentYear. That parameter is bound
                        // unconditionally before execution, whether or not this text is added.
                        if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                        {
                            strSQL = strSQL + " And M.IM_Year = @CurrentYear ";
                        }
                        strSQL = strSQL + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')";
                    }

                }
                else
                {
                    // Same year-and-range rule as the non-"T" branch, used when no LastYearFlag
                    // was supplied.
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                    {
                        strSQL = strSQL + " And M.IM_Year = @CurrentYear ";
                    }
                    strSQL = strSQL + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')";
                }
                // Closes derived table P. Every filter above therefore acts on bill rows before
                // the stock and payment data are joined on.
                strSQL += " Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo ) P";
                // J totals SR_Mtrs of 'JO' stock_reference rows per bill and carries SR_Year as
                // CYear. Because this is a left join, bills without such rows keep NULL TotalQty
                // and CYear.
                strSQL += " left join (select SR_REfId,sum(SR_Mtrs) TotalQty,SR_Year CYear from stock_reference where SR_Type = 'JO' group by SR_RefId )J on J.SR_REfId = P.IM_Id  ";
                //Left Join for pymt bills
                strSQL += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId RcvdRefId,R_No VchNo  from reference where  R_RefType = 'P' and (R_Flag not in ('PR') or R_Flag is null) group by R_RefId) b on P.IM_Id = b.RcvdRefId ";
                // Together with the join before it, this splits a bill's R_RefType 'P' reference
                // rows by flag. Rows flagged 'PR' are summed into SRAmt here. All other rows,
                // including those with a NULL flag, are summed into RcvdAmount along with R_Date
                // and R_No as VchNo.
                strSQL += " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where  R_RefType = 'P' and R_Flag= 'PR' group by R_RefId) C on P.IM_Id = C.R_REfId";
                // Closes the outer derived table A, so the optional condition below can refer to
                // both bill and joined columns through A.
                strSQL += " Order by P.IM_Date )A";


                // Flag "C" keeps current-year bills whose stock rows carry a different year. Where
                // CYear is NULL, because no 'JO' stock rows exist, the != test is not true, so
                // those bills are excluded as well.
                if (ObjInvoiceFilter.Flag == "C")
                {
                    strSQL += " Where  A.IM_Year = @CurrentYear and A.CYear != @CurrentYear ";
                }

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.Parameters.AddRange(sqlParams.ToArray());
                // Added after the list parameters and for every call, because several branches
                // above may or may not have referenced @CurrentYear.
                cmd.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                // The reader stays open on cn while rows are mapped; it is closed after the loop
                // or in the catch.
                dt = cmd.ExecuteReader();

                while (dt.Read())
                {
                    Purchase Item = new Purchase();


                    // Numeric columns are read as text and then converted. A NULL column yields ""
                    // and the conversion throws FormatException, which aborts the whole read: the
                    // catch returns null rather than the rows mapped so far.
                    Item.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    Item.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    Item.RecordId__IM_RecId  = Convert.ToInt32(dt["IM_RecId"].ToString());
                    Item.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    Item.Type__IM_Type = dt["IM_Type"].ToString();
                    Item.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    Item.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    Item.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    Item.Year__IM_Year  = dt["IM_Year"].ToString();
                    string sdate = dt["IM_Date"].ToString();
                    // Date columns are guarded, so a NULL or empty value leaves the Purchase's own
                    // default in place instead of throwing.
                    if ((dt["IM_Date"] != null) && (dt["IM_Date"].ToString() != ""))
                    {
                        Item.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    Item.InvoiceNumber__IM_InvoiceNo  = dt["IM_InvoiceNo"].ToString();
                    if ((dt["IM_EntryDate"] != null) && (dt["IM_EntryDate"].ToString() != ""))
                    {
                        Item.EntryDate__IM_EntryDate  = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    Item.OrderNo__IM_OrderNo  = dt["IM_OrderNo"].ToString();
                    Item.ChallanNo__IM_ChallanNo  = dt["IM_ChallanNo"].ToString();
                    if ((dt["IM_ChallanDate"] != null) && (dt["IM_ChallanDate"].ToString() != ""))
                    {
                        Item.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    Item.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if ((dt["IM_LRDate"] != null) && (dt["IM_LRDate"].ToString() != ""))
                    {
                        Item.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    Item.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    Item.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    Item.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    Item.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    Item.CashCredit__IM_CashCredit  = dt["IM_CashCredit"].ToString();
                    Item.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    Item.CustomerAdd__IM_CustAdd  = dt["IM_CustAdd"].ToString();
                    Item.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    // CustName, City, SalesAcc and AgentName come from the joined account tables
                    // via the aliases set in the inner select, not from purchase_master.
                    Item.CustName  = dt["CustName"].ToString();
                    Item.City  = dt["City"].ToString();
                    Item.SuppPartyId__IM_SPartyId  = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    Item.SalesAccName = dt["SalesAcc"].ToString();
                    Item.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    Item.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    Item.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    Item.AgentName  = dt["AgentName"].ToString();
                    Item.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    Item.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    Item.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    Item.From__IM_From  = dt["IM_From"].ToString();
                    Item.To__IM_To  = dt["IM_To"].ToString();
                    Item.DeliveryAt__IM_DeliveryAt  = dt["IM_DeliveryAt"].ToString();
                    Item.Freight__IM_Freight  = dt["IM_Freight"].ToString();
                    Item.Weight__IM_Weight  = dt["IM_Weight"].ToString();
                    Item.Courier__IM_Courier  = dt["IM_Courier"].ToString();
                    Item.Insurance__IM_Insurance  = dt["IM_Insurance"].ToString();
                    Item.Rno__IM_RNo  = dt["IM_Rno"].ToString();
                    Item.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    Item.Remarks2__IM_Remarks2  = dt["IM_Remarks2"].ToString();
                    Item.Remarks3__IM_Remarks3  = dt["IM_Remarks3"].ToString();
                    Item.Note1__IM_Note1  = dt["IM_Note1"].ToString();
                    Item.Note2__IM_Note2  = dt["IM_Note2"].ToString();
                    Item.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    Item.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    Item.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    Item.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    Item.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    Item.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    Item.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    Item.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    Item.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    Item.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    Item.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    Item.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    Item.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    Item.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    Item.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    Item.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    Item.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    Item.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    Item.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    Item.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    Item.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    Item.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    Item.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    Item.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    Item.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    Item.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    Item.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    Item.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    Item.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    Item.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    Item.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    Item.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    Item.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    Item.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    Item.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    Item.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    Item.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    Item.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    Item.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    Item.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    Item.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    Item.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    Item.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    Item.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    Item.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    Item.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    Item.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    Item.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    Item.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    Item.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    Item.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    Item.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    Item.Tax06Amt__IM_Tax06Amt  = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    Item.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    Item.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    Item.Tax07Amt__IM_Tax07Amt  = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    Item.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    Item.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    Item.Tax08Amt__IM_Tax08Amt  = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    Item.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    Item.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    Item.Tax09Amt__IM_Tax09Amt  = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    Item.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    Item.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    Item.Tax10Amt__IM_Tax10Amt  = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    Item.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    Item.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    Item.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    Item.Charges11Amt__IM_Charges11Amt  = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    Item.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    Item.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    Item.Charges12Amt__IM_Charges12Amt  = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    Item.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    Item.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    Item.Charges13Amt__IM_Charges13Amt  = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    Item.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    Item.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    Item.Charges14Amt__IM_Charges14Amt  = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    Item.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    Item.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    Item.Charges15Amt__IM_Charges15Amt  = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    Item.TotalAmt06__IM_TotalAmt06  = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    Item.RoundOff__IM_RndOff  = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    Item.BillAmt__IM_BillAmt  = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    Item.Chrg1Amt__IM_Chrg1Amt  = Convert.ToDouble(dt["IM_Chrg1Amt"].ToString());
                    Item.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt["IM_Chrg2Amt"].ToString());
                    Item.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt["IM_Chrg3Amt"].ToString());
                    Item.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dt["IM_Chrg4Amt"].ToString());
                    Item.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dt["IM_Chrg5Amt"].ToString());
                    Item.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dt["IM_Chrg6Amt"].ToString());
                    Item.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dt["IM_Chrg7Amt"].ToString());
                    Item.Chrg8Amt__IM_Chrg8Amt  = Convert.ToDouble(dt["IM_Chrg8Amt"].ToString());
                    Item.Chrg9Amt__IM_Chrg9Amt  = Convert.ToDouble(dt["IM_Chrg9Amt"].ToString());
                    Item.NetAmt__IM_NetAmt  = Convert.ToDouble(dt["IM_NetAmt"].ToString());
                    // VchNO comes from the payment left join and is NULL when the bill has no
                    // matching reference rows; that case is stored as an empty string.
                    if ((dt["VchNO"] != null) && (dt["VchNO"].ToString() != ""))
                    {
                        Item.VoucherNo = dt["VchNO"].ToString();
                    }
                    else
                    {
                        Item.VoucherNo = "";
                    }

                    // RcvdAmount is NULL for bills with no payment rows, and is then treated as 0
                    // so the pending and cleared checks below still work.
                    if ((dt["RcvdAmount"] != null) && (dt["RcvdAmount"].ToString() != ""))
                    {
                        Item.ReceivedAmount = Convert.ToDouble(dt["RcvdAmount"].ToString());
                    }
                    else
                    {
                        Item.ReceivedAmount = 0;
                    }
                    // SRAmt is assigned only when 'PR' rows exist; otherwise the Purchase keeps
                    // its default value.
                    if ((dt["SRAmt"] != null) && (dt["SRAmt"].ToString() != ""))
                        Item.SRAmt = Convert.ToDouble (dt["SRAmt"].ToString());
                    if ((dt["R_Date"] != null) && (dt["R_Date"].ToString() != ""))
                    {
                        Item.ReceivedDate  = Convert.ToDateTime (dt["R_Date"].ToString());

                    }

                    if (Item.ReceivedAmount > 0)
                    {
                        Item.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt["IM_Chrg1Amt"].ToString());
                        Item.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt["IM_Chrg2Amt"].ToString());
                        Item.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt["IM_Chrg3Amt"].ToString());
                        Item.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dt["IM_Chrg4Amt"].ToString());
                        Item.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dt["IM_Chrg5Amt"].ToString());
                        Item.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dt["IM_Chrg6Amt"].ToString());
                        Item.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dt["IM_Chrg7Amt"].ToString());
                        Item.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dt["IM_Chrg8Amt"].ToString());
                        Item.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dt["IM_Chrg9Amt"].ToString());
                        Item.NetAmt__IM_NetAmt  = Convert.ToDouble(dt["IM_NetAmt"].ToString());
                    }

                    // PendingAmount is set only when something was received. For example, bill
                    // 5000 with 2000 received gives 3000. With nothing received it keeps its
                    // default.
                    if (Item.ReceivedAmount != 0)
                    {
                        Item.PendingAmount = Item.BillAmt__IM_BillAmt  - Item.ReceivedAmount;
                    }
                    // Exact double comparison. For example, bill 5000 with 5000 received sets "T".
                    // A bill amount of 0 with no payments also matches, since ReceivedAmount was
                    // set to 0 above.
                    if (Item.BillAmt__IM_BillAmt == Item.ReceivedAmount)
                    {
                        Item.ReceivedClear = "T";
                    }
                    // Mtrs always has a value here because Tb is inner-joined. TotalQty comes from
                    // the left-joined stock totals and is read only when present.
                    Item.TotalQty = Convert.ToDouble(dt["Mtrs"].ToString());
                    if ((dt["TotalQty"] != null) && (dt["TotalQty"].ToString() != ""))
                        Item.RcvdQty  = Convert.ToDouble(dt["TotalQty"].ToString());
                    Item.AddInStock__IM_AddInStock  = dt["IM_AddInStock"].ToString();

                    // IM_VoucherId is parsed as a 64-bit value, unlike the other ids in this row,
                    // which are parsed as Int32.
                    Item.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());

                    Item.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());


                    Item.PaymentRemarks__IM_PaymentRemarks  = dt["IM_PaymentRemarks"].ToString();

                    Item.ChallanId__IM_ChallanIds  = dt["IM_ChallanIds"].ToString();
                    Item.Paid__IM_Paid  = dt["IM_Paid"].ToString();
                    Item.Cleared__IM_Cleared  = dt["IM_Cleared"].ToString();
                    // Rows are appended in the order the reader returns them.
                    PurchaseList.Add(Item);
                    
                }
                // The reader is closed here and in the catch below; cn is not closed in this method.
                dt.Close();

                
                // An empty list means the query ran and nothing matched. Null is returned only
                // from the catch below.
                return PurchaseList;
            }
            catch (Exception ex)
            {
                // The reader is null when the failure came before ExecuteReader, for example
                // during SQL building or SalesAccIds parsing, so it is checked before Close.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                // The message carries the runtime class name, this method's name, the exception
                // message and its Source, separated by "~".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message+" Source : "+ex.Source  ;
                // MessageBox.Show is modal, so the log entry below is written only after the user
                // dismisses the dialog.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must tell this null, which means failure, apart from an empty list,
                // which means no matching bills.
                return null;
            }
        }

        

    }
}
