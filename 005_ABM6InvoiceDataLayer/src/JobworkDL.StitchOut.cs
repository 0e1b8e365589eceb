/*
 * Saves and reads job-work outward "stitch" documents in MySQL and keeps the related stock rows
 * and clearing flags in step. SaveToJobOutStitch writes the header and its lines through
 * ObjAmiDL.Save, replaces the document's stock_master rows when the company INI allows it, then
 * calls update_JobOut_Clear_Stitch to mark the referenced inward lines and masters as cleared
 * ('T') or open ('F'). When editing, the clear flags are reset before the old lines are deleted,
 * and the stock rows are deleted before they are rewritten. All methods share the partial class's
 * fields (cn, objCmp, oGlobal, ObjAmiDL, InvoiceId, LogMessage) and reassign cn on each connection
 * request. Errors are shown in a message box, logged, and returned as null or 0.
 */
using System;
using System.Collections.Generic;
using LorraTor;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using System.Data;
using WebCam_Capture;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using ABM6_Item;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Id is a comma-separated list such as "12, '15'", which becomes IN (12,15). The rows come
        /// back sorted by document and serial number. An empty Id, a part that is not a whole
        /// number, or any read error is shown and logged, and the method then returns null rather
        /// than an empty list.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_ItemForDirectToJobwork_MILEVIA(string Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql;
                List<JobworkTransaction> lstItemTransaction = new List<JobworkTransaction>();
                List<string> idList = new List<string>();
                foreach (string part in Id.Split(','))
                {
                    // Whitespace is trimmed first and then the single quotes. Each part is parsed
                    // as a long and formatted again, so the IN list holds the text of integers
                    // rather than the caller's raw text.
                    idList.Add(long.Parse(part.Trim().Trim('\'')).ToString());
                }
                sql = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ";
                sql = sql + " from jobwork_transaction  IT ,items I,items I1 ";
                sql = sql + " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";
                sql = sql + "   And IT.IT_Id in (" + string.Join(",", idList) + ") order by  IT.IT_Id,IT.IT_SrNo";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction objInvTran = new JobworkTransaction();
                    // Numeric columns go through ToString before Convert. A NULL column becomes
                    // "", Convert fails on it, and the whole read ends in the catch, so these
                    // columns must hold values.
                    objInvTran.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objInvTran.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    objInvTran.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    objInvTran.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                    objInvTran.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    objInvTran.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                    objInvTran.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    objInvTran.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                    objInvTran.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                    objInvTran.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                    objInvTran.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objInvTran.ItemName = dr["ItemName"].ToString();
                    // The reader's indexer returns DBNull, not null, for a NULL column, so the
                    // empty-string test is what detects a missing name. In that case RMName keeps
                    // its default.
                    if (dr["RMItemName"] != null && dr["RMItemName"].ToString() != "")
                    {
                        objInvTran.RMName = dr["RMItemName"].ToString();
                    }
                    objInvTran.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objInvTran.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    objInvTran.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objInvTran.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    objInvTran.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    objInvTran.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objInvTran.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    objInvTran.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objInvTran.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    objInvTran.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objInvTran.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objInvTran.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objInvTran.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    objInvTran.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objInvTran.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objInvTran.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objInvTran.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    objInvTran.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    objInvTran.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    objInvTran.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    objInvTran.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    objInvTran.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    objInvTran.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    objInvTran.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    objInvTran.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    objInvTran.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    objInvTran.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    objInvTran.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    objInvTran.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    objInvTran.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    objInvTran.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    objInvTran.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    objInvTran.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    objInvTran.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    objInvTran.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    objInvTran.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // A NULL or empty manufacturing date leaves MfgDate at its default instead of
                    // failing the row.
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        objInvTran.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    objInvTran.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    objInvTran.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                    
                    lstItemTransaction.Add(objInvTran);
                }
                dr.Close();
                return lstItemTransaction;
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <class> ~ <method>() : <message> Source :
                // <source>". It is shown to the user, written to the exception log, and the method
                // returns null.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }



        #region
        /// <summary>
        /// Returns the highest SR_SrNo among stock_reference rows of type 'JO' for this reference
        /// Id; for example, rows with 1, 2 and 5 give 5. With no matching rows, MAX yields NULL,
        /// which reads as empty text and leaves the result at 0. Errors also return 0.
        /// </summary>
        public int Max_Number(string Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql;
                int SrNo = 0;
                sql = " select max(SR_SrNo) SrNo  from stock_reference  where SR_Type = 'JO' and SR_RefId = @RefId";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@RefId", Id);
                MySqlDataReader dr = cmd.ExecuteReader();
                // MAX without GROUP BY returns exactly one row, so this loop runs once.
                while (dr.Read())
                {
                    if (dr["SrNo"] != null && dr["SrNo"].ToString() != "")
                    {
                        SrNo = int.Parse(dr["SrNo"].ToString());
                    }
                   
                }
                dr.Close();
                return SrNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region JobWork Outward/Outwardstitch/Outwardclearing

        /// <summary>
        /// Returns the saved document id, or 0 on failure. A SaveFlag other than "New" or "Edit"
        /// writes nothing and returns 0. No transaction wraps the steps, so writes made before an
        /// exception stay in the database.
        /// </summary>
        public long SaveToJobOutStitch(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData oAmiData = new AmiData();
                List<ABM6_Item.Item> uok = new List<ABM6_Item.Item>();
                long Id = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // A new document gets its record id from GetRecId for its type, and then its
                    // document id from GetId. The id is kept in the InvoiceId field so that every
                    // line can be stamped with it.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    // The amount in words is rebuilt from BillAmt on both the New and Edit paths,
                    // so it always matches the amount being saved.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    oAmiData = ObjInvoice;
                    Id = ObjAmiDL.Save(oAmiData);

                    // A Save result of 1 counts as success and is replaced by the real document
                    // id. Other positive results pass through unchanged, and any value of 0 or
                    // less stops the later steps.
                    if (Id == 1)
                    {
                        Id = Convert.ToInt64(InvoiceId);
                    }


                    if (Id > 0)
                    {
                        // The cast through object is checked at run time. If ObjInvoice is not a
                        // Jobwork, the exception reaches the catch after the header has already
                        // been saved, and the method returns 0.
                        Jobwork oInvoice = (Jobwork)(object)ObjInvoice;

                        // When Id is not positive, the header save failed and no lines, clear
                        // flags or stock rows are written.
                        for (int iTran = 0; iTran < oInvoice.InvoiceItemDetail.Count; iTran++)
                        {

                            // Each line is stamped with the new document id and forced to "New",
                            // so Save inserts it rather than updating an existing row.
                            oInvoice.InvoiceItemDetail[iTran].Id__IT_Id = InvoiceId;
                            oInvoice.InvoiceItemDetail[iTran].SaveFlag = "New";
                            ABM6_Item.Item oItemm = new ABM6_Item.Item();
                            oItemm.Id__IM_ItemId = Convert.ToInt64(oInvoice.InvoiceItemDetail[iTran].ItemId__IT_ItemId);
                            oItemm.SaleRate1__IM_SRate1 = oInvoice.InvoiceItemDetail[iTran].Rate__IT_Rate;
                            uok.Add(oItemm);

                            oAmiData = oInvoice.InvoiceItemDetail[iTran];
                            // Id is overwritten by each line's save, so the stock and clearing
                            // steps below depend on the last line's result. With no lines, Id
                            // keeps the header's result.
                            Id = ObjAmiDL.Save(oAmiData);
                            if (Id == 1)
                            {
                                Id = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }


                    // The flag comes from the StockSaveFlag key of the JobworkINNewProcess2
                    // section in the company INI. A missing key reads as "T", so stock rows are
                    // written unless the key holds some other value.
                    string ChecksaveintoStockMaster = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNewProcess2", "StockSaveFlag", "T");
                    if (Id > 0 && ChecksaveintoStockMaster.ToString() == "T")
                    {

                        Save_JobOutToStockMaster_Stitch(ref ObjInvoice, "New");


                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // Editing keeps the existing document id, record id and machine id; only the
                    // header fields are saved again.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    oAmiData = ObjInvoice;
                    Id = ObjAmiDL.Save(oAmiData);
                    if (Id == 1)
                    {
                        Id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    // This must run before the old lines are deleted. It reads this document's
                    // current lines to reset the inward rows they point to back to 'F', and after
                    // the delete it would find nothing. It runs even when the header save did not
                    // succeed.
                    update_JobOut_Clear_Stitch(ObjInvoice.Id__IM_Id, "Delete");


                    cn = objCmp.ConnectForReader(0);
                    if (Id > 0)
                    {
                        // All existing lines are removed, and the incoming list is inserted again
                        // as new rows. Lines dropped by the user therefore disappear, and serial
                        // numbers come from the list as it is now.
                        string sql1 = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand cmd1 = new MySqlCommand(sql1, cn);
                        cmd1.ExecuteNonQuery();

                        Jobwork oInvoice = (Jobwork)(object)ObjInvoice;

                        for (int iTran = 0; iTran < oInvoice.InvoiceItemDetail.Count; iTran++)
                        {
                            oInvoice.InvoiceItemDetail[iTran].SaveFlag = "New";
                            oInvoice.InvoiceItemDetail[iTran].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            oAmiData = oInvoice.InvoiceItemDetail[iTran];
                            Id = ObjAmiDL.Save(oAmiData);
                            if (Id == 1)
                            {
                                Id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }


                    string ChecksaveintoStockMaster = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNewProcess2", "StockSaveFlag", "T");
                    if (Id > 0 && ChecksaveintoStockMaster.ToString() == "T")
                    {
                        // Stock rows under the current prefix are removed before the rewrite so
                        // the lines are not counted twice. If the prefix has changed, rows filed
                        // under the old, non-empty prefix are removed as well. A null or empty
                        // OldPrefix skips that second delete.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        if (ObjInvoice.OldPrefix != null ? ObjInvoice.OldPrefix.ToString() != "" : false)
                        {
                            if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                            {
                                Delete_Fromstock_master_Stitch(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                            }
                        }
                        Save_JobOutToStockMaster_Stitch(ref ObjInvoice, "New");
                    }
                }
                if (Id > 0)
                {
                    // On both paths, the clear flags are worked out again from the lines as
                    // finally saved.
                    update_JobOut_Clear_Stitch(ObjInvoice.Id__IM_Id, "");
                }

                return Id;
            }
            catch (Exception ex)
            {
                // The exception is reported the same way as in the read method, and 0 is returned.
                // Header, line or stock writes already made before the failure are not undone.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Writes one stock_master row per document line. Each row has QtySign '-', the line's Pcs
        /// as its quantity and Extra4 as its roll number; Size and Extra1–Extra3 carry the line's
        /// DisAmt, VatAmt, AddtaxAmt and ToatalRare1 as text. A single StockMaster object is
        /// reused, and every field is assigned again on each pass.
        /// </summary>
        public void Save_JobOutToStockMaster_Stitch(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                ABM6_Voucher.Defination.StockMaster oStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);
                Jobwork oInvoice = (Jobwork)(object)ObjInvoice;

                for (int iTran = 0; iTran < oInvoice.InvoiceItemDetail.Count; iTran++)
                {
                    oStockMaster.Id__S_Id = oInvoice.Id__IM_Id;
                    oStockMaster.MacId__S_MacId = oInvoice.MacId__IM_MacId;
                    oStockMaster.RecId__S_RecId = oInvoice.RecordId__IM_RecId;
                    oStockMaster.Date__S_Date = oInvoice.Date__IM_Date;
                    oStockMaster.Year__S_Year = oInvoice.Year__IM_Year;
                    oStockMaster.EntryNo__S_EntryNo = "";
                    oStockMaster.AccId__S_AccId = oInvoice.CustomerId__IM_CustId;
                    oStockMaster.QtySign__S_QtySign = '-';
                    oStockMaster.BillNo__S_BillNo = oInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                    oStockMaster.VoucherType__S_VoucherType = oInvoice.Prefix__IM_Prefix.ToString();
                    oStockMaster.SrNo__S_SrNo = int.Parse(oInvoice.InvoiceItemDetail[iTran].SrNo__IT_SrNo.ToString());
                    oStockMaster.ItemId__S_ItemId = long.Parse(oInvoice.InvoiceItemDetail[iTran].ItemId__IT_ItemId.ToString());
                    oStockMaster.Qty__S_Qty = double.Parse(oInvoice.InvoiceItemDetail[iTran].Pcs__IT_Pcs.ToString());
                    oStockMaster.RollNo__S_RollNo = oInvoice.InvoiceItemDetail[iTran].Extra4__IT_Extra4.ToString();

                    oStockMaster.Size__S_Size = oInvoice.InvoiceItemDetail[iTran].DisAmt__IT_DisAmt.ToString();
                    oStockMaster.Extra1__S_Extra1 = oInvoice.InvoiceItemDetail[iTran].VatAmt__IT_VatAmt.ToString();
                    oStockMaster.Extra2__S_Extra2 = oInvoice.InvoiceItemDetail[iTran].AddtaxAmt__IT_AddtaxAmt.ToString(); ;
                    oStockMaster.Extra3__S_Extra3 = oInvoice.InvoiceItemDetail[iTran].ToatalRare1__IT_ToatalRare1.ToString();
                    oStockMaster.SaveFlag = "New";
                    oStockMaster.WhereCondition = "";
                    AmiData oAmiData = new AmiData();
                    oAmiData = oStockMaster;
                    ObjAmiDL.Save(oAmiData);
                    // Opening and closing stock is recalculated after each row, so an item that
                    // appears on several lines is recalculated once per line. If an exception
                    // stops the loop, the rows saved so far stay saved.
                    UpdateOPStock.UpdateopeningClosing_Stock(oStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads every line of this document, provided its master has prefix 'JO-S'. Each line's
        /// IT_RefId names an inward document, and (IT_ItemId, IT_Extra4) select the matching lines
        /// in it. Flag "Delete" resets those inward lines and their master to 'F'; any other Flag
        /// compares quantities and sets 'T' or 'F'.
        /// </summary>
        public void update_JobOut_Clear_Stitch(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql;
                sql = "";
                sql = " select * from jobwork_transaction IT,jobwork_master IM  ";
                sql = sql + "  where IT.IT_Id = IM.IM_Id and IM.IM_Prefix = 'JO-S' and  IT_Id =  " + Id + " ";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // The outer reader stays open on the connection requested with index 0 for the
                // whole loop. The inner commands are built on connections requested with indexes 1
                // to 3.
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {

                    double QtyOut = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    string ItemId = "";
                    string ExTra4 = "0";
                    ItemId = dr["IT_ItemId"].ToString();
                    ExTra4 = dr["IT_Extra4"].ToString();
                    string RefId = dr["IT_RefId"].ToString();
                    if (Flag == "Delete")
                    {
                        cn = objCmp.ConnectForReader(2);
                        string sql2 = " Update  jobwork_transaction set IT_Extra3 ='F' ";
                        // Two statements run in one command, separated by ';', and both use the
                        // same three parameters. The master update only touches a row whose prefix
                        // is 'JI-C'.
                        sql2 = sql2 + " where IT_Id = @RefId " + "  and IT_ItemId = @ItemId" + " and IT_Extra4= @Extra4;";
                        sql2 = sql2 + " Update  jobwork_master set IM_Note3 ='F' where IM_Id = @RefId  and IM_Prefix = 'JI-C'  ";
                        MySqlCommand cmd2 = new MySqlCommand(sql2, cn);
                        cmd2.Parameters.AddWithValue("@RefId", RefId);
                        cmd2.Parameters.AddWithValue("@ItemId", ItemId);
                        cmd2.Parameters.AddWithValue("@Extra4", ExTra4);
                        cmd2.ExecuteNonQuery();
                    }
                    else
                    {
                        string sql1 = "select sum(IT_Pcs) TotalPcs from jobwork_transaction ";
                        // Totals the inward Pcs for the matching item and Extra4. Because Extra4
                        // is fixed, GROUP BY gives at most one row; with no row, QtyIn stays 0.
                        sql1 = sql1 + "  where IT_Id =  @RefId and IT_ItemId = @ItemId" + "  and IT_Extra4 = @Extra4  Group by IT_Extra4";

                        cn = objCmp.ConnectForReader(1);
                        MySqlCommand cmd1 = new MySqlCommand(sql1, cn);
                        cmd1.Parameters.AddWithValue("@RefId", RefId);
                        cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                        cmd1.Parameters.AddWithValue("@Extra4", ExTra4);
                        MySqlDataReader dr1 = cmd1.ExecuteReader();
                        double QtyIn = 0;

                        while (dr1.Read())
                        {
                            if (dr1["TotalPcs"] != null && dr1["TotalPcs"].ToString() != "")
                            {
                                QtyIn = Convert.ToDouble(dr1["TotalPcs"].ToString());
                            }
                        }
                        dr1.Close();

                        // This is an exact double comparison between the inward total and this one
                        // outward line's Pcs. For example, an inward total of 100 against an
                        // outward line of 100 gives 'T', and against 60 gives 'F'.
                        if (QtyIn == QtyOut)
                        {
                            string sql2 = " Update  jobwork_transaction set IT_Extra3 ='T' ";
                            sql2 = sql2 + " where IT_Id = @RefId  " + "  and IT_ItemId = @ItemId" + " and IT_Extra4= @Extra4 ";
                            // cmd2 runs on the connection cn held when cmd2 was built (index 1).
                            // Reassigning cn afterwards only affects commands built later.
                            MySqlCommand cmd2 = new MySqlCommand(sql2, cn);
                            cmd2.Parameters.AddWithValue("@RefId", RefId);
                            cmd2.Parameters.AddWithValue("@ItemId", ItemId);
                            cmd2.Parameters.AddWithValue("@Extra4", ExTra4);
                            cn = objCmp.ConnectForReader(2);
                            cmd2.ExecuteNonQuery();
                        }
                        else
                        {
                            string sql2 = " Update  jobwork_transaction set IT_Extra3 ='F' ";
                            sql2 = sql2 + " where IT_Id = @RefId " + "  and IT_ItemId = @ItemId  and IT_Extra4 = @Extra4 ";
                            MySqlCommand cmd2 = new MySqlCommand(sql2, cn);
                            cmd2.Parameters.AddWithValue("@RefId", RefId);
                            cmd2.Parameters.AddWithValue("@ItemId", ItemId);
                            cmd2.Parameters.AddWithValue("@Extra4", ExTra4);
                            cn = objCmp.ConnectForReader(2);
                            cmd2.ExecuteNonQuery();
                        }

                        cn = objCmp.ConnectForReader(2);
                        // Counts the inward document's lines that are not marked 'T'. Rows whose
                        // IT_Extra3 is NULL are not counted, because NOT IN never matches NULL. A
                        // count of 0 marks the 'JI-C' master 'T'; any other count marks it 'F'.
                        sql = "select count(*) from jobwork_transaction where IT_Id= @RefId and IT_Extra3 not in ('T') ";
                        MySqlCommand cmd21 = new MySqlCommand(sql, cn);
                        cmd21.Parameters.AddWithValue("@RefId", RefId);
                        int i = int.Parse(cmd21.ExecuteScalar().ToString());

                        if (i == 0)
                        {
                            cn = objCmp.ConnectForReader(3);
                            sql = "Update  jobwork_master set IM_Note3 ='T' where IM_Id = @RefId   and IM_Prefix = 'JI-C'  ";
                            MySqlCommand cmd22 = new MySqlCommand(sql, cn);
                            cmd22.Parameters.AddWithValue("@RefId", RefId);
                            cmd22.ExecuteNonQuery();
                        }
                        else
                        {
                            cn = objCmp.ConnectForReader(3);
                            sql = "Update  jobwork_master set IM_Note3 ='F' where IM_Id = @RefId  and IM_Prefix = 'JI-C'  ";
                            MySqlCommand cmd22 = new MySqlCommand(sql, cn);
                            cmd22.Parameters.AddWithValue("@RefId", RefId);
                            cmd22.ExecuteNonQuery();
                        }
                    }
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Flag is the voucher type, matched against S_VoucherType. All stock rows of this document
        /// under that type are removed, and then stock is recalculated for each item they held.
        /// </summary>
        public void Delete_Fromstock_master_Stitch(long Id, string Flag)
        {
            try
            {
                // The item list must be read before the delete, since the rows are gone
                // afterwards. This select uses whatever connection cn already holds, so cn must be
                // set before the call. GROUP BY S_ItemId gives one row per item.
                string Sql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Flag  group by S_ItemId  ";
                MySqlDataAdapter amt2 = new MySqlDataAdapter(Sql, cn);
                amt2.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                DataTable Dt1 = new DataTable();
                amt2.Fill(Dt1);

                cn = objCmp.ConnectForReader(0);
                string sql = "delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Flag";
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();

                // Stock is recalculated after the delete, so the totals exclude the removed rows.
                // Each item is recalculated once.
                for (int jj = 0; jj < Dt1.Rows.Count; jj++)
                {
                    long ItemId = long.Parse(Dt1.Rows[jj]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
