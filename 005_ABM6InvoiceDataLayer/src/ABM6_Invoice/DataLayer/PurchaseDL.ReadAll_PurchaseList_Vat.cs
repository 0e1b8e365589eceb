/*
 * Reads purchase invoices for a filtered listing. It builds one MySQL query that joins each
 * purchase master row to its supplier, agent and sales account names, the supplier city and the
 * summed transaction metres, then narrows it by whichever filter fields are set. Summed reference
 * amounts for payments and for 'PR' entries are left-joined onto the result. Each row becomes a
 * Defination.Purchase whose received, pending and cleared values come from those sums, from
 * Get_Amount and from Read_RcvdMTrs, and is appended to the caller's list. It uses the cn, objCmp,
 * LogMessage and oGlobal members of the partial class, and on any error it shows and logs a
 * message instead of throwing.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Item;

#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        //============================================================================
        //  Read For Purchase
        //============================================================================
        public void ReadAll_PurchaseList_Vat(ref List<Defination.Purchase> LstInvoice, InvoiceFilter ObjInvoiceFilter, long Id)
        {
            // Declared outside the try so the finally block can still close the reader when the
            // query or a row conversion throws.
            MySqlDataReader dr = null;
            try
            {
                // The connection comes from objCmp and is kept in the class-level cn field, which
                // the command below runs on.
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                // Only the text filters are bound as parameters here; the numeric ids, amounts and
                // dates are written into the SQL text directly.
                List<MySqlParameter> lstParam = new List<MySqlParameter>();

                // Both dates are formatted as yyyy-MM-dd so MySQL reads them as date literals
                // against date(M.IM_Date); for example 5 March 2023 becomes '2023-03-05'.
                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer select wraps an inner derived table aliased A. The filter clauses
                // below append to the inner WHERE, and the reference joins attach after that table
                // is closed further down.
                strSql = " select * from ";
                // All five sources are inner-joined, so an invoice appears only if it has a
                // customer, agent, account_detail and sales account row, and at least one
                // purchase_transaction row for Tb's metre sum. Rows with suffix 'PR' are excluded.
                strSql = strSql + " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc  "
                                + "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , "
                                + " (select sum(IT_Mtrs) Mtrs ,It_Id from purchase_transaction group by IT_Id ) Tb "
                                + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID "
                                + " and M.IM_Suffix != 'PR'";
                // FilterAccType chooses which column CustId is matched against. "Supplier" uses
                // IM_CustId and "Supp Agent" uses IM_AgentId. Any other value, or a CustId of 0,
                // adds no account filter.
                if (ObjInvoiceFilter.FilterAccType!=null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql = strSql + " and M.IM_CustId=" + (ObjInvoiceFilter.CustId);
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql = strSql + " and M.IM_AgentId=" + (ObjInvoiceFilter.CustId);
                        }
                    }
                }

                // A non-empty InvoiceNo only switches the range filter on. The bounds come from
                // strStartNum and strEndNum, and a null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql = strSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParam.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    lstParam.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }
                // This is a prefix match on IM_CustRefNo, not on IM_LRNo. For example, "LR12"
                // becomes the pattern 'LR12%' and also matches 'LR120'.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    strSql = strSql + " and M.IM_CustRefNo like @LRNo";
                    lstParam.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    strSql = strSql + " and M.IM_Transport = @Transport";
                    lstParam.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    // The literal text "null" selects invoices whose delivery field holds a single
                    // space rather than a given place. Any other text is matched exactly.
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        strSql += " and M.IM_DeliveryAt   = ' ' ";
                    }
                    else
                    {
                        strSql = strSql + " and M.IM_DeliveryAt = @DeliveryAt";
                        lstParam.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                    }
                }
                // The invoice type filter is compared with the IM_Prefix column.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strSql = strSql + " and M.IM_Prefix = @InvType";
                    lstParam.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }

                // -1 means "no bound". Any other value, including 0, adds an inclusive limit on
                // IM_BillAmt, so From 500 and To 1000 keep bills from 500 through 1000.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // An exact match on IM_CashCredit, applied only when the filter text is non-empty.
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strSql = strSql + " and M.IM_CashCredit = @CashCredit";
                    lstParam.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                // City follows the same "null" convention as DeliveryAt, but tests the supplier's
                // account_detail city.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSql += " and C.AD_City   = ' ' ";
                    }
                    else
                    {
                        strSql = strSql + " and C.AD_City = @City";
                        lstParam.Add(new MySqlParameter("@City", ObjInvoiceFilter.City.ToString()));
                    }
                }

                // Sales account and user filters apply only for positive ids, so 0 or a negative
                // value means all.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSql = strSql + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql = strSql + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }
                // Only "Due Bills" adds a clause: the due date is IM_Date plus IM_PymtDays days
                // and must not be after DueDate. For example, 1 Jan with 30 days gives 31 Jan,
                // which is kept for a DueDate of 15 Feb. MySQL accepts the '/' delimiter in this
                // literal.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strSql = strSql + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }
                 // Only "T" takes the month-based path. Any other non-null flag and a null flag
                 // both get the same year and date-range clauses.
                 if (ObjInvoiceFilter.LastYearFlag!=null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The parenthesis opened here is closed by the month clause, so the OR
                        // stays grouped and cannot bypass the filters added before it.
                        strSql = strSql + " And (date(M.IM_Date) BETWEEN('" + strFromDate + "') and ('" + strToDate + "')";
                        // With AmiMonthId 0 the month range is 1 to 12, which every dated row
                        // passes, so the date range no longer limits the rows. Otherwise the
                        // months of FromDate and ToDate are used in any year; April to June gives
                        // months 4 to 6. A span crossing year end, such as November to February,
                        // gives an empty month range, so only the date clause can match.
                        if(ObjInvoiceFilter.AmiMonthId==0)
                        strSql += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        else
                         strSql += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                    }
                    else
                        {
                                // The IM_Year tag is required only when the whole requested range
                                // lies inside LorraTor.Company's period. A range reaching outside
                                // that period drops the year filter and can return rows tagged
                                // with other years.
                                if (LorraTor.Company.FromDate <=ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <=LorraTor.Company .ToDate )
                              strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                            // The date range is applied to the date part of IM_Date, and both ends
                            // are inclusive.
                            strSql = strSql + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')";
                        }

                }
                else
                {
                        // Same year rule as the non-"T" branch, for a filter with no LastYearFlag.
                        if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                          strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                strSql = strSql + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDate + "') and ('" + strToDate + "')";

                }
                // This closes table A and left-joins the per-invoice sum of type 'P' references
                // that are not flagged 'PR'. A NULL flag is kept by the explicit IS NULL test,
                // because NOT IN alone leaves NULL out. R_Clear, R_Date and R_No are not
                // aggregated, so the query does not fix which reference row of the group they come
                // from.
                strSql += ") A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where "
                        + " R_RefType = 'P' and (R_Flag not in ('PR') or R_Flag is null) group by R_RefId) b on A.IM_Id = b.R_REfId ";
                // A second left join sums the 'PR'-flagged references per invoice as SRAmt. The
                // alias C here is separate from the account_detail alias inside table A.
                strSql += " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where "
                        + " R_RefType = 'P' and R_Flag= 'PR' group by R_RefId) C on A.IM_Id = C.R_REfId";
                // Rows come back in ascending invoice date, and the list keeps that order.
                strSql += " Order by A.IM_Date ";

                // Every collected parameter is attached, and its name must match a placeholder
                // added above.
                MySqlCommand comd = new MySqlCommand(strSql, cn);
                foreach (MySqlParameter prm in lstParam)
                {
                    comd.Parameters.Add(prm);
                }
                dr = comd.ExecuteReader();
                // Each row is converted field by field through ToString. A NULL in a numeric
                // column gives an empty string, and the Convert or Parse call then throws. That
                // stops the loop, and the rows already added stay in the list.
                while (dr.Read())
                {
                    Defination.Purchase dt = new Defination.Purchase();

                    // Master columns are copied straight from purchase_master through the M.* part
                    // of the select.
                    dt.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    dt.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    dt.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    dt.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    dt.Type__IM_Type = dr["IM_Type"].ToString();
                    dt.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    dt.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    dt.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    dt.Year__IM_Year = dr["IM_Year"].ToString();
                    // A NULL date reads as an empty string, so the property keeps its default
                    // instead of failing to convert. The same guard is used for every date below.
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    {
                        dt.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    dt.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if ((dr["IM_EntryDate"] != null) && (dr["IM_EntryDate"].ToString() != ""))
                    {
                        dt.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    dt.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    dt.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if ((dr["IM_ChallanDate"] != null) && (dr["IM_ChallanDate"].ToString() != ""))
                    {
                        dt.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    dt.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if ((dr["IM_LRDate"] != null) && (dr["IM_LRDate"].ToString() != ""))
                    {
                        dt.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }


                    dt.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    dt.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    dt.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse throws on an empty value, just as Convert.ToInt32 does on the
                    // neighbouring fields.
                    dt.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    dt.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    dt.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    dt.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    dt.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName, City, SalesAcc and AgentName are the aliases from the joined
                    // account tables, not purchase_master columns.
                    dt.CustName = dr["CustName"].ToString();
                    dt.City = dr["City"].ToString();
                    dt.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    dt.SalesAccName = dr["SalesAcc"].ToString();
                    dt.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    dt.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    dt.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    dt.AgentName = dr["AgentName"].ToString();
                    dt.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    dt.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());

                    dt.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    dt.From__IM_From = dr["IM_From"].ToString();
                    dt.To__IM_To = dr["IM_To"].ToString();
                    dt.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    dt.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    dt.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    dt.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    dt.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    dt.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    dt.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    dt.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    dt.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    dt.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    dt.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    dt.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The totals and the numbered charge and tax slots follow. Each Desc and Perc
                    // is kept as text, while each Amt and TotalAmt is converted to double.
                    dt.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    dt.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    dt.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    dt.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    dt.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    dt.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    dt.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    dt.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    dt.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    dt.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    dt.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    dt.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    dt.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    dt.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    dt.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    dt.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    dt.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    dt.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    dt.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    dt.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    dt.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    dt.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    dt.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    dt.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    dt.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    dt.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    dt.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    dt.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    dt.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    dt.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    dt.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    dt.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    dt.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    dt.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    dt.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    dt.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    dt.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    dt.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    dt.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    dt.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    dt.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    dt.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    dt.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    dt.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    dt.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    dt.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    dt.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    dt.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    dt.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    dt.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    dt.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    dt.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    dt.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    dt.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    dt.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    dt.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    dt.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    dt.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    dt.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    dt.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    dt.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    dt.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    dt.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    dt.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    dt.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    dt.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    dt.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    dt.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    dt.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    dt.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    dt.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    dt.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    dt.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    dt.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    dt.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    dt.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    dt.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    dt.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    dt.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    dt.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    dt.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());



                    dt.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    dt.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());

                    // VchNo comes from the payment reference join, so an invoice with no such
                    // reference gets an empty voucher number.
                    if ((dr["VchNO"] != null) && (dr["VchNO"].ToString() != ""))
                    {
                        dt.VoucherNo = dr["VchNO"].ToString();
                    }
                    else
                        dt.VoucherNo = "";

                    // With no payment reference the left join yields NULL, and the received amount
                    // is set to 0.
                    if ((dr["RcvdAmount"] != null) && (dr["RcvdAmount"].ToString() != ""))
                    {
                        dt.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                    }
                    else
                        dt.ReceivedAmount = 0;


                    // SRAmt is set only when 'PR' references exist; otherwise it keeps the
                    // Purchase default.
                    if ((dr["SRAmt"] != null) && (dr["SRAmt"].ToString() != ""))
                    {
                        dt.SRAmt = Convert.ToDouble(dr["SRAmt"].ToString());
                    }

                    // The payment date is taken from whichever reference row the grouped join
                    // returned.
                    if ((dr["R_Date"] != null) && (dr["R_Date"].ToString() != ""))
                    {
                        dt.ReceivedDate = Convert.ToDateTime(dr["R_Date"].ToString());
                    }

                    // Get_Amount runs only for a positive received sum and gets dt by ref. It runs
                    // before the pending and cleared checks, so any change it makes to
                    // ReceivedAmount feeds them.
                    if (dt.ReceivedAmount > 0)
                    {
                        Get_Amount(dt.Id__IM_Id, ref dt);
                    }

                    // PendingAmount is set only when something was received; with nothing received
                    // it keeps its default rather than the bill amount. For example, a bill of
                    // 1000 with 400 received gives 600.
                    if (dt.ReceivedAmount != 0)
                    {
                        dt.PendingAmount = dt.BillAmt__IM_BillAmt - dt.ReceivedAmount;
                    }

                    // This is an exact double comparison. A bill of 1000 with 1000 received is
                    // marked "T", and a zero bill with nothing received is marked "T" as well.
                    if (dt.BillAmt__IM_BillAmt == dt.ReceivedAmount)
                    {
                        dt.ReceivedClear = "T";
                    }

                    // Mtrs is always present because Tb is inner-joined.
                    dt.TotalQty = Convert.ToDouble(dr["Mtrs"].ToString());
                    // Read_RcvdMTrs is called once per row while this reader is still open.
                    dt.RcvdQty = Read_RcvdMTrs(dt.Id__IM_Id, dt.Prefix__IM_Prefix);

                    dt.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    dt.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    dt.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    dt.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    dt.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    dt.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    dt.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // Rows are appended and the list is not cleared first, so entries the caller
                    // already had are kept.
                    LstInvoice.Add(dt);

                }
                // Closes the reader on the normal path; the finally block covers an exit through
                // the catch.
                dr.Close();

            }
            catch (Exception err)
            {
                // The message records the class name, method name, exception message and source.
                // It is shown in a dialog and written to the exception log, and the exception is
                // not rethrown, so the caller gets whatever rows were read before the error.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                                      + MethodBase.GetCurrentMethod().Name + "()  :   "
                                      + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Closes the reader only if it was opened and not already closed.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
            }
        }
    }
}
