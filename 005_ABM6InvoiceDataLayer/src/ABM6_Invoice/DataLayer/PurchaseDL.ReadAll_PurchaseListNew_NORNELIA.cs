/*
 * Reads purchase invoices matching an InvoiceFilter from MySQL and appends one Purchase per
 * returned row to the caller's list. The inner query joins each purchase_master row to its
 * customer, agent and sales accounts, the customer's account_detail row and metre and piece totals
 * from purchase_transaction. The outer query left-joins two sums from the reference table, one
 * over entries not flagged 'PR' and one over 'PR' entries. Optional filters are appended to the
 * SQL text in the order they are checked. Each row is copied field by field, pending and cleared
 * values are derived, and two further PurchaseDL methods fill received quantity and job-out
 * status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using ABM6_Challan.Defination;
using ClassLibrary1;
using Weldano;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Office.Interop.Excel;

using System.IO.Ports;
using Excel = Microsoft.Office.Interop.Excel;



  namespace ABM6_Invoice.DataLayer  
{
    public partial class PurchaseDL
    {
        #region "Read"
        /// <summary>
        /// The list is appended to and not cleared, so entries already in LstInvoice stay ahead of
        /// the new ones, and the new rows arrive ordered by invoice date.
        /// </summary>
        public void ReadAll_PurchaseListNew_NORNELIA(ref List<ABM6_Invoice.Defination.Purchase> LstInvoice, InvoiceFilter ObjInvoiceFilter, long Id)
        {
            try
            {
                // The result of objCmp.ConnectForReader(0) is stored in the class field cn, which
                // becomes the connection of the command built below.
                cn = objCmp.ConnectForReader(0);


                string strSql = "";
                // Collects the named parameters added by the optional filters; they are attached
                // to the command in one step before execution, so every "@Name" appended to strSql
                // needs a matching entry here.
                List<MySqlParameter> lstParams = new List<MySqlParameter>();

                // Both bounds are formatted as year-month-day text and quoted inside the date
                // clauses, where they are compared with date(M.IM_Date), so the time of day in the
                // stored value does not affect the range; BETWEEN makes both ends inclusive.
                string frmDt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string toDt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The inner select is wrapped as derived table A so the reference sums joined
                // after it can be matched on A.IM_Id; the closing parenthesis and alias are
                // appended only after all filters.
                strSql = " select * from ";
                strSql += " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc  ";
                strSql += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , ";
                // Tb gives the total metres and pieces per transaction IT_Id; because it is joined
                // by plain equality, an invoice with no purchase_transaction rows drops out of the
                // result entirely.
                strSql += " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) TotalPcs ,It_Id from purchase_transaction group by IT_Id ) Tb ";
                // All joins here are inner joins written in the where clause, so an invoice
                // appears only if its customer, agent, sales account and customer account_detail
                // rows all exist. The != 'J' test also drops rows whose IM_Prefix is NULL, since a
                // comparison with NULL is not true.
                strSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID  and M.IM_Prefix != 'J'";

                // Together with the next line this drops any invoice marked 'PR' or 'JR' in either
                // its suffix or its prefix.
                strSql += " and M.IM_Suffix not in  ('PR','JR')";
                strSql += " and M.IM_Prefix not in  ('PR','JR')";
                // FilterAccType chooses which column CustId restricts: "Supplier" matches the
                // customer id, "Supp Agent" matches the agent id, and any other value adds no
                // account filter. A CustId of 0 means no restriction in either case. Example:
                // "Supp Agent" with CustId 25 appends " and M.IM_AgentId=25".
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supp Agent")
                    {
                        if (ObjInvoiceFilter.CustId != 0)
                        {
                            strSql += " and M.IM_AgentId=" + ObjInvoiceFilter.CustId + "";
                        }
                    }
                }

                // Entry is gated on InvoiceNo being non-empty, but the bounds come from
                // strStartNum and strEndNum; BETWEEN is inclusive, so equal start and end values
                // match that single invoice number.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }

                // The filter's LRNo is matched against IM_CustRefNo as a prefix: concat with '%'
                // makes "AB" match both "AB12" and "ABC".
                if ((ObjInvoiceFilter.LRNo != null) && (ObjInvoiceFilter.LRNo.ToString() != ""))
                {
                    strSql += " and M.IM_CustRefNo like concat(@LRNo, '%')";
                    lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo.ToString()));
                }

                if ((ObjInvoiceFilter.TransportName != null) && (ObjInvoiceFilter.TransportName.ToString() != ""))
                {
                    strSql += " and M.IM_Transport = @Transport";
                    lstParams.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }

                if ((ObjInvoiceFilter.DeliveryAt != null) && (ObjInvoiceFilter.DeliveryAt.ToString() != ""))
                {
                    // The literal text "null" selects rows whose IM_DeliveryAt holds a single
                    // space; any other non-empty text is matched exactly through @DeliveryAt.
                    if (ObjInvoiceFilter.DeliveryAt == "null"){
                        strSql += " and M.IM_DeliveryAt   = ' ' ";
                    }
                    else
                    {
                        strSql += " and M.IM_DeliveryAt = @DeliveryAt";
                        lstParams.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt));
                    }
                }

                // InvType narrows the result to one IM_Prefix; the values 'J', 'PR' and 'JR'
                // return nothing because the base conditions already exclude those prefixes.
                if ((ObjInvoiceFilter.InvType != null) && (ObjInvoiceFilter.InvType.ToString() != ""))
                {
                    strSql += " and M.IM_Prefix = @InvType";
                    lstParams.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }

                // -1 means no lower bound; any other value, including 0, is written into the SQL
                // as a number. Both bounds are inclusive, so AmountFrom 1000 and AmountTo 5000
                // keep bills from 1000 to 5000.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + "";
                }

                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + "";
                }
                if ((ObjInvoiceFilter.CashCredit != null) && (ObjInvoiceFilter.CashCredit != ""))
                {
                    strSql += " and M.IM_CashCredit = @CashCredit";
                    lstParams.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }

                if ((ObjInvoiceFilter.City != null) && (ObjInvoiceFilter.City.ToString() != ""))
                {
                    // As with the delivery place, the text "null" selects customers whose
                    // account_detail city is a single space.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSql += " and C.AD_City   = ' ' ";
                    }
                    else
                    {
                        strSql += " and C.AD_City = @City";
                        lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }
                }

                // SalesId and UserId are applied only when positive; 0 or a negative value leaves
                // those columns unfiltered.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSql += "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + "";
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql += " and M.IM_UserId =" + ObjInvoiceFilter.UserId + "";
                }

                // Only the "Due Bills" bill type adds a condition; other non-empty values add
                // nothing.
                if ((ObjInvoiceFilter.BillType != null) && (ObjInvoiceFilter.BillType != ""))
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // A bill is due when its date plus its payment days falls on or before
                        // DueDate; with IM_PymtDays 30, for example, a bill qualifies once it is
                        // at least 30 days older than DueDate.
                        strSql += " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                // A LastYearFlag of "T" widens the date range with a month test. Any other
                // non-null value, and null too, applies the company-year check plus the plain date
                // range, since both branches below repeat the same two steps.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        // Opens a parenthesised OR group that the branch below closes, so the date
                        // range and the month test count as one condition joined to the rest by
                        // "And".
                        strSql += " And (date(M.IM_Date) BETWEEN('" + frmDt + "') and ('" + toDt + "')";
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            // With AmiMonthId 0 the second half, month between 1 and 12, holds for
                            // every row that has a date, so the OR lets rows of any date through.
                            strSql += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                        }
                        else
                        {
                            // Otherwise, rows from any year whose month lies between the months of
                            // FromDate and ToDate also pass. FromDate in April and ToDate in June
                            // admit months 4 to 6 of every year; a reversed pair such as 10 to 3
                            // makes the month test match nothing, leaving only the date range.
                            strSql += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                        }
                    }
                    else
                    {
                        // The year restriction is added only when the whole filter range lies
                        // inside LorraTor.Company's FromDate and ToDate; if the range reaches past
                        // either end, rows of any IM_Year are allowed and only the date range
                        // limits them. CurrentYear is passed as text.
                        if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                        {
                            strSql += " And M.IM_Year = @CurYear ";
                            lstParams.Add(new MySqlParameter("@CurYear", "" + objCmp.CurrentYear));
                        }

                        // Inclusive range on the day part of IM_Date, applied whether or not the
                        // year condition was added.
                        strSql += "  and  date(M.IM_Date) BETWEEN  ('" + frmDt + "') and ('" + toDt + "')";
                    }
                }
                else
                {
                    // Same two steps as the non-"T" branch above, used when LastYearFlag is null.
                    if ((LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate))
                    {
                        strSql += " And M.IM_Year = @CurYear ";
                        lstParams.Add(new MySqlParameter("@CurYear", "" + objCmp.CurrentYear));
                    }
                    strSql += "  and  date(M.IM_Date) BETWEEN  ('" + frmDt + "') and ('" + toDt + "')";
                }
                // Closes derived table A. Table b sums R_Amt per R_RefId over references of type
                // 'P' whose flag is not 'PR' or is NULL; the explicit "is null" test is needed
                // because NOT IN is not true for a NULL flag. As a left join it keeps invoices
                // without such references, giving NULL RcvdAmount, R_Date and VchNo.
                strSql += ") A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'P' and " + "(R_Flag not in ('PR') or R_Flag is null) group by R_RefId) b on A.IM_Id = b.R_REfId ";
                // Table C sums only the 'PR'-flagged references of type 'P' per invoice into
                // SRAmt, kept apart from b so the two totals never mix; a missing match again
                // yields NULL.
                strSql += " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where  R_RefType = 'P' and R_Flag= 'PR' group by R_RefId) C on A.IM_Id = C.R_REfId";
                strSql += " Order by A.IM_Date ";

                MySqlCommand Cmd = new MySqlCommand(strSql, cn);
                // AddRange attaches every collected parameter at once; text using "@Name" without
                // its parameter added would fail at execution.
                Cmd.Parameters.AddRange(lstParams.ToArray());
                MySqlDataReader dr = Cmd.ExecuteReader();

                // Each row becomes a new Purchase. A NULL column read through the indexer comes
                // back as DBNull, whose ToString() is an empty string, and the != "" checks below
                // rely on this.
                while (dr.Read())
                {
                    ABM6_Invoice.Defination.Purchase objIvoice = new ABM6_Invoice.Defination.Purchase();

                    // Numeric columns are converted from their text form; the empty string from a
                    // NULL value makes Convert or int.Parse throw, which ends the whole read in
                    // the catch block and leaves the rows added so far in the list.
                    objIvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objIvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objIvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objIvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objIvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    objIvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objIvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objIvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    objIvoice.Year__IM_Year = dr["IM_Year"].ToString();
                    string TempStr = dr["IM_Date"].ToString();
                    // Date columns are assigned only when non-empty, so a NULL date leaves the
                    // Purchase property at its starting value.
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    {
                        objIvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objIvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if ((dr["IM_EntryDate"] != null) && (dr["IM_EntryDate"].ToString() != ""))
                    {
                        objIvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objIvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    objIvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if ((dr["IM_ChallanDate"] != null) && (dr["IM_ChallanDate"].ToString() != ""))
                    {
                        objIvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objIvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if ((dr["IM_LRDate"] != null) && (dr["IM_LRDate"].ToString() != ""))
                    {
                        objIvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objIvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objIvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objIvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objIvoice.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    objIvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objIvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objIvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    objIvoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    objIvoice.CustName = dr["CustName"].ToString();
                    objIvoice.City = dr["City"].ToString();
                    objIvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objIvoice.SalesAccName = dr["SalesAcc"].ToString();
                    objIvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objIvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objIvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objIvoice.AgentName = dr["AgentName"].ToString();
                    objIvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objIvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objIvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objIvoice.From__IM_From = dr["IM_From"].ToString();
                    objIvoice.To__IM_To = dr["IM_To"].ToString();
                    objIvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objIvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objIvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objIvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objIvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objIvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objIvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objIvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objIvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objIvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objIvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objIvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The amount block runs in a fixed sequence of charges, taxes and running
                    // totals; each Amt is read as a double, while Desc and Perc stay text.
                    objIvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objIvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    objIvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objIvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objIvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objIvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objIvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objIvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objIvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objIvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objIvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objIvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objIvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objIvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objIvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objIvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    objIvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    objIvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objIvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objIvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objIvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objIvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objIvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objIvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objIvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objIvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objIvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objIvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objIvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objIvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objIvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objIvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    objIvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    objIvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objIvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objIvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objIvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objIvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objIvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objIvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objIvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objIvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objIvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objIvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objIvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objIvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objIvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objIvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objIvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    objIvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objIvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objIvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objIvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objIvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objIvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objIvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objIvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objIvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objIvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objIvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objIvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objIvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objIvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objIvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objIvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    objIvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objIvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objIvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objIvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objIvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objIvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objIvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objIvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objIvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objIvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objIvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objIvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objIvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objIvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objIvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objIvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    objIvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objIvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // VchNo is R_No from the joined reference sum; with no matching reference it
                    // is NULL and VoucherNo is set to an empty string.
                    if ((dr["VchNO"] != null) && (dr["VchNO"].ToString() != ""))
                    {
                        objIvoice.VoucherNo = dr["VchNO"].ToString();
                    }
                    else
                    {
                        objIvoice.VoucherNo = "";
                    }

                    // A missing reference sum counts as nothing received, so ReceivedAmount
                    // becomes 0; the pending and cleared tests below depend on this value.
                    if ((dr["RcvdAmount"] != null) && (dr["RcvdAmount"].ToString() != ""))
                    {
                        objIvoice.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                    }
                    else
                    {
                        objIvoice.ReceivedAmount = 0;
                    }
                    // SRAmt and ReceivedDate are set only when the joins supplied them and are
                    // otherwise left unset by this loop.
                    if ((dr["SRAmt"] != null) && (dr["SRAmt"].ToString() != ""))
                    {
                        objIvoice.SRAmt = Convert.ToDouble(dr["SRAmt"].ToString());
                    }
                    if ((dr["R_Date"] != null) && (dr["R_Date"].ToString() != ""))
                    {
                        objIvoice.ReceivedDate = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    // The nine Chrg amounts and IM_NetAmt are copied only for invoices with a
                    // positive received total; for others this loop leaves those properties
                    // unfilled.
                    if (objIvoice.ReceivedAmount > 0)
                    {
                        objIvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        objIvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        objIvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        objIvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        objIvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        objIvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        objIvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        objIvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        objIvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        objIvoice.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }
                    // PendingAmount is the bill amount minus the received total, set only when
                    // something was received: a bill of 5000 with 3000 received gives 2000, while
                    // with nothing received PendingAmount is not assigned here.
                    if (objIvoice.ReceivedAmount != 0)
                    {
                        objIvoice.PendingAmount = objIvoice.BillAmt__IM_BillAmt - objIvoice.ReceivedAmount;
                    }

                    // Cleared is marked "T" only on exact equality of the two doubles: 5000 billed
                    // with 5000 received is cleared, 4999.5 received is not, and a bill of 0 with
                    // no references also counts as cleared, because ReceivedAmount is then 0.
                    if (objIvoice.BillAmt__IM_BillAmt == objIvoice.ReceivedAmount)
                    {
                        objIvoice.ReceivedClear = "T";
                    }
                    // TotalQty and InvQty come from the Tb sums of IT_Mtrs and IT_Pcs for this
                    // invoice.
                    objIvoice.TotalQty = Convert.ToDouble(dr["Mtrs"].ToString());
                    objIvoice.InvQty = Convert.ToDouble(dr["TotalPcs"].ToString());
                    // Read_RcvdMTrs is called once per row with the invoice id and prefix while
                    // this reader is still open, and its result becomes RcvdQty.
                    objIvoice.RcvdQty = Read_RcvdMTrs(objIvoice.Id__IM_Id, objIvoice.Prefix__IM_Prefix);
                    objIvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    objIvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objIvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objIvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    objIvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    objIvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objIvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // Get_StatusFor_JobOut receives the Purchase by reference and runs only when
                    // IM_ChallanIds is non-empty; because it runs before the object is added,
                    // anything it sets is in the listed entry.
                    if (objIvoice.ChallanId__IM_ChallanIds.ToString().Length > 0)
                    {
                        Get_StatusFor_JobOut(ref objIvoice);
                    }
                    LstInvoice.Add(objIvoice);
                }
                // Reached only when every row converted without error.
                dr.Close();
            }
            catch (Exception Ex)
            {
                // The message carries the class name, this method's name, the exception message
                // and its source. The exception is not rethrown, so the caller sees only the rows
                // added before the failure.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The message is shown to the user first, then written to the exception log
                // through oGlobal.objLog.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
