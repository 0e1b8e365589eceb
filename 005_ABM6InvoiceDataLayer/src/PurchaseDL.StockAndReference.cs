/*
 * Writes purchase and job-work records to MySQL and keeps stock figures in step with them. It
 * flags job-work challans as paid or unpaid, rebuilds the reference rows of a purchase, saves an
 * invoice header and its item lines before posting the lines to stock_master, and deletes a
 * voucher's stock rows before recalculating stock for each item they touched. The methods open
 * connections through objCmp.ConnectForReader into the shared cn field. Each public method catches
 * its own exceptions, shows them in a message box and writes them to the exception log, so callers
 * see only a 0 return or nothing. Edits work by delete-then-reinsert: old transaction or stock
 * rows are removed and every current line is saved again as new.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Item;
using LorraTor;
using ABM6_reference;
using ABM6_Voucher;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region button_Click

        #region delete_challan
        /// <summary>
        /// Marks the job-work challans named in a comma-separated ID list as unpaid on "Delete" and
        /// as paid for any other flag. A null or empty list does nothing.
        /// </summary>
        public void UpdateJobworkOutClear_BELSAREX(string ChallanID, long InvoiceID, string Flag)
        {
            try
            {
                string strSql = "";
                if (ChallanID == null || ChallanID.Length == 0) { return; }
                // The comparison is case-sensitive, so any flag other than exactly "Delete",
                // including "delete", marks the challans as paid.
                if (Flag == "Delete")
                {
                    cn = objCmp.ConnectForReader((long)DatabaseName.Master);

                    MySqlCommand cmdDel1 = new MySqlCommand("", cn);
                    // The IN list holds placeholders rather than values; for ChallanID "12,15" it
                    // becomes "@ChallanId0,@ChallanId1", with the IDs bound as parameters on this
                    // command.
                    strSql = "Update  jobwork_master set IM_Paid ='F'  where IM_Id in (" + BindInListValues(cmdDel1, "ChallanId", ChallanID) + ") ";
                    cmdDel1.CommandText = strSql;
                    cmdDel1.ExecuteNonQuery();
                }
                else
                {
                    if (ChallanID.Length > 0)
                    {
                        cn = objCmp.ConnectForReader((long)DatabaseName.Master);

                        MySqlCommand cmdDel1 = new MySqlCommand("", cn);
                        strSql = "Update  jobwork_master set IM_Paid ='T'  where IM_Id in (" + BindInListValues(cmdDel1, "ChallanId", ChallanID) + ") ";
                        cmdDel1.CommandText = strSql;
                        cmdDel1.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is absorbed here. Because the method returns void, a caller cannot
                // tell that the update failed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private static string BindInListValues(MySqlCommand cmd, string prefix, string list)
        {
            string[] items = list.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> names = new List<string>();
            for (int i = 0; i < items.Length; i++)
            {
                string name = "@" + prefix + i;
                cmd.Parameters.AddWithValue(name, items[i].Trim().Trim('\'', '"'));
                names.Add(name);
            }
            return string.Join(",", names);
        }

        #endregion


        #region saveReference  
        /// <summary>
        /// Rebuilds the PR/JR reference rows of document Id from the list. First the references
        /// they used to settle are reopened. The old rows are then deleted and each entry is saved
        /// again as new. The list is changed in place: Id, RecId, SaveFlag, a default type, amount
        /// in words and the detail serial numbers are written into it. The return value is whatever
        /// the last save or flag update returned, or 0 after an exception.
        /// </summary>
        public long Save_Reference_Master_Transaction(ref List<referenceM> ObjreferenceLst, long Id, int RecId)
        {
            try
            {
                 long AmiReturn = 0;     
                int I = ObjreferenceLst.Count;
                AmiData ObjAmiData = new AmiData();

                cn = objCmp.ConnectForReader((long)DatabaseName.Master);

                // GROUP_CONCAT always returns one row, so an empty result shows up as a NULL value
                // rather than as no rows.
                MySqlCommand Cmd = new MySqlCommand("Select group_Concat(R_RefId) StrRefId from reference where R_Id=" + Id.ToString() + " and R_Type in ('PR','JR') ", cn);
                MySqlDataReader RsRef;
                string StrRefId = "";
                RsRef = Cmd.ExecuteReader();
                if (RsRef.HasRows == true)
                {
                    RsRef.Read();
                    // A NULL from GROUP_CONCAT reads as DBNull, whose text is empty, so StrRefId
                    // stays empty when the document had no earlier references.
                    if ((RsRef["StrRefId"].ToString() != "") && RsRef["StrRefId"] != null)
                    {
                        StrRefId = RsRef["StrRefId"].ToString();
                    }
                }
                // The reader is closed before further commands run, because a MySQL connection
                // allows only one open reader.
                RsRef.Close();
                string strQ = "";
                if (StrRefId != "")
                {
                    cn = objCmp.ConnectForReader((long)DatabaseName.Inventory);
                    MySqlCommand cmdRef = new MySqlCommand("", cn);
                    // Settled P/PO references go back to not cleared. Entries still in the list
                    // set their target's flag again at the flag update below. Example: if the old
                    // references were "101,102" and the list now holds only 101, then 102 stays
                    // 'F'.
                    strQ = strQ + " Update reference Set R_Clear='F' where R_Type in  ('P','PO')  and R_Id  in (" + BindInListValues(cmdRef, "RefId", StrRefId) + ")";
                    cmdRef.CommandText = strQ;
                    cmdRef.ExecuteNonQuery();
                }

                cn = objCmp.ConnectForReader((long)DatabaseName.Inventory);
                // The old rows are deleted only after their R_RefId values have been read above.
                // Deleting them first would lose the list of references to reopen.
                strQ = "Delete from reference where R_Id=" + Id.ToString() + " and R_Type  in ('PR','JR') ";
                MySqlCommand cmdRef1 = new MySqlCommand(strQ, cn);
                cmdRef1.ExecuteNonQuery();

                cn = objCmp.ConnectForReader((long)DatabaseName.Inventory);
                strQ = "Delete from reference_transaction where R_Id=" + Id.ToString() + " and R_Type  in ('PR','JR')  ";
                MySqlCommand cmdRef2 = new MySqlCommand(strQ, cn);
                cmdRef2.ExecuteNonQuery();

                for (int i = 0; i < I; i++)
                {
                    ((AmiData)ObjreferenceLst[i]).SaveFlag = "New";
                    ObjreferenceLst[i].Id__R_Id = Id;
                    ObjreferenceLst[i].RecId__R_RecId = RecId;
                    // An entry without a type is saved as "PR", which matches the type filter used
                    // by the delete steps above.
                    if ((ObjreferenceLst[i].Type__R_Type == null ) || (ObjreferenceLst[i].Type__R_Type == "" ))
                        {
                            ObjreferenceLst[i].Type__R_Type = "PR";
                        }
                    // The target's clear flag is updated for every entry, before the amount check.
                    // An entry with an amount of 0 therefore still changes its target but is not
                    // itself saved.
                    AmiReturn =  Update_InvoiceCleared_Flag(ObjreferenceLst[i]);
                    if (ObjreferenceLst[i].Amount__R_Amt > 0)
                    {
                        ObjreferenceLst[i].AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");
                        ObjAmiData = ObjreferenceLst[i];
                        // AmiReturn is overwritten on each save, so only the last save's result
                        // reaches the caller.
                        AmiReturn = Convert.ToInt64(ObjAmiDL.Save(ObjAmiData));
                        for (int j = 0; j < ObjreferenceLst[i].ItemDetail.Count; j++)
                        {
                            ((AmiData)ObjreferenceLst[i].ItemDetail[j]).SaveFlag = "New";
                            if ((ObjreferenceLst[i].ItemDetail[j].Type__R_Type == null) || (ObjreferenceLst[i].ItemDetail[j].Type__R_Type == ""))
                            {
                                ObjreferenceLst[i].ItemDetail[j].Type__R_Type = "PR";
                            }
                            ObjreferenceLst[i].ItemDetail[j].Id__R_Id = Convert.ToInt64(Id);
                            // Detail serial numbers restart at 1 for each entry and follow the
                            // order of ItemDetail.
                            ObjreferenceLst[i].ItemDetail[j].SrNo__R_SrNo = j + 1;
                            
                            ObjAmiData = ObjreferenceLst[i].ItemDetail[j];
                            AmiReturn = Convert.ToInt64(ObjAmiDL.Save(ObjAmiData));
                        }
                    }
                }
                return AmiReturn;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Sets R_Clear on the reference row whose R_Id is the entry's RefId, matched on its
        /// RefType and AccId. It targets the referenced document, not the entry's own row. It
        /// returns 1 once the command has run, even if no row matched, and 0 after an exception.
        /// </summary>
        public long Update_InvoiceCleared_Flag(referenceM ObjreferenceM)
        {
            try
            {
                 string strSql = "update reference Set R_Clear=@Clear where R_Id=" + ObjreferenceM.RefId__R_RefId + " and R_Type=@RefType  and R_AccId=" + ObjreferenceM.AccId__R_AccId + "";
                cn = objCmp.ConnectForReader((long)DatabaseName.Master);
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // Clear and RefType are bound as text parameters, while RefId and AccId are
                // written straight into the SQL.
                cmd.Parameters.AddWithValue("@Clear", Convert.ToString(ObjreferenceM.Clear__R_Clear));
                cmd.Parameters.AddWithValue("@RefType", Convert.ToString(ObjreferenceM.RefType__R_RefType));
                cmd.ExecuteNonQuery();
                  return 1;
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
                     
        #region StockManagement

        #region SavetoStock

        /// <summary>
        /// Saves a purchase invoice and posts it to stock. For "New" it assigns MacId, a RecId for
        /// the type and an Id derived from both. For "Edit" it keeps the existing Id and replaces
        /// the item lines. Header and line saves run only when the INI key InvoiceSaveFlag in
        /// section PurchasejobworkNew reads "T", which is also the default when the key is missing.
        /// Stock posting runs either way. Any other SaveFlag does nothing and returns 0.
        /// </summary>
        public long SaveToStock(BaseInvoice ObjInvoice)
        {
            try
            {
                LorraTor.AmiData ObjAmiData = new LorraTor.AmiData();
                List<ABM6_Item.Item> lstItem = new List<ABM6_Item.Item>();

                long Id = 0;
                string strMktEnquiry = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "InvoiceSaveFlag", "T");
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    // InvoiceId is a member rather than a local, so it keeps this invoice's Id
                    // after the call returns.
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (strMktEnquiry.ToString() == "T")
                    {
                        ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                        ObjAmiData = ObjInvoice;
                        Id = ObjAmiDL.Save(ObjAmiData);
                        // A save result of 1 is replaced by the invoice Id. Example: Save returns
                        // 1 and InvoiceId is 5003, so Id becomes 5003. Any other result passes
                        // through unchanged.
                        if (Id == 1)
                        {
                            Id = Convert.ToInt64(InvoiceId);
                            Update_Transport_CustomerWise(ref ObjInvoice);
                        }
                        // If the header save returns 0 or less, no lines are saved.
                        // Update_Item_Rate then gets an empty list, and stock posting still runs.
                        if (Id > 0)
                        {
                            // The cast throws for any BaseInvoice that is not a Purchase, and the
                            // catch below then returns 0.
                            ABM6_Invoice.Defination.Purchase ObjPurchase = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                            for (int i = 0; i < ObjPurchase.InvoiceItemDetail.Count; i++)
                            {
                                ObjPurchase.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                                ObjPurchase.InvoiceItemDetail[i].SaveFlag = "New";

                                ABM6_Item.Item oItem = new ABM6_Item.Item();
                                oItem.Id__IM_ItemId = Convert.ToInt64(ObjPurchase.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                // Each item's first sale rate takes the purchase line's rate. If
                                // an item appears twice, both entries go to Update_Item_Rate in
                                // line order.
                                oItem.SaleRate1__IM_SRate1 = ObjPurchase.InvoiceItemDetail[i].Rate__IT_Rate;

                                lstItem.Add(oItem);

                                ObjAmiData = ObjPurchase.InvoiceItemDetail[i];
                                Id = ObjAmiDL.Save(ObjAmiData);
                                if (Id == 1)
                                {
                                    Id = Convert.ToInt64(InvoiceId);
                                }
                            }
                        }
                        Update_Item_Rate(ref lstItem);
                    }
                    ABM6_Invoice.Defination.Purchase ObjPurchase1 = (ABM6_Invoice.Defination.Purchase)ObjInvoice;

                    // Stock is posted for new invoices even when the INI flag skipped the header
                    // and line saves.
                    Save_PurchaseToStockMaster(ref ObjPurchase1, "New", true);
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    strMktEnquiry = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchasejobworkNew", "InvoiceSaveFlag", "T");
                    if (strMktEnquiry.ToString() == "T")
                    {
                        ObjAmiData = ObjInvoice;
                        Id = ObjAmiDL.Save(ObjAmiData);
                        if (Id == 1)
                        {
                            Id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            Update_Transport_CustomerWise(ref ObjInvoice);
                        }
                        cn = objCmp.ConnectForReader((long)DatabaseName.Master);
                        if (Id > 0)
                        {
                            // All old lines are removed before the current ones are saved as new.
                            // This way dropped lines disappear and repeated saves do not duplicate
                            // rows.
                            string strSql = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + "";
                            MySqlCommand cmdDel = new MySqlCommand(strSql, cn);
                            cmdDel.ExecuteNonQuery();

                            ABM6_Invoice.Defination.Purchase ObjPurchase = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                            for (int i = 0; i < ObjPurchase.InvoiceItemDetail.Count; i++)
                            {
                                ObjPurchase.InvoiceItemDetail[i].SaveFlag = "New";
                                ObjPurchase.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                                ABM6_Item.Item oItem = new ABM6_Item.Item();
                                oItem.Id__IM_ItemId = Convert.ToInt64(ObjPurchase.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                oItem.SaleRate1__IM_SRate1 = ObjPurchase.InvoiceItemDetail[i].Rate__IT_Rate;

                                lstItem.Add(oItem);

                                ObjAmiData = ObjPurchase.InvoiceItemDetail[i];
                                Id = ObjAmiDL.Save(ObjAmiData);
                                if (Id == 1)
                                {
                                    Id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                                }
                            }
                        }
                        Update_Item_Rate(ref lstItem);
                    }
                    // Old stock rows for this Id and voucher type are deleted, and their items
                    // recalculated, before the lines are posted again. This also runs when the INI
                    // flag skipped the saves.
                    Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Type__IM_Type.ToString());

                    ABM6_Invoice.Defination.Purchase ObjPurchase1 = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                    Save_PurchaseToStockMaster(ref ObjPurchase1, "New", true);
                }
                return Id;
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

        #region DeletefromStock
        /// <summary>
        /// Removes every stock_master row for voucher Id of type Flag and then recalculates stock
        /// for each item those rows held. The items are read before the delete, because the rows
        /// would be gone afterwards. GROUP BY S_ItemId makes each item appear once, so each is
        /// recalculated only once.
        /// </summary>
        public void Delete_Fromstock_master(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader((long)DatabaseName.Master);
                string strSql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Flag  group by S_ItemId  ";
                MySqlDataAdapter oDA = new MySqlDataAdapter(strSql, cn);
                oDA.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                DataTable oDT = new DataTable();
                oDA.Fill(oDT);
                cn = objCmp.ConnectForReader((long)DatabaseName.Master);
                MySqlCommand cmdDelete = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Flag", cn);
                cmdDelete.Parameters.AddWithValue("@Flag", Flag);
                cmdDelete.ExecuteNonQuery();
                for (int i = 0; i < oDT.Rows.Count; i++)
                {
                    // A row with an empty S_ItemId makes long.Parse throw after the delete has
                    // already run, so the items after it are not recalculated.
                    long PItemIDLst = long.Parse(oDT.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(PItemIDLst, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like Delete_Fromstock_master, but only for voucher type 'P' with S_VchFlag equal
        /// to Flag, and it recalculates through UpdateopeningClosing_Stock. The select covers both
        /// quantity signs, while the delete removes only '+' rows. An item that had only '-' rows
        /// is therefore recalculated but keeps its rows.
        /// </summary>
        public void Delete_Fromstock_master_Inventory(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader((long)DatabaseName.Master);
                string strSql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'P' and S_VchFlag= @Flag  group by S_ItemId  ";
                MySqlDataAdapter oDA = new MySqlDataAdapter(strSql, cn);
                oDA.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                DataTable oDT = new DataTable();
                oDA.Fill(oDT);
                cn = objCmp.ConnectForReader((long)DatabaseName.Master);
                MySqlCommand cmdDelete = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='P' and S_VchFlag= @Flag and S_Qtysign = '+'", cn);
                cmdDelete.Parameters.AddWithValue("@Flag", Flag);
                cmdDelete.ExecuteNonQuery();
                for (int i = 0; i < oDT.Rows.Count; i++)
                {
                    long PItemIDLst = long.Parse(oDT.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(PItemIDLst, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
         
        /// <summary>
        /// Deletes the stock_reference rows for Id and type Flag. No stock recalculation follows.
        /// </summary>
        public void Delete_Fromstock_reference(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader((long)DatabaseName.Master);
                MySqlCommand cmdDelete = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type=@Flag", cn);
                cmdDelete.Parameters.AddWithValue("@Flag", Flag);
                cmdDelete.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region SaveFactoryStock

        /// <summary>
        /// Posts each invoice line to stock_master as a 'P' row with a '+' sign. The quantity is
        /// StockQty when it is above 0, otherwise Pcs. A line with Mtrs above 0 and Flag 1 also
        /// gets a 'B1' row for ItemId1 with Mtrs as its quantity. One StockMaster object is reused
        /// for every row, and each save is followed by a recalculation of that item. Example:
        /// StockQty 0, Pcs 12, Mtrs 30 and Flag 1 give a P row of 12 for ItemId and a B1 row of 30
        /// for ItemId1.
        /// </summary>
        public void Save_InvoiceToStockMasterForFactory(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader((long)DatabaseName.Master);
                ABM6_Voucher.Defination.StockMaster ObjStock = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);
                ABM6_Invoice.Defination.Purchase ObjInv = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                for (int i = 0; i < ObjInv.InvoiceItemDetail.Count; i++)
                {
                    ObjStock.Id__S_Id = ObjInv.Id__IM_Id;
                    ObjStock.MacId__S_MacId = ObjInv.MacId__IM_MacId;
                    ObjStock.RecId__S_RecId = ObjInv.RecordId__IM_RecId;
                    ObjStock.Date__S_Date = ObjInv.Date__IM_Date;
                    ObjStock.Year__S_Year = ObjInv.Year__IM_Year;
                    ObjStock.EntryNo__S_EntryNo = "";
                    ObjStock.Remarks__S_Remarks = ObjInv.Remarks1__IM_Remarks1;
                    ObjStock.AccId__S_AccId = (long)ObjInv.CustomerId__IM_CustId;
                    ObjStock.QtySign__S_QtySign = '+';
                    ObjStock.BillNo__S_BillNo = ObjInv.InvoiceNumber__IM_InvoiceNo.ToString();
                    // Resetting the voucher type and item on each pass keeps the previous line's
                    // B1 values from carrying into this line's P row.
                    ObjStock.VoucherType__S_VoucherType = "P";
                    ObjStock.SrNo__S_SrNo = int.Parse(ObjInv.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    ObjStock.ItemId__S_ItemId = long.Parse(ObjInv.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());

                        // A zero or negative StockQty falls back to the piece count.
                        if (ObjInv.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                        {
                            ObjStock.Qty__S_Qty = double.Parse(ObjInv.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                        }
                        else
                        {
                            ObjStock.Qty__S_Qty = double.Parse(ObjInv.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                        }

                        ((LorraTor.AmiData)ObjStock).SaveFlag = "New";
                        ((LorraTor.AmiData)ObjStock).WhereCondition = "";
                        LorraTor.AmiData ObjAmiData = new AmiData();
                        ObjAmiData = ObjStock;
                        ObjAmiDL.Save(ObjAmiData);
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ObjStock.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);

                    // The B1 row keeps the header fields, serial number and sign set above, and
                    // changes only the quantity, item and voucher type.
                    if (ObjInv.InvoiceItemDetail[i].Mtrs__IT_Mtrs > 0)
                    {
                        if (ObjInv.InvoiceItemDetail[i].Flag__IT_Flag == 1)
                        {
                            ObjStock.Qty__S_Qty = ObjInv.InvoiceItemDetail[i].Mtrs__IT_Mtrs;
                            ObjStock.ItemId__S_ItemId = (long)ObjInv.InvoiceItemDetail[i].ItemId1__IT_ItemId1;
                            ObjStock.VoucherType__S_VoucherType = "B1";

                            ((LorraTor.AmiData)ObjStock).SaveFlag = "New";
                            ((LorraTor.AmiData)ObjStock).WhereCondition = "";
                            ObjAmiData = ObjStock;
                            ObjAmiDL.Save(ObjAmiData);
                            ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ObjStock.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                        }
                    }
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

        #endregion



        #region  Common Function

        #region  For Delete stock here
        /// <summary>
        /// Like Delete_Fromstock_master, but Flag is a comma-separated list of voucher types, and
        /// recalculation uses UpdateopeningClosing_Stock. A list such as "P,B1" covers both row
        /// types that Save_InvoiceToStockMasterForFactory writes.
        /// </summary>
        public void Delete_Fromstock_masterForFactory(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader((long)DatabaseName.Master);
                MySqlCommand cmdSelect = new MySqlCommand("", cn);
                // The select and the delete are separate commands, and each needs its own copy of
                // the parameters. BindInListValues is therefore called once for each command.
                string strSql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType in (" + BindInListValues(cmdSelect, "Flag", Flag) + ")  group by S_ItemId  ";
                cmdSelect.CommandText = strSql;
                MySqlDataAdapter oDA = new MySqlDataAdapter(cmdSelect);
                DataTable oDT = new DataTable();
                oDA.Fill(oDT);
                cn = objCmp.ConnectForReader((long)DatabaseName.Master);
                MySqlCommand cmdDelete = new MySqlCommand("", cn);
                cmdDelete.CommandText = "delete from stock_master where S_Id=" + Id + " and S_VoucherType in (" + BindInListValues(cmdDelete, "Flag", Flag) + ")";
                cmdDelete.ExecuteNonQuery();
                for (int i = 0; i < oDT.Rows.Count; i++)
                {
                    long PItemIDLst = long.Parse(oDT.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(PItemIDLst, objCmp, oGlobal, ObjAmiDL);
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


        #endregion

        #endregion



    }
}
