/*
 * Saves a sales invoice header and its item rows through ObjAmiDL, posts references, vouchers and
 * stock according to ini flags, and then marks the linked order or challan lines as cleared. Two
 * near-identical entry points share the class fields InvoiceId, cn, objCmp, ObjAmiDL, oGlobal and
 * LogMessage. SaveFor_Soltemex reads the SalesInvoiceNewLornelio ini section; SaveFor_ZALDANO
 * reads SalesInvoiceNewZALDANO and also updates customer transport and item rates. On edit, each
 * method first resets the cleared state of the order or challan lines that the old invoice rows
 * pointed at, then deletes those rows and inserts the current ones, so the order of these steps
 * matters. Both finish by picking an order or challan clear routine from DirectChallanId and
 * challanId, and both report any exception in a message box and in the exception log.
 */
namespace ABM6_Invoice.DataLayer
{
    using LorraTor;
    using ClassLibrary1;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Reflection;
    using Weldano;
    using System.Linq;
    using ABM6_Item;
    using ABM6_Challan.DataLayer;
    using ABM6_Account.DataLayer;
    using ABM6_Invoice.Defination;

    public partial class InvoiceDL
    {
        /*
         *      BaseInvoice     ObjInvoice      Invoice Object
         *      long            id              Invoice Master Table Id - IM_Id
         *      long            OrderId         Order  IM_Id
         *      long            challanId       Challan IM_Id
         *      long            EditChallanId   Challan IM_Id
         *      string          DeleteFLag      T/F
         *      string          DirectChallanId Challan IM_Id
        */
        public long SaveFor_Soltemex(BaseInvoice ObjInvoice, long id, long OrderId, long challanId, long EditChallanId, string DeleteFLag, string DirectChallanId)
        {
            // SaveFor_Soltemex saves a sales invoice whose SaveFlag is "New" or "Edit". Any other
            // flag skips both branches but still runs the clear-flag update at the end. It returns
            // the invoice IM_Id, or 0 if any step throws.
            try
            {
                // e is the shared AmiData slot handed to ObjAmiDL.Save. It points first at the
                // invoice header and then at each item row, so one Save call stores both. rId
                // receives each Save result, but it is overwritten before every return, which
                // gives back the invoice id instead.
                AmiData e = new AmiData();
                long rId = 0L;
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id comes from the invoice type and year. It must be set before
                    // GetId, which builds the invoice id from the type and this record id.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    // InvoiceId is a class field, so it stays set after the call; the item rows
                    // below take their IT_Id from it.
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    // The amount in words is refreshed from BillAmt before the header is saved, so
                    // the stored text matches the stored amount.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    e = ObjInvoice;
                    rId = ObjAmiDL.Save(e);
                    // The header is treated as a full Invoice to reach its item rows. If
                    // ObjInvoice is not an Invoice, the cast throws after the header has already
                    // been saved, and the catch returns 0.
                    Invoice Invoice = (Invoice)ObjInvoice;
                    for (int r = 0; r < Invoice.InvoiceItemDetail.Count; r++)
                    {
                        Invoice.InvoiceItemDetail[r].Id__IT_Id = InvoiceId;
                        // Each row is marked New so that it is saved as a fresh row tied to the
                        // new invoice id.
                        Invoice.InvoiceItemDetail[r].SaveFlag = "New";

                        e = Invoice.InvoiceItemDetail[r];
                        rId = ObjAmiDL.Save(e);
                    }

                    // The voucher and reference setting defaults to "T" for new and edited
                    // invoices.
                    string VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNewLornelio", "VoucherreferenceSaveFlag", "T");
                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {
                        // Cash invoices get only a voucher. Any other CashCredit value, including
                        // an empty one, also gets a reference entry, which is written before the
                        // voucher.
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            Save_InvoiceToreference(ref ObjInvoice, "New");
                        }
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                    }
                    // Stock posting has its own ini switch with a T default, so it can be turned
                    // off separately from vouchers and references.
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNewLornelio", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        Invoice _Invoice = (Invoice)ObjInvoice;
                        // The stock routine takes an Invoice by ref, so a variable of that type is
                        // passed instead of ObjInvoice.
                        Save_InvoiceToStockMaster(ref _Invoice, "New", true);
                    }
                }
                else
                {
                    if (ObjInvoice.SaveFlag == "Edit")
                    {
                        // On edit the invoice keeps its existing IM_Id and no new record id is
                        // drawn. The header is saved before its old rows are read.
                        ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                        e = ObjInvoice;
                        rId = ObjAmiDL.Save(e);

                        #region Old Record Issue Challan Check
                        //==========Issue Challan Uncheck ==============================
                        cn = objCmp.ConnectForReader(0L);
                        // These variables hold the values of the current old invoice row and are
                        // overwritten on each pass of the loop.
                        long oOrderId = 0L;
                        string oChallanId = "";
                        long oItemId = 0L;
                        int oSrNo = 0;
                        string oIT_Manualcleared = "";
                        // Only rows with it_flag 0 are read here, so only those rows have their
                        // order or challan lines reset. The delete further down removes every row
                        // of the invoice, whatever its flag.
                        string EditQuery = "select * from invoice_transaction where IT_Id =  " + ObjInvoice.Id__IM_Id + "  and it_flag =0";
                        MySqlCommand EditCmd = new MySqlCommand(EditQuery, cn);
                        // The using block covers the whole while loop, so the reader is closed
                        // once every old row has been visited.
                        using (MySqlDataReader EditReader = EditCmd.ExecuteReader())
                        while (EditReader.Read())
                        {
                            oOrderId = Convert.ToInt64(EditReader["IT_orderId"].ToString());
                            oItemId = Convert.ToInt64(EditReader["IT_ItemId"].ToString());
                            oSrNo = int.Parse(EditReader["IT_SrNo"].ToString());
                            oChallanId = EditReader["It_ChallanId"].ToString();
                            // IT_Extra1 of the invoice row carries the manual-cleared mark, which
                            // decides whether IT_Manualcleared is also reset.
                            oIT_Manualcleared = EditReader["IT_Extra1"].ToString();
                            string strQuery = "";

                            // The update commands use the connection returned by
                            // ConnectForReader(1L), while the open reader keeps the connection
                            // EditCmd was built with. This call is made again for every row.
                            cn = objCmp.ConnectForReader(1L);

                            // The branch tests the caller's OrderId, not the row's IT_orderId,
                            // together with the row's challan id. Example: OrderId 5 with challan
                            // "0" resets the order line. Any challan other than "0" resets the
                            // challan line, whatever OrderId is. OrderId 0 with challan "0"
                            // updates nothing.
                            if (!OrderId.Equals(0L) && oChallanId.Equals("0"))
                            {
                                if (oIT_Manualcleared == "T")
                                {
                                    // The value is set to F before it is concatenated, so the
                                    // query writes 'F' into IT_Manualcleared. The order line and
                                    // its order master are both marked uncleared.
                                    oIT_Manualcleared = "F";
                                    strQuery = "update order_transaction set it_cleared = 'F' , IT_Manualcleared = '" +
                                               oIT_Manualcleared + "' where IT_Id = " + oOrderId + " and IT_ItemId = " + oItemId + " and IT_SrNo = " +
                                               oSrNo + ";" +
                                               " update order_master set im_cleared = 'F' where IM_Id = " +
                                               oOrderId + "  ";
                                }
                                else
                                {
                                    strQuery = "update order_transaction set it_cleared = 'F' where IT_Id = " +
                                               oOrderId + " and IT_ItemId = " + oItemId + " and IT_SrNo = " +
                                               oSrNo + ";" +
                                               " update order_master set im_cleared = 'F' where IM_Id = " +
                                               oOrderId + "  ";
                                }

                                // Both statements are joined by a semicolon and run as one batch
                                // on the update connection.
                                MySqlCommand cmdOrder = new MySqlCommand(strQuery, cn);
                                cmdOrder.ExecuteNonQuery();
                            }
                            else if (!OrderId.Equals(0L) && !oChallanId.Equals("0"))
                            {
                                if (oIT_Manualcleared == "T")
                                {
                                    oIT_Manualcleared = "F";
                                    // The challan id is bound as @ChallanId, which both statements
                                    // use, while the item id and serial number are concatenated
                                    // into the text.
                                    strQuery = "update challan_transaction set it_cleared = 'F' , IT_Manualcleared = '" +
                                               oIT_Manualcleared + "' where IT_Id = @ChallanId  and IT_ItemId = " + oItemId +
                                               " and IT_SrNo = " + oSrNo + ";";

                                    strQuery = strQuery + " update challan_master set im_cleared = 'F' where IM_Id = @ChallanId  ";
                                }
                                else
                                {
                                    strQuery = "update challan_transaction set it_cleared = 'F' where IT_Id = @ChallanId and IT_ItemId = " +
                                               oItemId + " and IT_SrNo = " +
                                               oSrNo + ";";

                                    strQuery = strQuery + " update challan_master set im_cleared = 'F' where IM_Id = @ChallanId  ";
                                }

                                MySqlCommand cmdOrder = new MySqlCommand(strQuery, cn);
                                // AddWithValue binds the challan id as the string read from the
                                // row. One binding serves both uses of @ChallanId.
                                cmdOrder.Parameters.AddWithValue("@ChallanId", oChallanId);
                                cmdOrder.ExecuteNonQuery();
                            }
                            else if (OrderId.Equals(0L) && !oChallanId.Equals("0"))
                            {
                                // This case builds the same statements as the one above. With no
                                // caller order, a row that points at a challan still resets its
                                // challan line and challan master.
                                if (oIT_Manualcleared == "T")
                                {
                                    oIT_Manualcleared = "F";
                                    strQuery = "update challan_transaction set it_cleared = 'F' , IT_Manualcleared = '" +
                                               oIT_Manualcleared + "' where IT_Id = @ChallanId  and IT_ItemId = " + oItemId +
                                               " and IT_SrNo = " + oSrNo + ";";

                                    strQuery = strQuery + " update challan_master set im_cleared = 'F' where IM_Id = @ChallanId  ";
                                }
                                else
                                {
                                    strQuery = "update challan_transaction set it_cleared = 'F' where IT_Id = @ChallanId and IT_ItemId = " +
                                               oItemId + " and IT_SrNo = " +
                                               oSrNo + ";";

                                    strQuery = strQuery + " update challan_master set im_cleared = 'F' where IM_Id = @ChallanId  ";
                                }

                                MySqlCommand cmdOrder = new MySqlCommand(strQuery, cn);
                                cmdOrder.Parameters.AddWithValue("@ChallanId", oChallanId);
                                cmdOrder.ExecuteNonQuery();
                            }
                        }
                        //============= Over =========================

                        cn = objCmp.ConnectForReader(1L);
                        // After the old links are reset, every transaction row of the invoice is
                        // removed so the current item list can be inserted in full. This must come
                        // after the read loop, which needs the old rows.
                        string DeleteQuery = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + "";
                        MySqlCommand cmd = new MySqlCommand(DeleteQuery, cn);
                        cmd.ExecuteNonQuery();

                        #endregion

                        Invoice Invoice = (Invoice)ObjInvoice;
                        for (int r = 0; r < Invoice.InvoiceItemDetail.Count; r++)
                        {
                            // Rows take the existing header id rather than InvoiceId, which is set
                            // only on the new path.
                            Invoice.InvoiceItemDetail[r].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Invoice.InvoiceItemDetail[r].SaveFlag = "New";

                            e = Invoice.InvoiceItemDetail[r];
                            rId = ObjAmiDL.Save(e);
                        }
                        //============================================================================

                        string VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNewLornelio", "VoucherreferenceSaveFlag", "T");
                        if (VoucherreferenceSaveFlag.ToString() == "T")
                        {
                            Delete_FromReference(ObjInvoice.Id__IM_Id, "I");
                            Delete_FromVoucher(ObjInvoice.Id__IM_Id, "I");
                            if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                            {
                                Save_InvoiceToreference(ref ObjInvoice, "New");
                            }
                            Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                        }
                        string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNewLornelio", "StockSaveFlag", "T");
                        if (StockSaveFlag.ToString() == "T")
                        {
                            // Stock rows are deleted by the id argument, while the other deletes
                            // use ObjInvoice.Id__IM_Id, so callers must pass the same invoice id
                            // in both.
                            Delete_Fromstock_master(id, "I");
                            Invoice _Invoice = (Invoice)ObjInvoice;
                            Save_InvoiceToStockMaster(ref _Invoice, "New", true);
                        }

                        // The caller's OrderId is compared with the order stored on the edited
                        // header. When they differ, a challan is cleared for the order change only
                        // if EditChallanId is positive and differs from challanId; with no edit
                        // challan, the order is cleared instead. Example: EditChallanId 7 with
                        // challanId 7 calls nothing, while EditChallanId 7 with challanId 9 clears
                        // challan 7 for OrderId.
                        if (ObjInvoice.OrderId__IM_OrderId != OrderId)
                        {
                            // DeleteFLag is forced to F only when the order has changed, and that
                            // value reaches the final clear routine. Otherwise the caller's flag
                            // passes through unchanged.
                            DeleteFLag = "F";
                            if (EditChallanId > 0)
                            {
                                if (EditChallanId != challanId)
                                    UpdateChallanClearSalesOrderChange_ZALDANO(OrderId, EditChallanId);
                            }
                            else
                                UpdateOrderClearSalesOrderChange(OrderId);
                        }
                        else
                        {
                            // When the order is unchanged, a comma in DirectChallanId skips the
                            // order-change clearing entirely.
                            if (DirectChallanId.Contains(","))
                            {
                            }
                            else
                            {
                                // This repeats the outer equality test. With no comma, the same
                                // EditChallanId rules as above apply, but DeleteFLag is not
                                // changed.
                                if (ObjInvoice.OrderId__IM_OrderId == OrderId)
                                {
                                    if (EditChallanId > 0)
                                    {
                                        if (EditChallanId != challanId)
                                            UpdateChallanClearSalesOrderChange_ZALDANO(OrderId, EditChallanId);
                                    }
                                    else
                                        UpdateOrderClearSalesOrderChange(OrderId);
                                }
                            }
                        }

                    }
                }

