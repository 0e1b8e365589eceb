/*
 * Deletes a challan with its stock rows and then recomputes the cleared flags of the order it
 * points to, with a MILEVIA and a TALMERA copy of both steps; it also loads a challan's line items
 * and gives the next IT_flag for an order. A delete reads IM_OrderId, removes challan_master,
 * challan_transaction and 'C' stock_master rows, recalculates stock per affected item and then
 * calls its UpdateOrderClearEdit method. All methods share the field cn, reassigned from
 * objCmp.ConnectForReader, and end errors with a message box, a log entry and a sentinel return.
 */
using LorraTor;
using ABM6_Challan.Defination;
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data;
using System.Reflection;

namespace ABM6_Challan.DataLayer
    {
    public partial class ChallanDL
        {

        /*___________________________________________________  For MILEVIA ________________________________________________________________ */
        
        #region For MILEVIA

        public int DeleteChallan_MILEVIA(long Id)
            {
            try
                {
                // The master row is read before anything is deleted because IM_OrderId is needed
                // after that row is gone; an empty IM_OrderId leaves OrderId at 0, which skips the
                // order update at the end.
                cn = objCmp.ConnectForReader(0);
                String MySql = "Select * from challan_master where  IM_Id = " + Id;
                MySqlCommand Com = new MySqlCommand(MySql, cn);
                MySqlDataReader Rd = Com.ExecuteReader();
                long OrderId = 0;


                // Only the first matching row is read; when no master row exists OrderId stays 0
                // but the deletes below still run.
                if (Rd.HasRows)
                    {
                    Rd.Read();
                    if (Rd["IM_OrderId"] != null && Rd["IM_OrderId"].ToString() != "")
                        {
                        OrderId = Convert.ToInt64(Rd["IM_OrderId"].ToString());
                        }
                    }
                // The reader must be closed before further commands run, since MySql.Data refuses
                // a new command on a connection that still has an open DataReader.
                Rd.Close();
                cn = objCmp.ConnectForReader(0);
                // Master and line rows share the same Id (IM_Id and IT_Id); the statements run one
                // after another with no transaction in this method, so an exception after them
                // leaves these deletes done and skips the stock and order steps.
                MySqlCommand cmd = new MySqlCommand("delete from challan_master where IM_Id=" + Id, cn);
                cmd.ExecuteNonQuery();
                MySqlCommand cmd1 = new MySqlCommand("delete from challan_transaction where IT_Id=" + Id, cn);
                cmd1.ExecuteNonQuery();


                cn = objCmp.ConnectForReader(0);
                // Item ids are captured before the stock rows are deleted, because afterwards
                // nothing links those items to this challan; GROUP BY S_ItemId gives one row per
                // item, so an item on three challan lines is recalculated once.
                String query = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'C'  group by S_ItemId  ";
                MySqlDataAdapter Ad = new MySqlDataAdapter(query, cn);
                DataTable DT = new DataTable();
                Ad.Fill(DT);
                cn = objCmp.ConnectForReader(0);
                // Only stock rows of voucher type 'C' for this Id are removed; rows of other
                // voucher types with the same S_Id stay.
                MySqlCommand cmd3 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='C'", cn);
                cmd3.ExecuteNonQuery();

                // Recalculation is called after the stock rows are deleted; an empty table means
                // no item is recalculated.
                for (int i = 0; i < DT.Rows.Count; i++)
                    {

                    long ItemId = long.Parse(DT.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);

                    }

                // The order step runs last so its challan_transaction sums no longer include the
                // deleted lines; its return value is not checked, so a failure there shows its own
                // message while this method still returns 0.
                if (OrderId > 0)
                    {

                    UpdateOrderClearEdit_MILEVIA(OrderId);
                    }

                // Returns 0 on success and -1 after a caught error.
                return 0;

                }
            catch (Exception ex)
                {

                // The log text joins class name, method name, exception message and source; the
                // same box-then-log pattern closes every method here.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return -1;



                }
            }

        public int UpdateOrderClearEdit_MILEVIA(long EditOrderId)
            {
            try
                {
                // Walks every order_transaction line of the order and recomputes that line's two
                // flags, then the order's master flag.
                cn = objCmp.ConnectForReader(0);
                String OrderQuery = "Select * from  order_transaction where  IT_Id = " + EditOrderId;
                MySqlCommand OrderCom = new MySqlCommand(OrderQuery, cn);
                MySqlDataReader OrderRd = OrderCom.ExecuteReader();
                double OrderQty = 0;
                int challanSrNo = 0;
                long ItemId = 0;
                // An order with no lines never enters the loop, so nothing is written and the
                // method returns 1.
                while (OrderRd.Read())
                    {
                    int ChallanNoOfSrNo = 0;
                    string ManualClear = "";
                    string Cleared = "F";
                    string OT_Cleared = "";
                    ItemId = Convert.ToInt64(OrderRd["IT_ItemId"].ToString());
                    // OrderQty is taken from IT_Pcs here, while the TALMERA copy reads IT_Mtrs;
                    // both are compared with the summed challan it_Mtrs below.
                    OrderQty = Convert.ToDouble(OrderRd["IT_Pcs"].ToString());
                    // Convert.ToInt16 throws OverflowException for a SrNo outside -32768..32767,
                    // which ends the whole method in the catch.
                    challanSrNo = Convert.ToInt16(OrderRd["IT_SrNo"].ToString());
                    ManualClear = OrderRd["IT_ManualCleared"].ToString();
                    // The per-line queries take their connection with index 1 while the outer
                    // reader was opened with index 0 and the updates use index 2.
                    cn = objCmp.ConnectForReader(1);
                    // Each of the three subqueries is an aggregate with no GROUP BY, so each
                    // yields exactly one row and the cross join yields one row: the order line's
                    // summed it_Mtrs (not read below), the count of matching challan lines with
                    // it_extra1 = 'T', and the summed it_Mtrs of matching challan lines with
                    // it_flag = 0.
                    String ChallanSql = " select * from " +
                    "   (select sum(it_Mtrs) OrderQty " +
                    " from order_transaction where it_Id = " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + challanSrNo + ")OT " +
                    "  CROSS  JOIN " +
                    "   (select count(*)  Challan from challan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + challanSrNo + " and it_extra1 = 'T')CT" +
                    " cross join " +
                    "    (select sum(it_Mtrs) ChallanQty from challan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + challanSrNo + " and  it_flag = 0  )CT1" +
                    "";
                    MySqlCommand ChallanCom = new MySqlCommand(ChallanSql, cn);
                    MySqlDataReader ChallanRd = ChallanCom.ExecuteReader();
                    while (ChallanRd.Read())
                        {
                        double DBOrderQty = 0;
                        double ChallanQty = 0;
                        double TotalQty = 0;
                        // COUNT(*) gives 0 rather than NULL when no line matches, so this parse
                        // always receives a number.
                        ChallanNoOfSrNo = int.Parse(ChallanRd["Challan"].ToString());
                        // SUM over no rows is NULL, which ToString turns into an empty string, so
                        // ChallanQty stays 0 when no it_flag = 0 challan line matches.
                        if (ChallanRd["ChallanQty"].ToString() != "" && ChallanRd["ChallanQty"] != null)
                            {
                            ChallanQty = Convert.ToDouble(ChallanRd["ChallanQty"].ToString());
                            }
                        TotalQty = ChallanQty + DBOrderQty;
                        // Example: OrderQty 100 with matching challan lines of 60 and 40 gives
                        // TotalQty 100 and 'T'; after the 40 line is deleted TotalQty is 60 and
                        // the line gets 'F'; an order line of 0 with no challan lines gets 'T'.
                        if (OrderQty <= TotalQty)
                            {
                            OT_Cleared = "T";
                            }
                        else
                            {
                            OT_Cleared = "F";
                            }
                        // Cleared starts as 'F' for each order line and becomes 'T' when at least
                        // one matching challan line has it_extra1 = 'T'; it is written to
                        // IT_ManualCleared.
                        if (ChallanNoOfSrNo > 0)
                            {
                            Cleared = "T";

                            }

                        cn = objCmp.ConnectForReader(2);
                        // The update matches order Id, SrNo and item together, so duplicate order
                        // lines sharing all three receive the same flags.
                        String clrOrderSql = "Update  order_transaction set It_Cleared ='" + OT_Cleared + "' , IT_manualCleared = '" + Cleared + "' where It_Id = " + EditOrderId + " and it_srno = " + challanSrNo + " and it_itemId = " + ItemId + " ";
                        MySqlCommand clrOrderCom = new MySqlCommand(clrOrderSql, cn);
                        clrOrderCom.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader(2);
                        // Counts lines open on both flags; a NULL in IT_Cleared or
                        // IT_ManualCleared makes the SQL comparison unknown, so such a line is not
                        // counted as open.
                        String SelecttxtQuery = "select count(*) from order_transaction where IT_Id= " + EditOrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand Select = new MySqlCommand(SelecttxtQuery, cn);
                        int Count = int.Parse(Select.ExecuteScalar().ToString());
                        // The master flag is rewritten after every order line, so its final value
                        // is the one computed after the last line; with two lines, a first pass
                        // may write 'F' because the second line's flags have not been recomputed
                        // yet.
                        if (Count == 0)
                            {
                            String clrOrderSq1 = "Update  order_master set IM_Cleared ='T' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand clrOrderCom1 = new MySqlCommand(clrOrderSq1, cn);
                            clrOrderCom1.ExecuteNonQuery();
                            }
                        else
                            {
                            String clrOrderSq1 = "Update  order_master set IM_Cleared ='F' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand clrOrderCom1 = new MySqlCommand(clrOrderSq1, cn);
                            clrOrderCom1.ExecuteNonQuery();
                            }

                        }

                    }

                // Returns 1 after all lines are processed and 0 after a caught error, unlike the
                // delete methods, which use 0 and -1.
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
        #endregion
        /*___________________________________________________  For MILEVIA ________________________________________________________________ */

        /*___________________________________________________  For TALMERA ________________________________________________________________ */

        #region For TALMERA

        public int DeleteChallan_TALMERA(long Id)
            {
            try
                {
                // Same steps and order as DeleteChallan_MILEVIA, ending in
                // UpdateOrderClearEdit_TALMERA; returns 0 on success and -1 after a caught error.
                cn = objCmp.ConnectForReader(0);
                String MySql = "Select * from challan_master where  IM_Id = " + Id;
                MySqlCommand Com = new MySqlCommand(MySql, cn);
                MySqlDataReader Rd = Com.ExecuteReader();
                long OrderId = 0;


                if (Rd.HasRows)
                    {
                    Rd.Read();
                    if (Rd["IM_OrderId"] != null && Rd["IM_OrderId"].ToString() != "")
                        {
                        OrderId = Convert.ToInt64(Rd["IM_OrderId"].ToString());
                        }
                    }
                // Closed before the delete commands for the same reason as in the MILEVIA copy.
                Rd.Close();
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("delete from challan_master where IM_Id=" + Id, cn);
                cmd.ExecuteNonQuery();
                MySqlCommand cmd1 = new MySqlCommand("delete from challan_transaction where IT_Id=" + Id, cn);
                cmd1.ExecuteNonQuery();


                cn = objCmp.ConnectForReader(0);
                // Item ids are collected before the delete, one row per S_ItemId, so each item is
                // recalculated once afterwards.
                String query = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = 'C'  group by S_ItemId  ";
                MySqlDataAdapter Ad = new MySqlDataAdapter(query, cn);
                DataTable DT = new DataTable();
                Ad.Fill(DT);
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd3 = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType='C'", cn);
                cmd3.ExecuteNonQuery();

                for (int i = 0; i < DT.Rows.Count; i++)
                    {

                    long ItemId = long.Parse(DT.Rows[i]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(ItemId, objCmp, oGlobal, ObjAmiDL);

                    }

                if (OrderId > 0)
                    {

                    // Called only after the challan lines are gone; its result is not checked.
                    UpdateOrderClearEdit_TALMERA(OrderId);
                    }

                return 0;

                }
            catch (Exception ex)
                {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return -1;



                }
            }

        public int UpdateOrderClearEdit_TALMERA(long EditOrderId)
            {
            try
                {
                // Same recomputation as UpdateOrderClearEdit_MILEVIA; the only difference is the
                // column OrderQty is read from.
                cn = objCmp.ConnectForReader(0);
                String OrderQuery = "Select * from  order_transaction where  IT_Id = " + EditOrderId;
                MySqlCommand OrderCom = new MySqlCommand(OrderQuery, cn);
                MySqlDataReader OrderRd = OrderCom.ExecuteReader();
                double OrderQty = 0;
                int challanSrNo = 0;
                long ItemId = 0;
                while (OrderRd.Read())
                    {
                    int ChallanNoOfSrNo = 0;
                    string ManualClear = "";
                    string Cleared = "F";
                    string OT_Cleared = "";
                    ItemId = Convert.ToInt64(OrderRd["IT_ItemId"].ToString());
                    // IT_Mtrs here, so the order side and the summed challan side both come from
                    // IT_Mtrs columns.
                    OrderQty = Convert.ToDouble(OrderRd["IT_Mtrs"].ToString());
                    challanSrNo = Convert.ToInt16(OrderRd["IT_SrNo"].ToString());
                    ManualClear = OrderRd["IT_ManualCleared"].ToString();
                    cn = objCmp.ConnectForReader(1);
                        // One row per order line, as in the MILEVIA copy: count of it_extra1 = 'T'
                        // challan lines and the it_Mtrs sum of it_flag = 0 challan lines for this
                        // order, item and SrNo.
                        String ChallanSql = " select * from " +
                    "   (select sum(IT_Mtrs) OrderQty " +
                    " from order_transaction where it_Id = " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + challanSrNo + ")OT " +
                    "  CROSS  JOIN " +
                    "   (select count(*)  Challan from challan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + challanSrNo + " and it_extra1 = 'T')CT" +
                    " cross join " +
                    "    (select sum(it_Mtrs) ChallanQty from challan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + challanSrNo + " and  it_flag = 0  )CT1" +
                    "";
                    MySqlCommand ChallanCom = new MySqlCommand(ChallanSql, cn);
                    MySqlDataReader ChallanRd = ChallanCom.ExecuteReader();
                    while (ChallanRd.Read())
                        {
                        double DBOrderQty = 0;
                        double ChallanQty = 0;
                        double TotalQty = 0;
                        ChallanNoOfSrNo = int.Parse(ChallanRd["Challan"].ToString());
                        if (ChallanRd["ChallanQty"].ToString() != "" && ChallanRd["ChallanQty"] != null)
                            {
                            ChallanQty = Convert.ToDouble(ChallanRd["ChallanQty"].ToString());
                            }
                        TotalQty = ChallanQty + DBOrderQty;
                        // Example: order line of 50 against challan lines of 30 and 25 gives 55,
                        // so 'T'; with only the 30 line it is 'F'.
                        if (OrderQty <= TotalQty)
                            {
                            OT_Cleared = "T";
                            }
                        else
                            {
                            OT_Cleared = "F";
                            }
                        if (ChallanNoOfSrNo > 0)
                            {
                            Cleared = "T";

                            }

                        cn = objCmp.ConnectForReader(2);
                        String clrOrderSql = "Update  order_transaction set It_Cleared ='" + OT_Cleared + "' , IT_manualCleared = '" + Cleared + "' where It_Id = " + EditOrderId + " and it_srno = " + challanSrNo + " and it_itemId = " + ItemId + " ";
                        MySqlCommand clrOrderCom = new MySqlCommand(clrOrderSql, cn);
                        clrOrderCom.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader(2);
                        // A zero count marks the order master 'T', any other count 'F', recomputed
                        // after each order line.
                        String SelecttxtQuery = "select count(*) from order_transaction where IT_Id= " + EditOrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand Select = new MySqlCommand(SelecttxtQuery, cn);
                        int Count = int.Parse(Select.ExecuteScalar().ToString());
                        if (Count == 0)
                            {
                            String clrOrderSq1 = "Update  order_master set IM_Cleared ='T' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand clrOrderCom1 = new MySqlCommand(clrOrderSq1, cn);
                            clrOrderCom1.ExecuteNonQuery();
                            }
                        else
                            {
                            String clrOrderSq1 = "Update  order_master set IM_Cleared ='F' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand clrOrderCom1 = new MySqlCommand(clrOrderSq1, cn);
                            clrOrderCom1.ExecuteNonQuery();
                            }

                        }

                    }

                // Returns 1 on completion and 0 after a caught error.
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
        #endregion
        /*___________________________________________________  For TALMERA ________________________________________________________________ */

        public void Read_Transaction_Data_Invoice_MILEVIA(ref Challan ObjInvoice, long Id)
            {
            try
                {
                // Inner join with items, so a challan line whose IT_ItemId has no items row is
                // left out of the result.
                cn = objCmp.ConnectForReader(0);
                String MySql = "";
                MySql += " select * from ( ";
                MySql += " Select IT.*,I.Im_ItemName ItemName from challan_transaction IT, items I   ";
                MySql += " WHERE I.IM_ItemId = IT.IT_ItemId and IT.IT_Id=" + Id + "";
                MySql += "  ) A ";
                MySql += " left join "; 
                // Sums SR_Mtrs per SR_SrNo over stock_reference rows of type 'I' for this Id; the
                // left join keeps challan lines with no such rows, where RcvdMtrs is NULL.
                MySql += " (select sum(SR_Mtrs) RcvdMtrs,SR_RefId,SR_SrNo from stock_reference  ";
                MySql += " where SR_RefId = " + Id + " and SR_RefType  = 'I' Group by SR_RefId, SR_SrNo) B ";
                MySql += " on A.IT_Id = B.Sr_RefId and A.IT_SrNo = B.SR_SrNo ";
                // Ordering by IT_SrNo makes ItemDetail come out in line order.
                MySql += " order by A.IT_SrNo ";
                MySqlCommand Com = new MySqlCommand(MySql, cn);

                MySqlDataReader Rd = Com.ExecuteReader();





                // Each row is appended to ObjInvoice.ItemDetail; entries already in the list are
                // kept, so a second call for the same Id adds the lines again.
                while (Rd.Read())
                    {
                    ChallanTransaction Transaction = new ChallanTransaction();

                    Transaction.Id__IT_Id = Convert.ToInt64(Rd["IT_Id"].ToString());
                    Transaction.SrNo__IT_SrNo = Convert.ToInt32(Rd["IT_SrNo"].ToString());
                    Transaction.ItemId__IT_ItemId = Convert.ToInt32(Rd["IT_ItemId"].ToString());
                    Transaction.ItemName = Rd["ItemName"].ToString();
                    Transaction.Pcs__IT_Pcs = Convert.ToDouble(Rd["IT_Pcs"].ToString());
                    Transaction.Packing__IT_Packing = Convert.ToDouble(Rd["IT_Packing"].ToString());
                    Transaction.Cut__IT_Cut = Convert.ToDouble(Rd["IT_Cut"].ToString());
                    Transaction.Mtrs__IT_Mtrs = Convert.ToDouble(Rd["IT_Mtrs"].ToString());
                    
                    Transaction.RateType__IT_RateType = Rd["IT_RateType"].ToString();
                    Transaction.StockQty__IT_StockQty = Convert.ToDouble(Rd["IT_StockQty"].ToString());
                    Transaction.InvQty__IT_InvQty = Convert.ToDouble(Rd["IT_InvQty"].ToString());
                    Transaction.Rate__IT_Rate = Convert.ToDouble(Rd["IT_Rate"].ToString());
                    Transaction.SubTotal__IT_SubTotal = Convert.ToDouble(Rd["IT_SubTotal"].ToString());
                    Transaction.Desc1__IT_Desc1 = Rd["IT_Desc1"].ToString();
                    Transaction.Desc2__IT_Desc2 = Rd["IT_Desc2"].ToString();
                    Transaction.Desc3__IT_Desc3 = Rd["IT_Desc3"].ToString();
                    Transaction.Desc4__IT_Desc4 = Rd["IT_Desc4"].ToString();
                    Transaction.Remark1__IT_Remark1 = Rd["IT_Remark1"].ToString();
                    Transaction.Remark2__IT_Remark2 = Rd["IT_Remark2"].ToString();
                    Transaction.Extra1__IT_Extra1 = Rd["IT_Extra1"].ToString();
                    Transaction.Extra2__IT_Extra2 = Rd["IT_Extra2"].ToString();
                    Transaction.Extra3__IT_Extra3 = Rd["IT_Extra3"].ToString();
                    Transaction.Extra4__IT_Extra4 = Rd["IT_Extra4"].ToString();
                    Transaction.StockRemarks__IT_StockRemarks = Rd["IT_StockRemarks"].ToString();
                    // IT_RefId, IT_ChallanId and IT_OrderId are checked first, so an empty value
                    // leaves the matching property at its default.
                    if (Rd["IT_RefId"] != null && Rd["IT_RefId"].ToString() != "")
                        {
                        Transaction.RefId__IT_refId = Convert.ToInt64(Rd["IT_RefId"].ToString());
                        }
                    if (Rd["IT_ChallanId"] != null && Rd["IT_ChallanId"].ToString() != "")
                        {
                        Transaction.ChallanId__IT_ChallanId = Convert.ToInt64(Rd["IT_ChallanId"].ToString());
                        }
                    if (Rd["It_OrderId"] != null && Rd["IT_OrderId"].ToString() != "")
                        {
                        Transaction.OrderId__IT_OrderId = Convert.ToInt64(Rd["IT_OrderId"].ToString());
                        }
                    Transaction.RefType__IT_RefType = Rd["IT_RefType"].ToString();
                    Transaction.Cleared__IT_Cleared = Rd["IT_CLeared"].ToString();
                    Transaction.ManualClear__IT_ManualCLeared = Rd["IT_ManualCLeared"].ToString();
                    Transaction.DiscPer__IT_DisPer = Convert.ToDouble(Rd["IT_DisPer"].ToString());
                    Transaction.VatPer__IT_VatPer = Convert.ToDouble(Rd["IT_VatPer"].ToString());
                    Transaction.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(Rd["IT_AddTaxPer"].ToString());
                    Transaction.DisAmt__IT_DisAmt = Convert.ToDouble(Rd["IT_DisAmt"].ToString());
                    Transaction.VatAmt__IT_VatAmt = Convert.ToDouble(Rd["IT_VatAmt"].ToString());
                    Transaction.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(Rd["IT_AddtaxAmt"].ToString());
                    Transaction.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(Rd["IT_ToatalRare1"].ToString());
                    Transaction.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(Rd["IT_ToatalRare2"].ToString());
                    Transaction.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(Rd["IT_ToatalRare3"].ToString());

                    Transaction.MRP__IT_MRP = Convert.ToDouble(Rd["IT_MRP"].ToString());
                    Transaction.PTS__IT_PTS = Convert.ToDouble(Rd["IT_PTS"].ToString());
                    Transaction.PTR__IT_PTR = Convert.ToDouble(Rd["IT_PTR"].ToString());
                    Transaction.FreeQty__IT_FreeQty = Convert.ToDouble(Rd["IT_FreeQty"].ToString());
                    // An empty IT_MfgDate leaves MfgDate__IT_MfgDate at its default.
                    if (Rd["IT_MfgDate"].ToString() != "" && Rd["IT_MfgDate"] != null)
                        {
                        Transaction.MfgDate__IT_MfgDate = Convert.ToDateTime(Rd["IT_MfgDate"].ToString());
                        }

                    // RcvdQty is set only when stock_reference rows exist for this SrNo; otherwise
                    // it keeps its default.
                    if (Rd["RcvdMtrs"] != null && Rd["RcvdMtrs"].ToString() != "")
                        {
                        Transaction.RcvdQty = Convert.ToDouble(Rd["RcvdMtrs"].ToString());
                        }


                    ObjInvoice.ItemDetail.Add(Transaction);

                    }
                Rd.Close();
                }
            catch (Exception ex)
                {
                // On error the lines added before the failure stay in ItemDetail, and the caller
                // gets no signal beyond the message box and log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                }
            }


        public int GetTotalSRFlagForMILEVIA(Int64 Id)
            {
            try
                {
                // Finds the highest IT_flag among challan lines of order Id and returns one more
                // than it.
                cn = objCmp.ConnectForReader(1);
                
                // GROUP BY IT_ORDERId gives no row at all when the order has no challan lines,
                // which HasRows detects.
                String TransSqlQry = "select  max(IT_flag) TotalFlag from challan_transaction  WHERE IT_ORDERId = " + Id + " GROUP BY IT_ORDERId ";
                MySqlCommand command = new MySqlCommand(TransSqlQry, cn);
                MySqlDataReader Result = command.ExecuteReader();
                int TotalFlag = 0;
                if (Result.HasRows)
                    {
                    Result.Read();
                    // A NULL max (all IT_flag values NULL) reads as an empty string, which
                    // Convert.ToInt16 rejects, so the catch returns 0.
                    TotalFlag = Convert.ToInt16(Result["TotalFlag"].ToString());
                    }
                // Example: highest flag 3 returns 4; no challan lines returns 1.
                TotalFlag++;
                Result.Close();
                return TotalFlag;

                }
            catch (Exception ex)
                {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // 0 after an error cannot be mistaken for a success result, whose smallest value
                // is 1.
                return 0;

                }
            }
        }
    }
