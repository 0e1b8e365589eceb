/*
 * Reads orders from MySQL together with the challan and invoice quantities linked to them, for
 * item-wise order status reports. OrderStatus_ForLornelio does this in one joined query and turns
 * each joined row into one Order. OrderagainChallnItemWise first picks the matching order ids,
 * then calls ReadOrderForitemwiseorderReport for each id to append that order's lines with summed
 * challan pieces, and calls ReadChallanForitemwiseorderReport as well when no cleared flag is
 * given. All three methods share the cn, objCmp, oGlobal and LogMessage members. On any exception
 * each shows the message in a dialog, writes it to the exception log and returns null.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using IxveRix.Defination;
#endregion

namespace IxveRix.DataLayer
{
  public partial class OrderDL
    {
        #region OrderStatus_ForLornelio
        /// <summary>
        /// Filters come from ObjInvoiceFilter: item and customer apply only when set (ItemId above
        /// 0, CustId not 0), the invoice number when its text form is not empty, the cleared flag
        /// when not empty, and the date range always. Each returned Order is one row of the final
        /// join, so an order line matched by two challan lines gives two entries.
        /// </summary>
        public List<Order> OrderStatus_ForLornelio(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // Connection slot 0 is used here; the query runs on the cn field assigned by this
                // call.
                cn = objCmp.ConnectForReader(0);
                List<Order> lstOrder = new List<Order>();

                #region Load Variables
                Int64 ItemId = 0;
                // Only the day part is kept, and date(IM.IM_Date) is compared inclusively at both
                // ends. For example, from 2/3 to 2/3 keeps every order dated that day, whatever
                // its time.
                string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string strSelect = "";
                #endregion
                strSelect = " select * from ";
                strSelect += " (select IM.*,IT.*,AM.AM_AccName CustName, I.IM_ItemName ItemName";
                strSelect += " from order_transaction IT,order_master IM,account_master AM,items I";
                strSelect += " where IM.IM_Id =IT.IT_Id and IT.IT_ItemId = I.IM_ItemId  and IM.IM_CustId = AM.AM_AccId ";
                // Item and customer ids are numbers, so they are written straight into the SQL
                // text rather than bound as parameters.
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    ItemId = ObjInvoiceFilter.ItemId;
                    strSelect += "   and IT.IT_ItemId = " + ItemId + "  ";
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    #region Load Customer
                    strSelect += " and IM.IM_CustId=" + ObjInvoiceFilter.CustId + " ";
                    #endregion
                }
                // A BETWEEN with the same value at both ends matches only that exact invoice
                // number.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    #region Load InvoiceNo
                    strSelect += " and IM.IM_InvoiceNo between  (@InvoiceNo) and (@InvoiceNo)";
                    #endregion
                }
                // An empty flag adds no cleared filter. "T" keeps only orders whose IM_Cleared
                // equals "T". Any other value, such as "N", keeps every order whose IM_Cleared is
                // not "T", so that value itself is never compared.
                if (ObjInvoiceFilter.Flag != "")
                {
                    #region Load Flag
                    if (ObjInvoiceFilter.Flag != "T")
                    {
                        strSelect = strSelect + " and IM.IM_Cleared != 'T'";
                    }
                    else
                    {
                        strSelect = strSelect + " and IM.IM_Cleared = @Flag";
                    }
                    #endregion
                }
                // The date filter and the ordering close subquery A, which holds the filtered
                // order lines with customer and item names.
                strSelect = strSelect + " and  date(IM.IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')  order by IT.IT_ItemId) A  ";
                //left join oder transaction with challan transaction
                strSelect += " left join (select IT.IT_OrderId CId,IT.IT_SrNo,IT.IT_ItemId,IT.IT_Pcs ChallanQty,IM.IM_InvoiceNo ChallanNo,IM.IM_Date ChallanDate, IM.IM_CustRefNo ChallanGPNo ";
                // Challan lines join order lines on order id, serial number and item id together.
                // Order lines with no challan get nulls in the B columns.
                strSelect += " from challan_transaction IT,challan_master IM where IM.IM_Id = IT.IT_Id) B  ";
                strSelect += " on A.IT_Id = B.CId and A.IT_SrNo = B.IT_SrNo and A.IT_ItemId = B.IT_ItemId";
                //left join with invoice
                strSelect += " left join (select IT.IT_Orderid OId,IT.IT_Id,IT.IT_SrNo,IT.IT_ItemId,IT.IT_Pcs InvQty ,IM.IM_InvoiceNo InvNo,IM.IM_Date InvDate ";
                // Only invoice lines with IT_ChallanId = 0 are joined, which leaves out invoice
                // lines that carry a challan id.
                strSelect += " from invoice_transaction  IT ,invoice_master IM where  IM.IM_Id = IT.IT_Id and IT.IT_ChallanId = 0)  C  ";
                strSelect += " on C.OId = A.IT_Id   and A.IT_SrNo = C.IT_SrNo and A.IT_ItemId = C.IT_ItemId ";
                // Rows are sorted by order date, then A.IM_InvNo, then line serial number, so each
                // order's lines come out together.
                strSelect += "  order by A.IM_Date,A.IM_InvNo,A.IT_SrNo";
                MySqlCommand cmd = new MySqlCommand(strSelect, cn);
                // Both parameters are added whatever the filter text above used. @Flag is compared
                // only in the "T" branch.
                cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
                cmd.Parameters.AddWithValue("@Flag", ObjInvoiceFilter.Flag);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Order oType = new Order();
                    #region Master
                    // DBNull.ToString() gives an empty string, so the empty check is what skips
                    // null columns from the left joins. The first check only guards a missing
                    // value.
                    if (dr["IM_Id"] != null && dr["IM_Id"].ToString() != "")
                        oType.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // MacId comes from oGlobal and is not read from the row.
                    oType.MacId__IM_MacId = oGlobal.MacId;
                    if (dr["IM_RecId"] != null && dr["IM_RecId"].ToString() != "")
                        oType.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    if (dr["IM_UserId"] != null && dr["IM_UserId"].ToString() != "")
                        oType.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        oType.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    // The invoice number is stored as read, without the prefix.
                    // ReadOrderForitemwiseorderReport joins the two with a dash instead.
                    oType.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    oType.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        oType.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    oType.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    // IM_CustId, IT_ItemId and IT_SrNo are parsed without an empty check. They
                    // come from the inner-joined side of the query, and a non-numeric value throws
                    // into the catch below.
                    oType.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    oType.CustName = dr["CustName"].ToString();
                    oType.OrderTrn.ItemName = dr["ItemName"].ToString();
                    oType.OrderTrn.ItemId__IT_ItemId = int.Parse(dr["IT_ItemId"].ToString());
                    if (dr["IT_Pcs"] != null && dr["IT_Pcs"].ToString() != "")
                        oType.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    oType.OrderTrn.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    // Challan pieces for this line go into StockQty, and the invoiced pieces go
                    // into InvQty.
                    if (dr["ChallanQty"] != null && dr["ChallanQty"].ToString() != "")
                        oType.OrderTrn.StockQty__IT_StockQty = Convert.ToDouble(dr["ChallanQty"].ToString());
                    if (dr["ChallanNo"] != null && dr["ChallanNo"].ToString() != "")
                        oType.ChallanNo__IM_ChallanNo = dr["ChallanNo"].ToString();
                    if (dr["ChallanDate"] != null && dr["ChallanDate"].ToString() != "")
                        oType.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["ChallanDate"].ToString());
                    if (dr["ChallanGPNo"] != null && dr["ChallanGPNo"].ToString() != "")
                        oType.CustRefNo__IM_CustRefNo = dr["ChallanGPNo"].ToString();
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "")
                        oType.OrderTrn.InvQty__IT_InvQty = Convert.ToDouble(dr["InvQty"].ToString());
                    if (dr["InvNo"] != null && dr["InvNo"].ToString() != "")
                        oType.InvNo = dr["InvNo"].ToString();
                    if (dr["InvDate"] != null && dr["InvDate"].ToString() != "")
                        oType.InvDate = Convert.ToDateTime(dr["InvDate"].ToString());
                    if (dr["IM_Cleared"] != null && dr["IM_Cleared"].ToString() != "")
                        oType.Cleared__IM_Cleared = (dr["IM_Cleared"].ToString());
                    // The line-level cleared value IT_Cleared is kept in Note1, separate from the
                    // order-level IM_Cleared above.
                    if (dr["IT_Cleared"] != null && dr["IT_Cleared"].ToString() != "")
                        oType.Note1__IM_Note1 = (dr["IT_Cleared"].ToString());
                    if (dr["IT_ManualCLeared"] != null && dr["IT_ManualCLeared"].ToString() != "")
                        oType.ManualCLeared__IM_ManualCLeared = (dr["IT_ManualCLeared"].ToString());

                    lstOrder.Add(oType);
                    #endregion
                }
                return lstOrder;
            }
            catch (Exception err)
            {
                // The log text holds the class name, the method name, the exception message and
                // its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null rather than a partial list when anything in the try block
                // fails.
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Runs in two stages: one query returns the ids of matching orders, and then each id is
        /// expanded by a further query. The list passed by ref is the same one returned and
        /// reassigned, so all rows end up in a single list.
        /// </summary>
        public List<Order> OrderagainChallnItemWise(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
            #region Variables
            cn = objCmp.ConnectForReader(0);
            List<Order> lstOrder = new List<Order>();
            Int64 ItemId = 0;
            string FromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
            string ToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
            string strSelect = "";
            int OrderId = 0;
            #endregion
            #region Query
            // An order qualifies if it has a line for the item, or any line at all when no item is
            // set. It also qualifies if a challan raised against it has a line with it_flag = 0
            // for that item and meets the customer and date filters.
            strSelect += " SELECT IM_ID FROM order_master WHERE (IM_ID IN ";
            strSelect += " (SELECT IT_ID FROM order_transaction  ";
            if (ObjInvoiceFilter.ItemId > 0)
            {
                ItemId = ObjInvoiceFilter.ItemId;
                strSelect += "   WHERE IT_ITEMID = " + ItemId + "  ";
            }
            strSelect += " GROUP BY IT_ID) ";
            // IM_OrderID of challan_master links each challan back to its order_master id.
            strSelect += "   or im_id in(SELECT IM_OrderID FROM challan_master WHERE IM_ID IN  ";
            strSelect += " (SELECT it_id FROM `challan_transaction` where it_flag =0   ";
            if (ObjInvoiceFilter.ItemId > 0)
            {
                strSelect += "   and IT_ITEMID = " + ItemId + "  ";
            }
            strSelect += "  group by it_id) ";
            if (ObjInvoiceFilter.CustId != 0)
            {
                #region Load Customer
                strSelect += " and IM_CustId=" + ObjInvoiceFilter.CustId + " ";
                #endregion
            }
            // This customer and date filter applies to the challan_master rows inside the second
            // IN. The closing parentheses end that IN and the outer WHERE group.
            strSelect += " And   date(IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "'))) ";


            // From here the filters apply to order_master itself, after the OR. So an order found
            // through its challan must still meet its own date, customer, invoice, LR and flag
            // conditions.
            strSelect += " And date(IM_Date) BETWEEN ('" + FromDate + "') and ('" + ToDate + "')  ";

            if (ObjInvoiceFilter.CustId != 0)
            {
                #region Load Customer
                strSelect += " and IM_CustId=" + ObjInvoiceFilter.CustId;
                #endregion
            }
            if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
            {
                #region Load InvoiceNo
                strSelect += " and IM_InvoiceNo between  (@InvoiceNo) and (@InvoiceNo)";
                #endregion
            }
            // The LR number is matched as a prefix: "AB" matches "AB12" and "AB". A null or empty
            // LRNo adds no filter.
            if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo != "")
            {
                #region Load LRNo
                strSelect += " and IM_LRNo like CONCAT(@LRNo, '%')";
                #endregion
            }
            // The flag works as in OrderStatus_ForLornelio, but on order_master's IM_Cleared.
            if (ObjInvoiceFilter.Flag != "")
            {
                #region Load Flag
                if (ObjInvoiceFilter.Flag != "T")
                {
                    strSelect += " and IM_Cleared != 'T'";
                }
                else
                {
                    strSelect = strSelect + " and IM_Cleared = @Flag";
                }
                #endregion
            }
            MySqlCommand cmd = new MySqlCommand(strSelect, cn);
            cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo);
            cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
            cmd.Parameters.AddWithValue("@Flag", ObjInvoiceFilter.Flag);
            MySqlDataReader dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                // The outer reader stays open while the per-order queries below run.
                OrderId = Convert.ToInt32(dr["IM_Id"].ToString());
                #region Order
                // ItemId is still 0 when the filter had no item, and then
                // ReadOrderForitemwiseorderReport returns every line of the order.
                lstOrder = ReadOrderForitemwiseorderReport(ref lstOrder, OrderId, ItemId, ObjInvoiceFilter.Flag);
                #endregion
                #region Challan
                // Challan rows are added only when no cleared flag was given.
                if (ObjInvoiceFilter.Flag == "")
                {
                    lstOrder = ReadChallanForitemwiseorderReport(ref lstOrder, OrderId, ItemId);
                }
                #endregion
            }
            return lstOrder;
            #endregion
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #region ReadOrderForitemwiseorderReport
        /// <summary>
        /// Appends one Order per line of the given order, each carrying the challan pieces summed
        /// for that line and the total challan pieces for the whole order. The same list object is
        /// returned. The cleared flag here filters on the line-level It_Cleared, not on the order's
        /// IM_Cleared.
        /// </summary>
        public List<Order> ReadOrderForitemwiseorderReport(ref List<Order> LstOrder, int OrderId, Int64 ItemId, string Flag)
        {
            try
            {
                // Slot 1 differs from the slot 0 used by OrderagainChallnItemWise, whose reader is
                // still open while this method runs.
                cn = objCmp.ConnectForReader(1);
                String strSelect = "";
                #region SQL_Select

                strSelect += "  select * from (SELECT   OM.* ,OT.*,  AM.AM_ACCNAME CustomerName ,I.IM_ITEMNAME OItemName FROM   ";

                strSelect += "  order_master OM ,order_transaction OT ,account_master AM ,items I ";

                strSelect +="  WHERE  ";
                // OrderId and ItemId are numeric, so they are placed straight into the SQL text.
                strSelect += "    OM.IM_CUSTID = AM.AM_ACCID AND   OM.IM_ID = OT.it_id and OT.IT_ItemId = I.Im_Itemid and   OM.im_id = " + OrderId + " ";

                if (ItemId > 0)
                {
                    strSelect += "    and OT.IT_ITEMID = " + ItemId + " ";
                }
                if (Flag != "")
                {
                    #region Load Flag
                    if (Flag != "T")
                    {
                        strSelect += " and OT.It_Cleared != 'T'";
                    }
                    else
                    {
                        strSelect = strSelect + " and OT.It_Cleared = @Flag";
                    }
                    #endregion
                }
                // B sums challan pieces per item, it_flag and order id, for challans raised
                // against this order only.
                strSelect += " ) A left join (select CM.IM_ID,sum(CT.IT_Pcs) ChallnPcs,CT.IT_OrderId,CT.IT_ItemId ,CT.IT_SRNo,CT.it_flag  ";
                strSelect += "  from  challan_master CM , challan_transaction CT WHERE  CM.IM_ID = CT.IT_ID ";
                strSelect += "  and it_orderid = " + OrderId + " group by CT.IT_ItemId,ct.it_Flag,CT.IT_OrderId) B";

                // The join matches the order line's serial number against the challan line's
                // it_flag, so each order line picks up the challan pieces recorded under its own
                // serial number.
                strSelect += "  on  A.IM_ID =B.IT_OrderId  and B.IT_ItemId = A.it_itemid and A.it_srno = B.It_Flag ";
                strSelect += " LEFT join (select sum(it_pcs) totalPcs,IT_ORDERID from challan_transaction where it_orderid = " + OrderId + " ";
                strSelect += "  GROUP BY IT_ORDERID)C ON A.IM_ID = C.IT_ORDERID    ";
                #endregion
                MySqlCommand cmd = new MySqlCommand(strSelect, cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Order oType = new Order();
                    #region Master
                    if (dr["IM_Id"] != null && dr["IM_Id"].ToString() != "")
                        oType.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    oType.MacId__IM_MacId = oGlobal.MacId;
                    if (dr["IM_RecId"] != null && dr["IM_RecId"].ToString() != "")
                        oType.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    if (dr["IM_UserId"] != null && dr["IM_UserId"].ToString() != "")
                        oType.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        oType.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    oType.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    // The invoice number is built as prefix, dash, number: "SO" and "15" give
                    // "SO-15", and an empty prefix gives "-15".
                    oType.InvoiceNumber__IM_InvoiceNo = oType.Prefix__IM_Prefix + "-" + dr["IM_InvoiceNo"].ToString();
                    oType.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        oType.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    oType.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    oType.CustName = dr["CustomerName"].ToString();
                    oType.OrderTrn.ItemName = dr["OItemName"].ToString();
                    oType.OrderTrn.ItemId__IT_ItemId = int.Parse(dr["IT_ItemId"].ToString());
                    if (dr["IT_Pcs"] != null && dr["IT_Pcs"].ToString() != "")
                        oType.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    // Here the per-line challan sum goes into InvQty and the order-wide total goes
                    // into StockQty. OrderStatus_ForLornelio fills these two fields differently.
                    if (dr["ChallnPcs"] != null && dr["ChallnPcs"].ToString() != "")
                        oType.OrderTrn.InvQty__IT_InvQty = Convert.ToDouble(dr["ChallnPcs"].ToString());
                    if (dr["totalPcs"] != null && dr["totalPcs"].ToString() != "")
                        oType.OrderTrn.StockQty__IT_StockQty = Convert.ToDouble(dr["totalPcs"].ToString());
                    if (dr["IM_Cleared"] != null && dr["IM_Cleared"].ToString() != "")
                        oType.Cleared__IM_Cleared = (dr["IM_Cleared"].ToString());
                    if (dr["IT_Cleared"] != null && dr["IT_Cleared"].ToString() != "")
                        oType.Note1__IM_Note1 = dr["IT_Cleared"].ToString();
                    if (dr["IT_ManualCLeared"] != null && dr["IT_ManualCLeared"].ToString() != "")
                        oType.ManualCLeared__IM_ManualCLeared = (dr["IT_ManualCLeared"].ToString());
                    // Rows are added to the caller's list, so earlier orders' rows stay in front.
                    LstOrder.Add(oType);
                    #endregion
                }
                // The reader is closed before returning.
                dr.Close();
                return LstOrder;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

    }
}
