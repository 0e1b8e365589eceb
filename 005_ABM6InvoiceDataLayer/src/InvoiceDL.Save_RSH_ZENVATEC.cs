/*
 * Saves a sales invoice and the records that depend on it, in two forms: Save_RSH and
 * Save_ZENVATEC. Both follow the same path. A "New" save takes a record id and an invoice id,
 * writes the master row and then each line, updates item and customer-wise rates, posts the
 * reference and voucher, and writes stock. An "Edit" save rewrites the master, deletes and
 * re-inserts the lines, then deletes and re-posts the voucher, reference and stock. Switches in
 * the SalesInvoiceNew section of the company INI decide which follow-up steps run, and both
 * methods share the class members InvoiceId, cn and LogMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using LorraTor;
using Weldano;
using ClassLibrary1;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Save_Sales Function

        /// <summary>
        /// Saves an invoice whose SaveFlag is "New" or "Edit" and returns its id. Any other flag
        /// skips both branches and returns 0. Stock is written only when the invoice has no challan
        /// ids, and the challan ids are passed to UpdateChallanClear at the end. Any exception is
        /// shown in a message box, logged, and turned into a return of 0; writes already made in
        /// this method are not undone there.
        /// </summary>
        public Int64 Save_RSH(BaseInvoice ObjInvoice)
        {
            try
            {

                // ObjAmiData is reassigned to the master, and then to each line, before every
                // ObjAmiDL.Save call, so this first instance is never saved.
                AmiData ObjAmiData = new AmiData();
                // Collects one item per invoice line, holding only item id, sale rate and HSN id.
                // The item master and customer-wise rate updates read it after the lines are
                // saved.
                List<ABM6_Item.Item> lstItem = new List<ABM6_Item.Item>();
                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                // A save result of 1 is replaced by the invoice id. A positive value therefore
                // means the master save succeeded and the last line save returned 1 or set
                // nothing. 0 is the failure value.
                Int64 ReturnValue = 0;

                #region SaveFlag == "New"
                if (ObjInvoice.SaveFlag == "New")
                {
                    // The machine id is stamped only on new records; Edit keeps the stored one.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The record id is taken per invoice type and year. The invoice id is then
                    // built from the type and that record id, so both must be set before the
                    // master row is written.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    // InvoiceId stays in a class member and is read again below for each line's
                    // IT_Id and for the return value.
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // The amount in words is recomputed from BillAmt on every save, so the stored
                    // words follow the current amount.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The code treats ObjAmiDL.Save as succeeding only when it returns 1.
                    ReturnValue = ObjAmiDL.Save(ObjAmiData);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // Example: Save returns 1 and InvoiceId is 2500, so ReturnValue becomes 2500.
                    // Any other result, such as 0, is returned at once, and no line, voucher,
                    // stock or challan step runs.
                    if (ReturnValue == 1)
                    {
                        ReturnValue = Convert.ToInt64(InvoiceId);
                        // Customer-wise transport is updated only after the master row was saved.
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return ReturnValue;
                    }
                    if (ReturnValue > 0)
                    {
                        // The cast needs ObjInvoice to be an Invoice at run time. Otherwise it
                        // throws and the catch returns 0, with the master row already saved.
                        Invoice ObjRInvoice = (Invoice)ObjInvoice;

                        for (int i = 0; i < ObjRInvoice.InvoiceItemDetail.Count; i++)
                        {
                            // Each line is tied to the master by IT_Id and marked New before its
                            // own save.
                            ObjRInvoice.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjRInvoice.InvoiceItemDetail[i].SaveFlag = "New";


                            // The item record takes only id, rate and HSN id from the line; no
                            // other item field is set here.
                            ABM6_Item.Item objitem = new ABM6_Item.Item();
                            objitem.Id__IM_ItemId = Convert.ToInt64(ObjRInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objitem.SaleRate1__IM_SRate1 = ObjRInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                            objitem.HSNId__IM_HSNId = ObjRInvoice.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            lstItem.Add(objitem);

                            ObjAmiData = ObjRInvoice.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            ReturnValue = ObjAmiDL.Save(ObjAmiData);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            // A line save that returns anything but 1 leaves that value in
                            // ReturnValue. A later line that returns 1 sets it back to the id, so
                            // only the last line decides. Example: results 1 then 0 leave 0, which
                            // skips UpdateChallanClear and makes the method return 0.
                            if (ReturnValue == 1)
                            {
                                ReturnValue = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }

                    // The fourth INIRead argument is the value used when the key is missing. Item
                    // rates are therefore updated by default, while HSN codes are not.
                    string UpdateitemmasterFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateItemRate", "T");
                    string UpdateHSNCodeMasterFlag = "F";
                    // HSN codes are considered only for tax type 10. For any other tax type the
                    // HSN flag stays "F" whatever the INI says.
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        UpdateHSNCodeMasterFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");
                    }

                    // One call serves both updates and receives both flags; it is skipped only
                    // when both are not "T".
                    if (UpdateitemmasterFlag == "T" || UpdateHSNCodeMasterFlag == "T")
                    {
                        Update_Item_Rate_HSNCode(ref lstItem, UpdateHSNCodeMasterFlag, UpdateitemmasterFlag);
                    }

                    // Customer-wise item rates are updated on every new save, whatever the INI
                    // flags.
                    Update_CustomerWise_Item_Rate(ref lstItem, ObjInvoice);

                    string VoucherRefSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    // Reference and voucher posting both depend on this one flag.
                    if (VoucherRefSaveFlag.ToString() == "T")
                    {
                        // Cash invoices get no reference entry, only the voucher.
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            LogMessage = "Call Function Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Save_InvoiceToreference(ref ObjInvoice, "New");
                            LogMessage = "      Success Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                        }

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // The voucher is posted through the 2019 routine with the "Sales"
                        // argument. The ZENVATEC form below uses a voucher call that includes
                        // charges.
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                    // Stock is written only for an invoice not built from challans. Null and empty
                    // challan ids both count as none.
                    if (ObjInvoice.ChallanId__IM_ChallanIds == null || ObjInvoice.ChallanId__IM_ChallanIds.ToString() == "")
                    {
                        string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                        if (StockSaveFlag.ToString() == "T")
                        {
                            LogMessage = "Call Function Save_InvoiceToStockMaster";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Invoice solve = (Invoice)ObjInvoice;
                            Save_InvoiceToStockMaster(ref solve, "New", true);
                            LogMessage = "      Success Save_InvoiceToStockMaster";
                            oGlobal.objLog.WriteLog(LogMessage);
                        }
                    }
                }
                #endregion
                #region SaveFlag == "Edit"
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // As in New, the words are rebuilt before the master is saved again.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    ReturnValue = ObjAmiDL.Save(ObjAmiData);
                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    if (ReturnValue == 1)
                    {
                        // In Edit the returned id is the invoice's own Id, not one from GetId.
                        ReturnValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return ReturnValue;
                    }
                    // cn is a class member. The connection taken here serves both the challan
                    // update and the line delete below.
                    cn = objCmp.ConnectForReader();

                    if (ReturnValue > 0)
                    {
                        // The invoice's challans are first marked not cleared. Challans dropped
                        // from the invoice stay that way, and UpdateChallanClear at the end runs
                        // for the current ids.
                        if (ObjInvoice.ChallanId__IM_ChallanIds.Length > 0)
                        {
                            // Example: "12, 15" gives the placeholders @ChallanId0,@ChallanId1,
                            // bound to "12" and "15" after Trim. Each id is passed as a parameter
                            // and never pasted into the SQL text.
                            string[] ChallanIdList = ObjInvoice.ChallanId__IM_ChallanIds.Split(',');
                            MySqlCommand cmdc = new MySqlCommand("", cn);
                            string ChallanParams = "";
                            for (int c = 0; c < ChallanIdList.Length; c++)
                            {
                                ChallanParams += (c > 0 ? "," : "") + "@ChallanId" + c;
                                cmdc.Parameters.AddWithValue("@ChallanId" + c, ChallanIdList[c].Trim());
                            }
                            string CHUpdate = "Update  challan_master set IM_Cleared ='F' where IM_Id IN ( " + ChallanParams + ")";
                            cmdc.CommandText = CHUpdate;
                            cmdc.ExecuteNonQuery();
                        }
                        // All stored lines of the invoice are deleted and every current line is
                        // inserted again, so removed lines disappear without a per-line
                        // comparison.
                        string Qry = "Delete from invoice_transaction where IT_Id=@Id";
                        MySqlCommand cmd = new MySqlCommand(Qry, cn);
                        cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd.ExecuteNonQuery();

                        Invoice ObjRInvoice = (Invoice)ObjInvoice;

                        for (int i = 0; i < ObjRInvoice.InvoiceItemDetail.Count; i++)
                        {
                            // Lines are marked New because their old rows were deleted just above.
                            ObjRInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjRInvoice.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;


                            ABM6_Item.Item objitem = new ABM6_Item.Item();
                            objitem.Id__IM_ItemId = Convert.ToInt64(ObjRInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objitem.SaleRate1__IM_SRate1 = ObjRInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                            objitem.HSNId__IM_HSNId = ObjRInvoice.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            lstItem.Add(objitem);



                            ObjAmiData = ObjRInvoice.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            ReturnValue = ObjAmiDL.Save(ObjAmiData);
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (ReturnValue == 1)
                            {
                                ReturnValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    // Edit updates customer-wise rates but does not call Update_Item_Rate_HSNCode,
                    // unlike New.
                    Update_CustomerWise_Item_Rate(ref lstItem, ObjInvoice);
                    // In Edit a missing VoucherreferenceSaveFlag key counts as "T", as in the New
                    // path, so the reference and voucher are posted again.
                    string VoucherRefSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (VoucherRefSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // The old reference and voucher rows of type "I" for this invoice are
                        // deleted before they are posted again with "New". The delete must come
                        // first.
                        Delete_FromReference(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Success.... Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Suceess.... Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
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

                    // The same challan rule as in New applies. The old stock rows are deleted
                    // before the stock is written again.
                    if (ObjInvoice.ChallanId__IM_ChallanIds == null || ObjInvoice.ChallanId__IM_ChallanIds.ToString() == "")
                    {
                        string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                        if (StockSaveFlag.ToString() == "T")
                        {
                            LogMessage = "Call Function Delete_Fromstock_master";
                            oGlobal.objLog.WriteLog(LogMessage);

                            Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "I");
                            LogMessage = "      Success.... Delete_Fromstock_master";
                            oGlobal.objLog.WriteLog(LogMessage);

                            LogMessage = "Call FunctionSave_InvoiceToStockMaster";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Invoice solve = (Invoice)ObjInvoice;
                            Save_InvoiceToStockMaster(ref solve, "New", true);
                            LogMessage = "      Suceess.... Save_InvoiceToStockMaster";
                            oGlobal.objLog.WriteLog(LogMessage);
                        }
                    }
                }
                #endregion
                #region Update Challan Clear Field

                // This runs after either branch when ReturnValue is positive. It passes the
                // challan ids and the invoice id, so a failed line save or an unknown SaveFlag
                // skips it.
                if (ReturnValue > 0)
                {
                    LogMessage = "Call Function UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    UpdateChallanClear(ObjInvoice.ChallanId__IM_ChallanIds, ReturnValue, "");
                    LogMessage = "      Success  UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);
                }

                #endregion
                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                LogMessage = "Return InvoiceId : " + ReturnValue.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                return ReturnValue;
            }
            catch (Exception ex)
            {
                // The message names the runtime class and this method, followed by the exception
                // text and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                // MessageBox.Show blocks until the user closes it, so the exception log is written
                // only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // 0 is the failure value the caller sees, the same as an unknown SaveFlag.
                return 0;
            }
        }

        #endregion

        #region Save_Sales Function

        /// <summary>
        /// Saves an invoice in the ZENVATEC form. It differs from Save_RSH in these ways. A line is
        /// stored only when it has meters or pieces. Order lines can be closed per line.
        /// Customer-wise rates are updated by size. The voucher includes charges. Stock and stock
        /// references are always rebuilt, with no challan check.
        /// </summary>
        public Int64 Save_ZENVATEC(BaseInvoice ObjInvoice)
        {
            try
            {
                // As in Save_RSH, this instance is replaced before any save.
                AmiData ObjAmiData = new AmiData();
                // Filled for every line, including lines that are not saved below.
                List<ABM6_Item.Item> lstItem = new List<ABM6_Item.Item>();
                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                // It follows the same rule as Save_RSH: 1 from a save becomes the invoice id, and
                // 0 means failure.
                Int64 ReturnValue = 0;
                #region SaveFlag == "New"
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The record id and invoice id are built exactly as in Save_RSH and must exist
                    // before the master save.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);



                    LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // The amount in words is recomputed from BillAmt before the master save.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    ReturnValue = ObjAmiDL.Save(ObjAmiData);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // A master result other than 1 ends the method here. The order clearing and
                    // stock reference steps at the end then do not run.
                    if (ReturnValue == 1)
                    {
                        ReturnValue = Convert.ToInt64(InvoiceId);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return ReturnValue;
                    }
                    if (ReturnValue > 0)
                    {
                        // The cast needs an Invoice at run time; otherwise the catch returns 0
                        // after the master row was saved.
                        Invoice ObjRInvoice = (Invoice)ObjInvoice;

                        for (int i = 0; i < ObjRInvoice.InvoiceItemDetail.Count; i++)
                        {


                            ObjRInvoice.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjRInvoice.InvoiceItemDetail[i].SaveFlag = "New";



                            ABM6_Item.Item objitem = new ABM6_Item.Item();
                            objitem.Id__IM_ItemId = Convert.ToInt64(ObjRInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objitem.SaleRate1__IM_SRate1 = ObjRInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                            objitem.HSNId__IM_HSNId = ObjRInvoice.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            // The item goes into lstItem even when the line itself is skipped
                            // below, so its rate and HSN still reach the item master update.
                            lstItem.Add(objitem);

                            ObjAmiData = ObjRInvoice.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            // A line with neither meters nor pieces is not saved. It can still
                            // close an order line further down.
                            if (ObjRInvoice.InvoiceItemDetail[i].Mtrs__IT_Mtrs > 0 || ObjRInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs > 0)
                            {
                                // When a line is skipped, ReturnValue keeps its previous value,
                                // the invoice id from the master or an earlier line. A skipped
                                // line therefore does not count as a failure.
                                ReturnValue = ObjAmiDL.Save(ObjAmiData);
                            }
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (ReturnValue == 1)
                            {
                                ReturnValue = Convert.ToInt64(InvoiceId);
                            }
                            // Order lines are closed only for lines taken from an order with zero
                            // pieces and Extra1 "T". Such a line is still saved above when it has
                            // meters.
                            if (ObjRInvoice.InvoiceItemDetail[i].OrderId__IT_OrderId > 0 && ObjRInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs == 0)
                            {
                                if (ObjRInvoice.InvoiceItemDetail[i].Extra1__IT_Extra1 == "T")
                                {
                                    // The order line is matched by order id, both item ids and
                                    // serial number, where the serial number comes from the line's
                                    // Flag field. All three flag columns are set to "T".
                                    string ClearOrder = "update  order_transaction  set IT_ManualCLeared = 'T',IT_Cleared = 'T',IT_Extra1 = 'T' ";
                                    ClearOrder = ClearOrder + "  where IT_Id=@OrderId and IT_ItemId = @ItemId";
                                    ClearOrder = ClearOrder + "  and IT_ItemId1 =@ItemId1 and IT_SrNo= @SrNo";
                                    // A connection is taken into the shared cn for each order line
                                    // that is closed.
                                    cn = objCmp.ConnectForReader();
                                    MySqlCommand cmdx = new MySqlCommand(ClearOrder, cn);
                                    cmdx.Parameters.AddWithValue("@OrderId", ObjRInvoice.InvoiceItemDetail[i].OrderId__IT_OrderId);
                                    cmdx.Parameters.AddWithValue("@ItemId", ObjRInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                    cmdx.Parameters.AddWithValue("@ItemId1", ObjRInvoice.InvoiceItemDetail[i].ItemId1__IT_ItemId1);
                                    cmdx.Parameters.AddWithValue("@SrNo", ObjRInvoice.InvoiceItemDetail[i].Flag__IT_Flag);
                                    // The number of rows changed is not checked, so a line with no
                                    // matching order row passes silently.
                                    cmdx.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // The same INI defaults as in Save_RSH apply: rates are on unless configured,
                    // and HSN codes only for tax type 10.
                    string UpdateitemmasterFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateItemRate", "T");
                    string UpdateHSNCodeMasterFlag = "F";
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        UpdateHSNCodeMasterFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");
                    }

                    if (UpdateitemmasterFlag == "T" || UpdateHSNCodeMasterFlag == "T")
                    {
                        Update_Item_Rate_HSNCode(ref lstItem, UpdateHSNCodeMasterFlag, UpdateitemmasterFlag);
                    }
                    // Customer-wise rates are updated by size from the invoice itself, not from
                    // lstItem.
                    Update_CustomerWise_Item_Rate_Size(ObjInvoice);
                    string VoucherRefSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (VoucherRefSaveFlag.ToString() == "T")
                    {
                        // Cash invoices get no reference entry.
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            LogMessage = "Call Function Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Save_InvoiceToreference(ref ObjInvoice, "New");
                            LogMessage = "      Success Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                        }

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // The voucher includes charges, and the INI flag decides whether it runs.
                        Save_InvoiceToVoucher_WithCharges(ref ObjInvoice, "New", true);
                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                    // Unlike Save_RSH there is no challan check; stock follows StockSaveFlag
                    // alone.
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Invoice solve = (Invoice)ObjInvoice;
                        Save_InvoiceToStockMaster(ref solve, "New", true);
                        LogMessage = "      Success Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                #endregion
                #region SaveFlag == "Edit"
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    // The master row is saved again with the invoice's existing Id.
                    ReturnValue = ObjAmiDL.Save(ObjAmiData);
                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    if (ReturnValue == 1)
                    {
                        // The returned id is the invoice's own Id.
                        ReturnValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                        
                    }
                    else
                    {
                        return ReturnValue;
                    }
                    if (ReturnValue > 0)
                    {
                        // The connection is taken only after the master save succeeded, and it is
                        // used for the line delete.
                        cn = objCmp.ConnectForReader();
                        // All stored lines are deleted, and every current line that has meters or
                        // pieces is inserted again. Lines with neither are thus dropped from the
                        // invoice on edit.
                        string Qry = "Delete from invoice_transaction where IT_Id=@Id";
                        MySqlCommand cmd = new MySqlCommand(Qry, cn);
                        cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd.ExecuteNonQuery();

                        Invoice ObjRInvoice = (Invoice)ObjInvoice;

                        for (int i = 0; i < ObjRInvoice.InvoiceItemDetail.Count; i++)
                        {
                            // Lines are marked New because their old rows were deleted above.
                            ObjRInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjRInvoice.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;


                            ABM6_Item.Item objitem = new ABM6_Item.Item();
                            objitem.Id__IM_ItemId = Convert.ToInt64(ObjRInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objitem.SaleRate1__IM_SRate1 = ObjRInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                            objitem.HSNId__IM_HSNId = ObjRInvoice.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            lstItem.Add(objitem);

                            ObjAmiData = ObjRInvoice.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (ObjRInvoice.InvoiceItemDetail[i].Mtrs__IT_Mtrs > 0 || ObjRInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs > 0)
                            {
                                // A skipped line leaves ReturnValue at the invoice id or at the
                                // last save result.
                                ReturnValue = ObjAmiDL.Save(ObjAmiData);
                            }
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (ReturnValue == 1)
                            {
                                ReturnValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                            // Order lines are closed on edit by the same rule as on a new save.
                            if (ObjRInvoice.InvoiceItemDetail[i].OrderId__IT_OrderId > 0 && ObjRInvoice.InvoiceItemDetail[i].Pcs__IT_Pcs == 0)
                            {
                                if (ObjRInvoice.InvoiceItemDetail[i].Extra1__IT_Extra1 == "T")
                                {
                                    string ClearOrder = "update  order_transaction  set IT_ManualCLeared = 'T',IT_Cleared = 'T',IT_Extra1 = 'T' ";
                                    ClearOrder = ClearOrder + "  where IT_Id=@OrderId and IT_ItemId = @ItemId";
                                    ClearOrder = ClearOrder + "  and IT_ItemId1 =@ItemId1 and IT_SrNo= @SrNo";
                                    cn = objCmp.ConnectForReader();
                                    MySqlCommand cmdx = new MySqlCommand(ClearOrder, cn);
                                    cmdx.Parameters.AddWithValue("@OrderId", ObjRInvoice.InvoiceItemDetail[i].OrderId__IT_OrderId);
                                    cmdx.Parameters.AddWithValue("@ItemId", ObjRInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                    cmdx.Parameters.AddWithValue("@ItemId1", ObjRInvoice.InvoiceItemDetail[i].ItemId1__IT_ItemId1);
                                    cmdx.Parameters.AddWithValue("@SrNo", ObjRInvoice.InvoiceItemDetail[i].Flag__IT_Flag);
                                    cmdx.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // Unlike Save_RSH, Edit here also updates item rates and HSN codes under the
                    // same flags.
                    string UpdateitemmasterFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateItemRate", "T");
                    string UpdateHSNCodeMasterFlag = "F";
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        UpdateHSNCodeMasterFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");
                    }

                    if (UpdateitemmasterFlag == "T" || UpdateHSNCodeMasterFlag == "T")
                    {
                        Update_Item_Rate_HSNCode(ref lstItem, UpdateHSNCodeMasterFlag, UpdateitemmasterFlag);
                    }
                    Update_CustomerWise_Item_Rate_Size(ObjInvoice);
                    // As in Save_RSH, a missing key in Edit counts as "T".
                    string VoucherRefSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (VoucherRefSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // Old reference and voucher rows of type "I" are deleted before they are
                        // posted again with "New".
                        Delete_FromReference(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Success.... Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Suceess.... Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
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
                        // The voucher is re-posted with charges, as in New.
                        Save_InvoiceToVoucher_WithCharges(ref ObjInvoice, "New", true);
                        LogMessage = "Success .... Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        // Stock references of the invoice are cleared with "Delete" before its
                        // stock rows are deleted and written again.
                        Clear_StockReference(ObjInvoice.Id__IM_Id, "Delete");


                        LogMessage = "Call Function Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Success.... Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call FunctionSave_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Invoice solve = (Invoice)ObjInvoice;
                        Save_InvoiceToStockMaster(ref solve, "New", true);
                        LogMessage = "      Suceess.... Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                #endregion

                #region Update Order Clear Field
                // A pending order is cleared only after a positive result and only for a positive
                // OrderId. The old order id and the customer id are passed along.
                if (ReturnValue > 0)
                {
                    if (ObjInvoice.OrderId__IM_OrderId.ToString() != "")
                    {
                        if (ObjInvoice.OrderId__IM_OrderId > 0)
                        {
                            Clear_PendingOrder_ZENVATEC(ObjInvoice.OrderId__IM_OrderId.ToString(), ObjInvoice.OldOrderId, ObjInvoice.CustomerId__IM_CustId);
                        }
                    }
                }
                // On Edit, stock references are cleared with "Delete" again here. This happens
                // even when StockSaveFlag is not "T" or ReturnValue is 0.
                if (ObjInvoice.SaveFlag == "Edit")
                {
                    Clear_StockReference(ObjInvoice.Id__IM_Id, "Delete");
                }

                // Stock references are rebuilt and then processed with an empty mode on every call
                // that reaches this point. That includes a SaveFlag other than "New" or "Edit",
                // and it does not depend on ReturnValue.
                Save_InvoiceToStockRefernceZENVATEC(ref ObjInvoice);
                Clear_StockReference(ObjInvoice.Id__IM_Id, "");
                #endregion

                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                LogMessage = "Return InvoiceId : " + ReturnValue.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                // This returns the invoice id, or the last non-1 line save result.
                return ReturnValue;
            }
            catch (Exception ex)
            {
                // The error message names the runtime class and this method, as in Save_RSH.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception returns 0 after the message box and the log entry; earlier writes
                // stay in place.
                return 0;
            }
        }

        #endregion
    }
}
