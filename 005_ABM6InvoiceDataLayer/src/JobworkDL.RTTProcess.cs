/*
 * These methods keep linked jobwork records in MySQL consistent with each other, post their items
 * to the stock master, and read them back for a list and a summary report. Clear_Process1
 * recomputes a P1 entry's issued total and cleared flag from its P2 rows. Clear_Process2 writes a
 * P2 entry's total from its P3 children. Save_RTTP3 inserts or rewrites a master row and its item
 * rows through ObjAmiDL, posts the items to stock with Save_JoboutToStockMaster_RTT, and then
 * calls Clear_Process2 for the referenced record. All methods share the class field cn, which each
 * one reassigns from objCmp.ConnectForReader, and each one catches its own exceptions, shows them
 * in a message box and writes them to the exception log.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using Weldano;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Id is the IT_Id of a P2 entry, and Flag "Delete" leaves that entry's own rows out of the
        /// issued sum, so the stored totals match the state after it is removed. Example: a P1 row
        /// with IT_Mtrs 100 and IT_FreeQty 10 gives 90; P2 rows summing 95 set IM_Cleared 'T' and
        /// IM_PackingCharges 95. If this entry contributed 20 and Flag is "Delete", Issued becomes
        /// 75 and the flag becomes 'F'.
        /// </summary>
        public void Clear_Process1(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Collects the IT_RefId of each transaction row of the P2 entry. Each row triggers
                // its own recalculation, so a RefId that appears twice is simply recomputed with
                // the same result.
                string strsql = " select IT_RefId from jobwork_transaction IT,jobwork_master IM  where IT.IT_Id = IM.IM_Id and IM_Prefix = 'P2' and IT_Id = " + Id + "  ";

                MySqlDataAdapter da = new MySqlDataAdapter(strsql, cn);
                DataTable dt1 = new DataTable();
                da.Fill(dt1);

                MySqlConnection cn1 = (MySqlConnection)cn.Clone();
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    string RefId = dt1.Rows[i]["IT_RefId"].ToString();

                    strsql = " select * from ";
                    // Side A yields one row per transaction row of the P1 entry, with its net
                    // quantity IT_Mtrs minus IT_FreeQty. When the P1 entry has several rows, the
                    // loop below updates the master once per row, and the last row's comparison is
                    // the one that stays.
                    strsql += " (select (IT_Mtrs-IT_FreeQty)Mtrs ,IT_Id from jobwork_transaction IT,jobwork_master IM  ";
                    strsql += " where IT.IT_Id = IM.IM_Id and IM_Prefix = 'P1' and IT_Id = " + RefId + "  )  A";
                    strsql += " left join";
                    // Side B has no GROUP BY, so it always returns a single row. When no P2 row
                    // references RefId, the SUM is NULL and the left join passes an empty Issued.
                    strsql += " (select sum(IT_Mtrs)  Issued , IT_RefId  from jobwork_transaction IT,jobwork_master IM ";
                    strsql += " where IT.IT_Id = IM.IM_Id and IM_Prefix = 'P2' ";
                    if (Flag == "Delete")
                    {
                        strsql += "  and IT_Id != " + Id + "";
                    }
                    strsql += "  and IT_RefId = " + RefId + "    ) B";
                    strsql += " on A.IT_Id = B.IT_RefId";

                    // The reader runs on ConnectForReader(1), while the update inside the loop
                    // uses ConnectForReader(0), because a MySqlConnection cannot execute another
                    // command while a reader is open on it.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd = new MySqlCommand(strsql, cn);
                    MySqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        double Mtrs = 0, Issued = 0;

                        // A NULL from the left join reads as DBNull, whose ToString is empty, so
                        // Issued stays 0 in that case.
                        if (dr["Issued"] != null && dr["Issued"].ToString() != "")
                        {
                            Issued = Convert.ToDouble(dr["Issued"].ToString());
                        }
                        Mtrs = Convert.ToDouble(dr["Mtrs"].ToString());

                        string Cleared = "F";

                        // Because the comparison is >=, a P1 entry with net quantity 0 and nothing
                        // issued is still marked 'T' (0 >= 0).
                        if (Issued >= Mtrs)
                        {
                            Cleared = "T";
                        }

                        // The master row keyed by RefId with prefix P1 receives both the flag and
                        // the issued total, and each row read by the reader writes it again.
                        strsql = "update jobwork_master set IM_Cleared  = '" + Cleared + "' , IM_PackingCharges = " + Issued + " where IM_Id = " + RefId + " and IM_Prefix = 'P1'";

                        cn = objCmp.ConnectForReader(0);
                        MySqlCommand cmd1 = new MySqlCommand(strsql, cn);
                        cmd1.ExecuteNonQuery();
                    }
                    dr.Close();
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
        /// Returns the entry's Id when the saves succeed, otherwise the last ChkValue, and 0 after
        /// an exception. A SaveFlag other than "New" or "Edit" skips both branches, yet still runs
        /// Clear_Process2 and returns 0. ObjAmiDL.Save returning 1 is translated into the Id, so
        /// the later "&gt; 0" checks pass for an Id of 1 or more.
        /// </summary>
        public long Save_RTTP3(ABM6_Invoice.Defination.Jobwork ObjInvoice)
        {
            try
            {
                AmiData dlAccount = new AmiData();
                List<ABM6_Item.Item> lstItem = new List<ABM6_Item.Item>();
                long ChkValue = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // RecId is assigned before GetId because GetId takes the type and the new
                    // RecId to produce the entry Id.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);

                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    // The amount in words is filled in before the save so that the stored master
                    // row includes it.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    dlAccount = ObjInvoice;
                    ChkValue = ObjAmiDL.Save(dlAccount);

                    if (ChkValue == 1)
                    {
                        ChkValue = Convert.ToInt64(InvoiceId);
                    }

                    if (ChkValue > 0)
                    {
                        ABM6_Invoice.Defination.Jobwork x = ObjInvoice;
                        // Each item receives the new master Id and SaveFlag "New" so it is
                        // inserted under this entry. ChkValue is overwritten by every item, so
                        // only the last item's result decides whether stock is posted. With no
                        // items, the master's result carries through.
                        for (int i = 0; i < x.InvoiceItemDetail.Count; i++)
                        {
                            x.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            x.InvoiceItemDetail[i].SaveFlag = "New";
                            dlAccount = x.InvoiceItemDetail[i];
                            ChkValue = ObjAmiDL.Save(dlAccount);
                            if (ChkValue == 1)
                            {
                                ChkValue = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }


                    if (ChkValue > 0)
                    {
                        // Stock posting runs only when the master and the last item saved with a
                        // positive result.
                        Save_JoboutToStockMaster_RTT(ref ObjInvoice, "New");
                    }


                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // An edit keeps the existing Id and RecId and only recomputes the amount in
                    // words before saving the master.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    dlAccount = ObjInvoice;
                    ChkValue = ObjAmiDL.Save(dlAccount);
                    if (ChkValue == 1)
                    {
                        ChkValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }


                    // The delete and re-insert below run on this connection only when the master
                    // save succeeded.
                    cn = objCmp.ConnectForReader(0);
                    if (ChkValue > 0)
                    {
                        // All transaction rows of the entry are removed and every current item is
                        // inserted again as "New". Items that were dropped from the entry
                        // therefore disappear, and changed items are not duplicated.
                        string strdelete = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand cmddel = new MySqlCommand(strdelete, cn);
                        cmddel.ExecuteNonQuery();
                        ABM6_Invoice.Defination.Jobwork x = ObjInvoice;
                        for (int i = 0; i < x.InvoiceItemDetail.Count; i++)
                        {
                            x.InvoiceItemDetail[i].SaveFlag = "New";
                            x.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            dlAccount = x.InvoiceItemDetail[i];
                            ChkValue = ObjAmiDL.Save(dlAccount);
                            if (ChkValue == 1)
                            {
                                ChkValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }


                    if (ChkValue > 0)
                    {
                        // The entry's existing stock rows for this Id and prefix are removed
                        // before reposting, so an edit replaces the stock rows instead of adding
                        // to them.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        Save_JoboutToStockMaster_RTT(ref ObjInvoice, "New");
                    }


                }
                // Runs after both branches, even when a save returned 0. It passes Note3 as the
                // cleared flag and 0 as Id, so every P3 entry, including this one, counts in the
                // total.
                Clear_Process2(ObjInvoice.RefId__IM_RefId, ObjInvoice.Note3__IM_Note3, 0);
                return ChkValue;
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
        /// RefId is the P2 entry to update. ClearFlag is written as given, not computed. Id &gt; 0
        /// leaves one P3 entry out of the sum. Example: P3 entries with IM_PackingCharges 40 and 25
        /// referencing RefId store 65 in IM_DeliveryCharges; with Id set to the 25 entry, 40 is
        /// stored.
        /// </summary>
        public void Clear_Process2(long RefId, string ClearFlag, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strsql = "  select * from  ";
                strsql += " (select IM_PackingCharges,IM_Id  from jobwork_master where IM_Prefix  = 'P2'  and  IM_Id = " + RefId + " ) A  ";
                strsql += " left join   ";
                // B groups every P3 row by IM_RefId, and the left join on A.IM_Id keeps only the
                // group for RefId.
                strsql += " (select sum(IM_PackingCharges)  PrintMtrs,IM_RefId RefId from jobwork_master where IM_Prefix  = 'P3' ";
                if (Id > 0)
                {
                    strsql += " and IM_Id != " + Id + "";
                }
                strsql += "  group by IM_RefId ) B  ";
                strsql += "  on A.IM_Id = B.RefId  ";

                MySqlDataAdapter da = new MySqlDataAdapter(strsql, cn);
                DataTable dt1 = new DataTable();
                da.Fill(dt1);

                MySqlConnection cn1 = (MySqlConnection)cn.Clone();
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    double TotPackingCharges = 0, Mtrs = 0;
                    if (dt1.Rows[i]["IM_PackingCharges"] != null && dt1.Rows[i]["IM_PackingCharges"].ToString() != "")
                    {
                        TotPackingCharges = Convert.ToDouble(dt1.Rows[i]["IM_PackingCharges"].ToString());
                    }
                    // PrintMtrs is empty when no P3 entry references RefId, so 0 is written.
                    if (dt1.Rows[i]["PrintMtrs"] != null && dt1.Rows[i]["PrintMtrs"].ToString() != "")
                    {
                        Mtrs = Convert.ToDouble(dt1.Rows[i]["PrintMtrs"].ToString());
                    }
                    // This update is parameterised, so ClearFlag and the numbers are sent as
                    // values rather than spliced into the SQL text.
                    strsql = "update jobwork_master set IM_Cleared  = @ClearFlag , IM_DeliveryCharges = @Mtrs where IM_Id = @RefId and IM_Prefix = 'P2'";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd1 = new MySqlCommand(strsql, cn);
                    cmd1.Parameters.AddWithValue("@ClearFlag", ClearFlag);
                    cmd1.Parameters.AddWithValue("@Mtrs", Mtrs);
                    cmd1.Parameters.AddWithValue("@RefId", RefId);
                    cmd1.ExecuteNonQuery();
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
        /// Writes one stock row per item of the entry, each with quantity sign '+', then
        /// recalculates that item's opening and closing stock. One StockMaster object is reused
        /// across the loop, and every field it saves is reassigned on each pass. Because each stock
        /// row is saved as "New", callers must remove earlier rows first, as Save_RTTP3 does on
        /// edit.
        /// </summary>
        public void Save_JoboutToStockMaster_RTT(ref ABM6_Invoice.Defination.Jobwork ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                ABM6_Voucher.Defination.StockMaster ObjStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);
                ABM6_Invoice.Defination.Jobwork x = ObjInvoice;
                for (int i = 0; i < x.InvoiceItemDetail.Count; i++)
                {
                    ObjStockMaster.Id__S_Id = x.Id__IM_Id;
                    ObjStockMaster.MacId__S_MacId = x.MacId__IM_MacId;
                    ObjStockMaster.RecId__S_RecId = x.RecordId__IM_RecId;
                    ObjStockMaster.Date__S_Date = x.Date__IM_Date;
                    ObjStockMaster.Year__S_Year = x.Year__IM_Year;
                    // EntryNo and WhereCondition are set to empty strings for every row.
                    ObjStockMaster.EntryNo__S_EntryNo = "";
                    ObjStockMaster.AccId__S_AccId = (long)x.CustomerId__IM_CustId;

                    ObjStockMaster.QtySign__S_QtySign = '+';
                    ObjStockMaster.BillNo__S_BillNo = x.InvoiceNumber__IM_InvoiceNo.ToString();
                    ObjStockMaster.VoucherType__S_VoucherType = x.Prefix__IM_Prefix.ToString();

                    ObjStockMaster.SrNo__S_SrNo = int.Parse(x.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    ObjStockMaster.ItemId__S_ItemId = long.Parse(x.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());

                    // A StockQty of 0 falls back to Mtrs. Example: StockQty 0 and Mtrs 12.5 post
                    // 12.5, while StockQty 8 posts 8 whatever Mtrs holds.
                    if (x.InvoiceItemDetail[i].StockQty__IT_StockQty == 0)
                    {
                        ObjStockMaster.Qty__S_Qty = double.Parse(x.InvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        ObjStockMaster.Qty__S_Qty = double.Parse(x.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                    }


                    // The stock row's RollNo takes the item's Pcs and its Category takes Cut, both
                    // as text.
                    ObjStockMaster.RollNo__S_RollNo = x.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString();
                    ObjStockMaster.Category__S_Category = x.InvoiceItemDetail[i].Cut__IT_Cut.ToString();

                    ObjStockMaster.SaveFlag = "New";
                    ObjStockMaster.WhereCondition = "";
                    AmiData objStock = new AmiData();
                    objStock = ObjStockMaster;
                    ObjAmiDL.Save(objStock);


                    // The recalculation runs after each item's save, so an item that appears on
                    // several rows is recalculated once per row.
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock((long)ObjStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);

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
        /// Matches Save_JoboutToStockMaster_RTT field for field, except that the quantity sign is
        /// '-', so the same item quantities are posted in the opposite direction.
        /// </summary>
        public void Save_JoboutToStockMaster_RTTP2(ref ABM6_Invoice.Defination.Jobwork ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                ABM6_Voucher.Defination.StockMaster ObjStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);
                ABM6_Invoice.Defination.Jobwork x = ObjInvoice;
                for (int i = 0; i < x.InvoiceItemDetail.Count; i++)
                {
                    ObjStockMaster.Id__S_Id = x.Id__IM_Id;
                    ObjStockMaster.MacId__S_MacId = x.MacId__IM_MacId;
                    ObjStockMaster.RecId__S_RecId = x.RecordId__IM_RecId;
                    ObjStockMaster.Date__S_Date = x.Date__IM_Date;
                    ObjStockMaster.Year__S_Year = x.Year__IM_Year;
                    ObjStockMaster.EntryNo__S_EntryNo = "";
                    ObjStockMaster.AccId__S_AccId = (long)x.CustomerId__IM_CustId;

                    ObjStockMaster.QtySign__S_QtySign = '-';
                    ObjStockMaster.BillNo__S_BillNo = x.InvoiceNumber__IM_InvoiceNo.ToString();
                    ObjStockMaster.VoucherType__S_VoucherType = x.Prefix__IM_Prefix.ToString();

                    ObjStockMaster.SrNo__S_SrNo = int.Parse(x.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    ObjStockMaster.ItemId__S_ItemId = long.Parse(x.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());

                    if (x.InvoiceItemDetail[i].StockQty__IT_StockQty == 0)
                    {
                        ObjStockMaster.Qty__S_Qty = double.Parse(x.InvoiceItemDetail[i].Mtrs__IT_Mtrs.ToString());
                    }
                    else
                    {
                        ObjStockMaster.Qty__S_Qty = double.Parse(x.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                    }


                    ObjStockMaster.RollNo__S_RollNo = x.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString();
                    ObjStockMaster.Category__S_Category = x.InvoiceItemDetail[i].Cut__IT_Cut.ToString();

                    ObjStockMaster.SaveFlag = "New";
                    ObjStockMaster.WhereCondition = "";
                    AmiData objStock = new AmiData();
                    objStock = ObjStockMaster;
                    ObjAmiDL.Save(objStock);

                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock((long)ObjStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);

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
        /// Fills dt with JO/P1 entries and their customer and haste account names, plus totals from
        /// linked rows. Inward is the sum of IM_GrAmt over JI/P1 entries that reference the entry,
        /// and Pending is IM_GrAmt minus Inward. Example: 1000 less 600 gives 400. RcvdDiff adds
        /// the stock_reference return, faint and damage sums, and PendingDiff subtracts that from
        /// DiffMtrs. Example: 10 − (3+2+1) gives 4.
        /// </summary>
        public void ReadAll_JobList_Process1_SOLMEREX(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                List<MySqlParameter> lstParam = new List<MySqlParameter>();

                string strfrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strto = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                // DiffMtrs has no ifnull, so an entry without transaction rows gets NULL for both
                // DiffMtrs and PendingDiff, while the other totals default to 0.
                strSql = @"  select A.*,ifnull(C.ctr,0) ctr,ifnull(B.Inward,0) Inward,(A.Im_GrAmt - ifnull(B.Inward,0))  ";
                strSql += @"  Pending,F.DiffMtrs,ifnull(T.JobInPcs,0)JobInPcs,ifnull(T.Damage,0)Damage,IFNULL(SR.ReturnQty,0)ReturnQty, ";
                strSql += @" IFNULL(SR.FaintQty,0)FaintQty,IFNULL(SR.Damage,0) DamageQty,   ";
                strSql += @" (IFNULL(SR.ReturnQty,0)  + IFNULL(SR.FaintQty,0)+IFNULL(SR.Damage,0) ) RcvdDiff, ";
                strSql += @" (F.DiffMtrs -(IFNULL(SR.ReturnQty,0)  + IFNULL(SR.FaintQty,0)+IFNULL(SR.Damage,0))) PendingDiff ,I.IM_ItemName ItemName";
                strSql += " from ( select M.*, A.Am_AccName CustName ,B.AM_AccName Haste  ";
                strSql += "  from jobwork_master M, account_master A, account_master B ";
                strSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_HasteId= B.Am_AccId    ";
                strSql += " and M.IM_Prefix   in ('JO') and M.IM_Suffix = 'P1' ";
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strSql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }
                if (ObjInvoiceFilter.HasteId > 0)
                {
                    strSql += " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + "";
                }
                if (ObjInvoiceFilter.AgentId > 0)
                {
                    strSql += " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + "";
                }
                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // A non-empty InvoiceNo only switches this filter on. The range comes from
                    // strStartNum and strEndNum, and a null bound is sent as an empty string.
                    strSql += " and M.IM_InvoiceNo between " + " (@StartNum) and (@EndNum)";
                    lstParam.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    lstParam.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }
                // Cleared 'T' keeps only cleared entries and 'P' keeps every other value. Any
                // other character adds no cleared filter.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strSql += " and M.IM_Cleared = '" + ObjInvoiceFilter.Cleared + "'";
                }
                if (ObjInvoiceFilter.Cleared == 'P')
                {
                    strSql += " and M.IM_Cleared != 'T'";
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    strSql += " and M.IM_Transport = @Transport";
                    lstParam.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }
                if (ObjInvoiceFilter.Haste != null && ObjInvoiceFilter.Haste.ToString() != "")
                {
                    strSql += " and M.IM_Remarks3 = @Haste";
                    lstParam.Add(new MySqlParameter("@Haste", ObjInvoiceFilter.Haste.ToString()));
                }

                // A positive EditId selects that one entry and skips both the year and date
                // filters, so it is found whatever the chosen period.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    strSql += " and M.IM_Id = " + ObjInvoiceFilter.EditId + "";
                }
                else
                {
                    // The year filter is added only when the whole requested range lies inside the
                    // company's period. A wider range searches every year by date alone.
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        strSql = strSql + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSql += "  and  date(M.IM_Date) BETWEEN " + " ('" + strfrom + "') and ('" + strto + "') ";
                }
                strSql += " ) A left join ";
                // Items is joined on IM_AgentId to supply ItemName, and the left join keeps
                // entries with no matching item.
                strSql += "   ( SELECT * FROM Items )I  ON I.IM_ItemId = A.IM_AgentId  ";
                strSql += " left join (select sum(IM_GrAmt) Inward, IM_RefId RefId from jobwork_master where IM_Prefix = 'JI' and IM_Suffix = 'P1' Group by IM_RefId ) B";
                strSql += " on A.IM_Id = B.RefId ";
                // ctr counts the cleared rows of any prefix that reference the entry, and ifnull
                // turns a missing count into 0.
                strSql += " left join (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  C on A.IM_Id = C.IM_RefId ";
                strSql += " left join  (select sum(IT_FreeQty) DiffMtrs,  IT_Id from jobwork_transaction ";
                strSql += " Group by IT_Id ) F on A.IM_Id = F.IT_Id ";
                strSql += " left join (select SUM(IT_StockQty) JobInPcs,SUM(IT_DamagedPCS)Damage,IM_RefId from jobwork_master,jobwork_transaction where IM_Id = IT_Id and IM_Prefix = 'JI'  ";
                strSql += " and IM_Suffix = 'P1' Group by IM_RefId ) T ON A.IM_Id = T.IM_RefId ";
                strSql += " left join (select SUM(SR_Qty) ReturnQty,SUM(SR_Mtrs) FaintQty,SUM(SR_Rate) Damage,SR_RefId from stock_reference where SR_Type = 'JI' ";
                strSql += " Group By SR_RefId ";
                strSql += " )SR ON A.IM_Id = SR.SR_RefId ";
                strSql += " Order by A.IM_Date,A.IM_InvNo   ";
                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.SelectCommand.Parameters.AddRange(lstParam.ToArray());
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a summary with one row per IM_HasteId of the JO/P1 entries, joined to items for
        /// the name and image. Each row carries the sums JobMtrs and FPcs and, from JI/P1
        /// transaction rows matched on item, NetRCVD, RcvdPcs and DamagePcs. Pending is FPcs minus
        /// NetRCVD. Example: 500 less 320 gives 180. The SQL is always returned; it runs into dt
        /// only when blnflag is true. An exception returns an empty string.
        /// </summary>
        public string ReadAll_JobReport_Process1_Quavalia(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, bool blnflag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "";

                string strfrom = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strto = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strSql = strSql + "  select A.*, ifnull(B.NetRCVD,0)  NetRCVD, ifnull(B.RcvdPcs,0)  RcvdPcs, ifnull(B.DamagePcs,0)  DamagePcs ,  " + System.Environment.NewLine;
                strSql = strSql + "  (A.FPcs - ifnull(B.NetRCVD,0) ) Pending   " + System.Environment.NewLine;
                strSql = strSql + "  from (  select IM.*,sum(IM_PackingCharges) JobMtrs,sum(IM_CommAmt) FPcs,AM.AM_AccName CustName,I.IM_Itemname ItemName ,I.IM_ImagesName ImageName" + System.Environment.NewLine;
                strSql = strSql + "  from  jobwork_master IM ,account_master AM,items I  " + System.Environment.NewLine;
                strSql = strSql + "  where IM.IM_CustId = AM.AM_AccId  and IM.IM_HasteId = I.IM_ItemId " + System.Environment.NewLine;
                strSql = strSql + " and  IM.IM_Prefix    in ('JO') and IM.IM_Suffix = 'P1'  " + System.Environment.NewLine;

                if (ObjInvoiceFilter.CustId > 0)
                {
                    strSql += " and IM.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }
                if (ObjInvoiceFilter.HasteId > 0)
                {
                    strSql += " and IM.IM_HasteId=" + ObjInvoiceFilter.HasteId + "";
                }
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strSql += " and IM.IM_Cleared = '" + ObjInvoiceFilter.Cleared + "'";
                }
                if (ObjInvoiceFilter.Cleared == 'P')
                {
                    strSql += " and IM.IM_Cleared != 'T'";
                }
                // A FromDate of DateTime.MinValue skips both the year and date filters, so the
                // report covers every date.
                if (ObjInvoiceFilter.FromDate.Date != DateTime.MinValue.Date)
                {
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        strSql = strSql + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    strSql += " and  date(IM.IM_Date) BETWEEN ('" + strfrom + "') and ('" + strto + "')" + System.Environment.NewLine;
                }

                strSql = strSql + "  group by IM_HasteId ) A left join " + System.Environment.NewLine;
                strSql = strSql + " (select IT_ItemId,sum(IT_TotalPcs) NetRCVD,sum(IT_Pcs) RcvdPcs ,sum(IT_DamagedPcs) DamagePcs  " + System.Environment.NewLine;
                strSql = strSql + "  from jobwork_transaction IT ,jobwork_master IM   " + System.Environment.NewLine;
                strSql = strSql + "  where  IM.IM_Id = IT.IT_Id and  IM_Prefix = 'JI'  and IM_Suffix = 'P1' " + System.Environment.NewLine;
                // Inward rows with IT_RefType 'P' or with no positive IT_RefId are left out of the
                // received totals.
                strSql = strSql + "  and IT_RefType != 'P' and IT_RefId > 0 " + System.Environment.NewLine;
                strSql = strSql + "  Group by IT_ItemId ) B  " + System.Environment.NewLine;
                strSql = strSql + "  on A.IM_HasteId = B.IT_ItemId  " + System.Environment.NewLine;
                // Rows are sorted by FPcs from largest to smallest, then by date and number.
                strSql += " Order by  A.FPcs Desc,A.IM_Date,A.IM_InvNo   ";
                if (blnflag == true)
                {
                    MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                    da.Fill(dt);
                }
                cn.Close();
                return strSql;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
    }
}
