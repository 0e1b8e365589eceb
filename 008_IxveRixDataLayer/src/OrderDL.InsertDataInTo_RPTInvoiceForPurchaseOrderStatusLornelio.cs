/*
 * Builds the rows of a purchase order status report for one order and saves them to the report
 * invoice table. A single MySQL query takes the order's lines, adds up for each serial number how
 * much was ordered, how much was invoiced without a challan and how much arrived on challans, and
 * attaches the order header and customer name. Each row becomes an rpt_invoice object, and the
 * flag argument decides which rows are kept. The kept list then goes to
 * InsertDataInTo_RPTInvoiceForPurchasechallanStatusLornelio, which takes it by ref. After that
 * SaveIntoRptInvoice_ForOrderListLornelio stores it and its return value becomes the method's
 * result.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Quote.Defination;
using ABM6_Account.DataLayer;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region INSERT Rpt_Invoice FOR PURCHASE ORDER STATUS

        /// <summary>
        /// INSERT DATA FOR PURCHASE ORDER STATUS AGAINST ORDER ID
        /// </summary>
        public int InsertDataInTo_RPTInvoiceForPurchaseOrderStatusLornelio(long Id, String flag, char withadd)
        {
            // The reader is declared outside the try block so that the catch block can close it if
            // the failure happens after it was opened. Id is the order id and drives all four
            // subqueries. flag selects which rows are kept and is stored on each row. withadd is
            // copied onto each row unchanged.
            MySqlDataReader dt = null;
            try
            {
                // The connection goes into the shared field cn, which the command below uses. This
                // method does not close it.
                cn = objCmp.ConnectForReader(0);

                // Holds only the rows that pass the flag filter. The same list object, or whatever
                // the challan-status call leaves in the ref variable, is what gets saved.
                List<ABM6_Quote.Defination.rpt_invoice> objrptlist = new List<ABM6_Quote.Defination.rpt_invoice>();
                string strSql = "";
                // OT is the driving side of the query: one row per serial number and item of the
                // order, with ORDERQTY as the sum of ordered pieces. Every other subquery is left
                // joined, so an order line still appears when nothing has been received against
                // it, and its received columns then come back as DBNull.
                strSql = " select * from  (select sum(it_pcs)ORDERQTY,IT_ItemId ,IT_ID ,IT_SRNO,IT_manualcleared from order_transaction where it_id = @Id Group by It_SRNO, IT_ItemId)OT left join  ";
                // IT adds up pieces on purchase invoice lines for this order that have no challan
                // (IT_CHALLANID = 0) and IT_FLAG = 0. The challan quantities are counted
                // separately in CT so the two are not mixed.
                strSql += " (select sum(it_pcs)InvoiceQTY,IT_ItemId ,IT_ID ,IT_SRNO,it_Orderid from purchase_transaction where it_Orderid =  @Id  AND IT_CHALLANID" + "  = 0 AND IT_FLAG = 0 Group by ";
                // IT is matched to the order line by order id and serial number only, not by item
                // id.
                strSql += "  It_SRNO, IT_ItemId)IT ON OT.IT_ID = IT.IT_ORDERID AND OT.IT_SRNO = IT.IT_SRNO  left join ";
                strSql += "  (select IM_ItemName ITEMNAME,IM_ItemId from items )I on OT.IT_ItemId = I.IM_ItemId left join ";
                // CT adds up challan pieces per serial number for this order with IT_FLAG = 0. Its
                // flag is exposed as CTFLAG, which is DBNull when the line has no challan rows.
                strSql += "(select sum(it_pcs) InvQty ,It_Srno,It_OrderId ,IT_FLAG CTFLAG from purchasechallan_transaction where IT_OrderId = @Id AND IT_FLAG = 0 GROUP BY IT_SRNO)CT ";
                strSql += " on OT.IT_ID = CT.IT_OrderId and OT.IT_SRNO = CT.IT_SRNO left join  ";
                // OM1 is the order header joined to account_master for the customer name. It is
                // joined to every line, so the header fields repeat on each report row. If the
                // header or its account row is missing, those columns are DBNull.
                strSql += "(select   OM.*,  AM.AM_ACCName CustName from order_master OM  ,account_master AM   WHERE   OM.IM_CustId = AM.AM_ACCID AND   OM.IM_ID = @Id)OM1 on OT.IT_ID = OM1.IM_ID  ";
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                // A single parameter value fills every @Id placeholder in the statement, which
                // appears four times.
                cmd.Parameters.AddWithValue("@Id", Id);

               
                dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    // Reset for each row, so a line with no challan match or no invoice match
                    // counts as 0 for that part instead of carrying over the previous row's value.
                    double dVar = 0;
                    double dvar1 = 0;
                    ABM6_Quote.Defination.rpt_invoice obj = new ABM6_Quote.Defination.rpt_invoice();
                    obj.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    // The machine id comes from oGlobal, not from the query.
                    obj.MacId__IM_MacId = oGlobal.MacId;
                    obj.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    obj.Type__IM_Type = dt["IM_Type"].ToString();
                    obj.Prefix = dt["IM_Prefix"].ToString();
                    obj.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // The reader returns DBNull rather than null for an empty column, so the
                    // empty-string test is the check that actually skips it. The date property
                    // then keeps whatever value the new object started with.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        obj.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }

                    obj.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }

                    obj.OrderNo__IM_OrderNo = (dt["IM_OrderNo"].ToString());
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        obj.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }

                    obj.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "")
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                    }

                    obj.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }

                    obj.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    obj.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    
                    /// for IT TABLE Data
                    obj.SrNo__IT_SrNo = int.Parse(dt["IT_SRNo"].ToString());
                    // Only set when the line has challan rows. Otherwise the flag property keeps
                    // its initial value.
                    if (dt["CTFLAG"] != null && dt["CTFLAG"].ToString() != "")
                    {
                        obj.Flag__IT_Flag = int.Parse(dt["CTFLAG"].ToString());
                    }

                    // The ordered quantity is stored in the pieces property.
                    if (dt["ORDERQTY"] != null && dt["ORDERQTY"].ToString() != "")
                    {
                        obj.Pcs__IT_Pcs = Convert.ToDouble(dt["ORDERQTY"].ToString());
                    }
                    if (dt["INVQTY"] != null && dt["INVQTY"].ToString() != "")
                    {
                        // Reads the CT column aliased InvQty, the challan quantity.
                        dVar = Convert.ToDouble(dt["INVQTY"].ToString());
                    }
                    if (dt["InvoiceQTY"] != null && dt["InvoiceQTY"].ToString() != "")
                    {
                        // InvoiceQTY is the quantity invoiced without a challan, from IT.
                        dvar1 = Convert.ToDouble(dt["InvoiceQTY"].ToString());
                    }
                    // The MRP property is reused to hold the total received: challan quantity plus
                    // direct invoice quantity.
                    obj.MRP__IT_MRP =  dVar + dvar1;
                    // For an over-received line, Mtrs holds the excess as a negative number. For
                    // example, ordering 10 and receiving 8 + 4 = 12 gives Mtrs = 10 - 12 = -2.
                    // Otherwise Mtrs is left as the new object holds it.
                    if(obj.Pcs__IT_Pcs < obj.MRP__IT_MRP)
                    {
                        obj.Mtrs__IT_Mtrs = obj.Pcs__IT_Pcs - obj.MRP__IT_MRP;
                    }

                    obj.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                    obj.ItemName__IT_ItemName = dt["ITEMNAME"].ToString();

                    obj.CustomerAddress1__IM_CustAdd1 = dt["IM_CustAdd"].ToString();

                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    obj.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    obj.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    obj.From__IM_From = dt["IM_From"].ToString();
                    obj.To__IM_To = dt["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    obj.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    
                    obj.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    obj.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    obj.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    obj.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    obj.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    obj.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    obj.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    obj.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    obj.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    obj.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());

                    obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());

                    obj.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    obj.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    obj.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    obj.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    obj.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    obj.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());

                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    obj.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    obj.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    obj.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    obj.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    obj.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    obj.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    obj.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    obj.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    obj.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    obj.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());

                    obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());

                    obj.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    obj.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    obj.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    obj.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    obj.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());

                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());

                    obj.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    obj.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    obj.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    obj.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    obj.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    obj.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    obj.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    obj.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    obj.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    obj.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());

                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    obj.CustomerName__IM_CustName = dt["CustName"].ToString();
                    obj.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    obj.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dt["IM_NetPymtDays"].ToString());
                    obj.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    obj.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    obj.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    // Each kept row records the filter flag it was produced under, the line's
                    // manual-cleared value from order_transaction and the withadd argument.
                    obj.Cleared__IM_Cleared = flag.ToString();
                    obj.Desc1__IT_Desc1 = dt["IT_ManualCleared"].ToString();
                    obj.Visible__IM_Visible = withadd;
                    // "T" keeps lines that are fully or over-received. When over-received, Mtrs +
                    // MRP equals the ordered quantity exactly (-2 + 12 = 10), so the test passes.
                    // When Mtrs is still zero, the test passes only if the received total equals
                    // the ordered quantity.
                    if (flag == "T")
                    {
                        if (obj.Pcs__IT_Pcs <= obj.Mtrs__IT_Mtrs + obj.MRP__IT_MRP)
                        {
                            objrptlist.Add(obj);
                        }
                    }
                    else if (flag == "F")
                    {
                        // "F" keeps lines that are still short. For example, ordering 10 and
                        // receiving 4 + 3 = 7 leaves Mtrs unset; with Mtrs at zero, 10 > 7, so the
                        // row is kept.
                        if (obj.Pcs__IT_Pcs > obj.Mtrs__IT_Mtrs + obj.MRP__IT_MRP)
                        {
                            objrptlist.Add(obj);
                        }
                    }
                    else
                    {
                        // Any other flag value, including null, keeps every line unfiltered.
                        objrptlist.Add(obj);
                    }

                }
                // Closes the reader before the follow-up calls run, because a MySQL connection
                // allows only one open data reader at a time.
                dt.Close();
                // The list is passed by ref, so the challan-status step can add to it or replace
                // it before it is saved.
                InsertDataInTo_RPTInvoiceForPurchasechallanStatusLornelio(Id, ref objrptlist, flag, withadd);
                // The save routine's return value is passed back unchanged as this method's
                // result.
                int i = SaveIntoRptInvoice_ForOrderListLornelio(objrptlist);
              
                return i;
            }
            catch (Exception ex)
            {
                // The reader is still null if the connection or the query failed before
                // ExecuteReader returned, and it is already closed if the failure came after the
                // loop.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                // The message names the class, this method, the exception text and its source. It
                // is both shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any failure, including a single bad column in any row, discards every row built
                // so far and returns 0.
                return 0;
            }
        }

        #endregion
    }
}
