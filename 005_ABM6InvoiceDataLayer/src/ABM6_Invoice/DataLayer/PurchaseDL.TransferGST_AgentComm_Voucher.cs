/*
 * Rebuilds the Commission vouchers for purchase records with prefix AC and tax type 10 in three
 * steps. First it deletes the existing vouchers for those records and rewrites several account
 * columns in purchase_master from global settings. Then it reads the same records back, in date
 * and invoice-number order. Each row is copied into a new BaseInvoice and passed to one of two
 * save methods, chosen by the row's registration and reverse-charge values. A count is shown when
 * all rows succeed; any exception stops the loop and is shown and logged.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

using LorraTor;
using MySql.Data.MySqlClient;







namespace ABM6_Invoice.DataLayer
{
    
    public partial class PurchaseDL
    {

   public void TransferGST_AgentComm_Voucher()
        {
            // One handler covers the delete, the update, the read and every per-row save, so a
            // failure at any step ends the whole method at the catch block.
            try
            {
                // The shared cn field is assigned here and reassigned before the read below, so
                // every statement in this method runs on whichever connection objCmp returned
                // last.
                cn = objCmp.ConnectForReader(2L);
                string s1 = "";
                // Clears vouchers of entry type P, type Commission and prefix AC whose V_Id
                // matches the IM_Id of an AC, tax-type-10 purchase, so the loop below starts from
                // none for these invoices before saving them again.
                s1 = s1 + " Delete  from vouchers where   V_EntryType = 'P' and V_Type = 'Commission' and V_Prefix = 'AC' and V_Id in (select IM_Id from purchase_master where IM_Prefix  in ('AC')  and  IM_TaxTypeId = 10);" + Environment.NewLine;
                                        
                // Points the round-off account and tax accounts 07 to 10 at the purchase accounts
                // held in oGlobal (07 CESS, 08 CGST, 09 SGST, 10 IGST), and copies each row's own
                // IM_OrderId into IM_Charges05AccId.
                s1 = s1 + " update purchase_master set IM_Charges05AccId = IM_OrderId , IM_RndOffAccId  = @RoundOffPurchase ,IM_Tax07AccId  = @CESSAcc_P ,IM_Tax08AccId  = @CGSTAcc_P ,IM_Tax09AccId  = @SGSTAcc_P ,IM_Tax10AccId  = @IGSTAcc_P";
                // The WHERE clause uses the same prefix and tax-type filter as the delete and the
                // select below, so exactly the same set of purchases is deleted from, updated and
                // then read.
                s1 = s1 + " where IM_TaxTypeId = 10 and  IM_Prefix  in ('AC');";

               

                // The delete and the update travel as one command text separated by semicolons and
                // run in a single ExecuteNonQuery; the parameters below are used only by the
                // update.
                MySqlCommand cmd_update = new MySqlCommand(s1, cn);
                cmd_update.Parameters.AddWithValue("@RoundOffPurchase", oGlobal.RoundOffPurchase);
                cmd_update.Parameters.AddWithValue("@CESSAcc_P", oGlobal.CESSAcc_P);
                cmd_update.Parameters.AddWithValue("@CGSTAcc_P", oGlobal.CGSTAcc_P);
                cmd_update.Parameters.AddWithValue("@SGSTAcc_P", oGlobal.SGSTAcc_P);
                cmd_update.Parameters.AddWithValue("@IGSTAcc_P", oGlobal.IGSTAcc_P);
                // The update has to finish before the select runs, so that the account IDs copied
                // into each BaseInvoice further down are the newly written ones.
                cmd_update.ExecuteNonQuery();


                cn = objCmp.ConnectForReader(3L);
                // Rows are read after the update and ordered by IM_Date, then IM_InvNo, so
                // vouchers are saved in date order, and by invoice number within one date.
                string scmd = " select * from purchase_master where IM_Prefix  in ('AC')  and  IM_TaxTypeId = 10 order by IM_Date,IM_InvNo";
                MySqlDataAdapter da = new MySqlDataAdapter(scmd, cn);
                System.Data.DataTable dt = new System.Data.DataTable();
                da.Fill(dt);
                // Counts rows that reached a save call; it is shown in the final message.
                int i = 0;

                int j = 0;
                // An empty result skips the loop, and the message then ends in 0.
                for (j = 0; j <= dt.Rows.Count - 1; j++)
                {
                    // A fresh BaseInvoice per row keeps values from one invoice from carrying into
                    // the next.
                    BaseInvoice objInv = new BaseInvoice();

                    // Unguarded conversions such as this one throw on a database NULL, because
                    // DBNull converts to an empty string; the exception ends the loop at that row,
                    // and the rows before it have already been saved.
                    objInv.Id__IM_Id = Convert.ToInt64(dt.Rows[j]["IM_Id"].ToString());
                    objInv.MacId__IM_MacId = (int.Parse(dt.Rows[j]["IM_MacId"].ToString()));
                    objInv.RecordId__IM_RecId = (int.Parse(dt.Rows[j]["IM_RecId"].ToString()));
                    objInv.UserId__IM_UserId = (int.Parse(dt.Rows[j]["IM_UserId"].ToString()));
                    objInv.Year__IM_Year = dt.Rows[j]["IM_Year"].ToString();
                    objInv.Type__IM_Type = dt.Rows[j]["IM_Type"].ToString();


                    // A database NULL arrives as DBNull rather than null, and its ToString() is
                    // empty, so the empty-string test is what skips such a date; the property is
                    // then left unassigned.
                    if (!(dt.Rows[j]["IM_Date"] == null) && dt.Rows[j]["IM_Date"].ToString() != "")
                    {
                        objInv.Date__IM_Date = Convert.ToDateTime(dt.Rows[j]["IM_Date"].ToString());
                    }

                    objInv.CustRefNo__IM_CustRefNo = dt.Rows[j]["IM_CustRefNo"].ToString();
                    // Every row here has IM_TaxTypeId 10 because of the select filter.
                    objInv.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt.Rows[j]["IM_TaxTypeId"].ToString());
                    objInv.CashCredit__IM_CashCredit = (dt.Rows[j]["IM_CashCredit"].ToString());
                    objInv.CustomerId__IM_CustId = (int.Parse(dt.Rows[j]["IM_CustId"].ToString()));
                    // Bill amount is read again from the same column further down; both reads give
                    // the same value.
                    objInv.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[j]["IM_BillAmt"].ToString());

                    objInv.InvoiceNumber__IM_InvoiceNo = dt.Rows[j]["IM_InvoiceNo"].ToString();
                    // Same value as the IM_Type read earlier, written again to the same property.
                    objInv.Type__IM_Type = dt.Rows[j]["IM_Type"].ToString();
                    objInv.Suffix__IM_Suffix = dt.Rows[j]["IM_Suffix"].ToString();
                    objInv.Prefix__IM_Prefix = dt.Rows[j]["IM_Prefix"].ToString();
                    objInv.InvNo__IM_InvNo = (int.Parse(dt.Rows[j]["IM_InvNo"].ToString()));

                    objInv.Remarks1__IM_Remarks1 = dt.Rows[j]["IM_Remarks1"].ToString();
                    objInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt.Rows[j]["IM_SalesAccId"].ToString());
                    // Repeats the IM_Remarks1 read two lines above; Remarks3, read next, is the
                    // one the save branch below tests.
                    objInv.Remarks1__IM_Remarks1 = dt.Rows[j]["IM_Remarks1"].ToString();
                    objInv.Remarks2__IM_Remarks2 = dt.Rows[j]["IM_Remarks2"].ToString();
                    objInv.Remarks3__IM_Remarks3 = dt.Rows[j]["IM_Remarks3"].ToString();
                    objInv.Note1__IM_Note1 = dt.Rows[j]["IM_Note1"].ToString();
                    objInv.Note2__IM_Note2 = dt.Rows[j]["IM_Note2"].ToString();
                    objInv.Note3__IM_Note3 = dt.Rows[j]["IM_Note3"].ToString();
                    // The amount blocks follow the row layout: charges 01–05, subtotal 02, taxes
                    // 01–05, subtotal 03, charges 06–10, subtotal 04, taxes 06–10, subtotal 05,
                    // charges 11–15 and subtotal 06. Each group has a text description, a text
                    // percentage and a double amount.
                    objInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt.Rows[j]["IM_TotalAmt01"].ToString());

                    objInv.Charges01Desc__IM_Charges01Desc = dt.Rows[j]["IM_Charges01Desc"].ToString();
                    // Percentages are kept as strings exactly as stored, so a NULL becomes an
                    // empty string here instead of throwing.
                    objInv.Charges01Perc__IM_Charges01Perc = dt.Rows[j]["IM_Charges01Perc"].ToString();
                    objInv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges01Amt"].ToString());

                    objInv.Charges02Desc__IM_Charges02Desc = dt.Rows[j]["IM_Charges02Desc"].ToString();
                    objInv.Charges02Perc__IM_Charges02Perc = dt.Rows[j]["IM_Charges02Perc"].ToString();
                    objInv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges02Amt"].ToString());

                    objInv.Charges03Desc__IM_Charges03Desc = dt.Rows[j]["IM_Charges03Desc"].ToString();
                    objInv.Charges03Perc__IM_Charges03Perc = dt.Rows[j]["IM_Charges03Perc"].ToString();
                    objInv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges03Amt"].ToString());


                    objInv.Charges04Desc__IM_Charges04Desc = dt.Rows[j]["IM_Charges04Desc"].ToString();
                    objInv.Charges04Perc__IM_Charges04Perc = dt.Rows[j]["IM_Charges04Perc"].ToString();
                    objInv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges04Amt"].ToString());


                    objInv.Charges05Desc__IM_Charges05Desc = dt.Rows[j]["IM_Charges05Desc"].ToString();
                    objInv.Charges05Perc__IM_Charges05Perc = dt.Rows[j]["IM_Charges05Perc"].ToString();
                    objInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges05Amt"].ToString());


                    objInv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt.Rows[j]["IM_TotalAmt02"].ToString());

                    objInv.Tax01Desc__IM_Tax01Desc = dt.Rows[j]["IM_Tax01Desc"].ToString();
                    objInv.Tax01Perc__IM_Tax01Perc = dt.Rows[j]["IM_Tax01Perc"].ToString();
                    objInv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax01Amt"].ToString());


                    objInv.Tax02Desc__IM_Tax02Desc = dt.Rows[j]["IM_Tax02Desc"].ToString();
                    objInv.Tax02Perc__IM_Tax02Perc = dt.Rows[j]["IM_Tax02Perc"].ToString();
                    objInv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax02Amt"].ToString());

                    objInv.Tax03Des__IM_Tax03Desc = dt.Rows[j]["IM_Tax03Desc"].ToString();
                    objInv.Tax03Perc__IM_Tax03Perc = dt.Rows[j]["IM_Tax03Perc"].ToString();
                    objInv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax03Amt"].ToString());


                    objInv.Tax04Desc__IM_Tax04Desc = dt.Rows[j]["IM_Tax04Desc"].ToString();
                    objInv.Tax04Perc__IM_Tax04Perc = dt.Rows[j]["IM_Tax04Perc"].ToString();
                    objInv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax04Amt"].ToString());


                    objInv.Tax05Desc__IM_Tax05Desc = dt.Rows[j]["IM_Tax05Desc"].ToString();
                    objInv.Tax05Perc__IM_Tax05Perc = dt.Rows[j]["IM_Tax05Perc"].ToString();
                    objInv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax05Amt"].ToString());


                    objInv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt.Rows[j]["IM_TotalAmt03"].ToString());

                    objInv.Charges06Desc__IM_Charges06Desc = dt.Rows[j]["IM_Charges06Desc"].ToString();
                    objInv.Charges06Perc__IM_Charges06Perc = dt.Rows[j]["IM_Charges06Perc"].ToString();
                    objInv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges06Amt"].ToString());


                    objInv.Charges07Desc__IM_Charges07Desc = dt.Rows[j]["IM_Charges07Desc"].ToString();
                    objInv.Charges07Perc__IM_Charges07Perc = dt.Rows[j]["IM_Charges07Perc"].ToString();
                    objInv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges07Amt"].ToString());


                    objInv.Charges08Desc__IM_Charges08Desc = dt.Rows[j]["IM_Charges08Desc"].ToString();
                    objInv.Charges08Perc__IM_Charges08Perc = dt.Rows[j]["IM_Charges08Perc"].ToString();
                    objInv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges08Amt"].ToString());

                    objInv.Charges09Desc__IM_Charges09Desc = dt.Rows[j]["IM_Charges09Desc"].ToString();
                    objInv.Charges09Perc__IM_Charges09Perc = dt.Rows[j]["IM_Charges09Perc"].ToString();
                    objInv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges09Amt"].ToString());


                    objInv.Charges10Desc__IM_Charges10Desc = dt.Rows[j]["IM_Charges10Desc"].ToString();
                    objInv.Charges10Perc__IM_Charges10Perc = dt.Rows[j]["IM_Charges10Perc"].ToString();
                    objInv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges10Amt"].ToString());

                    objInv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt.Rows[j]["IM_TotalAmt04"].ToString());

                    objInv.tax06Desc__IM_Tax06Desc = dt.Rows[j]["IM_Tax06Desc"].ToString();
                    objInv.Tax06Perc__IM_Tax06Perc = dt.Rows[j]["IM_Tax06Perc"].ToString();
                    objInv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax06Amt"].ToString());


                    objInv.tax07Desc__IM_Tax07Desc = dt.Rows[j]["IM_Tax07Desc"].ToString();
                    objInv.Tax07Perc__IM_Tax07Perc = dt.Rows[j]["IM_Tax07Perc"].ToString();
                    objInv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax07Amt"].ToString());


                    objInv.tax08Desc__IM_Tax08Desc = dt.Rows[j]["IM_Tax08Desc"].ToString();
                    objInv.Tax08Perc__IM_Tax08Perc = dt.Rows[j]["IM_Tax08Perc"].ToString();
                    objInv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax08Amt"].ToString());


                    objInv.tax09Desc__IM_Tax09Desc = dt.Rows[j]["IM_Tax09Desc"].ToString();
                    objInv.Tax09Perc__IM_Tax09Perc = dt.Rows[j]["IM_Tax09Perc"].ToString();
                    objInv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax09Amt"].ToString());

                    objInv.tax10Desc__IM_Tax10Desc = dt.Rows[j]["IM_Tax10Desc"].ToString();
                    objInv.Tax10Perc__IM_Tax10Perc = dt.Rows[j]["IM_Tax10Perc"].ToString();
                    objInv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt.Rows[j]["IM_Tax10Amt"].ToString());

                    objInv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt.Rows[j]["IM_TotalAmt05"].ToString());

                    objInv.Charges11Desc__IM_Charges11Desc = dt.Rows[j]["IM_Charges11Desc"].ToString();
                    objInv.Charges11Perc__IM_Charges11Perc = dt.Rows[j]["IM_Charges11Perc"].ToString();
                    objInv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges11Amt"].ToString());


                    objInv.Charges12Desc__IM_Charges12Desc = dt.Rows[j]["IM_Charges12Desc"].ToString();
                    objInv.Charges12Perc__IM_Charges12Perc = dt.Rows[j]["IM_Charges12Perc"].ToString();
                    objInv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges12Amt"].ToString());


                    objInv.Charges13Desc__IM_Charges13Desc = dt.Rows[j]["IM_Charges13Desc"].ToString();
                    objInv.Charges13Perc__IM_Charges13Perc = dt.Rows[j]["IM_Charges13Perc"].ToString();
                    objInv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges13Amt"].ToString());

                    objInv.Charges14Desc__IM_Charges14Desc = dt.Rows[j]["IM_Charges14Desc"].ToString();
                    objInv.Charges14Perc__IM_Charges14Perc = dt.Rows[j]["IM_Charges14Perc"].ToString();
                    objInv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges14Amt"].ToString());


                    objInv.Charges15Desc__IM_Charges15Desc = dt.Rows[j]["IM_Charges15Desc"].ToString();
                    objInv.Charges15Perc__IM_Charges15Perc = dt.Rows[j]["IM_Charges15Perc"].ToString();
                    objInv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt.Rows[j]["IM_Charges15Amt"].ToString());

                    objInv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt.Rows[j]["IM_TotalAmt06"].ToString());


                    // This conversion runs without a guard; the guarded read of the same column
                    // later can only set the same value again.
                    objInv.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[j]["IM_RndOff"].ToString());

                    // Because of the earlier update, this holds the RoundOffPurchase account from
                    // oGlobal.
                    objInv.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dt.Rows[j]["IM_RndOffAccId"].ToString());
                    objInv.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[j]["IM_BillAmt"].ToString());

                    objInv.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges01AccId"].ToString());
                    objInv.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges02AccId"].ToString());
                    objInv.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges03AccId"].ToString());
                    objInv.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges04AccId"].ToString());
                    // After the update this holds the row's IM_OrderId rather than the value it
                    // had before this method ran.
                    objInv.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges05AccId"].ToString());
                    objInv.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges06AccId"].ToString());
                    objInv.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges07AccId"].ToString());
                    objInv.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges08AccId"].ToString());
                    objInv.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges09AccId"].ToString());
                    objInv.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges10AccId"].ToString());
                    objInv.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges11AccId"].ToString());
                    objInv.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges12AccId"].ToString());
                    objInv.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges13AccId"].ToString());
                    objInv.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges14AccId"].ToString());
                    objInv.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dt.Rows[j]["IM_Charges15AccId"].ToString());

                    objInv.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax01AccId"].ToString());
                    objInv.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax02AccId"].ToString());
                    objInv.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax03AccId"].ToString());
                    objInv.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax04AccId"].ToString());
                    objInv.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax05AccId"].ToString());
                    objInv.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax06AccId"].ToString());
                    // Tax accounts 07 to 10 were set by the update to the CESS, CGST, SGST and
                    // IGST purchase accounts, so every row read here carries the same four IDs.
                    objInv.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax07AccId"].ToString());
                    objInv.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax08AccId"].ToString());
                    objInv.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax09AccId"].ToString());
                    objInv.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dt.Rows[j]["IM_Tax10AccId"].ToString());


                    // The GST totals, net amount, reverse-charge flag and reference amount are
                    // read only when present; a NULL column leaves the matching property
                    // unassigned instead of throwing.
                    if (!(dt.Rows[j]["IM_GTaxable"] == null) && dt.Rows[j]["IM_GTaxable"].ToString() != "")
                    {
                        objInv.GTaxable__IM_GTaxable = Convert.ToDouble(dt.Rows[j]["IM_GTaxable"].ToString());
                    }


                    if (!(dt.Rows[j]["IM_GIGST"] == null) && dt.Rows[j]["IM_GIGST"].ToString() != "")
                    {
                        objInv.GIGST__IM_GIGST = Convert.ToDouble(dt.Rows[j]["IM_GIGST"].ToString());
                    }

                    if (!(dt.Rows[j]["IM_GSGST"] == null) && dt.Rows[j]["IM_GSGST"].ToString() != "")
                    {
                        objInv.GSGST__IM_GSGST = Convert.ToDouble(dt.Rows[j]["IM_GSGST"].ToString());
                    }

                    if (!(dt.Rows[j]["IM_GCGST"] == null) && dt.Rows[j]["IM_GCGST"].ToString() != "")
                    {
                        objInv.GCGST__IM_GCGST = Convert.ToDouble(dt.Rows[j]["IM_GCGST"].ToString());
                    }

                    if (!(dt.Rows[j]["IM_GST"] == null) && dt.Rows[j]["IM_GST"].ToString() != "")
                    {
                        objInv.GST__IM_GST = Convert.ToDouble(dt.Rows[j]["IM_GST"].ToString());
                    }

                    if (!(dt.Rows[j]["IM_CessAmt"] == null) && dt.Rows[j]["IM_CessAmt"].ToString() != "")
                    {
                        objInv.CessAmt__IM_CessAmt = Convert.ToDouble(dt.Rows[j]["IM_CessAmt"].ToString());
                    }


                    if (!(dt.Rows[j]["IM_GNetAmt"] == null) && dt.Rows[j]["IM_GNetAmt"].ToString() != "")
                    {
                        objInv.GNetAmt__IM_GNetAmt = Convert.ToDouble(dt.Rows[j]["IM_GNetAmt"].ToString());
                    }
                    if (!(dt.Rows[j]["IM_RndOff"] == null) && dt.Rows[j]["IM_RndOff"].ToString() != "")
                    {
                        objInv.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[j]["IM_RndOff"].ToString());
                    }

                    // The branch below depends on this value; when the column is empty, the
                    // property was never assigned from this row.
                    if (!(dt.Rows[j]["IM_ReverseCharge"] == null) && dt.Rows[j]["IM_ReverseCharge"].ToString() != "")
                    {
                        objInv.ReverseCharge__IM_ReverseCharge = (dt.Rows[j]["IM_ReverseCharge"].ToString());
                    }

                    if (!(dt.Rows[j]["IM_RefAmt"] == null) && dt.Rows[j]["IM_RefAmt"].ToString() != "")
                    {
                        objInv.RefAmt__IM_RefAmt = Convert.ToDouble(dt.Rows[j]["IM_RefAmt"].ToString());
                    }


                    // The comparison is exact and case-sensitive. For example, Remarks3
                    // "UnRegistered" with ReverseCharge "T" takes the first branch, while
                    // "unregistered" with "T", or "UnRegistered" with "F", takes the second.
                    if (objInv.Remarks3__IM_Remarks3 == "UnRegistered" && objInv.ReverseCharge__IM_ReverseCharge == "T")
                    {
                        // Both calls pass the invoice by ref, "New" and "Commission", the same
                        // text the opening delete matches in V_Type, plus true.
                        Save_JobworkToVoucher_WithCharges_UnRegistered(ref objInv, "New", "Commission", true);
                    }
                    else
                    {
                        Save_JobworkToVoucher_WithCharges(ref objInv, "New", "Commission", true);
                    }


                    // Counts one per loop pass, so after a clean run it equals dt.Rows.Count.
                    i++;
                }

                // The count is appended without a space; three rows give "Record is Transfered
                // Succesfully.3".
                MessageBox.Show("Record is Transfered Succesfully." + i);
                // Returning here keeps a successful run from reaching any code after the try
                // block.
                return;
            }
            catch (Exception ex)


            {
                // Builds text such as "Err ~ PurchaseDL ~  TransferGST_AgentComm_Voucher()  :
                // <message> Source : <source>", using the runtime type name and the exception's
                // message and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The user sees the same text that is written to the exception log on the next
                // line.
                MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
                }

           
        }

    }
}
