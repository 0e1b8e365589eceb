/*
 * Deletes, reads and saves jobwork receipt documents, and keeps the clearing status of the job-out
 * document they refer to up to date. The master row sits in jobwork_master and its lines in
 * jobwork_transaction, both keyed by the document id, with matching stock rows in stock_master and
 * stock_reference. Saving and deleting change these tables first and then recompute clearing on
 * the referenced job-out document, so that step always runs after the receipt rows are final.
 * Every method works through the shared connection field cn, which is reassigned from
 * objCmp.ConnectForReader before each group of commands. Errors are caught, shown in a message box
 * and written to the exception log rather than rethrown.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using LorraTor;
using MySql.Data.MySqlClient;
using Weldano;
using System.Reflection;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Voucher;
using ABM6_Challan;
using ClassLibrary1;
#endregion
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region customize
        /// <summary>
        /// Removes a jobwork receipt and everything it wrote, then recomputes stock and the
        /// clearing of the job-out document it came from. Id is the document id shared by the
        /// master, transaction and stock rows. Prifix is matched against the stock voucher type,
        /// and null is sent as an empty string. The method returns 0 whether or not an error was
        /// caught.
        /// </summary>
        public int DeleteJobworkInUnStitched_BELSAREX(long Id, string Prifix)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                // Keeps the referenced job-out id read before the master row is deleted, because
                // it cannot be read afterwards. If no master row exists it stays 0, and the loop
                // below leaves the last row's value when there are several.
                long InRefId = 0;
                MySqlCommand cmd = new MySqlCommand("SELECT * from jobwork_master where IM_Id=" + Id + "", cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    InRefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                }
                dr.Close();

                cn = objCmp.ConnectForReader(1);
              
                MySqlCommand cmd1 = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id + "", cn);
                int x = cmd1.ExecuteNonQuery();              
                MySqlCommand cmd2 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id + "", cn);
                int x1 = cmd2.ExecuteNonQuery();



                // The affected item ids are collected before the stock rows are deleted, because
                // after the delete nothing is left to say which items need their balances
                // recomputed. Grouping by S_ItemId gives one row per item, so each item is
                // recomputed once.
                string Sql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prifix  group by S_ItemId  ";
                MySqlDataAdapter da = new MySqlDataAdapter(Sql, cn);
                da.SelectCommand.Parameters.AddWithValue("@Prifix", Prifix ?? "");
                DataTable dtSt = new DataTable();
                da.Fill(dtSt);



                cn = objCmp.ConnectForReader(0);
                cmd1 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prifix", cn);
                cmd1.Parameters.AddWithValue("@Prifix", Prifix ?? "");
                x1 = cmd1.ExecuteNonQuery();

                // Runs only after the delete above, so the recomputed opening and closing stock no
                // longer includes this document's movements.
                for (int TestStr = 0; TestStr < dtSt.Rows.Count; TestStr++)
                {
                    Int64 ItemIds = Int64.Parse(dtSt.Rows[TestStr]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(ItemIds, objCmp, oGlobal, ObjAmiDL);
                }
                // Only stock_reference rows of type 'JI-R' for this id are removed. Rows of other
                // types with the same id stay in place.
                MySqlCommand cmd6 = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type in ('JI-R')", cn);
                x = cmd6.ExecuteNonQuery();
                // Runs last, after the receipt's transaction rows are gone, so the job-out lines
                // are judged without this document's quantities.
                update_JobOut_ClearP1_Unstiched_BELSAREX(InRefId);
                return 0;


            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Builds the line list of one jobwork document. Each line's item name and raw-material
        /// name come from two joins on the items table, under the aliases ItemName and RawMaterial.
        /// Because these are inner joins, a line whose item or raw-material id has no items row is
        /// left out. An empty string in a numeric column makes a conversion throw, and the catch
        /// then returns null instead of a list.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_For_JobInUnstiched_BELSAREX(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Sql = "";
                List<JobworkTransaction> objlist = new List<JobworkTransaction>();
                Sql = "  select IT.*,I.IM_ItemName ItemName,RM.IM_ItemName RawMaterial ";
                Sql += " from jobwork_transaction  IT,items I,items RM ";
                Sql += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = RM.IM_ItemId";
                Sql = Sql + " and  IT.IT_Id  =" + Id + "  ";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction objTxnDefinition = new JobworkTransaction();

                    #region Field bind
                    objTxnDefinition.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objTxnDefinition.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objTxnDefinition.ItemName = dr["ItemName"].ToString();
                    objTxnDefinition.SrNo__IT_SrNo = int.Parse(dr["IT_SrNo"].ToString());
                    objTxnDefinition.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    objTxnDefinition.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    objTxnDefinition.RMName = dr["RawMaterial"].ToString();
                    objTxnDefinition.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objTxnDefinition.Cleared__IT_Cleared = dr["IT_Cleared"].ToString();
                    objTxnDefinition.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                    objTxnDefinition.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    objTxnDefinition.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    objTxnDefinition.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objTxnDefinition.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    objTxnDefinition.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    objTxnDefinition.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objTxnDefinition.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    objTxnDefinition.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objTxnDefinition.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());


                    objTxnDefinition.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objTxnDefinition.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    objTxnDefinition.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    objTxnDefinition.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    objTxnDefinition.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    objTxnDefinition.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    objTxnDefinition.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    objTxnDefinition.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    objTxnDefinition.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    objTxnDefinition.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                    objTxnDefinition.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    objTxnDefinition.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    objTxnDefinition.RefType__IT_RefType = dr["IT_RefType"].ToString();

                    objTxnDefinition.Cleared__IT_Cleared = (dr["IT_CLeared"].ToString());
                    objTxnDefinition.ManualClear__IT_ManualCLeared = (dr["IT_ManualCLeared"].ToString());

                    objTxnDefinition.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    objTxnDefinition.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    objTxnDefinition.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    objTxnDefinition.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    objTxnDefinition.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    objTxnDefinition.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    objTxnDefinition.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    objTxnDefinition.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    objTxnDefinition.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    objTxnDefinition.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    objTxnDefinition.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    objTxnDefinition.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    objTxnDefinition.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // A NULL column reads as DBNull, whose ToString() is empty, so the
                    // empty-string test is what keeps NULL dates and flags from being converted.
                    // Their properties then keep their defaults.
                    if ((dr["IT_MfgDate"] != null) && (dr["IT_MfgDate"].ToString() != ""))
                        objTxnDefinition.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    if ((dr["IT_Flag"].ToString() != "") && (dr["IT_Flag"] != null))
                        objTxnDefinition.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    objTxnDefinition.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                    objTxnDefinition.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                    objTxnDefinition.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                    objTxnDefinition.SortedPcs__IT_SortedPcs = Convert.ToDouble(dr["IT_SortedPcs"].ToString());
                    objTxnDefinition.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    #endregion

                    objlist.Add(objTxnDefinition);

                }
                dr.Close();
                return objlist;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        //Save  SendToJobInDupatta
        public long SaveToJobInDupatta_BELSAREX(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objData = new AmiData();
                List<Item> items = new List<Item>();
                long Id = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id has to be set before GetId, which builds the document id from
                    // the type and that record id.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objData = ObjInvoice;
                    Id = ObjAmiDL.Save(objData);

                    // A Save result of 1 is treated as success and swapped for the document id, so
                    // the Id > 0 test below passes and callers get a usable id back.
                    if (Id == 1)
                    {
                        Id = System.Convert.ToInt64(InvoiceId);
                    }

                    if (Id > 0)
                    {
                        Jobwork objInvoice = (Jobwork)(object)ObjInvoice;

                        for (int i = 0; i < objInvoice.InvoiceItemDetail.Count; i++)
                        {
                            // Each line gets the master's id as IT_Id, which links lines to their
                            // master here and in the reads and deletes above.
                            objInvoice.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            objInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                            Item Item = new Item();
                            Item.Id__IM_ItemId = System.Convert.ToInt64(objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            Item.SaleRate1__IM_SRate1 = objInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                            items.Add(Item);
                            objData = objInvoice.InvoiceItemDetail[i];
                            Id = ObjAmiDL.Save(objData);
                            if (Id == 1)
                            {
                                Id = System.Convert.ToInt64(InvoiceId);
                            }

                        }
                    }

                    // Stock rows are written only when the company INI key
                    // JobworkPcsInDupattaNew/StockSaveFlag reads "T", and a missing key defaults
                    // to "T". This check sits outside the Id > 0 block, so it runs even when the
                    // master save returned 0.
                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkPcsInDupattaNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objData = ObjInvoice;
                    Id = ObjAmiDL.Save(objData);
                    if (Id == 1)
                    {
                        Id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    cn = objCmp.ConnectForReader(0);

                    if (Id > 0)
                    {

                        // Every existing line of the document is removed, and each incoming line
                        // is then inserted with SaveFlag "New". An edit therefore replaces the
                        // full line set, and lines dropped in the form disappear from the table.
                        string Sql = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand cmd3 = new MySqlCommand(Sql, cn);
                        cmd3.ExecuteNonQuery();

                        Jobwork objInvoice = (Jobwork)(object)ObjInvoice;

                        for (int i = 0; i < objInvoice.InvoiceItemDetail.Count; i++)
                        {
                            objInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                            objInvoice.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            objData = objInvoice.InvoiceItemDetail[i];
                            Id = ObjAmiDL.Save(objData);
                            if (Id == 1)
                            {
                                Id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }

                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkPcsInDupattaNew", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        // The document's old stock rows are deleted before new ones are written
                        // under the same id and prefix. Without this, edited quantities would be
                        // added on top of the old ones.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }

                }

                // Runs for both New and Edit after the lines are final, so the referenced job-out
                // document's clearing reflects the saved quantities.
                update_JobOut_ClearP1_Dupatta_BELSAREX(ObjInvoice.RefId__IM_RefId);




                return Id;

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Recomputes clearing for the job-out document RefId. Each of its lines is compared with
        /// the metres received against it, and the master is then marked cleared only if no line is
        /// left uncleared. Nothing is returned, and errors are only shown and logged.
        /// </summary>
        public void update_JobOut_ClearP1_Dupatta_BELSAREX(Int64 RefId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Sql = "";
                // Each row read here is a line of the job-out document itself, whose IT_Id equals
                // RefId.
                Sql = "select * from jobwork_transaction where IT_Id =  " + RefId + "  ";
                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Int64 ItemId = System.Convert.ToInt64(dr["IT_ItemId"].ToString());
                    double Mtrs = System.Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    string Remark = dr["IT_Desc1"].ToString();
                    int srno = int.Parse(dr["IT_SrNo"].ToString());
                    Double CsMtrs = 0;
                    Double RecQnt = 0;

                    // The sum query runs on the connection obtained with argument 1 while the
                    // outer reader dr is still open on the earlier connection.
                    cn = objCmp.ConnectForReader(1);
                    // Receipt lines point back through IT_RefId. A receipt line counts toward this
                    // job-out line when its raw-material item equals this line's item, its IT_Flag
                    // equals this line's SrNo and its IT_Desc1 matches this line's remark.
                    Sql = "select sum(IT_Mtrs) TotalPcs from jobwork_transaction where IT_RefId =  " + RefId + " ";
                    Sql = Sql + " and It_RMItemId = " + ItemId + " and It_Flag = " + srno + " and  IT_Desc1 = @Remark";
                    MySqlCommand cmd1 = new MySqlCommand(Sql, cn);
                    cmd1.Parameters.AddWithValue("@Remark", Remark);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    while (dr1.Read())
                    {
                        // SUM returns NULL when no receipt lines match, so RecQnt stays 0 in that
                        // case.
                        if ((dr1["TotalPcs"] != null) && (dr1["TotalPcs"].ToString() != ""))
                            RecQnt = Convert.ToDouble(dr1["TotalPcs"].ToString());
                    }
                    dr1.Close();
                    CsMtrs = RecQnt;
                    // A line is cleared when the received metres reach or pass the sent metres,
                    // and the received total is stored in IT_RcvdPcs in both cases. For example,
                    // with 100 metres sent and receipts of 60 and 40, the sum is 100 and the line
                    // becomes 'T'. With only 60 received it becomes 'F' and IT_RcvdPcs is 60. A
                    // line with 0 metres sent is cleared even when nothing has been received,
                    // because 0 >= 0.
                    if (RecQnt >= Mtrs)
                    {
                        Sql = " Update  jobwork_transaction set IT_Cleared ='T',IT_RcvdPcs = " + CsMtrs + "";
                        Sql = Sql + " where IT_Id = " + RefId + "  ";
                        Sql = Sql + " and It_ItemId = " + ItemId + " and It_srNo = " + srno + " and  IT_Desc1 = @Remark";
                        MySqlCommand cmd2 = new MySqlCommand(Sql, cn);
                        cmd2.Parameters.AddWithValue("@Remark", Remark);
                        cmd2.ExecuteNonQuery();
                    }
                    else
                    {
                        Sql = " Update  jobwork_transaction set IT_Cleared ='F',IT_RcvdPcs = " + CsMtrs + " ";
                        Sql = Sql + " where IT_Id = " + RefId + " ";
                        Sql = Sql + " and It_ItemId = " + ItemId + " and It_srNo = " + srno + " and  IT_Desc1 = @Remark";
                        MySqlCommand cmd2 = new MySqlCommand(Sql, cn);
                        cmd2.Parameters.AddWithValue("@Remark", Remark);
                        cmd2.ExecuteNonQuery();
                    }

                }
                dr.Close();
                cn = objCmp.ConnectForReader(0);
                // The master's clearing follows from its lines: it is 'T' only when no line of
                // RefId remains 'F'. A RefId with no lines at all also gives a count of 0 and is
                // marked 'T'.
                Sql = "select count(*) from jobwork_transaction where IT_Id= " + RefId + " and IT_Cleared ='F' ";
                MySqlCommand cmd31 = new MySqlCommand(Sql, cn);
                int count = int.Parse(cmd31.ExecuteScalar().ToString());
                if (count == 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    Sql = "Update  jobwork_master set IM_Cleared ='T' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd3 = new MySqlCommand(Sql, cn);
                    cmd3.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    Sql = "Update  jobwork_master set IM_Cleared ='F' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd3 = new MySqlCommand(Sql, cn);
                    cmd3.ExecuteNonQuery();
                }

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion
        
    }
}
