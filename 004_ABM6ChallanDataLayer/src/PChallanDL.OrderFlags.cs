/*
 * Keeps purchase-side order status and purchase challan records in step in a MySQL database, with
 * every statement built and run directly against the connection that objCmp.ConnectForReader
 * returns. Two order-flag routines walk each line of an order and compare its ordered pieces
 * against pieces on purchase challans and purchase invoices that reference it. They then write a
 * per-line cleared flag and a per-line manual-cleared flag, and finally an order-level cleared
 * flag. The challan delete removes a challan's master, transaction and stock rows, recalculates
 * stock for the affected items, and then refreshes the flags of the order the challan was raised
 * against. A duplicate check guards challan numbering within the current year.
 */
using System;
using System.Data;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Voucher;
using ABM6_Reference;
using ABM6_Item;
using System.Windows.Forms;
using ClassLibrary1;

namespace ABM6_Challan.DataLayer
{

    public partial class PChallanDL
    {
        /// <summary>
        /// Recomputes the cleared flags for every line of order EditOrderId and then the
        /// order-level flag; it returns 1 when the whole pass finishes and 0 when an exception is
        /// caught, after reporting it.
        /// </summary>
        public int UpdateOrderClearSalesOrderChange(long EditOrderId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Each row read here is one order line; its item id, serial number and ordered
                // pieces identify and size the line whose flags are recomputed below.
                string query = "Select * from  order_transaction where  IT_Id = " + EditOrderId;
                MySqlCommand cmd = new MySqlCommand(query, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                double SaleQty = 0.00;
                int IT_SrNo = 0;
                long IT_ItemId = 0;
                int ChallanCount = 0, PurchaseInvoice = 0;
                while (dr.Read())
                {
                    int TotalCount = 0;
                    int oc = 0;
                    string ManuallyClear = "";
                    string clear = "F";
                    string ManualClear = "F";
                    IT_ItemId = Convert.ToInt64(dr["IT_ItemId"].ToString());
                    SaleQty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    // The serial number goes through Int16, so a value above 32767 throws, and the
                    // pass stops in the catch block with 0 returned.
                    IT_SrNo = Convert.ToInt16(dr["IT_SrNo"].ToString());
                    ManuallyClear = dr["IT_ManualCleared"].ToString();

                    // The outer reader dr is still open at this point, so the nested query asks
                    // ConnectForReader for index 1; cn is reassigned and later statements use that
                    // connection.
                    cn = objCmp.ConnectForReader(1);
                    // Cross joins five single-row aggregates for this order, item and serial
                    // number: the ordered pieces, the counts of challan and invoice rows with
                    // it_extra1 = 'T', and the pieces on challan rows with it_flag = 0 and on
                    // invoice rows with it_flag = 0, it_extra2 = 0 and no challan id. Invoice rows
                    // that carry a challan id are left out of InvoiceQty.
                    string Query1 = " select * from   " +
                                    "(select sum(it_pcs) OrderQty " +
                                          " from order_transaction" +
                                          " where it_Id = " + EditOrderId + 
                                          " and IT_ItemId = " + IT_ItemId + " " +
                                          " and IT_SrNo = " + IT_SrNo + ")OT " +

                                    " CROSS  JOIN " +

                                    "  (select count(*)  Challan" +
                                     " from purchasechallan_transaction" +
                                     " where     IT_OrderId =  " + EditOrderId +
                                                 " and IT_ItemId = " + IT_ItemId + " " +
                                                 " and IT_SrNo = " + IT_SrNo + 
                                                 " and it_extra1 = 'T')CT" +

                                    " cross join " +

                                    "   (select count(*) Invoice" +
                                     " from purchase_transaction" +
                                    " where      IT_OrderId =  " + EditOrderId +
                                                " and IT_ItemId = " + IT_ItemId + " " +
                                                " and IT_SrNo = " + IT_SrNo + 
                                                " and it_extra1 = 'T')IT" +

                                    " Cross Join " +

                                    "  (select sum(it_pcs) ChallanQty" +
                                     " from purchasechallan_transaction" +
                                     " where     IT_OrderId =  " + EditOrderId +
                                            " and IT_ItemId = " + IT_ItemId + " " +
                                            " and IT_SrNo = " + IT_SrNo + 
                                            " and  it_flag = 0  )CT1" +

                                    " cross join " +

                                    "   (select  sum(it_pcs) InvoiceQty" +
                                    " from purchase_transaction" +
                                    " where      IT_OrderId =  " + EditOrderId +
                                            " and IT_ItemId = " + IT_ItemId + " " +
                                            " and IT_SrNo = " + IT_SrNo +
                                            " and it_flag = 0  and it_extra2 = 0 and it_challanId = 0 )IT1   ";
                    MySqlCommand cmd1 = new MySqlCommand(Query1, cn);
                    MySqlDataReader dr4 = cmd1.ExecuteReader();
                    // Every joined subquery is an ungrouped aggregate, so the result has exactly
                    // one row and this body runs once per order line.
                    while (dr4.Read())
                    {
                        double ChallanQty = 0.00;
                        double InvoiceQty = 0.00;
                        double BillableQty = 0.00;
                        ChallanCount = int.Parse(dr4["Challan"].ToString());
                        PurchaseInvoice = int.Parse(dr4["Invoice"].ToString());
                        TotalCount = ChallanCount + PurchaseInvoice;
                        // SUM yields NULL when no rows match, which reads back as an empty string,
                        // so the quantity stays 0 instead of failing to convert.
                        if (dr4["ChallanQty"].ToString() != "" && dr4["ChallanQty"] != null)
                        {
                            ChallanQty = Convert.ToDouble(dr4["ChallanQty"].ToString());
                        }
                        if (dr4["InvoiceQty"].ToString() != "" && dr4["InvoiceQty"] != null)
                        {
                            InvoiceQty = Convert.ToDouble(dr4["InvoiceQty"].ToString());
                        }
                        // Example: ordered 10, challan 6 and invoice 4 give a billable 10, so the
                        // line is cleared; with an invoice of 2 instead, 8 < 10 leaves it open.
                        BillableQty = ChallanQty + InvoiceQty;

                        if (SaleQty <= BillableQty)
                        {
                            clear = "T";
                        }
                        else
                        {
                            clear = "F";
                        }

                        // Any challan or invoice row with it_extra1 = 'T' for this line makes the
                        // manual flag "T"; otherwise it is written as "F", replacing whatever the
                        // line held before.
                        if (TotalCount > 0)
                        {
                            ManualClear = "T";
                        }

                        cn = objCmp.ConnectForReader(2);

                        // Both flags are written together for the single line matched by order id,
                        // serial number and item id.
                        string Update = "Update  order_transaction set It_Cleared ='" + clear + "' , IT_manualCleared = '" + ManualClear + "' where It_Id = " + EditOrderId + " and it_srno = " + IT_SrNo + " and it_itemId = " + IT_ItemId + " ";
                        MySqlCommand cmdupdate = new MySqlCommand(Update, cn);
                        cmdupdate.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader(2);
                        // Counts the lines still open on both flags. This runs after each line's
                        // update, so the order_master value left behind comes from the last line
                        // processed and therefore reflects every line's new flags.
                        string Query12 = "select count(*) from order_transaction where IT_Id= " + EditOrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd12 = new MySqlCommand(Query12, cn);
                        oc = int.Parse(cmd12.ExecuteScalar().ToString());
                        // No open lines means the whole order is marked cleared; a single open
                        // line sets it back to "F".
                        if (oc == 0)
                        {
                            string Query123 = "Update  order_master set IM_Cleared ='T' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand cmd123 = new MySqlCommand(Query123, cn);
                            cmd123.ExecuteNonQuery();
                        }
                        else
                        {
                            string Query123 = "Update  order_master set IM_Cleared ='F' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand cmd123 = new MySqlCommand(Query123, cn);
                            cmd123.ExecuteNonQuery();
                        }
                    }
                }

                return 1;
            }
            catch (Exception ex)
            {
                // A failure is shown in a message box and written to the exception log, with the
                // class and method name as a prefix.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Deletes purchase challan Id together with its transaction rows and, when the company
        /// settings ask for it, its stock rows, and then refreshes the flags of the linked order.
        /// </summary>
        public int DeletePurchaseChallan_ForSoltemex(long Id)
        {
            try
            {
                // The master row is read first because the linked order id would be gone once the
                // delete below runs.
                cn = objCmp.ConnectForReader(0);
                string query = "Select * from purchasechallan_master where  IM_Id = " + Id;
                MySqlCommand cmd = new MySqlCommand(query, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                long OrderId = 0;
                if (dr.HasRows)
                {
                    dr.Read();
                    // A missing or empty order id leaves OrderId at 0, which skips the order
                    // refresh at the end.
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                    {
                        OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    }
                }
                dr.Close();

                cn = objCmp.ConnectForReader(0);
                // Master and transaction rows are deleted by the same Id, the master's IM_Id and
                // the lines' IT_Id.
                MySqlCommand cmd1 = new MySqlCommand("delete from purchasechallan_master where IM_Id=" + Id, cn);
                cmd1.ExecuteNonQuery();

                MySqlCommand cmd11 = new MySqlCommand("delete from purchasechallan_transaction where IT_Id=" + Id, cn);
                cmd11.ExecuteNonQuery();

                // The stock flag defaults to "T" and the voucher type to "PC" when the company INI
                // lacks them, and the voucher type narrows stock rows to this document kind.
                string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanNewLornelio", "StockSaveFlag", "T");
                string vchtype = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanNewLornelio", "Prefix ", "PC");
                if (StockSaveFlag.ToString() == "T")
                {
                    cn = objCmp.ConnectForReader(0);
                    // The distinct item ids are captured before the stock rows are deleted,
                    // because after the delete nothing is left to tell which items need
                    // recalculation.
                    string Item = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @VchType  group by S_ItemId  ";
                    MySqlDataAdapter da1 = new MySqlDataAdapter(Item, cn);
                    da1.SelectCommand.Parameters.AddWithValue("@VchType", vchtype);
                    DataTable Itemtable = new DataTable();
                    da1.Fill(Itemtable);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd6 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@VchType", cn);
                    cmd6.Parameters.AddWithValue("@VchType", vchtype);
                    cmd6.ExecuteNonQuery();

                    // Each affected item has its opening and closing stock recomputed, now without
                    // the deleted challan's rows.
                    for (int i = 0; i < Itemtable.Rows.Count; i++)
                    {
                        Int64 Item_Id = Int64.Parse(Itemtable.Rows[i]["S_ItemId"].ToString());
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock_Transaction(Item_Id, objCmp, oGlobal, ObjAmiDL);
                    }
                }

                // The order refresh runs after the challan lines are gone, so their pieces and
                // counts no longer count toward clearing.
                if (OrderId > 0)
                {
                    UpdateOrderFlagForLornelio(OrderId);
                }
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Recomputes the cleared flags for every line of order OrderId and then the order-level
        /// flag, and reports any exception instead of returning a status.
        /// </summary>
        public void UpdateOrderFlagForLornelio(long OrderId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string query = "Select * from  order_transaction where  IT_Id = " + OrderId;
                MySqlCommand cmd = new MySqlCommand(query, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                double SaleQty = 0.00;
                int IT_SrNo = 0;
                long IT_ItemId = 0;
                int ChallanCount = 0, PurchaseInvoice = 0;
                int oc = 0;
                while (dr.Read())
                {
                    int TotalCount = 0;
                    string ManuallyClear = "";
                    string clear = "F";
                    string ManualClear = "F";
                    IT_ItemId = Convert.ToInt64(dr["IT_ItemId"].ToString());
                    SaleQty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    IT_SrNo = Convert.ToInt16(dr["IT_SrNo"].ToString());
                    ManuallyClear = dr["IT_ManualCleared"].ToString();

                    cn = objCmp.ConnectForReader(1);
                    // Same five aggregates as the first order-flag routine, except that invoice
                    // pieces are filtered only by it_flag = 0 and no challan id, with no it_extra2
                    // condition.
                    string Query1 = " select * from   " +
                                    "(select sum(it_pcs) OrderQty " +
                                          " from order_transaction" +
                                          " where it_Id = " + OrderId + 
                                          " and IT_ItemId = " + IT_ItemId + " " +
                                          " and IT_SrNo = " + IT_SrNo + ")OT " +

                                    " CROSS  JOIN " +

                                    "  (select count(*)  Challan" +
                                     " from purchasechallan_transaction" +
                                     " where     IT_OrderId =  " + OrderId +
                                                 " and IT_ItemId = " + IT_ItemId + " " +
                                                 " and IT_SrNo = " + IT_SrNo + 
                                                 " and it_extra1 = 'T')CT" +

                                    " cross join " +

                                    "   (select count(*) Invoice" +
                                     " from purchase_transaction" +
                                    " where      IT_OrderId =  " + OrderId +
                                                " and IT_ItemId = " + IT_ItemId + " " +
                                                " and IT_SrNo = " + IT_SrNo + 
                                                " and it_extra1 = 'T')IT" +

                                    " Cross Join " +

                                    "  (select sum(it_pcs) ChallanQty" +
                                     " from purchasechallan_transaction" +
                                     " where     IT_OrderId =  " + OrderId +
                                            " and IT_ItemId = " + IT_ItemId + " " +
                                            " and IT_SrNo = " + IT_SrNo + 
                                            " and  it_flag = 0 )CT1" +

                                    " cross join " +

                                    "   (select  sum(it_pcs) InvoiceQty" +
                                    " from purchase_transaction" +
                                    " where      IT_OrderId =  " + OrderId +
                                            " and IT_ItemId = " + IT_ItemId + " " +
                                            " and IT_SrNo = " + IT_SrNo +
                                            " and it_flag = 0 and IT_ChallanId = 0   )IT1   ";
                    MySqlCommand cmd1 = new MySqlCommand(Query1, cn);
                    MySqlDataReader dr4 = cmd1.ExecuteReader();
                    while (dr4.Read())
                    {
                        double ChallanQty = 0.00;
                        double InvoiceQty = 0.00;
                        double BillableQty = 0.00;
                        // The counts and sums are read and combined the same way as in the first
                        // routine: counts above zero set the manual flag, and a billable total at
                        // or above the ordered pieces clears the line.
                        ChallanCount = int.Parse(dr4["Challan"].ToString());
                        PurchaseInvoice = int.Parse(dr4["Invoice"].ToString());
                        TotalCount = ChallanCount + PurchaseInvoice;
                        if (dr4["ChallanQty"].ToString() != "" && dr4["ChallanQty"] != null)
                        {
                            ChallanQty = Convert.ToDouble(dr4["ChallanQty"].ToString());
                        }
                        if (dr4["InvoiceQty"].ToString() != "" && dr4["InvoiceQty"] != null)
                        {
                            InvoiceQty = Convert.ToDouble(dr4["InvoiceQty"].ToString());
                        }
                        BillableQty = ChallanQty + InvoiceQty;

                        if (SaleQty <= BillableQty)
                        {
                            clear = "T";
                        }
                        else
                        {
                            clear = "F";
                        }

                        if (TotalCount > 0)
                        {
                            ManualClear = "T";
                        }

                        cn = objCmp.ConnectForReader(2);

                        string Update = "Update  order_transaction set It_Cleared ='" + clear + "' , IT_manualCleared = '" + ManualClear + "' where It_Id = " + OrderId + " and it_srno = " + IT_SrNo + " and it_itemId = " + IT_ItemId + " ";
                        MySqlCommand cmdupdate = new MySqlCommand(Update, cn);
                        cmdupdate.ExecuteNonQuery();

                    }
                }
                // The open-line count and the order_master update run once, after every line has
                // been rewritten, so the order flag reflects the final state of all lines.
                cn = objCmp.ConnectForReader(1);
                string Query12 = "select count(*)" +
                                 "from  order_transaction" +
                                " where IT_Id= " + OrderId +
                                " and IT_Cleared !='T'  and IT_ManualCleared != 'T'";
                MySqlCommand cmd12 = new MySqlCommand(Query12, cn);
                oc = int.Parse(cmd12.ExecuteScalar().ToString());
                // Zero lines open on both flags marks the order cleared; otherwise it is set to
                // "F".
                if (oc == 0)
                {
                    cn = objCmp.ConnectForReader(2);
                    string Query123 = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderId + " ";
                    MySqlCommand cmd123 = new MySqlCommand(Query123, cn);
                    cmd123.ExecuteNonQuery();
                }
                else
                {
                    cn = objCmp.ConnectForReader(2);
                    string Query123 = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderId + " ";
                    MySqlCommand cmd123 = new MySqlCommand(Query123, cn);
                    cmd123.ExecuteNonQuery();
                }
                // The outer reader is closed only after the order_master update, so an exception
                // earlier leaves it to whatever handles the connection.
                dr.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Returns true when another purchase challan in the current year already uses this prefix,
        /// suffix and number, and false otherwise.
        /// </summary>
        public Boolean IsDuplicate_InvoiceNo_PurchaseChallan(string Prefix, string Suffix, int InvNo, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Quer = "";
                // IM_ID != Id keeps the challan being edited from matching itself. Example:
                // editing challan 15 as number 42 counts only other rows numbered 42; a new
                // challan passes an Id that matches no row, so every row counts.
                Quer = "select count(*) from purchasechallan_master where IM_Prefix= @Prefix and IM_Suffix = @Suffix and IM_InvNo = " + InvNo + " and IM_Year = @Year  and IM_ID != " + Id + "";
                MySqlCommand cmd1 = new MySqlCommand(Quer, cn);
                // A null prefix or suffix is compared as an empty string, so a challan saved
                // without one still matches.
                cmd1.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd1.Parameters.AddWithValue("@Suffix", Suffix ?? "");
                cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear + "");
                // Any count above zero means the number is taken.
                int iQuer = int.Parse(cmd1.ExecuteScalar().ToString());
                if (iQuer == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // When the check itself fails, false is returned, so the number is reported as not
                // a duplicate.
                return false;

            }

        }

    }
}
