/*
 * Reads invoice master rows whose date falls in a range, joins each to the customer, agent and
 * sales account names in account_master and to the customer's city in account_detail, and returns
 * one populated Invoice per row, ordered by invoice date and then invoice number. The SQL text and
 * its parameter list are built side by side: every optional filter that applies appends a clause
 * and the matching parameter together. Each row is copied field by field by converting the
 * column's string form, and the received figures come from Read_TotalReceived_AmountBy_InvoiceId,
 * called once per row. On any exception the reader is closed, the error is shown and logged, and
 * the method returns null, so callers must tell a null result (failure) apart from an empty list
 * (no matches).
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_reference;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns the invoices matching ObjInvoiceFilter. SalesId narrows the result to one sales
        /// account only when it is greater than zero; 0 or a negative value leaves every sales
        /// account in. The connection is opened into the instance field cn, so it is shared state
        /// of this InvoiceDL object rather than local to the call.
        /// </summary>
        public List<Invoice> ReadAll_InvoiceReturnListWithSalesAcc(InvoiceFilter ObjInvoiceFilter, int SalesId)
        {
            // Declared outside the try block so the catch block can still reach and close the
            // reader when reading fails partway through.
            MySqlDataReader mySqlDataReader = null;
            try
            {
                // The connection object is kept on this.cn and cast to MySqlConnection when the
                // command is built below, so ConnectForReader must hand back a MySqlConnection.
                this.cn = objCmp.ConnectForReader(0L);
                List<Invoice> list = new List<Invoice>();
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                string text = "";
                // Dates are sent as plain yyyy-MM-dd strings and compared against
                // date(IM.IM_Date), so the time of day on stored invoices is ignored. BETWEEN is
                // inclusive at both ends, so setting FromDate and ToDate to the same day returns
                // every invoice dated that day, whatever its time.
                string text9 = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string text10 = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                text = "select  IM.* , AM1.AM_AccName CustName, AM2.AM_AccName AgentName, AM3.AM_AccName SalesAcc,  AD.AD_City  City   ";
                text += "  from invoice_master IM ,account_master AM1 , account_master AM2, account_master AM3 ,account_detail AD";
                // These are inner joins written as comma joins, so an invoice is returned only if
                // its customer, agent and sales account ids all exist in account_master and its
                // customer has an account_detail row. If a customer has several account_detail
                // rows, the invoice comes back once per row.
                text = text + " where  IM.IM_CustId = AM1.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId And  IM.IM_SalesAccId = AM3.AM_AccId " + " and  IM.IM_CustId = AD.AD_AccId" + "  and date(IM.IM_Date) BETWEEN (@FromDate) and (@ToDate)";
                parameters.Add(new MySqlParameter("@FromDate", text9));
                parameters.Add(new MySqlParameter("@ToDate", text10));
                // FilterAccType is matched by its string form. "Customer" filters on IM_CustId and
                // "Agent" filters on IM_AgentId, both using CustId as the value. Any other type
                // adds no account filter, and a CustId of 0 means no account filter in either
                // branch. Only one branch can run, so the shared parameter name @CustId is never
                // added twice.
                if (ObjInvoiceFilter.FilterAccType.ToString() == "Customer")
                {
                    if (ObjInvoiceFilter.CustId != 0L)
                    {
                        text = text + " and  IM.IM_CustId=@CustId";
                        parameters.Add(new MySqlParameter("@CustId", ObjInvoiceFilter.CustId));
                    }
                }
                else if (ObjInvoiceFilter.FilterAccType.ToString() == "Agent" && ObjInvoiceFilter.CustId != 0L)
                {
                    text = text + " and  IM.IM_AgentId=@CustId";
                    parameters.Add(new MySqlParameter("@CustId", ObjInvoiceFilter.CustId));
                }
                // An empty InvoiceNo skips the filter. Any other value must match IM_InvoiceNo
                // exactly, compared as a string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    text = text + " and  IM.IM_InvoiceNo = @InvoiceNo";
                    parameters.Add(new MySqlParameter("@InvoiceNo", ObjInvoiceFilter.InvoiceNo.ToString()));
                }
                // LRNo is a prefix match: a value of "12" becomes the pattern "12%". Only null
                // skips the clause. An empty string still adds it, and the pattern "%" then
                // matches every row whose IM_LRNo is not NULL.
                if (ObjInvoiceFilter.LRNo != null)
                {
                    text += " and  IM.IM_LRNo like @LRNo";
                    parameters.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }
                // An empty TransportName skips the filter. Otherwise IM_Transport must equal it
                // exactly.
                if (ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    text += " and  IM.IM_Transport = @Transport";
                    parameters.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }
                // -1.0 is the marker for an open bound. Both bounds are inclusive and independent,
                // so AmountFrom 1000 with AmountTo -1 returns only bills of 1000 or more, with no
                // upper limit.
                if (ObjInvoiceFilter.AmountFrom != -1.0)
                {
                    text = text + " and  IM.IM_BillAmt >= @AmountFrom";
                    parameters.Add(new MySqlParameter("@AmountFrom", ObjInvoiceFilter.AmountFrom));
                }
                if (ObjInvoiceFilter.AmountTo != -1.0)
                {
                    text = text + " and  IM.IM_BillAmt <= @AmountTo";
                    parameters.Add(new MySqlParameter("@AmountTo", ObjInvoiceFilter.AmountTo));
                }
                // Applied last so it combines with all the filter clauses above by AND.
                if (SalesId > 0)
                {
                    text = text + " and  IM.IM_SalesAccId =@SalesId";
                    parameters.Add(new MySqlParameter("@SalesId", SalesId));
                }
                // Ordering by date and then invoice number keeps invoices from the same day in
                // number order. This clause must stay last, after every WHERE condition has been
                // appended.
                text += " Order by  IM.IM_Date , IM.IM_InvoiceNO ";
                MySqlCommand mySqlCommand = new MySqlCommand(text, (MySqlConnection)cn);
                // Each parameter name is added at most once by the branches above, so the command
                // never holds two parameters with the same name.
                mySqlCommand.Parameters.AddRange(parameters.ToArray());
                mySqlDataReader = mySqlCommand.ExecuteReader();
                // One Invoice is built and appended per row. Any conversion failure in the loop
                // abandons the whole list and goes to the catch block.
                while (mySqlDataReader.Read())
                {
                    // Numeric columns are read through ToString and then converted. A database
                    // NULL turns into an empty string, which Convert.ToInt64 and Convert.ToInt32
                    // reject with a FormatException, so these columns must be non-NULL for the
                    // read to succeed.
                    Invoice item = new Invoice
                    {
                        Id__IM_Id = Convert.ToInt64(mySqlDataReader["IM_Id"].ToString()),
                        MacId__IM_MacId = Convert.ToInt32(mySqlDataReader["IM_MacId"].ToString()),
                        RecordId__IM_RecId = Convert.ToInt32(mySqlDataReader["IM_RecId"].ToString()),
                        UserId__IM_UserId = Convert.ToInt32(mySqlDataReader["IM_UserId"].ToString()),
                        Type__IM_Type = mySqlDataReader["IM_Type"].ToString(),
                        Prefix__IM_Prefix = mySqlDataReader["IM_Prefix"].ToString(),
                        Suffix__IM_Suffix = mySqlDataReader["IM_Suffix"].ToString(),
                        InvNo__IM_InvNo = Convert.ToInt32(mySqlDataReader["IM_InvNo"].ToString())
                    };
                    // A database NULL comes back as DBNull, whose string form is empty, so the
                    // empty-string test is what skips NULL dates. A skipped date leaves the
                    // property at whatever value Invoice gives it by default.
                    if (mySqlDataReader["IM_Date"] != null && mySqlDataReader["IM_Date"].ToString() != "")
                    {
                        item.Date__IM_Date = Convert.ToDateTime(mySqlDataReader["IM_Date"].ToString());
                    }
                    item.InvoiceNumber__IM_InvoiceNo = mySqlDataReader["IM_InvoiceNo"].ToString();
                    if (mySqlDataReader["IM_EntryDate"] != null && mySqlDataReader["IM_EntryDate"].ToString() != "")
                    {
                        item.EntryDate__IM_EntryDate = Convert.ToDateTime(mySqlDataReader["IM_EntryDate"].ToString());
                    }
                    item.OrderNo__IM_OrderNo = mySqlDataReader["IM_OrderNo"].ToString();
                    item.ChallanNo__IM_ChallanNo = mySqlDataReader["IM_ChallanNo"].ToString();
                    if (mySqlDataReader["IM_ChallanDate"] != null && mySqlDataReader["IM_ChallanDate"].ToString() != "")
                    {
                        item.ChallanDate__IM_ChallanDate = Convert.ToDateTime(mySqlDataReader["IM_ChallanDate"].ToString());
                    }
                    item.LRNo__IM_LRNo = mySqlDataReader["IM_LRNo"].ToString();
                    if (mySqlDataReader["IM_LRDate"] != null && mySqlDataReader["IM_LRDate"].ToString() != "")
                    {
                        item.LRDate__IM_LRDate = Convert.ToDateTime(mySqlDataReader["IM_LRDate"].ToString());
                    }
                    item.CustRefNo__IM_CustRefNo = mySqlDataReader["IM_CustRefNo"].ToString();
                    item.OtherRef__IM_OtherRef = mySqlDataReader["IM_OtherRef"].ToString();
                    item.BaleNo__IM_BaleNo = mySqlDataReader["IM_BaleNo"].ToString();
                    // int.Parse throws on an empty string, so a NULL bale count fails the whole
                    // read, just as the Convert calls do.
                    item.NoOFBale__IM_NoOfBale = int.Parse(mySqlDataReader["IM_NoOfBale"].ToString());
                    item.CashCredit__IM_CashCredit = mySqlDataReader["IM_CashCredit"].ToString();
                    item.PartyId__IM_CPartyId = Convert.ToInt32(mySqlDataReader["IM_CPartyId"].ToString());
                    item.CustomerAdd__IM_CustAdd = mySqlDataReader["IM_CustAdd"].ToString();
                    item.CustomerId__IM_CustId = int.Parse(mySqlDataReader["IM_CustId"].ToString());
                    // CustName, City, SalesAcc and AgentName are the column aliases from the
                    // select list. Renaming an alias in the SQL means changing these lookups as
                    // well.
                    item.CustName = mySqlDataReader["CustName"].ToString();
                    item.City = mySqlDataReader["City"].ToString();
                    item.SuppPartyId__IM_SPartyId = Convert.ToInt32(mySqlDataReader["IM_SPartyId"].ToString());
                    item.SalesAccName = mySqlDataReader["SalesAcc"].ToString();
                    item.SalesAccId__IM_SalesAccId = Convert.ToInt32(mySqlDataReader["IM_SalesAccId"].ToString());
                    item.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(mySqlDataReader["IM_SalesDrAccId"].ToString());
                    item.AgentId__IM_AgentId = Convert.ToInt32(mySqlDataReader["IM_AgentId"].ToString());
                    item.AgentName = mySqlDataReader["AgentName"].ToString();
                    item.SubAgentId__IM_SubAgentId = Convert.ToInt32(mySqlDataReader["IM_SubAgentId"].ToString());
                    item.HasteId__IM_HasteId = Convert.ToInt32(mySqlDataReader["IM_HasteId"].ToString());
                    item.TransportName__IM_Transport = mySqlDataReader["IM_Transport"].ToString();
                    item.From__IM_From = mySqlDataReader["IM_From"].ToString();
                    item.To__IM_To = mySqlDataReader["IM_To"].ToString();
                    item.DeliveryAt__IM_DeliveryAt = mySqlDataReader["IM_DeliveryAt"].ToString();
                    item.Freight__IM_Freight = mySqlDataReader["IM_Freight"].ToString();
                    item.Weight__IM_Weight = mySqlDataReader["IM_Weight"].ToString();
                    item.Courier__IM_Courier = mySqlDataReader["IM_Courier"].ToString();
                    item.Insurance__IM_Insurance = mySqlDataReader["IM_Insurance"].ToString();
                    item.Rno__IM_RNo = mySqlDataReader["IM_Rno"].ToString();
                    item.Remarks1__IM_Remarks1 = mySqlDataReader["IM_Remarks1"].ToString();
                    item.Remarks2__IM_Remarks2 = mySqlDataReader["IM_Remarks2"].ToString();
                    item.Remarks3__IM_Remarks3 = mySqlDataReader["IM_Remarks3"].ToString();
                    item.Note1__IM_Note1 = mySqlDataReader["IM_Note1"].ToString();
                    item.Note2__IM_Note2 = mySqlDataReader["IM_Note2"].ToString();
                    item.Note3__IM_Note3 = mySqlDataReader["IM_Note3"].ToString();
                    // Amount columns are converted to double. The percentage columns next to them
                    // are kept as strings, so no numeric check is done on them here.
                    item.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt01"].ToString());
                    item.Charges01Desc__IM_Charges01Desc = mySqlDataReader["IM_Charges01Desc"].ToString();
                    item.Charges01Perc__IM_Charges01Perc = mySqlDataReader["IM_Charges01Perc"].ToString();
                    item.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(mySqlDataReader["IM_Charges01Amt"].ToString());
                    item.Charges02Desc__IM_Charges02Desc = mySqlDataReader["IM_Charges02Desc"].ToString();
                    item.Charges02Perc__IM_Charges02Perc = mySqlDataReader["IM_Charges02Perc"].ToString();
                    item.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(mySqlDataReader["IM_Charges02Amt"].ToString());
                    item.Charges03Desc__IM_Charges03Desc = mySqlDataReader["IM_Charges03Desc"].ToString();
                    item.Charges03Perc__IM_Charges03Perc = mySqlDataReader["IM_Charges03Perc"].ToString();
                    item.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(mySqlDataReader["IM_Charges03Amt"].ToString());
                    item.Charges04Desc__IM_Charges04Desc = mySqlDataReader["IM_Charges04Desc"].ToString();
                    item.Charges04Perc__IM_Charges04Perc = mySqlDataReader["IM_Charges04Perc"].ToString();
                    item.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(mySqlDataReader["IM_Charges04Amt"].ToString());
                    item.Charges05Desc__IM_Charges05Desc = mySqlDataReader["IM_Charges05Desc"].ToString();
                    item.Charges05Perc__IM_Charges05Perc = mySqlDataReader["IM_Charges05Perc"].ToString();
                    item.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(mySqlDataReader["IM_Charges05Amt"].ToString());
                    // The running totals, charges and taxes are copied exactly as stored. Nothing
                    // here recomputes or cross-checks them against each other.
                    item.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt02"].ToString());
                    item.Tax01Desc__IM_Tax01Desc = mySqlDataReader["IM_Tax01Desc"].ToString();
                    item.Tax01Perc__IM_Tax01Perc = mySqlDataReader["IM_Tax01Perc"].ToString();
                    item.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(mySqlDataReader["IM_Tax01Amt"].ToString());
                    item.Tax02Desc__IM_Tax02Desc = mySqlDataReader["IM_Tax02Desc"].ToString();
                    item.Tax02Perc__IM_Tax02Perc = mySqlDataReader["IM_Tax02Perc"].ToString();
                    item.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(mySqlDataReader["IM_Tax02Amt"].ToString());
                    item.Tax03Des__IM_Tax03Desc = mySqlDataReader["IM_Tax03Desc"].ToString();
                    item.Tax03Perc__IM_Tax03Perc = mySqlDataReader["IM_Tax03Perc"].ToString();
                    item.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(mySqlDataReader["IM_Tax03Amt"].ToString());
                    item.Tax04Desc__IM_Tax04Desc = mySqlDataReader["IM_Tax04Desc"].ToString();
                    item.Tax04Perc__IM_Tax04Perc = mySqlDataReader["IM_Tax04Perc"].ToString();
                    item.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(mySqlDataReader["IM_Tax04Amt"].ToString());
                    item.Tax05Desc__IM_Tax05Desc = mySqlDataReader["IM_Tax05Desc"].ToString();
                    item.Tax05Perc__IM_Tax05Perc = mySqlDataReader["IM_Tax05Perc"].ToString();
                    item.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(mySqlDataReader["IM_Tax05Amt"].ToString());
                    item.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt03"].ToString());
                    item.Charges06Desc__IM_Charges06Desc = mySqlDataReader["IM_Charges06Desc"].ToString();
                    item.Charges06Perc__IM_Charges06Perc = mySqlDataReader["IM_Charges06Perc"].ToString();
                    item.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(mySqlDataReader["IM_Charges06Amt"].ToString());
                    item.Charges07Desc__IM_Charges07Desc = mySqlDataReader["IM_Charges07Desc"].ToString();
                    item.Charges07Perc__IM_Charges07Perc = mySqlDataReader["IM_Charges07Perc"].ToString();
                    item.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(mySqlDataReader["IM_Charges07Amt"].ToString());
                    item.Charges08Desc__IM_Charges08Desc = mySqlDataReader["IM_Charges08Desc"].ToString();
                    item.Charges08Perc__IM_Charges08Perc = mySqlDataReader["IM_Charges08Perc"].ToString();
                    item.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(mySqlDataReader["IM_Charges08Amt"].ToString());
                    item.Charges09Desc__IM_Charges09Desc = mySqlDataReader["IM_Charges09Desc"].ToString();
                    item.Charges09Perc__IM_Charges09Perc = mySqlDataReader["IM_Charges09Perc"].ToString();
                    item.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(mySqlDataReader["IM_Charges09Amt"].ToString());
                    item.Charges10Desc__IM_Charges10Desc = mySqlDataReader["IM_Charges10Desc"].ToString();
                    item.Charges10Perc__IM_Charges10Perc = mySqlDataReader["IM_Charges10Perc"].ToString();
                    item.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(mySqlDataReader["IM_Charges10Amt"].ToString());
                    item.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt04"].ToString());
                    item.tax06Desc__IM_Tax06Desc = mySqlDataReader["IM_Tax06Desc"].ToString();
                    item.Tax06Perc__IM_Tax06Perc = mySqlDataReader["IM_Tax06Perc"].ToString();
                    item.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(mySqlDataReader["IM_Tax06Amt"].ToString());
                    item.tax07Desc__IM_Tax07Desc = mySqlDataReader["IM_Tax07Desc"].ToString();
                    item.Tax07Perc__IM_Tax07Perc = mySqlDataReader["IM_Tax07Perc"].ToString();
                    item.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(mySqlDataReader["IM_Tax07Amt"].ToString());
                    item.tax08Desc__IM_Tax08Desc = mySqlDataReader["IM_Tax08Desc"].ToString();
                    item.Tax08Perc__IM_Tax08Perc = mySqlDataReader["IM_Tax08Perc"].ToString();
                    item.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(mySqlDataReader["IM_Tax08Amt"].ToString());
                    item.tax09Desc__IM_Tax09Desc = mySqlDataReader["IM_Tax09Desc"].ToString();
                    item.Tax09Perc__IM_Tax09Perc = mySqlDataReader["IM_Tax09Perc"].ToString();
                    item.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(mySqlDataReader["IM_Tax09Amt"].ToString());
                    item.tax10Desc__IM_Tax10Desc = mySqlDataReader["IM_Tax10Desc"].ToString();
                    item.Tax10Perc__IM_Tax10Perc = mySqlDataReader["IM_Tax10Perc"].ToString();
                    item.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(mySqlDataReader["IM_Tax10Amt"].ToString());
                    item.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt05"].ToString());
                    item.Charges11Desc__IM_Charges11Desc = mySqlDataReader["IM_Charges11Desc"].ToString();
                    item.Charges11Perc__IM_Charges11Perc = mySqlDataReader["IM_Charges11Perc"].ToString();
                    item.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(mySqlDataReader["IM_Charges11Amt"].ToString());
                    item.Charges12Desc__IM_Charges12Desc = mySqlDataReader["IM_Charges12Desc"].ToString();
                    item.Charges12Perc__IM_Charges12Perc = mySqlDataReader["IM_Charges12Perc"].ToString();
                    item.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(mySqlDataReader["IM_Charges12Amt"].ToString());
                    item.Charges13Desc__IM_Charges13Desc = mySqlDataReader["IM_Charges13Desc"].ToString();
                    item.Charges13Perc__IM_Charges13Perc = mySqlDataReader["IM_Charges13Perc"].ToString();
                    item.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(mySqlDataReader["IM_Charges13Amt"].ToString());
                    item.Charges14Desc__IM_Charges14Desc = mySqlDataReader["IM_Charges14Desc"].ToString();
                    item.Charges14Perc__IM_Charges14Perc = mySqlDataReader["IM_Charges14Perc"].ToString();
                    item.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(mySqlDataReader["IM_Charges14Amt"].ToString());
                    item.Charges15Desc__IM_Charges15Desc = mySqlDataReader["IM_Charges15Desc"].ToString();
                    item.Charges15Perc__IM_Charges15Perc = mySqlDataReader["IM_Charges15Perc"].ToString();
                    item.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(mySqlDataReader["IM_Charges15Amt"].ToString());
                    item.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(mySqlDataReader["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are read before the received figures below,
                    // because PendingAmount is derived from BillAmt__IM_BillAmt.
                    item.RoundOff__IM_RndOff = Convert.ToDouble(mySqlDataReader["IM_RndOff"].ToString());
                    item.BillAmt__IM_BillAmt = Convert.ToDouble(mySqlDataReader["IM_BillAmt"].ToString());
                    ABM6_reference.referenceM referenceM = new ABM6_reference.referenceM(objCmp, oGlobal);
                    // Called once for every row with the invoice id and type. Its Amount__R_Amt,
                    // Date__R_Date and Clear__R_Clear values are copied onto the invoice, so each
                    // returned row costs one extra lookup.
                    referenceM = Read_TotalReceived_AmountBy_InvoiceId(item.Id__IM_Id, item.Type__IM_Type);
                    item.ReceivedAmount = referenceM.Amount__R_Amt;
                    item.ReceivedDate = referenceM.Date__R_Date;
                    item.ReceivedClear = referenceM.Clear__R_Clear;
                    // Derived here rather than read from a column. For example, a bill of 1180.00
                    // with 500.00 received gives a PendingAmount of 680.00, and an overpayment
                    // gives a negative value.
                    item.PendingAmount = item.BillAmt__IM_BillAmt - item.ReceivedAmount;
                    item.AddInStock__IM_AddInStock = mySqlDataReader["IM_AddInStock"].ToString();
                    item.VoucherId__IM_VoucherId = Convert.ToInt64(mySqlDataReader["IM_VoucherId"].ToString());
                    item.PymtDays__IM_PymtDays = Convert.ToInt32(mySqlDataReader["IM_PymtDays"].ToString());
                    item.PaymentRemarks__IM_PaymentRemarks = mySqlDataReader["IM_PaymentRemarks"].ToString();
                    // A NULL or empty IM_ChallanIds leaves ChallanId__IM_ChallanIds at its default
                    // instead of setting it to an empty string.
                    if (mySqlDataReader["IM_ChallanIds"] != null && mySqlDataReader["IM_ChallanIds"].ToString() != "")
                    {
                        item.ChallanId__IM_ChallanIds = mySqlDataReader["IM_ChallanIds"].ToString();
                    }
                    // Paid and Cleared are kept as raw column strings, with no conversion to a
                    // flag.
                    item.Paid__IM_Paid = mySqlDataReader["IM_Paid"].ToString();
                    item.Cleared__IM_Cleared = mySqlDataReader["IM_Cleared"].ToString();
                    list.Add(item);
                }
                // The reader is closed here on the success path. If an exception is thrown it is
                // closed in the catch block.
                mySqlDataReader.Close();
                // An empty list means the query ran and found no matching invoices. It is not a
                // failure.
                return list;
            }
            catch (Exception ex)
            {
                // The reader can still be null here if opening the connection, building the
                // command or executing it failed, and it may already be closed. Both cases are
                // checked before calling Close.
                if (mySqlDataReader != null && !mySqlDataReader.IsClosed)
                {
                    mySqlDataReader.Close();
                }
                // Produces text of the form "Err ~ InvoiceDL ~
                // ReadAll_InvoiceReturnListWithSalesAcc()  :   message Source : source". GetType()
                // gives the runtime type, so a subclass would show its own name. The text is
                // stored in LogMessage before it is shown and written.
                this.LogMessage = string.Concat(new string[]
                {
                    "Err ~ ",
                    this.GetType().Name,
                    " ~  ",
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    "()  :   ",
                    ex.Message,
                    " Source : ",
                    ex.Source
                });
                // MessageBox.Show is modal, so the exception log below is written only after the
                // user closes the box.
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // Null signals failure to the caller. No partial list is returned, even if some
                // rows had already been read.
                return null;
            }
        }
    }
}
