/*
 * Reads purchase header rows that match an invoice filter into a list the caller passes in. Each
 * row is joined to account names, a city, the meters and pieces summed from purchase_transaction,
 * and two sums from the reference table. One SQL string is built in steps: an inner select opens,
 * optional filter clauses are appended (some values bound as MySqlParameter entries, others
 * written straight into the text), then the inner select is closed and left-joined to the two
 * grouped reference subqueries. Each result row is mapped field by field onto a new Purchase, with
 * received, pending and cleared values derived from it, and Read_RcvdMTrs is called once per row.
 * Any exception is shown in a message box and logged instead of being thrown, so the caller keeps
 * whatever rows were added before the failure.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using Weldano;
using System.Windows.Forms;
using System.Reflection;
using System.Data.OleDb;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher.Defination;


using ABM6_Account.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        /// <summary>
        /// Adds to LstInvoice without clearing it first, so rows from earlier calls stay ahead of
        /// the new ones. FromDate and ToDate always bound the query unless LastYearFlag is "T".
        /// Most other filter members are skipped when they are null, empty, -1 or not positive.
        /// InvoiceNo is read without a null check, so a null there throws before the query runs and
        /// goes to the catch block.
        /// </summary>
        public void ReadAll_PurchaseReturnListBELSAREX(ref List<Purchase> LstInvoice, InvoiceFilter ObjInvoiceFilter, Int64 Id)
        {
            try
            {
                // The connection from objCmp.ConnectForReader is stored in the shared field cn,
                // and the command built below runs on it.
                cn = objCmp.ConnectForReader(0);
                String strQry = "";
                // Gets one entry for each @-placeholder appended below. They are all attached in
                // one AddRange call, so each placeholder name is added at most once and must have
                // its matching entry.
                List<MySqlParameter> lstParams = new List<MySqlParameter>();
                int i = 0;
                i = strQry.Length;
                i = i - 1;
                string sqlDate, sqlmonth, sqlyear, lsqlDate, lsqlmonth, lsqlyear, fromdateVar, todateVar;
                sqlDate = ObjInvoiceFilter.FromDate.Day.ToString();
                sqlmonth = ObjInvoiceFilter.FromDate.Month.ToString();
                sqlyear = ObjInvoiceFilter.FromDate.Year.ToString();
                lsqlDate = ObjInvoiceFilter.ToDate.Day.ToString();
                lsqlmonth = ObjInvoiceFilter.ToDate.Month.ToString();
                lsqlyear = ObjInvoiceFilter.ToDate.Year.ToString();

                // The fixed yyyy-MM-dd pattern gives zero-padded text that is compared with
                // date(M.IM_Date) as a quoted literal in the date-range clauses below.
                fromdateVar = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                todateVar = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The derived table opened here stays open until the closing parenthesis appended
                // near the end. Every filter added in between therefore lands in the inner WHERE
                // and must use the inner aliases M, A, B, C and D. The outer query reuses A and C
                // as names for the derived table and a reference subquery.
                strQry = " select * from ";
                // CustName, AgentName, City and SalesAcc are aliases that the mapping loop reads
                // back by name, so renaming one here means changing the matching reader lookup.
                strQry += " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc  ";
                // The comma joins act as inner joins. account_master appears three times: A for
                // the customer, B for the agent and D for the sales account. A purchase row
                // missing any of these matches is left out of the result.
                strQry += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // Tb totals meters and pieces per IT_Id. Because it is inner-joined on IM_Id, a
                // header with no transaction rows is not returned. Its Mtrs and TotalPcs columns
                // feed TotalQty and InvQty.
                strQry += " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) TotalPcs ,It_Id from purchase_transaction group by IT_Id ) Tb ";
                // account_detail is matched on the customer id alone, so a customer with several
                // detail rows makes its header appear once per detail row. Headers with prefix 'J'
                // are excluded whatever the filter holds.
                strQry += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID  and M.IM_Prefix != 'J'";

                // When PurSuffixFlag holds text, only rows with suffix 'PR' are kept, and no
                // prefix list is applied beyond the 'J' exclusion. When it is null or empty, the
                // prefix must be 'PR' or 'JR' instead.
                if (ObjInvoiceFilter.PurSuffixFlag != null && ObjInvoiceFilter.PurSuffixFlag.ToString() != "")
                {
                    if (ObjInvoiceFilter.PurSuffixFlag.Length > 0)
                    {
                        strQry += " and M.IM_Suffix = 'PR'";
                    }
                }
                else
                {
                    strQry += " and M.IM_Prefix   in ('PR','JR')";
                }

                // The same CustId is matched against the customer column for "Supplier" and
                // against the agent column for "Supp Agent". Any other type, or a CustId of 0,
                // adds no account filter. The id goes into the SQL text as a number.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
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
                }
                // A non-empty InvoiceNo switches the range on, but the bound values are
                // strStartNum and strEndNum, not InvoiceNo itself. BETWEEN includes both ends, so
                // a start and end of 5 and 9 keep numbers 5 through 9.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strQry = strQry + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }
                // The appended % makes this a prefix match. An LRNo of "12" keeps reference
                // numbers such as "12", "120" and "12B". Any % or _ already inside LRNo also acts
                // as a LIKE wildcard.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    strQry = strQry + " and M.IM_CustRefNo like @LRNo";
                    lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    strQry = strQry + " and M.IM_Transport = @Transport";
                    lstParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }
                // The literal text "null" is a marker that selects rows whose delivery value is a
                // single space. Any other text is bound and matched exactly.
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        strQry += " and M.IM_DeliveryAt   = ' ' ";
                    }
                    else
                    {
                        strQry = strQry + " and M.IM_DeliveryAt = @DeliveryAt";
                        lstParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                    }
                }

                // Stacks with the prefix clause above. With PurSuffixFlag empty and InvType "JR",
                // both IM_Prefix in ('PR','JR') and IM_Prefix = 'JR' apply, so only JR rows
                // remain. An InvType outside that list returns nothing.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    strQry = strQry + " and M.IM_Prefix = @InvType";
                    lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }
                // -1 means no lower bound, and 0 is a real bound. Both ends are inclusive, so
                // AmountFrom 100 with AmountTo -1 keeps every bill of 100 or more.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strQry = strQry + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                // -1 means no upper bound, just as for AmountFrom.
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strQry = strQry + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // Exact match on the cash or credit marker, bound as a parameter.
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    strQry = strQry + " and M.IM_CashCredit = @CashCredit";
                    lstParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                // Same "null" marker as DeliveryAt, but tested on the city column of the
                // account_detail row joined as C inside the inner query.
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strQry += " and C.AD_City   = ' ' ";
                    }
                    else
                    {
                        strQry = strQry + " and C.AD_City = @City";
                        lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                // Zero or a negative id means no sales-account filter.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strQry = strQry + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                }

                // Zero or a negative id means no user filter.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    strQry = strQry + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }
                // Only "Due Bills" has an effect; any other BillType adds nothing. The due day is
                // IM_Date plus IM_PymtDays days. A bill with 30 payment days passes once that 30th
                // day falls on or before DueDate.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        strQry = strQry + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }
                // A null flag, or any value other than "T", gives the plain inclusive date range.
                // With "T", the opening parenthesis here pairs with the one closed by the month
                // clause below, so the two conditions are ORed as one group.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        strQry += " And (date(M.IM_Date) BETWEEN('" + fromdateVar + "') and ('" + todateVar + "')";
                        // With AmiMonthId 0, the month range 1 to 12 matches every row whose date
                        // is set, so the date range no longer limits anything.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            strQry += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Keeps rows whose month lies between the two filter months in any
                            // year. FromDate month 4 and ToDate month 6 keep months 4, 5 and 6.
                            // When the start month is later than the end month, the month part
                            // matches nothing.
                            strQry += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }

                        
                    }
                    else
                    {
                        // date() drops any time part, so rows from anywhere in the ToDate day are
                        // included.
                        strQry += "  and  date(M.IM_Date) BETWEEN  ('" + fromdateVar + "') and ('" + todateVar + "')";
                    }
                }
                else
                {
                    strQry += "  and  date(M.IM_Date) BETWEEN  ('" + fromdateVar + "') and ('" + todateVar + "')";
                }
                // Closes the inner select as A. Subquery b totals non-PR references per header.
                // The "is null" test is needed because NOT IN gives unknown for a null flag, which
                // would drop those rows. R_Date and VchNo are not aggregated, so a header with
                // several references gets them from one of its rows. The left join keeps unpaid
                // headers, with null columns.
                strQry += ") A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'P' and (R_Flag not in ('PR') or R_Flag is null) group by R_RefId) b on A.IM_Id = b.R_REfId ";
                // Totals only the PR-flagged references per header into SRAmt. The left join keeps
                // headers that have none.
                strQry += " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where  R_RefType = 'P' and R_Flag= 'PR' group by R_RefId) C on A.IM_Id = C.R_REfId";
                
                // Only the date orders the rows, so rows sharing a date come back in whatever
                // order the server returns them.
                strQry += " Order by A.IM_Date ";

                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.Parameters.AddRange(lstParams.ToArray());
                // Runs the query with every placeholder bound from lstParams.
                MySqlDataReader myReader = cmd.ExecuteReader();
               
                // Each row is read into a new Purchase. A SQL NULL column reads back as an empty
                // string, which the numeric conversions below reject. That throws out of the loop
                // into the catch block, leaving only the rows mapped before it in LstInvoice.
                while (myReader.Read())
                {
                    Purchase ObjI = new Purchase();
                    // These ids and counters are parsed from text, so each column must hold a
                    // number on every returned row.
                    ObjI.Id__IM_Id = Convert.ToInt64(myReader["IM_Id"].ToString());
                    ObjI.MacId__IM_MacId = Convert.ToInt32(myReader["IM_MacId"].ToString());
                    ObjI.RecordId__IM_RecId = Convert.ToInt32(myReader["IM_RecId"].ToString());
                    ObjI.UserId__IM_UserId = Convert.ToInt32(myReader["IM_UserId"].ToString());
                    ObjI.Type__IM_Type = myReader["IM_Type"].ToString();
                    ObjI.Prefix__IM_Prefix = myReader["IM_Prefix"].ToString();
                    ObjI.Suffix__IM_Suffix = myReader["IM_Suffix"].ToString();
                    ObjI.InvNo__IM_InvNo = Convert.ToInt32(myReader["IM_InvNo"].ToString());
                    ObjI.Year__IM_Year = myReader["IM_Year"].ToString();
                    String smm;
                    smm = myReader["IM_Date"].ToString();
                    // Nullable date columns are checked for empty text, which is what a SQL NULL
                    // produces. When empty, the property is not assigned. The same check is used
                    // for the entry, challan and LR dates.
                    if (myReader["IM_Date"] != null && myReader["IM_Date"].ToString() != "")
                    {
                        ObjI.Date__IM_Date = Convert.ToDateTime(myReader["IM_Date"].ToString());
                    }
                    ObjI.InvoiceNumber__IM_InvoiceNo = myReader["IM_InvoiceNo"].ToString();
                    if (myReader["IM_EntryDate"] != null && myReader["IM_EntryDate"].ToString() != "")
                    {
                        ObjI.EntryDate__IM_EntryDate = Convert.ToDateTime(myReader["IM_EntryDate"].ToString());
                    }
                    ObjI.OrderNo__IM_OrderNo = myReader["IM_OrderNo"].ToString();
                    ObjI.ChallanNo__IM_ChallanNo = myReader["IM_ChallanNo"].ToString();
                    if (myReader["IM_ChallanDate"] != null && myReader["IM_ChallanDate"].ToString() != "")
                    {
                        ObjI.ChallanDate__IM_ChallanDate = Convert.ToDateTime(myReader["IM_ChallanDate"].ToString());
                    }
                    ObjI.LRNo__IM_LRNo = myReader["IM_LRNo"].ToString();
                    if (myReader["IM_LRDate"] != null && myReader["IM_LRDate"].ToString() != "")
                    {
                        ObjI.LRDate__IM_LRDate = Convert.ToDateTime(myReader["IM_LRDate"].ToString());
                    }
                    ObjI.CustRefNo__IM_CustRefNo = myReader["IM_CustRefNo"].ToString();
                    ObjI.OtherRef__IM_OtherRef = myReader["IM_OtherRef"].ToString();
                    ObjI.BaleNo__IM_BaleNo = myReader["IM_BaleNo"].ToString();
                    // int.Parse, like Convert.ToInt32 here, throws on empty text, so a null bale
                    // count ends the read.
                    ObjI.NoOFBale__IM_NoOfBale = int.Parse(myReader["IM_NoOfBale"].ToString());
                    ObjI.CashCredit__IM_CashCredit = myReader["IM_CashCredit"].ToString();

                    ObjI.PartyId__IM_CPartyId = Convert.ToInt32(myReader["IM_CPartyId"].ToString());
                    ObjI.CustomerAdd__IM_CustAdd = myReader["IM_CustAdd"].ToString();
                    ObjI.CustomerId__IM_CustId = int.Parse(myReader["IM_CustId"].ToString());
                    // CustName, City, SalesAcc and AgentName come from the joined aliases rather
                    // than from purchase_master.
                    ObjI.CustName = myReader["CustName"].ToString();
                    ObjI.City = myReader["City"].ToString();
                    ObjI.SuppPartyId__IM_SPartyId = Convert.ToInt32(myReader["IM_SPartyId"].ToString());
                    ObjI.SalesAccName = myReader["SalesAcc"].ToString();
                    ObjI.SalesAccId__IM_SalesAccId = Convert.ToInt32(myReader["IM_SalesAccId"].ToString());
                    ObjI.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(myReader["IM_SalesDrAccId"].ToString());
                    ObjI.AgentId__IM_AgentId = Convert.ToInt32(myReader["IM_AgentId"].ToString());
                    ObjI.AgentName = myReader["AgentName"].ToString();
                    ObjI.SubAgentId__IM_SubAgentId = Convert.ToInt32(myReader["IM_SubAgentId"].ToString());
                    ObjI.HasteId__IM_HasteId = Convert.ToInt32(myReader["IM_HasteId"].ToString());
                    ObjI.TransportName__IM_Transport = myReader["IM_Transport"].ToString();
                    ObjI.From__IM_From = myReader["IM_From"].ToString();
                    ObjI.To__IM_To = myReader["IM_To"].ToString();
                    ObjI.DeliveryAt__IM_DeliveryAt = myReader["IM_DeliveryAt"].ToString();
                    ObjI.Freight__IM_Freight = myReader["IM_Freight"].ToString();
                    ObjI.Weight__IM_Weight = myReader["IM_Weight"].ToString();
                    ObjI.Courier__IM_Courier = myReader["IM_Courier"].ToString();
                    ObjI.Insurance__IM_Insurance = myReader["IM_Insurance"].ToString();
                    ObjI.Rno__IM_RNo = myReader["IM_Rno"].ToString();
                    ObjI.Remarks1__IM_Remarks1 = myReader["IM_Remarks1"].ToString();
                    ObjI.Remarks2__IM_Remarks2 = myReader["IM_Remarks2"].ToString();
                    ObjI.Remarks3__IM_Remarks3 = myReader["IM_Remarks3"].ToString();
                    ObjI.Note1__IM_Note1 = myReader["IM_Note1"].ToString();
                    ObjI.Note2__IM_Note2 = myReader["IM_Note2"].ToString();
                    ObjI.Note3__IM_Note3 = myReader["IM_Note3"].ToString();

                    // The amount columns run in this order: TotalAmt01, charges 1 to 5,
                    // TotalAmt02, taxes 1 to 5, TotalAmt03, charges 6 to 10, TotalAmt04, taxes 6
                    // to 10, TotalAmt05, charges 11 to 15, TotalAmt06. Percent values stay as text
                    // and amounts become double.
                    ObjI.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(myReader["IM_TotalAmt01"].ToString());
                    ObjI.Charges01Desc__IM_Charges01Desc = myReader["IM_Charges01Desc"].ToString();
                    ObjI.Charges01Perc__IM_Charges01Perc = myReader["IM_Charges01Perc"].ToString();
                    ObjI.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(myReader["IM_Charges01Amt"].ToString());

                    ObjI.Charges02Desc__IM_Charges02Desc = myReader["IM_Charges02Desc"].ToString();
                    ObjI.Charges02Perc__IM_Charges02Perc = myReader["IM_Charges02Perc"].ToString();
                    ObjI.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(myReader["IM_Charges02Amt"].ToString());

                    ObjI.Charges03Desc__IM_Charges03Desc = myReader["IM_Charges03Desc"].ToString();
                    ObjI.Charges03Perc__IM_Charges03Perc = myReader["IM_Charges03Perc"].ToString();
                    ObjI.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(myReader["IM_Charges03Amt"].ToString());

                    ObjI.Charges04Desc__IM_Charges04Desc = myReader["IM_Charges04Desc"].ToString();
                    ObjI.Charges04Perc__IM_Charges04Perc = myReader["IM_Charges04Perc"].ToString();
                    ObjI.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(myReader["IM_Charges04Amt"].ToString());

                    ObjI.Charges05Desc__IM_Charges05Desc = myReader["IM_Charges05Desc"].ToString();
                    ObjI.Charges05Perc__IM_Charges05Perc = myReader["IM_Charges05Perc"].ToString();
                    ObjI.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(myReader["IM_Charges05Amt"].ToString());

                    ObjI.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(myReader["IM_TotalAmt02"].ToString());
                    ObjI.Tax01Desc__IM_Tax01Desc = myReader["IM_Tax01Desc"].ToString();
                    ObjI.Tax01Perc__IM_Tax01Perc = myReader["IM_Tax01Perc"].ToString();
                    ObjI.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(myReader["IM_Tax01Amt"].ToString());

                    ObjI.Tax02Desc__IM_Tax02Desc = myReader["IM_Tax02Desc"].ToString();
                    ObjI.Tax02Perc__IM_Tax02Perc = myReader["IM_Tax02Perc"].ToString();
                    ObjI.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(myReader["IM_Tax02Amt"].ToString());

                    ObjI.Tax03Des__IM_Tax03Desc = myReader["IM_Tax03Desc"].ToString();
                    ObjI.Tax03Perc__IM_Tax03Perc = myReader["IM_Tax03Perc"].ToString();
                    ObjI.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(myReader["IM_Tax03Amt"].ToString());

                    ObjI.Tax04Desc__IM_Tax04Desc = myReader["IM_Tax04Desc"].ToString();
                    ObjI.Tax04Perc__IM_Tax04Perc = myReader["IM_Tax04Perc"].ToString();
                    ObjI.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(myReader["IM_Tax04Amt"].ToString());

                    ObjI.Tax05Desc__IM_Tax05Desc = myReader["IM_Tax05Desc"].ToString();
                    ObjI.Tax05Perc__IM_Tax05Perc = myReader["IM_Tax05Perc"].ToString();
                    ObjI.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(myReader["IM_Tax05Amt"].ToString());

                    ObjI.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(myReader["IM_TotalAmt03"].ToString());

                    ObjI.Charges06Desc__IM_Charges06Desc = myReader["IM_Charges06Desc"].ToString();
                    ObjI.Charges06Perc__IM_Charges06Perc = myReader["IM_Charges06Perc"].ToString();
                    ObjI.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(myReader["IM_Charges06Amt"].ToString());

                    ObjI.Charges07Desc__IM_Charges07Desc = myReader["IM_Charges07Desc"].ToString();
                    ObjI.Charges07Perc__IM_Charges07Perc = myReader["IM_Charges07Perc"].ToString();
                    ObjI.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(myReader["IM_Charges07Amt"].ToString());

                    ObjI.Charges08Desc__IM_Charges08Desc = myReader["IM_Charges08Desc"].ToString();
                    ObjI.Charges08Perc__IM_Charges08Perc = myReader["IM_Charges08Perc"].ToString();
                    ObjI.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(myReader["IM_Charges08Amt"].ToString());

                    ObjI.Charges09Desc__IM_Charges09Desc = myReader["IM_Charges09Desc"].ToString();
                    ObjI.Charges09Perc__IM_Charges09Perc = myReader["IM_Charges09Perc"].ToString();
                    ObjI.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(myReader["IM_Charges09Amt"].ToString());

                    ObjI.Charges10Desc__IM_Charges10Desc = myReader["IM_Charges10Desc"].ToString();
                    ObjI.Charges10Perc__IM_Charges10Perc = myReader["IM_Charges10Perc"].ToString();
                    ObjI.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(myReader["IM_Charges10Amt"].ToString());

                    ObjI.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(myReader["IM_TotalAmt04"].ToString());

                    ObjI.tax06Desc__IM_Tax06Desc = myReader["IM_Tax06Desc"].ToString();
                    ObjI.Tax06Perc__IM_Tax06Perc = myReader["IM_Tax06Perc"].ToString();
                    ObjI.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(myReader["IM_Tax06Amt"].ToString());

                    ObjI.tax07Desc__IM_Tax07Desc = myReader["IM_Tax07Desc"].ToString();
                    ObjI.Tax07Perc__IM_Tax07Perc = myReader["IM_Tax07Perc"].ToString();
                    ObjI.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(myReader["IM_Tax07Amt"].ToString());

                    ObjI.tax08Desc__IM_Tax08Desc = myReader["IM_Tax08Desc"].ToString();
                    ObjI.Tax08Perc__IM_Tax08Perc = myReader["IM_Tax08Perc"].ToString();
                    ObjI.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(myReader["IM_Tax08Amt"].ToString());

                    ObjI.tax09Desc__IM_Tax09Desc = myReader["IM_Tax09Desc"].ToString();
                    ObjI.Tax09Perc__IM_Tax09Perc = myReader["IM_Tax09Perc"].ToString();
                    ObjI.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(myReader["IM_Tax09Amt"].ToString());

                    ObjI.tax10Desc__IM_Tax10Desc = myReader["IM_Tax10Desc"].ToString();
                    ObjI.Tax10Perc__IM_Tax10Perc = myReader["IM_Tax10Perc"].ToString();
                    ObjI.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(myReader["IM_Tax10Amt"].ToString());

                    ObjI.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(myReader["IM_TotalAmt05"].ToString());

                    ObjI.Charges11Desc__IM_Charges11Desc = myReader["IM_Charges11Desc"].ToString();
                    ObjI.Charges11Perc__IM_Charges11Perc = myReader["IM_Charges11Perc"].ToString();
                    ObjI.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(myReader["IM_Charges11Amt"].ToString());

                    ObjI.Charges12Desc__IM_Charges12Desc = myReader["IM_Charges12Desc"].ToString();
                    ObjI.Charges12Perc__IM_Charges12Perc = myReader["IM_Charges12Perc"].ToString();
                    ObjI.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(myReader["IM_Charges12Amt"].ToString());

                    ObjI.Charges13Desc__IM_Charges13Desc = myReader["IM_Charges13Desc"].ToString();
                    ObjI.Charges13Perc__IM_Charges13Perc = myReader["IM_Charges13Perc"].ToString();
                    ObjI.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(myReader["IM_Charges13Amt"].ToString());

                    ObjI.Charges14Desc__IM_Charges14Desc = myReader["IM_Charges14Desc"].ToString();
                    ObjI.Charges14Perc__IM_Charges14Perc = myReader["IM_Charges14Perc"].ToString();
                    ObjI.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(myReader["IM_Charges14Amt"].ToString());

                    ObjI.Charges15Desc__IM_Charges15Desc = myReader["IM_Charges15Desc"].ToString();
                    ObjI.Charges15Perc__IM_Charges15Perc = myReader["IM_Charges15Perc"].ToString();
                    ObjI.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(myReader["IM_Charges15Amt"].ToString());

                    ObjI.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(myReader["IM_TotalAmt06"].ToString());

                    // Round-off and bill amount are parsed the same way. BillAmt is used again
                    // below for the pending and cleared values.
                    ObjI.RoundOff__IM_RndOff = Convert.ToDouble(myReader["IM_RndOff"].ToString());
                    ObjI.BillAmt__IM_BillAmt = Convert.ToDouble(myReader["IM_BillAmt"].ToString());

                    // VchNo comes from subquery b, so it is null when the header has no non-PR
                    // reference. It is stored as an empty string in that case.
                    if (myReader["VchNO"] != null && myReader["VchNO"].ToString() != "")
                    {
                        ObjI.VoucherNo = myReader["VchNO"].ToString();
                    }
                    else
                    {
                        ObjI.VoucherNo = "";
                    }
                    // A header with no matching reference gets a ReceivedAmount of 0. The pending
                    // and cleared logic below depends on that.
                    if (myReader["RcvdAmount"] != null && myReader["RcvdAmount"].ToString() != "")
                    {
                        ObjI.ReceivedAmount = Convert.ToDouble(myReader["RcvdAmount"].ToString());
                    }
                    else
                    {
                        ObjI.ReceivedAmount = 0;
                    }

                    // When no PR reference exists, SRAmt is left unassigned rather than set to 0.
                    if (myReader["SRAmt"] != null && myReader["SRAmt"].ToString() != "")
                    {
                        ObjI.SRAmt = Convert.ToDouble(myReader["SRAmt"].ToString());
                    }

                    // R_Date is taken from the same grouped reference row as VchNo.
                    if (myReader["R_Date"] != null && myReader["R_Date"].ToString() != "")
                    {
                        ObjI.ReceivedDate = Convert.ToDateTime(myReader["R_Date"].ToString());
                    }

                    // The Chrg1 to Chrg9 amounts and NetAmt are read only for headers with a
                    // positive received total. Otherwise those properties keep whatever Purchase
                    // starts them with.
                    if (ObjI.ReceivedAmount > 0)
                    {
                        ObjI.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(myReader["IM_Chrg1Amt"].ToString());
                        ObjI.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(myReader["IM_Chrg2Amt"].ToString());
                        ObjI.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(myReader["IM_Chrg3Amt"].ToString());
                        ObjI.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(myReader["IM_Chrg4Amt"].ToString());
                        ObjI.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(myReader["IM_Chrg5Amt"].ToString());
                        ObjI.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(myReader["IM_Chrg6Amt"].ToString());
                        ObjI.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(myReader["IM_Chrg7Amt"].ToString());
                        ObjI.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(myReader["IM_Chrg8Amt"].ToString());
                        ObjI.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(myReader["IM_Chrg9Amt"].ToString());
                        ObjI.NetAmt__IM_NetAmt = Convert.ToDouble(myReader["IM_NetAmt"].ToString());
                    }

                    // PendingAmount is set only when something was received. A bill of 1000 with
                    // 400 received gives 600. With nothing received, PendingAmount is not assigned
                    // at all.
                    if (ObjI.ReceivedAmount != 0)
                    {
                        ObjI.PendingAmount = ObjI.BillAmt__IM_BillAmt - ObjI.ReceivedAmount;
                    }

                    // The doubles are compared exactly. A 1000 bill with 1000 received is marked
                    // "T". A 0 bill with no references is also marked "T", because both sides are
                    // 0.
                    if (ObjI.BillAmt__IM_BillAmt == ObjI.ReceivedAmount)
                    {
                        ObjI.ReceivedClear = "T";
                    }

                    // Mtrs and TotalPcs come from the Tb aggregate, so they total the transaction
                    // rows of this header.
                    ObjI.TotalQty = Convert.ToDouble(myReader["Mtrs"].ToString());
                    ObjI.InvQty = Convert.ToDouble(myReader["TotalPcs"].ToString());

                    // Called once per row with the header id and prefix while myReader is still
                    // open on cn.
                    ObjI.RcvdQty = Read_RcvdMTrs(ObjI.Id__IM_Id, ObjI.Prefix__IM_Prefix);
                    ObjI.AddInStock__IM_AddInStock = myReader["IM_AddInStock"].ToString();
                    // VoucherId and PymtDays go through the same text parsing, so an empty value
                    // ends the read like the fields above.
                    ObjI.VoucherId__IM_VoucherId = Convert.ToInt64(myReader["IM_VoucherId"].ToString());
                    ObjI.PymtDays__IM_PymtDays = Convert.ToInt32(myReader["IM_PymtDays"].ToString());

                    ObjI.PaymentRemarks__IM_PaymentRemarks = myReader["IM_PaymentRemarks"].ToString();
                    ObjI.ChallanId__IM_ChallanIds = myReader["IM_ChallanIds"].ToString();
                    ObjI.Paid__IM_Paid = myReader["IM_Paid"].ToString();
                    ObjI.Cleared__IM_Cleared = myReader["IM_Cleared"].ToString();

                    // Rows are appended in the IM_Date order of the query.
                    LstInvoice.Add(ObjI);
                }
                myReader.Close();
            }
            catch (Exception ex)
            {
                // The message carries the class name, method name, exception text and source. It
                // is shown in a modal box before being logged. The method then returns normally,
                // so the caller sees only a shorter or empty list.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
    }
}
