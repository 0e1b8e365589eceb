/*
 * Builds and runs one filtered MySQL query over purchase challan headers and returns each matching
 * header as a Defination.PChallan. The header row is joined with the customer, agent and haste
 * account names, the customer's city and per-challan quantity totals. The filters in InvoiceFilter
 * are appended to the WHERE clause one after another. Free-text values go in as MySqlParameter
 * objects, while dates, ids, amounts and the year are written into the SQL text. Each reader row
 * is copied field by field into a new object, and Read_RcvdMTrs_Belsarex adds a received quantity
 * and a note. Any exception is shown to the user and logged, and the method then returns null
 * instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account;
using ABM6_Reference;
using ABM6_Voucher;
using ABM6_Item;
using Weldano;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        #region Read Methodss

        // read All Invoice for BELSAREX
        public List<Defination.PChallan> ReadAll_ChallanList_BELSAREX(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try block so the catch block can still close a reader that is
            // left open when an exception is thrown partway through the row loop.
            MySqlDataReader dr1 = null;
            try
            {
                // The connection is stored in the class field cn, which the command built further
                // down uses.
                cn = objCmp.ConnectForReader(0);

                List<Defination.PChallan> objList = new List<Defination.PChallan>();
                // The SQL is assembled in this string. The order of the appends matters, because
                // the WHERE conditions must all come before the ORDER BY that is added last.
                string sqlStatemnet = "";
                // Collects the parameters for the text filters. They are attached to the command
                // only after the whole statement has been built.
                List<MySqlParameter> sqlParams = new List<MySqlParameter>();

                // The aliases CustName, AgentName, City and HasteName are read back by name in the
                // row loop, and the Tb columns supply Mtrs and Pcs. Renaming any of them here
                // breaks the matching dr1 lookup.
                sqlStatemnet += " select M.*,Tb.*, A.AM_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,E.AM_AccName HasteName  ";
                sqlStatemnet += "  from purchasechallan_master M, account_master A, account_master B,account_detail C,account_master E, ";
                // Sums metres and pieces per challan id. Lines whose IT_Extra4 is 'N' are left
                // out, and so are lines where it is NULL, because NULL != 'N' is not true in SQL.
                sqlStatemnet += "  (select sum(IT_Mtrs) Mtrs,sum(IT_PTS) Pcs ,It_Id from purchasechallan_transaction where IT_Extra4 != 'N' group by IT_Id ) Tb ";
                // These are inner joins, so a challan appears only if its customer, agent and
                // haste accounts exist, its customer has an account_detail row, and it has at
                // least one counted transaction line in Tb.
                sqlStatemnet += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id    and E.AM_AccId = M.IM_HasteId";

                // The yyyy-MM-dd format matches MySQL date literals. Because the query compares
                // date(M.IM_Date), any time part is dropped and the ToDate day is included in
                // full.
                string from_dt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string to_dt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // There are three paths. LastYearFlag "T" uses the OR form. Any other non-null
                // value, or null, uses a plain date range, optionally narrowed to the current
                // year.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The opening parenthesis here is closed by the month clause appended
                        // next. That keeps the OR grouped, so later AND filters apply to the whole
                        // date condition.
                        sqlStatemnet += " And (date(M.IM_Date) BETWEEN('" + from_dt + "') and ('" + to_dt + "')";
                        // When AmiMonthId is 0, the OR branch asks for month 1 to 12. That holds
                        // for every row with a date, so in practice the date range does not narrow
                        // the results on this path.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            sqlStatemnet += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Only the month numbers of FromDate and ToDate are used here, and the
                            // year is ignored. For example, FromDate in month 4 and ToDate in
                            // month 3 gives between 4 and 3, which matches no month. In that case
                            // only the date range on the left of the OR can select rows.
                            sqlStatemnet += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // The IM_Year restriction is added only when the requested range lies
                        // entirely within Company.FromDate to Company.ToDate. If the range reaches
                        // outside those bounds, rows from any year inside the dates are returned.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            sqlStatemnet += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        sqlStatemnet += "  and  date(M.IM_Date) BETWEEN  ('" + from_dt + "') and ('" + to_dt + "')";
                    }
                }
                else
                {
                    // This is the same rule as the non-"T" branch above, applied when LastYearFlag
                    // is null.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        sqlStatemnet += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    // Falg = F OR NULL Then proceed as below

                    sqlStatemnet += "  and  date(M.IM_Date) BETWEEN  ('" + from_dt + "') and ('" + to_dt + "')";
                }

                // Filter for party name  if mentioned anything
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                {
                    // A CustId of 0 means no party filter. The same CustId is matched against the
                    // customer column for "Supplier" and against the agent column for "Supp
                    // Agent". Any other account type adds no party condition.
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        sqlStatemnet += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        sqlStatemnet += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }

                // Filter for Serial No If user Enter Any No.

                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // This condition is switched on by InvoiceNo being non-empty, but the bounds
                    // come from strStartNum and strEndNum. A null bound is sent as an empty
                    // string, not as NULL.
                    sqlStatemnet += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    sqlParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    sqlParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                // Fliter for Our Reference No. 
                if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    // This is an exact match on the customer reference. Partial text does not
                    // match.
                    sqlStatemnet += " and M.IM_CustRefNo = @CustRefNo";
                    sqlParams.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo.ToString()));
                }
                // Filter for Cutomer City , no User WILL NOT DO THAT

                if (ObjInvoiceFilter.City != null)
                {
                    if (ObjInvoiceFilter.City.ToString() != "")
                    {
                        // The literal text "null" is a marker value. It selects challans whose
                        // customer city is stored as a single space, rather than matching a city
                        // named "null". A null or empty City adds no condition.
                        if (ObjInvoiceFilter.City == "null")
                        {
                            sqlStatemnet += " and C.AD_City = ' ' ";
                        }
                        else
                        {
                            sqlStatemnet += " and C.AD_City= @City";
                            sqlParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City.ToString()));
                        }
                    }
                }

                // Filter for LR No IN second Format

                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    // The same "null" marker is used here. It selects rows where IM_LRNo is a
                    // single space.
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        sqlStatemnet += " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        // This is a prefix match, because "%" is appended. For example, "LR12"
                        // matches both "LR12" and "LR123".
                        sqlStatemnet += " and M.IM_LRNo like @LRNo";
                        sqlParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                    }
                }

                // Filter foe Transport From Textbox

                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    // The same marker rule applies to the transport. "null" selects a single-space
                    // value, and any other non-empty text must match IM_Transport exactly.
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        sqlStatemnet += " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        sqlStatemnet += " and M.IM_Transport = @Transport"; ;
                        sqlParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }

                // Filter From Amount Field

                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    // A value of -1 means the bound is not used. Zero is a real bound, so
                    // AmountFrom 0 still adds IM_BillAmt >= 0. The number is written into the SQL
                    // text using its default string form.
                    sqlStatemnet += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }

                // Filter for To Amount Field

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    // The upper bound is inclusive. For example, AmountFrom 100 and AmountTo 500
                    // keep bills of exactly 100 and exactly 500.
                    sqlStatemnet += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }

                // Filter for Cash Credit

                if (ObjInvoiceFilter.CashCredit != "" && ObjInvoiceFilter.CashCredit != null)
                {
                    // CashCredit is compared exactly and passed as a parameter. Both null and
                    // empty skip the filter.
                    sqlStatemnet += " and M.IM_CashCredit = @CashCredit";
                    sqlParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                // Filter for UserId IF NOT  FOR ADMIN

                if (ObjInvoiceFilter.UserId > 0)
                {
                    // Only a positive UserId limits the list to that user's challans. A value of 0
                    // or less returns every user's challans.
                    sqlStatemnet += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }

                // Rows come back ordered by date, and within the same date by invoice number. That
                // order is kept in the returned list.
                sqlStatemnet += " Order by  M.IM_Date, M.IM_InvoiceNo";

                MySqlCommand Cmd1 = new MySqlCommand(sqlStatemnet, cn);
                // The parameters are attached once the SQL text is final. Every name added to
                // sqlParams has a matching placeholder in the statement, because each one was
                // appended together with its condition.
                Cmd1.Parameters.AddRange(sqlParams.ToArray());

                // The reader stays open on cn for the whole loop, including the per-row call made
                // further down.
                dr1 = Cmd1.ExecuteReader();

                while (dr1.Read())
                {
                    // A new object is created for each row, so the list never holds shared
                    // instances.
                    Defination.PChallan objRow = new Defination.PChallan();

                    /* Header Start*/
                    objRow.Id__IM_Id = Convert.ToInt64(dr1["IM_Id"].ToString());
                    // Columns read with an unguarded Convert call must be non-NULL. A NULL turns
                    // into an empty string, the conversion throws, and the whole call ends in the
                    // catch block with a null result.
                    objRow.MacId__IM_MacId = Convert.ToInt32(dr1["IM_MacId"].ToString());
                    objRow.RecordId__IM_RecId = Convert.ToInt32(dr1["IM_RecId"].ToString());
                    objRow.UserId__IM_UserId = Convert.ToInt32(dr1["IM_UserId"].ToString());
                    objRow.Type__IM_Type = dr1["IM_Type"].ToString();
                    objRow.Year__IM_Year = dr1["IM_Year"].ToString();

                    // The indexer returns DBNull.Value rather than a C# null for a NULL column,
                    // and its ToString is "". So the empty-string check is what actually skips
                    // NULLs, and the property keeps whatever value a new object starts with.
                    if (dr1["IM_TaxTypeId"] != null)
                    {
                        if (dr1["IM_TaxTypeId"].ToString() != "")
                        {
                            objRow.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr1["IM_TaxTypeId"].ToString());
                        }
                    }
                    if (dr1["IM_InvoiceTypeId"] != null)
                    {
                        if (dr1["IM_InvoiceTypeId"].ToString() != "")
                        {
                            objRow.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr1["IM_InvoiceTypeId"].ToString());
                        }
                    }

                    objRow.Prefix__IM_Prefix = dr1["IM_Prefix"].ToString();
                    objRow.Suffix__IM_Suffix = dr1["IM_Suffix"].ToString();
                    // IM_InvNo is read as an int, alongside the text IM_InvoiceNo that is read
                    // separately below.
                    objRow.InvNo__IM_InvNo = Convert.ToInt32(dr1["IM_InvNo"].ToString());
                    // Date
                    if (dr1["IM_Date"] != null)
                    {
                        if (dr1["IM_Date"].ToString() != "")
                        {
                            // The date string is parsed back with Convert.ToDateTime, so it goes
                            // through the current culture's date parsing.
                            objRow.Date__IM_Date = Convert.ToDateTime(dr1["IM_Date"].ToString());
                        }
                    }
                    objRow.InvoiceNumber__IM_InvoiceNo = dr1["IM_InvoiceNo"].ToString();
                    // Entry Date
                    if (dr1["IM_EntryDate"] != null)
                    {
                        if (dr1["IM_EntryDate"].ToString() != "")
                        {
                            objRow.EntryDate__IM_EntryDate = Convert.ToDateTime(dr1["IM_EntryDate"].ToString());
                        }
                    }
                    objRow.OrderNo__IM_OrderNo = dr1["IM_OrderNo"].ToString();
                    objRow.ChallanNo__IM_ChallanNo = dr1["IM_ChallanNo"].ToString();
                    // Challan Date
                    if (dr1["IM_ChallanDate"] != null)
                    {
                        if (dr1["IM_ChallanDate"].ToString() != "")
                        {
                            objRow.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr1["IM_ChallanDate"].ToString());
                        }
                    }
                    objRow.LRNo__IM_LRNo = dr1["IM_LRNo"].ToString();
                    // LR Date
                    if (dr1["IM_LRDate"] != null)
                    {
                        if (dr1["IM_LRDate"].ToString() != "")
                        {
                            objRow.LRDate__IM_LRDate = Convert.ToDateTime(dr1["IM_LRDate"].ToString());
                        }
                    }
                    objRow.CustRefNo__IM_CustRefNo = dr1["IM_CustRefNo"].ToString();
                    objRow.OtherRef__IM_OtherRef = dr1["IM_OtherRef"].ToString();
                    objRow.BaleNo__IM_BaleNo = dr1["IM_BaleNo"].ToString();
                    // int.Parse behaves like Convert.ToInt32 here. Both throw on an empty string
                    // from a NULL column.
                    objRow.NoOFBale__IM_NoOfBale = int.Parse(dr1["IM_NoOfBale"].ToString());
                    objRow.CashCredit__IM_CashCredit = dr1["IM_CashCredit"].ToString();
                    objRow.PartyId__IM_CPartyId = Convert.ToInt32(dr1["IM_CPartyId"].ToString());
                    objRow.CustomerAdd__IM_CustAdd = dr1["IM_CustAdd"].ToString();
                    objRow.CustomerId__IM_CustId = int.Parse(dr1["IM_CustId"].ToString());
                    // These values come from the joined account_master and account_detail aliases,
                    // not from the challan header.
                    objRow.CustName = dr1["CustName"].ToString();
                    objRow.City = dr1["City"].ToString();
                    objRow.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr1["IM_SPartyId"].ToString());
                    objRow.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr1["IM_SalesAccId"].ToString());
                    if (dr1["IM_Tax1AccId"] != null)
                    {
                        if (dr1["IM_Tax1AccId"].ToString() != "")
                        {
                            objRow.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr1["IM_Tax1AccId"].ToString());
                        }
                    }
                    if (dr1["IM_Tax2AccId"] != null)
                    {
                        if (dr1["IM_Tax2AccId"].ToString() != "")
                        {
                            objRow.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr1["IM_Tax2AccId"].ToString());
                        }
                    }
                    objRow.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr1["IM_SalesDrAccId"].ToString());
                    objRow.AgentId__IM_AgentId = Convert.ToInt32(dr1["IM_AgentId"].ToString());
                    objRow.AgentName = dr1["AgentName"].ToString();
                    objRow.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr1["IM_SubAgentId"].ToString());
                    objRow.HasteId__IM_HasteId = Convert.ToInt32(dr1["IM_HasteId"].ToString());
                    objRow.HasteName = dr1["HasteName"].ToString();
                    objRow.TransportName__IM_Transport = dr1["IM_Transport"].ToString();
                    objRow.From__IM_From = dr1["IM_From"].ToString();
                    objRow.To__IM_To = dr1["IM_To"].ToString();
                    objRow.DeliveryAt__IM_DeliveryAt = dr1["IM_DeliveryAt"].ToString();
                    objRow.Freight__IM_Freight = dr1["IM_Freight"].ToString();
                    objRow.Weight__IM_Weight = dr1["IM_Weight"].ToString();
                    objRow.Courier__IM_Courier = dr1["IM_Courier"].ToString();
                    objRow.Insurance__IM_Insurance = dr1["IM_Insurance"].ToString();
                    objRow.Rno__IM_RNo = dr1["IM_Rno"].ToString();
                    objRow.Remarks1__IM_Remarks1 = dr1["IM_Remarks1"].ToString();
                    objRow.Remarks2__IM_Remarks2 = dr1["IM_Remarks2"].ToString();
                    objRow.Remarks3__IM_Remarks3 = dr1["IM_Remarks3"].ToString();
                    objRow.Note1__IM_Note1 = dr1["IM_Note1"].ToString();
                    objRow.Note2__IM_Note2 = dr1["IM_Note2"].ToString();
                    // Amounts, charges and taxes are read in blocks: a subtotal, then five charge
                    // or tax slots, each with a description, a percentage kept as text, and an
                    // amount converted to double.
                    objRow.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr1["IM_TotalAmt01"].ToString());
                    objRow.Charges01Desc__IM_Charges01Desc = dr1["IM_Charges01Desc"].ToString();
                    objRow.Charges01Perc__IM_Charges01Perc = dr1["IM_Charges01Perc"].ToString();
                    objRow.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr1["IM_Charges01Amt"].ToString());
                    objRow.Charges02Desc__IM_Charges02Desc = dr1["IM_Charges02Desc"].ToString();
                    objRow.Charges02Perc__IM_Charges02Perc = dr1["IM_Charges02Perc"].ToString();
                    objRow.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr1["IM_Charges02Amt"].ToString());
                    objRow.Charges03Desc__IM_Charges03Desc = dr1["IM_Charges03Desc"].ToString();
                    objRow.Charges03Perc__IM_Charges03Perc = dr1["IM_Charges03Perc"].ToString();
                    objRow.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr1["IM_Charges03Amt"].ToString());
                    objRow.Charges04Desc__IM_Charges04Desc = dr1["IM_Charges04Desc"].ToString();
                    objRow.Charges04Perc__IM_Charges04Perc = dr1["IM_Charges04Perc"].ToString();
                    objRow.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr1["IM_Charges04Amt"].ToString());
                    objRow.Charges05Desc__IM_Charges05Desc = dr1["IM_Charges05Desc"].ToString();
                    objRow.Charges05Perc__IM_Charges05Perc = dr1["IM_Charges05Perc"].ToString();
                    objRow.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr1["IM_Charges05Amt"].ToString());
                    objRow.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr1["IM_TotalAmt02"].ToString());
                    objRow.Tax01Desc__IM_Tax01Desc = dr1["IM_Tax01Desc"].ToString();
                    objRow.Tax01Perc__IM_Tax01Perc = dr1["IM_Tax01Perc"].ToString();
                    objRow.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr1["IM_Tax01Amt"].ToString());
                    objRow.Tax02Desc__IM_Tax02Desc = dr1["IM_Tax02Desc"].ToString();
                    objRow.Tax02Perc__IM_Tax02Perc = dr1["IM_Tax02Perc"].ToString();
                    objRow.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr1["IM_Tax02Amt"].ToString());
                    objRow.Tax03Des__IM_Tax03Desc = dr1["IM_Tax03Desc"].ToString();
                    objRow.Tax03Perc__IM_Tax03Perc = dr1["IM_Tax03Perc"].ToString();
                    objRow.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr1["IM_Tax03Amt"].ToString());
                    objRow.Tax04Desc__IM_Tax04Desc = dr1["IM_Tax04Desc"].ToString();
                    objRow.Tax04Perc__IM_Tax04Perc = dr1["IM_Tax04Perc"].ToString();
                    objRow.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr1["IM_Tax04Amt"].ToString());
                    objRow.Tax05Desc__IM_Tax05Desc = dr1["IM_Tax05Desc"].ToString();
                    objRow.Tax05Perc__IM_Tax05Perc = dr1["IM_Tax05Perc"].ToString();
                    objRow.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr1["IM_Tax05Amt"].ToString());
                    objRow.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr1["IM_TotalAmt03"].ToString());
                    objRow.Charges06Desc__IM_Charges06Desc = dr1["IM_Charges06Desc"].ToString();
                    objRow.Charges06Perc__IM_Charges06Perc = dr1["IM_Charges06Perc"].ToString();
                    objRow.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr1["IM_Charges06Amt"].ToString());
                    objRow.Charges07Desc__IM_Charges07Desc = dr1["IM_Charges07Desc"].ToString();
                    objRow.Charges07Perc__IM_Charges07Perc = dr1["IM_Charges07Perc"].ToString();
                    objRow.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr1["IM_Charges07Amt"].ToString());
                    objRow.Charges08Desc__IM_Charges08Desc = dr1["IM_Charges08Desc"].ToString();
                    objRow.Charges08Perc__IM_Charges08Perc = dr1["IM_Charges08Perc"].ToString();
                    objRow.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr1["IM_Charges08Amt"].ToString());
                    objRow.Charges09Desc__IM_Charges09Desc = dr1["IM_Charges09Desc"].ToString();
                    objRow.Charges09Perc__IM_Charges09Perc = dr1["IM_Charges09Perc"].ToString();
                    objRow.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr1["IM_Charges09Amt"].ToString());
                    objRow.Charges10Desc__IM_Charges10Desc = dr1["IM_Charges10Desc"].ToString();
                    objRow.Charges10Perc__IM_Charges10Perc = dr1["IM_Charges10Perc"].ToString();
                    objRow.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr1["IM_Charges10Amt"].ToString());
                    objRow.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr1["IM_TotalAmt04"].ToString());
                    objRow.tax06Desc__IM_Tax06Desc = dr1["IM_Tax06Desc"].ToString();
                    objRow.Tax06Perc__IM_Tax06Perc = dr1["IM_Tax06Perc"].ToString();
                    objRow.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr1["IM_Tax06Amt"].ToString());
                    objRow.tax07Desc__IM_Tax07Desc = dr1["IM_Tax07Desc"].ToString();
                    objRow.Tax07Perc__IM_Tax07Perc = dr1["IM_Tax07Perc"].ToString();
                    objRow.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr1["IM_Tax07Amt"].ToString());
                    objRow.tax08Desc__IM_Tax08Desc = dr1["IM_Tax08Desc"].ToString();
                    objRow.Tax08Perc__IM_Tax08Perc = dr1["IM_Tax08Perc"].ToString();
                    objRow.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr1["IM_Tax08Amt"].ToString());
                    objRow.tax09Desc__IM_Tax09Desc = dr1["IM_Tax09Desc"].ToString();
                    objRow.Tax09Perc__IM_Tax09Perc = dr1["IM_Tax09Perc"].ToString();
                    objRow.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr1["IM_Tax09Amt"].ToString());
                    objRow.tax10Desc__IM_Tax10Desc = dr1["IM_Tax10Desc"].ToString();
                    objRow.Tax10Perc__IM_Tax10Perc = dr1["IM_Tax10Perc"].ToString();
                    objRow.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr1["IM_Tax10Amt"].ToString());
                    objRow.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr1["IM_TotalAmt05"].ToString());
                    objRow.Charges11Desc__IM_Charges11Desc = dr1["IM_Charges11Desc"].ToString();
                    objRow.Charges11Perc__IM_Charges11Perc = dr1["IM_Charges11Perc"].ToString();
                    objRow.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr1["IM_Charges11Amt"].ToString());
                    objRow.Charges12Desc__IM_Charges12Desc = dr1["IM_Charges12Desc"].ToString();
                    objRow.Charges12Perc__IM_Charges12Perc = dr1["IM_Charges12Perc"].ToString();
                    objRow.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr1["IM_Charges12Amt"].ToString());
                    objRow.Charges13Desc__IM_Charges13Desc = dr1["IM_Charges13Desc"].ToString();
                    objRow.Charges13Perc__IM_Charges13Perc = dr1["IM_Charges13Perc"].ToString();
                    objRow.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr1["IM_Charges13Amt"].ToString());
                    objRow.Charges14Desc__IM_Charges14Desc = dr1["IM_Charges14Desc"].ToString();
                    objRow.Charges14Perc__IM_Charges14Perc = dr1["IM_Charges14Perc"].ToString();
                    objRow.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr1["IM_Charges14Amt"].ToString());
                    objRow.Charges15Desc__IM_Charges15Desc = dr1["IM_Charges15Desc"].ToString();
                    objRow.Charges15Perc__IM_Charges15Perc = dr1["IM_Charges15Perc"].ToString();
                    objRow.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr1["IM_Charges15Amt"].ToString());
                    objRow.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr1["IM_TotalAmt06"].ToString());
                    objRow.RoundOff__IM_RndOff = Convert.ToDouble(dr1["IM_RndOff"].ToString());
                    objRow.BillAmt__IM_BillAmt = Convert.ToDouble(dr1["IM_BillAmt"].ToString());
                    // The pending amount is the bill amount minus whatever ReceivedAmount the new
                    // object holds. This method does not assign ReceivedAmount anywhere before
                    // this line.
                    objRow.PendingAmount = objRow.BillAmt__IM_BillAmt - objRow.ReceivedAmount;

                    // TotalQty is filled from Tb's summed IT_Mtrs column, and Mtrs from the summed
                    // IT_PTS column. Note that these are crossed relative to the column names.
                    objRow.TotalQty = Convert.ToDouble(dr1["Mtrs"].ToString());
                    objRow.Mtrs = Convert.ToDouble(dr1["Pcs"].ToString());
                    string NoteString = "";
                    // This call is made once per row while dr1 is still open. It receives the
                    // challan id and prefix, returns the received quantity, and writes a note into
                    // NoteString through ref, which then becomes Note3.
                    objRow.RcvdQty = Read_RcvdMTrs_Belsarex(objRow.Id__IM_Id,objRow.Prefix__IM_Prefix, ref NoteString);
                    objRow.Note3__IM_Note3 = NoteString;
                    objRow.AddInStock__IM_AddInStock= dr1["IM_AddInStock"].ToString();
                    // The voucher id is read as a 64-bit value, like IM_Id, while most other ids
                    // here are 32-bit.
                    objRow.VoucherId__IM_VoucherId = Convert.ToInt64(dr1["IM_VoucherId"].ToString());
                    objRow.PymtDays__IM_PymtDays = Convert.ToInt32(dr1["IM_PymtDays"].ToString());
                    objRow.PaymentRemarks__IM_PaymentRemarks = (dr1["IM_PaymentRemarks"].ToString());
                    if (dr1["IM_ChallanIds"] != null)
                    {
                        if (dr1["IM_ChallanIds"].ToString() != "")
                        {
                            // An empty or NULL IM_ChallanIds leaves ChallanId unassigned rather
                            // than setting it to an empty string.
                            objRow.ChallanId__IM_ChallanIds = dr1["IM_ChallanIds"].ToString();
                        }
                    }
                    objRow.Paid__IM_Paid = dr1["IM_Paid"].ToString();
                    objRow.Cleared__IM_Cleared = dr1["IM_Cleared"].ToString();
                  
                    // Rows are added in the ORDER BY sequence. A query that matches nothing
                    // returns an empty list, not null.
                    objList.Add(objRow);
                }

                // The reader is closed before returning. The connection in cn is left to the code
                // that owns it.
                dr1.Close();

                return objList;
            }
            catch (Exception ex)
            {
                // The message records the class name, this method's name, the exception message
                // and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The IsClosed check avoids closing the reader a second time if it was already
                // closed.
                if (dr1 != null && !dr1.IsClosed)
                {
                    dr1.Close();
                }
                // MessageBox.Show blocks until the user dismisses the dialog, so the log entry is
                // written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers can tell a failure from an empty result, because a failure gives null
                // while no matching rows gives an empty list.
                return null;             
            }
        }

       
        #endregion
    }    
}
