/*
 * Copies one invoice into report rows. A single query joins the invoice header, its transaction
 * lines, account names and addresses, and the invoice each line refers to. Every returned row
 * becomes one rpt_invoice holding both header and line fields. Rows are gathered in a list while
 * the MySQL reader is open, then handed together to SaveTo_rpt_invoice once the reader is closed.
 * The company INI file decides the line order, and any failure is shown in a message box and
 * written to the exception log instead of being thrown to the caller.
 */
#region Imported Libraries
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using Weldano;
using ClassLibrary1;
using ABM6_Challan.Defination;
using System.Data.Common;
using ABM6_Quote.Defination;
#endregion

namespace ABM6_Invoice.DataLayer
{
  public partial class InvoiceDL
  {
    /// <summary>
    /// Builds one report row per invoice line of invoice Id. Originaldup, PrintFlag and withaddress
    /// are copied onto every row, and Flag is used only when PrintFlag is exactly "Challan".
    /// Nothing is returned: the result is whatever SaveTo_rpt_invoice stores.
    /// </summary>
    public void InsertData_FromInvoiceAgent_ToRptInvoice_Agency(long Id, string Originaldup, string Flag, string PrintFlag, char withaddress)
    {
      // Every step sits in this try, so a bad column value or a database error stops the whole run
      // before anything is saved; the catch reports it and the method then returns normally.
      try
      {
        #region Function's Variable
        // Collects all rows first so they are saved in one call after the reader is closed; with
        // no matching lines it stays empty and the empty list is still passed on.
        List<rpt_invoice> Slist = new List<rpt_invoice>();
        #endregion

        #region Saving In Report File
        // The connection is kept in the shared cn field, which the command below uses.
        cn = objCmp.ConnectForReader(0);
        string sql = "";
        // OM.* and OT.* bring every header and line column under their own names; the extra
        // aliases are read by name further down.
        sql += " select   OM.*,OT.*,C.AM_AccName CustName, I.AM_AccName  ItemName, P.AD_PrintingAddress Address, ";
        sql += " AD.AD_City City, IM.IM_InvoiceNo BillNo, IM.IM_Date BillDate, IM.IM_BillAmt BillAmt,IM.IM_CustRefno InvNo ";
        sql += " from invoice_master  OM , invoice_transaction OT, account_master I, account_master C, ";
        sql += " invoice_master IM ,  account_detail P ,  account_detail AD  ";
        // These are inner joins, so a line with no matching item account, item detail, customer
        // detail, supplier account or referenced invoice is left out of the result entirely.
        sql += " where OT.It_Id =   OM.IM_Id   and OT.IT_ItemId = I.AM_AccId  and ";
        sql += " P.AD_AccId =   OM.IM_CustId  and OT.IT_ItemId = AD.AD_AccId and   OM.IM_SuppId = C.AM_AccId     and OT.IT_RefId =  IM.IM_Id";
        // Id is a long, so it is written straight into the text as digits.
        sql += " and   OM.IM_Id = " + Id + "    ";
        // The setting is read from the company INI file with "F" as default, so only an explicit
        // "T" sorts by item account name; any other value keeps entry order by serial number. This
        // order is the order rows are added to Slist.
        if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "F") == "T")
        {
          sql += "    order by I.AM_AccName";
        }
        else
        {
          sql += "    order by OT.IT_SrNo";
        }
        MySqlCommand command = new MySqlCommand(sql, cn);
        MySqlDataReader reader = command.ExecuteReader();
        #region Function's Variable
        // Str is reused, first for the fifth charge percentage text and later for the amount in
        // words.
        string Str;
        #endregion
        // Each pass copies the current joined row into a new rpt_invoice, so the header values
        // repeat on every line row.
        while (reader.Read())
        {
          #region Loading Buffer Table From DataReader
          rpt_invoice o = new rpt_invoice();
          // Numeric columns are turned to text and then converted, so a NULL column, which reads
          // as empty text, throws FormatException here and in the other Convert calls, ending the
          // method in the catch.
          o.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
          // MacId comes from the global settings, not from the database row.
          o.MacId__IM_MacId = oGlobal.MacId;
          o.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
          o.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
          o.Type__IM_Type = reader["IM_Type"].ToString();
          o.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
          // A NULL date reads as empty text, so this check skips the conversion and leaves the
          // date property as rpt_invoice sets it; the same pattern guards the other optional
          // columns below.
          if (reader["IM_Date"] != null && reader["IM_Date"].ToString() != "")
          {
            o.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
          }
          o.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();
          if (reader["IM_EntryDate"] != null && reader["IM_EntryDate"].ToString() != "")
          {
            o.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
          }
          o.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
          if (reader["IM_OrderDate"] != null && reader["IM_OrderDate"].ToString() != "")
          {
            o.OrderDate__IM_OrderDate = Convert.ToDateTime(reader["IM_OrderDate"].ToString());
          }
          o.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
          if (reader["IM_ChallanDate"] != null && reader["IM_ChallanDate"].ToString() != "")
          {
            o.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
          }
          o.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
          if (reader["IM_LRDate"] != null && reader["IM_LRDate"].ToString() != "")
          {
            o.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
          }
          o.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
          o.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
          o.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
          o.NoOfBale__IM_NoOfBale = reader["IM_NoOfBale"].ToString();
          o.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
          o.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
          o.CustomerId__IM_CustId = Convert.ToInt32(reader["IM_CustId"].ToString());
          if (reader["IM_DeliverDate"] != null && reader["IM_DeliverDate"].ToString() != "")
          {
            o.DeliverDate__IM_DeliverDate = Convert.ToDateTime(reader["IM_DeliverDate"].ToString());
          }
          o.CustomerAddress1__IM_CustAdd1 = reader["IM_CustAdd"].ToString();
          o.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
          o.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader["IM_SPartyId"].ToString());
          o.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
          o.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
          o.AgentId__IM_AgentId = Convert.ToInt32(reader["IM_AgentId"].ToString());
          o.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
          o.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
          // The name is looked up through GetAgentName once per row, using the id read on the line
          // above.
          o.HasteName__IM_HasteName = GetAgentName(o.HasteId__IM_HasteId);
          o.TransportName__IM_Transport = reader["IM_Transport"].ToString();
          o.From__IM_From = reader["IM_From"].ToString();
          o.To__IM_To = reader["IM_To"].ToString();
          o.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
          o.Freight__IM_Freight = reader["IM_Freight"].ToString();
          o.Weight__IM_Weight = reader["IM_Weight"].ToString();
          o.Courier__IM_Courier = reader["IM_Courier"].ToString();
          o.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
          o.Rno__IM_RNo = reader["IM_Rno"].ToString();
          o.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
          o.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
          o.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
          o.Note1__IM_Note1 = reader["IM_Note1"].ToString();
          o.Note2__IM_Note2 = reader["IM_Note2"].ToString();
          o.Note3__IM_Note3 = reader["IM_Note3"].ToString();

