/*
 * Loads the open orders of one customer and order prefix from MySQL, each paired with its ordered
 * quantity, its line count and how much has already gone out against it. Every method builds one
 * SQL string. That string takes an order_master subquery, left-joins it to per-order totals from
 * order_transaction, and then left-joins it to delivered totals from a challan table, an invoice
 * table, or both. Each reader row becomes an Order whose OrderTrn carries those totals, and
 * columns left blank by an unmatched join keep the Order defaults. All methods share the cn
 * connection field and LogMessage; on any exception they show and log the error and return null
 * rather than a list.
 */
namespace IxveRix.DataLayer {
    using System;
    using System.Data.OleDb;
    using LorraTor;
    using System.Collections.Generic;
    using MySql.Data.MySqlClient;
    using IxveRix.Defination;

    public partial class OrderDL {

        /// <summary>
        /// Returns one Order per matching order_master row, ordered by IM_Id. InvQty is the sum of
        /// challan_transaction pieces plus the pieces on invoice_transaction lines that have no
        /// challan id. For example, an order of 100 pieces with 40 on challans and 25 on such
        /// invoice lines comes back with Pcs 100 and InvQty 65.
        /// </summary>
        public System.Collections.Generic.List<IxveRix.Defination.Order> ReadOrderNo_ForLornelio(long CustId, long EditOrderId, long EditId, string Type) {
            try {
                System.Collections.Generic.List<IxveRix.Defination.Order> OrderRecords = new System.Collections.Generic.List<IxveRix.Defination.Order>();
                // The cn field is replaced on every call, and the reader below runs on whatever
                // connection this returns.
                cn = objCmp.ConnectForReader(0);
                string qry = "";
                qry = "SELECT * FROM ";
                // CustId is a long, so concatenating it can only add digits. The prefix goes
                // through the @Type parameter. Orders whose IM_Cleared is 'T' are left out.
                qry = qry + "(select   OM.* from order_master OM  where   OM.IM_CustId = " + CustId + "  and   OM.IM_Cleared != 'T' and OM.IM_prefix = @Type ";
                // AND binds tighter than OR in SQL, so this appends an alternative to the whole
                // filter. The edited order is returned even if it is cleared, or belongs to
                // another customer or prefix.
                if (EditOrderId > 0) {
                    qry = qry + " or   OM.IM_Id = " + EditOrderId + " ";
                }
                qry = qry + ")OM1 LEFT JOIN ";
                // Grouping on IT_Id gives one row per order id. Count(*) is its number of lines
                // and the sums are its total pieces.
                qry = qry + "(select sum(It_Pcs) Qty ,Count(*) items,IT_Id ,IT_OrderId from order_transaction group by IT_Id) OT1 ON OT1.IT_ID = OM1.IM_ID LEFT JOIN  ";
                qry = qry + " (select sum(It_Pcs) InvQty, IT_OrderId,IT_ID from challan_transaction  ";
                // Challan rows whose IT_Id equals EditId are dropped from the delivered sum. An
                // EditId of zero or less keeps every row.
                if (EditId > 0) {
                    qry = qry + " where IT_Id != " + EditId + " ";
                }
                // CT1 is joined through OT1 and not OM1, so an order with no order_transaction
                // lines also gets no challan total.
                qry = qry + " group by IT_OrderId) CT1  ON  OT1.IT_Id = CT1.it_OrderId  ";
                // Only invoice lines with It_Flag 0 and a zero challan id are summed here.
                qry = qry + "  LEFT JOIN (SELECT SUM(IT_PCS) InvoiceQty , IT_OrderId,IT_ID from invoice_transaction  where It_Flag = 0 AND IT_CHALLANID = 0 group by IT_OrderId)IT1 ON OT1.IT_ID = IT1.IT_OrderId  ";
                qry = qry + "  order by OM1.im_id ";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                // A null Type is sent as an empty string, which matches only orders whose prefix
                // is empty.
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read()) {
                    double QtyChallan = 0;
                    double QtyInvoice = 0;
                    IxveRix.Defination.Order ord = new IxveRix.Defination.Order();
                    // IM_Id comes from the master side of the left joins, so it is present on
                    // every row.
                    ord.Id__IM_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    ord.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ord.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ord.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    // A NULL column reads as DBNull, whose ToString is empty, so a missing date
                    // leaves Date at its default. Otherwise the text is parsed with the current
                    // culture.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "") {
                        ord.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ord.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    // A NULL sum from an order with no lines reads as empty text and keeps the
                    // default piece count.
                    if (dr["Qty"].ToString() != "" && dr["Qty"].ToString() != "") {
                        ord.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dr["Qty"].ToString());
                    }
                    // A blank item count, from an order with no lines, keeps the default count.
                    if (dr["items"].ToString() != "") {
                        ord.OrderTrn.SrNo__IT_SrNo = int.Parse(dr["items"].ToString());
                    }
                    // Each of the two delivered totals starts at 0 for every row, so an order with
                    // no challans or no qualifying invoice lines adds nothing from that side.
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "") {
                        QtyChallan = System.Convert.ToDouble(dr["InvQty"].ToString());
                    }
                    if (dr["InvoiceQty"] != null && dr["InvoiceQty"].ToString() != "") {
                        QtyInvoice = System.Convert.ToDouble(dr["InvoiceQty"].ToString());
                    }
                    // The challan and invoice totals are combined into one delivered quantity that
                    // callers can set against Pcs.
                    ord.OrderTrn.InvQty__IT_InvQty = QtyChallan + QtyInvoice;
                    OrderRecords.Add(ord);
                }
                // The reader is closed only on the normal path. An exception thrown while reading
                // jumps to the catch block with the reader still open.
                dr.Close();
                return OrderRecords;
            }
            catch (Exception ex) {
                // The message names the runtime class and this method, followed by the exception
                // text and source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // A message box appears on every failure, so this blocks until the user dismisses
                // it.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must tell null, meaning failure, from an empty list, meaning no matching
                // orders.
                return null; 
            }
        }

        /// <summary>
        /// Unlike the method above, this one also skips orders whose IM_Note3 is 'T', joins no
        /// challan table, and takes InvQty from invoice lines alone.
        /// </summary>
        public System.Collections.Generic.List<IxveRix.Defination.Order> ReadOrderNo_ZENVATEC(long CustId, long EditOrderId, long EditId, string Type)
        {
            try
            {
                System.Collections.Generic.List<IxveRix.Defination.Order> OrderRecords = new System.Collections.Generic.List<IxveRix.Defination.Order>();
                cn = objCmp.ConnectForReader(0);
                string qry = "";
                qry = "SELECT * FROM ";
                // The IM_Note3 test sits with the other AND terms, so the edited order added by
                // the OR below bypasses it too.
                qry = qry + "(select   OM.* from order_master OM  where   OM.IM_CustId = " + CustId + " and OM.IM_Note3 != 'T'  and   OM.IM_Cleared != 'T' and OM.IM_prefix = @Type ";
                if (EditOrderId > 0)
                {
                    qry = qry + " or   OM.IM_Id = " + EditOrderId + " ";
                }
                qry = qry + ")OM1 LEFT JOIN ";
                qry = qry + "(select sum(It_Pcs) Qty ,Count(*) items,IT_Id ,IT_OrderId from order_transaction group by IT_Id) OT1 ON OT1.IT_ID = OM1.IM_ID ";
                // Here only invoice lines with IT_Flag above zero count, and lines with a challan
                // id are not excluded.
                qry = qry + "  LEFT JOIN (SELECT SUM(IT_PCS) InvoiceQty , IT_OrderId,IT_ID from invoice_transaction  where IT_Flag > 0 group by IT_OrderId)IT1 ON OT1.IT_ID = IT1.IT_OrderId  ";
                qry = qry + "  order by OM1.im_id ";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    IxveRix.Defination.Order ord = new IxveRix.Defination.Order();
                    ord.Id__IM_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    ord.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ord.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ord.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        ord.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ord.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["Qty"].ToString() != "" && dr["Qty"].ToString() != "")
                    {
                        ord.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dr["Qty"].ToString());
                    }
                    if (dr["items"].ToString() != "")
                    {
                        ord.OrderTrn.SrNo__IT_SrNo = int.Parse(dr["items"].ToString());
                    }
                    // Without a matching invoice total, InvQty is never assigned and keeps
                    // whatever the Order constructor set.
                    if (dr["InvoiceQty"] != null && dr["InvoiceQty"].ToString() != "")
                    {
                        ord.OrderTrn.InvQty__IT_InvQty = System.Convert.ToDouble(dr["InvoiceQty"].ToString());
                    }
                    OrderRecords.Add(ord);
                }
                dr.Close();
                return OrderRecords;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// This is the purchase counterpart of the first method. It reads delivered pieces from
        /// purchasechallan_transaction and purchase_transaction, and it also totals meters per
        /// order.
        /// </summary>
        public System.Collections.Generic.List<IxveRix.Defination.Order> ReadPurchaseOrderNo_ForLornelio(long CustId, long EditOrderId, long EditId, string Type) {
            try {
                System.Collections.Generic.List<IxveRix.Defination.Order> OrderRecords = new System.Collections.Generic.List<IxveRix.Defination.Order>();
                cn = objCmp.ConnectForReader(0);
                string qry = "";
                qry = "SELECT * FROM ";
                qry = qry + "(select   OM.* from order_master OM  where   OM.IM_CustId = " + CustId + "  and   OM.IM_Cleared != 'T' and OM.IM_Prefix = @Type ";
                if (EditOrderId > 0) {
                    qry = qry + " or   OM.IM_Id = " + EditOrderId + " ";
                }
                qry = qry + ")OM1 LEFT JOIN ";
                // Mtrs is summed alongside pieces from the same grouped order lines, so both share
                // the one-row-per-order shape.
                qry = qry + "(select sum(It_Pcs) Qty,sum(IT_Mtrs) Mtrs ,Count(*) items,IT_Id ,IT_OrderId from order_transaction group by IT_Id) OT1 ON OT1.IT_ID = OM1.IM_ID LEFT JOIN  ";
                qry = qry + " (select sum(It_Pcs) InvQty, IT_OrderId,IT_ID from purchasechallan_transaction  ";
                if (EditId > 0) {
                    // As with sales challans, purchase challan rows whose IT_Id equals EditId are
                    // left out of the delivered sum.
                    qry = qry + " where IT_Id != " + EditId + " ";
                }
                qry = qry + " group by IT_OrderId) CT1  ON  OT1.IT_Id = CT1.it_OrderId  ";
                // Only purchase_transaction lines with It_Flag 0 and a zero challan id add to the
                // invoiced total.
                qry = qry + "  LEFT JOIN (SELECT SUM(IT_PCS) InvoiceQty , IT_OrderId,IT_ID from purchase_transaction  where It_Flag = 0 AND IT_CHALLANID = 0 group by IT_OrderId)IT1 ON OT1.IT_ID = IT1.IT_OrderId  ";
                qry = qry + "  order by OM1.im_id ";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read()) {
                    double QtyChallan = 0;
                    double QtyInvoice = 0;
                    IxveRix.Defination.Order ord = new IxveRix.Defination.Order();
                    ord.Id__IM_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    ord.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ord.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ord.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "") {
                        ord.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ord.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["Qty"].ToString() != "" && dr["Qty"].ToString() != "") {
                        ord.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dr["Qty"].ToString());
                    }
                    // An order with no lines leaves Mtrs at its default, the same as Pcs.
                    if (dr["Mtrs"].ToString() != "" && dr["Mtrs"].ToString() != "") {
                        ord.OrderTrn.Mtrs__IT_Mtrs = Convert.ToDouble(dr["Mtrs"].ToString());
                    }
                    if (dr["items"].ToString() != "") {
                        ord.OrderTrn.SrNo__IT_SrNo = int.Parse(dr["items"].ToString());
                    }
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "") {
                        QtyChallan = System.Convert.ToDouble(dr["InvQty"].ToString());
                    }
                    if (dr["InvoiceQty"] != null && dr["InvoiceQty"].ToString() != "") {
                        QtyInvoice = System.Convert.ToDouble(dr["InvoiceQty"].ToString());
                    }
                    // For example, 30 pieces on purchase challans plus 10 on qualifying purchase
                    // lines give an InvQty of 40.
                    ord.OrderTrn.InvQty__IT_InvQty = QtyChallan + QtyInvoice;
                    OrderRecords.Add(ord);
                }
                dr.Close();
                return OrderRecords;
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null; 
            }
        }

        /// <summary>
        /// This method builds the same purchase query but with no purchase_transaction join, so
        /// InvQty counts purchase challan pieces only.
        /// </summary>
        public System.Collections.Generic.List<IxveRix.Defination.Order> ReadPurchaseOrderNo_GST(long CustId, long EditOrderId, long EditId, string Type) {
            try {
                System.Collections.Generic.List<IxveRix.Defination.Order> OrderRecords = new System.Collections.Generic.List<IxveRix.Defination.Order>();
                cn = objCmp.ConnectForReader(0);
                string qry = "";
                qry = "SELECT * FROM ";
                qry = qry + "(select   OM.* from order_master OM  where   OM.IM_CustId = " + CustId + "  and   OM.IM_Cleared != 'T' and OM.IM_Prefix = @Type ";
                if (EditOrderId > 0) {
                    qry = qry + " or   OM.IM_Id = " + EditOrderId + " ";
                }
                qry = qry + ")OM1 LEFT JOIN ";
                qry = qry + "(select sum(It_Pcs) Qty,sum(IT_Mtrs) Mtrs ,Count(*) items,IT_Id ,IT_OrderId from order_transaction group by IT_Id) OT1 ON OT1.IT_ID = OM1.IM_ID LEFT JOIN  ";
                qry = qry + " (select sum(It_Pcs) InvQty, IT_OrderId,IT_ID from purchasechallan_transaction  ";
                if (EditId > 0) {
                    qry = qry + " where IT_Id != " + EditId + " ";
                }
                // This query has no ORDER BY, so rows come back in whatever order the server
                // produces.
                qry = qry + " group by IT_OrderId) CT1  ON  OT1.IT_Id = CT1.it_OrderId  ";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read()) {
                    double QtyChallan = 0;
                    // QtyInvoice is never assigned below, so it stays 0 and InvQty equals the
                    // challan total.
                    double QtyInvoice = 0;
                    IxveRix.Defination.Order ord = new IxveRix.Defination.Order();
                    ord.Id__IM_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    ord.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ord.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ord.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "") {
                        ord.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ord.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["Qty"].ToString() != "" && dr["Qty"].ToString() != "") {
                        ord.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dr["Qty"].ToString());
                    }
                    if (dr["Mtrs"].ToString() != "" && dr["Mtrs"].ToString() != "") {
                        ord.OrderTrn.Mtrs__IT_Mtrs = Convert.ToDouble(dr["Mtrs"].ToString());
                    }
                    if (dr["items"].ToString() != "") {
                        ord.OrderTrn.SrNo__IT_SrNo = int.Parse(dr["items"].ToString());
                    }
                    // When no purchase challan line points at the order, InvQty ends up as 0.
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "") {
                        QtyChallan = System.Convert.ToDouble(dr["InvQty"].ToString());
                    }
                    ord.OrderTrn.InvQty__IT_InvQty = QtyChallan + QtyInvoice;
                    OrderRecords.Add(ord);
                }
                dr.Close();
                return OrderRecords;
            }
            catch (Exception ex) {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null; 
            }
        }

        /// <summary>
        /// This is the sales counterpart of the method above. It totals pieces and meters from the
        /// order lines and delivered pieces from challan_transaction only.
        /// </summary>
        public System.Collections.Generic.List<IxveRix.Defination.Order> ReadSalesOrderNo_GST(long CustId, long EditOrderId, long EditId, string Type) {
            try {
                System.Collections.Generic.List<IxveRix.Defination.Order> OrderRecords = new System.Collections.Generic.List<IxveRix.Defination.Order>();
                cn = objCmp.ConnectForReader(0);
                string qry = "";
                qry = "SELECT * FROM ";
                qry = qry + "(select   OM.* from order_master OM  where   OM.IM_CustId = " + CustId + "  and   OM.IM_Cleared != 'T' and OM.IM_Prefix = @Type ";
                if (EditOrderId > 0) {
                    qry = qry + " or   OM.IM_Id = " + EditOrderId + " ";
                }
                qry = qry + ")OM1 LEFT JOIN ";
                qry = qry + "(select sum(It_Pcs) Qty,sum(IT_Mtrs) Mtrs ,Count(*) items,IT_Id ,IT_OrderId from order_transaction group by IT_Id) OT1 ON OT1.IT_ID = OM1.IM_ID LEFT JOIN  ";
                qry = qry + " (select sum(It_Pcs) InvQty, IT_OrderId,IT_ID from challan_transaction  ";
                // Challan rows whose IT_Id equals EditId are again left out of the delivered
                // total.
                if (EditId > 0) {
                    qry = qry + " where IT_Id != " + EditId + " ";
                }
                // Like the purchase version, this query stops without an invoice join or an ORDER
                // BY.
                qry = qry + " group by IT_OrderId) CT1  ON  OT1.IT_Id = CT1.it_OrderId  ";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read()) {
                    double QtyChallan = 0;
                    double QtyInvoice = 0;
                    IxveRix.Defination.Order ord = new IxveRix.Defination.Order();
                    ord.Id__IM_Id = System.Convert.ToInt64(dr["IM_Id"].ToString());
                    ord.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ord.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ord.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "") {
                        ord.Date__IM_Date = System.Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ord.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["Qty"].ToString() != "" && dr["Qty"].ToString() != "") {
                        ord.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dr["Qty"].ToString());
                    }
                    if (dr["Mtrs"].ToString() != "" && dr["Mtrs"].ToString() != "") {
                        ord.OrderTrn.Mtrs__IT_Mtrs = Convert.ToDouble(dr["Mtrs"].ToString());
                    }
                    if (dr["items"].ToString() != "") {
                        ord.OrderTrn.SrNo__IT_SrNo = int.Parse(dr["items"].ToString());
                    }
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "") {
                        QtyChallan = System.Convert.ToDouble(dr["InvQty"].ToString());
                    }
                    // With QtyInvoice fixed at 0, an order with 50 pieces and 20 on challans
                    // returns an InvQty of 20.
                    ord.OrderTrn.InvQty__IT_InvQty = QtyChallan + QtyInvoice;
                    OrderRecords.Add(ord);
                }
                dr.Close();
                return OrderRecords;
            }
            catch (Exception ex) {
                // Failures follow the same path as the other methods: message box, exception log,
                // then null.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null; 
            }
        }
    }
}
