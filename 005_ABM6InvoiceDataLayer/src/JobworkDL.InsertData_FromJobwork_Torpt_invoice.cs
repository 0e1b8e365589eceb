/*
 * Loads one jobwork record by its master id, joined with its transaction lines, the stock
 * references of a given type, and item and account names, and turns every joined row into a flat
 * rpt_invoice object for printing. The rows are read through the class field cn and mapped column
 * by column. They are collected in a list that goes to SaveTo_rpt_invoice only after the whole
 * reader has been read. Master-level values repeat on every row, while line values,
 * stock-reference values and looked-up names differ per row. An exception raised before the save
 * call is shown in a message box and logged, and the save is skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Voucher.Defination;
using Weldano;
using LorraTor;
using ABM6_Reference.Defination;
using ABM6_Account.Defination;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Id selects the jobwork master row. PrintFlag becomes each row's invoice type and is also
        /// passed to the save. withaddress is copied into each row's Visible field. Prefix is
        /// matched against the stock reference type. Errors never reach the caller, because they
        /// are caught at the end.
        /// </summary>
        public void InsertData_FromJobwork_Torpt_invoice(long Id, string PrintFlag, char withaddress, string Prefix)
        {
            try
            {
                // Rows are gathered here first, so the save runs once with the full set after the
                // reader is closed.
                List<rpt_invoice> LData = new List<rpt_invoice>();
                // The connection is held in the class field cn rather than in a local variable.
                cn = objCmp.ConnectForReader(0);
                string qry = "select * from (";
                // The master, transaction and stock reference columns are all selected with *, so
                // the reader is read by column name below. The items and account tables appear
                // twice each under different aliases. This fetches the supplier and customer
                // names, the line item name and the raw-material item name.
                qry += " select   OM.*,OT.*,SR.*,A.AM_AccName SuppName,C.AM_AccName CustName, I.IM_ItemName  ItemName,I1.IM_ItemName ItemNameRew,P.AD_PrintingAddress Address, SI.IM_ItemName ItemNameRW  ";
                // The comma-separated tables, with their conditions in the WHERE clause, act as
                // inner joins. A line is returned only when every lookup finds a match, so a
                // missing item, account, address or stock reference drops the row.
                qry += " from jobwork_master OM , jobwork_transaction OT, items I, items I1, account_master C, account_master A,account_detail P,stock_reference SR,items SI  ";
                // Stock references are joined on the master id only, not on a transaction line, so
                // each line is paired with each matching stock reference. For example, a jobwork
                // with 3 lines and 2 stock references of type Prefix yields 3 x 2 = 6 rows.
                // Several account_detail rows for the customer multiply the rows in the same way.
                qry += @" where OT.It_Id =   OM.IM_Id and SR.SR_Id =   OM.IM_Id and SR_Type = @Prefix and SI.IM_ItemId = SR.SR_ItemId and OT.IT_ItemId = I.IM_ItemId and   OM.IM_SuppId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId ";
                qry += " and   OM.IM_CustId = C.AM_AccId   and I1.IM_ItemId = OT.IT_RMitemId "; 
                // Only one master is read per call, and its lines are sorted by item name inside
                // the derived table.
                qry += " and   OM.IM_Id = " + Id + "    order BY I.IM_ItemName ";
                // The left join keeps rows whose IM_SPartyId has no match in items. In that case
                // DuptaQuality is NULL and is skipped further down.
                qry += " ) A  left join  (select IM_ItemName DuptaQuality,IM_ItemId from items ) B On A.IM_SPartyId = B.IM_ItemId ";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                // A null Prefix is sent as an empty string, so the type filter compares against
                // empty text instead of NULL, which in SQL would match no row.
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                // Each row read becomes one rpt_invoice. With zero rows the loop never runs, and
                // an empty list is still passed to the save.
                while (dr.Read())
				{
                   rpt_invoice RInv_M = new rpt_invoice();
                        RInv_M.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                        // MacId comes from the running program's global state, not from the stored
                        // row.
                        RInv_M.MacId__IM_MacId =  oGlobal.MacId;
                        RInv_M.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                        RInv_M.UserId__IM_UserId =  Convert.ToInt32(dr["IM_UserId"].ToString());
                        RInv_M.Type__IM_Type = dr["IM_Type"].ToString();
                        RInv_M.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                        // A database NULL arrives as DBNull, whose text is empty, so the second
                        // test skips it and the date keeps its default value.
                        if(dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        {
                         RInv_M.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                        }                    
                        RInv_M.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                        if(dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                        {
                        RInv_M.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                        }
                        RInv_M.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                        if(dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                        {
                        RInv_M.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                        }
                        RInv_M.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                        if(dr["IM_ChallanDate"] != null  && dr["IM_ChallanDate"].ToString() != "")
                        {
                        RInv_M.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                        }
                        RInv_M.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                        if(dr["IM_LRDate"] != null  && dr["IM_LRDate"].ToString() != "")
                        {
                        RInv_M.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                        }                   
                        RInv_M.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                        RInv_M.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                        RInv_M.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                        RInv_M.NoOfBale__IM_NoOfBale = dr["IM_NoOfBale"].ToString();
                        RInv_M.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                        RInv_M.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                        RInv_M.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                        // This value is replaced further down by the account_detail address, so
                        // the final printing address comes from the Address alias.
                        RInv_M.PrintingAddress__IM_PrintingAddress = dr["IM_SuppAdd"].ToString();
                        if(dr["IM_DeliverDate"] != null  && dr["IM_DeliverDate"].ToString() != "")
                        {
                        RInv_M.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                        }
                        RInv_M.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();
                        RInv_M.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                        // SuppPartyId is assigned again near the end of the loop, and that later
                        // assignment is the one kept.
                        RInv_M.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                        
                        RInv_M.SuppId__IM_SuppId =Convert.ToInt32( dr["IM_SuppId"].ToString());
                        // Address comes from account_detail joined on the customer id, and this
                        // assignment replaces the IM_SuppAdd value set above.
                        RInv_M.PrintingAddress__IM_PrintingAddress = dr["Address"].ToString();
                        RInv_M.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                        RInv_M.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                        RInv_M.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                        RInv_M.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());

                        RInv_M.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                        RInv_M.From__IM_From = dr["IM_From"].ToString();
                        RInv_M.To__IM_To = dr["IM_To"].ToString();
                        RInv_M.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                        RInv_M.Freight__IM_Freight = dr["IM_Freight"].ToString();
                        RInv_M.Weight__IM_Weight = dr["IM_Weight"].ToString();
                        RInv_M.Courier__IM_Courier = dr["IM_Courier"].ToString();
                        RInv_M.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                        RInv_M.Rno__IM_RNo = dr["IM_Rno"].ToString();

                        RInv_M.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                        RInv_M.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                        RInv_M.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();

                        RInv_M.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                        RInv_M.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                        RInv_M.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                        // The amount block follows a fixed sequence: TotalAmt01, charges 01 to 05,
                        // TotalAmt02, taxes 01 to 05, TotalAmt03, charges 06 to 10, TotalAmt04,
                        // taxes 06 to 10, TotalAmt05, charges 11 to 15, TotalAmt06, round-off and
                        // bill amount. The stored figures are copied as they are, and nothing is
                        // recalculated here. Descriptions and percentages stay text, while amounts
                        // become doubles, so an empty amount column throws.
                        RInv_M.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                        RInv_M.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                        RInv_M.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                        RInv_M.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                        RInv_M.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                        RInv_M.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                        RInv_M.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                        RInv_M.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                        RInv_M.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                        RInv_M.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                        RInv_M.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                        RInv_M.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                        RInv_M.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                        RInv_M.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                        RInv_M.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                        RInv_M.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                        RInv_M.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                        RInv_M.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                        RInv_M.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                        RInv_M.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                        RInv_M.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                        RInv_M.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                        RInv_M.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                        RInv_M.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                        RInv_M.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                        RInv_M.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                        RInv_M.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                        RInv_M.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                        RInv_M.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                        RInv_M.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                        RInv_M.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                        RInv_M.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                        RInv_M.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                        RInv_M.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                        RInv_M.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                        RInv_M.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                        RInv_M.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                        RInv_M.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                        RInv_M.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                        RInv_M.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                        RInv_M.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                        RInv_M.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                        RInv_M.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                        RInv_M.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                        RInv_M.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                        RInv_M.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                        RInv_M.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                        RInv_M.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                        RInv_M.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                        RInv_M.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                        RInv_M.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                        RInv_M.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                        RInv_M.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                        RInv_M.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                        RInv_M.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                        RInv_M.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                        RInv_M.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                        RInv_M.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                        RInv_M.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                        RInv_M.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                        RInv_M.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                        RInv_M.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                        RInv_M.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                        RInv_M.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                        RInv_M.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                        RInv_M.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                        RInv_M.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                        RInv_M.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                        RInv_M.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                        RInv_M.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                        RInv_M.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                        RInv_M.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                        RInv_M.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                        RInv_M.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                        RInv_M.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                        RInv_M.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                        RInv_M.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                        RInv_M.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                        RInv_M.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();

                        RInv_M.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                        RInv_M.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                        RInv_M.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                        RInv_M.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                        RInv_M.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                        RInv_M.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                        RInv_M.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                        RInv_M.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                        
                        // Challan ids are kept as the raw text of the column, and an empty value
                        // leaves the property untouched.
                        if(dr["IM_ChallanIds"] != null  && dr["IM_ChallanIds"].ToString() != "")
                        {
                        RInv_M.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                        }
                        RInv_M.Paid__IM_Paid = dr["IM_Paid"].ToString();
                        RInv_M.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                        // From here on the fields come from the transaction line, so they differ
                        // between rows of the same master.
                        RInv_M.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                        RInv_M.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                        RInv_M.ItemId__IT_ItemId =  Convert.ToInt32(dr["IT_ItemId"].ToString());
                        RInv_M.Pcs__IT_Pcs =  Convert.ToDouble(dr["IT_Pcs"].ToString());
                        RInv_M.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                        RInv_M.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                        RInv_M.RateType__IT_RateType = dr["IT_RateType"].ToString();
                        RInv_M.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                        RInv_M.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                        RInv_M.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                        RInv_M.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                        RInv_M.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                        RInv_M.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                        RInv_M.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                        RInv_M.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                        RInv_M.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                        // Remark3, Remark4, Desc3 and MRP are filled from the joined stock
                        // reference row rather than from the transaction line. Each is set only
                        // when its column is not empty.
                        if(dr["SR_RefNo"] != null && dr["SR_RefNo"].ToString() != "")
                        {
                        RInv_M.Remark3__IT_Remark3 = dr["SR_RefNo"].ToString();
                        }
                        if(dr["SR_Remarks"] != null && dr["SR_Remarks"].ToString() != "")
                        {
                        RInv_M.Remark4__IT_Remark4 = dr["SR_Remarks"].ToString();
                        }
                        if(dr["SR_BaleNo"] != null && dr["SR_BaleNo"].ToString() != "")
                        {
                        RInv_M.Desc3__IT_Desc3 = dr["SR_BaleNo"].ToString();
                        }
                        // SR_Rate is parsed as a double, so non-numeric text here throws like any
                        // other conversion.
                        if(dr["SR_Rate"] != null && dr["SR_Rate"].ToString() != "")
                        {
                            RInv_M.MRP__IT_MRP = Convert.ToDouble(dr["SR_Rate"].ToString());
                        }

                        RInv_M.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                        RInv_M.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                        RInv_M.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                        RInv_M.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                        RInv_M.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                        RInv_M.RefType__IT_RefType = dr["IT_RefType"].ToString();
                        RInv_M.Cleared__IT_Cleared =  dr["IT_CLeared"].ToString();
                        RInv_M.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                        if(dr["IM_DiscPer"] != null && dr["IM_DiscPer"].ToString() != "")
                        {
                        RInv_M.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                        }
                        // PymtDays is read again from the same column, which gives the same value
                        // as before.
                        RInv_M.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                        if(dr["IM_NetPymtDays"] != null && dr["IM_NetPymtDays"].ToString() != "")
                        {
                        RInv_M.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                        }
                        AmiGridView dt = new AmiGridView();
                        string tt = AmiGridView.CurrencyToWord(RInv_M.BillAmt__IM_BillAmt,"");
                        // The amount in words is derived from the value already copied into
                        // BillAmt, so it matches the stored bill total, not any recomputed sum.
                        RInv_M.BillAmountInWords__IM_BillAountInWords = tt + " only /-";                        
                        // Names come from the aliased joins: CustName from the customer id,
                        // SuppName from the supplier id and ItemName from the transaction item.
                        RInv_M.CustomerName__IM_CustName = dr["CustName"].ToString();
                        RInv_M.SuppName__IM_SuppName = dr["SuppName"].ToString();
                        RInv_M.ItemName__IT_ItemName = dr["ItemName"].ToString();
                        // StockRemarks, StockQty and InvQty are each assigned more than once, and
                        // the last assignment wins. StockRemarks ends as the stock reference item
                        // name ItemNameRW, replacing the raw-material name ItemNameRew. StockQty
                        // ends as SR_Mtrs, and InvQty ends as IT_RMPcs.
                        RInv_M.StockRemarks__IT_StockRemarks = dr["ItemNameRew"].ToString();
                        RInv_M.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                        RInv_M.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                        // The withaddress flag is copied unchanged into every row of this master.
                        RInv_M.Visible__IM_Visible = withaddress;
                        RInv_M.StockRemarks__IT_StockRemarks = dr["ItemNameRW"].ToString();
                        // SR_Mtrs has no empty check, so a stock reference with NULL metres makes
                        // the load end in the catch block.
                        RInv_M.StockQty__IT_StockQty =Convert.ToDouble(dr["SR_Mtrs"].ToString());
                        if(dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                        {
                        RInv_M.OrderIdM__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                        }
                        // DuptaQuality comes from the left-joined items table through IM_SPartyId.
                        // When no item matched, the name keeps its default.
                        if (dr["DuptaQuality"] != null && dr["DuptaQuality"].ToString() != "")
                        {
                            RInv_M.SuppPartyName__IM_SPartyName = dr["DuptaQuality"].ToString();
                        }
                        // This is the final SuppPartyId value, and an empty column gives 0.
                        if (dr["IM_SPartyId"] != null && dr["IM_SPartyId"].ToString() != "")
                        {
                            RInv_M.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                        }
                        else
                        {
                            RInv_M.SuppPartyId__IM_SPartyId = 0;
                        }
                        // PrintFlag is stamped on every row, and the same flag is passed to the
                        // save.
                        RInv_M.InvoiceType__IM_InvoiceType = PrintFlag;
                        LData.Add(RInv_M);
                }
            // The reader is closed only after every row has been mapped into the list.
            dr.Close();
            // All rows go to SaveTo_rpt_invoice in one call, with the same PrintFlag used for the
            // invoice type.
            SaveTo_rpt_invoice(LData, PrintFlag);
            }
            catch (Exception e)
            {
                // The log text holds the class name, this method's name, the exception message and
                // its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + e.Message
                + " Source : " + e.Source;
                // The exception is shown to the user and logged but not rethrown, so the caller
                // returns normally and cannot tell that the load failed.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }            
        }
    }
}
