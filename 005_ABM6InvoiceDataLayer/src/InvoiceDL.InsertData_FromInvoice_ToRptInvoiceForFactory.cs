/*
 * Builds printable report rows for one invoice and passes them to SaveTo_rpt_invoice. One MySQL
 * query joins the invoice header to its line items and to account, address, item, unit and
 * tax-type lookups. It returns one row per line item, with the header columns repeated on each.
 * Each row is copied field by field into an rpt_invoice object, and the caller's print options are
 * stamped onto every object. The list is saved only after the reader has closed. Any exception is
 * shown in a message box and written to the exception log instead of reaching the caller.
 */
namespace ABM6_Invoice.DataLayer
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Weldano;
    using ABM6_Item.DataLayer;
    using ABM6_Account.DataLayer;
    using ABM6_Account.Defination;
    using ABM6_Item.Defination;
    using MySql.Data.MySqlClient;
    using System.Transactions;
    using ABM6_Challan.Defination;
    using ABM6_Challan.DataLayer;
    using System.Linq;
    using System.Windows.Forms;
    using ABM6_Quote.Defination;
    public partial class InvoiceDL
    {
        /// <summary>
        /// Id selects the invoice header. Originaldup and withaddress are copied onto every row
        /// unchanged. Flag is used only when PrintFlag is "Challan". AmountFlag picks the currency
        /// wording of the bill amount. PrintFlag is also passed on to SaveTo_rpt_invoice.
        /// </summary>
        public void InsertData_FromInvoice_ToRptInvoiceForFactory(long Id,string Originaldup, string Flag, string PrintFlag, char withaddress, string AmountFlag)
        {
            // Declared outside the try so the finally block can still see the reader and close it
            // when reading stops partway through.
            MySqlDataReader dr = null;
            try
            {
                // Collects every line item of the invoice; nothing is written until the whole
                // result set has been read.
                List<rpt_invoice> rpt_invoice = new List<rpt_invoice>();
                // The reader opened on this connection is closed after the loop, and is also
                // closed if an exception inside the loop skips that close.
                cn = objCmp.ConnectForReader(0);
                // The query lists tables separated by commas and joins them in the WHERE clause,
                // so each join acts as an inner join. An invoice missing any one lookup yields no
                // rows at all and saves an empty list. Examples are an agent with no
                // account_detail, a line with no IT_ItemId1 item, or an unknown tax type.
                string sqlStr = "";
                sqlStr = sqlStr + " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, I.IM_ItemName  ItemName,";
                sqlStr = sqlStr + " P.AD_PrintingAddress Address,P.AD_TinNo TinNo,P.AD_Mobile1 CMobNo,UM.UM_UnitCode UnitName,D.AM_AccName DriverName, ";
                sqlStr = sqlStr + " I2.IM_ItemName BagName,P.AD_Email Email,T.AM_AccName Transport,CD.AD_TaxFormDesc TaxFormDesc,  AD.AD_City ACity,  AD.AD_Mobile1 AMobNo,";
                sqlStr = sqlStr + " P.AD_CSTNo CustCSTNo ,  AD.AD_Email AgentEmail,TD.AD_Mobile1 TMobNo,Tax1.z_taxtype Tax1Name,Tax2.Z_InvType Tax2Name ";
                // account_master appears under four aliases. C is the customer, A the agent, T the
                // IM_HasteId account and D the IM_CpartyId account. account_detail likewise gives
                // P for the customer, CD for IM_Tax1AccId, AD for the agent and TD for the
                // IM_HasteId account.
                sqlStr = sqlStr + " from invoice_master  OM , invoice_transaction OT, items I, account_master C, account_master A, account_master T,";
                sqlStr = sqlStr + "  account_detail P,unit_master UM,account_master D,items I2,account_detail CD,account_detail AD ,account_detail TD , ";
                sqlStr = sqlStr + " z_taxtype Tax1, z_invoicetype Tax2";
                sqlStr = sqlStr + " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid ";
                sqlStr = sqlStr + " and T.AM_AccId =   OM.IM_HasteId and CD.AD_AccId =   OM.IM_Tax1AccId and AD.AD_AccId =   OM.IM_AgentId  ";
                sqlStr = sqlStr + " and P.AD_AccId =   OM.IM_CustId  and TD.AD_AccId =   OM.IM_HasteId";
                sqlStr = sqlStr + " and   OM.IM_CustId = C.AM_AccId  and UM.UM_Id = I.IM_UnitId and OT.IT_ItemId1 = I2.IM_ItemId ";
                sqlStr = sqlStr + " and   OM.IM_CpartyId = D.AM_AccId  and Tax1.Z_Id =   OM.IM_TaxTypeId and Tax2.Z_Id =   OM.IM_InvoiceTypeId  ";
                // Id is a long, so concatenation writes it as a plain number. Sorting by item name
                // sets the order in which line items are added to the list.
                sqlStr = sqlStr + " and   OM.IM_Id = " + Id + "    order BY I.IM_ItemName";

                var cmd = new MySqlCommand(sqlStr, cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    var obj_rpt_invoice = new rpt_invoice();
                    // A NULL column reads back as DBNull, whose ToString is an empty string, and
                    // Convert.ToInt64("") throws. A NULL in any column converted without a guard
                    // therefore ends the loop in the catch block, and nothing is saved.
                    obj_rpt_invoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // Taken from the running session, not from the row, so every report row is
                    // tagged with the current machine's id.
                    obj_rpt_invoice.MacId__IM_MacId = oGlobal.MacId;

                    obj_rpt_invoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    obj_rpt_invoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    obj_rpt_invoice.Type__IM_Type = dr["IM_Type"].ToString();
                    obj_rpt_invoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The null test never fails for a column that exists, because NULL arrives as
                    // DBNull. The empty-string test is what skips NULL dates and leaves the
                    // property at its default.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        obj_rpt_invoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    obj_rpt_invoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        obj_rpt_invoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    obj_rpt_invoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        obj_rpt_invoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    obj_rpt_invoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        obj_rpt_invoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    obj_rpt_invoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        obj_rpt_invoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    obj_rpt_invoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    obj_rpt_invoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    obj_rpt_invoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    obj_rpt_invoice.NoOfBale__IM_NoOfBale = dr["IM_NoOfBale"].ToString();
                    obj_rpt_invoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    obj_rpt_invoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    obj_rpt_invoice.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        obj_rpt_invoice.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    obj_rpt_invoice.DeliverdBy__IM_DeliveredBy = dr["IM_DeliverdBy"].ToString();
                    // IM_CustAdd feeds the first address line; the second and third address lines
                    // are filled further down from other lookups.
                    obj_rpt_invoice.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();
                    obj_rpt_invoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    obj_rpt_invoice.PartyName__IM_CPartyName = dr["DriverName"].ToString();
                    obj_rpt_invoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    obj_rpt_invoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    obj_rpt_invoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    obj_rpt_invoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    obj_rpt_invoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    obj_rpt_invoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    obj_rpt_invoice.From__IM_From = dr["IM_From"].ToString();
                    obj_rpt_invoice.To__IM_To = dr["IM_To"].ToString();
                    obj_rpt_invoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    obj_rpt_invoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    obj_rpt_invoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    obj_rpt_invoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    obj_rpt_invoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    obj_rpt_invoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    obj_rpt_invoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    obj_rpt_invoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    obj_rpt_invoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    obj_rpt_invoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    obj_rpt_invoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    obj_rpt_invoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The charge, tax and total amount columns below are converted without a NULL
                    // guard, so each must hold a number for the row to load.
                    obj_rpt_invoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    obj_rpt_invoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    obj_rpt_invoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    obj_rpt_invoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    obj_rpt_invoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    obj_rpt_invoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    obj_rpt_invoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    obj_rpt_invoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    obj_rpt_invoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    obj_rpt_invoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    obj_rpt_invoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    obj_rpt_invoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    obj_rpt_invoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    obj_rpt_invoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    obj_rpt_invoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    obj_rpt_invoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    obj_rpt_invoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    obj_rpt_invoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    obj_rpt_invoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    obj_rpt_invoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    obj_rpt_invoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    obj_rpt_invoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    obj_rpt_invoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    obj_rpt_invoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    obj_rpt_invoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    obj_rpt_invoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    obj_rpt_invoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    obj_rpt_invoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    obj_rpt_invoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    obj_rpt_invoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    obj_rpt_invoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    obj_rpt_invoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    obj_rpt_invoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    obj_rpt_invoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    obj_rpt_invoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    obj_rpt_invoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    obj_rpt_invoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    obj_rpt_invoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    obj_rpt_invoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    obj_rpt_invoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    obj_rpt_invoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    obj_rpt_invoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    obj_rpt_invoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    obj_rpt_invoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    obj_rpt_invoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    obj_rpt_invoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    obj_rpt_invoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    obj_rpt_invoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    obj_rpt_invoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    obj_rpt_invoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    obj_rpt_invoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    obj_rpt_invoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    obj_rpt_invoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    obj_rpt_invoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    obj_rpt_invoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    obj_rpt_invoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    obj_rpt_invoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    obj_rpt_invoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    obj_rpt_invoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    obj_rpt_invoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    obj_rpt_invoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    obj_rpt_invoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    obj_rpt_invoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    obj_rpt_invoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    obj_rpt_invoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    obj_rpt_invoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    obj_rpt_invoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    obj_rpt_invoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    obj_rpt_invoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    obj_rpt_invoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    obj_rpt_invoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    obj_rpt_invoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    obj_rpt_invoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    obj_rpt_invoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    obj_rpt_invoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    obj_rpt_invoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    obj_rpt_invoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    obj_rpt_invoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    obj_rpt_invoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    obj_rpt_invoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    obj_rpt_invoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    obj_rpt_invoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    obj_rpt_invoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    obj_rpt_invoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    obj_rpt_invoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    obj_rpt_invoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    obj_rpt_invoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // Left unset when the invoice has no linked challan ids, so an empty column
                    // does not overwrite the property's default.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        obj_rpt_invoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    obj_rpt_invoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    obj_rpt_invoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // From here the fields come from invoice_transaction, the line item that this
                    // row of the result set represents.
                    obj_rpt_invoice.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    obj_rpt_invoice.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    obj_rpt_invoice.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    obj_rpt_invoice.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    obj_rpt_invoice.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    obj_rpt_invoice.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    obj_rpt_invoice.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    obj_rpt_invoice.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    obj_rpt_invoice.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    obj_rpt_invoice.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    obj_rpt_invoice.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    obj_rpt_invoice.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    obj_rpt_invoice.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    obj_rpt_invoice.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    obj_rpt_invoice.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    obj_rpt_invoice.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    obj_rpt_invoice.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    obj_rpt_invoice.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    obj_rpt_invoice.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    obj_rpt_invoice.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    obj_rpt_invoice.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    obj_rpt_invoice.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    obj_rpt_invoice.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    obj_rpt_invoice.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                    obj_rpt_invoice.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    obj_rpt_invoice.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    obj_rpt_invoice.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    // The discount percentage and net payment days are optional, so a NULL leaves
                    // them at their defaults instead of throwing.
                    if (dr["IM_DiscPer"] != null && dr["IM_DiscPer"].ToString() != "")
                    {
                        obj_rpt_invoice.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    }
                    obj_rpt_invoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    if (dr["IM_NetPymtDays"] != null && dr["IM_NetPymtDays"].ToString() != "")
                    {
                        obj_rpt_invoice.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    }

                    // The unit code of the line item goes into Extra4. The bag item name, looked
                    // up through IT_ItemId1, replaces the IT_Extra3 value read earlier.
                    obj_rpt_invoice.Extra4__IT_Extra4 = dr["UnitName"].ToString();
                    obj_rpt_invoice.Extra3__IT_Extra3 = dr["BagName"].ToString();

                    AmiGridView amgrid = new AmiGridView();
                    // The bill amount is turned into words in the currency chosen by AmountFlag.
                    string AmountInWord = AmiGridView.CurrencyToWord(obj_rpt_invoice.BillAmt__IM_BillAmt, AmountFlag);
                    // The match is exact and case-sensitive. For "DOLLER" the words are stored as
                    // returned. Any other value, including null, gets "  Only " appended, with two
                    // leading spaces.
                    if (AmountFlag == "DOLLER")
                    {
                        obj_rpt_invoice.BillAmountInWords__IM_BillAountInWords = AmountInWord;
                    }
                    else
                    {
                        obj_rpt_invoice.BillAmountInWords__IM_BillAountInWords = AmountInWord + "  Only ";
                    }
                    obj_rpt_invoice.Visible__IM_Visible = withaddress;
                    // For challan printing the caller's Flag replaces the IM_Remarks3 text loaded
                    // earlier. For every other print mode the stored remark is kept.
                    if (PrintFlag == "Challan")
                    {
                        obj_rpt_invoice.Remarks3__IM_Remarks3 = Flag;
                    }
                    obj_rpt_invoice.OriinalDuplicate__IM_OriginalDup = Originaldup;
                    obj_rpt_invoice.InvoiceType__IM_InvoiceType = PrintFlag;

                    // Only the exact value "Credit" gives the spaced debit-memo heading. "Cash",
                    // an empty value or any other text gives the cash-memo heading.
                    if (obj_rpt_invoice.CashCredit__IM_CashCredit == "Credit")
                    {
                        obj_rpt_invoice.CashCreditMemo__IM_CashCreditMemo = "D E B I T - M E M O";
                    }
                    else
                    {
                        obj_rpt_invoice.CashCreditMemo__IM_CashCreditMemo = "C A S H - M E M O";
                    }



                    // Several lookup values are placed into fields whose names do not match them.
                    // Email gets the agent's email and address line three the customer's email.
                    // Area gets the agent's city and Mobile1 the customer's mobile.
                    obj_rpt_invoice.CustomerName__IM_CustName = dr["CustName"].ToString();
                    obj_rpt_invoice.AgentName__IM_AgentName = dr["AgentName"].ToString();
                    obj_rpt_invoice.ItemName__IT_ItemName = dr["ItemName"].ToString();
                    obj_rpt_invoice.PartyName__IM_CPartyName = dr["DriverName"].ToString();
                    obj_rpt_invoice.PrintingAddress__IM_PrintingAddress = dr["Address"].ToString();
                    obj_rpt_invoice.TinNo__IM_TinNo = dr["TinNo"].ToString();
                    obj_rpt_invoice.CSTNo__IM_CSTNo = dr["CustCSTNo"].ToString();
                    obj_rpt_invoice.Email__IM_Email = dr["AgentEmail"].ToString();
                    obj_rpt_invoice.CustomerAddress3__IM_CustAdd3 = dr["Email"].ToString();
                    obj_rpt_invoice.Area__IM_Area = dr["ACity"].ToString();
                    obj_rpt_invoice.MobileNo1__IM_Mobile1 = dr["CMobNo"].ToString();

                    // The agent and transport mobiles are copied only when present, so a blank
                    // lookup leaves those properties at their defaults.
                    if (dr["AMobNo"].ToString() != "")
                    {
                        obj_rpt_invoice.MobileNo2__IM_Mobile2 = dr["AMobNo"].ToString();
                    }
                    if (dr["TMobNo"].ToString() != "")
                    {
                        obj_rpt_invoice.PhoneNo1__IM_PhoneNo1 = dr["TMobNo"].ToString();
                    }

                    // Address line two carries the tax form description from the account_detail of
                    // IM_Tax1AccId. HasteName carries the account name of IM_HasteId.
                    obj_rpt_invoice.CustomerAddress2__IM_CustAdd2 = dr["TaxFormDesc"].ToString();
                    obj_rpt_invoice.HasteName__IM_HasteName = dr["Transport"].ToString();

                    // int.Parse throws on non-numeric text, so the empty-string guard is what lets
                    // a NULL type id through without ending the load.
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        obj_rpt_invoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(dr["IM_InvoiceTypeId"].ToString());
                    }
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        obj_rpt_invoice.TaxTypeId__IM_TaxTypeId = int.Parse(dr["IM_TaxTypeId"].ToString());
                    }
                    // Tax1Name comes from z_taxtype and Tax2Name from z_invoicetype, through the
                    // type ids on the header.
                    obj_rpt_invoice.TaxTypeName__IM_TaxTypeName = dr["Tax1Name"].ToString();
                    obj_rpt_invoice.InvoiceTypeName__IM_InvoiceTypeName = dr["Tax2Name"].ToString();

                    // This overwrite makes the looked-up invoice type name, not the caller's
                    // PrintFlag, the value saved in the row.
                    obj_rpt_invoice.InvoiceType__IM_InvoiceType = dr["Tax2Name"].ToString();

                    rpt_invoice.Add(obj_rpt_invoice);
                }
                // The reader is closed before saving so the connection is no longer held by an
                // open reader when SaveTo_rpt_invoice runs.
                dr.Close();


                // Rows are saved in one call after all of them have been built. A failure while
                // reading any row means none are saved, and an invoice with no matching rows
                // passes an empty list.
                SaveTo_rpt_invoice(rpt_invoice, PrintFlag);
            }
            catch (Exception ex)
            {
                // The message includes the class and method names with the exception text and
                // source. It is shown to the user first and then logged. The exception is not
                // rethrown, so the caller returns normally either way.
                this.LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Runs after both success and failure. On success the reader is already closed and
                // is skipped. When an exception stopped the loop, the reader is closed here.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
            }
        }
    }
}
