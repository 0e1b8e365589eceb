/*
 * Recomputes the cleared state of purchase order lines and of the order header from the challans
 * and invoices recorded against them. For each invoice item with flag 0, it counts active challan
 * and invoice rows for the same order, item and serial number. It writes the line's cleared and
 * manual-cleared values to order_transaction. It then marks order_master cleared only when no line
 * of the order is still open on both flags. When DeleteFlag is "T" and SaveFlag is "Edit", a
 * second pass walks every line of the order and sets each line's cleared flag by comparing summed
 * challan and invoice pieces with its ordered pieces. Any exception is shown in a message box and
 * logged, and updates that already ran stay in place.
 */
using LorraTor;
using ABM6_Challan.Defination;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System;

namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL 
    {
        #region "Finish Variable Dec"

        public void UpdatePurchaseOrderClearForLornelio(basePChallan objChallan, string DeleteFlag)
        {
            try
            {
                string strQry = "";
                // objChallan must really be a PChallan, or this cast throws and the outer catch
                // reports it.
                PChallan objBaleDet = (PChallan)objChallan;

                // The field cn is reassigned at each ConnectForReader call below, so the Close
                // after the loop acts on whichever connection was assigned last.
                cn = objCmp.ConnectForReader(0);

                int i = 0;
                int Cnt = 0;
                int InvoiceCnt = 0;
                int totCnt = 0;
                MySqlCommand cmdChallanBale;
                MySqlDataReader dreader;

                for (i = 0; i <= objBaleDet.InvoiceItemDetail.Count - 1; i++)
                {
                    string ReceiptSrno = objBaleDet.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString();
                    string ReceiptId = objBaleDet.InvoiceItemDetail[i].Id__IT_Id.ToString();
                    string ItemId = objBaleDet.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString();
                    string OrderId = objBaleDet.InvoiceItemDetail[i].OrderId__IT_OrderId.ToString();
                    // Cleared is written to IT_Cleared unchanged, while strClear feeds
                    // IT_ManualCleared and may be overridden to "T" below.
                    string Cleared = objBaleDet.InvoiceItemDetail[i].Cleard;
                    string strClear = objBaleDet.InvoiceItemDetail[i].ManualCleared;
                    // These counters are reset for each item, so a count from the previous item
                    // never carries over.
                    Cnt = 0;
                    InvoiceCnt = 0;
                    totCnt = 0;

                    // Items whose flag is not 0 are skipped and leave their order line untouched.
                    if (objBaleDet.InvoiceItemDetail[i].Flag__IT_Flag == 0)
                    {
                        // The cross join of two counts yields one row: challan rows and
                        // challan-free invoice rows (it_challanId = 0), both with it_extra1 'T'
                        // and it_flag 0. For example, 1 challan and 2 invoices give totCnt 3.
                        strQry = " SELECT * FROM (SELECT count(*) challan from purchasechallan_transaction where  it_extra1= 'T'    and it_orderId = " + OrderId + " " +
                       "and it_flag = 0 and      IT_ItemId = " + ItemId + " and IT_SRNo = " + ReceiptSrno + ")CT cross join    (SELECT count(*) invoice from purchase_transaction where  it_extra1= 'T'    " +
                       "and it_orderId = " + OrderId + " and it_flag = 0 and     IT_ItemId = " + ItemId + " and IT_SRNo = " + ReceiptSrno + " and it_challanId = 0)iT  ";

                        cmdChallanBale = new MySqlCommand(strQry, cn);
                        dreader = cmdChallanBale.ExecuteReader();
                        while (dreader.Read())
                        {
                            Cnt = int.Parse(dreader["challan"].ToString());
                            InvoiceCnt = int.Parse(dreader["invoice"].ToString());
                            totCnt = Cnt + InvoiceCnt;
                        }
                        dreader.Close();

                        // Any active challan or invoice forces manual-cleared to "T", whatever
                        // ManualCleared held; with a total of 0 the incoming value is kept.
                        if (totCnt > 0)
                        {
                            strClear = "T";
                        }


                        cn = objCmp.ConnectForReader(2);
                        // The order line is matched on IT_Id = OrderId, item and serial, and its
                        // IT_OrderId column receives the receipt Id; only the two flags are bound
                        // as parameters.
                        strQry = "Update  order_transaction set IT_Cleared =@Cleared,IT_ManualCleared = @ManualCleared,IT_OrderId = " + ReceiptId + "  " +
                                        "where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + " and IT_SRNo = " + ReceiptSrno + " ";
                        MySqlCommand cmd = new MySqlCommand(strQry, cn);
                        cmd.Parameters.AddWithValue("@Cleared", Cleared);
                        cmd.Parameters.AddWithValue("@ManualCleared", strClear);
                        cmd.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader(2);
                        // Lines with 'T' in either IT_Cleared or IT_ManualCleared are not counted.
                        // For example, three lines where one has both flags 'F' give 1, so the
                        // header becomes 'F'.
                        strQry = "select count(*) from order_transaction where IT_Id= " + objChallan.OrderId__IM_OrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand ObjCmd = new MySqlCommand(strQry, cn);
                        int TotalCount = int.Parse(ObjCmd.ExecuteScalar().ToString());

                        // The header is rewritten after every processed item, so its final value
                        // reflects the state after the last one.
                        if (TotalCount == 0)
                        {
                            strQry = "Update  order_master set IM_Cleared ='T' where IM_Id = " + objChallan.OrderId__IM_OrderId + " ";
                            MySqlCommand cmd1 = new MySqlCommand(strQry, cn);
                            cmd1.ExecuteNonQuery();
                        }
                        else
                        {
                            strQry = "Update  order_master set IM_Cleared ='F' where IM_Id = " + objChallan.OrderId__IM_OrderId + " ";
                            MySqlCommand cmd2 = new MySqlCommand(strQry, cn);
                            cmd2.ExecuteNonQuery();
                        }
                    }
                }

                cn.Close();
                // The quantity-based recheck runs only for an edit made with the delete flag set.
                if (DeleteFlag == "T" && objChallan.SaveFlag == "Edit")
                {

                    cn = objCmp.ConnectForReader(0);
                    string strSelect = "";
                    // drSelect stays open while the per-line queries and updates run on
                    // connections obtained inside the loop.
                    strSelect = "Select * from  order_transaction where  IT_Id = " + objChallan.OrderId__IM_OrderId;
                    MySqlCommand cmdSelect = new MySqlCommand(strSelect, cn);
                    MySqlDataReader drSelect = cmdSelect.ExecuteReader();
                    double OrderQty = 0.0;
                    int ItemSrno = 0;
                    long ItemId = 0;

                    // The finally closes drSelect even when an inner step throws; the exception
                    // still reaches the outer catch.
                    try
                    {
                    while (drSelect.Read())
                    {

                        Cnt = 0;
                        InvoiceCnt = 0;
                        totCnt = 0;
                        string strClear = "";
                        string ChallanFlag = "F";
                        string Clearflag = "";
                        ItemId = Convert.ToInt64(drSelect["IT_ItemId"].ToString());
                        OrderQty = Convert.ToDouble(drSelect["IT_Pcs"].ToString());
                        // The serial number is converted with Convert.ToInt16, so values outside
                        // -32768..32767 throw OverflowException.
                        ItemSrno = Convert.ToInt16(drSelect["IT_SrNo"].ToString());
                        strClear = drSelect["IT_ManualCleared"].ToString();
                        cn = objCmp.ConnectForReader(1);

                        // Five single-row subqueries are cross joined: ordered pieces, the challan
                        // and invoice counts with it_extra1 'T', challan pieces with it_flag 0,
                        // and invoice pieces with it_flag 0, it_extra2 0 and it_challanId 0.
                        strQry = " select * from   (select sum(it_pcs) OrderQty  from order_transaction where it_Id = " + objChallan.OrderId__IM_OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + ItemSrno + ")OT  " +
                        "CROSS  JOIN   (select count(*)  Challan from purchasechallan_transaction where     IT_OrderId =  " + objChallan.OrderId__IM_OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + ItemSrno + " and it_extra1 = 'T')CT " +

                        "cross join    (select count(*) Invoice from purchase_transaction where      IT_OrderId =  " + objChallan.OrderId__IM_OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + ItemSrno + " and it_extra1 = 'T')IT " +
                         "Cross Join   (select sum(it_pcs) ChallanQty from purchasechallan_transaction where     IT_OrderId =  " + objChallan.OrderId__IM_OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + ItemSrno + " and  it_flag = 0 )CT1 " +
                        "cross join    (select  sum(it_pcs) InvoiceQty from purchase_transaction where      IT_OrderId =  " + objChallan.OrderId__IM_OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + ItemSrno + " and it_flag = 0  and it_extra2 = 0 and it_challanId = 0 )IT1   ";

                        cmdChallanBale = new MySqlCommand(strQry, cn);
                        MySqlDataReader dr = cmdChallanBale.ExecuteReader();
                        while (dr.Read())
                        {
                            double ChallanQty = 0.0;
                            double InvoiceQty = 0.0;
                            double totChallanInvQty = 0.0;

                            Cnt = int.Parse(dr["Challan"].ToString());
                            InvoiceCnt = int.Parse(dr["Invoice"].ToString());
                            totCnt = Cnt + InvoiceCnt;

                            // SUM over no matching rows returns NULL, which reads as an empty
                            // string here, so the quantity stays 0.
                            if (!(dr["ChallanQty"].ToString() == "") && !(dr["ChallanQty"] == null))
                                ChallanQty = Convert.ToDouble(dr["ChallanQty"].ToString());

                            if (!(dr["InvoiceQty"].ToString() == "") && !(dr["InvoiceQty"] == null))
                                InvoiceQty = Convert.ToDouble(dr["InvoiceQty"].ToString());

                            totChallanInvQty = ChallanQty + InvoiceQty;

                            // For example, 100 ordered pieces against 60 challan and 40 invoice
                            // pieces give 100 <= 100 and "T"; with only 30 invoice pieces the
                            // total is 90, which gives "F".
                            if (OrderQty <= totChallanInvQty)
                                Clearflag = "T";
                            else
                                Clearflag = "F";


                            // ChallanFlag starts at "F" for each order line and is written to
                            // IT_manualCleared.
                            if (totCnt > 0)
                            {
                                ChallanFlag = "T";
                            }


                            cn = objCmp.ConnectForReader(2);
                            // Clearflag and ChallanFlag can only be "T" or "F" at this point, so
                            // the concatenated literals are always one of those values.
                            strQry = "Update  order_transaction set It_Cleared ='" + Clearflag + "' , IT_manualCleared = '" + ChallanFlag + "' where It_Id = " + objChallan.OrderId__IM_OrderId + " and it_srno = " + ItemSrno + " and it_itemId = " + ItemId + " ";
                            MySqlCommand cmd = new MySqlCommand(strQry, cn);
                            cmd.ExecuteNonQuery();

                            cn = objCmp.ConnectForReader(2);
                            // This applies the same header rule as the first pass, now
                            // re-evaluated after each line's update.
                            strQry = "select count(*) from order_transaction where IT_Id= " + objChallan.OrderId__IM_OrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                            MySqlCommand ObjCmd = new MySqlCommand(strQry, cn);
                            int TotalCount = int.Parse(ObjCmd.ExecuteScalar().ToString());

                            if (TotalCount == 0)
                            {

                                strQry = "Update  order_master set IM_Cleared ='T' where IM_Id = " + objChallan.OrderId__IM_OrderId + " ";
                                MySqlCommand cmd1 = new MySqlCommand(strQry, cn);
                                cmd1.ExecuteNonQuery();
                            }
                            else
                            {
                                strQry = "Update  order_master set IM_Cleared ='F' where IM_Id = " + objChallan.OrderId__IM_OrderId + " ";
                                MySqlCommand cmd2 = new MySqlCommand(strQry, cn);
                                cmd2.ExecuteNonQuery();
                            }

                        }
                        // The inner reader is closed before drSelect advances to the next order
                        // line.
                        dr.Close();

                    }
                    }
                    finally
                    {
                        drSelect.Close();
                    }


                }



            }
            catch (Exception ex)
            {
                // The log text names the class and this method, followed by the exception message
                // and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // After the message box and log write, the method returns normally, so callers get
                // no signal that it failed.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }


}
