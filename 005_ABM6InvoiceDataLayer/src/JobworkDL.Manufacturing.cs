/*
 * Saves, lists and deletes manufacturing jobwork documents filed under the 'JO' type in MySQL,
 * along with their item lines, stock_master rows and stock_reference links.
 * SaveProcessManufacturing writes the header and then the lines. Depending on a company INI flag
 * it rebuilds the stock rows. It then clears and rebuilds the document's stock_reference rows
 * through Delete_From_reference_Stock_P1_Manufacturing followed by
 * Save_stock_reference_P1_Manufacturing. Those two keep the SR_Clear flag on referenced inward
 * ('I') rows in step with the quantity recorded against them. All methods reassign the shared cn
 * field from objCmp.ConnectForReader, and errors are shown, logged and, where a value is returned,
 * turned into 0.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using Weldano;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Item;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns a positive value on success, normally the document id, because a Save result of
        /// 1 is mapped to the id. After the line loop, ret holds the mapped result of the last line
        /// saved. With no lines it keeps the header's result. A SaveFlag other than exactly "New"
        /// or "Edit" leaves ret at 0, so nothing is written and 0 is returned.
        /// </summary>
        public long SaveProcessManufacturing(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objamidata = new AmiData();
                List<ABM6_Item.Item> list = new List<ABM6_Item.Item>();
                // InvoiceId is a class field that starts as the incoming id; only the New branch
                // replaces it with a freshly allocated one and reads it afterwards.
                InvoiceId = ObjInvoice.Id__IM_Id;
                long ret = 0;
                // The cast requires the argument to be a Jobwork; any other BaseInvoice throws
                // here, and the catch turns that into a 0 return before anything is written.
                ABM6_Invoice.Defination.Jobwork ObjDL = (ABM6_Invoice.Defination.Jobwork)ObjInvoice;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id is drawn for the invoice type first, and the document id is
                    // then derived from type plus record id; both must exist before the header
                    // save so every line below can carry the same id.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    // The amount in words is rebuilt from BillAmt on every save, so it always
                    // matches the amount being stored.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt,"");
                    objamidata = ObjInvoice;
                    ret = ObjAmiDL.Save(objamidata);
                    // Mapping 1 to the id lets the ret > 0 test below pass and gives the caller
                    // the new id rather than a bare success flag.
                    if (ret == 1)
                    { ret = Convert.ToInt64(InvoiceId); }

                    if (ret > 0)
                    {
                        // Each line gets the header id and the "New" flag so it is inserted under
                        // this document rather than matched to an existing row.
                        for (int i = 0; i < ObjDL.InvoiceItemDetail.Count; i++)
                        {
                            ObjDL.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjDL.InvoiceItemDetail[i].SaveFlag = "New";
                            ABM6_Item.Item objitem = new ABM6_Item.Item();
                            objitem.Id__IM_ItemId = Convert.ToInt64(ObjDL.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objitem.SaleRate1__IM_SRate1 = ObjDL.InvoiceItemDetail[i].Rate__IT_Rate;
                            list.Add(objitem);
                            objamidata = ObjDL.InvoiceItemDetail[i];
                            ret = ObjAmiDL.Save(objamidata);
                            if (ret == 1)
                            {
                                ret = Convert.ToInt64(InvoiceId);
                            }
                        }
                        object obsave;
                        // Stock rows are written only when the INI value read for StockSaveFlag is
                        // exactly "T"; any other value skips the stock rebuild but not the
                        // reference rebuild further down.
                        obsave = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutProcss1New", "StockSaveFlag", "T");
                        if (obsave.ToString() == "T")
                        { Save_JoboutToStockMasterP1(ref ObjDL, "New"); }
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // Edit keeps the existing id and record id; only the amount in words is
                    // recomputed before the header is saved over the stored one.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt,"");
                    objamidata = ObjInvoice;
                    ret = ObjAmiDL.Save(objamidata);
                    if (ret == 1)
                    { ret = Convert.ToInt64(ObjInvoice.Id__IM_Id); }

                    if (ret > 0)
                    {
                        // Unless Note1 is "T", every stored line for this id is deleted so the
                        // re-inserted lines replace the old set; with Note1 "T" the stored lines
                        // stay and the current lines are still inserted.
                        if (ObjInvoice.Note1__IM_Note1 != "T")
                        {
                            cn = objCmp.ConnectForReader();
                            string strsql = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                            MySqlCommand SqlCmd = new MySqlCommand(strsql, cn);
                            SqlCmd.ExecuteNonQuery();
                        }
                        for (int i = 0; i < ObjDL.InvoiceItemDetail.Count; i++)
                        {
                            // Lines are flagged "New" because they are inserted again, not updated
                            // in place.
                            ObjDL.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjDL.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            objamidata = ObjDL.InvoiceItemDetail[i];
                            ret = ObjAmiDL.Save(objamidata);
                            if (ret == 1)
                            {
                                ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                        object obsave;
                        obsave = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutProcss1New", "StockSaveFlag", "T");
                        if (obsave.ToString() == "T")
                        {
                            // Stock rows are removed under the current prefix and, when the prefix
                            // was changed, also under the old one. This ensures no stock rows for
                            // this id survive under either prefix before they are rebuilt.
                            Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);

                            if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                            {
                                if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                                {
                                    Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                                }
                            }

                            Save_JoboutToStockMasterP1(ref ObjDL, "New");
                        }
                    }
                }
                // Runs for both branches. References stored under type "JO" for this id are
                // deleted, resetting the inward rows they pointed to, before the current ones are
                // saved. The id passed on is ret, the value mapped from the last save.
                if (ret > 0)
                {
                    Delete_From_reference_Stock_P1_Manufacturing(ObjInvoice.Id__IM_Id, "JO");
                    Save_stock_reference_P1_Manufacturing(ref ObjInvoice, ret);
                }
                return ret;
            }
            catch (Exception ex)
            {
                // The method name comes from reflection, so the message always names the failing
                // method. After showing and logging it, the caller gets 0, the same value as an
                // unrecognised SaveFlag.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Id is the document id the rows are filed under. Old rows may be removed first. Rows with
        /// a positive quantity are then inserted, and for every summary row the SR_Clear flag of
        /// the inward row it references is recomputed from the outward totals.
        /// </summary>
        public void Save_stock_reference_P1_Manufacturing(ref BaseInvoice ObjInvoice, long Id)
        {
            try
            {
                AmiData objamidata = new AmiData();
                string strSQL = "";
                cn = objCmp.ConnectForReader();
                if (ObjInvoice.Note1__IM_Note1 != "T")
                {
                    // Only one type is deleted: the old prefix when it is set and differs from the
                    // current one, otherwise the current prefix. For example, Prefix "JO" with
                    // OldPrefix "JX" deletes the rows typed "JX" only.
                    strSQL = "Delete from stock_reference where SR_Id=@Id and SR_Type=@Type;";
                    object srType = ObjInvoice.Prefix__IM_Prefix;
                    if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                    {
                        if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                        {
                            srType = ObjInvoice.OldPrefix;
                        }
                    }
                    MySqlCommand myCommand = new MySqlCommand(strSQL, cn);
                    myCommand.Parameters.AddWithValue("@Id", Id);
                    myCommand.Parameters.AddWithValue("@Type", srType);
                    myCommand.ExecuteNonQuery();
                }

                ABM6_Invoice.Defination.Jobwork ObjDL = (ABM6_Invoice.Defination.Jobwork)ObjInvoice;

                for (int i = 0; i < ObjDL.StockSummory.Count; i++)
                {
                    long RefId = ObjDL.StockSummory[i].RefId__SR_RefId;
                    // Rows with zero or negative quantity are not inserted, but the flag
                    // recalculation below still runs for them.
                    if (ObjDL.StockSummory[i].Qty__SR_Qty > 0)
                    {
                        // Each saved row is tied to this document's id, machine id and record id,
                        // matching the SR_Id/SR_Type key that the delete methods use.
                        ObjDL.StockSummory[i].Id__SR_Id = Id;
                        ObjDL.StockSummory[i].MacId__SR_MacId = ObjDL.MacId__IM_MacId;
                        ObjDL.StockSummory[i].RecId__SR_RecId = ObjDL.RecordId__IM_RecId;
                        ObjDL.StockSummory[i].SaveFlag = "New";
                        objamidata = ObjDL.StockSummory[i];
                        long i64Ret = ObjAmiDL.Save(objamidata);
                        if (i64Ret == 1)
                        {
                            i64Ret = Convert.ToInt64(Id);
                        }
                    }
                    // A picks the single inward ('I') row identified by type, id, serial number,
                    // item and level. B sums SR_Qty over all outward ('O') rows that reference
                    // that same key. The left join keeps A when no outward rows exist, leaving
                    // RcvdMtrs empty.
                    strSQL = " select * from ( " + Environment.NewLine;
                    strSQL = strSQL + " select * from stock_reference where SR_JobType = 'I' " + Environment.NewLine;
                    strSQL = strSQL + " and  SR_Type = @RefType " + Environment.NewLine;
                    strSQL = strSQL + " and SR_Id = @RefId  " + Environment.NewLine;
                    strSQL = strSQL + " and SR_SrNo = @SrNo  " + Environment.NewLine;
                    strSQL = strSQL + " and SR_ITemId = @ItemId  " + Environment.NewLine;
                    strSQL = strSQL + " and SR_Level = @Level)  " + Environment.NewLine;
                    strSQL = strSQL + " A left join " + Environment.NewLine;
                    strSQL = strSQL + " (select sum(SR_Qty) RcvdMtrs,SR_RefType RefType,SR_RefId RefId,SR_SrNo RefNo,SR_ITemId ItemId  ,SR_Level SrLevel" + Environment.NewLine;
                    strSQL = strSQL + "  from stock_reference  where sr_JobType = 'O' " + Environment.NewLine;
                    strSQL = strSQL + " and SR_RefType = @RefType " + Environment.NewLine;
                    strSQL = strSQL + " and SR_RefId = @RefId  " + Environment.NewLine;
                    strSQL = strSQL + " and SR_SrNo = @SrNo  " + Environment.NewLine;
                    strSQL = strSQL + " and SR_ITemId = @ItemId  " + Environment.NewLine;
                    strSQL = strSQL + " and SR_Level = @Level  " + Environment.NewLine;
                    strSQL = strSQL + " group by SR_RefType,SR_RefId,SR_ItemId,SR_SrNo,Sr_Level ) B on " + Environment.NewLine;
                    strSQL = strSQL + " A.SR_Type = B.RefType and A.SR_Id = B.RefId and A.SR_ITemId = B.ItemId and " + Environment.NewLine;
                    strSQL = strSQL + " A.SR_SrNo = B.RefNo and A.SR_Level = B.SrLevel  " + Environment.NewLine;
                    cn = objCmp.ConnectForReader(2);
                    MySqlDataAdapter sda = new MySqlDataAdapter(strSQL, cn);
                    sda.SelectCommand.Parameters.AddWithValue("@RefType", ObjDL.StockSummory[i].RefType__SR_RefType);
                    sda.SelectCommand.Parameters.AddWithValue("@RefId", ObjDL.StockSummory[i].RefId__SR_RefId);
                    sda.SelectCommand.Parameters.AddWithValue("@SrNo", ObjDL.StockSummory[i].SrNo__SR_SRNo);
                    sda.SelectCommand.Parameters.AddWithValue("@ItemId", ObjDL.StockSummory[i].ItemId__SR_ItemId);
                    sda.SelectCommand.Parameters.AddWithValue("@Level", ObjDL.StockSummory[i].Level__SR_Level);
                    DataTable dt = new DataTable();
                    sda.Fill(dt);

                    // When no inward row matches, the flag keeps whatever value the summary row
                    // already had, and the update below matches no rows because it uses the same
                    // key.
                    if (dt.Rows.Count > 0)
                    {
                        double MtrsReceived = 0;
                        double MtrsSent = 0;
                        // A missing B side yields DBNull, whose string form is empty, so received
                        // is treated as 0.
                        if (dt.Rows[0]["RcvdMtrs"] != null && dt.Rows[0]["RcvdMtrs"].ToString() != "")
                        {
                            MtrsReceived = Convert.ToDouble(dt.Rows[0]["RcvdMtrs"].ToString());
                        }
                        MtrsSent = Convert.ToDouble(dt.Rows[0]["Sr_Qty"].ToString());

                        // The inward row counts as cleared once outward totals reach its quantity.
                        // For example, 100 sent with 60 received gives "F". A later 40 brings
                        // received to 100, and 100 >= 100 gives "T".
                        if (MtrsReceived >= MtrsSent)
                        {
                            ObjDL.StockSummory[i].Clear__SR_Clear = "T";
                        }
                        else
                        {
                            ObjDL.StockSummory[i].Clear__SR_Clear = "F";
                        }
                    }
                    // The flag is written back to the inward row keyed by the same five fields
                    // used in the lookup, so one summary row updates only the row it references.
                    strSQL = "update stock_reference Set SR_Clear=@Clear where  SR_JobType = 'I' and " +
                    " SR_Id=@RefId  and SR_SrNo=@SrNo and SR_ItemId=@ItemId and " +
                    " SR_Type =@RefType and SR_Level = @Level ";
                    cn = objCmp.ConnectForReader();
                    MySqlCommand myCommand1 = new MySqlCommand(strSQL, cn);
                    myCommand1.Parameters.AddWithValue("@Clear", ObjDL.StockSummory[i].Clear__SR_Clear);
                    myCommand1.Parameters.AddWithValue("@RefId", ObjDL.StockSummory[i].RefId__SR_RefId);
                    myCommand1.Parameters.AddWithValue("@SrNo", ObjDL.StockSummory[i].SrNo__SR_SRNo);
                    myCommand1.Parameters.AddWithValue("@ItemId", ObjDL.StockSummory[i].ItemId__SR_ItemId);
                    myCommand1.Parameters.AddWithValue("@RefType", ObjDL.StockSummory[i].RefType__SR_RefType);
                    myCommand1.Parameters.AddWithValue("@Level", ObjDL.StockSummory[i].Level__SR_Level);
                    myCommand1.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads every reference row stored for this document and type. For each one it resets
        /// SR_Clear to 'F' on the inward row it points to, then deletes the document's rows. The
        /// reset does not weigh quantities from other documents, so a later save recomputes flags
        /// only for the rows it writes.
        /// </summary>
        public void Delete_From_reference_Stock_P1_Manufacturing(long Id, string strType)
        {
            try
            {
                string strSQL;

                strSQL = "Select * from stock_reference where SR_Id=@Id and SR_Type=@Type";
                cn = objCmp.ConnectForReader();
                MySqlCommand myCommand = new MySqlCommand(strSQL, cn);
                myCommand.Parameters.AddWithValue("@Id", Id);
                myCommand.Parameters.AddWithValue("@Type", strType);
                MySqlDataReader sdr = myCommand.ExecuteReader();
                List<AmisysItem> MyItem = new List<AmisysItem>();
                if (sdr.HasRows)
                {
                    while (sdr.Read())
                    {
                        long RefId = Convert.ToInt64(sdr["SR_RefId"].ToString());
                        string RefType = sdr["SR_RefType"].ToString();
                        string ItemId = sdr["SR_ItemId"].ToString();
                        string SrNo = sdr["SR_SrNo"].ToString();
                        string Level = sdr["SR_Level"].ToString();

                        // The update needs another connection because a MySQL connection cannot
                        // run a second command while a data reader is open on it. This also
                        // reassigns cn, so the final delete runs on whichever connection was
                        // obtained last.
                        cn = objCmp.ConnectForReader(1);
                        string strSQL2 = "Update stock_reference Set SR_Clear='F' ";
                        strSQL2 += " where  SR_JobType = 'I' and  SR_Id = @RefId and SR_Type = @RefType and SR_SrNo = @SrNo and SR_ItemId = @ItemId";
                        strSQL2 += " and SR_Level = @Level ";
                        MySqlCommand myCommand2 = new MySqlCommand(strSQL2, cn);
                        myCommand2.Parameters.AddWithValue("@RefId", RefId);
                        myCommand2.Parameters.AddWithValue("@RefType", RefType);
                        myCommand2.Parameters.AddWithValue("@SrNo", SrNo);
                        myCommand2.Parameters.AddWithValue("@ItemId", ItemId);
                        myCommand2.Parameters.AddWithValue("@Level", Level);
                        myCommand2.ExecuteNonQuery();
                    }
                }
                // The reader must be closed first: when no rows were found, cn is still the
                // reader's connection and the delete below runs on it.
                sdr.Close();

                strSQL = "Delete from stock_reference where SR_Id=@Id and SR_Type=@Type";
                MySqlCommand mySqlCommand = new MySqlCommand(strSQL, cn);
                mySqlCommand.Parameters.AddWithValue("@Id", Id);
                mySqlCommand.Parameters.AddWithValue("@Type", strType);
                mySqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Appends matching documents to the caller's table, each joined with customer, sales
        /// account and item names and with received, returned and pending quantities. An outer
        /// wrapper then filters by cleared state.
        /// </summary>
        public void ReadAll_JobList_Process1_Manufacturing(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string strSQL = "";
                // Dates are formatted as yyyy-MM-dd for MySQL. Comparing against date(IM_Date)
                // drops the time part, so the whole ToDate day is included.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strSQL = "select * from (" + Environment.NewLine;
                strSQL = strSQL + " select A.*,ifnull(JI.ctr,0) ctr, ifnull(B.RcvdMtrs,0)  RcvdMtrs ,ifnull(C.RetrunMtrs,0)  ReturnMtrs, " + Environment.NewLine;
                // Pending is the stored quantity minus received and returned, with missing totals
                // counted as 0. For example, IM_PackingCharges 500, received 300 and returned 50
                // give 150.
                strSQL = strSQL + " (A.IM_PackingCharges - ifnull(B.RcvdMtrs,0) - ifnull(C.RetrunMtrs,0) ) Pending " + Environment.NewLine;
                strSQL = strSQL + " from ( " + Environment.NewLine;
                strSQL = strSQL + " select IM.*,AM.AM_AccName CustName,S.AM_AccName SalesAccName ,I.IM_ItemName ItemName " + Environment.NewLine;
                strSQL = strSQL + "  from  jobwork_master IM ,account_master AM,account_master S ,items I" + Environment.NewLine;
                // A non-empty Note3 adds the line table and a filter on IT_Desc4. The group by on
                // IT.IT_Id then collapses the joined lines back to one row per document.
                if (ObjInvoiceFilter.Note3 != "")
                {
                    strSQL += "  ,jobwork_transaction IT ";
                }
                // The item name is matched through IM_AgentId, so the join drops documents whose
                // IM_AgentId has no row in items.
                strSQL = strSQL + " where IM.IM_CustId = AM.AM_AccId and  IM.IM_SalesAccId = S.AM_AccId and IM.IM_AgentId = I.IM_ItemId " + Environment.NewLine;
                strSQL = strSQL + " and  IM.IM_Prefix    in ('JO')   " + Environment.NewLine;
                if (ObjInvoiceFilter.Note3 != "")
                {
                    strSQL += " and IT.IT_Id = IM.IM_Id  ";
                }
                // A positive EditId fetches that one document and skips every other filter,
                // including the date range; only the Note3 filter and the cleared filter still
                // apply.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    strSQL = strSQL + " and IM.IM_Id = " + ObjInvoiceFilter.EditId;
                }
                else
                {
                    if (ObjInvoiceFilter.CustId > 0)
                    {
                        strSQL += " and IM.IM_CustId=" + ObjInvoiceFilter.CustId;
                    }

                    if (ObjInvoiceFilter.ItemId > 0)
                    {
                        strSQL += " and IM.IM_AgentId=" + ObjInvoiceFilter.ItemId;
                    }

                    if (ObjInvoiceFilter.SalesId > 0)
                    {
                        strSQL += " and IM.IM_SalesAccId =" + ObjInvoiceFilter.SalesId;
                    }

                    if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                    {
                        // The range bounds come from strStartNum and strEndNum, but the range is
                        // applied only when InvoiceNo itself is non-empty.
                        strSQL = strSQL + " and IM.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    }
                    if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                    {
                        strSQL = strSQL + " and IM.IM_CustRefNo = @CustRefNo";
                    }
                    if (ObjInvoiceFilter.Remarks1 != null && ObjInvoiceFilter.Remarks1.ToString() != "")
                    {
                        strSQL = strSQL + " and IM.IM_Remarks1 like @Remarks1";
                    }
                    if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                    {
                        strSQL = strSQL + " and IM.IM_Transport = @TransportName";
                    }
                    // Only "Yes" (has a customer reference) and "No" (empty reference) filter; any
                    // other non-empty value adds nothing.
                    if (ObjInvoiceFilter.CustRefFlag != null && ObjInvoiceFilter.CustRefFlag.ToString() != "")
                    {
                        if (ObjInvoiceFilter.CustRefFlag == "Yes")
                        { strSQL += " and IM.IM_CustRefNo != ''"; }
                        else if (ObjInvoiceFilter.CustRefFlag == "No")
                        { strSQL += " and IM.IM_CustRefNo = ''"; }
                    }
                    if (ObjInvoiceFilter.Haste != null && ObjInvoiceFilter.Haste.ToString() != "")
                    {
                        strSQL = strSQL + " and IM.IM_Remarks3 = @Haste";
                    }


                    // The year filter is added only when the requested range lies entirely within
                    // the company's period; otherwise the date range alone decides.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        strSQL = strSQL + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }


                    strSQL = strSQL + " and  date(IM.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')";
                }
                if (ObjInvoiceFilter.Note3 != "")
                {
                    strSQL = strSQL + " and IT.IT_Desc4 = @Note3";
                    strSQL += "  group by IT.IT_Id ";
                }

                strSQL += " ) A left join ";
                // B sums received metres from rows typed 'JI' at level 0 with an empty job type. C
                // sums returned metres from 'JI' rows with SR_Color 'T'. Both are grouped per
                // referenced document and prefix, so each joins at most once per document.
                strSQL = strSQL + " (select SR_RefId,SR_RefType,sum(SR_Mtrs) RcvdMtrs from stock_reference " + Environment.NewLine;
                strSQL = strSQL + " where SR_Type = 'JI' and SR_Level = 0 and SR_JobType = '' Group by SR_RefId,SR_RefType ) B " + Environment.NewLine;
                strSQL = strSQL + " on A.IM_Id = B.SR_RefId and A.IM_Prefix = B.SR_RefType " + Environment.NewLine;

                strSQL = strSQL + " left join " + Environment.NewLine;
                strSQL = strSQL + " (select SR_RefId,SR_RefType,sum(SR_Mtrs) RetrunMtrs from stock_reference " + Environment.NewLine;
                strSQL = strSQL + " where SR_Type = 'JI' and SR_Color = 'T' Group by SR_RefId,SR_RefType ) C " + Environment.NewLine;
                strSQL = strSQL + " on A.IM_Id = C.SR_RefId and A.IM_Prefix = C.SR_RefType " + Environment.NewLine;

                strSQL = strSQL + " left join" + Environment.NewLine;
                // ctr counts cleared jobwork_master rows whose IM_RefId points back to this
                // document, giving 0 when none do.
                strSQL = strSQL + " (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  JI on A.IM_Id = JI.IM_RefId " + Environment.NewLine;

                strSQL += " Order by A.IM_Date,A.IM_CustRefNo,A.SalesAccName,A.IM_InvNo   ";

                strSQL = strSQL + "  ) A " + Environment.NewLine;
                // 'T' keeps documents with nothing pending or marked cleared by hand. 'P' keeps
                // those still pending and not marked. Any other value returns all rows.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strSQL += " where   A.Pending  <= 0 or IM_ManualCLeared = 'T'";
                }
                if (ObjInvoiceFilter.Cleared == 'P')
                {
                    strSQL += " where  A.Pending  > 0 and IM_ManualCLeared != 'T'";
                }

                MySqlDataAdapter sda = new MySqlDataAdapter(strSQL, cn);
                // All parameters are bound every time. Prefixing "" turns a null filter value into
                // an empty string, and the remarks value is wrapped in % for a substring match.
                sda.SelectCommand.Parameters.AddWithValue("@StartNum", "" + ObjInvoiceFilter.strStartNum);
                sda.SelectCommand.Parameters.AddWithValue("@EndNum", "" + ObjInvoiceFilter.strEndNum);
                sda.SelectCommand.Parameters.AddWithValue("@CustRefNo", "" + ObjInvoiceFilter.CustRefNo);
                sda.SelectCommand.Parameters.AddWithValue("@Remarks1", "%" + ObjInvoiceFilter.Remarks1 + "%");
                sda.SelectCommand.Parameters.AddWithValue("@TransportName", "" + ObjInvoiceFilter.TransportName);
                sda.SelectCommand.Parameters.AddWithValue("@Haste", "" + ObjInvoiceFilter.Haste);
                sda.SelectCommand.Parameters.AddWithValue("@Note3", "" + ObjInvoiceFilter.Note3);
                sda.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the header and lines, then the 'JO' stock rows, then recomputes stock for each
        /// affected item and removes the references. Steps run one after another without a
        /// transaction, so work done before an error stays in place while 0 is returned.
        /// </summary>
        public int Delete_Process1_Manufacturing(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string strSQL = "";
                strSQL = "   delete from jobwork_master where IM_Id = " + Id + "; " + Environment.NewLine;
                strSQL = strSQL + "  delete from jobwork_transaction  where IT_Id = " + Id + " ; ";
                MySqlCommand SqlCmd2 = new MySqlCommand(strSQL, cn);
                SqlCmd2.ExecuteNonQuery();

                strSQL = "";
                // The affected items are read before the stock rows are deleted, since afterwards
                // they could no longer be found. Grouping by S_ItemId yields one row per item, so
                // each item is recomputed once.
                strSQL = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'JO'  group by S_ItemId  ";
                MySqlDataAdapter sda1 = new MySqlDataAdapter(strSQL, cn);
                DataTable dt1 = new DataTable();
                sda1.Fill(dt1);

                cn = objCmp.ConnectForReader();
                MySqlCommand SqlCmd = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='JO'", cn);
                SqlCmd.ExecuteNonQuery();

                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    long itemid = long.Parse(dt1.Rows[i]["S_ItemId"].ToString());
                    // Recalculation runs after the delete so each item's opening and closing stock
                    // no longer includes this document's rows.
                    UpdateOPStock.UpdateopeningClosing_Stock(itemid, objCmp, oGlobal, ObjAmiDL);
                }
                Delete_From_reference_Stock_P1_Manufacturing(Id, "JO");

                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


    }
}
