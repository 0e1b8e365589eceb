/*
 * Reads one invoice from invoice_master, joined with each of its invoice_transaction lines and
 * with the customer, supplier and agent account names, the item name and the unit code, into a
 * list of rpt_invoice report rows. It then hands that list to SaveTo_rpt_invoice under the name
 * "InvoiceAgencyList". Each reader row becomes one report row, so the header fields are repeated
 * on every line of the same invoice. Two charge percent fields are reshaped into a printed label,
 * and the bill amount is turned into words. Any failure is caught, shown in a message box and
 * logged, and the method then returns normally.
 */
using LorraTor;
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using Microsoft.Office.Interop.Excel;
using ABM6_Reference.Defination;
using ABM6_Voucher.Defination;
using Weldano;
using ABM6_Challan.Defination;
using System.Reflection;
using System.Security.Cryptography;
using ExcelApp = Microsoft.Office.Interop.Excel.Application;
using System.Windows.Forms;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Id is matched against invoice_master.IM_Id. If nothing matches, the loop never runs and
        /// an empty list is still passed to the save call. Nothing is returned, and errors are not
        /// passed back to the caller.
        /// </summary>
        public void InsertData_FromOrder_Torpt_invoice_BRIBERIO(long Id)
        {
            // The reader is declared outside the try so the catch block can close it. It stays
            // null if the failure happens before ExecuteReader.
            MySqlDataReader reader = null;
            try{

                // This list gathers one report row per result row. It is only handed on after the
                // whole result has been read.
                List<rpt_invoice> oListrptInvoice = new List<rpt_invoice>();
                // The connection is kept in the class field cn, which the command below uses.
                cn = objCmp.ConnectForReader(0);
                string strSQL = "";
                // OM.* and OT.* bring in every header and line column under its own name, so the
                // reads below use plain column names like IM_InvNo and IT_Rate. The five aliases
                // give the joined names fixed column labels.
                strSQL += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, S.Am_AccName SuppName,I.IM_ItemName  ItemName,UM.UM_UnitCode UnitName    ";
                // The comma list with the WHERE conditions acts as inner joins, and account_master
                // appears three times as C, S and A. A line whose item or unit is missing, or an
                // invoice whose customer, supplier or agent id has no account row, drops out of
                // the result without any error.
                strSQL += " from invoice_master  OM , invoice_transaction OT, items I, account_master C, account_master S, account_master A,unit_master UM  ";
                strSQL += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid  ";
                strSQL += " and   OM.IM_CustId = C.AM_AccId and   OM.IM_SuppId = S.AM_AccID  and UM.UM_Id = OT.IT_UnitId   ";
                // Id is the only input and is bound as a parameter, so its value is never pasted
                // into the SQL text.
                strSQL += " and   OM.IM_Id = @Id  ";
                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                // The reader is closed on the success path here, and in the catch if an
                // exception is raised in the loop.
                reader = cmd.ExecuteReader();
                // Each pass handles one invoice_transaction line of the invoice. Columns from the
                // OM side read the same on every pass.
                while (reader.Read())
                {
                    rpt_invoice row = new rpt_invoice();
                    // Numbers are read by turning the value into text and then parsing it. A NULL
                    // column comes back as DBNull, whose text is empty, and Convert.ToInt64("")
                    // throws FormatException. Every unguarded numeric read like this one therefore
                    // needs a non-NULL value.
                    row.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    // MacId comes from oGlobal for the machine running this code, not from the
                    // stored IM_MacId column.
                    row.MacId__IM_MacId =  oGlobal.MacId ;
                    row.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    row.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    row.Type__IM_Type = reader["IM_Type"].ToString();
                    row.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
                    // A database NULL is DBNull, not null, so the first test always passes for it.
                    // The empty-text test is what skips the NULL, leaving the date at the default
                    // of rpt_invoice. Convert.ToDateTime parses the text under the current
                    // culture.
                    if (reader["IM_Date"] != null && reader["IM_Date"].ToString() != "")
                    {
                        row.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                    }
                    row.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();
                    if (reader["IM_EntryDate"] != null && reader["IM_EntryDate"].ToString() != "")
                    {
                        row.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                    }
                    row.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
                    if (reader["IM_OrderDate"] != null && reader["IM_OrderDate"].ToString() != "")
                    {
                        row.OrderDate__IM_OrderDate = Convert.ToDateTime(reader["IM_OrderDate"].ToString());
                    }

                    row.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                    if (reader["IM_ChallanDate"] != null && reader["IM_ChallanDate"].ToString() != "")
                    {
                        row.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                    }
                    row.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                    if (reader["IM_LRDate"] != null && reader["IM_LRDate"].ToString() != "")
                    {
                        row.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    }
                    row.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    row.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                    row.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                    // The bale count is copied as text and not parsed, so an empty or non-numeric
                    // value can't fail here.
                    row.NoOfBale__IM_NoOfBale =reader["IM_NoOfBale"].ToString();
                    row.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                    row.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    row.CustomerId__IM_CustId = Convert.ToInt32(reader["IM_CustId"].ToString());
                    // The printing address is filled from the IM_SuppAdd column.
                    row.PrintingAddress__IM_PrintingAddress = reader["IM_SuppAdd"].ToString();
                    if (reader["IM_DeliverDate"] != null && reader["IM_DeliverDate"].ToString() != "")
                    {
                        row.DeliverDate__IM_DeliverDate = Convert.ToDateTime(reader["IM_DeliverDate"].ToString());
                    }
                    // The first customer address line is filled from the IM_CustAdd column.
                    row.CustomerAddress1__IM_CustAdd1 = reader["IM_CustAdd"].ToString();
                    row.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    row.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader["IM_SPartyId"].ToString());
                    row.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
                    row.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    row.AgentId__IM_AgentId = Convert.ToInt32(reader["IM_AgentId"].ToString());
                    row.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                    row.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    row.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                    row.From__IM_From = reader["IM_From"].ToString();
                    row.To__IM_To = reader["IM_To"].ToString();
                    row.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                    // Freight, weight, courier and insurance are copied as text, so blanks or free
                    // wording are kept as they are.
                    row.Freight__IM_Freight = reader["IM_Freight"].ToString();
                    row.Weight__IM_Weight = reader["IM_Weight"].ToString();
                    row.Courier__IM_Courier = reader["IM_Courier"].ToString();
                    row.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                    row.Rno__IM_RNo = reader["IM_Rno"].ToString();
                    row.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                    row.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                    row.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
                    row.Note1__IM_Note1 = reader["IM_Note1"].ToString();
                    row.Note2__IM_Note2 = reader["IM_Note2"].ToString();
                    row.Note3__IM_Note3 = reader["IM_Note3"].ToString();
                    
                    row.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(reader["IM_TotalAmt01"].ToString());
                    row.Charges01Desc__IM_Charges01Desc = reader["IM_Charges01Desc"].ToString();
                    row.Charges01Perc__IM_Charges01Perc = reader["IM_Charges01Perc"].ToString();
                    // The percent text is trimmed by position, not parsed: the last four
                    // characters are dropped, then everything up to the first comma found from
                    // index 2 onward is dropped. Example: "a,b,12.5000" loses "0000" to give
                    // "a,b,12.5", the comma search from index 2 finds the one at index 3, and the
                    // label printed is "  @ 12.5 %". A value with no comma at or after index 2 gives
                    // -1, so the whole trimmed string is kept. A value shorter than six characters
                    // keeps its raw text.
                    string str = reader["IM_Charges01Perc"].ToString();
                    int Length = 0;
                    Length = str.Length;
                    // An exception raised by any conversion in the loop jumps to the catch. The list
                    // built so far is then never saved, so no row of the invoice reaches the report
                    // table.
                    if (Length >= 6)
                    {
                        // Worked example: "xy,18.000000" has length 12. Cutting four characters
                        // leaves "xy,18.00", the first comma at index 2 or later is at index 2,
                        // Length becomes 8 - 2 = 6, and Substring(3, 5) gives "18.00", printed as
                        // "  @ 18.00 %".
                        str = str.Substring(0, Length - 4);
                        // Because the search starts at index 2, a comma at index 0 or 1 is never
                        // the cut point. The trimmed text is always at least two characters here,
                        // so the start index is valid.
                        int TerLocation = str.IndexOf(",", 2);
                        Length = str.Length - TerLocation;
                        // When no comma is found, TerLocation + 1 is 0 and Length - 1 equals the
                        // full trimmed length, so the call returns the whole trimmed string.
                        str = str.Substring(TerLocation + 1, Length - 1);
                        row.Charges01Perc__IM_Charges01Perc = "  @ " + str + " %";
                    }
                    row.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(reader["IM_Charges01Amt"].ToString());
                    row.Charges02Desc__IM_Charges02Desc = reader["IM_Charges02Desc"].ToString();
                    // Charges 02 to 05 keep their raw percent text. Only Charges01 and Charges06
                    // get the "@ ... %" label.
                    row.Charges02Perc__IM_Charges02Perc = reader["IM_Charges02Perc"].ToString();
                    row.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(reader["IM_Charges02Amt"].ToString());
                    row.Charges03Desc__IM_Charges03Desc = reader["IM_Charges03Desc"].ToString();
                    row.Charges03Perc__IM_Charges03Perc = reader["IM_Charges03Perc"].ToString();
                    row.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(reader["IM_Charges03Amt"].ToString());
                    row.Charges04Desc__IM_Charges04Desc = reader["IM_Charges04Desc"].ToString();
                    row.Charges04Perc__IM_Charges04Perc = reader["IM_Charges04Perc"].ToString();
                    row.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(reader["IM_Charges04Amt"].ToString());
                    row.Charges05Desc__IM_Charges05Desc = reader["IM_Charges05Desc"].ToString();
                    row.Charges05Perc__IM_Charges05Perc = reader["IM_Charges05Perc"].ToString();
                    row.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(reader["IM_Charges05Amt"].ToString());
                    row.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(reader["IM_TotalAmt02"].ToString());
                    row.Tax01Desc__IM_Tax01Desc = reader["IM_Tax01Desc"].ToString();
                    row.Tax01Perc__IM_Tax01Perc = reader["IM_Tax01Perc"].ToString();
                    row.Tax01Amt__IM_Tax01Amt =  Convert.ToDouble(reader["IM_Tax01Amt"].ToString());
                    row.Tax02Desc__IM_Tax02Desc = reader["IM_Tax02Desc"].ToString();
                    row.Tax02Perc__IM_Tax02Perc = reader["IM_Tax02Perc"].ToString();
                    row.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(reader["IM_Tax02Amt"].ToString());
                    row.Tax03Des__IM_Tax03Desc = reader["IM_Tax03Desc"].ToString();
                    row.Tax03Perc__IM_Tax03Perc = reader["IM_Tax03Perc"].ToString();
                    row.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader["IM_Tax03Amt"].ToString());
                    row.Tax04Desc__IM_Tax04Desc = reader["IM_Tax04Desc"].ToString();
                    row.Tax04Perc__IM_Tax04Perc = reader["IM_Tax04Perc"].ToString();
                    row.Tax04Amt__IM_Tax04Amt =  Convert.ToDouble(reader["IM_Tax04Amt"].ToString());
                    row.Tax05Desc__IM_Tax05Desc = reader["IM_Tax05Desc"].ToString();
                    row.Tax05Perc__IM_Tax05Perc = reader["IM_Tax05Perc"].ToString();
                    row.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(reader["IM_Tax05Amt"].ToString());
                    row.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(reader["IM_TotalAmt03"].ToString());
                    row.Charges06Desc__IM_Charges06Desc = reader["IM_Charges06Desc"].ToString();
                    row.Charges06Perc__IM_Charges06Perc = reader["IM_Charges06Perc"].ToString();
                     // The same positional trim is applied to the Charges06 percent, reusing str
                     // and Length from the Charges01 step.
                     str = reader["IM_Charges06Perc"].ToString();
                    Length = 0;
                    Length = str.Length;
                    if (Length >= 6)
                    {
                        // As with Charges01, text shorter than six characters skips this block and
                        // keeps the raw value set just above.
                        str = str.Substring(0, Length - 4);
                        int TerLocation = str.IndexOf(",", 2);
                        Length = str.Length - TerLocation;
                        str = str.Substring(TerLocation + 1, Length - 1);
                        row.Charges06Perc__IM_Charges06Perc = "  @ " + str + " %";
                    }
                    row.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader["IM_Charges06Amt"].ToString());
                    row.Charges07Desc__IM_Charges07Desc = reader["IM_Charges07Desc"].ToString();
                    row.Charges07Perc__IM_Charges07Perc = reader["IM_Charges07Perc"].ToString();
                    row.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader["IM_Charges07Amt"].ToString());
                    row.Charges08Desc__IM_Charges08Desc = reader["IM_Charges08Desc"].ToString();
                    row.Charges08Perc__IM_Charges08Perc = reader["IM_Charges08Perc"].ToString();
                    row.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader["IM_Charges08Amt"].ToString());
                    row.Charges09Desc__IM_Charges09Desc = reader["IM_Charges09Desc"].ToString();
                    row.Charges09Perc__IM_Charges09Perc = reader["IM_Charges09Perc"].ToString();
                    row.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader["IM_Charges09Amt"].ToString());
                    row.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
                    row.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
                    row.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader["IM_Charges10Amt"].ToString());
                    // Totals 01 to 06 are copied as stored, each following its block of charges or
                    // taxes. Nothing here adds them up or checks them.
                    row.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader["IM_TotalAmt04"].ToString());
                    row.tax06Desc__IM_Tax06Desc = reader["IM_Tax06Desc"].ToString();
                    row.Tax06Perc__IM_Tax06Perc = reader["IM_Tax06Perc"].ToString();
                    row.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(reader["IM_Tax06Amt"].ToString());
                    row.tax07Desc__IM_Tax07Desc = reader["IM_Tax07Desc"].ToString();
                    row.Tax07Perc__IM_Tax07Perc = reader["IM_Tax07Perc"].ToString();
                    row.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(reader["IM_Tax07Amt"].ToString());
                    row.tax08Desc__IM_Tax08Desc = reader["IM_Tax08Desc"].ToString();
                    row.Tax08Perc__IM_Tax08Perc = reader["IM_Tax08Perc"].ToString();
                    row.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(reader["IM_Tax08Amt"].ToString());
                    row.tax09Desc__IM_Tax09Desc = reader["IM_Tax09Desc"].ToString();
                    row.Tax09Perc__IM_Tax09Perc = reader["IM_Tax09Perc"].ToString();
                    row.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(reader["IM_Tax09Amt"].ToString());
                    row.tax10Desc__IM_Tax10Desc = reader["IM_Tax10Desc"].ToString();
                    row.Tax10Perc__IM_Tax10Perc = reader["IM_Tax10Perc"].ToString();
                    row.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(reader["IM_Tax10Amt"].ToString());
                    row.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(reader["IM_TotalAmt05"].ToString());
                    row.Charges11Desc__IM_Charges11Desc = reader["IM_Charges11Desc"].ToString();
                    row.Charges11Perc__IM_Charges11Perc = reader["IM_Charges11Perc"].ToString();
                    row.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(reader["IM_Charges11Amt"].ToString());
                    row.Charges12Desc__IM_Charges12Desc = reader["IM_Charges12Desc"].ToString();
                    row.Charges12Perc__IM_Charges12Perc = reader["IM_Charges12Perc"].ToString();
                    row.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(reader["IM_Charges12Amt"].ToString());
                    row.Charges13Desc__IM_Charges13Desc = reader["IM_Charges13Desc"].ToString();
                    row.Charges13Perc__IM_Charges13Perc = reader["IM_Charges13Perc"].ToString();
                    row.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(reader["IM_Charges13Amt"].ToString());
                    row.Charges14Desc__IM_Charges14Desc = reader["IM_Charges14Desc"].ToString();
                    row.Charges14Perc__IM_Charges14Perc = reader["IM_Charges14Perc"].ToString();
                    row.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(reader["IM_Charges14Amt"].ToString());
                    row.Charges15Desc__IM_Charges15Desc = reader["IM_Charges15Desc"].ToString();
                    row.Charges15Perc__IM_Charges15Perc = reader["IM_Charges15Perc"].ToString();
                    row.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(reader["IM_Charges15Amt"].ToString());
                    row.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(reader["IM_TotalAmt06"].ToString());
                    // The round-off is stored separately from the bill amount and is not applied
                    // to it here.
                    row.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                    // BillAmt must be filled before the amount-in-words step below, which reads it
                    // from the row.
                    row.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());
                    row.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
                    // The voucher id is parsed as Int64, while most other ids here are Int32.
                    row.VoucherId__IM_VoucherId =  Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    row.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    row.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();
                    // When IM_ChallanIds is NULL or empty, ChallanId keeps its default and is not
                    // set to an empty string.
                    if (reader["IM_ChallanIds"] != null && reader["IM_ChallanIds"].ToString() != "")
                    {
                        row.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                    }
                    row.Paid__IM_Paid = reader["IM_Paid"].ToString();
                    // The cleared flag is copied only when it has text. Otherwise the property
                    // keeps its default.
                    if (reader["IM_Cleared"] != null && reader["Im_Cleared"].ToString() != "")
                    {
                        row.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();
                    }
                   
                    // From here on the values come from the invoice_transaction line, apart from
                    // the few IM_ fields read further down.
                    row.Id__IT_Id = Convert.ToInt64(reader["IT_Id"].ToString());
                    row.SrNo__IT_SrNo = Convert.ToInt32(reader["IT_SrNo"].ToString());
                    row.ItemId__IT_ItemId = Convert.ToInt32(reader["IT_ItemId"].ToString());
                    row.Pcs__IT_Pcs = Convert.ToDouble(reader["IT_Pcs"].ToString());
                    row.Cut__IT_Cut = Convert.ToDouble(reader["IT_Cut"].ToString());
                    row.Mtrs__IT_Mtrs = Convert.ToDouble(reader["IT_Mtrs"].ToString());
                    row.RateType__IT_RateType = reader["IT_RateType"].ToString();
                    row.StockQty__IT_StockQty = Convert.ToDouble(reader["IT_StockQty"].ToString());
                    row.InvQty__IT_InvQty = Convert.ToDouble(reader["IT_InvQty"].ToString());
                    row.Rate__IT_Rate = Convert.ToDouble(reader["IT_Rate"].ToString());
                    row.SubTotal__IT_SubTotal = Convert.ToDouble(reader["IT_SubTotal"].ToString());
                    row.Desc1__IT_Desc1 = reader["IT_Desc1"].ToString();
                    row.Desc2__IT_Desc2 = reader["IT_Desc2"].ToString();
                    row.Desc3__IT_Desc3 = reader["IT_Desc3"].ToString();
                    row.Desc4__IT_Desc4 = reader["IT_Desc4"].ToString();
                    row.Remark1__IT_Remark1 = reader["IT_Remark1"].ToString();
                    row.Remark2__IT_Remark2 = reader["IT_Remark2"].ToString();
                    row.Remark3__IT_Remark3 = reader["IT_Remark3"].ToString();
                    row.Remark4__IT_Remark4 = reader["IT_Remark4"].ToString();
                    row.Extra1__IT_Extra1 = reader["IT_Extra1"].ToString();
                    row.Extra2__IT_Extra2 = reader["IT_Extra2"].ToString();
                    row.Extra3__IT_Extra3 = reader["IT_Extra3"].ToString();
                    row.StockRemarks__IT_StockRemarks = reader["IT_StockRemarks"].ToString();
                    // The reference id is optional and is parsed as a double, unlike the integer
                    // ids above.
                    if (reader["IT_RefId"] != null && reader["IT_RefId"].ToString() != "")
                    {
                        row.RefId__IT_refId = Convert.ToDouble(reader["IT_RefId"].ToString());
                    }
                    row.RefType__IT_RefType = reader["IT_RefType"].ToString();
                    if (reader["IT_CLeared"] != null && reader["IT_CLeared"].ToString() != "")
                    {
                        row.Cleared__IT_Cleared = reader["IT_CLeared"].ToString();
                    }
                    if (reader["IT_ManualCLeared"] != null && reader["IT_ManualCLeared"].ToString() != "")
                    {
                        row.ManualClear__IT_ManualCLeared = reader["IT_ManualCLeared"].ToString();
                    }

                    // The header discount percent is optional and is guarded like the dates,
                    // although the earlier charge amounts are not.
                    if (reader["IM_DiscPer"] != null && reader["IM_DiscPer"].ToString() != "")
                    {
                        row.DiscPer__IM_DiscPer = Convert.ToDouble(reader["IM_DiscPer"].ToString());
                    }
                    row.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    // The net payment days are optional, while IM_PymtDays just above must always
                    // parse.
                    if (reader["IM_NetPymtDays"] != null && reader["IM_NetPymtDays"].ToString() != "")
                    {
                        row.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(reader["IM_NetPymtDays"].ToString());
                    }
                    // Extra4 receives the unit code from unit_master through the UnitName alias.
                    // The IT_Extra4 column itself is not read anywhere in this method.
                    row.Extra4__IT_Extra4 = reader["UnitName"].ToString();

                    AmiGridView Amg = new AmiGridView();
                    string Amt = "";
                    // CurrencyToWord is called on the class with the bill amount already set on
                    // the row and an empty second argument.
                    Amt = AmiGridView.CurrencyToWord(row.BillAmt__IM_BillAmt, "");
                    // " only /-" is added after the words. For example, the words for 1250 become
                    // those words followed by " only /-".
                    row.BillAmountInWords__IM_BillAountInWords = Amt + " only /-";
                    // The aliased join names map as follows: CustName comes from account C through
                    // IM_CustId, AgentName from A through IM_AgentId, and SuppName from S through
                    // IM_SuppId.
                    row.CustomerName__IM_CustName = reader["CustName"].ToString();
                    row.AgentName__IM_AgentName = reader["AgentName"].ToString();
                    row.SuppName__IM_SuppName = reader["SuppName"].ToString();
                    row.ItemName__IT_ItemName = reader["ItemName"].ToString();
                    // Every row is marked visible and typed "Invoice" with fixed values, whatever
                    // is stored in the database.
                    row.Visible__IM_Visible = 'Y';
                    row.InvoiceType__IM_InvoiceType = "Invoice";
                    // A row is added only after all its fields are set. An exception part-way
                    // through the row means the row never reaches the list.
                    oListrptInvoice.Add(row);
                }
                // The reader is closed before the save call, so the read is finished before the
                // list is handed on.
                reader.Close();
                
                // The whole list is saved in a single call after reading ends, and this happens
                // even when the list is empty.
                SaveTo_rpt_invoice(oListrptInvoice, "InvoiceAgencyList");
            }
            catch (Exception Ex)
            {
                // This test covers failures before ExecuteReader, where reader is still null. It
                // also covers failures in the save call, where the reader was already closed
                // above.
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
                // The message joins the runtime class name, this method's name, the exception
                // message and its source, separated by "~" and ":". The same text is shown to the
                // user and written to the log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show blocks the calling thread until the user closes the box.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                // The log entry is written only after the box is dismissed. The exception is not
                // rethrown, so callers can't tell a failed save from a successful one.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }
}
