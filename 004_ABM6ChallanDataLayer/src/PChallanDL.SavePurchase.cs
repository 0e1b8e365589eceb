/*
 * Saves a purchase challan, meaning a header row and its item lines, and then updates the cleared
 * state of the purchase order lines and order header that the challan draws from.
 * Save_PurchaseChallan handles both a new challan and an edited one. For an edit it first resets
 * the order lines linked to the old challan lines, deletes those lines and inserts the current
 * lines again. It can also rewrite stock rows, and it ends by calling UpdatePurchaseOrderClear,
 * plus UpdateOrderClearEdit when the challan has moved to another order. Every method keeps its
 * connection in the shared cn field, which each ConnectForReader call replaces, and on any error
 * it shows and logs a message instead of throwing.
 */
namespace ABM6_Challan.DataLayer
{
    #region USING DIRECTIVES

    using LorraTor;
    using ABM6_Challan.Defination;
    using ClassLibrary1;
    using System;
    using System.Windows.Forms;
    using Weldano;
    using System.Reflection;
    using MySql.Data.MySqlClient;

    #endregion USING DIRECTIVES

    public partial class PChallanDL
    {
        #region Flag Common

        /// <summary>
        /// Returns the next flag number for an order: the highest IT_flag among the order's
        /// purchase challan lines, plus one. For example, if the order's lines carry flags 0, 1 and
        /// 2, the result is 3, and an order with no challan lines gives 1.
        /// </summary>
        public int GetTotalSRFlagForMILEVIA(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                // The WHERE clause fixes a single IT_ORDERId, so GROUP BY yields one row at most,
                // and none when the order has no challan lines.
                string sql123 = "select  max(IT_flag) TotalFlag from purchasechallan_transaction  WHERE IT_ORDERId = " + Id + " GROUP BY IT_ORDERId ";
                MySqlCommand cmd123 = new MySqlCommand(sql123, cn);
                MySqlDataReader dr123 = cmd123.ExecuteReader();
                int newflag = 0;
                // With no rows newflag stays 0, so the increment below makes the first flag for a
                // fresh order 1.
                if (dr123.HasRows)
                {
                    dr123.Read();
                    // A DBNull max renders as an empty string, which Convert.ToInt16 rejects. A
                    // value outside the Int16 range also throws, so either case ends in the catch
                    // block and returns 0.
                    newflag = Convert.ToInt16(dr123["TotalFlag"].ToString());
                }
                newflag++;
                dr123.Close();
                return newflag;
            }
            catch (Exception ex)
            {
                // Builds the log text from the class and method names, shows it in a message box
                // and writes it to the exception log. The other catch blocks in this class do the
                // same.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // 0 is returned only on failure, because a successful call returns at least 1
                // unless stored flags are negative.
                return 0;
            }

        }

        #endregion Flag Common

        #region ADD

