/*
 * Loads one challan and turns it into invoice-report rows. A single joined query reads the challan
 * header with each of its item lines, plus customer, agent, sales-account, address, item and unit
 * details. Each result row becomes one rpt_invoice object that repeats all header fields next to
 * that line's fields. The whole list is then passed to SaveTo_rpt_invoice together with PrintFlag.
 * Work goes through the class-level cn connection, objCmp, oGlobal and LogMessage, and any failure
 * is shown to the user and logged, not thrown.
 */
using System;
using LorraTor;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using ABM6_Reference.DataLayer;
using ABM6_Item.DataLayer;
using ABM6_Voucher.DataLayer;
using System.Collections.Generic;
using ABM6_Reference.Defination;
using ABM6_Challan.Defination;
using Weldano;
using ABM6_Quote.Defination;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Id picks the challan_master row by IM_Id. Originaldup, PrintFlag and withaddress are
        /// copied onto every row. Flag is used only when PrintFlag is "Challan". Nothing is
        /// returned; the result lives only in what SaveTo_rpt_invoice stores.
        /// </summary>
        public void InsertData_FromChallan_ToRptInvoice(long Id, string Originaldup, string Flag, string PrintFlag,char withaddress)
        {
            // Query, mapping and save share this one try, so an exception on any row abandons the
            // whole challan before SaveTo_rpt_invoice is reached.
            try
            {
                // Rows build up here and are written in one batch only after the reader is
                // exhausted.
                List<rpt_invoice> rptInvoices = new List<rpt_invoice>();
                // The connection is kept in the shared field cn, not in a local.
                cn = objCmp.ConnectForReader(0);
                string sql = "";
                // OM.* and OT.* bring every master (IM_) and transaction (IT_) column. The aliases
                // AgentName, CustName, ItemName, Address, TinNo, GSTNo, UnitName and SalesAccName
                // are the exact names read back by the mapping below.
                sql = sql + " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, I.IM_ItemName  ItemName,P.AD_PrintingAddress Address,P.AD_TinNo TinNo,P.AD_CGSTNo GSTNo,UM.UM_UnitCode UnitName ,S.AM_AccName SalesAccName   ";
                // account_master is joined three times: C for the customer, A for the agent and S
                // for the sales account. account_detail P is matched to the customer.
                sql = sql + " from challan_master OM , challan_transaction OT, items I, account_master C, account_master A,account_detail P, unit_master UM ,account_master S ";
                // These are inner joins written in the WHERE clause. A line whose agent, sales
                // account, item, unit or customer detail row is missing drops out of the result. A
                // customer with several account_detail rows repeats each line once per row.
                sql = sql + " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_AccId and P.AD_AccId =   OM.IM_CustId and S.AM_AccId =   OM.IM_SalesAccId";
                sql = sql + " and   OM.IM_CustId = C.AM_AccId   and UM.UM_Id = I.IM_UnitId   ";

                // Id is a long, so only a number is concatenated into the SQL. Sorting by item
                // name sets the order of rows in the list and in what is saved.
                sql = sql + " and   OM.IM_Id = " + Id + "    order BY I.IM_ItemName";

               
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dt;
               
                dt = cmd.ExecuteReader();

                // One pass per item line; if the challan has no matching lines, an empty list
                // still goes to SaveTo_rpt_invoice.
                while (dt.Read())
                {
                    rpt_invoice rptInvoice = new rpt_invoice();
                    // A NULL column reads as DBNull, whose ToString() is "", and
                    // Convert.ToInt64("") throws FormatException. Every unguarded numeric column
                    // must therefore hold a value, or control jumps to the catch.
                    rptInvoice.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    // MacId comes from oGlobal, not from the query.
                    rptInvoice.MacId__IM_MacId = oGlobal.MacId;
                    rptInvoice.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    rptInvoice.UserId__IM_UserId= Convert.ToInt32(dt["IM_UserId"].ToString());
                    // The Type field is filled from the IM_Prefix column.
                    rptInvoice.Type__IM_Type = dt["IM_Prefix"].ToString() ;
                    rptInvoice.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // The indexer yields DBNull rather than null for a NULL column, so the
                    // empty-string test is what skips it. A skipped date leaves the property at
                    // its default.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        rptInvoice.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    rptInvoice.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        rptInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    rptInvoice.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "")
                    {
                        rptInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                    }
                    rptInvoice.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        rptInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    rptInvoice.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        rptInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    rptInvoice.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    rptInvoice.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    rptInvoice.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    rptInvoice.NoOfBale__IM_NoOfBale = dt["IM_NoOfBale"].ToString();
                    rptInvoice.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    rptInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    rptInvoice.SalesAccName__IM_SalesAccName = dt["SalesAccName"].ToString();
                    rptInvoice.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                    // This value does not survive: the same property is reassigned from the
                    // account_detail Address column further down.
                    rptInvoice.PrintingAddress__IM_PrintingAddress = dt["IM_SuppAdd"].ToString();
                    if (dt["IM_DeliverDate"] != null && dt["IM_DeliverDate"].ToString() != "")
                    {
                        rptInvoice.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dt["IM_DeliverDate"].ToString());
                    }
                    rptInvoice.TinNo__IM_TinNo = dt["TinNo"].ToString();
                    rptInvoice.CustomerAddress1__IM_CustAdd1 = dt["IM_CustAdd"].ToString();
                    rptInvoice.PartyId__IM_CPartyId= Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    rptInvoice.SuppPartyId__IM_SPartyId= Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    rptInvoice.SuppId__IM_SuppId= Convert.ToInt32(dt["IM_SuppId"].ToString());
                    // The address from account_detail (P.AD_PrintingAddress) overwrites the
                    // IM_SuppAdd value set above.
                    rptInvoice.PrintingAddress__IM_PrintingAddress = dt["Address"].ToString();
                    rptInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    rptInvoice.AgentId__IM_AgentId= Convert.ToInt32(dt["IM_AgentId"].ToString());
                    rptInvoice.SubAgentId__IM_SubAgentId= Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    rptInvoice.HasteId__IM_HasteId= Convert.ToInt32(dt["IM_HasteId"].ToString());
                    // The name is resolved through GetAgentName with the just-parsed HasteId, so
                    // each line row makes that call once.
                    rptInvoice.HasteName__IM_HasteName = GetAgentName(rptInvoice.HasteId__IM_HasteId);
                    rptInvoice.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    rptInvoice.From__IM_From = dt["IM_From"].ToString();
                    rptInvoice.To__IM_To = dt["IM_To"].ToString();
                    rptInvoice.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    rptInvoice.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    rptInvoice.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    rptInvoice.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    rptInvoice.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    rptInvoice.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    rptInvoice.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    rptInvoice.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    rptInvoice.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    rptInvoice.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    rptInvoice.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    rptInvoice.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    rptInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    rptInvoice.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    rptInvoice.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    rptInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    rptInvoice.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    rptInvoice.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    rptInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    rptInvoice.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    rptInvoice.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    rptInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    rptInvoice.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    rptInvoice.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    rptInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    rptInvoice.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    rptInvoice.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    rptInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    rptInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    rptInvoice.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    rptInvoice.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    rptInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    rptInvoice.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    rptInvoice.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    rptInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    rptInvoice.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    // This raw value is overwritten below by the "@ n%" text built from the same
                    // column, so only the formatted form reaches the report row when the value is
                    // long enough to be formatted.
                    rptInvoice.Tax03Perc__IM_Tax03Perc= dt["IM_Tax03Perc"].ToString();

                    // The same column is read again so the raw value assigned above stays in place
                    // when the formatting branch is skipped.
                    string datavalues = dt["IM_Tax03Perc"].ToString();
                    int i = 0;
                    i = datavalues.Length;
                    // Drops the last 4 characters, then keeps the text after the first comma found
                    // at or after index 2. For example, "12,9.00abcd" becomes "12,9.00", the comma
                    // is found at 2, and the result is "9.00", printed as "@ 9.00%". With no such
                    // comma, IndexOf gives -1 and the whole trimmed text is kept. A value shorter
                    // than 6 characters is too short for this and keeps its raw text.
                    if (i >= 6)
                    {
                        datavalues = datavalues.Substring(0, i - 4);
                        int c = datavalues.IndexOf(",", 2);
                        // i is reused as the count from the comma to the end of the text. For
                        // "12,9.00" that is 7 - 2 = 5, so Substring(3, 4) gives "9.00". With c =
                        // -1, i is the length plus 1 and Substring(0, length) keeps everything.
                        i = datavalues.Length - c;
                        datavalues = datavalues.Substring(c + 1, i - 1);
                        rptInvoice.Tax03Perc__IM_Tax03Perc= "@ " + datavalues + "%";                
                    }
                    rptInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    rptInvoice.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    rptInvoice.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    rptInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    rptInvoice.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    rptInvoice.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    rptInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    rptInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    rptInvoice.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    rptInvoice.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    rptInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    rptInvoice.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    rptInvoice.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    rptInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    rptInvoice.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    rptInvoice.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    rptInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    rptInvoice.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    rptInvoice.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    rptInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    rptInvoice.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    rptInvoice.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    rptInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    rptInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    rptInvoice.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    rptInvoice.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    rptInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    rptInvoice.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    rptInvoice.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    rptInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    rptInvoice.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    rptInvoice.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    rptInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    rptInvoice.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    rptInvoice.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    rptInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    rptInvoice.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    rptInvoice.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    rptInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    rptInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    rptInvoice.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    rptInvoice.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    rptInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    rptInvoice.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    rptInvoice.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    rptInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    rptInvoice.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    rptInvoice.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    rptInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    rptInvoice.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    rptInvoice.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    rptInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    rptInvoice.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    rptInvoice.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    rptInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    rptInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    // BillAmt is parsed here because the amount-in-words text further down is
                    // built from this double.
                    rptInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    rptInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    rptInvoice.AddInStock__IM_AddInStock= dt["IM_AddInStock"].ToString();
                    rptInvoice.VoucherId__IM_VoucherId= Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    rptInvoice.PymtDays__IM_PymtDays= Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    rptInvoice.PaymentRemarks__IM_PaymentRemarks=dt["IM_PaymentRemarks"].ToString();
                    // When IM_ChallanIds is NULL or empty, the property keeps its default instead
                    // of receiving "".
                    if (dt["IM_ChallanIds"] != null && dt["IM_ChallanIds"].ToString() != "")
                    {
                        rptInvoice.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    }
                    rptInvoice.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    rptInvoice.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    // From here the fields come from the challan_transaction row (OT.*), which
                    // differs for each line row.
                    rptInvoice.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                    rptInvoice.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                    rptInvoice.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    rptInvoice.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    rptInvoice.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                    rptInvoice.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                    rptInvoice.RateType__IT_RateType = dt["IT_RateType"].ToString();
                    rptInvoice.StockQty__IT_StockQty = Convert.ToDouble(dt["IT_StockQty"].ToString());
                    rptInvoice.InvQty__IT_InvQty = Convert.ToDouble(dt["IT_InvQty"].ToString());
                    rptInvoice.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    rptInvoice.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    rptInvoice.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                    rptInvoice.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    rptInvoice.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    rptInvoice.Desc4__IT_Desc4 = dt["IT_Desc4"].ToString();
                    rptInvoice.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    rptInvoice.Remark2__IT_Remark2 = dt["IT_Remark2"].ToString();
                    rptInvoice.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();
                    rptInvoice.Remark4__IT_Remark4 = dt["IT_Remark4"].ToString();
                    rptInvoice.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();
                    rptInvoice.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();
                    rptInvoice.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();
                    rptInvoice.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();
                    // RefId is parsed as a double, not an integer.
                    rptInvoice.RefId__IT_refId = Convert.ToDouble(dt["IT_RefId"].ToString());
                    rptInvoice.RefType__IT_RefType = dt["IT_RefType"].ToString();
                    rptInvoice.Cleared__IT_Cleared = dt["IT_CLeared"].ToString();
                    rptInvoice.ManualClear__IT_ManualCLeared = dt["IT_ManualCLeared"].ToString();
                    // The discount percent is optional and is left at its default when NULL or
                    // empty.
                    if (dt["IM_DiscPer"] != null && dt["IM_DiscPer"].ToString() != "")
                    {
                        rptInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());
                    }

                    // Same column and conversion as the earlier PymtDays assignment, so the value
                    // is unchanged.
                    rptInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    // NetPymtDays is optional; a NULL leaves the default instead of throwing.
                    if (dt["IM_NetPymtDays"] != null && dt["IM_NetPymtDays"].ToString() != "")
                    {
                        rptInvoice.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dt["IM_NetPymtDays"].ToString());
                    }
                    // Report fields are filled from joined columns: the customer's GST number is
                    // stored in CustomerAddress3 and the unit code in Extra4.
                    rptInvoice.CustomerAddress3__IM_CustAdd3 = dt["GSTNo"].ToString();
                    rptInvoice.Extra4__IT_Extra4 = dt["UnitName"].ToString();

                    AmiGridView agv = new AmiGridView();
                    // CurrencyToWord is called through the type with the parsed BillAmt and an
                    // empty second argument. " only /-" is then appended to the words it returns.
                    string rupeesinword = AmiGridView.CurrencyToWord(rptInvoice.BillAmt__IM_BillAmt, "");
                    rptInvoice.BillAmountInWords__IM_BillAountInWords = rupeesinword + " only /-";
                    rptInvoice.CustomerName__IM_CustName=  dt["CustName"].ToString();
                    rptInvoice.AgentName__IM_AgentName=  dt["AgentName"].ToString();
                    rptInvoice.ItemName__IT_ItemName = dt["ItemName"].ToString();
                    // The withaddress character is copied unchanged into Visible for every row.
                    rptInvoice.Visible__IM_Visible = withaddress;

                    // Exact, case-sensitive match. Only for "Challan" does Flag replace the
                    // Remarks3 text read from the database; otherwise Flag has no effect.
                    if (PrintFlag == "Challan")
                    {
                        rptInvoice.Remarks3__IM_Remarks3 = Flag;
                    }                   
                    rptInvoice.OriinalDuplicate__IM_OriginalDup = Originaldup;
                    // PrintFlag is stored on each row and also passed to SaveTo_rpt_invoice.
                    rptInvoice.InvoiceType__IM_InvoiceType = PrintFlag;
                    // Only the exact text "Credit" selects the debit-memo heading. Any other
                    // value, including an empty or NULL column, gets the cash-memo heading.
                    if (rptInvoice.CashCredit__IM_CashCredit == "Credit")
                    {
                        rptInvoice.CashCreditMemo__IM_CashCreditMemo = "D E B I T - M E M O";
                    }
                    else
                    {
                        rptInvoice.CashCreditMemo__IM_CashCreditMemo = "C A S H - M E M O";
                    }
                    rptInvoices.Add(rptInvoice);

                }
                // The reader is closed before saving, so the read is finished before
                // SaveTo_rpt_invoice runs. This close sits inside the try and is passed over when
                // an exception leaves the loop.
                dt.Close();
                // All rows of the challan are handed over together with PrintFlag.
                SaveTo_rpt_invoice(rptInvoices, PrintFlag);

            }
            catch (Exception Ex)
            {
                // The message has the form "Err ~ ChallanDL ~
                // InsertData_FromChallan_ToRptInvoice()  :   <message> Source : <source>".
                // GetType() gives the runtime class name and GetCurrentMethod() gives this
                // method's name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                     + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                     + Ex.Message + " Source : " + Ex.Source;
                // A dialog is shown first, then the same text goes to the exception log. The
                // exception is not rethrown, so callers get no signal that the save did not
                // happen.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
