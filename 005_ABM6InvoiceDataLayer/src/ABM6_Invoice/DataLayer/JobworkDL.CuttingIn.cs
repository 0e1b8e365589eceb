/*
 * Saves, status-tracks, stock-posts and deletes cutting job-work inward vouchers in MySQL.
 * SaveToJobInCutting writes the master and its item rows through ObjAmiDL.Save. When the company
 * INI flag allows, it posts each item row to stock through Save_JobInToStockMaster_Cutting, then
 * calls update_JobIN_Clear_Cutting on the voucher named by RefId. That method compares each line
 * of the referenced 'JO-C' voucher with the summed IT_RMMtrs of rows pointing back to it, and
 * writes 'T' or 'F' to IT_Extra3 and IM_Note3. DeleteJobworkCuttingIn removes the voucher and its
 * stock rows, recalculates stock and re-runs the same check. All methods share the cn connection
 * field, and they report errors in a message box and the log without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data;

using ABM6_Invoice.Defination;
using ABM6_Item;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region Save

        /// <summary>
        /// Returns the invoice id on success, otherwise 0. A Save result of 1 is turned into the
        /// id, and inside the item loops ReturnValue is overwritten on each row, so only the last
        /// row's save decides the value returned.
        /// </summary>
        public Int64 SaveToJobInCutting(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objAmiData = new AmiData();

                List<Item> ItemList = new List<Item>();
                Int64 ReturnValue = 0;
                int index;
                Jobwork Invoice;
                Item ObjItem;
                string Statusupdate;
                string qry1;
                MySqlCommand MyCommand;

                // A SaveFlag other than "New" or "Edit" runs neither branch, writes nothing and
                // returns 0.
                if (ObjInvoice.SaveFlag == "New")
                {
                    //*************** for Generate Id  ************************
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id is taken first because GetId needs it together with the type
                    // to build the new InvoiceId.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    //*****************************************************
                    // Save Invoice (Voucher Pocess Master)
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    // The AmiData created above is discarded; the invoice itself goes to the
                    // generic ObjAmiDL.Save.
                    objAmiData = ObjInvoice;
                    ReturnValue = ObjAmiDL.Save(objAmiData);
                    if (ReturnValue == 1)
                    {
                        ReturnValue = Convert.ToInt64(InvoiceId);
                        
                    }

                    // Item rows are written only when the master save gave a positive result.
                    if (ReturnValue > 0)
                    {
                        Invoice = (Jobwork)ObjInvoice;
                        for (index = 0; index < Invoice.InvoiceItemDetail.Count; index++)
                        {
                            // Each row is linked to the master by its new id and flagged "New", so
                            // it is inserted rather than updated.
                            Invoice.InvoiceItemDetail[index].Id__IT_Id = InvoiceId;
                            Invoice.InvoiceItemDetail[index].SaveFlag = "New";
                            ObjItem = new Item();
                            ObjItem.Id__IM_ItemId = Convert.ToInt64(Invoice.InvoiceItemDetail[index].ItemId__IT_ItemId);
                            ObjItem.SaleRate1__IM_SRate1 = Invoice.InvoiceItemDetail[index].Rate__IT_Rate;
                            ItemList.Add(ObjItem);
                            objAmiData = Invoice.InvoiceItemDetail[index];
                            ReturnValue = ObjAmiDL.Save(objAmiData);
                            if (ReturnValue == 1)
                            {
                                ReturnValue = Convert.ToInt64(InvoiceId);

                            }
                        }
                    }
                    // Stock posting is controlled by the StockSaveFlag key in the
                    // JobworkINNewProcess2 section of the company INI, and defaults to "T" when
                    // the key is absent.
                    Statusupdate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNewProcess2", "StockSaveFlag", "T");
                    if (ReturnValue > 0 && Statusupdate.ToString() == "T")
                    {
                        Save_JobInToStockMaster_Cutting(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // Edit keeps the existing Id__IM_Id; no new record id or number is generated.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objAmiData = ObjInvoice;
                    ReturnValue = ObjAmiDL.Save(objAmiData);
                    if (ReturnValue == 1)
                    {
                        ReturnValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    // The referenced voucher's status is re-evaluated here, before the rows are
                    // replaced, and again at the end once the new rows exist.
                    update_JobIN_Clear_Cutting(ObjInvoice.RefId__IM_RefId);
                    // The delete below uses the cn field, so it is pointed at connection 0 first.
                    cn = objCmp.ConnectForReader(0);

                    if (ReturnValue > 0)
                    {
                        // Editing replaces rows rather than updating them: every stored item row
                        // for this id is deleted, then each current row is re-inserted as "New".
                        qry1 = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MyCommand = new MySqlCommand(qry1, cn);
                        MyCommand.ExecuteNonQuery();


                        Invoice = (Jobwork)ObjInvoice;
                        for (index = 0; index < Invoice.InvoiceItemDetail.Count; index++)
                        {
                            Invoice.InvoiceItemDetail[index].SaveFlag = "New";
                            Invoice.InvoiceItemDetail[index].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            objAmiData = Invoice.InvoiceItemDetail[index];
                            ReturnValue = ObjAmiDL.Save(objAmiData);
                            if (ReturnValue == 1)
                            {
                                ReturnValue = Convert.ToInt64(ObjInvoice.Id__IM_Id);

                            }
                        }
                    }

                    Statusupdate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNewProcess2", "StockSaveFlag", "T");
                    // Unlike the New branch, stock here is rebuilt whenever the flag is "T",
                    // whatever ReturnValue holds.
                    if (Statusupdate.ToString() == "T")
                    {
                        // Existing stock rows for this id and its current prefix are removed
                        // first, so reposting does not double the quantities.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        // When the prefix was changed during editing, the rows stored under
                        // OldPrefix are removed too, through Delete_Fromstock_master_Dyeing.
                        if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                        {
                            if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                            {
                                Delete_Fromstock_master_Dyeing(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                            }
                        }
                        // Posted with "New" because the old stock rows were just deleted.
                        Save_JobInToStockMaster_Cutting(ref ObjInvoice, "New");
                    }
                }

                // Runs only after a positive result, marking the referenced voucher complete or
                // pending.
                if (ReturnValue > 0)
                    update_JobIN_Clear_Cutting(ObjInvoice.RefId__IM_RefId);

                return ReturnValue;
            }
            catch (Exception ex)
            {
                // The message includes the class and method names; returning 0 tells the caller
                // the save failed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// For each line of voucher RefId, IT_Cut is compared with the total IT_RMMtrs of rows
        /// whose IT_RefId is RefId and whose RM item and lot match. For example, a line with IT_Cut
        /// 50 and inward rows of 20 and 30 sums to 50 and gets 'T'; with only the 20 row it gets
        /// 'F'. The master's IM_Note3 becomes 'T' only when no line is left at 'F'.
        /// </summary>
        public void update_JobIN_Clear_Cutting(Int64 RefId)
        {
            string Str;
            MySqlCommand Command;
            MySqlDataReader Reader, Reader1;
            double cut, TotalPcs;
            string ItemId, lot;
            MySqlCommand cmd, cmd1;
            Int32 Count;

            try
            {
                // The outer reader keeps connection 0 busy while it is open, so the inner query
                // and the updates run on connection 1.
                cn = objCmp.ConnectForReader(0);
                Str = "";
                Str = " select * from jobwork_transaction IT,jobwork_master IM where IT.IT_Id = IM.IM_Id and IM.IM_Prefix = 'JO-C' and  IT_Id =  " + RefId + " ";
                Command = new MySqlCommand(Str, cn);
                Reader = Command.ExecuteReader();

                while (Reader.Read())
                {
                    cut = Convert.ToDouble(Reader["IT_Cut"].ToString());
                    ItemId = "";
                    lot = "0";
                    ItemId = Reader["IT_ItemId"].ToString();
                    lot = Reader["IT_Extra4"].ToString();

                    cn = objCmp.ConnectForReader(1);
                    // The lot is fixed by the filter, so the GROUP BY yields at most one row;
                    // TotalPcs is reset to 0, so a line with no matching inward rows compares 0
                    // against its cut.
                    Str = "select sum(IT_RMMtrs) TotalPcs from jobwork_transaction where IT_RefId =  " + RefId + " and IT_RMItemId = @ItemId  and IT_Extra4 = @Lot Group by IT_Extra4";
                    cmd1 = new MySqlCommand(Str, cn);
                    cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                    cmd1.Parameters.AddWithValue("@Lot", lot);
                    Reader1 = cmd1.ExecuteReader();
                    TotalPcs = 0;
                    while (Reader1.Read())
                    {
                        // SUM over no rows or null values gives DBNull, which ToString turns into
                        // "", so the check keeps the 0.
                        if (Reader1["TotalPcs"] != null && Reader1["TotalPcs"].ToString() != "")
                        {
                            TotalPcs = Convert.ToDouble(Reader1["TotalPcs"].ToString());
                        }
                    }
                    Reader1.Close();

                    // This is an exact double comparison: 50 against 49.5 marks the line 'F'.
                    if (TotalPcs == cut)
                    {
                        Str = " Update  jobwork_transaction set IT_Extra3 ='T' ";
                        Str = Str + " where IT_Id = " + RefId + "  ";
                        Str = Str + "  and IT_ItemId = @ItemId and IT_Extra4= @Lot ";
                        cmd = new MySqlCommand(Str, cn);
                        cmd.Parameters.AddWithValue("@ItemId", ItemId);
                        cmd.Parameters.AddWithValue("@Lot", lot);
                        cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        Str = " Update  jobwork_transaction set IT_Extra3 ='F' ";
                        Str = Str + " where IT_Id = " + RefId + " ";
                        Str = Str + "  and IT_ItemId = @ItemId and IT_Extra4= @Lot";
                        cmd = new MySqlCommand(Str, cn);
                        cmd.Parameters.AddWithValue("@ItemId", ItemId);
                        cmd.Parameters.AddWithValue("@Lot", lot);
                        cmd.ExecuteNonQuery();
                    }
                }
                Reader.Close();

                cn = objCmp.ConnectForReader(0);
                // The count is taken after all lines are updated. When RefId has no lines at all,
                // the count is also 0 and the master row, if it exists, is set to 'T'.
                Str = "select count(*) from jobwork_transaction where IT_Id= " + RefId + " and IT_Extra3 ='F' ";
                Command = new MySqlCommand(Str, cn);
                Count = int.Parse(Command.ExecuteScalar().ToString());
                if (Count == 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    Str = "Update  jobwork_master set IM_Note3 ='T' where IM_Id = " + RefId + " ";
                    cmd = new MySqlCommand(Str, cn);
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    Str = "Update  jobwork_master set IM_Note3 ='F' where IM_Id = " + RefId + " ";
                    cmd = new MySqlCommand(Str, cn);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }




        }

        #endregion

        #region Save To Stock Master

        /// <summary>
        /// Writes one stock_master row per item line, each with a '+' sign and with quantity taken
        /// from Pcs. The same StockMaster object is reused; every field is reassigned on each pass
        /// before saving.
        /// </summary>
        public void Save_JobInToStockMaster_Cutting(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                ABM6_Voucher.Defination.StockMaster StockMaster_Object = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);

                Jobwork objJW = (Jobwork)ObjInvoice;

                for (int i = 0; i < objJW.InvoiceItemDetail.Count; i++)
                {
                    // The header fields are copied from the invoice on every pass, so every line
                    // carries the same id, date, account and voucher type.
                    StockMaster_Object.Id__S_Id = objJW.Id__IM_Id;
                    StockMaster_Object.MacId__S_MacId = objJW.MacId__IM_MacId;
                    StockMaster_Object.RecId__S_RecId = objJW.RecordId__IM_RecId;
                    StockMaster_Object.Date__S_Date = objJW.Date__IM_Date;
                    StockMaster_Object.Year__S_Year = objJW.Year__IM_Year;
                    StockMaster_Object.EntryNo__S_EntryNo = "";
                    StockMaster_Object.AccId__S_AccId = objJW.CustomerId__IM_CustId;
                    StockMaster_Object.QtySign__S_QtySign = '+';
                    StockMaster_Object.BillNo__S_BillNo = objJW.InvoiceNumber__IM_InvoiceNo.ToString();
                    StockMaster_Object.VoucherType__S_VoucherType = objJW.Prefix__IM_Prefix.ToString();
                    // Each parse goes through ToString and throws on non-numeric text. The catch
                    // below then stops the loop, and lines saved before the failure stay posted.
                    StockMaster_Object.SrNo__S_SrNo = int.Parse(objJW.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    StockMaster_Object.ItemId__S_ItemId = long.Parse(objJW.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    StockMaster_Object.Qty__S_Qty = double.Parse(objJW.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    StockMaster_Object.RollNo__S_RollNo = objJW.InvoiceItemDetail[i].Extra4__IT_Extra4.ToString();
                    StockMaster_Object.Size__S_Size = objJW.InvoiceItemDetail[i].DisAmt__IT_DisAmt.ToString();
                    StockMaster_Object.Extra1__S_Extra1 = objJW.InvoiceItemDetail[i].VatAmt__IT_VatAmt.ToString();
                    StockMaster_Object.Extra2__S_Extra2 = objJW.InvoiceItemDetail[i].AddtaxAmt__IT_AddtaxAmt.ToString();
                    StockMaster_Object.Extra3__S_Extra3 = objJW.InvoiceItemDetail[i].ToatalRare1__IT_ToatalRare1.ToString();

                    StockMaster_Object.SaveFlag = "New";
                    StockMaster_Object.WhereCondition = "";

                    AmiData objAmiData = new AmiData();

                    objAmiData = StockMaster_Object;

                    ObjAmiDL.Save(objAmiData);
                    // Opening and closing stock is recalculated after each line, so an item that
                    // appears on several lines is recalculated once per line.
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(StockMaster_Object.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Returns 0 both on success and after a caught error, so the caller cannot tell the two
        /// apart from the result.
        /// </summary>
        public int DeleteJobworkCuttingIn(Int64 Id, string Prifix)
        {
            try
            {
                string str;
                Int64 lot = 0;
                Int64 ItemId = 0;
                Int64 RefId = 0;
                Int64 balenumber = 0;
                int i = 0;
                cn = objCmp.ConnectForReader(0);

                MySqlCommand MyCommand;
                MySqlCommand MyCommand2, MyCommand3;
                MySqlDataReader MyReader;
                string qry1;

                // If no master row matches the id and prefix, RefId stays 0 and the final status
                // check runs for 0.
                MyCommand = new MySqlCommand("SELECT * from jobwork_master where IM_Id=" + Id + " and IM_Prefix = @Prefix", cn);
                MyCommand.Parameters.AddWithValue("@Prefix", Prifix);
                MyReader = MyCommand.ExecuteReader();
                while (MyReader.Read())
                {
                    RefId = Convert.ToInt64(MyReader["IM_RefId"].ToString());    
                    ItemId = Convert.ToInt64(MyReader["IM_HasteId"].ToString());    
                    balenumber = Convert.ToInt32(MyReader["IM_NoOfBale"].ToString());
                }
                MyReader.Close();


                cn = objCmp.ConnectForReader(1);
                // The master and item rows are deleted by id alone; only the stock delete below is
                // also filtered by prefix.
                MyCommand2 = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id, cn);
                MyCommand2.ExecuteNonQuery();
                MyCommand3 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                MyCommand3.ExecuteNonQuery();



                // The affected items are read before their stock rows are deleted, because
                // afterwards they could no longer be found. Grouping by S_ItemId gives one row per
                // item, so each item is recalculated once.
                qry1 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix  group by S_ItemId  ";
                MySqlDataAdapter MyAdap1 = new MySqlDataAdapter(qry1, cn);
                MyAdap1.SelectCommand.Parameters.AddWithValue("@Prefix", Prifix);
                DataTable Dt1 = new DataTable();
                MyAdap1.Fill(Dt1);

                cn = objCmp.ConnectForReader(0);
                MyCommand2 = new MySqlCommand("delete from stock_master where S_Id="+ Id + " and S_VoucherType=@Prefix", cn);
                MyCommand2.Parameters.AddWithValue("@Prefix", Prifix);
                MyCommand2.ExecuteNonQuery();


                // The recalculation runs after the delete so the item totals no longer include
                // this voucher.
                for (i = 0; i < Dt1.Rows.Count; i++)
                {
                    ItemId = long.Parse(Dt1.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }

                // The referenced voucher is re-checked because this voucher's IT_RMMtrs no longer
                // count toward its totals.
                update_JobIN_Clear_Cutting(RefId);
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }


        #endregion
    }

}
