/*
 * Lists sales invoices that match an InvoiceFilter by building one MySQL query, running it and
 * mapping each result row onto an Invoice. ReadAll_InvoiceList first builds an inner query,
 * aliased M, over invoice_master joined with per-invoice quantity totals and account names, and
 * appends one condition for each filter field that is set. It then wraps M in left joins that add
 * a commission-reference marker, a received-amount total and an SR-amount total for each invoice.
 * Each row is read in date and invoice-number order, and received, pending and cleared values are
 * derived from those totals. The query runs on the class connection field cn obtained from objCmp,
 * and any exception is shown and logged, so the caller gets null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Windows.Forms;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;
using ABM6_Account.Defination;
using ABM6_Voucher.Defination;
using ABM6_Item.Defination;
using ABM6_Reference.Defination;
using MySql.Data.MySqlClient;
using System.Reflection;
using Weldano;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns one Invoice for each row that passes the filter, an empty list when nothing
        /// matches, or null when any step throws. Sentinel values turn a filter off: an empty
        /// string for text fields, 0 for ids and -1 for amounts. The literal text "null" in LRNo,
        /// City, OrderNo, CustRefNo or TransportName selects rows whose column is the empty string.
        /// </summary>
        public List<Invoice> ReadAll_InvoiceList(InvoiceFilter ObjInvoiceFilter)
        {
            // Declared outside the try so the catch block can close a reader that a failed read
            // left open.
            MySqlDataReader dt = null;
            try
            {
                // The command below runs on this connection, and only the reader is closed in this
                // method.
                cn = objCmp.ConnectForReader(0);
                List<Invoice> InvoiceList = new List<Invoice>();
                // Holds the bound parameters for the optional filters. Every @name appended to str
                // needs a matching entry here before the command runs.
                List<MySqlParameter> prms = new List<MySqlParameter>();

                string str = "";

                // This starts the inner query M: invoice_master plus the customer, sales-account,
                // agent and haste account names and the customer's city. The parenthesis that
                // closes M is appended after all the filters, so any new filter must be added
                // before the left joins.
                str = " select * from (select  IM.*,IT.* , A.Am_AccName CustName ,AG.Am_AccName AgentName,H.Am_AccName HasteName,B.AM_AccName SalesAccName, C.AD_City City ";
                // IT sums It_Pcs per invoice id as OrderQty. Because this is an inner join, an
                // invoice with no invoice_transaction rows does not appear in the result.
                str = str + "  from invoice_master IM  ,(select sum(It_Pcs)OrderQty ,IT_ID  from invoice_transaction group by it_id)IT, ";
                // account_master is joined four times, as A for the customer, B for the sales
                // account, AG for the agent and H for the haste. Every join is inner, so an
                // invoice is dropped when any of these ids has no account_master row or the
                // customer has no account_detail row. A customer with several account_detail rows
                // gives one result row per detail row.
                str = str + "  account_master A, account_master B,account_detail C ,account_master AG,account_master H ";
                // Rows with suffix 'SR' or prefix 'AC' are excluded. Under SQL comparison rules a
                // NULL IM_Suffix or IM_Prefix also fails !=, so those rows are excluded too.
                str = str + "  WHERE  IM_CustId=A.AM_AccId AND IM_AgentId=AG.AM_AccId AND IM_HasteId=H.AM_AccId and   IM.IM_ID = IT.IT_ID  and  IM.IM_SalesAccId= B.Am_AccId and  IM.IM_CustId = C.AD_AccId  and IM.IM_Suffix != 'SR' and IM.IM_Prefix != 'AC' ";

                // An empty CashCredit leaves IM_CashCredit unrestricted. Any other value is bound
                // as @CashCredit and must match exactly.
                if (ObjInvoiceFilter.CashCredit != "")
                {
                    str = str + " AND  IM.IM_CashCredit = @CashCredit";
                    prms.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));

                }
                // Flag "D" keeps invoices whose due date, IM_Date plus IM_PymtDays days, falls on
                // or before DueDate. For example, an invoice with IM_PymtDays 30 qualifies once
                // its date is at least 30 days before DueDate.
                if (ObjInvoiceFilter.Flag == "D")
                {
                    str = str + " AND date_add( IM.im_date,interval  IM.im_Pymtdays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "'  ";

                }

                // A null LastYearFlag takes the same path as any value other than "T": a plain
                // date range, plus the year restriction when the range lies inside the company
                // period.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // The parenthesis opened here is closed by the month clause below, so the
                        // date range and the month range are ORed together as one condition.
                        str = str + " And (IM.IM_Date BETWEEN ('" + ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd") + "')";

                        // With AmiMonthId 0 the month clause spans 1 to 12, which every dated row
                        // satisfies, so in this case the FromDate to ToDate range does not narrow
                        // the result.
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            str = str + "  or month(IM.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Otherwise rows match the date range or any month from FromDate.Month
                            // to ToDate.Month in any year. For example, months 4 and 6 admit
                            // April, May and June of every year, while 11 and 2 admit no month, so
                            // only the date range applies.
                            str = str + "  or month(IM.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }

                    }
                    else
                    {
                        // IM_Year is pinned to objCmp.CurrentYear only when both FromDate and
                        // ToDate lie within LorraTor.Company.FromDate to ToDate. A range that
                        // reaches outside that period searches all years by date alone.
                        if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                        {
                            str = str + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }
                        // date() drops the time part, so invoices dated on ToDate itself are
                        // included whatever their time of day.
                        str = str + " and date(IM.IM_Date) BETWEEN ('" + ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd") + "')";
                    }
                }
                else
                {
                    // Same year and date-range rule as the non-"T" branch above, applied when no
                    // LastYearFlag is given.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        str = str + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    str = str + " and date(IM.IM_Date) BETWEEN ('" + ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd") + "')";
                }


                // An id of 0 means not set; a nonzero id is appended as a number literal.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    str = str + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                if (ObjInvoiceFilter.AgentId != 0)
                {
                    str = str + " and IM.IM_AgentId=" + ObjInvoiceFilter.AgentId;
                }

                if (ObjInvoiceFilter.HasteId != 0)
                {
                    str = str + " and IM.IM_HasteId=" + ObjInvoiceFilter.HasteId;
                }

                if (ObjInvoiceFilter.SalesId != 0)
                {
                    str = str + " and IM_SalesAccId=" + ObjInvoiceFilter.SalesId;
                }

                // Whether this filter applies depends on InvoiceNo's text, but the bounds come
                // from strStartNum and strEndNum and are compared inclusively by BETWEEN.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    str = str + " and IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    prms.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    prms.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }
                // The text "null", in any letter case, selects invoices with an empty IM_LRNo and
                // also resets the caller's filter LRNo to "". A null LRNo throws at ToLower before
                // the null test on the next branch is reached, and the catch turns that into a
                // null return.
                if (ObjInvoiceFilter.LRNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.LRNo = "";
                    str = str + " and IM.IM_LRNo = '" + ObjInvoiceFilter.LRNo + "'";
                }
                else if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                {
                    // Any other non-empty LRNo is a prefix match, so "12" finds "12", "123" and
                    // "12A".
                    str = str + " and IM.IM_LRNo like CONCAT(@LRNo, '%')";
                    prms.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo));
                }
                // As with LRNo, "null" matches an empty AD_City, but City itself is left
                // unchanged. A null City throws at ToLower.
                if (ObjInvoiceFilter.City.ToLower() == "null")
                {
                    str = str + " and C.AD_City = '' ";
                }
                else if(ObjInvoiceFilter.City.ToString() != "")
                {
                    str = str + " and C.AD_City = @City";
                    prms.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                }

                // Same "null" handling and prefix match as LRNo, applied to IM_OrderNo. In the
                // "null" case the caller's OrderNo is reset to "".
                if (ObjInvoiceFilter.OrderNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.OrderNo = "";
                    str = str + " and IM.IM_OrderNo = '" + ObjInvoiceFilter.OrderNo + "'";
                }
                else if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo != "")
                {
                    str = str + " and IM.IM_OrderNo like CONCAT(@OrderNo, '%')";
                    prms.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.OrderNo));
                }
                // TransportName is null-checked before ToLower, so null and "" both leave the
                // transport unfiltered. A non-empty value must match IM_Transport exactly, not as
                // a prefix.
                if (ObjInvoiceFilter.TransportName != null)
                {
                    if (ObjInvoiceFilter.TransportName.ToLower() == "null")
                    {
                        str = str + " and IM.im_transport = '' ";
                    }
                    else if(ObjInvoiceFilter.TransportName.ToString() != "")
                    {
                        str = str + " and IM.im_transport = @TransportName";
                        prms.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName));
                    }
                      
                   
                }
                // -1 turns each amount bound off. For example, AmountFrom 1000 with AmountTo 5000
                // keeps bills from 1000 to 5000 inclusive, and a bound of 0 is applied, not
                // ignored.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    str = str + " and IM.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    str = str + " and IM.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // CustRefNo is matched against the IM_ChallanNo column. "null" selects an empty
                // IM_ChallanNo and resets the caller's CustRefNo to "", and any other non-empty
                // value is a prefix match.
                if (ObjInvoiceFilter.CustRefNo.ToLower() == "null")
                {
                    ObjInvoiceFilter.CustRefNo = "";
                    str = str + " AND IM.IM_ChallanNo = '" + ObjInvoiceFilter.CustRefNo + "'";
                }
                else if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo != "")
                {
                    str = str + " AND IM.IM_ChallanNo like CONCAT(@CustRefNo, '%')";
                    prms.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo));
                }
                // Only a positive UserId restricts IM_UserId; 0 or a negative value returns every
                // user's invoices.
                if (ObjInvoiceFilter.UserId > 0)
                {
                    str = str + " and IM.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }
                // "Y" keeps invoices whose IM_RcvdChallan is 'Y', and any other non-empty value
                // keeps the rest. Rows whose IM_RcvdChallan is NULL fail != and are left out of
                // the second case.
                if (ObjInvoiceFilter.ChallanRcvd != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
                {
                    if (ObjInvoiceFilter.ChallanRcvd == "Y")
                    {
                        str = str + " and IM.IM_RcvdChallan = 'Y'";
                    }
                    else
                    {
                        str = str + " and IM.IM_RcvdChallan != 'Y'";
                    }
                }

                // Closes M and starts the outer query. This IT is a different derived table from
                // the one inside M: the distinct IT_RefId values of invoice_transaction rows with
                // IT_RefType 'AC'. The left join keeps every invoice and leaves IT_RefId NULL when
                // no such row refers to it.
                str = str + "   ) M  left join (select IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT on  M.IM_Id = IT.IT_RefId ";
                // b sums receipts per invoice from reference rows of type 'I' whose R_Flag is not
                // 'SR' or is NULL. R_Clear, R_Date and R_No are not aggregated, so for an invoice
                // with several such rows they come from one row of the group, not a total.
                str = str + " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'I' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) b on M.IM_Id = b.R_REfId";
                // C sums only the 'SR'-flagged reference amounts per invoice as SRAmt, kept apart
                // from RcvdAmount so no amount is counted in both.
                str = str + " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where  R_RefType = 'I' and R_Flag= 'SR' group by R_RefId) C on M.IM_Id = C.R_REfId";

                // Results come back by invoice date, then by invoice number within a date, and the
                // list keeps this order.
                str = str + " Order by  M.IM_Date ,M.IM_InvoiceNo ";

                MySqlCommand cmd = new MySqlCommand(str, cn);
                // Adds only the parameters of filters that were applied, matching the @names
                // appended to str.
                cmd.Parameters.AddRange(prms.ToArray());
                dt = cmd.ExecuteReader();

                // A column read with Convert or Parse and no emptiness test must hold a non-NULL
                // numeric or date value. A NULL reads as "", the conversion throws, and the catch
                // then discards the whole list.
                while (dt.Read())
                {
                    Invoice objInvoiceDefination = new Invoice();
                    // Text columns are taken with ToString(), so a NULL text column becomes an
                    // empty string on the Invoice.
                    objInvoiceDefination.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    objInvoiceDefination.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    objInvoiceDefination.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    objInvoiceDefination.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    objInvoiceDefination.Type__IM_Type = dt["IM_Type"].ToString();
                    objInvoiceDefination.Year__IM_Year = dt["IM_Year"].ToString();
                    // Nullable columns are tested for empty text first. When a column is empty,
                    // the property keeps the value a new Invoice starts with.
                    if (dt["IM_TaxTypeId"] != null && dt["IM_TaxTypeId"].ToString() != "")
                    {
                        objInvoiceDefination.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt["IM_TaxTypeId"].ToString());
                    }
                    if (dt["IM_InvoiceTypeId"] != null && dt["IM_InvoiceTypeId"].ToString() != "")
                    {
                        objInvoiceDefination.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dt["IM_InvoiceTypeId"].ToString());
                    }
                    objInvoiceDefination.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    objInvoiceDefination.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    objInvoiceDefination.Rno__IM_RNo = dt["IM_RNo"].ToString();
                    objInvoiceDefination.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // OrderQty is the It_Pcs total from the inner IT table; the same value is
                    // stored again in TotalQuntityBill further down.
                    objInvoiceDefination.InvQty = Convert.ToDouble(dt["OrderQty"].ToString());
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        objInvoiceDefination.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    objInvoiceDefination.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        objInvoiceDefination.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    objInvoiceDefination.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "")
                    {
                        objInvoiceDefination.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                    }
                    objInvoiceDefination.ChallanId__IM_ChallanIds = (dt["im_challanids"].ToString());
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        objInvoiceDefination.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    objInvoiceDefination.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        objInvoiceDefination.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    objInvoiceDefination.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    objInvoiceDefination.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    objInvoiceDefination.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    objInvoiceDefination.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    objInvoiceDefination.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    objInvoiceDefination.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    objInvoiceDefination.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    objInvoiceDefination.AgentCommPer__IM_AgentCommPer = double.Parse(dt["IM_AgentCommPer"].ToString());
                    objInvoiceDefination.RcvdChallan__IM_RcvdChallan = dt["IM_RcvdChallan"].ToString();
                    objInvoiceDefination.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    objInvoiceDefination.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    // CustName, City, AgentName, SalesAccName and HasteName are the aliased
                    // account columns built in M, not invoice_master fields.
                    objInvoiceDefination.CustName = dt["CustName"].ToString();
                    objInvoiceDefination.City = dt["City"].ToString();
                    objInvoiceDefination.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    objInvoiceDefination.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    if (dt["IM_Tax1AccId"] != null && dt["IM_Tax1AccId"].ToString() != "")
                    {
                        objInvoiceDefination.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dt["IM_Tax1AccId"].ToString());
                    }
                    if (dt["IM_Tax2AccId"] != null && dt["IM_Tax2AccId"].ToString() != "")
                    {
                        objInvoiceDefination.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dt["IM_Tax2AccId"].ToString());
                    }
                    objInvoiceDefination.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    objInvoiceDefination.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    objInvoiceDefination.AgentName = dt["AgentName"].ToString();
                    objInvoiceDefination.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    if (dt["IM_NoOfBale"] != null && dt["IM_NoOfBale"].ToString() != "")
                    {
                        objInvoiceDefination.NoOFBale__IM_NoOfBale = Int32.Parse(dt["IM_NoOfBale"].ToString());
                    }
                    objInvoiceDefination.SalesAccName = dt["SalesAccName"].ToString();
                    objInvoiceDefination.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    objInvoiceDefination.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    objInvoiceDefination.HasteName = dt["HasteName"].ToString();
                    objInvoiceDefination.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    objInvoiceDefination.From__IM_From = dt["IM_From"].ToString();
                    objInvoiceDefination.To__IM_To = dt["IM_To"].ToString();
                    objInvoiceDefination.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    objInvoiceDefination.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    objInvoiceDefination.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    objInvoiceDefination.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    objInvoiceDefination.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    objInvoiceDefination.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    objInvoiceDefination.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    objInvoiceDefination.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    objInvoiceDefination.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    objInvoiceDefination.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    objInvoiceDefination.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    objInvoiceDefination.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    objInvoiceDefination.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    objInvoiceDefination.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    objInvoiceDefination.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    objInvoiceDefination.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    objInvoiceDefination.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    objInvoiceDefination.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    objInvoiceDefination.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    objInvoiceDefination.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    objInvoiceDefination.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    objInvoiceDefination.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    objInvoiceDefination.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    objInvoiceDefination.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    objInvoiceDefination.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    objInvoiceDefination.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    objInvoiceDefination.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    objInvoiceDefination.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    objInvoiceDefination.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    objInvoiceDefination.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    objInvoiceDefination.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    objInvoiceDefination.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    objInvoiceDefination.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    objInvoiceDefination.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    objInvoiceDefination.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    objInvoiceDefination.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    objInvoiceDefination.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    objInvoiceDefination.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    objInvoiceDefination.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    objInvoiceDefination.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    objInvoiceDefination.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    objInvoiceDefination.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    objInvoiceDefination.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    objInvoiceDefination.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    objInvoiceDefination.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    objInvoiceDefination.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    objInvoiceDefination.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    objInvoiceDefination.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    objInvoiceDefination.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    objInvoiceDefination.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    objInvoiceDefination.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    objInvoiceDefination.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    objInvoiceDefination.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    objInvoiceDefination.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    objInvoiceDefination.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    objInvoiceDefination.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    objInvoiceDefination.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    objInvoiceDefination.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    objInvoiceDefination.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    objInvoiceDefination.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    objInvoiceDefination.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    objInvoiceDefination.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    objInvoiceDefination.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    objInvoiceDefination.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    objInvoiceDefination.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    objInvoiceDefination.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    objInvoiceDefination.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    objInvoiceDefination.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    objInvoiceDefination.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    objInvoiceDefination.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    objInvoiceDefination.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    objInvoiceDefination.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    objInvoiceDefination.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    objInvoiceDefination.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    objInvoiceDefination.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    objInvoiceDefination.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    objInvoiceDefination.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    objInvoiceDefination.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    objInvoiceDefination.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    objInvoiceDefination.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    objInvoiceDefination.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    objInvoiceDefination.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    objInvoiceDefination.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    objInvoiceDefination.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    objInvoiceDefination.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    objInvoiceDefination.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    objInvoiceDefination.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    objInvoiceDefination.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    objInvoiceDefination.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    objInvoiceDefination.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    objInvoiceDefination.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    objInvoiceDefination.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    objInvoiceDefination.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    objInvoiceDefination.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    objInvoiceDefination.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());

                    // IT_RefId is non-empty only when the 'AC' left join found a transaction
                    // referring to this invoice. Because the join condition equals IM_Id, the
                    // comparison below holds whenever a value is present, and GenerateComm becomes
                    // "T". Otherwise GenerateComm keeps its default.
                    if (dt["IT_RefId"] != null && dt["IT_RefId"].ToString() != "")
                    {
                        Int64 RefIdN = Convert.ToInt64(dt["IT_RefId"].ToString());
                        if (RefIdN == objInvoiceDefination.Id__IM_Id)
                        {
                            objInvoiceDefination.GenerateComm = "T";

                        }
                    }
                    // SRAmt keeps its default when the invoice has no 'SR' reference rows.
                    if (dt["SRAmt"] != null && dt["SRAmt"].ToString() != "")
                    {
                        objInvoiceDefination.SRAmt = Convert.ToDouble(dt["SRAmt"].ToString());
                    }
                    // VoucherNo is reset for every row and is filled only when a receipt total
                    // exists and carries a voucher number.
                    objInvoiceDefination.VoucherNo = "";
                    if (dt["RcvdAmount"] != null && dt["RcvdAmount"].ToString() != "")
                    {
                        objInvoiceDefination.ReceivedAmount = Convert.ToDouble(dt["RcvdAmount"].ToString());

                        if (dt["VchNO"] != null && dt["VchNO"].ToString() != "")
                        {
                            objInvoiceDefination.VoucherNo = dt["VchNO"].ToString(); ;
                        }
                        else
                        {
                            objInvoiceDefination.VoucherNo = "";
                        }
                    }
                    else
                    {
                        // No matching receipt rows gives ReceivedAmount 0, which also skips the
                        // charge, net and pending assignments below.
                        objInvoiceDefination.ReceivedAmount = 0;
                    }
                    // R_Date is read regardless of the amount branch. It is NULL when the invoice
                    // has no receipt rows, and ReceivedDate then keeps its default.
                    if (dt["R_Date"] != null && dt["R_Date"].ToString() != "")
                    {
                        objInvoiceDefination.ReceivedDate = Convert.ToDateTime(dt["R_Date"].ToString());
                    }
                    // The Chrg1 to Chrg9 amounts and IM_NetAmt are loaded only for invoices with a
                    // positive received total; for other invoices these properties keep their
                    // defaults.
                    if (objInvoiceDefination.ReceivedAmount > 0)
                    {
                        objInvoiceDefination.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt["IM_Chrg1Amt"].ToString());
                        objInvoiceDefination.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dt["IM_Chrg2Amt"].ToString());
                        objInvoiceDefination.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dt["IM_Chrg3Amt"].ToString());
                        objInvoiceDefination.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dt["IM_Chrg4Amt"].ToString());
                        objInvoiceDefination.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dt["IM_Chrg5Amt"].ToString());
                        objInvoiceDefination.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dt["IM_Chrg6Amt"].ToString());
                        objInvoiceDefination.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dt["IM_Chrg7Amt"].ToString());
                        objInvoiceDefination.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dt["IM_Chrg8Amt"].ToString());
                        objInvoiceDefination.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dt["IM_Chrg9Amt"].ToString());
                        objInvoiceDefination.NetAmt__IM_NetAmt = Convert.ToDouble(dt["IM_NetAmt"].ToString());
                    }

                    // For example, BillAmt 10000 with ReceivedAmount 6000 gives PendingAmount
                    // 4000. When nothing was received, PendingAmount is not set here and keeps its
                    // default.
                    if (objInvoiceDefination.ReceivedAmount != 0)
                    {
                        objInvoiceDefination.PendingAmount = objInvoiceDefination.BillAmt__IM_BillAmt - objInvoiceDefination.ReceivedAmount;

                    }
                    // ReceivedClear becomes "T" only on exact floating-point equality, so a 10000
                    // bill with 9999.99 received stays unset. A bill of 0 with no receipts also
                    // counts as cleared.
                    if (objInvoiceDefination.BillAmt__IM_BillAmt == objInvoiceDefination.ReceivedAmount)
                    {
                        objInvoiceDefination.ReceivedClear = "T";
                    }
                    objInvoiceDefination.TotalQuntityBill = Convert.ToDouble(dt["OrderQty"].ToString());
                    objInvoiceDefination.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    objInvoiceDefination.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    objInvoiceDefination.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    objInvoiceDefination.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    // Overwrites the ChallanIds value read earlier, but only when the column is
                    // non-empty.
                    if (dt["IM_ChallanIds"] != null && dt["IM_ChallanIds"].ToString() != "")
                    {
                        objInvoiceDefination.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    }
                    objInvoiceDefination.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    objInvoiceDefination.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    if (dt["IM_DeliverDate"] != null && dt["IM_DeliverDate"].ToString() != "")
                    {
                        objInvoiceDefination.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dt["IM_DeliverDate"].ToString());
                    }
                    InvoiceList.Add(objInvoiceDefination);
                }
                // Closes the reader after the last row. While the reader is open, the connection
                // cannot run another command.
                dt.Close();
                return InvoiceList;
            }
            catch (Exception e)
            {
                // The reader is null when the failure came before or during ExecuteReader, and it
                // may already be closed, so both tests are needed.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                // The error is shown to the user in a message box and written to the exception
                // log. The caller then receives null, which differs from the empty list returned
                // when no rows match.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

    }
}
