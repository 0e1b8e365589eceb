/*
 * Reads invoices that match an invoice filter from invoice_master and appends one filled Invoice
 * per row to the caller's list. First the method builds a SQL string. Its core joins
 * invoice_master with account, city, tax-type and invoice-type lookups, and each filter field that
 * is filled in adds one condition. Left joins then attach a commission-transaction marker, summed
 * receipts and summed SR amounts for each invoice. Text filters are sent as named MySqlParameters,
 * while ids, amounts and dates are written into the text. Each row is then mapped field by field,
 * and the receipt figures give the pending and cleared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using System.Reflection;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Reference;


namespace ABM6_Invoice.DataLayer
{
  public partial class InvoiceDL
    {

      #region ReadAll_Details
      /// <summary>
      /// LstInvoice is appended to and never cleared, so entries already in it stay and this call's
      /// rows follow them in IM_Date, IM_InvoiceNo order. If a row fails to convert, the rows read
      /// before it stay in the list and the method returns normally after the catch block reports
      /// the error.
      /// </summary>
      public void ReadAll_InvoiceList_ForZALMEVEL(ref List<Invoice> LstInvoice, Weldano.InvoiceFilter ObjInvoiceFilter)
      {
          // Declared outside the try so the catch block can close a reader that was opened before
          // a failure.
          MySqlDataReader sqlRead = null;
          try
          {
              // The command below runs on the value returned here; this method does not close it.
              cn = objCmp.ConnectForReader(0);

              // Each @name placed in the SQL text gets its value added to this list in the same
              // step, so placeholders and values stay matched whatever mix of filters is active.
              List<MySqlParameter> lstParam = new List<MySqlParameter>();
              string strSqlComDetail = "";
              // Both bounds become plain date strings compared with date(M.IM_Date), so their time
              // parts are dropped and BETWEEN includes every invoice on the last day.
              string strDateFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
              string strDateTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

              // The finished statement has this shape: the filtered core select becomes derived
              // table IM, IM left-joined to the commission marker becomes A, and A is left-joined
              // to receipt totals b and SR totals C.
              strSqlComDetail = " select * from ";
              // The lookups are inner joins written in the WHERE clause. An invoice is left out
              // when its customer, agent, city detail, sales, haste, tax-type, invoice-type or
              // either tax account id has no matching row. It appears once per matching row if
              // account_detail holds several rows for one customer. Suffix SR and prefix AC rows
              // are always excluded, whatever the filter says.
              strSqlComDetail += "(select * from "+
                  " (select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, "+
                  " C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName HasteName, "+ 
                  " TT.z_taxtype TaxType,IT.Z_InvType InvType, " +
                  " AM3.AM_AccName Tax1AccName, AM4.AM_AccName Tax2AccName " +

                  " from invoice_master M , account_master A, account_master B, "+
                  " account_detail C,account_master D , account_master E, "+
                  " z_taxtype TT,z_invoicetype IT, " +
                  " account_master AM3, account_master AM4 " +
                  " where  M.IM_CustId=A.AM_AccId  "+
                  " and M.IM_AgentId= B.Am_AccId " +
                  " and M.IM_CustId = C.AD_AccId " +
                  " and M.IM_SalesAccId = D.AM_AccID "+
                  " and E.AM_AccId = M.IM_HasteId" +
                  " and M.IM_TaxTypeId=TT.Z_Id and M.IM_InvoiceTypeId=IT.Z_Id "+
                  " and M.IM_Tax1AccId = AM3.AM_AccId and M.IM_Tax2AccId = AM4.AM_AccId " +
                  " and M.IM_Suffix != 'SR' and IM_Prefix != 'AC'";


              // The cast to object makes this a plain null test on the flag string; a null flag
              // takes a path with the same conditions as any flag other than "T".
              if (((object)ObjInvoiceFilter.LastYearFlag) != null)
              {
                  // With flag "T", the date range and a month range are joined by OR inside one
                  // parenthesis, so the OR cannot bind to the AND conditions appended after it.
                  if (ObjInvoiceFilter.LastYearFlag == "T")
                  {
                      strSqlComDetail += " And (date(M.IM_Date) BETWEEN('" + strDateFrom + "') and ('" + strDateTo + "')";

                      // AmiMonthId 0 writes months 1 to 12. Otherwise the months come from the two
                      // dates: FromDate in month 4 and ToDate in month 6 give between ('4') and
                      // ('6').
                      if (ObjInvoiceFilter.AmiMonthId == 0)
                      {
                          strSqlComDetail += "  or month(M.IM_Date)  between ('1') and ('12')  ) ";
                      }
                      else
                      {
                          strSqlComDetail += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ";
                      }
                  }
                  else
                  {
                      // The IM_Year test on objCmp.CurrentYear is added only when the whole
                      // requested range lies within LorraTor.Company's FromDate and ToDate. A
                      // range that reaches outside it is limited by the dates alone.
                      if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                      {
                          strSqlComDetail = strSqlComDetail + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                      }
                      strSqlComDetail += " and date(M.IM_Date) BETWEEN ('" + strDateFrom + "') and ('" + strDateTo + "')";
                  }

              }
              else
              {
                  // Same year rule as the non-"T" branch above, used when no flag is set.
                  if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                  {
                      strSqlComDetail = strSqlComDetail + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                  }

                  strSqlComDetail += " and date(M.IM_Date) BETWEEN ('" + strDateFrom + "') and ('" + strDateTo + "')";
              }

              // FilterAccType decides which column CustId restricts: "Customer" compares it with
              // IM_CustId and "Haste" with IM_HasteId. Any other type ignores CustId, and CustId 0
              // means no restriction in either case.
              if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
              {
                  if (ObjInvoiceFilter.CustId != 0)
                  {
                      strSqlComDetail = strSqlComDetail + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;

                  }
              }
              else if (ObjInvoiceFilter.FilterAccType.ToString() == "Haste")
              {
                  if (ObjInvoiceFilter.CustId != 0)
                  {
                      strSqlComDetail = strSqlComDetail + " and M.IM_HasteId=" + ObjInvoiceFilter.CustId;

                  }
              }

              // AgentId 0 means all agents; any other value is written into the SQL text as a
              // number.
              if (ObjInvoiceFilter.AgentId != 0)
              {
                  strSqlComDetail = strSqlComDetail + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId;

              }

              // An empty or null InvType keeps every prefix; a value must equal IM_Prefix exactly.
              if (((object)ObjInvoiceFilter.InvType) != null && ObjInvoiceFilter.InvType != "")
              {
                  strSqlComDetail = strSqlComDetail + " and M.IM_Prefix = @InvType";
                  lstParam.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
              }

              // The test is on InvoiceNo, but the range bounds come from strStartNum and
              // strEndNum, and both are inclusive.
              if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
              {
                  strSqlComDetail = strSqlComDetail + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                  lstParam.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                  lstParam.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));

              }


              // The literal string "null" selects invoices whose IM_LRNo is a single space. Any
              // other text is a prefix match, so "AB" becomes the pattern "AB%". An empty LRNo
              // adds nothing.
              if (ObjInvoiceFilter.LRNo != "")
              {
                  if(ObjInvoiceFilter.LRNo == "null")
                      strSqlComDetail += " and M.IM_LRNo  = ' ' ";
                  else
                  {
                      strSqlComDetail = strSqlComDetail + " and M.IM_LRNo like @LRNo";
                      lstParam.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                  }

              }
              // Same "null" rule as for LRNo, but other values must equal IM_Transport exactly
              // instead of starting it.
              if (ObjInvoiceFilter.TransportName.ToString() != "")
              {
                  if (ObjInvoiceFilter.TransportName == "null")
                      strSqlComDetail += " and M.IM_Transport  = ' ' ";
                  else
                  {
                      strSqlComDetail = strSqlComDetail + " and M.IM_Transport = @TransportName";
                      lstParam.Add(new MySqlParameter("@TransportName", ObjInvoiceFilter.TransportName.ToString()));
                  }
              }

              // -1 marks a bound that is not set, and each bound is inclusive, so AmountFrom 500
              // and AmountTo 1000 keep bills from 500 to 1000.
              if (ObjInvoiceFilter.AmountFrom != -1)
              {
                  strSqlComDetail = strSqlComDetail + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;

              }

              if (ObjInvoiceFilter.AmountTo != -1)
              {
                  strSqlComDetail = strSqlComDetail + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;

              }

              // An empty or null CashCredit leaves cash and credit invoices alike; a value must
              // equal IM_CashCredit.
              if (((object)ObjInvoiceFilter.CashCredit) != null && ObjInvoiceFilter.CashCredit != "")
              {
                  strSqlComDetail = strSqlComDetail + " and M.IM_CashCredit = @CashCredit";
                  lstParam.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
              }

              // The city filter applies to C.AD_City from the joined account detail, and "null"
              // again means a city that is a single space.
              if (ObjInvoiceFilter.City != "")
              {
                  if (ObjInvoiceFilter.City == "null")
                      strSqlComDetail += " and C.AD_City  = ' ' ";
                  else
                  {
                      strSqlComDetail = strSqlComDetail + " and C.AD_City = @City";
                      lstParam.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                  }

              }

              // Only positive ids filter; a SalesId or UserId of 0 or less keeps every row.
              if (ObjInvoiceFilter.SalesId > 0)
              {
                  strSqlComDetail = strSqlComDetail + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";

              }

              if (ObjInvoiceFilter.UserId > 0)
              {
                  strSqlComDetail = strSqlComDetail + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";

              }

              // "Y" keeps invoices with IM_RcvdChallan 'Y'. Any other non-empty value uses !=,
              // which in SQL also drops rows whose IM_RcvdChallan is NULL.
              if (((object)ObjInvoiceFilter.ChallanRcvd) != null && ObjInvoiceFilter.ChallanRcvd.ToString() != "")
              {
                  if (ObjInvoiceFilter.ChallanRcvd == "Y")
                  {
                      strSqlComDetail += " and M.IM_RcvdChallan = 'Y'";
                  }
                  else
                  {
                      strSqlComDetail += " and M.IM_RcvdChallan != 'Y'";
                  }
              }

              // Only "Due Bills" adds a condition; any other BillType text has no effect.
              if (((object)ObjInvoiceFilter.BillType) != null && ObjInvoiceFilter.BillType != "")
              {
                  if (ObjInvoiceFilter.BillType == "Due Bills")
                  {
                      // An invoice counts as due when its date plus IM_PymtDays days is on or
                      // before DueDate. With IM_PymtDays 30, it appears once the day 30 days after
                      // its date is not later than DueDate.
                      strSqlComDetail = strSqlComDetail + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                  }

              }


              // The order by sits inside the derived table, where the server may drop it, so the
              // outer query orders the list again.
              strSqlComDetail = strSqlComDetail + " Order by M.IM_date, M.IM_InvoiceNo ";
              // Closes the core select as derived table IM.
              strSqlComDetail += " ) IM";
              // Grouping by IT_RefId gives at most one row per invoice, so this left join cannot
              // multiply invoices. Invoices with no 'AC' transaction get NULL in IT_RefId.
              strSqlComDetail += "    left join (select IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT "+
                  "on  IM.IM_Id = IT.IT_RefId)A ";
              // Receipts are summed per invoice, skipping rows flagged SR but keeping rows whose
              // flag is NULL. R_Date, R_Clear and R_No are not aggregated, so each invoice carries
              // the date and number of only one receipt row next to the total.
              strSqlComDetail += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where "+
                  " R_RefType = 'I' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) b on A.IM_Id = b.R_REfId";

              // SR-flagged reference rows are summed here on their own, so SRAmt and RcvdAmount
              // never count the same reference row.
              strSqlComDetail += " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where "+
                  " R_RefType = 'I' and R_Flag= 'SR' group by R_RefId) C on A.IM_Id = C.R_REfId";
              // This outer ORDER BY is the one that sets the order of the returned list.
              strSqlComDetail += " Order by A.IM_Date, A.IM_InvoiceNo ";


              MySqlCommand sqlCmd = new MySqlCommand(strSqlComDetail, cn);
              // Attaches every collected parameter at once; when no text filter was set, the list
              // is empty and nothing is added.
              sqlCmd.Parameters.AddRange(lstParam.ToArray());

              // The reader stays open until Close after the loop, or until the catch block closes
              // it.
              sqlRead = sqlCmd.ExecuteReader();

              while (sqlRead.Read())
              {
                  // A new Invoice for each row, so list entries never share an object.
                  Invoice Each_Invoice = new Invoice();
                  // Required columns are converted straight from their string form. A NULL there
                  // reads as an empty string, so the conversion throws and the remaining rows are
                  // not read.
                  Each_Invoice.Id__IM_Id = Convert.ToInt64(sqlRead["IM_Id"].ToString());
                  Each_Invoice.MacId__IM_MacId = Convert.ToInt32(sqlRead["IM_MacId"].ToString());
                  Each_Invoice.RecordId__IM_RecId = Convert.ToInt32(sqlRead["IM_RecId"].ToString());
                  Each_Invoice.UserId__IM_UserId = Convert.ToInt32(sqlRead["IM_UserId"].ToString());
                  Each_Invoice.Type__IM_Type = sqlRead["IM_Type"].ToString();
                  Each_Invoice.Year__IM_Year = sqlRead["IM_Year"].ToString();
                  // A NULL column comes back as DBNull, whose ToString() is empty, so the
                  // empty-string test is what skips NULLs. The type name is copied only when the
                  // id is present; otherwise the Invoice defaults remain.
                  if (sqlRead["IM_TaxTypeId"] != null && sqlRead["IM_TaxTypeId"].ToString() != "")
                  {
                      Each_Invoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(sqlRead["IM_TaxTypeId"].ToString());
                      Each_Invoice.TaxTypeName = sqlRead["TaxType"].ToString();
                  }
                  if (sqlRead["IM_InvoiceTypeId"] != null && sqlRead["IM_InvoiceTypeId"].ToString() != "")
                  {
                      Each_Invoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(sqlRead["IM_InvoiceTypeId"].ToString());
                      Each_Invoice.InvoiceTypeName = sqlRead["InvType"].ToString();
                  }
                  Each_Invoice.Prefix__IM_Prefix = sqlRead["IM_Prefix"].ToString();
                  Each_Invoice.Suffix__IM_Suffix = sqlRead["IM_Suffix"].ToString();
                  // IM_InvNo is converted to an integer, while IM_InvoiceNo below is kept as text.
                  Each_Invoice.InvNo__IM_InvNo = Convert.ToInt32(sqlRead["IM_InvNo"].ToString());
                  if (sqlRead["IM_Date"] != null && sqlRead["IM_Date"].ToString() != "")
                  {
                      Each_Invoice.Date__IM_Date = Convert.ToDateTime(sqlRead["IM_Date"].ToString());
                  }
                  Each_Invoice.InvoiceNumber__IM_InvoiceNo = sqlRead["IM_InvoiceNo"].ToString();
                  if (sqlRead["IM_EntryDate"] != null && sqlRead["IM_EntryDate"].ToString() != "")
                  {
                      Each_Invoice.EntryDate__IM_EntryDate = Convert.ToDateTime(sqlRead["IM_EntryDate"].ToString());
                  }
                  Each_Invoice.OrderNo__IM_OrderNo = sqlRead["IM_OrderNo"].ToString();
                  Each_Invoice.ChallanNo__IM_ChallanNo = sqlRead["IM_ChallanNo"].ToString();
                  if (sqlRead["IM_ChallanDate"] != null && sqlRead["IM_ChallanDate"].ToString() != "")
                  {
                      Each_Invoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(sqlRead["IM_ChallanDate"].ToString());
                  }
                  Each_Invoice.LRNo__IM_LRNo = sqlRead["IM_LRNo"].ToString();
                  if (sqlRead["IM_LRDate"] != null && sqlRead["IM_LRDate"].ToString() != "")
                  {
                      Each_Invoice.LRDate__IM_LRDate = Convert.ToDateTime(sqlRead["IM_LRDate"].ToString());
                  }
                  Each_Invoice.CustRefNo__IM_CustRefNo = sqlRead["IM_CustRefNo"].ToString();
                  Each_Invoice.OtherRef__IM_OtherRef = sqlRead["IM_OtherRef"].ToString();
                  Each_Invoice.BaleNo__IM_BaleNo = sqlRead["IM_BaleNo"].ToString();
                  // The bale count must be a whole number; int.Parse throws on an empty or
                  // fractional value, just like the Convert calls.
                  Each_Invoice.NoOFBale__IM_NoOfBale = int.Parse(sqlRead["IM_NoOfBale"].ToString());
                  Each_Invoice.CashCredit__IM_CashCredit = sqlRead["IM_CashCredit"].ToString();
                  Each_Invoice.PartyId__IM_CPartyId = Convert.ToInt32(sqlRead["IM_CPartyId"].ToString());
                  Each_Invoice.CustomerAdd__IM_CustAdd = sqlRead["IM_CustAdd"].ToString();
                  Each_Invoice.CustomerId__IM_CustId = int.Parse(sqlRead["IM_CustId"].ToString());
                  Each_Invoice.CustName = sqlRead["CustName"].ToString();
                  Each_Invoice.City = sqlRead["City"].ToString();
                  Each_Invoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(sqlRead["IM_SPartyId"].ToString());
                  Each_Invoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(sqlRead["IM_SalesAccId"].ToString());
                  Each_Invoice.SalesAccName = sqlRead["SalesAcc"].ToString();
                  // The core join on both tax accounts already leaves out rows whose tax account
                  // ids are NULL, since an equality with NULL never matches.
                  if (sqlRead["IM_Tax1AccId"] != null && sqlRead["IM_Tax1AccId"].ToString() != "")
                  {
                      Each_Invoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(sqlRead["IM_Tax1AccId"].ToString());
                      Each_Invoice.Tax1AccName = sqlRead["Tax1AccName"].ToString();
                  }
                  if (sqlRead["IM_Tax2AccId"] != null && sqlRead["IM_Tax2AccId"].ToString() != "")
                  {
                      Each_Invoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(sqlRead["IM_Tax2AccId"].ToString());
                      Each_Invoice.Tax2AccName = sqlRead["Tax2AccName"].ToString();
                  }
                  Each_Invoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(sqlRead["IM_SalesDrAccId"].ToString());
                  Each_Invoice.AgentId__IM_AgentId = Convert.ToInt32(sqlRead["IM_AgentId"].ToString());
                  Each_Invoice.AgentName = sqlRead["AgentName"].ToString(); 
                  Each_Invoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(sqlRead["IM_SubAgentId"].ToString());

                  // HasteName comes from account E, joined on IM_HasteId, the same column the
                  // "Haste" filter compares with CustId.
                  Each_Invoice.HasteId__IM_HasteId = Convert.ToInt32(sqlRead["IM_HasteId"].ToString());
                  Each_Invoice.HasteName = sqlRead["HasteName"].ToString(); 

                  Each_Invoice.TransportName__IM_Transport = sqlRead["IM_Transport"].ToString();
                  Each_Invoice.From__IM_From = sqlRead["IM_From"].ToString();
                  Each_Invoice.To__IM_To = sqlRead["IM_To"].ToString();
                  Each_Invoice.DeliveryAt__IM_DeliveryAt = sqlRead["IM_DeliveryAt"].ToString();
                  Each_Invoice.Freight__IM_Freight = sqlRead["IM_Freight"].ToString();
                  Each_Invoice.Weight__IM_Weight = sqlRead["IM_Weight"].ToString();
                  Each_Invoice.Courier__IM_Courier = sqlRead["IM_Courier"].ToString();
                  Each_Invoice.Insurance__IM_Insurance = sqlRead["IM_Insurance"].ToString();
                  Each_Invoice.Rno__IM_RNo = sqlRead["IM_Rno"].ToString();
                  Each_Invoice.Remarks1__IM_Remarks1 = sqlRead["IM_Remarks1"].ToString();
                  Each_Invoice.Remarks2__IM_Remarks2 = sqlRead["IM_Remarks2"].ToString();
                  Each_Invoice.Remarks3__IM_Remarks3 = sqlRead["IM_Remarks3"].ToString();
                  Each_Invoice.Note1__IM_Note1 = sqlRead["IM_Note1"].ToString();
                  Each_Invoice.Note2__IM_Note2 = sqlRead["IM_Note2"].ToString();
                  Each_Invoice.Note3__IM_Note3 = sqlRead["IM_Note3"].ToString();
                  // The charge and tax blocks share one layout: description and percentage kept as
                  // text, and the amount converted to double. The running totals TotalAmt01 to
                  // TotalAmt06 are read as stored, not recomputed.
                  Each_Invoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(sqlRead["IM_TotalAmt01"].ToString());
                  Each_Invoice.Charges01Desc__IM_Charges01Desc = sqlRead["IM_Charges01Desc"].ToString();
                  Each_Invoice.Charges01Perc__IM_Charges01Perc = sqlRead["IM_Charges01Perc"].ToString();
                  Each_Invoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(sqlRead["IM_Charges01Amt"].ToString());
                  Each_Invoice.Charges02Desc__IM_Charges02Desc = sqlRead["IM_Charges02Desc"].ToString();
                  Each_Invoice.Charges02Perc__IM_Charges02Perc = sqlRead["IM_Charges02Perc"].ToString();
                  Each_Invoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(sqlRead["IM_Charges02Amt"].ToString());
                  Each_Invoice.Charges03Desc__IM_Charges03Desc = sqlRead["IM_Charges03Desc"].ToString();
                  Each_Invoice.Charges03Perc__IM_Charges03Perc = sqlRead["IM_Charges03Perc"].ToString();
                  Each_Invoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(sqlRead["IM_Charges03Amt"].ToString());
                  Each_Invoice.Charges04Desc__IM_Charges04Desc = sqlRead["IM_Charges04Desc"].ToString();
                  Each_Invoice.Charges04Perc__IM_Charges04Perc = sqlRead["IM_Charges04Perc"].ToString();
                  Each_Invoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(sqlRead["IM_Charges04Amt"].ToString());
                  Each_Invoice.Charges05Desc__IM_Charges05Desc = sqlRead["IM_Charges05Desc"].ToString();
                  Each_Invoice.Charges05Perc__IM_Charges05Perc = sqlRead["IM_Charges05Perc"].ToString();
                  Each_Invoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(sqlRead["IM_Charges05Amt"].ToString());
                  Each_Invoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(sqlRead["IM_TotalAmt02"].ToString());
                  Each_Invoice.Tax01Desc__IM_Tax01Desc = sqlRead["IM_Tax01Desc"].ToString();
                  Each_Invoice.Tax01Perc__IM_Tax01Perc = sqlRead["IM_Tax01Perc"].ToString();
                  Each_Invoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(sqlRead["IM_Tax01Amt"].ToString());
                  Each_Invoice.Tax02Desc__IM_Tax02Desc = sqlRead["IM_Tax02Desc"].ToString();
                  Each_Invoice.Tax02Perc__IM_Tax02Perc = sqlRead["IM_Tax02Perc"].ToString();
                  Each_Invoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(sqlRead["IM_Tax02Amt"].ToString());
                  Each_Invoice.Tax03Des__IM_Tax03Desc = sqlRead["IM_Tax03Desc"].ToString();
                  Each_Invoice.Tax03Perc__IM_Tax03Perc = sqlRead["IM_Tax03Perc"].ToString();
                  Each_Invoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(sqlRead["IM_Tax03Amt"].ToString());
                  Each_Invoice.Tax04Desc__IM_Tax04Desc = sqlRead["IM_Tax04Desc"].ToString();
                  Each_Invoice.Tax04Perc__IM_Tax04Perc = sqlRead["IM_Tax04Perc"].ToString();
                  Each_Invoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(sqlRead["IM_Tax04Amt"].ToString());
                  Each_Invoice.Tax05Desc__IM_Tax05Desc = sqlRead["IM_Tax05Desc"].ToString();
                  Each_Invoice.Tax05Perc__IM_Tax05Perc = sqlRead["IM_Tax05Perc"].ToString();
                  Each_Invoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(sqlRead["IM_Tax05Amt"].ToString());
                  Each_Invoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(sqlRead["IM_TotalAmt03"].ToString());
                  Each_Invoice.Charges06Desc__IM_Charges06Desc = sqlRead["IM_Charges06Desc"].ToString();
                  Each_Invoice.Charges06Perc__IM_Charges06Perc = sqlRead["IM_Charges06Perc"].ToString();
                  Each_Invoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(sqlRead["IM_Charges06Amt"].ToString());
                  Each_Invoice.Charges07Desc__IM_Charges07Desc = sqlRead["IM_Charges07Desc"].ToString();
                  Each_Invoice.Charges07Perc__IM_Charges07Perc = sqlRead["IM_Charges07Perc"].ToString();
                  Each_Invoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(sqlRead["IM_Charges07Amt"].ToString());
                  Each_Invoice.Charges08Desc__IM_Charges08Desc = sqlRead["IM_Charges08Desc"].ToString();
                  Each_Invoice.Charges08Perc__IM_Charges08Perc = sqlRead["IM_Charges08Perc"].ToString();
                  Each_Invoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(sqlRead["IM_Charges08Amt"].ToString());
                  Each_Invoice.Charges09Desc__IM_Charges09Desc = sqlRead["IM_Charges09Desc"].ToString();
                  Each_Invoice.Charges09Perc__IM_Charges09Perc = sqlRead["IM_Charges09Perc"].ToString();
                  Each_Invoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(sqlRead["IM_Charges09Amt"].ToString());
                  Each_Invoice.Charges10Desc__IM_Charges10Desc = sqlRead["IM_Charges10Desc"].ToString();
                  Each_Invoice.Charges10Perc__IM_Charges10Perc = sqlRead["IM_Charges10Perc"].ToString();
                  Each_Invoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(sqlRead["IM_Charges10Amt"].ToString());
                  Each_Invoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(sqlRead["IM_TotalAmt04"].ToString());
                  Each_Invoice.tax06Desc__IM_Tax06Desc = sqlRead["IM_Tax06Desc"].ToString();
                  Each_Invoice.Tax06Perc__IM_Tax06Perc = sqlRead["IM_Tax06Perc"].ToString();
                  Each_Invoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(sqlRead["IM_Tax06Amt"].ToString());
                  Each_Invoice.tax07Desc__IM_Tax07Desc = sqlRead["IM_Tax07Desc"].ToString();
                  Each_Invoice.Tax07Perc__IM_Tax07Perc = sqlRead["IM_Tax07Perc"].ToString();
                  Each_Invoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(sqlRead["IM_Tax07Amt"].ToString());
                  Each_Invoice.tax08Desc__IM_Tax08Desc = sqlRead["IM_Tax08Desc"].ToString();
                  Each_Invoice.Tax08Perc__IM_Tax08Perc = sqlRead["IM_Tax08Perc"].ToString();
                  Each_Invoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(sqlRead["IM_Tax08Amt"].ToString());
                  Each_Invoice.tax09Desc__IM_Tax09Desc = sqlRead["IM_Tax09Desc"].ToString();
                  Each_Invoice.Tax09Perc__IM_Tax09Perc = sqlRead["IM_Tax09Perc"].ToString();
                  Each_Invoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(sqlRead["IM_Tax09Amt"].ToString());
                  Each_Invoice.tax10Desc__IM_Tax10Desc = sqlRead["IM_Tax10Desc"].ToString();
                  Each_Invoice.Tax10Perc__IM_Tax10Perc = sqlRead["IM_Tax10Perc"].ToString();
                  Each_Invoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(sqlRead["IM_Tax10Amt"].ToString());
                  Each_Invoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(sqlRead["IM_TotalAmt05"].ToString());
                  Each_Invoice.Charges11Desc__IM_Charges11Desc = sqlRead["IM_Charges11Desc"].ToString();
                  Each_Invoice.Charges11Perc__IM_Charges11Perc = sqlRead["IM_Charges11Perc"].ToString();
                  Each_Invoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(sqlRead["IM_Charges11Amt"].ToString());
                  Each_Invoice.Charges12Desc__IM_Charges12Desc = sqlRead["IM_Charges12Desc"].ToString();
                  Each_Invoice.Charges12Perc__IM_Charges12Perc = sqlRead["IM_Charges12Perc"].ToString();
                  Each_Invoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(sqlRead["IM_Charges12Amt"].ToString());
                  Each_Invoice.Charges13Desc__IM_Charges13Desc = sqlRead["IM_Charges13Desc"].ToString();
                  Each_Invoice.Charges13Perc__IM_Charges13Perc = sqlRead["IM_Charges13Perc"].ToString();
                  Each_Invoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(sqlRead["IM_Charges13Amt"].ToString());
                  Each_Invoice.Charges14Desc__IM_Charges14Desc = sqlRead["IM_Charges14Desc"].ToString();
                  Each_Invoice.Charges14Perc__IM_Charges14Perc = sqlRead["IM_Charges14Perc"].ToString();
                  Each_Invoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(sqlRead["IM_Charges14Amt"].ToString());
                  Each_Invoice.Charges15Desc__IM_Charges15Desc = sqlRead["IM_Charges15Desc"].ToString();
                  Each_Invoice.Charges15Perc__IM_Charges15Perc = sqlRead["IM_Charges15Perc"].ToString();
                  Each_Invoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(sqlRead["IM_Charges15Amt"].ToString());
                  Each_Invoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(sqlRead["IM_TotalAmt06"].ToString());
                  // BillAmt is the figure that PendingAmount and ReceivedClear are derived from
                  // below.
                  Each_Invoice.RoundOff__IM_RndOff = Convert.ToDouble(sqlRead["IM_RndOff"].ToString());
                  Each_Invoice.BillAmt__IM_BillAmt = Convert.ToDouble(sqlRead["IM_BillAmt"].ToString());
                  // SRAmt is set only for invoices that have SR-flagged references; the others
                  // keep the Invoice default.
                  if (sqlRead["SRAmt"] != null && sqlRead["SRAmt"].ToString() != "")
                  {
                      Each_Invoice.SRAmt = Convert.ToDouble(sqlRead["SRAmt"].ToString());
                  }
                  // Starting VoucherNo as empty gives an invoice without receipts an empty voucher
                  // number rather than the default.
                  Each_Invoice.VoucherNo = "";
                  if (sqlRead["RcvdAmount"] != null && sqlRead["RcvdAmount"].ToString() != "")
                  {
                      Each_Invoice.ReceivedAmount = Convert.ToDouble(sqlRead["RcvdAmount"].ToString());
                      if (sqlRead["VchNO"] != null && sqlRead["VchNO"].ToString() != "")
                      {
                          Each_Invoice.VoucherNo = sqlRead["VchNO"].ToString();
                      }
                      else
                      {
                          Each_Invoice.VoucherNo = "";
                      }
                  }

                  // This block settles ReceivedAmount: the summed receipts when present, and 0
                  // when the receipt join found nothing.
                  if (sqlRead["RcvdAmount"] != null && sqlRead["RcvdAmount"].ToString() != "")
                  {
                      Each_Invoice.ReceivedAmount = Convert.ToDouble(sqlRead["RcvdAmount"].ToString());
                  }
                  else
                  {
                      Each_Invoice.ReceivedAmount = 0;
                  }

                  // R_Date is the date from the one receipt row that the grouped subquery kept.
                  if (sqlRead["R_Date"] != null && sqlRead["R_Date"].ToString() != "")
                  {
                      Each_Invoice.ReceivedDate = Convert.ToDateTime(sqlRead["R_Date"].ToString());
                  }

                  // Get_Amount_RCPT gets the invoice by ref, and only when its receipt total is
                  // positive. It runs before the pending and cleared figures, so they use any
                  // change it makes to ReceivedAmount.
                  if (Each_Invoice.ReceivedAmount > 0)
                  {
                      Get_Amount_RCPT(Each_Invoice.Id__IM_Id, ref Each_Invoice);
                  }

                  // PendingAmount keeps its default when nothing is received; BillAmt 1000 with
                  // ReceivedAmount 400 gives 600.
                  if (Each_Invoice.ReceivedAmount != 0)
                  {
                      Each_Invoice.PendingAmount = Each_Invoice.BillAmt__IM_BillAmt - Each_Invoice.ReceivedAmount;
                  }

                  // This is an exact double comparison: BillAmt 1000 and ReceivedAmount 1000 set
                  // "T", while 999.99 received does not. A bill of 0 with no receipts also sets
                  // "T".
                  if (Each_Invoice.BillAmt__IM_BillAmt == Each_Invoice.ReceivedAmount)
                  {
                      Each_Invoice.ReceivedClear = "T";
                  }

                  Each_Invoice.AddInStock__IM_AddInStock = sqlRead["IM_AddInStock"].ToString();

                  // IM_VoucherId is read as a 64-bit value, like IM_Id.
                  Each_Invoice.VoucherId__IM_VoucherId = Convert.ToInt64(sqlRead["IM_VoucherId"].ToString());
                  Each_Invoice.PymtDays__IM_PymtDays = Convert.ToInt32(sqlRead["IM_PymtDays"].ToString());
                  Each_Invoice.PaymentRemarks__IM_PaymentRemarks = sqlRead["IM_PaymentRemarks"].ToString();

                  // ChallanId is assigned only when the column holds text, so a NULL leaves the
                  // Invoice default.
                  if (sqlRead["IM_ChallanIds"] != null && sqlRead["IM_ChallanIds"].ToString() != "")
                  {
                      Each_Invoice.ChallanId__IM_ChallanIds = sqlRead["IM_ChallanIds"].ToString();
                  }

                  Each_Invoice.Paid__IM_Paid = sqlRead["IM_Paid"].ToString();
                  Each_Invoice.Cleared__IM_Cleared = sqlRead["IM_Cleared"].ToString();
                  Each_Invoice.RcvdChallan__IM_RcvdChallan = sqlRead["IM_RcvdChallan"].ToString();
                  if (sqlRead["IM_AgentCommPer"] != null && sqlRead["IM_AgentCommPer"].ToString() != "")
                  {
                      Each_Invoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(sqlRead["IM_AgentCommPer"].ToString());
                  }

                  // IT_RefId is non-NULL only when invoice_transaction holds an 'AC' row for this
                  // invoice. Those invoices get GenerateComm "T", and the others keep the default.
                  if (sqlRead["IT_RefId"] != null && sqlRead["IT_RefId"].ToString() != "")
                  {
                      long RefId = Convert.ToInt64(sqlRead["IT_RefId"].ToString());
                      if (RefId == Each_Invoice.Id__IM_Id)
                      {
                          Each_Invoice.GenerateComm = "T";
                      }
                  }

                  // The Invoice is added only after every field has converted, so a row that fails
                  // part way is never added.
                  LstInvoice.Add(Each_Invoice);

              }

              // The reader is closed here when the loop completes. An exception thrown mid-read
              // closes it in the catch block instead.
              sqlRead.Close();

          }
          catch (Exception eLine)
          {
              // Closes a reader left open by a failure during the read; a failure before
              // ExecuteReader leaves sqlRead null, so nothing is closed.
              if (sqlRead != null && !sqlRead.IsClosed)
              {
                  sqlRead.Close();
              }
              // The message carries the class name, the method name, the exception message and its
              // source.
              LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + eLine.Message + " Source : " + eLine.Source;
              // The error is shown in a dialog and written to the exception log but not rethrown,
              // so control returns to the caller with whatever rows were added before the failure.
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);

          }



      }
      #endregion
    }
}
