/*
 * Keeps the clearance flags of sales orders in step with the challans and invoices raised against
 * them, and deletes a challan together with its stock rows. Each order-clearing method walks
 * order_transaction lines and counts or sums the challan_transaction and invoice_transaction rows
 * that match the same order, item and serial number. It then writes IT_Cleared and
 * IT_ManualCleared on the line and recounts the order's open lines to set order_master.IM_Cleared
 * to 'T' or 'F'. The two TALMERA methods compare quantities in metres, while the Quadalio method
 * compares pieces. The delete method reads the challan's order id before removing any rows, so it
 * can refresh that order afterwards. Every method catches its own exceptions, shows and logs the
 * message, and does not rethrow.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Challan.Defination;
using ClassLibrary1;
namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Refreshes clearance flags for the order behind a challan in two passes. The first pass
        /// works per challan item and the second, run only for a delete during an edit, covers
        /// every line of the order. An exception ends the method at whatever step it reached, after
        /// the message is shown and logged, and the caller gets no signal because the method
        /// returns void.
        /// </summary>
        public void UpdateOrderClear_TALMERA(baseChallan objChallan,string DeleteFlag)
        {
            try
            {
                string Qry = "";
                baseChallan objBaseChallan = objChallan;
                // The cast throws InvalidCastException for any other baseChallan subtype, and the
                // catch below reports it like any other failure.
                ABM6_Challan.Defination.Challan objOrder = (ABM6_Challan.Defination.Challan)objBaseChallan;
                this.cn = objCmp.ConnectForReader(0);

                for (int i = 0; i < objOrder.ItemDetail.Count; i++)
                {
                    // SrNo, ItemId and OrderId select the matching rows in both the count query
                    // and the order_transaction update below; Id is only the value written into
                    // IT_OrderId.
                    string iTIdTrans = objOrder.ItemDetail[i].SrNo__IT_SrNo.ToString();
                    string stateId = objOrder.ItemDetail[i].Id__IT_Id.ToString();
                    string iTItemId = objOrder.ItemDetail[i].ItemId__IT_ItemId.ToString();
                    string iTOrderId = objOrder.ItemDetail[i].OrderId__IT_OrderId.ToString();
                    // Cleared is passed to the update unchanged, while ManualCleared may be forced
                    // to "T" by the count below.
                    string iTCleared = objOrder.ItemDetail[i].Cleard;
                    string iTManualCleared = objOrder.ItemDetail[i].ManualCleared;
                    int challan = 0;
                    int invoice = 0;
                    

                    int Total = 0;

                    int iT_Flag = objOrder.ItemDetail[i].Flag__IT_Flag;

                    // Only items with a flag of 0 are processed; any other value skips the count,
                    // the line update and the header recount for that item.
                    if (iT_Flag == 0)
                    {
                        // Two single-row counts are cross-joined into exactly one row. They count
                        // challan lines and invoice lines that have it_extra1 = 'T' and it_flag =
                        // 0 for the same order, item and serial number, and invoice lines are
                        // counted only when it_challanId is 0.
                        Qry = " SELECT * FROM (SELECT count(*) challan from challan_transaction where  it_extra1= 'T'    and it_orderId = @OrderId and it_flag = 0 and      IT_ItemId = @ItemId and IT_SRNo = @SrNo)CT cross join    (SELECT count(*) invoice from invoice_transaction where  it_extra1= 'T'    and it_orderId = @OrderId and it_flag = 0 and     IT_ItemId = @ItemId and IT_SRNo = @SrNo and it_challanId = 0)iT  ";
                        MySqlCommand cmd1 = new MySqlCommand(Qry, cn);
                        cmd1.Parameters.AddWithValue("@OrderId", iTOrderId);
                        cmd1.Parameters.AddWithValue("@ItemId", iTItemId);
                        cmd1.Parameters.AddWithValue("@SrNo", iTIdTrans);
                        MySqlDataReader dr = cmd1.ExecuteReader();
                        // Because count(*) always returns a row, this loop body runs exactly once
                        // per item.
                        while (dr.Read())
                        {
                            challan = int.Parse(dr["challan"].ToString());
                            invoice = int.Parse(dr["invoice"].ToString());
                            Total = challan + invoice;
                        }
                        // For example, one matching challan line and no invoice line give Total =
                        // 1, so ManualCleared becomes "T" whatever the item carried. With Total =
                        // 0 the item's own ManualCleared value is kept.
                        if (Total > 0)
                        {
                            iTManualCleared = "T";
                        }


                        this.cn = objCmp.ConnectForReader(2);
                        // The row is matched by IT_Id equal to the item's OrderId plus item and
                        // serial number, and its IT_OrderId is set to the item's Id.
                        Qry = "Update  order_transaction set IT_Cleared =@Cleared,IT_ManualCleared = @ManualCleared,IT_OrderId = @StateId  where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SRNo = @SrNo ";
                        MySqlCommand cmd = new MySqlCommand(Qry, this.cn);
                        cmd.Parameters.AddWithValue("@Cleared", iTCleared);
                        cmd.Parameters.AddWithValue("@ManualCleared", iTManualCleared);
                        cmd.Parameters.AddWithValue("@StateId", stateId);
                        cmd.Parameters.AddWithValue("@OrderId", iTOrderId);
                        cmd.Parameters.AddWithValue("@ItemId", iTItemId);
                        cmd.Parameters.AddWithValue("@SrNo", iTIdTrans);
                        cmd.ExecuteNonQuery();

                        this.cn = objCmp.ConnectForReader(2);
                        // Counts lines of the header order (OrderId__IM_OrderId) that are neither
                        // cleared nor manually cleared. Lines whose IT_Cleared or IT_ManualCleared
                        // is NULL fail the != test in SQL and are not counted as open.
                        Qry = "select count(*) from order_transaction where IT_Id= @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd4 = new MySqlCommand(Qry, this.cn);
                        cmd4.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                        int count = int.Parse(cmd4.ExecuteScalar().ToString());

                        // Zero open lines marks the order master 'T'; otherwise it is reset to
                        // 'F', so a reopened line also reopens the order. The recount repeats
                        // after every item, so the last one decides the final value, which
                        // reflects all lines.
                        if (count == 0)
                        {
                            Qry = "Update  order_master set IM_Cleared ='T' where IM_Id = @OrderId ";
                            MySqlCommand cmd2 = new MySqlCommand(Qry, this.cn);
                            cmd2.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmd2.ExecuteNonQuery();
                        }
                        else
                        {
                            Qry = "Update  order_master set IM_Cleared ='F' where IM_Id = @OrderId ";
                            MySqlCommand cmd3 = new MySqlCommand(Qry, this.cn);
                            cmd3.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmd3.ExecuteNonQuery();
                        }
                    }
                }
                this.cn.Close();

                // Runs only when DeleteFlag is "T" and SaveFlag is "Edit". It re-derives both
                // flags of every line of the order from current challan and invoice data rather
                // than from the item values.
                if (DeleteFlag == "T" && objChallan.SaveFlag == "Edit")
                {

                    this.cn = objCmp.ConnectForReader(0);
                    Qry = "";
                    Qry = "Select * from  order_transaction where  IT_Id = @OrderId";
                    MySqlCommand cmd = new MySqlCommand(Qry, this.cn);
                    cmd.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    double OrderQty = 0;
                    int SrNo = 0;
                    long ItemId = 0;
                    while (dr.Read())
                    {
                        int challan = 0;
                        int invoice = 0;
                        int Total = 0;
                        string iTManualCleared = "";
                        string flag = "F";
                        string iTCleared = "";
                        // Convert.ToInt16 throws OverflowException for serial numbers outside
                        // -32768 to 32767, and non-numeric text throws FormatException; either one
                        // ends the method through the catch.
                        ItemId = System.Convert.ToInt64(dr["IT_ItemId"].ToString());
                        // The order quantity compared below is this line's IT_Mtrs value.
                        OrderQty = System.Convert.ToDouble(dr["IT_Mtrs"].ToString());
                        SrNo = System.Convert.ToInt16(dr["IT_SrNo"].ToString());
                        iTManualCleared = dr["IT_ManualCleared"].ToString();

                        this.cn = objCmp.ConnectForReader(1);
                        // Five single-row parts are cross-joined into one row. They give the
                        // ordered metres, the counts of challan and invoice lines with it_extra1 =
                        // 'T', the metre sum of challan lines with it_flag = 0, and the metre sum
                        // of invoice lines with it_flag = 0, it_extra2 = 0 and it_challanId = 0.
                        // SUM over no rows yields NULL.
                        string str = " select * from   (select sum(IT_Mtrs) OrderQty  from order_transaction where it_Id = @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo)OT  CROSS  JOIN   (select count(*)  Challan from challan_transaction where     IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and it_extra1 = 'T')CT cross join    (select count(*) Invoice from invoice_transaction where      IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and it_extra1 = 'T')IT Cross Join   (select sum(IT_Mtrs) ChallanQty from challan_transaction where     IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and  it_flag = 0 )CT1 cross join    (select  sum(IT_Mtrs) InvoiceQty from invoice_transaction where      IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and it_flag = 0  and it_extra2 = 0 and it_challanId = 0 )IT1   ";
                        MySqlCommand cmd1 = new MySqlCommand(str, this.cn);
                        cmd1.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                        cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                        cmd1.Parameters.AddWithValue("@SrNo", SrNo);
                        MySqlDataReader dr1 = cmd1.ExecuteReader();
                        while (dr1.Read())
                        {
                            double Challanqty = 0;
                            double Invoiceqty = 0;
                            double TotalQty = 0;
                            challan = int.Parse(dr1["Challan"].ToString());
                            invoice = int.Parse(dr1["Invoice"].ToString());
                            Total = challan + invoice;
                            if ((dr1["ChallanQty"].ToString() != "") && (dr1["ChallanQty"] != DBNull.Value))
                            {
                                Challanqty = System.Convert.ToDouble(dr1["ChallanQty"].ToString());
                            }
                            if ((dr1["InvoiceQty"].ToString() != "") && (dr1["InvoiceQty"] != DBNull.Value))
                            {
                                Invoiceqty = System.Convert.ToDouble(dr1["InvoiceQty"].ToString());
                            }
                            TotalQty = Challanqty + Invoiceqty;
                            // For example, 100 ordered metres against 60 challan metres and 40
                            // invoice metres give TotalQty 100, and 100 <= 100 sets "T". Sums of
                            // 50 and 30 give 80, which sets "F".
                            if ((OrderQty) <= (TotalQty))
                            {
                                iTCleared = "T";
                            }
                            else
                            {
                                iTCleared = "F";
                            }

                            // flag starts at "F" for each line and becomes "T" when any challan or
                            // invoice line with it_extra1 = 'T' exists. IT_ManualCleared is
                            // therefore overwritten from the data and never keeps its stored
                            // value.
                            if (Total > 0)
                            {
                                flag = "T";
                            }


                            this.cn = objCmp.ConnectForReader(2);
                            Qry = "Update  order_transaction set It_Cleared =@Cleared , IT_manualCleared = @ManualCleared where It_Id = @OrderId and it_srno = @SrNo and it_itemId = @ItemId ";
                            MySqlCommand cmd2 = new MySqlCommand(Qry, this.cn);
                            cmd2.Parameters.AddWithValue("@Cleared", iTCleared);
                            cmd2.Parameters.AddWithValue("@ManualCleared", flag);
                            cmd2.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmd2.Parameters.AddWithValue("@SrNo", SrNo);
                            cmd2.Parameters.AddWithValue("@ItemId", ItemId);
                            cmd2.ExecuteNonQuery();


                            this.cn = objCmp.ConnectForReader(2);
                            // This is the same open-line recount as in the first pass, repeated
                            // after each line so IM_Cleared matches the order once the last line
                            // is written.
                            string str1 = "select count(*) from order_transaction where IT_Id= @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                            MySqlCommand cmd4 = new MySqlCommand(str1, this.cn);
                            cmd4.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            int count = int.Parse(cmd4.ExecuteScalar().ToString());

                            if (count == 0)
                            {
                                string ff = "Update  order_master set IM_Cleared ='T' where IM_Id = @OrderId ";
                                MySqlCommand cmd5 = new MySqlCommand(ff, this.cn);
                                cmd5.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                cmd5.ExecuteNonQuery();
                            }
                            else
                            {
                                string ff = "Update  order_master set IM_Cleared ='F' where IM_Id = @OrderId ";
                                MySqlCommand cmd3 = new MySqlCommand(ff, this.cn);
                                cmd3.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                cmd3.ExecuteNonQuery();
                            }
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                // The message holds the class name, method name, exception text and source. It is
                // shown in a modal message box, which blocks until dismissed, and is then written
                // to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Re-derives IT_Cleared and IT_ManualCleared in metres for every line of order
        /// EditOrderId, the same way as the edit-delete pass above. It returns 1 once all lines are
        /// processed, including when the order has no lines, and 0 after a reported exception.
        /// </summary>
        public int UpdateOrderClearSalesOrderChange_TALMERA(long EditOrderId)
        {
            try
            {
               
                this.cn = objCmp.ConnectForReader(0);
                // The ids in this method are numeric types, so they are written into the SQL text
                // as plain integers rather than passed as parameters.
                string Str = "Select * from  order_transaction where  IT_Id = " + EditOrderId + "";
                MySqlCommand cmd = new MySqlCommand(Str, this.cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                double OrderQty = 0;
                int SrNo = 0;
                long ItemId = 0;
                while (dr.Read())
                {
                    int challan = 0;
                    int invoice = 0;
                    int Total = 0;
                    string iTManualCleared = "";
                    string flag = "F";
                    string iTCleared = "";
                    ItemId = System.Convert.ToInt64(dr["IT_ItemId"].ToString());
                    OrderQty = System.Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    // As in the edit-delete pass, a serial number outside the Int16 range throws
                    // and ends the method with a return of 0.
                    SrNo = System.Convert.ToInt16(dr["IT_SrNo"].ToString());
                    iTManualCleared = dr["IT_ManualCleared"].ToString();

                    this.cn = objCmp.ConnectForReader(1);
                    // This is the same five-part query as the edit-delete pass, so ChallanQty and
                    // InvoiceQty are NULL when no rows match.
                    Str = " select * from   (select sum(IT_Mtrs) OrderQty  from order_transaction where it_Id = " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + ")OT  CROSS  JOIN   (select count(*)  Challan from challan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_extra1 = 'T')CT cross join    (select count(*) Invoice from invoice_transaction where      IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_extra1 = 'T')IT Cross Join   (select sum(IT_Mtrs) ChallanQty from challan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and  it_flag = 0  )CT1 cross join    (select  sum(IT_Mtrs) InvoiceQty from invoice_transaction where      IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_flag = 0  and it_extra2 = 0 and it_challanId = 0 )IT1   ";
                    MySqlCommand cmd1 = new MySqlCommand(Str, this.cn);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    while (dr1.Read())
                    {
                        double Challanqty = 0;
                        double Invoiceqty = 0;
                        double TotalQty = 0;
                        challan = int.Parse(dr1["Challan"].ToString());
                        invoice = int.Parse(dr1["Invoice"].ToString());
                        Total = challan + invoice;
                        if ((dr1["ChallanQty"].ToString() != "") && (dr1["ChallanQty"] != DBNull.Value))
                        {
                            Challanqty = System.Convert.ToDouble(dr1["ChallanQty"].ToString());
                        }
                        if ((dr1["InvoiceQty"].ToString() != "") && (dr1["InvoiceQty"] != DBNull.Value))
                        {
                            Invoiceqty = System.Convert.ToDouble(dr1["InvoiceQty"].ToString());
                        }
                        TotalQty = Challanqty + Invoiceqty;
                        // For example, 50 ordered metres against 30 challan metres and 15 invoice
                        // metres give TotalQty 45, so the line stays "F".
                        if ((OrderQty) <= (TotalQty))
                        {
                            iTCleared = "T";
                        }
                        else
                        {
                            iTCleared = "F";
                        }

                        // Any challan or invoice line with it_extra1 = 'T' makes IT_ManualCleared
                        // "T"; otherwise it is written as "F".
                        if (Total > 0)
                        {
                            flag = "T";
                        }


                        this.cn = objCmp.ConnectForReader(2);
                        Str = "Update  order_transaction set It_Cleared ='" + iTCleared + "' , IT_manualCleared = '" + flag + "' where It_Id = " + EditOrderId + " and it_srno = " + SrNo + " and it_itemId = " + ItemId + " ";
                        MySqlCommand cmd2 = new MySqlCommand(Str, this.cn);
                        cmd2.ExecuteNonQuery();


                        this.cn = objCmp.ConnectForReader(2);
                        // The open-line recount runs after each line so the order master reflects
                        // every line once the loop ends. NULL flag values are not counted as open.
                        string str1 = "select count(*) from order_transaction where IT_Id= " + EditOrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd4 = new MySqlCommand(str1, this.cn);
                        int count = int.Parse(cmd4.ExecuteScalar().ToString());

                        if (count == 0)
                        {
                            string ff = "Update  order_master set IM_Cleared ='T' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand cmd5 = new MySqlCommand(ff, this.cn);
                            cmd5.ExecuteNonQuery();
                        }
                        else
                        {
                            string ff = "Update  order_master set IM_Cleared ='F' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand cmd3 = new MySqlCommand(ff, this.cn);
                            cmd3.ExecuteNonQuery();
                        }
                    }
                }
                // Success returns 1 only after every line of the order has been recalculated.
                return 1;
            }
            catch (Exception Ex)
            {
                // The exception is reported the same way as above, then 0 is returned so the
                // caller can tell the failure apart.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Recalculates every line of order EditOrderId in pieces (IT_Pcs) and against challans
        /// only, following the same per-line flow as UpdateOrderClearSalesOrderChange_TALMERA. It
        /// returns 1 on completion and 0 after a reported exception.
        /// </summary>
        public int UpdateOrderClearSalesOrderChangeForQuadalio(long EditOrderId)
        {
            try
            {

                this.cn = objCmp.ConnectForReader(0);
                string Str = "Select * from  order_transaction where  IT_Id = " + EditOrderId + "";
                MySqlCommand cmd = new MySqlCommand(Str, this.cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                double OrderQty = 0;
                int SrNo = 0;
                long ItemId = 0;
                while (dr.Read())
                {
                    int challan = 0;
                    int invoice = 0;
                    int Total = 0;
                    string iTManualCleared = "";
                    string flag = "F";
                    string iTCleared = "";
                    ItemId = System.Convert.ToInt64(dr["IT_ItemId"].ToString());
                    // Here the order quantity is the line's piece count, not its metres.
                    OrderQty = System.Convert.ToDouble(dr["IT_Pcs"].ToString());
                    SrNo = System.Convert.ToInt16(dr["IT_SrNo"].ToString());
                    iTManualCleared = dr["IT_ManualCleared"].ToString();

                    this.cn = objCmp.ConnectForReader(1);
                    // Three single-row parts are cross-joined: the ordered pieces, the count of
                    // challan lines with it_extra1 = 'T', and the pieces summed over challan lines
                    // with it_flag = 0. invoice_transaction is not queried.
                    Str = " select * from   (select sum(it_pcs) OrderQty  from order_transaction where it_Id = " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + ")OT  CROSS  JOIN   (select count(*)  Challan from challan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_extra1 = 'T')CT cross join     (select sum(it_pcs) ChallanQty from challan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and  it_flag = 0  )CT1 ";
                    MySqlCommand cmd1 = new MySqlCommand(Str, this.cn);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    while (dr1.Read())
                    {
                        double Challanqty = 0;
                        double Invoiceqty = 0;
                        double TotalQty = 0;
                        challan = int.Parse(dr1["Challan"].ToString());                        
                        // invoice and Invoiceqty keep their initial 0 here, so Total equals the
                        // challan count and TotalQty equals the challan pieces.
                        Total = challan + invoice;
                        if ((dr1["ChallanQty"].ToString() != "") && (dr1["ChallanQty"] != DBNull.Value))
                        {
                            Challanqty = System.Convert.ToDouble(dr1["ChallanQty"].ToString());
                        }
                        
                        TotalQty = Challanqty + Invoiceqty;
                        // For example, 12 pieces ordered with challans summing 12 give "T", while
                        // challans summing 11 give "F".
                        if ((OrderQty) <= (TotalQty))
                        {
                            iTCleared = "T";
                        }
                        else
                        {
                            iTCleared = "F";
                        }

                        // One or more challan lines with it_extra1 = 'T' set IT_ManualCleared to
                        // "T"; none leaves it "F".
                        if (Total > 0)
                        {
                            flag = "T";
                        }


                        this.cn = objCmp.ConnectForReader(2);
                        Str = "Update  order_transaction set It_Cleared ='" + iTCleared + "' , IT_manualCleared = '" + flag + "' where It_Id = " + EditOrderId + " and it_srno = " + SrNo + " and it_itemId = " + ItemId + " ";
                        MySqlCommand cmd2 = new MySqlCommand(Str, this.cn);
                        cmd2.ExecuteNonQuery();


                        this.cn = objCmp.ConnectForReader(2);
                        // After each line is written, the order's open lines are counted again to
                        // decide whether IM_Cleared is 'T' or 'F'.
                        string str1 = "select count(*) from order_transaction where IT_Id= " + EditOrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd4 = new MySqlCommand(str1, this.cn);
                        int count = int.Parse(cmd4.ExecuteScalar().ToString());

                        if (count == 0)
                        {
                            string ff = "Update  order_master set IM_Cleared ='T' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand cmd5 = new MySqlCommand(ff, this.cn);
                            cmd5.ExecuteNonQuery();
                        }
                        else
                        {
                            string ff = "Update  order_master set IM_Cleared ='F' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand cmd3 = new MySqlCommand(ff, this.cn);
                            cmd3.ExecuteNonQuery();
                        }
                    }
                }
                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        

        /// <summary>
        /// Deletes challan Id from challan_master and challan_transaction, and when the INI flag
        /// allows, removes its 'C' stock rows and recalculates stock per item. It then calls
        /// UpdateOrderFlagForLornelio for the linked order. It returns 1 on completion and 0 after
        /// a reported exception, and nothing here undoes deletes that ran before a failure.
        /// </summary>
        public int DeleteGatePass_ForSoltemex(long Id)
        {
            try
            {
              
                cn = objCmp.ConnectForReader(0);
                // The linked order id has to be read before the delete below, because the master
                // row is gone afterwards.
                string GetOrdeId = "Select * from challan_master where  IM_Id = " + Id;
                MySqlCommand SelCmd = new MySqlCommand(GetOrdeId, cn);
                MySqlDataReader SelDr = SelCmd.ExecuteReader();
                long OrderId = 0;
                // If there is no row, or IM_OrderId is empty, OrderId stays 0 and the order
                // refresh at the end is skipped. A SQL NULL comes back as DBNull, whose empty text
                // fails the second check.
                if (SelDr.HasRows)
                {
                    SelDr.Read();
                    if (SelDr["IM_OrderId"] != null && SelDr["IM_OrderId"].ToString() != "")
                    {
                        OrderId = Convert.ToInt64(SelDr["IM_OrderId"].ToString());
                    }
                }
                SelDr.Close();

                cn = objCmp.ConnectForReader(0);
                MySqlCommand DeleteGatePass;
                // The master row is removed first, then every transaction line of the same
                // challan.
                DeleteGatePass = new MySqlCommand("delete from challan_master where IM_Id=" + Id, cn);
                DeleteGatePass.ExecuteNonQuery();

                DeleteGatePass = new MySqlCommand("delete from challan_transaction where IT_Id=" + Id, cn);
                DeleteGatePass.ExecuteNonQuery();

                // Stock cleanup runs only when the StockSaveFlag setting in the GetPassNew section
                // of the company INI reads "T".
                string sFlag = INIAccess.INIRead(oGlobal.CompanyIni, "GetPassNew", "StockSaveFlag", "T");
                if (sFlag.ToString() == "T")
                {

                    cn = objCmp.ConnectForReader(0);
                    // The item list must be read before the stock delete below, since both the
                    // stock rows and the challan lines are gone after it. Grouping by S_ItemId
                    // gives one row per item, so each item is recalculated once.
                    string str3 = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'C'  group by S_ItemId  ";
                    MySqlDataAdapter da = new MySqlDataAdapter(str3, cn);
                    DataTable Dt = new DataTable();
                    da.Fill(Dt);

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand DeleteStock;
                    DeleteStock = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='C'", cn);
                    DeleteStock.ExecuteNonQuery();

                    // UpdateopeningClosing_Stock is called once per distinct item whose 'C' stock
                    // rows were just deleted.
                    for (int J = 0; J < Dt.Rows.Count; J++)
                    {
                        long ItemId = long.Parse(Dt.Rows[J]["S_ItemId"].ToString());
                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp,oGlobal,ObjAmiDL);
                    }
                }

                // The order refresh runs only when the deleted challan carried a positive order
                // id.
                if (OrderId > 0)
                {
                    UpdateOrderFlagForLornelio(OrderId);
                }
                // Success returns 1, so a caller can tell it from the 0 returned on failure.
                return 1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }

     
}
