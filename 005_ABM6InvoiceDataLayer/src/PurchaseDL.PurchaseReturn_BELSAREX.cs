/*
 * Deletes and saves purchase-side documents across the purchase_master, purchase_transaction,
 * vouchers, stock_master, reference and reference_transaction tables, and keeps the derived
 * opening and closing balances in step. Each delete first collects the account ids or item ids
 * found in the rows it is about to remove, deletes those rows, and then calls UpdateOP or
 * UpdateOPStock for each collected id so the balances are recomputed without them. A save writes
 * the header, each item line, an optional voucher and the stock rows through ObjAmiDL.Save. An
 * edit removes the dependent lines, voucher and stock rows and writes them again as new. Each
 * method catches its own exceptions, shows the message in a message box and writes it to the
 * exception log instead of rethrowing.
 */
namespace ABM6_Invoice.DataLayer
{
    using System;
    using ABM6_Account;
    using ABM6_Challan;
    using ABM6_Item;
    using LorraTor;
    using ABM6_reference;
    using Weldano;
    using ClassLibrary1;
    using MySql.Data.MySqlClient;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;
    using ABM6_Voucher;
    using ABM6_Invoice.Defination;

    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns true when at least one reference row has R_RefType 'P' and an R_RefId equal to
        /// Id, and false when the count is zero. An exception also yields false, the same value as
        /// the no-reference case, so false alone does not prove the query ran.
        /// </summary>
        public bool Validate_JobworkReturn_Delete(long Id)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                string str8 = "select count(*) from reference where R_RefType = 'P' and R_RefId = " + Id;
                MySqlCommand command = new MySqlCommand(str8, this.cn);
                // The scalar count is read through its string form, so a count of 3 parses to 3
                // and gives true, while a count of 0 gives false.
                if (int.Parse(command.ExecuteScalar().ToString()) == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Removes every row belonging to document Id from the header, line, voucher, stock and
        /// reference tables, then recomputes stock for each affected item and balances for each
        /// affected account.
        /// </summary>
        public int Delete_JobworkReturn(long Id)
        {
            try
            {
                int index = 0;
                this.cn = this.objCmp.ConnectForReader(0L);
                // The header and line deletes match only on the id column. The voucher and stock
                // deletes below also filter on entry types 'P', 'PR' and 'JR'.
                MySqlCommand cmd1 = new MySqlCommand("delete from purchase_master where IM_Id=" + Id, this.cn);
                cmd1.ExecuteNonQuery();
                this.cn = this.objCmp.ConnectForReader(0L);
                MySqlCommand cmd2 = new MySqlCommand("delete from purchase_transaction where IT_Id=" + Id, this.cn);
                cmd2.ExecuteNonQuery();
                this.cn = this.objCmp.ConnectForReader(0L);
                // The account ids must be read before the voucher rows are deleted, because once
                // the rows are gone nothing records which accounts need their balances recomputed.
                string str = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('P','PR','JR')";
                MySqlCommand command = new MySqlCommand(str, this.cn);
                // The array starts with 10 slots and doubles when it is full. For example, an 11th
                // account grows it to 20 slots. Slots that are never filled stay null, and the
                // later loop uses that null as its end marker.
                string[] strArray2 = new string[10];
                MySqlDataReader reader1 = command.ExecuteReader();
                long num2;
                while (reader1.Read())
                {
                    num2 = Convert.ToInt64(reader1["V_AccId"].ToString());
                    if (index == strArray2.Length) Array.Resize(ref strArray2, strArray2.Length * 2);
                    strArray2[index] = num2.ToString();
                    index++;
                }
                reader1.Close();
                this.cn = this.objCmp.ConnectForReader(0L);
                MySqlCommand command2 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType in ('PR','P','JR')", this.cn);
                command2.ExecuteNonQuery();
                this.cn = this.objCmp.ConnectForReader(0L);
                // Grouping by S_ItemId returns one row per distinct item, so each item's stock is
                // recomputed once, however many stock rows it had.
                string str2 = " select * from stock_master where S_Id=" + Id + "  and S_VoucherType in ('PR','P','JR')  group by S_ItemId  ";
                MySqlDataAdapter adapter2 = new MySqlDataAdapter(str2, this.cn);
                DataTable table = new DataTable();
                adapter2.Fill(table);
                this.cn = this.objCmp.ConnectForReader(0L);
                // The stock rows are deleted only after their item ids have been copied into the
                // table. The recompute loop then runs against data that no longer holds this
                // document's quantities.
                MySqlCommand command3 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType in ('PR','P','JR')", this.cn);
                command3.ExecuteNonQuery();
                for (index = 0; index < table.Rows.Count; index++)
                {
                    long aNumber = long.Parse(table.Rows[index]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(aNumber, this.objCmp, this.oGlobal, this.ObjAmiDL);
                }
                // Reference cleanup always uses the type "JR" here, whatever entry type the
                // voucher and stock rows had.
                this.Delete_From_JobworkReturn_reference_Master_Transaction(Id, "JR");
                // The loop stops at the first null slot. An account that appeared in several
                // voucher rows was stored once per row, so its balance is recomputed once per row.
                for (index = 0; index < strArray2.Length; index++)
                {
                    if (strArray2[index] == null)
                    {
                        break;
                    }
                    num2 = long.Parse(strArray2[index].ToString());
                    UpdateOP.UpdateopeningClosing_Transaction(num2, this.objCmp, this.oGlobal, this.ObjAmiDL);
                }
                // Success returns 0. A failure is caught below and returns -1, so the caller can
                // tell them apart from the return value.
                return 0;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return -1;
            }
        }

        /// <summary>
        /// Deletes the reference rows owned by Id and strType. Before that, it sets R_Clear to 'F'
        /// on each row that those rows pointed to, so the documents they pointed to become open
        /// again.
        /// </summary>
        public void Delete_From_JobworkReturn_reference_Master_Transaction(long Id, string strType)
        {
            try
            {
                string str = "Select * from reference where R_Id=" + Id.ToString() + " and R_Type=@Type";
                this.cn = this.objCmp.ConnectForReader(0L);
                MySqlCommand command = new MySqlCommand(str, this.cn);
                command.Parameters.AddWithValue("@Type", strType);
                MySqlDataReader reader = command.ExecuteReader();
                // The (R_RefType, R_RefId) pairs are fully buffered and the reader is closed
                // before any update runs. The updates reuse the same connection, and MySQL allows
                // only one open reader per connection.
                List<AmisysItem> list = new List<AmisysItem>();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        long num = Convert.ToInt64(reader["R_RefId"].ToString());
                        string text = reader["R_RefType"].ToString();
                        AmisysItem item = new AmisysItem(text, num);
                        list.Add(item);
                    }
                }
                reader.Close();
                // When no owned rows exist, the list is empty, no updates run, and the two deletes
                // below still execute and affect no rows.
                for (int i = 0; i < list.Count; i++)
                {
                    // The update is keyed on the pair stored for each referenced row, not on Id
                    // and strType.
                    MySqlCommand command2 = new MySqlCommand("Update reference Set R_Clear='F' where R_Id=@Id and R_Type=@Type", this.cn);
                    command2.Parameters.AddWithValue("@Id", list[i].Value);
                    command2.Parameters.AddWithValue("@Type", list[i].Text);
                    command2.ExecuteNonQuery();
                }
                MySqlCommand command3 = new MySqlCommand("Delete from reference where R_Id=" + Id + " and R_Type=@Type", this.cn);
                command3.Parameters.AddWithValue("@Type", strType);
                MySqlCommand command4 = new MySqlCommand("Delete from reference_transaction where R_Id=" + Id + " and R_Type=@Type", this.cn);
                command4.Parameters.AddWithValue("@Type", strType);
                // The reference master rows are deleted before the reference_transaction rows.
                // Both deletes use the same Id and strType.
                command3.ExecuteNonQuery();
                command4.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Saves a purchase document for SaveFlag "New" or "Edit" and returns the invoice id. It
        /// returns 0 when an exception is caught. Any other flag skips both branches, but the two
        /// reference saves at the end still run, with num equal to 0.
        /// </summary>
        public long Save_PurchaseReturn_BELSAREX(BaseInvoice ObjInvoice, List<ABM6_reference.referenceM> ObjreferenceLst)
        {
            try
            {
                AmiData objAmiData = new AmiData();
                List<Item> list = new List<Item>();
                long num = 0L;
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = this.oGlobal.MacId;
                    // The record id is assigned first because GetId builds the invoice id from the
                    // type together with that record id.
                    ObjInvoice.RecordId__IM_RecId = this.GetRecId(ObjInvoice.Type__IM_Type);
                    this.InvoiceId = this.GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(this.InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objAmiData = ObjInvoice;
                    // ObjAmiDL.Save returning 1 is turned into the invoice id. For example, with
                    // invoice id 57, a result of 1 becomes 57. Other values pass through
                    // unchanged, and only a positive value lets the item lines be saved.
                    num = this.ObjAmiDL.Save(objAmiData);
                    if (num == 1L)
                    {
                        num = Convert.ToInt64(this.InvoiceId);
                        this.Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    if (num > 0L)
                    {
                        Purchase invoice = (Purchase)ObjInvoice;
                        for (int i = 0; i < invoice.InvoiceItemDetail.Count; i++)
                        {
                            // Each line is tied to the new header id and forced to "New", so
                            // ObjAmiDL.Save inserts it.
                            invoice.InvoiceItemDetail[i].Id__IT_Id = this.InvoiceId;
                            invoice.InvoiceItemDetail[i].SaveFlag = "New";

                            // Each line contributes its item id and its line rate, stored as
                            // SaleRate1, to the list that Update_Item_Rate applies after the loop.
                            ABM6_Item.Item objItemM = new ABM6_Item.Item();
                            objItemM.Id__IM_ItemId = Convert.ToInt64(invoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItemM.SaleRate1__IM_SRate1 = invoice.InvoiceItemDetail[i].Rate__IT_Rate;
                            list.Add(objItemM);

                            objAmiData = invoice.InvoiceItemDetail[i];
                            // num is overwritten by every line save, so the value finally returned
                            // reflects the last line's save, mapped to the invoice id when that
                            // save returned 1.
                            num = this.ObjAmiDL.Save(objAmiData);
                            if (num == 1L)
                            {
                                num = Convert.ToInt64(this.InvoiceId);
                            }
                        }
                    }
                    // Update_Item_Rate runs even when the header save was not positive. In that
                    // case the list is empty.
                    this.Update_Item_Rate(ref list);
                    // A voucher is posted only when the company INI key VoucherreferenceSaveFlag
                    // under section SalesInvoiceNew reads "T". A missing key reads as "" and skips
                    // the voucher.
                    string text = INIAccess.INIRead(this.oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "");
                    if (text.ToString() == "T")
                    {
                        this.Save_PurchaseReturn_ToVoucher_BELSAREX(ref ObjInvoice, "New");
                    }
                    // Stock posting does not depend on the INI flag and runs after the voucher
                    // step.
                    this.Save_PurchaseReturn_ToStockMaster_BELSAREX(ref ObjInvoice, "New");
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objAmiData = ObjInvoice;
                    num = this.ObjAmiDL.Save(objAmiData);
                    if (num == 1L)
                    {
                        num = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        this.Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    // An edit replaces the lines rather than updating them: all existing
                    // purchase_transaction rows for the id are deleted, and each current line is
                    // inserted again as "New".
                    this.cn = this.objCmp.ConnectForReader(0L);
                    if (num > 0L)
                    {
                        string str = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand command = new MySqlCommand(str, this.cn);
                        command.ExecuteNonQuery();
                        Purchase invoice = (Purchase)ObjInvoice;
                        for (int i = 0; i < invoice.InvoiceItemDetail.Count; i++)
                        {
                            invoice.InvoiceItemDetail[i].SaveFlag = "New";
                            invoice.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            ABM6_Item.Item objItemM = new ABM6_Item.Item();
                            objItemM.Id__IM_ItemId = Convert.ToInt64(invoice.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            objItemM.SaleRate1__IM_SRate1 = invoice.InvoiceItemDetail[i].Rate__IT_Rate;
                            list.Add(objItemM);


                            objAmiData = invoice.InvoiceItemDetail[i];
                            num = this.ObjAmiDL.Save(objAmiData);
                            if (num == 1L)
                            {
                                num = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                        }
                    }
                    this.Update_Item_Rate(ref list);
                    string text = INIAccess.INIRead(this.oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "");
                    if (text.ToString() == "T")
                    {
                        // The existing vouchers are removed before re-posting so the document
                        // keeps a single voucher. The delete matches only entry type "PR", while
                        // the voucher being written takes its entry type from the invoice prefix.
                        this.Delete_FromVoucher_BELSAREX(ObjInvoice.Id__IM_Id, "PR");
                        this.Save_PurchaseReturn_ToVoucher_BELSAREX(ref ObjInvoice, "New");
                    }
                    // Old stock rows of type "PR" are removed and their items recomputed before
                    // the current quantities are posted, so quantities are not counted twice.
                    this.Delete_Fromstock_master_BELSAREX(ObjInvoice.Id__IM_Id, "PR");
                    this.Save_PurchaseReturn_ToStockMaster_BELSAREX(ref ObjInvoice, "New");
                }
                // Both reference saves run after either branch and receive num, which is 0 when
                // the saves above were not positive.
                this.Save_stock_reference_Master_BELSAREX(ref ObjInvoice, num, ObjInvoice.RecordId__IM_RecId);
                this.Save_Reference_Master_Transaction_BELSAREX(ref ObjreferenceLst, num, ObjInvoice.RecordId__IM_RecId);
                return num;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0L;
            }
        }

        /// <summary>
        /// Builds one voucher row from the invoice header and saves it as "New". It then recomputes
        /// that account's balance and passes the voucher, with the invoice's sales account id, to
        /// Insert_salesData.
        /// </summary>
        public void Save_PurchaseReturn_ToVoucher_BELSAREX(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                Voucher voucher = new Voucher();
                voucher.ID__V_Id = ObjInvoice.Id__IM_Id;
                voucher.MacId__V_MacId = ObjInvoice.MacId__IM_MacId;
                voucher.RecordId__V_RecId = ObjInvoice.RecordId__IM_RecId;
                voucher.UserId__V_UserId = ObjInvoice.UserId__IM_UserId;
                voucher.Year__V_Year = ObjInvoice.Year__IM_Year;
                // The entry type is copied from the invoice prefix. This is the value that the
                // entry-type filters in the voucher deletes match against.
                voucher.EntryType__V_EntryType = ObjInvoice.Prefix__IM_Prefix;
                voucher.VoucherDate__V_Date = ObjInvoice.Date__IM_Date;
                // Only the exact value "Credit" posts to the customer's account. Any other value,
                // including an empty one, posts to the global cash account.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Credit")
                {
                    voucher.AccountId__V_AccId = ObjInvoice.CustomerId__IM_CustId;
                }
                else
                {
                    voucher.AccountId__V_AccId = this.oGlobal.cashAcc;
                }
                voucher.Amount__V_Amt = ObjInvoice.BillAmt__IM_BillAmt;
                voucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(voucher.Amount__V_Amt, "");
                // The voucher is a single line, serial number 1, with sign "D" for the full bill
                // amount.
                voucher.AmountSign__V_Sign = "D";
                voucher.SerialNumber__V_SrNo = 1;
                voucher.RefNo__V_RefNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                voucher.RefType__V_RefType = ObjInvoice.Type__IM_Type;
                voucher.Prefix__V_Prefix = ObjInvoice.Prefix__IM_Prefix;
                voucher.Suffix__V_Suffix = ObjInvoice.Suffix__IM_Suffix;
                voucher.VchNo__V_VchNo = ObjInvoice.InvNo__IM_InvNo;
                voucher.VoucherNo__V_VoucherNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                voucher.Remarks__V_Remarks = ObjInvoice.Remarks1__IM_Remarks1;
                voucher.VoucherType__V_Type = "PurchaseR";

                voucher.SaveFlag = "New";
                voucher.WhereCondition = "";
                AmiData objData = new AmiData();
                objData = voucher;
                this.ObjAmiDL.Save(objData);
                // The balance recompute runs after the save so it includes the new voucher row.
                UpdateOP.UpdateopeningClosing_Transaction(voucher.AccountId__V_AccId, this.objCmp, this.oGlobal, this.ObjAmiDL);
                this.Insert_salesData(voucher, ObjInvoice.SalesAccId__IM_SalesAccId);
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Writes one stock_master row for each stock summary entry whose StockFlag is "T", with a
        /// minus quantity sign, and recomputes each item's stock after its row is saved. Entries
        /// with any other flag are skipped.
        /// </summary>
        public void Save_PurchaseReturn_ToStockMaster_BELSAREX(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                // One StockMaster object is reused for every row. Each field is reassigned on
                // every pass before Save, so no value carries over from the previous entry.
                ABM6_Voucher.Defination.StockMaster master = new ABM6_Voucher.Defination.StockMaster(this.objCmp, this.oGlobal);
                Purchase invoice = (Purchase)ObjInvoice;
                for (int i = 0; i < invoice.StockSummory.Count; i++)
                {
                    if (invoice.StockSummory[i].StockFlag == "T")
                    {
                        master.Id__S_Id = invoice.Id__IM_Id;
                        master.MacId__S_MacId = invoice.MacId__IM_MacId;
                        master.RecId__S_RecId = invoice.RecordId__IM_RecId;
                        master.Date__S_Date = invoice.Date__IM_Date;
                        master.Year__S_Year = invoice.Year__IM_Year;
                        master.EntryNo__S_EntryNo = "";
                        master.AccId__S_AccId = invoice.CustomerId__IM_CustId;
                        master.QtySign__S_QtySign = '-';
                        master.BillNo__S_BillNo = invoice.InvoiceNumber__IM_InvoiceNo.ToString();
                        // The voucher type comes from the invoice prefix, and the stock deletes
                        // filter on it through S_VoucherType.
                        master.VoucherType__S_VoucherType = invoice.Prefix__IM_Prefix.ToString();
                        // The serial number, item id and quantity are parsed from their string
                        // forms. A value that does not parse throws, which is caught below, and
                        // entries saved earlier in the loop stay saved.
                        master.SrNo__S_SrNo = int.Parse(invoice.StockSummory[i].SrNo__SR_SRNo.ToString());
                        master.ItemId__S_ItemId = long.Parse(invoice.StockSummory[i].ItemId__SR_ItemId.ToString());
                        master.Qty__S_Qty = double.Parse(invoice.StockSummory[i].Mtrs__SR_Mtrs.ToString());

                        master.SaveFlag = "New";
                        master.WhereCondition = "";
                        AmiData data = new AmiData();
                        data = master;
                        this.ObjAmiDL.Save(data);
                        // The recompute runs once per saved row, so an item listed in two entries
                        // is recomputed twice.
                        UpdateOPStock.UpdateopeningClosing_Stock(master.ItemId__S_ItemId, this.objCmp, this.oGlobal, this.ObjAmiDL);
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Deletes the vouchers for Id whose entry type equals Flag. The account ids are collected
        /// first and recomputed after the delete, following the same order as the full document
        /// delete.
        /// </summary>
        public void Delete_FromVoucher_BELSAREX(long Id, string Flag)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                // IN with a single bound parameter matches exactly one entry type, the same
                // condition the delete below uses.
                string str8 = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in (@Flag)";
                MySqlCommand command = new MySqlCommand(str8, this.cn);
                command.Parameters.AddWithValue("@Flag", Flag);
                string[] strArray = new string[100];
                MySqlDataReader reader1 = command.ExecuteReader();
                // Each voucher row fills the next slot. Slots that are never filled stay null and
                // end the recompute loop.
                int index = 0;
                long num2;
                while (reader1.Read())
                {
                    num2 = Convert.ToInt64(reader1["V_AccId"].ToString());
                    strArray[index] = num2.ToString();
                    index++;
                }
                reader1.Close();
                this.cn = this.objCmp.ConnectForReader(0L);
                MySqlCommand command2 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType=@Flag", this.cn);
                command2.Parameters.AddWithValue("@Flag", Flag);
                command2.ExecuteNonQuery();
                // An account appearing in several deleted rows is recomputed once per row.
                for (index = 0; index < strArray.Length; index++)
                {
                    if (strArray[index] == null)
                    {
                        break;
                    }
                    num2 = long.Parse(strArray[index].ToString());
                    UpdateOP.UpdateopeningClosing_Transaction(num2, this.objCmp, this.oGlobal, this.ObjAmiDL);
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Deletes this document's stock rows of voucher type Flag, then recomputes stock for each
        /// distinct item those rows held.
        /// </summary>
        public void Delete_Fromstock_master_BELSAREX(long Id, string Flag)
        {
            try
            {
                this.cn = this.objCmp.ConnectForReader(0L);
                // Grouping by S_ItemId gives one row per item, and the table is filled before the
                // delete so the item ids are still available afterwards.
                string str = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Flag  group by S_ItemId  ";
                MySqlDataAdapter adapter = new MySqlDataAdapter(str, this.cn);
                adapter.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
                DataTable table = new DataTable();
                adapter.Fill(table);
                this.cn = this.objCmp.ConnectForReader(0L);
                MySqlCommand command2 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Flag", this.cn);
                command2.Parameters.AddWithValue("@Flag", Flag);
                command2.ExecuteNonQuery();
                // The recompute runs after the delete, so each item's balance no longer includes
                // the removed quantities. When no rows matched, nothing is recomputed.
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    long aNumber = long.Parse(table.Rows[i]["S_ItemId"].ToString());
                    UpdateOPStock.UpdateopeningClosing_Stock(aNumber, this.objCmp, this.oGlobal, this.ObjAmiDL);
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