          // The charge and tax blocks alternate with the running totals TotalAmt01 to TotalAmt06;
          // descriptions and percentages stay text while amounts are parsed as double.
          o.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(reader["IM_TotalAmt01"].ToString());
          o.Charges01Desc__IM_Charges01Desc = reader["IM_Charges01Desc"].ToString();
          o.Charges01Perc__IM_Charges01Perc = reader["IM_Charges01Perc"].ToString();
          o.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(reader["IM_Charges01Amt"].ToString());

          o.Charges02Desc__IM_Charges02Desc = reader["IM_Charges02Desc"].ToString();
          o.Charges02Perc__IM_Charges02Perc = reader["IM_Charges02Perc"].ToString();
          o.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(reader["IM_Charges02Amt"].ToString());
          o.Charges03Desc__IM_Charges03Desc = reader["IM_Charges03Desc"].ToString();
          o.Charges03Perc__IM_Charges03Perc = reader["IM_Charges03Perc"].ToString();
          o.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(reader["IM_Charges03Amt"].ToString());
          o.Charges04Desc__IM_Charges04Desc = reader["IM_Charges04Desc"].ToString();
          o.Charges04Perc__IM_Charges04Perc = reader["IM_Charges04Perc"].ToString();
          o.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(reader["IM_Charges04Amt"].ToString());
          o.Charges05Desc__IM_Charges05Desc = reader["IM_Charges05Desc"].ToString();

