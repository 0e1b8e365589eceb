/*
 * Loads one order from MySQL into an Order object in one of two modes, chosen by ItemId. With
 * ItemId 0 it fills the header fields from the order_master columns. Otherwise it builds one
 * OrderTransaction per matching transaction row and adds it to InvoiceItemDetail. Both modes open
 * a reader on the connection from objCmp.ConnectForReader and run a parameterised inner join of
 * order_master and order_transaction. Each column is turned into a string and then passed to a
 * Convert method. Names for ids are filled through GetAgentName, and any exception closes the
 * reader, is shown and logged, and makes the method return null.
 */
#region NameSpaces
using System;
using System.Linq;
using IxveRix.Defination;
using LorraTor;
using System.Windows.Forms;
#endregion NameSpaces
namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {

        #region Read Data from Database for Form


        /// <summary>
        /// The return value has three distinct meanings. Null means an exception was caught. An
        /// Order with only constructor defaults means the join matched no rows. Anything else is a
        /// filled result. In header mode (ItemId 0) InvoiceItemDetail is never touched; in item
        /// mode the header fields are never assigned.
        /// </summary>
        public Order Read_Order(long Id, int ItemId)
        {
            // Declared outside the try so the catch block can still see the reader and close it
            // when an exception is thrown part way through reading.
            MySql.Data.MySqlClient.MySqlDataReader dt = null;
            try
            {
                // Created before the query runs, so a query that matches no rows still returns
                // this object with default values rather than null.
                Order oOrder = new Order();

                // Only exactly 0 selects header mode; any other value, negative numbers included,
                // is treated as an item id and takes the transaction-row branch.
                if (ItemId == 0)
                {
                    // The connection is stored in the shared cn field, so the command below and
                    // any later use of cn in this class work on the same connection object.
                    this.cn = objCmp.ConnectForReader(0);
                    // Because the join is an inner join on IM_Id = IT_Id, a master record with no
                    // transaction rows yields no rows here, and the header fields stay at their
                    // defaults even though the master row exists.
                    string sql = "Select * From order_master OM  ,order_transaction OT " +
                                 " where " +
                                 "   OM.IM_Id=OT.IT_Id and   " +
                                 "   OM.IM_Id=@Id ";
                    MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, this.cn);
                    // The id is bound as a parameter instead of being concatenated into the SQL
                    // text, so its value never changes the shape of the statement.
                    cmd.Parameters.AddWithValue("@Id", Id);
                    dt = cmd.ExecuteReader();
                    {
                        // The loop runs once per joined transaction row and reassigns every header
                        // field each time. Every row carries the same master columns, so the last
                        // row's values are the ones kept. For example, an order with 3 transaction
                        // rows runs this body 3 times and ends with identical header values.
                        while (dt.Read())
                        {
                            //********************
                            //Header Vouvher Deta
                            //******************
                            oOrder.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                            // Convert.ToInt32 on the string form of a NULL column receives an
                            // empty string and throws FormatException. A value outside the Int32
                            // range throws OverflowException. Either way the whole read ends in
                            // the catch and returns null, so every integer column read this way
                            // must be non-null and in range.
                            oOrder.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                            oOrder.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                            oOrder.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                            // String columns are copied through ToString, so a NULL column becomes
                            // an empty string instead of throwing.
                            oOrder.Type__IM_Type = dt["IM_Type"].ToString();
                            oOrder.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                            oOrder.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                            oOrder.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                            oOrder.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                            // A NULL column is returned as DBNull rather than null, so the null
                            // test alone passes. It is the empty-string test that skips NULL dates
                            // and leaves the property at its default.
                            if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                            {
                                // Convert.ToDateTime parses the string form using the current
                                // culture, which matches the culture ToString used to produce it.
                                oOrder.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                            }
                            oOrder.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                            if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "")
                            {
                                oOrder.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                            }

                            oOrder.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                            if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                            {
                                oOrder.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                            }

                            oOrder.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                            if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                            {
                                oOrder.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                            }
                            oOrder.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                            oOrder.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                            oOrder.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                            oOrder.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();

                            //*******************
                            //1) Customer
                            //*******************
                            oOrder.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                            oOrder.Customer2Id__IM_Cust2Id = Convert.ToInt32(dt["IM_Cust2Id"].ToString());
                            // The names come from GetAgentName with each id read just above, so
                            // those ids must be assigned before these lookups run.
                            oOrder.CustName = GetAgentName(oOrder.CustomerId__IM_CustId);
                            oOrder.Customer2Name = GetAgentName(oOrder.Customer2Id__IM_Cust2Id);
                            oOrder.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                            oOrder.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                            // This overwrites the CustName set from IM_CustId two statements
                            // earlier, so CustName ends up holding the name looked up for
                            // IM_CPartyId.
                            oOrder.CustName = GetAgentName(oOrder.PartyId__IM_CPartyId);

                            //***********************
                            //2) Sales AccId
                            //**********************
                            oOrder.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());

                            //***********************
                            //2.1.1) Sales Dr AccId
                            //**********************
                            oOrder.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());


                            //*******************
                            //3) Agent
                            //******************
                            oOrder.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                            oOrder.AgentName = GetAgentName(oOrder.AgentId__IM_AgentId);

                            //**********************
                            //2) PartyDet 
                            //*********************
                            oOrder.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                            // ColumnName receives the name looked up for IM_SPartyId, while
                            // SupplierName below receives the name for IM_SuppId.
                            oOrder.ColumnName = GetAgentName(oOrder.SuppPartyId__IM_SPartyId);
                            oOrder.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                            oOrder.SupplierName = GetAgentName(oOrder.SuppId__IM_SuppId);
                            oOrder.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());

                            //** 
                            //  10)   Haste
                            //
                            oOrder.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());

                            //** 
                            //  10)   Transport
                            //
                            oOrder.TransportName__IM_Transport = dt["IM_Transport"].ToString();

                            oOrder.From__IM_From = dt["IM_From"].ToString();

                            oOrder.To__IM_To = dt["IM_To"].ToString();

                            //** 
                            //  20)  Delivery
                            //
                            oOrder.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();

                            // Assigns the same IM_Transport value already stored a few statements
                            // earlier, so the result is unchanged.
                            oOrder.TransportName__IM_Transport = dt["IM_Transport"].ToString();

                            oOrder.Freight__IM_Freight = dt["IM_Freight"].ToString();

                            oOrder.Weight__IM_Weight = dt["IM_Weight"].ToString();

                            oOrder.Courier__IM_Courier = dt["IM_Courier"].ToString();

                            oOrder.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();

                            oOrder.Rno__IM_RNo = dt["IM_Rno"].ToString();

                            //** 
                            //  20)  Remarks,Note
                            //
                            oOrder.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();

                            oOrder.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();

                            oOrder.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();

                            oOrder.Note1__IM_Note1 = dt["IM_Note1"].ToString();

                            oOrder.Note2__IM_Note2 = dt["IM_Note2"].ToString();

                            oOrder.Note3__IM_Note3 = dt["IM_Note3"].ToString();



                            oOrder.TotalAmt01__IM_TotalAmt01 = (Convert.ToDouble(dt["IM_TotalAmt01"].ToString()));
                            oOrder.Charges01Desc__IM_Charges01Desc = dt["IM_Charges01Desc"].ToString();
                            oOrder.Charges01Perc__IM_Charges01Perc = dt["IM_Charges01Perc"].ToString();
                            oOrder.Charges01Amt__IM_Charges01Amt = (Convert.ToDouble(dt["IM_Charges01Amt"].ToString()));
                            oOrder.Charges02Desc__IM_Charges02Desc = dt["IM_Charges02Desc"].ToString();
                            oOrder.Charges02Perc__IM_Charges02Perc = dt["IM_Charges02Perc"].ToString();
                            oOrder.Charges02Amt__IM_Charges02Amt = (Convert.ToDouble(dt["IM_Charges02Amt"].ToString()));
                            oOrder.Charges03Desc__IM_Charges03Desc = dt["IM_Charges03Desc"].ToString();
                            oOrder.Charges03Perc__IM_Charges03Perc = dt["IM_Charges03Perc"].ToString();
                            oOrder.Charges03Amt__IM_Charges03Amt = (Convert.ToDouble(dt["IM_Charges03Amt"].ToString()));
                            oOrder.Charges04Desc__IM_Charges04Desc = dt["IM_Charges04Desc"].ToString();
                            oOrder.Charges04Perc__IM_Charges04Perc = dt["IM_Charges04Perc"].ToString();
                            oOrder.Charges04Amt__IM_Charges04Amt = (Convert.ToDouble(dt["IM_Charges04Amt"].ToString()));
                            oOrder.Charges05Desc__IM_Charges05Desc = dt["IM_Charges05Desc"].ToString();
                            oOrder.Charges05Perc__IM_Charges05Perc = dt["IM_Charges05Perc"].ToString();
                            oOrder.Charges05Amt__IM_Charges05Amt = (Convert.ToDouble(dt["IM_Charges05Amt"].ToString()));
                            oOrder.TotalAmt02__IM_TotalAmt02 = (Convert.ToDouble(dt["IM_TotalAmt02"].ToString()));
                            oOrder.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                            oOrder.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                            oOrder.Tax01Amt__IM_Tax01Amt = (Convert.ToDouble(dt["IM_Tax01Amt"].ToString()));
                            oOrder.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                            oOrder.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                            oOrder.Tax02Amt__IM_Tax02Amt = (Convert.ToDouble(dt["IM_Tax02Amt"].ToString()));
                            oOrder.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                            oOrder.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                            oOrder.Tax03Amt__IM_Tax03Amt = (Convert.ToDouble(dt["IM_Tax03Amt"].ToString()));
                            oOrder.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                            oOrder.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                            oOrder.Tax04Amt__IM_Tax04Amt = (Convert.ToDouble(dt["IM_Tax04Amt"].ToString()));
                            oOrder.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                            oOrder.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                            oOrder.Tax05Amt__IM_Tax05Amt = (Convert.ToDouble(dt["IM_Tax05Amt"].ToString()));
                            oOrder.TotalAmt03__IM_TotalAmt03 = (Convert.ToDouble(dt["IM_TotalAmt03"].ToString()));
                            oOrder.Charges06Desc__IM_Charges06Desc = dt["IM_Charges06Desc"].ToString();
                            oOrder.Charges06Perc__IM_Charges06Perc = dt["IM_Charges06Perc"].ToString();
                            oOrder.Charges06Amt__IM_Charges06Amt = (Convert.ToDouble(dt["IM_Charges06Amt"].ToString()));
                            oOrder.Charges07Desc__IM_Charges07Desc = dt["IM_Charges07Desc"].ToString();
                            oOrder.Charges07Perc__IM_Charges07Perc = dt["IM_Charges07Perc"].ToString();
                            oOrder.Charges07Amt__IM_Charges07Amt = (Convert.ToDouble(dt["IM_Charges07Amt"].ToString()));
                            oOrder.Charges08Desc__IM_Charges08Desc = dt["IM_Charges08Desc"].ToString();
                            oOrder.Charges08Perc__IM_Charges08Perc = dt["IM_Charges08Perc"].ToString();
                            oOrder.Charges08Amt__IM_Charges08Amt = (Convert.ToDouble(dt["IM_Charges08Amt"].ToString()));
                            oOrder.Charges09Desc__IM_Charges09Desc = dt["IM_Charges09Desc"].ToString();
                            oOrder.Charges09Perc__IM_Charges09Perc = dt["IM_Charges09Perc"].ToString();
                            oOrder.Charges09Amt__IM_Charges09Amt = (Convert.ToDouble(dt["IM_Charges09Amt"].ToString()));
                            oOrder.Charges10Desc__IM_Charges10Desc = dt["IM_Charges10Desc"].ToString();
                            oOrder.Charges10Perc__IM_Charges10Perc = dt["IM_Charges10Perc"].ToString();
                            oOrder.Charges10Amt__IM_Charges10Amt = (Convert.ToDouble(dt["IM_Charges10Amt"].ToString()));
                            oOrder.TotalAmt04__IM_TotalAmt04 = (Convert.ToDouble(dt["IM_TotalAmt04"].ToString()));
                            oOrder.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                            oOrder.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                            oOrder.Tax06Amt__IM_Tax06Amt = (Convert.ToDouble(dt["IM_Tax06Amt"].ToString()));
                            oOrder.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                            oOrder.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                            oOrder.Tax07Amt__IM_Tax07Amt = (Convert.ToDouble(dt["IM_Tax07Amt"].ToString()));
                            oOrder.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                            oOrder.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                            oOrder.Tax08Amt__IM_Tax08Amt = (Convert.ToDouble(dt["IM_Tax08Amt"].ToString()));
                            oOrder.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                            oOrder.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                            oOrder.Tax09Amt__IM_Tax09Amt = (Convert.ToDouble(dt["IM_Tax09Amt"].ToString()));
                            oOrder.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                            oOrder.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                            oOrder.Tax10Amt__IM_Tax10Amt = (Convert.ToDouble(dt["IM_Tax10Amt"].ToString()));
                            oOrder.TotalAmt05__IM_TotalAmt05 = (Convert.ToDouble(dt["IM_TotalAmt05"].ToString()));
                            oOrder.Charges11Desc__IM_Charges11Desc = dt["IM_Charges11Desc"].ToString();
                            oOrder.Charges11Perc__IM_Charges11Perc = dt["IM_Charges11Perc"].ToString();
                            oOrder.Charges11Amt__IM_Charges11Amt = (Convert.ToDouble(dt["IM_Charges11Amt"].ToString()));
                            oOrder.Charges12Desc__IM_Charges12Desc = dt["IM_Charges12Desc"].ToString();
                            oOrder.Charges12Perc__IM_Charges12Perc = dt["IM_Charges12Perc"].ToString();
                            oOrder.Charges12Amt__IM_Charges12Amt = (Convert.ToDouble(dt["IM_Charges12Amt"].ToString()));
                            oOrder.Charges13Desc__IM_Charges13Desc = dt["IM_Charges13Desc"].ToString();
                            oOrder.Charges13Perc__IM_Charges13Perc = dt["IM_Charges13Perc"].ToString();
                            oOrder.Charges13Amt__IM_Charges13Amt = (Convert.ToDouble(dt["IM_Charges13Amt"].ToString()));
                            oOrder.Charges14Desc__IM_Charges14Desc = dt["IM_Charges14Desc"].ToString();
                            oOrder.Charges14Perc__IM_Charges14Perc = dt["IM_Charges14Perc"].ToString();
                            oOrder.Charges14Amt__IM_Charges14Amt = (Convert.ToDouble(dt["IM_Charges14Amt"].ToString()));
                            oOrder.Charges15Desc__IM_Charges15Desc = dt["IM_Charges15Desc"].ToString();
                            oOrder.Charges15Perc__IM_Charges15Perc = dt["IM_Charges15Perc"].ToString();
                            oOrder.Charges15Amt__IM_Charges15Amt = (Convert.ToDouble(dt["IM_Charges15Amt"].ToString()));
                            oOrder.TotalAmt06__IM_TotalAmt06 = (Convert.ToDouble(dt["IM_TotalAmt06"].ToString()));
                            // Round-off and bill amount are read as stored values; nothing here
                            // recomputes them from the charge, tax or total columns above.
                            oOrder.RoundOff__IM_RndOff = (Convert.ToDouble(dt["IM_RndOff"].ToString()));
                            oOrder.BillAmt__IM_BillAmt = (Convert.ToDouble(dt["IM_BillAmt"].ToString()));
                            oOrder.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                            // IM_VoucherId uses Convert.ToInt64 like IM_Id, so values above the
                            // Int32 range are accepted here, unlike the Int32 columns.
                            oOrder.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());


                            // The payment day counts are Int32 and the discount percent is double.
                            // A NULL in any of them throws, while the remarks, challan ids and the
                            // Paid and Cleared flags below are plain strings.
                            oOrder.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                            oOrder.NetPymtDays__IM_NetPymtDays = Convert.ToInt32(dt["IM_NetPymtDays"].ToString());
                            oOrder.DiscPer__IM_DiscPer = Convert.ToDouble(dt["IM_DiscPer"].ToString());
                            oOrder.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                            oOrder.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                            oOrder.Paid__IM_Paid = dt["IM_Paid"].ToString();
                            oOrder.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                        }
                    }
                    // Reached only when every field parsed. If an exception occurs, control jumps
                    // to the catch, which closes the reader.
                    dt.Close();
                }

                else
                {
                    // Item mode opens its reader on the connection the same way as header mode,
                    // replacing whatever connection cn held before.
                    this.cn = objCmp.ConnectForReader(0);
                    // The extra IT_ItemId filter keeps only transaction rows of that item within
                    // the order. For example, Id 5 with ItemId 12 and two such rows gives two
                    // entries, while an item not on the order gives an empty list.
                    string sql = "select * from order_master OM ,order_transaction OT " +
                                 " where " +
                                 "   OM.IM_Id=OT.IT_Id and " +
                                 "   OT.IT_ItemId=@ItemId and " +
                                 " OM.IM_Id=@Id";
                    MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand(sql, this.cn);
                    // Both values are bound as named parameters, so the order of these two calls
                    // does not need to match the order of the placeholders in the SQL text.
                    cmd.Parameters.AddWithValue("@ItemId", ItemId);
                    cmd.Parameters.AddWithValue("@Id", Id);
                    dt = cmd.ExecuteReader();
                    {
                        // Each row produces a new OrderTransaction, so rows accumulate in the list
                        // rather than overwriting one another as the header fields do in the other
                        // branch.
                        while (dt.Read())
                        {
                            OrderTransaction objInvTransactionDet = new OrderTransaction();
                            //********************
                            //stock
                            //******************
                            objInvTransactionDet.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                            objInvTransactionDet.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                            objInvTransactionDet.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                            // GetAgentName is called twice for the same item id below. Both calls
                            // assign ItemName, so the second result is the one kept.
                            int _iItemId = objInvTransactionDet.ItemId__IT_ItemId;
                            string itemname;
                            itemname = GetAgentName(_iItemId);
                            // Calling ToString on the lookup result throws if GetAgentName returns
                            // null, and that exception also ends in the catch and returns null.
                            objInvTransactionDet.ItemName = itemname.ToString();
                            objInvTransactionDet.ItemName = GetAgentName(objInvTransactionDet.ItemId__IT_ItemId);

                            // Quantities, rate and subtotal are parsed as doubles, so a NULL in
                            // any of them throws and the whole read returns null.
                            objInvTransactionDet.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                            objInvTransactionDet.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                            objInvTransactionDet.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                            objInvTransactionDet.RateType__IT_RateType = dt["IT_RateType"].ToString();
                            objInvTransactionDet.StockQty__IT_StockQty = Convert.ToDouble(dt["IT_StockQty"].ToString());
                            objInvTransactionDet.InvQty__IT_InvQty = Convert.ToDouble(dt["IT_InvQty"].ToString());
                            objInvTransactionDet.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                            objInvTransactionDet.SubTotal__IT_SubTotal = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                            // The reader column names here (IT_Desc_1, IT_Remarks) differ in form
                            // from the property names, so a rename on either side must be matched
                            // by hand.
                            objInvTransactionDet.Desc1__IT_Desc1 = dt["IT_Desc_1"].ToString();

                            objInvTransactionDet.Desc2__IT_Desc2 = dt["IT_Desc_2"].ToString();

                            objInvTransactionDet.Desc3__IT_Desc3 = dt["IT_Desc_3"].ToString();

                            objInvTransactionDet.Remark1__IT_Remark1 = dt["IT_Remarks"].ToString();

                            objInvTransactionDet.Extra1__IT_Extra1 = dt["IT_Extra1"].ToString();

                            objInvTransactionDet.Extra2__IT_Extra2 = dt["IT_Extra2"].ToString();

                            objInvTransactionDet.Extra3__IT_Extra3 = dt["IT_Extra3"].ToString();

                            objInvTransactionDet.StockRemarks__IT_StockRemarks = dt["IT_StockRemarks"].ToString();

                            // RefId is parsed as a double even though it holds an id, so it must
                            // be numeric and non-null for the row to load.
                            objInvTransactionDet.RefId__IT_refId = Convert.ToDouble(dt["IT_RefId"].ToString());

                            objInvTransactionDet.RefType__IT_RefType = dt["IT_RefType"].ToString();


                            objInvTransactionDet.Cleared__IT_Cleared = dt["IT_CLeared"].ToString();

                            objInvTransactionDet.ManualClear__IT_ManualCLeared = dt["IT_ManualCLeared"].ToString();

                            // Add needs InvoiceItemDetail to be non-null. If it is null, the
                            // NullReferenceException is caught below and the method returns null.
                            oOrder.InvoiceItemDetail.Add(objInvTransactionDet);
                        }

                    }
                    // The reader must be closed before another command can use cn, because MySql
                    // Connector allows only one open reader per connection.
                    dt.Close();

                }
                // In header mode this object has no transaction detail, and in item mode it has no
                // header data, so callers must call the mode they need.
                return oOrder;


            }


            catch (Exception ex)
            {
                // Closing only a reader that exists and is still open handles both cases: an
                // exception before ExecuteReader returned, where dt is still null, and an
                // exception in the middle of the read loop.
                if (dt != null && !dt.IsClosed) dt.Close();
                // GetType().Name gives the runtime type name and GetCurrentMethod() gives
                // Read_Order, so the message reads like "Err ~ OrderDL ~  Read_Order()  :
                // <message> Source : <source>".
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal and blocks until dismissed, so the log entry on the
                // next line is written only after the user closes the box.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null on any caught exception lets callers tell a failed read apart
                // from an order with no matching rows, which returns an Order object instead.
                return null;

            }

        }

        #endregion Read Data from Database for Form
    }
}
