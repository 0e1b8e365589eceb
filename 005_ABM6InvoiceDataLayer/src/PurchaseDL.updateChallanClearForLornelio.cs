/*
 * Recomputes the cleared markers on purchase challan lines tied to a purchase invoice, then rolls
 * them up to each challan header. For every invoice item it counts matching invoice rows with
 * it_extra1 = 'T' to decide the manual-cleared value, writes that value, the item's own Cleared
 * value and the invoice id onto the linked row, and sets purchasechallan_master.IM_Cleared from a
 * count of rows still open. Rows go to purchase_transaction when the invoice's challan id list
 * holds a comma, otherwise to purchasechallan_transaction. When DeleteFlag is "T" during an edit,
 * a second stage re-reads every line of each linked challan, compares its pieces with the pieces
 * still invoiced, rewrites both flags and repeats the header roll-up. All commands share the
 * class-level connection cn, which is fetched again from objCmp before each new command, and any
 * exception is shown and logged instead of being thrown.
 */
using System;
using ABM6_Invoice.Defination;
using LorraTor;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Windows.Forms;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// ObjInvoice must be a Purchase, and its ChallanId__IM_ChallanIds must be non-null, since
        /// both stages test it with Contains. The second stage runs only for DeleteFlag "T"
        /// together with SaveFlag "Edit". Nothing is returned, and a failure shows up only as a
        /// message box and a log entry.
        /// </summary>
        public void updateChallanClearForLornelio(BaseInvoice ObjInvoice, string DeleteFlag)
        {
            String sql = "";

            try
            {
                // A BaseInvoice that is not a Purchase throws InvalidCastException here, which
                // lands in the catch block before any row is written.
                var Obj = ((Purchase)ObjInvoice);

                //______update current invoice transaction______________
                cn = objCmp.ConnectForReader(0);

                // One pass per invoice item. An empty item list skips the first stage entirely,
                // but the deletion stage below still runs.
                for (int row = 0; row < Obj.InvoiceItemDetail.Count; row++)
                {
                    int invouice = 0;
                    string SrNo = Obj.InvoiceItemDetail[row].SrNo__IT_SrNo.ToString(), id = Obj.InvoiceItemDetail[row].Id__IT_Id.ToString();
                    string ItemId = Obj.InvoiceItemDetail[row].ItemId__IT_ItemId.ToString(), orderid = Obj.InvoiceItemDetail[row].OrderId__IT_OrderId.ToString();
                    // The item's ManualCleared is overwritten below from the count query, while
                    // Cleard is written back unchanged.
                    string Cleard = Obj.InvoiceItemDetail[row].Cleard, ManualCleared = Obj.InvoiceItemDetail[row].ManualCleared;
                    // flag comes from the item's Extra2 value. The count query matches it against
                    // it_extra2, while both update branches match it against IT_Flag.
                    string flag = Obj.InvoiceItemDetail[row].Extra2__IT_Extra2, ChallanId = Obj.InvoiceItemDetail[row].ChallanId__IT_ChallanId.ToString();

                    #region//------------------SERIES OF QUERY-----------------

                    // Counts invoice rows for the same challan, order, item and serial number that
                    // have it_extra1 = 'T' and it_flag = 0. Only whether the count is above zero
                    // matters.
                    sql = " SELECT count(*) invoice from purchase_transaction where  it_extra1= 'T'   and it_challanid = @ChallanId  and it_orderid = @OrderId and it_flag = 0 and     IT_ItemId = @ItemId and IT_SRNo = @SrNo and it_extra2 = @Flag ";
                    var cmd = new MySqlCommand(sql, cn);
                    cmd.Parameters.AddWithValue("@ChallanId", ChallanId);
                    cmd.Parameters.AddWithValue("@OrderId", orderid);
                    cmd.Parameters.AddWithValue("@ItemId", ItemId);
                    cmd.Parameters.AddWithValue("@SrNo", SrNo);
                    cmd.Parameters.AddWithValue("@Flag", flag);
                    // count(*) always returns exactly one row, so the read loop runs once and
                    // leaves invouice at that count.
                    var dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        invouice = int.Parse(dr["invoice"].ToString());
                    }
                    // A count of 2 gives "T", and a count of 0 gives "F". No other value is
                    // possible for ManualCleared after this point.
                    if (invouice > 0)
                    {
                        ManualCleared = "T";
                    }
                    else
                    {
                        ManualCleared = "F";
                    }

                    // MySql Connector allows only one open reader per connection, and dr is still
                    // open here. The connection returned for this update must therefore be a
                    // different one from the connection holding dr.
                    cn = objCmp.ConnectForReader(2);
                    // A comma means the invoice covers several challans, as in "12,15", so each
                    // item's own ChallanId selects the target row. A single id such as "12" uses
                    // the header value instead.
                    if (ObjInvoice.ChallanId__IM_ChallanIds.Contains(","))
                    {
                        // Multi-challan case. This updates purchase_transaction, matching IT_Id to
                        // the item's ChallanId, and stores the invoice id in IT_ChallanId.
                        sql = "Update purchase_transaction set IT_Cleared =@Cleared,IT_ManualCleared = @ManualCleared,IT_ChallanId = @InvoiceId where IT_Id = @ChallanId and IT_ItemId = @ItemId and IT_SRNo = @SrNo and IT_Orderid = @OrderId and IT_Flag = @Flag ";
                        MySqlCommand Oupd = new MySqlCommand(sql, cn);
                        Oupd.Parameters.AddWithValue("@Cleared", Cleard);
                        Oupd.Parameters.AddWithValue("@ManualCleared", ManualCleared);
                        Oupd.Parameters.AddWithValue("@InvoiceId", ObjInvoice.Id__IM_Id.ToString());
                        Oupd.Parameters.AddWithValue("@ChallanId", ChallanId);
                        Oupd.Parameters.AddWithValue("@ItemId", ItemId);
                        Oupd.Parameters.AddWithValue("@SrNo", SrNo);
                        Oupd.Parameters.AddWithValue("@OrderId", orderid);
                        Oupd.Parameters.AddWithValue("@Flag", flag);
                        Oupd.ExecuteNonQuery();
                        // A connection is taken again before the roll-up count, while the per-item
                        // reader dr is still open.
                        cn = objCmp.ConnectForReader(0);
                        // Counts rows of this challan and the header's order where neither flag is
                        // 'T'. In SQL, a NULL flag makes the != test unknown, so such rows are not
                        // counted as open.
                        sql = "select count(*) from purchase_transaction where IT_Id= @ChallanId and IT_OrderId = @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand Ocheck = new MySqlCommand(sql, cn);
                        Ocheck.Parameters.AddWithValue("@ChallanId", ChallanId);
                        Ocheck.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                        var chcount = int.Parse(Ocheck.ExecuteScalar().ToString());
                        // Example: a challan with three rows, one still 'F'/'F', gives chcount 1
                        // and sets IM_Cleared to 'F'. Once that row gets either flag 'T', chcount
                        // becomes 0 and the header becomes 'T'.
                        if (chcount == 0)
                        {
                            sql = "Update  purchasechallan_master set IM_Cleared ='T' where IM_Id = @ChallanId ";
                            MySqlCommand OupdM = new MySqlCommand(sql, cn);
                            OupdM.Parameters.AddWithValue("@ChallanId", ChallanId);
                            OupdM.ExecuteNonQuery();
                        }
                        else
                        {
                            sql = "Update  purchasechallan_master set IM_Cleared ='F' where IM_Id = @ChallanId ";
                            MySqlCommand OupdM = new MySqlCommand(sql, cn);
                            OupdM.Parameters.AddWithValue("@ChallanId", ChallanId);
                            OupdM.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        // Single-challan case. This updates purchasechallan_transaction, binding
                        // IT_Id to the whole header ChallanIds string, so every item targets the
                        // same challan.
                        sql = "Update  purchasechallan_transaction set IT_Cleared =@Cleared,IT_ManualCleared = @ManualCleared,IT_ChallanId = @InvoiceId where IT_Id = @ChallanId and IT_ItemId = @ItemId and IT_SRNo = @SrNo and IT_Orderid = @OrderId and IT_Flag = @Flag ";
                        MySqlCommand Oupd = new MySqlCommand(sql, cn);
                        Oupd.Parameters.AddWithValue("@Cleared", Cleard);
                        Oupd.Parameters.AddWithValue("@ManualCleared", ManualCleared);
                        Oupd.Parameters.AddWithValue("@InvoiceId", ObjInvoice.Id__IM_Id.ToString());
                        Oupd.Parameters.AddWithValue("@ChallanId", ObjInvoice.ChallanId__IM_ChallanIds);
                        Oupd.Parameters.AddWithValue("@ItemId", ItemId);
                        Oupd.Parameters.AddWithValue("@SrNo", SrNo);
                        Oupd.Parameters.AddWithValue("@OrderId", orderid);
                        Oupd.Parameters.AddWithValue("@Flag", flag);
                        Oupd.ExecuteNonQuery();
                        cn = objCmp.ConnectForReader(0);
                        // Same open-row count as the multi-challan case, but run on
                        // purchasechallan_transaction for the header challan.
                        sql = "select count(*) from purchasechallan_transaction where IT_Id= @ChallanId and IT_OrderId = @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand Ocheck = new MySqlCommand(sql, cn);
                        Ocheck.Parameters.AddWithValue("@ChallanId", ObjInvoice.ChallanId__IM_ChallanIds);
                        Ocheck.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                        var chcount = int.Parse(Ocheck.ExecuteScalar().ToString());
                        // The header becomes 'T' only when no row of this challan and order is
                        // left with both flags other than 'T'.
                        if (chcount == 0)
                        {
                            sql = "Update  purchasechallan_master set IM_Cleared ='T' where IM_Id = @ChallanId ";
                            MySqlCommand OupdM = new MySqlCommand(sql, cn);
                            OupdM.Parameters.AddWithValue("@ChallanId", ObjInvoice.ChallanId__IM_ChallanIds);
                            OupdM.ExecuteNonQuery();
                        }
                        else
                        {
                            sql = "Update  purchasechallan_master set IM_Cleared ='F' where IM_Id = @ChallanId ";
                            MySqlCommand OupdM = new MySqlCommand(sql, cn);
                            OupdM.Parameters.AddWithValue("@ChallanId", ObjInvoice.ChallanId__IM_ChallanIds);
                            OupdM.ExecuteNonQuery();
                        }

                    }
                    #endregion
                }

                #region //-------------SERIES OF QUERY----(AFTER DELETION)
                // Both tests are exact, case-sensitive string comparisons, so "t" or "edit" skips
                // the re-evaluation.
                if (DeleteFlag == "T" && ObjInvoice.SaveFlag == "Edit")
                {
                    cn = objCmp.ConnectForReader(0);
                    sql = "";
                    if (ObjInvoice.ChallanId__IM_ChallanIds.Contains(","))
                    {
                        List<long> ChalanId = new List<long>();
                        int n = 0;
                        // Appending a comma lets each pass cut up to the next comma. For example,
                        // "12,15" becomes "12,15,", which yields 12 and leaves "15,", then yields
                        // 15 and leaves "", which ends the loop.
                        string Str = ObjInvoice.ChallanId__IM_ChallanIds + ",";
                        while (Str.Length > 0)
                        {
                            int indexOfChar = Str.IndexOf(",");
                            String SubStr = Str.Substring(0, indexOfChar);
                            Str = Str.Remove(0, SubStr.Length + 1);

                            // An empty or non-numeric segment throws FormatException; "12,,15"
                            // does this at its second segment. Control then jumps to the catch
                            // block, and no challan in this stage is reprocessed.
                            int id1 = int.Parse(SubStr);
                            ChalanId.Add(id1);
                            n = n + 1;
                        }
                        for (int i = 0; i < ChalanId.Count; i++)
                        {
                            // With a single bound value, IN (@ChallanId) behaves as an equality
                            // test, so this reads every line of one challan for the header's
                            // order.
                            sql = "Select * from  purchasechallan_transaction where  IT_Id in ( @ChallanId) and it_orderid = @OrderId ";
                            var cmd1 = new MySqlCommand(sql, cn);
                            cmd1.Parameters.AddWithValue("@ChallanId", ChalanId[i]);
                            cmd1.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                            var dr1 = cmd1.ExecuteReader();
                            // These hold the values of the most recently read line. After the
                            // loop, Itid keys the header roll-up below.
                            double ItQty = 0;
                            int SrNo1 = 0;
                            Int64 itemid = 0;
                            string Itid = "";
                            while (dr1.Read())
                            {
                                int invouice = 0;
                                string ManualCleared = "";
                                string flag1 = "F";
                                string Cleared = "";
                                Itid = "";
                                itemid = Convert.ToInt64(dr1["IT_ItemId"].ToString());
                                ItQty = Convert.ToDouble(dr1["IT_Pcs"].ToString());
                                SrNo1 = Convert.ToInt16(dr1["IT_SrNo"].ToString());
                                ManualCleared = dr1["IT_ManualCleared"].ToString();
                                Int64 Flag1 = Convert.ToInt64(dr1["it_flag"].ToString());

                                Itid = dr1["it_id"].ToString();
                                cn = objCmp.ConnectForReader(1);
                                // Cross-joining two single-row aggregates gives exactly one row.
                                // Invoice counts invoice rows with it_extra1 = 'T' for the order,
                                // item and serial number across all challans. InvoiceQty sums
                                // invoiced pieces only for this challan, with it_flag = 0 and
                                // it_extra2 equal to the line's it_flag.
                                sql = " select * from   (select count(*) Invoice from purchase_transaction where      IT_OrderId =  @OrderId and IT_Itemid = @ItemId  and IT_SrNo = @SrNo and it_extra1 = 'T')IT Cross Join  (select  sum(it_pcs) InvoiceQty from purchase_transaction where      IT_OrderId =  @OrderId and IT_Itemid = @ItemId  and IT_SrNo = @SrNo and it_extra2 = @Flag and it_flag = 0  and IT_Challanid = @ChallanId )IT1   ";
                                var cmd2 = new MySqlCommand(sql, cn);
                                cmd2.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                                cmd2.Parameters.AddWithValue("@ItemId", itemid);
                                cmd2.Parameters.AddWithValue("@SrNo", SrNo1);
                                cmd2.Parameters.AddWithValue("@Flag", Flag1);
                                cmd2.Parameters.AddWithValue("@ChallanId", ChalanId[i]);
                                var dr2 = cmd2.ExecuteReader();

                                while (dr2.Read())
                                {
                                    double InvoiceQty = 0;
                                    invouice = int.Parse(dr2["Invoice"].ToString());
                                    // SUM over no matching rows returns NULL, which this check
                                    // skips, so InvoiceQty stays 0.
                                    if (dr2["InvoiceQty"].ToString() != "" && dr2["InvoiceQty"] != null)
                                    {
                                        InvoiceQty = Convert.ToDouble(dr2["InvoiceQty"].ToString());
                                    }
                                    // Example: a line of 10 pieces with 10 invoiced gives "T",
                                    // while 6 invoiced gives "F". With nothing invoiced, any
                                    // positive piece count gives "F", and a zero-piece line gives
                                    // "T".
                                    if (ItQty <= InvoiceQty)
                                    {
                                        Cleared = "T";
                                    }
                                    else
                                    {
                                        Cleared = "F";
                                    }
                                    // flag1 is reset to "F" for each line and turns "T" only when
                                    // at least one invoice row for that item and serial number has
                                    // it_extra1 = 'T'.
                                    if (invouice > 0)
                                    {
                                        flag1 = "T";
                                    }

                                    // dr1 and dr2 are both open at this point, so the update needs
                                    // a connection that holds neither reader.
                                    cn = objCmp.ConnectForReader(2);
                                    // Every key value comes from the line just read, so this
                                    // rewrites that line, along with any other line sharing the
                                    // same order, id, serial, item and flag.
                                    sql = "Update  purchasechallan_transaction set It_Cleared =@Cleared , IT_manualCleared = @ManualCleared where it_orderid = @OrderId and It_Id = @Id and it_srno = @SrNo and it_itemid = @ItemId and it_flag = @Flag ";
                                    var cmd3 = new MySqlCommand(sql, cn);
                                    cmd3.Parameters.AddWithValue("@Cleared", Cleared);
                                    cmd3.Parameters.AddWithValue("@ManualCleared", flag1);
                                    cmd3.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                                    cmd3.Parameters.AddWithValue("@Id", Itid);
                                    cmd3.Parameters.AddWithValue("@SrNo", SrNo1);
                                    cmd3.Parameters.AddWithValue("@ItemId", itemid);
                                    cmd3.Parameters.AddWithValue("@Flag", Flag1);
                                    cmd3.ExecuteNonQuery();

                                }
                            }
                            // Runs once per challan after all its lines are processed. If the
                            // challan has lines, Itid equals ChalanId[i], because the select
                            // filtered on IT_Id.
                            cn = objCmp.ConnectForReader(0);
                            sql = "select count(*) from purchasechallan_transaction where it_orderid = @OrderId and IT_Id= @Id and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                            var cmd4 = new MySqlCommand(sql, cn);
                            cmd4.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                            cmd4.Parameters.AddWithValue("@Id", Itid);
                            var chcount = int.Parse(cmd4.ExecuteScalar().ToString());
                            // Sets the header to 'T' when every line now has at least one flag
                            // 'T', and to 'F' otherwise.
                            if (chcount == 0)
                            {
                                sql = "Update  purchasechallan_master set IM_Cleared ='T' where IM_Id = @Id ";
                                MySqlCommand OupdM = new MySqlCommand(sql, cn);
                                OupdM.Parameters.AddWithValue("@Id", Itid);
                                OupdM.ExecuteNonQuery();
                            }
                            else
                            {
                                sql = "Update  purchasechallan_master set IM_Cleared ='F' where IM_Id = @Id ";
                                MySqlCommand OupdM = new MySqlCommand(sql, cn);
                                OupdM.Parameters.AddWithValue("@Id", Itid);
                                OupdM.ExecuteNonQuery();
                            }
                        }
                    }
                    else
                    {
                        // Single-challan case of the re-evaluation, keyed on the header ChallanIds
                        // string itself rather than a parsed id.
                        sql = "Select * from  purchasechallan_transaction where  IT_Id = @ChallanId and it_orderid = @OrderId ";
                        var cmd1 = new MySqlCommand(sql, cn);
                        cmd1.Parameters.AddWithValue("@ChallanId", ObjInvoice.ChallanId__IM_ChallanIds);
                        cmd1.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                        var dr1 = cmd1.ExecuteReader();
                        double ItQty = 0;
                        int SrNo1 = 0;
                        Int64 itemid = 0;
                        string Itid = "";
                        while (dr1.Read())
                        {
                            int invouice = 0;
                            string ManualCleared = "";
                            string flag1 = "F";
                            string Cleared = "";
                            Itid = "";
                            itemid = Convert.ToInt64(dr1["IT_ItemId"].ToString());
                            ItQty = Convert.ToDouble(dr1["IT_Pcs"].ToString());
                            SrNo1 = Convert.ToInt16(dr1["IT_SrNo"].ToString());
                            ManualCleared = dr1["IT_ManualCleared"].ToString();
                            Int64 Flag1 = Convert.ToInt64(dr1["it_flag"].ToString());

                            Itid = dr1["it_id"].ToString();
                            cn = objCmp.ConnectForReader(1);
                            // Same count and sum cross join as in the multi-challan case, with the
                            // sum limited to the header challan.
                            sql = " select * from   (select count(*) Invoice from purchase_transaction where      IT_OrderId =  @OrderId and IT_Itemid = @ItemId  and IT_SrNo = @SrNo and it_extra1 = 'T')IT Cross Join  (select  sum(it_pcs) InvoiceQty from purchase_transaction where      IT_OrderId =  @OrderId and IT_Itemid = @ItemId  and IT_SrNo = @SrNo and it_extra2 = @Flag and it_flag = 0  and IT_Challanid = @ChallanId )IT1   ";
                            var cmd2 = new MySqlCommand(sql, cn);
                            cmd2.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                            cmd2.Parameters.AddWithValue("@ItemId", itemid);
                            cmd2.Parameters.AddWithValue("@SrNo", SrNo1);
                            cmd2.Parameters.AddWithValue("@Flag", Flag1);
                            cmd2.Parameters.AddWithValue("@ChallanId", ObjInvoice.ChallanId__IM_ChallanIds);
                            var dr2 = cmd2.ExecuteReader();

                            while (dr2.Read())
                            {
                                double InvoiceQty = 0;
                                invouice = int.Parse(dr2["Invoice"].ToString());
                                if (dr2["InvoiceQty"].ToString() != "" && dr2["InvoiceQty"] != null)
                                {
                                    InvoiceQty = Convert.ToDouble(dr2["InvoiceQty"].ToString());
                                }
                                // Cleared is "T" only when the invoiced pieces reach or exceed the
                                // line's own IT_Pcs value.
                                if (ItQty <= InvoiceQty)
                                {
                                    Cleared = "T";
                                }
                                else
                                {
                                    Cleared = "F";
                                }
                                if (invouice > 0)
                                {
                                    flag1 = "T";
                                }

                                // As above, the update must not run on a connection that holds the
                                // open dr1 or dr2 reader.
                                cn = objCmp.ConnectForReader(2);
                                sql = "Update  purchasechallan_transaction set It_Cleared =@Cleared , IT_manualCleared = @ManualCleared where it_orderid = @OrderId and It_Id = @Id and it_srno = @SrNo and it_itemid = @ItemId and it_flag = @Flag ";
                                var cmd3 = new MySqlCommand(sql, cn);
                                cmd3.Parameters.AddWithValue("@Cleared", Cleared);
                                cmd3.Parameters.AddWithValue("@ManualCleared", flag1);
                                cmd3.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                                cmd3.Parameters.AddWithValue("@Id", Itid);
                                cmd3.Parameters.AddWithValue("@SrNo", SrNo1);
                                cmd3.Parameters.AddWithValue("@ItemId", itemid);
                                cmd3.Parameters.AddWithValue("@Flag", Flag1);
                                cmd3.ExecuteNonQuery();

                            }
                        }
                        // Header roll-up for the single challan, using the id of the last line
                        // read. If no line was read, Itid keeps its initial value.
                        cn = objCmp.ConnectForReader(0);
                        sql = "select count(*) from purchasechallan_transaction where it_orderid = @OrderId and IT_Id= @Id and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        var cmd4 = new MySqlCommand(sql, cn);
                        cmd4.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                        cmd4.Parameters.AddWithValue("@Id", Itid);
                        var chcount = int.Parse(cmd4.ExecuteScalar().ToString());
                        if (chcount == 0)
                        {
                            sql = "Update  purchasechallan_master set IM_Cleared ='T' where IM_Id = @Id ";
                            MySqlCommand OupdM = new MySqlCommand(sql, cn);
                            OupdM.Parameters.AddWithValue("@Id", Itid);
                            OupdM.ExecuteNonQuery();
                        }
                        else
                        {
                            sql = "Update  purchasechallan_master set IM_Cleared ='F' where IM_Id = @Id ";
                            MySqlCommand OupdM = new MySqlCommand(sql, cn);
                            OupdM.Parameters.AddWithValue("@Id", Itid);
                            OupdM.ExecuteNonQuery();
                        }
                    }
                }
                #endregion

            }

            catch (Exception ex)
            {
                // This produces text such as "Err ~ PurchaseDL ~  updateChallanClearForLornelio()
                // :   <message> Source : <source>", taking the class and method names at run time.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                // The message box blocks until the user dismisses it, and only then is the
                // exception logged.
                MessageBox.Show(LogMessage);
                // After logging, the method returns normally, so callers cannot tell that some
                // rows may already have been updated while the rest were not.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

    }
}
