/*
 * Reads and updates orders for invoicing in a MySQL database, working through the shared
 * connection field cn that each method reassigns from objCmp.ConnectForReader(0) before its
 * queries run. One method writes the lorry receipt details and a few other fields back to an
 * order, two count referencing rows to decide whether an order may be deleted, and three read
 * order lines or an order header for building invoices. The order-line readers join
 * order_transaction to a per-line sum of invoiced pieces from invoice_transaction, matching the
 * line's serial number to the invoice row's flag. Every method catches exceptions, shows the
 * message box, writes the exception log and returns a fallback value.
 */
using IxveRix.Defination;
using LorraTor;
using System;
using System.Collections.Generic;
using System.Reflection;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data.Common;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Writes the LR number, LR date, next and previous links, payment remarks, add-in-stock
        /// value and agent commission percent onto the order_master row whose IM_Id is the order's
        /// id, and returns that id, or 0 when any step throws.
        /// </summary>
        public long UPdate_LRNo_Invoice_CALRIVIO(Order ObjInvoice)
        {
            try
            {
                // The connection is opened before the date conversion, so a date that fails to
                // convert still leaves cn reassigned when the catch block runs.
                cn = objCmp.ConnectForReader(0);


                // A value that cannot be read as a date throws here, the update is skipped, and
                // the method returns 0.
                DateTime dt = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate);
                string d = "";
                string m = "";
                string y= "";
                string t = "";
                string mm = "";
                string s = "";
                
                // The single-letter names do not follow the parts they hold: m holds the minute, t
                // the month, mm the second and s the hour.
                d = dt.Day.ToString();
                m = dt.Minute.ToString();
                y = dt.Year.ToString();
                t = dt.Month.ToString();
                mm = dt.Second.ToString();
                s = dt.Hour.ToString();
                string LRDate = "";
                // Builds year/month/day hour:minute:second with no zero padding; for example day 5
                // of month 3 at 14:07:09 gives Y/3/5 14:7:9, where Y is the four-digit year.
                LRDate = y + "/" + t + "/" + d+" "+ s + ":" +m + ":" + mm;


                string nn = "";
                // Update Invoice Master
                nn = "update order_master  Set IM_LRNo=@LRNo   ";
                nn = nn + " ,IM_LRDate=@LRDate  ";
                nn = nn + " ,IM_Next=@Next  ";
                nn = nn + " ,IM_Previous=@Previous  ";
                nn = nn + " ,IM_PaymentRemarks=@PaymentRemarks  ";
                nn = nn + " ,IM_AddInStock=@AddInStock  ";
                nn = nn + " ,IM_AgentCommPer=@AgentCommPer  ";
                // The row is chosen by the order id alone; if no row has that id the statement
                // changes nothing and the method still returns the id.
                nn = nn + "  where IM_Id=" + ObjInvoice.Id__IM_Id;
                MySqlCommand mtCode = new MySqlCommand(nn, cn);
                // Every value is sent as a string, including the stock flag and commission
                // percent, so MySQL converts them to the column types.
                mtCode.Parameters.AddWithValue("@LRNo", Convert.ToString(ObjInvoice.LRNo__IM_LRNo) ?? "");
                mtCode.Parameters.AddWithValue("@LRDate", LRDate);
                mtCode.Parameters.AddWithValue("@Next", Convert.ToString(ObjInvoice.Next__IM_Next) ?? "");
                mtCode.Parameters.AddWithValue("@Previous", Convert.ToString(ObjInvoice.Previous__IM_Previous) ?? "");
                mtCode.Parameters.AddWithValue("@PaymentRemarks", Convert.ToString(ObjInvoice.PaymentRemarks__IM_PaymentRemarks) ?? "");
                mtCode.Parameters.AddWithValue("@AddInStock", Convert.ToString(ObjInvoice.AddInStock__IM_AddInStock) ?? "");
                mtCode.Parameters.AddWithValue("@AgentCommPer", Convert.ToString(ObjInvoice.AgentCommPer__IM_AgentCommPer) ?? "");
                mtCode.ExecuteNonQuery();

                // The returned id is the one passed in, not a value read back from the database.
                return ObjInvoice.Id__IM_Id;
            }
            catch (Exception ex)
            {
                // The message has the form Err ~ class name ~ method name() : exception message
                // Source : exception source, and the same text goes both to the message box and to
                // the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                             MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            // Reached only after an exception, so 0 is the failure result that callers can tell
            // apart from a real order id.
            return 0;
        }

        /// <summary>
        /// Returns true when the order is still referenced, either by an order_master row whose
        /// IM_OrderId equals the id or by an advance voucher whose V_OrderId equals it, and false
        /// when neither table has such a row or when a query throws.
        /// </summary>
        public bool Validate_ChkDelete_Order_CALRIVIO(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // For Invoice
                string sql = "select count(*) from order_master where IM_OrderId  ='" + Id + "'  ";
                MySqlCommand da = new MySqlCommand(sql, cn);
                // The order_master count is checked first, and a non-zero count returns at once
                // without running the advance-voucher query.
                int Count = Convert.ToInt32(da.ExecuteScalar().ToString());
                if (Count > 0)
                {
                    return true;
                }

                // For Advance
                sql = "select count(*) from vouchers_advance  where V_OrderId  ='" + Id + "'  ";
                // The same command variable is replaced by a new command on the same connection
                // for the second count.
                da = new MySqlCommand(sql, cn);
                Count = Convert.ToInt32(da.ExecuteScalar().ToString());
                if (Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                             MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure the result is false, the same value as the case where no references
                // were found.
                return false;
            }
        }

        /// <summary>
        /// Returns true when any jobwork_transaction row refers to the id with the given reference
        /// type, and false only when the count is zero.
        /// </summary>
        public bool Validate_Delete_AdvanceOrder(long Id,string RefType)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "  select count(*) from jobwork_transaction where IT_RefId = " + Id + "   and IT_RefType = @RefType ";
                MySqlCommand da = new MySqlCommand(sql, cn);
                // A null RefType is sent as an empty string, so it matches only rows whose
                // IT_RefType is empty.
                da.Parameters.AddWithValue("@RefType", RefType ?? "");
                int Count = int.Parse(da.ExecuteScalar().ToString());
                if (Count == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                             MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure the result is true, the same value as the case where referencing rows
                // exist.
                return true;
            }
        }       
     
        /// <summary>
        /// Appends one OrderTransaction to ObjInvoice.InvoiceItemDetail for each line of order Id,
        /// optionally limited to the comma-separated item ids, together with the pieces already
        /// invoiced for that line; existing list entries are kept and nothing is returned.
        /// </summary>
        public void Read_Transaction_Data_Invoice_DNX(ref Order ObjInvoice, long Id, string ItemIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // The command is created before the SQL text is complete so that
                // BuildIdParameterList can add its item-id parameters to it.
                MySqlCommand cmd = new MySqlCommand("", cn);
                string sql = "";
                sql = " SELECT * FROM ";
                sql += " (Select IT.*,I.IM_ItemName MyItemName,G.IM_ItemId GrpId,G.IM_ItemName GroupName,CM.CM_ColorName ColorName";
                sql += " from order_transaction IT, items I,items G ,color_master CM ";
                sql += " WHERE IT.IT_Id=" + Id + " and IT.IT_ItemId=I.IM_ItemId and I.IM_GrpNo = G.IM_ItemId and IT.IT_ColorIds = CM.Cm_Id";

                // An empty ItemIds string returns every line of the order, while a non-empty
                // string adds an IN list of numbered parameters such as @ItemId0,@ItemId1.
                if (ItemIds.Length > 0) { sql = sql + " and IT.IT_ItemId in (" + BuildIdParameterList(cmd, "ItemId", ItemIds) + ")"; }

                sql += "  order by IT.IT_SrNo) A LEFT JOIN ";
                // The subquery sums invoiced pieces per order, item and flag, limited to invoice
                // rows for this order id.
                sql += " (Select sum(It_Pcs)Invoicepcs ,IT_ORDERID COrderId,IT_ItemId CtemId,IT_Flag from invoice_transaction where it_orderid = " + Id + "  Group by   IT_ItemId,IT_OrderId,IT_Flag)C ON ";
                // The left join keeps order lines that have no invoice rows yet, and matching on
                // serial number against IT_Flag keeps two lines of the same item apart.
                sql += "  A.IT_ID = C.COrderId AND A.IT_ItemId = C.CtemId   AND A.IT_SrNo = C.IT_Flag";

                cmd.CommandText = sql;
                MySqlDataReader rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // Add Items in List
                    OrderTransaction T = new OrderTransaction();
                    // General
                    T.Id__IT_Id = Convert.ToInt64(rs["IT_Id"].ToString());
                    T.SrNo__IT_SrNo = Convert.ToInt32(rs["IT_SrNo"].ToString());
                    T.ItemId__IT_ItemId = Convert.ToInt32(rs["IT_ItemId"].ToString());
                    T.ItemName = rs["MyItemName"].ToString();
                    T.GrpName = rs["GroupName"].ToString();
                    T.GrpNo = Convert.ToInt64(rs["GrpId"].ToString());
                    T.Pcs__IT_Pcs = Convert.ToDouble(rs["IT_Pcs"].ToString());
                    T.DisAmt__IT_DisAmt = Convert.ToDouble(rs["IT_DisAmt"].ToString());
                    T.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(rs["IT_AddtaxAmt"].ToString());
                    T.VatAmt__IT_VatAmt = Convert.ToDouble(rs["IT_VatAmt"].ToString());
                    T.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(rs["IT_ToatalRare1"].ToString());
                    T.Cut__IT_Cut = Convert.ToDouble(rs["IT_Cut"].ToString());
                    T.Mtrs__IT_Mtrs = Convert.ToDouble(rs["IT_Mtrs"].ToString());
                    T.RateType__IT_RateType = rs["IT_RateType"].ToString();
                    T.StockQty__IT_StockQty = Convert.ToDouble(rs["IT_StockQty"].ToString());

                    // A NULL column reads back as an empty string here, so packing stays at its
                    // default when the column is empty.
                    if (rs["IT_Packing"] != null && rs["IT_Packing"].ToString() != "")
                    {
                        T.Packing__IT_Packing = Convert.ToDouble(rs["IT_Packing"].ToString());
                    }

                    // Invoicepcs is empty when the left join found no invoice rows, and InvQty
                    // then keeps its default value.
                    if (rs["Invoicepcs"] != null && rs["Invoicepcs"].ToString() != "")
                    {
                        T.InvQty__IT_InvQty = Convert.ToDouble(rs["Invoicepcs"].ToString());
                    }

                    T.Rate__IT_Rate = Convert.ToDouble(rs["IT_Rate"].ToString());
                    T.SubTotal__IT_SubTotal = Convert.ToDouble(rs["IT_SubTotal"].ToString());
                    T.Desc1__IT_Desc1 = rs["IT_Desc1"].ToString();
                    T.Desc2__IT_Desc2 = rs["IT_Desc2"].ToString();
                    T.Desc3__IT_Desc3 = rs["IT_Desc3"].ToString();
                    T.Desc4__IT_Desc4 = rs["IT_Desc4"].ToString();
                    T.Remark1__IT_Remark1 = rs["IT_Remark1"].ToString();
                    T.Remark2__IT_Remark2 = rs["IT_Remark2"].ToString();
                    T.Remark3__IT_Remark3 = rs["IT_Remark3"].ToString();
                    T.Remark4__IT_Remark4 = rs["IT_Remark4"].ToString();
                    T.Extra1__IT_Extra1 = rs["IT_Extra1"].ToString();
                    T.Extra2__IT_Extra2 = rs["IT_Extra2"].ToString();
                    T.Extra3__IT_Extra3 = rs["IT_Extra3"].ToString();
                    T.StockRemarks__IT_StockRemarks = rs["IT_StockRemarks"].ToString();
                    T.RefId__IT_refId = Convert.ToDouble(rs["IT_RefId"].ToString());
                    T.RefType__IT_RefType = rs["IT_RefType"].ToString();
                    T.Cleared__IT_Cleared = rs["IT_Cleared"].ToString();
                    T.ManualClear__IT_ManualCLeared = rs["IT_ManualCLeared"].ToString();
                    T.ColorIds__IT_ColorIds = rs["IT_ColorIds"].ToString();
                    // The colour text joins the colour master name and the line's own colour text
                    // with a dash, for example a master name Red and line text Dark give Red -
                    // Dark.
                    T.Color__IT_Color = rs["ColorName"].ToString() + " - " + rs["IT_Color"].ToString();
                    T.Size__IT_Size = rs["IT_Size"].ToString();
                    T.Desc4__IT_Desc4 = rs["IT_Desc4"].ToString();

                    // The empty-string test runs before the null test, so a NULL IT_Flag reads as
                    // empty and the flag keeps its default.
                    if (rs["IT_Flag"].ToString() != "" && rs["IT_Flag"] != null)
                    {
                       T.Flag__IT_Flag = int.Parse(rs["IT_Flag"].ToString());
                      
                    }

                    // The list is the one already on ObjInvoice, so the caller must supply an
                    // order whose InvoiceItemDetail list is not null.
                    ObjInvoice.InvoiceItemDetail.Add(T);
                }
                // The reader is closed only when the loop finishes; after an exception it is left
                // open.
                rs.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                             MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Returns the lines of order SelectedId with each line's remaining quantity, or null when
        /// any step throws; InvoiceId is not read.
        /// </summary>
        public List<OrderTransaction> Read_InvoiceTransaction_ForBarcode(long SelectedId, long InvoiceId)
        {
            try
            {
                // A new list is built on each call, so an order with no lines gives an empty list
                // rather than null.
                List<OrderTransaction> InvoiceItemDetail = new List<OrderTransaction>();
                cn = objCmp.ConnectForReader(0);

                string sql = "";
                sql = sql + " select * from  ( " + Environment.NewLine;
                // Including HM.* is what makes HM_Id and HM_HSNCode available for the HSN fallback
                // below. LineHSNCode is the code of the line's own HSN id.
                sql = sql + " select OT.*,IM.*,HM.*,I.IM_ItemName ItemName  ,I.IM_GrpNo, G.IM_ItemName GrpName,H.AM_AccName HasteName, CM.CM_ColorName ColorName, (select LH.HM_HSNCode from g_hsn_master LH where LH.HM_Id = OT.IT_HSNId limit 1) LineHSNCode" + Environment.NewLine;
                // The item, order, haste and colour joins are inner joins. The item group and the
                // item's HSN row are left joins, so a line missing either is still returned with
                // those fields empty.
                sql = sql + " from  order_transaction OT inner join items I on OT.IT_ItemId = I.IM_ItemId inner join order_master IM on IM.IM_Id = OT.IT_Id" + Environment.NewLine;
                sql = sql + " inner join account_master H on H.AM_AccId = IM.IM_HasteId inner join color_master CM on OT.IT_ColorIds = CM.CM_Id" + Environment.NewLine;
                sql = sql + " left join items G on I.IM_GrpNo = G.IM_ItemId left join g_hsn_master HM on I.IM_HSNId =HM.HM_Id  " + Environment.NewLine;
                // The inner query is limited to the selected order, while the invoice sums joined
                // below are taken over all invoice_transaction rows.
                sql = sql + " where OT.IT_Id = " + SelectedId + " ) OT "+ Environment.NewLine;                
                sql = sql + " LEFT JOIN  " + Environment.NewLine;
                // Invoiced pieces are summed per order, item and flag so that each order line can
                // be matched by its serial number.
                sql = sql + " (select sum(IT_Pcs) InvQty , IT_OrderId ,IT_ItemId,IT_Flag from invoice_transaction " + Environment.NewLine;
                sql = sql + "  Group by IT_OrderId,IT_ItemId,IT_Flag) CT  " + Environment.NewLine;
                sql = sql + " on OT.IT_Id = CT.IT_OrderId AND OT.IT_ItemId = CT.IT_ItemId and OT.IT_SrNo = CT.IT_Flag " + Environment.NewLine;
                // Lines come back in serial-number order, and ties on serial number are broken by
                // item name.
                sql += " order by OT.IT_SrNo, OT.ItemName   ";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // Add Items in List
                    double pcs = 0, InvQty=0;
                    // InvQty starts at zero on each row, so a line with no invoice rows is treated
                    // as fully outstanding.
                    OrderTransaction IT = new OrderTransaction();
                    IT.Id__IT_Id = Convert.ToInt64(rs["It_Id"].ToString());
                    IT.ItemId__IT_ItemId = Convert.ToInt32(rs["IT_ItemId"].ToString());
                    IT.ItemName = rs["Itemname"].ToString();
                    IT.GrpName = rs["GrpName"].ToString();
                    IT.HasteId = Convert.ToInt32(rs["IM_HasteId"].ToString());
                    IT.HasteName = rs["Hastename"].ToString();
                    // calculate Order Balance Qty
                    pcs = Convert.ToDouble(rs["IT_Pcs"].ToString());
                    IT.Rate__IT_Rate = Convert.ToDouble(rs["IT_Rate"].ToString());
                    IT.SubTotal__IT_SubTotal = Convert.ToDouble(rs["IT_SubTotal"].ToString());
                    IT.Remark1__IT_Remark1 = rs["IT_Remark1"].ToString();
                    IT.RateType__IT_RateType = rs["IT_RateType"].ToString();
                    IT.Color__IT_Color = rs["IT_Color"].ToString();
                    IT.ColorIds__IT_ColorIds = rs["IT_ColorIds"].ToString();
                    IT.Size__IT_Size = rs["IT_Size"].ToString();
                    IT.Desc4__IT_Desc4 = rs["IT_Desc4"].ToString();
                    IT.SrNo__IT_SrNo  = int.Parse(rs["IT_SRNo"].ToString());
                   
                    // get Order Invoice Qty with Mrp
                    if (rs["InvQty"] != null && rs["InvQty"].ToString() != "")
                    {
                        InvQty = Convert.ToDouble(rs["InvQty"].ToString());
                    }
                   
                    // MRP holds the ordered pieces, RcvdQty the invoiced pieces and Pcs the
                    // balance still open.
                    IT.MRP__IT_MRP = pcs;
                    IT.RcvdQty  = InvQty;
                    // For example 10 pieces ordered with 4 already invoiced give MRP 10, RcvdQty 4
                    // and Pcs 6; with nothing invoiced Pcs stays 10.
                    IT.Pcs__IT_Pcs = pcs - InvQty;

                    IT.Total1__IT_Total1 = Convert.ToDouble(rs["IT_Total1"].ToString());
                    IT.DisPer__IT_DisPer = Convert.ToDouble(rs["IT_DisPer"].ToString());
                    IT.DisAmt__IT_DisAmt = Convert.ToDouble(rs["IT_DisAmt"].ToString());
                    IT.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(rs["IT_TaxablAmt"].ToString());
                    IT.CGSTPer__IT_CGSTPer = Convert.ToDouble(rs["IT_CGSTPer"].ToString());
                    IT.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(rs["IT_CGSTAmt"].ToString());
                    IT.SGSTPer__IT_SGSTPer = Convert.ToDouble(rs["IT_SGSTPer"].ToString());
                    IT.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(rs["IT_SGSTAmt"].ToString());
                    IT.IGSTPer__IT_IGSTPer = Convert.ToDouble(rs["IT_IGSTPer"].ToString());
                    IT.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(rs["IT_IGSTAmt"].ToString());
                    IT.TotalGST__IT_TotalGST = Convert.ToDouble(rs["IT_TotalGST"].ToString());
                    // The GST and cess fields are only set when the column holds a value,
                    // otherwise they keep their defaults.
                    if (rs["IT_GSTPer"] != null && rs["IT_GSTPer"].ToString() != "")
                    {
                        IT.GSTPer__IT_GSTPer = Convert.ToDouble(rs["IT_GSTPer"].ToString());
                    }
                    if (rs["IT_CessPer"] != null && rs["IT_CessPer"].ToString() != "")
                    {
                        IT.CessPer__IT_CessPer = Convert.ToDouble(rs["IT_CessPer"].ToString());
                    }
                    if (rs["IT_CessAmt"] != null && rs["IT_CessAmt"].ToString() != "")
                    {
                        IT.CessAmt__IT_CessAmt = Convert.ToDouble(rs["IT_CessAmt"].ToString());
                    }
                    // An empty IT_HSNId leaves the line's HSN id at its default, which the check
                    // below treats the same as zero.
                    if (rs["IT_HSNId"] != null && rs["IT_HSNId"].ToString() != "")
                    {
                        IT.HSNId__IT_HSNId = long.Parse(rs["IT_HSNId"].ToString());

                    }
                    // When IT_HSNId is 0 or empty, the HSN id and code come from the item's own
                    // HSN master row. Otherwise the line keeps its own id and takes that id's code.
                    if (IT.HSNId__IT_HSNId == 0)
                    {
                        // The item's HSN id is taken only when the left join found an HSN master
                        // row, otherwise the line's HSN id stays zero.
                        if (rs["HM_Id"] != null && rs["HM_Id"].ToString() != "")
                        {
                            IT.HSNId__IT_HSNId = long.Parse(rs["HM_Id"].ToString());

                        }
                        // When the item has no HSN master row this column is NULL and the code
                        // becomes an empty string.
                        IT.HSNCode = rs["HM_HSNCode"].ToString();
                    }
                    else { IT.HSNCode = rs["LineHSNCode"].ToString(); }
                    // This replaces the colour text set earlier with the colour master name, a
                    // dash and the line's own colour text.
                    IT.Color__IT_Color = rs["ColorName"].ToString() + " - " + rs["IT_Color"].ToString(); ;
                    IT.ColorIds__IT_ColorIds = rs["IT_ColorIds"].ToString();
                    IT.Size__IT_Size = rs["IT_Size"].ToString();
                    IT.Desc4__IT_Desc4 = rs["IT_Desc4"].ToString();
                    InvoiceItemDetail.Add(IT);
                }
                rs.Close();
                // The reader is closed before returning, but only on the path that succeeds.
                return InvoiceItemDetail;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                             MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null on failure lets callers tell an error apart from an order with no lines,
                // which gives an empty list.
                return null;
            }

        }

        /// <summary>
        /// Returns an Order holding the customer name, the customer id and a comma-joined list of
        /// the invoice numbers of the selected orders, or null when any step throws.
        /// </summary>
        public Order Read_OrderForInvoice(string SelectedIds)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("", cn);
                string sql = "";
                // group_concat joins the IM_InvoiceNo values of all matched orders into one
                // comma-separated string, for example 101,102 for two orders.
                sql = sql + " select AM.AM_AccName CustName,IM_CustId ,group_concat(IM_InvoiceNo) OrderNo " + Environment.NewLine;
                sql = sql + " from  order_master IM,account_master AM ";
                // The selected ids are passed as numbered parameters such as @OrderId0,@OrderId1
                // rather than placed in the SQL text.
                sql = sql + " where IM.IM_CustId = AM.AM_AccId and  IM.IM_Id in (" + BuildIdParameterList(cmd, "OrderId", SelectedIds) + " )  " + Environment.NewLine;
                cmd.CommandText = sql;
                MySqlDataReader rs = cmd.ExecuteReader();
                Order O = new Order();
                // With the aggregate there is at most one row. When no order matches, that row
                // holds NULLs and the customer id keeps its default value.
                while (rs.Read())
                {
                    O.CustName = rs["CustName"].ToString();
                    // The customer id is parsed only when the column is not empty, which covers
                    // the NULL row returned when no order matches.
                    if (rs["IM_CustId"].ToString() != "")
                        O.CustomerId__IM_CustId = int.Parse(rs["IM_CustId"].ToString());
                    // The invoice-number list is stored in the order-number field of the returned
                    // object.
                    O.OrderNo__IM_OrderNo = rs["OrderNo"].ToString();
                }
                rs.Close();
                // When no order matched, the returned object has an empty customer name and order
                // number.
                return O;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                             MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must check for null here, because success always returns an object even
                // when nothing matched.
                return null;
            }
        }

        /// <summary>
        /// Adds one numbered parameter to cmd for each comma-separated id in ids and returns the
        /// parameter names joined by commas, ready to place inside an SQL IN list.
        /// </summary>
        private static string BuildIdParameterList(MySqlCommand cmd, string prefix, string ids)
        {
            List<string> names = new List<string>();
            // Empty entries are dropped, so a trailing comma or a doubled comma adds no parameter.
            foreach (string part in ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Names are numbered by how many parameters were already added, so the ids '4', 7
                // produce @ItemId0 and @ItemId1 for prefix ItemId.
                string name = "@" + prefix + names.Count;
                // Spaces and single quotes around each id are stripped before parsing, so quoted
                // ids work; a part that is not a whole number throws, and the caller's catch block
                // handles it.
                cmd.Parameters.AddWithValue(name, long.Parse(part.Trim().Trim('\'').Trim()));
                names.Add(name);
            }
            // If every entry was empty the result is an empty string.
            return string.Join(",", names);
        }
    }
}
