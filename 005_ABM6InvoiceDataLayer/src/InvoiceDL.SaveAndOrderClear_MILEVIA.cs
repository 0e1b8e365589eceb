/*
 * Saves a sales invoice with its item lines, voucher, reference and stock postings, then keeps the
 * linked sales order's cleared flags in step with what has been invoiced. Save_MILEVIA writes the
 * master row, then the item rows, then the postings that the company INI switches allow. It ends
 * by calling UpdateOrderClearForMILEVIA, or Clear_Dyeing when Note1 is "Dyeing", and only when its
 * running result is positive. UpdateOrderClearForMILEVIA first updates the order line behind each
 * flag 0 invoice line and recomputes the order master flag; on an edit with DeleteFlag "T" it then
 * recounts every line of the order from summed invoice pieces. Both methods share the instance
 * fields cn, LogMessage and InvoiceId, and every switch of cn to the sales, challan or order
 * connection goes through ConnectForReader.
 */
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

using Weldano;
using ClassLibrary1;
using ABM6_Invoice.Defination;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Saves a job-work sales invoice for SaveFlag "New" or "Edit" and returns the invoice id,
        /// or the master save result when that result is not 1, or 0 when an exception is caught.
        /// Any other SaveFlag writes nothing and returns 0. OrderId is the order the invoice was
        /// linked to before this edit, and DeleteFLag is passed on to UpdateOrderClearForMILEVIA.
        /// </summary>
        public long Save_MILEVIA(BaseInvoice ObjInvoice, long OrderId, string DeleteFLag)
        {
            // Everything below runs inside one try, so a failure at any step ends in the catch
            // returning 0, and the catch does not touch rows already written by earlier steps.
            try
            {
                AmiData Source = new AmiData();
                System.Collections.Generic.List<ABM6_Item.Item> oItem = new System.Collections.Generic.List<ABM6_Item.Item>();
                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                // Ret carries the running result: a master save result of 1 becomes the invoice
                // id, and each later item save can overwrite it, so both the returned value and
                // whether order clearing runs depend on the last save in the sequence.
                Int64 Ret = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    //Get Next Record_id
                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The record id is taken from GetRecId_21 for the invoice type and year, and
                    // it must be set before GetId, which receives it to produce the invoice id.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // Get Invoice Id
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    // InvoiceId is a shared instance field, so the id built here is the one the
                    // item loop and the return value use later in this call.
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // The amount in words is rebuilt from BillAmt on every save, so any value the
                    // caller put in AmtInWords is overwritten.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");



                    // The invoice itself goes to the generic ObjAmiDL.Save through the AmiData
                    // variable, which relies on BaseInvoice being assignable to AmiData.
                    Source = ObjInvoice;

                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    Ret = ObjAmiDL.Save(Source);

                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // A master result other than 1 is returned at once, so no item, voucher, stock
                    // or order step runs; with 1 the caller gets the invoice id instead.
                    if (Ret == 1)
                    {
                        Ret = Convert.ToInt64(InvoiceId);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return Ret;
                    }

                    // The item rows are written only when the converted invoice id is positive.
                    if (Ret > 0)
                    {
                        // The cast to Invoice is needed to reach InvoiceItemDetail; a BaseInvoice
                        // of any other type throws here and lands in the catch after the master
                        // row is already saved.
                        ABM6_Invoice.Defination.Invoice oInv = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        for (int iCnt = 0; iCnt < oInv.InvoiceItemDetail.Count; iCnt++)
                        {
                            // Each line is tied to the new invoice id and marked "New" whatever
                            // flag it carried before.
                            oInv.InvoiceItemDetail[iCnt].Id__IT_Id = InvoiceId;

                            oInv.InvoiceItemDetail[iCnt].SaveFlag = "New";

                            ABM6_Item.Item oit = new ABM6_Item.Item();
                            oit.Id__IM_ItemId = Convert.ToInt64(oInv.InvoiceItemDetail[iCnt].ItemId__IT_ItemId);
                            oit.SaleRate1__IM_SRate1 = oInv.InvoiceItemDetail[iCnt].Rate__IT_Rate;
                            oit.HSNId__IM_HSNId = oInv.InvoiceItemDetail[iCnt].HSNId__IT_HSNId;
                            oItem.Add(oit);

                            Source = oInv.InvoiceItemDetail[iCnt];
                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Ret = ObjAmiDL.Save(Source);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            // Only a result of 1 restores Ret to the invoice id; any other result
                            // stays in Ret, so a failing last line makes the method skip order
                            // clearing and return that result. With no lines, Ret keeps the
                            // invoice id.
                            if (Ret == 1)
                            {
                                Ret = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }


                    // The switch defaults to "T" when the SalesInvoiceNew key is absent, and only
                    // the exact string "T" enables posting; it is read and acted on whatever value
                    // the item loop left in Ret.
                    string VoucherreferenceSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");

                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {

                        // Cash invoices get a voucher but no reference entry; any other CashCredit
                        // value, including null, posts both.
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            //  Save in Vouchere and Refrence
                            LogMessage = "Call Function Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Save_InvoiceToreference(ref ObjInvoice, "New");
                            LogMessage = "      Success Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                        }
                        
                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }



                    // Read with the same "T" default as the voucher switch, so an absent key means
                    // stock is posted.
                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");

                    if (StockSaveFlag.ToString() == "T")
                    {
                        // Stock is posted from the invoice only when it has no challan ids; a
                        // null list counts as empty.
                        if (ObjInvoice.ChallanId__IM_ChallanIds == null || ObjInvoice.ChallanId__IM_ChallanIds == "")
                        {
                            LogMessage = "Call Function Save_InvoiceToStockMaster_MILEVIA";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Save_InvoiceToStockMaster_MILEVIA(ref ObjInvoice, "New");
                            LogMessage = "      Success Save_InvoiceToStockMaster_MILEVIA";
                            oGlobal.objLog.WriteLog(LogMessage);
                        }
                    }
                }
                else
                {
                    // Any SaveFlag other than "New" or "Edit" falls through both branches with Ret
                    // still 0, so nothing is written, clearing is skipped and 0 is returned.
                    if (ObjInvoice.SaveFlag == "Edit")
                    {
                        LogMessage = "Call Function Save() in master";
                        oGlobal.objLog.WriteLog(LogMessage);
                        ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                        Source = ObjInvoice;
                        // On edit, the master row is saved under its existing id; the id returned
                        // comes from Id__IM_Id, because this branch does not set the InvoiceId
                        // field.
                        Ret = ObjAmiDL.Save(Source);
                        LogMessage = "      Success To Save() in master";
                        oGlobal.objLog.WriteLog(LogMessage);
                        if (Ret == 1)
                        {
                            Ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            Update_Transport_CustomerWise(ref ObjInvoice);
                        }
                        else
                        {
                            return Ret;
                        }

                        cn = objCmp.ConnectForReader(Convert.ToInt64(FrmType.Sales));

                        Int64 OrderIdNo = 0;
                        Int64 ItemIds = 0;
                        int SrNoo = 0;
                        string FlagT = "";
                        string CheckStr = "";

                        // Before the item rows are deleted, every line still flagged 0 reopens its
                        // order line and order master, so that UpdateOrderClearForMILEVIA can later
                        // recompute clearing from the saved lines only.
                        CheckStr = "select * from invoice_transaction where IT_Id =  @InvoiceId  and it_flag = 0 ";
                        MySqlCommand cmdd = new MySqlCommand(CheckStr, cn);
                        cmdd.Parameters.AddWithValue("@InvoiceId", ObjInvoice.Id__IM_Id);
                        MySqlDataReader drr = cmdd.ExecuteReader();
                        while (drr.Read())
                        {
                            // Convert.ToInt64 and int.Parse on the column text throw on a null or
                            // non-numeric value, which ends the whole save in the catch after the
                            // master row is already saved.
                            OrderIdNo = Convert.ToInt64(drr["IT_orderId"].ToString());
                            ItemIds = Convert.ToInt64(drr["IT_ItemId"].ToString());
                            SrNoo = int.Parse(drr["IT_SrNo"].ToString());
                            FlagT = drr["IT_Extra1"].ToString();
                            string AA1 = "";
                            cn = objCmp.ConnectForReader(Convert.ToInt64(FrmType.Challan));

                            // A line whose IT_Extra1 was "T" had set the order line's manual
                            // clear, so both IT_Cleared and IT_ManualCleared go back to "F"; other
                            // lines reset IT_Cleared only and leave the manual flag as it is.
                            if (FlagT == "T")
                            {
                                FlagT = "F";
                                AA1 = "update order_transaction set it_cleared = 'F' , IT_Manualcleared = @ManualCleared where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                                // The order master is reopened for every such line, even when
                                // other lines of the order remain cleared;
                                // UpdateOrderClearForMILEVIA recomputes it later.
                                AA1 = AA1 + " update order_master set im_cleared = 'F' where IM_Id = @OrderId  ";
                            }
                            else
                            {
                                AA1 = "update order_transaction set it_cleared = 'F'  where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                                AA1 = AA1 + " update order_master set im_cleared = 'F' where IM_Id = @OrderId  ";
                            }

                            MySqlCommand cmd2 = new MySqlCommand(AA1, cn);
                            cmd2.Parameters.AddWithValue("@ManualCleared", FlagT);
                            cmd2.Parameters.AddWithValue("@OrderId", OrderIdNo);
                            cmd2.Parameters.AddWithValue("@ItemId", ItemIds);
                            cmd2.Parameters.AddWithValue("@SrNo", SrNoo);
                            cmd2.ExecuteNonQuery();

                        }
                        drr.Close();


                        // The sales connection is taken again so that the delete and re-insert of
                        // item rows go through it.
                        cn = objCmp.ConnectForReader(Convert.ToInt64(FrmType.Sales));


                        // Ret is the invoice id here, so the delete and re-insert run only for a
                        // positive id: all stored item rows of the invoice are removed and every
                        // current line is inserted again with SaveFlag "New".
                        if (Ret > 0)
                        {
                            string str = "Delete from invoice_transaction where IT_Id=@InvoiceId";
                            MySqlCommand cmd2 = new MySqlCommand(str, cn);
                            cmd2.Parameters.AddWithValue("@InvoiceId", ObjInvoice.Id__IM_Id);
                            cmd2.ExecuteNonQuery();

                            ABM6_Invoice.Defination.Invoice oInv = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                            for (int iCnt = 0; iCnt < oInv.InvoiceItemDetail.Count; iCnt++)
                            {
                                oInv.InvoiceItemDetail[iCnt].SaveFlag = "New";
                                oInv.InvoiceItemDetail[iCnt].Id__IT_Id = ObjInvoice.Id__IM_Id;


                                ABM6_Item.Item oit = new ABM6_Item.Item();
                                oit.Id__IM_ItemId = Convert.ToInt64(oInv.InvoiceItemDetail[iCnt].ItemId__IT_ItemId);
                                oit.SaleRate1__IM_SRate1 = oInv.InvoiceItemDetail[iCnt].Rate__IT_Rate;
                                oit.HSNId__IM_HSNId = oInv.InvoiceItemDetail[iCnt].HSNId__IT_HSNId;
                                oItem.Add(oit);

                                Source = oInv.InvoiceItemDetail[iCnt];
                                LogMessage = "Call Function Save() in Trasnsaction";
                                oGlobal.objLog.WriteLog(LogMessage);
                                Ret = ObjAmiDL.Save(Source);
                                LogMessage = "      Success....... Save() in Trasnsaction";
                                oGlobal.objLog.WriteLog(LogMessage);
                                // As in the New branch, a line save result other than 1 stays in
                                // Ret and decides whether order clearing runs.
                                if (Ret == 1)
                                {
                                    Ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                                }
                            }
                        }



                        // As in the New branch, this read defaults to "T", so when the key is
                        // missing an edit reposts vouchers and references.
                        string VoucherreferenceSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");

                        // An edit first deletes the invoice's reference and voucher rows under
                        // type "I" and then posts them again as "New", so the postings are rebuilt
                        // from the edited invoice.
                        if (VoucherreferenceSaveFlag.ToString() == "T")
                        {
                            LogMessage = "Call Function Delete_FromReference";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Delete_FromReference(ObjInvoice.Id__IM_Id, "I");
                            LogMessage = "      Success.... Delete_FromReference";
                            oGlobal.objLog.WriteLog(LogMessage);

                            LogMessage = "Call Function Delete_FromVoucher";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Delete_FromVoucher(ObjInvoice.Id__IM_Id, "I");
                            LogMessage = "      Suceess.... Delete_FromVoucher";
                            oGlobal.objLog.WriteLog(LogMessage);


                            // A cash edit gets no new reference row, and the delete above has
                            // already removed any old one.
                            if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                            {
                                LogMessage = "Call Function Save_InvoiceToreference";
                                oGlobal.objLog.WriteLog(LogMessage);
                                Save_InvoiceToreference(ref ObjInvoice, "New");
                                LogMessage = "      Suceess.... Save_InvoiceToreference";
                                oGlobal.objLog.WriteLog(LogMessage);
                            }

                            LogMessage = "Call Function Save_InvoiceToVoucher";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                            LogMessage = "Success .... Save_InvoiceToVoucher";
                            oGlobal.objLog.WriteLog(LogMessage);
                        }



                        string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");

                        if (StockSaveFlag.ToString() == "T")
                        {

                            LogMessage = "Call Function Delete_Fromstock_master";
                            oGlobal.objLog.WriteLog(LogMessage);
                            // Stock rows are deleted on every edit while the switch is on, but
                            // reposted only when the invoice has no challan ids, so an edit that
                            // adds challan ids removes the invoice's own stock posting.
                            Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "I");
                            LogMessage = "      Success.... Delete_Fromstock_master";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (ObjInvoice.ChallanId__IM_ChallanIds == null || ObjInvoice.ChallanId__IM_ChallanIds == "")
                            {
                                LogMessage = "Call FunctionSave_InvoiceToStockMaster_MILEVIA";
                                oGlobal.objLog.WriteLog(LogMessage);
                                Save_InvoiceToStockMaster_MILEVIA(ref ObjInvoice, "New");
                                LogMessage = "      Suceess.... Save_InvoiceToStockMaster_MILEVIA";
                                oGlobal.objLog.WriteLog(LogMessage);
                            }
                        }

                        // When the invoice was moved to a different order, the old order's clear
                        // flags are recomputed, and DeleteFLag is forced to "F" so
                        // UpdateOrderClearForMILEVIA skips its full recount of the new order.
                        if (ObjInvoice.OrderId__IM_OrderId != OrderId)
                        {
                            DeleteFLag = "F";
                            UpdateOrderClearSalesOrderChange_MILEVIA(OrderId);
                        }
                    }
                }

                // Order clearing depends on Ret, not on the branch, so a New or Edit whose last
                // item save did not return 1 skips it even though its vouchers and stock are
                // already posted.
                if (Ret > 0)
                {
                    LogMessage = "Call Function UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    #region ****  Update Dyeing Order Clear Flag at Update Master ****

                    // Dyeing invoices, marked by Note1 "Dyeing", go to Clear_Dyeing with the
                    // invoice id and skip the order flag logic entirely.
                    if (ObjInvoice.Note1__IM_Note1 == "Dyeing")
                    {
                        Clear_Dyeing(ObjInvoice.Id__IM_Id, "");
                    }
                    else
                    {
                        UpdateOrderClearForMILEVIA(ObjInvoice, DeleteFLag);
                    }
                    LogMessage = "      Success  UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    #endregion **** End ****
                }

                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                LogMessage = "Return InvoiceId : " + Ret.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                // Ret is the invoice id on success, a master result other than 1, the last item
                // save's result, or 0 when the SaveFlag matched neither branch.
                return Ret;
            }
            catch (Exception Excep)
            {
                // The message carries the class and method names; it is shown in a MessageBox and
                // written to the exception log, and the 0 returned looks the same to a caller as
                // an unknown SaveFlag.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Excep.Message + " Source : " + Excep.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Updates the order lines behind this invoice's lines and the order master's IM_Cleared
        /// flag, matching lines by order id, item id and serial. Only detail lines with Flag 0 take
        /// part in the first pass; the second pass runs only for an edit with DeleteFlag "T".
        /// Exceptions are shown and logged, not thrown, so Save_MILEVIA carries on and returns its
        /// Ret.
        /// </summary>
        public void UpdateOrderClearForMILEVIA(BaseInvoice objChallan, string DeleteFlag)
        {
            try
            {

                string ss;
                // The cast requires an Invoice; any other BaseInvoice throws into the catch before
                // any update is made.
                ABM6_Invoice.Defination.Invoice ochallan = (ABM6_Invoice.Defination.Invoice)objChallan;
                cn = objCmp.ConnectForReader(Convert.ToInt64(FrmType.Sales));
                for (int i = 0; i < ochallan.InvoiceItemDetail.Count; i++)
                {
                    string sr = ochallan.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString();
                    string iid = ochallan.InvoiceItemDetail[i].Id__IT_Id.ToString();
                    string itemid = ochallan.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString();
                    string oid = ochallan.InvoiceItemDetail[i].OrderId__IT_OrderId.ToString();
                    string Cleared = ochallan.InvoiceItemDetail[i].Cleard;
                    string ManualCl = ochallan.InvoiceItemDetail[i].ManualCleared;


                    int invoicepcs1 = 0;
                    int soldqty = 0;
                    int ss11 = 0;


                    // Only lines with Flag 0 update their order line; lines with any other flag
                    // value are skipped in this pass.
                    int chr1 = ochallan.InvoiceItemDetail[i].Flag__IT_Flag;
                    if (chr1 == 0)
                    {

                        // The count covers stored flag 0 invoice lines with IT_Extra1 "T" and
                        // challan id 0 for the same order, item and serial, and it can include the
                        // lines this invoice has just saved.
                        ss = " SELECT count(*) invoice from invoice_transaction where  it_extra1= 'T'    and it_orderId = @OrderId and it_flag = 0 and     IT_ItemId = @ItemId and IT_SRNo = @SrNo and it_challanId = 0  ";
                        MySqlCommand cmd25 = new MySqlCommand(ss, cn);
                        cmd25.Parameters.AddWithValue("@OrderId", oid);
                        cmd25.Parameters.AddWithValue("@ItemId", itemid);
                        cmd25.Parameters.AddWithValue("@SrNo", sr);
                        MySqlDataReader dr25 = cmd25.ExecuteReader();
                        while (dr25.Read())
                        {
                            invoicepcs1 = int.Parse(dr25["invoice"].ToString());
                            ss11 = soldqty + invoicepcs1;
                        }
                        // Any such line forces the manual flag to "T"; with a count of 0 the
                        // line's own ManualCleared is kept. For example, one stored invoice line
                        // marked "T" makes ss11 1 and ManualCl "T".
                        if (ss11 > 0)
                        {
                            ManualCl = "T";
                        }
                        dr25.Close();


                        cn = objCmp.ConnectForReader(Convert.ToInt64(FrmType.OrderNew));
                        // The cleared flags come from the invoice line, with null written as an
                        // empty string, and the invoice id is stored in the order line's
                        // IT_OrderId column.
                        ss = "Update  order_transaction set IT_Cleared =@Cleared,IT_ManualCleared = @ManualCleared,IT_OrderId = @InvoiceId  where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SRNo = @SrNo ";
                        MySqlCommand cmd2 = new MySqlCommand(ss, cn);
                        cmd2.Parameters.AddWithValue("@Cleared", Cleared ?? "");
                        cmd2.Parameters.AddWithValue("@ManualCleared", ManualCl ?? "");
                        cmd2.Parameters.AddWithValue("@InvoiceId", iid);
                        cmd2.Parameters.AddWithValue("@OrderId", oid);
                        cmd2.Parameters.AddWithValue("@ItemId", itemid);
                        cmd2.Parameters.AddWithValue("@SrNo", sr);
                        cmd2.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader(Convert.ToInt64(FrmType.OrderNew));
                        // The master check uses the invoice header's order id, while the line
                        // update above used each line's own order id. An order with three lines,
                        // one of them not "T" in either flag, gives a count of 1 and IM_Cleared
                        // "F"; when every line has either flag "T", the count is 0 and IM_Cleared
                        // becomes "T".
                        ss = "select count(*) from order_transaction where IT_Id= @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmdm = new MySqlCommand(ss, cn);
                        cmdm.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                        Int32 ii = Int32.Parse(cmdm.ExecuteScalar().ToString());

                        // The master flag is recomputed after every qualifying line, so only the
                        // state after the last one remains.
                        if (ii == 0)
                        {
                            ss = "Update  order_master set IM_Cleared ='T' where IM_Id = @OrderId ";
                            MySqlCommand cmd = new MySqlCommand(ss, cn);
                            cmd.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            ss = "Update  order_master set IM_Cleared ='F' where IM_Id = @OrderId ";
                            MySqlCommand cmd = new MySqlCommand(ss, cn);
                            cmd.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmd.ExecuteNonQuery();
                        }

                    }
                }


                // cn is closed once after the first pass; when no line has Flag 0, this is the
                // sales connection opened above.
                cn.Close();

                // The full recount runs only on an edit with DeleteFlag "T". Save_MILEVIA clears this
                // flag when the order changed.
                if (DeleteFlag == "T" && objChallan.SaveFlag == "Edit")
                {
                    cn = objCmp.ConnectForReader(Convert.ToInt64(FrmType.Sales));
                    ss = "";
                    // Every line of the header's order is recounted, not only the lines on this
                    // invoice, so order lines invoiced through other invoices are refreshed too.
                    ss = "Select * from  order_transaction where  IT_Id = @OrderId";

                    MySqlCommand cmdd = new MySqlCommand(ss, cn);
                    cmdd.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                    MySqlDataReader dr = cmdd.ExecuteReader();
                    double orderpcs = 0;
                    int OrderSrNo = 0;
                    Int64 itemID = 0;
                    while (dr.Read())
                    {
                        int challanpcs = 0;
                        int invoicepcs = 0;
                        Int32 ii = 0;
                        string inv = "";
                        string str = "F";
                        string Cleard = "";


                        itemID = Convert.ToInt64(dr["IT_ItemId"].ToString());
                        orderpcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                        // Convert.ToInt16 limits serials to the short range; a null or
                        // out-of-range IT_SrNo throws and ends the recount in the catch.
                        OrderSrNo = Convert.ToInt16(dr["IT_SrNo"].ToString());
                        inv = dr["IT_ManualCleared"].ToString();
                        cn = objCmp.ConnectForReader(Convert.ToInt64(FrmType.Challan));
                        // One row combines the ordered pieces, the count of extra1 "T" invoice
                        // lines, and the summed pieces on flag 0 invoice lines for this order item
                        // and serial. Only invoice lines are counted, so Challan and ChallanQty
                        // are 0.
                        string sr = " select * from   (select sum(it_pcs) OrderQty  from order_transaction where it_Id = @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo)OT  CROSS  JOIN  (select count(*) Invoice from invoice_transaction where      IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and it_extra1 = 'T')IT Cross Join   (select sum(it_pcs) InvoiceQty from invoice_transaction where     IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and  it_flag = 0 )CT1 Cross Join (select 0 Challan, 0 ChallanQty)CH    ";
                        MySqlCommand cmd = new MySqlCommand(sr, cn);
                        cmd.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                        cmd.Parameters.AddWithValue("@ItemId", itemID);
                        cmd.Parameters.AddWithValue("@SrNo", OrderSrNo);
                        MySqlDataReader dr1 = cmd.ExecuteReader();
                        while (dr1.Read())
                        {

                            double ChallanQty1 = 0;
                            double InvoiceQty1 = 0;
                            double TotalQty = 0;


                            challanpcs = int.Parse(dr1["Challan"].ToString());
                            invoicepcs = int.Parse(dr1["Invoice"].ToString());
                            ii = challanpcs + invoicepcs;



                            // SUM over no matching rows gives a database null whose text is empty,
                            // so the quantity stays 0 instead of failing to parse.
                            if (dr1["ChallanQty"].ToString() != "" && dr1["ChallanQty"] != null)
                            {
                                ChallanQty1 = Convert.ToDouble(dr1["ChallanQty"].ToString());
                            }

                            if (dr1["InvoiceQty"].ToString() != "" && dr1["InvoiceQty"] != null)
                            {
                                InvoiceQty1 = Convert.ToDouble(dr1["InvoiceQty"].ToString());
                            }


                            TotalQty = ChallanQty1 + InvoiceQty1;

                            // The line counts as cleared when invoiced pieces reach the ordered
                            // pieces. An order line of 100 pieces with flag 0 invoice lines of 60
                            // and 40 gives TotalQty 100 and "T", while 60 alone gives "F".
                            if (orderpcs <= TotalQty)
                            {
                                Cleard = "T";
                            }
                            else
                            {
                                Cleard = "F";
                            }



                            // The manual flag becomes "T" when any invoice line for this order,
                            // item and serial has IT_Extra1 "T", whatever its flag, and "F"
                            // otherwise, replacing the stored value.
                            if (ii > 0)
                            {
                                str = "T";
                            }

                            cn = objCmp.ConnectForReader(Convert.ToInt64(FrmType.OrderNew));
                            // Unlike the first pass, this update leaves IT_OrderId unchanged.
                            string ss11 = "Update  order_transaction set It_Cleared =@Cleared , IT_manualCleared = @ManualCleared where It_Id = @OrderId and it_srno = @SrNo and IT_ItemId = @ItemId ";
                            MySqlCommand cmd2 = new MySqlCommand(ss11, cn);
                            cmd2.Parameters.AddWithValue("@Cleared", Cleard);
                            cmd2.Parameters.AddWithValue("@ManualCleared", str);
                            cmd2.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmd2.Parameters.AddWithValue("@SrNo", OrderSrNo);
                            cmd2.Parameters.AddWithValue("@ItemId", itemID);
                            cmd2.ExecuteNonQuery();

                            cn = objCmp.ConnectForReader(Convert.ToInt64(FrmType.OrderNew));
                            ss = "select count(*) from order_transaction where IT_Id= @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";

                            MySqlCommand cmdm = new MySqlCommand(ss, cn);
                            cmdm.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            ii = Int32.Parse(cmdm.ExecuteScalar().ToString());

                            // As in the first pass, IM_Cleared ends as the result of the check
                            // made after the last order line.
                            if (ii == 0)
                            {
                                ss = "Update  order_master set IM_Cleared ='T' where IM_Id = @OrderId ";
                                MySqlCommand cmd1 = new MySqlCommand(ss, cn);
                                cmd1.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                cmd1.ExecuteNonQuery();
                            }
                            else
                            {
                                ss = "Update  order_master set IM_Cleared ='F' where IM_Id = @OrderId ";
                                MySqlCommand cmd1 = new MySqlCommand(ss, cn);
                                cmd1.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                cmd1.ExecuteNonQuery();
                            }

                        }
                        dr1.Close();
                    }
                    dr.Close();
                }


            }
            catch (Exception Ex)
            {
                // Errors are shown and logged but not rethrown, so Save_MILEVIA goes on to log and
                // return its Ret as if clearing had succeeded.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                
            }

        }



    }
}
