/*
 * Reads jobwork master records for a report or list, narrowed by an invoice filter, and returns
 * them as Jobwork objects. A single SQL text is built step by step: a grouped inner query joins
 * each master row to its worker, supplier, city, sales account and item names and sums its
 * transaction quantities, and each filter value adds an AND clause. String filters go in as
 * MySqlParameters, while numeric ids, amounts and dates are written into the text. The outer query
 * left-joins a count of cleared rows that refer to each master, and every result row is copied
 * field by field into a Jobwork. The method uses the partial class's shared cn, objCmp, LogMessage
 * and oGlobal members; on any exception it shows and logs the message and returns null instead of
 * a list.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Collections.Generic;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Returns one Jobwork per matching master, ordered by date then invoice numbers, or an
        /// empty list when nothing matches. It returns null when any step throws, so callers must
        /// tell null (failure) apart from an empty list (no rows).
        /// </summary>
        public List<ABM6_Invoice.Defination.Jobwork> ReadAll_JobworkNew_DALLALIA(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can still reach it and close it if
            // reading fails partway.
            MySqlDataReader reader = null;
            try
            {
                // Opens the reader connection through objCmp and stores it in the shared cn field,
                // which the command below runs on.
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Invoice.Defination.Jobwork> obj = new List<ABM6_Invoice.Defination.Jobwork>();
                List<MySqlParameter> sqlParams = new List<MySqlParameter>();
                var str = "";
                int strPos = 0;
                strPos = str.Length;
                strPos -= 1;
                // Both bounds are formatted as yyyy-MM-dd to match MySQL date literals. Because
                // the query compares date(M.IM_Date), the time part is dropped, so a row from any
                // hour of the ToDate day still falls inside the range.
                var asOnDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                var asOnDate2 = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                str = "select * from ";
                // The inner select adds aliases such as WorkerName, SuppName, SalesAcc and
                // DuptaQuality. The reading loop looks columns up by these exact names, so
                // renaming an alias here means changing the matching reader call too.
                str += "  (select M.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc ,I.IM_ItemName DuptaQuality, ";
                str += "  sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs,sum(IT_Mtrs) totalMtrs,sum(IT_RMMtrs) totalRMMtrs ";
                str += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,items I, jobwork_transaction TB ";
                // The joins link TB.IT_Id to M.IM_Id, so the transaction rows summed for a master
                // are those whose IT_Id equals that master's IM_Id.
                str += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id and M.IM_SpartyId = I.IM_ItemId    ";
                str += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

                // The single CustId value is applied to a different column depending on the
                // account type. "Worker" filters IM_CustId, "Supplier" filters IM_SuppId, and any
                // other type, or a CustId of 0, adds no account clause.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            str = str + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            str = str + " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }

                // Only a positive ItemId narrows the results, to masters that have a transaction
                // line for that item.
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    str = str + " and TB.IT_ItemId =" + ObjInvoiceFilter.ItemId;
                }

                // Adds a range on IM_InvoiceNo whenever InvoiceNo has text. The bounds themselves
                // come from strStartNum and strEndNum, not from InvoiceNo.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    str = str + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    sqlParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    sqlParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }

                // The literal text "null" picks rows whose IM_CustRefNo is a single space. Any
                // other text becomes a prefix match: for example, "AB" is bound as "AB%" and
                // matches "AB12" but not "XAB".
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    if (ObjInvoiceFilter.CustRefNo == "null")
                    {
                        str += " and M.IM_CustRefNo  = ' ' ";
                    }
                    else
                    {
                        str = str + " and M.IM_CustRefNo like @CustRefNo";
                        sqlParams.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo + "%"));
                    }
                }

                // Follows the same rule as CustRefNo, but for IM_OtherRef: "null" matches a
                // single-space value, and any other text matches as a prefix.
                if (ObjInvoiceFilter.OtherRefNo != null && ObjInvoiceFilter.OtherRefNo.ToString() != "")
                {
                    if (ObjInvoiceFilter.OtherRefNo == "null")
                    {
                        str += " and M.IM_OtherRef  = ' ' ";
                    }
                    else
                    {
                        str = str + " and M.IM_OtherRef like @OtherRefNo";
                        sqlParams.Add(new MySqlParameter("@OtherRefNo", ObjInvoiceFilter.OtherRefNo + "%"));
                    }
                }

                // This and the next three blocks add exact-match clauses only when their filter
                // value is non-null and non-empty, each bound through its own named parameter.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    str = str + " and M.IM_Prefix = @InvType";
                    sqlParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }

                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    str = str + " and M.IM_Suffix = @Suffix";
                    sqlParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix));
                }

                // MainProduct is compared with the IM_Previous column, and JobInFlag below with
                // IM_Next.
                if (ObjInvoiceFilter.MainProduct != null && ObjInvoiceFilter.MainProduct.ToString() != "")
                {
                    str = str + " and M.IM_Previous =  @MainProduct";
                    sqlParams.Add(new MySqlParameter("@MainProduct", ObjInvoiceFilter.MainProduct));
                }

                if (ObjInvoiceFilter.JobInFlag != null && ObjInvoiceFilter.JobInFlag.ToString() != "")
                {
                    str = str + " and M.IM_Next =  @JobInFlag";
                    sqlParams.Add(new MySqlParameter("@JobInFlag", ObjInvoiceFilter.JobInFlag));
                }

                // A value of -1 means "no bound" for either amount end. For example, AmountFrom
                // 500 with AmountTo -1 keeps only bills of 500 or more, with no upper limit.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    str += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    str += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                // Turns a comma-separated id list into one parameter per id. Each piece has spaces
                // trimmed, then quotes, then spaces again, and empty pieces are skipped. For
                // example, "'5', '7',," yields @SalesAccId0=5 and @SalesAccId1=7 and the clause
                // "in (@SalesAccId0,@SalesAccId1)".
                if (ObjInvoiceFilter.SalesAccIds.Length > 0)
                {
                    List<string> salesAccParamNames = new List<string>();
                    foreach (var salesAccId in ObjInvoiceFilter.SalesAccIds.Split(','))
                    {
                        var salesAccValue = salesAccId.Trim().Trim('\'').Trim();
                        if (salesAccValue == "")
                        {
                            continue;
                        }
                        // Numbering by the count of names added so far keeps the parameter names
                        // unique and gap-free, even when empty pieces are skipped.
                        var paramName = "@SalesAccId" + salesAccParamNames.Count;
                        salesAccParamNames.Add(paramName);
                        sqlParams.Add(new MySqlParameter(paramName, salesAccValue));
                    }
                    // If every piece was empty, no IN clause is added, because an empty "in ()"
                    // list would not be valid SQL.
                    if (salesAccParamNames.Count > 0)
                    {
                        str = str + " and M.IM_SalesAccId in  (" + string.Join(",", salesAccParamNames) + ")";
                    }
                }


                // UserId and DupattaItem each filter only when positive, so 0 or a negative value
                // leaves that column unrestricted.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    str += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                if (ObjInvoiceFilter.DupattaItem > 0)
                {
                    str += " and M.IM_SPartyId =" + ObjInvoiceFilter.DupattaItem;
                }

                // Chooses the date condition. A LastYearFlag of "T" uses a date range OR'd with a
                // month range, any other non-null flag uses the plain branch, and a null flag
                // behaves the same as the plain branch.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The opening parenthesis here is closed by the month clause appended
                        // next, so both clauses below must keep their closing ") ". Otherwise the
                        // OR would escape the AND chain and the SQL would be unbalanced.
                        str = str + " And (date(M.IM_Date) BETWEEN('" + asOnDate + "') and ('" + asOnDate2 + "') ";

                        // With AmiMonthId 0, months 1 through 12 cover any valid date. In that
                        // case every row with a date passes, and the date range adds no narrowing.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            str += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {

                            // Matches rows by calendar month in any year. For example, FromDate in
                            // March and ToDate in May keep months 3 to 5. If the from month is
                            // later than the to month, such as November to February, "between 11
                            // and 2" matches nothing, so only the date range can select rows.
                            str += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" +
                                   ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // The IM_Year restriction to objCmp.CurrentYear is added only when both
                        // filter dates lie within the LorraTor.Company date span. A range that
                        // reaches outside that span is filtered by date alone.
                        if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                        {
                            str = str + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        // This date range is added on both paths of this branch, whether or not
                        // the year clause was added.
                        str = str + "  and  date(M.IM_Date) BETWEEN  ('" + asOnDate + "') and ('" + asOnDate2 + "') ";
                    }
                }
                else
                {
                    // Used when LorraTor.Company dates bound the filter and LastYearFlag is null.
                    // It applies the same year-then-date logic as the non-"T" branch above.
                    if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                    {
                        str = str + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    str = str + "  and  date(M.IM_Date) BETWEEN  ('" + asOnDate + "') and ('" + asOnDate2 + "') ";
                }

                // Grouping by IT_Id, which the join makes equal to IM_Id, gives one row per
                // jobwork master, with the quantity and metre columns summed over its transaction
                // lines.
                str += " group by TB.IT_ID ";
                // The order inside the derived table is not guaranteed to survive the outer join,
                // so the outer query repeats the same ORDER BY for the final order.
                str += "  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo ) A left join";
                // Counts, for each IM_RefId, how many jobwork_master rows have IM_Cleared = 'T'.
                // The left join keeps masters that have no such rows, and their ctr comes back as
                // NULL.
                str += " (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  B on A.IM_Id = B.IM_RefId ";
                str += " Order By A.IM_Date, A.IM_InvNo, A.IM_InvoiceNo ";
                MySqlCommand sqlCmd = new MySqlCommand(str, cn);
                // Parameters are attached only after the SQL text is complete, and each
                // placeholder added above has exactly one matching entry in sqlParams.
                sqlCmd.Parameters.AddRange(sqlParams.ToArray());
                reader = sqlCmd.ExecuteReader();

                while (reader.Read())
                {
                    ABM6_Invoice.Defination.Jobwork objInv = new ABM6_Invoice.Defination.Jobwork();
                    // Numeric columns are converted through their text. A NULL in any of them
                    // gives an empty string, the conversion then throws FormatException, and the
                    // catch returns null for the whole call instead of skipping just that row.
                    objInv.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    objInv.MacId__IM_MacId = Convert.ToInt32(reader["IM_MacId"].ToString());
                    objInv.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    objInv.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    objInv.Type__IM_Type = reader["IM_Type"].ToString();
                    objInv.Prefix__IM_Prefix = reader["IM_Prefix"].ToString();
                    objInv.Suffix__IM_Suffix = reader["IM_Suffix"].ToString();
                    objInv.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
                    objInv.Year__IM_Year = reader["IM_Year"].ToString();
                    // Date columns are converted only when their text is non-empty, so a NULL date
                    // leaves the property at its default instead of throwing.
                    if (reader["IM_Date"] != null && reader["IM_Date"].ToString() != "")
                    {
                        objInv.Date__IM_Date = System.Convert.ToDateTime(reader["IM_Date"].ToString());
                    }
                    objInv.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();
                    if (reader["IM_EntryDate"] != null && reader["IM_EntryDate"].ToString() != "")
                        objInv.EntryDate__IM_EntryDate = System.Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                    objInv.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
                    objInv.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                    if (reader["IM_ChallanDate"] != null && reader["IM_ChallanDate"].ToString() != "")
                        objInv.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                    objInv.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                    if (reader["IM_LRDate"] != null && reader["IM_LRDate"].ToString() != "")
                        objInv.LRDate__IM_LRDate = System.Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    objInv.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    objInv.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                    objInv.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                    objInv.NoOFBale__IM_NoOfBale = int.Parse(reader["IM_NoOfBale"].ToString());
                    objInv.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                    objInv.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    objInv.CustomerAdd__IM_CustAdd = reader["IM_CustAdd"].ToString();
                    objInv.CustomerId__IM_CustId = int.Parse(reader["IM_CustId"].ToString());
                    // CustName comes from the WorkerName alias, which is the account joined on
                    // IM_CustId. SuppName and SalesAccName below come from the other
                    // account_master joins in the same way.
                    objInv.CustName = reader["WorkerName"].ToString();
                    objInv.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader["IM_SPartyId"].ToString());
                    objInv.SalesAccName = reader["SalesAcc"].ToString();
                    objInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());
                    objInv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    objInv.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
                    objInv.SuppName = reader["SuppName"].ToString();
                    objInv.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                    objInv.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    objInv.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                    objInv.From__IM_From = reader["IM_From"].ToString();
                    objInv.To__IM_To = reader["IM_To"].ToString();
                    objInv.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                    objInv.Freight__IM_Freight = reader["IM_Freight"].ToString();
                    objInv.Weight__IM_Weight = reader["IM_Weight"].ToString();
                    objInv.Courier__IM_Courier = reader["IM_Courier"].ToString();
                    objInv.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                    objInv.Rno__IM_RNo = reader["IM_Rno"].ToString();
                    objInv.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                    objInv.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                    objInv.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
                    objInv.Note1__IM_Note1 = reader["IM_Note1"].ToString();
                    objInv.Note2__IM_Note2 = reader["IM_Note2"].ToString();
                    objInv.Note3__IM_Note3 = reader["IM_Note3"].ToString();
                    objInv.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(reader["IM_TotalAmt01"].ToString());
                    objInv.Charges01Desc__IM_Charges01Desc = reader["IM_Charges01Desc"].ToString();
                    objInv.Charges01Perc__IM_Charges01Perc = reader["IM_Charges01Perc"].ToString();
                    objInv.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(reader["IM_Charges01Amt"].ToString());
                    objInv.Charges02Desc__IM_Charges02Desc = reader["IM_Charges02Desc"].ToString();
                    objInv.Charges02Perc__IM_Charges02Perc = reader["IM_Charges02Perc"].ToString();
                    objInv.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(reader["IM_Charges02Amt"].ToString());
                    objInv.Charges03Desc__IM_Charges03Desc = reader["IM_Charges03Desc"].ToString();
                    objInv.Charges03Perc__IM_Charges03Perc = reader["IM_Charges03Perc"].ToString();
                    objInv.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(reader["IM_Charges03Amt"].ToString());
                    objInv.Charges04Desc__IM_Charges04Desc = reader["IM_Charges04Desc"].ToString();
                    objInv.Charges04Perc__IM_Charges04Perc = reader["IM_Charges04Perc"].ToString();
                    objInv.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(reader["IM_Charges04Amt"].ToString());
                    objInv.Charges05Desc__IM_Charges05Desc = reader["IM_Charges05Desc"].ToString();
                    objInv.Charges05Perc__IM_Charges05Perc = reader["IM_Charges05Perc"].ToString();
                    objInv.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(reader["IM_Charges05Amt"].ToString());
                    objInv.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(reader["IM_TotalAmt02"].ToString());
                    objInv.Tax01Desc__IM_Tax01Desc = reader["IM_Tax01Desc"].ToString();
                    objInv.Tax01Perc__IM_Tax01Perc = reader["IM_Tax01Perc"].ToString();
                    objInv.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(reader["IM_Tax01Amt"].ToString());
                    objInv.Tax02Desc__IM_Tax02Desc = reader["IM_Tax02Desc"].ToString();
                    objInv.Tax02Perc__IM_Tax02Perc = reader["IM_Tax02Perc"].ToString();
                    objInv.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(reader["IM_Tax02Amt"].ToString());
                    objInv.Tax03Des__IM_Tax03Desc = reader["IM_Tax03Desc"].ToString();
                    objInv.Tax03Perc__IM_Tax03Perc = reader["IM_Tax03Perc"].ToString();
                    objInv.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(reader["IM_Tax03Amt"].ToString());
                    objInv.Tax04Desc__IM_Tax04Desc = reader["IM_Tax04Desc"].ToString();
                    objInv.Tax04Perc__IM_Tax04Perc = reader["IM_Tax04Perc"].ToString();
                    objInv.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(reader["IM_Tax04Amt"].ToString());
                    objInv.Tax05Desc__IM_Tax05Desc = reader["IM_Tax05Desc"].ToString();
                    objInv.Tax05Perc__IM_Tax05Perc = reader["IM_Tax05Perc"].ToString();
                    objInv.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(reader["IM_Tax05Amt"].ToString());
                    objInv.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(reader["IM_TotalAmt03"].ToString());
                    objInv.Charges06Desc__IM_Charges06Desc = reader["IM_Charges06Desc"].ToString();
                    objInv.Charges06Perc__IM_Charges06Perc = reader["IM_Charges06Perc"].ToString();
                    objInv.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(reader["IM_Charges06Amt"].ToString());
                    objInv.Charges07Desc__IM_Charges07Desc = reader["IM_Charges07Desc"].ToString();
                    objInv.Charges07Perc__IM_Charges07Perc = reader["IM_Charges07Perc"].ToString();
                    objInv.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(reader["IM_Charges07Amt"].ToString());
                    objInv.Charges08Desc__IM_Charges08Desc = reader["IM_Charges08Desc"].ToString();
                    objInv.Charges08Perc__IM_Charges08Perc = reader["IM_Charges08Perc"].ToString();
                    objInv.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(reader["IM_Charges08Amt"].ToString());
                    objInv.Charges09Desc__IM_Charges09Desc = reader["IM_Charges09Desc"].ToString();
                    objInv.Charges09Perc__IM_Charges09Perc = reader["IM_Charges09Perc"].ToString();
                    objInv.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(reader["IM_Charges09Amt"].ToString());
                    objInv.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
                    objInv.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
                    objInv.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(reader["IM_Charges10Amt"].ToString());
                    objInv.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(reader["IM_TotalAmt04"].ToString());
                    objInv.tax06Desc__IM_Tax06Desc = reader["IM_Tax06Desc"].ToString();
                    objInv.Tax06Perc__IM_Tax06Perc = reader["IM_Tax06Perc"].ToString();
                    objInv.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(reader["IM_Tax06Amt"].ToString());
                    objInv.tax07Desc__IM_Tax07Desc = reader["IM_Tax07Desc"].ToString();
                    objInv.Tax07Perc__IM_Tax07Perc = reader["IM_Tax07Perc"].ToString();
                    objInv.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(reader["IM_Tax07Amt"].ToString());
                    objInv.tax08Desc__IM_Tax08Desc = reader["IM_Tax08Desc"].ToString();
                    objInv.Tax08Perc__IM_Tax08Perc = reader["IM_Tax08Perc"].ToString();
                    objInv.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(reader["IM_Tax08Amt"].ToString());
                    objInv.tax09Desc__IM_Tax09Desc = reader["IM_Tax09Desc"].ToString();
                    objInv.Tax09Perc__IM_Tax09Perc = reader["IM_Tax09Perc"].ToString();
                    objInv.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(reader["IM_Tax09Amt"].ToString());
                    objInv.tax10Desc__IM_Tax10Desc = reader["IM_Tax10Desc"].ToString();
                    objInv.Tax10Perc__IM_Tax10Perc = reader["IM_Tax10Perc"].ToString();
                    objInv.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(reader["IM_Tax10Amt"].ToString());
                    objInv.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(reader["IM_TotalAmt05"].ToString());
                    objInv.Charges11Desc__IM_Charges11Desc = reader["IM_Charges11Desc"].ToString();
                    objInv.Charges11Perc__IM_Charges11Perc = reader["IM_Charges11Perc"].ToString();
                    objInv.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(reader["IM_Charges11Amt"].ToString());
                    objInv.Charges12Desc__IM_Charges12Desc = reader["IM_Charges12Desc"].ToString();
                    objInv.Charges12Perc__IM_Charges12Perc = reader["IM_Charges12Perc"].ToString();
                    objInv.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(reader["IM_Charges12Amt"].ToString());
                    objInv.Charges13Desc__IM_Charges13Desc = reader["IM_Charges13Desc"].ToString();
                    objInv.Charges13Perc__IM_Charges13Perc = reader["IM_Charges13Perc"].ToString();
                    objInv.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(reader["IM_Charges13Amt"].ToString());
                    objInv.Charges14Desc__IM_Charges14Desc = reader["IM_Charges14Desc"].ToString();
                    objInv.Charges14Perc__IM_Charges14Perc = reader["IM_Charges14Perc"].ToString();
                    objInv.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(reader["IM_Charges14Amt"].ToString());
                    objInv.Charges15Desc__IM_Charges15Desc = reader["IM_Charges15Desc"].ToString();
                    objInv.Charges15Perc__IM_Charges15Perc = reader["IM_Charges15Perc"].ToString();
                    objInv.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(reader["IM_Charges15Amt"].ToString());
                    objInv.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(reader["IM_TotalAmt06"].ToString());
                    objInv.RoundOff__IM_RndOff = System.Convert.ToDouble(reader["IM_RndOff"].ToString());
                    objInv.BillAmt__IM_BillAmt = System.Convert.ToDouble(reader["IM_BillAmt"].ToString());
                    objInv.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
                    objInv.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    objInv.PymtDays__IM_PymtDays = System.Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    objInv.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();
                    objInv.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                    // Derives Paid from the cleared-row count instead of reading a stored column.
                    // An unmatched master gets DBNull, whose text is empty, so it is set to "F". A
                    // matched count such as "3" has length greater than zero, so it is set to "T".
                    if (reader["ctr"] != null)
                    {
                        objInv.Paid__IM_Paid = reader["ctr"].ToString();
                        if (objInv.Paid__IM_Paid.Length > 0)
                        {
                            objInv.Paid__IM_Paid = "T";
                        }
                        else
                        {
                            objInv.Paid__IM_Paid = "F";
                        }
                    }

                    // A NULL IM_Next or IM_Previous arrives as DBNull rather than null, so these
                    // properties are then set to an empty string.
                    if (reader["IM_Next"] != null)
                    {
                        objInv.Next__IM_Next = reader["IM_Next"].ToString();
                    }
                    if (reader["IM_Previous"] != null)
                    {
                        objInv.Previous__IM_Previous = reader["IM_Previous"].ToString();
                    }
                    objInv.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();
                    objInv.RefId__IM_RefId = Convert.ToInt64(reader["IM_RefId"].ToString());
                    // These come from the SUM columns of the inner query, so each value is the
                    // total over all of this master's transaction lines.
                    objInv.TotalQty = Convert.ToDouble(reader["totalQty"].ToString());
                    objInv.RcvdQty = Convert.ToDouble(reader["RcvdPcs"].ToString());
                    objInv.DamagedQty = Convert.ToDouble(reader["DamagedPcs"].ToString());
                    objInv.SortedQty = Convert.ToDouble(reader["SortedPcs"].ToString());
                    objInv.NetRcvdQty = Convert.ToDouble(reader["TotalPcs"].ToString());
                    objInv.Mtrs = Convert.ToDouble(reader["totalMtrs"].ToString());
                    objInv.RMMtrs = Convert.ToDouble(reader["totalRMMtrs"].ToString());
                    // Supp2Name is set only when the joined item name has text, and otherwise
                    // keeps its default.
                    if (reader["DuptaQuality"] != null && reader["DuptaQuality"].ToString() != "")
                    {
                        objInv.Supp2Name = reader["DuptaQuality"].ToString();
                    }
                    obj.Add(objInv);

                }
                // The reader is closed here on success and in the catch on failure. The connection
                // from ConnectForReader is left to its owner.
                reader.Close();
                return obj;
            }
            catch (Exception e)
            {
                // The message includes the runtime type name and this method's name, so the log
                // entry shows which reader failed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                // MessageBox.Show waits until the user closes the dialog, so logging and cleanup
                // run only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader may still be null if the failure happened before ExecuteReader, or
                // already closed, so it is closed only when it exists and is open.
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
                return null;
            }
        }


    }
}
