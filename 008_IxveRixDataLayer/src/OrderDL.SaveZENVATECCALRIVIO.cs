/*
 * Saves orders for two flows and keeps their clearance flags, rates, voucher links and advance
 * totals in step. SaveFor_ZENVATEC writes the header and its line items through ObjAmiDL, updates
 * customer-wise rates, then calls Clear_PendingOrder_ZENVATEC. That method compares ordered and
 * invoiced pieces and sets the line and header cleared flags. SaveOrder_CALRIVIO saves only the
 * header, then runs the rate, previous-order, voucher and advance steps in a fixed order. Each
 * method catches its own exceptions, shows and logs them, and does not rethrow, so a caller always
 * carries on to its next step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Weldano;
using System.Windows;
using MySql.Data.MySqlClient;
using System.Data;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using LorraTor;
using IxveRix.Defination;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Account;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region Clear Pending Order
        /// <summary>
        /// Sets the cleared flags for every order in the merged id list in four batches, each later
        /// batch overriding the earlier ones. First, each order line is flagged from its
        /// quantities. Next, lines named by invoice rows with IT_Extra1 'T' are forced to cleared.
        /// Then order lines with IT_Extra1 'T' are forced to cleared. Last, each order header is
        /// set from its remaining open lines.
        /// </summary>
        public void Clear_PendingOrder_ZENVATEC(string RefId, string OldStrOrderId, Int64 CustId)
        {
            try
            {
                string strOutPut = "";
                if (OldStrOrderId == null)
                    OldStrOrderId = "";
                // The trailing comma keeps RefId as a separate entry. If RefId is empty, the blank
                // entry it leaves is dropped by the filter below.
                if (OldStrOrderId != null && OldStrOrderId.Length > 0)
                    strOutPut = OldStrOrderId + ",";
                if (RefId != null && RefId.Length > 0)
                    strOutPut += RefId;
                // Merges both id lists into one normalised list, dropping blank entries and
                // converting each to Int64. For example, OldStrOrderId "12, 5" with RefId "7"
                // gives "12,5,7". A non-numeric entry throws, and the catch below reports it.
                // SaveFor_ZENVATEC passes "0", so its list always starts with id 0.
                strOutPut = string.Join(",", strOutPut.Split(',')
                    .Where(s => s.Trim().Length > 0).Select(s => Convert.ToInt64(s.Trim()).ToString()));

                cn = objCmp.ConnectForReader(0);
                string strQ = "";
                // Part A totals IT_Pcs per order line, keyed by order id, item, serial number and
                // second item. Part B totals invoiced IT_Pcs per order, flag and items. The join
                // matches the invoice's IT_Flag to the order's IT_SrNo, and a line with no
                // invoices gets RcvdQty 0.
                strQ = "  select A.IT_Id,A.IT_ItemId,A.IT_SrNo,A.IT_ItemId1, " + System.Environment.NewLine;
                strQ += "  A.InvQty, ifnull(B.RcvdQty,0) RcvdQty, (A.InvQty-ifnull(B.RcvdQty,0)) Pending from    " + System.Environment.NewLine;
                strQ += "  (  select IT_Id,sum(IT.IT_Pcs) InvQty,IT_ItemId,IT_SrNo  ,IT_ItemId1  " + System.Environment.NewLine;
                strQ += "  FROM order_transaction IT   where IT_Id in (" + strOutPut + ")  " + System.Environment.NewLine;
                strQ += "  group by IT_Id,IT_ItemId ,IT_SrNo,IT_ItemId1  " + System.Environment.NewLine;
                strQ += "  ) A   left join     " + System.Environment.NewLine;
                strQ += "  (select sum(IT_Pcs) RcvdQty, IT_OrderId,IT_Flag,IT_ItemId,IT_Itemid1  " + System.Environment.NewLine;
                strQ += "  from invoice_transaction where IT_OrderId > 0 " + System.Environment.NewLine;
                strQ += "  Group by  IT_OrderId,IT_Flag,IT_ItemId,IT_Itemid1 ) B  " + System.Environment.NewLine;
                strQ += "  on A.IT_Id = B.IT_OrderId   And A.IT_SrNo = B.IT_Flag " + System.Environment.NewLine;
                strQ += "  and A.IT_ItemId = B.IT_ItemId   And A.IT_ItemId1 = B.IT_ItemId1 " + System.Environment.NewLine;

                MySqlDataAdapter da2 = new MySqlDataAdapter(strQ, cn);
                DataTable dtOrder = new DataTable();
                da2.Fill(dtOrder);

                strQ = "";
                // Builds one multi-statement batch with one UPDATE per order line. A line is
                // cleared when Pending is zero or below. For example, ordered 10 and invoiced 4+6
                // gives 0, so 'T'. Invoiced 4 gives 6, so 'F'. Invoiced 12 gives -2, so 'T'. Each
                // line also gets IT_ManualClearEd reset to 'F'.
                for (int i = 0; i < dtOrder.Rows.Count; i++)
                {
                    string OrderId, ItemId, SrNo, ItemId1, Flag;
                    OrderId = ItemId = SrNo = ItemId1 = Flag = "";
                    OrderId = dtOrder.Rows[i]["IT_Id"].ToString();
                    ItemId = dtOrder.Rows[i]["IT_ItemId"].ToString();
                    SrNo = dtOrder.Rows[i]["IT_SrNo"].ToString();
                    ItemId1 = dtOrder.Rows[i]["IT_ItemId1"].ToString();
                    if (Convert.ToDouble(dtOrder.Rows[i]["Pending"].ToString()) <= 0)
                        Flag = "T";
                    else
                        Flag = "F";
                    strQ += " Update  order_transaction set  IT_Cleared ='" + Flag + "',IT_ManualClearEd = 'F'";
                    strQ += " where IT_Id = " + OrderId + "  And IT_ItemId = " + ItemId + " ";
                    strQ += " and IT_SrNo = " + SrNo + "  And IT_ItemId1 = " + ItemId1 + " ;"
                    + System.Environment.NewLine;
                }

                // No batch runs when the list matched no order lines.
                if (strQ.Length > 0)
                {
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd = new MySqlCommand(strQ, cn);
                    cmd.ExecuteNonQuery();
                }

                cn = objCmp.ConnectForReader(2);

                string StrQry = "";
                DataTable dtMyunpolMain = new DataTable();
                // These invoice rows must be read after the quantity batch has run. The batch
                // built from them forces their order lines to 'T', overwriting the 'F' the first
                // pass may have set.
                StrQry = " SELECT IT_OrderId,IT_ItemId,IT_Flag,IT_ItemId1 FROM invoice_transaction WHERE IT_OrderId in("
                            + strOutPut + ") and  IT_Extra1 = 'T' ";
                da2 = new MySqlDataAdapter(StrQry, cn);
                da2.Fill(dtMyunpolMain);

                strQ = "";
                for (int I = 0; I < dtMyunpolMain.Rows.Count; I++)
                {
                    string OrderId, ItemId, SrNo, ItemId1, Flag;
                    OrderId = ItemId = SrNo = ItemId1 = "";
                    Flag = "T";
                    OrderId = dtMyunpolMain.Rows[I]["IT_OrderId"].ToString();
                    ItemId = dtMyunpolMain.Rows[I]["IT_ItemId"].ToString();
                    SrNo = dtMyunpolMain.Rows[I]["IT_Flag"].ToString();
                    ItemId1 = dtMyunpolMain.Rows[I]["IT_ItemId1"].ToString();

                    strQ += " Update  order_transaction set IT_Cleared ='" + Flag + "',IT_ManualCleared = '" + Flag + "'";
                    strQ += " where IT_Id = " + OrderId + "  And IT_ItemId = " + ItemId + " ";
                    strQ += " and IT_SrNo = " + SrNo + "  And IT_ItemId1 = " + ItemId1 + " ;"
                    + System.Environment.NewLine;
                }

                if (strQ.Length > 0)
                {
                    cn = objCmp.ConnectForReader(3);
                    MySqlCommand cmd = new MySqlCommand(strQ, cn);
                    cmd.ExecuteNonQuery();
                }

                // This covers order lines whose own IT_Extra1 is 'T', whatever was invoiced
                // against them.
                StrQry = " update order_transaction set IT_Cleared='T', IT_ManualCleared ='T'" +
                                        "    where IT_Id in  (" + strOutPut + ") and IT_Extra1 = 'T'; ";

                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd2 = new MySqlCommand(StrQry, cn);
                cmd2.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);
                strQ = "";
                // Only orders with at least one line not yet 'T' come back, one row per order.
                // Fully cleared orders are absent, which is what the header step below relies on.
                strQ = "select count(*) ctr ,IT_Id from order_transaction where "
                + " IT_Id in (" + strOutPut + " ) and IT_Cleared != 'T' group by IT_Id ";
                DataTable dtCMain = new DataTable();
                da2 = new MySqlDataAdapter(strQ, cn);

                da2.Fill(dtCMain);
                strQ = "";

                // No open lines left anywhere in the list, so every listed order header is marked
                // cleared. Otherwise every listed header is first marked cleared, then the orders
                // that were returned are set to 'F'.
                if (dtCMain.Rows.Count == 0)
                {
                    strQ += " Update  order_master set  IM_Cleared ='T' ";
                    // Only a positive CustId is written to the headers. SaveFor_ZENVATEC passes 0,
                    // so its call never changes IM_CustId.
                    if (CustId > 0)
                        strQ += ", IM_CustId = " + CustId + " ";
                    strQ += "  where IM_Id in  (" + strOutPut + " ) ; ";
                }
                else
                {
                    strQ += " Update  order_master set  IM_Cleared ='T'  where IM_Id in  (" + strOutPut + " ) ; ";
                    // In this branch CustId is written only to the orders reset to 'F'. The
                    // headers left at 'T' by the statement above keep their customer.
                    for (Int32 i = 0; i < dtCMain.Rows.Count; i++)
                    {
                        string Cid = "";

                        Cid = dtCMain.Rows[i]["IT_Id"].ToString();
                        strQ += " Update  order_master set   IM_Cleared ='F' ";
                        if (CustId > 0)
                            strQ += ", IM_CustId = " + CustId + " ";
                        strQ += " where IM_Id =  " + Cid + "  ; ";
                    }
                }

                // All header statements run together as one batch after the line flags are final.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd1 = new MySqlCommand(strQ, cn);
                cmd1.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Errors are shown, logged and swallowed. Any batch that already ran stays
                // applied, and the caller cannot tell that the method failed.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name 
                        + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region For ZENVATEC
        /// <summary>
        /// Returns the order header id, or 0 after an error. ObjOrder must hold an Order at run
        /// time, otherwise the cast throws and 0 is returned. A SaveFlag other than "New" or "Edit"
        /// saves nothing but still runs the clearing step and returns the existing id.
        /// </summary>
        public Int64 SaveFor_ZENVATEC(baseOrder ObjOrder)
        {
            try
            {
                AmiData objAmidata = new AmiData();
                List<Item> Itm = new List<Item>();
                Int64 Id = 0;
                if (ObjOrder.SaveFlag == "New")
                {
                    // New ids come from GetRecId_PurchaseOrderLornelio and then GetId. The result
                    // is kept in the OrderId field so the line loop below can stamp it on each
                    // detail line.
                    ObjOrder.MacId__IM_MacId = oGlobal.MacId;
                    ObjOrder.RecordId__IM_RecId = this.GetRecId_PurchaseOrderLornelio();
                    OrderId = GetId(ObjOrder.Type__IM_Type, ObjOrder.RecordId__IM_RecId);
                    ObjOrder.Id__IM_Id = Convert.ToInt64(OrderId);
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    objAmidata = (AmiData)ObjOrder;
                    Id = this.ObjAmiDL.Save(objAmidata);

                    Order o;
                    o = (Order)ObjOrder;

                    // Each detail line is tied to the new header id and given SaveFlag "New", so
                    // ObjAmiDL.Save inserts it. The Item objects built here only collect item id,
                    // rate and HSN into Itm.
                    for (Int32 i = 0; i < o.InvoiceItemDetail.Count; i++)
                    {
                        Item item = new Item();
                        item.Id__IM_ItemId = Convert.ToInt64(o.InvoiceItemDetail[i].ItemId__IT_ItemId);
                        item.SaleRate1__IM_SRate1 = o.InvoiceItemDetail[i].Rate__IT_Rate;
                        item.HSNId__IM_HSNId = o.InvoiceItemDetail[i].HSNId__IT_HSNId;
                        o.InvoiceItemDetail[i].Id__IT_Id = OrderId;
                        o.InvoiceItemDetail[i].SaveFlag = "New";
                        objAmidata = o.InvoiceItemDetail[i];
                        Id = this.ObjAmiDL.Save(objAmidata);
                        Itm.Add(item);
                    }

                    Update_CustomerWise_Item_Rate_Size(ObjOrder);
                }
                else if (ObjOrder.SaveFlag == "Edit")
                {
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    objAmidata = (AmiData)ObjOrder;
                    Id = this.ObjAmiDL.Save(objAmidata);

                    cn = objCmp.ConnectForReader(0);
                    string strQ;
                    // Editing deletes every existing line of the order before reinserting the
                    // current lines as "New". The stored lines are replaced by the in-memory set,
                    // not merged with it.
                    strQ = "Delete from order_transaction where IT_Id=" + ObjOrder.Id__IM_Id;
                    MySqlCommand cmd = new MySqlCommand(strQ, cn);
                    cmd.ExecuteNonQuery();

                    Order o;
                    o = (Order)ObjOrder;

                    for (Int32 i = 0; i < o.InvoiceItemDetail.Count; i++)
                    {
                        Item item = new Item();
                        item.Id__IM_ItemId = Convert.ToInt64(o.InvoiceItemDetail[i].ItemId__IT_ItemId);
                        item.SaleRate1__IM_SRate1 = o.InvoiceItemDetail[i].Rate__IT_Rate;
                        item.HSNId__IM_HSNId = o.InvoiceItemDetail[i].HSNId__IT_HSNId;
                        o.InvoiceItemDetail[i].Id__IT_Id = ObjOrder.Id__IM_Id;
                        o.InvoiceItemDetail[i].SaveFlag = "New";
                        objAmidata = o.InvoiceItemDetail[i];
                        Id = this.ObjAmiDL.Save(objAmidata);
                        Itm.Add(item);
                    }

                    Update_CustomerWise_Item_Rate_Size(ObjOrder);
                }
                Id = ObjOrder.Id__IM_Id;

                // Passing the order's own id with "0" gives the list "0,<id>". Clearing therefore
                // covers only this order, and CustId 0 leaves IM_CustId untouched.
                Clear_PendingOrder_ZENVATEC(ObjOrder.Id__IM_Id.ToString(),
                    "0", 0);

                return ObjOrder.Id__IM_Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name 
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region For CALRIVIO
        /// <summary>
        /// Saves only the header row, with no line items, then runs four follow-up steps.
        /// Update_Advance must come after UpdateVocuerId because it totals vouchers_advance rows by
        /// V_OrderId, which UpdateVocuerId sets. Each step catches its own errors, so a failing
        /// step does not stop the later ones, and the id is still returned.
        /// </summary>
        public Int64 SaveOrder_CALRIVIO(Order ObjOrder)
        {
            try
            {
                AmiData objAmidata = new AmiData();
                List<Item> Itm = new List<Item>();
                Int64 Id = 0;
                if (ObjOrder.SaveFlag == "New")
                {
                    ObjOrder.MacId__IM_MacId = oGlobal.MacId;
                    ObjOrder.RecordId__IM_RecId = this.GetRecId_PurchaseOrderLornelio();
                    OrderId = GetId(ObjOrder.Type__IM_Type, ObjOrder.RecordId__IM_RecId);
                    ObjOrder.Id__IM_Id = Convert.ToInt64(OrderId);
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    objAmidata = (AmiData)ObjOrder;
                    Id = this.ObjAmiDL.Save(objAmidata);
                }
                else if (ObjOrder.SaveFlag == "Edit")
                {
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    objAmidata = (AmiData)ObjOrder;
                    Id = this.ObjAmiDL.Save(objAmidata);
                }

                // Passed by ref, so ObjOrder can be replaced for the steps that follow.
                Update_CustomerWise_Item_Rate_CALRIVIO(ref ObjOrder);
                Clear_PrevousOrder(ObjOrder);
                UpdateVocuerId(ObjOrder);
                Update_Advance(ObjOrder.Id__IM_Id);
                return ObjOrder.Id__IM_Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name 
                                + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Adds to the caller's table, without clearing it first, the rate_list rows of one
        /// customer whose R_Extra1, R_Extra2 and R_Extra3 equal From, To and strtype. A null
        /// argument is compared as an empty string. These are the same three columns that
        /// Update_CustomerWise_Item_Rate_CALRIVIO keys its rates on.
        /// </summary>
        public void Read_Rate_CALRIVIO(ref DataTable dt, string From, string To, Int64 CustId, string strtype)
        {
            try
            {
                string strQ;
                strQ = "select * from rate_list where R_CustId = " + CustId + " ";
                strQ += "  and R_Extra1 = @From";
                strQ += "  and R_Extra2 = @To";
                strQ += "  and R_Extra3 = @Type";
                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter da2 = new MySqlDataAdapter(strQ, cn);
                da2.SelectCommand.Parameters.AddWithValue("@From", From ?? "");
                da2.SelectCommand.Parameters.AddWithValue("@To", To ?? "");
                da2.SelectCommand.Parameters.AddWithValue("@Type", strtype ?? "");
                da2.Fill(dt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name 
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores one rate per customer, From, DeliveryAt and Remarks2 combination. Customers with
        /// id 0 or below are skipped. A null Remarks2 throws at ToUpper and is caught, so no rate
        /// is written.
        /// </summary>
        public void Update_CustomerWise_Item_Rate_CALRIVIO(ref Order ObjInvoice)
        {
            try
            {
                if (ObjInvoice.CustomerId__IM_CustId > 0)
                {
                    double decTempSaleRate;
                    string strQ;
                    // The rate source depends on Remarks2, compared case-insensitively. For
                    // example, "fixed" takes Tax05Amt, and any other value such as "KM" takes
                    // TotalAmt02.
                    if (ObjInvoice.Remarks2__IM_Remarks2.ToUpper() == "FIXED")
                    {
                        decTempSaleRate = ObjInvoice.Tax05Amt__IM_Tax05Amt;
                    }
                    else
                    {
                        decTempSaleRate = ObjInvoice.TotalAmt02__IM_TotalAmt02;
                    }
                    cn = objCmp.ConnectForReader(0);
                    strQ = "select count(*) from rate_list where R_CustId = " + ObjInvoice.CustomerId__IM_CustId + " ";
                    strQ += "  and R_Extra1 = @From";
                    strQ += "  and R_Extra2 = @DeliveryAt";
                    strQ += "  and R_Extra3 = @Remarks2";
                    MySqlCommand cmd = new MySqlCommand(strQ, cn);
                    cmd.Parameters.AddWithValue("@From", ObjInvoice.From__IM_From ?? "");
                    cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoice.DeliveryAt__IM_DeliveryAt ?? "");
                    cmd.Parameters.AddWithValue("@Remarks2", ObjInvoice.Remarks2__IM_Remarks2);

                    // The count decides between updating and inserting. Every existing matching
                    // row gets the new R_Rate, and when none exists a single row is inserted.
                    int I = int.Parse(cmd.ExecuteScalar().ToString());
                    if (I > 0)
                    {
                        strQ = " UPdate rate_list set R_Rate = " + decTempSaleRate + " where R_CustId = " + ObjInvoice.CustomerId__IM_CustId + " ";
                        strQ += "  and R_Extra1 = @From";
                        strQ += "  and R_Extra2 = @DeliveryAt";
                        strQ += "  and R_Extra3 = @Remarks2";
                        MySqlCommand cmd1 = new MySqlCommand(strQ, cn);
                        cmd1.Parameters.AddWithValue("@From", ObjInvoice.From__IM_From ?? "");
                        cmd1.Parameters.AddWithValue("@DeliveryAt", ObjInvoice.DeliveryAt__IM_DeliveryAt ?? "");
                        cmd1.Parameters.AddWithValue("@Remarks2", ObjInvoice.Remarks2__IM_Remarks2);
                        cmd1.ExecuteNonQuery();
                    }
                    else
                    {
                        RateList rate = new RateList();
                        rate.CustId__R_CustId = (long)ObjInvoice.CustomerId__IM_CustId;
                        // The new row's item id is the order's TransportId, so a rate is tied to
                        // the transport as well as the customer and route.
                        rate.ItemId__R_ItemId = ObjInvoice.TransportId__IM_TransportId;
                        rate.Rate__R_Rate = decTempSaleRate;
                        rate.Extra1__R_Extra1 = ObjInvoice.From__IM_From;
                        rate.Extra2__R_Extra2 = ObjInvoice.DeliveryAt__IM_DeliveryAt;
                        rate.Extra3__R_Extra3 = ObjInvoice.Remarks2__IM_Remarks2;
                        rate.SaveFlag = "New";
                        int ret = this.ObjRateListDL.Save(rate);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  "
                    + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " 
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Links vouchers to the order and copies the transport id onto them. The challan id list
        /// is normalised the same way as the order list in Clear_PendingOrder_ZENVATEC. A null
        /// ChallanId__IM_ChallanIds throws at Length and is caught, so nothing is updated.
        /// </summary>
        public void UpdateVocuerId(Order Objorder)
        {
            try
            {
                string strQ = "";

                if (Objorder.ChallanId__IM_ChallanIds.Length > 0)
                {
                    string strChallanIds = string.Join(",", Objorder.ChallanId__IM_ChallanIds.Split(',')
                        .Where(s => s.Trim().Length > 0).Select(s => Convert.ToInt64(s.Trim()).ToString()));

                    // ADVANCE
                    cn = objCmp.ConnectForReader(0);
                    strQ += " update  vouchers_advance" +
                                            "   Set V_OrderId = " + Objorder.Id__IM_Id + "  where V_Type = 'AP'" +
                                            " and  V_Id in (" + strChallanIds + ");";

                    // Fix Advance
                    strQ += " update  vouchers" +
                                            "   Set V_OrderId = " + Objorder.Id__IM_Id + "  where V_Type = 'Advance'" +
                                            " and  V_Id in (" + strChallanIds + ");";
                }
                //TRANSPORT
                strQ += " update  vouchers_advance" +
                                        "   Set V_vehicleId = " + Objorder.TransportId__IM_TransportId + "  where " +
                                        " V_OrderId  = " + Objorder.Id__IM_Id + ";";
                //TRANSPORT
                strQ += " update  vouchers" +
                                        "   Set V_vehicleId = " + Objorder.TransportId__IM_TransportId + "  where " +
                                        "  V_OrderId  = " + Objorder.Id__IM_Id + ";";

                MySqlCommand Comm = new MySqlCommand(strQ, cn);
                Comm.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  "
                            + System.Reflection.MethodBase.GetCurrentMethod().Name
                            + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes the order's received, paid and pending amounts from advance vouchers and
        /// ADVANCE reference entries, then writes all four totals back to order_master in one
        /// statement.
        /// </summary>
        public void Update_Advance(Int64 OrderId)
        {
            try
            {
                string strQ = "";
                // The left join returns one row per voucher entry type. When the order has no 'AP'
                // vouchers, it returns a single row with Amt 0 and entry type '0', which adds to
                // neither total.
                strQ += "  select ifnull(B.V_Amt,0) Amt, ifnull(B.V_EntryType,'0') V_EntryType,A.* from  ( " + System.Environment.NewLine;
                strQ += " select * from  order_master  where IM_Id  = " + OrderId + " )  " + System.Environment.NewLine;
                strQ += " A left join " + System.Environment.NewLine;
                strQ += " (select sum(V_Amt) V_Amt,V_EntryType,V_OrderId  from vouchers_advance " + System.Environment.NewLine;
                strQ += " where   V_OrderId = " + OrderId + " and  V_Type = 'AP' group by V_EntryType ) "
                    + System.Environment.NewLine;
                strQ += "  B on A.IM_Id = B.V_OrderId " + System.Environment.NewLine;

                cn = objCmp.ConnectForReader(0);
                DataTable dtOrder = new DataTable();
                MySqlDataAdapter da2 = new MySqlDataAdapter(strQ, cn);
                da2.Fill(dtOrder);

                double InvAmt, PayAmt, RcvdAmt, PendPayAmt, PndRcvAmt, Amount, BillAmt;
                RcvdAmt = PayAmt = InvAmt = PendPayAmt = PndRcvAmt = Amount = BillAmt = 0;
                for (Int32 i = 0; i < dtOrder.Rows.Count; i++)
                {
                    string EntryType;
                    double Amt;
                    EntryType = dtOrder.Rows[i]["V_EntryType"].ToString();
                    Amt = Convert.ToDouble(dtOrder.Rows[i]["Amt"].ToString());
                    // The first character of the entry type picks the bucket: "8" adds to paid and
                    // "7" to received. The header amounts are read again from each row, and since
                    // every row carries the same header values, the result does not change.
                    if (EntryType.Substring(0, 1) == "8")
                        PayAmt = PayAmt + Amt;
                    if (EntryType.Substring(0, 1) == "7")
                        RcvdAmt = RcvdAmt + Amt;

                    InvAmt = Convert.ToDouble(dtOrder.Rows[i]["IM_TotalAmt05"].ToString());
                    Amount = Convert.ToDouble(dtOrder.Rows[i]["IM_TotalAmt06"].ToString());
                    BillAmt = Convert.ToDouble(dtOrder.Rows[i]["IM_CommAmt"].ToString());
                    // Amount is IM_TotalAmt06 less IM_CommAmt. For example, 800 less a commission
                    // of 50 gives 750.
                    Amount = Amount - BillAmt;
                    PendPayAmt = Amount - BillAmt - PayAmt;
                }

                // ADVANCE receipts recorded in reference are added to the voucher receipts before
                // the pending receivable is worked out.
                strQ = " select sum(R_Amt) RcvdAmount,R_RefId from reference where " + " R_RefId = " +
                    OrderId + " and R_Type = 'RCPTO' and R_Flag = 'ADVANCE' group by R_RefId";

                cn = objCmp.ConnectForReader(0);
                DataTable dtRcvOth = new DataTable();
                da2 = new MySqlDataAdapter(strQ, cn);
                da2.Fill(dtRcvOth);
                if (dtRcvOth.Rows.Count > 0)
                {
                    if (dtRcvOth.Rows[0]["RcvdAmount"] != null && dtRcvOth.Rows[0]["RcvdAmount"].ToString() != "")
                    {
                        double tmpOtherRcvdAmt;
                        tmpOtherRcvdAmt = Convert.ToDouble(dtRcvOth.Rows[0]["RcvdAmount"].ToString());
                        RcvdAmt = RcvdAmt + tmpOtherRcvdAmt;
                    }
                }

                // Example: IM_TotalAmt05 1000 with 300 from "7" vouchers and 100 from RCPTO gives
                // RcvdAmt 400 and a pending receivable of 600.
                PndRcvAmt = InvAmt - RcvdAmt;

                // The same lookup for PYMTO entries adds to the paid total instead.
                strQ = " select sum(R_Amt) RcvdAmount,R_RefId from reference where " + " R_RefId = " +
                    OrderId + " and R_Type = 'PYMTO' and R_Flag = 'ADVANCE' group by R_RefId";

                cn = objCmp.ConnectForReader(0);
                dtRcvOth = new DataTable();
                da2 = new MySqlDataAdapter(strQ, cn);
                da2.Fill(dtRcvOth);
                if (dtRcvOth.Rows.Count > 0)
                {
                    if (dtRcvOth.Rows[0]["RcvdAmount"] != null && dtRcvOth.Rows[0]["RcvdAmount"].ToString() != "")
                    {
                        double tmpOtherRcvdAmt;
                        tmpOtherRcvdAmt = Convert.ToDouble(dtRcvOth.Rows[0]["RcvdAmount"].ToString());
                        PayAmt = PayAmt + tmpOtherRcvdAmt;
                    }
                }

                // Pending payable uses the paid total from both sources. With Amount 750, 200 from
                // "8" vouchers and 50 from PYMTO, PayAmt is 250 and IM_BillAmt becomes 500.
                PendPayAmt = Amount - PayAmt;

                // Charges01 holds the total received, Charges02 the total paid, BillAmt the
                // pending payable and Charges03 the pending receivable.
                strQ = "update order_master set IM_Charges01Amt = " + RcvdAmt + ",IM_Charges02Amt = " + PayAmt
                    + ", " +
                    " IM_BillAmt = " + PendPayAmt + ", IM_Charges03Amt = " + PndRcvAmt + " ";
                strQ += "  where IM_Id = " + OrderId;

                MySqlCommand Comm = new MySqlCommand(strQ, cn);
                Comm.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  "
                            + System.Reflection.MethodBase.GetCurrentMethod().Name
                            + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the order refers to an earlier order through OrderId__IM_OrderId, marks that
        /// earlier order delivery-paid. Its delivery date is set to this order's date. An id of 0
        /// or below leaves the table unchanged.
        /// </summary>
        public void Clear_PrevousOrder(Order Objorder)
        {
            try
            {
                if (Objorder.OrderId__IM_OrderId > 0)
                {
                    cn = objCmp.ConnectForReader(0);
                    string strQ = "";
                    strQ = "update  order_master" +
                                           "   Set IM_DeliverDate = '" +
                                           Objorder.OrderDate__IM_OrderDate.ToString("yyyy/MM/dd")
                                           + "' ,IM_DeliveryPaidFlag ='T' where IM_Id = " + Objorder.OrderId__IM_OrderId;
                    MySqlCommand Comm = new MySqlCommand(strQ, cn);
                    Comm.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  "
                    + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
