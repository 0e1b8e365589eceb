/*
 * Loads one invoice and its line items from MySQL and hands them to the agency report writer. A
 * single joined query returns one row per invoice_transaction line. Each row repeats the
 * invoice_master header columns and adds the agent, customer and supplier names from
 * account_master, plus the item name and unit code. Each row is copied into an rpt_invoice, with
 * two charge-percentage texts reformatted and the bill amount spelled out in words. Once the
 * reader closes, the list goes to SaveTo_rpt_invoiceAgency under a fixed name. Any exception stops
 * the work; it is shown in a message box and written to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using MySql.Data.MySqlClient;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.Data.SqlClient;

using ABM6_Invoice.Defination;
using Weldano;


using ABM6_Challan.Defination;

using ABM6_Item.Defination;
using ABM6_Item.DataLayer;
using ABM6_Quote.Defination;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Invoice Print  
        /// <summary>
        /// Builds report rows for the invoice whose IM_Id equals Id and stamps Flag on every row.
        /// It returns nothing: success shows only through what SaveTo_rpt_invoiceAgency writes, and
        /// failure only through the message box and log, because the exception is not rethrown to
        /// the caller.
        /// </summary>
        public void InsertData_FromInvoice_Torpt_GRinvoiceAgency_BRIBERIO(long Id, char Flag)
        {
            try
            {
                // Collects one rpt_invoice per joined row. The list is handed on only after the
                // read loop ends, so an exception midway means none of the rows already built are
                // saved.
                List<rpt_invoice> list1 = new List<rpt_invoice>();
                // The command below runs on the connection held in the shared cn field, which this
                // call assigns from objCmp.
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";
                // OM.* and OT.* pull every header and line column, so the IM_ and IT_ columns read
                // below all come from this one result. The aliases AgentName, CustName, SuppName,
                // ItemName and UnitName keep the joined lookups apart, since the same AM_AccName
                // column arrives three times.
                strQuery = strQuery + " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, S.Am_AccName SuppName,I.IM_ItemName  ItemName,UM.UM_UnitCode UnitName    ";
                // account_master is joined three times, as C, S and A, because the customer,
                // supplier and agent of an invoice are each looked up through a different id
                // column of the master row.
                strQuery = strQuery + " from invoice_master  OM , invoice_transaction OT, items I, account_master C, account_master S, account_master A,unit_master UM  ";
                // These joins are inner joins written in the WHERE clause. A line appears only
                // when its item, unit, agent, customer and supplier rows all exist; a line missing
                // any of them is dropped from the report without an error.
                strQuery = strQuery + " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid  ";
                strQuery = strQuery + " and   OM.IM_CustId = C.AM_AccId and   OM.IM_SuppId = S.AM_AccID  and UM.UM_Id = OT.IT_UnitId   ";
                // The filter keeps a single invoice. With no match the loop runs zero times, and
                // an empty list is still passed to the save call.
                strQuery = strQuery + " and   OM.IM_Id = " + Id + "  ";
                MySqlCommand cmd1 = new MySqlCommand(strQuery, cn);

                // The reader moves forward only, so every column of a row must be read inside the
                // loop before the next Read call moves past it.
                MySqlDataReader dr = cmd1.ExecuteReader();
                while (dr.Read())
                {
                    // Header fields are copied again for each line. Every rpt_invoice of one
                    // invoice therefore carries the same master values alongside its own IT_
                    // values.
                    rpt_invoice rpt_data = new rpt_invoice();
                    rpt_data.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // MacId is taken from the running session in oGlobal, not from the row, so it
                    // reflects the machine doing the printing rather than anything stored with the
                    // invoice.
                    rpt_data.MacId__IM_MacId = oGlobal.MacId;
                    rpt_data.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    rpt_data.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    rpt_data.Type__IM_Type = dr["IM_Type"].ToString();
                    rpt_data.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // A NULL column reads as DBNull, whose text is empty, so the empty-string test
                    // is what skips the conversion. The date field then keeps whatever default
                    // rpt_invoice gives it, instead of throwing like the required numeric columns.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        rpt_data.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    rpt_data.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        rpt_data.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    rpt_data.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        rpt_data.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }

                    rpt_data.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        rpt_data.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }

                    rpt_data.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        rpt_data.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    rpt_data.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    rpt_data.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    rpt_data.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    rpt_data.NoOfBale__IM_NoOfBale = dr["IM_NoOfBale"].ToString();
                    rpt_data.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    rpt_data.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    rpt_data.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    rpt_data.PrintingAddress__IM_PrintingAddress = dr["IM_SuppAdd"].ToString(); //specifically supp here
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        rpt_data.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    rpt_data.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();
                    rpt_data.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    rpt_data.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    rpt_data.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    rpt_data.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    rpt_data.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    rpt_data.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    rpt_data.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    rpt_data.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    rpt_data.From__IM_From = dr["IM_From"].ToString();
                    rpt_data.To__IM_To = dr["IM_To"].ToString();
                    rpt_data.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    rpt_data.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    rpt_data.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    rpt_data.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    rpt_data.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    rpt_data.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    rpt_data.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    rpt_data.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    rpt_data.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    rpt_data.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    rpt_data.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    rpt_data.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // TotalAmt01 to TotalAmt06 and every charge and tax amount are copied as
                    // stored. Nothing here recomputes them or checks them against the line
                    // subtotals.
                    rpt_data.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    rpt_data.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // The raw percentage text is stored first, so it survives whenever the
                    // reformatting below does not run.
                    rpt_data.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    string strValue = dr["IM_Charges01Perc"].ToString();
                    int Len = 0;
                    Len = (strValue.Length);
                    // A value shorter than six characters keeps its raw text.
                    if (Len >= 6)
                    {
                        // Drops the last four characters. For example, "TX,18,0,0" (length 9)
                        // becomes "TX,18".
                        strValue = strValue.Substring(0, Len - 4);
                        // The search starts at index 2, so a comma in the first two characters is
                        // ignored; in the example the comma at index 2 is found. When no comma is
                        // found, IndexOf returns -1.
                        int startValue = strValue.IndexOf(",", 2);
                        Len = (strValue.Length);
                        // Len becomes the count of characters from the comma to the end, comma
                        // included: 5 - 2 = 3 in the example.
                        Len = Len - startValue;
                        // Takes the Len - 1 characters after the comma, which is everything to the
                        // end; the example gives "18". With startValue at -1 the arithmetic
                        // reduces to Substring(0, length), keeping the whole shortened text. At
                        // exactly six characters the shortened text has two characters, IndexOf
                        // from 2 returns -1, and both characters remain.
                        strValue = strValue.Substring(startValue + 1, Len - 1);
                        // The example yields "  @ 18 %". Only this field and Charges06Perc are
                        // reformatted; every other charge and tax percentage keeps its stored
                        // text.
                        rpt_data.Charges01Perc__IM_Charges01Perc = "  @ " + strValue + " %";
                    }
                    rpt_data.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    rpt_data.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    rpt_data.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    rpt_data.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    rpt_data.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    rpt_data.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    rpt_data.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    rpt_data.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    rpt_data.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    rpt_data.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    rpt_data.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    rpt_data.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    rpt_data.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    rpt_data.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    rpt_data.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    rpt_data.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    rpt_data.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    rpt_data.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    rpt_data.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    rpt_data.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    rpt_data.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    rpt_data.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    rpt_data.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    rpt_data.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    rpt_data.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    rpt_data.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    rpt_data.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    rpt_data.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    rpt_data.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    rpt_data.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());

                    rpt_data.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    rpt_data.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    // Applies the same steps as for IM_Charges01Perc, with its own copies of the
                    // variables, so a change to one format has to be repeated here to keep the two
                    // alike.
                    string strValue1 = dr["IM_Charges06Perc"].ToString();
                    int Len1 = 0;
                    Len1 = (strValue1.Length);
                    if (Len1 >= 6)
                    {
                        strValue1 = strValue1.Substring(0, Len1 - 4);
                        int startValue1 = strValue1.IndexOf(",", 2);
                        Len1 = (strValue1.Length);
                        Len1 = Len1 - startValue1;
                        strValue1 = strValue1.Substring(startValue1 + 1, Len1 - 1);
                        rpt_data.Charges06Perc__IM_Charges06Perc = "  @ " + strValue1 + " %";
                    }
                    rpt_data.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    rpt_data.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    rpt_data.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    rpt_data.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    rpt_data.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    rpt_data.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    rpt_data.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    rpt_data.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    rpt_data.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    rpt_data.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    rpt_data.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    rpt_data.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    rpt_data.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    rpt_data.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    rpt_data.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    rpt_data.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    rpt_data.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    rpt_data.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    rpt_data.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    rpt_data.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    rpt_data.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    rpt_data.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    rpt_data.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    rpt_data.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    rpt_data.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    rpt_data.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    rpt_data.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    rpt_data.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    rpt_data.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    rpt_data.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    rpt_data.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    rpt_data.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    rpt_data.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    rpt_data.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    rpt_data.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    rpt_data.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    rpt_data.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    rpt_data.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    rpt_data.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    rpt_data.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    rpt_data.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    rpt_data.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    rpt_data.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    rpt_data.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    rpt_data.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    rpt_data.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // RoundOff and BillAmt come straight from the header row. BillAmt also feeds
                    // the amount-in-words text built further down.
                    rpt_data.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    rpt_data.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    rpt_data.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    rpt_data.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    rpt_data.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    rpt_data.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // When the column is empty, ChallanIds keeps its default rather than being set
                    // to an empty string; the same pattern applies to the cleared flags below.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        rpt_data.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    rpt_data.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    if (dr["IM_Cleared"] != null && dr["Im_Cleared"].ToString() != "")
                    {
                        rpt_data.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    }
                    // From here the IT_ columns describe the single invoice line of the current
                    // row. Pcs, Cut, Mtrs, quantities, rate and subtotal are required and throw on
                    // NULL.
                    rpt_data.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    rpt_data.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    rpt_data.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    rpt_data.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    rpt_data.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    rpt_data.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    rpt_data.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    rpt_data.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    rpt_data.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    rpt_data.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    rpt_data.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    rpt_data.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    rpt_data.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    rpt_data.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    rpt_data.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    rpt_data.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    rpt_data.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    rpt_data.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    rpt_data.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    rpt_data.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    rpt_data.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    rpt_data.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    rpt_data.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    // RefId, DiscPer and NetPymtDays are optional numbers. When empty they keep
                    // their defaults instead of throwing, unlike the other numeric columns.
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                    {
                        rpt_data.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                    }
                    rpt_data.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    if (dr["IT_CLeared"] != null && dr["IT_CLeared"].ToString() != "")
                    {
                        rpt_data.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    }
                    if (dr["IT_ManualCLeared"] != null && dr["IT_ManualCLeared"].ToString() != "")
                    {
                        rpt_data.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    }
                    if (dr["IM_DiscPer"] != null && dr["IM_DiscPer"].ToString() != "")
                    {
                        rpt_data.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    }
                    rpt_data.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    if (dr["IM_NetPymtDays"] != null && dr["IM_NetPymtDays"].ToString() != "")
                    {
                        rpt_data.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    }

                    // Extra4 is filled with the unit code from unit_master, through the UnitName
                    // alias, not from an IT_Extra4 column.
                    rpt_data.Extra4__IT_Extra4 = dr["UnitName"].ToString();
                    AmiGridView objAgr = new AmiGridView();
                    string Word;
                    // CurrencyToWord is called on the class with an empty second argument. The
                    // words depend only on BillAmt, a header value, so every line of one invoice
                    // gets the same text.
                    Word = AmiGridView.CurrencyToWord(rpt_data.BillAmt__IM_BillAmt, "");


                    // The suffix " only /-" is appended after the words returned for the bill
                    // amount.
                    rpt_data.BillAmountInWords__IM_BillAountInWords = Word + " only /-";
                    rpt_data.CustomerName__IM_CustName = dr["CustName"].ToString();
                    rpt_data.AgentName__IM_AgentName = dr["AgentName"].ToString();
                    rpt_data.SuppName__IM_SuppName = dr["SuppName"].ToString();
                    rpt_data.ItemName__IT_ItemName = dr["ItemName"].ToString();
                    // The Flag passed by the caller is copied unchanged onto every row built in
                    // this call.
                    rpt_data.Visible__IM_Visible = Flag;
                    list1.Add(rpt_data);
                }
                // A MySQL connection cannot run another command while a reader is open on it, so
                // the reader is closed before the save. This line runs only when the loop finished
                // without an exception.
                dr.Close();
                // Saves the whole list in one call under the fixed name "SalesReturnAgencyList".
                // That name is used whatever Flag or invoice type the rows carry.
                this.SaveTo_rpt_invoiceAgency(list1, "SalesReturnAgencyList");
            }
            catch (Exception ex)
            {
                // The message joins the runtime class name, from GetType, and this method's name,
                // from reflection, with the exception text and source. It is stored in the shared
                // LogMessage field, which the log call below reads.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                      + ex.Message + " Source : " + ex.Source;
                // The message box blocks until the user dismisses it, so the log entry below is
                // written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
