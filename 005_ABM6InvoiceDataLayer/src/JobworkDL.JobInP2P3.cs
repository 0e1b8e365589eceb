/*
 * Writes job-inward invoices and their stock reference rows to MySQL through ObjAmiDL.Save and
 * through commands on the class-level connection cn. The stock reference method checks every item
 * remark first, then deletes the invoice's 'JO' stock_reference rows and writes one row per
 * comma-separated remark entry. The four SaveToJobIn methods share one flow: SaveFlag "New"
 * assigns MacId, RecId and Id, then saves the header and its lines; "Edit" saves the header again,
 * deletes its jobwork_transaction lines and saves each line again as "New". Two of them also
 * rebuild stock master rows, and one saves line images. Each returns 0 after showing and logging
 * an exception.
 */
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Rewrites the stock_reference rows of type 'JO' for this invoice. Each item's Remark4 is
        /// split on commas, and every trimmed entry becomes one row carrying the header ids, the
        /// item id and the challan id, with SrNo taken from the entry's last two characters. An
        /// item with an empty remark adds no rows. ObjInvoice must be a Jobwork, or the cast throws
        /// before anything is deleted. Every exception is logged and rethrown.
        /// </summary>
        public void Save_stock_referenceMILEVIA(ref BaseInvoice ObjInvoice, long Id)
        {
            try
            {
                AmiData oData = new AmiData();
                ABM6_Invoice.Defination.Jobwork ObjCheck = (ABM6_Invoice.Defination.Jobwork)ObjInvoice;
                // The first pass writes nothing. Every entry of every non-empty remark must pass
                // the tests below, and ChallanIds must parse as a long, or a FormatException
                // reaches the catch block. ChallanIds is tested only when at least one item has a
                // remark, so an invoice with no remarks passes whatever ChallanIds holds.
                for (int c = 0; c < ObjCheck.InvoiceItemDetail.Count; c++)
                {
                    string remark = ObjCheck.InvoiceItemDetail[c].Remark4__IT_Remark4.ToString();
                    if (remark == "")
                    {
                        continue;
                    }
                    long chkId;
                    if (!long.TryParse(ObjInvoice.ChallanId__IM_ChallanIds.ToString(), out chkId))
                    {
                        throw new FormatException("Invalid challan id: " + ObjInvoice.ChallanId__IM_ChallanIds.ToString());
                    }
                    // Split keeps empty pieces, so "AB12,,CD07" yields an empty entry that fails
                    // the length test, just as a trailing comma does.
                    foreach (string part in remark.Split(','))
                    {
                        string entry = part.Trim();
                        int chkSr;
                        if (entry.Length < 2 || !Int32.TryParse(entry.Substring(entry.Length - 2), out chkSr))
                        {
                            throw new FormatException("Invalid remark entry: " + entry);
                        }
                    }
                }
                // The connection is stored in the shared field cn. Because the delete runs before
                // any row is written, a second call for the same invoice replaces its 'JO' rows
                // instead of adding more. If no item has a remark, the old rows are still deleted
                // and none are written in their place.
                cn = objCmp.ConnectForReader();
                MySqlCommand Mysql = new MySqlCommand("delete from stock_reference where SR_Id = @SR_Id and Sr_Type = 'JO'", cn);
                Mysql.Parameters.AddWithValue("@SR_Id", ObjInvoice.Id__IM_Id);
                Mysql.ExecuteNonQuery();

                // This first instance is only a placeholder; the while loop creates a fresh
                // Stockreference at the top of each pass.
                Stockreference _ref = new Stockreference();
                ABM6_Invoice.Defination.Jobwork ObjJobwork = (ABM6_Invoice.Defination.Jobwork)ObjInvoice;


                for (int i = 0; i < ObjJobwork.InvoiceItemDetail.Count; i++)
                {
                    // NOA holds the part of the remark not yet consumed; each pass through the
                    // comma branch cuts its leading entry off.
                    string NOA = ObjJobwork.InvoiceItemDetail[i].Remark4__IT_Remark4.ToString();

                    if (NOA == "")
                    {
                        continue;
                    }
                    // fl stays true until the final, comma-free entry has been saved. A remark
                    // without commas, such as "XY05", skips the comma branch on the first pass and
                    // is saved once by the else branch with SrNo 5.
                    bool fl = true;


                    int r = 0;
                    while (fl)
                    {
                        string NOA1 = "";
                        string NOA2 = "";

                        _ref = new Stockreference();
                        if (NOA.Contains(","))
                        {

                            int par = NOA.IndexOf(",");
                            NOA1 = NOA.Substring(0, par);
                            NOA = NOA.Substring(par + 1);
                            NOA1 = NOA1.Trim();
                            // The serial number is the last two characters of each trimmed entry.
                            // For the remark "AB12, CD07", the first pass stores "AB12" with SrNo
                            // 12 and leaves " CD07" for the next pass. An entry shorter than two
                            // characters makes Substring throw. Non-digit endings make Int32.Parse
                            // throw. Entries are checked before the delete, so such remarks stop
                            // the method before any row changes.
                            NOA2 = NOA1.Substring(NOA1.Length - 2);


                            _ref.Id__SR_Id = ObjInvoice.Id__IM_Id;
                            _ref.MacId__SR_MacId = ObjInvoice.MacId__IM_MacId;
                            _ref.RecId__SR_RecId = ObjInvoice.RecordId__IM_RecId;
                            _ref.UserId__SR_UserId = ObjInvoice.UserId__IM_UserId;
                            _ref.UserId__SR_UserId = ObjInvoice.UserId__IM_UserId;
                            _ref.RefNo__SR_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                            _ref.Year__SR_Year = ObjInvoice.Year__IM_Year;
                            // Mtrs is the item's received pieces divided by its pieces, rounded to
                            // two places, for example 10 and 4 give 2.5. Every row of the same
                            // item gets the same value. Math.Round with two digits rounds a
                            // midpoint to even, so 0.125 becomes 0.12.
                            _ref.Mtrs__SR_Mtrs = Math.Round(ObjJobwork.InvoiceItemDetail[i].RcvdPcs__IT_RcvdPcs / ObjJobwork.InvoiceItemDetail[i].Pcs__IT_Pcs, 2);

                            _ref.SrNo__SR_SRNo = Int32.Parse(NOA2);

                            // ChallanIds must hold a single whole number; other text is refused
                            // by the check before the delete.
                            _ref.RefId__SR_RefId = long.Parse(ObjInvoice.ChallanId__IM_ChallanIds.ToString());

                            // AccId comes from the header's RefId, while the row's RefId holds the
                            // parsed challan id.
                            _ref.AccId__SR_AccId = ObjInvoice.RefId__IM_RefId;
                            _ref.ItemId__SR_ItemId = ObjJobwork.InvoiceItemDetail[i].ItemId__IT_ItemId;
                            _ref.Remarks__SR_Remarks = NOA1;
                            _ref.Type__SR_Type = "JO";
                            // InvNo is filled from OtherRef, while RefNo above holds the invoice
                            // number.
                            _ref.InvNo__SR_InvNo = ObjInvoice.OtherRef__IM_OtherRef.ToString();
                            _ref.SaveFlag = "New";

                            oData = _ref;
                            // Each entry is saved as soon as it is cut off, with SaveFlag "New".
                            // The id that comes back is not used in this method.
                            long SavedId = ObjAmiDL.Save(oData);
                            r = r + 1;
                        
                        }
                
                        // Loop control: while a comma remains, the loop takes the next leading
                        // entry. Otherwise the remainder is saved as the final entry and the loop
                        // stops. A trailing comma leaves an empty entry, which the check before
                        // the delete refuses.
                        if (NOA.Contains(","))
                        {
                            continue;
                        }
                        else
                        {
                            // This branch fills the same _ref created at the top of this pass,
                            // which the comma branch may already have saved. Every field the comma
                            // branch sets is set again here before the second Save.
                            _ref.Id__SR_Id = ObjInvoice.Id__IM_Id;
                            _ref.MacId__SR_MacId = ObjInvoice.MacId__IM_MacId;
                            _ref.RecId__SR_RecId = ObjInvoice.RecordId__IM_RecId;
                            _ref.UserId__SR_UserId = ObjInvoice.UserId__IM_UserId;
                            _ref.RefNo__SR_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                            _ref.Year__SR_Year = ObjInvoice.Year__IM_Year;
                            _ref.Mtrs__SR_Mtrs = Math.Round(ObjJobwork.InvoiceItemDetail[i].RcvdPcs__IT_RcvdPcs / ObjJobwork.InvoiceItemDetail[i].Pcs__IT_Pcs, 2);



                            // For the example " CD07", the remainder trims to "CD07", and
                            // Int32.Parse of "07" gives SrNo 7; the leading zero is dropped.
                            NOA1 = NOA.Trim();
                            NOA2 = NOA1.Substring(NOA1.Length - 2);
                            _ref.SrNo__SR_SRNo = Int32.Parse(NOA2);

                            _ref.RefId__SR_RefId = long.Parse(ObjInvoice.ChallanId__IM_ChallanIds.ToString());

                            _ref.AccId__SR_AccId = ObjInvoice.RefId__IM_RefId;
                            _ref.ItemId__SR_ItemId = ObjJobwork.InvoiceItemDetail[i].ItemId__IT_ItemId;
                            _ref.Remarks__SR_Remarks = NOA1;
                            _ref.Type__SR_Type = "JO";

                            _ref.InvNo__SR_InvNo = ObjInvoice.OtherRef__IM_OtherRef.ToString();
                            _ref.SaveFlag = "New";
                            oData = _ref;
                            long SavedId = ObjAmiDL.Save(oData);
                            // Clearing fl ends the while loop, and the for loop moves on to the
                            // next item.
                            fl = false;
                        }
                    }
                    
                }

               
                
            }
            catch (Exception Ex)
            {

                // Errors are logged and rethrown, so the caller (SaveToJobInDyeing) shows them and
                // knows the save failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Saves a job-inward header and its lines, then clears the referenced outward record
        /// through update_JobOut_ClearP3 when the result is positive. A SaveFlag other than "New"
        /// or "Edit" saves nothing and returns 0. The value returned comes from the last Save call,
        /// which is the final line's when lines exist, with a result of 1 replaced by the invoice
        /// id.
        /// </summary>
        public long SaveToJobInP3(BaseInvoice ObjInvoice)
        {
            try
            {

                AmiData oData = new AmiData();
                List<ABM6_Item.Item> oItem = new List<ABM6_Item.Item>();

                // SavedId is overwritten by every Save. After the line loop it holds the last
                // line's result, and the clearing test at the end reads that value.
                long SavedId = 0, oChallanId = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // RecId has to be assigned before Id, because GetId takes it. InvoiceId is a
                    // class-level member, and the line loop reads it later to tie each line to
                    // this header.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (oChallanId > 0)
                    {
                        Int64 StNumber = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(StNumber.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = StNumber.ToString();
                    }
                    // The amount in words is rebuilt from BillAmt on both the New and the Edit
                    // path, so it matches the amount being saved.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    oData = (AmiData)ObjInvoice;
                    SavedId = ObjAmiDL.Save(oData);
                    // A Save result of 1 is turned into the new id: if GetId gave 5021 and Save
                    // returned 1, SavedId becomes 5021. Other positive results pass through
                    // unchanged, and a result of 0 or less skips the line loop.
                    if (SavedId == 1)
                    {
                        SavedId = Convert.ToInt64(InvoiceId);
                    }
                    if (SavedId > 0)
                    {
                        // If ObjInvoice is not a Jobwork, this cast throws after the header has
                        // already been saved, and the catch block returns 0.
                        Jobwork ObjInvoice1 = (Jobwork)ObjInvoice;
                        for (int i = 0; i < ObjInvoice1.InvoiceItemDetail.Count; i++)
                        {
                            // Each line takes the header's id and SaveFlag "New" before its own
                            // Save.
                            ObjInvoice1.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjInvoice1.InvoiceItemDetail[i].SaveFlag = "New";
                            ABM6_Item.Item oUpdateItem = new ABM6_Item.Item();
                            oUpdateItem.Id__IM_ItemId = Convert.ToInt64(ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            oUpdateItem.SaleRate1__IM_SRate1 = ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate;
                            oItem.Add(oUpdateItem);

                            oData = ObjInvoice1.InvoiceItemDetail[i];
                            SavedId = ObjAmiDL.Save(oData);
                            if (SavedId == 1)
                            {
                                SavedId = Convert.ToInt64(InvoiceId);
                            }

                        }
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // The Edit path keeps Id__IM_Id as it arrives; MacId and RecId are not
                    // reassigned.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    oData = (AmiData)ObjInvoice;
                    SavedId = ObjAmiDL.Save(oData);
                    if (SavedId == 1)
                    {
                        SavedId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    cn = objCmp.ConnectForReader();

                    if (SavedId > 0)
                    {
                        // Every stored line of this invoice is deleted, and each line now in
                        // InvoiceItemDetail is saved again as "New". A line dropped from the list
                        // is therefore gone after the edit. The delete runs only when the header
                        // save succeeded.
                        string DelSql = "Delete from jobwork_transaction where IT_Id=@IT_Id ";

                        MySqlCommand MySqlCmd = new MySqlCommand(DelSql, cn);
                        MySqlCmd.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        MySqlCmd.ExecuteNonQuery();

                        Jobwork ObjInvoice1 = (Jobwork)ObjInvoice;
                        for (int i = 0; i < ObjInvoice1.InvoiceItemDetail.Count; i++)
                        {
                            ObjInvoice1.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInvoice1.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            oData = ObjInvoice1.InvoiceItemDetail[i];
                            SavedId = ObjAmiDL.Save(oData);
                            if (SavedId == 1)
                            {
                                SavedId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                }
                // The test reads the last Save result. When lines exist, a failing line save that
                // returns 0 skips the clearing even if the header was saved.
                if (SavedId > 0)
                {
                    update_JobOut_ClearP3(ObjInvoice.RefId__IM_RefId);
                }

                return SavedId;
            }
            catch (Exception Ex)
            {

                // The error is shown in a message box and logged, then 0 is returned. A caller
                // sees the same 0 as when SaveFlag matched neither branch.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        

       
        
        /// <summary>
        /// Same header and line flow as SaveToJobInP3. It adds an image save after each line and
        /// rebuilds the stock master rows when the company INI value StockSaveFlag under
        /// JobworkINNewProcess2 reads "T".
        /// </summary>
        public long SaveToJobInP3_DALLALIA(BaseInvoice ObjInvoice)
        {
            try
            {

                AmiData oData = new AmiData();
                List<ABM6_Item.Item> oItem = new List<ABM6_Item.Item>();

                long SavedId = 0, oChallanId = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (oChallanId > 0)
                    {
                        Int64 StNumber = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(StNumber.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = StNumber.ToString();
                    }
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    oData = (AmiData)ObjInvoice;
                    SavedId = ObjAmiDL.Save(oData);
                    if (SavedId == 1)
                    {
                        SavedId = Convert.ToInt64(InvoiceId);
                    }
                    if (SavedId > 0)
                    {
                        Jobwork ObjInvoice1 = (Jobwork)ObjInvoice;
                        for (int i = 0; i < ObjInvoice1.InvoiceItemDetail.Count; i++)
                        {
                            ObjInvoice1.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjInvoice1.InvoiceItemDetail[i].SaveFlag = "New";
                            ABM6_Item.Item oUpdateItem = new ABM6_Item.Item();
                            oUpdateItem.Id__IM_ItemId = Convert.ToInt64(ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);

                            oUpdateItem.SaleRate1__IM_SRate1 = ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate;
                            oItem.Add(oUpdateItem);

                            oData = ObjInvoice1.InvoiceItemDetail[i];
                            SavedId = ObjAmiDL.Save(oData);
                            if (SavedId == 1)
                            {
                                SavedId = Convert.ToInt64(InvoiceId);
                            }
                            // Images are saved right after each line's Save, keyed by the line's
                            // SrNo as text and the header id now in Id__IT_Id. This runs whatever
                            // that Save returned.
                            Save_ImagesJonIn(ObjInvoice1.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString(), ObjInvoice1.InvoiceItemDetail[i].Image, ObjInvoice1.InvoiceItemDetail[i].Id__IT_Id);

                        }
                    }

                    // The flag is read after all lines are saved. The stock master step also needs
                    // SavedId > 0, which by then is the last line's result.
                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNewProcess2", "StockSaveFlag", "T");
                    if (SavedId > 0 && StockSaveFlag.ToString() == "T")
                    {
                        // ObjInvoice is passed by ref, so the called method may replace it. The
                        // clearing call below reads RefId from whatever object it leaves.
                        Save_JobInToStockMasterP3_DALLALIA(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    oData = (AmiData)ObjInvoice;
                    SavedId = ObjAmiDL.Save(oData);
                    if (SavedId == 1)
                    {
                        SavedId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    // cn is opened again here so that the line delete in the Edit path has a
                    // connection.
                    cn = objCmp.ConnectForReader();

                    if (SavedId > 0)
                    {
                        string DelSql = "Delete from jobwork_transaction where IT_Id=@IT_Id ";

                        MySqlCommand MySqlCmd = new MySqlCommand(DelSql, cn);
                        MySqlCmd.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        MySqlCmd.ExecuteNonQuery();

                        Jobwork ObjInvoice1 = (Jobwork)ObjInvoice;
                        for (int i = 0; i < ObjInvoice1.InvoiceItemDetail.Count; i++)
                        {
                            ObjInvoice1.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInvoice1.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            oData = ObjInvoice1.InvoiceItemDetail[i];
                            SavedId = ObjAmiDL.Save(oData);
                            if (SavedId == 1)
                            {
                                SavedId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                            // The Edit path saves images too, once for each line saved again.
                            Save_ImagesJonIn(ObjInvoice1.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString(), ObjInvoice1.InvoiceItemDetail[i].Image, ObjInvoice1.InvoiceItemDetail[i].Id__IT_Id);

                        }
                    }

                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNewProcess2", "StockSaveFlag", "T");
                    if (SavedId > 0 && StockSaveFlag.ToString() == "T")
                    {
                        // Stock master rows are deleted under the current prefix. When OldPrefix
                        // is set, non-empty and different from the current prefix, they are also
                        // deleted under the old one, so an edit that changed the prefix leaves no
                        // rows under it. The rows are then written again with "New". The null test
                        // comes first so that ToString is never called on a null OldPrefix.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        if (ObjInvoice.OldPrefix != null)
                        {
                            if (ObjInvoice.OldPrefix.ToString() != "")
                            {
                                if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                                {
                                    Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                                }
                            }
                        }
                        Save_JobInToStockMasterP3_DALLALIA(ref ObjInvoice, "New");
                    }
                }
                // Clearing is gated on the last Save result, as in SaveToJobInP3.
                if (SavedId > 0)
                {
                    update_JobOut_ClearP3(ObjInvoice.RefId__IM_RefId);
                }

                return SavedId;
            }
            catch (Exception Ex)
            {

                // Shown, logged and turned into a return value of 0, so a failure in the image or
                // stock master step also returns 0 after the header and lines have been saved.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Same as SaveToJobInP3_DALLALIA without image saving. It clears the outward record through the
        /// P2_AMI routine.
        /// </summary>
        public long SaveToJobInP2_AMI(BaseInvoice ObjInvoice)
        {
            try
            {

                AmiData oData = new AmiData();
                List<ABM6_Item.Item> oItem = new List<ABM6_Item.Item>();

                long SavedId = 0, oChallanId = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    // Ids are assigned in the same order as in SaveToJobInP3: RecId first, then
                    // the id built from it.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (oChallanId > 0)
                    {
                        Int64 StNumber = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(StNumber.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = StNumber.ToString();
                    }
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    oData = (AmiData)ObjInvoice;
                    SavedId = ObjAmiDL.Save(oData);
                    if (SavedId == 1)
                    {
                        SavedId = Convert.ToInt64(InvoiceId);
                    }
                    if (SavedId > 0)
                    {
                        // As in the other methods, this cast runs after the header save, so a
                        // non-Jobwork invoice leaves a saved header and a return value of 0.
                        Jobwork ObjInvoice1 = (Jobwork)ObjInvoice;
                        for (int i = 0; i < ObjInvoice1.InvoiceItemDetail.Count; i++)
                        {
                            ObjInvoice1.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjInvoice1.InvoiceItemDetail[i].SaveFlag = "New";
                            ABM6_Item.Item oUpdateItem = new ABM6_Item.Item();
                            oUpdateItem.Id__IM_ItemId = Convert.ToInt64(ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            oUpdateItem.SaleRate1__IM_SRate1 = ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate;
                            oItem.Add(oUpdateItem);

                            oData = ObjInvoice1.InvoiceItemDetail[i];
                            SavedId = ObjAmiDL.Save(oData);
                            if (SavedId == 1)
                            {
                                SavedId = Convert.ToInt64(InvoiceId);
                            }

                        }
                    }

                    // On the New path, stock master rows are written only when the last Save
                    // result is positive and the flag reads "T".
                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNewProcess2", "StockSaveFlag", "T");
                    if (SavedId > 0 && StockSaveFlag.ToString() == "T")
                    {
                        Save_JobInToStockMasterP3_DALLALIA(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    oData = (AmiData)ObjInvoice;
                    SavedId = ObjAmiDL.Save(oData);
                    if (SavedId == 1)
                    {
                        SavedId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    cn = objCmp.ConnectForReader();

                    if (SavedId > 0)
                    {
                        string DelSql = "Delete from jobwork_transaction where IT_Id=@IT_Id ";

                        MySqlCommand MySqlCmd = new MySqlCommand(DelSql, cn);
                        MySqlCmd.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        MySqlCmd.ExecuteNonQuery();

                        Jobwork ObjInvoice1 = (Jobwork)ObjInvoice;
                        for (int i = 0; i < ObjInvoice1.InvoiceItemDetail.Count; i++)
                        {
                            ObjInvoice1.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInvoice1.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            oData = ObjInvoice1.InvoiceItemDetail[i];
                            SavedId = ObjAmiDL.Save(oData);
                            if (SavedId == 1)
                            {
                                SavedId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNewProcess2", "StockSaveFlag", "T");
                    if (StockSaveFlag.ToString() == "T")
                    {
                        // Rows are deleted under the current prefix and, when it differs, the old
                        // prefix before they are written again, as in SaveToJobInP3_DALLALIA.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        if (ObjInvoice.OldPrefix != null)
                        {
                            if (ObjInvoice.OldPrefix.ToString() != "")
                            {
                                if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                                {
                                    Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                                }
                            }
                        }
                        // The ref argument lets this call replace ObjInvoice before the clearing
                        // call below reads its RefId.
                        Save_JobInToStockMasterP3_DALLALIA(ref ObjInvoice, "New");
                    }
                }
                // The final test reads the last Save result, which is the final line's when lines
                // exist.
                if (SavedId > 0)
                {
                    update_JobOut_ClearP2_AMI(ObjInvoice.RefId__IM_RefId);
                }

                return SavedId;
            }
            catch (Exception Ex)
            {

                // Any exception, including one from the stock master calls, is shown, logged and
                // returned as 0.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Same header and line handling as SaveToJobInP3. There is no stock master or image step,
        /// and clearing goes through the P2_CALRIVIO routine.
        /// </summary>
        public long SaveToJobInP2_CALRIVIO(BaseInvoice ObjInvoice)
        {
            try
            {

                AmiData oData = new AmiData();
                List<ABM6_Item.Item> oItem = new List<ABM6_Item.Item>();

                long SavedId = 0, oChallanId = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    // The New path assigns ids as in SaveToJobInP3 and then saves only the header
                    // and its lines.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (oChallanId > 0)
                    {
                        Int64 StNumber = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(StNumber.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = StNumber.ToString();
                    }
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    oData = (AmiData)ObjInvoice;
                    SavedId = ObjAmiDL.Save(oData);
                    if (SavedId == 1)
                    {
                        SavedId = Convert.ToInt64(InvoiceId);
                    }
                    if (SavedId > 0)
                    {
                        Jobwork ObjInvoice1 = (Jobwork)ObjInvoice;
                        for (int i = 0; i < ObjInvoice1.InvoiceItemDetail.Count; i++)
                        {
                            // Lines are tied to the header through the class-level InvoiceId set
                            // by GetId above.
                            ObjInvoice1.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjInvoice1.InvoiceItemDetail[i].SaveFlag = "New";
                            ABM6_Item.Item oUpdateItem = new ABM6_Item.Item();
                            oUpdateItem.Id__IM_ItemId = Convert.ToInt64(ObjInvoice1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            oUpdateItem.SaleRate1__IM_SRate1 = ObjInvoice1.InvoiceItemDetail[i].Rate__IT_Rate;
                            oItem.Add(oUpdateItem);

                            oData = ObjInvoice1.InvoiceItemDetail[i];
                            SavedId = ObjAmiDL.Save(oData);
                            if (SavedId == 1)
                            {
                                SavedId = Convert.ToInt64(InvoiceId);
                            }

                        }
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    oData = (AmiData)ObjInvoice;
                    SavedId = ObjAmiDL.Save(oData);
                    if (SavedId == 1)
                    {
                        SavedId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    cn = objCmp.ConnectForReader();

                    if (SavedId > 0)
                    {
                        // The Edit path deletes every stored line of the invoice and saves the
                        // current ones again as "New".
                        string DelSql = "Delete from jobwork_transaction where IT_Id=@IT_Id ";

                        MySqlCommand MySqlCmd = new MySqlCommand(DelSql, cn);
                        MySqlCmd.Parameters.AddWithValue("@IT_Id", ObjInvoice.Id__IM_Id);
                        MySqlCmd.ExecuteNonQuery();

                        Jobwork ObjInvoice1 = (Jobwork)ObjInvoice;
                        for (int i = 0; i < ObjInvoice1.InvoiceItemDetail.Count; i++)
                        {
                            ObjInvoice1.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInvoice1.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            oData = ObjInvoice1.InvoiceItemDetail[i];
                            SavedId = ObjAmiDL.Save(oData);
                            if (SavedId == 1)
                            {
                                SavedId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                }
                // Clearing is gated on the last Save result, which is the final line's when lines
                // exist.
                if (SavedId > 0)
                {
                    update_JobOut_ClearP2_CALRIVIO(ObjInvoice.RefId__IM_RefId);
                }

                return SavedId;
            }
            catch (Exception Ex)
            {

                // Shown, logged and returned as 0, the same value as a SaveFlag that matched
                // neither branch.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

    }
}
