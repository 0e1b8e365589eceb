/*
 * Builds one MySQL query that lists job-work master rows joined to each of their transaction
 * lines, narrowed by whichever fields of an invoice filter are set, then copies each result row
 * into a Jobwork object. The inner select joins the master to worker, supplier, city, sales
 * account and two item-name lookups, plus per-master quantity totals. The outer select left-joins
 * a count of cleared masters that point back to each master, and a comma-joined list of linked
 * challan numbers. Text filter values go in as command parameters, while numeric ids, amounts and
 * dates are written into the SQL text. Any failure shows and logs a message and returns null
 * instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data.Common;
using ABM6_Invoice.Defination;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns one Jobwork per transaction line, so a master with three lines yields three
        /// objects that repeat the master fields and differ only in Item. Returns an empty list
        /// when nothing matches and null when any step throws, so callers must check for both.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkTransaction(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can still close it if reading fails
            // partway through the rows.
            MySqlDataReader dtrd = null;
            try
            {

                // cn is a field of the class, and the command built below is bound to whatever
                // connection ConnectForReader returns here.
                cn = objCmp.ConnectForReader(0);
                List<Jobwork> TheRecords = new List<Jobwork>();
                List<MySqlParameter> lstParams = new List<MySqlParameter>();
                string strSQLComm;
                string strfrmdate = "";
                string strtodate = "";
                // The yyyy-MM-dd form drops the time of day, so the BETWEEN tests against
                // date(M.IM_Date) compare whole days and include both end days.
                strfrmdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                strtodate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The whole inner query becomes derived table A, so the outer select can left-join
                // the cleared count and challan list onto every row it yields.
                strSQLComm = "select * from ";
                strSQLComm += "  (select M.*,TB.*,TB1.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc ,I.IM_ItemName DuptaQuality,I1.IM_ItemName ItemName";
                strSQLComm += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,items I, jobwork_transaction TB,items I1 , ";
                // TB1 totals IT_pcs and IT_TotalPcs over all lines of each master, so every row of
                // one master carries the same totalQty and TotalPcs, whatever cleared filter is
                // later applied to TB.
                strSQLComm += " (select sum(IT_pcs) totalQty,sum(IT_TotalPcs) TotalPcs,IT_Id ITId  from jobwork_transaction group by IT_ID) TB1 ";
                // These are inner joins written in the where clause, so a master with no matching
                // worker, supplier, account_detail row, sales account or item row for either
                // lookup is left out entirely.
                strSQLComm += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id and M.IM_SpartyId = I.IM_ItemId  and TB.IT_ItemId = I1.IM_ItemId  ";
                strSQLComm += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID and TB1.ITId = M.IM_Id ";

                // 'T' keeps only cleared lines and 'P' keeps lines not marked 'T'; any other value
                // adds no cleared filter.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strSQLComm += " and TB.IT_CLeared = 'T' ";
                }
                else if (ObjInvoiceFilter.Cleared == 'P')
                {
                    // In SQL a NULL compared with != is not true, so lines whose IT_CLeared is
                    // NULL are dropped here as well.
                    strSQLComm += " and TB.IT_CLeared != 'T' ";
                }

                // CustId is read as a worker id or a supplier id depending on FilterAccType; a
                // CustId of 0, a null type or any other type text adds no account filter.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSQLComm += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }

                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSQLComm += " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }

                // InvoiceNo only switches the range on; the bounds themselves come from
                // strStartNum and strEndNum, and a null bound is sent as an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSQLComm += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                // The literal text "null" asks for masters whose reference is a single space; any
                // other text is a prefix match, so "AB" finds "AB12" and "ABC".
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    if (ObjInvoiceFilter.CustRefNo == "null")
                    {
                        strSQLComm += " and M.IM_CustRefNo  = ' ' ";
                    }
                    else
                    {
                        strSQLComm += " and M.IM_CustRefNo like @CustRefNo";
                        // The % is appended to the value itself, so any % or _ in the filter text
                        // also acts as a wildcard in the LIKE.
                        lstParams.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo + "%"));
                    }
                }

                // Same rule as CustRefNo, applied to IM_OtherRef: "null" means a single space,
                // anything else is a prefix.
                if (ObjInvoiceFilter.OtherRefNo != null && ObjInvoiceFilter.OtherRefNo.ToString() != "")
                {
                    if (ObjInvoiceFilter.OtherRefNo == "null")
                    {
                        strSQLComm += " and M.IM_OtherRef  = ' ' ";
                    }
                    else
                    {
                        strSQLComm += " and M.IM_OtherRef like @OtherRefNo";
                        lstParams.Add(new MySqlParameter("@OtherRefNo", ObjInvoiceFilter.OtherRefNo + "%"));
                    }
                }

                // This and the next three filters are exact matches, each added only when its
                // value is neither null nor empty.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strSQLComm += " and M.IM_Prefix = @InvType";
                    lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }

                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    strSQLComm += " and M.IM_Suffix = @Suffix";
                    lstParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }

                // MainProduct is compared with IM_Previous and JobInFlag with IM_Next.
                if (ObjInvoiceFilter.MainProduct != null && ObjInvoiceFilter.MainProduct.ToString() != "")
                {
                    strSQLComm += " and M.IM_Previous =  @MainProduct";
                    lstParams.Add(new MySqlParameter("@MainProduct", ObjInvoiceFilter.MainProduct.ToString()));
                }

                if (ObjInvoiceFilter.JobInFlag != null && ObjInvoiceFilter.JobInFlag.ToString() != "")
                {
                    strSQLComm += " and M.IM_Next =  @JobInFlag";
                    lstParams.Add(new MySqlParameter("@JobInFlag", ObjInvoiceFilter.JobInFlag.ToString()));
                }

                // -1 means no bound on that side; with both set the range is inclusive, so 100 and
                // 500 keep bills from 100 to 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSQLComm += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSQLComm += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                // SalesAccIds is a comma-separated list, and each entry, with spaces and single
                // quotes trimmed, becomes its own parameter; for "'3', '7'" the SQL gets in
                // (@SalesAccId0,@SalesAccId1) bound to 3 and 7. An empty string adds nothing, and
                // a null value throws here and ends in the catch block.
                if (ObjInvoiceFilter.SalesAccIds.Length > 0)
                {
                    string[] salesAccIds = ObjInvoiceFilter.SalesAccIds.Split(',');
                    List<string> salesAccParamNames = new List<string>();
                    for (int i = 0; i < salesAccIds.Length; i++)
                    {
                        string paramName = "@SalesAccId" + i;
                        salesAccParamNames.Add(paramName);
                        lstParams.Add(new MySqlParameter(paramName, salesAccIds[i].Trim(' ', '\'')));
                    }
                    strSQLComm += " and M.IM_SalesAccId in  (" + string.Join(",", salesAccParamNames) + ")";
                }

                // A UserId of zero or less skips this filter.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSQLComm += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                if (ObjInvoiceFilter.DupattaItem > 0)
                {
                    strSQLComm += " and M.IM_SPartyId =" + ObjInvoiceFilter.DupattaItem;
                }

                // A LastYearFlag of "T" ORs the date range with a month test; any other value, and
                // null, use the year and date filter instead.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // This opens a parenthesis that each branch below closes, so the date
                        // range and the month condition are ORed inside one group.
                        strSQLComm += " And (date(M.IM_Date) BETWEEN('" + strfrmdate + "') and ('" + strtodate + "') ";
                        // With AmiMonthId 0 the month test covers 1 to 12, which holds for every
                        // non-null date, so the date range no longer narrows the result.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            strSQLComm += "  or month(M.IM_Date)  between ('" + "1" + "') and ('" + "12" + "')  ) ";
                        }
                        else
                        {
                            // When the months do not wrap, for example month 4 to month 9, rows
                            // dated in months 4 to 9 of any year match.
                            if (ObjInvoiceFilter.FromDate.Month <= ObjInvoiceFilter.ToDate.Month)
                            {
                                strSQLComm += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                            }
                            else
                            {
                                // When the range wraps past December, for example month 10 to
                                // month 3, months 10 to 12 and 1 to 3 of any year match.
                                strSQLComm += "  or month(M.IM_Date) >= ('" + ObjInvoiceFilter.FromDate.Month + "') or month(M.IM_Date) <= ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                            }
                        }
                    }
                    else
                    {
                        // When the requested range lies within the Company date range, rows are
                        // also limited to objCmp.CurrentYear; otherwise only the dates limit them.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strSQLComm += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strSQLComm += "  and  date(M.IM_Date) BETWEEN  ('" + strfrmdate + "') and ('" + strtodate + "') ";
                    }
                }
                else
                {
                    // The same year and date filter as the non-"T" branch above, used when no
                    // LastYearFlag is given.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSQLComm += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSQLComm += "  and  date(M.IM_Date) BETWEEN  ('" + strfrmdate + "') and ('" + strtodate + "') ";
                }

                // This Order By closes derived table A; the outer Order By at the end fixes the
                // order the caller receives.
                strSQLComm += "  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo,TB.IT_SrNo ) A left join";
                // B counts cleared masters whose IM_RefId points at this master, and the left join
                // leaves ctr NULL when there are none.
                strSQLComm += " (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  B on A.IM_Id = B.IM_RefId ";
                // D joins stock_reference to itself: each 'JO' entry follows SR_RefId to a 'P'
                // entry of the matching type, and Group_Concat joins the 'P' invoice numbers per
                // 'JO' id, for example "12,15".
                strSQLComm += " left join (select SR.SR_Id SRId,Group_Concat(SR1.SR_InvNo) PChallanNo from stock_reference SR,stock_reference SR1 ";
                strSQLComm += " where SR.SR_RefId = SR1.SR_Id and SR.SR_RefType= SR1.SR_Type and SR.SR_Type = 'JO'  ";
                strSQLComm += " and SR1.SR_Type ='P' Group by SR.SR_Id ) D on A.IM_Id = D.SRId  ";
                // Rows sort by date, then both invoice numbers, then line serial number, so lines
                // sharing those keys appear in IT_SrNo order.
                strSQLComm += " Order By A.IM_Date, A.IM_InvNo, A.IM_InvoiceNo, A.IT_SrNo ";

                MySqlCommand cmdSQL = new MySqlCommand(strSQLComm, cn);
                // Only the parameters added above are bound; every other filter value is already
                // part of the SQL text.
                cmdSQL.Parameters.AddRange(lstParams.ToArray());
                dtrd = cmdSQL.ExecuteReader();
                // Each row is one transaction line, and the master fields are copied onto a new
                // Jobwork for each of them.
                while (dtrd.Read())
                {
                    Jobwork ObjAssortment = new Jobwork();

                    // Values are read through ToString and then converted, so a NULL in a numeric
                    // column becomes an empty string, the Convert or Parse call throws, and the
                    // whole read ends in the catch block.
                    ObjAssortment.Id__IM_Id = Convert.ToInt64(dtrd["IM_Id"].ToString());
                    ObjAssortment.MacId__IM_MacId = Convert.ToInt32(dtrd["IM_MacId"].ToString());
                    ObjAssortment.RecordId__IM_RecId = Convert.ToInt32(dtrd["IM_RecId"].ToString());
                    ObjAssortment.UserId__IM_UserId = Convert.ToInt32(dtrd["IM_UserId"].ToString());
                    ObjAssortment.Type__IM_Type = dtrd["IM_Type"].ToString();
                    ObjAssortment.Prefix__IM_Prefix = dtrd["IM_Prefix"].ToString();
                    ObjAssortment.Suffix__IM_Suffix = dtrd["IM_Suffix"].ToString();
                    ObjAssortment.InvNo__IM_InvNo = Convert.ToInt32(dtrd["IM_InvNo"].ToString());
                    ObjAssortment.Year__IM_Year = dtrd["IM_Year"].ToString();
                    // Date columns are parsed only when their text is non-empty, so a NULL date
                    // leaves the property at whatever the new Jobwork already holds.
                    if (dtrd["IM_Date"] != null && dtrd["IM_Date"].ToString() != "")
                    {
                        ObjAssortment.Date__IM_Date = Convert.ToDateTime(dtrd["IM_Date"].ToString());
                    }
                    ObjAssortment.InvoiceNumber__IM_InvoiceNo = dtrd["IM_InvoiceNo"].ToString();

                    if (dtrd["IM_EntryDate"] != null && dtrd["IM_EntryDate"].ToString() != "")
                    {
                        ObjAssortment.EntryDate__IM_EntryDate = Convert.ToDateTime(dtrd["IM_EntryDate"].ToString());
                    }

                    ObjAssortment.OrderNo__IM_OrderNo = dtrd["IM_OrderNo"].ToString();
                    ObjAssortment.ChallanNo__IM_ChallanNo = dtrd["IM_ChallanNo"].ToString();
                    if (dtrd["IM_ChallanDate"] != null && dtrd["IM_ChallanDate"].ToString() != "")
                    {
                        ObjAssortment.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtrd["IM_ChallanDate"].ToString());
                    }
                    ObjAssortment.LRNo__IM_LRNo = dtrd["IM_LRNo"].ToString();
                    if (dtrd["IM_LRDate"] != null && dtrd["IM_LRDate"].ToString() != "")
                    {
                        ObjAssortment.LRDate__IM_LRDate = Convert.ToDateTime(dtrd["IM_LRDate"].ToString());
                    }
                    // A linked purchase challan list from D, when present, replaces the master's
                    // own IM_CustRefNo; the CustRefNo filter above still tests IM_CustRefNo, so a
                    // row can show a value the filter did not match.
                    if (dtrd["PChallanNo"] != null && dtrd["PChallanNo"].ToString() != "")
                    {
                        ObjAssortment.CustRefNo__IM_CustRefNo = dtrd["PChallanNo"].ToString();
                    }
                    else
                    {
                        ObjAssortment.CustRefNo__IM_CustRefNo = dtrd["IM_CustRefNo"].ToString();
                    }
                    ObjAssortment.OtherRef__IM_OtherRef = dtrd["IM_OtherRef"].ToString();
                    ObjAssortment.BaleNo__IM_BaleNo = dtrd["IM_BaleNo"].ToString();
                    ObjAssortment.NoOFBale__IM_NoOfBale = int.Parse(dtrd["IM_NoOfBale"].ToString());
                    ObjAssortment.CashCredit__IM_CashCredit = dtrd["IM_CashCredit"].ToString();
                    ObjAssortment.PartyId__IM_CPartyId = Convert.ToInt32(dtrd["IM_CPartyId"].ToString());
                    ObjAssortment.CustomerAdd__IM_CustAdd = dtrd["IM_CustAdd"].ToString();
                    ObjAssortment.CustomerId__IM_CustId = int.Parse(dtrd["IM_CustId"].ToString());
                    // CustName takes the worker account name from alias A, and SuppName below
                    // takes the supplier name from alias B.
                    ObjAssortment.CustName = dtrd["WorkerName"].ToString();
                    ObjAssortment.SuppPartyId__IM_SPartyId = Convert.ToInt32(dtrd["IM_SPartyId"].ToString());
                    ObjAssortment.SalesAccName = dtrd["SalesAcc"].ToString();
                    ObjAssortment.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtrd["IM_SalesAccId"].ToString());
                    ObjAssortment.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dtrd["IM_SalesDrAccId"].ToString());
                    ObjAssortment.SuppId__IM_SuppId = Convert.ToInt32(dtrd["IM_SuppId"].ToString());
                    ObjAssortment.SuppName = dtrd["SuppName"].ToString();
                    ObjAssortment.SubAgentId__IM_SubAgentId = Convert.ToInt32(dtrd["IM_SubAgentId"].ToString());
                    ObjAssortment.HasteId__IM_HasteId = Convert.ToInt32(dtrd["IM_HasteId"].ToString());
                    ObjAssortment.TransportName__IM_Transport = dtrd["IM_Transport"].ToString();
                    ObjAssortment.From__IM_From = dtrd["IM_From"].ToString();
                    ObjAssortment.To__IM_To = dtrd["IM_To"].ToString();
                    ObjAssortment.DeliveryAt__IM_DeliveryAt = dtrd["IM_DeliveryAt"].ToString();
                    ObjAssortment.Freight__IM_Freight = dtrd["IM_Freight"].ToString();
                    ObjAssortment.Weight__IM_Weight = dtrd["IM_Weight"].ToString();
                    ObjAssortment.Courier__IM_Courier = dtrd["IM_Courier"].ToString();
                    ObjAssortment.Insurance__IM_Insurance = dtrd["IM_Insurance"].ToString();
                    ObjAssortment.Rno__IM_RNo = dtrd["IM_Rno"].ToString();
                    ObjAssortment.Remarks1__IM_Remarks1 = dtrd["IM_Remarks1"].ToString();
                    ObjAssortment.Remarks2__IM_Remarks2 = dtrd["IM_Remarks2"].ToString();
                    ObjAssortment.Remarks3__IM_Remarks3 = dtrd["IM_Remarks3"].ToString();
                    ObjAssortment.Note1__IM_Note1 = dtrd["IM_Note1"].ToString();
                    ObjAssortment.Note2__IM_Note2 = dtrd["IM_Note2"].ToString();
                    ObjAssortment.Note3__IM_Note3 = dtrd["IM_Note3"].ToString();
                    // For each charge and tax slot the amount is read as a double while the
                    // description and percentage stay as text.
                    ObjAssortment.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtrd["IM_TotalAmt01"].ToString());
                    ObjAssortment.Charges01Desc__IM_Charges01Desc = dtrd["IM_Charges01Desc"].ToString();
                    ObjAssortment.Charges01Perc__IM_Charges01Perc = dtrd["IM_Charges01Perc"].ToString();
                    ObjAssortment.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtrd["IM_Charges01Amt"].ToString());
                    ObjAssortment.Charges02Desc__IM_Charges02Desc = dtrd["IM_Charges02Desc"].ToString();
                    ObjAssortment.Charges02Perc__IM_Charges02Perc = dtrd["IM_Charges02Perc"].ToString();
                    ObjAssortment.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtrd["IM_Charges02Amt"].ToString());
                    ObjAssortment.Charges03Desc__IM_Charges03Desc = dtrd["IM_Charges03Desc"].ToString();
                    ObjAssortment.Charges03Perc__IM_Charges03Perc = dtrd["IM_Charges03Perc"].ToString();
                    ObjAssortment.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtrd["IM_Charges03Amt"].ToString());
                    ObjAssortment.Charges04Desc__IM_Charges04Desc = dtrd["IM_Charges04Desc"].ToString();
                    ObjAssortment.Charges04Perc__IM_Charges04Perc = dtrd["IM_Charges04Perc"].ToString();
                    ObjAssortment.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtrd["IM_Charges04Amt"].ToString());
                    ObjAssortment.Charges05Desc__IM_Charges05Desc = dtrd["IM_Charges05Desc"].ToString();
                    ObjAssortment.Charges05Perc__IM_Charges05Perc = dtrd["IM_Charges05Perc"].ToString();
                    ObjAssortment.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtrd["IM_Charges05Amt"].ToString());
                    ObjAssortment.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtrd["IM_TotalAmt02"].ToString());
                    ObjAssortment.Tax01Desc__IM_Tax01Desc = dtrd["IM_Tax01Desc"].ToString();
                    ObjAssortment.Tax01Perc__IM_Tax01Perc = dtrd["IM_Tax01Perc"].ToString();
                    ObjAssortment.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtrd["IM_Tax01Amt"].ToString());
                    ObjAssortment.Tax02Desc__IM_Tax02Desc = dtrd["IM_Tax02Desc"].ToString();
                    ObjAssortment.Tax02Perc__IM_Tax02Perc = dtrd["IM_Tax02Perc"].ToString();
                    ObjAssortment.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtrd["IM_Tax02Amt"].ToString());
                    ObjAssortment.Tax03Des__IM_Tax03Desc = dtrd["IM_Tax03Desc"].ToString();
                    ObjAssortment.Tax03Perc__IM_Tax03Perc = dtrd["IM_Tax03Perc"].ToString();
                    ObjAssortment.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtrd["IM_Tax03Amt"].ToString());
                    ObjAssortment.Tax04Desc__IM_Tax04Desc = dtrd["IM_Tax04Desc"].ToString();
                    ObjAssortment.Tax04Perc__IM_Tax04Perc = dtrd["IM_Tax04Perc"].ToString();
                    ObjAssortment.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtrd["IM_Tax04Amt"].ToString());
                    ObjAssortment.Tax05Desc__IM_Tax05Desc = dtrd["IM_Tax05Desc"].ToString();
                    ObjAssortment.Tax05Perc__IM_Tax05Perc = dtrd["IM_Tax05Perc"].ToString();
                    ObjAssortment.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtrd["IM_Tax05Amt"].ToString());
                    ObjAssortment.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtrd["IM_TotalAmt03"].ToString());
                    ObjAssortment.Charges06Desc__IM_Charges06Desc = dtrd["IM_Charges06Desc"].ToString();
                    ObjAssortment.Charges06Perc__IM_Charges06Perc = dtrd["IM_Charges06Perc"].ToString();
                    ObjAssortment.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtrd["IM_Charges06Amt"].ToString());
                    ObjAssortment.Charges07Desc__IM_Charges07Desc = dtrd["IM_Charges07Desc"].ToString();
                    ObjAssortment.Charges07Perc__IM_Charges07Perc = dtrd["IM_Charges07Perc"].ToString();
                    ObjAssortment.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtrd["IM_Charges07Amt"].ToString());
                    ObjAssortment.Charges08Desc__IM_Charges08Desc = dtrd["IM_Charges08Desc"].ToString();
                    ObjAssortment.Charges08Perc__IM_Charges08Perc = dtrd["IM_Charges08Perc"].ToString();
                    ObjAssortment.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtrd["IM_Charges08Amt"].ToString());
                    ObjAssortment.Charges09Desc__IM_Charges09Desc = dtrd["IM_Charges09Desc"].ToString();
                    ObjAssortment.Charges09Perc__IM_Charges09Perc = dtrd["IM_Charges09Perc"].ToString();
                    ObjAssortment.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtrd["IM_Charges09Amt"].ToString());
                    ObjAssortment.Charges10Desc__IM_Charges10Desc = dtrd["IM_Charges10Desc"].ToString();
                    ObjAssortment.Charges10Perc__IM_Charges10Perc = dtrd["IM_Charges10Perc"].ToString();
                    ObjAssortment.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtrd["IM_Charges10Amt"].ToString());
                    ObjAssortment.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtrd["IM_TotalAmt04"].ToString());
                    ObjAssortment.tax06Desc__IM_Tax06Desc = dtrd["IM_Tax06Desc"].ToString();
                    ObjAssortment.Tax06Perc__IM_Tax06Perc = dtrd["IM_Tax06Perc"].ToString();
                    ObjAssortment.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtrd["IM_Tax06Amt"].ToString());
                    ObjAssortment.tax07Desc__IM_Tax07Desc = dtrd["IM_Tax07Desc"].ToString();
                    ObjAssortment.Tax07Perc__IM_Tax07Perc = dtrd["IM_Tax07Perc"].ToString();
                    ObjAssortment.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtrd["IM_Tax07Amt"].ToString());
                    ObjAssortment.tax08Desc__IM_Tax08Desc = dtrd["IM_Tax08Desc"].ToString();
                    ObjAssortment.Tax08Perc__IM_Tax08Perc = dtrd["IM_Tax08Perc"].ToString();
                    ObjAssortment.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtrd["IM_Tax08Amt"].ToString());
                    ObjAssortment.tax09Desc__IM_Tax09Desc = dtrd["IM_Tax09Desc"].ToString();
                    ObjAssortment.Tax09Perc__IM_Tax09Perc = dtrd["IM_Tax09Perc"].ToString();
                    ObjAssortment.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtrd["IM_Tax09Amt"].ToString());
                    ObjAssortment.tax10Desc__IM_Tax10Desc = dtrd["IM_Tax10Desc"].ToString();
                    ObjAssortment.Tax10Perc__IM_Tax10Perc = dtrd["IM_Tax10Perc"].ToString();
                    ObjAssortment.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtrd["IM_Tax10Amt"].ToString());
                    ObjAssortment.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtrd["IM_TotalAmt05"].ToString());
                    ObjAssortment.Charges11Desc__IM_Charges11Desc = dtrd["IM_Charges11Desc"].ToString();
                    ObjAssortment.Charges11Perc__IM_Charges11Perc = dtrd["IM_Charges11Perc"].ToString();
                    ObjAssortment.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtrd["IM_Charges11Amt"].ToString());
                    ObjAssortment.Charges12Desc__IM_Charges12Desc = dtrd["IM_Charges12Desc"].ToString();
                    ObjAssortment.Charges12Perc__IM_Charges12Perc = dtrd["IM_Charges12Perc"].ToString();
                    ObjAssortment.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtrd["IM_Charges12Amt"].ToString());
                    ObjAssortment.Charges13Desc__IM_Charges13Desc = dtrd["IM_Charges13Desc"].ToString();
                    ObjAssortment.Charges13Perc__IM_Charges13Perc = dtrd["IM_Charges13Perc"].ToString();
                    ObjAssortment.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtrd["IM_Charges13Amt"].ToString());
                    ObjAssortment.Charges14Desc__IM_Charges14Desc = dtrd["IM_Charges14Desc"].ToString();
                    ObjAssortment.Charges14Perc__IM_Charges14Perc = dtrd["IM_Charges14Perc"].ToString();
                    ObjAssortment.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtrd["IM_Charges14Amt"].ToString());
                    ObjAssortment.Charges15Desc__IM_Charges15Desc = dtrd["IM_Charges15Desc"].ToString();
                    ObjAssortment.Charges15Perc__IM_Charges15Perc = dtrd["IM_Charges15Perc"].ToString();
                    ObjAssortment.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtrd["IM_Charges15Amt"].ToString());
                    ObjAssortment.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtrd["IM_TotalAmt06"].ToString());
                    ObjAssortment.RoundOff__IM_RndOff = Convert.ToDouble(dtrd["IM_RndOff"].ToString());
                    ObjAssortment.BillAmt__IM_BillAmt = Convert.ToDouble(dtrd["IM_BillAmt"].ToString());
                    ObjAssortment.AddInStock__IM_AddInStock = dtrd["IM_AddInStock"].ToString();
                    ObjAssortment.VoucherId__IM_VoucherId = Convert.ToInt64(dtrd["IM_VoucherId"].ToString());
                    ObjAssortment.PymtDays__IM_PymtDays = Convert.ToInt32(dtrd["IM_PymtDays"].ToString());
                    ObjAssortment.PaymentRemarks__IM_PaymentRemarks = dtrd["IM_PaymentRemarks"].ToString();
                    ObjAssortment.ChallanId__IM_ChallanIds = dtrd["IM_ChallanIds"].ToString();
                    // When no cleared master refers back, ctr is DBNull rather than null, so this
                    // test passes, its text is empty and Paid becomes "F"; any count gives "T".
                    if (dtrd["ctr"] != null)
                    {
                        ObjAssortment.Paid__IM_Paid = dtrd["ctr"].ToString();
                        if (ObjAssortment.Paid__IM_Paid.Length > 0)
                        {
                            ObjAssortment.Paid__IM_Paid = "T";
                        }
                        else
                        {
                            ObjAssortment.Paid__IM_Paid = "F";
                        }
                    }
                    // IM_Next and IM_Previous are copied as text, so a NULL becomes an empty
                    // string.
                    if (dtrd["IM_Next"] != null)
                    {
                        ObjAssortment.Next__IM_Next = dtrd["IM_Next"].ToString();
                    }
                    if (dtrd["IM_Previous"] != null)
                    {
                        ObjAssortment.Previous__IM_Previous = dtrd["IM_Previous"].ToString();
                    }
                    ObjAssortment.Cleared__IM_Cleared = dtrd["IM_Cleared"].ToString();
                    ObjAssortment.RefId__IM_RefId = Convert.ToInt64(dtrd["IM_RefId"].ToString());
                    // totalQty and TotalPcs come from TB1 and hold the master-wide totals, while
                    // the Item fields below hold this line's own values.
                    ObjAssortment.TotalQty = Convert.ToDouble(dtrd["totalQty"].ToString());
                    ObjAssortment.NetRcvdQty = Convert.ToDouble(dtrd["totalPcs"].ToString());
                    // Item is used without being created here, so a new Jobwork must already hold
                    // an Item instance or this line throws.
                    ObjAssortment.Item.Pcs__IT_Pcs = Convert.ToDouble(dtrd["IT_pcs"].ToString());
                    ObjAssortment.Item.Desc1__IT_Desc1 = dtrd["IT_Desc1"].ToString();
                    ObjAssortment.Item.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dtrd["IT_RcvdPcs"].ToString());
                    ObjAssortment.Item.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dtrd["IT_DamagedPCS"].ToString());
                    ObjAssortment.Item.SortedPcs__IT_SortedPcs = Convert.ToDouble(dtrd["IT_SortedPcs"].ToString());
                    ObjAssortment.Item.TotalPCS__IT_TotalPCS = Convert.ToDouble(dtrd["IT_TotalPcs"].ToString());
                    ObjAssortment.Item.ItemId__IT_ItemId = Convert.ToInt64(dtrd["IT_ItemId"].ToString());
                    ObjAssortment.Item.SrNo__IT_SrNo = Convert.ToInt32(dtrd["IT_SrNo"].ToString());
                    ObjAssortment.Item.ItemName = dtrd["ItemName"].ToString();
                    TheRecords.Add(ObjAssortment);
                }
                // The reader is closed here on success. On failure it is closed in the catch block.
                dtrd.Close();
                // An empty list, not null, means the query ran and matched nothing.
                return TheRecords;
            }
            catch (Exception ex)
            {
                // The reader is null when the failure came before ExecuteReader, and it may
                // already be closed, so both cases are checked before closing.
                if (dtrd != null && !dtrd.IsClosed)
                {
                    dtrd.Close();
                }

                // The message names the class and this method; it is shown in a dialog, which
                // blocks until dismissed, and then written to the exception log.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null lets callers tell a failure apart from an empty result.
                return null;
            }
        }
    }
}
