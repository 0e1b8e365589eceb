/*
 * Copies one invoice from the invoice tables into report rows. A single joined query pulls the
 * invoice header, each of its transaction lines, and the names of its agent, customer, supplier,
 * item and unit. Each result row becomes one rpt_invoice object, and the header fields are
 * repeated on every line's object, so an invoice with three lines yields three objects carrying
 * the same totals and bill amount. The objects are gathered in a list and handed to
 * SaveTo_rpt_invoice in one call, only after the reader has been drained and closed. Any exception
 * stops the whole copy, shows the message to the user and writes it to the exception log.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing; // This Is For Color & SystemColors DataType
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Takes the invoice_master id to copy. The method returns nothing and reports failure only
        /// through the message box and log in the catch block, so a caller cannot tell from the
        /// call whether any rows were saved.
        /// </summary>
        public void InsertData_FromOrder_Torpt_invoice(long Id)
        {
            // Everything from connecting to saving sits in one try block. A failed field
            // conversion on any row therefore skips the save for the entire invoice, not just for
            // that row.
            try
            {
                // Rows are collected here rather than saved one by one, so the save gets either
                // every line of the invoice or, after an exception, none of them.
                List<ABM6_Quote.Defination.rpt_invoice> myrpt = new List<ABM6_Quote.Defination.rpt_invoice>();

                // cn is a class field rather than a local, so the connection obtained here is
                // reachable from other members of InvoiceDL while this method reads from it.
                cn = objCmp.ConnectForReader(0);
                string stSql = "";
                // Only the item name and unit code are taken from items and unit_master, under the
                // aliases ItemName and UnitName. The items table's other IM_ columns, such as
                // IM_ItemId and IM_UnitId, are not selected, so they cannot clash with the
                // invoice_master IM_ columns read below. The three account_master joins are told
                // apart only by the aliases AgentName, CustName and SuppName.
                stSql = stSql + " select   OM.*,OT.*,A.AM_AccName AgentName,C.AM_AccName CustName, S.Am_AccName SuppName,I.IM_ItemName  ItemName,UM.UM_UnitCode UnitName    ";
                // The comma-separated tables form inner joins. A missing agent, customer or
                // supplier account removes every line of the invoice, while a missing item or unit
                // removes only that line. When nothing matches, the loop never runs and an empty
                // list is passed on.
                stSql = stSql + " from invoice_master  OM , invoice_transaction OT, items I, account_master C, account_master S, account_master A,unit_master UM  ";
                // Lines belong to the header through IT_Id being equal to IM_Id, so the IT_ID
                // value copied further down always equals the IM_ID value of the same row.
                stSql = stSql + " where OT.It_Id =   OM.IM_Id  and OT.IT_ItemId = I.IM_ItemId and   OM.IM_AgentId = A.Am_Accid  ";
                stSql = stSql + " and   OM.IM_CustId = C.AM_AccId and   OM.IM_SuppId = S.AM_AccID  and UM.UM_Id = I.IM_UnitId   ";
                stSql = stSql + " and   OM.IM_Id = @Id  ";

                MySqlCommand cmd = new MySqlCommand(stSql, cn);
                // The id is bound as a parameter instead of being pasted into the SQL text.
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = cmd.ExecuteReader();

                // One pass per joined row, that is, per transaction line that survived the joins.
                // Header values are read again and copied on every pass.
                while (dr.Read())
                {
                    ABM6_Quote.Defination.rpt_invoice obj = new ABM6_Quote.Defination.rpt_invoice();

                    // s, l and st are scratch values for the percentage trimming applied to
                    // charges 1 and 6 below. Each use resets them before reading.
                    string s="";
                    int l=0,st;
                    // Numeric columns are read by converting their text with Convert. A database
                    // NULL arrives as DBNull, whose text is empty, and converting an empty string
                    // throws FormatException. A NULL in any unguarded numeric column therefore
                    // aborts the whole method through the catch block.
                    obj.Id__IM_Id = System.Convert.ToInt64(dr["IM_ID"].ToString());
                    // MacId is not read from the row; every object gets the value held in
                    // oGlobal.MacId.
                    obj.MacId__IM_MacId = oGlobal.MacId;
                    obj.RecordId__IM_RecId = System.Convert.ToInt32(dr["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = System.Convert.ToInt32(dr["IM_UserId"].ToString());
                    // Text columns use ToString directly, so a NULL becomes an empty string
                    // instead of an error.
                    obj.Type__IM_Type = dr["IM_Type"].ToString();
                    obj.InvNo__IM_InvNo = System.Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Date columns are guarded. The reader returns DBNull rather than a C# null
                    // for a NULL column, so the empty-text test is the one that skips a NULL date
                    // and leaves the property as the new object set it. Any other text is parsed
                    // with the current culture's date rules.
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    { obj.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString()); }
                    obj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if ((dr["IM_EntryDate"] != null) && (dr["IM_EntryDate"].ToString() != "")) { obj.EntryDate__IM_EntryDate = System.Convert.ToDateTime(dr["IM_EntryDate"].ToString()); }
                    obj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();

                    if ((dr["IM_OrderDate"] != null) && (dr["IM_OrderDate"].ToString() != "")) { obj.OrderDate__IM_OrderDate = System.Convert.ToDateTime(dr["IM_OrderDate"].ToString()); }


                    obj.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if ((dr["IM_ChallanDate"] != null) && (dr["IM_ChallanDate"].ToString() != "")) { obj.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(dr["IM_ChallanDate"].ToString()); }
                    obj.LRNo__IM_LRNo = dr["IM_LRno"].ToString();
                    if ((dr["IM_LRDate"] != null) && (dr["IM_LRDate"].ToString() != "")) { obj.LRDate__IM_LRDate = System.Convert.ToDateTime(dr["IM_LRDate"].ToString()); }

                    obj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    obj.NoOfBale__IM_NoOfBale = dr["IM_NoOfBale"].ToString();
                    obj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();


                    // The party, customer, supplier, agent, sub-agent and haste ids below are
                    // unguarded integer conversions, so each must hold a whole number on every
                    // row.
                    obj.PartyId__IM_CPartyId = System.Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    obj.CustomerId__IM_CustId = System.Convert.ToInt32(dr["IM_CustId"].ToString());
                    obj.PrintingAddress__IM_PrintingAddress = dr["IM_SuppAdd"].ToString();
                    if ((dr["IM_DeliverDate"] != null) && (dr["IM_DeliverDate"].ToString() != "")) { obj.DeliverDate__IM_DeliverDate = System.Convert.ToDateTime(dr["IM_DeliverDate"].ToString()); }
                    obj.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();
                    obj.PartyId__IM_CPartyId = System.Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    obj.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    obj.SuppId__IM_SuppId = System.Convert.ToInt32(dr["IM_SuppId"].ToString());
                    obj.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    obj.AgentId__IM_AgentId = System.Convert.ToInt32(dr["IM_AgentId"].ToString());
                    obj.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = System.Convert.ToInt32(dr["IM_HasteId"].ToString());
                    obj.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    obj.From__IM_From = dr["IM_From"].ToString();
                    obj.To__IM_To = dr["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    obj.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Totals, charge amounts and tax amounts are unguarded double conversions, so
                    // each of these columns must hold a number on every row.
                    obj.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    obj.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();

                    obj.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    // This trims the stored percentage down to the part between the first comma at
                    // index 2 or later and the last four characters, then wraps it as "  @ x %".
                    // For example, with "AB,CD,5.00xxxx", the last four characters are cut, giving
                    // "AB,CD,5.00". The first comma at or after index 2 is at 5, so "5.00" is kept
                    // and the result is "  @ 5.00 %". If there is no such comma, IndexOf returns -1
                    // and the whole trimmed text is kept. This replaces the raw value set on the
                    // line above; a value shorter than six characters keeps that raw value.
                    s = dr["IM_Charges01Perc"].ToString(); l = 0; l = s.Length; if (l >= 6) { s = s.Substring(0, l - 4); st = s.IndexOf(",", 2); l = s.Length - st; s = s.Substring(st + 1, l - 1); obj.Charges01Perc__IM_Charges01Perc = "  @ " + s + " %"; }

                    obj.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    obj.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    // From charge 2 onward, percentages are copied as raw text. Of charges 1
                    // through 15, only 1 and 6 get the trimmed "  @ x %" form.
                    obj.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    obj.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    obj.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    obj.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    obj.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    obj.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    obj.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    obj.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    obj.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    obj.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    obj.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    obj.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    obj.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    // Tax percentages are all copied raw, with none of the trimming used for
                    // charges 1 and 6.
                    obj.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    obj.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    obj.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    obj.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    obj.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    obj.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    obj.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();

                    obj.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    // This applies the same trimming as charge 1 to charge 6, replacing the raw
                    // value set just above. A short value such as "12.5", which has four
                    // characters, keeps its raw text because the length test needs at least six.
                    s = dr["IM_Charges06Perc"].ToString(); l = 0; l = s.Length; if (l >= 6) { s = s.Substring(0, l - 4); st = s.IndexOf(",", 2); l = s.Length - st; s = s.Substring(st + 1, l - 1); obj.Charges06Perc__IM_Charges06Perc = "  @ " + s + " %"; }

                    obj.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    obj.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    obj.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    obj.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    obj.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    obj.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    obj.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    obj.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    obj.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    obj.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    obj.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    obj.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    obj.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    obj.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    obj.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    obj.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    obj.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    obj.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    obj.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    obj.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    obj.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    obj.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    obj.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    obj.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    obj.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    obj.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    obj.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    obj.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    obj.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    obj.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    obj.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    obj.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    obj.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    obj.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    obj.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    obj.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are read as stored, not recomputed from the totals
                    // above. The bill amount read here also feeds the amount in words further
                    // down.
                    obj.RoundOff__IM_RndOff = System.Convert.ToDouble(dr["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = System.Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    obj.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // The voucher id is read as a 64-bit value, like the invoice id, while the
                    // other ids are 32-bit.
                    obj.VoucherId__IM_VoucherId = System.Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = System.Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // Challan ids are copied only when the text is not empty. A NULL leaves the
                    // property as the new object set it, instead of an empty string.
                    if ((dr["IM_ChallanIds"] != null) && (dr["IM_ChallanIds"].ToString() != "")) { obj.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString(); }
                    obj.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    if ((dr["IM_Cleared"] != null) && (dr["Im_Cleared"].ToString() != "")) { obj.Cleared__IM_Cleared = dr["IM_Cleared"].ToString(); }


                    // From here on, the fields come from this row's invoice_transaction line.
                    obj.Id__IT_Id = System.Convert.ToInt64(dr["IT_ID"].ToString());
                    obj.SrNo__IT_SrNo = System.Convert.ToInt32(dr["IT_SrNo"].ToString());
                    obj.ItemId__IT_ItemId = System.Convert.ToInt32(dr["IT_ItemId"].ToString());

                    // Quantities and rate are doubles. The sub total is read as stored, not
                    // computed from quantity and rate.
                    obj.Pcs__IT_Pcs = System.Convert.ToDouble(dr["IT_Pcs"].ToString());
                    obj.Cut__IT_Cut = System.Convert.ToDouble(dr["IT_Cut"].ToString());
                    obj.Mtrs__IT_Mtrs = System.Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    obj.RateType__IT_RateType = dr["IT_RateType"].ToString();

                    obj.StockQty__IT_StockQty = System.Convert.ToDouble(dr["IT_StockQty"].ToString());
                    obj.InvQty__IT_InvQty = System.Convert.ToDouble(dr["IT_InvQty"].ToString());
                    obj.Rate__IT_Rate = System.Convert.ToDouble(dr["IT_Rate"].ToString());
                    obj.SubTotal__IT_SubTotal = System.Convert.ToDouble(dr["IT_SubTotal"].ToString());

                    obj.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    obj.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    obj.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    obj.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();

                    obj.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    obj.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    obj.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    obj.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();

                    obj.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    obj.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    obj.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    obj.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    // RefId is optional: when the column is NULL the property is left unset
                    // instead of causing a FormatException.
                    if ((dr["IT_RefId"] != null) && (dr["IT_RefId"].ToString() != "")) { obj.RefId__IT_refId = System.Convert.ToDouble(dr["IT_RefId"].ToString()); }
                    obj.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    if ((dr["IT_CLeared"] != null) && (dr["IT_CLeared"].ToString() != "")) { obj.Cleared__IT_Cleared = dr["IT_CLeared"].ToString(); }
                    if ((dr["IT_ManualCLeared"] != null) && (dr["IT_ManualCLeared"].ToString() != "")) { obj.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString(); }
                    if ((dr["IM_DiscPer"] != null) && (dr["IM_DiscPer"].ToString() != "")) { obj.DiscPer__IM_DiscPer = System.Convert.ToDouble(dr["IM_DiscPer"].ToString()); }
                    obj.PymtDays__IM_PymtDays = System.Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    if ((dr["IM_NetPymtDays"] != null) && (dr["IM_NetPymtDays"].ToString() != "")) { obj.NetPymtDays__IM_NetPymtDays = System.Convert.ToInt32(dr["IM_NetPymtDays"].ToString()); }
                    // Extra4 is not taken from IT_Extra4 but from the UnitName alias, which is the
                    // unit code joined from unit_master, so the report row carries the unit in
                    // that field.
                    obj.Extra4__IT_Extra4 = dr["UnitName"].ToString();
                    Weldano.AmiGridView objAmisys = new AmiGridView();
                    // CurrencyToWord is called statically on AmiGridView with the bill amount and
                    // an empty second argument, and " only /-" is appended to its text. The
                    // wording is built on every line, even though the amount is the same for all
                    // lines of the invoice.
                    string strword = AmiGridView.CurrencyToWord(obj.BillAmt__IM_BillAmt, "");
                    obj.BillAmountInWords__IM_BillAountInWords = strword + " only /-";
                    // Names come from the joined aliases, not from the ids copied above.
                    obj.CustomerName__IM_CustName = dr["CustName"].ToString();
                    obj.AgentName__IM_AgentName = dr["AgentName"].ToString();
                    obj.SuppName__IM_SuppName = dr["SuppName"].ToString();
                    obj.ItemName__IT_ItemName = dr["ItemName"].ToString();
                    // Every object is marked visible with 'Y' and typed as "Invoice", whatever the
                    // row holds.
                    obj.Visible__IM_Visible = 'Y';
                    obj.InvoiceType__IM_InvoiceType = "Invoice";
                    myrpt.Add(obj);


                }

                // A MySqlConnection allows only one open reader at a time, so the reader must be
                // closed before cn can run another command. This close is reached only when every
                // row was read without error.
                dr.Close();

                // All collected rows are passed on in one call, along with the name
                // "InvoiceAgencyList". This is the only point at which anything is saved.
                SaveTo_rpt_invoice(myrpt, "InvoiceAgencyList");


            }
            catch (Exception ex)
            {
                // Builds a message such as "Err ~ InvoiceDL ~
                // InsertData_FromOrder_Torpt_invoice()  :   <message> Source : <source>". GetType
                // gives the runtime type name, and the method name comes from reflection, so both
                // stay correct if the code moves. The text goes into the LogMessage field.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the log entry below is written only after the user
                // dismisses it.
                System.Windows.Forms.MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
    }
}
