/*
 * Reads jobwork master records that match an InvoiceFilter and returns them as Jobwork objects,
 * one per master row. The method builds a MySQL query step by step: an inner query joins the
 * master to its accounts, city, item and transaction rows and sums the transaction quantities. The
 * filter conditions are added to that inner query. An outer left join then counts the cleared
 * master rows that refer back to each record. The query runs on the class-level connection, and
 * each row is copied field by field into a new Jobwork. On any exception the method closes the
 * reader, shows and logs the message, and returns null rather than a list.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using Weldano;
using ABM6_Invoice.Defination;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns an empty list when no row matches and null when anything throws, so callers must
        /// tell the two apart. ObjInvoiceFilter, its InvoiceNo and its SalesAccIds must be
        /// non-null, because they are dereferenced without a check. FromDate and ToDate are always
        /// read, whatever the other settings.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkNew_Dalrador(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try block so that the catch block can still close a reader that
            // was opened before the failure.
            MySqlDataReader dtrReader = null;
            try
            {
                // The connection goes into the class field cn, which the command below uses; this
                // method does not close it.
                cn = objCmp.ConnectForReader(0);
                List<Jobwork> Jobworklst = new List<Jobwork>();
                List<MySqlParameter> sqlParams = new List<MySqlParameter>();
                string strSql = "";
                int maxlength = 0;
                maxlength = strSql.Length;
                maxlength--;
                // The yyyy-MM-dd format drops the time of day, so the range compares whole days
                // against date(M.IM_Date), and both end days are included by BETWEEN.
                string dtpFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string dtpToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // ifnull turns the missing count into 0 for records that no cleared row refers to.
                // This is why ctr is never NULL when it is read later. Outside this query, A and B
                // name the derived tables, not the account tables they alias inside.
                strSql = "select A.*,ifnull(B.ctr,0) ctr from ";
                // The reader loop fetches the aliases WorkerName, SuppName, SalesAcc and
                // DuptaQuality by name, so renaming any of them here breaks the mapping.
                strSql += "  (select M.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc ,I.IM_ItemName DuptaQuality, ";
                // These sums cover the transaction rows joined to one master, because the query is
                // later grouped by TB.IT_ID. TB.IT_ID equals M.IM_Id through the join, so each
                // group is one master record.
                strSql += "  sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs,sum(IT_Mtrs) totalMtrs,sum(IT_RMMtrs) totalRMMtrs ";
                strSql += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,items I, jobwork_transaction TB ";
                // These are inner joins in the WHERE clause. A master is left out if its customer,
                // supplier, item or sales account is missing, or if it has no transaction row with
                // IT_Srno above 0.
                strSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id and M.IM_SpartyId = I.IM_ItemId  and TB.IT_Srno > 0  ";
                // The customer's account_detail row supplies the City column. The sales account is
                // joined to a separate copy of account_master.
                strSql += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

                //------------FilterInfo-----------------//

                if (!(ObjInvoiceFilter.FilterAccType == null))
                {
                    // FilterAccType selects the column that CustId is matched against. With
                    // "Supplier" and CustId 15, the text " and M.IM_SuppId=15" is added. Any other
                    // type, or a CustId of 0, adds no account condition.
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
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

                // This condition drops transaction rows for other items before the sums are taken.
                // The totals then cover only this item, and masters that do not contain the item
                // disappear.
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    strSql = strSql + " and TB.IT_ItemId =" + ObjInvoiceFilter.ItemId;
                }

                // InvoiceNo only switches this filter on. The inclusive bounds come from
                // strStartNum and strEndNum, which are passed as parameters.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql = strSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    sqlParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    sqlParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }
                // The literal text "null" selects rows whose IM_CustRefNo is a single space. Any
                // other value is a prefix match: "AB" becomes "AB%" and matches "AB12".
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    if (ObjInvoiceFilter.CustRefNo == "null")
                    {
                        strSql += " and M.IM_CustRefNo  = ' ' ";
                    }
                    else
                    {
                        strSql = strSql + " and M.IM_CustRefNo like @CustRefNo";
                        sqlParams.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo + "%"));
                    }
                }
                // Works like the customer reference filter, but on IM_OtherRef: "null" matches a
                // single space, and any other text matches by prefix.
                if (ObjInvoiceFilter.OtherRefNo != null && ObjInvoiceFilter.OtherRefNo.ToString() != "")
                {
                    if (ObjInvoiceFilter.OtherRefNo == "null")
                    {
                        strSql += " and M.IM_OtherRef  = ' ' ";
                    }
                    else
                    {
                        strSql = strSql + " and M.IM_OtherRef like @OtherRefNo";
                        sqlParams.Add(new MySqlParameter("@OtherRefNo", ObjInvoiceFilter.OtherRefNo + "%"));
                    }
                }
                // An exact match on IM_Prefix. Likewise, Suffix is matched exactly against
                // IM_Suffix.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strSql = strSql + " and M.IM_Prefix = @InvType";
                    sqlParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    strSql = strSql + " and M.IM_Suffix = @Suffix";
                    sqlParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix.ToString()));
                }
                // MainProduct must equal IM_Previous exactly, and JobInFlag must equal IM_Next.
                // Both are skipped when they are null or empty.
                if (ObjInvoiceFilter.MainProduct != null && ObjInvoiceFilter.MainProduct.ToString() != "")
                {
                    strSql = strSql + " and M.IM_Previous =  @MainProduct";
                    sqlParams.Add(new MySqlParameter("@MainProduct", ObjInvoiceFilter.MainProduct.ToString()));
                }
                if (ObjInvoiceFilter.JobInFlag != null && ObjInvoiceFilter.JobInFlag.ToString() != "")
                {
                    strSql = strSql + " and M.IM_Next =  @JobInFlag";
                    sqlParams.Add(new MySqlParameter("@JobInFlag", ObjInvoiceFilter.JobInFlag.ToString()));
                }

                // A value of -1 means no bound; 0 is a real bound. Both bounds are inclusive, so
                // AmountFrom 100 with AmountTo -1 keeps bills of 100 and more.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql = strSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                // Each comma-separated ID gets its own numbered parameter. The input "3, 7,,9"
                // gives @SalesAccId0, @SalesAccId1 and @SalesAccId2 with the values 3, 7 and 9. An
                // entry that is not a number throws FormatException, and the method then returns
                // null.
                if (ObjInvoiceFilter.SalesAccIds.Length > 0)
                {
                    List<string> salesAccParams = new List<string>();
                    foreach (string strAccId in ObjInvoiceFilter.SalesAccIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // The name takes the number of entries already in the list, so each
                        // parameter name is unique and matches its place in the IN list.
                        string paramName = "@SalesAccId" + salesAccParams.Count;
                        salesAccParams.Add(paramName);
                        sqlParams.Add(new MySqlParameter(paramName, Convert.ToInt64(strAccId.Trim())));
                    }
                    strSql = strSql + " and M.IM_SalesAccId in  (" + string.Join(",", salesAccParams) + ")";
                }
                // A UserId of 0 or less means any user.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql = strSql + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                // IM_SPartyId is the same column that is joined to items for DuptaQuality, so this
                // limits the result to one item.
                if (ObjInvoiceFilter.DupattaItem > 0)
                {
                    strSql = strSql + " and M.IM_SPartyId =" + ObjInvoiceFilter.DupattaItem;
                }

                //-------------For DateFilter-------------//

                if (!(ObjInvoiceFilter.LastYearFlag == null))
                {
                    // With the flag "T", the date range and a month condition are joined by OR,
                    // and no IM_Year condition is added. With AmiMonthId 0, the month test is true
                    // for every dated row, so the date range has no effect. Otherwise, a FromDate
                    // in month 4 and a ToDate in month 6 also admit April to June rows of any
                    // year.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The opening parenthesis here is closed by whichever month clause
                        // follows, so the OR does not spread to the conditions added before it.
                        strSql = strSql + " And (date(M.IM_Date) BETWEEN('" + dtpFromDate + "') and ('" + dtpToDate + "') ";

                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            strSql = strSql + "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            strSql = strSql + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // Any flag value other than "T" comes here. The current year's IM_Year is
                        // required only when the whole range lies inside the company period. A
                        // range that reaches outside it depends only on the dates, so it can span
                        // several years.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        strSql = strSql + "  and  date(M.IM_Date) BETWEEN  ('" + dtpFromDate + "') and ('" + dtpToDate + "') ";
                    }
                }
                else
                {
                    // With no flag at all, the rules are the same as in the non-"T" branch: a year
                    // condition only inside the company period, then the inclusive date range.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSql = strSql + "  and  date(M.IM_Date) BETWEEN  ('" + dtpFromDate + "') and ('" + dtpToDate + "') ";
                }

                //----------Till Here----------------//
                //--------OrderByInvoiceDate------------//

                strSql += " group by TB.IT_ID ";
                // This ORDER BY only orders the derived table. The ORDER BY at the end of the
                // statement decides the order of the rows returned. The closing parenthesis here
                // ends derived table A.
                strSql += "  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo ) A left join";
                // B counts the master rows marked IM_Cleared 'T' for each IM_RefId. After the left
                // join, ctr is the number of cleared records that point at the row, and 0 when
                // there are none.
                strSql += " (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  B on A.IM_Id = B.IM_RefId ";


                // "T" keeps only rows with at least one cleared referrer, and "F" keeps only rows
                // with none. Any other value returns both.
                if (ObjInvoiceFilter.ManualClear != null && ObjInvoiceFilter.ManualClear.ToString() != "")
                {
                    if (ObjInvoiceFilter.ManualClear.ToString() == "T")
                    {
                        strSql += "  having  ctr > 0";
                    }
                    else if (ObjInvoiceFilter.ManualClear.ToString() == "F")
                    {
                        strSql += " having  ctr = 0 ";
                    }
                }

                // The final order is by date, then IM_InvNo, then IM_InvoiceNo.
                strSql += " Order By A.IM_Date, A.IM_InvNo, A.IM_InvoiceNo ";

                MySqlCommand dcmd = new MySqlCommand(strSql, cn);
                // Only the filters that added a name to sqlParams need values here. The numeric
                // and date filters are already written into the text.
                dcmd.Parameters.AddRange(sqlParams.ToArray());
                // The reader runs on cn and stays open until it is closed below or in the catch
                // block.
                dtrReader = dcmd.ExecuteReader();

                // Columns are read by name, so the order of the SELECT list does not matter, but
                // each name read here must be in it.
                while (dtrReader.Read())
                {
                    Jobwork objJobwork = new Jobwork();
                    // Every number is read through ToString. A database NULL becomes an empty
                    // string, the conversion throws FormatException, and the whole call returns
                    // null. Integer columns behave this way throughout.
                    objJobwork.Id__IM_Id = Convert.ToInt64(dtrReader["IM_Id"].ToString());
                    objJobwork.MacId__IM_MacId = Convert.ToInt32(dtrReader["IM_MacId"].ToString());
                    objJobwork.RecordId__IM_RecId = Convert.ToInt32(dtrReader["IM_RecId"].ToString());
                    objJobwork.UserId__IM_UserId = Convert.ToInt32(dtrReader["IM_UserId"].ToString());
                    objJobwork.Type__IM_Type = dtrReader["IM_Type"].ToString();
                    objJobwork.Prefix__IM_Prefix = dtrReader["IM_Prefix"].ToString();
                    objJobwork.Suffix__IM_Suffix = dtrReader["IM_Suffix"].ToString();
                    objJobwork.InvNo__IM_InvNo = Convert.ToInt32(dtrReader["IM_InvNo"].ToString());
                    objJobwork.Year__IM_Year = dtrReader["IM_Year"].ToString();
                    // A NULL date gives an empty string, so the property keeps its default value
                    // instead of throwing. The entry, challan and LR dates use the same guard.
                    if (dtrReader["IM_Date"] != null && dtrReader["IM_Date"].ToString() != "")
                    {
                        objJobwork.Date__IM_Date = Convert.ToDateTime(dtrReader["IM_Date"].ToString());
                    }
                    objJobwork.InvoiceNumber__IM_InvoiceNo = dtrReader["IM_InvoiceNo"].ToString();
                    if (dtrReader["IM_EntryDate"] != null && dtrReader["IM_EntryDate"].ToString() != "")
                    {
                        objJobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(dtrReader["IM_EntryDate"].ToString());
                    }
                    objJobwork.OrderNo__IM_OrderNo = dtrReader["IM_OrderNo"].ToString();
                    objJobwork.ChallanNo__IM_ChallanNo = dtrReader["IM_ChallanNo"].ToString();
                    if (dtrReader["IM_ChallanDate"] != null && dtrReader["IM_ChallanDate"].ToString() != "")
                    {
                        objJobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtrReader["IM_ChallanDate"].ToString());
                    }

                    objJobwork.LRNo__IM_LRNo = dtrReader["IM_LRNo"].ToString();
                    if (dtrReader["IM_LRDate"] != null && dtrReader["IM_LRDate"].ToString() != "")
                    {
                        objJobwork.LRDate__IM_LRDate = Convert.ToDateTime(dtrReader["IM_LRDate"].ToString());
                    }

                    objJobwork.CustRefNo__IM_CustRefNo = dtrReader["IM_CustRefNo"].ToString();
                    objJobwork.OtherRef__IM_OtherRef = dtrReader["IM_OtherRef"].ToString();
                    objJobwork.BaleNo__IM_BaleNo = dtrReader["IM_BaleNo"].ToString();
                    // int.Parse treats an empty or non-numeric value just as Convert does: it
                    // throws and ends the whole read.
                    objJobwork.NoOFBale__IM_NoOfBale = int.Parse(dtrReader["IM_NoOfBale"].ToString());
                    objJobwork.CashCredit__IM_CashCredit = dtrReader["IM_CashCredit"].ToString();
                    objJobwork.PartyId__IM_CPartyId = Convert.ToInt32(dtrReader["IM_CPartyId"].ToString());
                    objJobwork.CustomerAdd__IM_CustAdd = dtrReader["IM_CustAdd"].ToString();
                    objJobwork.CustomerId__IM_CustId = int.Parse(dtrReader["IM_CustId"].ToString());
                    // CustName comes from the account joined on IM_CustId, which the query calls
                    // WorkerName.
                    objJobwork.CustName = dtrReader["WorkerName"].ToString();
                    objJobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(dtrReader["IM_SPartyId"].ToString());
                    objJobwork.SalesAccName = dtrReader["SalesAcc"].ToString();
                    objJobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtrReader["IM_SalesAccId"].ToString());
                    objJobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dtrReader["IM_SalesDrAccId"].ToString());
                    objJobwork.SuppId__IM_SuppId = Convert.ToInt32(dtrReader["IM_SuppId"].ToString());
                    // SuppName comes from the account joined on IM_SuppId.
                    objJobwork.SuppName = dtrReader["SuppName"].ToString();
                    objJobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(dtrReader["IM_SubAgentId"].ToString());
                    objJobwork.HasteId__IM_HasteId = Convert.ToInt32(dtrReader["IM_HasteId"].ToString());
                    objJobwork.TransportName__IM_Transport = dtrReader["IM_Transport"].ToString();
                    objJobwork.From__IM_From = dtrReader["IM_From"].ToString();
                    objJobwork.To__IM_To = dtrReader["IM_To"].ToString();
                    objJobwork.DeliveryAt__IM_DeliveryAt = dtrReader["IM_DeliveryAt"].ToString();
                    objJobwork.Freight__IM_Freight = dtrReader["IM_Freight"].ToString();
                    objJobwork.Weight__IM_Weight = dtrReader["IM_Weight"].ToString();
                    objJobwork.Courier__IM_Courier = dtrReader["IM_Courier"].ToString();
                    objJobwork.Insurance__IM_Insurance = dtrReader["IM_Insurance"].ToString();
                    objJobwork.Rno__IM_RNo = dtrReader["IM_Rno"].ToString();
                    objJobwork.Remarks1__IM_Remarks1 = dtrReader["IM_Remarks1"].ToString();
                    objJobwork.Remarks2__IM_Remarks2 = dtrReader["IM_Remarks2"].ToString();
                    objJobwork.Remarks3__IM_Remarks3 = dtrReader["IM_Remarks3"].ToString();
                    objJobwork.Note1__IM_Note1 = dtrReader["IM_Note1"].ToString();
                    objJobwork.Note2__IM_Note2 = dtrReader["IM_Note2"].ToString();
                    objJobwork.Note3__IM_Note3 = dtrReader["IM_Note3"].ToString();
                    objJobwork.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtrReader["IM_TotalAmt01"].ToString());
                    objJobwork.Charges01Desc__IM_Charges01Desc = dtrReader["IM_Charges01Desc"].ToString();
                    // Percentages are kept as text exactly as stored, while the matching amounts
                    // are converted to double.
                    objJobwork.Charges01Perc__IM_Charges01Perc = dtrReader["IM_Charges01Perc"].ToString();
                    objJobwork.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtrReader["IM_Charges01Amt"].ToString());
                    objJobwork.Charges02Desc__IM_Charges02Desc = dtrReader["IM_Charges02Desc"].ToString();
                    objJobwork.Charges02Perc__IM_Charges02Perc = dtrReader["IM_Charges02Perc"].ToString();
                    objJobwork.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtrReader["IM_Charges02Amt"].ToString());
                    objJobwork.Charges03Desc__IM_Charges03Desc = dtrReader["IM_Charges03Desc"].ToString();
                    objJobwork.Charges03Perc__IM_Charges03Perc = dtrReader["IM_Charges03Perc"].ToString();
                    objJobwork.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtrReader["IM_Charges03Amt"].ToString());
                    objJobwork.Charges04Desc__IM_Charges04Desc = dtrReader["IM_Charges04Desc"].ToString();
                    objJobwork.Charges04Perc__IM_Charges04Perc = dtrReader["IM_Charges04Perc"].ToString();
                    objJobwork.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtrReader["IM_Charges04Amt"].ToString());
                    objJobwork.Charges05Desc__IM_Charges05Desc = dtrReader["IM_Charges05Desc"].ToString();
                    objJobwork.Charges05Perc__IM_Charges05Perc = dtrReader["IM_Charges05Perc"].ToString();
                    objJobwork.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtrReader["IM_Charges05Amt"].ToString());

                    // The subtotals are read from their own columns between the charge and tax
                    // groups; none of them is computed here.
                    objJobwork.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtrReader["IM_TotalAmt02"].ToString());

                    objJobwork.Tax01Desc__IM_Tax01Desc = dtrReader["IM_Tax01Desc"].ToString();
                    objJobwork.Tax01Perc__IM_Tax01Perc = dtrReader["IM_Tax01Perc"].ToString();
                    objJobwork.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtrReader["IM_Tax01Amt"].ToString());
                    objJobwork.Tax02Desc__IM_Tax02Desc = dtrReader["IM_Tax02Desc"].ToString();
                    objJobwork.Tax02Perc__IM_Tax02Perc = dtrReader["IM_Tax02Perc"].ToString();
                    objJobwork.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtrReader["IM_Tax02Amt"].ToString());
                    objJobwork.Tax03Des__IM_Tax03Desc = dtrReader["IM_Tax03Desc"].ToString();
                    objJobwork.Tax03Perc__IM_Tax03Perc = dtrReader["IM_Tax03Perc"].ToString();
                    objJobwork.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtrReader["IM_Tax03Amt"].ToString());
                    objJobwork.Tax04Desc__IM_Tax04Desc = dtrReader["IM_Tax04Desc"].ToString();
                    objJobwork.Tax04Perc__IM_Tax04Perc = dtrReader["IM_Tax04Perc"].ToString();
                    objJobwork.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtrReader["IM_Tax04Amt"].ToString());
                    objJobwork.Tax05Desc__IM_Tax05Desc = dtrReader["IM_Tax05Desc"].ToString();
                    objJobwork.Tax05Perc__IM_Tax05Perc = dtrReader["IM_Tax05Perc"].ToString();
                    objJobwork.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtrReader["IM_Tax05Amt"].ToString());

                    objJobwork.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtrReader["IM_TotalAmt03"].ToString());

                    objJobwork.Charges06Desc__IM_Charges06Desc = dtrReader["IM_Charges06Desc"].ToString();
                    objJobwork.Charges06Perc__IM_Charges06Perc = dtrReader["IM_Charges06Perc"].ToString();
                    objJobwork.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtrReader["IM_Charges06Amt"].ToString());
                    objJobwork.Charges07Desc__IM_Charges07Desc = dtrReader["IM_Charges07Desc"].ToString();
                    objJobwork.Charges07Perc__IM_Charges07Perc = dtrReader["IM_Charges07Perc"].ToString();
                    objJobwork.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtrReader["IM_Charges07Amt"].ToString());
                    objJobwork.Charges08Desc__IM_Charges08Desc = dtrReader["IM_Charges08Desc"].ToString();
                    objJobwork.Charges08Perc__IM_Charges08Perc = dtrReader["IM_Charges08Perc"].ToString();
                    objJobwork.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtrReader["IM_Charges08Amt"].ToString());
                    objJobwork.Charges09Desc__IM_Charges09Desc = dtrReader["IM_Charges09Desc"].ToString();
                    objJobwork.Charges09Perc__IM_Charges09Perc = dtrReader["IM_Charges09Perc"].ToString();
                    objJobwork.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtrReader["IM_Charges09Amt"].ToString());
                    objJobwork.Charges10Desc__IM_Charges10Desc = dtrReader["IM_Charges10Desc"].ToString();
                    objJobwork.Charges10Perc__IM_Charges10Perc = dtrReader["IM_Charges10Perc"].ToString();
                    objJobwork.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtrReader["IM_Charges10Amt"].ToString());
                    objJobwork.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtrReader["IM_TotalAmt04"].ToString());
                    // The Jobwork members for tax descriptions 06 to 10 start with a lowercase
                    // "tax"; they must be written as they are declared.
                    objJobwork.tax06Desc__IM_Tax06Desc = dtrReader["IM_Tax06Desc"].ToString();
                    objJobwork.Tax06Perc__IM_Tax06Perc = dtrReader["IM_Tax06Perc"].ToString();
                    objJobwork.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtrReader["IM_Tax06Amt"].ToString());
                    objJobwork.tax07Desc__IM_Tax07Desc = dtrReader["IM_Tax07Desc"].ToString();
                    objJobwork.Tax07Perc__IM_Tax07Perc = dtrReader["IM_Tax07Perc"].ToString();
                    objJobwork.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtrReader["IM_Tax07Amt"].ToString());
                    objJobwork.tax08Desc__IM_Tax08Desc = dtrReader["IM_Tax08Desc"].ToString();
                    objJobwork.Tax08Perc__IM_Tax08Perc = dtrReader["IM_Tax08Perc"].ToString();
                    objJobwork.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtrReader["IM_Tax08Amt"].ToString());
                    objJobwork.tax09Desc__IM_Tax09Desc = dtrReader["IM_Tax09Desc"].ToString();
                    objJobwork.Tax09Perc__IM_Tax09Perc = dtrReader["IM_Tax09Perc"].ToString();
                    objJobwork.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtrReader["IM_Tax09Amt"].ToString());
                    objJobwork.tax10Desc__IM_Tax10Desc = dtrReader["IM_Tax10Desc"].ToString();
                    objJobwork.Tax10Perc__IM_Tax10Perc = dtrReader["IM_Tax10Perc"].ToString();
                    objJobwork.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtrReader["IM_Tax10Amt"].ToString());

                    objJobwork.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtrReader["IM_TotalAmt05"].ToString());

                    objJobwork.Charges11Desc__IM_Charges11Desc = dtrReader["IM_Charges11Desc"].ToString();
                    objJobwork.Charges11Perc__IM_Charges11Perc = dtrReader["IM_Charges11Perc"].ToString();
                    objJobwork.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtrReader["IM_Charges11Amt"].ToString());
                    objJobwork.Charges12Desc__IM_Charges12Desc = dtrReader["IM_Charges12Desc"].ToString();
                    objJobwork.Charges12Perc__IM_Charges12Perc = dtrReader["IM_Charges12Perc"].ToString();
                    objJobwork.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtrReader["IM_Charges12Amt"].ToString());
                    objJobwork.Charges13Desc__IM_Charges13Desc = dtrReader["IM_Charges13Desc"].ToString();
                    objJobwork.Charges13Perc__IM_Charges13Perc = dtrReader["IM_Charges13Perc"].ToString();
                    objJobwork.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtrReader["IM_Charges13Amt"].ToString());
                    objJobwork.Charges14Desc__IM_Charges14Desc = dtrReader["IM_Charges14Desc"].ToString();
                    objJobwork.Charges14Perc__IM_Charges14Perc = dtrReader["IM_Charges14Perc"].ToString();
                    objJobwork.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtrReader["IM_Charges14Amt"].ToString());
                    objJobwork.Charges15Desc__IM_Charges15Desc = dtrReader["IM_Charges15Desc"].ToString();
                    objJobwork.Charges15Perc__IM_Charges15Perc = dtrReader["IM_Charges15Perc"].ToString();
                    objJobwork.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtrReader["IM_Charges15Amt"].ToString());

                    objJobwork.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtrReader["IM_TotalAmt06"].ToString());

                    objJobwork.RoundOff__IM_RndOff = Convert.ToDouble(dtrReader["IM_RndOff"].ToString());
                    objJobwork.BillAmt__IM_BillAmt = Convert.ToDouble(dtrReader["IM_BillAmt"].ToString());
                    objJobwork.DiscPer__IM_DiscPer = Convert.ToDouble(dtrReader["IM_DiscPer"].ToString());
                    objJobwork.RMClear__IM_RMClear = dtrReader["IM_RMClear"].ToString();
                    objJobwork.AddInStock__IM_AddInStock = dtrReader["IM_AddInStock"].ToString();
                    // VoucherId is read as a 64-bit value, and a NULL throws like the other
                    // numbers.
                    objJobwork.VoucherId__IM_VoucherId = Convert.ToInt64(dtrReader["IM_VoucherId"].ToString());
                    objJobwork.PymtDays__IM_PymtDays = Convert.ToInt32(dtrReader["IM_PymtDays"].ToString());
                    objJobwork.PaymentRemarks__IM_PaymentRemarks = dtrReader["IM_PaymentRemarks"].ToString();
                    objJobwork.ChallanId__IM_ChallanIds = dtrReader["IM_ChallanIds"].ToString();
                    // ctr becomes the Paid flag. A count of "0" gives "F", and any other count,
                    // such as 2, gives "T". It reflects cleared referrers, not the stored IM_Paid
                    // column.
                    if (dtrReader["ctr"] != null)
                    {
                        objJobwork.Paid__IM_Paid = dtrReader["ctr"].ToString();

                        if (objJobwork.Paid__IM_Paid == "0")
                        {
                            objJobwork.Paid__IM_Paid = "F";
                        }
                        else
                        {
                            objJobwork.Paid__IM_Paid = "T";
                        }
                    }
                    // These text columns give an empty string when NULL, so they never throw.
                    if (dtrReader["IM_Next"] != null)
                    {
                        objJobwork.Next__IM_Next = dtrReader["IM_Next"].ToString();
                    }
                    if (dtrReader["IM_Previous"] != null)
                    {
                        objJobwork.Previous__IM_Previous = dtrReader["IM_Previous"].ToString();
                    }

                    objJobwork.Cleared__IM_Cleared = dtrReader["IM_Cleared"].ToString();
                    // RefId is the column that other records' counts are grouped on, read as a
                    // 64-bit value.
                    objJobwork.RefId__IM_RefId = Convert.ToInt64(dtrReader["IM_RefId"].ToString());

                    // These are the per-record sums from the inner query. When an ItemId filter is
                    // set, they cover only that item's transaction rows.
                    objJobwork.TotalQty = Convert.ToDouble(dtrReader["totalQty"].ToString());
                    objJobwork.RcvdQty = Convert.ToDouble(dtrReader["RcvdPcs"].ToString());
                    objJobwork.DamagedQty = Convert.ToDouble(dtrReader["DamagedPcs"].ToString());
                    objJobwork.SortedQty = Convert.ToDouble(dtrReader["SortedPcs"].ToString());
                    objJobwork.NetRcvdQty = Convert.ToDouble(dtrReader["TotalPcs"].ToString());
                    objJobwork.Mtrs = Convert.ToDouble(dtrReader["totalMtrs"].ToString());
                    objJobwork.RMMtrs = Convert.ToDouble(dtrReader["totalRMMtrs"].ToString());

                    // Supp2Name is set only when the joined item name is non-empty; otherwise it
                    // keeps its default.
                    if (dtrReader["DuptaQuality"] != null && dtrReader["DuptaQuality"].ToString() != "")
                    {
                        objJobwork.Supp2Name = dtrReader["DuptaQuality"].ToString();
                    }

                    Jobworklst.Add(objJobwork);
                }
                // The reader is closed here on success and in the catch block on failure. The
                // connection cn stays open and is shared with the class.
                dtrReader.Close();
                // The list is in the final ORDER BY order and may be empty.
                return Jobworklst;
            }
            catch (Exception exc)
            {
                // The reader is still null when the failure happened before ExecuteReader
                // returned, for example in the connection or parameter steps. It may also be open
                // or already closed, so both states are checked.
                if (dtrReader != null && !dtrReader.IsClosed)
                {
                    dtrReader.Close();
                }
                // The message joins the runtime class name, this method's name, the exception
                // message and its source, separated by tildes.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                // The message box blocks the calling thread, so the log entry is written only
                // after the user dismisses it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null, not an empty list, signals that the read failed.
                return null;
            }
        }
    }
}
