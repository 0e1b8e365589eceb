/*
 * Saves a jobwork invoice in stages: the header goes through ObjAmiDL.Save, then every item line
 * is stamped with the header id and saved, then stock master rows are posted when the company INI
 * allows it, and in one variant stock_reference rows are rebuilt. On "New" the header first gets a
 * machine id, a record id and an invoice id. On "Edit" the existing id is kept, and the stored
 * lines and stock rows are deleted and written again from the current object. The class fields
 * InvoiceId, cn and LogMessage are shared by these methods and overwritten on each call. Each step
 * runs only when the earlier result is positive, and any exception is shown, logged and ends that
 * method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
 
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;

using LorraTor;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Reference;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
 
using Weldano;


namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the invoice id when the save succeeds. A Save result other than 1 is passed
        /// through unchanged. It returns 0 when SaveFlag is neither "New" nor "Edit", or when an
        /// exception is caught.
        /// </summary>
        public long SaveProcess1_VELLAVAN(BaseInvoice ObjInvoice)
        {
            try
            {

                // ObjInvoice must be a Jobwork at runtime, or the cast throws and the catch
                // returns 0. ObjBase and ObjInvoice refer to the same object, so a header field
                // set through either one is seen through both.
                Defination.Jobwork ObjBase = (Defination.Jobwork)ObjInvoice;
                AmiData ObjD = new AmiData();
                List<Item> ObjItemList = new List<Item>();
                string RcvdItem_YN;
                // Ret starts at 0, so an unknown SaveFlag skips every save and every stock step
                // and returns 0.
                long Ret = 0;
                long No;
                long AdjustInvId = 0;

                #region new
                if (ObjInvoice.SaveFlag == "New")
                {
                    // A new header gets this machine's id, a record id for its type, and an id
                    // built from the type and that record id. InvoiceId is a class field, and the
                    // line loop below reads it back, so it has to be set before any line is saved.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (AdjustInvId > 0)
                    {
                        No = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(No.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = No.ToString();
                    }

                    // The amount in words is recomputed from BillAmt on each save, so the stored
                    // text always follows the current bill amount.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjD = ObjInvoice;
                    // A Save result of 1 is replaced by the invoice id. This lets the Ret > 0
                    // checks below and the caller work with the id itself.
                    Ret = ObjAmiDL.Save(ObjD);
                    if (Ret == 1)
                    {
                        Ret = Convert.ToInt64(InvoiceId);
                    }

                    #region T
                    if (Ret > 0)
                    {
                        // The loop runs only after the header has saved. Each line gets the header
                        // id as its parent key and is flagged "New" before it is passed to Save.
                        for (int i = 0; i < ObjBase.InvoiceItemDetail.Count; i++)
                        {
                            ObjBase.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjBase.InvoiceItemDetail[i].SaveFlag = "New";
                            Item ObjItem = new Item();
                            ObjItem.Id__IM_ItemId = Convert.ToInt64(ObjBase.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem.SaleRate1__IM_SRate1 = ObjBase.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjItemList.Add(ObjItem);
                            ObjD = ObjBase.InvoiceItemDetail[i];
                            // The loop stops at the first item that fails to save, so Ret then
                            // holds that failure. An empty item list leaves the header result in
                            // place.
                            Ret = ObjAmiDL.Save(ObjD);
                            if (Ret == 1)
                            {
                                Ret = Convert.ToInt64(InvoiceId);
                            }
                            if (Ret <= 0)
                            {
                                break;
                            }
                        }
                    }


                    // The StockSaveFlag key in the JobworkOutNew section of the company INI
                    // controls stock posting. When the key is missing the default "T" is used, so
                    // stock is posted. Only the exact text "T" turns posting on.
                    RcvdItem_YN = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "StockSaveFlag", "T");
                    if (Ret > 0 && RcvdItem_YN.ToString() == "T")
                    {
                        // The P1 stock routine gets the Jobwork by ref and is told to treat the
                        // posting as "New".
                        Save_JoboutToStockMasterP1(ref ObjBase, "New");
                    }

                    #endregion

                }
                #endregion
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // Edit keeps the existing Id, MacId and RecId. Only the header text and the
                    // rows that depend on it are rewritten.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjD = ObjInvoice;
                    Ret = ObjAmiDL.Save(ObjD);

                    if (Ret == 1)
                    {
                        Ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    // The shared cn field is replaced with a fresh reader connection, which the
                    // line delete below uses.
                    cn = objCmp.ConnectForReader(0);


                    if (Ret > 0)
                    {
                        // Lines are replaced as a whole set. Every jobwork_transaction row of this
                        // invoice is deleted, and then each current line is inserted again as
                        // "New". Lines removed from the invoice therefore disappear without any
                        // matching against the old rows. The delete runs only after the header has
                        // saved.
                        string Del = "Delete from jobwork_transaction where IT_Id=@Id ";
                        MySqlCommand cmdTP2 = new MySqlCommand(Del, cn);
                        cmdTP2.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);

                        cmdTP2.ExecuteNonQuery();


                        // This loop has no break, so Ret ends as the result for the last line.
                        // With no lines, Ret keeps the header result.
                        for (int i = 0; i < ObjBase.InvoiceItemDetail.Count; i++)
                        {
                            ObjBase.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjBase.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            ObjD = ObjBase.InvoiceItemDetail[i];
                            Ret = ObjAmiDL.Save(ObjD);
                            if (Ret == 1)
                            {
                                Ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }

                    RcvdItem_YN = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "StockSaveFlag", "T");
                    if (Ret > 0 && RcvdItem_YN.ToString() == "T")
                    {
                        // Stock master rows are cleared under the current prefix. If the invoice
                        // moved from another non-empty prefix, they are cleared under the old
                        // prefix as well. The stock is then posted again as "New", so it is
                        // rebuilt from the current lines instead of being patched.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);

                        if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                        {
                            if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                            {
                                Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                            }
                        }
                        Save_JoboutToStockMasterP1(ref ObjBase, "New");
                    }

                }
                // This runs for both New and Edit, only when Ret holds the invoice id after a
                // successful save.
                if (Ret > 0)
                {
                    // Ret, which is the invoice id at this point, is the SR_Id under which the
                    // stock_reference rows are filed.
                    Save_stock_referenceP1_VELLAVAN(ref ObjInvoice, Ret);
                }

                return Ret;

            }
            catch (Exception Ex)
            {

                // The error text names the class and method. It is shown in a message box and
                // written to the exception log, and the method returns 0. Rows written before the
                // exception are not rolled back here.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Works like SaveProcess1_VELLAVAN, but posts stock through the P2 routine and does not touch
        /// stock references. On edit it clears stock under the current prefix and, when the prefix
        /// changed, under the old one too.
        /// </summary>
        public long SaveProcess2(BaseInvoice ObjInvoice)
        {
            try
            {
                // As in SaveProcess1_VELLAVAN, a non-Jobwork argument fails this cast and the
                // method returns 0.
                Defination.Jobwork ObjBase = (Defination.Jobwork)ObjInvoice;
                AmiData ObjD = new AmiData();
                List<Item> ObjItemList = new List<Item>();
                string RcvdItem_YN;
                long Ret = 0; long No; long AdjustInvId = 0;

                #region new
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    // InvoiceId is the shared field, and each line in the loop below reads it as
                    // its parent id.
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    if (AdjustInvId > 0)
                    {
                        No = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(No.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = No.ToString();
                    }
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjD = ObjInvoice;
                    // A header result of 1 becomes the invoice id, and any other value is kept as
                    // it is.
                    Ret = ObjAmiDL.Save(ObjD);
                    if (Ret == 1)
                    {
                        Ret = Convert.ToInt64(InvoiceId);
                    }

                    #region T
                    if (Ret > 0)
                    {
                        // The loop stops at the first line whose result is not positive, leaving
                        // that result in Ret. An empty list keeps the header id.
                        for (int i = 0; i < ObjBase.InvoiceItemDetail.Count; i++)
                        {
                            ObjBase.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjBase.InvoiceItemDetail[i].SaveFlag = "New";
                            Item ObjItem = new Item();
                            ObjItem.Id__IM_ItemId = Convert.ToInt64(ObjBase.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem.SaleRate1__IM_SRate1 = ObjBase.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjItemList.Add(ObjItem);
                            ObjD = ObjBase.InvoiceItemDetail[i];
                            Ret = ObjAmiDL.Save(ObjD);

                            if (Ret == 1)
                            {
                                Ret = Convert.ToInt64(InvoiceId);
                            }
                            if (Ret <= 0)
                            {
                                break;
                            }
                        }
                    }


                    // The same INI switch as the first method applies: a missing key counts as
                    // "T", and only "T" posts stock.
                    RcvdItem_YN = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "StockSaveFlag", "T");
                    if (Ret > 0 && RcvdItem_YN.ToString() == "T")
                    {
                        // The P2 stock routine receives the BaseInvoice variable by ref, not the
                        // Jobwork cast. Both variables name the same object.
                        Save_JoboutToStockMasterP2(ref ObjInvoice, "New");
                    }

                    #endregion

                }
                #endregion
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjD = ObjInvoice;
                    Ret = ObjAmiDL.Save(ObjD);
                    if (Ret == 1)
                    {
                        Ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    // The shared cn field is reassigned before the line delete uses it.
                    cn = objCmp.ConnectForReader(0);
                    if (Ret > 0)
                    {
                        // Edit deletes every stored line of the invoice and inserts the current
                        // lines again. This loop does break on the first failed line.
                        string Del = "Delete from jobwork_transaction where IT_Id=@Id ";
                        MySqlCommand cmdTP2 = new MySqlCommand(Del, cn);
                        cmdTP2.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmdTP2.ExecuteNonQuery();
                        for (int i = 0; i < ObjBase.InvoiceItemDetail.Count; i++)
                        {
                            ObjBase.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjBase.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjD = ObjBase.InvoiceItemDetail[i];
                            Ret = ObjAmiDL.Save(ObjD);
                            if (Ret == 1)
                            {
                                Ret = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                            if (Ret <= 0)
                            {
                                break;
                            }
                        }
                    }

                    RcvdItem_YN = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "StockSaveFlag", "T");
                    if (Ret > 0 && RcvdItem_YN.ToString() == "T")
                    {
                        // The current prefix is always cleared. The old prefix is cleared only
                        // when it is non-empty and differs, and the stock is then reposted from
                        // the current object.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                        {
                            if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                            {
                                Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.OldPrefix);
                            }
                        }
                        Save_JoboutToStockMasterP2(ref ObjInvoice, "New");
                    }

                }

                // No stock_reference step runs here. The caller gets the id, a failed Save result,
                // or 0.
                return Ret;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }




        /// <summary>
        /// Rebuilds the stock_reference rows filed under Id for this invoice. For each line it also
        /// sets the clear flag on the source row it points to, and the source row is looked up with
        /// SR_Type fixed to 'P'. It returns nothing: an exception is shown and logged, and it ends
        /// the loop, so later lines are left unprocessed.
        /// </summary>
        public void Save_stock_referenceP1(ref BaseInvoice ObjInvoice, long Id)
        {
            try
            {

                AmiData ObjD = new AmiData();

                cn = objCmp.ConnectForReader(0);
                // The rows already filed under Id are deleted first, so a repeated save does not
                // leave duplicates. When OldPrefix is non-empty and differs from the current
                // prefix, @Type becomes OldPrefix in place of the current prefix. The SQL text is
                // the same in both cases.
                string Del = "Delete from stock_reference where SR_Id=@Id and SR_Type=@Type;";
                string DelType = ObjInvoice.Prefix__IM_Prefix;

                if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                {
                    if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                    {
                        Del = " Delete from stock_reference where SR_Id=@Id and SR_Type=@Type;";
                        DelType = ObjInvoice.OldPrefix;
                    }
                }


                MySqlCommand cmdDel = new MySqlCommand(Del, cn);
                cmdDel.Parameters.AddWithValue("@Id", Id);
                cmdDel.Parameters.AddWithValue("@Type", DelType);
                cmdDel.ExecuteNonQuery();

                Defination.Jobwork ObjBase = (Defination.Jobwork)ObjInvoice;

                // Each StockSummory line names a source row by RefId, SrNo and ItemId. For each
                // line, the source row is reset, the line is inserted, and then the source row
                // takes the line's Clear value.
                for (int i = 0; i < ObjBase.StockSummory.Count; i++)
                {



                    long PrvId = ObjBase.StockSummory[i].RefId__SR_RefId;

                    string uqP = "";


                    // The reset and the final update use the same match. The 'F' written here is
                    // therefore replaced by the line's Clear value once the line has been handled.
                    uqP = "update stock_reference Set SR_Clear='F' where SR_Id=@RefId and SR_Type='P' and SR_SrNo=@SrNo and SR_ItemId=@ItemId";

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmdP = new MySqlCommand(uqP, cn);
                    cmdP.Parameters.AddWithValue("@RefId", ObjBase.StockSummory[i].RefId__SR_RefId);
                    cmdP.Parameters.AddWithValue("@SrNo", ObjBase.StockSummory[i].SrNo__SR_SRNo);
                    cmdP.Parameters.AddWithValue("@ItemId", ObjBase.StockSummory[i].ItemId__SR_ItemId);
                    cmdP.ExecuteNonQuery();


                    // A line with zero or negative Mtrs is not inserted, but its source row still
                    // gets the line's Clear value below.
                    if (ObjBase.StockSummory[i].Mtrs__SR_Mtrs > 0)
                    {
                        // The line takes Id, MacId and RecId from the invoice. The SR_Id here is
                        // the key that the delete at the top of this method matches on the next
                        // save.
                        ObjBase.StockSummory[i].Id__SR_Id = Id;
                        ObjBase.StockSummory[i].MacId__SR_MacId = ObjBase.MacId__IM_MacId;
                        ObjBase.StockSummory[i].RecId__SR_RecId = ObjBase.RecordId__IM_RecId;
                        ObjBase.StockSummory[i].SaveFlag = "New";
                        ObjD = ObjBase.StockSummory[i];
                        long Ret1 = ObjAmiDL.Save(ObjD);
                        if (Ret1 == 1)
                        {
                            Ret1 = Convert.ToInt64(Id);
                        }
                    }


                    uqP = "update stock_reference Set SR_Clear=@Clear where SR_Id=@RefId and SR_Type='P' and SR_SrNo=@SrNo and SR_ItemId=@ItemId";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmdPR = new MySqlCommand(uqP, cn);
                    // Clear__SR_Clear is written exactly as the caller supplied it. This variant
                    // does not work it out from quantities.
                    cmdPR.Parameters.AddWithValue("@Clear", ObjBase.StockSummory[i].Clear__SR_Clear);
                    cmdPR.Parameters.AddWithValue("@RefId", ObjBase.StockSummory[i].RefId__SR_RefId);
                    cmdPR.Parameters.AddWithValue("@SrNo", ObjBase.StockSummory[i].SrNo__SR_SRNo);
                    cmdPR.Parameters.AddWithValue("@ItemId", ObjBase.StockSummory[i].ItemId__SR_ItemId);
                    cmdPR.ExecuteNonQuery();

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like Save_stock_referenceP1, but it finds the source row through the line's
        /// RefType and RefNo. It also works out the source row's clear flag from the metres booked
        /// against it, instead of taking the flag from the line.
        /// </summary>
        public void Save_stock_reference_P1_SOLMEREX(ref BaseInvoice ObjInvoice, long Id)
        {
            try
            {

                AmiData ObjD = new AmiData();

                cn = objCmp.ConnectForReader(0);
                string Del = "Delete from stock_reference where SR_Id=@Id and SR_Type=@Type;";
                // The same delete rule as the other variants applies: rows under OldPrefix are
                // removed when OldPrefix is set and differs, and otherwise rows under the current
                // prefix are removed.
                string DelType = ObjInvoice.Prefix__IM_Prefix;

                if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                {
                    if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                    {
                        Del = " Delete from stock_reference where SR_Id=@Id and SR_Type=@Type;";
                        DelType = ObjInvoice.OldPrefix;
                    }
                }


                MySqlCommand cmdDel = new MySqlCommand(Del, cn);
                cmdDel.Parameters.AddWithValue("@Id", Id);
                cmdDel.Parameters.AddWithValue("@Type", DelType);
                cmdDel.ExecuteNonQuery();

                Defination.Jobwork ObjBase = (Defination.Jobwork)ObjInvoice;

                for (int i = 0; i < ObjBase.StockSummory.Count; i++)
                {



                    long PrvId = ObjBase.StockSummory[i].RefId__SR_RefId;

                    string uqP = "";


                    // SR_SrNo is matched against RefNo here, while the P1 and VELLAVAN variants use
                    // SrNo.
                    uqP = "update stock_reference Set SR_Clear='F' where SR_Id=@RefId" +
                        " and SR_Type  = @RefType and SR_SrNo=@RefNo and SR_ItemId=@ItemId";

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmdP = new MySqlCommand(uqP, cn);
                    cmdP.Parameters.AddWithValue("@RefId", ObjBase.StockSummory[i].RefId__SR_RefId);
                    cmdP.Parameters.AddWithValue("@RefType", ObjBase.StockSummory[i].RefType__SR_RefType);
                    cmdP.Parameters.AddWithValue("@RefNo", ObjBase.StockSummory[i].RefNo__SR_RefNo);
                    cmdP.Parameters.AddWithValue("@ItemId", ObjBase.StockSummory[i].ItemId__SR_ItemId);
                    cmdP.ExecuteNonQuery();


                    // Lines with Mtrs of zero or less are not stored. Their source row still has
                    // its flag recomputed below.
                    if (ObjBase.StockSummory[i].Mtrs__SR_Mtrs > 0)
                    {
                        ObjBase.StockSummory[i].Id__SR_Id = Id;
                        ObjBase.StockSummory[i].MacId__SR_MacId = ObjBase.MacId__IM_MacId;
                        ObjBase.StockSummory[i].RecId__SR_RecId = ObjBase.RecordId__IM_RecId;
                        ObjBase.StockSummory[i].SaveFlag = "New";
                        ObjD = ObjBase.StockSummory[i];
                        long Ret1 = ObjAmiDL.Save(ObjD);
                        if (Ret1 == 1)
                        {
                            Ret1 = Convert.ToInt64(Id);
                        }
                    }


                    // Part A is the source row itself. Part B sums SR_Mtrs over every
                    // stock_reference row that points to that source through SR_RefType, SR_RefId
                    // and SR_RefNo for the same item, including the line inserted just above. The
                    // left join keeps A even when nothing points to it, and RcvdMtrs is then null.
                    string Qf = " select * from ( " + System.Environment.NewLine;
                    Qf = Qf + " select * from stock_reference where SR_Type = @RefType and SR_Id = @RefId and SR_SrNo =@RefNo  " + System.Environment.NewLine;
                    Qf = Qf + " and SR_ITemId = @ItemId ) A left join " + System.Environment.NewLine;
                    Qf = Qf + " (select sum(SR_Mtrs) RcvdMtrs,SR_RefType RefType,SR_RefId RefId,SR_RefNo RefNo,SR_ITemId ItemId " + System.Environment.NewLine;
                    Qf = Qf + "  from stock_reference where SR_RefType = @RefType and SR_RefId = @RefId and SR_RefNo =@RefNo  " + System.Environment.NewLine;
                    Qf = Qf + "  and SR_ITemId = @ItemId group by SR_RefType,SR_RefId,SR_ItemId,SR_RefNo ) B on A.SR_Type = B.RefType and A.SR_Id = B.RefId and A.SR_ITemId = B.ItemId and " + System.Environment.NewLine;
                    Qf = Qf + " A.SR_SrNo = B.RefNo " + System.Environment.NewLine;

                    DataTable dt = new DataTable();
                    // The query runs on the connection from ConnectForReader(2), while the updates
                    // in this loop use ConnectForReader(0).
                    cn = objCmp.ConnectForReader(2);
                    MySqlDataAdapter adp = new MySqlDataAdapter(Qf, cn);
                    adp.SelectCommand.Parameters.AddWithValue("@RefType", ObjBase.StockSummory[i].RefType__SR_RefType);
                    adp.SelectCommand.Parameters.AddWithValue("@RefId", ObjBase.StockSummory[i].RefId__SR_RefId);
                    adp.SelectCommand.Parameters.AddWithValue("@RefNo", ObjBase.StockSummory[i].RefNo__SR_RefNo);
                    adp.SelectCommand.Parameters.AddWithValue("@ItemId", ObjBase.StockSummory[i].ItemId__SR_ItemId);
                    adp.Fill(dt);

                    double RMtrs = 0.0; double PMtrs = 0.0;
                    // A line whose source row no longer matches is skipped, and the loop moves on
                    // to the next line.
                    if (dt.Rows.Count == 0)
                    {
                        continue;
                    }
                    // A null sum comes back as DBNull, whose text is empty. PMtrs therefore stays
                    // 0 when no rows point to the source.
                    if (dt.Rows[0]["RcvdMtrs"] != null && dt.Rows[0]["RcvdMtrs"].ToString() != "")
                    {
                        PMtrs = Convert.ToDouble(dt.Rows[0]["RcvdMtrs"].ToString());
                    }

                    // RMtrs is the metre quantity of the source row, and the flag below compares
                    // it with the total booked against it.
                    RMtrs = Convert.ToDouble(dt.Rows[0]["Sr_Mtrs"].ToString());
                    // Example: a source of 100 metres with pointing rows of 60 and 40 gives PMtrs
                    // 100, which is at least 100, so the flag is "T". With only the 60 row, 60 is
                    // less than 100, so the flag is "F". A source of 0 metres with nothing
                    // pointing to it gives 0 >= 0, so the flag is "T".
                    if (PMtrs >= RMtrs)
                    {
                        // The computed flag is also stored on the line object, which the caller
                        // reaches through the ref argument.
                        ObjBase.StockSummory[i].Clear__SR_Clear = "T";
                    }
                    else
                    {
                        ObjBase.StockSummory[i].Clear__SR_Clear = "F";
                    }

                    // This uses the same four-column match as the reset above, so the 'F' set
                    // earlier is overwritten by the computed flag.
                    string Uq1 = "update stock_reference Set SR_Clear=@Clear where SR_Id=@RefId" +
                        "  and SR_SrNo=@RefNo and SR_ItemId=@ItemId and SR_Type =@RefType";

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmdPRef = new MySqlCommand(Uq1, cn);
                    cmdPRef.Parameters.AddWithValue("@Clear", ObjBase.StockSummory[i].Clear__SR_Clear);
                    cmdPRef.Parameters.AddWithValue("@RefId", ObjBase.StockSummory[i].RefId__SR_RefId);
                    cmdPRef.Parameters.AddWithValue("@RefNo", ObjBase.StockSummory[i].RefNo__SR_RefNo);
                    cmdPRef.Parameters.AddWithValue("@ItemId", ObjBase.StockSummory[i].ItemId__SR_ItemId);
                    cmdPRef.Parameters.AddWithValue("@RefType", ObjBase.StockSummory[i].RefType__SR_RefType);
                    cmdPRef.ExecuteNonQuery();



                }
            }
            catch (Exception Ex)
            {
                // An exception ends the loop, and lines after the failing one are left
                // unprocessed. The error is shown and logged, and nothing is returned.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Variant used by SaveProcess1_VELLAVAN. It matches the source row by RefType and SrNo and
        /// writes the line's supplied Clear value without recomputing it.
        /// </summary>
        public void Save_stock_referenceP1_VELLAVAN(ref BaseInvoice ObjInvoice, long Id)
        {
            try
            {

                AmiData ObjD = new AmiData();



                cn = objCmp.ConnectForReader(0);
                // Rows filed under Id are deleted before they are rebuilt, under OldPrefix when it
                // is set and differs, and otherwise under the current prefix.
                string Del = "Delete from stock_reference where SR_Id=@Id and SR_Type=@Type;";
                string DelType = ObjInvoice.Prefix__IM_Prefix;

                if (ObjInvoice.OldPrefix != null && ObjInvoice.OldPrefix.ToString() != "")
                {
                    if (ObjInvoice.OldPrefix != ObjInvoice.Prefix__IM_Prefix)
                    {
                        Del = " Delete from stock_reference where SR_Id=@Id and SR_Type=@Type;";
                        DelType = ObjInvoice.OldPrefix;
                    }
                }


                MySqlCommand cmdDel = new MySqlCommand(Del, cn);
                cmdDel.Parameters.AddWithValue("@Id", Id);
                cmdDel.Parameters.AddWithValue("@Type", DelType);
                cmdDel.ExecuteNonQuery();

                Defination.Jobwork ObjBase = (Defination.Jobwork)ObjInvoice;

                // Each line resets its source row, is stored when its Mtrs is positive, and then
                // copies its Clear value onto the source row.
                for (int i = 0; i < ObjBase.StockSummory.Count; i++)
                {



                    long PrvId = ObjBase.StockSummory[i].RefId__SR_RefId;


                    string uqP = "";


                    // The reset and the final update below match the same row, so the source row
                    // ends with the line's Clear value.
                    uqP = "update stock_reference Set SR_Clear='F' where SR_Id=@RefId and SR_Type=@RefType and SR_SrNo=@SrNo and SR_ItemId=@ItemId";

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmdP = new MySqlCommand(uqP, cn);
                    cmdP.Parameters.AddWithValue("@RefId", ObjBase.StockSummory[i].RefId__SR_RefId);
                    cmdP.Parameters.AddWithValue("@RefType", ObjBase.StockSummory[i].RefType__SR_RefType);
                    cmdP.Parameters.AddWithValue("@SrNo", ObjBase.StockSummory[i].SrNo__SR_SRNo);
                    cmdP.Parameters.AddWithValue("@ItemId", ObjBase.StockSummory[i].ItemId__SR_ItemId);
                    cmdP.ExecuteNonQuery();


                    // Lines with Mtrs of zero or less are not stored, but their source row is
                    // still updated below.
                    if (ObjBase.StockSummory[i].Mtrs__SR_Mtrs > 0)
                    {
                        // Id, MacId and RecId come from the invoice, so the delete at the top
                        // finds these rows by SR_Id on the next save.
                        ObjBase.StockSummory[i].Id__SR_Id = Id;
                        ObjBase.StockSummory[i].MacId__SR_MacId = ObjBase.MacId__IM_MacId;
                        ObjBase.StockSummory[i].RecId__SR_RecId = ObjBase.RecordId__IM_RecId;
                        ObjBase.StockSummory[i].SaveFlag = "New";
                        ObjD = ObjBase.StockSummory[i];
                        long Ret1 = ObjAmiDL.Save(ObjD);
                        if (Ret1 == 1)
                        {
                            Ret1 = Convert.ToInt64(Id);
                        }
                    }


                    uqP = "update stock_reference Set SR_Clear=@Clear where SR_Id=@RefId" +
                        " and SR_Type=@RefType and SR_SrNo=@SrNo and SR_ItemId=@ItemId";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmdPR = new MySqlCommand(uqP, cn);
                    cmdPR.Parameters.AddWithValue("@Clear", ObjBase.StockSummory[i].Clear__SR_Clear);
                    cmdPR.Parameters.AddWithValue("@RefId", ObjBase.StockSummory[i].RefId__SR_RefId);
                    cmdPR.Parameters.AddWithValue("@RefType", ObjBase.StockSummory[i].RefType__SR_RefType);
                    cmdPR.Parameters.AddWithValue("@SrNo", ObjBase.StockSummory[i].SrNo__SR_SRNo);
                    cmdPR.Parameters.AddWithValue("@ItemId", ObjBase.StockSummory[i].ItemId__SR_ItemId);
                    cmdPR.ExecuteNonQuery();



                }
            }
            catch (Exception Ex)
            {
                // The error is shown and logged, and the remaining lines are not processed. The
                // calling save method still returns its own Ret.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