          // This raw value is replaced a few lines below by the reformatted text.
          o.Charges05Perc__IM_Charges05Perc = reader["IM_Charges05Perc"].ToString();
          Str = reader["IM_Charges05Perc"].ToString();
          // Trace: "a,bc,7.5ABCD" (length 12) loses its last four characters to become "a,bc,7.5".
          // The first comma from index 2 on is at 4, so pos0 becomes 4 and Substring(5, 3) yields
          // "7.5", stored as "@ 7.5%". With no comma from index 2 on, pos1 is -1 and the whole
          // shortened text is kept. A non-empty value under six characters makes Substring or
          // IndexOf throw.
          if (Str != "")
          {
            int pos0 = 0, pos1 = 0;
            pos0 = Str.Length;
            Str = Str.Substring(0, pos0 - 4);
            pos1 = Str.IndexOf(",", 2);
            pos0 = Str.Length - pos1;
            Str = Str.Substring(pos1 + 1, pos0 - 1);
          }
          // An empty column skips the parsing and still stores "@ %".
          o.Charges05Perc__IM_Charges05Perc = "@ " + Str + "%";
          o.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(reader["IM_Charges05Amt"].ToString());

          o.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(reader["IM_TotalAmt02"].ToString());
          o.Tax01Desc__IM_Tax01Desc = reader["IM_Tax01Desc"].ToString();
          o.Tax01Perc__IM_Tax01Perc = reader["IM_Tax01Perc"].ToString();
          o.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(reader["IM_Tax01Amt"].ToString());
          o.Tax02Desc__IM_Tax02Desc = reader["IM_Tax02Desc"].ToString();
          o.Tax02Perc__IM_Tax02Perc = reader["IM_Tax02Perc"].ToString();
          o.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(reader["IM_Tax02Amt"].ToString());
          o.Tax03Des__IM_Tax03Desc = reader["IM_Tax03Desc"].ToString();
          o.Tax03Perc__IM_Tax03Perc = reader["IM_Tax03Perc"].ToString();
          o.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader["IM_Tax03Amt"].ToString());
          o.Tax04Desc__IM_Tax04Desc = reader["IM_Tax04Desc"].ToString();
          o.Tax04Perc__IM_Tax04Perc = reader["IM_Tax04Perc"].ToString();
          o.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(reader["IM_Tax04Amt"].ToString());
          o.Tax05Desc__IM_Tax05Desc = reader["IM_Tax05Desc"].ToString();
          o.Tax05Perc__IM_Tax05Perc = reader["IM_Tax05Perc"].ToString();
          o.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(reader["IM_Tax05Amt"].ToString());

