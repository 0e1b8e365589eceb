/*
 * Loads one order_master row by id for editing. It joins the account names for the customer, sales
 * account, supplier and both parties, plus the customer's city and tax numbers, and attaches piece
 * totals from the order, challan and invoice transaction tables. One SQL string is built and read
 * with a MySqlDataReader on the shared connection field cn, and each column is copied into an
 * Order. The reader is then closed, order.RefD is filled through referenceD.ReadAll, and the order
 * is returned. Any exception closes an open reader, shows and logs a message and yields null
 * instead of an order.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using IxveRix.Defination;
using System.Reflection;
using System.Windows.Forms;
using ABM6_reference;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region Read_SalesOrderForLornelio

        /// <summary>
        /// Returns a filled Order, or an Order with default field values (RefD still read) when the
        /// query finds no row, or null when anything throws. The inner joins mean a row comes back
        /// only if the customer, sales account, supplier and both party ids all exist in
        /// account_master and the customer has an account_detail row.
        /// </summary>
        public Order Read_SalesOrderForLornelioForUpdate(Int64 Id)
        {
            // Declared outside the try so the catch block can close a reader left open by a
            // failing conversion.
            MySqlDataReader dt = null;
            try
            {

                // Assigns the shared field cn from objCmp.ConnectForReader; the command below runs
                // on whatever connection that returns.
                cn = objCmp.ConnectForReader(3) ;
                Order order = new Order();
                String Sql = "";
                // The outer query wraps the joined header row as M, then left-joins four
                // single-row aggregate subqueries on the order id, so the header row still comes
                // back when those subqueries match nothing.
                Sql = "  select * from (select  IM.*, ";
                Sql += " AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, AM3.AM_AccName SuppName,AM4.AM_AccName  ";
                Sql += " PartyNameCustomer,AM5.AM_AccName PartyNameSupplier, AD.AD_City City ,  AD.AD_CSTNo  CSTNO,  AD.AD_TinNo TINNO  ";
                Sql += " from order_master IM    ,account_master AM , account_master AM2, account_master AM3,account_master ";
                Sql += " AM4 , account_master AM5 ,account_detail AD where  IM.IM_CustId = AD.AD_AccId and  IM.IM_CustId = AM.AM_AccId ";
                Sql += " and  IM.IM_SalesAccId = AM2.AM_AccId And  IM.IM_SuppId = AM3.AM_AccId and  IM.IM_CPartyId = AM4.AM_AccId ";
                // Id is concatenated as text here and in each subquery below, so all five parts
                // filter on the same order.
                Sql += " and  IM.IM_SPartyId = AM5.AM_AccId  and  IM.IM_Id = " + Id ;
                Sql += ") M left join   ";
                // A sum with no GROUP BY always gives exactly one row; when the order has no
                // transaction lines, the sum and its key are NULL, the ON condition fails, and
                // TotalQty reads back as DBNull.
                Sql += " (select  sum(IT_PCs) TotalQty,it_id OMITID from order_transaction  where IT_Id = " + Id + ") OM ON   OM.OMITID = M.IM_ID left join   ";
                // Counts order lines whose IT_ManualCleared is 'T'; the key column behaves the
                // same way, so a zero count can arrive as DBNull rather than 0.
                Sql += " (select count(*) ManualClearedCnt ,IT_id from order_transaction where IT_ManualCleared = 'T' and IT_Id = " + Id + ") tb on tb.It_Id = M.Im_Id lEFT join   " ;
                // Only challan lines with It_Flag = 0 are summed into ChallanPcs.
                Sql += " (Select sum(It_Pcs) ChallanPcs,It_OrderId BOrderID from challan_transaction where It_OrderId = " + Id + " and It_Flag =0 )B on B.BOrderID = M.Im_id Left Join   ";
                // Only invoice lines with It_Challanid = 0 are summed, which keeps these pieces
                // apart from the challan pieces when the two are added into InvQty.
                Sql += " (Select sum(It_Pcs) InvoicePcs,It_OrderId COrderID from invoice_transaction where It_OrderId = " + Id + " and It_Challanid = 0)C on C.COrderID = M.Im_id   ";
                

                MySqlCommand cmd = new MySqlCommand(Sql, cn);
                dt = cmd.ExecuteReader();

                // Every row is copied onto the same Order, so if the joins yield several rows (for
                // example several account_detail rows for the customer) the last row read wins.
                while (dt.Read())
                {

                    // Reset for each row so one row's quantity totals never carry into the next.
                    double orderqty = 0 ;
                    double invoiceqty = 0;
                    Double TotalQty = 0 ;
                    
                    // Values go through ToString before conversion, and a DBNull becomes an empty
                    // string. Convert.ToInt64 of "" throws FormatException, which lands in the
                    // catch and makes the method return null, so the unguarded numeric columns
                    // must hold values.
                    order.Id__IM_Id = System.Convert.ToInt64(dt["IM_Id"].ToString());
                    order.MacId__IM_MacId = System.Convert.ToInt32(dt["IM_MacId"].ToString());
                    order.RecordId__IM_RecId = System.Convert.ToInt32(dt["IM_RecId"].ToString());
                    order.UserId__IM_UserId = System.Convert.ToInt32(dt["IM_UserId"].ToString());
                    order.Type__IM_Type = dt["IM_Type"].ToString();
                    order.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    order.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    order.InvNo__IM_InvNo = System.Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // A guarded date keeps the Order's default when the column is NULL; the text
                    // round trip parses using the current culture.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        order.Date__IM_Date = System.Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    order.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        order.EntryDate__IM_EntryDate = System.Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    order.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "")
                    {
                        order.OrderDate__IM_OrderDate = System.Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                    }
                    order.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        order.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    order.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        order.LRDate__IM_LRDate = System.Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    order.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    order.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    order.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    order.NoOFBale__IM_NoOfBale = System.Convert.ToInt32(dt["IM_NoOfBale"].ToString());
                    order.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    order.PartyId__IM_CPartyId = System.Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    order.SalesAccName = dt["SalesAccName"].ToString();
                    order.CustomerId__IM_CustId = System.Convert.ToInt32(dt["IM_CustId"].ToString());
                    order.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    order.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    order.SuppId__IM_SuppId = System.Convert.ToInt32(dt["IM_SuppId"].ToString());
                    order.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    order.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    order.AgentId__IM_AgentId = System.Convert.ToInt32(dt["IM_AgentId"].ToString());
                    // City comes from account_detail; an empty value leaves order.City unchanged.
                    if (dt["City"] != null && dt["City"].ToString() != "")
                    {
                        order.City = dt["City"].ToString();
                    }
                    order.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    order.HasteId__IM_HasteId = System.Convert.ToInt32(dt["IM_HasteId"].ToString());
                    order.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    order.From__IM_From = dt["IM_From"].ToString();
                    order.To__IM_To = dt["IM_To"].ToString();
                    order.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    order.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    order.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    order.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    order.Insurance__IM_Insurance =  dt["IM_Insurance"].ToString();
                    order.Rno__IM_RNo =  dt["IM_Rno"].ToString();
                    order.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    order.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    order.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    // Note1 and Note2 are filled from the customer's CSTNO and TINNO columns in
                    // account_detail rather than from order_master, and they keep their defaults
                    // when those are empty; Note3 comes from order_master.
                    if (dt["CSTNO"] != null && dt["CSTNO"].ToString() != "")
                    {
                        order.Note1__IM_Note1 = dt["CSTNO"].ToString();
                    }
                    if (dt["TINNO"] != null && dt["TINNO"].ToString() != "")
                    {
                        order.Note2__IM_Note2 = dt["TINNO"].ToString();
                    }
                    order.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    // In the five charge and five tax blocks that follow, amount and total columns
                    // are parsed to double while the matching Desc and Perc columns are kept as
                    // raw strings.
                    order.TotalAmt01__IM_TotalAmt01 =  System.Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    order.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    order.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    order.Charges01Amt__IM_Charges01Amt =  System.Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    order.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    order.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    order.Charges02Amt__IM_Charges02Amt =  System.Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    order.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    order.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    order.Charges03Amt__IM_Charges03Amt =  System.Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    order.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    order.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    order.Charges04Amt__IM_Charges04Amt =  System.Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    order.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    order.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    order.Charges05Amt__IM_Charges05Amt =  System.Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    order.TotalAmt02__IM_TotalAmt02 =  System.Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    order.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    order.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    order.Tax01Amt__IM_Tax01Amt =  System.Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    order.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    order.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    order.Tax02Amt__IM_Tax02Amt =  System.Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    order.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    order.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    order.Tax03Amt__IM_Tax03Amt =  System.Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    order.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    order.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    order.Tax04Amt__IM_Tax04Amt =  System.Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    order.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    order.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    order.Tax05Amt__IM_Tax05Amt =  System.Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    order.TotalAmt03__IM_TotalAmt03 =  System.Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    order.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    order.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    order.Charges06Amt__IM_Charges06Amt =  System.Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    order.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    order.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    order.Charges07Amt__IM_Charges07Amt =  System.Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    order.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    order.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    order.Charges08Amt__IM_Charges08Amt =  System.Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    order.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    order.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    order.Charges09Amt__IM_Charges09Amt =  System.Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    order.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    order.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    order.Charges10Amt__IM_Charges10Amt =  System.Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    order.TotalAmt04__IM_TotalAmt04 =  System.Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    order.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    order.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    order.Tax06Amt__IM_Tax06Amt =  System.Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    order.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    order.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    order.Tax07Amt__IM_Tax07Amt =  System.Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    order.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    order.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    order.Tax08Amt__IM_Tax08Amt =  System.Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    order.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    order.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    order.Tax09Amt__IM_Tax09Amt =  System.Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    order.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    order.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    order.Tax10Amt__IM_Tax10Amt =  System.Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    order.TotalAmt05__IM_TotalAmt05 =  System.Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    order.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    order.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    order.Charges11Amt__IM_Charges11Amt =  System.Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    order.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    order.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    order.Charges12Amt__IM_Charges12Amt =  System.Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    order.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    order.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    order.Charges13Amt__IM_Charges13Amt =  System.Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    order.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    order.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    order.Charges14Amt__IM_Charges14Amt =  System.Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    order.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    order.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    order.Charges15Amt__IM_Charges15Amt =  System.Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    order.TotalAmt06__IM_TotalAmt06 =  System.Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    order.RoundOff__IM_RndOff = System.Convert.ToDouble(dt["IM_RndOff"].ToString());
                    order.BillAmt__IM_BillAmt =  System.Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    order.PartyNameCustomer = dt["PartyNameCustomer"].ToString();
                    order.CustName = dt["CustName"].ToString();
                    order.SupplierName = dt["SuppName"].ToString();
                    order.PartyNameSupplier = dt["PartyNameSupplier"].ToString();
                    // Each of the four aggregate columns may be DBNull when its subquery matched
                    // nothing, so each is guarded and its local falls back to 0.
                    if (dt["TotalQty"] != null && dt["TotalQty"].ToString() != "")
                    {
                        TotalQty = System.Convert.ToDouble(dt["TotalQty"].ToString());
                    }
                    if (dt["ManualClearedCnt"] != null && dt["ManualClearedCnt"].ToString() != "")
                    {
                        // ManualCleared keeps its default when no lines are flagged, since the
                        // count then arrives as DBNull.
                        order.ManualCleared = int.Parse(dt["ManualClearedCnt"].ToString());
                    }
                    if (dt["ChallanPcs"] != null && dt["ChallanPcs"].ToString() != "")
                    {
                        orderqty = System.Convert.ToDouble(dt["ChallanPcs"].ToString());
                    }
                    if (dt["InvoicePcs"] != null && dt["InvoicePcs"].ToString() != "")
                    {
                        invoiceqty = System.Convert.ToDouble(dt["InvoicePcs"].ToString());
                    }
                    // For example, order lines summing to 60 pieces give TotalQuntityBill 60.
                    order.TotalQuntityBill = TotalQty;
                    // Adds challan pieces to invoice pieces not tied to a challan: 40 on challans
                    // plus 10 on direct invoices gives InvQty 50.
                    order.InvQty = orderqty + invoiceqty ; 
                    order.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    order.VoucherId__IM_VoucherId = System.Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    order.PymtDays__IM_PymtDays = System.Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    order.NetPymtDays__IM_NetPymtDays = System.Convert.ToInt32(dt["IM_NetPymtDays"].ToString());
                    order.DiscPer__IM_DiscPer =  System.Convert.ToDouble(dt["IM_DiscPer"].ToString());
                    order.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    order.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    order.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    order.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                }

                // Closed before the reference lookup so the reader is not left open while further
                // queries run.
                dt.Close();

                // Built from the same objCmp and oGlobal, then ReadAll is called with this order's
                // id and "OA"; this runs even when no header row was found.
                referenceD objReference = new referenceD(objCmp, oGlobal);
                order.RefD = objReference.ReadAll(Int64.Parse(Id.ToString()), "OA");

                // If no row was read, this is the default-valued Order with only RefD filled.
                return order;
            }
            catch (Exception ex)
            {
                // The reader is null when the failure came before ExecuteReader, and already
                // closed when it came from the reference lookup, so both cases are checked.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                // The message looks like "Err ~ OrderDL ~  Read_SalesOrderForLornelioForUpdate()  :
                // <message> Source : <source>" and uses the runtime class name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box blocks the calling thread until it is dismissed, and only then
                // is the message logged.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must check for null, because every failure above, including one bad
                // column conversion, ends here.
                return null;
            }
        }
        #endregion


    }
}
