/*
 * Reads challan header rows that match an InvoiceFilter from MySQL and turns each row into a
 * Defination.Challan, adding the customer, sales-account, city and haste names, the total pieces
 * per challan, the pieces already invoiced and the count of manually cleared lines. The SQL is
 * built in stages: an inner select joins challan_master to the account tables and a per-challan
 * piece total, and filter conditions are appended to it. That select is wrapped as IM1,
 * left-joined to two aggregates, and ordered by date and invoice number. Some filter values are
 * written straight into the text and others are bound through lstParams. The method sets the
 * instance field cn and relies on objCmp, LogMessage and oGlobal; on any exception it shows a
 * message box, logs the error and returns null instead of a list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;


using Weldano;
namespace ABM6_Challan.DataLayer
{
  public partial class ChallanDL
    {
      /// <summary>
      /// Returns every matching challan in date, then invoice-number order, or an empty list when
      /// nothing matches. The caller must tell null (an error occurred) apart from an empty list
      /// (no matching rows). The LRNo and OrderNo properties of ObjInvoiceFilter can be changed as
      /// a side effect.
      /// </summary>
      public List<Defination.Challan> ReadAll_ChallanListForEvtaria(InvoiceFilter ObjInvoiceFilter)
      {
          // Declared outside the try block so that the catch block can still reach the reader and
          // close it if it was opened before the failure.
          MySqlDataReader dReader = null;
          try
          {
              // Stores the connection in the shared cn field, which the command on the execute
              // step uses.
              cn = objCmp.ConnectForReader(0);
              List<Defination.Challan> ChallanList = new List<Defination.Challan>();
              // Collects only the parameters whose placeholders are actually appended below. A
              // placeholder added to stSql without a matching entry here, or the other way round,
              // makes the command fail or bind the wrong value.
              List<MySqlParameter> lstParams = new List<MySqlParameter>();

              #region 1. Get Query String
              string stSql = "";
              // The ISO date form matches the output of MySQL's date() function, so the BETWEEN
              // comparisons below work on the day only and ignore the time part. Both ends are
              // inclusive.
              string strFrmDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
              string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

              // The opening parenthesis starts a derived table that is closed and aliased IM1 in
              // the join step. Every condition appended before that step must target the inner
              // columns M and C, not IM1.
              stSql = "select * from ( ";

              // M.* and tb.* bring every challan_master column plus ItemId and TotalQty. The
              // reader loop later looks these up by column name, so renaming a column or an alias
              // here breaks the mapping.
              stSql += " select M.*,tb.*, A.Am_AccName CustName ,B.AM_AccName SalesAccName, C.AD_City City,E.AM_AccName HasteName  ";
              stSql += "  from challan_master M, account_master A, account_master B,account_detail C,account_master E ,";

              // Sums IT_PCs per IT_Id over all transaction lines. The join below matches IT_Id to
              // IM_Id, so TotalQty is the total number of pieces on each challan.
              stSql += "  (select T.IT_Id ItemId,sum(T.IT_PCs) TotalQty from challan_transaction T group by T.IT_Id) tb ";

              // All five joins are inner joins written as WHERE equalities. A challan is left out
              // if it has no transaction lines, no customer, sales or haste account, or no
              // account_detail row for its customer.
              stSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_Id=tb.ItemId and  M.IM_SalesAccId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   and E.AM_AccId = M.IM_HasteId";

              // LastYearFlag picks the date logic. "T" uses the date range OR a month range and
              // adds no year condition. Any other non-null value is handled the same way as null.
              if (ObjInvoiceFilter.LastYearFlag != null)
              {
                  if (ObjInvoiceFilter.LastYearFlag == "T")
                  {
                      // This opens a parenthesis so that the OR that follows stays grouped with
                      // the date range. Each of the two branches below must close it; otherwise
                      // the OR would apply across every later AND condition.
                      stSql = stSql + " And (date(M.IM_Date) BETWEEN('" + strFrmDate + "') and ('" + strToDate + "')";

                      // When AmiMonthId is 0, the month alternative covers months 1 to 12, so any
                      // row with a non-null IM_Date passes this group.
                      if (ObjInvoiceFilter.AmiMonthId == 0)
                      {
                          stSql = stSql + "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                      }
                      else
                      {
                          // Uses only the month parts of FromDate and ToDate, for example FromDate
                          // in month 4 and ToDate in month 6 gives months 4 to 6 of any year. The
                          // quoted numbers are compared with the integer result of month().
                          stSql = stSql + "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                      }
                  }
                  else
                  {
                      // The current-year condition is added only when the whole requested range
                      // lies inside the company's FromDate to ToDate period. A range that extends
                      // outside that period is filtered by date alone.
                      if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                      {
                          stSql = stSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                      }

                      stSql = stSql + "  and  date(M.IM_Date) BETWEEN  ('" + strFrmDate + "') and ('" + strToDate + "')";
                  }
              }
              else
              {
                  if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                  {
                      stSql = stSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                  }

                  stSql = stSql + "  and  date(M.IM_Date) BETWEEN  ('" + strFrmDate + "') and ('" + strToDate + "')";
              }
              // A CustId or UserId of 0 means no restriction. The numeric values are written
              // straight into the SQL text rather than bound as parameters.
              if (ObjInvoiceFilter.CustId != 0)
              {
                  stSql = stSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
              }
              if (ObjInvoiceFilter.UserId != 0)
              {
                  stSql = stSql + " and M.IM_UserId=" + ObjInvoiceFilter.UserId;
              }
              // InvoiceNo only decides whether the range condition is applied. The bounds come
              // from strStartNum and strEndNum, and they are compared with the IM_InvoiceNo column
              // as it is stored.
              if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
              {
                  stSql = stSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                  lstParams.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                  lstParams.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
              }

              // The literal text "null", in any case, asks for challans with an empty
              // IM_CustRefNo. The filter's LRNo is cleared to "" before the comparison text is
              // built, and the caller's object keeps that change. Note that this filter applies to
              // IM_CustRefNo, not IM_LRNo.
              if (ObjInvoiceFilter.LRNo.ToLower() == "null")
              {
                  ObjInvoiceFilter.LRNo = "";
                  stSql = stSql + " and M.IM_CustRefNo = '" + ObjInvoiceFilter.LRNo + "'";
              }
              else
              {
                  if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
                  {
                      stSql = stSql + " and M.IM_CustRefNo like @LRNo";
                      // The % is added after the value, so the LRNo filter matches references that
                      // start with the given text; "AB" matches "AB12" but not "XAB".
                      lstParams.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                  }
              }
              // As with LRNo, "null" selects customers whose account_detail city is empty. An
              // empty City adds no condition, and any other value must match the city exactly.
              if (ObjInvoiceFilter.City.ToLower() == "null")
              {
                  stSql = stSql + " and C.AD_City = ''";
              }
              else if (ObjInvoiceFilter.City.ToString() != "")
              {
                  stSql = stSql + " and C.AD_City = @City";
                  lstParams.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
              }

              // The "null" value of OrderNo is handled like LRNo: the filter object's OrderNo is
              // set to "" and only rows with an empty IM_OrderNo match. Other non-empty values are
              // matched as a prefix.
              if (ObjInvoiceFilter.OrderNo.ToLower() == "null")
              {
                  ObjInvoiceFilter.OrderNo = "";
                  stSql = stSql + " and M.IM_OrderNo = '" + ObjInvoiceFilter.OrderNo + "'";
              }
              else
              {

                  if (ObjInvoiceFilter.OrderNo != null && ObjInvoiceFilter.OrderNo != "")
                  {
                      stSql = stSql + " and M.IM_OrderNo like @OrderNo";
                      lstParams.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.OrderNo + "%"));

                  }
              }
              // Flag "" applies no cleared filter, "T" keeps only cleared challans, and any other
              // value, including null, keeps those whose IM_Cleared is anything but 'T'.
              if (ObjInvoiceFilter.Flag != "")
              {
                  if (ObjInvoiceFilter.Flag != "T")
                  {
                      stSql = stSql + " and M.IM_Cleared != 'T'";
                  }
                  else
                  {
                      stSql = stSql + " and M.IM_Cleared = '" + ObjInvoiceFilter.Flag + "'";
                  }
              }

              // The value -1 means there is no bound. A filter of AmountFrom 500 and AmountTo -1
              // keeps bills of 500 or more with no upper limit; both bounds are inclusive.
              if (ObjInvoiceFilter.AmountFrom != -1)
              {
                  stSql = stSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
              }

              if (ObjInvoiceFilter.AmountTo != -1)
              {
                  stSql = stSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;

              }

              // This closes the derived table opened at the start and names it IM1. The left join
              // adds RcvdInvPcs, the invoiced pieces per challan id, taken only from invoice lines
              // whose it_challanId is not 0. A challan with no invoice lines keeps its row but
              // gets a NULL value.
              stSql = stSql + " ) IM1 left join (select sum(It_Pcs) RcvdInvPcs,It_OrderId OrderId ,it_challanId ,IT_SRNO from invoice_transaction  ";
              stSql = stSql + "  where  it_challanId != 0 group by IT_ChallanId) Inv on IM1.IM_Id = Inv.it_challanId ";

              // Counts, per challan, the transaction lines whose it_manualcleared is 'T' and that
              // carry a positive it_challanId. Being a left join, it gives NULL rather than 0 when
              // there are none.
              stSql = stSql + "Left Join (select IT_Id ItemId1,count(IT_manualcleared) manualcleared from challan_transaction where it_manualcleared = 'T' and it_challanId > 0 group by IT_Id) tb1 on im1.IM_Id=tb1.ItemId1 ";


              // The order of the rows here becomes the order of the returned list.
              stSql = stSql + "   Order by IM1.Im_Date, IM1.IM_InvoiceNo";

              #endregion

              #region 2. Execute Query
              // Only the values collected in lstParams are bound; the dates, ids, amounts and
              // flags are already written into stSql.
              MySqlCommand _mySqlCommand = new MySqlCommand(stSql, cn);
              _mySqlCommand.Parameters.AddRange(lstParams.ToArray());
              dReader = _mySqlCommand.ExecuteReader();
              #endregion

              // Each row becomes one entity. Text columns are copied with ToString, so a NULL
              // becomes "". Numeric and date columns without an emptiness guard are parsed
              // directly, and a NULL in any of them throws, which sends control to the catch block
              // and discards every row read so far.
              while (dReader.Read())
              {
                  {

                      // Reset for each row, so a challan without invoice lines reports InvQty 0
                      // instead of the previous row's value.
                      double dblPcs = 0;
                      Defination.Challan objEntity = new Defination.Challan();
                      objEntity.Id__IM_Id = Convert.ToInt64(dReader["IM_Id"].ToString());
                      objEntity.MacId__IM_MacId = Convert.ToInt32(dReader["IM_MacId"].ToString());
                      objEntity.RecordId__IM_RecId = Convert.ToInt32(dReader["IM_RecId"].ToString());
                      objEntity.UserId__IM_UserId = Convert.ToInt32(dReader["IM_UserId"].ToString());
                      objEntity.Type__IM_Type = dReader["IM_Type"].ToString();
                      objEntity.Year__IM_Year = dReader["IM_Year"].ToString();
                      // Columns guarded this way may be NULL. When they are, the entity property
                      // keeps its default value instead of causing a parse failure.
                      if (dReader["IM_TaxTypeId"] != null && dReader["IM_TaxTypeId"].ToString() != "")
                      {
                          objEntity.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dReader["IM_TaxTypeId"].ToString());
                      }
                      if (dReader["IM_InvoiceTypeId"] != null && dReader["IM_InvoiceTypeId"].ToString() != "")
                      {
                          objEntity.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dReader["IM_InvoiceTypeId"].ToString());
                      }
                      objEntity.Prefix__IM_Prefix = dReader["IM_Prefix"].ToString();
                      objEntity.Suffix__IM_Suffix = dReader["IM_Suffix"].ToString();
                      objEntity.InvNo__IM_InvNo = Convert.ToInt32(dReader["IM_InvNo"].ToString());
                      if (dReader["IM_Date"] != null && dReader["IM_Date"].ToString() != "")
                      {
                          objEntity.Date__IM_Date = Convert.ToDateTime(dReader["IM_Date"].ToString());
                      }
                      objEntity.InvoiceNumber__IM_InvoiceNo = dReader["IM_InvoiceNo"].ToString();
                      if (dReader["IM_EntryDate"] != null && dReader["IM_EntryDate"].ToString() != "")
                      {
                          objEntity.EntryDate__IM_EntryDate = Convert.ToDateTime(dReader["IM_EntryDate"].ToString());
                      }
                      objEntity.OrderNo__IM_OrderNo = dReader["IM_OrderNo"].ToString();
                      if (dReader["IM_OrderDate"] != null && dReader["IM_OrderDate"].ToString() != "")
                      {
                          objEntity.OrderDate__IM_OrderDate = Convert.ToDateTime(dReader["IM_OrderDate"].ToString());
                      }
                      objEntity.ChallanNo__IM_ChallanNo = dReader["IM_ChallanNo"].ToString();
                      if (dReader["IM_ChallanDate"] != null && dReader["IM_ChallanDate"].ToString() != "")
                      {
                          objEntity.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dReader["IM_ChallanDate"].ToString());
                      }
                      objEntity.LRNo__IM_LRNo = dReader["IM_LRNo"].ToString();
                      if (dReader["IM_LRDate"] != null && dReader["IM_LRDate"].ToString() != "")
                      {
                          objEntity.LRDate__IM_LRDate = Convert.ToDateTime(dReader["IM_LRDate"].ToString());
                      }
                      objEntity.CustRefNo__IM_CustRefNo = dReader["IM_CustRefNo"].ToString();
                      objEntity.OtherRef__IM_OtherRef = dReader["IM_OtherRef"].ToString();
                      objEntity.BaleNo__IM_BaleNo = dReader["IM_BaleNo"].ToString();
                      // The bale count, customer id and party ids have no guard and must hold
                      // integer text on every row.
                      objEntity.NoOFBale__IM_NoOfBale = int.Parse(dReader["IM_NoOfBale"].ToString());
                      objEntity.CashCredit__IM_CashCredit = dReader["IM_CashCredit"].ToString();
                      objEntity.PartyId__IM_CPartyId = Convert.ToInt32(dReader["IM_CPartyId"].ToString());
                      objEntity.CustomerAdd__IM_CustAdd = dReader["IM_CustAdd"].ToString();
                      objEntity.CustomerId__IM_CustId = int.Parse(dReader["IM_CustId"].ToString());
                      objEntity.CustName = dReader["CustName"].ToString();
                      objEntity.City = dReader["City"].ToString();
                      objEntity.SuppPartyId__IM_SPartyId = Convert.ToInt32(dReader["IM_SPartyId"].ToString());
                      // This value comes from the tb1 left join and is NULL when a challan has no
                      // manually cleared lines; Manualcleared then stays at its default.
                      if (dReader["ManualCleared"] != null && dReader["ManualCleared"].ToString() != "")
                      {
                          objEntity.Manualcleared = int.Parse(dReader["ManualCleared"].ToString());
                      }
                      objEntity.SalesAccId__IM_SalesAccId = Convert.ToInt32(dReader["IM_SalesAccId"].ToString());
                      if (dReader["IM_Tax1AccId"] != null && dReader["IM_Tax1AccId"].ToString() != "")
                      {
                          objEntity.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dReader["IM_Tax1AccId"].ToString());
                      }
                      if (dReader["IM_Tax2AccId"] != null && dReader["IM_Tax2AccId"].ToString() != "")
                      {
                          objEntity.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dReader["IM_Tax2AccId"].ToString());
                      }
                      objEntity.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dReader["IM_SalesDrAccId"].ToString());
                      objEntity.AgentId__IM_AgentId = Convert.ToInt32(dReader["IM_AgentId"].ToString());
                      objEntity.SalesAccName = dReader["SalesAccName"].ToString();
                      objEntity.SubAgentId__IM_SubAgentId = Convert.ToInt32(dReader["IM_SubAgentId"].ToString());
                      objEntity.HasteId__IM_HasteId = Convert.ToInt32(dReader["IM_HasteId"].ToString());
                      objEntity.HasteName = dReader["HasteName"].ToString();
                      objEntity.TransportName__IM_Transport = dReader["IM_Transport"].ToString();
                      objEntity.From__IM_From = dReader["IM_From"].ToString();
                      objEntity.To__IM_To = dReader["IM_To"].ToString();
                      objEntity.DeliveryAt__IM_DeliveryAt = dReader["IM_DeliveryAt"].ToString();
                      objEntity.Freight__IM_Freight = dReader["IM_Freight"].ToString();
                      objEntity.Weight__IM_Weight = dReader["IM_Weight"].ToString();
                      objEntity.Courier__IM_Courier = dReader["IM_Courier"].ToString();
                      objEntity.Insurance__IM_Insurance = dReader["IM_Insurance"].ToString();
                      objEntity.Rno__IM_RNo = dReader["IM_Rno"].ToString();
                      objEntity.Remarks1__IM_Remarks1 = dReader["IM_Remarks1"].ToString();
                      objEntity.Remarks2__IM_Remarks2 = dReader["IM_Remarks2"].ToString();
                      objEntity.Remarks3__IM_Remarks3 = dReader["IM_Remarks3"].ToString();
                      objEntity.Note1__IM_Note1 = dReader["IM_Note1"].ToString();
                      objEntity.Note2__IM_Note2 = dReader["IM_Note2"].ToString();
                      objEntity.Note3__IM_Note3 = dReader["IM_Note3"].ToString();
                      objEntity.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dReader["IM_TotalAmt01"].ToString());
                      objEntity.Charges01Desc__IM_Charges01Desc = dReader["IM_Charges01Desc"].ToString();
                      objEntity.Charges01Perc__IM_Charges01Perc = dReader["IM_Charges01Perc"].ToString();
                      objEntity.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dReader["IM_Charges01Amt"].ToString());
                      objEntity.Charges02Desc__IM_Charges02Desc = dReader["IM_Charges02Desc"].ToString();
                      objEntity.Charges02Perc__IM_Charges02Perc = dReader["IM_Charges02Perc"].ToString();
                      objEntity.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dReader["IM_Charges02Amt"].ToString());
                      objEntity.Charges03Desc__IM_Charges03Desc = dReader["IM_Charges03Desc"].ToString();
                      objEntity.Charges03Perc__IM_Charges03Perc = dReader["IM_Charges03Perc"].ToString();
                      objEntity.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dReader["IM_Charges03Amt"].ToString());
                      objEntity.Charges04Desc__IM_Charges04Desc = dReader["IM_Charges04Desc"].ToString();
                      objEntity.Charges04Perc__IM_Charges04Perc = dReader["IM_Charges04Perc"].ToString();
                      objEntity.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dReader["IM_Charges04Amt"].ToString());
                      objEntity.Charges05Desc__IM_Charges05Desc = dReader["IM_Charges05Desc"].ToString();
                      objEntity.Charges05Perc__IM_Charges05Perc = dReader["IM_Charges05Perc"].ToString();
                      objEntity.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dReader["IM_Charges05Amt"].ToString());
                      objEntity.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dReader["IM_TotalAmt02"].ToString());
                      objEntity.Tax01Desc__IM_Tax01Desc = dReader["IM_Tax01Desc"].ToString();
                      objEntity.Tax01Perc__IM_Tax01Perc = dReader["IM_Tax01Perc"].ToString();
                      objEntity.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dReader["IM_Tax01Amt"].ToString());
                      objEntity.Tax02Desc__IM_Tax02Desc = dReader["IM_Tax02Desc"].ToString();
                      objEntity.Tax02Perc__IM_Tax02Perc = dReader["IM_Tax02Perc"].ToString();
                      objEntity.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dReader["IM_Tax02Amt"].ToString());
                      objEntity.Tax03Des__IM_Tax03Desc = dReader["IM_Tax03Desc"].ToString();
                      objEntity.Tax03Perc__IM_Tax03Perc = dReader["IM_Tax03Perc"].ToString();
                      objEntity.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dReader["IM_Tax03Amt"].ToString());
                      objEntity.Tax04Desc__IM_Tax04Desc = dReader["IM_Tax04Desc"].ToString();
                      objEntity.Tax04Perc__IM_Tax04Perc = dReader["IM_Tax04Perc"].ToString();
                      objEntity.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dReader["IM_Tax04Amt"].ToString());
                      objEntity.Tax05Desc__IM_Tax05Desc = dReader["IM_Tax05Desc"].ToString();
                      objEntity.Tax05Perc__IM_Tax05Perc = dReader["IM_Tax05Perc"].ToString();
                      objEntity.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dReader["IM_Tax05Amt"].ToString());
                      objEntity.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dReader["IM_TotalAmt03"].ToString());
                      objEntity.Charges06Desc__IM_Charges06Desc = dReader["IM_Charges06Desc"].ToString();
                      objEntity.Charges06Perc__IM_Charges06Perc = dReader["IM_Charges06Perc"].ToString();
                      objEntity.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dReader["IM_Charges06Amt"].ToString());
                      objEntity.Charges07Desc__IM_Charges07Desc = dReader["IM_Charges07Desc"].ToString();
                      objEntity.Charges07Perc__IM_Charges07Perc = dReader["IM_Charges07Perc"].ToString();
                      objEntity.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dReader["IM_Charges07Amt"].ToString());
                      objEntity.Charges08Desc__IM_Charges08Desc = dReader["IM_Charges08Desc"].ToString();
                      objEntity.Charges08Perc__IM_Charges08Perc = dReader["IM_Charges08Perc"].ToString();
                      objEntity.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dReader["IM_Charges08Amt"].ToString());
                      objEntity.Charges09Desc__IM_Charges09Desc = dReader["IM_Charges09Desc"].ToString();
                      objEntity.Charges09Perc__IM_Charges09Perc = dReader["IM_Charges09Perc"].ToString();
                      objEntity.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dReader["IM_Charges09Amt"].ToString());
                      objEntity.Charges10Desc__IM_Charges10Desc = dReader["IM_Charges10Desc"].ToString();
                      objEntity.Charges10Perc__IM_Charges10Perc = dReader["IM_Charges10Perc"].ToString();
                      objEntity.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dReader["IM_Charges10Amt"].ToString());
                      objEntity.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dReader["IM_TotalAmt04"].ToString());
                      objEntity.tax06Desc__IM_Tax06Desc = dReader["IM_Tax06Desc"].ToString();
                      objEntity.Tax06Perc__IM_Tax06Perc = dReader["IM_Tax06Perc"].ToString();
                      objEntity.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dReader["IM_Tax06Amt"].ToString());
                      objEntity.tax07Desc__IM_Tax07Desc = dReader["IM_Tax07Desc"].ToString();
                      objEntity.Tax07Perc__IM_Tax07Perc = dReader["IM_Tax07Perc"].ToString();
                      objEntity.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dReader["IM_Tax07Amt"].ToString());
                      objEntity.tax08Desc__IM_Tax08Desc = dReader["IM_Tax08Desc"].ToString();
                      objEntity.Tax08Perc__IM_Tax08Perc = dReader["IM_Tax08Perc"].ToString();
                      objEntity.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dReader["IM_Tax08Amt"].ToString());
                      objEntity.tax09Desc__IM_Tax09Desc = dReader["IM_Tax09Desc"].ToString();
                      objEntity.Tax09Perc__IM_Tax09Perc = dReader["IM_Tax09Perc"].ToString();
                      objEntity.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dReader["IM_Tax09Amt"].ToString());
                      objEntity.tax10Desc__IM_Tax10Desc = dReader["IM_Tax10Desc"].ToString();
                      objEntity.Tax10Perc__IM_Tax10Perc = dReader["IM_Tax10Perc"].ToString();
                      objEntity.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dReader["IM_Tax10Amt"].ToString());
                      objEntity.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dReader["IM_TotalAmt05"].ToString());
                      objEntity.Charges11Desc__IM_Charges11Desc = dReader["IM_Charges11Desc"].ToString();
                      objEntity.Charges11Perc__IM_Charges11Perc = dReader["IM_Charges11Perc"].ToString();
                      objEntity.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dReader["IM_Charges11Amt"].ToString());
                      objEntity.Charges12Desc__IM_Charges12Desc = dReader["IM_Charges12Desc"].ToString();
                      objEntity.Charges12Perc__IM_Charges12Perc = dReader["IM_Charges12Perc"].ToString();
                      objEntity.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dReader["IM_Charges12Amt"].ToString());
                      objEntity.Charges13Desc__IM_Charges13Desc = dReader["IM_Charges13Desc"].ToString();
                      objEntity.Charges13Perc__IM_Charges13Perc = dReader["IM_Charges13Perc"].ToString();
                      objEntity.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dReader["IM_Charges13Amt"].ToString());
                      objEntity.Charges14Desc__IM_Charges14Desc = dReader["IM_Charges14Desc"].ToString();
                      objEntity.Charges14Perc__IM_Charges14Perc = dReader["IM_Charges14Perc"].ToString();
                      objEntity.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dReader["IM_Charges14Amt"].ToString());
                      objEntity.Charges15Desc__IM_Charges15Desc = dReader["IM_Charges15Desc"].ToString();
                      objEntity.Charges15Perc__IM_Charges15Perc = dReader["IM_Charges15Perc"].ToString();
                      objEntity.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dReader["IM_Charges15Amt"].ToString());
                      objEntity.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dReader["IM_TotalAmt06"].ToString());
                      objEntity.RoundOff__IM_RndOff = Convert.ToDouble(dReader["IM_RndOff"].ToString());
                      objEntity.BillAmt__IM_BillAmt = Convert.ToDouble(dReader["IM_BillAmt"].ToString());
                      // TotalQty comes from the tb aggregate. Because of the inner join it is
                      // normally present; the guard only protects against a NULL.
                      if (dReader["TotalQty"] != null && dReader["TotalQty"].ToString() != "")
                      {
                          objEntity.TotalQuntityBill = Convert.ToDouble(dReader["TotalQty"].ToString());
                      }
                      // RcvdInvPcs is NULL for challans without matching invoice lines, in which
                      // case dblPcs stays 0. InvQty can then be compared with TotalQuntityBill to
                      // see how many pieces remain uninvoiced.
                      if(dReader["RcvdInvPcs"] != null && dReader["RcvdInvPcs"].ToString() != ""){
                      dblPcs = Convert.ToDouble(dReader["RcvdInvPcs"].ToString());         
                      }
              
                      objEntity.InvQty = dblPcs;
                      objEntity.AddInStock__IM_AddInStock = dReader["IM_AddInStock"].ToString();
                      objEntity.VoucherId__IM_VoucherId = Convert.ToInt64(dReader["IM_VoucherId"].ToString());                 
                      objEntity.PymtDays__IM_PymtDays = Convert.ToInt32(dReader["IM_PymtDays"].ToString());
                      objEntity.PaymentRemarks__IM_PaymentRemarks = dReader["IM_PaymentRemarks"].ToString();
                      // An empty or NULL IM_ChallanIds leaves the property unset instead of
                      // storing "".
                      if (dReader["IM_ChallanIds"] != null && dReader["IM_ChallanIds"].ToString() != "")
                      {
                          objEntity.ChallanId__IM_ChallanIds = dReader["IM_ChallanIds"].ToString();
                      }
                      objEntity.Paid__IM_Paid = dReader["IM_Paid"].ToString();
                      objEntity.Cleared__IM_Cleared = dReader["IM_Cleared"].ToString();

                      ChallanList.Add(objEntity);
                  }
              }
              // On success the reader is closed after all rows have been read.
              dReader.Close();
              // The list is returned even when it is empty. The connection kept in cn is not
              // closed by this method.
              return ChallanList;
          }

          catch (Exception ex)
          {
              // The reader may be null if the failure happened before ExecuteReader, or already
              // closed. Either case is checked so that the catch block itself does not throw.
              if (dReader != null && !dReader.IsClosed)
              {
                  dReader.Close();
              }
              // Produces text like "Err ~ ChallanDL ~  ReadAll_ChallanListForEvtaria()  :
              // <message> Source : <source>", taking the runtime type name and the current method
              // name.
              this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
              // The message box blocks until it is dismissed, so the log write and the null return
              // happen only after the user closes it.
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
              return null;
          }
      }    
        
    }
}