          o.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(reader["IM_TotalAmt03"].ToString());
          o.Charges06Desc__IM_Charges06Desc = reader["IM_Charges06Desc"].ToString();
          o.Charges06Perc__IM_Charges06Perc = reader["IM_Charges06Perc"].ToString();
          o.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader["IM_Charges06Amt"].ToString());
          o.Charges07Desc__IM_Charges07Desc = reader["IM_Charges07Desc"].ToString();
          o.Charges07Perc__IM_Charges07Perc = reader["IM_Charges07Perc"].ToString();
          o.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader["IM_Charges07Amt"].ToString());
          o.Charges08Desc__IM_Charges08Desc = reader["IM_Charges08Desc"].ToString();
          o.Charges08Perc__IM_Charges08Perc = reader["IM_Charges08Perc"].ToString();
          o.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader["IM_Charges08Amt"].ToString());
          o.Charges09Desc__IM_Charges09Desc = reader["IM_Charges09Desc"].ToString();
          o.Charges09Perc__IM_Charges09Perc = reader["IM_Charges09Perc"].ToString();
          o.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader["IM_Charges09Amt"].ToString());
          o.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
          o.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
          o.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader["IM_Charges10Amt"].ToString());

          o.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader["IM_TotalAmt04"].ToString());
          o.tax06Desc__IM_Tax06Desc = reader["IM_Tax06Desc"].ToString();
          o.Tax06Perc__IM_Tax06Perc = reader["IM_Tax06Perc"].ToString();
          o.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(reader["IM_Tax06Amt"].ToString());
          o.tax07Desc__IM_Tax07Desc = reader["IM_Tax07Desc"].ToString();
          o.Tax07Perc__IM_Tax07Perc = reader["IM_Tax07Perc"].ToString();
          o.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(reader["IM_Tax07Amt"].ToString());
          o.tax08Desc__IM_Tax08Desc = reader["IM_Tax08Desc"].ToString();
          o.Tax08Perc__IM_Tax08Perc = reader["IM_Tax08Perc"].ToString();
          o.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(reader["IM_Tax08Amt"].ToString());
          o.tax09Desc__IM_Tax09Desc = reader["IM_Tax09Desc"].ToString();
          o.Tax09Perc__IM_Tax09Perc = reader["IM_Tax09Perc"].ToString();
          o.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(reader["IM_Tax09Amt"].ToString());
          o.tax10Desc__IM_Tax10Desc = reader["IM_Tax10Desc"].ToString();
          o.Tax10Perc__IM_Tax10Perc = reader["IM_Tax10Perc"].ToString();
          o.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(reader["IM_Tax10Amt"].ToString());

          o.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(reader["IM_TotalAmt05"].ToString());
          o.Charges11Desc__IM_Charges11Desc = reader["IM_Charges11Desc"].ToString();
          o.Charges11Perc__IM_Charges11Perc = reader["IM_Charges11Perc"].ToString();
          o.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(reader["IM_Charges11Amt"].ToString());
          o.Charges12Desc__IM_Charges12Desc = reader["IM_Charges12Desc"].ToString();
          o.Charges12Perc__IM_Charges12Perc = reader["IM_Charges12Perc"].ToString();
          o.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(reader["IM_Charges12Amt"].ToString());
          o.Charges13Desc__IM_Charges13Desc = reader["IM_Charges13Desc"].ToString();
          o.Charges13Perc__IM_Charges13Perc = reader["IM_Charges13Perc"].ToString();
          o.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(reader["IM_Charges13Amt"].ToString());
          o.Charges14Desc__IM_Charges14Desc = reader["IM_Charges14Desc"].ToString();
          o.Charges14Perc__IM_Charges14Perc = reader["IM_Charges14Perc"].ToString();
          o.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(reader["IM_Charges14Amt"].ToString());
          o.Charges15Desc__IM_Charges15Desc = reader["IM_Charges15Desc"].ToString();
          o.Charges15Perc__IM_Charges15Perc = reader["IM_Charges15Perc"].ToString();
          o.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(reader["IM_Charges15Amt"].ToString());

          o.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(reader["IM_TotalAmt06"].ToString());
          o.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
          o.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
          o.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
          o.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
          o.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();
          // ChallanIds is copied only when non-empty, so an empty column leaves the property
          // unset.
          if (reader["IM_ChallanIds"] != null && reader["IM_ChallanIds"].ToString() != "")
          {
            o.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
          }
          o.Paid__IM_Paid = reader["IM_Paid"].ToString();
          o.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();

          o.Id__IT_Id = Convert.ToInt64(reader["IT_Id"].ToString());
          o.SrNo__IT_SrNo = Convert.ToInt32(reader["IT_SrNo"].ToString());
          o.ItemId__IT_ItemId = Convert.ToInt32(reader["IT_ItemId"].ToString());
          o.Pcs__IT_Pcs = Convert.ToDouble(reader["IT_Pcs"].ToString());
          o.Cut__IT_Cut = Convert.ToDouble(reader["IT_Cut"].ToString());
          o.Mtrs__IT_Mtrs = Convert.ToDouble(reader["IT_Mtrs"].ToString());
          o.RateType__IT_RateType = reader["IT_RateType"].ToString();
          o.StockQty__IT_StockQty = Convert.ToDouble(reader["IT_StockQty"].ToString());
          o.InvQty__IT_InvQty = Convert.ToDouble(reader["IT_InvQty"].ToString());
          o.Rate__IT_Rate = Convert.ToDouble(reader["IT_Rate"].ToString());
          o.SubTotal__IT_SubTotal = Convert.ToDouble(reader["IT_SubTotal"].ToString());
          o.Desc1__IT_Desc1 = reader["IT_Desc1"].ToString();
          o.Desc2__IT_Desc2 = reader["IT_Desc2"].ToString();
          o.Desc3__IT_Desc3 = reader["IT_Desc3"].ToString();
          o.Desc4__IT_Desc4 = reader["IT_Desc4"].ToString();
          o.Remark1__IT_Remark1 = reader["IT_Remark1"].ToString();
          o.Remark2__IT_Remark2 = reader["IT_Remark2"].ToString();
          o.Remark3__IT_Remark3 = reader["IT_Remark3"].ToString();
          o.Remark4__IT_Remark4 = reader["IT_Remark4"].ToString();
          o.Extra1__IT_Extra1 = reader["IT_Extra1"].ToString();
          o.Extra2__IT_Extra2 = reader["IT_Extra2"].ToString();
          o.Extra3__IT_Extra3 = reader["IT_Extra3"].ToString();
          o.StockRemarks__IT_StockRemarks = reader["IT_StockRemarks"].ToString();
          // The line's reference id is kept as a double; it is the same value the query matched
          // against IM.IM_Id.
          o.RefId__IT_refId = Convert.ToDouble(reader["IT_RefId"].ToString());
          o.RefType__IT_RefType = reader["IT_RefType"].ToString();
          o.Cleared__IT_Cleared = reader["IT_CLeared"].ToString();
          o.ManualClear__IT_ManualCLeared = reader["IT_ManualCLeared"].ToString();
          if (reader["IM_DiscPer"] != null && reader["IM_DiscPer"].ToString() != "")
          {
            o.DiscPer__IM_DiscPer = Convert.ToDouble(reader["IM_DiscPer"].ToString());
          }
          o.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
          if (reader["IM_NetPymtDays"] != null && reader["IM_NetPymtDays"].ToString() != "")
          {
            o.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(reader["IM_NetPymtDays"].ToString());

          }

          AmiGridView obj = new AmiGridView();

          // IM_BillAmt here is this invoice's own amount from OM.*, since the referenced invoice's
          // amount is selected only under the alias BillAmt.
          o.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());
          // CurrencyToWord is called statically with an empty second argument, and " only /-" is
          // appended to the words for the printed total.
          Str = AmiGridView.CurrencyToWord(o.BillAmt__IM_BillAmt, "");
          o.BillAmountInWords__IM_BillAountInWords = Str + " only /-";

          // CustName is the name of the account matched by IM_SuppId, while Address is the
          // printing address of the IM_CustId account and City comes from the item account's
          // detail row.
          o.CustomerName__IM_CustName = reader["CustName"].ToString();
          o.ItemName__IT_ItemName = reader["ItemName"].ToString();
          o.PrintingAddress__IM_PrintingAddress = reader["Address"].ToString();
          o.City__IM_City = reader["City"].ToString();
          // The referenced invoice's fields replace values read earlier. Its customer ref no
          // overwrites Extra2 only when non-empty, its invoice number always overwrites Extra1,
          // its date goes to MfgDate and its bill amount overwrites Cut.
          if (reader["InvNo"] != null && reader["InvNo"].ToString() != "")
          {
            o.Extra2__IT_Extra2 = reader["InvNo"].ToString();
          }
          o.Extra1__IT_Extra1 = reader["BillNo"].ToString();
          if (reader["BillDate"] != null && reader["BillDate"].ToString() != "")
          {
            o.MfgDate__IT_MfgDate = DateTime.Parse(reader["BillDate"].ToString());
          }
          // Unlike the guarded date above, double.Parse throws on a NULL referenced bill amount,
          // and it reads the text using the current culture's number format.
          o.Cut__IT_Cut = double.Parse(reader["BillAmt"].ToString());
          // withaddress is stored as a char on every row.
          o.Visible__IM_Visible = withaddress;

          // This is an exact, case-sensitive match; any other PrintFlag keeps the Remarks3 read
          // from the row and ignores Flag.
          if (PrintFlag == "Challan")
          {
            o.Remarks3__IM_Remarks3 = Flag;
          }
          o.OriinalDuplicate__IM_OriginalDup = Originaldup;
          o.InvoiceType__IM_InvoiceType = PrintFlag;

          // Only the exact text "Credit" gives the debit memo heading; any other value, including
          // empty, gives the cash memo heading.
          if (o.CashCredit__IM_CashCredit == "Credit")
          {
            o.CashCreditMemo__IM_CashCreditMemo = "D E B I T - M E M O";
          }
          else
          {
            o.CashCreditMemo__IM_CashCreditMemo = "C A S H - M E M O";
          }
          Slist.Add(o);
          #endregion
        }
        // The reader is closed before SaveTo_rpt_invoice runs; MySQL allows only one open reader
        // per connection, so this order matters if the save uses the same connection.
        reader.Close();

        // All collected rows go out in one call, tagged with "AgentCommListAgency"; how the tag is
        // used is up to SaveTo_rpt_invoice.
        SaveTo_rpt_invoice(Slist, "AgentCommListAgency");

        #endregion

      }
      catch (Exception Exc)
      {
        // The message names the runtime class and this method, for example "Err ~ InvoiceDL ~
        // InsertData_FromInvoiceAgent_ToRptInvoice_Agency()  :   ", followed by the exception text
        // and its source.
        LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
        // The dialog blocks until it is dismissed, so the log entry is written only afterwards;
        // rows already read are discarded because the save was never reached.
        MessageBox.Show(LogMessage);
        oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
    }
  }
}
