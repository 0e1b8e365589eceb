/*
 * Copies one order into the rpt_invoice report table, one report row per transaction line, and
 * returns the order's IM_Note3 text. A single joined query reads the order header, its lines and
 * the names, cities, tax and PAN numbers of the customer, supplier and agent. Each row becomes an
 * rpt_invoice that carries both header and line values, and the whole list goes to
 * SaveTo_rpt_invoice. When the returned note is exactly "ADVANCE", the order's rpt_vouchers rows
 * are rebuilt through ObjPYMTAgencyDL and, if any were written, retyped to "OA". Every call here
 * shares the class field cn, which is reassigned at each stage, and the reader has to be closed
 * before the next command runs on a connection.
 */
#region Namespace
using LorraTor;
using ABM6_Reference.DataLayer;
using ABM6_Voucher.Defination;
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher;
using Weldano;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ABM6_Quote.Defination;
using ABM6_Account.DataLayer;
using ABM6_Account.Defination;
using System.Windows.Forms;

#endregion

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
/// <summary>
        /// InsertData_FromOrder_Torpt_invoice :  Insert Data From Order to rpt_invoice Table 
        /// </summary>
        /// 

        public string InsertData_FromOrder_Torpt_invoice(Int64 Id)
        {
            // Declared outside the try block so the catch handler can still close a reader that
            // was left open when a row failed to convert.
            MySqlDataReader reader6 = null;
            try
            {
                // Holds IM_Note3 from the last row read. It becomes the return value and decides
                // the ADVANCE branch below. If the query returns no rows it stays "", so the
                // caller gets an empty string instead of null.
                string  Remarks="";
                List<rpt_invoice> rpt_invoiceList = new List<rpt_invoice>();

                // The connection goes into the shared field cn, and the command below runs on it.
                // Later stages overwrite cn with fresh connections from the same call.
                cn = objCmp.ConnectForReader(0);
                string l_Sql6 = "";
                // OM.* and OT.* bring in every header and line column, which the loop reads by
                // their own names. The aliased columns (AgentName, CustName, SuppName, ItemName,
                // UnitName, SCity, TinNo, CustTinNo, PanNo, CustPanNo) are read by alias. AD is
                // the supplier's account_detail row and AD1 is the customer's.
                l_Sql6 += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, S.Am_AccName SuppName,I.IM_ItemName  ItemName,UM.UM_UnitCode UnitName, AD.AD_City SCity,  AD.AD_CGSTNo TinNo,AD1.AD_CGSTNo CustTinNo, AD.AD_PanNo PanNo,AD1.AD_PanNo CustPanNo ";
                l_Sql6 += " from order_master OM  , order_transaction OT , items I, account_master C, account_master S, account_master A,unit_master UM,account_detail AD ,account_detail AD1  ";
                // Every join is an inner join written in the WHERE clause, so a line is dropped
                // when any related row is missing. For example, an order with three lines where
                // one item's IM_UnitId has no unit_master row yields only two report rows. An
                // order whose customer has no account_detail row yields none.
                l_Sql6 += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid   and AD.AD_AccId=OM.IM_SuppId  and   OM.IM_CustId = AD1.AD_AccId";
                l_Sql6 += " and   OM.IM_CustId = C.AM_AccId and   OM.IM_SuppId = S.AM_AccID and UM.UM_Id = I.IM_UnitId  ";
              
                // for Detail data Base
                l_Sql6 = l_Sql6 + " and   OM.IM_Id = " + Id + "  ";
                // Runs on cn, which was opened just above. The Id is already built into the SQL
                // text.
                MySqlCommand cmd6 = new MySqlCommand(l_Sql6, cn);
                reader6 = cmd6.ExecuteReader();
                rpt_invoice objInv6;


                // Each result row is one order_transaction line with the full header repeated, so
                // every rpt_invoice object carries the header values plus the values of that one
                // line.
                while (reader6.Read())
                {
                  
                     objInv6 = new rpt_invoice();

                    // Numeric columns are converted through ToString. A DBNull gives "", and
                    // Convert.ToInt64("") throws a FormatException, so any NULL in an unguarded
                    // numeric column abandons the whole order in the catch handler and the method
                    // returns null.
                    objInv6.Id__IM_Id = Convert.ToInt64(reader6["IM_Id"].ToString());


                    // The machine id comes from the running program's global state, not from the
                    // order row, so the report rows are stamped with the machine that built them.
                    objInv6.MacId__IM_MacId = oGlobal.MacId;
                    objInv6.RecordId__IM_RecId = Convert.ToInt32(reader6["IM_RecId"].ToString());
                    objInv6.UserId__IM_UserId = Convert.ToInt32(reader6["IM_UserId"].ToString());
                    objInv6.Type__IM_Type = reader6["IM_Type"].ToString();
                    objInv6.InvNo__IM_InvNo = Convert.ToInt32(reader6["IM_InvNo"].ToString());


                    // Date columns are guarded: a NULL reads as "", so the conversion is skipped
                    // and the property keeps whatever default rpt_invoice gives it.
                    if (reader6["IM_Date"] != null && reader6["IM_Date"].ToString() != "")
                    {
                        objInv6.Date__IM_Date = Convert.ToDateTime(reader6["IM_Date"].ToString());
                    }

                    objInv6.InvoiceNumber__IM_InvoiceNo = reader6["IM_InvoiceNo"].ToString();


                    if (reader6["IM_EntryDate"] != null && reader6["IM_EntryDate"].ToString() != "")
                    {
                        objInv6.EntryDate__IM_EntryDate = Convert.ToDateTime(reader6["IM_EntryDate"].ToString());
                    }


                    objInv6.OrderNo__IM_OrderNo = reader6["IM_OrderNo"].ToString();



                    if (reader6["IM_OrderDate"] != null && reader6["IM_OrderDate"].ToString() != "")
                    {
                        objInv6.OrderDate__IM_OrderDate = Convert.ToDateTime(reader6["IM_OrderDate"].ToString());
                    }

                    objInv6.ChallanNo__IM_ChallanNo = reader6["IM_ChallanNo"].ToString();


                    if (reader6["IM_ChallanDate"] != null && reader6["IM_ChallanDate"].ToString() != "")
                    {
                        objInv6.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader6["IM_ChallanDate"].ToString());
                    }

                  

                    objInv6.LRNo__IM_LRNo = reader6["IM_LRNo"].ToString();


                    if (reader6["IM_LRDate"] != null && reader6["IM_LRDate"].ToString() != "")
                    {
                        objInv6.LRDate__IM_LRDate = Convert.ToDateTime(reader6["IM_LRDate"].ToString());
                    }

                    objInv6.CustRefNo__IM_CustRefNo = reader6["IM_CustRefNo"].ToString();
                    objInv6.OtherRef__IM_OtherRef = reader6["IM_OtherRef"].ToString();
                    objInv6.BaleNo__IM_BaleNo = reader6["IM_BaleNo"].ToString();
                    objInv6.NoOfBale__IM_NoOfBale = reader6["IM_NoOfBale"].ToString();

                    objInv6.CashCredit__IM_CashCredit = reader6["IM_CashCredit"].ToString();


                    // Party, customer, supplier, sales account and agent ids are converted with
                    // Convert.ToInt32, so a NULL in any of them, or a value above Int32.MaxValue,
                    // fails the whole call.
                    objInv6.PartyId__IM_CPartyId = Convert.ToInt32(reader6["IM_CPartyId"].ToString());
                    objInv6.CustomerId__IM_CustId = Convert.ToInt32(reader6["IM_CustId"].ToString());
                    objInv6.CustomerAddress1__IM_CustAdd1 = reader6["IM_CustAdd"].ToString();
                    objInv6.PartyId__IM_CPartyId = Convert.ToInt32(reader6["IM_CPartyId"].ToString());
                    objInv6.SuppPartyId__IM_SPartyId = Convert.ToInt32(reader6["IM_SPartyId"].ToString());

                    objInv6.SuppId__IM_SuppId = Convert.ToInt32(reader6["IM_SuppId"].ToString());
                    objInv6.PrintingAddress__IM_PrintingAddress = reader6["IM_SuppAdd"].ToString();

                    objInv6.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader6["IM_SalesDrAccId"].ToString());

                    objInv6.AgentId__IM_AgentId = Convert.ToInt32(reader6["IM_AgentId"].ToString());
                    objInv6.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader6["IM_SubAgentId"].ToString());

                    objInv6.HasteId__IM_HasteId = Convert.ToInt32(reader6["IM_HasteId"].ToString());
                    objInv6.TransportName__IM_Transport = reader6["IM_Transport"].ToString();


                    objInv6.From__IM_From = reader6["IM_From"].ToString();
                    objInv6.To__IM_To = reader6["IM_To"].ToString();
                    objInv6.DeliveryAt__IM_DeliveryAt = reader6["IM_DeliveryAt"].ToString();
                    // Freight, weight, courier and insurance are copied as text, so NULL becomes
                    // "" here instead of raising an error.
                    objInv6.Freight__IM_Freight = reader6["IM_Freight"].ToString();
                    objInv6.Weight__IM_Weight = reader6["IM_Weight"].ToString();
                    objInv6.Courier__IM_Courier = reader6["IM_Courier"].ToString();
                    objInv6.Insurance__IM_Insurance = reader6["IM_Insurance"].ToString();
                    objInv6.Rno__IM_RNo = reader6["IM_Rno"].ToString();


                    objInv6.Remarks1__IM_Remarks1 = reader6["IM_Remarks1"].ToString();
                    objInv6.Remarks2__IM_Remarks2 = reader6["IM_Remarks2"].ToString();
                    objInv6.Remarks3__IM_Remarks3 = reader6["IM_Remarks3"].ToString();
                    objInv6.Note1__IM_Note1 = reader6["IM_Note1"].ToString();
                    objInv6.Note2__IM_Note2 = reader6["IM_Note2"].ToString();
                    objInv6.Note3__IM_Note3 = reader6["IM_Note3"].ToString();
                    Remarks = objInv6.Note3__IM_Note3;
                    objInv6.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(reader6["IM_TotalAmt01"].ToString());

                    objInv6.Charges01Desc__IM_Charges01Desc = reader6["IM_Charges01Desc"].ToString();
                    objInv6.Charges01Perc__IM_Charges01Perc = reader6["IM_Charges01Perc"].ToString();
                    objInv6.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(reader6["IM_Charges01Amt"].ToString());
                    objInv6.Charges02Desc__IM_Charges02Desc = reader6["IM_Charges02Desc"].ToString();
                    objInv6.Charges02Perc__IM_Charges02Perc = reader6["IM_Charges02Perc"].ToString();
                    objInv6.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(reader6["IM_Charges02Amt"].ToString());
                    objInv6.Charges03Desc__IM_Charges03Desc = reader6["IM_Charges03Desc"].ToString();
                    objInv6.Charges03Perc__IM_Charges03Perc = reader6["IM_Charges03Perc"].ToString();
                    objInv6.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(reader6["IM_Charges03Amt"].ToString());
                    objInv6.Charges04Desc__IM_Charges04Desc = reader6["IM_Charges04Desc"].ToString();
                    objInv6.Charges04Perc__IM_Charges04Perc = reader6["IM_Charges04Perc"].ToString();
                    objInv6.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(reader6["IM_Charges04Amt"].ToString());
                    objInv6.Charges05Desc__IM_Charges05Desc = reader6["IM_Charges05Desc"].ToString();
                    objInv6.Charges05Perc__IM_Charges05Perc = reader6["IM_Charges05Perc"].ToString();
                    objInv6.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(reader6["IM_Charges05Amt"].ToString());

                    // The amounts come in blocks of charges and taxes (charges 01 to 05, taxes 01
                    // to 05, charges 06 to 10, taxes 06 to 10, charges 11 to 15), each block
                    // followed by its own stored total. Every figure is copied as stored and none
                    // is recomputed here.
                    objInv6.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(reader6["IM_TotalAmt02"].ToString());

                    objInv6.Tax01Desc__IM_Tax01Desc = reader6["IM_Tax01Desc"].ToString();
                    objInv6.Tax01Perc__IM_Tax01Perc = reader6["IM_Tax01Perc"].ToString();
                    objInv6.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(reader6["IM_Tax01Amt"].ToString());
                    objInv6.Tax02Desc__IM_Tax02Desc = reader6["IM_Tax02Desc"].ToString();
                    objInv6.Tax02Perc__IM_Tax02Perc = reader6["IM_Tax02Perc"].ToString();
                    objInv6.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(reader6["IM_Tax02Amt"].ToString());
                    objInv6.Tax03Des__IM_Tax03Desc = reader6["IM_Tax03Desc"].ToString();
                    objInv6.Tax03Perc__IM_Tax03Perc = reader6["IM_Tax03Perc"].ToString();
                    objInv6.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader6["IM_Tax03Amt"].ToString());
                    objInv6.Tax04Desc__IM_Tax04Desc = reader6["IM_Tax04Desc"].ToString();
                    objInv6.Tax04Perc__IM_Tax04Perc = reader6["IM_Tax04Perc"].ToString();
                    objInv6.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(reader6["IM_Tax04Amt"].ToString());
                    objInv6.Tax05Desc__IM_Tax05Desc = reader6["IM_Tax05Desc"].ToString();
                    objInv6.Tax05Perc__IM_Tax05Perc = reader6["IM_Tax05Perc"].ToString();
                    objInv6.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(reader6["IM_Tax05Amt"].ToString());

                    objInv6.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(reader6["IM_TotalAmt03"].ToString());

                    objInv6.Charges06Desc__IM_Charges06Desc = reader6["IM_Charges06Desc"].ToString();
                    objInv6.Charges06Perc__IM_Charges06Perc = reader6["IM_Charges06Perc"].ToString();
                    objInv6.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader6["IM_Charges06Amt"].ToString());
                    objInv6.Charges07Desc__IM_Charges07Desc = reader6["IM_Charges07Desc"].ToString();
                    objInv6.Charges07Perc__IM_Charges07Perc = reader6["IM_Charges07Perc"].ToString();
                    objInv6.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader6["IM_Charges07Amt"].ToString());
                    objInv6.Charges08Desc__IM_Charges08Desc = reader6["IM_Charges08Desc"].ToString();
                    objInv6.Charges08Perc__IM_Charges08Perc = reader6["IM_Charges08Perc"].ToString();
                    objInv6.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader6["IM_Charges08Amt"].ToString());
                    objInv6.Charges09Desc__IM_Charges09Desc = reader6["IM_Charges09Desc"].ToString();
                    objInv6.Charges09Perc__IM_Charges09Perc = reader6["IM_Charges09Perc"].ToString();
                    objInv6.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader6["IM_Charges09Amt"].ToString());
                    objInv6.Charges10Desc__IM_Charges10Desc = reader6["IM_Charges10Desc"].ToString();
                    objInv6.Charges10Perc__IM_Charges10Perc = reader6["IM_Charges10Perc"].ToString();
                    objInv6.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader6["IM_Charges10Amt"].ToString());

                    objInv6.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader6["IM_TotalAmt04"].ToString());

                    objInv6.tax06Desc__IM_Tax06Desc = reader6["IM_Tax06Desc"].ToString();
                    objInv6.Tax06Perc__IM_Tax06Perc = reader6["IM_Tax06Perc"].ToString();
                    objInv6.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(reader6["IM_Tax06Amt"].ToString());
                    objInv6.tax07Desc__IM_Tax07Desc = reader6["IM_Tax07Desc"].ToString();
                    objInv6.Tax07Perc__IM_Tax07Perc = reader6["IM_Tax07Perc"].ToString();
                    objInv6.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(reader6["IM_Tax07Amt"].ToString());
                    objInv6.tax08Desc__IM_Tax08Desc = reader6["IM_Tax08Desc"].ToString();
                    objInv6.Tax08Perc__IM_Tax08Perc = reader6["IM_Tax08Perc"].ToString();
                    objInv6.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(reader6["IM_Tax08Amt"].ToString());
                    objInv6.tax09Desc__IM_Tax09Desc = reader6["IM_Tax09Desc"].ToString();
                    objInv6.Tax09Perc__IM_Tax09Perc = reader6["IM_Tax09Perc"].ToString();
                    objInv6.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(reader6["IM_Tax09Amt"].ToString());
                    objInv6.tax10Desc__IM_Tax10Desc = reader6["IM_Tax10Desc"].ToString();
                    objInv6.Tax10Perc__IM_Tax10Perc = reader6["IM_Tax10Perc"].ToString();
                    objInv6.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(reader6["IM_Tax10Amt"].ToString());

                    objInv6.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(reader6["IM_TotalAmt05"].ToString());

                    objInv6.Charges11Desc__IM_Charges11Desc = reader6["IM_Charges11Desc"].ToString();
                    objInv6.Charges11Perc__IM_Charges11Perc = reader6["IM_Charges11Perc"].ToString();
                    objInv6.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(reader6["IM_Charges11Amt"].ToString());
                    objInv6.Charges12Desc__IM_Charges12Desc = reader6["IM_Charges12Desc"].ToString();
                    objInv6.Charges12Perc__IM_Charges12Perc = reader6["IM_Charges12Perc"].ToString();
                    objInv6.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(reader6["IM_Charges12Amt"].ToString());
                    objInv6.Charges13Desc__IM_Charges13Desc = reader6["IM_Charges13Desc"].ToString();
                    objInv6.Charges13Perc__IM_Charges13Perc = reader6["IM_Charges13Perc"].ToString();
                    objInv6.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(reader6["IM_Charges13Amt"].ToString());
                    objInv6.Charges14Desc__IM_Charges14Desc = reader6["IM_Charges14Desc"].ToString();
                    objInv6.Charges14Perc__IM_Charges14Perc = reader6["IM_Charges14Perc"].ToString();
                    objInv6.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(reader6["IM_Charges14Amt"].ToString());
                    objInv6.Charges15Desc__IM_Charges15Desc = reader6["IM_Charges15Desc"].ToString();
                    objInv6.Charges15Perc__IM_Charges15Perc = reader6["IM_Charges15Perc"].ToString();
                    objInv6.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(reader6["IM_Charges15Amt"].ToString());

                    objInv6.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(reader6["IM_TotalAmt06"].ToString());

                    // Round-off and bill amount are copied as stored. The bill amount is also the
                    // input for the amount in words below.
                    objInv6.RoundOff__IM_RndOff = Convert.ToDouble(reader6["IM_RndOff"].ToString());
                    objInv6.BillAmt__IM_BillAmt = Convert.ToDouble(reader6["IM_BillAmt"].ToString());
                    objInv6.AddInStock__IM_AddInStock = reader6["IM_AddInStock"].ToString();
                    // The voucher id is read as Int64, while most other ids here are Int32.
                    objInv6.VoucherId__IM_VoucherId = Convert.ToInt64(reader6["IM_VoucherId"].ToString());
                    objInv6.PymtDays__IM_PymtDays = Convert.ToInt32(reader6["IM_PymtDays"].ToString());
                    objInv6.PaymentRemarks__IM_PaymentRemarks = reader6["IM_PaymentRemarks"].ToString();
                    // Challan ids are guarded, so a NULL or empty value leaves the property at its
                    // default instead of "".
                    if (reader6["IM_ChallanIds"] != null && reader6["IM_ChallanIds"].ToString() != "")
                    {
                        objInv6.ChallanId__IM_ChallanIds = reader6["IM_ChallanIds"].ToString();
                    }

                    objInv6.Paid__IM_Paid = reader6["IM_Paid"].ToString();
                    if (objInv6.Paid__IM_Paid == "RS") { objInv6.Paid__IM_Paid = "RS"; }
                    // A stored "PER" becomes "%" for printing. Any other stored value passes
                    // through unchanged.
                    if (objInv6.Paid__IM_Paid == "PER") { objInv6.Paid__IM_Paid = "%"; }
                    objInv6.Cleared__IM_Cleared = reader6["IM_Cleared"].ToString();
                    // From here the values come from the order_transaction line of this row, not
                    // from the header.
                    objInv6.Id__IT_Id = Convert.ToInt64(reader6["IT_Id"].ToString());
                    objInv6.SrNo__IT_SrNo = Convert.ToInt32(reader6["IT_SrNo"].ToString());
                    objInv6.ItemId__IT_ItemId = Convert.ToInt32(reader6["IT_ItemId"].ToString());
                    objInv6.Pcs__IT_Pcs = Convert.ToDouble(reader6["IT_Pcs"].ToString());
                    objInv6.Cut__IT_Cut = Convert.ToDouble(reader6["IT_Cut"].ToString());
                    objInv6.Mtrs__IT_Mtrs = Convert.ToDouble(reader6["IT_Mtrs"].ToString());
                    objInv6.RateType__IT_RateType = reader6["IT_RateType"].ToString();
                    objInv6.StockQty__IT_StockQty = Convert.ToDouble(reader6["IT_StockQty"].ToString());
                    objInv6.InvQty__IT_InvQty = Convert.ToDouble(reader6["IT_InvQty"].ToString());
                    objInv6.Rate__IT_Rate = Convert.ToDouble(reader6["IT_Rate"].ToString());
                    objInv6.SubTotal__IT_SubTotal = Convert.ToDouble(reader6["IT_SubTotal"].ToString());
                    objInv6.Desc1__IT_Desc1 = reader6["IT_Desc1"].ToString();
                    objInv6.Desc2__IT_Desc2 = reader6["IT_Desc2"].ToString();
                    objInv6.Desc3__IT_Desc3 = reader6["IT_Desc3"].ToString();
                    objInv6.Desc4__IT_Desc4 = reader6["IT_Desc4"].ToString();
                    objInv6.Remark1__IT_Remark1 = reader6["IT_Remark1"].ToString();
                    objInv6.Remark2__IT_Remark2 = reader6["IT_Remark2"].ToString();
                    objInv6.Remark3__IT_Remark3 = reader6["IT_Remark3"].ToString();
                    objInv6.Remark4__IT_Remark4 = reader6["IT_Remark4"].ToString();
                    objInv6.Extra1__IT_Extra1 = reader6["IT_Extra1"].ToString();
                    objInv6.Extra2__IT_Extra2 = reader6["IT_Extra2"].ToString();
                    objInv6.Extra3__IT_Extra3 = reader6["IT_Extra3"].ToString();
                    objInv6.StockRemarks__IT_StockRemarks = reader6["IT_StockRemarks"].ToString();
                    // The reference id is parsed as a double, so the same FormatException applies
                    // when it is NULL.
                    objInv6.RefId__IT_refId = Convert.ToDouble(reader6["IT_RefId"].ToString());
                    objInv6.RefType__IT_RefType = reader6["IT_RefType"].ToString();
                    objInv6.Cleared__IT_Cleared = reader6["IT_CLeared"].ToString();
                    objInv6.ManualClear__IT_ManualCLeared = reader6["IT_ManualCLeared"].ToString();
                    // The discount percentage and net payment days are guarded against NULL. The
                    // payment days on the next line are not, so a NULL there still fails the call.
                    if (reader6["IM_DiscPer"] != null && reader6["IM_DiscPer"].ToString() != "")
                    {
                        objInv6.DiscPer__IM_DiscPer = Convert.ToDouble(reader6["IM_DiscPer"].ToString());
                    }

                    objInv6.PymtDays__IM_PymtDays = Convert.ToInt32(reader6["IM_PymtDays"].ToString());
                    if (reader6["IM_NetPymtDays"] != null && reader6["IM_NetPymtDays"].ToString() != "")
                    {
                        objInv6.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(reader6["IM_NetPymtDays"].ToString());
                    }

                    // The unit code joined from unit_master through the item's IM_UnitId is
                    // carried in the Extra4 slot of the report row.
                    objInv6.Extra4__IT_Extra4 = reader6["UnitName"].ToString();


                    AmiGridView agv = new AmiGridView();


                    string Word;
                    // CurrencyToWord is static and turns the stored bill amount into text.
                    // Whatever it returns gets " only /-" appended before it is stored on the row.
                    Word = AmiGridView.CurrencyToWord(objInv6.BillAmt__IM_BillAmt, "");
                    objInv6.BillAmountInWords__IM_BillAountInWords = Word + " only /-";

                    // These values come from the aliased join columns, not from the order tables
                    // themselves.
                    objInv6.CustomerName__IM_CustName = reader6["CustName"].ToString();
                    objInv6.AgentName__IM_AgentName = reader6["AgentName"].ToString();
                    objInv6.SuppName__IM_SuppName = reader6["SuppName"].ToString();
                    objInv6.ItemName__IT_ItemName = reader6["ItemName"].ToString();
                    objInv6.City__IM_City = reader6["Scity"].ToString();
                    objInv6.TinNo__IM_TinNo = reader6["CustTinNo"].ToString();
                    objInv6.PanNo__IM_PanNo = reader6["TinNo"].ToString();
                    objInv6.PFNo__IM_PFNo = reader6["CustPanNo"].ToString();
                    objInv6.Rno__IM_RNo = reader6["PanNo"].ToString();
                    // Overwritten on every row. IM_Note3 is a header column repeated on each line,
                    // so after the loop it holds the order's single note, whichever row came last.
                    Remarks = reader6["IM_Note3"].ToString();

                    rpt_invoiceList.Add(objInv6);
                }
                // Closed before anything else runs, because a MySQL connection cannot run a
                // further command while a data reader on it is still open.
                reader6.Close();

                // Called even when the list is empty, for example when the joins dropped every
                // line or the Id does not exist.
                SaveTo_rpt_invoice(rpt_invoiceList);

                // An exact, case-sensitive comparison. A note such as "Advance" or "ADVANCE "
                // skips voucher handling.
                if("ADVANCE"== Remarks)
                {
                    // Count is passed by reference and set by the callee. The type update below
                    // runs only when it comes back above zero.
                    int Count = 0;
                    string tmpType = "OA";
                    // A fresh connection replaces the one used for the reader, and the delete
                    // below runs on it.
                    cn = objCmp.ConnectForReader(0);
                    // Clears any rpt_vouchers rows already stored for this Id before the callee
                    // writes new ones, so running the method again for the same order does not
                    // leave the earlier rows in place.
                    MySqlCommand cmd1 = new MySqlCommand("delete from rpt_vouchers where RD_Id  = " + Id, cn);
                    cmd1.ExecuteNonQuery();
                    // Receives this order's Id and the type "OA". It must finish before the type
                    // update below, since that update is gated on the Count it returns.
                    ObjPYMTAgencyDL.InsertData_FromReferenceDetails_To_rpt_vouchers(Id, tmpType, ref Count);
                    if (Count > 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        // Stamps the rows for this Id with tmpType. The filter here uses R_Id,
                        // while the delete above uses RD_Id.
                        MySqlCommand cmd2 = new MySqlCommand("Update rpt_vouchers Set RD_Type='" + tmpType + "' where R_Id=" + Id + "", cn);
                        cmd2.ExecuteNonQuery();
                    }
                }    





                // Returns the order's note text: "ADVANCE", some other note, or "" when no rows
                // were read.
                return Remarks;
            }
            catch (Exception Ex)
            {
                // The failure may have happened partway through the loop, so an open reader is
                // closed here to free the connection.
                if (reader6 != null && !reader6.IsClosed) reader6.Close();
                // The message names the class and method, for example "Err ~ OrderDL ~
                // InsertData_FromOrder_Torpt_invoice()  :   " followed by the exception's message
                // and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // Shows a modal dialog, so the calling thread waits until the user dismisses it
                // and only then writes the exception log.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null marks failure and is distinct from the "" returned for an order with no
                // rows or no note. Rows already written by SaveTo_rpt_invoice before a later step
                // failed are not removed here.
                return null;
            }
           

        }
    }
}
