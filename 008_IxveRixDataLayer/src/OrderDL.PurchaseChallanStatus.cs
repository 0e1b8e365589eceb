/*
 * Reads purchase-challan data over MySQL for the order screens and reports. One method turns the
 * challan lines of a single order into report rows. It merges each summed challan line with the
 * order header and the customer name, then numbers the rows. The other method lists a customer's
 * open orders with their ordered, challaned and directly invoiced quantities. Both open a reader
 * on the shared cn field through objCmp, build the SQL by concatenation and read each row into a
 * new object. On an exception they show the message, write it to the exception log and return 0 or
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxveRix.Defination;
using LorraTor;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// For Model RPTInvoice
        /// </summary>
        public int InsertDataInTo_RPTInvoiceForPurchasechallanStatusLornelio(long Id, ref List<ABM6_Quote.Defination.rpt_invoice> LstRptInv,string flag,char withadd)
        {
            // Returns 1 once every row has been added and numbered, or 0 if any step throws. Rows
            // are appended to the caller's list rather than replacing it, so entries already in
            // LstRptInv stay and are renumbered at the end. If an exception stops the loop
            // part-way, the rows already added remain in the list with their read Charges01Amt
            // values.
            try
            {
                // Opens the connection into the shared cn field, which the command below runs on.
                cn = objCmp.ConnectForReader(0);

                string query = "";
                query = " select * from ((select sum(it_pcs) InvQty,It_Srno,It_OrderId ,IT_ItemId,IT_FLAG CTFLAG from purchasechallan_transaction where IT_OrderId = " + Id + " AND IT_FLAG != 0 " +
                        " GROUP BY IT_SRNO, IT_flag order by IT_flag)CT left join  " +
                        " (select   OM.*,  AM.AM_ACCName CustName from order_master OM  ,account_master AM " +
                        "  WHERE   OM.IM_CustId = AM.AM_ACCID AND   OM.IM_ID = " + Id + " )OM1 on CT.IT_ORDERID = OM1.IM_ID LEFT JOIN " +
                        " (select IM_ItemName ItemName,IM_ItemId from items )I on CT.IT_ItemId = I.IM_ItemId)";

                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(query, cn);
                // Every column below is read by name, so renaming or aliasing a column in the
                // query must be matched here.
                MySql.Data.MySqlClient.MySqlDataReader dr = cmd.ExecuteReader();
                // Each row becomes one rpt_invoice. Numeric header columns are converted from
                // their text, so an SQL NULL there (text "") throws a FormatException and ends the
                // whole call in the catch with 0.
                while (dr.Read())
                {
                    ABM6_Quote.Defination.rpt_invoice dt = new ABM6_Quote.Defination.rpt_invoice();
                    dt.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // MacId is taken from the running application's global object, not from the
                    // stored row.
                    dt.MacId__IM_MacId = oGlobal.MacId;
                    dt.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    dt.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    dt.Type__IM_Type = dr["IM_Type"].ToString();
                    dt.Prefix = dr["IM_Prefix"].ToString();
                    dt.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());

                    // An SQL NULL arrives as DBNull, never as C# null, and its text is empty. It
                    // is the empty-string test that skips the conversion and leaves the date at
                    // its default.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "") { dt.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString()); }
                    dt.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "") { dt.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString()); }
                    dt.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "") { dt.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString()); }
                    dt.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "") { dt.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString()); }

                    dt.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "") { dt.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString()); }

                    dt.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    dt.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    dt.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    dt.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    dt.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    // IT_OrderId comes from CT, the left side of every join, and the WHERE clause
                    // holds it equal to Id.
                    dt.OrderId__IT_OrderId = long.Parse(dr["IT_OrderId"].ToString());
                    dt.SrNo__IT_SrNo = int.Parse(dr["it_srno"].ToString());
                    if (dr["CTFLAG"] != null && dr["CTFLAG"].ToString() != "") { dt.Flag__IT_Flag = int.Parse(dr["CTFLAG"].ToString()); }

                    // Pcs is fixed at 0 and the summed challan quantity goes into MRP, so for any
                    // positive quantity Mtrs becomes its negative. InvQty 12 gives Pcs 0, MRP 12
                    // and Mtrs -12. A zero quantity leaves Mtrs unset because 0 < 0 is false.
                    dt.Pcs__IT_Pcs = 0;
                    if (dr["INVQTY"] != null && dr["INVQTY"].ToString() != "") { dt.MRP__IT_MRP = Convert.ToDouble(dr["INVQTY"].ToString()); }
                    if (dt.Pcs__IT_Pcs < dt.MRP__IT_MRP)
                    {
                        dt.Mtrs__IT_Mtrs = dt.Pcs__IT_Pcs - dt.MRP__IT_MRP;
                    }
                    dt.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());                    
                    // Itemname is NULL when the items join finds no match, which gives an empty
                    // string here rather than an error.
                    dt.ItemName__IT_ItemName = dr["Itemname"].ToString();

                    dt.CustomerAddress1__IM_CustAdd1 = dr["IM_CustAdd"].ToString();

                    dt.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    dt.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    dt.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    dt.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    dt.From__IM_From = dr["IM_From"].ToString();
                    dt.To__IM_To = dr["IM_To"].ToString();
                    dt.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    dt.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    dt.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    dt.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    dt.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    dt.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    dt.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    dt.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    dt.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    dt.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    dt.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    dt.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    dt.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    dt.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    dt.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    dt.Charges01Amt__IM_Charges01Amt =Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    dt.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    dt.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    dt.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    dt.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    dt.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    dt.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    dt.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    dt.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    dt.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    dt.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    dt.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    dt.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    dt.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    dt.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    dt.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    dt.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    dt.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    dt.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    dt.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    dt.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    dt.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    dt.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    dt.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    dt.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    dt.Tax04Amt__IM_Tax04Amt =Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    dt.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    dt.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    dt.Tax05Amt__IM_Tax05Amt =Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    dt.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    dt.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    dt.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    dt.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    dt.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    dt.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    dt.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    dt.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    dt.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    dt.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    dt.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    dt.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    dt.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    dt.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    dt.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    dt.Charges10Amt__IM_Charges10Amt =Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    dt.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    dt.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    dt.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    dt.Tax06Amt__IM_Tax06Amt =Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    dt.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    dt.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    dt.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    dt.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    dt.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    dt.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    dt.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    dt.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    dt.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    dt.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    dt.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    dt.Tax10Amt__IM_Tax10Amt =Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    dt.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    dt.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    dt.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    dt.Charges11Amt__IM_Charges11Amt =Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    dt.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    dt.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    dt.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    dt.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    dt.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    dt.Charges13Amt__IM_Charges13Amt =Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    dt.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    dt.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    dt.Charges14Amt__IM_Charges14Amt =Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    dt.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    dt.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    dt.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    dt.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    dt.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    dt.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // CustName is the account name from account_master joined on IM_CustId, not a
                    // column of order_master.
                    dt.CustomerName__IM_CustName = dr["CustName"].ToString();
                    dt.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    dt.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    dt.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    dt.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dr["IM_NetPymtDays"].ToString());
                    dt.DiscPer__IM_DiscPer = Convert.ToDouble(dr["IM_DiscPer"].ToString());
                    dt.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    dt.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    dt.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    // Cleared and Visible carry the caller's flag and withadd arguments into every
                    // row unchanged, not values read from the row.
                    dt.Cleared__IM_Cleared = flag;
                    dt.Visible__IM_Visible = withadd;

                    LstRptInv.Add(dt);
                }
                dr.Close();
                
                // Overwrites Charges01Amt with each entry's 1-based position across the whole
                // list, giving a running serial. With 2 rows already in the list and 3 new ones,
                // the entries get 1 to 5. Whatever Charges01Amt value was read from the order
                // header is lost.
                for (int i = 0; i <= LstRptInv.Count - 1; i++)
                {
                    LstRptInv[i].Charges01Amt__IM_Charges01Amt = i+1;
                }
                return 1;
            }
            catch (Exception ex)
            {
                // The message names the class and the method. It is shown in a message box, which
                // waits for the user, and then written to the exception log. The 0 return is the
                // only failure signal the caller gets.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Lists orders that a purchase challan can be raised against for one customer. Each order
        /// carries its ordered quantity in OrderTrn.Pcs, its line count in OrderTrn.SrNo and the
        /// quantity already covered in OrderTrn.InvQty. EditOrderId adds one extra order to the
        /// list, and EditId leaves one challan's quantity out of the covered total; zero or less
        /// turns either off. Returns an empty list when nothing matches and null after an
        /// exception.
        /// </summary>
        public List<IxveRix.Defination.Order> ReadPurchaseOrderNo_MILEVIA(long CustId, long EditOrderId, long EditId, string Type)
        {
            try
            {
                List<IxveRix.Defination.Order> lstOrder = new List<IxveRix.Defination.Order>();
                cn = objCmp.ConnectForReader(0);      
                string query = "";
                query = "SELECT * FROM ";
                // The customer, cleared and prefix tests are joined by AND. Type is bound as a
                // parameter, while CustId is a long and enters the text only as digits.
                query += "(select   OM.* from order_master OM  where   OM.IM_CustId = " + CustId + "  and   OM.IM_Cleared != 'T' and OM.IM_Prefix = @Type ";
                // AND binds tighter than OR, so this clause brings in order EditOrderId regardless
                // of customer, cleared state or prefix. For example, CustId 5 with EditOrderId 40
                // returns customer 5's uncleared orders of that prefix plus order 40, even if
                // order 40 is marked 'T'.
                if (EditOrderId > 0)
                {
                    query += " or   OM.IM_Id = " + EditOrderId + " ";
                }
                query += ")OM1 LEFT JOIN ";
                // OT1 totals pieces and counts lines per IT_Id of order_transaction and is joined
                // on IT_ID = IM_ID, so an order with no lines gets NULL Qty and items.
                query += "(select sum(It_Pcs) Qty ,Count(*) items,IT_Id ,IT_OrderId from order_transaction group by IT_Id) OT1 ON OT1.IT_ID = OM1.IM_ID LEFT JOIN  ";
                query += " (select sum(It_Pcs) InvQty, IT_OrderId,IT_ID from purchasechallan_transaction  ";
                // Leaving out challan EditId means InvQty below covers only the other challans of
                // the order, not the one whose id is passed.
                if (EditId > 0)
                {
                    query += " where IT_Id != " + EditId + " ";
                }
                // CT1 joins to OT1.IT_Id rather than OM1.IM_ID. Both hold the same value when OT1
                // matched, but an order without transaction lines therefore also gets NULL challan
                // totals.
                query += " group by IT_OrderId) CT1  ON  OT1.IT_Id = CT1.it_OrderId  ";
                // IT1 keeps only purchase_transaction lines with flag 0 and IT_CHALLANID 0. Lines
                // tied to a challan are excluded, so only quantity invoiced directly adds to the
                // challan total.
                query += "  LEFT JOIN (SELECT SUM(IT_PCS) InvoiceQty , IT_OrderId,IT_ID from purchase_transaction " +
                        " where It_Flag = 0 AND IT_CHALLANID = 0 group by IT_OrderId)IT1 ON OT1.IT_ID = IT1.IT_OrderId  ";
                query += "  order by OM1.im_id ";

                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(query, cn);
                // A null Type is sent as an empty string instead of NULL, since a prefix compared
                // with NULL would match no row.
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                MySql.Data.MySqlClient.MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // qty and invQty restart at 0 for each row, so a NULL total counts as zero
                    // instead of carrying over from the previous order.
                    double qty = 0, invQty = 0;
                    IxveRix.Defination.Order dt = new IxveRix.Defination.Order();
                    dt.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    dt.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    dt.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    dt.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "") { dt.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString()); }
                    dt.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    
                    // Qty is NULL for an order without lines, and then Pcs keeps its default.
                    if (dr["Qty"].ToString() != "" && dr["Qty"].ToString() != "") { dt.OrderTrn.Pcs__IT_Pcs = Convert.ToDouble(dr["Qty"].ToString()); }
                    // The line count is stored in SrNo. When the order has no transaction lines,
                    // items is NULL and SrNo keeps its default.
                    if (dr["items"].ToString() != "") { dt.OrderTrn.SrNo__IT_SrNo = int.Parse(dr["items"].ToString()); }
                    if (dr["InvQty"] != null && dr["InvQty"].ToString() != "") { qty = Convert.ToDouble(dr["InvQty"].ToString()); }
                    if (dr["InvoiceQty"] != null && dr["InvoiceQty"].ToString() != "") { invQty = Convert.ToDouble(dr["InvoiceQty"].ToString()); }
                    // Covered quantity is challaned plus directly invoiced. InvQty 40 from other
                    // challans and InvoiceQty 10 give 50; if both are NULL, it is 0.
                    dt.OrderTrn.InvQty__IT_InvQty = qty + invQty;
                    lstOrder.Add(dt);
                }
                dr.Close();
                return lstOrder;
            }
            catch (Exception ex)
            {
                // Same error path as the report method, but null is returned here, so callers must
                // test for null before using the list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}
