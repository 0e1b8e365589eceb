/*
 * Keeps a challan's stock postings and its order's clearing flags in step with the database. Two
 * UpdateOrderClear overloads write clearing state into order_transaction, one from the flags
 * carried on the challan lines and one by comparing ordered pieces with pieces summed over all
 * challans of the order. Both end by setting order_master.IM_Cleared from a count of open lines.
 * Four save methods turn each challan line into a stock_master record through ObjAmiDL.Save and
 * then recompute that item's stock, and Delete_Fromstock_master removes a record's stock rows and
 * recomputes each affected item. All share the fields cn, objCmp, oGlobal and ObjAmiDL, and report
 * errors instead of throwing.
 */
using System;
using System.Linq;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using System.Security.AccessControl;
using LorraTor;
using ABM6_Challan.Defination;
namespace ABM6_Challan.DataLayer
{
   public partial class ChallanDL
    {
       #region UpdateOrderClear(baseChallan ObjChallan, string DeleteFlag)
       /// <summary>
       /// Writes the cleared and manual-cleared flags carried on each challan line back onto the
       /// matching order line, optionally reopens order lines that no challan of the order still
       /// refers to, and then recomputes the order header's IM_Cleared. The argument must be a
       /// Challan; any other baseChallan makes the cast below throw, which the catch reports. Rows
       /// are matched by the line's order id, item id and its Flag value compared against IT_SRNo,
       /// so Flag carries the order line's serial here.
       /// </summary>
       public void UpdateOrderClear(baseChallan ObjChallan, String DeleteFlag)
       {
           try
           {
               string stQuery = "";

               ABM6_Challan.Defination.Challan ObjbaseChallan;
               ObjbaseChallan = (ABM6_Challan.Defination.Challan)ObjChallan;

               // One connection serves every update in this loop; no reader is open on it, so the
               // commands can run one after another.
               cn = objCmp.ConnectForReader(0);
               for (int i = 0; i < ObjbaseChallan.ItemDetail.Count; i++)
               {
                   string Flag = ObjbaseChallan.ItemDetail[i].Flag__IT_Flag.ToString();
                   string ItemId = ObjbaseChallan.ItemDetail[i].ItemId__IT_ItemId.ToString();
                   string OrderId = ObjbaseChallan.ItemDetail[i].OrderId__IT_OrderId.ToString();
                   string Cleared = ObjbaseChallan.ItemDetail[i].Cleard;
                   string ManClr = ObjbaseChallan.ItemDetail[i].ManualClear__IT_ManualCLeared;

                   // IT_OrderId receives the challan's own IM_Id, not an order id: the @ChallanId
                   // parameter links the order line to the challan that cleared it, while @OrderId
                   // selects the order row through IT_Id.
                   stQuery = "Update  order_transaction set IT_Cleared = @Cleared," +
                       "IT_ManualCleared = @ManClr," +
                       "IT_OrderId = @ChallanId" +
                       " where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SRNo = @Flag ";
                   MySqlCommand mySqlCommand = new MySqlCommand(stQuery, cn);
                   mySqlCommand.Parameters.AddWithValue("@Cleared", Cleared);
                   mySqlCommand.Parameters.AddWithValue("@ManClr", ManClr);
                   mySqlCommand.Parameters.AddWithValue("@ChallanId", ObjChallan.Id__IM_Id.ToString());
                   mySqlCommand.Parameters.AddWithValue("@OrderId", OrderId);
                   mySqlCommand.Parameters.AddWithValue("@ItemId", ItemId);
                   mySqlCommand.Parameters.AddWithValue("@Flag", Flag);
                   mySqlCommand.ExecuteNonQuery();
               }

               // Only a challan being edited with DeleteFlag "T" takes this path. Each line of the
               // challan's order is checked against challan_transaction across every challan of
               // that order. A line with no matching item and IT_Flag is reset to 'F', 'F' and
               // IT_OrderId 0, so lines dropped from the edited challan become open again.
               if (DeleteFlag == "T" && ObjChallan.SaveFlag == "Edit")
               {
                   cn = objCmp.ConnectForReader(0);
                   stQuery = "";
                   stQuery = "Select * from  order_transaction where  IT_Id = @OrderId";

                   MySqlCommand mySqlCommand1 = new MySqlCommand(stQuery, cn);
                   mySqlCommand1.Parameters.AddWithValue("@OrderId", ObjChallan.OrderId__IM_OrderId);
                   MySqlDataReader mySqlDataReader = mySqlCommand1.ExecuteReader();

                   double Qty = 0;
                   int Flag1 = 0;
                   long ItemId1 = 0;
                   while (mySqlDataReader.Read())
                   {
                       ItemId1 = Convert.ToInt64((mySqlDataReader["IT_ItemId"]).ToString());
                       Qty = Convert.ToDouble((mySqlDataReader["IT_Pcs"]).ToString());
                       // Convert.ToInt16 throws OverflowException for a serial above 32767, which
                       // ends the method through the catch with earlier resets already applied.
                       Flag1 = Convert.ToInt16((mySqlDataReader["IT_SrNo"]).ToString());
                       // The reader stays open on the connection fetched above while this loop
                       // runs, so the count and the update inside use a connection from
                       // ConnectForReader(1); a MySqlConnection cannot run a second command while
                       // a reader is open on it.
                       cn = objCmp.ConnectForReader(1);
                       // ItemId1 and Flag1 are numbers parsed from the row, so they appear in the
                       // text as plain integers, while only the order id goes in as a parameter.
                       // Example: item 57 and serial 2 give "... and IT_ItemId = 57 and IT_Flag =
                       // 2".
                       string stQuery1 = "select count(*) from challan_transaction where IT_Id  in (select IM_Id from challan_master where  IM_OrderId = @OrderId) and IT_ItemId = " + ItemId1 + " and IT_Flag = " + Flag1 + "  ";
                       MySqlCommand mySqlCommand4 = new MySqlCommand(stQuery1, cn);
                       mySqlCommand4.Parameters.AddWithValue("@OrderId", ObjChallan.OrderId__IM_OrderId);
                       // count(*) always returns one number, zero when nothing matches, so the
                       // parse does not meet a null.
                       int TotPcs = int.Parse((mySqlCommand4.ExecuteScalar()).ToString());
                       if (TotPcs == 0)
                       {
                           cn = objCmp.ConnectForReader(1);
                           stQuery = "update order_transaction set IT_Cleared  = 'F',IT_ManualCleared = 'F',IT_OrderId= 0  where IT_Id = @OrderId and IT_ItemId = " + ItemId1 + " and IT_SRNo = " + Flag1 + "";
                           MySqlCommand mySqlCommand3 = new MySqlCommand(stQuery, cn);
                           mySqlCommand3.Parameters.AddWithValue("@OrderId", ObjChallan.OrderId__IM_OrderId);
                           mySqlCommand3.ExecuteNonQuery();
                       }
                   }
                   mySqlDataReader.Close();
               }

               // An order line counts as open when IT_Cleared is 'F' and IT_ManualCleared is
               // anything but 'T'. Under SQL comparison a NULL IT_ManualCleared makes the
               // condition unknown, so such rows are not counted. Example: lines (T, F), (F, T)
               // and (F, F) give Tot 1 and the order stays 'F'; if the third line were cleared,
               // Tot would be 0.
               cn = objCmp.ConnectForReader(0);
               string stQuery2 = "select count(*) from order_transaction where IT_Id= @OrderId and IT_Cleared ='F' and IT_ManualCleared != 'T'";
               MySqlCommand mySqlCommand2 = new MySqlCommand(stQuery2, cn);
               mySqlCommand2.Parameters.AddWithValue("@OrderId", ObjChallan.OrderId__IM_OrderId);
               int Tot = int.Parse((mySqlCommand2.ExecuteScalar()).ToString());

               // A zero count marks the whole order cleared; any open line, including one reopened
               // above, sets it back to 'F', so the header follows the latest line state.
               if (Tot == 0)
               {
                   stQuery = "Update  order_master set IM_Cleared ='T' where IM_Id = @OrderId ";
                   MySqlCommand mySqlCommand1 = new MySqlCommand(stQuery, cn);
                   mySqlCommand1.Parameters.AddWithValue("@OrderId", ObjChallan.OrderId__IM_OrderId);
                   mySqlCommand1.ExecuteNonQuery();
               }
               else
               {
                   stQuery = "Update  order_master set IM_Cleared ='F' where IM_Id = @OrderId ";
                   MySqlCommand mySqlCommand1 = new MySqlCommand(stQuery, cn);
                   mySqlCommand1.Parameters.AddWithValue("@OrderId", ObjChallan.OrderId__IM_OrderId);
                   mySqlCommand1.ExecuteNonQuery();
               }
           }
           catch (Exception ex)
           {
               // Errors are not rethrown: the text is shown in a message box and written to the
               // exception log, and the caller gets no sign of failure. Updates that already ran
               // stay applied because no transaction wraps them.
               LogMessage = ("Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
               MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
           }

       }
       #endregion

       #region UpdateOrderClear(long OrderId, long InvoiceId, string Flag)
       /// <summary>
       /// Recomputes clearing for order OrderId from quantities instead of from challan flags: each
       /// order line not yet cleared is compared with the pieces of its item summed over all
       /// challans of the order. A non-positive OrderId does nothing. InvoiceId is written into
       /// IT_OrderId of every line this pass updates.
       /// </summary>
       public void UpdateOrderClear(long OrderId, long InvoiceId, string Flag)
       {
           try
           {
               string stQuery = "";
               if (OrderId > 0)
               {
                   cn = objCmp.ConnectForReader(1);
                   // Only lines whose IT_Cleared is not 'T' are revisited, and a NULL IT_Cleared
                   // fails the comparison too, so such lines are skipped. Lines already 'T' when
                   // this query runs are left as they are.
                   stQuery = "Select * from  order_transaction where IT_Id = " + OrderId + " and IT_Cleared != 'T' ";

                   MySqlCommand mySqlCommand1 = new MySqlCommand(stQuery, cn);
                   MySqlDataReader mySqlDataReader = mySqlCommand1.ExecuteReader();

                   double Pcs = 0, QtyTot = 0;
                   string ManClr = "";
                   long ItemId = 0;
                   while (mySqlDataReader.Read())
                   {
                       ItemId = Convert.ToInt64((mySqlDataReader["IT_ItemId"]).ToString());
                       Pcs = Convert.ToDouble((mySqlDataReader["IT_Pcs"]).ToString());
                       QtyTot = 0;
                       // The sum runs on connection 0 while the outer reader holds connection 1,
                       // because a connection with an open reader cannot run another command.
                       cn = objCmp.ConnectForReader(0);
                       // The sum is per item across all challans of the order, not per order line
                       // serial, so two order lines of the same item are both measured against one
                       // total.
                       stQuery = "select sum(IT_Pcs)Qty from challan_transaction where IT_Id in  (select IM_Id from challan_master where IM_OrderId = " + OrderId + " ) and IT_ItemId = " + ItemId + "   ";

                       MySqlCommand mySqlCommand = new MySqlCommand(stQuery, cn);
                       MySqlDataReader mySqlDataReader1 = mySqlCommand.ExecuteReader();
                       // sum() over no matching rows still returns one row whose Qty is NULL; its
                       // ToString is empty, so QtyTot stays 0. Example: with no challans yet
                       // QtyTot is 0, so a line of 10 pieces is reopened while a line of 0 pieces
                       // counts as cleared.
                       if (mySqlDataReader1.HasRows)
                       {
                           ManClr = "";
                           mySqlDataReader1.Read();
                           if ((mySqlDataReader1["Qty"].ToString() != "") && (mySqlDataReader1["Qty"] != null))
                           {
                               QtyTot = Convert.ToDouble(mySqlDataReader1["Qty"].ToString());
                           }
                       }
                       // The inner reader must be closed before the update below runs on the same
                       // connection.
                       mySqlDataReader1.Close();
                       cn = objCmp.ConnectForReader(0);

                       // Pcs <= QtyTot clears the line. Example: ordered 10 and challans of 6 and
                       // 4 sum to 10, so it clears; a total of 7 leaves it open. The clearing
                       // update has no serial filter, so it marks every line of this item in the
                       // order.
                       if (Pcs <= QtyTot)
                       {
                           stQuery = "Update order_transaction set IT_Cleared ='T',IT_OrderId = " + InvoiceId + " where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + "   ";
                           MySqlCommand mySqlCommand2 = new MySqlCommand(stQuery, cn);
                           mySqlCommand2.ExecuteNonQuery();
                           QtyTot = 0;
                       }
                       else
                       {
                           cn = objCmp.ConnectForReader(0);
                           // ManClr is always empty at this point, so IT_ManualCleared becomes ''
                           // unless this line is already manually cleared. The count below treats
                           // '' as not manually cleared, so such lines keep the order open. Only
                           // this line (by its serial) is reopened, so other lines of the same item
                           // keep their state.
                           stQuery = "Update order_transaction set IT_Cleared ='F',IT_ManualCleared = IF(IT_ManualCleared = 'T', 'T', @ManClr),IT_OrderId = " + InvoiceId + " where IT_Id = " + OrderId + " and IT_ItemId = " + ItemId + " and IT_SrNo = @SrNo ";
                           MySqlCommand mySqlCommand2 = new MySqlCommand(stQuery, cn);
                           mySqlCommand2.Parameters.AddWithValue("@ManClr", ManClr);
                           // The serial comes from the current outer row, so only the row being
                           // examined is reopened.
                           mySqlCommand2.Parameters.AddWithValue("@SrNo", mySqlDataReader["IT_SrNo"]);
                           mySqlCommand2.ExecuteNonQuery();
                       }
                   }
                   mySqlDataReader.Close();
                   cn = objCmp.ConnectForReader(0);
                   // Same open-line count as the other overload: 'F' and not manually 'T', with
                   // NULL manual flags not counted.
                   string stQuery1 = "select count(*) from order_transaction where IT_Id= " + OrderId + " and IT_Cleared ='F' and IT_ManualCleared != 'T'";
                   mySqlCommand1 = new MySqlCommand(stQuery1, cn);
                   int Tot = int.Parse((mySqlCommand1.ExecuteScalar()).ToString());

                   // Zero open lines closes the order header; otherwise it is set back to 'F'.
                   if (Tot == 0)
                   {
                       cn = objCmp.ConnectForReader(0);
                       stQuery = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderId + " ";
                       MySqlCommand mySqlCommand2 = new MySqlCommand(stQuery, cn);
                       mySqlCommand2.ExecuteNonQuery();
                   }
                   else
                   {
                       cn = objCmp.ConnectForReader(0);
                       stQuery = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderId + " ";
                       MySqlCommand mySqlCommand2 = new MySqlCommand(stQuery, cn);
                       mySqlCommand2.ExecuteNonQuery();
                   }
               }
           }
           catch (Exception ex)
           {
               // As in the other overload, a failure is only shown and logged; statements already
               // run stay in effect.
               LogMessage = ("Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
               MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }
       #endregion

       #region Save_ChallanToStockMaster_Lornelio(ref baseChallan ObjInvoice,string SaveFlag)

       /// <summary>
       /// Posts every challan line to stock_master with QtySign '+', the opposite sign of the other
       /// three save methods. A single StockMaster is reused for every line, so Category, Godown,
       /// RollNo and Extra1, which are only set when the line's value is not null, keep the
       /// previous line's value when the current line has null there.
       /// </summary>
       public void Save_ChallanToStockMaster_Lornelio(ref baseChallan ObjInvoice, String SaveFlag)
       {
           try
           {
               ABM6_Voucher.Defination.StockMaster objStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);
               ABM6_Challan.Defination.Challan ObjbaseChallan;
               ObjbaseChallan = (ABM6_Challan.Defination.Challan)ObjInvoice;
               for (int i = 0; i < ObjbaseChallan.ItemDetail.Count; i++)
               {
                   objStockMaster.Id__S_Id = ObjbaseChallan.Id__IM_Id;
                   objStockMaster.MacId__S_MacId = ObjbaseChallan.MacId__IM_MacId;
                   objStockMaster.RecId__S_RecId = ObjbaseChallan.RecordId__IM_RecId;
                   objStockMaster.Date__S_Date = ObjbaseChallan.Date__IM_Date;
                   objStockMaster.Year__S_Year = ObjbaseChallan.Year__IM_Year;
                   objStockMaster.EntryNo__S_EntryNo = "";
                   objStockMaster.Remarks__S_Remarks = ObjbaseChallan.Remarks1__IM_Remarks1;
                   objStockMaster.AccId__S_AccId = (long)ObjbaseChallan.CustomerId__IM_CustId;
                   objStockMaster.QtySign__S_QtySign = '+';
                   objStockMaster.BillNo__S_BillNo = ObjbaseChallan.InvoiceNumber__IM_InvoiceNo.ToString();
                   objStockMaster.VoucherType__S_VoucherType = "C";
                   // SrNo, ItemId and ItemId1 go through ToString and Parse, so a value that is
                   // not a whole number throws FormatException; lines saved before that one stay
                   // saved, since the catch only reports.
                   objStockMaster.SrNo__S_SrNo = int.Parse(ObjbaseChallan.ItemDetail[i].SrNo__IT_SrNo.ToString());
                   objStockMaster.ItemId__S_ItemId = long.Parse(ObjbaseChallan.ItemDetail[i].ItemId__IT_ItemId.ToString());

                   // A rate type of exactly "P" posts pieces; any other value, null included,
                   // posts metres. Example: Pcs 5 and Mtrs 42.5 post 5 under "P" and 42.5 under
                   // "M".
                   if (ObjbaseChallan.ItemDetail[i].RateType__IT_RateType == "P")
                   {
                       objStockMaster.Qty__S_Qty = double.Parse(ObjbaseChallan.ItemDetail[i].Pcs__IT_Pcs.ToString());
                   }
                   else
                   {
                       objStockMaster.Qty__S_Qty = double.Parse(ObjbaseChallan.ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                   }

                   objStockMaster.ItemId2__S_ItemId2 = long.Parse(ObjbaseChallan.ItemDetail[i].ItemId1__IT_ItemId1.ToString());
                   objStockMaster.Rate__S_Rate = ObjbaseChallan.ItemDetail[i].Rate__IT_Rate;
                   if (ObjbaseChallan.ItemDetail[i].Desc1__IT_Desc1 != null)
                   {
                       objStockMaster.Category__S_Category = ObjbaseChallan.ItemDetail[i].Desc1__IT_Desc1.ToString();
                   }
                   if (ObjbaseChallan.ItemDetail[i].Desc2__IT_Desc2 != null)
                   {
                       objStockMaster.Godown__S_Godown = ObjbaseChallan.ItemDetail[i].Desc2__IT_Desc2.ToString();
                   }
                   if (ObjbaseChallan.ItemDetail[i].Desc3__IT_Desc3 != null)
                   {
                       objStockMaster.RollNo__S_RollNo = ObjbaseChallan.ItemDetail[i].Desc3__IT_Desc3.ToString();
                   }
                   if (ObjbaseChallan.ItemDetail[i].Remark1__IT_Remark1 != null)
                   {
                       objStockMaster.Extra1__S_Extra1 = ObjbaseChallan.ItemDetail[i].Remark1__IT_Remark1.ToString();
                   }
                   // Each line is saved with SaveFlag "New" and an empty WhereCondition.
                   objStockMaster.SaveFlag = "New";
                   objStockMaster.WhereCondition = "";
                   LorraTor.AmiData ObjADSave = new AmiData();
                   // StockMaster is assignable to AmiData, so the record itself is what
                   // ObjAmiDL.Save receives.
                   ObjADSave = objStockMaster;
                   this.ObjAmiDL.Save(ObjADSave);
                   // The item's stock is recomputed right after its row is saved, once per line;
                   // an item on three lines is recomputed three times, each time including the
                   // rows saved so far.
                   ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(objStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
               }

           }
           catch (Exception ex)
           {
               // Errors are only shown and logged; the caller cannot tell how many lines were
               // posted.
               LogMessage = ("Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
               MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }
       #endregion

       #region Save_ChallanToStockMaster(ref baseChallan ObjInvoice,string SaveFlag)
       /// <summary>
       /// Posts each challan line with QtySign '-'. Unlike the '+' variant, a fresh StockMaster is
       /// built for every line, so a field left unset for a line starts from the constructor's
       /// value instead of the previous line's.
       /// </summary>
       public void Save_ChallanToStockMaster(ref baseChallan ObjInvoice, String SaveFlag)
       {
           try
           {
               ABM6_Voucher.Defination.StockMaster objStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);
               ABM6_Challan.Defination.Challan ObjbaseChallan;
               ObjbaseChallan = (ABM6_Challan.Defination.Challan)ObjInvoice;
               for (int i = 0; i < ObjbaseChallan.ItemDetail.Count; i++)
               {
                   objStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);
                   objStockMaster.Id__S_Id = ObjbaseChallan.Id__IM_Id;
                   objStockMaster.MacId__S_MacId = ObjbaseChallan.MacId__IM_MacId;
                   objStockMaster.RecId__S_RecId = ObjbaseChallan.RecordId__IM_RecId;
                   objStockMaster.Date__S_Date = ObjbaseChallan.Date__IM_Date;
                   objStockMaster.Year__S_Year = ObjbaseChallan.Year__IM_Year;
                   objStockMaster.EntryNo__S_EntryNo = "";
                   objStockMaster.Remarks__S_Remarks = ObjbaseChallan.Remarks1__IM_Remarks1;
                   objStockMaster.AccId__S_AccId = (long)ObjbaseChallan.CustomerId__IM_CustId;
                   objStockMaster.QtySign__S_QtySign = '-';
                   objStockMaster.BillNo__S_BillNo = ObjbaseChallan.InvoiceNumber__IM_InvoiceNo.ToString();
                   objStockMaster.VoucherType__S_VoucherType = "C";
                   objStockMaster.SrNo__S_SrNo = int.Parse(ObjbaseChallan.ItemDetail[i].SrNo__IT_SrNo.ToString());
                   objStockMaster.ItemId__S_ItemId = long.Parse(ObjbaseChallan.ItemDetail[i].ItemId__IT_ItemId.ToString());

                   // Same quantity rule as the other variants: exactly "P" posts pieces, anything
                   // else posts metres.
                   if (ObjbaseChallan.ItemDetail[i].RateType__IT_RateType == "P")
                   {
                       objStockMaster.Qty__S_Qty = double.Parse(ObjbaseChallan.ItemDetail[i].Pcs__IT_Pcs.ToString());
                   }
                   else
                   {
                       objStockMaster.Qty__S_Qty = double.Parse(ObjbaseChallan.ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                   }



                   objStockMaster.ItemId2__S_ItemId2 = long.Parse(ObjbaseChallan.ItemDetail[i].ItemId1__IT_ItemId1.ToString());
                   objStockMaster.Rate__S_Rate = ObjbaseChallan.ItemDetail[i].Rate__IT_Rate;
                   if (ObjbaseChallan.ItemDetail[i].Desc1__IT_Desc1 != null)
                   {
                       objStockMaster.Category__S_Category = ObjbaseChallan.ItemDetail[i].Desc1__IT_Desc1.ToString();
                   }
                   // The line's own godown wins when it is present and not empty. Desc2 is the
                   // fallback. If both are missing, the line has no godown.
                   if ((ObjbaseChallan.ItemDetail[i].Godown__IT_Godown != null) && (ObjbaseChallan.ItemDetail[i].Godown__IT_Godown.ToString() != ""))
                   {
                       objStockMaster.Godown__S_Godown = ObjbaseChallan.ItemDetail[i].Godown__IT_Godown;
                   }
                   else if (ObjbaseChallan.ItemDetail[i].Desc2__IT_Desc2 != null)
                   {
                       objStockMaster.Godown__S_Godown = ObjbaseChallan.ItemDetail[i].Desc2__IT_Desc2.ToString();
                   }

                   if (ObjbaseChallan.ItemDetail[i].Desc3__IT_Desc3 != null)
                   {
                       objStockMaster.RollNo__S_RollNo = ObjbaseChallan.ItemDetail[i].Desc3__IT_Desc3.ToString();
                   }
                   if (ObjbaseChallan.ItemDetail[i].Remark1__IT_Remark1 != null)
                   {
                       objStockMaster.Extra1__S_Extra1 = ObjbaseChallan.ItemDetail[i].Remark1__IT_Remark1.ToString();
                   }
                   objStockMaster.SaveFlag = "New";
                   objStockMaster.WhereCondition = "";
                   LorraTor.AmiData ObjADSave = new AmiData();
                   ObjADSave = objStockMaster;
                   this.ObjAmiDL.Save(ObjADSave);
                   // As in the other save methods, the item's stock is recomputed after every
                   // saved line.
                   ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(objStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
               }

           }
           catch (Exception ex)
           {
               // Failures are shown and logged only; rows saved before the failing line remain.
               LogMessage = ("Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
               MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
           
       }
       #endregion

       #region Save_ChallanToStockMaster_TALMERA(ref baseChallan ObjInvoice,string SaveFlag)
       /// <summary>
       /// Posts lines with QtySign '-' but maps fields differently: Remark1 fills RollNo and
       /// Remark3 fills Category, while Godown and Extra1 are never set. Like the '+' variant it
       /// reuses one StockMaster, so a null Remark1 or Remark3 leaves the previous line's RollNo or
       /// Category in place.
       /// </summary>
       public void Save_ChallanToStockMaster_TALMERA(ref baseChallan ObjInvoice, String SaveFlag)
       {
           try
           {
               ABM6_Voucher.Defination.StockMaster objStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);
               ABM6_Challan.Defination.Challan ObjbaseChallan;
               ObjbaseChallan = (ABM6_Challan.Defination.Challan)ObjInvoice;
               for (int i = 0; i < ObjbaseChallan.ItemDetail.Count; i++)
               {
                   objStockMaster.Id__S_Id = ObjbaseChallan.Id__IM_Id;
                   objStockMaster.MacId__S_MacId = ObjbaseChallan.MacId__IM_MacId;
                   objStockMaster.RecId__S_RecId = ObjbaseChallan.RecordId__IM_RecId;
                   objStockMaster.Date__S_Date = ObjbaseChallan.Date__IM_Date;
                   objStockMaster.Year__S_Year = ObjbaseChallan.Year__IM_Year;
                   objStockMaster.EntryNo__S_EntryNo = "";
                   objStockMaster.Remarks__S_Remarks = ObjbaseChallan.Remarks1__IM_Remarks1;
                   objStockMaster.AccId__S_AccId = (long)ObjbaseChallan.CustomerId__IM_CustId;
                   objStockMaster.QtySign__S_QtySign = '-';
                   objStockMaster.BillNo__S_BillNo = ObjbaseChallan.InvoiceNumber__IM_InvoiceNo.ToString();
                   objStockMaster.VoucherType__S_VoucherType = "C";
                   objStockMaster.SrNo__S_SrNo = int.Parse(ObjbaseChallan.ItemDetail[i].SrNo__IT_SrNo.ToString());
                   objStockMaster.ItemId__S_ItemId = long.Parse(ObjbaseChallan.ItemDetail[i].ItemId__IT_ItemId.ToString());

                   // Quantity choice matches the other variants: "P" means pieces, anything else
                   // metres.
                   if (ObjbaseChallan.ItemDetail[i].RateType__IT_RateType == "P")
                   {
                       objStockMaster.Qty__S_Qty = double.Parse(ObjbaseChallan.ItemDetail[i].Pcs__IT_Pcs.ToString());
                   }
                   else
                   {
                       objStockMaster.Qty__S_Qty = double.Parse(ObjbaseChallan.ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                   }



                   objStockMaster.ItemId2__S_ItemId2 = long.Parse(ObjbaseChallan.ItemDetail[i].ItemId1__IT_ItemId1.ToString());
                   objStockMaster.Rate__S_Rate = ObjbaseChallan.ItemDetail[i].Rate__IT_Rate;
                   if (ObjbaseChallan.ItemDetail[i].Remark1__IT_Remark1 != null)
                   {
                       objStockMaster.RollNo__S_RollNo = ObjbaseChallan.ItemDetail[i].Remark1__IT_Remark1.ToString();
                   }
                   if (ObjbaseChallan.ItemDetail[i].Remark3__IT_Remark3 != null)
                   {
                       objStockMaster.Category__S_Category = ObjbaseChallan.ItemDetail[i].Remark3__IT_Remark3.ToString();
                   }
                  
                   // The record is saved as new with no where condition, as in the other variants.
                   objStockMaster.SaveFlag = "New";
                   objStockMaster.WhereCondition = "";
                   LorraTor.AmiData ObjADSave = new AmiData();
                   ObjADSave = objStockMaster;
                   this.ObjAmiDL.Save(ObjADSave);
                   ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(objStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
               }

           }
           catch (Exception ex)
           {
               // Errors are shown and logged only, not passed to the caller.
               LogMessage = ("Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
               MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
           }

       }
       #endregion
       #region Save_ChallanToStockMaster_MILEVIA(ref baseChallan ObjInvoice,string SaveFlag)
       /// <summary>
       /// Posts lines with QtySign '-' and places the piece count in one of four size columns
       /// chosen by the line's Remark3 value. The reused StockMaster carries Category, Godown and
       /// RollNo over from the previous line when the current values are null, but the four size
       /// columns are cleared for every line.
       /// </summary>
       public void Save_ChallanToStockMaster_MILEVIA(ref baseChallan ObjInvoice, String SaveFlag)
       {
           try
           {
               ABM6_Voucher.Defination.StockMaster objStockMaster = new ABM6_Voucher.Defination.StockMaster(objCmp, oGlobal);
               ABM6_Challan.Defination.Challan ObjbaseChallan;
               ObjbaseChallan = (ABM6_Challan.Defination.Challan)ObjInvoice;
               for (int i = 0; i < ObjbaseChallan.ItemDetail.Count; i++)
               {
                   objStockMaster.Id__S_Id = ObjbaseChallan.Id__IM_Id;
                   objStockMaster.MacId__S_MacId = ObjbaseChallan.MacId__IM_MacId;
                   objStockMaster.RecId__S_RecId = ObjbaseChallan.RecordId__IM_RecId;
                   objStockMaster.Date__S_Date = ObjbaseChallan.Date__IM_Date;
                   objStockMaster.Year__S_Year = ObjbaseChallan.Year__IM_Year;
                   objStockMaster.EntryNo__S_EntryNo = "";
                   objStockMaster.Remarks__S_Remarks = ObjbaseChallan.Remarks1__IM_Remarks1;
                   objStockMaster.AccId__S_AccId = (long)ObjbaseChallan.CustomerId__IM_CustId;
                   objStockMaster.QtySign__S_QtySign = '-';
                   objStockMaster.BillNo__S_BillNo = ObjbaseChallan.InvoiceNumber__IM_InvoiceNo.ToString();
                   objStockMaster.VoucherType__S_VoucherType = "C";
                   objStockMaster.SrNo__S_SrNo = int.Parse(ObjbaseChallan.ItemDetail[i].SrNo__IT_SrNo.ToString());
                   objStockMaster.ItemId__S_ItemId = long.Parse(ObjbaseChallan.ItemDetail[i].ItemId__IT_ItemId.ToString());

                   // Qty still follows the rate type, so under a rate type other than "P" the size
                   // column holds pieces while Qty holds metres.
                   if (ObjbaseChallan.ItemDetail[i].RateType__IT_RateType == "P")
                   {
                       objStockMaster.Qty__S_Qty = double.Parse(ObjbaseChallan.ItemDetail[i].Pcs__IT_Pcs.ToString());
                   }
                   else
                   {
                       objStockMaster.Qty__S_Qty = double.Parse(ObjbaseChallan.ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                   }



                   objStockMaster.ItemId2__S_ItemId2 = long.Parse(ObjbaseChallan.ItemDetail[i].ItemId1__IT_ItemId1.ToString());
                   objStockMaster.Rate__S_Rate = ObjbaseChallan.ItemDetail[i].Rate__IT_Rate;
                   if (ObjbaseChallan.ItemDetail[i].Desc1__IT_Desc1 != null)
                   {
                       objStockMaster.Category__S_Category = ObjbaseChallan.ItemDetail[i].Desc1__IT_Desc1.ToString();
                   }
                   if (ObjbaseChallan.ItemDetail[i].Desc2__IT_Desc2 != null)
                   {
                       objStockMaster.Godown__S_Godown = ObjbaseChallan.ItemDetail[i].Desc2__IT_Desc2.ToString();
                   }
                   if (ObjbaseChallan.ItemDetail[i].Desc3__IT_Desc3 != null)
                   {
                       objStockMaster.RollNo__S_RollNo = ObjbaseChallan.ItemDetail[i].Desc3__IT_Desc3.ToString();
                   }
                   // Resetting all four columns first means only the column matching this line's
                   // size carries a count. Example: Remark3 "XL" with Pcs 12 leaves Size null and
                   // sets Extra1 to "12"; a Remark3 outside the four values, or in another case
                   // such as "xl", leaves all four null.
                   objStockMaster.Size__S_Size = null;
                   objStockMaster.Extra1__S_Extra1 = null;
                   objStockMaster.Extra2__S_Extra2 = null;
                   objStockMaster.Extra3__S_Extra3 = null;
                   if (ObjbaseChallan.ItemDetail[i].Remark3__IT_Remark3 == "L")
                   {
                       objStockMaster.Size__S_Size = ObjbaseChallan.ItemDetail[i].Pcs__IT_Pcs.ToString();
                   }
                   else  
                       if (ObjbaseChallan.ItemDetail[i].Remark3__IT_Remark3 == "XL")
                   {
                       objStockMaster.Extra1__S_Extra1 = ObjbaseChallan.ItemDetail[i].Pcs__IT_Pcs.ToString();
                   }
                   else if (ObjbaseChallan.ItemDetail[i].Remark3__IT_Remark3 == "XXL")
                   {
                       objStockMaster.Extra2__S_Extra2 = ObjbaseChallan.ItemDetail[i].Pcs__IT_Pcs.ToString();
                   }
                   else if (ObjbaseChallan.ItemDetail[i].Remark3__IT_Remark3 == "XXXL")
                   {
                       objStockMaster.Extra3__S_Extra3 = ObjbaseChallan.ItemDetail[i].Pcs__IT_Pcs.ToString();
                   }
                 
                   objStockMaster.SaveFlag = "New";
                   objStockMaster.WhereCondition = "";
                   LorraTor.AmiData ObjADSave = new AmiData();
                   ObjADSave = objStockMaster;
                   this.ObjAmiDL.Save(ObjADSave);
                   // The item's stock is recomputed after each saved line, as in the other save
                   // methods.
                   ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(objStockMaster.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);
               }

           }
           catch (Exception ex)
           {
               // Errors are shown and logged only; earlier lines stay posted.
               LogMessage = ("Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
               MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }
       #endregion
       #region Delete_Fromstock_master(long Id,string Flag)
       /// <summary>
       /// Removes every stock_master row of record Id with voucher type Flag, such as the "C"
       /// written by the save methods, and then recomputes stock for each item those rows touched.
       /// </summary>
       public void Delete_Fromstock_master(long Id, string Flag)
       {
           try
           {
               cn = objCmp.ConnectForReader(0);
               // The item ids are read before the delete because the rows are gone afterwards;
               // grouping by S_ItemId yields one row per item, so each item is recomputed once.
               string stQuery = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Flag  group by S_ItemId  ";
               MySqlDataAdapter da = new MySqlDataAdapter(stQuery, cn);
               da.SelectCommand.Parameters.AddWithValue("@Flag", Flag);
               DataTable dt = new DataTable();
               da.Fill(dt);

               cn = objCmp.ConnectForReader(0);
               // Deleting before the recompute loop means the recomputed totals no longer include
               // this record's quantities.
               stQuery = "delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Flag";
               MySqlCommand mySqlCommand3 = new MySqlCommand(stQuery, cn);
               mySqlCommand3.Parameters.AddWithValue("@Flag", Flag);
               mySqlCommand3.ExecuteNonQuery();

               // With no matching rows the table is empty, the delete affects nothing and no item
               // is recomputed.
               for (int i = 0; i < dt.Rows.Count; i++)
               {

                   long ItemId = long.Parse(dt.Rows[i]["S_ItemId"].ToString());
                   ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);
               }
           }
           catch (Exception ex)
           {
               // A failure here is shown and logged only; if it happens after the delete, items
               // not yet recomputed keep their old totals.
               LogMessage = ("Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
               MessageBox.Show(LogMessage); oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }
       #endregion
       
    }
}
