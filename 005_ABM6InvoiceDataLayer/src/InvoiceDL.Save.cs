/*
 * Persists sales invoices. Save writes the master row through ObjAmiDL, then every line item, and
 * then, depending on company INI switches, transport, item and customer rates, ledger references,
 * vouchers and stock rows, before clearing linked challans or orders. A new invoice gets its
 * record id from GetRecId_21 and its row id from GetId, and the InvoiceId field carries that id to
 * the line items. An edit deletes and rewrites the lines, references, vouchers and stock rows.
 * Update_NetAmountIn_invoice_master totals 'SR' and 'CN' references back into invoice_master,
 * using DistcintString to drop repeated voucher numbers, and all the methods share the cn
 * connection, objCmp, ObjAmiDL and oGlobal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using ABM6_Voucher.Defination;
using ABM6_Invoice.Defination;

using ABM6_reference;
using ABM6_Item;

using System.Reflection;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        #region "Update_NetAmountIn_invoice_master"
        
        /// <summary>
        /// Removes repeated entries from a comma-separated list, keeping the first occurrence of
        /// each in its original order. Tokens are compared whole by wrapping them in commas, so "1"
        /// is not taken as a duplicate of "11" ("1,11" stays "1,11"). Example: "5,7,5," keeps 5 and
        /// 7, skips the second 5, builds "5,7," and the final trim returns "5,7". A string with no
        /// comma comes back unchanged through the else branch; a null argument throws at the
        /// ToString call.
        /// </summary>
        public string DistcintString(string Str)
        {
            string s1 = Str.ToString();
            string stiner = "";
         
            // Each pass takes the text before the first comma as a token and then removes it
            // together with the comma, so the loop ends when only the last token, possibly empty,
            // is left.
            while (s1.Contains(',') == true)
            {
                string n1 = s1.Substring(0, s1.IndexOf(','));
                if (("," + stiner).Contains("," + n1 + ",") == false)
                {
                    stiner = stiner + n1 + ',';
                }
                s1 = s1.Remove(0, s1.IndexOf(',') + 1);
            }
            // The tail after the last comma is added only when earlier tokens exist; when there
            // were none, the else branch below returns the tail as it is.
            if (stiner.Length > 0 && s1 != "" && ("," + stiner).Contains("," + s1 + ",") == false)
            {
                stiner = stiner + s1 + ',';
            }
            if(stiner.Length >0)
            {
                // Drops the trailing comma that each appended token carries.
                stiner = stiner.Substring(0, (stiner.Length-1));
            }
            else
            {
                stiner = s1;
            }
            return stiner;
        }
        
        /// <summary>
        /// For each reference with a positive amount whose RefType is not "IO", totals the 'SR' and
        /// 'CN' rows posted against that invoice and writes them into the invoice_master row whose
        /// IM_Id is the reference's RefId. IM_GRAmt gets the sum of both types, IM_Chrg11Amt only
        /// the 'CN' part, IM_GRNo the distinct voucher numbers and IM_GRDate the latest date. The
        /// try wraps the whole loop, so an error stops processing at the failing reference.
        /// </summary>
        public void Update_NetAmountIn_invoice_master(ref List<ABM6_reference.referenceM> ObjreferenceLst, long Id)
        {
            try
            {
                string sql = "";
                for (int i = 0; i < ObjreferenceLst.Count; i++)
                {
                    if ((0 < ObjreferenceLst[i].Amount__R_Amt) && ("IO" != ObjreferenceLst[i].RefType__R_RefType))
                    {
                        double CR_Amount = 0;
                        string strVCHNo = "";
                        double Charges11 = 0;
                        // If the query yields no rows, this value is kept, and the invoice is
                        // written with zero amounts, an empty number list and today's date.
                        DateTime varGRDate = DateTime.Now;
                        // Records whether any row has supplied a date, so the first dated row
                        // always replaces the DateTime.Now placeholder, even when it is earlier.
                        bool GRDateSet = false;
                        long Id1 = ObjreferenceLst[i].RefId__R_RefId;
                        // Each reference gets a fresh read connection in the shared cn field,
                        // which the update further down then replaces with a write connection.
                        cn = objCmp.ConnectForReader(EnumConAccess.InventoryOpenRead);
                        // Results are grouped per account and type, so one invoice can yield several
                        // rows. The amounts and the voucher numbers add up across the rows, and the
                        // date is the latest of them.
                        sql = @" SELECT sum(RT.R_Amt) R_Amt,max(R.R_Date) R_Date,RT.R_Type , Group_concat(R.R_No) VchNo,RT.R_AccId from reference_transaction RT ,reference R " +
                              @" where  RT.R_RefId = R.R_RefId " +
                              @"   and R.R_Id = RT.R_Id " +
                              @"  and RT.R_RefId =  @RefId" +
                              @" and RT.R_RefType = 'I' " +
                              @"   and    R.R_Type in ('SR','CN') " +
                              @"  and RT.R_Type in ('SR','CN') " +
                              @"  Group by RT.R_AccId,RT.R_Type";
                        MySqlCommand SCommand = new MySqlCommand(sql, cn);
                        SCommand.Parameters.AddWithValue("@RefId", ObjreferenceLst[i].RefId__R_RefId);
                        MySqlDataReader SReader = SCommand.ExecuteReader();
                        while (SReader.Read())
                        {
                            double R_Amt = 0;
                            R_Amt = Convert.ToDouble(SReader["R_Amt"].ToString());
                            string varType = SReader["R_Type"].ToString();
                            if (SReader["VchNo"] != null && SReader["VchNo"].ToString() != "")
                            {
                                // Group_concat already returns a comma-separated list for each
                                // group, and the appended comma joins the groups. For example,
                                // "101,102" and "102" become "101,102,102,".
                                strVCHNo = strVCHNo + SReader["VchNo"].ToString() + ",";
                            }
                            if (SReader["R_Date"] != null && SReader["R_Date"].ToString() != "")
                            {
                                DateTime RowDate = Convert.ToDateTime(SReader["R_Date"].ToString());
                                if (!GRDateSet || RowDate > varGRDate)
                                {
                                    varGRDate = RowDate;
                                    GRDateSet = true;
                                }
                            }
                            // Only 'CN' amounts feed Charges11, while every row, 'SR' or 'CN',
                            // adds to CR_Amount.
                            if (varType == "CN")
                            {
                                Charges11 = Charges11 + R_Amt;
                            }

                            CR_Amount = CR_Amount + R_Amt;
                        }
                        if (strVCHNo != "")
                        {
                            // Continuing the example, "101,102,102," becomes "101,102".
                            strVCHNo = DistcintString(strVCHNo);
                        }
                        // The date is bound as a yyyy/MM/dd string, not as a DateTime.
                        string VarGRdate1 = varGRDate.ToString("yyyy/MM/dd");
                        cn = objCmp.ConnectForReader(EnumConAccess.InventoryOpenWrite);
                        
                        sql = @"update invoice_master " + @" set IM_GRAmt = @GRAmt,IM_Chrg11Amt = @Chrg11Amt,IM_GRNo = @GRNo , IM_GRDate = @GRDate";
                        sql = sql + @" where IM_Id = @Id";
                        MySqlCommand sCommand = new MySqlCommand(sql, cn);
                        sCommand.Parameters.AddWithValue("@GRAmt", CR_Amount);
                        sCommand.Parameters.AddWithValue("@Chrg11Amt", Charges11);
                        sCommand.Parameters.AddWithValue("@GRNo", strVCHNo);
                        sCommand.Parameters.AddWithValue("@GRDate", VarGRdate1);
                        // The row updated is the invoice that this reference points to (its
                        // RefId), taken for each list entry in turn.
                        sCommand.Parameters.AddWithValue("@Id", Id1);
                        sCommand.ExecuteNonQuery();
                        // The reader is closed only after the update has run on the replaced
                        // connection.
                        SReader.Close();
                    }


                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and logged but not rethrown, so the caller
                // carries on as if the totals had been written.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                   + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion
        
        #region "SaveInvoiceTransaction"
        
        /// <summary>
        /// Replaces the stored lines for one item and serial number of an invoice. It deletes the
        /// matching invoice_transaction rows through the shared cn connection, which must already
        /// be open, and then saves every entry of InvoiceItemDetail under InvoiceId. Returns the
        /// result of the last ObjAmiDL.Save call, or 0 when the list is empty; exceptions are not
        /// caught here.
        /// </summary>
        public long SaveInvoiceTransaction(List<ABM6_Invoice.Defination.InvoiceTransaction> InvoiceItemDetail,
                                            long InvoiceId, long ItemId, long SrNo)
        {
            long ret = 0;
            AmiData objAmiData = new AmiData();
            List <ABM6_Item.Item> ItemList= new List<ABM6_Item.Item>();

            string sql = @"Delete from invoice_transaction where IT_Id=@Id" + 
                        @" and IT_ItemId = @ItemId and IT_srNo = @SrNo";
            MySqlCommand _sqlcom = new MySqlCommand(sql, cn);
            _sqlcom.Parameters.AddWithValue("@Id", InvoiceId);
            _sqlcom.Parameters.AddWithValue("@ItemId", ItemId);
            _sqlcom.Parameters.AddWithValue("@SrNo", SrNo);
            _sqlcom.ExecuteNonQuery();
            for (int j = 0; j < InvoiceItemDetail.Count; j++)
                {

                    // Each line is stamped with the invoice id and marked New, because the earlier
                    // rows for this item were just deleted.
                    InvoiceItemDetail[j].Id__IT_Id = InvoiceId;
                    InvoiceItemDetail[j].SaveFlag = "New";
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    ObjItem.Id__IM_ItemId =Convert.ToInt64(InvoiceItemDetail[j].ItemId__IT_ItemId);
                    // The rate kept for the item is the line rate, or the MRP when RateFlag is
                    // "MRP"; Save uses the same rule.
                    ObjItem.SaleRate1__IM_SRate1 = InvoiceItemDetail[j].Rate__IT_Rate;
                    if (InvoiceItemDetail[j].RateFlag != null && InvoiceItemDetail[j].RateFlag == "MRP")
                    {
                        ObjItem.SaleRate1__IM_SRate1 = InvoiceItemDetail[j].MRP__IT_MRP;
                    }
                    ObjItem.HSNId__IM_HSNId = InvoiceItemDetail[j].HSNId__IT_HSNId;
                    ItemList.Add(ObjItem);

                    objAmiData = InvoiceItemDetail[j];
                    LogMessage = "Call Function Save in Transaction(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    ret = ObjAmiDL.Save(objAmiData);
                    LogMessage = "      Success....... Save in Transaction(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                }


            return ret;
        }
        
        #endregion
        
        #region "Save"
        public long SaveInvoice(Invoice ObjInvoice)
        {
            AmiData ObjNew = new AmiData();
            long RetInvoiceId = ObjAmiDL.Save(ObjNew);
            return RetInvoiceId;
        }
        
        /// <summary>
        /// Saves an invoice according to its SaveFlag: "New" creates the master row, lines and
        /// postings, "Edit" rewrites them, and any other flag leaves RetInvoiceId at 0. In both
        /// paths, when the master save does not return 1, ObjAmiDL.Save's own result is returned at
        /// once. Otherwise both paths end in the shared challan and order clearing. Returns the
        /// invoice id on success, or 0 after any exception, including a failed cast when ObjInvoice
        /// is not an Invoice.
        /// </summary>
        public long Save(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData ObjNew = new AmiData();
                
                // Collects the item id, sale rate and HSN id of every line for the item and
                // customer-wise rate updates that run after the lines are saved.
                List<ABM6_Item.Item> ItemList = new List<ABM6_Item.Item>();
                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                long RetInvoiceId = 0;
                if (ObjInvoice.SaveFlag == EnumObjectFlag.New.ToString())
                {
                    // A new invoice is tagged with this machine's id from oGlobal.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    
                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The record id is drawn for the invoice type and year. GetId then turns the
                    // type and record id into the row id, which is kept in the InvoiceId field for
                    // the line items.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    
                    LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The amount in words is recomputed from the bill amount on every save, in
                    // both paths.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    ObjNew = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    RetInvoiceId = ObjAmiDL.Save(ObjNew);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // A master result of 1 is treated as success and swapped for the real invoice
                    // id. Any other value is returned to the caller at once, so no lines, postings
                    // or clearing happen.
                    if (RetInvoiceId == 1)
                    {
                        RetInvoiceId = Convert.ToInt64(InvoiceId);
                        // Customer-wise transport is updated unless the company INI sets
                        // UpdateTransport to something other than "T"; a missing key counts as
                        // "T".
                        string sUpdateTransport = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni,
                            "SalesInvoiceNew", "UpdateTransport", "T");
                        if (sUpdateTransport == "T")
                        {
                            Update_Transport_CustomerWise(ref ObjInvoice);
                        }
                    }
                    else
                    {
                      return RetInvoiceId;  
                    }

                    if (RetInvoiceId > 0)
                    {
                      
                        Invoice ObjTemp = (Invoice)ObjInvoice;
                        // Each line is saved under the invoice id. RetInvoiceId takes each line's
                        // result and a 1 is mapped back to the id, so any other value from the
                        // last line becomes the method's result and decides the clearing step at
                        // the end.
                        for (int j = 0; j < ObjTemp.InvoiceItemDetail.Count; j++)
                        {

                            ObjTemp.InvoiceItemDetail[j].Id__IT_Id = InvoiceId;
                            ObjTemp.InvoiceItemDetail[j].SaveFlag = "New";
                            ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                            ObjItem.Id__IM_ItemId = Convert.ToInt64(ObjTemp.InvoiceItemDetail[j].ItemId__IT_ItemId);
                            ObjItem.SaleRate1__IM_SRate1 = ObjTemp.InvoiceItemDetail[j].Rate__IT_Rate;
                            if (ObjTemp.InvoiceItemDetail[j].RateFlag != null && ObjTemp.InvoiceItemDetail[j].RateFlag == "MRP")
                            {
                                ObjItem.SaleRate1__IM_SRate1 = ObjTemp.InvoiceItemDetail[j].MRP__IT_MRP;
                            }
                            ObjItem.HSNId__IM_HSNId = ObjTemp.InvoiceItemDetail[j].HSNId__IT_HSNId;
                            ItemList.Add(ObjItem);

                            ObjNew = ObjTemp.InvoiceItemDetail[j];
                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            RetInvoiceId = ObjAmiDL.Save(ObjNew);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (RetInvoiceId == 1)
                            {
                                RetInvoiceId = Convert.ToInt64(InvoiceId);
                            }

                        }
                    }
                    // In the new path a missing UpdateItemRate key counts as "F", while the edit
                    // path counts it as "T". The HSN code switch is read only when TaxTypeId is
                    // 10.
                    string sUpdateItemRate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateItemRate", "F");
                    string sUpdateHSNCode = "F";
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        sUpdateHSNCode = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");
                    }
                    if (sUpdateItemRate == "T" || sUpdateHSNCode == "T")
                    {
                        Update_Item_Rate_HSNCode(ref ItemList, sUpdateHSNCode, sUpdateItemRate);
                    }
                    // Customer-wise item rates are updated when the key is missing.
                    string sUpdateCItemRate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateCItemRate", "T");
                    if (sUpdateCItemRate == "T")
                    {
                        Update_CustomerWise_Item_Rate(ref ItemList, ObjInvoice);
                    }
                    string svocherreference = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni,
                   "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    // A blank or null AddInStock is set to "T" before the checks below, so an
                    // invoice that leaves it unset still gets its reference and voucher postings.
                    if (ObjInvoice.AddInStock__IM_AddInStock == null || ObjInvoice.AddInStock__IM_AddInStock == "")
                        ObjInvoice.AddInStock__IM_AddInStock = "T";

                    if (svocherreference.ToString() == "T")
                    {
                        // References are written only for invoices that are neither cash nor
                        // cancelled. The extra Charges11 reference follows only when both its
                        // account id and its amount are positive.
                        if (ObjInvoice.CashCredit__IM_CashCredit != EnumCashCredit.Cash.ToString() && ObjInvoice.IsCancel__IM_IsCancel == false)
                        {
                            LogMessage = "Call Function Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (ObjInvoice.AddInStock__IM_AddInStock == "T")
                            {
                                Save_InvoiceToreference(ref ObjInvoice, "New");

                                if ((ObjInvoice.Charges11AccId__IM_Charges11AccId > 0) && ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                                {
                                    Save_InvoiceToreference_TCS(ref ObjInvoice, "New");
                                }
                            }

                            LogMessage = "      Success Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                        }

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        // The voucher is also posted for cash invoices, as long as the invoice
                        // adds to stock and is not cancelled.
                        if (ObjInvoice.AddInStock__IM_AddInStock == "T" && ObjInvoice.IsCancel__IM_IsCancel == false)
                        {
                            Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", ObjInvoice.blnclosing, EnumAppNameSpace.Sales.ToString());
                        }
                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }

                    string sStockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni,
                  "SalesInvoiceNew", "StockSaveFlag", "T");
                    // Cancelled invoices write no stock rows, nor do bills made from challans: their
                    // challans moved the goods.
                    if (sStockSaveFlag.ToString() == "T" && ObjInvoice.IsCancel__IM_IsCancel == false && string.IsNullOrEmpty(ObjInvoice.ChallanId__IM_ChallanIds))
                    {
                        LogMessage = "Call Function Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Invoice ObjTemp1 = (Invoice)ObjInvoice;
                        Save_InvoiceToStockMaster(ref ObjTemp1, "New", ObjInvoice.blnclosing);
                        LogMessage = "      Success Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (ObjInvoice.SaveFlag == EnumObjectFlag.Edit.ToString())
                {

                    // In an edit, linked orders are processed with the Edit flag before the master
                    // row is saved. The block at the end of the method then calls order routines
                    // with the New flag.
                    if (ObjInvoice.OrderId__IM_OrderId > 0)
                    {
                        if (ObjInvoice.OrderSRNoClear_Flag == true)
                        {
                            UpdateOrder_SrNo_Clear_Dress_Transaction(ObjInvoice.OrderId__IM_OrderId, ObjInvoice.Id__IM_Id, EnumObjectFlag.Edit.ToString());
                        }
                        else
                        {
                            UpdateOrderClear_Dress_Transaction(ObjInvoice.OrderId__IM_OrderId, ObjInvoice.Id__IM_Id, EnumObjectFlag.Edit.ToString());
                        }
                    }
                    else 
                        if (ObjInvoice.OrderClear_Flag == true)
                    {
                        UpdateOrderClear_Dress_Transaction(ObjInvoice.OrderId__IM_OrderId, ObjInvoice.Id__IM_Id, EnumObjectFlag.Edit.ToString());
                    }

                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjNew = (BaseInvoice)ObjInvoice;
                    RetInvoiceId = ObjAmiDL.Save(ObjNew); 
                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // As in the new path, only a master result of 1 continues, but here the id
                    // comes from the invoice itself and no new id is drawn.
                    if (RetInvoiceId == 1)
                    {
                        RetInvoiceId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        string sUpdateTransport = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni,
                            "SalesInvoiceNew", "UpdateTransport", "T");
                        if (sUpdateTransport == "T")
                        {
                            Update_Transport_CustomerWise(ref ObjInvoice);
                        }
                    }
                    else
                    {
                      return RetInvoiceId;  
                    }

                    // Opens a connection into cn for the line delete below, which issues its
                    // command on that field.
                    cn = objCmp.ConnectForReader(EnumConAccess.InventoryOpen);
                    if (RetInvoiceId > 0)
                    {
                        // All lines of the invoice are deleted and every current line is saved
                        // again as New, so lines removed from the list are no longer stored.
                        string sql = @"Delete from invoice_transaction where IT_Id=@Id";
                        LogMessage = " ***********  " + sql;
                        oGlobal.objLog.WriteLog(LogMessage);
                        MySqlCommand _sqlcom = new MySqlCommand(sql, cn);
                        _sqlcom.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        _sqlcom.ExecuteNonQuery();
                        LogMessage = " ***********   Delete SuccessFully  ~ RecordId : " + ObjInvoice.Id__IM_Id;
                        oGlobal.objLog.WriteLog(LogMessage);
                        Invoice ObjTemp1 = (Invoice)ObjInvoice;
                        for (int i = 0; i < ObjTemp1.InvoiceItemDetail.Count; i++)
                        {
                            ObjTemp1.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjTemp1.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                            ObjItem.Id__IM_ItemId = Convert.ToInt64(ObjTemp1.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem.SaleRate1__IM_SRate1 = ObjTemp1.InvoiceItemDetail[i].Rate__IT_Rate;
                            if (ObjTemp1.InvoiceItemDetail[i].RateFlag != null && ObjTemp1.InvoiceItemDetail[i].RateFlag == "MRP")
                            {
                                ObjItem.SaleRate1__IM_SRate1 = ObjTemp1.InvoiceItemDetail[i].MRP__IT_MRP;
                            }
                            ObjItem.HSNId__IM_HSNId = ObjTemp1.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ItemList.Add(ObjItem);

                            ObjNew = ObjTemp1.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            RetInvoiceId = ObjAmiDL.Save(ObjNew);
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (RetInvoiceId == 1)
                            {
                                RetInvoiceId = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }

                        }
                    }
                    // Unlike in the new path, a missing UpdateItemRate key means the item rates
                    // are updated.
                    string sUpdateItemRate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni,
                        "SalesInvoiceNew", "UpdateItemRate", "T");
                    string sUpdateHSNCode = "F";
                    if (ObjInvoice.TaxTypeId__IM_TaxTypeId == 10)
                    {
                        sUpdateHSNCode = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateHSNCode", "F");
                    }
                    if (sUpdateItemRate == "T" || sUpdateHSNCode == "T")
                    {
                        Update_Item_Rate_HSNCode(ref ItemList, sUpdateHSNCode, sUpdateItemRate);
                    }
                    string sUpdateCItemRate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "UpdateCItemRate", "T");
                    if (sUpdateCItemRate == "T")
                    {
                        Update_CustomerWise_Item_Rate(ref ItemList, ObjInvoice);
                    }

                    // As in the new path, a missing flag counts as "T", so references and vouchers
                    // are reposted at the edited amounts.
                    string svocher = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni,
                 "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");

                    if (ObjInvoice.AddInStock__IM_AddInStock == null || ObjInvoice.AddInStock__IM_AddInStock == "")
                        ObjInvoice.AddInStock__IM_AddInStock = "T";

                    if (svocher.ToString() == "T")
                    {
                       
                        // Earlier references and vouchers of type "I" for this invoice are removed
                        // whenever the flag is "T". As a result, a cancelled invoice ends with
                        // neither, and a cash invoice ends with the voucher only.
                        Delete_FromReference(ObjInvoice.Id__IM_Id, "I");
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id, "I");

                        if (ObjInvoice.CashCredit__IM_CashCredit != EnumCashCredit.Cash.ToString() && ObjInvoice.IsCancel__IM_IsCancel == false)
                        {
                            if (ObjInvoice.AddInStock__IM_AddInStock == "T")
                            {
                                Save_InvoiceToreference(ref ObjInvoice, "New");
                                if ((ObjInvoice.Charges11AccId__IM_Charges11AccId > 0) && ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                                {
                                    Save_InvoiceToreference_TCS(ref ObjInvoice, "New");
                                }
                            }
                        }

                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        if (ObjInvoice.AddInStock__IM_AddInStock == "T" && ObjInvoice.IsCancel__IM_IsCancel == false)
                        {
                            Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", ObjInvoice.blnclosing, EnumAppNameSpace.Sales.ToString());
                        }
                        LogMessage = "Success .... Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }

                    string sStockSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni,
                   "SalesInvoiceNew", "StockSaveFlag", "T");
                    // Stock rows are deleted and rebuilt only for a non-cancelled invoice when
                    // StockSaveFlag is "T". For an invoice built from challans the delete still
                    // runs, but no rows are written again.
                    if (sStockSaveFlag.ToString() == "T" && ObjInvoice.IsCancel__IM_IsCancel == false)
                    {

                        LogMessage = "Call Function Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Success.... Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);
                        LogMessage = "Call FunctionSave_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Invoice ObjTemp1 = (Invoice)ObjInvoice;
                        if (string.IsNullOrEmpty(ObjInvoice.ChallanId__IM_ChallanIds))
                            Save_InvoiceToStockMaster(ref ObjTemp1, "New", ObjInvoice.blnclosing);
                        LogMessage = "      Suceess.... Save_InvoiceToStockMaster";
                        oGlobal.objLog.WriteLog(LogMessage);

                    }
                    // Runs on every edit, after all the rewrites and whatever the INI flags say.
                    Update_salesReturnAmountIn_invoice_master(ObjInvoice.Id__IM_Id);
                }

                // Both paths reach this point unless they returned early. It is skipped when
                // RetInvoiceId is not positive, as with an unknown SaveFlag.
                if (RetInvoiceId > 0)
                {
                    LogMessage = "Call Function UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // An invoice whose Note1 is "Dyeing" clears dyeing records by its id. Every
                    // other invoice clears the challans listed in its challan ids, with
                    // RetInvoiceId passed along.
                    if (ObjInvoice.Note1__IM_Note1 == "Dyeing")
                    {
                        Clear_Dyeing(ObjInvoice.Id__IM_Id, "");
                    }
                    else
                    {
                        UpdateChallanClear(ObjInvoice.ChallanId__IM_ChallanIds, RetInvoiceId, "");
                    }
                    // Order clearing here always passes the New flag, whichever path ran.
                    if (ObjInvoice.OrderId__IM_OrderId > 0)
                    {
                        if (ObjInvoice.OrderSRNoClear_Flag == true)
                        {
                            UpdateOrder_SrNo_Clear_Dress(ObjInvoice.OrderId__IM_OrderId, ObjInvoice.Id__IM_Id, EnumObjectFlag.New.ToString());
                        }
                        else
                        {
                            UpdateOrderClear_Dress(ObjInvoice.OrderId__IM_OrderId, ObjInvoice.Id__IM_Id, EnumObjectFlag.New.ToString());
                        }
                    }
                    else if (ObjInvoice.OrderClear_Flag == true)
                    {
                        UpdateOrderClear_Dress_Transaction(ObjInvoice.OrderId__IM_OrderId, ObjInvoice.Id__IM_Id, EnumObjectFlag.New.ToString());
                    }
                    LogMessage = "      Success  UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);
               }
                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                    oGlobal.objLog.WriteLog(LogMessage);
                    LogMessage = "Return InvoiceId : " + RetInvoiceId.ToString();
                    oGlobal.objLog.WriteLog(LogMessage);

                return RetInvoiceId;
            }
            catch (Exception ex)
            {
                // Any exception in either path ends here, and the method returns 0, the same value
                // as for an unknown SaveFlag.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                   + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion

        #region "Save_InvoiceToreference_TCS"

        /// <summary>
        /// Posts an invoice's Charges11 amount as a "TCS" reference row keyed by the invoice id,
        /// then calls Clear_Reference_TCS with the same id, type and amount. Cancelled invoices and
        /// those whose InvoiceType is "Proforma Invoice" are skipped. Errors are shown and logged
        /// without being rethrown, so Save goes on with its voucher and stock steps.
        /// </summary>
        public void Save_InvoiceToreference_TCS(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {

                if (ObjInvoice.IsCancel__IM_IsCancel == true)
                {
                    return;
                }
                if (ObjInvoice.InvoiceType__IM_InvoiceType != null && ObjInvoice.InvoiceType__IM_InvoiceType.ToString() == "Proforma Invoice")
                {
                    return;
                }



                // Opens a connection into the shared cn field before the reference object, built
                // with objCmp and oGlobal, is filled and saved.
                cn = objCmp.ConnectForReader(EnumConAccess.InventoryOpen);

                referenceM ObjreferenceM = new referenceM(objCmp, oGlobal);

                ObjreferenceM.Id__R_Id = ObjInvoice.Id__IM_Id;
                ObjreferenceM.MacId__R_MacId = ObjInvoice.MacId__IM_MacId;
                ObjreferenceM.RecId__R_RecId = ObjInvoice.RecordId__IM_RecId;
                ObjreferenceM.UserId__R_UserId = ObjInvoice.UserId__IM_UserId;
                ObjreferenceM.Year__R_Year = ObjInvoice.Year__IM_Year;

                ObjreferenceM.Type__R_Type = "TCS";
                ObjreferenceM.RefId__R_RefId = 0;
                ObjreferenceM.RefType__R_RefType = "Z";

                ObjreferenceM.No__R_No = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                ObjreferenceM.StrNo__R_StrNo = ObjInvoice.StrInvNo__IM_StrInvNo;
                ObjreferenceM.Date__R_Date = ObjInvoice.Date__IM_Date;
                // The account and amount come from the invoice's Charges11 fields, not from its
                // party account or bill amount.
                ObjreferenceM.AccId__R_AccId = ObjInvoice.Charges11AccId__IM_Charges11AccId;
                ObjreferenceM.Amount__R_Amt = ObjInvoice.Charges11Amt__IM_Charges11Amt;
                ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                // The row is signed 'C' and starts with Clear and ManualClear set to "F"; the
                // Clear_Reference_TCS call after the save then works on it by id, type and amount.
                ObjreferenceM.Sign__R_Sign = 'C';
                ObjreferenceM.AgentId__R_AgentId = ObjInvoice.AgentId__IM_AgentId;
                ObjreferenceM.Clear__R_Clear = "F";
                ObjreferenceM.ManualClear__R_ManualClear = "F";
                AmiData ObjNew = new AmiData();
                ObjreferenceM.SaveFlag = EnumObjectFlag.New.ToString();

                ObjNew = ObjreferenceM;
                ObjAmiDL.Save(ObjNew);

                Clear_Reference_TCS(ObjreferenceM.Id__R_Id, ObjreferenceM.Type__R_Type, ObjreferenceM.Amount__R_Amt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                   + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion
        
    }
}
