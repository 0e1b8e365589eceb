/*
 * Loads one order from MySQL, with its header and every item line, turns each joined row into an
 * rpt_invoice record, and passes the list to SaveTo_rpt_invoice along with the print type. The
 * method opens a reader on the shared connection field cn and runs a single join query. It copies
 * the header columns, the line columns and the looked-up names into each record, then adds the
 * printing options the caller chose. All rows are read and the reader is closed before anything is
 * saved, so a row that fails to convert stops the whole list from being saved. Errors are shown to
 * the user and written to the log, and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Voucher.Defination;
using LorraTor;
using ABM6_Quote.Defination;
using System.Windows.Forms;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Builds the rpt_invoice rows for order Id. Originaldup, PrintFlag and withaddress are
        /// copied onto every row. Flag is used only when PrintFlag is "Challan". The method returns
        /// nothing: the caller learns of a failure only through the message box and the exception
        /// log, since the catch block swallows the exception.
        /// </summary>
        public void InsertData_FromOrder_ToRptInvoice(Int64 Id, String Originaldup, String Flag, String PrintFlag , char withaddress)
        {
            // Declared outside the try block so the catch block can close the reader if it is
            // still open when an exception is thrown.
            MySql.Data.MySqlClient.MySqlDataReader dtrpt = null;
            try
            {

                // Holds one record per result row, so an order with three item lines gives three
                // records that repeat the same header values. If the query finds no rows, this
                // list stays empty and is still passed to SaveTo_rpt_invoice.
                List<rpt_invoice> objrpt_invoice = new List<rpt_invoice>();

                // The reader runs on the class field cn, which other members of this partial class
                // share. Nothing in this method closes cn.
                cn = objCmp.ConnectForReader(0);

                String Query;

                Query = "";
                // OM.* and OT.* bring in every header and line column, which the loop below reads
                // by name. The five aliases give readable names to columns taken from the joined
                // lookup tables. account_master is joined three times under different aliases: C
                // for the customer, A for the agent and S for the sales account.
                Query += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, I.IM_ItemName  ItemName,I.IM_ItemAlias DisplayName,UM.UM_UnitCode UnitName  ,S.AM_AccName SalesAccName  ";
                Query += " from order_master OM  , order_transaction OT , items I, account_master C, account_master A,unit_master UM,account_master S ";
                // These are inner joins, so a line whose item, unit, customer, agent or sales
                // account has no matching row is left out of the result. An order that has none of
                // them yields no rows at all.
                Query += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid  ";
                Query += " and   OM.IM_CustId = C.AM_AccId   and UM.UM_Id = I.IM_UnitId and S.AM_AccId =   OM.IM_SalesAccID  ";

                // The order Id is added to the text as a number, and the lines are sorted by item
                // name, so the records are built in item-name order and not in the lines' IT_SrNo
                // order.
                MySql.Data.MySqlClient.MySqlCommand cmdrpt = new MySql.Data.MySqlClient.MySqlCommand(Query + " and   OM.IM_Id = " + Id + "    order BY I.IM_ItemName", cn);
                dtrpt = cmdrpt.ExecuteReader();

                // Each call to Read moves to the next joined row. The loop ends when Read returns
                // false.
                while (dtrpt.Read() == true)
                {
                    rpt_invoice objrpt = new rpt_invoice();

                    // A database NULL becomes "" through ToString, and Convert.ToInt64 or
                    // Convert.ToInt32 throws a FormatException on "". So any NULL in the numeric
                    // columns that have no guard sends control to the catch block, and nothing is
                    // saved.
                    objrpt.Id__IM_Id = Convert.ToInt64(dtrpt["IM_Id"].ToString());
                    // The MacId comes from the global settings for the current machine, not from
                    // the stored row.
                    objrpt.MacId__IM_MacId = oGlobal.MacId;
                    objrpt.RecordId__IM_RecId = Convert.ToInt32(dtrpt["IM_RecId"].ToString());
                    objrpt.UserId__IM_UserId = Convert.ToInt32(dtrpt["IM_UserId"].ToString());
                    // The record's Type is filled from the IM_Prefix column.
                    objrpt.Type__IM_Type = dtrpt["IM_Prefix"].ToString();
                    objrpt.InvNo__IM_InvNo = Convert.ToInt32(dtrpt["IM_InvNo"].ToString());
                    // The date columns are guarded, so an empty or NULL date leaves the record's
                    // date property at whatever value rpt_invoice gives it, and no exception is
                    // thrown.
                    if (dtrpt["IM_Date"] != null && dtrpt["IM_Date"].ToString() != "")
                    {
                        objrpt.Date__IM_Date = Convert.ToDateTime(dtrpt["IM_Date"].ToString());
                    }
                    objrpt.InvoiceNumber__IM_InvoiceNo = dtrpt["IM_InvoiceNo"].ToString();
                    if (dtrpt["IM_EntryDate"] != null && dtrpt["IM_EntryDate"].ToString() != "")
                    {
                        objrpt.EntryDate__IM_EntryDate = Convert.ToDateTime(dtrpt["IM_EntryDate"].ToString());
                    }
                    objrpt.OrderNo__IM_OrderNo = dtrpt["IM_OrderNo"].ToString();
                    if (dtrpt["IM_OrderDate"] != null && dtrpt["IM_OrderDate"].ToString() != "")
                    {
                        objrpt.OrderDate__IM_OrderDate = Convert.ToDateTime(dtrpt["IM_OrderDate"].ToString());
                    }
                    objrpt.ChallanNo__IM_ChallanNo = dtrpt["IM_ChallanNo"].ToString();
                    if (dtrpt["IM_ChallanDate"] != null && dtrpt["IM_ChallanDate"].ToString() != "")
                    {
                        objrpt.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dtrpt["IM_ChallanDate"].ToString());
                    }
                    objrpt.LRNo__IM_LRNo = dtrpt["IM_LRNo"].ToString();
                    if (dtrpt["IM_LRDate"] != null && dtrpt["IM_LRDate"].ToString() != "")
                    {
                        objrpt.LRDate__IM_LRDate = Convert.ToDateTime(dtrpt["IM_LRDate"].ToString());
                    }
                    objrpt.CustRefNo__IM_CustRefNo = dtrpt["IM_CustRefNo"].ToString();
                    objrpt.OtherRef__IM_OtherRef = dtrpt["IM_OtherRef"].ToString();
                    objrpt.BaleNo__IM_BaleNo = dtrpt["IM_BaleNo"].ToString();
                    objrpt.NoOfBale__IM_NoOfBale = dtrpt["IM_NoOfBale"].ToString();
                    objrpt.CashCredit__IM_CashCredit = dtrpt["IM_CashCredit"].ToString();
                    objrpt.PartyId__IM_CPartyId = Convert.ToInt32(dtrpt["IM_CPartyId"].ToString());
                    objrpt.CustomerId__IM_CustId = Convert.ToInt32(dtrpt["IM_CustId"].ToString());
                    // The printing address is read from the IM_SuppAdd column. The customer
                    // address further down comes from IM_CustAdd.
                    objrpt.PrintingAddress__IM_PrintingAddress = dtrpt["IM_SuppAdd"].ToString();
                    // SalesAccName is the name from the S join on IM_SalesAccID, not a column of
                    // order_master.
                    objrpt.SalesAccName__IM_SalesAccName = dtrpt["SalesAccName"].ToString();
                    if (dtrpt["IM_DeliverDate"] != null && dtrpt["IM_DeliverDate"].ToString() != "")
                    {
                        objrpt.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dtrpt["IM_DeliverDate"].ToString());
                    }
                    objrpt.CustomerAddress1__IM_CustAdd1 = dtrpt["IM_CustAdd"].ToString();
                    // PartyId is set here from IM_CPartyId again, with the same value as a few
                    // lines above.
                    objrpt.PartyId__IM_CPartyId = Convert.ToInt32(dtrpt["IM_CPartyId"].ToString());
                    objrpt.SuppPartyId__IM_SPartyId = Convert.ToInt32(dtrpt["IM_SPartyId"].ToString());
                    objrpt.SuppId__IM_SuppId = Convert.ToInt32(dtrpt["IM_SuppId"].ToString());
                    objrpt.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dtrpt["IM_SalesDrAccId"].ToString());
                    objrpt.AgentId__IM_AgentId = Convert.ToInt32(dtrpt["IM_AgentId"].ToString());
                    objrpt.SubAgentId__IM_SubAgentId = Convert.ToInt32(dtrpt["IM_SubAgentId"].ToString());
                    objrpt.HasteId__IM_HasteId = Convert.ToInt32(dtrpt["IM_HasteId"].ToString());
                    objrpt.TransportName__IM_Transport = dtrpt["IM_Transport"].ToString();
                    objrpt.From__IM_From = dtrpt["IM_From"].ToString();
                    objrpt.To__IM_To = dtrpt["IM_To"].ToString();
                    objrpt.DeliveryAt__IM_DeliveryAt = dtrpt["IM_DeliveryAt"].ToString();
                    objrpt.Freight__IM_Freight = dtrpt["IM_Freight"].ToString();
                    objrpt.Weight__IM_Weight = dtrpt["IM_Weight"].ToString();
                    objrpt.Courier__IM_Courier = dtrpt["IM_Courier"].ToString();
                    objrpt.Insurance__IM_Insurance = dtrpt["IM_Insurance"].ToString();
                    objrpt.Rno__IM_RNo = dtrpt["IM_Rno"].ToString();
                    objrpt.Remarks1__IM_Remarks1 = dtrpt["IM_Remarks1"].ToString();
                    objrpt.Remarks2__IM_Remarks2 = dtrpt["IM_Remarks2"].ToString();
                    objrpt.Remarks3__IM_Remarks3 = dtrpt["IM_Remarks3"].ToString();
                    objrpt.Note1__IM_Note1 = dtrpt["IM_Note1"].ToString();
                    objrpt.Note2__IM_Note2 = dtrpt["IM_Note2"].ToString();
                    objrpt.Note3__IM_Note3 = dtrpt["IM_Note3"].ToString();
                    objrpt.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtrpt["IM_TotalAmt01"].ToString());
                    objrpt.Charges01Desc__IM_Charges01Desc = dtrpt["IM_Charges01Desc"].ToString();
                    // The percentage columns are kept as text, unlike the amounts, which are
                    // converted to double.
                    objrpt.Charges01Perc__IM_Charges01Perc = dtrpt["IM_Charges01Perc"].ToString();
                    objrpt.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtrpt["IM_Charges01Amt"].ToString());            
                    objrpt.Charges02Desc__IM_Charges02Desc = dtrpt["IM_Charges02Desc"].ToString();
                    objrpt.Charges02Perc__IM_Charges02Perc = dtrpt["IM_Charges02Perc"].ToString();
                    objrpt.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtrpt["IM_Charges02Amt"].ToString());
                    objrpt.Charges03Desc__IM_Charges03Desc = dtrpt["IM_Charges03Desc"].ToString();
                    objrpt.Charges03Perc__IM_Charges03Perc = dtrpt["IM_Charges03Perc"].ToString();
                    objrpt.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtrpt["IM_Charges03Amt"].ToString());
                    objrpt.Charges04Desc__IM_Charges04Desc = dtrpt["IM_Charges04Desc"].ToString();
                    objrpt.Charges04Perc__IM_Charges04Perc = dtrpt["IM_Charges04Perc"].ToString();
                    objrpt.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtrpt["IM_Charges04Amt"].ToString());
                    objrpt.Charges05Desc__IM_Charges05Desc = dtrpt["IM_Charges05Desc"].ToString();
                    objrpt.Charges05Perc__IM_Charges05Perc = dtrpt["IM_Charges05Perc"].ToString();
                    objrpt.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtrpt["IM_Charges05Amt"].ToString());
                    objrpt.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtrpt["IM_TotalAmt02"].ToString());
                    objrpt.Tax01Desc__IM_Tax01Desc = dtrpt["IM_Tax01Desc"].ToString();
                    objrpt.Tax01Perc__IM_Tax01Perc = dtrpt["IM_Tax01Perc"].ToString();
                    objrpt.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtrpt["IM_Tax01Amt"].ToString());
                    objrpt.Tax02Desc__IM_Tax02Desc = dtrpt["IM_Tax02Desc"].ToString();
                    objrpt.Tax02Perc__IM_Tax02Perc = dtrpt["IM_Tax02Perc"].ToString();
                    objrpt.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtrpt["IM_Tax02Amt"].ToString());
                    objrpt.Tax03Des__IM_Tax03Desc = dtrpt["IM_Tax03Desc"].ToString();
                    // This plain copy of the Tax03 rate is the printed value only when the text is
                    // shorter than six characters. Longer values are reformatted just below.
                    objrpt.Tax03Perc__IM_Tax03Perc = dtrpt["IM_Tax03Perc"].ToString();
                    // The printed Tax03 rate is cut from the stored text. The code drops the last
                    // 4 characters, then keeps what follows the first comma found at index 2 or
                    // later, and adds "@ " before it and "%" after it. For a 14-character value
                    // whose first such comma is at index 5, the code keeps characters 0 to 9, then
                    // characters 6 to 9. If no comma is found, IndexOf returns -1 and the whole
                    // shortened text is kept. A value shorter than six characters keeps its raw
                    // text.
                    String Value= dtrpt["IM_Tax03Perc"].ToString();
                    int Len = 0;
                    Len = Value.Length;
                    if (Len >= 6)
                    {
                        Value = Value.Substring(0,Len-4);
                        int I = Value.IndexOf(",", 2);
                        Len = Value.Length - I;
                        Value = Value.Substring(I + 1, Len - 1);
                        objrpt.Tax03Perc__IM_Tax03Perc = "@ " + Value + "%";
                    }
                    // The Tax03 amount is read as a number directly. The text changes made just
                    // above only affect the rate.
                    objrpt.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtrpt["IM_Tax03Amt"].ToString());
                    
                    // The Tax04 and Tax05 rates, and all other tax rates, are copied as stored
                    // without the reformatting that Tax03 gets.
                    objrpt.Tax04Desc__IM_Tax04Desc = dtrpt["IM_Tax04Desc"].ToString();
                    objrpt.Tax04Perc__IM_Tax04Perc = dtrpt["IM_Tax04Perc"].ToString();
                    objrpt.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtrpt["IM_Tax04Amt"].ToString());
                    objrpt.Tax05Desc__IM_Tax05Desc = dtrpt["IM_Tax05Desc"].ToString();
                    objrpt.Tax05Perc__IM_Tax05Perc = dtrpt["IM_Tax05Perc"].ToString();
                    objrpt.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtrpt["IM_Tax05Amt"].ToString());
                    objrpt.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtrpt["IM_TotalAmt03"].ToString());
                    objrpt.Charges06Desc__IM_Charges06Desc = dtrpt["IM_Charges06Desc"].ToString();
                    objrpt.Charges06Perc__IM_Charges06Perc = dtrpt["IM_Charges06Perc"].ToString();
                    objrpt.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtrpt["IM_Charges06Amt"].ToString());
                    objrpt.Charges07Desc__IM_Charges07Desc = dtrpt["IM_Charges07Desc"].ToString();
                    objrpt.Charges07Perc__IM_Charges07Perc = dtrpt["IM_Charges07Perc"].ToString();
                    objrpt.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtrpt["IM_Charges07Amt"].ToString());
                    objrpt.Charges08Desc__IM_Charges08Desc = dtrpt["IM_Charges08Desc"].ToString();
                    objrpt.Charges08Perc__IM_Charges08Perc = dtrpt["IM_Charges08Perc"].ToString();
                    objrpt.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtrpt["IM_Charges08Amt"].ToString());
                    objrpt.Charges09Desc__IM_Charges09Desc = dtrpt["IM_Charges09Desc"].ToString();
                    objrpt.Charges09Perc__IM_Charges09Perc = dtrpt["IM_Charges09Perc"].ToString();
                    objrpt.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtrpt["IM_Charges09Amt"].ToString());
                    objrpt.Charges10Desc__IM_Charges10Desc = dtrpt["IM_Charges10Desc"].ToString();
                    objrpt.Charges10Perc__IM_Charges10Perc = dtrpt["IM_Charges10Perc"].ToString();
                    objrpt.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtrpt["IM_Charges10Amt"].ToString());
                    objrpt.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtrpt["IM_TotalAmt04"].ToString());
                    objrpt.tax06Desc__IM_Tax06Desc = dtrpt["IM_Tax06Desc"].ToString();
                    objrpt.Tax06Perc__IM_Tax06Perc = dtrpt["IM_Tax06Perc"].ToString();
                    objrpt.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtrpt["IM_Tax06Amt"].ToString());
                    objrpt.tax07Desc__IM_Tax07Desc = dtrpt["IM_Tax07Desc"].ToString();
                    objrpt.Tax07Perc__IM_Tax07Perc = dtrpt["IM_Tax07Perc"].ToString();
                    objrpt.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtrpt["IM_Tax07Amt"].ToString());
                    objrpt.tax08Desc__IM_Tax08Desc = dtrpt["IM_Tax08Desc"].ToString();
                    objrpt.Tax08Perc__IM_Tax08Perc = dtrpt["IM_Tax08Perc"].ToString();
                    objrpt.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtrpt["IM_Tax08Amt"].ToString());
                    objrpt.tax09Desc__IM_Tax09Desc = dtrpt["IM_Tax09Desc"].ToString();
                    objrpt.Tax09Perc__IM_Tax09Perc = dtrpt["IM_Tax09Perc"].ToString();
                    objrpt.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtrpt["IM_Tax09Amt"].ToString());
                    objrpt.tax10Desc__IM_Tax10Desc = dtrpt["IM_Tax10Desc"].ToString();
                    objrpt.Tax10Perc__IM_Tax10Perc = dtrpt["IM_Tax10Perc"].ToString();
                    objrpt.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtrpt["IM_Tax10Amt"].ToString());
                    objrpt.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtrpt["IM_TotalAmt05"].ToString());
                    objrpt.Charges11Desc__IM_Charges11Desc = dtrpt["IM_Charges11Desc"].ToString();
                    objrpt.Charges11Perc__IM_Charges11Perc = dtrpt["IM_Charges11Perc"].ToString();
                    objrpt.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtrpt["IM_Charges11Amt"].ToString());
                    objrpt.Charges12Desc__IM_Charges12Desc = dtrpt["IM_Charges12Desc"].ToString();
                    objrpt.Charges12Perc__IM_Charges12Perc = dtrpt["IM_Charges12Perc"].ToString();
                    objrpt.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtrpt["IM_Charges12Amt"].ToString());
                    objrpt.Charges13Desc__IM_Charges13Desc = dtrpt["IM_Charges13Desc"].ToString();
                    objrpt.Charges13Perc__IM_Charges13Perc = dtrpt["IM_Charges13Perc"].ToString();
                    objrpt.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtrpt["IM_Charges13Amt"].ToString());
                    objrpt.Charges14Desc__IM_Charges14Desc = dtrpt["IM_Charges14Desc"].ToString();
                    objrpt.Charges14Perc__IM_Charges14Perc = dtrpt["IM_Charges14Perc"].ToString();
                    objrpt.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtrpt["IM_Charges14Amt"].ToString());
                    objrpt.Charges15Desc__IM_Charges15Desc = dtrpt["IM_Charges15Desc"].ToString();
                    objrpt.Charges15Perc__IM_Charges15Perc = dtrpt["IM_Charges15Perc"].ToString();
                    objrpt.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtrpt["IM_Charges15Amt"].ToString());
                    objrpt.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtrpt["IM_TotalAmt06"].ToString());
                    // The round-off and the bill amount are read as stored. No total is
                    // recalculated from the charges and taxes.
                    objrpt.RoundOff__IM_RndOff = Convert.ToDouble(dtrpt["IM_RndOff"].ToString());
                    objrpt.BillAmt__IM_BillAmt = Convert.ToDouble(dtrpt["IM_BillAmt"].ToString());
                    objrpt.AddInStock__IM_AddInStock = dtrpt["IM_AddInStock"].ToString();
                    // VoucherId is read as a 64-bit value, like the two Id columns.
                    objrpt.VoucherId__IM_VoucherId = Convert.ToInt64(dtrpt["IM_VoucherId"].ToString());
                    // PymtDays has no guard, so an empty value throws here. NetPymtDays, further
                    // down, is guarded.
                    objrpt.PymtDays__IM_PymtDays = Convert.ToInt32(dtrpt["IM_PymtDays"].ToString());
                    objrpt.PaymentRemarks__IM_PaymentRemarks = dtrpt["IM_PaymentRemarks"].ToString();
                    // ChallanIds is set only when the column has text. Otherwise the record keeps
                    // its default.
                    if (dtrpt["IM_ChallanIds"] != null && dtrpt["IM_ChallanIds"].ToString() != "")
                    {
                        objrpt.ChallanId__IM_ChallanIds = dtrpt["IM_ChallanIds"].ToString();
                    }
                    objrpt.Paid__IM_Paid = dtrpt["IM_Paid"].ToString();
                    objrpt.Cleared__IM_Cleared = dtrpt["IM_Cleared"].ToString();
                    // From here the values come from the order_transaction columns of this row, so
                    // they differ from record to record while the header values above repeat.
                    objrpt.Id__IT_Id = Convert.ToInt64(dtrpt["IT_Id"].ToString());
                    objrpt.SrNo__IT_SrNo = Convert.ToInt32(dtrpt["IT_SrNo"].ToString());
                    objrpt.ItemId__IT_ItemId = Convert.ToInt32(dtrpt["IT_ItemId"].ToString());
                    objrpt.Pcs__IT_Pcs = Convert.ToDouble(dtrpt["IT_Pcs"].ToString());
                    objrpt.Cut__IT_Cut = Convert.ToDouble(dtrpt["IT_Cut"].ToString());
                    objrpt.Mtrs__IT_Mtrs = Convert.ToDouble(dtrpt["IT_Mtrs"].ToString());
                    objrpt.RateType__IT_RateType = dtrpt["IT_RateType"].ToString();
                    objrpt.StockQty__IT_StockQty = Convert.ToDouble(dtrpt["IT_StockQty"].ToString());
                    objrpt.InvQty__IT_InvQty = Convert.ToDouble(dtrpt["IT_InvQty"].ToString());
                    objrpt.Rate__IT_Rate = Convert.ToDouble(dtrpt["IT_Rate"].ToString());
                    objrpt.SubTotal__IT_SubTotal = Convert.ToDouble(dtrpt["IT_SubTotal"].ToString());
                    objrpt.Desc1__IT_Desc1 = dtrpt["IT_Desc1"].ToString();
                    objrpt.Desc2__IT_Desc2 = dtrpt["IT_Desc2"].ToString();
                    objrpt.Desc3__IT_Desc3 = dtrpt["IT_Desc3"].ToString();
                    objrpt.Desc4__IT_Desc4 = dtrpt["IT_Desc4"].ToString();
                    objrpt.Remark1__IT_Remark1 = dtrpt["IT_Remark1"].ToString();
                    objrpt.Remark2__IT_Remark2 = dtrpt["IT_Remark2"].ToString();
                    objrpt.Remark3__IT_Remark3 = dtrpt["IT_Remark3"].ToString();
                    objrpt.Remark4__IT_Remark4 = dtrpt["IT_Remark4"].ToString();
                    objrpt.Extra1__IT_Extra1 = dtrpt["IT_Extra1"].ToString();
                    objrpt.Extra2__IT_Extra2 = dtrpt["IT_Extra2"].ToString();
                    objrpt.Extra3__IT_Extra3 = dtrpt["IT_Extra3"].ToString();
                    objrpt.StockRemarks__IT_StockRemarks = dtrpt["IT_StockRemarks"].ToString();
                    // RefId is converted to double, unlike the other id columns, which are
                    // integers.
                    objrpt.RefId__IT_refId = Convert.ToDouble(dtrpt["IT_RefId"].ToString());
                    objrpt.RefType__IT_RefType = dtrpt["IT_RefType"].ToString();
                    objrpt.Cleared__IT_Cleared = dtrpt["IT_CLeared"].ToString();
                    objrpt.ManualClear__IT_ManualCLeared = dtrpt["IT_ManualCLeared"].ToString();
                    // DiscPer is optional: an empty value leaves the property at its default
                    // instead of throwing.
                    if (dtrpt["IM_DiscPer"] != null && dtrpt["IM_DiscPer"].ToString() != "")
                    {
                        objrpt.DiscPer__IM_DiscPer = Convert.ToDouble(dtrpt["IM_DiscPer"].ToString());
                    }
                     // PymtDays is set again from the same column, so an empty IM_PymtDays would
                     // already have thrown at the first assignment.
                     objrpt.PymtDays__IM_PymtDays = Convert.ToInt32(dtrpt["IM_PymtDays"].ToString()); 
                    if (dtrpt["IM_NetPymtDays"] != null && dtrpt["IM_NetPymtDays"].ToString() != "")
                    {
                        objrpt.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dtrpt["IM_NetPymtDays"].ToString());
                    }
                    // Extra4 is not read from IT_Extra4. It receives the unit code taken from
                    // unit_master through the item's unit id.
                    objrpt.Extra4__IT_Extra4 = dtrpt["UnitName"].ToString();
                    Weldano.AmiGridView nn = new Weldano.AmiGridView();
                    // The amount in words is built from BillAmt after it has been parsed above,
                    // with " only /-" appended. For example, a bill amount of 1500 gives the
                    // CurrencyToWord text for 1500 followed by " only /-".
                    String str = Weldano.AmiGridView.CurrencyToWord(objrpt.BillAmt__IM_BillAmt, "");
                    objrpt.BillAmountInWords__IM_BillAountInWords = str + " only /-";
                    objrpt.CustomerName__IM_CustName = dtrpt["CustName"].ToString();
                    objrpt.AgentName__IM_AgentName = dtrpt["AgentName"].ToString();
                    objrpt.ItemName__IT_ItemName = dtrpt["ItemName"].ToString();
                    // Desc4 was first set from IT_Desc4 and is now replaced by the item's alias
                    // (IM_ItemAlias), so the item alias is the value that is kept.
                    objrpt.Desc4__IT_Desc4 = dtrpt["DisplayName"].ToString();
                    // The withaddress character is stored in the Visible property unchanged.
                    objrpt.Visible__IM_Visible = withaddress;
                    // The comparison is exact and case-sensitive. Only a PrintFlag of "Challan"
                    // makes the caller's Flag replace the stored Remarks3. Any other PrintFlag
                    // keeps the database value.
                    if (PrintFlag == "Challan")
                    {
                        objrpt.Remarks3__IM_Remarks3 = Flag;
                    }
                    // The caller's Originaldup and PrintFlag go onto every record, so all rows of
                    // one print share them.
                    objrpt.OriinalDuplicate__IM_OriginalDup = Originaldup;
                    objrpt.InvoiceType__IM_InvoiceType = PrintFlag;
                    // Only the exact text "Credit" chooses the debit memo title. "credit", an
                    // empty value or any other text gives the cash memo title.
                    if (objrpt.CashCredit__IM_CashCredit == "Credit")
                    {
                        objrpt.CashCreditMemo__IM_CashCreditMemo = "D E B I T - M E M O";
                    }
                    else
                    {
                        objrpt.CashCreditMemo__IM_CashCreditMemo = "C A S H - M E M O";
                    }

                    // The record is added only after all of its fields have been set. A conversion
                    // failure on any row throws before the list is saved, so no part of the order
                    // is saved.
                    objrpt_invoice.Add(objrpt);
                 
                }
                // The reader is closed before saving. A MySQL connection allows only one open
                // reader at a time, so this frees cn for any further command on it.
                dtrpt.Close();
                // The list is saved only when every row converted without error. PrintFlag is
                // passed on with it, and an exception thrown during the save is caught by the same
                // handler below.
                SaveTo_rpt_invoice(objrpt_invoice, PrintFlag);
            }
            catch (Exception Err)
            {
                // The reader may already be closed if the failure happened during the save, so it
                // is closed here only if it is still open.
                if (dtrpt != null && !dtrpt.IsClosed) dtrpt.Close();
                // The message gives the runtime class name, the current method name, the exception
                // message and its source, separated by "~" and ":". This makes each logged line
                // show where the error came from.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                // A modal message box stops the calling thread until the user dismisses it, and
                // only then is the message written to the log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
            
   
}
