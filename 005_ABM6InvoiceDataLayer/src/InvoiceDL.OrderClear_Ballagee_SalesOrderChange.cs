/*
 * Recomputes the cleared state of sales order lines in order_transaction and of the order header
 * in order_master from the challan_transaction and invoice_transaction rows that point at each
 * line by order id, item id and serial number. UpdateOrderClearForBallagee writes flags taken from
 * a saved invoice's items and, when an edit deletes lines, rescans the whole order. The two
 * SalesOrderChange methods rescan one order by id: one counts challans and invoices, and the
 * MILEVIA one counts invoices only. Each line update is followed by a recount of the order's open
 * lines, which sets IM_Cleared to 'T' when none remain and to 'F' otherwise. All three reuse the
 * shared cn field, reassigning it from objCmp.ConnectForReader with index 0 for the outer reader,
 * 1 for the per-line totals and 2 for the updates.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Voucher;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Reference.Defination;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        //**********************************************************************
        public void UpdateOrderClearForBallagee(BaseInvoice ObjInvoice, string DeleteFLag)
        {


            // Errors from any step are caught below, shown in a message box and logged, and the
            // method then returns normally, so the caller cannot tell from the call whether the
            // flags were written. Statements run one at a time, so updates made before a failure
            // stay in the database.
            try
            {

                string strSql = "";

                // The cast needs ObjInvoice to be an Invoice at run time; any other BaseInvoice
                // throws InvalidCastException, which the catch reports before anything is updated.
                ABM6_Invoice.Defination.Invoice oRefrence = (ABM6_Invoice.Defination.Invoice)ObjInvoice;

                cn = objCmp.ConnectForReader(0);


                // Each invoice item names its own order through OrderId. The header check below
                // uses that same order.
                for (int i = 0; i < oRefrence.InvoiceItemDetail.Count; i++)
                {

                    // SrNo, ItemId and OrderId together pick one order line; they are turned into
                    // strings because they are bound as parameters, and OrderId is also spliced
                    // into the header SQL below.
                    string SrNo = oRefrence.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString();
                    string PId = oRefrence.InvoiceItemDetail[i].Id__IT_Id.ToString();
                    string ItemId = oRefrence.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString();
                    string OrderId = oRefrence.InvoiceItemDetail[i].OrderId__IT_OrderId.ToString();
                    // Cleared and MCleared start from the flags already held on the invoice item;
                    // MCleared may be forced to 'T' by the counts below.
                    string Cleared = oRefrence.InvoiceItemDetail[i].Cleard;
                    string MCleared = oRefrence.InvoiceItemDetail[i].ManualCleared;
                    string IBag = oRefrence.InvoiceItemDetail[i].Extra2__IT_Extra2;


                    int Challanclear = 0;
                    int Invoiceclear = 0;
                    int OrderClear = 0;

                    // Only items whose Extra2 holds exactly "0" touch the order; any other value,
                    // including null, skips the item and leaves its order line and header
                    // unchanged.
                    if (IBag == "0")
                    {
                        // Each subquery is a bare count, so the cross join always returns exactly
                        // one row holding both counts, even when nothing matches. Only rows
                        // flagged it_extra1 = 'T' with it_flag = 0 for the same order, item and
                        // serial number are counted.
                        strSql = " SELECT * FROM (SELECT count(*) challan from challan_transaction where  it_extra1= 'T'    and it_orderid = @OrderId and it_flag = 0 and     " +
                        " IT_ItemId = @ItemId and IT_SRNo = @SrNo)CT cross join    (SELECT count(*) invoice from invoice_transaction where  it_extra1= 'T'    and it_orderid = @OrderId and it_flag = 0 and     " +
                        "IT_ItemId = @ItemId and IT_SRNo = @SrNo)IT  ";

                        MySqlCommand cmd = new MySqlCommand(strSql, cn);
                        cmd.Parameters.AddWithValue("@OrderId", OrderId);
                        cmd.Parameters.AddWithValue("@ItemId", ItemId);
                        cmd.Parameters.AddWithValue("@SrNo", SrNo);
                        MySqlDataReader dr1 = cmd.ExecuteReader();
                        if (dr1.HasRows)
                        {
                            dr1.Read();
                            // Parsing through ToString works here because COUNT(*) never yields
                            // NULL.
                            Challanclear = int.Parse(dr1["challan"].ToString());
                            Invoiceclear = int.Parse(dr1["invoice"].ToString());
                            OrderClear = Challanclear + Invoiceclear;
                        }
                        dr1.Close();
                        // Example: one matching challan row and no invoice row give 1 + 0 = 1, so
                        // the line is marked manually cleared whatever the item held; with 0 + 0
                        // the item's own ManualCleared is kept.
                        if (OrderClear > 0)
                        {
                            MCleared = "T";
                        }

                        // Writes the item's flags onto the matching order line and stores this
                        // invoice's id in IT_ChallanId. A null flag is stored as an empty string,
                        // which the header recount below treats as not cleared.
                        strSql = "Update  order_transaction set IT_Cleared =@Cleared,IT_ManualCleared = @MCleared,IT_ChallanId = @ChallanId where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SRNo = @SrNo ";
                        cmd = new MySqlCommand(strSql, cn);
                        cmd.Parameters.AddWithValue("@Cleared", Cleared ?? "");
                        cmd.Parameters.AddWithValue("@MCleared", MCleared ?? "");
                        cmd.Parameters.AddWithValue("@ChallanId", Convert.ToString(ObjInvoice.Id__IM_Id));
                        cmd.Parameters.AddWithValue("@OrderId", OrderId);
                        cmd.Parameters.AddWithValue("@ItemId", ItemId);
                        cmd.Parameters.AddWithValue("@SrNo", SrNo);
                        cmd.ExecuteNonQuery();
                        cn = objCmp.ConnectForReader(0);
                        // Counts this order's lines that are neither cleared nor manually cleared.
                        // A line whose flag column is NULL is not counted, because a comparison
                        // with NULL is never true in SQL.
                        strSql = "select count(*) from order_transaction where IT_Id= " + OrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd4 = new MySqlCommand(strSql, cn);
                        int IT_id5 = int.Parse(cmd4.ExecuteScalar().ToString());
                        // Example: an order whose lines hold ('T','F'), ('F','T') and ('T','T')
                        // gives a count of 0, so the header becomes 'T'; one ('F','F') line makes
                        // the count 1 and the header 'F'. The header is rewritten for every
                        // processed item, so an order named by several items is recounted each
                        // time.
                        if (IT_id5 == 0)
                        {
                            strSql = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderId + " ";
                            MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                            cmd1.ExecuteNonQuery();
                        }
                        else
                        {
                            strSql = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderId + " ";
                            MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                            cmd1.ExecuteNonQuery();
                        }
                    }
                }
                //==============================Clear Order In case of Replace thread fitting of pcs change==================
                if (DeleteFLag == "T" && ObjInvoice.SaveFlag == "Edit")
                {
                    cn = objCmp.ConnectForReader(0);
                    strSql = "";
                    strSql = "Select * from  order_transaction where  IT_Id = " + ObjInvoice.OrderId__IM_OrderId;
                    MySqlCommand cmd11 = new MySqlCommand(strSql, cn);
                    // dr11 stays open while each line is processed, so the nested reader and the
                    // updates run on connections requested with index 1 and 2; MySql.Data permits
                    // only one open reader per connection.
                    MySqlDataReader dr11 = cmd11.ExecuteReader();
                    double OPcs = 0;
                    int OSrNo = 0;
                    long OItemId = 0;

                    while (dr11.Read())
                    {
                        int Challanclear = 0;
                        int Invoiceclear = 0;
                        int OrderClear = 0;
                        // The flags are reset for each order line, so a 'T' found for one line
                        // does not carry into the next.
                        string MCleared = "";
                        string OCleared = "F";
                        string chk = "";


                        OItemId = Convert.ToInt64(dr11["IT_ItemId"].ToString());
                        OPcs = Convert.ToDouble(dr11["IT_Pcs"].ToString());
                        // Convert.ToInt16 throws OverflowException for a serial number above
                        // 32767, which ends the whole pass through the catch.
                        OSrNo = Convert.ToInt16(dr11["IT_SrNo"].ToString());
                        MCleared = dr11["IT_ManualCleared"].ToString();



                        cn = objCmp.ConnectForReader(1);
                        // For this order line, collects the count of challan and invoice rows
                        // flagged it_extra1 = 'T' (with no it_flag filter here, unlike the item
                        // loop above). It also sums the pieces on challans with it_flag = 0 and
                        // the pieces on invoices with it_flag = 0, it_extra2 = 0 and it_challanid
                        // = 0.
                        strSql = " select * from   " +
                        "(select sum(it_pcs) OrderQty  from order_transaction where it_id = " + ObjInvoice.OrderId__IM_OrderId + " and IT_ItemId = " + OItemId + "  and IT_SrNo = " + OSrNo + ")OT  CROSS  JOIN   " +
                       "(select count(*)  Challan from challan_transaction where     IT_OrderId =  " + ObjInvoice.OrderId__IM_OrderId + " and IT_ItemId = " + OItemId + "  and IT_SrNo = " + OSrNo + " and it_extra1 = 'T')CT cross join    " +
                       "(select count(*) Invoice from invoice_transaction where      IT_OrderId =  " + ObjInvoice.OrderId__IM_OrderId + " and IT_ItemId = " + OItemId + "  and IT_SrNo = " + OSrNo + " and it_extra1 = 'T')IT Cross Join   " +
                       "(select sum(it_pcs) ChallanQty from challan_transaction where     IT_OrderId =  " + ObjInvoice.OrderId__IM_OrderId + " and IT_ItemId = " + OItemId + "  and IT_SrNo = " + OSrNo + " and  it_flag = 0 )CT1 cross join    " +
                       "(select  sum(it_pcs) InvoiceQty from invoice_transaction where      IT_OrderId =  " + ObjInvoice.OrderId__IM_OrderId + " and IT_ItemId = " + OItemId + "  and IT_SrNo = " + OSrNo + " and it_flag = 0  and it_extra2 = 0 and it_challanid = 0 )IT1   ";
                        MySqlCommand cmd1 = new MySqlCommand(strSql, cn);
                        MySqlDataReader dr1 = cmd1.ExecuteReader();
                        while (dr1.Read())
                        {
                            double ChallanQty = 0;
                            double InvoiceQty = 0;
                            double TotalIssQty = 0;

                            Challanclear = int.Parse(dr1["Challan"].ToString());
                            Invoiceclear = int.Parse(dr1["Invoice"].ToString());
                            OrderClear = Challanclear + Invoiceclear;
                            // SUM over no rows yields NULL, which the reader returns as DBNull
                            // with an empty ToString, so a line with no matching challans keeps
                            // ChallanQty at 0.
                            if (dr1["ChallanQty"].ToString() != "" && dr1["ChallanQty"] != null)
                            {
                                ChallanQty = Convert.ToDouble(dr1["ChallanQty"].ToString());
                            }
                            if (dr1["InvoiceQty"].ToString() != "" && dr1["InvoiceQty"] != null)
                            {
                                InvoiceQty = Convert.ToDouble(dr1["InvoiceQty"].ToString());
                            }
                            // Example: a 10 pcs order line with 6 pcs on challans and 4 on
                            // invoices gives 10 <= 10, so chk is 'T'; with 3 pcs invoiced the
                            // total is 9 and chk is 'F'. A 0 pcs line with nothing issued gives 0
                            // <= 0 and is 'T'.
                            TotalIssQty = ChallanQty + InvoiceQty;
                            if (OPcs <= TotalIssQty)
                            {
                                chk = "T";
                            }
                            else
                            {
                                chk = "F";
                            }
                            // Any flagged challan or invoice row marks the line manually cleared;
                            // otherwise OCleared stays 'F'.
                            if (OrderClear > 0)
                            {
                                OCleared = "T";
                            }
                            cn = objCmp.ConnectForReader(2);
                            // Both flags are overwritten with the computed values, so any
                            // IT_ManualCleared already on the line is replaced and not kept.
                            strSql = "Update  order_transaction set It_Cleared ='" + chk + "' , IT_manualCleared = '" + OCleared + "' where It_Id = " + ObjInvoice.OrderId__IM_OrderId + " and it_srno = " + OSrNo + " and IT_ItemId = " + OItemId + " ";
                            MySqlCommand cmd = new MySqlCommand(strSql, cn);
                            cmd.ExecuteNonQuery();

                            // The header recount and update run once per order line, so IM_Cleared
                            // only reflects the whole recomputed order after the last line has
                            // been written.
                            cn = objCmp.ConnectForReader(2);
                            strSql = "select count(*) from order_transaction where IT_Id= " + ObjInvoice.OrderId__IM_OrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                            MySqlCommand cmd4 = new MySqlCommand(strSql, cn);
                            int IT_id5 = int.Parse(cmd4.ExecuteScalar().ToString());
                            if (IT_id5 == 0)
                            {
                                strSql = "Update  order_master set IM_Cleared ='T' where IM_Id = " + ObjInvoice.OrderId__IM_OrderId + " ";
                                MySqlCommand cmd2 = new MySqlCommand(strSql, cn);
                                cmd2.ExecuteNonQuery();
                            }
                            else
                            {
                                strSql = "Update  order_master set IM_Cleared ='F' where IM_Id = " + ObjInvoice.OrderId__IM_OrderId + " ";
                                MySqlCommand cmd3 = new MySqlCommand(strSql, cn);
                                cmd3.ExecuteNonQuery();
                            }
                        }
                    }
                }//Delete flag close here
            }
            catch (Exception er)
            {
                // The log text combines the class name, this method's name, the exception message
                // and its source; it is shown to the user first and then written to the exception
                // log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //**********************************************************************
        public int UpdateOrderClearSalesOrderChange_MILEVIA(long EditOrderId)
        {
            // Rescans every line of order EditOrderId against invoices only. Returns 1 when the
            // pass finishes and 0 when any step throws; updates already run before the failure
            // stay applied.
            try
            {
                string strSQL2 = "";
                int Challanclear = 0;
                int Invoiceclear = 0;
                int OrderClear = 0;
                cn = objCmp.ConnectForReader(0);
                strSQL2 = "";
                // EditOrderId is a long, so the value spliced into this and the later statements
                // is always a plain number.
                strSQL2 = "Select * from  order_transaction where  IT_Id = " + EditOrderId;
                MySqlCommand cmd11 = new MySqlCommand(strSQL2, cn);
                MySqlDataReader dr11 = cmd11.ExecuteReader();
                double OPcs = 0;
                int OSrNo = 0;
                long OItemId = 0;

                while (dr11.Read())
                {
                    Challanclear = 0;
                    Invoiceclear = 0;
                    OrderClear = 0;
                    string MCleared = "";
                    string OCleared = "F";
                    string chk = "";


                    OItemId = Convert.ToInt64(dr11["IT_ItemId"].ToString());
                    OPcs = Convert.ToDouble(dr11["IT_Pcs"].ToString());
                    OSrNo = Convert.ToInt16(dr11["IT_SrNo"].ToString());
                    MCleared = dr11["IT_ManualCleared"].ToString();



                    cn = objCmp.ConnectForReader(1);
                    // Only invoice_transaction is read here: a count of rows with it_extra1 = 'T'
                    // and the pieces on rows with it_flag = 0. There is no it_extra2 or
                    // IT_ChallanId filter, so every such invoice row adds to the issued total.
                    strSQL2 = " select * from   " +
                    "(select sum(it_pcs) OrderQty  from order_transaction where it_id = " + EditOrderId + " and IT_ItemId = " + OItemId + "  and IT_SrNo = " + OSrNo + ")OT  CROSS  JOIN   " +
                       "(select count(*)  Invoice from invoice_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + OItemId + "  and IT_SrNo = " + OSrNo + " and it_extra1 = 'T')CT cross join     " +
                       "(select sum(it_pcs) InvoiceQty from invoice_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + OItemId + "  and IT_SrNo = " + OSrNo + " and  it_flag = 0  )CT1   ";
                    MySqlCommand cmd1 = new MySqlCommand(strSQL2, cn);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    while (dr1.Read())
                    {
                        double ChallanQty = 0;
                        double InvoiceQty = 0;
                        double TotalIssQty = 0;

                        // Challanclear is fixed at 0 and ChallanQty stays 0, so both the manual
                        // flag and the issued quantity come from invoices alone. Example: a 5 pcs
                        // line with 5 pcs invoiced gives chk 'T'; one flagged invoice row also
                        // makes OCleared 'T'.
                        Challanclear = 0;
                        Invoiceclear = int.Parse(dr1["Invoice"].ToString());
                        OrderClear = Challanclear + Invoiceclear;
                        if (dr1["InvoiceQty"].ToString() != "" && dr1["InvoiceQty"] != null)
                        {
                            InvoiceQty = Convert.ToDouble(dr1["InvoiceQty"].ToString());
                        }
                        TotalIssQty = ChallanQty + InvoiceQty;
                        if (OPcs <= TotalIssQty)
                        {
                            chk = "T";
                        }
                        else
                        {
                            chk = "F";
                        }
                        if (OrderClear > 0)
                        {
                            OCleared = "T";
                        }
                        cn = objCmp.ConnectForReader(2);
                        // Same line update and header recount as in UpdateOrderClearForBallagee,
                        // keyed by EditOrderId.
                        strSQL2 = "Update  order_transaction set It_Cleared ='" + chk + "' , IT_manualCleared = '" + OCleared + "' where It_Id = " + EditOrderId + " and it_srno = " + OSrNo + " and IT_ItemId = " + OItemId + " ";
                        MySqlCommand cmd = new MySqlCommand(strSQL2, cn);
                        cmd.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader(2);
                        strSQL2 = "select count(*) from order_transaction where IT_Id= " + EditOrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd4 = new MySqlCommand(strSQL2, cn);
                        int IT_id5 = int.Parse(cmd4.ExecuteScalar().ToString());
                        if (IT_id5 == 0)
                        {
                            strSQL2 = "Update  order_master set IM_Cleared ='T' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand cmd2 = new MySqlCommand(strSQL2, cn);
                            cmd2.ExecuteNonQuery();
                        }
                        else
                        {
                            strSQL2 = "Update  order_master set IM_Cleared ='F' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand cmd3 = new MySqlCommand(strSQL2, cn);
                            cmd3.ExecuteNonQuery();
                        }
                    }
                }
                // 1 is also returned when the order has no lines and nothing was updated.
                return 1;
            }
            catch (Exception er)
            {
                // Same message as the other methods, shown and logged before 0 tells the caller
                // the pass did not finish.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        //**********************************************************************
        public int UpdateOrderClearSalesOrderChange(long EditOrderId)
        {

            // Recomputes every line of order EditOrderId from both challans and invoices, using
            // the same queries and rules as the edit branch of UpdateOrderClearForBallagee but
            // keyed by EditOrderId. Returns 1 on completion and 0 after a caught exception.
            try
            {


                string strSQL2 = "";
                int Challanclear = 0;
                int Invoiceclear = 0;
                int OrderClear = 0;


                cn = objCmp.ConnectForReader(0);
                strSQL2 = "";
                strSQL2 = "Select * from  order_transaction where  IT_Id = " + EditOrderId;
                MySqlCommand cmd11 = new MySqlCommand(strSQL2, cn);
                MySqlDataReader dr11 = cmd11.ExecuteReader();
                double OPcs = 0;
                int OSrNo = 0;
                long OItemId = 0;

                while (dr11.Read())
                {
                    Challanclear = 0;
                    Invoiceclear = 0;
                    OrderClear = 0;
                    string MCleared = "";
                    string OCleared = "F";
                    string chk = "";


                    OItemId = Convert.ToInt64(dr11["IT_ItemId"].ToString());
                    OPcs = Convert.ToDouble(dr11["IT_Pcs"].ToString());
                    OSrNo = Convert.ToInt16(dr11["IT_SrNo"].ToString());
                    MCleared = dr11["IT_ManualCleared"].ToString();



                    cn = objCmp.ConnectForReader(1);
                    // Invoice pieces are summed only from rows with it_extra2 = 0 and IT_Challanid
                    // = 0, while challan pieces take every row with it_flag = 0; the two sums are
                    // added to give the issued total.
                    strSQL2 = " select * from   " +
                    "(select sum(it_pcs) OrderQty  from order_transaction where it_id = " + EditOrderId + " and IT_ItemId = " + OItemId + "  and IT_SrNo = " + OSrNo + ")OT  CROSS  JOIN   " +
                       "(select count(*)  Challan from challan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + OItemId + "  and IT_SrNo = " + OSrNo + " and it_extra1 = 'T')CT cross join    " +
                       "(select count(*) Invoice from invoice_transaction where      IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + OItemId + "  and IT_SrNo = " + OSrNo + " and it_extra1 = 'T')IT Cross Join   " +
                       "(select sum(it_pcs) ChallanQty from challan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + OItemId + "  and IT_SrNo = " + OSrNo + " and  it_flag = 0  )CT1 cross join    " +
                       "(select  sum(it_pcs) InvoiceQty from invoice_transaction where      IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + OItemId + "  and IT_SrNo = " + OSrNo + " and it_flag = 0  and it_extra2 = 0 AND IT_Challanid = 0 )IT1   ";
                    MySqlCommand cmd1 = new MySqlCommand(strSQL2, cn);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    while (dr1.Read())
                    {
                        double ChallanQty = 0;
                        double InvoiceQty = 0;
                        double TotalIssQty = 0;

                        // Example: 0 challan rows and 2 invoice rows flagged 'T' give OrderClear
                        // 2, so OCleared becomes 'T' even if the issued pieces fall short and chk
                        // is 'F'.
                        Challanclear = int.Parse(dr1["Challan"].ToString());
                        Invoiceclear = int.Parse(dr1["Invoice"].ToString());
                        OrderClear = Challanclear + Invoiceclear;
                        if (dr1["ChallanQty"].ToString() != "" && dr1["ChallanQty"] != null)
                        {
                            ChallanQty = Convert.ToDouble(dr1["ChallanQty"].ToString());
                        }
                        if (dr1["InvoiceQty"].ToString() != "" && dr1["InvoiceQty"] != null)
                        {
                            InvoiceQty = Convert.ToDouble(dr1["InvoiceQty"].ToString());
                        }
                        TotalIssQty = ChallanQty + InvoiceQty;
                        if (OPcs <= TotalIssQty)
                        {
                            chk = "T";
                        }
                        else
                        {
                            chk = "F";
                        }
                        if (OrderClear > 0)
                        {
                            OCleared = "T";
                        }
                        cn = objCmp.ConnectForReader(2);
                        strSQL2 = "Update  order_transaction set It_Cleared ='" + chk + "' , IT_manualCleared = '" + OCleared + "' where It_Id = " + EditOrderId + " and it_srno = " + OSrNo + " and IT_ItemId = " + OItemId + " ";
                        MySqlCommand cmd = new MySqlCommand(strSQL2, cn);
                        cmd.ExecuteNonQuery();

                        // Because the header is recounted after each line update, it briefly mixes
                        // recomputed lines with lines not yet reached; only the recount after the
                        // final line covers the whole order.
                        cn = objCmp.ConnectForReader(2);
                        strSQL2 = "select count(*) from order_transaction where IT_Id= " + EditOrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd4 = new MySqlCommand(strSQL2, cn);
                        int IT_id5 = int.Parse(cmd4.ExecuteScalar().ToString());
                        if (IT_id5 == 0)
                        {
                            strSQL2 = "Update  order_master set IM_Cleared ='T' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand cmd2 = new MySqlCommand(strSQL2, cn);
                            cmd2.ExecuteNonQuery();
                        }
                        else
                        {
                            strSQL2 = "Update  order_master set IM_Cleared ='F' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand cmd3 = new MySqlCommand(strSQL2, cn);
                            cmd3.ExecuteNonQuery();
                        }
                    }
                }
                // An order id with no lines still returns 1.
                return 1;
            }
            catch (Exception er)
            {
                // The failing step's exception is reported here, and 0 is returned to the caller.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