        /// <summary>
        /// Saves the challan header and its InvoiceItemDetail lines, then updates the linked
        /// order's cleared state. It returns the challan Id, or 0 if any step throws. OrderId is
        /// the order id the caller compares against the header's current OrderId__IM_OrderId.
        /// DeleteFLag is passed on to UpdatePurchaseOrderClear, except that it is forced to "F"
        /// when the order has changed. A SaveFlag other than "New" or "Edit" skips both branches
        /// but still runs the order-clear update.
        /// </summary>
        public long Save_PurchaseChallan(basePChallan Objchallan, long OrderId, string DeleteFLag) //base class ke through inherit class ka value le rhe h
        {
            long Id = 0;
            long Save_Amount = 0;
            string strFlag = "";
            ABM6_Challan.Defination.PChallan Objchallan1;
            try
            {
                if (Objchallan.SaveFlag == "New")
                {
                    // A new challan gets its record id from GetRecId for its type. GetId then
                    // derives the header Id from the type and that record id, and the header must
                    // carry this Id before the lines copy it.
                    Objchallan.MacId__IM_MacId = oGlobal.MacId;
                    Objchallan.RecordId__IM_RecId = GetRecId(Objchallan.Type__IM_Type);
                    Id = GetId(Objchallan.Type__IM_Type, Objchallan.RecordId__IM_RecId);
                    Objchallan.Id__IM_Id = Convert.ToInt64(Id);
                    // The amount in words is derived from BillAmt each time, so it is recomputed
                    // on every save and also in the Edit branch.
                    Objchallan.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(Objchallan.BillAmt__IM_BillAmt, "");

                    AmiData cls = Objchallan;
                    // The header goes through the generic AmiData save. Save_Amount is overwritten
                    // by each later save call.
                    Save_Amount = ObjAmiDL.Save(cls);

                    // The cast requires the object to be a PChallan. Any other basePChallan throws
                    // InvalidCastException after the header is already saved, and the method then
                    // returns 0.
                    Objchallan1 = (ABM6_Challan.Defination.PChallan)Objchallan;
                    // Each line gets the new header Id as its IT_Id and is saved as "New". Only
                    // InvoiceItemDetail is written here, not InvoiceItemDetail1.
                    for (int index = 0; index < Objchallan1.InvoiceItemDetail.Count; index++)
                    {
                        Objchallan1.InvoiceItemDetail[index].Id__IT_Id = Id;
                        Objchallan1.InvoiceItemDetail[index].SaveFlag = "New";
                        cls = Objchallan1.InvoiceItemDetail[index];
                        Save_Amount = ObjAmiDL.Save(cls);
                    }
                    // The stock write is controlled by StockSaveFlag in section
                    // PurchaseChallanItemNew of the company INI. A missing key reads as "T", so
                    // stock rows are saved unless the key holds another value.
                    string stockM = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "StockSaveFlag", "T");
                    if (stockM.ToString() == "T")
                    {
                        Save_PurchaseChallanToStockMaster(ref Objchallan, "New");
                    }
                }
                else if (Objchallan.SaveFlag == "Edit") //Edit Purchaase Order 
                {
                    
                    Objchallan.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(Objchallan.BillAmt__IM_BillAmt, "");

                    AmiData cls = Objchallan;
                    Save_Amount = ObjAmiDL.Save(cls);

                    // Before the old lines are deleted, each stored flag-0 line of this challan is
                    // used to reopen the order line it came from. If this step ran after the
                    // delete, nothing would be left to find.
                    cn = objCmp.ConnectForReader(0);
                    Int64 itOrderId1 = 0; Int64 it_ItemId1 = 0; int it_srNo1 = 0; string it_extra11 = "";
                    string sql = "select * from purchasechallan_transaction where IT_Id =  " + Objchallan.Id__IM_Id + "  and it_flag = 0 ";
                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        itOrderId1 = Convert.ToInt64(dr["IT_orderId"].ToString());
                        it_ItemId1 = Convert.ToInt64(dr["IT_ItemId"].ToString());
                        it_srNo1 = int.Parse(dr["IT_SrNo"].ToString());
                        it_extra11 = dr["IT_Extra1"].ToString();

                        string sqll = "";
                        cn = objCmp.ConnectForReader(1);

                        // Only old lines marked with IT_Extra1 = 'T' also have the order line's
                        // IT_Manualcleared reset. The value is set to "F" so the update writes
                        // 'F'.
                        if (it_extra11 == "T")
                        {
                            it_extra11 = "F";

                            // Two statements run in one command: the order line is marked not
                            // cleared, and its order header is marked not cleared as well.
                            sqll = "update order_transaction set it_cleared = 'F' , IT_Manualcleared = '" + it_extra11 + "' where IT_Id = " + itOrderId1 + " and IT_ItemId = " + it_ItemId1 + " and IT_SrNo = " + it_srNo1 + ";" + 
                            " update order_master set im_cleared = 'F' where IM_Id = " + itOrderId1 + "  ";
                        }
                        else
                        {
                           sqll = "update order_transaction set it_cleared = 'F'  where IT_Id = " + itOrderId1 + " and IT_ItemId = " + it_ItemId1 + " and IT_SrNo = " + it_srNo1 + ";" +
                            " update order_master set im_cleared = 'F' where IM_Id = " + itOrderId1 + "  ";
                        }


                        MySqlCommand cmd1 = new MySqlCommand(sqll, cn);
                        cmd1.ExecuteNonQuery();
                    }
                    // The reader is closed only after the loop. The updates inside it go through
                    // the connection from ConnectForReader(1), while the reader uses the one from
                    // ConnectForReader(0).
                    dr.Close();

                    cn = objCmp.ConnectForReader(1);
                    // Removes every stored line of this challan, whatever its flag, so the loop
                    // below can insert the current set fresh.
                    string sql1 = "Delete from purchasechallan_transaction where IT_Id=" + Objchallan.Id__IM_Id;
                    MySqlCommand cmd2 = new MySqlCommand(sql1, cn);
                    cmd2.ExecuteNonQuery();

                    //delete ends here

                    Objchallan1 = (ABM6_Challan.Defination.PChallan)Objchallan;
                    // Edited lines are reinserted as "New" under the unchanged header Id, which
                    // means row changes become delete plus insert.
                    for (int index = 0; index < Objchallan1.InvoiceItemDetail.Count; index++)
                    {
                        Objchallan1.InvoiceItemDetail[index].Id__IT_Id = Objchallan.Id__IM_Id;
                        Objchallan1.InvoiceItemDetail[index].SaveFlag = "New";
                        cls = Objchallan1.InvoiceItemDetail[index];
                        Save_Amount = ObjAmiDL.Save(cls);
                    }
                    string stockM = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseChallanItemNew", "StockSaveFlag", "T");
                    if (stockM.ToString() == "T")
                    {
                        // Old stock rows for this Id and prefix are removed before the challan is
                        // written to stock again as "New", so they are not doubled.
                        Delete_Fromstock_master(Objchallan.Id__IM_Id, Objchallan.Prefix__IM_Prefix);
                        Save_PurchaseChallanToStockMaster(ref Objchallan, "New");
                    }
                    // Runs when the header's current order differs from the OrderId passed in.
                    // Setting DeleteFLag to "F" stops UpdatePurchaseOrderClear from running its
                    // own recount block. UpdateOrderClearEdit then recounts the order identified
                    // by the OrderId argument instead.
                    if (Objchallan.OrderId__IM_OrderId != OrderId)
                    {
                        DeleteFLag = "F";
                        UpdateOrderClearEdit(OrderId);
                    }
                }

