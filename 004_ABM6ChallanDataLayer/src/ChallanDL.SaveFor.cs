  /*
   * Saves a challan header and its item lines in one of three variants (Soltemex, MILEVIA,
   * TALMERA), keeps the stock table in step when an INI flag allows it, and updates the cleared
   * state of the linked sales orders. Each variant takes the same path: a "New" challan gets a
   * record id and an id before anything is written, while an "Edit" challan first reopens the
   * order lines its old items had cleared, deletes those items and writes the current ones again
   * as new rows. The variants share the class fields cn, ChallanId, ObjAmiDL, objCmp, oGlobal and
   * LogMessage, so ChallanId and cn change as a side effect of every call. Any exception is shown
   * in a message box, written to the exception log and turned into a return value of 0.
   */
  using System;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using Weldano;


namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        #region SaveFor_Soltemex
        /// <summary>
        /// Returns the challan's Id__IM_Id on success and 0 when any step throws. A SaveFlag other
        /// than "New" or "Edit" writes no rows but still runs the order-clearing call at the end.
        /// </summary>
        public long SaveFor_Soltemex(ABM6_Challan.baseChallan Objchallan, long OrderId, string DeleteFLag)
        {
            try
            {
                // oAmiData is the base-typed variable handed to ObjAmiDL.Save; the header and then
                // each item are assigned to it in turn.
                LorraTor.AmiData oAmiData = new AmiData();
                long Id = 0;
                Defination.Challan oChallan;
                // On a new challan the id must exist before the header is saved, because the
                // header row and every item row carry it.
                if (Objchallan.SaveFlag == "New")
                {
                    Objchallan.MacId__IM_MacId = oGlobal.MacId;
                    // The record id comes from the challan type, and the id is derived from that
                    // type and record id, so the order of these two calls matters.
                    Objchallan.RecordId__IM_RecId = GetRecId(Objchallan.Type__IM_Type);
                    // ChallanId is a class field, not a local; the item loop below reads it, so it
                    // must hold this challan's id until the loop ends.
                    ChallanId = GetId(Objchallan.Type__IM_Type, Objchallan.RecordId__IM_RecId);
                    Objchallan.Id__IM_Id = Convert.ToInt64(ChallanId);
                    // The amount in words is rebuilt from BillAmt on every save, so it always
                    // matches the amount being written.
                    Objchallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(Objchallan.BillAmt__IM_BillAmt, "");
                    oAmiData = Objchallan;
                    Id = ObjAmiDL.Save(oAmiData);
                    // Objchallan must really be a Defination.Challan; any other baseChallan makes
                    // the cast throw, and the method returns 0 after the header is already saved.
                    oChallan = (Defination.Challan)Objchallan;
                    // With zero items only the header is written.
                    for (int i = 0; i < oChallan.ItemDetail.Count; i++)
                    {
                        oChallan.ItemDetail[i].Id__IT_Id = ChallanId;
                        oChallan.ItemDetail[i].SaveFlag = "New";
                        oAmiData = oChallan.ItemDetail[i];
                        Id = ObjAmiDL.Save(oAmiData);
                    }
                    // The stock write runs only when the INI value equals exactly "T"; "t" or "Y"
                    // turn it off.
                    string confirm = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "GetPassNew", "StockSaveFlag", "T");
                    if (confirm.ToString() == "T")
                    {
                        Save_ChallanToStockMaster_Lornelio(ref Objchallan, "New");
                    }
                }
                else if (Objchallan.SaveFlag == "Edit")
                {

                    // An edited challan keeps its existing Id and record id; only the header
                    // fields and the amount in words are saved again.
                    Objchallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(Objchallan.BillAmt__IM_BillAmt, "");
                    oAmiData = Objchallan;
                    Id = ObjAmiDL.Save(oAmiData);


                    cn = objCmp.ConnectForReader(0);
                    // These hold the order id, order item id, serial number and the IT_Extra1
                    // value of the challan row being read.
                    long oId = 0; long OIID = 0; int Srno = 0; string Cleared = ""; 
                    MySqlDataReader chl;
                    //  reopen the order lines cleared by this challan
                    string qry = "select * from challan_transaction where IT_Id =  @ItId  and it_flag = 0 ";
                    // Only challan rows with it_flag = 0 are read, so those are the only ones
                    // whose order lines get reopened.
                    MySqlCommand cmd = new MySqlCommand(qry, cn);
                    cmd.Parameters.AddWithValue("@ItId", Objchallan.Id__IM_Id);
                    chl = cmd.ExecuteReader();
                    while (chl.Read())
                    {
                        // An empty or non-numeric column value makes the parse throw, which ends
                        // the save at this point with a return of 0.
                        oId = Convert.ToInt64(chl["IT_orderId"].ToString());
                        OIID = Convert.ToInt64(chl["IT_ItemId"].ToString());
                        Srno = int.Parse(chl["IT_SrNo"].ToString());
                        Cleared = chl["IT_Extra1"].ToString();
                        string strqry = "";
                        // The updates run on the connection returned by ConnectForReader(1), while
                        // the reader keeps using the command built on the earlier connection.
                        cn = objCmp.ConnectForReader(1);

                        // When IT_Extra1 is "T", Cleared becomes "F", so IT_Manualcleared is also
                        // set to 'F'. With any other value, only it_cleared is reset and the
                        // @Cleared parameter is not used by the SQL.
                        if (Cleared == "T")
                        {
                            Cleared = "F";
                            strqry = "update order_transaction set it_cleared = 'F' , IT_Manualcleared = @Cleared where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                            // The order header is reopened once for each challan row, so an order
                            // linked by three rows gets the same update three times.
                            strqry = strqry + " update order_master set im_cleared = 'F' where IM_Id = @OrderId  ";
                        }
                        else
                        {
                            strqry = "update order_transaction set it_cleared = 'F'  where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                            strqry = strqry + " update order_master set im_cleared = 'F' where IM_Id = @OrderId  ";
                        }
                        
                        MySqlCommand objCmd = new MySqlCommand(strqry, cn);
                        // @Cleared is added in both branches; the second query text simply
                        // contains no placeholder for it.
                        objCmd.Parameters.AddWithValue("@Cleared", Cleared);
                        objCmd.Parameters.AddWithValue("@OrderId", oId);
                        objCmd.Parameters.AddWithValue("@ItemId", OIID);
                        objCmd.Parameters.AddWithValue("@SrNo", Srno);
                        objCmd.ExecuteNonQuery();
                    }

                    string quer = "";
                    cn = objCmp.ConnectForReader(1);
                    // The delete must come after the reopen loop, because that loop reads these
                    // same rows. It removes every row of the challan, whatever its it_flag.
                    quer = "Delete from challan_transaction where IT_Id=@ItId";
                    MySqlCommand chldelcmdd = new MySqlCommand(quer, cn);
                    chldelcmdd.Parameters.AddWithValue("@ItId", Objchallan.Id__IM_Id);
                    chldelcmdd.ExecuteNonQuery();

                    oChallan = (Defination.Challan)Objchallan;
                    // All items are inserted as "New" rows under the existing challan id, since
                    // the old rows were deleted just above.
                    for (int i = 0; i < oChallan.ItemDetail.Count; i++)
                    {
                        oChallan.ItemDetail[i].Id__IT_Id = Objchallan.Id__IM_Id;
                        oChallan.ItemDetail[i].SaveFlag = "New";
                        oAmiData = oChallan.ItemDetail[i];
                        Id = ObjAmiDL.Save(oAmiData);
                    }

                    string confirm = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "GetPassNew", "StockSaveFlag", "T");
                    if (confirm.ToString() == "T")
                    {
                        // The stock rows of this challan under type "C" are removed before they
                        // are written again as "New", so an edit does not add a second set.
                        Delete_Fromstock_master(Objchallan.Id__IM_Id, "C");
                        Save_ChallanToStockMaster_Lornelio(ref Objchallan, "New");
                    }
                    // Example: a challan moved from order 10 to order 12 arrives with OrderId 10
                    // and IM_OrderId 12, so order 10 is recalculated here and the final call gets
                    // "F".
                    if (Objchallan.OrderId__IM_OrderId != OrderId)
                    {
                        DeleteFLag = "F";
                        UpdateOrderClearSalesOrderChange(OrderId);
                    }
                }
                // The challan id is returned whichever branch ran, including when neither did.
                Id = Objchallan.Id__IM_Id;
                // This runs after both branches, so the order-clearing update follows every
                // successful save.
                UpdateOrderClearForLornelio(Objchallan, DeleteFLag);
                return Id;
            }
            catch (Exception Ex)
            {
                // The message gives the class name, the method name, the exception text and its
                // source, separated by "~" and ":".
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers can tell a failure only by the 0; rows written before the exception stay
                // in the database.
                return 0;
            }
        } 
        #endregion

        #region SaveFor_MILEVIA

        /// <summary>
        /// Works the same way as SaveFor_Soltemex, except that stock is written with
        /// Save_ChallanToStockMaster_MILEVIA. Order clearing still goes through the Lornelio and
        /// SalesOrderChange routines.
        /// </summary>
        public long SaveFor_MILEVIA(ABM6_Challan.baseChallan Objchallan, long OrderId, string DeleteFLag)
        {
            try
            {
                // This method takes the same steps and state changes as SaveFor_Soltemex; only the
                // stock routine differs.
                LorraTor.AmiData oAmiData = new AmiData();
                long Id = 0;
                Defination.Challan oChallan;
                // A new challan gets its record id and id before the header and items are saved,
                // and ChallanId is shared with the item loop.
                if (Objchallan.SaveFlag == "New")
                {
                    Objchallan.MacId__IM_MacId = oGlobal.MacId;
                    Objchallan.RecordId__IM_RecId = GetRecId(Objchallan.Type__IM_Type);
                    ChallanId = GetId(Objchallan.Type__IM_Type, Objchallan.RecordId__IM_RecId);
                    Objchallan.Id__IM_Id = Convert.ToInt64(ChallanId);
                    Objchallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(Objchallan.BillAmt__IM_BillAmt, "");
                    oAmiData = Objchallan;
                    Id = ObjAmiDL.Save(oAmiData);
                    oChallan = (Defination.Challan)Objchallan;
                    for (int i = 0; i < oChallan.ItemDetail.Count; i++)
                    {
                        oChallan.ItemDetail[i].Id__IT_Id = ChallanId;
                        oChallan.ItemDetail[i].SaveFlag = "New";
                        oAmiData = oChallan.ItemDetail[i];
                        Id = ObjAmiDL.Save(oAmiData);
                    }
                    string confirm = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "GetPassNew", "StockSaveFlag", "T");
                    if (confirm.ToString() == "T")
                    {
                        // The MILEVIA stock routine receives the challan by ref and in "New" mode.
                        Save_ChallanToStockMaster_MILEVIA(ref Objchallan, "New");
                    }
                }
                else if (Objchallan.SaveFlag == "Edit")
                {

                    Objchallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(Objchallan.BillAmt__IM_BillAmt, "");
                    oAmiData = Objchallan;
                    Id = ObjAmiDL.Save(oAmiData);


                    // The edit path first reopens the order lines found in the old challan rows
                    // with it_flag = 0.
                    cn = objCmp.ConnectForReader(0);
                    long oId = 0; long OIID = 0; int Srno = 0; string Cleared = "";
                    MySqlDataReader chl;
                    //  reopen the order lines cleared by this challan
                    string qry = "select * from challan_transaction where IT_Id =  @ItId  and it_flag = 0 ";
                    MySqlCommand cmd = new MySqlCommand(qry, cn);
                    cmd.Parameters.AddWithValue("@ItId", Objchallan.Id__IM_Id);
                    chl = cmd.ExecuteReader();
                    while (chl.Read())
                    {
                        oId = Convert.ToInt64(chl["IT_orderId"].ToString());
                        OIID = Convert.ToInt64(chl["IT_ItemId"].ToString());
                        Srno = int.Parse(chl["IT_SrNo"].ToString());
                        Cleared = chl["IT_Extra1"].ToString();
                        string strqry = "";
                        // As in the Soltemex variant, the updates run on the ConnectForReader(1)
                        // connection rather than on the reader's.
                        cn = objCmp.ConnectForReader(1);

                        // "T" in IT_Extra1 also resets IT_Manualcleared to 'F'; any other value
                        // leaves it untouched.
                        if (Cleared == "T")
                        {
                            Cleared = "F";
                            strqry = "update order_transaction set it_cleared = 'F' , IT_Manualcleared = @Cleared where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                            strqry = strqry + " update order_master set im_cleared = 'F' where IM_Id = @OrderId  ";
                        }
                        else
                        {
                            strqry = "update order_transaction set it_cleared = 'F'  where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                            strqry = strqry + " update order_master set im_cleared = 'F' where IM_Id = @OrderId  ";
                        }


                        MySqlCommand objCmd = new MySqlCommand(strqry, cn);
                        objCmd.Parameters.AddWithValue("@Cleared", Cleared);
                        objCmd.Parameters.AddWithValue("@OrderId", oId);
                        objCmd.Parameters.AddWithValue("@ItemId", OIID);
                        objCmd.Parameters.AddWithValue("@SrNo", Srno);
                        objCmd.ExecuteNonQuery();
                    }

                    string quer = "";
                    cn = objCmp.ConnectForReader(1);
                    // The old item rows are deleted only after the loop above has finished reading
                    // them, then rewritten below.
                    quer = "Delete from challan_transaction where IT_Id=@ItId";
                    MySqlCommand chldelcmdd = new MySqlCommand(quer, cn);
                    chldelcmdd.Parameters.AddWithValue("@ItId", Objchallan.Id__IM_Id);
                    chldelcmdd.ExecuteNonQuery();

                    oChallan = (Defination.Challan)Objchallan;
                    for (int i = 0; i < oChallan.ItemDetail.Count; i++)
                    {
                        oChallan.ItemDetail[i].Id__IT_Id = Objchallan.Id__IM_Id;
                        oChallan.ItemDetail[i].SaveFlag = "New";
                        oAmiData = oChallan.ItemDetail[i];
                        Id = ObjAmiDL.Save(oAmiData);
                    }

                    // Same INI section and key as in SaveFor_Soltemex. Stock is on by default.
                    string confirm = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "GetPassNew", "StockSaveFlag", "T");
                    if (confirm.ToString() == "T")
                    {
                        Delete_Fromstock_master(Objchallan.Id__IM_Id, "C");
                        // Stock of type "C" is cleared first, so the rewrite replaces rather than
                        // adds to it.
                        Save_ChallanToStockMaster_MILEVIA(ref Objchallan, "New");
                    }
                    // When the linked order differs from the one passed in, the passed order is
                    // recalculated and the final clearing call gets "F".
                    if (Objchallan.OrderId__IM_OrderId != OrderId)
                    {
                        DeleteFLag = "F";
                        UpdateOrderClearSalesOrderChange(OrderId);
                    }
                }
                Id = Objchallan.Id__IM_Id;
                // Order clearing still goes through the Lornelio routine here, for both branches.
                UpdateOrderClearForLornelio(Objchallan, DeleteFLag);
                return Id;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // As in the other variants, 0 signals failure after the message is shown and
                // logged.
                return 0;
            }
        }  
        #endregion

        #region SaveFor_TALMERA
        /// <summary>
        /// Works the same way as the other variants, but its settings come from the
        /// "ChallanItemNew" INI section instead of "GetPassNew". Stock is written and orders are
        /// cleared with the TALMERA-specific routines.
        /// </summary>
        public long SaveFor_TALMERA(ABM6_Challan.baseChallan Objchallan, long OrderId, string DeleteFLag)
        {
            try
            {
                // Same flow as the other two variants, with TALMERA routines for stock and order
                // clearing.
                LorraTor.AmiData oAmiData = new AmiData();
                long Id = 0;
                Defination.Challan oChallan;
                if (Objchallan.SaveFlag == "New")
                {
                    Objchallan.MacId__IM_MacId = oGlobal.MacId;
                    Objchallan.RecordId__IM_RecId = GetRecId(Objchallan.Type__IM_Type);
                    ChallanId = GetId(Objchallan.Type__IM_Type, Objchallan.RecordId__IM_RecId);
                    Objchallan.Id__IM_Id = Convert.ToInt64(ChallanId);
                    Objchallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(Objchallan.BillAmt__IM_BillAmt, "");
                    oAmiData = Objchallan;
                    Id = ObjAmiDL.Save(oAmiData);
                    oChallan = (Defination.Challan)Objchallan;
                    for (int i = 0; i < oChallan.ItemDetail.Count; i++)
                    {
                        oChallan.ItemDetail[i].Id__IT_Id = ChallanId;
                        oChallan.ItemDetail[i].SaveFlag = "New";
                        oAmiData = oChallan.ItemDetail[i];
                        Id = ObjAmiDL.Save(oAmiData);
                    }
                    // The "ChallanItemNew" section is read here, so a company file can turn stock
                    // on for one variant and off for another.
                    string confirm = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");
                    if (confirm.ToString() == "T")
                    {
                        // Only a value of exactly "T" writes stock for a new challan.
                        Save_ChallanToStockMaster_TALMERA(ref Objchallan, "New");
                    }
                }
                else if (Objchallan.SaveFlag == "Edit")
                {

                    Objchallan.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(Objchallan.BillAmt__IM_BillAmt, "");
                    oAmiData = Objchallan;
                    Id = ObjAmiDL.Save(oAmiData);


                    // On edit, the old challan rows with it_flag = 0 drive the reopening of their
                    // order lines and order headers.
                    cn = objCmp.ConnectForReader(0);
                    long oId = 0; long OIID = 0; int Srno = 0; string Cleared = "";
                    MySqlDataReader chl;
                    //  reopen the order lines cleared by this challan
                    string qry = "select * from challan_transaction where IT_Id =  @ItId  and it_flag = 0 ";
                    MySqlCommand cmd = new MySqlCommand(qry, cn);
                    cmd.Parameters.AddWithValue("@ItId", Objchallan.Id__IM_Id);
                    chl = cmd.ExecuteReader();
                    while (chl.Read())
                    {
                        oId = Convert.ToInt64(chl["IT_orderId"].ToString());
                        OIID = Convert.ToInt64(chl["IT_ItemId"].ToString());
                        Srno = int.Parse(chl["IT_SrNo"].ToString());
                        Cleared = chl["IT_Extra1"].ToString();
                        string strqry = "";
                        // Each update in this loop uses the ConnectForReader(1) connection, apart
                        // from the reader's command.
                        cn = objCmp.ConnectForReader(1);

                        if (Cleared == "T")
                        {
                            Cleared = "F";
                            strqry = "update order_transaction set it_cleared = 'F' , IT_Manualcleared = @Cleared where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                            strqry = strqry + " update order_master set im_cleared = 'F' where IM_Id = @OrderId  ";
                        }
                        else
                        {
                            strqry = "update order_transaction set it_cleared = 'F'  where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                            strqry = strqry + " update order_master set im_cleared = 'F' where IM_Id = @OrderId  ";
                        }


                        MySqlCommand objCmd = new MySqlCommand(strqry, cn);
                        objCmd.Parameters.AddWithValue("@Cleared", Cleared);
                        objCmd.Parameters.AddWithValue("@OrderId", oId);
                        objCmd.Parameters.AddWithValue("@ItemId", OIID);
                        objCmd.Parameters.AddWithValue("@SrNo", Srno);
                        objCmd.ExecuteNonQuery();
                    }

                    string quer = "";
                    cn = objCmp.ConnectForReader(1);
                    // Deletion follows the reopen loop because the loop reads the rows removed
                    // here.
                    quer = "Delete from challan_transaction where IT_Id=@ItId";
                    MySqlCommand chldelcmdd = new MySqlCommand(quer, cn);
                    chldelcmdd.Parameters.AddWithValue("@ItId", Objchallan.Id__IM_Id);
                    chldelcmdd.ExecuteNonQuery();

                    oChallan = (Defination.Challan)Objchallan;
                    for (int i = 0; i < oChallan.ItemDetail.Count; i++)
                    {
                        oChallan.ItemDetail[i].Id__IT_Id = Objchallan.Id__IM_Id;
                        oChallan.ItemDetail[i].SaveFlag = "New";
                        oAmiData = oChallan.ItemDetail[i];
                        Id = ObjAmiDL.Save(oAmiData);
                    }

                    // The edit branch reads the same "ChallanItemNew" key, so new and edited
                    // challans follow one setting.
                    string confirm = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");
                    if (confirm.ToString() == "T")
                    {
                        // Stock rows of type "C" for this challan are removed before the TALMERA
                        // routine writes them again.
                        Delete_Fromstock_master(Objchallan.Id__IM_Id, "C");
                        Save_ChallanToStockMaster_TALMERA(ref Objchallan, "New");
                    }
                    // When the order has changed, the previously linked order is recalculated with
                    // the TALMERA routine.
                    if (Objchallan.OrderId__IM_OrderId != OrderId)
                    {
                        DeleteFLag = "F";
                        UpdateOrderClearSalesOrderChange_TALMERA(OrderId);
                    }
                }
                // The challan id, not the last Save result, becomes the return value.
                Id = Objchallan.Id__IM_Id;
                // Clearing runs through the TALMERA routine and uses the DeleteFLag that may have
                // been changed above.
                UpdateOrderClear_TALMERA(Objchallan, DeleteFLag);
                return Id;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failure anywhere above, including the casts and parses, ends here with 0.
                return 0;
            }
        } 
        #endregion


    }
}
