/*
 * Deletes a saved sales invoice and the rows tied to it, in four variants that differ mainly in
 * which extra helper they call for orders, challans, dyeing or stock references. Each variant
 * first reads what it still needs once rows are gone, such as voucher account ids, stocked item
 * ids or the linked order id. It then deletes the invoice master and lines, its 'I' vouchers and
 * references and, when the company INI's StockSaveFlag reads "T", its stock rows. Afterwards it
 * recomputes opening/closing stock per item and opening/closing balances per account. All methods
 * share the class field cn, which is reassigned from objCmp.ConnectForReader before most commands.
 * Failures are reported by message box and log rather than thrown to the caller.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Net.Sockets;
using System.Net.Mail;
using ClassLibrary1;
using ABM6_Reference;
using ABM6_Account;
using ABM6_Challan;
using ABM6_Item;
using LorraTor;
using ABM6_Voucher;
using Weldano;
using System.Data.OleDb;
using System.Transactions;

namespace ABM6_Invoice.DataLayer
{
    public partial class  InvoiceDL
    {
        /// <summary>
        /// Removes invoice Id with its lines, 'I' vouchers, references and stock rows, then
        /// recomputes the affected item stocks and account balances. Returns 0 whether it succeeds
        /// or fails, so a caller cannot tell the two apart from the result; failures show only
        /// through the message box and the log.
        /// </summary>
        public int DeleteInvoice_RKTS(long Id)
        {
            try {
                // Called before any delete, in "Delete" mode, so it runs while all of this
                // invoice's rows are still in the database.
                UpdateOrderClear_CALRIVIO("", Id, "", "Delete");
                // Each statement takes a fresh connection from ConnectForReader(0) and stores it
                // in the shared cn field.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd6 = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id, cn);
                cmd6.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd7 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id, cn);
                cmd7.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                // The account ids must be read before the vouchers are deleted, because that
                // delete removes the only rows that name them, and the balance recalculation at
                // the end needs them.
                string selAccId = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                MySqlCommand cmdSelAccId = new MySqlCommand(selAccId, cn);
                // Starts with room for 10 accounts and doubles whenever it fills, so every voucher
                // row is kept.
                string[] acName = new string[10];
                MySqlDataReader readerAccId = cmdSelAccId.ExecuteReader();
                int j = 0;
                while (readerAccId.Read())
                {
                    if (j == acName.Length) Array.Resize(ref acName, acName.Length * 2);
                    // Passing the value through Convert.ToInt64 normalises it and throws on an
                    // empty or non-numeric V_AccId, which sends the method to the catch block
                    // after the invoice master and lines are already deleted.
                    acName[j] = Convert.ToInt64(readerAccId["V_AccId"].ToString()).ToString();
                    j++;
                }
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd11 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);
                cmd11.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd12 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                cmd12.ExecuteNonQuery();
                // StockSaveFlag in section SalesInvoiceNew of the company INI, with "T" passed as
                // the fallback value, decides whether stock is touched; any other value skips both
                // the stock delete and the per-item stock recalculation.
                string StockUpdateFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                if (StockUpdateFlag.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    // Grouping by S_ItemId gives one row per item, so an item on several invoice
                    // lines is recalculated once; the ids are captured here because the delete
                    // below removes these rows.
                    string selecttblname = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'I'  group by S_ItemId  ";
                    MySqlDataAdapter adpt = new MySqlDataAdapter(selecttblname, cn);
                    DataTable dt_Tbl = new DataTable();
                    adpt.Fill(dt_Tbl);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd13 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='I'", cn);
                    cmd13.ExecuteNonQuery();

                    for (j = 0; j < dt_Tbl.Rows.Count; j++)
                    {
                        long L1 = long.Parse(dt_Tbl.Rows[j]["S_ItemId"].ToString());
                        // Runs after the stock rows are deleted, once for each item id captured
                        // above.
                        UpdateOPStock.UpdateopeningClosing_Stock_Transaction(L1, objCmp, oGlobal, ObjAmiDL);
                    }
                }
                // Slots are filled from index 0 without gaps, so the first null marks the end.
                // Example: 12 voucher rows grow the array from 10 to 20, ids sit at 0 to 11, and
                // index 12 breaks the loop; with no vouchers, index 0 breaks at once.
                for (j = 0; j < acName.Length; j++)
                {
                    if (acName[j] != null)
                    {
                        long L1 = long.Parse(acName[j].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(L1, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                // The message carries the class name, method name, exception message and source;
                // it is shown to the user and written to the exception log, then 0 is returned,
                // the same value as on success.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Same deletion as DeleteInvoice_RKTS, but it also passes the invoice's order id to
        /// Clear_PendingOrder_ZENVATEC, calls Clear_StockReference, and deletes the invoice's 'I'
        /// stock_reference rows. Returns 0 on success and on failure.
        /// </summary>
        public int Delete_ZENVATEC(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Stays empty when the invoice has no master row; if several rows matched, the
                // last one read would be kept.
                string retOrderId = "";
                string orderId = "select IM_OrderId from invoice_master where IM_Id= " + Id + "";
                MySqlCommand cmdorderId = new MySqlCommand(orderId, cn);
                MySqlDataReader readerOrderId = cmdorderId.ExecuteReader();
                while (readerOrderId.Read())
                {
                    retOrderId = readerOrderId["IM_OrderId"].ToString();
                }

                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd6 = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id, cn);
                cmd6.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd7 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id, cn);
                cmd7.ExecuteNonQuery();
                // Both "0" and "" mean that no order is linked; the helper runs only after the
                // invoice master and lines are deleted.
                if (retOrderId != "0" && retOrderId != "")
                {
                    Clear_PendingOrder_ZENVATEC(retOrderId, "", 0);
                }
                cn = objCmp.ConnectForReader(0);
                string selAccId = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                MySqlCommand cmdSelAccId = new MySqlCommand(selAccId, cn);
                string[] acName = new string[10];
                MySqlDataReader readerAccId = cmdSelAccId.ExecuteReader();
                int j = 0;
                while (readerAccId.Read())
                {
                    if (j == acName.Length) Array.Resize(ref acName, acName.Length * 2);
                    acName[j] = Convert.ToInt64(readerAccId["V_AccId"].ToString()).ToString();
                    j++;
                }
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd11 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);
                cmd11.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd12 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                cmd12.ExecuteNonQuery();
                string StockUpdateFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                if (StockUpdateFlag.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    string selecttblname = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'I'  group by S_ItemId  ";
                    MySqlDataAdapter adpt = new MySqlDataAdapter(selecttblname, cn);
                    DataTable dt_Tbl = new DataTable();
                    adpt.Fill(dt_Tbl);
                    // Called before the stock_master and stock_reference deletes below, while
                    // those rows still exist; the two deletes then use whatever cn holds at this
                    // point, with no fresh ConnectForReader call.
                    Clear_StockReference(Id, "Delete");
                    MySqlCommand cmd13 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='I'", cn);
                    cmd13.ExecuteNonQuery();
                    // Only this variant removes the invoice's stock_reference rows.
                    cmd13 = new MySqlCommand("delete from stock_reference where SR_Id=" + Id + " and SR_Type='I'", cn);
                    cmd13.ExecuteNonQuery();
                    for (j = 0; j < dt_Tbl.Rows.Count; j++)
                    {
                        long L1 = long.Parse(dt_Tbl.Rows[j]["S_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock_Transaction(L1, objCmp, oGlobal, ObjAmiDL);
                    }
                }

                // The same walk over the captured account ids as in DeleteInvoice_RKTS; it stops
                // at the first null slot.
                for (j = 0; j < acName.Length; j++)
                {
                    if (acName[j] != null)
                    {
                        long L1 = long.Parse(acName[j].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(L1, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }

                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Deletes invoice Id like DeleteInvoice_RKTS, but first marks every order line this
        /// invoice was raised against as not cleared, and after the stock step calls
        /// UpdateChallanClear in "Delete" mode. Returns 0 on success and on failure.
        /// </summary>
        public int Delete_MAT(long Id)
        {
            try
            {

                cn = objCmp.ConnectForReader(1);

                // Reads only the invoice lines that carry an order id (IT_OrderId > 0), and does
                // so before those lines are deleted further down.
                string str1 = " SELECT  *  from invoice_transaction where IT_OrderId > 0 AND  IT_Id=" + Id + " ";
                MySqlCommand cmd = new MySqlCommand(str1, cn);
                MySqlDataReader rd6 = cmd.ExecuteReader();
                while (rd6.Read())
                {
                    string retSrNo = rd6["IT_SrNo"].ToString();
                    string retItemId = rd6["IT_ItemId"].ToString();
                    string retOrderId = rd6["IT_OrderId"].ToString();

                    if (retOrderId.Length > 0)
                    {
                        // The update runs on the connection from ConnectForReader(2), while rd6
                        // keeps reading through the connection its command was opened on;
                        // reassigning cn does not affect rd6.
                        cn = objCmp.ConnectForReader(2);
                        // Both statements run in one command, separated by ';'. The order line
                        // matched on order id, item and serial number gets it_cleared = 'F', and
                        // the whole order gets im_cleared = 'F'. Example: two invoice lines from
                        // order 7 reset both lines of order 7 and set its master to 'F' twice.
                        string uptOTCommon = "update order_transaction set it_cleared = 'F'  where IT_Id = " + retOrderId + " and IT_ItemId = " + retItemId + " and IT_SrNo = " + retSrNo + ";";
                        uptOTCommon += " update order_master set im_cleared = 'F' where IM_Id = " + retOrderId + "  ";
                        MySqlCommand uptOTCmd = new MySqlCommand(uptOTCommon, cn);
                        uptOTCmd.ExecuteNonQuery();
                    }

                }
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd6 = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id, cn);
                cmd6.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd7 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id, cn);
                cmd7.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                string selAccId = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                MySqlCommand cmdSelAccId = new MySqlCommand(selAccId, cn);
                string[] acName = new string[10];
                MySqlDataReader readerAccId = cmdSelAccId.ExecuteReader();
                int j = 0;
                while (readerAccId.Read())
                {
                    if (j == acName.Length) Array.Resize(ref acName, acName.Length * 2);
                    acName[j] = Convert.ToInt64(readerAccId["V_AccId"].ToString()).ToString();
                    j++;
                }
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd11 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);
                cmd11.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd12 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                cmd12.ExecuteNonQuery();
                string StockUpdateFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                if (StockUpdateFlag.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    string selecttblname = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'I'  group by S_ItemId  ";
                    MySqlDataAdapter adpt = new MySqlDataAdapter(selecttblname, cn);
                    DataTable dt_Tbl = new DataTable();
                    adpt.Fill(dt_Tbl);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd13 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='I'", cn);
                    cmd13.ExecuteNonQuery();

                    for (j = 0; j < dt_Tbl.Rows.Count; j++)
                    {
                        long L1 = long.Parse(dt_Tbl.Rows[j]["S_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock_Transaction(L1, objCmp, oGlobal, ObjAmiDL);
                    }
                }
                // Runs after all invoice, voucher, reference and stock rows are deleted, and
                // before the account balances are recomputed.
                UpdateChallanClear("", Id, "Delete");
                for (j = 0; j < acName.Length; j++)
                {
                    if (acName[j] != null)
                    {
                        long L1 = long.Parse(acName[j].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(L1, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Deletes invoice Id like DeleteInvoice_RKTS. When Flag is "Dyeing" it first calls
        /// Clear_Dyeing, and at the end it recomputes the linked order's cleared flags through
        /// UpdateOrderClearEdit_MILEVIA. Returns 0 on success and on failure.
        /// </summary>
        public int DeleteInvoice_MILEVIA(long Id, string Flag)
        {
            try
            {
                if (Flag == "Dyeing")
                {
                    // Runs before anything is deleted; any other Flag value, null included, skips
                    // it.
                    Clear_Dyeing(Id, "Delete");
                }

                cn = objCmp.ConnectForReader(0);

                string str = "Select * from invoice_master where  IM_Id = " + Id + "";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader rd = cmd.ExecuteReader();
                long OrderId = 0;
                // Only the first matching row is read. A missing row, or a NULL IM_OrderId whose
                // ToString is empty, leaves OrderId at 0.
                if (rd.HasRows)
                {
                    rd.Read();
                    if (rd["IM_OrderId"] != null && rd["IM_OrderId"].ToString() != "")
                    {
                        OrderId = Convert.ToInt64(rd["IM_OrderId"].ToString());
                    }
                }
                rd.Close();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd6 = new MySqlCommand("delete from invoice_master  where IM_Id=" + Id, cn);
                cmd6.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd7 = new MySqlCommand("delete from invoice_transaction where IT_Id=" + Id, cn);
                cmd7.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                string selAccId = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('I')";
                MySqlCommand cmdSelAccId = new MySqlCommand(selAccId, cn);
                string[] acName = new string[10];
                MySqlDataReader readerAccId = cmdSelAccId.ExecuteReader();
                int j = 0;
                while (readerAccId.Read())
                {
                    if (j == acName.Length) Array.Resize(ref acName, acName.Length * 2);
                    acName[j] = Convert.ToInt64(readerAccId["V_AccId"].ToString()).ToString();
                    j++;
                }
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd11 = new MySqlCommand("delete from vouchers where V_Id=" + Id + " and V_EntryType='I'", cn);
                cmd11.ExecuteNonQuery();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd12 = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='I'", cn);
                cmd12.ExecuteNonQuery();
                string StockUpdateFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                if (StockUpdateFlag.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    string selecttblname = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'I'  group by S_ItemId  ";
                    MySqlDataAdapter adpt = new MySqlDataAdapter(selecttblname, cn);
                    DataTable dt_Tbl = new DataTable();
                    adpt.Fill(dt_Tbl);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd13 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='I'", cn);
                    cmd13.ExecuteNonQuery();
                    for (j = 0; j < dt_Tbl.Rows.Count; j++)
                    {
                        long L1 = long.Parse(dt_Tbl.Rows[j]["S_ItemId"].ToString());
                        UpdateOPStock.UpdateopeningClosing_Stock_Transaction(L1, objCmp, oGlobal, ObjAmiDL);
                    }
                }
                // Placed after the invoice lines are deleted, so the invoiced metres that
                // UpdateOrderClearEdit_MILEVIA sums from invoice_transaction no longer include
                // this invoice; 0 means no order is linked.
                if (OrderId > 0)
                {
                    UpdateOrderClearEdit_MILEVIA(OrderId);
                }

                for (j = 0; j < acName.Length; j++)
                {
                    if (acName[j] != null)
                    {
                        long L1 = long.Parse(acName[j].ToString());
                        UpdateOP.UpdateopeningClosing_Transaction(L1, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// For each line of order EditOrderId, recomputes whether it is fully invoiced and whether
        /// any invoice line flagged it_extra1 = 'T' points at it, then sets the order master's
        /// cleared flag from the result. Returns 1 on success and 0 on failure, unlike the delete
        /// methods, which return 0 either way.
        /// </summary>
        public int UpdateOrderClearEdit_MILEVIA(long EditOrderId)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                string str = "Select * from  order_transaction where  IT_Id = " + EditOrderId + "";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader rd = cmd.ExecuteReader();
                double OrderQty = 0;
                int count = 0;
                long Item = 0;
                // Reads a line's item, metre quantity and serial number; the sub-queries are then
                // matched on (order, item, serial).
                while (rd.Read())
                {
                    // challCount and chalcleared restart for every order line, so one line's
                    // flagged invoice lines never carry over to the next.
                    int challCount = 0;
                    string Cleared = "";
                    string chalcleared = "F";
                    Item = Convert.ToInt64(rd["IT_ItemId"].ToString());
                    // Read in metres, matching the it_Mtrs sums in the cross-join below; this
                    // loop never reads the OrderQty column from rd1.
                    OrderQty = Convert.ToDouble(rd["IT_Mtrs"].ToString());
                    // Convert.ToInt16 throws for a serial number above 32767, which ends in the
                    // catch block and returns 0.
                    count = Convert.ToInt16(rd["IT_SrNo"].ToString());
                    // Overwritten below for the single row the aggregate query always returns, so
                    // the stored IT_ManualCleared value never reaches the update.
                    Cleared = rd["IT_ManualCleared"].ToString();
                    cn = objCmp.ConnectForReader(1);
                    // Each of the three aggregate sub-queries has no GROUP BY and so returns
                    // exactly one row, which means the cross join yields one row: ordered metres,
                    // the count of invoice lines flagged it_extra1 = 'T', and the metres on
                    // invoice lines with it_flag = 0.
                    string str1 = " select * from "
                           + "  (select sum(it_Mtrs) OrderQty  from order_transaction where it_Id = " + EditOrderId + " and IT_ItemId = " + Item + "  and IT_SrNo = " + count + ")OT  "
                           + "  CROSS  JOIN "
                           + "   (select count(*)  Challan from invoice_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + Item + "  and IT_SrNo = " + count + " and it_extra1 = 'T')CT "

                           + " cross join "
                           + "     (select sum(it_Mtrs) ChallanQty from invoice_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + Item + "  and IT_SrNo = " + count + " and  it_flag = 0  )CT1";

                    MySqlCommand cmd1 = new MySqlCommand(str1, cn);
                    MySqlDataReader rd1 = cmd1.ExecuteReader();
                    while (rd1.Read())
                    {

                        double ChallanQty, Hemming, ChallanQtyS;
                        ChallanQty = 0;
                        Hemming = 0;
                        ChallanQtyS = 0;

                        // COUNT(*) is never NULL, so this parse always gets a number, which is 0
                        // when no flagged invoice line exists.
                        challCount = int.Parse(rd1["Challan"].ToString());


                        // SUM over no rows is NULL, which reads as an empty string, so ChallanQty
                        // stays 0.
                        if (rd1["ChallanQty"].ToString() != "" && rd1["ChallanQty"] != null)
                        {
                            ChallanQty = Convert.ToDouble(rd1["ChallanQty"].ToString());
                        }


                        // Hemming stays 0, so ChallanQtyS equals ChallanQty.
                        ChallanQtyS = ChallanQty + Hemming;

                        // A line counts as cleared once the invoiced metres reach or pass the
                        // ordered metres. Example: 100 m ordered with invoices of 60 and 40 m
                        // gives 100, so "T"; only 60 m gives "F"; a 0 m line is "T" even with
                        // nothing invoiced.
                        if (OrderQty <= ChallanQtyS)
                        {
                            Cleared = "T";
                        }
                        else
                        {
                            Cleared = "F";
                        }


                        if (challCount > 0)
                        {
                            chalcleared = "T";
                        }
                        cn = objCmp.ConnectForReader(2);
                        // Writes both recomputed flags for this line, matched on order id, serial
                        // number and item.
                        string str5 = "Update  order_transaction set It_Cleared ='" + Cleared + "' , IT_manualCleared = '" + chalcleared + "' where It_Id = " + EditOrderId + " and it_srno = " + count + " and IT_ItemId = " + Item + " " + "";
                        MySqlCommand cmd5 = new MySqlCommand(str5, cn);
                        cmd5.ExecuteNonQuery();


                        cn = objCmp.ConnectForReader(2);
                        // Counts the lines still open on both flags; a line with either flag at
                        // 'T' no longer keeps the order open.
                        string selectcount3 = "select count(*) from order_transaction where IT_Id= " + EditOrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmdOrder3 = new MySqlCommand(selectcount3, cn);
                        int cnt4 = int.Parse(cmdOrder3.ExecuteScalar().ToString());

                        // Re-evaluated after every line's update, so the master flag left at the
                        // end reflects all lines once the last one is written. Example: with line
                        // A cleared and line B open, the count is 1 and the master becomes 'F'. An
                        // order with no lines never reaches this point, so its master flag is left
                        // as it was.
                        if (cnt4 == 0)
                        {
                            string str4 = "Update  order_master set IM_Cleared ='T' where IM_Id = " + EditOrderId + " " + "";
                            MySqlCommand cmd4 = new MySqlCommand(str4, cn);
                            cmd4.ExecuteNonQuery();
                        }
                        else
                        {
                            string str6 = "Update  order_master set IM_Cleared ='F' where IM_Id = " + EditOrderId + " " + "";
                            MySqlCommand cmd6 = new MySqlCommand(str6, cn);
                            cmd6.ExecuteNonQuery();
                        }
                    }

                }

                return 1;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
