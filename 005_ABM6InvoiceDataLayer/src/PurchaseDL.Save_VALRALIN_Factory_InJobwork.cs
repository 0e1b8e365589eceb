/*
 * Persists purchase invoices of three kinds: a plain purchase, a factory purchase and an inward
 * job-work invoice. Each one writes the master row, replaces its item lines, and then posts ledger
 * references, vouchers and stock. Every save method branches on SaveFlag: "New" allocates record
 * and invoice ids and inserts, while "Edit" reuses Id__IM_Id, deletes the existing
 * purchase_transaction lines, references, vouchers and, where enabled, stock rows, and rebuilds
 * them as new. The class fields InvoiceId and cn are shared state: the New paths set InvoiceId
 * before the item loop reads it, and the Edit paths open cn before deleting lines. Company INI
 * settings decide whether stock, stock references and item rates are written, and after a positive
 * result Save_VALRALIN and Save_InJobwork mark the linked challans as cleared with the invoice id.
 */
using System;
using LorraTor;
using MySql.Data.MySqlClient;
using Weldano ;
using System.Collections.Generic;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Invoice.Defination;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL  
    {
        #region Common function 

        #region SAVE

        #region Save_VALRALIN
        /// <summary>
        /// Save_VALRALIN
        /// </summary>
        public Int64 Save_VALRALIN(BaseInvoice ObjInvoice)
        {
            // Returns the invoice id on success. An ObjAmiDL.Save result of 1 is taken as success
            // and swapped for the real id, and any other value passes through. Any exception
            // yields 0 after a message box and a log entry, so callers see 0 for both a failed
            // save and an error.
            try
            {
                AmiData objAmiData = new AmiData();
                List<Item> ItemDefinationList = new List<Item>();
                // id is overwritten by the master save and by every line save, so the value
                // returned is that of the last save done; with no item lines it stays the master
                // result.
                long id = 0;
                #region Save
                if (ObjInvoice.SaveFlag == "New")
                {
                    //Gen Rec and Id.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id must be allocated first because GetId builds the invoice id
                    // from the type and that record id; InvoiceId is a class field that the item
                    // loop below reads.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    // The amount in words is set before the master row is saved so that it is
                    // stored with it.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    //Save InvoiceMaster.
                    objAmiData = ObjInvoice;
                    // The invoice is saved through its AmiData base. A return of 1 is replaced by
                    // the invoice id, e.g. InvoiceId "1023" makes id 1023, and only then is the
                    // transport customer-wise data updated.
                    id = ObjAmiDL.Save(objAmiData);
                    if (id == 1)
                    {
                        //Get Id
                        id = Convert.ToInt64(InvoiceId);

                        //Save to Transport Customerwise.
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }

                    // A zero or negative master result stops the New path before any lines,
                    // references, vouchers or stock are written.
                    if (id <= 0)
                    {
                        return id;
                    }

                    if (id > 0)
                    {
                        // The invoice must really be a Purchase to reach its InvoiceItemDetail
                        // list; the cast throws otherwise, and the catch returns 0.
                        Purchase objInvoice = (Purchase)ObjInvoice;
                        int i = 0;
                        while (i < objInvoice.InvoiceItemDetail.Count)
                        {
                            //Populate Invoice Mast Id
                            objInvoice.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            // Every line is saved as New under the master id. Its item id and rate
                            // are also gathered so that Update_Item_Rate can write the rate into
                            // the item's SaleRate1 after the loop.
                            objInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                            Item objItem = new Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = objInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                            ItemDefinationList.Add(objItem);

                            objAmiData = objInvoice.InvoiceItemDetail[i];
                            id = ObjAmiDL.Save(objAmiData);
                            // A line save of 1 maps back to the invoice id; a failing line leaves
                            // id at its failing value, and the loop still saves the remaining
                            // lines.
                            if (id == 1)
                            {
                                id = Convert.ToInt64(InvoiceId);
                            }
                            i = i + 1;
                        }
                    }
                    // Runs once for the whole gathered list, including when the list is empty
                    // because the invoice has no lines.
                    Update_Item_Rate(ref ItemDefinationList);

                    // Only non-Cash invoices get a party reference entry; the purchase voucher
                    // below is posted for both cash and credit.
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }

                    Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);
                    // StockSaveFlag defaults to "T", so stock is posted unless the company INI
                    // sets another value; the stock reference flag read next defaults to "F" and
                    // stays off unless set.
                    string savestock = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "T");
                    if (savestock.ToString() == "T")
                    {
                        Purchase objInvoice = (Purchase)ObjInvoice;
                        Save_PurchaseToStockMaster(ref objInvoice, "New", true);
                    }

                    string saveStockRef = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "SrockReferenceFlag", "F");
                    if (saveStockRef.ToString() == "T")
                    {
                        Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // Edit keeps the existing Id__IM_Id and record id; only the amount in words is
                    // recomputed before the master row is rewritten.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;
                    id = ObjAmiDL.Save(objAmiData);
                    if (id == 1)
                    {
                        id = Convert.ToInt64(ObjInvoice.Id__IM_Id);

                        //Save to Transport Customerwise.
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }

                    // Opens the shared cn connection used by the line delete below.
                    cn = objCmp.ConnectForReader(0);

                    if (id > 0)
                    {
                        // All existing lines of this invoice are deleted and every current line is
                        // inserted again as New, so removed, changed and added lines are all
                        // handled the same way.
                        String strSqlReference = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id.ToString();
                        MySqlCommand OleCmdReference = new MySqlCommand(strSqlReference, cn);
                        OleCmdReference.ExecuteNonQuery();

                        Purchase objInvoice = (Purchase)ObjInvoice;
                        int i = 0;
                        while (i < objInvoice.InvoiceItemDetail.Count)
                        {
                            objInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                            objInvoice.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Item objItem = new Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = objInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                            ItemDefinationList.Add(objItem);

                            objAmiData = objInvoice.InvoiceItemDetail[i];
                            id = ObjAmiDL.Save(objAmiData);
                            if (id == 1)
                            {
                                id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                            i = i + 1;
                        }
                    }
                    Update_Item_Rate(ref ItemDefinationList);

                    // References and vouchers of type "P" for this id are removed first and then
                    // posted again exactly as for a new invoice.
                    Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);

                    string savestock = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "T");
                    if (savestock.ToString() == "T")
                    {
                        // Old stock rows for this id and prefix are deleted only when stock saving
                        // is on; the stock reference rows below follow the same delete-then-save
                        // pairing under their own flag.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id,ObjInvoice.Prefix__IM_Prefix.ToString());
                        Purchase objInvoice = (Purchase)ObjInvoice;
                        Save_PurchaseToStockMaster(ref objInvoice, "New", true);
                    }
                    string saveStockRef = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "SrockReferenceFlag", "F");
                    if (saveStockRef.ToString() == "T")
                    {
                        Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix.ToString());
                        Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                    }
                }
                #endregion

                // Challans are cleared after both New and Edit once id is positive; the empty Flag
                // means no challan reset is done.
                if (id > 0)
                {
                    UpdateChallanClear(ObjInvoice.ChallanId__IM_ChallanIds, id, "");
                }
                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
        #endregion

        #region UpdateChallanClear
        /// <summary>
        /// Marks the purchase challans listed in ChallanID as cleared and stamps them with
        /// InvoiceID. With Flag "Delete" it then resets every challan stamped with that invoice id
        /// to not cleared and '0'. Errors are shown and logged rather than thrown.
        /// </summary>
        public void UpdateChallanClear(String ChallanID, Int64 InvoiceID, String Flag) 
        {
            try
            {
                String strSql = "";
                // A null list returns before the Delete branch, so a reset needs a non-null list;
                // an empty string skips the update and still reaches the reset.
                if (ChallanID == null)
                {
                    return;
                }
                if (ChallanID.Length > 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand OleCmd = new MySqlCommand();
                    OleCmd.Connection = cn;
                    List<string> challanParams = new List<string>();
                    // Each comma-separated part is trimmed of spaces and single quotes and bound
                    // as its own parameter, e.g. "'12', '15',," yields @challanId0 = 12 and
                    // @challanId1 = 15, while the empty parts are skipped.
                    foreach (string part in ChallanID.Split(','))
                    {
                        string value = part.Trim().Trim('\'').Trim();
                        if (value.Length == 0)
                        {
                            continue;
                        }
                        string paramName = "@challanId" + challanParams.Count;
                        challanParams.Add(paramName);
                        OleCmd.Parameters.AddWithValue(paramName, value);
                    }
                    // Nothing is run when every part was empty, since an empty IN () list would
                    // not be valid SQL.
                    if (challanParams.Count > 0)
                    {
                        // IM_ChallanIds on each challan is set to the invoice id, which is the
                        // value the Delete branch later matches on to undo the link.
                        strSql = "Update  purchasechallan_master set IM_Cleared ='T',IM_ChallanIds = " + InvoiceID + " where IM_Id in (" + string.Join(",", challanParams) + ") ";
                        OleCmd.CommandText = strSql;
                        OleCmd.ExecuteNonQuery();
                    }
                }

                if (Flag == "Delete")
                {
                    cn = objCmp.ConnectForReader(0);
                    // Matches the invoice id as text, so only the challans stamped for this
                    // invoice by the update above are reset.
                    strSql = "Update  purchasechallan_master set IM_Cleared ='F' , IM_ChallanIds = '0' where IM_ChallanIds = '" + InvoiceID + "'";
                    MySqlCommand OleCmd = new MySqlCommand(strSql, cn);
                    OleCmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage); 
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Save_Factory
        /// <summary>
        /// Save_Factory
        /// </summary>
        public Int64 Save_Factory(BaseInvoice ObjInvoice)
        {
            // Saves a factory purchase invoice. It follows the Save_VALRALIN flow, but posts stock
            // through the factory-specific routines and does not clear challans.
            try
            {
                AmiData objAmiData = new AmiData();
                List<Item> ItemDefinationList = new List<Item>();
                long id = 0;
                #region Save
                if (ObjInvoice.SaveFlag == "New")
                {

                    //Gen Rec and Id.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    //Save InvoiceMaster.
                    objAmiData = ObjInvoice;
                    // A master result of 1 maps to the new invoice id before the lines are saved.
                    id = ObjAmiDL.Save(objAmiData);
                    if (id == 1)
                    {
                        //Get Id
                        id = Convert.ToInt64(InvoiceId);
                    }

                    if (id > 0)
                    {
                            // Each line is tagged with the new master id and saved as New; a line
                            // result of 1 maps back to the invoice id.
                            Purchase objInvoice = (Purchase)ObjInvoice;
                            int i = 0;
                            while (i < objInvoice.InvoiceItemDetail.Count)
                            {
                                //Populate Invoice Mast Id
                                objInvoice.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                                objInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                                Item objItem = new Item();
                                objItem.Id__IM_ItemId = Convert.ToInt64(objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                objItem.SaleRate1__IM_SRate1 = objInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                                ItemDefinationList.Add(objItem);

                                objAmiData = objInvoice.InvoiceItemDetail[i];
                                id = ObjAmiDL.Save(objAmiData);
                                if (id == 1)
                                {
                                    id = Convert.ToInt64(InvoiceId);
                                }
                                i = i + 1;
                            }
                     }

                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                            Save_PurchaseToreference(ref ObjInvoice, "New");
                    }

                    Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);
                    // Stock goes through Save_InvoiceToStockMasterForFactory with the base
                    // invoice, not through the Purchase cast used by the other saves.
                    string savestock = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "T");
                    if (savestock.ToString() == "T")
                    {
                            Save_InvoiceToStockMasterForFactory(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // Edit rewrites the master, updates transport data on a result of 1, and
                    // replaces all lines the same way as Save_VALRALIN.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;
                    id = ObjAmiDL.Save(objAmiData);
                    if (id == 1)
                    {
                        id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        //Save to Transport Customerwise.
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }

                    cn = objCmp.ConnectForReader(0);

                    if (id > 0)
                    {
                        String strSqlReference = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id.ToString();
                        MySqlCommand OleCmdReference = new MySqlCommand(strSqlReference, cn);
                        OleCmdReference.ExecuteNonQuery();

                            Purchase objInvoice = (Purchase)ObjInvoice;
                            int i = 0;
                            while (i < objInvoice.InvoiceItemDetail.Count)
                            {
                                objInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                                objInvoice.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                                Item objItem = new Item();
                                objItem.Id__IM_ItemId = Convert.ToInt64(objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                objItem.SaleRate1__IM_SRate1 = objInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                                ItemDefinationList.Add(objItem);

                                objAmiData = objInvoice.InvoiceItemDetail[i];
                                id = ObjAmiDL.Save(objAmiData);
                                if (id == 1)
                                {
                                    id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                                }
                                i = i + 1;
                            }
                    }
                    Update_Item_Rate(ref ItemDefinationList);

                    Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);
                    string savestock = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "T");
                    if (savestock.ToString() == "T")
                    {
                        // The old factory stock rows are removed using a list of types passed as
                        // one preformatted string of quoted values, and are then posted again.
                        Delete_Fromstock_masterForFactory(ObjInvoice.Id__IM_Id, "'P','B1'");
                        Save_InvoiceToStockMasterForFactory(ref ObjInvoice, "New");
                    }
                }
                #endregion

                // Returns the result of the last save, or 0 from the catch below.
                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region SaveInJobwork

        /// <summary>
        /// Saves an inward job-work invoice. Unlike Save_VALRALIN, it returns as soon as the master
        /// save does not give 1, stores line rates as purchase rates, and gates references and
        /// vouchers on AddInStock. It also gates stock on DeliveryPaidFlag and picks which challans
        /// to clear from Note3.
        /// </summary>
        public Int64 Save_InJobwork(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objAmiData = new AmiData();
                List<Item> ItemDefinationList = new List<Item>();
                long id = 0;

                #region Save
                if (ObjInvoice.SaveFlag == "New")
                {
                    //Gen Rec and Id.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    //Save InvoiceMaster.
                    objAmiData = ObjInvoice;
                    // Any master result other than 1, including other positive values, is returned
                    // at once, so nothing else is written for that invoice.
                    id = ObjAmiDL.Save(objAmiData);
                    if (id == 1)
                    {
                        //Get Id
                        id = Convert.ToInt64(InvoiceId);

                        //Save to Transport Customerwise.
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                        return id;

                    if (id > 0)
                    {
                        Purchase objInvoice = (Purchase)ObjInvoice;
                        int i = 0;
                        while (i < objInvoice.InvoiceItemDetail.Count)
                        {
                            //Populate Invoice Mast Id
                            objInvoice.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            objInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                            Item objItem = new Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            // Line rates go into the item's PurchaseRate1, not SaleRate1 as in the
                            // other saves.
                            objItem.PurchaseRate1__IM_PRate1 = objInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                            ItemDefinationList.Add(objItem);

                            objAmiData = objInvoice.InvoiceItemDetail[i];
                            id = ObjAmiDL.Save(objAmiData);
                            if (id == 1)
                            {
                                id = Convert.ToInt64(InvoiceId);
                            }
                            i = i + 1;
                        }
                    }


                    // Item purchase rates are updated only when the Common section of the company
                    // INI sets UpdatePRateFromJobwork to "T"; the default is "F".
                    var  SaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "UpdatePRateFromJobwork", "F");
                    if (SaveFlag == "T")
                     {
                          
                         Update_Item_Rate(ref ItemDefinationList);
                     }

                    // A null or empty AddInStock is written back as "T", so the invoice object
                    // leaves with the default set and postings happen unless the caller chose
                    // otherwise.
                    if ((ObjInvoice.AddInStock__IM_AddInStock == null) || (ObjInvoice.AddInStock__IM_AddInStock == ""))
                    {
                        ObjInvoice.AddInStock__IM_AddInStock = "T";
                    }

                    // With AddInStock other than "T", e.g. "F", no party reference, TDS reference
                    // or voucher is posted.
                    if (ObjInvoice.AddInStock__IM_AddInStock == "T")
                    {
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            Save_PurchaseToreference(ref ObjInvoice, "New");
                        }

                        //This function used to save TDS information
                        if (ObjInvoice.Charges05AccId__IM_Charges05AccId > 0)
                        {
                            Save_PurchaseToreference_TDS(ref ObjInvoice, "New");
                        }


                        // ReverseCharge "T" selects the unregistered voucher routine; any other
                        // value, including null, uses the regular one.
                        if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                        {
                            Save_JobworkToVoucher_WithCharges_UnRegistered(ref ObjInvoice, "New", "Jobwork", true);
                        }
                        else
                        {
                            Save_JobworkToVoucher_WithCharges(ref ObjInvoice, "New", "Jobwork", true);
                        }
                    }

                    // A missing DeliveryPaidFlag takes StockSaveFlag from the PurchasejobworkNew
                    // INI section, default "T", and is stored on the invoice; that flag then
                    // decides whether stock is posted.
                    if (ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag == null || ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag == "")
                    {
                        string showstock = INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "StockSaveFlag", "T");
                        ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = showstock;
                    }


                    if (ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag == "T")
                    {
                        Purchase objInvoice = (Purchase)ObjInvoice;
                        Save_PurchaseToStockMaster(ref objInvoice, "New", true);
                    }

                    // Stock references follow their own flag in the PurchasejobworkNew section,
                    // which defaults to "F".
                    string saveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "SrockReferenceFlag", "F");
                    if (saveFlag.ToString() == "T")
                    {
                        Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;
                    // In Edit too, a master result other than 1 returns at once, before any line,
                    // reference or stock row is touched.
                    id = ObjAmiDL.Save(objAmiData);
                    if (id == 1)
                    {
                        id = Convert.ToInt64(ObjInvoice.Id__IM_Id);

                        //Save to Transport Customerwise.
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                        return id;


                    cn = objCmp.ConnectForReader(0);

                    if (id > 0)
                    {
                        String strSqlReference = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id.ToString();
                        MySqlCommand OleCmdReference = new MySqlCommand(strSqlReference, cn);
                        OleCmdReference.ExecuteNonQuery();

                        Purchase objInvoice = (Purchase)ObjInvoice;
                        int i = 0;
                        while (i < objInvoice.InvoiceItemDetail.Count)
                        {
                            objInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                            objInvoice.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Item objItem = new Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.PurchaseRate1__IM_PRate1 = objInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                            ItemDefinationList.Add(objItem);

                            objAmiData = objInvoice.InvoiceItemDetail[i];
                            id = ObjAmiDL.Save(objAmiData);
                            if (id == 1)
                            {
                                id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                            i = i + 1;
                        }
                    }


                    var SaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "UpdatePRateFromJobwork", "F");
                    if (SaveFlag == "T")
                    {

                        Update_Item_Rate(ref ItemDefinationList);
                    }


                    // Old references and vouchers are removed even when AddInStock turns out not
                    // to be "T", so setting it to another value on edit leaves the invoice with
                    // none.
                    Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");
                    if ((ObjInvoice.AddInStock__IM_AddInStock == null) || (ObjInvoice.AddInStock__IM_AddInStock == ""))
                    {
                        ObjInvoice.AddInStock__IM_AddInStock = "T";
                    }

                    if (ObjInvoice.AddInStock__IM_AddInStock == "T")
                    {
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            Save_PurchaseToreference(ref ObjInvoice, "New");
                        }

                        //This function used to save TDS information
                        if (ObjInvoice.Charges05AccId__IM_Charges05AccId > 0)
                        {
                            Save_PurchaseToreference_TDS(ref ObjInvoice, "New");
                        }

                        if (ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                        {
                            Save_JobworkToVoucher_WithCharges_UnRegistered(ref ObjInvoice, "New", "Jobwork", true);
                        }
                        else
                        {
                            Save_JobworkToVoucher_WithCharges(ref ObjInvoice, "New", "Jobwork", true);
                        }
                    }

                    if (ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag == null || ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag == "")
                    {
                        string showstock = INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "StockSaveFlag", "T");
                        ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = showstock;

                    }
                    // Stock rows of type "P" are removed regardless of DeliveryPaidFlag, so
                    // turning the flag off on edit removes the stock posting instead of keeping
                    // the old one.
                    Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "P");
                    if (ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag == "T")
                    {
                        Purchase objInvoice = (Purchase)ObjInvoice;
                        Save_PurchaseToStockMaster(ref objInvoice, "New", true);
                    }

                    string saveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "SrockReferenceFlag", "F");
                    if (saveFlag.ToString() == "T")
                    {
                        // Stock reference rows are deleted and rebuilt only when their INI flag is
                        // on.
                        Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix.ToString());

                        Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                    }

                }
                #endregion
                if (id > 0)
                {
                    // Note3 chooses which challans are cleared: "Quadalio" clears job-work out, "P2"
                    // clears both in and out, and any other value, including null, clears job-work
                    // in.
                    if (ObjInvoice.Note3__IM_Note3 != null && ObjInvoice.Note3__IM_Note3 == "Quadalio")
                    {
                        UpdateJobworkOutClear(ObjInvoice.ChallanId__IM_ChallanIds, id, "");
                    }
                    else if (ObjInvoice.Note3__IM_Note3 != null && ObjInvoice.Note3__IM_Note3 == "P2")
                    {
                        // The in-out and in clears also receive CustRefNo; the out clear above
                        // does not.
                        UpdateJobworkInOutClear(ObjInvoice.ChallanId__IM_ChallanIds, id, ObjInvoice.CustRefNo__IM_CustRefNo, "");
                    }
                    else
                    {
                        UpdateJobworkInClear(ObjInvoice.ChallanId__IM_ChallanIds, id, ObjInvoice.CustRefNo__IM_CustRefNo, "");
                    }
                }
               
                return id;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed cast to Purchase, is shown, logged and turned
                // into a return of 0.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
            
        }

        #endregion SaveInJobwork


        #endregion save

        #endregion
    }
}
