/*
 * Loads one jobwork invoice for printing: its master header joined with each of its transaction
 * lines, plus customer, printing address, item, haste and sales-account names. One SELECT over
 * jobwork_master, jobwork_transaction, account_master, account_detail and items is read with a
 * MySqlDataReader on the class's cn connection. Each joined row is copied into a new rpt_invoice,
 * converting numbers and dates from their string form, so header values repeat on every line
 * object. The finished list goes with the print flag to SaveTo_rpt_invoice, and any exception is
 * shown and logged instead of being rethrown.
 */
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
using LorraTor;
using ABM6_Item.Defination;
using ABM6_Account.Defination;
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region     **************        Print      Transaction             *************************

        /// <summary>
        /// Id picks the jobwork_master row, matched against IM_Id. PrintFlag is written into
        /// InvoiceType on every row and also passed to SaveTo_rpt_invoice. withaddress is copied
        /// unchanged into Visible on every row. The method returns nothing, so the caller learns
        /// the outcome only through what SaveTo_rpt_invoice stores or through the error dialog.
        /// </summary>
        public void InsertData_FromJobwork_Torpt_invoice_BELSAREX(long Id, string PrintFlag, char withaddress, string Prefix)
        {
            // Everything is in one try: a failed query, a failed column conversion on any row, or
            // a failure inside SaveTo_rpt_invoice ends the method in the catch. If the failure
            // happens while reading rows, no rows reach SaveTo_rpt_invoice.
            try
            {
                // Collects one rpt_invoice per transaction line returned by the query, in the
                // query's item-name order.
                List<rpt_invoice> objJList = new List<rpt_invoice>();

                // The connection is kept in the cn field, and the command below runs on it.
                cn = objCmp.ConnectForReader(0);
                string sSQL = "";
                sSQL = sSQL + " select IM.*,IT.*,AM.AM_AccName CustName,AD.AD_PrintingAddress Address  ,I.IM_ItemName  ItemName,I1.IM_ItemName Haste ,SC.AM_AccName SalesAccName";
                sSQL = sSQL + " from jobwork_master IM ,jobwork_transaction IT,account_master AM,account_detail AD,items I,items I1,account_master SC ";
                // These are inner joins written in the WHERE clause. A line drops out entirely if
                // its customer, account_detail row, haste item, line item or sales account is
                // missing. If the customer has two account_detail rows, every line comes back
                // twice, once per address.
                sSQL = sSQL + " where IM.IM_Id = IT.IT_Id and IM.IM_CustId = AM.AM_AccId and IM.IM_CustId = AD.AD_AccId and IM.IM_HasteId = I1.IM_ItemId  and IT.IT_ItemId = I.IM_ItemId  and IM.IM_SalesAccId = SC.AM_AccId";
                // Results are sorted by the line's item name, not by IT_SrNo. For example, items
                // "Zari" and "Cotton" print with Cotton first whatever their serial numbers.
                sSQL = sSQL + " and   IM.IM_Id = " + Id + "    order BY I.IM_ItemName ";

                MySqlCommand cmd = new MySqlCommand(sSQL, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                // Each row is one transaction line carrying a full copy of the header columns, so
                // one object per row keeps header and line data together for the report.
                while (dr.Read())
                {
                    rpt_invoice objTemp = new rpt_invoice();

                    // Unguarded conversions like this one go through ToString(), so a NULL column
                    // becomes "" and Convert throws a FormatException. That sends control to the
                    // catch and abandons the whole print, so these columns must always hold
                    // parseable values.
                    objTemp.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // MacId does not come from the query: every row is stamped with the current
                    // machine id held in oGlobal.
                    objTemp.MacId__IM_MacId = oGlobal.MacId;
                    objTemp.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objTemp.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objTemp.Type__IM_Type = dr["IM_Type"].ToString();
                    objTemp.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // A data reader returns DBNull.Value rather than null for a NULL column, so
                    // the != null test alone passes. The ToString() != "" test is what skips NULL
                    // dates and leaves the property at its default. Convert.ToDateTime(string)
                    // parses with the current culture.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objTemp.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objTemp.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objTemp.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objTemp.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        objTemp.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }

                    objTemp.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objTemp.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }

                    objTemp.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objTemp.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }

                    objTemp.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objTemp.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objTemp.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objTemp.NoOfBale__IM_NoOfBale = dr["IM_NoOfBale"].ToString();
                    objTemp.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objTemp.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objTemp.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // This value is replaced further down by the account_detail printing address,
                    // so only the later assignment reaches the report.
                    objTemp.PrintingAddress__IM_PrintingAddress = dr["IM_SuppAdd"].ToString();
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        objTemp.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    objTemp.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();
                    objTemp.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objTemp.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objTemp.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());

                    // Address is AD.AD_PrintingAddress from account_detail. Being assigned last,
                    // it is the printing address the report gets.
                    objTemp.PrintingAddress__IM_PrintingAddress = dr["Address"].ToString();

                    objTemp.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objTemp.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objTemp.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objTemp.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objTemp.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objTemp.From__IM_From = dr["IM_From"].ToString();
                    objTemp.To__IM_To = dr["IM_To"].ToString();
                    objTemp.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    // Freight and Weight are copied as strings, so they reach the report exactly
                    // as stored, without numeric formatting.
                    objTemp.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objTemp.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objTemp.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objTemp.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objTemp.Rno__IM_RNo = dr["IM_Rno"].ToString();

                    objTemp.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objTemp.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objTemp.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();

                    objTemp.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objTemp.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objTemp.Note3__IM_Note3 = dr["IM_Note3"].ToString();

                    // The totals, charges and taxes follow the column numbering. Each slot has a
                    // description and a percentage kept as strings, and an amount converted to
                    // double. These amount conversions are unguarded, so a NULL amount in any slot
                    // aborts the print as described above.
                    objTemp.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objTemp.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    objTemp.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objTemp.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objTemp.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objTemp.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objTemp.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objTemp.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objTemp.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objTemp.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objTemp.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objTemp.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objTemp.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objTemp.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objTemp.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objTemp.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    objTemp.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    objTemp.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objTemp.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objTemp.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objTemp.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objTemp.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objTemp.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objTemp.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objTemp.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objTemp.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objTemp.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objTemp.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objTemp.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objTemp.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objTemp.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objTemp.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    objTemp.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    objTemp.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objTemp.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objTemp.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objTemp.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objTemp.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objTemp.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objTemp.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objTemp.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objTemp.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objTemp.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objTemp.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objTemp.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objTemp.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objTemp.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objTemp.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objTemp.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    // Slots 06 to 10 set properties whose names start with a lower-case "tax". The
                    // column names keep the usual IM_Tax form.
                    objTemp.tax06Desc__IM_Tax06Desc  = dr["IM_Tax06Desc"].ToString();
                    objTemp.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objTemp.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objTemp.tax07Desc__IM_Tax07Desc  = dr["IM_Tax07Desc"].ToString();
                    objTemp.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objTemp.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objTemp.tax08Desc__IM_Tax08Desc  = dr["IM_Tax08Desc"].ToString();
                    objTemp.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objTemp.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objTemp.tax09Desc__IM_Tax09Desc  = dr["IM_Tax09Desc"].ToString();
                    objTemp.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objTemp.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objTemp.tax10Desc__IM_Tax10Desc  = dr["IM_Tax10Desc"].ToString();
                    objTemp.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objTemp.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objTemp.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    objTemp.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objTemp.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objTemp.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objTemp.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objTemp.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objTemp.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objTemp.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objTemp.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objTemp.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objTemp.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objTemp.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objTemp.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objTemp.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objTemp.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objTemp.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objTemp.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());

                    // BillAmt must be set here before the amount-in-words step further down, which
                    // reads it from objTemp rather than from the reader.
                    objTemp.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objTemp.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // Chrg1 to Chrg4 are optional: a NULL column leaves the property at its
                    // default instead of throwing.
                    if (dr["IM_Chrg1Amt"] != null && dr["IM_Chrg1Amt"].ToString() != "")
                    {
                        objTemp.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    }
                    if (dr["IM_Chrg2Amt"] != null && dr["IM_Chrg2Amt"].ToString() != "")
                    {
                        objTemp.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    }
                    if (dr["IM_Chrg3Amt"] != null && dr["IM_Chrg3Amt"].ToString() != "")
                    {
                        objTemp.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    }
                    if (dr["IM_Chrg4Amt"] != null && dr["IM_Chrg4Amt"].ToString() != "")
                    {
                        objTemp.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    }
                    objTemp.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId is read as a 64-bit value, like the master and line ids. The other
                    // id columns are read as Int32 and would overflow above 2,147,483,647.
                    objTemp.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objTemp.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objTemp.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // ChallanIds stays a string, so whatever list format the column holds is
                    // passed through untouched. When NULL, the property keeps its default.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        objTemp.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }

                    objTemp.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objTemp.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // From here the fields come from the jobwork_transaction side of the row.
                    // IT_Id equals IM_Id because of the join condition.
                    objTemp.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objTemp.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    objTemp.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    // Pcs, Cut and Mtrs are parsed as doubles through ToString(), so they must use
                    // a decimal format the current culture accepts.
                    objTemp.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objTemp.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objTemp.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    objTemp.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    objTemp.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    objTemp.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objTemp.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());

                    objTemp.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objTemp.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objTemp.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objTemp.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    objTemp.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objTemp.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    objTemp.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    objTemp.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    objTemp.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objTemp.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objTemp.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    objTemp.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    // RefId is stored as a double even though it is read from an id column.
                    // RefType travels with it unchanged.
                    objTemp.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                    objTemp.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    // The column names IT_CLeared and IT_ManualCLeared must match the database
                    // spelling. MySQL column-name matching in the reader is case-insensitive, but
                    // keep them as written.
                    objTemp.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    objTemp.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    // DiscPer is optional like the Chrg amounts: a NULL or empty value leaves the
                    // property at its default.
                    if (dr["IM_DiscPer"] != null && dr["IM_DiscPer"].ToString() != "")
                    {
                        objTemp.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    }

                    objTemp.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    if (dr["IM_NetPymtDays"] != null && dr["IM_NetPymtDays"].ToString() != "")
                    {
                        objTemp.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    }

                    AmiGridView dt = new AmiGridView();

                    // Converts the already-parsed BillAmt to words with an empty second argument,
                    // then appends " only /-". For example, if CurrencyToWord returns "X", the
                    // stored text is "X only /-".
                    string MyRs = AmiGridView.CurrencyToWord(objTemp.BillAmt__IM_BillAmt, "");

                    objTemp.BillAmountInWords__IM_BillAountInWords = MyRs + " only /-";
                    objTemp.CustomerName__IM_CustName = dr["CustName"].ToString();
                    objTemp.SalesAccName__IM_SalesAccName = dr["SalesAccName"].ToString();
                    objTemp.ItemName__IT_ItemName = dr["ItemName"].ToString();
                    objTemp.HasteName__IM_HasteName = dr["Haste"].ToString();
                    // StockQty and InvQty were already set from IT_StockQty and IT_InvQty. These
                    // two lines replace them with IT_RMMtrs and IT_RMPcs, so the report's StockQty
                    // and InvQty hold those values. Both columns must be present and parseable.
                    objTemp.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    objTemp.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    // The char is stored as given, with no check, so any value the caller passes
                    // reaches Visible.
                    objTemp.Visible__IM_Visible = withaddress;

                    // OrderId is optional and is read as Int64. When NULL, OrderIdM keeps its
                    // default.
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                    {
                        objTemp.OrderIdM__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                    // SuppPartyId is assigned again here. A NULL or empty IM_SPartyId sets it to
                    // 0, otherwise it holds the parsed value.
                    if (dr["IM_SPartyId"] != null && dr["IM_SPartyId"].ToString() != "")
                    {
                        objTemp.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    }
                    else
                    {
                        objTemp.SuppPartyId__IM_SPartyId = 0;
                    }

                    // Every row of this print gets the same InvoiceType, taken from the PrintFlag
                    // argument.
                    objTemp.InvoiceType__IM_InvoiceType = PrintFlag;


                    // The object is added only after every field conversion above has succeeded,
                    // so a failure leaves a partial row out of the list.
                    objJList.Add(objTemp);
                }

                // Connector/NET allows only one open data reader per connection, so the reader is
                // closed once all rows are read and before the list is handed on.
                dr.Close();
                // Called even when the query matched no rows; in that case it receives an empty
                // list together with PrintFlag.
                SaveTo_rpt_invoice(objJList, PrintFlag);
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <runtime class name> ~  <method name>()  :
                // <message> Source : <source>", built from reflection so it follows the class and
                // method it runs in.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log line below is written only after the user
                // dismisses the dialog. In a context without a UI thread this call can itself
                // block the method.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


    }
}
