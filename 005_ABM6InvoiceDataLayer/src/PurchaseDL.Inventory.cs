/*
 * Saves purchase invoices in inventory mode: the master row and every item line go through
 * ObjAmiDL.Save, then the reference, voucher and stock_master rows that derive from the invoice
 * are rebuilt. Save_Inventory drives that flow, and it calls Save_InvoiceToStockMasterForInventory
 * last, after voucher posting, when the company INI key StockSaveFlag reads "T".
 * DeleteInvoice_Inventory removes an invoice and its derived rows, then recalculates opening and
 * closing balances for the items and accounts it touched. Two duplicate checks count matching
 * purchase lines in the current year. The shared fields cn, objCmp, oGlobal, ObjAmiDL and
 * LogMessage carry connection, company and logging state between calls, and each method shows and
 * logs any exception instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Voucher.Defination;
using ABM6_Invoice.Defination;
using System.Data;
using ABM6_Item;

using ABM6_Challan.Defination;
using ABM6_Account;
using ABM6_Challan;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Save and Update in InvoiceMaster and  InvoiceTransaction Table throught AmiDataDL.Save() function.
        /// <para>
        /// Like,  ObjAmiDL.Save(Purchase);
        ///        ObjAmiDL.Save(Purchase.InvoiceItemDetail[0])
        /// </para>
        /// </summary>
        /// <param name="ObjInvoice"></param>
        /// <returns>long value</returns>
        public Int64 Save_Inventory(BaseInvoice ObjInvoice)
        {
            // CommitFlag becomes the return value. It starts as the master save result, and each
            // item save then overwrites it. If no branch matches (SaveFlag neither "New" nor
            // "Edit"), 0 is returned.
            try
            {
                AmiData ObjOut = new AmiData();
                List<Item> OpeningItemDetail = new List<Item>();
                Int64 CommitFlag = 0;
                // A new invoice gets its MacId, RecId and Id before the master save, so the detail
                // rows, references, vouchers and stock rows all share that Id. GetRecId must run
                // first because GetId is derived from the type plus that record id.
                if (ObjInvoice.SaveFlag == "New") //----- New Invoice ---------
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = this.GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId); //------- Get new Id---------
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    // The amount in words is recomputed from BillAmt on every save, so it cannot
                    // drift from the stored bill amount.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    ObjOut = ObjInvoice;
                    CommitFlag = ObjAmiDL.Save(ObjOut); //------ Save in Master Table------

                    // Detail rows are written only when the master save reports a positive result.
                    // The reference, voucher and stock steps after this block run whatever that
                    // result was.
                    if (CommitFlag > 0)
                    {
                        // Existing lines for this Id are deleted and the full list is then
                        // re-inserted. This way the stored lines always equal the in-memory
                        // InvoiceItemDetail list.
                        cn = objCmp.ConnectForReader();
                        // ------ Delete old detail data-------------
                        string sqlDel = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand cmdDel = new MySqlCommand(sqlDel, cn);
                        cmdDel.ExecuteNonQuery();
                        // ------Save form_detail Table--------
                        Purchase ObjInvDetail1 = (Purchase)ObjInvoice;
                        // The cast throws when ObjInvoice is not a Purchase. The catch block then
                        // turns that into a return value of 0.
                        for (int i = 0; i < ObjInvDetail1.InvoiceItemDetail.Count; i++)
                        {
                            ObjInvDetail1.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            // Each line is forced to "New" so that ObjAmiDL.Save inserts it rather
                            // than updating, which matches the delete just above.
                            ObjInvDetail1.InvoiceItemDetail[i].SaveFlag = "New";
                            Item objItem = new Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(ObjInvDetail1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = ObjInvDetail1.InvoiceItemDetail[i].Rate__IT_Rate;
                            OpeningItemDetail.Add(objItem);
                            ObjOut = ObjInvDetail1.InvoiceItemDetail[i];
                            CommitFlag = ObjAmiDL.Save(ObjOut);
                            // A save result of 1 is replaced by the invoice Id. For example, if
                            // the last line saves with 1 and InvoiceId is 1205, the method returns
                            // 1205. If the last line returns any other value, that value is
                            // returned instead.
                            if (CommitFlag == 1)
                            {
                                CommitFlag = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }
                    // Any value other than exactly "Cash" (case-sensitive) counts as a bill
                    // invoice and gets reference rows.
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash") //------- Save reference table for Bill Invoice---------
                    {
                        this.Save_PurchaseToreference(ref ObjInvoice, "New");
                    }

                    // Only an unregistered supplier with reverse charge "T" takes the separate
                    // voucher posting. Every other combination uses the standard posting. Both are
                    // called with the "New" flag.
                    if (ObjInvoice.Remarks3__IM_Remarks3 == "UnRegistered" && ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                    {
                        this.Save_PurchaseToVoucher_UnRegistered(ref ObjInvoice, "New", "Purchase", true);  //--------- Save vouchers Table-------------
                    }
                    else
                    {

                        this.Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);  //--------- Save vouchers Table-------------
                    }
                    string StrSaveToStockMaster = string.Empty;
                    // If the key is missing, the INI read defaults to "T", so stock rows are
                    // written unless the company config turns them off.
                    StrSaveToStockMaster = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "T");
                    if (StrSaveToStockMaster.ToString() == "T")
                    {
                        // Stock rows for this Id and prefix are removed before being written
                        // again, so saving the same invoice twice does not double the stock.
                        // OpeningFlag is false, so no opening-stock recalculation happens here.
                        this.Delete_Fromstock_master_Inventory(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix.ToString());
                        this.Save_InvoiceToStockMasterForInventory(ref ObjInvoice, "New", false);  //--------------  Stock master to stock master Table---
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit") //------- Edit Invoice------------
                {
                    // Edit keeps the invoice's existing Id, RecId and MacId. No new number is
                    // generated.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    ObjOut = ObjInvoice;
                    CommitFlag = ObjAmiDL.Save(ObjOut);
                    cn = objCmp.ConnectForReader();

                    if (CommitFlag > 0)
                    {
                        // As in the New branch, all stored lines are dropped and re-inserted from
                        // the current list, so lines removed in the editor disappear from the
                        // table.
                        string sqlDel = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand cmdDel = new MySqlCommand(sqlDel, cn);
                        cmdDel.ExecuteNonQuery();
                        Purchase ObjInvDetail1 = (Purchase)ObjInvoice;
                        for (int i = 0; i < ObjInvDetail1.InvoiceItemDetail.Count; i++)
                        {
                            ObjInvDetail1.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInvDetail1.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Item objItem = new Item();
                            objItem.Id__IM_ItemId = Convert.ToInt64(ObjInvDetail1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItem.SaleRate1__IM_SRate1 = ObjInvDetail1.InvoiceItemDetail[i].Rate__IT_Rate;
                            OpeningItemDetail.Add(objItem);
                            ObjOut = ObjInvDetail1.InvoiceItemDetail[i];
                            CommitFlag = ObjAmiDL.Save(ObjOut);
                            if (CommitFlag == 1)
                            {
                                CommitFlag = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    // Old reference and voucher rows of type "P" are removed before reposting, so
                    // an edit replaces the postings instead of adding to them. This runs even when
                    // the master save result was not positive.
                    Delete_FromReference(ObjInvoice.Id__IM_Id, "P");  //----------- Delete From Reference--------------
                    Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");  //----------- Delete From Vouchers--------------

                    // Reposting after an edit uses the "New" flag, because the earlier rows were
                    // already deleted.
                    if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                    {
                        this.Save_PurchaseToreference(ref ObjInvoice, "New");
                    }
                    if (ObjInvoice.Remarks3__IM_Remarks3 == "UnRegistered" && ObjInvoice.ReverseCharge__IM_ReverseCharge == "T")
                    {
                        this.Save_PurchaseToVoucher_UnRegistered(ref ObjInvoice, "New", "Purchase", true);  //--------- Save vouchers Table-------------
                    }
                    else
                    {

                        this.Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);  //--------- Save vouchers Table-------------
                    }
                    string StrSaveToStockMaster = string.Empty;
                    StrSaveToStockMaster = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "T");
                    if (StrSaveToStockMaster.ToString() == "T")
                    {
                        // The delete is passed Edit_Prefix, while the rows written next take their
                        // VchFlag from Prefix__IM_Prefix.
                        this.Delete_Fromstock_master_Inventory(ObjInvoice.Id__IM_Id, ObjInvoice.Edit_Prefix.ToString());
                        this.Save_InvoiceToStockMasterForInventory(ref ObjInvoice, "New", false);  //-------------- Stock master to stock master Table---
                    }

                }
                return CommitFlag;

            }
            catch (Exception ex)
            {
                // The message box blocks until dismissed, and only then is the error logged. The 0
                // returned here looks the same to a caller as an unmatched SaveFlag.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Save data into Stock_Master table from following table :
        /// 1. purchase_master Table.
        /// 2. purchase_transaction Table.
        /// </summary>
        /// <param name="ObjInvoice"></param>
        /// <param name="SaveFlag">SaveFlag="Edit" or "New"</param>
        public void Save_InvoiceToStockMasterForInventory(ref BaseInvoice ObjInvoice, string SaveFlag, bool OpeningFlag)
        {
            // One StockMaster instance is reused for every line. Every field it uses is reassigned
            // and SaveFlag is reset to "New" on each pass, so each ObjAmiDL.Save inserts one row
            // per item line.
            try
            {
                cn = objCmp.ConnectForReader();
                StockMaster ObjStockMaster = new StockMaster(objCmp, oGlobal);
                Purchase ObjInvDetail1 = (Purchase)ObjInvoice;
                for (int i = 0; i < ObjInvDetail1.InvoiceItemDetail.Count; i++)
                {
                    ObjStockMaster.Id__S_Id = ObjInvDetail1.Id__IM_Id;
                    ObjStockMaster.MacId__S_MacId = ObjInvDetail1.MacId__IM_MacId;
                    ObjStockMaster.RecId__S_RecId = ObjInvDetail1.RecordId__IM_RecId;
                    ObjStockMaster.Date__S_Date = ObjInvDetail1.Date__IM_Date;
                    ObjStockMaster.Year__S_Year = ObjInvDetail1.Year__IM_Year;
                    ObjStockMaster.EntryNo__S_EntryNo = ObjInvDetail1.InvoiceNumber__IM_InvoiceNo.ToString();
                    ObjStockMaster.Remarks__S_Remarks = ObjInvDetail1.Remarks1__IM_Remarks1;
                    ObjStockMaster.AccId__S_AccId = ObjInvDetail1.CustomerId__IM_CustId;
                    ObjStockMaster.SalesAccId__S_SalesAccId = ObjInvDetail1.SalesAccId__IM_SalesAccId;
                    // Purchase lines add stock, so the sign is '+' and the voucher type is "P".
                    // DeleteInvoice_Inventory filters on exactly these two values when it removes
                    // stock rows.
                    ObjStockMaster.QtySign__S_QtySign = '+';
                    ObjStockMaster.BillNo__S_BillNo = ObjInvDetail1.CustRefNo__IM_CustRefNo.ToString();
                    ObjStockMaster.VoucherType__S_VoucherType = "P";
                    ObjStockMaster.SrNo__S_SrNo = Int32.Parse(ObjInvDetail1.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString());
                    ObjStockMaster.ItemId__S_ItemId = Int64.Parse(ObjInvDetail1.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    // Quantity prefers StockQty when it is positive and otherwise falls back to
                    // Pcs. For example, StockQty 0 with Pcs 12 stores 12, while StockQty 25.5
                    // stores 25.5 whatever Pcs holds.
                    if (ObjInvDetail1.InvoiceItemDetail[i].StockQty__IT_StockQty > 0)
                    {
                        ObjStockMaster.Qty__S_Qty = Double.Parse(ObjInvDetail1.InvoiceItemDetail[i].StockQty__IT_StockQty.ToString());
                    }
                    else
                    {
                        ObjStockMaster.Qty__S_Qty = Double.Parse(ObjInvDetail1.InvoiceItemDetail[i].Pcs__IT_Pcs.ToString());
                    }
                    ObjStockMaster.VchFlag__S_VchFlag = ObjInvoice.Prefix__IM_Prefix.ToString();
                    ObjStockMaster.Rate__S_Rate = ObjInvDetail1.InvoiceItemDetail[i].Rate__IT_Rate;
                    ObjStockMaster.Category__S_Category = ObjInvDetail1.InvoiceItemDetail[i].Desc1__IT_Desc1;

                    // Both a null and an empty Cleard value are stored as "F", so the column
                    // always holds a value.
                    if (ObjInvDetail1.InvoiceItemDetail[i].Cleard != null && ObjInvDetail1.InvoiceItemDetail[i].Cleard != "")
                    {
                        ObjStockMaster.Cleared__S_Cleared = ObjInvDetail1.InvoiceItemDetail[i].Cleard;
                    }
                    else
                    {
                        ObjStockMaster.Cleared__S_Cleared = "F";
                    }
                    ObjStockMaster.RcvdStock__S_RcvdStock = ObjInvDetail1.InvoiceItemDetail[i].RcvdQty;
                    ObjStockMaster.RollNo__S_RollNo = ObjInvDetail1.InvoiceItemDetail[i].Desc3__IT_Desc3;
                    ObjStockMaster.LrNo__S_LrNo = ObjInvoice.LRNo__IM_LRNo;
                    ObjStockMaster.Add1__S_Add1 = ObjInvDetail1.InvoiceItemDetail[i].Desc4__IT_Desc4;
                    ObjStockMaster.Add2__S_Add2 = ObjInvDetail1.InvoiceItemDetail[i].Extra3__IT_Extra3;
                    ObjStockMaster.Add3__S_Add3 = ObjInvDetail1.InvoiceItemDetail[i].Extra4__IT_Extra4;
                    ObjStockMaster.Add4__S_Add4 = ObjInvDetail1.InvoiceItemDetail[i].PTS__IT_PTS.ToString();
                    ObjStockMaster.Add5__S_Add5 = ObjInvDetail1.InvoiceItemDetail[i].Extra1__IT_Extra1.ToString();
                    ObjStockMaster.SaveFlag = "New";
                    ObjStockMaster.WhereCondition = "";
                    AmiData Objout1 = new AmiData();
                    Objout1 = ObjStockMaster;
                    ObjAmiDL.Save(Objout1);
                }
                // With OpeningFlag true, each distinct item on the invoice (one row per IT_ItemId
                // from the GROUP BY) gets its opening and closing stock recalculated. The query
                // reads purchase_transaction, so the lines must already be saved. Save_Inventory
                // passes false.
                if (OpeningFlag == true)
                {
                    cn = objCmp.ConnectForReader();
                    string strItem = " select IT_ItemId from purchase_transaction where IT_Id = " + ObjInvoice.Id__IM_Id + " group by IT_ItemId";
                    DataTable dtitem = new DataTable();
                    MySqlDataAdapter daitem = new MySqlDataAdapter(strItem, cn);
                    daitem.Fill(dtitem);
                    for (int j = 0; j < dtitem.Rows.Count; j++)
                    {
                        long ItemId = long.Parse(dtitem.Rows[j]["IT_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged but not returned, so a caller cannot tell that some
                // stock rows were not written.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delete all records of Invoice from following tables:
        /// 1. purchase_master
        /// 2. purchase_transaction
        /// 3. Reference
        /// 4. Vouchers
        /// 5. Stock Master
        /// 
        /// </summary>
        /// <param name="Id">Invoice id</param>
        /// <returns></returns>
        public int DeleteInvoice_Inventory(long Id)
        {
            // The order matters. Voucher account ids are read before the vouchers are deleted, and
            // stock item ids are read before the stock rows are deleted. Balances for those
            // accounts and items can then be recalculated without this invoice's rows.
            try
            {
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmdDeleteM = new MySqlCommand("delete from purchase_master where IM_Id=" + Id, cn);
                cmdDeleteM.ExecuteNonQuery();

                MySqlCommand cmdDeleteT = new MySqlCommand("delete from purchase_transaction where IT_Id=" + Id, cn);
                cmdDeleteT.ExecuteNonQuery();

                // References of both type 'P' and 'PR' with this Id are removed.
                MySqlCommand cmdDeleteR = new MySqlCommand("Delete from reference where R_Type in ('P','PR') and R_Id = " + Id, cn);
                cmdDeleteR.ExecuteNonQuery();

                cn = objCmp.ConnectForReader();
                // One V_AccId is collected per voucher row, so an account on several rows is
                // stored, and later recalculated, more than once.
                string sql = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P','PR')";
                MySqlCommand cmdV = new MySqlCommand(sql, cn);
                // Starts with room for 10 account Ids and doubles whenever it fills. Any unused
                // slots stay null.
                string[] AllAccId = new string[10];
                MySqlDataReader drl = cmdV.ExecuteReader();
                Int32 i = 0;
                while (drl.Read())
                {
                    Int64 dlrAccId = Convert.ToInt64(drl["V_AccId"].ToString());
                    // When the array is full it doubles. For example, the 11th voucher row arrives
                    // with i == 10, the array grows to 20, and the id goes into slot 10.
                    if (i == AllAccId.Length) Array.Resize(ref AllAccId, AllAccId.Length * 2);
                    AllAccId[i] = dlrAccId.ToString();
                    i++;
                }

                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmdVDelete = new MySqlCommand("Delete from vouchers where V_EntryType in ('P','PR') and V_Id = " + Id, cn);
                cmdVDelete.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(1);
                // ======== fectch ItemId From Dataabase =========
                string strItem = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'P'  group by S_ItemId  ";
                MySqlDataAdapter daitem = new MySqlDataAdapter(strItem, cn);
                DataTable dtitem = new DataTable();
                daitem.Fill(dtitem);

                string StrSaveToStockMaster = string.Empty;
                // Here the default for a missing key is "F", so without the key the stock rows
                // stay in place, while Save_Inventory's read of the same key defaults to "T".
                StrSaveToStockMaster = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNew", "StockSaveFlag", "F");
                if (StrSaveToStockMaster.ToString() == "T")
                {
                    // Only inward purchase rows (type 'P', sign '+') for this Id are deleted.
                    MySqlCommand cmdStockDel = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType = 'P' and S_QtySign = '+'", cn);
                    cmdStockDel.ExecuteNonQuery();
                }

                // Item balances are recalculated even when the stock delete above was skipped.
                for (i = 0; i < dtitem.Rows.Count; i++)
                {
                    long ItemId = long.Parse(dtitem.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
                }

                // Slots fill in order from 0, so the first null marks the end of the collected
                // ids. For example, 3 voucher rows fill slots 0–2 and the loop breaks at slot 3.
                for (i = 0; i < AllAccId.Length; i++)
                {
                    if (AllAccId[i] != null)
                    {
                        Int64 AccId = long.Parse(AllAccId[i].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(AccId, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }

                // 0 is returned on both success and failure.
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Duplicate Entery validation during saving new record of roll no by passing Rollno,ItemId and InvoiceId in this method.
        /// <para>
        /// This method check of roll no and itemid is already exists or not in same year  
        /// </para>
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool IsDuplicateRollNo(string RollNo, long ItemId, long Id)
        {
            try
            {
                // The query counts lines in the current company year with the same roll number
                // (IT_Desc3) and item, joined to their master rows. It leaves out lines of invoice
                // Id, so an invoice being edited does not match itself.
                cn = objCmp.ConnectForReader();
                string str = "";
                str = " select Count(*) from purchase_transaction IT,purchase_master IM ";
                str = str + " where IM.IM_Id = IT.IT_Id and IM.IM_Year = @Year ";

                str = str + " and IT_Desc3 = @RollNo and IT_ItemId = " + ItemId + " and IT_Id != " + Id + " ";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                // The roll number is lowercased before comparison. Whether case affects the match
                // depends on the column's collation. A null RollNo throws here, and the catch then
                // reports "not a duplicate".
                cmd.Parameters.AddWithValue("@RollNo", RollNo.ToLower());
                // Any count above zero means at least one other invoice that year already has this
                // roll number for this item.
                Int32 temp = Int32.Parse(cmd.ExecuteScalar().ToString());
                if (temp == 0)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an error, false is returned, so the caller treats the entry as not a
                // duplicate.
                return false;
            }
        }


        /// <summary>
        /// Duplicate Entery validation during saving new record of case no by passing CaseNo,ItemId,CutNo,Godown and InvoiceId in this method.
        /// <para>
        /// This method check of case no, cut no, godown and itemid is already exists or not in same year  
        /// </para>
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool IsDuplicateCaseNo_VALRALIN(string CaseNo,long ItemId,string CutNo,string Godown, long Id)
        {
            try
            {
                // Works like IsDuplicateRollNo, but a match needs the case number (IT_Desc3), cut
                // number (IT_Desc1), godown (IT_Desc2) and item to agree. The case number is not
                // lowercased here.
                cn = objCmp.ConnectForReader();
                string str = "";
                str = " select Count(*) from purchase_transaction IT,purchase_master IM ";
                str = str + " where IM.IM_Id = IT.IT_Id and IM.IM_Year = @Year ";

                str = str + " and IT_Desc3 = @CaseNo and IT_Desc1 = @CutNo and IT_Desc2 = @Godown and IT_ItemId = " + ItemId + " and IT_Id != " + Id + " ";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                cmd.Parameters.AddWithValue("@Year", Convert.ToString(objCmp.CurrentYear));
                // Null arguments become empty strings, so they match only columns holding '' and
                // never SQL NULL, because = with '' is never true for NULL.
                cmd.Parameters.AddWithValue("@CaseNo", CaseNo ?? "");
                cmd.Parameters.AddWithValue("@CutNo", CutNo ?? "");
                cmd.Parameters.AddWithValue("@Godown", Godown ?? "");
                Int32 temp = Int32.Parse(cmd.ExecuteScalar().ToString());
                if (temp == 0)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // As in IsDuplicateRollNo, a failed query reports the entry as not a duplicate.
                return false;
            }
        }
    }
}
