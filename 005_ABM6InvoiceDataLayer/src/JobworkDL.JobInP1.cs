/*
 * Saves job-work receipts (a header plus its item lines) through ObjAmiDL.Save, then posts stock
 * and recalculates whether the referenced job order is cleared. The three Save entry points share
 * one pattern, driven by SaveFlag. "New" allocates a record number and id and inserts the header
 * and lines. "Edit" re-saves the header, deletes the receipt's existing lines and inserts every
 * current line again as new. After saving, the GSM variant copies line rates onto the order and
 * calls Set_Job_Clear_GSM, the MST variant also writes stock references, and the plain variant
 * chooses piece or metre clearing by Note3. The class fields cn, InvoiceId and LogMessage are
 * shared across these calls, and InvoiceId is set in the New branch and read back for the lines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using LorraTor;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Reference;
using ABM6_Voucher.Defination;
using System.Reflection;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Marks the job order behind receipt JobId as cleared ('T') or not ('F'). It reads the
        /// receipt's IM_RefId, subtracts all received pieces from the order's IM_CommAmt, and sets
        /// IM_Cleared to 'T' only when the difference is exactly 0. For example, with CommAmt 100
        /// and lines of 60 and 40, Pending is 0, so the result is 'T'. Flag "Delete" leaves out the
        /// lines of receipt JobId, so deleting the 40-piece receipt leaves Pending 40 and gives
        /// 'F'.
        /// </summary>
        public void Set_Job_Clear_GSM(Int64 JobId, string Flag)
        {
            string myStat = " select * from  jobwork_master where IM_Id = @JobId";
            string ImRefId = "";
            cn = objCmp.ConnectForReader(0);
            MySql.Data.MySqlClient.MySqlCommand myCommand = new MySql.Data.MySqlClient.MySqlCommand(myStat, cn);
            myCommand.Parameters.AddWithValue("@JobId", JobId);
            MySql.Data.MySqlClient.MySqlDataReader myreader = myCommand.ExecuteReader();
            // Only one row is expected, because IM_Id identifies the receipt. If no row matches,
            // nothing is updated.
            while (myreader.Read())
            {
                ImRefId = myreader["IM_RefId"].ToString();

                // Received pieces are summed per IT_RefId across every receipt of the order, and
                // ifnull turns an order with no receipts into 0 received. A negative Pending
                // (over-receipt) also gives 'F'.
                string SqlStat1 = " select A.*, ifnull(B.RcvdPcs,0)  RcvdPcs , " + Environment.NewLine;
                SqlStat1 += " (A.IM_CommAmt - ifnull(B.RcvdPcs,0) ) Pending " + Environment.NewLine;
                SqlStat1 += " from ( " + Environment.NewLine;
                SqlStat1 += "  select IM.*,I.IM_ItemName ItemName ,AM.AM_AccName CustName ";
                SqlStat1 += "  from jobwork_master  IM ,items I,account_master AM ";
                SqlStat1 += " where    IM.IM_HasteId = I.IM_ItemId and IM.IM_CustId = AM.AM_AccId ";
                // Only 'JO' orders that join to both an item and an account qualify. If the order
                // fails either join, wdt is empty and IM_Cleared is left unchanged.
                SqlStat1 += " and IM.IM_Prefix  = 'JO'  ";
                SqlStat1 += " and IM.IM_Id = @ImRefId ";
                SqlStat1 += " ) A left join ";
                SqlStat1 += " (select IT_RefId,sum(IT_TotalPcs) RcvdPcs from jobwork_transaction " + Environment.NewLine;
                // With "Delete", the receipt's own lines are excluded from the total, so the order
                // can be reopened before those lines are actually removed.
                if (Flag == "Delete")
                {
                    SqlStat1 += " where IT_Id != @JobId ";
                }
                SqlStat1 += " Group by IT_RefId ) B " + Environment.NewLine;
                SqlStat1 += " on A.IM_Id = B.IT_RefId  " + Environment.NewLine;
                // The adapter and the updates use the connection from ConnectForReader(1) while
                // the reader from ConnectForReader(0) is still open in the enclosing loop.
                cn = objCmp.ConnectForReader(1);
                MySql.Data.MySqlClient.MySqlDataAdapter dta = new MySql.Data.MySqlClient.MySqlDataAdapter(SqlStat1, cn);
                dta.SelectCommand.Parameters.AddWithValue("@ImRefId", ImRefId);
                // @JobId is always bound, but it is referenced only when the Delete filter was
                // appended.
                dta.SelectCommand.Parameters.AddWithValue("@JobId", JobId);
                DataTable wdt = new DataTable();
                dta.Fill(wdt);
                for (int k = 0; k < wdt.Rows.Count; k++)
                {
                    Double Pending = Convert.ToDouble(wdt.Rows[k]["Pending"].ToString());
                    if (Pending == 0)
                    {
                        myStat = "update jobwork_master set IM_Cleared ='T' where IM_Id = @ImRefId";
                    }
                    else
                    {
                        myStat = "update jobwork_master set IM_Cleared ='F' where IM_Id = @ImRefId";
                    }
                    myCommand = new MySql.Data.MySqlClient.MySqlCommand(myStat, cn);
                    myCommand.Parameters.AddWithValue("@ImRefId", ImRefId);
                    myCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Saves a GSM job-work receipt and returns the receipt id, or another positive Save
        /// result, on success, and 0 when the catch handles a failure. Unlike the other variants,
        /// it also writes each line's rate onto the referenced order, and it always finishes by
        /// recomputing that order's cleared state.
        /// </summary>
        public long SaveToJobInP1_GSM(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData asd = new AmiData();
                List<Item> Lstitem = new List<Item>();

                long Invoice = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    // A new receipt is stamped with the machine id and gets a per-type record
                    // number. The id is then derived from the type and that record number, so
                    // GetRecId must run before GetId.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    // The amount in words is regenerated from BillAmt on every save, so it follows
                    // any edit to the bill amount.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    asd = ObjInvoice;
                    Invoice = ObjAmiDL.Save(asd);
                    // A Save result of 1 is turned into the new receipt id. Any other positive
                    // value is passed through unchanged, and 0 or less stops the line inserts.
                    if (Invoice == 1)
                    {
                        Invoice = Convert.ToInt64(InvoiceId);
                    }

                    cn = objCmp.ConnectForReader(0);
                    // Lines are written only when the header saved. If it did not, no lines, rate
                    // or cleared update for them follows, and no stock is posted, although the
                    // rate and clearing steps still run.
                    if (Invoice > 0)
                    {
                        // ObjInvoice must really be a Jobwork. Otherwise the cast throws, and the
                        // catch returns 0 after the header is already saved.
                        Jobwork objjob = (Jobwork)ObjInvoice;
                        for (int i = 0; i < objjob.InvoiceItemDetail.Count; i++)
                        {
                            // Each line carries the header id as its IT_Id, which groups the lines
                            // under the receipt and lets Edit delete them together.
                            objjob.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            objjob.InvoiceItemDetail[i].SaveFlag = "New";

                            Item objitm = new Item();
                            objitm.Id__IM_ItemId = Convert.ToInt64(objjob.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objitm.SaleRate1__IM_SRate1 = objjob.InvoiceItemDetail[i].Rate__IT_Rate;
                            Lstitem.Add(objitm);

                            asd = objjob.InvoiceItemDetail[i];
                            // Invoice is overwritten by every line save, so after the loop it
                            // holds the last line's result. With no lines, it keeps the header's
                            // result.
                            Invoice = ObjAmiDL.Save(asd);
                            if (Invoice == 1)
                            {
                                Invoice = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }
                    // This runs whether or not the header saved. It changes the referenced order,
                    // not this receipt.
                    Update_Item_JobWorkRate(ref ObjInvoice);

                    // The INI default is "T", so stock is posted unless the company INI explicitly
                    // sets this key to something else.
                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkInProcss1GSMNew", "StockSaveFlag", "T");
                    if (Invoice > 0 && StockSaveFlag.ToString() == "T")
                    {
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    asd = ObjInvoice;
                    Invoice = ObjAmiDL.Save(asd);
                    if (Invoice == 1)
                    {
                        Invoice = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    cn = objCmp.ConnectForReader(0);
                    if (Invoice > 0)
                    {
                        // All existing lines of the receipt are removed first, so lines deleted in
                        // the editor vanish, and every current line is re-inserted with SaveFlag
                        // "New". The id is concatenated directly, and it is numeric because
                        // Id__IM_Id is Int64.
                        string SqlStat = " Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + "; ";
                        MySql.Data.MySqlClient.MySqlCommand myCommand = new MySql.Data.MySqlClient.MySqlCommand(SqlStat, cn);
                        myCommand.ExecuteNonQuery();

                        Jobwork objjob = (Jobwork)ObjInvoice;
                        for (int i = 0; i < objjob.InvoiceItemDetail.Count; i++)
                        {
                            objjob.InvoiceItemDetail[i].SaveFlag = "New";
                            objjob.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            Item objitm = new Item();
                            objitm.Id__IM_ItemId = Convert.ToInt64(objjob.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objitm.SaleRate1__IM_SRate1 = objjob.InvoiceItemDetail[i].Rate__IT_Rate;
                            Lstitem.Add(objitm);

                            asd = objjob.InvoiceItemDetail[i];
                            Invoice = ObjAmiDL.Save(asd);
                            if (Invoice == 1)
                            {
                                Invoice = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    Update_Item_JobWorkRate(ref ObjInvoice);
                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkInProcss1GSMNew", "StockSaveFlag", "T");
                    if (Invoice > 0 && StockSaveFlag.ToString() == "T")
                    {
                        // Old stock rows for this id and prefix are removed before reposting, so
                        // an edited receipt does not add its quantities to stock a second time.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }
                }
                // "New" counts every line of this receipt toward the order's received total. This
                // call runs even when the save returned 0.
                Set_Job_Clear_GSM(ObjInvoice.Id__IM_Id, "New");

                return Invoice;
            }
            catch (Exception ex)
            {
                // The error names the class and method and is shown in a dialog and logged.
                // Returning 0 signals failure to the caller, and rows written before the exception
                // stay written, because nothing in this method undoes them.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Copies line rates onto the referenced order (RefId, not this receipt's id). It sets
        /// IM_CommPer and then recomputes IM_BillAmt as IM_CommPer × IM_CommAmt. Lines with a rate
        /// of 0 or less are skipped, and when several lines qualify the last one wins. For example,
        /// rates 5 then 7 with CommAmt 100 leave CommPer 7 and BillAmt 700.
        /// </summary>
        public void Update_Item_JobWorkRate(ref  BaseInvoice ObjInvoice)
        {
            try
            {
                Jobwork objjob = (Jobwork)ObjInvoice;

                for (int i = 0; i < objjob.InvoiceItemDetail.Count; i++)
                {
                    if (objjob.InvoiceItemDetail[i].Rate__IT_Rate > 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        string SqlStat = " UPdate jobwork_master  Set IM_CommPer = @Rate where IM_Id= @RefId;" + Environment.NewLine;
                        // The two statements run in order in one command, so the bill amount is
                        // computed from the rate just written.
                        SqlStat += " update jobwork_master set IM_BillAmt =(IM_CommPer *IM_CommAmt) where  IM_Id= @RefId; ";
                        MySql.Data.MySqlClient.MySqlCommand myCommand = new MySql.Data.MySqlClient.MySqlCommand(SqlStat, cn);
                        myCommand.Parameters.AddWithValue("@Rate", objjob.InvoiceItemDetail[i].Rate__IT_Rate);
                        myCommand.Parameters.AddWithValue("@RefId", ObjInvoice.RefId__IM_RefId);
                        myCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged but not rethrown, so the calling save continues and
                // the result it returns is unchanged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves a receipt for the MST flow. It follows the same New/Edit pattern, then rewrites
        /// the receipt's stock references from lststockReference and recalculates the raw-material
        /// clearing of the referenced order. Which INI key controls stock posting depends on Note3.
        /// </summary>
        public long SaveToJobInP1_MST(BaseInvoice ObjInvoice, List<Stockreference> lststockReference)
        {
            try
            {
                AmiData asd = new AmiData();
                List<Item> Lstitem = new List<Item>();

                Int64 Invoice = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);

                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    asd = ObjInvoice;
                    Invoice = ObjAmiDL.Save(asd);
                    if (Invoice == 1)
                    {
                        Invoice = Convert.ToInt64(InvoiceId);
                    }

                    if (Invoice > 0)
                    {
                        Jobwork objjob = (Jobwork)ObjInvoice;
                        for (int i = 0; i < objjob.InvoiceItemDetail.Count; i++)
                        {
                            objjob.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            objjob.InvoiceItemDetail[i].SaveFlag = "New";

                            Item objitm = new Item();
                            objitm.Id__IM_ItemId = Convert.ToInt64(objjob.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objitm.SaleRate1__IM_SRate1 = objjob.InvoiceItemDetail[i].Rate__IT_Rate;
                            Lstitem.Add(objitm);


                            asd = objjob.InvoiceItemDetail[i];
                            Invoice = ObjAmiDL.Save(asd);
                            if (Invoice == 1)
                            {
                                Invoice = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }

                    string @IN = "StockSaveFlag";
                    // Note3 must not be null here. Calling .Length on null throws, and the catch
                    // then returns 0.
                    if (ObjInvoice.Note3__IM_Note3.Length > 0)
                    {
                        // A non-empty Note3 selects a prefixed key. For example, Note3 "X" reads
                        // "XStockSaveFlag" from section JobworkINNew, and an empty Note3 reads the
                        // plain "StockSaveFlag".
                        @IN = ObjInvoice.Note3__IM_Note3 + "StockSaveFlag";
                    }
                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", @IN, "T");
                    if (Invoice > 0 && StockSaveFlag.ToString() == "T")
                    {
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    asd = ObjInvoice;
                    Invoice = ObjAmiDL.Save(asd);
                    if (Invoice == 1)
                    {
                        Invoice = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    cn = objCmp.ConnectForReader(0);
                    if (Invoice > 0)
                    {
                        // Both the lines and the stock references of this receipt are deleted in
                        // one batch before the lines are re-inserted. Save_JobInToStockRefernce
                        // then rebuilds the references after the Edit branch.
                        string SqlStat = " Delete from jobwork_transaction where IT_Id= @Id; ";
                        SqlStat += " Delete from stock_reference where SR_Id= @Id and SR_Type = @Prefix ";
                        MySql.Data.MySqlClient.MySqlCommand myCommand = new MySql.Data.MySqlClient.MySqlCommand(SqlStat, cn);
                        myCommand.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        myCommand.Parameters.AddWithValue("@Prefix", ObjInvoice.Prefix__IM_Prefix);
                        myCommand.ExecuteNonQuery();

                        // Unlike the New branch, the Edit branch does not fill Lstitem.
                        Jobwork objjob = (Jobwork)ObjInvoice;
                        for (int i = 0; i < objjob.InvoiceItemDetail.Count; i++)
                        {
                            objjob.InvoiceItemDetail[i].SaveFlag = "New";
                            objjob.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            asd = objjob.InvoiceItemDetail[i];
                            Invoice = ObjAmiDL.Save(asd);
                            if (Invoice == 1)
                            {
                                Invoice = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }

                    string @IN = "StockSaveFlag";
                    if (ObjInvoice.Note3__IM_Note3.Length > 0)
                    {
                        @IN = ObjInvoice.Note3__IM_Note3 + "StockSaveFlag";
                    }

                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", @IN, "T");
                    if (Invoice > 0 && StockSaveFlag.ToString() == "T")
                    {
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);

                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }
                }

                // This runs for New and Edit once the receipt is saved. For a new receipt, no
                // earlier references exist to delete.
                if (Invoice > 0)
                {
                    Save_JobInToStockRefernce(lststockReference, ObjInvoice);
                }
                // Clearing is recomputed from the order's RefId, and it runs even when the save
                // returned 0.
                Set_RawMaterial_Clear_MST(ObjInvoice.RefId__IM_RefId);

                return Invoice;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Saves a plain receipt with the same New/Edit pattern and stock posting controlled by the
        /// unprefixed INI key. It then updates the referenced order's cleared state, by pieces or
        /// by metres depending on Note3.
        /// </summary>
        public long SaveToJobInP1(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData asd = new AmiData();
                List<Item> Lstitem = new List<Item>();

                Int64 Invoice = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);

                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);

                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    asd = ObjInvoice;
                    Invoice = ObjAmiDL.Save(asd);
                    if (Invoice == 1)
                    {
                        Invoice = Convert.ToInt64(InvoiceId);
                    }

                    if (Invoice > 0)
                    {
                        Jobwork objjob = (Jobwork)ObjInvoice;
                        for (int i = 0; i < objjob.InvoiceItemDetail.Count; i++)
                        {
                            objjob.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            objjob.InvoiceItemDetail[i].SaveFlag = "New";

                            Item objitm = new Item();
                            objitm.Id__IM_ItemId = Convert.ToInt64(objjob.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objitm.SaleRate1__IM_SRate1 = objjob.InvoiceItemDetail[i].Rate__IT_Rate;
                            Lstitem.Add(objitm);


                            asd = objjob.InvoiceItemDetail[i];
                            Invoice = ObjAmiDL.Save(asd);
                            if (Invoice == 1)
                            {
                                Invoice = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }

                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "StockSaveFlag", "T");
                    if (Invoice > 0 && StockSaveFlag.ToString() == "T")
                    {
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    asd = ObjInvoice;
                    Invoice = ObjAmiDL.Save(asd);
                    if (Invoice == 1)
                    {
                        Invoice = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }

                    cn = objCmp.ConnectForReader(0);
                    if (Invoice > 0)
                    {
                        // As in the GSM variant, every existing line for this id is removed so the
                        // edited set can be inserted fresh.
                        string SqlStat = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id + " ";
                        MySql.Data.MySqlClient.MySqlCommand myCommand = new MySql.Data.MySqlClient.MySqlCommand(SqlStat, cn);
                        myCommand.ExecuteNonQuery();

                        Jobwork objjob = (Jobwork)ObjInvoice;
                        for (int i = 0; i < objjob.InvoiceItemDetail.Count; i++)
                        {
                            objjob.InvoiceItemDetail[i].SaveFlag = "New";
                            objjob.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            asd = objjob.InvoiceItemDetail[i];
                            Invoice = ObjAmiDL.Save(asd);
                            if (Invoice == 1)
                            {
                                Invoice = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    string StockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkINNew", "StockSaveFlag", "T");
                    if (Invoice > 0 && StockSaveFlag.ToString() == "T")
                    {
                        // Stock rows are deleted and reposted only when the flag allows it. If the
                        // flag is off, stock rows posted earlier for this receipt are left as they
                        // were.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                        Save_JonInToStockMasterP1(ref ObjInvoice, "New");
                    }
                }

                // Note3 that is null, empty or "T" selects piece-based clearing, and any other
                // value selects the metre-based routine. Both are keyed by the order's RefId and
                // run even when the save returned 0.
                if (ObjInvoice.Note3__IM_Note3 == null || ObjInvoice.Note3__IM_Note3.ToString() == "" || ObjInvoice.Note3__IM_Note3 == "T")
                {
                    update_JobOut_ClearP1(ObjInvoice.RefId__IM_RefId);
                }
                else
                {
                    update_JobOut_ClearP1_Mtrs(ObjInvoice.RefId__IM_RefId); // Clear process for mtrs
                }


                return Invoice;
            }
            catch (Exception ex)
            {
                // Failure handling matches the other save methods: the error is shown, logged and
                // 0 is returned, and rows already saved stay in place.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
