/*
 * Rebuilds the vouchers of sales invoices from the rows of invoice_master. It deletes the vouchers
 * with entry type 'I', then loads the matching current-year invoice rows into a DataTable in one
 * read. It copies each row column by column into a new BaseInvoice and hands it to
 * Save_InvoiceToVoucher_Transport. The method shares the cn, LogMessage, objCmp and oGlobal
 * members with the rest of the partial class, and it replaces cn twice during the run. A message
 * box then shows either the count of re-posted invoices or the error.
 */
using System;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;
using ABM6_Account.DataLayer;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Transfer old version Invoice Data to Voucher
        /// <summary>
        /// Rebuilds the sales-invoice vouchers. An InvoiceId above zero limits the work to that one
        /// invoice. Zero or less deletes every voucher with entry type 'I' and re-posts every
        /// current-year invoice. Errors are shown and logged, never rethrown, so the caller cannot
        /// tell success from failure.
        /// </summary>
        public void TransferGST_Invoice_Voucher_Transport(long InvoiceId)
        {
            // One try block covers the delete, the read and every save. The first exception
            // anywhere ends the whole run and jumps to the catch at the end.
            try
            {
                // cn is a member of the class, not a local, so this assignment replaces whatever
                // connection it held. After a normal run it holds the connection from the second
                // call below.
                cn = objCmp.ConnectForReader(2);
                // The delete runs before any invoice is read, so the re-post below does not post a
                // second voucher next to an old one. If a later step throws, the deleted vouchers
                // are not restored here.
                string sSql = " Delete  from vouchers where   V_EntryType = 'I'  " + Environment.NewLine;
                // Any value of zero or below takes the all-invoices path, so a negative id behaves
                // like zero.
                if (InvoiceId > 0)
                {
                    // The single-invoice delete matches V_Id against the invoice id, so this
                    // relies on an invoice's vouchers carrying its IM_Id as V_Id.
                    sSql = sSql + " and V_Id = @V_Id";
                }
                // The command is bound to the connection cn holds at this moment. It keeps that
                // connection after cn is reassigned below.
                MySqlCommand objCmdDelete = new MySqlCommand(sSql, cn);
                // This test matches the one that appended the V_Id filter. The placeholder in the
                // SQL and its value are therefore added together or not at all.
                if (InvoiceId > 0)
                {
                    // The invoice id travels as a parameter value and is not joined into the SQL
                    // text.
                    objCmdDelete.Parameters.AddWithValue("@V_Id", InvoiceId);
                }
                // The number of deleted rows that ExecuteNonQuery returns is discarded, so the run
                // never reports how many old vouchers were removed.
                objCmdDelete.ExecuteNonQuery();
                // The invoice read runs on the connection returned for argument 3, from a separate
                // call to the delete's. The delete command above is not used again.
                cn = objCmp.ConnectForReader(3);
                // Rows with prefix 'AC' or 'SR' are never re-posted by this method.
                sSql = " select * from invoice_master where IM_Prefix not in ('AC','SR')   and IM_Year = @IM_Year ";
                // This is the same rule as for the delete: an id above zero narrows the read to
                // that single invoice row.
                if (InvoiceId > 0)
                {
                    // IM_Id is the value the delete matched against V_Id. With a single id, the
                    // removed vouchers and the re-posted invoice belong to the same invoice only
                    // when that row also passes the prefix and year filters. Otherwise its
                    // vouchers are gone and nothing is saved in their place.
                    sSql = sSql + " and IM_Id = @IM_Id";
                }
                // Invoices are posted in date order, then by invoice number, so vouchers are
                // rebuilt in the same sequence the invoices were raised.
                sSql = sSql + "  order by IM_Date,IM_InvNo ";
                // When the connection is closed, the adapter's Fill opens it itself and closes it
                // again afterwards. An already open connection is left open.
                MySqlDataAdapter objCmdInv = new MySqlDataAdapter(sSql, cn);
                // Only invoices of objCmp.CurrentYear are reloaded, so a single InvoiceId from
                // another year gets its vouchers deleted above but finds no row here to re-post.
                objCmdInv.SelectCommand.Parameters.AddWithValue("@IM_Year", objCmp.CurrentYear);
                // This is the same id test as above, so the IM_Id placeholder has a value whenever
                // it appears in the SQL.
                if (InvoiceId > 0)
                {
                    // Both values are named parameters, so the order in which they are added does
                    // not matter.
                    objCmdInv.SelectCommand.Parameters.AddWithValue("@IM_Id", InvoiceId);
                }
                // The table takes its columns from select *. Each name looked up below must exist
                // in invoice_master, or the lookup throws and ends the run.
                DataTable dtbl = new DataTable();
                // The whole result set is loaded into memory before posting starts, so inserting
                // vouchers does not disturb an open reader on this connection.
                objCmdInv.Fill(dtbl);
                // TransCount starts at zero, so a run that finds no invoices still shows the
                // message, ending in 0.
                int TransCount = 0;
                // Rows are taken in the order the query returned them, and each one is saved
                // before the next row is copied.
                for (int i = 0; i < dtbl.Rows.Count; i++)
                {
                    // A new BaseInvoice for each row means no value carries over from the previous
                    // invoice. The guarded columns below rely on this when they fall back to the
                    // object's starting values.
                    BaseInvoice objInv = new BaseInvoice();
                    // These conversions have no NULL guard. A NULL column reads as an empty string
                    // and makes the parse throw. That ends the loop, so invoices before it stay
                    // posted and those after it are not posted.
                    objInv.Id__IM_Id = Convert.ToInt64(dtbl.Rows[i]["IM_Id"].ToString());
                    // int.Parse accepts only whole numbers that fit an int. A value with a decimal
                    // part, or one above int.MaxValue, throws and stops the run.
                    objInv.MacId__IM_MacId = int.Parse(dtbl.Rows[i]["IM_MacId"].ToString());
                    // RecordId and UserId have the same rule as MacId: they must be whole numbers
                    // within the int range.
                    objInv.RecordId__IM_RecId = int.Parse(dtbl.Rows[i]["IM_RecId"].ToString());
                    objInv.UserId__IM_UserId = int.Parse(dtbl.Rows[i]["IM_UserId"].ToString());
                    // The year is copied as text, exactly as the row renders it.
                    objInv.Year__IM_Year = dtbl.Rows[i]["IM_Year"].ToString();
                    objInv.Type__IM_Type = dtbl.Rows[i]["IM_Type"].ToString();
                    // An empty date leaves Date__IM_Date at the value the new BaseInvoice starts
                    // with, and the invoice is still posted.
                    if ((dtbl.Rows[i]["IM_Date"] != null) && (dtbl.Rows[i]["IM_Date"].ToString() != ""))
                    {
                        // The value goes through its text form before Convert.ToDateTime parses
                        // it, so the parse follows the current culture's date format.
                        objInv.Date__IM_Date = Convert.ToDateTime(dtbl.Rows[i]["IM_Date"].ToString());
                    }
                    // Convert.ToInt32 on a string behaves like int.Parse here. Empty text or a
                    // fractional value throws.
                    objInv.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dtbl.Rows[i]["IM_TaxTypeId"].ToString());
                    // The cash or credit marker is copied as text, and its value is not checked.
                    objInv.CashCredit__IM_CashCredit = dtbl.Rows[i]["IM_CashCredit"].ToString();
                    // Of the party columns, only the customer id is read. SuppId, PartyId and
                    // AgentId are not set in this method, so they keep their starting values when
                    // the invoice is saved.
                    objInv.CustomerId__IM_CustId = int.Parse(dtbl.Rows[i]["IM_CustId"].ToString());
                    objInv.BillAmt__IM_BillAmt = Convert.ToDouble(dtbl.Rows[i]["IM_BillAmt"].ToString());
                    // InvoiceNumber takes the text in IM_InvoiceNo, while InvNo below takes the
                    // numeric IM_InvNo, which is the second sort key of the select.
                    objInv.InvoiceNumber__IM_InvoiceNo = dtbl.Rows[i]["IM_InvoiceNo"].ToString();
                    // Reference, suffix, prefix, remarks and notes are plain text copies. A NULL
                    // column becomes an empty string, not an error.
                    objInv.CustRefNo__IM_CustRefNo = dtbl.Rows[i]["IM_CustRefNo"].ToString();
                    objInv.Type__IM_Type = dtbl.Rows[i]["IM_Type"].ToString();
                    objInv.Suffix__IM_Suffix = dtbl.Rows[i]["IM_Suffix"].ToString();
                    // The prefix read here is never AC or SR, because the select excludes both.
                    objInv.Prefix__IM_Prefix = dtbl.Rows[i]["IM_Prefix"].ToString();
                    objInv.InvNo__IM_InvNo = int.Parse(dtbl.Rows[i]["IM_InvNo"].ToString());
                    objInv.Remarks1__IM_Remarks1 = dtbl.Rows[i]["IM_Remarks1"].ToString();
                    // SalesAccId goes through Convert.ToInt32, while the charge, tax and round-off
                    // account ids below use Convert.ToInt64. Only this account id is therefore
                    // limited to the int range.
                    objInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtbl.Rows[i]["IM_SalesAccId"].ToString());
                    objInv.Remarks1__IM_Remarks1 = dtbl.Rows[i]["IM_Remarks1"].ToString();
                    objInv.Remarks2__IM_Remarks2 = dtbl.Rows[i]["IM_Remarks2"].ToString();
                    objInv.Remarks3__IM_Remarks3 = dtbl.Rows[i]["IM_Remarks3"].ToString();
                    objInv.Note1__IM_Note1 = dtbl.Rows[i]["IM_Note1"].ToString();
                    objInv.Note2__IM_Note2 = dtbl.Rows[i]["IM_Note2"].ToString();
                    objInv.Note3__IM_Note3 = dtbl.Rows[i]["IM_Note3"].ToString();
                    // The amounts are read in a fixed order: TotalAmt01, charges 01 to 05,
                    // TotalAmt02, taxes 01 to 05, TotalAmt03, charges 06 to 10, TotalAmt04, taxes
                    // 06 to 10, TotalAmt05, charges 11 to 15, then TotalAmt06.
                    objInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt01"].ToString());
                    // A slot's description and percentage are text, so an unused slot copies as
                    // empty strings without throwing. Only its amount must parse.
                    objInv.Charges01Desc__IM_Charges01Desc = dtbl.Rows[i]["IM_Charges01Desc"].ToString();
                    // Percentages are carried as text. Only the amounts are parsed to double.
                    objInv.Charges01Perc__IM_Charges01Perc = dtbl.Rows[i]["IM_Charges01Perc"].ToString();
                    objInv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges01Amt"].ToString());
                    objInv.Charges02Desc__IM_Charges02Desc = dtbl.Rows[i]["IM_Charges02Desc"].ToString();
                    objInv.Charges02Perc__IM_Charges02Perc = dtbl.Rows[i]["IM_Charges02Perc"].ToString();
                    objInv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges02Amt"].ToString());
                    objInv.Charges03Desc__IM_Charges03Desc = dtbl.Rows[i]["IM_Charges03Desc"].ToString();
                    objInv.Charges03Perc__IM_Charges03Perc = dtbl.Rows[i]["IM_Charges03Perc"].ToString();
                    objInv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges03Amt"].ToString());
                    objInv.Charges04Desc__IM_Charges04Desc = dtbl.Rows[i]["IM_Charges04Desc"].ToString();
                    objInv.Charges04Perc__IM_Charges04Perc = dtbl.Rows[i]["IM_Charges04Perc"].ToString();
                    objInv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges04Amt"].ToString());
                    objInv.Charges05Desc__IM_Charges05Desc = dtbl.Rows[i]["IM_Charges05Desc"].ToString();
                    objInv.Charges05Perc__IM_Charges05Perc = dtbl.Rows[i]["IM_Charges05Perc"].ToString();
                    objInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges05Amt"].ToString());
                    // TotalAmt02 is taken as stored. Nothing here recomputes it from the charge
                    // amounts read before it.
                    objInv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt02"].ToString());
                    objInv.Tax01Desc__IM_Tax01Desc = dtbl.Rows[i]["IM_Tax01Desc"].ToString();
                    objInv.Tax01Perc__IM_Tax01Perc = dtbl.Rows[i]["IM_Tax01Perc"].ToString();
                    objInv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax01Amt"].ToString());
                    objInv.Tax02Desc__IM_Tax02Desc = dtbl.Rows[i]["IM_Tax02Desc"].ToString();
                    objInv.Tax02Perc__IM_Tax02Perc = dtbl.Rows[i]["IM_Tax02Perc"].ToString();
                    objInv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax02Amt"].ToString());
                    objInv.Tax03Des__IM_Tax03Desc = dtbl.Rows[i]["IM_Tax03Desc"].ToString();
                    objInv.Tax03Perc__IM_Tax03Perc = dtbl.Rows[i]["IM_Tax03Perc"].ToString();
                    objInv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax03Amt"].ToString());
                    objInv.Tax04Desc__IM_Tax04Desc = dtbl.Rows[i]["IM_Tax04Desc"].ToString();
                    objInv.Tax04Perc__IM_Tax04Perc = dtbl.Rows[i]["IM_Tax04Perc"].ToString();
                    objInv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax04Amt"].ToString());
                    objInv.Tax05Desc__IM_Tax05Desc = dtbl.Rows[i]["IM_Tax05Desc"].ToString();
                    objInv.Tax05Perc__IM_Tax05Perc = dtbl.Rows[i]["IM_Tax05Perc"].ToString();
                    objInv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax05Amt"].ToString());
                    objInv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt03"].ToString());
                    objInv.Charges06Desc__IM_Charges06Desc = dtbl.Rows[i]["IM_Charges06Desc"].ToString();
                    objInv.Charges06Perc__IM_Charges06Perc = dtbl.Rows[i]["IM_Charges06Perc"].ToString();
                    objInv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges06Amt"].ToString());
                    objInv.Charges07Desc__IM_Charges07Desc = dtbl.Rows[i]["IM_Charges07Desc"].ToString();
                    objInv.Charges07Perc__IM_Charges07Perc = dtbl.Rows[i]["IM_Charges07Perc"].ToString();
                    objInv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges07Amt"].ToString());
                    objInv.Charges08Desc__IM_Charges08Desc = dtbl.Rows[i]["IM_Charges08Desc"].ToString();
                    objInv.Charges08Perc__IM_Charges08Perc = dtbl.Rows[i]["IM_Charges08Perc"].ToString();
                    objInv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges08Amt"].ToString());
                    objInv.Charges09Desc__IM_Charges09Desc = dtbl.Rows[i]["IM_Charges09Desc"].ToString();
                    objInv.Charges09Perc__IM_Charges09Perc = dtbl.Rows[i]["IM_Charges09Perc"].ToString();
                    objInv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges09Amt"].ToString());
                    objInv.Charges10Desc__IM_Charges10Desc = dtbl.Rows[i]["IM_Charges10Desc"].ToString();
                    objInv.Charges10Perc__IM_Charges10Perc = dtbl.Rows[i]["IM_Charges10Perc"].ToString();
                    objInv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges10Amt"].ToString());
                    objInv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt04"].ToString());
                    objInv.tax06Desc__IM_Tax06Desc = dtbl.Rows[i]["IM_Tax06Desc"].ToString();
                    objInv.Tax06Perc__IM_Tax06Perc = dtbl.Rows[i]["IM_Tax06Perc"].ToString();
                    objInv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax06Amt"].ToString());
                    objInv.tax07Desc__IM_Tax07Desc = dtbl.Rows[i]["IM_Tax07Desc"].ToString();
                    objInv.Tax07Perc__IM_Tax07Perc = dtbl.Rows[i]["IM_Tax07Perc"].ToString();
                    objInv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax07Amt"].ToString());
                    objInv.tax08Desc__IM_Tax08Desc = dtbl.Rows[i]["IM_Tax08Desc"].ToString();
                    objInv.Tax08Perc__IM_Tax08Perc = dtbl.Rows[i]["IM_Tax08Perc"].ToString();
                    objInv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax08Amt"].ToString());
                    objInv.tax09Desc__IM_Tax09Desc = dtbl.Rows[i]["IM_Tax09Desc"].ToString();
                    objInv.Tax09Perc__IM_Tax09Perc = dtbl.Rows[i]["IM_Tax09Perc"].ToString();
                    objInv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax09Amt"].ToString());
                    objInv.tax10Desc__IM_Tax10Desc = dtbl.Rows[i]["IM_Tax10Desc"].ToString();
                    objInv.Tax10Perc__IM_Tax10Perc = dtbl.Rows[i]["IM_Tax10Perc"].ToString();
                    objInv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax10Amt"].ToString());
                    objInv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt05"].ToString());
                    objInv.Charges11Desc__IM_Charges11Desc = dtbl.Rows[i]["IM_Charges11Desc"].ToString();
                    objInv.Charges11Perc__IM_Charges11Perc = dtbl.Rows[i]["IM_Charges11Perc"].ToString();
                    objInv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges11Amt"].ToString());
                    objInv.Charges12Desc__IM_Charges12Desc = dtbl.Rows[i]["IM_Charges12Desc"].ToString();
                    objInv.Charges12Perc__IM_Charges12Perc = dtbl.Rows[i]["IM_Charges12Perc"].ToString();
                    objInv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges12Amt"].ToString());
                    objInv.Charges13Desc__IM_Charges13Desc = dtbl.Rows[i]["IM_Charges13Desc"].ToString();
                    objInv.Charges13Perc__IM_Charges13Perc = dtbl.Rows[i]["IM_Charges13Perc"].ToString();
                    objInv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges13Amt"].ToString());
                    objInv.Charges14Desc__IM_Charges14Desc = dtbl.Rows[i]["IM_Charges14Desc"].ToString();
                    objInv.Charges14Perc__IM_Charges14Perc = dtbl.Rows[i]["IM_Charges14Perc"].ToString();
                    objInv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges14Amt"].ToString());
                    objInv.Charges15Desc__IM_Charges15Desc = dtbl.Rows[i]["IM_Charges15Desc"].ToString();
                    objInv.Charges15Perc__IM_Charges15Perc = dtbl.Rows[i]["IM_Charges15Perc"].ToString();
                    objInv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges15Amt"].ToString());
                    objInv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt06"].ToString());
                    // Apart from IM_Date, IM_RndOff is the only column before the account ids that
                    // is checked for empty text. When it is empty, RoundOff keeps its starting
                    // value.
                    if ((dtbl.Rows[i]["IM_RndOff"] != null) && (dtbl.Rows[i]["IM_RndOff"].ToString() != ""))
                    {
                        objInv.RoundOff__IM_RndOff = Convert.ToDouble(dtbl.Rows[i]["IM_RndOff"].ToString());
                    }
                    // The round-off account id has no such check. An empty IM_RndOffAccId throws
                    // even when the round-off amount itself was empty.
                    objInv.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dtbl.Rows[i]["IM_RndOffAccId"].ToString());
                    objInv.BillAmt__IM_BillAmt = Convert.ToDouble(dtbl.Rows[i]["IM_BillAmt"].ToString());
                    // Each of the fifteen charge slots and ten tax slots carries its own account
                    // id, read next to its amount, so each amount can be posted against its own
                    // account.
                    objInv.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges01AccId"].ToString());
                    objInv.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges02AccId"].ToString());
                    objInv.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges03AccId"].ToString());
                    objInv.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges04AccId"].ToString());
                    objInv.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges05AccId"].ToString());
                    objInv.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges06AccId"].ToString());
                    objInv.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges07AccId"].ToString());
                    objInv.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges08AccId"].ToString());
                    objInv.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges09AccId"].ToString());
                    objInv.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges10AccId"].ToString());
                    objInv.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges11AccId"].ToString());
                    objInv.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges12AccId"].ToString());
                    objInv.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges13AccId"].ToString());
                    objInv.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges14AccId"].ToString());
                    objInv.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges15AccId"].ToString());
                    // The tax account ids are read in slot order 01 to 10, the same order as the
                    // tax amounts above.
                    objInv.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax01AccId"].ToString());
                    objInv.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax02AccId"].ToString());
                    objInv.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax03AccId"].ToString());
                    objInv.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax04AccId"].ToString());
                    objInv.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax05AccId"].ToString());
                    objInv.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax06AccId"].ToString());
                    objInv.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax07AccId"].ToString());
                    objInv.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax08AccId"].ToString());
                    objInv.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax09AccId"].ToString());
                    objInv.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax10AccId"].ToString());
                    // The GST totals, cess, net amount, reverse-charge flag and round-off flag are
                    // optional. An empty or NULL column leaves the property at its starting value
                    // instead of throwing.
                    if ((dtbl.Rows[i]["IM_GTaxable"] != null) && (dtbl.Rows[i]["IM_GTaxable"].ToString() != ""))
                    {
                        objInv.GTaxable__IM_GTaxable = Convert.ToDouble(dtbl.Rows[i]["IM_GTaxable"].ToString());
                    }
                    // The IGST, SGST and CGST amounts are each set on their own, so a row may fill
                    // any mix of them and leave the rest at their starting values.
                    if ((dtbl.Rows[i]["IM_GIGST"] != null) && (dtbl.Rows[i]["IM_GIGST"].ToString() != ""))
                    {
                        objInv.GIGST__IM_GIGST = Convert.ToDouble(dtbl.Rows[i]["IM_GIGST"].ToString());
                    }
                    if ((dtbl.Rows[i]["IM_GSGST"] != null) && (dtbl.Rows[i]["IM_GSGST"].ToString() != ""))
                    {
                        objInv.GSGST__IM_GSGST = Convert.ToDouble(dtbl.Rows[i]["IM_GSGST"].ToString());
                    }
                    if ((dtbl.Rows[i]["IM_GCGST"] != null) && (dtbl.Rows[i]["IM_GCGST"].ToString() != ""))
                    {
                        objInv.GCGST__IM_GCGST = Convert.ToDouble(dtbl.Rows[i]["IM_GCGST"].ToString());
                    }
                    if ((dtbl.Rows[i]["IM_GST"] != null) && (dtbl.Rows[i]["IM_GST"].ToString() != ""))
                    {
                        // GST is copied from its own column and is not derived here from the three
                        // parts above.
                        objInv.GST__IM_GST = Convert.ToDouble(dtbl.Rows[i]["IM_GST"].ToString());
                    }
                    if ((dtbl.Rows[i]["IM_CessAmt"] != null) && (dtbl.Rows[i]["IM_CessAmt"].ToString() != ""))
                    {
                        objInv.CessAmt__IM_CessAmt = Convert.ToDouble(dtbl.Rows[i]["IM_CessAmt"].ToString());
                    }
                    if ((dtbl.Rows[i]["IM_GNetAmt"] != null) && (dtbl.Rows[i]["IM_GNetAmt"].ToString() != ""))
                    {
                        objInv.GNetAmt__IM_GNetAmt = Convert.ToDouble(dtbl.Rows[i]["IM_GNetAmt"].ToString());
                    }
                    if ((dtbl.Rows[i]["IM_RndOff"] != null) && (dtbl.Rows[i]["IM_RndOff"].ToString() != ""))
                    {
                        objInv.RoundOff__IM_RndOff = Convert.ToDouble(dtbl.Rows[i]["IM_RndOff"].ToString());
                    }

                    if ((dtbl.Rows[i]["IM_ReverseCharge"] != null) && (dtbl.Rows[i]["IM_ReverseCharge"].ToString() != ""))
                    {
                        // The reverse-charge flag is kept as text, and no check limits it to
                        // particular values.
                        objInv.ReverseCharge__IM_ReverseCharge = dtbl.Rows[i]["IM_ReverseCharge"].ToString();
                    }

                    if ((dtbl.Rows[i]["IM_RndFlag"] != null) && (dtbl.Rows[i]["IM_RndFlag"].ToString() != ""))
                    {
                        // The round-off flag is the last property set before the save, and it is
                        // copied as text.
                        objInv.RndFlag__IM_RndFlag = dtbl.Rows[i]["IM_RndFlag"].ToString();
                    }
                    // Every invoice is saved as "New", because its earlier vouchers were removed
                    // by the delete above.
                    Save_InvoiceToVoucher_Transport(ref objInv,"New", false, "Sales");
                    // The count only goes up after the save returns, so it is the number of
                    // invoices re-posted. It is not the number of voucher rows written.
                    TransCount = TransCount + 1;
                }
                // The count is appended straight after the text with no space, for example
                // "...Succesfully.12". The message box blocks the loop's caller until it is
                // closed.
                System.Windows.Forms.MessageBox.Show("Record is Transfered Succesfully." + TransCount.ToString());
            }
            catch (Exception Ex)
            {
                // The log line holds the class name, the method name, the exception message and
                // its source. With these, a failed run can be traced even though no count is
                // reported.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The message box is modal, so the log entry below is written only after the user
                // closes it. The text also stays in the LogMessage member after the method
                // returns.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                // The log receives the same text that was shown. If this write throws, the
                // exception leaves the method, because nothing catches it here.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
