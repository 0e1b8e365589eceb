/*
 * Saves manufacturing jobwork documents with their item rows and keeps the stock master and
 * stock_reference tables in step with them. SaveProcessManufacturingP2 saves the header, then the
 * items, then (when a company INI flag is T) the stock master rows through
 * Save_JoboutToStockMaster_Prirotor. It ends by rebuilding stock_reference:
 * Delete_From_reference_Stock_P2_Manufacturing reopens the inward rows the old rows pointed at,
 * and Save_stock_reference_P2_Manufacturing saves the new rows and recomputes each inward row's
 * clear flag. SaveToJobInP2_Manufacuring does the same header and item work and then calls other
 * members of the class for the stock work in a fixed order. The methods share the class fields cn,
 * objCmp, ObjAmiDL and InvoiceId, and each one catches its exceptions, shows them in a message box
 * and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using System.Reflection;
using ClassLibrary1;
using ABM6_Item;
using Weldano;
using ABM6_Voucher.Defination;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Saves a jobwork document whose SaveFlag is New or Edit and returns its id, or 0 when the
        /// header save fails or an exception is caught. The result is the value of the last Save
        /// call, replaced by the document id when that call returned 1, so with item rows it comes
        /// from the last item save. With any other SaveFlag nothing is saved and 0 is returned, yet
        /// the stock_reference rebuild at the end still runs with the object's current id.
        /// </summary>
        public Int64 SaveProcessManufacturingP2(BaseInvoice ObjInvoice)
        {
            try
            {

                AmiData ObjAmi = new AmiData();
                List<Item> ObjItemList = new List<Item>();
                Int64 Retval = 0;

                // A new document gets the machine id, a record id for its type and an id built
                // from type and record id; the id is also kept in the shared InvoiceId field,
                // which the item loop below reads.
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    // The amount in words is set before Save so the stored header carries it.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmi = ObjInvoice;
                    Retval = ObjAmiDL.Save(ObjAmi);
                    // A result of 1 becomes the new id; 0 or a negative result returns 0 before
                    // any item or stock row is written.
                    if (Retval == 1)
                    {
                        Retval = Convert.ToInt64(InvoiceId);
                    }
                    if (Retval <= 0)
                    {
                        return 0;
                    }
                    if (Retval > 0)
                    {
                        // The cast through object throws when the document is not a Jobwork, and
                        // the catch then returns 0 even though the header was already saved.
                        ABM6_Invoice.Defination.Jobwork _Jobwork = (Jobwork)(object)ObjInvoice;
                        // Each item row is tied to the header by id and saved as a new row; for
                        // example a header saved as id 5012 with three items gives three rows
                        // whose Id__IT_Id is 5012.
                        for (int icnt = 0; icnt <= _Jobwork.InvoiceItemDetail.Count - 1; icnt++)
                        {
                            _Jobwork.InvoiceItemDetail[icnt].Id__IT_Id = InvoiceId;
                            _Jobwork.InvoiceItemDetail[icnt].SaveFlag = "New";
                            Item _Item = new Item();
                            _Item.Id__IM_ItemId = Convert.ToInt64(_Jobwork.InvoiceItemDetail[icnt].ItemId__IT_ItemId);
                            _Item.SaleRate1__IM_SRate1 = _Jobwork.InvoiceItemDetail[icnt].Rate__IT_Rate;
                            ObjItemList.Add(_Item);

                            ObjAmi = _Jobwork.InvoiceItemDetail[icnt];
                            Retval = ObjAmiDL.Save(ObjAmi);
                            if (Retval == 1)
                            {
                                Retval = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }

                    //Save in Stock master Start

                    String gStockSaveFlag = "";
                    // Stock master rows are written only when this company INI setting reads T.
                    gStockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutProcss1MSTNew", "StockSaveFlag", "T");
                    if (gStockSaveFlag.ToString() == "T")
                    {
                        Save_JoboutToStockMaster_Prirotor(ref ObjInvoice, "New");
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
               
                    // An edited document keeps its id, record id and machine id; only the amount
                    // in words is recomputed before the header is saved again.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmi = ObjInvoice;
                    Retval = ObjAmiDL.Save(ObjAmi);
                    if (Retval == 1)
                    {
                        Retval = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    if (Retval <= 0)
                    {
                        return 0;
                    }
                    if (Retval > 0)
                    {
                        // Unless Note1 is T, all item rows of the document are deleted first; with
                        // Note1 T the old rows stay and the current rows are still saved with
                        // SaveFlag New.
                        if (ObjInvoice.Note1__IM_Note1 != "T")
                        {
                            cn = objCmp.ConnectForReader(0);
                            String Strquery = "Delete from jobwork_transaction where IT_Id=@Id ";
                            MySqlCommand cmd = new MySqlCommand(Strquery, cn);
                            cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                            cmd.ExecuteNonQuery();

                        }

                        ABM6_Invoice.Defination.Jobwork _Jobwork = (Jobwork)(object)ObjInvoice;

                        // Every current row is forced to New and given the header id, so it goes
                        // through the same new-row save as in the New path.
                        for (int icnt = 0; icnt <= _Jobwork.InvoiceItemDetail.Count - 1; icnt++)
                        {

                            _Jobwork.InvoiceItemDetail[icnt].SaveFlag = "New";
                            _Jobwork.InvoiceItemDetail[icnt].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjAmi = _Jobwork.InvoiceItemDetail[icnt];
                            Retval = ObjAmiDL.Save(ObjAmi);
                            if (Retval == 1)
                            {
                                Retval = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }

                    //Save in Stock master Start

                    String gStockSaveFlag = "";
                    gStockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutProcss1MSTNew", "StockSaveFlag", "T");
                    if (gStockSaveFlag.ToString() == "T")
                    {
                        // Stock master rows are removed under the current prefix and, when the
                        // edit changed the prefix (for example from JA to JB), also under the old
                        // one, before they are written again; without the second delete, rows
                        // under the old prefix would remain beside the new ones.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                        {
                            if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                            {
                                Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                            }
                        }
                        Save_JoboutToStockMaster_Prirotor(ref ObjInvoice, "New");
                    }

                }

                // Both paths end here: the delete resets the clear flag of every inward row that
                // the document's JO rows referenced and removes those rows, then the save writes
                // the current rows and recomputes the flags. The delete must come first because
                // the recompute sums the rows already in the table.
                Delete_From_reference_Stock_P2_Manufacturing(ObjInvoice.Id__IM_Id, "JO");
                Save_stock_reference_P2_Manufacturing(ref ObjInvoice, ObjInvoice.Id__IM_Id);

                return Retval;
            }
            catch (Exception ex)
            {
                // The user sees the message and the caller only gets 0; the log line names the
                // class and this method.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Writes one stock master row per StockSummory entry of level 1, taking id, machine id,
        /// record id, date, year, customer, bill number and prefix from the header, and serial
        /// number, item and metres from the entry. Quantity is signed with a minus, and entries of
        /// any other level are skipped.
        /// </summary>
        public void Save_JoboutToStockMaster_Prirotor(ref BaseInvoice ObjInvoice, String SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // One StockMaster object is reused for all entries; each field set below is
                // overwritten on every pass.
                StockMaster objStk = new StockMaster(objCmp, oGlobal);


                ABM6_Invoice.Defination.Jobwork _Jobwork = (Jobwork)(object)ObjInvoice;


                int icnt = 0;
                for (icnt = 0; icnt < _Jobwork.StockSummory.Count; icnt++)
                {

                    objStk.Id__S_Id = _Jobwork.Id__IM_Id;
                    objStk.MacId__S_MacId = _Jobwork.MacId__IM_MacId;
                    objStk.RecId__S_RecId = _Jobwork.RecordId__IM_RecId;
                    objStk.Date__S_Date = _Jobwork.Date__IM_Date;
                    objStk.Year__S_Year = _Jobwork.Year__IM_Year;
                    objStk.EntryNo__S_EntryNo = "";
                    objStk.AccId__S_AccId = (Int64)(_Jobwork.CustomerId__IM_CustId);
                    objStk.QtySign__S_QtySign = '-';
                    objStk.BillNo__S_BillNo = _Jobwork.InvoiceNumber__IM_InvoiceNo.ToString();
                    objStk.VoucherType__S_VoucherType = _Jobwork.Prefix__IM_Prefix.ToString();
                    // SrNo, ItemId and Mtrs are parsed from their string forms, so an empty or
                    // non-numeric value throws and the remaining entries are not written; the
                    // catch only shows and logs it.
                    objStk.SrNo__S_SrNo = Int32.Parse(_Jobwork.StockSummory[icnt].SrNo__SR_SRNo.ToString());
                    objStk.ItemId__S_ItemId = Int64.Parse(_Jobwork.StockSummory[icnt].ItemId__SR_ItemId.ToString());
                    objStk.Qty__S_Qty = Double.Parse(_Jobwork.StockSummory[icnt].Mtrs__SR_Mtrs.ToString());
                    objStk.Level_S_Level = _Jobwork.StockSummory[icnt].Level__SR_Level;
                    objStk.SaveFlag = "New";
                    objStk.WhereCondition = "";

                    // After each level 1 row is saved, UpdateopeningClosing_Stock is called for
                    // that item, so an item that appears in several entries is recalculated once
                    // per entry.
                    if (_Jobwork.StockSummory[icnt].Level__SR_Level == 1)
                    {
                        AmiData ObjAmi = new AmiData();
                        ObjAmi = objStk;
                        ObjAmiDL.Save(ObjAmi);
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(objStk.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Saves this document's StockSummory entries as stock_reference rows under the given id
        /// and recomputes the clear flag on each inward row the entries point at. Unless Note1 is
        /// T, the document's existing rows are deleted first.
        /// </summary>
        public void Save_stock_reference_P2_Manufacturing(ref BaseInvoice ObjInvoice, Int64 Id)
        {
            try
            {
                AmiData ObjAmi = new AmiData();
                int icnt = 0;

                double ipostock = 0, jposqty = 0;
                String strsql = "";
                cn = objCmp.ConnectForReader(0);
                if (ObjInvoice.Note1__IM_Note1 != "T")
                {
                    String strType = ObjInvoice.Prefix__IM_Prefix;
                    strsql = "Delete from stock_reference where SR_Id=@Id and SR_Type=@Type;";
                    // When the prefix changed, only rows under the old prefix are deleted here;
                    // rows already stored under the new prefix stay.
                    if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                    {
                        if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                        {
                            strType = ObjInvoice.OldPrefix;
                            strsql = " Delete from stock_reference where SR_Id=@Id and SR_Type=@Type;";
                        }
                    }
                    MySqlCommand cmd = new MySqlCommand(strsql, cn);
                    cmd.Parameters.AddWithValue("@Id", Id);
                    cmd.Parameters.AddWithValue("@Type", strType);
                    cmd.ExecuteNonQuery();
                }
                ABM6_Invoice.Defination.Jobwork _Jobwork = (Jobwork)(object)ObjInvoice;

               
                for (icnt = 0; icnt <= _Jobwork.StockSummory.Count - 1; icnt++)
                {
                    Int64 MtrsSum = _Jobwork.StockSummory[icnt].RefId__SR_RefId;

                    // Entries with zero or negative Qty are not saved, but the clear flag of the
                    // inward row they reference is still recomputed below.
                    if (_Jobwork.StockSummory[icnt].Qty__SR_Qty > 0)
                    {
                        _Jobwork.StockSummory[icnt].Id__SR_Id = Id;
                        _Jobwork.StockSummory[icnt].MacId__SR_MacId = _Jobwork.MacId__IM_MacId;
                        _Jobwork.StockSummory[icnt].RecId__SR_RecId = _Jobwork.RecordId__IM_RecId;
                        _Jobwork.StockSummory[icnt].SaveFlag = "New";
                        ObjAmi = _Jobwork.StockSummory[icnt];
                        Int64 Retval = ObjAmiDL.Save(ObjAmi);
                        if (Retval == 1)
                        {
                            Retval = Convert.ToInt64(Id);
                        }
                    }


                    // A is the inward ('I') row matching the entry's reference type, reference id,
                    // serial number, item and level; B is the total SR_Mtrs of all outward ('O')
                    // rows that reference the same inward row. The left join keeps A when nothing
                    // has gone out yet, leaving RcvdMtrs null.
                    strsql = " select * from ( " + System.Environment.NewLine;
                    strsql = strsql + " select * from stock_reference where SR_JobType = 'I' " + System.Environment.NewLine;
                    strsql = strsql + " and  SR_Type = @RefType " + System.Environment.NewLine;
                    strsql = strsql + " and SR_Id = @RefId  " + System.Environment.NewLine;
                    strsql = strsql + " and SR_SrNo =@SerialNo  " + System.Environment.NewLine;
                    strsql = strsql + " and SR_ITemId = @ItemId  " + System.Environment.NewLine;
                    strsql = strsql + " and SR_Level = @Level)  " + System.Environment.NewLine;
                    strsql = strsql + " A left join " + System.Environment.NewLine;
                    strsql = strsql + " (select sum(SR_Mtrs) RcvdMtrs,SR_RefType RefType,SR_RefId RefId,SR_SerialNo RefNo,SR_ITemId ItemId  ,SR_Level SrLevel" + System.Environment.NewLine;
                    strsql = strsql + "  from stock_reference  where sr_JobType = 'O' " + System.Environment.NewLine;
                    strsql = strsql + " and SR_RefType = @RefType " + System.Environment.NewLine;
                    strsql = strsql + " and SR_RefId = @RefId  " + System.Environment.NewLine;
                    strsql = strsql + " and SR_SerialNo =@SerialNo  " + System.Environment.NewLine;
                    strsql = strsql + " and SR_ITemId = @ItemId  " + System.Environment.NewLine;
                    strsql = strsql + " and SR_Level = @Level  " + System.Environment.NewLine;
                    strsql = strsql + " group by SR_RefType,SR_RefId,SR_ItemId,SR_SerialNo,Sr_Level ) B on " + System.Environment.NewLine;
                    strsql = strsql + " A.SR_Type = B.RefType and A.SR_Id = B.RefId and A.SR_ITemId = B.ItemId and " + System.Environment.NewLine;
                    strsql = strsql + " A.SR_SrNo = B.RefNo and A.SR_Level = B.SrLevel  " + System.Environment.NewLine;


                    // The entry saved above is already in the table when this select runs, so its
                    // metres count in the total when it matches the outward filter.
                    cn = objCmp.ConnectForReader(2);
                    MySqlDataAdapter da = new MySqlDataAdapter(strsql, cn);
                    da.SelectCommand.Parameters.AddWithValue("@RefType", _Jobwork.StockSummory[icnt].RefType__SR_RefType);
                    da.SelectCommand.Parameters.AddWithValue("@RefId", _Jobwork.StockSummory[icnt].RefId__SR_RefId);
                    da.SelectCommand.Parameters.AddWithValue("@SrNo", _Jobwork.StockSummory[icnt].SrNo__SR_SRNo);
                    da.SelectCommand.Parameters.AddWithValue("@ItemId", _Jobwork.StockSummory[icnt].ItemId__SR_ItemId);
                    da.SelectCommand.Parameters.AddWithValue("@Level", _Jobwork.StockSummory[icnt].Level__SR_Level);
                    da.SelectCommand.Parameters.AddWithValue("@SerialNo", _Jobwork.StockSummory[icnt].SerialNo__SR_SerialNo);
                    DataTable dt1 = new DataTable();
                    da.Fill(dt1);
                    // When no inward row matches, Clear__SR_Clear keeps the value the entry
                    // already had, and the update below still writes that value.
                    if (dt1.Rows.Count > 0)
                    {

                        ipostock = 0;
                        jposqty = 0;

                        // A null total counts as 0. For example, inward Sr_Qty 100 with outward
                        // rows of 60 gives F; a further 40 brings the total to 100, which is not
                        // below 100, so the flag becomes T.
                        if (dt1.Rows[0]["RcvdMtrs"] != null && dt1.Rows[0]["RcvdMtrs"].ToString() != "")
                        {
                            jposqty = Convert.ToDouble(dt1.Rows[0]["RcvdMtrs"].ToString());
                        }
                        ipostock = Convert.ToDouble(dt1.Rows[0]["Sr_Qty"].ToString());

                        if (jposqty >= ipostock)
                        {
                            _Jobwork.StockSummory[icnt].Clear__SR_Clear = "T";
                        }
                        else
                        {
                            _Jobwork.StockSummory[icnt].Clear__SR_Clear = "F";
                        }

                    }

                    // The flag is written to the inward row matched by the entry's RefId and
                    // SerialNo, not to a row of this document.
                    String sqlstring = "update stock_reference Set SR_Clear=@Clear where  SR_JobType = 'I' and  SR_Id=@RefId  and SR_SrNo=@SrNo and SR_ItemId=@ItemId" +
                        " and SR_Type =@RefType and SR_Level = @Level ";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmdupdate = new MySqlCommand(sqlstring, cn);
                    cmdupdate.Parameters.AddWithValue("@Clear", _Jobwork.StockSummory[icnt].Clear__SR_Clear);
                    cmdupdate.Parameters.AddWithValue("@RefId", _Jobwork.StockSummory[icnt].RefId__SR_RefId);
                    cmdupdate.Parameters.AddWithValue("@SrNo", _Jobwork.StockSummory[icnt].SerialNo__SR_SerialNo);
                    cmdupdate.Parameters.AddWithValue("@ItemId", _Jobwork.StockSummory[icnt].ItemId__SR_ItemId);
                    cmdupdate.Parameters.AddWithValue("@RefType", _Jobwork.StockSummory[icnt].RefType__SR_RefType);
                    cmdupdate.Parameters.AddWithValue("@Level", _Jobwork.StockSummory[icnt].Level__SR_Level);
                    cmdupdate.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Removes every stock_reference row stored under this id and type, first setting SR_Clear
        /// to F on each inward row those rows referenced, so those inward rows read as open until
        /// the flags are recomputed.
        /// </summary>
        public void Delete_From_reference_Stock_P2_Manufacturing(Int64 Id, String strType)
        {
            try
            {
                String strqury;

                strqury = "Select * from stock_reference where SR_Id=@Id and SR_Type=@Type";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(strqury, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@Type", strType);
                MySqlDataReader dr = cmd.ExecuteReader();

                List<AmisysItem> ItenList = new List<AmisysItem>();

                // Each update goes through ConnectForReader(1) rather than the connection the open
                // reader is using, since a MySQL connection cannot run another command while a
                // reader is open on it.
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Convert.ToInt64 throws on an empty SR_RefId; the catch then ends the
                        // method and the delete below never runs.
                        Int64 PRefId = Convert.ToInt64(dr["SR_RefId"].ToString());
                        String PRefType = dr["SR_RefType"].ToString();
                        String PItemId = dr["SR_ItemId"].ToString();
                        String PSerialNo = dr["SR_SerialNo"].ToString();
                        String SRLevel = dr["SR_Level"].ToString();
                        cn = objCmp.ConnectForReader(1);
                        String strsql = "Update stock_reference Set SR_Clear='F' ";
                        strsql = strsql + " where  SR_JobType = 'I' and  SR_Id = @RefId and SR_Type = @RefType and SR_SrNo = @SerialNo and SR_ItemId = @ItemId";
                        strsql = strsql + " and SR_Level = @Level ";
                        MySqlCommand cmd2 = new MySqlCommand(strsql, cn);
                        cmd2.Parameters.AddWithValue("@RefId", PRefId);
                        cmd2.Parameters.AddWithValue("@RefType", PRefType);
                        cmd2.Parameters.AddWithValue("@SerialNo", PSerialNo);
                        cmd2.Parameters.AddWithValue("@ItemId", PItemId);
                        cmd2.Parameters.AddWithValue("@Level", SRLevel);
                        cmd2.ExecuteNonQuery();

                    }

                }
                // The reader is closed before the delete; the delete uses whichever connection cn
                // last held, ConnectForReader(1) when rows were read and ConnectForReader(0)
                // otherwise.
                dr.Close();
                String strqury2 = "Delete from stock_reference where SR_Id=@Id and SR_Type=@Type";
                MySqlCommand cmd3 = new MySqlCommand(strqury2, cn);
                cmd3.Parameters.AddWithValue("@Id", Id);
                cmd3.Parameters.AddWithValue("@Type", strType);
                cmd3.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Saves a jobwork document and its item rows the same way as SaveProcessManufacturingP2
        /// and then rebuilds its stock rows, returning the id, or 0 on a failed header save or a
        /// caught exception. With a SaveFlag other than New or Edit, nothing is saved, but the
        /// stock deletes and rebuilds below still run and 0 is returned.
        /// </summary>
        public Int64 SaveToJobInP2_Manufacuring(ABM6_Invoice.Defination.Jobwork ObjInvoice, List<Stockreference> lststockReference)
        {
            try
            {
                AmiData ObjAmi = new AmiData();
                List<Item> ObjItemList = new List<Item>();
                Int64 Retval = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");


                    ObjAmi = ObjInvoice;
                    Retval = ObjAmiDL.Save(ObjAmi);
                    if (Retval == 1)
                    {
                        Retval = Convert.ToInt64(InvoiceId);
                    }
                    if (Retval <= 0)
                    {
                        return 0;
                    }
                    if (Retval > 0)
                    {
                        // ObjInvoice is already declared as Jobwork, so this cast cannot fail.
                        ABM6_Invoice.Defination.Jobwork _Jobwork = (Jobwork)(object)ObjInvoice;
                        for (int icnt = 0; icnt <= _Jobwork.InvoiceItemDetail.Count - 1; icnt++)
                        {
                            _Jobwork.InvoiceItemDetail[icnt].Id__IT_Id = InvoiceId;
                            _Jobwork.InvoiceItemDetail[icnt].SaveFlag = "New";
                            Item _Item = new Item();
                            _Item.Id__IM_ItemId = Convert.ToInt64(_Jobwork.InvoiceItemDetail[icnt].ItemId__IT_ItemId);
                            _Item.SaleRate1__IM_SRate1 = _Jobwork.InvoiceItemDetail[icnt].Rate__IT_Rate;
                            ObjItemList.Add(_Item);

                            ObjAmi = _Jobwork.InvoiceItemDetail[icnt];
                            Retval = ObjAmiDL.Save(ObjAmi);
                            if (Retval == 1)
                            {
                                Retval = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmi = ObjInvoice;
                    Retval = ObjAmiDL.Save(ObjAmi);
                    if (Retval == 1)
                    {
                        Retval = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    if (Retval <= 0)
                    {
                        return 0;
                    }
                    cn = objCmp.ConnectForReader(0);

                    if (Retval > 0)
                    {
                        // In Edit both deletes always run, with no Note1 check; they are sent as
                        // one command text and share the @Id parameter, and the stock_reference
                        // delete matches only the current prefix.
                        String strSql = " Delete from jobwork_transaction where IT_Id=@Id; ";
                        strSql = strSql + " Delete from stock_reference where SR_Id=@Id and SR_Type = @Type ";
                        MySqlCommand cmd5 = new MySqlCommand(strSql, cn);
                        cmd5.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd5.Parameters.AddWithValue("@Type", ObjInvoice.Prefix__IM_Prefix);
                        cmd5.ExecuteNonQuery();

                        ABM6_Invoice.Defination.Jobwork _Jobwork = (Jobwork)(object)ObjInvoice;
                        for (int icnt = 0; icnt <= _Jobwork.InvoiceItemDetail.Count - 1; icnt++)
                        {
                            _Jobwork.InvoiceItemDetail[icnt].SaveFlag = "New";

                            _Jobwork.InvoiceItemDetail[icnt].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjAmi = _Jobwork.InvoiceItemDetail[icnt];
                            Retval = ObjAmiDL.Save(ObjAmi);
                            if (Retval == 1)
                            {
                                Retval = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                }
                // Stock master rows are deleted on every save but written again only when
                // SalesAccId equals oGlobal.LastProcess and the INI flag is T; in any other case
                // the document is left with no stock master rows.
                Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                if (ObjInvoice.SalesAccId__IM_SalesAccId == oGlobal.LastProcess)
                {
                    String gStockSaveFlag = "";

                    gStockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "JobworkInProcss1MSTNew", "StockSaveFlag", "T");
                    if (gStockSaveFlag.ToString() == "T")
                    {
                        Save_JonInToStockMaster_ManufacuringP2(ref ObjInvoice, "New");
                    }

                }
                // The stock_reference work runs in this order: remove the document's rows, run
                // Set_RawMaterial_Clear_ManucaturingP2 for the referenced document and process,
                // save the rows from lststockReference, and save the document's own rows only when
                // it is not the last process. Set_RawMaterial_Clear_ManucaturingP2 is then called
                // again with the same arguments after all rows are written.
                Delete_Fromstock_reference(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix.ToString());
                Set_RawMaterial_Clear_ManucaturingP2(ObjInvoice.RefId__IM_RefId, ObjInvoice.SalesAccId__IM_SalesAccId);
                Save_JobInToStockRefernce_Manufacuring_ClearP2(lststockReference, ObjInvoice);
                if (ObjInvoice.SalesAccId__IM_SalesAccId != oGlobal.LastProcess)
                {
                    Save_JobInStockRefernceP2(ref ObjInvoice, "New");
                }
                Set_RawMaterial_Clear_ManucaturingP2(ObjInvoice.RefId__IM_RefId, ObjInvoice.SalesAccId__IM_SalesAccId);

                // As in the other save, this is the result of the last header or item save,
                // replaced by the id when that call returned 1.
                return Retval;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
    }
}
