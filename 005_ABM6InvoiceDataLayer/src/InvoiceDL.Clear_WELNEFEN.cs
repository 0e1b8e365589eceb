/*
 * Recomputes the cleared flags on challan lines and challan master rows from invoice lines stored
 * in MySQL. The two public methods run the same steps. For each invoice line with flag 0, they
 * count matching invoice rows marked it_extra1 'T', write the cleared and manual-cleared flags and
 * the invoice line id into the matching challan line, and then set the challan master's
 * IM_Cleared. When DeleteFlag is "T" and SaveFlag is "Edit", they then rebuild both flags for
 * every line of the challan from invoiced quantities. Both methods overwrite
 * objChallan.OrderId__IM_OrderId on each line, so the edit pass uses the last line's order id.
 * Errors are shown in a message box and logged, not rethrown.
 */
#region Namespace
using System;
using System.Linq;
using System.Data.SqlClient;
using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_Item.Defination;
using ABM6_Challan.Defination;
using ABM6_Account.Defination;
using ABM6_Voucher.Defination;
using ABM6_Reference.Defination;
using System.Windows.Forms;
using ABM6_Invoice;
using MySql.Data.MySqlClient;
#endregion
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        public void UpdateChallanClearForWELNEFEN(BaseInvoice objChallan, string DeleteFlag)
        {
            try
            {
                
                    string stSql = "";
                    // The argument must really be a Defination.Invoice; any other BaseInvoice
                    // subtype throws InvalidCastException here, which the catch reports, and
                    // nothing is updated.
                    Defination.Invoice objInvoice = ((Defination.Invoice)objChallan);
                    // The first count query runs on this connection; each later step takes a new
                    // one from ConnectForReader(2) before it runs.
                    cn = objCmp.ConnectForReader(0);
                    for (int i = 0; i < objInvoice.InvoiceItemDetail.Count; i++)
                    {
                        // The caller's object is changed on every pass, so the roll-up below uses
                        // this line's challan. After the loop the edit pass uses the last line's
                        // order id. With an empty line list, the field keeps whatever the caller
                        // set.
                        objChallan.OrderId__IM_OrderId = objInvoice.InvoiceItemDetail[i].OrderId__IT_OrderId;
                        string stSrno = objInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString();
                        string stItId = objInvoice.InvoiceItemDetail[i].Id__IT_Id.ToString();
                        string stItemid = objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString();
                        string ftit_orderId = objInvoice.InvoiceItemDetail[i].OrderId__IT_OrderId.ToString();
                        // The starting flags come from the invoice line itself. Only ManualCleared
                        // can change before the update, and only to "T".
                        string strcleared = objInvoice.InvoiceItemDetail[i].Cleard;
                        string strmanulcleared = objInvoice.InvoiceItemDetail[i].ManualCleared;
                // Challan is never set in this branch, so totalQty is always just the invoice
                // count.
                int Challan = 0; int invoice = 0; int totalQty = 0;
                    int Flag = objInvoice.InvoiceItemDetail[i].Flag__IT_Flag;
                    // Lines with any other flag are skipped entirely: there is no challan update
                    // and no master roll-up for them.
                    if (Flag == 0)
                    {
                        #region WELNEFEN Change
                        // Counts the marked, flag-0 invoice rows for the same order, item and
                        // serial number. count(*) always returns exactly one row, so the loop
                        // below reads once.
                        stSql = " SELECT count(*) invoice from invoice_transaction where  it_extra1= 'T'    and it_orderId = @OrderId and it_flag = 0 and    "
                        + " IT_ItemId = @ItemId and IT_SRNo = @SrNo ";
                        MySqlCommand cmd1 = new MySqlCommand(stSql, cn);
                        cmd1.Parameters.AddWithValue("@OrderId", ftit_orderId);
                        cmd1.Parameters.AddWithValue("@ItemId", stItemid);
                        cmd1.Parameters.AddWithValue("@SrNo", stSrno);
                        MySqlDataReader mySqlDataReader = cmd1.ExecuteReader();
                        while(mySqlDataReader.Read())
                        {
                        invoice = int.Parse(mySqlDataReader["invoice"].ToString());    
                        totalQty = Challan + invoice;

                        }
                        // For example, two marked invoice rows give totalQty 2, so ManualCleared
                        // becomes "T". A count of 0 leaves the line's own value as it was, even if
                        // that is "T".
                        if (totalQty > 0)
                        {
                            strmanulcleared = "T";
                        }
                        #endregion
                        cn = objCmp.ConnectForReader(2);
                        // The challan line is found by IT_Id equal to the invoice line's order id,
                        // plus item and serial number. The invoice line's own id is written into
                        // the challan's IT_OrderId, which links the two rows. If no challan line
                        // matches, nothing changes, but the roll-up below still runs.
                        stSql = "Update  challan_transaction set IT_Cleared = @Cleared,IT_ManualCleared = @ManualCleared,IT_OrderId = @ItId" +
                            "  where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SRNo = @SrNo ";
                        MySqlCommand cmd = new MySqlCommand(stSql, cn);
                        cmd.Parameters.AddWithValue("@Cleared", strcleared);
                        cmd.Parameters.AddWithValue("@ManualCleared", strmanulcleared);
                        cmd.Parameters.AddWithValue("@ItId", stItId);
                        cmd.Parameters.AddWithValue("@OrderId", ftit_orderId);
                        cmd.Parameters.AddWithValue("@ItemId", stItemid);
                        cmd.Parameters.AddWithValue("@SrNo", stSrno);
                        cmd.ExecuteNonQuery();

                        
                        cn = objCmp.ConnectForReader(2);
                        // Counts this challan's lines that are still open, meaning both IT_Cleared
                        // and IT_ManualCleared are other than 'T'. Under SQL comparison rules, a
                        // row with NULL in either column is not counted.
                        stSql = "select count(*) from challan_transaction where IT_Id= @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd3 = new MySqlCommand(stSql, cn);
                        cmd3.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                        int count = int.Parse(cmd3.ExecuteScalar().ToString());
                        // Zero open lines marks the master cleared, and any open line sets it back
                        // to 'F', so the master flag can move both ways. A challan with no lines
                        // at all also counts 0 and becomes 'T'.
                        if (count == 0)
                        {
                            

                            stSql = "Update  challan_master set IM_Cleared ='T' where IM_Id = @OrderId ";
                            MySqlCommand cmd2 = new MySqlCommand(stSql, cn);
                            cmd2.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmd2.ExecuteNonQuery();
                        }
                        else
                        {
                            
                            stSql = "Update  challan_master set IM_Cleared ='F' where IM_Id = @OrderId ";
                            
                            MySqlCommand cmd2 = new MySqlCommand(stSql, cn);
                            cmd2.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmd2.ExecuteNonQuery();
                        }
                    }
                    
                }
                    // Only the connection assigned last is closed here; with at least one flag-0
                    // line, that is the one from ConnectForReader(2).
                    cn.Close();
                    // The recompute pass runs only for an edit with DeleteFlag "T". It derives the
                    // flags from quantities and counts in the database, not from the invoice line
                    // values used above.
                    if (DeleteFlag == "T" && objChallan.SaveFlag == "Edit")
                    {
                        cn = objCmp.ConnectForReader(0);
                        string stcheckcond = "";
                        // Reads every line of the challan whose id is the order id left by the
                        // loop.
                        stcheckcond = "Select * from  challan_transaction where  IT_Id = @OrderId";
                        MySqlCommand cmd24 = new MySqlCommand(stcheckcond, cn);
                        cmd24.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                        MySqlDataReader mySqlDataReader = cmd24.ExecuteReader();
                        double TestQty = 0.00; int Itsrno = 0; int Challan = 0; int invoice = 0; int totalQty = 0; long itemid = 0;
                        string strcleared = ""; string strmanulcleared = ""; string strnewmanulcleared = "";
                        while(mySqlDataReader.Read())
                        {
                            // Counters and flags are reset for each row so one line's result never
                            // carries into the next; ManualCleared starts at "F" on every row.
                            Challan = 0;
                            invoice = 0;
                            totalQty = 0;
                            strnewmanulcleared = "F";
                            strcleared = "";
                            itemid = Convert.ToInt64(mySqlDataReader["IT_ItemId"].ToString());
                            // TestQty is the challan line's own quantity, which the invoiced total
                            // must reach for the line to be marked cleared.
                            TestQty = Convert.ToDouble(mySqlDataReader["IT_Mtrs"].ToString());
                            // Convert.ToInt16 throws OverflowException for a serial number outside
                            // -32768 to 32767. That ends the whole pass in the catch, and earlier
                            // rows keep their new flags.
                            Itsrno = Convert.ToInt16(mySqlDataReader["IT_SrNo"].ToString());
                            strmanulcleared = mySqlDataReader["IT_ManualCleared"].ToString();
                            // Each row's quantity query gets a new connection from
                            // ConnectForReader(1), while the challan-line reader keeps reading the
                            // connection it was opened on.
                            cn = objCmp.ConnectForReader(1);
                            // Each derived table is a single row, so the cross join
                            // always yields exactly one row. SUM over no rows gives NULL rather
                            // than 0.
                            stSql = " select * from   (select sum(IT_Mtrs) OrderQty  from challan_transaction where it_Id = @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo)OT " +
                            " CROSS  JOIN " +
                            " (select count(*) Invoice from invoice_transaction where      IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and it_extra1 = 'T')IT" +
                            " Cross Join " +
                            "  (select sum(IT_Mtrs) InvoiceQty from invoice_transaction where     IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and  it_flag = 0 )CT1    " +
                            " Cross Join (select 0 Challan, NULL ChallanQty)CH ";
                            MySqlCommand cmd23 = new MySqlCommand(stSql, cn);
                            cmd23.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmd23.Parameters.AddWithValue("@ItemId", itemid);
                            cmd23.Parameters.AddWithValue("@SrNo", Itsrno);
                            MySqlDataReader mySqlDataReader1 = cmd23.ExecuteReader();
                            while(mySqlDataReader1.Read())
                            {
                                double testTotalQty = 0;
                            double invoiceqty = 0;
                               double GrandTotalQty = 0;
                                // Challan comes from the constant 0 column, so totalQty is the
                                // number of invoice rows marked it_extra1 'T'.
                                Challan = int.Parse(mySqlDataReader1["Challan"].ToString());
                                invoice = int.Parse(mySqlDataReader1["Invoice"].ToString());
                                totalQty = Challan + invoice;
                                // ChallanQty is the constant NULL column, which reads back as
                                // DBNull whose ToString is empty. So testTotalQty stays 0 and
                                // GrandTotalQty is only the invoiced quantity.
                                if(mySqlDataReader1["ChallanQty"].ToString()!="" && mySqlDataReader1["ChallanQty"]!=null)
                                {
                                    testTotalQty = Convert.ToDouble(mySqlDataReader1["ChallanQty"].ToString());
                                }
                                // InvoiceQty is NULL when no flag-0 invoice rows match; the
                                // empty-string test then keeps invoiceqty at 0.
                                if(mySqlDataReader1["InvoiceQty"].ToString()!="" && mySqlDataReader1["InvoiceQty"]!=null)
                                {
                                    invoiceqty = Convert.ToDouble(mySqlDataReader1["InvoiceQty"].ToString());
                                }
                                GrandTotalQty = testTotalQty + invoiceqty;
                                // For example, a 50 m challan line with 30 m invoiced gives "F",
                                // while 50 m or 60 m invoiced gives "T". With nothing invoiced,
                                // only a line of 0 m or less clears.
                                if (TestQty<=GrandTotalQty)
                                {
                                    strcleared = "T";
                                }
                                else
                                {
                                    strcleared = "F";
                                }
                                // Any marked invoice row sets ManualCleared to "T". Otherwise it
                                // stays at the "F" set for this row, replacing the value the line
                                // held before.
                                if (totalQty > 0)
                                {
                                    strnewmanulcleared = "T";
                                }
                                cn = objCmp.ConnectForReader(2);
                                // Writes both flags to every challan row with this order, serial
                                // number and item. Rows sharing that key all end with the flags
                                // computed on the last of them.
                                stSql = "Update  challan_transaction set It_Cleared = @Cleared , IT_manualCleared = @ManualCleared where It_Id = @OrderId and it_srno = @SrNo and IT_ItemId = @ItemId ";
                                MySqlCommand cmd = new MySqlCommand(stSql, cn);
                                cmd.Parameters.AddWithValue("@Cleared", strcleared);
                                cmd.Parameters.AddWithValue("@ManualCleared", strnewmanulcleared);
                                cmd.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                cmd.Parameters.AddWithValue("@SrNo", Itsrno);
                                cmd.Parameters.AddWithValue("@ItemId", itemid);
                                cmd.ExecuteNonQuery();

                                cn = objCmp.ConnectForReader(2);
                                // The master roll-up repeats after each line, so the flag left at
                                // the end reflects all lines once the last row is written.
                                stSql = "select count(*) from challan_transaction where IT_Id= @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                                MySqlCommand cmd3 = new MySqlCommand(stSql, cn);
                                cmd3.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                int count = int.Parse(cmd3.ExecuteScalar().ToString());
                                if (count == 0)
                                {
                                    

                                    stSql = "Update  challan_master set IM_Cleared ='T' where IM_Id = @OrderId ";
                                    MySqlCommand cmd2 = new MySqlCommand(stSql, cn);
                                    cmd2.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                    cmd2.ExecuteNonQuery();
                                }
                                else
                                {
                                    
                                    stSql = "Update  challan_master set IM_Cleared ='F' where IM_Id = @OrderId ";
                                    MySqlCommand cmd2 = new MySqlCommand(stSql, cn);
                                    cmd2.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                    cmd2.ExecuteNonQuery();
                                }
                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                // The message carries the runtime class name and the method name. The exception is
                // not rethrown, so the caller returns normally, and nothing here undoes updates
                // that already ran.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                            ex.Message + " Source : " + ex.Source;

                // MessageBox.Show blocks until the user dismisses it, so the log entry is written
                // only after that.
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Has the same steps and rules as UpdateChallanClearForWELNEFEN: a per-line flag update for
        /// flag-0 invoice lines, a master roll-up, and a full recompute on an edit with DeleteFlag
        /// "T". A change to one method's rules needs the same change here.
        /// </summary>
        public void UpdateInvoiceClear_AgainSrForWELNEFEN(BaseInvoice objChallan, string DeleteFlag)
        {
            // The catch below covers the cast, the line loop and the edit pass alike, so a failure
            // at any step stops the rest.
            try
            {
                
                    string stSql = "";
                    Defination.Invoice objInvoice = ((Defination.Invoice)objChallan);
                    // The cast above throws for anything other than Defination.Invoice; the line
                    // count query then runs on this connection.
                    cn = objCmp.ConnectForReader(0);
                    for (int i = 0; i < objInvoice.InvoiceItemDetail.Count; i++)
                    {
                        // This assignment is what decides which challan the roll-up and the later
                        // edit pass work on: each line's own order, then the last line's.
                        objChallan.OrderId__IM_OrderId = objInvoice.InvoiceItemDetail[i].OrderId__IT_OrderId;
                        string stSrno = objInvoice.InvoiceItemDetail[i].SrNo__IT_SrNo.ToString();
                        string stItId = objInvoice.InvoiceItemDetail[i].Id__IT_Id.ToString();
                        string stItemid = objInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString();
                        string ftit_orderId = objInvoice.InvoiceItemDetail[i].OrderId__IT_OrderId.ToString();
                        string strcleared = objInvoice.InvoiceItemDetail[i].Cleard;
                        string strmanulcleared = objInvoice.InvoiceItemDetail[i].ManualCleared;
                int Challan = 0; int invoice = 0; int totalQty = 0;
                    int Flag = objInvoice.InvoiceItemDetail[i].Flag__IT_Flag;
                    // Only flag-0 lines lead to a challan update and a master roll-up; other lines
                    // leave the database untouched.
                    if (Flag == 0)
                    {
                        #region WELNEFEN Change
                        // Always returns one row; Challan stays 0 here, so the count alone decides
                        // whether ManualCleared is forced to "T".
                        stSql = " SELECT count(*) invoice from invoice_transaction where  it_extra1= 'T'    and it_orderId = @OrderId and it_flag = 0 and    "
                        + " IT_ItemId = @ItemId and IT_SRNo = @SrNo ";
                        MySqlCommand cmd1 = new MySqlCommand(stSql, cn);
                        cmd1.Parameters.AddWithValue("@OrderId", ftit_orderId);
                        cmd1.Parameters.AddWithValue("@ItemId", stItemid);
                        cmd1.Parameters.AddWithValue("@SrNo", stSrno);
                        MySqlDataReader mySqlDataReader = cmd1.ExecuteReader();
                        while(mySqlDataReader.Read())
                        {
                        invoice = int.Parse(mySqlDataReader["invoice"].ToString());    
                        totalQty = Challan + invoice;

                        }
                        if (totalQty > 0)
                        {
                            strmanulcleared = "T";
                        }
                        #endregion
                        cn = objCmp.ConnectForReader(2);
                        // IT_Id is matched against the invoice line's order id, and IT_OrderId is
                        // set to the invoice line's id. A line with no matching challan row still
                        // goes on to the roll-up.
                        stSql = "Update  challan_transaction set IT_Cleared = @Cleared,IT_ManualCleared = @ManualCleared,IT_OrderId = @ItId" +
                            "  where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SRNo = @SrNo ";
                        MySqlCommand cmd = new MySqlCommand(stSql, cn);
                        cmd.Parameters.AddWithValue("@Cleared", strcleared);
                        cmd.Parameters.AddWithValue("@ManualCleared", strmanulcleared);
                        cmd.Parameters.AddWithValue("@ItId", stItId);
                        cmd.Parameters.AddWithValue("@OrderId", ftit_orderId);
                        cmd.Parameters.AddWithValue("@ItemId", stItemid);
                        cmd.Parameters.AddWithValue("@SrNo", stSrno);
                        cmd.ExecuteNonQuery();

                        
                        cn = objCmp.ConnectForReader(2);
                        // Rows with NULL in IT_Cleared or IT_ManualCleared fail both comparisons
                        // and are left out of the open count.
                        stSql = "select count(*) from challan_transaction where IT_Id= @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd3 = new MySqlCommand(stSql, cn);
                        cmd3.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                        int count = int.Parse(cmd3.ExecuteScalar().ToString());
                        // An empty challan or one with no open lines ends as 'T'; one open line is
                        // enough for 'F'.
                        if (count == 0)
                        {
                            

                            stSql = "Update  challan_master set IM_Cleared ='T' where IM_Id = @OrderId ";
                            MySqlCommand cmd2 = new MySqlCommand(stSql, cn);
                            cmd2.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmd2.ExecuteNonQuery();
                        }
                        else
                        {
                            
                            stSql = "Update  challan_master set IM_Cleared ='F' where IM_Id = @OrderId ";
                            
                            MySqlCommand cmd2 = new MySqlCommand(stSql, cn);
                            cmd2.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmd2.ExecuteNonQuery();
                        }
                    }
                    
                }
                    // Closes whichever connection was assigned last before the optional edit pass
                    // opens its own.
                    cn.Close();
                    // Both conditions must hold; any other DeleteFlag or SaveFlag ends the method
                    // after the line loop.
                    if (DeleteFlag == "T" && objChallan.SaveFlag == "Edit")
                    {
                        cn = objCmp.ConnectForReader(0);
                        string stcheckcond = "";
                        // All lines of the challan are revisited here, including ones no invoice
                        // line touched in the loop.
                        stcheckcond = "Select * from  challan_transaction where  IT_Id = @OrderId";
                        MySqlCommand cmd24 = new MySqlCommand(stcheckcond, cn);
                        cmd24.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                        MySqlDataReader mySqlDataReader = cmd24.ExecuteReader();
                        double TestQty = 0.00; int Itsrno = 0; int Challan = 0; int invoice = 0; int totalQty = 0; long itemid = 0;
                        string strcleared = ""; string strmanulcleared = ""; string strnewmanulcleared = "";
                        // Per-row resets keep each line's flags independent; ManualCleared
                        // defaults to "F" unless marked invoice rows exist.
                        while(mySqlDataReader.Read())
                        {
                            Challan = 0;
                            invoice = 0;
                            totalQty = 0;
                            strnewmanulcleared = "F";
                            strcleared = "";
                            itemid = Convert.ToInt64(mySqlDataReader["IT_ItemId"].ToString());
                            TestQty = Convert.ToDouble(mySqlDataReader["IT_Mtrs"].ToString());
                            // A serial number outside the Int16 range throws here and ends the
                            // pass through the catch.
                            Itsrno = Convert.ToInt16(mySqlDataReader["IT_SrNo"].ToString());
                            strmanulcleared = mySqlDataReader["IT_ManualCleared"].ToString();
                            // The per-row quantity query runs on a connection from
                            // ConnectForReader(1), separate from the one holding the challan-line
                            // reader.
                            cn = objCmp.ConnectForReader(1);
                            // The single-row derived tables cross-join into one row. Empty sums come back
                            // as NULL and are handled as 0 below.
                            stSql = " select * from   (select sum(IT_Mtrs) OrderQty  from challan_transaction where it_Id = @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo)OT " +
                            " CROSS  JOIN " +
                            " (select count(*) Invoice from invoice_transaction where      IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and it_extra1 = 'T')IT" +
                            " Cross Join " +
                            "  (select sum(IT_Mtrs) InvoiceQty from invoice_transaction where     IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and  it_flag = 0 )CT1    " +
                            " Cross Join (select 0 Challan, NULL ChallanQty)CH ";
                            MySqlCommand cmd23 = new MySqlCommand(stSql, cn);
                            cmd23.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                            cmd23.Parameters.AddWithValue("@ItemId", itemid);
                            cmd23.Parameters.AddWithValue("@SrNo", Itsrno);
                            MySqlDataReader mySqlDataReader1 = cmd23.ExecuteReader();
                            while(mySqlDataReader1.Read())
                            {
                                double testTotalQty = 0;
                            double invoiceqty = 0;
                               double GrandTotalQty = 0;
                                // The Challan column is the literal 0, so totalQty equals the
                                // count of marked invoice rows.
                                Challan = int.Parse(mySqlDataReader1["Challan"].ToString());
                                invoice = int.Parse(mySqlDataReader1["Invoice"].ToString());
                                totalQty = Challan + invoice;
                                // ChallanQty is always the literal NULL, so this branch never runs
                                // and GrandTotalQty equals InvoiceQty alone.
                                if(mySqlDataReader1["ChallanQty"].ToString()!="" && mySqlDataReader1["ChallanQty"]!=null)
                                {
                                    testTotalQty = Convert.ToDouble(mySqlDataReader1["ChallanQty"].ToString());
                                }
                                if(mySqlDataReader1["InvoiceQty"].ToString()!="" && mySqlDataReader1["InvoiceQty"]!=null)
                                {
                                    invoiceqty = Convert.ToDouble(mySqlDataReader1["InvoiceQty"].ToString());
                                }
                                GrandTotalQty = testTotalQty + invoiceqty;
                                // For example, a 20 m line is cleared once 20 m or more is
                                // invoiced under flag 0, and stays "F" at 19.5 m.
                                if (TestQty<=GrandTotalQty)
                                {
                                    strcleared = "T";
                                }
                                else
                                {
                                    strcleared = "F";
                                }
                                // Even one invoice row marked it_extra1 'T' forces ManualCleared
                                // to "T", whatever the quantities say.
                                if (totalQty > 0)
                                {
                                    strnewmanulcleared = "T";
                                }
                                cn = objCmp.ConnectForReader(2);
                                // Both flags are written for every challan row with this order,
                                // serial number and item.
                                stSql = "Update  challan_transaction set It_Cleared = @Cleared , IT_manualCleared = @ManualCleared where It_Id = @OrderId and it_srno = @SrNo and IT_ItemId = @ItemId ";
                                MySqlCommand cmd = new MySqlCommand(stSql, cn);
                                cmd.Parameters.AddWithValue("@Cleared", strcleared);
                                cmd.Parameters.AddWithValue("@ManualCleared", strnewmanulcleared);
                                cmd.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                cmd.Parameters.AddWithValue("@SrNo", Itsrno);
                                cmd.Parameters.AddWithValue("@ItemId", itemid);
                                cmd.ExecuteNonQuery();

                                cn = objCmp.ConnectForReader(2);
                                // Re-running the roll-up after each line means the master ends in
                                // step with the last written line set.
                                stSql = "select count(*) from challan_transaction where IT_Id= @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                                MySqlCommand cmd3 = new MySqlCommand(stSql, cn);
                                cmd3.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                int count = int.Parse(cmd3.ExecuteScalar().ToString());
                                if (count == 0)
                                {
                                    

                                    stSql = "Update  challan_master set IM_Cleared ='T' where IM_Id = @OrderId ";
                                    MySqlCommand cmd2 = new MySqlCommand(stSql, cn);
                                    cmd2.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                    cmd2.ExecuteNonQuery();
                                }
                                else
                                {
                                    
                                    stSql = "Update  challan_master set IM_Cleared ='F' where IM_Id = @OrderId ";
                                    MySqlCommand cmd2 = new MySqlCommand(stSql, cn);
                                    cmd2.Parameters.AddWithValue("@OrderId", objChallan.OrderId__IM_OrderId);
                                    cmd2.ExecuteNonQuery();
                                }
                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                // The error is reported and swallowed. The caller cannot tell it from success, and
                // updates executed before the failure remain.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                            ex.Message + " Source : " + ex.Source;

                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
