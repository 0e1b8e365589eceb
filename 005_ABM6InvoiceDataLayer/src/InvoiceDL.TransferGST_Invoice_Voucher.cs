/*
 * Rebuilds the voucher entries for the current year's invoices that have tax type 10, leaving out
 * the AC and SR prefixes. One SQL batch deletes those invoices' 'I' vouchers and resets five
 * account columns on the same invoices to defaults held in oGlobal. A second query then reads the
 * same invoices back, oldest date first, and copies each row into a fresh BaseInvoice, which is
 * handed to Save_InvoiceToVoucher_2019. The delete and update must run before the read, so that
 * the rows read back already carry the new account ids. The class fields cn and LogMessage are
 * reused, and any exception ends the run with a message box and a log entry.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Takes no arguments and returns nothing. The user learns the outcome only through a
        /// message box: a success message with the number of invoices handed on, or an error text.
        /// The same filter (IM_Prefix not AC or SR, IM_TaxTypeId 10, IM_Year = objCmp.CurrentYear)
        /// is repeated in three statements and must be changed in all three together.
        /// </summary>
        public void TransferGST_Invoice_Voucher()
        {
            // Any failure in connecting, running SQL, parsing a column or saving an invoice jumps
            // to the catch. Work already done before the failure is not undone here, such as the
            // delete, the update and any invoices saved earlier in the loop.
            try
            {
                // The connection is stored in the class field cn and is replaced by a second
                // ConnectForReader call before the invoices are read.
                cn = objCmp.ConnectForReader(2);
                // Deletes vouchers whose V_Id matches an IM_Id from the filtered invoice set. Both
                // sides are limited to the same @Year, so vouchers of other years with a matching
                // id are kept. The trailing semicolon and newline separate this statement from the
                // update appended next.
                String q = " Delete  from vouchers where   V_EntryType = 'I' and V_Year = @Year and  V_Id in (select IM_Id from invoice_master where IM_Prefix not in ('AC','SR')  and IM_TaxTypeId = 10 and IM_Year = @Year );" + Environment.NewLine;
                // The update sits in the same command text right after the delete, so both run in
                // one ExecuteNonQuery call. Its WHERE clause repeats the filter of the delete
                // subquery, so it applies only to the invoices re-posted below. The five
                // account columns take the current defaults from oGlobal.
                q += " update invoice_master set IM_RndOffAccId  = @RndOffAcc ,IM_Tax07AccId  = @CessAcc ,IM_Tax08AccId  = @CgstAcc ,IM_Tax09AccId  = @SgstAcc ,IM_Tax10AccId  = @IgstAcc where IM_Prefix not in ('AC','SR') and IM_TaxTypeId = 10 and IM_Year = @Year;";
                // One command carries both the delete and the update, so they run in this single
                // ExecuteNonQuery call.
                MySqlCommand MyCmd1 = new MySqlCommand(q, cn);
                // One binding of @Year serves all three places it appears in the batch: the
                // voucher year, the subquery year and the update's year.
                MyCmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                // The five account defaults are read from oGlobal at the moment of the call. Each
                // invoice in the set gets the same values, whatever it held before.
                MyCmd1.Parameters.AddWithValue("@RndOffAcc", oGlobal.RoundOffSales);
                MyCmd1.Parameters.AddWithValue("@CessAcc", oGlobal.CESSAcc);
                MyCmd1.Parameters.AddWithValue("@CgstAcc", oGlobal.CGSTAcc);
                MyCmd1.Parameters.AddWithValue("@SgstAcc", oGlobal.SGSTAcc);
                MyCmd1.Parameters.AddWithValue("@IgstAcc", oGlobal.IGSTAcc);
                // The affected-row count it returns is not used. A SQL error here skips the whole
                // loop, so no invoice is read or saved.
                MyCmd1.ExecuteNonQuery();

                // cn now points to a new connection for the read. From here on, the field no
                // longer holds the connection used for the delete and update.
                cn = objCmp.ConnectForReader(3);
                // Uses the same filter as the update, so every row read back shows the round-off
                // and Tax07–Tax10 account ids just written. The ORDER BY on IM_Date then IM_InvNo
                // sets the order in which invoices reach Save_InvoiceToVoucher_2019.
                q = " select * from invoice_master where IM_Prefix not in ('AC','SR')  and IM_TaxTypeId = 10  and IM_Year = @Year  order by IM_Date,IM_InvNo";
                // The adapter runs the select with the @Year parameter added below. Fill loads
                // every matching row into memory before the loop starts.
                MySqlDataAdapter da = new MySqlDataAdapter(q, cn);
                da.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                DataTable dt = new DataTable();
                da.Fill(dt);
                // Counts only invoices whose save returned without throwing. The figure is shown
                // only on success.
                long count = 0;                
                for (int i = 0; i < dt.Rows.Count;i++ )
                {
                    // A new BaseInvoice per row ensures that no value from the previous invoice
                    // carries over into properties this loop leaves unset, such as a NULL date.
                    BaseInvoice oBase = new BaseInvoice();
                    oBase.Id__IM_Id = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                    oBase.MacId__IM_MacId = int.Parse(dt.Rows[i]["IM_MacId"].ToString());
                    oBase.RecordId__IM_RecId = int.Parse(dt.Rows[i]["IM_RecId"].ToString());
                    oBase.UserId__IM_UserId = int.Parse(dt.Rows[i]["IM_UserId"].ToString());
                    // Year and Type are kept as the column's text, without conversion.
                    oBase.Year__IM_Year = dt.Rows[i]["IM_Year"].ToString();
                    oBase.Type__IM_Type = dt.Rows[i]["IM_Type"].ToString();
                    // The DataRow indexer returns DBNull.Value rather than null for a NULL cell,
                    // so the empty-text test is what skips it. In that case Date__IM_Date keeps
                    // its initial value.
                    if (dt.Rows[i]["IM_Date"] != null && dt.Rows[i]["IM_Date"].ToString() != "")
                    {
                        // The date is formatted to text and parsed again with Convert.ToDateTime,
                        // so both steps use the current culture's date format.
                        oBase.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                    }
                    // Tax type is always 10 here because of the query filter.
                    oBase.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt.Rows[i]["IM_TaxTypeId"].ToString());
                    oBase.CashCredit__IM_CashCredit = dt.Rows[i]["IM_CashCredit"].ToString();
                    oBase.CustomerId__IM_CustId = int.Parse(dt.Rows[i]["IM_CustId"].ToString());
                    oBase.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    oBase.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();                    
                    oBase.CustRefNo__IM_CustRefNo = dt.Rows[i]["IM_CustRefNo"].ToString();
                    oBase.Type__IM_Type = dt.Rows[i]["IM_Type"].ToString();
                    oBase.Suffix__IM_Suffix = dt.Rows[i]["IM_Suffix"].ToString();
                    oBase.Prefix__IM_Prefix = dt.Rows[i]["IM_Prefix"].ToString();
                    // IM_InvNo is parsed as int, matching the second sort key of the query.
                    oBase.InvNo__IM_InvNo = int.Parse(dt.Rows[i]["IM_InvNo"].ToString());                                      
                    oBase.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks1"].ToString();
                    oBase.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt.Rows[i]["IM_SalesAccId"].ToString());
                    oBase.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks1"].ToString();
                    oBase.Remarks2__IM_Remarks2 = dt.Rows[i]["IM_Remarks2"].ToString();
                    oBase.Remarks3__IM_Remarks3 = dt.Rows[i]["IM_Remarks3"].ToString();
                    oBase.Note1__IM_Note1 = dt.Rows[i]["IM_Note1"].ToString();
                    oBase.Note2__IM_Note2 = dt.Rows[i]["IM_Note2"].ToString();
                    oBase.Note3__IM_Note3 = dt.Rows[i]["IM_Note3"].ToString();

                    // Charge and tax blocks follow one pattern: the description and percentage are
                    // kept as text, and the amount is parsed as double. Each block closes with a
                    // running total column (TotalAmt01 to TotalAmt06).
                    oBase.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt01"].ToString());
                    oBase.Charges01Desc__IM_Charges01Desc = dt.Rows[i]["IM_Charges01Desc"].ToString();
                    oBase.Charges01Perc__IM_Charges01Perc = dt.Rows[i]["IM_Charges01Perc"].ToString();
                    oBase.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges01Amt"].ToString());
                    oBase.Charges02Desc__IM_Charges02Desc = dt.Rows[i]["IM_Charges02Desc"].ToString();
                    oBase.Charges02Perc__IM_Charges02Perc = dt.Rows[i]["IM_Charges02Perc"].ToString();
                    oBase.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges02Amt"].ToString());
                    oBase.Charges03Desc__IM_Charges03Desc = dt.Rows[i]["IM_Charges03Desc"].ToString();
                    oBase.Charges03Perc__IM_Charges03Perc = dt.Rows[i]["IM_Charges03Perc"].ToString();
                    oBase.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges03Amt"].ToString());
                    oBase.Charges04Desc__IM_Charges04Desc = dt.Rows[i]["IM_Charges04Desc"].ToString();
                    oBase.Charges04Perc__IM_Charges04Perc = dt.Rows[i]["IM_Charges04Perc"].ToString();
                    oBase.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges04Amt"].ToString());
                    oBase.Charges05Desc__IM_Charges05Desc = dt.Rows[i]["IM_Charges05Desc"].ToString();
                    oBase.Charges05Perc__IM_Charges05Perc = dt.Rows[i]["IM_Charges05Perc"].ToString();
                    oBase.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges05Amt"].ToString());
                    oBase.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt02"].ToString());

                    // Tax slots 1 to 5 sit between TotalAmt02 and TotalAmt03, as the column names
                    // show.
                    oBase.Tax01Desc__IM_Tax01Desc = dt.Rows[i]["IM_Tax01Desc"].ToString();
                    oBase.Tax01Perc__IM_Tax01Perc = dt.Rows[i]["IM_Tax01Perc"].ToString();
                    oBase.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax01Amt"].ToString());
                    oBase.Tax02Desc__IM_Tax02Desc = dt.Rows[i]["IM_Tax02Desc"].ToString();
                    oBase.Tax02Perc__IM_Tax02Perc = dt.Rows[i]["IM_Tax02Perc"].ToString();
                    oBase.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax02Amt"].ToString());
                    oBase.Tax03Des__IM_Tax03Desc = dt.Rows[i]["IM_Tax03Desc"].ToString();
                    oBase.Tax03Perc__IM_Tax03Perc = dt.Rows[i]["IM_Tax03Perc"].ToString();
                    oBase.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax03Amt"].ToString());
                    oBase.Tax04Desc__IM_Tax04Desc = dt.Rows[i]["IM_Tax04Desc"].ToString();
                    oBase.Tax04Perc__IM_Tax04Perc = dt.Rows[i]["IM_Tax04Perc"].ToString();
                    oBase.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax04Amt"].ToString());
                    oBase.Tax05Desc__IM_Tax05Desc = dt.Rows[i]["IM_Tax05Desc"].ToString();
                    oBase.Tax05Perc__IM_Tax05Perc = dt.Rows[i]["IM_Tax05Perc"].ToString();
                    oBase.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax05Amt"].ToString());
                    oBase.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt03"].ToString());
                    
                    // Charge slots 6 to 10 and their total TotalAmt04.
                    oBase.Charges06Desc__IM_Charges06Desc = dt.Rows[i]["IM_Charges06Desc"].ToString();
                    oBase.Charges06Perc__IM_Charges06Perc = dt.Rows[i]["IM_Charges06Perc"].ToString();
                    oBase.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges06Amt"].ToString());
                    oBase.Charges07Desc__IM_Charges07Desc = dt.Rows[i]["IM_Charges07Desc"].ToString();
                    oBase.Charges07Perc__IM_Charges07Perc = dt.Rows[i]["IM_Charges07Perc"].ToString();
                    oBase.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges07Amt"].ToString());
                    oBase.Charges08Desc__IM_Charges08Desc = dt.Rows[i]["IM_Charges08Desc"].ToString();
                    oBase.Charges08Perc__IM_Charges08Perc = dt.Rows[i]["IM_Charges08Perc"].ToString();
                    oBase.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges08Amt"].ToString());
                    oBase.Charges09Desc__IM_Charges09Desc = dt.Rows[i]["IM_Charges09Desc"].ToString();
                    oBase.Charges09Perc__IM_Charges09Perc = dt.Rows[i]["IM_Charges09Perc"].ToString();
                    oBase.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges09Amt"].ToString());
                    oBase.Charges10Desc__IM_Charges10Desc = dt.Rows[i]["IM_Charges10Desc"].ToString();
                    oBase.Charges10Perc__IM_Charges10Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                    oBase.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges10Amt"].ToString());
                    oBase.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt04"].ToString());

                    // Tax slots 6 to 10 and their total TotalAmt05. Their account ids for slots 7
                    // to 10 were overwritten by the update before this read.
                    oBase.tax06Desc__IM_Tax06Desc = dt.Rows[i]["IM_Tax06Desc"].ToString();
                    oBase.Tax06Perc__IM_Tax06Perc = dt.Rows[i]["IM_Tax06Perc"].ToString();
                    oBase.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax06Amt"].ToString());
                    oBase.tax07Desc__IM_Tax07Desc = dt.Rows[i]["IM_Tax07Desc"].ToString();
                    oBase.Tax07Perc__IM_Tax07Perc = dt.Rows[i]["IM_Tax07Perc"].ToString();
                    oBase.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax07Amt"].ToString());
                    oBase.tax08Desc__IM_Tax08Desc = dt.Rows[i]["IM_Tax08Desc"].ToString();
                    oBase.Tax08Perc__IM_Tax08Perc = dt.Rows[i]["IM_Tax08Perc"].ToString();
                    oBase.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax08Amt"].ToString());
                    oBase.tax09Desc__IM_Tax09Desc = dt.Rows[i]["IM_Tax09Desc"].ToString();
                    oBase.Tax09Perc__IM_Tax09Perc = dt.Rows[i]["IM_Tax09Perc"].ToString();
                    oBase.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax09Amt"].ToString());
                    oBase.tax10Desc__IM_Tax10Desc = dt.Rows[i]["IM_Tax10Desc"].ToString();
                    oBase.Tax10Perc__IM_Tax10Perc = dt.Rows[i]["IM_Tax10Perc"].ToString();
                    oBase.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax10Amt"].ToString());
                    oBase.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt05"].ToString());

                    // Charge slots 11 to 15, then TotalAmt06, round-off and bill amount.
                    oBase.Charges11Desc__IM_Charges11Desc = dt.Rows[i]["IM_Charges11Desc"].ToString();
                    oBase.Charges11Perc__IM_Charges11Perc = dt.Rows[i]["IM_Charges11Perc"].ToString();
                    oBase.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges11Amt"].ToString());
                    oBase.Charges12Desc__IM_Charges12Desc = dt.Rows[i]["IM_Charges12Desc"].ToString();
                    oBase.Charges12Perc__IM_Charges12Perc = dt.Rows[i]["IM_Charges12Perc"].ToString();
                    oBase.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges12Amt"].ToString());
                    oBase.Charges13Desc__IM_Charges13Desc = dt.Rows[i]["IM_Charges13Desc"].ToString();
                    oBase.Charges13Perc__IM_Charges13Perc = dt.Rows[i]["IM_Charges13Perc"].ToString();
                    oBase.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges13Amt"].ToString());
                    oBase.Charges14Desc__IM_Charges14Desc = dt.Rows[i]["IM_Charges14Desc"].ToString();
                    oBase.Charges14Perc__IM_Charges14Perc = dt.Rows[i]["IM_Charges14Perc"].ToString();
                    oBase.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges14Amt"].ToString());
                    oBase.Charges15Desc__IM_Charges15Desc = dt.Rows[i]["IM_Charges15Desc"].ToString();
                    oBase.Charges15Perc__IM_Charges15Perc = dt.Rows[i]["IM_Charges15Perc"].ToString();
                    oBase.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges15Amt"].ToString());
                    oBase.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt06"].ToString());
                    oBase.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                    // Holds oGlobal.RoundOffSales as written by the update, not the value the
                    // invoice had before this run.
                    oBase.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dt.Rows[i]["IM_RndOffAccId"].ToString());
                    oBase.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                    
                    // All fifteen charge account ids are parsed as long without a NULL guard, so
                    // every one must hold a number.
                    oBase.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges01AccId"].ToString());
                    oBase.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges02AccId"].ToString());
                    oBase.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges03AccId"].ToString());
                    oBase.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges04AccId"].ToString());
                    oBase.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges05AccId"].ToString());
                    oBase.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges06AccId"].ToString());
                    oBase.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges07AccId"].ToString());
                    oBase.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges08AccId"].ToString());
                    oBase.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges09AccId"].ToString());
                    oBase.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges10AccId"].ToString());
                    oBase.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges11AccId"].ToString());
                    oBase.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges12AccId"].ToString());
                    oBase.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges13AccId"].ToString());
                    oBase.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges14AccId"].ToString());
                    oBase.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges15AccId"].ToString());
                                        
                    // Tax account ids 1 to 10. Ids 7, 8, 9 and 10 now equal oGlobal.CESSAcc,
                    // CGSTAcc, SGSTAcc and IGSTAcc respectively.
                    oBase.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax01AccId"].ToString());
                    oBase.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax02AccId"].ToString());
                    oBase.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax03AccId"].ToString());
                    oBase.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax04AccId"].ToString());
                    oBase.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax05AccId"].ToString());
                    oBase.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax06AccId"].ToString());
                    // Tax07AccId here was set from @CessAcc in the update.
                    oBase.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax07AccId"].ToString());
                    oBase.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax08AccId"].ToString());
                    oBase.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax09AccId"].ToString());
                    oBase.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax10AccId"].ToString());
                    
                    // The GST summary columns are guarded. A NULL leaves the property at its
                    // BaseInvoice default instead of throwing, unlike the unguarded columns above.
                    if (dt.Rows[i]["IM_GTaxable"] != null && dt.Rows[i]["IM_GTaxable"].ToString() != "")
                    {
                        oBase.GTaxable__IM_GTaxable = Convert.ToDouble(dt.Rows[i]["IM_GTaxable"].ToString());
                    }
                    if (dt.Rows[i]["IM_GIGST"] != null && dt.Rows[i]["IM_GIGST"].ToString() != "")
                    {
                        oBase.GIGST__IM_GIGST = Convert.ToDouble(dt.Rows[i]["IM_GIGST"].ToString());
                    }
                    if (dt.Rows[i]["IM_GSGST"] != null && dt.Rows[i]["IM_GSGST"].ToString() != "")
                    {
                        oBase.GSGST__IM_GSGST = Convert.ToDouble(dt.Rows[i]["IM_GSGST"].ToString());
                    }
                    if (dt.Rows[i]["IM_GCGST"] != null && dt.Rows[i]["IM_GCGST"].ToString() != "")
                    {
                        oBase.GCGST__IM_GCGST = Convert.ToDouble(dt.Rows[i]["IM_GCGST"].ToString());
                    }
                    if (dt.Rows[i]["IM_GST"] != null && dt.Rows[i]["IM_GST"].ToString() != "")
                    {
                        oBase.GST__IM_GST = Convert.ToDouble(dt.Rows[i]["IM_GST"].ToString());
                    }
                    if (dt.Rows[i]["IM_CessAmt"] != null && dt.Rows[i]["IM_CessAmt"].ToString() != "")
                    {
                        oBase.CessAmt__IM_CessAmt = Convert.ToDouble(dt.Rows[i]["IM_CessAmt"].ToString());
                    }
                    if (dt.Rows[i]["IM_GNetAmt"] != null && dt.Rows[i]["IM_GNetAmt"].ToString() != "")
                    {
                        oBase.GNetAmt__IM_GNetAmt = Convert.ToDouble(dt.Rows[i]["IM_GNetAmt"].ToString());
                    }
                    // Overwrites the round-off value set earlier from the same column when the
                    // cell has text.
                    if (dt.Rows[i]["IM_RndOff"] != null && dt.Rows[i]["IM_RndOff"].ToString() != "")
                    {
                        oBase.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                    }
                    // ReverseCharge and RndFlag are copied as raw text when present and left at
                    // their defaults when NULL.
                    if (dt.Rows[i]["IM_ReverseCharge"] != null && dt.Rows[i]["IM_ReverseCharge"].ToString() != "")
                    {
                        oBase.ReverseCharge__IM_ReverseCharge = dt.Rows[i]["IM_ReverseCharge"].ToString();
                    }
                    if (dt.Rows[i]["IM_RndFlag"] != null && dt.Rows[i]["IM_RndFlag"].ToString() != "")
                    {
                        oBase.RndFlag__IM_RndFlag = dt.Rows[i]["IM_RndFlag"].ToString();
                    }                    
                   
                    // oBase is passed by ref, so the called method may change or replace the
                    // object. The literal arguments "New", false and "Sales" are the same for
                    // every invoice. An exception thrown inside stops the loop, so count is not
                    // incremented for that invoice.
                    Save_InvoiceToVoucher_2019(ref oBase, "New", false, "Sales");
                    count++;
                }
                // The count is appended with no space. For example, 12 invoices show "Record is
                // Transfered Succesfully.12". A run with no matching invoices still shows this
                // message, ending in 0.
                MessageBox.Show("Record is Transfered Succesfully." + count);
            }
            catch (Exception ex)
            {
                // The text is built from the runtime class name, the method name found through
                // reflection, and the exception's message and source. For example: "Err ~
                // InvoiceDL ~  TransferGST_Invoice_Voucher()  :   <message> Source : <source>". It
                // is stored in the shared LogMessage field.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the exception log is written only after the user
                // closes it.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
