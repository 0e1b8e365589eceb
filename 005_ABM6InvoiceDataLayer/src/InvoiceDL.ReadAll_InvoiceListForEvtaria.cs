/*
 * Reads invoices for a listing by building one MySQL query from an InvoiceFilter, running it on
 * the connection from objCmp.ConnectForReader, and mapping each row to an
 * ABM6_Invoice.Defination.Invoice. The query joins invoice_master to per-invoice piece totals, to
 * two account_master rows (customer name and sales account name) and to two account_detail rows
 * (customer city and sales account tax form). It then left-joins summed receipts from reference.
 * Filter fields become AND clauses, some bound as parameters and some written into the text, and
 * several text fields treat the word "null" as a request for an empty column. Receipt totals then
 * set each invoice's received, pending and clear values, and any exception is logged, shown in a
 * message box and turned into a null result.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns matching invoices ordered by invoice date and then invoice number, or null when
        /// anything throws. The filter object is also changed: LRNo, OrderNo and CustRefNo given as
        /// "null" are reset to "", and a null FormRcvd becomes "". A caller that reuses the same
        /// filter sees those values afterwards.
        /// </summary>
        public List<ABM6_Invoice.Defination.Invoice> ReadAll_InvoiceListForEvtaria(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // cn is a field of the class, not a local, so the connection stays on that field
                // after the call, and the command below is bound to it.
                cn = objCmp.ConnectForReader();
                List<ABM6_Invoice.Defination.Invoice> arrlstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                List<MySqlParameter> lstParameters = new List<MySqlParameter>();
                string strSqlCommand = "";
                // The from and to dates are written into the SQL as yyyy-MM-dd text, while the due
                // date below uses yyyy/MM/dd; MySQL accepts both separators in date literals.
                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strTodate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // The outer select wraps the filtered invoice query as derived table A, so that
                // receipt totals can be left-joined afterwards. Inside it, IT.* adds OrderQty and
                // IT_ID to every invoice column.
                strSqlCommand = " select * from (select  IM.*,IT.* , A.Am_AccName CustName ,B.AM_AccName SalesAccName, C.AD_City City,SD.AD_TaxForm ";
                // IT sums It_Pcs per invoice, giving one row per invoice with its total pieces as
                // OrderQty; an invoice with lines of 10, 5 and 5 pieces gets OrderQty 20.
                strSqlCommand += "  from invoice_master IM  ,(select sum(It_Pcs)OrderQty ,IT_ID  from invoice_transaction group by it_id)IT, ";
                strSqlCommand += "  account_master A, account_master B,account_detail C,account_detail SD  ";
                // These are plain inner-join conditions, so an invoice comes back only when it has
                // at least one invoice_transaction row, its customer and sales account exist in
                // account_master, and both of them also have an account_detail row. C supplies the
                // customer's city and SD the sales account's tax form.
                strSqlCommand += "  WHERE  IM_CustId=A.AM_AccId and   IM.IM_ID = IT.IT_ID  and  IM.IM_SalesAccId= B.Am_AccId and  IM.IM_SalesAccId= SD.AD_AccId and  IM.IM_CustId = C.AD_AccId  ";
                // An empty CashCredit skips this filter; any other value is bound as a parameter
                // and must match IM_CashCredit exactly.
                if (ObjInvoiceFilter.CashCredit != "")
                {
                    strSqlCommand = strSqlCommand + " AND  IM.IM_CashCredit = @CashCredit";
                    lstParameters.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                // Flag "D" keeps invoices whose due day, the invoice date plus IM_Pymtdays days,
                // is on or before DueDate. An invoice with 30 payment days is kept once DueDate is
                // at least 30 days after its date.
                if (ObjInvoiceFilter.Flag == "D")
                {
                    strSqlCommand = strSqlCommand + " AND date_add( IM.im_date,interval  IM.im_Pymtdays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "'  ";
                }

                // A null LastYearFlag and any value other than "T" take the same path: the year
                // clause when the range fits the company period, then the inclusive date range.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // With "T", the date range is OR-ed with a month test inside one
                        // parenthesis, so a row passes if either part holds. With AmiMonthId 0 the
                        // month test is 1 to 12, which any valid date satisfies, so the date range
                        // then does not narrow the result. Otherwise the months of FromDate and
                        // ToDate bound it; for example, from-month 4 and to-month 6 admit April to
                        // June of any year.
                        strSqlCommand = strSqlCommand + " And (IM.IM_Date BETWEEN ('" + strFromDate + "') and ('" + strTodate + "')";
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                            strSqlCommand += "  or month(IM.IM_Date)  between ('1') and ('12')  ) ";
                        else
                            strSqlCommand +=
                                "  or month(IM.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('"
                                + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                    }
                    else
                    {
                        // The IM_Year clause is added only when the whole requested range lies
                        // inside LorraTor.Company.FromDate and ToDate. A range reaching outside
                        // that period is filtered by date alone, so invoices with other IM_Year
                        // values can match.
                        if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                        {
                            strSqlCommand = strSqlCommand + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        // date() strips any time part from IM_Date, so invoices timed during the
                        // to-date itself still fall inside the inclusive BETWEEN.
                        strSqlCommand = strSqlCommand + " and date(IM.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strTodate + "')";

                    }
                }
                else
                {
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        strSqlCommand = strSqlCommand + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSqlCommand = strSqlCommand + " and date(IM.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strTodate + "')";
                }
                // A CustId or SalesId of zero means no restriction; a nonzero id is written into
                // the SQL text as a number.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSqlCommand = strSqlCommand + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId;
                }
                if (ObjInvoiceFilter.SalesId != 0)
                {
                    strSqlCommand = strSqlCommand + " and IM_SalesAccId=" + ObjInvoiceFilter.SalesId;
                }
                // The test reads InvoiceNo, but the bounds come from strStartNum and strEndNum,
                // which are bound as parameters and compared inclusively against IM_InvoiceNo.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSqlCommand = strSqlCommand + " and IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    lstParameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }
                // The text "null", in any case, asks for invoices with an empty LR number: the
                // filter's LRNo is cleared first and then written into the clause, giving IM_LRNo
                // = ''. Any other non-empty value is a prefix match.
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.LRNo = "";
                    strSqlCommand = strSqlCommand + " and IM.IM_LRNo = '" + ObjInvoiceFilter.LRNo + "'";
                }
                else if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    strSqlCommand = strSqlCommand + " and IM.IM_LRNo like @LRNo";
                    // A percent sign is appended so that LIKE matches from the start: "AB" becomes
                    // "AB%", which finds AB12 and AB-7 but not XAB.
                    lstParameters.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }
                // City is lowered without a null check, so the filter must carry a non-null City.
                // "null" asks for customers whose account_detail city is empty, and other
                // non-empty text must match exactly.
                if (ObjInvoiceFilter.City.ToLower() == "null")
                {
                    strSqlCommand += " and C.AD_City = '' ";
                }
                else if (ObjInvoiceFilter.City.ToString() != "")
                {
                    strSqlCommand = strSqlCommand + " and C.AD_City = @City";
                    lstParameters.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                }
                // OrderNo follows the same "null" and prefix rules as LRNo, but ToLower is called
                // before any null test, so OrderNo must not be null; a null value ends in the
                // catch block with a null result.
                if (ObjInvoiceFilter.OrderNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.OrderNo = "";
                    strSqlCommand = strSqlCommand + " and IM.IM_OrderNo = '" + ObjInvoiceFilter.OrderNo + "'";
                }
                else if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo != "")
                {
                    strSqlCommand = strSqlCommand + " and IM.IM_OrderNo like @OrderNo";
                    lstParameters.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.OrderNo + "%"));
                }
                // A null TransportName skips this filter; "null" matches an empty im_transport,
                // and other non-empty text must match exactly.
                if (ObjInvoiceFilter.TransportName != null)
                {
                    if (ObjInvoiceFilter.TransportName.ToLower() == "null")
                    {
                        strSqlCommand += " and IM.im_transport = '' ";
                    }
                    else if (ObjInvoiceFilter.TransportName.ToString() != "")
                    {
                        strSqlCommand = strSqlCommand + " and IM.im_transport = @TransportName";
                        lstParameters.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName));
                    }
                }
                // A null FormRcvd is replaced on the filter object itself, so the three
                // comparisons below can call ToString on it.
                if (ObjInvoiceFilter.FormRcvd == null)
                    ObjInvoiceFilter.FormRcvd = "";
                // "A" keeps invoices whose sales account has a non-empty AD_TaxForm; it does not
                // look at whether a form was received.
                if (ObjInvoiceFilter.FormRcvd.ToString() == "A")//ALL
                {
                    strSqlCommand += " and SD.AD_TaxForm != ''";
                }
                if (ObjInvoiceFilter.FormRcvd.ToString() == "R")//RECEIVED
                {
                    strSqlCommand += " and IM.IM_RcvdForm = 'T' ";
                }
                if (ObjInvoiceFilter.FormRcvd.ToString() == "P")//PENDING
                {
                    // In SQL, a NULL IM_RcvdForm is neither equal nor unequal to 'T', so invoices
                    // with NULL there are left out of both the "R" and the "P" lists.
                    strSqlCommand += " and IM.IM_RcvdForm != 'T' ";
                }
                // -1 is the no-bound value for both amount limits. Any other number, zero
                // included, becomes an inclusive bound on IM_BillAmt, so AmountFrom 0 with
                // AmountTo 500 keeps bills from 0 to 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSqlCommand = strSqlCommand + " and IM.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSqlCommand = strSqlCommand + " and IM.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }


                // CustRefNo uses the same "null" and prefix rules as LRNo. Like OrderNo, it is
                // lowered before any null test, so it must be non-null.
                if (ObjInvoiceFilter.CustRefNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.CustRefNo = "";
                    strSqlCommand = strSqlCommand + " AND IM.IM_CustRefNo = '" + ObjInvoiceFilter.CustRefNo + "'";
                }
                else if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo != "")
                {
                    strSqlCommand = strSqlCommand + " AND IM.IM_CustRefNo like @CustRefNo";
                    lstParameters.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo + "%"));
                }
                // Only a positive UserId filters, and the id is compared as quoted text.
                if (ObjInvoiceFilter.UserId > 0)
                    strSqlCommand = strSqlCommand + " and IM.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";

                // b sums R_Amt over reference rows of type 'I' for each R_RefId. The left join
                // keeps invoices with no receipts, whose RcvdAmount, R_Clear and R_Date come back
                // NULL. R_Clear and R_Date are not aggregated, so for an invoice with several
                // receipts each comes from one of those rows rather than from a total.
                strSqlCommand = strSqlCommand + "  ) A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId from reference where  R_RefType = 'I' group by R_RefId) b on A.IM_Id = b.R_REfId ";
                // Both order columns are taken from derived table A, because the ordering runs
                // outside the subquery.
                strSqlCommand = strSqlCommand + " Order by  A.IM_Date ,A.IM_InvoiceNo ";
                MySqlCommand objCmd = new MySqlCommand(strSqlCommand, cn);
                // MySqlParameter binds by placeholder name, so the order of the list does not
                // matter, only that each name is added once, which each branch above ensures.
                objCmd.Parameters.AddRange(lstParameters.ToArray());
                // The using block disposes the reader when it ends, including when a row
                // conversion throws and control jumps to the catch.
                using (MySqlDataReader objSqlDataReader = objCmd.ExecuteReader())
                {
                while (objSqlDataReader.Read())
                {
                    ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                    // DBNull.ToString() gives "", so an unguarded Convert on a NULL column throws
                    // a FormatException. Every column converted without a guard must be non-null
                    // in every row; otherwise the whole call returns null instead of a partial
                    // list.
                    objInvoice.Id__IM_Id = Convert.ToInt64(objSqlDataReader["IM_Id"].ToString());
                    objInvoice.MacId__IM_MacId = Convert.ToInt32(objSqlDataReader["IM_MacId"].ToString());
                    objInvoice.RecordId__IM_RecId = Convert.ToInt32(objSqlDataReader["IM_RecId"].ToString());
                    objInvoice.UserId__IM_UserId = Convert.ToInt32(objSqlDataReader["IM_UserId"].ToString());
                    objInvoice.Type__IM_Type = objSqlDataReader["IM_Type"].ToString();
                    objInvoice.Year__IM_Year = objSqlDataReader["IM_Year"].ToString();
                    // A NULL column arrives as DBNull.Value rather than null, so it is the
                    // comparison with "" that skips NULL values and leaves the property at its
                    // default.
                    if (objSqlDataReader["IM_TaxTypeId"] != null && objSqlDataReader["IM_TaxTypeId"].ToString() != "")
                    {
                        objInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(objSqlDataReader["IM_TaxTypeId"].ToString());
                    }
                    if (objSqlDataReader["IM_InvoiceTypeId"] != null && objSqlDataReader["IM_InvoiceTypeId"].ToString() != "")
                    {
                        objInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(objSqlDataReader["IM_InvoiceTypeId"].ToString());
                    }
                    objInvoice.Prefix__IM_Prefix = objSqlDataReader["IM_Prefix"].ToString();
                    objInvoice.Suffix__IM_Suffix = objSqlDataReader["IM_Suffix"].ToString();
                    objInvoice.InvNo__IM_InvNo = Convert.ToInt32(objSqlDataReader["IM_InvNo"].ToString());

                    // Both InvQty and TotalQuntityBill take OrderQty, the summed pieces from IT.
                    objInvoice.InvQty = Convert.ToDouble(objSqlDataReader["OrderQty"].ToString());

                    if (objSqlDataReader["IM_Date"] != null && objSqlDataReader["IM_Date"].ToString() != "")
                    {
                        objInvoice.Date__IM_Date = Convert.ToDateTime(objSqlDataReader["IM_Date"].ToString());
                    }
                    objInvoice.InvoiceNumber__IM_InvoiceNo = objSqlDataReader["IM_InvoiceNo"].ToString();
                    if (objSqlDataReader["IM_EntryDate"] != null && objSqlDataReader["IM_EntryDate"].ToString() != "")
                    {
                        objInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(objSqlDataReader["IM_EntryDate"].ToString());
                    }
                    objInvoice.OrderNo__IM_OrderNo = objSqlDataReader["IM_OrderNo"].ToString();
                    if (objSqlDataReader["IM_OrderDate"] != null && objSqlDataReader["IM_OrderDate"].ToString() != "")
                    {
                        objInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(objSqlDataReader["IM_OrderDate"].ToString());
                    }
                    objInvoice.ChallanId__IM_ChallanIds = objSqlDataReader["im_challanids"].ToString();
                    if (objSqlDataReader["IM_ChallanDate"] != null && objSqlDataReader["IM_ChallanDate"].ToString() != "")
                    {
                        objInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(objSqlDataReader["IM_ChallanDate"].ToString());
                    }
                    objInvoice.LRNo__IM_LRNo = objSqlDataReader["IM_LRNo"].ToString();
                    if (objSqlDataReader["IM_LRDate"] != null && objSqlDataReader["IM_LRDate"].ToString() != "")
                    {
                        objInvoice.LRDate__IM_LRDate = Convert.ToDateTime(objSqlDataReader["IM_LRDate"].ToString());
                    }

                    objInvoice.CustRefNo__IM_CustRefNo = objSqlDataReader["IM_CustRefNo"].ToString();
                    objInvoice.OtherRef__IM_OtherRef = objSqlDataReader["IM_OtherRef"].ToString();
                    objInvoice.BaleNo__IM_BaleNo = objSqlDataReader["IM_BaleNo"].ToString();
                    objInvoice.ChallanNo__IM_ChallanNo = objSqlDataReader["IM_ChallanNo"].ToString();
                    objInvoice.NoOFBale__IM_NoOfBale = int.Parse(objSqlDataReader["IM_NoOfBale"].ToString());
                    objInvoice.CashCredit__IM_CashCredit = objSqlDataReader["IM_CashCredit"].ToString();
                    objInvoice.PartyId__IM_CPartyId = Convert.ToInt32(objSqlDataReader["IM_CPartyId"].ToString());
                    objInvoice.CustomerAdd__IM_CustAdd = objSqlDataReader["IM_CustAdd"].ToString();
                    objInvoice.CustomerId__IM_CustId = int.Parse(objSqlDataReader["IM_CustId"].ToString());
                    // CustName, City and SalesAccName come from the aliased join columns, not from
                    // invoice_master.
                    objInvoice.CustName = objSqlDataReader["CustName"].ToString();
                    objInvoice.City = objSqlDataReader["City"].ToString();
                    objInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(objSqlDataReader["IM_SPartyId"].ToString());
                    objInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(objSqlDataReader["IM_SalesAccId"].ToString());
                    if (objSqlDataReader["IM_Tax1AccId"] != null && objSqlDataReader["IM_Tax1AccId"].ToString() != "")
                    {
                        objInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(objSqlDataReader["IM_Tax1AccId"].ToString());
                    }
                    if (objSqlDataReader["IM_Tax2AccId"] != null && objSqlDataReader["IM_Tax2AccId"].ToString() != "")
                    {
                        objInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(objSqlDataReader["IM_Tax2AccId"].ToString());
                    }
                    objInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(objSqlDataReader["IM_SalesDrAccId"].ToString());
                    objInvoice.AgentId__IM_AgentId = Convert.ToInt32(objSqlDataReader["IM_AgentId"].ToString());
                    objInvoice.SalesAccName = objSqlDataReader["SalesAccName"].ToString();
                    objInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(objSqlDataReader["IM_SubAgentId"].ToString());
                    objInvoice.HasteId__IM_HasteId = Convert.ToInt32(objSqlDataReader["IM_HasteId"].ToString());
                    objInvoice.TransportName__IM_Transport = objSqlDataReader["IM_Transport"].ToString();
                    objInvoice.From__IM_From = objSqlDataReader["IM_From"].ToString();
                    objInvoice.To__IM_To = objSqlDataReader["IM_To"].ToString();
                    objInvoice.DeliveryAt__IM_DeliveryAt = objSqlDataReader["IM_DeliveryAt"].ToString();
                    objInvoice.Freight__IM_Freight = objSqlDataReader["IM_Freight"].ToString();
                    objInvoice.Weight__IM_Weight = objSqlDataReader["IM_Weight"].ToString();
                    objInvoice.Courier__IM_Courier = objSqlDataReader["IM_Courier"].ToString();
                    objInvoice.Insurance__IM_Insurance = objSqlDataReader["IM_Insurance"].ToString();
                    objInvoice.Rno__IM_RNo = objSqlDataReader["IM_Rno"].ToString();
                    objInvoice.Remarks1__IM_Remarks1 = objSqlDataReader["IM_Remarks1"].ToString();
                    objInvoice.Remarks2__IM_Remarks2 = objSqlDataReader["IM_Remarks2"].ToString();
                    objInvoice.Remarks3__IM_Remarks3 = objSqlDataReader["IM_Remarks3"].ToString();
                    objInvoice.Note1__IM_Note1 = objSqlDataReader["IM_Note1"].ToString();
                    objInvoice.Note2__IM_Note2 = objSqlDataReader["IM_Note2"].ToString();
                    objInvoice.Note3__IM_Note3 = objSqlDataReader["IM_Note3"].ToString();
                    // The charge blocks, tax blocks and running totals TotalAmt01 to TotalAmt06
                    // are copied as stored; nothing here recomputes them or checks them against
                    // one another. Perc fields stay text, while Amt fields are parsed as doubles.
                    objInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(objSqlDataReader["IM_TotalAmt01"].ToString());
                    objInvoice.Charges01Desc__IM_Charges01Desc = objSqlDataReader["IM_Charges01Desc"].ToString();
                    objInvoice.Charges01Perc__IM_Charges01Perc = objSqlDataReader["IM_Charges01Perc"].ToString();
                    objInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(objSqlDataReader["IM_Charges01Amt"].ToString());
                    objInvoice.Charges02Desc__IM_Charges02Desc = objSqlDataReader["IM_Charges02Desc"].ToString();
                    objInvoice.Charges02Perc__IM_Charges02Perc = objSqlDataReader["IM_Charges02Perc"].ToString();
                    objInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(objSqlDataReader["IM_Charges02Amt"].ToString());
                    objInvoice.Charges03Desc__IM_Charges03Desc = objSqlDataReader["IM_Charges03Desc"].ToString();
                    objInvoice.Charges03Perc__IM_Charges03Perc = objSqlDataReader["IM_Charges03Perc"].ToString();
                    objInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(objSqlDataReader["IM_Charges03Amt"].ToString());
                    objInvoice.Charges04Desc__IM_Charges04Desc = objSqlDataReader["IM_Charges04Desc"].ToString();
                    objInvoice.Charges04Perc__IM_Charges04Perc = objSqlDataReader["IM_Charges04Perc"].ToString();
                    objInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(objSqlDataReader["IM_Charges04Amt"].ToString());
                    objInvoice.Charges05Desc__IM_Charges05Desc = objSqlDataReader["IM_Charges05Desc"].ToString();
                    objInvoice.Charges05Perc__IM_Charges05Perc = objSqlDataReader["IM_Charges05Perc"].ToString();
                    objInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(objSqlDataReader["IM_Charges05Amt"].ToString());
                    objInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(objSqlDataReader["IM_TotalAmt02"].ToString());
                    objInvoice.Tax01Desc__IM_Tax01Desc = objSqlDataReader["IM_Tax01Desc"].ToString();
                    objInvoice.Tax01Perc__IM_Tax01Perc = objSqlDataReader["IM_Tax01Perc"].ToString();
                    objInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(objSqlDataReader["IM_Tax01Amt"].ToString());
                    objInvoice.Tax02Desc__IM_Tax02Desc = objSqlDataReader["IM_Tax02Desc"].ToString();
                    objInvoice.Tax02Perc__IM_Tax02Perc = objSqlDataReader["IM_Tax02Perc"].ToString();
                    objInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(objSqlDataReader["IM_Tax02Amt"].ToString());
                    objInvoice.Tax03Des__IM_Tax03Desc = objSqlDataReader["IM_Tax03Desc"].ToString();
                    objInvoice.Tax03Perc__IM_Tax03Perc = objSqlDataReader["IM_Tax03Perc"].ToString();
                    objInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(objSqlDataReader["IM_Tax03Amt"].ToString());
                    objInvoice.Tax04Desc__IM_Tax04Desc = objSqlDataReader["IM_Tax04Desc"].ToString();
                    objInvoice.Tax04Perc__IM_Tax04Perc = objSqlDataReader["IM_Tax04Perc"].ToString();
                    objInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(objSqlDataReader["IM_Tax04Amt"].ToString());
                    objInvoice.Tax05Desc__IM_Tax05Desc = objSqlDataReader["IM_Tax05Desc"].ToString();
                    objInvoice.Tax05Perc__IM_Tax05Perc = objSqlDataReader["IM_Tax05Perc"].ToString();
                    objInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(objSqlDataReader["IM_Tax05Amt"].ToString());
                    objInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(objSqlDataReader["IM_TotalAmt03"].ToString());
                    objInvoice.Charges06Desc__IM_Charges06Desc = objSqlDataReader["IM_Charges06Desc"].ToString();
                    objInvoice.Charges06Perc__IM_Charges06Perc = objSqlDataReader["IM_Charges06Perc"].ToString();
                    objInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(objSqlDataReader["IM_Charges06Amt"].ToString());
                    objInvoice.Charges07Desc__IM_Charges07Desc = objSqlDataReader["IM_Charges07Desc"].ToString();
                    objInvoice.Charges07Perc__IM_Charges07Perc = objSqlDataReader["IM_Charges07Perc"].ToString();
                    objInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(objSqlDataReader["IM_Charges07Amt"].ToString());
                    objInvoice.Charges08Desc__IM_Charges08Desc = objSqlDataReader["IM_Charges08Desc"].ToString();
                    objInvoice.Charges08Perc__IM_Charges08Perc = objSqlDataReader["IM_Charges08Perc"].ToString();
                    objInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(objSqlDataReader["IM_Charges08Amt"].ToString());
                    objInvoice.Charges09Desc__IM_Charges09Desc = objSqlDataReader["IM_Charges09Desc"].ToString();
                    objInvoice.Charges09Perc__IM_Charges09Perc = objSqlDataReader["IM_Charges09Perc"].ToString();
                    objInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(objSqlDataReader["IM_Charges09Amt"].ToString());
                    objInvoice.Charges10Desc__IM_Charges10Desc = objSqlDataReader["IM_Charges10Desc"].ToString();
                    objInvoice.Charges10Perc__IM_Charges10Perc = objSqlDataReader["IM_Charges10Perc"].ToString();
                    objInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(objSqlDataReader["IM_Charges10Amt"].ToString());
                    objInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(objSqlDataReader["IM_TotalAmt04"].ToString());
                    objInvoice.tax06Desc__IM_Tax06Desc = objSqlDataReader["IM_Tax06Desc"].ToString();
                    objInvoice.Tax06Perc__IM_Tax06Perc = objSqlDataReader["IM_Tax06Perc"].ToString();
                    objInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(objSqlDataReader["IM_Tax06Amt"].ToString());
                    objInvoice.tax07Desc__IM_Tax07Desc = objSqlDataReader["IM_Tax07Desc"].ToString();
                    objInvoice.Tax07Perc__IM_Tax07Perc = objSqlDataReader["IM_Tax07Perc"].ToString();
                    objInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(objSqlDataReader["IM_Tax07Amt"].ToString());
                    objInvoice.tax08Desc__IM_Tax08Desc = objSqlDataReader["IM_Tax08Desc"].ToString();
                    objInvoice.Tax08Perc__IM_Tax08Perc = objSqlDataReader["IM_Tax08Perc"].ToString();
                    objInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(objSqlDataReader["IM_Tax08Amt"].ToString());
                    objInvoice.tax09Desc__IM_Tax09Desc = objSqlDataReader["IM_Tax09Desc"].ToString();
                    objInvoice.Tax09Perc__IM_Tax09Perc = objSqlDataReader["IM_Tax09Perc"].ToString();
                    objInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(objSqlDataReader["IM_Tax09Amt"].ToString());
                    objInvoice.tax10Desc__IM_Tax10Desc = objSqlDataReader["IM_Tax10Desc"].ToString();
                    objInvoice.Tax10Perc__IM_Tax10Perc = objSqlDataReader["IM_Tax10Perc"].ToString();
                    objInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(objSqlDataReader["IM_Tax10Amt"].ToString());
                    objInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(objSqlDataReader["IM_TotalAmt05"].ToString());
                    objInvoice.Charges11Desc__IM_Charges11Desc = objSqlDataReader["IM_Charges11Desc"].ToString();
                    objInvoice.Charges11Perc__IM_Charges11Perc = objSqlDataReader["IM_Charges11Perc"].ToString();
                    objInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(objSqlDataReader["IM_Charges11Amt"].ToString());
                    objInvoice.Charges12Desc__IM_Charges12Desc = objSqlDataReader["IM_Charges12Desc"].ToString();
                    objInvoice.Charges12Perc__IM_Charges12Perc = objSqlDataReader["IM_Charges12Perc"].ToString();
                    objInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(objSqlDataReader["IM_Charges12Amt"].ToString());
                    objInvoice.Charges13Desc__IM_Charges13Desc = objSqlDataReader["IM_Charges13Desc"].ToString();
                    objInvoice.Charges13Perc__IM_Charges13Perc = objSqlDataReader["IM_Charges13Perc"].ToString();
                    objInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(objSqlDataReader["IM_Charges13Amt"].ToString());
                    objInvoice.Charges14Desc__IM_Charges14Desc = objSqlDataReader["IM_Charges14Desc"].ToString();
                    objInvoice.Charges14Perc__IM_Charges14Perc = objSqlDataReader["IM_Charges14Perc"].ToString();
                    objInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(objSqlDataReader["IM_Charges14Amt"].ToString());
                    objInvoice.Charges15Desc__IM_Charges15Desc = objSqlDataReader["IM_Charges15Desc"].ToString();
                    objInvoice.Charges15Perc__IM_Charges15Perc = objSqlDataReader["IM_Charges15Perc"].ToString();
                    objInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(objSqlDataReader["IM_Charges15Amt"].ToString());
                    objInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(objSqlDataReader["IM_TotalAmt06"].ToString());
                    objInvoice.RoundOff__IM_RndOff = Convert.ToDouble(objSqlDataReader["IM_RndOff"].ToString());
                    objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(objSqlDataReader["IM_BillAmt"].ToString());
                    // RcvdAmount is NULL when the left join found no receipts; that case becomes
                    // 0, so the comparisons below work on a number.
                    if (objSqlDataReader["RcvdAmount"] != null && objSqlDataReader["RcvdAmount"].ToString() != "")
                    {
                        objInvoice.ReceivedAmount = Convert.ToDouble(objSqlDataReader["RcvdAmount"].ToString());
                    }
                    else
                        objInvoice.ReceivedAmount = 0;
                    // ReceivedDate is left unassigned for invoices without receipts.
                    if (objSqlDataReader["R_Date"] != null && objSqlDataReader["R_Date"].ToString() != "")
                    {
                        objInvoice.ReceivedDate = Convert.ToDateTime(objSqlDataReader["R_Date"].ToString());
                    }

                    // The Chrg1 to Chrg9 amounts and NetAmt are read only for invoices with a
                    // positive received total. For other invoices these properties are not
                    // assigned here, and those columns may even be NULL without throwing.
                    if (objInvoice.ReceivedAmount > 0)
                    {
                        objInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(objSqlDataReader["IM_Chrg1Amt"].ToString());
                        objInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(objSqlDataReader["IM_Chrg2Amt"].ToString());
                        objInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(objSqlDataReader["IM_Chrg3Amt"].ToString());
                        objInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(objSqlDataReader["IM_Chrg4Amt"].ToString());
                        objInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(objSqlDataReader["IM_Chrg5Amt"].ToString());
                        objInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(objSqlDataReader["IM_Chrg6Amt"].ToString());
                        objInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(objSqlDataReader["IM_Chrg7Amt"].ToString());
                        objInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(objSqlDataReader["IM_Chrg8Amt"].ToString());
                        objInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(objSqlDataReader["IM_Chrg9Amt"].ToString());
                        objInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(objSqlDataReader["IM_NetAmt"].ToString());
                    }

                    // With any non-zero receipt total, the pending amount is the bill minus the
                    // amount received: a bill of 1000 with 400 received gives 600, and 1100
                    // received gives -100. With no receipts, PendingAmount is not assigned here.
                    if (objInvoice.ReceivedAmount != 0)
                        objInvoice.PendingAmount = (objInvoice.BillAmt__IM_BillAmt - objInvoice.ReceivedAmount);

                    // The doubles are compared exactly, so the flag is set only when receipts sum
                    // to precisely the bill amount. A bill of 0 with no receipts also counts,
                    // since ReceivedAmount was set to 0. Otherwise ReceivedClear is left
                    // unassigned, and R_Clear from the query is not read.
                    if (objInvoice.BillAmt__IM_BillAmt == objInvoice.ReceivedAmount)
                        objInvoice.ReceivedClear = "T";
                    objInvoice.TotalQuntityBill = Convert.ToDouble(objSqlDataReader["OrderQty"].ToString());
                    objInvoice.AddInStock__IM_AddInStock = objSqlDataReader["IM_AddInStock"].ToString();
                    // VoucherId is parsed as Int64, like IM_Id, while the other ids here are
                    // parsed as Int32.
                    objInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(objSqlDataReader["IM_VoucherId"].ToString());
                    objInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(objSqlDataReader["IM_PymtDays"].ToString());
                    objInvoice.PaymentRemarks__IM_PaymentRemarks = objSqlDataReader["IM_PaymentRemarks"].ToString();
                    if (objSqlDataReader["IM_ChallanIds"] != null && objSqlDataReader["IM_ChallanIds"].ToString() != "")
                    {
                        objInvoice.ChallanId__IM_ChallanIds = objSqlDataReader["IM_ChallanIds"].ToString();
                    }

                    objInvoice.Paid__IM_Paid = objSqlDataReader["IM_Paid"].ToString();
                    objInvoice.Cleared__IM_Cleared = objSqlDataReader["IM_Cleared"].ToString();
                    if (objSqlDataReader["IM_DeliverDate"] != null && objSqlDataReader["IM_DeliverDate"].ToString() != "")
                    {
                        objInvoice.DeliverDate__IM_DeliverDate = Convert.ToDateTime(objSqlDataReader["IM_DeliverDate"].ToString());
                    }
                    // FormNo and RcvdForm start as "", so invoices with NULL in those columns
                    // carry an empty string rather than whatever default Invoice holds.
                    objInvoice.FormNo__IM_FormNo = "";
                    objInvoice.RcvdForm__IM_RcvdForm = "";
                    if (objSqlDataReader["IM_RcvdForm"] != null && objSqlDataReader["IM_RcvdForm"].ToString() != "")
                    {
                        objInvoice.RcvdForm__IM_RcvdForm = objSqlDataReader["IM_RcvdForm"].ToString();
                    }

                    if (objSqlDataReader["IM_FormNo"] != null && objSqlDataReader["IM_FormNo"].ToString() != "")
                    {
                        objInvoice.FormNo__IM_FormNo = objSqlDataReader["IM_FormNo"].ToString();
                        // FormDate is read only when the form number still has text after
                        // trimming; a form number made of spaces keeps its text but gets no date.
                        if (objInvoice.FormNo__IM_FormNo.Trim() != "")
                        {
                            if (objSqlDataReader["IM_FormDate"] != null && objSqlDataReader["IM_FormDate"].ToString() != "")
                            {
                                objInvoice.FormDate__IM_FormDate = Convert.ToDateTime(objSqlDataReader["IM_FormDate"].ToString());
                            }
                        }
                    }
                    // Invoices are added in the query's order, by date and then invoice number.
                    arrlstInvoice.Add(objInvoice);
                }

                // The reader is closed here before the return, and the using block then disposes
                // it.
                objSqlDataReader.Close(); return arrlstInvoice;
                }
            }
            catch (Exception exp)
            {
                // The log line names the class and method through reflection and adds the
                // exception message and source. It is shown in a message box before being written
                // to the log, so the call waits until the box is dismissed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null return is the only failure signal; an empty list means the query ran and
                // matched nothing.
                return null;
            }


        }
    }
}
