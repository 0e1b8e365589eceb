/*
 * Builds one MySQL query that reads invoice_master rows with the suffix 'SR', joined to customer,
 * agent, sales and haste account names, the customer city, per-invoice piece and metre totals, a
 * marker for 'AC' transaction references and the summed cleared stock receipts, then turns each
 * returned row into a new Invoice added to the caller's list. The WHERE clause grows step by step
 * from the InvoiceFilter: some values go in as MySqlParameter placeholders and others are
 * concatenated into the text. Results come back in invoice date order, then by invoice number. Any
 * exception is shown in a message box and written to the log, not thrown on, so the caller cannot
 * tell a failed read from an empty one except by the list contents. The reader and command are
 * released in the finally block, while the connection is kept in the class field cn.
 */
using System;
using System.Collections.Generic;
using Weldano;
using ABM6_Invoice.Defination;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// LstInvoice must already exist, because rows are appended with Add and the list is never
        /// cleared. A second call therefore adds to what is already there. If a row fails to
        /// convert, the invoices read before it stay in the list. ObjInvoiceFilter is dereferenced
        /// on every path, so it must not be null.
        /// </summary>
        public void ReadAll_ReturnInvoiceList_Inventory(ref List<Invoice> LstInvoice, InvoiceFilter ObjInvoiceFilter)
        {
            // The command and reader are declared outside the try so the finally block can reach
            // them; they stay null if the failure comes before they are created, which is why
            // finally checks them.
            MySql.Data.MySqlClient.MySqlCommand cmd = null;
            MySql.Data.MySqlClient.MySqlDataReader dr = null;
            try
            {
                // The connection is stored in the shared field cn, which the command below uses,
                // and this method does not close it.
                cn = objCmp.ConnectForReader(0);
                
                string stmt;

                int cnt = 0;

                stmt = "";
                cnt = stmt.Length;
                cnt = cnt - 1;

                string strFromDay, strFromMonth, strFromYear;
                string strToDay, strToMonth, strToYear;
                string strFromDate, strToDate;

                strFromDay = ObjInvoiceFilter.FromDate.Day.ToString();
                strFromMonth = ObjInvoiceFilter.FromDate.Month.ToString();
                strFromYear = ObjInvoiceFilter.FromDate.Year.ToString();

                strToDay = ObjInvoiceFilter.ToDate.Day.ToString();
                strToMonth = ObjInvoiceFilter.ToDate.Month.ToString();
                strToYear = ObjInvoiceFilter.ToDate.Year.ToString();

                // The yyyy-MM-dd format drops the time of day, and the SQL compares
                // date(M.IM_Date), so both ends of the range cover whole days. For example, a
                // ToDate with any time on a given day still takes in an invoice stamped at 23:59
                // on that day.
                strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // Each parameter is added only in the same branch that writes its placeholder into
                // stmt, so the command never carries a placeholder without a value or a value
                // without a placeholder.
                List<MySql.Data.MySqlClient.MySqlParameter> sqlParams = new List<MySql.Data.MySqlClient.MySqlParameter>();
                
                // The outer select wraps the filtered invoice query as A, so the two left joins at
                // the end can be applied after the filters. The aliases CustName, AgentName, City,
                // SalesAcc and HasteName are the column names the reader loop looks up later.
                stmt = " select * from ";
                stmt = stmt + "(select * from  (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName HasteName  ";
                // The comma-separated tables act as inner joins. An invoice is returned only when
                // its customer, agent, sales account and haste all have account_master rows and
                // the customer has an account_detail row. Each extra account_detail row for the
                // same customer yields one more output row for that invoice.
                stmt = stmt + "  from invoice_master M , account_master A, account_master B,account_detail C,account_master D,account_master E, ";
                // Tb gives one row per IT_Id, with the piece and metre sums of that invoice's
                // transaction lines. Because Tb is inner-joined on IT_Id = IM_Id, an invoice with
                // no invoice_transaction rows does not appear.
                stmt = stmt + " (select sum(IT_Pcs) Pcs ,sum(IT_Mtrs) Mtrs,It_Id from invoice_transaction group by IT_Id ) Tb ";
                stmt = stmt + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  and E.AM_AccId = M.IM_HasteId and Tb.IT_Id = M.IM_Id ";

                // A null flag and any flag other than "T" both give the same plain date-range
                // condition, so only the exact value "T" switches to the month-based form.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The opening parenthesis here is closed only by the text added in the
                        // month branch below. The date range and the month condition are joined by
                        // OR inside it, so the whole group acts as one AND term.
                        stmt = stmt + " And (date(M.IM_Date) BETWEEN('" + strFromDate + "') and ('" + strToDate + "')";

                        // With AmiMonthId 0 the month range is 1 to 12, which holds for every
                        // non-null IM_Date, so in that case the group keeps all dated invoices
                        // whatever the from and to dates are.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            stmt = stmt + "  or month(M.IM_Date)  between ('1') and ('12')  ) ";                      
                        }
                        else
                        {
                            // Only the month numbers of the two filter dates are used here. For
                            // example, FromDate in March and ToDate in May give month 3 to 5 in
                            // any year. The month numbers are quoted strings, which MySQL converts
                            // to numbers when comparing with month().
                            stmt = stmt + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";  
                        }
                    }
                    else
                    {
                        stmt = stmt + " and date(M.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";    
                    }
                }
                else
                { 
                    stmt = stmt + " and date(M.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";
                }

                // FilterAccType is compared through its string form. CustId holds the account id
                // for whichever role is chosen, and a value of 0 means no account filter. Any type
                // other than Customer, Agent or Haste adds no account condition at all.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        stmt = stmt + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        stmt = stmt + " and M.IM_AgentId=" + ObjInvoiceFilter.CustId;
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste")
                {
                    if (ObjInvoiceFilter.CustId != 0)
                    {
                        stmt = stmt + " and M.IM_HasteId=" + ObjInvoiceFilter.CustId;
                    }
                }

                // A null or empty InvType leaves invoices of every prefix.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    stmt = stmt + " and M.IM_Prefix = @InvType";
                    sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }

                // This suffix condition is always added, whatever the filter says, so only 'SR'
                // invoices are ever returned.
                stmt = stmt + " and M.IM_Suffix = 'SR'";

                // The range is applied whenever InvoiceNo's string form is non-empty, but its
                // bounds come from strStartNum and strEndNum, with null bounds sent as empty
                // strings. IM_InvoiceNo is compared with these string values.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    stmt = stmt + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                // The literal text "null" is a sentinel that selects invoices whose LR number is a
                // single space. Any other non-empty value is a prefix match. For example, "LR12"
                // becomes "LR12%" and also matches "LR123". A null LRNo passes the != "" test and
                // becomes "%", which matches every non-null LR number.
                if (ObjInvoiceFilter.LRNo != "")
                {
                    if (ObjInvoiceFilter.LRNo == "null")
                    {
                        stmt = stmt + " and M.IM_LRNo  = ' ' ";
                    }
                    else
                    {
                        stmt = stmt + " and M.IM_LRNo like @LRNo";
                        sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                    }
                }

                // TransportName follows the same rules as LRNo: an empty string adds no filter,
                // "null" matches a single space, and any other value needs an exact match, not a
                // prefix match.
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    if (ObjInvoiceFilter.TransportName == "null")
                    {
                        stmt = stmt + " and M.IM_Transport  = ' ' ";
                    }
                    else
                    {
                        stmt = stmt + " and M.IM_Transport = @Transport";
                        sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                    }
                }

                // -1 is the "no bound" value for both amount limits. Both limits are inclusive, so
                // AmountFrom 1000 with AmountTo 5000 keeps bills of exactly 1000 and exactly 5000.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    stmt = stmt + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    stmt = stmt + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }

                // A null or empty CashCredit adds no condition. Any other value must match
                // IM_CashCredit exactly.
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    stmt = stmt + " and M.IM_CashCredit = @CashCredit";
                    sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                // The city filter applies to the customer's account_detail row. "null" matches a
                // single space. A null City passes the != "" test and is sent as an empty string
                // through the ?? fallback.
                if (ObjInvoiceFilter.City != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        stmt = stmt + " and C.AD_City  = ' ' ";
                    }
                    else
                    {
                        stmt = stmt + " and C.AD_City = @City";
                        sqlParams.Add(new MySql.Data.MySqlClient.MySqlParameter("@City", ObjInvoiceFilter.City ?? ""));
                    }
                }

                // Only positive ids filter, so 0 or a negative SalesId or UserId means all. The id
                // is written as a quoted literal, which MySQL compares as a number against the id
                // column.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    stmt = stmt + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    stmt = stmt + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }

                // "Y" keeps invoices marked as received. Any other non-empty value uses != 'Y',
                // and in SQL that comparison is not true for rows whose IM_RcvdChallan is NULL, so
                // those rows are dropped as well.
                if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                {
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                    {
                        stmt = stmt + " and M.IM_RcvdChallan = 'Y'";
                    }
                    else
                    {
                        stmt = stmt + " and M.IM_RcvdChallan != 'Y'";
                    }
                }


                // Only the value "Due Bills" adds a condition; any other BillType adds nothing.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // An invoice's due day is IM_Date plus IM_PymtDays days. For example, with
                        // 30 payment days the invoice is kept once its date is at least 30 days
                        // before DueDate. MySQL accepts the slash-separated date literal.
                        stmt = stmt + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                // This closes the filtered subquery as IM. The left join brings in one IT_RefId
                // per invoice that is referenced by at least one invoice_transaction row of type
                // 'AC', and leaves it NULL otherwise. The grouping keeps one row per referenced
                // invoice. The result is named A for the next join.
                stmt = stmt + "   ) IM   left join (select IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT on  IM.IM_Id = IT.IT_RefId)A ";               

                // B sums the quantities of cleared ('T'), incoming ('+') stock_master rows of
                // voucher type 'SR' for each S_Id. Because the sign is fixed to '+', grouping by
                // S_Id and sign still gives one row per S_Id. An invoice with no such stock rows
                // gets a NULL Rcvdmtrs.
                stmt = stmt + " left join (Select sum(S_Qty) Rcvdmtrs,S_Id from stock_master where S_Qtysign = '+' and S_Cleared = 'T' and s_voucherType = 'SR'   group by S_Id,S_QtySign) B  On B.S_Id = A.IM_ID ";              

                // The sort columns use the outer alias A because the columns are only visible
                // through it at this level.
                stmt = stmt + "   Order by A.IM_date, A.IM_InvoiceNo  ";

                cmd = new MySql.Data.MySqlClient.MySqlCommand(stmt, this.cn);
                // Every parameter in the list has a matching placeholder in stmt. When no optional
                // filter applied, the array is empty and the command runs with no parameters.
                cmd.Parameters.AddRange(sqlParams.ToArray());

                // Each row read produces exactly one new Invoice. Column values go through
                // ToString, and for DBNull that gives an empty string. The guarded columns below
                // skip the assignment when the value is empty. Unguarded numeric or date columns
                // that hold NULL make the conversion throw, which ends the loop and goes to the
                // catch block.
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Invoice ObjInvoice = new Invoice();
                    // The id is read as Int64, while most other ids in the row are read as Int32.
                    ObjInvoice.Id__IM_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    ObjInvoice.MacId__IM_MacId = System.Convert.ToInt32(dr["IM_MacId"].ToString());
                    ObjInvoice.RecordId__IM_RecId = System.Convert.ToInt32(dr["IM_RecId"].ToString());
                    ObjInvoice.UserId__IM_UserId = System.Convert.ToInt32(dr["IM_UserId"].ToString());
                    ObjInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    // A NULL tax type or invoice type leaves the property at its Invoice default
                    // instead of failing the conversion.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        ObjInvoice.TaxTypeId__IM_TaxTypeId = System.Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = System.Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    ObjInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ObjInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ObjInvoice.Year__IM_Year = dr["IM_Year"].ToString();
                    ObjInvoice.InvNo__IM_InvNo = System.Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Pcs and Mtrs come from the Tb sums, and RcvdMtrs from the stock join B.
                    // RcvdMtrs is empty when no cleared stock row matched, and RcvdQty then keeps
                    // its default.
                    if (dr["Pcs"] != null && dr["Pcs"].ToString() != "")
                    {
                        ObjInvoice.TotalQty =System.Convert.ToDouble(dr["Pcs"].ToString());
                    }                    
                    if (dr["Mtrs"] != null && dr["Mtrs"].ToString() != "")
                    {
                        ObjInvoice.Mtrs__IM_Mtrs = System.Convert.ToDouble(dr["Mtrs"].ToString());
                    }
                    if (dr["RcvdMtrs"] != null && dr["RcvdMtrs"].ToString() != "")
                    {
                        ObjInvoice.RcvdQty = System.Convert.ToDouble(dr["RcvdMtrs"].ToString());
                    }
                    // Dates are converted back from their string form with Convert.ToDateTime,
                    // which parses using the current culture.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        ObjInvoice.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = System.Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    ObjInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    ObjInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        ObjInvoice.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    ObjInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        ObjInvoice.LRDate__IM_LRDate = System.Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    ObjInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    ObjInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    ObjInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // NoOfBale is parsed with int.Parse and has no empty-value guard, so a NULL
                    // bale count makes the whole read fail.
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    ObjInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    ObjInvoice.PartyId__IM_CPartyId = System.Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    ObjInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    ObjInvoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName and City come from the joined account tables, not from
                    // invoice_master.
                    ObjInvoice.CustName = dr["CustName"].ToString();                    
                    ObjInvoice.City = dr["City"].ToString();
                    ObjInvoice.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    ObjInvoice.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    ObjInvoice.SalesAccName = dr["SalesAcc"].ToString();
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        ObjInvoice.Tax1AccId__IM_Tax1AccId = System.Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        ObjInvoice.Tax2AccId__IM_Tax2AccId = System.Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    ObjInvoice.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    ObjInvoice.AgentId__IM_AgentId = System.Convert.ToInt32(dr["IM_AgentId"].ToString());
                    ObjInvoice.AgentName = dr["AgentName"].ToString();
                    ObjInvoice.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ObjInvoice.HasteId__IM_HasteId = System.Convert.ToInt32(dr["IM_HasteId"].ToString());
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
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    ObjInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    ObjInvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    ObjInvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    ObjInvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    ObjInvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    ObjInvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    ObjInvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    ObjInvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    ObjInvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    ObjInvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    ObjInvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    ObjInvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    ObjInvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    ObjInvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    ObjInvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    ObjInvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    ObjInvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    ObjInvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    ObjInvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    ObjInvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    ObjInvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    ObjInvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    ObjInvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    ObjInvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    ObjInvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    ObjInvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    ObjInvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    ObjInvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    ObjInvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    ObjInvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    ObjInvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    ObjInvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    ObjInvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    ObjInvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    ObjInvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    ObjInvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    ObjInvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    ObjInvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    ObjInvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    ObjInvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    ObjInvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    ObjInvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    ObjInvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    ObjInvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    ObjInvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    ObjInvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    ObjInvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    ObjInvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    ObjInvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    ObjInvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    ObjInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dr["IM_TotalAmt06"].ToString());

                    ObjInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(dr["IM_RndOff"].ToString());
                    ObjInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(dr["IM_BillAmt"].ToString());                    
                    // The nine Chrg amounts and NetAmt are read only when ReceivedAmount on this
                    // new object is already positive. Otherwise those properties keep whatever the
                    // Invoice constructor sets.
                    if (ObjInvoice.ReceivedAmount > 0)
                    {
                        ObjInvoice.Chrg1Amt__IM_Chrg1Amt = System.Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        ObjInvoice.Chrg2Amt__IM_Chrg2Amt = System.Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        ObjInvoice.Chrg3Amt__IM_Chrg3Amt = System.Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        ObjInvoice.Chrg4Amt__IM_Chrg4Amt = System.Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        ObjInvoice.Chrg5Amt__IM_Chrg5Amt = System.Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        ObjInvoice.Chrg6Amt__IM_Chrg6Amt = System.Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        ObjInvoice.Chrg7Amt__IM_Chrg7Amt = System.Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        ObjInvoice.Chrg8Amt__IM_Chrg8Amt = System.Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        ObjInvoice.Chrg9Amt__IM_Chrg9Amt = System.Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        ObjInvoice.NetAmt__IM_NetAmt = System.Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }
                    // ReceivedClear is set to "T" only on an exact double equality between the
                    // bill amount and ReceivedAmount. It is left unchanged otherwise.
                    if (ObjInvoice.BillAmt__IM_BillAmt == ObjInvoice.ReceivedAmount)
                    {
                        ObjInvoice.ReceivedClear = "T";
                    }
                    ObjInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId and PymtDays have no empty-value guard, so NULL in either column
                    // makes the read fail.
                    ObjInvoice.VoucherId__IM_VoucherId = System.Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    ObjInvoice.PymtDays__IM_PymtDays = System.Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    ObjInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // An empty or NULL challan id list leaves ChallanId at its default instead of
                    // setting it to an empty string.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        ObjInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    ObjInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    ObjInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    ObjInvoice.RcvdChallan__IM_RcvdChallan = dr["IM_RcvdChallan"].ToString();

                    // A NULL commission percentage leaves the property at its default instead of
                    // setting it to zero.
                    if (dr["IM_AgentCommPer"] != null && dr["IM_AgentCommPer"].ToString() != "")
                    {
                        ObjInvoice.AgentCommPer__IM_AgentCommPer = System.Convert.ToDouble(dr["IM_AgentCommPer"].ToString());
                    }

                    // IT_RefId is non-empty only when the 'AC' left join found a transaction that
                    // references this invoice. In that case GenerateComm is marked "T"; otherwise
                    // it is left at its default.
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                    {
                        long refId =  System.Convert.ToInt64(dr["IT_RefId"].ToString());
                        if (refId == ObjInvoice.Id__IM_Id)
                        {
                            ObjInvoice.GenerateComm = "T";                          
                        }
                    }

                    LstInvoice.Add(ObjInvoice);
                }
                
                // The reader is closed here when the read succeeds. On every path the finally
                // block closes the reader and disposes the command.
                dr.Close();
            }
            catch (Exception ex)
            {
                // The message joins the class name, this method's name, the exception text and its
                // source. MessageBox.Show blocks until the user dismisses it, and only then is the
                // message logged. The return still runs the finally block, and the caller gets no
                // exception.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
            finally
            {
                if (dr != null) dr.Close();
                if (cmd != null) cmd.Dispose();
            }
        }

    }
}
