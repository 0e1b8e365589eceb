/*
 * Loads one order by its id from a MySQL database into an Order object. Alongside the order it
 * gathers account names, city and tax numbers from the account tables, and piece and meter totals
 * from the order, challan and invoice transaction tables. A single query returns the header row
 * with those totals left-joined on, and the read loop copies each column onto the Order. The
 * reader is then closed before the order's transaction lines and reference entries are loaded onto
 * the same object. Any exception is shown in a message box and written to the exception log, and
 * the caller receives null instead of an Order.
 */
using System;

using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using System.Data.SqlClient;
using IxveRix.Defination;
using LorraTor;
using Microsoft.SqlServer.Server;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns the filled Order for Id, or null when any step throws. If the header query finds
        /// no row, the loop body never runs and the Order keeps its constructor defaults.
        /// Transaction lines and references are still attached and that Order is returned, so a
        /// non-null result does not by itself prove the order row was found.
        /// </summary>
        public Order Read_PurchaseOrder(long Id)
        {

            // Declared outside the try so the catch block can still see it and close it when the
            // failure happens while the reader is open.
            MySqlDataReader oreader = null;
            try
            {
                // The connection is kept in the class's cn field, which the command below is built
                // on.
                this.cn = objCmp.ConnectForReader(3);
                Order _Order = new Order();
                string SQLNew = "";
                // The inner select M joins order_master to account_master five times, once per
                // account column (customer, sales account, supplier, customer party, supplier
                // party), and joins account_detail for the customer. These are inner joins written
                // with commas, so the order row appears only when all six account rows exist; one
                // missing account leaves the result empty.
                SQLNew = "  select * from (select  IM.*, ";
                SQLNew += " AM.AM_AccName CustName, AM2.AM_AccName SalesAccName, AM3.AM_AccName SuppName,AM4.AM_AccName  ";
                SQLNew += " PartyNameCustomer,AM5.AM_AccName PartyNameSupplier, AD.AD_City City ,  AD.AD_CSTNo  CSTNO,  AD.AD_TinNo TINNO  ";
                SQLNew += " from order_master IM    ,account_master AM , account_master AM2, account_master AM3,account_master ";
                SQLNew += " AM4 , account_master AM5 ,account_detail AD where  IM.IM_CustId = AD.AD_AccId and  IM.IM_CustId = AM.AM_AccId ";
                SQLNew += " and  IM.IM_SalesAccId = AM2.AM_AccId And  IM.IM_SuppId = AM3.AM_AccId and  IM.IM_CPartyId = AM4.AM_AccId ";
                SQLNew += " and  IM.IM_SPartyId = AM5.AM_AccId  and  IM.IM_Id = " + Id + ") M left join   ";
                // Each aggregate subquery has no GROUP BY, so it yields one row even when nothing
                // matches. In that case the sums are NULL and the id column is NULL too, the left
                // join finds no partner, and the columns come back NULL for the order. Example: an
                // order with no transaction lines gives NULL TotalQty and TotalMtrs, which the
                // guarded reads below turn into 0 and an untouched TotalMtrs.
                SQLNew += " (select  sum(IT_PCs) TotalQty,sum(IT_Mtrs) TotalMtrs,it_id OMITID from order_transaction  where IT_Id = " + Id + ") OM ON   OM.OMITID = M.IM_ID left join   ";
                // Counts transaction lines with IT_ManualCleared = 'T'. With zero such lines the
                // id is NULL, the join misses, and ManualClearedCnt arrives as NULL rather than 0.
                SQLNew += " (select count(*) ManualClearedCnt ,IT_id from order_transaction where IT_ManualCleared = 'T' and IT_Id = " + Id + ") tb on tb.It_Id = M.Im_Id lEFT join   ";
                // Challan pieces count only rows with It_Flag = 0, and invoice pieces count only
                // rows with It_Challanid = 0, so an invoice line tied to a challan is left out of
                // InvoicePcs.
                SQLNew += " (Select sum(It_Pcs) ChallanPcs,It_OrderId BOrderID from challan_transaction where It_OrderId = " + Id + " and It_Flag =0 )B on B.BOrderID = M.Im_id Left Join   ";
                SQLNew += " (Select sum(It_Pcs) InvoicePcs,It_OrderId COrderID from invoice_transaction where It_OrderId = " + Id + " and It_Challanid = 0)C on C.COrderID = M.Im_id   ";

                // The command carries the whole SQL text; Id is a long, so it is written into the
                // text as plain digits.
                MySqlCommand cmd = new MySqlCommand(SQLNew, cn);
                // ExecuteReader opens a forward-only reader that holds the connection until Close
                // is called.
                oreader = cmd.ExecuteReader();
                // Normally one row comes back. If more do, each pass overwrites the same Order, so
                // the last row's values are the ones kept.
                while (oreader.Read())
                {
                    // Reset on every row so a NULL piece total on one row cannot inherit a value
                    // from an earlier row.
                    double ChallanPcs = 0;
                    double InvoicePcs = 0;
                    // Unguarded numeric reads go through ToString and then Convert. A NULL column
                    // becomes an empty string, Convert throws FormatException, and the whole read
                    // ends in the catch block returning null, so these columns must be non-NULL in
                    // order_master.
                    _Order.Id__IM_Id = System.Convert.ToInt64(oreader["IM_Id"].ToString());
                    _Order.MacId__IM_MacId = System.Convert.ToInt32(oreader["IM_MacId"].ToString());
                    _Order.RecordId__IM_RecId = System.Convert.ToInt32(oreader["IM_RecId"].ToString());
                    _Order.UserId__IM_UserId = System.Convert.ToInt32(oreader["IM_UserId"].ToString());
                    _Order.Type__IM_Type = oreader["IM_Type"].ToString();
                    _Order.Prefix__IM_Prefix = oreader["IM_Prefix"].ToString();
                    _Order.Suffix__IM_Suffix = oreader["IM_Suffix"].ToString();
                    _Order.InvNo__IM_InvNo = System.Convert.ToInt32(oreader["IM_InvNo"].ToString());
                    // The reader's indexer returns DBNull rather than null for SQL NULL, and
                    // DBNull.ToString() is empty, so the empty-string check is what skips NULL
                    // dates and leaves the property at its default. The string is parsed with the
                    // current culture's date rules.
                    if (oreader["IM_Date"] != null && oreader["IM_Date"].ToString() != "")
                    {
                        _Order.Date__IM_Date = System.Convert.ToDateTime(oreader["IM_Date"].ToString());
                    }
                    _Order.InvoiceNumber__IM_InvoiceNo = oreader["IM_InvoiceNo"].ToString();
                    if (oreader["IM_EntryDate"] != null && oreader["IM_EntryDate"].ToString() != "")
                    {
                        _Order.EntryDate__IM_EntryDate = System.Convert.ToDateTime(oreader["IM_EntryDate"].ToString());
                    }
                    _Order.OrderNo__IM_OrderNo = oreader["IM_OrderNo"].ToString();
                    if (oreader["IM_OrderDate"] != null && oreader["IM_OrderDate"].ToString() != "")
                    {
                        _Order.OrderDate__IM_OrderDate = System.Convert.ToDateTime(oreader["IM_OrderDate"].ToString());
                    }
                    _Order.ChallanNo__IM_ChallanNo = oreader["IM_ChallanNo"].ToString();
                    if (oreader["IM_ChallanDate"] != null && oreader["IM_ChallanDate"].ToString() != "")
                    {
                        _Order.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(oreader["IM_ChallanDate"].ToString());
                    }
                    _Order.LRNo__IM_LRNo = oreader["IM_LRNo"].ToString();

                    if (oreader["IM_LRDate"] != null && oreader["IM_LRDate"].ToString() != "")
                    {
                        _Order.LRDate__IM_LRDate = System.Convert.ToDateTime(oreader["IM_LRDate"].ToString());
                    }
                    _Order.CustRefNo__IM_CustRefNo = oreader["IM_CustRefNo"].ToString();
                    _Order.OtherRef__IM_OtherRef = oreader["IM_OtherRef"].ToString();
                    _Order.BaleNo__IM_BaleNo = oreader["IM_BaleNo"].ToString();
                    _Order.NoOFBale__IM_NoOfBale = System.Convert.ToInt32(oreader["IM_NoOfBale"].ToString());
                    _Order.CashCredit__IM_CashCredit = oreader["IM_CashCredit"].ToString();
                    // PartyId takes the customer-side party column IM_CPartyId, the same column
                    // the AM4 join uses to supply PartyNameCustomer.
                    _Order.PartyId__IM_CPartyId = System.Convert.ToInt32(oreader["IM_CPartyId"].ToString());
                    _Order.SalesAccName = oreader["SalesAccName"].ToString();
                    _Order.CustomerId__IM_CustId = System.Convert.ToInt32(oreader["IM_CustId"].ToString());
                    _Order.CustomerAdd__IM_CustAdd = oreader["IM_CustAdd"].ToString();

                    _Order.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(oreader["IM_SPartyId"].ToString());
                    _Order.SuppId__IM_SuppId = System.Convert.ToInt32(oreader["IM_SuppId"].ToString());
                    _Order.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(oreader["IM_SalesAccId"].ToString());
                    _Order.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(oreader["IM_SalesDrAccId"].ToString());
                    _Order.AgentId__IM_AgentId = System.Convert.ToInt32(oreader["IM_AgentId"].ToString());
                    // City comes from the customer's account_detail row; an empty or NULL city
                    // leaves the property unchanged.
                    if (oreader["City"] != null && oreader["City"].ToString() != "")
                    {
                        _Order.City = oreader["City"].ToString();
                    }
                    _Order.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(oreader["IM_SubAgentId"].ToString());
                    _Order.HasteId__IM_HasteId = System.Convert.ToInt32(oreader["IM_HasteId"].ToString());
                    _Order.TransportName__IM_Transport = oreader["IM_Transport"].ToString();
                    _Order.From__IM_From = oreader["IM_From"].ToString();
                    _Order.To__IM_To = oreader["IM_To"].ToString();
                    _Order.DeliveryAt__IM_DeliveryAt = oreader["IM_DeliveryAt"].ToString();
                    _Order.Freight__IM_Freight = oreader["IM_Freight"].ToString();
                    _Order.Weight__IM_Weight = oreader["IM_Weight"].ToString();
                    _Order.Courier__IM_Courier = oreader["IM_Courier"].ToString();
                    _Order.Insurance__IM_Insurance = oreader["IM_Insurance"].ToString();
                    _Order.Rno__IM_RNo = oreader["IM_Rno"].ToString();
                    _Order.Remarks1__IM_Remarks1 = oreader["IM_Remarks1"].ToString();
                    _Order.Remarks2__IM_Remarks2 = oreader["IM_Remarks2"].ToString();
                    _Order.Remarks3__IM_Remarks3 = oreader["IM_Remarks3"].ToString();
                    // Note1 and Note2 are filled from the customer's account_detail CST and TIN
                    // numbers, not from order_master's note columns, and stay at their defaults
                    // when those are blank. Only Note3 is read from order_master.
                    if (oreader["CSTNO"] != null && oreader["CSTNO"].ToString() != "")
                    {
                        _Order.Note1__IM_Note1 = oreader["CSTNO"].ToString();
                    }
                    if (oreader["TINNO"] != null && oreader["TINNO"].ToString() != "")
                    {
                        _Order.Note2__IM_Note2 = oreader["TINNO"].ToString();
                    }
                    _Order.Note3__IM_Note3 = oreader["IM_Note3"].ToString();
                    // Amount columns are converted to double, while the matching Perc columns are
                    // kept as strings exactly as stored.
                    _Order.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(oreader["IM_TotalAmt01"].ToString());
                    _Order.Charges01Desc__IM_Charges01Desc = oreader["IM_Charges01Desc"].ToString();
                    _Order.Charges01Perc__IM_Charges01Perc = oreader["IM_Charges01Perc"].ToString();
                    _Order.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(oreader["IM_Charges01Amt"].ToString());
                    _Order.Charges02Desc__IM_Charges02Desc = oreader["IM_Charges02Desc"].ToString();
                    _Order.Charges02Perc__IM_Charges02Perc = oreader["IM_Charges02Perc"].ToString();
                    _Order.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(oreader["IM_Charges02Amt"].ToString());
                    _Order.Charges03Desc__IM_Charges03Desc = oreader["IM_Charges03Desc"].ToString();
                    _Order.Charges03Perc__IM_Charges03Perc = oreader["IM_Charges03Perc"].ToString();
                    _Order.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(oreader["IM_Charges03Amt"].ToString());
                    _Order.Charges04Desc__IM_Charges04Desc = oreader["IM_Charges04Desc"].ToString();
                    _Order.Charges04Perc__IM_Charges04Perc = oreader["IM_Charges04Perc"].ToString();
                    _Order.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(oreader["IM_Charges04Amt"].ToString());
                    _Order.Charges05Desc__IM_Charges05Desc = oreader["IM_Charges05Desc"].ToString();
                    _Order.Charges05Perc__IM_Charges05Perc = oreader["IM_Charges05Perc"].ToString();
                    _Order.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(oreader["IM_Charges05Amt"].ToString());
                    _Order.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(oreader["IM_TotalAmt02"].ToString());
                    _Order.Tax01Desc__IM_Tax01Desc = oreader["IM_Tax01Desc"].ToString();
                    _Order.Tax01Perc__IM_Tax01Perc = oreader["IM_Tax01Perc"].ToString();
                    _Order.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(oreader["IM_Tax01Amt"].ToString());
                    _Order.Tax02Desc__IM_Tax02Desc = oreader["IM_Tax02Desc"].ToString();
                    _Order.Tax02Perc__IM_Tax02Perc = oreader["IM_Tax02Perc"].ToString();
                    _Order.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(oreader["IM_Tax02Amt"].ToString());
                    _Order.Tax03Des__IM_Tax03Desc = oreader["IM_Tax03Desc"].ToString();
                    _Order.Tax03Perc__IM_Tax03Perc = oreader["IM_Tax03Perc"].ToString();
                    _Order.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(oreader["IM_Tax03Amt"].ToString());
                    _Order.Tax04Desc__IM_Tax04Desc = oreader["IM_Tax04Desc"].ToString();
                    _Order.Tax04Perc__IM_Tax04Perc = oreader["IM_Tax04Perc"].ToString();
                    _Order.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(oreader["IM_Tax04Amt"].ToString());
                    _Order.Tax05Desc__IM_Tax05Desc = oreader["IM_Tax05Desc"].ToString();
                    _Order.Tax05Perc__IM_Tax05Perc = oreader["IM_Tax05Perc"].ToString();
                    _Order.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(oreader["IM_Tax05Amt"].ToString());
                    _Order.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(oreader["IM_TotalAmt03"].ToString());
                    _Order.Charges06Desc__IM_Charges06Desc = oreader["IM_Charges06Desc"].ToString();
                    _Order.Charges06Perc__IM_Charges06Perc = oreader["IM_Charges06Perc"].ToString();
                    _Order.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(oreader["IM_Charges06Amt"].ToString());
                    _Order.Charges07Desc__IM_Charges07Desc = oreader["IM_Charges07Desc"].ToString();
                    _Order.Charges07Perc__IM_Charges07Perc = oreader["IM_Charges07Perc"].ToString();
                    _Order.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(oreader["IM_Charges07Amt"].ToString());
                    _Order.Charges08Desc__IM_Charges08Desc = oreader["IM_Charges08Desc"].ToString();
                    _Order.Charges08Perc__IM_Charges08Perc = oreader["IM_Charges08Perc"].ToString();
                    _Order.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(oreader["IM_Charges08Amt"].ToString());
                    _Order.Charges09Desc__IM_Charges09Desc = oreader["IM_Charges09Desc"].ToString();
                    _Order.Charges09Perc__IM_Charges09Perc = oreader["IM_Charges09Perc"].ToString();
                    _Order.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(oreader["IM_Charges09Amt"].ToString());
                    _Order.Charges10Desc__IM_Charges10Desc = oreader["IM_Charges10Desc"].ToString();
                    _Order.Charges10Perc__IM_Charges10Perc = oreader["IM_Charges10Perc"].ToString();
                    _Order.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(oreader["IM_Charges10Amt"].ToString());
                    _Order.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(oreader["IM_TotalAmt04"].ToString());
                    _Order.tax06Desc__IM_Tax06Desc = oreader["IM_Tax06Desc"].ToString();
                    _Order.Tax06Perc__IM_Tax06Perc = oreader["IM_Tax06Perc"].ToString();
                    _Order.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(oreader["IM_Tax06Amt"].ToString());
                    _Order.tax07Desc__IM_Tax07Desc = oreader["IM_Tax07Desc"].ToString();
                    _Order.Tax07Perc__IM_Tax07Perc = oreader["IM_Tax07Perc"].ToString();
                    _Order.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(oreader["IM_Tax07Amt"].ToString());
                    _Order.tax08Desc__IM_Tax08Desc = oreader["IM_Tax08Desc"].ToString();
                    _Order.Tax08Perc__IM_Tax08Perc = oreader["IM_Tax08Perc"].ToString();
                    _Order.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(oreader["IM_Tax08Amt"].ToString());
                    _Order.tax09Desc__IM_Tax09Desc = oreader["IM_Tax09Desc"].ToString();
                    _Order.Tax09Perc__IM_Tax09Perc = oreader["IM_Tax09Perc"].ToString();
                    _Order.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(oreader["IM_Tax09Amt"].ToString());
                    _Order.tax10Desc__IM_Tax10Desc = oreader["IM_Tax10Desc"].ToString();
                    _Order.Tax10Perc__IM_Tax10Perc = oreader["IM_Tax10Perc"].ToString();
                    _Order.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(oreader["IM_Tax10Amt"].ToString());
                    _Order.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(oreader["IM_TotalAmt05"].ToString());
                    _Order.Charges11Desc__IM_Charges11Desc = oreader["IM_Charges11Desc"].ToString();
                    _Order.Charges11Perc__IM_Charges11Perc = oreader["IM_Charges11Perc"].ToString();
                    _Order.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(oreader["IM_Charges11Amt"].ToString());
                    _Order.Charges12Desc__IM_Charges12Desc = oreader["IM_Charges12Desc"].ToString();
                    _Order.Charges12Perc__IM_Charges12Perc = oreader["IM_Charges12Perc"].ToString();
                    _Order.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(oreader["IM_Charges12Amt"].ToString());
                    _Order.Charges13Desc__IM_Charges13Desc = oreader["IM_Charges13Desc"].ToString();
                    _Order.Charges13Perc__IM_Charges13Perc = oreader["IM_Charges13Perc"].ToString();
                    _Order.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(oreader["IM_Charges13Amt"].ToString());
                    _Order.Charges14Desc__IM_Charges14Desc = oreader["IM_Charges14Desc"].ToString();
                    _Order.Charges14Perc__IM_Charges14Perc = oreader["IM_Charges14Perc"].ToString();
                    _Order.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(oreader["IM_Charges14Amt"].ToString());
                    _Order.Charges15Desc__IM_Charges15Desc = oreader["IM_Charges15Desc"].ToString();
                    _Order.Charges15Perc__IM_Charges15Perc = oreader["IM_Charges15Perc"].ToString();
                    _Order.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(oreader["IM_Charges15Amt"].ToString());
                    _Order.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(oreader["IM_TotalAmt06"].ToString());
                    // RoundOff and BillAmt are copied as stored; no total is recomputed from the
                    // charge and tax amounts here.
                    _Order.RoundOff__IM_RndOff = System.Convert.ToDouble(oreader["IM_RndOff"].ToString());
                    _Order.BillAmt__IM_BillAmt = System.Convert.ToDouble(oreader["IM_BillAmt"].ToString());
                    _Order.PartyNameCustomer = oreader["PartyNameCustomer"].ToString();
                    _Order.CustName = oreader["CustName"].ToString();
                    _Order.SupplierName = oreader["SuppName"].ToString();
                    _Order.PartyNameSupplier = oreader["PartyNameSupplier"].ToString();
                    // TotalQty is kept local and only copied out as TotalQuntityBill below, so a
                    // NULL sum yields 0 there.
                    double TotalQty = 0;
                    if (oreader["TotalQty"] != null && oreader["TotalQty"].ToString() != "")
                    {
                        TotalQty = System.Convert.ToDouble(oreader["TotalQty"].ToString());
                    }
                    if (oreader["TotalMtrs"] != null && oreader["TotalMtrs"].ToString() != "")
                    {
                        _Order.TotalMtrs = System.Convert.ToDouble(oreader["TotalMtrs"].ToString());
                    }
                    // With no manually cleared lines this column is NULL, and ManualCleared keeps
                    // its default instead of being set to 0.
                    if (oreader["ManualClearedCnt"] != null && oreader["ManualClearedCnt"].ToString() != "")
                    {
                        _Order.ManualCleared = int.Parse((oreader["ManualClearedCnt"].ToString()));
                    }
                    if (oreader["ChallanPcs"] != null && oreader["ChallanPcs"].ToString() != "")
                    {
                        ChallanPcs = System.Convert.ToDouble(oreader["ChallanPcs"].ToString());
                    }
                    if (oreader["InvoicePcs"] != null && oreader["InvoicePcs"].ToString() != "")
                    {
                        InvoicePcs = System.Convert.ToDouble(oreader["InvoicePcs"].ToString());
                    }

                    _Order.TotalQuntityBill = TotalQty;

                    // InvQty adds challan and invoice pieces. Example: challan lines totalling 40
                    // pieces plus invoice lines without a challan totalling 10 give InvQty 50.
                    // With neither present both stay 0 and InvQty is 0.
                    _Order.InvQty = ChallanPcs + InvoicePcs;

                    _Order.AddInStock__IM_AddInStock = oreader["IM_AddInStock"].ToString();
                    _Order.VoucherId__IM_VoucherId = System.Convert.ToInt64(oreader["IM_VoucherId"].ToString());
                    _Order.PymtDays__IM_PymtDays = System.Convert.ToInt32(oreader["IM_PymtDays"].ToString());
                    _Order.NetPymtDays__IM_NetPymtDays = System.Convert.ToInt32(oreader["IM_NetPymtDays"].ToString());
                    _Order.DiscPer__IM_DiscPer = System.Convert.ToDouble(oreader["IM_DiscPer"].ToString());
                    _Order.PaymentRemarks__IM_PaymentRemarks = oreader["IM_PaymentRemarks"].ToString();
                    _Order.ChallanId__IM_ChallanIds = oreader["IM_ChallanIds"].ToString();
                    _Order.Paid__IM_Paid = oreader["IM_Paid"].ToString();
                    _Order.Cleared__IM_Cleared = oreader["IM_Cleared"].ToString();



                }
                // The reader is closed before any further database work, because a MySql
                // connection allows only one open reader at a time and the follow-up loads run
                // after this point.
                oreader.Close();
                // Passes the Order by ref so the transaction loader adds the line items to this
                // same object, keyed by the order id.
                Read_Transaction_Data_Invoice(ref _Order, Id);

                ABM6_reference.referenceD objref = new ABM6_reference.referenceD(objCmp, oGlobal);
                // Reference entries for this id are read under the "OA" key. long.Parse of
                // Id.ToString() gives back the same value as Id.
                _Order.RefD = objref.ReadAll(long.Parse(Id.ToString()), "OA");

                return _Order;
            }
            catch (Exception ex)
            {
                // The reader may already be closed when the failure comes from the transaction or
                // reference loads after the header read. The IsClosed check keeps it from being
                // closed twice, and the null check covers a failure before ExecuteReader returned.
                if (oreader != null && !oreader.IsClosed)
                {
                    oreader.Close();
                }
                // The log text joins the class name, the method name, the exception message and
                // its source, separated by tildes.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box waits until the user dismisses it, so the log write and the null
                // return happen only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is the only failure signal; the exception itself is not rethrown.
                return null;
            }

        }
    }
}
