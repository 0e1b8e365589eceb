/*
 * Saves sales-return invoices and keeps the linked rows in step. The master row and its item lines
 * go through ObjAmiDL.Save, then vouchers and stock are posted by the sibling
 * Save_SalesReturnTo... methods. Last, the return's links to earlier invoices and its voucher's
 * on-account balance are recomputed. Both save methods share the class fields InvoiceId and cn,
 * and end with a fixed sequence: recompute the invoices the return referred to without this
 * return, save the new references, apply their amounts, then recalculate the voucher's unallocated
 * amount. Save_SalesReturn_Receipt runs only that closing sequence, and each method catches its
 * own errors, shows them in a message box and logs them.
 */
using LorraTor;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Challan;
using System.Windows;
using ABM6_reference;
using Weldano;
using MySql.Data;
using System.Reflection;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {


       

        /// <summary>
        /// Returns the return's id on success. If ObjAmiDL.Save on the master returns anything but
        /// 1, that value is returned as it is; a caught exception returns 0. SaveFlag picks the
        /// branch: "New" allocates ids and "Edit" rewrites the stored rows. Any other flag skips
        /// both branches, leaves IsInserted at 0, and still runs the closing reference steps with
        /// that 0.
        /// </summary>
        public Int64 Save_SalesReturn(BaseInvoice ObjInvoice, List<referenceM> ObjreferenceLst)
        {
            try
            {

                AmiData objAmiData = new AmiData();

                List<Item> ObjItemlst = new List<Item>();
                // IsInserted carries the save result forward. After the item loop it holds the
                // last line's result, swapped for the invoice id when that save returned 1, and
                // this is the value the reference steps receive and the method returns. With no
                // item lines it stays the master's id.
                Int64 IsInserted = 0; Int64 InvNo = 0; int i = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id comes from GetRecId_21 for the invoice type and year, and
                    // GetId then derives the id from type and record id. Both are written onto
                    // ObjInvoice so the voucher, stock and reference steps that read it see them.
                    // InvoiceId is a class field, so it keeps this value after the call returns.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (InvNo > 0)
                    {
                        Int64 invnovalue = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, (long)ObjInvoice.SalesAccId__IM_SalesAccId);
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(invnovalue.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber((long)ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = invnovalue.ToString();

                    }
                    // The amount in words is rebuilt from BillAmt on every save, in both branches,
                    // before the master row is written.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;
                    IsInserted = ObjAmiDL.Save(objAmiData);
                    // Only a result of exactly 1 counts as success and is replaced by the
                    // generated id. Otherwise the method returns at once, before any line, voucher
                    // or stock row is written.
                    if (IsInserted == 1)
                    {
                        IsInserted = Convert.ToInt64(InvoiceId);
                    }
                    else
                    {
                        return IsInserted;
                    }

                    if (IsInserted > 0)
                    {
                        // The cast needs the runtime object to be an Invoice. If it is not, the
                        // InvalidCastException goes to the catch below and 0 is returned, although
                        // the master row is already saved.
                        Invoice objInvoiceTrans = (Invoice)ObjInvoice;

                        // A line whose save does not return 1 does not stop the loop. Its raw
                        // result stays in IsInserted unless a later line returns 1. Example: three
                        // lines returning 1, 0, 1 leave IsInserted as the invoice id; returning 1,
                        // 1, 0 leave it at 0.
                        for (i = 0; i < objInvoiceTrans.InvoiceItemDetail.Count; i++)
                        {
                            objInvoiceTrans.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            objInvoiceTrans.InvoiceItemDetail[i].SaveFlag = "New";
                            Item objitem = new Item();
                            objitem.Id__IM_ItemId = Convert.ToInt64(objInvoiceTrans.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objitem.SaleRate1__IM_SRate1 = objInvoiceTrans.InvoiceItemDetail[i].Rate__IT_Rate;
                            objitem.HSNId__IM_HSNId = objInvoiceTrans.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ObjItemlst.Add(objitem);

                            objAmiData = objInvoiceTrans.InvoiceItemDetail[i];

                            IsInserted = ObjAmiDL.Save(objAmiData);

                            if (IsInserted == 1)
                            {
                                IsInserted = Convert.ToInt64(InvoiceId);
                            }

                        }
                    }
                    // Voucher posting depends on the company setting; a missing key reads as "T",
                    // as the sales bills read it.
                    string VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {
                        // ObjInvoice is passed by ref, so if the voucher posting replaces it, the
                        // stock and reference steps below work on the replacement.
                        this.Save_SalesReturnToVoucher_WithCharges(ref ObjInvoice, "New", true);
                    }

                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");

                    Invoice objInvoice = (Invoice)ObjInvoice;
                    this.Save_SalesReturnToStockMaster(ref objInvoice, "New");

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {

                    // An edit keeps the stored id and record id; no new record id or id is drawn
                    // here.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;

                    IsInserted = ObjAmiDL.Save(objAmiData);
                    if (IsInserted == 1)
                    {
                        IsInserted = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    else
                    {
                        return IsInserted;
                    }

                    cn = objCmp.ConnectForReader(0);
                    if (IsInserted > 0)
                    {
                        // Every stored line of the return is deleted, and each current line is
                        // saved again with SaveFlag "New". This way lines removed in the edit
                        // disappear and the remaining ones are re-created rather than updated in
                        // place. Example: editing a three-line return down to two lines deletes
                        // three rows and inserts two.
                        String strDelete = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand cmd = new MySqlCommand(strDelete, cn);
                        cmd.ExecuteNonQuery();

                        Invoice objInvoiceTrans = (Invoice)ObjInvoice;

                        for (i = 0; i < objInvoiceTrans.InvoiceItemDetail.Count; i++)
                        {

                            objInvoiceTrans.InvoiceItemDetail[i].SaveFlag = "New";
                            objInvoiceTrans.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Item objitem = new Item();
                            objitem.Id__IM_ItemId = Convert.ToInt64(objInvoiceTrans.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objitem.SaleRate1__IM_SRate1 = objInvoiceTrans.InvoiceItemDetail[i].Rate__IT_Rate;
                            objitem.HSNId__IM_HSNId = objInvoiceTrans.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ObjItemlst.Add(objitem);
                            objAmiData = objInvoiceTrans.InvoiceItemDetail[i];

                            IsInserted = ObjAmiDL.Save(objAmiData);

                            if (IsInserted == 1)
                            {
                                IsInserted = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }

                        }
                    }

                    string VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {
                        // The return's "SR" vouchers are deleted first and reposted only when the
                        // return is not cancelled, so saving a cancelled return leaves it with no
                        // voucher rows.
                        this.Delete_FromVoucher(ObjInvoice.Id__IM_Id, "SR");
                        if (ObjInvoice.IsCancel__IM_IsCancel == false)
                        {
                            this.Save_SalesReturnToVoucher_WithCharges(ref ObjInvoice, "New", true);
                        }
                    }

                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    // Stock rows for the return are always cleared on edit and reposted only when
                    // the return is not cancelled, mirroring the voucher rule above.
                    this.Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "SR");
                    if (ObjInvoice.IsCancel__IM_IsCancel == false)
                    {
                        Invoice objInvoice = (Invoice)ObjInvoice;
                        
                        this.Save_SalesReturnToStockMaster(ref objInvoice, "New");
                    }
                }
                // This runs for every flag except "New". Because it passes an empty SaveFlag,
                // Update_NetAmountIn_invoice_master_Edit recomputes each invoice this return
                // referred to while leaving out the return's own reference rows. It comes before
                // Save_Reference_Master_Transaction, so it reads the links stored before this
                // save, which covers invoices an edit no longer refers to.
                if (ObjInvoice.SaveFlag != "New")
                {
                    this.Update_NetAmountIn_invoice_master_Edit(ObjInvoice.Id__IM_Id, "");
                }
                // The order is required. References are saved under IsInserted before
                // Update_NetAmountIn_invoice_master applies them. Update_OnAccount comes last
                // because it subtracts the reference amounts stored for the return from its
                // voucher amount.
                this.Save_Reference_Master_Transaction(ref ObjreferenceLst, IsInserted, ObjInvoice.RecordId__IM_RecId, ObjInvoice.IsCancel__IM_IsCancel);
                this.Update_NetAmountIn_invoice_master(ref ObjreferenceLst, IsInserted);

                this.Update_OnAccount(ObjInvoice.Id__IM_Id, "SR");
               
                return IsInserted;

            }
            catch (Exception ex)
            {
                // The message carries the class name, method name, exception message and source.
                // It is shown in a blocking message box before it is written to the exception log.
                // The 0 returned here matches the 0 a failed master save can return.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Same flow as Save_SalesReturn, but stock goes through Save_SalesReturnStockMaster_ZENVATEC.
        /// On edit, vouchers and stock are posted again even when the return is cancelled.
        /// </summary>
        public Int64 Save_SalesReturn_ZENVATEC(BaseInvoice ObjInvoice, List<referenceM> ObjreferenceLst)
        {
            try
            {

                AmiData objAmiData = new AmiData();

                List<Item> ObjItemlst = new List<Item>();
                Int64 IsInserted = 0; Int64 InvNo = 0; int i = 0;
                // invnovalue is declared at method scope here; it is set only inside the numbering
                // block of the "New" branch.
                Int64 invnovalue = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (InvNo > 0)
                    {
                         invnovalue = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, (long)ObjInvoice.SalesAccId__IM_SalesAccId);
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(invnovalue.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber((long)ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = invnovalue.ToString();

                    }
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;
                    IsInserted = ObjAmiDL.Save(objAmiData);
                    if (IsInserted == 1)
                    {
                        IsInserted = Convert.ToInt64(InvoiceId);
                    }
                    else
                    {
                        return IsInserted;
                    }

                    if (IsInserted > 0)
                    {
                        Invoice objInvoiceTrans = (Invoice)ObjInvoice;

                        for (i = 0; i < objInvoiceTrans.InvoiceItemDetail.Count; i++)
                        {
                            objInvoiceTrans.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            objInvoiceTrans.InvoiceItemDetail[i].SaveFlag = "New";
                            Item objitem = new Item();
                            objitem.Id__IM_ItemId = Convert.ToInt64(objInvoiceTrans.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objitem.SaleRate1__IM_SRate1 = objInvoiceTrans.InvoiceItemDetail[i].Rate__IT_Rate;
                            objitem.HSNId__IM_HSNId = objInvoiceTrans.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ObjItemlst.Add(objitem);

                            objAmiData = objInvoiceTrans.InvoiceItemDetail[i];

                            IsInserted = ObjAmiDL.Save(objAmiData);

                            if (IsInserted == 1)
                            {
                                IsInserted = Convert.ToInt64(InvoiceId);
                            }

                        }
                    }
                    // Unlike Save_SalesReturn, a missing VoucherreferenceSaveFlag key reads as
                    // empty here. Vouchers are therefore posted only when the company INI sets the
                    // key to "T" explicitly.
                    string VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "");
                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {
                        this.Save_SalesReturnToVoucher_WithCharges(ref ObjInvoice, "New", true);
                    }

                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");

                    Invoice objInvoice = (Invoice)ObjInvoice;
                    this.Save_SalesReturnStockMaster_ZENVATEC(ref objInvoice, "New", true);

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {

                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;

                    IsInserted = ObjAmiDL.Save(objAmiData);
                    if (IsInserted == 1)
                    {
                        IsInserted = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    else
                    {
                        return IsInserted;
                    }

                    cn = objCmp.ConnectForReader(0);
                    if (IsInserted > 0)
                    {
                        // The delete-and-reinsert of lines matches Save_SalesReturn: every stored
                        // line is removed and each current line is saved again as "New" under the
                        // existing id.
                        String strDelete = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand cmd = new MySqlCommand(strDelete, cn);
                        cmd.ExecuteNonQuery();

                        Invoice objInvoiceTrans = (Invoice)ObjInvoice;

                        for (i = 0; i < objInvoiceTrans.InvoiceItemDetail.Count; i++)
                        {

                            objInvoiceTrans.InvoiceItemDetail[i].SaveFlag = "New";
                            objInvoiceTrans.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Item objitem = new Item();
                            objitem.Id__IM_ItemId = Convert.ToInt64(objInvoiceTrans.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objitem.SaleRate1__IM_SRate1 = objInvoiceTrans.InvoiceItemDetail[i].Rate__IT_Rate;
                            objitem.HSNId__IM_HSNId = objInvoiceTrans.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ObjItemlst.Add(objitem);
                            objAmiData = objInvoiceTrans.InvoiceItemDetail[i];

                            IsInserted = ObjAmiDL.Save(objAmiData);

                            if (IsInserted == 1)
                            {
                                IsInserted = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }

                        }
                    }

                    string VoucherreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "");
                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {
                        this.Delete_FromVoucher(ObjInvoice.Id__IM_Id, "SR");
                        this.Save_SalesReturnToVoucher_WithCharges(ref ObjInvoice, "New", true);
                    }

                    string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    // Both stock_master and stock_reference rows of the return are cleared before
                    // reposting; Save_SalesReturn clears only stock_master.
                    this.Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "SR");
                    this.Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, "SR");
                    Invoice objInvoice = (Invoice)ObjInvoice;
                    this.Save_SalesReturnStockMaster_ZENVATEC(ref objInvoice, "New", true);

                }
                // The closing sequence is the same as in Save_SalesReturn and needs the same
                // order: recompute without this return, save the references, apply them, then
                // update the on-account amount.
                if (ObjInvoice.SaveFlag != "New")
                {
                    this.Update_NetAmountIn_invoice_master_Edit(ObjInvoice.Id__IM_Id, "");
                }
                this.Save_Reference_Master_Transaction(ref ObjreferenceLst, IsInserted, ObjInvoice.RecordId__IM_RecId, ObjInvoice.IsCancel__IM_IsCancel);
                this.Update_NetAmountIn_invoice_master(ref ObjreferenceLst, IsInserted);

                this.Update_OnAccount(ObjInvoice.Id__IM_Id, "SR");
                
                return IsInserted;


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
        /// Runs only the reference part of a sales-return save for a return that is already stored.
        /// Id is the return's id, RecId its record id, and IsCancel is passed on to
        /// Save_Reference_Master_Transaction. The master, lines, vouchers and stock are not
        /// touched. The method returns 1 when every step finishes and 0 after a caught exception.
        /// </summary>
        public Int64 Save_SalesReturn_Receipt(Int64 Id, int RecId, string SaveFlag, List<referenceM> ObjreferenceLst
            , bool IsCancel)
        {

            try
            {
                // For any flag except "New", the invoices the return referred to are recomputed
                // from the links stored before the new list is saved, as in the save methods.
                if (SaveFlag != "New")
                {
                    this.Update_NetAmountIn_invoice_master_Edit(Id, "");
                }

                this.Save_Reference_Master_Transaction(ref ObjreferenceLst, Id, RecId, IsCancel);
                this.Update_NetAmountIn_invoice_master(ref ObjreferenceLst, Id);

                this.Update_OnAccount(Id, "SR");
                return 1;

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
        /// For each reference with a positive amount, totals every reference row of the same type
        /// that points at the same invoice. Those totals are then written onto that invoice's
        /// invoice_master row. References with a zero or negative amount are skipped.
        /// </summary>
        public void Update_SRAmtAgencyIn_invoice_master(ref List<referenceM> ObjreferenceLst, Int64 Id)
        {
            try
            {
                double GRamt = 0;
                string GRno = "";
                double GRqty = 0;
                DateTime GRDate = DateTime.Now;
                int i = 0;
                for (i = 0; i < ObjreferenceLst.Count; i++)
                {
                    if ((double)ObjreferenceLst[i].Amount__R_Amt > 0)
                    {
                        // The totals are reset for each reference, so an invoice with no matching
                        // rows gets zeros instead of the previous reference's figures.
                        GRamt = 0;
                        GRno = "";
                        GRqty = 0;
                        GRDate = DateTime.Now;
                        Int64 Refid = (Int64)ObjreferenceLst[i].RefId__R_RefId;

                        string strTransaction = "";
                        // The inner query gives one row per referencing document (grouped by
                        // R_Id): its reference amount, date, invoice number and piece total over
                        // its lines. The outer query sums amounts and pieces, keeps the latest
                        // date and joins the numbers. Example: returns 12 (R_Amt 300, 4 pcs) and
                        // 15 (R_Amt 200, 6 pcs) give SrAmt 500, Qty 10, InvNo "12,15". A document
                        // without invoice_transaction rows drops out through the join.
                        strTransaction += "   select sum(R_Amt) SrAmt,max(IM_Date) IM_Date ,group_concat(IM_InvNo) InvNo ,sum(Pcs) Qty from ( " + System.Environment.NewLine;
                        strTransaction += "  SELECT R.R_Amt R_Amt,max(IM.IM_Date) IM_Date ,IM_InvNo,sum(IT_Pcs) Pcs " + System.Environment.NewLine;
                        strTransaction += "  from reference R ,invoice_master IM, invoice_transaction IT " + System.Environment.NewLine;
                        strTransaction += "  where   R.R_Id = IM.IM_Id and IT.IT_Id = IM.IM_Id " + System.Environment.NewLine;
                        strTransaction += "  and   R.R_RefId =  " + (Int64)ObjreferenceLst[i].RefId__R_RefId + "    " + System.Environment.NewLine;
                        strTransaction += "  and R.R_Type = @RType  " + System.Environment.NewLine;
                        strTransaction += "  group by R_Id ) A " + System.Environment.NewLine;
                        cn = objCmp.ConnectForReader(1);
                        MySqlCommand cmd = new MySqlCommand(strTransaction, cn);
                        cmd.Parameters.AddWithValue("@RType", ObjreferenceLst[i].Type__R_Type);
                        MySqlDataReader msqldr = cmd.ExecuteReader();
                        // An aggregate without GROUP BY returns one row even when nothing matched,
                        // with NULLs that read as empty strings. In that case amount and quantity
                        // stay 0 and the date stays at the current time.
                        while (msqldr.Read())
                        {
                            GRamt = msqldr["SrAmt"].ToString() != "" ? Convert.ToDouble(msqldr["SrAmt"].ToString()) : 0;
                            if (msqldr["InvNo"] != null && msqldr["InvNo"].ToString() != "")
                            {
                                GRno = msqldr["InvNo"].ToString();
                            }
                            if (msqldr["IM_Date"] != null && msqldr["IM_Date"].ToString() != "")
                            {
                                GRDate = Convert.ToDateTime(msqldr["IM_Date"].ToString());
                            }
                            if (msqldr["Qty"] != null && msqldr["Qty"].ToString() != "")
                            {
                                GRqty = Convert.ToDouble(msqldr["Qty"].ToString());
                            }
                        }
                        string strdate = GRDate.ToString("yyyy/MM/dd");
                        cn = objCmp.ConnectForReader(2);
                        // The piece total goes into IM_DeliveryCharges, the joined numbers into
                        // IM_GRNo through a parameter, and the amount into IM_GRAmt, all on the
                        // referenced invoice (IM_Id = Refid).
                        strTransaction = "update invoice_master  set IM_GRAmt = " + GRamt + ",IM_GRNo = @GRNo"
                            + ",IM_DeliveryCharges = " + GRqty + " , IM_GRDate = '" + strdate + "'";
                        strTransaction = strTransaction + " where IM_Id = " + Refid;
                        MySqlCommand cmd1 = new MySqlCommand(strTransaction, cn);
                        cmd1.Parameters.AddWithValue("@GRNo", GRno);
                        int i1 = cmd1.ExecuteNonQuery();
                                // The reader opened through index 1 stays open until this point,
                                // after the update has been sent through index 2.
                                msqldr.Close();
                    }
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
        /// Sets V_onAccAmt to the voucher amount not yet covered by reference rows with the same id
        /// and type. Example: V_Amt 1000 with references of 600 gives 400. References of 1000 or
        /// more make HAVING drop the row, so 0 is written, and a missing voucher also writes 0.
        /// </summary>
        public void Update_OnAccount(Int64 VId, string strType)
        {
            try
            {
                string strTransaction = "";
                strTransaction += " select  (A.V_Amt - (ifnull(B.RefAmt,0))  ) OnAccAmt ,V_Id,V_EntryType from ( " + System.Environment.NewLine;
                // Only the voucher row with V_SrNo = 1 supplies V_Amt. The reference sum is
                // matched on the same id and type.
                strTransaction += " select * from vouchers where V_SrNo =1  and V_EntryType = @Type and V_Id = " + VId + " group by V_Id)  A " + System.Environment.NewLine;
                strTransaction += " left join " + System.Environment.NewLine;
                strTransaction += " (select sum(R_Amt) RefAmt,R_Id from reference where R_Type = @Type  and R_Id = " + VId + " group by R_Id) B on A.V_Id = B.R_Id " + System.Environment.NewLine;
                strTransaction += " having (OnAccAmt > 0) " + System.Environment.NewLine;

                System.Data.DataTable DT = new System.Data.DataTable();
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter sda = new MySqlDataAdapter(strTransaction, cn);
                sda.SelectCommand.Parameters.AddWithValue("@Type", strType);
                sda.Fill(DT);
                string OnAccAmt = "0";
                // V_Id is fixed and grouped, so at most one row comes back. The string keeps "0"
                // when no row is returned.
                for (int RefAmt = 0; RefAmt < DT.Rows.Count; RefAmt++)
                {
                    OnAccAmt = DT.Rows[RefAmt]["OnAccAmt"].ToString();
                }
                // The update covers every voucher row with this id and entry type, not only row 1.
                strTransaction = " update vouchers set V_onAccAmt = " + OnAccAmt + " where V_EntryType = @Type ";
                strTransaction = strTransaction + " and V_Id= " + VId + " ";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(strTransaction, cn);
                cmd.Parameters.AddWithValue("@Type", strType);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recomputes the return and credit-note totals on each invoice this sales return (Id, type
        /// 'SR') refers to in reference_transaction. With any SaveFlag except "New", this return's
        /// own rows are left out. Every caller in this document passes "", so the invoices come out
        /// as if this return did not exist, before Update_NetAmountIn_invoice_master applies the
        /// new list. Rows with R_RefType "IO" are skipped.
        /// </summary>
        public void Update_NetAmountIn_invoice_master_Edit(Int64 Id, string SaveFlag)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                string strTransaction = "";
                strTransaction = "select * from reference_transaction where R_Id = " + Id + " and R_Type = 'SR' ";
                MySqlCommand cmd = new MySqlCommand(strTransaction, cn);
                MySqlDataReader msqldr = cmd.ExecuteReader();
                // The outer reader on index 0 stays open for the whole loop, while the inner query
                // uses index 1 and each update uses index 2.
                while (msqldr.Read())
                {
                    double amount = 0;
                    double CNAmt = 0;
                    DateTime ReceiptDate = DateTime.Now;
                    Int64 refid = long.Parse(msqldr["R_RefId"].ToString());
                    string refType = msqldr["R_RefType"].ToString();


                    if (refType != "IO")
                    {
                        cn = objCmp.ConnectForReader(1);
                        // Sums the SR and CN rows against the same invoice (R_RefType 'I'), joined
                        // to reference on id, ref id and type, with one group per account.
                        // CNAmount is the CN part only. Example: another return of 250 and a
                        // credit note of 100 on one account give Amount 350 and CNAmount 100.
                        strTransaction = "  select sum(RT.R_Amt) Amount,sum(case when RT.R_Type = 'CN' then RT.R_Amt else 0 end) CNAmount,max(R.R_Date) R_Date,RT.R_Type,RT.R_AccId,Group_concat(R_No) VchNo from reference_transaction RT ,reference R ";
                        strTransaction += " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type";
                        strTransaction += " and RT.R_RefId = " + refid + "  and RT.R_Type in ('SR','CN') and RT.R_RefType = 'I'";
                        if (SaveFlag != "New")
                        {
                            strTransaction += " and RT.R_Id != " + Id + " ";
                        }

                        strTransaction += " Group By RT.R_AccId ";

                        MySqlCommand cmd1 = new MySqlCommand(strTransaction, cn);

                        MySqlDataReader msqldr1 = cmd1.ExecuteReader();
                        string vchnoInv = "";  

                        // Amounts from all accounts are added. The date and voucher numbers are
                        // overwritten per group, so with several accounts they come from the last
                        // group read.
                        while (msqldr1.Read())
                        {
                            if (msqldr1["R_AccId"] != null && msqldr1["R_AccId"].ToString() != "")
                            {
                                double amountForType = 0; Int64 A_Id = 0;
                                string type_vch = msqldr1["R_Type"].ToString();
                                amountForType = Convert.ToDouble(msqldr1["Amount"].ToString());
                                A_Id = Convert.ToInt64(msqldr1["R_AccId"].ToString());
                                if (msqldr1["R_Date"] != null && msqldr1["R_Date"].ToString() != "")
                                {
                                    ReceiptDate = Convert.ToDateTime(msqldr1["R_Date"].ToString());
                                }
                                if (msqldr1["VchNo"] != null && msqldr1["VchNo"].ToString() != "")
                                {

                                   vchnoInv = msqldr1["VchNo"].ToString();
                                }
                                CNAmt += Convert.ToDouble(msqldr1["CNAmount"].ToString());
                                amount += amountForType;
                            }
                        }
                        if (vchnoInv != "") { vchnoInv = DistcintString(vchnoInv); }
                        string strdate = ReceiptDate.ToString("yyyy/MM/dd");
                        cn = objCmp.ConnectForReader(2);
                        strTransaction = "update invoice_master  set IM_GRAmt = " + amount + ",IM_Chrg11Amt = " + CNAmt + ", IM_GRNo = @GRNo,";
                    // When no other SR or CN row refers to the invoice, amount stays 0. IM_GRDate
                    // is then set to NULL, IM_GRNo to empty, and both amounts to 0, so the invoice
                    // no longer carries a return date.
                    if (amount == 0)
                    {
                        strTransaction += "IM_GRDate = null ";
                    }
                    else
                    {
                        strTransaction = strTransaction + "IM_GRDate = '" + strdate + "' ";
                    }

                    strTransaction = strTransaction + " where IM_Id = " + refid;
                        MySqlCommand cmd2 = new MySqlCommand(strTransaction, cn);
                        cmd2.Parameters.AddWithValue("@GRNo", vchnoInv);
                        cmd2.ExecuteNonQuery();
                        msqldr1.Close();
                    }
                }
                msqldr.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

    }
}
