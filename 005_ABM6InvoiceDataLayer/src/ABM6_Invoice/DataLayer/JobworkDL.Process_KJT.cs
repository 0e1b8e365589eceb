/*
 * Saves, deletes and reads jobwork process documents, each stored as one master row in
 * jobwork_master plus detail rows in jobwork_transaction, and keeps the IM_Paid flag of the
 * purchase_master rows those details reference in step. SaveProcessJobwork_KJT writes the master
 * and then each detail through ObjAmiDL.Save, and finally sets IM_Paid for every purchase id the
 * details reference. On edit and delete, Clear_AgainPurchae first resets the flags of the old
 * references while the old detail rows still exist. Read_JobOut_Process loads the master and then
 * calls Read_Transaction_For_JobOutProcess to append its details. Every method reassigns the
 * shared field cn from objCmp.ConnectForReader before running commands, and most handlers show and
 * log the error, then return 0 or null.
 */
using System;
using System.Reflection;
using Weldano;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;
using LorraTor;
using ABM6_Challan;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the master id when the saves succeed, or 0 if any exception is caught. A failure
        /// after the master save does not undo rows already written. The returned value comes from
        /// the last Save call made, which is the last detail's save or the master's when there are
        /// no details.
        /// </summary>
        public long SaveProcessJobwork_KJT(BaseInvoice ObjInvoice, long EditRefId)
        {
            try
            {
                // Collects the IT_RefId of every saved detail as a comma-separated list, later
                // used inside an SQL IN (...) clause.
                string OldRefId = "";
                AmiData ObjSave = new AmiData();

                List<ABM6_Item.Item> items = new List<ABM6_Item.Item>();
                long Result = 0; long IT_RefId = 0;


                // SaveFlag picks the branch: "New" inserts a fresh document, "Edit" rewrites an
                // existing one, and any other value skips both, so only the paid-flag step runs on
                // an empty list.
                if (ObjInvoice.SaveFlag == "New")
                {
                    // A new master gets its machine id, a record id for its type, and an id built
                    // from the type and record id. That id is kept in the InvoiceId field and
                    // reused for every detail row below.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    // Used to Generate Voucher no
                    if (IT_RefId > 0)
                    {
                        long InvNo = GetInvNoTypeWise(ObjInvoice.Prefix__IM_Prefix, "", "", "");
                        ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(InvNo.ToString());
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = GetInvoiceNumber(ObjInvoice.InvNo__IM_InvNo);
                        ObjInvoice.ChallanNo__IM_ChallanNo = InvNo.ToString();
                    }

                    // The amount-in-words text is regenerated from BillAmt on every save, so edits
                    // to the bill amount are reflected in it.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    ObjSave = ObjInvoice;
                    // Save returning 1 is treated as success and replaced by the new id, so
                    // callers receive the id. Any other value passes through unchanged and, if not
                    // positive, skips the detail loop.
                    Result = ObjAmiDL.Save(ObjSave);
                    if (Result == 1)
                    {
                        Result = Convert.ToInt64(InvoiceId);
                    }

                    if (Result > 0)
                    {


                        // ObjInvoice must really be a Jobwork; otherwise the cast throws, the
                        // handler returns 0, and the master saved just above stays in place.
                        Jobwork obj__1 = (Jobwork)ObjInvoice;
                        for (int i = 0; i < obj__1.InvoiceItemDetail.Count; i++)
                        {

                            // Linking each detail to the master through IT_Id is what later lets
                            // Clear_AgainPurchae, the delete, and the readers find these rows.
                            obj__1.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            // Forcing "New" makes the save insert each detail rather than update
                            // one.
                            obj__1.InvoiceItemDetail[i].SaveFlag = "New";
                            ABM6_Item.Item item = new ABM6_Item.Item();
                            item.Id__IM_ItemId = Convert.ToInt64(obj__1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            item.SaleRate1__IM_SRate1 = obj__1.InvoiceItemDetail[i].Rate__IT_Rate;
                            items.Add(item);


                            ObjSave = obj__1.InvoiceItemDetail[i];
                            // Result is overwritten on each pass, so the final value reflects the
                            // last detail saved, mapped to the id when Save returned 1.
                            Result = ObjAmiDL.Save(ObjSave);
                            if (Result == 1)
                            {
                                Result = Convert.ToInt64(InvoiceId);
                            }
                            // Each ref id is appended with a trailing comma, including repeats,
                            // which an IN clause tolerates.
                            OldRefId = OldRefId + obj__1.InvoiceItemDetail[i].RefId__IT_refId.ToString() + ",";
                        }
                        if (OldRefId.Length > 0)
                        {
                            // Drops the final comma, e.g. refs 12 and 15 give "12,15," and then
                            // "12,15".
                            OldRefId = OldRefId.Substring(0, OldRefId.Length - 1);
                        }
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // Editing keeps the existing id, record id and numbers; only the amount in
                    // words is recomputed before the master is rewritten.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    //SaveBaseChallan
                    ObjSave = ObjInvoice;
                    Result = ObjAmiDL.Save(ObjSave);
                    if (Result == 1)
                    {
                        Result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    // The connection is opened before the success check, because the reset and
                    // delete below run on cn.
                    cn = objCmp.ConnectForReader(0);
                    if (Result > 0)
                    {
                        // This must come before the delete: it resets IM_Paid to 'F' through a
                        // subquery on jobwork_transaction, so it only finds the old references
                        // while the old detail rows still exist.
                        Clear_AgainPurchae(ObjInvoice.Id__IM_Id.ToString(), "Edit");
                        // All old detail rows of this master are removed, so the loop below
                        // rebuilds the full detail set from what is now in memory.
                        string SQL = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySqlCommand cmdOld = new MySqlCommand(SQL, cn);
                        cmdOld.ExecuteNonQuery();



                        Jobwork obj__1 = (Jobwork)ObjInvoice;
                        // Every current detail is inserted as new under the existing master id, so
                        // details dropped in the edit simply disappear.
                        for (int i = 0; i < obj__1.InvoiceItemDetail.Count; i++)
                        {
                            obj__1.InvoiceItemDetail[i].SaveFlag = "New";
                            obj__1.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjSave = obj__1.InvoiceItemDetail[i];
                            Result = ObjAmiDL.Save(ObjSave);
                            if (Result == 1)
                            {
                                Result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                            // Only the new set of references is collected, so the paid update
                            // below marks just those; references removed by the edit stay at 'F'
                            // from the reset above.
                            OldRefId = OldRefId + obj__1.InvoiceItemDetail[i].RefId__IT_refId.ToString() + ",";
                        }
                        if (OldRefId.Length > 0)
                        {
                            OldRefId = OldRefId.Substring(0, OldRefId.Length - 1);
                        }
                    }
                }



                // A fresh connection is taken here for the paid-flag update, shared by both
                // branches.
                cn = objCmp.ConnectForReader(2);

                string strQuery = "";


                //Set Is_Paid Flag
                string Flag = "F";
                // IM_Paid on the referenced purchases mirrors the master's Cleared value: 'T' only
                // when Cleared is exactly "T", otherwise 'F'.
                if (ObjInvoice.Cleared__IM_Cleared == "T")
                {
                    Flag = "T";
                }
                // With OldRefId "12,15" this becomes update purchase_master set IM_Paid = 'F'
                // where IM_Id in (12,15) when the master is not cleared.
                strQuery = " update purchase_master set IM_Paid = '" + Flag + "'  where IM_Id in ";
                strQuery = strQuery + " (" + OldRefId + ")";

                MySqlCommand cmd;

                cmd = new MySqlCommand(strQuery, cn);
                // The command runs only when at least one reference was collected, because an
                // empty list would give "in ()", which MySQL rejects.
                if (OldRefId.Length > 0)
                {
                    cmd.ExecuteNonQuery();
                }

                return Result;
            }
            catch (Exception Ex)
            {
                // Any failure is shown in a message box, written to the exception log with class
                // and method name, and reported to the caller as 0.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// RefIds means different things by mode: with "New" it is a list of purchase_master ids to
        /// mark paid 'T'. With any other value it is a list of jobwork master ids whose detail
        /// references are reset to 'F'. This method has no handler of its own, so exceptions reach
        /// the caller.
        /// </summary>
        public void Clear_AgainPurchae(string RefIds, string SaveFlag)
        {
            cn = objCmp.ConnectForReader(0);

            string str = "";
            if (SaveFlag =="New")
            {
                // Marks the given purchases as paid directly by their own ids.
                str = " update purchase_master set IM_Paid = 'T'  where IM_Id in ";
                str = str + " (" + RefIds + ")";
            }
            else
            {
                // Any flag other than "New", such as "Edit" or "Delete", takes this branch and
                // finds the purchases through the IT_RefId of the jobwork's current detail rows.
                str = " update purchase_master set IM_Paid = 'F'  where IM_Id in ";
                str = str + " (select IT_RefId  from jobwork_transaction where IT_Id in (" + RefIds + "))";
            }
            MySqlCommand cmd = new MySqlCommand(str, cn);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Returns the rate stored on a past jobwork detail for the given prefix, optionally
        /// narrowed to one item and one customer, or 0 when nothing matches or an error occurs.
        /// </summary>
        public double Get_Rate(long ItemId, long CustId, string Prefix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                double PendingTotalAmt = 0;
                String str1 = "select JT.IT_Rate Rate from jobwork_master JM, jobwork_transaction JT where JM.IM_ID = JT.IT_ID AND JM.IM_Prefix = @Prefix ";
                // An ItemId or CustId of zero or below drops that filter, so the rate may come
                // from any item or any customer under the prefix.
                if (ItemId > 0)
                {
                    str1 += "  AND JT.IT_ItemId = " + ItemId + " ";
                }
                if (CustId > 0)
                {
                    str1 += "  AND JM.IM_CustId = " + CustId + " ";
                }
                MySqlCommand cmd1 = new MySqlCommand(str1, cn);
                cmd1.Parameters.AddWithValue("@Prefix", Prefix);
                MySqlDataReader dr = cmd1.ExecuteReader();
                // Each row overwrites the previous value, so the rate returned is that of the last
                // row read. With no ORDER BY, which row comes last is left to the server.
                while (dr.Read())
                {
                    PendingTotalAmt = double.Parse(dr["Rate"].ToString());
                }
                dr.Close();
                return PendingTotalAmt;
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
        /// Removes a jobwork document and returns 1, or 0 if an exception is caught.
        /// </summary>
        public int Delete_Process_KJT(long RefId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // Runs before the deletes because the reset finds the referenced purchases through
                // this jobwork's detail rows, which must still exist; afterwards those purchases
                // show IM_Paid 'F'.
                Clear_AgainPurchae(RefId.ToString(), "Delete");
                //Delete Process from Jobwork Master
                string SqlQuery = "";
                // Both deletes are sent as two statements in one command text, separated by
                // semicolons.
                SqlQuery = "   delete from jobwork_master where IM_Id = " + RefId +" ; " + Environment.NewLine;
                SqlQuery = SqlQuery + "  delete from jobwork_transaction  where IT_Id = " + RefId + " ; ";
                MySqlCommand cmd = new MySqlCommand(SqlQuery, cn);
                cmd.ExecuteNonQuery();
                return 1;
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
        /// Builds a Jobwork from its master row and detail rows. If no master row matches, the
        /// object keeps its defaults but details are still read. Null is returned only when an
        /// exception is caught here.
        /// </summary>
        public Jobwork Read_JobOut_Process(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";



                Jobwork ObjInvoice = new Jobwork();

                // The inner join to account_master supplies the worker name, so a master whose
                // IM_CustId has no account row is not found.
                strQuery = " select IM.*,AM.AM_AccName WorkerName from  jobwork_master IM,account_master AM where AM.AM_AccId = IM.IM_CustId";
                strQuery = strQuery + " and IM.IM_Id = " + Id;
                MySqlCommand cmd = new MySqlCommand(strQuery, cn);

                MySqlDataReader dr = cmd.ExecuteReader();
                // At most one row is expected for an id. If several came back, the last one's
                // values would win.
                while (dr.Read())
                {
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ObjInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ObjInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ObjInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    ObjInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    ObjInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ObjInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Optional date columns are converted only when they hold a non-empty value,
                    // so a NULL date leaves the property at its default instead of throwing.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        ObjInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    ObjInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    ObjInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        ObjInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    ObjInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        ObjInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    ObjInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    ObjInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // Unlike the dates, these numeric columns are parsed without a check, so a
                    // NULL value throws and the handler returns null.
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    ObjInvoice.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    ObjInvoice.CustName = dr["WorkerName"].ToString();

                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    {
                        ObjInvoice.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    }
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                    {
                        ObjInvoice.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                    ObjInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());
                    ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dr["IM_Chrg3Amt"].ToString());
                    ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dr["IM_Chrg4Amt"].ToString());
                    ObjInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dr["IM_Chrg5Amt"].ToString());
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dr["IM_AgentCommPer"].ToString());
                    ObjInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());

                    // An empty or NULL Note3 is stored as "0", so readers of this field always get
                    // a value.
                    if (dr["IM_Note3"] != null && dr["IM_Note3"].ToString() != "")
                    {
                        ObjInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    }
                    else
                    {
                        ObjInvoice.Note3__IM_Note3 = "0";
                    }
                    ObjInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                }
                dr.Close();


                // Details are appended to the same object's InvoiceItemDetail list. That method
                // catches its own errors, so a failure there can still return a master with
                // partial or no details.
                Read_Transaction_For_JobOutProcess(Id, ref ObjInvoice);
                return ObjInvoice;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        /// <summary>
        /// Appends one JobworkTransaction to ObjInvoice.InvoiceItemDetail for each detail row of
        /// the given master, along with a received total per row. Errors are shown and logged but
        /// not reported to the caller.
        /// </summary>
        public void Read_Transaction_For_JobOutProcess(long Id, ref Jobwork ObjInvoice)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";

                // Subquery A holds this master's detail rows, with item names taken from
                // account_master by IT_ItemId. The outer IFNULL turns a missing match in B into 0.
                strQuery = " select A.*,IFNULL(B.RcvdMtrs ,0) RcvdMtrs  from (  select IT.*,I.AM_AccName ItemName  ";

                strQuery += " from jobwork_transaction  IT,account_master I";
                strQuery += " where IT.IT_ItemId = I.AM_AccId ";
                strQuery = strQuery + " and  IT.IT_Id  =" + Id + "  ";
                strQuery += " ) A Left Join ";
                // B sums IT_Mtrs over all jobwork_transaction rows, across every master, grouped
                // by IT_RefId. For example, rows with ref 40 holding 10 and 15 metres give
                // RcvdMtrs 25 for each detail that references 40.
                strQuery += " ( select SUM(IT_Mtrs) RcvdMtrs,IT_RefId from jobwork_transaction GROUP BY IT_RefId) B ON A.IT_RefId = B.IT_RefId ";


                MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction TransactionItem = new JobworkTransaction();
                    TransactionItem.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    TransactionItem.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    TransactionItem.ItemName = dr["ItemName"].ToString();
                    TransactionItem.SrNo__IT_SrNo = int.Parse(dr["IT_SrNo"].ToString());
                    TransactionItem.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    TransactionItem.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    // The summed metres from B, not a piece count, are what fills RcvdPcs here.
                    TransactionItem.RcvdPcs = Convert.ToDouble(dr["RcvdMtrs"].ToString());
                    TransactionItem.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    TransactionItem.Cleared__IT_Cleared = dr["IT_Cleared"].ToString();
                    TransactionItem.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    TransactionItem.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    TransactionItem.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    TransactionItem.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    TransactionItem.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    TransactionItem.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    TransactionItem.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    TransactionItem.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    TransactionItem.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    TransactionItem.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    TransactionItem.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    TransactionItem.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    TransactionItem.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    TransactionItem.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    TransactionItem.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    TransactionItem.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    TransactionItem.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    TransactionItem.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    TransactionItem.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    TransactionItem.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    // IT_RefId links the detail back to the purchase whose paid flag the save and
                    // delete paths maintain.
                    TransactionItem.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    TransactionItem.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    TransactionItem.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    TransactionItem.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    TransactionItem.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    TransactionItem.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    TransactionItem.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    TransactionItem.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    TransactionItem.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    TransactionItem.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    TransactionItem.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    TransactionItem.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    TransactionItem.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    TransactionItem.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    TransactionItem.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    TransactionItem.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    TransactionItem.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    {
                        TransactionItem.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString());
                    }
                    // Flag is parsed only when the column is non-empty, so a NULL flag leaves the
                    // default in place.
                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    {
                        TransactionItem.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }
                    TransactionItem.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                    TransactionItem.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                    TransactionItem.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                    TransactionItem.SortedPcs__IT_SortedPcs = Convert.ToDouble(dr["IT_SortedPcs"].ToString());
                    // IT_RefSrNo is parsed unchecked, so a NULL there throws and ends the read
                    // with the rows added so far.
                    TransactionItem.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());
                    ObjInvoice.InvoiceItemDetail.Add(TransactionItem);
                }
                dr.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns a light list of detail rows for one master, holding id, item, serial, metres,
        /// remark and cleared flags. The list is empty when no row qualifies and null on error.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_For_JobOut_Pcs_BELSAREX(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";
                List<JobworkTransaction> ObjTransaction = new List<JobworkTransaction>();
                strQuery += " select IT.*,I.IM_ItemName ItemName  ";
                strQuery += " from jobwork_transaction IT,items I ";
                // Only details with IT_RefId 0 and IT_RMExtra1 'M' are returned, with item names
                // taken from the items table instead of account_master.
                strQuery += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RefId = 0 and IT_RMExtra1 = 'M'";
                // Ordering by IT_SrNo keeps the list in entry order for the caller.
                strQuery = strQuery + " and  IT_Id  =" + Id + " order by IT.IT_SrNo; ";

                MySqlCommand cmd = new MySqlCommand(strQuery, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    JobworkTransaction TransactionItem = new JobworkTransaction();
                    TransactionItem.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    TransactionItem.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    TransactionItem.ItemName = dr["ItemName"].ToString();
                    TransactionItem.SrNo__IT_SrNo = int.Parse(dr["IT_SrNo"].ToString());
                    TransactionItem.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    TransactionItem.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    TransactionItem.Cleared__IT_Cleared = dr["IT_Cleared"].ToString();
                    TransactionItem.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    ObjTransaction.Add(TransactionItem);
                }
                dr.Close();
                return ObjTransaction;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null here, unlike an empty list, tells the caller that the query itself failed.
                return null;
            }
        }
    }
}