                // After either branch the header holds its Id, which is the value returned to the
                // caller.
                Id = Objchallan.Id__IM_Id;
                strFlag = Objchallan.SaveFlag;
                // Runs for both New and Edit once the lines are saved, so its counts include the
                // current lines.
                UpdatePurchaseOrderClear(Objchallan, DeleteFLag);

                return Id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion ADD

        #region UPDATECLEAR 


        /// <summary>
        /// Pushes the challan lines' cleared flags onto their order lines and recomputes the order
        /// header's IM_Cleared. When DeleteFlag is "T" and the challan is being edited, it also
        /// recalculates every line of the order from quantities and counts. Errors are shown and
        /// logged, not thrown.
        /// </summary>
        public void UpdatePurchaseOrderClear(basePChallan objChallan, string DeleteFlag)
        {
            try
            {
                string sql = "";
                // Throws InvalidCastException for a non-PChallan, which the catch below reports.
                ABM6_Challan.Defination.PChallan objchln = (ABM6_Challan.Defination.PChallan)objChallan;
                cn = objCmp.ConnectForReader(0);
                for (int counter = 0; counter < objchln.InvoiceItemDetail.Count; counter++)
                {

                    string srNo = objchln.InvoiceItemDetail[counter].SrNo__IT_SrNo.ToString();
                    string id = objchln.InvoiceItemDetail[counter].Id__IT_Id.ToString();
                    string itemid = objchln.InvoiceItemDetail[counter].ItemId__IT_ItemId.ToString();
                    string orderid = objchln.InvoiceItemDetail[counter].OrderId__IT_OrderId.ToString();
                    string clearflg = objchln.InvoiceItemDetail[counter].Cleard;
                    string manualCleardFlag = objchln.InvoiceItemDetail[counter].ManualCleared;
                    int challanCount = 0;

                    // Only lines with flag 0 update the order here. Lines with a higher flag
                    // number, as issued by GetTotalSRFlagForMILEVIA, are skipped.
                    int flag = objchln.InvoiceItemDetail[counter].Flag__IT_Flag;
                    // Only lines with flag 0 update the order here. Lines with a higher flag
                    // number, as issued by GetTotalSRFlagForMILEVIA, are skipped.
                    if (flag == 0)//old data 
                    {
                        // Counts the flag-0 challan lines for the same order, item and serial
                        // number that have it_extra1 = 'T'.
                        sql = " SELECT count(*) challan from purchasechallan_transaction where  it_extra1= 'T'    and it_orderId = " + orderid + " and it_flag = 0 and " +
                              "      IT_ItemId = " + itemid + " and IT_SRNo = " + srNo + " ";
                        MySqlCommand cmd4 = new MySqlCommand(sql, cn);
                        MySqlDataReader dr4 = cmd4.ExecuteReader();
                        while (dr4.Read())
                        {
                            challanCount = int.Parse(dr4["challan"].ToString());
                        }
                        dr4.Close();
                        // If any such challan line exists, the order line is written as manually
                        // cleared, even when this line's own ManualCleared says otherwise.
                        if (challanCount > 0)
                        {
                            manualCleardFlag = "T";
                        }

                        cn = objCmp.ConnectForReader(2);
                        // Cleared comes from the line's Cleard value and is passed as a parameter.
                        // The order line's IT_OrderId is set to this challan's Id.
                        sql = "Update  order_transaction set IT_Cleared = @Cleared,IT_ManualCleared = @ManualCleared,IT_OrderId = " + id + "  where IT_Id = " + orderid + " and IT_ItemId = " + itemid + " and IT_SRNo = " + srNo + " ";
                        MySqlCommand cmd3 = new MySqlCommand(sql, cn);
                        cmd3.Parameters.AddWithValue("@Cleared", clearflg);
                        cmd3.Parameters.AddWithValue("@ManualCleared", manualCleardFlag);
                        cmd3.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader(2);
                        // Counts the lines of the header's order that are neither cleared nor
                        // manually cleared. The update above used each line's own OrderId, but
                        // this count always uses the header's OrderId__IM_OrderId.
                        sql = "select count(*) from order_transaction where IT_Id= " + objChallan.OrderId__IM_OrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand commd3 = new MySqlCommand(sql, cn);
                        int kina = int.Parse(commd3.ExecuteScalar().ToString());
                        // The order header is cleared only when no open line remains. For example,
                        // with three lines and one still 'F' on both flags, the count is 1 and
                        // IM_Cleared becomes 'F'.
                        if (kina == 0)
                        {
                            sql = "Update  order_master set IM_Cleared ='T' where IM_Id = " + objChallan.OrderId__IM_OrderId + " ";
                            MySqlCommand cmd5 = new MySqlCommand(sql, cn);
                            cmd5.ExecuteNonQuery();
                        }
                        else
                        {
                            sql = "Update  order_master set IM_Cleared ='F' where IM_Id = " + objChallan.OrderId__IM_OrderId + " ";
                            MySqlCommand cmd6 = new MySqlCommand(sql, cn);
                            cmd6.ExecuteNonQuery();
                        }
                    }
                }

                cn.Close();


                // The full recount runs only for an edit with DeleteFlag "T". Save_PurchaseChallan
                // sets the flag to "F" when the order has changed, so in that case this block is
                // skipped.
                if (DeleteFlag == "T" && objChallan.SaveFlag == "Edit")
                {
                    cn = objCmp.ConnectForReader(0);

                    sql = "";
                    sql = "Select * from  order_transaction where  IT_Id = " + objChallan.OrderId__IM_OrderId;
                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    MySqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        int challan = 0;
                        int invoice = 0;
                        int test = 0;
                        string manualcleared = "";
                        string it_clear = "F";
                        string it_manualClear = "";
                        Int64 ItemId = 0;

                        double qty = 0;
                        int sr = 0;
                        ItemId = Convert.ToInt64(dr["IT_ItemId"].ToString());
                        // The ordered quantity here is read from IT_Pcs. UpdateOrderClearEdit uses
                        // IT_Mtrs instead.
                        qty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                        sr = Convert.ToInt16(dr["IT_SrNo"].ToString());
                        manualcleared = dr["IT_ManualCleared"].ToString();
                        cn = objCmp.ConnectForReader(1);
                        // CROSS JOIN of five aggregate subqueries without GROUP BY returns exactly
                        // one row. That row holds the order quantity, counts of challan and
                        // invoice lines marked it_extra1 = 'T', the flag-0 challan quantity, and
                        // the flag-0 invoice quantity that has no challan and it_extra2 = 0.
                        sql = " select * from   (select sum(it_pcs) OrderQty  from order_transaction where it_Id = " + objChallan.OrderId__IM_OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + sr + ")OT  CROSS  JOIN   " +
                                    "   (select count(*)  Challan from purchasechallan_transaction where     IT_OrderId =  " + objChallan.OrderId__IM_OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + sr + " and it_extra1 = 'T')CT cross join    " +
                                    "(select count(*) Invoice from purchase_transaction where      IT_OrderId =  " + objChallan.OrderId__IM_OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + sr + " and it_extra1 = 'T')IT Cross Join   " +
                                    "(select sum(it_pcs) ChallanQty from purchasechallan_transaction where     IT_OrderId =  " + objChallan.OrderId__IM_OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + sr + " and  it_flag = 0 )CT1 cross join  " +
                                    "  (select  sum(it_pcs) InvoiceQty from purchase_transaction where      IT_OrderId =  " + objChallan.OrderId__IM_OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + sr + " and it_flag = 0  and it_extra2 = 0 and it_challanId = 0 )IT1   ";


                        MySqlCommand cmd1 = new MySqlCommand(sql, cn);

                        MySqlDataReader dr1 = cmd1.ExecuteReader();

                        while (dr1.Read())
                        {
                            double cQty = 0;
                            double iQty = 0;
                            double test1 = 0;
                            challan = int.Parse(dr1["Challan"].ToString());
                            invoice = int.Parse(dr1["Invoice"].ToString());
                            test = challan + invoice;
                            // SUM over no rows gives NULL, which renders as an empty string, so
                            // such a quantity stays 0.
                            if ((dr1["ChallanQty"].ToString() != "") && dr1["ChallanQty"] != null)
                            {
                                cQty = Convert.ToDouble(dr1["ChallanQty"].ToString());
                            }
                            if ((dr1["InvoiceQty"].ToString() != "") && dr1["InvoiceQty"] != null)
                            {
                                iQty = Convert.ToDouble(dr1["InvoiceQty"].ToString());
                            }
                            test1 = cQty + iQty;
                            // The order line counts as fulfilled when challan plus invoice pieces
                            // reach the ordered pieces. For example, an order of 10 with 6 on
                            // challans and 4 on invoices gives 10 <= 10, so the result is "T".
                            if (qty <= test1)
                            {
                                it_manualClear = "T";
                            }
                            else
                            {
                                it_manualClear = "F";
                            }
                            // it_clear starts as "F" and becomes "T" when at least one challan or
                            // invoice line carries it_extra1 = 'T'.
                            if (test > 0)
                            {
                                it_clear = "T";
                            }
                            cn = objCmp.ConnectForReader(2);
                            // IT_Cleared receives the quantity result (it_manualClear) and
                            // IT_ManualCleared receives the count result (it_clear).
                            sql = "Update  order_transaction set It_Cleared ='" + it_manualClear + "' , IT_manualCleared = '" + it_clear + "' where It_Id = " + objChallan.OrderId__IM_OrderId + " and it_srno = " + sr + " and it_itemId = " + ItemId + " ";
                            MySqlCommand cmd3 = new MySqlCommand(sql, cn);
                            cmd3.ExecuteNonQuery();

                            cn = objCmp.ConnectForReader(2);
                            // Recomputes the order header after every line, so the last pass
                            // reflects all the updated lines.
                            sql = "select count(*) from order_transaction where IT_Id= " + objChallan.OrderId__IM_OrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                            MySqlCommand commd3 = new MySqlCommand(sql, cn);
                            int kina = int.Parse(commd3.ExecuteScalar().ToString());
                            if (kina == 0)
                            {
                                sql = "Update  order_master set IM_Cleared ='T' where IM_Id = " + objChallan.OrderId__IM_OrderId + " ";
                                MySqlCommand cmd5 = new MySqlCommand(sql, cn);
                                cmd5.ExecuteNonQuery();
                            }
                            else
                            {
                                sql = "Update  order_master set IM_Cleared ='F' where IM_Id = " + objChallan.OrderId__IM_OrderId + " ";
                                MySqlCommand cmd6 = new MySqlCommand(sql, cn);
                                cmd6.ExecuteNonQuery();
                            }

                        }
                        dr1.Close();
                    }
                    dr.Close();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates every line of the given order from challan data alone, with no invoice
        /// rows, and then sets the order header's IM_Cleared. It returns 1 on success and 0 after a
        /// reported error.
        /// </summary>
        public int UpdateOrderClearEdit(long EditOrderId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string srt = "Select * from  order_transaction where  IT_Id = " + EditOrderId;
                MySqlCommand cmmd = new MySqlCommand(srt, cn);
                MySqlDataReader drr = cmmd.ExecuteReader();

                double qty1 = 0;
                int sr1 = 0;
                Int64 ItemId1 = 0;


                while (drr.Read())
                {
                    int challan1 = 0;
                    string manualcleared1 = "";
                    string it_clear1 = "F";
                    string it_manualClear1 = "";



                    ItemId1 = Convert.ToInt64(drr["IT_ItemId"].ToString());
                    qty1 = Convert.ToDouble(drr["IT_Mtrs"].ToString());
                    sr1 = Convert.ToInt16(drr["IT_SrNo"].ToString());
                    manualcleared1 = drr["IT_ManualCleared"].ToString();
                    cn = objCmp.ConnectForReader(1);
                   // Same single-row CROSS JOIN pattern as the Pcs version, but summing it_Mtrs.
                   // It counts only challan lines marked it_extra1 = 'T' and sums only flag-0
                   // challan meters.
                   string sql = " select * from   (select sum(it_Mtrs) OrderQty  from order_transaction where it_Id = " + EditOrderId + " and IT_ItemId = " + ItemId1 + "  and IT_SrNo = " + sr1 + ")OT  CROSS  JOIN   " +
                               "   (select count(*)  Challan from purchasechallan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId1 + "  and IT_SrNo = " + sr1 + " and it_extra1 = 'T')CT cross join     " +
                                 "(select sum(it_Mtrs) ChallanQty from purchasechallan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId1 + "  and IT_SrNo = " + sr1 + " and  it_flag = 0  )CT1";


                    MySqlCommand cmd1 = new MySqlCommand(sql, cn);

                    MySqlDataReader dr1 = cmd1.ExecuteReader();

                    while (dr1.Read())
                    {
                        double cQty1 = 0;
                        double iQty1 = 0;
                        double test11 = 0;
                        challan1 = int.Parse(dr1["Challan"].ToString());
                     
                        if ((dr1["ChallanQty"].ToString() != "") && dr1["ChallanQty"] != null)
                        {
                            cQty1 = Convert.ToDouble(dr1["ChallanQty"].ToString());
                        }
                       

                        // iQty1 stays 0, so only challan meters count. For example, 50 ordered
                        // against 30 on challans gives 50 <= 30 false, so IT_Cleared becomes 'F'.
                        test11 = cQty1 + iQty1;
                        if (qty1 <= test11)
                        {
                            it_manualClear1 = "T";
                        }
                        else
                        {
                            it_manualClear1 = "F";
                        }
                        // Any challan line marked it_extra1 = 'T' for this order line turns
                        // IT_ManualCleared to 'T', whatever the quantity test gives.
                        if (challan1 > 0)
                        {
                            it_clear1 = "T";
                        }
                        cn = objCmp.ConnectForReader(2);
                        // As in UpdatePurchaseOrderClear, the quantity result goes to It_Cleared
                        // and the count result goes to IT_manualCleared.
                        sql = "Update  order_transaction set It_Cleared ='" + it_manualClear1 + "' , IT_manualCleared = '" + it_clear1 + "' where It_Id = " + EditOrderId + " and it_srno = " + sr1 + " and it_itemId = " + ItemId1 + " ";
                        MySqlCommand cmd3 = new MySqlCommand(sql, cn);
                        cmd3.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader(2);
                        // The header becomes 'T' only when no line of the order is open on both
                        // flags. Otherwise it becomes 'F'.
                        sql = "select count(*) from order_transaction where IT_Id= " + EditOrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand commd3 = new MySqlCommand(sql, cn);
                        int kina = int.Parse(commd3.ExecuteScalar().ToString());
                        if (kina == 0)
                        {
                            sql = "Update  order_master set IM_Cleared ='T' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand cmd5 = new MySqlCommand(sql, cn);
                            cmd5.ExecuteNonQuery();
                        }
                        else
                        {
                            sql = "Update  order_master set IM_Cleared ='F' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand cmd6 = new MySqlCommand(sql, cn);
                            cmd6.ExecuteNonQuery();
                        }

                    }
                    dr1.Close();
                }
                drr.Close();
                // 1 signals that every order line was processed. The catch returns 0.
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion UPDATECLEAR
    }
}
