/*
 * Loads one sales order header and its item lines from MySQL into the Order and OrderTransaction
 * objects of IxveRix.Defination. Read_SalesOrder_Dress opens a reader connection into the shared
 * field cn, joins the order row with its customer, agent and haste accounts, copies every column
 * into a new Order and asks ReadInvoiceOrderQty for the order's invoiced quantity.
 * Read_Transaction_Data_Invoice_ZALDANO then fills that Order's InvoiceItemDetail list, one entry
 * per order line, with the pieces already sent on challans and on direct invoices. Both methods
 * report any exception with a message box and the exception log instead of throwing it to the
 * caller.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using IxveRix.Defination;


namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns the header of order Id with the customer, agent and haste names and the
        /// customer's city, CST and TIN numbers, or null if any step throws; a matching order with
        /// no rows from the join yields an Order with default values, not null.
        /// </summary>
        public Order Read_SalesOrder_Dress(long Id)
        {
            // Declared outside the try so that the catch block can still close a reader that was
            // opened before the failure.
            MySqlDataReader myReader = null;
            try
            {
                // The connection goes into the class field cn rather than a local, so this call
                // replaces whatever connection cn held before.
                cn = objCmp.ConnectForReader(3);
                Order ObjInvoice = new Order();
                string sqlComm;
                sqlComm = "";
                // account_master is joined three times under the aliases AM, AM2 and AM3 so that
                // one row carries the customer, agent and haste names as CustName, AgentName and
                // HasteName.
                sqlComm = " select  IM.*,  AM.AM_AccName CustName, AM2.AM_AccName AgentName, AM3.AM_AccName HasteName, AD.AD_City City ,  AD.AD_CSTNo  CSTNO,  AD.AD_TinNo  TINNO ";
                sqlComm += " from order_master IM    ,account_master AM , account_master AM2, account_master AM3,account_detail AD ";
                // These are inner joins written as WHERE conditions, so an order whose customer,
                // agent or haste id has no account_master row, or whose customer has no
                // account_detail row, returns no row at all.
                sqlComm += " where  IM.IM_CustId = AD.AD_AccId and  IM.IM_CustId = AM.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId And  IM.IM_HasteId = AM3.AM_AccId ";
                // Id is bound as a parameter and is never pasted into the SQL text.
                sqlComm = sqlComm + " and IM.IM_Id = @Id";
                MySqlCommand myCommand = new MySqlCommand(sqlComm, cn);
                myCommand.Parameters.AddWithValue("@Id", Id);
                myReader = myCommand.ExecuteReader();
                // With one matching row the loop runs once; if account_detail held several rows
                // for the customer, each row would overwrite the same Order and the last one read
                // would win.
                while (myReader.Read())
                {
                    // Each number is read through ToString and Convert, so a NULL in an unguarded
                    // numeric column becomes an empty string, throws FormatException and makes the
                    // whole method return null.
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(myReader["IM_Id"].ToString());
                    ObjInvoice.MacId__IM_MacId = Convert.ToInt32(myReader["IM_MacId"].ToString());
                    ObjInvoice.RecordId__IM_RecId = Convert.ToInt32(myReader["IM_RecId"].ToString());
                    ObjInvoice.UserId__IM_UserId = Convert.ToInt32(myReader["IM_UserId"].ToString());
                    ObjInvoice.Type__IM_Type = myReader["IM_Type"].ToString();
                    ObjInvoice.Prefix__IM_Prefix = myReader["IM_Prefix"].ToString();
                    ObjInvoice.Suffix__IM_Suffix = myReader["IM_Suffix"].ToString();
                    ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(myReader["IM_InvNo"].ToString());
                    // The reader returns DBNull rather than null for a NULL column, so the
                    // empty-string test is the one that skips NULL dates and leaves Date at its
                    // default.
                    if ((myReader["IM_Date"] != null) && (myReader["IM_Date"].ToString() != ""))
                    {
                        // The date goes through its string form, which is written and parsed back
                        // in the current culture.
                        ObjInvoice.Date__IM_Date = Convert.ToDateTime(myReader["IM_Date"].ToString());
                    }
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = myReader["IM_InvoiceNo"].ToString();
                    ObjInvoice.OrderNo__IM_OrderNo = myReader["IM_OrderNo"].ToString();
                    if ((myReader["IM_OrderDate"] != null) && (myReader["IM_OrderDate"].ToString() != ""))
                    {
                        ObjInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(myReader["IM_OrderDate"].ToString());
                    }
                    ObjInvoice.CustomerId__IM_CustId = Convert.ToInt32(myReader["IM_CustId"].ToString());
                    ObjInvoice.AgentId__IM_AgentId = Convert.ToInt32(myReader["IM_AgentId"].ToString());
                    ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(myReader["IM_HasteId"].ToString());
                    ObjInvoice.OtherRef__IM_OtherRef = myReader["IM_OtherRef"].ToString();
                    // When City is NULL or empty, Order.City keeps whatever default the Order type
                    // gives it.
                    if ((myReader["City"] != null) && (myReader["City"].ToString() != ""))
                    {
                        ObjInvoice.City = myReader["City"].ToString();
                    }
                    ObjInvoice.TransportName__IM_Transport = myReader["IM_Transport"].ToString();
                    ObjInvoice.DeliveryAt__IM_DeliveryAt = myReader["IM_DeliveryAt"].ToString();
                    ObjInvoice.Remarks1__IM_Remarks1 = myReader["IM_Remarks1"].ToString();
                    ObjInvoice.CustName = myReader["CustName"].ToString();
                    ObjInvoice.AgentName = myReader["AgentName"].ToString();
                    ObjInvoice.HasteName = myReader["HasteName"].ToString();

                    // This call runs inside the loop and uses Id__IM_Id, so the assignment of that
                    // field above must come first.
                    ObjInvoice.InvQty = ReadInvoiceOrderQty(ObjInvoice.Id__IM_Id);

                    ObjInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(myReader["IM_PymtDays"].ToString());
                    ObjInvoice.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(myReader["IM_NetPymtDays"].ToString());
                    ObjInvoice.PaymentRemarks__IM_PaymentRemarks = myReader["IM_PaymentRemarks"].ToString();
                    ObjInvoice.Paid__IM_Paid = myReader["IM_Paid"].ToString();
                    ObjInvoice.Cleared__IM_Cleared = myReader["IM_Cleared"].ToString();
                    // ChallanIds is copied only when it is present; otherwise the Order keeps its
                    // default for that field.
                    if ((myReader["IM_ChallanIds"] != null) && (myReader["IM_ChallanIds"].ToString() != ""))
                    {
                        ObjInvoice.ChallanId__IM_ChallanIds = myReader["IM_ChallanIds"].ToString();
                    }
                    // Each charge and tax slot is stored as a text description, a percentage kept
                    // as text and an amount converted to double; only the amounts and totals have
                    // to be valid numbers.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(myReader["IM_TotalAmt01"].ToString());
                    ObjInvoice.Charges01Desc__IM_Charges01Desc = myReader["IM_Charges01Desc"].ToString();
                    ObjInvoice.Charges01Perc__IM_Charges01Perc = myReader["IM_Charges01Perc"].ToString();
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(myReader["IM_Charges01Amt"].ToString());
                    ObjInvoice.Charges02Desc__IM_Charges02Desc = myReader["IM_Charges02Desc"].ToString();
                    ObjInvoice.Charges02Perc__IM_Charges02Perc = myReader["IM_Charges02Perc"].ToString();
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(myReader["IM_Charges02Amt"].ToString());
                    ObjInvoice.Charges03Desc__IM_Charges03Desc = myReader["IM_Charges03Desc"].ToString();
                    ObjInvoice.Charges03Perc__IM_Charges03Perc = myReader["IM_Charges03Perc"].ToString();
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(myReader["IM_Charges03Amt"].ToString());
                    ObjInvoice.Charges04Desc__IM_Charges04Desc = myReader["IM_Charges04Desc"].ToString();
                    ObjInvoice.Charges04Perc__IM_Charges04Perc = myReader["IM_Charges04Perc"].ToString();
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(myReader["IM_Charges04Amt"].ToString());
                    ObjInvoice.Charges05Desc__IM_Charges05Desc = myReader["IM_Charges05Desc"].ToString();
                    ObjInvoice.Charges05Perc__IM_Charges05Perc = myReader["IM_Charges05Perc"].ToString();
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(myReader["IM_Charges05Amt"].ToString());
                    // The TotalAmt01 to TotalAmt06 columns are copied as stored and are not
                    // recomputed here from the charges and taxes between them.
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(myReader["IM_TotalAmt02"].ToString());
                    ObjInvoice.Tax01Desc__IM_Tax01Desc = myReader["IM_Tax01Desc"].ToString();
                    ObjInvoice.Tax01Perc__IM_Tax01Perc = myReader["IM_Tax01Perc"].ToString();
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(myReader["IM_Tax01Amt"].ToString());
                    ObjInvoice.Tax02Desc__IM_Tax02Desc = myReader["IM_Tax02Desc"].ToString();
                    ObjInvoice.Tax02Perc__IM_Tax02Perc = myReader["IM_Tax02Perc"].ToString();
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(myReader["IM_Tax02Amt"].ToString());
                    ObjInvoice.Tax03Des__IM_Tax03Desc = myReader["IM_Tax03Desc"].ToString();
                    ObjInvoice.Tax03Perc__IM_Tax03Perc = myReader["IM_Tax03Perc"].ToString();
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(myReader["IM_Tax03Amt"].ToString());
                    ObjInvoice.Tax04Desc__IM_Tax04Desc = myReader["IM_Tax04Desc"].ToString();
                    ObjInvoice.Tax04Perc__IM_Tax04Perc = myReader["IM_Tax04Perc"].ToString();
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(myReader["IM_Tax04Amt"].ToString());
                    ObjInvoice.Tax05Desc__IM_Tax05Desc = myReader["IM_Tax05Desc"].ToString();
                    ObjInvoice.Tax05Perc__IM_Tax05Perc = myReader["IM_Tax05Perc"].ToString();
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(myReader["IM_Tax05Amt"].ToString());
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(myReader["IM_TotalAmt03"].ToString());
                    ObjInvoice.Charges06Desc__IM_Charges06Desc = myReader["IM_Charges06Desc"].ToString();
                    ObjInvoice.Charges06Perc__IM_Charges06Perc = myReader["IM_Charges06Perc"].ToString();
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(myReader["IM_Charges06Amt"].ToString());
                    ObjInvoice.Charges07Desc__IM_Charges07Desc = myReader["IM_Charges07Desc"].ToString();
                    ObjInvoice.Charges07Perc__IM_Charges07Perc = myReader["IM_Charges07Perc"].ToString();
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(myReader["IM_Charges07Amt"].ToString());
                    ObjInvoice.Charges08Desc__IM_Charges08Desc = myReader["IM_Charges08Desc"].ToString();
                    ObjInvoice.Charges08Perc__IM_Charges08Perc = myReader["IM_Charges08Perc"].ToString();
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(myReader["IM_Charges08Amt"].ToString());
                    ObjInvoice.Charges09Desc__IM_Charges09Desc = myReader["IM_Charges09Desc"].ToString();
                    ObjInvoice.Charges09Perc__IM_Charges09Perc = myReader["IM_Charges09Perc"].ToString();
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(myReader["IM_Charges09Amt"].ToString());
                    ObjInvoice.Charges10Desc__IM_Charges10Desc = myReader["IM_Charges10Desc"].ToString();
                    ObjInvoice.Charges10Perc__IM_Charges10Perc = myReader["IM_Charges10Perc"].ToString();
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(myReader["IM_Charges10Amt"].ToString());
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(myReader["IM_TotalAmt04"].ToString());
                    // The target properties for descriptions 06 to 10 begin with a lower-case t
                    // and the ones for Tax03 use Tax03Des; any rename must follow these names as
                    // they stand in Order.
                    ObjInvoice.tax06Desc__IM_Tax06Desc = myReader["IM_Tax06Desc"].ToString();
                    ObjInvoice.Tax06Perc__IM_Tax06Perc = myReader["IM_Tax06Perc"].ToString();
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(myReader["IM_Tax06Amt"].ToString());
                    ObjInvoice.tax07Desc__IM_Tax07Desc = myReader["IM_Tax07Desc"].ToString();
                    ObjInvoice.Tax07Perc__IM_Tax07Perc = myReader["IM_Tax07Perc"].ToString();
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(myReader["IM_Tax07Amt"].ToString());
                    ObjInvoice.tax08Desc__IM_Tax08Desc = myReader["IM_Tax08Desc"].ToString();
                    ObjInvoice.Tax08Perc__IM_Tax08Perc = myReader["IM_Tax08Perc"].ToString();
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(myReader["IM_Tax08Amt"].ToString());
                    ObjInvoice.tax09Desc__IM_Tax09Desc = myReader["IM_Tax09Desc"].ToString();
                    ObjInvoice.Tax09Perc__IM_Tax09Perc = myReader["IM_Tax09Perc"].ToString();
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(myReader["IM_Tax09Amt"].ToString());
                    ObjInvoice.tax10Desc__IM_Tax10Desc = myReader["IM_Tax10Desc"].ToString();
                    ObjInvoice.Tax10Perc__IM_Tax10Perc = myReader["IM_Tax10Perc"].ToString();
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(myReader["IM_Tax10Amt"].ToString());
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(myReader["IM_TotalAmt05"].ToString());
                    ObjInvoice.Charges11Desc__IM_Charges11Desc = myReader["IM_Charges11Desc"].ToString();
                    ObjInvoice.Charges11Perc__IM_Charges11Perc = myReader["IM_Charges11Perc"].ToString();
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(myReader["IM_Charges11Amt"].ToString());
                    ObjInvoice.Charges12Desc__IM_Charges12Desc = myReader["IM_Charges12Desc"].ToString();
                    ObjInvoice.Charges12Perc__IM_Charges12Perc = myReader["IM_Charges12Perc"].ToString();
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(myReader["IM_Charges12Amt"].ToString());
                    ObjInvoice.Charges13Desc__IM_Charges13Desc = myReader["IM_Charges13Desc"].ToString();
                    ObjInvoice.Charges13Perc__IM_Charges13Perc = myReader["IM_Charges13Perc"].ToString();
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(myReader["IM_Charges13Amt"].ToString());
                    ObjInvoice.Charges14Desc__IM_Charges14Desc = myReader["IM_Charges14Desc"].ToString();
                    ObjInvoice.Charges14Perc__IM_Charges14Perc = myReader["IM_Charges14Perc"].ToString();
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(myReader["IM_Charges14Amt"].ToString());
                    ObjInvoice.Charges15Desc__IM_Charges15Desc = myReader["IM_Charges15Desc"].ToString();
                    ObjInvoice.Charges15Perc__IM_Charges15Perc = myReader["IM_Charges15Perc"].ToString();
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(myReader["IM_Charges15Amt"].ToString());
                    ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(myReader["IM_TotalAmt06"].ToString());
                    // Rounding and the bill amount are read straight from the row, so they keep
                    // whatever sign and precision the stored values have.
                    ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(myReader["IM_RndOff"].ToString());
                    ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(myReader["IM_BillAmt"].ToString());

                }
                // On an exception this line is skipped and the catch block closes the reader.
                myReader.Close();
                // An Order is returned even when no row matched, so callers can tell a missing
                // order only from its default field values.
                return ObjInvoice;
            }
            catch (Exception ex)
            {
                // Builds text such as "Err ~ OrderDL ~  Read_SalesOrder_Dress()  :   <message>
                // Source : <source>" from the runtime type name and the current method's name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                // The message box blocks, so the log entry is written only after the user closes
                // the box.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (myReader != null && !myReader.IsClosed)
                    myReader.Close();
                // Null is the only failure signal this method gives its caller.
                return null;
            }
        }
        /// <summary>
        /// Appends one OrderTransaction per line of order Id to ObjInvoice.InvoiceItemDetail, with
        /// item and group names and the quantity already delivered; the passed Order is filled in
        /// place and never replaced.
        /// </summary>
        public void Read_Transaction_Data_Invoice_ZALDANO(ref Order ObjInvoice, long Id)
        {
            // Kept outside the try for the same reason as in the header read: the catch block
            // closes it.
            MySqlDataReader myReader = null;
            try
            {
                // The connection again replaces the shared field cn, here with argument 0 instead
                // of 3.
                cn = objCmp.ConnectForReader(0);
                string sqlComm;
                sqlComm = "";
                sqlComm = " SELECT * FROM ";
                sqlComm = sqlComm + " (Select IT.*,I.IM_ItemName MyItemName,G.IM_ItemId GrpId,G.IM_ItemName GroupName from order_transaction IT, items I,items G where ";
                sqlComm = sqlComm + " IT.IT_Id=@Id and IT.IT_ItemId=I.IM_ItemId and I.IM_GrpNo = G.IM_ItemId order by IT.IT_SrNo) A LEFT JOIN ";
                // Derived table B sums the pieces from challan_transaction rows of this order that
                // have IT_FLAG = 0, giving one total per serial number and item.
                sqlComm = sqlComm + " (Select sum(it_pcs)ChallanPcs,IT_ORDERID BOrderId,IT_ItemId BtemId,IT_SRNO BSrNo from challan_transaction where it_orderid =@Id AND IT_FLAG = 0 Group By It_srno , it_itemid )B ON  ";
                sqlComm = sqlComm + " A.IT_ID = B.BOrderId AND A.IT_ItemId = B.BtemId AND A.IT_SRNO = B.BSrNo LEFT JOIN  ";
                // Derived table C sums invoice_transaction pieces of this order with it_challanid
                // = 0, which are pieces invoiced without a challan, so they are not counted again
                // with the challan pieces.
                sqlComm = sqlComm + " (Select sum(It_Pcs)Invoicepcs ,IT_ORDERID COrderId,IT_ItemId CtemId,IT_SRNO CSrNo from invoice_transaction where it_orderid = @Id and it_challanid = 0 Group By It_srno , it_itemid)C ON ";
                // Both are LEFT JOINs on order id, item id and serial number, so a line with no
                // challans or invoices still appears and gets NULL totals.
                sqlComm = sqlComm + "  A.IT_ID = C.COrderId AND A.IT_ItemId = C.CtemId AND A.IT_SRNO = C.CSrNo ";

                MySqlCommand myCommand = new MySqlCommand(sqlComm, cn);
                // The same @Id value is used in all three subqueries.
                myCommand.Parameters.AddWithValue("@Id", Id);
                myReader = myCommand.ExecuteReader();

                while (myReader.Read())
                {
                    // Both counters start at zero for each line, so a NULL total from a LEFT JOIN
                    // counts as nothing.
                    double Challanpcs = 0, Invoicepcs = 0;

                    // A new object per row keeps the entries in the list separate from each other.
                    OrderTransaction ObjInvoiceData = new OrderTransaction();
                    ObjInvoiceData.Id__IT_Id = Convert.ToInt64(myReader["IT_Id"].ToString());
                    ObjInvoiceData.SrNo__IT_SrNo = Convert.ToInt32(myReader["IT_SrNo"].ToString());
                    ObjInvoiceData.ItemId__IT_ItemId = Convert.ToInt32(myReader["IT_ItemId"].ToString());
                    ObjInvoiceData.ItemName = myReader["MyItemName"].ToString();
                    ObjInvoiceData.GrpName = myReader["GroupName"].ToString();
                    ObjInvoiceData.GrpNo = Convert.ToInt64(myReader["GrpId"].ToString());
                    ObjInvoiceData.Pcs__IT_Pcs = Convert.ToDouble(myReader["IT_Pcs"].ToString());
                    ObjInvoiceData.DisAmt__IT_DisAmt = Convert.ToDouble(myReader["IT_DisAmt"].ToString());
                    ObjInvoiceData.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(myReader["IT_AddtaxAmt"].ToString());
                    ObjInvoiceData.VatAmt__IT_VatAmt = Convert.ToDouble(myReader["IT_VatAmt"].ToString());
                    ObjInvoiceData.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(myReader["IT_ToatalRare1"].ToString());
                    ObjInvoiceData.Cut__IT_Cut = Convert.ToDouble(myReader["IT_Cut"].ToString());
                    ObjInvoiceData.Mtrs__IT_Mtrs = Convert.ToDouble(myReader["IT_Mtrs"].ToString());
                    ObjInvoiceData.RateType__IT_RateType = myReader["IT_RateType"].ToString();
                    ObjInvoiceData.StockQty__IT_StockQty = Convert.ToDouble(myReader["IT_StockQty"].ToString());

                    // A line with no matching challan rows gives NULL here, shown as an empty
                    // string, and Challanpcs stays 0.
                    if ((myReader["ChallanPcs"] != null) && (myReader["ChallanPcs"].ToString() != ""))
                    {
                        Challanpcs = Convert.ToDouble(myReader["ChallanPcs"].ToString());
                    }

                    if ((myReader["Invoicepcs"] != null) && (myReader["Invoicepcs"].ToString() != ""))
                    {
                        Invoicepcs = Convert.ToDouble(myReader["Invoicepcs"].ToString());
                    }

                    // When packing is NULL, Packing keeps the OrderTransaction default.
                    if ((myReader["IT_Packing"] != null) && (myReader["IT_Packing"].ToString() != ""))
                    {
                        ObjInvoiceData.Packing__IT_Packing = Convert.ToDouble(myReader["IT_Packing"].ToString());
                    }

                    // For example, 10 pieces sent on challans and 4 invoiced directly give InvQty
                    // 14, and a line with neither gives 0.
                    ObjInvoiceData.InvQty__IT_InvQty = Challanpcs + Invoicepcs;

                    ObjInvoiceData.Rate__IT_Rate = Convert.ToDouble(myReader["IT_Rate"].ToString());
                    ObjInvoiceData.SubTotal__IT_SubTotal = Convert.ToDouble(myReader["IT_SubTotal"].ToString());
                    ObjInvoiceData.Desc1__IT_Desc1 = myReader["IT_Desc1"].ToString();
                    ObjInvoiceData.Desc2__IT_Desc2 = myReader["IT_Desc2"].ToString();
                    ObjInvoiceData.Desc3__IT_Desc3 = myReader["IT_Desc3"].ToString();
                    ObjInvoiceData.Desc4__IT_Desc4 = myReader["IT_Desc4"].ToString();
                    ObjInvoiceData.Remark1__IT_Remark1 = myReader["IT_Remark1"].ToString();
                    ObjInvoiceData.Remark2__IT_Remark2 = myReader["IT_Remark2"].ToString();
                    ObjInvoiceData.Remark3__IT_Remark3 = myReader["IT_Remark3"].ToString();
                    ObjInvoiceData.Remark4__IT_Remark4 = myReader["IT_Remark4"].ToString();
                    ObjInvoiceData.Extra1__IT_Extra1 = myReader["IT_Extra1"].ToString();
                    ObjInvoiceData.Extra2__IT_Extra2 = myReader["IT_Extra2"].ToString();
                    ObjInvoiceData.Extra3__IT_Extra3 = myReader["IT_Extra3"].ToString();
                    ObjInvoiceData.StockRemarks__IT_StockRemarks = myReader["IT_StockRemarks"].ToString();
                    
                    // The reference id is stored as a double even though it is an id.
                    ObjInvoiceData.RefId__IT_refId = Convert.ToDouble(myReader["IT_RefId"].ToString());
                    ObjInvoiceData.RefType__IT_RefType = myReader["IT_RefType"].ToString();
                    ObjInvoiceData.Cleared__IT_Cleared = myReader["IT_CLeared"].ToString();
                    ObjInvoiceData.ManualClear__IT_ManualCLeared = myReader["IT_ManualCLeared"].ToString();

                    // The empty-string test is evaluated first, so a NULL flag (empty string) is
                    // skipped and Flag keeps its default; a non-numeric flag makes int.Parse
                    // throw.
                    if ((myReader["IT_Flag"].ToString() != "") && (myReader["IT_Flag"] != null))
                        ObjInvoiceData.Flag__IT_Flag = int.Parse(myReader["IT_Flag"].ToString());

                    // Rows are appended to the existing list, which this method never clears, so
                    // calling it twice with the same Order adds every line twice.
                    ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceData);
                }
                // The method returns nothing, so success and failure look the same to the caller
                // apart from the message box.
                myReader.Close();
            }
            catch (Exception ex)
            {
                // Same message layout as the header read; lines added before the failure stay in
                // InvoiceItemDetail.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                        " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                // The log is written after the user closes the message box, as in the header read.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (myReader != null && !myReader.IsClosed)
                    myReader.Close();
            }
        }
    }
}
