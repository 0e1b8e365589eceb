/*
 * Rebuilds the accounting vouchers for jobwork GST purchase invoices, which are the
 * purchase_master rows with prefix JP and tax type id 10. TransferGST_Jobwork_Voucher first
 * deletes the existing 'P'/'Jobwork' vouchers linked to those invoices. It then rewrites the
 * round-off and tax account ids on every tax-type-10 invoice from oGlobal settings. Next it reads
 * the JP invoices back, copies each row into a BaseInvoice, and hands it to one of two
 * voucher-saving methods, chosen by the registration and reverse-charge flags. The connection
 * field cn and the LogMessage field are shared with the rest of the partial class, and results and
 * errors are reported through message boxes, with errors also written to oGlobal's exception log.
 */
using System;
using System.Linq;
using LorraTor;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Item;
using ABM6_Voucher;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
          #region Transfer Jobwork GST PURCHASE Invoice to Voucher
        /// <summary>
        /// Takes no input and returns nothing, and the number of processed invoices is only shown
        /// to the user. The steps must run in this order: the delete and the account update go
        /// first, so the select reads the new account ids and the loop recreates the vouchers that
        /// were just removed.
        /// </summary>
        public void TransferGST_Jobwork_Voucher()
        {
            // One try covers every step, so any exception stops the whole run, including a
            // conversion failure on a single row. No transaction is opened here, so the delete,
            // the update and the vouchers already saved for earlier rows are not undone.
            try
            {
                // The returned connection replaces the shared cn field and carries the
                // two-statement batch below.
                cn = objCmp.ConnectForReader(Convert.ToInt64(2));
                // The delete only touches vouchers whose V_Id equals the IM_Id of a JP,
                // tax-type-10 invoice, so vouchers of other purchases are left alone even when
                // they share the 'Jobwork' type.
                string sql = " Delete  from vouchers where  V_EntryType = 'P' and V_Type = 'Jobwork'";
                sql += "  and V_Id in (select IM_Id from purchase_master where IM_Prefix = 'JP' and  IM_TaxTypeId =10 ); ";
                // The update is filtered only on IM_TaxTypeId = 10, so it also rewrites the
                // accounts of tax-type-10 invoices with other prefixes, which the loop does not
                // transfer. The oGlobal values are concatenated into the SQL text as they are, and
                // the columns they set are read back by the RndOffAccId and Tax07 to Tax10 account
                // assignments in the loop.
                sql += " update purchase_master set IM_RndOffAccId  = " + oGlobal.RoundOffPurchase + " ,IM_Tax07AccId  = " + oGlobal.CESSAcc_P + " ,IM_Tax08AccId  = "
                + oGlobal.CGSTAcc_P + " ,IM_Tax09AccId  = " + oGlobal.SGSTAcc_P + " ,IM_Tax10AccId  = " + oGlobal.IGSTAcc_P + " where IM_TaxTypeId = 10;";
                // Both statements sit in one command text, so the delete and the update run in a
                // single ExecuteNonQuery call.
                MySqlCommand Scmd = new MySqlCommand(sql, cn);
                Scmd.ExecuteNonQuery();


                // cn is reassigned to a second connection for the read. The filter matches the
                // delete's subquery exactly, so every voucher removed above belongs to an invoice
                // that is read again here.
                cn = objCmp.ConnectForReader(Convert.ToInt64(3));
                sql = "select * from purchase_master where IM_Prefix = 'JP' and  IM_TaxTypeId =10   ";
                MySqlDataAdapter dscmd = new MySqlDataAdapter(sql, cn);
                DataTable Dt = new DataTable();
                // Fill loads all matching invoices into memory before any voucher is written, so
                // the saves in the loop cannot change which rows are iterated.
                dscmd.Fill(Dt);
                // Counts the invoices whose save call returned without throwing; with no matching
                // rows the loop is skipped and the message shows 0.
                int result = 0;

                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    // A fresh BaseInvoice per row keeps one invoice's values from leaking into the
                    // next, because guarded columns that are NULL are simply not assigned.
                    BaseInvoice Amt = new BaseInvoice();
                    // Each value is converted through its string form. A NULL column yields an
                    // empty string, and Convert.ToInt64 or Convert.ToInt32 of an empty string
                    // throws FormatException, which ends the run in the catch block. Only the
                    // columns wrapped in an if may be NULL.
                    Amt.Id__IM_Id = Convert.ToInt64(Dt.Rows[i]["IM_Id"].ToString());
                    Amt.MacId__IM_MacId = Convert.ToInt32(Dt.Rows[i]["IM_MacId"].ToString());
                    Amt.RecordId__IM_RecId = Convert.ToInt32(Dt.Rows[i]["IM_RecId"].ToString());
                    Amt.UserId__IM_UserId = Convert.ToInt32(Dt.Rows[i]["IM_UserId"].ToString());
                    Amt.Type__IM_Type = Dt.Rows[i]["IM_Type"].ToString();
                    Amt.Year__IM_Year = Dt.Rows[i]["IM_Year"].ToString();
                    // A DataRow returns DBNull.Value rather than null for a NULL column, and
                    // DBNull.ToString() is empty. The empty-string test is therefore what actually
                    // skips NULL values and leaves the property at its default.
                    if (Dt.Rows[i]["IM_TaxTypeId"] != null && Dt.Rows[i]["IM_TaxTypeId"].ToString() != "")
                    {
                        Amt.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(Dt.Rows[i]["IM_TaxTypeId"].ToString());
                    }
                    if (Dt.Rows[i]["IM_InvoiceTypeId"] != null && Dt.Rows[i]["IM_InvoiceTypeId"].ToString() != "")
                    {
                        Amt.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(Dt.Rows[i]["IM_InvoiceTypeId"].ToString());
                    }
                    Amt.Prefix__IM_Prefix = Dt.Rows[i]["IM_Prefix"].ToString();
                    Amt.Suffix__IM_Suffix = Dt.Rows[i]["IM_Suffix"].ToString();
                    Amt.InvNo__IM_InvNo = Convert.ToInt32(Dt.Rows[i]["IM_InvNo"].ToString());
                    Amt.CustRefNo__IM_CustRefNo = Dt.Rows[i]["IM_CustRefNo"].ToString();
                    // Dates are parsed from the string the DataTable value produces, so the parse
                    // relies on the current culture accepting that format.
                    if (Dt.Rows[i]["IM_Date"] != null && Dt.Rows[i]["IM_Date"].ToString() != "")
                    {
                        Amt.Date__IM_Date = Convert.ToDateTime(Dt.Rows[i]["IM_Date"].ToString());
                    }
                    Amt.InvoiceNumber__IM_InvoiceNo = Dt.Rows[i]["IM_InvoiceNo"].ToString();

                    if (Dt.Rows[i]["IM_EntryDate"] != null && Dt.Rows[i]["IM_EntryDate"].ToString() != "")
                    {
                        Amt.EntryDate__IM_EntryDate = Convert.ToDateTime(Dt.Rows[i]["IM_EntryDate"].ToString());
                    }
                    Amt.OrderNo__IM_OrderNo = Dt.Rows[i]["IM_OrderNo"].ToString();
                    // Unlike the order date, the order id has no guard, so a NULL IM_OrderId
                    // aborts the transfer.
                    Amt.OrderId__IM_OrderId = Convert.ToInt64(Dt.Rows[i]["IM_OrderId"].ToString());
                    if (Dt.Rows[i]["IM_OrderDate"] != null && Dt.Rows[i]["IM_OrderDate"].ToString() != "")
                    {
                        Amt.OrderDate__IM_OrderDate = Convert.ToDateTime(Dt.Rows[i]["IM_OrderDate"].ToString());
                    }
                    Amt.ChallanNo__IM_ChallanNo = Dt.Rows[i]["IM_ChallanNo"].ToString();
                    if (Dt.Rows[i]["IM_ChallanDate"] != null && Dt.Rows[i]["IM_ChallanDate"].ToString() != "")
                    {
                        Amt.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Dt.Rows[i]["IM_ChallanDate"].ToString());
                    }
                    Amt.LRNo__IM_LRNo = Dt.Rows[i]["IM_LRNo"].ToString();
                    if (Dt.Rows[i]["IM_LRDate"] != null && Dt.Rows[i]["IM_LRDate"].ToString() != "")
                    {
                        Amt.LRDate__IM_LRDate = Convert.ToDateTime(Dt.Rows[i]["IM_LRDate"].ToString());
                    }
                    Amt.CustRefNo__IM_CustRefNo = Dt.Rows[i]["IM_CustRefNo"].ToString();
                    Amt.OtherRef__IM_OtherRef = Dt.Rows[i]["IM_OtherRef"].ToString();
                    Amt.BaleNo__IM_BaleNo = Dt.Rows[i]["IM_BaleNo"].ToString();
                    Amt.NoOFBale__IM_NoOfBale = Convert.ToInt32(Dt.Rows[i]["IM_NoOfBale"].ToString());
                    Amt.CashCredit__IM_CashCredit = Dt.Rows[i]["IM_CashCredit"].ToString();
                    Amt.PartyId__IM_CPartyId = Convert.ToInt32(Dt.Rows[i]["IM_CPartyId"].ToString());
                    Amt.CustomerId__IM_CustId = Convert.ToInt32(Dt.Rows[i]["IM_CustId"].ToString());
                    Amt.CustomerAdd__IM_CustAdd = Dt.Rows[i]["IM_CustAdd"].ToString();
                    Amt.SuppPartyId__IM_SPartyId = Convert.ToInt32(Dt.Rows[i]["IM_SPartyId"].ToString());
                    Amt.SuppId__IM_SuppId = Convert.ToInt32(Dt.Rows[i]["IM_SuppId"].ToString());
                    Amt.SalesAccId__IM_SalesAccId = Convert.ToInt32(Dt.Rows[i]["IM_SalesAccId"].ToString());
                    if (Dt.Rows[i]["IM_Tax1AccId"] != null && Dt.Rows[i]["IM_Tax1AccId"].ToString() != "")
                    {
                        Amt.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(Dt.Rows[i]["IM_Tax1AccId"].ToString());
                    }
                    if (Dt.Rows[i]["IM_Tax2AccId"] != null && Dt.Rows[i]["IM_Tax2AccId"].ToString() != "")
                    {
                        Amt.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(Dt.Rows[i]["IM_Tax2AccId"].ToString());
                    }
                    Amt.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Dt.Rows[i]["IM_SalesDrAccId"].ToString());
                    Amt.AgentId__IM_AgentId = Convert.ToInt32(Dt.Rows[i]["IM_AgentId"].ToString());
                    Amt.SubAgentId__IM_SubAgentId = Convert.ToInt32(Dt.Rows[i]["IM_SubAgentId"].ToString());
                    Amt.HasteId__IM_HasteId = Convert.ToInt32(Dt.Rows[i]["IM_HasteId"].ToString());
                    Amt.TransportName__IM_Transport = Dt.Rows[i]["IM_Transport"].ToString();
                    Amt.RateListId__IM_RateListId = Convert.ToInt32(Dt.Rows[i]["IM_RateListId"].ToString());
                    Amt.From__IM_From = Dt.Rows[i]["IM_From"].ToString();
                    Amt.To__IM_To = Dt.Rows[i]["IM_To"].ToString();
                    Amt.DeliveryAt__IM_DeliveryAt = Dt.Rows[i]["IM_DeliveryAt"].ToString();
                    Amt.Freight__IM_Freight = Dt.Rows[i]["IM_Freight"].ToString();
                    Amt.Weight__IM_Weight = Dt.Rows[i]["IM_Weight"].ToString();
                    Amt.Courier__IM_Courier = Dt.Rows[i]["IM_Courier"].ToString();
                    Amt.Insurance__IM_Insurance = Dt.Rows[i]["IM_Insurance"].ToString();
                    Amt.Rno__IM_RNo = Dt.Rows[i]["IM_Rno"].ToString();
                    Amt.Remarks1__IM_Remarks1 = Dt.Rows[i]["IM_Remarks1"].ToString();
                    Amt.Remarks2__IM_Remarks2 = Dt.Rows[i]["IM_Remarks2"].ToString();
                    Amt.Remarks3__IM_Remarks3 = Dt.Rows[i]["IM_Remarks3"].ToString();
                    Amt.Note1__IM_Note1 = Dt.Rows[i]["IM_Note1"].ToString();
                    Amt.Note2__IM_Note2 = Dt.Rows[i]["IM_Note2"].ToString();
                    Amt.Note3__IM_Note3 = Dt.Rows[i]["IM_Note3"].ToString();
                    // The Perc columns stay as strings while the Amt and TotalAmt columns are
                    // converted to double. A NULL in any amount or total column throws, but a NULL
                    // percentage just becomes an empty string.
                    Amt.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(Dt.Rows[i]["IM_TotalAmt01"].ToString());
                    Amt.Charges01Desc__IM_Charges01Desc = Dt.Rows[i]["IM_Charges01Desc"].ToString();
                    Amt.Charges01Perc__IM_Charges01Perc = Dt.Rows[i]["IM_Charges01Perc"].ToString();
                    Amt.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges01Amt"].ToString());
                    Amt.Charges02Desc__IM_Charges02Desc = Dt.Rows[i]["IM_Charges02Desc"].ToString();
                    Amt.Charges02Perc__IM_Charges02Perc = Dt.Rows[i]["IM_Charges02Perc"].ToString();
                    Amt.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges02Amt"].ToString());
                    Amt.Charges03Desc__IM_Charges03Desc = Dt.Rows[i]["IM_Charges03Desc"].ToString();
                    Amt.Charges03Perc__IM_Charges03Perc = Dt.Rows[i]["IM_Charges03Perc"].ToString();
                    Amt.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges03Amt"].ToString());
                    Amt.Charges04Desc__IM_Charges04Desc = Dt.Rows[i]["IM_Charges04Desc"].ToString();
                    Amt.Charges04Perc__IM_Charges04Perc = Dt.Rows[i]["IM_Charges04Perc"].ToString();
                    Amt.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges04Amt"].ToString());
                    Amt.Charges05Desc__IM_Charges05Desc = Dt.Rows[i]["IM_Charges05Desc"].ToString();
                    Amt.Charges05Perc__IM_Charges05Perc = Dt.Rows[i]["IM_Charges05Perc"].ToString();
                    Amt.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges05Amt"].ToString());
                    Amt.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(Dt.Rows[i]["IM_TotalAmt02"].ToString());
                    Amt.Tax01Desc__IM_Tax01Desc = Dt.Rows[i]["IM_Tax01Desc"].ToString();
                    Amt.Tax01Perc__IM_Tax01Perc = Dt.Rows[i]["IM_Tax01Perc"].ToString();
                    Amt.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(Dt.Rows[i]["IM_Tax01Amt"].ToString());
                    Amt.Tax02Desc__IM_Tax02Desc = Dt.Rows[i]["IM_Tax02Desc"].ToString();
                    Amt.Tax02Perc__IM_Tax02Perc = Dt.Rows[i]["IM_Tax02Perc"].ToString();
                    Amt.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(Dt.Rows[i]["IM_Tax02Amt"].ToString());
                    Amt.Tax03Des__IM_Tax03Desc = Dt.Rows[i]["IM_Tax03Desc"].ToString();
                    Amt.Tax03Perc__IM_Tax03Perc = Dt.Rows[i]["IM_Tax03Perc"].ToString();
                    Amt.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(Dt.Rows[i]["IM_Tax03Amt"].ToString());
                    Amt.Tax04Desc__IM_Tax04Desc = Dt.Rows[i]["IM_Tax04Desc"].ToString();
                    Amt.Tax04Perc__IM_Tax04Perc = Dt.Rows[i]["IM_Tax04Perc"].ToString();
                    Amt.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(Dt.Rows[i]["IM_Tax04Amt"].ToString());
                    Amt.Tax05Desc__IM_Tax05Desc = Dt.Rows[i]["IM_Tax05Desc"].ToString();
                    Amt.Tax05Perc__IM_Tax05Perc = Dt.Rows[i]["IM_Tax05Perc"].ToString();
                    Amt.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(Dt.Rows[i]["IM_Tax05Amt"].ToString());
                    Amt.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(Dt.Rows[i]["IM_TotalAmt03"].ToString());
                    Amt.Charges06Desc__IM_Charges06Desc = Dt.Rows[i]["IM_Charges06Desc"].ToString();
                    Amt.Charges06Perc__IM_Charges06Perc = Dt.Rows[i]["IM_Charges06Perc"].ToString();
                    Amt.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges06Amt"].ToString());
                    Amt.Charges07Desc__IM_Charges07Desc = Dt.Rows[i]["IM_Charges07Desc"].ToString();
                    Amt.Charges07Perc__IM_Charges07Perc = Dt.Rows[i]["IM_Charges07Perc"].ToString();
                    Amt.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges07Amt"].ToString());
                    Amt.Charges08Desc__IM_Charges08Desc = Dt.Rows[i]["IM_Charges08Desc"].ToString();
                    Amt.Charges08Perc__IM_Charges08Perc = Dt.Rows[i]["IM_Charges08Perc"].ToString();
                    Amt.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges08Amt"].ToString());
                    Amt.Charges09Desc__IM_Charges09Desc = Dt.Rows[i]["IM_Charges09Desc"].ToString();
                    Amt.Charges09Perc__IM_Charges09Perc = Dt.Rows[i]["IM_Charges09Perc"].ToString();
                    Amt.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges09Amt"].ToString());
                    Amt.Charges10Desc__IM_Charges10Desc = Dt.Rows[i]["IM_Charges10Desc"].ToString();
                    Amt.Charges10Perc__IM_Charges10Perc = Dt.Rows[i]["IM_Charges10Perc"].ToString();
                    Amt.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges10Amt"].ToString());
                    Amt.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(Dt.Rows[i]["IM_TotalAmt04"].ToString());
                    Amt.tax06Desc__IM_Tax06Desc = Dt.Rows[i]["IM_Tax06Desc"].ToString();
                    Amt.Tax06Perc__IM_Tax06Perc = Dt.Rows[i]["IM_Tax06Perc"].ToString();
                    Amt.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(Dt.Rows[i]["IM_Tax06Amt"].ToString());
                    Amt.tax07Desc__IM_Tax07Desc = Dt.Rows[i]["IM_Tax07Desc"].ToString();
                    Amt.Tax07Perc__IM_Tax07Perc = Dt.Rows[i]["IM_Tax07Perc"].ToString();
                    Amt.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(Dt.Rows[i]["IM_Tax07Amt"].ToString());
                    Amt.tax08Desc__IM_Tax08Desc = Dt.Rows[i]["IM_Tax08Desc"].ToString();
                    Amt.Tax08Perc__IM_Tax08Perc = Dt.Rows[i]["IM_Tax08Perc"].ToString();
                    Amt.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(Dt.Rows[i]["IM_Tax08Amt"].ToString());
                    Amt.tax09Desc__IM_Tax09Desc = Dt.Rows[i]["IM_Tax09Desc"].ToString();
                    Amt.Tax09Perc__IM_Tax09Perc = Dt.Rows[i]["IM_Tax09Perc"].ToString();
                    Amt.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(Dt.Rows[i]["IM_Tax09Amt"].ToString());
                    Amt.tax10Desc__IM_Tax10Desc = Dt.Rows[i]["IM_Tax10Desc"].ToString();
                    Amt.Tax10Perc__IM_Tax10Perc = Dt.Rows[i]["IM_Tax10Perc"].ToString();
                    Amt.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(Dt.Rows[i]["IM_Tax10Amt"].ToString());
                    Amt.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(Dt.Rows[i]["IM_TotalAmt05"].ToString());
                    Amt.Charges11Desc__IM_Charges11Desc = Dt.Rows[i]["IM_Charges11Desc"].ToString();
                    Amt.Charges11Perc__IM_Charges11Perc = Dt.Rows[i]["IM_Charges11Perc"].ToString();
                    Amt.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges11Amt"].ToString());
                    Amt.Charges12Desc__IM_Charges12Desc = Dt.Rows[i]["IM_Charges12Desc"].ToString();
                    Amt.Charges12Perc__IM_Charges12Perc = Dt.Rows[i]["IM_Charges12Perc"].ToString();
                    Amt.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges12Amt"].ToString());
                    Amt.Charges13Desc__IM_Charges13Desc = Dt.Rows[i]["IM_Charges13Desc"].ToString();
                    Amt.Charges13Perc__IM_Charges13Perc = Dt.Rows[i]["IM_Charges13Perc"].ToString();
                    Amt.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges13Amt"].ToString());
                    Amt.Charges14Desc__IM_Charges14Desc = Dt.Rows[i]["IM_Charges14Desc"].ToString();
                    Amt.Charges14Perc__IM_Charges14Perc = Dt.Rows[i]["IM_Charges14Perc"].ToString();
                    Amt.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges14Amt"].ToString());
                    Amt.Charges15Desc__IM_Charges15Desc = Dt.Rows[i]["IM_Charges15Desc"].ToString();
                    Amt.Charges15Perc__IM_Charges15Perc = Dt.Rows[i]["IM_Charges15Perc"].ToString();
                    Amt.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(Dt.Rows[i]["IM_Charges15Amt"].ToString());
                    Amt.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(Dt.Rows[i]["IM_TotalAmt06"].ToString());
                    // This first conversion is skipped when IM_RndOff is NULL, like the guarded
                    // read further down, which assigns the same value again.
                    if (Dt.Rows[i]["IM_RndOff"] != null && Dt.Rows[i]["IM_RndOff"].ToString() != "")
                    {
                        Amt.RoundOff__IM_RndOff = Convert.ToDouble(Dt.Rows[i]["IM_RndOff"].ToString());
                    }
                    // BillAmt is converted without a guard even though the round-off just before
                    // it is optional, so a NULL bill amount ends the run.
                    Amt.BillAmt__IM_BillAmt = Convert.ToDouble(Dt.Rows[i]["IM_BillAmt"].ToString());
                    // All account ids from here on are read as long and none is guarded.
                    // RndOffAccId and Tax07 to Tax10 hold the values just written by the update at
                    // the top, while the charge accounts and the remaining tax accounts come from
                    // whatever the invoice stored.
                    Amt.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(Dt.Rows[i]["IM_RndOffAccId"].ToString());
                    Amt.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges01AccId"].ToString());
                    Amt.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges02AccId"].ToString());
                    Amt.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges03AccId"].ToString());
                    Amt.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges04AccId"].ToString());
                    Amt.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges05AccId"].ToString());
                    Amt.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges06AccId"].ToString());
                    Amt.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges07AccId"].ToString());
                    Amt.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges08AccId"].ToString());
                    Amt.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges09AccId"].ToString());
                    Amt.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges10AccId"].ToString());
                    Amt.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges11AccId"].ToString());
                    Amt.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges12AccId"].ToString());
                    Amt.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges13AccId"].ToString());
                    Amt.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges14AccId"].ToString());
                    Amt.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(Dt.Rows[i]["IM_Charges15AccId"].ToString());
                    Amt.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(Dt.Rows[i]["IM_Tax01AccId"].ToString());
                    Amt.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(Dt.Rows[i]["IM_Tax02AccId"].ToString());
                    Amt.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(Dt.Rows[i]["IM_Tax03AccId"].ToString());
                    Amt.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(Dt.Rows[i]["IM_Tax04AccId"].ToString());
                    Amt.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(Dt.Rows[i]["IM_Tax05AccId"].ToString());
                    Amt.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(Dt.Rows[i]["IM_Tax06AccId"].ToString());
                    Amt.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(Dt.Rows[i]["IM_Tax07AccId"].ToString());
                    Amt.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(Dt.Rows[i]["IM_Tax08AccId"].ToString());
                    Amt.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(Dt.Rows[i]["IM_Tax09AccId"].ToString());
                    Amt.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(Dt.Rows[i]["IM_Tax10AccId"].ToString());
                    // The GST summary columns are optional: a NULL leaves the property at its
                    // BaseInvoice default instead of failing the row.
                    if (Dt.Rows[i]["IM_GTaxable"] != null && Dt.Rows[i]["IM_GTaxable"].ToString() != "")
                    {
                        Amt.GTaxable__IM_GTaxable = Convert.ToDouble(Dt.Rows[i]["IM_GTaxable"].ToString());
                    }
                    if (Dt.Rows[i]["IM_GIGST"] != null && Dt.Rows[i]["IM_GIGST"].ToString() != "")
                    {
                        Amt.GIGST__IM_GIGST = Convert.ToDouble(Dt.Rows[i]["IM_GIGST"].ToString());
                    }
                    if (Dt.Rows[i]["IM_GSGST"] != null && Dt.Rows[i]["IM_GSGST"].ToString() != "")
                    {
                        Amt.GSGST__IM_GSGST = Convert.ToDouble(Dt.Rows[i]["IM_GSGST"].ToString());
                    }
                    if (Dt.Rows[i]["IM_GCGST"] != null && Dt.Rows[i]["IM_GCGST"].ToString() != "")
                    {
                        Amt.GCGST__IM_GCGST = Convert.ToDouble(Dt.Rows[i]["IM_GCGST"].ToString());
                    }
                    if (Dt.Rows[i]["IM_GST"] != null && Dt.Rows[i]["IM_GST"].ToString() != "")
                    {
                        Amt.GST__IM_GST = Convert.ToDouble(Dt.Rows[i]["IM_GST"].ToString());
                    }
                    if (Dt.Rows[i]["IM_CessAmt"] != null && Dt.Rows[i]["IM_CessAmt"].ToString() != "")
                    {
                        Amt.CessAmt__IM_CessAmt = Convert.ToDouble(Dt.Rows[i]["IM_CessAmt"].ToString());
                    }
                    if (Dt.Rows[i]["IM_GNetAmt"] != null && Dt.Rows[i]["IM_GNetAmt"].ToString() != "")
                    {
                        Amt.GNetAmt__IM_GNetAmt = Convert.ToDouble(Dt.Rows[i]["IM_GNetAmt"].ToString());
                    }
                    if (Dt.Rows[i]["IM_RndOff"] != null && Dt.Rows[i]["IM_RndOff"].ToString() != "")
                    {
                        Amt.RoundOff__IM_RndOff = Convert.ToDouble(Dt.Rows[i]["IM_RndOff"].ToString());
                    }
                    // ReverseCharge is kept as text and compared with "T" below; when the column
                    // is NULL the property keeps whatever default BaseInvoice gives it.
                    if (Dt.Rows[i]["IM_ReverseCharge"] != null && Dt.Rows[i]["IM_ReverseCharge"].ToString() != "")
                    {
                        Amt.ReverseCharge__IM_ReverseCharge = Dt.Rows[i]["IM_ReverseCharge"].ToString();
                    }

                    if (Dt.Rows[i]["IM_RefAmt"] != null && Dt.Rows[i]["IM_RefAmt"].ToString() != "")
                    {
                        Amt.RefAmt__IM_RefAmt = Convert.ToDouble(Dt.Rows[i]["IM_RefAmt"].ToString());
                    }

                    // Both conditions must hold. For example, Remarks3 "UnRegistered" with
                    // ReverseCharge "T" goes to the unregistered method, while Remarks3
                    // "UnRegistered" with ReverseCharge "F" goes to the ordinary one, as does any
                    // other Remarks3 text. The comparisons are exact and case-sensitive, so
                    // "Unregistered" does not match.
                    if (Amt.Remarks3__IM_Remarks3 == "UnRegistered" && Amt.ReverseCharge__IM_ReverseCharge == "T")
                    {
                        // Amt is passed by ref, so the callee may replace the object, which has no
                        // effect on later rows because a new BaseInvoice is created on each
                        // iteration. The "Jobwork" text is the same value the delete at the top
                        // uses for V_Type.
                        Save_JobworkToVoucher_WithCharges_UnRegistered(ref Amt, "New", "Jobwork", false);
                    }
                    else
                    {
                        Save_JobworkToVoucher_WithCharges(ref Amt, "New", "Jobwork", false);
                    }
                    // Incremented only after the save returns, so the shown count leaves out a row
                    // whose save threw.
                    result += 1;
                }
                // The count is appended straight after the period, so three transferred invoices
                // show as "Record is Transfered Succesfully.3".
                MessageBox.Show("Record is Transfered Succesfully." + result.ToString());
            }
            catch (Exception ex)
            {
                // GetType().Name gives the runtime type name and
                // MethodBase.GetCurrentMethod().Name this method's name. A failure therefore reads
                // like "Err ~ PurchaseDL ~  TransferGST_Jobwork_Voucher()  :   " followed by the
                // exception message and its source. LogMessage is a shared field and is
                // overwritten here.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                // MessageBox.Show blocks until the dialog is dismissed, so the log entry is
                // written only after the user closes the error message.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        
    }

}
