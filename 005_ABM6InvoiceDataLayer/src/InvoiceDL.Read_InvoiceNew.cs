/*
 * Loads one invoice header by its numeric id from a MySQL database into an Invoice object,
 * together with the names of its customer, agent, haste and transport accounts, the customer's
 * city, the haste's city and tax number, and the summed piece count of its transactions. The
 * method gets a connection from objCmp.ConnectForReader and keeps it in the shared cn field, runs
 * one joined query, and copies the columns of each returned row into the invoice. It also derives
 * a formatted tax 3 rate and the received and pending amounts, then closes the reader and hands
 * the invoice by reference to Read_Transaction_Data_Invoice with the same id. Any exception is
 * shown in a message box, written to the exception log and turned into a null return.
 */
namespace ABM6_Invoice.DataLayer
{
    using ABM6_Invoice.Defination;
    using LorraTor;
    using MySql.Data.MySqlClient;
    using System;
    using System.Data.Common;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns the filled invoice, or null when any step throws. Callers therefore have to tell
        /// "no such invoice" (a default Invoice whose fields were never set) apart from "read
        /// failed" (null).
        /// </summary>
        public ABM6_Invoice.Defination.Invoice Read_InvoiceNew(long Id)
        {
            // Everything from connecting to reading the line items sits in one try block. A
            // failure in any column conversion or in the line-item read therefore ends in the same
            // catch and yields null.
            try
            {
                // This instance is the result whether or not a row is found. It is also the object
                // passed by ref to the line-item reader, which may replace or extend it.
                ABM6_Invoice.Defination.Invoice invoice = new ABM6_Invoice.Defination.Invoice();
                // The connection is stored in the instance field cn instead of a local, so the
                // command below and any later call on this object work on the same connection.
                this.cn = this.objCmp.ConnectForReader(0L);
                string str = "";
                // The select list uses aliases such as CustName, AgentName, HasteName, City,
                // HasteCity, HasteTinNo and TransportName. The reads below use exactly these
                // names, so renaming an alias means changing the matching reader[...] lookup. IM.*
                // and Tb.* supply the IM_ columns and the summed Pcs.
                str = "select  IM.*,Tb.*, C.AM_AccName CustName ,A.AM_AccName AgentName , H.AM_AccName HasteName , AD.AD_City City, AH.AD_City HasteCity, AH.AD_TinNo HasteTinNo,T.AM_AccName TransportName ";
                // The summed Pcs subquery and the haste's account_detail row are left joined, so
                // an invoice without invoice_transaction rows, or whose haste has no address row,
                // is still returned with an empty Pcs, HasteCity or HasteTinNo. When nothing
                // matches, the loop never runs and the default Invoice is still returned with its
                // line items attached.
                string str1 = string.Concat(new object[] { str, " from invoice_master IM LEFT JOIN (select sum(IT_Pcs) Pcs ,It_Id from invoice_transaction group by IT_Id ) Tb ON Tb.IT_Id = IM.IM_Id LEFT JOIN account_detail AH ON AH.AD_AccId = IM.IM_HasteId , account_master C, account_master A, account_master H , account_master T ,  account_detail AD  where  IM.IM_CustId = C.AM_AccId and  IM.IM_CustId = AD.AD_AccId and  IM.IM_AgentId = A.AM_AccId and  IM.IM_TransportId = T.AM_AccId  and  IM.IM_HasteId = H.AM_AccId   and  IM.IM_Id=", (object)Id });
                // Apart from the two left joins, the tables are comma joined with equality
                // conditions, so a row only comes back if the invoice's customer, agent, transport
                // and haste all exist in account_master and the customer has an account_detail
                // row. Id is appended as its decimal text, so for Id 42 the query ends in
                // "IM.IM_Id=42".
                DbDataReader reader = new MySqlCommand(str1, (MySqlConnection)this.cn).ExecuteReader();
                // Every row overwrites the same invoice, so if the customer or the haste has
                // several account_detail rows, the values from the last row read win. Fields
                // guarded by an empty check keep an earlier row's value when a later row holds
                // NULL there.
                while (reader.Read())
                {
                    ABM6_Invoice.Defination.Invoice invoice2 = invoice;
                    invoice2.Id__IM_Id = Convert.ToInt64(reader["IM_Id"].ToString());
                    invoice2.MacId__IM_MacId = Convert.ToInt32(reader["IM_MacId"].ToString());
                    invoice2.RecordId__IM_RecId = Convert.ToInt32(reader["IM_RecId"].ToString());
                    invoice2.UserId__IM_UserId = Convert.ToInt32(reader["IM_UserId"].ToString());
                    invoice2.Type__IM_Type = reader["IM_Type"].ToString();
                    // DBNull.ToString() returns an empty string, so this test is what skips a NULL
                    // column. When it is skipped, the property keeps whatever the default Invoice
                    // or an earlier row gave it.
                    if (((reader["IM_TaxTypeId"] != null) && (reader["IM_TaxTypeId"].ToString() != "")))
                    {
                        invoice2.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(reader["IM_TaxTypeId"].ToString());
                    }
                    if (((reader["IM_InvoiceTypeId"] != null) && (reader["IM_InvoiceTypeId"].ToString() != "")))
                    {
                        invoice2.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(reader["IM_InvoiceTypeId"].ToString());
                    }
                    invoice2.Prefix__IM_Prefix = reader["IM_Prefix"].ToString();
                    invoice2.Suffix__IM_Suffix = reader["IM_Suffix"].ToString();
                    // InvNo is the numeric part and is read without a NULL check, while the
                    // composed invoice number text is copied separately into
                    // InvoiceNumber__IM_InvoiceNo below.
                    invoice2.InvNo__IM_InvNo = Convert.ToInt32(reader["IM_InvNo"].ToString());
                    // Dates are parsed from their string form with Convert.ToDateTime, so the
                    // result depends on the current culture accepting the text the provider
                    // produces for the column.
                    if (((reader["IM_Date"] != null) && (reader["IM_Date"].ToString() != "")))
                    {
                        invoice2.Date__IM_Date = Convert.ToDateTime(reader["IM_Date"].ToString());
                    }
                    invoice2.InvoiceNumber__IM_InvoiceNo = reader["IM_InvoiceNo"].ToString();
                    if (((reader["IM_EntryDate"] != null) && (reader["IM_EntryDate"].ToString() != "")))
                    {
                        invoice2.EntryDate__IM_EntryDate = Convert.ToDateTime(reader["IM_EntryDate"].ToString());
                    }
                    invoice2.OrderNo__IM_OrderNo = reader["IM_OrderNo"].ToString();
                    if (((reader["IM_OrderDate"] != null) && (reader["IM_OrderDate"].ToString() != "")))
                    {
                        invoice2.OrderDate__IM_OrderDate = Convert.ToDateTime(reader["IM_OrderDate"].ToString());
                    }
                    invoice2.ChallanNo__IM_ChallanNo = reader["IM_ChallanNo"].ToString();
                    if (((reader["IM_ChallanDate"] != null) && (reader["IM_ChallanDate"].ToString() != "")))
                    {
                        invoice2.ChallanDate__IM_ChallanDate = Convert.ToDateTime(reader["IM_ChallanDate"].ToString());
                    }
                    invoice2.LRNo__IM_LRNo = reader["IM_LRNo"].ToString();
                    if (((reader["IM_LRDate"] != null) && (reader["IM_LRDate"].ToString() != "")))
                    {
                        invoice2.LRDate__IM_LRDate = Convert.ToDateTime(reader["IM_LRDate"].ToString());
                    }
                    invoice2.CustRefNo__IM_CustRefNo = reader["IM_CustRefNo"].ToString();
                    invoice2.OtherRef__IM_OtherRef = reader["IM_OtherRef"].ToString();
                    invoice2.BaleNo__IM_BaleNo = reader["IM_BaleNo"].ToString();
                    invoice2.NoOFBale__IM_NoOfBale = Convert.ToInt32(reader["IM_NoOfBale"].ToString());
                    invoice2.CashCredit__IM_CashCredit = reader["IM_CashCredit"].ToString();
                    invoice2.PartyId__IM_CPartyId = Convert.ToInt32(reader["IM_CPartyId"].ToString());
                    invoice2.CustomerId__IM_CustId = Convert.ToInt32(reader["IM_CustId"].ToString());
                    // Pcs comes from the left-joined sum of IT_Pcs. It is NULL when the invoice
                    // has no transaction rows, and TotalQty then keeps its default.
                    if (((reader["Pcs"] != null) && (reader["Pcs"].ToString() != "")))
                    {
                        invoice2.TotalQty = Convert.ToDouble(reader["Pcs"].ToString());
                    }
                    invoice2.CustName = reader["CustName"].ToString();
                    // City is the customer's city from the inner-joined account_detail AD. The
                    // haste's city is read separately near the end of the loop.
                    invoice2.City = reader["City"].ToString();
                    invoice2.CustomerAdd__IM_CustAdd = reader["IM_CustAdd"].ToString();
                    invoice2.SuppId__IM_SuppId = Convert.ToInt32(reader["IM_SuppId"].ToString());
                    invoice2.SalesAccId__IM_SalesAccId = Convert.ToInt32(reader["IM_SalesAccId"].ToString());
                    if (((reader["IM_Tax1AccId"] != null) && (reader["IM_Tax1AccId"].ToString() != "")))
                    {
                        invoice2.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(reader["IM_Tax1AccId"].ToString());
                    }
                    if (((reader["IM_Tax2AccId"] != null) && (reader["IM_Tax2AccId"].ToString() != "")))
                    {
                        invoice2.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(reader["IM_Tax2AccId"].ToString());
                    }
                    invoice2.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(reader["IM_SalesDrAccId"].ToString());
                    invoice2.AgentId__IM_AgentId = Convert.ToInt32(reader["IM_AgentId"].ToString());
                    invoice2.AgentName = reader["AgentName"].ToString();
                    invoice2.SubAgentId__IM_SubAgentId = Convert.ToInt32(reader["IM_SubAgentId"].ToString());
                    invoice2.HasteId__IM_HasteId = Convert.ToInt32(reader["IM_HasteId"].ToString());
                    invoice2.HasteName = reader["HasteName"].ToString();
                    // Two transport names are kept. TransportName is the account_master name
                    // looked up through IM_TransportId, while TransportName__IM_Transport is the
                    // free text stored on the invoice itself.
                    invoice2.TransportName = reader["TransportName"].ToString();
                    invoice2.TransportId__IM_TransportId = Convert.ToInt32(reader["IM_TransportId"].ToString());
                    invoice2.TransportName__IM_Transport = reader["IM_Transport"].ToString();
                    invoice2.From__IM_From = reader["IM_From"].ToString();
                    invoice2.To__IM_To = reader["IM_To"].ToString();
                    invoice2.DeliveryAt__IM_DeliveryAt = reader["IM_DeliveryAt"].ToString();
                    invoice2.Freight__IM_Freight = reader["IM_Freight"].ToString();
                    invoice2.Weight__IM_Weight = reader["IM_Weight"].ToString();
                    invoice2.Courier__IM_Courier = reader["IM_Courier"].ToString();
                    invoice2.Insurance__IM_Insurance = reader["IM_Insurance"].ToString();
                    invoice2.Rno__IM_RNo = reader["IM_Rno"].ToString();
                    invoice2.Remarks1__IM_Remarks1 = reader["IM_Remarks1"].ToString();
                    invoice2.Remarks2__IM_Remarks2 = reader["IM_Remarks2"].ToString();
                    invoice2.Remarks3__IM_Remarks3 = reader["IM_Remarks3"].ToString();
                    invoice2.Note1__IM_Note1 = reader["IM_Note1"].ToString();
                    invoice2.Note2__IM_Note2 = reader["IM_Note2"].ToString();
                    invoice2.Note3__IM_Note3 = reader["IM_Note3"].ToString();
                    invoice2.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(reader["IM_TotalAmt01"].ToString());
                    invoice2.Charges01Desc__IM_Charges01Desc = reader["IM_Charges01Desc"].ToString();
                    invoice2.Charges01Perc__IM_Charges01Perc = reader["IM_Charges01Perc"].ToString();
                    invoice2.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(reader["IM_Charges01Amt"].ToString());
                    invoice2.Charges02Desc__IM_Charges02Desc = reader["IM_Charges02Desc"].ToString();
                    invoice2.Charges02Perc__IM_Charges02Perc = reader["IM_Charges02Perc"].ToString();
                    invoice2.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(reader["IM_Charges02Amt"].ToString());
                    invoice2.Charges03Desc__IM_Charges03Desc = reader["IM_Charges03Desc"].ToString();
                    invoice2.Charges03Perc__IM_Charges03Perc = reader["IM_Charges03Perc"].ToString();
                    invoice2.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(reader["IM_Charges03Amt"].ToString());
                    invoice2.Charges04Desc__IM_Charges04Desc = reader["IM_Charges04Desc"].ToString();
                    invoice2.Charges04Perc__IM_Charges04Perc = reader["IM_Charges04Perc"].ToString();
                    invoice2.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(reader["IM_Charges04Amt"].ToString());
                    invoice2.Charges05Desc__IM_Charges05Desc = reader["IM_Charges05Desc"].ToString();
                    invoice2.Charges05Perc__IM_Charges05Perc = reader["IM_Charges05Perc"].ToString();
                    invoice2.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(reader["IM_Charges05Amt"].ToString());
                    invoice2.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(reader["IM_TotalAmt02"].ToString());
                    invoice2.Tax01Desc__IM_Tax01Desc = reader["IM_Tax01Desc"].ToString();
                    invoice2.Tax01Perc__IM_Tax01Perc = reader["IM_Tax01Perc"].ToString();
                    invoice2.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(reader["IM_Tax01Amt"].ToString());
                    invoice2.Tax02Desc__IM_Tax02Desc = reader["IM_Tax02Desc"].ToString();
                    invoice2.Tax02Perc__IM_Tax02Perc = reader["IM_Tax02Perc"].ToString();
                    invoice2.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(reader["IM_Tax02Amt"].ToString());
                    invoice2.Tax03Des__IM_Tax03Desc = reader["IM_Tax03Desc"].ToString();
                    // text and count are working copies for building the display rate. The raw
                    // column value is read again into Tax03Perc, so both the formatted and the raw
                    // form end up on the invoice.
                    string text = reader["IM_Tax03Perc"].ToString();
                    int count = 0;
                    count = text.Length;
                    // This display form of the tax 3 rate drops the last four characters, then
                    // keeps what follows the first comma found at or after index 2. For example,
                    // "A1,12.5XXXX" becomes "A1,12.5", the comma is at index 2, and the result is
                    // "12.5", shown as "@ 12.5%". A value shorter than six characters, including a
                    // NULL column read as "", is left unformatted.
                    if (count >= 6)
                    {
                        text = text.Substring(0, count - 4);
                        // When no comma exists at index 2 or later, IndexOf returns -1. For
                        // "ABCDEFGH" the text becomes "ABCD", count becomes 4 - (-1) = 5,
                        // Substring(0, 4) keeps "ABCD", and the result is "@ ABCD%".
                        int num3 = text.IndexOf(",", 2);
                        count = text.Length - num3;
                        text = text.Substring(num3 + 1, count - 1);
                        // This is the only place Tax03Perc__IM_Tax03Perc is set. For shorter
                        // values it keeps its default, unlike the other TaxNNPerc fields, which
                        // receive the raw column text.
                        invoice2.Tax03Perc__IM_Tax03Perc = "@ " + text + "%";
                    }
                    // The unformatted rate is kept here, so code that needs the stored value can
                    // use it instead of the "@ ...%" display text.
                    invoice2.Tax03Perc = reader["IM_Tax03Perc"].ToString();
                    invoice2.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(reader["IM_Tax03Amt"].ToString());
                    invoice2.Tax04Desc__IM_Tax04Desc = reader["IM_Tax04Desc"].ToString();
                    invoice2.Tax04Perc__IM_Tax04Perc = reader["IM_Tax04Perc"].ToString();
                    invoice2.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(reader["IM_Tax04Amt"].ToString());
                    invoice2.Tax05Desc__IM_Tax05Desc = reader["IM_Tax05Desc"].ToString();
                    invoice2.Tax05Perc__IM_Tax05Perc = reader["IM_Tax05Perc"].ToString();
                    invoice2.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(reader["IM_Tax05Amt"].ToString());
                    invoice2.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(reader["IM_TotalAmt03"].ToString());
                    invoice2.Charges06Desc__IM_Charges06Desc = reader["IM_Charges06Desc"].ToString();
                    invoice2.Charges06Perc__IM_Charges06Perc = reader["IM_Charges06Perc"].ToString();
                    invoice2.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(reader["IM_Charges06Amt"].ToString());
                    invoice2.Charges07Desc__IM_Charges07Desc = reader["IM_Charges07Desc"].ToString();
                    invoice2.Charges07Perc__IM_Charges07Perc = reader["IM_Charges07Perc"].ToString();
                    invoice2.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(reader["IM_Charges07Amt"].ToString());
                    invoice2.Charges08Desc__IM_Charges08Desc = reader["IM_Charges08Desc"].ToString();
                    invoice2.Charges08Perc__IM_Charges08Perc = reader["IM_Charges08Perc"].ToString();
                    invoice2.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(reader["IM_Charges08Amt"].ToString());
                    invoice2.Charges09Desc__IM_Charges09Desc = reader["IM_Charges09Desc"].ToString();
                    invoice2.Charges09Perc__IM_Charges09Perc = reader["IM_Charges09Perc"].ToString();
                    invoice2.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(reader["IM_Charges09Amt"].ToString());
                    invoice2.Charges10Desc__IM_Charges10Desc = reader["IM_Charges10Desc"].ToString();
                    invoice2.Charges10Perc__IM_Charges10Perc = reader["IM_Charges10Perc"].ToString();
                    invoice2.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(reader["IM_Charges10Amt"].ToString());
                    invoice2.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(reader["IM_TotalAmt04"].ToString());
                    invoice2.tax06Desc__IM_Tax06Desc = reader["IM_Tax06Desc"].ToString();
                    invoice2.Tax06Perc__IM_Tax06Perc = reader["IM_Tax06Perc"].ToString();
                    invoice2.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(reader["IM_Tax06Amt"].ToString());
                    invoice2.tax07Desc__IM_Tax07Desc = reader["IM_Tax07Desc"].ToString();
                    invoice2.Tax07Perc__IM_Tax07Perc = reader["IM_Tax07Perc"].ToString();
                    invoice2.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(reader["IM_Tax07Amt"].ToString());
                    invoice2.tax08Desc__IM_Tax08Desc = reader["IM_Tax08Desc"].ToString();
                    invoice2.Tax08Perc__IM_Tax08Perc = reader["IM_Tax08Perc"].ToString();
                    invoice2.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(reader["IM_Tax08Amt"].ToString());
                    invoice2.tax09Desc__IM_Tax09Desc = reader["IM_Tax09Desc"].ToString();
                    invoice2.Tax09Perc__IM_Tax09Perc = reader["IM_Tax09Perc"].ToString();
                    invoice2.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(reader["IM_Tax09Amt"].ToString());
                    invoice2.tax10Desc__IM_Tax10Desc = reader["IM_Tax10Desc"].ToString();
                    invoice2.Tax10Perc__IM_Tax10Perc = reader["IM_Tax10Perc"].ToString();
                    invoice2.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(reader["IM_Tax10Amt"].ToString());
                    invoice2.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(reader["IM_TotalAmt05"].ToString());
                    invoice2.Charges11Desc__IM_Charges11Desc = reader["IM_Charges11Desc"].ToString();
                    invoice2.Charges11Perc__IM_Charges11Perc = reader["IM_Charges11Perc"].ToString();
                    invoice2.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(reader["IM_Charges11Amt"].ToString());
                    invoice2.Charges12Desc__IM_Charges12Desc = reader["IM_Charges12Desc"].ToString();
                    invoice2.Charges12Perc__IM_Charges12Perc = reader["IM_Charges12Perc"].ToString();
                    invoice2.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(reader["IM_Charges12Amt"].ToString());
                    invoice2.Charges13Desc__IM_Charges13Desc = reader["IM_Charges13Desc"].ToString();
                    invoice2.Charges13Perc__IM_Charges13Perc = reader["IM_Charges13Perc"].ToString();
                    invoice2.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(reader["IM_Charges13Amt"].ToString());
                    invoice2.Charges14Desc__IM_Charges14Desc = reader["IM_Charges14Desc"].ToString();
                    invoice2.Charges14Perc__IM_Charges14Perc = reader["IM_Charges14Perc"].ToString();
                    invoice2.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(reader["IM_Charges14Amt"].ToString());
                    invoice2.Charges15Desc__IM_Charges15Desc = reader["IM_Charges15Desc"].ToString();
                    invoice2.Charges15Perc__IM_Charges15Perc = reader["IM_Charges15Perc"].ToString();
                    invoice2.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(reader["IM_Charges15Amt"].ToString());
                    invoice2.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(reader["IM_TotalAmt06"].ToString());
                    // The round-off, bill amount and net amount are read as stored. Nothing here
                    // recomputes them from the totals and charges above.
                    invoice2.RoundOff__IM_RndOff = Convert.ToDouble(reader["IM_RndOff"].ToString());
                    invoice2.BillAmt__IM_BillAmt = Convert.ToDouble(reader["IM_BillAmt"].ToString());
                    invoice2.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(reader["IM_Chrg1Amt"].ToString());
                    invoice2.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(reader["IM_Chrg2Amt"].ToString());
                    invoice2.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(reader["IM_Chrg3Amt"].ToString());
                    invoice2.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(reader["IM_Chrg4Amt"].ToString());
                    invoice2.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(reader["IM_Chrg5Amt"].ToString());
                    invoice2.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(reader["IM_Chrg6Amt"].ToString());
                    invoice2.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(reader["IM_Chrg7Amt"].ToString());
                    invoice2.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(reader["IM_Chrg8Amt"].ToString());
                    invoice2.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(reader["IM_Chrg9Amt"].ToString());
                    invoice2.NetAmt__IM_NetAmt = Convert.ToDouble(reader["IM_NetAmt"].ToString());
                    // ReceivedAmount is taken from the same IM_NetAmt column as NetAmt, so the two
                    // always hold equal values after this row.
                    invoice2.ReceivedAmount = Convert.ToDouble(reader["IM_NetAmt"].ToString());
                    // Pending is only computed when some net amount exists. For a bill of 1000 and
                    // a net of 400 it is 600. With a net of 0 PendingAmount keeps its default
                    // instead of becoming the full bill.
                    if (invoice2.NetAmt__IM_NetAmt != 0.0)
                    {
                        invoice2.PendingAmount = invoice2.BillAmt__IM_BillAmt - invoice2.NetAmt__IM_NetAmt;
                    }
                    // This is an exact double comparison, so 1000 and 1000 set "T", while 1000 and
                    // 999.999 do not. When both are 0 the flag is also set, even though
                    // PendingAmount was left unset. Otherwise ReceivedClear is not touched.
                    if (invoice2.BillAmt__IM_BillAmt == invoice2.NetAmt__IM_NetAmt)
                    {
                        invoice2.ReceivedClear = "T";
                    }
                    if (((reader["IM_RcvdDate"] != null) && (reader["IM_RcvdDate"].ToString() != "")))
                    {
                        invoice2.RcvdDate__IM_RcvdDate = Convert.ToDateTime(reader["IM_RcvdDate"].ToString());
                    }
                    invoice2.AddInStock__IM_AddInStock = reader["IM_AddInStock"].ToString();
                    // VoucherId is read as a 64-bit value like IM_Id, while the other ids in this
                    // row are converted to Int32.
                    invoice2.VoucherId__IM_VoucherId = Convert.ToInt64(reader["IM_VoucherId"].ToString());
                    invoice2.PymtDays__IM_PymtDays = Convert.ToInt32(reader["IM_PymtDays"].ToString());
                    invoice2.PaymentRemarks__IM_PaymentRemarks = reader["IM_PaymentRemarks"].ToString();
                    // The challan id list is kept as raw text, and it is only assigned when
                    // present, so a NULL column leaves the default in place.
                    if (((reader["IM_ChallanIds"] != null) && (reader["IM_ChallanIds"].ToString() != "")))
                    {
                        invoice2.ChallanId__IM_ChallanIds = reader["IM_ChallanIds"].ToString();
                    }
                    invoice2.Paid__IM_Paid = reader["IM_Paid"].ToString();
                    invoice2.Cleared__IM_Cleared = reader["IM_Cleared"].ToString();
                    invoice2.RcvdChallan__IM_RcvdChallan = reader["IM_RcvdChallan"].ToString();
                    if (((reader["IM_AgentCommPer"] != null) && (reader["IM_AgentCommPer"].ToString() != "")))
                    {
                        invoice2.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(reader["IM_AgentCommPer"].ToString());
                    }
                    // HasteCity and HasteTinNo come from the left-joined AH row and read as empty
                    // strings when that row is missing. These are the last values taken from each
                    // row.
                    invoice2.HasteCity = reader["HasteCity"].ToString();
                    invoice2.HasteTinNo = reader["HasteTinNo"].ToString();
                }
                // The reader is closed before the line items are loaded, because a MySQL
                // connection allows only one open reader at a time. This line is reached only when
                // no exception occurred.
                reader.Close();
                // The header has to be complete before this call, since the invoice is passed by
                // ref with the same Id. It also runs when no header row matched.
                this.Read_Transaction_Data_Invoice(ref invoice, Id);
                return invoice;
            }
            catch (Exception exception)
            {
                // The message has the form "Err ~ <runtime type name> ~  Read_InvoiceNew()  :
                // <message> Source : <source>". It is kept in the LogMessage field, so it stays
                // readable after the method returns.
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                // A modal message box is shown before logging, so on a UI thread the log entry is
                // only written after the user dismisses it.
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // Null is the failure signal for every exception, including a FormatException from
                // a NULL numeric column and any error raised while loading the line items.
                return null;
            }
        }
    }
}
