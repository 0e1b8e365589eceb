/*
 * Loads one invoice from the invoice_master and invoice_transaction tables, joined on IM_Id =
 * IT_Id, and looks up item names in the items table. Read_InvoiceOLD takes one of two paths
 * depending on ItemId. With zero it fills the invoice's header fields from the joined rows.
 * Otherwise it builds one InvoiceTransaction per row that matches both the item id and the invoice
 * id, and adds each to InvoiceItemDetail. Both paths open their connection through
 * objCmp.ConnectForReader into the shared cn field, and they resolve names through GetAgentName
 * and GetItemName while the reader is still open. Any exception is shown in a message box, written
 * to the exception log, and makes the method return null.
 */
using System;
using System.Linq;
using MySql.Data;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using LorraTor;
using System.Windows.Forms;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns either a header-only invoice (ItemId 0) or an invoice whose only content is its
        /// transaction list (any other ItemId). The two branches never fill both. If no row
        /// matches, the result is an empty Invoice rather than null. It returns null only when
        /// something throws inside the outer try.
        /// </summary>
        public Invoice Read_InvoiceOLD(Int64 Id,int ItemId)
        {
            try
            {
                // Opens the reader connection with argument 0 and stores it in the class-level cn,
                // so later code in this class that uses cn sees this connection until something
                // reassigns it.
                cn = objCmp.ConnectForReader(0L);

                // Created before the branch so both paths return the same object. Fields the query
                // never reaches keep their defaults.
                Invoice invoice = new Invoice();
                // Example: Read_InvoiceOLD(42, 0) reads the header of invoice 42, while
                // Read_InvoiceOLD(42, 7) reads only the transaction rows of invoice 42 whose
                // IM_ItemId is 7.
                if (ItemId == 0)
                {
                    // Read All Invoice
                    String Sql = "Select * From invoice_master IM  ,invoice_transaction IT  where  IM.IM_Id=IT.IT_Id and   IM.IM_Id=@Id ";

                    // The id is passed as a parameter, not concatenated into the SQL text, so its
                    // value is never parsed as SQL.
                    MySqlCommand cmd = new MySqlCommand(Sql, cn);
                    cmd.Parameters.AddWithValue("@Id", Id);
                    // Select * over the join returns master and transaction columns in one row, so
                    // each IM_ column below is repeated on every transaction row of the invoice.
                    MySqlDataReader rd = cmd.ExecuteReader();

                    // The inner try/finally closes the reader even when a conversion below throws.
                    // The exception then still reaches the outer catch.
                    try
                    {
                    // Every row writes into the same invoice object, so after the loop the header
                    // holds the values of the last row read. With no matching rows the loop body
                    // never runs and the invoice stays empty.
                    while (rd.Read())
                    {
                        // Numeric columns go through ToString and then Convert. A NULL column
                        // becomes an empty string, Convert.ToInt64("") throws FormatException, and
                        // the outer catch then returns null for the whole invoice.
                        invoice.Id__IM_Id = Convert.ToInt64(rd["IM_Id"].ToString());
                        invoice.MacId__IM_MacId = Convert.ToInt32(rd["IM_MacId"].ToString());
                        invoice.RecordId__IM_RecId = Convert.ToInt32(rd["IM_RecId"].ToString());
                        invoice.UserId__IM_UserId = Convert.ToInt32(rd["IM_UserId"].ToString());
                        invoice.Type__IM_Type = rd["IM_Type"].ToString();
                        invoice.Prefix__IM_Prefix = rd["IM_Prefix"].ToString();
                        invoice.Suffix__IM_Suffix = rd["IM_Suffix"].ToString();
                        invoice.InvNo__IM_InvNo = Convert.ToInt32(rd["IM_InvNo"].ToString());
                        // Date columns are the only fields besides IM_ChallanIds guarded against
                        // NULL or empty text. When the guard fails, Date__IM_Date keeps its
                        // default value instead of aborting the read.
                        if (rd["IM_Date"] != System.DBNull.Value && rd["IM_Date"].ToString() != "")
                        {
                            invoice.Date__IM_Date = Convert.ToDateTime(rd["IM_Date"].ToString());
                        }
                        invoice.InvoiceNumber__IM_InvoiceNo = rd["IM_InvoiceNo"].ToString();
                        if (rd["IM_EntryDate"] != System.DBNull.Value && rd["IM_EntryDate"].ToString() != "")
                        {
                            invoice.EntryDate__IM_EntryDate = Convert.ToDateTime(rd["IM_EntryDate"].ToString());
                        }
                        invoice.OrderNo__IM_OrderNo = rd["IM_OrderNo"].ToString();
                        if (rd["IM_OrderDate"] != System.DBNull.Value && rd["IM_OrderDate"].ToString() != "")
                        {
                            invoice.OrderDate__IM_OrderDate = Convert.ToDateTime(rd["IM_OrderDate"].ToString());
                        }
                        invoice.ChallanNo__IM_ChallanNo = rd["IM_ChallanNo"].ToString();
                        if (rd["IM_ChallanDate"] != System.DBNull.Value && rd["IM_ChallanDate"].ToString() != "")
                        {
                            invoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(rd["IM_ChallanDate"].ToString());
                        }
                        invoice.LRNo__IM_LRNo = rd["IM_LRNo"].ToString();
                        if (rd["IM_LRDate"] != System.DBNull.Value && rd["IM_LRDate"].ToString() != "")
                        {
                            invoice.LRDate__IM_LRDate = Convert.ToDateTime(rd["IM_LRDate"].ToString());
                        }
                        invoice.CustRefNo__IM_CustRefNo = rd["IM_CustRefNo"].ToString();
                        invoice.OtherRef__IM_OtherRef = rd["IM_OtherRef"].ToString();
                        invoice.BaleNo__IM_BaleNo = rd["IM_BaleNo"].ToString();
                        invoice.CashCredit__IM_CashCredit = rd["IM_CashCredit"].ToString();
                        // Party and customer ids must hold integer text. Values outside the Int32
                        // range throw OverflowException and end in the outer catch.
                        invoice.PartyId__IM_CPartyId = Convert.ToInt32(rd["IM_CPartyId"].ToString());
                        invoice.CustomerId__IM_CustId = Convert.ToInt32(rd["IM_CustId"].ToString());
                        // The customer name comes from GetAgentName keyed by the customer id, not
                        // from a column of this row, so it costs an extra lookup for every row
                        // read.
                        invoice.CustName = GetAgentName(invoice.CustomerId__IM_CustId);
                        invoice.CustomerAdd__IM_CustAdd = rd["IM_CustAdd"].ToString();
                        invoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(rd["IM_SPartyId"].ToString());
                        // The supplier name is resolved through the same GetAgentName lookup used
                        // for customers and agents. The value kept is the one assigned last.
                        int AcId = invoice.SuppPartyId__IM_SPartyId;
                        string rn = GetAgentName(AcId);
                        invoice.SuppName = rn.ToString();
                        invoice.SuppName = GetAgentName(invoice.SuppPartyId__IM_SPartyId);
                        invoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(rd["IM_SalesAccId"].ToString());
                        invoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(rd["IM_SalesDrAccId"].ToString());
                        // The agent id is read before its name is looked up, because the lookup
                        // uses the converted id.
                        invoice.AgentId__IM_AgentId = Convert.ToInt32(rd["IM_AgentId"].ToString());
                        AcId = invoice.AgentId__IM_AgentId;
                        string x = GetAgentName(AcId);
                        invoice.AgentName = x.ToString();
                        invoice.AgentName = GetAgentName(invoice.AgentId__IM_AgentId);
                        invoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(rd["IM_SubAgentId"].ToString());
                        invoice.HasteId__IM_HasteId = Convert.ToInt32(rd["IM_HasteId"].ToString());
                        invoice.TransportName__IM_Transport = rd["IM_Transport"].ToString();
                        invoice.From__IM_From = rd["IM_From"].ToString();
                        invoice.To__IM_To = rd["IM_To"].ToString();
                        invoice.DeliveryAt__IM_DeliveryAt = rd["IM_DeliveryAt"].ToString();
                        invoice.Freight__IM_Freight = rd["IM_Freight"].ToString();
                        invoice.Weight__IM_Weight = rd["IM_Weight"].ToString();
                        invoice.Courier__IM_Courier = rd["IM_Courier"].ToString();
                        invoice.Insurance__IM_Insurance = rd["IM_Insurance"].ToString();
                        invoice.Rno__IM_RNo = rd["IM_Rno"].ToString();
                        invoice.Remarks1__IM_Remarks1 = rd["IM_Remarks1"].ToString();
                        invoice.Remarks2__IM_Remarks2 = rd["IM_Remarks2"].ToString();
                        invoice.Remarks3__IM_Remarks3 = rd["IM_Remarks3"].ToString();
                        invoice.Note1__IM_Note1 = rd["IM_Note1"].ToString();
                        invoice.Note2__IM_Note2 = rd["IM_Note2"].ToString();
                        invoice.Note3__IM_Note3 = rd["IM_Note3"].ToString();
                        invoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(rd["IM_TotalAmt01"].ToString());
                        invoice.Charges01Desc__IM_Charges01Desc = rd["IM_Charges01Desc"].ToString();
                        // Percentage fields are stored as raw text, unlike the amount fields next
                        // to them, so no parsing can fail here.
                        invoice.Charges01Perc__IM_Charges01Perc = rd["IM_Charges01Perc"].ToString();
                        invoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(rd["IM_Charges01Amt"].ToString());
                        invoice.Charges02Desc__IM_Charges02Desc = rd["IM_Charges02Desc"].ToString();
                        invoice.Charges02Perc__IM_Charges02Perc = rd["IM_Charges02Perc"].ToString();
                        invoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(rd["IM_Charges02Amt"].ToString());
                        invoice.Charges03Desc__IM_Charges03Desc = rd["IM_Charges03Desc"].ToString();
                        invoice.Charges03Perc__IM_Charges03Perc = rd["IM_Charges03Perc"].ToString();
                        invoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(rd["IM_Charges03Amt"].ToString());
                        invoice.Charges04Desc__IM_Charges04Desc = rd["IM_Charges04Desc"].ToString();
                        invoice.Charges04Perc__IM_Charges04Perc = rd["IM_Charges04Perc"].ToString();
                        invoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(rd["IM_Charges04Amt"].ToString());
                        invoice.Charges05Desc__IM_Charges05Desc = rd["IM_Charges05Desc"].ToString();
                        invoice.Charges05Perc__IM_Charges05Perc = rd["IM_Charges05Perc"].ToString();
                        invoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(rd["IM_Charges05Amt"].ToString());
                        invoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(rd["IM_TotalAmt02"].ToString());
                        invoice.Tax01Desc__IM_Tax01Desc = rd["IM_Tax01Desc"].ToString();
                        invoice.Tax01Perc__IM_Tax01Perc = rd["IM_Tax01Perc"].ToString();
                        invoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(rd["IM_Tax01Amt"].ToString());
                        invoice.Tax02Desc__IM_Tax02Desc = rd["IM_Tax02Desc"].ToString();
                        invoice.Tax02Perc__IM_Tax02Perc = rd["IM_Tax02Perc"].ToString();
                        invoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(rd["IM_Tax02Amt"].ToString());
                        invoice.Tax03Des__IM_Tax03Desc = rd["IM_Tax03Desc"].ToString();
                        invoice.Tax03Perc__IM_Tax03Perc = rd["IM_Tax03Perc"].ToString();
                        invoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(rd["IM_Tax03Amt"].ToString());
                        invoice.Tax04Desc__IM_Tax04Desc = rd["IM_Tax04Desc"].ToString();
                        invoice.Tax04Perc__IM_Tax04Perc = rd["IM_Tax04Perc"].ToString();
                        invoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(rd["IM_Tax04Amt"].ToString());
                        invoice.Tax05Desc__IM_Tax05Desc = rd["IM_Tax05Desc"].ToString();
                        invoice.Tax05Perc__IM_Tax05Perc = rd["IM_Tax05Perc"].ToString();
                        invoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(rd["IM_Tax05Amt"].ToString());
                        invoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(rd["IM_TotalAmt03"].ToString());
                        invoice.Charges06Desc__IM_Charges06Desc = rd["IM_Charges06Desc"].ToString();
                        invoice.Charges06Perc__IM_Charges06Perc = rd["IM_Charges06Perc"].ToString();
                        invoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(rd["IM_Charges06Amt"].ToString());
                        invoice.Charges07Desc__IM_Charges07Desc = rd["IM_Charges07Desc"].ToString();
                        invoice.Charges07Perc__IM_Charges07Perc = rd["IM_Charges07Perc"].ToString();
                        invoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(rd["IM_Charges07Amt"].ToString());
                        invoice.Charges08Desc__IM_Charges08Desc = rd["IM_Charges08Desc"].ToString();
                        invoice.Charges08Perc__IM_Charges08Perc = rd["IM_Charges08Perc"].ToString();
                        invoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(rd["IM_Charges08Amt"].ToString());
                        invoice.Charges09Desc__IM_Charges09Desc = rd["IM_Charges09Desc"].ToString();
                        invoice.Charges09Perc__IM_Charges09Perc = rd["IM_Charges09Perc"].ToString();
                        invoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(rd["IM_Charges09Amt"].ToString());
                        invoice.Charges10Desc__IM_Charges10Desc = rd["IM_Charges10Desc"].ToString();
                        invoice.Charges10Perc__IM_Charges10Perc = rd["IM_Charges10Perc"].ToString();
                        invoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(rd["IM_Charges10Amt"].ToString());
                        invoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(rd["IM_TotalAmt04"].ToString());
                        invoice.tax06Desc__IM_Tax06Desc = rd["IM_Tax06Desc"].ToString();
                        invoice.Tax06Perc__IM_Tax06Perc = rd["IM_Tax06Perc"].ToString();
                        invoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(rd["IM_Tax06Amt"].ToString());
                        invoice.tax07Desc__IM_Tax07Desc = rd["IM_Tax07Desc"].ToString();
                        invoice.Tax07Perc__IM_Tax07Perc = rd["IM_Tax07Perc"].ToString();
                        invoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(rd["IM_Tax07Amt"].ToString());
                        invoice.tax08Desc__IM_Tax08Desc = rd["IM_Tax08Desc"].ToString();
                        invoice.Tax08Perc__IM_Tax08Perc = rd["IM_Tax08Perc"].ToString();
                        invoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(rd["IM_Tax08Amt"].ToString());
                        invoice.tax09Desc__IM_Tax09Desc = rd["IM_Tax09Desc"].ToString();
                        invoice.Tax09Perc__IM_Tax09Perc = rd["IM_Tax09Perc"].ToString();
                        invoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(rd["IM_Tax09Amt"].ToString());
                        invoice.tax10Desc__IM_Tax10Desc = rd["IM_Tax10Desc"].ToString();
                        invoice.Tax10Perc__IM_Tax10Perc = rd["IM_Tax10Perc"].ToString();
                        invoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(rd["IM_Tax10Amt"].ToString());
                        invoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(rd["IM_TotalAmt05"].ToString());
                        invoice.Charges11Desc__IM_Charges11Desc = rd["IM_Charges11Desc"].ToString();
                        invoice.Charges11Perc__IM_Charges11Perc = rd["IM_Charges11Perc"].ToString();
                        invoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(rd["IM_Charges11Amt"].ToString());
                        invoice.Charges12Desc__IM_Charges12Desc = rd["IM_Charges12Desc"].ToString();
                        invoice.Charges12Perc__IM_Charges12Perc = rd["IM_Charges12Perc"].ToString();
                        invoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(rd["IM_Charges12Amt"].ToString());
                        invoice.Charges13Desc__IM_Charges13Desc = rd["IM_Charges13Desc"].ToString();
                        invoice.Charges13Perc__IM_Charges13Perc = rd["IM_Charges13Perc"].ToString();
                        invoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(rd["IM_Charges13Amt"].ToString());
                        invoice.Charges14Desc__IM_Charges14Desc = rd["IM_Charges14Desc"].ToString();
                        invoice.Charges14Perc__IM_Charges14Perc = rd["IM_Charges14Perc"].ToString();
                        invoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(rd["IM_Charges14Amt"].ToString());
                        invoice.Charges15Desc__IM_Charges15Desc = rd["IM_Charges15Desc"].ToString();
                        invoice.Charges15Perc__IM_Charges15Perc = rd["IM_Charges15Perc"].ToString();
                        invoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(rd["IM_Charges15Amt"].ToString());
                        invoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(rd["IM_TotalAmt06"].ToString());
                        // The round-off and the bill amount are read as stored. Nothing here
                        // recomputes them from the totals, charges or taxes above.
                        invoice.RoundOff__IM_RndOff = Convert.ToDouble(rd["IM_RndOff"].ToString());
                        invoice.BillAmt__IM_BillAmt = Convert.ToDouble(rd["IM_BillAmt"].ToString());
                        invoice.AddInStock__IM_AddInStock = rd["IM_AddInStock"].ToString();
                        // Int64 is used for the voucher id, matching the width of the invoice id,
                        // while most other ids use Int32.
                        invoice.VoucherId__IM_VoucherId = Convert.ToInt64(rd["IM_VoucherId"].ToString());
                        invoice.PymtDays__IM_PymtDays = Convert.ToInt32(rd["IM_PymtDays"].ToString());
                        invoice.PaymentRemarks__IM_PaymentRemarks = rd["IM_PaymentRemarks"].ToString();
                        // When IM_ChallanIds is NULL or empty, ChallanId__IM_ChallanIds is left at
                        // whatever the Invoice constructor set.
                        if (rd["IM_ChallanIds"] != System.DBNull.Value && rd["IM_ChallanIds"].ToString() != "")
                        {
                            invoice.ChallanId__IM_ChallanIds = rd["IM_ChallanIds"].ToString();
                        }
                        // Paid and Cleared are copied as text flags without interpretation.
                        invoice.Paid__IM_Paid = rd["IM_Paid"].ToString();
                        invoice.Cleared__IM_Cleared = rd["IM_Cleared"].ToString();
                    }
                    }
                    finally
                    {
                        // Closing the reader here, before leaving the branch, releases it before
                        // the method returns the invoice.
                        rd.Close();
                    }

                }
                else
                {
                    //Fetch Data According Item Id

                    cn = objCmp.ConnectForReader(0L);


                    // This query adds IM.IM_ItemId = @ItemId to the same join, so it can return
                    // rows only when the master row's item id equals the argument.
                    String Sql = "select * from invoice_master IM ,invoice_transaction IT  where  IM.IM_Id=IT.IT_Id and  IM.IM_ItemId=@ItemId and  IM.IM_Id=@Id";

                    MySqlCommand cmd = new MySqlCommand(Sql, cn);
                    cmd.Parameters.AddWithValue("@ItemId", ItemId);
                    cmd.Parameters.AddWithValue("@Id", Id);
                    // Both parameters are bound by name, so the order of the AddWithValue calls
                    // does not matter.
                    MySqlDataReader rd = cmd.ExecuteReader();

                    try
                    {
                    while (rd.Read())
                    {
                        // Each row gets a new InvoiceTransaction, so rows never share state. Only
                        // IT_ columns are read here, and the invoice header stays unset.
                        InvoiceTransaction InvTransaction = new InvoiceTransaction();
                        InvTransaction.Id__IT_Id = Convert.ToInt64(rd["IT_Id"].ToString());
                        // GrpName is always set to an empty string on this path, with no lookup.
                        string Name = "";
                        InvTransaction.GrpName = Name;
                        InvTransaction.SrNo__IT_SrNo = Convert.ToInt32(rd["IT_SrNo"].ToString());
                        InvTransaction.ItemId__IT_ItemId = Convert.ToInt32(rd["IT_ItemId"].ToString());
                        int AcId = InvTransaction.ItemId__IT_ItemId;
                        // GetItemName returns null when its own query throws. The ToString call on
                        // that null then throws NullReferenceException, and the outer catch turns
                        // the whole read into null.
                        string g = GetItemName(AcId);
                        InvTransaction.ItemName = g.ToString();
                        InvTransaction.ItemName = GetItemName(InvTransaction.ItemId__IT_ItemId);
                        // Quantity, cut, metre, rate and subtotal values are read as stored. The
                        // subtotal is not derived from rate and quantity here.
                        InvTransaction.Pcs__IT_Pcs = Convert.ToDouble(rd["IT_Pcs"].ToString());
                        InvTransaction.Cut__IT_Cut = Convert.ToDouble(rd["IT_Cut"].ToString());
                        InvTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(rd["IT_Mtrs"].ToString());
                        InvTransaction.RateType__IT_RateType = rd["IT_RateType"].ToString();
                        InvTransaction.StockQty__IT_StockQty = Convert.ToDouble(rd["IT_StockQty"].ToString());
                        InvTransaction.InvQty__IT_InvQty = Convert.ToDouble(rd["IT_InvQty"].ToString());
                        InvTransaction.Rate__IT_Rate = Convert.ToDouble(rd["IT_Rate"].ToString());
                        InvTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(rd["IT_SubTotal"].ToString());
                        // The column names here (IT_Desc_1, IT_Remarks) differ in form from the
                        // property suffixes, so renaming either side must keep this mapping in
                        // step.
                        InvTransaction.Desc1__IT_Desc1 = rd["IT_Desc_1"].ToString();
                        InvTransaction.Desc2__IT_Desc2 = rd["IT_Desc_2"].ToString();
                        InvTransaction.Desc3__IT_Desc3 = rd["IT_Desc_3"].ToString();
                        InvTransaction.Remark1__IT_Remark1 = rd["IT_Remarks"].ToString();
                        InvTransaction.Extra1__IT_Extra1 = rd["IT_Extra1"].ToString();
                        InvTransaction.Extra2__IT_Extra2 = rd["IT_Extra2"].ToString();
                        InvTransaction.Extra3__IT_Extra3 = rd["IT_Extra3"].ToString();
                        InvTransaction.StockRemarks__IT_StockRemarks = rd["IT_StockRemarks"].ToString();
                        // The reference id is parsed as Int64. A NULL or empty IT_RefId throws and
                        // aborts the read like the other numeric columns.
                        InvTransaction.RefId__IT_refId = Convert.ToInt64(rd["IT_RefId"].ToString());
                        InvTransaction.RefType__IT_RefType = rd["IT_RefType"].ToString();
                        // Column names are written with a capital L (IT_CLeared,
                        // IT_ManualCLeared), as the reader's name lookup receives them.
                        InvTransaction.Cleared__IT_Cleared = rd["IT_CLeared"].ToString();
                        InvTransaction.ManualClear__IT_ManualCLeared = rd["IT_ManualCLeared"].ToString();
                        // Rows are appended in the order the reader returns them. The query has no
                        // ORDER BY, so that order is whatever the server gives.
                        invoice.InvoiceItemDetail.Add(InvTransaction);
                    }
                    }
                    finally
                    {
                        // Closed in finally so a failed row conversion does not leave this reader
                        // open.
                        rd.Close();
                    }



                }
                // Reached on both paths. The invoice returned has either the header filled or
                // InvoiceItemDetail filled, and never both.
                return invoice;


            }
            catch (Exception Err)
            {
                // The log text combines the runtime class name, the method name obtained through
                // reflection, the exception message and its Source.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                // Shows a modal dialog from the data layer, so the call blocks until the user
                // dismisses it before the error is logged.
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // Callers must check for null. It stands for any failure in the read: connection,
                // query, conversion or name lookup.
                return null;
            }

        }

        /// <summary>
        /// Returns the name of the item whose IM_ItemId equals Id. It returns an empty string when
        /// no row matches and null when anything throws.
        /// </summary>
        public string GetItemName(Int64 Id)
        {
            try
            {

                // Connects with argument 1 rather than 0 and stores the connection in the same
                // shared cn field, replacing the connection opened by Read_InvoiceOLD.
                cn = objCmp.ConnectForReader(1L);
                MySqlCommand cma = new MySqlCommand("select IM_ItemName from items where IM_ItemId=@Id", cn);
                cma.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader rd = cma.ExecuteReader();
                string Name = "";
                // HasRows guards the single Read, so a missing item yields "" instead of an
                // exception.
                if (rd.HasRows)
                {
                    // Only the first matching row is used. Any further rows with the same item id
                    // are ignored.
                    rd.Read();
                    Name = rd["IM_ItemName"].ToString();
                }
                // The reader is closed only on the success path. When an exception is thrown
                // before this line, it is not closed here.
                rd.Close();
                // Example: an id with no matching row in items returns "", which callers then
                // store as the item name.
                return Name;

            }
            catch (Exception Err)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // Unlike the empty string for a missing item, null here signals an error. That is
                // why Read_InvoiceOLD fails when it calls ToString on this result.
                return null;
            }
        }
    }
}
