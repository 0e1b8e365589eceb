/*
 * Builds printable invoice rows for one order and saves them through SaveTo_rpt_invoice, then, for
 * orders marked as advance payment, rebuilds that order's voucher report rows. A single joined
 * query returns one row per order_transaction line. Each row carries the whole order_master
 * header, the customer, supplier and agent names, the item and unit names, and the supplier's and
 * customer's account_detail tax and PAN numbers. Every row is copied into a new rpt_invoice
 * object, and the list is handed over only after the reader is closed. The method shares the cn
 * connection field and the objCmp, oGlobal and ObjPYMTAgencyDL members with the rest of OrderDL,
 * and it reports failures itself rather than throwing.
 */
#region using directive
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Data.Common;
using LorraTor;
using ABM6_Item.Defination;
using MySql.Data.MySqlClient;
using ABM6_Voucher.DataLayer;
using Weldano;
#endregion

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region Insert Data to TransTable 
        /// <summary>
        /// Returns the IM_Note3 text of the last row read, an empty string when the query matches
        /// no row, or null when any step throws. Id is the order_master IM_Id. Every numeric column
        /// goes through Convert on its string form, and a NULL prints as an empty string, so a NULL
        /// in any unguarded numeric column raises FormatException and ends in the catch block
        /// before any rpt_invoice rows are saved.
        /// </summary>
        public string InsertData_FromOrder_Torpt_invoice_BRIBERIO(Int64 Id)
        {
            // Declared outside the try so the catch block can close it if an exception leaves it
            // open.
            MySqlDataReader myreader = null;
            try
            {
                // Holds the return value; it stays empty when no row is read.
                string Remark1 = "";
                // Collects one rpt_invoice per transaction line; the list is written out in a
                // single call after reading ends.
                List<ABM6_Quote.Defination.rpt_invoice> list_rpt_invoice = new List<ABM6_Quote.Defination.rpt_invoice>();
                // cn is a field shared by the class, so this replaces whatever connection it held
                // before this call.
                cn = objCmp.ConnectForReader(0);

                string query;

                query = "";
                // OM.* and OT.* bring every header and line column. The extra aliases come from
                // the lookup tables and are read by those alias names further down, so renaming an
                // alias here means changing the matching reader key too.
                query += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, S.Am_AccName SuppName,I.IM_ItemName  ItemName,UM.UM_UnitCode UnitName, AD.AD_City SCity,  AD.AD_CGSTNo TinNo,AD1.AD_CGSTNo CustTinNo, AD.AD_PanNo PanNo,AD1.AD_PanNo CustPanNo ";
                // account_master appears three times (customer C, supplier S, agent A) and
                // account_detail twice (supplier AD, customer AD1), so each role gets its own name
                // and number columns.
                query += " from order_master OM  , order_transaction OT , items I, account_master C, account_master S, account_master A,unit_master UM,account_detail AD ,account_detail AD1  ";
                // Comma joins with these WHERE conditions act as inner joins: a line with no
                // matching item or unit row is dropped, and an order with no matching agent,
                // customer, supplier or account_detail row yields no rows at all.
                query += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid   and AD.AD_AccId=OM.IM_SuppId  and   OM.IM_CustId = AD1.AD_AccId";
                query += " and   OM.IM_CustId = C.AM_AccId and   OM.IM_SuppId = S.AM_AccID and UM.UM_Id = OT.IT_UnitId  ";

                // Set from IM_Note3 on each row; after the loop it decides whether the advance
                // voucher step runs.
                string PayType = "";

                // Id is appended as its decimal text, so Id 1052 gives the clause and OM.IM_Id =
                // 1052 and limits the result to that one order.
                query += " and   OM.IM_Id = " + Id + "  ";

                MySqlCommand mycmd = new MySqlCommand(query, cn);
                myreader = mycmd.ExecuteReader();
                // Each row is one order_transaction line joined with the same order header, so the
                // header fields repeat across the objects in the list.
                while (myreader.Read())
                {
                    ABM6_Quote.Defination.rpt_invoice objinv_challan = new ABM6_Quote.Defination.rpt_invoice();
                    // Integer and double columns are parsed from their string form with Convert; a
                    // NULL becomes an empty string here and throws.
                    objinv_challan.Id__IM_Id = Convert.ToInt64(myreader["IM_Id"].ToString());
                    // MacId is taken from oGlobal rather than from the stored IM_MacId column.
                    objinv_challan.MacId__IM_MacId = oGlobal.MacId;
                    objinv_challan.RecordId__IM_RecId = Convert.ToInt32(myreader["IM_RecId"].ToString());
                    objinv_challan.UserId__IM_UserId = Convert.ToInt32(myreader["IM_UserId"].ToString());
                    objinv_challan.Type__IM_Type = myreader["IM_Type"].ToString();
                    objinv_challan.InvNo__IM_InvNo = Convert.ToInt32(myreader["IM_InvNo"].ToString());
                    // A NULL date prints as an empty string, so this test skips it and leaves
                    // Date__IM_Date at whatever the new rpt_invoice object starts with; non-empty
                    // text is parsed with Convert.ToDateTime under the current culture.
                    if ((myreader["IM_Date"] != null && myreader["IM_Date"].ToString() != ""))
                    {
                        objinv_challan.Date__IM_Date = Convert.ToDateTime(myreader["IM_Date"].ToString());
                    }
                    objinv_challan.InvoiceNumber__IM_InvoiceNo = myreader["IM_InvoiceNo"].ToString();
                    // Same NULL test as for IM_Date; OrderDate, ChallanDate and LRDate below
                    // follow the same pattern.
                    if ((myreader["IM_EntryDate"] != null && myreader["IM_EntryDate"].ToString() != ""))
                    {
                        objinv_challan.EntryDate__IM_EntryDate = Convert.ToDateTime(myreader["IM_EntryDate"].ToString());
                    }

                    objinv_challan.OrderNo__IM_OrderNo = myreader["IM_OrderNo"].ToString();
                    if ((myreader["IM_OrderDate"] != null && myreader["IM_OrderDate"].ToString() != ""))
                    {
                        objinv_challan.OrderDate__IM_OrderDate = Convert.ToDateTime(myreader["IM_OrderDate"].ToString());
                    }
                    objinv_challan.ChallanNo__IM_ChallanNo = myreader["IM_ChallanNo"].ToString();
                    if ((myreader["IM_ChallanDate"] != null && myreader["IM_ChallanDate"].ToString() != ""))
                    {
                        objinv_challan.ChallanDate__IM_ChallanDate = Convert.ToDateTime(myreader["IM_ChallanDate"].ToString());
                    }
                    objinv_challan.LRNo__IM_LRNo = myreader["IM_LRNo"].ToString();
                    if ((myreader["IM_LRDate"] != null && myreader["IM_LRDate"].ToString() != ""))
                    {
                        objinv_challan.LRDate__IM_LRDate = Convert.ToDateTime(myreader["IM_LRDate"].ToString());
                    }
                    objinv_challan.CustRefNo__IM_CustRefNo = myreader["IM_CustRefNo"].ToString();
                    objinv_challan.OtherRef__IM_OtherRef = myreader["IM_OtherRef"].ToString();
                    objinv_challan.BaleNo__IM_BaleNo = myreader["IM_BaleNo"].ToString();
                    objinv_challan.NoOfBale__IM_NoOfBale = myreader["IM_NoOfBale"].ToString();
                    objinv_challan.CashCredit__IM_CashCredit = myreader["IM_CashCredit"].ToString();
                    objinv_challan.PartyId__IM_CPartyId = Convert.ToInt32(myreader["IM_CPartyId"].ToString());
                    objinv_challan.CustomerId__IM_CustId = Convert.ToInt32(myreader["IM_CustId"].ToString());
                    // The customer address comes from IM_CustAdd and the printing address below
                    // from IM_SuppAdd, both copied as plain text.
                    objinv_challan.CustomerAddress1__IM_CustAdd1 = myreader["IM_CustAdd"].ToString();
                    objinv_challan.PartyId__IM_CPartyId = Convert.ToInt32(myreader["IM_CPartyId"].ToString());
                    objinv_challan.SuppPartyId__IM_SPartyId = Convert.ToInt32(myreader["IM_SPartyId"].ToString());
                    objinv_challan.SuppId__IM_SuppId = Convert.ToInt32(myreader["IM_SuppId"].ToString());
                    objinv_challan.PrintingAddress__IM_PrintingAddress = myreader["IM_SuppAdd"].ToString();
                    objinv_challan.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(myreader["IM_SalesDrAccId"].ToString());
                    objinv_challan.AgentId__IM_AgentId = Convert.ToInt32(myreader["IM_AgentId"].ToString());
                    objinv_challan.SubAgentId__IM_SubAgentId = Convert.ToInt32(myreader["IM_SubAgentId"].ToString());
                    objinv_challan.HasteId__IM_HasteId = Convert.ToInt32(myreader["IM_HasteId"].ToString());
                    objinv_challan.TransportName__IM_Transport = myreader["IM_Transport"].ToString();
                    objinv_challan.From__IM_From = myreader["IM_From"].ToString();
                    objinv_challan.To__IM_To = myreader["IM_To"].ToString();
                    objinv_challan.DeliveryAt__IM_DeliveryAt = myreader["IM_DeliveryAt"].ToString();
                    objinv_challan.Freight__IM_Freight = myreader["IM_Freight"].ToString();
                    objinv_challan.Weight__IM_Weight = myreader["IM_Weight"].ToString();
                    objinv_challan.Courier__IM_Courier = myreader["IM_Courier"].ToString();
                    objinv_challan.Insurance__IM_Insurance = myreader["IM_Insurance"].ToString();
                    objinv_challan.Rno__IM_RNo = myreader["IM_Rno"].ToString();
                    objinv_challan.Remarks1__IM_Remarks1 = myreader["IM_Remarks1"].ToString();
                    objinv_challan.Remarks2__IM_Remarks2 = myreader["IM_Remarks2"].ToString();
                    objinv_challan.Remarks3__IM_Remarks3 = myreader["IM_Remarks3"].ToString();
                    objinv_challan.Note1__IM_Note1 = myreader["IM_Note1"].ToString();
                    objinv_challan.Note2__IM_Note2 = myreader["IM_Note2"].ToString();
                    objinv_challan.Note3__IM_Note3 = myreader["IM_Note3"].ToString();

                    // Captured for the advance check after the loop; with several lines the last
                    // row's value is kept, which is the same header value each time.
                    PayType = objinv_challan.Note3__IM_Note3;
                    // The amount blocks follow the header layout: TotalAmt01, charges 01 to 05,
                    // TotalAmt02, taxes 01 to 05, TotalAmt03, charges 06 to 10, TotalAmt04, taxes
                    // 06 to 10, TotalAmt05, charges 11 to 15, TotalAmt06. Descriptions and
                    // percentages are copied as text, and amounts are parsed as double.
                    objinv_challan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(myreader["IM_TotalAmt01"].ToString());
                    objinv_challan.Charges01Desc__IM_Charges01Desc = myreader["IM_Charges01Desc"].ToString();
                    objinv_challan.Charges01Perc__IM_Charges01Perc = myreader["IM_Charges01Perc"].ToString();
                    objinv_challan.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(myreader["IM_Charges01Amt"].ToString());
                    objinv_challan.Charges02Desc__IM_Charges02Desc = myreader["IM_Charges02Desc"].ToString();
                    objinv_challan.Charges02Perc__IM_Charges02Perc = myreader["IM_Charges02Perc"].ToString();
                    objinv_challan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(myreader["IM_Charges02Amt"].ToString());
                    objinv_challan.Charges03Desc__IM_Charges03Desc = myreader["IM_Charges03Desc"].ToString();
                    objinv_challan.Charges03Perc__IM_Charges03Perc = myreader["IM_Charges03Perc"].ToString();
                    objinv_challan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(myreader["IM_Charges03Amt"].ToString());
                    objinv_challan.Charges04Desc__IM_Charges04Desc = myreader["IM_Charges04Desc"].ToString();
                    objinv_challan.Charges04Perc__IM_Charges04Perc = myreader["IM_Charges04Perc"].ToString();
                    objinv_challan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(myreader["IM_Charges04Amt"].ToString());
                    objinv_challan.Charges05Desc__IM_Charges05Desc = myreader["IM_Charges05Desc"].ToString();
                    objinv_challan.Charges05Perc__IM_Charges05Perc = myreader["IM_Charges05Perc"].ToString();
                    objinv_challan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(myreader["IM_Charges05Amt"].ToString());
                    objinv_challan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(myreader["IM_TotalAmt02"].ToString());
                    objinv_challan.Tax01Desc__IM_Tax01Desc = myreader["IM_Tax01Desc"].ToString();
                    objinv_challan.Tax01Perc__IM_Tax01Perc = myreader["IM_Tax01Perc"].ToString();
                    objinv_challan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(myreader["IM_Tax01Amt"].ToString());
                    objinv_challan.Tax02Desc__IM_Tax02Desc = myreader["IM_Tax02Desc"].ToString();
                    objinv_challan.Tax02Perc__IM_Tax02Perc = myreader["IM_Tax02Perc"].ToString();
                    objinv_challan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(myreader["IM_Tax02Amt"].ToString());
                    objinv_challan.Tax03Des__IM_Tax03Desc = myreader["IM_Tax03Desc"].ToString();
                    objinv_challan.Tax03Perc__IM_Tax03Perc = myreader["IM_Tax03Perc"].ToString();
                    objinv_challan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(myreader["IM_Tax03Amt"].ToString());
                    objinv_challan.Tax04Desc__IM_Tax04Desc = myreader["IM_Tax04Desc"].ToString();
                    objinv_challan.Tax04Perc__IM_Tax04Perc = myreader["IM_Tax04Perc"].ToString();
                    objinv_challan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(myreader["IM_Tax04Amt"].ToString());
                    objinv_challan.Tax05Desc__IM_Tax05Desc = myreader["IM_Tax05Desc"].ToString();
                    objinv_challan.Tax05Perc__IM_Tax05Perc = myreader["IM_Tax05Perc"].ToString();
                    objinv_challan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(myreader["IM_Tax05Amt"].ToString());
                    objinv_challan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(myreader["IM_TotalAmt03"].ToString());
                    objinv_challan.Charges06Desc__IM_Charges06Desc = myreader["IM_Charges06Desc"].ToString();
                    objinv_challan.Charges06Perc__IM_Charges06Perc = myreader["IM_Charges06Perc"].ToString();
                    objinv_challan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(myreader["IM_Charges06Amt"].ToString());
                    objinv_challan.Charges07Desc__IM_Charges07Desc = myreader["IM_Charges07Desc"].ToString();
                    objinv_challan.Charges07Perc__IM_Charges07Perc = myreader["IM_Charges07Perc"].ToString();
                    objinv_challan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(myreader["IM_Charges07Amt"].ToString());
                    objinv_challan.Charges08Desc__IM_Charges08Desc = myreader["IM_Charges08Desc"].ToString();
                    objinv_challan.Charges08Perc__IM_Charges08Perc = myreader["IM_Charges08Perc"].ToString();
                    objinv_challan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(myreader["IM_Charges08Amt"].ToString());
                    objinv_challan.Charges09Desc__IM_Charges09Desc = myreader["IM_Charges09Desc"].ToString();
                    objinv_challan.Charges09Perc__IM_Charges09Perc = myreader["IM_Charges09Perc"].ToString();
                    objinv_challan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(myreader["IM_Charges09Amt"].ToString());
                    objinv_challan.Charges10Desc__IM_Charges10Desc = myreader["IM_Charges10Desc"].ToString();
                    objinv_challan.Charges10Perc__IM_Charges10Perc = myreader["IM_Charges10Perc"].ToString();
                    objinv_challan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(myreader["IM_Charges10Amt"].ToString());
                    objinv_challan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(myreader["IM_TotalAmt04"].ToString());
                    objinv_challan.tax06Desc__IM_Tax06Desc = myreader["IM_Tax06Desc"].ToString();
                    objinv_challan.Tax06Perc__IM_Tax06Perc = myreader["IM_Tax06Perc"].ToString();
                    objinv_challan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(myreader["IM_Tax06Amt"].ToString());
                    objinv_challan.tax07Desc__IM_Tax07Desc = myreader["IM_Tax07Desc"].ToString();
                    objinv_challan.Tax07Perc__IM_Tax07Perc = myreader["IM_Tax07Perc"].ToString();
                    objinv_challan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(myreader["IM_Tax07Amt"].ToString());
                    objinv_challan.tax08Desc__IM_Tax08Desc = myreader["IM_Tax08Desc"].ToString();
                    objinv_challan.Tax08Perc__IM_Tax08Perc = myreader["IM_Tax08Perc"].ToString();
                    objinv_challan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(myreader["IM_Tax08Amt"].ToString());
                    objinv_challan.tax09Desc__IM_Tax09Desc = myreader["IM_Tax09Desc"].ToString();
                    objinv_challan.Tax09Perc__IM_Tax09Perc = myreader["IM_Tax09Perc"].ToString();
                    objinv_challan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(myreader["IM_Tax09Amt"].ToString());
                    objinv_challan.tax10Desc__IM_Tax10Desc = myreader["IM_Tax10Desc"].ToString();
                    objinv_challan.Tax10Perc__IM_Tax10Perc = myreader["IM_Tax10Perc"].ToString();
                    objinv_challan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(myreader["IM_Tax10Amt"].ToString());
                    objinv_challan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(myreader["IM_TotalAmt05"].ToString());
                    objinv_challan.Charges11Desc__IM_Charges11Desc = myreader["IM_Charges11Desc"].ToString();
                    objinv_challan.Charges11Perc__IM_Charges11Perc = myreader["IM_Charges11Perc"].ToString();
                    objinv_challan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(myreader["IM_Charges11Amt"].ToString());
                    objinv_challan.Charges12Desc__IM_Charges12Desc = myreader["IM_Charges12Desc"].ToString();
                    objinv_challan.Charges12Perc__IM_Charges12Perc = myreader["IM_Charges12Perc"].ToString();
                    objinv_challan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(myreader["IM_Charges12Amt"].ToString());
                    objinv_challan.Charges13Desc__IM_Charges13Desc = myreader["IM_Charges13Desc"].ToString();
                    objinv_challan.Charges13Perc__IM_Charges13Perc = myreader["IM_Charges13Perc"].ToString();
                    objinv_challan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(myreader["IM_Charges13Amt"].ToString());
                    objinv_challan.Charges14Desc__IM_Charges14Desc = myreader["IM_Charges14Desc"].ToString();
                    objinv_challan.Charges14Perc__IM_Charges14Perc = myreader["IM_Charges14Perc"].ToString();
                    objinv_challan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(myreader["IM_Charges14Amt"].ToString());
                    objinv_challan.Charges15Desc__IM_Charges15Desc = myreader["IM_Charges15Desc"].ToString();
                    objinv_challan.Charges15Perc__IM_Charges15Perc = myreader["IM_Charges15Perc"].ToString();
                    objinv_challan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(myreader["IM_Charges15Amt"].ToString());
                    objinv_challan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(myreader["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount close the totals; BillAmt is also the input for
                    // the amount in words below.
                    objinv_challan.RoundOff__IM_RndOff = Convert.ToDouble(myreader["IM_RndOff"].ToString());
                    objinv_challan.BillAmt__IM_BillAmt = Convert.ToDouble(myreader["IM_BillAmt"].ToString());
                    objinv_challan.AddInStock__IM_AddInStock = myreader["IM_AddInStock"].ToString();
                    // VoucherId is parsed as Int64 while most other ids here are Int32, so a value
                    // above Int32.MaxValue is accepted here but raises OverflowException in an
                    // Int32 field.
                    objinv_challan.VoucherId__IM_VoucherId = Convert.ToInt64(myreader["IM_VoucherId"].ToString());
                    objinv_challan.PymtDays__IM_PymtDays = Convert.ToInt32(myreader["IM_PymtDays"].ToString());
                    objinv_challan.PaymentRemarks__IM_PaymentRemarks = myreader["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is copied only when non-empty, so a NULL leaves the property
                    // at its initial value instead of an empty string.
                    if ((myreader["IM_ChallanIds"] != null && myreader["IM_ChallanIds"].ToString() != ""))
                    {
                        objinv_challan.ChallanId__IM_ChallanIds = myreader["IM_ChallanIds"].ToString();
                    }
                    objinv_challan.Paid__IM_Paid = myreader["IM_Paid"].ToString();
                    if (objinv_challan.Paid__IM_Paid == "RS")
                    {
                        objinv_challan.Paid__IM_Paid = "RS";
                    }
                    // The stored code PER is shown as a percent sign on the printed invoice; any
                    // other code passes through unchanged.
                    if (objinv_challan.Paid__IM_Paid == "PER")
                    {
                        objinv_challan.Paid__IM_Paid = "%";
                    }
                    objinv_challan.Cleared__IM_Cleared = myreader["IM_Cleared"].ToString();

                    // From here the fields come from the order_transaction line (IT_ columns), one
                    // set per row.
                    objinv_challan.Id__IT_Id = Convert.ToInt64(myreader["IT_Id"].ToString());
                    objinv_challan.SrNo__IT_SrNo = Convert.ToInt32(myreader["IT_SrNo"].ToString());
                    objinv_challan.ItemId__IT_ItemId = Convert.ToInt32(myreader["IT_ItemId"].ToString());
                    objinv_challan.Pcs__IT_Pcs = Convert.ToDouble(myreader["IT_Pcs"].ToString());
                    objinv_challan.Cut__IT_Cut = Convert.ToDouble(myreader["IT_Cut"].ToString());
                    objinv_challan.Mtrs__IT_Mtrs = Convert.ToDouble(myreader["IT_Mtrs"].ToString());
                    objinv_challan.RateType__IT_RateType = myreader["IT_RateType"].ToString();
                    objinv_challan.StockQty__IT_StockQty = Convert.ToDouble(myreader["IT_StockQty"].ToString());
                    objinv_challan.InvQty__IT_InvQty = Convert.ToDouble(myreader["IT_InvQty"].ToString());
                    objinv_challan.Rate__IT_Rate = Convert.ToDouble(myreader["IT_Rate"].ToString());
                    objinv_challan.SubTotal__IT_SubTotal = Convert.ToDouble(myreader["IT_SubTotal"].ToString());
                    objinv_challan.Desc1__IT_Desc1 = myreader["IT_Desc1"].ToString();
                    objinv_challan.Desc2__IT_Desc2 = myreader["IT_Desc2"].ToString();
                    objinv_challan.Desc3__IT_Desc3 = myreader["IT_Desc3"].ToString();
                    objinv_challan.Desc4__IT_Desc4 = myreader["IT_Desc4"].ToString();
                    objinv_challan.Remark1__IT_Remark1 = myreader["IT_Remark1"].ToString();
                    objinv_challan.Remark2__IT_Remark2 = myreader["IT_Remark2"].ToString();
                    objinv_challan.Remark3__IT_Remark3 = myreader["IT_Remark3"].ToString();
                    objinv_challan.Remark4__IT_Remark4 = myreader["IT_Remark4"].ToString();
                    objinv_challan.Extra1__IT_Extra1 = myreader["IT_Extra1"].ToString();
                    objinv_challan.Extra2__IT_Extra2 = myreader["IT_Extra2"].ToString();
                    objinv_challan.Extra3__IT_Extra3 = myreader["IT_Extra3"].ToString();
                    objinv_challan.StockRemarks__IT_StockRemarks = myreader["IT_StockRemarks"].ToString();
                    // IT_RefId is parsed as a double, not an integer.
                    objinv_challan.RefId__IT_refId = Convert.ToDouble(myreader["IT_RefId"].ToString());
                    objinv_challan.RefType__IT_RefType = myreader["IT_RefType"].ToString();
                    objinv_challan.Cleared__IT_Cleared = myreader["IT_CLeared"].ToString();
                    objinv_challan.ManualClear__IT_ManualCLeared = myreader["IT_ManualCLeared"].ToString();
                    // IM_DiscPer and IM_NetPymtDays may be NULL without stopping the row: unlike
                    // the other numeric columns, they are skipped when empty and keep their
                    // initial values.
                    if ((myreader["IM_DiscPer"] != null && myreader["IM_DiscPer"].ToString() != ""))
                    {
                        objinv_challan.DiscPer__IM_DiscPer = Convert.ToDouble(myreader["IM_DiscPer"].ToString());
                    }
                    objinv_challan.PymtDays__IM_PymtDays = Convert.ToInt32(myreader["IM_PymtDays"].ToString());
                    if ((myreader["IM_NetPymtDays"] != null && myreader["IM_NetPymtDays"].ToString() != ""))
                    {
                        objinv_challan.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(myreader["IM_NetPymtDays"].ToString());
                    }
                    // Extra4 is not read from IT_Extra4; it is filled with the unit code selected
                    // as UnitName from unit_master.
                    objinv_challan.Extra4__IT_Extra4 = myreader["UnitName"].ToString();

                    Weldano.AmiGridView obj1 = new Weldano.AmiGridView();
                    // CurrencyToWord is called statically with the bill amount and an empty
                    // string. Its text gets the suffix " only /-", so a returned value X is stored
                    // as "X only /-".
                    string s = Weldano.AmiGridView.CurrencyToWord(objinv_challan.BillAmt__IM_BillAmt, "");
                    objinv_challan.BillAmountInWords__IM_BillAountInWords = s + " only /-";

                    // Names come from the aliased lookup columns of the query: CustName from C,
                    // AgentName from A, SuppName from S and ItemName from items.
                    objinv_challan.CustomerName__IM_CustName = myreader["CustName"].ToString();
                    objinv_challan.AgentName__IM_AgentName = myreader["AgentName"].ToString();
                    objinv_challan.SuppName__IM_SuppName = myreader["SuppName"].ToString();
                    objinv_challan.ItemName__IT_ItemName = myreader["ItemName"].ToString();
                    // City is the supplier's city, read through the AD alias joined on IM_SuppId.
                    objinv_challan.City__IM_City = myreader["Scity"].ToString();
                    objinv_challan.TinNo__IM_TinNo = myreader["CustTinNo"].ToString();
                    objinv_challan.PanNo__IM_PanNo = myreader["TinNo"].ToString();
                    objinv_challan.PFNo__IM_PFNo = myreader["CustPanNo"].ToString();
                    objinv_challan.Rno__IM_RNo = myreader["PanNo"].ToString();

                    // Read again from the row so the returned value matches PayType; the last row
                    // read wins.
                    Remark1 = myreader["IM_Note3"].ToString();

                    // Nothing is saved inside the loop; the list is written once all rows are
                    // read.
                    list_rpt_invoice.Add(objinv_challan);
                }
                // The reader is closed before any further database work; the catch block closes it
                // only if it is still open.
                myreader.Close();
                // Called even when the list is empty, that is, when the query matched no rows.
                SaveTo_rpt_invoice(list_rpt_invoice);



                // An exact, case-sensitive match on the IM_Note3 text. Any other value, including
                // empty, skips the voucher step, and the method just returns Remark1.
                if ("ADVANCE" == PayType)
                {
                    // RecNo starts at zero and is passed by ref, so only the called method can
                    // raise it above zero.
                    int RecNo = 0;
                    // The same type code is passed to the voucher builder and written back in the
                    // update below.
                    string RdType = "OA";
                    // Each database step in this branch assigns cn a fresh connection from objCmp
                    // before building its command.
                    cn = objCmp.ConnectForReader(0);

                    // Runs before InsertData_FromReferenceDetails_To_rpt_vouchers, so it removes
                    // only rows that were present before that call, not the ones the call adds.
                    MySqlCommand cmd1 = new MySqlCommand("delete from rpt_vouchers where RD_Id  = " + Id + "", cn);
                    cmd1.ExecuteNonQuery();

                    // Receives the order Id and the OA type; after it returns, RecNo decides
                    // whether the update below runs.
                    ObjPYMTAgencyDL.InsertData_FromReferenceDetails_To_rpt_vouchers(Id, RdType, ref RecNo);
                    // When RecNo is still zero, the rows are left as the insert call wrote them.
                    if (RecNo > 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        // RdType is concatenated as a quoted literal, so for Id 1052 the statement
                        // reads Set RD_Type='OA' where R_Id=1052.
                        MySqlCommand cmd2 = new MySqlCommand("Update rpt_vouchers Set RD_Type='" + RdType + "' where R_Id=" + Id + "", cn);
                        cmd2.ExecuteNonQuery();
                    }
                }



                // Reached only when every step succeeded. By this point rpt_invoice has been saved
                // and, for advance orders, the voucher rows have been rebuilt.
                return Remark1;



            }

            catch (Exception ex)
            {
                // Any exception from the query, parsing, saving or voucher step lands here. If it
                // was thrown after SaveTo_rpt_invoice, the invoice rows are already written even
                // though null is returned.
                if (myreader != null && !myreader.IsClosed)
                {
                    myreader.Close();
                }
                // The message names the class through GetType and the method through reflection.
                // For example, it reads Err ~ OrderDL ~
                // InsertData_FromOrder_Torpt_invoice_BRIBERIO() followed by the exception text and
                // its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log write below waits until the user closes the
                // box.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null marks failure, distinct from the empty string returned when no row or note
                // exists.
                return null;
            }

        }

        #endregion

    }
}
