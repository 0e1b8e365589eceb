/*
 * Builds a per-line status list for one order. It sums the ordered pieces for each serial number
 * of the order, then adds the pieces already invoiced directly and the pieces already sent on
 * challans. Each line also gets the item name and the order header with the customer's name, and
 * each joined row becomes an rpt_invoice. A flag decides whether only fulfilled lines, only
 * pending lines or every line is kept. The list then goes by reference to
 * InsertDataInTo_RPTInvoiceForchallanStatusLornelio and is written out by
 * SaveIntoRptInvoice_ForOrderListLornelio, whose result is returned; the partial-class members cn,
 * objCmp, oGlobal and LogMessage supply the connection, machine id and error logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxveRix.Defination;
using ABM6_Quote.Defination;
using LorraTor;
using MySql.Data.MySqlClient;

namespace IxveRix.DataLayer
{
   public partial class OrderDL
    {
        #region
        /// <summary>
        /// Id is the order id used in every subquery. A flag of "T" keeps lines whose delivered
        /// quantity reaches the ordered quantity, "F" keeps lines still short, and any other
        /// non-null value keeps every line. withadd is copied onto each row's Visible field.
        /// Returns the value from SaveIntoRptInvoice_ForOrderListLornelio, or 0 when any step
        /// throws.
        /// </summary>
        public int InsertDataInTo_RPTInvoiceForOrderStatusLornelio(Int64 Id, string flag, char withadd)
        {
            // Declared outside the try so that the catch block can close a reader left open by a
            // failure while rows are being read.
            MySqlDataReader _Dr = null;
            try
            {
                // Opened inside the try, so a failure to connect also ends in the catch and
                // returns 0.
                cn = objCmp.ConnectForReader(0);

                // Holds only the rows that pass the flag filter; it is then passed by reference to
                // the challan-status step before being saved.
                List<rpt_invoice> Li = new List<rpt_invoice>();
                MySqlCommand Cmd;

                string strCmd = "";

                // OT drives the query: one row per serial number and item of the order, with the
                // summed ordered pieces, so every order line appears even when nothing has been
                // delivered. The other subqueries are left-joined onto it, and their columns come
                // back NULL where nothing matches.
                strCmd = " select * from  (select sum(it_pcs)ORDERQTY,IT_ItemId ,IT_ID ,IT_SRNO,IT_manualcleared from order_transaction where it_id = " + Id + " Group by It_SRNO, IT_ItemId)OT left join  ";
                // IT sums the pieces invoiced against this order on invoice lines with no challan
                // (IT_CHALLANID = 0) and IT_FLAG 0, matched back on order id and serial number.
                strCmd += " (select sum(it_pcs)InvoiceQTY,IT_ItemId ,IT_ID ,IT_SRNO,it_Orderid from invoice_transaction where it_Orderid =  " + Id + "  AND IT_CHALLANID  = 0 AND IT_FLAG = 0 Group by ";
                strCmd += "  It_SRNO, IT_ItemId)IT ON OT.IT_ID = IT.IT_ORDERID AND OT.IT_SRNO = IT.IT_SRNO  left join ";
                strCmd += "  (select IM_ItemName ITEMNAME,IM_ItemId from items )I on OT.IT_ItemId = I.IM_ItemId left join ";
                // CT sums the pieces on this order's challan lines with IT_FLAG 0 for each serial
                // number; its total is aliased InvQty and its flag CTFLAG.
                strCmd += "(select sum(it_pcs) InvQty ,It_Srno,It_OrderId ,IT_FLAG CTFLAG from challan_transaction where IT_OrderId = " + Id + " AND IT_FLAG = 0 GROUP BY IT_SRNO)CT ";
                strCmd += " on OT.IT_ID = CT.IT_OrderId and OT.IT_SRNO = CT.IT_SRNO left join  ";
                // OM1 brings the whole order header together with the customer's account name
                // through an inner join. If the customer id has no account_master row, every
                // header column is NULL, and the header conversions in the loop then throw.
                strCmd += "(select   OM.*,  AM.AM_ACCName CustName from order_master OM  ,account_master AM   WHERE   OM.IM_CustId = AM.AM_ACCID AND   OM.IM_ID = " + Id + ")OM1 on OT.IT_ID = OM1.IM_ID  ";

                Cmd = new MySqlCommand(strCmd, cn);
                _Dr = Cmd.ExecuteReader();
                // Each joined row is one order line; the header fields repeat on every row because
                // OM1 always matches the same order.
                while (_Dr.Read())
                {
                    // D receives the challan total and D1 the directly invoiced total; each stays
                    // 0 when its left join found nothing.
                    double D = 0;
                    double D1 = 0;
                    rpt_invoice I = new rpt_invoice();

                    I.Id__IM_Id = Convert.ToInt64(_Dr["IM_Id"].ToString());
                    // Taken from the running machine's global state, not from the order row.
                    I.MacId__IM_MacId = oGlobal.MacId;
                    I.RecordId__IM_RecId = Convert.ToInt32(_Dr["IM_RecId"].ToString());
                    I.UserId__IM_UserId = Convert.ToInt32(_Dr["IM_UserId"].ToString());
                    I.Type__IM_Type = _Dr["IM_Type"].ToString();
                    I.Prefix = _Dr["IM_Prefix"].ToString();
                    I.InvNo__IM_InvNo = Convert.ToInt32(_Dr["IM_InvNo"].ToString());
                    // A NULL column arrives as DBNull, which is not null but whose ToString() is
                    // empty. The second test is therefore what skips it and leaves the date
                    // unassigned.
                    if (_Dr["IM_Date"] != null && _Dr["IM_Date"].ToString() != "")
                    {
                        I.Date__IM_Date = Convert.ToDateTime(_Dr["IM_Date"].ToString());
                    }
                    I.InvoiceNumber__IM_InvoiceNo = _Dr["IM_InvoiceNo"].ToString();
                    if (_Dr["IM_EntryDate"] != null && _Dr["IM_EntryDate"].ToString() != "")
                    {
                        I.EntryDate__IM_EntryDate = Convert.ToDateTime(_Dr["IM_EntryDate"].ToString());
                    }
                    I.OrderNo__IM_OrderNo = _Dr["IM_OrderNo"].ToString();
                    if (_Dr["IM_ChallanDate"] != null && _Dr["IM_ChallanDate"].ToString() != "")
                    {
                        I.OrderDate__IM_OrderDate = Convert.ToDateTime(_Dr["IM_ChallanDate"].ToString());
                    }
                    I.ChallanNo__IM_ChallanNo = _Dr["IM_ChallanNo"].ToString();
                    if (_Dr["IM_OrderDate"] != null && _Dr["IM_OrderDate"].ToString() != "")
                    {
                        I.ChallanDate__IM_ChallanDate = Convert.ToDateTime(_Dr["IM_OrderDate"].ToString());
                    }
                    I.LRNo__IM_LRNo = _Dr["IM_LRNo"].ToString();
                    if (_Dr["IM_LRDate"] != null && _Dr["IM_LRDate"].ToString() != "")
                    {
                        I.LRDate__IM_LRDate = Convert.ToDateTime(_Dr["IM_LRDate"].ToString());
                    }
                    I.CustRefNo__IM_CustRefNo = _Dr["IM_CustRefNo"].ToString();
                    I.OtherRef__IM_OtherRef = _Dr["IM_OtherRef"].ToString();
                    I.BaleNo__IM_BaleNo = _Dr["IM_BaleNo"].ToString();
                    I.CashCredit__IM_CashCredit = _Dr["IM_CashCredit"].ToString();
                    I.PartyId__IM_CPartyId = Convert.ToInt32(_Dr["IM_CPartyId"].ToString());
                    I.SrNo__IT_SrNo = int.Parse(_Dr["IT_SRNo"].ToString());
                    if (_Dr["CTFLAG"] != null && _Dr["CTFLAG"].ToString() != "")
                    {
                        I.Flag__IT_Flag = int.Parse(_Dr["CTFLAG"].ToString());
                    }
                    if (_Dr["ORDERQTY"] != null && _Dr["ORDERQTY"].ToString() != "")
                    {
                        I.Pcs__IT_Pcs = Convert.ToDouble(_Dr["ORDERQTY"].ToString());
                    }
                    // Reads the challan total that the CT subquery aliases as InvQty.
                    if (_Dr["INVQTY"] != null && _Dr["INVQTY"].ToString() != "")
                    {
                        D = Convert.ToDouble(_Dr["INVQTY"].ToString());
                    }
                    if (_Dr["InvoiceQTY"] != null && _Dr["InvoiceQTY"].ToString() != "")
                    {
                        D1 = Convert.ToDouble(_Dr["InvoiceQTY"].ToString());
                    }
                    // MRP is reused to hold the total delivered so far, which is the challan
                    // pieces plus the directly invoiced pieces; for example, 4 on challans and 3
                    // invoiced gives 7.
                    I.MRP__IT_MRP = D + D1;
                    // Mtrs is assigned only when more was delivered than ordered, and then it
                    // holds the negative excess. For example, ordered 10 and delivered 12 gives
                    // Mtrs = -2, so Mtrs + MRP equals the ordered quantity again.
                    if (I.Pcs__IT_Pcs < I.MRP__IT_MRP)
                    {
                        I.Mtrs__IT_Mtrs = I.Pcs__IT_Pcs - I.MRP__IT_MRP;
                    }

                    // This and the other header conversions have no empty check. A row without
                    // header data makes Convert throw a FormatException, which sends the whole
                    // method to the catch and returns 0.
                    I.CustomerId__IM_CustId = Convert.ToInt32(_Dr["IM_CustId"].ToString());
                    I.ItemName__IT_ItemName = _Dr["ITEMNAME"].ToString();
                    I.CustomerAddress1__IM_CustAdd1 = _Dr["IM_CustAdd"].ToString();
                    I.SalesAccId__IM_SalesAccId = Convert.ToInt32(_Dr["IM_SalesAccId"].ToString());
                    I.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(_Dr["IM_SalesDrAccId"].ToString());
                    I.AgentId__IM_AgentId = Convert.ToInt32(_Dr["IM_AgentId"].ToString());
                    I.TransportName__IM_Transport = _Dr["IM_Transport"].ToString();
                    I.From__IM_From = _Dr["IM_From"].ToString();
                    I.To__IM_To = _Dr["IM_To"].ToString();
                    I.DeliveryAt__IM_DeliveryAt = _Dr["IM_DeliveryAt"].ToString();
                    I.Freight__IM_Freight = _Dr["IM_Freight"].ToString();
                    I.Weight__IM_Weight = _Dr["IM_Weight"].ToString();
                    I.Courier__IM_Courier = _Dr["IM_Courier"].ToString();
                    I.Insurance__IM_Insurance = _Dr["IM_Insurance"].ToString();
                    I.Rno__IM_RNo = _Dr["IM_Rno"].ToString();
                    I.Remarks1__IM_Remarks1 = _Dr["IM_Remarks1"].ToString();
                    I.Remarks2__IM_Remarks2 = _Dr["IM_Remarks2"].ToString();
                    I.Remarks3__IM_Remarks3 = _Dr["IM_Remarks3"].ToString();
                    I.Note1__IM_Note1 = _Dr["IM_Note1"].ToString();
                    I.Note2__IM_Note2 = _Dr["IM_Note2"].ToString();
                    I.Note3__IM_Note3 = _Dr["IM_Note3"].ToString();
                    I.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(_Dr["IM_TotalAmt01"].ToString());
                    I.Charges01Desc__IM_Charges01Desc = _Dr["IM_Charges01Desc"].ToString();
                    I.Charges01Perc__IM_Charges01Perc = _Dr["IM_Charges01Perc"].ToString();
                    I.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(_Dr["IM_Charges01Amt"].ToString());
                    I.Charges02Desc__IM_Charges02Desc = _Dr["IM_Charges02Desc"].ToString();
                    I.Charges02Perc__IM_Charges02Perc = _Dr["IM_Charges02Perc"].ToString();
                    I.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(_Dr["IM_Charges02Amt"].ToString());
                    I.Charges03Desc__IM_Charges03Desc = _Dr["IM_Charges03Desc"].ToString();
                    I.Charges03Perc__IM_Charges03Perc = _Dr["IM_Charges03Perc"].ToString();
                    I.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(_Dr["IM_Charges03Amt"].ToString());
                    I.Charges04Desc__IM_Charges04Desc = _Dr["IM_Charges04Desc"].ToString();
                    I.Charges04Perc__IM_Charges04Perc = _Dr["IM_Charges04Perc"].ToString();
                    I.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(_Dr["IM_Charges04Amt"].ToString());
                    I.Charges05Desc__IM_Charges05Desc = _Dr["IM_Charges05Desc"].ToString();
                    I.Charges05Perc__IM_Charges05Perc = _Dr["IM_Charges05Perc"].ToString();
                    I.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(_Dr["IM_Charges05Amt"].ToString());
                    I.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(_Dr["IM_TotalAmt02"].ToString());
                    I.Tax01Desc__IM_Tax01Desc = _Dr["IM_Tax01Desc"].ToString();
                    I.Tax01Perc__IM_Tax01Perc = _Dr["IM_Tax01Perc"].ToString();
                    I.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(_Dr["IM_Tax01Amt"].ToString());
                    I.Tax02Desc__IM_Tax02Desc = _Dr["IM_Tax02Desc"].ToString();
                    I.Tax02Perc__IM_Tax02Perc = _Dr["IM_Tax02Perc"].ToString();
                    I.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(_Dr["IM_Tax02Amt"].ToString());
                    I.Tax03Des__IM_Tax03Desc = _Dr["IM_Tax03Desc"].ToString();
                    I.Tax03Perc__IM_Tax03Perc = _Dr["IM_Tax03Perc"].ToString();
                    I.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(_Dr["IM_Tax03Amt"].ToString());
                    I.Tax04Desc__IM_Tax04Desc = _Dr["IM_Tax04Desc"].ToString();
                    I.Tax04Perc__IM_Tax04Perc = _Dr["IM_Tax04Perc"].ToString();
                    I.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(_Dr["IM_Tax04Amt"].ToString());
                    I.Tax05Desc__IM_Tax05Desc = _Dr["IM_Tax05Desc"].ToString();
                    I.Tax05Perc__IM_Tax05Perc = _Dr["IM_Tax05Perc"].ToString();
                    I.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(_Dr["IM_Tax05Amt"].ToString());
                    I.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(_Dr["IM_TotalAmt03"].ToString());
                    I.Charges06Desc__IM_Charges06Desc = _Dr["IM_Charges06Desc"].ToString();
                    I.Charges06Perc__IM_Charges06Perc = _Dr["IM_Charges06Perc"].ToString();
                    I.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(_Dr["IM_Charges06Amt"].ToString());
                    I.Charges07Desc__IM_Charges07Desc = _Dr["IM_Charges07Desc"].ToString();
                    I.Charges07Perc__IM_Charges07Perc = _Dr["IM_Charges07Perc"].ToString();
                    I.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(_Dr["IM_Charges07Amt"].ToString());
                    I.Charges08Desc__IM_Charges08Desc = _Dr["IM_Charges08Desc"].ToString();
                    I.Charges08Perc__IM_Charges08Perc = _Dr["IM_Charges08Perc"].ToString();
                    I.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(_Dr["IM_Charges08Amt"].ToString());
                    I.Charges09Desc__IM_Charges09Desc = _Dr["IM_Charges09Desc"].ToString();
                    I.Charges09Perc__IM_Charges09Perc = _Dr["IM_Charges09Perc"].ToString();
                    I.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(_Dr["IM_Charges09Amt"].ToString());
                    I.Charges10Desc__IM_Charges10Desc = _Dr["IM_Charges10Desc"].ToString();
                    I.Charges10Perc__IM_Charges10Perc = _Dr["IM_Charges10Perc"].ToString();
                    I.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(_Dr["IM_Charges10Amt"].ToString());
                    I.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(_Dr["IM_TotalAmt04"].ToString());
                    I.tax06Desc__IM_Tax06Desc = _Dr["IM_Tax06Desc"].ToString();
                    I.Tax06Perc__IM_Tax06Perc = _Dr["IM_Tax06Perc"].ToString();
                    I.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(_Dr["IM_Tax06Amt"].ToString());
                    I.tax07Desc__IM_Tax07Desc = _Dr["IM_Tax07Desc"].ToString();
                    I.Tax07Perc__IM_Tax07Perc = _Dr["IM_Tax07Perc"].ToString();
                    I.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(_Dr["IM_Tax07Amt"].ToString());
                    I.tax08Desc__IM_Tax08Desc = _Dr["IM_Tax08Desc"].ToString();
                    I.Tax08Perc__IM_Tax08Perc = _Dr["IM_Tax08Perc"].ToString();
                    I.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(_Dr["IM_Tax08Amt"].ToString());
                    I.tax09Desc__IM_Tax09Desc = _Dr["IM_Tax09Desc"].ToString();
                    I.Tax09Perc__IM_Tax09Perc = _Dr["IM_Tax09Perc"].ToString();
                    I.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(_Dr["IM_Tax09Amt"].ToString());
                    I.tax10Desc__IM_Tax10Desc = _Dr["IM_Tax10Desc"].ToString();
                    I.Tax10Perc__IM_Tax10Perc = _Dr["IM_Tax10Perc"].ToString();
                    I.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(_Dr["IM_Tax10Amt"].ToString());
                    I.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(_Dr["IM_TotalAmt05"].ToString());
                    I.Charges11Desc__IM_Charges11Desc = _Dr["IM_Charges11Desc"].ToString();
                    I.Charges11Perc__IM_Charges11Perc = _Dr["IM_Charges11Perc"].ToString();
                    I.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(_Dr["IM_Charges11Amt"].ToString());
                    I.Charges12Desc__IM_Charges12Desc = _Dr["IM_Charges12Desc"].ToString();
                    I.Charges12Perc__IM_Charges12Perc = _Dr["IM_Charges12Perc"].ToString();
                    I.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(_Dr["IM_Charges12Amt"].ToString());
                    I.Charges13Desc__IM_Charges13Desc = _Dr["IM_Charges13Desc"].ToString();
                    I.Charges13Perc__IM_Charges13Perc = _Dr["IM_Charges13Perc"].ToString();
                    I.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(_Dr["IM_Charges13Amt"].ToString());
                    I.Charges14Desc__IM_Charges14Desc = _Dr["IM_Charges14Desc"].ToString();
                    I.Charges14Perc__IM_Charges14Perc = _Dr["IM_Charges14Perc"].ToString();
                    I.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(_Dr["IM_Charges14Amt"].ToString());
                    I.Charges15Desc__IM_Charges15Desc = _Dr["IM_Charges15Desc"].ToString();
                    I.Charges15Perc__IM_Charges15Perc = _Dr["IM_Charges15Perc"].ToString();
                    I.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(_Dr["IM_Charges15Amt"].ToString());
                    I.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(_Dr["IM_TotalAmt06"].ToString());
                    I.RoundOff__IM_RndOff = Convert.ToDouble(_Dr["IM_RndOff"].ToString());
                    I.BillAmt__IM_BillAmt = Convert.ToDouble(_Dr["IM_BillAmt"].ToString());
                    I.CustomerName__IM_CustName = _Dr["CustName"].ToString();
                    I.AddInStock__IM_AddInStock = _Dr["IM_AddInStock"].ToString();
                    I.VoucherId__IM_VoucherId = Convert.ToInt64(_Dr["IM_VoucherId"].ToString());
                    I.PymtDays__IM_PymtDays = Convert.ToInt32(_Dr["IM_PymtDays"].ToString());
                    I.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(_Dr["IM_NetPymtDays"].ToString());
                    I.DiscPer__IM_DiscPer = Convert.ToDouble(_Dr["IM_DiscPer"].ToString());
                    I.PaymentRemarks__IM_PaymentRemarks = _Dr["IM_PaymentRemarks"].ToString();
                    I.ChallanId__IM_ChallanIds = _Dr["IM_ChallanIds"].ToString();
                    I.Paid__IM_Paid = _Dr["IM_Paid"].ToString();
                    // Cleared carries the requested filter flag and Desc1 the line's
                    // manual-cleared value from order_transaction. A null flag throws here, before
                    // the filter is reached.
                    I.Cleared__IM_Cleared = flag.ToString();
                    I.Desc1__IT_Desc1 = _Dr["IT_ManualCleared"].ToString();
                    I.Visible__IM_Visible = withadd;
                    // Worked cases, with Mtrs at its default of zero when unassigned. Ordered 10
                    // and delivered 7 gives 10 <= 7, which is false, so "T" drops the line and "F"
                    // keeps it. Ordered 10 and delivered 10 is kept by "T". Ordered 10 and
                    // delivered 12 gives Mtrs -2, then 10 <= 10, so "T" keeps it. The comparison
                    // is case-sensitive, so "t" takes the keep-all branch.
                    if (flag == "T")
                    {
                        if (I.Pcs__IT_Pcs <= I.Mtrs__IT_Mtrs + I.MRP__IT_MRP)
                        {
                            Li.Add(I);
                        }
                    }
                    else if (flag == "F")
                    {
                        if (I.Pcs__IT_Pcs > I.Mtrs__IT_Mtrs + I.MRP__IT_MRP)
                        {
                            Li.Add(I);
                        }
                    }
                    else
                    {
                        // Any flag other than exactly "T" or "F" keeps every line, whatever its
                        // quantities.
                        Li.Add(I);
                    }
                }
                // Closed before further commands run, because a MySqlConnection allows only one
                // open reader at a time.
                _Dr.Close();

                // Receives the same order id, flag and withadd, plus the list by reference, so Li
                // as this call leaves it is what gets saved next.
                InsertDataInTo_RPTInvoiceForchallanStatusLornelio(Id, ref Li, flag, withadd);

                // The save step's return value becomes this method's result unchanged.
                int rowid = SaveIntoRptInvoice_ForOrderListLornelio(Li);

                return rowid;
            }
            catch (System.Exception Ex)
            {
                // Closes a reader left open by an exception inside the loop; a failure before
                // ExecuteReader leaves _Dr null and skips this step.
                if (_Dr != null && !_Dr.IsClosed)
                {
                    _Dr.Close();
                }
                // The message names the runtime class and this method, followed by the exception
                // text and its source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // Shows a modal dialog, which blocks the calling thread until it is dismissed; the
                // same text is then written to the exception log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get 0 as the failure result, and the rows gathered so far are not saved.
                return 0;
            }
        }
        #endregion

    }
}
