/*
 * Rebuilds the purchase vouchers for purchase_master invoices with prefix 'E' and IM_TaxTypeId 10.
 * One multi-statement command first deletes their existing 'P'/'Purchase' voucher rows and writes
 * account ids held on oGlobal into the round-off and Tax07 to Tax10 account columns. A second
 * connection then loads the matching invoices, copies each row into a BaseInvoice and passes it to
 * one of two voucher save methods, chosen by the unregistered and reverse-charge values. The
 * update must run before the select, because the loaded rows carry those account ids into each
 * object.
 */
using System;
using System.Data;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Runs as one batch with no return value; the caller learns the outcome only through the
        /// message boxes, because exceptions are caught and logged inside rather than rethrown.
        /// </summary>
        public void TransferGST_Expense_Voucher()
        {
            // Everything, including both database steps and the whole loop, sits in this one try,
            // so the first exception anywhere ends the run and goes to the catch at the end.
            try
            {
                // The shared cn field is set to the connection returned for argument 2; the delete
                // and update below run on it.
                cn = objCmp.ConnectForReader(2);

                // The subquery limits the delete to vouchers whose V_Id matches an IM_Id of a
                // prefix 'E', tax type 10 invoice, so vouchers of other purchase invoices are left
                // alone. The loop below then passes these same invoices to the voucher save
                // methods.
                string str = " Delete  from vouchers where   V_EntryType = 'P' and V_Type = 'Purchase' and V_Id in (select IM_Id from purchase_master where IM_Prefix  in ('E')  and  IM_TaxTypeId = 10);" + Environment.NewLine;
                // Unlike the delete, this update is filtered only on IM_TaxTypeId = 10, so it sets
                // the round-off and Tax07 to Tax10 account columns on every tax-type-10 invoice,
                // whatever its prefix.
                str += " update purchase_master set IM_RndOffAccId  = @RndOffAccId ,IM_Tax07AccId  = @Tax07AccId ,IM_Tax08AccId  = @Tax08AccId ,IM_Tax09AccId  = @Tax09AccId ,IM_Tax10AccId  = @Tax10AccId where IM_TaxTypeId = 10;";

                // Both statements are sent in one command text and run by a single
                // ExecuteNonQuery, and no transaction is opened in this method, so the delete is
                // not undone if a later step fails.
                MySqlCommand cmd1 = new MySqlCommand(str, cn);
                // The parameters are used only by the update statement. The delete has no
                // placeholders.
                cmd1.Parameters.AddWithValue("@RndOffAccId", oGlobal.RoundOffPurchase);
                cmd1.Parameters.AddWithValue("@Tax07AccId", oGlobal.CESSAcc_P);
                cmd1.Parameters.AddWithValue("@Tax08AccId", oGlobal.CGSTAcc_P);
                cmd1.Parameters.AddWithValue("@Tax09AccId", oGlobal.SGSTAcc_P);
                cmd1.Parameters.AddWithValue("@Tax10AccId", oGlobal.IGSTAcc_P);
                cmd1.ExecuteNonQuery();

                // cn is replaced with a new connection for the read, so any later code in this
                // instance that uses cn gets this one.
                cn = objCmp.ConnectForReader(3);
                // Sorting by IM_Date and then IM_InvNo means invoices reach the save methods in
                // date order, and by invoice number within a date.
                string strQry = " select * from purchase_master where IM_Prefix  in ('E')  and  IM_TaxTypeId = 10 order by IM_Date,IM_InvNo";
                MySqlDataAdapter cmd = new MySqlDataAdapter(strQry, cn);
                DataTable dtbl = new DataTable();
                // Fill loads every matching row into memory before the loop starts. If no rows
                // match, the loop body never runs and the success message reports 0.
                cmd.Fill(dtbl);
                // i counts the invoices that have been through a save call. It is shown only when
                // all rows succeed, because an exception skips the success message.
                int i = 0;
                for (int Cnt = 0; Cnt < dtbl.Rows.Count; Cnt++)
                {
                    BaseInvoice objJob = new BaseInvoice();

                    objJob.Id__IM_Id = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Id"].ToString());
                    objJob.MacId__IM_MacId = int.Parse(dtbl.Rows[Cnt]["IM_MacId"].ToString());
                    objJob.RecordId__IM_RecId = int.Parse(dtbl.Rows[Cnt]["IM_RecId"].ToString());
                    objJob.UserId__IM_UserId = int.Parse(dtbl.Rows[Cnt]["IM_UserId"].ToString());
                    objJob.Year__IM_Year = dtbl.Rows[Cnt]["IM_Year"].ToString();
                    objJob.Type__IM_Type = dtbl.Rows[Cnt]["IM_Type"].ToString();
                    // The empty-string test is what catches a NULL date: the row returns DBNull,
                    // whose text is "", so the assignment is skipped and Date__IM_Date keeps the
                    // value BaseInvoice starts with.
                    if (dtbl.Rows[Cnt]["IM_Date"] != null && dtbl.Rows[Cnt]["IM_Date"].ToString() != "")
                        objJob.Date__IM_Date = Convert.ToDateTime(dtbl.Rows[Cnt]["IM_Date"].ToString());
                    objJob.CustRefNo__IM_CustRefNo = dtbl.Rows[Cnt]["IM_CustRefNo"].ToString();
                    objJob.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dtbl.Rows[Cnt]["IM_TaxTypeId"].ToString());
                    objJob.CashCredit__IM_CashCredit = dtbl.Rows[Cnt]["IM_CashCredit"].ToString();
                    objJob.CustomerId__IM_CustId = int.Parse(dtbl.Rows[Cnt]["IM_CustId"].ToString());

                    objJob.BillAmt__IM_BillAmt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_BillAmt"].ToString());
                    objJob.InvoiceNumber__IM_InvoiceNo = dtbl.Rows[Cnt]["IM_InvoiceNo"].ToString();
                    objJob.Type__IM_Type = dtbl.Rows[Cnt]["IM_Type"].ToString();
                    objJob.Suffix__IM_Suffix = dtbl.Rows[Cnt]["IM_Suffix"].ToString();
                    objJob.Prefix__IM_Prefix = dtbl.Rows[Cnt]["IM_Prefix"].ToString();

                    objJob.InvNo__IM_InvNo = int.Parse(dtbl.Rows[Cnt]["IM_InvNo"].ToString());
                    objJob.Remarks1__IM_Remarks1 = dtbl.Rows[Cnt]["IM_Remarks1"].ToString();
                    objJob.SalesAccId__IM_SalesAccId = Convert.ToInt32(dtbl.Rows[Cnt]["IM_SalesAccId"].ToString());
                    objJob.Remarks1__IM_Remarks1 = dtbl.Rows[Cnt]["IM_Remarks1"].ToString();
                    objJob.Remarks2__IM_Remarks2 = dtbl.Rows[Cnt]["IM_Remarks2"].ToString();

                    objJob.Remarks3__IM_Remarks3 = dtbl.Rows[Cnt]["IM_Remarks3"].ToString();
                    objJob.Note1__IM_Note1 = dtbl.Rows[Cnt]["IM_Note1"].ToString();
                    objJob.Note2__IM_Note2 = dtbl.Rows[Cnt]["IM_Note2"].ToString();
                    objJob.Note3__IM_Note3 = dtbl.Rows[Cnt]["IM_Note3"].ToString();
                    objJob.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dtbl.Rows[Cnt]["IM_TotalAmt01"].ToString());

                    objJob.Charges01Desc__IM_Charges01Desc = dtbl.Rows[Cnt]["IM_Charges01Desc"].ToString();
                    // The Perc fields are copied as text, not parsed, so a NULL percentage becomes
                    // an empty string rather than an error.
                    objJob.Charges01Perc__IM_Charges01Perc = dtbl.Rows[Cnt]["IM_Charges01Perc"].ToString();
                    objJob.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges01Amt"].ToString());
                    objJob.Charges02Desc__IM_Charges02Desc = dtbl.Rows[Cnt]["IM_Charges02Desc"].ToString();
                    objJob.Charges02Perc__IM_Charges02Perc = dtbl.Rows[Cnt]["IM_Charges02Perc"].ToString();

                    objJob.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges02Amt"].ToString());
                    objJob.Charges03Desc__IM_Charges03Desc = dtbl.Rows[Cnt]["IM_Charges03Desc"].ToString();
                    objJob.Charges03Perc__IM_Charges03Perc = dtbl.Rows[Cnt]["IM_Charges03Perc"].ToString();
                    objJob.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges03Amt"].ToString());
                    objJob.Charges04Desc__IM_Charges04Desc = dtbl.Rows[Cnt]["IM_Charges04Desc"].ToString();

                    objJob.Charges04Perc__IM_Charges04Perc = dtbl.Rows[Cnt]["IM_Charges04Perc"].ToString();
                    objJob.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges04Amt"].ToString());
                    objJob.Charges05Desc__IM_Charges05Desc = dtbl.Rows[Cnt]["IM_Charges05Desc"].ToString();
                    objJob.Charges05Perc__IM_Charges05Perc = dtbl.Rows[Cnt]["IM_Charges05Perc"].ToString();

                    objJob.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges05Amt"].ToString());
                    objJob.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dtbl.Rows[Cnt]["IM_TotalAmt02"].ToString());
                    objJob.Tax01Desc__IM_Tax01Desc = dtbl.Rows[Cnt]["IM_Tax01Desc"].ToString();
                    objJob.Tax01Perc__IM_Tax01Perc = dtbl.Rows[Cnt]["IM_Tax01Perc"].ToString();

                    objJob.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Tax01Amt"].ToString());
                    objJob.Tax02Desc__IM_Tax02Desc = dtbl.Rows[Cnt]["IM_Tax02Desc"].ToString();
                    objJob.Tax02Perc__IM_Tax02Perc = dtbl.Rows[Cnt]["IM_Tax02Perc"].ToString();
                    objJob.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Tax02Amt"].ToString());

                    objJob.Tax03Des__IM_Tax03Desc = dtbl.Rows[Cnt]["IM_Tax03Desc"].ToString();
                    objJob.Tax03Perc__IM_Tax03Perc = dtbl.Rows[Cnt]["IM_Tax03Perc"].ToString();
                    objJob.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Tax03Amt"].ToString());

                    objJob.Tax04Desc__IM_Tax04Desc = dtbl.Rows[Cnt]["IM_Tax04Desc"].ToString();

                    objJob.Tax04Perc__IM_Tax04Perc = dtbl.Rows[Cnt]["IM_Tax04Perc"].ToString();
                    objJob.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Tax04Amt"].ToString());
                    objJob.Tax05Desc__IM_Tax05Desc = dtbl.Rows[Cnt]["IM_Tax05Desc"].ToString();
                    objJob.Tax05Perc__IM_Tax05Perc = dtbl.Rows[Cnt]["IM_Tax05Perc"].ToString();

                    objJob.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Tax05Amt"].ToString());
                    objJob.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dtbl.Rows[Cnt]["IM_TotalAmt03"].ToString());
                    objJob.Charges06Desc__IM_Charges06Desc = dtbl.Rows[Cnt]["IM_Charges06Desc"].ToString();
                    objJob.Charges06Perc__IM_Charges06Perc = dtbl.Rows[Cnt]["IM_Charges06Perc"].ToString();

                    objJob.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges06Amt"].ToString());
                    objJob.Charges07Desc__IM_Charges07Desc = dtbl.Rows[Cnt]["IM_Charges07Desc"].ToString();
                    objJob.Charges07Perc__IM_Charges07Perc = dtbl.Rows[Cnt]["IM_Charges07Perc"].ToString();
                    objJob.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges07Amt"].ToString());

                    objJob.Charges08Desc__IM_Charges08Desc = dtbl.Rows[Cnt]["IM_Charges08Desc"].ToString();

                    objJob.Charges08Perc__IM_Charges08Perc = dtbl.Rows[Cnt]["IM_Charges08Perc"].ToString();
                    objJob.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges08Amt"].ToString());
                    objJob.Charges09Desc__IM_Charges09Desc = dtbl.Rows[Cnt]["IM_Charges09Desc"].ToString();
                    objJob.Charges09Perc__IM_Charges09Perc = dtbl.Rows[Cnt]["IM_Charges09Perc"].ToString();

                    objJob.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges09Amt"].ToString());
                    objJob.Charges10Desc__IM_Charges10Desc = dtbl.Rows[Cnt]["IM_Charges10Desc"].ToString();
                    objJob.Charges10Perc__IM_Charges10Perc = dtbl.Rows[Cnt]["IM_Charges10Perc"].ToString();
                    objJob.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges10Amt"].ToString());
                    objJob.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dtbl.Rows[Cnt]["IM_TotalAmt04"].ToString());

                    objJob.tax06Desc__IM_Tax06Desc = dtbl.Rows[Cnt]["IM_Tax06Desc"].ToString();
                    objJob.Tax06Perc__IM_Tax06Perc = dtbl.Rows[Cnt]["IM_Tax06Perc"].ToString();
                    objJob.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Tax06Amt"].ToString());
                    objJob.tax07Desc__IM_Tax07Desc = dtbl.Rows[Cnt]["IM_Tax07Desc"].ToString();
                    objJob.Tax07Perc__IM_Tax07Perc = dtbl.Rows[Cnt]["IM_Tax07Perc"].ToString();

                    objJob.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Tax07Amt"].ToString());
                    objJob.tax08Desc__IM_Tax08Desc = dtbl.Rows[Cnt]["IM_Tax08Desc"].ToString();
                    objJob.Tax08Perc__IM_Tax08Perc = dtbl.Rows[Cnt]["IM_Tax08Perc"].ToString();
                    objJob.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Tax08Amt"].ToString());
                    objJob.tax09Desc__IM_Tax09Desc = dtbl.Rows[Cnt]["IM_Tax09Desc"].ToString();

                    objJob.Tax09Perc__IM_Tax09Perc = dtbl.Rows[Cnt]["IM_Tax09Perc"].ToString();
                    objJob.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Tax09Amt"].ToString());
                    objJob.tax10Desc__IM_Tax10Desc = dtbl.Rows[Cnt]["IM_Tax10Desc"].ToString();
                    objJob.Tax10Perc__IM_Tax10Perc = dtbl.Rows[Cnt]["IM_Tax10Perc"].ToString();

                    objJob.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Tax10Amt"].ToString());
                    objJob.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dtbl.Rows[Cnt]["IM_TotalAmt05"].ToString());
                    objJob.Charges11Desc__IM_Charges11Desc = dtbl.Rows[Cnt]["IM_Charges11Desc"].ToString();
                    objJob.Charges11Perc__IM_Charges11Perc = dtbl.Rows[Cnt]["IM_Charges11Perc"].ToString();

                    objJob.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges11Amt"].ToString());
                    objJob.Charges12Desc__IM_Charges12Desc = dtbl.Rows[Cnt]["IM_Charges12Desc"].ToString();

                    objJob.Charges12Perc__IM_Charges12Perc = dtbl.Rows[Cnt]["IM_Charges12Perc"].ToString();
                    objJob.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges12Amt"].ToString());
                    objJob.Charges13Desc__IM_Charges13Desc = dtbl.Rows[Cnt]["IM_Charges13Desc"].ToString();
                    objJob.Charges13Perc__IM_Charges13Perc = dtbl.Rows[Cnt]["IM_Charges13Perc"].ToString();

                    objJob.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges13Amt"].ToString());
                    objJob.Charges14Desc__IM_Charges14Desc = dtbl.Rows[Cnt]["IM_Charges14Desc"].ToString();
                    objJob.Charges14Perc__IM_Charges14Perc = dtbl.Rows[Cnt]["IM_Charges14Perc"].ToString();
                    objJob.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges14Amt"].ToString());

                    objJob.Charges15Desc__IM_Charges15Desc = dtbl.Rows[Cnt]["IM_Charges15Desc"].ToString();
                    objJob.Charges15Perc__IM_Charges15Perc = dtbl.Rows[Cnt]["IM_Charges15Perc"].ToString();
                    objJob.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_Charges15Amt"].ToString());
                    objJob.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dtbl.Rows[Cnt]["IM_TotalAmt06"].ToString());

                    // This read is unconditional, so a NULL IM_RndOff already throws here, before
                    // the guarded read of the same column further down.
                    objJob.RoundOff__IM_RndOff = Convert.ToDouble(dtbl.Rows[Cnt]["IM_RndOff"].ToString());
                    // IM_RndOffAccId holds the oGlobal.RoundOffPurchase id written by the update
                    // above, because that update ran before this select.
                    objJob.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_RndOffAccId"].ToString());
                    objJob.BillAmt__IM_BillAmt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_BillAmt"].ToString());

                    // All fifteen charge account ids and all ten tax account ids are read without
                    // a NULL check, so each of these columns must contain a number for the invoice
                    // to be transferred.
                    objJob.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges01AccId"].ToString());
                    objJob.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges02AccId"].ToString());
                    objJob.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges03AccId"].ToString());
                    objJob.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges04AccId"].ToString());
                    objJob.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges05AccId"].ToString());
                    objJob.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges06AccId"].ToString());
                    objJob.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges07AccId"].ToString());
                    objJob.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges08AccId"].ToString());
                    objJob.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges09AccId"].ToString());
                    objJob.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges10AccId"].ToString());
                    objJob.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges11AccId"].ToString());
                    objJob.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges12AccId"].ToString());
                    objJob.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges13AccId"].ToString());
                    objJob.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges14AccId"].ToString());
                    objJob.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Charges15AccId"].ToString());
                    objJob.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Tax01AccId"].ToString());
                    objJob.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Tax02AccId"].ToString());
                    objJob.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Tax03AccId"].ToString());
                    objJob.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Tax04AccId"].ToString());
                    objJob.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Tax05AccId"].ToString());
                    objJob.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Tax06AccId"].ToString());
                    // Tax07AccId to Tax10AccId come from the update, so they hold the configured
                    // CESSAcc_P, CGSTAcc_P, SGSTAcc_P and IGSTAcc_P ids, not whatever the invoice
                    // held before.
                    objJob.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Tax07AccId"].ToString());
                    objJob.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Tax08AccId"].ToString());
                    objJob.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Tax09AccId"].ToString());
                    objJob.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dtbl.Rows[Cnt]["IM_Tax10AccId"].ToString());
                    // The GST summary fields below are optional. For example, a NULL IM_GTaxable
                    // reads as "", the assignment is skipped, and GTaxable__IM_GTaxable keeps its
                    // starting value instead of stopping the transfer.
                    if (dtbl.Rows[Cnt]["IM_GTaxable"] != null && dtbl.Rows[Cnt]["IM_GTaxable"].ToString() != "")
                        objJob.GTaxable__IM_GTaxable = Convert.ToDouble(dtbl.Rows[Cnt]["IM_GTaxable"].ToString());
                    if (dtbl.Rows[Cnt]["IM_GIGST"] != null && dtbl.Rows[Cnt]["IM_GIGST"].ToString() != "")
                        objJob.GIGST__IM_GIGST = Convert.ToDouble(dtbl.Rows[Cnt]["IM_GIGST"].ToString());
                    if (dtbl.Rows[Cnt]["IM_GSGST"] != null && dtbl.Rows[Cnt]["IM_GSGST"].ToString() != "")
                        objJob.GSGST__IM_GSGST = Convert.ToDouble(dtbl.Rows[Cnt]["IM_GSGST"].ToString());
                    if (dtbl.Rows[Cnt]["IM_GCGST"] != null && dtbl.Rows[Cnt]["IM_GCGST"].ToString() != "")
                        objJob.GCGST__IM_GCGST = Convert.ToDouble(dtbl.Rows[Cnt]["IM_GCGST"].ToString());
                    if (dtbl.Rows[Cnt]["IM_GST"] != null && dtbl.Rows[Cnt]["IM_GST"].ToString() != "")
                        objJob.GST__IM_GST = Convert.ToDouble(dtbl.Rows[Cnt]["IM_GST"].ToString());
                    if (dtbl.Rows[Cnt]["IM_CessAmt"] != null && dtbl.Rows[Cnt]["IM_CessAmt"].ToString() != "")
                        objJob.CessAmt__IM_CessAmt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_CessAmt"].ToString());
                    if (dtbl.Rows[Cnt]["IM_GNetAmt"] != null && dtbl.Rows[Cnt]["IM_GNetAmt"].ToString() != "")
                        objJob.GNetAmt__IM_GNetAmt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_GNetAmt"].ToString());
                    if (dtbl.Rows[Cnt]["IM_RndOff"] != null && dtbl.Rows[Cnt]["IM_RndOff"].ToString() != "")
                        objJob.RoundOff__IM_RndOff = Convert.ToDouble(dtbl.Rows[Cnt]["IM_RndOff"].ToString());
                    // ReverseCharge is assigned only when the column has text. An empty or NULL
                    // value leaves the BaseInvoice starting value, which then decides the branch
                    // below.
                    if (dtbl.Rows[Cnt]["IM_ReverseCharge"] != null && dtbl.Rows[Cnt]["IM_ReverseCharge"].ToString() != "")
                        objJob.ReverseCharge__IM_ReverseCharge = dtbl.Rows[Cnt]["IM_ReverseCharge"].ToString();
                    if (dtbl.Rows[Cnt]["IM_RefAmt"] != null && dtbl.Rows[Cnt]["IM_RefAmt"].ToString() != "")
                        objJob.RefAmt__IM_RefAmt = Convert.ToDouble(dtbl.Rows[Cnt]["IM_RefAmt"].ToString());

                    // Both comparisons are exact and case-sensitive. For example, Remarks3
                    // "UnRegistered" with ReverseCharge "T" takes the first branch, while
                    // "unregistered", or ReverseCharge "F", takes the second.
                    if (objJob.Remarks3__IM_Remarks3 == "UnRegistered" && objJob.ReverseCharge__IM_ReverseCharge == "T")
                    {
                        // objJob is passed by ref, so the called method may change or replace it.
                        // It is not read again after this call, and a new BaseInvoice is built for
                        // the next row.
                        Save_JobworkToVoucher_WithCharges_UnRegistered(ref objJob, "New", "Expense", false);
                    }
                    else
                    {
                        // Same arguments as the unregistered path: "New", "Expense" and false.
                        // Only the method that receives the invoice differs.
                        Save_JobworkToVoucher_WithCharges(ref objJob, "New", "Expense", false);
                    }
                    // The count goes up after either save method returns, so it counts rows handed
                    // over, not vouchers written.
                    i++;
                }
                // Shown once after the loop, with the processed count appended directly to the
                // text.
                System.Windows.Forms.MessageBox.Show("Record is Transfered Succesfully." + i.ToString());
            }
            catch (System.Exception ex)
            {
                // The log text joins the runtime class name, this method's name from reflection,
                // the exception message and its Source, separated by tildes, so each log entry
                // shows where the failure happened.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                // The user sees the same text that is written to the log. The exception is not
                // rethrown, so the caller carries on as if the call had returned.
                MessageBox.Show(LogMessage);
                                // Logged after the message box has been closed, so the log entry
                                // is written only once the user dismisses the dialog.
                                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
