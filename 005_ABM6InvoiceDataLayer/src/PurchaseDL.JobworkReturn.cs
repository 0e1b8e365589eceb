/*
 * Saves a jobwork return invoice and keeps its linked records in step: the header and item lines
 * go through ObjAmiDL, each line's rate is passed to Update_Item_Rate, an optional voucher is
 * written, and each line gets a minus-signed stock_master row plus 'JR' reference rows. A new
 * invoice gets its record id and invoice id first. An edit keeps its id, deletes its old
 * purchase_transaction, voucher and stock_master rows, and writes them again as new. The helpers
 * share the class fields cn, objCmp, oGlobal and ObjAmiDL, and each helper opens its connection
 * into cn again. Each helper catches its own exceptions, shows them in a message box and logs
 * them, so a failed helper does not stop the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Invoice.Defination;
using System.Data;
using LorraTor;
using ABM6_Voucher;
using MySql.Data.MySqlClient;
using ABM6_Item;
using System.Windows.Forms;
using ABM6_reference;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region JobworkReturn 500
        /// <summary>
        /// Returns the saved invoice id, or 0 if a header or line save fails or an exception
        /// reaches this method. If SaveFlag is neither "New" nor "Edit", no invoice row is written,
        /// and the reference step still runs with id 0.
        /// </summary>
        public long Save_JobworkReturn(BaseInvoice ObjInvoice,List<referenceM> ObjreferenceLst)//2100
        {
            try
            {
                AmiData ObjData = new AmiData();
                List<Item> ItemRateList = new List<Item>();
                // Holds the result of each ObjAmiDL.Save in turn. A result of 1 is replaced by the
                // invoice id, so the value passed on to the reference step is an id rather than a
                // success flag.
                long tmpIId = 0;
                if (ObjInvoice.SaveFlag == "New")//2102
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id must be set before GetId, because GetId takes it together with
                    // the type to build the invoice id. The id is kept in the InvoiceId field,
                    // which the line loop below reads.
                    ObjInvoice.RecordId__IM_RecId=GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    // The amount in words is built from BillAmt here, so BillAmt must already hold
                    // the final bill total when this method is called.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjData = ObjInvoice;
                    tmpIId = ObjAmiDL.Save(ObjData);
                    // A failed header save returns before any line, stock, voucher or reference
                    // row is written.
                    if (tmpIId <= 0) { return 0; }
                    if (tmpIId == 1)//2104
                    {
                        tmpIId = Convert.ToInt64(InvoiceId);
                        // Transport details are updated only when the save reports exactly 1. Any
                        // other positive result skips this call.
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    if (tmpIId > 0)//2108
                    {
                        // The invoice is cast to Purchase to reach its item lines. An object of
                        // any other type throws here, and the exception ends in the catch block
                        // below.
                        Purchase ObjPurchase = (Purchase)ObjInvoice;
                        for (int i = 0; i < ObjPurchase.InvoiceItemDetail.Count; i++)
                        {
                            ObjPurchase.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjPurchase.InvoiceItemDetail[i].SaveFlag = "New";
                            Item ObjItemRate = new Item();
                            // Each line adds one entry to the rate list, with the line's Rate
                            // placed in SaleRate1. Two lines with the same item add two entries.
                            ObjItemRate.Id__IM_ItemId = Convert.ToInt64(ObjPurchase.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItemRate.SaleRate1__IM_SRate1 = ObjPurchase.InvoiceItemDetail[i].Rate__IT_Rate;
                            ItemRateList.Add(ObjItemRate);
                            ObjData = ObjPurchase.InvoiceItemDetail[i];
                            // A line that fails to save ends the call with 0. Otherwise tmpIId
                            // ends up holding the result of the last line save, and that value is
                            // what the method returns. If there are no lines, the header result is
                            // returned instead.
                            tmpIId = ObjAmiDL.Save(ObjData);
                            if (tmpIId <= 0) { return 0; }

                            if (tmpIId == 1)
                            {
                                tmpIId = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }
                    // This runs only after the header save succeeded. Lines are collected only
                    // inside the guarded block.
                    Update_Item_Rate(ref ItemRateList);
                    // The voucher is written only when this company INI key reads exactly "T". Any
                    // other value, including the "" default for a missing key, skips the voucher.
                    String tmpVal = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "");
                    if (tmpVal.ToString() == "T") //1014
                    { Save_JobworkReturnToVoucher(ref ObjInvoice, "New"); }//2112
                    // Stock rows are written whether or not a voucher was written.
                    Save_JobworkReturnToStockMaster(ref ObjInvoice, "New");//2114
                }
                else if (ObjInvoice.SaveFlag == "Edit")//2116
                {
                    // An edit keeps its existing Id and RecordId and does not call GetRecId or
                    // GetId. Only the amount in words is rebuilt from BillAmt.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjData = ObjInvoice;
                    tmpIId = ObjAmiDL.Save(ObjData);
                    if (tmpIId <= 0) { return 0; }
                    if (tmpIId == 1)//2118
                    {
                        tmpIId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    // The delete below runs on the connection stored in the shared cn field.
                    cn = objCmp.ConnectForReader(0);
                    if (tmpIId > 0)//2122
                    {
                        // All old lines of this invoice are deleted and every current line is
                        // inserted again as "New". Lines removed in the form therefore disappear,
                        // and lines that were kept get fresh rows.
                        string strSQL = "Delete from purchase_transaction where IT_Id=@Id";
                        MySqlCommand objCmd = new MySqlCommand(strSQL, cn);
                        objCmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        objCmd.ExecuteNonQuery();

                        Purchase ObjPurchase = (Purchase)ObjInvoice;
                        for (int i = 0; i < ObjPurchase.InvoiceItemDetail.Count; i++)
                        {
                            ObjPurchase.InvoiceItemDetail[i].SaveFlag = "New";
                            // Lines take the invoice's existing Id, where a new invoice would use
                            // the InvoiceId field.
                            ObjPurchase.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Item ObjItemRate = new Item();
                            ObjItemRate.Id__IM_ItemId = Convert.ToInt64(ObjPurchase.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItemRate.SaleRate1__IM_SRate1 = ObjPurchase.InvoiceItemDetail[i].Rate__IT_Rate;
                            ItemRateList.Add(ObjItemRate);
                            ObjData = ObjPurchase.InvoiceItemDetail[i];
                            tmpIId = ObjAmiDL.Save(ObjData);
                            if (tmpIId <= 0) { return 0; }
                            if (tmpIId == 1)
                            {
                                tmpIId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    Update_Item_Rate(ref ItemRateList);//2124
                    String tmpVal = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "");
                    if (tmpVal.ToString() == "T") //1014
                    {
                        // The old voucher is found by the invoice Prefix, which
                        // Save_JobworkReturnToVoucher stores as V_EntryType. Deleting it first
                        // keeps the edit from leaving two vouchers for one invoice.
                        Delete_FromVoucher_JobworkReturn(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);//2126
                        Save_JobworkReturnToVoucher(ref ObjInvoice, "New");//2128
                    }
                    // The old stock rows are found by Prefix in S_VoucherType, which matches the
                    // value the stock save writes. They are deleted before the new rows are
                    // written, so quantities are not counted twice.
                    Delete_Fromstock_master_JonworkReturn(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);//2130
                    Save_JobworkReturnToStockMaster(ref ObjInvoice, "New");//2132

                }

                // This gets the final tmpIId, which is the header id or the result of the last
                // line save. Its own return value is ignored, so a reference failure does not
                // change what this method returns.
                Save_JobworkReturn_reference_Master_Transaction(ref ObjreferenceLst, tmpIId,ObjInvoice.RecordId__IM_RecId);

                return tmpIId;//2134
            }

            catch (Exception ex)//2136
            {
                // Errors are shown to the user and written to the exception log, then 0 is
                // returned. Rows that were saved before the failure stay in the database.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                  + System.Reflection.MethodBase.GetCurrentMethod().Name
                  + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);//2138
                oGlobal.objLog.WriteExceptionLog(LogMessage);//2140
                return 0;
            }
        }//2142
        #endregion
        /// <summary>
        /// Writes one debit voucher (sign "D", serial 1) for the full bill amount and then
        /// recalculates that account's balances. The SaveFlag argument is not read; the voucher is
        /// always saved as "New".
        /// </summary>
        public void Save_JobworkReturnToVoucher(ref BaseInvoice ObjInvoice, string SaveFlag)//3096
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                Voucher ObjVoucher = new Voucher();
                ObjVoucher.ID__V_Id = ObjInvoice.Id__IM_Id;
                ObjVoucher.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                ObjVoucher.RecordId__V_RecId = (long)ObjInvoice.RecordId__IM_RecId;
                ObjVoucher.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                ObjVoucher.Year__V_Year = ObjInvoice.Year__IM_Year;
                ObjVoucher.EntryType__V_EntryType = ObjInvoice.Prefix__IM_Prefix;
                ObjVoucher.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                // Only the exact string "Credit" posts to the customer's account. Any other value,
                // including null, posts to the company cash account held in oGlobal.cashAcc.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                {
                    ObjVoucher.AccountId__V_AccId = (long)ObjInvoice.CustomerId__IM_CustId;
                }
                else
                {
                    ObjVoucher.AccountId__V_AccId = oGlobal.cashAcc;
                }
                ObjVoucher.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                ObjVoucher.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjVoucher.Amount__V_Amt, "");
                ObjVoucher.AmountSign__V_Sign = "D";
                ObjVoucher.SerialNumber__V_SrNo = 1;
                ObjVoucher.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjVoucher.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                // EntryType and Prefix both take the invoice Prefix.
                // Delete_FromVoucher_JobworkReturn matches on V_EntryType, so the two methods must
                // keep using the same value.
                ObjVoucher.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                ObjVoucher.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                ObjVoucher.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                ObjVoucher.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjVoucher.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                ObjVoucher.VoucherType__V_Type = "JobworkR";
                ObjVoucher.SaveFlag = "New";
                ObjVoucher.WhereCondition = "";

                AmiData ObjData = new AmiData();
                ObjData = ObjVoucher;
                // The save result is not checked. Opening and closing balances for the posted
                // account are recalculated right after it, whether or not the save succeeded.
                ObjAmiDL.Save(ObjData);
                ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(ObjVoucher.AccountId__V_AccId, objCmp, oGlobal,ObjAmiDL);


                // The sales account id is cast from the invoice. A null SalesAccId throws here and
                // is caught below, after the voucher row has already been saved.
                Insert_salesData(ObjVoucher, (long)ObjInvoice.SalesAccId__IM_SalesAccId);

            }
            catch (Exception ex)//3110
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                   + System.Reflection.MethodBase.GetCurrentMethod().Name
                   + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);//3112
                oGlobal.objLog.WriteExceptionLog(LogMessage);//3114
            }
        } //3120
        /// <summary>
        /// Writes one stock_master row per item line with QtySign '-', and recalculates each item's
        /// opening and closing stock right after its row is saved. The SaveFlag argument is not
        /// read.
        /// </summary>
        public void Save_JobworkReturnToStockMaster(ref BaseInvoice ObjInvoice, string SaveFlag)//3146
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // A fresh StockMaster is taken for every line. Optional fields such as Category
                // are set only when non-null, so a null in a later line keeps the default.
                ABM6_Voucher.Defination.StockMaster ObjStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);
                Defination.Purchase ObjSales = (Defination.Purchase)ObjInvoice;

                for (int i = 0; i < ObjSales.InvoiceItemDetail.Count; i++)
                {
                    ObjStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);
                    ObjStockMaster.Id__S_Id = ObjSales.Id__IM_Id;
                    ObjStockMaster.MacId__S_MacId = ObjSales.MacId__IM_MacId;
                    ObjStockMaster.RecId__S_RecId = ObjSales.RecordId__IM_RecId;
                    ObjStockMaster.Date__S_Date = ObjSales.Date__IM_Date;
                    ObjStockMaster.Year__S_Year = ObjSales.Year__IM_Year;
                    ObjStockMaster.EntryNo__S_EntryNo = "";
                    ObjStockMaster.Remarks__S_Remarks = ObjSales.Remarks1__IM_Remarks1;
                    // The CustomerId cast throws if it is null. The catch below then logs the
                    // error and no stock row is written for this or any later line.
                    ObjStockMaster.AccId__S_AccId = (long)ObjSales.CustomerId__IM_CustId;
                    ObjStockMaster.QtySign__S_QtySign = '-';//3155
                    ObjStockMaster.BillNo__S_BillNo =ObjSales.InvoiceNumber__IM_InvoiceNo.ToString();
                    // VoucherType takes the invoice Prefix, which is the same value
                    // Delete_Fromstock_master_JonworkReturn filters on.
                    ObjStockMaster.VoucherType__S_VoucherType =ObjInvoice.Prefix__IM_Prefix.ToString();
                    // These values are parsed from their string forms. A value that is not a whole
                    // number (for SrNo and the item ids) throws, and any lines after it get no
                    // stock row.
                    ObjStockMaster.SrNo__S_SrNo = int.Parse(ObjSales.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    ObjStockMaster.ItemId__S_ItemId = long.Parse(ObjSales.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    ObjStockMaster.ItemId2__S_ItemId2 = long.Parse(ObjSales.InvoiceItemDetail[i].ItemId1__IT_ItemId1.ToString());
                    ObjStockMaster.Rate__S_Rate = double.Parse(ObjSales.InvoiceItemDetail[i].Rate__IT_Rate.ToString());
                    // StockQty is used when it is positive, otherwise Pcs. For example, StockQty 0
                    // and Pcs 12 gives Qty 12, while StockQty 5.5 gives 5.5 whatever Pcs holds.
                    if (ObjSales.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                    {
                        ObjStockMaster.Qty__S_Qty = double.Parse(ObjSales.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                    }
                    else
                    {
                        ObjStockMaster.Qty__S_Qty = double.Parse(ObjSales.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    }
                    if (ObjSales.InvoiceItemDetail[i].Desc1__IT_Desc1 != null)
                    {
                        ObjStockMaster.Category__S_Category = ObjSales.InvoiceItemDetail[i].Desc1__IT_Desc1.ToString();//3162
                    }
                    if (ObjSales.InvoiceItemDetail[i].Desc2__IT_Desc2 != null)
                    {
                        ObjStockMaster.Godown__S_Godown = ObjSales.InvoiceItemDetail[i].Desc2__IT_Desc2.ToString();//3171
                    }
                    if (ObjSales.InvoiceItemDetail[i].Desc3__IT_Desc3 != null)
                    {
                        ObjStockMaster.RollNo__S_RollNo = ObjSales.InvoiceItemDetail[i].Desc3__IT_Desc3.ToString();
                    }
                    if (ObjSales.InvoiceItemDetail[i].Remark1__IT_Remark1 != null)
                    {
                        ObjStockMaster.Extra1__S_Extra1 = ObjSales.InvoiceItemDetail[i].Remark1__IT_Remark1.ToString();//3135
                    }
                    ObjStockMaster.SaveFlag = "New";
                    ObjStockMaster.WhereCondition = "";
                  AmiData  ObjData = new AmiData();
                    ObjData = ObjStockMaster;
                    ObjAmiDL.Save(ObjData);
                    // Stock is recalculated once per line, so an item that appears on two lines is
                    // recalculated twice, each time after its own row is saved.
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ObjStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);

                }
                
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                      + System.Reflection.MethodBase.GetCurrentMethod().Name
                      + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);//3183
                oGlobal.objLog.WriteExceptionLog(LogMessage);//3185
            }
        }//3187
        /// <summary>
        /// Replaces the 'JR' reference rows for invoice Id. It first reopens the documents the old
        /// rows pointed to, then deletes the old rows and saves the current list. It returns the
        /// result of the last save, or 0 when there is nothing to save.
        /// </summary>
        public long Save_JobworkReturn_reference_Master_Transaction(ref List<referenceM> ObjreferenceLst,long Id,int RecId)
        {
            try
            {
                long savecount = 0;
                int RefCount = ObjreferenceLst.Count;
                AmiData ObjData = new AmiData();

                cn = objCmp.ConnectForReader(0);
                // group_Concat joins the R_RefId values of the existing 'JR' rows into one
                // comma-separated string, such as "12,15". It yields null when there are no rows,
                // which leaves strIIds empty.
                MySqlCommand cmd = new MySqlCommand("Select group_Concat(R_RefId) StrRefId from reference where R_Id=@Id and R_Type='JR' ", cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr;
                string strIIds = "";
                dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    if (dr["StrRefId"].ToString() != "" && dr["StrRefId"] != null) { strIIds = dr["StrRefId"].ToString(); }
                }

                string strSql ="";
                if (strIIds != "")
                {
                    // Every P or PO reference whose R_Id is in the old list gets R_Clear set back
                    // to 'F'. Update_InvoiceCleared_Flag below can then mark them again for the
                    // current selection.
                    strSql = strSql + " Update reference Set R_Clear='F' where R_Type in  ('P','PO')  and FIND_IN_SET(R_Id, @RefIds) > 0";
                    // The update and the deletes run through ConnectForReader(1) while the reader
                    // opened on the earlier cn has not been closed.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                    cmd1.Parameters.AddWithValue("@RefIds", strIIds);
                    cmd1.ExecuteNonQuery();
                    

                }
                cn = objCmp.ConnectForReader(1);
                // Both the reference and reference_transaction rows of this invoice are deleted
                // before the loop, so saving the same invoice again does not create duplicates.
                strSql = "Delete from reference where R_Id=@Id and R_Type='JR' ";
                MySqlCommand cmd3 = new MySqlCommand(strSql, cn);
                cmd3.Parameters.AddWithValue("@Id", Id);
                cmd3.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(1);
                strSql = "Delete from reference_transaction where R_Id=@Id and R_Type='JR'  ";
                MySqlCommand cmd2 = new MySqlCommand(strSql, cn);
                cmd2.Parameters.AddWithValue("@Id", Id);
                cmd2.ExecuteNonQuery();
                int i;
                for (i = 0; i < RefCount; i++)
                {
                    ObjreferenceLst[i].SaveFlag = "New";
                    ObjreferenceLst[i].Id__R_Id = Id;
                    ObjreferenceLst[i].RecId__R_RecId = RecId;
                    ObjreferenceLst[i].Type__R_Type = "JR";
                    // The cleared flag is updated for every entry, even one whose amount is zero
                    // and which is never saved.
                    savecount = Update_InvoiceCleared_Flag(ObjreferenceLst[i]);

                    // Only entries with a positive amount are saved together with their item
                    // details. Entries with zero or negative amounts are dropped, because the old
                    // rows were deleted above.
                    if (ObjreferenceLst[i].Amount__R_Amt > 0)
                    {
                        ObjreferenceLst[i].AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");
                        ObjData = ObjreferenceLst[i];
                        savecount = Convert.ToInt64(ObjAmiDL.Save(ObjData));
                        for (int j = 0; j < ObjreferenceLst[i].ItemDetail.Count; j++)
                        {
                            ObjreferenceLst[i].ItemDetail[j].SaveFlag = "New";
                            ObjreferenceLst[i].ItemDetail[j].Type__R_Type = "JR";
                            ObjreferenceLst[i].ItemDetail[j].Id__R_Id = Convert.ToInt64(Id);
                            // Item details are numbered 1, 2, 3 in list order, whatever SrNo they
                            // carried before.
                            ObjreferenceLst[i].ItemDetail[j].SrNo__R_SrNo = j + 1;
                            ObjData = ObjreferenceLst[i].ItemDetail[j];
                            savecount = Convert.ToInt64(ObjAmiDL.Save(ObjData));
                        }
                    }
                }

                return savecount;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                      + System.Reflection.MethodBase.GetCurrentMethod().Name
                      + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);//3081
                oGlobal.objLog.WriteExceptionLog(LogMessage);//3083
                return 0;
            }
        }//3085



        /// <summary>
        /// The items to recalculate are read before the delete, because after the delete these rows
        /// can no longer be found. The select groups by S_ItemId, so each item appears once.
        /// </summary>
        public void Delete_Fromstock_master_JonworkReturn(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = " select * from stock_master where S_Id=@Id and S_VoucherType = @Flag  group by S_ItemId  ";
                MySql.Data.MySqlClient.MySqlDataAdapter Condetails = new MySql.Data.MySqlClient.MySqlDataAdapter(strSql, cn);
                Condetails.SelectCommand.Parameters.AddWithValue("@Id", Id);
                // A null Flag is sent as "", which matches only rows whose S_VoucherType is the
                // empty string.
                Condetails.SelectCommand.Parameters.AddWithValue("@Flag", Flag ?? "");
                System.Data.DataTable dsCondetails = new System.Data.DataTable();
                Condetails.Fill(dsCondetails);
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd4 = new MySqlCommand("delete from stock_master where S_Id=@Id and S_VoucherType=@Flag", cn);
                cmd4.Parameters.AddWithValue("@Id", Id);
                cmd4.Parameters.AddWithValue("@Flag", Flag ?? "");
                cmd4.ExecuteNonQuery();
                int j;
                // Each item's stock is recalculated after its rows are gone, so the totals no
                // longer include this invoice's quantities.
                for (j = 0; j < dsCondetails.Rows.Count; j++)
                {
                    long tmpiid = long.Parse(dsCondetails.Rows[j]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(tmpiid, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                      + System.Reflection.MethodBase.GetCurrentMethod().Name
                      + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);//3196
                oGlobal.objLog.WriteExceptionLog(LogMessage);//3198
            }
        }//3200
        /// <summary>
        /// The account ids of the matching vouchers are collected before the delete, and each
        /// account's balances are recalculated afterwards, so totals no longer include the removed
        /// vouchers.
        /// </summary>
        public void Delete_FromVoucher_JobworkReturn(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // IN (@Flag) binds a single parameter, so it matches only V_EntryType equal to the
                // whole Flag string, the same as the delete below.
                string strSql = "select *  from vouchers where V_Id=@Id and V_EntryType in (@Flag)";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@Flag", Flag ?? "");
                String[] tmpAccId;
                // Account ids are stored in order from index 0 in a fixed array of 100 slots.
                tmpAccId = new String[100];
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();
                int i = 0;
                while (dr.Read())
                {
                    long tmpacid = Convert.ToInt64(dr["V_AccId"].ToString());
                    tmpAccId[i] = tmpacid.ToString();
                    i++;
                }

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd4 = new MySqlCommand("delete from vouchers where V_Id=@Id and V_EntryType=@Flag", cn);
                cmd4.Parameters.AddWithValue("@Id", Id);
                cmd4.Parameters.AddWithValue("@Flag", Flag ?? "");
                cmd4.ExecuteNonQuery();


                // The loop stops at the first empty slot. Since ids are filled from index 0 with
                // no gaps, this visits exactly the accounts that were read.
                for (i = 0; i < tmpAccId.Length; i++)
                {
                    if (tmpAccId[i] != null)
                    {
                        long tmpAId = long.Parse(tmpAccId[i].ToString());

                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(tmpAId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  "
                      + System.Reflection.MethodBase.GetCurrentMethod().Name
                      + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);//3202
                oGlobal.objLog.WriteExceptionLog(LogMessage);//3204
            }
        }//3200

    }//3210
}//3212
