/*
 * Saves a sales invoice in three variants: the master row, its line items and, depending on
 * company INI settings, the linked reference, voucher and stock entries. The methods share the
 * partial class's fields LogMessage, InvoiceId, cn, ObjAmiDL and objCmp, and every step writes a
 * log line. Each method branches on SaveFlag. "New" allocates a record number and invoice id
 * before writing, while "Edit" rewrites the master, replaces every line, and deletes then rebuilds
 * the dependent entries. Save_WithCreditNote then stores credit-note references against the saved
 * id, and Save_Factory uses factory stock routines and clears linked challans.
 * Save_FactoryForInvoice writes only the master and the lines, and a caught exception makes any of
 * them return 0.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using MySql.Data.MySqlClient;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using System.Data.Common;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;

using LorraTor;
using ABM6_reference;
using ABM6_reference.DataLayer;
using ABM6_Voucher;

using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Saves the invoice as New or Edit, then hands a non-empty ObjreferenceLst to the
        /// credit-note reference routine with the resulting id and the invoice's record number. It
        /// returns the final lngId. That is 0 when SaveFlag is neither "New" nor "Edit", or when an
        /// exception is caught, and it is the master's non-positive result when a New master save
        /// fails.
        /// </summary>
        public long Save_WithCreditNote(BaseInvoice ObjInvoice, List<referenceM> ObjreferenceLst)
        {
            try
            {

                AmiData objAmi = new AmiData();
                // Collects one Item per invoice line, holding the item id, the line's rate and the
                // HSN id. The New branch uses it to update item rates and HSN codes in one call
                // after the line loop.
                List<ABM6_Item.Item> oILst = new List<ABM6_Item.Item>();



                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);


                // Holds the result of each ObjAmiDL.Save call in turn and is the value returned.
                // After the line loop it reflects the last line's save, or the master's save when
                // the invoice has no lines.
                long lngId = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    // The machine id is stamped only on new invoices. The Edit branch leaves
                    // whatever the object already carries.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;

                    LogMessage = "Call Function GetRecId()"; oGlobal.objLog.WriteLog(LogMessage);
                    // The record number is drawn per invoice type and year. It must be set before
                    // GetId, which builds the invoice id from the type and this record number.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    LogMessage = "      Succsess Function GetRecId()"; oGlobal.objLog.WriteLog(LogMessage);

                    // InvoiceId is a class field, not a local. The line ids and the mapping of a
                    // save result of 1 read it later, so it must be assigned before the master
                    // save.
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    LogMessage = "Call Function Check_Invoice_Duplication()"; oGlobal.objLog.WriteLog(LogMessage);
                    // The amount in words is regenerated from BillAmt on every save, so it follows
                    // the current total.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    // The master goes through the generic AmiData path. ObjAmiDL.Save acts on
                    // whatever object is assigned here: the master now, and each line later.
                    objAmi = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)"; oGlobal.objLog.WriteLog(LogMessage);
                    lngId = ObjAmiDL.Save(objAmi);
                    LogMessage = "      Success..... Save in Master(a)"; oGlobal.objLog.WriteLog(LogMessage);
                    // A save result of exactly 1 is replaced by the invoice id, so callers receive
                    // the id. For example, if Save returns 1 and InvoiceId holds 5012, lngId
                    // becomes 5012. Any other value passes through unchanged.
                    if (lngId == 1)
                    {
                        lngId = Convert.ToInt64(InvoiceId);
                    }
                    // Line items are only written when the master row saved. When it did not,
                    // the reference, voucher and stock steps below are skipped too.
                    if (lngId <= 0)
                    {
                        return lngId;
                    }
                    if (lngId > 0)
                    {
                        // The cast to the concrete Invoice exposes InvoiceItemDetail. A
                        // BaseInvoice of another concrete type throws InvalidCastException here,
                        // which lands in the catch and returns 0 after the master row is already
                        // written.
                        ABM6_Invoice.Defination.Invoice objInv = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        for (int j = 0; j < objInv.InvoiceItemDetail.Count; j++)
                        {
                            // Each line is tied to the new master by its id and flagged New, so
                            // the generic save treats it as an insert.
                            objInv.InvoiceItemDetail[j].Id__IT_Id = InvoiceId;
                            objInv.InvoiceItemDetail[j].SaveFlag = "New";

                            ABM6_Item.Item oI = new ABM6_Item.Item();
                            oI.Id__IM_ItemId = Convert.ToInt64(objInv.InvoiceItemDetail[j].ItemId__IT_ItemId);
                            oI.SaleRate1__IM_SRate1 = objInv.InvoiceItemDetail[j].Rate__IT_Rate;
                            oI.HSNId__IM_HSNId = objInv.InvoiceItemDetail[j].HSNId__IT_HSNId;
                            oILst.Add(oI);

                            objAmi = objInv.InvoiceItemDetail[j];
                            LogMessage = "Call Function Save in Transaction(a)"; oGlobal.objLog.WriteLog(LogMessage);
                            // Each line's save overwrites lngId, so a failing line is hidden if a
                            // later line succeeds. The rate, reference, voucher and stock steps
                            // below run whatever the lines returned.
                            lngId = ObjAmiDL.Save(objAmi);
                            LogMessage = "      Success....... Save in Transaction(a)"; oGlobal.objLog.WriteLog(LogMessage);
                            if (lngId == 1)
                            {
                                lngId = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }
                    // The key defaults to "T", so a missing UpdateItemRate key in the
                    // SalesInvoiceNew section still updates item rates.
                    string Update_Item_Rate = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateItemRate", "T");
                    string Update_HSN = "F";
                    // The HSN setting is read only for tax type id 10. For any other tax type,
                    // Update_HSN stays "F" whatever the INI holds.
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        Update_HSN = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");
                    }

                    // The update runs when either flag is "T". The item list built in the loop and
                    // both flags are passed along, so the callee sees which of the two updates is
                    // on.
                    if (Update_Item_Rate == "T" || Update_HSN == "T")
                    {
                        Update_Item_Rate_HSNCode(ref oILst, Update_HSN, Update_Item_Rate);
                    }
                    // In the New branch a missing VoucherreferenceSaveFlag counts as on ("T"). The
                    // Edit branch uses the same default, so new and edited invoices are posted
                    // alike.
                    string Reference = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (Reference.ToString() == "T")
                    {
                        // CashCredit is compared exactly with "Cash". Any other value, including
                        // different casing or an empty string, gets a reference entry. The voucher
                        // below is posted for cash and credit alike.
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            LogMessage = "Call Function Save_InvoiceToreference"; oGlobal.objLog.WriteLog(LogMessage);
                            Save_InvoiceToreference(ref ObjInvoice, "New");
                            LogMessage = "      Success Save_InvoiceToreference"; oGlobal.objLog.WriteLog(LogMessage);
                        }
                        LogMessage = "Call Function Save_InvoiceToVoucher"; oGlobal.objLog.WriteLog(LogMessage);
                        // The voucher is always posted with "New" mode and the "Sales" type,
                        // whether or not a reference entry was written.
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                        LogMessage = "      Success Save_InvoiceToVoucher"; oGlobal.objLog.WriteLog(LogMessage);
                    }
                    // The stock setting also defaults to "T", so stock rows are written unless the
                    // INI turns them off.
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Save_InvoiceToStockMaster"; oGlobal.objLog.WriteLog(LogMessage);
                        // The invoice is cast again because Save_InvoiceToStockMaster takes the
                        // concrete Invoice by ref.
                        ABM6_Invoice.Defination.Invoice objInv = (ABM6_Invoice.Defination.Invoice)(ObjInvoice);
                        Save_InvoiceToStockMaster(ref objInv, "New", true);
                        LogMessage = "      Success Save_InvoiceToStockMaster"; oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // The Edit branch allocates no new ids. Everything keys on the Id__IM_Id the
                    // object already carries.
                    LogMessage = "Call Function Save() in master"; oGlobal.objLog.WriteLog(LogMessage);
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objAmi = ObjInvoice;
                    lngId = ObjAmiDL.Save(objAmi);
                    LogMessage = "      Success To Save() in master"; oGlobal.objLog.WriteLog(LogMessage);
                    // A result of 1 maps to the existing invoice id, the same way as the InvoiceId
                    // mapping in the New branch.
                    if (lngId == 1)
                    {
                        lngId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    // Opens a reader connection into the shared cn field, and the line delete
                    // below runs on it. It is opened before the master result is checked.
                    cn = objCmp.ConnectForReader(0);
                    if (lngId > 0)
                    {
                        // When the master save succeeded, all stored lines for this invoice are
                        // deleted. Each current line is then reinserted as New, so lines added,
                        // changed or removed during the edit are all reflected.
                        string strDel = "Delete from invoice_transaction where IT_Id=@IT_Id";
                        MySqlCommand Cmd = new MySqlCommand(strDel, cn);
                        Cmd.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        Cmd.ExecuteNonQuery();

                        ABM6_Invoice.Defination.Invoice objInv = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        for (int j = 0; j < objInv.InvoiceItemDetail.Count; j++)
                        {
                            objInv.InvoiceItemDetail[j].SaveFlag = "New";
                            // Edited lines take their id from the master object rather than from
                            // the InvoiceId field, which this branch never sets.
                            objInv.InvoiceItemDetail[j].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            ABM6_Item.Item oI = new ABM6_Item.Item();
                            oI.Id__IM_ItemId = Convert.ToInt64(objInv.InvoiceItemDetail[j].ItemId__IT_ItemId);
                            oI.SaleRate1__IM_SRate1 = objInv.InvoiceItemDetail[j].Rate__IT_Rate;
                            oI.HSNId__IM_HSNId = objInv.InvoiceItemDetail[j].HSNId__IT_HSNId;
                            oILst.Add(oI);

                            objAmi = objInv.InvoiceItemDetail[j];
                            LogMessage = "Call Function Save() in Trasnsaction"; oGlobal.objLog.WriteLog(LogMessage);
                            lngId = ObjAmiDL.Save(objAmi);
                            LogMessage = "      Success....... Save() in Trasnsaction"; oGlobal.objLog.WriteLog(LogMessage);
                            if (lngId == 1)
                            {
                                lngId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    // The same default of "T" as the New branch applies, so edits are posted
                    // unless the key is "F" or another value.
                    string Reference = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (Reference.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_FromReference"; oGlobal.objLog.WriteLog(LogMessage);
                        // The reference and voucher rows for this invoice id, with type code "I",
                        // are removed first. The rebuilt entries saved with "New" then take their
                        // place.
                        Delete_FromReference(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Success.... Delete_FromReference"; oGlobal.objLog.WriteLog(LogMessage);
                        LogMessage = "Call Function Delete_FromVoucher"; oGlobal.objLog.WriteLog(LogMessage);
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Suceess.... Delete_FromVoucher"; oGlobal.objLog.WriteLog(LogMessage);
                        // If an invoice is changed from credit to cash, its old reference entry is
                        // still deleted above and no new one is written.
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            LogMessage = "Call Function Save_InvoiceToreference"; oGlobal.objLog.WriteLog(LogMessage);
                            Save_InvoiceToreference(ref ObjInvoice, "New");
                            LogMessage = "      Suceess.... Save_InvoiceToreference"; oGlobal.objLog.WriteLog(LogMessage);
                        }
                        LogMessage = "Call Function Save_InvoiceToVoucher"; oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                        LogMessage = "Success .... Save_InvoiceToVoucher"; oGlobal.objLog.WriteLog(LogMessage);
                    }
                    // Stock rows for the invoice are deleted with type "I" and rebuilt from the
                    // current lines, so quantities follow the edited invoice.
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_Fromstock_master"; oGlobal.objLog.WriteLog(LogMessage);
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Success.... Delete_Fromstock_master"; oGlobal.objLog.WriteLog(LogMessage);
                        LogMessage = "Call FunctionSave_InvoiceToStockMaster"; oGlobal.objLog.WriteLog(LogMessage);
                        ABM6_Invoice.Defination.Invoice objInv = (ABM6_Invoice.Defination.Invoice)(ObjInvoice);
                        Save_InvoiceToStockMaster(ref objInv, "New", true);
                        LogMessage = "      Suceess.... Save_InvoiceToStockMaster"; oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // The end log runs for any SaveFlag. With a flag other than "New" or "Edit",
                // neither branch runs and lngId stays 0.
                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                LogMessage = "Return InvoiceId : " + lngId.ToString();
                oGlobal.objLog.WriteLog(LogMessage);


                // Credit-note references are saved after the invoice, using its final lngId and
                // record number. On Edit, RecordId__IM_RecId is whatever the object carried in. A
                // failed New master returned earlier, so it never reaches this point. A null list
                // throws here after the invoice writes, and the catch returns 0.
                if (ObjreferenceLst.Count > 0)
                {
                    // The list is passed by ref, so the callee can change the caller's list
                    // reference.
                    Save_Reference_Master_Transaction_CreditNote(ref ObjreferenceLst, lngId, ObjInvoice.RecordId__IM_RecId);
                }

                return lngId;
            }
            catch (Exception ex)
            {
                // The message names the class and method. It is shown in a modal MessageBox and
                // written to the exception log, then control falls through to return 0. This
                // method does not undo any master, line, voucher or stock writes made before the
                // failure.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            return 0;
        }

        /// <summary>
        /// Follows the same master and line flow as Save_WithCreditNote but uses the factory stock
        /// routines and skips the item rate and HSN update. Once the save reports a positive
        /// result, it clears the invoice's challans. It returns lngId on success and 0 on a caught
        /// exception or an unrecognised SaveFlag.
        /// </summary>
        public long Save_Factory(BaseInvoice ObjInvoice)
        {
            try
            {


                AmiData objAmi = new AmiData();
                List<ABM6_Item.Item> oILst = new List<ABM6_Item.Item>();


                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                long lngId = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    // As in the other save paths, only a new invoice gets the current machine id.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;

                    LogMessage = "Call Function GetRecId()"; oGlobal.objLog.WriteLog(LogMessage);
                    // The record number per type and year must come first, because GetId derives
                    // the invoice id from it.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    LogMessage = "      Succsess Function GetRecId()"; oGlobal.objLog.WriteLog(LogMessage);

                    // Assigns the shared InvoiceId field, which the line ids, the mapping of a
                    // result of 1 and the challan clearing below all read.
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    LogMessage = "Call Function Check_Invoice_Duplication()"; oGlobal.objLog.WriteLog(LogMessage);
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objAmi = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)"; oGlobal.objLog.WriteLog(LogMessage);
                    lngId = ObjAmiDL.Save(objAmi);
                    LogMessage = "      Success..... Save in Master(a)"; oGlobal.objLog.WriteLog(LogMessage);
                    // A master save returning 1 is turned into the invoice id. Other results,
                    // including 0, are kept as they are.
                    if (lngId == 1)
                    {
                        lngId = Convert.ToInt64(InvoiceId);
                    }
                    // An unsaved master row skips the lines, reference, voucher and stock steps.
                    if (lngId <= 0)
                    {
                        return lngId;
                    }
                    if (lngId > 0)
                    {
                        ABM6_Invoice.Defination.Invoice objInv = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        for (int j = 0; j < objInv.InvoiceItemDetail.Count; j++)
                        {
                            // Each line is bound to the new invoice id and marked New so the
                            // generic save inserts it.
                            objInv.InvoiceItemDetail[j].Id__IT_Id = InvoiceId;
                            objInv.InvoiceItemDetail[j].SaveFlag = "New";

                            ABM6_Item.Item oI = new ABM6_Item.Item();
                            oI.Id__IM_ItemId = Convert.ToInt64(objInv.InvoiceItemDetail[j].ItemId__IT_ItemId);
                            oI.SaleRate1__IM_SRate1 = objInv.InvoiceItemDetail[j].Rate__IT_Rate;
                            oI.HSNId__IM_HSNId = objInv.InvoiceItemDetail[j].HSNId__IT_HSNId;
                            oILst.Add(oI);

                            objAmi = objInv.InvoiceItemDetail[j];
                            LogMessage = "Call Function Save in Transaction(a)"; oGlobal.objLog.WriteLog(LogMessage);
                            // The last line's result ends up in lngId, and the challan-clearing
                            // check below tests that value.
                            lngId = ObjAmiDL.Save(objAmi);
                            LogMessage = "      Success....... Save in Transaction(a)"; oGlobal.objLog.WriteLog(LogMessage);
                            if (lngId == 1)
                            {
                                lngId = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }
                    // Same setting rules as the non-factory save: on by default for New and Edit.
                    string Reference = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (Reference.ToString() == "T")
                    {
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            LogMessage = "Call Function Save_InvoiceToreference"; oGlobal.objLog.WriteLog(LogMessage);
                            Save_InvoiceToreference(ref ObjInvoice, "New");
                            LogMessage = "      Success Save_InvoiceToreference"; oGlobal.objLog.WriteLog(LogMessage);
                        }
                        LogMessage = "Call Function Save_InvoiceToVoucher"; oGlobal.objLog.WriteLog(LogMessage);
                        // The voucher is posted as "Sales" for both cash and credit invoices. Only
                        // the reference entry depends on CashCredit.
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                        LogMessage = "      Success Save_InvoiceToVoucher"; oGlobal.objLog.WriteLog(LogMessage);
                    }
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Save_InvoiceToStockMaster"; oGlobal.objLog.WriteLog(LogMessage);

                        // The factory stock write takes the BaseInvoice directly by ref, so no
                        // cast to Invoice is needed here.
                        Save_InvoiceToStockMasterForFactory(ref ObjInvoice, "New");
                        LogMessage = "      Success Save_InvoiceToStockMaster"; oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    LogMessage = "Call Function Save() in master"; oGlobal.objLog.WriteLog(LogMessage);
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objAmi = ObjInvoice;
                    // The edited master is saved under its existing id, with no new record number
                    // drawn.
                    lngId = ObjAmiDL.Save(objAmi);
                    LogMessage = "      Success To Save() in master"; oGlobal.objLog.WriteLog(LogMessage);
                    if (lngId == 1)
                    {
                        lngId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    // Loads the shared connection field for the line delete, before checking
                    // whether the master save succeeded.
                    cn = objCmp.ConnectForReader(0);
                    if (lngId > 0)
                    {
                        // Replaces the whole line set: every stored row for this id is deleted,
                        // then each current line is inserted again as New.
                        string strDel = "Delete from invoice_transaction where IT_Id=@IT_Id";
                        MySqlCommand Cmd = new MySqlCommand(strDel, cn);
                        Cmd.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        Cmd.ExecuteNonQuery();

                        ABM6_Invoice.Defination.Invoice objInv = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        for (int j = 0; j < objInv.InvoiceItemDetail.Count; j++)
                        {
                            objInv.InvoiceItemDetail[j].SaveFlag = "New";
                            // The master's Id__IM_Id links each edited line, because InvoiceId is
                            // not assigned in this branch.
                            objInv.InvoiceItemDetail[j].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            ABM6_Item.Item oI = new ABM6_Item.Item();
                            oI.Id__IM_ItemId = Convert.ToInt64(objInv.InvoiceItemDetail[j].ItemId__IT_ItemId);
                            oI.SaleRate1__IM_SRate1 = objInv.InvoiceItemDetail[j].Rate__IT_Rate;
                            oI.HSNId__IM_HSNId = objInv.InvoiceItemDetail[j].HSNId__IT_HSNId;
                            oILst.Add(oI);

                            objAmi = objInv.InvoiceItemDetail[j];
                            LogMessage = "Call Function Save() in Trasnsaction"; oGlobal.objLog.WriteLog(LogMessage);
                            lngId = ObjAmiDL.Save(objAmi);
                            LogMessage = "      Success....... Save() in Trasnsaction"; oGlobal.objLog.WriteLog(LogMessage);
                            if (lngId == 1)
                            {
                                lngId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    string Reference = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (Reference.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_FromReference"; oGlobal.objLog.WriteLog(LogMessage);
                        // The existing reference and voucher rows of type "I" are removed before
                        // being rebuilt, so the edited totals take their place.
                        Delete_FromReference(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Success.... Delete_FromReference"; oGlobal.objLog.WriteLog(LogMessage);
                        LogMessage = "Call Function Delete_FromVoucher"; oGlobal.objLog.WriteLog(LogMessage);
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Suceess.... Delete_FromVoucher"; oGlobal.objLog.WriteLog(LogMessage);
                        // Only non-cash invoices get a reference entry rebuilt after the delete.
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            LogMessage = "Call Function Save_InvoiceToreference"; oGlobal.objLog.WriteLog(LogMessage);
                            Save_InvoiceToreference(ref ObjInvoice, "New");
                            LogMessage = "      Suceess.... Save_InvoiceToreference"; oGlobal.objLog.WriteLog(LogMessage);
                        }
                        LogMessage = "Call Function Save_InvoiceToVoucher"; oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                        LogMessage = "Success .... Save_InvoiceToVoucher"; oGlobal.objLog.WriteLog(LogMessage);
                    }
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_Fromstock_master"; oGlobal.objLog.WriteLog(LogMessage);
                        // The factory delete takes "'I','B'" as one pre-quoted string covering two
                        // type codes. The non-factory edit passes "I" alone.
                        Delete_Fromstock_masterForFactory(ObjInvoice.Id__IM_Id, "'I','B'");
                        LogMessage = "      Success.... Delete_Fromstock_master"; oGlobal.objLog.WriteLog(LogMessage);
                        LogMessage = "Call FunctionSave_InvoiceToStockMaster"; oGlobal.objLog.WriteLog(LogMessage);

                        // Stock is rebuilt through the factory routine from the invoice as it now
                        // stands.
                        Save_InvoiceToStockMasterForFactory(ref ObjInvoice, "New");
                        LogMessage = "      Suceess.... Save_InvoiceToStockMaster"; oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // Runs after either branch whenever lngId is positive, which after the line loop
                // means the last line's result. It passes the challan ids stored on the invoice
                // together with the InvoiceId field.
                if (lngId > 0)
                {
                    LogMessage = "Call Function UpdateChallanClear()"; oGlobal.objLog.WriteLog(LogMessage);

                    UpdateChallanClear(ObjInvoice.ChallanId__IM_ChallanIds, InvoiceId, "");
                    LogMessage = "      Success  UpdateChallanClear()"; oGlobal.objLog.WriteLog(LogMessage);
                }
                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                LogMessage = "Return InvoiceId : " + lngId.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                // The returned value is the invoice id, a raw save result, or 0 when the flag
                // matched neither branch.
                return lngId;
            }
            catch (Exception ex)
            {
                // Reports the failure in a MessageBox and the exception log, then returns 0. Rows
                // written before the exception are not undone by this method.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            return 0;
        }

        /// <summary>
        /// Writes only the invoice master and its lines. It reads no INI settings and writes no
        /// reference, voucher, stock or challan entries. A failed New master save skips the lines
        /// and returns the master's result, and any other SaveFlag returns 0.
        /// </summary>
        public long Save_FactoryForInvoice(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objAmi = new AmiData();
                List<ABM6_Item.Item> oILst = new List<ABM6_Item.Item>();


                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                long lngId = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    // The machine id is set only when creating a new invoice.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;

                    LogMessage = "Call Function GetRecId()"; oGlobal.objLog.WriteLog(LogMessage);
                    // The record number must be set before GetId, which reads it to build the
                    // invoice id.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    LogMessage = "      Succsess Function GetRecId()"; oGlobal.objLog.WriteLog(LogMessage);

                    // Assigns the shared InvoiceId field used for the line ids and for mapping a
                    // save result of 1.
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    LogMessage = "Call Function Check_Invoice_Duplication()"; oGlobal.objLog.WriteLog(LogMessage);
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objAmi = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)"; oGlobal.objLog.WriteLog(LogMessage);
                    lngId = ObjAmiDL.Save(objAmi);
                    LogMessage = "      Success..... Save in Master(a)"; oGlobal.objLog.WriteLog(LogMessage);
                    // Maps a save result of 1 to the invoice id so the caller gets the id back.
                    if (lngId == 1)
                    {
                        lngId = Convert.ToInt64(InvoiceId);
                    }
                    // There is no early return in this method. When the master save fails, this
                    // guard alone skips the lines and the failing value is returned.
                    if (lngId > 0)
                    {
                        ABM6_Invoice.Defination.Invoice objInv = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        for (int j = 0; j < objInv.InvoiceItemDetail.Count; j++)
                        {
                            // Lines take the new invoice id and the New flag so they are inserted
                            // under this master.
                            objInv.InvoiceItemDetail[j].Id__IT_Id = InvoiceId;
                            objInv.InvoiceItemDetail[j].SaveFlag = "New";

                            ABM6_Item.Item oI = new ABM6_Item.Item();
                            oI.Id__IM_ItemId = Convert.ToInt64(objInv.InvoiceItemDetail[j].ItemId__IT_ItemId);
                            oI.SaleRate1__IM_SRate1 = objInv.InvoiceItemDetail[j].Rate__IT_Rate;
                            oI.HSNId__IM_HSNId = objInv.InvoiceItemDetail[j].HSNId__IT_HSNId;
                            oILst.Add(oI);

                            objAmi = objInv.InvoiceItemDetail[j];
                            LogMessage = "Call Function Save in Transaction(a)"; oGlobal.objLog.WriteLog(LogMessage);
                            // Each line's result replaces lngId, so the method returns the last
                            // line's outcome, or the master's when there are no lines.
                            lngId = ObjAmiDL.Save(objAmi);
                            LogMessage = "      Success....... Save in Transaction(a)"; oGlobal.objLog.WriteLog(LogMessage);
                            if (lngId == 1)
                            {
                                lngId = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    LogMessage = "Call Function Save() in master"; oGlobal.objLog.WriteLog(LogMessage);
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objAmi = ObjInvoice;
                    // The master is resaved under its existing Id__IM_Id, and no new ids are drawn
                    // on edit.
                    lngId = ObjAmiDL.Save(objAmi);
                    LogMessage = "      Success To Save() in master"; oGlobal.objLog.WriteLog(LogMessage);
                    if (lngId == 1)
                    {
                        lngId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    // Fills the shared cn field with a reader connection for the line delete
                    // below.
                    cn = objCmp.ConnectForReader(0);
                    if (lngId > 0)
                    {
                        // When the master saved, all stored lines are deleted and each current
                        // line is reinserted, so the stored set matches the edit exactly.
                        string strDel = "Delete from invoice_transaction where IT_Id=@IT_Id";
                        MySqlCommand Cmd = new MySqlCommand(strDel, cn);
                        Cmd.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        Cmd.ExecuteNonQuery();

                        ABM6_Invoice.Defination.Invoice objInv = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        for (int j = 0; j < objInv.InvoiceItemDetail.Count; j++)
                        {
                            objInv.InvoiceItemDetail[j].SaveFlag = "New";
                            // The edited lines are linked through the master's own id, not through
                            // the InvoiceId field.
                            objInv.InvoiceItemDetail[j].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            ABM6_Item.Item oI = new ABM6_Item.Item();
                            oI.Id__IM_ItemId = Convert.ToInt64(objInv.InvoiceItemDetail[j].ItemId__IT_ItemId);
                            oI.SaleRate1__IM_SRate1 = objInv.InvoiceItemDetail[j].Rate__IT_Rate;
                            oI.HSNId__IM_HSNId = objInv.InvoiceItemDetail[j].HSNId__IT_HSNId;
                            oILst.Add(oI);

                            objAmi = objInv.InvoiceItemDetail[j];
                            LogMessage = "Call Function Save() in Trasnsaction"; oGlobal.objLog.WriteLog(LogMessage);
                            lngId = ObjAmiDL.Save(objAmi);
                            LogMessage = "      Success....... Save() in Trasnsaction"; oGlobal.objLog.WriteLog(LogMessage);
                            if (lngId == 1)
                            {
                                lngId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    
                }
                
                // Returns the invoice id, a raw save result, or 0 when SaveFlag matched neither
                // "New" nor "Edit".
                return lngId;
            }
            catch (Exception ex)
            {
                // Shows and logs the exception with the class and method name, then returns 0.
                // Writes made before the failure are left in place.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            return 0;
        }
    }
}
