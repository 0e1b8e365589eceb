/*
 * Builds and runs one MySQL query that lists purchase invoices with their summed line quantity,
 * customer name, sales account name, city and summed 'P' receipts, and turns each row into a
 * Purchase. The method opens a reader connection through objCmp into the shared field cn, then
 * grows the SQL text one filter field at a time, collecting MySqlParameter objects in step for the
 * clauses that use placeholders. The filtered invoice rows form a derived table that is
 * left-joined to receipts, so invoices with no receipts still appear. While reading, it works out
 * the received amount, the pending amount and the cleared mark from the bill amount and the
 * receipt sum. On any exception it builds a message into the shared LogMessage field, shows it in
 * a dialog, writes it to the log through oGlobal and returns null instead of a list.
 */
namespace ABM6_Invoice.DataLayer
{
    #region Using
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using MySql.Data.MySqlClient;
    using LorraTor;
    using Weldano;
    using ABM6_Invoice.Defination;
    using System.Windows.Forms;
    #endregion

    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns the matching invoices ordered by date, then by invoice number. The list is empty
        /// when nothing matches and null when anything throws, so callers must test for null. The
        /// filter object can be changed by this call, because the "null" markers for LRNo, OrderNo
        /// and CustRefNo are reset to empty strings on it.
        /// </summary>
        public List<Purchase> ReadAll_InvoiceListForEvtaria(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // cn is a field of the partial class, so the connection opened here is the one the
                // command below runs on.
                cn = objCmp.ConnectForReader(0);
                List<Purchase> mInvoiceList = new List<Purchase>();
                // Only the clauses that use @ placeholders add an entry here. Each name added must
                // match its placeholder in qry, or the command fails when it executes.
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                // -------Start Query For Query For Invoice List ------//
                string qry = "";

                // Both bounds are formatted as text for literal SQL comparison. Some branches also
                // read FromDate.Month and ToDate.Month directly.
                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // A derived table over purchase_master IM, with account_master used twice: A
                // supplies the customer name and B the sales account name. City comes from
                // account_detail C. The joins are equality tests in the WHERE clause, so an
                // invoice with no matching account or detail row is left out.
                qry += " select * from (select  IM.*,IT.* , A.Am_AccName CustName ,B.AM_AccName SalesAccName, C.AD_City City ";
                // IT sums It_Pcs per invoice into OrderQty, so an invoice with no
                // purchase_transaction rows has no IT row and is left out of the result.
                qry += "  from purchase_master IM  ,(select sum(It_Pcs)OrderQty ,IT_ID  from purchase_transaction group by it_id)IT, ";
                qry += "  account_master A, account_master B,account_detail C  ";
                // Every later condition starts with AND or And, so it extends this WHERE clause
                // inside the derived table.
                qry += "  WHERE  IM_CustId=A.AM_AccId and   IM.IM_ID = IT.IT_ID  and  IM.IM_SalesAccId= B.Am_AccId and  IM.IM_CustId = C.AD_AccId  ";

                // An empty CashCredit means no cash/credit filter. Any other value must equal
                // IM_CashCredit exactly.
                if (ObjInvoiceFilter.CashCredit != "")
                {
                    qry += " AND  IM.IM_CashCredit = @CashCredit";
                    parameters.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                // Flag "D" keeps invoices whose due date, the invoice date plus IM_Pymtdays days,
                // is on or before DueDate. For example, with 30 payment days an invoice qualifies
                // once its date plus 30 days is not later than DueDate.
                if (ObjInvoiceFilter.Flag == "D")
                {
                    qry += " AND date_add( IM.im_date,interval  IM.im_Pymtdays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "'  ";
                }

                // The date filter has three shapes: LastYearFlag "T", any other non-null
                // LastYearFlag, and null. The last two build the same clauses.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // With "T", rows pass if their date is within the range OR their month
                        // satisfies the month test added next. The closing parenthesis is in the
                        // month clause, so both parts form one condition.
                        qry += " And (IM.IM_Date BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";
                        // An AmiMonthId of 0 tests months 1 to 12, which any non-null IM_Date
                        // meets, so in that case the date range has no effect on which rows are
                        // kept.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            qry += "  or month(IM.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Otherwise only the month numbers of the two bounds are used, from
                            // any year. For example, From in month 4 and To in month 6 admits rows
                            // in months 4 to 6 of every year. If From's month is greater than
                            // To's, as with 11 and 2, the BETWEEN matches no month.
                            qry += "  or month(IM.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // When the requested range lies inside the company's FromDate..ToDate,
                        // rows are also limited to objCmp.CurrentYear in IM_Year. A range that
                        // reaches outside that period is filtered by dates alone.
                        if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                        {
                            qry += " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        // date() drops any time of day from IM_Date, so rows timed later on the
                        // ToDate day still fall inside the range.
                        qry += " and  date(IM.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";
                    }
                }
                else
                {
                    // This is the same year-and-range logic as the non-"T" branch above, applied
                    // when LastYearFlag is null.
                    if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                    {
                        qry += " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    qry += " and  date(IM.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";
                }
                // A CustId of 0 means all customers. Any other value must equal IM_CustId.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    qry += " and IM.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                // A SalesId of 0 means all sales accounts.
                if (ObjInvoiceFilter.SalesId != 0)
                {
                    qry += " and IM_SalesAccId=" + ObjInvoiceFilter.SalesId;
                }

                // InvoiceNo only decides whether the range applies. The bounds come from
                // strStartNum and strEndNum and are both inclusive.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    qry += " and IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }

                // The text "null", in any case, selects invoices with an empty LRNo. The filter's
                // LRNo is reset to "" first, so the clause compares with an empty string. Any
                // other non-empty value is a prefix match, so "AB" matches "AB12" and "AB".
                if (ObjInvoiceFilter.LRNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.LRNo = "";
                    qry += " and IM.IM_LRNo = '" + ObjInvoiceFilter.LRNo + "'";
                }
                else if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    qry += " and IM.IM_LRNo like CONCAT(@LRNo, '%')";
                    parameters.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                }

                // The text "null" selects customers whose city is empty. Unlike LRNo, the City
                // value on the filter is left unchanged. Any other non-empty value must match the
                // city exactly.
                if (ObjInvoiceFilter.City.ToLower() == "null")
                {
                    qry += " and C.AD_City = '' ";
                }
                else if (ObjInvoiceFilter.City.ToString() != "")
                {
                    qry += " and C.AD_City = @City";
                    parameters.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                }

                // The same pattern as LRNo applies: "null" resets OrderNo to "" and selects empty
                // order numbers, and other non-empty text is a prefix match.
                if (ObjInvoiceFilter.OrderNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.OrderNo = "";
                    qry += " and IM.IM_OrderNo = '" + ObjInvoiceFilter.OrderNo + "'";
                }
                else if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo != "")
                {
                    qry += " and IM.IM_OrderNo like CONCAT(@OrderNo, '%')";
                    parameters.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.OrderNo));
                }

                // A null TransportName applies no transport filter, "null" selects an empty
                // transport, and any other non-empty text must match exactly.
                if (ObjInvoiceFilter.TransportName != null)
                {
                    if (ObjInvoiceFilter.TransportName.ToLower() == "null")
                    {
                        qry += " and IM.im_transport = '' ";
                    }
                    else if (ObjInvoiceFilter.TransportName.ToString() != "")
                    {
                        qry += " and IM.im_transport = @TransportName";
                        parameters.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName));
                    }
                }

                // -1 disables each amount bound, so 0 is a real bound. For example, AmountFrom
                // 1000 with AmountTo -1 keeps bills of 1000 and above. Both bounds are inclusive.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    qry += " and IM.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    qry += " and IM.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }

                // The same pattern as LRNo applies: "null" resets CustRefNo to "" and selects
                // empty references, and other non-empty text is a prefix match.
                if (ObjInvoiceFilter.CustRefNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.CustRefNo = "";
                    qry += " AND IM.IM_CustRefNo = '" + ObjInvoiceFilter.CustRefNo + "'";
                }
                else if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo != "")
                {
                    qry += " AND IM.IM_CustRefNo like CONCAT(@CustRefNo, '%')";
                    parameters.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo));
                }
                // Only a positive UserId filters by user. 0 or a negative value keeps every user's
                // invoices.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    qry += " and IM.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }
                // This closes the derived table A and left-joins receipts from reference with
                // R_RefType 'P', summed per R_RefId. Because the join is a left join, an invoice
                // with no receipt rows is kept with NULL in RcvdAmount and R_Date.
                qry += "  ) A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId from reference where  R_RefType = 'P' group by R_RefId) b on A.IM_Id = b.R_REfId ";

                // The columns are qualified with A because at this level they come from the
                // derived table.
                qry += " Order by  A.IM_Date ,A.IM_InvoiceNo ";
                // -------End Query For Query For Invoice List ------//
                MySqlCommand command = new MySqlCommand(qry, cn);
                // The parameters collected above are attached here. Values that were written
                // straight into qry need no entry.
                command.Parameters.AddRange(parameters.ToArray());

                // The reader streams the rows in query order, and each row becomes one Purchase.
                MySqlDataReader dr = command.ExecuteReader();
                while (dr.Read())
                {
                    Purchase mPurchase = new Purchase();

                    // Columns converted without a test must hold a value: a NULL reads as an empty
                    // string, Convert then throws, and the whole call ends in the catch and
                    // returns null.
                    mPurchase.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    mPurchase.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    mPurchase.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    mPurchase.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    mPurchase.Type__IM_Type = dr["IM_Type"].ToString();
                    mPurchase.Year__IM_Year = dr["IM_Year"].ToString();
                    // NULL comes back as DBNull, whose text is empty, so the empty-text test is
                    // what skips a NULL. The property is then left unset.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        mPurchase.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        mPurchase.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    mPurchase.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    mPurchase.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    mPurchase.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // OrderQty is the per-invoice sum of It_Pcs from the IT subquery. It is also
                    // stored as TotalQuntityBill further down.
                    mPurchase.InvQty = Convert.ToDouble(dr["OrderQty"].ToString());
                    // The date columns use the same empty-text guard, so a NULL date leaves its
                    // property unset instead of throwing.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        mPurchase.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    mPurchase.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        mPurchase.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    mPurchase.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        mPurchase.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    mPurchase.ChallanId__IM_ChallanIds = dr["im_challanids"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        mPurchase.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    mPurchase.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        mPurchase.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    mPurchase.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    mPurchase.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    mPurchase.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse fails on an empty string just as Convert does, so IM_NoOfBale must
                    // not be NULL.
                    mPurchase.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    mPurchase.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    mPurchase.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    //---- Customer info ---//
                    mPurchase.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    // IM_CustId is also the key that joined A and C, so it is non-null for every
                    // row that reaches here.
                    mPurchase.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName and City are aliases defined in the inner select, from account A
                    // and account_detail C.
                    mPurchase.CustName = dr["CustName"].ToString();
                    mPurchase.City = dr["City"].ToString();
                    mPurchase.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());

                    mPurchase.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        mPurchase.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        mPurchase.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    mPurchase.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    mPurchase.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // SalesAccName is the B account's name, matched on IM_SalesAccId.
                    mPurchase.SalesAccName = dr["SalesAccName"].ToString();
                    mPurchase.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    mPurchase.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    mPurchase.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    mPurchase.From__IM_From = dr["IM_From"].ToString();
                    mPurchase.To__IM_To = dr["IM_To"].ToString();
                    mPurchase.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    mPurchase.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    mPurchase.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    mPurchase.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    mPurchase.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    mPurchase.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    mPurchase.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    mPurchase.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    mPurchase.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    mPurchase.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    mPurchase.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    mPurchase.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // In the charge and tax blocks, the Desc and Perc columns are kept as text,
                    // and only the Amt columns and the running totals become doubles. Each of
                    // those numeric columns must be non-null.
                    mPurchase.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    mPurchase.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    mPurchase.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    mPurchase.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    mPurchase.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    mPurchase.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    mPurchase.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    mPurchase.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    mPurchase.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    mPurchase.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    mPurchase.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    mPurchase.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    mPurchase.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    mPurchase.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    mPurchase.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    mPurchase.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    mPurchase.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    mPurchase.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    mPurchase.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    mPurchase.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    mPurchase.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    mPurchase.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    mPurchase.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    mPurchase.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    mPurchase.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    mPurchase.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    mPurchase.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    mPurchase.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    mPurchase.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    mPurchase.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    mPurchase.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    mPurchase.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    mPurchase.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    mPurchase.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    mPurchase.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    mPurchase.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    mPurchase.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    mPurchase.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    mPurchase.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    mPurchase.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    mPurchase.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    mPurchase.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    mPurchase.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    mPurchase.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    mPurchase.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    mPurchase.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    mPurchase.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    mPurchase.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    mPurchase.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    mPurchase.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    mPurchase.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    mPurchase.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    mPurchase.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    mPurchase.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    mPurchase.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    mPurchase.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    mPurchase.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    mPurchase.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    mPurchase.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    mPurchase.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    mPurchase.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    mPurchase.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    mPurchase.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    mPurchase.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    mPurchase.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    mPurchase.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    mPurchase.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    mPurchase.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    mPurchase.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    mPurchase.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    mPurchase.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    mPurchase.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    mPurchase.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    mPurchase.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    mPurchase.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    mPurchase.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    mPurchase.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    mPurchase.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    mPurchase.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    mPurchase.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    mPurchase.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    mPurchase.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    mPurchase.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // RcvdAmount is NULL when the left join found no receipts, and that case is
                    // stored as 0.
                    if (dr["RcvdAmount"] != null && dr["RcvdAmount"].ToString() != "")
                    {
                        mPurchase.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                    }
                    else
                    {
                        mPurchase.ReceivedAmount = 0;
                    }
                    // R_Date is only set when receipts exist. Otherwise ReceivedDate keeps its
                    // default.
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        mPurchase.ReceivedDate = Convert.ToDateTime(dr["R_Date"].ToString());
                    }

                    // Chrg1Amt to Chrg9Amt and NetAmt are read only for invoices with a positive
                    // receipt sum. Other invoices leave these properties unset, and their columns
                    // are not converted.
                    if (mPurchase.ReceivedAmount > 0)
                    {
                        mPurchase.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        mPurchase.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        mPurchase.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        mPurchase.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        mPurchase.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        mPurchase.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        mPurchase.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        mPurchase.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        mPurchase.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        mPurchase.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }

                    // PendingAmount is only computed when some amount was received. For example, a
                    // bill of 5000 with 3000 received gives 2000. With no receipts it is left
                    // unset rather than set to the bill amount.
                    if (mPurchase.ReceivedAmount != 0)
                    {
                        mPurchase.PendingAmount = mPurchase.BillAmt__IM_BillAmt - mPurchase.ReceivedAmount;
                    }
                    // An exact match marks the invoice cleared with "T". For example, a bill of
                    // 5000 with 5000 received qualifies, and so does a bill of 0 with no receipts,
                    // since ReceivedAmount is then 0. Otherwise ReceivedClear is not set here.
                    if (mPurchase.BillAmt__IM_BillAmt == mPurchase.ReceivedAmount)
                    {
                        mPurchase.ReceivedClear = "T";
                    }

                    mPurchase.TotalQuntityBill = Convert.ToDouble(dr["OrderQty"].ToString());

                    mPurchase.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    mPurchase.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    mPurchase.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());

                    mPurchase.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        mPurchase.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }

                    mPurchase.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    mPurchase.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // The delivery date follows the same NULL guard as the other dates.
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        mPurchase.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }

                    int tempPymtDays = 0;
                    tempPymtDays = mPurchase.PymtDays__IM_PymtDays;

                    // The Purchase is added only after every conversion in the row has succeeded,
                    // so a failing row never leaves a partial entry behind.
                    mInvoiceList.Add(mPurchase);
                }
                // The reader is closed before returning, because a MySQL connection allows only
                // one open reader at a time.
                dr.Close();
                return mInvoiceList;
            }
            catch (Exception err)
            {
                // The message names the runtime class and this method, found by reflection, plus
                // the exception text and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // MessageBox.Show is modal, so the caller waits until the user dismisses the
                // dialog before the error is logged and null is returned.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }
    }
}
