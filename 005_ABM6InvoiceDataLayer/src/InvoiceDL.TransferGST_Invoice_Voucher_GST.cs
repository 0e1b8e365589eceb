/*
 * Finds current-year sales invoices of tax type 10 that carry integrated, central or state tax but
 * have no 'I' voucher on the matching tax account, and posts each of them once through
 * Save_InvoiceToVoucher_2019. Three left-join queries of the same shape run on the class-level
 * connection cn. Each is bound to the year from objCmp and to one tax account from oGlobal, and
 * all three fill a single DataTable. A loop then builds a BaseInvoice from each distinct invoice
 * row, column by column, and saves it, so all reading ends before any writing begins. A message
 * box reports both success and failure, and a failure is also written to oGlobal's exception log.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using Weldano;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Voucher;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Class Level Variables
      
        #endregion

        /// <summary>
        /// Posts every current-year sales invoice that carries integrated, central or state tax but
        /// has no matching 'I' voucher on that tax account. Each one is handed to
        /// Save_InvoiceToVoucher_2019 as a new sales entry, and the count is shown at the end. Any
        /// exception stops the remaining rows, and invoices already saved stay posted.
        /// </summary>
        public void TransferGST_Invoice_Voucher_GST()
        {
            // Every step runs inside this try. An exception from a query, a conversion or a save
            // jumps straight to the catch, which reports and logs it but does not rethrow. A
            // caller therefore gets a normal return in both cases.
            try
            {
                // The one string is reused for all three queries. Each block starts with a plain
                // assignment, which throws away the previous text before the new query is built.
                string strSQL = "";
                // The connection is opened with argument 3. Every query below runs on this one
                // connection.
                cn = objCmp.ConnectForReader(3);
                // IGST
                strSQL = " select * from ( " + System.Environment.NewLine;
                // AC and SR prefixes are left out, and only tax type 10 with a positive integrated
                // tax amount is picked up.
                strSQL += @" select * from invoice_master where  IM_Prefix not in ('AC','SR')  and IM_Year = @Year  and IM_TaxTypeId = 10 and  IM_GIGST > 0) " + System.Environment.NewLine;
                // The filtered invoices become derived table A. The left join keeps every row of A
                // whether or not B has a match, which the isnull test below depends on.
                strSQL += @" A left join " + System.Environment.NewLine;
                // An invoice counts as posted only when a voucher row has V_Id equal to its IM_Id,
                // on this tax account, in this year, with entry type 'I'.
                strSQL += @" (select V_Id from  vouchers where V_AccId = @AccId  and V_Year = @Year  and V_EntryType = 'I' ) B on  " + System.Environment.NewLine;
                // Example: an invoice with IM_Id 501 and a voucher row with V_Id 501 on the same
                // account, year and entry type gives a match. V_Id is then 501, not null, so the
                // invoice is dropped from this query's result.
                strSQL += @" A.IM_Id = B.V_Id " + System.Environment.NewLine;
                // The left join keeps every invoice and fills V_Id only where a voucher exists, so
                // isnull(V_Id) keeps just the invoices with no voucher yet on this tax account.
                strSQL += @" where isnull(V_Id) " + System.Environment.NewLine;
                // One adapter variable serves all three queries. It is pointed at a new adapter
                // before each Fill.
                MySqlDataAdapter adp;
                // The adapter uses the shared cn. If cn is closed, Fill opens it for the call and
                // closes it again. If it is already open, it stays open.
                adp = new MySqlDataAdapter(strSQL, cn);
                // 720 seconds gives the query twelve minutes before the command times out.
                adp.SelectCommand.CommandTimeout = 720;
                // The year is bound as a parameter and is used both for the invoice filter and for
                // the voucher filter.
                adp.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                // This query binds @AccId to the integrated tax account. The next two queries use
                // the same parameter name with the central and state accounts.
                adp.SelectCommand.Parameters.AddWithValue("@AccId", oGlobal.IGSTAcc);

                // The table has no primary key, so each Fill appends its rows rather than merging
                // them. Because of "select *", its columns are the invoice_master columns plus
                // V_Id.
                DataTable dtb = new DataTable();
                // After this call the table holds only invoices missing an integrated tax voucher.
                adp.Fill(dtb);

                // CGST
                strSQL = " select * from ( " + System.Environment.NewLine;
                // The same query as above, but it tests the central tax amount and the central tax
                // account.
                strSQL += @" select * from invoice_master where  IM_Prefix not in ('AC','SR')  and IM_Year = @Year  and IM_TaxTypeId = 10 and  IM_GCGST > 0) " + System.Environment.NewLine;
                // The join and the null test match the first query exactly. Only the tax column
                // and the account bound to @AccId differ.
                strSQL += @" A left join " + System.Environment.NewLine;
                strSQL += @" (select V_Id from  vouchers where V_AccId = @AccId  and V_Year = @Year  and V_EntryType = 'I' ) B on  " + System.Environment.NewLine;
                strSQL += @" A.IM_Id = B.V_Id " + System.Environment.NewLine;
                strSQL += @" where isnull(V_Id) " + System.Environment.NewLine;
                // A new adapter is built for the central tax query. It uses the same connection
                // and starts with an empty parameter list, so both parameters must be added again.
                adp = new MySqlDataAdapter(strSQL, cn);
                adp.SelectCommand.CommandTimeout = 720;
                adp.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                // With the central tax account bound here, this query finds invoices with no 'I'
                // voucher on that account.
                adp.SelectCommand.Parameters.AddWithValue("@AccId", oGlobal.CGSTAcc);
                // Fill adds these rows to the rows already in dtb, so one table holds the results
                // of all three queries.
                adp.Fill(dtb);

                // SGST
                strSQL = " select * from ( " + System.Environment.NewLine;
                // The same query again, this time for the state tax amount and the state tax
                // account.
                strSQL += @" select * from invoice_master where  IM_Prefix not in ('AC','SR')  and IM_Year = @Year  and IM_TaxTypeId = 10 and  IM_GSGST > 0) " + System.Environment.NewLine;
                // Same join as before. The derived tables are again named A and B.
                strSQL += @" A left join " + System.Environment.NewLine;
                strSQL += @" (select V_Id from  vouchers where V_AccId = @AccId  and V_Year = @Year  and V_EntryType = 'I' ) B on  " + System.Environment.NewLine;
                strSQL += @" A.IM_Id = B.V_Id " + System.Environment.NewLine;
                strSQL += @" where isnull(V_Id) " + System.Environment.NewLine;
                // A third adapter is built for the state tax query, on the same connection.
                adp = new MySqlDataAdapter(strSQL, cn);
                adp.SelectCommand.CommandTimeout = 720;
                adp.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                // With the state tax account bound here, this query finds invoices with no 'I'
                // voucher on that account.
                adp.SelectCommand.Parameters.AddWithValue("@AccId", oGlobal.SGSTAcc);
                // The table is filled from all three queries before any posting starts, so
                // vouchers saved in the loop do not change which rows are processed.
                adp.Fill(dtb);




                // Cnt counts invoices passed to the save, not table rows. Duplicate rows that are
                // skipped never add to it.
                int Cnt = 0;
                // Keyed on IM_Id. Example: invoice 501 lacks both central and state vouchers, so
                // it appears at row 2 from the CGST query and at row 7 from the SGST query. At row
                // 2, Add returns true and the invoice is posted. At row 7, Add returns false and
                // the row is skipped.
                HashSet<long> postedIds = new HashSet<long>();
                // Rows come in fill order: integrated tax results first, then central, then state.
                // So a given invoice is posted from the first query that listed it.
                for (int i = 0; i < dtb.Rows.Count; i++)
                {
                    // An invoice missing vouchers on more than one tax account appears once per
                    // query, so it is posted only the first time it is met.
                    if (!postedIds.Add(Convert.ToInt64(dtb.Rows[i]["IM_Id"].ToString())))
                    {
                        // A skipped row leaves Cnt unchanged and builds no BaseInvoice.
                        continue;
                    }
                    // A new object per row means guarded properties left unset below keep their
                    // defaults and never carry a value over from the previous invoice.
                    BaseInvoice oInvoice = new BaseInvoice();
                    // Each column is read as text and then converted. A DBNull or empty value in a
                    // column without a guard throws here, and that stops the whole run.
                    oInvoice.Id__IM_Id = Convert.ToInt64(dtb.Rows[i]["IM_Id"].ToString());
                    // int.Parse on the column text throws a FormatException when the text is
                    // empty. A DBNull gives empty text, so a null here stops the run.
                    oInvoice.MacId__IM_MacId = int.Parse(dtb.Rows[i]["IM_MacId"].ToString());
                    oInvoice.RecordId__IM_RecId = int.Parse(dtb.Rows[i]["IM_RecId"].ToString());
                    oInvoice.UserId__IM_UserId = int.Parse(dtb.Rows[i]["IM_UserId"].ToString());
                    // The year is kept as text, as the query's @Year value was.
                    oInvoice.Year__IM_Year = dtb.Rows[i]["IM_Year"].ToString();
                    oInvoice.Type__IM_Type = dtb.Rows[i]["IM_Type"].ToString();

                    // The date is set only when it is not empty, so a blank date leaves the
                    // invoice's default value in place.
                    if (!(dtb.Rows[i]["IM_Date"] == null || dtb.Rows[i]["IM_Date"].ToString() == ""))
                    {
                        // The date is formatted to text and parsed back. Both steps use the
                        // current culture.
                        oInvoice.Date__IM_Date = Convert.ToDateTime(dtb.Rows[i]["IM_Date"].ToString());
                    }
                    // The queries only return rows with tax type 10, so this value is always 10
                    // here.
                    oInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dtb.Rows[i]["IM_TaxTypeId"].ToString());
                    oInvoice.CashCredit__IM_CashCredit = dtb.Rows[i]["IM_CashCredit"].ToString();
                    oInvoice.CustomerId__IM_CustId = int.Parse(dtb.Rows[i]["IM_CustId"].ToString());
                    oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dtb.Rows[i]["IM_BillAmt"].ToString());
                    oInvoice.InvoiceNumber__IM_InvoiceNo = dtb.Rows[i]["IM_InvoiceNo"].ToString();
                    oInvoice.CustRefNo__IM_CustRefNo = dtb.Rows[i]["IM_CustRefNo"].ToString();
                    oInvoice.Type__IM_Type = dtb.Rows[i]["IM_Type"].ToString();
                    oInvoice.Suffix__IM_Suffix = dtb.Rows[i]["IM_Suffix"].ToString();
                    oInvoice.Prefix__IM_Prefix = dtb.Rows[i]["IM_Prefix"].ToString();
                    // The numeric invoice number is parsed as int. IM_InvoiceNo above is kept as
                    // text.
                    oInvoice.InvNo__IM_InvNo = int.Parse(dtb.Rows[i]["IM_InvNo"].ToString());
                    oInvoice.Remarks1__IM_Remarks1 = dtb.Rows[i]["IM_Remarks1"].ToString();
                    // The sales account id is read as Int32, while the charge and tax account ids
                    // below are read as Int64.
                    oInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtb.Rows[i]["IM_SalesAccId"].ToString());
                    oInvoice.Remarks1__IM_Remarks1 = dtb.Rows[i]["IM_Remarks1"].ToString();
                    oInvoice.Remarks2__IM_Remarks2 = dtb.Rows[i]["IM_Remarks2"].ToString();
                    oInvoice.Remarks3__IM_Remarks3 = dtb.Rows[i]["IM_Remarks3"].ToString();
                    oInvoice.Note1__IM_Note1 = dtb.Rows[i]["IM_Note1"].ToString();
                    oInvoice.Note2__IM_Note2 = dtb.Rows[i]["IM_Note2"].ToString();
                    oInvoice.Note3__IM_Note3 = dtb.Rows[i]["IM_Note3"].ToString();
                    oInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtb.Rows[i]["IM_TotalAmt01"].ToString());
                    oInvoice.Charges01Desc__IM_Charges01Desc = dtb.Rows[i]["IM_Charges01Desc"].ToString();
                    // Percentages are copied as text and are not parsed.
                    oInvoice.Charges01Perc__IM_Charges01Perc = dtb.Rows[i]["IM_Charges01Perc"].ToString();
                    oInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges01Amt"].ToString());
                    oInvoice.Charges02Desc__IM_Charges02Desc = dtb.Rows[i]["IM_Charges02Desc"].ToString();
                    oInvoice.Charges02Perc__IM_Charges02Perc = dtb.Rows[i]["IM_Charges02Perc"].ToString();
                    oInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges02Amt"].ToString());
                    oInvoice.Charges03Desc__IM_Charges03Desc = dtb.Rows[i]["IM_Charges03Desc"].ToString();
                    oInvoice.Charges03Perc__IM_Charges03Perc = dtb.Rows[i]["IM_Charges03Perc"].ToString();
                    oInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges03Amt"].ToString());
                    oInvoice.Charges04Desc__IM_Charges04Desc = dtb.Rows[i]["IM_Charges04Desc"].ToString();
                    oInvoice.Charges04Perc__IM_Charges04Perc = dtb.Rows[i]["IM_Charges04Perc"].ToString();
                    oInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges04Amt"].ToString());
                    oInvoice.Charges05Desc__IM_Charges05Desc = dtb.Rows[i]["IM_Charges05Desc"].ToString();
                    oInvoice.Charges05Perc__IM_Charges05Perc = dtb.Rows[i]["IM_Charges05Perc"].ToString();
                    oInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges05Amt"].ToString());
                    // TotalAmt02 sits after the first five charges and before the first five
                    // taxes, following the column order of invoice_master.
                    oInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtb.Rows[i]["IM_TotalAmt02"].ToString());
                    oInvoice.Tax01Desc__IM_Tax01Desc = dtb.Rows[i]["IM_Tax01Desc"].ToString();
                    oInvoice.Tax01Perc__IM_Tax01Perc = dtb.Rows[i]["IM_Tax01Perc"].ToString();
                    oInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtb.Rows[i]["IM_Tax01Amt"].ToString());
                    oInvoice.Tax02Desc__IM_Tax02Desc = dtb.Rows[i]["IM_Tax02Desc"].ToString();
                    oInvoice.Tax02Perc__IM_Tax02Perc = dtb.Rows[i]["IM_Tax02Perc"].ToString();
                    oInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtb.Rows[i]["IM_Tax02Amt"].ToString());
                    oInvoice.Tax03Des__IM_Tax03Desc = dtb.Rows[i]["IM_Tax03Desc"].ToString();
                    oInvoice.Tax03Perc__IM_Tax03Perc = dtb.Rows[i]["IM_Tax03Perc"].ToString();
                    oInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtb.Rows[i]["IM_Tax03Amt"].ToString());
                    oInvoice.Tax04Desc__IM_Tax04Desc = dtb.Rows[i]["IM_Tax04Desc"].ToString();
                    oInvoice.Tax04Perc__IM_Tax04Perc = dtb.Rows[i]["IM_Tax04Perc"].ToString();
                    oInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtb.Rows[i]["IM_Tax04Amt"].ToString());
                    oInvoice.Tax05Desc__IM_Tax05Desc = dtb.Rows[i]["IM_Tax05Desc"].ToString();
                    oInvoice.Tax05Perc__IM_Tax05Perc = dtb.Rows[i]["IM_Tax05Perc"].ToString();
                    oInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtb.Rows[i]["IM_Tax05Amt"].ToString());
                    // TotalAmt03 follows the first five taxes. The same total-then-block pattern
                    // repeats through TotalAmt06.
                    oInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtb.Rows[i]["IM_TotalAmt03"].ToString());
                    oInvoice.Charges06Desc__IM_Charges06Desc = dtb.Rows[i]["IM_Charges06Desc"].ToString();
                    oInvoice.Charges06Perc__IM_Charges06Perc = dtb.Rows[i]["IM_Charges06Perc"].ToString();
                    oInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges06Amt"].ToString());
                    oInvoice.Charges07Desc__IM_Charges07Desc = dtb.Rows[i]["IM_Charges07Desc"].ToString();
                    oInvoice.Charges07Perc__IM_Charges07Perc = dtb.Rows[i]["IM_Charges07Perc"].ToString();
                    oInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges07Amt"].ToString());
                    oInvoice.Charges08Desc__IM_Charges08Desc = dtb.Rows[i]["IM_Charges08Desc"].ToString();
                    oInvoice.Charges08Perc__IM_Charges08Perc = dtb.Rows[i]["IM_Charges08Perc"].ToString();
                    oInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges08Amt"].ToString());
                    oInvoice.Charges09Desc__IM_Charges09Desc = dtb.Rows[i]["IM_Charges09Desc"].ToString();
                    oInvoice.Charges09Perc__IM_Charges09Perc = dtb.Rows[i]["IM_Charges09Perc"].ToString();
                    oInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges09Amt"].ToString());
                    oInvoice.Charges10Desc__IM_Charges10Desc = dtb.Rows[i]["IM_Charges10Desc"].ToString();
                    oInvoice.Charges10Perc__IM_Charges10Perc = dtb.Rows[i]["IM_Charges10Perc"].ToString();
                    oInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges10Amt"].ToString());
                    oInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtb.Rows[i]["IM_TotalAmt04"].ToString());
                    oInvoice.tax06Desc__IM_Tax06Desc = dtb.Rows[i]["IM_Tax06Desc"].ToString();
                    oInvoice.Tax06Perc__IM_Tax06Perc = dtb.Rows[i]["IM_Tax06Perc"].ToString();
                    oInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtb.Rows[i]["IM_Tax06Amt"].ToString());
                    oInvoice.tax07Desc__IM_Tax07Desc = dtb.Rows[i]["IM_Tax07Desc"].ToString();
                    oInvoice.Tax07Perc__IM_Tax07Perc = dtb.Rows[i]["IM_Tax07Perc"].ToString();
                    oInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtb.Rows[i]["IM_Tax07Amt"].ToString());
                    oInvoice.tax08Desc__IM_Tax08Desc = dtb.Rows[i]["IM_Tax08Desc"].ToString();
                    oInvoice.Tax08Perc__IM_Tax08Perc = dtb.Rows[i]["IM_Tax08Perc"].ToString();
                    oInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtb.Rows[i]["IM_Tax08Amt"].ToString());
                    oInvoice.tax09Desc__IM_Tax09Desc = dtb.Rows[i]["IM_Tax09Desc"].ToString();
                    oInvoice.Tax09Perc__IM_Tax09Perc = dtb.Rows[i]["IM_Tax09Perc"].ToString();
                    oInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtb.Rows[i]["IM_Tax09Amt"].ToString());
                    oInvoice.tax10Desc__IM_Tax10Desc = dtb.Rows[i]["IM_Tax10Desc"].ToString();
                    oInvoice.Tax10Perc__IM_Tax10Perc = dtb.Rows[i]["IM_Tax10Perc"].ToString();
                    oInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtb.Rows[i]["IM_Tax10Amt"].ToString());
                    // TotalAmt05 follows taxes six to ten, and charges eleven to fifteen come
                    // next.
                    oInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtb.Rows[i]["IM_TotalAmt05"].ToString());
                    oInvoice.Charges11Desc__IM_Charges11Desc = dtb.Rows[i]["IM_Charges11Desc"].ToString();
                    oInvoice.Charges11Perc__IM_Charges11Perc = dtb.Rows[i]["IM_Charges11Perc"].ToString();
                    oInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges11Amt"].ToString());
                    oInvoice.Charges12Desc__IM_Charges12Desc = dtb.Rows[i]["IM_Charges12Desc"].ToString();
                    oInvoice.Charges12Perc__IM_Charges12Perc = dtb.Rows[i]["IM_Charges12Perc"].ToString();
                    oInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges12Amt"].ToString());
                    oInvoice.Charges13Desc__IM_Charges13Desc = dtb.Rows[i]["IM_Charges13Desc"].ToString();
                    oInvoice.Charges13Perc__IM_Charges13Perc = dtb.Rows[i]["IM_Charges13Perc"].ToString();
                    oInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges13Amt"].ToString());
                    oInvoice.Charges14Desc__IM_Charges14Desc = dtb.Rows[i]["IM_Charges14Desc"].ToString();
                    oInvoice.Charges14Perc__IM_Charges14Perc = dtb.Rows[i]["IM_Charges14Perc"].ToString();
                    oInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges14Amt"].ToString());
                    oInvoice.Charges15Desc__IM_Charges15Desc = dtb.Rows[i]["IM_Charges15Desc"].ToString();
                    oInvoice.Charges15Perc__IM_Charges15Perc = dtb.Rows[i]["IM_Charges15Perc"].ToString();
                    oInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtb.Rows[i]["IM_Charges15Amt"].ToString());
                    oInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtb.Rows[i]["IM_TotalAmt06"].ToString());
                    // An empty IM_RndOff is skipped here, as in the guarded read further down.
                    if (dtb.Rows[i]["IM_RndOff"].ToString() != "") oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dtb.Rows[i]["IM_RndOff"].ToString());
                    // The round-off account id has no empty check. A blank or null value throws
                    // here and ends the whole run.
                    oInvoice.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dtb.Rows[i]["IM_RndOffAccId"].ToString());
                    // BillAmt is read from the same column again, so it ends with the same value
                    // as the earlier read.
                    oInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dtb.Rows[i]["IM_BillAmt"].ToString());
                    // All fifteen charge account ids and ten tax account ids are read without
                    // empty checks. Each one must hold a number for the invoice to be posted.
                    oInvoice.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges01AccId"].ToString());
                    oInvoice.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges02AccId"].ToString());
                    oInvoice.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges03AccId"].ToString());
                    oInvoice.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges04AccId"].ToString());
                    oInvoice.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges05AccId"].ToString());
                    oInvoice.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges06AccId"].ToString());
                    oInvoice.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges07AccId"].ToString());
                    oInvoice.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges08AccId"].ToString());
                    oInvoice.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges09AccId"].ToString());
                    oInvoice.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges10AccId"].ToString());
                    oInvoice.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges11AccId"].ToString());
                    oInvoice.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges12AccId"].ToString());
                    oInvoice.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges13AccId"].ToString());
                    oInvoice.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges14AccId"].ToString());
                    oInvoice.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dtb.Rows[i]["IM_Charges15AccId"].ToString());
                    // Tax account ids are converted to Int64, the same as the charge account ids.
                    oInvoice.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dtb.Rows[i]["IM_Tax01AccId"].ToString());
                    oInvoice.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dtb.Rows[i]["IM_Tax02AccId"].ToString());
                    oInvoice.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dtb.Rows[i]["IM_Tax03AccId"].ToString());
                    oInvoice.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dtb.Rows[i]["IM_Tax04AccId"].ToString());
                    oInvoice.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dtb.Rows[i]["IM_Tax05AccId"].ToString());
                    oInvoice.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dtb.Rows[i]["IM_Tax06AccId"].ToString());
                    oInvoice.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dtb.Rows[i]["IM_Tax07AccId"].ToString());
                    oInvoice.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dtb.Rows[i]["IM_Tax08AccId"].ToString());
                    oInvoice.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dtb.Rows[i]["IM_Tax09AccId"].ToString());
                    oInvoice.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dtb.Rows[i]["IM_Tax10AccId"].ToString());
                    // The tax totals below are copied only when present, so a blank column leaves
                    // the property at its default instead of throwing.
                    if (!(dtb.Rows[i]["IM_GTaxable"] == null || dtb.Rows[i]["IM_GTaxable"].ToString() == ""))
                    {
                        // The taxable value is copied only when present. Otherwise it stays at the
                        // new object's default.
                        oInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dtb.Rows[i]["IM_GTaxable"].ToString());
                    }
                    if (!(dtb.Rows[i]["IM_GIGST"] == null || dtb.Rows[i]["IM_GIGST"].ToString() == ""))
                    {
                        // The integrated tax amount is one of the three amounts the queries test
                        // for being above zero. It is positive here for any row that came from the
                        // first query.
                        oInvoice.GIGST__IM_GIGST = Convert.ToDouble(dtb.Rows[i]["IM_GIGST"].ToString());
                    }
                    if (!(dtb.Rows[i]["IM_GSGST"] == null || dtb.Rows[i]["IM_GSGST"].ToString() == ""))
                    {
                        // The state tax amount is positive for rows from the third query.
                        oInvoice.GSGST__IM_GSGST = Convert.ToDouble(dtb.Rows[i]["IM_GSGST"].ToString());
                    }
                    if (!(dtb.Rows[i]["IM_GCGST"] == null || dtb.Rows[i]["IM_GCGST"].ToString() == ""))
                    {
                        // The central tax amount is positive for rows from the second query.
                        oInvoice.GCGST__IM_GCGST = Convert.ToDouble(dtb.Rows[i]["IM_GCGST"].ToString());
                    }
                    if (!(dtb.Rows[i]["IM_GST"] == null || dtb.Rows[i]["IM_GST"].ToString() == ""))
                    {
                        // The overall tax total is copied the same way, with a blank value left at
                        // its default.
                        oInvoice.GST__IM_GST = Convert.ToDouble(dtb.Rows[i]["IM_GST"].ToString());
                    }
                    if (!(dtb.Rows[i]["IM_CessAmt"] == null || dtb.Rows[i]["IM_CessAmt"].ToString() == ""))
                    {
                        // The cess amount is copied only when the column holds a value.
                        oInvoice.CessAmt__IM_CessAmt = Convert.ToDouble(dtb.Rows[i]["IM_CessAmt"].ToString());
                    }
                    if (!(dtb.Rows[i]["IM_GNetAmt"] == null || dtb.Rows[i]["IM_GNetAmt"].ToString() == ""))
                    {
                        // The net amount is copied only when the column holds a value.
                        oInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dtb.Rows[i]["IM_GNetAmt"].ToString());
                    }
                    if (!(dtb.Rows[i]["IM_RndOff"] == null || dtb.Rows[i]["IM_RndOff"].ToString() == ""))
                    {
                        // This reads the same round-off column again under the same empty check,
                        // so the value stays as the earlier line set it.
                        oInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dtb.Rows[i]["IM_RndOff"].ToString());
                    }
                    if (!(dtb.Rows[i]["IM_ReverseCharge"] == null || dtb.Rows[i]["IM_ReverseCharge"].ToString() == ""))
                    {
                        // The reverse charge value is kept as text, exactly as stored.
                        oInvoice.ReverseCharge__IM_ReverseCharge = dtb.Rows[i]["IM_ReverseCharge"].ToString();
                    }

                    if (!(dtb.Rows[i]["IM_RndFlag"] == null || dtb.Rows[i]["IM_RndFlag"].ToString() == ""))
                    {
                        // The rounding flag is kept as text. A blank flag leaves the property at
                        // its default.
                        oInvoice.RndFlag__IM_RndFlag = dtb.Rows[i]["IM_RndFlag"].ToString();
                    }
                   
                   // "New" and "Sales" select how the invoice is written to the vouchers. oInvoice
                   // is passed by ref, so the call may change it.
                   Save_InvoiceToVoucher_2019(ref oInvoice,"New",false,"Sales");
                   // Cnt goes up only after the save returns without throwing.
                   Cnt++;
                    
                }

                // The count is added right after the text, so 5 transfers show as
                // "...Succesfully.5".
                System.Windows.Forms.MessageBox.Show("Record is Transfered Succesfully."+Cnt.ToString());
            }
            catch (Exception ex)
            {
                // The log line names the class and this method. Example: "Err ~ InvoiceDL ~
                // TransferGST_Invoice_Voucher_GST()  :   <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The box is modal, so the method does not continue until the user closes it.
                // Invoices saved before the failure remain posted, and Cnt is not shown for them.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                // The error is written to the exception log after the message box is closed.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }

   

   

    
}
