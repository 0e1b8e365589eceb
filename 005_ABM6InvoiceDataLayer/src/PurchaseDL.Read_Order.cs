/*
 * Loads one order, selected by its master id, from the order_master and order_transaction tables
 * into a Purchase object, in one of two modes chosen by ItemId. With ItemId zero it fills the
 * header fields from a single grouped row of the join. With any other ItemId it leaves the header
 * at its defaults and adds one PurchaseTransaction to InvoiceItemDetail for each joined row whose
 * transaction carries that item. Both branches open a reader on the connection that
 * objCmp.ConnectForReader(0) returns, keep it in the shared cn field, and look up names through
 * GetAgentName while reading. Any exception is shown in a message box, written to the exception
 * log and turned into a null return, so callers see null for a failure and an unfilled Purchase
 * when nothing matched.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using MySql.Data;
using MySql.Data.MySqlClient;

using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;

using LorraTor;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {


        //----------------------- READ --------------------------
        public Purchase Read_Order(long Id, int ItemId)
        {


            // The whole body sits in one try, so a failure at any step, from getting the
            // connection to parsing a single column, drops the partly filled object and sends the
            // method to the catch block, which returns null.
            try
            {
                // Created before any query runs, so it is the object returned even when the reader
                // yields no rows; in that case every field keeps whatever value the Purchase
                // constructor gives it.
                Purchase info = new Purchase();


                // Declared outside the branches because each branch builds its own query and
                // command, but both follow the same order: connect, execute, read every row, close
                // the reader.
                String sql;
                MySqlCommand cmd;
                MySqlDataReader dr;

                // Zero selects the header read. Any other value, negative ones included, is used
                // as an item id to filter transaction rows.
                if (ItemId == 0)
                {
                    // The connection is stored in the class field cn rather than a local, and the
                    // command built below runs on whatever connection this call hands back.
                    cn = objCmp.ConnectForReader(0);
                    // The join on OM.IM_Id=OT.IT_Id returns a master row only if at least one
                    // transaction row shares its id, so an order with no transaction rows yields
                    // nothing and the empty Purchase is returned. Grouping by OM.IM_Id folds the
                    // one-row-per-transaction result into a single row; for example, an order with
                    // three transaction rows gives three join rows before grouping and one after.
                    sql = "Select * From order_master OM  ,order_transaction OT " +
                           " where   OM.IM_Id=OT.IT_Id and " +
                           "   OM.IM_Id=@Id" +
                           "  group by    OM.IM_Id";

                    cmd = new MySqlCommand(sql, cn);
                    // The id goes in as a parameter rather than being concatenated into the SQL
                    // text, so its value cannot change the shape of the query.
                    cmd.Parameters.AddWithValue("@Id", Id);

                    dr = cmd.ExecuteReader();

                    // The grouping means at most one row is expected, but the loop would just
                    // overwrite the same fields for any extra row, so the last row read wins.
                    while (dr.Read())
                    {

                        //properties here..
                        info.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());                        
                        // Each numeric column is turned into a string and then parsed. A SQL NULL
                        // comes back as DBNull, whose ToString() is an empty string, and
                        // Convert.ToInt32("") throws FormatException. A NULL in any of these
                        // columns therefore ends in the catch block with a null result. A value
                        // outside the Int32 range throws OverflowException the same way.
                        info.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());                        
                        info.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());                        
                        info.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());                        
                        // Text columns only call ToString(), so a NULL here becomes an empty
                        // string rather than an error.
                        info.Type__IM_Type = dr["IM_Type"].ToString();                        
                        info.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();                        
                        info.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();                        
                        info.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());                        
                        info.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();                        
                        // The indexer returns DBNull, not null, for a SQL NULL, so the
                        // empty-string test is what actually skips a missing date. When it is
                        // skipped, the property keeps its constructor value instead of
                        // Convert.ToDateTime throwing.
                        if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        {
                            info.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());                        
                        }
                        info.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();                        
                        // This uses the same guard as the invoice date, and so do the challan and
                        // LR dates below, so each of the four dates can be left unset on its own.
                        if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                        {
                            info.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());                        
                        }
                        info.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();                        
                        if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                        {
                            info.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());                        
                        }
                        info.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();                        
                        if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                        {
                            info.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());                        
                        }
                        info.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();                        
                        info.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();                        
                        info.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();                        
                        info.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();                        
                        // Each id is parsed first and then passed to GetAgentName, so the lookup
                        // uses the id already stored on info. Every lookup happens inside the
                        // loop, before dr.Close() runs.
                        info.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());                        
                        info.CustName = GetAgentName(info.CustomerId__IM_CustId);

                        info.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();                        
                        info.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());                        
                        info.CustName = GetAgentName(info.PartyId__IM_CPartyId);
                        info.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());                        
                        info.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());                        
                        info.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());                        
                        info.AgentName = GetAgentName(info.AgentId__IM_AgentId);
                        info.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());                        
                        info.ColumnName = GetAgentName(info.SuppPartyId__IM_SPartyId);
                        info.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());                        
                        info.SuppName = GetAgentName(info.SuppId__IM_SuppId);
                        info.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());                        
                        info.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());                        
                        info.TransportName__IM_Transport = dr["IM_Transport"].ToString();                        
                        info.From__IM_From = dr["IM_From"].ToString();                        
                        info.To__IM_To = dr["IM_To"].ToString();                        
                        info.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();                        
                        info.TransportName__IM_Transport = dr["IM_Transport"].ToString();                        
                        info.Freight__IM_Freight = dr["IM_Freight"].ToString();                        
                        info.Weight__IM_Weight = dr["IM_Weight"].ToString();                        
                        info.Courier__IM_Courier = dr["IM_Courier"].ToString();                        
                        info.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();                        
                        info.Rno__IM_RNo = dr["IM_Rno"].ToString();                        
                        info.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();                        
                        info.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();                        
                        info.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();                        
                        info.Note1__IM_Note1 = dr["IM_Note1"].ToString();                        
                        info.Note2__IM_Note2 = dr["IM_Note2"].ToString();                        
                        info.Note3__IM_Note3 = dr["IM_Note3"].ToString();                        
                        info.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());                         
                        info.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();                        
                        info.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();                        
                        info.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());                         
                        info.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();                        
                        info.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();                        
                        info.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());                         
                        info.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();                        
                        info.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();                        
                        info.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());                         
                        info.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();                        
                        info.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();                        
                        info.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());                         
                        info.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();                        
                        info.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();                        
                        info.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());                         
                        // The totals are copied as stored and not recomputed from the charge and
                        // tax amounts around them, so TotalAmt02 is whatever the row holds even if
                        // the charges above add up differently.
                        info.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());                         
                        info.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();                        
                        info.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();                        
                        info.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());                         
                        info.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();                        
                        info.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();                        
                        info.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());                         
                        info.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();                        
                        info.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();                        
                        info.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());                         
                        info.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();                        
                        info.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();                        
                        info.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());                         
                        info.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();                        
                        info.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();                        
                        info.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());                         
                        info.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());                         
                        info.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();                        
                        info.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();                        
                        info.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());                         
                        info.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();                        
                        info.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();                        
                        info.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());                         
                        info.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();                        
                        info.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();                        
                        info.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());                         
                        info.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();                        
                        info.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();                        
                        info.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());                         
                        info.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();                        
                        info.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();                        
                        info.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());                         
                        info.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());                         
                        info.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();                        
                        info.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();                        
                        info.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());                         
                        info.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();                        
                        info.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();                        
                        info.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());                         
                        info.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();                        
                        info.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();                        
                        info.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());                         
                        info.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();                        
                        info.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();                        
                        info.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());                         
                        info.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();                        
                        info.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();                        
                        info.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());                         
                        info.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());                         
                        info.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();                        
                        info.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();                        
                        info.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());                         
                        info.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();                        
                        info.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();                        
                        info.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());                         
                        info.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();                        
                        info.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();                        
                        info.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());                         
                        info.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();                        
                        info.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();                        
                        info.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());                         
                        info.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();                        
                        info.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();                        
                        info.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());                         
                        info.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());                         
                        // RoundOff and BillAmt are also copied straight from the row; nothing in
                        // this method applies the round-off to any total.
                        info.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());                         
                        info.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());                         
                        info.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();                        
                        // VoucherId is parsed as a 64-bit integer, like IM_Id. A stored value such
                        // as 3000000000 is accepted here but would throw OverflowException through
                        // the ToInt32 calls used for the other ids.
                        info.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());                        
                        info.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());                        
                        info.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());                        
                        info.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());                         
                        info.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();                        
                        // IM_ChallanIds is kept as one string exactly as stored; this method does
                        // not split it into separate ids.
                        info.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();                        
                        // Paid and Cleared are read as text and not converted to bool, so whatever
                        // form the columns use passes through unchanged.
                        info.Paid__IM_Paid = dr["IM_Paid"].ToString();
                        info.Cleared__IM_Cleared =dr["IM_Cleared"].ToString();


                    }
                    // The reader is closed once every row is consumed. MySqlClient allows only one
                    // open reader per connection, so a reader left open would block later commands
                    // on cn.
                    dr.Close();
                }
                else
                {
                    // The item branch gets its connection the same way but leaves every header
                    // field of info at its default; only InvoiceItemDetail is filled.
                    cn = objCmp.ConnectForReader(0);
                    // There is no GROUP BY here, so each transaction row of the order whose
                    // IT_ItemId equals ItemId comes back as its own row. An item that appears on
                    // two lines of the order yields two entries.
                    sql = "select * from order_master OM ,order_transaction OT " +
                            " where   OM.IM_Id=OT.IT_Id and OT.IT_ItemId=@ItemId and OM.IM_Id=@Id";

                    cmd = new MySqlCommand(sql, cn);
                    // Parameters are matched by name, so the order in which they are added does
                    // not have to follow the order of the placeholders in the SQL.
                    cmd.Parameters.AddWithValue("@ItemId", ItemId);
                    cmd.Parameters.AddWithValue("@Id", Id);
                    dr = cmd.ExecuteReader();
                    // Declared outside the loop but replaced by a new instance at the top of each
                    // pass, so every Add below gets a separate object rather than the same one
                    // refilled.
                    PurchaseTransaction itrans = null;

                    while (dr.Read())
                    {
                        itrans = new PurchaseTransaction();

                        // IT_Id is the column the join matches to IM_Id, so every entry's
                        // Id__IT_Id equals the Id argument.
                        itrans.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                        // GrpName is always set to an empty string; this method does no group
                        // lookup.
                        string nms = ""; ;
                        itrans.GrpName = nms;
                        itrans.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());                        
                        // The WHERE clause has already limited rows to the ItemId argument, so
                        // every entry added carries that same item id and looks up the same name.
                        itrans.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                        int id = itrans.ItemId__IT_ItemId;
                        object item = GetAgentName(id);                        
                        itrans.ItemName = item.ToString();
                        itrans.ItemName = GetAgentName(itrans.ItemId__IT_ItemId);                        
                        // Quantities, rate and subtotal are parsed to double and copied as stored;
                        // the subtotal is not recalculated from quantity and rate. A NULL in any
                        // of them throws and the method returns null.
                        itrans.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());                         
                        itrans.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());                         
                        itrans.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());                         
                        itrans.RateType__IT_RateType = dr["IT_RateType"].ToString();                        
                        itrans.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());                         
                        itrans.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());                         
                        itrans.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());                         
                        itrans.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());                         
                        // Several column keys differ from the property names, for example
                        // IT_Desc_1 and IT_Remarks. A renamed column must be changed in these
                        // string keys, and a wrong key fails only at run time with an exception
                        // that lands in the catch block.
                        itrans.Desc1__IT_Desc1 = dr["IT_Desc_1"].ToString();                        
                        itrans.Desc2__IT_Desc2 = dr["IT_Desc_2"].ToString();                        
                        itrans.Desc3__IT_Desc3 = dr["IT_Desc_3"].ToString();                        
                        itrans.Remark1__IT_Remark1 = dr["IT_Remarks"].ToString();                        
                        itrans.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();                        
                        itrans.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                        itrans.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                        itrans.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                        itrans.RefType__IT_RefType = dr["IT_RefType"].ToString();
                        itrans.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                        itrans.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                        

                        // This relies on the Purchase constructor having created
                        // InvoiceItemDetail. If it were null, Add would throw and the method would
                        // return null through the catch block.
                        info.InvoiceItemDetail.Add(itrans);

                    }
                    // The reader is closed after the last row, for the same
                    // one-open-reader-per-connection reason as in the header branch.
                    dr.Close();
                }

                // Both branches return the same object. Callers tell the modes apart only by which
                // part is filled, and an empty InvoiceItemDetail means no line of that order
                // carries the item.
                return info;
            }
            catch (Exception Ex)
            {
                // The message joins the runtime class name, the current method name, the exception
                // text and its source, giving something like "Err ~ PurchaseDL ~  Read_Order()  :
                // ..." when the object is exactly this class.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show is modal, so the calling thread waits for the user to close the
                // box before the log write and the return happen.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null signals failure and is distinct from the empty Purchase returned when no
                // rows match, so callers must check for null before reading any field.
                return null;
            }
        }
    }
}
