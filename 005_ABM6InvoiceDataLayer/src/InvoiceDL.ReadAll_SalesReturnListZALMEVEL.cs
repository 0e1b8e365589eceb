/*
 * Builds one MySQL query that picks invoice_master rows with their customer, agent, sales and
 * haste account names, the customer's city and a per-invoice piece total, then narrows the rows by
 * the fields of an InvoiceFilter. It wraps that in an outer select that left-joins a marker from
 * invoice_transaction and two sums from the reference table. Each result row becomes a new
 * Invoice, with received, pending and SR amounts and the T flags worked out from the joined sums,
 * and is appended to the caller's list. It relies on the class's shared cn, objCmp, LogMessage and
 * oGlobal members. Any exception ends the read, and its message is shown in a message box and
 * written to the exception log.
 */
using System;
using System.Collections.Generic;

using ABM6_Invoice.Defination;

using MySql.Data.MySqlClient;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using System.Windows.Forms;
using ABM6_Item.Defination;
using ABM6_Reference.DataLayer;
using ABM6_Reference.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher.Defination;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
  
        /// <summary>
        /// Appends to LstInvoice and never clears it, so rows from earlier calls stay at the front.
        /// FilterAccType, InvoiceNo and TransportName have ToString called on them, so a null in
        /// any of them throws; the catch below then handles it and no rows are added. A null LRNo
        /// or City is not equal to the empty string, so it goes on into the non-"null" branch of
        /// its filter.
        /// </summary>
        public void ReadAll_SalesReturnListZALMEVEL(ref List<Invoice> LstInvoice,  InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
            
                // The connection is stored in the shared cn field, and the command below runs on
                // it. This method does not close it.
                cn = objCmp.ConnectForReader(0);
                string QueryStmt = "";
                List<MySqlParameter> QueryParams = new List<MySqlParameter>();
                int index = 0;
                index = QueryStmt.Length;
                index = index - 1;
                string LowDt, LowM, LowY, HighDt, HighM, HighY, LowDtNew, HighDtNew;
                LowDt = ObjInvoiceFilter.FromDate.Day.ToString();
                LowM = ObjInvoiceFilter.FromDate.Month.ToString();
                LowY = ObjInvoiceFilter.FromDate.Year.ToString();
                HighDt = ObjInvoiceFilter.ToDate.Day.ToString();
                HighM = ObjInvoiceFilter.ToDate.Month.ToString();
                HighY = ObjInvoiceFilter.ToDate.Year.ToString();
                // Both bounds are written as four-digit year, two-digit month and two-digit day
                // joined by hyphens, so they can be compared with the date() of IM_Date further
                // down.
                LowDtNew = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                HighDtNew = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");


                // The outer select wraps everything up to the derived table A, so the two
                // reference joins added later attach once to each filtered invoice.
                QueryStmt = " select * from ";
               
                // account_master is joined four times under the aliases A, B, D and E for the
                // customer, agent, sales and haste names, and account_detail C gives the
                // customer's city. These are comma joins tied together in the WHERE clause, so an
                // invoice that lacks a match in any one of them is left out.
                QueryStmt += "(select * from  (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName HasteName  ";
                QueryStmt += "  from invoice_master M , account_master A, account_master B,account_detail C,account_master D,account_master E, ";
                // Tb gives one row per invoice id with the sum of its IT_Pcs. Because Tb is also
                // an inner join, an invoice with no invoice_transaction rows is not returned.
                QueryStmt += " (select sum(IT_Pcs) Pcs ,It_Id from invoice_transaction group by IT_Id ) Tb ";
                QueryStmt += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId "
                + " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID "
                + " and E.AM_AccId = M.IM_HasteId and Tb.IT_Id = M.IM_Id ";
                // Every branch adds a date condition. Only the "T" branch changes its shape; a
                // null or any other value gives the plain inclusive range.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                            QueryStmt += " And (date(M.IM_Date) BETWEEN('" + LowDtNew + "') and ('" + HighDtNew + "')";
                            // An AmiMonthId of 0 makes the OR true for every row with a non-null
                            // IM_Date, so the date range no longer limits the result.
                            if (ObjInvoiceFilter.AmiMonthId == 0)
                            {
                                QueryStmt += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                            }
                            else 
                            { 
                                     // Admits any row whose month number lies between the two
                                     // filter months, in any year. For example, months 4 to 6
                                     // admit April through June of every year. A FromDate month of
                                     // 11 with a ToDate month of 2 matches no month, so only the
                                     // date range then admits rows.
                                     QueryStmt += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                            }
                    }
                    else
                    {
                        // BETWEEN includes both ends, and date() drops the time part, so an
                        // invoice at any time on ToDate is included.
                        QueryStmt += " and date(M.IM_Date) BETWEEN ('" + LowDtNew + "') and ('" + HighDtNew + "')";
                    }
                  }
                else
                {
                    QueryStmt += " and date(M.IM_Date) BETWEEN ('" + LowDtNew + "') and ('" + HighDtNew + "')";
                }
                
                // One CustId is matched against the customer, agent or haste column, depending on
                // the text of FilterAccType. A CustId of 0 adds no account limit, and any other
                // FilterAccType text adds nothing.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        QueryStmt += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        QueryStmt += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        QueryStmt += " and M.IM_HasteId=" + ObjInvoiceFilter.CustId;
                    }
                }
                // Matches InvType exactly against IM_Suffix. A null or empty InvType skips this
                // filter.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    QueryStmt += " and M.IM_Suffix = @InvType";
                    QueryParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }
               
                // A non-empty InvoiceNo only switches the filter on. The inclusive bounds come
                // from strStartNum and strEndNum.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    QueryStmt += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    QueryParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    QueryParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }
                if (ObjInvoiceFilter.LRNo != "")
                {
                    // The literal text "null" selects rows whose IM_LRNo is a single space rather
                    // than SQL NULL.
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        QueryStmt += " and M.IM_LRNo  = ' ' ";

                    }
                    else
                    {

                        // This is a prefix match: "AB" matches "AB12" and "AB". A % or _ in the
                        // input acts as a LIKE wildcard.
                        QueryStmt += " and M.IM_LRNo like concat(@LRNo, '%')";
                        QueryParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                    }
                   
                }
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    // Follows the same "null" rule as LRNo, but any other text must equal
                    // IM_Transport exactly, with no prefix matching.
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        QueryStmt += " and M.IM_Transport  = ' ' ";

                    }
                    else
                    {
                        QueryStmt += " and M.IM_Transport = @TransportName";
                        QueryParams.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString()));
                    }
                    
                }
                // -1 turns off each bound on its own. Both bounds are inclusive, so AmountFrom
                // 1000 with AmountTo -1 keeps bills of at least 1000 with no upper limit.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    QueryStmt += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    QueryStmt += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // Matches CashCredit exactly. A null or empty value skips this filter.
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    QueryStmt += " and M.IM_CashCredit = @CashCredit";
                    QueryParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                // This condition sits inside the inner WHERE, where C is account_detail, so it
                // tests the customer's city. The later outer alias C is a separate scope. The text
                // "null" matches a single-space city.
                if (ObjInvoiceFilter.City != "")
                {
                    
                    if (ObjInvoiceFilter.City == "null")
                    {
                        QueryStmt += " and C.AD_City  = ' ' ";

                    }
                    else
                    {
   
                        QueryStmt += " and C.AD_City = @City";
                        QueryParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }
                 // Only positive ids filter. SalesId and UserId of 0 or below add no condition.
                 if (ObjInvoiceFilter.SalesId > 0)
                {
                    QueryStmt += " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }
                 if (ObjInvoiceFilter.UserId > 0)
                 {
                     QueryStmt += " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                 }
                if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                {
                    // "Y" keeps only rows whose IM_RcvdChallan is 'Y'. Any other non-empty value
                    // keeps rows with a different value. Under SQL comparison rules, a NULL
                    // IM_RcvdChallan satisfies neither test.
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                    {
                        QueryStmt += " and M.IM_RcvdChallan = 'Y'";

                    }
                    else
                    {
                        QueryStmt += " and M.IM_RcvdChallan != 'Y'";

                    }
                }
                 if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                 {
                     // Only "Due Bills" has an effect. A bill is due once IM_Date plus IM_PymtDays
                     // days is on or before DueDate. With IM_PymtDays 30, a bill qualifies when
                     // DueDate is at least 30 days after its date. Other BillType values add
                     // nothing.
                     if (ObjInvoiceFilter.BillType == "Due Bills")
                     {
                         QueryStmt += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                     }
                 }
                 // This closes the filtered set as IM. The left join gives each invoice at most
                 // one IT row, because the grouping leaves one IT_RefId per id among 'AC' lines.
                 // IT_RefId is non-null only when some 'AC' line refers to that invoice. The whole
                 // result is then named A.
                 QueryStmt += "   ) IM   left join (select IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT on  IM.IM_Id = IT.IT_RefId)A ";
                
                 // Sums R_Amt over 'I' references that are not flagged 'SR'. The OR is needed
                 // because NOT IN alone drops rows whose R_Flag is NULL. R_Date and the voucher
                 // number are not aggregated, so each comes from a single row of the group.
                 QueryStmt += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where "
                 + " R_RefType = 'I' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) b on A.IM_Id = b.R_REfId";

                 // 'SR'-flagged amounts are summed separately, so RcvdAmount and SRAmt never
                 // include the same reference row.
                 QueryStmt += " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where "
             + " R_RefType = 'I' and R_Flag= 'SR' group by R_RefId) C on A.IM_Id = C.R_REfId";
               
                
                // Rows come back by invoice date, and by invoice number within a date. That order
                // is the order in which they are appended to the list.
                QueryStmt += "   Order by A.IM_date, A.IM_InvoiceNo  ";
                MySqlCommand cmd = new MySqlCommand(QueryStmt, cn);
                // Each named parameter is added at most once, because each filter adds its own
                // unique names only when it is active.
                cmd.Parameters.AddRange(QueryParams.ToArray());
                MySqlDataReader dr = cmd.ExecuteReader();
                // Columns read through Convert or int.Parse without a guard must be non-null.
                // DBNull.ToString() gives an empty string, which those conversions reject. The
                // exception then stops the whole loop, and the current row is not added.
                while (dr.Read())
                {
                    Invoice ObjInvoice = new Invoice();
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ObjInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ObjInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ObjInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    ObjInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    // The indexer returns DBNull rather than null for a NULL column, so the
                    // empty-string test is the check that skips NULL values and leaves the
                    // property at its default.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        ObjInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    ObjInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ObjInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ObjInvoice.Year__IM_Year = dr["IM_Year"].ToString();
                    ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Pcs is the Tb sum of IT_Pcs for this invoice, stored as a double.
                    if (dr["Pcs"] != null && dr["Pcs"].ToString() != "")
                    {
                      ObjInvoice.TotalQty = Convert.ToDouble(dr["Pcs"].ToString());
                    }
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        ObjInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    ObjInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    ObjInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        ObjInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    ObjInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {

                        ObjInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    ObjInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    ObjInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    ObjInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse behaves like the Convert calls around it here: the column must
                    // hold an integer string.
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    ObjInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    ObjInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    ObjInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    ObjInvoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    ObjInvoice.CustName = dr["CustName"].ToString();
                    ObjInvoice.City = dr["City"].ToString();
                    ObjInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    ObjInvoice.SalesAccName = dr["SalesAcc"].ToString();
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {

                        ObjInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        ObjInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    ObjInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    ObjInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    ObjInvoice.AgentName = dr["AgentName"].ToString();
                    ObjInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    ObjInvoice.HasteName = dr["HasteName"].ToString();
                    ObjInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    ObjInvoice.From__IM_From = dr["IM_From"].ToString();
                    ObjInvoice.To__IM_To = dr["IM_To"].ToString();
                    ObjInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    ObjInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    ObjInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    ObjInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    ObjInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    ObjInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    ObjInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    ObjInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    ObjInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    ObjInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    ObjInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    ObjInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    ObjInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    ObjInvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    ObjInvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    ObjInvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    ObjInvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    ObjInvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    ObjInvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    ObjInvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    ObjInvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    ObjInvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    ObjInvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    ObjInvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    ObjInvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    ObjInvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    ObjInvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    ObjInvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    ObjInvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    ObjInvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    ObjInvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    ObjInvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    ObjInvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    ObjInvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    ObjInvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    ObjInvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    ObjInvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    ObjInvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    ObjInvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    ObjInvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    ObjInvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    ObjInvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    ObjInvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    ObjInvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    ObjInvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    ObjInvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    ObjInvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    ObjInvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    ObjInvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    ObjInvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    ObjInvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    ObjInvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    ObjInvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    ObjInvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    ObjInvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    ObjInvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    ObjInvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    ObjInvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    ObjInvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    ObjInvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    ObjInvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    ObjInvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());                    
                    // Starting from an empty string means VoucherNo is never left null, whatever
                    // the reference join returns.
                    ObjInvoice.VoucherNo = "";
                    // A NULL RcvdAmount means no non-SR reference row matched this invoice.
                    // ReceivedAmount is then set to 0 explicitly, and that 0 drives the checks
                    // below.
                    if (dr["RcvdAmount"] != null && dr["RcvdAmount"].ToString() != "")
                    {
                        ObjInvoice.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                        if (dr["VchNO"] != null && dr["VchNO"].ToString() != "")
                        {
                            ObjInvoice.VoucherNo = dr["VchNO"].ToString();
                        }
                        else
                        {
                            ObjInvoice.VoucherNo = "";
                        }
                    }
                    else
                    {
                        ObjInvoice.ReceivedAmount = 0;
                    }
                    // ReceivedDate is set whenever the grouped reference row has a date,
                    // regardless of the amount. Otherwise it keeps its default.
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        ObjInvoice.ReceivedDate = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    // The Chrg amounts and NetAmt are read only when something positive has been
                    // received. A zero or negative total leaves them at their Invoice defaults.
                    if (ObjInvoice.ReceivedAmount > 0)
                    {
                        ObjInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        ObjInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        ObjInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        ObjInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        ObjInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        ObjInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }
                    // SRAmt is set only when 'SR' references exist. It is not used in the pending
                    // or clear calculations below.
                    if (dr["SRAmt"] != null && dr["SRAmt"].ToString() != "")
                    {
                        ObjInvoice.SRAmt = Convert.ToDouble(dr["SRAmt"].ToString());
                    }
                    // PendingAmount is computed only when something was received: a bill of 5000
                    // with 3000 received gives 2000. With nothing received, PendingAmount keeps
                    // its default rather than taking the bill amount.
                    if (ObjInvoice.ReceivedAmount != 0)
                    { 
                        ObjInvoice.PendingAmount = ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.ReceivedAmount;
                    }
                    // This is an exact double comparison. A bill of 1000 with 1000 received is
                    // marked "T", as is a bill of 0 with no receipts. A total that differs by any
                    // fraction leaves ReceivedClear unset.
                    if (ObjInvoice.BillAmt__IM_BillAmt == ObjInvoice.ReceivedAmount)
                    { 
                        ObjInvoice.ReceivedClear = "T";
                    }
                    ObjInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // IM_VoucherId and IM_PymtDays must be non-null numbers, or the row fails as
                    // described above.
                    ObjInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    ObjInvoice.PymtDays__IM_PymtDays =Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    ObjInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        ObjInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();

                    }
                    ObjInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    ObjInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    ObjInvoice.RcvdChallan__IM_RcvdChallan = dr["IM_RcvdChallan"].ToString();
                    if (dr["IM_AgentCommPer"] != null && dr["IM_AgentCommPer"].ToString() != "")
                    {
                        ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dr["IM_AgentCommPer"].ToString());
                    }
                    // The join condition makes IT_RefId equal to IM_Id whenever it is non-null. So
                    // GenerateComm is "T" exactly when some 'AC' invoice_transaction line refers
                    // to this invoice.
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                    {
                        long InvId = Convert.ToInt64(dr["IT_RefId"].ToString());
                        if (InvId == ObjInvoice.Id__IM_Id)
                        {
                            ObjInvoice.GenerateComm = "T";
                        }
                    }
                    // Only a fully filled Invoice is appended. A conversion error partway through
                    // a row leaves that row out, along with every row after it.
                    LstInvoice.Add(ObjInvoice);
                }
                // This closes only the reader. The shared connection stays as it was.
                dr.Close();
            }
            catch (Exception ex)
            {
                // The message holds the class name, the method name, and the exception's text and
                // source. After the message box is dismissed, the method returns normally, so the
                // caller sees only the rows appended before the failure.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
