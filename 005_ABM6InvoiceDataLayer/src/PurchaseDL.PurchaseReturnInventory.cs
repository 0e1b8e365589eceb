/*
 * Removes everything stored under one id in purchase_master, purchase_transaction, vouchers (type
 * 'P'), reference (type 'I') and, when a company INI flag allows, stock_master (type 'PR'), then
 * recalculates the opening and closing figures of every item and account those rows touched. The
 * deletion saves the voucher account ids and the stock item ids before their rows go, because the
 * recalculation calls need them afterwards. The read path copies one purchase_master row into a
 * Purchase object, resolves party names through GetAgentName and GetCity, and computes the pending
 * amount from the received total. Both methods use the shared objCmp, oGlobal and cn members, and
 * report any exception through a message box and the exception log.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using LorraTor;
using ABM6_Invoice.Defination;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        #region Database Function
        /// <summary>
        /// Returns 0 whether it finishes or an exception is caught, so failure shows only through
        /// the message box and the log entry. Steps run one after another without a transaction, so
        /// a failure part-way leaves the earlier deletes in place.
        /// </summary>
        public int DeleteInvoice_Inventory_Return(long Id)
        {
            try
            {
                // Runs before any row is deleted, so it can still read the entry's existing
                // records while it clears the stock.
                UpdateStock_Clear_BeforeSave_Return( Id);

                // ConnectForReader(0) is called again before each command, and its result is
                // passed to that command.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand objcmd = new MySqlCommand("delete from purchase_master  where IM_Id=" + Id, cn);
                objcmd.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                // Transaction rows are matched on IT_Id with the same id used for the master row's
                // IM_Id.
                objcmd = new MySqlCommand("delete from purchase_transaction where IT_Id=" + Id, cn);
                objcmd.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);

                // The account ids are read before the vouchers are deleted at the next step,
                // because the recalculation loop at the end needs them and they would be gone
                // afterwards.
                string VouQry = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P')";

                objcmd = new MySqlCommand(VouQry, cn);
                // Starts with room for 10 accounts and doubles whenever it fills, so every voucher
                // row is kept.
                string[] aryAccId = new string[10];
                MySqlDataReader dr = objcmd.ExecuteReader();
                int i = 0;
                while (dr.Read())
                {
                    if (i == aryAccId.Length) Array.Resize(ref aryAccId, aryAccId.Length * 2);
                    // Converting through Int64 and back makes each stored id a plain integer
                    // string. A non-numeric V_AccId throws here, which skips all the deletes after
                    // this point and goes straight to the catch block.
                    aryAccId[i] = Convert.ToInt64(dr["V_AccId"].ToString()).ToString();
                    i++;
                }

                // Slots in aryAccId are filled one after another from index 0, so the filled slots
                // form an unbroken run that the loop at the end depends on.
                cn = objCmp.ConnectForReader(0);
                // Only vouchers of entry type 'P' are removed, which matches the filter used when
                // the account ids were collected.
                objcmd = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='P'", cn);
                objcmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                // Only reference rows of type 'I' for this id are deleted.
                objcmd = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                objcmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                // Read before the conditional stock delete below, so the item ids survive that
                // delete. The query does not filter on S_QtySign, and grouping by S_ItemId gives
                // one row per item, so each item is recalculated once.
                string sqlStock = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'PR'  group by S_ItemId  ";
                MySqlDataAdapter adpStock = new MySqlDataAdapter(sqlStock, cn);
                DataTable dtbldata = new DataTable();
                adpStock.Fill(dtbldata);


                // Reads the StockSaveFlag key of the SalesInvoiceNew section from the company INI
                // file, passing "T" as the last argument.
                string POS_BarcodeConn_Status = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                // The comparison is exact and case-sensitive, so only "T" triggers the delete. Any
                // other value, "t" included, leaves the stock rows in place, although the item
                // recalculation below still runs.
                if (POS_BarcodeConn_Status.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    // Deletes only the rows with a '-' quantity sign. Rows with any other sign for
                    // this id and voucher type stay in stock_master.
                    MySqlCommand objcmds = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType = 'PR'  and S_QtySign = '-'", cn);
                    objcmds.ExecuteNonQuery();
                }
                // Each item found in the stock rows gets its opening and closing stock rebuilt by
                // UpdateopeningClosing_Stock. This loop reuses i, which has already served its
                // purpose as the account count.
                for (i = 0; i < dtbldata.Rows.Count; i++)
                {
                    long ItemId = long.Parse(dtbldata.Rows[i]["S_ItemId"].ToString());
                    // objCmp, oGlobal and ObjAmiDL are passed through so the item update works
                    // with the same company objects as this class.
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal,ObjAmiDL);

                }
                // The loop stops at the first empty slot, which is where the filled run ends. With
                // 3 voucher rows, slots 0 to 2 are processed and slot 3 breaks the loop. With
                // exactly 10 rows the array is never resized, so the loop simply reaches the end.
                for (i = 0; i < aryAccId.Length; i++)
                {
                    // No duplicates are removed: an account that appears in several voucher rows
                    // is recalculated once for each row.
                    if (aryAccId[i] != null)
                    {
                        Int64 AccId = Int64.Parse(aryAccId[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(AccId, objCmp, oGlobal,ObjAmiDL);
                    }
                    else
                        break;
                }

                // An id that matches no rows still returns 0; each delete simply affects nothing
                // and both recalculation loops run zero times.
                return 0;
            }
            catch (Exception ex)
            {
                // The message combines the runtime class name, the name of the current method
                // found through reflection, and the exception's message and source. It is shown to
                // the user and then written to the exception log.
                this.LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Returns a Purchase filled from the master row for Id. If no row matches, the object is
        /// returned with its default values rather than null; null is returned only when an
        /// exception is caught.
        /// </summary>
        public Purchase Read_PurchaseReturnNew_Inventory(long Id)
        {
            try
            {
                // The read uses ConnectForReader(2), whereas the delete path uses 0.
                cn = objCmp.ConnectForReader(2);
                Purchase objPurchase = new Purchase();
                string strQry = "select * from purchase_master where IM_Id=" + Id;
                MySqlCommand objDatacmd = new MySqlCommand(strQry, cn);
                MySqlDataReader objReader = objDatacmd.ExecuteReader();
                // If several rows matched, each one overwrites the same object, so the values of
                // the last row read are the ones kept.
                while (objReader.Read())
                {
                    objPurchase.Id__IM_Id = Convert.ToInt64(objReader["IM_Id"].ToString());
                    objPurchase.MacId__IM_MacId = Convert.ToInt32(objReader["IM_MacId"].ToString());
                    objPurchase.RecordId__IM_RecId = Convert.ToInt32(objReader["IM_RecId"].ToString());
                    objPurchase.UserId__IM_UserId = Convert.ToInt32(objReader["IM_UserId"].ToString());
                    objPurchase.Type__IM_Type = objReader["IM_Type"].ToString();
                    // A NULL column reads back as an empty string, so these guarded fields keep
                    // their defaults when the column is NULL. Columns converted without such a
                    // guard throw on NULL, and the method then returns null.
                    if (objReader["IM_TaxTypeId"] != null && objReader["IM_TaxTypeId"].ToString() != "")
                        objPurchase.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(objReader["IM_TaxTypeId"].ToString());
                    if (objReader["IM_InvoiceTypeId"] != null && objReader["IM_InvoiceTypeId"].ToString() != "")
                        objPurchase.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(objReader["IM_InvoiceTypeId"].ToString());
                    objPurchase.Prefix__IM_Prefix = objReader["IM_Prefix"].ToString();
                    objPurchase.Suffix__IM_Suffix = objReader["IM_Suffix"].ToString();
                    objPurchase.InvNo__IM_InvNo = Convert.ToInt32(objReader["IM_InvNo"].ToString());
                    if (objReader["IM_Date"] != null && objReader["IM_Date"].ToString() != "")
                        objPurchase.Date__IM_Date = Convert.ToDateTime(objReader["IM_Date"].ToString());
                    objPurchase.InvoiceNumber__IM_InvoiceNo = objReader["IM_InvoiceNo"].ToString();
                    if (objReader["IM_EntryDate"] != null && objReader["IM_EntryDate"].ToString() != "")
                        objPurchase.EntryDate__IM_EntryDate = Convert.ToDateTime(objReader["IM_EntryDate"].ToString());
                    objPurchase.OrderNo__IM_OrderNo = objReader["IM_OrderNo"].ToString();
                    if (objReader["IM_OrderDate"] != null && objReader["IM_OrderDate"].ToString() != "")
                        objPurchase.OrderDate__IM_OrderDate = Convert.ToDateTime(objReader["IM_OrderDate"].ToString());
                    objPurchase.ChallanNo__IM_ChallanNo = objReader["IM_ChallanNo"].ToString();
                    if (objReader["IM_ChallanDate"] != null && objReader["IM_ChallanDate"].ToString() != "")
                        objPurchase.ChallanDate__IM_ChallanDate = Convert.ToDateTime(objReader["IM_ChallanDate"].ToString());
                    objPurchase.LRNo__IM_LRNo = objReader["IM_LRNo"].ToString();
                    if (objReader["IM_LRDate"] != null && objReader["IM_LRDate"].ToString() != "")
                        objPurchase.LRDate__IM_LRDate = Convert.ToDateTime(objReader["IM_LRDate"].ToString());
                    objPurchase.CustRefNo__IM_CustRefNo = objReader["IM_CustRefNo"].ToString();
                    objPurchase.OtherRef__IM_OtherRef = objReader["IM_OtherRef"].ToString();
                    objPurchase.BaleNo__IM_BaleNo = objReader["IM_BaleNo"].ToString();
                    objPurchase.NoOFBale__IM_NoOfBale = Convert.ToInt32(objReader["IM_NoOfBale"].ToString());
                    objPurchase.CashCredit__IM_CashCredit = objReader["IM_CashCredit"].ToString();
                    objPurchase.PartyId__IM_CPartyId = Convert.ToInt32(objReader["IM_CPartyId"].ToString());
                    // Each party, customer, supplier, agent, haste and rate-list id is converted
                    // first, then passed to GetAgentName so the display name can be set next to
                    // it.
                    objPurchase.PartyNameCustomer = this.GetAgentName(objPurchase.PartyId__IM_CPartyId);
                    objPurchase.CustomerId__IM_CustId = Convert.ToInt32(objReader["IM_CustId"].ToString());
                    if (objReader["IM_RndFlag"] != null && objReader["IM_RndFlag"].ToString() != "")
                        objPurchase.RndFlag__IM_RndFlag = objReader["IM_RndFlag"].ToString();
                    objPurchase.CustName = this.GetAgentName(objPurchase.CustomerId__IM_CustId);
                    // The city is looked up with the customer id, not the party id.
                    objPurchase.City = this.GetCity(objPurchase.CustomerId__IM_CustId);
                    objPurchase.CustomerAdd__IM_CustAdd = objReader["IM_CustAdd"].ToString();
                    objPurchase.SuppPartyId__IM_SPartyId = Convert.ToInt32(objReader["IM_SPartyId"].ToString());
                    objPurchase.PartyNameSupplier = this.GetAgentName(objPurchase.SuppPartyId__IM_SPartyId);
                    objPurchase.SuppId__IM_SuppId = Convert.ToInt32(objReader["IM_SuppId"].ToString());
                    objPurchase.SuppName = this.GetAgentName(objPurchase.SuppId__IM_SuppId);
                    objPurchase.SalesAccId__IM_SalesAccId = Convert.ToInt32(objReader["IM_SalesAccId"].ToString());
                    if (objReader["IM_Tax1AccId"] != null && objReader["IM_Tax1AccId"].ToString() != "")
                        objPurchase.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(objReader["IM_Tax1AccId"].ToString());
                    if (objReader["IM_Tax2AccId"] != null && objReader["IM_Tax2AccId"].ToString() != "")
                        objPurchase.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(objReader["IM_Tax2AccId"].ToString());
                    objPurchase.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(objReader["IM_SalesDrAccId"].ToString());
                    objPurchase.AgentId__IM_AgentId = Convert.ToInt32(objReader["IM_AgentId"].ToString());
                    objPurchase.AgentName = this.GetAgentName(objPurchase.AgentId__IM_AgentId);
                    objPurchase.SubAgentId__IM_SubAgentId = Convert.ToInt32(objReader["IM_SubAgentId"].ToString());
                    objPurchase.HasteId__IM_HasteId = Convert.ToInt32(objReader["IM_HasteId"].ToString());
                    objPurchase.HasteName = this.GetAgentName(objPurchase.HasteId__IM_HasteId);
                    objPurchase.TransportName__IM_Transport = objReader["IM_Transport"].ToString();
                    objPurchase.RateListId__IM_RateListId = Convert.ToInt32(objReader["IM_RateListId"].ToString());
                    objPurchase.RateName = this.GetAgentName(objPurchase.RateListId__IM_RateListId);
                    objPurchase.From__IM_From = objReader["IM_From"].ToString();
                    objPurchase.To__IM_To = objReader["IM_To"].ToString();
                    objPurchase.DeliveryAt__IM_DeliveryAt = objReader["IM_DeliveryAt"].ToString();
                    objPurchase.Freight__IM_Freight = objReader["IM_Freight"].ToString();
                    objPurchase.Weight__IM_Weight = objReader["IM_Weight"].ToString();
                    objPurchase.Courier__IM_Courier = objReader["IM_Courier"].ToString();
                    objPurchase.Insurance__IM_Insurance = objReader["IM_Insurance"].ToString();
                    objPurchase.Rno__IM_RNo = objReader["IM_Rno"].ToString();
                    objPurchase.Remarks1__IM_Remarks1 = objReader["IM_Remarks1"].ToString();
                    objPurchase.Remarks2__IM_Remarks2 = objReader["IM_Remarks2"].ToString();
                    objPurchase.Remarks3__IM_Remarks3 = objReader["IM_Remarks3"].ToString();
                    objPurchase.Note1__IM_Note1 = objReader["IM_Note1"].ToString();
                    objPurchase.Note2__IM_Note2 = objReader["IM_Note2"].ToString();
                    objPurchase.Note3__IM_Note3 = objReader["IM_Note3"].ToString();
                    // The Amt and Total fields are parsed as doubles, while the matching Desc and
                    // Perc fields stay as the raw column text.
                    objPurchase.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(objReader["IM_TotalAmt01"].ToString());
                    objPurchase.Charges01Desc__IM_Charges01Desc = objReader["IM_Charges01Desc"].ToString();
                    objPurchase.Charges01Perc__IM_Charges01Perc = objReader["IM_Charges01Perc"].ToString();
                    objPurchase.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(objReader["IM_Charges01Amt"].ToString());
                    objPurchase.Charges02Desc__IM_Charges02Desc = objReader["IM_Charges02Desc"].ToString();
                    objPurchase.Charges02Perc__IM_Charges02Perc = objReader["IM_Charges02Perc"].ToString();
                    objPurchase.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(objReader["IM_Charges02Amt"].ToString());
                    objPurchase.Charges03Desc__IM_Charges03Desc = objReader["IM_Charges03Desc"].ToString();
                    objPurchase.Charges03Perc__IM_Charges03Perc = objReader["IM_Charges03Perc"].ToString();
                    objPurchase.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(objReader["IM_Charges03Amt"].ToString());
                    objPurchase.Charges04Desc__IM_Charges04Desc = objReader["IM_Charges04Desc"].ToString();
                    objPurchase.Charges04Perc__IM_Charges04Perc = objReader["IM_Charges04Perc"].ToString();
                    objPurchase.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(objReader["IM_Charges04Amt"].ToString());
                    objPurchase.Charges05Desc__IM_Charges05Desc = objReader["IM_Charges05Desc"].ToString();
                    objPurchase.Charges05Perc__IM_Charges05Perc = objReader["IM_Charges05Perc"].ToString();
                    objPurchase.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(objReader["IM_Charges05Amt"].ToString());
                    objPurchase.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(objReader["IM_TotalAmt02"].ToString());
                    objPurchase.Tax01Desc__IM_Tax01Desc = objReader["IM_Tax01Desc"].ToString();
                    objPurchase.Tax01Perc__IM_Tax01Perc = objReader["IM_Tax01Perc"].ToString();
                    objPurchase.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(objReader["IM_Tax01Amt"].ToString());
                    objPurchase.Tax02Desc__IM_Tax02Desc = objReader["IM_Tax02Desc"].ToString();
                    objPurchase.Tax02Perc__IM_Tax02Perc = objReader["IM_Tax02Perc"].ToString();
                    objPurchase.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(objReader["IM_Tax02Amt"].ToString());
                    objPurchase.Tax03Des__IM_Tax03Desc = objReader["IM_Tax03Desc"].ToString();
                    objPurchase.Tax03Perc__IM_Tax03Perc = objReader["IM_Tax03Perc"].ToString();
                    objPurchase.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(objReader["IM_Tax03Amt"].ToString());
                    objPurchase.Tax04Desc__IM_Tax04Desc = objReader["IM_Tax04Desc"].ToString();
                    objPurchase.Tax04Perc__IM_Tax04Perc = objReader["IM_Tax04Perc"].ToString();
                    objPurchase.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(objReader["IM_Tax04Amt"].ToString());
                    objPurchase.Tax05Desc__IM_Tax05Desc = objReader["IM_Tax05Desc"].ToString();
                    objPurchase.Tax05Perc__IM_Tax05Perc = objReader["IM_Tax05Perc"].ToString();
                    objPurchase.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(objReader["IM_Tax05Amt"].ToString());
                    objPurchase.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(objReader["IM_TotalAmt03"].ToString());
                    objPurchase.Charges06Desc__IM_Charges06Desc = objReader["IM_Charges06Desc"].ToString();
                    objPurchase.Charges06Perc__IM_Charges06Perc = objReader["IM_Charges06Perc"].ToString();
                    objPurchase.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(objReader["IM_Charges06Amt"].ToString());
                    objPurchase.Charges07Desc__IM_Charges07Desc = objReader["IM_Charges07Desc"].ToString();
                    objPurchase.Charges07Perc__IM_Charges07Perc = objReader["IM_Charges07Perc"].ToString();
                    objPurchase.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(objReader["IM_Charges07Amt"].ToString());
                    objPurchase.Charges08Desc__IM_Charges08Desc = objReader["IM_Charges08Desc"].ToString();
                    objPurchase.Charges08Perc__IM_Charges08Perc = objReader["IM_Charges08Perc"].ToString();
                    objPurchase.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(objReader["IM_Charges08Amt"].ToString());
                    objPurchase.Charges09Desc__IM_Charges09Desc = objReader["IM_Charges09Desc"].ToString();
                    objPurchase.Charges09Perc__IM_Charges09Perc = objReader["IM_Charges09Perc"].ToString();
                    objPurchase.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(objReader["IM_Charges09Amt"].ToString());
                    objPurchase.Charges10Desc__IM_Charges10Desc = objReader["IM_Charges10Desc"].ToString();
                    objPurchase.Charges10Perc__IM_Charges10Perc = objReader["IM_Charges10Perc"].ToString();
                    objPurchase.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(objReader["IM_Charges10Amt"].ToString());
                    objPurchase.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(objReader["IM_TotalAmt04"].ToString());
                    objPurchase.tax06Desc__IM_Tax06Desc = objReader["IM_Tax06Desc"].ToString();
                    objPurchase.Tax06Perc__IM_Tax06Perc = objReader["IM_Tax06Perc"].ToString();
                    objPurchase.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(objReader["IM_Tax06Amt"].ToString());
                    objPurchase.tax07Desc__IM_Tax07Desc = objReader["IM_Tax07Desc"].ToString();
                    objPurchase.Tax07Perc__IM_Tax07Perc = objReader["IM_Tax07Perc"].ToString();
                    objPurchase.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(objReader["IM_Tax07Amt"].ToString());
                    objPurchase.tax08Desc__IM_Tax08Desc = objReader["IM_Tax08Desc"].ToString();
                    objPurchase.Tax08Perc__IM_Tax08Perc = objReader["IM_Tax08Perc"].ToString();
                    objPurchase.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(objReader["IM_Tax08Amt"].ToString());
                    objPurchase.tax09Desc__IM_Tax09Desc = objReader["IM_Tax09Desc"].ToString();
                    objPurchase.Tax09Perc__IM_Tax09Perc = objReader["IM_Tax09Perc"].ToString();
                    objPurchase.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(objReader["IM_Tax09Amt"].ToString());
                    objPurchase.tax10Desc__IM_Tax10Desc = objReader["IM_Tax10Desc"].ToString();
                    objPurchase.Tax10Perc__IM_Tax10Perc = objReader["IM_Tax10Perc"].ToString();
                    objPurchase.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(objReader["IM_Tax10Amt"].ToString());
                    objPurchase.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(objReader["IM_TotalAmt05"].ToString());
                    objPurchase.Charges11Desc__IM_Charges11Desc = objReader["IM_Charges11Desc"].ToString();
                    objPurchase.Charges11Perc__IM_Charges11Perc = objReader["IM_Charges11Perc"].ToString();
                    objPurchase.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(objReader["IM_Charges11Amt"].ToString());
                    objPurchase.Charges12Desc__IM_Charges12Desc = objReader["IM_Charges12Desc"].ToString();
                    objPurchase.Charges12Perc__IM_Charges12Perc = objReader["IM_Charges12Perc"].ToString();
                    objPurchase.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(objReader["IM_Charges12Amt"].ToString());
                    objPurchase.Charges13Desc__IM_Charges13Desc = objReader["IM_Charges13Desc"].ToString();
                    objPurchase.Charges13Perc__IM_Charges13Perc = objReader["IM_Charges13Perc"].ToString();
                    objPurchase.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(objReader["IM_Charges13Amt"].ToString());
                    objPurchase.Charges14Desc__IM_Charges14Desc = objReader["IM_Charges14Desc"].ToString();
                    objPurchase.Charges14Perc__IM_Charges14Perc = objReader["IM_Charges14Perc"].ToString();
                    objPurchase.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(objReader["IM_Charges14Amt"].ToString());
                    objPurchase.Charges15Desc__IM_Charges15Desc = objReader["IM_Charges15Desc"].ToString();
                    objPurchase.Charges15Perc__IM_Charges15Perc = objReader["IM_Charges15Perc"].ToString();
                    objPurchase.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(objReader["IM_Charges15Amt"].ToString());
                    objPurchase.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(objReader["IM_TotalAmt06"].ToString());
                    // IM_RndOff and IM_BillAmt are converted unconditionally, so a NULL in either
                    // aborts the read.
                    objPurchase.RoundOff__IM_RndOff = Convert.ToDouble(objReader["IM_RndOff"].ToString());
                    objPurchase.BillAmt__IM_BillAmt = Convert.ToDouble(objReader["IM_BillAmt"].ToString());
                    ABM6_reference.referenceM objref = new ABM6_reference.referenceM(objCmp, oGlobal);
                    // The received totals come from Read_TotalReceived_AmountBy_InvoiceId, keyed
                    // by the invoice id and type just read. They replace the referenceM built on
                    // the line above.
                    objref = Read_TotalReceived_AmountBy_InvoiceId(objPurchase.Id__IM_Id, objPurchase.Type__IM_Type);
                    objPurchase.ReceivedAmount = objref.Amount__R_Amt;
                    objPurchase.ReceivedDate = objref.Date__R_Date;
                    objPurchase.ReceivedClear = objref.Clear__R_Clear;
                    // Pending is the bill amount minus what has been received. For example, a bill
                    // of 1000 with 400 received gives 600 pending, and a payment larger than the
                    // bill gives a negative pending amount.
                    objPurchase.PendingAmount = objPurchase.BillAmt__IM_BillAmt - objPurchase.ReceivedAmount;
                    objPurchase.AddInStock__IM_AddInStock = objReader["IM_AddInStock"].ToString();
                    // IM_VoucherId is read as Int64, whereas the other ids in this row are read as
                    // Int32.
                    objPurchase.VoucherId__IM_VoucherId = Convert.ToInt64(objReader["IM_VoucherId"].ToString());
                    objPurchase.PymtDays__IM_PymtDays = Convert.ToInt32(objReader["IM_PymtDays"].ToString());
                    objPurchase.DiscPer__IM_DiscPer = Convert.ToDouble(objReader["IM_DiscPer"].ToString());
                    objPurchase.PaymentRemarks__IM_PaymentRemarks = objReader["IM_PaymentRemarks"].ToString();
                    objPurchase.ChallanId__IM_ChallanIds = objReader["IM_ChallanIds"].ToString();
                    objPurchase.Paid__IM_Paid = objReader["IM_Paid"].ToString();
                    objPurchase.Cleared__IM_Cleared = objReader["IM_Cleared"].ToString();
                    // Reverse charge is set only when the column holds a value, so it keeps its
                    // default otherwise.
                    if (objReader["IM_ReverseCharge"] != null && objReader["IM_ReverseCharge"].ToString() != "")
                        objPurchase.ReverseCharge__IM_ReverseCharge = objReader["IM_ReverseCharge"].ToString();
                }
                // The reader is closed only after the loop finishes. An exception inside the loop
                // goes straight to the catch block without reaching this line.
                objReader.Close();

                return objPurchase;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null result means the read failed and the error has already been shown and
                // logged. Callers have to check for null before using the object.
                return null;
            }
        }


        #endregion

    }
}
