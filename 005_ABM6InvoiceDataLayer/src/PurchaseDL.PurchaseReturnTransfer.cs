/*
 * Rebuilds accounting entries from stored purchase records. TransferGST_PurchaseRetrun_Voucher
 * removes existing vouchers for tax-type-10 purchase returns (prefix PR). It then rewrites the
 * round-off and tax account ids on tax-type-10 masters from oGlobal settings, reloads each return
 * row into a BaseInvoice, and passes it to one of two voucher save routines. TransferPurchase
 * reads non-return purchases in a date range along with their summed payments, deletes reference
 * rows of type P in that range, and saves a reference entry again for each credit purchase. Both
 * methods report in a message box, and on any exception they stop and show and log the error;
 * nothing here undoes statements that already ran.
 */
using System;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using Weldano;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using ABM6_Voucher.DataLayer;
using System.Linq;
using ABM6_Item;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {


         /// <summary>
         /// Deletes and regenerates purchase-return vouchers for every tax-type-10 return in a
         /// fixed order: delete, update account ids, read back, save each row. The update must come
         /// before the read so that the rows loaded below already carry the new account ids.
         /// </summary>
         public void TransferGST_PurchaseRetrun_Voucher()
         {
             try
             {

                 // Opens the connection used for the delete and update batch. A separate
                 // ConnectForReader call supplies the connection for the read that follows.
                 cn = objCmp.ConnectForReader(2);
                 // The subquery limits the delete to vouchers whose V_Id matches the IM_Id of a
                 // PR-prefixed, tax-type-10 purchase master. These are the same rows the select
                 // below reloads, so each one is saved again with mode "New" after its old
                 // vouchers are gone.
                 string sSQL = " Delete  from vouchers where   V_EntryType = 'PR' and V_Type = 'PurchaseR' and  V_Id in ( select IM_Id from purchase_master where IM_Prefix  in ('PR') and  IM_TaxTypeId =10);" + Environment.NewLine;
                 // This update filters only on IM_TaxTypeId = 10, so it touches every tax-type-10
                 // master, not just PR rows. It maps round-off to RoundOffPurchase, Tax07 to
                 // CESSAcc_P, Tax08 to CGSTAcc_P, Tax09 to SGSTAcc_P and Tax10 to IGSTAcc_P.
                 sSQL = sSQL + " update purchase_master set IM_RndOffAccId  = " + oGlobal.RoundOffPurchase + " ,IM_Tax07AccId  = "  + oGlobal.CESSAcc_P + " ,IM_Tax08AccId  = " + oGlobal.CGSTAcc_P + " ,IM_Tax09AccId  = " + oGlobal.SGSTAcc_P + " ,IM_Tax10AccId  = " + oGlobal.IGSTAcc_P + " where IM_TaxTypeId = 10;";
                 MySqlCommand cmd = new MySqlCommand(sSQL, cn);
                 // The delete and the update are sent as one batch in a single ExecuteNonQuery
                 // call; the trailing semicolon on the first statement separates them.
                 cmd.ExecuteNonQuery();

                  cn = objCmp.ConnectForReader(3);
                  // Uses the same filter as the delete and orders by date and then invoice number,
                  // so vouchers are saved in chronological order within each date.
                  sSQL = " select * from purchase_master where IM_Prefix  in ('PR') and  IM_TaxTypeId =10  order by IM_Date,IM_InvNo";
                  MySqlDataAdapter daSQL = new MySqlDataAdapter(sSQL, cn);
                  DataTable datSQL = new DataTable();
                  // All matching rows load into memory at once. With no rows the loop is skipped
                  // and the final message reports a count of 0.
                  daSQL.Fill(datSQL);
                  // Counts rows that have been handed to a save routine without throwing.
                  int iCount = 0;
                  for (int i = 0; i < datSQL.Rows.Count; i++)
                  {

                      BaseInvoice objInv = new BaseInvoice();
                      // Every unguarded conversion goes through ToString. A SQL NULL arrives as
                      // DBNull, becomes "", and makes Convert or int.Parse throw. That jumps to
                      // the catch block and abandons the remaining rows.
                      objInv.Id__IM_Id = Convert.ToInt64(datSQL.Rows[i]["IM_Id"].ToString());
                      objInv.MacId__IM_MacId = int.Parse(datSQL.Rows[i]["IM_MacId"].ToString());
                      objInv.RecordId__IM_RecId = int.Parse(datSQL.Rows[i]["IM_RecId"].ToString());
                      objInv.UserId__IM_UserId = int.Parse(datSQL.Rows[i]["IM_UserId"].ToString());
                      objInv.Year__IM_Year = datSQL.Rows[i]["IM_Year"].ToString();
                      objInv.Type__IM_Type = datSQL.Rows[i]["IM_Type"].ToString();

                      // The DataRow indexer returns DBNull.Value for a NULL column, not null, so
                      // the null test never fires; the empty-string test is the one that skips
                      // NULL dates. A skipped date is left at the BaseInvoice default.
                      if (datSQL.Rows[i]["IM_Date"] != null && datSQL.Rows[i]["IM_Date"].ToString() != "")
                      {
                          objInv.Date__IM_Date = Convert.ToDateTime(datSQL.Rows[i]["IM_Date"].ToString());
                      }
                      // Always 10 here because of the where clause on the select.
                      objInv.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(datSQL.Rows[i]["IM_TaxTypeId"].ToString());
                      objInv.CashCredit__IM_CashCredit = datSQL.Rows[i]["IM_CashCredit"].ToString();
                      objInv.CustomerId__IM_CustId = int.Parse(datSQL.Rows[i]["IM_CustId"].ToString());
                      objInv.BillAmt__IM_BillAmt = Convert.ToDouble(datSQL.Rows[i]["IM_BillAmt"].ToString());
                      objInv.InvoiceNumber__IM_InvoiceNo = datSQL.Rows[i]["IM_InvoiceNo"].ToString(); ;
                      objInv.CustRefNo__IM_CustRefNo = datSQL.Rows[i]["IM_CustRefNo"].ToString();
                      objInv.Type__IM_Type = datSQL.Rows[i]["IM_Type"].ToString();
                      objInv.Suffix__IM_Suffix = datSQL.Rows[i]["IM_Suffix"].ToString();
                      objInv.Prefix__IM_Prefix = datSQL.Rows[i]["IM_Prefix"].ToString();
                      objInv.InvNo__IM_InvNo = int.Parse(datSQL.Rows[i]["IM_InvNo"].ToString());
                      objInv.Remarks1__IM_Remarks1 = datSQL.Rows[i]["IM_Remarks1"].ToString();
                      objInv.SalesAccId__IM_SalesAccId = Convert.ToInt32(datSQL.Rows[i]["IM_SalesAccId"].ToString());

                      objInv.Remarks1__IM_Remarks1 = datSQL.Rows[i]["IM_Remarks1"].ToString();
                      objInv.Remarks2__IM_Remarks2 = datSQL.Rows[i]["IM_Remarks2"].ToString();
                      objInv.Remarks3__IM_Remarks3 = datSQL.Rows[i]["IM_Remarks3"].ToString();
                      objInv.Note1__IM_Note1 = datSQL.Rows[i]["IM_Note1"].ToString();
                      objInv.Note2__IM_Note2 = datSQL.Rows[i]["IM_Note2"].ToString();
                      objInv.Note3__IM_Note3 = datSQL.Rows[i]["IM_Note3"].ToString();
                      // In each charge and tax block the description and percentage stay as raw
                      // strings, and only the amount and the total are parsed as doubles.
                      objInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(datSQL.Rows[i]["IM_TotalAmt01"].ToString());
                      objInv.Charges01Desc__IM_Charges01Desc = datSQL.Rows[i]["IM_Charges01Desc"].ToString();
                      objInv.Charges01Perc__IM_Charges01Perc = datSQL.Rows[i]["IM_Charges01Perc"].ToString();

                      objInv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges01Amt"].ToString());
                      objInv.Charges02Desc__IM_Charges02Desc = datSQL.Rows[i]["IM_Charges02Desc"].ToString();
                      objInv.Charges02Perc__IM_Charges02Perc = datSQL.Rows[i]["IM_Charges02Perc"].ToString();

                      objInv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges02Amt"].ToString());
                      objInv.Charges03Desc__IM_Charges03Desc = datSQL.Rows[i]["IM_Charges03Desc"].ToString();
                      objInv.Charges03Perc__IM_Charges03Perc = datSQL.Rows[i]["IM_Charges03Perc"].ToString();

                      objInv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges03Amt"].ToString());
                      objInv.Charges04Desc__IM_Charges04Desc = datSQL.Rows[i]["IM_Charges04Desc"].ToString();
                      objInv.Charges04Perc__IM_Charges04Perc = datSQL.Rows[i]["IM_Charges04Perc"].ToString();

                      objInv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges04Amt"].ToString());
                      objInv.Charges05Desc__IM_Charges05Desc = datSQL.Rows[i]["IM_Charges05Desc"].ToString();
                      objInv.Charges05Perc__IM_Charges05Perc = datSQL.Rows[i]["IM_Charges05Perc"].ToString();

                      objInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges05Amt"].ToString());
                      objInv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(datSQL.Rows[i]["IM_TotalAmt02"].ToString().ToString());
                      objInv.Tax01Desc__IM_Tax01Desc = datSQL.Rows[i]["IM_Tax01Desc"].ToString();
                      objInv.Tax01Perc__IM_Tax01Perc = datSQL.Rows[i]["IM_Tax01Perc"].ToString();

                      objInv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Tax01Amt"].ToString());
                      objInv.Tax02Desc__IM_Tax02Desc = datSQL.Rows[i]["IM_Tax02Desc"].ToString();
                      objInv.Tax02Perc__IM_Tax02Perc = (datSQL.Rows[i]["IM_Tax02Perc"].ToString());

                      objInv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Tax02Amt"].ToString());
                      objInv.Tax03Des__IM_Tax03Desc = datSQL.Rows[i]["IM_Tax03Desc"].ToString();
                      objInv.Tax03Perc__IM_Tax03Perc = (datSQL.Rows[i]["IM_Tax03Perc"].ToString());

                      objInv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Tax03Amt"].ToString());
                      objInv.Tax04Desc__IM_Tax04Desc = datSQL.Rows[i]["IM_Tax04Desc"].ToString();
                      objInv.Tax04Perc__IM_Tax04Perc = (datSQL.Rows[i]["IM_Tax04Perc"].ToString());

                      objInv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Tax04Amt"].ToString());
                      objInv.Tax05Desc__IM_Tax05Desc = datSQL.Rows[i]["IM_Tax05Desc"].ToString();
                      objInv.Tax05Perc__IM_Tax05Perc = (datSQL.Rows[i]["IM_Tax05Perc"].ToString());

                      objInv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Tax05Amt"].ToString());
                      objInv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(datSQL.Rows[i]["IM_TotalAmt03"].ToString());
                      objInv.Charges06Desc__IM_Charges06Desc = datSQL.Rows[i]["IM_Charges06Desc"].ToString();
                      objInv.Charges06Perc__IM_Charges06Perc = (datSQL.Rows[i]["IM_Charges06Perc"].ToString());

                      objInv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges06Amt"].ToString());
                      objInv.Charges07Desc__IM_Charges07Desc = datSQL.Rows[i]["IM_Charges07Desc"].ToString();
                      objInv.Charges07Perc__IM_Charges07Perc = datSQL.Rows[i]["IM_Charges07Perc"].ToString();

                      objInv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges07Amt"].ToString());
                      objInv.Charges08Desc__IM_Charges08Desc = datSQL.Rows[i]["IM_Charges08Desc"].ToString();
                      objInv.Charges08Perc__IM_Charges08Perc = (datSQL.Rows[i]["IM_Charges08Perc"].ToString());

                      objInv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges08Amt"].ToString());
                      objInv.Charges09Desc__IM_Charges09Desc = datSQL.Rows[i]["IM_Charges09Desc"].ToString();
                      objInv.Charges09Perc__IM_Charges09Perc = (datSQL.Rows[i]["IM_Charges09Perc"].ToString());

                      objInv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges09Amt"].ToString());
                      objInv.Charges10Desc__IM_Charges10Desc = datSQL.Rows[i]["IM_Charges10Desc"].ToString();
                      objInv.Charges10Perc__IM_Charges10Perc = (datSQL.Rows[i]["IM_Charges10Perc"].ToString());

                      objInv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges10Amt"].ToString());
                      objInv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(datSQL.Rows[i]["IM_TotalAmt04"].ToString());
                      objInv.tax06Desc__IM_Tax06Desc = (datSQL.Rows[i]["IM_Tax06Desc"].ToString());
                      objInv.Tax06Perc__IM_Tax06Perc = (datSQL.Rows[i]["IM_Tax06Perc"].ToString());

                      objInv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Tax06Amt"].ToString());
                      objInv.tax07Desc__IM_Tax07Desc = (datSQL.Rows[i]["IM_Tax07Desc"].ToString());
                      objInv.Tax07Perc__IM_Tax07Perc = (datSQL.Rows[i]["IM_Tax07Perc"].ToString());

                      objInv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Tax07Amt"].ToString());
                      objInv.tax08Desc__IM_Tax08Desc =(datSQL.Rows[i]["IM_Tax08Desc"].ToString());
                      objInv.Tax08Perc__IM_Tax08Perc = (datSQL.Rows[i]["IM_Tax08Perc"].ToString());

                      objInv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Tax08Amt"].ToString());
                      objInv.tax09Desc__IM_Tax09Desc = (datSQL.Rows[i]["IM_Tax09Desc"].ToString());
                      objInv.Tax09Perc__IM_Tax09Perc = (datSQL.Rows[i]["IM_Tax09Perc"].ToString());

                      objInv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Tax09Amt"].ToString());
                      objInv.tax10Desc__IM_Tax10Desc = (datSQL.Rows[i]["IM_Tax10Desc"].ToString());
                      objInv.Tax10Perc__IM_Tax10Perc = (datSQL.Rows[i]["IM_Tax10Perc"].ToString());

                      objInv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Tax10Amt"].ToString());
                      objInv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(datSQL.Rows[i]["IM_TotalAmt05"].ToString());
                      objInv.Charges11Desc__IM_Charges11Desc = (datSQL.Rows[i]["IM_Charges11Desc"].ToString());
                      objInv.Charges11Perc__IM_Charges11Perc = (datSQL.Rows[i]["IM_Charges11Perc"].ToString());

                      objInv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges11Amt"].ToString());
                      objInv.Charges12Desc__IM_Charges12Desc = (datSQL.Rows[i]["IM_Charges12Desc"].ToString());
                      objInv.Charges12Perc__IM_Charges12Perc = (datSQL.Rows[i]["IM_Charges12Perc"].ToString());

                      objInv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges12Amt"].ToString());
                      objInv.Charges13Desc__IM_Charges13Desc = (datSQL.Rows[i]["IM_Charges13Desc"].ToString());
                      objInv.Charges13Perc__IM_Charges13Perc = (datSQL.Rows[i]["IM_Charges13Perc"].ToString());

                      objInv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges13Amt"].ToString());
                      objInv.Charges14Desc__IM_Charges14Desc = (datSQL.Rows[i]["IM_Charges14Desc"].ToString());
                      objInv.Charges14Perc__IM_Charges14Perc = (datSQL.Rows[i]["IM_Charges14Perc"].ToString());

                      objInv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges14Amt"].ToString());
                      objInv.Charges15Desc__IM_Charges15Desc = (datSQL.Rows[i]["IM_Charges15Desc"].ToString());
                      objInv.Charges15Perc__IM_Charges15Perc = (datSQL.Rows[i]["IM_Charges15Perc"].ToString());

                      objInv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(datSQL.Rows[i]["IM_Charges15Amt"].ToString());
                      objInv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(datSQL.Rows[i]["IM_TotalAmt06"].ToString());
                      objInv.RoundOff__IM_RndOff = Convert.ToDouble(datSQL.Rows[i]["IM_RndOff"].ToString());
                      // The account ids are read as Int64. RndOffAccId and Tax07 to Tax10 AccId
                      // hold the values written by the update above, not whatever the rows held
                      // before this method ran.
                      objInv.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(datSQL.Rows[i]["IM_RndOffAccId"].ToString());
                      objInv.BillAmt__IM_BillAmt = Convert.ToDouble(datSQL.Rows[i]["IM_BillAmt"].ToString());
                      objInv.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges01AccId"].ToString());
                      objInv.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges02AccId"].ToString());
                      objInv.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges03AccId"].ToString());
                      objInv.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges04AccId"].ToString());
                      objInv.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges05AccId"].ToString());
                      objInv.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges06AccId"].ToString());
                      objInv.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges07AccId"].ToString());
                      objInv.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges08AccId"].ToString());
                      objInv.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges09AccId"].ToString());
                      objInv.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges10AccId"].ToString());
                      objInv.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges11AccId"].ToString());
                      objInv.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges12AccId"].ToString());
                      objInv.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges13AccId"].ToString());
                      objInv.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges14AccId"].ToString());
                      objInv.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Charges15AccId"].ToString());
                      objInv.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Tax01AccId"].ToString());
                      objInv.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Tax02AccId"].ToString());
                      objInv.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Tax03AccId"].ToString());
                      objInv.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Tax04AccId"].ToString());
                      objInv.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Tax05AccId"].ToString());
                      objInv.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Tax06AccId"].ToString());
                      // Tax07 to Tax10 carry the CESS, CGST, SGST and IGST purchase accounts, in
                      // that order, as set by the update.
                      objInv.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Tax07AccId"].ToString());
                      objInv.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Tax08AccId"].ToString());
                      objInv.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Tax09AccId"].ToString());
                      objInv.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(datSQL.Rows[i]["IM_Tax10AccId"].ToString());
                      // The GST summary columns from here down are optional. When a column is NULL
                      // the property keeps its BaseInvoice default instead of throwing.
                      if (datSQL.Rows[i]["IM_GTaxable"] != null && datSQL.Rows[i]["IM_GTaxable"].ToString() != "")
                      {
                          objInv.GTaxable__IM_GTaxable = Convert.ToDouble(datSQL.Rows[i]["IM_GTaxable"].ToString());
                      }
                      if (datSQL.Rows[i]["IM_GIGST"] != null && datSQL.Rows[i]["IM_GIGST"].ToString() != "")
                      {
                          objInv.GIGST__IM_GIGST = Convert.ToDouble(datSQL.Rows[i]["IM_GIGST"].ToString());
                      }
                      if (datSQL.Rows[i]["IM_GSGST"] != null && datSQL.Rows[i]["IM_GSGST"].ToString() != "")
                      {
                          objInv.GSGST__IM_GSGST = Convert.ToDouble(datSQL.Rows[i]["IM_GSGST"].ToString());
                      }
                      if (datSQL.Rows[i]["IM_GCGST"] != null && datSQL.Rows[i]["IM_GCGST"].ToString() != "")
                      {
                          objInv.GCGST__IM_GCGST = Convert.ToDouble(datSQL.Rows[i]["IM_GCGST"].ToString());
                      }
                      if (datSQL.Rows[i]["IM_GST"] != null && datSQL.Rows[i]["IM_GST"].ToString() != "")
                      {
                          objInv.GST__IM_GST = Convert.ToDouble(datSQL.Rows[i]["IM_GST"].ToString());
                      }


                      if (datSQL.Rows[i]["IM_CessAmt"] != null && datSQL.Rows[i]["IM_CessAmt"].ToString() != "")
                      {
                          objInv.CessAmt__IM_CessAmt = Convert.ToDouble(datSQL.Rows[i]["IM_CessAmt"].ToString());
                      }
                      if (datSQL.Rows[i]["IM_GNetAmt"] != null && datSQL.Rows[i]["IM_GNetAmt"].ToString() != "")
                      {
                          objInv.GNetAmt__IM_GNetAmt = Convert.ToDouble(datSQL.Rows[i]["IM_GNetAmt"].ToString());
                      }
                      // Repeats the round-off parse under a guard. A non-empty value gives the
                      // same result as the unguarded read above.
                      if (datSQL.Rows[i]["IM_RndOff"] != null && datSQL.Rows[i]["IM_RndOff"].ToString() != "")
                      {
                          objInv.RoundOff__IM_RndOff = Convert.ToDouble(datSQL.Rows[i]["IM_RndOff"].ToString());
                      }

                      // If ReverseCharge is NULL the property keeps its default, so the
                      // unregistered branch below can only be taken when the column actually holds
                      // "T".
                      if (datSQL.Rows[i]["IM_ReverseCharge"] != null && datSQL.Rows[i]["IM_ReverseCharge"].ToString() != "")
                      {
                          objInv.ReverseCharge__IM_ReverseCharge = datSQL.Rows[i]["IM_ReverseCharge"].ToString();
                      }
                      if (datSQL.Rows[i]["IM_RefAmt"] != null && datSQL.Rows[i]["IM_RefAmt"].ToString() != "")
                      {
                          objInv.RefAmt__IM_RefAmt = Convert.ToDouble(datSQL.Rows[i]["IM_RefAmt"].ToString());
                      }

                      // Both conditions are required and the comparisons are case-sensitive. For
                      // example, Remarks3 "UnRegistered" with ReverseCharge "F", or Remarks3
                      // "unregistered" with "T", goes to the regular routine.
                      if (objInv.Remarks3__IM_Remarks3 == "UnRegistered" && objInv.ReverseCharge__IM_ReverseCharge == "T")
                      {
                          // Passes objInv by reference with mode "New" and false. Any changes the
                          // routine makes to objInv are dropped, because a fresh BaseInvoice is
                          // built for the next row.
                          Save_PurchaseReturnToVoucher_UnRegistered(ref objInv, "New", false);
                      }
                      else
                      {
                          Save_PurchaseReturnToVoucher(ref objInv, "New", false);
                      }


                        



                      // Incremented only after the save returns. If a save throws, that row is not
                      // counted and the loop ends.
                      iCount++;




                  }

                 
                // The count is appended directly after the period, so five rows show as "Record is
                // Transfered Succesfully.5".
                MessageBox.Show("Record is Transfered Succesfully." + iCount);
             }
             catch (Exception e)
             {
                 // Builds a message from the runtime class name, the current method name, the
                 // exception message and its Source. For example: "Err ~ PurchaseDL ~
                 // TransferGST_PurchaseRetrun_Voucher()  :   <message> Source : <source>".
                 LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;

                 MessageBox.Show(LogMessage);
                 // The message is shown to the user first and then written to the exception log
                 // through oGlobal.objLog.
                 oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
         }

        /// <summary>
        /// Rebuilds purchase reference entries for the inclusive range FromDate to ToDate. The
        /// strings are bound as SQL parameters and compared by MySQL against date-only values.
        /// </summary>
        public void TransferPurchase(string FromDate, string ToDate)
        {
            try
            {


                // Opens the connection for the read. Another ConnectForReader call supplies the
                // one used for the delete.
                cn = objCmp.ConnectForReader(1);
                string sSQL = "";
             
                // Subquery A takes every purchase master except PR returns. Wrapping IM_Date in
                // date() drops the time of day, so an invoice timed late on ToDate still falls
                // inside BETWEEN.
                sSQL = "select * from ( select * from purchase_master where  IM_Prefix not in ('PR')";
                sSQL = sSQL + " and date(IM_Date) between (@FromDate) and (@ToDate) ) A left join ";
                // Subquery B sums payment amounts (R_Type 'PYMT', R_RefType 'P') per referenced
                // invoice id. The left join keeps invoices with no payments and gives them a NULL
                // RcvdAmt.
                sSQL = sSQL + " (select Sum(R_Amt) RcvdAmt,R_RefId from reference where R_Type = 'PYMT' and R_RefType = 'P' group by R_RefId) B on A.IM_Id = B.R_RefId ";


                
                
                
                MySqlDataAdapter da = new MySqlDataAdapter(sSQL, cn);
                da.SelectCommand.Parameters.AddWithValue("@FromDate", FromDate);
                da.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate);
               DataTable dtInvMast = new DataTable();
               // The invoices and payment sums are read before the delete below runs, so the
               // delete cannot change what this loop sees.
               da.Fill(dtInvMast);

                cn = objCmp.ConnectForReader(0);
                // Removes reference rows of type 'P' by their own R_Date, not by invoice id. The
                // 'PYMT' rows summed above are a different R_Type and are left in place.
                sSQL = " delete  from reference where R_Type in ('P') ";
                sSQL = sSQL + " and date(R_Date) between (@FromDate) and (@ToDate); ";
                MySqlCommand cmdRef = new MySqlCommand(sSQL, cn);
                cmdRef.Parameters.AddWithValue("@FromDate", FromDate);
                cmdRef.Parameters.AddWithValue("@ToDate", ToDate);
                cmdRef.ExecuteNonQuery();


                // Handles every non-return invoice in the range. Only credit invoices lead to a
                // write.
                for (int i = 0; i < dtInvMast.Rows.Count; i++)
                {

                    BaseInvoice objInv = new BaseInvoice();
                    objInv.Id__IM_Id = Convert.ToInt64(dtInvMast.Rows[i]["IM_Id"].ToString());
                    objInv.MacId__IM_MacId = int.Parse(dtInvMast.Rows[i]["IM_MacId"].ToString());
                    objInv.RecordId__IM_RecId = int.Parse(dtInvMast.Rows[i]["IM_RecId"].ToString());
                    objInv.UserId__IM_UserId = int.Parse(dtInvMast.Rows[i]["IM_UserId"].ToString());
                    // The year comes from objCmp.CurrentYear rather than the row's IM_Year, so
                    // every invoice is stamped with the current year.
                    objInv.Year__IM_Year = objCmp.CurrentYear.ToString();
                    objInv.Type__IM_Type = dtInvMast.Rows[i]["IM_Type"].ToString();
                    objInv.CustRefNo__IM_CustRefNo = dtInvMast.Rows[i]["IM_CustRefNo"].ToString();
                    if (dtInvMast.Rows[i]["IM_Date"] != null && dtInvMast.Rows[i]["IM_Date"].ToString() != "")
                    {
                        objInv.Date__IM_Date = Convert.ToDateTime(dtInvMast.Rows[i]["IM_Date"].ToString());
                    }
                    objInv.CustomerId__IM_CustId = Convert.ToInt32(dtInvMast.Rows[i]["IM_CustId"].ToString());
                    objInv.BillAmt__IM_BillAmt = Convert.ToDouble(dtInvMast.Rows[i]["IM_BillAmt"].ToString());
                    // Must follow the BillAmt assignment, because the words are derived from that
                    // amount.
                    objInv.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(objInv.BillAmt__IM_BillAmt, "");


                    // RcvdAmt is NULL for invoices with no payments. ReceivedAmount then keeps its
                    // default. Otherwise it holds the summed payment, for example 300 for two
                    // payments of 100 and 200.
                    if (dtInvMast.Rows[i]["RcvdAmt"] != null && dtInvMast.Rows[i]["RcvdAmt"].ToString() != "")
                    {
                        objInv.ReceivedAmount = (Convert.ToDouble(dtInvMast.Rows[i]["RcvdAmt"].ToString()));
                    }

                    objInv.CashCredit__IM_CashCredit = dtInvMast.Rows[i]["IM_CashCredit"].ToString();
                    objInv.Remarks3__IM_Remarks3 = dtInvMast.Rows[i]["IM_Remarks3"].ToString();
                    objInv.GST__IM_GST = Convert.ToDouble(dtInvMast.Rows[i]["IM_GST"].ToString());
                    objInv.AgentId__IM_AgentId = Convert.ToInt32(dtInvMast.Rows[i]["IM_AgentId"].ToString());
                    objInv.GTaxable__IM_GTaxable = Convert.ToDouble(dtInvMast.Rows[i]["IM_GTaxable"].ToString());
                    objInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dtInvMast.Rows[i]["IM_Charges05Amt"].ToString());
                    objInv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dtInvMast.Rows[i]["IM_Tax06Amt"].ToString());
                    objInv.RoundOff__IM_RndOff = Convert.ToDouble(dtInvMast.Rows[i]["IM_RndOff"].ToString());

                    // Reads TDSRow from the PurchaseJobworkGNew section of the company INI file,
                    // passing "28" as the default. A result of "28" subtracts Charges05Amt from
                    // the taxable amount; any other value subtracts Tax06Amt.
                    if (ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkGNew", "TDSRow", "28") == "28")
                    {
                        // For example, GTaxable 1000 and Charges05Amt 20 give a RefAmt of 980.
                        objInv.RefAmt__IM_RefAmt = objInv.GTaxable__IM_GTaxable - objInv.Charges05Amt__IM_Charges05Amt;
                    }
                    else
                    {
                        // For example, GTaxable 1000 and Tax06Amt 18 give a RefAmt of 982.
                        objInv.RefAmt__IM_RefAmt = objInv.GTaxable__IM_GTaxable - objInv.Tax06Amt__IM_Tax06Amt;
                    }


                    
                  


                    // The match is exact and case-sensitive. Cash and other invoices are read but
                    // nothing is written for them, while their 'P' references in the range have
                    // already been deleted.
                    if (objInv.CashCredit__IM_CashCredit == "Credit")
                    {
                        // Saved with mode "New", because the matching 'P' references in the date
                        // range were removed above.
                        Save_PurchaseToreference(ref objInv, "New");

                        
                    }

                }
                // Shown after the loop whatever the number of rows, including none. Unlike the
                // return transfer, no count is reported.
                MessageBox.Show("Record Transfered Successfully...");

              
             
            }
            catch (Exception e)
            {

               // Uses the same message format as the return transfer: the class name, this
               // method's name, the exception message and its Source. The message is then shown
               // and logged.
               LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
