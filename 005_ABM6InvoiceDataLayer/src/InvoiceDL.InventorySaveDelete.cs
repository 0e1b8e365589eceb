/*
 * Saves and deletes sales invoices and sales returns together with their line items, stock
 * postings and account postings. Each save method branches on SaveFlag: "New" assigns a record
 * number and id before writing, while "Edit" rewrites the stored invoice. Both then replace the
 * line rows and, if the company INI settings allow, repost voucher, reference and stock rows. The
 * delete methods remove the master, line, voucher and reference rows for an id. They then
 * recompute opening and closing balances for each affected item and account. All methods share the
 * class fields cn, InvoiceId, LogMessage, ObjAmiDL, objCmp and oGlobal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using System.Reflection;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Saves a sales invoice and returns its id on success, or 0 if an exception was caught.
        /// The value comes from the last ObjAmiDL.Save call: a return of 1 is mapped to the invoice
        /// id, and any other value passes through unchanged. SaveFlag values other than "New" or
        /// "Edit" skip both branches and return 0. The INI flags are read under the
        /// "SalesInvoiceNew" section.
        /// </summary>
        public long Save_Inventory(BaseInvoice ObjInvoice)
        {
            try
            {
                LorraTor.AmiData oData = new LorraTor.AmiData();

                List<ABM6_Item.Item> listItem = new List<ABM6_Item.Item>();

                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                long result = 0; int i = 0;

                // A new invoice gets its identity here, before anything is written, because the
                // line rows and the later postings all key on Id__IM_Id.
                if (ObjInvoice.SaveFlag == "New")
                {
                    // Tags the record with the machine id held in oGlobal.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;

                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // The record number is drawn per invoice type and year, so each type and year
                    // keeps its own sequence.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);

                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // InvoiceId is a class field, not a local, and the line loop below reads it.
                    // It must be set here, before the master save, and nothing may change it until
                    // the lines are written.
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);


                    LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // The amount in words is recomputed from BillAmt on every save, so it always
                    // follows the amount being stored.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    oData = ObjInvoice;

                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // The master record is saved through the generic AmiData save. The invoice
                    // object is passed as its AmiData base.
                    result = ObjAmiDL.Save(oData);

                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // A result of 1 is turned into the invoice id so callers get a usable id
                    // rather than a success count. For example, with InvoiceId 2150 a result of 1
                    // becomes 2150, while a result of 0 stays 0 and the line save is skipped.
                    if (result == 1)
                    {
                        result = Convert.ToInt64(InvoiceId);
                    }

                    // Line items are written only if the master save produced a positive result.
                    if (result > 0)
                    {



                        // The cast succeeds only when the BaseInvoice passed in is actually a
                        // Defination.Invoice. Otherwise the InvalidCastException is caught below
                        // and 0 is returned.
                        ABM6_Invoice.Defination.Invoice cm = (ABM6_Invoice.Defination.Invoice)ObjInvoice;

                        // Any existing line rows for this id are removed first, so the inserts
                        // below leave exactly one set of lines. This uses the shared cn as it
                        // stands; the New path does not reopen it, so cn must already be
                        // connected.
                        string sqldel = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand cmddel = new MySqlCommand(sqldel, cn);
                        cmddel.ExecuteNonQuery();

                        // Each line is linked to the master by IT_Id and forced to "New" so it is
                        // inserted rather than updated. The variable result is overwritten on
                        // every pass, so with three lines the method's final value reflects the
                        // third line's save. With no lines, it stays at the master result.
                        for (i = 0; i < cm.InvoiceItemDetail.Count; i++)
                        {


                            cm.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;

                            cm.InvoiceItemDetail[i].SaveFlag = "New";

                            // A copy of the item id, sale rate and HSN id is gathered into
                            // listItem for each line.
                            ABM6_Item.Item tmpItem = new ABM6_Item.Item();
                            tmpItem.Id__IM_ItemId = Convert.ToInt64(cm.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            tmpItem.SaleRate1__IM_SRate1 = cm.InvoiceItemDetail[i].Rate__IT_Rate;
                            tmpItem.HSNId__IM_HSNId = cm.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            listItem.Add(tmpItem);

                            oData = cm.InvoiceItemDetail[i];

                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            result = ObjAmiDL.Save(oData);

                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (result == 1)
                            {
                                result = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }

                    // A missing INI key defaults to "T", so voucher and reference posting is on
                    // unless the company file sets it otherwise. This block runs whatever result
                    // the saves returned.
                    string Sales_status = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (Sales_status.ToString() == "T")
                    {
                        // Only non-cash invoices get a reference row. The comparison is exact and
                        // case-sensitive, so "cash" still counts as non-cash.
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

                        // Voucher posting runs for every invoice, cash or not, and is always
                        // called in "New" mode.
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");

                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }

                    // Stock posting is also on by default when the StockSaveFlag key is absent.
                    string stock_status = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (stock_status.ToString() == "T")
                    {
                        // The stock rows for this id and prefix are deleted before they are saved
                        // again, so repeated saves of the same id do not stack stock movements.
                        Delete_Fromstock_master_Inventory(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix, "");

                        LogMessage = "Call Function Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);

                        Save_InvoiceToStockMaster_Inventory(ref ObjInvoice, "New", false);

                        LogMessage = "      Success Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {


                    // The Edit path keeps the existing Id__IM_Id and record number and overwrites
                    // the master in place.
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);

                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    oData = ObjInvoice;

                    result = ObjAmiDL.Save(oData);

                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // As in the New path, a result of 1 is mapped to the invoice id, here the
                    // existing Id__IM_Id.
                    if (result == 1)
                    {
                        result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    // This is called while the old line rows still exist, before they are deleted
                    // below. Moving it after the delete would hand it an invoice with no stored
                    // lines.
                    UpdateStock_Clear_BeforeSave(ObjInvoice.Id__IM_Id);

                    // The shared connection is reopened here, and the delete command below uses
                    // it.
                    cn = objCmp.ConnectForReader(0);
                    if (result > 0)
                    {
                        // The old lines are removed and the current lines reinserted as "New", so
                        // an edit that drops a line also removes its stored row.
                        string sqldel = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id ;
                        MySqlCommand cmddel = new MySqlCommand(sqldel, cn);
                        cmddel.ExecuteNonQuery();


                        ABM6_Invoice.Defination.Invoice cm = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        for (i = 0; i < cm.InvoiceItemDetail.Count; i++)
                        {




                            cm.InvoiceItemDetail[i].SaveFlag = "New";
                            cm.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            ABM6_Item.Item tmpItem = new ABM6_Item.Item();
                            tmpItem.Id__IM_ItemId = Convert.ToInt64(cm.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            tmpItem.SaleRate1__IM_SRate1 = cm.InvoiceItemDetail[i].Rate__IT_Rate;
                            tmpItem.HSNId__IM_HSNId = cm.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            listItem.Add(tmpItem);

                            oData = cm.InvoiceItemDetail[i];


                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);

                            result = ObjAmiDL.Save(oData);

                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (result == 1)
                            {
                                result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }

                    // As in the new path, a missing key defaults to "T", so the edit path reposts
                    // references and vouchers.
                    string Sales_status = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (Sales_status.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        // The old reference and voucher rows of type "I" are deleted before they
                        // are reposted. Reposting alone would otherwise leave the previous
                        // postings beside the new ones.
                        Delete_FromReference(ObjInvoice.Id__IM_Id, "I");

                        LogMessage = "      Success.... Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);




                        LogMessage = "Call Function Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        Delete_FromVoucher(ObjInvoice.Id__IM_Id, "I");

                        LogMessage = "      Suceess.... Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);



                        // If an invoice is edited from credit to cash, its old reference was
                        // deleted above and no new one is written here.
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

                    string stock_status = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (stock_status.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);

                        // The stock rows are deleted by Edit_Prefix, not Prefix. This targets rows
                        // filed under the prefix held in Edit_Prefix before the invoice is
                        // reposted under its current prefix.
                        Delete_Fromstock_master_Inventory(ObjInvoice.Id__IM_Id, ObjInvoice.Edit_Prefix, "");

                        LogMessage = "      Success.... Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);


                        LogMessage = "Call FunctionSave_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);


                        Save_InvoiceToStockMaster_Inventory(ref ObjInvoice, "New", false);

                        LogMessage = "      Suceess.... Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }

                }

                // The stock clearing update runs only when the final result is positive. It gets
                // the whole invoice object after all postings above.
                if (result > 0)
                {
                    LogMessage = "Call Function UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    UpdateStock_Clear(ObjInvoice);

                    LogMessage = "      Success  UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);

                }

                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                LogMessage = "Return InvoiceId : " + result.ToString();
                oGlobal.objLog.WriteLog(LogMessage);


                // This is the invoice id on success, or the raw value of the last save when that
                // was neither 1 nor positive.
                return result;
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box and logged, and 0 is returned. Writes
                // made before the failure are not undone here, so master or line rows may already
                // exist when the caller sees 0.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Saves a sales return, following the same New and Edit shape as Save_Inventory. Stock
        /// goes through the _Return posting method and vouchers through
        /// Save_SalesReturnToVoucher_WithCharges. No reference rows are written, and a cash or
        /// credit check is never made. It returns the id on success, or 0 if an exception was
        /// caught.
        /// </summary>
        public long Save_Inventory_Return(BaseInvoice ObjInvoice)
        {
            try
            {
                LorraTor.AmiData oData = new LorraTor.AmiData();

                List<ABM6_Item.Item> listItem = new List<ABM6_Item.Item>();

                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                long result = 0; int i = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;

                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);

                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);


                    LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    oData = ObjInvoice;

                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    result = ObjAmiDL.Save(oData);

                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    if (result == 1)
                    {
                        result = Convert.ToInt64(InvoiceId);
                    }

                    // In the New path, the return's lines are inserted without first deleting rows
                    // for the id. This relies on the id just issued having none.
                    if (result > 0)
                    {
                        ABM6_Invoice.Defination.Invoice cm = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        for (i = 0; i < cm.InvoiceItemDetail.Count; i++)
                        {
                            cm.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;

                            cm.InvoiceItemDetail[i].SaveFlag = "New";

                            oData = cm.InvoiceItemDetail[i];

                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            result = ObjAmiDL.Save(oData);

                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (result == 1)
                            {
                                result = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }


                    // Here stock is posted before vouchers, unlike Save_Inventory, and no stock
                    // rows are deleted first in the New path.
                    string stock_status = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (stock_status.ToString() == "T")
                    {

                        LogMessage = "Call Function Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);

                        Save_InvoiceToStockMaster_Inventory_Return(ref ObjInvoice, "New", false);

                        LogMessage = "      Success Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }

                    string Sales_status = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (Sales_status.ToString() == "T")
                    {
                        // The return's voucher posting has its own method and is always called in
                        // "New" mode with the third argument true.
                        Save_SalesReturnToVoucher_WithCharges(ref ObjInvoice, "New", true);
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);

                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    oData = ObjInvoice;

                    result = ObjAmiDL.Save(oData);

                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);

                    if (result == 1)
                    {
                        result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    // This is the return counterpart of the pre-save stock clearing. It also runs
                    // before the old lines are deleted.
                    UpdateStock_Clear_BeforeSave_Return(ObjInvoice.Id__IM_Id);

                    // The shared connection is reopened before the line delete, as in
                    // Save_Inventory's edit path.
                    cn = objCmp.ConnectForReader(0);
                    if (result > 0)
                    {
                        string sqldel = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand cmddel = new MySqlCommand(sqldel, cn);
                        cmddel.ExecuteNonQuery();


                        ABM6_Invoice.Defination.Invoice cm = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        for (i = 0; i < cm.InvoiceItemDetail.Count; i++)
                        {
                            cm.InvoiceItemDetail[i].SaveFlag = "New";
                            cm.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            ABM6_Item.Item tmpItem = new ABM6_Item.Item();
                            tmpItem.Id__IM_ItemId = Convert.ToInt64(cm.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            tmpItem.SaleRate1__IM_SRate1 = cm.InvoiceItemDetail[i].Rate__IT_Rate;
                            tmpItem.HSNId__IM_HSNId = cm.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            listItem.Add(tmpItem);

                            oData = cm.InvoiceItemDetail[i];


                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);

                            result = ObjAmiDL.Save(oData);

                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (result == 1)
                            {
                                result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }


                    string stock_status = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (stock_status.ToString() == "T")
                    {

                        LogMessage = "Call Function Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);

                        // The stock delete passes "SR" as its third argument, where Save_Inventory
                        // passes an empty string, so it is applied to the return's stock rows.
                        Delete_Fromstock_master_Inventory(ObjInvoice.Id__IM_Id, ObjInvoice.Edit_Prefix, "SR");

                        LogMessage = "      Success.... Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);


                        LogMessage = "Call FunctionSave_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);


                        Save_InvoiceToStockMaster_Inventory_Return(ref ObjInvoice, "New", false);

                        LogMessage = "      Suceess.... Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }

                    string Sales_status = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (Sales_status.ToString() == "T")
                    {
                        // The old vouchers are removed with type "SR" and then reposted.
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id, "SR");

                        Save_SalesReturnToVoucher_WithCharges(ref ObjInvoice, "New", true);
                    }

                }

                // The stock clearing update runs only on a positive final result. This path writes
                // no end-of-save log lines.
                if (result > 0)
                {
                    LogMessage = "Call Function UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    UpdateStock_Clear_Return(ObjInvoice);

                    LogMessage = "      Success  UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);
                }

                // This gives the id on success, or the last save's raw value.
                return result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Deletes a sales invoice and everything posted from it, then recomputes the balances it
        /// touched. It returns 0 both on success and after a caught exception, so the return value
        /// cannot tell them apart. Every statement opens a fresh connection through
        /// objCmp.ConnectForReader(0) into the shared cn.
        /// </summary>
        public int DeleteInvoice_Inventory(long Id)
        {
            try
            {
                // Stock clearing is called first, while the master and line rows still exist.
                UpdateStock_Clear_BeforeSave(Id);
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd1 = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id, cn);

                cmd1.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd2 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id, cn);
                cmd2.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                // The account ids of the invoice's vouchers are read before the vouchers are
                // deleted, because the account recalculation at the end needs them. One entry is
                // stored per voucher row, so an account posted twice is recalculated twice.
                string srt = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                MySqlCommand cmd = new MySqlCommand(srt, cn);

                string[] AccountId = new string[10];
                MySqlDataReader dr = cmd.ExecuteReader();
                int i = 0;
                while (dr.Read())
                {
                    long V_acc = Convert.ToInt64(dr["V_AccId"].ToString());
                    // The array starts with 10 slots and doubles when full. For example, an 11th
                    // voucher row finds i equal to 10, the array grows to 20, and the row goes
                    // into slot 10.
                    if (i == AccountId.Length) Array.Resize(ref AccountId, AccountId.Length * 2);
                    AccountId[i] = V_acc.ToString();
                    i = i + 1;
                }
                dr.Close();

                cn = objCmp.ConnectForReader(0);
                // Voucher and reference rows of type "I" for this id are removed after their
                // account ids have been captured.
                MySqlCommand cmddel = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);


                cmddel.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmddel1 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);


                cmddel1.ExecuteNonQuery();

                // This follows the same StockSaveFlag default as the save path: stock is handled
                // unless the INI sets it to something other than "T".
                string stock_status = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                if (stock_status.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    // The affected item ids are read, one row per item, before the stock rows are
                    // deleted, so they are still known afterwards.
                    string sql1 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'I'  group by S_ItemId  ";
                    MySqlDataAdapter da1 = new MySqlDataAdapter(sql1, cn);
                    DataTable dt1 = new DataTable();
                    da1.Fill(dt1);


                    cn = objCmp.ConnectForReader(0);
                    // Only the outgoing stock rows, those with sign '-', are deleted for this
                    // invoice.
                    MySqlCommand cmddelprocess = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType = 'I' and S_QtySign = '-'", cn);
                    cmddelprocess.ExecuteNonQuery();
                    i = 0;

                    // Opening and closing stock is recomputed once for each item that had stock
                    // rows for the invoice.
                    for (i = 0; i < dt1.Rows.Count; i++)
                    {
                        long Item_Id = long.Parse(dt1.Rows[i]["S_ItemId"].ToString());
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(Item_Id, objCmp, oGlobal, ObjAmiDL);
                    }
                }


                // The loop stops at the first empty slot. With 11 ids in a 20-slot array, indexes
                // 0 to 10 are recalculated and index 11 ends the loop.
                for (i = 0; i < AccountId.Length; i++)
                {
                    if (AccountId[i] != null)
                    {
                        long A = long.Parse(AccountId[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(A, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }

                // This returns 0 after a successful delete as well.
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Deletes a sales return the same way as DeleteInvoice_Inventory, but uses the return's
        /// pre-save stock clearing and selects its stock rows by type 'SR'. It also returns 0
        /// whether or not an exception was caught.
        /// </summary>
        public int DeleteInvoice_Inventory_Return(long Id)
        {
            try
            {
                // The return's stock clearing is called while its master and line rows still
                // exist.
                UpdateStock_Clear_BeforeSave_Return(Id);
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd1 = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id, cn);

                cmd1.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd2 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id, cn);
                cmd2.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                // The voucher account ids are captured before the voucher delete below, for the
                // same reason as in DeleteInvoice_Inventory.
                string srt = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                MySqlCommand cmd = new MySqlCommand(srt, cn);

                string[] AccountId = new string[10];
                MySqlDataReader dr = cmd.ExecuteReader();
                int i = 0;
                while (dr.Read())
                {
                    long V_acc = Convert.ToInt64(dr["V_AccId"].ToString());
                    if (i == AccountId.Length) Array.Resize(ref AccountId, AccountId.Length * 2);
                    AccountId[i] = V_acc.ToString();
                    i = i + 1;
                }
                dr.Close();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmddel = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);
                cmddel.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmddel1 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                cmddel1.ExecuteNonQuery();

                string stock_status = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                if (stock_status.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    // The item ids are read from the 'SR' stock rows before they are deleted.
                    string sql1 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'SR'  group by S_ItemId  ";
                    MySqlDataAdapter da1 = new MySqlDataAdapter(sql1, cn);
                    DataTable dt1 = new DataTable();
                    da1.Fill(dt1);


                    cn = objCmp.ConnectForReader(0);
                    // For a return, only the incoming rows with sign '+' are removed, the opposite
                    // sign from the invoice delete.
                    MySqlCommand cmddelprocess = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType = 'SR'  and S_QtySign = '+'", cn);
                    cmddelprocess.ExecuteNonQuery();
                    i = 0;

                    for (i = 0; i < dt1.Rows.Count; i++)
                    {
                        long Item_Id = long.Parse(dt1.Rows[i]["S_ItemId"].ToString());
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(Item_Id, objCmp, oGlobal, ObjAmiDL);
                    }
                }


                // Each captured account is recalculated until the first empty slot is reached.
                for (i = 0; i < AccountId.Length; i++)
                {
                    if (AccountId[i] != null)
                    {
                        long A = long.Parse(AccountId[i].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(A, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }

                // This returns 0 after a successful delete as well.
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }



    }
}
