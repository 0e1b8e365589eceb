/*
 * Turns one purchase challan into report rows for printing. InsertData_FromChallan_ToRptInvoice
 * reads the challan master joined with its transaction lines, item, customer, agent, customer
 * address detail and unit records, and builds one rpt_invoice per line, repeating every master
 * field on each row. The caller's print choices (original/duplicate text, flag, print type and
 * address visibility) are stamped onto every row, and the whole list is then passed to
 * SaveTo_rpt_invoice in a single call. Any exception during reading or saving is shown in a
 * message box and logged instead of being rethrown, so the caller receives no failure signal.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Challan;
using System.Reflection;
using ABM6_Challan.Defination;
using Weldano;
using ABM6_Quote.Defination;
namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Id selects the purchasechallan_master row. Originaldup and PrintFlag are copied onto
        /// every row. When PrintFlag is exactly "Challan", Flag replaces the row's Remarks3.
        /// withaddress is stored as the row's Visible value.
        /// </summary>
        public void InsertData_FromChallan_ToRptInvoice(long Id, string Originaldup, string Flag, String PrintFlag, char withaddress)
        {
            // The reader is declared outside the try block so the finally block can still close it
            // when the read or a conversion throws part-way through.
            MySqlDataReader dr1 = null;
            try
            {
                // Rows are only collected here. Nothing is written until the reader has been fully
                // consumed, so a failure on any row means no rows are saved at all.
                List<rpt_invoice> objlist = new List<rpt_invoice>();
                // The connection is kept in the class's cn field, and the command below runs on
                // it.
                cn = objCmp.ConnectForReader(0);
                string strquery = "";
                // The FROM list uses comma joins, which act as inner joins. A transaction line is
                // dropped when its item, unit, agent, customer or customer account_detail row is
                // missing. A customer with two account_detail rows makes every line appear twice.
                // OM.* and OT.* can be selected together because master columns start with IM_ and
                // transaction columns with IT_.
                strquery += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, I.IM_ItemName  ItemName,P.AD_PrintingAddress Address,P.AD_TinNo TinNo,UM.UM_UnitCode UnitName    ";
                strquery += " from purchasechallan_master OM , purchasechallan_transaction OT, items I, account_master C, account_master A,account_detail P, unit_master UM  ";
                strquery += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId ";
                strquery += " and   OM.IM_CustId = C.AM_AccId   and UM.UM_Id = I.IM_UnitId   ";
                // The id is bound as a parameter rather than concatenated into the SQL. Sorting by
                // item name fixes the order in which rows reach the list and the report,
                // regardless of the lines' IT_SrNo.
                strquery += " and   OM.IM_Id = @Id    order BY I.IM_ItemName";
                MySqlCommand cmd1 = new MySqlCommand(strquery, cn);
                cmd1.Parameters.AddWithValue("@Id", Id);
                dr1 = cmd1.ExecuteReader();
                // Each pass handles one transaction line. If the id matches no challan, the loop
                // never runs and an empty list is still passed on to SaveTo_rpt_invoice.
                while (dr1.Read())
                {
                    rpt_invoice obj = new rpt_invoice();
                    // Numeric fields are converted through their text. A NULL column reads as
                    // DBNull, whose text is empty, and Convert.ToInt32("") throws FormatException.
                    // That exception lands in the catch block and abandons the whole print, so
                    // these columns must never be NULL.
                    obj.Id__IM_Id = Convert.ToInt64(dr1["IM_Id"].ToString());
                    // The machine id comes from the global settings, not from the stored challan,
                    // so it identifies the machine doing the printing.
                    obj.MacId__IM_MacId = oGlobal.MacId;
                    obj.RecordId__IM_RecId = Convert.ToInt32(dr1["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(dr1["IM_UserId"].ToString());
                    obj.Type__IM_Type = dr1["IM_Type"].ToString();
                    obj.InvNo__IM_InvNo = Convert.ToInt32(dr1["IM_InvNo"].ToString());
                    // The indexer returns DBNull rather than null for a NULL column, so the
                    // empty-text test is what actually skips it. A skipped date keeps the
                    // rpt_invoice default.
                    if (dr1["IM_Date"] != null && dr1["IM_Date"].ToString() != "")
                    {
                        // Parsing the reader's text goes through the current culture in both
                        // directions, so a date is formatted and read back using the same
                        // settings.
                        obj.Date__IM_Date = Convert.ToDateTime(dr1["IM_Date"].ToString());
                    }
                    obj.InvoiceNumber__IM_InvoiceNo = dr1["IM_InvoiceNo"].ToString();
                    if (dr1["IM_EntryDate"] != null && dr1["IM_EntryDate"].ToString() != "")
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr1["IM_EntryDate"].ToString());
                    }
                    obj.OrderNo__IM_OrderNo = dr1["IM_OrderNo"].ToString();
                    if (dr1["IM_OrderDate"] != null && dr1["IM_OrderDate"].ToString() != "")
                    {
                        obj.OrderDate__IM_OrderDate = Convert.ToDateTime(dr1["IM_OrderDate"].ToString());
                    }
                    obj.ChallanNo__IM_ChallanNo = dr1["IM_ChallanNo"].ToString();
                    if (dr1["IM_ChallanDate"] != null && dr1["IM_ChallanDate"].ToString() != "")
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr1["IM_ChallanDate"].ToString());
                    }
                    obj.LRNo__IM_LRNo = dr1["IM_LRNo"].ToString();
                    if (dr1["IM_LRDate"] != null && dr1["IM_LRDate"].ToString() != "")
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(dr1["IM_LRDate"].ToString());
                    }
                    obj.CustRefNo__IM_CustRefNo = dr1["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = dr1["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = dr1["IM_BaleNo"].ToString();
                    obj.NoOfBale__IM_NoOfBale = dr1["IM_NoOfBale"].ToString();
                    obj.CashCredit__IM_CashCredit = dr1["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dr1["IM_CPartyId"].ToString());
                    obj.CustomerId__IM_CustId = Convert.ToInt32(dr1["IM_CustId"].ToString());
                    // This value is overwritten further down by the account_detail address, so
                    // IM_SuppAdd never reaches the saved row.
                    obj.PrintingAddress__IM_PrintingAddress = dr1["IM_SuppAdd"].ToString();
                    if (dr1["IM_DeliverDate"] != null && dr1["IM_DeliverDate"].ToString() != "")
                    {
                        obj.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr1["IM_DeliverDate"].ToString());
                    }
                    obj.TinNo__IM_TinNo = dr1["TinNo"].ToString();
                    obj.CustomerAddress1__IM_CustAdd1 = dr1["IM_CustAdd"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dr1["IM_CPartyId"].ToString());
                    obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr1["IM_SPartyId"].ToString());
                    obj.SuppId__IM_SuppId = Convert.ToInt32(dr1["IM_SuppId"].ToString());
                    // This is the address that is kept: the printing address from the customer's
                    // account_detail row, not the one stored on the challan.
                    obj.PrintingAddress__IM_PrintingAddress = dr1["Address"].ToString();
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr1["IM_SalesDrAccId"].ToString());
                    obj.AgentId__IM_AgentId = Convert.ToInt32(dr1["IM_AgentId"].ToString());
                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr1["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(dr1["IM_HasteId"].ToString());
                    obj.TransportName__IM_Transport = dr1["IM_Transport"].ToString();
                    obj.From__IM_From = dr1["IM_From"].ToString();
                    obj.To__IM_To = dr1["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = dr1["IM_DeliveryAt"].ToString();
                    obj.Freight__IM_Freight = dr1["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = dr1["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = dr1["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = dr1["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = dr1["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = dr1["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = dr1["IM_Remarks2"].ToString();
                    // Remarks3 may be replaced again further down when PrintFlag is "Challan".
                    obj.Remarks3__IM_Remarks3 = dr1["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = dr1["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = dr1["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = dr1["IM_Note3"].ToString();
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr1["IM_TotalAmt01"].ToString());
                    obj.Charges01Desc__IM_Charges01Desc = dr1["IM_Charges01Desc"].ToString();
                    obj.Charges01Perc__IM_Charges01Perc = dr1["IM_Charges01Perc"].ToString();
                    obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr1["IM_Charges01Amt"].ToString());
                    obj.Charges02Desc__IM_Charges02Desc = dr1["IM_Charges02Desc"].ToString();
                    obj.Charges02Perc__IM_Charges02Perc = dr1["IM_Charges02Perc"].ToString();
                    obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr1["IM_Charges02Amt"].ToString());
                    obj.Charges03Desc__IM_Charges03Desc = dr1["IM_Charges03Desc"].ToString();
                    obj.Charges03Perc__IM_Charges03Perc = dr1["IM_Charges03Perc"].ToString();
                    obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr1["IM_Charges03Amt"].ToString());
                    obj.Charges04Desc__IM_Charges04Desc = dr1["IM_Charges04Desc"].ToString();
                    obj.Charges04Perc__IM_Charges04Perc = dr1["IM_Charges04Perc"].ToString();
                    obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr1["IM_Charges04Amt"].ToString());
                    obj.Charges05Desc__IM_Charges05Desc = dr1["IM_Charges05Desc"].ToString();
                    obj.Charges05Perc__IM_Charges05Perc = dr1["IM_Charges05Perc"].ToString();
                    obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr1["IM_Charges05Amt"].ToString());
                    obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr1["IM_TotalAmt02"].ToString());
                    obj.Tax01Desc__IM_Tax01Desc = dr1["IM_Tax01Desc"].ToString();
                    obj.Tax01Perc__IM_Tax01Perc = dr1["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr1["IM_Tax01Amt"].ToString());
                    obj.Tax02Desc__IM_Tax02Desc = dr1["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = dr1["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr1["IM_Tax02Amt"].ToString());
                    obj.Tax03Des__IM_Tax03Desc = dr1["IM_Tax03Desc"].ToString();

                    // This raw value is kept unless the formatted caption below replaces it.
                    obj.Tax03Perc__IM_Tax03Perc = dr1["IM_Tax03Perc"].ToString();

                    // This working copy is reshaped into a display caption. The raw value was
                    // already stored on the line above in case the caption is never built.
                    string substr = dr1["IM_Tax03Perc"].ToString();
                    int len = 0;
                    len = substr.Length;
                    // The caption is built only when the raw text has at least 6 characters, so
                    // that at least 2 remain after trimming; shorter text is kept as it is.
                    if (len >= 6)
                    {
                        // Worked example with raw text "AB,12.50000" (11 chars): cutting the last
                        // 4 leaves "AB,12.5". The comma search from index 2 finds index 2, so len
                        // becomes 7 − 2 = 5. Substring(3, 4) gives "12.5", and the caption becomes
                        // "@ 12.5%".
                        substr = substr.Substring(0, len - 4);
                        // The search starts at index 2, so a comma at position 0 or 1 is ignored.
                        // If no later comma exists, IndexOf returns −1, len becomes the full
                        // trimmed length plus one, and the whole trimmed text is kept.
                        int firstSpace = substr.IndexOf(",", 2);
                        len = substr.Length - firstSpace;
                        substr = substr.Substring(firstSpace + 1, len - 1); //Remove the Starting data upto the Length of index.
                        // On this path the formatted caption replaces the raw percentage text
                        // stored earlier for Tax03.
                        obj.Tax03Perc__IM_Tax03Perc = "@ " + substr + "%";
                    }

                    // From here on, tax and charge slots are copied as raw text and amounts with
                    // no caption formatting. Only Tax03 is reshaped.
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr1["IM_Tax03Amt"].ToString());
                    obj.Tax04Desc__IM_Tax04Desc = dr1["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = dr1["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr1["IM_Tax04Amt"].ToString());
                    obj.Tax05Desc__IM_Tax05Desc = dr1["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = dr1["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr1["IM_Tax05Amt"].ToString());
                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr1["IM_TotalAmt03"].ToString());
                    obj.Charges06Desc__IM_Charges06Desc = dr1["IM_Charges06Desc"].ToString();
                    obj.Charges06Perc__IM_Charges06Perc = dr1["IM_Charges06Perc"].ToString();
                    obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr1["IM_Charges06Amt"].ToString());
                    obj.Charges07Desc__IM_Charges07Desc = dr1["IM_Charges07Desc"].ToString();
                    obj.Charges07Perc__IM_Charges07Perc = dr1["IM_Charges07Perc"].ToString();
                    obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr1["IM_Charges07Amt"].ToString());
                    obj.Charges08Desc__IM_Charges08Desc = dr1["IM_Charges08Desc"].ToString();
                    obj.Charges08Perc__IM_Charges08Perc = dr1["IM_Charges08Perc"].ToString();
                    obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr1["IM_Charges08Amt"].ToString());
                    obj.Charges09Desc__IM_Charges09Desc = dr1["IM_Charges09Desc"].ToString();
                    obj.Charges09Perc__IM_Charges09Perc = dr1["IM_Charges09Perc"].ToString();
                    obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr1["IM_Charges09Amt"].ToString());
                    obj.Charges10Desc__IM_Charges10Desc = dr1["IM_Charges10Desc"].ToString();
                    obj.Charges10Perc__IM_Charges10Perc = dr1["IM_Charges10Perc"].ToString();
                    obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr1["IM_Charges10Amt"].ToString());
                    obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr1["IM_TotalAmt04"].ToString());
                    obj.tax06Desc__IM_Tax06Desc = dr1["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = dr1["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr1["IM_Tax06Amt"].ToString());
                    obj.tax07Desc__IM_Tax07Desc = dr1["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = dr1["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr1["IM_Tax07Amt"].ToString());
                    obj.tax08Desc__IM_Tax08Desc = dr1["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = dr1["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr1["IM_Tax08Amt"].ToString());
                    obj.tax09Desc__IM_Tax09Desc = dr1["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = dr1["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr1["IM_Tax09Amt"].ToString());
                    obj.tax10Desc__IM_Tax10Desc = dr1["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = dr1["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr1["IM_Tax10Amt"].ToString());
                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr1["IM_TotalAmt05"].ToString());
                    obj.Charges11Desc__IM_Charges11Desc = dr1["IM_Charges11Desc"].ToString();
                    obj.Charges11Perc__IM_Charges11Perc = dr1["IM_Charges11Perc"].ToString();
                    obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr1["IM_Charges11Amt"].ToString());
                    obj.Charges12Desc__IM_Charges12Desc = dr1["IM_Charges12Desc"].ToString();
                    obj.Charges12Perc__IM_Charges12Perc = dr1["IM_Charges12Perc"].ToString();
                    obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr1["IM_Charges12Amt"].ToString());
                    obj.Charges13Desc__IM_Charges13Desc = dr1["IM_Charges13Desc"].ToString();
                    obj.Charges13Perc__IM_Charges13Perc = dr1["IM_Charges13Perc"].ToString();
                    obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr1["IM_Charges13Amt"].ToString());
                    obj.Charges14Desc__IM_Charges14Desc = dr1["IM_Charges14Desc"].ToString();
                    obj.Charges14Perc__IM_Charges14Perc = dr1["IM_Charges14Perc"].ToString();
                    obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr1["IM_Charges14Amt"].ToString());
                    obj.Charges15Desc__IM_Charges15Desc = dr1["IM_Charges15Desc"].ToString();
                    obj.Charges15Perc__IM_Charges15Perc = dr1["IM_Charges15Perc"].ToString();
                    obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr1["IM_Charges15Amt"].ToString());
                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr1["IM_TotalAmt06"].ToString());
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(dr1["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dr1["IM_BillAmt"].ToString());
                    obj.AddInStock__IM_AddInStock = dr1["IM_AddInStock"].ToString();
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(dr1["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dr1["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = dr1["IM_PaymentRemarks"].ToString();
                    // When IM_ChallanIds is NULL or empty, the field keeps its rpt_invoice default
                    // instead of receiving an empty string.
                    if (dr1["IM_ChallanIds"] != null && dr1["IM_ChallanIds"].ToString() != "")
                    {
                        obj.ChallanId__IM_ChallanIds = dr1["IM_ChallanIds"].ToString();
                    }
                    obj.Paid__IM_Paid = dr1["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = dr1["IM_Cleared"].ToString();
                    // For tranasacation
                    obj.Id__IT_Id = Convert.ToInt64(dr1["IT_Id"].ToString());
                    // Per the join condition, a line's IT_Id equals its master's IM_Id, so the Id
                    // assigned just above repeats the challan id on every line. IT_SrNo is what
                    // tells the lines apart.
                    obj.SrNo__IT_SrNo = Convert.ToInt32(dr1["IT_SrNo"].ToString());
                    obj.ItemId__IT_ItemId = Convert.ToInt32(dr1["IT_ItemId"].ToString());
                    obj.Pcs__IT_Pcs = Convert.ToDouble(dr1["IT_Pcs"].ToString());
                    obj.Cut__IT_Cut = Convert.ToDouble(dr1["IT_Cut"].ToString());
                    obj.Mtrs__IT_Mtrs = Convert.ToDouble(dr1["IT_Mtrs"].ToString());
                    obj.RateType__IT_RateType = dr1["IT_RateType"].ToString();
                    obj.StockQty__IT_StockQty = Convert.ToDouble(dr1["IT_StockQty"].ToString());
                    obj.InvQty__IT_InvQty = Convert.ToDouble(dr1["IT_InvQty"].ToString());
                    obj.Rate__IT_Rate = Convert.ToDouble(dr1["IT_Rate"].ToString());
                    obj.SubTotal__IT_SubTotal = Convert.ToDouble(dr1["IT_SubTotal"].ToString());
                    obj.Desc1__IT_Desc1 = dr1["IT_Desc1"].ToString();
                    obj.Desc2__IT_Desc2 = dr1["IT_Desc2"].ToString();
                    obj.Desc3__IT_Desc3 = dr1["IT_Desc3"].ToString();
                    obj.Desc4__IT_Desc4 = dr1["IT_Desc4"].ToString();
                    obj.Remark1__IT_Remark1 = dr1["IT_Remark1"].ToString();
                    obj.Remark2__IT_Remark2 = dr1["IT_Remark2"].ToString();
                    obj.Remark3__IT_Remark3 = dr1["IT_Remark3"].ToString();
                    obj.Remark4__IT_Remark4 = dr1["IT_Remark4"].ToString();
                    obj.Extra1__IT_Extra1 = dr1["IT_Extra1"].ToString();
                    obj.Extra2__IT_Extra2 = dr1["IT_Extra2"].ToString();
                    obj.Extra3__IT_Extra3 = dr1["IT_Extra3"].ToString();
                    obj.StockRemarks__IT_StockRemarks = dr1["IT_StockRemarks"].ToString();
                    // The reference id is converted to a double here, unlike the integer ids
                    // elsewhere. A NULL value still throws, as with the other numeric columns.
                    obj.RefId__IT_refId = Convert.ToDouble(dr1["IT_RefId"].ToString());
                    obj.RefType__IT_RefType = dr1["IT_RefType"].ToString();
                    obj.Cleared__IT_Cleared = dr1["IT_CLeared"].ToString();
                    obj.ManualClear__IT_ManualCLeared = dr1["IT_ManualCLeared"].ToString();
                    // Discount percentage and net payment days are optional. Each one is converted
                    // only when present and otherwise keeps its default.
                    if (dr1["IM_DiscPer"] != null && dr1["IM_DiscPer"].ToString() != "")
                    {
                        obj.DiscPer__IM_DiscPer = Convert.ToDouble(dr1["IM_DiscPer"].ToString());
                    }
                    // This reassigns the same IM_PymtDays value already set earlier on the row, so
                    // the result does not change.
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dr1["IM_PymtDays"].ToString());
                    if (dr1["IM_NetPymtDays"] != null && dr1["IM_NetPymtDays"].ToString() != "")
                    {
                        obj.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr1["IM_NetPymtDays"].ToString());
                    }
                    // Extra4 carries the unit code from unit_master, reached through the item's
                    // unit id rather than stored on the line itself.
                    obj.Extra4__IT_Extra4 = dr1["UnitName"].ToString();
                    Weldano.AmiGridView g1 = new Weldano.AmiGridView();
                    // The words come from the bill amount already parsed onto the row, so every
                    // line of one challan carries the same text, with " only /-" appended.
                    string val = Weldano.AmiGridView.CurrencyToWord(obj.BillAmt__IM_BillAmt, "");
                    obj.BillAmountInWords__IM_BillAountInWords = val + " only /-";
                    obj.CustomerName__IM_CustName = dr1["CustName"].ToString();
                    obj.AgentName__IM_AgentName = dr1["AgentName"].ToString();
                    obj.ItemName__IT_ItemName = dr1["ItemName"].ToString();
                    // The address-visibility character is copied unchanged onto every row. The
                    // report decides what it means.
                    obj.Visible__IM_Visible = withaddress;
                    // This check runs after Remarks3 was loaded from the database, so for challan
                    // prints the caller's Flag wins over the stored remark.
                    if (PrintFlag == "Challan")
                    {
                        obj.Remarks3__IM_Remarks3 = Flag;
                    }
                    obj.OriinalDuplicate__IM_OriginalDup = Originaldup;
                    obj.InvoiceType__IM_InvoiceType = PrintFlag;
                    // The comparison is exact and case-sensitive. Only "Credit" gives the
                    // debit-memo heading; "credit", an empty value or anything else gives the
                    // cash-memo heading.
                    if (obj.CashCredit__IM_CashCredit == "Credit")
                    {
                        obj.CashCreditMemo__IM_CashCreditMemo = "D E B I T - M E M O";
                    }
                    else
                    {
                        obj.CashCreditMemo__IM_CashCreditMemo = "C A S H - M E M O";

                    }
                    // Each line's row is added in query order, i.e. sorted by item name.
                    objlist.Add(obj);
                }
                // The reader is closed before saving starts, so on the normal path the finally
                // block finds it already closed and does nothing.
                dr1.Close();
                // The complete list is handed over in one call, together with PrintFlag. If this
                // call throws, the same catch block reports the error.
                SaveTo_rpt_invoice(objlist, PrintFlag);
            }
            catch (Exception ex)
            {
                // The message records the class name, this method's name, the exception text and
                // its source, giving one line that identifies where the failure happened.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks until it is dismissed, and only then is the error written
                // to the exception log. The exception is not rethrown, so the caller carries on as
                // if the method had succeeded.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // On the exception path the reader may still be open. Closing it here releases it
                // whether the failure happened while reading rows or while saving them.
                if (dr1 != null && !dr1.IsClosed)
                {
                    dr1.Close();
                }
            }
        }
    }
}
