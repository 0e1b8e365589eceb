/*
 * Reads invoices matching a filter into Invoice objects, together with their receipt totals. It
 * builds one SQL string. That string is a derived table of invoice_master rows joined to customer,
 * city, sales and TDS accounts and narrowed by whichever filter fields are set, left-joined to
 * per-invoice receipt sums from the reference table. Four named parameters are bound and the query
 * runs on a reader over the connection from objCmp. Each row is mapped column by column, and
 * pending amount and a clear flag are derived from the bill and received amounts. Any exception is
 * shown to the user, written to the log held by oGlobal, and makes the method return null.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Windows.Forms;
using System.Data.Common;
using ABM6_Invoice.Defination;
using LorraTor;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
  public partial class InvoiceDL
  {




    /// <summary>
    /// Returns invoices in the filter's date range with received, pending and cleared figures from
    /// receipt references, ordered by date then invoice number. Returns null,
    /// not an empty list, after any failure, and callers must tell the two apart.
    /// </summary>
    public List<Invoice> ReadAll_InvoiceList_ForAgentCom(InvoiceFilter ObjInvoiceFilter)
    {
      // Declared outside the try so the catch block can still close a reader that was opened
      // before the failure.
      MySqlDataReader DR1 = null;
      try
      {
        // The connection is kept in a field and is neither closed nor disposed here; the reader is
        // closed on both the success and the failure path.
        cn = objCmp.ConnectForReader(0);

        // Rows are collected here but the list is returned only after every row has been read, so
        // an exception on any row throws away the rows already mapped.
        List<Invoice> lstInvoice = new List<Invoice>();
        string strSql = "";

        // Both bounds are reduced to a date with no time, to match date(M.IM_Date) in the WHERE
        // clause. BETWEEN includes both ends, so an invoice dated on ToDate at any hour is still
        // included.
        string smondateFrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
        string smondateTo = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

        // The outer select wraps a derived table aliased A. Inside it, A is also the customer
        // account alias, but the outer query only ever sees the derived table.
        strSql = " select * from ";
        strSql += " (select M.*, A.Am_AccName CustName , C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc  ";
        // These are inner joins, so an invoice is left out when its customer has no account_detail
        // row or its sales or TDS account id has no account_master row.
        strSql += "  from invoice_master M , account_master A,account_detail C,account_master D ,account_master E";
        strSql += " where  M.IM_CustId=A.AM_AccId   and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID and M.IM_OrderId = E.AM_AccID  ";

        strSql = strSql + " and date(M.IM_Date) BETWEEN ('" + smondateFrom + "') and ('" + smondateTo + "')";


        // The customer filter applies only when the filter's account type prints as "Agent". For
        // any other type CustId is ignored, and for "Agent" a CustId of 0 also means no customer
        // restriction.
        if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent")
        {
          if (ObjInvoiceFilter.CustId != 0)
          {
            strSql = strSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
          }
        }


        // A null or empty InvType leaves out the prefix clause. The @InvType parameter is bound
        // further down in either case.
        if (ObjInvoiceFilter.InvType != null)
        {
          if (ObjInvoiceFilter.InvType != "")
          {
            strSql = strSql + " and M.IM_Prefix = @InvType";
          }
        }


        // InvoiceNo only switches the range on. The bounds come from strStartNum and strEndNum,
        // bound as @StartNum and @EndNum, and both ends are inclusive.
        if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
        {
          strSql = strSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
        }

        // Filters on IM_OrderId, the same column that the TDSAcc account is joined on above. A
        // TDSAccId of 0 or below means no TDS filter.
        if (ObjInvoiceFilter.TDSAccId > 0)
        {
          strSql = strSql + " and IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'";
        }

        // -1 marks an unset bound, and each bound is inclusive. Example: AmountFrom 500 with
        // AmountTo -1 adds only "IM_BillAmt >= 500". AmountFrom 500 with AmountTo 500 keeps only
        // bills of exactly 500.
        if (ObjInvoiceFilter.AmountFrom != -1)
        {
          strSql = strSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
        }
        if (ObjInvoiceFilter.AmountTo != -1)
        {
          strSql = strSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo ;
        }

        // City is checked in three steps: null or empty means no city filter, and anything else is
        // matched exactly through @City.
        if (ObjInvoiceFilter.City != null)
        {
          if (ObjInvoiceFilter.City.ToString() != "")
          {
            // The literal text "null" selects customers whose stored city is a single space rather
            // than a named city.
            if (ObjInvoiceFilter.City == "null")
            {
              strSql = strSql + " and C.AD_City  = ' ' ";
            }
            else
            {
              strSql = strSql + " and C.AD_City = @City";
            }
          }
        }

        // SalesId and UserId (next) each filter only when above 0, so 0 or a negative value leaves
        // that column unrestricted.
        if (ObjInvoiceFilter.SalesId > 0)
        {
          strSql = strSql + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId  + "'";
        }

        if (ObjInvoiceFilter.UserId > 0)
        {
          strSql = strSql + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
        }

        // This closes the derived table. The ORDER BY at the end of the outer query on A.IM_date
        // and A.IM_InvoiceNo decides the order of the returned list.
        strSql = strSql + " Order by M.IM_date, M.IM_InvoiceNo ) A left join";
        // Receipts are summed per R_RefId over rows with R_RefType 'AC', so each invoice joins to
        // at most one row and is never duplicated. R_Date is the latest receipt's date.
        strSql = strSql + " (Select sum(R_Amt) RcvdAmount,max(R_Clear) R_Clear,max(R_Date) R_Date,R_REfId from reference where  R_RefType = 'AC' group by R_RefId) b on A.IM_Id = b.R_REfId Order by A.IM_date, A.IM_InvoiceNo; ";


        // The command runs on the connection held in the cn field, opened above.
        MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
        // All four parameters are bound on every call, with an empty string in place of null,
        // whether or not their clause was appended to the SQL.
        cmd1.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType ?? "");
        cmd1.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum ?? "");
        cmd1.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum ?? "");
        cmd1.Parameters.AddWithValue("@City", ObjInvoiceFilter.City ?? "");
        // Only one result set is read. Each row is one invoice, since the receipt side is grouped
        // to a single row per R_RefId.
        DR1 = cmd1.ExecuteReader();
        while (DR1.Read())
        {
          Invoice oInvoice = new Invoice();

          // Each value is turned to text and then converted. A database NULL comes through as
          // DBNull, whose text is empty, so a NULL in any column converted without a guard throws
          // FormatException, sending the whole call to the catch block and a null result.
          oInvoice.Id__IM_Id = Convert.ToInt64(DR1["IM_Id"].ToString());
          oInvoice.MacId__IM_MacId = Convert.ToInt32(DR1["IM_MacId"].ToString());
          oInvoice.RecordId__IM_RecId = Convert.ToInt32(DR1["IM_RecId"].ToString());
          oInvoice.UserId__IM_UserId = Convert.ToInt32(DR1["IM_UserId"].ToString());
          oInvoice.Type__IM_Type = DR1["IM_Type"].ToString();

          oInvoice.TDSName = DR1["TDSAcc"].ToString();      // IM_OrderId   is the tds acc id

          // The reader hands back DBNull, not null, for a NULL column, so the empty-text test is
          // the one that leaves the property at its default when the value is missing. The same
          // pair of tests guards the other optional columns below.
          if (DR1["IM_TaxTypeId"] != null)
          {
            if (DR1["IM_TaxTypeId"].ToString() != "")
            {
              oInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(DR1["IM_TaxTypeId"].ToString());
            }
          }

          if (DR1["IM_InvoiceTypeId"] != null)
          {
            if (DR1["IM_InvoiceTypeId"].ToString() != "")
            {
              oInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(DR1["IM_InvoiceTypeId"].ToString());
            }
          }
          oInvoice.Prefix__IM_Prefix = DR1["IM_Prefix"].ToString();
          oInvoice.Suffix__IM_Suffix = DR1["IM_Suffix"].ToString();

          // IM_InvNo is read as a number, separate from the text IM_InvoiceNo read below, which
          // the invoice-number filter and the ordering use.
          oInvoice.InvNo__IM_InvNo = Convert.ToInt32(DR1["IM_InvNo"].ToString());

          if (DR1["IM_Date"] != null)
          {
            if (DR1["IM_Date"].ToString() != "")
            {
              oInvoice.Date__IM_Date = Convert.ToDateTime(DR1["IM_Date"].ToString());
            }
          }

          oInvoice.InvoiceNumber__IM_InvoiceNo = DR1["IM_InvoiceNo"].ToString();


          if (DR1["IM_EntryDate"] != null)
          {
            if (DR1["IM_EntryDate"].ToString() != "")
            {
              oInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(DR1["IM_EntryDate"].ToString());
            }
          }

          oInvoice.OrderNo__IM_OrderNo = DR1["IM_OrderNo"].ToString();
          oInvoice.ChallanNo__IM_ChallanNo = DR1["IM_ChallanNo"].ToString();

          if (DR1["IM_ChallanDate"] != null)
          {
            if (DR1["IM_ChallanDate"].ToString() != "")
            {
              oInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(DR1["IM_ChallanDate"].ToString());
            }
          }

          oInvoice.LRNo__IM_LRNo = DR1["IM_LRNo"].ToString();
          if (DR1["IM_LRDate"] != null)
          {
            if (DR1["IM_LRDate"].ToString() != "")
            {
              oInvoice.LRDate__IM_LRDate = Convert.ToDateTime(DR1["IM_LRDate"].ToString());
            }
          }

          oInvoice.CustRefNo__IM_CustRefNo = DR1["IM_CustRefNo"].ToString();
          oInvoice.OtherRef__IM_OtherRef = DR1["IM_OtherRef"].ToString();
          oInvoice.BaleNo__IM_BaleNo = DR1["IM_BaleNo"].ToString();
          // The number-of-bales, customer id and party id columns below have no empty-value guard,
          // so they must hold numbers for every row returned.
          oInvoice.NoOFBale__IM_NoOfBale = int.Parse(DR1["IM_NoOfBale"].ToString());
          oInvoice.CashCredit__IM_CashCredit = DR1["IM_CashCredit"].ToString();
          oInvoice.PartyId__IM_CPartyId = Convert.ToInt32(DR1["IM_CPartyId"].ToString());
          oInvoice.CustomerAdd__IM_CustAdd = DR1["IM_CustAdd"].ToString();
          oInvoice.CustomerId__IM_CustId = int.Parse(DR1["IM_CustId"].ToString());
          oInvoice.CustName = DR1["CustName"].ToString();
          oInvoice.City = DR1["City"].ToString();
          oInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(DR1["IM_SPartyId"].ToString());
          oInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(DR1["IM_SalesAccId"].ToString());
          oInvoice.SalesAccName = DR1["SalesAcc"].ToString();

          if (DR1["IM_Tax1AccId"] != null)
          {
            if (DR1["IM_Tax1AccId"].ToString() != "")
            {
              oInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(DR1["IM_Tax1AccId"].ToString());
            }
          }

          if (DR1["IM_Tax2AccId"] != null)
          {
            if (DR1["IM_Tax2AccId"].ToString() != "")
            {
              oInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(DR1["IM_Tax2AccId"].ToString());
            }
          }

          oInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(DR1["IM_SalesDrAccId"].ToString());
          oInvoice.AgentId__IM_AgentId = Convert.ToInt32(DR1["IM_AgentId"].ToString());
          oInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(DR1["IM_SubAgentId"].ToString());
          oInvoice.HasteId__IM_HasteId = Convert.ToInt32(DR1["IM_HasteId"].ToString());

          oInvoice.TransportName__IM_Transport = DR1["IM_Transport"].ToString();
          oInvoice.From__IM_From = DR1["IM_From"].ToString();
          oInvoice.To__IM_To = DR1["IM_To"].ToString();
          oInvoice.DeliveryAt__IM_DeliveryAt = DR1["IM_DeliveryAt"].ToString();
          oInvoice.Freight__IM_Freight = DR1["IM_Freight"].ToString();
          oInvoice.Weight__IM_Weight = DR1["IM_Weight"].ToString();
          oInvoice.Courier__IM_Courier = DR1["IM_Courier"].ToString();
          oInvoice.Insurance__IM_Insurance = DR1["IM_Insurance"].ToString();
          oInvoice.Rno__IM_RNo = DR1["IM_Rno"].ToString();
          oInvoice.Remarks1__IM_Remarks1 = DR1["IM_Remarks1"].ToString();
          oInvoice.Remarks2__IM_Remarks2 = DR1["IM_Remarks2"].ToString();
          oInvoice.Remarks3__IM_Remarks3 = DR1["IM_Remarks3"].ToString();
          oInvoice.Note1__IM_Note1 = DR1["IM_Note1"].ToString();
          oInvoice.Note2__IM_Note2 = DR1["IM_Note2"].ToString();
          oInvoice.Note3__IM_Note3 = DR1["IM_Note3"].ToString();
          // The amount columns from here on are converted to double with no guard, so any empty
          // amount on a returned invoice fails the whole read.
          oInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(DR1["IM_TotalAmt01"].ToString());
          oInvoice.Charges01Desc__IM_Charges01Desc = DR1["IM_Charges01Desc"].ToString();
          oInvoice.Charges01Perc__IM_Charges01Perc = DR1["IM_Charges01Perc"].ToString();
          oInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(DR1["IM_Charges01Amt"].ToString());
          oInvoice.Charges02Desc__IM_Charges02Desc = DR1["IM_Charges02Desc"].ToString();
          oInvoice.Charges02Perc__IM_Charges02Perc = DR1["IM_Charges02Perc"].ToString();
          oInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(DR1["IM_Charges02Amt"].ToString());
          oInvoice.Charges03Desc__IM_Charges03Desc = DR1["IM_Charges03Desc"].ToString();
          oInvoice.Charges03Perc__IM_Charges03Perc = DR1["IM_Charges03Perc"].ToString();
          oInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(DR1["IM_Charges03Amt"].ToString());
          oInvoice.Charges04Desc__IM_Charges04Desc = DR1["IM_Charges04Desc"].ToString();
          oInvoice.Charges04Perc__IM_Charges04Perc = DR1["IM_Charges04Perc"].ToString();
          oInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(DR1["IM_Charges04Amt"].ToString());
          oInvoice.Charges05Desc__IM_Charges05Desc = DR1["IM_Charges05Desc"].ToString();
          oInvoice.Charges05Perc__IM_Charges05Perc = DR1["IM_Charges05Perc"].ToString();
          oInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(DR1["IM_Charges05Amt"].ToString());
          oInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(DR1["IM_TotalAmt02"].ToString());
          oInvoice.Tax01Desc__IM_Tax01Desc = DR1["IM_Tax01Desc"].ToString();
          oInvoice.Tax01Perc__IM_Tax01Perc = DR1["IM_Tax01Perc"].ToString();
          oInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(DR1["IM_Tax01Amt"].ToString());
          oInvoice.Tax02Desc__IM_Tax02Desc = DR1["IM_Tax02Desc"].ToString();
          oInvoice.Tax02Perc__IM_Tax02Perc = DR1["IM_Tax02Perc"].ToString();
          oInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(DR1["IM_Tax02Amt"].ToString());
          oInvoice.Tax03Des__IM_Tax03Desc = DR1["IM_Tax03Desc"].ToString();
          oInvoice.Tax03Perc__IM_Tax03Perc = DR1["IM_Tax03Perc"].ToString();
          oInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(DR1["IM_Tax03Amt"].ToString());
          oInvoice.Tax04Desc__IM_Tax04Desc = DR1["IM_Tax04Desc"].ToString();
          oInvoice.Tax04Perc__IM_Tax04Perc = DR1["IM_Tax04Perc"].ToString();
          oInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(DR1["IM_Tax04Amt"].ToString());
          oInvoice.Tax05Desc__IM_Tax05Desc = DR1["IM_Tax05Desc"].ToString();
          oInvoice.Tax05Perc__IM_Tax05Perc = DR1["IM_Tax05Perc"].ToString();
          oInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(DR1["IM_Tax05Amt"].ToString());
          oInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(DR1["IM_TotalAmt03"].ToString());

          oInvoice.Charges06Desc__IM_Charges06Desc = DR1["IM_Charges06Desc"].ToString();
          oInvoice.Charges06Perc__IM_Charges06Perc = DR1["IM_Charges06Perc"].ToString();
          oInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(DR1["IM_Charges06Amt"].ToString());
          oInvoice.Charges07Desc__IM_Charges07Desc = DR1["IM_Charges07Desc"].ToString();
          oInvoice.Charges07Perc__IM_Charges07Perc = DR1["IM_Charges07Perc"].ToString();
          oInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(DR1["IM_Charges07Amt"].ToString());
          oInvoice.Charges08Desc__IM_Charges08Desc = DR1["IM_Charges08Desc"].ToString();
          oInvoice.Charges08Perc__IM_Charges08Perc = DR1["IM_Charges08Perc"].ToString();
          oInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(DR1["IM_Charges08Amt"].ToString());
          oInvoice.Charges09Desc__IM_Charges09Desc = DR1["IM_Charges09Desc"].ToString();
          oInvoice.Charges09Perc__IM_Charges09Perc = DR1["IM_Charges09Perc"].ToString();
          oInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(DR1["IM_Charges09Amt"].ToString());
          oInvoice.Charges10Desc__IM_Charges10Desc = DR1["IM_Charges10Desc"].ToString();
          oInvoice.Charges10Perc__IM_Charges10Perc = DR1["IM_Charges10Perc"].ToString();
          oInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(DR1["IM_Charges10Amt"].ToString());
          oInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(DR1["IM_TotalAmt04"].ToString());
          oInvoice.tax06Desc__IM_Tax06Desc = DR1["IM_Tax06Desc"].ToString();
          oInvoice.Tax06Perc__IM_Tax06Perc = DR1["IM_Tax06Perc"].ToString();
          oInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(DR1["IM_Tax06Amt"].ToString());
          oInvoice.tax07Desc__IM_Tax07Desc = DR1["IM_Tax07Desc"].ToString();
          oInvoice.Tax07Perc__IM_Tax07Perc = DR1["IM_Tax07Perc"].ToString();
          oInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(DR1["IM_Tax07Amt"].ToString());
          oInvoice.tax08Desc__IM_Tax08Desc = DR1["IM_Tax08Desc"].ToString();
          oInvoice.Tax08Perc__IM_Tax08Perc = DR1["IM_Tax08Perc"].ToString();
          oInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(DR1["IM_Tax08Amt"].ToString());
          oInvoice.tax09Desc__IM_Tax09Desc = DR1["IM_Tax09Desc"].ToString();
          oInvoice.Tax09Perc__IM_Tax09Perc = DR1["IM_Tax09Perc"].ToString();
          oInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(DR1["IM_Tax09Amt"].ToString());
          oInvoice.tax10Desc__IM_Tax10Desc = DR1["IM_Tax10Desc"].ToString();
          oInvoice.Tax10Perc__IM_Tax10Perc = DR1["IM_Tax10Perc"].ToString();
          oInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(DR1["IM_Tax10Amt"].ToString());
          oInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(DR1["IM_TotalAmt05"].ToString());
          oInvoice.Charges11Desc__IM_Charges11Desc = DR1["IM_Charges11Desc"].ToString();
          oInvoice.Charges11Perc__IM_Charges11Perc = DR1["IM_Charges11Perc"].ToString();
          oInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(DR1["IM_Charges11Amt"].ToString());
          oInvoice.Charges12Desc__IM_Charges12Desc = DR1["IM_Charges12Desc"].ToString();
          oInvoice.Charges12Perc__IM_Charges12Perc = DR1["IM_Charges12Perc"].ToString();
          oInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(DR1["IM_Charges12Amt"].ToString());
          oInvoice.Charges13Desc__IM_Charges13Desc = DR1["IM_Charges13Desc"].ToString();
          oInvoice.Charges13Perc__IM_Charges13Perc = DR1["IM_Charges13Perc"].ToString();
          oInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(DR1["IM_Charges13Amt"].ToString());
          oInvoice.Charges14Desc__IM_Charges14Desc = DR1["IM_Charges14Desc"].ToString();
          oInvoice.Charges14Perc__IM_Charges14Perc = DR1["IM_Charges14Perc"].ToString();
          oInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(DR1["IM_Charges14Amt"].ToString());
          oInvoice.Charges15Desc__IM_Charges15Desc = DR1["IM_Charges15Desc"].ToString();
          oInvoice.Charges15Perc__IM_Charges15Perc = DR1["IM_Charges15Perc"].ToString();
          oInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(DR1["IM_Charges15Amt"].ToString());
          oInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(DR1["IM_TotalAmt06"].ToString());
          oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(DR1["IM_RndOff"].ToString());
          oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(DR1["IM_BillAmt"].ToString());

          // RcvdAmount is empty when the left join found no 'AC' reference rows for the invoice,
          // and the received amount is then 0.
          if (DR1["RcvdAmount"] != null && DR1["RcvdAmount"].ToString() != "")
          {
            oInvoice.ReceivedAmount = Convert.ToDouble(DR1["RcvdAmount"].ToString());
          }
          else
          {
            oInvoice.ReceivedAmount = 0;
          }
          // R_Date is likewise empty for an invoice with no receipts, leaving ReceivedDate at its
          // default.
          if (DR1["R_Date"] != null)
          {
            if (DR1["R_Date"].ToString() != "")
            {
              oInvoice.ReceivedDate = Convert.ToDateTime(DR1["R_Date"].ToString());
            }
          }

          // The Chrg1 to Chrg9 amounts and NetAmt are read only for invoices with something
          // received. Invoices with nothing received keep default values for these properties even
          // if the columns hold figures.
          if (oInvoice.ReceivedAmount > 0)
          {
            oInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(DR1["IM_Chrg1Amt"].ToString());
            oInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(DR1["IM_Chrg2Amt"].ToString());
            oInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(DR1["IM_Chrg3Amt"].ToString());
            oInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(DR1["IM_Chrg4Amt"].ToString());
            oInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(DR1["IM_Chrg5Amt"].ToString());
            oInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(DR1["IM_Chrg6Amt"].ToString());
            oInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(DR1["IM_Chrg7Amt"].ToString());
            oInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(DR1["IM_Chrg8Amt"].ToString());
            oInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(DR1["IM_Chrg9Amt"].ToString());
            oInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(DR1["IM_NetAmt"].ToString());
          }

          // PendingAmount is the bill amount less what was received, so an unpaid invoice gets
          // the full bill amount. Example: bill 1000, received
          // 400 gives pending 600; bill 1000, received 0 gives pending 1000.
          if (oInvoice.ReceivedAmount != 0)
          {
            oInvoice.PendingAmount = oInvoice.BillAmt__IM_BillAmt - oInvoice.ReceivedAmount;
          }
          else
          {
            oInvoice.PendingAmount = oInvoice.BillAmt__IM_BillAmt;
          }

          // ReceivedClear is set to "T" only on an exact double match and is otherwise left as it
          // was. The R_Clear column from the join is not read. Example: bill 1000, received 1000
          // sets "T"; received 999.99 does not. A bill of 0 with no receipts also sets "T",
          // because both values are 0.
          if (oInvoice.BillAmt__IM_BillAmt == oInvoice.ReceivedAmount)
          {
            oInvoice.ReceivedClear = "T";
          }

          oInvoice.AddInStock__IM_AddInStock = DR1["IM_AddInStock"].ToString();
          // VoucherId is read as a 64-bit value, unlike the 32-bit ids above.
          oInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(DR1["IM_VoucherId"].ToString());
          oInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(DR1["IM_PymtDays"].ToString());
          oInvoice.PaymentRemarks__IM_PaymentRemarks = DR1["IM_PaymentRemarks"].ToString();

          // An empty IM_ChallanIds leaves ChallanId at its default instead of an empty string.
          if (DR1["IM_ChallanIds"] != null)
          {
            if (DR1["IM_ChallanIds"].ToString() != "")
            {
              oInvoice.ChallanId__IM_ChallanIds = DR1["IM_ChallanIds"].ToString();
            }
          }
          oInvoice.Paid__IM_Paid = DR1["IM_Paid"].ToString();
          oInvoice.Cleared__IM_Cleared = DR1["IM_Cleared"].ToString();
          oInvoice.RcvdChallan__IM_RcvdChallan = DR1["IM_RcvdChallan"].ToString();

          // A missing agent commission percentage leaves the property at its default.
          if (DR1["IM_AgentCommPer"] != null)
          {
            if (DR1["IM_AgentCommPer"].ToString() != "")
            {
              oInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(DR1["IM_AgentCommPer"].ToString());
            }
          }

          lstInvoice.Add(oInvoice);
        }
        // Only the reader is closed here. The connection in cn stays open after the method
        // returns.
        DR1.Close();
        return lstInvoice;
      }
      catch (Exception Ex)
      {
        // DR1 is null when the failure came before ExecuteReader returned, for example while
        // connecting or building the command.
        if (DR1 != null) DR1.Close();

        // The message has the form "Err ~ <runtime class name> ~ <method name>() : <exception
        // message> Source : <exception source>".
        this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
        // MessageBox.Show blocks until the user closes the box, so the log entry is written only
        // after that.
        MessageBox.Show(this.LogMessage);
        this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
        // The null result covers every failure above, from connecting to mapping a single bad row.
        return null;
      }
    }
  }
}
