/*
 * Recomputes the cleared flags of challan lines, challan masters, order lines and order masters in
 * MySQL by comparing each line's quantity with what later challans and invoices have taken from
 * it. The first method walks an invoice's item lines and writes their cleared state onto the
 * matching challan_transaction rows. When the invoice is being edited and DeleteFlag is "T", it
 * then recalculates every line of each linked challan from invoice_transaction totals. The second
 * method does the same kind of recalculation for one sales order, using challan and invoice
 * totals. Both methods roll line states up into IM_Cleared on the master row and report failures
 * through a message box and the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        /// <summary>
        /// Pushes the state of an invoice's item lines onto their source challan lines, then
        /// optionally recalculates the challans from stored invoice totals. ObjInvoice must
        /// actually be an Invoice, because the cast below throws otherwise and the catch block logs
        /// it. ChallanId__IM_ChallanIds holds either one challan id or a comma-separated list, and
        /// it selects which query form is used.
        /// </summary>
        public void updateChallanClear_ZALDANO(BaseInvoice ObjInvoice, string DeleteFlag)
        {
            String Qry;
            int Challan, Invoice;
            Invoice ObjInvoiceD;
            // The concrete Invoice is needed for InvoiceItemDetail. ChallanId__IM_ChallanIds,
            // OrderId__IM_OrderId, Id__IM_Id and SaveFlag are read through the base reference.
            ObjInvoiceD = (Invoice)ObjInvoice;
            try
            {
                Qry = "";
                cn = objCmp.ConnectForReader();
                // Each invoice item line is handled on its own: one count query, one challan line
                // update and one challan master refresh per line. An invoice with no item lines
                // skips straight to the optional recalculation.
                for (int igrid = 0; igrid < ObjInvoiceD.InvoiceItemDetail.Count; igrid++)
                {
                    Challan = 0;
                    string SrNo = ObjInvoiceD.InvoiceItemDetail[igrid].SrNo__IT_SrNo.ToString();
                    string InvoiceITId = ObjInvoiceD.InvoiceItemDetail[igrid].Id__IT_Id.ToString();
                    string ItemId = ObjInvoiceD.InvoiceItemDetail[igrid].ItemId__IT_ItemId.ToString();
                    string OrderId = ObjInvoiceD.InvoiceItemDetail[igrid].OrderId__IT_OrderId.ToString();
                    string Cleared = ObjInvoiceD.InvoiceItemDetail[igrid].Cleard;
                    string ManualCleared = ObjInvoiceD.InvoiceItemDetail[igrid].ManualCleared;
                    string Extra2 = ObjInvoiceD.InvoiceItemDetail[igrid].Extra2__IT_Extra2;
                    string ChallanId = ObjInvoiceD.InvoiceItemDetail[igrid].ChallanId__IT_ChallanId.ToString();

                    // Counts stored invoice rows marked it_extra1 = 'T' that point at this exact
                    // challan, order, item, serial number and it_extra2 value with it_flag 0. Only
                    // whether the count is above zero matters below.
                    Qry = " SELECT count(*) invoice from invoice_transaction where  it_extra1= 'T'   and it_challanid = " + ChallanId + "  and it_orderid = " + OrderId + " and it_flag = 0 and     IT_ItemId = " + ItemId + " and IT_SRNo = " + SrNo + " and it_extra2 = @Extra2 ";
                    // Cleared Grid Value
                    MySqlCommand cmd = new MySqlCommand(Qry, cn);
                    cmd.Parameters.AddWithValue("@Extra2", Extra2);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                        Challan = int.Parse(dr["invoice"].ToString());

                    // Whatever ManualCleared the item line carried is replaced by the result of
                    // the count. For example, a count of 2 gives "T" and a count of 0 gives "F".
                    if (Challan > 0)
                        ManualCleared = "T";
                    else
                        ManualCleared = "F";

                    cn = objCmp.ConnectForReader(2);
                    // A comma means the invoice was built from several challans, so each line's
                    // own ChallanId decides which challan row it updates. Otherwise the single
                    // invoice-level id is used for every line.
                    if (ObjInvoice.ChallanId__IM_ChallanIds.Contains(","))
                    {
                        // Writes the line's Cleard value and the computed ManualCleared onto the
                        // challan line and stamps it with this invoice's Id. The row is matched on
                        // challan id, item, serial, order, and IT_Flag equal to the line's Extra2.
                        Qry = "Update  challan_transaction set IT_Cleared = @Cleared,IT_ManualCleared = '" + ManualCleared + "',IT_ChallanId = '" + ObjInvoice.Id__IM_Id + "' where IT_Id = " + ChallanId + " and IT_ItemId = " + ItemId + " and IT_SRNo = " + SrNo + " and IT_Orderid = " + OrderId + " and IT_Flag = @Extra2 ";
                        MySqlCommand cmd1 = new MySqlCommand(Qry, cn);
                        cmd1.Parameters.AddWithValue("@Cleared", Cleared);
                        cmd1.Parameters.AddWithValue("@Extra2", Extra2);
                        cmd1.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader();
                        // Counts this challan's lines for the invoice's order that are still open.
                        // A line is open only when neither IT_Cleared nor IT_ManualCleared is 'T'.
                        Qry = "select count(*) from challan_transaction where IT_Id= " + ChallanId + " and IT_OrderId = " + ObjInvoice.OrderId__IM_OrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand clear_cmd = new MySqlCommand(Qry, cn);
                        int IT_Cleared = int.Parse(clear_cmd.ExecuteScalar().ToString());
                        // The master is marked cleared only when no open line remains. With 3
                        // lines of which one is still open, the count is 1 and IM_Cleared becomes
                        // 'F'.
                        if (IT_Cleared == 0)
                        {
                            Qry = "Update  challan_master set IM_Cleared ='T' where IM_Id = " + ChallanId + " ";
                            MySqlCommand cmd2 = new MySqlCommand(Qry, cn);
                            cmd2.ExecuteNonQuery();
                        }
                        else
                        {
                            Qry = "Update  challan_master set IM_Cleared ='F' where IM_Id = " + ChallanId + " ";
                            MySqlCommand cmd3 = new MySqlCommand(Qry, cn);
                            cmd3.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        // Same update as the multi-challan branch, except that IT_Id is bound to
                        // the invoice-level challan id string as a parameter instead of each
                        // line's ChallanId.
                        Qry = "Update  challan_transaction set IT_Cleared = @Cleared,IT_ManualCleared = '" + ManualCleared + "',IT_ChallanId = '" + ObjInvoice.Id__IM_Id + "' where IT_Id = @ChallanIds and IT_ItemId = " + ItemId + " and IT_SRNo = " + SrNo + " and IT_Orderid = " + OrderId + " and IT_Flag = @Extra2 ";
                        MySqlCommand cmd1 = new MySqlCommand(Qry, cn);
                        cmd1.Parameters.AddWithValue("@Cleared", Cleared);
                        cmd1.Parameters.AddWithValue("@ChallanIds", ObjInvoice.ChallanId__IM_ChallanIds);
                        cmd1.Parameters.AddWithValue("@Extra2", Extra2);
                        cmd1.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader();
                        // The open-line count and the master update below repeat the multi-challan
                        // branch, keyed by the invoice-level challan id.
                        Qry = "select count(*) from challan_transaction where IT_Id= @ChallanIds and IT_OrderId = " + ObjInvoice.OrderId__IM_OrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand clear_cmd = new MySqlCommand(Qry, cn);
                        clear_cmd.Parameters.AddWithValue("@ChallanIds", ObjInvoice.ChallanId__IM_ChallanIds);
                        int IT_Cleared = int.Parse(clear_cmd.ExecuteScalar().ToString());
                        if (IT_Cleared == 0)
                        {
                            Qry = "Update  challan_master set IM_Cleared ='T' where IM_Id = @ChallanIds ";
                            MySqlCommand cmd2 = new MySqlCommand(Qry, cn);
                            cmd2.Parameters.AddWithValue("@ChallanIds", ObjInvoice.ChallanId__IM_ChallanIds);
                            cmd2.ExecuteNonQuery();
                        }
                        else
                        {
                            Qry = "Update  challan_master set IM_Cleared ='F' where IM_Id = @ChallanIds ";
                            MySqlCommand cmd3 = new MySqlCommand(Qry, cn);
                            cmd3.Parameters.AddWithValue("@ChallanIds", ObjInvoice.ChallanId__IM_ChallanIds);
                            cmd3.ExecuteNonQuery();
                        }
                    }


                }

                // The recalculation runs only when both conditions hold: an edit save with
                // DeleteFlag "T". Any other combination leaves the challans exactly as the loop
                // above wrote them.
                if (DeleteFlag == "T" && ObjInvoice.SaveFlag == "Edit")
                {
                    cn = objCmp.ConnectForReader();
                    Qry = "";
                    if (ObjInvoice.ChallanId__IM_ChallanIds.Contains(","))
                    {

                        List<long> myList = new List<long>();
                        int index;
                        int indval;
                        string str1;
                        string str2;

                        indval = 0;
                        // A trailing comma is appended so that every id, including the last, is
                        // followed by a separator. For example, "12,15" becomes "12,15," and
                        // yields 12 and then 15.
                        str1 = ObjInvoice.ChallanId__IM_ChallanIds + ",";

                        // Each pass cuts the text up to the next comma, removes it together with
                        // the comma, and stops when the string is empty. An empty piece such as in
                        // "12,,15" makes int.Parse throw, and the catch block handles it.
                        while (str1.Length > 0)
                        {
                            index = str1.IndexOf(",");
                            str2 = str1.Substring(0, index);
                            str1 = str1.Remove(0, str2.Length + 1);

                            // Each id is parsed as an int before being widened to long, so an id
                            // beyond the int range throws.
                            Int64 val1 = int.Parse(str2);
                            myList.Add(val1);
                            indval += 1;
                        }

                        // Each listed challan is recalculated independently. Its master flag is
                        // refreshed after all of its lines are rewritten.
                        for (int i = 0; i < myList.Count; i++)
                        {
                            // Reads every line of one challan that belongs to the invoice's order.
                            Qry = "Select * from  challan_transaction where  IT_Id in ( " + myList[i] + ") and it_orderid = " + ObjInvoice.OrderId__IM_OrderId + " ";
                            MySqlCommand cmd = new MySqlCommand(Qry, cn);
                            MySqlDataReader dr = cmd.ExecuteReader();



                            double ChallanQty = 0;
                            int SrNo;
                            long ItemId;
                            Invoice = 0;
                            string ManualCleared = "";
                            string FullCleared = "F";


                            string Clear = "";

                            string ChallanITId;

                            ChallanITId = "";

                            while (dr.Read())
                            {
                                // The per-line values are reset so that nothing from the previous
                                // challan line carries over.
                                Invoice = 0;
                                ManualCleared = "";
                                FullCleared = "F";
                                Clear = "";
                                ChallanITId = "";

                                ItemId = Convert.ToInt64(dr["IT_ItemId"].ToString());
                                ChallanQty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                                SrNo = Convert.ToInt16(dr["IT_SrNo"].ToString());
                                ManualCleared = dr["IT_ManualCleared"].ToString();

                                // it_flag of the challan line is matched against it_extra2 of
                                // invoice rows below. This ties invoice rows to the specific
                                // challan line they were drawn from.
                                Int64 flag = Convert.ToInt64(dr["it_flag"].ToString());
                                ChallanITId = dr["it_id"].ToString();


                                cn = objCmp.ConnectForReader(1);

                                // Cross-joining two single-row aggregates returns exactly one row.
                                // The first part counts it_extra1 = 'T' invoice rows for the
                                // order, item and serial with no challan filter. The second part
                                // sums invoiced pieces drawn from this challan line.
                                String Str = " select * from   (select count(*) Invoice from invoice_transaction where      IT_OrderId =  " + ObjInvoice.OrderId__IM_OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_extra1 = 'T')IT Cross Join  (select  sum(it_pcs) InvoiceQty from invoice_transaction where      IT_OrderId =  " + ObjInvoice.OrderId__IM_OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_extra2 = " + flag + " and it_flag = 0  and IT_Challanid = " + myList[i] + " )IT1   ";
                                MySqlCommand cmd2 = new MySqlCommand(Str, cn);
                                MySqlDataReader dr2 = cmd2.ExecuteReader();
                                while (dr2.Read())
                                {

                                    double InvoiceQty = 0;
                                    Invoice = int.Parse(dr2["Invoice"].ToString());
                                    // SUM over no rows gives NULL, which reads as an empty string
                                    // here, so InvoiceQty stays 0 when nothing has been invoiced.
                                    if (dr2["InvoiceQty"].ToString() != "" && dr2["InvoiceQty"] != null)
                                        InvoiceQty = Convert.ToDouble(dr2["InvoiceQty"].ToString());
                                    // A challan line counts as cleared once invoiced pieces reach
                                    // its own pieces. With 10 pieces on the challan, invoicing 6
                                    // and then 4 gives "T", while invoicing 6 alone gives "F".
                                    if (ChallanQty <= InvoiceQty)
                                        Clear = "T";
                                    else
                                        Clear = "F";

                                    // FullCleared starts as "F" for each line and becomes "T" when
                                    // any marked invoice row exists for the order, item and
                                    // serial.
                                    if (Invoice > 0)
                                        FullCleared = "T";


                                    cn = objCmp.ConnectForReader(2);
                                    // Writes both recalculated flags back onto the single challan
                                    // line identified by order, challan id, serial, item and
                                    // it_flag.
                                    Qry = "Update  challan_transaction set It_Cleared ='" + Clear + "' , IT_manualCleared = '" + FullCleared + "' where it_orderid = " + ObjInvoice.OrderId__IM_OrderId + " and It_Id = " + ChallanITId + " and it_srno = " + SrNo + " and IT_ItemId = " + ItemId + " and it_flag = " + flag + " ";
                                    MySqlCommand cmd1 = new MySqlCommand(Qry, cn);
                                    cmd1.ExecuteNonQuery();


                                }


                            }
                            dr.Close();
                            // ChallanITId is still empty only when the challan had no lines for
                            // this order. The master update is then skipped and the next listed
                            // challan is processed.
                            if (ChallanITId == "")
                                continue;
                            cn = objCmp.ConnectForReader();

                            // Every row read shares the same IT_Id because the select filtered on
                            // one id, so the last ChallanITId identifies the whole challan.
                            Qry = "select count(*) from challan_transaction where it_orderid = " + ObjInvoice.OrderId__IM_OrderId + " and IT_Id= " + ChallanITId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                            MySqlCommand clear_cmd = new MySqlCommand(Qry, cn);
                            int IT_Cleared = int.Parse(clear_cmd.ExecuteScalar().ToString());
                            // This rollup follows the same rule as the first loop: the master is
                            // cleared only when no line is open.
                            if (IT_Cleared == 0)
                            {
                                Qry = "Update  challan_master set IM_Cleared ='T' where IM_Id = " + ChallanITId + " ";
                                MySqlCommand cmd2 = new MySqlCommand(Qry, cn);
                                cmd2.ExecuteNonQuery();
                            }
                            else
                            {
                                Qry = "Update  challan_master set IM_Cleared ='F' where IM_Id = " + ChallanITId + " ";
                                MySqlCommand cmd3 = new MySqlCommand(Qry, cn);
                                cmd3.ExecuteNonQuery();
                            }

                        }
                    }

                    else
                    {

                        // Single-challan form of the recalculation, binding the invoice-level
                        // challan id as a parameter.
                        Qry = "Select * from  challan_transaction where  IT_Id = @ChallanIds and it_orderid = " + ObjInvoice.OrderId__IM_OrderId + " ";
                        MySqlCommand cmd = new MySqlCommand(Qry, cn);
                        cmd.Parameters.AddWithValue("@ChallanIds", ObjInvoice.ChallanId__IM_ChallanIds);
                        MySqlDataReader dr = cmd.ExecuteReader();



                        double ChallanQty = 0;
                        int SrNo;
                        long ItemId;
                        Invoice = 0;
                        string ManualCleared = "";
                        string FullCleared = "F";


                        string Clear = "";

                        string ChallanITId;

                        ChallanITId = "";

                        while (dr.Read())
                        {
                            Invoice = 0;
                            ManualCleared = "";
                            FullCleared = "F";
                            Clear = "";
                            ChallanITId = "";

                            ItemId = Convert.ToInt64(dr["IT_ItemId"].ToString());
                            ChallanQty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                            SrNo = Convert.ToInt16(dr["IT_SrNo"].ToString());
                            ManualCleared = dr["IT_ManualCleared"].ToString();

                            Int64 flag = Convert.ToInt64(dr["it_flag"].ToString());
                            ChallanITId = dr["it_id"].ToString();


                            cn = objCmp.ConnectForReader(1);

                            // Same count and sum as the multi-challan branch, with IT_Challanid
                            // bound to the invoice-level challan id.
                            String Str = " select * from   (select count(*) Invoice from invoice_transaction where      IT_OrderId =  " + ObjInvoice.OrderId__IM_OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_extra1 = 'T')IT Cross Join  (select  sum(it_pcs) InvoiceQty from invoice_transaction where      IT_OrderId =  " + ObjInvoice.OrderId__IM_OrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_extra2 = " + flag + " and it_flag = 0  and IT_Challanid = @ChallanIds )IT1   ";
                            MySqlCommand cmd2 = new MySqlCommand(Str, cn);
                            cmd2.Parameters.AddWithValue("@ChallanIds", ObjInvoice.ChallanId__IM_ChallanIds);
                            MySqlDataReader dr2 = cmd2.ExecuteReader();
                            while (dr2.Read())
                            {

                                double InvoiceQty = 0;
                                Invoice = int.Parse(dr2["Invoice"].ToString());
                                if (dr2["InvoiceQty"].ToString() != "" && dr2["InvoiceQty"] != null)
                                    InvoiceQty = Convert.ToDouble(dr2["InvoiceQty"].ToString());
                                if (ChallanQty <= InvoiceQty)
                                    Clear = "T";
                                else
                                    Clear = "F";

                                if (Invoice > 0)
                                    FullCleared = "T";


                                cn = objCmp.ConnectForReader(2);
                                Qry = "Update  challan_transaction set It_Cleared ='" + Clear + "' , IT_manualCleared = '" + FullCleared + "' where it_orderid = " + ObjInvoice.OrderId__IM_OrderId + " and It_Id = " + ChallanITId + " and it_srno = " + SrNo + " and IT_ItemId = " + ItemId + " and it_flag = " + flag + " ";
                                MySqlCommand cmd1 = new MySqlCommand(Qry, cn);
                                cmd1.ExecuteNonQuery();


                            }


                        }
                        // Unlike the multi-challan branch, no challan lines here ends the whole
                        // method, because nothing follows this step.
                        if (ChallanITId == "")
                            return;
                        cn = objCmp.ConnectForReader();

                        // Recounts open lines for the challan just rewritten so that its master
                        // flag reflects the recalculated lines.
                        Qry = "select count(*) from challan_transaction where it_orderid = " + ObjInvoice.OrderId__IM_OrderId + " and IT_Id= " + ChallanITId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand clear_cmd = new MySqlCommand(Qry, cn);
                        int IT_Cleared = int.Parse(clear_cmd.ExecuteScalar().ToString());
                        if (IT_Cleared == 0)
                        {
                            Qry = "Update  challan_master set IM_Cleared ='T' where IM_Id = " + ChallanITId + " ";
                            MySqlCommand cmd2 = new MySqlCommand(Qry, cn);
                            cmd2.ExecuteNonQuery();
                        }
                        else
                        {
                            Qry = "Update  challan_master set IM_Cleared ='F' where IM_Id = " + ChallanITId + " ";
                            MySqlCommand cmd3 = new MySqlCommand(Qry, cn);
                            cmd3.ExecuteNonQuery();
                        }
                    }

                }




            }
            catch (Exception Err)
            {
                // The log text combines the class name, this method's name, the exception message
                // and its source. The method returns void, so callers get no failure signal apart
                // from the message box and the log entry.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;                
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    
        /// <summary>
        /// Recalculates every line of one sales order, and then its master, from the challans and
        /// invoices recorded against it. It returns 1 after finishing, even when the order has no
        /// lines, and 0 when an exception was caught and logged.
        /// </summary>
        public int UpdateOrderClearSalesOrderChange_ZALDANO(long EditOrderId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // EditOrderId is matched against order_transaction.IT_Id, so all lines of that
                // order are read.
                String Qry = "Select * from  order_transaction where  IT_Id = " + EditOrderId;
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();



                double OrderQty = 0;
                int SrNo;
                long ItemId;
                int Invoice = 0;
                string ManualCleared = "";
                string FullCleared = "F";

                int Challan = 0;
                string Clear = "";

                int IM_ManualCleared;

                // Per-line counters and flags are reset before each order line so that results
                // never leak between lines.
                while (dr.Read())
                {
                    Challan = 0;
                    Invoice = 0;
                    int Total = 0;
                    ManualCleared = "";
                    FullCleared = "F";
                    Clear = "";
                    ItemId = Convert.ToInt64(dr["IT_ItemId"].ToString());
                    OrderQty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    SrNo = Convert.ToInt16(dr["IT_SrNo"].ToString());
                    ManualCleared = dr["IT_ManualCleared"].ToString();

                    cn = objCmp.ConnectForReader(1);

                    // Five single-row aggregates are cross-joined into one row: order pieces,
                    // marked challan count, marked invoice count, challan pieces with it_flag 0,
                    // and pieces from invoices with it_extra2 = 0 and IT_Challanid = 0. Only the
                    // last group counts invoice pieces that were not drawn through a challan.
                    String Str = " select * from   (select sum(it_pcs) OrderQty  from order_transaction where it_id = " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + ")OT  CROSS  JOIN   (select count(*)  Challan from challan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_extra1 = 'T')CT cross join    (select count(*) Invoice from invoice_transaction where      IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_extra1 = 'T')IT Cross Join   (select sum(it_pcs) ChallanQty from challan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and  it_flag = 0  )CT1 cross join    (select  sum(it_pcs) InvoiceQty from invoice_transaction where      IT_OrderId =  " + EditOrderId + " and IT_ItemId = " + ItemId + "  and IT_SrNo = " + SrNo + " and it_flag = 0  and it_extra2 = 0 AND IT_Challanid = 0 )IT1   ";
                    MySqlCommand cmd2 = new MySqlCommand(Str, cn);
                    MySqlDataReader dr2 = cmd2.ExecuteReader();

                    while (dr2.Read())
                    {

                        double ChallanQty = 0;
                        double InvoiceQty = 0;
                        double Inv_Cha_Qty = 0;

                        Challan = int.Parse(dr2["Challan"].ToString());
                        Invoice = int.Parse(dr2["Invoice"].ToString());
                        Total = Challan + Invoice;

                        // Empty sums arrive as empty strings and are left at 0, so a line with no
                        // challans or invoices has a supplied quantity of 0.
                        if (dr2["ChallanQty"].ToString() != "" && dr2["ChallanQty"] != null)
                            ChallanQty = Convert.ToDouble(dr2["ChallanQty"].ToString());
                        if (dr2["InvoiceQty"].ToString() != "" && dr2["InvoiceQty"] != null)
                            InvoiceQty = Convert.ToDouble(dr2["InvoiceQty"].ToString());


                        // The quantity supplied is challan pieces plus direct invoice pieces, so
                        // supply through both routes adds up against the order line.
                        Inv_Cha_Qty = ChallanQty + InvoiceQty;


                        // The line's own IT_Pcs is compared, not the OrderQty aggregate. For
                        // example, an order line of 20 with 12 on challans and 8 invoiced directly
                        // gives 20 ≤ 20, so the line is cleared.
                        if (OrderQty <= Inv_Cha_Qty)
                            Clear = "T";
                        else
                            Clear = "F";


                        // Any marked challan or invoice row for this item and serial makes
                        // IT_manualCleared "T", whatever the quantities are.
                        if (Total > 0)
                            FullCleared = "T";


                        cn = objCmp.ConnectForReader(2);
                        // Writes both flags to the order line matched by order id, serial number
                        // and item.
                        Qry = "Update  order_transaction set It_Cleared ='" + Clear + "' , IT_manualCleared = '" + FullCleared + "' where It_Id = " + EditOrderId + " and it_srno = " + SrNo + " and IT_ItemId = " + ItemId + " ";
                        MySqlCommand cmd1 = new MySqlCommand(Qry, cn);
                        cmd1.ExecuteNonQuery();


                        cn = objCmp.ConnectForReader(2);
                        // The master is recounted after every line update. The state left after
                        // the last line is therefore the one that reflects all recalculated lines.
                        Qry = "select count(*) from order_transaction where IT_Id= " + EditOrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand clear_cmd = new MySqlCommand(Qry, cn);
                        IM_ManualCleared = int.Parse(clear_cmd.ExecuteScalar().ToString());
                        // This rollup mirrors the challan rule: the order master is cleared only
                        // when no line has either flag at 'T'.
                        if (IM_ManualCleared == 0)
                        {
                            Qry = "Update  order_master set IM_Cleared ='T' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand cmd3 = new MySqlCommand(Qry, cn);
                            cmd3.ExecuteNonQuery();
                        }
                        else
                        {
                            Qry = "Update  order_master set IM_Cleared ='F' where IM_Id = " + EditOrderId + " ";
                            MySqlCommand cmd4 = new MySqlCommand(Qry, cn);
                            cmd4.ExecuteNonQuery();
                        }


                    }

                }
                return 1;

            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;                
                 MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // Returning 0 lets callers tell a failed recalculation apart from the 1 returned
                // on completion.
                return 0;
            }

        }


      }    
}
