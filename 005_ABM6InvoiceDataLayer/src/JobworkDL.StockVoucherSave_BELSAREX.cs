/*
 * Reads jobwork vouchers with per-voucher transaction totals for a filtered listing, and saves
 * jobwork stock vouchers with their item lines, stock_master rows and stock_reference links.
 * Save_StockVoucher_BELSAREX drives each save: it writes the master row, then the item lines, then
 * the stock_master rows when the company INI setting StockSaveFlag is "T", and finally rebuilds
 * the stock_reference rows. Editing a voucher first deletes its transaction and stock rows and
 * then inserts them again as new. The first voucher's id becomes the OrderId stamped on every
 * later voucher in the same list. Every method catches its own exceptions, shows and logs a
 * message and returns null, 0 or nothing, so the calling method goes on to its next step.
 */
#region Using directives
using Weldano;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Item;
using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_Reference;
using ABM6_Reference.Defination;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using MySql.Data.Common;
using ABM6_Voucher;
using ABM6_Voucher.Defination;


#endregion

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Builds one SQL query in two levels. The inner select joins each jobwork_master row to
        /// its worker, supplier, city, sales account, item and transaction rows, applies the
        /// filters and groups per voucher. The outer select left-joins a count of cleared vouchers
        /// that refer to it. Returns the filled DataTable, or null after an error.
        /// </summary>
        public DataTable ReadAll_JobworkNew_Process2(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The connection is kept in the shared cn field, which every method here
                // overwrites with a fresh connection before use.
                this.cn = this.objCmp.ConnectForReader(0L);
                List<Jobwork> pInvoice = new List<Jobwork>();
                string CommandText = "";
                MySqlCommand selectCommand = new MySqlCommand();
                int length = CommandText.Length;
                length--;
                // The yyyy-MM-dd format is what lets these strings compare as MySQL date literals
                // against date(M.IM_Date) in the date-range clause.
                string str = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string str2 = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                CommandText = "select A.*,ifnull(B.ctr,0) ctr from ";
                CommandText = CommandText + "  (select M.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc ,I.IM_ItemName DuptaQuality, ";
                // Only IT_Pcs and IT_Mtrs are summed. The other IT_ columns are taken as plain
                // values, not totals. Pending is total metres minus IT_TotalPcs: lines of 40 and
                // 60 metres with IT_TotalPcs 70 give Pending 30.
                CommandText = CommandText + "  sum(IT_Pcs) totalQty,sum(IT_Mtrs) totalMtrs, IT_RcvdPcs  FinishedPcs, IT_DamagedPCS  DamagedPcs, IT_SortedPcs  SortedPcs, IT_TotalPcs  NetUsedMtrs, IT_RMMtrs  UsedMtrs,(sum(IT_Mtrs) - IT_TotalPcs) Pending";
                CommandText = CommandText + "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,items I, jobwork_transaction TB ";
                // All joins are inner joins, so a voucher that lacks a customer, supplier, city
                // detail, sales account, item or transaction row drops out of the result.
                CommandText = CommandText + " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id and M.IM_SpartyId = I.IM_ItemId    ";
                CommandText = CommandText + " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";
                // FilterAccType decides which party column CustId is compared with: "Worker" uses
                // IM_CustId and "Supplier" uses IM_SuppId. A CustId of 0, or any other type text,
                // adds no party filter.
                if (ObjInvoiceFilter.FilterAccType != null)
                {
                    if (ObjInvoiceFilter.FilterAccType.ToString() == "Worker")
                    {
                        if (ObjInvoiceFilter.CustId != 0L)
                        {
                            CommandText = CommandText + " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                    else if (ObjInvoiceFilter.FilterAccType.ToString() == "Supplier")
                    {
                        if (ObjInvoiceFilter.CustId != 0L)
                        {
                            CommandText = CommandText + " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                        }
                    }
                }
                // This keeps only transaction rows of that item, so the sums then cover only that
                // item's lines and not the whole voucher.
                if (ObjInvoiceFilter.ItemId > 0L)
                {
                    CommandText = CommandText + " and TB.IT_ItemId =" + ObjInvoiceFilter.ItemId;
                }
                // InvoiceNo only switches the range on. The bounds come from strStartNum and
                // strEndNum, and both ends are inclusive.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    CommandText = CommandText + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    selectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    selectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }
                // The literal text "null" selects vouchers whose reference is a single space. Any
                // other text is a prefix match, so "AB" matches "AB12".
                if ((ObjInvoiceFilter.CustRefNo != null) && (ObjInvoiceFilter.CustRefNo.ToString() != ""))
                {
                    if (ObjInvoiceFilter.CustRefNo == "null")
                    {
                        CommandText = CommandText + " and M.IM_CustRefNo  = ' ' ";
                    }
                    else
                    {
                        CommandText = CommandText + " and M.IM_CustRefNo like concat(@CustRefNo, '%')";
                        selectCommand.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo);
                    }
                }
                if ((ObjInvoiceFilter.OtherRefNo != null) && (ObjInvoiceFilter.OtherRefNo.ToString() != ""))
                {
                    if (ObjInvoiceFilter.OtherRefNo == "null")
                    {
                        CommandText = CommandText + " and M.IM_OtherRef  = ' ' ";
                    }
                    else
                    {
                        CommandText = CommandText + " and M.IM_OtherRef like concat(@OtherRefNo, '%')";
                        selectCommand.Parameters.AddWithValue("@OtherRefNo", ObjInvoiceFilter.OtherRefNo);
                    }
                }
                // 'A' means all vouchers. Any other character must equal IM_Cleared exactly.
                if (ObjInvoiceFilter.Cleared != 'A')
                {
                    CommandText = CommandText + " and M.IM_Cleared = '" + ObjInvoiceFilter.Cleared + "'";
                }
                if ((ObjInvoiceFilter.InvType != null) && (ObjInvoiceFilter.InvType.ToString() != ""))
                {
                    CommandText = CommandText + " and M.IM_Prefix = @InvType";
                    selectCommand.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }
                if ((ObjInvoiceFilter.Suffix != null) && (ObjInvoiceFilter.Suffix.ToString() != ""))
                {
                    CommandText = CommandText + " and M.IM_Suffix = @Suffix";
                    selectCommand.Parameters.AddWithValue("@Suffix", ObjInvoiceFilter.Suffix);
                }
                if ((ObjInvoiceFilter.MainProduct != null) && (ObjInvoiceFilter.MainProduct.ToString() != ""))
                {
                    CommandText = CommandText + " and M.IM_Previous =  @MainProduct";
                    selectCommand.Parameters.AddWithValue("@MainProduct", ObjInvoiceFilter.MainProduct);
                }
                if ((ObjInvoiceFilter.JobInFlag != null) && (ObjInvoiceFilter.JobInFlag.ToString() != ""))
                {
                    CommandText = CommandText + " and M.IM_Next =  @JobInFlag";
                    selectCommand.Parameters.AddWithValue("@JobInFlag", ObjInvoiceFilter.JobInFlag);
                }
                // -1.0 marks a missing bound. Each bound that is given is inclusive.
                if (ObjInvoiceFilter.AmountFrom != -1.0)
                {
                    CommandText = CommandText + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1.0)
                {
                    CommandText = CommandText + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                // SalesAccIds is a comma-separated list. Each entry is trimmed of spaces and
                // quotes, blank entries are skipped, and each kept entry becomes its own
                // parameter. For example, "'5', 7,," binds @SalesAccId0='5' and @SalesAccId1='7'.
                if (ObjInvoiceFilter.SalesAccIds.Length > 0)
                {
                    string[] salesAccIds = ObjInvoiceFilter.SalesAccIds.Split(',');
                    List<string> salesAccParams = new List<string>();
                    for (int n = 0; n < salesAccIds.Length; n++)
                    {
                        string accId = salesAccIds[n].Trim().Trim('\'', '"').Trim();
                        if (accId == "")
                        {
                            continue;
                        }
                        // The name uses the loop index, so skipped entries leave gaps in the
                        // numbering, but every name stays unique.
                        string paramName = "@SalesAccId" + n;
                        salesAccParams.Add(paramName);
                        selectCommand.Parameters.AddWithValue(paramName, accId);
                    }
                    // If every entry was blank, no IN clause is added and sales accounts are not
                    // filtered.
                    if (salesAccParams.Count > 0)
                    {
                        CommandText = CommandText + " and M.IM_SalesAccId in " + "  (" + string.Join(",", salesAccParams) + ")";
                    }
                }
                if (ObjInvoiceFilter.UserId > 0L)
                {
                    CommandText = CommandText + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }
                if (ObjInvoiceFilter.DupattaItem > 0L)
                {
                    CommandText = CommandText + " and M.IM_SPartyId =" + ObjInvoiceFilter.DupattaItem;
                }
                // A non-zero EditId fetches exactly that voucher and skips the year and date
                // filters.
                if (ObjInvoiceFilter.EditId != 0L)
                {
                    CommandText = CommandText + " and M.IM_Id = " + ObjInvoiceFilter.EditId + " " + Environment.NewLine;
                }
                else
                {
                    // The year filter is added only when the requested range lies inside the
                    // company's period. A wider range relies on the date clause alone.
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                    {
                        CommandText = CommandText + " And M.IM_Year = '" + this.objCmp.CurrentYear + "' ";
                    }
                    CommandText = CommandText + " And  date(M.IM_Date) BETWEEN ('" + str + "') and ('" + str2 + "')" + Environment.NewLine;
                }
                // IT_Id joins to M.IM_Id, so grouping by it gives one row per voucher.
                CommandText = CommandText + " group by TB.IT_ID ";
                CommandText = CommandText + "  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo ) A ";
                CommandText = CommandText + " left join";
                // For each referenced voucher, this counts the vouchers with IM_Cleared 'T' that
                // point to it through IM_RefId. Vouchers with no such rows get null, which ifnull
                // in the outer select turns into 0.
                CommandText = CommandText + " (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  B on A.IM_Id = B.IM_RefId ";
                // "T" keeps vouchers that have at least one clearing voucher and "F" keeps those
                // with none. Any other value keeps all. The HAVING clause filters on the ctr alias
                // of the outer select.
                if ((ObjInvoiceFilter.ManualClear != null) && (ObjInvoiceFilter.ManualClear.ToString() != ""))
                {
                    if (ObjInvoiceFilter.ManualClear.ToString() == "T")
                    {
                        CommandText = CommandText + "  having  ctr > 0";
                    }
                    else if (ObjInvoiceFilter.ManualClear.ToString() == "F")
                    {
                        CommandText = CommandText + " having  ctr = 0 ";
                    }
                }
                selectCommand.CommandText = CommandText;
                selectCommand.Connection = this.cn;
                MySqlDataAdapter adapter = new MySqlDataAdapter(selectCommand);
                DataTable dtbl = new DataTable();
                adapter.Fill(dtbl);
                return dtbl;
            }
            catch (Exception ex)
            {
                // On failure the error is shown and logged, and null is returned, so callers must
                // check for null before using the table.
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;   
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Saves each voucher in the list in order and returns the OrderId, which is the save
        /// result of the first voucher. Returns 0 if any exception escapes the loop, and vouchers
        /// saved before that point stay saved.
        /// </summary>
        public Int64 Save_StockVoucher_BELSAREX(List<BaseInvoice> LstInvoice)
        {
            try
            {
                // returnVal holds the latest save result. It gates the later steps for the same
                // voucher and is passed as the id to the stock-reference step.
                Int64 returnVal = 0;
                // Stays 0 while the first voucher is saved and is set from its result at the end
                // of the first pass.
                Int64 OrderId = 0;
                for (int k = 0; k < LstInvoice.Count; k++)
                {
                    BaseInvoice ObjInv = new BaseInvoice();
                    ObjInv = (BaseInvoice)LstInvoice[k];

                    AmiData objAmiData = new AmiData();
                    List<Item> ObjItem = new List<Item>();
                    // Only "New" and "Edit" save anything. With any other SaveFlag, the
                    // stock-reference step at the end of the loop still runs with the current
                    // returnVal.
                    if (ObjInv.SaveFlag == "New")
                    {                     
                        ObjInv.MacId__IM_MacId = this.oGlobal.MacId;
                        // RecId must be fetched before the id, because GetId takes it as input.
                        // The id is kept in the InvoiceId field and reused for every line of this
                        // voucher.
                        ObjInv.RecordId__IM_RecId = GetRecId(ObjInv.Type__IM_Type);                        
                        this.InvoiceId = GetId(ObjInv.Type__IM_Type, ObjInv.RecordId__IM_RecId);
                        ObjInv.Id__IM_Id = Convert.ToInt64(InvoiceId);
                        ObjInv.OrderId__IM_OrderId = OrderId;
                        // The amount in words is rebuilt from the bill amount before each save, so
                        // it always matches the saved amount.
                        ObjInv.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInv.BillAmt__IM_BillAmt, "");
                        objAmiData = ObjInv;
                        returnVal = this.ObjAmiDL.Save(objAmiData);
                        // A save result of 1 is replaced by the new voucher id, so a positive
                        // returnVal means the master row was saved and holds its id.
                        if (returnVal == 1)
                        {
                            returnVal = Convert.ToInt64(InvoiceId);
                        }
                        if (returnVal > 0)
                        {
                            Jobwork ObjInvoice = (Jobwork)ObjInv;
                            // Each line receives the master's id, a "New" flag and the shared
                            // OrderId before it is saved.
                            for (int i = 0; i < ObjInvoice.InvoiceItemDetail.Count; i++)
                            {
                                ObjInvoice.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                                ObjInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                                ObjInvoice.InvoiceItemDetail[i].OrderId__IT_OrderId = OrderId;

                                Item ObjSaleOrderItem = new Item();
                                ObjSaleOrderItem.Id__IM_ItemId = Convert.ToInt64(ObjInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                ObjSaleOrderItem.SaleRate1__IM_SRate1 = ObjInvoice.InvoiceItemDetail[i].Rate__IT_Rate;
                                ObjItem.Add(ObjSaleOrderItem);

                                objAmiData = ObjInvoice.InvoiceItemDetail[i];
                                // Each line save overwrites returnVal, so after the loop it
                                // reflects the last line. A voucher with no lines keeps the
                                // master's result.
                                returnVal = this.ObjAmiDL.Save(objAmiData);
                                if (returnVal == 1)
                                {
                                    returnVal = Convert.ToInt64(InvoiceId);
                                }
                            }
                        }

                        // The setting defaults to "T", so stock rows are written unless the
                        // company INI file sets StockSaveFlag to something else.
                        string StockFLag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "StockSaveFlag", "T");
                        if (returnVal > 0 && StockFLag.ToString() == "T")
                        {
                            this.Save_StockVoucherToStockMasterBELSAREX(ref ObjInv, "New");
                        }
                    }
                    else if (ObjInv.SaveFlag == "Edit")
                    {
                        // Edited vouchers take the batch OrderId, except when the sales account
                        // equals oGlobal.Jobout; then the voucher's own id is used.
                        ObjInv.OrderId__IM_OrderId = OrderId;
                        if (ObjInv.SalesAccId__IM_SalesAccId == this.oGlobal.Jobout)
                        {
                            ObjInv.OrderId__IM_OrderId = ObjInv.Id__IM_Id;
                        }
                        ObjInv.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInv.BillAmt__IM_BillAmt, "");
                        ObjInv.SaveFlag = "Edit";
                        // WhereCondition limits the update to this voucher's master row.
                        ObjInv.WhereCondition = "IM_Id=" + ObjInv.Id__IM_Id;
                        objAmiData = ObjInv;
                        returnVal = this.ObjAmiDL.Save(objAmiData);
                        if (returnVal == 1)
                        {
                            returnVal = Convert.ToInt64(ObjInv.Id__IM_Id);
                        }
                        this.cn = this.objCmp.ConnectForReader(0L);
                        if (returnVal > 0)
                        {
                            // Removes this voucher's lines except those with IT_RMExtra2 'T'.
                            // Every line in the list is then inserted again as "New", next to any
                            // kept rows.
                            string CommandText = "Delete from jobwork_transaction where IT_Id=" + ObjInv.Id__IM_Id+" and IT_RMExtra2 != 'T' ";
                            MySqlCommand command = new MySqlCommand(CommandText, this.cn);
                            command.ExecuteNonQuery();
                            Jobwork ObjInvoice = (Jobwork)ObjInv;
                            for (int i = 0; i < ObjInvoice.InvoiceItemDetail.Count; i++)
                            {
                                ObjInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                                ObjInvoice.InvoiceItemDetail[i].Id__IT_Id = ObjInv.Id__IM_Id;
                                ObjInvoice.InvoiceItemDetail[i].OrderId__IT_OrderId = OrderId;
                                objAmiData = ObjInvoice.InvoiceItemDetail[i];
                                returnVal = this.ObjAmiDL.Save(objAmiData);
                                if (returnVal == 1)
                                {
                                    returnVal = Convert.ToInt64(ObjInv.Id__IM_Id);
                                }
                            }
                        }
                        // In the edit path this step does not depend on returnVal. The voucher's
                        // stock_master rows for its prefix are deleted and written again from
                        // StockSummory.
                        string StockFLag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "JobworkOutNew", "StockSaveFlag", "T");
                        if (StockFLag.ToString() == "T")
                        {
                            Delete_StockVoucher_From_stock_masterBELSAREX(ObjInv.Id__IM_Id, ObjInv.Prefix__IM_Prefix);
                            this.Save_StockVoucherToStockMasterBELSAREX(ref ObjInv, "New");
                        }
                    }
                    // Only the first voucher sets OrderId. For example, if it saves with id 500,
                    // later vouchers and their lines carry OrderId 500, and the method returns
                    // 500.
                    if (k == 0)
                    {
                        OrderId = returnVal;
                    }
                    // Runs for every voucher, using returnVal as the stock_reference id. After
                    // successful saves that value is the voucher's id.
                    Save_StockVoucher_to_stockreferenceBELSAREX(ref ObjInv, returnVal);
                }
                return OrderId;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;   
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0L;
            }
        }

        /// <summary>
        /// Writes one stock_master row for each StockSummory entry whose StockFlag is "T". The
        /// quantity is the entry's metres, stored with sign '-'. After each row, the opening and
        /// closing stock of that item is recalculated. Errors are shown and logged, and nothing is
        /// returned.
        /// </summary>
        public void Save_StockVoucherToStockMasterBELSAREX(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                // One StockMaster object is reused for every row, and its fields are assigned
                // again inside the loop before each save.
                StockMaster objStockMaster = new StockMaster(objCmp,oGlobal);
                Jobwork objInvoice = (Jobwork)ObjInvoice;
                for (int i = 0; i < objInvoice.StockSummory.Count; i++)
                {
                    if (objInvoice.StockSummory[i].StockFlag == "T")
                    {
                        objStockMaster.Id__S_Id = objInvoice.Id__IM_Id;
                        objStockMaster.MacId__S_MacId = objInvoice.MacId__IM_MacId;
                        objStockMaster.RecId__S_RecId = objInvoice.RecordId__IM_RecId;
                        objStockMaster.Date__S_Date = objInvoice.Date__IM_Date;
                        objStockMaster.Year__S_Year = objInvoice.Year__IM_Year;
                        objStockMaster.EntryNo__S_EntryNo = "";
                        objStockMaster.AccId__S_AccId = (long)objInvoice.CustomerId__IM_CustId;
                        objStockMaster.QtySign__S_QtySign = '-';
                        objStockMaster.BillNo__S_BillNo = objInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                        objStockMaster.VoucherType__S_VoucherType = objInvoice.Prefix__IM_Prefix.ToString();
                        // These values go through ToString and Parse. A value that does not parse
                        // throws, and the catch then stops the remaining entries while earlier
                        // rows stay saved.
                        objStockMaster.SrNo__S_SrNo = int.Parse(objInvoice.StockSummory[i].SrNo__SR_SRNo.ToString());
                        objStockMaster.ItemId__S_ItemId = long.Parse(objInvoice.StockSummory[i].ItemId__SR_ItemId.ToString());
                        objStockMaster.Qty__S_Qty = double.Parse(objInvoice.StockSummory[i].Mtrs__SR_Mtrs.ToString());
                        objStockMaster.SaveFlag = "New";
                        objStockMaster.WhereCondition = "";
                        AmiData objAmiData = new AmiData();
                        objAmiData = objStockMaster;
                        this.ObjAmiDL.Save(objAmiData);

                        // The recalculation runs after each row, so an item that appears in
                        // several entries is recalculated several times.
                        UpdateOPStock.UpdateopeningClosing_Stock(objStockMaster.ItemId__S_ItemId, objCmp,oGlobal,ObjAmiDL);
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;  
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes every stock_master row for the given voucher id and voucher type, then
        /// recalculates stock for each item those rows held.
        /// </summary>
        public void Delete_StockVoucher_From_stock_masterBELSAREX(long Id, string Flag)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                // The item list is read before the delete, because afterwards the rows needed to
                // find which items to recompute would be gone. Rows are collected with the same
                // voucher type as the delete, so the recalculation covers every removed item.
                string CommandText = " select * from stock_master where S_Id=" + Id +" and S_VoucherType = @Flag  group by S_ItemId  ";
                MySqlDataAdapter adapter = new MySqlDataAdapter(CommandText, this.cn);
                adapter.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                DataTable dtbl = new DataTable();
                adapter.Fill(dtbl);

                this.cn = this.objCmp.ConnectForReader(0L);
                MySqlCommand command = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType  =  @Flag", this.cn);
                command.Parameters.AddWithValue("@Flag", Flag);
                command.ExecuteNonQuery();

                // The loop goes through each distinct item read before the delete and recalculates
                // it with the transaction variant of the stock update.
                for (int i = 0; i < dtbl.Rows.Count; i++)
                {
                    long l = long.Parse(dtbl.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock_Transaction(l, this.objCmp,oGlobal,ObjAmiDL);
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;  
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the stock_reference rows of one voucher in three phases. First, the source rows
        /// its old rows pointed at are reopened with SR_Clear 'F'. Next, the old rows are deleted.
        /// Last, new rows are inserted from StockSummory and each referenced source row gets the
        /// clear status of its entry.
        /// </summary>
        public void Save_StockVoucher_to_stockreferenceBELSAREX(ref BaseInvoice ObjInvoice, long Id)
        {
            try
            {
                AmiData objAmiData = new AmiData();

                this.cn = this.objCmp.ConnectForReader(0L);
                string CommandText = "select * from stock_reference where SR_Id=" + Id.ToString() + " and SR_Type=@Type";
                MySqlCommand command = new MySqlCommand(CommandText, this.cn);
                command.Parameters.AddWithValue("@Type", ObjInvoice.Prefix__IM_Prefix);
                // While this reader is open, its connection cannot run another command, so the
                // updates inside the loop use the separate connection from ConnectForReader(1L).
                MySqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    this.cn = this.objCmp.ConnectForReader(1L);
                    // SR_refId, SR_refType, SR_ItemId and SR_SrNo of the old row identify the
                    // source row it cleared. Resetting that row to 'F' undoes the old clearing
                    // before the new rows apply their own.
                    CommandText = "update  stock_reference set SR_Clear = 'F' where SR_Id=@RefId and SR_Type = @RefType and  SR_ItemId = @ItemId and SR_SrNo = @SrNo";
                    MySqlCommand command2 = new MySqlCommand(CommandText, this.cn);
                    command2.Parameters.AddWithValue("@RefId", reader["SR_refId"]);
                    command2.Parameters.AddWithValue("@RefType", reader["SR_refType"]);
                    command2.Parameters.AddWithValue("@ItemId", reader["SR_ItemId"]);
                    command2.Parameters.AddWithValue("@SrNo", reader["SR_SrNo"]);
                    command2.ExecuteNonQuery();
                }
                // The reader must be closed before the delete, which runs on a newly opened
                // connection.
                reader.Close();
                this.cn = this.objCmp.ConnectForReader(0L);
                CommandText = "Delete from stock_reference where SR_Id=" + Id.ToString() + " and SR_Type=@Type";
                MySqlCommand command3 = new MySqlCommand(CommandText, this.cn);
                command3.Parameters.AddWithValue("@Type", ObjInvoice.Prefix__IM_Prefix);
                command3.ExecuteNonQuery();
                Jobwork objInvoice = (Jobwork)ObjInvoice;
                for (int i = 0; i < objInvoice.StockSummory.Count; i++)
                {
                    long RefId = objInvoice.StockSummory[i].RefId__SR_RefId;
                    // Entries with zero or negative metres are not stored, but the command below
                    // still updates their source row's clear status.
                    if (objInvoice.StockSummory[i].Mtrs__SR_Mtrs > 0.0)
                    {
                        objInvoice.StockSummory[i].Id__SR_Id = Id;
                        objInvoice.StockSummory[i].MacId__SR_MacId = objInvoice.MacId__IM_MacId;
                        objInvoice.StockSummory[i].RecId__SR_RecId = objInvoice.RecordId__IM_RecId;
                        objInvoice.StockSummory[i].SaveFlag = "New";
                        objAmiData = objInvoice.StockSummory[i];
                        long l2 = this.ObjAmiDL.Save(objAmiData);
                        if (l2 == 1L)
                        {
                            l2 = Convert.ToInt64(Id);
                        }
                    }
                    // The source row is found by the entry's RefId, RefType, SrNo and ItemId and
                    // receives the entry's Clear value. An entry with Clear 'T' marks its source
                    // cleared; one with 'F' leaves it open.
                    CommandText = "update stock_reference Set SR_Clear=@Clear where SR_Id=" + objInvoice.StockSummory[i].RefId__SR_RefId + " and SR_Type= @RefType and SR_SrNo=@SrNo and SR_ItemId=" + objInvoice.StockSummory[i].ItemId__SR_ItemId;
                    this.cn = this.objCmp.ConnectForReader(0L);
                    MySqlCommand command4 = new MySqlCommand(CommandText, this.cn);
                    command4.Parameters.AddWithValue("@Clear", objInvoice.StockSummory[i].Clear__SR_Clear);
                    command4.Parameters.AddWithValue("@RefType", objInvoice.StockSummory[i].RefType__SR_RefType);
                    command4.Parameters.AddWithValue("@SrNo", objInvoice.StockSummory[i].SrNo__SR_SRNo);
                    command4.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The error is shown and logged. The method returns nothing, so
                // Save_StockVoucher_BELSAREX carries on with its next voucher.
                LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;    
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }                  
    }
}
