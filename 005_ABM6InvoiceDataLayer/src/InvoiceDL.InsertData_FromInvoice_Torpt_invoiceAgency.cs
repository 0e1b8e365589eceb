/*
 * Builds report rows for one invoice and hands them to the agency report save. A single joined
 * query returns one row per invoice line. Each row repeats the invoice header and adds the line's
 * own fields plus the agent, customer, supplier, item and unit names. Each row becomes an
 * rpt_invoice that also carries the machine id, the company name from the company INI file, the
 * bill amount in words and the caller's visibility flag. The finished list goes to
 * SaveTo_rpt_invoiceAgency tagged "Invoice". Any failure is shown in a message box and logged, and
 * nothing is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Reflection;
using Microsoft.Office.Interop.Excel;
using _Excel = Microsoft.Office.Interop.Excel;
using Weldano;
using ABM6_Challan.Defination;
using ClassLibrary1;

using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Id selects the invoice by its IM_Id, and Flag is copied unchanged into the Visible field
        /// of every row. Nothing is returned. If any exception occurs, no rows are saved; the
        /// caller is not told and only the message box and log record it.
        /// </summary>
        public void InsertData_FromInvoice_Torpt_invoiceAgency(Int64 Id, char Flag)
        {

            // Declared outside the try so that the finally block can close the reader if an
            // exception leaves it open.
            MySqlDataReader dr = null;
            try
            {
                // Collects one entry per result row. If no rows match, the list stays empty and is
                // still passed to the save.
                List<rpt_invoice> objList = new List<rpt_invoice>();
                // The connection is stored in the class field cn, not a local. This method does
                // not close or dispose it.
                cn = objCmp.ConnectForReader(0);
                string sqlStr = "";
                // Three aliases of account_master resolve the agent, customer and supplier names.
                // They are exposed as AgentName, CustName and SuppName because OM.* and OT.*
                // already take the plain column names.
                sqlStr += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, S.Am_AccName SuppName,I.IM_ItemName  ItemName,UM.UM_UnitCode UnitName    ";
                sqlStr += " from invoice_master  OM , invoice_transaction OT, items I, account_master C, account_master S, account_master A,unit_master UM  ";
                // These are inner joins through the WHERE clause. A line whose item, unit, agent,
                // customer or supplier has no matching record is dropped from the result, not
                // returned with blanks.
                sqlStr += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid  ";
                sqlStr += " and   OM.IM_CustId = C.AM_AccId and   OM.IM_SuppId = S.AM_AccID  and UM.UM_Id = I.IM_UnitId   ";
                // Id is a 64-bit integer, so concatenating it can only add digits and a sign to
                // the SQL text.
                sqlStr += " and   OM.IM_Id = " + Id + "  ";
                MySqlCommand cmd = new MySqlCommand(sqlStr, cn);
                dr = cmd.ExecuteReader();
                // Each Read advances to the next invoice line. Header columns such as the totals
                // and charges are repeated identically on every row of the same invoice.
                while (dr.Read())
                {
                    rpt_invoice objData = new rpt_invoice();

                    objData.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // The machine id comes from the global settings, not from the database row.
                    objData.MacId__IM_MacId = oGlobal.MacId;
                    objData.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objData.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());

                    objData.Type__IM_Type = (dr["IM_Type"].ToString());
                    objData.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // For a NULL column, dr[...] holds DBNull rather than null, so the empty-text
                    // test does the filtering. When the date is skipped, the property keeps
                    // whatever default rpt_invoice gives it.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objData.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objData.InvoiceNumber__IM_InvoiceNo = (dr["IM_InvoiceNo"].ToString());
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objData.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objData.OrderNo__IM_OrderNo = (dr["IM_OrderNo"].ToString());
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        objData.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    objData.ChallanNo__IM_ChallanNo = (dr["IM_ChallanNo"].ToString());
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objData.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objData.LRNo__IM_LRNo = (dr["IM_LRNo"].ToString());
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objData.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objData.CustRefNo__IM_CustRefNo = (dr["IM_CustRefNo"].ToString());
                    objData.OtherRef__IM_OtherRef = (dr["IM_OtherRef"].ToString());
                    objData.BaleNo__IM_BaleNo = (dr["IM_BaleNo"].ToString());
                    objData.NoOfBale__IM_NoOfBale = (dr["IM_NoOfBale"].ToString());
                    objData.CashCredit__IM_CashCredit = (dr["IM_CashCredit"].ToString());
                    objData.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objData.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // The printing address is filled from the supplier address column IM_SuppAdd.
                    objData.PrintingAddress__IM_PrintingAddress = (dr["IM_SuppAdd"].ToString());
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        objData.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    // The first customer address line is filled from the single IM_CustAdd column.
                    objData.CustomerAddress1__IM_CustAdd1 = (dr["IM_CustAdd"].ToString());
                    objData.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objData.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objData.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objData.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objData.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objData.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objData.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objData.TransportName__IM_Transport = (dr["IM_Transport"].ToString());
                    objData.From__IM_From = (dr["IM_From"].ToString());
                    objData.To__IM_To = (dr["IM_To"].ToString());
                    objData.DeliveryAt__IM_DeliveryAt = (dr["IM_DeliveryAt"].ToString());
                    objData.Freight__IM_Freight = (dr["IM_Freight"].ToString());
                    objData.Weight__IM_Weight = (dr["IM_Weight"].ToString());
                    objData.Courier__IM_Courier = (dr["IM_Courier"].ToString());
                    objData.Insurance__IM_Insurance = (dr["IM_Insurance"].ToString());
                    objData.Rno__IM_RNo = (dr["IM_Rno"].ToString());
		objData.Remarks1__IM_Remarks1 = (dr["IM_Remarks1"].ToString());
		objData.Remarks2__IM_Remarks2 = (dr["IM_Remarks2"].ToString());
		objData.Remarks3__IM_Remarks3 = (dr["IM_Remarks3"].ToString());
		objData.Note1__IM_Note1 = (dr["IM_Note1"].ToString());
		objData.Note2__IM_Note2 = (dr["IM_Note2"].ToString());
		objData.Note3__IM_Note3 = (dr["IM_Note3"].ToString());
		objData.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
		objData.Charges01Desc__IM_Charges01Desc = (dr["IM_Charges01Desc"].ToString());
		// The raw percentage text is stored first. If it is non-empty, it is then replaced by the
		// reformatted label built below.
		objData.Charges01Perc__IM_Charges01Perc = (dr["IM_Charges01Perc"].ToString());
		String str = (dr["IM_Charges01Perc"].ToString());
		Int32 p = 0,q=0;
		// An empty value skips the reformatting, so Charges01Perc stays as the empty stored text.
		p = str.Length;
		if (p > 0)
		{
		    // The last four characters are dropped. A value shorter than four characters makes
		    // Substring throw, which goes to the catch block, and nothing is saved.
		    str = str.Substring(0, p - 4);
		    // The search for a comma starts at index 2, so a comma at index 0 or 1 is ignored. If
		    // no comma is found, q is -1 and the next two lines keep the whole trimmed string.
		    q = str.IndexOf(",",2);
		    p = str.Length - (q);
		    // This keeps everything after the comma up to the end of the trimmed string. For
		    // example, "X,Y,12.5ABCD" (length 12) trims to "X,Y,12.5", the comma search from index
		    // 2 finds index 3, and Substring(4, 4) gives "12.5". The label becomes "  @ 12.5 %".
		    str = str.Substring(q + 1, p - 1);
		    objData.Charges01Perc__IM_Charges01Perc  = "  @ " + str + " %";
		}
		objData.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
		objData.Charges02Desc__IM_Charges02Desc = (dr["IM_Charges02Desc"].ToString());
		objData.Charges02Perc__IM_Charges02Perc = (dr["IM_Charges02Perc"].ToString());
		objData.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
		objData.Charges03Desc__IM_Charges03Desc = (dr["IM_Charges03Desc"].ToString());
		objData.Charges03Perc__IM_Charges03Perc = (dr["IM_Charges03Perc"].ToString());
		objData.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
		objData.Charges04Desc__IM_Charges04Desc = (dr["IM_Charges04Desc"].ToString());
		objData.Charges04Perc__IM_Charges04Perc = (dr["IM_Charges04Perc"].ToString());
		objData.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
		objData.Charges05Desc__IM_Charges05Desc = (dr["IM_Charges05Desc"].ToString());
		objData.Charges05Perc__IM_Charges05Perc = (dr["IM_Charges05Perc"].ToString());
		objData.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
		objData.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
		objData.Tax01Desc__IM_Tax01Desc = (dr["IM_Tax01Desc"].ToString());
		objData.Tax01Perc__IM_Tax01Perc = (dr["IM_Tax01Perc"].ToString());
		objData.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
		objData.Tax02Desc__IM_Tax02Desc = (dr["IM_Tax02Desc"].ToString());
		objData.Tax02Perc__IM_Tax02Perc = (dr["IM_Tax02Perc"].ToString());
		objData.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
		objData.Tax03Des__IM_Tax03Desc = (dr["IM_Tax03Desc"].ToString());
		objData.Tax03Perc__IM_Tax03Perc = (dr["IM_Tax03Perc"].ToString());
		objData.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
		objData.Tax04Desc__IM_Tax04Desc = (dr["IM_Tax04Desc"].ToString());
		objData.Tax04Perc__IM_Tax04Perc = (dr["IM_Tax04Perc"].ToString());
		objData.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
		objData.Tax05Desc__IM_Tax05Desc = (dr["IM_Tax05Desc"].ToString());
		objData.Tax05Perc__IM_Tax05Perc = (dr["IM_Tax05Perc"].ToString());
		objData.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
		objData.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
		objData.Charges06Desc__IM_Charges06Desc = (dr["IM_Charges06Desc"].ToString());
		objData.Charges06Perc__IM_Charges06Perc = (dr["IM_Charges06Perc"].ToString());
		// Charges06Perc goes through the same trim, comma search and label steps as Charges01Perc.
		// Charges02 to 05 and 07 to 15 keep their raw stored text.
		str = (dr["IM_Charges06Perc"].ToString());
		p = 0;
		p = str.Length;
		if (p > 0)
		{
		    str = str.Substring(0, p - 4);
		    q = str.IndexOf(",", 2);
		    p = str.Length - (q);
		    str = str.Substring(q + 1, p - 1);
		    objData.Charges06Perc__IM_Charges06Perc  = "  @ " + str + " %";
		}
		objData.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
		objData.Charges07Desc__IM_Charges07Desc = (dr["IM_Charges07Desc"].ToString());
		objData.Charges07Perc__IM_Charges07Perc = (dr["IM_Charges07Perc"].ToString());
		objData.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
		objData.Charges08Desc__IM_Charges08Desc = (dr["IM_Charges08Desc"].ToString());
		objData.Charges08Perc__IM_Charges08Perc = (dr["IM_Charges08Perc"].ToString());
		objData.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
		objData.Charges09Desc__IM_Charges09Desc = (dr["IM_Charges09Desc"].ToString());
		objData.Charges09Perc__IM_Charges09Perc = (dr["IM_Charges09Perc"].ToString());
		objData.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
		objData.Charges10Desc__IM_Charges10Desc = (dr["IM_Charges10Desc"].ToString());
		objData.Charges10Perc__IM_Charges10Perc = (dr["IM_Charges10Perc"].ToString());
		objData.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
		objData.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
		objData.tax06Desc__IM_Tax06Desc = (dr["IM_Tax06Desc"].ToString());
		objData.Tax06Perc__IM_Tax06Perc = (dr["IM_Tax06Perc"].ToString());
		objData.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
		objData.tax07Desc__IM_Tax07Desc = (dr["IM_Tax07Desc"].ToString());
		objData.Tax07Perc__IM_Tax07Perc = (dr["IM_Tax07Perc"].ToString());
		objData.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
		objData.tax08Desc__IM_Tax08Desc = (dr["IM_Tax08Desc"].ToString());
		objData.Tax08Perc__IM_Tax08Perc = (dr["IM_Tax08Perc"].ToString());
		objData.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
		objData.tax09Desc__IM_Tax09Desc = (dr["IM_Tax09Desc"].ToString());
		objData.Tax09Perc__IM_Tax09Perc = (dr["IM_Tax09Perc"].ToString());
		objData.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
		objData.tax10Desc__IM_Tax10Desc = (dr["IM_Tax10Desc"].ToString());
		objData.Tax10Perc__IM_Tax10Perc = (dr["IM_Tax10Perc"].ToString());
		objData.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
		objData.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
		objData.Charges11Desc__IM_Charges11Desc = (dr["IM_Charges11Desc"].ToString());
		objData.Charges11Perc__IM_Charges11Perc = (dr["IM_Charges11Perc"].ToString());
		objData.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
		objData.Charges12Desc__IM_Charges12Desc = (dr["IM_Charges12Desc"].ToString());
		objData.Charges12Perc__IM_Charges12Perc = (dr["IM_Charges12Perc"].ToString());
		objData.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
		objData.Charges13Desc__IM_Charges13Desc = (dr["IM_Charges13Desc"].ToString());
		objData.Charges13Perc__IM_Charges13Perc = (dr["IM_Charges13Perc"].ToString());
		objData.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
		objData.Charges14Desc__IM_Charges14Desc = (dr["IM_Charges14Desc"].ToString());
		objData.Charges14Perc__IM_Charges14Perc = (dr["IM_Charges14Perc"].ToString());
		objData.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
		objData.Charges15Desc__IM_Charges15Desc = (dr["IM_Charges15Desc"].ToString());
		objData.Charges15Perc__IM_Charges15Perc = (dr["IM_Charges15Perc"].ToString());
		objData.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
		objData.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
		// The round-off and bill amount are read as stored, not recomputed from the charge, tax
		// and total fields.
		objData.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
		objData.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
		objData.AddInStock__IM_AddInStock = (dr["IM_AddInStock"].ToString());
		// The voucher id is parsed as Int64, unlike most other ids here, which are Int32.
		objData.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
		objData.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
		objData.PaymentRemarks__IM_PaymentRemarks = (dr["IM_PaymentRemarks"].ToString());
		// Challan ids, cleared flags and reference ids are only assigned when the column has text.
		// Unlike the plain ToString fields, which would store an empty string, an empty column
		// leaves these properties at their defaults.
		if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
		{
		    objData.ChallanId__IM_ChallanIds = (dr["IM_ChallanIds"].ToString());
		}
		objData.Paid__IM_Paid = (dr["IM_Paid"].ToString());
		if (dr["IM_Cleared"] != null && dr["Im_Cleared"].ToString() != "")
		{
		    objData.Cleared__IM_Cleared = (dr["IM_Cleared"].ToString());
		}
		// From here the fields come from the invoice_transaction columns (IT_), so they differ
		// from row to row within one invoice.
		objData.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
		objData.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
		objData.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
		objData.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
		objData.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
		objData.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
		objData.RateType__IT_RateType = (dr["IT_RateType"].ToString());
		objData.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
		objData.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
		objData.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
		objData.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
		objData.Desc1__IT_Desc1 = (dr["IT_Desc1"].ToString());
		objData.Desc2__IT_Desc2 = (dr["IT_Desc2"].ToString());
		objData.Desc3__IT_Desc3 = (dr["IT_Desc3"].ToString());
		// Desc4 does not come from the row. It is filled from the CmpName key in the Company
		// section of the company INI file, with an empty default, and the file is read once per
		// row.
		objData.Desc4__IT_Desc4  = INIAccess.INIRead(oGlobal.CompanyIni, "Company", "CmpName", "");
		objData.Remark1__IT_Remark1 = (dr["IT_Remark1"].ToString());
		objData.Remark2__IT_Remark2 = (dr["IT_Remark2"].ToString());
		objData.Remark3__IT_Remark3 = (dr["IT_Remark3"].ToString());
		objData.Remark4__IT_Remark4 = (dr["IT_Remark4"].ToString());
		objData.Extra1__IT_Extra1 = (dr["IT_Extra1"].ToString());
		objData.Extra2__IT_Extra2 = (dr["IT_Extra2"].ToString());
		objData.Extra3__IT_Extra3 = (dr["IT_Extra3"].ToString());
		objData.StockRemarks__IT_StockRemarks = (dr["IT_StockRemarks"].ToString());
		if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
		{
		    // The reference id is read as a double even though it is an id column.
		    objData.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
		}
		objData.RefType__IT_RefType = (dr["IT_RefType"].ToString());
		if (dr["IT_CLeared"] != null && dr["IT_CLeared"].ToString() != "")
		{
		    objData.Cleared__IT_Cleared = (dr["IT_CLeared"].ToString());
		}
		if (dr["IT_ManualCLeared"] != null && dr["IT_ManualCLeared"].ToString() != "")
		{
		    objData.ManualClear__IT_ManualCLeared = (dr["IT_ManualCLeared"].ToString());
		}
		if (dr["IM_DiscPer"] != null && dr["IM_DiscPer"].ToString() != "")
		{
		    objData.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
		}
		if (dr["IM_CommPer"] != null && dr["IM_CommPer"].ToString() != "")
		{
		    objData.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_CommPer"].ToString());
		}
		objData.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
		if (dr["IM_NetPymtDays"] != null && dr["IM_NetPymtDays"].ToString() != "")
		{
		    objData.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
		}
		// Extra4 carries the unit code from unit_master, which the query aliases as UnitName.
		objData.Extra4__IT_Extra4 = (dr["UnitName"].ToString());
		Weldano.AmiGridView objMoney = new Weldano.AmiGridView();
		// The bill amount already parsed above is turned into words by CurrencyToWord with an
		// empty second argument. The suffix " only /-" is then added.
		String amtInWords = Weldano.AmiGridView.CurrencyToWord(objData.BillAmt__IM_BillAmt, "");
		objData.BillAmountInWords__IM_BillAountInWords = amtInWords + " only /-";
		// Customer, agent, supplier and item names come from the join aliases, not from id lookups
		// in code.
		objData.CustomerName__IM_CustName = (dr["CustName"].ToString());
		objData.AgentName__IM_AgentName = (dr["AgentName"].ToString());
		objData.SuppName__IM_SuppName = (dr["SuppName"].ToString());
		objData.ItemName__IT_ItemName = (dr["ItemName"].ToString());
		// Every row of the invoice gets the same Flag value.
		objData.Visible__IM_Visible = Flag;
                objList.Add(objData);
                }
                // The reader is closed before the save runs, which frees the connection from its
                // open reader. MySQL Connector/NET allows only one open reader per connection.
                dr.Close();
// The save receives the whole list at once, only after every row has been read and converted. A
// failure on any single row prevents all rows from being saved.
SaveTo_rpt_invoiceAgency(objList, "Invoice");
            }
            catch (Exception ex)
            {
                // The message is built from the runtime class name, this method's name, the
                // exception message and its source, so each log entry identifies where it came
                // from.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                // The message box blocks until the user dismisses it, and the log write happens
                // only after that. The exception is not rethrown.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // This covers the error path. On success the reader was already closed, so
                // IsClosed is true and it is not closed again.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
            }
        }
}
}
