/*
 * Loads the line items of one order into an Order object for invoicing, each with the number of
 * pieces already billed against it. Each of the three readers runs one MySQL query. That query
 * takes the order's rows from order_transaction with their item names and left-joins two per-line
 * sums of pieces, one from a challan table and one from an invoice table. The readers differ only
 * in which pair of tables they sum and in how many amount columns they copy. All three share the
 * partial class's connection field cn and append to the caller's InvoiceItemDetail list. Errors
 * are shown in a message box and logged rather than thrown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;
using IxveRix.Defination;
using ABM6_Voucher.DataLayer;
namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region Variable Decleration


        #endregion


        /// <summary>
        /// Fills ObjInvoice.InvoiceItemDetail with one OrderTransaction per line of order Id,
        /// taking the billed quantity from challan_transaction and invoice_transaction. New items
        /// are appended, so a list that already holds lines gains a second copy of them. The list
        /// must exist before the call, or the first Add throws and the catch reports it.
        /// </summary>
        public void Read_Transaction_Data_InvoiceForBelnodex(ref Order ObjInvoice, long Id)
        {
            try
            {
                // Opens a reader connection and stores it in the shared field cn, replacing
                // whatever connection the field held before.
                cn = objCmp.ConnectForReader(0);
                string lstrSQL = "";
                lstrSQL = " SELECT * FROM ";
                // Derived table A holds the order's own rows, with the item name taken from items
                // under the alias MyItemName; this inner join drops any line whose item id has no
                // match in items.
                lstrSQL += " (Select IT.*,I.IM_ItemName MyItemName from order_transaction IT, items I where ";
                lstrSQL += " IT.IT_Id=" + Id + " and IT.IT_ItemId=I.IM_ItemId";
                lstrSQL += " order by IT.IT_SrNo) A LEFT JOIN ";
                // Derived table B sums the pieces already sent on challans per serial number and
                // item, counting only challan rows whose IT_FLAG is 0. Its columns are aliased
                // BOrderId, BtemId and BSrNo so that they do not clash with A's IT_ names when
                // SELECT * returns them together.
                lstrSQL += " (Select sum(it_pcs)ChallanPcs,IT_ORDERID BOrderId,IT_ItemId BtemId,IT_SRNO BSrNo from challan_transaction ";
                lstrSQL += " where it_orderid =" + Id + " AND IT_FLAG = 0 Group By It_srno , it_itemid )B ON  ";
                lstrSQL += " A.IT_ID = B.BOrderId AND A.IT_ItemId = B.BtemId AND A.IT_SRNO = B.BSrNo LEFT JOIN  ";
                // Derived table C sums the pieces on invoice rows whose it_challanid is 0, so
                // invoice rows tied to a challan are left out of this sum.
                lstrSQL += " (Select sum(It_Pcs)Invoicepcs ,IT_ORDERID COrderId,IT_ItemId CtemId,IT_SRNO CSrNo from invoice_transaction ";
                lstrSQL += " where it_orderid = " + Id + " and it_challanid = 0 Group By It_srno , it_itemid)C ON ";
                // Both joins are LEFT JOINs on order id, item id and serial number, so every line
                // of A comes back once, with NULL sums where nothing has been challaned or
                // invoiced yet.
                lstrSQL += "  A.IT_ID = C.COrderId AND A.IT_ItemId = C.CtemId AND A.IT_SRNO = C.CSrNo ";

                MySqlCommand cmd = new MySqlCommand(lstrSQL, cn);

                // The reader moves forward only, and each row it returns becomes one
                // OrderTransaction.
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // These counts are reset for every row, so a line with no challan or invoice
                    // sums never inherits the previous line's figures.
                    double Challanpcs = 0, Invoicepcs = 0;

                    OrderTransaction InvoiceItemDetail = new OrderTransaction();

                    // Numeric columns go through ToString and Convert. A NULL in any of them
                    // becomes an empty string, which makes the conversion throw and ends the loop
                    // in the catch, keeping the lines added so far.
                    InvoiceItemDetail.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    InvoiceItemDetail.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    InvoiceItemDetail.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    InvoiceItemDetail.ItemName = dr["MyItemName"].ToString();
                    InvoiceItemDetail.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    InvoiceItemDetail.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    InvoiceItemDetail.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    InvoiceItemDetail.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    InvoiceItemDetail.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());

                    // A NULL sum from a left join reads as DBNull, whose string form is empty, so
                    // this check leaves the count at 0 in that case.
                    if ((dr["ChallanPcs"] != null) && (dr["ChallanPcs"].ToString() != ""))
                    {
                        Challanpcs = Convert.ToDouble(dr["ChallanPcs"].ToString());
                    }
                    if ((dr["Invoicepcs"] != null) && (dr["Invoicepcs"].ToString() != ""))
                    {
                        Invoicepcs = Convert.ToDouble(dr["Invoicepcs"].ToString());
                    }
                    // Billed quantity is challaned pieces plus directly invoiced pieces. For
                    // example, 10 pieces on challans and 4 invoiced without a challan give InvQty
                    // 14, while a line with neither gives 0.
                    InvoiceItemDetail.InvQty__IT_InvQty = Challanpcs + Invoicepcs;
                    InvoiceItemDetail.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    InvoiceItemDetail.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    InvoiceItemDetail.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    InvoiceItemDetail.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    InvoiceItemDetail.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    InvoiceItemDetail.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    InvoiceItemDetail.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    InvoiceItemDetail.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    InvoiceItemDetail.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    InvoiceItemDetail.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    InvoiceItemDetail.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    InvoiceItemDetail.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    InvoiceItemDetail.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    InvoiceItemDetail.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    InvoiceItemDetail.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                    InvoiceItemDetail.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    InvoiceItemDetail.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    InvoiceItemDetail.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    // IT_Flag is parsed only when it has a value; otherwise Flag keeps whatever
                    // value the new OrderTransaction starts with.
                    if ((dr["IT_Flag"].ToString() != "") && (dr["IT_Flag"] != null))
                    {
                        InvoiceItemDetail.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }
                    // Rows are appended in the order the reader returns them.
                    ObjInvoice.InvoiceItemDetail.Add(InvoiceItemDetail);

                }

                // Closing the reader frees cn for further commands, since a MySQL connection
                // allows only one open reader at a time.
                dr.Close();
                
            }
            catch (Exception ex)
            {
                // The message names the runtime class and this method, followed by the exception
                // text and source. It is shown to the user before being written to the exception
                // log, and nothing is rethrown, so the caller carries on with whatever lines were
                // added before the failure.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Performs the same load as Read_Transaction_Data_InvoiceForBelnodex, except that the
        /// billed quantity comes from purchasechallan_transaction and purchase_transaction. It
        /// copies the same columns and likewise appends to the caller's list.
        /// </summary>
        public void Read_Transaction_Data_Invoice_MILEVIA(ref Order ObjInvoice, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string lstrSQL = "";
                lstrSQL = " SELECT * FROM ";
                lstrSQL += " (Select IT.*,I.IM_ItemName MyItemName from order_transaction IT, items I where ";
                lstrSQL += " IT.IT_Id=" + Id + " and IT.IT_ItemId=I.IM_ItemId";
                lstrSQL += " order by IT.IT_SrNo) A LEFT JOIN ";
                // Here B sums pieces from purchasechallan_transaction, again counting only rows
                // with IT_FLAG 0 and grouping per serial number and item.
                lstrSQL += " (Select sum(it_pcs)ChallanPcs,IT_ORDERID BOrderId,IT_ItemId BtemId,IT_SRNO BSrNo from purchasechallan_transaction ";
                lstrSQL += " where it_orderid =" + Id + " AND IT_FLAG = 0 Group By It_srno , it_itemid )B ON  ";
                lstrSQL += " A.IT_ID = B.BOrderId AND A.IT_ItemId = B.BtemId AND A.IT_SRNO = B.BSrNo LEFT JOIN  ";
                // Here C sums the pieces on purchase_transaction rows whose it_challanid is 0.
                lstrSQL += " (Select sum(It_Pcs)Invoicepcs ,IT_ORDERID COrderId,IT_ItemId CtemId,IT_SRNO CSrNo from purchase_transaction ";
                lstrSQL += " where it_orderid = " + Id + " and it_challanid = 0 Group By It_srno , it_itemid)C ON ";
                lstrSQL += "  A.IT_ID = C.COrderId AND A.IT_ItemId = C.CtemId AND A.IT_SRNO = C.CSrNo ";

                MySqlCommand cmd = new MySqlCommand(lstrSQL, cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    double Challanpcs = 0, Invoicepcs = 0;

                    OrderTransaction InvoiceItemDetail = new OrderTransaction();

                    InvoiceItemDetail.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    InvoiceItemDetail.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    InvoiceItemDetail.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    InvoiceItemDetail.ItemName = dr["MyItemName"].ToString();
                    InvoiceItemDetail.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    InvoiceItemDetail.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    InvoiceItemDetail.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    InvoiceItemDetail.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    InvoiceItemDetail.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());

                    if ((dr["ChallanPcs"] != null) && (dr["ChallanPcs"].ToString() != ""))
                    {
                        Challanpcs = Convert.ToDouble(dr["ChallanPcs"].ToString());
                    }
                    if ((dr["Invoicepcs"] != null) && (dr["Invoicepcs"].ToString() != ""))
                    {
                        Invoicepcs = Convert.ToDouble(dr["Invoicepcs"].ToString());
                    }
                    // InvQty again adds the two purchase-side sums, each of which is 0 when its
                    // left join found no row.
                    InvoiceItemDetail.InvQty__IT_InvQty = Challanpcs + Invoicepcs;
                    InvoiceItemDetail.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    InvoiceItemDetail.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    InvoiceItemDetail.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    InvoiceItemDetail.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    InvoiceItemDetail.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    InvoiceItemDetail.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    InvoiceItemDetail.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    InvoiceItemDetail.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    InvoiceItemDetail.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    InvoiceItemDetail.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    InvoiceItemDetail.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    InvoiceItemDetail.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    InvoiceItemDetail.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    InvoiceItemDetail.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    InvoiceItemDetail.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                    InvoiceItemDetail.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    InvoiceItemDetail.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    InvoiceItemDetail.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    if ((dr["IT_Flag"].ToString() != "") && (dr["IT_Flag"] != null))
                    {
                        InvoiceItemDetail.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }
                    ObjInvoice.InvoiceItemDetail.Add(InvoiceItemDetail);

                }

                dr.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Runs the same query as Read_Transaction_Data_InvoiceForBelnodex over challan_transaction
        /// and invoice_transaction. Each line also carries its discount, additional tax, VAT and
        /// IT_ToatalRare1 amounts from order_transaction.
        /// </summary>
        public void Read_Transaction_Data_Invoice(ref Order ObjInvoice, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string lstrSQL = "";
                lstrSQL = " SELECT * FROM ";
                lstrSQL += " (Select IT.*,I.IM_ItemName MyItemName from order_transaction IT, items I where ";
                lstrSQL += " IT.IT_Id=" + Id + " and IT.IT_ItemId=I.IM_ItemId";
                lstrSQL += " order by IT.IT_SrNo) A LEFT JOIN ";
                lstrSQL += " (Select sum(it_pcs)ChallanPcs,IT_ORDERID BOrderId,IT_ItemId BtemId,IT_SRNO BSrNo from challan_transaction ";
                lstrSQL += " where it_orderid =" + Id + " AND IT_FLAG = 0 Group By It_srno , it_itemid )B ON  ";
                lstrSQL += " A.IT_ID = B.BOrderId AND A.IT_ItemId = B.BtemId AND A.IT_SRNO = B.BSrNo LEFT JOIN  ";
                lstrSQL += " (Select sum(It_Pcs)Invoicepcs ,IT_ORDERID COrderId,IT_ItemId CtemId,IT_SRNO CSrNo from invoice_transaction ";
                lstrSQL += " where it_orderid = " + Id + " and it_challanid = 0 Group By It_srno , it_itemid)C ON ";
                lstrSQL += "  A.IT_ID = C.COrderId AND A.IT_ItemId = C.CtemId AND A.IT_SRNO = C.CSrNo ";

                MySqlCommand cmd = new MySqlCommand(lstrSQL, cn);
                
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    double Challanpcs = 0,Invoicepcs = 0;

                    OrderTransaction InvoiceItemDetail = new OrderTransaction();

                    InvoiceItemDetail.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    InvoiceItemDetail.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    InvoiceItemDetail.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    InvoiceItemDetail.ItemName = dr["MyItemName"].ToString();
                    InvoiceItemDetail.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    // Only this method reads these four amount columns; the other two readers
                    // leave them as a new OrderTransaction has them. As with the other numeric
                    // columns, a NULL here throws and stops the load.
                    InvoiceItemDetail.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    InvoiceItemDetail.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    InvoiceItemDetail.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    InvoiceItemDetail.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    InvoiceItemDetail.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    InvoiceItemDetail.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    InvoiceItemDetail.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    InvoiceItemDetail.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());

                    if ((dr["ChallanPcs"] != null) && (dr["ChallanPcs"].ToString() != ""))
                    {
                        Challanpcs = Convert.ToDouble(dr["ChallanPcs"].ToString());
                    }
                    if ((dr["Invoicepcs"] != null) && (dr["Invoicepcs"].ToString() != ""))
                    {
                        Invoicepcs = Convert.ToDouble(dr["Invoicepcs"].ToString());
                    }
                    // For example, 6 pieces on challans with IT_FLAG 0 and no direct invoices give
                    // InvQty 6 + 0 = 6.
                    InvoiceItemDetail.InvQty__IT_InvQty = Challanpcs + Invoicepcs;
                    InvoiceItemDetail.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    InvoiceItemDetail.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    InvoiceItemDetail.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    InvoiceItemDetail.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    InvoiceItemDetail.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    InvoiceItemDetail.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    InvoiceItemDetail.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    InvoiceItemDetail.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    InvoiceItemDetail.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    InvoiceItemDetail.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    InvoiceItemDetail.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    InvoiceItemDetail.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    InvoiceItemDetail.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    InvoiceItemDetail.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    InvoiceItemDetail.RefId__IT_refId = Convert.ToDouble(dr["IT_RefId"].ToString());
                    InvoiceItemDetail.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    InvoiceItemDetail.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    InvoiceItemDetail.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    // Flag is set only for a non-empty IT_Flag, as in the other two readers.
                    if ((dr["IT_Flag"].ToString() != "") && (dr["IT_Flag"] != null))
                    {
                        InvoiceItemDetail.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString());
                    }
                    ObjInvoice.InvoiceItemDetail.Add(InvoiceItemDetail);

                }

                dr.Close();

            }
            catch (Exception ex)
            {
                // This builds the same report as the other readers; the method name in the message
                // shows which of the three failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


   }

}
