/*
 * Saves agency invoices and agency returns, with their item lines, and then updates the order,
 * reference, voucher and invoice_master rows that depend on them. Each save method branches on the
 * header's SaveFlag. "New" gets a fresh record id and invoice id before the header is written.
 * "Edit" keeps the existing id, deletes all item rows and writes them again, then removes and
 * re-posts voucher and reference entries. Database work goes through the shared connection field
 * cn, which is reopened before most commands, and through ObjAmiDL.Save. INI flags in the company
 * ini decide whether vouchers, references, item rates and HSN codes are touched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_lib = ClassLibrary1;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Save Agency BRIBERIO

        /// <summary>
        /// Returns the invoice id when the header save reports 1, any other save result as it came,
        /// or 0 when an exception is caught. Exceptions are shown in a message box and logged.
        /// ReplaceBillName_BRIBERIO runs at the end for every SaveFlag, so it always sees the
        /// header row already written.
        /// </summary>
        public Int64 Save_Agency_BRIBERIO(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objData = new AmiData();
                // Collects one item per line with its id, rate and HSN id. Only the Edit branch
                // hands this list to Update_Item_Rate_HSNCode.
                List<ABM6_Item.Item> ItemObjList = new List<ABM6_Item.Item>();
                Int64 ret = 0;
              
                if (ObjInvoice.SaveFlag == "New") // New
                {
                    
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id is drawn from type and year, and the invoice id is built from
                    // type and record id. Both must be set before the header save, because the
                    // header and every item line carry InvoiceId.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    // The amount in words is regenerated from BillAmt on every save, so it always
                    // matches the amount being stored.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objData = ObjInvoice;
                    ret = ObjAmiDL.Save(objData);
                    // A save result of 1 is turned into the invoice id, so the caller receives the
                    // id. Any other value is kept, and the item lines are written only when the
                    // result is positive.
                    if (ret == 1)
                    {
                        ret = Convert.ToInt64(InvoiceId);
                        // Transport details are updated only after the header save reported 1.
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    if (ret > 0)
                    {
                        // This cast needs the runtime object to be an Invoice. If it is not, the
                        // exception handler returns 0 after the header has already been saved.
                        Invoice obj = (Invoice)(ObjInvoice);

                         // Each line is saved in turn and ret is overwritten each time, so the
                         // value returned reflects the last line saved. With no lines, ret keeps
                         // the header's id.
                         for(int i = 0; i < obj.InvoiceItemDetail.Count ;i++)
                        {
                            obj.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            obj.InvoiceItemDetail[i].SaveFlag = "New";
                            ABM6_Item.Item objItem = new ABM6_Item.Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(obj.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = obj.InvoiceItemDetail[i].Rate__IT_Rate;
                            objItem.HSNId__IM_HSNId = obj.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ItemObjList.Add(objItem);
                            objData = obj.InvoiceItemDetail[i];
                            ret = ObjAmiDL.Save(objData);
                            if (ret == 1)
                            {
                                ret = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }

                    // The order is updated whatever the save results were, using the new invoice
                    // id and the "New" flag.
                    UpdateOrderClear(ObjInvoice.OrderId__IM_OrderId, ObjInvoice.Id__IM_Id, ObjInvoice.SaveFlag);
                    // The flag defaults to "T", so reference and voucher posting runs unless the
                    // company ini sets another value.
                    string Voucherreference = ABM6_lib.INIAccess.INIRead(oGlobal.CompanyIni, "InvoiceAgencyNew", "VoucherreferenceSaveFlag", "T");
                    if (Voucherreference.ToString() == "T")
                    {
                        SaveAgency_InvoiceToreference(ref ObjInvoice, "New");
                        SaveAgency_InvoiceToVoucher(ref ObjInvoice, "New", true);
                    }

                    
                }
                else if (ObjInvoice.SaveFlag == "Edit")  // edit
                {
                    // In Edit the existing Id__IM_Id is kept and no new record id is drawn.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objData = ObjInvoice;
                    ret = ObjAmiDL.Save(objData);
                    if (ret == 1)
                    {
                        ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    cn = objCmp.ConnectForReader(1);
                    
                    if (ret > 0)
                    {

                        // All stored item rows for this invoice are deleted before the loop below
                        // writes the current list. Lines removed on screen therefore disappear and
                        // no line is stored twice.
                        string str12 = "Delete from invoice_transaction where IT_Id=@Id";
                        MySqlCommand cmd12 = new MySqlCommand(str12, cn);
                        cmd12.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd12.ExecuteNonQuery();
                        Invoice obj = (Invoice)(ObjInvoice);
                   


                        for (int i = 0; i < obj.InvoiceItemDetail.Count ; i++)
                        {
                            // Each line is flagged "New" again because its old row was just
                            // deleted.
                            obj.InvoiceItemDetail[i].SaveFlag = "New";
                            obj.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ABM6_Item.Item objItem = new ABM6_Item.Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(obj.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = obj.InvoiceItemDetail[i].Rate__IT_Rate;
                            objItem.HSNId__IM_HSNId = obj.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ItemObjList.Add(objItem);
                            objData = obj.InvoiceItemDetail[i];
                            ret = ObjAmiDL.Save(objData);
                            if (ret == 1)
                            {
                                ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        
                        }
                    }

                   // in update 
                    UpdateOrderClear(ObjInvoice.OrderId__IM_OrderId, ObjInvoice.Id__IM_Id, ObjInvoice.SaveFlag);
                    // Item rate updating defaults to "T". The HSN code flag is read from the
                    // SalesInvoiceNew section only when the tax type id is 10, and otherwise stays
                    // "F".
                    string Up_Item_Rate = ABM6_lib.INIAccess.INIRead(oGlobal.CompanyIni, "InvoiceAgencyNew", "UpdateItemRate", "T");
                    string Up_Item_HSNCode = "F";
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        Up_Item_HSNCode = ABM6_lib.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");
                    }
                    // Item master rows are updated when either flag is "T". The method receives
                    // both flags so it can apply each one separately.
                    if (Up_Item_Rate == "T" || Up_Item_HSNCode == "T")
                    {
                        Update_Item_Rate_HSNCode(ref ItemObjList, Up_Item_HSNCode, Up_Item_Rate);
                    }


                    // edit 
                    string Voucherreference = ABM6_lib.INIAccess.INIRead(oGlobal.CompanyIni, "InvoiceAgencyNew", "VoucherreferenceSaveFlag", "T");
                    if (Voucherreference.ToString() == "T")
                    {
                        // Old reference and voucher rows are removed before posting again, so an
                        // edit replaces the earlier postings instead of adding a second set.
                        DeleteAgency_FromReference(ObjInvoice.Id__IM_Id);
                        DeleteAgency_FromVoucher(ObjInvoice.Id__IM_Id);

                        // Posting is called with "New" because the earlier rows were deleted
                        // above.
                        SaveAgency_InvoiceToreference(ref ObjInvoice, "New");
                        SaveAgency_InvoiceToVoucher(ref ObjInvoice, "New", true);

                        // to update the clear and amount if received for credit note




                        cn = objCmp.ConnectForReader(1);
                        // Adds up every PYMT reference amount that points at this invoice. With no
                        // payments the sum is NULL, the empty-string check skips it, and Amt1
                        // stays 0.
                        string Str = "Select Sum(R_Amt)Amt from reference where R_Type = 'PYMT' and R_RefId = @Id";
                        MySqlCommand cmd = new MySqlCommand(Str, cn);
                        cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        MySqlDataReader dr;
                        dr = cmd.ExecuteReader();
                        double Amt1 = 0;
                        while (dr.Read())
                        {
                            if (dr["Amt"].ToString() != "" && dr["Amt"] != null)
                            {
                                Amt1 = Convert.ToDouble(dr["Amt"].ToString());
                            }
                        }
                        dr.Close();

                        string ReceivedAmount = "";
                        // Payments of 1200 against a bill of 1000 give "T", so the invoice's IS/Ic
                        // rows are marked cleared. Payments of 800 give "F" and the invoice stays
                        // open.
                        if (Amt1 >= ObjInvoice.BillAmt__IM_BillAmt)
                        {
                            ReceivedAmount = "T";
                        }
                        else
                        {
                            ReceivedAmount = "F";
                        }
                        cn = objCmp.ConnectForReader(1);
                        // The clear flag is written to IS/Ic rows matched on R_Id, which is the
                        // invoice id.
                        Str = "update  reference set R_Clear = @Clear where R_Type in  ('IS','Ic') and R_Id = @Id";
                        cmd = new MySqlCommand(Str, cn);
                        cmd.Parameters.AddWithValue("@Clear", ReceivedAmount);
                        cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd.ExecuteNonQuery();
                        // When payments cover the bill, the IS/Ic reference amount is set to the
                        // edited bill amount. This update matches rows on R_REfId, not R_Id.
                        if (Amt1 >= ObjInvoice.BillAmt__IM_BillAmt)
                        {
                            cn = objCmp.ConnectForReader(1);
                            Str = "update  reference set R_Amt = @Amt where R_Type in  ('IS','Ic') and R_REfId = @Id";
                            cmd = new MySqlCommand(Str, cn);
                            cmd.Parameters.AddWithValue("@Amt", ObjInvoice.BillAmt__IM_BillAmt);
                            cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                            cmd.ExecuteNonQuery();

                            cn = objCmp.ConnectForReader(1);
                            // Only the first PYMT row's R_Id is read. When there is none,
                            // Pymnts_Id stays 0.
                            Str = "Select R_Id from reference where R_Type = 'PYMT' and R_RefId = @Id";
                            MySqlCommand cmd1 = new MySqlCommand(Str, cn);
                            cmd1.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                            Int64 Pymnts_Id = 0;
                            MySqlDataReader dr1;
                            dr1 = cmd1.ExecuteReader();
                            if (dr1.HasRows)
                            {
                                dr1.Read();
                                if (dr1["R_Id"].ToString() != "" && dr1["R_Id"] != null)
                                {
                                    Pymnts_Id = Convert.ToInt64(dr1["R_Id"].ToString());
                                }
                            }
                            dr1.Close();

                            cn = objCmp.ConnectForReader(1);
                            // Reads the voucher rows of that payment so their accounts can be
                            // found.
                            Str = "Select * from vouchers where V_id = @VId and V_EntryType  in ('PYMT')";
                            MySqlCommand cmd2 = new MySqlCommand(Str, cn);
                            cmd2.Parameters.AddWithValue("@VId", Pymnts_Id);
                            MySqlDataReader dr2;
                            dr2 = cmd2.ExecuteReader();
                            while (dr2.Read())
                            {
                                int V_SrNo = 0;
                                int V_AccId = 0;
                                V_SrNo = Int32.Parse(dr2["V_SrNo"].ToString());
                                // Only voucher rows with serial 8 or 1 supply an account. Both
                                // cases run the same update, setting the invoice's IS/Ic
                                // reference_transaction amount to the bill amount for that
                                // account, and rows with any other serial are ignored.
                                if (V_SrNo == 8)
                                {
                                    V_AccId = Int32.Parse(dr2["V_AccId"].ToString());
                                    cn = objCmp.ConnectForReader(2);
                                    Str = "update  reference_transaction set R_Amt = @Amt where R_RefType in  ('IS','Ic') and R_REfId = @Id and R_AccId = @AccId";
                                    cmd1 = new MySqlCommand(Str, cn);
                                    cmd1.Parameters.AddWithValue("@Amt", ObjInvoice.BillAmt__IM_BillAmt);
                                    cmd1.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                                    cmd1.Parameters.AddWithValue("@AccId", V_AccId);
                                    cmd1.ExecuteNonQuery();
                                }
                                if (V_SrNo == 1)
                                {
                                    V_AccId = Int32.Parse(dr2["V_AccId"].ToString());
                                    cn = objCmp.ConnectForReader(2);
                                    Str = "update  reference_transaction set R_Amt = @Amt where R_RefType in  ('IS','Ic') and R_REfId = @Id and R_AccId = @AccId";
                                    cmd1 = new MySqlCommand(Str, cn);
                                    cmd1.Parameters.AddWithValue("@Amt", ObjInvoice.BillAmt__IM_BillAmt);
                                    cmd1.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                                    cmd1.Parameters.AddWithValue("@AccId", V_AccId);
                                    cmd1.ExecuteNonQuery();
                                }
                            }
                            dr2.Close();
                        }
                    }
                }
               
                // Runs after either branch, and also when SaveFlag matches neither, in which case
                // ret is still 0.
                ReplaceBillName_BRIBERIO(ObjInvoice);
                return ret;
            }
            catch (Exception ex)
            {
                // On any exception the error is shown and logged and 0 is returned, so callers
                // cannot tell a failure from a save that stored nothing.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// First reads the customer currently on the invoice's order. It then writes that old
        /// customer into IM_Cust2Id and overwrites the order's customer, parties and supplier with
        /// the invoice's values. The order's OA rows in reference and reference_details get the
        /// invoice's party accounts. The order is found through invoice_master, so the header must
        /// already be saved.
        /// </summary>
        public void ReplaceBillName_BRIBERIO(BaseInvoice ObjInvoice)
        {
            try
            {

                cn = objCmp.ConnectForReader(1);
                string cmdText = " select IM_CustId from order_master where IM_ID IN (select IM_OrderId from invoice_master where IM_Id=@Id)";
                MySqlCommand cmd = new MySqlCommand(cmdText, cn);
                cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                MySqlDataReader dr = cmd.ExecuteReader();

                Int64 CustId = 0;
                // If several rows come back, the last one read wins. With no linked order, CustId
                // stays 0 and the updates below match no rows.
                while (dr.Read())
                {
                    CustId = Int64.Parse(dr["IM_CustId"].ToString());
                }
                dr.Close();
                
                cn = objCmp.ConnectForReader(0);

                // Three update statements are sent as one command and share the same parameters.
                // All of them locate the order through the invoice's IM_OrderId.
                string cmdOrder = "Update order_master set ";
                cmdOrder = cmdOrder + " IM_Cust2Id = @Cust2Id ";
                cmdOrder = cmdOrder + " ,IM_CustId = @CustId ";
                cmdOrder = cmdOrder + " ,IM_CPartyId = @CPartyId ";
                cmdOrder = cmdOrder + " ,IM_SuppId = @SuppId ";
                cmdOrder = cmdOrder + " ,IM_SPartyId = @SPartyId ";
                cmdOrder = cmdOrder + " WHERE IM_ID in (select IM_OrderId from invoice_master where IM_Id=@Id) ;";
                cmdOrder = cmdOrder + " Update reference set ";
                cmdOrder = cmdOrder + " R_AccId = @CPartyId ";
                cmdOrder = cmdOrder + " ,R_Acc2Id = @SPartyId ";
                cmdOrder = cmdOrder + " WHERE R_Type = 'OA' AND  R_ID in (select IM_OrderId from invoice_master where IM_Id=@Id) ;";
                cmdOrder = cmdOrder + " Update reference_details set ";
                cmdOrder = cmdOrder + " RD_AccId = @SPartyId ";
                cmdOrder = cmdOrder + " WHERE  RD_Type = 'OA' AND Rd_ID in (select IM_OrderId from invoice_master where IM_Id=@Id) ;";
                cmd = new MySqlCommand(cmdOrder, cn);
                cmd.Parameters.AddWithValue("@Cust2Id", CustId);
                cmd.Parameters.AddWithValue("@CustId", ObjInvoice.CustomerId__IM_CustId);
                cmd.Parameters.AddWithValue("@CPartyId", ObjInvoice.PartyId__IM_CPartyId);
                cmd.Parameters.AddWithValue("@SuppId", ObjInvoice.SuppId__IM_SuppId);
                cmd.Parameters.AddWithValue("@SPartyId", ObjInvoice.SuppPartyId__IM_SPartyId);
                cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // Errors are only shown and logged, and the caller is not told that the order was
                // left unchanged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

        #region Save Return BRIBERIO

        /// <summary>
        /// Saves a return with the same New/Edit header and item steps as the invoice save and
        /// posts its vouchers. For any flag other than "New" it then recomputes the return totals
        /// on the invoices it refers to. Finally it saves the given reference list and updates the
        /// SR amount. Returns the id, the last save result, or 0 on an exception.
        /// </summary>
        public Int64 Save_Agency_Return(BaseInvoice ObjInvoice, List<ABM6_reference.referenceM> ObjreferenceLst)
        {
            try
            {
                AmiData objData = new AmiData();
                List<ABM6_Item.Item> ItemObjList = new List<ABM6_Item.Item>();
                Int64 ret = 0;

                if (ObjInvoice.SaveFlag == "New") // New
                {
     
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id and invoice id are drawn exactly as for a new agency invoice.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objData = ObjInvoice;
                    ret = ObjAmiDL.Save(objData);
                    if (ret == 1)
                    {
                        // Unlike the invoice save, the New path here does not call
                        // Update_Transport_CustomerWise.
                        ret = Convert.ToInt64(InvoiceId);
                    }
                   
                    if (ret > 0)
                    {
                        Invoice obj = (Invoice)(ObjInvoice);

                        for (int i = 0; i < obj.InvoiceItemDetail.Count; i++)
                        {
                            // Each line is stamped with the new id and saved. ret is overwritten
                            // by each line's result.
                            obj.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            obj.InvoiceItemDetail[i].SaveFlag = "New";
                            ABM6_Item.Item objItem = new ABM6_Item.Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(obj.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = obj.InvoiceItemDetail[i].Rate__IT_Rate;
                            objItem.HSNId__IM_HSNId = obj.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ItemObjList.Add(objItem);
                            objData = obj.InvoiceItemDetail[i];
                            ret = ObjAmiDL.Save(objData);
                            if (ret == 1)
                            {
                                ret = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }

                    // Voucher
                    string Voucherreference = ABM6_lib.INIAccess.INIRead(oGlobal.CompanyIni, "InvoiceAgencyNew", "VoucherreferenceSaveFlag", "T");
                    if (Voucherreference.ToString() == "T")
                    {
                        // Only voucher posting happens here. References come from ObjreferenceLst
                        // further down.
                        Save_SalesReturnToVoucher_Agency(ref ObjInvoice, "New", true);
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")  // edit
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objData = ObjInvoice;
                    ret = ObjAmiDL.Save(objData);
                    if (ret == 1)
                    {
                        ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        // Transport details are updated in the Edit path only after the header
                        // save reported 1.
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    cn = objCmp.ConnectForReader(1);
                    if (ret > 0)
                    {

                        // All stored item rows are deleted so the loop below writes the current
                        // list as fresh rows.
                        string str12 = "Delete from invoice_transaction where IT_Id=@Id";
                        MySqlCommand cmd12 = new MySqlCommand(str12, cn);
                        cmd12.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd12.ExecuteNonQuery();
                        Invoice obj = (Invoice)(ObjInvoice);
                        
                        for (int i = 0; i < obj.InvoiceItemDetail.Count; i++)
                        {
                            obj.InvoiceItemDetail[i].SaveFlag = "New";
                            obj.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ABM6_Item.Item objItem = new ABM6_Item.Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(obj.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = obj.InvoiceItemDetail[i].Rate__IT_Rate;
                            objItem.HSNId__IM_HSNId = obj.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ItemObjList.Add(objItem);
                            objData = obj.InvoiceItemDetail[i];
                            ret = ObjAmiDL.Save(objData);
                            if (ret == 1)
                            {
                                ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }

                        }
                    }

                  
                    // edit 
                    string Voucherreference = ABM6_lib.INIAccess.INIRead(oGlobal.CompanyIni, "InvoiceAgencyNew", "VoucherreferenceSaveFlag", "T");
                    if (Voucherreference.ToString() == "T")
                    {
                        // Removes the earlier voucher rows of types SR and PR, which are passed as
                        // a quoted list, before posting again with "New".
                        DeleteAgency_FromVoucher(ObjInvoice.Id__IM_Id, "'SR','PR'");

                        Save_SalesReturnToVoucher_Agency(ref ObjInvoice, "New", true);

                    }

                    
                }

                 

                // Runs for Edit and for any other flag that is not "New". It passes an empty
                // SaveFlag, so the inner query excludes this return's own rows.
                if (ObjInvoice.SaveFlag != "New")
                {
                    Update_NetAmountIn_invoice_masterBRIBERIO_Edit(ObjInvoice.Id__IM_Id,"");
                }

                // The reference rows are saved against the return id held on the header.
                Save_Reference_Master_TransactionBRIBERIO(ref ObjreferenceLst, ObjInvoice.Id__IM_Id);
                // Runs after the reference rows are saved, so it works from the list as just
                // stored.
                Update_SRAmtAgencyIn_invoice_master(ref ObjreferenceLst, ObjInvoice.Id__IM_Id);

                return ret;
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
        /// For each SR reference_transaction row of return Id, it totals the SR amounts against the
        /// referenced invoice RefId. When SaveFlag is not "New", rows belonging to Id itself are
        /// left out. The total, the joined voucher numbers and the latest date are written to that
        /// invoice's GR fields, and its delivery charges are set to 0.
        /// </summary>
        public void Update_NetAmountIn_invoice_masterBRIBERIO_Edit(Int64 Id,string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string _SqlStr = "";
                _SqlStr = "select * from reference_transaction where R_Id = @Id and R_Type = 'SR' "  ;
                  

                MySqlCommand cmd = new MySqlCommand(_SqlStr, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr1;
                dr1 = cmd.ExecuteReader();
                while (dr1.Read())
                {

                    double Total = 0;
                    DateTime Dt = DateTime.Now;
                    bool DtFound = false;
                    // RefId is the invoice this return row refers to. A null or non-numeric value
                    // throws, and the whole method stops at the catch.
                    Int64 RefId =Int64.Parse( dr1["R_RefId"].ToString());


                     cn = objCmp.ConnectForReader(1);
                    _SqlStr = "  select sum(RT.R_Amt) Amount,max(R.R_Date) R_Date,RT.R_AccId,Group_concat(R_No) VchNo from reference_transaction RT ,reference R ";
                    _SqlStr = _SqlStr + " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type";
                    _SqlStr = _SqlStr + " and RT.R_RefId = @RefId  and RT.R_Type = 'SR' "; 
                    if (SaveFlag != "New")
                    {
                        // The @Id parameter is always added below, but it is used only when this
                        // condition adds the clause.
                        _SqlStr = _SqlStr + " and RT.R_Id != @Id ";
                    }
                    // Totals are grouped per account and then added together, so Total covers
                    // every account. VchNo joins the voucher numbers of every group, and the date
                    // is the latest one read.
                    _SqlStr = _SqlStr + " Group By RT.R_AccId ";
                    MySqlCommand cmd1 = new MySqlCommand(_SqlStr, cn);
                    cmd1.Parameters.AddWithValue("@RefId", RefId);
                    cmd1.Parameters.AddWithValue("@Id", Id);
                    MySqlDataReader dr2;
                    dr2 = cmd1.ExecuteReader();
                    String VchNo = "";
                    while (dr2.Read())
                    {
                        if (dr2["R_AccId"] != null && dr2["R_AccId"].ToString() != "" )
                        {
                            double Amt = 0;
                            Int64 AccId = 0;
                            Amt = Convert.ToDouble(dr2["Amount"].ToString());
                            AccId = Convert.ToInt64(dr2["R_AccId"].ToString());
                            if (dr2["R_Date"] != null && dr2["R_Date"].ToString() != "" )
                            {
                                 DateTime RDt = Convert.ToDateTime(dr2["R_Date"].ToString());
                                 // Dt starts as the current time, and DtFound makes the first date
                                 // read replace it. After that only a later date wins: groups
                                 // dated three and five days back give the five-days-back date.
                                 // With no dated rows, the current time is stored.
                                 if (!DtFound || RDt > Dt) { Dt = RDt; DtFound = true; }
                            }
                            if (dr2["VchNo"] != null && dr2["VchNo"].ToString() != "")
                            {
                                 VchNo = VchNo == "" ? dr2["VchNo"].ToString() : VchNo + "," + dr2["VchNo"].ToString();
                            }
                            // Group totals of 300 and 200 give a Total of 500. VchNo then holds
                            // both groups' numbers joined with commas.
                            Total = Total + Amt;
                        }
                    }
                   // The joined string is passed to DistcintString only when at least one number
                   // was found.
                   if (VchNo != "") { VchNo = DistcintString(VchNo); }

                    // The date is written as text in year/month/day form.
                    string Date = Dt.ToString("yyyy/MM/dd");
                    cn = objCmp.ConnectForReader(2);
                    // The invoice that the return refers to receives the total, the numbers and
                    // the date in its GR fields, and its IM_DeliveryCharges is reset to 0.
                    _SqlStr = "update invoice_master  set IM_GRAmt = @Amt, IM_GRNo = @GRNo ,IM_DeliveryCharges =0 , IM_GRDate = @GRDate";
                    _SqlStr = _SqlStr + " where IM_Id = @RefId ";
                
                     MySqlCommand cmd2 = new MySqlCommand(_SqlStr, cn);
                     cmd2.Parameters.AddWithValue("@Amt", Total);
                     cmd2.Parameters.AddWithValue("@GRNo", VchNo);
                     cmd2.Parameters.AddWithValue("@GRDate", Date);
                     cmd2.Parameters.AddWithValue("@RefId", RefId);
                     cmd2.ExecuteNonQuery();

                     dr2.Close();
                }
                // The outer reader closes only after every SR row has updated its invoice.
                dr1.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }

        
}
