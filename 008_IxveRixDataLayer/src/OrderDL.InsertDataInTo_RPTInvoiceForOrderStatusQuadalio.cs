/*
 * Fills an order-status report for one order. A single query sums the ordered pieces per item,
 * joins each item's name, the pieces already on challans for the same order and item, and the
 * order header with its customer name, so each result row is one item carrying the whole header.
 * Each row becomes an rpt_invoice holding the ordered and invoiced totals, is filtered by flag,
 * and is collected in a list. The list then passes by reference to
 * InsertDataInTo_RPTInvoiceForchallanStatusQuadalio and then to
 * SaveIntoRptInvoice_ForOrderListLornelio, whose result is returned. The partial class's cn,
 * objCmp and oGlobal members are used throughout.
 */
using System;
using System.Windows.Forms; 
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Account;
using IxveRix.Defination;
using Weldano;
using MySql.Data.MySqlClient;
using System.Reflection;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Builds report rows for order Id, one per item on the order, and returns what
        /// SaveIntoRptInvoice_ForOrderListLornelio returns. flag "T" keeps lines whose invoiced
        /// quantity has reached the ordered quantity, "F" keeps lines still short, and any other
        /// value keeps every line. withadd is copied onto each row unchanged. Any exception is
        /// shown to the user, logged, and turned into a return of 0.
        /// </summary>
        public int InsertDataInTo_RPTInvoiceForOrderStatusQuadalio(long Id, string flag, char withadd)
        {
            // Declared outside the try so the catch block can still close the reader if a later
            // step throws.
            MySqlDataReader dt = null;
            try
            {
                // The connection is stored in the shared field cn, and the query below runs on it.
                cn = objCmp.ConnectForReader(0);
                // Holds only the rows that pass the flag filter; it is later handed on by
                // reference before saving.
                List<ABM6_Quote.Defination.rpt_invoice> rpt_inv_list = new List<ABM6_Quote.Defination.rpt_invoice>();
                string bQuery = "";
                bQuery += "   select * from   ";
                // OT groups this order's lines by item, so an item entered on several lines gives
                // one row whose ORDERQTY is their total; for example, lines of 4 and 6 pieces give
                // 10.
                bQuery += "(select sum(it_pcs)ORDERQTY,IT_ItemId ,IT_ID ,IT_manualcleared from order_transaction where it_id = " + Id + "  ";
                bQuery += " Group by  IT_ItemId)OT   left join    ";

                // A left join, so an item missing from items still yields a row, with ITEMNAME
                // null and therefore read as an empty string.
                bQuery += " (select IM_ItemName ITEMNAME,IM_ItemId from items )I on OT.IT_ItemId = I.IM_ItemId left join   ";

                // CT sums the challan pieces per item for the same order. The join is on both
                // order id and item id, so each item meets only its own total, and an item with no
                // challan lines gets a null InvQty.
                bQuery += " (select sum(it_pcs) InvQty ,IT_itemid,It_OrderId ,IT_FLAG CTFLAG from challan_transaction where IT_OrderId = " + Id + "   ";
                bQuery += "  GROUP BY IT_Itemid)CT  on OT.IT_ID = CT.IT_OrderId and OT.IT_itemid = CT.IT_itemid left join   ";

                // OM1 pairs the order header with the customer name through an inner comma join.
                // If the order or its customer account is absent, the OM1 columns are null on
                // every row, and the first numeric conversion below throws, which leads to the
                // catch and a return of 0.
                bQuery += " (select   OM.*,  AM.AM_ACCName CustName from order_master OM  ,account_master AM   WHERE   OM.IM_CustId = AM.AM_ACCID   "; 
                bQuery += " AND   OM.IM_ID = " + Id + ")OM1 on OT.IT_ID = OM1.IM_ID   "; 

                MySqlCommand cmd = new MySqlCommand(bQuery, cn);
                dt = cmd.ExecuteReader();
                // Each Read yields one item of the order, with the same header values repeated.
                while (dt.Read())
                {
                    // MRPQTY is never changed here, so the MRP total below equals InvQty alone.
                    double MRPQTY = 0;
                    double InvQty = 0;
                    ABM6_Quote.Defination.rpt_invoice obj_rpt_inv = new ABM6_Quote.Defination.rpt_invoice();
                    // ToString on a SQL NULL gives an empty string, and Convert.ToInt64 throws on
                    // it, so this and the other numeric header columns must be non-null. A single
                    // throw abandons the whole report.
                    obj_rpt_inv.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    // Taken from oGlobal rather than from the query row.
                    obj_rpt_inv.MacId__IM_MacId = oGlobal.MacId;
                    obj_rpt_inv.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    obj_rpt_inv.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    obj_rpt_inv.Type__IM_Type = dt["IM_Type"].ToString();
                    obj_rpt_inv.Prefix = dt["IM_Prefix"].ToString();

                    obj_rpt_inv.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // A data reader returns DBNull rather than null for SQL NULL. DBNull's
                    // ToString is empty, so the second test is what skips a null date and leaves
                    // the field unset.
                    if (!(dt["IM_Date"] == null))
                        if (dt["IM_Date"].ToString() != "")
                        {
                            obj_rpt_inv.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                        }
                    obj_rpt_inv.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (!(dt["IM_EntryDate"] == null))
                        if (dt["IM_EntryDate"].ToString() != "")
                        {
                            obj_rpt_inv.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                        }
                    obj_rpt_inv.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    if (!(dt["IM_ChallanDate"] == null))
                        if (dt["IM_ChallanDate"].ToString() != "")
                        {
                            obj_rpt_inv.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                        }

                    obj_rpt_inv.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (!(dt["IM_Date"] == null))
                        if (dt["IM_Date"].ToString() != "")
                        {
                            obj_rpt_inv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_Date"].ToString());
                        }
                    obj_rpt_inv.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();

                    if (!(dt["IM_LRDate"] == null))
                        if (dt["IM_LRDate"].ToString() != "")
                        {
                            obj_rpt_inv.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                        }
                    obj_rpt_inv.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    obj_rpt_inv.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    obj_rpt_inv.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    obj_rpt_inv.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    obj_rpt_inv.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    // When ORDERQTY is null, Pcs keeps the value a new rpt_invoice starts with.
                    if (!(dt["ORDERQTY"] == null))
                        if (dt["ORDERQTY"].ToString() != "")
                        {
                            obj_rpt_inv.Pcs__IT_Pcs = Convert.ToDouble(dt["ORDERQTY"].ToString());
                        }
                    // INVQTY is null when CT found no challan lines for the item, and then InvQty
                    // stays 0.
                    if (!(dt["INVQTY"] == null))
                        if (dt["INVQTY"].ToString() != "")
                        {
                            InvQty = Convert.ToDouble(dt["INVQTY"].ToString());
                        }
                    // The MRP field holds the invoiced quantity total, not a price, and the filter
                    // below compares it with Pcs.
                    obj_rpt_inv.MRP__IT_MRP = InvQty + MRPQTY;

                    // Only an over-invoiced item gets Mtrs. For example, 10 ordered and 12
                    // invoiced gives Mtrs = 10 - 12 = -2. Otherwise Mtrs is not assigned.
                    if (obj_rpt_inv.Pcs__IT_Pcs < obj_rpt_inv.MRP__IT_MRP)
                    {
                        obj_rpt_inv.Mtrs__IT_Mtrs = (obj_rpt_inv.Pcs__IT_Pcs - obj_rpt_inv.MRP__IT_MRP);
                    }

                    obj_rpt_inv.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                    obj_rpt_inv.ItemName__IT_ItemName = dt["ITEMNAME"].ToString();
                    obj_rpt_inv.CustomerAddress1__IM_CustAdd1 = dt["IM_CustAdd"].ToString();
                    obj_rpt_inv.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    obj_rpt_inv.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    obj_rpt_inv.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                    obj_rpt_inv.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    obj_rpt_inv.From__IM_From = dt["IM_From"].ToString();
                    obj_rpt_inv.To__IM_To = dt["IM_To"].ToString();
                    obj_rpt_inv.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    obj_rpt_inv.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    obj_rpt_inv.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    obj_rpt_inv.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    obj_rpt_inv.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    obj_rpt_inv.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    obj_rpt_inv.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    obj_rpt_inv.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    obj_rpt_inv.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    obj_rpt_inv.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    obj_rpt_inv.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    obj_rpt_inv.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    obj_rpt_inv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    obj_rpt_inv.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                    obj_rpt_inv.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                    obj_rpt_inv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt["IM_Charges01Amt"].ToString());
                    obj_rpt_inv.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                    obj_rpt_inv.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                    obj_rpt_inv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt["IM_Charges02Amt"].ToString());
                    obj_rpt_inv.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                    obj_rpt_inv.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                    obj_rpt_inv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt["IM_Charges03Amt"].ToString());
                    obj_rpt_inv.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                    obj_rpt_inv.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                    obj_rpt_inv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt["IM_Charges04Amt"].ToString());
                    obj_rpt_inv.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                    obj_rpt_inv.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                    obj_rpt_inv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt["IM_Charges05Amt"].ToString());
                    obj_rpt_inv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt["IM_TotalAmt02"].ToString());
                    obj_rpt_inv.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    obj_rpt_inv.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    obj_rpt_inv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    obj_rpt_inv.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    obj_rpt_inv.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    obj_rpt_inv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    obj_rpt_inv.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    obj_rpt_inv.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    obj_rpt_inv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    obj_rpt_inv.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    obj_rpt_inv.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    obj_rpt_inv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    obj_rpt_inv.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    obj_rpt_inv.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    obj_rpt_inv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    obj_rpt_inv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    obj_rpt_inv.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                    obj_rpt_inv.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                    obj_rpt_inv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt["IM_Charges06Amt"].ToString());
                    obj_rpt_inv.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                    obj_rpt_inv.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                    obj_rpt_inv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt["IM_Charges07Amt"].ToString());
                    obj_rpt_inv.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                    obj_rpt_inv.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                    obj_rpt_inv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt["IM_Charges08Amt"].ToString());
                    obj_rpt_inv.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                    obj_rpt_inv.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                    obj_rpt_inv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt["IM_Charges09Amt"].ToString());
                    obj_rpt_inv.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                    obj_rpt_inv.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                    obj_rpt_inv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt["IM_Charges10Amt"].ToString());
                    obj_rpt_inv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dt["IM_TotalAmt04"].ToString());
                    obj_rpt_inv.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    obj_rpt_inv.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    obj_rpt_inv.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    obj_rpt_inv.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    obj_rpt_inv.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    obj_rpt_inv.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    obj_rpt_inv.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    obj_rpt_inv.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    obj_rpt_inv.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    obj_rpt_inv.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    obj_rpt_inv.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    obj_rpt_inv.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    obj_rpt_inv.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    obj_rpt_inv.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    obj_rpt_inv.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    obj_rpt_inv.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    obj_rpt_inv.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                    obj_rpt_inv.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                    obj_rpt_inv.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dt["IM_Charges11Amt"].ToString());
                    obj_rpt_inv.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                    obj_rpt_inv.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                    obj_rpt_inv.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dt["IM_Charges12Amt"].ToString());
                    obj_rpt_inv.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                    obj_rpt_inv.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                    obj_rpt_inv.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dt["IM_Charges13Amt"].ToString());
                    obj_rpt_inv.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                    obj_rpt_inv.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                    obj_rpt_inv.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dt["IM_Charges14Amt"].ToString());
                    obj_rpt_inv.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                    obj_rpt_inv.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                    obj_rpt_inv.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dt["IM_Charges15Amt"].ToString());
                    obj_rpt_inv.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    obj_rpt_inv.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    obj_rpt_inv.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    obj_rpt_inv.CustomerName__IM_CustName = dt["CustName"].ToString();
                    obj_rpt_inv.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    obj_rpt_inv.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    obj_rpt_inv.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    obj_rpt_inv.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dt["IM_NetPymtDays"].ToString());
                    obj_rpt_inv.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());
                    obj_rpt_inv.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    obj_rpt_inv.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    // int.Parse throws on the empty string a null IT_ItemId would give, just as
                    // Convert does above.
                    obj_rpt_inv.ItemId__IT_ItemId = int.Parse(dt["IT_ItemId"].ToString());
                    obj_rpt_inv.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    // Cleared records the filter flag the caller passed, not a database value.
                    obj_rpt_inv.Cleared__IM_Cleared = flag.ToString();
                    // Desc1 carries IT_ManualCleared from the grouped order lines.
                    obj_rpt_inv.Desc1__IT_Desc1 = dt["IT_ManualCleared"].ToString();
                    // withadd is stored on every row, kept or not, and later passed on with the
                    // list.
                    obj_rpt_inv.Visible__IM_Visible = withadd;
                     
                    // For an over-invoiced item, Mtrs + MRP equals Pcs, so the test is Pcs <= Pcs
                    // and passes. With 10 ordered and 10 invoiced, Mtrs is unassigned; if it is
                    // still 0, 10 <= 10 passes. With 10 ordered and 4 invoiced, 10 <= 4 fails and
                    // the row is dropped.
                    if (flag == "T")
                    {
                        if (obj_rpt_inv.Pcs__IT_Pcs <= obj_rpt_inv.Mtrs__IT_Mtrs + obj_rpt_inv.MRP__IT_MRP)
                        {
                            rpt_inv_list.Add(obj_rpt_inv);
                        }
                    }
                    else
                    {
                        // "F" is the exact complement of the "T" test. With 10 ordered and 4
                        // invoiced, 10 > 4 keeps the row, while an over-invoiced item gives Pcs >
                        // Pcs and is dropped.
                        if (flag == "F")
                        {
                            if (obj_rpt_inv.Pcs__IT_Pcs > obj_rpt_inv.Mtrs__IT_Mtrs + obj_rpt_inv.MRP__IT_MRP)
                            {
                                rpt_inv_list.Add(obj_rpt_inv);
                            }
                        }
                        else
                            rpt_inv_list.Add(obj_rpt_inv);
                    }

                }
                // A MySqlConnection allows only one open reader at a time, so the reader is closed
                // before the connection is used by the calls that follow.
                dt.Close();

                // Passing the list by ref lets this method add to it or replace it before it is
                // saved. It receives the same Id, flag and withadd used to build the rows above.
                InsertDataInTo_RPTInvoiceForchallanStatusQuadalio(Id, ref rpt_inv_list, flag, withadd);
                
                // Every row still in the list at this point is saved. The method returns whatever
                // the save call returns, unchanged.
                int sunTotal = SaveIntoRptInvoice_ForOrderListLornelio(rpt_inv_list);
                return sunTotal;
            }
            catch (Exception Ex)
            {
                // dt is null if the failure came before ExecuteReader, and already closed if it
                // came after the reader was closed, so both cases are checked before closing.
                if (dt != null && !dt.IsClosed)
                    dt.Close();
                // The message carries the class name, this method's name, the exception message
                // and its source, and the same text goes both to the user and to the exception
                // log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Every failure ends here with 0, so the caller receives no exception and must
                // judge failure from the returned value.
                return 0;
            }
        }
    }
}
