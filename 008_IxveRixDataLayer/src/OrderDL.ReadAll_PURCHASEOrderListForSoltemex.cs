/*
 * Reads purchase-order headers from MySQL into Order objects for a date window and a set of
 * optional filters, and adds received piece counts from the challan and purchase tables. The
 * method builds one query as a string. An inner derived table holds filtered order_master rows
 * joined to account names, the customer's city and summed order quantities. Per-order totals are
 * then left-joined onto it and the rows are ordered by date and invoice number. Filter values go
 * in partly as MySqlParameters and partly as literal text, each row is mapped to an Order field by
 * field, and any exception is shown, logged and turned into a null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using IxveRix.Defination;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Reference;
using System.Data.SqlClient;
using System.Data.Common;
using MySql.Data.MySqlClient;
using MySql.Data;
using Weldano;
using LorraTor;
namespace IxveRix.DataLayer
{
   public partial class OrderDL
   {
       /// <summary>
       /// Holds the result of the latest call; each call replaces it with a new list, so a list
       /// returned earlier is not cleared or refilled later.
       /// </summary>
       List<Order> LstAllRecord;

       /// <summary>
       /// Returns an empty list when no row matches and null when any step throws, so callers must
       /// handle both. City, DeliveryAt, TransportName and LRNo are read with ToLower, so they are
       /// expected to be non-null: the text "null" in any letter case asks for an empty column
       /// value, and an empty string means no filter.
       /// </summary>
       public List<Order> ReadAll_PURCHASEOrderListForSoltemex(InvoiceFilter ObjInvoiceFilter)
       {
           try
           {
               // The connection is taken from objCmp and kept in the shared cn field; this method
               // closes only the reader, not the connection.
               cn = objCmp.ConnectForReader(0);
               LstAllRecord = new List<Order>();
               String query = "";
               // Parameters are gathered here while the text grows and are attached to the command
               // only after the query string is final.
               List<MySqlParameter> queryParams = new List<MySqlParameter>();
               string fDate;
               string tDate;

               // The yyyy-MM-dd text is compared against date(M.IM_Date), which drops the time
               // part, so the whole ToDate day is included.
               fDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");

               tDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

               // The opening "select * from (" wraps every filter that follows; its closing
               // parenthesis is added with the prefix clause, which is why that clause must remain
               // the last filter.
               query += "select * from  ( select M.*,tb.*, A.Am_AccName CustName ,B.AM_AccName SalesAccName, C.AD_City City,E.AM_AccName HasteName  ";
               query += "  from order_master M, account_master A, account_master B,account_detail C,account_master E ,";
               // tb sums IT_PCs per order id. Because it is inner-joined, an order with no
               // order_transaction rows does not appear in the result at all.
               query += "  (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from order_transaction T group by T.IT_Id) tb ";
               // All joins here are inner joins, so an order whose customer, sales account,
               // customer detail row or IM_HasteId account is missing is left out.
               query += " where  M.IM_CustId=A.AM_AccId  and M.IM_Id=tb.ItemId  and  M.IM_SalesAccId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   and E.AM_AccId = M.IM_HasteId";

               // A CustId of 0 means any customer; the id is written into the text rather than
               // passed as a parameter.
               if (ObjInvoiceFilter.CustId != 0)
               {
                   query += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
               }

              
               // Only a positive UserId filters; 0 or a negative value returns rows for every
               // user.
               if (ObjInvoiceFilter.UserId > 0)
               {
                   query += " and M.IM_UserId=" + ObjInvoiceFilter.UserId + "";
               }
               if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
               {
                   // The range bounds come from strStartNum and strEndNum, not from InvoiceNo
                   // itself; a null bound is sent as an empty string.
                   query += " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                   queryParams.Add(new MySqlParameter("@StartNum", (object)(ObjInvoiceFilter.strStartNum ?? "")));
                   queryParams.Add(new MySqlParameter("@EndNum", (object)(ObjInvoiceFilter.strEndNum ?? "")));
               }
               // The marker "null" selects orders whose IM_OrderNo is exactly empty, while any
               // other non-empty text is matched as a prefix.
               if (ObjInvoiceFilter.LRNo.ToLower() == "null")
               {
                   // Writing back to the caller's filter means its LRNo reads "" after the call
                   // instead of "null".
                   ObjInvoiceFilter.LRNo = "";
                   query += " and M.IM_OrderNo = @OrderNo";
                   queryParams.Add(new MySqlParameter("@OrderNo", (object)ObjInvoiceFilter.LRNo));
               }
               else if ((ObjInvoiceFilter.LRNo != null) && (ObjInvoiceFilter.LRNo != ""))
               {
                   query += " and M.IM_OrderNo like @OrderNo";
                   // A prefix match: LRNo "AB" becomes the pattern "AB%", which matches "AB12" and
                   // "ABX" but not "XAB".
                   queryParams.Add(new MySqlParameter("@OrderNo", (object)(ObjInvoiceFilter.LRNo + "%")));
               }
               // Same convention as LRNo: "null" asks for an empty city and any other non-empty
               // text asks for an exact match.
               if (ObjInvoiceFilter.City.ToLower() == "null")
               {
                   query += " and C.AD_City = ''";
               }
               else if (ObjInvoiceFilter.City.ToString() != "")
               {
                   query += " and C.AD_City = @City";
                   queryParams.Add(new MySqlParameter("@City", (object)ObjInvoiceFilter.City));
               }
               // DeliveryAt follows the same "null", empty or exact-match rule.
               if (ObjInvoiceFilter.DeliveryAt.ToLower() == "null")
               {
                   query += " and M.IM_DeliveryAt = '' ";
               }
               else if (ObjInvoiceFilter.DeliveryAt.ToString() != "")
               {
                   query += " and M.IM_DeliveryAt = @DeliveryAt";
                   queryParams.Add(new MySqlParameter("@DeliveryAt", (object)ObjInvoiceFilter.DeliveryAt));
               }
               // TransportName follows the same "null", empty or exact-match rule against
               // IM_Transport.
               if (ObjInvoiceFilter.TransportName.ToLower() == "null")
               {
                   query += " and M.IM_Transport = '' ";

               }
               else if (ObjInvoiceFilter.TransportName.ToString() != "")
               {
                   query += " and M.IM_Transport = @Transport";
                   queryParams.Add(new MySqlParameter("@Transport", (object)ObjInvoiceFilter.TransportName.ToString()));
               }

               // -1 leaves a bound open and both bounds are inclusive; AmountFrom 100 with
               // AmountTo -1 keeps every order whose IM_BillAmt is 100 or more.
               if (ObjInvoiceFilter.AmountFrom != -1)
               {
                   query += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
               }

               if (ObjInvoiceFilter.AmountTo != -1)
               {
                   query += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
               }
               // An empty Flag adds no filter. "T" keeps only cleared orders, and any other value
               // keeps the orders whose IM_Cleared is not 'T'.
               if (ObjInvoiceFilter.Flag != "")
               {
                   if (ObjInvoiceFilter.Flag != "T")
                   {
                       query += " and M.IM_Cleared != 'T'";
                   }
                   else
                   {
                       query += " and M.IM_Cleared = @Cleared";
                       queryParams.Add(new MySqlParameter("@Cleared", (object)ObjInvoiceFilter.Flag));

                   }
               }

               // A null LastYearFlag behaves the same as any value other than "T".
               if (ObjInvoiceFilter.LastYearFlag != null)
               {
                   if (ObjInvoiceFilter.LastYearFlag == "T")
                   {
                       // This parenthesis groups the date range with the month test ORed below it,
                       // so a row passes if it meets either condition.
                       query = query + " And (date(M.IM_Date) BETWEEN('" + fDate + "') and ('" + tDate + "')";
                       if (ObjInvoiceFilter.AmiMonthId == 0)
                       {
                           // Every valid month lies between 1 and 12, so with AmiMonthId 0 this OR
                           // lets through any row with a date, in any year.
                           query += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                       }
                       else
                       {
                           // Only the months of the two dates are used; a FromDate in month 4 and
                           // a ToDate in month 6 admit months 4 to 6 of every year.
                           query += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                       }
                   }
                   else
                   {
                       // The IM_Year restriction is added only when the requested range lies
                       // wholly inside Company.FromDate to Company.ToDate; a range reaching
                       // outside that period spans other years, so only the date bound applies.
                       if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                       {
                           query = query + " And M.IM_Year = @Year ";
                           queryParams.Add(new MySqlParameter("@Year", (object)Convert.ToString(objCmp.CurrentYear)));
                       }
                       // The date bound is added in this branch whether or not the year clause was
                       // added.
                       query = query + "  and  date(M.IM_Date) BETWEEN  ('" + fDate + "') and ('" + tDate + "')";
                   }
               }
               else
               {
                   // Same year and date logic as the non-"T" branch above.
                   if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                   {
                       query = query + " And M.IM_Year = @Year ";
                       queryParams.Add(new MySqlParameter("@Year", (object)Convert.ToString(objCmp.CurrentYear)));
                   }
                   query = query + "  and  date(M.IM_Date) BETWEEN  ('" + fDate + "') and ('" + tDate + "')";
               }
               // This closes the derived table opened at the start of the query, so any new inner
               // filter has to be added before this line.
               query = query + " and M.IM_Prefix = @Prefix )";
               queryParams.Add(new MySqlParameter("@Prefix", (object)Convert.ToString(ObjInvoiceFilter.Type)));

               // IM1 is the filtered order set. cm1 sums challan pieces per order, and the left
               // join leaves RcvdPcs NULL for orders with no challan lines.
               query += " IM1 left join (select sum(It_Pcs) RcvdPcs,It_OrderId OrderId from purchasechallan_transaction   group by It_OrderId) cm1 ";
               query += "on IM1.IM_Id = CM1.OrderId ";
               // Only purchase lines whose IT_CHALLANID is 0 are summed, so lines linked to a
               // challan are left out of RcvdInvPcs.
               query += "left join (select sum(It_Pcs) RcvdInvPcs,It_OrderId ,IT_CHALLANID from purchase_transaction where IT_CHALLANID = 0 group by It_OrderId) Inv on IM1.IM_ID = Inv.it_Orderid  ";
               // tb1 counts the order lines marked 'T' as manually cleared; orders with none get
               // NULL.
               query += "left join (select IT_Id ItemId1,count(IT_manualcleared) manualcleared from order_transaction where it_manualcleared = 'T' group by IT_Id) tb1 on IM1.IM_Id=tb1.ItemId1 ";
               // Rows come back by order date and then by invoice number text.
               query += " Order by IM1.IM_Date, IM1.IM_InvoiceNo";

               // The parameters are bound here, once the query text is complete, because the
               // command is created from the final string.
               MySqlCommand cmd = new MySqlCommand(query, cn);
               foreach (MySqlParameter queryParam in queryParams)
               {
                   cmd.Parameters.Add(queryParam);
               }

               MySqlDataReader DR = cmd.ExecuteReader();

               while (DR.Read())
               {
                   // Reset for each row so an order with no challan or purchase lines does not
                   // carry over the counts of the previous row.
                   double invoicedpcs = 0;
                   double recieptpcs = 0;
                   Order o = new Order();
                   // Columns converted without an empty check must be non-null: a NULL becomes an
                   // empty string, the conversion throws, and the catch returns null for the whole
                   // call.
                   o.Id__IM_Id = Convert.ToInt64(DR["IM_Id"].ToString());
                   o.MacId__IM_MacId = Convert.ToInt32(DR["IM_MacId"].ToString());
                   o.RecordId__IM_RecId = Convert.ToInt32(DR["IM_RecId"].ToString());
                   o.UserId__IM_UserId = Convert.ToInt32(DR["IM_UserId"].ToString());
                   o.Type__IM_Type = DR["IM_Type"].ToString();
                   o.Year__IM_Year = DR["IM_Year"].ToString();
                   // A NULL column comes back as DBNull, whose string is empty, so the
                   // empty-string test is what skips it and leaves the property at its default.
                   if ((DR["IM_TaxTypeId"] != null) && (DR["IM_TaxTypeId"].ToString() != ""))
                   {
                       o.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(DR["IM_TaxTypeId"].ToString());
                   }
                   if ((DR["IM_InvoiceTypeId"] != null) && (DR["IM_InvoiceTypeId"].ToString() != ""))
                   {
                       o.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(DR["IM_InvoiceTypeId"].ToString());
                   }
                   o.Prefix__IM_Prefix = DR["IM_Prefix"].ToString();
                   o.Suffix__IM_Suffix = DR["IM_Suffix"].ToString();
                   o.InvNo__IM_InvNo = Convert.ToInt32(DR["IM_InvNo"].ToString());
                   // Dates are parsed from their string form, so the result depends on how the
                   // reader's value prints in the current culture.
                   if ((DR["IM_Date"] != null) && (DR["IM_Date"].ToString() != ""))
                   {
                       o.Date__IM_Date = Convert.ToDateTime(DR["IM_Date"].ToString());
                   }
                   o.InvoiceNumber__IM_InvoiceNo = DR["IM_InvoiceNo"].ToString();
                   if ((DR["IM_EntryDate"] != null) && (DR["IM_EntryDate"].ToString() != ""))
                   {
                       o.EntryDate__IM_EntryDate = Convert.ToDateTime(DR["IM_EntryDate"].ToString());
                   }
                   o.OrderNo__IM_OrderNo = DR["IM_OrderNo"].ToString();
                   if ((DR["IM_OrderDate"] != null) && (DR["IM_OrderDate"].ToString() != ""))
                   {
                       o.OrderDate__IM_OrderDate = Convert.ToDateTime(DR["IM_OrderDate"].ToString());
                   }
                   o.ChallanNo__IM_ChallanNo = DR["IM_ChallanNo"].ToString();
                   if ((DR["IM_ChallanDate"] != null) && (DR["IM_ChallanDate"].ToString() != ""))
                   {
                       o.ChallanDate__IM_ChallanDate = Convert.ToDateTime(DR["IM_ChallanDate"].ToString());
                   }
                   o.LRNo__IM_LRNo = DR["IM_LRNo"].ToString();
                   if ((DR["IM_LRDate"] != null) && (DR["IM_LRDate"].ToString() != ""))
                   {
                       o.LRDate__IM_LRDate = Convert.ToDateTime(DR["IM_LRDate"].ToString());
                   }
                   o.CustRefNo__IM_CustRefNo = DR["IM_CustRefNo"].ToString();
                   o.OtherRef__IM_OtherRef = DR["IM_OtherRef"].ToString();
                   o.BaleNo__IM_BaleNo = DR["IM_BaleNo"].ToString();
                   // int.Parse on the string has the same rule as the Convert calls: a NULL
                   // IM_NoOfBale makes the whole call fail.
                   o.NoOFBale__IM_NoOfBale = int.Parse(DR["IM_NoOfBale"].ToString());
                   o.CashCredit__IM_CashCredit = DR["IM_CashCredit"].ToString();
                   o.PartyId__IM_CPartyId = Convert.ToInt32(DR["IM_CPartyId"].ToString());
                   o.CustomerAdd__IM_CustAdd = DR["IM_CustAdd"].ToString();
                   o.CustomerId__IM_CustId = int.Parse(DR["IM_CustId"].ToString());
                   // CustName and City come from the aliases set in the inner select, for account
                   // A and account detail C.
                   o.CustName = DR["CustName"].ToString();
                   o.City = DR["City"].ToString();
                   o.SuppPartyId__IM_SPartyId = Convert.ToInt32(DR["IM_SPartyId"].ToString());
                   o.SalesAccId__IM_SalesAccId = Convert.ToInt32(DR["IM_SalesAccId"].ToString());

                   if ((DR["IM_Tax1AccId"] != null) && (DR["IM_Tax1AccId"].ToString() != ""))
                   {
                       o.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(DR["IM_Tax1AccId"].ToString());
                   }
                   if ((DR["IM_Tax2AccId"] != null) && (DR["IM_Tax2AccId"].ToString() != ""))
                   {
                       o.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(DR["IM_Tax2AccId"].ToString());
                   }
                   o.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(DR["IM_SalesDrAccId"].ToString());
                   o.AgentId__IM_AgentId = Convert.ToInt32(DR["IM_AgentId"].ToString());
                   // SalesAccName is the name of account B, joined on IM_SalesAccId.
                   o.SalesAccName = DR["SalesAccName"].ToString();

                   o.SubAgentId__IM_SubAgentId = Convert.ToInt32(DR["IM_SubAgentId"].ToString());
                   o.HasteId__IM_HasteId = Convert.ToInt32(DR["IM_HasteId"].ToString());
                   // HasteName is the name of account E, joined on IM_HasteId.
                   o.HasteName = DR["HasteName"].ToString();

                   o.TransportName__IM_Transport = DR["IM_Transport"].ToString();
                   o.From__IM_From = DR["IM_From"].ToString();
                   o.To__IM_To = DR["IM_To"].ToString();
                   o.DeliveryAt__IM_DeliveryAt = DR["IM_DeliveryAt"].ToString();
                   o.Freight__IM_Freight = DR["IM_Freight"].ToString();
                   o.Weight__IM_Weight = DR["IM_Weight"].ToString();
                   o.Courier__IM_Courier = DR["IM_Courier"].ToString();
                   o.Insurance__IM_Insurance = DR["IM_Insurance"].ToString();
                   o.Rno__IM_RNo = DR["IM_Rno"].ToString();
                   o.Remarks1__IM_Remarks1 = DR["IM_Remarks1"].ToString();
                   o.Remarks2__IM_Remarks2 = DR["IM_Remarks2"].ToString();
                   o.Remarks3__IM_Remarks3 = DR["IM_Remarks3"].ToString();
                   o.Note1__IM_Note1 = DR["IM_Note1"].ToString();
                   o.Note2__IM_Note2 = DR["IM_Note2"].ToString();
                   o.Note3__IM_Note3 = DR["IM_Note3"].ToString();
                   // Amount columns become doubles and must be non-null, while the matching Perc
                   // and Desc columns stay as text.
                   o.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(DR["IM_TotalAmt01"].ToString());
                   o.Charges01Desc__IM_Charges01Desc = DR["IM_Charges01Desc"].ToString();
                   o.Charges01Perc__IM_Charges01Perc = DR["IM_Charges01Perc"].ToString();
                   o.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(DR["IM_Charges01Amt"].ToString());
                   o.Charges02Desc__IM_Charges02Desc = DR["IM_Charges02Desc"].ToString();
                   o.Charges02Perc__IM_Charges02Perc = DR["IM_Charges02Perc"].ToString();
                   o.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(DR["IM_Charges02Amt"].ToString());
                   o.Charges03Desc__IM_Charges03Desc = DR["IM_Charges03Desc"].ToString();
                   o.Charges03Perc__IM_Charges03Perc = DR["IM_Charges03Perc"].ToString();
                   o.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(DR["IM_Charges03Amt"].ToString());
                   o.Charges04Desc__IM_Charges04Desc = DR["IM_Charges04Desc"].ToString();
                   o.Charges04Perc__IM_Charges04Perc = DR["IM_Charges04Perc"].ToString();
                   o.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(DR["IM_Charges04Amt"].ToString());
                   o.Charges05Desc__IM_Charges05Desc = DR["IM_Charges05Desc"].ToString();
                   o.Charges05Perc__IM_Charges05Perc = DR["IM_Charges05Perc"].ToString();
                   o.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(DR["IM_Charges05Amt"].ToString());
                   o.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(DR["IM_TotalAmt02"].ToString());
                   o.Tax01Desc__IM_Tax01Desc = DR["IM_Tax01Desc"].ToString();
                   o.Tax01Perc__IM_Tax01Perc = DR["IM_Tax01Perc"].ToString();
                   o.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(DR["IM_Tax01Amt"].ToString());
                   o.Tax02Desc__IM_Tax02Desc = DR["IM_Tax02Desc"].ToString();
                   o.Tax02Perc__IM_Tax02Perc = DR["IM_Tax02Perc"].ToString();
                   o.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(DR["IM_Tax02Amt"].ToString());
                   o.Tax03Des__IM_Tax03Desc = DR["IM_Tax03Desc"].ToString();
                   o.Tax03Perc__IM_Tax03Perc = DR["IM_Tax03Perc"].ToString();
                   o.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(DR["IM_Tax03Amt"].ToString());
                   o.Tax04Desc__IM_Tax04Desc = DR["IM_Tax04Desc"].ToString();
                   o.Tax04Perc__IM_Tax04Perc = DR["IM_Tax04Perc"].ToString();
                   o.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(DR["IM_Tax04Amt"].ToString());
                   o.Tax05Desc__IM_Tax05Desc = DR["IM_Tax05Desc"].ToString();
                   o.Tax05Perc__IM_Tax05Perc = DR["IM_Tax05Perc"].ToString();
                   o.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(DR["IM_Tax05Amt"].ToString());
                   o.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(DR["IM_TotalAmt03"].ToString());
                   o.Charges06Desc__IM_Charges06Desc = DR["IM_Charges06Desc"].ToString();
                   o.Charges06Perc__IM_Charges06Perc = DR["IM_Charges06Perc"].ToString();
                   o.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(DR["IM_Charges06Amt"].ToString());
                   o.Charges07Desc__IM_Charges07Desc = DR["IM_Charges07Desc"].ToString();
                   o.Charges07Perc__IM_Charges07Perc = DR["IM_Charges07Perc"].ToString();
                   o.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(DR["IM_Charges07Amt"].ToString());
                   o.Charges08Desc__IM_Charges08Desc = DR["IM_Charges08Desc"].ToString();
                   o.Charges08Perc__IM_Charges08Perc = DR["IM_Charges08Perc"].ToString();
                   o.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(DR["IM_Charges08Amt"].ToString());
                   o.Charges09Desc__IM_Charges09Desc = DR["IM_Charges09Desc"].ToString();
                   o.Charges09Perc__IM_Charges09Perc = DR["IM_Charges09Perc"].ToString();
                   o.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(DR["IM_Charges09Amt"].ToString());
                   o.Charges10Desc__IM_Charges10Desc = DR["IM_Charges10Desc"].ToString();
                   o.Charges10Perc__IM_Charges10Perc = DR["IM_Charges10Perc"].ToString();
                   o.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(DR["IM_Charges10Amt"].ToString());
                   o.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(DR["IM_TotalAmt04"].ToString());
                   o.tax06Desc__IM_Tax06Desc = DR["IM_Tax06Desc"].ToString();
                   o.Tax06Perc__IM_Tax06Perc = DR["IM_Tax06Perc"].ToString();
                   o.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(DR["IM_Tax06Amt"].ToString());
                   o.tax07Desc__IM_Tax07Desc = DR["IM_Tax07Desc"].ToString();
                   o.Tax07Perc__IM_Tax07Perc = DR["IM_Tax07Perc"].ToString();
                   o.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(DR["IM_Tax07Amt"].ToString());
                   o.tax08Desc__IM_Tax08Desc = DR["IM_Tax08Desc"].ToString();
                   o.Tax08Perc__IM_Tax08Perc = DR["IM_Tax08Perc"].ToString();
                   o.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(DR["IM_Tax08Amt"].ToString());
                   o.tax09Desc__IM_Tax09Desc = DR["IM_Tax09Desc"].ToString();
                   o.Tax09Perc__IM_Tax09Perc = DR["IM_Tax09Perc"].ToString();
                   o.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(DR["IM_Tax09Amt"].ToString());
                   o.tax10Desc__IM_Tax10Desc = DR["IM_Tax10Desc"].ToString();
                   o.Tax10Perc__IM_Tax10Perc = DR["IM_Tax10Perc"].ToString();
                   o.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(DR["IM_Tax10Amt"].ToString());
                   o.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(DR["IM_TotalAmt05"].ToString());
                   o.Charges11Desc__IM_Charges11Desc = DR["IM_Charges11Desc"].ToString();
                   o.Charges11Perc__IM_Charges11Perc = DR["IM_Charges11Perc"].ToString();
                   o.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(DR["IM_Charges11Amt"].ToString());
                   o.Charges12Desc__IM_Charges12Desc = DR["IM_Charges12Desc"].ToString();
                   o.Charges12Perc__IM_Charges12Perc = DR["IM_Charges12Perc"].ToString();
                   o.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(DR["IM_Charges12Amt"].ToString());
                   o.Charges13Desc__IM_Charges13Desc = DR["IM_Charges13Desc"].ToString();
                   o.Charges13Perc__IM_Charges13Perc = DR["IM_Charges13Perc"].ToString();
                   o.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(DR["IM_Charges13Amt"].ToString());
                   o.Charges14Desc__IM_Charges14Desc = DR["IM_Charges14Desc"].ToString();
                   o.Charges14Perc__IM_Charges14Perc = DR["IM_Charges14Perc"].ToString();
                   o.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(DR["IM_Charges14Amt"].ToString());
                   o.Charges15Desc__IM_Charges15Desc = DR["IM_Charges15Desc"].ToString();
                   o.Charges15Perc__IM_Charges15Perc = DR["IM_Charges15Perc"].ToString();
                   o.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(DR["IM_Charges15Amt"].ToString());
                   o.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(DR["IM_TotalAmt06"].ToString());
                   o.RoundOff__IM_RndOff = Convert.ToDouble(DR["IM_RndOff"].ToString());
                   o.BillAmt__IM_BillAmt = Convert.ToDouble(DR["IM_BillAmt"].ToString());
                   // TotalQty comes from the tb sum; every returned order has a tb row because of
                   // the inner join.
                   o.TotalQuntityBill = Convert.ToDouble(DR["TotalQty"].ToString());
                   o.AddInStock__IM_AddInStock = DR["IM_AddInStock"].ToString();
                   o.VoucherId__IM_VoucherId = Convert.ToInt64(DR["IM_VoucherId"].ToString());
                   o.PymtDays__IM_PymtDays = Convert.ToInt32(DR["IM_PymtDays"].ToString());
                   o.PaymentRemarks__IM_PaymentRemarks = DR["IM_PaymentRemarks"].ToString();
                   // The challan id list is kept as a single string and is assigned only when it
                   // is present.
                   if (DR["IM_ChallanIds"] != null && DR["IM_ChallanIds"].ToString() != "")
                   {
                       o.ChallanId__IM_ChallanIds = DR["IM_ChallanIds"].ToString();
                   }
                   o.Paid__IM_Paid = DR["IM_Paid"].ToString();
                   o.Cleared__IM_Cleared = DR["IM_Cleared"].ToString();
                   // RcvdPcs is NULL when cm1 had no row for this order, and recieptpcs then stays
                   // 0.
                   if (DR["RcvdPcs"] != null && DR["RcvdPcs"].ToString() != "")
                   {
                       recieptpcs = double.Parse(DR["RcvdPcs"].ToString());
                   }

                   if (DR["RcvdInvPcs"] != null && DR["RcvdInvPcs"].ToString() != "")
                   {
                       invoicedpcs = double.Parse(DR["RcvdInvPcs"].ToString());
                   }
                   // ManualCleared keeps its default when the order has no lines marked as
                   // manually cleared.
                   if (DR["manualcleared"] != null && DR["manualcleared"].ToString() != "")
                   {
                       o.ManualCleared = int.Parse(DR["manualcleared"].ToString());
                   }

                   // InvQty adds challan pieces and unlinked purchase pieces; RcvdPcs 40 with a
                   // NULL RcvdInvPcs gives 40.
                   o.InvQty = recieptpcs + invoicedpcs;
                   LstAllRecord.Add(o);
               }
               // This closes the reader only on the success path.
               DR.Close();

               // The returned list is the same object as the LstAllRecord field.
               return LstAllRecord;
           }
           catch (Exception err)
           {
               // The message records the class name, the method name, the exception text and its
               // source.
               LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                   + err.Message + " Source : " + err.Source;
               // MessageBox.Show blocks until the user dismisses it, so the log is written only
               // afterwards.
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               // Null, unlike an empty list, tells the caller that the query or the row mapping
               // failed.
               return null;
           }
       }
   }
}
