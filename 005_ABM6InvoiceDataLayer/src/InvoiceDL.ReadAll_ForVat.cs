/*
 * Reads invoice or purchase header rows for a date range, joined with the account_master and
 * account_detail rows of each row's customer, and turns every row into an rpt_invoice for
 * reporting. The method builds one SQL string from its arguments, gets a reader connection from
 * objCmp into the class member cn, and copies each column into a new object, converting numbers
 * and dates from their text form. It also calls GetAgentName and AmiGridView.CurrencyToWord for
 * each row, so both run once per row while the reader is open. On any exception it shows a message
 * box, writes the log and returns null, never a partial list.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using ABM6_Voucher.Defination;
using Weldano;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
       #region For Vat


       /// <summary>
       /// SalesType both picks the table and filters IM_Type. A zero or negative AccId, TaxTypeId
       /// or InvTypeId turns its filter off. OrderFlag "D" sorts by date first, and any other
       /// value, null included, sorts by invoice number first. When no row matches, the result is
       /// an empty list, not null; callers must tell that apart from the null returned on error.
       /// </summary>
       public List<rpt_invoice> ReadAll_ForVat(DateTime FromDate, DateTime ToDate, string SalesType, Int64 TaxTypeId, Int64 InvTypeId, Int64 AccId, string OrderFlag)
       {
           try
           {

               // Only the date part is written, and date() strips the time from IM_Date, so
               // BETWEEN includes both end days in full. A ToDate with an afternoon time still
               // takes in every row of that day.
               String sqlFrom = FromDate.ToString("yyyy-MM-dd");
               String sqlTo = ToDate.ToString("yyyy-MM-dd");

               // The connection is kept in the shared cn member, which the command below is built
               // on.
               cn = objCmp.ConnectForReader(0);

               var rc = new List<ABM6_Quote.Defination.rpt_invoice>();

               string Query = "";
               string FromTable = "";
               // The test is exact and case-sensitive. Only "I" and "SR" read invoice_master; any
               // other value, including "i" or null, reads purchase_master.
               bool IsSalesEntry = (SalesType == "I" || SalesType == "SR");
               if (IsSalesEntry)
               {
                   FromTable = "invoice_master ";
               }
               else
               {
                   FromTable =  "purchase_master";
               }
               // Both tables get the alias im and the same IM_ column names, so purchase_master is
               // read through the same column list and mapping code as invoice_master.
               Query = "SELECT  IM.* , AM.*,  AD.* FROM " + FromTable + " im ,account_master AM ,account_detail AD "; 
               // These are inner joins written as a comma list. An invoice whose customer lacks an
               // account_master or account_detail row is dropped, and a customer with two
               // account_detail rows makes the invoice appear twice in the list.
               Query += "where  IM.im_CustId = AM.Am_AccId and   IM.im_CustId = AD.ad_AccId  ";
               // The dates go into the text directly; SalesType is the only value bound as a
               // parameter.
               Query = Query + " and date(IM.IM_Date) BETWEEN ('" + sqlFrom + "') and ('" + sqlTo + "')";
               Query = Query + " and  IM.IM_Type = @SalesType";

               // AccId filters on IM_SalesAccId, not on IM_CustId, the join key. The number is
               // appended as text: an AccId of 12 adds " and  IM.IM_SalesAccId =12".
               if (AccId > 0)
               {
                   Query = Query + " and  IM.IM_SalesAccId =" + AccId;
               }
               if (TaxTypeId > 0)
               {
                   Query = Query + " and   IM.IM_TaxTypeId = " + TaxTypeId + " ";
               }
               if (InvTypeId > 0)
               {
                   Query = Query + " and  IM.IM_InvoiceTypeId = " + InvTypeId;
               }
               // Rows on the same date are ordered by invoice number, and in the other branch rows
               // with the same number are ordered by date. IM_InvoiceNo is read below as text, so
               // the database may sort it as text rather than as a number.
               if (OrderFlag == "D")
               {
                   Query = Query + " order by  IM.IM_Date,IM.IM_InvoiceNo";
               }
               else
               {
                   Query = Query + " order by  IM.IM_InvoiceNo,IM.IM_Date";
               }
               var cmd = new MySqlCommand(Query, cn);
               // The same string that chose the table is bound here, so "SR" reads invoice_master
               // rows whose IM_Type is "SR".
               cmd.Parameters.AddWithValue("@SalesType", SalesType);
               using (MySqlDataReader dr = cmd.ExecuteReader())
               {

               // Each row read makes one object. The loop ends when the reader has no more rows.
               while (dr.Read())
               {
                   var i = new ABM6_Quote.Defination.rpt_invoice();

                   // Name, TIN and printing address come from the joined account tables. The
                   // customer address comes from IM_CustAdd.
                   i.CustomerName__IM_CustName = dr["Am_AccName"].ToString();
                   i.Prefix = dr["IM_prefix"].ToString();
                   i.TinNo__IM_TinNo = dr["AD_Tinno"].ToString();

                   // Numbers are read through ToString and then Convert. A database NULL turns
                   // into "", and Convert.ToInt64("") throws FormatException. That ends in the
                   // catch and discards every row read so far, so each unguarded numeric column
                   // must hold a value in every matching row.
                   i.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                   // MacId is taken from oGlobal, not from the row, so every item gets the same
                   // value.
                   i.MacId__IM_MacId = oGlobal.MacId;
                   i.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                   i.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                   i.Type__IM_Type = dr["IM_Type"].ToString();
                   i.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                   // The reader returns a database NULL as DBNull, not null, and DBNull prints as
                   // an empty string. The second test is the one that skips it, and the property
                   // then keeps its default.
                   if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                   {
                       i.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                   }
                   // Invoice, order, challan and LR numbers stay as text, so leading zeros or
                   // letters are kept.
                   i.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                   if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                   {
                       i.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                   }
                   i.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                   if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                   {
                       i.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                   }
                   i.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                   if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                   {
                       i.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                   }
                   i.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                   if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                   {
                       i.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                   }
                   i.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                   i.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                   i.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                   i.NoOfBale__IM_NoOfBale = dr["IM_NoOfBale"].ToString();
                   i.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                   // PartyId, CustomerId and the other ids are Int32. A stored value above
                   // Int32.MaxValue throws OverflowException and, like a NULL, ends in the catch.
                   i.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                   i.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                   if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                   {
                       i.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                   }
                   i.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();

                   i.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());

                   i.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                   i.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());

                   i.PrintingAddress__IM_PrintingAddress = dr["AD_PrintingAddress"].ToString();



                   i.SalesDrAccId__IM_SalesDrAccId =Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());

                   i.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                   i.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());

                   i.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                   // HasteName is filled by calling GetAgentName with the id read on the line
                   // above, so the id must be set first.
                   i.HasteName__IM_HasteName = this.GetAgentName(i.HasteId__IM_HasteId);

                   i.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                   i.From__IM_From = dr["IM_From"].ToString();
                   i.To__IM_To = dr["IM_To"].ToString();
                   i.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                   i.Freight__IM_Freight=dr["IM_Freight"].ToString();
                   i.Weight__IM_Weight=dr["IM_Weight"].ToString();
                   i.Courier__IM_Courier=dr["IM_Courier"].ToString();
                   i.Insurance__IM_Insurance=dr["IM_Insurance"].ToString();
                   i.Rno__IM_RNo=dr["IM_Rno"].ToString();
                   i.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                   i.Remarks2__IM_Remarks2=dr["IM_Remarks2"].ToString();
                   i.Remarks3__IM_Remarks3=dr["IM_Remarks3"].ToString();
                   i.Note1__IM_Note1=dr["IM_Note1"].ToString();
                   i.Note2__IM_Note2=dr["IM_Note2"].ToString();
                   i.Note3__IM_Note3=dr["IM_Note3"].ToString();
                   i.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                   i.Charges01Desc__IM_Charges01Desc=dr["IM_Charges01Desc"].ToString();
                   // Each charge and tax slot is read as a description, a percentage and an
                   // amount. Only the amount is converted to double; the percentage stays as text
                   // exactly as stored.
                   i.Charges01Perc__IM_Charges01Perc=dr["IM_Charges01Perc"].ToString();
                   i.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                   i.Charges02Desc__IM_Charges02Desc=dr["IM_Charges02Desc"].ToString();
                   i.Charges02Perc__IM_Charges02Perc=dr["IM_Charges02Perc"].ToString();
                   i.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                   i.Charges03Desc__IM_Charges03Desc=dr["IM_Charges03Desc"].ToString();
                   i.Charges03Perc__IM_Charges03Perc=dr["IM_Charges03Perc"].ToString();
                   i.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                   i.Charges04Desc__IM_Charges04Desc=dr["IM_Charges04Desc"].ToString();
                   i.Charges04Perc__IM_Charges04Perc=dr["IM_Charges04Perc"].ToString();
                   i.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                   i.Charges05Desc__IM_Charges05Desc=dr["IM_Charges05Desc"].ToString();
                   i.Charges05Perc__IM_Charges05Perc=dr["IM_Charges05Perc"].ToString();
                   i.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                   i.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                   i.Tax01Desc__IM_Tax01Desc=dr["IM_Tax01Desc"].ToString();
                   i.Tax01Perc__IM_Tax01Perc=dr["IM_Tax01Perc"].ToString();
                   i.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                   i.Tax02Desc__IM_Tax02Desc=dr["IM_Tax02Desc"].ToString();
                   i.Tax02Perc__IM_Tax02Perc=dr["IM_Tax02Perc"].ToString();
                   i.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                   i.Tax03Des__IM_Tax03Desc=dr["IM_Tax03Desc"].ToString();
                   i.Tax03Perc__IM_Tax03Perc=dr["IM_Tax03Perc"].ToString();
                   i.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                   i.Tax04Desc__IM_Tax04Desc=dr["IM_Tax04Desc"].ToString();
                   i.Tax04Perc__IM_Tax04Perc=dr["IM_Tax04Perc"].ToString();
                   i.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                   i.Tax05Desc__IM_Tax05Desc=dr["IM_Tax05Desc"].ToString();
                   i.Tax05Perc__IM_Tax05Perc=dr["IM_Tax05Perc"].ToString();
                   i.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                   // TotalAmt01 to TotalAmt06 are read as stored between the charge and tax
                   // groups; none of them is recomputed from the slot amounts.
                   i.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                   i.Charges06Desc__IM_Charges06Desc=dr["IM_Charges06Desc"].ToString();
                   i.Charges06Perc__IM_Charges06Perc=dr["IM_Charges06Perc"].ToString();
                   i.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                   i.Charges07Desc__IM_Charges07Desc=dr["IM_Charges07Desc"].ToString();
                   i.Charges07Perc__IM_Charges07Perc=dr["IM_Charges07Perc"].ToString();
                   i.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                   i.Charges08Desc__IM_Charges08Desc=dr["IM_Charges08Desc"].ToString();
                   i.Charges08Perc__IM_Charges08Perc=dr["IM_Charges08Perc"].ToString();
                   i.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                   i.Charges09Desc__IM_Charges09Desc=dr["IM_Charges09Desc"].ToString();
                   i.Charges09Perc__IM_Charges09Perc=dr["IM_Charges09Perc"].ToString();
                   i.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                   i.Charges10Desc__IM_Charges10Desc=dr["IM_Charges10Desc"].ToString();
                   i.Charges10Perc__IM_Charges10Perc=dr["IM_Charges10Perc"].ToString();
                   i.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                   i.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                   i.tax06Desc__IM_Tax06Desc=dr["IM_Tax06Desc"].ToString();
                   i.Tax06Perc__IM_Tax06Perc=dr["IM_Tax06Perc"].ToString();
                   i.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                   i.tax07Desc__IM_Tax07Desc=dr["IM_Tax07Desc"].ToString();
                   i.Tax07Perc__IM_Tax07Perc=dr["IM_Tax07Perc"].ToString();
                   i.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                   i.tax08Desc__IM_Tax08Desc=dr["IM_Tax08Desc"].ToString();
                   i.Tax08Perc__IM_Tax08Perc=dr["IM_Tax08Perc"].ToString();
                   i.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                   i.tax09Desc__IM_Tax09Desc=dr["IM_Tax09Desc"].ToString();
                   i.Tax09Perc__IM_Tax09Perc=dr["IM_Tax09Perc"].ToString();
                   i.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                   i.tax10Desc__IM_Tax10Desc=dr["IM_Tax10Desc"].ToString();
                   i.Tax10Perc__IM_Tax10Perc=dr["IM_Tax10Perc"].ToString();
                   i.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                   i.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                   i.Charges11Desc__IM_Charges11Desc=dr["IM_Charges11Desc"].ToString();
                   i.Charges11Perc__IM_Charges11Perc=dr["IM_Charges11Perc"].ToString();
                   i.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                   i.Charges12Desc__IM_Charges12Desc=dr["IM_Charges12Desc"].ToString();
                   i.Charges12Perc__IM_Charges12Perc=dr["IM_Charges12Perc"].ToString();
                   i.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                   i.Charges13Desc__IM_Charges13Desc=dr["IM_Charges13Desc"].ToString();
                   i.Charges13Perc__IM_Charges13Perc=dr["IM_Charges13Perc"].ToString();
                   i.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                   i.Charges14Desc__IM_Charges14Desc=dr["IM_Charges14Desc"].ToString();
                   i.Charges14Perc__IM_Charges14Perc=dr["IM_Charges14Perc"].ToString();
                   i.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                   i.Charges15Desc__IM_Charges15Desc=dr["IM_Charges15Desc"].ToString();
                   i.Charges15Perc__IM_Charges15Perc=dr["IM_Charges15Perc"].ToString();
                   i.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                   i.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                   // RoundOff and BillAmt are copied as stored. BillAmt is also the value spelled
                   // out in words below.
                   i.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                   i.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                   i.AddInStock__IM_AddInStock=dr["IM_AddInStock"].ToString();
                   // VoucherId is the only id read as Int64 besides IM_Id, so it takes values that
                   // would overflow the Int32 ids.
                   i.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                   i.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                   i.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                   // When IM_ChallanIds is empty or NULL, the property keeps its default instead
                   // of becoming "".
                   if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                   {
                       i.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                   }
                   i.Paid__IM_Paid=dr["IM_Paid"].ToString();
                   i.Cleared__IM_Cleared=dr["IM_Cleared"].ToString();
                   // DiscPer and NetPymtDays are the only numeric columns guarded against empty
                   // text. A NULL there leaves the default value rather than throwing.
                   if (dr["IM_DiscPer"] != null && dr["IM_DiscPer"].ToString() != "")
                   {
                       i.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                   }
                   i.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                   if (dr["IM_NetPymtDays"] != null && dr["IM_NetPymtDays"].ToString() != "")
                   {
                       i.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                   }
                   AmiGridView objAmi = new AmiGridView();
                   // CurrencyToWord is static and is given the converted BillAmt, so the words
                   // match the double, not the raw column text.
                   string result = AmiGridView.CurrencyToWord(i.BillAmt__IM_BillAmt, "");
                   // The suffix is added to every row, so the text ends in " only /-" whatever the
                   // amount.
                   i.BillAmountInWords__IM_BillAountInWords = result.ToString() + " only /-";

                   // Items are added in reader order, so the list keeps the sort chosen by
                   // OrderFlag.
                   rc.Add(i);
               }
               }

               // The reader is disposed when the using block is left, on this path or when a row
               // throws.
               return rc;

           }
           catch (Exception Ex)
           {
               // GetType().Name gives the runtime type, so a derived class logs its own name,
               // while GetCurrentMethod gives "ReadAll_ForVat". With a FormatException the text
               // reads "Err ~ InvoiceDL ~  ReadAll_ForVat()  :   " followed by its message and
               // source.
               LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
               // MessageBox.Show blocks until the user closes it, so the log line below is written
               // only after that.
               MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               // Returning null here means a failed read can't be mistaken for a range with no
               // invoices, which returns an empty list.
               return null;
           }
       }
       #endregion

    }
}
