/*
 * Loads one sales order from order_master and its linked account rows into an Order object, and
 * clears this machine's rows from two report tables. Read_SalesOrder fills the header from one
 * joined query, calls GetTotalQty and ReadInvoiceOrderQty for the quantities, then hands the
 * object to Read_Transaction_Data_Invoice and a referenceD reader. Each method gets its connection
 * from objCmp.ConnectForReader and stores it in the shared cn field, so each call replaces
 * whatever connection an earlier call left there. Every method catches its own exceptions, shows
 * them in a message box, writes them to oGlobal.objLog and does not rethrow.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using IxveRix.Defination;
using System.Reflection;
using ABM6_Quote.Defination;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region << Data Function >>

        /// <summary>
        /// Returns the order whose IM_Id equals Id, or null if any step throws. If the joined query
        /// matches no row, it still returns a default-constructed Order, with only the transaction
        /// and reference data read by the later calls, so callers cannot rely on null alone to
        /// detect a missing order.
        /// </summary>
        public Order Read_SalesOrder(Int64 Id)
        {
            try
            {
                // The argument 3 selects the connection used for this read. The result goes into
                // the shared cn field, which GetTotalQty later overwrites while this reader is
                // still open.
                cn = objCmp.ConnectForReader(3);
                Order objIM = new Order();
                String strCmd = "";
                // The five account_master aliases each resolve one account id on the order to a
                // name: customer, sales account, supplier, customer party and supplier party. The
                // aliases CustName, SalesAccName, SuppName, PartyNameCustomer and
                // PartyNameSupplier are the column names the loop reads back.
                strCmd = "select  IM.*,  AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, AM3.AM_AccName SuppName,AM4.AM_AccName PartyNameCustomer,AM5.AM_AccName PartyNameSupplier, AD.AD_City City  ";
                // The tables are joined with comma syntax and matched in the WHERE clause, so
                // these are inner joins. If any of the six referenced ids has no matching account
                // row, or the customer has no account_detail row, the query returns nothing.
                strCmd = strCmd + " from order_master IM    ,account_master AM , account_master AM2, account_master AM3,account_master AM4 , account_master AM5 ,account_detail AD ";
                // The customer id is matched against account_detail as well as account_master. If
                // that customer has several account_detail rows, the order comes back once per
                // row.
                strCmd = strCmd + " where  IM.IM_CustId = AD.AD_AccId" +
                " and  IM.IM_CustId = AM.AM_AccId and  IM.IM_SalesAccId = AM2.AM_AccId And  IM.IM_SuppId = AM3.AM_AccId" +
                " and  IM.IM_CPartyId = AM4.AM_AccId and  IM.IM_SPartyId = AM5.AM_AccId ";
                // Id is bound as a parameter rather than concatenated into the SQL text.
                strCmd = strCmd + " and IM.IM_Id = @Id";
                MySqlCommand cm = new MySqlCommand(strCmd, cn);
                cm.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = cm.ExecuteReader();

                // Each pass overwrites every property on the same objIM. With duplicate rows the
                // last row read wins, and with no rows the properties keep their constructor
                // defaults.
                while (dr.Read())
                {
                    // Numeric columns are converted through their text form. A NULL column is
                    // DBNull, whose text is empty, so Convert throws a FormatException and the
                    // whole method returns null. Every numeric column read this way must therefore
                    // be non-NULL.
                    objIM.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objIM.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    objIM.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    objIM.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    objIM.Type__IM_Type = dr["IM_Type"].ToString();
                    objIM.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objIM.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objIM.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // NULL comes back as DBNull, whose text is empty, so the empty-string test
                    // skips it. The date property then keeps its default instead of throwing the
                    // way the numeric conversions do.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        objIM.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    objIM.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        objIM.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    objIM.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        objIM.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    objIM.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        objIM.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    objIM.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        objIM.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    objIM.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objIM.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    objIM.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    objIM.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    objIM.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    // The customer-side party id is stored in PartyId, and the supplier-side party
                    // id in SuppPartyId below. The matching names are read near the end of the
                    // loop from the PartyNameCustomer and PartyNameSupplier aliases.
                    objIM.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    objIM.SalesAccName = dr["SalesAccName"].ToString();
                    objIM.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    objIM.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    objIM.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    objIM.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    objIM.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    objIM.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    objIM.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    objIM.City = dr["City"].ToString();
                    objIM.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    objIM.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    objIM.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    objIM.From__IM_From = dr["IM_From"].ToString();
                    objIM.To__IM_To = dr["IM_To"].ToString();
                    objIM.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    objIM.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    objIM.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    objIM.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    objIM.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    objIM.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    objIM.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    objIM.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    objIM.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    objIM.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    objIM.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    objIM.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The amount columns are read in the order they are stored: TotalAmt01,
                    // charges 01-05, TotalAmt02, taxes 01-05, TotalAmt03, charges 06-10,
                    // TotalAmt04, taxes 06-10, TotalAmt05, charges 11-15, TotalAmt06, then
                    // round-off and bill amount. The totals are copied as stored, never recomputed
                    // here.
                    objIM.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());

                    objIM.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    objIM.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    objIM.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    objIM.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    objIM.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    objIM.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    objIM.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    objIM.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    objIM.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    objIM.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    objIM.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    objIM.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    objIM.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    objIM.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    objIM.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    objIM.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());

                    objIM.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    objIM.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    objIM.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    objIM.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    objIM.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    objIM.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    objIM.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    objIM.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    objIM.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    objIM.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    objIM.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    objIM.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    objIM.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    objIM.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    objIM.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    objIM.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());

                    objIM.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    objIM.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    objIM.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    objIM.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    objIM.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    objIM.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    objIM.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    objIM.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    objIM.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    objIM.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    objIM.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    objIM.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    objIM.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    objIM.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    objIM.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    objIM.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());

                    objIM.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    objIM.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    objIM.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    objIM.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    objIM.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    objIM.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    objIM.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    objIM.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    objIM.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    objIM.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    objIM.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    objIM.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    objIM.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    objIM.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    objIM.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    objIM.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());

                    objIM.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    objIM.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    objIM.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    objIM.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    objIM.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    objIM.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    objIM.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    objIM.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    objIM.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    objIM.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    objIM.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    objIM.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    objIM.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    objIM.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    objIM.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    objIM.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // Round-off and bill amount are taken straight from the row. Nothing here
                    // checks them against the six totals read above.
                    objIM.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    objIM.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    objIM.PartyNameCustomer = dr["PartyNameCustomer"].ToString();
                    objIM.CustName = dr["CustName"].ToString();
                    objIM.SupplierName = dr["SuppName"].ToString();
                    objIM.PartyNameSupplier = dr["PartyNameSupplier"].ToString();
                    // Both quantity lookups run their own queries while dr is still open and
                    // positioned on this row. GetTotalQty also replaces the shared cn with the
                    // connection it gets from ConnectForReader(1).
                    objIM.TotalQuntityBill = GetTotalQty(Id);
                    // Uses the IM_Id just read from the row, which equals the Id argument because
                    // the query filters on it.
                    objIM.InvQty = ReadInvoiceOrderQty(objIM.Id__IM_Id);
                    objIM.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    // The voucher id is read as Int64, matching the width of IM_Id, while the
                    // other account and party ids are read as Int32.
                    objIM.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    objIM.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    objIM.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    objIM.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    objIM.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    objIM.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    objIM.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    objIM.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                }
                // The reader is closed before the follow-up loaders run. Without this, their
                // queries could meet a reader still open on the connection.
                dr.Close();
                // objIM is passed by ref, so this call can fill the existing object or replace it.
                // The object returned is whatever it leaves behind.
                Read_Transaction_Data_Invoice(ref objIM, Id);

                // The reference reader is given the same company object and globals, so it works
                // against the same connection source.
                ABM6_reference.referenceD rd = new ABM6_reference.referenceD(objCmp, oGlobal);
                // long.Parse(Id.ToString()) yields the same value as Id, for example 1024 becomes
                // "1024" and then 1024. "OA" is the category key passed to ReadAll.
                objIM.RefD = rd.ReadAll(long.Parse(Id.ToString()), "OA");

                return objIM;
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <runtime class name> ~ <method name>() :
                // <message> Source : <source>". GetType() reports the runtime type, so a subclass
                // name would appear here.
                LogMessage =  "Err ~ "+ this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : "+ ex.Source + "";
                // The message box blocks until the user dismisses it, so the log write below
                // happens only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must check for null. A failed conversion on any single column discards
                // the whole order.
                return null;
            }
        }

        /// <summary>
        /// Returns the sum of IT_PCs over the order_transaction rows for the given order id. It
        /// returns 0 both when there are no lines and when the query fails.
        /// </summary>
        public Double GetTotalQty(long id)
        {
            try
            {

                // Overwrites the shared cn field. When called from Read_SalesOrder, this happens
                // while that method's reader is still open.
                cn = objCmp.ConnectForReader(1);

                // SUM with no matching rows still returns one row whose TotalQty is NULL, which is
                // why the DBNull check below is needed. For example, lines with IT_PCs of 10 and
                // 5.5 give 15.5.
                string strCmd = "select  sum(IT_PCs) TotalQty from order_transaction  where IT_Id = @Id";
                MySqlCommand cm = new MySqlCommand(strCmd, cn);
                cm.Parameters.AddWithValue("@Id", id);
                MySqlDataReader dr = cm.ExecuteReader();
                double TotalQty = 0;
                // HasRows is normally true because the aggregate always yields a row. The DBNull
                // test is what leaves TotalQty at 0 for an order with no lines.
                if (dr.HasRows)
                {
                    dr.Read();
                    if (dr["TotalQty"] != DBNull.Value)
                    {
                        TotalQty = Convert.ToDouble(dr["TotalQty"].ToString());
                    }
                }
                dr.Close();
                return TotalQty;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning 0 on failure makes an error look the same to the caller as an order
                // with no lines. The message box and log are the only signs of the failure.
                return 0;
            }
        }
        /// <summary>
        /// Removes this machine's rows from rpt_invoice. It returns 1 when the delete runs and 0
        /// when it throws.
        /// </summary>
        public Int32 Delete_rpt_invoice(Int64 Id)
        {
            try
            {

                // Uses the connection from ConnectForReader(0) for a write statement, and stores
                // it in the shared cn.
                cn = objCmp.ConnectForReader(0);
                int mac = oGlobal.MacId;
                // Rows are matched on the machine id from oGlobal.MacId. Every rpt_invoice row
                // written by this machine is removed, whichever order it belongs to.
                string strCmd = "delete from rpt_invoice where IM_MacId=@MacId";
                MySqlCommand cm = new MySqlCommand(strCmd, cn);
                cm.Parameters.AddWithValue("@MacId", mac);
                cm.ExecuteNonQuery();
                // Returns 1 even when no row was deleted. ExecuteNonQuery's affected-row count is
                // not inspected.
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Removes every rpt_vouchers row whose R_MacId is this machine's oGlobal.MacId.
        /// </summary>
        public void Delete_rpt_vouchers()
        {
            try
            {

                cn = objCmp.ConnectForReader(0);

                // The machine column here is R_MacId, whereas rpt_invoice uses IM_MacId.
                string strCmd = "delete from rpt_vouchers where R_MacId=@MacId";
                MySqlCommand cm = new MySqlCommand(strCmd, cn);
                cm.Parameters.AddWithValue("@MacId", oGlobal.MacId);
                cm.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                // With no return value, a failed delete is visible only through the message box
                // and the exception log. The caller continues as if the table were cleared.
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        


        #endregion
    }
}
