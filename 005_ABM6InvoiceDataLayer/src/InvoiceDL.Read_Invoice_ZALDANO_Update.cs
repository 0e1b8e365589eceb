/*
 * Loads one invoice header by its id into an Invoice object, pulling in the customer, agent, haste
 * and sales account names, the customer's city, the total pieces over its transaction rows, and
 * summed receipt and SR amounts from the reference table. A single SQL statement does all the
 * joining. The reader loop then copies columns into properties, skipping nullable ones when they
 * are empty, and derives the received, pending and cleared status from the bill and receipt
 * totals. Any exception is shown in a message box, written to the exception log and turned into a
 * null result. When no row matches, the freshly created Invoice comes back with its default
 * values.
 */
using System;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient ;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        /// <summary>
        /// Returns a populated Invoice when a row matches, an Invoice with default values when none
        /// does, and null when any step throws, so callers need to handle both null and an unfilled
        /// object.
        /// </summary>
        public Invoice Read_Invoice_ZALDANO_Update(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string strSql = "";
                // Created before the query runs, so an id that matches no row still returns this
                // object with only its constructor defaults.
                Invoice objInvoice = new Invoice();
                // The inner query M selects every invoice_master and aggregated transaction column
                // plus the joined names and city, and the outer query adds the optional
                // commission, receipt and SR columns by left joins.
                strSql = " select * from (select  IM.*,IT.* , A.Am_AccName CustName ,AG.Am_AccName AgentName,H.Am_AccName HasteName,B.AM_AccName SalesAccName, C.AD_City City ";
                // Groups transaction rows per invoice and sums their pieces as OrderQty, so rows
                // of 10 and 5 pieces give 15. This is an inner join, so an invoice with no
                // transaction rows produces no result at all.
                strSql += "  from invoice_master IM  ,(select sum(It_Pcs)OrderQty ,IT_ID  from invoice_transaction group by it_id)IT, ";
                // account_master is joined four times under different aliases: A for the customer,
                // B for the sales account, AG for the agent and H for the haste account. Each is
                // an inner join, so every one of those ids must match an account row or the
                // invoice is not returned.
                strSql += "  account_master A, account_master B,account_detail C ,account_master AG,account_master H ";
                // Rows whose suffix is SR or whose prefix is AC are excluded. Under SQL comparison
                // rules, a NULL suffix or prefix also fails the != test, so such invoices are
                // excluded as well.
                strSql += "  WHERE  IM_CustId=A.AM_AccId AND IM_AgentId=AG.AM_AccId AND IM_HasteId=H.AM_AccId and   IM.IM_ID = IT.IT_ID  and  IM.IM_SalesAccId= B.Am_AccId and  IM.IM_CustId = C.AD_AccId  and IM.IM_Suffix != 'SR' and IM.IM_Prefix != 'AC' ";
                // The id filter sits inside M, so the later left joins only have to match this one
                // invoice.
                strSql += "  AND IM_Id = @Id";
                // Yields one IT_RefId per invoice that some AC-type transaction row refers to. It
                // is NULL when there is none, and the reader loop uses that to set GenerateComm.
                strSql += "   ) M  left join (select IT_RefId from invoice_transaction where IT_RefType = 'AC' group by IT_RefId) IT on  M.IM_Id = IT.IT_RefId ";
                // Sums R_Amt over the invoice's 'I' references that are not flagged SR, so
                // receipts of 300 and 200 give RcvdAmount 500. NOT IN yields NULL for a NULL flag,
                // which is why the explicit IS NULL test keeps unflagged rows. R_Clear, R_Date and
                // R_No are not aggregated, so with several receipts they come from one row of the
                // group.
                strSql += " left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'I' and (R_Flag not in ('SR') or R_Flag is null) group by R_RefId) b on M.IM_Id = b.R_REfId";
                // SR-flagged references are summed separately as SRAmt and are not included in
                // RcvdAmount.
                strSql += " left join (Select sum(R_Amt) SRAmt,R_RefId from reference where  R_RefType = 'I' and R_Flag= 'SR' group by R_RefId) C on M.IM_Id = C.R_REfId";

                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // The id is passed as a bound parameter rather than concatenated into the SQL
                // text.
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr;
                
                // An exception from ExecuteReader happens before the inner try, so it goes
                // straight to the outer catch.
                dr = cmd.ExecuteReader();
                try
                {

                // If the joins return more than one row, each pass overwrites the same object and
                // the last row's values are kept.
                while (dr.Read())
                {
                    // Unguarded conversions like this one assume a non-NULL column.
                    // DBNull.ToString() is an empty string, and converting an empty string throws
                    // a FormatException, which sends control to the catch and makes the method
                    // return null.
                    objInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    objInvoice.Year__IM_Year = dr["IM_Year"].ToString();
                    // This is the pattern used for nullable columns: DBNull turns into an empty
                    // string, so the empty-string test is what skips NULL values and leaves the
                    // property at its default.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        objInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        objInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    objInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // OrderQty is the summed transaction pieces from the grouped subquery. The
                    // same value is also stored in TotalQuntityBill further down.
                    objInvoice.InvQty = Convert.ToDouble(dr["OrderQty"].ToString());

                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();

                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        objInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    // Stored even when empty. The later IM_ChallanIds check only assigns when a
                    // value is present.
                    objInvoice.ChallanId__IM_ChallanIds = dr["im_challanids"].ToString();

                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    // The same column is read again further down under the same guard.
                    if (dr["IM_NoOfBale"] != null && dr["IM_NoOfBale"].ToString() != "")
                    {
                        objInvoice.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    }
                    objInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();

                    objInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objInvoice.AgentCommPer__IM_AgentCommPer = double.Parse(dr["IM_AgentCommPer"].ToString());
                    objInvoice.RcvdChallan__IM_RcvdChallan = dr["IM_RcvdChallan"].ToString();
                    objInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    // Along with CustName and City below, this links the invoice to the customer
                    // account (alias A) and the account_detail row (alias C) that the SQL joined
                    // on IM_CustId.
                    objInvoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    objInvoice.CustName = dr["CustName"].ToString();
                    objInvoice.City = dr["City"].ToString();
                    objInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        objInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                   
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        objInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }

                    objInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objInvoice.AgentName = dr["AgentName"].ToString();
                    objInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    if (dr["IM_NoOfBale"] != null && dr["IM_NoOfBale"].ToString() != "")
                    {
                        objInvoice.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    }
                    
                    objInvoice.SalesAccName = dr["SalesAccName"].ToString();
                    objInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objInvoice.HasteName = dr["HasteName"].ToString();
                    objInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objInvoice.From__IM_From = dr["IM_From"].ToString();
                    objInvoice.To__IM_To = dr["IM_To"].ToString();
                    objInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    objInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // Percentages are kept as the raw column text and are not parsed, unlike the
                    // amounts beside them.
                    objInvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objInvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objInvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objInvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objInvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objInvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objInvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objInvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objInvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    objInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    objInvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objInvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objInvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objInvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objInvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objInvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objInvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objInvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objInvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objInvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    objInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    objInvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objInvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objInvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objInvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objInvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objInvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objInvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objInvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objInvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objInvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    objInvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objInvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objInvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objInvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objInvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objInvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objInvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objInvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objInvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objInvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    objInvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objInvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objInvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objInvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objInvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objInvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objInvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objInvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objInvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objInvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    objInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    // BillAmt is read here before the receipt logic below, because the pending and
                    // cleared calculations depend on it.
                    objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    
                    // A non-empty IT_RefId means the AC-type left join found a transaction row
                    // referring to this invoice.
                    if (dr["IT_RefId"] != null && dr["IT_RefId"].ToString() != "")
                    {
                        long lngRefNo = Convert.ToInt64(dr["IT_RefId"].ToString());
                        if (lngRefNo == objInvoice.Id__IM_Id)
                        {
                            // Otherwise GenerateComm keeps whatever value the Invoice constructor
                            // gave it.
                            objInvoice.GenerateComm = "T";
                        }
                    }

                    // Left at its default when the invoice has no SR-flagged references.
                    if (dr["SRAmt"] != null && dr["SRAmt"].ToString() != "")
                        objInvoice.SRAmt = Convert.ToDouble(dr["SRAmt"].ToString());

                    // Reset first so an invoice with no receipt ends with an empty voucher number.
                    objInvoice.VoucherNo = "";
                    if (dr["RcvdAmount"] != null && dr["RcvdAmount"].ToString() != "")
                    {
                        // Only here can ReceivedAmount become non-zero, and every received,
                        // pending and cleared value below is derived from it.
                        objInvoice.ReceivedAmount = Convert.ToDouble(dr["RcvdAmount"].ToString());
                        if (dr["VchNO"] != null && dr["VchNO"].ToString() != "")
                        {
                            objInvoice.VoucherNo = dr["VchNO"].ToString();

                        }
                        else
                        {
                            objInvoice.VoucherNo = "";
                        }
                    }
                    else
                    {
                        // With no receipt row, the received amount is forced to zero, so the > 0
                        // and != 0 checks below skip their work.
                        objInvoice.ReceivedAmount = 0;
                    }

                    // Kept outside the amount check, but R_Date comes from the same receipt join,
                    // so it is only set when a receipt row exists and carries a date.
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        objInvoice.ReceivedDate = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    // The nine charge amounts and the net amount are loaded only when something
                    // has been received. Without a receipt, or with a negative receipt total, they
                    // stay at their defaults.
                    if (objInvoice.ReceivedAmount > 0)
                    {
                        objInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                        objInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                        objInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                        objInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                        objInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                        objInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dr["IM_Chrg6Amt"].ToString());
                        objInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dr["IM_Chrg7Amt"].ToString());
                        objInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dr["IM_Chrg8Amt"].ToString());
                        objInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dr["IM_Chrg9Amt"].ToString());
                        objInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    }

                    // IM_RNo is assigned a second time here with the same column value.
                    objInvoice.Rno__IM_RNo = dr["IM_RNo"].ToString();
                    // PendingAmount is BillAmt minus ReceivedAmount, so a bill of 1000 with 400
                    // received gives 600. SRAmt is not subtracted. With nothing received,
                    // PendingAmount is left at its default rather than set to BillAmt.
                    if (objInvoice.ReceivedAmount != 0)
                    {
                        objInvoice.PendingAmount = objInvoice.BillAmt__IM_BillAmt - objInvoice.ReceivedAmount;
                    }
                    // This is an exact floating-point comparison, so 1000 received against a 1000
                    // bill sets "T", while 999.99 does not. A bill of 0 with nothing received also
                    // compares equal and sets "T". ReceivedClear is never set to any other value
                    // here.
                    if (objInvoice.BillAmt__IM_BillAmt == objInvoice.ReceivedAmount)
                    {
                        objInvoice.ReceivedClear = "T";
                    }
                    objInvoice.TotalQuntityBill = Convert.ToDouble(dr["OrderQty"].ToString());
                    objInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();

                    // The voucher id and payment days are converted without a NULL check, so a
                    // NULL in either fails the whole read.
                    objInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // Assigns only when present, so the value stored earlier is kept when this
                    // column is empty.
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        objInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    objInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // The delivery date is optional and stays at its default when the column is
                    // NULL.
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        objInvoice.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                }
                }
                finally
                {
                // The reader is closed on every path, and cn is never closed here.
                // Whether cn is shared or closed elsewhere depends on ConnectForReader.
                dr.Close();
                }
                // Reached after the reader is closed, whether zero, one or several rows were read.
                return objInvoice;
            }
            catch (Exception ex)
            {
                // The log text combines the runtime class name, the current method's name, the
                // exception message and its source into one line.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the exception is logged only after the user
                // dismisses the box.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null result covers every failure, from a connection or SQL error to a failed
                // conversion on a single column.
                return null;
            }
        }
    }

}
