/*
 * Saves an agency order (its header, item lines and an 'OA' reference entry) to MySQL, and keeps
 * order clearing, customer transport and number checks in step with it. Save_Agency branches on
 * SaveFlag. A new order gets a machine id, record id and order id before its header and lines are
 * saved. An edited order has its header saved, then its lines, 'OA' references and receipt and
 * payment vouchers deleted, its lines saved again, and UpdateOrderClear run for each line. Both
 * paths then write the reference details and one summary reference when the header saved. All
 * methods share the class's cn field, which each step reassigns through objCmp.ConnectForReader,
 * and each method catches its own exceptions, shows and logs the message, and returns 0, true or
 * nothing instead of throwing.
 */
using LorraTor;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using IxveRix.Defination;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_reference;
using Weldano;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {

        /// <summary>
        /// Saves the order in ObjInvoice and returns its id, or 0 on failure. SaveFlag other than
        /// "New" or "Edit" skips both branches and leaves HeaderSaved true and LineFailed false, so
        /// the reference block can still run and the existing Id__IM_Id is returned. ObjInvoice
        /// must be an Order at runtime because it is cast to that type below; if it is not, the
        /// cast throws and the catch returns 0.
        /// </summary>
        public Int64 Save_Agency(baseOrder ObjInvoice)
        {
            try
            {
                // ObjAmiData is reused as the record handed to ObjAmiDL.Save, in turn for the
                // header, each line and each reference detail.
                AmiData ObjAmiData = new AmiData();
                List<Item> li = new List<Item>();
                Int64 Result = 0;
                // LineFailed only ever turns on, so one failed line makes the whole call return 0
                // even though the other lines are still saved.
                bool HeaderSaved = true, LineFailed = false;

                if (ObjInvoice.SaveFlag == "New")
                {
                    // A new order takes the current machine id, a record id derived from its type,
                    // and an order id built from the type and that record id.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    // The id goes into the class's OrderId field, which the line loop below reads
                    // again, so no other GetId call may run between here and the end of that loop.
                    OrderId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(OrderId);
                    // The amount in words is derived from the bill amount before the header is
                    // saved, so the stored header carries both values.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    Result = ObjAmiDL.Save(ObjAmiData);

                    // A Save return of exactly 1 is swapped for the new order id. For example, a
                    // header saved as order 1045 leaves Result at 1045. Any other positive return
                    // is kept as it is and still counts as saved.
                    if (Result == 1)
                        Result = Convert.ToInt64(OrderId);
                    HeaderSaved = Result > 0;

                    if (Result > 0)
                    {

                        // The item lines are only reachable through the Order type, so the base
                        // order is cast here.
                        IxveRix.Defination.Order o = (IxveRix.Defination.Order)ObjInvoice;

                        for (int i = 0; i < o.InvoiceItemDetail.Count; i++)
                        {
                            // Each line is tied to the new order id and marked New before it is
                            // saved.
                            o.InvoiceItemDetail[i].Id__IT_Id = OrderId;
                            o.InvoiceItemDetail[i].SaveFlag = "New";
                            Item it = new Item();
                            it.Id__IM_ItemId = Convert.ToInt64(o.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            it.SaleRate1__IM_SRate1 = o.InvoiceItemDetail[i].Rate__IT_Rate;
                            it.HSNId__IM_HSNId = o.InvoiceItemDetail[i].HSNId__IT_HSNId;//for hsn date below 01.01.2017 not gets hsn by item
                            li.Add(it);
                            ObjAmiData = o.InvoiceItemDetail[i];
                            // Result is overwritten by each line's save. After the loop it
                            // reflects only the last line, which is why failures are tracked in
                            // LineFailed instead.
                            Result = ObjAmiDL.Save(ObjAmiData);
                            if (Result == 1)
                                Result = Convert.ToInt64(OrderId);
                            LineFailed |= Result <= 0;
                        }
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {

                    // An edit keeps the order's existing id, record id and machine id. Only the
                    // amount in words is recomputed from the bill amount.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    Result = ObjAmiDL.Save(ObjAmiData);
                    // The customer's transport is updated only when Save returns exactly 1, not
                    // for other positive returns.
                    if (Result == 1)
                    {
                        Result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        Update_Transport_CustomerWise(ref ObjInvoice);
                    }
                    HeaderSaved = Result > 0;

                    // This connection is used for the delete statements. They run only when the
                    // header saved, so a failed header save leaves the old lines and references in
                    // place.
                    cn = objCmp.ConnectForReader(ABM6_DBETypes.Groups);

                    if (Result > 0)
                    {

                        // The order's lines, its 'OA' reference details and its 'OA' reference
                        // header are deleted so that the lines and references written below
                        // replace the old ones instead of adding to them.
                        string Query = "Delete from order_transaction where IT_Id=@Id";
                        MySqlCommand cmd = new MySqlCommand(Query, cn);
                        cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd.ExecuteNonQuery();

                        Query = "Delete from reference_details where RD_Id=@Id and  RD_Type = 'OA'";
                        cmd = new MySqlCommand(Query, cn);
                        cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd.ExecuteNonQuery();

                        Query = "Delete from reference where R_OrderId=@Id and R_Type = 'OA'";
                        cmd = new MySqlCommand(Query, cn);
                        cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd.ExecuteNonQuery();


                        #region Order Delete

                        cn = objCmp.ConnectForReader(ABM6_DBETypes.Groups);
                        // Only receipt and payment vouchers linked to this order are removed.
                        // Vouchers of other entry types that carry the same order id stay.
                        Query = "Delete from vouchers where V_OrderId=@Id and V_EntryType in ('RCPT','PYMT')";
                        cmd = new MySqlCommand(Query, cn);
                        cmd.Parameters.AddWithValue("@Id", ObjInvoice.Id__IM_Id);
                        cmd.ExecuteNonQuery();

                        IxveRix.Defination.Order o = (IxveRix.Defination.Order)ObjInvoice;

                        // Every line now on the order is saved again as New under the same order
                        // id. A line the user removed was deleted above and is not written back.
                        for (int i = 0; i < o.InvoiceItemDetail.Count; i++)
                        {
                            o.InvoiceItemDetail[i].SaveFlag = "New";
                            o.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            Item it = new Item();
                            it.Id__IM_ItemId = Convert.ToInt64(o.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            it.SaleRate1__IM_SRate1 = o.InvoiceItemDetail[i].Rate__IT_Rate;
                            it.HSNId__IM_HSNId = o.InvoiceItemDetail[i].HSNId__IT_HSNId; //for hsn date below 01.01.2017 not gets hsn by item
                            li.Add(it);
                            ObjAmiData = o.InvoiceItemDetail[i];
                            Result = ObjAmiDL.Save(ObjAmiData);
                            if (Result == 1)
                                Result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            LineFailed |= Result <= 0;
                            // UpdateOrderClear runs after each line with SaveFlag "Edit". It
                            // therefore rechecks only the order rows whose IT_OrderId equals this
                            // line's OrderId__IT_OrderId, and then recomputes the whole order's
                            // clear state.
                            UpdateOrderClear(ObjInvoice.Id__IM_Id, o.InvoiceItemDetail[i].OrderId__IT_OrderId, ObjInvoice.SaveFlag);
                        }
                    }
                    #endregion
                }


                // The cast is repeated outside the branches because the reference block runs for
                // both paths, and for any other flag value as well.
                IxveRix.Defination.Order Or = (IxveRix.Defination.Order)ObjInvoice;
                #region Re-Ferance Save


                // The reference block runs for both new and edited orders whose header saved, and
                // only when there is at least one reference line. If RefD is null or empty, no 'OA'
                // reference entry is written.
                if (Or.RefD != null && HeaderSaved)
                {
                    if (Or.RefD.Count > 0)
                    {

                        referenceD refType = new referenceD(objCmp, oGlobal);
                        double total = 0.00, pending = 0.00, Credit = 0.00;
                        int res = 0;

                        for (int t = 0; t < Or.RefD.Count; t++)
                        {
                            // Each detail's account is the supplier party, while the summary entry
                            // below puts the customer party in AccId and the supplier in Acc2Id.
                            Or.RefD[t].AccId__RD_AccId = ObjInvoice.SuppPartyId__IM_SPartyId;
                            // total adds every detail amount whatever its type. For example,
                            // details of 500 (type C) and 300 give a total of 800, which becomes
                            // the summary's R_Amt.
                            total = Or.RefD[t].Amt__RD_Amt + total;
                            if (Or.RefD[t].RefType__RD_RefType == "C")
                            {
                                Credit = Credit + Or.RefD[t].Amt__RD_Amt;
                            }
                            else
                            {
                                pending = pending + Or.RefD[t].Amt__RD_Amt;
                            }
                            // Each detail is keyed by the order id and saved as New. The value in
                            // res is never checked, so a failed detail does not change what this
                            // method returns.
                            Or.RefD[t].Id__RD_Id = ObjInvoice.Id__IM_Id;
                            Or.RefD[t].SaveFlag = "New";
                            ObjAmiData = Or.RefD[t];
                            ObjAmiData.SaveFlag = "New";
                            res = (int)ObjAmiDL.Save(ObjAmiData); ;
                        }


                        // A single summary reference is built for the whole order: type OA,
                        // reference type Z, debit sign, not cleared either automatically or
                        // manually.
                        List<referenceM> refM = new List<referenceM>();

                        referenceM refEntry = new referenceM(objCmp, oGlobal);

                        refEntry.Type__R_Type = "OA";
                        // Parsing the id's string form gives back the same number as the order id.
                        refEntry.OrderId__R_OrderId = long.Parse(ObjInvoice.Id__IM_Id.ToString());
                        refEntry.RefType__R_RefType = "Z";
                        refEntry.No__R_No = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                        refEntry.Date__R_Date = ObjInvoice.Date__IM_Date;
                        refEntry.AccId__R_AccId = ObjInvoice.PartyId__IM_CPartyId;
                        refEntry.Acc2Id__R_Acc2Id = ObjInvoice.SuppPartyId__IM_SPartyId;
                        refEntry.Amount__R_Amt = total;
                        // The amount in words is derived from the summed total, so it matches
                        // R_Amt.
                        refEntry.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(refEntry.Amount__R_Amt, "");
                        refEntry.Sign__R_Sign = 'D';
                        refEntry.Clear__R_Clear = "F";
                        refEntry.ManualClear__R_ManualClear = "F";
                        refEntry.AgentId__R_AgentId = ObjInvoice.AgentId__IM_AgentId;
                        refM.Add(refEntry);
                        // SaveNew is given the list holding just this entry, and called on that
                        // same entry.
                        refEntry.SaveNew(refM, oGlobal);

                    }
                }
                #endregion

                // Once past the try body, the order's id is returned only when the header and
                // every line saved; otherwise 0 is returned, as the catch block does, so 0 is the
                // only failure value a caller sees.
                Result = (HeaderSaved && !LineFailed) ? ObjInvoice.Id__IM_Id : 0;
                return Result;
            }

            catch (Exception ex)
            {
                // Any exception from any step ends up here. The user sees a message box, the text
                // is written to the exception log, and 0 is returned. Statements that already ran
                // before the exception are not undone by this method.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Marks each matching order line cleared ('T') or open ('F') by comparing its ordered
        /// pieces with the pieces invoiced against the order, then sets the order master's
        /// IM_Cleared from those lines. An OrderID of zero or below does nothing. Errors are shown
        /// and logged, and nothing is returned.
        /// </summary>
        public void UpdateOrderClear(Int64 OrderID, Int64 InvoiceID, string Flag)
        {
            if (OrderID > 0)
            {
                try
                {
                    cn = objCmp.ConnectForReader(ABM6_DBETypes.Transaction);
                    string Qry = "";
                    // With Flag "New" every line not yet cleared is rechecked. With any other flag
                    // only lines whose IT_OrderId equals InvoiceID are rechecked, whatever their
                    // clear state.
                    if (Flag == "New")
                        Qry = "Select * from order_transaction where IT_Id = @OrderID and IT_Cleared != 'T' ";
                    else
                        Qry = "Select * from order_transaction where IT_Id = @OrderID and IT_OrderId = @InvoiceID ";
                    MySqlCommand cmd = new MySqlCommand(Qry, cn);
                    cmd.Parameters.AddWithValue("@OrderID", OrderID);
                    // @InvoiceID is bound for both queries even though the "New" query does not
                    // use it.
                    cmd.Parameters.AddWithValue("@InvoiceID", InvoiceID);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    double Qty_ord = 0.00;
                    double QtyInv_orderwise = 0.00;
                    int flag = 0;
                    Int64 It_ItemId = 0;
                    while (dr.Read())
                    {
                        // The invoiced quantity is reset for each row so that a previous item's
                        // total is not carried over when the sum query returns nothing.
                        QtyInv_orderwise = 0.00;
                        It_ItemId = Convert.ToInt64(dr["IT_ItemId"].ToString());
                        Qty_ord = Convert.ToDouble(dr["IT_Pcs"].ToString());
                        flag = int.Parse(dr["IT_Flag"].ToString());
                        cn = objCmp.ConnectForReader(ABM6_DBETypes.Products);
                        // This sums the pieces of the same item and flag over all invoices whose
                        // master points to this order, so partial invoices add up. For example,
                        // invoices of 4 and 6 pieces give 10.
                        Qry = "select sum(IT_Pcs) InvQty from invoice_transaction where IT_Id in " +
                            " (select IM_Id from invoice_master " +
                            " where IM_OrderId = @OrderID ) and IT_Itemid = @ItemId and It_Flag = @Flag ";
                        MySqlCommand cmdst = new MySqlCommand(Qry, cn);
                        cmdst.Parameters.AddWithValue("@OrderID", OrderID);
                        cmdst.Parameters.AddWithValue("@ItemId", It_ItemId);
                        cmdst.Parameters.AddWithValue("@Flag", flag);
                        MySqlDataReader drst = cmdst.ExecuteReader();
                        if (drst.HasRows)
                        {
                            drst.Read();
                            // SUM over no rows gives NULL, which reads as an empty string here, so
                            // the invoiced quantity stays 0.
                            if (drst["InvQty"].ToString() != "" && drst["InvQty"] != null)
                                QtyInv_orderwise = Convert.ToDouble(drst["InvQty"].ToString());

                        }
                        drst.Close();

                        // A line clears once invoiced pieces reach or exceed ordered pieces. For
                        // example, 10 ordered and 10 invoiced gives 'T'; 10 ordered and 6 invoiced
                        // gives 'F'.
                        if (Qty_ord <= QtyInv_orderwise)
                        {
                            cn = objCmp.ConnectForReader(ABM6_DBETypes.Products);
                            // The update matches on order, item and flag, not on a single row, so
                            // every line of this order with the same item and flag gets the same
                            // clear state and its IT_OrderId set to InvoiceID.
                            Qry = "Update  order_transaction set IT_Cleared ='T',IT_OrderId = @InvoiceID where IT_Id = @OrderID and IT_ItemId = @ItemId" +
                                " and IT_FLag = @Flag  ";
                            MySqlCommand cmdst1 = new MySqlCommand(Qry, cn);
                            cmdst1.Parameters.AddWithValue("@InvoiceID", InvoiceID);
                            cmdst1.Parameters.AddWithValue("@OrderID", OrderID);
                            cmdst1.Parameters.AddWithValue("@ItemId", It_ItemId);
                            cmdst1.Parameters.AddWithValue("@Flag", flag);
                            cmdst1.ExecuteNonQuery();
                        }
                        else
                        {
                            cn = objCmp.ConnectForReader(ABM6_DBETypes.Products);
                            Qry = "Update  order_transaction set IT_Cleared ='F',IT_OrderId = @InvoiceID where IT_Id = @OrderID and IT_ItemId = @ItemId" +
                                " and IT_Flag = @Flag  ";
                            MySqlCommand cmdst1 = new MySqlCommand(Qry, cn);
                            cmdst1.Parameters.AddWithValue("@InvoiceID", InvoiceID);
                            cmdst1.Parameters.AddWithValue("@OrderID", OrderID);
                            cmdst1.Parameters.AddWithValue("@ItemId", It_ItemId);
                            cmdst1.Parameters.AddWithValue("@Flag", flag);
                            cmdst1.ExecuteNonQuery();
                        }
                    }
                    dr.Close();

                    cn = objCmp.ConnectForReader(ABM6_DBETypes.Products);
                    // Only lines marked 'F' count as open. Lines with any other value do not keep
                    // the order open.
                    Qry = "select count(*) from order_transaction where IT_Id= @OrderID and IT_Cleared ='F'";
                    MySqlCommand command1 = new MySqlCommand(Qry, cn);
                    command1.Parameters.AddWithValue("@OrderID", OrderID);
                    int numRows1 = (int.Parse(command1.ExecuteScalar().ToString()));
                    // The master is marked cleared only when no line is open. Otherwise it is set
                    // back to 'F', so a partly reinvoiced order reopens.
                    if (numRows1 == 0)
                    {
                        Qry = "Update  order_master set IM_Cleared ='T' where IM_Id = @OrderID ";
                        MySqlCommand cmdst2 = new MySqlCommand(Qry, cn);
                        cmdst2.Parameters.AddWithValue("@OrderID", OrderID);
                        cmdst2.ExecuteNonQuery();

                    }
                    else
                    {
                        Qry = "Update  order_master set IM_Cleared ='F' where IM_Id = @OrderID ";
                        MySqlCommand cmdst2 = new MySqlCommand(Qry, cn);
                        cmdst2.Parameters.AddWithValue("@OrderID", OrderID);
                        cmdst2.ExecuteNonQuery();

                    }
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                   MessageBox.Show(LogMessage);
                    oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
        }


        /// <summary>
        /// Writes each item's SaleRate1__IM_SRate1 into items.IM_SRate1 for its IM_ItemId. An empty
        /// list does nothing. An exception stops the loop, so items after the failing one are not
        /// updated. The ref parameter is not reassigned.
        /// </summary>
        public void Update_Item_Rate(ref List<Item> ObjItem)
        {
            try
            {
                for (int i = 0; i < ObjItem.Count; i++)
                {
                    // A connection is fetched for every item, and its update runs before the next
                    // item is taken.
                    cn = objCmp.ConnectForReader(ABM6_DBETypes.Groups);
                    MySqlCommand cmdst1 = new MySqlCommand("UPdate items Set IM_SRate1=@Rate where IM_ItemId=@ItemId", cn);
                    cmdst1.Parameters.AddWithValue("@Rate", ObjItem[i].SaleRate1__IM_SRate1);
                    cmdst1.Parameters.AddWithValue("@ItemId", ObjItem[i].Id__IM_ItemId);
                    cmdst1.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the order's transport name in the customer's account_detail row, keyed by
        /// CustomerId__IM_CustId. Every row with that account id gets the value. Save_Agency calls
        /// this only in its edit path after a header save that returned 1. Errors are shown and
        /// logged, not thrown.
        /// </summary>
        public void Update_Transport_CustomerWise(ref baseOrder ObjInvoice)
        {
            try
            {
                cn = objCmp.ConnectForReader(ABM6_DBETypes.Groups);
                MySqlCommand cmdst1 = new MySqlCommand("update  account_detail Set AD_Transport=@Transport" +
                    " where AD_AccId=@CustId", cn);
                cmdst1.Parameters.AddWithValue("@Transport", ObjInvoice.TransportName__IM_Transport);
                cmdst1.Parameters.AddWithValue("@CustId", ObjInvoice.CustomerId__IM_CustId);
                cmdst1.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Returns the highest IM_InvNo for the given prefix plus one, across all years. When no
        /// row matches, MAX yields NULL, which counts as 0, so 1 is returned.
        /// </summary>
        public Int64 Check_Max_InvoiceNO(string Type)
        {
            try
            {
                cn = objCmp.ConnectForReader(ABM6_DBETypes.Groups);
                Int64 RCNO = 0;
                string Qry = "";

                Qry = "select MAX(IM_InvNo) from order_master  where IM_Prefix = @Prefix ";

                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@Prefix", Type);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // MAX always yields a single row, so the loop body runs once. For example, a
                    // highest IM_InvNo of 41 gives 42. On an error 0 is returned instead, which no
                    // successful call returns.
                    RCNO = dr[0] == DBNull.Value ? 0 : Convert.ToInt64(dr[0].ToString());
                    RCNO = RCNO + 1;
                }
                dr.Close();
                return RCNO;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Returns true when another order in objCmp.CurrentYear already has this number. The value
        /// passed as Suffix is compared with the IM_Prefix column, and the suffix column is not
        /// checked. Passing the order's own id keeps an edited order from matching itself.
        /// </summary>
        public bool IsDuplicate_InvoiceNo(string Suffix, Int32 InvNo, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(ABM6_DBETypes.Groups);
                string Qry = "";
                Qry = "select count(*) from order_master where IM_Prefix = @Prefix and IM_InvNo = @InvNo" +
                   " and IM_Year = @Year  and IM_ID != @Id";
                MySqlCommand command1 = new MySqlCommand(Qry, cn);
                command1.Parameters.AddWithValue("@Prefix", Suffix);
                command1.Parameters.AddWithValue("@InvNo", InvNo);
                command1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                command1.Parameters.AddWithValue("@Id", Id);
                // ExecuteScalar's count is turned into a string and parsed back, so any
                // non-numeric result throws and ends in the catch.
                Int32 numRows1 = (int.Parse(command1.ExecuteScalar().ToString()));
                // A count above 0 means another order this year already uses the number. On any
                // error the method returns true, so callers stop the save as for a duplicate.
                if (numRows1 == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Runs the same check as the two-argument IsDuplicate_InvoiceNo: prefix, invoice number
        /// and current year, with the given id excluded. It returns true on a match or on any
        /// error.
        /// </summary>
        public bool IsDuplicate_InvoiceNo_VNT(string pREFIX, Int32 InvNo, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(ABM6_DBETypes.Groups);
                string Qry = "";
                Qry = "select count(*) from order_master where IM_Prefix = @Prefix and IM_InvNo = @InvNo" +
                   " and IM_Year = @Year  and IM_ID != @Id";
                MySqlCommand command1 = new MySqlCommand(Qry, cn);
                command1.Parameters.AddWithValue("@Prefix", pREFIX);
                command1.Parameters.AddWithValue("@InvNo", InvNo);
                command1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                command1.Parameters.AddWithValue("@Id", Id);
                Int32 numRows1 = (int.Parse(command1.ExecuteScalar().ToString()));
                if (numRows1 == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }



        /// <summary>
        /// Like the shorter overload, but both the prefix and the suffix must match. So the same
        /// number under another suffix in the same year does not count as a duplicate.
        /// </summary>
        public bool IsDuplicate_InvoiceNo(string Prefix, string Suffix, Int32 InvNo, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(ABM6_DBETypes.Groups);
                string Qry = "";
                Qry = "select count(*) from order_master where IM_Prefix= @Prefix and IM_Suffix = @Suffix and IM_InvNo = @InvNo" +
                   " and IM_Year = @Year  and IM_ID != @Id";
                MySqlCommand command1 = new MySqlCommand(Qry, cn);
                command1.Parameters.AddWithValue("@Prefix", Prefix);
                command1.Parameters.AddWithValue("@Suffix", Suffix);
                command1.Parameters.AddWithValue("@InvNo", InvNo);
                command1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                command1.Parameters.AddWithValue("@Id", Id);
                Int32 numRows1 = (int.Parse(command1.ExecuteScalar().ToString()));
                if (numRows1 == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Checks the order number column IM_OrderNo instead of the invoice number, matching
        /// prefix, suffix and current year, with the given id excluded. It returns true on a match
        /// or on any error.
        /// </summary>
        public bool IsDuplicate_OrderNo(string Prefix, string Suffix, Int32 OrderNo, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(ABM6_DBETypes.Groups);
                string Qry = "";
                Qry = "select count(*) from order_master where IM_Prefix= @Prefix and IM_Suffix = @Suffix and IM_OrderNo = @OrderNo" +
                   " and IM_Year = @Year  and IM_ID != @Id";
                MySqlCommand command1 = new MySqlCommand(Qry, cn);
                command1.Parameters.AddWithValue("@Prefix", Prefix);
                command1.Parameters.AddWithValue("@Suffix", Suffix);
                command1.Parameters.AddWithValue("@OrderNo", OrderNo);
                command1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                command1.Parameters.AddWithValue("@Id", Id);
                Int32 numRows1 = (int.Parse(command1.ExecuteScalar().ToString()));
                if (numRows1 == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Same check as the integer overload, but the order number is bound as a string, so MySQL
        /// performs the comparison against IM_OrderNo.
        /// </summary>
        public bool IsDuplicate_OrderNo(string Prefix, string Suffix, String OrderNo, Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(ABM6_DBETypes.Groups);
                string Qry = "";
                Qry = "select count(*) from order_master where IM_Prefix= @Prefix and IM_Suffix = @Suffix and IM_OrderNo = @OrderNo" +
                   " and IM_Year = @Year  and IM_ID != @Id";
                MySqlCommand command1 = new MySqlCommand(Qry, cn);
                command1.Parameters.AddWithValue("@Prefix", Prefix);
                command1.Parameters.AddWithValue("@Suffix", Suffix);
                command1.Parameters.AddWithValue("@OrderNo", OrderNo);
                command1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                command1.Parameters.AddWithValue("@Id", Id);
                Int32 numRows1 = (int.Parse(command1.ExecuteScalar().ToString()));
                if (numRows1 == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Looks up orders by their full IM_InvoiceNo text in every year and returns the IM_InvNo
        /// of the matched order. It returns 0 when nothing matches or on an error, so a stored
        /// IM_InvNo of 0 looks the same as no match.
        /// </summary>
        public Int64 Check_Invoice_Duplication(string InvoiceNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(ABM6_DBETypes.Groups);
                Int64 RCNO = 0;
                string Qry = "";
                Qry = "Select * from order_master  where IM_InvoiceNo=@InvoiceNo";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@InvoiceNo", InvoiceNo);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // When several rows match, the value from the row read last is kept. No ORDER
                    // BY is given, so which row that is depends on the database.
                    RCNO = Convert.ToInt64(dr["IM_InvNo"].ToString());
                }
                dr.Close();
                return RCNO;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
