/*
 * Save_KNY saves a sales invoice and Save_AgentComm an agent-commission invoice, each as a master
 * record plus its item lines, and both then bring dependent records up to date. Both methods
 * branch on SaveFlag: "New" allocates a record id and an invoice id before the master save, while
 * "Edit" saves the master under its existing Id and replaces every item line by deleting the
 * invoice_transaction rows and saving them again. Switches read from the company INI file decide
 * whether voucher, reference and stock entries are written after the lines. On edit, the old
 * entries are deleted before they are rebuilt. Save_KNY can end with
 * Save_JobOutUnstiched_to_stockreferenceBELSAREX, which reopens the stock_reference rows a
 * document had cleared, deletes the document's own rows and writes them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MySql.Data.MySqlClient;
using LorraTor;
using System.Data.Odbc;
using ABM6_Item;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using ABM6_Challan.Defination;
using Weldano;
using System.Windows.Forms;
using ClassLibrary1;
using ABM6_Reference.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns the invoice id when the master save reports 1, or the value ObjAmiDL.Save gave
        /// otherwise, and 0 when any exception is caught. For example, if Save returns 1 for the
        /// master and InvoiceId is 2300012, iValue becomes 2300012. Each item save then sets iValue
        /// again, so the result is the value of the last line, again turned into 2300012 when that
        /// save returns 1. With no item lines the master's value stands.
        /// </summary>
        public long Save_KNY(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData ObjAmiData = new AmiData();
                // Collects item id, rate and HSN id from each line so the rate and HSN updates
                // further down can work from the saved lines.
                List<Item> ItemList = new List<Item>();
                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                long iValue = 0;
                // A SaveFlag other than "New" or "Edit" skips both branches. iValue then stays 0,
                // so the challan and job-work steps are skipped and 0 is returned.
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;

                    #region "<------------- Invoice Id Generation  ------------>"

                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The record id must be set before GetId, because the invoice id is built from
                    // the type and this record id.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    // InvoiceId is kept in the shared field as well, because the item lines and
                    // the returned value both take it from there.
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    #endregion

                    #region "<------------- Invoice  Save  ------------>"
                    // The amount in words is computed just before the master save, so the stored
                    // text always matches BillAmt as it is saved.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    iValue = ObjAmiDL.Save(ObjAmiData);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    if (iValue == 1)
                    {
                        iValue = Convert.ToInt64(InvoiceId);
                        // The customer-wise transport update runs only when the master save
                        // returned exactly 1.
                        Update_Transport_CustomerWise(ref ObjInvoice);


                    }

                    // Item lines are written only when the master save gave a positive value.
                    // Otherwise the method returns that value at once.
                    if (iValue <= 0)
                    {
                        return iValue;
                    }
                    if (iValue > 0)
                    {
                        // The lines are read from the Invoice type. If ObjInvoice is some other
                        // BaseInvoice, the as cast gives null, the Count access throws, and the
                        // catch below returns 0 after the master is already saved.
                        BaseInvoice ObjBaseInvoice = ObjInvoice as BaseInvoice;
                        ABM6_Invoice.Defination.Invoice ObjIn = ObjBaseInvoice as ABM6_Invoice.Defination.Invoice;
                        for (int i = 0; i < ObjIn.InvoiceItemDetail.Count; i++)
                        {



                            // Each line is tied to the master through the new invoice id, and is
                            // flagged "New" so every line goes through the same save path as a
                            // first save.
                            ObjIn.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;

                            ObjIn.InvoiceItemDetail[i].SaveFlag = "New";
                            Item objItem = new Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(ObjIn.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = ObjIn.InvoiceItemDetail[i].Rate__IT_Rate;
                            objItem.HSNId__IM_HSNId = ObjIn.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ItemList.Add(objItem);
                            ObjAmiData = ObjIn.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            // A failing line save does not stop the loop or the steps after it. It
                            // only changes the value this method returns.
                            iValue = ObjAmiDL.Save(ObjAmiData);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (iValue == 1)
                            {
                                iValue = Convert.ToInt64(InvoiceId);

                            }

                        }
                    }

                    #region "<------------- Update  Item_rate ------------>"
                    // A missing UpdateItemRate key counts as "T", so item rates are updated unless
                    // the INI turns this off.
                    string BalReqUpdateItem_Rate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateItemRate", "T");
                    string BalUpdateHSNCode = "F";
                    // The HSN code update is possible only for tax type 10. For any other tax type
                    // BalUpdateHSNCode stays "F", whatever the INI holds.
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        BalUpdateHSNCode = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");

                    }

                    // Either switch is enough to call the update, and both flags are passed on so
                    // it can tell which of the two to apply.
                    if (BalReqUpdateItem_Rate == "T" || BalUpdateHSNCode == "T")

                    {

                        Update_Item_Rate_HSNCode(ref ItemList, BalUpdateHSNCode, BalReqUpdateItem_Rate);
                    }

                    // The customer-wise rate update runs on every new save, with no INI switch.
                    Update_CustomerWise_Item_Rate(ref ItemList, ObjInvoice);
                    #endregion

                    #region "<------------- Save in  Voucher and reference   ------------>"
                    string voucherreferenceSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (voucherreferenceSaveFlag.ToString() == "T")
                    {
                        // Cash invoices get no reference entry, but they still get a voucher
                        // through the call below.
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
                        // The voucher is saved with "New" and the "Sales" kind on both new and
                        // edited invoices, because an edit first deletes the old voucher.
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                    }
                    #endregion

                    #region "<------------- Save in Stock Master and reference  ------------>"
                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // The stock master save takes the Invoice type by ref, so ObjInvoice is
                        // passed through a cast local.
                        ABM6_Invoice.Defination.Invoice ObjInvoiceStock = ObjInvoice as ABM6_Invoice.Defination.Invoice;
                        Save_InvoiceToStockMaster(ref ObjInvoiceStock, "New", true);
                        LogMessage = "      Success Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                    #endregion

                    // Note1 set to "T" marks an invoice whose stock references go through the BELSAREX
                    // routine.
                    if (ObjInvoice.Note1__IM_Note1 == "T")
                    {
                        LogMessage = "Call Function Save_InvoiceToStockReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToStockRefernceBELSAREX(ref ObjInvoice, "New");
                        LogMessage = "      Success Save_InvoiceToStockReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                    #endregion

                }

                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    #region "<------------- Invoice  Save  ------------>"
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // Edit keeps the Id the invoice already has; no record id or invoice id is
                    // allocated here.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    iValue = ObjAmiDL.Save(ObjAmiData);
                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // As with a new invoice, a result of 1 is turned into the invoice id and
                    // starts the transport update.
                    if (iValue == 1)
                    {
                        iValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }

                    cn = objCmp.ConnectForReader(0);
                    // Unlike the new path there is no early return here. If the master save fails,
                    // the old lines are kept, but the voucher, stock and challan steps below still
                    // follow their own switches.
                    if (iValue > 0)
                    {
                        // Every old line of this invoice is deleted first, so lines the user
                        // removed disappear and the remaining ones are saved again as new rows.
                        String strSQLi = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand myCommandi = new MySqlCommand(strSQLi, cn);
                        myCommandi.ExecuteNonQuery();
                        #region "<------------- Save Transaction  ------------>"

                        BaseInvoice ObjBasebcs = ObjInvoice as BaseInvoice;
                        ABM6_Invoice.Defination.Invoice ObjInbcs = ObjBasebcs as ABM6_Invoice.Defination.Invoice;

                        for (int i = 0; i < ObjInbcs.InvoiceItemDetail.Count; i++)
                        {


                            // Lines are saved with "New" even on edit, because their old rows were
                            // just deleted.
                            ObjInbcs.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInbcs.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Item objItem = new Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(ObjInbcs.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = ObjInbcs.InvoiceItemDetail[i].Rate__IT_Rate;
                            objItem.HSNId__IM_HSNId = ObjInbcs.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ItemList.Add(objItem);
                            ObjAmiData = ObjInbcs.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            iValue = ObjAmiDL.Save(ObjAmiData);
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (iValue == 1)
                            {
                                iValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);

                            }

                        }
                        #endregion
                    }

                    #region "<------------- Update  Item_rate ------------>"

                    // Edit calls only the customer-wise rate update, not the item rate and HSN
                    // update the new path uses. If the master save failed, ItemList is empty here.
                    Update_CustomerWise_Item_Rate(ref ItemList, ObjInvoice);
                    #endregion
                    #region "<------------- Delete From Voucher and reference   ------------>"
                    // Without the INI key an edit takes the default "T", as a new invoice does,
                    // so the voucher and reference entries are rebuilt.
                    string voucherreferenceSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (voucherreferenceSaveFlag.ToString() == "T")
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
                        // A credit invoice that is edited to Cash loses its reference entry here,
                        // because the delete above ran and no new one is written.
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

                    #region "<------------- Delete From Stock Master and reference   ------------>"
                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // Stock master entries of this invoice are deleted and written again from
                        // the current lines, in the same way as the vouchers.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Success.... Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);
                        LogMessage = "Call FunctionSave_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                        ABM6_Invoice.Defination.Invoice ObjInvoiceStock = ObjInvoice as ABM6_Invoice.Defination.Invoice;
                        Save_InvoiceToStockMaster(ref ObjInvoiceStock, "New", true);
                        LogMessage = "      Suceess.... Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);

                    }
                    #endregion
                    if (ObjInvoice.Note1__IM_Note1 == "T")
                    {
                        LogMessage = "Call Function Save_InvoiceToStockReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // Passes "Edit" here, where the new path passes "New".
                        Save_InvoiceToStockRefernceBELSAREX(ref ObjInvoice, "Edit");
                        LogMessage = "      Success Save_InvoiceToStockReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }


                    #endregion

                }

                // UpdateChallanClear receives the saved id and the invoice's challan ids. It is
                // skipped whenever the save gave 0 or less.
                if (iValue > 0)
                {
                    LogMessage = "Call Function UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    UpdateChallanClear(ObjInvoice.ChallanId__IM_ChallanIds, iValue, "");
                    LogMessage = "      Success  UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);
                }
                // The job-work stock reference step runs on the AddInStock flag when the save
                // produced a positive value.
                if (ObjInvoice.AddInStock__IM_AddInStock == "T" && iValue > 0)
                {
                    // The id passed on is iValue, which after the line loop is the invoice id only
                    // when the last save returned 1.
                    Save_JobOutUnstiched_to_stockreferenceBELSAREX(ref ObjInvoice, iValue);
                }
                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                LogMessage = "Return InvoiceId : " + iValue.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                return iValue;

            }
            catch (Exception ex)
            {

                // The message names the class and method. It is shown in a MessageBox and written
                // to the exception log, and 0 is returned instead of throwing.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }


        /// <summary>
        /// Rebuilds the stock_reference rows of document Id with SR_Type equal to the invoice
        /// Suffix, in a set order. First every row it had cleared is reopened, then its own rows
        /// are deleted, then the StockSummory entries are saved and the rows they point at get
        /// their clear flag. Because of that order, running it twice for the same Id leaves the
        /// same rows. Errors are rethrown.
        /// </summary>
        public void Save_JobOutUnstiched_to_stockreferenceBELSAREX(ref BaseInvoice ObjInvoice, long Id)
        {
            try
            {

                AmiData ObjAmiData;
                string strSQL;
                MySqlCommand MyCommand;
                MySqlDataReader reader;
                MySqlCommand myCommand;

                ObjAmiData = new AmiData();
                cn = objCmp.ConnectForReader(0);
                // Reads this document's current rows so the source rows they cleared can be found
                // before the rows are deleted.
                strSQL = "select * from stock_reference where SR_Id=" + Id + " and SR_Type=@Type";
                MyCommand = new MySqlCommand(strSQL, cn);
                MyCommand.Parameters.AddWithValue("@Type", ObjInvoice.Suffix__IM_Suffix);
                reader = MyCommand.ExecuteReader();
                while (reader.Read())
                {
                    // The updates use the connection from ConnectForReader(1), because the reader
                    // is still open on the one from ConnectForReader(0). A MySQL connection allows
                    // only one open reader at a time.
                    cn = objCmp.ConnectForReader(1);
                    // The source row is found by its SR_refId, SR_refType, item and serial number
                    // and set back to SR_Clear 'F'. The new entries below then set the clear state
                    // again.
                    strSQL = "update  stock_reference set SR_Clear = 'F' where SR_Id=@RefId and SR_Type = @RefType and SR_ItemId = @ItemId and SR_SrNo = @SrNo";
                    myCommand = new MySqlCommand(strSQL, cn);
                    myCommand.Parameters.AddWithValue("@RefId", reader["SR_refId"].ToString());
                    myCommand.Parameters.AddWithValue("@RefType", reader["SR_refType"]);
                    myCommand.Parameters.AddWithValue("@ItemId", reader["SR_ItemId"].ToString());
                    myCommand.Parameters.AddWithValue("@SrNo", reader["SR_SrNo"]);
                    myCommand.ExecuteNonQuery();

                }

                cn = objCmp.ConnectForReader(0);
                // All old rows of this document and suffix are removed, so the entries below
                // replace them instead of adding to them.
                strSQL = "Delete from stock_reference where SR_Id=" + Id + " and SR_Type=@Type";
                MySqlCommand myCommandi = new MySqlCommand(strSQL, cn);
                myCommandi.Parameters.AddWithValue("@Type", ObjInvoice.Suffix__IM_Suffix);
                myCommandi.ExecuteNonQuery();

                // StockSummory exists only on Jobwork. If ObjInvoice is another type the cast
                // gives null, and the loop throws into the catch, which rethrows.
                ABM6_Invoice.Defination.Jobwork ObjJobwork = ObjInvoice as ABM6_Invoice.Defination.Jobwork;

                for (int i = 0; i < ObjJobwork.StockSummory.Count; i++)
                {
                    Int64 RefId = ObjJobwork.StockSummory[i].RefId__SR_RefId;
                    // Only entries with more than zero metres are saved as rows of this document.
                    // An entry with 0 or negative metres writes no row.
                    if (ObjJobwork.StockSummory[i].Mtrs__SR_Mtrs > 0)
                    {
                        ObjJobwork.StockSummory[i].Id__SR_Id = Id;
                        ObjJobwork.StockSummory[i].MacId__SR_MacId = ObjJobwork.MacId__IM_MacId;
                        ObjJobwork.StockSummory[i].RecId__SR_RecId = ObjJobwork.RecordId__IM_RecId;
                        ObjJobwork.StockSummory[i].SaveFlag = "New";
                        ObjAmiData = ObjJobwork.StockSummory[i];
                        long iValue = ObjAmiDL.Save(ObjAmiData);
                        if (iValue == 1)
                        {
                            iValue = Convert.ToInt64(Id);

                        }
                    }

                    // Runs for every entry, including those with no metres, and sets the source
                    // row's SR_Clear to the entry's own Clear value.
                    strSQL = "update stock_reference Set SR_Clear=@Clear where SR_Id=@RefId and SR_Type= @RefType and SR_SrNo=@SrNo and SR_ItemId=@ItemId";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand myCommand1 = new MySqlCommand(strSQL, cn);
                    myCommand1.Parameters.AddWithValue("@Clear", ObjJobwork.StockSummory[i].Clear__SR_Clear);
                    myCommand1.Parameters.AddWithValue("@RefId", ObjJobwork.StockSummory[i].RefId__SR_RefId);
                    myCommand1.Parameters.AddWithValue("@RefType", ObjJobwork.StockSummory[i].RefType__SR_RefType);
                    myCommand1.Parameters.AddWithValue("@SrNo", ObjJobwork.StockSummory[i].SrNo__SR_SRNo.ToString());
                    myCommand1.Parameters.AddWithValue("@ItemId", ObjJobwork.StockSummory[i].ItemId__SR_ItemId);
                    myCommand1.ExecuteNonQuery();


                }
            }
            catch (Exception ex)
            {

                // Errors are logged, then passed on so the caller shows them and knows the step
                // failed.
                this.LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }
        /// <summary>
        /// Follows the same New and Edit flow as Save_KNY, but without transport, item rate,
        /// challan or stock steps. The INI section is "AgentCommNew" and the agent-commission
        /// reference and voucher routines are called. It returns the same kind of value, with 0
        /// when an exception is caught.
        /// </summary>
        public long Save_AgentComm(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData ObjAmiData = new AmiData();

                List<Item> ItemList = new List<Item>();
                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                long iValue = 0;
                // An unknown SaveFlag skips both branches, and UpdateId_Invoice is still called at
                // the end with the Id the object carries.
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;

                    #region "<------------- Invoice Id Generation  ------------>"
                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    #endregion

                    #region "<------------- Invoice  Save  ------------>"
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    iValue = ObjAmiDL.Save(ObjAmiData);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    if (iValue == 1)
                    {
                        iValue = Convert.ToInt64(InvoiceId);

                    }

                    // When the master save gives 0 or less the lines are skipped. The method does
                    // not return early here, so the voucher switch and UpdateId_Invoice below
                    // still run.
                    if (iValue > 0)
                    {
                        BaseInvoice ObjBaseInvoice = ObjInvoice as BaseInvoice;
                        ABM6_Invoice.Defination.Invoice ObjIn = ObjBaseInvoice as ABM6_Invoice.Defination.Invoice;
                        for (int i = 0; i < ObjIn.InvoiceItemDetail.Count; i++)
                        {



                            ObjIn.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;

                            ObjIn.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjAmiData = ObjIn.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            iValue = ObjAmiDL.Save(ObjAmiData);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            if (iValue == 1)
                            {
                                iValue = Convert.ToInt64(InvoiceId);

                            }
                        }
                    }

                    #region "---> Save in  Voucher and reference  <-----------"
                    // The default is "F", so vouchers and references are written only when the INI
                    // key is set to "T". There is no Cash check here: with the switch on, every
                    // commission invoice gets both.
                    string voucherreferenceSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "AgentCommNew", "VoucherreferenceSaveFlag", "F");
                    if (voucherreferenceSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // The reference is saved before the voucher, in the same order as on edit.
                        Save_InvoiceToreference_ForAgentComm(ref ObjInvoice, "New");
                        LogMessage = "      Success Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToVoucher_ForAgentComm(ref ObjInvoice, "New", true);
                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }



                    #endregion

                    #endregion

                }

                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    #region "<------------- Invoice  Save  ------------>"
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);

                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    iValue = ObjAmiDL.Save(ObjAmiData);
                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // On edit a result of 1 becomes the existing Id. There is no early return, so
                    // the voucher steps below follow the switch whatever the master save gave.
                    if (iValue == 1)
                    {
                        iValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);

                    }

                    cn = objCmp.ConnectForReader(0);
                    if (iValue > 0)
                    {
                        // UpdateId_Invoice is called with "Delete" before the old lines go, and
                        // with "New" at the end of the method after the lines are saved again.
                        UpdateId_Invoice(ObjInvoice.Id__IM_Id, "Delete");
                        String strSQLi = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand myCommandi = new MySqlCommand(strSQLi, cn);
                        myCommandi.ExecuteNonQuery();
                        #region "<------------- Save Transaction  ------------>"

                        BaseInvoice ObjBasebcs = ObjInvoice as BaseInvoice;
                        ABM6_Invoice.Defination.Invoice ObjInbcs = ObjBasebcs as ABM6_Invoice.Defination.Invoice;

                        for (int i = 0; i < ObjInbcs.InvoiceItemDetail.Count; i++)
                        {


                            ObjInbcs.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInbcs.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            ObjAmiData = ObjInbcs.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            iValue = ObjAmiDL.Save(ObjAmiData);
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (iValue == 1)
                            {
                                iValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);

                            }

                        }
                        #endregion
                    }

                    #region "<------------- Delete From Voucher and reference   ------------>"
                    // The default here is an empty string, which is not "T", so with the key
                    // missing an edit skips the voucher rebuild, as a new save does with "F".
                    string voucherreferenceSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "AgentCommNew", "VoucherreferenceSaveFlag", "");
                    if (voucherreferenceSaveFlag.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // The reference delete uses the invoice Prefix as its type, where Save_KNY
                        // passes "I".
                        Delete_FromReference(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        LogMessage = "      Success.... Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        LogMessage = "Call Function Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // Commission vouchers are deleted through Delete_FromVoucher_Comm with
                        // "Comm", matching the agent-commission voucher saved below.
                        Delete_FromVoucher_Comm(ObjInvoice.Id__IM_Id, "Comm");
                        LogMessage = "      Suceess.... Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        LogMessage = "Call Function Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToreference_ForAgentComm(ref ObjInvoice, "New");
                        LogMessage = "      Suceess.... Save_InvoiceToreference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToVoucher_ForAgentComm(ref ObjInvoice, "New", true);
                        LogMessage = "Success .... Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }




                    #endregion


                    #endregion

                }


                // Runs for every SaveFlag and every save result, including a master save that
                // returned 0.
                UpdateId_Invoice(ObjInvoice.Id__IM_Id, "New");
                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                LogMessage = "Return InvoiceId : " + iValue.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                return iValue;

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Returns 0, as Save_KNY does, so a caller cannot tell a caught exception from a
                // save that returned 0.
                return 0;
            }
        }

    }
}
