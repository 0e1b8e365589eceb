/*
 * Saves jobwork entries, each a master row plus its jobwork_transaction detail rows, through
 * ObjAmiDL.Save, then posts stock and recomputes IM_Cleared on a jobwork_master row. Every save
 * method takes a BaseInvoice that must be a Jobwork and branches on SaveFlag. "New" allocates a
 * record id and an id before the header and items are saved. "Edit" saves the header again,
 * deletes every detail row with that id and saves the item list again as new rows. The save
 * methods differ in what follows: image saving, stock master posting, stock reference posting and
 * which clearing routine runs. New saves also write the InvoiceId member, which is not a local.
 * The two clearing routines compare a master row's IM_GrAmt with the summed IM_GrAmt of the rows
 * whose IM_RefId points at it.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using ABM6_Invoice.Defination;
using System.Reflection;
using System.Data.OleDb;
using Item = ABM6_Item.Item;
using Weldano;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Saves a jobwork entry and an image for each item. The result is the entry id when the
        /// last Save call that ran reported 1, that call's raw value otherwise, and 0 when an
        /// exception is caught.
        /// </summary>
        public long SaveToJobInP1withImage(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objDefination = new AmiData();
                List<Item> objItem = new List<Item>();
                long res = 0;
                long Price = 0;

                // A SaveFlag other than "New" or "Edit" skips both branches, so nothing is saved
                // and res stays 0, but the clearing step at the end still runs on RefId.
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id is fetched for the entry type first because GetId needs both
                    // values. The resulting id is stored in InvoiceId and on the header before the
                    // header is saved, so the header goes out with its id already set.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = (long)GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    if (Price > 0)
                    {
                        long ChallanNo = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(ChallanNo.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = ChallanNo.ToString();
                    }

                    // The amount in words is rebuilt from BillAmt on every save, so it follows the
                    // current bill amount.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objDefination = ObjInvoice;
                    res = ObjAmiDL.Save(objDefination);

                    // A Save result of 1 is mapped to the new id, so from here a positive res
                    // carries the id. Any other positive value is kept as it is.
                    if (res == 1)
                    { res = Convert.ToInt64(InvoiceId); }

                    // Items are written only after a positive header result. Each item Save
                    // overwrites res, so the final value reflects the last item. With three items
                    // where the third Save returns 0, res ends at 0 and stock posting below is
                    // skipped, even though the header and two items were saved.
                    if (res > 0)
                    {
                        // The cast requires ObjInvoice to be a Jobwork. Any other BaseInvoice
                        // throws InvalidCastException here, after the header Save call has already
                        // run, and the catch returns 0.
                        Jobwork obj = (Jobwork)ObjInvoice;

                        for (int i = 0; i < obj.InvoiceItemDetail.Count; i++)
                        {
                            // Each detail row takes the master id as IT_Id and is marked "New"
                            // like the header.
                            obj.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            obj.InvoiceItemDetail[i].SaveFlag = "New";

                            Item objItm = new Item();
                            objItm.Id__IM_ItemId = Convert.ToInt64(obj.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItm.SaleRate1__IM_SRate1 = obj.InvoiceItemDetail[i].Rate__IT_Rate;
                            objItem.Add(objItm);
                            objDefination = obj.InvoiceItemDetail[i];
                            res = ObjAmiDL.Save(objDefination);
                            if (res == 1) { res = Convert.ToInt64(InvoiceId); }

                            // Each item's image is saved right after that item's Save call, keyed
                            // by its SrNo as text and its IT_Id, whatever that Save returned.
                            Save_ImagesProcess1JobIn(obj.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString(), obj.InvoiceItemDetail[i].Image, obj.InvoiceItemDetail[i].Id__IT_Id);
                        }
                    }
                    // If the key is missing, the INI read falls back to "T", so stock is posted
                    // for a saved entry unless a company explicitly turns it off.
                    string StockSave = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "StockSaveFlag", "T");
                    // Stock is posted only when the final res is positive, and always with mode
                    // "New". Edits delete the old stock rows first instead of passing a different
                    // mode.
                    if (res > 0 && StockSave.ToString() == "T")
                    {
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // Edit keeps the existing Id, RecId and numbers; only the amount in words is
                    // recomputed before the header is saved again.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objDefination = ObjInvoice;
                    res = ObjAmiDL.Save(objDefination);

                    if (res == 1)
                    { res = Convert.ToInt64(ObjInvoice.Id__IM_Id); }

                    cn = objCmp.ConnectForReader(0);
                    if (res > 0)
                    {
                        // All detail rows with this IT_Id are removed before the items are saved
                        // again as "New", so the item list on the object becomes the full set of
                        // detail rows. If the header result was not positive, the delete is
                        // skipped and the old rows stay.
                        string Qry = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand cmdOwner = new MySqlCommand(Qry, cn);
                        cmdOwner.ExecuteNonQuery();

                        Jobwork obj = (Jobwork)ObjInvoice;

                        for (int i = 0; i < obj.InvoiceItemDetail.Count; i++)
                        {
                            // In Edit each item takes the existing header Id, not InvoiceId, so
                            // InvoiceId keeps whatever an earlier New save left in it.
                            obj.InvoiceItemDetail[i].SaveFlag = "New";
                            obj.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            objDefination = obj.InvoiceItemDetail[i];

                            res = ObjAmiDL.Save(objDefination);
                            if (res == 1)
                            { res = Convert.ToInt64(ObjInvoice.Id__IM_Id); }
                            Save_ImagesProcess1JobIn(obj.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString(), obj.InvoiceItemDetail[i].Image, obj.InvoiceItemDetail[i].Id__IT_Id);
                        }
                    }
                    string StockSave = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "StockSaveFlag", "T");
                    if (res > 0 && StockSave.ToString() == "T")
                    {
                        // The old stock master rows for this id and prefix are deleted before
                        // posting again as "New", so an edit replaces the stock entry instead of
                        // adding a second one.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }
                }
                // A null Note3 or "T" selects update_JobOut_ClearP1; any other value selects the
                // _Mtrs variant. Both take RefId and run after New and Edit alike, even when res
                // is 0.
                if (ObjInvoice.Note3__IM_Note3 == null || ObjInvoice.Note3__IM_Note3 == "T")
                {
                    update_JobOut_ClearP1(ObjInvoice.RefId__IM_RefId);
                }
                else
                {
                    update_JobOut_ClearP1_Mtrs(ObjInvoice.RefId__IM_RefId);
                }

                return res;
            }
            catch (Exception ex)
            {
                // The log text joins the class name, the method name, the exception message and
                // its source. It is shown in a message box, which blocks until dismissed, and then
                // written to the exception log before 0 is returned.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Saves a jobwork entry without images. It posts the stock master when StockSaveFlag is
        /// "T" and a lump stock reference in either case. res follows the same rules as in
        /// SaveToJobInP1withImage.
        /// </summary>
        public long SaveToJobInProcess(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objDefination = new AmiData();
                List<Item> objItem = new List<Item>();
                long res = 0;
                long Price = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = (long)GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    if (Price > 0)
                    {
                        long ChallanNo = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(ChallanNo.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo =GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = ChallanNo.ToString();
                    }

                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objDefination = ObjInvoice;
                    res = ObjAmiDL.Save(objDefination);

                    if (res == 1)
                    { res = Convert.ToInt64(InvoiceId); }

                    if (res > 0)
                    {
                        Jobwork obj = (Jobwork)ObjInvoice;

                        for (int i = 0; i < obj.InvoiceItemDetail.Count; i++)
                        {
                            obj.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            obj.InvoiceItemDetail[i].SaveFlag = "New";

                            Item objItm = new Item();
                            objItm.Id__IM_ItemId = Convert.ToInt64(obj.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItm.SaleRate1__IM_SRate1 = obj.InvoiceItemDetail[i].Rate__IT_Rate;
                            objItem.Add(objItm);
                            objDefination = obj.InvoiceItemDetail[i];
                            res = ObjAmiDL.Save(objDefination);
                            if (res == 1) { res = Convert.ToInt64(InvoiceId); }
                        }
                    }
                    // As above, a missing StockSaveFlag key reads as "T". Stock master posting
                    // also needs a positive final res.
                    string StockSave = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "StockSaveFlag", "T");
                    if (res > 0 && StockSave.ToString() == "T")
                    {
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }
                    if (res > 0)
                    {
                        // The lump stock reference is posted on any positive res, whatever
                        // StockSaveFlag says, so turning the flag off still writes the reference.
                        Save_JobworkToStockRefernce_lump(ref ObjInvoice, "New");
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objDefination = ObjInvoice;
                    res = ObjAmiDL.Save(objDefination);

                    if (res == 1)
                    { res = Convert.ToInt64(ObjInvoice.Id__IM_Id); }

                    cn = objCmp.ConnectForReader(0);
                    if (res > 0)
                    {
                        string Qry = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand cmdOwner = new MySqlCommand(Qry, cn);
                        cmdOwner.ExecuteNonQuery();

                        Jobwork obj = (Jobwork)ObjInvoice;

                        for (int i = 0; i < obj.InvoiceItemDetail.Count; i++)
                        {
                            obj.InvoiceItemDetail[i].SaveFlag = "New";
                            obj.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            objDefination = obj.InvoiceItemDetail[i];

                            res = ObjAmiDL.Save(objDefination);
                            if (res == 1)
                            { res = Convert.ToInt64(ObjInvoice.Id__IM_Id); }
                        }
                    }
                    string StockSave = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "StockSaveFlag", "T");
                    if (res > 0 && StockSave.ToString() == "T")
                    {
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }
                    if (res > 0)
                    {
                        // On edit, the existing "JI" lump reference rows for this id are deleted
                        // before the reference is posted again as "New", mirroring the stock
                        // master replacement above.
                        Delete_Fromstock_Reference_Lumb(ObjInvoice.Id__IM_Id,"JI");
                        Save_JobworkToStockRefernce_lump(ref ObjInvoice, "New");
                    }
                }
                // Clearing here always calls update_JobOut_ClearProcess on RefId, with no Note3
                // check, and runs even when res is 0.
                update_JobOut_ClearProcess(ObjInvoice.RefId__IM_RefId);
                return res;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Follows the save flow of SaveToJobInProcess but with its own stock reference and
        /// clearing calls. Stock master posting depends only on StockSaveFlag.
        /// </summary>
        public long SaveToJobInProcess_VELLAVAN(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objDefination = new AmiData();
                List<Item> objItem = new List<Item>();
                long res = 0;
                long Price = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = (long)GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    if (Price > 0)
                    {
                        long ChallanNo = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(ChallanNo.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = ChallanNo.ToString();
                    }

                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objDefination = ObjInvoice;
                    res = ObjAmiDL.Save(objDefination);

                    if (res == 1)
                    { res = Convert.ToInt64(InvoiceId); }

                    if (res > 0)
                    {
                        Jobwork obj = (Jobwork)ObjInvoice;

                        for (int i = 0; i < obj.InvoiceItemDetail.Count; i++)
                        {
                            obj.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            obj.InvoiceItemDetail[i].SaveFlag = "New";

                            Item objItm = new Item();
                            objItm.Id__IM_ItemId = Convert.ToInt64(obj.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItm.SaleRate1__IM_SRate1 = obj.InvoiceItemDetail[i].Rate__IT_Rate;
                            objItem.Add(objItm);
                            objDefination = obj.InvoiceItemDetail[i];
                            res = ObjAmiDL.Save(objDefination);
                            if (res == 1) { res = Convert.ToInt64(InvoiceId); }
                        }
                    }
                    string StockSave = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "StockSaveFlag", "T");
                    // Unlike the other methods, this check does not look at res. With the flag at
                    // "T", the stock master is posted even when the header or last item Save
                    // returned 0.
                    if (StockSave.ToString() == "T")
                    {
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objDefination = ObjInvoice;
                    res = ObjAmiDL.Save(objDefination);

                    if (res == 1)
                    { res = Convert.ToInt64(ObjInvoice.Id__IM_Id); }

                    cn = objCmp.ConnectForReader(0);
                    if (res > 0)
                    {
                        string Qry = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand cmdOwner = new MySqlCommand(Qry, cn);
                        cmdOwner.ExecuteNonQuery();

                        Jobwork obj = (Jobwork)ObjInvoice;

                        for (int i = 0; i < obj.InvoiceItemDetail.Count; i++)
                        {
                            obj.InvoiceItemDetail[i].SaveFlag = "New";
                            obj.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            objDefination = obj.InvoiceItemDetail[i];

                            res = ObjAmiDL.Save(objDefination);
                            if (res == 1)
                            { res = Convert.ToInt64(ObjInvoice.Id__IM_Id); }
                        }
                    }
                    string StockSave = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "StockSaveFlag", "T");
                    // Again no res check: the old stock master rows are deleted and posted again
                    // whenever the flag is "T".
                    if (StockSave.ToString() == "T")
                    {
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }
                }
                // The stock reference call runs after either branch with no res check and gets the
                // header id plus 0 as its third argument. For a SaveFlag other than New or Edit,
                // the id is whatever the caller put on the object.
                Save_JobIN_StockReference_VELLAVAN(ref ObjInvoice, ObjInvoice.Id__IM_Id, 0);
                // Uses the _VELLAVAN clearing rule for the referenced outward job.
                update_JobOut_ClearProcess_VELLAVAN(ObjInvoice.RefId__IM_RefId);
                return res;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Saves a job order entry and its detail rows with no stock posting and no images. It ends
        /// by calling update_ClearJobOutProcess1_FromDuptta_Quavalia on the entry's own Id rather
        /// than on RefId. res follows the same rules as in the other save methods.
        /// </summary>
        public long SaveToJobOrderP2(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objDefination = new AmiData();
                List<Item> objItem = new List<Item>();
                long res = 0;
                long Price = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = (long)GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    if (Price > 0)
                    {
                        long ChallanNo = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(ChallanNo.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = ChallanNo.ToString();
                    }

                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objDefination = ObjInvoice;
                    res = ObjAmiDL.Save(objDefination);

                    if (res == 1)
                    { res = Convert.ToInt64(InvoiceId); }

                    if (res > 0)
                    {
                        Jobwork obj = (Jobwork)ObjInvoice;

                        for (int i = 0; i < obj.InvoiceItemDetail.Count; i++)
                        {
                            obj.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            obj.InvoiceItemDetail[i].SaveFlag = "New";

                            Item objItm = new Item();
                            objItm.Id__IM_ItemId = Convert.ToInt64(obj.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItm.SaleRate1__IM_SRate1 = obj.InvoiceItemDetail[i].Rate__IT_Rate;
                            objItem.Add(objItm);
                            objDefination = obj.InvoiceItemDetail[i];
                            res = ObjAmiDL.Save(objDefination);
                            if (res == 1) { res = Convert.ToInt64(InvoiceId); }
                        }
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    objDefination = ObjInvoice;
                    res = ObjAmiDL.Save(objDefination);

                    if (res == 1)
                    { res = Convert.ToInt64(ObjInvoice.Id__IM_Id); }

                    cn = objCmp.ConnectForReader(0);
                    if (res > 0)
                    {
                        // The "Delete" mode call runs while this entry's old detail rows are still
                        // in jobwork_transaction. The call with an empty mode at the end runs
                        // after the new rows are saved, so the two calls bracket the replacement.
                        update_ClearJobOutProcess1_FromDuptta_Quavalia(ObjInvoice.Id__IM_Id, "Delete");
                        string Qry = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        cn = objCmp.ConnectForReader(0);
                        MySqlCommand cmdOwner = new MySqlCommand(Qry, cn);
                        cmdOwner.ExecuteNonQuery();

                        Jobwork obj = (Jobwork)ObjInvoice;

                        for (int i = 0; i < obj.InvoiceItemDetail.Count; i++)
                        {
                            obj.InvoiceItemDetail[i].SaveFlag = "New";
                            obj.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            objDefination = obj.InvoiceItemDetail[i];

                            res = ObjAmiDL.Save(objDefination);
                            if (res == 1)
                            { res = Convert.ToInt64(ObjInvoice.Id__IM_Id); }
                        }
                    }
                }

                // Runs after New, Edit or any other SaveFlag, with an empty mode string, whether
                // or not res is positive.
                update_ClearJobOutProcess1_FromDuptta_Quavalia(ObjInvoice.Id__IM_Id, "");
                return res;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Sets IM_Cleared on the jobwork_master row whose IM_Id is RefId. It becomes 'T' once the
        /// summed IM_GrAmt of the rows whose IM_RefId equals RefId reaches that row's own IM_GrAmt,
        /// and 'F' otherwise. Errors are shown and logged; nothing is returned.
        /// </summary>
        public void update_JobOut_ClearP1_MST(long RefId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Qry = "";
                Qry = "select * from ( ";
                // Subquery A yields the referenced row's IM_GrAmt, and subquery B sums IM_GrAmt
                // over the rows pointing at it. B has no GROUP BY, so it gives one aggregate row.
                // When nothing points at RefId, its sum and IM_RefId are null, and the left join
                // keeps A with a null RcvdPcs.
                Qry = Qry + "  select IM_GrAmt,IM_Id from jobwork_master where IM_Id = " + RefId + " ) A left join ";
                Qry = Qry + " (select sum(IM_GrAmt) RcvdPcs,IM_RefId from jobwork_master where IM_RefId =" + RefId + ") B on ";
                Qry = Qry + " A.IM_Id = B.IM_RefId";

                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                // The loop runs once per master row with IM_Id equal to RefId. When there is none,
                // nothing is updated and IM_Cleared keeps its old value.
                while (dr.Read())
                {
                    double RefIdPcs = Convert.ToDouble(dr["IM_GrAmt"].ToString());
                    double RcvdPcs = 0;

                    // A null sum reads as an empty string, so when no rows refer to RefId, RcvdPcs
                    // stays 0.
                    if (dr["RcvdPcs"] != null && dr["RcvdPcs"].ToString() != "")
                    {
                        RcvdPcs = Convert.ToDouble(dr["RcvdPcs"].ToString());
                    }
                    // Example: a referenced IM_GrAmt of 100 with referring rows of 60 and 30 sums
                    // to 90, giving 'F'. A further row of 10 brings the sum to 100, giving 'T'.
                    // With no referring rows the result is 'F' unless IM_GrAmt is 0 or less.
                    if (RcvdPcs >= RefIdPcs)
                    {
                        Qry = "Update  jobwork_master set IM_Cleared ='T' where IM_Id = " + RefId + " ";
                    }
                    else
                    {
                        Qry = "Update  jobwork_master set IM_Cleared ='F' where IM_Id = " + RefId + " ";
                    }
                    // The update command is built on the value of ConnectForReader(1), while the
                    // reader opened on the ConnectForReader(0) value is still open inside the
                    // loop.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmdOwner = new MySqlCommand(Qry, cn);
                    cmdOwner.ExecuteNonQuery();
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
        /// Runs the same query, comparison and update as update_JobOut_ClearP1_MST, so both set
        /// IM_Cleared the same way for a given RefId.
        /// </summary>
        public void update_JobOut_ClearP1_SOLMEREX(long RefId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Qry = "";
                Qry = "select * from ( ";
                Qry = Qry + "  select IM_GrAmt,IM_Id from jobwork_master where IM_Id = " + RefId + " ) A left join ";
                Qry = Qry + " (select sum(IM_GrAmt) RcvdPcs,IM_RefId from jobwork_master where IM_RefId =" + RefId + ") B on ";
                Qry = Qry + " A.IM_Id = B.IM_RefId";

                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    double RefIdPcs = Convert.ToDouble(dr["IM_GrAmt"].ToString());
                    double RcvdPcs = 0;

                    if (dr["RcvdPcs"] != null && dr["RcvdPcs"].ToString() != "")
                    {
                        RcvdPcs = Convert.ToDouble(dr["RcvdPcs"].ToString());
                    }
                    if (RcvdPcs >= RefIdPcs)
                    {
                        Qry = "Update  jobwork_master set IM_Cleared ='T' where IM_Id = " + RefId + " ";
                    }
                    else
                    {
                        Qry = "Update  jobwork_master set IM_Cleared ='F' where IM_Id = " + RefId + " ";
                    }
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmdOwner = new MySqlCommand(Qry, cn);
                    cmdOwner.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
