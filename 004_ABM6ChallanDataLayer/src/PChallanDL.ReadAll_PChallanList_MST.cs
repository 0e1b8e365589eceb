/*
 * Loads purchase challan headers for a list screen, filtered by an InvoiceFilter, and returns them
 * as PChallan objects. One MySQL query is built: an inner derived table joins each challan master
 * row to its customer, agent and haste account names, the customer's city, and per-challan totals
 * of meters and pieces from its transaction lines. WHERE conditions are then appended for each
 * filter field that is set. An outer left join adds the meters already recorded against the
 * challan in stock_reference, along with its job-out numbers, and the reader is walked row by row
 * to fill PChallan properties. On any exception the reader is closed, the error is shown and
 * logged, and null is returned instead of a list.
 */
using System;
using System.Collections.Generic;
using ABM6_Challan.Defination;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using Weldano;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        #region Method_ReadAll_PChallanList_MST
        /// <summary>
        /// Builds and runs the query on the class's connection field cn, opened through
        /// objCmp.ConnectForReader. It returns rows ordered by challan date then invoice number, an
        /// empty list when nothing matches, or null when any step throws, so callers must test for
        /// null separately from an empty result.
        /// </summary>
        public List<PChallan> ReadAll_PChallanList_MST(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close a reader that is still open
            // when a row conversion fails part-way through.
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<PChallan> ObjPChallanlist = new List<PChallan>();
                List<MySqlParameter> lstParams = new List<MySqlParameter>();
                PChallan objPChallan;
                string strQry = "";
                // Both bounds are rendered as yyyy-MM-dd text because they are placed straight
                // into the SQL text and compared with date(M.IM_Date). BETWEEN is inclusive at
                // both ends, and date() drops any time part, so a challan dated on ToDate itself
                // is included.
                string FDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string TDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                strQry = " SELECT A.*,ifnull(B.Mtrs,0) RcvdMtrs,b.JobOutNo FROM ( ";
                strQry += " select M.*,Tb.*, A.AM_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,E.AM_AccName HasteName  ";
                // The comma-separated tables act as inner joins through the WHERE conditions
                // below. A challan appears only if its customer, agent and haste accounts, a
                // customer account_detail row, and at least one counted transaction line all
                // exist.
                strQry += "  from purchasechallan_master M, account_master A, account_master B,account_detail C,account_master E, ";
                // Tb totals meters and pieces per challan id over transaction lines whose
                // IT_Extra4 is not 'N'. Lines with a NULL IT_Extra4 also drop out, since a !=
                // comparison with NULL is never true in SQL. Example: three lines of 10, 20 and 5
                // meters, the last marked 'N', give Mtrs 30.
                strQry += "  (select sum(IT_Mtrs) Mtrs,sum(IT_PTS) Pcs ,It_Id from purchasechallan_transaction where IT_Extra4 != 'N' group by IT_Id ) Tb ";
                strQry += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id    and E.AM_AccId = M.IM_HasteId";

                // ========================  Year and date wise Filter implement ================================

                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The opening bracket here is closed by one of the two month clauses
                        // below. The date range and the month range are therefore ORed together,
                        // and the result is ANDed with the rest of the WHERE clause.
                        strQry += " And (date(M.IM_Date) BETWEEN('" + FDate + "') and ('" + TDate + "')";

                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            // With no month chosen, this alternative holds for every challan whose
                            // date is not NULL, so this branch in effect drops the date range.
                            strQry += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Matches on month number only, in any year. A FromDate in April and a
                            // ToDate in June give between '4' and '6', which adds April to June
                            // challans of every year to those inside the exact range. If ToDate's
                            // month is lower than FromDate's, for example 11 to 2, no month
                            // qualifies and only the exact range counts.
                            strQry += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }

                    }
                    else if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        strQry = strQry + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        strQry += "  and  date(M.IM_Date) BETWEEN  ('" + FDate + "') and ('" + TDate + "')";
                    }
                    else
                    {
                        // A range reaching outside the company's dates is filtered by date only,
                        // so challans of any IM_Year inside the range are returned.
                        strQry += "  and  date(M.IM_Date) BETWEEN  ('" + FDate + "') and ('" + TDate + "')";
                    }
                }
                else if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    strQry = strQry + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    strQry += "  and  date(M.IM_Date) BETWEEN  ('" + FDate + "') and ('" + TDate + "')";
                }
                else
                {
                    strQry += "  and  date(M.IM_Date) BETWEEN  ('" + FDate + "') and ('" + TDate + "')";
                }


                // ========= Cust Id - Account Name Wise Filter implement  =========================

                if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strQry += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        strQry += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }


                // =============  All Fields Wise Filter implement  =========================
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strQry += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                // Exact match on the customer reference, sent as a parameter.
                if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    strQry += " and M.IM_CustRefNo = @CustRefNo";
                    lstParams.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo));
                }
                if (ObjInvoiceFilter.OtherRefNo.ToString() != "")
                {
                    strQry += " and M.IM_OtherRef = @OtherRefNo";
                    lstParams.Add(new MySqlParameter("@OtherRefNo", ObjInvoiceFilter.OtherRefNo));
                }

                // The literal text "null" asks for challans with no city. It matches a city stored
                // as a single space, not SQL NULL, and the same convention is used for LRNo and
                // TransportName below. An empty or null City adds no condition.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strQry += " and C.AD_City = ' ' ";
                    }
                    else
                    {
                        strQry = strQry + " and C.AD_City= @City";
                        lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        strQry += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        // Prefix match: an LRNo of "LR12" becomes the pattern "LR12%", which
                        // matches "LR12", "LR120" and so on. Any % or _ in the entered value also
                        // acts as a wildcard.
                        strQry = strQry + " and M.IM_LRNo like @LRNo";
                        lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                    }

                }

                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        strQry += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        strQry = strQry + " and M.IM_Transport = @TransportName";
                        lstParams.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }

                // -1 marks an open bound; any other value, including 0, is written into the SQL as
                // a number. So AmountFrom 0 with AmountTo 5000 keeps bills from 0 to 5000
                // inclusive.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strQry += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strQry += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                // A null or empty CashCredit adds no condition; any other value must equal
                // IM_CashCredit exactly.
                if (ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)
                {
                    strQry = strQry + " and M.IM_CashCredit = @CashCredit";
                    lstParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                // Only a positive UserId narrows the list to challans entered by that user; 0 or a
                // negative id shows every user's challans.
                if (ObjInvoiceFilter.UserId > 0)
                    strQry += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";

                // Flag is matched against the master's IM_Cleared column.
                if (ObjInvoiceFilter.Flag != null && ObjInvoiceFilter.Flag != "")
                {
                    strQry = strQry + " and M.IM_Cleared = @Flag";
                    lstParams.Add(new MySqlParameter("@Flag", ObjInvoiceFilter.Flag));
                }
                // This ORDER BY sits inside the derived table; the final order of the list comes
                // from the ORDER BY on the outer query added below.
                strQry += " Order by  M.IM_Date, M.IM_InvoiceNo";


                strQry += "            ) A Left Join  ";
                // Totals stock_reference meters per referenced challan for reference type 'P', and
                // joins its distinct SR_InvNo values into one comma-separated text such as
                // "15,22". The left join keeps challans with no such rows, giving them a NULL
                // JobOutNo.
                strQry += " (select sum(SR_Mtrs) Mtrs,Sr_RefId ,Group_concat(distinct(SR_InvNo)) JobOutNo from stock_reference  ";
                strQry += " where  Sr_RefType = 'P' GROUP BY Sr_RefId )B ON A.IM_Id = B.Sr_RefId  ";
                strQry += " Order by  A.IM_Date, A.IM_InvoiceNo ";


                // Only the string filters travel as parameters; the dates, ids, amounts and year
                // are already written into strQry. lstParams therefore holds exactly the @ names
                // appended above.
                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.Parameters.AddRange(lstParams.ToArray());
                // The reader is closed after the loop, or in the catch block if a row fails.
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {

                    // A new PChallan is built per row. Every column name read below must exist in
                    // purchasechallan_master or in the select lists above, otherwise the indexer
                    // throws and the whole call returns null.
                    objPChallan = new PChallan();
                    objPChallan.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objPChallan.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objPChallan.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objPChallan.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objPChallan.Type__IM_Type = dr["IM_Type"].ToString();
                    objPChallan.Year__IM_Year = dr["IM_Year"].ToString();
                    // Columns that may be empty are tested first, and their property keeps its
                    // default when the value is DBNull, whose ToString is an empty string. The
                    // unguarded conversions in this loop throw FormatException on such a value,
                    // which ends the read and returns null.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        objPChallan.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        objPChallan.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    objPChallan.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objPChallan.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objPChallan.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Dates are turned into a string and parsed back. Both steps use the current
                    // culture, so the text written by ToString is read by Convert.ToDateTime in
                    // the same format.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objPChallan.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objPChallan.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objPChallan.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objPChallan.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    objPChallan.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objPChallan.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objPChallan.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objPChallan.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objPChallan.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objPChallan.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objPChallan.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objPChallan.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    objPChallan.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objPChallan.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objPChallan.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    objPChallan.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName, City, AgentName and HasteName come from the joined account tables,
                    // not from the master row.
                    objPChallan.CustName = dr["CustName"].ToString();
                    objPChallan.City = dr["City"].ToString();
                    objPChallan.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objPChallan.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        objPChallan.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        objPChallan.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    objPChallan.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objPChallan.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objPChallan.AgentName = dr["AgentName"].ToString();
                    objPChallan.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objPChallan.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objPChallan.HasteName = dr["HasteName"].ToString();
                    objPChallan.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objPChallan.From__IM_From = dr["IM_From"].ToString();
                    objPChallan.To__IM_To = dr["IM_To"].ToString();
                    objPChallan.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objPChallan.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objPChallan.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objPChallan.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objPChallan.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objPChallan.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objPChallan.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objPChallan.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objPChallan.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objPChallan.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objPChallan.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objPChallan.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The amount fields follow the master's layout: TotalAmt01, five charges,
                    // TotalAmt02, five taxes, TotalAmt03, five charges, TotalAmt04, five taxes,
                    // TotalAmt05, five charges, TotalAmt06, round off and bill amount. Percentages
                    // are kept as text, while amounts become doubles.
                    objPChallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objPChallan.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    objPChallan.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objPChallan.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objPChallan.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objPChallan.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objPChallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objPChallan.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objPChallan.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objPChallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objPChallan.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objPChallan.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objPChallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objPChallan.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objPChallan.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objPChallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    objPChallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    objPChallan.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objPChallan.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objPChallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objPChallan.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objPChallan.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objPChallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objPChallan.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objPChallan.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objPChallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objPChallan.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objPChallan.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objPChallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objPChallan.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objPChallan.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objPChallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    objPChallan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    objPChallan.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objPChallan.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objPChallan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objPChallan.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objPChallan.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objPChallan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objPChallan.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objPChallan.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objPChallan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objPChallan.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objPChallan.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objPChallan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objPChallan.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objPChallan.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objPChallan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objPChallan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    objPChallan.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objPChallan.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objPChallan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objPChallan.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objPChallan.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objPChallan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objPChallan.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objPChallan.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objPChallan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objPChallan.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objPChallan.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objPChallan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objPChallan.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objPChallan.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objPChallan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objPChallan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    objPChallan.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objPChallan.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objPChallan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objPChallan.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objPChallan.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objPChallan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objPChallan.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objPChallan.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objPChallan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objPChallan.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objPChallan.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objPChallan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objPChallan.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objPChallan.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objPChallan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objPChallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    objPChallan.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objPChallan.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // Derived, not read from the row. ReceivedAmount is not assigned in this loop,
                    // so the difference uses whatever value the new PChallan already holds for it.
                    objPChallan.PendingAmount = objPChallan.BillAmt__IM_BillAmt - objPChallan.ReceivedAmount;
                    // TotalQty takes Tb's sum of IT_Mtrs, the Mtrs property takes Tb's sum of
                    // IT_PTS (column Pcs), and RcvdQty takes the stock_reference total, which is 0
                    // when the challan has none.
                    objPChallan.TotalQty = Convert.ToDouble(dr["Mtrs"].ToString());
                    objPChallan.Mtrs = Convert.ToDouble(dr["Pcs"].ToString());
                    objPChallan.RcvdQty = Convert.ToDouble(dr["RcvdMtrs"].ToString());
                    // Set only when at least one stock reference exists; otherwise JobOutNo keeps
                    // the PChallan default.
                    if (dr["JobOutNo"] != null && dr["JobOutNo"].ToString() != "")
                    {
                        objPChallan.JobOutNo = dr["JobOutNo"].ToString();
                    }
                    objPChallan.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    objPChallan.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objPChallan.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objPChallan.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is optional; the property keeps its default when the column is
                    // empty.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        objPChallan.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    objPChallan.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objPChallan.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    ObjPChallanlist.Add(objPChallan);
                }
                // Closed before returning, since a MySQL connection allows only one open reader at
                // a time. If any row fails, this line is skipped and the catch block closes the
                // reader instead.
                dr.Close();
                return (ObjPChallanlist);
            }
            catch (Exception err)
            {
                // The reader is still null if the failure came before ExecuteReader, for example
                // while opening the connection or building the command.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // The message names the runtime type of this object and this method, then adds the
                // exception text and its source, so the log shows where the read failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
                err.Message + " Source : " + err.Source;
                // The message box blocks until the user dismisses it, so the log write and the
                // null return happen only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null, not an empty list, is how failure is reported to the caller.
                return null;
            }

        }
        #endregion Method_ReadAll_PChallanList_MST
    }
}
