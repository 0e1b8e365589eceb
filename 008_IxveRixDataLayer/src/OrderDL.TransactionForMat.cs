/*
 * Reads order and challan lines from MySQL and turns each result row into OrderTransaction or
 * Order objects for the caller. Each method opens a reader connection through
 * objCmp.ConnectForReader(0) into the shared cn field, builds one SQL string with the ids written
 * straight into it, and walks the reader row by row. Most methods join order lines with summed
 * challan quantities, so each returned line shows what was ordered and what was delivered;
 * Read_OrderForTransactionItem also adds stock on hand from stock_master. On any exception the
 * message is shown in a message box, written through oGlobal.objLog, and null is returned instead
 * of a list, so callers must check for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Reflection;
using IxveRix.Defination;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns the lines of challan Id, each with two totals. InvQty is the pieces of order
        /// SelectedId whose serial number and item match the challan line. RcvdPcs is the pieces on
        /// the other uncleared challans of that order for the same serial number and item. A
        /// conversion error on any row ends in the catch block, so the caller gets null rather than
        /// a partial list.
        /// </summary>
        public List<OrderTransaction> ReadTransactionForMat_ForEdit(long SelectedId,long Id)
        {

            try
            {
             
                List<OrderTransaction> objOrder = new List<OrderTransaction>();
                cn = objCmp.ConnectForReader(0);
                string strsql="";
                // The CT subquery gives each line of challan Id its item name; the later joins
                // match the challan's IT_Flag against an order serial number, so IT_Flag is the
                // link from a challan line back to its order line.
                strsql = "  select * from   (select CT.*,I.IM_ItemName ItemName from  challan_transaction CT ,items I ";
                strsql += "  where CT.IT_ItemId = I.IM_ItemId and CT.IT_Id = " + Id + " ) CT LEFT JOIN  "; 
                // Sums order pieces per serial number of order SelectedId, giving one ordered
                // quantity per order line to join on serial number and item.
                strsql += " (select sum(IT_Pcs) InvQty ,IT_ItemId OTItemId, It_SRNo OTSRNo from order_transaction  ";
                strsql +=" where IT_Id = "+SelectedId+"   Group by IT_SrNO,IT_OrderId) OT  ";
                strsql +=" ON CT.IT_Flag = OT.OTSRNo  and  CT.IT_ItemId = OT.OTItemId  LEFT JOIN   ";
                // Leaves out challan Id itself, so RcvdPcs counts only pieces already received on
                // other uncleared challans and the lines being read are not counted twice.
                strsql +=" (SELECT SUM(IT_pcs) RcvdPcs,IT_OrderId CTOrderId ,It_Flag CTSrNo,it_ItemId CTItemId  ";
                strsql +="  FROM challan_transaction where it_orderid =" + SelectedId + " and IT_Id != " + Id + " and IT_Cleared != 'T'  ";
                strsql +="  group by IT_Flag,IT_OrderId) CT1  ON CT1.CTOrderId = CT.IT_OrderId and   ";
                strsql +="  CT1.CTsrno = CT.IT_Flag  AND CT1.CTItemId = CT.It_ItemId   ";
              
                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                  
                    OrderTransaction od = new OrderTransaction();
                    od.Id__IT_Id =System.Convert.ToInt64(dr["It_Id"].ToString());
                    od.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    od.ItemName = dr["Itemname"].ToString();
                    od.Rate__IT_Rate =  System.Convert.ToDouble(dr["IT_Rate"].ToString());
                    od.SubTotal__IT_SubTotal = System.Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    od.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    od.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();

                    // OTSRNo is null when no order line matches the challan's flag and item; SrNo
                    // then keeps the value the new object starts with.
                    if (!(dr["OTSRNo"] == null || dr["OTSRNo"].ToString() == ""))
                    {
                        od.SrNo__IT_SrNo = Int32.Parse(dr["OTSRNo"].ToString());
                    }

                    od.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    od.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();

                    // InvQty carries the ordered quantity from the OT subquery, and IT_Pcs the
                    // pieces on this challan line.
                    if (!(dr["InvQty"] == null || dr["InvQty"].ToString() == ""))
                    {
                        od.InvQty__IT_InvQty = System.Convert.ToDouble(dr["InvQty"].ToString());
                    }
                    if (!(dr["IT_Pcs"] == null || dr["IT_Pcs"].ToString() == ""))
                    {
                        od.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    }
                    // MRP__IT_MRP is used here to carry the pieces received on other challans, not
                    // a price; a null from the left join leaves it unset.
                    if (!(dr["RcvdPcs"] == null || dr["RcvdPcs"].ToString() == ""))
                    {
                        od.MRP__IT_MRP = System.Convert.ToDouble(dr["RcvdPcs"].ToString());
                    }
                    if (!(dr["IT_ManualCleared"] == null || dr["IT_ManualCleared"].ToString() == ""))
                    {
                        od.ManualClear__IT_ManualCLeared = dr["IT_ManualCleared"].ToString();
                    }

                     // A flag that is not a valid Int16 throws and drops the whole result into the
                     // catch block.
                     od.Flag__IT_Flag = Convert.ToInt16(dr["IT_Flag"].ToString());
                    objOrder.Add(od);
                }
                dr.Close();
                return objOrder;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }






        /// <summary>
        /// Returns the open lines of order SelectedId, those with neither IT_Cleared nor
        /// IT_ManualCleared set to 'T'. Each line carries its ordered quantity, the quantity
        /// already on uncleared challans, and the difference as the pending pieces.
        /// </summary>
        public List<OrderTransaction> ReadTransactionForMat(long SelectedId)
        {

            try
            {
                List<OrderTransaction> objOrder = new List<OrderTransaction>();
                cn = objCmp.ConnectForReader(0);
                string strsql="";


                strsql="select * from ";
                strsql += " (select OT.*,I.IM_ItemName ItemName ";
                 strsql +=" from  order_transaction OT  ,items I";
                strsql += " where OT.IT_ItemId = I.IM_ItemId and OT.IT_Id = " + SelectedId + " and OT.IT_Cleared != 'T' and IT_Manualcleared != 'T') OT LEFT JOIN";
                // Challan pieces are summed per IT_Flag and order, then joined where a challan's
                // IT_Flag equals the order line's IT_SrNo, the same link used by
                // ReadTransactionForMat_ForEdit.
                strsql +=" (select sum(IT_Pcs) ChallanQty , IT_OrderId ,IT_ItemId, IT_Flag from challan_transaction where  IT_Cleared !='T'";
                strsql += "  Group by IT_Flag,IT_OrderId) CT";
                strsql +=" on OT.IT_Id = CT.IT_OrderId AND OT.IT_ItemId = CT.IT_ItemId  and OT.IT_SrNo = CT.IT_Flag";
                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    OrderTransaction od = new OrderTransaction();
                    od.Id__IT_Id = System.Convert.ToInt64(dr["It_Id"].ToString());
                    od.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    od.ItemName = dr["Itemname"].ToString();
                    od.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    od.Rate__IT_Rate =  System.Convert.ToDouble(dr["IT_Rate"].ToString());
                    od.SubTotal__IT_SubTotal = System.Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    od.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    od.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                        // The serial number must be numeric; Int32.Parse throws on empty or
                        // null-derived text.
                        od.SrNo__IT_SrNo = Int32.Parse(dr["IT_SRNo"].ToString());
                    
                    // Flag is set to the order serial number, following the rule in this file's
                    // joins that a challan line's IT_Flag holds the order line's serial number.
                    od.Flag__IT_Flag = int.Parse(dr["IT_SRNo"].ToString());
                    
                    
                    
                    od.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    od.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    // ChallanQty is null for a line with no uncleared challans, and MRP__IT_MRP is
                    // then not assigned.
                    if (!(dr["ChallanQty"] == null || dr["ChallanQty"].ToString() == ""))
                    {
                        od.MRP__IT_MRP = System.Convert.ToDouble(dr["ChallanQty"].ToString());
                    }
                    // With IT_RateType "P" the ordered quantity is IT_Pcs; any other rate type,
                    // including empty, takes IT_Cut instead.
                    if (od.RateType__IT_RateType == "P")
                    {
                        od.InvQty__IT_InvQty = System.Convert.ToDouble(dr["IT_Pcs"].ToString());
                    }
                    else
                    {
                        od.InvQty__IT_InvQty = System.Convert.ToDouble(dr["IT_Cut"].ToString());
                    }
                    // Pending pieces are ordered minus delivered, for example 50 ordered with 20
                    // on challans gives Pcs 30; an over-delivered line gives a negative value.
                    od.Pcs__IT_Pcs = od.InvQty__IT_InvQty - od.MRP__IT_MRP;

                    objOrder.Add(od);
                }
                dr.Close();
                return objOrder;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Returns the open lines of order SelectedId that still have pieces to deliver. Delivered
        /// pieces are summed only from uncleared challan rows with IT_Flag 0, matched on order id,
        /// item and IT_SrNo rather than on the flag, and lines that are fully delivered are left
        /// out of the list.
        /// </summary>
        public List<OrderTransaction> ReadTransactionForQuadalio(long SelectedId)
        {

            try
            {
                List<OrderTransaction> objOrder = new List<OrderTransaction>();
                cn = objCmp.ConnectForReader(0);
                string strsql="";


                strsql="select * from ";
                strsql += " (select OT.*,I.IM_ItemName ItemName ";
                strsql += " from  order_transaction OT  ,items I";
                strsql += " where OT.IT_ItemId = I.IM_ItemId and OT.IT_Id = " + SelectedId + " and OT.IT_Cleared != 'T' and OT.IT_Manualcleared != 'T') OT LEFT JOIN";
                
                // Calculating OrderQty Using Item Pcs......
                strsql +=" (select sum(IT_Pcs) InvQty , IT_OrderId ,IT_ItemId, It_SRNo from challan_transaction where IT_Flag = 0  and IT_Cleared !='T'";
                // Grouping by serial number and order yields one delivered total per order line
                // for the join below.
                strsql += "  Group by IT_SrNO,IT_OrderId) CT";
                strsql +=" on OT.IT_Id = CT.IT_OrderId AND OT.IT_ItemId = CT.IT_ItemId  and OT.IT_SrNo = CT.IT_SrNo";
                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // These locals are reset for each row, so a line with no matching challans
                    // counts zero delivered instead of carrying the previous row's total.
                    double Pcs = 0, OrderQty = 0,Allowance = 0,ChallanMtrs = 0;

                    OrderTransaction od = new OrderTransaction();
                    od.Id__IT_Id = System.Convert.ToInt64(dr["It_Id"].ToString());
                    od.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    od.ItemName = dr["Itemname"].ToString();
                    // The ordered pieces go into a local first, because the Pcs property is
                    // overwritten below with the remaining quantity.
                    Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    od.Rate__IT_Rate =  System.Convert.ToDouble(dr["IT_Rate"].ToString());
                    od.SubTotal__IT_SubTotal = System.Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    od.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    od.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                        od.SrNo__IT_SrNo = Int32.Parse(dr["IT_SRNo"].ToString());
                    
                    od.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    od.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();


                    if (!(dr["InvQty"] == null || dr["InvQty"].ToString() == ""))
                    {
                        OrderQty = Convert.ToDouble(dr["InvQty"].ToString());
                    }

                    // Allowance starts at zero for each row, so with 10 ordered and 4 delivered
                    // this gives Mtrs 4, MRP 10 and Pcs 6.
                    ChallanMtrs = OrderQty + Allowance;
                    od.MRP__IT_MRP = Pcs;
                    od.Mtrs__IT_Mtrs = ChallanMtrs;
                    od.Pcs__IT_Pcs = Pcs - ChallanMtrs;

                        // Only lines with ordered pieces above delivered ones are kept; 10 ordered
                        // and 10 delivered is dropped, as is any over-delivered line.
                        if (od.MRP__IT_MRP > od.Mtrs__IT_Mtrs)
                        {
                            objOrder.Add(od);
                        }
                }
                dr.Close();
                return objOrder;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }




        /// <summary>
        /// Reads order headers. With EditId 0 it returns every order of customer CustId that is
        /// neither cleared nor manually cleared. Otherwise it returns only the order whose IM_ID is
        /// stored in im_Cust2Id of order EditId, whatever its cleared state, which gives one row or
        /// none.
        /// </summary>
        public List<Order> ReadPreviousOrder( long CustId, long EditId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<Order> objOrder = new List<Order>();
                string strsql = "";
                if (EditId == 0)
                {
                    strsql = " select * from order_master where im_cleared != 'T' and IM_ManualCleared !='T' and im_CustId = " + CustId + " ";
                }
                else
                {
                    // The self-join looks up order EditId as OM and returns the row OM1 that its
                    // im_Cust2Id points to.
                    strsql = "select OM1.* from order_master OM  ,order_master OM1 WHERE   OM.IM_ID = " + EditId + " AND   OM.im_Cust2Id = OM1.IM_ID ";
                }
                
                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    Order objMaster = new Order();
                    objMaster.Id__IM_Id = long.Parse(dr["IM_ID"].ToString());
                    objMaster.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objMaster.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objMaster.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    objMaster.OrderId__IM_OrderId = long.Parse(dr["IM_OrderId"].ToString());
                    // Both dates are optional; a null or empty value leaves the property at its
                    // default instead of failing the conversion.
                    if (!(dr["IM_OrderDate"] == null || dr["IM_OrderDate"].ToString() == ""))
                    {
                        objMaster.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    if (!(dr["IM_Date"] == null || dr["IM_Date"].ToString() == ""))
                    {
                        objMaster.Date__IM_Date =  System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objMaster.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    objMaster.ManualCLeared__IM_ManualCLeared = dr["IM_ManualCLeared"].ToString();
                    objOrder.Add(objMaster);
                }
                // The list is returned while the reader is still open on cn.
                return objOrder;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }






















        /// <summary>
        /// Returns one Order per open line of order OrderId, with OrderTrn filled in. Each line
        /// carries the item name, ordered pieces, pieces received on uncleared challans of that
        /// order, and current stock for the item. The InvoiceId argument is not part of the query.
        /// </summary>
        public List<Order> Read_OrderForTransactionItem(long InvoiceId, long OrderId)
        {
            try
            {
                List<Order> objOrder = new List<Order>();
                cn = objCmp.ConnectForReader(0);
                string strsql = "";
                

                strsql +=" SELECT * FROM ";
                strsql +="  (select OT.*,I.IM_ItemName ItemName,I.im_Opening Opening  from order_transaction OT ,items I ";
                strsql +="  where  OT.IT_ItemId = I.IM_ItemId and OT.IT_Id = "+OrderId+" and OT.IT_Cleared != 'T' AND OT.It_ManualCleared != 'T')A ";
                strsql +="  left join ";
                // Received pieces are grouped by item only, so two lines of the same item in one
                // order both get the item's combined total.
                strsql +="  (select sum(It_Pcs) RcvdQty, IT_OrderId,IT_ID ,it_itemid from challan_transaction  ";
                strsql +="  where IT_Cleared != 'T' and IT_OrderId = "+OrderId+" group by it_itemid)B  ";
                strsql +="  on A.it_itemid = B.it_itemid ";
                strsql +="  left join  ";
                // C sums every '-' movement and D every '+' movement in stock_master per item,
                // across all orders, so stock reflects the item as a whole.
                strsql +="  (select sum(s_qty)OutQty,S_QtySign ,s_itemid from stock_master where  S_QTYSIGN ='-' GROUP BY S_ITEMID)C   on C.s_itemid = A.it_itemid     ";
                strsql +="   left join    ";
                strsql +="  (select sum(s_qty)InQty,S_QtySign ,s_itemid from stock_master where S_QTYSIGN ='+' GROUP BY S_ITEMID )D   on A.it_itemid  = D.s_itemid  ";


                MySqlCommand cmd = new MySqlCommand(strsql, cn);
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    Order obj = new Order();
                    double Opening = 0, OutQty = 0, InQty = 0;
                    // Id__IM_Id takes IT_Id, the order id, so every object in the list carries the
                    // same Id.
                    obj.Id__IM_Id =  System.Convert.ToInt64(dr["IT_Id"].ToString());
                    obj.OrderTrn.ItemId__IT_ItemId =  Int32.Parse(dr["IT_ItemId"].ToString());
                    if (!(dr["ItemName"] == null || dr["ItemName"].ToString() == ""))
                    {
                        obj.OrderTrn.ItemName = dr["ItemName"].ToString();
                    }
                    if (!(dr["IT_Pcs"] == null || dr["IT_Pcs"].ToString() == ""))
                    {
                        obj.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    }
                    // Received pieces are stored on both the Order and its OrderTrn; with no
                    // uncleared challans neither is set.
                    if (!(dr["RcvdQty"] == null || dr["RcvdQty"].ToString() == ""))
                    {
                        obj.InvQty = Convert.ToDouble(dr["RcvdQty"].ToString());
                        obj.OrderTrn.InvQty__IT_InvQty = Convert.ToDouble(dr["RcvdQty"].ToString());
                    }
                   
                    if (!(dr["Opening"] == null || dr["Opening"].ToString() == ""))
                    {
                        Opening = System.Convert.ToDouble(dr["Opening"].ToString());
                    }
                    
                    if (!(dr["OutQty"] == null || dr["OutQty"].ToString() == ""))
                    {
                        OutQty = System.Convert.ToDouble(dr["OutQty"].ToString());
                    }
                    if (!(dr["InQty"] == null || dr["InQty"].ToString() == ""))
                    {
                        InQty = System.Convert.ToDouble(dr["InQty"].ToString());
                    }
                    // Stock on hand is opening plus inflow minus outflow, for example 100 + 40 -
                    // 25 = 115; a missing part counts as zero.
                    obj.OrderTrn.StockQty__IT_StockQty = Opening + InQty - OutQty;

                    objOrder.Add(obj);
                }
                dr.Close();
                return objOrder;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }







    }
}
