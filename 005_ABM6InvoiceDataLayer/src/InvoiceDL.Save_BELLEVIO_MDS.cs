/*
 * Saves a sales invoice in two variants, each with a New and an Edit path. Each path writes the
 * master row through ObjAmiDL.Save and then each item line. Switches read from the company INI
 * file then gate the item-rate updates and decide whether reference, voucher and stock rows are
 * posted. A master save counts as done only when Save returns 1; that 1 is then swapped for the
 * invoice id, and later steps key on res being above zero. A New save draws its record number and
 * id before anything is written, while Edit deletes the invoice's lines, references, vouchers and
 * stock rows and rebuilds them with the New flag. Both methods use the class members InvoiceId, cn
 * and LogMessage, so a second call on the same instance overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Account;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL 
    {
        #region ********************** SAVE

        #region ********************** BELLEVIO
        /// <summary>
        /// Saves a sales invoice of the first kind and everything hung off it; SectionName picks
        /// the company configuration section for most flags. Returns the invoice id on success, the
        /// raw save result if the master row or a line did not save, and 0 after any exception.
        /// Each step writes through its own call and nothing here undoes earlier steps, so a
        /// failure part-way leaves whatever was already written.
        /// </summary>
        public long Save_BELLEVIO(BaseInvoice ObjInvoice, string SectionName)
        {
            // Any exception from here on, including a failed cast to the concrete Invoice type or
            // an INI read, lands in the catch below.
            try
            {
                // obj is reassigned before every Save call, first to the master and then to each
                // line in turn, so this initial instance is never what gets saved.
                AmiData obj = new AmiData();
                // Listitem gathers one Item per invoice line with the item id, the chosen sale
                // rate and the HSN id; the rate updates after the line loop read it, so it must be
                // filled before they run.
                List<ABM6_Item.Item> Listitem = new List<ABM6_Item.Item>();
                 LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                // res starts at 0, takes the raw master Save result, then becomes the invoice id
                // once the master saves with 1.
                long res = 0;

                // The flag comparison is exact and case-sensitive, so a value such as "new" or
                // "EDIT" falls through both branches, nothing is written, and the method logs and
                // returns 0.
                if (ObjInvoice.SaveFlag == "New")
                {
                    // The machine id is stamped only on new invoices; the Edit path keeps whatever
                    // value the object carries.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;

                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The record number comes from the invoice type and year, and GetId then turns
                    // type plus record number into the id. Both are written onto the object before
                    // the master save, because the master row and every line take the id from
                    // here.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // InvoiceId is a class member, so it keeps the id of the last new invoice this
                    // instance saved, and the line loop below reads it from there.
                    this.InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                     LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);    

                    // The amount in words is rebuilt from BillAmt on every save, so the stored
                    // text follows the current bill amount and not any text the caller set.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    obj = (AmiData)ObjInvoice;

                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The master row is saved through the AmiData view of the invoice object.
                    res= ObjAmiDL.Save(obj);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // Any result other than 1 returns at once, before any line, voucher or stock
                    // step, and that raw value reaches the caller; the transport update runs only
                    // after a master that saved.
                    if (res==1)
                    {
                        res = Convert.ToInt64(InvoiceId);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return res;
                    }

                    if (res > 0)
                    {
                        // The line list lives on the concrete Invoice type; an object of another
                        // type throws here after the master row is already written.
                        var invoiceBELLEVIO = (ABM6_Invoice.Defination.Invoice)ObjInvoice;

                        for (int i = 0; i < invoiceBELLEVIO.InvoiceItemDetail.Count; i++)
                        {
                            // Each line is tied to the new invoice id and marked New before it is
                            // saved, whatever flag it carried in.
                            invoiceBELLEVIO.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            invoiceBELLEVIO.InvoiceItemDetail[i].SaveFlag = "New";
                            var item = new ABM6_Item.Item();
                            item.Id__IM_ItemId = Convert.ToInt64(invoiceBELLEVIO.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            // RateWithVat is read again for every line. At its default "T" the
                            // sale rate takes the line's PTR, and any other value takes PTS.
                            // Example: with PTR 110, PTS 100 and the key absent, the item gets
                            // 110.
                            string rateWithVatFlag = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "RateWithVat", "T");
                            if (rateWithVatFlag == "T")
                                item.SaleRate1__IM_SRate1 = invoiceBELLEVIO.InvoiceItemDetail[i].PTR__IT_PTR;
                            else
                                item.SaleRate1__IM_SRate1 = invoiceBELLEVIO.InvoiceItemDetail[i].PTS__IT_PTS;


                            // Only the id, sale rate and HSN id are set on this Item, so the later
                            // update calls get nothing else from the line.
                            item.HSNId__IM_HSNId = invoiceBELLEVIO.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            Listitem.Add(item);

                            obj = (AmiData)invoiceBELLEVIO.InvoiceItemDetail[i];

                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            // res keeps the invoice id while the lines save with 1. A line that
                            // does not puts its raw result in res, and later lines that save do
                            // not overwrite it, so that value gates the challan clearing and
                            // becomes the return value.
                            long LineResult = ObjAmiDL.Save(obj);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (LineResult != 1)
                                res = LineResult;
                        }
                    }


                    // A missing UpdateItemRate key reads as "F ", which is not "T", so on a new
                    // invoice the combined update below runs only if this key is T or the HSN
                    // switch is T; both flags are passed on to it.
                    string UpdateItemRate = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "UpdateItemRate", "F ");
                    string UpdateHSNCode = "F";
                    // The HSN switch can turn on only for tax type 10, and its key always comes
                    // from the SalesInvoiceNew section, not SectionName; for any other tax type it
                    // stays "F".
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        UpdateHSNCode = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");
                    }

                    if (UpdateItemRate == "T" || UpdateHSNCode == "T")
                    {
                        Update_Item_Rate_HSNCode(ref Listitem, UpdateHSNCode, UpdateItemRate);
                    }

                    // The customer-wise rate update also reads SalesInvoiceNew and is off unless
                    // its key is T.
                    string updateItemRateWithTaxType = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateCItemRate", "F");
                    if (updateItemRateWithTaxType == "T")
                    {
                        Update_CustomerWise_Item_Rate(ref Listitem, ObjInvoice);
                    }



                    // References and vouchers share one switch, which defaults to T.
                    string VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "VoucherreferenceSaveFlag", "T");

                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {
                        // Only non-cash invoices get a reference entry. The comparison is exact,
                        // so any CashCredit text other than "Cash" counts as credit, and the
                        // voucher call below runs for cash and credit alike.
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
                        // The voucher is posted with the New flag, the Sales kind and true as its
                        // third argument.
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                    }

                    // Stock posting is switched by StockSaveFlag, default T; ClosingUpdFlag below
                    // only chooses the third argument passed to the stock save.
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "StockSaveFlag", "T");

                    if (StockSaveFlag.ToString() == "T")
                    {
                        //STOCK
                        LogMessage = "Call Function Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);

                        // The invoice is cast to the concrete Invoice again because the stock save
                        // takes that type by ref.
                        var invoiceBELLEVIO = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        string ClosingUpdFlag = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "ClosingUpdFlag", "T");
                        if (ClosingUpdFlag == "T")
                        {
                            Save_InvoiceToStockMaster(ref invoiceBELLEVIO, "New", true);
                        }
                        else
                        {
                            Save_InvoiceToStockMaster(ref invoiceBELLEVIO, "New", false);
                        }
                        LogMessage = "      Success Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                }

                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    
                    // Edit draws no new id or record number, so Id__IM_Id must already hold the
                    // stored invoice's id, because every delete and rebuild below keys on it.
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    obj = (AmiData)ObjInvoice;
                    res = ObjAmiDL.Save(obj);
                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // As on a new save, any result but 1 returns at once with lines, vouchers and
                    // stock untouched; after a 1, res holds the existing invoice id.
                    if (res==1)
                    {
                        res = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return res;
                    }


                    // cn is a class member, and the delete command below is built on the
                    // connection assigned here.
                    cn = objCmp.ConnectForReader(0);

                    #region Transaction
                    if (res > 0)
                    {

                        // All stored lines of the invoice are deleted first and the current lines
                        // are then saved as New under the same id, so a line dropped in the edit
                        // disappears only through this delete. The delete runs as its own command,
                        // so the old lines are gone before any new line is written.
                        String str = "Delete from invoice_transaction where IT_Id=@Id";
                        MySqlCommand cmd = new MySqlCommand(str, cn);
                        cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd.ExecuteNonQuery();
                        var invoiceBELLEVIO = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        for (int i = 0; i < invoiceBELLEVIO.InvoiceItemDetail.Count; i++)
                        {
                            // Each line is forced to New and given the invoice's existing id,
                            // whatever flag it carried from the caller.
                            invoiceBELLEVIO.InvoiceItemDetail[i].SaveFlag = "New";
                            invoiceBELLEVIO.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            var item = new ABM6_Item.Item();
                            item.Id__IM_ItemId = Convert.ToInt64(invoiceBELLEVIO.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            // The rate choice matches the new path: "T" takes PTR, and anything
                            // else takes PTS.
                            string rateWithVatFlag = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "RateWithVat", "T");
                            if (rateWithVatFlag == "T")
                                item.SaleRate1__IM_SRate1 = invoiceBELLEVIO.InvoiceItemDetail[i].PTR__IT_PTR;
                            else
                                item.SaleRate1__IM_SRate1 = invoiceBELLEVIO.InvoiceItemDetail[i].PTS__IT_PTS;


                            item.HSNId__IM_HSNId = invoiceBELLEVIO.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            Listitem.Add(item);
                            obj = (AmiData)invoiceBELLEVIO.InvoiceItemDetail[i];
                           
                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            // As on a new invoice, a line that does not save with 1 keeps its raw
                            // result in res, and later lines do not overwrite it.
                            long LineResult = ObjAmiDL.Save(obj);
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (LineResult != 1)
                                res = LineResult;

                            
                        }
                    }
                    #endregion

                    #region Update Item Rate/HSN

                    // Unlike the new path, a missing UpdateItemRate key reads as "T" here, so
                    // editing an invoice updates item rates by default while saving a new one does
                    // not.
                    string UpdateItemRate = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "UpdateItemRate", "T");

                    string UpdateHSNCode = "F";
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        UpdateHSNCode = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");
                    }

                    if (UpdateItemRate == "T" || UpdateHSNCode == "T")
                    {
                        Update_Item_Rate_HSNCode(ref Listitem, UpdateHSNCode, UpdateItemRate);
                    }

                    // Customer-wise rates follow the same key and section as on a new save.
                    string updateItemRateWithTaxType = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateCItemRate", "F");
                    if (updateItemRateWithTaxType == "T")
                    {
                        Update_CustomerWise_Item_Rate(ref Listitem, ObjInvoice);
                    }
                    #endregion

                    #region Voucher
                    // On edit this key defaults to "T", as on a new invoice, so the voucher and
                    // reference rebuild runs unless the key turns it off.
                    string VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "VoucherreferenceSaveFlag", "T");

                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {
                        // The invoice's reference and voucher rows are deleted by id and type "I"
                        // before the rebuild, so the rebuild starts with none left for this
                        // invoice.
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

                        // A cash invoice loses its reference rows through the delete above and
                        // gets none back, while a credit one has them rebuilt; this is how a
                        // change from credit to cash drops them.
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

                    #endregion

                    #region Stock
                    // If StockSaveFlag is not T, neither the delete nor the repost runs, and the
                    // old stock rows stay as they were.
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "StockSaveFlag", "T");

                    if (StockSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // Stock rows for the invoice are deleted in full before the repost.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Success.... Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call FunctionSave_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);


                        var invoiceBELLEVIO = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        // ClosingUpdFlag, default T, only decides the stock save's third argument,
                        // as on a new invoice.
                        string ClosingUpdFlag = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "ClosingUpdFlag", "T");
                        if (ClosingUpdFlag == "T")
                        {

                            Save_InvoiceToStockMaster(ref invoiceBELLEVIO, "New", true);
                        }
                        else
                        {
                            Save_InvoiceToStockMaster(ref invoiceBELLEVIO, "New", false);
                        }
                        LogMessage = "      Suceess.... Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                    #endregion
                }

                #region CHALLAN CLEAR
                // Challan clearing follows both paths but runs only while res is above zero, so a
                // line result of 0 or below left in res skips it.
                if (res > 0)
                {
                    LogMessage = "Call Function UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // A Note1 of exactly "Dyeing" clears by invoice id through the dyeing call.
                    // Anything else clears the challan ids held on the invoice and passes res,
                    // which is normally the invoice id.
                    if (ObjInvoice.Note1__IM_Note1 == "Dyeing")
                    {
                        Clear_Dyeing(ObjInvoice.Id__IM_Id, "");
                    }
                    else
                    {
                        UpdateChallanClear(ObjInvoice.ChallanId__IM_ChallanIds, res, "");
                    }
                    LogMessage = "      Success  UpdateChallanClear()" ;
                    oGlobal.objLog.WriteLog(LogMessage);
                }
                #endregion
                // The value logged and returned is res: the invoice id when every save gave 1, or
                // the raw result of a line that did not.
                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                LogMessage = "Return InvoiceId : " + res.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                return res;
            }
            catch (Exception ex)
            {
                // The error text names the class and this method. It is shown in a message box,
                // which waits for the user to dismiss it, and then goes to the exception log; the
                // 0 returned matches the 0 for an unrecognised SaveFlag.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion

        #region **************** MDS
            /// <summary>
            /// Saves an invoice of the second kind. All flags come from the fixed SalesInvoiceNew
            /// section. There is no challan or dyeing clearing, and the return value follows the
            /// same rules as Save_BELLEVIO.
            /// </summary>
            public long Save_MDS(BaseInvoice ObjInvoice)
        {
            // Any exception from here on, including a failed cast to the concrete Invoice type,
            // lands in the catch below.
            try
            {
                AmiData obj = new AmiData();
                List<ABM6_Item.Item> Listitem = new List<ABM6_Item.Item>();
                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                // res moves through the same states as in Save_BELLEVIO, but the line loops here
                // overwrite it on every line.
                long res = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;

                        LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The record number and id are drawn as in Save_BELLEVIO, and the id again
                    // lands in the shared InvoiceId member.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                        LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    this.InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                     LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);    

                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    obj = (AmiData)ObjInvoice;

                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    res= ObjAmiDL.Save(obj);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // A master result other than 1 returns at once; after a 1, res becomes the id
                    // and the transport update runs.
                    if (res==1)
                    {
                        res = Convert.ToInt64(InvoiceId);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return res;
                    }

                    if (res > 0)
                    {
                        var invoiceMDS = (ABM6_Invoice.Defination.Invoice)ObjInvoice;

                        for (int i = 0; i < invoiceMDS.InvoiceItemDetail.Count; i++)
                        {
                            invoiceMDS.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            invoiceMDS.InvoiceItemDetail[i].SaveFlag = "New";
                            var item = new ABM6_Item.Item();
                            item.Id__IM_ItemId = Convert.ToInt64(invoiceMDS.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            // The rate choice differs from Save_BELLEVIO: with RateWithVat at its
                            // default "T" the sale rate takes the line's Rate, otherwise its PTR.
                            // Example: with Rate 120, PTR 110 and the key absent, the item gets
                            // 120.
                            string rateWithVatFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "RateWithVat", "T");
                            if (rateWithVatFlag == "T")
                                item.SaleRate1__IM_SRate1 = invoiceMDS.InvoiceItemDetail[i].Rate__IT_Rate;
                            else
                                item.SaleRate1__IM_SRate1 = invoiceMDS.InvoiceItemDetail[i].PTR__IT_PTR;


                            item.HSNId__IM_HSNId = invoiceMDS.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            Listitem.Add(item);

                            obj = (AmiData)invoiceMDS.InvoiceItemDetail[i];

                                LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            // Each line's result replaces res, and a 1 is turned back into the
                            // invoice id, so only the last line decides what survives. Example
                            // with three lines returning 1, 0, 1: res goes id, 0, id, and the
                            // method returns the id.
                            res = ObjAmiDL.Save(obj);
                                LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (res == 1)
                                res = Convert.ToInt64(InvoiceId);


                        }
                    }


                    // Here a missing UpdateItemRate key reads as "T", so item rates are updated on
                    // new invoices by default; the tax type 10 rule for HSN is the same as in
                    // Save_BELLEVIO.
                    string UpdateItemRate = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateItemRate", "T");
                    string UpdateHSNCode = "F";
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        UpdateHSNCode = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");
                    }

                    if (UpdateItemRate == "T" || UpdateHSNCode == "T")
                    {
                        Update_Item_Rate_HSNCode(ref Listitem, UpdateHSNCode, UpdateItemRate);
                    }
                    // On a new invoice the customer-wise rate update runs with no switch at all.
                    Update_CustomerWise_Item_Rate(ref Listitem, ObjInvoice);

                    // Reference and voucher posting follow the same rules as in Save_BELLEVIO,
                    // with the key read from SalesInvoiceNew.
                    string VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    
                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {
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
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                            LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                    }

                    // Stock posting is switched by StockSaveFlag from SalesInvoiceNew, default T.
                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");

                    if (StockSaveFlag.ToString() == "T")
                    {
                        //STOCK
                        LogMessage = "Call Function Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);

                        var invoiceMDS = (ABM6_Invoice.Defination.Invoice)ObjInvoice;

                        // There is no ClosingUpdFlag lookup here, so the stock save always gets
                        // true as its third argument.
                        Save_InvoiceToStockMaster(ref invoiceMDS, "New", true);
                        LogMessage = "      Success Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                }

                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    
                       LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // Nothing on this path assigns an id, so the object must arrive with the
                    // stored invoice's id.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    obj = (AmiData)ObjInvoice;
                    res = ObjAmiDL.Save(obj);
                        LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // As on a new save, a master result other than 1 returns before any line is
                    // touched.
                    if (res==1)
                    {
                        res = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    else
                    {
                        return res;
                    }


                    // cn is the class member connection that the delete command below uses.
                    cn = objCmp.ConnectForReader(0);

                    #region Transaction
                    if (res > 0)
                    {

                        // The stored lines are deleted outright and the current ones saved again
                        // as New, so removed lines vanish only here and the old rows are gone even
                        // if a later save fails.
                        String str = "Delete from invoice_transaction where IT_Id=@Id";
                        MySqlCommand cmd = new MySqlCommand(str, cn);
                        cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd.ExecuteNonQuery();
                        var invoicePTR = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        for (int i = 0; i < invoicePTR.InvoiceItemDetail.Count; i++)
                        {
                            invoicePTR.InvoiceItemDetail[i].SaveFlag = "New";
                            invoicePTR.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            var item = new ABM6_Item.Item();
                            item.Id__IM_ItemId = Convert.ToInt64(invoicePTR.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            // This uses the same Rate-or-PTR choice as the new path.
                            string rateWithVatFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "RateWithVat", "T");
                            if (rateWithVatFlag == "T")
                                item.SaleRate1__IM_SRate1 = invoicePTR.InvoiceItemDetail[i].Rate__IT_Rate;
                            else
                                item.SaleRate1__IM_SRate1 = invoicePTR.InvoiceItemDetail[i].PTR__IT_PTR;


                            item.HSNId__IM_HSNId = invoicePTR.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            Listitem.Add(item);
                            obj = (AmiData)invoicePTR.InvoiceItemDetail[i];
                           
                             LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            // Each line overwrites res, and a 1 becomes the invoice id, so the
                            // result of the last line is the one returned.
                            res = ObjAmiDL.Save(obj);
                                LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (res == 1)
                                res = Convert.ToInt64(ObjInvoice.Id__IM_Id);

                            
                        }
                    }
                    #endregion

                    #region Update Item Rate/HSN

                    // The defaults mirror the new path: item rates update unless the key says
                    // otherwise.
                    string UpdateItemRate = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateItemRate", "T");

                    string UpdateHSNCode = "F";
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        UpdateHSNCode = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");
                    }

                    if (UpdateItemRate == "T" || UpdateHSNCode == "T")
                    {
                        Update_Item_Rate_HSNCode(ref Listitem, UpdateHSNCode, UpdateItemRate);
                    }

                    // On edit, the customer-wise update is switched by the invoice's own
                    // SaveRateFlag instead of an INI key, and runs only when that flag is exactly
                    // "T".
                    if (ObjInvoice.SaveRateFlag == "T")
                    {
                        Update_CustomerWise_Item_Rate(ref Listitem, ObjInvoice);
                    }
                    #endregion
                    #region Voucher
                    // The "T" default means edits repost vouchers and references unless the key
                    // turns it off.
                    string VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");

                    // Reference and voucher rows are deleted and rebuilt as in Save_BELLEVIO; a
                    // cash invoice gets only the voucher call after the deletes.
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

                    #endregion
                    #region Stock
                    // Stock rows are deleted and reposted only when this key is T; otherwise the
                    // old rows stay.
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


                        var invoicePTR = (ABM6_Invoice.Defination.Invoice)ObjInvoice;
                        // As on a new save, the stock save always gets true as its third argument.
                        Save_InvoiceToStockMaster(ref invoicePTR, "New", true);
                        LogMessage = "      Suceess.... Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                    #endregion
                }


                // No challan or dyeing clearing follows; res is logged and returned as it stands,
                // which is 0 for an unrecognised SaveFlag.
                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                LogMessage = "Return InvoiceId : " + res.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                return res;
            }
            catch (Exception ex)
            {
                // Errors are handled as in Save_BELLEVIO: a blocking message box, the exception
                // log, then a return of 0.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion





        #endregion

    }
}
