/*
 * Recomputes the cleared state of delivery notes from what invoices have taken off them. It works
 * on challan_transaction lines and their challan_master header. The first method walks an
 * invoice's items, stamps each matching note line with the invoice id and a manual-clear value,
 * and rolls the line states up into the note header; for an edited invoice with DeleteFlag "T" it
 * then re-derives every line from invoiced quantities. The third method runs the same
 * pieces-against-invoiced-quantity check for a single note, and UpdateOrder sets a header from an
 * order's invoice lines. All three reuse the class field cn, reassigned from
 * objCmp.ConnectForReader before each step, and each catches any exception, shows it in a message
 * box and logs it instead of rethrowing.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using System.Reflection;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region updateChallanClearForLornelioold
        /// <summary>
        /// Runs one pass per invoice item, then an optional pass over whole notes. Each item's
        /// Cleard value is written as it stands, while its ManualCleared value is replaced by a
        /// database lookup. A comma in the invoice's ChallanIds decides which id names the note:
        /// with several notes each item uses its own ChallanId, and with one note the invoice-level
        /// value is used for every item.
        /// </summary>
        public void updateChallanClearForLornelioold(BaseInvoice ObjInvoice,string DeleteFlag)
        {
            try
            {
                string sql = "";
                // The cast throws InvalidCastException for any other BaseInvoice subtype, which
                // lands in the catch below before any update is made.
                Defination.Invoice ObjInvo = (Defination.Invoice)ObjInvoice;
                cn = objCmp.ConnectForReader(0);
                // An empty item list skips straight to the edit pass.
                for (int j = 0; j < ObjInvo.InvoiceItemDetail.Count; j++)
                {
                    // Reset per item so one item's count never carries into the next.
                    int count = 0;
                    string SrNo = ObjInvo.InvoiceItemDetail[j].SrNo__IT_SrNo.ToString();
                    string ChallanId__IT__IdItemId = ObjInvo.InvoiceItemDetail[j].Id__IT_Id.ToString();
                    string ItemId = ObjInvo.InvoiceItemDetail[j].ItemId__IT_ItemId.ToString();
                    string OrderId = ObjInvo.InvoiceItemDetail[j].OrderId__IT_OrderId.ToString();
                    string Clear = ObjInvo.InvoiceItemDetail[j].Cleard;
                    string ManualClear = ObjInvo.InvoiceItemDetail[j].ManualCleared;
                    string  Flag = ObjInvo.InvoiceItemDetail[j].Extra2__IT_Extra2;
                    string  ChallanId = ObjInvo.InvoiceItemDetail[j].ChallanId__IT_ChallanId.ToString();
                    // Counts invoice lines flagged it_extra1 = 'T' for this exact note, order,
                    // item, serial and extra2 value, limited to rows with it_flag = 0.
                    sql = " SELECT count(*) invoice from invoice_transaction where  it_extra1= 'T'   and it_challanid = @ChallanId  and it_orderid = @OrderId and it_flag = 0 and     IT_ItemId = @ItemId and IT_SRNo = @SrNo and it_extra2 = @Flag ";
                    MySqlCommand cmd0 = new MySqlCommand(sql, cn);
                    cmd0.Parameters.AddWithValue("@ChallanId", ChallanId);
                    cmd0.Parameters.AddWithValue("@OrderId", OrderId);
                    cmd0.Parameters.AddWithValue("@ItemId", ItemId);
                    cmd0.Parameters.AddWithValue("@SrNo", SrNo);
                    cmd0.Parameters.AddWithValue("@Flag", Flag);
                    MySqlDataReader dr;
                    dr = cmd0.ExecuteReader();
                    // count(*) returns a single row, so the loop body runs once and count ends as
                    // that total.
                    while (dr.Read())
                    {
                        count = int.Parse(dr["invoice"].ToString());
                    }
                    // Any matching flagged invoice line marks the note line as manually cleared,
                    // e.g. a count of 2 gives "T" and 0 gives "F".
                    if (count > 0)
                    {
                        ManualClear = "T";
                    }
                    else
                    {
                        ManualClear = "F";
                    }
                    // The line update below runs on the connection from ConnectForReader(2), and
                    // the header count and header update after it run on the one from
                    // ConnectForReader(0).
                    cn = objCmp.ConnectForReader(2);
                    // Example: ChallanIds "15,22" takes this branch, and each item updates note 15
                    // or 22 by its own ChallanId; "15" takes the other branch and uses 15 for all
                    // items.
                    if (ObjInvoice.ChallanId__IM_ChallanIds.Contains(","))
                    {
                        // The note line is found by IT_Id equal to the item's challan id, plus
                        // item, serial, order and IT_Flag equal to the item's extra2 value.
                        // IT_ChallanId is overwritten with the invoice id, so the line records
                        // which invoice took it.
                        sql = "Update  challan_transaction set IT_Cleared =@Clear,IT_ManualCleared = @ManualClear,IT_ChallanId = @InvoiceId where IT_Id = @ChallanId and IT_ItemId = @ItemId and IT_SRNo = @SrNo and IT_Orderid = @OrderId and IT_Flag = @Flag ";
                        MySqlCommand cmd2 = new MySqlCommand(sql, cn);
                        cmd2.Parameters.AddWithValue("@Clear", Clear);
                        cmd2.Parameters.AddWithValue("@ManualClear", ManualClear);
                        cmd2.Parameters.AddWithValue("@InvoiceId", ObjInvoice.Id__IM_Id);
                        cmd2.Parameters.AddWithValue("@ChallanId", ChallanId);
                        cmd2.Parameters.AddWithValue("@ItemId", ItemId);
                        cmd2.Parameters.AddWithValue("@SrNo", SrNo);
                        cmd2.Parameters.AddWithValue("@OrderId", OrderId);
                        cmd2.Parameters.AddWithValue("@Flag", Flag);
                        cmd2.ExecuteNonQuery();
                        cn = objCmp.ConnectForReader(0);
                        // Counts lines of the note that are neither cleared nor manually cleared,
                        // and the header is set to 'T' only when that count is zero. This filter
                        // uses the invoice's order id, not the item's.
                        sql = "select count(*) from challan_transaction where IT_Id= @ChallanId and IT_OrderId = @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd = new MySqlCommand(sql, cn);
                        cmd.Parameters.AddWithValue("@ChallanId", ChallanId);
                        cmd.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                        int count1 = int.Parse(cmd.ExecuteScalar().ToString());
                        // Example: a note with three lines, one still 'F' in both columns, gives
                        // count1 = 1, so the header becomes 'F'.
                        if (count1 == 0)
                        {
                            sql = "Update  challan_master set IM_Cleared ='T' where IM_Id = @ChallanId ";
                            MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                            cmd1.Parameters.AddWithValue("@ChallanId", ChallanId);
                            cmd1.ExecuteNonQuery();
                        }
                        else
                        {
                            sql = "Update  challan_master set IM_Cleared ='F' where IM_Id = @ChallanId ";
                            MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                            cmd1.Parameters.AddWithValue("@ChallanId", ChallanId);
                            cmd1.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        // Same update as above, but the note id is the whole ChallanIds string,
                        // which here holds no comma and so names one note.
                        sql = "Update  challan_transaction set IT_Cleared =@Clear,IT_ManualCleared = @ManualClear,IT_ChallanId = @InvoiceId where IT_Id = @ChallanIds and IT_ItemId = @ItemId and IT_SRNo = @SrNo and IT_Orderid = @OrderId and IT_Flag = @Flag ";
                        MySqlCommand cmd2 = new MySqlCommand(sql, cn);
                        cmd2.Parameters.AddWithValue("@Clear", Clear);
                        cmd2.Parameters.AddWithValue("@ManualClear", ManualClear);
                        cmd2.Parameters.AddWithValue("@InvoiceId", ObjInvoice.Id__IM_Id);
                        cmd2.Parameters.AddWithValue("@ChallanIds", ObjInvoice.ChallanId__IM_ChallanIds);
                        cmd2.Parameters.AddWithValue("@ItemId", ItemId);
                        cmd2.Parameters.AddWithValue("@SrNo", SrNo);
                        cmd2.Parameters.AddWithValue("@OrderId", OrderId);
                        cmd2.Parameters.AddWithValue("@Flag", Flag);
                        cmd2.ExecuteNonQuery();
                        cn = objCmp.ConnectForReader(0);
                        // Header roll-up for that single note: 'T' when every line for this order
                        // has IT_Cleared or IT_ManualCleared set to 'T'.
                        sql = "select count(*) from challan_transaction where IT_Id= @ChallanIds and IT_OrderId = @OrderId and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd = new MySqlCommand(sql, cn);
                        cmd.Parameters.AddWithValue("@ChallanIds", ObjInvoice.ChallanId__IM_ChallanIds);
                        cmd.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                        int count1 = int.Parse(cmd.ExecuteScalar().ToString());
                        if (count1 == 0)
                        {
                            sql = "Update  challan_master set IM_Cleared ='T' where IM_Id = @ChallanIds ";
                            MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                            cmd1.Parameters.AddWithValue("@ChallanIds", ObjInvoice.ChallanId__IM_ChallanIds);
                            cmd1.ExecuteNonQuery();
                        }
                        else
                        {
                            sql = "Update  challan_master set IM_Cleared ='F' where IM_Id = @ChallanIds ";
                            MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                            cmd1.Parameters.AddWithValue("@ChallanIds", ObjInvoice.ChallanId__IM_ChallanIds);
                            cmd1.ExecuteNonQuery();
                        }
                    }

                }

                // Runs only when both conditions hold; for a new invoice, or a DeleteFlag other
                // than "T", the method ends after the item loop.
                if (DeleteFlag == "T" && ObjInvoice.SaveFlag == "Edit")
                {
                    cn = objCmp.ConnectForReader(0);
                    sql = "";
                    // FIND_IN_SET matches IT_Id against each entry of the comma list. So every
                    // line of every note named by the invoice for this order is read, not only the
                    // lines touched by the item loop.
                    sql = "Select * from  challan_transaction where  FIND_IN_SET(IT_Id, @ChallanIds) > 0 and it_orderid = @OrderId ";
                    MySqlCommand cmdd = new MySqlCommand(sql,cn);
                    cmdd.Parameters.AddWithValue("@ChallanIds", ObjInvoice.ChallanId__IM_ChallanIds);
                    cmdd.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                    MySqlDataReader drr;
                    drr = cmdd.ExecuteReader();
                    double pcs = 0;
                    int SrNo = 0;
                    long ItemId = 0;
                    string Id="";
                    string Ids = "";
                    // These hold the current row's values across iterations. Ids collects each
                    // distinct note id for the header pass after the loop.
                    string Clear = "F";
                    while (drr.Read())
                    {
                        int count = 0;
                        string ManualClear="F";
                        Clear = "F";
                        Id = "";
                        // A NULL column reads back as an empty string, which these Convert calls
                        // reject with FormatException, ending the method through the catch.
                        ItemId = System.Convert.ToInt64(drr["IT_ItemId"].ToString());
                        pcs = System.Convert.ToDouble(drr["IT_Pcs"].ToString());
                        SrNo = System.Convert.ToInt16(drr["IT_SrNo"].ToString());
                        long Flag;
                        Flag = System.Convert.ToInt64(drr["it_flag"].ToString());
                        Id = drr["it_id"].ToString();
                        // Wrapping both sides in commas makes the check whole-token: Id "5" is not
                        // found in "15,25" but is found in "15,5".
                        if (!("," + Ids + ",").Contains("," + Id + ","))
                            Ids = Ids + (Ids == "" ? "" : ",") + Id;
                        cn = objCmp.ConnectForReader(1);
                         // Returns one row built from two single-row aggregates. The first is the
                         // count of flagged (it_extra1 = 'T') invoice lines for the order, item
                         // and serial. The second is the summed pieces of invoice lines whose
                         // extra2 equals this row's it_flag, with it_flag = 0 and a nonzero
                         // challan id.
                         sql = " select * from   (select count(*) Invoice from invoice_transaction where      IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and it_extra1 = 'T')IT Cross Join  (select  sum(it_pcs) InvoiceQty from invoice_transaction where      IT_OrderId =  @OrderId and IT_ItemId = @ItemId  and IT_SrNo = @SrNo and it_extra2 = @Flag and it_flag = 0  and IT_Challanid != 0 )IT1   ";
                        MySqlCommand cmdcount = new MySqlCommand(sql, cn);
                        cmdcount.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                        cmdcount.Parameters.AddWithValue("@ItemId", ItemId);
                        cmdcount.Parameters.AddWithValue("@SrNo", SrNo);
                        cmdcount.Parameters.AddWithValue("@Flag", Flag);
                        MySqlDataReader drr4;
                        drr4 = cmdcount.ExecuteReader();
                        while (drr4.Read())
                        {
                            double resultpcs = 0;
                            count = int.Parse(drr4["Invoice"].ToString());
                            // SUM over no rows yields NULL, which reads back as an empty string,
                            // so resultpcs stays 0 in that case.
                            if (drr4["InvoiceQty"].ToString() != "" && drr4["InvoiceQty"] != null)
                            {
                                resultpcs = System.Convert.ToDouble(drr4["InvoiceQty"].ToString());
                            }
                            // Example: a note line of 10 pcs against 6 invoiced stays 'F', and 10
                            // or more invoiced makes it 'T'. A line of 0 pcs becomes 'T' even with
                            // nothing invoiced.
                            if (pcs <= resultpcs)
                            {
                                Clear = "T";
                            }
                            else
                            {
                                Clear = "F";
                            }
                            // ManualClear starts at "F" for each row, so it is "T" only when a
                            // flagged invoice line exists for this item and serial.
                            if (count > 0)
                            {
                                ManualClear = "T";

                            }
                            cn = objCmp.ConnectForReader(2);

                            // Writes both states back to the line just read, keyed by order, note
                            // id, serial, item and it_flag.
                            sql = "Update  challan_transaction set It_Cleared =@Clear , IT_manualCleared = @ManualClear where it_orderid = @OrderId and It_Id = @Id and it_srno = @SrNo and IT_ItemId = @ItemId and it_flag = @Flag ";
                            MySqlCommand cmdd0 = new MySqlCommand(sql, cn);
                            cmdd0.Parameters.AddWithValue("@Clear", Clear);
                            cmdd0.Parameters.AddWithValue("@ManualClear", ManualClear);
                            cmdd0.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                            cmdd0.Parameters.AddWithValue("@Id", Id);
                            cmdd0.Parameters.AddWithValue("@SrNo", SrNo);
                            cmdd0.Parameters.AddWithValue("@ItemId", ItemId);
                            cmdd0.Parameters.AddWithValue("@Flag", Flag);
                            cmdd0.ExecuteNonQuery();
                        }
                    }
                    // Every note read above is then closed or reopened. If the reader returned no
                    // rows, Id stays empty and the note-level update matches no note.
                    foreach (string NoteId in Ids.Split(','))
                    {
                        // Per collected note, the header becomes 'T' when no line for this order
                        // is left with both IT_Cleared and IT_ManualCleared other than 'T', and
                        // 'F' otherwise.
                        Id = NoteId;
                        cn = objCmp.ConnectForReader(0);
                        sql = "select count(*) from challan_transaction where it_orderid = @OrderId and IT_Id= @Id and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmd = new MySqlCommand(sql, cn);
                        cmd.Parameters.AddWithValue("@OrderId", ObjInvoice.OrderId__IM_OrderId);
                        cmd.Parameters.AddWithValue("@Id", Id);
                        int count1 = int.Parse(cmd.ExecuteScalar().ToString());
                        if (count1 == 0)
                        {
                            sql = "Update  challan_master set IM_Cleared ='T' where IM_Id = @Id ";
                            MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                            cmd1.Parameters.AddWithValue("@Id", Id);
                            cmd1.ExecuteNonQuery();
                        }
                        else
                        {
                            sql = "Update  challan_master set IM_Cleared ='F' where IM_Id = @Id ";
                            MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                            cmd1.Parameters.AddWithValue("@Id", Id);
                            cmd1.ExecuteNonQuery();
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // The message carries the class and method name. After it is shown and logged the
                // method returns normally, so the caller gets no sign that the updates stopped
                // partway.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region UpdateOrder
        /// <summary>
        /// Sets the challan_master row whose IM_Id equals the given order id: 'T' when the order
        /// has no invoice line with IT_Cleared = 'F', otherwise 'F'.
        /// </summary>
        public void UpdateOrder(long Orderid)
        {
            try
            {
                string sql = "";
                
                    // An id of zero or less makes no query and changes nothing.
                    if (Orderid > 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        // Only lines whose value is exactly 'F' are counted; any other IT_Cleared
                        // value, including NULL, leaves them out of C1.
                        sql = "select count(*)from  invoice_transaction where IT_OrderId= @OrderId and IT_Cleared ='F' ";
                        MySqlCommand cmd0 = new MySqlCommand(sql, cn);
                        cmd0.Parameters.AddWithValue("@OrderId", Orderid);
                       int C1 = int.Parse(cmd0.ExecuteScalar().ToString());
                       // Example: invoice lines 'T', 'T', 'F' for the order give C1 = 1 and set
                       // the header to 'F'; all 'T' gives 0 and sets 'T'.
                       if (C1 == 0)
                       {
                           cn = objCmp.ConnectForReader(0);
                           sql = "Update  challan_master set IM_Cleared ='T' where IM_Id = @OrderId ";
                           MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                           cmd1.Parameters.AddWithValue("@OrderId", Orderid);
                           cmd1.ExecuteNonQuery();
                       }
                       else
                       {
                           cn = objCmp.ConnectForReader(0);
                           sql = "Update  challan_master set IM_Cleared ='F' where IM_Id = @OrderId ";
                           MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                           cmd1.Parameters.AddWithValue("@OrderId", Orderid);
                           cmd1.ExecuteNonQuery();
                       }

                    }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region updateChallanClearForLornelio
        /// <summary>
        /// Reclassifies the lines of one note, passed as the text ChallanId, against invoices whose
        /// IM_challanids equals that note id. Each line it changes gets ChallanID written into
        /// IT_ChallanId. Flag "New" reads only lines not yet cleared, and any other value reads the
        /// lines already tied to ChallanID.
        /// </summary>
        public void updateChallanClearForLornelio(string ChallanId,long ChallanID,string Flag)
        {
            try
            {
                // A non-numeric string throws FormatException here and is reported by the catch;
                // zero or a negative id skips all work.
                long Id = System.Convert.ToInt64(ChallanId);
                string sql = "";
                if (Id > 0)
                {
                    cn = objCmp.ConnectForReader(1);
                    if (Flag == "New")
                    {
                        sql = "Select * from  challan_transaction where IT_ID = @Id and IT_Cleared != 'T' ";
                    }
                    else
                    {
                        sql = "Select * from  challan_transaction where IT_Id = @Id and IT_ChallanId = @ChallanID ";
                    }
                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    cmd.Parameters.AddWithValue("@Id", Id);
                    // Bound in both cases, though only the non-"New" query text refers to
                    // @ChallanID.
                    cmd.Parameters.AddWithValue("@ChallanID", ChallanID);
                    MySqlDataReader dr;
                    dr = cmd.ExecuteReader();
                    double pcs = 0;
                    double ChallanQty = 0;
                    int SrNo = 0;
                    long ItemId=0;
                    // Each line is compared on its own; lines of other items or serials do not
                    // affect its result.
                    while (dr.Read())
                    {
                        ItemId = System.Convert.ToInt64(dr["IT_ItemId"].ToString());
                        pcs = System.Convert.ToDouble(dr["IT_Pcs"].ToString());
                        SrNo = int.Parse(dr["IT_SRNo"].ToString());

                        cn = objCmp.ConnectForReader(0);
                        // Sums pieces over the lines of every invoice whose IM_challanids equals
                        // the note id exactly, for this item and serial with IT_FLAG = 0. An
                        // invoice spanning several notes, such as "7,9", is not matched for note
                        // 7.
                        sql = "select sum(IT_Pcs)Qty from invoice_transaction where IT_Id in  (select IM_Id from invoice_master  where IM_challanids = @Id ) and IT_ItemId = @ItemId  and It_SRNo = @SrNo AND IT_FLAG = 0 ";
                        MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                        cmd1.Parameters.AddWithValue("@Id", Id);
                        cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                        cmd1.Parameters.AddWithValue("@SrNo", SrNo);
                        MySqlDataReader dr1;
                        dr1 = cmd1.ExecuteReader();
                        // An aggregate with no GROUP BY returns one row even when nothing matches.
                        // Qty can therefore be NULL, and ChallanQty then stays 0, since it starts
                        // at 0 and is reset after every update.
                        if (dr1.HasRows)
                        {
                            dr1.Read();
                            if (dr1["Qty"].ToString() != "" && dr1["Qty"] != null)
                            {
                                ChallanQty = System.Convert.ToDouble(dr1["Qty"].ToString());
                            }
                        }
                        dr1.Close();
                        cn = objCmp.ConnectForReader(0);
                        // There are three outcomes for a 10-pcs line: 12 invoiced sets 'T', 4
                        // invoiced sets 'F', and 0 invoiced leaves the line untouched, keeping its
                        // old state and IT_ChallanId. A 0-pcs line with 0 invoiced is set to 'T'.
                        if (pcs <= ChallanQty)
                        {
                            sql = "Update challan_transaction set IT_Cleared ='T',IT_ChallanId = @ChallanID where IT_Id = @Id and IT_ItemId = @ItemId and IT_SRNo = @SrNo  ";
                            MySqlCommand cmd0 = new MySqlCommand(sql, cn);
                            cmd0.Parameters.AddWithValue("@ChallanID", ChallanID);
                            cmd0.Parameters.AddWithValue("@Id", Id);
                            cmd0.Parameters.AddWithValue("@ItemId", ItemId);
                            cmd0.Parameters.AddWithValue("@SrNo", SrNo);
                            cmd0.ExecuteNonQuery();
                            // Resetting here keeps this total out of the next line's comparison
                            // when the next sum is NULL.
                            ChallanQty = 0;
                        }
                        else if (ChallanQty != 0)
                        {
                            // Same update as above with 'F', reached only when some quantity is
                            // invoiced but less than the line's pieces.
                            cn = objCmp.ConnectForReader(0);
                            sql = "Update challan_transaction set IT_Cleared ='F',IT_ChallanId = @ChallanID where IT_Id = @Id and IT_ItemId = @ItemId and IT_SRNo = @SrNo  ";
                            MySqlCommand cmd0 = new MySqlCommand(sql, cn);
                            cmd0.Parameters.AddWithValue("@ChallanID", ChallanID);
                            cmd0.Parameters.AddWithValue("@Id", Id);
                            cmd0.Parameters.AddWithValue("@ItemId", ItemId);
                            cmd0.Parameters.AddWithValue("@SrNo", SrNo);
                            cmd0.ExecuteNonQuery();
                            ChallanQty = 0;
                        }
                    }
                    dr.Close();
                    cn = objCmp.ConnectForReader(0);
                    // Unlike the first method, this roll-up counts only lines with IT_Cleared
                    // exactly 'F' and ignores IT_ManualCleared. The header turns 'T' when no such
                    // line remains.
                    sql = "select count(*)from  challan_transaction where IT_Id= @Id and IT_Cleared ='F' ";
                    MySqlCommand cmd3 = new MySqlCommand(sql, cn);
                    cmd3.Parameters.AddWithValue("@Id", Id);
                    int C1 = int.Parse(cmd3.ExecuteScalar().ToString());
                    if (C1 == 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        sql = "Update  challan_master set IM_Cleared ='T' where IM_Id = @Id ";
                        MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                        cmd1.Parameters.AddWithValue("@Id", Id);
                        cmd1.ExecuteNonQuery();
                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(0);
                        sql = "Update  challan_master set IM_Cleared ='F' where IM_Id = @Id ";
                        MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                        cmd1.Parameters.AddWithValue("@Id", Id);
                        cmd1.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a parse error on ChallanId, is shown and logged, and the
                // method returns normally, leaving the updates already sent in place.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
    }
}
