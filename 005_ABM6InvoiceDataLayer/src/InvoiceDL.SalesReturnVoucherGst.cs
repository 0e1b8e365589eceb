/*
 * Rebuilds the ledger vouchers for sales-return invoices whose IM_TaxTypeId is 10, and saves
 * single vouchers for the invoice layer's other posting paths. TransferGST_SalesReturn_Voucher
 * starts by deleting the existing 'SR' vouchers of those invoices. It then writes the round-off,
 * CESS, CGST, SGST and IGST account ids held in oGlobal into their invoice_master rows, reloads
 * each row into a BaseInvoice and passes it to Save_SalesReturnToVoucher_WithCharges. The Insert_*
 * helpers mark a Voucher as "New", save it through ObjAmiDL and refresh opening and closing
 * balances through UpdateOP; the sales variants also swap its debit/credit sign and set its serial
 * number and account. Each method catches its own exceptions, shows them in a MessageBox and
 * writes them to the exception log, so no exception reaches the caller.
 */
using ABM6_Voucher;
using MySql.Data.MySqlClient;
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using ABM6_Account;

namespace ABM6_Invoice.DataLayer
    {
    public partial class InvoiceDL
        {
        #region Others

        /// <summary>
        /// Runs as one pass with no parameters and no return value; its results show only in the
        /// vouchers and invoice_master tables and in the count displayed at the end. The steps must
        /// stay in this order: the account ids are written before the rows are read, so each
        /// BaseInvoice carries the updated ids into the voucher save.
        /// </summary>
        public void TransferGST_SalesReturn_Voucher()
            {
            try
                {
                // Opens the connection for the delete-and-update command; cn is a class member,
                // not a local, and is reassigned below for the read.
                cn = objCmp.ConnectForReader(2);

                //Remove old return vouchers and assign GST accounts
                string Cmdstr = " Delete  from vouchers where   V_EntryType = 'SR' and V_Id in ( select IM_Id from invoice_master where IM_Prefix in ('SR') and IM_TaxTypeId = 10 ) ;" + Environment.NewLine +
                                " update invoice_master set IM_RndOffAccId  = " + oGlobal.RoundOffSales +
                                " ,IM_Tax07AccId  = " + oGlobal.CESSAcc +
                                " ,IM_Tax08AccId  = " + oGlobal.CGSTAcc +
                                " ,IM_Tax09AccId  = " + oGlobal.SGSTAcc +
                                " ,IM_Tax10AccId  = " + oGlobal.IGSTAcc +
                                " where IM_TaxTypeId = 10;";
                // Both statements run as one command. The DELETE removes vouchers of entry type
                // 'SR' whose V_Id matches the IM_Id of an 'SR' invoice with tax type 10. The
                // UPDATE stamps the oGlobal account ids on every invoice with tax type 10, not
                // only the 'SR' ones. The ids are concatenated into the SQL as text, so each
                // oGlobal value must render as a number for the statement to parse.
                MySqlCommand _Cmd = new MySqlCommand(Cmdstr, cn);
                // If this command throws, control goes straight to the catch and nothing is read
                // or saved; if it succeeds, the old vouchers stay deleted even when a later
                // invoice fails.
                _Cmd.ExecuteNonQuery();

                //select transaction
                cn = objCmp.ConnectForReader(3);

                // Only 'SR' invoices with tax type 10 are read, ordered by date and then invoice
                // number, and vouchers are saved in that order; two invoices on the same day with
                // IM_InvNo 7 and 3 are saved 3 first.
                Cmdstr = " select * from invoice_master where IM_Prefix in ('SR')   and IM_TaxTypeId = 10 order by IM_Date,IM_InvNo";
                MySqlDataAdapter _Adap = new MySqlDataAdapter(Cmdstr, cn);
                DataTable dtbl = new DataTable();
                // The whole result set is loaded into memory before any voucher is saved, so rows
                // written by the loop do not change what it iterates over.
                _Adap.Fill(dtbl);
                // Counts the invoices handed to the voucher save, for the final message.
                int RecCount = 0;
                for (int i = 0; i < dtbl.Rows.Count; i++)
                    {
                    // A new BaseInvoice for each row keeps values from the previous invoice out of
                    // the guarded fields below, which keep their defaults when the column is
                    // empty.
                    BaseInvoice oItem = new BaseInvoice();

                    #region Assign Values

                    oItem.Id__IM_Id = Convert.ToInt64(dtbl.Rows[i]["IM_Id"].ToString());
                    oItem.MacId__IM_MacId = int.Parse(dtbl.Rows[i]["IM_MacId"].ToString());
                    oItem.RecordId__IM_RecId = int.Parse(dtbl.Rows[i]["IM_RecId"].ToString());
                    oItem.UserId__IM_UserId = int.Parse(dtbl.Rows[i]["IM_UserId"].ToString());
                    oItem.Year__IM_Year = dtbl.Rows[i]["IM_Year"].ToString();
                    oItem.Type__IM_Type = dtbl.Rows[i]["IM_Type"].ToString();

                    // The DataRow indexer returns DBNull.Value rather than null for a NULL column,
                    // so the empty-string test is the check that actually skips NULL dates; a
                    // skipped date leaves Date__IM_Date at its BaseInvoice default.
                    if (dtbl.Rows[i]["IM_Date"] != null && dtbl.Rows[i]["IM_Date"].ToString() != "")
                        {
                        oItem.Date__IM_Date = Convert.ToDateTime(dtbl.Rows[i]["IM_Date"].ToString());
                        }
                    // The WHERE clause of the select means this is 10 for every row.
                    oItem.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dtbl.Rows[i]["IM_TaxTypeId"].ToString());
                    oItem.CashCredit__IM_CashCredit = dtbl.Rows[i]["IM_CashCredit"].ToString();
                    oItem.CustomerId__IM_CustId = int.Parse(dtbl.Rows[i]["IM_CustId"].ToString());
                    oItem.BillAmt__IM_BillAmt = Convert.ToDouble(dtbl.Rows[i]["IM_BillAmt"].ToString());
                    oItem.InvoiceNumber__IM_InvoiceNo = dtbl.Rows[i]["IM_InvoiceNo"].ToString();
                    oItem.CustRefNo__IM_CustRefNo = dtbl.Rows[i]["IM_CustRefNo"].ToString();

                    oItem.Type__IM_Type = dtbl.Rows[i]["IM_Type"].ToString();
                    oItem.Suffix__IM_Suffix = dtbl.Rows[i]["IM_Suffix"].ToString();
                    oItem.Prefix__IM_Prefix = dtbl.Rows[i]["IM_Prefix"].ToString();
                    oItem.InvNo__IM_InvNo = int.Parse(dtbl.Rows[i]["IM_InvNo"].ToString());
                    oItem.Remarks1__IM_Remarks1 = dtbl.Rows[i]["IM_Remarks1"].ToString();
                    oItem.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtbl.Rows[i]["IM_SalesAccId"].ToString());
                    oItem.Remarks1__IM_Remarks1 = dtbl.Rows[i]["IM_Remarks1"].ToString();
                    oItem.Remarks2__IM_Remarks2 = dtbl.Rows[i]["IM_Remarks2"].ToString();
                    oItem.Remarks3__IM_Remarks3 = dtbl.Rows[i]["IM_Remarks3"].ToString();

                    oItem.Note1__IM_Note1 = dtbl.Rows[i]["IM_Note1"].ToString();
                    oItem.Note2__IM_Note2 = dtbl.Rows[i]["IM_Note2"].ToString();
                    oItem.Note3__IM_Note3 = dtbl.Rows[i]["IM_Note3"].ToString();

                    oItem.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt01"].ToString());
                    oItem.Charges01Desc__IM_Charges01Desc = dtbl.Rows[i]["IM_Charges01Desc"].ToString();
                    // Percentages are copied as text with no conversion, so an empty or NULL
                    // percentage becomes an empty string instead of an error.
                    oItem.Charges01Perc__IM_Charges01Perc = dtbl.Rows[i]["IM_Charges01Perc"].ToString();
                    oItem.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges01Amt"].ToString());
                    oItem.Charges02Desc__IM_Charges02Desc = dtbl.Rows[i]["IM_Charges02Desc"].ToString();
                    oItem.Charges02Perc__IM_Charges02Perc = dtbl.Rows[i]["IM_Charges02Perc"].ToString();
                    oItem.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges02Amt"].ToString());
                    oItem.Charges03Desc__IM_Charges03Desc = dtbl.Rows[i]["IM_Charges03Desc"].ToString();
                    oItem.Charges03Perc__IM_Charges03Perc = dtbl.Rows[i]["IM_Charges03Perc"].ToString();
                    oItem.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges03Amt"].ToString());
                    oItem.Charges04Desc__IM_Charges04Desc = dtbl.Rows[i]["IM_Charges04Desc"].ToString();
                    oItem.Charges04Perc__IM_Charges04Perc = dtbl.Rows[i]["IM_Charges04Perc"].ToString();
                    oItem.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges04Amt"].ToString());
                    oItem.Charges05Desc__IM_Charges05Desc = dtbl.Rows[i]["IM_Charges05Desc"].ToString();
                    oItem.Charges05Perc__IM_Charges05Perc = dtbl.Rows[i]["IM_Charges05Perc"].ToString();
                    oItem.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges05Amt"].ToString());
                    oItem.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt02"].ToString());
                    oItem.Tax01Desc__IM_Tax01Desc = dtbl.Rows[i]["IM_Tax01Desc"].ToString();
                    oItem.Tax01Perc__IM_Tax01Perc = dtbl.Rows[i]["IM_Tax01Perc"].ToString();
                    oItem.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax01Amt"].ToString());
                    oItem.Tax02Desc__IM_Tax02Desc = dtbl.Rows[i]["IM_Tax02Desc"].ToString();
                    oItem.Tax02Perc__IM_Tax02Perc = dtbl.Rows[i]["IM_Tax02Perc"].ToString();
                    oItem.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax02Amt"].ToString());
                    oItem.Tax03Des__IM_Tax03Desc = dtbl.Rows[i]["IM_Tax03Desc"].ToString();
                    oItem.Tax03Perc__IM_Tax03Perc = dtbl.Rows[i]["IM_Tax03Perc"].ToString();
                    oItem.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax03Amt"].ToString());
                    oItem.Tax04Desc__IM_Tax04Desc = dtbl.Rows[i]["IM_Tax04Desc"].ToString();
                    oItem.Tax04Perc__IM_Tax04Perc = dtbl.Rows[i]["IM_Tax04Perc"].ToString();
                    oItem.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax04Amt"].ToString());
                    oItem.Tax05Desc__IM_Tax05Desc = dtbl.Rows[i]["IM_Tax05Desc"].ToString();
                    oItem.Tax05Perc__IM_Tax05Perc = dtbl.Rows[i]["IM_Tax05Perc"].ToString();
                    oItem.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax05Amt"].ToString());
                    oItem.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt03"].ToString());
                    oItem.Charges06Desc__IM_Charges06Desc = dtbl.Rows[i]["IM_Charges06Desc"].ToString();
                    oItem.Charges06Perc__IM_Charges06Perc = dtbl.Rows[i]["IM_Charges06Perc"].ToString();
                    oItem.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges06Amt"].ToString());
                    oItem.Charges07Desc__IM_Charges07Desc = dtbl.Rows[i]["IM_Charges07Desc"].ToString();
                    oItem.Charges07Perc__IM_Charges07Perc = dtbl.Rows[i]["IM_Charges07Perc"].ToString();
                    oItem.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges07Amt"].ToString());
                    oItem.Charges08Desc__IM_Charges08Desc = dtbl.Rows[i]["IM_Charges08Desc"].ToString();
                    oItem.Charges08Perc__IM_Charges08Perc = dtbl.Rows[i]["IM_Charges08Perc"].ToString();
                    oItem.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges08Amt"].ToString());
                    oItem.Charges09Desc__IM_Charges09Desc = dtbl.Rows[i]["IM_Charges09Desc"].ToString();
                    oItem.Charges09Perc__IM_Charges09Perc = dtbl.Rows[i]["IM_Charges09Perc"].ToString();
                    oItem.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges09Amt"].ToString());
                    oItem.Charges10Desc__IM_Charges10Desc = dtbl.Rows[i]["IM_Charges10Desc"].ToString();
                    oItem.Charges10Perc__IM_Charges10Perc = dtbl.Rows[i]["IM_Charges10Perc"].ToString();
                    oItem.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges10Amt"].ToString());
                    oItem.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt04"].ToString());
                    oItem.tax06Desc__IM_Tax06Desc = dtbl.Rows[i]["IM_Tax06Desc"].ToString();
                    oItem.Tax06Perc__IM_Tax06Perc = dtbl.Rows[i]["IM_Tax06Perc"].ToString();
                    oItem.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax06Amt"].ToString());
                    oItem.tax07Desc__IM_Tax07Desc = dtbl.Rows[i]["IM_Tax07Desc"].ToString();
                    oItem.Tax07Perc__IM_Tax07Perc = dtbl.Rows[i]["IM_Tax07Perc"].ToString();
                    oItem.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax07Amt"].ToString());
                    oItem.tax08Desc__IM_Tax08Desc = dtbl.Rows[i]["IM_Tax08Desc"].ToString();
                    oItem.Tax08Perc__IM_Tax08Perc = dtbl.Rows[i]["IM_Tax08Perc"].ToString();
                    oItem.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax08Amt"].ToString());
                    oItem.tax09Desc__IM_Tax09Desc = dtbl.Rows[i]["IM_Tax09Desc"].ToString();
                    oItem.Tax09Perc__IM_Tax09Perc = dtbl.Rows[i]["IM_Tax09Perc"].ToString();
                    oItem.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax09Amt"].ToString());
                    oItem.tax10Desc__IM_Tax10Desc = dtbl.Rows[i]["IM_Tax10Desc"].ToString();
                    oItem.Tax10Perc__IM_Tax10Perc = dtbl.Rows[i]["IM_Tax10Perc"].ToString();
                    oItem.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Tax10Amt"].ToString());
                    oItem.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt05"].ToString());
                    oItem.Charges11Desc__IM_Charges11Desc = dtbl.Rows[i]["IM_Charges11Desc"].ToString();
                    oItem.Charges11Perc__IM_Charges11Perc = dtbl.Rows[i]["IM_Charges11Perc"].ToString();
                    oItem.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges11Amt"].ToString());
                    oItem.Charges12Desc__IM_Charges12Desc = dtbl.Rows[i]["IM_Charges12Desc"].ToString();
                    oItem.Charges12Perc__IM_Charges12Perc = dtbl.Rows[i]["IM_Charges12Perc"].ToString();
                    oItem.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges12Amt"].ToString());
                    oItem.Charges13Desc__IM_Charges13Desc = dtbl.Rows[i]["IM_Charges13Desc"].ToString();
                    oItem.Charges13Perc__IM_Charges13Perc = dtbl.Rows[i]["IM_Charges13Perc"].ToString();
                    oItem.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges13Amt"].ToString());
                    oItem.Charges14Desc__IM_Charges14Desc = dtbl.Rows[i]["IM_Charges14Desc"].ToString();
                    oItem.Charges14Perc__IM_Charges14Perc = dtbl.Rows[i]["IM_Charges14Perc"].ToString();
                    oItem.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges14Amt"].ToString());
                    oItem.Charges15Desc__IM_Charges15Desc = dtbl.Rows[i]["IM_Charges15Desc"].ToString();
                    oItem.Charges15Perc__IM_Charges15Perc = dtbl.Rows[i]["IM_Charges15Perc"].ToString();
                    oItem.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtbl.Rows[i]["IM_Charges15Amt"].ToString());
                    oItem.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtbl.Rows[i]["IM_TotalAmt06"].ToString());

                    // A NULL IM_RndOff is skipped here, as in the guarded read further down.
                    if (dtbl.Rows[i]["IM_RndOff"] != null && dtbl.Rows[i]["IM_RndOff"].ToString() != "")
                        oItem.RoundOff__IM_RndOff = Convert.ToDouble(dtbl.Rows[i]["IM_RndOff"].ToString());
                    // The UPDATE at the top set IM_RndOffAccId to oGlobal.RoundOffSales for every
                    // tax-type-10 invoice, so every row read here carries that same id.
                    oItem.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dtbl.Rows[i]["IM_RndOffAccId"].ToString());
                    oItem.BillAmt__IM_BillAmt = Convert.ToDouble(dtbl.Rows[i]["IM_BillAmt"].ToString());
                    oItem.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges01AccId"].ToString());
                    oItem.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges02AccId"].ToString());
                    oItem.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges03AccId"].ToString());
                    oItem.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges04AccId"].ToString());
                    oItem.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges05AccId"].ToString());
                    oItem.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges06AccId"].ToString());
                    oItem.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges07AccId"].ToString());
                    oItem.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges08AccId"].ToString());
                    oItem.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges09AccId"].ToString());
                    oItem.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges10AccId"].ToString());
                    oItem.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges11AccId"].ToString());
                    oItem.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges12AccId"].ToString());
                    oItem.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges13AccId"].ToString());
                    oItem.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges14AccId"].ToString());
                    oItem.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Charges15AccId"].ToString());

                    // Tax01 to Tax06 account ids come from the stored rows as they were; only
                    // Tax07 to Tax10 were overwritten by the UPDATE.
                    oItem.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax01AccId"].ToString());
                    oItem.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax02AccId"].ToString());
                    oItem.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax03AccId"].ToString());
                    oItem.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax04AccId"].ToString());
                    oItem.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax05AccId"].ToString());
                    oItem.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax06AccId"].ToString());
                    // Tax07 through Tax10 now hold oGlobal.CESSAcc, CGSTAcc, SGSTAcc and IGSTAcc
                    // in that order, written by the UPDATE before this read.
                    oItem.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax07AccId"].ToString());
                    oItem.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax08AccId"].ToString());
                    oItem.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax09AccId"].ToString());
                    oItem.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dtbl.Rows[i]["IM_Tax10AccId"].ToString());

                    // The G-prefixed totals, cess amount, round-off and reverse-charge value are
                    // optional here: an empty or NULL column leaves the BaseInvoice field at its
                    // default instead of throwing.
                    if (dtbl.Rows[i]["IM_GTaxable"] != null && dtbl.Rows[i]["IM_GTaxable"].ToString() != "")
                        {
                        oItem.GTaxable__IM_GTaxable = Convert.ToDouble(dtbl.Rows[i]["IM_GTaxable"].ToString());
                        }
                    if (dtbl.Rows[i]["IM_GIGST"] != null && dtbl.Rows[i]["IM_GIGST"].ToString() != "")
                        {
                        oItem.GIGST__IM_GIGST = Convert.ToDouble(dtbl.Rows[i]["IM_GIGST"].ToString());
                        }
                    if (dtbl.Rows[i]["IM_GSGST"] != null && dtbl.Rows[i]["IM_GSGST"].ToString() != "")
                        {
                        oItem.GSGST__IM_GSGST = Convert.ToDouble(dtbl.Rows[i]["IM_GSGST"].ToString());
                        }
                    if (dtbl.Rows[i]["IM_GCGST"] != null && dtbl.Rows[i]["IM_GCGST"].ToString() != "")
                        {
                        oItem.GCGST__IM_GCGST = Convert.ToDouble(dtbl.Rows[i]["IM_GCGST"].ToString());
                        }
                    if (dtbl.Rows[i]["IM_GST"] != null && dtbl.Rows[i]["IM_GST"].ToString() != "")
                        {
                        oItem.GST__IM_GST = Convert.ToDouble(dtbl.Rows[i]["IM_GST"].ToString());
                        }
                    if (dtbl.Rows[i]["IM_CessAmt"] != null && dtbl.Rows[i]["IM_CessAmt"].ToString() != "")
                        {
                        oItem.CessAmt__IM_CessAmt = Convert.ToDouble(dtbl.Rows[i]["IM_CessAmt"].ToString());
                        }
                    if (dtbl.Rows[i]["IM_GNetAmt"] != null && dtbl.Rows[i]["IM_GNetAmt"].ToString() != "")
                        {
                        oItem.GNetAmt__IM_GNetAmt = Convert.ToDouble(dtbl.Rows[i]["IM_GNetAmt"].ToString());
                        }
                    if (dtbl.Rows[i]["IM_RndOff"] != null && dtbl.Rows[i]["IM_RndOff"].ToString() != "")
                        {
                        oItem.RoundOff__IM_RndOff = Convert.ToDouble(dtbl.Rows[i]["IM_RndOff"].ToString());
                        }
                    // Unlike the numeric fields, the reverse-charge value is kept as the raw text
                    // of the column.
                    if (dtbl.Rows[i]["IM_ReverseCharge"] != null && dtbl.Rows[i]["IM_ReverseCharge"].ToString() != "")
                        {
                        oItem.ReverseCharge__IM_ReverseCharge = dtbl.Rows[i]["IM_ReverseCharge"].ToString();
                        }

                    #endregion Assign Values

                    // The vouchers for the invoice are produced by
                    // Save_SalesReturnToVoucher_WithCharges with "New" as the save mode. oItem is
                    // passed by ref, so that method may replace the object; this does no harm
                    // because the next row builds its own BaseInvoice.
                    Save_SalesReturnToVoucher_WithCharges(ref oItem, "New", false);

                    // Counts each call that returned normally.
                    RecCount++;
                    }

                // The count is appended with no separator, so 12 transferred invoices show as
                // "Record is Transfered Succesfully.12"; a run with no matching invoices still
                // shows the message, ending in 0.
                MessageBox.Show("Record is Transfered Succesfully." + RecCount.ToString());
                }
            catch (Exception ex)
                {
                // Builds "Err ~ <type name> ~  <method name>()  :   <message> Source : <source>";
                // GetType() gives the runtime class, so a derived class would appear under its own
                // name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks until it is dismissed, so the log entry below is written
                // only after the user closes it.
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                }
            }

        #endregion Others

        /// <summary>
        /// Saves objV with its own sign, serial number and account, changing only the save flag,
        /// then refreshes the opening and closing balances of that account; unlike the sales
        /// helpers, no sign swap happens here.
        /// </summary>
        public void Insert_VatData(Voucher objV)
            {
            try
                {
                AmiData oAmiData = new AmiData();
                // Set on every call, so whatever flag objV carried before is overwritten.
                objV.SaveFlag = "New";
                oAmiData = objV;
                // If the save throws, the balance refresh below is skipped and the error is only
                // shown and logged.
                this.ObjAmiDL.Save(oAmiData);
                // The refresh uses the account id on the voucher itself, which is the account the
                // entry was saved under.
                UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }
            catch (Exception ex)
                {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                }
            }
        /// <summary>
        /// Posts the voucher as the opposite side of its entry. The sign is swapped, SrNo becomes
        /// its serial number and a positive SalesAcId replaces its account. The voucher is then
        /// saved, and when blnUpdateClosing is true that account's balances are refreshed.
        /// </summary>
        public void Insert_salesData(Voucher objV, long SalesAcId, int SrNo, bool blnUpdateClosing)
            {
            try
                {
                AmiData oAmiData = new AmiData();

                objV.SaveFlag = "New";

                // Only "C" becomes "D"; any other value, including "D", null or an empty string,
                // becomes "C". A voucher with sign "C" is therefore saved as "D", and one with "D"
                // as "C".
                if (objV.AmountSign__V_Sign == "C")
                    {
                    objV.AmountSign__V_Sign = "D";
                    }
                else
                    {
                    objV.AmountSign__V_Sign = "C";
                    }
                objV.SerialNumber__V_SrNo = SrNo;
                // A SalesAcId of 0 or less keeps the account already on objV, so passing 0 posts
                // against the voucher's own account.
                if (SalesAcId > 0)
                    {
                    objV.AccountId__V_AccId = SalesAcId;
                    }

                oAmiData = objV;
                // This overload calls Save without a database name; the overload below passes
                // DBName to both the save and the balance refresh.
                this.ObjAmiDL.Save(oAmiData);

                // The refresh is for the account the voucher was saved under.
                if (blnUpdateClosing == true)
                    UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }
            catch (Exception ex)
                {
                // Errors are reported as in the transfer method and not rethrown, so a caller
                // cannot tell from this call whether the save took place.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                }
            }
        /// <summary>
        /// Same steps as the overload above, with the save and the balance refresh aimed at the
        /// database named by DBName; the refresh goes through UpdateopeningClosing with DBName
        /// rather than UpdateopeningClosing_Transaction.
        /// </summary>
        public void Insert_salesData(Voucher objV, long SalesAcId, int SrNo, bool blnUpdateClosing, string DBName)
            {
            try
                {
                AmiData oAmiData = new AmiData();

                objV.SaveFlag = "New";

                // Same swap as above: "C" becomes "D", anything else becomes "C".
                if (objV.AmountSign__V_Sign == "C")
                    {
                    objV.AmountSign__V_Sign = "D";
                    }
                else
                    {
                    objV.AmountSign__V_Sign = "C";
                    }
                objV.SerialNumber__V_SrNo = SrNo;
                // When SalesAcId is positive it replaces the account, and the refresh below then
                // targets that account.
                if (SalesAcId > 0)
                    {
                    objV.AccountId__V_AccId = SalesAcId;
                    }

                oAmiData = objV;
                this.ObjAmiDL.Save(oAmiData, DBName);

                // When blnUpdateClosing is false, the balances of that account are left as they
                // were after the save.
                if (blnUpdateClosing == true)
                    UpdateOP.UpdateopeningClosing(objV.AccountId__V_AccId, objCmp, oGlobal, DBName, ObjAmiDL);
                }
            catch (Exception ex)
                {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                }
            }
        /// <summary>
        /// Always swaps the sign, always uses serial number 9 and always sets the account to
        /// SalesAcId, then saves and refreshes balances with no flag to skip the refresh.
        /// </summary>
        public void Insert_salesData_Agency(Voucher objV, long SalesAcId)
            {
            try
                {
                AmiData oAmiData = new AmiData();
                objV.SaveFlag = "New";

                //Change the Sign
                if (objV.AmountSign__V_Sign == "C")
                    objV.AmountSign__V_Sign = "D";
                else
                    objV.AmountSign__V_Sign = "C";

                // The serial number is fixed here instead of being passed in as in
                // Insert_salesData.
                objV.SerialNumber__V_SrNo = 9;
                // SalesAcId is not checked here, unlike Insert_salesData, where a value of 0 or
                // less keeps the voucher's own account.
                objV.AccountId__V_AccId = SalesAcId;

                oAmiData = objV;
                this.ObjAmiDL.Save(oAmiData);
                // The refresh targets SalesAcId, since that is now the voucher's account.
                UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                }
            catch (Exception ex)
                {
                // As in the other helpers, a failure is shown and logged but not rethrown, so the
                // caller continues as if the save had happened.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                }
            }
        }
    }
