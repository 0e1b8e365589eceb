/*
 * Builds one MySQL query over purchase_master, runs it, and turns each matching row into a
 * Purchase object that is appended to the caller's list. The WHERE clause grows step by step from
 * the filter object. Some values go in as named parameters and others are concatenated into the
 * text. The filtered purchase rows sit in a derived table aliased A, which is left-joined to
 * per-purchase totals from the reference table. While reading, the code works out the received,
 * pending and cleared figures for each row and calls Read_RcvdMTrs once per row. Any exception is
 * shown in a message box and written to the log rather than passed to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using System.Data.SqlTypes;
using Weldano;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Appends to ObjLstInvoice and never clears or replaces it, so entries already in the list
        /// stay in front of the new rows. ObjInvoiceFilter supplies every optional condition. Id,
        /// when above zero, limits the rows to that IM_SalesAccId, on top of any SalesAccIds list
        /// in the filter.
        /// </summary>
        public void ReadAll_JobworkListNewZENVOBEX(ref List<ABM6_Invoice.Defination.Purchase> ObjLstInvoice, InvoiceFilter ObjInvoiceFilter, Int64 Id)
        {
            // Everything from connecting to reading sits inside this try, so a failure at any step
            // ends the method through the catch below.
            try
            {
                // The reader runs on the connection held in the shared field cn, which this call
                // assigns on every run.
                cn = objCmp.ConnectForReader(0);

                string strSql = "";
                int outStringLenth = 0;
                outStringLenth = strSql.Length;
                outStringLenth = outStringLenth - 1;

                string strDay = ObjInvoiceFilter.FromDate.Day.ToString();
                string strMonth = ObjInvoiceFilter.FromDate.Month.ToString();
                string strYear = ObjInvoiceFilter.FromDate.Year.ToString();
                string strDay1 = ObjInvoiceFilter.ToDate.Day.ToString();
                string strMonth1 = ObjInvoiceFilter.ToDate.Month.ToString();
                string strYear1 = ObjInvoiceFilter.ToDate.Year.ToString();
                // Both bounds use yyyy-MM-dd and are compared against date(M.IM_Date) with
                // BETWEEN, which includes both ends, so a row dated on ToDate is returned whatever
                // its time of day.
                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // Collects parameters in the order their clauses are appended; they are attached
                // to the command only after the full text is built.
                List<MySqlParameter> lstParams = new List<MySqlParameter>();

                // This opening parenthesis starts the derived table; each branch of the date block
                // below is what closes it.
                strSql = "select * from  (";
                
                // Each purchase joins account_master four times, for the customer, agent, sales
                // account and the IM_OrderId account (returned as TDSAcc), and joins
                // account_detail for the customer's city.
                strSql = strSql + " select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc ";
                strSql = strSql + "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , account_master E ";
                // These are inner joins, so a purchase row only appears when all five linked
                // account rows exist.
                strSql = strSql + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId     and M.IM_SalesAccId = D.AM_AccID  and M.IM_OrderId = E.AM_AccID";

                // A null FilterAccType adds no party filter, and so does any value other than the
                // four handled below.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        // In every branch a CustId of 0 means no party restriction, even when the
                        // type is given.
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            // Only "Supplier" filters on IM_SuppId; the other branches use the
                            // agent or customer columns.
                            strSql = strSql + " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql = strSql + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            // "Worker" and "Supplier Packing" both filter on IM_CustId, so the two
                            // types pick out the same rows for a given id.
                            strSql = strSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier Packing")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql = strSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }
                
                // IM_OrderId is the same column that feeds TDSAcc in the select, so this limits
                // rows to one TDS account.
                if (ObjInvoiceFilter.TDSAccId > 0)
                    strSql = strSql + " and M.IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'";
                // A non-empty InvoiceNo only switches the range on; the bounds come from
                // strStartNum and strEndNum. For example, bounds "10" and "20" keep invoice
                // numbers from 10 to 20 inclusive.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql = strSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    // Appending "" turns a null bound into an empty string before it is bound.
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum + ""));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum + ""));
                }
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    // LRNo is matched as a prefix of IM_CustRefNo, not against IM_LRNo. For
                    // example, "AB" becomes the pattern "AB%".
                    strSql = strSql + " and M.IM_CustRefNo like @LRNo";
                    lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    strSql = strSql + " and M.IM_Transport = @Transport";
                    lstParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    strSql = strSql + " and M.IM_DeliveryAt = @DeliveryAt";
                    lstParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strSql = strSql + " and M.IM_Prefix = @InvType";
                    lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }
                // The suffix test is added on every call, with no emptiness check. A null or empty
                // filter Suffix becomes "" and then matches only rows whose IM_Suffix is empty.
                strSql = strSql + " and M.IM_Suffix = @Suffix ";
                lstParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix + ""));
                // -1 marks an open bound. With AmountFrom 500 and AmountTo -1, the query keeps
                // bills of 500 and above with no upper limit.
                if (ObjInvoiceFilter.AmountFrom != -1)
                    strSql = strSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                if (ObjInvoiceFilter.AmountTo != -1)
                    strSql = strSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strSql = strSql + " and M.IM_CashCredit = @CashCredit";
                    lstParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                // Id and SalesAccIds combine with AND, so a row must satisfy both when both are
                // given.
                if (Id > 0) strSql = strSql + " and M.IM_SalesAccId =" + Id;
                if (ObjInvoiceFilter.UserId > 0) strSql = strSql + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                // Each id in the comma list gets its own numbered parameter. For example, "5, ,7"
                // trims to "5" and "7", binds @SalesAccId0 and @SalesAccId1, and skips the blank
                // entry.
                if (ObjInvoiceFilter.SalesAccIds != null && ObjInvoiceFilter.SalesAccIds != "")
                {
                    List<string> lstSalesAccParams = new List<string>();
                    foreach (string strSalesAccId in ObjInvoiceFilter.SalesAccIds.Split(','))
                    {
                        string strValue = strSalesAccId.Trim();
                        if (strValue == "")
                            continue;
                        string strParamName = "@SalesAccId" + lstSalesAccParams.Count;
                        lstSalesAccParams.Add(strParamName);
                        lstParams.Add(new MySqlParameter(strParamName, strValue));
                    }
                    // When every entry is blank, for example ", ,", the list becomes IN (NULL).
                    // That comparison is never true, so no rows are returned.
                    strSql = strSql + " and M.IM_SalesAccId  in (" + (lstSalesAccParams.Count > 0 ? string.Join(",", lstSalesAccParams) : "NULL") + ")";
                }
                // The else below belongs to the inner if. The literal text "null" selects rows
                // whose city is a single space; any other non-empty value is matched exactly
                // through @City.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                    if (ObjInvoiceFilter.City == "null")
                        strSql = strSql + " and C.AD_City   = ' ' ";
                    else
                    {
                        strSql = strSql + " and C.AD_City = @City";
                        lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // A bill is due on IM_Date plus IM_PymtDays days. With 30 payment days, an
                        // invoice is kept once its date plus 30 days falls on or before DueDate.
                        strSql = strSql + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strSql = strSql + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }

                // This block always closes the derived table. It takes one of two shapes: the
                // combined date-or-month test when LastYearFlag is "T", or the plain date range in
                // every other case, null included.
                if (ObjInvoiceFilter.LastYearFlag != null)
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The opening parenthesis here groups the date range with the month test
                        // that follows, so the OR cannot override the conditions added earlier.
                        strSql = strSql + " And (date(M.IM_Date) BETWEEN('" + strFromDate + "') and ('" + strToDate + "')";

                        // With AmiMonthId 0, the month test covers months 1 to 12, so any row with
                        // a date passes this clause whatever the year range.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                            strSql = strSql + "  or month(M.IM_Date)  between ('1') and ('12')  ) ) ";
                        else
                            strSql = strSql + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ) ";
                    }
                    else
                    {
                        // The inner Order By appears only in this shape; the outer Order By below
                        // sets the order in both cases.
                        strSql = strSql + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo )";
                    }
                else
                {
                    strSql = strSql + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo )";
                }

                // The join sums R_Amt for each purchase from its 'P' reference rows. Being a left
                // join, a purchase with no references still appears, with RcvdAmount NULL. R_Date
                // and R_No are not aggregated, so each takes its value from one of the grouped
                // rows.
                strSql = strSql + " A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'P' group by R_RefId) b on A.IM_Id = b.R_REfId    ";
                // Orders the final rows by purchase date.
                strSql = strSql + "  Order By A.IM_Date  ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // The parameter names in the text and in lstParams match because both were built
                // in the same branches above.
                cmd.Parameters.AddRange(lstParams.ToArray());
                MySqlDataReader rs = cmd.ExecuteReader();

                // Numeric columns are parsed from their string form with no null check. A NULL
                // reads as an empty string, the parse throws, and the catch ends the read, leaving
                // earlier rows in the list.
                while (rs.Read())
                {
                    ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();

                    ObjInvoice.Id__IM_Id = Convert.ToInt64(rs["IM_Id"].ToString());
                    ObjInvoice.MacId__IM_MacId = Convert.ToInt32(rs["IM_MacId"].ToString());
                    ObjInvoice.RecordId__IM_RecId = Convert.ToInt32(rs["IM_RecId"].ToString());
                    ObjInvoice.UserId__IM_UserId = Convert.ToInt32(rs["IM_UserId"].ToString());
                    ObjInvoice.Type__IM_Type = rs["IM_Type"].ToString();
                    ObjInvoice.Prefix__IM_Prefix = rs["IM_Prefix"].ToString();
                    ObjInvoice.Suffix__IM_Suffix = rs["IM_Suffix"].ToString();
                    ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(rs["IM_InvNo"].ToString());
                    ObjInvoice.Year__IM_Year = rs["IM_Year"].ToString();
                    ObjInvoice.OrderId__IM_OrderId = Convert.ToInt64(rs["IM_OrderId"].ToString());
                    string dt1 = rs["IM_Date"].ToString();
                    // A NULL date reads as an empty string and leaves the property unassigned. The
                    // other date columns below follow the same pattern.
                    if (rs["IM_Date"] != null && rs["IM_Date"].ToString() != "")
                        ObjInvoice.Date__IM_Date = Convert.ToDateTime(rs["IM_Date"].ToString());
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = rs["IM_InvoiceNo"].ToString();
                    if (rs["IM_EntryDate"] != null && rs["IM_EntryDate"].ToString() != "")
                        ObjInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(rs["IM_EntryDate"].ToString());
                    ObjInvoice.OrderNo__IM_OrderNo = rs["IM_OrderNo"].ToString();
                    ObjInvoice.ChallanNo__IM_ChallanNo = rs["IM_ChallanNo"].ToString();
                    if (rs["IM_ChallanDate"] != null && rs["IM_ChallanDate"].ToString() != "")
                        ObjInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rs["IM_ChallanDate"].ToString());
                    ObjInvoice.LRNo__IM_LRNo = rs["IM_LRNo"].ToString();
                    if (rs["IM_LRDate"] != null && rs["IM_LRDate"].ToString() != "")
                        ObjInvoice.LRDate__IM_LRDate = Convert.ToDateTime(rs["IM_LRDate"].ToString());
                    ObjInvoice.CustRefNo__IM_CustRefNo = rs["IM_CustRefNo"].ToString();
                    ObjInvoice.OtherRef__IM_OtherRef = rs["IM_OtherRef"].ToString();
                    ObjInvoice.BaleNo__IM_BaleNo = rs["IM_BaleNo"].ToString();
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(rs["IM_NoOfBale"].ToString());
                    ObjInvoice.CashCredit__IM_CashCredit = rs["IM_CashCredit"].ToString();
                    ObjInvoice.PartyId__IM_CPartyId = Convert.ToInt32(rs["IM_CPartyId"].ToString());
                    ObjInvoice.CustomerAdd__IM_CustAdd = rs["IM_CustAdd"].ToString();
                    ObjInvoice.CustomerId__IM_CustId = int.Parse(rs["IM_CustId"].ToString());
                    // CustName, City, SalesAcc, AgentName and TDSAcc are the aliases from the
                    // joined account tables, not purchase_master columns.
                    ObjInvoice.CustName = rs["CustName"].ToString();
                    ObjInvoice.City = rs["City"].ToString();
                    ObjInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(rs["IM_SPartyId"].ToString());
                    ObjInvoice.SalesAccName = rs["SalesAcc"].ToString();
                    ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(rs["IM_SalesAccId"].ToString());
                    ObjInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rs["IM_SalesDrAccId"].ToString());
                    ObjInvoice.AgentId__IM_AgentId = Convert.ToInt32(rs["IM_AgentId"].ToString());
                    ObjInvoice.AgentName = rs["AgentName"].ToString();
                    ObjInvoice.TDSName = rs["TDSAcc"].ToString();
                    ObjInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(rs["IM_SubAgentId"].ToString());
                    ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(rs["IM_HasteId"].ToString());
                    ObjInvoice.TransportName__IM_Transport = rs["IM_Transport"].ToString();
                    ObjInvoice.From__IM_From = rs["IM_From"].ToString();
                    ObjInvoice.To__IM_To = rs["IM_To"].ToString();
                    ObjInvoice.DeliveryAt__IM_DeliveryAt = rs["IM_DeliveryAt"].ToString();
                    ObjInvoice.Freight__IM_Freight = rs["IM_Freight"].ToString();
                    ObjInvoice.Weight__IM_Weight = rs["IM_Weight"].ToString();
                    ObjInvoice.Courier__IM_Courier = rs["IM_Courier"].ToString();
                    ObjInvoice.Insurance__IM_Insurance = rs["IM_Insurance"].ToString();
                    ObjInvoice.Rno__IM_RNo = rs["IM_Rno"].ToString();
                    ObjInvoice.Remarks1__IM_Remarks1 = rs["IM_Remarks1"].ToString();
                    ObjInvoice.Remarks2__IM_Remarks2 = rs["IM_Remarks2"].ToString();
                    ObjInvoice.Remarks3__IM_Remarks3 = rs["IM_Remarks3"].ToString();
                    ObjInvoice.Note1__IM_Note1 = rs["IM_Note1"].ToString();
                    ObjInvoice.Note2__IM_Note2 = rs["IM_Note2"].ToString();
                    ObjInvoice.Note3__IM_Note3 = rs["IM_Note3"].ToString();
                    // The amount columns come in groups: charges 01 to 05, taxes 01 to 05, charges
                    // 06 to 10, taxes 06 to 10, then charges 11 to 15. Each group is followed by
                    // its TotalAmt. Descriptions and percentages stay as text; only the amounts
                    // are parsed as doubles.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rs["IM_TotalAmt01"].ToString());
                    ObjInvoice.Charges01Desc__IM_Charges01Desc = rs["IM_Charges01Desc"].ToString();
                    ObjInvoice.Charges01Perc__IM_Charges01Perc = rs["IM_Charges01Perc"].ToString();
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rs["IM_Charges01Amt"].ToString());
                    ObjInvoice.Charges02Desc__IM_Charges02Desc = rs["IM_Charges02Desc"].ToString();
                    ObjInvoice.Charges02Perc__IM_Charges02Perc = rs["IM_Charges02Perc"].ToString();
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rs["IM_Charges02Amt"].ToString());
                    ObjInvoice.Charges03Desc__IM_Charges03Desc = rs["IM_Charges03Desc"].ToString();
                    ObjInvoice.Charges03Perc__IM_Charges03Perc = rs["IM_Charges03Perc"].ToString();
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rs["IM_Charges03Amt"].ToString());
                    ObjInvoice.Charges04Desc__IM_Charges04Desc = rs["IM_Charges04Desc"].ToString();
                    ObjInvoice.Charges04Perc__IM_Charges04Perc = rs["IM_Charges04Perc"].ToString();
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rs["IM_Charges04Amt"].ToString());
                    ObjInvoice.Charges05Desc__IM_Charges05Desc = rs["IM_Charges05Desc"].ToString();
                    ObjInvoice.Charges05Perc__IM_Charges05Perc = rs["IM_Charges05Perc"].ToString();
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rs["IM_Charges05Amt"].ToString());
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rs["IM_TotalAmt02"].ToString());
                    ObjInvoice.Tax01Desc__IM_Tax01Desc = rs["IM_Tax01Desc"].ToString();
                    ObjInvoice.Tax01Perc__IM_Tax01Perc = rs["IM_Tax01Perc"].ToString();
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rs["IM_Tax01Amt"].ToString());
                    ObjInvoice.Tax02Desc__IM_Tax02Desc = rs["IM_Tax02Desc"].ToString();
                    ObjInvoice.Tax02Perc__IM_Tax02Perc = rs["IM_Tax02Perc"].ToString();
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rs["IM_Tax02Amt"].ToString());
                    ObjInvoice.Tax03Des__IM_Tax03Desc = rs["IM_Tax03Desc"].ToString();
                    ObjInvoice.Tax03Perc__IM_Tax03Perc = rs["IM_Tax03Perc"].ToString();
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rs["IM_Tax03Amt"].ToString());
                    ObjInvoice.Tax04Desc__IM_Tax04Desc = rs["IM_Tax04Desc"].ToString();
                    ObjInvoice.Tax04Perc__IM_Tax04Perc = rs["IM_Tax04Perc"].ToString();
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rs["IM_Tax04Amt"].ToString());
                    ObjInvoice.Tax05Desc__IM_Tax05Desc = rs["IM_Tax05Desc"].ToString();
                    ObjInvoice.Tax05Perc__IM_Tax05Perc = rs["IM_Tax05Perc"].ToString();
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rs["IM_Tax05Amt"].ToString());
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rs["IM_TotalAmt03"].ToString());
                    ObjInvoice.Charges06Desc__IM_Charges06Desc = rs["IM_Charges06Desc"].ToString();
                    ObjInvoice.Charges06Perc__IM_Charges06Perc = rs["IM_Charges06Perc"].ToString();
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rs["IM_Charges06Amt"].ToString());
                    ObjInvoice.Charges07Desc__IM_Charges07Desc = rs["IM_Charges07Desc"].ToString();
                    ObjInvoice.Charges07Perc__IM_Charges07Perc = rs["IM_Charges07Perc"].ToString();
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rs["IM_Charges07Amt"].ToString());
                    ObjInvoice.Charges08Desc__IM_Charges08Desc = rs["IM_Charges08Desc"].ToString();
                    ObjInvoice.Charges08Perc__IM_Charges08Perc = rs["IM_Charges08Perc"].ToString();
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rs["IM_Charges08Amt"].ToString());
                    ObjInvoice.Charges09Desc__IM_Charges09Desc = rs["IM_Charges09Desc"].ToString();
                    ObjInvoice.Charges09Perc__IM_Charges09Perc = rs["IM_Charges09Perc"].ToString();
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rs["IM_Charges09Amt"].ToString());
                    ObjInvoice.Charges10Desc__IM_Charges10Desc = rs["IM_Charges10Desc"].ToString();
                    ObjInvoice.Charges10Perc__IM_Charges10Perc = rs["IM_Charges10Perc"].ToString();
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rs["IM_Charges10Amt"].ToString());
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rs["IM_TotalAmt04"].ToString());
                    ObjInvoice.tax06Desc__IM_Tax06Desc = rs["IM_Tax06Desc"].ToString();
                    ObjInvoice.Tax06Perc__IM_Tax06Perc = rs["IM_Tax06Perc"].ToString();
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rs["IM_Tax06Amt"].ToString());
                    ObjInvoice.tax07Desc__IM_Tax07Desc = rs["IM_Tax07Desc"].ToString();
                    ObjInvoice.Tax07Perc__IM_Tax07Perc = rs["IM_Tax07Perc"].ToString();
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rs["IM_Tax07Amt"].ToString());
                    ObjInvoice.tax08Desc__IM_Tax08Desc = rs["IM_Tax08Desc"].ToString();
                    ObjInvoice.Tax08Perc__IM_Tax08Perc = rs["IM_Tax08Perc"].ToString();
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rs["IM_Tax08Amt"].ToString());
                    ObjInvoice.tax09Desc__IM_Tax09Desc = rs["IM_Tax09Desc"].ToString();
                    ObjInvoice.Tax09Perc__IM_Tax09Perc = rs["IM_Tax09Perc"].ToString();
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rs["IM_Tax09Amt"].ToString());
                    ObjInvoice.tax10Desc__IM_Tax10Desc = rs["IM_Tax10Desc"].ToString();
                    ObjInvoice.Tax10Perc__IM_Tax10Perc = rs["IM_Tax10Perc"].ToString();
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rs["IM_Tax10Amt"].ToString());
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rs["IM_TotalAmt05"].ToString());
                    ObjInvoice.Charges11Desc__IM_Charges11Desc = rs["IM_Charges11Desc"].ToString();
                    ObjInvoice.Charges11Perc__IM_Charges11Perc = rs["IM_Charges11Perc"].ToString();
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rs["IM_Charges11Amt"].ToString());
                    ObjInvoice.Charges12Desc__IM_Charges12Desc = rs["IM_Charges12Desc"].ToString();
                    ObjInvoice.Charges12Perc__IM_Charges12Perc = rs["IM_Charges12Perc"].ToString();
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rs["IM_Charges12Amt"].ToString());
                    ObjInvoice.Charges13Desc__IM_Charges13Desc = rs["IM_Charges13Desc"].ToString();
                    ObjInvoice.Charges13Perc__IM_Charges13Perc = rs["IM_Charges13Perc"].ToString();
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rs["IM_Charges13Amt"].ToString());
                    ObjInvoice.Charges14Desc__IM_Charges14Desc = rs["IM_Charges14Desc"].ToString();
                    ObjInvoice.Charges14Perc__IM_Charges14Perc = rs["IM_Charges14Perc"].ToString();
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rs["IM_Charges14Amt"].ToString());
                    ObjInvoice.Charges15Desc__IM_Charges15Desc = rs["IM_Charges15Desc"].ToString();
                    ObjInvoice.Charges15Perc__IM_Charges15Perc = rs["IM_Charges15Perc"].ToString();
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rs["IM_Charges15Amt"].ToString());
                    ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rs["IM_TotalAmt06"].ToString());
                    // Rounding and the final bill amount come after the last total; BillAmt is the
                    // figure the received amount is compared with below.
                    ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(rs["IM_RndOff"].ToString());
                    ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(rs["IM_BillAmt"].ToString());

                    // RcvdAmount is NULL when the left join found no reference rows, and that case
                    // is stored as 0.
                    if (rs["RcvdAmount"] != null && rs["RcvdAmount"].ToString() != "")
                        ObjInvoice.ReceivedAmount = Convert.ToDouble(rs["RcvdAmount"].ToString());
                    else
                        ObjInvoice.ReceivedAmount = 0;

                    // ReceivedDate is assigned only when the reference row has a date; otherwise
                    // it keeps whatever the new Purchase object starts with.
                    if (rs["R_Date"] != null && rs["R_Date"].ToString() != "")
                        ObjInvoice.ReceivedDate = Convert.ToDateTime(rs["R_Date"].ToString());

                    // Chrg1Amt to Chrg9Amt and NetAmt are read only when something has been
                    // received. A zero or negative received amount leaves them as the new object
                    // holds them.
                    if (ObjInvoice.ReceivedAmount > 0)
                    {
                        ObjInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(rs["IM_Chrg1Amt"].ToString());
                        ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(rs["IM_Chrg2Amt"].ToString());
                        ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(rs["IM_Chrg3Amt"].ToString());
                        ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(rs["IM_Chrg4Amt"].ToString());
                        ObjInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(rs["IM_Chrg5Amt"].ToString());
                        ObjInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(rs["IM_Chrg6Amt"].ToString());
                        ObjInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(rs["IM_Chrg7Amt"].ToString());
                        ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(rs["IM_Chrg8Amt"].ToString());
                        ObjInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(rs["IM_Chrg9Amt"].ToString());
                        ObjInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(rs["IM_NetAmt"].ToString());
                    }
                    // The pending figure is set only when a receipt exists. For example, bill 1000
                    // and received 400 give 600. With nothing received, PendingAmount is not
                    // assigned here.
                    if (ObjInvoice.ReceivedAmount != 0)
                    {
                        ObjInvoice.PendingAmount = (ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.ReceivedAmount);
                    }

                    // This is an exact double comparison. A bill of 1000 with 1000 received is
                    // marked "T". A zero bill with no references also gets "T", because both
                    // values are 0.
                    if (ObjInvoice.BillAmt__IM_BillAmt == ObjInvoice.ReceivedAmount)
                    {
                        ObjInvoice.ReceivedClear = "T";
                    }

                    // An empty or missing voucher number is stored as an empty string, so
                    // VoucherNo is never left unassigned.
                    if (rs["VchNO"] != null && rs["VchNO"].ToString() != "")
                    {
                        ObjInvoice.VoucherNo = rs["VchNO"].ToString();
                    }
                    else
                    {
                        ObjInvoice.VoucherNo = "";
                    }

                    // Read_RcvdMTrs is called once for each row, with the purchase id and prefix,
                    // while this reader is still open on the current row.
                    ObjInvoice.RcvdQty = Read_RcvdMTrs(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);

                    ObjInvoice.AddInStock__IM_AddInStock = rs["IM_AddInStock"].ToString();
                    ObjInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(rs["IM_VoucherId"].ToString());
                    ObjInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(rs["IM_PymtDays"].ToString());
                    ObjInvoice.PaymentRemarks__IM_PaymentRemarks = rs["IM_PaymentRemarks"].ToString();
                    ObjInvoice.ChallanId__IM_ChallanIds = rs["IM_ChallanIds"].ToString();
                    ObjInvoice.Paid__IM_Paid = rs["IM_Paid"].ToString();
                    ObjInvoice.Cleared__IM_Cleared = rs["IM_Cleared"].ToString();

                    // Each row is added only after all of its fields parse, so a failing row never
                    // reaches the list.
                    ObjLstInvoice.Add(ObjInvoice);
                }
                rs.Close();
            }
            catch (Exception Ex)
            {

                // The message carries the class name, the method name, the exception text and its
                // source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The exception stops here. The caller gets no error, only the list as filled up
                // to the failure, which may be unchanged.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
