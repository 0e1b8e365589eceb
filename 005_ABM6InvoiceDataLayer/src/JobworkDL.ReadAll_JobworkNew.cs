/*
 * Lists jobwork records that match an InvoiceFilter by building and running one MySQL query, then
 * turning each result row into a Jobwork object. The query has a grouped derived table. It joins
 * each master row with its worker, supplier, city, sales account and item lookups, and sums that
 * record's transaction quantities. Two left-joined subqueries add a count of cleared rows that
 * point back at the record and a comma list of linked purchase challan numbers. Each non-empty
 * filter field appends one condition, some bound as MySqlParameter values and some written into
 * the text. Any exception shows a message box, writes the exception log, closes the reader and
 * returns null.
 */
using System;
using System.Collections.Generic;
using ABM6_Invoice.Defination;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using System.Reflection;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        /// <summary>
        /// Returns one Jobwork per matching master record, in the SQL order (date, then InvNo, then
        /// InvoiceNo). An empty list means nothing matched, and null means the query or the row
        /// mapping failed, so callers must test for null before using the result.
        /// </summary>
        public List<Jobwork> ReadAll_JobworkNew(InvoiceFilter ObjInvoiceFilter)
        {
            List<Jobwork> ABList;
            List<MySqlParameter> lstParams = new List<MySqlParameter>();

            string strShipmentADC = "", fdate, todate;

            Jobwork ObjJobwork;
            MySqlCommand cmd;
            MySqlDataReader dr = null;
            try
            {
                // The connection from objCmp.ConnectForReader(0) is kept in the field cn. The
                // method closes only its reader, never cn, on both the success and the failure
                // path.
                cn = objCmp.ConnectForReader(0);

                ABList = new List<Jobwork>();
                

                strShipmentADC = "";

                // The dates are written as yyyy-MM-dd so they compare as text with MySQL's date()
                // output. These two strings are placed straight into the SQL in the date clauses
                // further down.
                fdate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                todate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer "select *" wraps the grouped derived table A. That lets the left joins
                // to B and D add columns to each grouped row without taking part in the grouping.
                strShipmentADC = "select * from ";

                // The aliases WorkerName, SuppName, City, SalesAcc and DuptaQuality, plus the sums
                // below, are the column names the reader loop looks up. Renaming one here needs
                // the matching rename in the mapping code.
                strShipmentADC += "  (select M.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc ,I.IM_ItemName DuptaQuality,";
                strShipmentADC += " sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs,sum(IT_Mtrs) totalMtrs,sum(IT_RMMtrs) totalRMMtrs, IT_Id   ";
                // These comma joins, with their conditions in WHERE, act as inner joins. A master
                // row drops out unless its customer account, supplier account, customer detail
                // row, sales account, item and at least one jobwork_transaction row all exist.
                strShipmentADC += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,items I,jobwork_transaction TB ";
                strShipmentADC += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id and M.IM_SpartyId = I.IM_ItemId    ";
                strShipmentADC += " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";

                // An Id above zero narrows the result to that single master record. Zero or a
                // negative Id adds no condition.
                if (ObjInvoiceFilter.Id > 0)
                {
                    strShipmentADC = strShipmentADC + " and M.IM_Id = " + ObjInvoiceFilter.Id;
                }

                // FilterAccType is compared through its ToString() text. "Worker" applies CustId
                // to IM_CustId and "Supplier" applies it to IM_SuppId. Any other value, or a
                // CustId of zero, adds nothing.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strShipmentADC = strShipmentADC + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strShipmentADC = strShipmentADC + " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }

                // InvoiceNo only switches this range on; its own text is never sent. The bounds
                // come from strStartNum and strEndNum, with null turned into an empty string. A
                // null InvoiceNo also differs from "", so it turns the range clause on as well.
                if (ObjInvoiceFilter.InvoiceNo != "")
                {
                    strShipmentADC = strShipmentADC + " and M.IM_InvoiceNo between " + " (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                // A null or empty CustRefNo adds no filter. The literal text "null" selects rows
                // whose IM_CustRefNo is a single space. Any other text is a prefix match: "AB" is
                // bound as "AB%" and matches "AB12" but not "XAB".
                if (ObjInvoiceFilter.CustRefNo != null)
                {
                    if (ObjInvoiceFilter.CustRefNo != "")
                    {
                        if (ObjInvoiceFilter.CustRefNo == "null")
                        {
                            strShipmentADC += " and M.IM_CustRefNo  = ' ' ";
                        }
                        else
                        {
                            strShipmentADC += " and M.IM_CustRefNo like @CustRefNo";
                            lstParams.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo + "%"));
                        }

                    }
                }

                // Same three-way rule as CustRefNo, applied to IM_OtherRef: null or empty skips
                // the filter, "null" matches a single space, and anything else becomes a prefix
                // LIKE.
                if (ObjInvoiceFilter.OtherRefNo != null)
                {
                    if (ObjInvoiceFilter.OtherRefNo != "")
                    {
                        if (ObjInvoiceFilter.OtherRefNo == "null")
                        {
                            strShipmentADC += " and M.IM_OtherRef  = ' ' ";
                        }
                        else
                        {
                            strShipmentADC += " and M.IM_OtherRef like @OtherRefNo";
                            lstParams.Add(new MySqlParameter("@OtherRefNo", ObjInvoiceFilter.OtherRefNo + "%"));
                        }

                    }
                }

                // InvType must equal IM_Prefix exactly. Null and empty both leave the prefix
                // unfiltered.
                if (ObjInvoiceFilter.InvType != null)
                {
                    if (ObjInvoiceFilter.InvType != "")
                    {
                        strShipmentADC = strShipmentADC + " and M.IM_Prefix = @InvType";
                        lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                    }
                }

                // Suffix must equal IM_Suffix exactly. Null and empty skip the filter.
                if (ObjInvoiceFilter.Suffix != null)
                {
                    if (ObjInvoiceFilter.Suffix != "")
                    {
                        strShipmentADC = strShipmentADC + " and M.IM_Suffix = @Suffix";
                        lstParams.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix));
                    }
                }

                // MainProduct is compared with the IM_Previous column, and JobInFlag below with
                // IM_Next. Each is bound as a parameter and used only when it is neither null nor
                // empty.
                if (ObjInvoiceFilter.MainProduct != null)
                {
                    if (ObjInvoiceFilter.MainProduct != "")
                    {
                        strShipmentADC = strShipmentADC + " and M.IM_Previous =  @MainProduct";
                        lstParams.Add(new MySqlParameter("@MainProduct", ObjInvoiceFilter.MainProduct));
                    }
                }

                if (ObjInvoiceFilter.JobInFlag != null)
                {
                    if (ObjInvoiceFilter.JobInFlag != "")
                    {
                        strShipmentADC = strShipmentADC + " and M.IM_Next =  @JobInFlag";
                        lstParams.Add(new MySqlParameter("@JobInFlag", ObjInvoiceFilter.JobInFlag));
                    }
                }

                 // A value of -1 means "no bound" for both AmountFrom and AmountTo. Setting both
                 // gives an inclusive range: 100 and 500 keep rows with IM_BillAmt from 100 to
                 // 500. Setting only AmountTo to 0 keeps bills of zero or less.
                 if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strShipmentADC = strShipmentADC + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;

                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strShipmentADC = strShipmentADC + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;

                }

                // SalesAccIds is a comma-separated string, and its Length is read directly, so a
                // null value throws and the method returns null. Each piece is stripped of spaces
                // and single quotes and bound under its own numbered name. For example, "'5', '7'"
                // becomes "in (@SalesAccId0,@SalesAccId1)" bound to "5" and "7". A trailing comma
                // adds one parameter holding an empty string.
                if (ObjInvoiceFilter.SalesAccIds.Length > 0)
                {
                    string[] salesAccIds = ObjInvoiceFilter.SalesAccIds.Split(',');
                    List<string> salesAccParams = new List<string>();
                    for (int i = 0; i < salesAccIds.Length; i++)
                    {
                        string paramName = "@SalesAccId" + i;
                        salesAccParams.Add(paramName);
                        lstParams.Add(new MySqlParameter(paramName, salesAccIds[i].Trim(' ', '\'')));
                    }
                    strShipmentADC = strShipmentADC + " and M.IM_SalesAccId in "
                  + " (" + string.Join(",", salesAccParams) + ")";
                }

                // A positive UserId keeps only rows with that IM_UserId. Zero or less applies no
                // user filter.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strShipmentADC = strShipmentADC + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                // DupattaItem filters IM_SPartyId, which is also the column joined to items to
                // supply the DuptaQuality name.
                if (ObjInvoiceFilter.DupattaItem > 0)
                {
                    strShipmentADC = strShipmentADC + " and M.IM_SPartyId =" + ObjInvoiceFilter.DupattaItem;
                }

                // This choice sets how the date range limits rows. "T" ORs the date range with a
                // month test. Any other non-null value, and null itself, produce identical SQL
                // from the two branches below.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {

                        // The opening parenthesis is closed by whichever month clause follows.
                        // That keeps the OR inside one group, so it cannot undo the AND conditions
                        // built before it.
                        strShipmentADC = strShipmentADC + " And (date(M.IM_Date) BETWEEN('" + fdate + "') and ('" + todate + "') ";

                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            // Months 1 to 12 include every date, so when AmiMonthId is 0 this
                            // group is always true and the date range stops limiting the rows.
                            strShipmentADC += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Only the month numbers of FromDate and ToDate are used, with years
                            // ignored. April to June keeps months 4 to 6 of any year. November to
                            // February gives "between 11 and 2", which matches no month, so only
                            // the exact date range is left in effect.
                            strShipmentADC += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }

                    }
                    else
                    {
                        // IM_Year is tied to objCmp.CurrentYear only when the whole filter range
                        // lies inside LorraTor.Company.FromDate and ToDate, both ends inclusive. A
                        // range reaching outside those bounds is limited by dates alone.
                        if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate
                     && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                        {
                            strShipmentADC = strShipmentADC + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        // The date range applies here whatever the year test decided. Using date()
                        // on IM_Date drops any time part, so a row stamped late on the ToDate
                        // still counts.
                        strShipmentADC = strShipmentADC + "  and  date(M.IM_Date) BETWEEN  ('" + fdate + "') and ('" + todate + "') ";

                    }
                }
                else
                {
                    // When LastYearFlag is null, the same rule as the non-"T" branch applies: the
                    // year is tied to CurrentYear only when the range sits inside the company
                    // bounds, then the date range is always added.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate
                   && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        strShipmentADC = strShipmentADC + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    strShipmentADC = strShipmentADC + "  and  date(M.IM_Date) BETWEEN  ('" + fdate + "') and ('" + todate + "') ";

                }

                // IT_Id equals M.IM_Id through the join, so each master record gives one row with
                // its transaction quantities summed. The other selected columns are not in the
                // group list, so the query needs a MySQL server setting that accepts
                // non-aggregated columns.
                strShipmentADC += "  group By IT_Id ";
                strShipmentADC += "  ) A left join";
                // B counts the cleared jobwork_master rows whose IM_RefId names this record.
                // Because it is a left join, a record with none gets a NULL ctr instead of being
                // dropped.
                strShipmentADC += " (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  B on A.IM_Id = B.IM_RefId ";
                // D starts from each 'JO' stock_reference row and follows SR_RefId and SR_RefType
                // to rows of type 'P'. It then joins those rows' SR_InvNo values into one comma
                // list. The join on SR_Id = IM_Id gives PChallanNo, which is NULL when nothing is
                // linked.
                strShipmentADC += " left join (select SR.SR_Id SRId,Group_Concat(SR1.SR_InvNo) PChallanNo from stock_reference SR,stock_reference SR1 ";
                strShipmentADC += " where SR.SR_RefId = SR1.SR_Id and SR.SR_RefType= SR1.SR_Type and SR.SR_Type = 'JO'  ";
                strShipmentADC += " and SR1.SR_Type ='P' Group by SR.SR_Id ) D on A.IM_Id = D.SRId  ";
                strShipmentADC += "  Order By A.IM_Date, A.IM_InvNo, A.IM_InvoiceNo ";

               

                // Parameters are attached only after the full text is built. Each entry in
                // lstParams was added in the same step as its placeholder, so a clause and its
                // value must always be added or left out together.
                cmd = new MySqlCommand(strShipmentADC, cn);
                cmd.Parameters.AddRange(lstParams.ToArray());

                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    ObjJobwork = new Jobwork();

                    ObjJobwork.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ObjJobwork.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ObjJobwork.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ObjJobwork.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());

                    ObjJobwork.Type__IM_Type = dr["IM_Type"].ToString();
                    ObjJobwork.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ObjJobwork.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ObjJobwork.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    ObjJobwork.Year__IM_Year = dr["IM_Year"].ToString();


                    // A NULL column arrives as DBNull, whose ToString() is empty. The inner
                    // empty-string test is what leaves the date property at its default.
                    if (dr["IM_Date"] != null)
                    {
                        if (dr["IM_Date"].ToString() != "")
                        {
                            ObjJobwork.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                        }
                    }

                    ObjJobwork.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null)
                    {
                        if (dr["IM_EntryDate"].ToString() != "")
                        {
                            ObjJobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                        }
                    }

                    ObjJobwork.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    ObjJobwork.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();

                    if (dr["IM_ChallanDate"] != null)
                    {
                        if (dr["IM_ChallanDate"].ToString() != "")
                        {
                            ObjJobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                        }
                    }

                    ObjJobwork.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();

                    if (dr["IM_LRDate"] != null)
                    {
                        if (dr["IM_LRDate"].ToString() != "")
                        {
                            ObjJobwork.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                        }
                    }

                    // A linked purchase challan list from D takes priority over the stored
                    // IM_CustRefNo. The stored value is shown only when no 'P' reference exists.
                    if (dr["PChallanNo"] != null && dr["PChallanNo"].ToString() != "")
                    {
                        ObjJobwork.CustRefNo__IM_CustRefNo = dr["PChallanNo"].ToString();
                    }
                    else
                    {
                        ObjJobwork.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    }

                    ObjJobwork.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();

                    ObjJobwork.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();

                    // int.Parse fails the same way as Convert on an empty string, so a NULL
                    // IM_NoOfBale also ends the call with null.
                    ObjJobwork.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());

                    ObjJobwork.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();

                    ObjJobwork.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    ObjJobwork.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    ObjJobwork.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName takes the worker account's name from the A join, and SuppName below
                    // comes from the B join. Both are set for every row, since the inner joins
                    // require those accounts to exist.
                    ObjJobwork.CustName = dr["WorkerName"].ToString();

                    ObjJobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    ObjJobwork.SalesAccName = dr["SalesAcc"].ToString();
                    ObjJobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    ObjJobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());

                    ObjJobwork.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    ObjJobwork.SuppName = dr["SuppName"].ToString();

                    ObjJobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ObjJobwork.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());

                    ObjJobwork.TransportName__IM_Transport = dr["IM_Transport"].ToString();

                    ObjJobwork.From__IM_From = dr["IM_From"].ToString();
                    ObjJobwork.To__IM_To = dr["IM_To"].ToString();
                    ObjJobwork.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    ObjJobwork.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    ObjJobwork.Weight__IM_Weight = dr["IM_Weight"].ToString();

                    ObjJobwork.Courier__IM_Courier = dr["IM_Courier"].ToString();

                    ObjJobwork.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    ObjJobwork.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    ObjJobwork.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    ObjJobwork.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    ObjJobwork.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    ObjJobwork.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    ObjJobwork.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    ObjJobwork.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // The TotalAmt, Charges and Tax blocks copy each column's amount as a double
                    // and its description and percentage as text. The percentage stays a string,
                    // so no numeric check is made on it here.
                    ObjJobwork.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    ObjJobwork.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    ObjJobwork.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    ObjJobwork.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    ObjJobwork.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    ObjJobwork.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    ObjJobwork.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    ObjJobwork.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    ObjJobwork.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    ObjJobwork.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    ObjJobwork.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    ObjJobwork.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    ObjJobwork.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    ObjJobwork.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    ObjJobwork.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    ObjJobwork.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    ObjJobwork.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    ObjJobwork.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    ObjJobwork.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    ObjJobwork.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    ObjJobwork.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    ObjJobwork.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    ObjJobwork.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    ObjJobwork.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    ObjJobwork.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    ObjJobwork.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    ObjJobwork.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    ObjJobwork.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    ObjJobwork.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    ObjJobwork.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    ObjJobwork.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    ObjJobwork.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    ObjJobwork.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    ObjJobwork.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    ObjJobwork.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    ObjJobwork.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    ObjJobwork.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    ObjJobwork.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    ObjJobwork.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    ObjJobwork.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    ObjJobwork.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    ObjJobwork.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    ObjJobwork.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    ObjJobwork.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    ObjJobwork.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    ObjJobwork.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    ObjJobwork.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    ObjJobwork.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    ObjJobwork.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    ObjJobwork.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    ObjJobwork.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    ObjJobwork.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    ObjJobwork.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    ObjJobwork.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    ObjJobwork.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    ObjJobwork.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    ObjJobwork.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    ObjJobwork.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    ObjJobwork.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    ObjJobwork.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    ObjJobwork.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    ObjJobwork.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    ObjJobwork.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    ObjJobwork.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    ObjJobwork.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    ObjJobwork.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    ObjJobwork.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    ObjJobwork.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    ObjJobwork.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    ObjJobwork.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    ObjJobwork.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    ObjJobwork.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    ObjJobwork.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    ObjJobwork.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    ObjJobwork.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    ObjJobwork.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    ObjJobwork.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    ObjJobwork.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    ObjJobwork.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    ObjJobwork.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    ObjJobwork.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are read as stored. Nothing here re-derives
                    // BillAmt from the totals and charges above.
                    ObjJobwork.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    ObjJobwork.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    ObjJobwork.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();

                    ObjJobwork.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());

                    ObjJobwork.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    ObjJobwork.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();

                    ObjJobwork.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();


                    // ctr is either a positive count or DBNull. A count gives a non-empty string
                    // and Paid is set to "T". DBNull's empty text sets "F", meaning no cleared row
                    // references this record.
                    if (dr["ctr"] != null)
                    {
                        ObjJobwork.Paid__IM_Paid = dr["ctr"].ToString();
                        if (ObjJobwork.Paid__IM_Paid.Length > 0)
                        {
                            ObjJobwork.Paid__IM_Paid = "T";
                        }
                        else
                        {
                            ObjJobwork.Paid__IM_Paid = "F";
                        }
                    }

                    // IM_Next and IM_Previous are copied as text, and a NULL becomes an empty
                    // string. These are the same columns that the JobInFlag and MainProduct
                    // filters match against.
                    if (dr["IM_Next"] != null)
                    {
                        ObjJobwork.Next__IM_Next = dr["IM_Next"].ToString();
                    }

                    if (dr["IM_Previous"] != null)
                    {
                        ObjJobwork.Previous__IM_Previous = dr["IM_Previous"].ToString();
                    }
                    ObjJobwork.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    ObjJobwork.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());

                    // These sums run over the record's transaction rows. The inner join guarantees
                    // at least one such row, but if every value in a column is NULL the sum is
                    // NULL and the conversion fails.
                    ObjJobwork.TotalQty = Convert.ToDouble(dr["totalQty"].ToString());

                    ObjJobwork.RcvdQty = Convert.ToDouble(dr["RcvdPcs"].ToString());
                    ObjJobwork.DamagedQty = Convert.ToDouble(dr["DamagedPcs"].ToString());
                    ObjJobwork.SortedQty = Convert.ToDouble(dr["SortedPcs"].ToString());
                    // The sum of IT_TotalPcs is exposed as NetRcvdQty, while the sum of IT_pcs
                    // above becomes TotalQty.
                    ObjJobwork.NetRcvdQty = Convert.ToDouble(dr["TotalPcs"].ToString());

                    ObjJobwork.Mtrs = Convert.ToDouble(dr["totalMtrs"].ToString());
                    ObjJobwork.RMMtrs = Convert.ToDouble(dr["totalRMMtrs"].ToString());

                    // Supp2Name gets the item name only when it is non-empty. Otherwise it keeps
                    // whatever default a new Jobwork gives it.
                    if (dr["DuptaQuality"] != null)
                    {
                        if (dr["DuptaQuality"].ToString() != "")
                        {
                            ObjJobwork.Supp2Name = dr["DuptaQuality"].ToString();
                        }
                    }


                    ABList.Add(ObjJobwork);
                }
                // The reader is closed before returning so the connection can run another command.
                // cn itself stays open.
                dr.Close();
                return ABList;
            }
            catch (Exception Ex)
            {
                // The message names the runtime type and the method, followed by the exception
                // message and source. MessageBox.Show blocks until the user dismisses it, so the
                // log entry is written only after that.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The reader may still be open if a conversion failed partway through the loop. It
                // is null if the failure came before ExecuteReader returned, which is why both
                // cases are checked.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // Null is the only failure signal. No exception reaches the caller, so null must
                // be told apart from an empty list meaning nothing matched.
                return null;
            }
        }

       
    }

}
