/*
 * Saves an order master and its item lines for inquiry and dress orders, then works out how far a
 * dress order has been cleared against invoiced pieces. Both save methods branch on SaveFlag.
 * "New" assigns the machine, record and order ids before saving the master and each line. "Edit"
 * saves the master again, deletes all of the order's order_transaction rows and writes the current
 * lines again. The dress save then updates item rates and calls one of two clearing methods, and
 * those set line and master cleared flags from invoice_transaction totals; cn, OrderId and
 * LogMessage are class-level state shared by these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxveRix.Defination;
using System.Windows.Forms;
using System.Data.SqlClient;
using Weldano;
using ABM6_Item;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Reflection;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {

        #region Save For Inquiry
        /// <summary>
        /// Returns ObjOrder.Id__IM_Id after saving, or 0 once an exception has been shown and
        /// logged. If SaveFlag is neither "New" nor "Edit", nothing is saved, but the id is still
        /// returned and proposal clearing still runs.
        /// </summary>
        public long SaveFor_Inquiry(baseOrder ObjOrder)
        {
            try
            {
                AmiData oData = new AmiData();
                List<Item> objitem_update = new List<Item>();
                long strLastId = 0;

                // The cast throws InvalidCastException when ObjOrder is not an Order; the catch
                // block turns that into a return of 0.
                Order objbaseOrder = (Order)ObjOrder;

                // CONDITION FOR NEW RECORD
                if (ObjOrder.SaveFlag == "New")
                {
                    ObjOrder.MacId__IM_MacId = oGlobal.MacId;

                    // The record id has to be set first, because GetId takes it together with the
                    // order type to produce the new order id.
                    ObjOrder.RecordId__IM_RecId = GetRecId_PurchaseOrderLornelio();

                    OrderId = GetId(ObjOrder.Type__IM_Type, ObjOrder.RecordId__IM_RecId);

                    // The master id is set before the master is saved, so the saved master and
                    // every line saved below carry the same OrderId.
                    ObjOrder.Id__IM_Id = Convert.ToInt64(OrderId);
                    // The amount in words is rebuilt from BillAmt on every save, so it keeps up
                    // with any edited bill amount.
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    // oData is the single argument passed to ObjAmiDL.Save; it is pointed first at
                    // the master and then at each line in turn.
                    oData = ObjOrder;
                    strLastId = ObjAmiDL.Save(oData);

                    

                    for (int j = 0; j < objbaseOrder.InvoiceItemDetail.Count; j++)
                    {
                        Item objitem1 = new Item();


                        objitem1.Id__IM_ItemId = Convert.ToInt64(objbaseOrder.InvoiceItemDetail[j].ItemId__IT_ItemId);
                        objitem1.SaleRate1__IM_SRate1 = objbaseOrder.InvoiceItemDetail[j].Rate__IT_Rate;
                        objitem1.HSNId__IM_HSNId = objbaseOrder.InvoiceItemDetail[j].HSNId__IT_HSNId;

                    
                        // THE DETAIL RECORD & MASTER ID

                        objbaseOrder.InvoiceItemDetail[j].Id__IT_Id = OrderId;
                        // Every line is flagged "New" in both branches. In the Edit branch the old
                        // rows have just been deleted, so each line is written again from scratch.
                        objbaseOrder.InvoiceItemDetail[j].SaveFlag = "New";
                        oData = objbaseOrder.InvoiceItemDetail[j];
                        // strLastId is overwritten by each Save here, and the value is replaced by
                        // the master id after the branches.
                        strLastId = ObjAmiDL.Save(oData);


                        objitem_update.Add(objitem1);
                    }


                    
                }
                else if (ObjOrder.SaveFlag == "Edit")
                {
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    oData = ObjOrder;
                    strLastId = ObjAmiDL.Save(oData);

                    //DELETE ALL THE CHILD TABLE RECORD
                    cn = objCmp.ConnectForReader(0);
                    // This deletes every existing line of the order after the master is saved
                    // again and before the lines are written back, so lines removed by the user do
                    // not survive the edit.
                    string sql = "Delete from order_transaction where IT_Id=" + ObjOrder.Id__IM_Id + "";
                    MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                    cmd1.ExecuteNonQuery();


                    for (int j = 0; j < objbaseOrder.InvoiceItemDetail.Count; j++)
                    {
                        Item objitem1 = new Item();

                        objitem1.Id__IM_ItemId = Convert.ToInt64(objbaseOrder.InvoiceItemDetail[j].ItemId__IT_ItemId);
                        objitem1.SaleRate1__IM_SRate1 = objbaseOrder.InvoiceItemDetail[j].Rate__IT_Rate;
                        objitem1.HSNId__IM_HSNId = objbaseOrder.InvoiceItemDetail[j].HSNId__IT_HSNId;



                        // THE DETAIL RECORD & MASTER ID
                        objbaseOrder.InvoiceItemDetail[j].Id__IT_Id = ObjOrder.Id__IM_Id;
                        objbaseOrder.InvoiceItemDetail[j].SaveFlag = "New";
                        oData = objbaseOrder.InvoiceItemDetail[j];
                        strLastId = ObjAmiDL.Save(oData);

                        objitem_update.Add(objitem1);
                    }

                    
                }

                // The result is always the master id, whatever the last Save returned.
                strLastId = ObjOrder.Id__IM_Id;

                // The null test comes first, so ToString is never called on null; an empty challan
                // id string also skips proposal clearing.
                if ((ObjOrder.ChallanId__IM_ChallanIds != null) && (ObjOrder.ChallanId__IM_ChallanIds.ToString() != ""))
                {
                    UpdateProposalClear(ObjOrder.ChallanId__IM_ChallanIds, "New");
                }

                return strLastId;
              
            }
            catch (Exception Ex)
            {
                // The message carries the class and method names; it is shown in a dialog box and
                // also written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;

            }
        }

        #endregion

        #region Save For Dress Order
        /// <summary>
        /// Follows the same save flow as the inquiry save, then passes the collected item rates to
        /// Update_CustomerWise_Item_Rate and recomputes cleared status for the order's lines.
        /// Returns the master id, or 0 on an exception.
        /// </summary>
        public long SaveFor_DressOrder(baseOrder ObjOrder)
        {
            try
            {
                AmiData oData = new AmiData();
                List<Item> objitem_update = new List<Item>();
                long strLastId = 0;

                Order objbaseOrder = (Order)ObjOrder;

                // CONDITION FOR NEW RECORD
                if (ObjOrder.SaveFlag == "New")
                {
                    ObjOrder.MacId__IM_MacId = oGlobal.MacId;

                    ObjOrder.RecordId__IM_RecId = GetRecId_PurchaseOrderLornelio();

                    OrderId = GetId(ObjOrder.Type__IM_Type, ObjOrder.RecordId__IM_RecId);

                    ObjOrder.Id__IM_Id = Convert.ToInt64(OrderId);
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    oData = ObjOrder;
                    strLastId = ObjAmiDL.Save(oData);


                    for (int j = 0; j < objbaseOrder.InvoiceItemDetail.Count; j++)
                    {
                        Item objitem1 = new Item();


                        // Each line's item id, rate and HSN id are copied into an Item; after the
                        // loop, the list goes by ref to Update_CustomerWise_Item_Rate.
                        objitem1.Id__IM_ItemId = Convert.ToInt64(objbaseOrder.InvoiceItemDetail[j].ItemId__IT_ItemId);
                        objitem1.SaleRate1__IM_SRate1 = objbaseOrder.InvoiceItemDetail[j].Rate__IT_Rate;
                        objitem1.HSNId__IM_HSNId = objbaseOrder.InvoiceItemDetail[j].HSNId__IT_HSNId;


                        // THE DETAIL RECORD & MASTER ID

                        objbaseOrder.InvoiceItemDetail[j].Id__IT_Id = OrderId;
                        objbaseOrder.InvoiceItemDetail[j].SaveFlag = "New";
                        oData = objbaseOrder.InvoiceItemDetail[j];
                        strLastId = ObjAmiDL.Save(oData);


                        objitem_update.Add(objitem1);
                    }



                    /* Now update the Item rate */

                    Update_CustomerWise_Item_Rate(ref objitem_update, ObjOrder);


                }
                else if (ObjOrder.SaveFlag == "Edit")
                {
                    // In the Edit branch the master keeps its existing Id__IM_Id, and that id is
                    // used both to delete the old lines and to link the reinserted ones.
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    oData = ObjOrder;
                    strLastId = ObjAmiDL.Save(oData);

                    //DELETE ALL THE CHILD TABLE RECORD
                    cn = objCmp.ConnectForReader(0);
                    string sql = "Delete from order_transaction where IT_Id=" + ObjOrder.Id__IM_Id + "";
                    MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                    cmd1.ExecuteNonQuery();


                    for (int j = 0; j < objbaseOrder.InvoiceItemDetail.Count; j++)
                    {
                        Item objitem1 = new Item();

                        objitem1.Id__IM_ItemId = Convert.ToInt64(objbaseOrder.InvoiceItemDetail[j].ItemId__IT_ItemId);
                        objitem1.SaleRate1__IM_SRate1 = objbaseOrder.InvoiceItemDetail[j].Rate__IT_Rate;
                        objitem1.HSNId__IM_HSNId = objbaseOrder.InvoiceItemDetail[j].HSNId__IT_HSNId;



                        // THE DETAIL RECORD & MASTER ID
                        objbaseOrder.InvoiceItemDetail[j].Id__IT_Id = ObjOrder.Id__IM_Id;
                        objbaseOrder.InvoiceItemDetail[j].SaveFlag = "New";
                        oData = objbaseOrder.InvoiceItemDetail[j];
                        strLastId = ObjAmiDL.Save(oData);

                        objitem_update.Add(objitem1);
                    }


                    /* Now update the Item rate */

                    Update_CustomerWise_Item_Rate(ref objitem_update, ObjOrder);
                }

                strLastId = ObjOrder.Id__IM_Id;

                // When OrderSRNoClear_Flag is true, invoiced pieces are matched to each line by
                // its serial number; when it is false, they are matched per item across all its
                // lines. Both methods act only on the flag "New". An id of 0 makes either one
                // return without work.
                if (objbaseOrder.OrderSRNoClear_Flag == true)
                {
                    UpdateOrder_SrNo_Clear_Dress(ObjOrder.Id__IM_Id, "New");
                    
                }
                else
                {
                    UpdateOrderClear_Dress(ObjOrder.Id__IM_Id, "New");
                }

                return strLastId;

              }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;

            }
        }

        #endregion

        #region Update Order Clear for Dress
        /// <summary>
        /// Does nothing unless OrderID is positive and Flag is "New". For each distinct item it
        /// compares total ordered pieces with total invoiced pieces for this order. It then sets
        /// the IT_Cleared flag on every line of that item, and finally sets IM_Cleared on the
        /// master from the lines still open.
        /// </summary>
        public void UpdateOrderClear_Dress(long OrderID,string Flag)
        {
            try
            {
                string strSQL = "";

                if (OrderID > 0)
                {
                    // The outer reader stays bound to the connection passed when its command is
                    // created, even though the loop assigns new connections to cn.
                    cn = objCmp.ConnectForReader(1);

                    if (Flag == "New")
                    {
                        // Grouping by item gives one pass per item, so items appearing on several
                        // lines are checked once, their pieces summed, against the invoice total.
                        strSQL = "" + "Select IT_ItemId, sum(IT_Pcs) IT_Pcs from  order_transaction where IT_Id = " + OrderID + " group by IT_ItemId " + "";

                        MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                        MySqlDataReader rdr2 = cmd.ExecuteReader();

                        double OrderPcs = 0;
                        double NetSaleQty = 0;
                        string OrderManual = "";
                        long ItemId = 0;
                       


                        while (rdr2.Read())
                        {
                            ItemId = Convert.ToInt64(rdr2["IT_ItemId"].ToString());
                            OrderPcs = Convert.ToDouble(rdr2["IT_Pcs"].ToString());
                            // This resets the invoiced quantity for every item, so an item with no
                            // invoice rows is compared against 0 and not against the previous
                            // item's total.
                            NetSaleQty = 0;

                            cn = objCmp.ConnectForReader(0);
                            strSQL = "" + "select sum(IT_Pcs)Qty from invoice_transaction where IT_OrderId =  " + OrderID + "  and IT_Itemid = " + ItemId + " " + "";

                            MySqlCommand cmd1 = new MySqlCommand(strSQL, cn);
                            MySqlDataReader rdr3 = cmd1.ExecuteReader();

                            // SUM over no matching rows still returns one row, holding NULL; its
                            // ToString gives "", so NetSaleQty stays 0 in that case.
                            if (rdr3.HasRows == true)
                            {
                                rdr3.Read();

                                if ((rdr3["Qty"].ToString() != "") && (rdr3["Qty"] != null))
                                {
                                    NetSaleQty = Convert.ToDouble(rdr3["Qty"].ToString());
                                }
                                
                            }

                            rdr3.Close();

                            cn = objCmp.ConnectForReader(0);


                            // Example: ordered 10 and invoiced 4 + 6 gives 10 <= 10, so the item
                            // is cleared. Invoicing more than ordered also clears it, while
                            // ordered 10 against invoiced 7 falls through to the manual-clear
                            // update.
                            if (OrderPcs <= NetSaleQty)
                            {
                                strSQL = "" + "Update order_transaction set IT_Cleared ='T' where IT_Id = " + OrderID + " and IT_ItemId = " + ItemId + "  " + "";

                                MySqlCommand cmd2 = new MySqlCommand(strSQL, cn);
                                cmd2.ExecuteNonQuery();

                                NetSaleQty = 0;
                            }
                            else
                            {
                                //IF THE CLEARED STATUS IS NOT FULLY CLEARED THEN CHECK MANUAL CLEAR

                                // Each line keeps its own manual clear: a line cleared by hand stays
                                // cleared, and every other line of the item gets 'F' in both flags,
                                // which also replaces a NULL manual flag with 'F'.
                                cn = objCmp.ConnectForReader(0);
                                strSQL = "" + "Update order_transaction set IT_Cleared = IF(IT_ManualCleared = 'T', 'T', 'F'),IT_ManualCleared = IF(IT_ManualCleared = 'T', 'T', 'F') where IT_Id = " + OrderID + " and IT_ItemId = " + ItemId + "";

                                MySqlCommand cmd2a = new MySqlCommand(strSQL, cn);
                                cmd2a.ExecuteNonQuery();




                                
                            }


                          

                        }


                        // The outer reader is closed only after every item has been handled,
                        // because the loop reads from it until the end.
                        rdr2.Close();

                        cn = objCmp.ConnectForReader(0);

                        // This counts lines still open, meaning those that are neither cleared nor
                        // manually cleared. Under SQL rules, a NULL IT_ManualCleared never
                        // satisfies != 'T', so such a row is not counted.
                        strSQL = "" + "select count(*)from  order_transaction where IT_Id= " + OrderID + " and IT_Cleared ='F' and IT_ManualCleared != 'T'" + "";
                        MySqlCommand cmd2b = new MySqlCommand(strSQL, cn);
                        int count = int.Parse((cmd2b.ExecuteScalar()).ToString());

                        // The master flag is set both ways on every call. Example: three lines
                        // with one still open give a count of 1, which writes IM_Cleared 'F' even
                        // if the order was cleared before.
                        if (count == 0)
                        {
                            cn = objCmp.ConnectForReader(0);
                            strSQL = "" + "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderID + " " + "";

                            MySqlCommand cmd3 = new MySqlCommand(strSQL, cn);
                            cmd3.ExecuteNonQuery();
                        }
                        else
                        {
                            cn = objCmp.ConnectForReader(0);

                            strSQL = "" + "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderID + " " + "";

                            MySqlCommand cmd3 = new MySqlCommand(strSQL, cn);
                            cmd3.ExecuteNonQuery();

                        }

                    }


                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Update Order Clear for Dress  SrNo Clear
        public void UpdateOrder_SrNo_Clear_Dress(long OrderID, string Flag)
        {
            try
            {
                string strSQL = "";

                if (OrderID > 0)
                {
                    cn = objCmp.ConnectForReader(1);

                    if (Flag == "New")
                    {
                        // Only IT_ItemId, IT_Pcs and IT_SrNo are read from each row, taken one
                        // line at a time in serial-number order.
                        strSQL = "" + "Select * from  order_transaction where IT_Id = " + OrderID + " order by IT_SrNo " + "";

                        MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                        MySqlDataReader rdr2 = cmd.ExecuteReader();

                        double OrderPcs = 0;
                        double NetSaleQty = 0;
                        string OrderManual = "";
                        long ItemId = 0;
                        long OrderSrNo = 0;



                        while (rdr2.Read())
                        {
                            ItemId = Convert.ToInt64(rdr2["IT_ItemId"].ToString());
                            OrderPcs = Convert.ToDouble(rdr2["IT_Pcs"].ToString());
                            // The serial number is parsed as Int32 and widened into the long
                            // variable, so it must fit in an int.
                            OrderSrNo = Convert.ToInt32(rdr2["IT_SrNo"].ToString());
                            NetSaleQty = 0;

                            cn = objCmp.ConnectForReader(0);
                            // Narrowing by IT_Flag keeps two lines of the same item from sharing
                            // one invoiced total.
                            strSQL = "" + "select sum(IT_Pcs)Qty from invoice_transaction where IT_OrderId =  " + OrderID + "  and IT_Itemid = " + ItemId + " and IT_Flag = " + OrderSrNo + " " + "";

                            MySqlCommand cmd1 = new MySqlCommand(strSQL, cn);
                            MySqlDataReader rdr3 = cmd1.ExecuteReader();

                            if (rdr3.HasRows == true)
                            {
                                rdr3.Read();

                                if ((rdr3["Qty"].ToString() != "") && (rdr3["Qty"] != null))
                                {
                                    NetSaleQty = Convert.ToDouble(rdr3["Qty"].ToString());
                                }

                            }

                            rdr3.Close();

                            cn = objCmp.ConnectForReader(0);


                            if (OrderPcs <= NetSaleQty)
                            {
                                // The update is keyed by order, item and serial number, so it
                                // touches only the current line.
                                strSQL = "" + "Update order_transaction set IT_Cleared ='T' where IT_Id = " + OrderID + " and IT_ItemId = " + ItemId + " and IT_srNo = " + OrderSrNo + "  " + "";

                                MySqlCommand cmd2 = new MySqlCommand(strSQL, cn);
                                cmd2.ExecuteNonQuery();

                                NetSaleQty = 0;
                            }
                            else
                            {
                                //IF THE CLEARED STATUS IS NOT FULLY CLEARED THEN CHECK MANUAL CLEAR

                                cn = objCmp.ConnectForReader(0);
                                // This reads back the current line's manual-clear flag to decide
                                // the not-fully-invoiced case.
                                strSQL = "" + "select IT_ManualCleared from order_transaction where IT_Id =  " + OrderID + "  and IT_Itemid = " + ItemId + " and IT_srNo = " + OrderSrNo + "  " + "";

                                MySqlCommand cmd1a = new MySqlCommand(strSQL, cn);
                                MySqlDataReader rdr1 = cmd1a.ExecuteReader();

                                // "F" is the default whenever no row is found or the stored flag
                                // is empty or NULL.
                                OrderManual = "F";

                                if (rdr1.HasRows == true)
                                {
                                    rdr1.Read();

                                    if ((rdr1["IT_ManualCleared"].ToString() != "") && (rdr1["IT_ManualCleared"] != null))
                                    {
                                        OrderManual = rdr1["IT_ManualCleared"].ToString();

                                    }

                                }
                                rdr1.Close();


                                // A line cleared by hand stays cleared even when its pieces are
                                // short. Otherwise both flags become 'F', which also replaces a
                                // NULL manual flag; the net result matches the single IF update
                                // used in the per-item method.
                                if (OrderManual == "T")
                                {
                                    cn = objCmp.ConnectForReader(0);
                                    strSQL = "" + "Update order_transaction set IT_Cleared ='T',IT_ManualCleared = @ManualCleared where IT_Id = " + OrderID + " and IT_ItemId = " + ItemId + " and IT_srNo = " + OrderSrNo + "  " + "";

                                    MySqlCommand cmd2a = new MySqlCommand(strSQL, cn);
                                    cmd2a.Parameters.AddWithValue("@ManualCleared", OrderManual);
                                    cmd2a.ExecuteNonQuery();
                                }
                                else
                                {
                                    cn = objCmp.ConnectForReader(0);
                                    strSQL = "" + "Update order_transaction set IT_Cleared ='F',IT_ManualCleared = @ManualCleared where IT_Id = " + OrderID + " and IT_ItemId = " + ItemId + " and IT_srNo = " + OrderSrNo + "  " + "";

                                    MySqlCommand cmd2a1 = new MySqlCommand(strSQL, cn);
                                    cmd2a1.Parameters.AddWithValue("@ManualCleared", OrderManual);
                                    cmd2a1.ExecuteNonQuery();
                                }




                            }




                        }


                        // The outer reader is closed once every line has been processed.
                        rdr2.Close();

                        cn = objCmp.ConnectForReader(0);

                        // The master flag is recomputed from the line flags just written, with the
                        // same rule as the per-item method: a count of 0 means the order is
                        // cleared.
                        strSQL = "" + "select count(*)from  order_transaction where IT_Id= " + OrderID + " and IT_Cleared ='F' and IT_ManualCleared != 'T'" + "";
                        MySqlCommand cmd2b = new MySqlCommand(strSQL, cn);
                        int count = int.Parse((cmd2b.ExecuteScalar()).ToString());

                        if (count == 0)
                        {
                            cn = objCmp.ConnectForReader(0);
                            strSQL = "" + "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderID + " " + "";

                            MySqlCommand cmd3 = new MySqlCommand(strSQL, cn);
                            cmd3.ExecuteNonQuery();
                        }
                        else
                        {
                            cn = objCmp.ConnectForReader(0);

                            strSQL = "" + "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderID + " " + "";

                            MySqlCommand cmd3 = new MySqlCommand(strSQL, cn);
                            cmd3.ExecuteNonQuery();

                        }

                    }


                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


    }
}
