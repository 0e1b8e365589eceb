/*
 * Builds and runs one MySQL query that lists purchase challans matching an InvoiceFilter, then
 * maps each result row to a PChallan. The SQL text is assembled step by step: a fixed join of the
 * challan master, account tables and a per-challan quantity subquery, then optional WHERE clauses
 * for whichever filter fields are set. Some values are concatenated into the SQL text and others
 * go in as command parameters, and both end up on the same MySqlCommand before it runs. For each
 * row, the received quantity comes from a separate Read_RcvdMTrs call. Any exception closes the
 * reader, is shown and logged, and makes the method return null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using ABM6_Utilites;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Reflection;
using Weldano;
using ABM6_Account.DataLayer;
using ABM6_Account.Defination;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;
using ABM6_Challan.Defination;
namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        #region ReadAll_ChallanList function is used to display purchase challan list.
        /// <summary>
        /// Returns the challans that match every filter field that is set, ordered by challan date
        /// and then invoice number; returns an empty list when nothing matches and null when any
        /// step throws.
        /// </summary>
        public List<PChallan> ReadAll_ChallanList(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close a reader left open by a
            // failure while reading rows.
            MySqlDataReader dr = null;
            try
            {
                // The connection goes into the shared class field cn, which is attached to the
                // command just before execution.
                cn = objCmp.ConnectForReader(0);
                List<PChallan> list = new List<PChallan>();
                String CmdString;
                // Created before the WHERE clauses are built so that each optional filter can add
                // its parameter as soon as it appends its clause.
                MySqlCommand cmd = new MySqlCommand();

                //Convert From Date To Date To string For SQL Queries

                String FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                // Both bounds are cut to the day, in the yyyy-MM-dd form MySQL accepts, and are
                // compared with date(M.IM_Date). The time part of IM_Date is therefore ignored, so
                // challans at any time on the ToDate day still fall inside the range.
                String ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                //SQl Query

                CmdString = "";
                // M.* and Tb.* provide the IM_ columns plus the Mtrs and Pcs totals, and the three
                // account names and the city get aliases because the loop reads them by those
                // exact names.
                CmdString += " select M.*,Tb.*, A.AM_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,E.AM_AccName HasteName  ";
                CmdString += "  from purchasechallan_master M, account_master A, account_master B,account_detail C,account_master E, ";
                // Sums IT_Mtrs and IT_PTS per IT_Id, leaving out transaction rows whose IT_Extra4
                // is 'N'. Under SQL rules a NULL IT_Extra4 also fails the != test, so those rows
                // are left out too. A challan with no remaining transaction rows has no Tb row and
                // drops out of the list.
                CmdString += "  (select sum(IT_Mtrs) Mtrs,sum(IT_PTS) Pcs ,It_Id from purchasechallan_transaction where IT_Extra4 != 'N' group by IT_Id ) Tb ";
                // Every join here is an inner join. A challan therefore appears only if its
                // customer, agent and haste accounts and a customer account_detail row all exist.
                // A customer with several account_detail rows makes the challan appear once per
                // row.
                CmdString += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id    and E.AM_AccId = M.IM_HasteId";

                // Chooses among three date strategies: flag "T" widens the date test with a month
                // match, any other non-null flag and a null flag both apply a plain date range.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // Opens a parenthesis that stays open until the month clause below closes
                        // it, so the date range and the month test are ORed together and then
                        // ANDed with the rest of the query.
                        CmdString += " And (date(M.IM_Date) BETWEEN('" + FromDate + "') and ('" + ToDate + "')";

                        // With AmiMonthId 0, the month test covers months 1 to 12. That is true
                        // for every non-null IM_Date, so the date range in practice stops limiting
                        // the result.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            CmdString += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Matches the month numbers of the two filter dates in any year. For
                            // example, FromDate in month 4 and ToDate in month 6 also match months
                            // 4 to 6 of other years. If the start month is larger, such as 11 to
                            // 2, this branch matches no month, and only the date range can select
                            // rows.
                            CmdString += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // Adds the IM_Year test only when the requested range lies wholly inside
                        // the company's FromDate and ToDate. A range that crosses those bounds is
                        // matched by date alone, across all years.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            // CurrentYear is quoted as a string value in the SQL text.
                            CmdString += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        CmdString += "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')";
                    }
                }
                else
                {
                    // Same rule as the non-"T" branch above, applied when no LastYearFlag is given
                    // at all.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        CmdString += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    CmdString += "  and  date(M.IM_Date) BETWEEN  ('" + FromDate + "') and ('" + ToDate + "')";


                }

                // FilterAccType decides which challan column CustId filters: "Supplier" tests the
                // customer, "Supp Agent" tests the agent, and any other type adds no party filter.
                // A CustId of 0 means all parties in both cases.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        CmdString += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        CmdString += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }

                // A non-empty InvoiceNo only switches this filter on. The bounds actually used
                // come from strStartNum and strEndNum, compared with IM_InvoiceNo as an inclusive
                // BETWEEN.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    CmdString += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }

                // Exact match on the customer reference, passed as a parameter.
                if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    CmdString += " and M.IM_CustRefNo = @CustRefNo";
                    cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString());
                }

                // The literal text "null" is a marker that selects challans whose customer city is
                // a single space. Any other non-empty text must equal AD_City exactly.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        CmdString += " and C.AD_City = ' ' ";
                    }
                    else
                    {
                        CmdString += " and C.AD_City= @City";
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }

                // A real LR number is matched as a prefix, because "%" is appended to the
                // parameter. For example, "LR1" matches "LR1", "LR12" and "LR100". The text "null"
                // instead selects LR numbers equal to a single space.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        CmdString += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        CmdString += " and M.IM_LRNo like @LRNo";
                        cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
                    }
                }

                // Follows the same rule as City: "null" selects a single-space transport, other
                // text must match IM_Transport exactly. TransportName is not null-checked before
                // ToString.
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        CmdString += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        CmdString += " and M.IM_Transport = @Transport";
                        cmd.Parameters.AddWithValue("@Transport", ObjInvoiceFilter.TransportName.ToString());
                    }
                }

                // -1 means the bound is unused. Both bounds are inclusive and independent, so only
                // AmountFrom 500 with AmountTo -1 keeps challans with IM_BillAmt of 500 or more.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    CmdString += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    CmdString += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                // Skipped when CashCredit is empty or null. Otherwise it must match IM_CashCredit
                // exactly.
                if (ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)
                {
                    CmdString += " and M.IM_CashCredit = @CashCredit";
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);

                }

                // A UserId of 0 or below returns challans from every user.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    CmdString += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";

                }

                // Appended last because ORDER BY has to follow every WHERE condition added above.
                CmdString += " Order by  M.IM_Date, M.IM_InvoiceNo";

                cmd.CommandText = CmdString;
                cmd.Connection = cn;
                // The command text and every parameter added above are sent together here.
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    PChallan b = new PChallan();
                    b.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    b.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    b.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    b.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    b.Type__IM_Type = dr["IM_Type"].ToString();
                    b.Year__IM_Year = dr["IM_Year"].ToString();
                    // The columns guarded like this one may be NULL or empty. When they are, the
                    // property is not assigned and keeps the value a new PChallan already has.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        b.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        b.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    b.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    b.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    b.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Dates are parsed from the reader's text form through Convert.ToDateTime, so
                    // the result depends on the current culture reading back the format it wrote.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        b.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    b.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        b.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    b.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    b.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        b.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    b.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        b.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    b.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    b.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    b.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    b.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    b.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    b.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    b.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    b.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName and City come from the joined account_master and account_detail
                    // rows through the aliases given in the SELECT.
                    b.CustName = dr["CustName"].ToString();
                    b.City = dr["City"].ToString();
                    b.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    b.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        b.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }

                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        b.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }

                    b.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    b.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // AgentName comes from the second account_master join, matched on IM_AgentId.
                    b.AgentName = dr["AgentName"].ToString();
                    b.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    b.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    // HasteName comes from the third account_master join, matched on IM_HasteId.
                    b.HasteName = dr["HasteName"].ToString();
                    b.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    b.From__IM_From = dr["IM_From"].ToString();
                    b.To__IM_To = dr["IM_To"].ToString();
                    b.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    b.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    b.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    b.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    b.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    b.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    b.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    b.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    b.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    b.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    b.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    b.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Every charge and tax slot follows one pattern: the description and
                    // percentage are kept as text, and only the amount is converted to double.
                    b.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    b.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    b.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    b.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    b.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    b.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    b.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    b.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    b.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    b.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    b.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    b.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    b.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    b.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    b.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    b.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    b.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    b.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    b.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    b.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    b.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    b.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    b.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    b.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    b.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    b.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    b.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    b.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    b.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    b.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    b.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    b.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    b.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    b.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    b.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    b.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    b.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    b.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    b.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    b.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    b.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    b.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    b.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    b.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    b.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    b.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    b.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    b.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    b.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    b.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    b.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    b.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    b.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    b.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    b.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    b.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    b.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    b.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    b.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    b.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    b.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    b.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    b.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    b.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    b.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    b.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    b.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    b.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    b.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    b.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    b.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    b.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    b.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    b.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    b.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    b.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    b.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    b.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    b.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    b.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    b.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    b.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    b.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // PendingAmount subtracts the object's ReceivedAmount, which this method never
                    // assigns, so the result depends on the value a new PChallan already holds.
                    b.PendingAmount = b.BillAmt__IM_BillAmt - b.ReceivedAmount;
                    // TotalQty is filled from the Mtrs sum and the Mtrs property from the Pcs sum
                    // of the subquery. Both are totals over the transaction rows that IT_Extra4
                    // did not exclude.
                    b.TotalQty = Convert.ToDouble(dr["Mtrs"].ToString());
                    b.Mtrs=Convert.ToDouble(dr["Pcs"].ToString());
                    // Runs once for every row, while this reader is still open, keyed by the
                    // challan id and prefix. A large list therefore makes one extra lookup per
                    // challan.
                    b.RcvdQty = Read_RcvdMTrs(b.Id__IM_Id, b.Prefix__IM_Prefix);
                    b.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    b.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    b.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    b.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is assigned only when present, so a NULL or empty column
                    // leaves the property at its default instead of setting it to an empty string.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        b.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    b.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    b.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    list.Add(b);
                }
                // Closed only after every row is read. If a row fails to convert, the reader is
                // closed in the catch block instead.
                dr.Close();
                return list;
            }
            catch (Exception k)
            {
                // The IsClosed check stops a second Close when the failure happened after the
                // reader was already closed or before it was opened.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The log line names the class and method through reflection, so it follows
                // renames and shows the derived type's name when called on a subclass.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + k.Message + " Source : " + k.Source + "";
                // A modal message box appears before the log is written. In a WinForms caller it
                // blocks until the user dismisses it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must check for null, which means the query or a row conversion failed,
                // as distinct from an empty list, which means no challan matched.
                return null;
            }

        }
        #endregion
    }
}
