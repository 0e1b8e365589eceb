/*
 * Removes a sales invoice and what was booked against it, in four variants that differ in their
 * follow-up work. Each variant deletes the invoice master and line rows, the invoice's 'I'
 * vouchers and its 'I' reference row, and, when the company INI StockSaveFlag reads "T", its stock
 * entries. Item stock and account balances are then recomputed through UpdateOPStock and
 * ABM6_Account.UpdateOP. The ids those recomputations need (account ids, stock item ids, and in
 * one variant the linked order ids) are read before the matching rows are deleted, and
 * recomputation runs only after deletion, so the removed entries no longer count.
 * UpdateOrderClearEdit_WELNEFEN re-derives the cleared flags of challan lines and masters from the
 * invoice lines that remain, and all five methods report errors through a message box and the
 * exception log.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using ABM6_Item;



namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Delete And Clear Edit
        // Delete and ClearEdit Invoice
        public int DeleteInvoice_WELNEFEN(long Id, string Flag)
        {
            // Returns 0 both after a full run and after a caught exception. Each step takes its
            // connection from objCmp.ConnectForReader(0) before building its command.
            try
            {
                cn = objCmp.ConnectForReader(0);

                // The order ids must be read first, because the invoice_transaction delete below
                // removes the rows that hold them. GROUP_CONCAT folds every line's IT_OrderId into
                // one comma-separated string, e.g. lines with orders 12, 12 and 15 give
                // "12,12,15", which later goes straight into an SQL IN list. An invoice with no
                // lines still yields one row, holding NULL.
                string GetOrderIdSql = "Select GROUP_CONCAT(IT_OrderId)  OrderId from invoice_transaction where  IT_Id = " + Id + "";
                MySqlCommand GetOrderIdSqlCmd = new MySqlCommand(GetOrderIdSql, cn);
                MySqlDataReader GetOrderDrd = GetOrderIdSqlCmd.ExecuteReader();
                // Defaults to "0" so that an invoice with no order ids still gives a valid IN (0)
                // list. Because of this default the length check before
                // UpdateOrderClearEdit_WELNEFEN is always true.
                string strInvoiceOrderId = "0";
                if (GetOrderDrd.HasRows == true)
                {

                    GetOrderDrd.Read();
                    // A NULL result arrives as DBNull, whose ToString is empty, so it is the
                    // second test that keeps the "0" default.
                    if (GetOrderDrd["OrderId"] != null && GetOrderDrd["OrderId"].ToString() != "")

                    {
                        strInvoiceOrderId = GetOrderDrd["OrderId"].ToString();

                    }
                }
                GetOrderDrd.Close();

                cn = objCmp.ConnectForReader(0);
                // Master and lines are both removed by the same invoice id, IM_Id on the master
                // and IT_Id on the lines.
                MySqlCommand cmd = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id + "", cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd1 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id + "", cn);
                cmd1.ExecuteNonQuery();

                //delete Account
                cn = objCmp.ConnectForReader(0);
                // Account ids are collected before the vouchers are deleted, because the balance
                // recomputation at the end needs to know which accounts the invoice touched.
                string strVa = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                MySqlCommand cmAccountSelect = new MySqlCommand(strVa, cn);
                // Starts with room for 10 ids and doubles when full. Slots past the last id stay
                // null, and the final loop uses the first null as its stop marker.
                string[] Accountid = new string[10];
                MySqlDataReader drd = cmAccountSelect.ExecuteReader();
                int k = 0;

                while (drd.Read())
                {
                    // A NULL or non-numeric V_AccId makes Convert.ToInt64 throw. The method then
                    // ends in the catch block, with the deletes above already executed.
                    long over = Convert.ToInt64(drd["V_AccId"].ToString());
                    // Example: the 11th voucher row finds k = 10, equal to the length 10, so the
                    // array grows to 20 before the store.
                    if (k == Accountid.Length) Array.Resize(ref Accountid, Accountid.Length * 2);
                    Accountid[k] = over.ToString();
                    k = k + 1;
                }


                cn = objCmp.ConnectForReader(0);
                // Only entry type 'I' rows are removed, matching the select above, so the
                // collected account ids cover exactly the deleted vouchers.
                MySqlCommand cmd3 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);
                cmd3.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd4 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                cmd4.ExecuteNonQuery();

                // The stock step runs when the SalesInvoiceNew StockSaveFlag key reads "T". A
                // missing key defaults to "T", so stock is cleared unless the INI says otherwise.
                string Stock = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                if (Stock.ToString() == "T")
                {
                    // delete from stock
                    cn = objCmp.ConnectForReader(0);
                    // Grouping by S_ItemId yields one row per item, so each item is recomputed
                    // once however many stock rows it had. The rows are read before the delete for
                    // the same reason as the account ids.
                    string strStk = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'I'  group by S_ItemId  ";
                    MySqlDataAdapter adp = new MySqlDataAdapter(strStk, cn);
                    DataTable dttbl = new DataTable();
                    adp.Fill(dttbl);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmStock = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='I'", cn);
                    cmStock.ExecuteNonQuery();

                    // Recomputation follows the delete, so the item's opening and closing stock no
                    // longer include this invoice.
                    for (k = 0; k < dttbl.Rows.Count; k++)
                    {
                        long StockItemId = long.Parse(dttbl.Rows[k]["S_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock_Transaction(StockItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }

                if (strInvoiceOrderId.Length > 0)
                {
                    // Runs after this invoice's invoice_transaction rows are gone, so the invoice
                    // quantities summed there exclude the deleted lines. An order the invoice had
                    // fully billed can therefore reopen.
                    UpdateOrderClearEdit_WELNEFEN(strInvoiceOrderId);
                }


                // Walks the ids in the order they were read and stops at the first null slot. With
                // no voucher rows, slot 0 is null and no account is touched. An account seen in
                // several voucher rows is recomputed once per row.
                for (k = 0; k < Accountid.Length; k++)
                {

                    if (Accountid[k] != null)
                    {
                        long Accid = long.Parse(Accountid[k].ToString());

                        // update account opclbal transaction****
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(Accid, objCmp, oGlobal, ObjAmiDL);

                    }
                    else
                        break;
                }

                return 0;


            }
            catch (Exception ex)
            {
                // The message carries the runtime class name and this method's name; it is shown
                // in a dialog and written to the exception log. The catch does not reverse
                // statements that ran before the failure.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        //Update Order  Clear And Edit

        public int UpdateOrderClearEdit_WELNEFEN(string EditOrderId)
        {
            // EditOrderId is a comma-separated id list inserted verbatim into an IN clause, so an
            // empty string would give "IN( )", which MySQL rejects. DeleteInvoice_WELNEFEN always
            // passes at least "0". Returns 1 after a full run and 0 after a caught exception.
            try
            {
                cn = objCmp.ConnectForReader(0);

                // The outer reader stays open on index 0 for the whole loop, and Connector/NET
                // allows only one open reader per connection. The inner commands are therefore
                // issued through indexes 1 and 2 instead.
                string strSelect = "Select * from  challan_transaction where  IT_Id in( " + EditOrderId + ")";
                MySqlCommand CmdSelect = new MySqlCommand(strSelect, cn);
                MySqlDataReader DrdSelect = CmdSelect.ExecuteReader();
                double OrderQty = 0;

                int intChallanCount = 0;
                long intItemId = 0;
                while (DrdSelect.Read())
                {
                    int intTransCount = 0;
                    string tClear = "";

                    string strClear = "";

                    // Reset for each challan line. It becomes "T" only when some invoice line for
                    // the same order, item and serial is marked it_extra1 = 'T'.
                    string strTclear = "F";
                    long intOrderId = 0;


                    intOrderId = Convert.ToInt64(DrdSelect["IT_Id"].ToString());
                    intItemId = Convert.ToInt64(DrdSelect["IT_ItemId"].ToString());
                    OrderQty = Convert.ToDouble(DrdSelect["IT_Mtrs"].ToString());
                    // IT_SrNo goes through Convert.ToInt16, so a serial above 32767 throws and
                    // ends the method in the catch.
                    intChallanCount = Convert.ToInt16(DrdSelect["IT_SrNo"].ToString());
                    tClear = DrdSelect["IT_ManualCleared"].ToString();

                    cn = objCmp.ConnectForReader(1);
                    // Cross-joins three single-row aggregates into one row. They are the order
                    // quantity for this order, item and serial, the count of invoice lines against
                    // it marked it_extra1 = 'T', and the summed quantity of its invoice lines with
                    // it_flag = 0. Aggregates without GROUP BY always return exactly one row, so
                    // the inner loop runs once per challan line. The OrderQty column is not read;
                    // the comparison uses the outer row's IT_Mtrs.
                    string strch = " select * from   (select sum(it_Mtrs) OrderQty  from challan_transaction where it_Id = " + intOrderId + " and IT_ItemId = " + intItemId + "  and IT_SrNo = " + intChallanCount + ")OT  CROSS  JOIN   (select count(*)  Challan from invoice_transaction where     IT_OrderId =  " + intOrderId + " and IT_ItemId = " + intItemId + "  and IT_SrNo = " + intChallanCount + " and it_extra1 = 'T')CT cross join     (select sum(it_Mtrs) ChallanQty from invoice_transaction where     IT_OrderId =  " + intOrderId + " and IT_ItemId = " + intItemId + "  and IT_SrNo = " + intChallanCount + " and  it_flag = 0  )CT1";
                    MySqlCommand cmdch = new MySqlCommand(strch, cn);
                    MySqlDataReader drdch = cmdch.ExecuteReader();

                    while (drdch.Read())
                    {

                        double TransQty = 0;

                        double tmpQty = 0;
                        double TransQyaConvert = 0;


                        intTransCount = int.Parse(drdch["Challan"].ToString());
                        // SUM over no rows is NULL, which reads as an empty string. An order line
                        // with no remaining invoice lines therefore keeps TransQty at 0.
                        if (drdch["ChallanQty"].ToString() != "" && drdch["ChallanQty"] != null)
                        {
                            TransQty = Convert.ToDouble(drdch["ChallanQty"].ToString());

                        }

                        // tmpQty stays 0, so the billed total equals TransQty.
                        TransQyaConvert = TransQty + tmpQty;

                        // Example: an order line of 100 whose remaining invoice lines total 60
                        // gives "F"; totals of 100 or more give "T".
                        if (OrderQty <= TransQyaConvert)
                        {
                            strClear = "T";
                        }
                        else
                        {
                            strClear = "F";
                        }


                        // Any flagged invoice line marks the line manually cleared; a count of 0
                        // leaves the per-line default "F".
                        if (intTransCount > 0)

                            strTclear = "T";

                        cn = objCmp.ConnectForReader(2);
                        // Writes both flags for this one line. A line cleared earlier is reopened
                        // once the deleted invoice's quantity no longer counts.
                        string strUpdateManual = "Update  challan_transaction set It_Cleared ='" + strClear + "' , IT_manualCleared = '" + strTclear + "' where It_Id = " + intOrderId + " and it_srno = " + intChallanCount + " and IT_ItemId = " + intItemId + " ";
                        MySqlCommand CmdUpdateManual = new MySqlCommand(strUpdateManual, cn);
                        CmdUpdateManual.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader(2);

                        // Counts lines of the whole order that are neither cleared nor manually
                        // cleared, taken after this line's update. The count runs once per line,
                        // so the run after the order's last line leaves the master matching all of
                        // its lines.
                        string strtcleared = "select count(*) from challan_transaction where IT_Id= " + intOrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand CmdTClear = new MySqlCommand(strtcleared,cn);
                        int tCleared = int.Parse(CmdTClear.ExecuteScalar().ToString());




                        // The order master is marked cleared only when that count is 0. For
                        // example, three lines with one still open give 1, and IM_Cleared becomes
                        // 'F'.
                        if (tCleared == 0)
                        {
                            string strch2 = "Update  challan_master set IM_Cleared ='T' where IM_Id = " + intOrderId + " ";
                            MySqlCommand CmdMClear = new MySqlCommand(strch2, cn);
                            CmdMClear.ExecuteNonQuery();
                        }
                        else
                        {
                            string strch2 = "Update  challan_master set IM_Cleared ='F' where IM_Id = " + intOrderId + " ";
                            MySqlCommand CmdMClear = new MySqlCommand(strch2, cn);
                            CmdMClear.ExecuteNonQuery();
                        }
                    }
                }
                return 1;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        //Delete  Invoice
        public int DeleteInvoice_BELSAREX(long Id)
        {
            // Follows the same sequence as DeleteInvoice_WELNEFEN, without the order lookup. After
            // the stock step it hands the invoice id to UpdateChallanClear and
            // Delete_StockRefernceBELSAREX, and only then recomputes account balances. Returns 0
            // on both paths.
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id + "", cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd1 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id + "", cn);
                cmd1.ExecuteNonQuery();

                //delete Account
                cn = objCmp.ConnectForReader(0);
                // Read before the voucher delete, so the balance loop below knows which accounts
                // to recompute.
                string strVa = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                MySqlCommand cmAccountSelect = new MySqlCommand(strVa, cn);
                string[] Accountid = new string[10];
                MySqlDataReader drd = cmAccountSelect.ExecuteReader();
                int k = 0;

                while (drd.Read())
                {
                    long over = Convert.ToInt64(drd["V_AccId"].ToString());
                    if (k == Accountid.Length) Array.Resize(ref Accountid, Accountid.Length * 2);
                    Accountid[k] = over.ToString();
                    k = k + 1;
                }
                drd.Close();


                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd3 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);
                cmd3.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd4 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                cmd4.ExecuteNonQuery();

                // Same INI switch as the other variants; a missing key defaults to "T".
                string Stock = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                if (Stock.ToString() == "T")
                {
                    // delete from stock
                    cn = objCmp.ConnectForReader(0);
                    // One row per item, read before the delete so each affected item can be
                    // recomputed afterwards.
                    string strStk = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'I'  group by S_ItemId  ";
                    MySqlDataAdapter adp = new MySqlDataAdapter(strStk, cn);
                    DataTable dttbl = new DataTable();
                    adp.Fill(dttbl);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmStock = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='I'", cn);
                    cmStock.ExecuteNonQuery();

                    for (k = 0; k < dttbl.Rows.Count; k++)
                    {
                        long StockItemId = long.Parse(dttbl.Rows[k]["S_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock_Transaction(StockItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }
                //*****  update Challan_clear
                UpdateChallanClear("", Id, "Delete");
                // Both follow-up calls run after the invoice, voucher, reference and stock rows
                // are gone, and before account recomputation.
                Delete_StockRefernceBELSAREX(Id);

                // The same null-terminated walk over the collected account ids as in
                // DeleteInvoice_WELNEFEN.
                for (k = 0; k < Accountid.Length; k++)
                {

                    if (Accountid[k] != null)
                    {
                        long Accid = long.Parse(Accountid[k].ToString());

                        // update account opclbal transaction****
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(Accid, objCmp, oGlobal, ObjAmiDL);

                    }
                    else
                        break;
                }

                return 0;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        //Delete  Invoice
        public int DeleteInvoice_ForPharma(long Id)
        {
            // Same deletions and stock handling as the other variants. In addition, it removes
            // 'RCPT' reference entries that point at this invoice and sets R_Clear to 'F' on the
            // 'SR' rows they name. Returns 0 on both paths.
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id + "", cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd1 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id + "", cn);
                cmd1.ExecuteNonQuery();

                //delete Account
                cn = objCmp.ConnectForReader(0);
                string strVa = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                MySqlCommand cmAccountSelect = new MySqlCommand(strVa, cn);
                string[] Accountid = new string[10];
                MySqlDataReader drd = cmAccountSelect.ExecuteReader();
                int k = 0;

                while (drd.Read())
                {
                    long over = Convert.ToInt64(drd["V_AccId"].ToString());
                    if (k == Accountid.Length) Array.Resize(ref Accountid, Accountid.Length * 2);
                    Accountid[k] = over.ToString();
                    k = k + 1;
                }


                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd3 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);
                cmd3.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd4 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                cmd4.ExecuteNonQuery();

                string Stock = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                if (Stock.ToString() == "T")
                {
                    // delete from stock
                    cn = objCmp.ConnectForReader(0);
                    string strStk = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'I'  group by S_ItemId  ";
                    MySqlDataAdapter adp = new MySqlDataAdapter(strStk, cn);
                    DataTable dttbl = new DataTable();
                    adp.Fill(dttbl);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmStock = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='I'", cn);
                    cmStock.ExecuteNonQuery();

                    for (k = 0; k < dttbl.Rows.Count; k++)
                    {
                        long StockItemId = long.Parse(dttbl.Rows[k]["S_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock_Transaction(StockItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }

                #region  Start  For  ABM6

                cn = objCmp.ConnectForReader(0);
                // Selects by R_RefId, not R_Id, so these rows survive the 'I' reference delete
                // above. Each row's R_Id names a linked 'RCPT' entry, and its R_OrderId names the
                // 'SR' row to reset.
                string strSelect1 = "select * from reference where R_RefId = " + Id + " and R_RefType in ('I','IO')";
                MySqlCommand cmdRefSelect = new MySqlCommand(strSelect1, cn);
                MySqlDataReader drRef = cmdRefSelect.ExecuteReader();

                while (drRef.Read())
                {
                    long intRefIdCn = Convert.ToInt64(drRef["R_Id"].ToString());
                    long ROrderId = Convert.ToInt64(drRef["R_OrderId"].ToString());

                    // drRef remains open on index 0, so the loop's commands go through index 1.
                    cn = objCmp.ConnectForReader(1);
                    // Two statements in one command text, separated by a semicolon. They remove
                    // the receipt's reference row tied to this invoice and all
                    // reference_transaction rows of that receipt.
                    string strRefDelete = "delete from reference where R_Id=" + intRefIdCn + " and R_Type='RCPT' and R_RefId  = " + Id + ";";
                    strRefDelete = strRefDelete + "delete from reference_transaction where R_Id=" + intRefIdCn + " and R_Type='RCPT'";

                    MySqlCommand cmdRefDelete = new MySqlCommand(strRefDelete, cn);
                    cmdRefDelete.ExecuteNonQuery();

                    cn = objCmp.ConnectForReader(1);
                    // Runs once per matching reference row, so an 'SR' row named by several rows
                    // is set to 'F' repeatedly, with the same result.
                    MySqlCommand cmdSaleReturnUpdate = new MySqlCommand("update reference set R_Clear = 'F'  where R_Id = " + ROrderId + " and R_Type = 'SR'", cn);
                    cmdSaleReturnUpdate.ExecuteNonQuery();

                }

                #endregion End  For  ABM6

                // Account balances are recomputed last, after every voucher and reference change
                // is in place.
                for (k = 0; k < Accountid.Length; k++)
                {

                    if (Accountid[k] != null)
                    {
                        long Accid = long.Parse(Accountid[k].ToString());

                        // update account opclbal transaction****
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(Accid, objCmp, oGlobal, ObjAmiDL);

                    }
                    else
                        break;
                }

                return 0;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }



        //Delete  Invoice
        public int DeleteInvoiceFOrFactory(long Id)
        {
            // Same as the other variants, except that stock rows of voucher types 'I' and 'B' are
            // both removed and their items recomputed. Returns 0 on both paths.
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id + "", cn);
                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd1 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id + "", cn);
                cmd1.ExecuteNonQuery();

                //delete Account
                cn = objCmp.ConnectForReader(0);
                string strVa = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                MySqlCommand cmAccountSelect = new MySqlCommand(strVa, cn);
                string[] Accountid = new string[10];
                MySqlDataReader drd = cmAccountSelect.ExecuteReader();
                int k = 0;

                while (drd.Read())
                {
                    long over = Convert.ToInt64(drd["V_AccId"].ToString());
                    if (k == Accountid.Length) Array.Resize(ref Accountid, Accountid.Length * 2);
                    Accountid[k] = over.ToString();
                    k = k + 1;
                }


                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd3 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);
                cmd3.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd4 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                cmd4.ExecuteNonQuery();

                string Stock = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                if (Stock.ToString() == "T")
                {
                    //// delete from stock
                    cn = objCmp.ConnectForReader(0);
                    // Items from 'I' and 'B' stock rows are grouped together, so an item present
                    // under both types gets a single recomputation.
                    string strStk = " select * from stock_master where S_Id=" + Id + " and S_VoucherType  in ('I','B')  group by S_ItemId  ";
                    MySqlDataAdapter adp = new MySqlDataAdapter(strStk, cn);
                    DataTable dttbl = new DataTable();
                    adp.Fill(dttbl);

                    cn = objCmp.ConnectForReader(0);
                    // Deletes the same two voucher types as the select, so every removed stock row
                    // has its item in dttbl.
                    MySqlCommand cmStock = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType in ('I','B')", cn);
                    cmStock.ExecuteNonQuery();

                    for (k = 0; k < dttbl.Rows.Count; k++)
                    {
                        long StockItemId = long.Parse(dttbl.Rows[k]["S_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock_Transaction(StockItemId, objCmp, oGlobal, ObjAmiDL);
                    }
                }

                for (k = 0; k < Accountid.Length; k++)
                {

                    if (Accountid[k] != null)
                    {
                        long Accid = long.Parse(Accountid[k].ToString());

                        // update account opclbal transaction****
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(Accid, objCmp, oGlobal, ObjAmiDL);

                    }
                    else
                        break;
                }

                return 0;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion

    }
}
