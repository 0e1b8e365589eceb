/*
 * Rebuilds the purchase voucher and reference entries from the purchase challan master table.
 * Every row of purchasechallan_master is loaded into a DataTable and converted into a BaseInvoice,
 * which is tagged with type "P" and buffered in a list. After all rows convert, the old 'P'
 * voucher and reference rows whose ids match a challan id are deleted. Each buffered invoice is
 * then posted through Save_PurchaseToVoucher and Save_PurchaseToreference in table order. The
 * shared cn field carries the connection, and the outcome or any exception is shown in a message
 * box, with exceptions also written to the log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region Transfer purchase data to voucher
        /// <summary>
        /// Transfer purchase data to voucher
        /// </summary>
        public void TransferGST_PurchaseChallan_Voucher_Reference()
        {
            // One try block covers reading, converting, deleting and posting, so a failure at any
            // stage skips the rest of the run and ends in the catch block.
            try
            {
                // The delete command below is bound to the connection returned here. Reassigning
                // cn later does not change the connection the command already holds.
                cn = objCmp.ConnectForReader(2);
                // The subquery is evaluated when the command executes, so it matches the challan
                // ids in the table at that moment, not at the moment this text is built. Only
                // vouchers that have both entry type 'P' and type 'Purchase' are removed.
                string sql = " Delete  from vouchers where   V_EntryType = 'P' and V_Type = 'Purchase' and  V_Id in (select IM_Id from purchasechallan_master  ) ;" + Environment.NewLine;
                // Reference rows are matched on R_Type 'P' alone, with no second type filter as
                // the voucher delete has.
                sql = sql + " Delete  from reference where   R_Type = 'P'  and  R_Id in (select IM_Id from purchasechallan_master  ) ;" + Environment.NewLine;
                // The two DELETE statements are sent as one command text, so they run in this
                // order after every challan is read and before any voucher is posted. If either
                // one fails, the catch block runs and no voucher is posted.
                MySqlCommand cmd = new MySqlCommand(sql, cn);


                // The deletes and the rebuild below are not wrapped in one transaction. If a row
                // fails to convert, nothing has been deleted yet. If a save fails, the old entries
                // are already gone and only the rows before it have been posted again.
                cn = objCmp.ConnectForReader(3);
                // No WHERE clause, so every challan of every year is rebuilt in one run, and every
                // column is fetched because the loop below reads most of them by name.
                sql = " select * from purchasechallan_master  ";
                // The adapter uses the connection from ConnectForReader(3), which is separate from
                // the one the delete command holds.
                MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
                DataTable dtResultBill = new DataTable();
                // Fill loads the whole table into memory before any conversion starts. It opens a
                // closed connection itself and returns it to its prior state afterwards.
                da.Fill(dtResultBill);
                // Counts invoices whose voucher and reference saves both returned. It feeds only
                // the success message.
                int count = 0;
                // Buffering the converted invoices lets every row be checked by conversion before
                // the delete runs, so a conversion error leaves the old entries in place.
                List<BaseInvoice> invoices = new List<BaseInvoice>();
                // With zero challan rows, the list stays empty, the delete subqueries match
                // nothing, and the success message reports 0.
                for (int i = 0; i < dtResultBill.Rows.Count; i++)
                {
                    BaseInvoice objBase = new BaseInvoice();
                    // The unguarded Convert and int.Parse calls throw on an empty or DBNull value,
                    // because DBNull.ToString() returns an empty string. One bad row therefore
                    // ends the run before anything is deleted or posted.
                    objBase.Id__IM_Id = Convert.ToInt64(dtResultBill.Rows[i]["IM_Id"].ToString());
                    // int.Parse needs the value to fit in 32 bits, so a value above 2147483647
                    // throws OverflowException. The id column above is read as Int64 instead.
                    objBase.MacId__IM_MacId = int.Parse(dtResultBill.Rows[i]["IM_MacId"].ToString());
                    objBase.RecordId__IM_RecId = int.Parse(dtResultBill.Rows[i]["IM_RecId"].ToString());
                    objBase.UserId__IM_UserId = int.Parse(dtResultBill.Rows[i]["IM_UserId"].ToString());
                    // The year is copied as text, and a DBNull value becomes an empty string
                    // rather than throwing.
                    objBase.Year__IM_Year = dtResultBill.Rows[i]["IM_Year"].ToString();
                    // A DataRow indexer returns DBNull rather than null for a missing value, so
                    // the empty-string test is the check that matters. When it fails, the date
                    // property is not assigned for this invoice.
                    if (dtResultBill.Rows[i]["IM_Date"] != null && (dtResultBill.Rows[i]["IM_Date"].ToString() != ""))
                    {
                        // The date is parsed from its string form with the current culture, the
                        // same culture that ToString used to produce it.
                        objBase.Date__IM_Date = Convert.ToDateTime(dtResultBill.Rows[i]["IM_Date"].ToString());
                    }
                    // Tax type and sales account ids are read with Convert.ToInt32 and hold the
                    // same 32-bit range as the int.Parse fields.
                    objBase.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dtResultBill.Rows[i]["IM_TaxTypeId"].ToString());
                    // Plain string columns such as cash/credit, invoice number and reference
                    // number are copied as they come and never throw on DBNull.
                    objBase.CashCredit__IM_CashCredit = dtResultBill.Rows[i]["IM_CashCredit"].ToString();
                    objBase.CustomerId__IM_CustId = int.Parse(dtResultBill.Rows[i]["IM_CustId"].ToString());
                    objBase.BillAmt__IM_BillAmt = Convert.ToDouble(dtResultBill.Rows[i]["IM_BillAmt"].ToString());
                    objBase.InvoiceNumber__IM_InvoiceNo = dtResultBill.Rows[i]["IM_InvoiceNo"].ToString();
                    objBase.CustRefNo__IM_CustRefNo = dtResultBill.Rows[i]["IM_CustRefNo"].ToString();
                    // Falls back to the integer invoice number as text. For example, an empty
                    // IM_CustRefNo with IM_InvNo 42 gives a reference number of "42".
                    if (objBase.CustRefNo__IM_CustRefNo == "")
                    {
                        objBase.CustRefNo__IM_CustRefNo = dtResultBill.Rows[i]["IM_InvNo"].ToString();
                    }
                    objBase.Type__IM_Type = dtResultBill.Rows[i]["IM_Type"].ToString();
                    objBase.Suffix__IM_Suffix = dtResultBill.Rows[i]["IM_Suffix"].ToString();
                    objBase.Prefix__IM_Prefix = dtResultBill.Rows[i]["IM_Prefix"].ToString();
                    // IM_InvNo must parse as an integer here even when it was already used as the
                    // text fallback above.
                    objBase.InvNo__IM_InvNo = int.Parse(dtResultBill.Rows[i]["IM_InvNo"].ToString());
                    objBase.Remarks1__IM_Remarks1 = dtResultBill.Rows[i]["IM_Remarks1"].ToString();
                    objBase.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtResultBill.Rows[i]["IM_SalesAccId"].ToString());
                    objBase.Remarks1__IM_Remarks1 = dtResultBill.Rows[i]["IM_Remarks1"].ToString();
                    objBase.Remarks2__IM_Remarks2 = dtResultBill.Rows[i]["IM_Remarks2"].ToString();
                    objBase.Remarks3__IM_Remarks3 = dtResultBill.Rows[i]["IM_Remarks3"].ToString();
                    objBase.Note1__IM_Note1 = dtResultBill.Rows[i]["IM_Note1"].ToString();
                    objBase.Note2__IM_Note2 = dtResultBill.Rows[i]["IM_Note2"].ToString();
                    objBase.Note3__IM_Note3 = dtResultBill.Rows[i]["IM_Note3"].ToString();
                    objBase.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtResultBill.Rows[i]["IM_TotalAmt01"].ToString());
                    objBase.Charges01Desc__IM_Charges01Desc = dtResultBill.Rows[i]["IM_Charges01Desc"].ToString();
                    // Percentages stay as strings and are never parsed, so an empty or DBNull
                    // percentage does not stop the run.
                    objBase.Charges01Perc__IM_Charges01Perc = dtResultBill.Rows[i]["IM_Charges01Perc"].ToString();
                    objBase.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges01Amt"].ToString());
                    objBase.Charges02Desc__IM_Charges02Desc = dtResultBill.Rows[i]["IM_Charges02Desc"].ToString();
                    objBase.Charges02Perc__IM_Charges02Perc = dtResultBill.Rows[i]["IM_Charges02Perc"].ToString();
                    objBase.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges02Amt"].ToString());
                    objBase.Charges03Desc__IM_Charges03Desc = dtResultBill.Rows[i]["IM_Charges03Desc"].ToString();
                    objBase.Charges03Perc__IM_Charges03Perc = dtResultBill.Rows[i]["IM_Charges03Perc"].ToString();
                    objBase.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges03Amt"].ToString());
                    objBase.Charges04Desc__IM_Charges04Desc = dtResultBill.Rows[i]["IM_Charges04Desc"].ToString();
                    objBase.Charges04Perc__IM_Charges04Perc = dtResultBill.Rows[i]["IM_Charges04Perc"].ToString();
                    objBase.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges04Amt"].ToString());
                    objBase.Charges05Desc__IM_Charges05Desc = dtResultBill.Rows[i]["IM_Charges05Desc"].ToString();
                    objBase.Charges05Perc__IM_Charges05Perc = dtResultBill.Rows[i]["IM_Charges05Perc"].ToString();
                    objBase.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges05Amt"].ToString());
                    objBase.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtResultBill.Rows[i]["IM_TotalAmt02"].ToString());
                    objBase.Tax01Desc__IM_Tax01Desc = dtResultBill.Rows[i]["IM_Tax01Desc"].ToString();
                    objBase.Tax01Perc__IM_Tax01Perc = dtResultBill.Rows[i]["IM_Tax01Perc"].ToString();
                    objBase.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Tax01Amt"].ToString());
                    objBase.Tax02Desc__IM_Tax02Desc = dtResultBill.Rows[i]["IM_Tax02Desc"].ToString();
                    objBase.Tax02Perc__IM_Tax02Perc = dtResultBill.Rows[i]["IM_Tax02Perc"].ToString();
                    objBase.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Tax02Amt"].ToString());
                    objBase.Tax03Des__IM_Tax03Desc = dtResultBill.Rows[i]["IM_Tax03Desc"].ToString();
                    objBase.Tax03Perc__IM_Tax03Perc = dtResultBill.Rows[i]["IM_Tax03Perc"].ToString();
                    objBase.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Tax03Amt"].ToString());
                    objBase.Tax04Desc__IM_Tax04Desc = dtResultBill.Rows[i]["IM_Tax04Desc"].ToString();
                    objBase.Tax04Perc__IM_Tax04Perc = dtResultBill.Rows[i]["IM_Tax04Perc"].ToString();
                    objBase.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Tax04Amt"].ToString());
                    objBase.Tax05Desc__IM_Tax05Desc = dtResultBill.Rows[i]["IM_Tax05Desc"].ToString();
                    objBase.Tax05Perc__IM_Tax05Perc = dtResultBill.Rows[i]["IM_Tax05Perc"].ToString();
                    objBase.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Tax05Amt"].ToString());
                    // The running totals TotalAmt01 to TotalAmt06 are copied as stored. Nothing
                    // here checks them against the charge and tax amounts between them.
                    objBase.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtResultBill.Rows[i]["IM_TotalAmt03"].ToString());
                    objBase.Charges06Desc__IM_Charges06Desc = dtResultBill.Rows[i]["IM_Charges06Desc"].ToString();
                    objBase.Charges06Perc__IM_Charges06Perc = dtResultBill.Rows[i]["IM_Charges06Perc"].ToString();
                    objBase.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges06Amt"].ToString());
                    objBase.Charges07Desc__IM_Charges07Desc = dtResultBill.Rows[i]["IM_Charges07Desc"].ToString();
                    objBase.Charges07Perc__IM_Charges07Perc = dtResultBill.Rows[i]["IM_Charges07Perc"].ToString();
                    objBase.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges07Amt"].ToString());
                    objBase.Charges08Desc__IM_Charges08Desc = dtResultBill.Rows[i]["IM_Charges08Desc"].ToString();
                    objBase.Charges08Perc__IM_Charges08Perc = dtResultBill.Rows[i]["IM_Charges08Perc"].ToString();
                    objBase.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges08Amt"].ToString());
                    objBase.Charges09Desc__IM_Charges09Desc = dtResultBill.Rows[i]["IM_Charges09Desc"].ToString();
                    objBase.Charges09Perc__IM_Charges09Perc = dtResultBill.Rows[i]["IM_Charges09Perc"].ToString();
                    objBase.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges09Amt"].ToString());
                    objBase.Charges10Desc__IM_Charges10Desc = dtResultBill.Rows[i]["IM_Charges10Desc"].ToString();
                    objBase.Charges10Perc__IM_Charges10Perc = dtResultBill.Rows[i]["IM_Charges10Perc"].ToString();
                    objBase.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges10Amt"].ToString());
                    objBase.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtResultBill.Rows[i]["IM_TotalAmt04"].ToString());
                    objBase.tax06Desc__IM_Tax06Desc = dtResultBill.Rows[i]["IM_Tax06Desc"].ToString();
                    objBase.Tax06Perc__IM_Tax06Perc = dtResultBill.Rows[i]["IM_Tax06Perc"].ToString();
                    objBase.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Tax06Amt"].ToString());
                    objBase.tax07Desc__IM_Tax07Desc = dtResultBill.Rows[i]["IM_Tax07Desc"].ToString();
                    objBase.Tax07Perc__IM_Tax07Perc = dtResultBill.Rows[i]["IM_Tax07Perc"].ToString();
                    objBase.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Tax07Amt"].ToString());
                    objBase.tax08Desc__IM_Tax08Desc = dtResultBill.Rows[i]["IM_Tax08Desc"].ToString();
                    objBase.Tax08Perc__IM_Tax08Perc = dtResultBill.Rows[i]["IM_Tax08Perc"].ToString();
                    objBase.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Tax08Amt"].ToString());
                    objBase.tax09Desc__IM_Tax09Desc = dtResultBill.Rows[i]["IM_Tax09Desc"].ToString();
                    objBase.Tax09Perc__IM_Tax09Perc = dtResultBill.Rows[i]["IM_Tax09Perc"].ToString();
                    objBase.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Tax09Amt"].ToString());
                    objBase.tax10Desc__IM_Tax10Desc = dtResultBill.Rows[i]["IM_Tax10Desc"].ToString();
                    objBase.Tax10Perc__IM_Tax10Perc = dtResultBill.Rows[i]["IM_Tax10Perc"].ToString();
                    objBase.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Tax10Amt"].ToString());
                    objBase.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtResultBill.Rows[i]["IM_TotalAmt05"].ToString());
                    objBase.Charges11Desc__IM_Charges11Desc = dtResultBill.Rows[i]["IM_Charges11Desc"].ToString();
                    objBase.Charges11Perc__IM_Charges11Perc = dtResultBill.Rows[i]["IM_Charges11Perc"].ToString();
                    objBase.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges11Amt"].ToString());
                    objBase.Charges12Desc__IM_Charges12Desc = dtResultBill.Rows[i]["IM_Charges12Desc"].ToString();
                    objBase.Charges12Perc__IM_Charges12Perc = dtResultBill.Rows[i]["IM_Charges12Perc"].ToString();
                    objBase.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges12Amt"].ToString());
                    objBase.Charges13Desc__IM_Charges13Desc = dtResultBill.Rows[i]["IM_Charges13Desc"].ToString();
                    objBase.Charges13Perc__IM_Charges13Perc = dtResultBill.Rows[i]["IM_Charges13Perc"].ToString();
                    objBase.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges13Amt"].ToString());
                    objBase.Charges14Desc__IM_Charges14Desc = dtResultBill.Rows[i]["IM_Charges14Desc"].ToString();
                    objBase.Charges14Perc__IM_Charges14Perc = dtResultBill.Rows[i]["IM_Charges14Perc"].ToString();
                    objBase.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges14Amt"].ToString());
                    objBase.Charges15Desc__IM_Charges15Desc = dtResultBill.Rows[i]["IM_Charges15Desc"].ToString();
                    objBase.Charges15Perc__IM_Charges15Perc = dtResultBill.Rows[i]["IM_Charges15Perc"].ToString();
                    objBase.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtResultBill.Rows[i]["IM_Charges15Amt"].ToString());
                    objBase.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtResultBill.Rows[i]["IM_TotalAmt06"].ToString());
                    objBase.RoundOff__IM_RndOff = Convert.ToDouble(dtResultBill.Rows[i]["IM_RndOff"].ToString());
                    // Every charge account id, slots 01 to 15, and every tax account id, slots 01
                    // to 10, is parsed unconditionally as Int64. Each must hold a number even when
                    // the matching description and amount are blank.
                    objBase.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_RndOffAccId"].ToString());
                    objBase.BillAmt__IM_BillAmt = Convert.ToDouble(dtResultBill.Rows[i]["IM_BillAmt"].ToString());
                    objBase.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges01AccId"].ToString());
                    objBase.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges02AccId"].ToString());
                    objBase.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges03AccId"].ToString());
                    objBase.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges04AccId"].ToString());
                    objBase.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges05AccId"].ToString());
                    objBase.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges06AccId"].ToString());
                    objBase.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges07AccId"].ToString());
                    objBase.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges08AccId"].ToString());
                    objBase.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges09AccId"].ToString());
                    objBase.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges10AccId"].ToString());
                    objBase.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges11AccId"].ToString());
                    objBase.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges12AccId"].ToString());
                    objBase.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges13AccId"].ToString());
                    objBase.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges14AccId"].ToString());
                    objBase.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Charges15AccId"].ToString());
                    objBase.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Tax01AccId"].ToString());
                    objBase.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Tax02AccId"].ToString());
                    objBase.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Tax03AccId"].ToString());
                    objBase.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Tax04AccId"].ToString());
                    objBase.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Tax05AccId"].ToString());
                    objBase.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Tax06AccId"].ToString());
                    objBase.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Tax07AccId"].ToString());
                    objBase.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Tax08AccId"].ToString());
                    objBase.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Tax09AccId"].ToString());
                    objBase.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dtResultBill.Rows[i]["IM_Tax10AccId"].ToString());
                    // From here on, the GST summary columns are optional. An empty or DBNull value
                    // leaves the property unassigned instead of throwing.
                    if (dtResultBill.Rows[i]["IM_GTaxable"] != null && (dtResultBill.Rows[i]["IM_GTaxable"].ToString() != ""))
                    {
                        objBase.GTaxable__IM_GTaxable = Convert.ToDouble(dtResultBill.Rows[i]["IM_GTaxable"].ToString());
                    }
                    if (dtResultBill.Rows[i]["IM_GIGST"] != null && (dtResultBill.Rows[i]["IM_GIGST"].ToString() != ""))
                    {
                        objBase.GIGST__IM_GIGST = Convert.ToDouble(dtResultBill.Rows[i]["IM_GIGST"].ToString());
                    }
                    if (dtResultBill.Rows[i]["IM_GSGST"] != null && (dtResultBill.Rows[i]["IM_GSGST"].ToString() != ""))
                    {
                        objBase.GSGST__IM_GSGST = Convert.ToDouble(dtResultBill.Rows[i]["IM_GSGST"].ToString());
                    }
                    if (dtResultBill.Rows[i]["IM_GCGST"] != null && (dtResultBill.Rows[i]["IM_GCGST"].ToString() != ""))
                    {
                        objBase.GCGST__IM_GCGST = Convert.ToDouble(dtResultBill.Rows[i]["IM_GCGST"].ToString());
                    }
                    if (dtResultBill.Rows[i]["IM_GST"] != null && (dtResultBill.Rows[i]["IM_GST"].ToString() != ""))
                    {
                        objBase.GST__IM_GST = Convert.ToDouble(dtResultBill.Rows[i]["IM_GST"].ToString());
                    }
                    if (dtResultBill.Rows[i]["IM_CessAmt"] != null && (dtResultBill.Rows[i]["IM_CessAmt"].ToString() != ""))
                    {
                        objBase.CessAmt__IM_CessAmt = Convert.ToDouble(dtResultBill.Rows[i]["IM_CessAmt"].ToString());
                    }
                    if (dtResultBill.Rows[i]["IM_GNetAmt"] != null && (dtResultBill.Rows[i]["IM_GNetAmt"].ToString() != ""))
                    {
                        objBase.GNetAmt__IM_GNetAmt = Convert.ToDouble(dtResultBill.Rows[i]["IM_GNetAmt"].ToString());
                    }
                    // This guard runs after the unguarded read of IM_RndOff above, so it only
                    // reassigns the same parsed value when the column is non-empty.
                    if (dtResultBill.Rows[i]["IM_RndOff"] != null && (dtResultBill.Rows[i]["IM_RndOff"].ToString() != ""))
                    {
                        objBase.RoundOff__IM_RndOff = Convert.ToDouble(dtResultBill.Rows[i]["IM_RndOff"].ToString());
                    }
                    if (dtResultBill.Rows[i]["IM_ReverseCharge"] != null && (dtResultBill.Rows[i]["IM_ReverseCharge"].ToString() != ""))
                    {
                        // The reverse-charge flag is kept as text, and only a non-empty value is
                        // copied.
                        objBase.ReverseCharge__IM_ReverseCharge = dtResultBill.Rows[i]["IM_ReverseCharge"].ToString();
                    }
                    if (dtResultBill.Rows[i]["IM_RefAmt"] != null && (dtResultBill.Rows[i]["IM_RefAmt"].ToString() != ""))
                    {
                        objBase.RefAmt__IM_RefAmt = Convert.ToDouble(dtResultBill.Rows[i]["IM_RefAmt"].ToString());
                    }
                    // Replaces the IM_Type value read earlier, so every invoice handed to the save
                    // methods carries "P", the same letter the delete statements filter on.
                    objBase.Type__IM_Type = "P";
                    invoices.Add(objBase);
                }
                // Old entries are deleted only after every challan has been read and converted.
                cmd.ExecuteNonQuery();
                // Posting runs in DataTable order, one invoice at a time, after the delete command
                // has returned.
                for (int i = 0; i < invoices.Count; i++)
                {
                    BaseInvoice objBase = invoices[i];
                    // The voucher is saved before the reference for the same invoice. Both calls
                    // pass the local variable by ref, and the list entry itself is not reassigned.
                    Save_PurchaseToVoucher(ref objBase, "New", "Purchase", false);
                    Save_PurchaseToreference(ref objBase, "New");
                   // The count rises only after both saves for an invoice return. If a save
                   // throws, control jumps to the catch block and this success message is never
                   // shown.
                   count = count + 1;
                }
                // The count is appended with no separator. For example, 12 invoices give "Record
                // is Transfered Succesfully.12".
                MessageBox.Show("Record is Transfered Succesfully." + count.ToString());
            }
            catch (Exception Ex)
            {
                // Builds the text from the runtime type name and the current method name. For
                // example, "Err ~ PurchaseDL ~  TransferGST_PurchaseChallan_Voucher_Reference()  :
                // " is followed by the exception message and then " Source : " with its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The exception is not rethrown. The caller gets no signal beyond this modal box,
                // and execution pauses here until the user closes it.
                MessageBox.Show(LogMessage);
                // The log entry is written only after the message box has been dismissed, because
                // MessageBox.Show blocks until then.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
