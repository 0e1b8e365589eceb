/*
 * Copies one or more invoices into report rows, one rpt_invoice record per invoice line. It splits
 * a comma-separated list of invoice ids, binds each id as its own query parameter, and joins
 * invoice headers and lines with the item, unit and account tables. Each row that comes back is
 * mapped field by field into an rpt_invoice, given fixed print flags, and saved through ObjAmiDL
 * before the next row is read. The method uses the shared connection field cn and the shared
 * objects oGlobal, objCmp and ObjAmiDL. It returns 0 when the loop finishes and -1 after any
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using Weldano;
using System.Windows.Forms;
using ABM6_Challan.Defination;
using LorraTor;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns 0 when every fetched row has been saved, including when the query matches
        /// nothing. Any exception in parsing, querying, converting or saving ends the loop at that
        /// row. The method then shows a message box, writes the exception log and returns -1. Rows
        /// already passed to Save before the failure are not removed by this method, so a failed
        /// call can leave only some lines of an invoice in the report table.
        /// </summary>
        public int Insert_Data_In_RptInvoice_Details(string strInvList)
        {
            // Declared outside the try so that the finally block can still close the reader if an
            // exception is thrown while rows are being read.
            MySqlDataReader rd = null;
            try
            {
                // Stores the connection in the shared field cn so that the command below runs on
                // it.
                cn = objCmp.ConnectForReader();
                // Holds the id of the last invoice header seen; starting at 0 makes the first row
                // always count as a new invoice in the bill-amount check further down.
                long IM_Id = 0;
                string strSQL = "";
                // Example: "12,'15',,20" gives ["12", "'15'", "20"]; RemoveEmptyEntries drops the
                // empty piece between the double comma. A null or empty list gives no ids at all,
                // so nothing is bound and the IN list below is empty.
                string[] arrInvIds = (strInvList ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> lstInvParams = new List<string>();
                // Builds one placeholder name per id (@InvId0, @InvId1, ...), so the ids are sent
                // as parameter values and are never pasted into the SQL text.
                for (int p = 0; p < arrInvIds.Length; p++)
                {
                    lstInvParams.Add("@InvId" + p);
                }
                // Selects every column of the header and line tables, plus named columns from the
                // joined tables; the reader looks up those columns by the aliases AgentName,
                // CustName, ItemName, Address, TinNo, UnitName and SalesAccName.
                strSQL += " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, I.IM_ItemName  ItemName,P.AD_PrintingAddress Address,P.AD_TinNo TinNo,UM.UM_UnitCode UnitName, D.AM_AccName SalesAccName   ";
                // The tables are joined by the WHERE conditions that follow, so this is an inner
                // join: a line is returned only when its item, unit, agent, customer, customer
                // detail and sales account rows all exist.
                strSQL += " from invoice_master  OM , invoice_transaction OT, items I, account_master C, account_master A,account_detail P,unit_master UM,account_master D  ";
                strSQL += " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId  ";
                strSQL += " and   OM.IM_CustId = C.AM_AccId   and UM.UM_Id = I.IM_UnitId and  OM.IM_SalesAccId = D.AM_AccId   ";
                // For three ids this adds "OM.IM_Id in (@InvId0,@InvId1,@InvId2)"; the placeholder
                // names here must match the names bound in the loop below.
                strSQL += " and   OM.IM_Id in  (" + string.Join(",", lstInvParams) + ")    ";
                // Sorting by invoice id keeps all lines of one invoice next to each other. The
                // bill-amount check in the loop depends on this order to tell where each invoice
                // starts.
                strSQL += "    order by   OM.IM_Id";
                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                // Binds values in the same index order that created the placeholders, so @InvIdN
                // always carries the Nth id from the list.
                for (int p = 0; p < arrInvIds.Length; p++)
                {
                    // Removes spaces and then single quotes, so an id given as " '15' " is bound
                    // as 15. Callers can therefore pass ids that are already quoted.
                    cmd.Parameters.AddWithValue("@InvId" + p, arrInvIds[p].Trim().Trim('\''));
                }
                // The result has one row per invoice line, and the header columns repeat on every
                // line of the same invoice.
                rd = cmd.ExecuteReader();

                // Each row is mapped and saved straight away, so the number of report records
                // created equals the number of lines returned.
                while (rd.Read())
                {


                    rpt_invoice i = new rpt_invoice();
                    // Numeric columns are converted through their text form. A NULL column turns
                    // into an empty string, which makes Convert throw, and the whole call then
                    // ends in the catch block.
                    i.Id__IM_Id = Convert.ToInt64(rd["IM_Id"].ToString());

                    // The machine id comes from the running application's global state, not from
                    // the database row, so every saved record is tagged with the machine that
                    // built the report.
                    i.MacId__IM_MacId = oGlobal.MacId;
                    i.RecordId__IM_RecId = Convert.ToInt32(rd["IM_RecId"].ToString());
                    i.UserId__IM_UserId = Convert.ToInt32(rd["IM_UserId"].ToString());
                    i.Type__IM_Type = rd["IM_Type"].ToString();
                    i.InvNo__IM_InvNo = Convert.ToInt32(rd["IM_InvNo"].ToString());
                    // The reader returns DBNull rather than null for a NULL column, and DBNull
                    // prints as an empty string, so the empty-string test is the check that takes
                    // effect. When the date is missing, the property keeps whatever value
                    // rpt_invoice gives it by default.
                    if (rd["IM_Date"] != null && rd["IM_Date"].ToString() != "")
                    {
                        i.Date__IM_Date = Convert.ToDateTime(rd["IM_Date"].ToString());
                    }
                    i.InvoiceNumber__IM_InvoiceNo = rd["IM_InvoiceNo"].ToString();
                    if (rd["IM_EntryDate"] != null && rd["IM_EntryDate"].ToString() != "")
                    {
                        i.EntryDate__IM_EntryDate = Convert.ToDateTime(rd["IM_EntryDate"].ToString());
                    }
                    i.OrderNo__IM_OrderNo = rd["IM_OrderNo"].ToString();
                    if (rd["IM_OrderDate"] != null && rd["IM_OrderDate"].ToString() != "")
                    {
                        i.OrderDate__IM_OrderDate = Convert.ToDateTime(rd["IM_OrderDate"].ToString());
                    }
                    i.ChallanNo__IM_ChallanNo = rd["IM_ChallanNo"].ToString();
                    if (rd["IM_ChallanDate"] != null && rd["IM_ChallanDate"].ToString() != "")
                    {
                        i.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rd["IM_ChallanDate"].ToString());
                    }
                    i.LRNo__IM_LRNo = rd["IM_LRNo"].ToString();
                    if (rd["IM_LRDate"] != null && rd["IM_LRDate"].ToString() != "")
                    {
                        i.LRDate__IM_LRDate = Convert.ToDateTime(rd["IM_LRDate"].ToString());
                    }
                    i.CustRefNo__IM_CustRefNo = rd["IM_CustRefNo"].ToString();
                    i.OtherRef__IM_OtherRef = rd["IM_OtherRef"].ToString();
                    i.BaleNo__IM_BaleNo = rd["IM_BaleNo"].ToString();
                    i.NoOfBale__IM_NoOfBale = rd["IM_NoOfBale"].ToString();
                    i.CashCredit__IM_CashCredit = rd["IM_CashCredit"].ToString();
                    // Int32 conversions without a guard, like this one, expect the column to
                    // always hold a number; an empty value stops the whole call.
                    i.PartyId__IM_CPartyId = Convert.ToInt32(rd["IM_CPartyId"].ToString());


                    

                    // TinNo and Address come from the customer's account_detail row (alias P), not
                    // from the invoice header itself.
                    i.TinNo__IM_TinNo = rd["TinNo"].ToString();

                    i.CustomerId__IM_CustId = Convert.ToInt32(rd["IM_CustId"].ToString());
                    if (rd["IM_DeliverDate"] != null && rd["IM_DeliverDate"].ToString() != "")
                    {
                        i.DeliverDate__IM_DeliverDate = Convert.ToDateTime(rd["IM_DeliverDate"].ToString());
                    }
                    i.CustomerAddress1__IM_CustAdd1 = rd["IM_CustAdd"].ToString();
                    i.PartyId__IM_CPartyId = Convert.ToInt32(rd["IM_CPartyId"].ToString());
                    i.SuppPartyId__IM_SPartyId = Convert.ToInt32(rd["IM_SPartyId"].ToString());
                    i.SuppId__IM_SuppId = Convert.ToInt32(rd["IM_SuppId"].ToString());
                    // Guarded like the dates so that an empty sales account id leaves the property
                    // unset, although the join on IM_SalesAccId already requires a matching
                    // account.
                    if (rd["IM_SalesAccId"] != null && rd["IM_SalesAccId"].ToString() != "")
                    {
                        i.SalesAccId__IM_SalesAccId = Convert.ToInt32(rd["IM_SalesAccId"].ToString());
                    }
                    // The printing address comes from the customer detail row, while the line just
                    // above copies the address stored on the invoice header into a separate field.
                    i.PrintingAddress__IM_PrintingAddress = rd["Address"].ToString();
                    i.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rd["IM_SalesDrAccId"].ToString());
                    i.AgentId__IM_AgentId = Convert.ToInt32(rd["IM_AgentId"].ToString());
                    i.SubAgentId__IM_SubAgentId = Convert.ToInt32(rd["IM_SubAgentId"].ToString());
                    i.HasteId__IM_HasteId = Convert.ToInt32(rd["IM_HasteId"].ToString());
                    // Looks up the haste name with a separate GetAgentName call for every row,
                    // even when consecutive rows belong to the same invoice.
                    i.HasteName__IM_HasteName = GetAgentName(i.HasteId__IM_HasteId);
                    i.TransportName__IM_Transport = rd["IM_Transport"].ToString();
                    i.From__IM_From = rd["IM_From"].ToString();
                    i.To__IM_To = rd["IM_To"].ToString();
                    i.DeliveryAt__IM_DeliveryAt = rd["IM_DeliveryAt"].ToString();
                    i.Freight__IM_Freight = rd["IM_Freight"].ToString();
                    i.Weight__IM_Weight = rd["IM_Weight"].ToString();
                    i.Courier__IM_Courier = rd["IM_Courier"].ToString();
                    i.Insurance__IM_Insurance = rd["IM_Insurance"].ToString();
                    i.Rno__IM_RNo = rd["IM_Rno"].ToString();

                    i.Remarks1__IM_Remarks1 = rd["IM_Remarks1"].ToString();
                    i.Remarks2__IM_Remarks2 = rd["IM_Remarks2"].ToString();
                    i.Remarks3__IM_Remarks3 = rd["IM_Remarks3"].ToString();
                    i.Note1__IM_Note1 = rd["IM_Note1"].ToString();
                    i.Note2__IM_Note2 = rd["IM_Note2"].ToString();
                    i.Note3__IM_Note3 = rd["IM_Note3"].ToString();
                    // Each of the fifteen charge slots and ten tax slots is copied the same way:
                    // the description and percentage stay as text and only the amount is converted
                    // to a double, so a blank percentage never fails but a blank amount does.
                    i.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rd["IM_TotalAmt01"].ToString());
                    i.Charges01Desc__IM_Charges01Desc = rd["IM_Charges01Desc"].ToString();
                    i.Charges01Perc__IM_Charges01Perc = rd["IM_Charges01Perc"].ToString();
                    i.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rd["IM_Charges01Amt"].ToString());
                    i.Charges02Desc__IM_Charges02Desc = rd["IM_Charges02Desc"].ToString();
                    i.Charges02Perc__IM_Charges02Perc = rd["IM_Charges02Perc"].ToString();
                    i.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rd["IM_Charges02Amt"].ToString());
                    i.Charges03Desc__IM_Charges03Desc = rd["IM_Charges03Desc"].ToString();
                    i.Charges03Perc__IM_Charges03Perc = rd["IM_Charges03Perc"].ToString();
                    i.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rd["IM_Charges03Amt"].ToString());
                    i.Charges04Desc__IM_Charges04Desc = rd["IM_Charges04Desc"].ToString();
                    i.Charges04Perc__IM_Charges04Perc = rd["IM_Charges04Perc"].ToString();
                    i.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rd["IM_Charges04Amt"].ToString());
                    i.Charges05Desc__IM_Charges05Desc = rd["IM_Charges05Desc"].ToString();
                    i.Charges05Perc__IM_Charges05Perc = rd["IM_Charges05Perc"].ToString();
                    i.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rd["IM_Charges05Amt"].ToString());
                    i.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rd["IM_TotalAmt02"].ToString());
                    i.Tax01Desc__IM_Tax01Desc = rd["IM_Tax01Desc"].ToString();
                    i.Tax01Perc__IM_Tax01Perc = rd["IM_Tax01Perc"].ToString();
                    i.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rd["IM_Tax01Amt"].ToString());
                    i.Tax02Desc__IM_Tax02Desc = rd["IM_Tax02Desc"].ToString();
                    i.Tax02Perc__IM_Tax02Perc = rd["IM_Tax02Perc"].ToString();
                    i.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rd["IM_Tax02Amt"].ToString());
                    i.Tax03Des__IM_Tax03Desc = rd["IM_Tax03Desc"].ToString();
                    i.Tax03Perc__IM_Tax03Perc = rd["IM_Tax03Perc"].ToString();
                    i.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rd["IM_Tax03Amt"].ToString());
                    i.Tax04Desc__IM_Tax04Desc = rd["IM_Tax04Desc"].ToString();
                    i.Tax04Perc__IM_Tax04Perc = rd["IM_Tax04Perc"].ToString();
                    i.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rd["IM_Tax04Amt"].ToString());
                    i.Tax05Desc__IM_Tax05Desc = rd["IM_Tax05Desc"].ToString();
                    i.Tax05Perc__IM_Tax05Perc = rd["IM_Tax05Perc"].ToString();
                    i.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rd["IM_Tax05Amt"].ToString());
                    i.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rd["IM_TotalAmt03"].ToString());
                    i.Charges06Desc__IM_Charges06Desc = rd["IM_Charges06Desc"].ToString();
                    i.Charges06Perc__IM_Charges06Perc = rd["IM_Charges06Perc"].ToString();
                    i.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rd["IM_Charges06Amt"].ToString());
                    i.Charges07Desc__IM_Charges07Desc = rd["IM_Charges07Desc"].ToString();
                    i.Charges07Perc__IM_Charges07Perc = rd["IM_Charges07Perc"].ToString();
                    i.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rd["IM_Charges07Amt"].ToString());
                    i.Charges08Desc__IM_Charges08Desc = rd["IM_Charges08Desc"].ToString();
                    i.Charges08Perc__IM_Charges08Perc = rd["IM_Charges08Perc"].ToString();
                    i.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rd["IM_Charges08Amt"].ToString());
                    i.Charges09Desc__IM_Charges09Desc = rd["IM_Charges09Desc"].ToString();
                    i.Charges09Perc__IM_Charges09Perc = rd["IM_Charges09Perc"].ToString();
                    i.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rd["IM_Charges09Amt"].ToString());
                    i.Charges10Desc__IM_Charges10Desc = rd["IM_Charges10Desc"].ToString();
                    i.Charges10Perc__IM_Charges10Perc = rd["IM_Charges10Perc"].ToString();
                    i.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rd["IM_Charges10Amt"].ToString());
                    i.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rd["IM_TotalAmt04"].ToString());
                    i.tax06Desc__IM_Tax06Desc = rd["IM_Tax06Desc"].ToString();
                    i.Tax06Perc__IM_Tax06Perc = rd["IM_Tax06Perc"].ToString();
                    i.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rd["IM_Tax06Amt"].ToString());
                    i.tax07Desc__IM_Tax07Desc = rd["IM_Tax07Desc"].ToString();
                    i.Tax07Perc__IM_Tax07Perc = rd["IM_Tax07Perc"].ToString();
                    i.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rd["IM_Tax07Amt"].ToString());
                    i.tax08Desc__IM_Tax08Desc = rd["IM_Tax08Desc"].ToString();
                    i.Tax08Perc__IM_Tax08Perc = rd["IM_Tax08Perc"].ToString();
                    i.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rd["IM_Tax08Amt"].ToString());
                    i.tax09Desc__IM_Tax09Desc = rd["IM_Tax09Desc"].ToString();
                    i.Tax09Perc__IM_Tax09Perc = rd["IM_Tax09Perc"].ToString();
                    i.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rd["IM_Tax09Amt"].ToString());
                    i.tax10Desc__IM_Tax10Desc = rd["IM_Tax10Desc"].ToString();
                    i.Tax10Perc__IM_Tax10Perc = rd["IM_Tax10Perc"].ToString();
                    i.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rd["IM_Tax10Amt"].ToString());
                    i.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rd["IM_TotalAmt05"].ToString());
                    i.Charges11Desc__IM_Charges11Desc = rd["IM_Charges11Desc"].ToString();
                    i.Charges11Perc__IM_Charges11Perc = rd["IM_Charges11Perc"].ToString();
                    i.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rd["IM_Charges11Amt"].ToString());
                    i.Charges12Desc__IM_Charges12Desc = rd["IM_Charges12Desc"].ToString();
                    i.Charges12Perc__IM_Charges12Perc = rd["IM_Charges12Perc"].ToString();
                    i.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rd["IM_Charges12Amt"].ToString());
                    i.Charges13Desc__IM_Charges13Desc = rd["IM_Charges13Desc"].ToString();
                    i.Charges13Perc__IM_Charges13Perc = rd["IM_Charges13Perc"].ToString();
                    i.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rd["IM_Charges13Amt"].ToString());
                    i.Charges14Desc__IM_Charges14Desc = rd["IM_Charges14Desc"].ToString();
                    i.Charges14Perc__IM_Charges14Perc = rd["IM_Charges14Perc"].ToString();
                    i.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rd["IM_Charges14Amt"].ToString());
                    i.Charges15Desc__IM_Charges15Desc = rd["IM_Charges15Desc"].ToString();
                    i.Charges15Perc__IM_Charges15Perc = rd["IM_Charges15Perc"].ToString();
                    i.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rd["IM_Charges15Amt"].ToString());
                    i.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rd["IM_TotalAmt06"].ToString());
                    // The round-off value is copied onto every line, whereas the bill amount below
                    // is set only once per invoice.
                    i.RoundOff__IM_RndOff = Convert.ToDouble(rd["IM_RndOff"].ToString());
                    // Sets the bill amount only on the first row of each invoice. For rows with
                    // invoice ids 7, 7, 9 the amount is set on rows 1 and 3, and row 2 keeps the
                    // default value of the property, so a report that adds up bill amounts counts
                    // each invoice once.
                    if (IM_Id != i.Id__IM_Id)
                    {
                        i.BillAmt__IM_BillAmt = Convert.ToDouble(rd["IM_BillAmt"].ToString());
                        IM_Id = i.Id__IM_Id;
                    }
                    i.AddInStock__IM_AddInStock = rd["IM_AddInStock"].ToString();
                    // The voucher id is converted as Int64, matching the 64-bit header and line
                    // ids.
                    i.VoucherId__IM_VoucherId = Convert.ToInt64(rd["IM_VoucherId"].ToString());

                    i.PymtDays__IM_PymtDays = Convert.ToInt32(rd["IM_PymtDays"].ToString());
                    i.PaymentRemarks__IM_PaymentRemarks = rd["IM_PaymentRemarks"].ToString();
                    // Challan ids are copied only when present, leaving the property at its
                    // default for invoices not built from challans.
                    if (rd["IM_ChallanIds"] != null && rd["IM_ChallanIds"].ToString() != "")
                    {
                        i.ChallanId__IM_ChallanIds = rd["IM_ChallanIds"].ToString();
                    }
                    i.Paid__IM_Paid = rd["IM_Paid"].ToString();
                    i.Cleared__IM_Cleared = rd["IM_Cleared"].ToString();
                    // From here on the values come from the invoice_transaction columns of the
                    // row, so they differ on each line of the same invoice.
                    i.Id__IT_Id = Convert.ToInt64(rd["IT_Id"].ToString());
                    i.SrNo__IT_SrNo = Convert.ToInt32(rd["IT_SrNo"].ToString());
                    i.ItemId__IT_ItemId = Convert.ToInt32(rd["IT_ItemId"].ToString());
                    i.Pcs__IT_Pcs = Convert.ToDouble(rd["IT_Pcs"].ToString());
                    i.Cut__IT_Cut = Convert.ToDouble(rd["IT_Cut"].ToString());
                    i.Mtrs__IT_Mtrs = Convert.ToDouble(rd["IT_Mtrs"].ToString());
                    i.RateType__IT_RateType = rd["IT_RateType"].ToString();
                    

                    i.StockQty__IT_StockQty = Convert.ToDouble(rd["IT_StockQty"].ToString());
                    i.InvQty__IT_InvQty = Convert.ToDouble(rd["IT_InvQty"].ToString());
                    i.Rate__IT_Rate = Convert.ToDouble(rd["IT_Rate"].ToString());
                    i.SubTotal__IT_SubTotal = Convert.ToDouble(rd["IT_SubTotal"].ToString());
                    i.Desc1__IT_Desc1 = rd["IT_Desc1"].ToString();
                    i.Desc2__IT_Desc2 = rd["IT_Desc2"].ToString();
                    i.Desc3__IT_Desc3 = rd["IT_Desc3"].ToString();
                    i.Desc4__IT_Desc4 = rd["IT_Desc4"].ToString();
                    i.Remark1__IT_Remark1 = rd["IT_Remark1"].ToString();
                    i.Remark2__IT_Remark2 = rd["IT_Remark2"].ToString();
                    i.Remark3__IT_Remark3 = rd["IT_Remark3"].ToString();
                    i.Remark4__IT_Remark4 = rd["IT_Remark4"].ToString();
                    i.Extra1__IT_Extra1 = rd["IT_Extra1"].ToString();
                    i.Extra2__IT_Extra2 = rd["IT_Extra2"].ToString();
                    i.Extra3__IT_Extra3 = rd["IT_Extra3"].ToString();
                    i.StockRemarks__IT_StockRemarks = rd["IT_StockRemarks"].ToString();
                    // The reference id is stored as a double, while the other ids are stored as
                    // integers.
                    i.RefId__IT_refId = Convert.ToDouble(rd["IT_RefId"].ToString());
                    i.RefType__IT_RefType = rd["IT_RefType"].ToString();
                    i.Cleared__IT_Cleared = rd["IT_CLeared"].ToString();
                    i.ManualClear__IT_ManualCLeared = rd["IT_ManualCLeared"].ToString();
                    // The discount percentage and net payment days are optional columns and get
                    // the same empty-value guard used for the dates.
                    if (rd["IM_DiscPer"] != null && rd["IM_DiscPer"].ToString() != "")
                    {
                        i.DiscPer__IM_DiscPer = Convert.ToDouble(rd["IM_DiscPer"].ToString());
                    }
                    i.PymtDays__IM_PymtDays = Convert.ToInt32(rd["IM_PymtDays"].ToString());
                    if (rd["IM_NetPymtDays"] != null && rd["IM_NetPymtDays"].ToString() != "")
                    {
                        i.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(rd["IM_NetPymtDays"].ToString());
                    }
                    
                    // Puts the unit code from unit_master into the fourth extra field of the line,
                    // overwriting nothing else.
                    i.Extra4__IT_Extra4 = rd["UnitName"].ToString();
                    Weldano.AmiGridView dt = new Weldano.AmiGridView();
                    // The amount in words is computed from the bill amount on this record. On the
                    // second and later lines of an invoice it therefore uses the value that was
                    // not set by the check above, not the invoice total.
                    String BillInWords = Weldano.AmiGridView.CurrencyToWord(i.BillAmt__IM_BillAmt, "");
                    // Adds the suffix " only /-" after the words for printing.
                    i.BillAmountInWords__IM_BillAountInWords = BillInWords.ToString() + " only /-";
                    i.CustomerName__IM_CustName = rd["CustName"].ToString();
                    i.AgentName__IM_AgentName = rd["AgentName"].ToString();
                    i.ItemName__IT_ItemName = rd["ItemName"].ToString();
                    if (rd["SalesAccName"] != null && rd["SalesAccName"].ToString() != "")
                    {
                        i.SalesAccName__IM_SalesAccName = rd["SalesAccName"].ToString();
                    }
                    // Every record is saved as the original copy and marked visible, whatever the
                    // source row holds.
                    i.OriinalDuplicate__IM_OriginalDup = "Original";
                    i.Visible__IM_Visible = 'Y';
                    // The flag "New" is passed along to Save with the record.
                    i.SaveFlag = "New";

                    long lngId = 0;
                    AmiData ObjChallan = new AmiData();
                    ObjChallan = i;
                    // Saves each line while the reader is still open on the connection. The
                    // returned id is converted to Int64; a result that cannot be converted throws
                    // and stops the loop.
                    lngId = Convert.ToInt64(ObjAmiDL.Save(ObjChallan));
                }
                // Closes the reader after the last row; the finally block then finds it already
                // closed and skips it.
                rd.Close();
            }
            catch (Exception err)
            {
                // Builds a message such as "Err ~ InvoiceDL ~  Insert_Data_In_RptInvoice_Details()
                // :   <message> Source : <source>", using the runtime class name and the current
                // method name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // The message box blocks the calling thread until the user closes it, so the -1
                // result is returned only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The -1 result is the only sign of failure that reaches the caller; the exception
                // itself is not thrown again.
                return -1;
            }
            finally
            {
                // Closes a reader that is still open after an exception; on the success path it is
                // already closed, so this does nothing.
                if (rd != null && !rd.IsClosed)
                {
                    rd.Close();
                }
            }
            // 0 means the loop finished, whether it saved many rows or none.
            return 0;
        }

    }
}
