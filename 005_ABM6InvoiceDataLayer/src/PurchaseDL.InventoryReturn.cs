/*
 * Saves purchase returns and keeps stock and vouchers in step with them. It also deletes
 * agent-commission purchases and collects lorry-receipt numbers from purchase masters.
 * Save_PurchaseInventory_Return is the main path: it saves the master and item rows through
 * ObjAmiDL, writes outgoing stock rows, posts vouchers, and finally marks the matching purchase
 * stock rows as cleared. In Edit mode the old state is undone first: earlier purchase stock rows
 * are reset, old item, stock and voucher rows are removed, and then everything is written again as
 * new. Every method reassigns the shared cn field from objCmp.ConnectForReader before it runs a
 * command, and INI flags decide whether the stock and voucher steps run.
 */
using ABM6_Item;
using ABM6_Reference;
using ABM6_Voucher.Defination;
using Weldano;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    #region References

    using ABM6_Invoice.Defination;
    using LorraTor;
    using ABM6_Item.DataLayer;
    using ABM6_Challan.DataLayer;
    using ABM6_Challan.Defination;
    using ABM6_Voucher.DataLayer;
    using ABM6_Item.Defination;

    #endregion

    public partial class PurchaseDL
    {
        /// <summary>
        /// Deletes the master, the item rows, the 'PComm' purchase vouchers and the 'SC' reference
        /// rows for Id. It then recalculates opening and closing balances for every account those
        /// vouchers used. It returns 0 both on success and after a caught error, which it shows and
        /// logs.
        /// </summary>
        public int DeleteInvoice_ForAgentComm(Int64 Id)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd9 = new MySqlCommand("delete from purchase_master  where IM_Id=" + Id, cn);
                cmd9.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd10 = new MySqlCommand("delete from purchase_transaction where IT_Id=" + Id, cn);
                cmd10.ExecuteNonQuery();


                cn = objCmp.ConnectForReader(0);
                // The account ids are read here, before the vouchers are deleted below, because
                // afterwards no row would be left to say which balances need recalculating.
                string qry1 = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P') and  V_Type='PComm'";
                MySqlCommand cmd11 = new MySqlCommand(qry1, cn);
                // Starts with room for 10 accounts and grows when more voucher rows are read.
                string[] accid = new string[10];
                MySqlDataReader RS2 = cmd11.ExecuteReader();
                int ii1 = 0;
                while (RS2.Read())
                {
                    // The array doubles when it fills, so an 11th row grows it from 10 to 20
                    // slots.
                    if (ii1 == accid.Length) Array.Resize(ref accid, accid.Length * 2);
                    // Going through Int64 and back to a string turns the id into plain digits. A
                    // value that isn't a number throws, and the catch below handles it.
                    accid[ii1] = Convert.ToInt64(RS2["V_AccId"].ToString()).ToString();
                    ii1++;
                }

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd12 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_Type='PComm'", cn);
                cmd12.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd13 = new MySqlCommand("delete from reference where R_Id=" + Id + "  and R_Type='SC'", cn);
                cmd13.ExecuteNonQuery();

                // Slots are filled in order from index 0, so the first null marks the end of the
                // ids read. An account that appears in several vouchers is recalculated once for
                // each of them.
                for (int i3 = 0; i3 < accid.Length; i3++)
                {
                    if (accid[i3] != null)
                    {
                        Int64 A = Int64.Parse(accid[i3].ToString());
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(A, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }



                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;

            }
        }

        public string Get_LrNoFromPurchase(string Ids)
        {
            string strLrNos = "";
            cn = objCmp.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand("", cn);
            // A null list is treated as an empty string, which gives one empty parameter instead
            // of an exception.
            string[] arrIds = (Ids ?? "").Split(',');
            string[] paramNames = new string[arrIds.Length];
            for (int i = 0; i < arrIds.Length; i++)
            {
                paramNames[i] = "@Id" + i;
                cmd.Parameters.AddWithValue(paramNames[i], arrIds[i].Trim().Trim('\''));
            }
            cmd.CommandText = "select * from purchase_master where IM_Id in (" + string.Join(",", paramNames) + ")";
            MySqlDataReader RS1 = cmd.ExecuteReader();
            while (RS1.Read())
            {
                string strLrNo = RS1["IM_LrNo"].ToString();
                // Blank LR numbers are skipped so the result has no empty entries such as "A,,B".
                if (strLrNo.Length > 0)
                {
                    strLrNos = strLrNos + strLrNo + ",";
                }
            }

            if (strLrNos.Length > 0)
            {
                // Removes the trailing comma, so "L1,L2," becomes "L1,L2". A result with no LR
                // numbers stays empty.
                strLrNos = strLrNos.Substring(0, strLrNos.Length - 1);
            }


            return strLrNos;
        }
        /// <summary>
        /// Handles the SaveFlag values "New" and "Edit" and returns the invoice id when the save
        /// succeeds. A non-positive Save result is returned as it is, and 0 is returned after a
        /// caught error. Any other SaveFlag saves nothing and returns 0.
        /// </summary>
        public Int64 Save_PurchaseInventory_Return(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData Ami = new AmiData();
                string Save_Flag;
                string StrWHEREINIT;
                List<Item> ObjItemList = new List<Item>();

                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag;
                oGlobal.objLog.WriteLog(LogMessage);

                Int64 Invoice_Id = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;

                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // A new return gets its record id for the invoice type, and its Id is then
                    // built from the type and that record id. InvoiceId holds that value for the
                    // item rows below.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    InvoiceId = GetId(ObjInvoice.Type__IM_Type,
                               ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    LorraTor.AmiData BaseData = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    Invoice_Id = ObjAmiDL.Save(BaseData);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // A Save result of 1 counts as success and is replaced by the real id: Save
                    // returning 1 with InvoiceId "57" gives 57.
                    if (Invoice_Id == 1)
                    {
                        Invoice_Id = Convert.ToInt64(InvoiceId);
                    }

                    // If the master save fails, the method returns here, so no items, stock or
                    // vouchers are written.
                    if (Invoice_Id <= 0)
                    {
                        return Invoice_Id;
                    }

                    if (Invoice_Id > 0)
                    {
                        Defination.Purchase ObjInvTrans1 = (Defination.Purchase)ObjInvoice;

                        // Each item is tied to the master id and saved as a new row. The loop
                        // stops at the first failed item, and Invoice_Id keeps that item's result
                        // for the check before the clearing step.
                        for (int I = 0; I < ObjInvTrans1.InvoiceItemDetail.Count; I = I + 1)
                        {
                            ObjInvTrans1.InvoiceItemDetail[I].Id__IT_Id = InvoiceId;
                            ObjInvTrans1.InvoiceItemDetail[I].SaveFlag = "New";

                            LorraTor.AmiData BaseData1 = ObjInvTrans1.InvoiceItemDetail[I];
                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Invoice_Id = ObjAmiDL.Save(BaseData1);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (Invoice_Id == 1)
                            {
                                Invoice_Id = Convert.ToInt64(InvoiceId);
                            }
                            if (Invoice_Id <= 0)
                            {
                                break;
                            }
                        }
                    }
                    
                    // StockSaveFlag in section PurchaseReturnNew defaults to "T" when absent. Only
                    // "T" turns on stock writing.
                    Save_Flag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseReturnNew", "StockSaveFlag", "T");

                    if (Save_Flag.ToString() == "T")
                    {
                        LogMessage = "Call Function Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // OpeningFlag is true here, so the opening and closing stock is
                        // recalculated in this call.
                        Save_InvoiceToStockMaster_Inventory_Return(ref ObjInvoice, "New", true);
                        LogMessage = "      Success Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                    // VoucherreferenceSaveFlag works the same way for voucher posting, with "T" as
                    // its default.
                    StrWHEREINIT = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseReturnNew", "VoucherreferenceSaveFlag", "T");

                    if (StrWHEREINIT.ToString() == "T")
                    {
                        // An unregistered party with reverse charge set to "T" is posted through
                        // the separate unregistered voucher routine.
                        if (ObjInvoice.Remarks3__IM_Remarks3 == "UnRegistered" && ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                        {
                            Save_PurchaseReturnToVoucher_UnRegistered(ref ObjInvoice, "New", true);
                        }
                        else
                        {
                            Save_PurchaseReturnToVoucher(ref ObjInvoice, "New", true);
                        }
                    }
                }

                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // In Edit mode the existing Id is kept. The master is saved first, then the
                    // old item rows are used to reset the purchase stock rows, deleted, and saved
                    // again from the current items.
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    LorraTor.AmiData BaseData = ObjInvoice;
                    Invoice_Id = ObjAmiDL.Save(BaseData);
                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    if (Invoice_Id == 1)
                    {
                        Invoice_Id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                   
                    // This must run before the delete below, because it reads this return's saved
                    // item rows to find which purchase stock rows to reset.
                    UpdateStock_Clear_BeforeSave_Return(ObjInvoice.Id__IM_Id);

                    cn = objCmp.ConnectForReader(0);
                    if (Invoice_Id > 0)
                    {
                        // All old item rows are removed and every current item is saved again as
                        // new, so items dropped from the return do not remain.
                        string DelTrans = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand cmd11 = new MySqlCommand(DelTrans, cn);
                        cmd11.ExecuteNonQuery();

                        Defination.Purchase ObjInvTrans1 = (Defination.Purchase)ObjInvoice;
                        for (int I = 0; I < ObjInvTrans1.InvoiceItemDetail.Count; I++)
                        {
                            ObjInvTrans1.InvoiceItemDetail[I].SaveFlag = "New";
                            ObjInvTrans1.InvoiceItemDetail[I].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            Item it = new Item();
                            it.Id__IM_ItemId = Convert.ToInt64(ObjInvTrans1.InvoiceItemDetail[I].ItemId__IT_ItemId);
                            it.SaleRate1__IM_SRate1 = ObjInvTrans1.InvoiceItemDetail[I].Rate__IT_Rate;
                            ObjItemList.Add(it);

                            LorraTor.AmiData BaseData1 = ObjInvTrans1.InvoiceItemDetail[I];
                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Invoice_Id = ObjAmiDL.Save(BaseData1);
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (Invoice_Id == 1)
                            {
                                Invoice_Id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                            if (Invoice_Id <= 0)
                            {
                                break;
                            }
                        }
                    }
                    
                    Save_Flag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseReturnNew", "StockSaveFlag", "T");
                    if (Save_Flag.ToString() == "T")
                    {
                        LogMessage = "Call Function Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // Removes the earlier '-' PR stock rows for this Id and Edit_Prefix and
                        // recalculates those items. The current items are then written again.
                        Delete_Fromstock_master_Inventory(ObjInvoice.Id__IM_Id, ObjInvoice.Edit_Prefix, "PR");
                        LogMessage = "      Success.... Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call FunctionSave_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToStockMaster_Inventory_Return(ref ObjInvoice, "New", true);
                        LogMessage = "      Suceess.... Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);

                       
                    }
                    StrWHEREINIT = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseReturnNew", "VoucherreferenceSaveFlag", "T");
                    if (StrWHEREINIT.ToString() == "T")
                    {
                        // Delete_FromVoucher runs with type "PR" before the voucher is posted
                        // again for the edited return.
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id, "PR");
                        if (ObjInvoice.Remarks3__IM_Remarks3 == "UnRegistered" && ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                        {
                            Save_PurchaseReturnToVoucher_UnRegistered(ref ObjInvoice, "New", true);
                        }
                        else
                        {
                            Save_PurchaseReturnToVoucher(ref ObjInvoice, "New", true);
                        }
                    }
                }

                // Any positive result leads to marking the referenced purchase stock rows as
                // cleared, with each item's stock quantity recorded as received.
                if (Invoice_Id > 0)
                {

                    LogMessage = "Call Function UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    UpdateStock_Clear_Return(ObjInvoice);
                    LogMessage = "      Success  UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);
                }

                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag;
                oGlobal.objLog.WriteLog(LogMessage);

                LogMessage = "Return InvoiceId : " + Invoice_Id.ToString();
                oGlobal.objLog.WriteLog(LogMessage);

                return Invoice_Id;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;

            }

        }

        /// <summary>
        /// Writes one outgoing stock_master row per item, with sign '-' and type "PR". It reuses a
        /// single StockMaster object, overwriting its fields and saving it with SaveFlag "New" for
        /// each item. When OpeningFlag is true, it then recalculates opening and closing stock for
        /// each distinct item. Errors are logged and rethrown to the caller.
        /// </summary>
        public void Save_InvoiceToStockMaster_Inventory_Return(ref BaseInvoice ObjInvoice, string SaveFlag, bool OpeningFlag)
        {
            try
            {
                StockMaster StkMaster = new StockMaster(objCmp, oGlobal);
                Defination.Purchase ObjInvoice1 = (Defination.Purchase)ObjInvoice;
                for (int I = 0; I < ObjInvoice1.InvoiceItemDetail.Count; I++)
                {
                    StkMaster.Id__S_Id = ObjInvoice1.Id__IM_Id;
                    StkMaster.MacId__S_MacId = ObjInvoice1.MacId__IM_MacId;
                    StkMaster.RecId__S_RecId = ObjInvoice1.RecordId__IM_RecId;
                    StkMaster.Date__S_Date = ObjInvoice1.Date__IM_Date;
                    StkMaster.Year__S_Year = ObjInvoice1.Year__IM_Year;
                    StkMaster.EntryNo__S_EntryNo = "";
                    StkMaster.Remarks__S_Remarks = ObjInvoice1.Remarks1__IM_Remarks1;
                    // CustomerId and SalesAccId are cast to long, so this code expects both to
                    // hold numeric values.
                    StkMaster.AccId__S_AccId = (long)ObjInvoice1.CustomerId__IM_CustId;
                    StkMaster.SalesAccId__S_SalesAccId = (long)ObjInvoice1.SalesAccId__IM_SalesAccId;
                    StkMaster.QtySign__S_QtySign = '-';
                    StkMaster.BillNo__S_BillNo = ObjInvoice1.InvoiceNumber__IM_InvoiceNo.ToString();
                    StkMaster.VoucherType__S_VoucherType = "PR";
                    StkMaster.SrNo__S_SrNo = int.Parse(ObjInvoice1.InvoiceItemDetail[I].SrNo__IT_SrNo.ToString());
                    StkMaster.ItemId__S_ItemId = long.Parse(ObjInvoice1.InvoiceItemDetail[I].ItemId__IT_ItemId.ToString());
                    // The quantity defaults to Pcs and is replaced by StockQty when StockQty is
                    // positive: Pcs 10 with StockQty 9.5 stores 9.5, and StockQty 0 stores 10.
                    StkMaster.Qty__S_Qty = double.Parse(ObjInvoice1.InvoiceItemDetail[I].Pcs__IT_Pcs.ToString());
                    if (ObjInvoice1.InvoiceItemDetail[I].StockQty__IT_StockQty > 0)
                    {
                        StkMaster.Qty__S_Qty = double.Parse(ObjInvoice1.InvoiceItemDetail[I].StockQty__IT_StockQty.ToString());
                    }

                    StkMaster.Rate__S_Rate = ObjInvoice1.InvoiceItemDetail[I].Rate__IT_Rate;
                    // VchFlag stores the invoice prefix. Delete_Fromstock_master_Inventory matches
                    // rows on this value, via Edit_Prefix.
                    StkMaster.VchFlag__S_VchFlag = ObjInvoice1.Prefix__IM_Prefix.ToString();
                    StkMaster.Category__S_Category = ObjInvoice1.InvoiceItemDetail[I].Desc1__IT_Desc1;
                    StkMaster.Cleared__S_Cleared = "F";
                    StkMaster.RollNo__S_RollNo = ObjInvoice1.InvoiceItemDetail[I].Desc3__IT_Desc3;

                    StkMaster.SaveFlag = "New";
                    StkMaster.WhereCondition = "";
                    LorraTor.AmiData BaseData2 = new AmiData();
                    BaseData2 = StkMaster;
                    ObjAmiDL.Save(BaseData2);
                }

                ////////////
                ///OPENING
                /////
                if (OpeningFlag == true)
                {
                    cn = objCmp.ConnectForReader(0);

                    // Item ids come from the saved purchase_transaction rows, grouped so each item
                    // is recalculated only once. The item rows must therefore already be saved
                    // when this runs.
                    string qry1 = @" select IT_ItemId from purchase_transaction where IT_Id = " + ObjInvoice.Id__IM_Id + @" 
                                            group by IT_ItemId
                                            ";
                    System.Data.DataTable dt = new DataTable();
                    MySqlDataAdapter da = new MySqlDataAdapter(qry1, cn);
                    da.Fill(dt);
                    for (int I = 0; I < dt.Rows.Count; I++)
                    {

                        Int64 ItemId = Int64.Parse(dt.Rows[I]["IT_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Unlike the other methods here, this one shows no message box. It rethrows after
                // logging so the caller's catch reports the error.
                throw;

            }
        }

        /// <summary>
        /// For each saved item row of return Id, resets the matching purchase stock row to
        /// S_Cleared 'F' with S_RcvdStock 0. The row is matched as sign '+' and type 'P', with S_Id
        /// = IT_RefId, S_SrNo = IT_Flag, the item id and the roll number. Errors are shown and
        /// logged but not rethrown, so the save carries on.
        /// </summary>
        public void UpdateStock_Clear_BeforeSave_Return(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string qry = "select * from purchase_transaction where IT_Id = " + Id;
                MySqlCommand cmd1 = new MySqlCommand(qry, cn);
                MySqlDataReader RS2 = cmd1.ExecuteReader();
                while (RS2.Read())
                {
                    string RefId = "", SrNo = "", ItemId = "", Rollno = "";
                    RefId = RS2["IT_RefId"].ToString();
                    // IT_Flag is matched against S_SrNo, so it holds the serial number of the
                    // purchase line being returned.
                    SrNo = RS2["IT_Flag"].ToString();
                    ItemId = RS2["IT_ItemId"].ToString();
                    Rollno = RS2["IT_Desc3"].ToString();

                    // The update runs on the connection from ConnectForReader(1), while the reader
                    // RS2 from the earlier connection is still being read.
                    cn = objCmp.ConnectForReader(1);
                    string whereinit;
                    whereinit = "update stock_master set S_CLeared ='F',S_RcvdStock = 0  where";
                    whereinit = whereinit + " S_Id = " + RefId + " and ";
                    whereinit = whereinit + "S_SrNo = " + SrNo + " and ";
                    whereinit = whereinit + "S_ItemId = " + ItemId + " and ";
                    whereinit = whereinit + "S_RollNo = @RollNo and ";
                    whereinit = whereinit + "S_QtySign = '+'  and S_VoucherType = 'P'";

                    MySqlCommand cmd = new MySqlCommand(whereinit, cn);
                    cmd.Parameters.AddWithValue("@RollNo", Rollno ?? "");
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                   + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the reverse of UpdateStock_Clear_BeforeSave_Return for the current items. It sets
        /// S_Cleared to 'T' and S_RcvdStock to the item's StockQty, so StockQty 4 records 4 as
        /// received. It matches rows the same way, on RefId, Flag, item id and roll number.
        /// </summary>
        public void UpdateStock_Clear_Return(BaseInvoice ObjInvoice)
        {
            try
            {
                Defination.Purchase ObjInvTrans1 = (Defination.Purchase)ObjInvoice;

                for (int I = 0; I < ObjInvTrans1.InvoiceItemDetail.Count; I++)
                {
                    cn = objCmp.ConnectForReader(0);
                    string whereinit = "update stock_master set S_Cleared = 'T',S_RcvdStock  = " + ObjInvTrans1.InvoiceItemDetail[I].StockQty__IT_StockQty + " where";
                    whereinit = whereinit + " S_Id = " + ObjInvTrans1.InvoiceItemDetail[I].RefId__IT_refId + " and ";
                    whereinit = whereinit + "S_SrNo = " + ObjInvTrans1.InvoiceItemDetail[I].Flag__IT_Flag + " and ";
                    whereinit = whereinit + "S_ItemId = " + ObjInvTrans1.InvoiceItemDetail[I].ItemId__IT_ItemId + " and ";
                    whereinit = whereinit + "S_RollNo = @RollNo and ";
                    whereinit = whereinit + "S_QtySign = '+' and S_voucherType = 'P'";

                    MySqlCommand cmd = new MySqlCommand(whereinit, cn);
                    cmd.Parameters.AddWithValue("@RollNo", ObjInvTrans1.InvoiceItemDetail[I].Desc3__IT_Desc3 ?? "");
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the distinct item ids of both 'P' and 'PR' rows for Id and Flag before deleting
        /// anything, so the items can still be recalculated afterwards. ReturnFlag "PR" deletes the
        /// '-' PR rows, and any other value deletes the '+' P rows. Errors are shown and logged but
        /// not rethrown.
        /// </summary>
        public void Delete_Fromstock_master_Inventory(Int64 Id, string Flag, string ReturnFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str1 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType in ('PR','P') and S_VchFlag=  @Flag  group by S_ItemId  ";
                MySqlDataAdapter da = new MySqlDataAdapter(str1, cn);
                da.SelectCommand.Parameters.AddWithValue("@Flag", Flag ?? "");
                DataTable ds1 = new DataTable();
                da.Fill(ds1);
                if (ReturnFlag == "PR")
                {
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand Del = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='PR' and S_Qtysign = '-' and S_VchFlag=  @Flag", cn);
                    Del.Parameters.AddWithValue("@Flag", Flag ?? "");
                    Del.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand Del = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='P'  and S_VchFlag=@Flag and S_Qtysign = '+'", cn);
                    Del.Parameters.AddWithValue("@Flag", Flag ?? "");
                    Del.ExecuteNonQuery();
                }

                // The recalculation runs after the delete, so the removed quantities are no longer
                // counted in opening and closing stock.
                for (int I = 0; I < ds1.Rows.Count; I++)
                {

                    Int64 ItemId = Int64.Parse(ds1.Rows[I]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                  + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
