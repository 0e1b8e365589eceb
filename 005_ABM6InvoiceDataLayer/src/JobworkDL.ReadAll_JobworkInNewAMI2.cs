/*
 * Builds one MySQL query over jobwork_master, the account tables and two groupings of
 * jobwork_transaction, with WHERE clauses added only for the filter fields that are set. Each
 * result row is copied into a Defination.Jobwork, including its summed transaction quantities. The
 * method uses the class fields cn, objCmp, LogMessage and oGlobal, and the static LorraTor.Company
 * date range. It returns the list, which is empty when nothing matches. On any exception it shows
 * and logs a message and returns null, so callers must tell null apart from an empty list.
 */
using System;
using System.Collections.Generic;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary> Reads all jobwork entries from the jobwork_master and jobwork_transaction tables. </summary>
        public List<Defination.Jobwork> ReadAll_JobworkInNewAMI2(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can still see the reader and close it if
            // it is open.
            MySql.Data.MySqlClient.MySqlDataReader dt = null;
            try
            {
                // The connection is stored in the class field cn rather than a local, so the
                // command below and any other member using cn share it.
                cn = objCmp.ConnectForReader(0);
                List<Defination.Jobwork> arrJwMaster = new List<ABM6_Invoice.Defination.Jobwork>();
                List<MySql.Data.MySqlClient.MySqlParameter> sqlParams = new List<MySql.Data.MySqlClient.MySqlParameter>();

                string strSql = "";
                // Both bounds are formatted as yyyy-MM-dd with the time part dropped, to match the
                // date(M.IM_Date) comparison appended near the end.
                string strStart = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strEnd = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer select wraps the whole filtered master query as derived table A, then
                // left-joins B for RcvdPcsPacking. Every filter below is appended inside A, before
                // the closing parenthesis added at the end.
                strSql = " select A.* ,B.RcvdPcsPacking  from ( ";
                // Inside the derived table, A is the worker row of account_master; outside it, A
                // names the derived table itself. WorkerName, SuppName, City and SalesAcc are
                // aliases that the reader looks up by name later.
                strSql = strSql + "  select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                strSql = strSql + "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // TB sums the transaction columns per IT_ID, giving one row per master. DamagedPcs
                // is selected here but not copied into the result.
                strSql = strSql + "   (select sum(IT_pcs) totalQty,sum(IT_Mtrs) UsedMtrs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) NetMtrs , IT_Id  from jobwork_transaction group by IT_ID) TB ";
                // Because TB is joined with an inner join, a master with no jobwork_transaction
                // rows under its IM_Id never appears in the result.
                strSql = strSql + " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id     ";
                // The customer's account_detail row is joined on AD_AccId, so each matching detail
                // row for the customer yields its own result row.
                strSql = strSql + "  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";


                // Only the exact strings "Worker" and "Supplier" apply an account filter. Any
                // other FilterAccType value, or null, leaves both accounts unfiltered.
                if(ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        // A CustId of 0 means no account filter. A nonzero id is appended as a
                        // number into the SQL text, and the same CustId is used for either column.
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql = strSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql = strSql + " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }

                // When an invoice number filter is set, the range uses strStartNum and strEndNum,
                // with the start number in place of a missing end; IM_InvoiceNo is compared with
                // BETWEEN using these string values.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql = strSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    // A null strStartNum is sent as an empty string. If strEndNum is also empty,
                    // both ends of the BETWEEN are "".
                    sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@EndNum", string.IsNullOrEmpty(ObjInvoiceFilter.strEndNum) ? (ObjInvoiceFilter.strStartNum ?? "") : ObjInvoiceFilter.strEndNum));
                }

                // ChallanNo is used without a null check, like InvoiceNo above. A null in either
                // throws, and the method then ends in the catch block and returns null. A
                // non-empty value must match IM_ChallanNo exactly.
                if (ObjInvoiceFilter.ChallanNo.ToString() != "")
                {
                    strSql = strSql + " and M.IM_ChallanNo = @ChallanNo";
                    sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@ChallanNo", ObjInvoiceFilter.ChallanNo.ToString()));
                }

                // InvType is compared with the IM_Prefix column, not a type column. A null or
                // empty InvType adds no clause.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strSql = strSql  + " and M.IM_Prefix = @InvType";
                    sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }

                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    strSql = strSql + " and M.IM_Suffix = @Suffix";
                    sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }

                // -1 is the marker for "no lower bound", so 0 is a real bound. For example,
                // AmountFrom 0 keeps only rows with IM_BillAmt >= 0.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                // Same -1 marker for the upper bound. When both bounds are set, the range is
                // inclusive at both ends.
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                if (ObjInvoiceFilter.SalesAccIds != null)
                {
                    if (ObjInvoiceFilter.SalesAccIds.Length > 0)
                    {
                        // The string form is split on commas, and quotes and spaces are trimmed
                        // from each piece. For example, "'12', 'ab', ,7" gives the pieces 12, ab,
                        // an empty piece and 7. The empty piece is skipped.
                        string[] salesAccIds = ObjInvoiceFilter.SalesAccIds.ToString().Split(',');
                        List<string> salesAccParams = new List<string>();
                        for (int i = 0; i < salesAccIds.Length; i++)
                        {
                            string salesAccId = salesAccIds[i].Trim().Trim('\'').Trim();
                            if (salesAccId == "")
                            {
                                continue;
                            }
                            // Names use the piece's position i, so skipped blanks leave gaps. In
                            // the example above, the clause becomes IN
                            // (@SalesAccId0,@SalesAccId1,@SalesAccId3).
                            string paramName = "@SalesAccId" + i;
                            salesAccParams.Add(paramName);
                            long numericId;
                            // A piece that parses as a long is bound as a number (12 and 7 in the
                            // example). Anything else, such as ab, is bound as a string.
                            if (long.TryParse(salesAccId, out numericId))
                            {
                                sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter(paramName, numericId));
                            }
                            else
                            {
                                sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter(paramName, salesAccId));
                            }
                        }
                        // When every piece was blank, no parameters were added and no IN clause is
                        // emitted, so the sales account filter drops out entirely.
                        if (salesAccParams.Count > 0)
                        {
                            strSql = strSql + " and M.IM_SalesAccId in (" + string.Join(",", salesAccParams) + ")";
                        }
                    }
                }

                // Only positive user ids filter. A UserId of 0 or below returns entries from all
                // users.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql = strSql + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                // The year restriction applies only when the requested range lies wholly inside
                // LorraTor.Company's FromDate..ToDate. A range that crosses either company bound
                // searches all years.
                if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    strSql = strSql + " And M.IM_Year = @CurrentYear ";
                    // CurrentYear is concatenated with an empty string, so it is bound as a string
                    // parameter rather than a number.
                    sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@CurrentYear", "" + objCmp.CurrentYear));
                }

                // The date bounds are embedded as quoted literals, not parameters. date() drops
                // the time part, so entries at any hour on the ToDate day still match the
                // inclusive range.
                strSql = strSql + "  and  date(M.IM_Date) BETWEEN  ('"
                                                + strStart + "') and ('"
                                                + strEnd + "')  ";

                // B sums IT_Pcs per IT_ChallanId and is matched to the master's IM_Id. Because
                // this is a left join, masters that no transaction row references as a challan
                // still appear, with RcvdPcsPacking NULL.
                strSql = strSql + " ) A Left join (select Sum(IT_Pcs) RcvdPcsPacking,IT_ChallanId from jobwork_transaction group by IT_ChallanId)   B on B.IT_ChallanId = A.IM_Id ";

                // Rows are sorted by date, then the numeric IM_InvNo, then the IM_InvoiceNo text,
                // which sets the order of the returned list.
                strSql = strSql + "  Order By A.IM_Date, A.IM_InvNo,A.IM_InvoiceNo";



                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(strSql, cn);
                // Only the @-named values built above are bound here. The ids, amounts and dates
                // were already written into strSql as text.
                cmd.Parameters.AddRange(sqlParams.ToArray());

                // The reader runs on the connection from ConnectForReader; it is closed after
                // all rows are read, or in the catch block if mapping a row fails.
                dt = cmd.ExecuteReader();

                ABM6_Invoice.Defination.Jobwork  objpstMst;

                // Each reader row becomes a new Jobwork object, so the list has one entry per
                // result row.
                while (dt.Read())
                {
                    objpstMst = new Defination.Jobwork();

                    objpstMst.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    objpstMst.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    objpstMst.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    objpstMst.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    objpstMst.Type__IM_Type = dt["IM_Type"].ToString();
                    objpstMst.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    objpstMst.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    objpstMst.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // The reader returns DBNull rather than null for a NULL column, so the
                    // empty-string check is what skips it. A NULL date leaves the property at its
                    // default.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        objpstMst.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    objpstMst.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        objpstMst.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    objpstMst.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    objpstMst.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        objpstMst.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    objpstMst.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        objpstMst.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    objpstMst.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    objpstMst.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    objpstMst.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    // int.Parse behaves like Convert.ToInt32 here: a NULL or non-integer
                    // IM_NoOfBale throws and ends the whole read.
                    objpstMst.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    objpstMst.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    objpstMst.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    objpstMst.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    objpstMst.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    // CustName comes from the WorkerName alias, which is the account_master name
                    // of IM_CustId, not from IM_CustAdd.
                    objpstMst.CustName = dt["WorkerName"].ToString();
                    objpstMst.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    // SalesAccName is the D join's account name, and SuppName just below comes
                    // from the B join on IM_SuppId.
                    objpstMst.SalesAccName = dt["SalesAcc"].ToString();
                    objpstMst.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    objpstMst.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    objpstMst.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    objpstMst.SuppName = dt["SuppName"].ToString();
                    objpstMst.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    objpstMst.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    objpstMst.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    objpstMst.From__IM_From = dt["IM_From"].ToString();
                    objpstMst.To__IM_To = dt["IM_To"].ToString();
                    objpstMst.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    objpstMst.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    objpstMst.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    objpstMst.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    objpstMst.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    objpstMst.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    objpstMst.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    objpstMst.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    objpstMst.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    objpstMst.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    objpstMst.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    objpstMst.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    objpstMst.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    objpstMst.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    objpstMst.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    objpstMst.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    objpstMst.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    objpstMst.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    objpstMst.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    objpstMst.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    objpstMst.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    objpstMst.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    objpstMst.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    objpstMst.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    objpstMst.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    objpstMst.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    objpstMst.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    objpstMst.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    objpstMst.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    objpstMst.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    objpstMst.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    objpstMst.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    objpstMst.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    objpstMst.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    objpstMst.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    objpstMst.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    objpstMst.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    objpstMst.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    objpstMst.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    objpstMst.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    objpstMst.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    objpstMst.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    objpstMst.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    objpstMst.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    objpstMst.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    objpstMst.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    objpstMst.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    objpstMst.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    objpstMst.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    objpstMst.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    objpstMst.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    objpstMst.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    objpstMst.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    objpstMst.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    objpstMst.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    objpstMst.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    objpstMst.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    objpstMst.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    objpstMst.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    objpstMst.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    objpstMst.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    objpstMst.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    objpstMst.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    objpstMst.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    objpstMst.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    objpstMst.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    objpstMst.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    objpstMst.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    objpstMst.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    objpstMst.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    objpstMst.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    objpstMst.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    objpstMst.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    objpstMst.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    objpstMst.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    objpstMst.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    objpstMst.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    objpstMst.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    objpstMst.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    objpstMst.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    objpstMst.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    objpstMst.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    objpstMst.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    objpstMst.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    objpstMst.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    objpstMst.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    objpstMst.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    objpstMst.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    objpstMst.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    objpstMst.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    objpstMst.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    objpstMst.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    objpstMst.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    objpstMst.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    objpstMst.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    objpstMst.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    objpstMst.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    objpstMst.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    objpstMst.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    objpstMst.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    objpstMst.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    objpstMst.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    objpstMst.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());
                    // RcvdPcsPacking is NULL when no transaction has this master's id as
                    // IT_ChallanId. RcvdCommAmount is then left at its default, and otherwise it
                    // receives the piece sum.
                    if (dt["RcvdPcsPacking"] != null && dt["RcvdPcsPacking"].ToString() != "")
                    {
                        objpstMst.RcvdCommAmount = Convert.ToDouble(dt["RcvdPcsPacking"].ToString());
                    }

                    // These four come from TB's sums. TotalQty takes totalQty (IT_pcs), RcvdQty
                    // takes UsedMtrs (IT_Mtrs), SortedQty takes SortedPcs, and NetRcvdQty takes
                    // NetMtrs (IT_TotalPcs).
                    objpstMst.TotalQty = Convert.ToDouble(dt["totalQty"].ToString());
                    objpstMst.RcvdQty = Convert.ToDouble(dt["UsedMtrs"].ToString());
                    objpstMst.SortedQty= Convert.ToDouble(dt["SortedPcs"].ToString());
                    objpstMst.NetRcvdQty = Convert.ToDouble(dt["NetMtrs"].ToString());
                   

                    arrJwMaster.Add(objpstMst);
                }

                // The reader is closed before returning. When the query matched nothing, the loop
                // never ran and an empty list is returned.
                dt.Close();

                return arrJwMaster;

            }
            catch (Exception ex)
            {
                // The reader is closed only if it was opened and is still open. An exception
                // before ExecuteReader leaves dt null.
                if (dt != null && !dt.IsClosed) dt.Close();
                // The text has the form "Err ~ <runtime class name> ~ ReadAll_JobworkInNewAMI2() :
                // <message> Source : <source>". GetType() reports the runtime type, which may be a
                // subclass.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks this thread until the user dismisses it, and only then is
                // the message written to the exception log.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Every failure, whether connection, SQL or row mapping, ends here with null. Rows
                // already read are discarded, not returned.
                return null;
            }
        }

    }
}
