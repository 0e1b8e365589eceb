/*
 * Reads MySQL order, challan and invoice tables into Order and OrderTransaction objects that show
 * how much of each order is still outstanding. Two order-level reads list a customer's uncleared
 * orders of one prefix with ordered and delivered totals. Two line-level reads list one order's
 * lines: one for building a new challan, and one for editing a challan whose own lines must not
 * count against themselves. Each method stores a connection from objCmp.ConnectForReader(0) in the
 * shared cn field, runs one parameterized query and reads the rows into a new list. On any
 * exception each method shows a message box, writes the shared LogMessage to the exception log and
 * returns null instead of a list.
 */
using System;
using System.Collections.Generic;

using MySql.Data;
using MySql.Data.MySqlClient;

using IxveRix.Defination;
using LorraTor;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {

        /// <summary>
        /// Lists a customer's uncleared orders with the given prefix in id order, one Order per
        /// order, each with its total ordered pieces and its total pieces already invoiced.
        /// </summary>
        public List<Order> ReadPendingOrder(Int64 CustId, Int64 EditOrderId, Int64 EditId, String Type)
        {
            try
            {
                List<Order> List_pendingOrder = new List<Order>();

                cn = objCmp.ConnectForReader(0);
                String sqlCom;
                sqlCom = "";

                sqlCom += "SELECT * FROM ";
                // Subquery A joins each order header to its lines (header IM_Id equals line IT_Id)
                // and sums IT_Pcs per order as OrderQty; this inner join drops an order that has
                // no lines.
                sqlCom += "( select   OM.*,sum(IT_Pcs) OrderQty from order_master OM,order_transaction IT  where OM.IM_Id = IT.IT_Id  ";
                sqlCom += "  and  ( OM.IM_CustId = @CustId   and   OM.IM_Cleared != 'T' and OM.IM_prefix = @Type ";
                // With an edit id, the OR sits inside the bracket, so the edited order is included
                // even if it is cleared, belongs to another customer or has another prefix.
                if (EditOrderId > 0)
                    sqlCom += " or   OM.IM_Id = @EditOrderId ";

                sqlCom += " ) group by IM_Id) A";

                // B sums invoiced pieces per order over invoice rows with It_Flag = 0; the LEFT
                // JOIN keeps orders that have no invoices, and their InvoiceQty is NULL.
                sqlCom += "  LEFT JOIN (SELECT SUM(IT_PCS) InvoiceQty , IT_OrderId,IT_ID ";
                sqlCom += "  from invoice_transaction  where It_Flag = 0  group by IT_OrderId) B ";

                sqlCom += "  ON A.IM_ID = B.IT_OrderId  ";

                sqlCom += "  order by A.IM_ID ";



                MySqlCommand cmd = new MySqlCommand(sqlCom, cn);
                cmd.Parameters.AddWithValue("@CustId", CustId);
                cmd.Parameters.AddWithValue("@Type", Type);
                cmd.Parameters.AddWithValue("@EditOrderId", EditOrderId);
                MySqlDataReader dt = cmd.ExecuteReader();

                while (dt.Read())
                {
                    Order inv = new Order();
                    inv.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    inv.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    inv.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    inv.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    // A NULL column comes back as DBNull, whose ToString is empty, so this check
                    // leaves the property at its default instead of letting Convert throw.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        inv.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    inv.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();

                    // NULL when no invoice rows match the order, and InvQty then keeps its
                    // default. Example: lines of 10 and 5 pieces with 4 invoiced give Pcs 15 and
                    // InvQty 4.
                    if (dt["InvoiceQty"] != null && dt["InvoiceQty"].ToString() != "")
                    {
                        inv.OrderTrn.InvQty__IT_InvQty = Convert.ToDouble(dt["InvoiceQty"].ToString());
                    }

                    if (dt["OrderQty"] != null && dt["OrderQty"].ToString() != "")
                    {
                        inv.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dt["OrderQty"].ToString());
                    }

                    List_pendingOrder.Add(inv);
                }
                dt.Close();
                return List_pendingOrder;
            }
            catch (Exception Ex)
            {
                // Any failure, including a conversion error on one row, ends the whole call with
                // null, so callers must test for null rather than for an empty list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;/// Write To Global Log File
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
     

        /// <summary>
        /// Lists the same kind of orders as ReadPendingOrder but measured in metres: each Order
        /// gets its ordered metres, its number of lines and the metres already placed on challans.
        /// </summary>
        public List<Order> ReadOrderNo_TALMERA(Int64 CustId, Int64 EditOrderId, Int64 EditId, String Type)
        {
            try
            {
                List<Order> List_pendingOrder = new List<Order>();

                cn = objCmp.ConnectForReader(0);
                String sqlCom;
                sqlCom = "";

                sqlCom += "SELECT * FROM ";
                // There are no brackets here, and AND binds tighter than OR, so with an edit id
                // the filter reads (customer and not cleared and prefix) or the edited order.
                sqlCom += "(select   OM.* from order_master OM  where   OM.IM_CustId = @CustId  and   OM.IM_Cleared != 'T' and OM.IM_prefix = @Type ";
                if (EditOrderId > 0)
                    sqlCom += " or   OM.IM_Id = @EditOrderId ";

                sqlCom += ")OM1 LEFT JOIN ";
                // OT1 totals metres and counts lines per order; the join is LEFT, so an order
                // without lines still appears, with NULL Mtrs and items.
                sqlCom += "(select sum(IT_Mtrs) Mtrs , Count(*) items ,IT_Id ,IT_OrderId from order_transaction group by IT_Id) OT1 ON OT1.IT_ID = OM1.IM_ID LEFT JOIN  ";
                // CT1 totals challan metres per order and is joined through OT1.IT_Id, so an order
                // without lines also gets no challan total.
                sqlCom += " (select sum(IT_Mtrs) InvMtrs, IT_OrderId,IT_ID from challan_transaction  ";
                // Leaves out the challan being edited, so its own metres are not counted as
                // already delivered against the order.
                if (EditId > 0)
                    sqlCom += " where IT_Id != @EditId ";

                sqlCom += " group by IT_OrderId) CT1  ON  OT1.IT_Id = CT1.it_OrderId  ";



                MySqlCommand cmd = new MySqlCommand(sqlCom, cn);
                cmd.Parameters.AddWithValue("@CustId", CustId);
                cmd.Parameters.AddWithValue("@Type", Type);
                cmd.Parameters.AddWithValue("@EditOrderId", EditOrderId);
                cmd.Parameters.AddWithValue("@EditId", EditId);
                MySqlDataReader dt = cmd.ExecuteReader();

                while (dt.Read())
                {
                    double DblChlnMtrs = 0;
                    double DblInvMtrs = 0;
                    Order inv = new Order();
                    inv.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    inv.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    inv.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    inv.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        inv.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    inv.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();

                    if (dt["Mtrs"].ToString() != "" && dt["Mtrs"].ToString() != "")
                    {
                        inv.OrderTrn.Mtrs__IT_Mtrs = Convert.ToDouble(dt["Mtrs"].ToString());
                    }

                    // The line count is stored in the SrNo property of OrderTrn, not as a serial
                    // number.
                    if (dt["items"] != null && dt["items"].ToString() != "")
                    {
                        inv.OrderTrn.SrNo__IT_SrNo = Int32.Parse(dt["items"].ToString());
                    }
                    if (dt["InvMtrs"] != null && dt["InvMtrs"].ToString() != "")
                    {
                        DblChlnMtrs = Convert.ToDouble(dt["InvMtrs"].ToString());
                    }
                    // InvQty ends up as the challan metre total, or 0 when no challan rows
                    // matched. Example: lines of 25 and 15 metres with 12 on other challans give
                    // Mtrs 40, SrNo 2 and InvQty 12.
                    inv.OrderTrn.InvQty__IT_InvQty = DblChlnMtrs + DblInvMtrs;

                    List_pendingOrder.Add(inv);
                }
                dt.Close();
                return List_pendingOrder;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;/// Write To Global Log File
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }


        /// <summary>
        /// Returns the open lines of order SelectedId with the metres still to be sent, for
        /// building a new challan; lines already fully covered by challans and invoices are left
        /// out.
        /// </summary>
        public List<OrderTransaction> Read_ChallanTransactionForTALMERA(Int64 SelectedId)
{
    try
    {

        List<OrderTransaction> List_OrderTransaction = new List<OrderTransaction>();

        cn = objCmp.ConnectForReader(0);

        String sSql;

        sSql = "select * from ";
        sSql += " (select OT.*,I.IM_ItemName ItemName ";
        sSql += " from  order_transaction OT  ,items I";

        // Only lines that are neither cleared nor manually cleared are read, and the inner join
        // with items drops any line whose item id is not in items.
        sSql += " where OT.IT_ItemId = I.IM_ItemId and OT.IT_Id = @SelectedId and OT.IT_Cleared != 'T' and IT_Manualcleared != 'T') OT LEFT JOIN";

        // CT totals metres on uncleared challan rows with IT_Flag = 0, per serial number and
        // order; the join also matches on item id.
        sSql += " (select sum(IT_Mtrs) InvQty , IT_OrderId ,IT_ItemId, It_SRNo from challan_transaction where IT_Flag = 0  and IT_Cleared !='T'";
        sSql += "  Group by IT_SrNO,IT_OrderId) CT";

        sSql += " on OT.IT_Id = CT.IT_OrderId AND OT.IT_ItemId = CT.IT_ItemId  and OT.IT_SrNo = CT.IT_SrNo";

        // IT1 totals invoiced metres for the same order, limited to rows with IT_Flag = 0 and
        // IT_Extra2 = '0', grouped the same way and joined on order, item and serial number.
        sSql += " left join(select sum(IT_Mtrs) InvoiceQTY ,IT_OrderId ,IT_ItemId, It_SRNo from " +
            "invoice_transaction where IT_OrderId = @SelectedId and  IT_Flag = 0  " +
            "and IT_Extra2 = '0' group by IT_SrNO,IT_OrderId) IT1  ";


        sSql += "  ON  OT.IT_Id = IT1.IT_OrderId AND OT.IT_ItemId = IT1.IT_ItemId  and OT.IT_SrNo = IT1.IT_SrNo";
        MySqlCommand cmd = new MySqlCommand(sSql, cn);
        cmd.Parameters.AddWithValue("@SelectedId", SelectedId);
        MySqlDataReader dt = cmd.ExecuteReader();

        while (dt.Read())
        {
            double DblPcsQty;
            double DblChlnQty = 0,DblInvQty = 0;
            double DblInvOrdQty = 0;

            OrderTransaction pinv = new OrderTransaction();
            // The columns read here without a guard must be non-NULL: an empty string makes
            // Convert or Int32.Parse throw, and the catch then returns null for the whole call.
            pinv.Id__IT_Id = Convert.ToInt64(dt["It_Id"].ToString());
            pinv.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
            pinv.ItemName = dt["Itemname"].ToString();
            DblPcsQty = Convert.ToDouble(dt["IT_Mtrs"].ToString());
            pinv.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
            pinv.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
            pinv.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
            pinv.RateType__IT_RateType = dt["IT_RateType"].ToString();
            pinv.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
            pinv.SrNo__IT_SrNo = Int32.Parse(dt["IT_SRNo"].ToString());
            pinv.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
            pinv.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();

            if (dt["InvQty"] != null && dt["InvQty"].ToString() != "")
            {
                DblChlnQty = Convert.ToDouble(dt["InvQty"].ToString());
            }

            if (dt["InvoiceQTY"] != null && dt["InvoiceQTY"].ToString() != "")
            {
                DblInvQty = Convert.ToDouble(dt["InvoiceQTY"].ToString());
            }

            // This is the metres already dispatched against the line, challans plus invoices; each
            // part is 0 when its join found nothing.
            DblInvOrdQty = DblChlnQty + DblInvQty;

            // The fields are reused: MRP holds the ordered metres, Mtrs the remainder, Pcs the
            // ordered pieces and PTS the dispatched metres.
            pinv.MRP__IT_MRP = DblPcsQty;
            pinv.Mtrs__IT_Mtrs  = DblPcsQty - DblInvOrdQty;
            pinv.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
            pinv.PTS__IT_PTS = DblInvOrdQty;
            // Keeps only lines with metres left. Example: 100 ordered, 30 on challans and 20
            // invoiced give Mtrs 50 and PTS 50, and the line is kept; with 60 and 40 the remainder
            // is 0 and the line is skipped.
            if (pinv.MRP__IT_MRP > DblInvOrdQty)
            {
                List_OrderTransaction.Add(pinv);
            }
         
        }
        dt.Close();
        return List_OrderTransaction;
    }
    catch (Exception Ex)
    {
        LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;/// Write To Global Log File
        System.Windows.Forms.MessageBox.Show(LogMessage);
        oGlobal.objLog.WriteExceptionLog(LogMessage);
        return null;
    }
}

        /// <summary>
        /// Reads every line of the existing challan Id, with the ordered metres of order SelectedId
        /// and the metres on that order's other challans, so an edit screen can show them; unlike
        /// the read above, no line is filtered out.
        /// </summary>
        public List<OrderTransaction> Read_ChallanTransactionForTALMERA_ForEdit(Int64 SelectedId, Int64 Id)
        {
            try
            {
                
                List<OrderTransaction> List_OrderTransaction = new List<OrderTransaction>();

                cn = objCmp.ConnectForReader(0);

                String sSql;

                sSql = "  select * from " ;
                sSql += "  (select CT.*,I.IM_ItemName ItemName from  challan_transaction CT ,items I ";
                // The base rows are the challan's own lines joined to items, so each line of
                // challan Id comes back whatever its flag or remaining quantity.
                sSql += "  where CT.IT_ItemId = I.IM_ItemId and CT.IT_Id = @Id ) CT LEFT JOIN  ";

                sSql += " (select sum(IT_Mtrs) PcsQty,IT_ItemId OTItemId, It_SRNo OTSRNo ,IT_ManualCLeared OTMANUAL from order_transaction  ";
                sSql += " where IT_Id = @SelectedId";
                sSql += "   Group by IT_SrNO,IT_OrderId) OT  ";

                // Order totals attach only to challan lines with IT_FLAG = 0 that share the serial
                // number and item; other lines get NULL PcsQty.
                sSql += " ON CT.IT_SrNo = OT.OTSRNo  and  CT.IT_ItemId = OT.OTItemId AND CT.IT_FLAG = 0 LEFT JOIN   ";

                sSql += " (SELECT SUM(IT_Mtrs) RcvdPcs,IT_OrderId CTOrderId ,It_SrNo CTSrNo,it_ItemId CTItemId ,IT_FLAG  ";
                // CT1 sums metres on the order's other challans (IT_Id != @Id) that are unflagged
                // and uncleared, so the challan being edited does not count against itself.
                sSql += "  FROM challan_transaction where it_orderid =@SelectedId and IT_Id != @Id and IT_Flag = 0 and IT_Cleared != 'T'  ";
                sSql += "  group by IT_SrNo,IT_OrderId) CT1  ON CT1.CTOrderId = CT.IT_OrderId and   ";

                sSql += "  CT1.CTsrno = CT.IT_SrnO AND CT.IT_FLAG = 0 AND CT1.CTItemId = CT.It_ItemId   ";

               MySqlCommand cmd = new MySqlCommand(sSql, cn);
                cmd.Parameters.AddWithValue("@SelectedId", SelectedId);
                cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dt = cmd.ExecuteReader();

                while (dt.Read())
                {

                    OrderTransaction pinv = new OrderTransaction();
                    double DblPcsQty;
                    double RcvdPcsQty = 0, InvPcsQty = 0;
                    double RcvdInvPcsQty = 0;

                    pinv.Id__IT_Id = Convert.ToInt64(dt["It_Id"].ToString());
                    pinv.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    pinv.ItemName = dt["Itemname"].ToString();
                    DblPcsQty = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    pinv.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    pinv.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    pinv.Desc2__IT_Desc2 = dt["IT_Desc2"].ToString();
                    pinv.RateType__IT_RateType = dt["IT_RateType"].ToString();
                    pinv.Desc3__IT_Desc3 = dt["IT_Desc3"].ToString();
                    pinv.SrNo__IT_SrNo = Int32.Parse(dt["IT_SRNo"].ToString());
                    pinv.Remark1__IT_Remark1 = dt["IT_Remark1"].ToString();
                    pinv.Remark3__IT_Remark3 = dt["IT_Remark3"].ToString();




                    if (dt["PcsQty"] != null && dt["PcsQty"].ToString() != "")
                    {
                        RcvdPcsQty = Convert.ToDouble(dt["PcsQty"].ToString());
                    }
                    else
                    {
                        RcvdPcsQty = 0;
                    }

                    // MRP is set to the ordered metres only when a nonzero total was found;
                    // otherwise it keeps its default.
                    if (RcvdPcsQty != 0)
                    {
                        pinv.MRP__IT_MRP = RcvdPcsQty;
                    }

                    // Pcs and Mtrs come from the challan line itself, that is, what this challan
                    // currently holds.
                    if (dt["IT_Pcs"] != null && dt["IT_Pcs"].ToString() != "")
                    {
                        pinv.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                    }

                    if (dt["IT_Mtrs"] != null && dt["IT_Mtrs"].ToString() != "")
                    {
                        pinv.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());

                    }
                    // When other challans matched, RcvdPcsQty is replaced by their metre total,
                    // and that total becomes PTS.
                    if (dt["RcvdPcs"] != null && dt["RcvdPcs"].ToString() != "")
                    {
                        RcvdPcsQty = Convert.ToDouble(dt["RcvdPcs"].ToString());
 
                    }


                    RcvdInvPcsQty = RcvdPcsQty + InvPcsQty;

                 
                        pinv.PTS__IT_PTS = RcvdInvPcsQty;
                   

                    // The flag is copied so the caller can tell line states apart; Convert.ToInt16
                    // throws on a NULL flag, which ends the call in the null return.
                    pinv.Flag__IT_Flag = Convert.ToInt16(dt["IT_Flag"].ToString());
                    pinv.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();

                    List_OrderTransaction.Add(pinv);
                }
                dt.Close();
                return List_OrderTransaction;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;/// Write To Global Log File
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

       

    }
}
