/*
 * Loads one purchase order, keyed by its order_master id, into an Order object. A single MySQL
 * query does the fetch. It joins the order header to five account_master lookups and the
 * customer's account_detail row. It then left-joins per-order aggregates: line pieces and metres,
 * the count of manually cleared lines, and pieces already on purchase challans and purchase
 * invoices. The reader's row is copied field by field into the Order, and
 * Read_Transaction_Data_Invoice_MILEVIA then works on that same object by ref before
 * referenceD.ReadAll attaches its result. Any exception is shown in a message box, written to the
 * exception log and turned into a null return.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using IxveRix.Defination;
using System.Reflection;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        /// <summary>
        /// Returns the filled Order, or null if any step throws. If the id matches no header row,
        /// or one of the joined account rows is missing, the loop below never runs, and a blank
        /// Order still goes on to the transaction and reference reads.
        /// </summary>
        public Defination.Order Read_PurchaseOrder_MILEVIA(Int64 Id)
        {
            // Declared outside the try so the catch block can still reach the reader and close it
            // if an exception leaves it open.
            MySqlDataReader dt = null;
            try
            {
                // Opens the reader connection into the class's cn field, which the command below
                // runs on; the argument 3 is passed as it stands.
                cn = objCmp.ConnectForReader(3);

                // Created before the query runs, so an Order object, possibly with only default
                // values, exists even when no header row is read.
                IxveRix.Defination.Order obj = new IxveRix.Defination.Order();
                string SqlQry = "";
                // Select the data from database
                SqlQry = "  select * from (select  IM.*, ";

                // The comma-listed tables plus the WHERE conditions act as inner joins. A header
                // row comes back only when the customer, sales account, supplier, customer party
                // and supplier party ids each match an account_master row and the customer also
                // has an account_detail row. Aliases AM to AM5 give each of those ids its own name
                // column. Id is appended as a number, so Id 1045 gives IM.IM_Id = 1045, and the
                // same value limits every aggregate subquery to this order.
                SqlQry = SqlQry + " AM.AM_AccName CustName, " +
                             " AM2.AM_AccName SalesAccName, " +
                             " AM3.AM_AccName SuppName," +
                             " AM4.AM_AccName  PartyNameCustomer," +
                             " AM5.AM_AccName PartyNameSupplier, " +
                             " AD.AD_City City , " +
                //Added for Challan and Invoice Pcs.
                            " AD.AD_CSTNo  CSTNO, " +
                             " AD.AD_TinNo TINNO " +
                             " from order_master IM " +
                             " ,account_master AM " +
                             " , account_master AM2 " +
                             " , account_master AM3" +
                             " ,account_master " +
                             " AM4 ," +
                             " account_master AM5 ," +
                             "account_detail AD " +

                             " where " +
                             " IM.IM_CustId = AD.AD_AccId " +
                             " and " +
                             " IM.IM_CustId = AM.AM_AccId " +
                             " and " +
                             " IM.IM_SalesAccId = AM2.AM_AccId " +
                             " And " +
                             " IM.IM_SuppId = AM3.AM_AccId " +
                             " and " +
                             " IM.IM_CPartyId = AM4.AM_AccId " +
                             " and " +
                             " IM.IM_SPartyId = AM5.AM_AccId  " +
                             " and " +
                             " IM.IM_Id = " + Id +

                             ") M left join  " +
                             " (select  sum(IT_PCs) TotalQty,sum(IT_Mtrs) TotalMtrs,it_id OMITID from order_transaction " +
                             " where IT_Id = " + Id
                             + ") OM ON   OM.OMITID = M.IM_ID left join  " +
                 // Fetch count of Manual Cleared rows from Order_transaction
                             " (select count(*) ManualClearedCnt ,IT_id from order_transaction " +
                             " where IT_ManualCleared = 'T' and IT_Id =  " + Id +
                             ")  tb on tb.It_Id = M.Im_Id lEFT join  " +
                 //Added for Challan and Invoice Pcs.
                             " (Select sum(It_Pcs) ChallanPcs,It_OrderId BOrderID from purchasechallan_transaction where It_OrderId = " + Id +
                             " and It_Flag =0 )B on B.BOrderID = M.Im_id Left Join  " +
                             " (Select sum(It_Pcs) InvoicePcs,It_OrderId COrderID from purchase_transaction where It_OrderId = " + Id +
                             " and It_Challanid = 0)C on C.COrderID = M.Im_id  ";

                // When a subquery finds no matching rows for this order, its sum and its id column
                // both come back NULL. The left join then matches nothing, and that subquery's
                // columns reach the reader as NULL, which the guarded reads further down allow
                // for.
                MySqlCommand objCommand = new MySqlCommand(SqlQry, cn);
                dt = objCommand.ExecuteReader();
                // If more than one row came back, each pass would overwrite the same obj fields
                // and the last row would win; with no rows obj stays as constructed.
                while (dt.Read())
                {
                    // The due-quantity accumulators restart at 0 on every row, so a NULL aggregate
                    // column simply adds nothing.
                    double ChallanPcs = 0, InvoicePcs = 0, TotalMtrs = 0; ;
                    obj.Id__IM_Id = System.Convert.ToInt64(dt["IM_Id"].ToString());

                    obj.MacId__IM_MacId = System.Convert.ToInt32(dt["IM_MacId"].ToString());

                    obj.RecordId__IM_RecId = System.Convert.ToInt32(dt["IM_RecId"].ToString());

                    obj.UserId__IM_UserId = System.Convert.ToInt32(dt["IM_UserId"].ToString());

                    obj.Type__IM_Type = dt["IM_Type"].ToString();

                    obj.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();

                    obj.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();

                    obj.InvNo__IM_InvNo = System.Convert.ToInt32(dt["IM_InvNo"].ToString()); 
                    
                    // The != null test does not catch SQL NULL, because the indexer yields DBNull
                    // rather than null; the empty-string test does. A NULL date is therefore
                    // skipped, and the property keeps whatever value a new Order starts with.
                    if ((dt["IM_Date"] != null && dt["IM_Date"].ToString() != ""))
                    {
                        obj.Date__IM_Date = System.Convert.ToDateTime(dt["IM_Date"].ToString());
                    }

                    obj.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
    
                    if ((dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != ""))
                    {
                        obj.EntryDate__IM_EntryDate = System.Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }

                    obj.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();

                    if ((dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != ""))
                    {
                        obj.OrderDate__IM_OrderDate = System.Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                    }
                    obj.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();

                    
                    if ((dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != ""))
                    {
                        obj.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }

                    obj.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();


                    if ((dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != ""))
                    {
                        obj.LRDate__IM_LRDate = System.Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    obj.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();

                    obj.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();

                    obj.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();

                    obj.NoOFBale__IM_NoOfBale = System.Convert.ToInt32(dt["IM_NoOfBale"].ToString());

                    obj.CashCredit__IM_CashCredit =dt["IM_CashCredit"].ToString();

                    // The customer party id lands in PartyId__IM_CPartyId and the supplier party
                    // id in SuppPartyId__IM_SPartyId below; their display names come from the AM4
                    // and AM5 joins.
                    obj.PartyId__IM_CPartyId = System.Convert.ToInt32(dt["IM_CPartyId"].ToString());

                    // SalesAccName is the AM2 account name matched through IM_SalesAccId.
                    obj.SalesAccName = dt["SalesAccName"].ToString();
                    obj.CustomerId__IM_CustId = System.Convert.ToInt32(dt["IM_CustId"].ToString());

                    obj.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();

                    obj.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(dt["IM_SPartyId"].ToString());

                    obj.SuppId__IM_SuppId = System.Convert.ToInt32(dt["IM_SuppId"].ToString());

                    obj.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(dt["IM_SalesAccId"].ToString()); 
                    
                    obj.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());

                    obj.AgentId__IM_AgentId = System.Convert.ToInt32(dt["IM_AgentId"].ToString());

                    // City comes from the account_detail row joined on the customer id; when it is
                    // empty or NULL, obj.City is left untouched.
                    if ((dt["City"] != null && dt["City"].ToString() != ""))
                    {
                        obj.City = dt["City"].ToString();
                    }

                    obj.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(dt["IM_SubAgentId"].ToString());

                    obj.HasteId__IM_HasteId = System.Convert.ToInt32(dt["IM_HasteId"].ToString());

                    obj.TransportName__IM_Transport= dt["IM_Transport"].ToString();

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

                    // The customer's CST and TIN numbers from account_detail are written into
                    // Note1 and Note2, while the header's own IM_Note1 and IM_Note2 columns are
                    // not read; Note3 still comes from the header.
                    if ((dt["CSTNO"] != null && dt["CSTNO"].ToString() != ""))
                    {
                        obj.Note1__IM_Note1 =dt["CSTNO"].ToString();
                    }
 
                    if ((dt["TINNO"] != null && dt["TINNO"].ToString() != ""))
                    {
                        obj.Note2__IM_Note2 = dt["TINNO"].ToString();
                    }

                    obj.Note3__IM_Note3 = dt["IM_Note3"].ToString();

                    // The amount block reads in alternating groups: TotalAmt01, charges 01 to 05,
                    // TotalAmt02, taxes 01 to 05, TotalAmt03, charges 06 to 10, TotalAmt04, taxes
                    // 06 to 10, TotalAmt05, charges 11 to 15, TotalAmt06, then round-off and bill
                    // amount. Percent fields are kept as strings and amounts as doubles, so only
                    // the amounts fail on NULL.
                    obj.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dt["IM_TotalAmt01"].ToString());

                    obj.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();

                    obj.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();

                    obj.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(dt["IM_Charges01Amt"].ToString());

                    obj.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();

                    obj.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();

                    obj.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(dt["IM_Charges02Amt"].ToString());

                    obj.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();

                    obj.Charges03Perc__IM_Charges03Perc =dt["IM_Charges03Perc"].ToString();

                    obj.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dt["IM_Charges03Amt"].ToString());

                    obj.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();

                    obj.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();

                    obj.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dt["IM_Charges04Amt"].ToString());

                    obj.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();

                    obj.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();

                    obj.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dt["IM_Charges05Amt"].ToString());


                    obj.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dt["IM_TotalAmt02"].ToString());

                    obj.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();

                    obj.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();

                    obj.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(dt["IM_Tax01Amt"].ToString());

                    obj.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();

                    obj.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();

                    obj.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dt["IM_Tax02Amt"].ToString());

                    obj.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();

                    obj.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();

                    obj.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dt["IM_Tax03Amt"].ToString());

                    obj.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();

                    obj.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();

                    obj.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dt["IM_Tax04Amt"].ToString());

                    obj.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();

                    obj.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();

                    obj.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dt["IM_Tax05Amt"].ToString());

                    obj.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(dt["IM_TotalAmt03"].ToString());

                    obj.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();

                    obj.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();

                    obj.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(dt["IM_Charges06Amt"].ToString());

                    obj.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();

                    obj.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();

                    obj.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(dt["IM_Charges07Amt"].ToString());

                    obj.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();

                    obj.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();

                    obj.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(dt["IM_Charges08Amt"].ToString());

                    obj.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();

                    obj.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();

                    obj.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(dt["IM_Charges09Amt"].ToString());

                    obj.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();

                    obj.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();

                    obj.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(dt["IM_Charges10Amt"].ToString());

                    obj.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dt["IM_TotalAmt04"].ToString());

                    obj.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();

                    obj.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();

                    obj.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(dt["IM_Tax06Amt"].ToString());

                    obj.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();

                    obj.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();

                    obj.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(dt["IM_Tax07Amt"].ToString());

                    obj.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();

                    obj.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();

                    obj.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(dt["IM_Tax08Amt"].ToString());

                    obj.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();

                    obj.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();

                    obj.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(dt["IM_Tax09Amt"].ToString());

                    obj.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();

                    obj.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();

                    obj.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(dt["IM_Tax10Amt"].ToString());

                    obj.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dt["IM_TotalAmt05"].ToString());

                    obj.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();

                    obj.Charges11Perc__IM_Charges11Perc =dt["IM_Charges11Perc"].ToString();

                    obj.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(dt["IM_Charges11Amt"].ToString());

                    obj.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();

                    obj.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();

                    obj.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(dt["IM_Charges12Amt"].ToString());

                    obj.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();

                    obj.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();

                    obj.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(dt["IM_Charges13Amt"].ToString());

                    obj.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();

                    obj.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();

                    obj.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(dt["IM_Charges14Amt"].ToString());

                    obj.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();

                    obj.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();

                    obj.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(dt["IM_Charges15Amt"].ToString());

                    obj.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dt["IM_TotalAmt06"].ToString());

                    obj.RoundOff__IM_RndOff = System.Convert.ToDouble(dt["IM_RndOff"].ToString());

                    obj.BillAmt__IM_BillAmt = System.Convert.ToDouble(dt["IM_BillAmt"].ToString());


                    // CustName comes from AM, SupplierName from AM3 (SuppName), PartyNameCustomer
                    // from AM4 and PartyNameSupplier from AM5.
                    obj.PartyNameCustomer = dt["PartyNameCustomer"].ToString();

                    obj.CustName = dt["CustName"].ToString();

                    obj.SupplierName = dt["SuppName"].ToString();

                    obj.PartyNameSupplier =dt["PartyNameSupplier"].ToString();

                    // TotalQty, the summed IT_PCs of the order's lines, is held in the local
                    // TotalMtrs and later copied to TotalQuntityBill. The summed IT_Mtrs goes
                    // directly into obj.TotalMtrs.
                    if ((dt["TotalQty"] != null && dt["TotalQty"].ToString() != ""))
                    {
                        TotalMtrs = System.Convert.ToDouble(dt["TotalQty"].ToString());
                    }

                    if ((dt["TotalMtrs"] != null && dt["TotalMtrs"].ToString() != ""))
                    {
                        obj.TotalMtrs = System.Convert.ToDouble(dt["TotalMtrs"].ToString());
                    }

                    // ManualClearedCnt is a count, yet it arrives NULL when no line has
                    // IT_ManualCleared 'T'. In that case the subquery's IT_id is NULL, the left
                    // join misses, and ManualCleared keeps its default.
                    if ((dt["ManualClearedCnt"] != null && dt["ManualClearedCnt"].ToString() != ""))
                    {
                        obj.ManualCleared = int.Parse(dt["ManualClearedCnt"].ToString());
                    }

                    //Added for DueQty
                    if ((dt["ChallanPcs"] != null && dt["ChallanPcs"].ToString() != ""))
                    {
                        // Pieces already on purchase challans, summed from
                        // purchasechallan_transaction rows for this order with It_Flag 0.
                        ChallanPcs = System.Convert.ToDouble(dt["ChallanPcs"].ToString());
                    }

                    // Pieces on purchase invoices, counting only purchase_transaction rows for
                    // this order whose It_Challanid is 0.
                    if ((dt["InvoicePcs"] != null && dt["InvoicePcs"].ToString() != ""))
                    {
                        InvoicePcs = System.Convert.ToDouble(dt["InvoicePcs"].ToString());
                    }

                    // Bill quantity is the summed line pieces, or 0 when the order has no lines.
                    obj.TotalQuntityBill = TotalMtrs; 
                    // InvQty adds the two piece totals. For example, 40 challan pieces plus 25
                    // invoice pieces gives 65; with neither present it is 0.
                    obj.InvQty = ChallanPcs + InvoicePcs;
                    obj.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();

                    // VoucherId, payment days and discount percent are also unguarded conversions,
                    // so a NULL in any of them fails the whole read as well.
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());

                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());

                    obj.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dt["IM_NetPymtDays"].ToString());

                    obj.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());


                    obj.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();

                    obj.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();

                    obj.Paid__IM_Paid = dt["IM_Paid"].ToString();

                    obj.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                }
                // Closes the reader before the follow-up reads, because MySql Connector/NET allows
                // only one open reader per connection at a time.
                dt.Close();

                // Passed by ref, so the transaction reader adds its data to this same Order and
                // could also replace the instance; the order id is passed again as the key.
                Read_Transaction_Data_Invoice_MILEVIA(ref obj, Id);
                       
                // The reference reader is built on the class's own objCmp and oGlobal.
                ABM6_reference.referenceD Rd = new ABM6_reference.referenceD(objCmp, oGlobal);  
                // Int64.Parse(Id.ToString()) yields Id unchanged; ReadAll is called with it and
                // the literal "OA", and its result is stored in RefD before the Order is returned.
                obj.RefD = Rd.ReadAll(Int64.Parse(Id.ToString()), "OA");
                return obj;
            }
            catch (Exception Err)
            {
                // The reader is already closed if the failure came after the header loop, for
                // example in the transaction or reference reads, so it is closed only while it is
                // still open.
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                // Builds, for example, "Err ~ OrderDL ~  Read_PurchaseOrder_MILEVIA()  :
                // <message> Source : <source>" from the runtime type name and this method's name,
                // and keeps it in the class's LogMessage field.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message
                         + " Source : " + Err.Source;

                // MessageBox.Show is modal, so the log entry is written only after the user
                // dismisses the box.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Callers get null for any failure, not an empty Order, and must check for it
                // before using the result.
                return null;
            }
        }
    }
}
