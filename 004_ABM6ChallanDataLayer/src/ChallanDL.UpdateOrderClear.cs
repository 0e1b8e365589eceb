/*
 * Recomputes the cleared flags on sales order lines and on the order header from the challan and
 * invoice transaction rows that reference each line. UpdateOrderClearForLornelio walks a saved
 * challan's item list and, for each line with flag 0, counts the challan and invoice rows linked
 * to it, writes that line's flags, and then sets order_master.IM_Cleared. With DeleteFlag "T" on
 * an edited challan it then rebuilds every line of the order from quantity sums and counts.
 * UpdateOrderClearSalesOrderChange runs that same rebuild for a given order id. Every command runs
 * on a connection from objCmp.ConnectForReader stored in the shared field cn, and errors are shown
 * in a message box and logged, never rethrown.
 */
using System;
using System.Linq;

// Standard C# namespaces
using System.Windows.Forms;

//Custom defined namespaces
using ABM6_Challan.Defination;

using LorraTor;
using MySql.Data.MySqlClient;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        #region Variables


        #endregion




        // Order cleared automatically during save transaction
        public void UpdateOrderClearForLornelio(baseChallan objChallan, string DeleteFlag)
        {
            // Runs in two phases. First, each challan item line is checked against the existing
            // transaction rows. Second, only when DeleteFlag is "T" and SaveFlag is "Edit", the
            // whole order is re-scanned. Any exception ends both phases where it happens, and the
            // caller gets no sign of it because the method returns nothing.
            try
            {
                string sql = "";
                // The cast assumes the caller passes a Challan; any other baseChallan subtype
                // throws InvalidCastException, which the catch below turns into a logged message.
                ABM6_Challan.Defination.Challan objBal = (ABM6_Challan.Defination.Challan)objChallan;
                cn = objCmp.ConnectForReader(0);

                // An empty ItemDetail list skips this phase, and the header flag is then not
                // touched here.
                for (int i = 0; i < objBal.ItemDetail.Count; i++)
                {

                    string SrNos = objBal.ItemDetail[i].SrNo__IT_SrNo.ToString();
                    string OrderIds = objBal.ItemDetail[i].Id__IT_Id.ToString();
                    string ItemIds = objBal.ItemDetail[i].ItemId__IT_ItemId.ToString();
                    // OrderId__IT_OrderId is the value matched against order_transaction.IT_Id
                    // below, and Id__IT_Id is the value written into IT_OrderId, so the two keys
                    // play swapped roles between the item and the order row.
                    string OrderTranIds = objBal.ItemDetail[i].OrderId__IT_OrderId.ToString();
                    // Both flags start from the item's in-memory values, and only ManualCleared
                    // can be overridden by the count check that follows.
                    string cleared = objBal.ItemDetail[i].Cleard;
                    string Manualcleared = objBal.ItemDetail[i].ManualCleared;
                    int ChallanCount = 0;
                    int InvoiceCount = 0;
                    int TotalCount = 0;

                    // Only lines with flag 0 are reconciled; lines with any other flag leave both
                    // the order line and the header unchanged.
                    if (objBal.ItemDetail[i].Flag__IT_Flag == 0)
                    {

                        // The cross join of two single-row count subqueries always returns one row
                        // with both counts, even when neither table has a match. Only rows with
                        // it_extra1 'T' and flag 0 are counted, and invoice rows also need challan
                        // id 0.
                        sql = " SELECT * FROM (SELECT count(*) challan from challan_transaction where  it_extra1= 'T'    and it_orderId = @OrderTranId and it_flag = 0 and      IT_ItemId = @ItemId and IT_SRNo = @SrNo)CT cross join    (SELECT count(*) invoice from invoice_transaction where  it_extra1= 'T'    and it_orderId = @OrderTranId and it_flag = 0 and     IT_ItemId = @ItemId and IT_SRNo = @SrNo and it_challanId = 0)iT  ";
                        MySqlCommand cmdOrder = new MySqlCommand(sql, cn);
                        cmdOrder.Parameters.AddWithValue("@OrderTranId", OrderTranIds);
                        cmdOrder.Parameters.AddWithValue("@ItemId", ItemIds);
                        cmdOrder.Parameters.AddWithValue("@SrNo", SrNos);
                        MySqlDataReader dr = cmdOrder.ExecuteReader();
                        // The loop body runs once because the cross join yields a single row.
                        while (dr.Read())
                        {
                            ChallanCount = int.Parse(dr["challan"].ToString());
                            InvoiceCount = int.Parse(dr["invoice"].ToString());
                            TotalCount = ChallanCount + InvoiceCount;
                        }
                        dr.Close();
                        // For example, 1 matching challan and 0 matching invoices give TotalCount
                        // 1, which forces ManualCleared to "T" whatever the item held. With 0 and
                        // 0 the item's own value is kept.
                        if (TotalCount > 0)
                        {
                            Manualcleared = "T";
                        }

                        // The reader is closed; the update
                        // runs on a connection from ConnectForReader(2).
                        cn = objCmp.ConnectForReader(2);
                        // The row is identified by order id, item id and serial number together,
                        // so only the one order line tied to this challan item changes.
                        sql = "Update  order_transaction set IT_Cleared =@Cleared,IT_ManualCleared = @ManualCleared,IT_OrderId = @Id  where IT_Id = @OrderTranId and IT_ItemId = @ItemId and IT_SRNo = @SrNo ";
                        MySqlCommand cmdUpd = new MySqlCommand(sql, cn);
                        // A null flag on the item is written as an empty string instead of a
                        // database NULL.
                        cmdUpd.Parameters.AddWithValue("@Cleared", cleared ?? "");
                        cmdUpd.Parameters.AddWithValue("@ManualCleared", Manualcleared ?? "");
                        cmdUpd.Parameters.AddWithValue("@Id", OrderIds);
                        cmdUpd.Parameters.AddWithValue("@OrderTranId", OrderTranIds);
                        cmdUpd.Parameters.AddWithValue("@ItemId", ItemIds);
                        cmdUpd.Parameters.AddWithValue("@SrNo", SrNos);
                        cmdUpd.ExecuteNonQuery();


                        cn = objCmp.ConnectForReader(2);

                        // Counts the order's lines that are cleared by neither flag, so a single
                        // remaining line keeps the header open.
                        sql = "select count(*) from order_transaction where IT_Id= @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";

                        MySqlCommand cmdCount = new MySqlCommand(sql, cn);
                        // The header check uses the challan's own OrderId__IM_OrderId, not the
                        // per-item order id used above.
                        cmdCount.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                        int count = int.Parse(cmdCount.ExecuteScalar().ToString());
                        // Because this check runs inside the loop, the header is rewritten after
                        // every qualifying line, and the last pass decides its final value.
                        if (count == 0)
                        {
                            // Zero open lines means every line carries 'T' in at least one flag,
                            // so the whole order is marked cleared.
                            sql = "Update  order_master set IM_Cleared ='T' where IM_Id = @OrderId ";
                            MySqlCommand cmdUpdOrder = new MySqlCommand(sql, cn);
                            cmdUpdOrder.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmdUpdOrder.ExecuteNonQuery();
                        }
                        else
                        {
                            // At least one open line remains, so the header is reset to 'F', which
                            // can reopen an order that was cleared before.
                            sql = "Update  order_master set IM_Cleared ='F' where IM_Id = @OrderId ";
                            MySqlCommand cmdUpdOrder = new MySqlCommand(sql, cn);
                            cmdUpdOrder.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmdUpdOrder.ExecuteNonQuery();
                        }
                    }

                }

                // Closes whichever connection cn holds last. Connections obtained earlier in the
                // loop are replaced in the field, not closed here.
                cn.Close();
                #region ***Update after deleted Challan ****
                // The rebuild runs only for an edit with DeleteFlag "T". A new save or a call with
                // any other flag ends after the item phase.
                if (DeleteFlag == "T")
                {
                    if (objChallan.SaveFlag == "Edit")
                    {
                        cn = objCmp.ConnectForReader(0);
                        sql = "";
                        // Reads every line of the order, including lines that were not on this
                        // challan, so lines of the order that are not on this challan are
                        // recomputed too.
                        sql = "Select * from  order_transaction where  IT_Id = @OrderId";
                        MySqlCommand cmdOrderTran = new MySqlCommand(sql, cn);
                        cmdOrderTran.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                        MySqlDataReader drOrder = cmdOrderTran.ExecuteReader();
                        double OrderQty = 0;
                        int SrNoOrder = 0;
                        long ItemIdOrder = 0;
                        // This outer reader stays open while the inner query and updates run on
                        // other connections assigned to cn.
                        while (drOrder.Read())
                        {
                            int ChallanCount = 0;
                            int InvoiceCount = 0;
                            int TotalCount = 0;
                            string Manualcleared = "";
                            string Cleared = "F";
                            string manualcleared2 = "";
                            // The row values are parsed through strings, so a NULL item id,
                            // quantity or serial number throws and the catch below ends the
                            // rebuild.
                            ItemIdOrder = Convert.ToInt64(drOrder["IT_ItemId"].ToString());
                            OrderQty = Convert.ToDouble(drOrder["IT_Pcs"].ToString());
                            // The serial number is parsed as a 16-bit integer, so a value beyond
                            // the Int16 range throws OverflowException.
                            SrNoOrder = Convert.ToInt16(drOrder["IT_SrNo"].ToString());
                            // Manualcleared is read from the row but plays no part in the flags
                            // computed below.
                            Manualcleared = drOrder["IT_ManualCleared"].ToString();

                            cn = objCmp.ConnectForReader(1);

                            // One row with five aggregates for this line: the ordered pieces, the
                            // counts of challan and invoice rows with it_extra1 'T', and the piece
                            // sums of challan rows with flag 0 and of invoice rows with flag 0,
                            // extra2 0 and no challan id.
                            String CheckOrderQty = " select * from   (select sum(it_pcs) OrderQty  from order_transaction where it_Id = @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo)OT  CROSS  JOIN   (select count(*)  Challan from challan_transaction where     IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and it_extra1 = 'T')CT cross join    (select count(*) Invoice from invoice_transaction where      IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and it_extra1 = 'T')IT Cross Join   (select sum(it_pcs) ChallanQty from challan_transaction where     IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and  it_flag = 0 )CT1 cross join    (select  sum(it_pcs) InvoiceQty from invoice_transaction where      IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and it_flag = 0  and it_extra2 = 0 and it_challanId = 0 )IT1   ";

                            MySqlCommand cmdCheckOrderQty = new MySqlCommand(CheckOrderQty, cn);
                            cmdCheckOrderQty.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmdCheckOrderQty.Parameters.AddWithValue("@ItemId", ItemIdOrder);
                            cmdCheckOrderQty.Parameters.AddWithValue("@SrNo", SrNoOrder);
                            MySqlDataReader drCheck = cmdCheckOrderQty.ExecuteReader();
                            while (drCheck.Read())
                            {
                                double ChallanQty = 0;
                                double InvoiceQty = 0;
                                double SumQty = 0;


                                ChallanCount = int.Parse(drCheck["Challan"].ToString());
                                InvoiceCount = int.Parse(drCheck["Invoice"].ToString());
                                TotalCount = ChallanCount + InvoiceCount;

                                // A SUM over no matching rows returns NULL. The check then leaves
                                // the quantity at 0 instead of failing to parse it.
                                if (drCheck["ChallanQty"].ToString() != "" && drCheck["ChallanQty"] != null)
                                {
                                    ChallanQty = Convert.ToDouble(drCheck["ChallanQty"].ToString());
                                }
                                if (drCheck["InvoiceQty"].ToString() != "" && drCheck["InvoiceQty"] != null)
                                {
                                    InvoiceQty = Convert.ToDouble(drCheck["InvoiceQty"].ToString());
                                }

                                // Example: 10 pieces ordered, 6 on challans and 4 on invoices give
                                // SumQty 10, so the line is marked "T". With only 3 invoiced,
                                // SumQty is 9 and it is marked "F".
                                SumQty = ChallanQty + InvoiceQty;
                                // OrderQty comes from this row's IT_Pcs, not from the OrderQty
                                // column of the aggregate query.
                                if (OrderQty <= SumQty)
                                {
                                    manualcleared2 = "T";
                                }
                                else
                                {
                                    manualcleared2 = "F";
                                }

                                // Cleared starts at "F" for each order line and becomes "T" when
                                // any flagged challan or invoice row references the line.
                                if (TotalCount > 0)
                                {
                                    Cleared = "T";
                                }

                                cn = objCmp.ConnectForReader(2);
                                string sql4 = "Update  order_transaction set It_Cleared =@Cleared , IT_manualCleared = @ManualCleared where It_Id = @OrderId and it_srno = @SrNo and it_itemId = @ItemId ";
                                MySqlCommand cmdUpd4 = new MySqlCommand(sql4, cn);
                                // As bound here, IT_Cleared receives the quantity result and
                                // IT_ManualCleared receives the count result.
                                cmdUpd4.Parameters.AddWithValue("@Cleared", manualcleared2);
                                cmdUpd4.Parameters.AddWithValue("@ManualCleared", Cleared);
                                cmdUpd4.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                cmdUpd4.Parameters.AddWithValue("@SrNo", SrNoOrder);
                                cmdUpd4.Parameters.AddWithValue("@ItemId", ItemIdOrder);
                                cmdUpd4.ExecuteNonQuery();


                                // The header check repeats for every order line, so the final
                                // header value comes from the state after the last line's update.
                                cn = objCmp.ConnectForReader(2);

                                sql = "select count(*) from order_transaction where IT_Id= @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";

                                MySqlCommand cmdCount = new MySqlCommand(sql, cn);
                                cmdCount.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                int count = int.Parse(cmdCount.ExecuteScalar().ToString());
                                // Zero lines left with neither flag set marks the order header
                                // cleared; otherwise it is set back to 'F'.
                                if (count == 0)
                                {
                                    string sqlOrd = "Update  order_master set IM_Cleared ='T' where IM_Id = @OrderId ";
                                    MySqlCommand cmdUpdOrder = new MySqlCommand(sqlOrd, cn);
                                    cmdUpdOrder.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                    cmdUpdOrder.ExecuteNonQuery();
                                }
                                else
                                {
                                    string sqlOrder = "Update  order_master set IM_Cleared ='F' where IM_Id = @OrderId ";
                                    MySqlCommand cmdUpdOrder = new MySqlCommand(sqlOrder, cn);
                                    cmdUpdOrder.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                    cmdUpdOrder.ExecuteNonQuery();
                                }


                            }
                            // Each inner reader is closed before the outer reader moves to the
                            // next line.
                            drCheck.Close();
                        }
                        drOrder.Close();
                    }
                }
                #endregion
            }
            catch (Exception Ex)
            {
                // The message joins the class name, the method name, the exception text and its
                // source, and the same text is both shown and logged.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // A modal message box appears even though this is data-layer code, so a failure
                // blocks the calling UI thread until it is dismissed.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the cleared flags of every line of the given order, and then the order header,
        /// in the same way as the edit phase of UpdateOrderClearForLornelio. Returns 1 after the
        /// loop finishes and 0 if any step throws. An order with no lines still returns 1 and
        /// leaves the header unchanged.
        /// </summary>
        public int UpdateOrderClearSalesOrderChange(long EditOrderId)
        {
            try
            {



                cn = objCmp.ConnectForReader(0);
                string sql = "";
                // Every line of the order is loaded, whether or not any challan or invoice rows
                // refer to it.
                sql = "Select * from  order_transaction where  IT_Id = @OrderId";
                MySqlCommand cmdOrderTran = new MySqlCommand(sql, cn);
                cmdOrderTran.Parameters.AddWithValue("@OrderId", EditOrderId);
                MySqlDataReader drOrder = cmdOrderTran.ExecuteReader();
                double OrderQty = 0;
                int SrNoOrder = 0;
                long ItemIdOrder = 0;
                // The reader on this connection stays open for the whole loop, while the queries
                // for each line use the connections assigned to cn inside the loop.
                while (drOrder.Read())
                {
                    int ChallanCount = 0;
                    int InvoiceCount = 0;
                    int TotalCount = 0;
                    string Manualcleared = "";
                    string Cleared = "F";
                    string manualcleared2 = "";
                    ItemIdOrder = Convert.ToInt64(drOrder["IT_ItemId"].ToString());
                    OrderQty = Convert.ToDouble(drOrder["IT_Pcs"].ToString());
                    // The Int16 conversion throws for serial numbers outside its range, and the
                    // method then returns 0.
                    SrNoOrder = Convert.ToInt16(drOrder["IT_SrNo"].ToString());
                    // The stored ManualCleared value is read but not used in the new flags.
                    Manualcleared = drOrder["IT_ManualCleared"].ToString();

                    cn = objCmp.ConnectForReader(1);

                    // Apart from the order id source, this is the same five-aggregate query used
                    // in the delete rebuild: ordered pieces, flagged challan and invoice counts,
                    // and challan and invoice piece sums.
                    String CheckOrderQty = " select * from   (select sum(it_pcs) OrderQty  from order_transaction where it_Id = @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo)OT  CROSS  JOIN   (select count(*)  Challan from challan_transaction where     IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and it_extra1 = 'T')CT cross join    (select count(*) Invoice from invoice_transaction where      IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and it_extra1 = 'T')IT Cross Join   (select sum(it_pcs) ChallanQty from challan_transaction where     IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and  it_flag = 0  )CT1 cross join    (select  sum(it_pcs) InvoiceQty from invoice_transaction where      IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and it_flag = 0  and it_extra2 = 0 and it_challanId = 0 )IT1   ";

                    MySqlCommand cmdCheckOrderQty = new MySqlCommand(CheckOrderQty, cn);
                    cmdCheckOrderQty.Parameters.AddWithValue("@OrderId", EditOrderId);
                    cmdCheckOrderQty.Parameters.AddWithValue("@ItemId", ItemIdOrder);
                    cmdCheckOrderQty.Parameters.AddWithValue("@SrNo", SrNoOrder);
                    MySqlDataReader drCheck = cmdCheckOrderQty.ExecuteReader();
                    while (drCheck.Read())
                    {
                        double ChallanQty = 0;
                        double InvoiceQty = 0;
                        double SumQty = 0;
                        // The counts come from count(*), so they are never NULL and parse
                        // directly.
                        ChallanCount = int.Parse(drCheck["Challan"].ToString());
                        InvoiceCount = int.Parse(drCheck["Invoice"].ToString());
                        TotalCount = ChallanCount + InvoiceCount;

                        // A NULL sum, meaning no matching challan rows, leaves ChallanQty at 0.
                        if (drCheck["ChallanQty"].ToString() != "" && drCheck["ChallanQty"] != null)
                        {
                            ChallanQty = Convert.ToDouble(drCheck["ChallanQty"].ToString());
                        }
                        if (drCheck["InvoiceQty"].ToString() != "" && drCheck["InvoiceQty"] != null)
                        {
                            InvoiceQty = Convert.ToDouble(drCheck["InvoiceQty"].ToString());
                        }

                        SumQty = ChallanQty + InvoiceQty;
                        // Example: 5 pieces ordered with 2 on challans and 2 invoiced gives SumQty
                        // 4, which is less than 5, so the line gets "F".
                        if (OrderQty <= SumQty)
                        {
                            manualcleared2 = "T";
                        }
                        else
                        {
                            manualcleared2 = "F";
                        }

                        // One flagged challan or invoice row is enough to set the count-based flag
                        // to "T".
                        if (TotalCount > 0)
                        {
                            Cleared = "T";
                        }

                        cn = objCmp.ConnectForReader(2);
                        string sql4 = "Update  order_transaction set It_Cleared =@Cleared , IT_manualCleared = @ManualCleared where It_Id = @OrderId and it_srno = @SrNo and it_itemId = @ItemId ";
                        MySqlCommand cmdUpd4 = new MySqlCommand(sql4, cn);
                        // IT_Cleared is bound to the quantity comparison and IT_ManualCleared to
                        // the count result, matching the edit phase above.
                        cmdUpd4.Parameters.AddWithValue("@Cleared", manualcleared2);
                        cmdUpd4.Parameters.AddWithValue("@ManualCleared", Cleared);
                        cmdUpd4.Parameters.AddWithValue("@OrderId", EditOrderId);
                        cmdUpd4.Parameters.AddWithValue("@SrNo", SrNoOrder);
                        cmdUpd4.Parameters.AddWithValue("@ItemId", ItemIdOrder);
                        cmdUpd4.ExecuteNonQuery();


                        // The header is re-evaluated after each line, so lines processed earlier
                        // may briefly leave it in an intermediate state.
                        cn = objCmp.ConnectForReader(2);

                        sql = "select count(*) from order_transaction where IT_Id= @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";

                        MySqlCommand cmdCount = new MySqlCommand(sql, cn);
                        cmdCount.Parameters.AddWithValue("@OrderId", EditOrderId);
                        int count = int.Parse(cmdCount.ExecuteScalar().ToString());
                        // A count of 0 means every line has at least one flag set to 'T', so the
                        // header becomes 'T'; otherwise it becomes 'F'.
                        if (count == 0)
                        {
                            string sqlOrd = "Update  order_master set IM_Cleared ='T' where IM_Id = @OrderId ";
                            MySqlCommand cmdUpdOrder = new MySqlCommand(sqlOrd, cn);
                            cmdUpdOrder.Parameters.AddWithValue("@OrderId", EditOrderId);
                            cmdUpdOrder.ExecuteNonQuery();
                        }
                        else
                        {
                            string sqlOrder = "Update  order_master set IM_Cleared ='F' where IM_Id = @OrderId ";
                            MySqlCommand cmdUpdOrder = new MySqlCommand(sqlOrder, cn);
                            cmdUpdOrder.Parameters.AddWithValue("@OrderId", EditOrderId);
                            cmdUpdOrder.ExecuteNonQuery();
                        }
                    }
                    drCheck.Close();
                }
                // The outer reader is closed only on success. An exception skips this line and
                // leaves it open.
                drOrder.Close();
                // A return of 1 means the loop finished, even when the order has no lines and
                // nothing was updated.
                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // 0 tells the caller the rebuild stopped partway. Updates already executed before
                // the exception are not undone here.
                return 0;
            }
        }
    }
}
