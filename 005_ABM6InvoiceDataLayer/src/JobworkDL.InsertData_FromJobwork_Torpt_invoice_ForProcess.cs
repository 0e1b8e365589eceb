/*
 * Builds report rows for printing one jobwork record. A single joined query reads the jobwork
 * header, each of its transaction lines, account names, the customer's printing address, item
 * names, and the matching stock reference and purchase challan. Each result row becomes one
 * rpt_invoice, and the header values are copied onto every line row, so a record with three lines
 * gives three objects that repeat the same totals, charges and taxes. After the reader is closed,
 * the finished list and PrintFlag go to SaveTo_rpt_invoice. Any failure while reading or saving is
 * shown to the user and written to the exception log instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
using LorraTor;
using ABM6_Item.Defination;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region "Print"

        /// <summary>
        /// Id selects the jobwork master row. Prefix must equal the stock reference SR_Type for the
        /// join to match any row. withaddress is stored on each row as its visibility flag.
        /// PrintFlag is stored as the invoice type and is also passed on to the save step. The
        /// method returns nothing, so a caller learns of a failure only through the message box and
        /// the log.
        /// </summary>
        public void InsertData_FromJobwork_Torpt_invoice_ForProcess(long Id, string PrintFlag, char withaddress, string Prefix)
        {
            // Declared outside the try so that the catch block can reach it and close it when an
            // exception is thrown after ExecuteReader.
            MySqlDataReader dr = null;
            try
            {
                // Collects one rpt_invoice per result row. When the query matches nothing the list
                // stays empty, and the empty list is still passed to SaveTo_rpt_invoice.
                List<rpt_invoice> b = new List<rpt_invoice>();
                cn = objCmp.ConnectForReader(0);
                string sql = "";
                // OM, OT and SR are selected with *, so their columns are read by their own names,
                // such as IM_BillAmt, IT_Rate and SR_Mtrs. The other joined tables add only the
                // aliased columns SuppName, CustName, ItemName, ItemNameRew, Address, ItemNameRW
                // and PchallanNo.
                sql += " select   OM.*,OT.*,SR.*,A.AM_AccName SuppName,C.AM_AccName CustName, I.IM_ItemName  ItemName,I1.IM_ItemName ItemNameRew,P.AD_PrintingAddress Address, SI.IM_ItemName ItemNameRW, PR1.IM_custRefNo PchallanNo  ";
                // The comma list acts as an inner join through the WHERE conditions. A transaction
                // line appears only if every joined row exists: both item records, both accounts,
                // the customer's account_detail row, a stock reference of the given type and its
                // purchase challan. If the customer has several account_detail rows, each line
                // appears once per address.
                sql += " from jobwork_master OM , jobwork_transaction OT, items I, items I1, account_master C, account_master A,account_detail P,stock_reference SR,items SI ,purchasechallan_master PR1  ";
                // SR is tied to the master, not to the line, through SR.SR_Id = OM.IM_Id. Every
                // transaction line is therefore paired with every stock reference of type @Prefix
                // for this record, so two lines and three such references give six result rows.
                sql += " where OT.It_Id =   OM.IM_Id and SR.SR_Id =   OM.IM_Id and SR_Type = @Prefix and SI.IM_ItemId = SR.SR_ItemId and OT.IT_ItemId = I.IM_ItemId and   OM.IM_SuppId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId ";
                // I1 turns the line's IT_RMitemId into the item name aliased ItemNameRew, and
                // SR.SR_RefId links each stock reference to its purchase challan row.
                sql += " and   OM.IM_CustId = C.AM_AccId   and I1.IM_ItemId = OT.IT_RMitemId and SR.SR_RefId = Pr1.IM_Id";
                // Id is a long, so only its decimal digits are appended to the SQL text. Rows come
                // back sorted by the line item's name, which sets the order of the list passed to
                // the save step.
                sql += " and   OM.IM_Id = " + Id + "    order BY I.IM_ItemName";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // Prefix is bound as a command parameter rather than appended to the SQL text like
                // Id.
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                // The reader is the only source of rows. If an exception is thrown before
                // dr.Close, control goes to the catch block, which closes the reader.
                dr = cmd.ExecuteReader();
                // Each pass maps one joined row. Numeric columns go through ToString and then
                // Convert. A NULL column becomes an empty string, which makes Convert throw and
                // ends the whole read in the catch block. Only the date, challan id, discount and
                // net payment day columns are checked for an empty value first.
                while (dr.Read())
                {
                    rpt_invoice data = new rpt_invoice();
                    data.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // MacId comes from the running session's global object, not from the stored
                    // record.
                    data.MacId__IM_MacId = oGlobal.MacId;
                    data.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    data.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    data.Type__IM_Type = dr["IM_Type"].ToString();
                    data.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // A NULL column is read as DBNull, which is not null, so the empty-string test
                    // is what skips it. The date property then keeps its default value.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        data.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    data.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        data.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    data.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        data.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    data.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        data.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    data.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        data.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    data.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    data.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    data.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    data.NoOfBale__IM_NoOfBale = dr["IM_NoOfBale"].ToString();
                    data.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    data.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    data.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // A later step replaces this value with the account_detail printing address,
                    // so the saved row carries Address rather than IM_SuppAdd.
                    data.PrintingAddress__IM_PrintingAddress = dr["IM_SuppAdd"].ToString();

                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        data.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    data.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();
                    data.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    data.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    data.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    data.PrintingAddress__IM_PrintingAddress = dr["Address"].ToString();
                    data.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    data.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    data.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    data.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    data.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    data.From__IM_From = dr["IM_From"].ToString();
                    data.To__IM_To = dr["IM_To"].ToString();
                    data.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    data.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    data.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    data.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    data.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    data.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    data.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    data.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    data.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    data.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    data.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    data.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Each charge and tax slot follows one pattern: the description and percentage
                    // stay as text and only the amount is parsed to double. The subtotal columns
                    // TotalAmt01 to TotalAmt06 are read as stored and are not recomputed here.
                    data.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    data.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    data.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    data.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    data.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    data.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    data.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    data.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    data.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    data.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    data.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    data.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    data.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    data.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    data.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    data.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    data.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    data.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    data.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    data.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    data.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    data.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    data.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    data.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    data.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    data.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    data.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    data.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    data.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    data.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    data.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    data.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    data.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    data.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    data.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    data.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    data.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    data.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    data.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    data.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    data.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    data.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    data.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    data.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    data.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    data.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    data.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    data.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    data.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    data.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    data.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    data.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    data.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    data.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    data.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    data.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    data.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    data.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    data.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    data.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    data.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    data.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    data.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    data.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    data.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    data.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    data.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    data.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    data.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    data.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    data.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    data.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    data.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    data.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    data.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    data.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    data.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    data.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    data.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    data.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    data.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // RoundOff and BillAmt are taken as stored. BillAmt is also the input for the
                    // amount in words further down.
                    data.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    data.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    data.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId is parsed as a 64-bit integer, unlike the 32-bit party and account
                    // ids above.
                    data.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    data.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    data.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // When IM_ChallanIds is empty or NULL, the property is left unset rather than
                    // given an empty string.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        data.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    data.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    data.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // From here on the values come from the transaction line (IT_ columns). They
                    // differ between rows of the same record, while the IM_ values above repeat on
                    // every row.
                    data.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    data.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    data.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    data.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    data.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    // Mtrs is read from its own IT_Mtrs column.
                    data.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    data.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    data.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    data.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    data.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    data.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    data.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    data.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    data.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    data.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    data.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    data.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    data.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    data.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    data.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    data.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    data.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    data.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    // RefId is parsed as a double, so a non-numeric or NULL IT_RefId throws and
                    // aborts the whole read.
                    data.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                    data.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    data.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    data.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    if (dr["IM_DiscPer"] != null && dr["IM_DiscPer"].ToString() != "")
                    {
                        data.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    }
                    // PymtDays is parsed again here with no empty check, giving the same value as
                    // the earlier assignment.
                    data.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    if (dr["IM_NetPymtDays"] != null && dr["IM_NetPymtDays"].ToString() != "")
                    {
                        data.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    }


                    AmiGridView dt = new AmiGridView();
                    string words;
                    // CurrencyToWord is called on the bill amount already parsed above, and the
                    // suffix " only /-" is appended to the result. The same text repeats on every
                    // row of the record.
                    words = AmiGridView.CurrencyToWord(data.BillAmt__IM_BillAmt, "");
                    data.BillAmountInWords__IM_BillAountInWords = words + " only /-";

                    // The names come from the aliased join columns, so they follow the account and
                    // item ids on this row.
                    data.CustomerName__IM_CustName = dr["CustName"].ToString();
                    data.SuppName__IM_SuppName = dr["SuppName"].ToString();
                    data.ItemName__IT_ItemName = dr["ItemName"].ToString();
                    // StockRemarks, StockQty and InvQty are reassigned here, and the last
                    // assignment to each wins. The saved row therefore carries ItemNameRW as
                    // StockRemarks, SR_Mtrs as StockQty and IT_RMPcs as InvQty. IT_RMMtrs is still
                    // parsed before it is replaced, so a NULL there still throws.
                    data.StockRemarks__IT_StockRemarks = dr["ItemNameRew"].ToString();
                    data.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    data.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    // withaddress is copied unchanged onto each row as a char. Which values it
                    // takes is decided by the caller.
                    data.Visible__IM_Visible = withaddress;
                    data.StockRemarks__IT_StockRemarks = dr["ItemNameRW"].ToString();
                    data.StockQty__IT_StockQty = Convert.ToDouble(dr["SR_Mtrs"].ToString());
                    // PrintFlag is stored on each row and is also passed separately to the save
                    // call.
                    data.InvoiceType__IM_InvoiceType = PrintFlag;
                    b.Add(data);
                }
                // Closing the reader here frees it before the save runs. MySQL Connector does not
                // let a connection run another command while a reader on it is open, which matters
                // if the save uses the same connection.
                dr.Close();
                // This call is reached only after every row has been parsed. A failure on any row
                // skips it, so nothing from this call is saved.
                SaveTo_rpt_invoice(b, PrintFlag);
            }
            catch (Exception ex)
            {
                // Closes the reader only if it was opened and is still open. An exception thrown
                // before ExecuteReader returned leaves dr null.
                if (dr != null && !dr.IsClosed) dr.Close();
                // The message is "Err ~ ", then the runtime class name, the method name followed
                // by "()", the exception message and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The exception is shown, then logged, and not rethrown, so control returns to the
                // caller as if the call had finished.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion
    }
}
