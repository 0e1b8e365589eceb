/*
 * Saves a jobwork purchase invoice and then marks the jobwork challans it covers as cleared
 * against it. Each of the three save methods writes the header, then its lines, then party
 * reference and voucher entries. Two of them also write item rates and stock entries, switched by
 * company INI keys. In Edit mode the old lines, reference, voucher and stock rows are deleted
 * before the current data is saved again, so an edit replaces the earlier data instead of adding
 * to it. The clear methods update jobwork_master rows chosen by a comma-separated id list, which
 * AddIdListParameters turns into bound parameters. The class members InvoiceId, cn and LogMessage
 * are shared by these steps; the result is the invoice id on success and 0 or less on failure.
 */
#region NameSpace Refereces
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using Weldano;
using ClassLibrary1;
using ABM6_Item;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region KIT_CODE

        #region JOB INWARD

        /// <summary>
        /// To Save and Edit Jobwork Invoice Data
        /// </summary>
        /// <param name="ObjInvoice"></param>
        /// <returns></returns>
        public long Save_InJobworkForQuadalio(BaseInvoice ObjInvoice)
        {
            // Any exception is shown in a message box, logged, and turned into a return of 0, the
            // same value a failed save gives. Nothing in this method rolls back the header, line
            // or ledger writes that were already done.
            try
            {
                AmiData objData = new AmiData();
                // Collects one Item per invoice line, holding the line's item id and its rate as
                // sale rate 1, for Update_Item_Rate below.
                List<Item> LstPurhcItem = new List<Item>();
                // Res first holds the header save result, is then replaced by the invoice id,
                // drops to 0 if any line save fails, and is what the method returns.
                long Res = 0;
                long Id = 0;

                // SaveFlag must be exactly "New" or "Edit". Any other value skips both branches,
                // so nothing is written, no challan is cleared and 0 is returned.
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id comes from the invoice type, and GetId combines type and
                    // record id into the new invoice id. That id is kept in the InvoiceId member
                    // because the line loop below reads it again to link each line.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    if (Id > 0)
                    {
                        long pId = Check_Max_InvoiceNO(ObjInvoice.Prefix__IM_Prefix);
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(pId.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                    }

                    // The amount in words is built from BillAmt before the header is saved, so the
                    // stored header carries it.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objData = ObjInvoice;

                    // Save reporting 1 counts as success, and only then is Res replaced by the
                    // invoice id and the transport data updated.
                    Res = ObjAmiDL.Save(objData);
                    if (Res == 1)
                    {
                        Res = Convert.ToInt64(InvoiceId);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }

                    // When the header save fails, the method returns here, before any line, item
                    // rate, reference, voucher or stock write, so no challan is cleared either.
                    if (Res <= 0)
                    {
                        return Res;
                    }

                    if (Res > 0)
                    {
                        // ObjInvoice must really be a Purchase. Otherwise the cast throws after
                        // the header is already saved, and the catch block returns 0.
                        Purchase objTemp = (Purchase)ObjInvoice;
                        for (int i = 0; i < objTemp.InvoiceItemDetail.Count; i++)
                        {

                            // Each line is tied to the header through the new invoice id and
                            // flagged "New" so that its save inserts a row.
                            objTemp.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            objTemp.InvoiceItemDetail[i].SaveFlag = "New";
                            Item ObjItem = new Item();
                            // Convert.ToInt64 throws on an item id that is not numeric, which ends
                            // the save through the catch block part way through the lines.
                            ObjItem.Id__IM_ItemId = Convert.ToInt64(objTemp.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem.SaleRate1__IM_SRate1 = objTemp.InvoiceItemDetail[i].Rate__IT_Rate;
                            LstPurhcItem.Add(ObjItem);

                            objData = objTemp.InvoiceItemDetail[i];
                            // A failed line save sets Res to 0, and later lines do not restore it.
                            // The value left after the loop decides whether the challans get
                            // cleared. An invoice with no lines keeps the header result.
                            if (ObjAmiDL.Save(objData) != 1)
                            {
                                Res = 0;
                            }
                        }
                    }
                    // This runs only after the header saved, with one entry per line.
                    Update_Item_Rate(ref LstPurhcItem);

                    // The exact, case-sensitive text "Cash" skips the reference entry; every other
                    // value, including null, writes one.
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    // The voucher is written even when a line save failed and Res is already 0.
                    Save_JobworkToVoucher(ref ObjInvoice, "New");

                    //Stock Entry On Every Challan
                    string Stock_Save_Flag = "";

                    // StockSaveFlag defaults to "T" when the INI has no entry, and only the exact
                    // text "T" turns the stock entry on.
                    Stock_Save_Flag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkNewProcess",
                     "StockSaveFlag", "T");

                    if (Stock_Save_Flag.ToString() == "T")
                    {
                        Purchase objTemp1 = (Purchase)ObjInvoice;
                        Save_PurchaseToStockMaster(ref objTemp1, "New", true);
                    }


                    string Ref_Save_Flag = "";

                    // The INI key is read by the spelling "SrockReferenceFlag". It defaults to
                    // "F", so stock references are written only when the INI sets it to "T".
                    Ref_Save_Flag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkNewProcess",
                     "SrockReferenceFlag", "F");

                    if (Ref_Save_Flag.ToString() == "T")
                    {
                        Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {

                    // Edit keeps the existing invoice id and number and only refreshes the amount
                    // in words before saving the header over the old one.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objData = ObjInvoice;
                    Res = ObjAmiDL.Save(objData);
                    if (Res == 1)
                    {

                        // On success Res takes the existing invoice id; no new id is allocated in
                        // Edit mode.
                        Res = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }

                    // The connection is kept in the shared cn member and is used by the line
                    // delete below.
                    cn = objCmp.ConnectForReader(0);

                    if (Res > 0)
                    {
                        // All stored lines of the invoice are deleted and the current list is
                        // inserted again. Lines removed on screen therefore disappear, and kept
                        // lines are not stored twice.
                        string sqldel = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand cmddel = new MySqlCommand(sqldel, cn);
                        cmddel.ExecuteNonQuery();

                        Purchase objTemp = (Purchase)ObjInvoice;
                        for (int i = 0; i < objTemp.InvoiceItemDetail.Count; i++)
                        {

                            // Every line is saved as "New" because the delete above has already
                            // removed its old row.
                            objTemp.InvoiceItemDetail[i].SaveFlag = "New";
                            objTemp.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Item ObjItem = new Item();
                            ObjItem.Id__IM_ItemId = Convert.ToInt64(objTemp.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem.SaleRate1__IM_SRate1 = objTemp.InvoiceItemDetail[i].Rate__IT_Rate;
                            LstPurhcItem.Add(ObjItem);

                            objData = objTemp.InvoiceItemDetail[i];
                            if (ObjAmiDL.Save(objData) != 1)
                            {
                                Res = 0;
                            }

                        }
                    }

                    // This also runs when the header save failed; the list is then empty because
                    // the loop was skipped.
                    Update_Item_Rate(ref LstPurhcItem);

                    // The old reference and voucher rows of this invoice are deleted with type "P"
                    // before new ones are saved, so an edit replaces them. These deletes run
                    // whatever Res holds.
                    Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");

                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    Save_JobworkToVoucher(ref ObjInvoice, "New");

                    string Stock_Save_Flag = "";

                    Stock_Save_Flag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkNewProcess",
                     "StockSaveFlag", "T");

                    if (Stock_Save_Flag.ToString() == "T")
                    {
                        // The old stock rows are removed just before they are written again, so
                        // the edited invoice does not count its stock twice.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "P");
                        Purchase objTemp1 = (Purchase)ObjInvoice;
                        Save_PurchaseToStockMaster(ref objTemp1, "New", true);
                    }

                    //stock refernce

                    string Ref_Save_Flag = "";

                    Ref_Save_Flag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkNewProcess",
                     "SrockReferenceFlag", "F");

                    if (Ref_Save_Flag.ToString() == "T")
                    {
                        // As with stock, the old stock reference rows are removed before the
                        // current ones are saved.
                        Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, "P");
                        Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                    }


                }
                // The challans are cleared only when no save failed. In Edit mode
                // this runs again on every save and overwrites the invoice id stored on the
                // challans.
                if (Res > 0)
                {
                    // Flag is passed as "", so only the clearing update runs and the reopening
                    // branch of UpdateJobworkOutClear is skipped.
                    UpdateJobworkOutClear(ObjInvoice.ChallanId__IM_ChallanIds, Res, "");
                }

                return Res;
            }
            catch (Exception ex)
            {
                // The message joins the class name, the method name, the exception message and its
                // source. It is shown modally, so the caller waits until it is dismissed, and then
                // logged.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion

        #region JOB OUTWARD
        /// <summary>
        /// Same flow as Save_InJobworkForQuadalio. The only difference is that the challans are
        /// cleared through UpdateJobworkOutClear_GSM, which leaves IM_ChallanIds in place when it
        /// reopens them.
        /// </summary>
        public long Save_InJobworkForGSM(BaseInvoice ObjInvoice)
        {
            // Errors are handled as in Save_InJobworkForQuadalio: shown, logged and returned as 0
            // with no rollback of earlier writes.
            try
            {
                AmiData objData = new AmiData();
                List<Item> LstPurhcItem = new List<Item>();
                long Res = 0;
                long Id = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    // The new invoice id is stored in the shared InvoiceId member, which the line
                    // loop reads below.
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    if (Id > 0)
                    {
                        long pId = Check_Max_InvoiceNO(ObjInvoice.Prefix__IM_Prefix);
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(pId.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                    }

                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objData = ObjInvoice;

                    Res = ObjAmiDL.Save(objData);
                    if (Res == 1)
                    {
                        Res = Convert.ToInt64(InvoiceId);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }

                    // A failed header save returns before any lines or ledger entries are written,
                    // so no challan is touched.
                    if (Res <= 0)
                    {
                        return Res;
                    }

                    if (Res > 0)
                    {
                        Purchase objTemp = (Purchase)ObjInvoice;
                        for (int i = 0; i < objTemp.InvoiceItemDetail.Count; i++)
                        {

                            objTemp.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            objTemp.InvoiceItemDetail[i].SaveFlag = "New";
                            Item ObjItem = new Item();
                            ObjItem.Id__IM_ItemId = Convert.ToInt64(objTemp.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem.SaleRate1__IM_SRate1 = objTemp.InvoiceItemDetail[i].Rate__IT_Rate;
                            LstPurhcItem.Add(ObjItem);

                            objData = objTemp.InvoiceItemDetail[i];
                            if (ObjAmiDL.Save(objData) != 1)
                            {
                                Res = 0;
                            }
                        }
                    }
                    // As in Save_InJobworkForQuadalio, this runs only once the header saved and
                    // the line loop has filled the list.
                    Update_Item_Rate(ref LstPurhcItem);

                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    Save_JobworkToVoucher(ref ObjInvoice, "New");

                    //Stock Entry On Every Challan
                    string Stock_Save_Flag = "";

                    Stock_Save_Flag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkNewProcess",
                     "StockSaveFlag", "T");

                    if (Stock_Save_Flag.ToString() == "T")
                    {
                        Purchase objTemp1 = (Purchase)ObjInvoice;
                        Save_PurchaseToStockMaster(ref objTemp1, "New", true);
                    }


                    string Ref_Save_Flag = "";

                    Ref_Save_Flag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkNewProcess",
                     "SrockReferenceFlag", "F");

                    if (Ref_Save_Flag.ToString() == "T")
                    {
                        Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {

                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objData = ObjInvoice;
                    Res = ObjAmiDL.Save(objData);
                    if (Res == 1)
                    {

                        Res = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }

                    cn = objCmp.ConnectForReader(0);

                    if (Res > 0)
                    {
                        // The stored lines are deleted and then inserted again from the current
                        // list, as in the other edit paths.
                        string sqldel = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand cmddel = new MySqlCommand(sqldel, cn);
                        cmddel.ExecuteNonQuery();

                        Purchase objTemp = (Purchase)ObjInvoice;
                        for (int i = 0; i < objTemp.InvoiceItemDetail.Count; i++)
                        {

                            objTemp.InvoiceItemDetail[i].SaveFlag = "New";
                            objTemp.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Item ObjItem = new Item();
                            ObjItem.Id__IM_ItemId = Convert.ToInt64(objTemp.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem.SaleRate1__IM_SRate1 = objTemp.InvoiceItemDetail[i].Rate__IT_Rate;
                            LstPurhcItem.Add(ObjItem);

                            objData = objTemp.InvoiceItemDetail[i];
                            if (ObjAmiDL.Save(objData) != 1)
                            {
                                Res = 0;
                            }

                        }
                    }

                    Update_Item_Rate(ref LstPurhcItem);

                    // The old reference and voucher rows for type "P" are removed so the calls
                    // below replace them instead of adding to them.
                    Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");

                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    Save_JobworkToVoucher(ref ObjInvoice, "New");

                    string Stock_Save_Flag = "";

                    Stock_Save_Flag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkNewProcess",
                     "StockSaveFlag", "T");

                    if (Stock_Save_Flag.ToString() == "T")
                    {
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "P");
                        Purchase objTemp1 = (Purchase)ObjInvoice;
                        Save_PurchaseToStockMaster(ref objTemp1, "New", true);
                    }

                    //stock refernce

                    string Ref_Save_Flag = "";

                    Ref_Save_Flag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseJobworkNewProcess",
                     "SrockReferenceFlag", "F");

                    if (Ref_Save_Flag.ToString() == "T")
                    {
                        Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, "P");
                        Save_InvoiceToStockRefernce(ref ObjInvoice, "New");
                    }


                }
                if (Res > 0)
                {
                    // With Flag "" only the clearing update runs, writing this invoice id into
                    // IM_ChallanIds of each listed challan.
                    UpdateJobworkOutClear_GSM(ObjInvoice.ChallanId__IM_ChallanIds, Res, "");
                }

                return Res;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion


        #region Clear Invoice

        /// <summary>
        /// To Save Jobwork Invoice Data
        /// </summary>
        /// <param name="ObjInvoice"></param>
        /// <returns></returns>
        public long Save_InJobworkForBELSAREX(BaseInvoice ObjInvoice)
        {
            // Errors end in a message box, a log entry and a return of 0, like the other save
            // methods.
            try
            {
                AmiData objData = new AmiData();
                List<Item> LstPurhcItem = new List<Item>();
                long Res = 0;
                long Id = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    // GetId gives the new invoice id, which is kept in the InvoiceId member for
                    // the line loop.
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    if (Id > 0)
                    {
                        long pId = Check_Max_InvoiceNO(ObjInvoice.Prefix__IM_Prefix);
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(pId.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                    }

                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objData = ObjInvoice;

                    Res = ObjAmiDL.Save(objData);
                    if (Res == 1)
                    {
                        Res = Convert.ToInt64(InvoiceId);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }

                    // When the header save fails, the method stops before any line, reference or
                    // voucher is written.
                    if (Res <= 0)
                    {
                        return Res;
                    }

                    if (Res > 0)
                    {
                        Purchase objTemp = (Purchase)ObjInvoice;
                        for (int i = 0; i < objTemp.InvoiceItemDetail.Count; i++)
                        {

                            objTemp.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            objTemp.InvoiceItemDetail[i].SaveFlag = "New";
                            Item ObjItem = new Item();
                            ObjItem.Id__IM_ItemId = Convert.ToInt64(objTemp.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem.SaleRate1__IM_SRate1 = objTemp.InvoiceItemDetail[i].Rate__IT_Rate;
                            LstPurhcItem.Add(ObjItem);

                            objData = objTemp.InvoiceItemDetail[i];
                            if (ObjAmiDL.Save(objData) != 1)
                            {
                                Res = 0;
                            }
                        }
                    }

                    // This method ends with the reference and voucher entries only; it writes no
                    // stock master or stock reference rows in either mode.
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    Save_JobworkToVoucher(ref ObjInvoice, "New");

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {

                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objData = ObjInvoice;
                    Res = ObjAmiDL.Save(objData);
                    if (Res == 1)
                    {

                        Res = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }

                    cn = objCmp.ConnectForReader(0);

                    if (Res > 0)
                    {
                        // The existing lines are removed so that the loop below inserts the full
                        // current set again.
                        string sqldel = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand cmddel = new MySqlCommand(sqldel, cn);
                        cmddel.ExecuteNonQuery();

                        Purchase objTemp = (Purchase)ObjInvoice;
                        for (int i = 0; i < objTemp.InvoiceItemDetail.Count; i++)
                        {

                            objTemp.InvoiceItemDetail[i].SaveFlag = "New";
                            objTemp.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Item ObjItem = new Item();
                            ObjItem.Id__IM_ItemId = Convert.ToInt64(objTemp.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem.SaleRate1__IM_SRate1 = objTemp.InvoiceItemDetail[i].Rate__IT_Rate;
                            LstPurhcItem.Add(ObjItem);

                            objData = objTemp.InvoiceItemDetail[i];
                            if (ObjAmiDL.Save(objData) != 1)
                            {
                                Res = 0;
                            }

                        }
                    }

                    // The old reference and voucher rows are deleted before new ones are saved, so
                    // an edit does not leave two sets.
                    Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");

                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    Save_JobworkToVoucher(ref ObjInvoice, "New");

                }
                if (Res > 0)
                {
                    // The BELSAREX variant of challan clearing runs only when the invoice id came
                    // back positive.
                    UpdateJobworkOutClear_BELSAREX(ObjInvoice.ChallanId__IM_ChallanIds, Res, "");
                }

                return Res;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Links the listed challans to an invoice through IM_CommId and copies the customer
        /// reference number onto them and onto the jobwork records their IM_RefId columns point to.
        /// Flag is accepted but not read.
        /// </summary>
        public void UpdateJobworkInOutClear(string ChallanID, long InvoiceID, string CustRefNo, string Flag)
        {
            string qry = "";
            MySqlCommand cmd;
            MySqlDataReader dr;
            string RefID = "";
            try
            {
                // A null list returns at once. An empty string passes this check but skips all
                // three statements.
                if (ChallanID == null)
                {
                    return;
                }
                if (ChallanID.Length > 0)
                {
                    cn = objCmp.ConnectForReader();
                    qry = "";

                    cmd = new MySqlCommand("", cn);
                    // group_concat returns a single row holding the RefIds of all listed challans
                    // as one comma-separated string, ready to feed back into AddIdListParameters.
                    qry = "select group_concat(IM_RefId) RefId from jobwork_master where IM_Id in (" + AddIdListParameters(cmd, ChallanID, "ChallanId") + ")";
                    cmd.CommandText = qry;
                    dr = cmd.ExecuteReader();
                    RefID = "";
                    // The aggregate gives one row. When no challan matches, the value is DBNull
                    // and RefID becomes an empty string.
                    while (dr.Read())
                    {

                        RefID = dr["RefId"].ToString();

                    }
                    // The reader must be closed before the next command runs, because a MySQL
                    // connection allows only one open reader at a time.
                    dr.Close();

                    // Each statement gets a new command, so its parameter list starts empty and
                    // the generated names cannot clash with the earlier query.
                    cmd = new MySqlCommand("", cn);
                    // InvoiceID is a long, so it is appended as a plain number; the customer
                    // reference goes in as @CustRefNo, with null stored as an empty string.
                    qry = "Update  jobwork_master set IM_CommId = " + InvoiceID + ",IM_CustRefNo = @CustRefNo where IM_Id in (" + AddIdListParameters(cmd, ChallanID, "ChallanId") + ") ";
                    cmd.CommandText = qry;
                    cmd.Parameters.AddWithValue("@CustRefNo", CustRefNo ?? "");
                    cmd.ExecuteNonQuery();

                    cmd = new MySqlCommand("", cn);
                    // The referenced records receive only the customer reference, not the invoice
                    // id. An empty RefID becomes IN (NULL), which updates no rows.
                    qry = "Update  jobwork_master set IM_CustRefNo = @CustRefNo where IM_Id  in ( " + AddIdListParameters(cmd, RefID, "RefId") + " ) ";
                    cmd.CommandText = qry;
                    cmd.Parameters.AddWithValue("@CustRefNo", CustRefNo ?? "");
                    cmd.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Does only the second step of UpdateJobworkInOutClear: the listed challans get the
        /// invoice id in IM_CommId and the customer reference number, and referenced records are
        /// left alone.
        /// </summary>
        public void UpdateJobworkInClear(string ChallanID, long InvoiceID, string CustRefNo, string Flag)
        {

            try
            {
                string qry = "";
                MySqlCommand cmd;

                // A null list returns at once, and an empty string skips the update.
                if (ChallanID == null)
                {
                    return;
                }
                if (ChallanID.Length > 0)
                {
                    cn = objCmp.ConnectForReader();
                    qry = "";

                    cmd = new MySqlCommand("", cn);
                    qry = "Update  jobwork_master set IM_CommId = " + InvoiceID + ",IM_CustRefNo = @CustRefNo where IM_Id in (" + AddIdListParameters(cmd, ChallanID, "ChallanId") + ") ";
                    cmd.CommandText = qry;
                    cmd.Parameters.AddWithValue("@CustRefNo", CustRefNo ?? "");
                    cmd.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Marks the listed challans as cleared and writes the invoice id into their IM_ChallanIds.
        /// With Flag "Delete" it reopens every challan holding that invoice id and leaves the link
        /// value in place.
        /// </summary>
        public void UpdateJobworkOutClear_GSM(string ChallanID, long InvoiceID, string Flag)
        {
            try
            {
                string qry = "";
                MySqlCommand cmd;

                // Returning on null also skips the "Delete" branch, so a reopen call must pass a
                // non-null list, for example "".
                if (ChallanID == null)
                {
                    return;
                }
                if (ChallanID.Length > 0)
                {
                    cn = objCmp.ConnectForReader();
                    qry = "";

                    cmd = new MySqlCommand("", cn);
                    // IM_Cleared is set to 'T', and IM_ChallanIds of each challan stores the
                    // invoice that cleared it, which is the key the delete branch searches by.
                    qry = "Update  jobwork_master set IM_Cleared ='T',IM_ChallanIds = " + InvoiceID + " where IM_Id in (" + AddIdListParameters(cmd, ChallanID, "ChallanId") + ") ";
                    cmd.CommandText = qry;
                    cmd.ExecuteNonQuery();
                }

                // This branch runs after the clearing update. A call that passes both a challan
                // list and "Delete" therefore ends with those same challans reopened.
                if (Flag == "Delete")
                {

                    cn = objCmp.ConnectForReader();
                    // The rows are found through the stored invoice id, compared as quoted text,
                    // so no challan list is needed here.
                    qry = "Update  jobwork_master set IM_Cleared ='F' where IM_ChallanIds = '" + InvoiceID + "' ";
                    cmd = new MySqlCommand(qry, cn);
                    cmd.ExecuteNonQuery();

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        /// <summary>
        /// Marks the listed challans as cleared by the given invoice. With Flag "Delete" it reopens
        /// all challans cleared by that invoice and unlinks them.
        /// </summary>
        public void UpdateJobworkOutClear(string ChallanID, long InvoiceID, string Flag)
        {
            try
            {
                string qry = "";
                MySqlCommand cmd;

                if (ChallanID == null)
                {
                    return;
                }
                if (ChallanID.Length > 0)
                {
                    // The shared cn member is replaced with a new reader connection before the
                    // update.
                    cn = objCmp.ConnectForReader();
                    qry = "";

                    cmd = new MySqlCommand("", cn);
                    // Each listed challan gets IM_Cleared 'T' and the invoice id in IM_ChallanIds,
                    // which the delete branch later matches on.
                    qry = "Update  jobwork_master set IM_Cleared ='T',IM_ChallanIds = " + InvoiceID + " where IM_Id in (" + AddIdListParameters(cmd, ChallanID, "ChallanId") + ") ";
                    cmd.CommandText = qry;
                    cmd.ExecuteNonQuery();
                }
                // This branch is reached only when ChallanID is not null, since a null list
                // returned above.
                if (Flag == "Delete")
                {

                    cn = objCmp.ConnectForReader();
                    // Unlike the GSM variant, this also resets IM_ChallanIds to '0', so a reopened
                    // challan keeps no link to the invoice.
                    qry = "Update  jobwork_master set IM_Cleared ='F',IM_ChallanIds ='0' where IM_ChallanIds = '" + InvoiceID + "' ";
                    cmd = new MySqlCommand(qry, cn);
                    cmd.ExecuteNonQuery();

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private static string AddIdListParameters(MySqlCommand cmd, string values, string prefix)
        {
            List<string> names = new List<string>();
            // A null list is treated as empty. Each piece is trimmed, so spaces around commas do
            // not end up in the bound values.
            foreach (string part in (values ?? "").Split(','))
            {
                string value = part.Trim();
                if (value.Length == 0)
                {
                    continue;
                }
                // The number comes from the count of names added so far, so skipped blank pieces
                // leave no gaps in the numbering.
                string name = "@" + prefix + names.Count;
                // Values are bound as strings exactly as they appear in the list.
                cmd.Parameters.AddWithValue(name, value);
                names.Add(name);
            }
            // With no usable ids the text "NULL" is returned, so the caller's IN (NULL) is still
            // valid SQL and matches no rows.
            return names.Count > 0 ? string.Join(",", names) : "NULL";
        }

        #endregion

        #endregion
    }
}
