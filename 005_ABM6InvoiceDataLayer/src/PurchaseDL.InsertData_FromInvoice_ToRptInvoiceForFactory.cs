/*
 * Reads one purchase by its Id, joining the master row with each of its transaction lines and with
 * item, unit and account lookup tables. Each joined row becomes one rpt_invoice object that
 * carries the master fields, the line fields, the lookup names, the amount in words, a memo
 * heading and the caller's print options. The whole list then goes to SaveTo_rpt_invoiceForFactory
 * along with PrintFlag. The method relies on the class fields cn, objCmp, oGlobal and LogMessage.
 * Any exception stops the run before the save, closes the reader, is shown in a message box and is
 * written to the exception log; nothing is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Challan;
using ABM6_Invoice;
using Weldano;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Id selects OM.IM_Id. Originaldup, PrintFlag and withaddress are copied unchanged onto
        /// every row, and PrintFlag is also passed on to the save. The method returns nothing, so a
        /// caller cannot tell a failed run from a successful one except through the message box and
        /// the log.
        /// </summary>
        public void InsertData_FromInvoice_ToRptInvoiceForFactory(Int64 Id,string Originaldup,string PrintFlag,char withaddress)
        {
            // The reader is declared outside the try so the catch block can close it if reading
            // fails partway.
            MySqlDataReader dr = null;
            try
            {
                   
                // Holds one entry per joined row, which means one per transaction line of the
                // purchase. If nothing matches the Id, the list stays empty but is still handed to
                // the save.
                List<ABM6_Quote.Defination.rpt_invoice> rpt_Invoice_details = new List<ABM6_Quote.Defination.rpt_invoice>();

                // cn is a class field filled by objCmp.ConnectForReader(0). This method closes
                // only the reader, not the connection.
                cn = objCmp.ConnectForReader(0);

               
                string sql= "";
               
               
               
                // OM.* and OT.* bring in every master and transaction column. The aliases added
                // here (AgentName, CustName, ItemName, Address, TinNo, CMobNo, UnitName,
                // DriverName, BagName, Email, Transport, TaxFormDesc, ACity, AMobNo, CustCSTNo,
                // AgentEmail, TMobNo) are the exact keys read from dr below, so renaming an alias
                // means changing its dr[...] lookup too.
                sql += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, I.IM_ItemName  ItemName,";
                sql += " P.AD_PrintingAddress Address,P.AD_TinNo TinNo,P.AD_Mobile1 CMobNo,UM.UM_UnitCode UnitName,D.AM_AccName DriverName, ";
                sql += " I2.IM_ItemName BagName,P.AD_Email Email,T.AM_AccName Transport,CD.AD_TaxFormDesc TaxFormDesc,  AD.AD_City ACity,  AD.AD_Mobile1 AMobNo,";
                sql += " P.AD_CSTNo CustCSTNo ,  AD.AD_Email AgentEmail,TD.AD_Mobile1 TMobNo"; 
                // The comma joins are inner joins. account_master appears four times (C customer,
                // A agent, T via IM_HasteId, D via IM_CpartyId) and account_detail four times (P
                // customer, CD via IM_Tax1AccId, AD agent, TD via IM_HasteId). A line is returned
                // only if every referenced id resolves. For example, a line whose IT_ItemId1 has
                // no row in items is dropped, and a purchase whose IM_Tax1AccId has no
                // account_detail row returns no lines at all.
                sql += " from purchase_master OM , purchase_transaction OT, items I, account_master C, account_master A, account_master T,";
                sql += "  account_detail P,unit_master UM,account_master D,items I2,account_detail CD,account_detail AD ,account_detail TD  ";
                sql += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid ";
                sql += " and T.AM_AccId =   OM.IM_HasteId and CD.AD_AccId =   OM.IM_Tax1AccId and AD.AD_AccId =   OM.IM_AgentId  ";
                sql += " and P.AD_AccId =   OM.IM_CustId  and TD.AD_AccId =   OM.IM_HasteId";
                sql += " and   OM.IM_CustId = C.AM_AccId  and UM.UM_Id = I.IM_UnitId and OT.IT_ItemId1 = I2.IM_ItemId ";
                sql += " and   OM.IM_CpartyId = D.AM_AccId   ";
                // Id is an Int64 and is appended as plain digits. Lines come back sorted by item
                // name rather than by IT_SrNo.
                sql += " and   OM.IM_Id = " + Id +"    order BY I.IM_ItemName" ;
               
               
               
                  
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                dr = cmd.ExecuteReader();

                // Every row repeats the same master columns next to a different transaction line,
                // so each report row carries the full header.
                while (dr.Read())
                {
                    ABM6_Quote.Defination.rpt_invoice rpt_invoice_detail = new ABM6_Quote.Defination.rpt_invoice();


                    //INvoice Master Table
               
                 rpt_invoice_detail.Id__IM_Id = Convert.ToInt64 (dr["IM_Id"].ToString());
                 // The machine id comes from the running session in oGlobal, not from the database
                 // row.
                 rpt_invoice_detail.MacId__IM_MacId = oGlobal.MacId;
                 rpt_invoice_detail.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                 rpt_invoice_detail.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                
                 rpt_invoice_detail.Type__IM_Type = dr["IM_Prefix"].ToString();           
                 rpt_invoice_detail.InvNo__IM_InvNo = Convert.ToInt32 (dr["IM_InvNo"].ToString());
                // The reader returns DBNull rather than null for a SQL NULL, so the empty-string
                // test is what skips missing dates. A skipped date leaves the property at its
                // default.
                if ( dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                 rpt_invoice_detail.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                 rpt_invoice_detail.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                 rpt_invoice_detail.EntryDate__IM_EntryDate = Convert.ToDateTime (dr["IM_EntryDate"].ToString());
                 rpt_invoice_detail.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                 rpt_invoice_detail.OrderDate__IM_OrderDate =Convert.ToDateTime (dr["IM_OrderDate"].ToString());
                 rpt_invoice_detail.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                 rpt_invoice_detail.ChallanDate__IM_ChallanDate = Convert.ToDateTime (dr["IM_ChallanDate"].ToString());
                 rpt_invoice_detail.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                 rpt_invoice_detail.LRDate__IM_LRDate = Convert.ToDateTime (dr["IM_LRDate"].ToString());
                 rpt_invoice_detail.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                 rpt_invoice_detail.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                 rpt_invoice_detail.BaleNo__IM_BaleNo= dr["IM_BaleNo"].ToString();
                 rpt_invoice_detail.NoOfBale__IM_NoOfBale =  dr["IM_NoOfBale"].ToString();
                 rpt_invoice_detail.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                 // PartyId is assigned here and again further down from the same column with the
                 // same value.
                 rpt_invoice_detail.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                 rpt_invoice_detail.SalesAccId__IM_SalesAccId =Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                 rpt_invoice_detail.CustomerId__IM_CustId =Convert.ToInt32(dr["IM_CustId"].ToString());
                 if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                 rpt_invoice_detail.DeliverDate__IM_DeliverDate = Convert.ToDateTime( dr["IM_DeliverDate"].ToString());
                 // The stored customer address from the master row fills CustomerAddress1.
                 // CustomerAddress2 and CustomerAddress3 are filled later from lookup columns.
                 rpt_invoice_detail.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();
                 rpt_invoice_detail.PartyId__IM_CPartyId = Convert.ToInt32 (dr["IM_CPartyId"].ToString());
                 // DriverName is the alias for account_master D, joined through IM_CpartyId. The
                 // same value is assigned again near the end of the loop.
                 rpt_invoice_detail.PartyName__IM_CPartyName =  dr["DriverName"].ToString();
                 rpt_invoice_detail.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                 rpt_invoice_detail.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                 rpt_invoice_detail.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                 rpt_invoice_detail.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                 rpt_invoice_detail.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                 rpt_invoice_detail.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                 rpt_invoice_detail.From__IM_From = dr["IM_From"].ToString();
                 rpt_invoice_detail.To__IM_To = dr["IM_To"].ToString();
                 rpt_invoice_detail.DeliveryAt__IM_DeliveryAt =  dr["IM_DeliveryAt"].ToString();
                 // Freight, weight, courier and insurance are kept as text, so no numeric check is
                 // applied to them here.
                 rpt_invoice_detail.Freight__IM_Freight = dr["IM_Freight"].ToString();
                 rpt_invoice_detail.Weight__IM_Weight = dr["IM_Weight"].ToString();
                 rpt_invoice_detail.Courier__IM_Courier = dr["IM_Courier"].ToString();
                 rpt_invoice_detail.Insurance__IM_Insurance =  dr["IM_Insurance"].ToString();
                 rpt_invoice_detail.Rno__IM_RNo = dr["IM_Rno"].ToString();
                 rpt_invoice_detail.Remarks1__IM_Remarks1=  dr["IM_Remarks1"].ToString();
                 rpt_invoice_detail.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                 rpt_invoice_detail.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                 rpt_invoice_detail.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                 rpt_invoice_detail.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                 rpt_invoice_detail.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                 rpt_invoice_detail.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                 rpt_invoice_detail.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();                
                 rpt_invoice_detail.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                 rpt_invoice_detail.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                 rpt_invoice_detail.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();                
                 rpt_invoice_detail.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                 rpt_invoice_detail.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                 rpt_invoice_detail.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();                
                 rpt_invoice_detail.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                 rpt_invoice_detail.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                 rpt_invoice_detail.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();                
                 rpt_invoice_detail.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                 rpt_invoice_detail.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                 rpt_invoice_detail.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();                
                 rpt_invoice_detail.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                 rpt_invoice_detail.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                 rpt_invoice_detail.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                 rpt_invoice_detail.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();                
                 rpt_invoice_detail.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                 rpt_invoice_detail.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                 rpt_invoice_detail.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();                
                 rpt_invoice_detail.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                 rpt_invoice_detail.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                 rpt_invoice_detail.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();                
                 rpt_invoice_detail.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                 rpt_invoice_detail.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                 rpt_invoice_detail.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();                
                 rpt_invoice_detail.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                 rpt_invoice_detail.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                 rpt_invoice_detail.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();                
                 rpt_invoice_detail.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                 rpt_invoice_detail.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                 rpt_invoice_detail.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                 rpt_invoice_detail.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();                
                 rpt_invoice_detail.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                 rpt_invoice_detail.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                 rpt_invoice_detail.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();                
                 rpt_invoice_detail.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                 rpt_invoice_detail.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                 rpt_invoice_detail.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();                
                 rpt_invoice_detail.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                 rpt_invoice_detail.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                 rpt_invoice_detail.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();                
                 rpt_invoice_detail.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                 rpt_invoice_detail.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                 rpt_invoice_detail.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();                
                 rpt_invoice_detail.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                 rpt_invoice_detail.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                 rpt_invoice_detail.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                 rpt_invoice_detail.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();                
                 rpt_invoice_detail.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                 rpt_invoice_detail.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                 rpt_invoice_detail.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();                
                 rpt_invoice_detail.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                 rpt_invoice_detail.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                 rpt_invoice_detail.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();                
                 rpt_invoice_detail.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                 rpt_invoice_detail.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                 rpt_invoice_detail.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();                
                 rpt_invoice_detail.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                 rpt_invoice_detail.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                 rpt_invoice_detail.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();                
                 rpt_invoice_detail.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                 rpt_invoice_detail.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                 rpt_invoice_detail.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                 rpt_invoice_detail.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();                
                 rpt_invoice_detail.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                 rpt_invoice_detail.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                 rpt_invoice_detail.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();                
                 rpt_invoice_detail.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                 rpt_invoice_detail.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                 rpt_invoice_detail.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();                
                 rpt_invoice_detail.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                 rpt_invoice_detail.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                 rpt_invoice_detail.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();                
                 rpt_invoice_detail.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                 rpt_invoice_detail.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                 rpt_invoice_detail.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();                
                 rpt_invoice_detail.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                 rpt_invoice_detail.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                 rpt_invoice_detail.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                 // BillAmt parsed here is the figure converted to words further down.
                 rpt_invoice_detail.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                 rpt_invoice_detail.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                 rpt_invoice_detail.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                 rpt_invoice_detail.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                 // PymtDays is parsed here without a guard and assigned again from the same column
                 // after the transaction fields.
                 rpt_invoice_detail.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                 rpt_invoice_detail.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                 // ChallanIds is stored as raw text when present. When absent, the property keeps
                 // its default instead of taking an empty string.
                 if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                 rpt_invoice_detail.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                 rpt_invoice_detail.Paid__IM_Paid = dr["IM_Paid"].ToString();
                 rpt_invoice_detail.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();


                 //Invoice Transaction Table

                
                 rpt_invoice_detail.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                 rpt_invoice_detail.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                 rpt_invoice_detail.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                 rpt_invoice_detail.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                 rpt_invoice_detail.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                 rpt_invoice_detail.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                 rpt_invoice_detail.RateType__IT_RateType = dr["IT_RateType"].ToString();
                 rpt_invoice_detail.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                 rpt_invoice_detail.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                 rpt_invoice_detail.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                 rpt_invoice_detail.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                 rpt_invoice_detail.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();                
                 rpt_invoice_detail.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                 rpt_invoice_detail.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                 rpt_invoice_detail.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                 rpt_invoice_detail.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                 rpt_invoice_detail.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                 rpt_invoice_detail.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                 rpt_invoice_detail.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                 rpt_invoice_detail.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                 rpt_invoice_detail.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                 rpt_invoice_detail.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                 rpt_invoice_detail.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                 // IT_RefId is parsed as a double, so a non-numeric or NULL value throws like the
                 // other conversions.
                 rpt_invoice_detail.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                 rpt_invoice_detail.RefType__IT_RefType = dr["IT_RefType"].ToString();
                 rpt_invoice_detail.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                 rpt_invoice_detail.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                //We need this columns as well

               if ((dr["IM_DiscPer"] != null && dr["IM_DiscPer"].ToString() != ""))
                 rpt_invoice_detail.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                 rpt_invoice_detail.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
               if ( (dr["IM_NetPymtDays"] != null && dr["IM_NetPymtDays"].ToString() != ""))
                 rpt_invoice_detail.NetPymtDays__IM_NetPymtDays =Convert.ToInt32(dr["IM_NetPymtDays"].ToString());


                 // These two lines overwrite the report's extra fields with lookup names. Extra4
                 // gets the unit code from unit_master, and Extra3 loses the IT_Extra3 value read
                 // above and gets the name of the item matched through IT_ItemId1.
                 rpt_invoice_detail.Extra4__IT_Extra4 = dr["UnitName"].ToString();
                 rpt_invoice_detail.Extra3__IT_Extra3 = dr["BagName"].ToString();
                   
                  AmiGridView objAMi = new AmiGridView();
                  // CurrencyToWord is called statically with the bill amount and an empty string.
                  // Its text is then given the suffix " only /-" before it is stored.
                  string test = AmiGridView.CurrencyToWord(rpt_invoice_detail.BillAmt__IM_BillAmt,"");
                  
                  rpt_invoice_detail.BillAmountInWords__IM_BillAountInWords = test + " only /-";
                  
                 // withaddress is stored as a char in Visible. Originaldup and PrintFlag are
                 // stored unchanged so the report can read them from every row.
                 rpt_invoice_detail.Visible__IM_Visible = withaddress;
                 rpt_invoice_detail.OriinalDuplicate__IM_OriginalDup =Originaldup;
                 rpt_invoice_detail.InvoiceType__IM_InvoiceType = PrintFlag;
                 // The comparison is exact and case-sensitive. "Credit" yields the debit-memo
                 // heading, while "credit", "Cash", an empty value or anything else yields the
                 // cash-memo heading.
                 if (rpt_invoice_detail.CashCredit__IM_CashCredit == "Credit")
                 rpt_invoice_detail.CashCreditMemo__IM_CashCreditMemo = "D E B I T - M E M O";
                else
                 rpt_invoice_detail.CashCreditMemo__IM_CashCreditMemo = "C A S H - M E M O";

                  rpt_invoice_detail.CustomerName__IM_CustName = dr["CustName"].ToString();
                  rpt_invoice_detail.AgentName__IM_AgentName = dr["AgentName"].ToString();
                  rpt_invoice_detail.ItemName__IT_ItemName = dr["ItemName"].ToString(); 
                  rpt_invoice_detail.PartyName__IM_CPartyName = dr["DriverName"].ToString(); 
                  rpt_invoice_detail.PrintingAddress__IM_PrintingAddress = dr["Address"].ToString();
                  rpt_invoice_detail.TinNo__IM_TinNo = dr["TinNo"].ToString();
                  rpt_invoice_detail.CSTNo__IM_CSTNo = dr["CustCSTNo"].ToString();
                  // Email holds the agent's address from AD, while CustomerAddress3 holds the
                  // customer's address from P. Area is the agent's city, and MobileNo1 is the
                  // customer's first mobile number.
                  rpt_invoice_detail.Email__IM_Email = dr["AgentEmail"].ToString();                 
                  rpt_invoice_detail.CustomerAddress3__IM_CustAdd3 = dr["Email"].ToString();                 
                  rpt_invoice_detail.Area__IM_Area = dr["ACity"].ToString();
                  rpt_invoice_detail.MobileNo1__IM_Mobile1 = dr["CMobNo"].ToString();
                // Each mobile number is set only when it is non-empty, otherwise the property
                // keeps its default. The second if is not nested despite its indentation: the
                // first if governs only the line directly under it.
                if (dr["AMobNo"].ToString() != "")
                      rpt_invoice_detail.MobileNo2__IM_Mobile2 = dr["AMobNo"].ToString();
                      if (dr["TMobNo"].ToString() != "")
                            rpt_invoice_detail.PhoneNo1__IM_PhoneNo1 = dr["TMobNo"].ToString();
                  // CustomerAddress2 carries the tax form description from the account detail tied
                  // to IM_Tax1AccId. HasteName is the account name joined through IM_HasteId.
                  rpt_invoice_detail.CustomerAddress2__IM_CustAdd2 = dr["TaxFormDesc"].ToString();
                  rpt_invoice_detail.HasteName__IM_HasteName = dr["Transport"].ToString();

       
                  rpt_Invoice_details.Add(rpt_invoice_detail);
                }
                // The reader is closed here on the normal path. The catch block handles the path
                // where an exception occurred before this line.
                dr.Close();

                // The save receives the whole list at once, including when it is empty because no
                // purchase matched or a join dropped every line.
                SaveTo_rpt_invoiceForFactory(rpt_Invoice_details,PrintFlag);
            }
             
                
            catch (Exception ex)
            {
                // Covers a failure during reading or mapping. IsClosed prevents a second Close
                // when the exception was raised after the reader was already closed, for example
                // inside the save.
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                // The message has the form "Err ~ <runtime class name> ~
                // InsertData_FromInvoice_ToRptInvoiceForFactory()  :   <exception message> Source
                // : <source>". The stored LogMessage field keeps it after the method returns.
                LogMessage = "Err ~ " + this.GetType().Name
                    + " ~  " + MethodBase.GetCurrentMethod().Name + "()"
                    + "  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user dismisses the dialog, so the log entry is
                // written only afterwards. The exception is not rethrown.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
