/*
 * Reads order lines and order headers from MySQL and works out, for each order line, how much is
 * already covered by purchase challans, sales challans, purchases or invoices. Each method assigns
 * a reader connection to the shared cn field through objCmp and runs one joined SQL query whose
 * left joins add up the covered quantities. It then maps each row onto an OrderTransaction or
 * Order, reusing fields such as MRP, Mtrs, Pcs and PTS to carry ordered, covered and remaining
 * quantities. The non-edit readers drop lines that are already fully covered. The edit readers
 * return the lines of one existing challan along with totals from the order's other challans, and
 * any exception is shown, logged and turned into a null return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using IxveRix.Defination;
using LorraTor;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region Functions

        #region For Reader
        #region For MILEVIA
        #region Read_PurchaseChallanTransaction
        /// <summary>
        /// Returns the lines of order SelectedId that still have metres left to receive, measured
        /// against purchase challans and purchase entries. Lines whose cleared or manual cleared
        /// flag is 'T' are filtered out in the query, and the item name comes from the items join.
        /// </summary>
        public List<OrderTransaction> Read_PurchaseChallanTransactionForMILEVIA(long SelectedId)
        {
            try
            {

                List<OrderTransaction> oReturn = new List<OrderTransaction>();

                // Assigns the shared cn field, so the command below runs on whatever connection
                // ConnectForReader(0) returns.
                cn = objCmp.ConnectForReader(0);

                String sComd = "";

                sComd = "select * from ";
                sComd += " (select OT.*,I.IM_ItemName ItemName ";
                sComd += " from  order_transaction OT  ,items I";
                // The inner join to items drops any order line whose item id has no items row.
                sComd += " where OT.IT_ItemId = I.IM_ItemId and OT.IT_Id = @SelectedId and OT.IT_Cleared != 'T' and IT_Manualcleared != 'T') OT LEFT JOIN";
                // Challan metres are summed per serial number and order across all orders, using
                // only flag 0 lines that are not cleared. The ON clause then keeps only the total
                // for this order, item and serial number.
                sComd += " (select sum(IT_Mtrs) InvQty, IT_OrderId ,IT_ItemId, It_SRNo from purchasechallan_transaction where IT_Flag = 0  and IT_Cleared !='T'";
                sComd += "  Group by IT_SrNO,IT_OrderId) CT";
                sComd += " on OT.IT_Id = CT.IT_OrderId AND OT.IT_ItemId = CT.IT_ItemId  and OT.IT_SrNo = CT.IT_SrNo";
                // Purchase entries count only with flag 0 and IT_Extra2 '0', and the subquery
                // already limits them to this order.
                sComd += " left join(select sum(It_Mtrs) InvoiceQTY ,IT_OrderId ,IT_ItemId, It_SRNo from purchase_transaction where IT_OrderId = @SelectedId and  IT_Flag = 0  and IT_Extra2 = '0' group by IT_SrNO,IT_OrderId) IT1  ";
                sComd += "  ON  OT.IT_Id = IT1.IT_OrderId AND OT.IT_ItemId = IT1.IT_ItemId  and OT.IT_SrNo = IT1.IT_SrNo";

                MySqlCommand oCmd = new MySqlCommand(sComd, cn);
                // The order id goes in as a bound parameter rather than being pasted into the SQL
                // text.
                oCmd.Parameters.AddWithValue("@SelectedId", SelectedId);

                MySqlDataReader oRead = oCmd.ExecuteReader();
                while (oRead.Read())
                {
                    double dDCQty = 0;
                    double dInvoiceQty = 0;
                    double dPCSQty = 0;

                    double dBalQty = 0;

                    OrderTransaction oTrn = new OrderTransaction();

                    oTrn.Id__IT_Id = Convert.ToInt64(oRead["It_Id"].ToString());

                    oTrn.ItemId__IT_ItemId = Convert.ToInt32(oRead["IT_ItemId"].ToString());
                    oTrn.ItemName = oRead["Itemname"].ToString();
                    // On this side the ordered quantity is the order line's metres, and the
                    // order's pieces go to PTS below.
                    dPCSQty = Convert.ToDouble(oRead["IT_Mtrs"].ToString());
                    oTrn.Rate__IT_Rate = Convert.ToDouble(oRead["IT_Rate"].ToString());
                    oTrn.SubTotal__IT_SubTotal = Convert.ToDouble(oRead["IT_SubTotal"].ToString());
                    oTrn.Desc2__IT_Desc2 = oRead["IT_Desc2"].ToString();
                    oTrn.Desc3__IT_Desc3 = oRead["IT_Desc3"].ToString();
                    oTrn.SrNo__IT_SrNo = int.Parse(oRead["IT_SRNo"].ToString());
                    oTrn.Remark1__IT_Remark1 = oRead["IT_Remark1"].ToString();
                    oTrn.Remark3__IT_Remark3 = oRead["IT_Remark3"].ToString();


                    // A line with no matching challan total reads as DBNull, whose ToString is
                    // empty, so the challan quantity stays 0.
                    if (oRead["InvQty"] != null && oRead["InvQty"].ToString() != "")
                    {
                        dDCQty = Convert.ToDouble(oRead["InvQty"].ToString());
                    }

                    if (oRead["InvoiceQTY"] != null && oRead["InvoiceQTY"].ToString() != "")
                    {
                        dInvoiceQty = Convert.ToDouble(oRead["InvoiceQTY"].ToString());
                    }

                    // The covered quantity is challan metres plus purchase metres. Example: 100
                    // ordered, 30 on challans and 20 purchased gives Mtrs 50, Pcs 50 still open,
                    // and MRP holding the ordered 100.
                    dBalQty = dDCQty + dInvoiceQty;
                    oTrn.MRP__IT_MRP = dPCSQty;
                    oTrn.Mtrs__IT_Mtrs = dBalQty;
                    oTrn.Pcs__IT_Pcs = dPCSQty - dBalQty;
                    oTrn.PTS__IT_PTS =  Convert.ToDouble(oRead["IT_Pcs"].ToString());

                    // Only lines with something outstanding are returned. With 100 ordered and 100
                    // covered, or more covered than ordered, the line is dropped.
                    if (oTrn.MRP__IT_MRP > oTrn.Mtrs__IT_Mtrs)
                    {
                        oReturn.Add(oTrn);
                    }
                }
                oRead.Close();                

                return oReturn;

            }
            catch (Exception Ex)
            {
                // Builds a message from the class and method name, shows it in a message box and
                // writes it to the exception log. It then returns null, so callers must test for
                // null as well as for an empty list.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }

        /// <summary>
        /// Reloads the lines of existing purchase challan Id raised against order SelectedId. MRP
        /// gets the order's metres, Pcs the line's own pieces, and Mtrs the metres already taken by
        /// the order's other open challans, so the challan being edited is not counted against
        /// itself. Unlike the non-edit reader, every line of the challan is returned, with no
        /// balance filter.
        /// </summary>
        public List<OrderTransaction> Read_PurchaseChallanTransactionForMILEVIA_ForEdit(long SelectedId, long Id)
        {
            try
            {

                List<OrderTransaction> oReturn = new List<OrderTransaction>();

                cn = objCmp.ConnectForReader(0);

                String sComd = "";

                // The base rows are the challan's own lines, with the item name attached through
                // the items join.
                sComd = "  select * from   (select CT.*,I.IM_ItemName ItemName from  purchasechallan_transaction CT ,items I ";
                sComd += "  where CT.IT_ItemId = I.IM_ItemId and CT.IT_Id = @Id ) CT LEFT JOIN  ";
                // Order totals for SelectedId per serial number: metres as InvQty and pieces as
                // PcsQty. They join on serial number and item, and only to challan lines with flag
                // 0.
                sComd += " (select sum(IT_Mtrs) InvQty ,sum(IT_Pcs) PcsQty,IT_ItemId OTItemId, It_SRNo OTSRNo ,IT_ManualCLeared OTMANUAL from order_transaction  ";
                sComd += " where IT_Id = @SelectedId   Group by IT_SrNO,IT_OrderId) OT  ";
                sComd += " ON CT.IT_SrNo = OT.OTSRNo  and  CT.IT_ItemId = OT.OTItemId AND CT.IT_FLAG = 0 LEFT JOIN   ";
                sComd += " (SELECT SUM(IT_Mtrs) RcvdPcs,IT_OrderId CTOrderId ,It_SrNo CTSrNo,it_ItemId CTItemId ,IT_FLAG  ";
                // Only the order's other challans are summed: IT_Id != @Id leaves out the challan
                // being edited, and only flag 0 lines that are not cleared count. RcvdPcs here
                // sums IT_Mtrs.
                sComd += "  FROM purchasechallan_transaction where it_orderid =@SelectedId and IT_Id != @Id and IT_Flag = 0 and IT_Cleared != 'T'  ";
                sComd += "  group by IT_SrNo,IT_OrderId) CT1  ON CT1.CTOrderId = CT.IT_OrderId and   ";
                sComd += "  CT1.CTsrno = CT.IT_SrnO AND CT.IT_FLAG = 0 AND CT1.CTItemId = CT.It_ItemId   ";

                MySqlCommand oCmd = new MySqlCommand(sComd, cn);
                oCmd.Parameters.AddWithValue("@SelectedId", SelectedId);
                oCmd.Parameters.AddWithValue("@Id", Id);

                MySqlDataReader oRead = oCmd.ExecuteReader();
                while (oRead.Read())
                {
                    OrderTransaction oTrn = new OrderTransaction();

                    double dChalQty = 0;
                    double dInvQty = 0;
                    double dPOQty = 0;
                    double dPCSQty = 0;
                    double dBalQty = 0;

                    oTrn.Id__IT_Id = Convert.ToInt64(oRead["It_Id"].ToString());

                    oTrn.ItemId__IT_ItemId = Convert.ToInt32(oRead["IT_ItemId"].ToString());
                    oTrn.ItemName = oRead["Itemname"].ToString();
                    dPOQty = Convert.ToDouble(oRead["IT_Pcs"].ToString());
                    oTrn.Rate__IT_Rate = Convert.ToDouble(oRead["IT_Rate"].ToString());
                    oTrn.SubTotal__IT_SubTotal = Convert.ToDouble(oRead["IT_SubTotal"].ToString());
                    oTrn.Desc2__IT_Desc2 = oRead["IT_Desc2"].ToString();
                    oTrn.Desc3__IT_Desc3 = oRead["IT_Desc3"].ToString();
                    oTrn.SrNo__IT_SrNo = int.Parse(oRead["IT_SRNo"].ToString());
                    oTrn.Remark1__IT_Remark1 = oRead["IT_Remark1"].ToString();
                    oTrn.Remark3__IT_Remark3 = oRead["IT_Remark3"].ToString();

                    // InvQty is the order's metres for this serial number, and a line with no
                    // matching order leaves it at 0.
                    if (oRead["InvQty"] != null && oRead["InvQty"].ToString() != "")
                    {
                        dPCSQty = Convert.ToDouble(oRead["InvQty"].ToString());
                    }
                    else
                    {
                        dPCSQty = 0;
                    }

                    // MRP is only written when the order total is non-zero; otherwise it keeps
                    // whatever value a new OrderTransaction starts with.
                    if (dPCSQty != 0)
                    {
                        oTrn.MRP__IT_MRP = dPCSQty;                        
                    }
                    
                    // Pcs takes this challan line's own pieces.
                    if (oRead["IT_Pcs"]!=null && oRead["IT_Pcs"].ToString()!="")
                    {
                        oTrn.Pcs__IT_Pcs = Convert.ToDouble(oRead["IT_Pcs"].ToString());
                    }

                    if (oRead["RcvdPcs"] != null && oRead["RcvdPcs"].ToString() != "")
                    {
                        dChalQty = Convert.ToDouble(oRead["RcvdPcs"].ToString());
                    }                 
                    // Mtrs is the metres on the order's other open challans, and dInvQty stays 0
                    // in this method. Example: an order with other open challans of 30 and 20
                    // gives Mtrs 50.
                    dBalQty =  dChalQty + dInvQty;
                    oTrn.Mtrs__IT_Mtrs = dBalQty;                  
                   
                    oTrn.Flag__IT_Flag = Convert.ToInt16(oRead["IT_Flag"].ToString());
                    oTrn.Extra1__IT_Extra1 = oRead["IT_Extra1"].ToString();
                    // PTS takes the summed order pieces, which come from the left join. A challan
                    // line with no matching order line keeps the default value of the PTS field.
                    if (oRead["PcsQty"] != null && oRead["PcsQty"].ToString() != "")
                    {
                        oTrn.PTS__IT_PTS = Convert.ToDouble(oRead["PcsQty"].ToString());
                    }
                    oReturn.Add(oTrn);
                }
                oRead.Close();

                return oReturn;
            }
            catch (Exception Ex)
            {
                // Same error path as the other readers: the error is shown, logged, and null is
                // returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }
        #endregion

        #region Read_ChallanTransaction
        /// <summary>
        /// Sales-side counterpart of the purchase challan reader. It returns the lines of order
        /// SelectedId that still have pieces left to deliver, measured against challans and
        /// invoices. Here the tracked quantity is IT_Pcs, and the order line's metres go to PTS.
        /// </summary>
        public List<OrderTransaction> Read_ChallanTransactionForMILEVIA(long SelectedId)
        {
            try
            {

                List<OrderTransaction> oReturn = new List<OrderTransaction>();

                cn = objCmp.ConnectForReader(0);

                String sComd = "";

                sComd = "select * from ";
                sComd += " (select OT.*,I.IM_ItemName ItemName ";
                sComd += " from  order_transaction OT  ,items I";
                sComd += " where OT.IT_ItemId = I.IM_ItemId and OT.IT_Id = @SelectedId and OT.IT_Cleared != 'T' and IT_Manualcleared != 'T') OT LEFT JOIN";
                // Challan pieces are summed per serial number and order for flag 0 lines that are
                // not cleared, and the ON clause keeps this order's totals.
                sComd += " (select sum(IT_Pcs) InvQty , IT_OrderId ,IT_ItemId, It_SRNo from challan_transaction where IT_Flag = 0  and IT_Cleared !='T'";
                sComd += "  Group by IT_SrNO,IT_OrderId) CT";
                sComd += " on OT.IT_Id = CT.IT_OrderId AND OT.IT_ItemId = CT.IT_ItemId  and OT.IT_SrNo = CT.IT_SrNo";
                // Invoice pieces count only with flag 0 and IT_Extra2 '0', and the subquery limits
                // them to this order.
                sComd += " left join(select sum(It_Pcs) InvoiceQTY ,IT_OrderId ,IT_ItemId, It_SRNo from invoice_transaction where IT_OrderId = @SelectedId and  IT_Flag = 0  and IT_Extra2 = '0' group by IT_SrNO,IT_OrderId) IT1  ";
                sComd += "  ON  OT.IT_Id = IT1.IT_OrderId AND OT.IT_ItemId = IT1.IT_ItemId  and OT.IT_SrNo = IT1.IT_SrNo";

                MySqlCommand oCmd = new MySqlCommand(sComd, cn);
                oCmd.Parameters.AddWithValue("@SelectedId", SelectedId);

                MySqlDataReader oRead = oCmd.ExecuteReader();
                while (oRead.Read())
                {
                    double dDCQty = 0;
                    double dInvoiceQty = 0;
                    double dPCSQty = 0;

                    double dBalQty = 0;

                    OrderTransaction oTrn = new OrderTransaction();

                    oTrn.Id__IT_Id = Convert.ToInt64(oRead["It_Id"].ToString());

                    oTrn.ItemId__IT_ItemId = Convert.ToInt32(oRead["IT_ItemId"].ToString());
                    oTrn.ItemName = oRead["Itemname"].ToString();
                    dPCSQty = Convert.ToDouble(oRead["IT_Pcs"].ToString());
                    oTrn.Rate__IT_Rate = Convert.ToDouble(oRead["IT_Rate"].ToString());
                    oTrn.SubTotal__IT_SubTotal = Convert.ToDouble(oRead["IT_SubTotal"].ToString());
                    oTrn.Desc2__IT_Desc2 = oRead["IT_Desc2"].ToString();
                    // RateType is copied only by the sales challan readers; the purchase challan
                    // readers leave it unset.
                    oTrn.RateType__IT_RateType = oRead["IT_RateType"].ToString();
                    oTrn.Desc3__IT_Desc3 = oRead["IT_Desc3"].ToString();
                    oTrn.SrNo__IT_SrNo = int.Parse(oRead["IT_SRNo"].ToString());
                    oTrn.Remark1__IT_Remark1 = oRead["IT_Remark1"].ToString();
                    oTrn.Remark3__IT_Remark3 = oRead["IT_Remark3"].ToString();


                    if (oRead["InvQty"] != null && oRead["InvQty"].ToString() != "")
                    {
                        dDCQty = Convert.ToDouble(oRead["InvQty"].ToString());
                    }

                    if (oRead["InvoiceQTY"] != null && oRead["InvoiceQTY"].ToString() != "")
                    {
                        dInvoiceQty = Convert.ToDouble(oRead["InvoiceQTY"].ToString());
                    }

                    // Example: 40 pieces ordered, 15 on challans and 10 invoiced gives Mtrs 25 and
                    // Pcs 15 still open, so the line is kept.
                    dBalQty = dDCQty + dInvoiceQty;
                    oTrn.MRP__IT_MRP = dPCSQty;
                    oTrn.Mtrs__IT_Mtrs = dBalQty;
                    oTrn.Pcs__IT_Pcs = dPCSQty - dBalQty;
                    oTrn.PTS__IT_PTS =  Convert.ToDouble(oRead["IT_Mtrs"].ToString());

                    // Lines that are fully delivered or over-delivered are dropped.
                    if (oTrn.MRP__IT_MRP > oTrn.Mtrs__IT_Mtrs)
                    {
                        oReturn.Add(oTrn);
                    }
                }
                oRead.Close();                

                return oReturn;

            }
            catch (Exception Ex)
            {
                // Same error path: the error is shown, logged, and null is returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }
        /// <summary>
        /// Reloads the lines of challan Id against order SelectedId, like the purchase edit reader
        /// but counted in pieces. MRP gets the order's pieces, Mtrs the pieces on the order's other
        /// open challans, Pcs the line's own pieces, and PTS the line's own stored IT_PTS.
        /// </summary>
        public List<OrderTransaction> Read_ChallanTransactionForMILEVIA_ForEdit(long SelectedId, long Id)
        {
            try
            {

                List<OrderTransaction> oReturn = new List<OrderTransaction>();

                cn = objCmp.ConnectForReader(0);

                String sComd = "";

                sComd = "  select * from   (select CT.*,I.IM_ItemName ItemName from  challan_transaction CT ,items I ";
                sComd += "  where CT.IT_ItemId = I.IM_ItemId and CT.IT_Id = @Id ) CT LEFT JOIN  ";
                // PcsQty supplies the order pieces per serial number that are later used for MRP.
                sComd += " (select sum(IT_Mtrs) InvQty ,sum(IT_Pcs) PcsQty,IT_ItemId OTItemId, It_SRNo OTSRNo ,IT_ManualCLeared OTMANUAL from order_transaction  ";
                sComd += " where IT_Id = @SelectedId   Group by IT_SrNO,IT_OrderId) OT  ";
                sComd += " ON CT.IT_SrNo = OT.OTSRNo  and  CT.IT_ItemId = OT.OTItemId AND CT.IT_FLAG = 0 LEFT JOIN   ";
                // RcvdPcs sums the pieces on the order's other challans, leaving out challan Id
                // and any line that is cleared or has a non-zero flag.
                sComd += " (SELECT SUM(IT_Pcs) RcvdPcs,IT_OrderId CTOrderId ,It_SrNo CTSrNo,it_ItemId CTItemId ,IT_FLAG  ";
                sComd += "  FROM challan_transaction where it_orderid =@SelectedId and IT_Id != @Id and IT_Flag = 0 and IT_Cleared != 'T'  ";
                sComd += "  group by IT_SrNo,IT_OrderId) CT1  ON CT1.CTOrderId = CT.IT_OrderId and   ";
                sComd += "  CT1.CTsrno = CT.IT_SrnO AND CT.IT_FLAG = 0 AND CT1.CTItemId = CT.It_ItemId   ";

                MySqlCommand oCmd = new MySqlCommand(sComd, cn);
                oCmd.Parameters.AddWithValue("@SelectedId", SelectedId);
                oCmd.Parameters.AddWithValue("@Id", Id);

                MySqlDataReader oRead = oCmd.ExecuteReader();
                while (oRead.Read())
                {
                    OrderTransaction oTrn = new OrderTransaction();

                    double dChalQty = 0;
                    double dInvQty = 0;
                    double dPOQty = 0;
                    double dPCSQty = 0;
                    double dBalQty = 0;

                    oTrn.Id__IT_Id = Convert.ToInt64(oRead["It_Id"].ToString());

                    oTrn.ItemId__IT_ItemId = Convert.ToInt32(oRead["IT_ItemId"].ToString());
                    oTrn.ItemName = oRead["Itemname"].ToString();
                    dPOQty = Convert.ToDouble(oRead["IT_Pcs"].ToString());
                    oTrn.Rate__IT_Rate = Convert.ToDouble(oRead["IT_Rate"].ToString());
                    oTrn.SubTotal__IT_SubTotal = Convert.ToDouble(oRead["IT_SubTotal"].ToString());
                    oTrn.Desc2__IT_Desc2 = oRead["IT_Desc2"].ToString();
                    oTrn.RateType__IT_RateType = oRead["IT_RateType"].ToString();
                    oTrn.Desc3__IT_Desc3 = oRead["IT_Desc3"].ToString();
                    oTrn.SrNo__IT_SrNo = int.Parse(oRead["IT_SRNo"].ToString());
                    oTrn.Remark1__IT_Remark1 = oRead["IT_Remark1"].ToString();
                    oTrn.Remark3__IT_Remark3 = oRead["IT_Remark3"].ToString();

                    // A line with no matching order reads as DBNull, which leaves the order pieces
                    // at 0 and so leaves MRP unset.
                    if (oRead["PcsQty"] != null && oRead["PcsQty"].ToString() != "")
                    {
                        dPCSQty = Convert.ToDouble(oRead["PcsQty"].ToString());
                    }
                    else
                    {
                        dPCSQty = 0;
                    }

                    if (dPCSQty != 0)
                    {
                        oTrn.MRP__IT_MRP = dPCSQty;                        
                    }
                    
                    if (oRead["IT_Pcs"]!=null && oRead["IT_Pcs"].ToString()!="")
                    {
                        oTrn.Pcs__IT_Pcs = Convert.ToDouble(oRead["IT_Pcs"].ToString());
                    }

                    if (oRead["RcvdPcs"] != null && oRead["RcvdPcs"].ToString() != "")
                    {
                        dChalQty = Convert.ToDouble(oRead["RcvdPcs"].ToString());
                    }                 
                    // Example: an order with other open challans of 25 and 10 pieces gives Mtrs
                    // 35, while the edited line's own pieces stay in Pcs.
                    dBalQty =  dChalQty + dInvQty;
                    oTrn.Mtrs__IT_Mtrs = dBalQty;                  
                   
                    oTrn.Flag__IT_Flag = Convert.ToInt16(oRead["IT_Flag"].ToString());
                    oTrn.Extra1__IT_Extra1 = oRead["IT_Extra1"].ToString();
                    // PTS comes from the challan line's own column here, whereas the purchase edit
                    // reader takes it from the order's piece total.
                    oTrn.PTS__IT_PTS = Convert.ToDouble(oRead["IT_PTS"].ToString());
                    oReturn.Add(oTrn);
                }
                oRead.Close();

                return oReturn;
            }
            catch (Exception Ex)
            {
                // Same error path: the error is shown, logged, and null is returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }
        #endregion

        #region Read_OrderNo Instance
        /// <summary>
        /// Lists the orders of customer CustId whose prefix equals Type and that are not cleared,
        /// each with its line totals and the pieces already covered by challans and direct
        /// invoices. EditOrderId adds the order of the challan being edited, and EditId leaves that
        /// challan's own pieces out of the totals. Every matched order is returned, whatever its
        /// balance.
        /// </summary>
        public List<Order> ReadOrderNo_MILEVIA(long CustId, long EditOrderId, long EditId, string Type)
        {
            try
            {
                List<Order> oReturn = new List<Order>();

                cn = objCmp.ConnectForReader(0);
                
                String sComd = "";                
                sComd = "SELECT * FROM ";
                sComd += "(select   OM.* from order_master OM  where   OM.IM_CustId = @CustId  and   OM.IM_Cleared != 'T' and OM.IM_prefix = @Type ";

                // Because AND binds tighter than OR in SQL, this condition adds order EditOrderId
                // regardless of customer, cleared flag or prefix. Example: while editing a challan
                // on order 7, order 7 is still listed even after it has been cleared.
                if (EditOrderId > 0)
                {
                    sComd += " or   OM.IM_Id = @EditOrderId ";
                }


                sComd += ")OM1 LEFT JOIN ";
                // Per-order totals of the order lines: pieces as Qty, metres as Mtrs, and the
                // number of lines as items.
                sComd += "(select sum(It_Pcs) Qty ,sum(IT_Mtrs) Mtrs,Count(*) items,IT_Id ,IT_OrderId from order_transaction group by IT_Id) OT1 ON OT1.IT_ID = OM1.IM_ID LEFT JOIN  ";
                sComd += " (select sum(It_Pcs) InvQty, IT_OrderId,IT_ID from challan_transaction  ";

                // With EditId set, the lines of that challan are left out of the challan total.
                // With 0, every challan line counts, and there is no flag or cleared filter.
                if (EditId > 0)
                {
                    sComd += " where IT_Id != @EditId ";
                }

                sComd += " group by IT_OrderId) CT1  ON  OT1.IT_Id = CT1.it_OrderId  ";

                // Only invoice lines with flag 0 and a challan id of 0 count here.
                sComd += "  LEFT JOIN (SELECT SUM(IT_PCS) InvoiceQty , IT_OrderId,IT_ID from invoice_transaction  where It_Flag = 0 AND IT_CHALLANID = 0 group by IT_OrderId)IT1 ON OT1.IT_ID = IT1.IT_OrderId  ";

                sComd += "  order by OM1.im_id ";

                MySqlCommand oCmd = new MySqlCommand(sComd, cn);
                oCmd.Parameters.AddWithValue("@CustId", CustId);
                oCmd.Parameters.AddWithValue("@Type", Type);
                // Both edit parameters are always added; when their id is 0, the SQL simply has no
                // placeholder that uses them.
                oCmd.Parameters.AddWithValue("@EditOrderId", EditOrderId);
                oCmd.Parameters.AddWithValue("@EditId", EditId);

                MySqlDataReader oRead = oCmd.ExecuteReader();
                while (oRead.Read())
                {
                    double dChalQty = 0;
                    double dInvQty = 0;

                    Order oOrder = new Order();

                    oOrder.Id__IM_Id = Convert.ToInt64(oRead["IM_Id"].ToString());
                    oOrder.Prefix__IM_Prefix = oRead["IM_Prefix"].ToString();

                    oOrder.Suffix__IM_Suffix = oRead["IM_Suffix"].ToString();
                    oOrder.InvoiceNumber__IM_InvoiceNo = oRead["IM_InvoiceNo"].ToString();
                    // The date is parsed only when present, so a NULL or empty date leaves the
                    // field at its default.
                    if (oRead["IM_Date"] != null && oRead["IM_Date"].ToString() != "")
                    {
                        oOrder.Date__IM_Date = Convert.ToDateTime(oRead["IM_Date"].ToString());
                    }
                    oOrder.OrderNo__IM_OrderNo = oRead["IM_OrderNo"].ToString();

                    // The aggregates go into the order's OrderTrn: Pcs gets the ordered pieces and
                    // Mtrs the ordered metres.
                    if (oRead["Qty"].ToString() != "" && oRead["Qty"].ToString() != "")
                    {
                        oOrder.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(oRead["Qty"].ToString());
                    }


                    if (oRead["Mtrs"].ToString() != "" && oRead["Mtrs"].ToString() != "")
                    {
                        oOrder.OrderTrn.Mtrs__IT_Mtrs = Convert.ToDouble(oRead["Mtrs"].ToString());
                    }

                    // SrNo is reused to carry the number of order lines.
                    if (oRead["items"].ToString() != "")
                    {
                        oOrder.OrderTrn.SrNo__IT_SrNo = int.Parse(oRead["items"].ToString());
                    }

                    if (oRead["InvQty"] != null && oRead["InvQty"].ToString() != "")
                    {
                        dChalQty = Convert.ToDouble(oRead["InvQty"].ToString());
                    }

                    if (oRead["InvoiceQty"] != null && oRead["InvoiceQty"].ToString() != "")
                    {
                        dInvQty = Convert.ToDouble(oRead["InvoiceQty"].ToString());
                    }

                    // The covered pieces are challan pieces plus direct invoice pieces. Example:
                    // 50 pieces ordered over 3 lines, 20 on other challans and 10 invoiced
                    // directly gives Pcs 50, SrNo 3 and InvQty 30.
                    oOrder.OrderTrn.InvQty__IT_InvQty = dChalQty + dInvQty;

                    oReturn.Add(oOrder);
                }
                oRead.Close();

                return oReturn;
            }
            catch (Exception Ex)
            {
                // Same error path: the error is shown, logged, and null is returned.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);

                return null;
            }
        }
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
