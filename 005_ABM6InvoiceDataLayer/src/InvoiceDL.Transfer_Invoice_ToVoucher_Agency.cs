/*
 * Rebuilds voucher entries from invoices. It first deletes every vouchers row with entry type 'I'.
 * It then reads each invoice_master row whose prefix is neither AC nor SR, in date and
 * invoice-number order, copies its columns into a fresh BaseInvoice and passes it to
 * SaveAgency_InvoiceToVoucher as a new record. The delete runs on the connection returned by
 * ConnectForReader(2L) and the read on the one returned by ConnectForReader(3L); both are stored
 * in the shared cn field in turn. At the end a message shows how many invoices were handed on, and
 * any exception stops the run, is shown to the user and is written to the exception log.
 */
using MySql.Data.MySqlClient;
using System;
using System.Linq;
using System.Data;
using LorraTor;
using System.Windows.Forms;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Agency Function

        /// <summary>
        /// Takes no input and returns nothing, so all of its results are side effects: database
        /// changes, a message box and a log entry. Nothing here wraps the delete and the
        /// per-invoice calls in a transaction. If an exception is raised partway, the delete stays
        /// done and every invoice handled before the failing one stays handed on.
        /// </summary>
        public void Transfer_Invoice_ToVoucher_Agency()
        {
            // Any exception from the delete, the fill, a row's conversions or a save jumps to the
            // single catch below. One bad row therefore ends the whole run rather than being
            // skipped.
            try
            {

                //Company From
                cn = objCmp.ConnectForReader(2L);
                string sSql ;
                // The delete has no condition beyond the entry type and runs before any invoice is
                // read. If the select or the first row later fails, the 'I' vouchers are already
                // gone. The trailing Environment.NewLine only adds whitespace to the statement.
                sSql = " Delete  from vouchers where   V_EntryType = 'I' ;" + Environment.NewLine;
                MySqlCommand SqlCmd = new MySqlCommand(sSql, cn);
                // ExecuteNonQuery returns the number of deleted rows, and that number is discarded
                // here.
                SqlCmd.ExecuteNonQuery();

                //Company from
                cn = objCmp.ConnectForReader(3L);
                // Rows with prefix AC or SR are never transferred. Under SQL NOT IN rules a NULL
                // IM_Prefix is excluded as well. Ordering by IM_Date and then IM_InvNo fixes the
                // sequence of the save calls, so two invoices on the same day go in ascending
                // invoice number.
                sSql = " select * from invoice_master where IM_Prefix not in ('AC','SR')    order by IM_Date,IM_InvNo";
                MySqlDataAdapter da = new MySqlDataAdapter(sSql, cn);
                DataTable dt = new DataTable();
                // Fill opens the connection itself if it is closed and loads the whole result into
                // memory before the loop starts. Rows changed in the table during the loop are
                // therefore not seen.
                da.Fill(dt);
                // k counts invoices whose save call returned without throwing. With no matching
                // rows the loop body never runs and the final message reports 0.
                int k = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A new BaseInvoice for each row keeps one invoice's values from carrying into
                    // the next. Members not assigned below keep whatever initial values
                    // BaseInvoice gives them.
                    BaseInvoice oBaseInv = new BaseInvoice();
                    oBaseInv.Id__IM_Id = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                    oBaseInv.MacId__IM_MacId = int.Parse(dt.Rows[i]["IM_MacId"].ToString());
                    oBaseInv.RecordId__IM_RecId = int.Parse(dt.Rows[i]["IM_RecId"].ToString());
                    oBaseInv.UserId__IM_UserId = int.Parse(dt.Rows[i]["IM_UserId"].ToString());
                    // Year, type and other text columns are copied as strings, so a NULL becomes
                    // an empty string rather than an error.
                    oBaseInv.Year__IM_Year = dt.Rows[i]["IM_Year"].ToString();
                    oBaseInv.Type__IM_Type = dt.Rows[i]["IM_Type"].ToString();

                    // A DataRow cell holds DBNull.Value rather than null for a missing value. The
                    // empty-string test is therefore what lets a NULL date be skipped, leaving
                    // Date__IM_Date at its initial value.
                    if (dt.Rows[i]["IM_Date"] != null && dt.Rows[i]["IM_Date"].ToString() != "")
                    {
                        // Both the ToString call and Convert.ToDateTime use the current culture,
                        // so the date text produced on this machine parses back on the same
                        // machine.
                        oBaseInv.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    }
                    oBaseInv.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt.Rows[i]["IM_TaxTypeId"].ToString());
                    oBaseInv.CashCredit__IM_CashCredit = dt.Rows[i]["IM_CashCredit"].ToString();
                    oBaseInv.CustomerId__IM_CustId = int.Parse(dt.Rows[i]["IM_CustId"].ToString());
                    oBaseInv.SuppId__IM_SuppId = int.Parse(dt.Rows[i]["IM_SuppId"].ToString());
                    oBaseInv.PartyId__IM_CPartyId = int.Parse(dt.Rows[i]["IM_CPartyId"].ToString());
                    oBaseInv.AgentId__IM_AgentId = int.Parse(dt.Rows[i]["IM_AgentId"].ToString());
                    oBaseInv.OrderId__IM_OrderId = int.Parse(dt.Rows[i]["IM_OrderId"].ToString());
                    oBaseInv.SuppPartyId__IM_SPartyId = int.Parse(dt.Rows[i]["IM_SPartyId"].ToString());
                    // Amounts go through text and back with the current culture on both sides. For
                    // example, a stored 1234.50 becomes "1234.50" under an en-US culture and
                    // parses back to 1234.5. A cell holding text that is not a number in that
                    // culture throws and stops the run.
                    oBaseInv.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    oBaseInv.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                    oBaseInv.CustRefNo__IM_CustRefNo = dt.Rows[i]["IM_CustRefNo"].ToString();
                    oBaseInv.Type__IM_Type = dt.Rows[i]["IM_Type"].ToString();
                    oBaseInv.Suffix__IM_Suffix = dt.Rows[i]["IM_Suffix"].ToString();
                    oBaseInv.Prefix__IM_Prefix = dt.Rows[i]["IM_Prefix"].ToString();
                    oBaseInv.InvNo__IM_InvNo = int.Parse(dt.Rows[i]["IM_InvNo"].ToString());
                    oBaseInv.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks1"].ToString();
                    oBaseInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt.Rows[i]["IM_SalesAccId"].ToString());
                    oBaseInv.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks1"].ToString();
                    oBaseInv.Remarks2__IM_Remarks2 = dt.Rows[i]["IM_Remarks2"].ToString();
                    oBaseInv.Remarks3__IM_Remarks3 = dt.Rows[i]["IM_Remarks3"].ToString();
                    oBaseInv.Note1__IM_Note1 = dt.Rows[i]["IM_Note1"].ToString();
                    oBaseInv.Note2__IM_Note2 = dt.Rows[i]["IM_Note2"].ToString();
                    oBaseInv.Note3__IM_Note3 = dt.Rows[i]["IM_Note3"].ToString();
                    oBaseInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt01"].ToString());
                    oBaseInv.Charges01Desc__IM_Charges01Desc = dt.Rows[i]["IM_Charges01Desc"].ToString();
                    // Percentage columns are kept as their text form and never parsed here. An
                    // empty or non-numeric percentage therefore cannot stop the run at this point.
                    oBaseInv.Charges01Perc__IM_Charges01Perc = dt.Rows[i]["IM_Charges01Perc"].ToString();
                    oBaseInv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges01Amt"].ToString());
                    oBaseInv.Charges02Desc__IM_Charges02Desc = dt.Rows[i]["IM_Charges02Desc"].ToString();
                    oBaseInv.Charges02Perc__IM_Charges02Perc = dt.Rows[i]["IM_Charges02Perc"].ToString();
                    oBaseInv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges02Amt"].ToString());
                    oBaseInv.Charges03Desc__IM_Charges03Desc = dt.Rows[i]["IM_Charges03Desc"].ToString();
                    oBaseInv.Charges03Perc__IM_Charges03Perc = dt.Rows[i]["IM_Charges03Perc"].ToString();
                    oBaseInv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges03Amt"].ToString());
                    oBaseInv.Charges04Desc__IM_Charges04Desc = dt.Rows[i]["IM_Charges04Desc"].ToString();
                    oBaseInv.Charges04Perc__IM_Charges04Perc = dt.Rows[i]["IM_Charges04Perc"].ToString();
                    oBaseInv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges04Amt"].ToString());
                    oBaseInv.Charges05Desc__IM_Charges05Desc = dt.Rows[i]["IM_Charges05Desc"].ToString();
                    oBaseInv.Charges05Perc__IM_Charges05Perc = dt.Rows[i]["IM_Charges05Perc"].ToString();
                    oBaseInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges05Amt"].ToString());
                    oBaseInv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt02"].ToString());
                    oBaseInv.Tax01Desc__IM_Tax01Desc = dt.Rows[i]["IM_Tax01Desc"].ToString();
                    oBaseInv.Tax01Perc__IM_Tax01Perc = dt.Rows[i]["IM_Tax01Perc"].ToString();
                    oBaseInv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax01Amt"].ToString());
                    oBaseInv.Tax02Desc__IM_Tax02Desc = dt.Rows[i]["IM_Tax02Desc"].ToString();
                    oBaseInv.Tax02Perc__IM_Tax02Perc = dt.Rows[i]["IM_Tax02Perc"].ToString();
                    oBaseInv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax02Amt"].ToString());
                    oBaseInv.Tax03Des__IM_Tax03Desc = dt.Rows[i]["IM_Tax03Desc"].ToString();
                    oBaseInv.Tax03Perc__IM_Tax03Perc = dt.Rows[i]["IM_Tax03Perc"].ToString();
                    oBaseInv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax03Amt"].ToString());
                    oBaseInv.Tax04Desc__IM_Tax04Desc = dt.Rows[i]["IM_Tax04Desc"].ToString();
                    oBaseInv.Tax04Perc__IM_Tax04Perc = dt.Rows[i]["IM_Tax04Perc"].ToString();
                    oBaseInv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax04Amt"].ToString());
                    oBaseInv.Tax05Desc__IM_Tax05Desc = dt.Rows[i]["IM_Tax05Desc"].ToString();
                    oBaseInv.Tax05Perc__IM_Tax05Perc = dt.Rows[i]["IM_Tax05Perc"].ToString();
                    oBaseInv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax05Amt"].ToString());
                    oBaseInv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt03"].ToString());
                    oBaseInv.Charges06Desc__IM_Charges06Desc = dt.Rows[i]["IM_Charges06Desc"].ToString();
                    oBaseInv.Charges06Perc__IM_Charges06Perc = dt.Rows[i]["IM_Charges06Perc"].ToString();
                    oBaseInv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges06Amt"].ToString());
                    oBaseInv.Charges07Desc__IM_Charges07Desc = dt.Rows[i]["IM_Charges07Desc"].ToString();
                    oBaseInv.Charges07Perc__IM_Charges07Perc = dt.Rows[i]["IM_Charges07Perc"].ToString();
                    oBaseInv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges07Amt"].ToString());
                    oBaseInv.Charges08Desc__IM_Charges08Desc = dt.Rows[i]["IM_Charges08Desc"].ToString();
                    oBaseInv.Charges08Perc__IM_Charges08Perc = dt.Rows[i]["IM_Charges08Perc"].ToString();
                    oBaseInv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges08Amt"].ToString());
                    oBaseInv.Charges09Desc__IM_Charges09Desc = dt.Rows[i]["IM_Charges09Desc"].ToString();
                    oBaseInv.Charges09Perc__IM_Charges09Perc = dt.Rows[i]["IM_Charges09Perc"].ToString();
                    oBaseInv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges09Amt"].ToString());
                    oBaseInv.Charges10Desc__IM_Charges10Desc = dt.Rows[i]["IM_Charges10Desc"].ToString();
                    oBaseInv.Charges10Perc__IM_Charges10Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                    oBaseInv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges10Amt"].ToString());
                    oBaseInv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt04"].ToString());
                    oBaseInv.tax06Desc__IM_Tax06Desc = dt.Rows[i]["IM_Tax06Desc"].ToString();
                    oBaseInv.Tax06Perc__IM_Tax06Perc = dt.Rows[i]["IM_Tax06Perc"].ToString();
                    oBaseInv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax06Amt"].ToString());
                    oBaseInv.tax07Desc__IM_Tax07Desc = dt.Rows[i]["IM_Tax07Desc"].ToString();
                    oBaseInv.Tax07Perc__IM_Tax07Perc = dt.Rows[i]["IM_Tax07Perc"].ToString();
                    oBaseInv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax07Amt"].ToString());
                    oBaseInv.tax08Desc__IM_Tax08Desc = dt.Rows[i]["IM_Tax08Desc"].ToString();
                    oBaseInv.Tax08Perc__IM_Tax08Perc = dt.Rows[i]["IM_Tax08Perc"].ToString();
                    oBaseInv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax08Amt"].ToString());
                    oBaseInv.tax09Desc__IM_Tax09Desc = dt.Rows[i]["IM_Tax09Desc"].ToString();
                    oBaseInv.Tax09Perc__IM_Tax09Perc = dt.Rows[i]["IM_Tax09Perc"].ToString();
                    oBaseInv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax09Amt"].ToString());
                    oBaseInv.tax10Desc__IM_Tax10Desc = dt.Rows[i]["IM_Tax10Desc"].ToString();
                    oBaseInv.Tax10Perc__IM_Tax10Perc = dt.Rows[i]["IM_Tax10Perc"].ToString();
                    oBaseInv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax10Amt"].ToString());
                    oBaseInv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt05"].ToString());
                    oBaseInv.Charges11Desc__IM_Charges11Desc = dt.Rows[i]["IM_Charges11Desc"].ToString();
                    oBaseInv.Charges11Perc__IM_Charges11Perc = dt.Rows[i]["IM_Charges11Perc"].ToString();
                    oBaseInv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges11Amt"].ToString());
                    oBaseInv.Charges12Desc__IM_Charges12Desc = dt.Rows[i]["IM_Charges12Desc"].ToString();
                    oBaseInv.Charges12Perc__IM_Charges12Perc = dt.Rows[i]["IM_Charges12Perc"].ToString();
                    oBaseInv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges12Amt"].ToString());
                    oBaseInv.Charges13Desc__IM_Charges13Desc = dt.Rows[i]["IM_Charges13Desc"].ToString();
                    oBaseInv.Charges13Perc__IM_Charges13Perc = dt.Rows[i]["IM_Charges13Perc"].ToString();
                    oBaseInv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges13Amt"].ToString());
                    oBaseInv.Charges14Desc__IM_Charges14Desc = dt.Rows[i]["IM_Charges14Desc"].ToString();
                    oBaseInv.Charges14Perc__IM_Charges14Perc = dt.Rows[i]["IM_Charges14Perc"].ToString();
                    oBaseInv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges14Amt"].ToString());
                    oBaseInv.Charges15Desc__IM_Charges15Desc = dt.Rows[i]["IM_Charges15Desc"].ToString();
                    oBaseInv.Charges15Perc__IM_Charges15Perc = dt.Rows[i]["IM_Charges15Perc"].ToString();
                    oBaseInv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges15Amt"].ToString());
                    oBaseInv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt06"].ToString());
              
                    oBaseInv.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                    oBaseInv.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dt.Rows[i]["IM_RndOffAccId"].ToString());
                    oBaseInv.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    // Charge and tax account ids go through Convert.ToInt64, so each must be a
                    // whole number within the range of long. Fractional text such as "12.5" throws
                    // FormatException.
                    oBaseInv.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges01AccId"].ToString());
                    oBaseInv.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges02AccId"].ToString());
                    oBaseInv.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges03AccId"].ToString());
                    oBaseInv.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges04AccId"].ToString());
                    oBaseInv.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges05AccId"].ToString());
                    oBaseInv.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges06AccId"].ToString());
                    oBaseInv.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges07AccId"].ToString());
                    oBaseInv.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges08AccId"].ToString());
                    oBaseInv.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges09AccId"].ToString());
                    oBaseInv.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges10AccId"].ToString());
                    oBaseInv.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges11AccId"].ToString());
                    oBaseInv.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges12AccId"].ToString());
                    oBaseInv.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges13AccId"].ToString());
                    oBaseInv.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges14AccId"].ToString());
                    oBaseInv.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges15AccId"].ToString());
                    oBaseInv.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax01AccId"].ToString());
                    oBaseInv.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax02AccId"].ToString());
                    oBaseInv.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax03AccId"].ToString());
                    oBaseInv.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax04AccId"].ToString());
                    oBaseInv.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax05AccId"].ToString());
                    oBaseInv.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax06AccId"].ToString());
                    oBaseInv.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax07AccId"].ToString());
                    oBaseInv.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax08AccId"].ToString());
                    oBaseInv.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax09AccId"].ToString());
                    oBaseInv.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax10AccId"].ToString());
                    // The GST, cess and net-amount columns from here on are guarded. A NULL leaves
                    // the matching BaseInvoice member at its initial value instead of throwing, so
                    // invoices without these amounts still transfer.
                    if (dt.Rows[i]["IM_GTaxable"] != null && dt.Rows[i]["IM_GTaxable"].ToString() != "")
                    {
                        oBaseInv.GTaxable__IM_GTaxable = Convert.ToDouble(dt.Rows[i]["IM_GTaxable"].ToString());
                    }

                    if (dt.Rows[i]["IM_GIGST"] != null && dt.Rows[i]["IM_GIGST"].ToString() != "")
                    {
                        oBaseInv.GIGST__IM_GIGST = Convert.ToDouble(dt.Rows[i]["IM_GIGST"].ToString());
                    }
                    if (dt.Rows[i]["IM_GSGST"] != null && dt.Rows[i]["IM_GSGST"].ToString() != "")
                    {
                        oBaseInv.GSGST__IM_GSGST = Convert.ToDouble(dt.Rows[i]["IM_GSGST"].ToString());
                    }
                    if (dt.Rows[i]["IM_GCGST"] != null && dt.Rows[i]["IM_GCGST"].ToString() != "")
                    {
                        oBaseInv.GCGST__IM_GCGST = Convert.ToDouble(dt.Rows[i]["IM_GCGST"].ToString());
                    }
                    if (dt.Rows[i]["IM_GST"] != null && dt.Rows[i]["IM_GST"].ToString() != "")
                    {
                        oBaseInv.GST__IM_GST = Convert.ToDouble(dt.Rows[i]["IM_GST"].ToString());
                    }
                    if (dt.Rows[i]["IM_CessAmt"] != null && dt.Rows[i]["IM_CessAmt"].ToString() != "")
                    {
                        oBaseInv.CessAmt__IM_CessAmt = Convert.ToDouble(dt.Rows[i]["IM_CessAmt"].ToString());
                    }

                    if (dt.Rows[i]["IM_GNetAmt"] != null && dt.Rows[i]["IM_GNetAmt"].ToString() != "")
                    {
                        oBaseInv.GNetAmt__IM_GNetAmt = Convert.ToDouble(dt.Rows[i]["IM_GNetAmt"].ToString());
                    }

                    if (dt.Rows[i]["IM_RndOff"] != null && dt.Rows[i]["IM_RndOff"].ToString() != "")
                    {
                        oBaseInv.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                    }

                    // ReverseCharge is text, so the guard only chooses between copying the value
                    // and leaving the member untouched. Without the guard an empty cell would
                    // assign an empty string.
                    if (dt.Rows[i]["IM_ReverseCharge"] != null && dt.Rows[i]["IM_ReverseCharge"].ToString() != "")
                    {
                        oBaseInv.ReverseCharge__IM_ReverseCharge = dt.Rows[i]["IM_ReverseCharge"].ToString();
                    }

                  
                    // Each invoice is passed by ref together with "New" and false. Because it is
                    // passed by ref the call may replace oBaseInv, but the variable is not read
                    // again afterwards. k is incremented only after this returns, so an invoice
                    // whose save throws is not counted.
                    SaveAgency_InvoiceToVoucher(ref oBaseInv, "New", false);

                    k++;
                }
                // The count is appended with no separator, so 42 invoices show as "Record is
                // Transfered Succesfully.42". MessageBox.Show blocks the calling thread until the
                // user closes the box.
                MessageBox.Show("Record is Transfered Succesfully." + k.ToString());
            }
            catch (Exception ex)
            {
                // The text joins the runtime type name and this method's name, for example "Err ~
                // InvoiceDL ~  Transfer_Invoice_ToVoucher_Agency()  :   ". It then adds the
                // exception message and its Source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The same text is shown to the user first and then written through
                // oGlobal.objLog. The exception is not rethrown, so a caller gets the same normal
                // return whether the transfer finished or failed.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion


    }

}
