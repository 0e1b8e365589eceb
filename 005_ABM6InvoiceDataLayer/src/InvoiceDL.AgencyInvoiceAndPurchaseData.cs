/*
 * Loads one invoice header row by id from invoice_master into an Invoice object and resolves
 * several party ids to names through GetAgentName. It then hands that object to
 * Read_Transaction_Data_Invoice. Separately, it loads invoice_transaction rows joined with items
 * into a Purchase's item list. Both methods take a reader connection from
 * objCmp.ConnectForReader() into the shared cn field, build SQL by concatenating the numeric Id,
 * and copy each column by converting its text form. On failure both show a message naming the
 * class and method in a MessageBox and write it to oGlobal.objLog; the invoice reader then returns
 * null, while the purchase reader returns having kept any rows it had already added.
 */
using System;
using LorraTor;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns a filled Invoice for the given IM_Id, or null when anything inside the try block
        /// throws. If no row matches, the loop never runs and the caller still gets a newly
        /// constructed Invoice with only default values, after the transaction read has run.
        /// </summary>
        public ABM6_Invoice.Defination.Invoice Read_Invoice_Agency(long Id)
        {
            try
            {
                // Reassigns the class-level cn field, so any later method on this instance that
                // uses cn sees the connection handed back here.
                cn = objCmp.ConnectForReader();
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                string s = "";
                // The Id is a long, so the concatenation yields plain digits: Id 42 gives "select
                // * from invoice_master  where IM_Id=42". Because of select *, every column named
                // below must exist in the result, or the reader indexer throws and the method
                // returns null.
                s = "select * from invoice_master  where IM_Id=" + Id;
                MySqlCommand cmd = new MySqlCommand(s, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                // Each row read writes into the same objInvoice, so if the query ever returned
                // several rows the last one's values would win.
                while (dr.Read())
                {
                    // Numeric columns go through their string form and Convert. A SQL NULL arrives
                    // as DBNull, whose ToString() is "", and Convert.ToInt64("") or
                    // Convert.ToInt32("") throws FormatException, which ends the whole read in the
                    // catch with a null result.
                    objInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objInvoice.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    objInvoice.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objInvoice.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // A column value from the reader is never C# null. A SQL NULL comes back as
                    // DBNull with ToString() equal to "", so it is the second test that skips it
                    // and leaves Date__IM_Date at its default. EntryDate, OrderDate, ChallanDate
                    // and LRDate repeat the same guard.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objInvoice.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        objInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    objInvoice.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objInvoice.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objInvoice.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objInvoice.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    objInvoice.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    objInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    // The party, customer, supplier party, supplier, agent and haste ids are each
                    // passed to GetAgentName right after being read. That makes six lookups per
                    // row. SubAgentId is stored without a name.
                    objInvoice.PartyNameCustomer = GetAgentName(objInvoice.PartyId__IM_CPartyId);
                    objInvoice.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    objInvoice.CustName = GetAgentName(objInvoice.CustomerId__IM_CustId);
                    objInvoice.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    objInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objInvoice.PartyNameSupplier = GetAgentName(objInvoice.SuppPartyId__IM_SPartyId);
                    objInvoice.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objInvoice.SuppName = GetAgentName(objInvoice.SuppId__IM_SuppId);
                    objInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objInvoice.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objInvoice.AgentName = GetAgentName(objInvoice.AgentId__IM_AgentId);
                    objInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objInvoice.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objInvoice.HasteName = GetAgentName(objInvoice.HasteId__IM_HasteId);
                    objInvoice.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objInvoice.From__IM_From = dr["IM_From"].ToString();
                    objInvoice.To__IM_To = dr["IM_To"].ToString();
                    objInvoice.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    // Freight, Weight, Courier and Insurance are kept as raw text. Unlike the
                    // amount columns, a NULL here just becomes an empty string rather than an
                    // exception.
                    objInvoice.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objInvoice.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objInvoice.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objInvoice.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objInvoice.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objInvoice.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objInvoice.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objInvoice.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objInvoice.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objInvoice.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objInvoice.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The totals and the charge and tax slots are read in this order: TotalAmt01,
                    // Charges01-05, TotalAmt02, Tax01-05, TotalAmt03, Charges06-10, TotalAmt04,
                    // Tax06-10, TotalAmt05, Charges11-15, TotalAmt06, then RndOff and BillAmt.
                    // Stored totals are copied as they are; nothing is recomputed from the slots.
                    objInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    objInvoice.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    // Descriptions and percentages stay strings, so an empty percentage never
                    // fails the read. Only the matching Amt column must hold a parseable number.
                    objInvoice.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objInvoice.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objInvoice.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objInvoice.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objInvoice.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objInvoice.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objInvoice.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objInvoice.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objInvoice.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    objInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    objInvoice.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objInvoice.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objInvoice.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objInvoice.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    // The Tax03 description property is spelled Tax03Des, and the Tax06 to Tax10
                    // description properties start with a lowercase t. Any change to the Invoice
                    // class has to keep these exact spellings in step with this code.
                    objInvoice.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objInvoice.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objInvoice.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objInvoice.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objInvoice.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objInvoice.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    objInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    objInvoice.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objInvoice.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objInvoice.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objInvoice.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objInvoice.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objInvoice.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objInvoice.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objInvoice.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objInvoice.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objInvoice.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    objInvoice.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objInvoice.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objInvoice.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objInvoice.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objInvoice.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objInvoice.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objInvoice.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objInvoice.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objInvoice.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objInvoice.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    objInvoice.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objInvoice.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objInvoice.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objInvoice.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objInvoice.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objInvoice.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objInvoice.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objInvoice.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objInvoice.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objInvoice.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // RoundOff and BillAmt are doubles. A negative round-off such as -0.40 parses
                    // the same way as a positive one.
                    objInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // AddInStock, Paid and Cleared are copied as text without interpretation, so
                    // any code that tests them compares strings.
                    objInvoice.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // VoucherId, like IM_Id, uses Convert.ToInt64, while the other ids use
                    // Convert.ToInt32. A value above 2,147,483,647 in one of the Int32 columns
                    // throws OverflowException and ends in the catch.
                    objInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objInvoice.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // Unlike the other text columns, ChallanIds is assigned only when non-empty. A
                    // NULL or empty value leaves whatever default the Invoice constructor gave the
                    // property, instead of writing "".
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        objInvoice.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    objInvoice.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objInvoice.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                }
                // Closing the reader frees cn, because a MySqlConnection allows only one open data
                // reader at a time. If the next call runs commands on that connection, an open
                // reader here would make them fail.
                dr.Close();
                // The object goes by ref together with the same Id, so whatever
                // Read_Transaction_Data_Invoice does to it is part of the returned result. This
                // call runs even when no header row was found.
                Read_Transaction_Data_Invoice(ref objInvoice, Id);
                return objInvoice;
            }
            catch (Exception ex)
            {
                // The message reads "Err ~ <type name> ~  Read_Invoice_Agency()  :   <message>
                // Source : <source>". GetType().Name gives the runtime type of this instance, and
                // GetCurrentMethod().Name gives this method's name.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks the calling thread until the user closes the box, so the
                // log write and the null return happen only afterwards.
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // Because null is returned instead of rethrowing, callers must test the result.
                // Any partly filled Invoice is discarded.
                return null;
            }
        }
        /// <summary>
        /// Appends one PurchaseTransaction per matching row to ObjInvoice.InvoiceItemDetail. The
        /// list is not cleared first, so calling this twice with the same Id adds the rows twice.
        /// Only the list is changed; the ref parameter itself is never reassigned.
        /// </summary>
        public void Read_Transaction_Data_Purchase(ref ABM6_Invoice.Defination.Purchase ObjInvoice, long Id)
        {
            try
            {
                // As in Read_Invoice_Agency, the shared cn field is replaced with the connection
                // objCmp returns.
                cn = objCmp.ConnectForReader();
                // The comma join with IT.IT_ItemId=I.IM_ItemId acts as an inner join, so a line
                // whose item id has no row in items is left out. The item name is aliased
                // MyItemName so the reader can fetch it under a fixed name. For Id 7, every
                // invoice_transaction row with IT_Id 7 that has a matching item is returned.
                String s = "Select IT.*,I.IM_ItemName MyItemName from invoice_transaction IT , items I WHERE IT.IT_Id=" + Id + " and IT.IT_ItemId=I.IM_ItemId";
                MySqlCommand cmd = new MySqlCommand(s, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                // The query has no ORDER BY, so rows arrive in whatever order MySQL returns them.
                // IT_SrNo is stored but not used for sorting.
                while (dr.Read())
                {
                    // A new object is created per row, so each list entry holds its own copy of
                    // that row's values.
                    ABM6_Invoice.Defination.PurchaseTransaction o = new ABM6_Invoice.Defination.PurchaseTransaction();
                    o.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    o.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    o.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    o.ItemName = dr["MyItemName"].ToString();
                    // Pcs, Cut, Mtrs, StockQty, InvQty, Rate and SubTotal are read as doubles, and
                    // a NULL in any of them throws FormatException into the catch. SubTotal is
                    // copied from the table, not recomputed from quantity and rate.
                    o.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    o.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    o.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    o.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    o.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    o.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    o.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    o.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    o.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    o.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    o.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    o.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    o.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    o.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    o.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    o.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    o.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    o.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    o.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    o.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    // RefId goes through Convert.ToInt64, while RefType and the two clearing flags
                    // stay text. MySQL column names are not case-sensitive, so "IT_CLeared" and
                    // "IT_ManualCLeared" match however the columns are capitalised.
                    o.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    o.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    o.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    o.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    // Add is called on the list the caller's object already holds. If
                    // InvoiceItemDetail were null, this call would throw and be handled by the
                    // catch.
                    ObjInvoice.InvoiceItemDetail.Add(o);
                }
                // Reached only when the loop finishes without an exception.
                dr.Close();
            }
            catch (Exception ex)
            {
                // Builds the same message format with this method's name. Because the method
                // returns void, the caller is not told of the failure, and any lines added before
                // the failing row stay in the list.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }


    }
}
