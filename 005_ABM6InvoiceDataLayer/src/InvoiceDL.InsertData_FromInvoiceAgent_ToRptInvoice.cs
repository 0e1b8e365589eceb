/*
 * Builds the print rows for one invoice. The query joins the invoice header with its transaction
 * lines and adds the customer and item account names, a printing address, a city, and the number,
 * date and amount of the invoice each line refers to. Each joined row is copied into an
 * rpt_invoice object and stamped with the print-time arguments. The finished list is passed to
 * SaveTo_rpt_invoice. The method relies on the partial class's shared members cn, objCmp, oGlobal
 * and LogMessage, and it reports errors through a message box and the exception log instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Account.Defination;
using System.Windows.Forms;
using ABM6_Challan.Defination;
using Weldano;
using ClassLibrary1;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Id picks the invoice_master row to print. Originaldup, PrintFlag and withaddress are
        /// copied unchanged into every row. Flag is used only when PrintFlag is exactly "Challan".
        /// One rpt_invoice is produced per joined transaction line, and the header fields are
        /// repeated on each line.
        /// </summary>
        public void InsertData_FromInvoiceAgent_ToRptInvoice(Int64 Id, String Originaldup, String Flag, String PrintFlag, char withaddress)
        {
            // Any exception, such as a SQL error or a failed conversion on any row, jumps straight
            // to the catch. When that happens SaveTo_rpt_invoice is not reached, so nothing is
            // saved for this call.
            try
            {
                // Collects every row before anything is written, so the save happens in one call
                // after the reader has finished.
                List<rpt_invoice> aList = new List<rpt_invoice>();
                // The connection comes from objCmp and is kept in the shared field cn, and the
                // reader below runs on it.
                cn = objCmp.ConnectForReader(0);
                string qry = "";

                qry +=
                     " select   OM.*,OT.*,C.AM_AccName CustName, I.AM_AccName  ItemName, P.AD_PrintingAddress Address,  AD.AD_City City, IM.IM_InvoiceNo BillNo, IM.IM_Date BillDate, IM.IM_BillAmt BillAmt "+
                     " from invoice_master  OM , invoice_transaction OT, account_master I, account_master C, invoice_master IM ,  account_detail P ,  account_detail AD  "+
                     " where OT.It_Id =   OM.IM_Id   and OT.IT_ItemId = I.AM_AccId  and P.AD_AccId =   OM.IM_CustId  and OT.IT_ItemId = AD.AD_AccId and   OM.IM_CustId = C.AM_AccId     and OT.IT_RefId =  IM.IM_Id";

                   // Id is an Int64, so it is appended to the SQL text as plain digits.
                   qry += " and   OM.IM_Id = " + Id + "    ";

                // Reads OrderFlag in the SalesInvoiceNew section of the company INI file, with "F"
                // as the default. Only the exact value "T" sorts lines by item name. Any other
                // value keeps the lines in their entry serial order.
                if ((INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "F") == "T"))
                {
                    qry += "    order by I.AM_AccName";
                }
                else
                {
                    qry += "    order by OT.IT_SrNo";
                }
                MySqlCommand command1 = new MySqlCommand(qry, cn);
                MySqlDataReader dtInvoice = command1.ExecuteReader();

                // Each joined row yields one rpt_invoice. Header columns come from OM.* and line
                // columns from OT.*.
                while (dtInvoice.Read())
                {
                    rpt_invoice obj = new rpt_invoice();

                    // Numeric columns are converted through ToString(). A database NULL becomes ""
                    // and Convert.ToInt64("") throws FormatException, so every unguarded numeric
                    // column must hold a value.
                    obj.Id__IM_Id = Convert.ToInt64(dtInvoice["IM_Id"].ToString());
                    // MacId is taken from the global settings, not from the database row.
                    obj.MacId__IM_MacId = oGlobal.MacId;
                    obj.RecordId__IM_RecId = Convert.ToInt32(dtInvoice["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(dtInvoice["IM_UserId"].ToString());
                    obj.Type__IM_Type = dtInvoice["IM_Type"].ToString();
                    obj.InvNo__IM_InvNo = Convert.ToInt32(dtInvoice["IM_InvNo"].ToString());
                    // A NULL column arrives as DBNull, which is not null, so the empty-string test
                    // is what skips it. A skipped date keeps the property's default value.
                    if ((dtInvoice["IM_Date"] != null) && (dtInvoice["IM_Date"].ToString() != ""))
                    {
                        obj.Date__IM_Date = Convert.ToDateTime(dtInvoice["IM_Date"].ToString());
                    }
                    obj.InvoiceNumber__IM_InvoiceNo = dtInvoice["IM_InvoiceNo"].ToString();
                    if ((dtInvoice["IM_EntryDate"] != null) && (dtInvoice["IM_EntryDate"].ToString() != ""))
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dtInvoice["IM_EntryDate"].ToString());
                    }
                    obj.OrderNo__IM_OrderNo = dtInvoice["IM_OrderNo"].ToString();
                    if ((dtInvoice["IM_OrderDate"] != null) && (dtInvoice["IM_OrderDate"].ToString() != ""))
                    {
                        obj.OrderDate__IM_OrderDate = Convert.ToDateTime(dtInvoice["IM_OrderDate"].ToString());
                    }
                    obj.ChallanNo__IM_ChallanNo = dtInvoice["IM_ChallanNo"].ToString();
                    if ((dtInvoice["IM_ChallanDate"] != null) && (dtInvoice["IM_ChallanDate"].ToString() != ""))
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtInvoice["IM_ChallanDate"].ToString());
                    }
                    obj.LRNo__IM_LRNo = dtInvoice["IM_LRNo"].ToString();
                    if ((dtInvoice["IM_LRDate"] != null) && (dtInvoice["IM_LRDate"].ToString() != ""))
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(dtInvoice["IM_LRDate"].ToString());
                    }
                    obj.CustRefNo__IM_CustRefNo = dtInvoice["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = dtInvoice["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = dtInvoice["IM_BaleNo"].ToString();
                    obj.NoOfBale__IM_NoOfBale = dtInvoice["IM_NoOfBale"].ToString();
                    obj.CashCredit__IM_CashCredit = dtInvoice["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dtInvoice["IM_CPartyId"].ToString());
                    obj.CustomerId__IM_CustId = Convert.ToInt32(dtInvoice["IM_CustId"].ToString());
                    obj.CustomerAddress1__IM_CustAdd1 = dtInvoice["IM_CustAdd"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dtInvoice["IM_CPartyId"].ToString());
                    obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dtInvoice["IM_SPartyId"].ToString());
                    obj.SuppId__IM_SuppId = Convert.ToInt32(dtInvoice["IM_SuppId"].ToString());
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dtInvoice["IM_SalesDrAccId"].ToString());
                    obj.AgentId__IM_AgentId = Convert.ToInt32(dtInvoice["IM_AgentId"].ToString());
                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dtInvoice["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(dtInvoice["IM_HasteId"].ToString());
                    // HasteName is looked up once per line through GetAgentName, using the id just
                    // read from the row.
                    obj.HasteName__IM_HasteName = GetAgentName(obj.HasteId__IM_HasteId);
                    obj.TransportName__IM_Transport = dtInvoice["IM_Transport"].ToString();
                    obj.From__IM_From = dtInvoice["IM_From"].ToString();
                    obj.To__IM_To = dtInvoice["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = dtInvoice["IM_DeliveryAt"].ToString();
                    obj.Freight__IM_Freight = dtInvoice["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = dtInvoice["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = dtInvoice["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = dtInvoice["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = dtInvoice["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = dtInvoice["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = dtInvoice["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = dtInvoice["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = dtInvoice["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = dtInvoice["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = dtInvoice["IM_Note3"].ToString();
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtInvoice["IM_TotalAmt01"].ToString());
                    obj.Charges01Desc__IM_Charges01Desc = dtInvoice["IM_Charges01Desc"].ToString();
                    obj.Charges01Perc__IM_Charges01Perc = dtInvoice["IM_Charges01Perc"].ToString();
                    obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtInvoice["IM_Charges01Amt"].ToString());
                    obj.Charges02Desc__IM_Charges02Desc = dtInvoice["IM_Charges02Desc"].ToString();
                    obj.Charges02Perc__IM_Charges02Perc = dtInvoice["IM_Charges02Perc"].ToString();
                    obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtInvoice["IM_Charges02Amt"].ToString());
                    obj.Charges03Desc__IM_Charges03Desc = dtInvoice["IM_Charges03Desc"].ToString();
                    obj.Charges03Perc__IM_Charges03Perc = dtInvoice["IM_Charges03Perc"].ToString();
                    obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtInvoice["IM_Charges03Amt"].ToString());
                    obj.Charges04Desc__IM_Charges04Desc = dtInvoice["IM_Charges04Desc"].ToString();
                    obj.Charges04Perc__IM_Charges04Perc = dtInvoice["IM_Charges04Perc"].ToString();
                    obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtInvoice["IM_Charges04Amt"].ToString());
                    obj.Charges05Desc__IM_Charges05Desc = dtInvoice["IM_Charges05Desc"].ToString();
                    obj.Charges05Perc__IM_Charges05Perc = dtInvoice["IM_Charges05Perc"].ToString();
                    // Re-reads the raw Charges05 percentage text so it can be reshaped for
                    // printing. This replaces the value assigned on the line above.
                    string PermLR = dtInvoice["IM_Charges05Perc"].ToString();
                    if (PermLR != "")
                    {
                        Int32 TotalCharacters = 0;
                        TotalCharacters = PermLR.Length;
                        // Drops the last four characters. Text shorter than four characters makes
                        // Substring throw, which sends control to the catch.
                        PermLR = PermLR.Substring(0, TotalCharacters - 4);
                        // Finds the first comma at index 2 or later. Worked example:
                        // "AB,12.500000" is trimmed to "AB,12.50", the comma is found at 2, and
                        // "12.50" is kept. With no such comma, LastComma is -1 and the whole
                        // trimmed text is kept.
                        Int32 LastComma = PermLR.IndexOf(",", 2);
                        TotalCharacters = PermLR.Length - LastComma;
                        PermLR = PermLR.Substring(LastComma + 1, TotalCharacters - 1);
                    }
                    // Produces "@ 12.50%" for the example above. Empty source text gives "@ %".
                    obj.Charges05Perc__IM_Charges05Perc = "@ " + PermLR + "%";

                    obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtInvoice["IM_Charges05Amt"].ToString());
                    obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtInvoice["IM_TotalAmt02"].ToString());
                    obj.Tax01Desc__IM_Tax01Desc = dtInvoice["IM_Tax01Desc"].ToString();
                    obj.Tax01Perc__IM_Tax01Perc = dtInvoice["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtInvoice["IM_Tax01Amt"].ToString());
                    obj.Tax02Desc__IM_Tax02Desc = dtInvoice["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = dtInvoice["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtInvoice["IM_Tax02Amt"].ToString());
                    obj.Tax03Des__IM_Tax03Desc = dtInvoice["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = dtInvoice["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtInvoice["IM_Tax03Amt"].ToString());
                    obj.Tax04Desc__IM_Tax04Desc = dtInvoice["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = dtInvoice["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtInvoice["IM_Tax04Amt"].ToString());
                    obj.Tax05Desc__IM_Tax05Desc = dtInvoice["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = dtInvoice["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtInvoice["IM_Tax05Amt"].ToString());
                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtInvoice["IM_TotalAmt03"].ToString());
                    obj.Charges06Desc__IM_Charges06Desc = dtInvoice["IM_Charges06Desc"].ToString();
                    obj.Charges06Perc__IM_Charges06Perc = dtInvoice["IM_Charges06Perc"].ToString();
                    obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtInvoice["IM_Charges06Amt"].ToString());
                    obj.Charges07Desc__IM_Charges07Desc = dtInvoice["IM_Charges07Desc"].ToString();
                    obj.Charges07Perc__IM_Charges07Perc = dtInvoice["IM_Charges07Perc"].ToString();
                    obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtInvoice["IM_Charges07Amt"].ToString());
                    obj.Charges08Desc__IM_Charges08Desc = dtInvoice["IM_Charges08Desc"].ToString();
                    obj.Charges08Perc__IM_Charges08Perc = dtInvoice["IM_Charges08Perc"].ToString();
                    obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtInvoice["IM_Charges08Amt"].ToString());
                    obj.Charges09Desc__IM_Charges09Desc = dtInvoice["IM_Charges09Desc"].ToString();
                    obj.Charges09Perc__IM_Charges09Perc = dtInvoice["IM_Charges09Perc"].ToString();
                    obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtInvoice["IM_Charges09Amt"].ToString());
                    obj.Charges10Desc__IM_Charges10Desc = dtInvoice["IM_Charges10Desc"].ToString();
                    obj.Charges10Perc__IM_Charges10Perc = dtInvoice["IM_Charges10Perc"].ToString();
                    obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtInvoice["IM_Charges10Amt"].ToString());
                    obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtInvoice["IM_TotalAmt04"].ToString());
                    obj.tax06Desc__IM_Tax06Desc = dtInvoice["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = dtInvoice["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtInvoice["IM_Tax06Amt"].ToString());
                    obj.tax07Desc__IM_Tax07Desc = dtInvoice["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = dtInvoice["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtInvoice["IM_Tax07Amt"].ToString());
                    obj.tax08Desc__IM_Tax08Desc = dtInvoice["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = dtInvoice["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtInvoice["IM_Tax08Amt"].ToString());
                    obj.tax09Desc__IM_Tax09Desc = dtInvoice["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = dtInvoice["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtInvoice["IM_Tax09Amt"].ToString());
                    obj.tax10Desc__IM_Tax10Desc = dtInvoice["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = dtInvoice["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtInvoice["IM_Tax10Amt"].ToString());
                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtInvoice["IM_TotalAmt05"].ToString());
                    obj.Charges11Desc__IM_Charges11Desc = dtInvoice["IM_Charges11Desc"].ToString();
                    obj.Charges11Perc__IM_Charges11Perc = dtInvoice["IM_Charges11Perc"].ToString();
                    obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtInvoice["IM_Charges11Amt"].ToString());
                    obj.Charges12Desc__IM_Charges12Desc = dtInvoice["IM_Charges12Desc"].ToString();
                    obj.Charges12Perc__IM_Charges12Perc = dtInvoice["IM_Charges12Perc"].ToString();
                    obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtInvoice["IM_Charges12Amt"].ToString());
                    obj.Charges13Desc__IM_Charges13Desc = dtInvoice["IM_Charges13Desc"].ToString();
                    obj.Charges13Perc__IM_Charges13Perc = dtInvoice["IM_Charges13Perc"].ToString();
                    obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtInvoice["IM_Charges13Amt"].ToString());
                    obj.Charges14Desc__IM_Charges14Desc = dtInvoice["IM_Charges14Desc"].ToString();
                    obj.Charges14Perc__IM_Charges14Perc = dtInvoice["IM_Charges14Perc"].ToString();
                    obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtInvoice["IM_Charges14Amt"].ToString());
                    obj.Charges15Desc__IM_Charges15Desc = dtInvoice["IM_Charges15Desc"].ToString();
                    obj.Charges15Perc__IM_Charges15Perc = dtInvoice["IM_Charges15Perc"].ToString();
                    obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtInvoice["IM_Charges15Amt"].ToString());
                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtInvoice["IM_TotalAmt06"].ToString());
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(dtInvoice["IM_RndOff"].ToString());
                    obj.AddInStock__IM_AddInStock = dtInvoice["IM_AddInStock"].ToString();
                    // VoucherId is read as Int64, while most other ids on this row are read as
                    // Int32.
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(dtInvoice["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dtInvoice["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = dtInvoice["IM_PaymentRemarks"].ToString();
                    // ChallanId is assigned only when the column is non-empty. Otherwise the
                    // property keeps its default value.
                    if ((dtInvoice["IM_ChallanIds"] != null) && (dtInvoice["IM_ChallanIds"].ToString() != ""))
                    {
                        obj.ChallanId__IM_ChallanIds = dtInvoice["IM_ChallanIds"].ToString();
                    }
                    obj.Paid__IM_Paid = dtInvoice["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = dtInvoice["IM_Cleared"].ToString();
                    // The columns from here on come from invoice_transaction, the line part of the
                    // joined row.
                    obj.Id__IT_Id = Convert.ToInt64(dtInvoice["IT_Id"].ToString());
                    obj.SrNo__IT_SrNo = Convert.ToInt32(dtInvoice["IT_SrNo"].ToString());
                    obj.ItemId__IT_ItemId = Convert.ToInt32(dtInvoice["IT_ItemId"].ToString());
                    obj.Pcs__IT_Pcs = Convert.ToDouble(dtInvoice["IT_Pcs"].ToString());
                    obj.Cut__IT_Cut = Convert.ToDouble(dtInvoice["IT_Cut"].ToString());
                    obj.Mtrs__IT_Mtrs = Convert.ToDouble(dtInvoice["IT_Mtrs"].ToString());
                    obj.RateType__IT_RateType = dtInvoice["IT_RateType"].ToString();
                    obj.StockQty__IT_StockQty = Convert.ToDouble(dtInvoice["IT_StockQty"].ToString());
                    obj.InvQty__IT_InvQty = Convert.ToDouble(dtInvoice["IT_InvQty"].ToString());
                    obj.Rate__IT_Rate = Convert.ToDouble(dtInvoice["IT_Rate"].ToString());
                    obj.SubTotal__IT_SubTotal = Convert.ToDouble(dtInvoice["IT_SubTotal"].ToString());
                    obj.Desc1__IT_Desc1 = dtInvoice["IT_Desc1"].ToString();
                    obj.Desc2__IT_Desc2 = dtInvoice["IT_Desc2"].ToString();
                    obj.Desc3__IT_Desc3 = dtInvoice["IT_Desc3"].ToString();
                    obj.Desc4__IT_Desc4 = dtInvoice["IT_Desc4"].ToString();
                    obj.Remark1__IT_Remark1 = dtInvoice["IT_Remark1"].ToString();
                    obj.Remark2__IT_Remark2 = dtInvoice["IT_Remark2"].ToString();
                    obj.Remark3__IT_Remark3 = dtInvoice["IT_Remark3"].ToString();
                    obj.Remark4__IT_Remark4 = dtInvoice["IT_Remark4"].ToString();
                    obj.Extra1__IT_Extra1 = dtInvoice["IT_Extra1"].ToString();
                    obj.Extra2__IT_Extra2 = dtInvoice["IT_Extra2"].ToString();
                    obj.Extra3__IT_Extra3 = dtInvoice["IT_Extra3"].ToString();
                    obj.StockRemarks__IT_StockRemarks = dtInvoice["IT_StockRemarks"].ToString();
                    // IT_RefId is the same column the query uses to join IM, and here it is stored
                    // as a double.
                    obj.RefId__IT_refId = Convert.ToDouble(dtInvoice["IT_RefId"].ToString());
                    obj.RefType__IT_RefType = dtInvoice["IT_RefType"].ToString();
                    obj.Cleared__IT_Cleared = dtInvoice["IT_CLeared"].ToString();
                    obj.ManualClear__IT_ManualCLeared = dtInvoice["IT_ManualCLeared"].ToString();
                    // These discount and payment-day columns are guarded against empty values,
                    // unlike the unguarded numeric columns above.
                    if ((dtInvoice["IM_DiscPer"] != null) && (dtInvoice["IM_DiscPer"].ToString() != ""))
                    {
                        obj.DiscPer__IM_DiscPer = Convert.ToDouble(dtInvoice["IM_DiscPer"].ToString());
                    }
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dtInvoice["IM_PymtDays"].ToString());
                    if ((dtInvoice["IM_NetPymtDays"] != null) && (dtInvoice["IM_NetPymtDays"].ToString() != ""))
                    {
                        obj.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dtInvoice["IM_NetPymtDays"].ToString());
                    }

                    // The line's IT_MfgDate is stored in the DeliverDate property. The MfgDate
                    // property is filled further down from the referenced bill's date instead.
                    if ((dtInvoice["IT_MfgDate"] != null) && (dtInvoice["IT_MfgDate"].ToString() != ""))
                    {
                        obj.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dtInvoice["IT_MfgDate"].ToString());
                    }
                    AmiGridView ami = new AmiGridView();

                    // IM_BillAmt here is the printed invoice's own amount from OM.*, because the
                    // referenced invoice's amount is aliased as BillAmt in the query.
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dtInvoice["IM_BillAmt"].ToString());
                    // The bill amount is turned into words, and " only /-" is appended for the
                    // printed line.
                    String salesvalue = AmiGridView.CurrencyToWord(obj.BillAmt__IM_BillAmt, "");
                    obj.BillAmountInWords__IM_BillAountInWords = salesvalue + " only /-";

                    // These are the aliased columns from the joined account and detail tables.
                    obj.CustomerName__IM_CustName = dtInvoice["CustName"].ToString();
                    obj.ItemName__IT_ItemName = dtInvoice["ItemName"].ToString();
                    obj.PrintingAddress__IM_PrintingAddress = dtInvoice["Address"].ToString();
                    obj.City__IM_City = dtInvoice["City"].ToString();
                    // The fields Extra1, MfgDate and Cut are reused to carry the referenced
                    // invoice's number, date and amount. This overwrites the IT_Extra1 and IT_Cut
                    // values read earlier.
                    obj.Extra1__IT_Extra1 = dtInvoice["BillNo"].ToString();
                    if ((dtInvoice["BillDate"] != null) && (dtInvoice["BillDate"].ToString() != ""))
                    {
                        obj.MfgDate__IT_MfgDate = DateTime.Parse(dtInvoice["BillDate"].ToString());
                    }
                    // BillAmt is not guarded, so a NULL amount on the referenced invoice throws
                    // here.
                    obj.Cut__IT_Cut = Double.Parse(dtInvoice["BillAmt"].ToString());
                    // The withaddress character is passed through unchanged in Visible for the
                    // report to use.
                    obj.Visible__IM_Visible = withaddress;
                    // Only a "Challan" print replaces the stored Remarks3 text with Flag. Any
                    // other PrintFlag leaves the stored remark as it is.
                    if (PrintFlag == "Challan")
                    {
                        obj.Remarks3__IM_Remarks3 = Flag;
                    }
                            
                    obj.OriinalDuplicate__IM_OriginalDup = Originaldup;
                    obj.InvoiceType__IM_InvoiceType = PrintFlag;

                    // The comparison is exact and case-sensitive. "Credit" gives the debit memo
                    // heading, and any other value, including an empty one, gives the cash memo
                    // heading.
                    if (obj.CashCredit__IM_CashCredit == "Credit")
                    {
                        obj.CashCreditMemo__IM_CashCreditMemo = "D E B I T - M E M O";
                    }
                    else
                    {
                        obj.CashCreditMemo__IM_CashCreditMemo = "C A S H - M E M O";
                    }

                    aList.Add(obj);
                }
                // The reader is closed only on this normal path, once all rows have been read.
                dtInvoice.Close();

                // The whole list is handed over in one call. When no joined rows exist, it is
                // called with an empty list.
                SaveTo_rpt_invoice(aList, "AgentCommList");
            }
            catch (Exception ex)
            {
                // Builds one message from the class name, the current method name, the exception
                // message and its source. It is shown to the user and then written to the
                // exception log. The exception is not rethrown, so the caller gets no sign that
                // the method failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
