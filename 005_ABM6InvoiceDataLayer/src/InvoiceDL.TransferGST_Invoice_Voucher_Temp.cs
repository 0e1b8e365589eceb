/*
 * Rebuilds the sales vouchers for a comma-separated list of invoice ids. The list is first cut
 * down to tokens that parse as long integers. Existing vouchers of entry type 'I' for those
 * invoices are deleted, except where the invoice prefix is AC or SR. The matching invoice_master
 * rows are then read, each row is copied onto a new BaseInvoice, and each one is passed to
 * Save_InvoiceToVoucher_2019. The method relies on the shared fields cn, objCmp, LogMessage and
 * oGlobal of the partial class; any exception ends the run and is both shown and logged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using ABM6_Account;
using LorraTor;
using ABM6_Voucher;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// StrIds is expected as ids separated by commas, such as "12, 7,abc,,9". The method
        /// returns nothing; its results are the deleted and newly saved vouchers. It opens no
        /// transaction, so if a later row throws, the delete and the saves already made stay in
        /// place and the remaining rows are not processed.
        /// </summary>
        public void TransferGST_Invoice_Voucher_Temp(string StrIds)
         {
             try
            {                
                // Each token is trimmed and kept only if long.TryParse accepts it, so " 12,
                // 7,abc,,9" becomes "12,7,9" and only digits and a sign reach the SQL text.
                // Duplicates survive, so "5,5" stays "5,5", but IN still matches that invoice
                // once. If nothing parses, SafeIds is empty and both statements end in "in ()",
                // which MySQL rejects. Control then goes to the catch block before anything is
                // deleted.
                string SafeIds = string.Join(",", (StrIds ?? "").Split(',').Select(s => s.Trim()).Where(s => { long n; return long.TryParse(s, out n); }));

                // The shared field cn receives the connection used for the delete. It is
                // reassigned for the read below, so the two statements do not share one connection
                // object.
                cn = objCmp.ConnectForReader(2);

                // The subquery limits the delete to vouchers whose V_Id equals a listed invoice's
                // IM_Id with a prefix other than AC or SR, which is the same filter the read uses.
                // The delete runs before any save, so running the method twice on the same ids
                // does not keep the vouchers from the first run next to the new ones.
                string SQL = " delete from vouchers where V_EntryType = 'I' and V_Id in (select IM_Id from invoice_master where IM_Prefix NOT IN ('AC','SR') and IM_Id in (" + SafeIds + "));" + Environment.NewLine;
                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                cmd.ExecuteNonQuery();
            
                // The read uses the connection returned for argument 3 and replaces the reference
                // held for the delete.
                cn = objCmp.ConnectForReader(3);

                // The same ids are matched against IM_Id here and V_Id in the delete. Invoices
                // with prefix AC or SR are skipped, and the delete above leaves their vouchers.
                // Rows come back ordered by date, then invoice number, so vouchers are posted in
                // that order.
                SQL = "SELECT * FROM invoice_master WHERE IM_Prefix NOT IN ('AC','SR') AND IM_Id IN (" + SafeIds + ") ORDER BY IM_Date,IM_InvNo";


                 // Fill opens the connection if it is closed and puts it back in its earlier state
                 // afterwards, so no explicit Open is needed for the read.
                 MySqlDataAdapter da = new MySqlDataAdapter(SQL, cn);
                
                 DataTable dt = new DataTable();
                 da.Fill(dt);
                
                 // Coun goes up only after Save_InvoiceToVoucher_2019 returns without throwing, so
                 // it counts the invoices actually handed on in this run.
                 int Coun = 0;
                 int i=0;

                 // Rows are handled in the order of the query, by IM_Date and then IM_InvNo, one
                 // invoice per pass.
                 for (i = 0; i < dt.Rows.Count; i++)
                 {
                     // A fresh BaseInvoice is made for each row. Because of this, a field skipped
                     // by one of the empty checks below keeps the object's starting value and
                     // never a value from the previous invoice.
                     BaseInvoice objCust = new BaseInvoice();

                     objCust.Id__IM_Id = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                     
                     objCust.MacId__IM_MacId = int.Parse(dt.Rows[i]["IM_MacId"].ToString());
                     
                     objCust.RecordId__IM_RecId = int.Parse(dt.Rows[i]["IM_RecId"].ToString());
                     
                     objCust.UserId__IM_UserId = int.Parse(dt.Rows[i]["IM_UserId"].ToString());
                     
                       objCust.Year__IM_Year = dt.Rows[i]["IM_Year"].ToString();
                       objCust.Type__IM_Type = dt.Rows[i]["IM_Type"].ToString();
                       // The DataRow indexer returns DBNull rather than null for a NULL column, so
                       // the empty-string test is the part of this condition that skips a missing
                       // date. The date is parsed from text under the current culture, the same
                       // culture ToString used to write it.
                       if(dt.Rows[i]["IM_Date"] != null && dt.Rows[i]["IM_Date"].ToString() != "")
                       {
                           objCust.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                       }
                     
                     // Like the ids above, TaxTypeId, CustId and InvNo have no empty check, so
                     // each needs a value in every selected row.
                     objCust.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt.Rows[i]["IM_TaxTypeId"].ToString());
                     objCust.CashCredit__IM_CashCredit = dt.Rows[i]["IM_CashCredit"].ToString();
                     
                     objCust.CustomerId__IM_CustId = int.Parse(dt.Rows[i]["IM_CustId"].ToString());
                     
                     objCust.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                     objCust.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                     objCust.CustRefNo__IM_CustRefNo = dt.Rows[i]["IM_CustRefNo"].ToString();
                     objCust.Type__IM_Type = dt.Rows[i]["IM_Type"].ToString();
                     objCust.Suffix__IM_Suffix = dt.Rows[i]["IM_Suffix"].ToString();
                     objCust.Prefix__IM_Prefix = dt.Rows[i]["IM_Prefix"].ToString();
                     // IM_InvNo must fit in an int; a larger stored number throws
                     // OverflowException, and that also ends the run.
                     objCust.InvNo__IM_InvNo = int.Parse(dt.Rows[i]["IM_InvNo"].ToString());

                     objCust.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks1"].ToString();
                     
                     objCust.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt.Rows[i]["IM_SalesAccId"].ToString());

                     objCust.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks1"].ToString();
                     objCust.Remarks2__IM_Remarks2 = dt.Rows[i]["IM_Remarks2"].ToString();
                     objCust.Remarks3__IM_Remarks3 = dt.Rows[i]["IM_Remarks3"].ToString();
                     objCust.Note1__IM_Note1 = dt.Rows[i]["IM_Note1"].ToString();
                     objCust.Note2__IM_Note2 = dt.Rows[i]["IM_Note2"].ToString();
                     objCust.Note3__IM_Note3 = dt.Rows[i]["IM_Note3"].ToString();

                     objCust.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt01"].ToString());

                     // The charge and tax columns come in groups of five, each holding a
                     // description, a percentage and an amount. Descriptions and percentages stay
                     // as text, while amounts must be numeric. A TotalAmt column follows each
                     // group: charges 01-05 then TotalAmt02, taxes 01-05 then TotalAmt03, charges
                     // 06-10 then TotalAmt04, taxes 06-10 then TotalAmt05, and charges 11-15 then
                     // TotalAmt06.
                     objCust.Charges01Desc__IM_Charges01Desc = dt.Rows[i]["IM_Charges01Desc"].ToString();
                     objCust.Charges01Perc__IM_Charges01Perc = dt.Rows[i]["IM_Charges01Perc"].ToString();
                     objCust.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges01Amt"].ToString());
                     objCust.Charges02Desc__IM_Charges02Desc = dt.Rows[i]["IM_Charges02Desc"].ToString();
                     objCust.Charges02Perc__IM_Charges02Perc = dt.Rows[i]["IM_Charges02Perc"].ToString();
                     objCust.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges02Amt"].ToString());
                     objCust.Charges03Desc__IM_Charges03Desc = dt.Rows[i]["IM_Charges03Desc"].ToString();
                     objCust.Charges03Perc__IM_Charges03Perc = dt.Rows[i]["IM_Charges03Perc"].ToString();
                     objCust.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges03Amt"].ToString());
                     objCust.Charges04Desc__IM_Charges04Desc = dt.Rows[i]["IM_Charges04Desc"].ToString();
                     objCust.Charges04Perc__IM_Charges04Perc = dt.Rows[i]["IM_Charges04Perc"].ToString();
                     objCust.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges04Amt"].ToString());
                     objCust.Charges05Desc__IM_Charges05Desc = dt.Rows[i]["IM_Charges05Desc"].ToString();
                     objCust.Charges05Perc__IM_Charges05Perc = dt.Rows[i]["IM_Charges05Perc"].ToString();
                     objCust.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges05Amt"].ToString());

                     objCust.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt02"].ToString());

                     // Tax percentages are copied as text and not parsed, so any content in
                     // IM_TaxNNPerc, even an empty one, is accepted without an exception.
                     objCust.Tax01Desc__IM_Tax01Desc = dt.Rows[i]["IM_Tax01Desc"].ToString();
                     objCust.Tax01Perc__IM_Tax01Perc = dt.Rows[i]["IM_Tax01Perc"].ToString();
                     objCust.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax01Amt"].ToString());
                     objCust.Tax02Desc__IM_Tax02Desc = dt.Rows[i]["IM_Tax02Desc"].ToString();
                     objCust.Tax02Perc__IM_Tax02Perc = dt.Rows[i]["IM_Tax02Perc"].ToString();
                     objCust.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax02Amt"].ToString());
                     objCust.Tax03Des__IM_Tax03Desc = dt.Rows[i]["IM_Tax03Desc"].ToString();
                     objCust.Tax03Perc__IM_Tax03Perc = dt.Rows[i]["IM_Tax03Perc"].ToString();
                     objCust.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax03Amt"].ToString());
                     objCust.Tax04Desc__IM_Tax04Desc = dt.Rows[i]["IM_Tax04Desc"].ToString();
                     objCust.Tax04Perc__IM_Tax04Perc = dt.Rows[i]["IM_Tax04Perc"].ToString();
                     objCust.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax04Amt"].ToString());
                     objCust.Tax05Desc__IM_Tax05Desc = dt.Rows[i]["IM_Tax05Desc"].ToString();
                     objCust.Tax05Perc__IM_Tax05Perc = dt.Rows[i]["IM_Tax05Perc"].ToString();
                     objCust.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax05Amt"].ToString());

                     // TotalAmt03 follows the first five taxes in the same way TotalAmt02 follows
                     // the first five charges.
                     objCust.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt03"].ToString());

                     objCust.Charges06Desc__IM_Charges06Desc = dt.Rows[i]["IM_Charges06Desc"].ToString();
                     objCust.Charges06Perc__IM_Charges06Perc = dt.Rows[i]["IM_Charges06Perc"].ToString();
                     objCust.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges06Amt"].ToString());
                     objCust.Charges07Desc__IM_Charges07Desc = dt.Rows[i]["IM_Charges07Desc"].ToString();
                     objCust.Charges07Perc__IM_Charges07Perc = dt.Rows[i]["IM_Charges07Perc"].ToString();
                     objCust.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges07Amt"].ToString());
                     objCust.Charges08Desc__IM_Charges08Desc = dt.Rows[i]["IM_Charges08Desc"].ToString();
                     objCust.Charges08Perc__IM_Charges08Perc = dt.Rows[i]["IM_Charges08Perc"].ToString();
                     objCust.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges08Amt"].ToString());
                     objCust.Charges09Desc__IM_Charges09Desc = dt.Rows[i]["IM_Charges09Desc"].ToString();
                     objCust.Charges09Perc__IM_Charges09Perc = dt.Rows[i]["IM_Charges09Perc"].ToString();
                     objCust.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges09Amt"].ToString());
                     objCust.Charges10Desc__IM_Charges10Desc = dt.Rows[i]["IM_Charges10Desc"].ToString();
                     objCust.Charges10Perc__IM_Charges10Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                     objCust.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges10Amt"].ToString());

                     objCust.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt04"].ToString());

                     // For taxes 06-10 the description properties start with a lower-case "tax",
                     // while the percentage and amount properties use "Tax"; the names are used as
                     // declared.
                     objCust.tax06Desc__IM_Tax06Desc = dt.Rows[i]["IM_Tax06Desc"].ToString();
                     objCust.Tax06Perc__IM_Tax06Perc = dt.Rows[i]["IM_Tax06Perc"].ToString();
                     objCust.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax06Amt"].ToString());
                     objCust.tax07Desc__IM_Tax07Desc = dt.Rows[i]["IM_Tax07Desc"].ToString();
                     objCust.Tax07Perc__IM_Tax07Perc = dt.Rows[i]["IM_Tax07Perc"].ToString();
                     objCust.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax07Amt"].ToString());
                     objCust.tax08Desc__IM_Tax08Desc = dt.Rows[i]["IM_Tax08Desc"].ToString();
                     objCust.Tax08Perc__IM_Tax08Perc = dt.Rows[i]["IM_Tax08Perc"].ToString();
                     objCust.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax08Amt"].ToString());
                     objCust.tax09Desc__IM_Tax09Desc = dt.Rows[i]["IM_Tax09Desc"].ToString();
                     objCust.Tax09Perc__IM_Tax09Perc = dt.Rows[i]["IM_Tax09Perc"].ToString();
                     objCust.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax09Amt"].ToString());
                     objCust.tax10Desc__IM_Tax10Desc = dt.Rows[i]["IM_Tax10Desc"].ToString();
                     objCust.Tax10Perc__IM_Tax10Perc = dt.Rows[i]["IM_Tax10Perc"].ToString();
                     objCust.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax10Amt"].ToString());

                     objCust.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt05"].ToString());

                     // The last charge group, 11-15, is read the same way as the earlier ones and
                     // is followed by TotalAmt06.
                     objCust.Charges11Desc__IM_Charges11Desc = dt.Rows[i]["IM_Charges11Desc"].ToString();
                     objCust.Charges11Perc__IM_Charges11Perc = dt.Rows[i]["IM_Charges11Perc"].ToString();
                     objCust.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges11Amt"].ToString());
                     objCust.Charges12Desc__IM_Charges12Desc = dt.Rows[i]["IM_Charges12Desc"].ToString();
                     objCust.Charges12Perc__IM_Charges12Perc = dt.Rows[i]["IM_Charges12Perc"].ToString();
                     objCust.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges12Amt"].ToString());
                     objCust.Charges13Desc__IM_Charges13Desc = dt.Rows[i]["IM_Charges13Desc"].ToString();
                     objCust.Charges13Perc__IM_Charges13Perc = dt.Rows[i]["IM_Charges13Perc"].ToString();
                     objCust.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges13Amt"].ToString());
                     objCust.Charges14Desc__IM_Charges14Desc = dt.Rows[i]["IM_Charges14Desc"].ToString();
                     objCust.Charges14Perc__IM_Charges14Perc = dt.Rows[i]["IM_Charges14Perc"].ToString();
                     objCust.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges14Amt"].ToString());
                     objCust.Charges15Desc__IM_Charges15Desc = dt.Rows[i]["IM_Charges15Desc"].ToString();
                     objCust.Charges15Perc__IM_Charges15Perc = dt.Rows[i]["IM_Charges15Perc"].ToString();
                     objCust.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges15Amt"].ToString());

                     objCust.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt06"].ToString());

                     // An empty IM_RndOff is skipped here; the guarded read further down repeats
                     // the same check.
                     if (dt.Rows[i]["IM_RndOff"].ToString() != "") objCust.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());

                     // Unlike IM_RndOff, the round-off account id has no empty check, so a NULL
                     // there throws even when the round-off amount itself is empty.
                     objCust.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dt.Rows[i]["IM_RndOffAccId"].ToString());


                     objCust.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());


                     // All fifteen charge account ids and all ten tax account ids are read without
                     // an empty check. An invoice therefore needs a numeric value in each of these
                     // columns, even for charges or taxes it does not use, or the run stops at
                     // that row.
                     objCust.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges01AccId"].ToString());
                     objCust.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges02AccId"].ToString());
                     objCust.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges03AccId"].ToString());
                     objCust.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges04AccId"].ToString());
                     objCust.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges05AccId"].ToString());
                     objCust.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges06AccId"].ToString());
                     objCust.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges07AccId"].ToString());
                     objCust.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges08AccId"].ToString());
                     objCust.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges09AccId"].ToString());
                     objCust.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges10AccId"].ToString());
                     objCust.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges11AccId"].ToString());
                     objCust.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges12AccId"].ToString());
                     objCust.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges13AccId"].ToString());
                     objCust.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges14AccId"].ToString());
                     objCust.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dt.Rows[i]["IM_Charges15AccId"].ToString());
                     objCust.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax01AccId"].ToString());
                     objCust.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax02AccId"].ToString());
                     objCust.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax03AccId"].ToString());
                     objCust.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax04AccId"].ToString());
                     objCust.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax05AccId"].ToString());
                     objCust.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax06AccId"].ToString());
                     objCust.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax07AccId"].ToString());
                     objCust.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax08AccId"].ToString());
                     objCust.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax09AccId"].ToString());
                     objCust.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax10AccId"].ToString());

                     // The GST totals below are all optional. Each one is parsed only when its
                     // text is not empty, and it otherwise keeps the starting value of the new
                     // BaseInvoice.
                     if (dt.Rows[i]["IM_GTaxable"] != null && dt.Rows[i]["IM_GTaxable"].ToString() != "")
                     {
                         objCust.GTaxable__IM_GTaxable = Convert.ToDouble(dt.Rows[i]["IM_GTaxable"].ToString());
                     }

                     if (dt.Rows[i]["IM_GIGST"] != null && dt.Rows[i]["IM_GIGST"].ToString() != "")
                     {
                         objCust.GIGST__IM_GIGST = Convert.ToDouble(dt.Rows[i]["IM_GIGST"].ToString());
                     }

                    
                     if (dt.Rows[i]["IM_GSGST"] != null && dt.Rows[i]["IM_GSGST"].ToString() != "")
                     {
                         objCust.GSGST__IM_GSGST = Convert.ToDouble(dt.Rows[i]["IM_GSGST"].ToString());
                     }

                     if (dt.Rows[i]["IM_GCGST"] != null && dt.Rows[i]["IM_GCGST"].ToString() != "")
                     {
                         objCust.GCGST__IM_GCGST = Convert.ToDouble(dt.Rows[i]["IM_GCGST"].ToString());
                     }

                     if (dt.Rows[i]["IM_GST"] != null && dt.Rows[i]["IM_GST"].ToString() != "")
                     {
                         objCust.GST__IM_GST = Convert.ToDouble(dt.Rows[i]["IM_GST"].ToString());
                     }

                    
                     // The cess amount follows the same optional pattern, so invoices without cess
                     // can carry NULL here without ending the run.
                     if (dt.Rows[i]["IM_CessAmt"] != null && dt.Rows[i]["IM_CessAmt"].ToString() != "")
                     {
                         objCust.CessAmt__IM_CessAmt = Convert.ToDouble(dt.Rows[i]["IM_CessAmt"].ToString());
                     }

                     if (dt.Rows[i]["IM_GNetAmt"] != null && dt.Rows[i]["IM_GNetAmt"].ToString() != "")
                     {
                         objCust.GNetAmt__IM_GNetAmt = Convert.ToDouble(dt.Rows[i]["IM_GNetAmt"].ToString());
                     }

                     // This repeats the round-off read with an empty check.
                     if (dt.Rows[i]["IM_RndOff"] != null && dt.Rows[i]["IM_RndOff"].ToString() != "")
                     {
                         objCust.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                     }

                     // The reverse-charge and rounding flags are copied as text only when they are
                     // not empty. No check is made on what the text contains.
                     if (dt.Rows[i]["IM_ReverseCharge"] != null && dt.Rows[i]["IM_ReverseCharge"].ToString() != "")
                     {
                         objCust.ReverseCharge__IM_ReverseCharge = dt.Rows[i]["IM_ReverseCharge"].ToString();
                     }

                     if (dt.Rows[i]["IM_RndFlag"] != null && dt.Rows[i]["IM_RndFlag"].ToString() != "")
                     {
                         objCust.RndFlag__IM_RndFlag = dt.Rows[i]["IM_RndFlag"].ToString();
                     }

                     // Each invoice is saved on its own call, with "New", false and "Sales" passed
                     // the same way for every row. objCust is passed by ref, so the called method
                     // may replace the reference; this loop does not read it again.
                     Save_InvoiceToVoucher_2019(ref objCust, "New", false,"Sales");
                     
                     Coun++;
                   
                }

                             
            }
            catch (Exception ex)
            {
                // The message takes the form "Err ~ InvoiceDL ~
                // TransferGST_Invoice_Voucher_Temp()  :   <message> Source : <source>". The class
                // part comes from the runtime type, so a subclass would show its own name there.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                
                // MessageBox.Show blocks until the user closes the box, so the log entry below is
                // written only after that.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                
                // The same text is shown and logged, and the exception is not rethrown, so the
                // caller gets no signal that the transfer stopped part way.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
