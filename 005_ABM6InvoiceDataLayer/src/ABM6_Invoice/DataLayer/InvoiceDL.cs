/*
 * Recomputes the cleared state of sales orders and challans in a MySQL database from the invoices
 * raised against them. For order lines, the invoiced pieces for the same order, item and line key
 * are summed and compared with the ordered pieces. Fully covered lines are marked cleared, lines
 * marked as manually cleared keep that state, and every touched line is stamped with the invoice
 * id. The order header is then marked cleared only when no open, non-manual line remains. Three
 * order methods differ in how they find the order and which invoice rows they count; two others
 * set or reset flags on a comma-separated list of order or challan ids, binding each id as a
 * parameter through a shared helper, and every public method reports failure by a message box and
 * a log entry instead of throwing.
 */
using System;
using System.Collections.Generic;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Reflection;
using System.Data;



namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Clears order lines by serial number: each order line's IT_SrNo is matched to invoice
        /// rows whose IT_Flag holds that number. With any Flag other than "New", rows of InvoiceID
        /// itself are left out of the sum, so the invoice is measured only against other invoices.
        /// An OrderID of 0 means the order is looked up from the invoice header first.
        /// </summary>
        public void UpdateOrder_SrNo_Clear_Dress(long OrderID, long InvoiceID, string Flag)
        {
           

            try
            {
                string strSQL = "";

                // When several header rows come back the last one wins. When none do, OrderID
                // stays 0 and nothing further happens. A NULL IM_OrderId becomes an empty string,
                // which Convert.ToInt64 rejects, so control goes to the catch.
                if (OrderID == 0)
                {
                    cn = objCmp.ConnectForReader(1);
                    strSQL = "Select IM_OrderId from  invoice_master where IM_Id = " + InvoiceID + " ";
                    MySqlCommand cmd1 = new MySqlCommand(strSQL, cn);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    while (dr1.Read())
                    {                        
                        OrderID =Convert.ToInt64( dr1["IM_OrderId"].ToString());                       
                    }
                    dr1.Close();
                }

                // Zero or negative ids skip every update below.
                if (OrderID > 0)
                {

                    cn = objCmp.ConnectForReader(1);
                    // Each line is updated on its own, so the IT_SrNo ordering only decides which
                    // update runs first.
                    strSQL = "Select * from  order_transaction where IT_Id = " + OrderID + " order by IT_SrNo ";
                    MySqlCommand cmd1 = new MySqlCommand(strSQL, cn);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();

                    double  Pcs = 0;                   
                    double totalPcs =0;
                    string manual_cleared = "";
                    
                    long ItemID = 0;
                    long FlagID = 0;
                    while (dr1.Read())
                    {
                        ItemID = Convert.ToInt64(dr1["IT_ItemId"].ToString());
                        Pcs = Convert.ToDouble(dr1["IT_Pcs"].ToString());
                        // This serial number is the key used to find matching invoice rows through
                        // their IT_Flag column.
                        FlagID = Convert.ToInt32(dr1["IT_SrNo"].ToString());
                        

                         cn = objCmp.ConnectForReader(0);
                         // SUM always yields one row; with no matching invoice rows its value is
                         // NULL, which ToString turns into an empty string, so totalPcs stays 0.
                         // Example: ordered 10 and other invoices hold 4 and 6, so the sum is 10
                         // and the line clears; with only 4, 10 > 4 and the manual check decides.
                         strSQL = "select sum(IT_Pcs)Qty from invoice_transaction where IT_OrderId =  " + OrderID + "  and IT_ItemId = " + ItemID + " and IT_Flag = " + FlagID + " ";
                        // The comparison is exact and case-sensitive, so only the string "New"
                        // includes this invoice's own rows in the sum.
                        if (Flag != "New")
                        {
                            strSQL = strSQL + " and IT_ID != " + InvoiceID;
                        }
                        MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                        MySqlDataReader dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            // Resetting here keeps one line's total from carrying into the next;
                            // because the aggregate always returns a row, this runs on every pass.
                            manual_cleared = "";
                            totalPcs = 0;
                            dr.Read();
                            if (dr["Qty"].ToString() != "" && dr["Qty"] != null)
                            {
                                totalPcs = Convert.ToDouble(dr["Qty"].ToString());
                            }
                        }
                        dr.Close();

                        cn = objCmp.ConnectForReader(0);
                        // Equality clears the line, so an ordered quantity of 0 clears even with
                        // nothing invoiced.
                        if (Pcs <= totalPcs)
                        {
                            // The IT_OrderId stamp is written in every branch, and
                            // UpdateOrderClear selects lines by this stamp when Flag is not "New".
                            strSQL = "Update order_transaction set IT_Cleared ='T',IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + ItemID + " and IT_srNo = " + FlagID + "  ";
                            MySqlCommand cmd2 = new MySqlCommand(strSQL, cn);
                            cmd2.ExecuteNonQuery();
                            totalPcs = 0;
                        }
                        else
                        {

                            cn = objCmp.ConnectForReader(0);
                            strSQL = "select IT_ManualCleared from order_transaction where IT_Id =  " + OrderID + "  and IT_ItemId = " + ItemID + " and IT_srNo = " + FlagID + "  ";
                            cmd = new MySqlCommand(strSQL, cn);
                            dr = cmd.ExecuteReader();
                            // Defaults to "F" so a missing row or empty value leaves the line
                            // open; any other stored value is written back unchanged by the update
                            // below.
                            manual_cleared = "F";
                           
                            if (dr.HasRows)
                            {
                                dr.Read();
                                if (dr["IT_ManualCleared"].ToString() != "" && dr["IT_ManualCleared"] != null)
                                {
                                    manual_cleared = dr["IT_ManualCleared"].ToString();
                                }

                            }
                            dr.Close();

                            // A manual clearance overrides the shortfall, so the line stays
                            // cleared even though fewer pieces were invoiced.
                            if (manual_cleared == "T")
                            {
                                cn = objCmp.ConnectForReader(0);
                                strSQL = "Update order_transaction set IT_Cleared ='T',IT_ManualCleared = @ManualCleared,IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + ItemID + " and IT_srNo = " + FlagID + "  ";
                                MySqlCommand cmd2 = new MySqlCommand(strSQL, cn);
                                cmd2.Parameters.AddWithValue("@ManualCleared", manual_cleared);
                                cmd2.ExecuteNonQuery();
                            }
                            else
                            {
                                // A shortfall without manual clearance reopens the line, which
                                // also undoes an earlier full clearance once the invoiced pieces
                                // drop.
                                cn = objCmp.ConnectForReader(0);
                                strSQL = "Update order_transaction set IT_Cleared ='F',IT_ManualCleared = @ManualCleared,IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + ItemID + " and IT_srNo = " + FlagID + "  ";
                                MySqlCommand cmd2 = new MySqlCommand(strSQL, cn);
                                cmd2.Parameters.AddWithValue("@ManualCleared", manual_cleared);
                                cmd2.ExecuteNonQuery();
                            }

                            
                                                      
                           
                        }
                        
                    }
                    dr1.Close();

                    cn = objCmp.ConnectForReader(0);
                    // Open lines are those neither cleared nor manually cleared. A NULL
                    // IT_ManualCleared fails the != comparison in SQL, so such rows are not
                    // counted. An order with no lines counts 0 and is marked cleared.
                    strSQL = "select count(*)from  order_transaction where IT_Id= " + OrderID + " and IT_Cleared ='F' and IT_ManualCleared != 'T'";
                    MySqlCommand cmd9 = new MySqlCommand(strSQL, cn);

                    int _Result = int.Parse(cmd9.ExecuteScalar().ToString());
                    // The header flag is written both ways, so an order reopened by a reduced
                    // invoice goes back to 'F'.
                    if (_Result == 0)
                    {

                        cn = objCmp.ConnectForReader(0);
                        strSQL = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderID + " ";
                        MySqlCommand cmd10 = new MySqlCommand(strSQL, cn);
                        cmd10.ExecuteNonQuery();
                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(0);
                        strSQL = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderID + " ";
                        MySqlCommand cmd10 = new MySqlCommand(strSQL, cn);
                        cmd10.ExecuteNonQuery();
                    }
                    
                }

               
            }
            catch (Exception ex)
            {
                // The exception is swallowed after the class name, method name, message and source
                // are shown and logged. The caller returns normally and cannot tell that the
                // updates stopped partway.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same clearing as UpdateOrder_SrNo_Clear_Dress, but driven by the invoice's lines. Every
        /// order referenced by an invoice_transaction row of InvoiceID is recomputed, so one
        /// invoice covering several orders updates each of them. The OrderID argument is replaced
        /// by each row's value.
        /// </summary>
        public void UpdateOrder_SrNo_Clear_Dress_Transaction(long OrderID, long InvoiceID, string Flag)
        {
            string strSQL = "";
            try
            {


                cn = objCmp.ConnectForReader(1);
                strSQL = "Select IT_OrderId from  invoice_transaction where IT_Id = " + InvoiceID + " ";
                DataTable dtInvoice_IT_Order = new DataTable();
                MySqlDataAdapter Da = new MySqlDataAdapter(strSQL, cn);
                // Fill reads all matching rows into the table before the per-order loop starts, so
                // the loop works on that copy.
                Da.Fill(dtInvoice_IT_Order);

                // An order referenced by several lines of the invoice is processed once per line;
                // each repeat reads the same sums and writes the same flags.
                for (int i = 0; i < dtInvoice_IT_Order.Rows.Count; i++)
                {                   
                    // A NULL IT_OrderId becomes an empty string, which Convert.ToInt64 rejects;
                    // the exception ends the whole loop in the catch below.
                    OrderID = Convert.ToInt64(dtInvoice_IT_Order.Rows[i]["IT_OrderId"].ToString());                    


                    // Invoice lines with order id 0 are not tied to an order and are skipped.
                    if (OrderID > 0)
                    {

                        cn = objCmp.ConnectForReader(1);
                        strSQL = "Select * from  order_transaction where IT_Id = " + OrderID + " order by IT_SrNo ";
                        MySqlCommand cmd1 = new MySqlCommand(strSQL, cn);
                        MySqlDataReader dr1 = cmd1.ExecuteReader();

                        double Pcs = 0;
                        double totalPcs = 0;
                        string manual_cleared = "";

                        long ItemID = 0;
                        long FlagID = 0;
                        while (dr1.Read())
                        {
                            ItemID = Convert.ToInt64(dr1["IT_ItemId"].ToString());
                            Pcs = Convert.ToDouble(dr1["IT_Pcs"].ToString());
                            FlagID = Convert.ToInt32(dr1["IT_SrNo"].ToString());


                            cn = objCmp.ConnectForReader(0);
                            // As in the serial-number method, this invoice's own rows are excluded
                            // from the sum unless Flag is "New".
                            strSQL = "select sum(IT_Pcs)Qty from invoice_transaction where IT_OrderId =  " + OrderID + "  and IT_ItemId = " + ItemID + " and IT_Flag = " + FlagID + " ";
                            if (Flag != "New")
                            {
                                strSQL = strSQL + " and IT_ID != " + InvoiceID;
                            }
                            MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                            MySqlDataReader dr = cmd.ExecuteReader();
                            if (dr.HasRows)
                            {
                                manual_cleared = "";
                                totalPcs = 0;
                                dr.Read();
                                if (dr["Qty"].ToString() != "" && dr["Qty"] != null)
                                {
                                    totalPcs = Convert.ToDouble(dr["Qty"].ToString());
                                }
                            }
                            dr.Close();

                            cn = objCmp.ConnectForReader(0);
                            // The same rule applies: an invoiced total at least equal to the
                            // ordered pieces clears the line.
                            if (Pcs <= totalPcs)
                            {
                                strSQL = "Update order_transaction set IT_Cleared ='T',IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + ItemID + " and IT_srNo = " + FlagID + "  ";
                                MySqlCommand cmd2 = new MySqlCommand(strSQL, cn);
                                cmd2.ExecuteNonQuery();
                                totalPcs = 0;
                            }
                            else
                            {

                                cn = objCmp.ConnectForReader(0);
                                strSQL = "select IT_ManualCleared from order_transaction where IT_Id =  " + OrderID + "  and IT_ItemId = " + ItemID + " and IT_srNo = " + FlagID + "  ";
                                cmd = new MySqlCommand(strSQL, cn);
                                dr = cmd.ExecuteReader();
                                manual_cleared = "F";

                                if (dr.HasRows)
                                {
                                    dr.Read();
                                    if (dr["IT_ManualCleared"].ToString() != "" && dr["IT_ManualCleared"] != null)
                                    {
                                        manual_cleared = dr["IT_ManualCleared"].ToString();
                                    }

                                }
                                dr.Close();

                                if (manual_cleared == "T")
                                {
                                    cn = objCmp.ConnectForReader(0);
                                    strSQL = "Update order_transaction set IT_Cleared ='T',IT_ManualCleared = @ManualCleared,IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + ItemID + " and IT_srNo = " + FlagID + "  ";
                                    MySqlCommand cmd2 = new MySqlCommand(strSQL, cn);
                                    cmd2.Parameters.AddWithValue("@ManualCleared", manual_cleared);
                                    cmd2.ExecuteNonQuery();
                                }
                                else
                                {
                                    cn = objCmp.ConnectForReader(0);
                                    strSQL = "Update order_transaction set IT_Cleared ='F',IT_ManualCleared = @ManualCleared,IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + ItemID + " and IT_srNo = " + FlagID + "  ";
                                    MySqlCommand cmd2 = new MySqlCommand(strSQL, cn);
                                    cmd2.Parameters.AddWithValue("@ManualCleared", manual_cleared);
                                    cmd2.ExecuteNonQuery();
                                }




                            }

                        }
                        dr1.Close();

                        cn = objCmp.ConnectForReader(0);
                        // The header is recomputed for each order right after that order's lines
                        // are processed.
                        strSQL = "select count(*)from  order_transaction where IT_Id= " + OrderID + " and IT_Cleared ='F' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd9 = new MySqlCommand(strSQL, cn);

                        int _Result = int.Parse(cmd9.ExecuteScalar().ToString());
                        if (_Result == 0)
                        {

                            cn = objCmp.ConnectForReader(0);
                            strSQL = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderID + " ";
                            MySqlCommand cmd10 = new MySqlCommand(strSQL, cn);
                            cmd10.ExecuteNonQuery();
                        }
                        else
                        {
                            cn = objCmp.ConnectForReader(0);
                            strSQL = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderID + " ";
                            MySqlCommand cmd10 = new MySqlCommand(strSQL, cn);
                            cmd10.ExecuteNonQuery();
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        



        /// <summary>
        /// Clears order lines by their IT_Flag key, summing pieces across every invoice whose
        /// header points at this order, including InvoiceID itself. With "New", only lines not yet
        /// cleared are examined; any other Flag revisits the lines this invoice stamped earlier.
        /// </summary>
        public void UpdateOrderClear(long OrderID, long InvoiceID, string Flag)
        {
            try
            {
                string strSQL = "";

                if (OrderID > 0)
                {

                    cn = objCmp.ConnectForReader(1);                   
                    if (Flag == "New")
                    {
                        // Lines that are already cleared are left untouched when a new invoice is
                        // saved.
                        strSQL = "Select * from  order_transaction where IT_Id = " + OrderID + " and IT_Cleared != 'T' ";
                    }
                    else
                    {
                        // Only lines stamped with this invoice are re-evaluated, so lines cleared
                        // by other invoices keep their state.
                        strSQL = "Select * from  order_transaction where IT_Id = " + OrderID + " and IT_OrderId = " + InvoiceID + " ";
                    }
                    MySqlCommand cmd1 = new MySqlCommand(strSQL, cn);
                    MySqlDataReader dr1 = cmd1.ExecuteReader();

                    double Pcs = 0;
                    double totalPcs = 0;
                    int FlagID = 0;
                    string manual_cleared = "";

                    long ItemID = 0;
                    while (dr1.Read())
                    {                         
                        ItemID = Convert.ToInt64(dr1["IT_ItemId"].ToString());
                        Pcs = Convert.ToDouble(dr1["IT_Pcs"].ToString());
                        // int.Parse throws on a NULL or non-numeric IT_Flag, which aborts the loop
                        // through the catch.
                        FlagID = int.Parse(dr1["IT_Flag"].ToString());


                        cn = objCmp.ConnectForReader(0);
                        // The sum spans all invoices of the order through
                        // invoice_master.IM_OrderId, rather than through
                        // invoice_transaction.IT_OrderId as in the serial-number methods. Example:
                        // ordered 12 and invoices hold 5 and 7, so the sum is 12 and the line
                        // clears.
                        strSQL = "select sum(IT_Pcs)Qty from invoice_transaction where IT_Id in  (select IM_Id from invoice_master  where IM_OrderId = " + OrderID + " ) and IT_ItemId = " + ItemID + "  and It_Flag = " + FlagID + " ";
                        MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                        MySqlDataReader dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            // Reset on each pass because SUM always returns a row; without it, a
                            // manual "T" from one line would carry into the next.
                            manual_cleared = "";
                            totalPcs = 0;
                            dr.Read();
                            if (dr["Qty"].ToString() != "" && dr["Qty"] != null)
                            {
                                totalPcs = Convert.ToDouble(dr["Qty"].ToString());
                            }
                        }
                        dr.Close();

                        cn = objCmp.ConnectForReader(0);
                        if (Pcs <= totalPcs)
                        {
                            strSQL = "Update order_transaction set IT_Cleared ='T',IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + ItemID+ " and IT_Flag = " + FlagID + "  ";
                            MySqlCommand cmd2 = new MySqlCommand(strSQL, cn);
                            cmd2.ExecuteNonQuery();
                            totalPcs = 0;
                        }
                        else
                        {

                            cn = objCmp.ConnectForReader(0);
                            // Here the manual flag comes from the invoice rows, not from the order
                            // line. Any matching invoice row with IT_ManualCleared = 'T' sets the
                            // value to "T"; otherwise it stays empty.
                            strSQL = "select * from invoice_transaction where IT_Id in  (select IM_Id from invoice_master  where IM_OrderId = " + OrderID + " ) and IT_ItemId = " + ItemID + "  and IT_ManualCleared = 'T' and IT_Flag = " + FlagID + " ";
                            cmd = new MySqlCommand(strSQL, cn);
                            dr = cmd.ExecuteReader();
                            while (dr.Read())
                            {
                                if (dr["IT_ManualCleared"].ToString() != "" && dr["IT_ManualCleared"] != null)
                                {
                                    manual_cleared = dr["IT_ManualCleared"].ToString();

                                }
                            }
                            dr.Close();
                            cn = objCmp.ConnectForReader(0);
                            // A manual clearance is copied to the order line while IT_Cleared
                            // stays 'F'; the header count below treats IT_ManualCleared 'T' as
                            // closed. An empty value is written when no invoice row was marked,
                            // and it counts as open.
                            strSQL = "Update order_transaction set IT_Cleared ='F',IT_ManualCleared = @ManualCleared,IT_OrderId = " + InvoiceID + " where IT_Id = " + OrderID + " and IT_ItemId = " + ItemID + " and IT_Flag = " + FlagID + "  ";
                            MySqlCommand cmd2 = new MySqlCommand(strSQL, cn);
                            cmd2.Parameters.AddWithValue("@ManualCleared", manual_cleared);
                            cmd2.ExecuteNonQuery();
                        }
                    }
                    dr1.Close();

                    cn = objCmp.ConnectForReader(0);
                    // The header rule is the same as in the other two order methods.
                    strSQL = "select count(*)from  order_transaction where IT_Id= " + OrderID + " and IT_Cleared ='F' and IT_ManualCleared != 'T'";
                    MySqlCommand cmd9 = new MySqlCommand(strSQL, cn);

                    int _Result = int.Parse(cmd9.ExecuteScalar().ToString());
                    if (_Result == 0)
                    {

                        cn = objCmp.ConnectForReader(0);
                        strSQL = "Update  order_master set IM_Cleared ='T' where IM_Id = " + OrderID + " ";
                        MySqlCommand cmd10 = new MySqlCommand(strSQL, cn);
                        cmd10.ExecuteNonQuery();
                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(0);
                        strSQL = "Update  order_master set IM_Cleared ='F' where IM_Id = " + OrderID + " ";
                        MySqlCommand cmd10 = new MySqlCommand(strSQL, cn);
                        cmd10.ExecuteNonQuery();
                    }


                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        

        /// <summary>
        /// Marks each order in the comma-separated ChallanID list as cleared and stores BillNo as
        /// its customer reference. With Flag "Delete", the orders listed in the invoice's stored
        /// IM_ChallanIds are then reopened and their reference blanked.
        /// </summary>
        public void UpdateOrderClear_CALRIVIO(string ChallanID, long InvoiceID, string BillNo, string Flag)
        {
            try
            {
                string strSQL = "";
                // A null list returns before the Delete branch runs, so resetting alone needs an
                // empty string together with "Delete".
                if (ChallanID == null)
                {
                    return;
                }
                if (ChallanID.Length > 0)
                {
                    cn = objCmp.ConnectForReader(0);

                    MySqlCommand cmd = new MySqlCommand();
                    cmd.Connection = cn;
                    // The helper registers @Id0, @Id1 and so on directly on cmd, so it must be
                    // given this same command before ExecuteNonQuery runs.
                    strSQL = "Update  order_master set IM_Cleared ='T',IM_CustRefNo= @BillNo where IM_Id in (" + AddOrderIdListParameters(cmd, ChallanID) + ") ";
                    cmd.CommandText = strSQL;
                    // A null BillNo is stored as an empty string.
                    cmd.Parameters.AddWithValue("@BillNo", BillNo ?? "");
                    cmd.ExecuteNonQuery();
                }

               


                // This runs after the marking above, so an id present both in ChallanID and in the
                // stored list ends as 'F'.
                if (Flag == "Delete")
                {
                    strSQL = "select IM_ChallanIds from invoice_master where IM_Id   = " + InvoiceID + " ";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd1 = new MySqlCommand(strSQL, cn);
                    MySqlDataReader dr = cmd1.ExecuteReader();
                    string challanIDs = "";
                    // When several rows come back the last one wins. A NULL column gives an empty
                    // string, which skips the reset.
                    while (dr.Read())
                    {
                        
                            challanIDs = dr["IM_ChallanIds"].ToString();
                        
                    }
                    dr.Close();
                    if (challanIDs.Length > 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        MySqlCommand cmd = new MySqlCommand();
                        cmd.Connection = cn;
                        strSQL = "Update  order_master set IM_Cleared ='F',IM_CustRefNo = '' where IM_Id in (" + AddOrderIdListParameters(cmd, challanIDs) + ")";
                        cmd.CommandText = strSQL;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same list-based flagging as UpdateOrderClear_CALRIVIO, but on challan_master and without
        /// a customer reference.
        /// </summary>
        public void UpdateChallanClear(string ChallanID, long InvoiceID, string Flag)
        {
            try
            {
                string strSQL = "";
                if (ChallanID == null)
                {
                    return;
                }
                if (ChallanID.Length > 0)
                {
                    cn = objCmp.ConnectForReader(0);

                    MySqlCommand cmd = new MySqlCommand();
                    cmd.Connection = cn;
                    strSQL = "Update  challan_master set IM_Cleared ='T' where IM_Id in (" + AddOrderIdListParameters(cmd, ChallanID) + ") ";
                    cmd.CommandText = strSQL;
                    cmd.ExecuteNonQuery();
                }



                // Reopens the challans stored on the invoice; as above, this is only reached when
                // ChallanID is not null.
                if (Flag == "Delete")
                {
                    strSQL = "select IM_ChallanIds from invoice_master where IM_Id   = " + InvoiceID + " ";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd1 = new MySqlCommand(strSQL, cn);
                    MySqlDataReader dr = cmd1.ExecuteReader();
                    string challanIDs = "";
                    while (dr.Read())
                    {

                        challanIDs = dr["IM_ChallanIds"].ToString();

                    }
                    dr.Close();
                    if (challanIDs.Length > 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        MySqlCommand cmd = new MySqlCommand();
                        cmd.Connection = cn;
                        strSQL = "Update  challan_master set IM_Cleared ='F' where IM_Id in (" + AddOrderIdListParameters(cmd, challanIDs) + ")";
                        cmd.CommandText = strSQL;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private static string AddOrderIdListParameters(MySqlCommand cmd, string ids)
        {
            List<string> names = new List<string>();
            foreach (string part in ids.Split(','))
            {
                string id = part.Trim(' ', '\t', '\r', '\n', '\'');
                if (id.Length == 0)
                {
                    continue;
                }
                // Names come from the count of ids kept so far, so they stay consecutive when
                // empty pieces are skipped; a second call on the same command would add the same
                // names again.
                string name = "@Id" + names.Count;
                cmd.Parameters.AddWithValue(name, id);
                names.Add(name);
            }
            // With no usable ids the clause becomes IN (NULL), which matches no row, so the update
            // runs but changes nothing.
            return names.Count > 0 ? string.Join(",", names) : "NULL";
        }
        
        
       
    }
}
