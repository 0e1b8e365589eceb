/*
 * Deletes and saves jobwork documents in the MySQL tables jobwork_master, jobwork_transaction,
 * stock_master and stock_reference. Deleting an outward document removes its master and item rows,
 * reads the distinct items of its stock_master rows before deleting them and recalculates each
 * item, then reopens referenced stock_reference rows before deleting its own. Saving an inward
 * document writes the master through ObjAmiDL, then its item rows, then the stock and reference
 * postings the company ini allows, and finally recomputes the cleared state of the outward
 * document it refers to. The methods share the class's cn field, and most of them fetch it again
 * from objCmp.ConnectForReader before running commands. Every public method catches its
 * exceptions, shows the message in a dialog and writes it to the exception log instead of
 * rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Item;
using ABM6_Voucher.Defination;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL 
    {
        /// <summary>
        /// Returns 0 both after a full delete and after a caught exception, so the return value
        /// does not tell the caller whether the delete succeeded. Prefix is matched against
        /// S_VoucherType in stock_master and against SR_Type in stock_reference.
        /// </summary>
        public int Delete_JobOutUnstiched_BELSAREX(long Id, string Prefix,string Flag)
        {
            try
            {
                string s2 = "";
                 
                // s2 is the decimal text of a long and so is never empty, which means the stock
                // block below always runs; the same text is later passed on as a one-element id
                // list.
                s2 = Id.ToString ();
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd = new MySqlCommand ("delete from jobwork_master where IM_Id=" + Id + " ", cn);
                cmd.ExecuteNonQuery ();


                MySqlCommand cmd3 = new MySqlCommand ("delete from jobwork_transaction where IT_Id=" + Id + " ", cn);
                cmd3.ExecuteNonQuery();

                if (s2 != "")
                {
                    // Grouping by S_ItemId gives one row per item, and the rows are read before
                    // the delete removes them. For example, three stock rows for item 7 and one
                    // for item 9 give two rows, so the item recalculation runs twice.
                    String str = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix  group by S_ItemId  ";
                    MySqlDataAdapter da = new MySqlDataAdapter(str, cn);
                    da.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix);
                    DataTable dt = new DataTable();
                    da.Fill(dt);


                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd4 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                    cmd4.Parameters.AddWithValue("@Prefix", Prefix);
                    cmd4.ExecuteNonQuery();
                    
                    
                    // Each distinct item is recalculated only after its stock_master rows for this
                    // document and voucher type have been deleted.
                    for (int K = 0; K < dt.Rows.Count; K++)
                    {
                        long ItemId = long.Parse(dt.Rows[K]["S_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                     } 
                
                }

                // References are handled last and use the same Prefix as their SR_Type.
                Delete_JobOutUnstiched_From_reference_BELSAREX(s2, Prefix);
                return 0;
            }
            catch (Exception ex)
            {
                // The log text combines the runtime class name, the current method name, the
                // exception message and its source, and that text is both shown and logged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            
            }
        
        }
        public void Delete_JobOutUnstiched_From_reference_BELSAREX(string Ids, string strType)
        {
            try
            {
                String strSql = "Select * from stock_reference where SR_Id  in (" + IdParameterList(Ids) + ") and SR_Type=@Type";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                AddIdValues(cmd, Ids);
                cmd.Parameters.AddWithValue("@Type", strType);
                MySqlDataReader dr = cmd.ExecuteReader();
                // The loop below uses Value as the referenced SR_Id, Value2 as the item id, Text
                // as the referenced type and Text2 as the serial number of each collected entry.
                List<AmisysItem> List = new List<AmisysItem>();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {

                        long Id = Convert.ToInt64(dr["SR_RefId"].ToString());
                        string Type = dr["SR_RefType"].ToString();
                        long ItemId = Convert.ToInt64(dr["SR_ItemId"].ToString());
                        string SrNo = dr["SR_SrNo"].ToString();
                        AmisysItem Item = new AmisysItem(Type, Id, SrNo, ItemId);
                        List.Add(Item);

                    }
                }

                // The reader is closed before the updates because they run on the same connection,
                // and MySql Connector refuses new commands while a reader is open on it.
                dr.Close();
                for (int i = 0; i < List.Count; i++)
                {
                    // Each row that this document referenced, matched by its id, type, item and
                    // serial number, gets SR_Clear='F' so that it counts as open again.
                    MySqlCommand cmd1 = new MySqlCommand("Update stock_reference Set SR_Clear='F' where SR_Id=" + List[i].Value + " and SR_Type=@Type and SR_ItemId =" + List[i].Value2 + " and Sr_SrNo = @SrNo", cn);
                    cmd1.Parameters.AddWithValue("@Type", List[i].Text);
                    cmd1.Parameters.AddWithValue("@SrNo", List[i].Text2);
                    cmd1.ExecuteNonQuery();
                }
                // The own rows are deleted only after every referenced row has been reopened, and
                // the placeholder list is built again from the same Ids string.
                strSql = "Delete from stock_reference where SR_Id in (" + IdParameterList(Ids) + ") and SR_Type=@Type";
                MySqlCommand cmd2 = new MySqlCommand(strSql, cn);
                AddIdValues(cmd2, Ids);
                cmd2.Parameters.AddWithValue("@Type", strType);
                cmd2.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private string IdParameterList(string Ids)
        {
            string[] parts = Ids.Split(',');
            string[] names = new string[parts.Length];
            for (int k = 0; k < parts.Length; k++)
            {
                names[k] = "@Id" + k;
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// The values are bound as trimmed strings in the same order as the names from
        /// IdParameterList.
        /// </summary>
        private void AddIdValues(MySqlCommand cmd, string Ids)
        {
            string[] parts = Ids.Split(',');
            for (int k = 0; k < parts.Length; k++)
            {
                cmd.Parameters.AddWithValue("@Id" + k, parts[k].Trim());
            }
        }

        /// <summary>
        /// A single StockMaster object is reused for every summary row whose StockFlag is "T". Each
        /// of its fields is set again on every pass, so no value carries over from the previous
        /// row. Each row is saved as a new record with quantity sign '-'.
        /// </summary>
        public void Save_JoboutUnstichedToStockMasterBELSAREX(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader (0);
                StockMaster stock = new StockMaster(objCmp,oGlobal);
                ABM6_Invoice.Defination.Jobwork Data1 = (ABM6_Invoice.Defination.Jobwork)ObjInvoice;
                for (int i = 0; i < Data1.StockSummory.Count; i++)
               {
                    if (Data1.StockSummory[i].StockFlag == "T")
                    {
                        stock.Id__S_Id = Data1.Id__IM_Id;
                        stock.MacId__S_MacId = Data1.MacId__IM_MacId;
                        stock.RecId__S_RecId = Data1.RecordId__IM_RecId;
                        stock.Date__S_Date = Data1.Date__IM_Date;
                        stock.Year__S_Year = Data1.Year__IM_Year;
                        stock.EntryNo__S_EntryNo = "";
                        stock.AccId__S_AccId = Data1.CustomerId__IM_CustId;
                        stock.QtySign__S_QtySign = '-';
                        stock.SalesAccId__S_SalesAccId = Data1.SalesAccId__IM_SalesAccId;
                        stock.BillNo__S_BillNo = Data1.InvoiceNumber__IM_InvoiceNo.ToString();
                        // The voucher type stored here is the invoice suffix, so any later delete
                        // by S_VoucherType has to pass that same suffix to find these rows.
                        stock.VoucherType__S_VoucherType = Data1.Suffix__IM_Suffix.ToString();
                        // These parses go through ToString and throw on text that is not numeric.
                        // The catch below then ends the loop, and rows saved earlier stay in the
                        // table.
                        stock.SrNo__S_SrNo = int.Parse(Data1.StockSummory[i].SrNo__SR_SRNo.ToString ());
                        stock.ItemId__S_ItemId = long.Parse(Data1.StockSummory[i].ItemId__SR_ItemId.ToString());
                        stock.Qty__S_Qty = double.Parse(Data1.StockSummory[i].Mtrs__SR_Mtrs.ToString());
                        stock.SaveFlag = "New";
                        stock.WhereCondition = "";

                        AmiData ObjData = new AmiData();
                        ObjData = stock;
                        ObjAmiDL.Save(ObjData);
                        // The recalculation runs after each saved row, so an item with two flagged
                        // rows is recalculated twice.
                        UpdateOPStock.UpdateopeningClosing_Stock(stock.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// The distinct item ids are read before the delete, and each of them is recalculated after
        /// the delete. The query runs on whatever connection cn already holds, and a new one is
        /// fetched only for the delete.
        /// </summary>
        public void Delete_JoboutUnstiched_From_stock_masterBELSAREX(long Id,string Flag)
        {
            try
            {
                string strSql = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Flag  group by S_ItemId  ";
                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                DataTable dt = new DataTable();
                da.Fill(dt);

                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Flag", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();
                
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        long ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
        }


        }

        /// <summary>
        /// Returns the last value from ObjAmiDL.Save, where a result of 1 is replaced by the
        /// document id. For example, a master save of 1 becomes 250 when InvoiceId is 250. Each
        /// item save overwrites Id, so an item save that returns 0 leaves Id at 0 and skips the
        /// stock and reference postings below. The method returns 0 after a caught exception.
        /// </summary>
        public long SaveToJobInUnstiched_BELSAREX(ABM6_Invoice.BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData ObjData = new AmiData ();
                List<Item> ItemList = new List<Item>();
                long Id = 0;

                // A SaveFlag other than "New" or "Edit" skips both branches, but the cleared-state
                // update still runs and the method returns 0.
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id and then the document id are allocated from the document type,
                    // and the id is written back onto the invoice before the save so that the item
                    // rows can carry it.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjData = (ObjInvoice);
                    Id = ObjAmiDL.Save(ObjData);
                    if (Id == 1)
                    {
                        Id = Convert.ToInt64(InvoiceId);
                    }
                    if (Id > 0)
                    {
                        // The cast throws if the invoice is not a Jobwork. In that case the master
                        // row is already saved, and the catch returns 0.
                        Jobwork TCReceipt = (Jobwork)ObjInvoice;
                        for (int i = 0; i < TCReceipt.InvoiceItemDetail.Count; i++)
                        {
                            // Each item row takes the new document id and is saved as a new
                            // record.
                            TCReceipt.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            TCReceipt.InvoiceItemDetail[i].SaveFlag = "New";
                            Item ObjInvoicItem = new Item();
                            ObjInvoicItem.Id__IM_ItemId = Convert.ToInt64(TCReceipt.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjInvoicItem.SaleRate1__IM_SRate1 = TCReceipt.InvoiceItemDetail[i].Rate__IT_Rate;
                            ItemList.Add(ObjInvoicItem);
                            ObjData = TCReceipt.InvoiceItemDetail[i];
                            Id = ObjAmiDL.Save(ObjData);
                            if (Id == 1)
                            {
                                Id = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }

                    // StockSaveFlag and SrockReferenceFlag in the company ini default to "T", so
                    // saved entries post unless the ini turns it off. The key names must match the
                    // ini as spelled.
                    string s = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "StockSaveFlag", "T");
                    if (Id > 0 && s.ToString() == "T")
                    {
                        // The main stock posting runs before the return posting, and both run only
                        // when the last save gave a positive Id.
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                        Save_JonInToStockMaster_Return(ref ObjInvoice, "New");
                    }


                    string s2 = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "SrockReferenceFlag", "T");
                    if (Id > 0 && s2.ToString() == "T")
                    {
                        //call reference save stock pcs out/in jobwork
                        Save_JonInToStockRefernce_Return(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // Edit keeps the existing id and record id and recomputes only the amount in
                    // words before saving the master again.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                        ObjData = (ObjInvoice);
                        Id = ObjAmiDL.Save(ObjData);
                        if (Id == 1)
                        {
                            Id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        }
                        cn = objCmp.ConnectForReader(0);

                        if (Id > 0)
                        {
                            // All item rows of the document are deleted and inserted again as new,
                            // so an edit replaces the rows instead of updating them.
                            String Mstrstring = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                            MySqlCommand TRcmd = new MySqlCommand(Mstrstring, cn);
                            TRcmd.ExecuteNonQuery();


                            Jobwork TCReceipt = (Jobwork)ObjInvoice;
                            for (int i = 0; i < TCReceipt.InvoiceItemDetail.Count; i++)
                            {
                                TCReceipt.InvoiceItemDetail[i].SaveFlag = "New";
                                TCReceipt.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                                ObjData = TCReceipt.InvoiceItemDetail[i];
                                Id = ObjAmiDL.Save(ObjData);
                                if (Id == 1)
                                {
                                    Id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                                }

                            }


                        }
                        string s = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "StockSaveFlag", "T");
                        if (Id > 0 && s.ToString() == "T")
                        {
                            // Stock rows under the document prefix and under "JI-R" are removed
                            // before the postings run again, so that saving again does not leave
                            // the earlier rows in place next to the new ones.
                            Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                            Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "JI-R");
                            Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                            Save_JonInToStockMaster_Return(ref ObjInvoice, "New");
                        }

                        string s2 = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "SrockReferenceFlag", "T");
                        if (Id > 0 && s2.ToString() == "T")
                        {
                            //Old trans. delete for in/out
                            Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, "JI-R");

                            //call reference save stock pcs out/in jobwork
                            Save_JonInToStockRefernce_Return(ref ObjInvoice, "New");
                        }
 
                }

                // This runs after either branch and recomputes the cleared state of the outward
                // document named by RefId.
                update_JobOut_ClearP1_Unstiched_BELSAREX(ObjInvoice.RefId__IM_RefId);
                return Id;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
        /// <summary>
        /// Removes the reference rows of a single document id whose SR_Type equals Flag.
        /// </summary>
        public void Delete_Fromstock_reference(long Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader (0);

                MySqlCommand cmd = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type=@Flag", cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// For each item row of the outward document RefId, sums IT_Mtrs over the inward rows that
        /// point to it by IT_RefId, It_RMItemId, It_Flag as the serial number, and the same
        /// IT_Desc1. That row is then marked 'T' when the sum reaches its IT_Mtrs and 'F'
        /// otherwise. For example, an outward row of 100 with receipts of 60 and 40 becomes 'T'
        /// with IT_RcvdPcs 100, and with only 60 received it stays 'F'.
        /// </summary>
        public void update_JobOut_ClearP1_Unstiched_BELSAREX(long RefId)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);

                string strSql = "";

                strSql = "select * from jobwork_transaction where IT_Id =  " + RefId + "  ";
                MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                MySqlDataReader dr1 = cmd1.ExecuteReader();
                while (dr1.Read())
                {
                    long JobItemId = Convert.ToInt64(dr1["IT_ItemId"].ToString());
                     double JobPcs = Convert.ToDouble(dr1["IT_Mtrs"].ToString());
                     string Desc1 = dr1["IT_Desc1"].ToString();
                     int SrNo = int.Parse(dr1["IT_SrNo"].ToString());

                    double rcvdpcs = 0;
                    double RMRcvdPcs = 0;
                    // The inner queries get connection 1 because dr1 is still open on the
                    // connection taken earlier, and that reader keeps its own connection even
                    // though the cn field is replaced.
                    cn = objCmp.ConnectForReader(1);

                   strSql = "select sum(IT_Mtrs) TotalPcs from jobwork_transaction where IT_RefId =  " + RefId + " " + " and It_RMItemId = " + JobItemId + " and It_Flag = " + SrNo + " and  IT_Desc1 = @Desc1";

                    MySqlCommand cmd2 = new MySqlCommand(strSql, cn);
                    cmd2.Parameters.AddWithValue("@Desc1", Desc1);
                    MySqlDataReader dr2 = cmd2.ExecuteReader();
                    while (dr2.Read())
                    {
                        // SUM over no rows gives NULL, which comes back as DBNull with empty text,
                        // so the received total stays 0 and the row is marked 'F' unless its own
                        // IT_Mtrs is 0 or less.
                        if (dr2["TotalPcs"] != null && dr2["TotalPcs"].ToString () != "")
                        {
                            RMRcvdPcs = Convert.ToDouble(dr2["TotalPcs"].ToString());
                        }
                    }
                    dr2.Close();
                    if (RMRcvdPcs >= JobPcs)
                    {
                        strSql = " Update  jobwork_transaction set IT_Cleared ='T',IT_RcvdPcs = " + RMRcvdPcs + "";
                        strSql = strSql + " where IT_Id = " + RefId + "  " + " and It_ItemId = " + JobItemId + " and It_srNo = " + SrNo + " and  IT_Desc1 = @Desc1";
                        MySqlCommand cmd = new MySqlCommand(strSql, cn);
                        cmd.Parameters.AddWithValue("@Desc1", Desc1);
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        strSql = " Update  jobwork_transaction set IT_Cleared ='F',IT_RcvdPcs = " + RMRcvdPcs + " ";
                        strSql = strSql + " where IT_Id = " + RefId + " " + " and It_ItemId = " + JobItemId + " and It_srNo = " + SrNo + " and  IT_Desc1 = @Desc1";
                        MySqlCommand cmd = new MySqlCommand(strSql, cn);
                        cmd.Parameters.AddWithValue("@Desc1", Desc1);
                        cmd.ExecuteNonQuery();
                    }
                }
                dr1.Close();



                // The count is taken only after every item row has been updated. A RefId with no
                // item rows gives 0 and so also marks the master as cleared.
                cn = objCmp.ConnectForReader(0);
                strSql = "select count(*) from jobwork_transaction where IT_Id= " + RefId + " and IT_Cleared ='F' ";

                MySqlCommand cmd3 = new MySqlCommand(strSql, cn);
                int x = int.Parse(cmd3.ExecuteScalar().ToString());

                if (x == 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    strSql = "Update  jobwork_master set IM_Cleared ='T' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd = new MySqlCommand(strSql, cn);
                    cmd.ExecuteNonQuery();
                }
                else
                {

                    cn = objCmp.ConnectForReader(0);
                    // Setting 'F' here also reopens a master that was cleared earlier, when a
                    // later edit leaves any of its rows short.
                    strSql = "Update  jobwork_master set IM_Cleared ='F' where IM_Id = " + RefId + " ";
                    MySqlCommand cmd = new MySqlCommand(strSql, cn);
                    cmd.ExecuteNonQuery();
                }
            
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
    }
}
