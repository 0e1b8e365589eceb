/*
 * Saves a purchase invoice, new or edited, in three variants that share one flow: fill in header
 * fields, save the header, save each item line, then write rates, references, vouchers and stock
 * entries. Each Save_ method branches on SaveFlag "New" or "Edit"; any other value saves nothing
 * and returns 0. An edit deletes the invoice's lines, references, vouchers and stock rows and
 * writes them again as new, so every dependent record is rebuilt from the object in memory.
 * Switches in the company INI, under the PurchaseInvoiceNew section, turn the optional steps on or
 * off. Update_CustomerWise_Item_Rate writes line rates into rate_list under a customer, agent or
 * rate list id.
 */
using System;
using System.Collections.Generic;
using ABM6_Invoice.Defination;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Windows.Forms;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns the invoice id when the save reports 1, otherwise the raw save result. Line
        /// rates feed the item's purchase rate, MRP, VAT and additional tax, which the rate list
        /// and MRP updates then use when their INI switches are on. On any exception it returns 0.
        /// </summary>
        public long Save_BELLEVIO(BaseInvoice ObjInvoice)
        {
            try
            {
                // ObjAmiData is reassigned to the header and then to each line before every
                // ObjAmiDL.Save call.
                LorraTor.AmiData ObjAmiData = new LorraTor.AmiData();
                // Holds one Item per invoice line, with only the item id and the rate fields
                // copied from that line; it is filled during the line loop and read by the rate
                // and MRP updates afterwards.
                List<ABM6_Item.Item> ObjItem = new List<ABM6_Item.Item>();

                long lngRes = 0;
                ABM6_Invoice.Defination.Purchase ObjPurchase;
                ABM6_Item.Item ObjItem1;

                // SaveFlag is compared exactly, case included; only "New" and "Edit" do any work.
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // A new invoice gets its record id from GetRecId for its Type, then its Id
                    // from GetId using both. The Id is kept in InvoiceId and copied to the header
                    // so that lines, references, vouchers and stock can all be linked to it.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    // The amount in words is recomputed from BillAmt on every save, so it follows
                    // the current bill amount.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice ;

                    // A result of 1 is taken as success and replaced by the invoice id. Any other
                    // value is kept as it is, and only a positive value lets the lines be saved.
                    lngRes = ObjAmiDL.Save(ObjAmiData);
                    if (lngRes == 1)
                    {
                        lngRes = Convert.ToInt64(InvoiceId);
                        //_________Update Transport CustomerWise___________
                         Update_Transport_CustomerWise(ref ObjInvoice);

                    }
                    if (lngRes > 0)
                    {
                        // The cast needs ObjInvoice to be a Purchase. If it fails, the exception
                        // goes to the catch and 0 is returned.
                        ObjPurchase = (ABM6_Invoice.Defination.Purchase)ObjInvoice;

                        // lngRes is reassigned on every line, so the method returns what the last
                        // line's save gave, turned into the invoice id when that save returned 1.
                        // For example, saves returning 1, 1, 1 give the invoice id. With no lines,
                        // lngRes keeps the header result.
                        for (int i = 0; i < ObjPurchase.InvoiceItemDetail.Count; i++)
                        {
                            ObjPurchase.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            // Each line is marked "New" so its save inserts it under the invoice
                            // id.
                            ObjPurchase.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjItem1 = new ABM6_Item.Item();
                            // Convert.ToInt64 throws on an item id it cannot convert, which sends
                            // the whole save to the catch.
                            ObjItem1.Id__IM_ItemId = Convert.ToInt64(ObjPurchase.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem1.PurchaseRate1__IM_PRate1 = ObjPurchase.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjItem1.MRP = ObjPurchase.InvoiceItemDetail[i].MRP__IT_MRP;
                            ObjItem1.Vat__IM_Vat = ObjPurchase.InvoiceItemDetail[i].VatPer__IT_VatPer;
                            ObjItem1.AddTax__IM_AddTax = ObjPurchase.InvoiceItemDetail[i].AddTaxPer__IT_AddTaxPer;
                            ObjItem.Add(ObjItem1);
                            ObjAmiData = ObjPurchase.InvoiceItemDetail[i];
                            lngRes = ObjAmiDL.Save(ObjAmiData);
                            if (lngRes == 1)
                            {
                                lngRes = Convert.ToInt64(InvoiceId);
                            }

                        }
                    }
                    //_________Update Rate lIst___________
                    string strRateLIst = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "UpdateItemRateList", "F");
                    // The rate list update runs only when UpdateItemRateList reads exactly "T".
                    // The default "F" keeps it off when the key is absent.
                    if (strRateLIst == "T")
                    {
                        // Gets the line-built items together with the invoice, so the rate can be
                        // stored against the customer, agent or rate list chosen by ItemRateType.
                        Update_CustomerWise_Item_Rate(ref ObjItem, ObjInvoice);
                    }                  

                    //_________Update MRP Rate___________
                    string StrMRPRate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "UpdateItemMRPRate", "F");
                    // The MRP update uses the same switch pattern with the UpdateItemMRPRate key
                    // and is also off by default.
                    if (StrMRPRate == "T")
                    {
                        Update_Item_MRPRate(ref ObjItem);
                    }
                    //_________Save Reference___________
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        // Any CashCredit value other than "Cash", null included, writes a
                        // reference entry for the invoice.
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                  
                    // An unregistered supplier with reverse charge "T" goes to the separate
                    // voucher method. Every other combination uses the normal purchase voucher.
                    // Both get the arguments "New", "Purchase" and true.
                    if (ObjInvoice.Remarks3__IM_Remarks3 == "UnRegistered" && ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                    {
                        Save_PurchaseToVoucher_UnRegistered(ref ObjInvoice, "New", "Purchase", true);
                    }
                    else
                    {
                        Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);
                    }
                   
                    // StockSaveFlag defaults to "T", so stock is posted unless the company INI
                    // sets another value.
                    string strStockEntry = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "T");
                    if (strStockEntry.ToString() == "T")
                    {
                        // The cast is repeated because Save_PurchaseToStockMaster takes a Purchase
                        // by reference.
                        ObjPurchase = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                        Save_PurchaseToStockMaster(ref ObjPurchase, "New", true);
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // An edit keeps the Id and RecordId already on the object. Only the amount in
                    // words is refreshed before the header is saved again.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;

                    lngRes = ObjAmiDL.Save(ObjAmiData);
                    if (lngRes == 1)
                    {
                        // On a header result of 1, the returned value becomes the existing invoice
                        // id.
                        lngRes = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        //_________Update Transport CustomerWise___________
                         Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    // cn is set from objCmp.ConnectForReader for the direct delete below, which
                    // does not go through ObjAmiDL.
                    cn = objCmp.ConnectForReader();
                    if (lngRes > 0)
                    {
                        // Every stored line of this invoice is removed before the loop inserts
                        // each line in memory as new. Lines dropped in the editor therefore
                        // disappear, and no line is updated in place.
                        string StrTran = "Delete from purchase_transaction where IT_Id=@IT_Id";
                        MySqlCommand command = new MySqlCommand(StrTran, cn);
                        command.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        command.ExecuteNonQuery();
                        ObjPurchase = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                        for (int i = 0; i < ObjPurchase.InvoiceItemDetail.Count; i++)
                        {
                            // Setting SaveFlag to "New" after the delete makes each line an
                            // insert, even if it was loaded from the database.
                            ObjPurchase.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjPurchase.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjItem1 = new ABM6_Item.Item();
                            ObjItem1.Id__IM_ItemId = Convert.ToInt64(ObjPurchase.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem1.PurchaseRate1__IM_PRate1 = ObjPurchase.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjItem1.MRP = ObjPurchase.InvoiceItemDetail[i].MRP__IT_MRP;
                            ObjItem1.Vat__IM_Vat = ObjPurchase.InvoiceItemDetail[i].VatPer__IT_VatPer;
                            ObjItem1.AddTax__IM_AddTax = ObjPurchase.InvoiceItemDetail[i].AddTaxPer__IT_AddTaxPer;
                            ObjItem.Add(ObjItem1);
                            ObjAmiData = ObjPurchase.InvoiceItemDetail[i];
                            lngRes = ObjAmiDL.Save(ObjAmiData);
                            if (lngRes == 1)
                            {
                                lngRes = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }

                        }
                    }

                    //_________Update Rate lIst___________
                    string strRateLIst = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "UpdateItemRateList", "F");
                    if (strRateLIst == "T")
                    {
                        Update_CustomerWise_Item_Rate(ref ObjItem, ObjInvoice);
                    }

                    //_________Update MRP Rate___________
                    string StrMRPRate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "UpdateItemMRPRate", "F");
                    if (StrMRPRate == "T")
                    {
                        Update_Item_MRPRate(ref ObjItem);
                    } 
                    //_________Save Reference___________

                    Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                    // With the reference delete above, this clears the invoice's "P" rows so the
                    // calls below write them afresh instead of adding copies. An invoice changed
                    // to "Cash" therefore ends with no reference row.
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");

                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    if (ObjInvoice.Remarks3__IM_Remarks3 == "UnRegistered" && ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                    {
                        Save_PurchaseToVoucher_UnRegistered(ref ObjInvoice, "New", "Purchase", true);
                    }
                    else
                    {
                        Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);
                    }

                    string strStockEntry = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "T");
                    if (strStockEntry.ToString() == "T")
                    {
                        // Stock rows for the id with type "P" are cleared before posting. When
                        // StockSaveFlag is not "T", neither the delete nor the post runs, so
                        // earlier stock rows stay as they were.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "P");
                        ObjPurchase = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                        Save_PurchaseToStockMaster(ref ObjPurchase, "New", true);
                    }

                }
                // Still 0 here when SaveFlag was neither "New" nor "Edit".
                return lngRes;

            }
            catch (Exception ex)
            {
               
                // The message joins the runtime class name, the method name, the exception message
                // and its source. It is shown in a message box and logged, and 0 is returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;

            }
        }

        /// <summary>
        /// Stores each item's purchase rate in rate_list under one id chosen by the ItemRateType
        /// INI value. It updates an existing row for that id and item or inserts a new one. The
        /// list is only read here, although it is passed by ref.
        /// </summary>
        public void Update_CustomerWise_Item_Rate(ref List<ABM6_Item.Item> ObjItem, BaseInvoice ObjInvoice)
        {
            try
            {
                Int64 lngCustAgent_Ratelist_Id = 0;

                // ItemRateType "1", which is also the default, means no rate list. "2" uses the
                // customer id, "4" the agent id and "5" the rate list id. Any other value leaves
                // the id at 0, so nothing is written.
                string strFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");
                if (strFlag == "1")
                {
                    return;
                }
                else if (strFlag == "2")
                {
                    lngCustAgent_Ratelist_Id = ObjInvoice.CustomerId__IM_CustId;
                }
                else if (strFlag == "4")
                {
                    lngCustAgent_Ratelist_Id = ObjInvoice.AgentId__IM_AgentId;
                }
                else if (strFlag == "5")
                {
                    lngCustAgent_Ratelist_Id = ObjInvoice.RateListId__IM_RateListId;
                }


                // A zero or negative id taken from the invoice also skips the whole update.
                if (lngCustAgent_Ratelist_Id > 0)
                {
                    for (int i = 0; i < ObjItem.Count; i++)
                    {

                        // Items with a purchase rate of zero or less are skipped, so a blank rate
                        // never overwrites a stored one.
                        if (ObjItem[i].PurchaseRate1__IM_PRate1 > 0)
                        {
                            // cn is set again for every item that has a rate.
                            cn = objCmp.ConnectForReader();
                            // R_CustId holds whichever id was picked above, so agent and rate list
                            // ids share this column with customer ids. For example, ItemRateType
                            // "4" with agent 12 and item 7 at rate 55 counts rows with R_CustId 12
                            // and R_ItemId 7. A count of 0 inserts a row with rate 55; otherwise
                            // R_Rate becomes 55.
                            string StrSql = "select count(*) from rate_list where R_CustId = @CustId and R_ItemId = @ItemId";
                            MySqlCommand command = new MySqlCommand(StrSql, cn);
                            command.Parameters.AddWithValue("@CustId", lngCustAgent_Ratelist_Id);
                            command.Parameters.AddWithValue("@ItemId", ObjItem[i].Id__IM_ItemId);
                            // The scalar from COUNT(*) is turned into an int by parsing its text.
                            int IntCont = int.Parse(command.ExecuteScalar().ToString());
                            if (IntCont > 0)
                            {
                                // The update changes every row with this item and id, so duplicate
                                // rows all get the same rate.
                                MySqlCommand cmd = new MySqlCommand("UPdate rate_list Set R_Rate=@Rate where R_ItemId=@ItemId and R_CustId = @CustId", cn);
                                cmd.Parameters.AddWithValue("@Rate", ObjItem[i].PurchaseRate1__IM_PRate1);
                                cmd.Parameters.AddWithValue("@ItemId", ObjItem[i].Id__IM_ItemId);
                                cmd.Parameters.AddWithValue("@CustId", lngCustAgent_Ratelist_Id);
                                cmd.ExecuteNonQuery();
                            }
                            else
                            {
                                ABM6_Item.RateList ObjRList = new ABM6_Item.RateList();
                                ObjRList.CustId__R_CustId = lngCustAgent_Ratelist_Id;
                                ObjRList.ItemId__R_ItemId = ObjItem[i].Id__IM_ItemId;
                                ObjRList.Rate__R_Rate = ObjItem[i].PurchaseRate1__IM_PRate1;
                                ObjRList.SaveFlag = "New";
                                // Inserts through ObjRateListDL with SaveFlag "New"; the result in
                                // intRes is not checked.
                                int intRes = ObjRateListDL.Save(ObjRList);
                            }


                        }
                    }
                }

            }
            catch (Exception ex)
            {
               
                // The error is shown and logged but not rethrown, so the save that called this
                // method carries on.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same flow as Save_BELLEVIO, except that the line rate goes to the item's sale rate and
        /// Update_Item_Rate always runs, with no INI switch. There is no reverse charge voucher.
        /// Stock is written with Save_InvoiceToStockMaster_VNT, and stock references are optional.
        /// </summary>
        public long Save_VNT(BaseInvoice ObjInvoice)
        {
            try
            {
                LorraTor.AmiData ObjAmiData = new LorraTor.AmiData();
                List<ABM6_Item.Item> ObjItem = new List<ABM6_Item.Item>();

                long lngRes = 0;

                ABM6_Invoice.Defination.Purchase ObjPurchase;
                ABM6_Item.Item ObjItem1;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;

                    lngRes = ObjAmiDL.Save(ObjAmiData);
                    if (lngRes == 1)
                    {
                        lngRes = Convert.ToInt64(InvoiceId);
                        //_________Update Transport CustomerWise___________
                         Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    if (lngRes > 0)
                    {
                        ObjPurchase = (ABM6_Invoice.Defination.Purchase)ObjInvoice;

                        for (int i = 0; i < ObjPurchase.InvoiceItemDetail.Count; i++)
                        {
                            // In the new path, lines take InvoiceId, the value GetId produced
                            // above.
                            ObjPurchase.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjPurchase.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjItem1 = new ABM6_Item.Item();
                            ObjItem1.Id__IM_ItemId = Convert.ToInt64(ObjPurchase.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            // Only the item id and the sale rate are set on each Item, so
                            // Update_Item_Rate receives nothing else from the lines.
                            ObjItem1.SaleRate1__IM_SRate1 = ObjPurchase.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjItem.Add(ObjItem1);
                            ObjAmiData = ObjPurchase.InvoiceItemDetail[i];
                            lngRes = ObjAmiDL.Save(ObjAmiData);
                            if (lngRes == 1)
                            {
                                lngRes = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }
                           

                    //_________Update Rate lIst___________
                    Update_Item_Rate(ref ObjItem);

                    //_________Save Reference___________
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);

                    string strStockEntry = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "T");
                    if (strStockEntry.ToString() == "T")
                    {
                        // Stock is posted from the BaseInvoice directly, so no Purchase cast is
                        // needed here.
                        Save_InvoiceToStockMaster_VNT(ref ObjInvoice, "New");
                    }

                    // The key SrockReferenceFlag must match the name in the company INI exactly. A
                    // missing key gives "F", which leaves stock references off.
                    string strStockRef = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "SrockReferenceFlag", "F");
                    if (strStockRef.ToString() == "T")
                    {
                        // Runs after the stock posting, so stock references are written only after
                        // stock has been handled.
                        Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;

                    lngRes = ObjAmiDL.Save(ObjAmiData);
                    if (lngRes == 1)
                    {
                        // On a header result of 1, the returned value becomes the existing invoice
                        // id.
                        lngRes = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        //_________Update Transport CustomerWise___________
                         Update_Transport_CustomerWise(ref ObjInvoice);

                    }
                    // Lines are replaced by deleting them all and inserting them again, as in
                    // Save_BELLEVIO.
                    cn = objCmp.ConnectForReader();
                    if (lngRes > 0)
                    {
                        string StrTran = "Delete from purchase_transaction where IT_Id=@IT_Id";
                        MySqlCommand command = new MySqlCommand(StrTran, cn);
                        command.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        command.ExecuteNonQuery();
                        ObjPurchase = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                        for (int i = 0; i < ObjPurchase.InvoiceItemDetail.Count; i++)
                        {
                            // Each line is re-inserted as "New" under the existing invoice id,
                            // after the delete above.
                            ObjPurchase.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjPurchase.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjItem1 = new ABM6_Item.Item();
                            ObjItem1.Id__IM_ItemId = Convert.ToInt64(ObjPurchase.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem1.SaleRate1__IM_SRate1 = ObjPurchase.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjItem.Add(ObjItem1);
                            ObjAmiData = ObjPurchase.InvoiceItemDetail[i];
                            lngRes = ObjAmiDL.Save(ObjAmiData);
                            if (lngRes == 1)
                            {
                                lngRes = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }

                        }
                    }

                    //_________Update Rate lIst___________
                    
                    Update_Item_Rate(ref ObjItem);
                    //_________Save Reference___________

                    Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                    // With the reference delete above, this clears the invoice's "P" rows before
                    // they are written again.
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");

                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);


                    string strStockEntry = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "T");
                    if (strStockEntry.ToString() == "T")
                    {
                        // The stock and stock reference deletes here use the invoice's Prefix as
                        // the type, not "P". Prefix__IM_Prefix must therefore be non-null, or
                        // ToString throws and the catch returns 0.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix.ToString());
                        Save_InvoiceToStockMaster_VNT(ref ObjInvoice, "New");
                    }


                    string strStockRef = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "SrockReferenceFlag", "F");
                    if (strStockRef.ToString() == "T")
                    {
                        // The old stock references are removed only when the switch is "T", just
                        // before they are written again.
                        Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix.ToString());
                        Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                    }

                }
                return lngRes;

            }
            catch (Exception ex)
            {
                
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
          
            }
        }
        /// <summary>
        /// Uses the same New and Edit flow as Save_VNT: line rates go to the sale rate and
        /// Update_Item_Rate always runs. Stock is posted through Save_PurchaseToStockMaster, and
        /// both the stock and stock reference steps are skipped when the invoice carries challan
        /// ids. After either branch, a positive result calls UpdateChallanClear with the challan
        /// ids and the returned value.
        /// </summary>
        public long Save_MAT(BaseInvoice ObjInvoice)
        {
            try
            {
                LorraTor.AmiData ObjAmiData = new LorraTor.AmiData();
                List<ABM6_Item.Item> ObjItem = new List<ABM6_Item.Item>();

                long lngRes = 0;

                ABM6_Invoice.Defination.Purchase ObjPurchase;
                ABM6_Item.Item ObjItem1;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;

                    lngRes = ObjAmiDL.Save(ObjAmiData);
                    if (lngRes == 1)
                    {
                        // On a header result of 1, the returned value becomes the new invoice id.
                        lngRes = Convert.ToInt64(InvoiceId);
                        //_________Update Transport CustomerWise___________
                         Update_Transport_CustomerWise(ref ObjInvoice);

                    }
                    if (lngRes > 0)
                    {
                        ObjPurchase = (ABM6_Invoice.Defination.Purchase)ObjInvoice;

                        for (int i = 0; i < ObjPurchase.InvoiceItemDetail.Count; i++)
                        {
                            ObjPurchase.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjPurchase.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjItem1 = new ABM6_Item.Item();
                            ObjItem1.Id__IM_ItemId = Convert.ToInt64(ObjPurchase.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            // As in Save_VNT, only the item id and the sale rate are taken from
                            // the line.
                            ObjItem1.SaleRate1__IM_SRate1 = ObjPurchase.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjItem.Add(ObjItem1);
                            ObjAmiData = ObjPurchase.InvoiceItemDetail[i];
                            lngRes = ObjAmiDL.Save(ObjAmiData);
                            if (lngRes == 1)
                            {
                                lngRes = Convert.ToInt64(InvoiceId);
                            }
                          
                        }
                    }


                    //_________Update Rate lIst___________
                    Update_Item_Rate(ref ObjItem);
                    //_________Save Reference___________
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);


                    string strStockEntry = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "T");
                    if (strStockEntry.ToString() == "T")
                    {
                        // Stock is posted only when ChallanIds is exactly empty. A null value also
                        // fails this comparison, so stock is skipped then too.
                        if (ObjInvoice.ChallanId__IM_ChallanIds == "")
                        {

                            ObjPurchase = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                            Save_PurchaseToStockMaster(ref ObjPurchase, "New", true);
                        }
                            
                    }
                    
                    ////Stock refernce Not Compatible With CHllan
                    string strStockRef = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "SrockReferenceFlag", "F");
                    if (strStockRef.ToString() == "T")
                    {
                        // Uses the same empty ChallanIds test as the stock posting above.
                        if (ObjInvoice.ChallanId__IM_ChallanIds == "")
                        {
                            Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                        }
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;

                    lngRes = ObjAmiDL.Save(ObjAmiData);
                    if (lngRes == 1)
                    {
                        lngRes = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        //_________Update Transport CustomerWise___________
                         Update_Transport_CustomerWise(ref ObjInvoice);

                    }
                    // cn is set for the direct line delete below.
                    cn = objCmp.ConnectForReader();
                    if (lngRes > 0)
                    {
                        // Removes all stored lines of this invoice, so the loop can insert the
                        // current ones as new.
                        string StrTran = "Delete from purchase_transaction where IT_Id=@IT_Id";
                        MySqlCommand command = new MySqlCommand(StrTran, cn);
                        command.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        command.ExecuteNonQuery();
                        ObjPurchase = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                        for (int i = 0; i < ObjPurchase.InvoiceItemDetail.Count; i++)
                        {
                            ObjPurchase.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjPurchase.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjItem1 = new ABM6_Item.Item();
                            ObjItem1.Id__IM_ItemId = Convert.ToInt64(ObjPurchase.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem1.SaleRate1__IM_SRate1 = ObjPurchase.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjItem.Add(ObjItem1);
                            ObjAmiData = ObjPurchase.InvoiceItemDetail[i];
                            lngRes = ObjAmiDL.Save(ObjAmiData);
                            if (lngRes == 1)
                            {
                                lngRes = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }

                        }
                    }

                    //_________Update Rate lIst___________
                    Update_Item_Rate(ref ObjItem);
                    //_________Save Reference___________

                    Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                    // With the reference delete above, this clears the invoice's "P" rows before
                    // they are written again.
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");

                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);


                    string strStockEntry = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "T");
                    if (strStockEntry.ToString() == "T")
                    {
                        if (ObjInvoice.ChallanId__IM_ChallanIds == "")
                        {
                            // The delete uses the Prefix as the type, as in Save_VNT. When challan
                            // ids are present, the old stock rows are neither deleted nor
                            // rewritten.
                            Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix.ToString());
                            ObjPurchase = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                            Save_PurchaseToStockMaster(ref ObjPurchase, "New", true);
                        }
                           
                    }


                    string strStockRef = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "SrockReferenceFlag", "F");
                    if (strStockRef.ToString() == "T")
                    {
                        if (ObjInvoice.ChallanId__IM_ChallanIds == "")
                        {
                            // This is skipped with challan ids present, just like the stock step
                            // above.
                            Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix.ToString());
                            Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                        }
                    }

                }

                // Runs after both branches whenever lngRes is positive, even when ChallanIds is
                // empty; the third argument is always an empty string. For example, a new invoice
                // with id 1050 passes its challan ids together with 1050.
                if (lngRes > 0)
                {
                    UpdateChallanClear(ObjInvoice.ChallanId__IM_ChallanIds, lngRes, "");
                }
               
                return lngRes;

            }
            catch (Exception ex)
            {
                // The same report as in the other methods: shown, logged, and 0 returned, so
                // UpdateChallanClear is not reached.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;

            }
        }

    }
}
