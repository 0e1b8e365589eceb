/*
 * Persists jobwork invoices and keeps the clearance flags in the stock_reference table in step
 * with them. SaveProcess1 and SaveProcessSOLMEREX1 save the header through ObjAmiDL.Save, then the
 * item rows, then, if enabled, the stock master, and finally hand off to a stock-reference
 * rebuild. Save_stock_reference_P1_MST rebuilds one document's reference rows and then decides
 * whether each source row those rows draw from is fully consumed. The two
 * Delete_From_reference_Stock methods undo that: they reopen the sources and delete the document's
 * rows. Every method reassigns the shared cn field as it goes, and on any exception it shows and
 * logs a message instead of rethrowing.
 */
using MySql.Data.MySqlClient;
using Weldano;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using System.Net.Mail;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Rebuilds the stock_reference rows written by one document (Id, with its prefix as
        /// SR_Type) from the Jobwork's StockSummory list. After each entry it recomputes SR_Clear
        /// on the source row that entry points to. ObjInvoice must be a Defination.Jobwork, or the
        /// cast below throws and the error is only logged. Entries are changed in place (Id, MacId,
        /// RecId, SaveFlag, Clear), so the caller sees those values afterwards.
        /// </summary>
        public void Save_stock_reference_P1_MST(ref ABM6_Invoice.BaseInvoice ObjInvoice, long Id)
        {
            AmiData objBase;
            int i = 0;
            string strQ = "";
            // RcvMTR holds the source row's own SR_Mtrs and SrMtr holds the total of all rows
            // pointing at it; both are reset to 0 for every entry that finds its source.
            double RcvMTR = 0, SrMtr = 0;
            try
            {
                objBase = new AmiData();
                string sysDate = "";
                cn = objCmp.ConnectForReader(0);

                // When Note1 is "T" the existing rows are kept, so the entries saved below are
                // added to whatever this document already has in stock_reference.
                if (ObjInvoice.Note1__IM_Note1 != "T")
                {
                    string strType = ObjInvoice.Prefix__IM_Prefix;
                    strQ = "Delete from stock_reference where SR_Id=@Id and SR_Type=@Type;";
                    // If the prefix changed on edit, the rows to remove were stored under
                    // OldPrefix, so that value becomes the SR_Type to delete; rows under the new
                    // prefix are not deleted in that case.
                    if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                    {
                        if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                        {
                            strQ = strQ = " Delete from stock_reference where SR_Id=@Id and SR_Type=@Type;";
                            strType = ObjInvoice.OldPrefix;
                        }
                    }
                    // Deleting first means the sum computed later counts this document's meters
                    // only once, from the freshly saved rows.
                    MySqlCommand Cmd1 = new MySqlCommand(strQ, cn);
                    Cmd1.Parameters.AddWithValue("@Id", Id);
                    Cmd1.Parameters.AddWithValue("@Type", strType);
                    Cmd1.ExecuteNonQuery();
                }

                Defination.Jobwork jobobj1 = (Defination.Jobwork)ObjInvoice;
                // Entries are handled one at a time, and each entry's own saved row is already in
                // the table when the sum query of the same pass runs.
                for (i = 0; i < jobobj1.StockSummory.Count; i++)
                {
                    var StRefID = jobobj1.StockSummory[i].RefId__SR_RefId;
                    string strSQl = "";
                    // Reopens the source row, matching this entry's RefId, RefType, RefNo and
                    // ItemId against SR_Id, SR_Type, SR_SrNo and SR_ItemId. The update at the end
                    // of the pass writes its final value.
                    strSQl = "update stock_reference Set SR_Clear='F' where SR_Id=@RefId and SR_Type  = @RefType and SR_SrNo=@RefNo and SR_ItemId=@ItemId";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand Cmd = new MySqlCommand(strSQl, cn);
                    Cmd.Parameters.AddWithValue("@RefId", jobobj1.StockSummory[i].RefId__SR_RefId);
                    Cmd.Parameters.AddWithValue("@RefType", jobobj1.StockSummory[i].RefType__SR_RefType);
                    Cmd.Parameters.AddWithValue("@RefNo", jobobj1.StockSummory[i].RefNo__SR_RefNo);
                    Cmd.Parameters.AddWithValue("@ItemId", jobobj1.StockSummory[i].ItemId__SR_ItemId);
                    Cmd.ExecuteNonQuery();


                    // Entries with zero or negative meters are not saved, but their source row is
                    // still reset and re-evaluated below.
                    if (jobobj1.StockSummory[i].Mtrs__SR_Mtrs > 0)
                    {
                        jobobj1.StockSummory[i].Id__SR_Id = Id;
                        jobobj1.StockSummory[i].MacId__SR_MacId = jobobj1.MacId__IM_MacId;
                        jobobj1.StockSummory[i].RecId__SR_RecId = jobobj1.RecordId__IM_RecId;
                        jobobj1.StockSummory[i].SaveFlag = "New";
                        // The entry is saved as a new row owned by this document and stamped with
                        // the invoice's machine and record ids.
                        objBase = jobobj1.StockSummory[i];
                        long Inv = ObjAmiDL.Save(objBase);
                        if (Inv == 1)
                        {
                            Inv = Convert.ToInt64(Id);
                        }
                    }


                    // Row A is the source row. B sums SR_Mtrs over every reference row that points
                    // at that source, including the one just saved. The left join keeps A even
                    // when nothing points at it, and RcvdMtrs then comes back as DBNull.
                    sysDate = " select * from ( " + Environment.NewLine;
                    sysDate = sysDate + " select * from stock_reference where SR_Type = @RefType and SR_Id = @RefId and SR_SrNo =@RefNo  " + Environment.NewLine;
                    sysDate = sysDate + " and SR_ITemId = @ItemId ) A left join " + Environment.NewLine;
                    sysDate = sysDate + " (select sum(SR_Mtrs) RcvdMtrs,SR_RefType RefType,SR_RefId RefId,SR_RefNo RefNo,SR_ITemId ItemId " + Environment.NewLine;
                    sysDate = sysDate + "  from stock_reference where SR_RefType = @RefType and SR_RefId = @RefId and SR_RefNo =@RefNo  " + Environment.NewLine;
                    sysDate = sysDate + "  and SR_ITemId = @ItemId group by SR_RefType,SR_RefId,SR_ItemId,SR_RefNo ) B on A.SR_Type = B.RefType and A.SR_Id = B.RefId and A.SR_ITemId = B.ItemId and " + Environment.NewLine;
                    sysDate = sysDate + " A.SR_SrNo = B.RefNo " + Environment.NewLine;

                    cn = objCmp.ConnectForReader(2);
                    MySqlDataAdapter oda1 = new MySqlDataAdapter(sysDate, cn);
                    oda1.SelectCommand.Parameters.AddWithValue("@RefType", jobobj1.StockSummory[i].RefType__SR_RefType);
                    oda1.SelectCommand.Parameters.AddWithValue("@RefId", jobobj1.StockSummory[i].RefId__SR_RefId);
                    oda1.SelectCommand.Parameters.AddWithValue("@RefNo", jobobj1.StockSummory[i].RefNo__SR_RefNo);
                    oda1.SelectCommand.Parameters.AddWithValue("@ItemId", jobobj1.StockSummory[i].ItemId__SR_ItemId);
                    DataTable dtbl1 = new DataTable();
                    oda1.Fill(dtbl1);
                    // If the source row does not exist the table is empty and Clear keeps whatever
                    // value the entry already had; the update below then matches no row.
                    if (dtbl1.Rows.Count > 0)
                    {
                        RcvMTR = 0;
                        SrMtr = 0;
                        // DBNull.ToString() gives an empty string, so a source with no references
                        // leaves SrMtr at 0.
                        if (dtbl1.Rows[0]["RcvdMtrs"] != null && dtbl1.Rows[0]["RcvdMtrs"].ToString() != "")
                        {
                            SrMtr = Convert.ToDouble(dtbl1.Rows[0]["RcvdMtrs"].ToString());
                        }
                        // "Sr_Mtrs" resolves to the SR_Mtrs column because a DataRow lookup by
                        // name falls back to a case-insensitive match.
                        RcvMTR = Convert.ToDouble(dtbl1.Rows[0]["Sr_Mtrs"].ToString());
                        // Example: a source of 100 mtrs with references of 60 and 40 gives SrMtr
                        // 100 >= 100, so "T"; with only the 60 it gives "F". A source of 0 mtrs
                        // with no references gives 0 >= 0 and is marked cleared.
                        if (SrMtr >= RcvMTR)
                        {
                            jobobj1.StockSummory[i].Clear__SR_Clear = "T";
                        }
                        else
                        {
                            jobobj1.StockSummory[i].Clear__SR_Clear = "F";
                        }
                    }

                    string strSQl1 = "";
                    // Uses the same key as row A of the select, so the computed flag lands on the
                    // source row, not on the entry's own row.
                    strSQl1 = "update stock_reference Set SR_Clear=@Clear where SR_Id=@RefId  and SR_SrNo=@RefNo and SR_ItemId=@ItemId and SR_Type =@RefType";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand Cmd2 = new MySqlCommand(strSQl1, cn);
                    Cmd2.Parameters.AddWithValue("@Clear", jobobj1.StockSummory[i].Clear__SR_Clear);
                    Cmd2.Parameters.AddWithValue("@RefId", jobobj1.StockSummory[i].RefId__SR_RefId);
                    Cmd2.Parameters.AddWithValue("@RefNo", jobobj1.StockSummory[i].RefNo__SR_RefNo);
                    Cmd2.Parameters.AddWithValue("@ItemId", jobobj1.StockSummory[i].ItemId__SR_ItemId);
                    Cmd2.Parameters.AddWithValue("@RefType", jobobj1.StockSummory[i].RefType__SR_RefType);
                    Cmd2.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                // An exception ends the whole loop, so entries after the failing one are neither
                // saved nor re-evaluated, and rows deleted at the start stay deleted.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Undoes a document's reference rows. For each stock_reference row with this SR_Id and
        /// SR_Type, it reopens the source the row points to by setting that source's SR_Clear to
        /// 'F'. It then deletes the document's rows. Sources become uncleared even if other
        /// documents still cover them fully; their flag is only recomputed by a later rebuild.
        /// </summary>
        public void Delete_From_reference_Stock_P1_MST(long Id, String strType)
        {
            try
            {
                string sq1 = "Select * from stock_reference where SR_Id=@Id and SR_Type=@Type";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand Cmd = new MySqlCommand(sq1, cn);
                Cmd.Parameters.AddWithValue("@Id", Id);
                Cmd.Parameters.AddWithValue("@Type", strType);
                MySqlDataReader dr1;
                dr1 = Cmd.ExecuteReader();
                List<AmisysItem> ListItem1 = new List<AmisysItem>();
                if (dr1.HasRows == true)
                {
                    while (dr1.Read())
                    {
                        // A row whose SR_RefId is empty or not numeric throws here, which jumps to
                        // the catch and skips the remaining resets and the final delete.
                        long sr_refid = Convert.ToInt64(dr1["SR_RefId"].ToString());
                        string sr_reftype = dr1["SR_RefType"].ToString();
                        string ItemId = dr1["SR_ItemId"].ToString();
                        string SR_RefNo = dr1["SR_RefNo"].ToString();
                        // dr1 still holds the connection it was opened on, and a MySQL connection
                        // cannot run another command while a reader is open, so each update goes
                        // through cn taken from ConnectForReader(1).
                        cn = objCmp.ConnectForReader(1);
                        string strQ1 = "Update stock_reference Set SR_Clear='F' ";
                        strQ1 = strQ1 + " where SR_Id = @RefId and SR_Type = @RefType and SR_SrNo = @RefNo and SR_ItemId = @ItemId";
                        MySqlCommand Cmd1 = new MySqlCommand(strQ1, cn);
                        Cmd1.Parameters.AddWithValue("@RefId", sr_refid);
                        Cmd1.Parameters.AddWithValue("@RefType", sr_reftype);
                        Cmd1.Parameters.AddWithValue("@RefNo", SR_RefNo);
                        Cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                        Cmd1.ExecuteNonQuery();
                    }
                }
                // The reader is closed before the delete. cn at this point is the connection from
                // the last loop pass, or the one from ConnectForReader(0) when no rows matched.
                dr1.Close();
                // The delete runs only after all resets, because the source keys are read from
                // these rows before they disappear.
                MySqlCommand Cmd3 = new MySqlCommand("Delete from stock_reference where SR_Id=@Id and SR_Type=@Type", cn);
                Cmd3.Parameters.AddWithValue("@Id", Id);
                Cmd3.Parameters.AddWithValue("@Type", strType);
                Cmd3.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Performs the same steps as Delete_From_reference_Stock_P1_MST, statement for statement;
        /// SaveProcessSOLMEREX1 calls it with type "JO" when editing.
        /// </summary>
        public void Delete_From_reference_Stock_P1_SOLMEREX(long Id, String strType)
        {
            try
            {
                string sq1 = "Select * from stock_reference where SR_Id=@Id and SR_Type=@Type";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand Cmd = new MySqlCommand(sq1, cn);
                Cmd.Parameters.AddWithValue("@Id", Id);
                Cmd.Parameters.AddWithValue("@Type", strType);
                MySqlDataReader dr1;
                dr1 = Cmd.ExecuteReader();
                List<AmisysItem> ListItem1 = new List<AmisysItem>();
                if (dr1.HasRows == true)
                {
                    while (dr1.Read())
                    {
                        long sr_refid = Convert.ToInt64(dr1["SR_RefId"].ToString());
                        string sr_reftype = dr1["SR_RefType"].ToString();
                        string ItemId = dr1["SR_ItemId"].ToString();
                        string SR_RefNo = dr1["SR_RefNo"].ToString();
                        cn = objCmp.ConnectForReader(1);
                        string strQ1 = "Update stock_reference Set SR_Clear='F' ";
                        strQ1 = strQ1 + " where SR_Id = @RefId and SR_Type = @RefType and SR_SrNo = @RefNo and SR_ItemId = @ItemId";
                        MySqlCommand Cmd1 = new MySqlCommand(strQ1, cn);
                        Cmd1.Parameters.AddWithValue("@RefId", sr_refid);
                        Cmd1.Parameters.AddWithValue("@RefType", sr_reftype);
                        Cmd1.Parameters.AddWithValue("@RefNo", SR_RefNo);
                        Cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                        Cmd1.ExecuteNonQuery();
                    }
                }
                dr1.Close();
                MySqlCommand Cmd3 = new MySqlCommand("Delete from stock_reference where SR_Id=@Id and SR_Type=@Type", cn);
                Cmd3.Parameters.AddWithValue("@Id", Id);
                Cmd3.Parameters.AddWithValue("@Type", strType);
                Cmd3.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves a jobwork invoice in this order: header, item rows, stock master, stock
        /// references. It returns the last save result, or 0 when an exception was caught. SaveFlag
        /// picks the path: "New" assigns fresh ids and "Edit" replaces the stored items. Any other
        /// flag skips both paths but still calls Save_stock_reference_P1_SOLMEREX with LastNo 0.
        /// ObjInvoice must be a Defination.Jobwork for the cast to succeed.
        /// </summary>
        public long SaveProcessSOLMEREX1(ABM6_Invoice.BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objBase = new AmiData();
                List<ABM6_Item.Item> ListItem = new List<ABM6_Item.Item>();
                long LastNo = 0, FldNo = 0;
                ABM6_Invoice.Defination.Jobwork aobjBase = (ABM6_Invoice.Defination.Jobwork)ObjInvoice;
                #region Save
                if (ObjInvoice.SaveFlag == "New")
                {
                    // The record id is taken per invoice type, and the invoice id is derived from
                    // the type and that record id. Both are written onto ObjInvoice before the
                    // header is saved.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (FldNo > 0)
                    {
                        long Invno = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(Invno.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = Invno.ToString();
                    }
                    // The amount in words is rebuilt from BillAmt on both the New and Edit paths,
                    // so it follows the current bill amount.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objBase = ObjInvoice;
                    LastNo = ObjAmiDL.Save(objBase);

                    // A Save result of 1 is replaced by InvoiceId, so later steps get the
                    // invoice's id instead of a bare success value; any other positive result is
                    // kept as is.
                    if (LastNo == 1)
                    {
                        LastNo = Convert.ToInt64(InvoiceId);
                    }

                    if (LastNo > 0)
                    {
                        // Each item row is tied to the header through IT_Id and saved as new.
                        // LastNo is overwritten by every item save, so the value returned and
                        // passed on is the last item's result (1 mapped to InvoiceId), or the
                        // header's when there are no items.
                        for (int i = 0; i < aobjBase.InvoiceItemDetail.Count; i++)
                        {
                            aobjBase.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            aobjBase.InvoiceItemDetail[i].SaveFlag = "New";

                            ABM6_Item.Item objItem = new ABM6_Item.Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(aobjBase.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = aobjBase.InvoiceItemDetail[i].Rate__IT_Rate;
                            ListItem.Add(objItem);

                            objBase = aobjBase.InvoiceItemDetail[i];
                            LastNo = ObjAmiDL.Save(objBase);
                            if (LastNo == 1)
                            {
                                LastNo = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }
                    // Reads StockSaveFlag from the JobworkOutProcss1New section of the company
                    // INI. Only the exact value "T" enables the stock master step, which here runs
                    // whatever the saves above returned.
                    var StrGrid = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutProcss1New", "StockSaveFlag", "T");
                    if (StrGrid.ToString() == "T")
                    {
                        Save_JoboutToStockMasterP1(ref aobjBase, "New");
                    }
                }
                #endregion
                #region Update
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // On edit the header keeps its existing ids; only the amount in words is
                    // recomputed before the header is saved again.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objBase = ObjInvoice;
                    LastNo = ObjAmiDL.Save(objBase);
                    if (LastNo == 1)
                    {
                        LastNo = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    cn = objCmp.ConnectForReader(0);  // Delete Details By reference of Invoice Id                  
                    if (LastNo > 0)
                    {
                        // Items are replaced, not merged. Every jobwork_transaction row of this
                        // invoice is deleted, then each current item is inserted again as new, so
                        // items removed from the invoice disappear from the table.
                        string strQ1 = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand Cmmd1 = new MySqlCommand(strQ1, cn);
                        Cmmd1.ExecuteNonQuery();
                        for (int i = 0; i < aobjBase.InvoiceItemDetail.Count; i++)
                        {
                            aobjBase.InvoiceItemDetail[i].SaveFlag = "New";
                            aobjBase.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            objBase = aobjBase.InvoiceItemDetail[i];
                            LastNo = ObjAmiDL.Save(objBase);
                            if (LastNo == 1)
                            {
                                LastNo = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    var StrGrid = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutProcss1New", "StockSaveFlag", "T");
                    if (StrGrid.ToString() == "T")
                    {
                        // Stock master rows are rebuilt. Rows under the current prefix are
                        // deleted, plus rows under OldPrefix when the prefix changed, and then
                        // Save_JoboutToStockMasterP1 writes them again.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                        {
                            if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                            {
                                Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                            }
                        }
                        Save_JoboutToStockMasterP1(ref aobjBase, "New");
                    }
                    // Reopens the sources of this invoice's "JO" reference rows and deletes those
                    // rows before the rebuild below. This runs whether or not the stock master
                    // flag is set.
                    Delete_From_reference_Stock_P1_SOLMEREX(ObjInvoice.Id__IM_Id, "JO");                    
                }
                #endregion
                // Runs after either path and for any other SaveFlag, with LastNo possibly 0.
                Save_stock_reference_P1_SOLMEREX(ref ObjInvoice, LastNo);
                return LastNo;
            }
            catch (Exception ex)
            {
                // Any exception shows the message, logs it and returns 0; writes already done by
                // earlier steps are not undone here.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// This is the same flow as SaveProcessSOLMEREX1, but it reads the "JobworkOutNew" INI section
        /// and rebuilds through Save_stock_referenceP1. On edit it has no separate "JO" delete, so
        /// any removal of old reference rows is left to that rebuild.
        /// </summary>
        public long SaveProcess1(ABM6_Invoice.BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objBase = new AmiData();
                List<ABM6_Item.Item> ListItem = new List<ABM6_Item.Item>();
                long LastNo = 0, FldNo = 0;
                ABM6_Invoice.Defination.Jobwork aobjBase = (ABM6_Invoice.Defination.Jobwork)ObjInvoice;
                #region Save
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (FldNo > 0)
                    {
                        long Invno = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(Invno.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = Invno.ToString();
                    }
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objBase = ObjInvoice;
                    LastNo = ObjAmiDL.Save(objBase);

                    if (LastNo == 1)
                    {
                        LastNo = Convert.ToInt64(InvoiceId);
                    }

                    if (LastNo > 0)
                    {
                        for (int i = 0; i < aobjBase.InvoiceItemDetail.Count; i++)
                        {
                            aobjBase.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            aobjBase.InvoiceItemDetail[i].SaveFlag = "New";

                            ABM6_Item.Item objItem = new ABM6_Item.Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(aobjBase.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = aobjBase.InvoiceItemDetail[i].Rate__IT_Rate;
                            ListItem.Add(objItem);

                            objBase = aobjBase.InvoiceItemDetail[i];
                            LastNo = ObjAmiDL.Save(objBase);
                            if (LastNo == 1)
                            {
                                LastNo = Convert.ToInt64(InvoiceId);
                            }
                            // Stops at the first item save that returns 0 or less. LastNo then
                            // stays non-positive, which skips both the stock master and the
                            // stock-reference steps below.
                            if (LastNo <= 0)
                            {
                                break;
                            }
                        }
                    }
                    // Here the INI section is JobworkOutNew. The stock master is written only when
                    // every save above returned a positive value and the flag is exactly "T".
                    var StrGrid = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "StockSaveFlag", "T");
                    if (LastNo > 0 && StrGrid.ToString() == "T")
                    {
                        Save_JoboutToStockMasterP1(ref aobjBase, "New");
                    }
                }
                #endregion
                #region Update
                else if (ObjInvoice.SaveFlag == "Edit")
                {                    
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objBase = ObjInvoice;
                    LastNo = ObjAmiDL.Save(objBase);
                    if (LastNo == 1)
                    {
                        LastNo = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    cn = objCmp.ConnectForReader(0);  // Delete Details By reference of Invoice Id                  
                    if (LastNo > 0)
                    {
                        // As on the other save path, all items are deleted and reinserted. If a
                        // reinsert fails, the loop breaks and the items after it stay deleted.
                        string strQ1 = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand Cmmd1 = new MySqlCommand(strQ1, cn);
                        Cmmd1.ExecuteNonQuery();
                        for (int i = 0; i < aobjBase.InvoiceItemDetail.Count; i++)
                        {
                            aobjBase.InvoiceItemDetail[i].SaveFlag = "New";
                            aobjBase.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            objBase = aobjBase.InvoiceItemDetail[i];
                            LastNo = ObjAmiDL.Save(objBase);
                            if (LastNo == 1)
                            {
                                LastNo = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                            if (LastNo <= 0)
                            {
                                break;
                            }
                        }
                    }
                    var StrGrid = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "StockSaveFlag", "T");
                    // The same LastNo gate applies on edit, so the stock master rows under the
                    // current and old prefixes are only deleted and rebuilt after every header and
                    // item save succeeded.
                    if (LastNo > 0 && StrGrid.ToString() == "T")
                    {
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                        {
                            if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                            {
                                Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                            }
                        }
                        Save_JoboutToStockMasterP1(ref aobjBase, "New");
                    }
                }
                #endregion
                // Only a positive LastNo reaches Save_stock_referenceP1, so an unknown SaveFlag or
                // a failed save returns without touching stock_reference.
                if (LastNo > 0)
                {
                    Save_stock_referenceP1(ref ObjInvoice, LastNo);
                }
                return LastNo;
            }
            catch (Exception ex)
            {
                // Any exception shows the message, logs it and returns 0, which callers see the
                // same way as a failed save.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
