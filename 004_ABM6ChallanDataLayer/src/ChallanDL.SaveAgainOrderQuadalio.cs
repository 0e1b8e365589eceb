/*
 * Saves a challan header and its item rows, then recalculates how far the linked sales order is
 * cleared. Both save methods follow the same path: on "New" they assign record and id numbers and
 * insert the header and each item; on "Edit" they save the header, delete every stored item row
 * for the challan and insert the current rows again. A configuration flag decides whether stock
 * entries are rewritten to match. The clearing step compares ordered pieces with the challan
 * pieces per item and serial number, marks each order line and then the order header. The newer
 * save path also collects item rates and HSN ids and can push them into the item and rate-list
 * tables. The methods share the `cn` connection field and the `ChallanId` field. Errors are shown
 * in a message box and logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

using Weldano;


using System.Reflection;
using LorraTor;


namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        #region Save New ,Edit,Delete

        /// <summary>
        /// Returns the challan's `Id__IM_Id` on success and 0 when any exception reaches the catch
        /// block. `DeleteFLag` is a local copy that the edit branch may overwrite before it is
        /// passed to the clearing pass.
        /// </summary>
        public long SaveChallanAgianOrder_Quadalio(baseChallan ObjChallan, long OrderId, string DeleteFLag)
        {
            try
            {
                // Reused as a common holder so the same `ObjAmiDL.Save` call can store both the
                // header and each item row.
                LorraTor.AmiData ObjData = new AmiData();
                long result = 0;
                if (ObjChallan.SaveFlag == "New")
                {
                    ObjChallan.MacId__IM_MacId = oGlobal.MacId;
                    // `GetRecId` must run first because `GetId` takes the new record id to build
                    // the challan id, which is then copied to every item row below.
                    ObjChallan.RecordId__IM_RecId = GetRecId(ObjChallan.Type__IM_Type);
                    ChallanId = GetId(ObjChallan.Type__IM_Type, ObjChallan.RecordId__IM_RecId);
                    ObjChallan.Id__IM_Id = Convert.ToInt64(ChallanId);
                    // The amount in words is recomputed on every save, so edits to
                    // `BillAmt__IM_BillAmt` are reflected in the stored text.
                    ObjChallan.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");

                    ObjData = ObjChallan;
                    // `result` is overwritten by each later save and finally replaced by the
                    // challan id, so a save's return value never reaches the caller here.
                    result = ObjAmiDL.Save(ObjData);
                    // The cast throws `InvalidCastException` when the object is not a `Challan`;
                    // the catch block then turns that into a return value of 0.
                    ABM6_Challan.Defination.Challan ObjClaln = (ABM6_Challan.Defination.Challan)ObjChallan;
                    for (int i = 0; i < ObjClaln.ItemDetail.Count; i++)
                    {
                        //////////// item detail  ////////////////////////////////
                        ObjClaln.ItemDetail[i].Id__IT_Id = ChallanId;
                        // Every item is flagged "New" so `Save` inserts it under the header id set
                        // just above.
                        ObjClaln.ItemDetail[i].SaveFlag = "New";
                        ObjData = ObjClaln.ItemDetail[i];
                        result = ObjAmiDL.Save(ObjData);

                    }
                    // A missing `StockSaveFlag` key reads as "T", so stock entries are written
                    // unless the INI file sets the flag to another value.
                    string strSave = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");
                    if (strSave.ToString() == "T")
                    {
                        Save_ChallanToStockMaster(ref ObjChallan, "New");
                    }

                }
                else if (ObjChallan.SaveFlag == "Edit")
                {
                    ////////////    MASTER //////////////////////////////

                    ObjChallan.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt,"");
                    // On edit the existing `Id__IM_Id` is kept; no new record or id number is
                    // generated.
                    ObjData = ObjChallan;
                    result = ObjAmiDL.Save(ObjData);

                    // All stored item rows of this challan are deleted before the loop reinserts
                    // the current list, so removed lines disappear and no row is stored twice.
                    cn = objCmp.ConnectForReader(0);
                    string strSql = "Delete from challan_transaction where IT_Id=" + ObjChallan.Id__IM_Id;
                    MySqlCommand cmdd = new MySqlCommand(strSql, cn);
                    cmdd.ExecuteNonQuery();

                    //////////// item detail  ////////////////////////////////
                    ABM6_Challan.Defination.Challan ObjClaln = (ABM6_Challan.Defination.Challan)ObjChallan;
                    for (int i = 0; i < ObjClaln.ItemDetail.Count; i++)
                    {
                        ObjClaln.ItemDetail[i].Id__IT_Id = ObjChallan.Id__IM_Id;
                        ObjClaln.ItemDetail[i].SaveFlag = "New";
                        ObjData = ObjClaln.ItemDetail[i];
                        result = ObjAmiDL.Save(ObjData);

                    }
                    // When the `OrderId` argument differs from the challan's order, that order is
                    // handed to `UpdateOrderClearSalesOrderChangeForQuadalio`, and setting the
                    // flag to "F" skips the second, order-wide pass inside
                    // `UpdateOrderClearAgainChallan_Quadalio`.
                    if (ObjChallan.OrderId__IM_OrderId != OrderId)
                    {
                        DeleteFLag = "F";
                        UpdateOrderClearSalesOrderChangeForQuadalio(OrderId);

                    }
                    string strSave = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");
                    if (strSave.ToString() == "T")
                    {
                        // Stock rows of type "C" for this challan are deleted first, so saving
                        // them again as "New" does not leave duplicates.
                        Delete_Fromstock_master(Convert.ToInt64(ObjChallan.Id__IM_Id), "C");
                        Save_ChallanToStockMaster(ref ObjChallan, "New");
                    }

                }

                // Runs for both branches, and also when `SaveFlag` is neither value; its own
                // errors are caught inside it, so this method still returns the id.
                UpdateOrderClearAgainChallan_Quadalio(ObjChallan, DeleteFLag);
                result = ObjChallan.Id__IM_Id;
                return result;
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
    
        #region Update Order Clear MI
        /// <summary>
        /// Marks order lines as cleared or open from the challan quantities. A first pass runs for
        /// each challan item whose `Flag__IT_Flag` is 0, and a second pass runs over every line of
        /// the order only on an edit with `DeleteFlag` "T".
        /// </summary>
        public void UpdateOrderClearAgainChallan_Quadalio(baseChallan objChallan, string DeleteFlag)
        {
            try
            {
                string sql = "";
                ABM6_Challan.Defination.Challan objChln = (ABM6_Challan.Defination.Challan)objChallan;
                // `cn` is a class field; each `ConnectForReader` call below replaces it, and the
                // index argument selects which connection is returned.
                cn = objCmp.ConnectForReader(0);
                for (int i = 0; i < objChln.ItemDetail.Count; i++)
                {
                    string strSrno = objChln.ItemDetail[i].SrNo__IT_SrNo.ToString();
                    string strChalanId = objChln.ItemDetail[i].Id__IT_Id.ToString();
                    string strItemId = objChln.ItemDetail[i].ItemId__IT_ItemId.ToString();
                    string strOrderId = objChln.ItemDetail[i].OrderId__IT_OrderId.ToString();
                    string strCleared = objChln.ItemDetail[i].Cleard;
                    string strManualCleared = objChln.ItemDetail[i].ManualCleared;
                    int ychallan = 0;
                    int cnCount = 0;
                    int flag = objChln.ItemDetail[i].Flag__IT_Flag;
                    // Only items with flag 0 take part; other items leave the order untouched.
                    if (flag == 0)
                    {


                        // Counts challan rows for the same order, item and serial number whose
                        // `it_extra1` is 'T'.
                        sql = " SELECT count(*) challan from challan_transaction where  it_extra1= 'T'" +
                            "    and it_orderId = " + strOrderId + " and it_flag = 0 and " +
                            "     IT_ItemId = " + strItemId + " and IT_SRNo = " + strSrno + " ";
                        MySqlCommand cmdCh = new MySqlCommand(sql, cn);
                        MySqlDataReader drCh = cmdCh.ExecuteReader();
                        while (drCh.Read())
                        {
                            ychallan = int.Parse(drCh["challan"].ToString());
                            cnCount = ychallan;
                        }

                        // Any such row makes the line manually cleared; otherwise the value read
                        // from the item is kept.
                        if (cnCount > 0)
                        {
                            strManualCleared = "T";
                        }

                        cn = objCmp.ConnectForReader(1);
                        // Reads the matching order line to get the ordered pieces in `IT_Pcs`.
                        sql = @"Select * from  order_transaction where IT_Id = " + strOrderId +
                                  "  and  IT_ItemId = " + strItemId + " and It_Srno = " + strSrno + "";
                        MySqlCommand cmdorder = new MySqlCommand(sql, cn);
                        MySqlDataReader drorder = cmdorder.ExecuteReader();
                        double dOPcs = 0;
                        while (drorder.Read())
                        {
                            dOPcs = Convert.ToDouble(drorder["IT_Pcs"].ToString());

                            cn = objCmp.ConnectForReader(2);
                            double dOPCh = 0;
                            // Sums flag-0 pieces over all challans raised against this order for
                            // the same item and serial number, not only the current challan.
                            sql = @"select sum(IT_Pcs)Qty from challan_transaction where IT_Id in " +
                                " (select IM_Id from challan_master where IM_OrderId = " + strOrderId +
                                " ) and IT_ItemId = " + strItemId + " and It_Srno = " + strSrno + " AND IT_FLAG =0 ";
                            MySqlCommand cmcountch = new MySqlCommand(sql, cn);
                            MySqlDataReader drChallan = cmcountch.ExecuteReader();
                            if (drChallan.HasRows == true)
                            {
                                strCleared = "";
                                drChallan.Read();
                                // SUM over no rows yields NULL, which prints as an empty string,
                                // so `dOPCh` stays 0 and the line stays open.
                                if (drChallan["Qty"].ToString() != "" && drChallan["Qty"] != null)
                                {
                                    dOPCh = Convert.ToDouble(drChallan["Qty"].ToString());

                                }
                            }
                            drChallan.Close();
                            cn = objCmp.ConnectForReader(0);
                            // Example: ordered 10 and delivered 10 gives `IT_Cleared` 'T'; ordered
                            // 10 and delivered 6 gives 'F'.
                            if (dOPcs <= dOPCh)
                            {
                                // The order line's `IT_OrderId` column receives the challan id,
                                // while `@ManualCleared` carries the value worked out above.
                                sql = @"Update order_transaction set IT_ManualCleared = @ManualCleared, IT_Cleared ='T',"
                                      + "IT_OrderId = " + strChalanId + " where IT_Id = " + strOrderId
                                      + " and IT_ItemId = " + strItemId + " and IT_Srno = " + strSrno + "  ";
                                MySqlCommand cmdOrderT = new MySqlCommand(sql, cn);
                                cmdOrderT.Parameters.AddWithValue("@ManualCleared", strManualCleared);
                                cmdOrderT.ExecuteNonQuery();
                                dOPCh = 0;
                            }
                            else
                            {
                                cn = objCmp.ConnectForReader(0);
                                sql = @"Update order_transaction set IT_ManualCleared = @ManualCleared, IT_Cleared ='F',"
                                     + "IT_OrderId = " + strChalanId + " where IT_Id = " + strOrderId
                                     + " and IT_ItemId = " + strItemId + " and IT_Srno = " + strSrno + " ";
                                MySqlCommand cmdOrderT = new MySqlCommand(sql, cn);
                                cmdOrderT.Parameters.AddWithValue("@ManualCleared", strManualCleared);
                                cmdOrderT.ExecuteNonQuery();
                            }
                        }

                        cn = objCmp.ConnectForReader(2);
                        // Counts the lines still open, meaning neither cleared nor manually
                        // cleared; a line with NULL in either column is not counted because a
                        // comparison with NULL is never true. It uses the header's order id, while
                        // the line queries above use the item's own order id.
                        sql = @"select count(*) from order_transaction where IT_Id= " + objChallan.OrderId__IM_OrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmm = new MySqlCommand(sql, cn);
                        int cou = int.Parse(cmm.ExecuteScalar().ToString());
                        // Example: an order with 3 lines all marked 'T' gives a count of 0, so the
                        // order header is set to 'T'; one open line keeps it at 'F'.
                        if (cou == 0)
                        {
                             sql = "Update  order_master set IM_Cleared ='T' where IM_Id = " + objChallan.OrderId__IM_OrderId + " ";
                            MySqlCommand cmmOrder = new MySqlCommand(sql, cn);
                            cmmOrder.ExecuteNonQuery();
                        }
                        else
                        {
                             sql = "Update  order_master set IM_Cleared ='F' where IM_Id = " + objChallan.OrderId__IM_OrderId + " ";
                            MySqlCommand cmmOrder = new MySqlCommand(sql, cn);
                            cmmOrder.ExecuteNonQuery();
                        }

                    }
                }
                // Only the connection currently held in `cn` is closed.
                cn.Close();

                // The second pass rebuilds both flags for every line of the order, including lines
                // this challan does not contain.
                if ((DeleteFlag == "T") && (objChallan.SaveFlag == "Edit"))
                {
                    cn = objCmp.ConnectForReader(0);
                    sql = "";
                    sql = "Select * from  order_transaction where  IT_Id = " + objChallan.OrderId__IM_OrderId;
                    MySqlCommand cmdorder1 = new MySqlCommand(sql, cn);
                    MySqlDataReader drorder1 = cmdorder1.ExecuteReader();
                    double dOPcs1 = 0;
                    int srno = 0;
                    long ID =0;
                    while (drorder1.Read())
                    {
                        int count = 0;
                        int cncount = 0;
                        string ManualCleared = "";

                        string cleard = "F";
                        string cleard1 = "";

                        ID = Convert.ToInt64(drorder1["IT_ItemId"].ToString());
                        dOPcs1 = Convert.ToDouble(drorder1["IT_Pcs"].ToString());
                        srno = Convert.ToInt16(drorder1["IT_SrNo"].ToString());
                        ManualCleared = drorder1["IT_ManualCleared"].ToString();
                        cn = objCmp.ConnectForReader(1);

                        // Each subquery returns exactly one aggregate row, so the cross join
                        // yields a single row with ordered quantity, count of `it_extra1` challans
                        // and delivered quantity.
                        sql = " select * from   (select sum(it_pcs) OrderQty  from order_transaction where it_Id = " + objChallan.OrderId__IM_OrderId +
                                          " and IT_ItemId = " + ID + "  and IT_SrNo = " + srno +
                                          ")OT  CROSS  JOIN   (select count(*)  Challan from challan_transaction where     " +
                                          "IT_OrderId =  " + objChallan.OrderId__IM_OrderId + " and IT_ItemId = " + ID + "  and IT_SrNo = " +
                                          srno + " and it_extra1 = 'T')CT cross join     " +
                                          "(select sum(it_pcs) ChallanQty from challan_transaction where     IT_OrderId =  "
                                          + objChallan.OrderId__IM_OrderId + " and IT_ItemId = " + ID +
                                          "  and IT_SrNo = " + srno + " and  it_flag = 0 )CT1    ";

                        MySqlCommand cmd = new MySqlCommand(sql, cn);
                        MySqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            double dOPchnow = 0;
                            double dOPch = 0;
                            double dOPchpre = 0;
                            count = int.Parse(dr["Challan"].ToString());
                            cncount = count + cncount;
                            // When no flag-0 challan rows exist, `ChallanQty` is NULL and the
                            // delivered quantity stays 0.
                            if (dr["ChallanQty"].ToString() != "" && dr["ChallanQty"] != null)
                            {
                                dOPchnow = Convert.ToDouble(dr["ChallanQty"].ToString());
                            }
                            dOPchpre = dOPchnow + dOPch;
                            // Example: ordered 8, delivered 8 gives "T"; delivered 5 gives "F".
                            if (dOPcs1 <= dOPchpre)
                            {
                                cleard1 = "T";
                            }
                            else
                            {
                                cleard1 = "F";
                            }
                            // Any challan row with `it_extra1` 'T' marks the line as manually
                            // cleared; otherwise it is written as "F".
                            if (cncount > 0)
                            {
                                cleard = "T";
                            }
                            

                        }

                        cn = objCmp.ConnectForReader(2);
                        // Both flags are written together, so a manual clear recorded earlier is
                        // overwritten by the value computed here.
                        sql = @"Update  order_transaction set It_Cleared ='" + cleard1 + "' , IT_manualCleared = '"+cleard+"' where It_Id = "
                                    + objChallan.OrderId__IM_OrderId + " and it_srno = " + srno + " and it_itemId = " + ID + " ";
                        MySqlCommand cmOrder = new MySqlCommand(sql, cn);
                        cmOrder.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader(2);
                        // The order header is re-evaluated after each line, so its final state
                        // reflects the last line processed.
                        sql = @"select count(*) from order_transaction where IT_Id= " + objChallan.OrderId__IM_OrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmm = new MySqlCommand(sql, cn);
                        int cou = int.Parse(cmm.ExecuteScalar().ToString());
                        if (cou == 0)
                        {
                            sql = "Update  order_master set IM_Cleared ='T' where IM_Id = " + objChallan.OrderId__IM_OrderId + " ";
                            MySqlCommand cmmOrder = new MySqlCommand(sql, cn);
                            cmmOrder.ExecuteNonQuery();
                        }
                        else
                        {
                            sql = "Update  order_master set IM_Cleared ='F' where IM_Id = " + objChallan.OrderId__IM_OrderId + " ";
                            MySqlCommand cmmOrder = new MySqlCommand(sql, cn);
                            cmmOrder.ExecuteNonQuery();
                        }
                    }

                }
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #endregion
        #region quadalio Create New METHOD 13th feb 2018
        /// <summary>
        /// Newer save path without a delete flag. It inserts or rewrites the challan like the older
        /// method, but only touches items when the header save returns 1. It then applies optional
        /// item and customer rate updates and always runs `UpdateOrderClear_Quadalio` for the
        /// challan's order. It returns the challan id, or 0 on an exception.
        /// </summary>
        public long SaveChallanAgianOrder_QuadalioNew(baseChallan ObjChallan, long OrderId)
        {
            try
            {
                LorraTor.AmiData ObjData = new AmiData();
                // Collects item id, challan rate and HSN id per line for the rate updates after
                // the save; it stays empty when the header save does not return 1.
                List<ABM6_Item.Item> ObjItem = new List<ABM6_Item.Item>();
                long result = 0;
                if (ObjChallan.SaveFlag == "New")
                {
                    ObjChallan.MacId__IM_MacId = oGlobal.MacId;
                    ObjChallan.RecordId__IM_RecId = GetRecId(ObjChallan.Type__IM_Type);
                    ChallanId = GetId(ObjChallan.Type__IM_Type, ObjChallan.RecordId__IM_RecId);
                    ObjChallan.Id__IM_Id = Convert.ToInt64(ChallanId);
                    ObjChallan.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    ObjData = ObjChallan;
                    result = ObjAmiDL.Save(ObjData);
                    // When the header save returns anything but 1, no items or stock rows are
                    // written, yet the rate and clearing steps below still run and the id is
                    // returned.
                    if (result == 1)
                    {
                        ABM6_Challan.Defination.Challan ObjClaln = (ABM6_Challan.Defination.Challan)ObjChallan;
                        for (int i = 0; i < ObjClaln.ItemDetail.Count; i++)
                        {
                            //////////// item detail  ////////////////////////////////
                            ObjClaln.ItemDetail[i].Id__IT_Id = ChallanId;
                            ObjClaln.ItemDetail[i].SaveFlag = "New";
                            ObjData = ObjClaln.ItemDetail[i];
                            result = ObjAmiDL.Save(ObjData);

                            // Only the id, sale rate and HSN id are filled; the rate methods read
                            // no other field.
                            ABM6_Item.Item ObjItmit = new ABM6_Item.Item();
                            ObjItmit.Id__IM_ItemId = Convert.ToInt64(ObjClaln.ItemDetail[i].ItemId__IT_ItemId);
                            ObjItmit.SaleRate1__IM_SRate1 = ObjClaln.ItemDetail[i].Rate__IT_Rate;
                            ObjItmit.HSNId__IM_HSNId = ObjClaln.ItemDetail[i].HSNId__IT_HSNId;
                            ObjItem.Add(ObjItmit);

                        }
                        string strSave = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");
                        if (strSave.ToString() == "T")
                        {
                            Save_ChallanToStockMaster(ref ObjChallan, "New");
                        }

                    }
                }
                else if (ObjChallan.SaveFlag == "Edit")
                {
                    ////////////    MASTER //////////////////////////////

                    ObjChallan.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjChallan.BillAmt__IM_BillAmt, "");
                    ObjData = ObjChallan;
                    result = ObjAmiDL.Save(ObjData);

                    // The delete and reinsert of items only happens after the header save
                    // succeeds, so a failed header save leaves the stored items intact.
                    if (result == 1)
                    {

                        cn = objCmp.ConnectForReader(0);
                        string strSql = "Delete from challan_transaction where IT_Id=" + ObjChallan.Id__IM_Id;
                        MySqlCommand cmdd = new MySqlCommand(strSql, cn);
                        cmdd.ExecuteNonQuery();

                        //////////// item detail  ////////////////////////////////
                        ABM6_Challan.Defination.Challan ObjClaln = (ABM6_Challan.Defination.Challan)ObjChallan;
                        for (int i = 0; i < ObjClaln.ItemDetail.Count; i++)
                        {
                            ObjClaln.ItemDetail[i].Id__IT_Id = ObjChallan.Id__IM_Id;
                            ObjClaln.ItemDetail[i].SaveFlag = "New";
                            ObjData = ObjClaln.ItemDetail[i];
                            result = ObjAmiDL.Save(ObjData);

                            ABM6_Item.Item ObjItmit = new ABM6_Item.Item();
                            ObjItmit.Id__IM_ItemId = Convert.ToInt64(ObjClaln.ItemDetail[i].ItemId__IT_ItemId);
                            ObjItmit.SaleRate1__IM_SRate1 = ObjClaln.ItemDetail[i].Rate__IT_Rate;
                            ObjItmit.HSNId__IM_HSNId = ObjClaln.ItemDetail[i].HSNId__IT_HSNId;
                            ObjItem.Add(ObjItmit);

                        }
                        // A changed order triggers a clearing run for the `OrderId` argument
                        // before the final run for the challan's current order.
                        if (OrderId != ObjChallan.OrderId__IM_OrderId)
                        {
                            UpdateOrderClear_Quadalio(OrderId, ObjChallan.Id__IM_Id, ObjChallan.SaveFlag);

                        }
                        string strSave = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");
                        if (strSave.ToString() == "T")
                        {
                            Delete_Fromstock_master(Convert.ToInt64(ObjChallan.Id__IM_Id), "C");
                            Save_ChallanToStockMaster(ref ObjChallan, "New");
                        }
                    }
                }
                string strUpdateHSNCode = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "UpdateItemRate", "F");
                string strUpdateRate = "F";
                // `strUpdateRate` is fixed at "F", so only the `UpdateItemRate` INI value decides
                // whether the call runs; that value is passed third, where the called method reads
                // it as its rate flag.
                if (strUpdateHSNCode == "T" || strUpdateRate == "T")
                {
                    Update_Item_Rate_HSNCode(ref ObjItem, strUpdateRate, strUpdateHSNCode);
                }

                string strUpdateCItemRate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "UpdateCItemRate", "T");
                // A missing `UpdateCItemRate` key reads as "T", so customer-wise rates are updated
                // by default.
                if (strUpdateCItemRate == "T")
                {
                    Update_CustomerWise_Item_Rate(ref ObjItem, ObjChallan);
                }
                // Runs for new, edited and unrecognised save flags alike.
                UpdateOrderClear_Quadalio(ObjChallan.OrderId__IM_OrderId, ObjChallan.Id__IM_Id, ObjChallan.SaveFlag);

                result = ObjChallan.Id__IM_Id;
                return result;
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
        #endregion
        #region Challan Rate
        /// <summary>
        /// For each collected item, rewrites the HSN id and/or the first sale rate in the items
        /// table. A value is written only when its flag is "T" and the value is above zero, so
        /// blank or zero rates never overwrite stored ones.
        /// </summary>
        public void Update_Item_Rate_HSNCode(ref List<ABM6_Item.Item> ObjItem, string strHSNCode, string strRate)
        {
            try
            {
                
                for (int i = 0; i < ObjItem.Count; i++)
                {
                    string sql = "";
                    // An HSN id of 0 or less is skipped even when the HSN flag is set.
                    if (strHSNCode == "T" && ObjItem[i].HSNId__IM_HSNId > 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        sql = " UPdate items Set IM_HSNId = " + ObjItem[i].HSNId__IM_HSNId;
                        sql = sql + "  where IM_ItemId=" + ObjItem[i].Id__IM_ItemId;
                        MySqlCommand Cmmd = new MySqlCommand(sql, cn);
                        Cmmd.ExecuteNonQuery();
                    }
                    // Rates of 0 or less are skipped; a rate of 12.5 would be written as
                    // `IM_SRate1=12.5`.
                    if (strRate == "T" && ObjItem[i].SaleRate1__IM_SRate1 > 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        sql = " UPdate items Set IM_SRate1=" + ObjItem[i].SaleRate1__IM_SRate1;
                        sql = sql + "  where IM_ItemId=" + ObjItem[i].Id__IM_ItemId;
                        MySqlCommand Cmmd = new MySqlCommand(sql, cn);
                        Cmmd.ExecuteNonQuery();
                    }



                }
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region Update Item Rate Base on Customer Selected
        /// <summary>
        /// Stores each item's challan rate in `rate_list` under the key chosen by the
        /// `ItemRateType` setting. It updates an existing row or inserts a new one.
        /// </summary>
        public void Update_CustomerWise_Item_Rate(ref List<ABM6_Item.Item> ObjItem, baseChallan ObjInvoice)
        {
            try
            {

                long CustomerId = 0;
                // The setting is read from the sales invoice section, so challans follow the same
                // rate basis as invoices; a missing key reads as "1".
                string strCheckRateType = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                //Customer = 2 ,Company Wise = 1 , Agent = 4 , RateListId= 5
                if (strCheckRateType == "1")
                {
                    // Company-wide rates ("1") need no rate-list row, so nothing is written.
                    return;
                }
                else if (strCheckRateType == "2")
                {
                    CustomerId = ObjInvoice.CustomerId__IM_CustId;
                }

                else if (strCheckRateType == "4")
                {
                    CustomerId = ObjInvoice.AgentId__IM_AgentId;
                }
                else if (strCheckRateType == "5")
                {
                    CustomerId = ObjInvoice.RateListId__IM_RateListId;
                }

                // Values other than 2, 4 or 5, or a zero or negative id, leave `CustomerId` at 0,
                // so no rows are written.
                if (CustomerId > 0)
                {
                    for (int i = 0; i < ObjItem.Count; i++)
                    {
                        // Items with no positive rate are skipped, so zero rates never replace
                        // stored ones.
                        if (ObjItem[i].SaleRate1__IM_SRate1 > 0)
                        {

                            cn = objCmp.ConnectForReader(0);
                            // Checks for an existing row for this key and item; the same
                            // `R_CustId` column holds a customer, agent or rate-list id depending
                            // on the setting.
                            string sql = "select count(*) from rate_list where R_CustId = " + CustomerId + " and R_ItemId = " + ObjItem[i].Id__IM_ItemId;
                            MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                            int count1 = int.Parse(cmd1.ExecuteScalar().ToString());
                            if (count1 > 0)
                            {
                                // An existing row gets the new rate; example: key 15, item 42,
                                // rate 90 updates that pair's `R_Rate` to 90.
                                MySqlCommand Cmmd = new MySqlCommand("UPdate rate_list Set R_Rate=" + ObjItem[i].SaleRate1__IM_SRate1 + " where R_ItemId=" + ObjItem[i].Id__IM_ItemId + " and R_CustId = " + CustomerId, cn);

                                Cmmd.ExecuteNonQuery();
                            }
                            else
                            {
                                // With no existing row, a new rate-list entry is saved through
                                // `ObjRateListDL`; its return value is not used.
                                var rateList = new ABM6_Item.RateList();
                                rateList.CustId__R_CustId = CustomerId;
                                rateList.ItemId__R_ItemId = ObjItem[i].Id__IM_ItemId;
                                rateList.Rate__R_Rate = ObjItem[i].SaleRate1__IM_SRate1;
                                rateList.SaveFlag = "New";
                                Int32 Cmmd = ObjRateListDL.Save(rateList);
                            }
                        }

                    }
                }
            }
            catch (Exception EX)
            {
                // Errors stop the loop at the failing item; earlier items keep their written
                // rates, and the caller continues as if the call had finished.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion

      
   }
}