                // This clear step runs for every SaveFlag, including values other than New and
                // Edit. A comma in DirectChallanId takes priority over challanId: "3,4" always
                // takes the challan routine. Otherwise challanId 0 or less takes the order
                // routine, so challanId 0 clears the order and challanId 12 clears the challan. A
                // null DirectChallanId throws here, and the catch returns 0 after the saves above
                // have already run.
                if (DirectChallanId.Contains(","))
                {
                    // On this path the return value is the header IM_Id, not the last Save result.
                    rId = ObjInvoice.Id__IM_Id;
                    updateChallanClearForLornelioold(ObjInvoice, DeleteFLag);
                    return rId;
                }
                if (challanId <= 0L)
                {
                    rId = ObjInvoice.Id__IM_Id;
                    UpdateOrderClearForBallagee(ObjInvoice, DeleteFLag);
                    return rId;
                }
                rId = ObjInvoice.Id__IM_Id;
                updateChallanClearForLornelioold(ObjInvoice, DeleteFLag);
                return rId;
            }
            catch (Exception Ex)
            {
                // The message joins the runtime class name, this method's name, the exception
                // message and its source. It is shown to the user and written to the exception
                // log, and the LogMessage field keeps the text afterwards.
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " +
                             MethodBase.GetCurrentMethod().Name + "()  :   " +
                             Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0L;
            }
        }

        /*
         *      BaseInvoice     ObjInvoice      Invoice Object
         *      long            id              Invoice Master Table Id - IM_Id
         *      long            OrderId         Order  IM_Id
         *      long            challanId       Challan IM_Id
         *      long            EditChallanId   Challan IM_Id
         *      string          DeleteFLag      T/F
         *      string          DirectChallanId Challan IM_Id
        */
        public long SaveFor_ZALDANO(BaseInvoice ObjInvoice, long id, long OrderId, long challanId, long EditChallanId, string DeleteFLag, string DirectChallanId)
        {
            // SaveFor_ZALDANO follows the same flow as SaveFor_Soltemex, reading the
            // "SalesInvoiceNewZALDANO" ini section. It also checks the header save result,
            // updates the customer transport, and refreshes item and customer-wise rates.
            try
            {
                AmiData e = new AmiData();
                long rId = 0L;
                // ListItems gathers one Item per invoice row, holding its item id, rate and HSN
                // id, for the rate updates that run after the rows are saved.
                List<Item> ListItems = new List<Item>();
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    e = ObjInvoice;
                    rId = ObjAmiDL.Save(e);

                    // A header Save result of 1 means the save went through; rId then becomes the
                    // invoice id and the customer transport is updated. Any other result is
                    // returned as it is, so no rows, rates, vouchers, stock or clear updates
                    // follow.
                    if (rId == 1)
                    {
                        rId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        // Update Transport id Customer Wise
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        // Insert fails. Record Not Inserted.
                        return rId;
                    }

                    Invoice Invoice = (Invoice)ObjInvoice;
                    for (int r = 0; r < Invoice.InvoiceItemDetail.Count; r++)
                    {
                        // As in SaveFor_Soltemex, rows take the InvoiceId field that GetId set
                        // just above.
                        Invoice.InvoiceItemDetail[r].Id__IT_Id = InvoiceId;
                        Invoice.InvoiceItemDetail[r].SaveFlag = "New";

                        // To Update Item Rate 
                        Item Items = new Item();
                        Items.Id__IM_ItemId = Convert.ToInt64(Invoice.InvoiceItemDetail[r].ItemId__IT_ItemId);
                        // Each row adds its own entry, so an item that appears on two rows is
                        // listed twice, each time with that row's rate and HSN id.
                        Items.SaleRate1__IM_SRate1 = Invoice.InvoiceItemDetail[r].Rate__IT_Rate;
                        Items.HSNId__IM_HSNId = Invoice.InvoiceItemDetail[r].HSNId__IT_HSNId;
                        ListItems.Add(Items);

                        e = Invoice.InvoiceItemDetail[r];
                        rId = ObjAmiDL.Save(e);
                    }

                    // The item rate update defaults to T.
                    string ItemRate = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNewZALDANO", "UpdateItemRate", "T");
                    string HSNCode = "F";
                    // The HSN setting is read only when TaxTypeId is 10, and from the
                    // SalesInvoiceNew section rather than SalesInvoiceNewZALDANO; otherwise
                    // HSNCode stays F. Example: UpdateItemRate F, tax type 10 and UpdateHSNCode T
                    // call the update with HSNCode T and ItemRate F.
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        HSNCode = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");
                    }
                    if (ItemRate == "T" || HSNCode == "T")
                    {
                        Update_Item_Rate_HSNCode(ref ListItems, HSNCode, ItemRate);
                    }
                    string ItemRateType = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNewZALDANO", "ItemRateType", "1");
                    // Customer-wise rates are updated on every new save, with no ini switch.
                    // ItemRateType defaults to 1 and is passed through as a string.
                    Update_CustomerWise_Item_Rate(ref ListItems, ObjInvoice, ItemRateType);

                    string VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNewZALDANO", "VoucherreferenceSaveFlag", "T");
                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            Save_InvoiceToreference(ref ObjInvoice, "New");
                        }
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                    }
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNewZALDANO", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        Invoice _Invoice = (Invoice)ObjInvoice;
                        Save_InvoiceToStockMaster(ref _Invoice, "New", true);
                    }
                }
                else
                {
                    if (ObjInvoice.SaveFlag == "Edit")
                    {
                        ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                        e = ObjInvoice;
                        rId = ObjAmiDL.Save(e);

                        // As on the new path, a header Save result other than 1 is returned at
                        // once, before any old rows are read or deleted, so the stored transaction
                        // rows stay as they were.
                        if (rId == 1)
                        {
                            rId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            // Update Transport id Customer Wise
                            Update_Transport_CustomerWise(ref ObjInvoice);
                        }
                        else
                        {
                            // Update fails. Record Not Saved.
                            return rId;
                        }

                        #region Old Record Issue Challan Check
                        //==========Issue Challan Uncheck ==============================
                        cn = objCmp.ConnectForReader(0L);
                        long oOrderId = 0L;
                        string oChallanId = "";
                        long oItemId = 0L;
                        int oSrNo = 0;
                        string oIT_Manualcleared = "";
                        // The same read, reset and delete sequence as in SaveFor_Soltemex follows,
                        // and only rows with it_flag 0 drive the resets.
                        string EditQuery = "select * from invoice_transaction where IT_Id =  " + ObjInvoice.Id__IM_Id + "  and it_flag =0";
                        MySqlCommand EditCmd = new MySqlCommand(EditQuery, cn);
                        using (MySqlDataReader EditReader = EditCmd.ExecuteReader())
                        while (EditReader.Read())
                        {
                            oOrderId = Convert.ToInt64(EditReader["IT_orderId"].ToString());
                            oItemId = Convert.ToInt64(EditReader["IT_ItemId"].ToString());
                            oSrNo = int.Parse(EditReader["IT_SrNo"].ToString());
                            oChallanId = EditReader["It_ChallanId"].ToString();
                            oIT_Manualcleared = EditReader["IT_Extra1"].ToString();
                            string strQuery = "";

                            // As above, the updates run on the connection from
                            // ConnectForReader(1L), while the reader keeps its own.
                            cn = objCmp.ConnectForReader(1L);

                            // The same three cases as in SaveFor_Soltemex apply. Order lines are
                            // reset when the caller has an order and the row's challan is "0".
                            // Challan lines are reset whenever the row's challan is not "0".
                            if (!OrderId.Equals(0L) && oChallanId.Equals("0"))
                            {
                                if (oIT_Manualcleared == "T")
                                {
                                    oIT_Manualcleared = "F";
                                    strQuery = "update order_transaction set it_cleared = 'F' , IT_Manualcleared = '" +
                                               oIT_Manualcleared + "' where IT_Id = " + oOrderId + " and IT_ItemId = " + oItemId + " and IT_SrNo = " +
                                               oSrNo + ";" +
                                               " update order_master set im_cleared = 'F' where IM_Id = " +
                                               oOrderId + "  ";
                                }
                                else
                                {
                                    strQuery = "update order_transaction set it_cleared = 'F' where IT_Id = " +
                                               oOrderId + " and IT_ItemId = " + oItemId + " and IT_SrNo = " +
                                               oSrNo + ";" +
                                               " update order_master set im_cleared = 'F' where IM_Id = " +
                                               oOrderId + "  ";
                                }

                                MySqlCommand cmdOrder = new MySqlCommand(strQuery, cn);
                                cmdOrder.ExecuteNonQuery();
                            }
                            else if (!OrderId.Equals(0L) && !oChallanId.Equals("0"))
                            {
                                if (oIT_Manualcleared == "T")
                                {
                                    oIT_Manualcleared = "F";
                                    strQuery = "update challan_transaction set it_cleared = 'F' , IT_Manualcleared = '" +
                                               oIT_Manualcleared + "' where IT_Id = @ChallanId  and IT_ItemId = " + oItemId +
                                               " and IT_SrNo = " + oSrNo + ";";

                                    strQuery = strQuery + " update challan_master set im_cleared = 'F' where IM_Id = @ChallanId  ";
                                }
                                else
                                {
                                    strQuery = "update challan_transaction set it_cleared = 'F' where IT_Id = @ChallanId and IT_ItemId = " +
                                               oItemId + " and IT_SrNo = " +
                                               oSrNo + ";";

                                    strQuery = strQuery + " update challan_master set im_cleared = 'F' where IM_Id = @ChallanId  ";
                                }

                                MySqlCommand cmdOrder = new MySqlCommand(strQuery, cn);
                                cmdOrder.Parameters.AddWithValue("@ChallanId", oChallanId);
                                cmdOrder.ExecuteNonQuery();
                            }
                            else if (OrderId.Equals(0L) && !oChallanId.Equals("0"))
                            {
                                if (oIT_Manualcleared == "T")
                                {
                                    oIT_Manualcleared = "F";
                                    strQuery = "update challan_transaction set it_cleared = 'F' , IT_Manualcleared = '" +
                                               oIT_Manualcleared + "' where IT_Id = @ChallanId  and IT_ItemId = " + oItemId +
                                               " and IT_SrNo = " + oSrNo + ";";

                                    strQuery = strQuery + " update challan_master set im_cleared = 'F' where IM_Id = @ChallanId  ";
                                }
                                else
                                {
                                    strQuery = "update challan_transaction set it_cleared = 'F' where IT_Id = @ChallanId and IT_ItemId = " +
                                               oItemId + " and IT_SrNo = " +
                                               oSrNo + ";";

                                    strQuery = strQuery + " update challan_master set im_cleared = 'F' where IM_Id = @ChallanId  ";
                                }

                                MySqlCommand cmdOrder = new MySqlCommand(strQuery, cn);
                                cmdOrder.Parameters.AddWithValue("@ChallanId", oChallanId);
                                cmdOrder.ExecuteNonQuery();
                            }
                        }
                        //============= Over =========================

                        cn = objCmp.ConnectForReader(1L);
                        // Every row of the invoice is deleted before the current rows are inserted
                        // again.
                        string DeleteQuery = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + "";
                        MySqlCommand cmd = new MySqlCommand(DeleteQuery, cn);
                        cmd.ExecuteNonQuery();

                        #endregion

                        Invoice Invoice = (Invoice)ObjInvoice;
                        for (int r = 0; r < Invoice.InvoiceItemDetail.Count; r++)
                        {
                            Invoice.InvoiceItemDetail[r].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Invoice.InvoiceItemDetail[r].SaveFlag = "New";

                            // To Update Item Rate 
                            Item Items = new Item();
                            // Rows are collected as on the new path, but on edit only the
                            // customer-wise rate update uses them; the item rate and HSN update is
                            // not called.
                            Items.Id__IM_ItemId = Convert.ToInt64(Invoice.InvoiceItemDetail[r].ItemId__IT_ItemId);
                            Items.SaleRate1__IM_SRate1 = Invoice.InvoiceItemDetail[r].Rate__IT_Rate;
                            Items.HSNId__IM_HSNId = Invoice.InvoiceItemDetail[r].HSNId__IT_HSNId;
                            ListItems.Add(Items);

                            e = Invoice.InvoiceItemDetail[r];
                            rId = ObjAmiDL.Save(e);
                        }
                        //============================================================================
                        string ItemRateType = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNewZALDANO", "ItemRateType", "1");
                        Update_CustomerWise_Item_Rate(ref ListItems, ObjInvoice, ItemRateType);

                        // As in SaveFor_Soltemex, the "T" default means that on edit, vouchers and
                        // references are posted again unless the ini turns it off.
                        string VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNewZALDANO", "VoucherreferenceSaveFlag", "T");
                        if (VoucherreferenceSaveFlag.ToString() == "T")
                        {
                            Delete_FromReference(ObjInvoice.Id__IM_Id, "I");
                            Delete_FromVoucher(ObjInvoice.Id__IM_Id, "I");
                            if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                            {
                                Save_InvoiceToreference(ref ObjInvoice, "New");
                            }
                            Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                        }
                        string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNewZALDANO", "StockSaveFlag", "T");
                        if (StockSaveFlag.ToString() == "T")
                        {
                            // As in SaveFor_Soltemex, stock rows are deleted by the id argument,
                            // which must match the header's IM_Id.
                            Delete_Fromstock_master(id, "I");
                            Invoice _Invoice = (Invoice)ObjInvoice;
                            Save_InvoiceToStockMaster(ref _Invoice, "New", true);
                        }

                        // The order-change handling mirrors SaveFor_Soltemex, but uses the
                        // _ZALDANO variants of the clear routines.
                        if (ObjInvoice.OrderId__IM_OrderId != OrderId)
                        {
                            DeleteFLag = "F";
                            if (EditChallanId > 0)
                            {
                                if (EditChallanId != challanId)
                                    UpdateChallanClearSalesOrderChange_ZALDANO(OrderId, EditChallanId);
                            }
                            else
                                UpdateOrderClearSalesOrderChange_ZALDANO(OrderId);
                        }
                        else
                        {
                            if (DirectChallanId.Contains(","))
                            {
                            }
                            else
                            {
                                if (ObjInvoice.OrderId__IM_OrderId == OrderId)
                                {
                                    if (EditChallanId > 0)
                                    {
                                        if (EditChallanId != challanId)
                                            UpdateChallanClearSalesOrderChange_ZALDANO(OrderId, EditChallanId);
                                    }
                                    else
                                        UpdateOrderClearSalesOrderChange_ZALDANO(OrderId);
                                }
                            }
                        }

                    }
                }

                // The final clear update uses the _ZALDANO routines, with the same selection by
                // DirectChallanId and challanId.
                if (DirectChallanId.Contains(","))
                {
                    rId = ObjInvoice.Id__IM_Id;
                    updateChallanClear_ZALDANO(ObjInvoice, DeleteFLag);
                    return rId;
                }
                // A challanId of 0 or less takes UpdateOrderClear_ZALDANO; a positive one falls
                // through to the challan routine.
                if (challanId <= 0L)
                {
                    rId = ObjInvoice.Id__IM_Id;
                    UpdateOrderClear_ZALDANO(ObjInvoice, DeleteFLag);
                    return rId;
                }
                rId = ObjInvoice.Id__IM_Id;
                updateChallanClear_ZALDANO(ObjInvoice, DeleteFLag);
                return rId;
            }
            catch (Exception Ex)
            {
                // Errors are reported as in SaveFor_Soltemex. The 0 returned here differs from the
                // non-1 Save result that is returned when the header save fails.
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " +
                             MethodBase.GetCurrentMethod().Name + "()  :   " +
                             Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0L;
            }
        }
    }
}
