/*
 * Persists jobwork out documents and keeps the stock_reference and jobwork clearance markers in
 * step with them. The out save writes the header, then its item lines, then the stock master rows
 * when the company INI's StockSaveFlag allows, and finally the stock references through
 * Save_JobOut_StockReference_Process1, which links each consumed 'P' reference row back to the
 * document. update_JobIn_Clear_PackingjBC recomputes the per-line and header 'T'/'F' flags of one
 * 'JO-P' document from the pieces recorded against it. Save_JobIN_StockReference_VELLAVAN rewrites
 * an in document's own references. Commands run on the class field cn, reassigned from
 * objCmp.ConnectForReader before each group of statements, and every method logs failures through
 * LogMessage and oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using ClassLibrary1;
using ABM6_Item;
using ABM6_Invoice;
using LorraTor;
using Microsoft.Office.Interop;
using Excel = Microsoft.Office.Interop.Excel;
using WebCam_Capture;
using System.Data.Common;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Recomputes completion flags for the 'JO-P' document RefId. Each of its lines gets
        /// IT_Extra3 'T' when the pieces of rows referring to it (IT_RefId = RefId, same item,
        /// IT_Srno equal to the line's IT_Flag) add up exactly to the line's IT_Pcs, otherwise 'F'.
        /// The master's IM_Note3 then becomes 'T' only when no line of RefId is left at 'F'.
        /// Example: a 100-piece line with referring rows of 60 and 40 is marked 'T'; with only 60
        /// it is 'F', and so is the header.
        /// </summary>
        public void update_JobIn_Clear_PackingjBC(long RefId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "";
                // The join and the 'JO-P' prefix test mean a RefId with another prefix reads no
                // lines, so no line flags change, though the header update below still runs.
                sql = @" select * from jobwork_transaction IT,jobwork_master IM where IT.IT_Id = IM.IM_Id and IM.IM_Prefix = 'JO-P' and  IT_Id =  " + RefId + @" ";
                MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                MySqlDataReader dr1 = cmd1.ExecuteReader();
                while(dr1.Read())
                {
                    double ItemPcs = Convert.ToDouble(dr1["IT_Pcs"].ToString());
                    string ItemID = "";
                    string Flag = "0";
                    ItemID = dr1["IT_ItemId"].ToString();
                    Flag = dr1["IT_Flag"].ToString();
                    // The inner sum and updates run while dr1 is still open, and a MySqlConnection
                    // allows only one open reader at a time, so cn is taken from
                    // ConnectForReader(1) while dr1 keeps reading.
                    cn = objCmp.ConnectForReader(1); 
                    string sql2 =@"select sum(IT_Pcs) TotalPcs from jobwork_transaction where IT_RefId =  " + RefId + @" and IT_ItemId = @ItemId  and IT_Srno = @Flag ";
                    MySqlCommand cmd2 = new MySqlCommand(sql2, cn);
                    cmd2.Parameters.AddWithValue("@ItemId", ItemID);
                    cmd2.Parameters.AddWithValue("@Flag", Flag);
                    MySqlDataReader dr2 = cmd2.ExecuteReader();
                    // Stays 0 when no row refers to the line, because SUM then returns NULL, which
                    // reads as an empty string; a line whose IT_Pcs is 0 is then marked 'T'.
                    double TotalPcs = 0;
                    while(dr2.Read())
                    {
                        if (dr2["TotalPcs"] != null && dr2["TotalPcs"].ToString() != "")
                        {
                            TotalPcs = Convert.ToDouble(dr2["TotalPcs"].ToString());
                        }
                    }
                    dr2.Close();
                    // update deatils
                    if (TotalPcs == ItemPcs)
                    {
                        sql2 = " Update  jobwork_transaction set IT_Extra3 ='T' ";
                        // Only rows of RefId with this item and flag are touched, so two lines
                        // sharing item and flag always receive the same marker.
                        sql2 = sql2 + @" where IT_Id = " + RefId + @"  and IT_ItemId = @ItemId and IT_Flag= @Flag ";
                        MySqlCommand cmdT = new MySqlCommand(sql2, cn);
                        cmdT.Parameters.AddWithValue("@ItemId", ItemID);
                        cmdT.Parameters.AddWithValue("@Flag", Flag);
                        cmdT.ExecuteNonQuery();
                    }
                    else
                    {
                        sql2 = " Update  jobwork_transaction set IT_Extra3 ='F' ";
                        sql2 = sql2 + @" where IT_Id = " + RefId + @"  and IT_ItemId = @ItemId and IT_Flag= @Flag";
                        MySqlCommand cmdT = new MySqlCommand(sql2, cn);
                        cmdT.Parameters.AddWithValue("@ItemId", ItemID);
                        cmdT.Parameters.AddWithValue("@Flag", Flag);
                        cmdT.ExecuteNonQuery();
                    }
                }
                dr1.Close();
                cn = objCmp.ConnectForReader(0);
                // Lines read above have just been set to 'T' or 'F', so a count of 0 means every
                // one of them is fully matched.
                sql=@"select count(*) from jobwork_transaction where IT_Id= "+RefId+@" and IT_Extra3 ='F' ";
                MySqlCommand cmd=new MySqlCommand(sql,cn);
                int Cnt=int.Parse( cmd.ExecuteScalar().ToString());
                if(Cnt==0)
                {
                 cn = objCmp.ConnectForReader(0);
                 sql = @"Update  jobwork_master set IM_Note3 ='T' where IM_Id = " + RefId + @" ";
                 MySqlCommand cmd3 = new MySqlCommand(sql, cn);
                cmd3.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    sql = @"Update  jobwork_master set IM_Note3 ='F' where IM_Id = " + RefId + @" ";
                    MySqlCommand cmd3 = new MySqlCommand(sql, cn);
                    cmd3.ExecuteNonQuery();
                }
                }
            catch (Exception ex)
            {
                // Failures are shown in a message box and logged but not rethrown, so the caller
                // cannot tell whether the flags were updated.
                LogMessage = "Err ~ " + GetType().Name + " ~  "
                                         + System.Reflection.MethodBase.GetCurrentMethod().Name
                                         + "()  :   " + ex.Message
                                         + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves a jobwork out document for SaveFlag "New" or "Edit" and returns its id, or 0 on
        /// failure. A Save result of 1 is replaced by the document id; any other result is kept, so
        /// after the line loop id holds the last line's save result. Any other SaveFlag saves
        /// nothing, yet still runs the stock reference step with id 0.
        /// </summary>
        public long Save_JobworkOutNew_VELLAVAN(BaseInvoice ObjInvoice, long EditRefId)
        {
            try
            {
                AmiData objAmiData = new AmiData();

                List<Item> objItemMasterHistory = new List<Item>();
                long id = 0;
                long k = 0;

                // mm is the same object as ObjInvoice viewed as a Jobwork, so the line ids stamped
                // through mm are seen by the stock steps that receive it; a non-Jobwork invoice
                // throws here and the method returns 0.
                Defination.Jobwork mm = (Defination.Jobwork)ObjInvoice;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id is fetched first because GetId takes it, together with the
                    // type, to produce the new document id.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);

                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    if (k > 0)
                    {
                        long i = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(i.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = i.ToString();
                    }

                    // The amount in words is derived from BillAmt before the header save, so it is
                    // stored with the header.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;
                    id = ObjAmiDL.Save(objAmiData);
                    // A result of 1 is treated as success and swapped for the new document id,
                    // which the line rows and the caller need.
                    if (id == 1)
                    {
                        id = Convert.ToInt64(InvoiceId);
                    }

                    // Lines are saved only after the header save gave a positive id; each one is
                    // stamped with the new InvoiceId and inserted as new.
                    if (id > 0)
                    {
                        for (int i = 0; i < mm.InvoiceItemDetail.Count; i++)
                        {
                            mm.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            mm.InvoiceItemDetail[i].SaveFlag = "New";

                            Item objItem = new Item();

                            objItem.Id__IM_ItemId = Convert.ToInt64(mm.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = mm.InvoiceItemDetail[i].Rate__IT_Rate;
                            objItemMasterHistory.Add(objItem);

                            objAmiData = mm.InvoiceItemDetail[i];
                            id = ObjAmiDL.Save(objAmiData);
                            if (id == 1)
                            {
                                id = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }


                    // Stock Save

                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkGrayOutNew", "StockSaveFlag", "T");

                    // The INI key defaults to "T", so stock master rows are written unless the
                    // company INI sets another value.
                    if (StockSaveFlag.ToString() == "T")
                    {
                        Save_JoboutToStockMasterP1(ref mm, "New");
                    }  // Stock Save Flag True
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;
                    id = ObjAmiDL.Save(objAmiData);
                    if (id == 1)
                    {
                        id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    cn = objCmp.ConnectForReader(0);

                    if (id > 0)
                    {
                        // Editing deletes every stored line of the document and reinserts the
                        // current ones as new, so removed lines disappear without per-line
                        // updates; the delete runs only after a successful header save.
                        string Sql = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand objCmd = new MySqlCommand(Sql, cn);
                        objCmd.ExecuteNonQuery();
                        for (int i = 0; i < mm.InvoiceItemDetail.Count; i++)
                        {
                            mm.InvoiceItemDetail[i].SaveFlag = "New";
                            mm.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            objAmiData = mm.InvoiceItemDetail[i];
                            id = ObjAmiDL.Save(objAmiData);

                            if (id == 1)
                            {
                                id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }

                    }

                    // Stock Save

                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkGrayOutNew", "StockSaveFlag", "T");

                    if (StockSaveFlag.ToString() == "T")
                    {
                        // Old stock master rows for this id and prefix are deleted first, then
                        // rows are saved again from the current lines, mirroring the line rewrite
                        // above.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        Save_JoboutToStockMasterP1(ref mm, "New");
                    }  // Stock Save Flag True
                }

                // Runs after either branch; it rethrows on failure, which lands in the catch below
                // and makes this method return 0 even though header and lines may already be
                // stored.
                Save_JobOut_StockReference_Process1(ref ObjInvoice, id, EditRefId);
                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  "
                           + System.Reflection.MethodBase.GetCurrentMethod().Name
                           + "()  :   " + ex.Message
                           + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return 0;
            }
        }

        /// <summary>
        /// Rewrites the stock references of out document Id and links each consumed source row to
        /// it. Its own rows (SR_Id = Id, SR_Type = document prefix) are deleted first; then for
        /// each StockSummory entry the matching 'P' source row (SR_Id = entry's RefId, same SrNo
        /// and ItemId) is reset to 'F', the entry is saved under Id, and the source row takes the
        /// entry's Clear value with SR_RefId = Id. Example: an entry with RefId 12, SrNo 3, ItemId
        /// 7 and Clear 'T' leaves source row 12/3/7 at SR_Clear 'T' pointing at Id.
        /// </summary>
        public void Save_JobOut_StockReference_Process1(ref BaseInvoice ObjInvoice, long Id, long EditRefId)
        {
            try
            {
                AmiData objAmiData = new AmiData();
                string strsql;

                strsql = "";
                cn = objCmp.ConnectForReader(0);

                Defination.Jobwork objTxn = (Defination.Jobwork)ObjInvoice;

                strsql = "Delete from stock_reference where SR_Id=" + Id + " and SR_Type=@Type";
                MySqlCommand objcmd3 = new MySqlCommand(strsql, cn);
                objcmd3.Parameters.AddWithValue("@Type", ObjInvoice.Prefix__IM_Prefix);
                objcmd3.ExecuteNonQuery();
                for (int i = 0; i < objTxn.StockSummory.Count; i++)
                {
                    // With EditRefId set, the 'P' rows of that earlier document that point at Id
                    // are released to 'F' with RefId 0 before relinking; the statement repeats for
                    // each entry with the same effect and does not run at all when there are no
                    // entries.
                    if (EditRefId > 0)
                    {
                        strsql = @"update stock_reference  set SR_Clear = 'F', SR_REfId = 0 where SR_Type = 'P' and SR_Id = " + EditRefId + " and SR_RefId = " + Id;
                        MySqlCommand cmd3 = new MySqlCommand(strsql, cn);
                        cmd3.ExecuteNonQuery();
                    }

                    strsql = "";
                 
                        // The reset to 'F' happens before the entry is saved; the update after the
                        // save sets the final clear value.
                        strsql = strsql + "update stock_reference " +
                            "Set SR_Clear='F'" +
                            " where SR_Id=" + objTxn.StockSummory[i].RefId__SR_RefId +
                            " and SR_Type='P' and SR_SrNo=@SrNo and SR_ItemId=@ItemId";
                        cn = objCmp.ConnectForReader(0);
                        MySqlCommand objcmda = new MySqlCommand(strsql, cn);
                        objcmda.Parameters.AddWithValue("@SrNo", objTxn.StockSummory[i].SrNo__SR_SRNo);
                        objcmda.Parameters.AddWithValue("@ItemId", objTxn.StockSummory[i].ItemId__SR_ItemId);
                        objcmda.ExecuteNonQuery();

                    // Each entry is stamped with the document's id, machine id and record id and
                    // forced to insert, since the delete above removed any stored copy.
                    objTxn.StockSummory[i].Id__SR_Id = Id;
                    objTxn.StockSummory[i].MacId__SR_MacId = objTxn.MacId__IM_MacId;
                    objTxn.StockSummory[i].RecId__SR_RecId = objTxn.RecordId__IM_RecId;
                    objTxn.StockSummory[i].SaveFlag = "New";

                    objAmiData = objTxn.StockSummory[i];
                    ObjAmiDL.Save(objAmiData);

                    // SR_Clear comes from the entry's own Clear value, and SR_RefId records this
                    // document, which is what the EditRefId release above matches on in a later
                    // edit.
                    strsql = @"update stock_reference Set SR_Clear=@Clear,SR_RefId = " + Id +
                                           " where SR_Id=" + objTxn.StockSummory[i].RefId__SR_RefId + " and SR_Type='P' and SR_SrNo=@SrNo and SR_ItemId=@ItemId";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand objcmdabe = new MySqlCommand(strsql, cn);
                    objcmdabe.Parameters.AddWithValue("@Clear", objTxn.StockSummory[i].Clear__SR_Clear);
                    objcmdabe.Parameters.AddWithValue("@SrNo", objTxn.StockSummory[i].SrNo__SR_SRNo);
                    objcmdabe.Parameters.AddWithValue("@ItemId", objTxn.StockSummory[i].ItemId__SR_ItemId);
                    objcmdabe.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, then rethrown so the caller can report that the references
                // were not fully saved.
                LogMessage = "Err ~ " + GetType().Name + " ~  "
                          + System.Reflection.MethodBase.GetCurrentMethod().Name
                          + "()  :   " + ex.Message
                          + " Source : " + ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }


        /// <summary>
        /// Rewrites the stock references of a jobwork in document: deletes its rows for Id and the
        /// document prefix, then saves each StockSummory entry stamped with Id, machine id and
        /// record id as new. Unlike the out version it leaves 'P' source rows untouched, and errors
        /// are shown and logged but not rethrown.
        /// </summary>
        public void Save_JobIN_StockReference_VELLAVAN(ref BaseInvoice ObjInvoice, long Id, long EditRefId)
        {
            try
            {
                AmiData objAmiData = new AmiData();
                string strsql;

                strsql = "";
                cn = objCmp.ConnectForReader(0);

                Defination.Jobwork objTxn = (Defination.Jobwork)ObjInvoice;

                strsql = "Delete from stock_reference where SR_Id=" + Id + " and SR_Type=@Type";
                MySqlCommand objcmd3 = new MySqlCommand(strsql, cn);
                objcmd3.Parameters.AddWithValue("@Type", ObjInvoice.Prefix__IM_Prefix);
                objcmd3.ExecuteNonQuery();
                for (int i = 0; i < objTxn.StockSummory.Count; i++)
                {
                    objTxn.StockSummory[i].Id__SR_Id = Id;
                    objTxn.StockSummory[i].MacId__SR_MacId = objTxn.MacId__IM_MacId;
                    objTxn.StockSummory[i].RecId__SR_RecId = objTxn.RecordId__IM_RecId;
                    objTxn.StockSummory[i].SaveFlag = "New";
 
                    objAmiData = objTxn.StockSummory[i];
                    ObjAmiDL.Save(objAmiData);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  "
                            + System.Reflection.MethodBase.GetCurrentMethod().Name
                            + "()  :   " + ex.Message
                            + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
