/*
 * Saves job-work documents (headers, item lines, stock master entries and stock reference links)
 * to MySQL through ObjAmiDL.Save and direct SQL commands. SaveProcess1_BELSAREX takes a batch:
 * each document is inserted or updated by its SaveFlag, and the first one's Id becomes the order
 * link for the rest. Both save methods rely on shared class state: the InvoiceId field, the cn
 * connection and the oGlobal settings. SaveProcess1_BELSAREX then calls
 * Save_stock_referenceP1_BELSAREX for each saved document. SaveProcess2_BELSAREX saves one
 * document the same way but never touches stock references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Data.Common;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ABM6_Item;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the Id of the first document in the list, or 0 when the list is empty or any
        /// step throws. Documents are handled strictly in list order, because later ones take their
        /// order link from the first.
        /// </summary>
        public Int64 SaveProcess1_BELSAREX(List<BaseInvoice> LstInvoice)
        {

            try
            {
                // Id is declared outside the loop, so a document whose SaveFlag is neither "New"
                // nor "Edit" leaves it at the previous document's value. InvId stays 0 until the
                // first document has been handled.
                Int64 Id = 0, InvId = 0; int LstInvCount = 0;
                for (LstInvCount = 0; LstInvCount <= LstInvoice.Count - 1; LstInvCount++)
                {
                    BaseInvoice ObjInvoice = new BaseInvoice();
                    // ObjInv and ObjInvoice refer to the same list element, so a value set through
                    // one is seen through the other; the cast throws if the element is not a
                    // Jobwork.
                    Jobwork ObjInv = (Jobwork)LstInvoice[LstInvCount];

                    ObjInvoice = LstInvoice[LstInvCount];
                    AmiData oData = new AmiData();
                    List<ABM6_Item.Item> _lst = new List<ABM6_Item.Item>();


                    if (ObjInvoice.SaveFlag == "New")
                    {
                        ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                        // The record number comes first because GetId needs it to build the
                        // document Id, which is stored in the shared InvoiceId field and reused
                        // for every item line below.
                        ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                        InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                        ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                        // The first document gets 0 here, and each later one gets the first
                        // document's Id. For example, a batch of three saved as 105, 106 and 107
                        // gives OrderIds 0, 105 and 105. A document posted to the Jobout account
                        // instead points at its own Id.
                        ObjInvoice.OrderId__IM_OrderId = InvId;
                        if (ObjInvoice.SalesAccId__IM_SalesAccId == oGlobal.Jobout)
                        {
                            ObjInvoice.OrderId__IM_OrderId = ObjInvoice.Id__IM_Id;
                        }
                        ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                        oData = ObjInvoice;
                        Id = ObjAmiDL.Save(oData);

                        // A save result of exactly 1 is taken as success without an Id, so the
                        // generated InvoiceId is used instead. Any other positive value is kept as
                        // returned.
                        if (Id == 1)
                        {
                            Id = Convert.ToInt64(InvoiceId);
                        }

                        if (Id > 0)
                        {
                            // Each item line is written as a new row under the header's Id, with
                            // the same order link as the header. Id is overwritten by every item
                            // save, so the checks that follow see the last line's result, not the
                            // header's.
                            for (int i = 0; i <= ObjInv.InvoiceItemDetail.Count - 1; i++)
                            {
                                ObjInv.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                                ObjInv.InvoiceItemDetail[i].SaveFlag = "New";
                                ObjInv.InvoiceItemDetail[i].OrderId__IT_OrderId = InvId;
                                ABM6_Item.Item _item = new ABM6_Item.Item();
                                _item.Id__IM_ItemId = Convert.ToInt64(ObjInv.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                _item.SaleRate1__IM_SRate1 = ObjInv.InvoiceItemDetail[i].Rate__IT_Rate;
                                _lst.Add(_item);

                                oData = ObjInv.InvoiceItemDetail[i];
                                Id = ObjAmiDL.Save(oData);

                                if (Id == 1)
                                {
                                    Id = Convert.ToInt64(InvoiceId);
                                }

                            }

                        }

                        // The stock master is written after a successful save unless the company
                        // INI sets StockSaveFlag to something other than "T". A missing key reads
                        // as "T", so stock is saved by default.
                        string DbltSrate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "StockSaveFlag", "T");
                        // With no item lines, Id here is still the header save result.
                        if (Id > 0 && DbltSrate.ToString() == "T")
                        {
                            Save_JoboutToStockMasterP1(ref ObjInv, "New");
                        }
                    }
                    else if (ObjInvoice.SaveFlag == "Edit")
                    {
                        ObjInvoice.OrderId__IM_OrderId = InvId;
                        if (ObjInvoice.SalesAccId__IM_SalesAccId == oGlobal.Jobout)
                        {
                            ObjInvoice.OrderId__IM_OrderId = ObjInvoice.Id__IM_Id;
                        }
                        ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                        ObjInvoice.SaveFlag = "Edit";
                        // The where condition together with the "Edit" flag makes Save update the
                        // existing header row rather than insert a new one.
                        ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                        oData = ObjInvoice;
                        Id = ObjAmiDL.Save(oData);



                        if (Id == 1)
                        {
                            Id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        }

                        cn = objCmp.ConnectForReader(0);

                        if (Id > 0)
                        {
                            // Old lines are removed and all current lines are inserted again.
                            // Under SQL comparison rules, lines whose IT_RMExtra2 is 'T' or NULL
                            // fail the != test and are kept.
                            string Query = "Delete from jobwork_transaction where IT_Id=@IT_Id"
                                + " and IT_RMExtra2 != 'T' ";

                            MySqlCommand Cmd = new MySqlCommand(Query, cn);
                            Cmd.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                            Cmd.ExecuteNonQuery();


                            // Every line is saved as "New", because its old row was just deleted.
                            // Without this, Save would look for a row that no longer exists.
                            for (int i = 0; i <= ObjInv.InvoiceItemDetail.Count - 1; i++)
                            {
                                ObjInv.InvoiceItemDetail[i].SaveFlag = "New";
                                ObjInv.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                                ObjInv.InvoiceItemDetail[i].OrderId__IT_OrderId = InvId;
                                oData = ObjInv.InvoiceItemDetail[i];
                                Id = ObjAmiDL.Save(oData);

                                if (Id == 1)
                                {
                                    Id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                                }

                            }

                        }
                        string DbltSrate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "StockSaveFlag", "T");
                        if (Id > 0 && DbltSrate.ToString() == "T")
                        {
                            // The document's old stock master entries are removed before they are
                            // written again. Saving alone would leave the old quantities counted
                            // alongside the new ones.
                            Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                            Save_JoboutToStockMasterP1(ref ObjInv, "New");
                        }
                    }
                    // Only the first document sets InvId. Its value is whatever Id ended at, which
                    // is the last item line's save result once the 1-to-InvoiceId mapping has been
                    // applied.
                    if (LstInvCount == 0)
                    {
                        InvId = Id;

                    }

                    // Runs for each document whose save gave a positive value, with the same Id as
                    // above. A save result that is not a real document Id would make the stock
                    // references look up and delete the wrong rows.
                    if (Id > 0)
                    {
                        Save_stock_referenceP1_BELSAREX(ref ObjInvoice, Id);
                    }

                }

                // A batch whose first document failed to save still returns that first result,
                // even if later documents were saved.
                return InvId;


            }
            catch (Exception ex)
            {

                // Errors are shown to the user and logged, and then swallowed. The caller gets 0,
                // the same value an empty list gives.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Saves a single document. It returns the last save result, which is the header's result
        /// when there are no item lines and otherwise the last line's. Unlike the batch method, it
        /// sets no order link and creates no stock references.
        /// </summary>
        public Int64 SaveProcess2_BELSAREX(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData oData = new AmiData();
                List<ABM6_Item.Item> _lst = new List<ABM6_Item.Item>();
                Int64 Id = 0, InvId = 0;
                // ObjInv and ObjInvoice are the same object; the cast throws if the document is
                // not a Jobwork.
                Jobwork ObjInv = (Jobwork)ObjInvoice;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);

                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);

                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    if (InvId > 0)
                    {
                        Object FindC_GetInvNo = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(FindC_GetInvNo.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = FindC_GetInvNo.ToString();
                    }
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    oData = ObjInvoice;
                    Id = ObjAmiDL.Save(oData);

                    // A result of 1 means the row was saved without an Id being returned, so the
                    // generated InvoiceId stands in for it, as in the batch method.
                    if (Id == 1)
                    {
                        Id = Convert.ToInt64(InvoiceId);
                    }

                    if (Id > 0)
                    {
                        // Lines are inserted under InvoiceId, with no order link set, and each
                        // save overwrites Id.
                        for (int i = 0; i <= ObjInv.InvoiceItemDetail.Count - 1; i++)
                        {
                            ObjInv.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjInv.InvoiceItemDetail[i].SaveFlag = "New";
                            ABM6_Item.Item _item = new ABM6_Item.Item();
                            _item.Id__IM_ItemId = Convert.ToInt64(ObjInv.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            _item.SaleRate1__IM_SRate1 = ObjInv.InvoiceItemDetail[i].Rate__IT_Rate;
                            _lst.Add(_item);
                            oData = ObjInv.InvoiceItemDetail[i];
                            Id = ObjAmiDL.Save(oData);

                            if (Id == 1)
                            {
                                Id = Convert.ToInt64(InvoiceId);
                            }

                        }

                    }

                    // Unlike the batch method, stock is written whenever the INI flag is "T", even
                    // if the header or line saves returned 0.
                    string DbltSrate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "StockSaveFlag", "T");
                    if (DbltSrate.ToString() == "T")
                    {
                        Save_JoboutToStockMasterP1(ref ObjInv, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    oData = ObjInvoice;
                    // No where condition is set here, so the update relies on whatever condition
                    // the document already carries.
                    Id = ObjAmiDL.Save(oData);

                    if (Id == 1)
                    {
                        Id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    cn = objCmp.ConnectForReader(0);

                    if (Id > 0)
                    {
                        // This delete has no IT_RMExtra2 filter, so all existing lines of the
                        // document are removed before the current lines are inserted again.
                        string Query = "Delete from jobwork_transaction where IT_Id=@IT_Id"
                            + " ";

                        MySqlCommand Cmd = new MySqlCommand(Query, cn);
                        Cmd.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        Cmd.ExecuteNonQuery();


                        for (int i = 0; i <= ObjInv.InvoiceItemDetail.Count - 1; i++)
                        {
                            ObjInv.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInv.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            oData = ObjInv.InvoiceItemDetail[i];
                            Id = ObjAmiDL.Save(oData);

                            if (Id == 1)
                            {
                                Id = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }

                        }

                    }
                    // Old stock entries are removed and then rewritten on every edit while the
                    // flag is "T", whatever the save results were.
                    string DbltSrate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "StockSaveFlag", "T");
                    if (DbltSrate.ToString() == "T")
                    {
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        Save_JoboutToStockMasterP1(ref ObjInv, "New");
                    }
                }
                return Id;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Rebuilds the stock reference rows for document Id of the invoice's prefix type, and sets
        /// the clear flag on each source row it points to. Any error is logged and rethrown, so
        /// SaveProcess1_BELSAREX's handler reports it and returns 0.
        /// </summary>
        public void Save_stock_referenceP1_BELSAREX(ref BaseInvoice ObjInvoice, Int64 Id)
        {
            try
            {
                AmiData oData = new AmiData();

                cn = objCmp.ConnectForReader(0);
                // Reads the links this document made last time, so that the source rows they point
                // at can be reopened before the links are dropped.
                String str = "select * from stock_reference where SR_Id=@SR_Id and SR_Type=@SR_Type";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                cmd.Parameters.AddWithValue("@SR_Id", Id);
                cmd.Parameters.AddWithValue("@SR_Type", ObjInvoice.Prefix__IM_Prefix);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // The reader on connection 0 is still open, and a MySQL connection allows only
                    // one open reader. The updates therefore go through connection 1.
                    cn = objCmp.ConnectForReader(1);
                    // Each previously linked source row, found by its ref Id, ref type, item and
                    // serial number, is marked not cleared ('F'). Example: if this document used
                    // item 7, serial 2 of source 40, that source row returns to 'F'.
                    str = "update  stock_reference set SR_Clear = 'F' where SR_Id=@SR_Id and SR_Type = @SR_Type"
                    + " and SR_ItemId = @SR_ItemId and SR_SrNo = @SR_SrNo";
                    MySqlCommand cmd1 = new MySqlCommand(str, cn);
                    cmd1.Parameters.AddWithValue("@SR_Id", dr["SR_refId"].ToString());
                    cmd1.Parameters.AddWithValue("@SR_Type", dr["SR_refType"].ToString());
                    cmd1.Parameters.AddWithValue("@SR_ItemId", dr["SR_ItemId"].ToString());
                    cmd1.Parameters.AddWithValue("@SR_SrNo", dr["SR_SrNo"]);
                    cmd1.ExecuteNonQuery();
                }

                cn = objCmp.ConnectForReader(0);
                // The old links are deleted only after the reopening loop. In the other order, the
                // rows naming which sources to reopen would already be gone.
                str = "Delete from stock_reference where SR_Id=@SR_Id and SR_Type=@SR_Type";
                MySqlCommand cmd2 = new MySqlCommand(str, cn);
                cmd2.Parameters.AddWithValue("@SR_Id", Id);
                cmd2.Parameters.AddWithValue("@SR_Type", ObjInvoice.Prefix__IM_Prefix);
                cmd2.ExecuteNonQuery();

                Jobwork ObjInv = (Jobwork)ObjInvoice;

                // Each summary entry both creates a new link and sets its source's clear flag
                // again, so sources no longer referenced stay at 'F'.
                for (int i = 0; i <= ObjInv.StockSummory.Count - 1; i++)
                {
                    Int64 DBId = ObjInv.StockSummory[i].RefId__SR_RefId;
                    // Only entries with a positive quantity become link rows. Entries at zero or
                    // below still update their source's clear flag in the statement after this
                    // block.
                    if (ObjInv.StockSummory[i].Mtrs__SR_Mtrs > 0)
                    {
                        // The new link takes this document's Id, machine Id and record number, so
                        // the next save finds it by SR_Id and SR_Type.
                        ObjInv.StockSummory[i].Id__SR_Id = Id;
                        ObjInv.StockSummory[i].MacId__SR_MacId = ObjInv.MacId__IM_MacId;
                        ObjInv.StockSummory[i].RecId__SR_RecId = ObjInv.RecordId__IM_RecId;
                        ObjInv.StockSummory[i].SaveFlag = "New";
                        oData = ObjInv.StockSummory[i];
                        Int64 SaveId = ObjAmiDL.Save(oData);
                        if (SaveId == 1)
                        {
                            SaveId = Convert.ToInt64(Id);
                        }
                    }

                    // The clear flag of the source row is set to the entry's own value, undoing
                    // the 'F' from above when the source is still fully used. In the example, if
                    // the entry for source 40, item 7, serial 2 carries 'T', that row goes back to
                    // 'T'.
                    str = "update stock_reference Set SR_Clear=@SR_Clear where SR_Id=@SR_Id" +
                    " and SR_Type= @SR_Type and SR_SrNo=@SR_SrNo" +
                    " and SR_ItemId=@SR_ItemId";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand Cmd = new MySqlCommand(str, cn);
                    Cmd.Parameters.AddWithValue("@SR_Clear", ObjInv.StockSummory[i].Clear__SR_Clear);
                    Cmd.Parameters.AddWithValue("@SR_Id", ObjInv.StockSummory[i].RefId__SR_RefId);
                    Cmd.Parameters.AddWithValue("@SR_Type", ObjInv.StockSummory[i].RefType__SR_RefType);
                    Cmd.Parameters.AddWithValue("@SR_SrNo", ObjInv.StockSummory[i].SrNo__SR_SRNo);
                    Cmd.Parameters.AddWithValue("@SR_ItemId", ObjInv.StockSummory[i].ItemId__SR_ItemId);
                    Cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Rethrowing hands the error to the caller's handler, so the caller can see that
                // the stock references were not finished.
                throw;
            }

        }
    }
}
