/*
 * Builds one MySQL query that lists purchase invoices matching an InvoiceFilter, runs it, and maps
 * each row into a Purchase object. The inner query joins purchase_master to per-invoice totals
 * from purchase_transaction and to account_master and account_detail for names and city. That
 * result is wrapped as a derived table and left-joined to summed receipts from the reference
 * table, so invoices with no receipts still appear. Filter fields add WHERE conditions either as
 * text spliced into the SQL or as named parameters, and all eight parameters are bound on every
 * call. The method relies on class members cn, objCmp, LogMessage and oGlobal; on any exception it
 * shows and logs a message and returns null instead of a list.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using Weldano;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
   public partial class PurchaseDL
   {
       /// <summary>
       /// Returns matching invoices ordered by IM_Date and then IM_InvoiceNo, or an empty list when
       /// nothing matches. Callers must tell null (an error was shown and logged) apart from an
       /// empty list (no rows).
       /// </summary>
       public List<Purchase> ReadAll_PurchaseList_ZENVATEC(InvoiceFilter ObjInvoiceFilter)
       {

           // Declared outside the try block so the catch can close a reader that was already
           // opened before the failure.
           MySqlDataReader dr = null;
           try
           {
               // The connection goes into the class member cn, which the command below uses. This
               // method closes only the reader, never the connection.
               cn = objCmp.ConnectForReader(0);

               List<Purchase> objlist = new List<Purchase>();

               string sql = "";

               int sqlLen = 0;
               sqlLen = sql.Length;
               sqlLen--;

               DateTime today = DateTime.Today;

               // Both range ends are rendered as yyyy-MM-dd text and spliced into the SQL as
               // quoted date literals for MySQL to compare against IM_Date.
               string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
               string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

               // Everything from here until the closing "A" alias further down forms the inner
               // query. Each filter that refers to the aliases IM, IT or C must be appended before
               // that closing text, because those aliases are not visible outside it.
               sql = " select * from (select  IM.*,IT.* , A.Am_AccName CustName ,B.AM_AccName SalesAccName, C.AD_City City,H.AM_AccName HasteName ,AG.AM_AccName AgentName, T.AM_AccName TransportName";
               // The IT derived table yields one row per invoice id, with OrderQty as the summed
               // pieces and Mtrs as the summed meters. Its IT_RateType is not aggregated, so each
               // invoice carries a single rate type that later feeds the Unit filter and RateName.
               sql = sql + "  from purchase_master IM  ,(select sum(It_Pcs) OrderQty ,IT_ID ,IT_RateType,sum(IT_Mtrs) Mtrs from purchase_transaction group by it_id)IT, ";
               // account_master is joined five times under different aliases: customer, haste,
               // agent, transport and sales account. Each alias supplies one name column.
               sql = sql + "  account_master A,account_master H,account_master AG,account_master T, account_master B,account_detail C  ";
               // These are inner joins written as WHERE conditions. An invoice is dropped when it
               // has no purchase_transaction rows, when any of its five account ids has no
               // account_master row, or when its customer has no account_detail row. IM_CustId
               // drives both the customer name (A) and the city (C).
               sql = sql + "  WHERE  IM_CustId=A.AM_AccId and IM_HasteId=H.AM_AccId  and IM_TransportId=T.AM_AccId and IM_AgentId=AG.AM_AccId and   IM.IM_ID = IT.IT_ID  and  IM.IM_SalesAccId= B.Am_AccId and  IM.IM_CustId = C.AD_AccId  ";

               // An empty CashCredit adds no condition. A null CashCredit is not equal to "", so
               // the condition is still added, and the parameter binding below then compares
               // IM_CashCredit with an empty string.
               if (ObjInvoiceFilter.CashCredit != "")
               {
                   sql = sql + " AND  IM.IM_CashCredit = @CashCredit";
               }
               // With Flag "D", an invoice is kept when its date plus IM_Pymtdays days falls on or
               // before DueDate. For example, an invoice with 30 payment days is kept once DueDate
               // is at least 30 days after the invoice date.
               if (ObjInvoiceFilter.Flag == "D")
               {
                   sql = sql + " AND date_add( IM.im_date,interval  IM.im_Pymtdays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "'  ";
               }
               // The date filter has three branches. LastYearFlag null and any value other than
               // "T" both apply the company-year rule. "T" instead combines the date range with a
               // month match.
               if (ObjInvoiceFilter.LastYearFlag != null)
               {
                   if (ObjInvoiceFilter.LastYearFlag == "T")
                   {
                       // This opens a parenthesis that each branch of the month test below closes.
                       // The date range and the month test are joined by OR, so an invoice passes
                       // if either of them holds.
                       sql = sql + " And (IM.IM_Date BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";

                       if (ObjInvoiceFilter.AmiMonthId == 0)
                       {

                           // month() of any valid date lies between 1 and 12. With AmiMonthId 0,
                           // this OR therefore accepts every invoice that has a date, whatever the
                           // range.
                           sql = sql + "  or month(IM.IM_Date)  between ('1') and ('12')  ) ";
                       }
                       else
                       {
                           // This matches invoices from any year whose month lies between
                           // FromDate.Month and ToDate.Month. With months 4 and 6, April to June
                           // of every year passes. With months 11 and 2, BETWEEN 11 and 2 matches
                           // nothing, so only the exact date range applies.
                           sql = sql + "  or month(IM.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + @"') and ('" + ObjInvoiceFilter.ToDate.Month + @"')  ) ";
                       }
                   }
                   else
                   {
                       // When the filter range lies entirely inside the company's FromDate..ToDate
                       // (both ends inclusive), invoices are also limited to objCmp.CurrentYear. A
                       // range that reaches outside skips the year check, so invoices stored under
                       // other years can match.
                       if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                       {
                           sql = sql + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                       }

                       // date() drops the time of day, so an invoice stamped in the afternoon of
                       // ToDate still compares equal to strToDate and is included.
                       sql = sql + " and  date(IM.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";
                   }
               }
               else
               {
                   // Applies the same company-year rule and inclusive date range as the non-"T"
                   // branch above, here for a null LastYearFlag.
                   if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                   {
                       sql = sql + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                   }
                   sql = sql + " and  date(IM.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";
               }


               // An id of 0 means no filter on that id. Non-zero ids are appended to the SQL as
               // their numeric text.
               if (ObjInvoiceFilter.CustId != 0)
               {
                   sql = sql + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId;
               }
               if (ObjInvoiceFilter.AgentId != 0)
               {
                   sql = sql + " and IM.IM_AgentId=" + ObjInvoiceFilter.AgentId;
               }
               if (ObjInvoiceFilter.SalesId != 0)
               {
                   sql = sql + " and IM_SalesAccId=" + ObjInvoiceFilter.SalesId;
               }
               // InvoiceNo only decides whether this range is added. The bounds come from
               // strStartNum and strEndNum and are inclusive, and InvoiceNo itself is never
               // compared.
               if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
               {
                   sql = sql + " and IM_InvoiceNo between  (@StartNum) and (@EndNum)";
               }

               if (ObjInvoiceFilter.HasteId != 0)
               {
                   sql = sql + " and IM_HasteId=" + ObjInvoiceFilter.HasteId;
               }
               if (ObjInvoiceFilter.TransportId != 0)
               {
                   sql = sql + " and IM_TransportId =" + ObjInvoiceFilter.TransportId;
               }
               // The literal text "null" (any case) asks for invoices whose LR number is blank.
               // Otherwise a non-empty value is a prefix search, because the parameter below
               // appends "%". The same pattern holds for City, OrderNo and CustRefNo. A null LRNo,
               // City, OrderNo or CustRefNo is treated as empty and adds no condition.
               if ((ObjInvoiceFilter.LRNo ?? "").ToLower() == "null")
               {
                   // This writes back into the caller's filter object, so after the call the
                   // caller sees "" where it had passed "null". The LR-number parameter bound
                   // below then becomes just "%" and is not referenced by this SQL.
                   ObjInvoiceFilter.LRNo = "";
                   sql = sql + " and IM.IM_LRNo = '" + ObjInvoiceFilter.LRNo + "'";
               }
               else if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
               {
                   sql = sql + " and IM.IM_LRNo like @LRNo";
               }
               if ((ObjInvoiceFilter.City ?? "").ToLower() == "null")
               {
                   // Unlike the other three text fields, City is matched by equality. Its
                   // parameter gets no "%", so "Sur" does not match a longer city name. The "null"
                   // case here also leaves the caller's City unchanged.
                   sql = sql + " and C.AD_City = '' ";
               }
               else if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City != "")
               {
                   sql = sql + " and C.AD_City = @City";
               }
               if ((ObjInvoiceFilter.OrderNo ?? "").ToLower() == "null")
               {
                   ObjInvoiceFilter.OrderNo = "";
                   sql = sql + " and IM.IM_OrderNo = '" + ObjInvoiceFilter.OrderNo + "'";
               }
               else if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo != "")
               {
                   sql = sql + " and IM.IM_OrderNo like @OrderNo";
               }
               // -1 is the "no bound" marker, so 0 is a real bound. Both ends are inclusive:
               // AmountFrom 1000 and AmountTo 5000 keep bills from 1000 to 5000.
               if (ObjInvoiceFilter.AmountFrom != -1)
               {
                   sql = sql + " and IM.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
               }
               if (ObjInvoiceFilter.AmountTo != -1)
               {
                   sql = sql + " and IM.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
               }
               if ((ObjInvoiceFilter.CustRefNo ?? "").ToLower() == "null")
               {
                   ObjInvoiceFilter.CustRefNo = "";
                   sql = sql + " AND IM.IM_CustRefNo = '" + ObjInvoiceFilter.CustRefNo + "'";
               }
               else if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo != "")
               {
                   sql = sql + " AND IM.IM_CustRefNo like @CustRefNo";
               }

               // Only a positive UserId filters. 0 and negative values add no condition.
               if (ObjInvoiceFilter.UserId > 0)
               {
                   sql = sql + " and IM.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
               }
               if (ObjInvoiceFilter.Unit != null && ObjInvoiceFilter.Unit != "")
               {
                   // Compares against the single grouped IT_RateType per invoice from the IT
                   // subquery, not against each transaction row.
                   sql = sql + " and IT.IT_RateType = @Unit";
               }
               // Closes the inner query as alias A. The left join groups 'P' reference rows per
               // R_RefId, giving RcvdAmount as their summed R_Amt and VchNo as their R_No values
               // joined by group_concat. R_Clear and R_Date are not aggregated, so one value per
               // group comes back. An invoice with no such rows gets NULL in all of these columns.
               sql = sql + "  ) A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,group_concat(R_No) VchNo from reference where  R_RefType = 'P' group by R_RefId) b on A.IM_Id = b.R_REfId ";

               sql = sql + " Order by  A.IM_Date ,A.IM_InvoiceNo ";


               // Every parameter is bound whether or not its placeholder was appended above. Null
               // filter values are turned into "" (or a bare "%") before binding.
               MySqlCommand cmd = new MySqlCommand(sql, cn);
               cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit ?? "");
               cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
               cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
               // In C#, null + "%" is "%". Any other value becomes a prefix pattern, so "AB" binds
               // as "AB%". A "%" or "_" inside the value also acts as a LIKE wildcard.
               cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo + "%");
               cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City ?? "");
               cmd.Parameters.AddWithValue("@OrderNo", ObjInvoiceFilter.OrderNo + "%");
               cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo + "%");
               cmd.Parameters.AddWithValue("@Unit", ObjInvoiceFilter.Unit ?? "");
               dr = cmd.ExecuteReader();


               while (dr.Read())
               {
                   Purchase tempObj = new Purchase();
                   // A SQL NULL comes back as DBNull, whose ToString() is "". The dr[...] != null
                   // tests never fail, so the ToString() != "" check is what skips NULL. Unguarded
                   // numeric and date conversions such as this one throw on "", which ends the
                   // whole call in the catch with a null result.
                   tempObj.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                   tempObj.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                   tempObj.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                   tempObj.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                   tempObj.Type__IM_Type = dr["IM_Type"].ToString();
                   tempObj.Year__IM_Year = dr["IM_Year"].ToString();
                   // Guarded columns are left at the Purchase default when the column is NULL or
                   // empty.
                   if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                   {
                       tempObj.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                   }
                   if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                   {
                       tempObj.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                   }
                   tempObj.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                   tempObj.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                   tempObj.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                   // OrderQty is the summed piece count from the IT subquery. The same value is
                   // stored again in TotalQuntityBill further down.
                   tempObj.InvQty = Convert.ToDouble(dr["OrderQty"].ToString());
                   tempObj.Mtrs__IM_Mtrs = Convert.ToDouble(dr["Mtrs"].ToString());


                   if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                   {
                       // Dates go through text and back. Convert.ToDateTime parses the reader's
                       // string with the current culture settings.
                       tempObj.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                   }
                   tempObj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                   if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                   {
                       tempObj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                   }
                   tempObj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                   if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                   {
                       tempObj.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                   }
                   // The lowercase column name still resolves to IM_ChallanIds, because the reader
                   // falls back to a case-insensitive name lookup.
                   tempObj.ChallanId__IM_ChallanIds = dr["im_challanids"].ToString();
                   if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                   {
                       tempObj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                   }
                   tempObj.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                   if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                   {
                       tempObj.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                   }
                   tempObj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                   tempObj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                   tempObj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                   tempObj.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                   tempObj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                   tempObj.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                   tempObj.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                   tempObj.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                   // CustName, City, HasteName and the other name columns come from the aliased
                   // account joins, not from purchase_master.
                   tempObj.CustName = dr["CustName"].ToString();
                   tempObj.City = dr["City"].ToString();
                   tempObj.HasteName = dr["HasteName"].ToString();
                   tempObj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                   tempObj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                   if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                   {
                       tempObj.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                   }
                   if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                   {
                       tempObj.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                   }
                   tempObj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                   tempObj.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                   tempObj.AgentName = dr["AgentName"].ToString();
                   tempObj.TransportId__IM_TransportId = Convert.ToInt32(dr["IM_TransportId"].ToString());
                   tempObj.TransportName = dr["TransportName"].ToString();
                   tempObj.SalesAccName = dr["SalesAccName"].ToString();
                   tempObj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                   tempObj.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                   tempObj.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                   tempObj.From__IM_From = dr["IM_From"].ToString();
                   tempObj.To__IM_To = dr["IM_To"].ToString();
                   tempObj.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                   tempObj.Freight__IM_Freight = dr["IM_Freight"].ToString();
                   tempObj.Weight__IM_Weight = dr["IM_Weight"].ToString();
                   tempObj.Courier__IM_Courier = dr["IM_Courier"].ToString();
                   tempObj.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                   tempObj.Rno__IM_RNo = dr["IM_Rno"].ToString();
                   tempObj.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                   tempObj.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                   tempObj.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                   tempObj.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                   tempObj.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                   tempObj.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                   // The amount columns follow a fixed sequence: TotalAmt01, charges 01 to 05,
                   // TotalAmt02, taxes 01 to 05, TotalAmt03, charges 06 to 10, TotalAmt04, taxes
                   // 06 to 10, TotalAmt05, charges 11 to 15, TotalAmt06, round-off and bill
                   // amount. Percentages are kept as text and amounts as double, and none of these
                   // conversions is guarded against NULL.
                   tempObj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                   tempObj.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                   tempObj.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                   tempObj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                   tempObj.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                   tempObj.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                   tempObj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                   tempObj.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                   tempObj.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                   tempObj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                   tempObj.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                   tempObj.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                   tempObj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                   tempObj.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                   tempObj.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                   tempObj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                   tempObj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                   tempObj.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                   tempObj.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                   tempObj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                   tempObj.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                   tempObj.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                   tempObj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                   tempObj.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                   tempObj.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                   tempObj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                   tempObj.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                   tempObj.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                   tempObj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                   tempObj.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                   tempObj.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                   tempObj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                   tempObj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                   tempObj.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                   tempObj.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                   tempObj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                   tempObj.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                   tempObj.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                   tempObj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                   tempObj.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                   tempObj.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                   tempObj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                   tempObj.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                   tempObj.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                   tempObj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                   tempObj.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                   tempObj.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                   tempObj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                   tempObj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                   tempObj.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                   tempObj.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                   tempObj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                   tempObj.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                   tempObj.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                   tempObj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                   tempObj.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                   tempObj.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                   tempObj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                   tempObj.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                   tempObj.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                   tempObj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                   tempObj.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                   tempObj.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                   tempObj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                   tempObj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                   tempObj.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                   tempObj.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                   tempObj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                   tempObj.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                   tempObj.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                   tempObj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                   tempObj.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                   tempObj.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                   tempObj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                   tempObj.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                   tempObj.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                   tempObj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                   tempObj.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                   tempObj.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                   tempObj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                   tempObj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                   tempObj.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                   tempObj.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());


                   // A missing receipt (the left join found no reference rows) counts as 0
                   // received.
                   if (dr["RcvdAmount"] != null && dr["RcvdAmount"].ToString() != "")
                   {
                       tempObj.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                   }
                   else
                   {
                       tempObj.ReceivedAmount = 0;
                   }
                   if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                   {
                       tempObj.ReceivedDate = Convert.ToDateTime(dr["R_Date"].ToString());
                   }
                   // Chrg1 to Chrg9 and NetAmt are read only when something has been received.
                   // With ReceivedAmount 0 they keep their Purchase defaults, and NULL values in
                   // them are never parsed.
                   if (tempObj.ReceivedAmount > 0)
                   {
                       tempObj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                       tempObj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                       tempObj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                       tempObj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                       tempObj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                       tempObj.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                       tempObj.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                       tempObj.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                       tempObj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                       tempObj.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                   }
                   // For a bill of 5000 with 3000 received, PendingAmount is 2000. Receipts above
                   // the bill make it negative.
                   tempObj.PendingAmount = tempObj.BillAmt__IM_BillAmt - tempObj.ReceivedAmount;
                   // This is an exact double comparison: 5000 against 5000 sets "T". Any
                   // difference, even a fraction, leaves ReceivedClear at its default.
                   if (tempObj.BillAmt__IM_BillAmt == tempObj.ReceivedAmount)
                   {
                       tempObj.ReceivedClear = "T";
                   }
                   // VchNo holds the comma-joined receipt numbers from group_concat, for example
                   // "12,15" for two receipts.
                   if (dr["VchNo"] != null && dr["VchNo"].ToString() != "")
                   {
                    tempObj.VchNo__IM_VchNo = dr["VchNo"].ToString();
                       
                   }
                   tempObj.TotalQuntityBill = Convert.ToDouble(dr["OrderQty"].ToString());
                   tempObj.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                   // VoucherId is read as a 64-bit value, like IM_Id, while the other ids are
                   // 32-bit.
                   tempObj.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                   tempObj.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                   tempObj.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                   // This reads the same column as the lowercase read earlier, and overwrites that
                   // value only when it is non-empty.
                   if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                   {
                       tempObj.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                   }
                   tempObj.Paid__IM_Paid = dr["IM_Paid"].ToString();
                   tempObj.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                   if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                   {
                       tempObj.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                   }


                   // RateName is the same grouped IT_RateType that the Unit filter compares
                   // against.
                   tempObj.RateName = dr["IT_RateType"].ToString();


                   int pendingDays = 0;

                   pendingDays = tempObj.PymtDays__IM_PymtDays;


                   // Rows are added in the SQL ORDER BY order; the list is not sorted again.
                   objlist.Add(tempObj);
               }

               // The reader is closed here on success, and in the catch on an exception.
               dr.Close();
               // An empty list here means the query ran but no invoice passed the filters and
               // joins.
               return objlist;

           }
           catch (Exception ex)
           {
               // dr is still null if the failure happened before ExecuteReader returned, for
               // example while building the command or connecting.
               if (dr != null) dr.Close();
               // The message reads "Err ~ <runtime type name> ~  <method name>()  :   <exception
               // message> Source : <exception source>".
               LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               // MessageBox.Show blocks the calling thread until the user dismisses the dialog.
               MessageBox.Show(LogMessage);

               // The log entry is written only after the dialog is closed, because it comes after
               // MessageBox.Show.
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               // null signals failure; no partially filled list is returned.
               return null;
           }
       }  
   }
}
