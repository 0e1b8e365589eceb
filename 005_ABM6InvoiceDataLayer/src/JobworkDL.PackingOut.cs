/*
 * Saves a packing-out jobwork document, meaning its header and item lines, through ObjAmiDL.Save.
 * It can also post one outgoing stock row per line and then re-mark the source jobwork entries
 * that the lines refer to. Save_PackingOut saves the header first and then the lines under the
 * header id. When the StockSaveFlag setting reads T, it calls Save_JoboutToStockMaster_PackingOut.
 * On Edit it calls Clear_PackingOut with "Delete" before the old lines are removed, and for every
 * flag it calls it with "New" at the end. All three methods share and reassign the cn connection
 * field, and Save_PackingOut also keeps the new id in InvoiceId.
 */
namespace ABM6_Invoice.DataLayer
{
    using ABM6_Invoice.Defination;
    using ABM6_Item;
    using LorraTor;
    using Weldano;
    using ClassLibrary1;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the saved header id (or another positive status from the last save), or 0 when a
        /// save fails or an exception is caught. With a SaveFlag other than "New" or "Edit",
        /// nothing is saved, but the final Clear_PackingOut still runs and the method returns 0.
        /// </summary>
        public long Save_PackingOut(BaseInvoice ObjInvoice)
        {
            AmiData DLStatus = new AmiData();
            List<Item> ItemIds = new List<Item>();
            long Status = 0L;
            long TotalPcs = 0L;
            try
            {
                long LoopCnt;
                if (ObjInvoice.SaveFlag == "New")
                {
                    // A new document gets its machine id, a record id for its type, and a header
                    // id built from the type and record id, before anything is written.
                    ObjInvoice.MacId__IM_MacId = this.oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = this.GetRecId(ObjInvoice.Type__IM_Type);
                    this.InvoiceId = this.GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(this.InvoiceId);
                    if (TotalPcs > 0L)
                    {
                        long NewInvNo = this.GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(NewInvNo.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = this.GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = NewInvNo.ToString();
                    }
                    // The amount in words is rebuilt from BillAmt on every save, so a change to
                    // the amount is always reflected.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    DLStatus = ObjInvoice;
                    Status = this.ObjAmiDL.Save(DLStatus);
                    // ObjAmiDL.Save returning 1 is turned into the header id, so callers get the
                    // id and not just a success marker.
                    if (Status == 1L)
                    {
                        Status = Convert.ToInt64(this.InvoiceId);
                    }
                    if (Status > 0L)
                    {
                        // A non-Jobwork argument throws here after the header is already saved,
                        // and the catch then returns 0.
                        Jobwork Obj = (Jobwork) ObjInvoice;
                        for (LoopCnt = 0L; LoopCnt < Obj.InvoiceItemDetail.Count; LoopCnt += 1L)
                        {
                            // Each line is tied to the header through Id__IT_Id and always
                            // inserted as New.
                            Obj.InvoiceItemDetail[(int) LoopCnt].Id__IT_Id = this.InvoiceId;
                            Obj.InvoiceItemDetail[(int) LoopCnt].SaveFlag = "New";
                            Item objItem = new Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(Obj.InvoiceItemDetail[(int) LoopCnt].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = Obj.InvoiceItemDetail[(int) LoopCnt].Rate__IT_Rate;
                            ItemIds.Add(objItem);
                            DLStatus = Obj.InvoiceItemDetail[(int) LoopCnt];
                            // Status is overwritten on every line. The stock check below therefore
                            // depends on the last line's save, or on the header's save when the
                            // list is empty.
                            Status = this.ObjAmiDL.Save(DLStatus);
                            if (Status == 1L)
                            {
                                Status = Convert.ToInt64(this.InvoiceId);
                            }
                        }
                    }
                    string strStockSave = INIAccess.INIRead(this.oGlobal.CompanyIni, "JobworkOutNewProcess2", "StockSaveFlag", "T");
                    // Stock rows are posted only when the company INI StockSaveFlag under
                    // JobworkOutNewProcess2 reads T and the preceding save gave a positive status.
                    if ((strStockSave.ToString() == "T") && (Status > 0L))
                    {
                        this.Save_JoboutToStockMaster_PackingOut(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    DLStatus = ObjInvoice;
                    // On Edit the header is saved over the existing Id__IM_Id, and a result of 1
                    // is mapped back to that id.
                    Status = this.ObjAmiDL.Save(DLStatus);
                    if (Status == 1L)
                    {
                        Status = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    this.cn = this.objCmp.ConnectForReader(0L);
                    // This must run before the old lines are deleted. It reads this document's
                    // current lines to find the referenced source rows and sets their completion
                    // flags back to F. It runs whatever the header save returned.
                    this.Clear_PackingOut(ObjInvoice.Id__IM_Id, "Delete");
                    if (Status > 0L)
                    {
                        // The existing lines are deleted and all lines are re-inserted as New, so
                        // lines the user removed do not survive the edit.
                        object objExecute = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand CmdDelete = new MySqlCommand((string) objExecute, this.cn);
                        CmdDelete.ExecuteNonQuery();
                        Jobwork Obj = (Jobwork) ObjInvoice;
                        for (LoopCnt = 0L; LoopCnt < Obj.InvoiceItemDetail.Count; LoopCnt += 1L)
                        {
                            Obj.InvoiceItemDetail[(int) LoopCnt].SaveFlag = "New";
                            Obj.InvoiceItemDetail[(int) LoopCnt].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            DLStatus = Obj.InvoiceItemDetail[(int) LoopCnt];
                            Status = this.ObjAmiDL.Save(DLStatus);
                            if (Status == 1L)
                            {
                                Status = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    string strStockSave = INIAccess.INIRead(this.oGlobal.CompanyIni, "JobworkOutNewProcess2", "StockSaveFlag", "T");
                    if ((strStockSave.ToString() == "T") && (Status > 0L))
                    {
                        // Stock rows are cleared for the current prefix and, when the prefix was
                        // changed, also for the old one, before every line is posted again as New.
                        this.Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        if (((ObjInvoice.OldPrefix != null) && (ObjInvoice.OldPrefix.ToString() != "")) && (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix))
                        {
                            this.Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                        }
                        this.Save_JoboutToStockMaster_PackingOut(ref ObjInvoice, "New");
                    }
                }
                // This runs after the lines are in place, so completion flags on the source
                // entries are recomputed from the lines just saved.
                this.Clear_PackingOut(ObjInvoice.Id__IM_Id, "New");
                return Status;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0L;
            }
        }

        /// <summary>
        /// For each line of packing-out document Id, finds the source jobwork entry named in
        /// IT_RefId and sets its flags. With "Delete", the source line's IT_Extra3 and the source
        /// header's IM_Note3 become F. With any other flag, the source line is set to T or F by
        /// comparing quantities, and the source header becomes T only when none of its lines remain
        /// un-T. Errors are shown and logged but not rethrown.
        /// </summary>
        public void Clear_PackingOut(long Id, string Flag)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                string strSQL = "";
                strSQL = " select * from jobwork_transaction IT,jobwork_master IM  ";
                // Only documents whose master prefix is JO-P match, so for any other prefix the
                // loop body never runs and no flags change.
                strSQL = strSQL + "  where IT.IT_Id = IM.IM_Id and IM.IM_Prefix = 'JO-P' and  IT_Id =  " + Id + " ";
                MySqlCommand CmdIT = new MySqlCommand(strSQL, this.cn);
                MySqlDataReader RdrIT = CmdIT.ExecuteReader();
                while (RdrIT.Read())
                {
                    double JobMtrs = Convert.ToDouble(RdrIT["IT_Mtrs"].ToString());
                    string ItemIds = "";
                    string SrNo = "0";
                    ItemIds = RdrIT["IT_ItemId"].ToString();
                    SrNo = RdrIT["IT_SrNo"].ToString();
                    // IT_RefId holds the id of the source jobwork document, and that is the value
                    // bound to @JobTransId in every statement below.
                    string JobTransId = RdrIT["IT_RefId"].ToString();
                    string StrJT;
                    if (Flag == "Delete")
                    {
                        // Every command inside the loop is built on a connection from
                        // ConnectForReader with a nonzero index, while RdrIT is still reading from
                        // the connection obtained with index 0.
                        this.cn = this.objCmp.ConnectForReader(2L);
                        StrJT = " Update  jobwork_transaction set IT_Extra3 ='F' ";
                        StrJT = StrJT + " where IT_Id = @JobTransId ";
                        StrJT = StrJT + "  and IT_ItemId = @ItemId and IT_SrNo= @SrNo;";
                        // Both statements run in one ExecuteNonQuery, and they share the
                        // @JobTransId parameter.
                        StrJT = StrJT + " Update  jobwork_master set IM_Note3 ='F' where IM_Id = @JobTransId  ";
                        MySqlCommand CmdReject = new MySqlCommand(StrJT, this.cn);
                        CmdReject.Parameters.AddWithValue("@JobTransId", JobTransId);
                        CmdReject.Parameters.AddWithValue("@ItemId", ItemIds);
                        CmdReject.Parameters.AddWithValue("@SrNo", SrNo);
                        CmdReject.ExecuteNonQuery();
                    }
                    else
                    {
                        // This sums IT_RcvdPcs over the source document's rows that have the same
                        // item and serial number as the current line.
                        StrJT = "select sum(IT_RcvdPcs) TotalPcs from jobwork_transaction ";
                        StrJT = StrJT + "  where IT_Id =  @JobTransId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo Group by IT_SrNo";
                        if (Flag == "Delete")
                        {
                            StrJT = StrJT + "  and  IT_Id !=  " + Id;
                        }
                        this.cn = this.objCmp.ConnectForReader(1L);
                        MySqlCommand CmdErp = new MySqlCommand(StrJT, this.cn);
                        CmdErp.Parameters.AddWithValue("@JobTransId", JobTransId);
                        CmdErp.Parameters.AddWithValue("@ItemId", ItemIds);
                        CmdErp.Parameters.AddWithValue("@SrNo", SrNo);
                        MySqlDataReader RdrErp = CmdErp.ExecuteReader();
                        double ItemJobMtrs = 0.0;
                        while (RdrErp.Read())
                        {
                            // A NULL sum leaves ItemJobMtrs at 0.0, so the line counts as matched
                            // only when its own IT_Mtrs is also 0.
                            if ((RdrErp["TotalPcs"] != null) && (RdrErp["TotalPcs"].ToString() != ""))
                            {
                                ItemJobMtrs = Convert.ToDouble(RdrErp["TotalPcs"].ToString());
                            }
                        }
                        RdrErp.Close();
                        // The comparison is exact on doubles. For example, a source sum of 50
                        // against IT_Mtrs 50 marks the source line T, but 49.5 against 50 marks it
                        // F.
                        if (ItemJobMtrs == JobMtrs)
                        {
                            StrJT = " Update  jobwork_transaction set IT_Extra3 ='T' ";
                            StrJT = StrJT + " where IT_Id = @JobTransId  ";
                            StrJT = StrJT + "  and IT_ItemId = @ItemId and IT_SrNo= @SrNo ";
                            MySqlCommand CmdUpd = new MySqlCommand(StrJT, this.cn);
                            CmdUpd.Parameters.AddWithValue("@JobTransId", JobTransId);
                            CmdUpd.Parameters.AddWithValue("@ItemId", ItemIds);
                            CmdUpd.Parameters.AddWithValue("@SrNo", SrNo);
                            // CmdUpd keeps the connection it was constructed with, so reassigning
                            // cn here only affects commands created afterwards.
                            this.cn = this.objCmp.ConnectForReader(2L);
                            CmdUpd.ExecuteNonQuery();
                        }
                        else
                        {
                            StrJT = " Update  jobwork_transaction set IT_Extra3 ='F' ";
                            StrJT = StrJT + " where IT_Id = @JobTransId ";
                            StrJT = StrJT + "  and IT_ItemId = @ItemId and IT_SrNo= @SrNo";
                            MySqlCommand CmdUpd = new MySqlCommand(StrJT, this.cn);
                            CmdUpd.Parameters.AddWithValue("@JobTransId", JobTransId);
                            CmdUpd.Parameters.AddWithValue("@ItemId", ItemIds);
                            CmdUpd.Parameters.AddWithValue("@SrNo", SrNo);
                            this.cn = this.objCmp.ConnectForReader(2L);
                            CmdUpd.ExecuteNonQuery();
                        }
                        this.cn = this.objCmp.ConnectForReader(2L);
                        // The count covers source lines whose IT_Extra3 is not T. Under SQL NOT IN
                        // semantics, rows with a NULL IT_Extra3 are not counted.
                        string strBillSql = "select count(*) from jobwork_transaction where IT_Id= @JobTransId and IT_Extra3 not in ('T') ";
                        MySqlCommand cmdBill = new MySqlCommand(strBillSql, this.cn);
                        cmdBill.Parameters.AddWithValue("@JobTransId", JobTransId);
                        // A count of 0 means every counted source line is T, so the source
                        // header's IM_Note3 is set to T. Otherwise it is set to F.
                        if (int.Parse(cmdBill.ExecuteScalar().ToString()) == 0)
                        {
                            this.cn = this.objCmp.ConnectForReader(3L);
                            strBillSql = "Update  jobwork_master set IM_Note3 ='T' where IM_Id = @JobTransId ";
                            MySqlCommand cmdUpd = new MySqlCommand(strBillSql, this.cn);
                            cmdUpd.Parameters.AddWithValue("@JobTransId", JobTransId);
                            cmdUpd.ExecuteNonQuery();
                        }
                        else
                        {
                            this.cn = this.objCmp.ConnectForReader(3L);
                            strBillSql = "Update  jobwork_master set IM_Note3 ='F' where IM_Id = @JobTransId ";
                            MySqlCommand cmdUpd = new MySqlCommand(strBillSql, this.cn);
                            cmdUpd.Parameters.AddWithValue("@JobTransId", JobTransId);
                            cmdUpd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Writes one outgoing stock row per invoice line and then refreshes that item's opening
        /// and closing stock. A single StockMaster object is reused across lines, with every field
        /// reassigned before each save. The SaveFlag argument is not read, and each row is always
        /// saved as New.
        /// </summary>
        public void Save_JoboutToStockMaster_PackingOut(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                ABM6_Voucher.Defination.StockMaster StkMaster = new ABM6_Voucher.Defination.StockMaster(this.objCmp, this.oGlobal);
                Jobwork Obj = (Jobwork) ObjInvoice;
                for (long LoopCount = 0L; LoopCount < Obj.InvoiceItemDetail.Count; LoopCount += 1L)
                {
                    // The header's id, machine id, record id, date, year and customer are copied
                    // onto every row, so all rows of one document share them.
                    StkMaster.Id__S_Id = Obj.Id__IM_Id;
                    StkMaster.MacId__S_MacId = Obj.MacId__IM_MacId;
                    StkMaster.RecId__S_RecId = Obj.RecordId__IM_RecId;
                    StkMaster.Date__S_Date = Obj.Date__IM_Date;
                    StkMaster.Year__S_Year = Obj.Year__IM_Year;
                    StkMaster.EntryNo__S_EntryNo = "";
                    StkMaster.AccId__S_AccId = (long) Obj.CustomerId__IM_CustId;
                    // The '-' sign marks each row as stock going out, with the quantity taken from
                    // the line's Pcs.
                    StkMaster.QtySign__S_QtySign = '-';
                    StkMaster.BillNo__S_BillNo = Obj.InvoiceNumber__IM_InvoiceNo.ToString();
                    StkMaster.VoucherType__S_VoucherType = Obj.Prefix__IM_Prefix.ToString();
                    StkMaster.SrNo__S_SrNo = int.Parse(Obj.InvoiceItemDetail[(int) LoopCount].SrNo__IT_SrNo.ToString());
                    StkMaster.ItemId__S_ItemId = long.Parse(Obj.InvoiceItemDetail[(int) LoopCount].ItemId__IT_ItemId.ToString());
                    StkMaster.Qty__S_Qty = double.Parse(Obj.InvoiceItemDetail[(int) LoopCount].Pcs__IT_Pcs.ToString());
                    // Roll number and size come from the line's Extra4 and DisAmt, and the stock
                    // extras come from VatAmt, AddtaxAmt and ToatalRare1. A null value in any of
                    // these throws on ToString and ends the loop at that line.
                    StkMaster.RollNo__S_RollNo = Obj.InvoiceItemDetail[(int) LoopCount].Extra4__IT_Extra4.ToString();
                    StkMaster.Size__S_Size = Obj.InvoiceItemDetail[(int) LoopCount].DisAmt__IT_DisAmt.ToString();
                    StkMaster.Extra1__S_Extra1 = Obj.InvoiceItemDetail[(int) LoopCount].VatAmt__IT_VatAmt.ToString();
                    StkMaster.Extra2__S_Extra2 = Obj.InvoiceItemDetail[(int) LoopCount].AddtaxAmt__IT_AddtaxAmt.ToString();
                    StkMaster.Extra3__S_Extra3 = Obj.InvoiceItemDetail[(int) LoopCount].ToatalRare1__IT_ToatalRare1.ToString();
                    StkMaster.SaveFlag = "New";
                    StkMaster.WhereCondition = "";
                    AmiData DLStatus = new AmiData();
                    DLStatus = StkMaster;
                    this.ObjAmiDL.Save(DLStatus);
                    // Stock totals for the item are refreshed right after each row is saved, so an
                    // item that appears on several lines is refreshed once per line.
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(StkMaster.ItemId__S_ItemId, this.objCmp, this.oGlobal, this.ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
