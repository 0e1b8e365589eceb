/*
 * Recomputes the cleared flags of purchase order lines and of the order header from the challan
 * and invoice rows that reference them. The first pass walks the invoice's item lines whose Extra2
 * is "0". For each it counts matching challan and invoice rows, writes the line's flags and the
 * invoice id, then recounts the order's uncleared lines to set order_master IM_Cleared. A second
 * pass runs only when an edited invoice is saved with DeleteFLag "T". It rereads every line of the
 * order, compares ordered pieces with received pieces and rewrites the same flags. All commands
 * run on connections returned by objCmp.ConnectForReader, and any exception is shown and logged
 * instead of propagating.
 */
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region UpdateOrderForBelnodex



        /// <summary>
        /// ObjInvoice must actually be a Purchase, or the cast below throws and lands in the catch
        /// block. The second pass runs only when DeleteFLag is "T" and SaveFlag is "Edit".
        /// </summary>
        public void UpdateOrderClearForBelnodex(BaseInvoice ObjInvoice, string DeleteFLag)
        {
            try
            {

                string Query = "";
                ABM6_Invoice.Defination.Purchase objPurchase = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd;
                MySqlDataReader dr;
                // An empty item list skips the first pass entirely.
                for (int i = 0; i < objPurchase.InvoiceItemDetail.Count; i++)
                {
                    string SrNo = objPurchase.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString();
                    string ItId = objPurchase.InvoiceItemDetail[i].Id__IT_Id.ToString();
                    string ItemId = objPurchase.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString();
                    string OrderId = objPurchase.InvoiceItemDetail[i].OrderId__IT_OrderId.ToString();
                    string Cleared = objPurchase.InvoiceItemDetail[i].Cleard;
                    string ManualCleared = objPurchase.InvoiceItemDetail[i].ManualCleared;
                    string Extra2 = objPurchase.InvoiceItemDetail[i].Extra2__IT_Extra2;
                    int Challan = 0;
                    int Invoice = 0;
                    int ChallanInvoice = 0;
                    // Only lines whose Extra2 equals "0" are processed; any other value, including
                    // null, leaves that order line and the header untouched in this pass.
                    if (Extra2 == "0")
                    {
                        // The cross join of two count subqueries always yields one row with a
                        // challan and an invoice column. Each column counts rows flagged 'T' in
                        // it_extra1 with it_flag 0 for the same order, item and serial number.
                        Query = " SELECT * FROM (SELECT count(*) challan from purchasechallan_transaction where  it_extra1= 'T'    and it_orderid = @OrderId and it_flag = 0 and      IT_ItemId = @ItemId and IT_SRNo = @SrNo)CT cross join    (SELECT count(*) invoice from purchase_transaction where  it_extra1= 'T'    and it_orderid = @OrderId and it_flag = 0 and     IT_ItemId = @ItemId and IT_SRNo = @SrNo)IT  ";
                        cmd = new MySqlCommand(Query, cn);
                        cmd.Parameters.AddWithValue("@OrderId", OrderId);
                        cmd.Parameters.AddWithValue("@ItemId", ItemId);
                        cmd.Parameters.AddWithValue("@SrNo", SrNo);
                        dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            dr.Read();

                            Challan = int.Parse(dr["challan"].ToString());
                            Invoice = int.Parse(dr["invoice"].ToString());
                            ChallanInvoice = Challan + Invoice;
                        }
                        // The reader must be closed before the update runs on the same connection,
                        // because MySqlConnection allows only one open reader at a time.
                        dr.Close();

                        // If either count is positive, ManualCleared is forced to "T", overriding
                        // the item's own value. For example, challan 1 and invoice 0 give
                        // ChallanInvoice 1, so the line is marked manually cleared. Cleared is
                        // always written as carried on the item.
                        if (ChallanInvoice > 0)
                        {
                            ManualCleared = "T";
                        }

                        // The order line is matched by IT_Id = the item's OrderId plus item and
                        // serial number, and IT_ChallanId records this invoice's id.
                        Query = "Update  order_transaction set IT_Cleared =@Cleared,IT_ManualCleared = @ManualCleared,IT_ChallanId = @ChallanId where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SRNo = @SrNo ";
                        MySqlCommand cmd1 = new MySqlCommand(Query, cn);
                        cmd1.Parameters.AddWithValue("@Cleared", Cleared);
                        cmd1.Parameters.AddWithValue("@ManualCleared", ManualCleared);
                        cmd1.Parameters.AddWithValue("@ChallanId", ObjInvoice.Id__IM_Id);
                        cmd1.Parameters.AddWithValue("@OrderId", OrderId);
                        cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                        cmd1.Parameters.AddWithValue("@SrNo", SrNo);
                        cmd1.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader(0);
                        // Counts lines of the order that are neither cleared nor manually cleared.
                        // This uses the invoice header's OrderId, not the item line's OrderId.
                        Query = "select count(*) from order_transaction where IT_Id= @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd3 = new MySqlCommand(Query, cn);
                        cmd3.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                        int Qty = int.Parse(cmd3.ExecuteScalar().ToString());
                        // Zero remaining lines marks the header "T"; any remaining line marks it
                        // "F". This runs after every qualifying item, so the last iteration's
                        // result is what stays.
                        if (Qty == 0)
                        {
                            Query = "Update  order_master set IM_Cleared ='" + "T" + "' where IM_Id = @OrderId ";
                            MySqlCommand cmd2 = new MySqlCommand(Query, cn);
                            cmd2.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                            cmd2.ExecuteNonQuery();
                        }
                        else
                        {
                            Query = "Update  order_master set IM_Cleared ='" + "F" + "' where IM_Id = @OrderId ";
                            MySqlCommand cmd2 = new MySqlCommand(Query, cn);
                            cmd2.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                            cmd2.ExecuteNonQuery();
                        }
                    }


                }
                if (DeleteFLag == "T" && ObjInvoice.SaveFlag == "Edit")
                {
                    cn = objCmp.ConnectForReader(0);
                    Query = "";
                    Query = "Select * from  order_transaction where  IT_Id = @OrderId";
                    cmd = new MySqlCommand(Query, cn);
                    cmd.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                    // dr keeps the index-0 connection busy while rows are read, so the inner
                    // queries and updates get connections from ConnectForReader(1) and (2)
                    // instead.
                    dr = cmd.ExecuteReader();
                    double Qty = 0;
                    int SrNO = 0;
                    long ItemId = 0;
                    while (dr.Read())
                    {
                        int Challan = 0;
                        int Invoice = 0;
                        int ChallanInvoice = 0;
                        // cleared starts as "F" and becomes "T" only if a flagged challan or
                        // invoice row exists. ct holds the quantity-based result.
                        string ManualCleared = ""; string cleared = "F";
                        string ct = "";
                        // Values are parsed from text. IT_SrNo goes through ToInt16, so a serial
                        // above 32767 throws and ends the method via the catch.
                        ItemId = System.Convert.ToInt64(dr["IT_ItemId"].ToString());
                        Qty = System.Convert.ToDouble(dr["IT_Pcs"].ToString());
                        SrNO = System.Convert.ToInt16(dr["IT_SrNo"].ToString());
                        ManualCleared = dr["IT_ManualCleared"].ToString();
                        cn = objCmp.ConnectForReader(1);
                        // Returns one row with these columns: the ordered pieces; counts of
                        // 'T'-flagged challan and invoice rows; the challan pieces with it_flag 0;
                        // and the invoice pieces with it_flag 0, it_extra2 0 and it_challanid 0.
                        // Restricting invoice pieces to challan id 0 keeps invoice rows with a
                        // nonzero challan id out of the invoice total.
                        string ChallanQry = " select * from   (select sum(it_pcs) OrderQty  from order_transaction where it_id = @OrderId and IT_Itemid = @ItemId  and IT_SrNo = @SrNo)OT  CROSS  JOIN   (select count(*)  Challan from purchasechallan_transaction where     IT_OrderId =  @OrderId and IT_Itemid = @ItemId  and IT_SrNo = @SrNo and it_extra1 = 'T')CT cross join    (select count(*) Invoice from purchase_transaction where      IT_OrderId =  @OrderId and IT_Itemid = @ItemId  and IT_SrNo = @SrNo and it_extra1 = 'T')IT Cross Join   (select sum(it_pcs) ChallanQty from purchasechallan_transaction where     IT_OrderId =  @OrderId and IT_Itemid = @ItemId  and IT_SrNo = @SrNo and  it_flag = 0 )CT1 cross join    (select  sum(it_pcs) InvoiceQty from purchase_transaction where      IT_OrderId =  @OrderId and IT_Itemid = @ItemId  and IT_SrNo = @SrNo and it_flag = 0  and it_extra2 = 0 and it_challanid = 0 )IT1   ";
                        MySqlCommand ChallanCmd = new MySqlCommand(ChallanQry, cn);
                        ChallanCmd.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                        ChallanCmd.Parameters.AddWithValue("@ItemId", ItemId);
                        ChallanCmd.Parameters.AddWithValue("@SrNo", SrNO);
                        MySqlDataReader ChallanReader = ChallanCmd.ExecuteReader();
                        while (ChallanReader.Read())
                        {
                            double ChallanQty = 0;
                            double InvoiceQty = 0;
                            double TotalQty = 0;
                            Challan = int.Parse(ChallanReader["Challan"].ToString());
                            Invoice = int.Parse(ChallanReader["Invoice"].ToString());
                            ChallanInvoice = Challan + Invoice;
                            // SUM over no matching rows returns NULL, which comes back as DBNull
                            // with an empty ToString, so the quantity stays 0.
                            if (ChallanReader["ChallanQty"].ToString() != "" && ChallanReader["ChallanQty"] != null)
                            {
                                ChallanQty = System.Convert.ToDouble(ChallanReader["ChallanQty"].ToString());
                            }
                            if (ChallanReader["InvoiceQty"].ToString() != "" && ChallanReader["InvoiceQty"] != null)
                            {
                                InvoiceQty = System.Convert.ToDouble(ChallanReader["InvoiceQty"].ToString());
                            }

                            TotalQty = ChallanQty + InvoiceQty;

                            // Ordered pieces at or below the received total clear the line. For
                            // example, 10 ordered against 6 challan plus 4 invoice pieces gives 10
                            // <= 10 and "T". With 3 invoice pieces it gives 10 > 9 and "F".
                            if (Qty <= TotalQty)
                            {
                                ct = "T";
                            }
                            else
                            {
                                ct = "F";
                            }
                            if (ChallanInvoice > 0)
                            {
                                cleared = "T";
                            }

                            cn = objCmp.ConnectForReader(2);

                            // Here IT_Cleared gets the quantity result ct and IT_ManualCleared
                            // gets the count result cleared, unlike the first pass.
                            string qry = "Update  order_transaction set It_Cleared =@Cleared , IT_manualCleared = @ManualCleared where It_Id = @OrderId and it_srno = @SrNo and it_itemid = @ItemId ";
                            MySqlCommand cmd1 = new MySqlCommand(qry, cn);
                            cmd1.Parameters.AddWithValue("@Cleared", ct);
                            cmd1.Parameters.AddWithValue("@ManualCleared", cleared);
                            cmd1.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                            cmd1.Parameters.AddWithValue("@SrNo", SrNO);
                            cmd1.Parameters.AddWithValue("@ItemId", ItemId);


                            cmd1.ExecuteNonQuery();

                            // The header is recomputed after each line is updated, using the same
                            // rule as the first pass, so the final value reflects all lines
                            // written so far.
                            cn = objCmp.ConnectForReader(2);
                            string qry1 = "select count(*) from order_transaction where IT_Id= @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                            MySqlCommand cmd3 = new MySqlCommand(qry1, cn);
                            cmd3.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                            int Qtyy = int.Parse(cmd3.ExecuteScalar().ToString());
                            if (Qtyy == 0)
                            {
                                string qry2 = "Update  order_master set IM_Cleared ='" + "T" + "' where IM_Id = @OrderId ";
                                MySqlCommand cmd2 = new MySqlCommand(qry2, cn);
                                cmd2.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                                cmd2.ExecuteNonQuery();
                            }
                            else
                            {
                                string qry2 = "Update  order_master set IM_Cleared ='" + "F" + "' where IM_Id = @OrderId ";
                                MySqlCommand cmd2 = new MySqlCommand(qry2, cn);
                                cmd2.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                                cmd2.ExecuteNonQuery();
                            }
                        }


                    }



                }
            }

            catch (Exception ex)
            {
                // The message names the class and method and includes the exception text and
                // source. The exception is not rethrown, so callers see a normal return and any
                // updates already executed remain in the database.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);//For Debuging
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion UpdateOrderForBelnodex























    }
}
